/*
 * Gives callers access to the DayToDayService operations in up to three forms: a blocking method
 * that forwards straight to the WCF channel, a Begin/End pair over the channel's IAsyncResult
 * pattern, and an event-based XxxAsync method. The event-based form packs its arguments into an
 * object array and hands three cached delegates to ClientBase.InvokeAsync. OnBegin unpacks the
 * array by position and calls Begin. OnEnd calls End and packs the out values, then the return
 * value, into a new array. OnCompleted wraps that array in per-operation event args and raises the
 * matching Completed event, so the positions used when packing must match those used when
 * unpacking.
 */
namespace FenraTo.DayToDayProxy
{
    using System;

    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService
    {
        /// <summary>
        /// Completion callback that InvokeAsync posts for getDeliveryRequestAsync. It runs on the
        /// synchronization context captured when the call was started, so handlers of
        /// getDeliveryRequestCompleted can touch UI state when the call began on a UI thread.
        /// </summary>
        private void OngetDeliveryRequestCompleted(object state)
        {
            // With no subscriber the result is dropped here, and so is any Error from a failed
            // call; nothing is thrown to the original caller.
            if ((this.getDeliveryRequestCompleted != null))
            {
                // InvokeAsync passes its InvokeAsyncCompletedEventArgs as the state object. Its
                // Results is the array returned by the end delegate, or null when End threw and
                // the exception was stored in Error instead.
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are handed on unchanged, so the handler
                // receives the same userState object that was given to getDeliveryRequestAsync.
                this.getDeliveryRequestCompleted(this, new getDeliveryRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Starts the call with a null userState, so a handler cannot use UserState to tell
        /// overlapping getDeliveryRequest calls apart when they are started through this overload.
        /// </summary>
        public void getDeliveryRequestAsync(string ClientCode, System.DateTime transactiondate, string PanNumber, int tnEntirerefno, string tcReferencenumber)
        {
            this.getDeliveryRequestAsync(ClientCode, transactiondate, PanNumber, tnEntirerefno, tcReferencenumber, null);
        }
        /// <summary>
        /// Returns as soon as the call has started. The outcome arrives only through
        /// getDeliveryRequestCompleted, including a failure, which shows up as Error there rather
        /// than as an exception from this method.
        /// </summary>
        public void getDeliveryRequestAsync(string ClientCode, System.DateTime transactiondate, string PanNumber, int tnEntirerefno, string tcReferencenumber, object userState)
        {
            // The three delegates are created on the first call and kept in fields. Every later
            // call for this operation reuses the same delegate instances.
            if ((this.onBegingetDeliveryRequestDelegate == null))
            {
                this.onBegingetDeliveryRequestDelegate = new BeginOperationDelegate(this.OnBegingetDeliveryRequest);
            }
            if ((this.onEndgetDeliveryRequestDelegate == null))
            {
                this.onEndgetDeliveryRequestDelegate = new EndOperationDelegate(this.OnEndgetDeliveryRequest);
            }
            if ((this.ongetDeliveryRequestCompletedDelegate == null))
            {
                this.ongetDeliveryRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDeliveryRequestCompleted);
            }
            // The five arguments go into the array in parameter order, and
            // OnBegingetDeliveryRequest reads them back by index. Adding, removing or reordering a
            // parameter means changing both places, or a cast there fails.
            this.InvokeAsync(this.onBegingetDeliveryRequestDelegate, new object[] {
                        ClientCode,
                        transactiondate,
                        PanNumber,
                        tnEntirerefno,
                        tcReferencenumber}, this.onEndgetDeliveryRequestDelegate, this.ongetDeliveryRequestCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks the calling thread until the reply arrives. The returned clsZipFile and the three
        /// out strings ClientName, PanNo and Branchcode all come from that single reply.
        /// </summary>
        public Model.clsZipFile GetBankAccount(out string ClientName, out string PanNo, out string Branchcode, string ClientCode)
        {
            return base.Channel.GetBankAccount(out ClientName, out PanNo, out Branchcode, ClientCode);
        }

        /// <summary>
        /// Only ClientCode goes out on the begin half. The out values come back only through
        /// EndGetBankAccount, so this pair is split differently from the blocking GetBankAccount.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBankAccount(string ClientCode, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetBankAccount(ClientCode, callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult returned by BeginGetBankAccount for the same call. This is
        /// where the out strings are filled in and where a failure of the call is raised.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetBankAccount(out string ClientName, out string PanNo, out string Branchcode, System.IAsyncResult result)
        {
            return base.Channel.EndGetBankAccount(out ClientName, out PanNo, out Branchcode, result);
        }

        /// <summary>
        /// Called by InvokeAsync with the array built in GetBankAccountAsync. For example, the
        /// array {"C001"} leads to BeginGetBankAccount("C001", callback, asyncState), with callback
        /// and asyncState supplied by InvokeAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetBankAccount(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string ClientCode = ((string)(inValues[0]));
            return this.BeginGetBankAccount(ClientCode, callback, asyncState);
        }

        /// <summary>
        /// Turns three out parameters and the return value into one array with a fixed layout:
        /// ClientName at 0, PanNo at 1, Branchcode at 2 and the clsZipFile at 3. This array becomes
        /// e.Results in OnGetBankAccountCompleted, so reordering it changes what
        /// GetBankAccountCompletedEventArgs receives at each index.
        /// </summary>
        private object[] OnEndGetBankAccount(System.IAsyncResult result)
        {
            // Each out local starts as the default for string, which is null, and is then
            // overwritten by EndGetBankAccount through its out parameters.
            string ClientName = this.GetDefaultValueForInitialization<string>();
            string PanNo = this.GetDefaultValueForInitialization<string>();
            string Branchcode = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndGetBankAccount(out ClientName, out PanNo, out Branchcode, result);
            return new object[] {
                    ClientName,
                    PanNo,
                    Branchcode,
                    retVal};
        }

        /// <summary>
        /// Completion callback for GetBankAccountAsync. It only forwards the packed results to
        /// GetBankAccountCompleted and does nothing when that event has no subscribers.
        /// </summary>
        private void OnGetBankAccountCompleted(object state)
        {
            if ((this.GetBankAccountCompleted != null))
            {
                // On success the cast state carries the four-element array from
                // OnEndGetBankAccount. On failure its Results is null and Error holds the
                // exception that EndGetBankAccount threw.
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBankAccountCompleted(this, new GetBankAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload that starts GetBankAccount with a null userState.
        /// </summary>
        public void GetBankAccountAsync(string ClientCode)
        {
            this.GetBankAccountAsync(ClientCode, null);
        }

        /// <summary>
        /// Returns as soon as the request is under way. InvokeAsync later posts
        /// OnGetBankAccountCompleted to the synchronization context that was current when this
        /// method ran.
        /// </summary>
        public void GetBankAccountAsync(string ClientCode, object userState)
        {
            // The begin, end and completed delegates are built once per client instance and shared
            // by every GetBankAccountAsync call after the first.
            if ((this.onBeginGetBankAccountDelegate == null))
            {
                this.onBeginGetBankAccountDelegate = new BeginOperationDelegate(this.OnBeginGetBankAccount);
            }
            if ((this.onEndGetBankAccountDelegate == null))
            {
                this.onEndGetBankAccountDelegate = new EndOperationDelegate(this.OnEndGetBankAccount);
            }
            if ((this.onGetBankAccountCompletedDelegate == null))
            {
                this.onGetBankAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBankAccountCompleted);
            }
            // ClientCode is the only element of the array, matching the single index 0 that
            // OnBeginGetBankAccount reads.
            base.InvokeAsync(this.onBeginGetBankAccountDelegate, new object[] {
                        ClientCode}, this.onEndGetBankAccountDelegate, this.onGetBankAccountCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends all six filter values in one blocking request and returns the clsZipFile from the
        /// reply; this operation has no out values.
        /// </summary>
        public Model.clsZipFile GetReceiptRequest(System.DateTime fromdate, System.DateTime todate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber)
        {
            return base.Channel.GetReceiptRequest(fromdate, todate, tcReceiptstatus, tcMainString, tnEntirerefno, tcReferencenumber);
        }

        /// <summary>
        /// Begin half of GetReceiptRequest. It takes the same six inputs plus the callback and
        /// state that InvokeAsync or another caller supplies.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReceiptRequest(System.DateTime fromdate, System.DateTime todate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetReceiptRequest(fromdate, todate, tcReceiptstatus, tcMainString, tnEntirerefno, tcReferencenumber, callback, asyncState);
        }

        /// <summary>
        /// Finishes the call started by BeginGetReceiptRequest and returns its clsZipFile, raising
        /// any failure of that call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetReceiptRequest(System.IAsyncResult result)
        {
            return base.Channel.EndGetReceiptRequest(result);
        }

        /// <summary>
        /// Reads the six values back by position: 0 fromdate, 1 todate, 2 tcReceiptstatus, 3
        /// tcMainString, 4 tnEntirerefno, 5 tcReferencenumber. The DateTime and int slots are
        /// unboxed, so a null or a differently typed value there throws instead of being converted.
        /// </summary>
        private System.IAsyncResult OnBeginGetReceiptRequest(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            System.DateTime fromdate = ((System.DateTime)(inValues[0]));
            System.DateTime todate = ((System.DateTime)(inValues[1]));
            string tcReceiptstatus = ((string)(inValues[2]));
            string tcMainString = ((string)(inValues[3]));
            int tnEntirerefno = ((int)(inValues[4]));
            string tcReferencenumber = ((string)(inValues[5]));
            return this.BeginGetReceiptRequest(fromdate, todate, tcReceiptstatus, tcMainString, tnEntirerefno, tcReferencenumber, callback, asyncState);
        }

        /// <summary>
        /// With no out parameters the result array has a single element, the clsZipFile at index 0.
        /// </summary>
        private object[] OnEndGetReceiptRequest(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndGetReceiptRequest(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetReceiptRequestCompleted with the one-element result array, or with a null
        /// Results and a set Error when the End step failed.
        /// </summary>
        private void OnGetReceiptRequestCompleted(object state)
        {
            if ((this.GetReceiptRequestCompleted != null))
            {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReceiptRequestCompleted(this, new GetReceiptRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload that starts GetReceiptRequest with a null userState.
        /// </summary>
        public void GetReceiptRequestAsync(System.DateTime fromdate, System.DateTime todate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber)
        {
            this.GetReceiptRequestAsync(fromdate, todate, tcReceiptstatus, tcMainString, tnEntirerefno, tcReferencenumber, null);
        }

        /// <summary>
        /// Event-based form of GetReceiptRequest. It returns immediately, and the reply is
        /// delivered only through GetReceiptRequestCompleted.
        /// </summary>
        public void GetReceiptRequestAsync(System.DateTime fromdate, System.DateTime todate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber, object userState)
        {
            if ((this.onBeginGetReceiptRequestDelegate == null))
            {
                this.onBeginGetReceiptRequestDelegate = new BeginOperationDelegate(this.OnBeginGetReceiptRequest);
            }
            if ((this.onEndGetReceiptRequestDelegate == null))
            {
                this.onEndGetReceiptRequestDelegate = new EndOperationDelegate(this.OnEndGetReceiptRequest);
            }
            if ((this.onGetReceiptRequestCompletedDelegate == null))
            {
                this.onGetReceiptRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReceiptRequestCompleted);
            }
            // The six arguments are placed in the same order that OnBeginGetReceiptRequest reads
            // them: the two dates, the two strings, the int, then the last string.
            base.InvokeAsync(this.onBeginGetReceiptRequestDelegate, new object[] {
                        fromdate,
                        todate,
                        tcReceiptstatus,
                        tcMainString,
                        tnEntirerefno,
                        tcReferencenumber}, this.onEndGetReceiptRequestDelegate, this.onGetReceiptRequestCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that sends ClientCode and token and returns the clsZipFile from the reply.
        /// </summary>
        public Model.clsZipFile GetClientReceiptRequestDetails(string ClientCode, int token)
        {
            return base.Channel.GetClientReceiptRequestDetails(ClientCode, token);
        }

        /// <summary>
        /// Begin half of GetClientReceiptRequestDetails; its result must be passed to
        /// EndGetClientReceiptRequestDetails.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetClientReceiptRequestDetails(string ClientCode, int token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientReceiptRequestDetails(ClientCode, token, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetClientReceiptRequestDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientReceiptRequestDetails(result);
        }

        /// <summary>
        /// Index 0 holds ClientCode and index 1 holds token. Token is unboxed as int, so the array
        /// built in GetClientReceiptRequestDetailsAsync must hold a boxed int in that slot.
        /// </summary>
        private System.IAsyncResult OnBeginGetClientReceiptRequestDetails(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string ClientCode = ((string)(inValues[0]));
            int token = ((int)(inValues[1]));
            return this.BeginGetClientReceiptRequestDetails(ClientCode, token, callback, asyncState);
        }

        /// <summary>
        /// Packs the single clsZipFile result at index 0 for the completed-event args.
        /// </summary>
        private object[] OnEndGetClientReceiptRequestDetails(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndGetClientReceiptRequestDetails(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Forwards the outcome to GetClientReceiptRequestDetailsCompleted when it has subscribers;
        /// otherwise the reply is discarded.
        /// </summary>
        private void OnGetClientReceiptRequestDetailsCompleted(object state)
        {
            if ((this.GetClientReceiptRequestDetailsCompleted != null))
            {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetClientReceiptRequestDetailsCompleted(this, new GetClientReceiptRequestDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetClientReceiptRequestDetailsAsync(string ClientCode, int token)
        {
            this.GetClientReceiptRequestDetailsAsync(ClientCode, token, null);
        }

        /// <summary>
        /// Starts the call through InvokeAsync and returns at once. userState travels untouched to
        /// the completed event's UserState.
        /// </summary>
        public void GetClientReceiptRequestDetailsAsync(string ClientCode, int token, object userState)
        {
            if ((this.onBeginGetClientReceiptRequestDetailsDelegate == null))
            {
                this.onBeginGetClientReceiptRequestDetailsDelegate = new BeginOperationDelegate(this.OnBeginGetClientReceiptRequestDetails);
            }
            if ((this.onEndGetClientReceiptRequestDetailsDelegate == null))
            {
                this.onEndGetClientReceiptRequestDetailsDelegate = new EndOperationDelegate(this.OnEndGetClientReceiptRequestDetails);
            }
            if ((this.onGetClientReceiptRequestDetailsCompletedDelegate == null))
            {
                this.onGetClientReceiptRequestDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetClientReceiptRequestDetailsCompleted);
            }
            // Array order ClientCode, token matches the indexes 0 and 1 read in
            // OnBeginGetClientReceiptRequestDetails.
            base.InvokeAsync(this.onBeginGetClientReceiptRequestDetailsDelegate, new object[] {
                        ClientCode,
                        token}, this.onEndGetClientReceiptRequestDetailsDelegate, this.onGetClientReceiptRequestDetailsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call with a date range and two strings. Its parameters are the first four of
        /// GetReceiptRequest, without the two reference values.
        /// </summary>
        public Model.clsZipFile GetReceiptRequestInitialData(System.DateTime From, System.DateTime To, string tcReceiptstatus, string tcMainString)
        {
            return base.Channel.GetReceiptRequestInitialData(From, To, tcReceiptstatus, tcMainString);
        }

        /// <summary>
        /// Begin half of GetReceiptRequestInitialData, taking the four inputs plus callback and
        /// state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReceiptRequestInitialData(System.DateTime From, System.DateTime To, string tcReceiptstatus, string tcMainString, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetReceiptRequestInitialData(From, To, tcReceiptstatus, tcMainString, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetReceiptRequestInitialData(System.IAsyncResult result)
        {
            return base.Channel.EndGetReceiptRequestInitialData(result);
        }

        /// <summary>
        /// Unpacks From at 0, To at 1, tcReceiptstatus at 2 and tcMainString at 3. Both DateTime
        /// slots are unboxed and cannot hold null.
        /// </summary>
        private System.IAsyncResult OnBeginGetReceiptRequestInitialData(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            System.DateTime From = ((System.DateTime)(inValues[0]));
            System.DateTime To = ((System.DateTime)(inValues[1]));
            string tcReceiptstatus = ((string)(inValues[2]));
            string tcMainString = ((string)(inValues[3]));
            return this.BeginGetReceiptRequestInitialData(From, To, tcReceiptstatus, tcMainString, callback, asyncState);
        }

        /// <summary>
        /// One-element result array holding the clsZipFile at index 0.
        /// </summary>
        private object[] OnEndGetReceiptRequestInitialData(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndGetReceiptRequestInitialData(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Delivers the result array, Error, Cancelled and UserState to
        /// GetReceiptRequestInitialDataCompleted.
        /// </summary>
        private void OnGetReceiptRequestInitialDataCompleted(object state)
        {
            if ((this.GetReceiptRequestInitialDataCompleted != null))
            {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReceiptRequestInitialDataCompleted(this, new GetReceiptRequestInitialDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetReceiptRequestInitialDataAsync(System.DateTime From, System.DateTime To, string tcReceiptstatus, string tcMainString)
        {
            this.GetReceiptRequestInitialDataAsync(From, To, tcReceiptstatus, tcMainString, null);
        }

        /// <summary>
        /// Event-based form that returns once the request is started; the caller's synchronization
        /// context is where the completed event is later raised.
        /// </summary>
        public void GetReceiptRequestInitialDataAsync(System.DateTime From, System.DateTime To, string tcReceiptstatus, string tcMainString, object userState)
        {
            if ((this.onBeginGetReceiptRequestInitialDataDelegate == null))
            {
                this.onBeginGetReceiptRequestInitialDataDelegate = new BeginOperationDelegate(this.OnBeginGetReceiptRequestInitialData);
            }
            if ((this.onEndGetReceiptRequestInitialDataDelegate == null))
            {
                this.onEndGetReceiptRequestInitialDataDelegate = new EndOperationDelegate(this.OnEndGetReceiptRequestInitialData);
            }
            if ((this.onGetReceiptRequestInitialDataCompletedDelegate == null))
            {
                this.onGetReceiptRequestInitialDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReceiptRequestInitialDataCompleted);
            }
            // Order From, To, tcReceiptstatus, tcMainString, matching
            // OnBeginGetReceiptRequestInitialData index for index.
            base.InvokeAsync(this.onBeginGetReceiptRequestInitialDataDelegate, new object[] {
                        From,
                        To,
                        tcReceiptstatus,
                        tcMainString}, this.onEndGetReceiptRequestInitialDataDelegate, this.onGetReceiptRequestInitialDataCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that sends FileName and returns an int from the reply, with EntryDate
        /// filled through the out parameter from the same reply.
        /// </summary>
        public int SetReceiptRequest(out string EntryDate, string FileName)
        {
            return base.Channel.SetReceiptRequest(out EntryDate, FileName);
        }

        /// <summary>
        /// Only FileName is sent on the begin half; EntryDate becomes available only from
        /// EndSetReceiptRequest.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetReceiptRequest(string FileName, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSetReceiptRequest(FileName, callback, asyncState);
        }

        /// <summary>
        /// Completes the call and sets EntryDate through its out parameter before returning the int
        /// result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndSetReceiptRequest(out string EntryDate, System.IAsyncResult result)
        {
            return base.Channel.EndSetReceiptRequest(out EntryDate, result);
        }

        /// <summary>
        /// Index 0 holds FileName, the only input of this operation.
        /// </summary>
        private System.IAsyncResult OnBeginSetReceiptRequest(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string FileName = ((string)(inValues[0]));
            return this.BeginSetReceiptRequest(FileName, callback, asyncState);
        }

        /// <summary>
        /// Result layout is EntryDate at 0 and the int return value at 1. The int is boxed in the
        /// object array, so whatever reads index 1 has to unbox it as int.
        /// </summary>
        private object[] OnEndSetReceiptRequest(System.IAsyncResult result)
        {
            // EntryDate starts as null, the default for string, and is replaced by the value
            // EndSetReceiptRequest writes through its out parameter.
            string EntryDate = this.GetDefaultValueForInitialization<string>();
            int retVal = this.EndSetReceiptRequest(out EntryDate, result);
            return new object[] {
                    EntryDate,
                    retVal};
        }

        /// <summary>
        /// Raises SetReceiptRequestCompleted with the two-element result array, or with null
        /// Results and Error set when the End step threw.
        /// </summary>
        private void OnSetReceiptRequestCompleted(object state)
        {
            if ((this.SetReceiptRequestCompleted != null))
            {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetReceiptRequestCompleted(this, new SetReceiptRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetReceiptRequestAsync(string FileName)
        {
            this.SetReceiptRequestAsync(FileName, null);
        }

        /// <summary>
        /// Starts SetReceiptRequest through InvokeAsync and returns immediately; the EntryDate and
        /// the int result arrive only in the completed event.
        /// </summary>
        public void SetReceiptRequestAsync(string FileName, object userState)
        {
            if ((this.onBeginSetReceiptRequestDelegate == null))
            {
                this.onBeginSetReceiptRequestDelegate = new BeginOperationDelegate(this.OnBeginSetReceiptRequest);
            }
            if ((this.onEndSetReceiptRequestDelegate == null))
            {
                this.onEndSetReceiptRequestDelegate = new EndOperationDelegate(this.OnEndSetReceiptRequest);
            }
            if ((this.onSetReceiptRequestCompletedDelegate == null))
            {
                this.onSetReceiptRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetReceiptRequestCompleted);
            }
            base.InvokeAsync(this.onBeginSetReceiptRequestDelegate, new object[] {
                        FileName}, this.onEndSetReceiptRequestDelegate, this.onSetReceiptRequestCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call with no return value; its only visible outcome is an exception if the
        /// channel call fails.
        /// </summary>
        public void UpdateStatus(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo)
        {
            base.Channel.UpdateStatus(StatusCond, StatusUpdate, Clientcode, TokenNo);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateStatus(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateStatus(StatusCond, StatusUpdate, Clientcode, TokenNo, callback, asyncState);
        }

        /// <summary>
        /// Still needs the begin result even though nothing is returned, because this is the point
        /// where the outcome of the call, including a failure, is collected.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndUpdateStatus(System.IAsyncResult result)
        {
            base.Channel.EndUpdateStatus(result);
        }

        /// <summary>
        /// Unpacks StatusCond at 0, StatusUpdate at 1, Clientcode at 2 and TokenNo at 3. Only
        /// TokenNo is unboxed, so it is the one slot that cannot be null.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateStatus(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string StatusCond = ((string)(inValues[0]));
            string StatusUpdate = ((string)(inValues[1]));
            string Clientcode = ((string)(inValues[2]));
            int TokenNo = ((int)(inValues[3]));
            return this.BeginUpdateStatus(StatusCond, StatusUpdate, Clientcode, TokenNo, callback, asyncState);
        }

        /// <summary>
        /// Returns null instead of an array because there is nothing to pass on.
        /// OnUpdateStatusCompleted never reads Results, so the null is never dereferenced.
        /// </summary>
        private object[] OnEndUpdateStatus(System.IAsyncResult result)
        {
            this.EndUpdateStatus(result);
            return null;
        }

        private void OnUpdateStatusCompleted(object state)
        {
            if ((this.UpdateStatusCompleted != null))
            {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                // Uses the plain AsyncCompletedEventArgs, which carries only Error, Cancelled and
                // UserState, since UpdateStatus produces no result value.
                this.UpdateStatusCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void UpdateStatusAsync(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo)
        {
            this.UpdateStatusAsync(StatusCond, StatusUpdate, Clientcode, TokenNo, null);
        }

        /// <summary>
        /// Event-based form of UpdateStatus. Subscribers to UpdateStatusCompleted learn only
        /// whether the call succeeded, through Error, and which call it was, through UserState.
        /// </summary>
        public void UpdateStatusAsync(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo, object userState)
        {
            if ((this.onBeginUpdateStatusDelegate == null))
            {
                this.onBeginUpdateStatusDelegate = new BeginOperationDelegate(this.OnBeginUpdateStatus);
            }
            if ((this.onEndUpdateStatusDelegate == null))
            {
                this.onEndUpdateStatusDelegate = new EndOperationDelegate(this.OnEndUpdateStatus);
            }
            if ((this.onUpdateStatusCompletedDelegate == null))
            {
                this.onUpdateStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateStatusCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateStatusDelegate, new object[] {
                        StatusCond,
                        StatusUpdate,
                        Clientcode,
                        TokenNo}, this.onEndUpdateStatusDelegate, this.onUpdateStatusCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that sends ClientCode, Requestdate and token and returns the clsZipFile
        /// from the reply.
        /// </summary>
        public Model.clsZipFile getImage(string ClientCode, System.DateTime Requestdate, int token)
        {
            return base.Channel.getImage(ClientCode, Requestdate, token);
        }

        /// <summary>
        /// Begin half of getImage; the IAsyncResult it returns must be handed to EndgetImage.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetImage(string ClientCode, System.DateTime Requestdate, int token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BegingetImage(ClientCode, Requestdate, token, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetImage(System.IAsyncResult result)
        {
            return base.Channel.EndgetImage(result);
        }

        /// <summary>
        /// Unpacks ClientCode at 0, Requestdate at 1 as DateTime and token at 2 as int, in the
        /// order getImageAsync packed them.
        /// </summary>
        private System.IAsyncResult OnBegingetImage(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string ClientCode = ((string)(inValues[0]));
            System.DateTime Requestdate = ((System.DateTime)(inValues[1]));
            int token = ((int)(inValues[2]));
            return this.BegingetImage(ClientCode, Requestdate, token, callback, asyncState);
        }

        /// <summary>
        /// Packs the clsZipFile returned by EndgetImage at index 0 of the result array.
        /// </summary>
        private object[] OnEndgetImage(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndgetImage(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Passes the outcome to getImageCompleted when it has subscribers; with none, the image
        /// result and any error are dropped.
        /// </summary>
        private void OngetImageCompleted(object state)
        {
            if ((this.getImageCompleted != null))
            {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getImageCompleted(this, new getImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void getImageAsync(string ClientCode, System.DateTime Requestdate, int token)
        {
            this.getImageAsync(ClientCode, Requestdate, token, null);
        }

        /// <summary>
        /// Lazily builds the three getImage delegates, then starts the call and returns before any
        /// reply.
        /// </summary>
        public void getImageAsync(string ClientCode, System.DateTime Requestdate, int token, object userState)
        {
            if ((this.onBegingetImageDelegate == null))
            {
                this.onBegingetImageDelegate = new BeginOperationDelegate(this.OnBegingetImage);
            }
            if ((this.onEndgetImageDelegate == null))
            {
                this.onEndgetImageDelegate = new EndOperationDelegate(this.OnEndgetImage);
            }
            if ((this.ongetImageCompletedDelegate == null))
            {
                this.ongetImageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetImageCompleted);
            }
            this.InvokeAsync(this.onBegingetImageDelegate, new object[] {
                        ClientCode,
                        Requestdate,
                        token}, this.onEndgetImageDelegate, this.ongetImageCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends a byte array and a DeliveryRequestEntity in one blocking call and returns the
        /// string from the reply.
        /// </summary>
        public string InsertUpdateDeliveryRequest(byte[] deliveryParameter, Model.DeliveryRequestEntity deliveryRequest)
        {
            return base.Channel.InsertUpdateDeliveryRequest(deliveryParameter, deliveryRequest);
        }

        /// <summary>
        /// Begin half of InsertUpdateDeliveryRequest, taking the same two inputs plus callback and
        /// state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginInsertUpdateDeliveryRequest(byte[] deliveryParameter, Model.DeliveryRequestEntity deliveryRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginInsertUpdateDeliveryRequest(deliveryParameter, deliveryRequest, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndInsertUpdateDeliveryRequest(System.IAsyncResult result)
        {
            return base.Channel.EndInsertUpdateDeliveryRequest(result);
        }

        /// <summary>
        /// Both slots hold reference types, so a null deliveryParameter or deliveryRequest passes
        /// through these casts unchanged; a wrongly typed object throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginInsertUpdateDeliveryRequest(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            byte[] deliveryParameter = ((byte[])(inValues[0]));
            Model.DeliveryRequestEntity deliveryRequest = ((Model.DeliveryRequestEntity)(inValues[1]));
            return this.BeginInsertUpdateDeliveryRequest(deliveryParameter, deliveryRequest, callback, asyncState);
        }

        /// <summary>
        /// The string return value is the only element of the result array, at index 0.
        /// </summary>
        private object[] OnEndInsertUpdateDeliveryRequest(System.IAsyncResult result)
        {
            string retVal = this.EndInsertUpdateDeliveryRequest(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises InsertUpdateDeliveryRequestCompleted with the one-element result array, or with
        /// Error set when EndInsertUpdateDeliveryRequest threw.
        /// </summary>
        private void OnInsertUpdateDeliveryRequestCompleted(object state)
        {
            if ((this.InsertUpdateDeliveryRequestCompleted != null))
            {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.InsertUpdateDeliveryRequestCompleted(this, new InsertUpdateDeliveryRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void InsertUpdateDeliveryRequestAsync(byte[] deliveryParameter, Model.DeliveryRequestEntity deliveryRequest)
        {
            this.InsertUpdateDeliveryRequestAsync(deliveryParameter, deliveryRequest, null);
        }

        /// <summary>
        /// Event-based form. The byte array and entity are stored in the argument array and read
        /// again only when InvokeAsync calls the begin delegate.
        /// </summary>
        public void InsertUpdateDeliveryRequestAsync(byte[] deliveryParameter, Model.DeliveryRequestEntity deliveryRequest, object userState)
        {
            if ((this.onBeginInsertUpdateDeliveryRequestDelegate == null))
            {
                this.onBeginInsertUpdateDeliveryRequestDelegate = new BeginOperationDelegate(this.OnBeginInsertUpdateDeliveryRequest);
            }
            if ((this.onEndInsertUpdateDeliveryRequestDelegate == null))
            {
                this.onEndInsertUpdateDeliveryRequestDelegate = new EndOperationDelegate(this.OnEndInsertUpdateDeliveryRequest);
            }
            if ((this.onInsertUpdateDeliveryRequestCompletedDelegate == null))
            {
                this.onInsertUpdateDeliveryRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertUpdateDeliveryRequestCompleted);
            }
            base.InvokeAsync(this.onBeginInsertUpdateDeliveryRequestDelegate, new object[] {
                        deliveryParameter,
                        deliveryRequest}, this.onEndInsertUpdateDeliveryRequestDelegate, this.onInsertUpdateDeliveryRequestCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that returns a clsZipFile and also fills PanCheckUrl from the same reply
        /// through the out parameter.
        /// </summary>
        public Model.clsZipFile getCCMClientList(out string PanCheckUrl, string crudState, int tnCommonClientNum, string tcMainString, string tcOptionType)
        {
            return base.Channel.getCCMClientList(out PanCheckUrl, crudState, tnCommonClientNum, tcMainString, tcOptionType);
        }

        /// <summary>
        /// Sends the four inputs; PanCheckUrl is not an input and comes back only from
        /// EndgetCCMClientList.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCCMClientList(string crudState, int tnCommonClientNum, string tcMainString, string tcOptionType, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BegingetCCMClientList(crudState, tnCommonClientNum, tcMainString, tcOptionType, callback, asyncState);
        }

        /// <summary>
        /// Completes the call, writing PanCheckUrl before returning the clsZipFile.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCCMClientList(out string PanCheckUrl, System.IAsyncResult result)
        {
            return base.Channel.EndgetCCMClientList(out PanCheckUrl, result);
        }

        /// <summary>
        /// Unpacks crudState at 0, tnCommonClientNum at 1 as int, tcMainString at 2 and
        /// tcOptionType at 3.
        /// </summary>
        private System.IAsyncResult OnBegingetCCMClientList(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string crudState = ((string)(inValues[0]));
            int tnCommonClientNum = ((int)(inValues[1]));
            string tcMainString = ((string)(inValues[2]));
            string tcOptionType = ((string)(inValues[3]));
            return this.BegingetCCMClientList(crudState, tnCommonClientNum, tcMainString, tcOptionType, callback, asyncState);
        }

        /// <summary>
        /// Result layout is PanCheckUrl at 0 and the clsZipFile at 1. As in the other operations,
        /// out values come before the return value.
        /// </summary>
        private object[] OnEndgetCCMClientList(System.IAsyncResult result)
        {
            string PanCheckUrl = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndgetCCMClientList(out PanCheckUrl, result);
            return new object[] {
                    PanCheckUrl,
                    retVal};
        }

        /// <summary>
        /// Forwards the two-element result array to getCCMClientListCompleted when it has
        /// subscribers.
        /// </summary>
        private void OngetCCMClientListCompleted(object state)
        {
            if ((this.getCCMClientListCompleted != null))
            {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCCMClientListCompleted(this, new getCCMClientListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void getCCMClientListAsync(string crudState, int tnCommonClientNum, string tcMainString, string tcOptionType)
        {
            this.getCCMClientListAsync(crudState, tnCommonClientNum, tcMainString, tcOptionType, null);
        }

        /// <summary>
        /// Starts getCCMClientList through InvokeAsync; PanCheckUrl and the clsZipFile both reach
        /// the caller only through the completed event.
        /// </summary>
        public void getCCMClientListAsync(string crudState, int tnCommonClientNum, string tcMainString, string tcOptionType, object userState)
        {
            if ((this.onBegingetCCMClientListDelegate == null))
            {
                this.onBegingetCCMClientListDelegate = new BeginOperationDelegate(this.OnBegingetCCMClientList);
            }
            if ((this.onEndgetCCMClientListDelegate == null))
            {
                this.onEndgetCCMClientListDelegate = new EndOperationDelegate(this.OnEndgetCCMClientList);
            }
            if ((this.ongetCCMClientListCompletedDelegate == null))
            {
                this.ongetCCMClientListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCCMClientListCompleted);
            }
            this.InvokeAsync(this.onBegingetCCMClientListDelegate, new object[] {
                        crudState,
                        tnCommonClientNum,
                        tcMainString,
                        tcOptionType}, this.onEndgetCCMClientListDelegate, this.ongetCCMClientListCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that sends tcClientCode and tcOptionCalled and returns the clsZipFile from
        /// the reply.
        /// </summary>
        public Model.clsZipFile getProfileAddSearchDetails(string tcClientCode, string tcOptionCalled)
        {
            return base.Channel.getProfileAddSearchDetails(tcClientCode, tcOptionCalled);
        }

        /// <summary>
        /// Begin half of getProfileAddSearchDetails; its result is completed by
        /// EndgetProfileAddSearchDetails.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetProfileAddSearchDetails(string tcClientCode, string tcOptionCalled, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BegingetProfileAddSearchDetails(tcClientCode, tcOptionCalled, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetProfileAddSearchDetails(System.IAsyncResult result)
        {
            return base.Channel.EndgetProfileAddSearchDetails(result);
        }

        /// <summary>
        /// Reads tcClientCode from index 0 and tcOptionCalled from index 1; both are strings, so
        /// null values pass through.
        /// </summary>
        private System.IAsyncResult OnBegingetProfileAddSearchDetails(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string tcClientCode = ((string)(inValues[0]));
            string tcOptionCalled = ((string)(inValues[1]));
            return this.BegingetProfileAddSearchDetails(tcClientCode, tcOptionCalled, callback, asyncState);
        }

        /// <summary>
        /// Packs the single clsZipFile result at index 0, the same layout used by the other
        /// operations without out parameters.
        /// </summary>
        private object[] OnEndgetProfileAddSearchDetails(System.IAsyncResult result)
        {
            Model.clsZipFile retVal = this.EndgetProfileAddSearchDetails(result);
            return new object[] {
                    retVal};
        }
    }
}
