/*
 * Calls the DayToDay service's profile, document, duplicate-check and lookup operations through a
 * ClientBase channel, and offers most operations in three forms. The synchronous methods call
 * base.Channel and block until the reply arrives. The Begin/End pairs pass the IAsyncResult
 * pattern straight through to the channel. The ...Async methods go through ClientBase.InvokeAsync,
 * which runs in order an OnBegin adapter that unpacks a positional object array, an OnEnd adapter
 * that repacks the results into an array, and an On...Completed callback posted to the
 * synchronization context captured when the call started. Each operation keeps three adapter
 * delegates in instance fields, built on first use and reused afterwards, and ends by raising a
 * ...Completed event carrying the results, error, cancel flag and user state.
 */
namespace FenraTo.DayToDayProxy {
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>, FenraTo.DayToDayProxy.DayToDayService {

        /// <summary>
        /// Starts ProfileMastDPID on the event-based path and returns without waiting. The reply,
        /// or the failure, reaches the completion callback later, and userState travels with it
        /// unchanged, so a caller with several calls in flight can match each completion to its
        /// request.
        /// </summary>
        public void ProfileMastDPIDAsync(int Accttype, string Ndpid, object userState)
        {
            // The three adapter delegates are created only on the first call on this client
            // instance and cached in fields. Every later call reuses the same instances instead of
            // allocating new delegates each time.
            if ((this.onBeginProfileMastDPIDDelegate == null))
            {
                this.onBeginProfileMastDPIDDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate(this.OnBeginProfileMastDPID);
            }
            if ((this.onEndProfileMastDPIDDelegate == null))
            {
                this.onEndProfileMastDPIDDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate(this.OnEndProfileMastDPID);
            }
            if ((this.onProfileMastDPIDCompletedDelegate == null))
            {
                this.onProfileMastDPIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnProfileMastDPIDCompleted);
            }
            // InvokeAsync hands this array to the begin adapter as inValues, so element order
            // fixes what sits at each index: Accttype at 0 and Ndpid at 1. Accttype is boxed here
            // as an int, so whatever reads it back has to unbox it as int.
            base.InvokeAsync(this.onBeginProfileMastDPIDDelegate, new object[] {
                        Accttype,
                        Ndpid}, this.onEndProfileMastDPIDDelegate, this.onProfileMastDPIDCompletedDelegate, userState);
        }

        /// <summary>
        /// Part Of Rejection Reason 
        /// </summary>
        public Model.clsZipFile ProfileRejectionReason(Model.modCCMClientlist ccmclientlist, string CrudState)
        {
            // This is a blocking round trip. The channel sends both arguments unchanged and waits
            // for the clsZipFile reply. A service fault or communication failure surfaces as an
            // exception thrown from this line, not as a special return value.
            return base.Channel.ProfileRejectionReason(ccmclientlist, CrudState);
        }

        /// <summary>
        /// EditorBrowsable Advanced only affects how editors list this member. The Begin/End pair
        /// is the lower-level IAsyncResult form that the event-based ProfileRejectionReasonAsync is
        /// built on, through OnBeginProfileRejectionReason and OnEndProfileRejectionReason.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginProfileRejectionReason(Model.modCCMClientlist ccmclientlist, string CrudState, System.AsyncCallback callback, object asyncState)
        {
            // The callback runs when the reply arrives. The returned IAsyncResult must then be
            // passed to EndProfileRejectionReason to obtain the clsZipFile or the exception the
            // call raised.
            return base.Channel.BeginProfileRejectionReason(ccmclientlist, CrudState, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndProfileRejectionReason(System.IAsyncResult result)
        {
            // Expects the IAsyncResult returned by the matching Begin call. It waits if the
            // operation has not finished yet and rethrows any fault the call produced.
            return base.Channel.EndProfileRejectionReason(result);
        }

        /// <summary>
        /// Has the BeginOperationDelegate shape that InvokeAsync expects. It unpacks inValues by
        /// position and casts each element back to its declared type, then starts the real call.
        /// </summary>
        private System.IAsyncResult OnBeginProfileRejectionReason(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Index 0 must hold the client list and index 1 the CRUD state string, the same order
            // ProfileRejectionReasonAsync builds. An element of any other type at index 0 would
            // throw InvalidCastException; a null at either index passes through as null.
            Model.modCCMClientlist ccmclientlist = ((Model.modCCMClientlist)(inValues[0]));
            string CrudState = ((string)(inValues[1]));
            return this.BeginProfileRejectionReason(ccmclientlist, CrudState, callback, asyncState);
        }

        /// <summary>
        /// Has the EndOperationDelegate shape. It ends the call and wraps the single return value
        /// in a one-element array, which ClientBase keeps as Results on the completion args, so the
        /// clsZipFile sits at index 0.
        /// </summary>
        private object[] OnEndProfileRejectionReason(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndProfileRejectionReason(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// InvokeAsync posts this callback through the captured synchronization context, so under a
        /// UI context it runs on that UI thread. If nothing has subscribed to
        /// ProfileRejectionReasonCompleted, the result and any error are dropped without notice.
        /// </summary>
        private void OnProfileRejectionReasonCompleted(object state)
        {
            if ((this.ProfileRejectionReasonCompleted != null))
            {
                // state is the InvokeAsyncCompletedEventArgs that ClientBase built when the call
                // ended. On success it carries the array from OnEndProfileRejectionReason; on
                // failure it carries Error, and the results should not be read.
                System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                // Copies results, error, cancel flag and user state into the typed event args and
                // raises the event with this client as sender.
                this.ProfileRejectionReasonCompleted(this, new ProfileRejectionReasonCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null user state. Several calls started through this overload can't be told
        /// apart by UserState when they complete.
        /// </summary>
        public void ProfileRejectionReasonAsync(Model.modCCMClientlist ccmclientlist, string CrudState)
        {
            this.ProfileRejectionReasonAsync(ccmclientlist, CrudState, null);
        }

        /// <summary>
        /// Returns at once. ProfileRejectionReasonCompleted is raised when the call ends, whether
        /// it succeeded, failed or was cancelled.
        /// </summary>
        public void ProfileRejectionReasonAsync(Model.modCCMClientlist ccmclientlist, string CrudState, object userState)
        {
            if ((this.onBeginProfileRejectionReasonDelegate == null))
            {
                this.onBeginProfileRejectionReasonDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate(this.OnBeginProfileRejectionReason);
            }
            if ((this.onEndProfileRejectionReasonDelegate == null))
            {
                this.onEndProfileRejectionReasonDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate(this.OnEndProfileRejectionReason);
            }
            if ((this.onProfileRejectionReasonCompletedDelegate == null))
            {
                this.onProfileRejectionReasonCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnProfileRejectionReasonCompleted);
            }
            // ccmclientlist goes at index 0 and CrudState at index 1, matching the reads in
            // OnBeginProfileRejectionReason. Reordering this array without changing that adapter
            // would break its casts.
            base.InvokeAsync(this.onBeginProfileRejectionReasonDelegate, new object[] {
                        ccmclientlist,
                        CrudState}, this.onEndProfileRejectionReasonDelegate, this.onProfileRejectionReasonCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends SaveFileName to the service and returns the service's string reply. The calling
        /// thread blocks until that reply arrives or the call fails.
        /// </summary>
        public string LDDispatch(string SaveFileName)
        {
            return base.Channel.LDDispatch(SaveFileName);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLDDispatch(string SaveFileName, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginLDDispatch(SaveFileName, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndLDDispatch(System.IAsyncResult result)
        {
            return base.Channel.EndLDDispatch(result);
        }

        /// <summary>
        /// SaveFileName is the only input, so inValues holds a single element at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginLDDispatch(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string SaveFileName = ((string)(inValues[0]));
            return this.BeginLDDispatch(SaveFileName, callback, asyncState);
        }

        private object[] OnEndLDDispatch(System.IAsyncResult result)
        {
            // A string result still goes into a one-element array, because InvokeAsync stores
            // every result in an object array.
            string retVal = this.EndLDDispatch(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Follows the same rule as the other completion handlers: when LDDispatchCompleted has no
        /// subscribers, the returned string is lost.
        /// </summary>
        private void OnLDDispatchCompleted(object state)
        {
            if ((this.LDDispatchCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.LDDispatchCompleted(this, new LDDispatchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LDDispatchAsync(string SaveFileName)
        {
            this.LDDispatchAsync(SaveFileName, null);
        }

        /// <summary>
        /// Single-argument form of the event-based pattern. The delegates are cached on first use,
        /// and userState flows through to LDDispatchCompletedEventArgs.
        /// </summary>
        public void LDDispatchAsync(string SaveFileName, object userState)
        {
            if ((this.onBeginLDDispatchDelegate == null))
            {
                this.onBeginLDDispatchDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate(this.OnBeginLDDispatch);
            }
            if ((this.onEndLDDispatchDelegate == null))
            {
                this.onEndLDDispatchDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate(this.OnEndLDDispatch);
            }
            if ((this.onLDDispatchCompletedDelegate == null))
            {
                this.onLDDispatchCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLDDispatchCompleted);
            }
            base.InvokeAsync(this.onBeginLDDispatchDelegate, new object[] {
                        SaveFileName}, this.onEndLDDispatchDelegate, this.onLDDispatchCompletedDelegate, userState);
        }

        /// <summary>
        /// One round trip returns two values: the service's bool as the return value and
        /// ErrorMessage through the out parameter. The five inputs are forwarded unchanged.
        /// </summary>
        public bool EmailMonileDuplicate(out string ErrorMessage, string tcEmailMobilValue, int tnCommonclientNumber, string tcOwnCode, int RelationCode, string tcOption)
        {
            return base.Channel.EmailMonileDuplicate(out ErrorMessage, tcEmailMobilValue, tnCommonclientNumber, tcOwnCode, RelationCode, tcOption);
        }

        /// <summary>
        /// The Begin form takes only the five inputs. ErrorMessage is an output, so it is collected
        /// later from EndEmailMonileDuplicate instead of being passed here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEmailMonileDuplicate(string tcEmailMobilValue, int tnCommonclientNumber, string tcOwnCode, int RelationCode, string tcOption, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginEmailMonileDuplicate(tcEmailMobilValue, tnCommonclientNumber, tcOwnCode, RelationCode, tcOption, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndEmailMonileDuplicate(out string ErrorMessage, System.IAsyncResult result)
        {
            // ErrorMessage is filled only when End completes normally. If End throws, the caller's
            // out variable is left unassigned by this call.
            return base.Channel.EndEmailMonileDuplicate(out ErrorMessage, result);
        }

        /// <summary>
        /// Unpacks five inputs in a fixed order: value string at 0, client number at 1, own code at
        /// 2, relation code at 3, option at 4.
        /// </summary>
        private System.IAsyncResult OnBeginEmailMonileDuplicate(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string tcEmailMobilValue = ((string)(inValues[0]));
            // This (int) cast is an unboxing conversion, so it succeeds only on a boxed int.
            // EmailMonileDuplicateAsync supplies one because its parameters are typed int.
            int tnCommonclientNumber = ((int)(inValues[1]));
            string tcOwnCode = ((string)(inValues[2]));
            int RelationCode = ((int)(inValues[3]));
            string tcOption = ((string)(inValues[4]));
            return this.BeginEmailMonileDuplicate(tcEmailMobilValue, tnCommonclientNumber, tcOwnCode, RelationCode, tcOption, callback, asyncState);
        }

        private object[] OnEndEmailMonileDuplicate(System.IAsyncResult result)
        {
            // The out value has to land in a local before it can be placed in the results array.
            string ErrorMessage;
            bool retVal = this.EndEmailMonileDuplicate(out ErrorMessage, result);
            // Results hold ErrorMessage first and the bool second, so a reader of e.Results must
            // take index 0 for the message and index 1 for the flag. For example, a reply of true
            // with message "dup" yields Results = { "dup", true }.
            return new object[] {
                    ErrorMessage,
                    retVal};
        }

        /// <summary>
        /// When EmailMonileDuplicateCompleted has no subscribers, both the flag and the message are
        /// discarded.
        /// </summary>
        private void OnEmailMonileDuplicateCompleted(object state)
        {
            if ((this.EmailMonileDuplicateCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.EmailMonileDuplicateCompleted(this, new EmailMonileDuplicateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void EmailMonileDuplicateAsync(string tcEmailMobilValue, int tnCommonclientNumber, string tcOwnCode, int RelationCode, string tcOption)
        {
            this.EmailMonileDuplicateAsync(tcEmailMobilValue, tnCommonclientNumber, tcOwnCode, RelationCode, tcOption, null);
        }

        /// <summary>
        /// Event-based form. It needs no out parameter because ErrorMessage comes back inside the
        /// completion event's results.
        /// </summary>
        public void EmailMonileDuplicateAsync(string tcEmailMobilValue, int tnCommonclientNumber, string tcOwnCode, int RelationCode, string tcOption, object userState)
        {
            if ((this.onBeginEmailMonileDuplicateDelegate == null))
            {
                this.onBeginEmailMonileDuplicateDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate(this.OnBeginEmailMonileDuplicate);
            }
            if ((this.onEndEmailMonileDuplicateDelegate == null))
            {
                this.onEndEmailMonileDuplicateDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate(this.OnEndEmailMonileDuplicate);
            }
            if ((this.onEmailMonileDuplicateCompletedDelegate == null))
            {
                this.onEmailMonileDuplicateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEmailMonileDuplicateCompleted);
            }
            // This order must stay in step with the indexes read in OnBeginEmailMonileDuplicate.
            // Swapping tnCommonclientNumber and RelationCode would still unbox cleanly, since both
            // are int, but would send each value in the other's place without any error.
            base.InvokeAsync(this.onBeginEmailMonileDuplicateDelegate, new object[] {
                        tcEmailMobilValue,
                        tnCommonclientNumber,
                        tcOwnCode,
                        RelationCode,
                        tcOption}, this.onEndEmailMonileDuplicateDelegate, this.onEmailMonileDuplicateCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that forwards client code, transaction number and form number unchanged
        /// and returns the clsZipFile reply.
        /// </summary>
        public Model.clsZipFile getUploadedDoc(string tcClientCode, int vTransNo, string tcFormNumber)
        {
            return base.Channel.getUploadedDoc(tcClientCode, vTransNo, tcFormNumber);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetUploadedDoc(string tcClientCode, int vTransNo, string tcFormNumber, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BegingetUploadedDoc(tcClientCode, vTransNo, tcFormNumber, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetUploadedDoc(System.IAsyncResult result)
        {
            return base.Channel.EndgetUploadedDoc(result);
        }

        /// <summary>
        /// Reads a string, an int and a string in that order, matching the array built in
        /// getUploadedDocAsync.
        /// </summary>
        private System.IAsyncResult OnBegingetUploadedDoc(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string tcClientCode = ((string)(inValues[0]));
            int vTransNo = ((int)(inValues[1]));
            string tcFormNumber = ((string)(inValues[2]));
            return this.BegingetUploadedDoc(tcClientCode, vTransNo, tcFormNumber, callback, asyncState);
        }

        private object[] OnEndgetUploadedDoc(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndgetUploadedDoc(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises getUploadedDocCompleted only when someone has subscribed; otherwise the result is
        /// dropped.
        /// </summary>
        private void OngetUploadedDocCompleted(object state)
        {
            if ((this.getUploadedDocCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getUploadedDocCompleted(this, new getUploadedDocCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void getUploadedDocAsync(string tcClientCode, int vTransNo, string tcFormNumber)
        {
            this.getUploadedDocAsync(tcClientCode, vTransNo, tcFormNumber, null);
        }

        public void getUploadedDocAsync(string tcClientCode, int vTransNo, string tcFormNumber, object userState)
        {
            if ((this.onBegingetUploadedDocDelegate == null))
            {
                this.onBegingetUploadedDocDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate(this.OnBegingetUploadedDoc);
            }
            if ((this.onEndgetUploadedDocDelegate == null))
            {
                this.onEndgetUploadedDocDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate(this.OnEndgetUploadedDoc);
            }
            if ((this.ongetUploadedDocCompletedDelegate == null))
            {
                this.ongetUploadedDocCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetUploadedDocCompleted);
            }
            // Argument order is tcClientCode, vTransNo, tcFormNumber, matching
            // OnBegingetUploadedDoc. vTransNo is boxed as int here.
            base.InvokeAsync(this.onBegingetUploadedDocDelegate, new object[] {
                        tcClientCode,
                        vTransNo,
                        tcFormNumber}, this.onEndgetUploadedDocDelegate, this.ongetUploadedDocCompletedDelegate, userState);
        }

        /// <summary>
        /// Takes a single parameter object, so all its fields travel to the service as one
        /// argument.
        /// </summary>
        public Model.clsZipFile GetDocDetailsData(Model.modUploadedDataParam vmodUploadedDataParam)
        {
            return base.Channel.GetDocDetailsData(vmodUploadedDataParam);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDocDetailsData(Model.modUploadedDataParam vmodUploadedDataParam, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetDocDetailsData(vmodUploadedDataParam, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetDocDetailsData(System.IAsyncResult result)
        {
            return base.Channel.EndGetDocDetailsData(result);
        }

        private System.IAsyncResult OnBeginGetDocDetailsData(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // The whole parameter object sits at index 0; no other inputs are packed.
            Model.modUploadedDataParam vmodUploadedDataParam = ((Model.modUploadedDataParam)(inValues[0]));
            return this.BeginGetDocDetailsData(vmodUploadedDataParam, callback, asyncState);
        }

        private object[] OnEndGetDocDetailsData(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndGetDocDetailsData(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Same completion rule: the clsZipFile reaches callers only through
        /// GetDocDetailsDataCompleted subscribers.
        /// </summary>
        private void OnGetDocDetailsDataCompleted(object state)
        {
            if ((this.GetDocDetailsDataCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDocDetailsDataCompleted(this, new GetDocDetailsDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetDocDetailsDataAsync(Model.modUploadedDataParam vmodUploadedDataParam)
        {
            this.GetDocDetailsDataAsync(vmodUploadedDataParam, null);
        }

        public void GetDocDetailsDataAsync(Model.modUploadedDataParam vmodUploadedDataParam, object userState)
        {
            if ((this.onBeginGetDocDetailsDataDelegate == null))
            {
                this.onBeginGetDocDetailsDataDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate(this.OnBeginGetDocDetailsData);
            }
            if ((this.onEndGetDocDetailsDataDelegate == null))
            {
                this.onEndGetDocDetailsDataDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate(this.OnEndGetDocDetailsData);
            }
            if ((this.onGetDocDetailsDataCompletedDelegate == null))
            {
                this.onGetDocDetailsDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocDetailsDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetDocDetailsDataDelegate, new object[] {
                        vmodUploadedDataParam}, this.onEndGetDocDetailsDataDelegate, this.onGetDocDetailsDataCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends a request with no arguments and blocks until the clsZipFile reply arrives.
        /// </summary>
        public Model.clsZipFile GetFormTypeDetails()
        {
            return base.Channel.GetFormTypeDetails();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFormTypeDetails(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetFormTypeDetails(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetFormTypeDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetFormTypeDetails(result);
        }

        /// <summary>
        /// inValues is never read here, so GetFormTypeDetailsAsync can pass null instead of an
        /// empty array without any index access failing.
        /// </summary>
        private System.IAsyncResult OnBeginGetFormTypeDetails(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginGetFormTypeDetails(callback, asyncState);
        }

        private object[] OnEndGetFormTypeDetails(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndGetFormTypeDetails(result);
            return new object[] {
                    retVal};
        }

        private void OnGetFormTypeDetailsCompleted(object state)
        {
            if ((this.GetFormTypeDetailsCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFormTypeDetailsCompleted(this, new GetFormTypeDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetFormTypeDetailsAsync()
        {
            this.GetFormTypeDetailsAsync(null);
        }

        /// <summary>
        /// Event-based form with no inputs. userState is the only per-call value and is echoed back
        /// on completion.
        /// </summary>
        public void GetFormTypeDetailsAsync(object userState)
        {
            if ((this.onBeginGetFormTypeDetailsDelegate == null))
            {
                this.onBeginGetFormTypeDetailsDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate(this.OnBeginGetFormTypeDetails);
            }
            if ((this.onEndGetFormTypeDetailsDelegate == null))
            {
                this.onEndGetFormTypeDetailsDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate(this.OnEndGetFormTypeDetails);
            }
            if ((this.onGetFormTypeDetailsCompletedDelegate == null))
            {
                this.onGetFormTypeDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFormTypeDetailsCompleted);
            }
            // null stands in for the argument array because the operation has no inputs and
            // OnBeginGetFormTypeDetails ignores it.
            base.InvokeAsync(this.onBeginGetFormTypeDetailsDelegate, null, this.onEndGetFormTypeDetailsDelegate, this.onGetFormTypeDetailsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking lookup keyed only by branch code, which is forwarded unchanged; the reply is a
        /// clsZipFile.
        /// </summary>
        public Model.clsZipFile GetAnnualIncomecomboDetails(string tcBranchCode)
        {
            return base.Channel.GetAnnualIncomecomboDetails(tcBranchCode);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAnnualIncomecomboDetails(string tcBranchCode, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAnnualIncomecomboDetails(tcBranchCode, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetAnnualIncomecomboDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetAnnualIncomecomboDetails(result);
        }

        private System.IAsyncResult OnBeginGetAnnualIncomecomboDetails(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Branch code is the sole element, at index 0.
            string tcBranchCode = ((string)(inValues[0]));
            return this.BeginGetAnnualIncomecomboDetails(tcBranchCode, callback, asyncState);
        }

        private object[] OnEndGetAnnualIncomecomboDetails(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndGetAnnualIncomecomboDetails(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// When GetAnnualIncomecomboDetailsCompleted has no subscribers, the reply and any error
        /// are dropped.
        /// </summary>
        private void OnGetAnnualIncomecomboDetailsCompleted(object state)
        {
            if ((this.GetAnnualIncomecomboDetailsCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAnnualIncomecomboDetailsCompleted(this, new GetAnnualIncomecomboDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAnnualIncomecomboDetailsAsync(string tcBranchCode)
        {
            this.GetAnnualIncomecomboDetailsAsync(tcBranchCode, null);
        }

        public void GetAnnualIncomecomboDetailsAsync(string tcBranchCode, object userState)
        {
            if ((this.onBeginGetAnnualIncomecomboDetailsDelegate == null))
            {
                this.onBeginGetAnnualIncomecomboDetailsDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate(this.OnBeginGetAnnualIncomecomboDetails);
            }
            if ((this.onEndGetAnnualIncomecomboDetailsDelegate == null))
            {
                this.onEndGetAnnualIncomecomboDetailsDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate(this.OnEndGetAnnualIncomecomboDetails);
            }
            if ((this.onGetAnnualIncomecomboDetailsCompletedDelegate == null))
            {
                this.onGetAnnualIncomecomboDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAnnualIncomecomboDetailsCompleted);
            }
            // One-element array holding tcBranchCode, read back at index 0 by
            // OnBeginGetAnnualIncomecomboDetails.
            base.InvokeAsync(this.onBeginGetAnnualIncomecomboDetailsDelegate, new object[] {
                        tcBranchCode}, this.onEndGetAnnualIncomecomboDetailsDelegate, this.onGetAnnualIncomecomboDetailsCompletedDelegate, userState);
        }


        /// <summary>
        /// The client number is typed double. An integer argument such as 1234 is widened to 1234.0
        /// at the call site before it is sent with the PAN string.
        /// </summary>
        public Model.clsZipFile getDuplicatePANNo(double tnCommonClientNo, string tcPANNo)
        {
            return base.Channel.getDuplicatePANNo(tnCommonClientNo, tcPANNo);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDuplicatePANNo(double tnCommonClientNo, string tcPANNo, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BegingetDuplicatePANNo(tnCommonClientNo, tcPANNo, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDuplicatePANNo(System.IAsyncResult result)
        {
            return base.Channel.EndgetDuplicatePANNo(result);
        }

        private System.IAsyncResult OnBegingetDuplicatePANNo(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // This cast is an unboxing conversion, so the element must be a boxed double exactly.
            // getDuplicatePANNoAsync declares the parameter as double, so an int argument such as
            // 42 is widened to 42.0 before boxing and the cast succeeds. An int boxed straight
            // into the array would throw InvalidCastException here.
            double tnCommonClientNo = ((double)(inValues[0]));
            string tcPANNo = ((string)(inValues[1]));
            return this.BegingetDuplicatePANNo(tnCommonClientNo, tcPANNo, callback, asyncState);
        }

        private object[] OnEndgetDuplicatePANNo(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndgetDuplicatePANNo(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// The clsZipFile reaches callers only through getDuplicatePANNoCompleted; with no
        /// subscribers it is discarded.
        /// </summary>
        private void OngetDuplicatePANNoCompleted(object state)
        {
            if ((this.getDuplicatePANNoCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDuplicatePANNoCompleted(this, new getDuplicatePANNoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void getDuplicatePANNoAsync(double tnCommonClientNo, string tcPANNo)
        {
            this.getDuplicatePANNoAsync(tnCommonClientNo, tcPANNo, null);
        }

        public void getDuplicatePANNoAsync(double tnCommonClientNo, string tcPANNo, object userState)
        {
            if ((this.onBegingetDuplicatePANNoDelegate == null))
            {
                this.onBegingetDuplicatePANNoDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate(this.OnBegingetDuplicatePANNo);
            }
            if ((this.onEndgetDuplicatePANNoDelegate == null))
            {
                this.onEndgetDuplicatePANNoDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate(this.OnEndgetDuplicatePANNo);
            }
            if ((this.ongetDuplicatePANNoCompletedDelegate == null))
            {
                this.ongetDuplicatePANNoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDuplicatePANNoCompleted);
            }
            // tnCommonClientNo is already a double by the time it is boxed here. That keeps the
            // (double) cast in OnBegingetDuplicatePANNo valid for any caller of the typed
            // overloads.
            base.InvokeAsync(this.onBegingetDuplicatePANNoDelegate, new object[] {
                        tnCommonClientNo,
                        tcPANNo}, this.onEndgetDuplicatePANNoDelegate, this.ongetDuplicatePANNoCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking lookup keyed only by the service branch code; the reply comes back as
        /// clsZipFile.
        /// </summary>
        public Model.clsZipFile getServiceBrGSTNo(string tcServiceBranch)
        {
            return base.Channel.getServiceBrGSTNo(tcServiceBranch);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetServiceBrGSTNo(string tcServiceBranch, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BegingetServiceBrGSTNo(tcServiceBranch, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetServiceBrGSTNo(System.IAsyncResult result)
        {
            return base.Channel.EndgetServiceBrGSTNo(result);
        }

        private System.IAsyncResult OnBegingetServiceBrGSTNo(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // The service branch code is the sole element, at index 0.
            string tcServiceBranch = ((string)(inValues[0]));
            return this.BegingetServiceBrGSTNo(tcServiceBranch, callback, asyncState);
        }

        private object[] OnEndgetServiceBrGSTNo(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndgetServiceBrGSTNo(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Like the other handlers, raises getServiceBrGSTNoCompleted only when someone has
        /// subscribed.
        /// </summary>
        private void OngetServiceBrGSTNoCompleted(object state)
        {
            if ((this.getServiceBrGSTNoCompleted != null))
            {
                System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getServiceBrGSTNoCompleted(this, new getServiceBrGSTNoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void getServiceBrGSTNoAsync(string tcServiceBranch)
        {
            this.getServiceBrGSTNoAsync(tcServiceBranch, null);
        }

        public void getServiceBrGSTNoAsync(string tcServiceBranch, object userState)
        {
            if ((this.onBegingetServiceBrGSTNoDelegate == null))
            {
                this.onBegingetServiceBrGSTNoDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.BeginOperationDelegate(this.OnBegingetServiceBrGSTNo);
            }
            if ((this.onEndgetServiceBrGSTNoDelegate == null))
            {
                this.onEndgetServiceBrGSTNoDelegate = new System.ServiceModel.ClientBase<FenraTo.DayToDayProxy.DayToDayService>.EndOperationDelegate(this.OnEndgetServiceBrGSTNo);
            }
            if ((this.ongetServiceBrGSTNoCompletedDelegate == null))
            {
                this.ongetServiceBrGSTNoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetServiceBrGSTNoCompleted);
            }
            // One-element array carrying tcServiceBranch through InvokeAsync to
            // OnBegingetServiceBrGSTNo.
            base.InvokeAsync(this.onBegingetServiceBrGSTNoDelegate, new object[] {
                        tcServiceBranch}, this.onEndgetServiceBrGSTNoDelegate, this.ongetServiceBrGSTNoCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that sends client code, PAN number and form status in that order and waits
        /// for the clsZipFile reply. Like the other synchronous methods, it bypasses InvokeAsync
        /// and raises no Completed event.
        /// </summary>
        public Model.clsZipFile getPaymentRequest(string tcClientcode, string tcPannumber, string tcFormStatus)
        {
            return base.Channel.getPaymentRequest(tcClientcode, tcPannumber, tcFormStatus);
        }
    }
}
