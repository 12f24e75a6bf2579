/*
 * Exposes client-side calls to a remote service for payment requests, client debarment checks,
 * grid and update queries, company lists, custodial POA trades and offer-for-sale requests. Most
 * operations come in three styles: a blocking call, a Begin/End pair that forwards straight to the
 * channel ClientBase opens, and an event-based XAsync method. The XAsync method packs its
 * arguments into an object array and hands ClientBase.InvokeAsync three cached delegates.
 * InvokeAsync calls the OnBegin adapter, which unpacks the array by position and calls Begin. When
 * the reply arrives, the OnEnd adapter calls End and repacks the results into an array. The
 * OnCompleted callback then raises the matching Completed event with those results, any error, the
 * cancel flag and the caller's user state.
 */
namespace FenraTo.DayToDayProxy {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    using Model;
    
    
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {
        /// <summary>
        /// Starts the getPaymentRequest call without blocking. The returned IAsyncResult must later
        /// be passed to EndgetPaymentRequest on this same client to collect the reply or any fault.
        /// The attribute only hides the member from editor completion lists in some settings and
        /// has no effect at run time.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetPaymentRequest(string tcClientcode, string tcPannumber, string tcFormStatus, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetPaymentRequest(tcClientcode, tcPannumber, tcFormStatus, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by BegingetPaymentRequest completes, if it has not
        /// already, then returns the zip-file object from the reply. A service fault or
        /// communication error surfaces here as an exception, not in the Begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetPaymentRequest(System.IAsyncResult result) {
            return base.Channel.EndgetPaymentRequest(result);
        }
        
        /// <summary>
        /// Adapter matching ClientBase.BeginOperationDelegate. InvokeAsync calls it with the object
        /// array built in getPaymentRequestAsync, so indexes 0, 1 and 2 must keep the same order as
        /// that array: tcClientcode, tcPannumber, tcFormStatus. A null string survives these casts
        /// unchanged.
        /// </summary>
        private System.IAsyncResult OnBegingetPaymentRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcClientcode = ((string)(inValues[0]));
            string tcPannumber = ((string)(inValues[1]));
            string tcFormStatus = ((string)(inValues[2]));
            return this.BegingetPaymentRequest(tcClientcode, tcPannumber, tcFormStatus, callback, asyncState);
        }
        
        /// <summary>
        /// Adapter matching EndOperationDelegate. It calls End and wraps the single return value as
        /// element 0 of a new array, which ClientBase carries to the completion callback as
        /// InvokeAsyncCompletedEventArgs.Results. If End throws, InvokeAsync records the exception
        /// as Error instead, and this array is never built.
        /// </summary>
        private object[] OnEndgetPaymentRequest(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetPaymentRequest(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// ClientBase posts this through the synchronization context captured when the XAsync
        /// method was called, so with a UI context, subscribers run on the UI thread. With no
        /// subscriber attached, the result and any error of the finished call are discarded without
        /// notice.
        /// </summary>
        private void OngetPaymentRequestCompleted(object state) {
            if ((this.getPaymentRequestCompleted != null)) {
                // The state object is the InvokeAsyncCompletedEventArgs that ClientBase built for
                // this operation, so the cast holds. Its Results, Error, Cancelled and UserState
                // are copied into the typed event arguments.
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getPaymentRequestCompleted(this, new getPaymentRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that passes a null user state. Callers that run several getPaymentRequest calls
        /// at once need the other overload to tell the completions apart.
        /// </summary>
        public void getPaymentRequestAsync(string tcClientcode, string tcPannumber, string tcFormStatus) {
            this.getPaymentRequestAsync(tcClientcode, tcPannumber, tcFormStatus, null);
        }
        
        /// <summary>
        /// Starts the call on the event-based pattern and returns at once; the outcome arrives only
        /// through getPaymentRequestCompleted. userState comes back unchanged as UserState on the
        /// event arguments.
        /// </summary>
        public void getPaymentRequestAsync(string tcClientcode, string tcPannumber, string tcFormStatus, object userState) {
            // Each of the three delegates is created on first use and kept in a field, so later
            // calls on this client reuse the same instances instead of allocating new ones.
            if ((this.onBegingetPaymentRequestDelegate == null)) {
                this.onBegingetPaymentRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBegingetPaymentRequest);
            }
            if ((this.onEndgetPaymentRequestDelegate == null)) {
                this.onEndgetPaymentRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndgetPaymentRequest);
            }
            if ((this.ongetPaymentRequestCompletedDelegate == null)) {
                this.ongetPaymentRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetPaymentRequestCompleted);
            }
            // The order of values in this array is the contract with OnBegingetPaymentRequest,
            // which reads them back by index. Adding or moving a parameter means changing both
            // places together.
            base.InvokeAsync(this.onBegingetPaymentRequestDelegate, new object[] {
                        tcClientcode,
                        tcPannumber,
                        tcFormStatus}, this.onEndgetPaymentRequestDelegate, this.ongetPaymentRequestCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends the byte array in one request and waits for the service's
        /// string reply, or throws on a fault.
        /// </summary>
        public string SetPaymentRequest(byte[] Data) {
            return base.Channel.SetPaymentRequest(Data);
        }
        
        /// <summary>
        /// Non-blocking start of SetPaymentRequest. Pair it with EndSetPaymentRequest, using the
        /// IAsyncResult it returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetPaymentRequest(byte[] Data, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetPaymentRequest(Data, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndSetPaymentRequest(System.IAsyncResult result) {
            return base.Channel.EndSetPaymentRequest(result);
        }
        
        /// <summary>
        /// Data is the sole element of the array built in SetPaymentRequestAsync. Casting a null
        /// reference to byte[] yields null, so an absent payload reaches Begin as null rather than
        /// failing here.
        /// </summary>
        private System.IAsyncResult OnBeginSetPaymentRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte[] Data = ((byte[])(inValues[0]));
            return this.BeginSetPaymentRequest(Data, callback, asyncState);
        }
        
        /// <summary>
        /// The string reply becomes the only element of the results array handed to the completion
        /// callback.
        /// </summary>
        private object[] OnEndSetPaymentRequest(System.IAsyncResult result) {
            string retVal = this.EndSetPaymentRequest(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetPaymentRequestCompleted on the captured context. It does nothing when no
        /// handler is attached.
        /// </summary>
        private void OnSetPaymentRequestCompleted(object state) {
            if ((this.SetPaymentRequestCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetPaymentRequestCompleted(this, new SetPaymentRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null user state variant; it defers to the two-argument overload below.
        /// </summary>
        public void SetPaymentRequestAsync(byte[] Data) {
            this.SetPaymentRequestAsync(Data, null);
        }
        
        /// <summary>
        /// Follows the same lazy delegate caching and InvokeAsync flow as getPaymentRequestAsync,
        /// with a one-element argument array holding Data. Completion is reported through
        /// SetPaymentRequestCompleted.
        /// </summary>
        public void SetPaymentRequestAsync(byte[] Data, object userState) {
            if ((this.onBeginSetPaymentRequestDelegate == null)) {
                this.onBeginSetPaymentRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginSetPaymentRequest);
            }
            if ((this.onEndSetPaymentRequestDelegate == null)) {
                this.onEndSetPaymentRequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndSetPaymentRequest);
            }
            if ((this.onSetPaymentRequestCompletedDelegate == null)) {
                this.onSetPaymentRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetPaymentRequestCompleted);
            }
            base.InvokeAsync(this.onBeginSetPaymentRequestDelegate, new object[] {
                        Data}, this.onEndSetPaymentRequestDelegate, this.onSetPaymentRequestCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Besides the returned zip-file object, the reply fills two booleans through out
        /// parameters. All three come from the same round trip for tcClientcode.
        /// </summary>
        public Model.clsZipFile LDClientDebarred(out bool ReplyMessage, out bool ClinetinSameBr, string tcClientcode) {
            return base.Channel.LDClientDebarred(out ReplyMessage, out ClinetinSameBr, tcClientcode);
        }
        
        /// <summary>
        /// The Begin form takes only the input client code. The two out values are not available
        /// until EndLDClientDebarred is called with the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLDClientDebarred(string tcClientcode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLDClientDebarred(tcClientcode, callback, asyncState);
        }
        
        /// <summary>
        /// Collects both out booleans and the return value of the call begun by
        /// BeginLDClientDebarred. If the call faulted, the exception is thrown here and the out
        /// values are not set.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndLDClientDebarred(out bool ReplyMessage, out bool ClinetinSameBr, System.IAsyncResult result) {
            return base.Channel.EndLDClientDebarred(out ReplyMessage, out ClinetinSameBr, result);
        }
        
        /// <summary>
        /// Reads the client code back from index 0 of the array built in LDClientDebarredAsync.
        /// </summary>
        private System.IAsyncResult OnBeginLDClientDebarred(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcClientcode = ((string)(inValues[0]));
            return this.BeginLDClientDebarred(tcClientcode, callback, asyncState);
        }
        
        /// <summary>
        /// An EndOperationDelegate can only return an object array, so the out values are placed
        /// ahead of the return value: index 0 is ReplyMessage, 1 is ClinetinSameBr and 2 is the
        /// zip-file object. The array reaches the event-args constructor unchanged through
        /// e.Results, so this is the order any reader of Results sees.
        /// </summary>
        private object[] OnEndLDClientDebarred(System.IAsyncResult result) {
            // GetDefaultValueForInitialization<bool>() gives default(bool), which is false. End
            // overwrites both locals whenever it returns normally.
            bool ReplyMessage = this.GetDefaultValueForInitialization<bool>();
            bool ClinetinSameBr = this.GetDefaultValueForInitialization<bool>();
            Model.clsZipFile retVal = this.EndLDClientDebarred(out ReplyMessage, out ClinetinSameBr, result);
            return new object[] {
                    ReplyMessage,
                    ClinetinSameBr,
                    retVal};
        }
        
        /// <summary>
        /// Wraps the three-element results from OnEndLDClientDebarred into
        /// LDClientDebarredCompletedEventArgs for subscribers, and skips raising the event when
        /// none are attached.
        /// </summary>
        private void OnLDClientDebarredCompleted(object state) {
            if ((this.LDClientDebarredCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.LDClientDebarredCompleted(this, new LDClientDebarredCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LDClientDebarredAsync(string tcClientcode) {
            this.LDClientDebarredAsync(tcClientcode, null);
        }
        
        /// <summary>
        /// Caches its three delegates on first use, then hands InvokeAsync a one-element argument
        /// array with the client code.
        /// </summary>
        public void LDClientDebarredAsync(string tcClientcode, object userState) {
            if ((this.onBeginLDClientDebarredDelegate == null)) {
                this.onBeginLDClientDebarredDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginLDClientDebarred);
            }
            if ((this.onEndLDClientDebarredDelegate == null)) {
                this.onEndLDClientDebarredDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndLDClientDebarred);
            }
            if ((this.onLDClientDebarredCompletedDelegate == null)) {
                this.onLDClientDebarredCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLDClientDebarredCompleted);
            }
            base.InvokeAsync(this.onBeginLDClientDebarredDelegate, new object[] {
                        tcClientcode}, this.onEndLDClientDebarredDelegate, this.onLDClientDebarredCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Queries data for the FrmDate to ToDate range, filtered by a pending status, a main
        /// string and two reference values. The values go to the service exactly as given; no check
        /// is made here that FrmDate precedes ToDate.
        /// </summary>
        public Model.clsZipFile LDGridData(System.DateTime FrmDate, System.DateTime ToDate, string PendingStatus, string tcMainString, int tnEntirerefno, string tcReferencenumber) {
            return base.Channel.LDGridData(FrmDate, ToDate, PendingStatus, tcMainString, tnEntirerefno, tcReferencenumber);
        }
        
        /// <summary>
        /// Non-blocking start of LDGridData with the same six inputs. The zip-file result is read
        /// later through EndLDGridData.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLDGridData(System.DateTime FrmDate, System.DateTime ToDate, string PendingStatus, string tcMainString, int tnEntirerefno, string tcReferencenumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLDGridData(FrmDate, ToDate, PendingStatus, tcMainString, tnEntirerefno, tcReferencenumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndLDGridData(System.IAsyncResult result) {
            return base.Channel.EndLDGridData(result);
        }
        
        /// <summary>
        /// DateTime and int arrive boxed in the object array, and unboxing needs the exact type.
        /// Indexes 0, 1 and 4 must therefore hold a DateTime, a DateTime and an int, in the order
        /// LDGridDataAsync packs them.
        /// </summary>
        private System.IAsyncResult OnBeginLDGridData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime FrmDate = ((System.DateTime)(inValues[0]));
            System.DateTime ToDate = ((System.DateTime)(inValues[1]));
            string PendingStatus = ((string)(inValues[2]));
            string tcMainString = ((string)(inValues[3]));
            int tnEntirerefno = ((int)(inValues[4]));
            string tcReferencenumber = ((string)(inValues[5]));
            return this.BeginLDGridData(FrmDate, ToDate, PendingStatus, tcMainString, tnEntirerefno, tcReferencenumber, callback, asyncState);
        }
        
        /// <summary>
        /// The single zip-file result goes to index 0 of the results array.
        /// </summary>
        private object[] OnEndLDGridData(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndLDGridData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured context and raises LDGridDataCompleted only when a handler is
        /// attached.
        /// </summary>
        private void OnLDGridDataCompleted(object state) {
            if ((this.LDGridDataCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.LDGridDataCompleted(this, new LDGridDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LDGridDataAsync(System.DateTime FrmDate, System.DateTime ToDate, string PendingStatus, string tcMainString, int tnEntirerefno, string tcReferencenumber) {
            this.LDGridDataAsync(FrmDate, ToDate, PendingStatus, tcMainString, tnEntirerefno, tcReferencenumber, null);
        }
        
        /// <summary>
        /// All six inputs are boxed into one array in parameter order. OnBeginLDGridData unpacks
        /// them by position, so the two lists must stay aligned.
        /// </summary>
        public void LDGridDataAsync(System.DateTime FrmDate, System.DateTime ToDate, string PendingStatus, string tcMainString, int tnEntirerefno, string tcReferencenumber, object userState) {
            if ((this.onBeginLDGridDataDelegate == null)) {
                this.onBeginLDGridDataDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginLDGridData);
            }
            if ((this.onEndLDGridDataDelegate == null)) {
                this.onEndLDGridDataDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndLDGridData);
            }
            if ((this.onLDGridDataCompletedDelegate == null)) {
                this.onLDGridDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLDGridDataCompleted);
            }
            base.InvokeAsync(this.onBeginLDGridDataDelegate, new object[] {
                        FrmDate,
                        ToDate,
                        PendingStatus,
                        tcMainString,
                        tnEntirerefno,
                        tcReferencenumber}, this.onEndLDGridDataDelegate, this.onLDGridDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends one client code and returns the zip-file object from the reply.
        /// </summary>
        public Model.clsZipFile LDUpdateQuery(string tcClientCode) {
            return base.Channel.LDUpdateQuery(tcClientCode);
        }
        
        /// <summary>
        /// Non-blocking start of LDUpdateQuery; finish it with EndLDUpdateQuery.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLDUpdateQuery(string tcClientCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLDUpdateQuery(tcClientCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndLDUpdateQuery(System.IAsyncResult result) {
            return base.Channel.EndLDUpdateQuery(result);
        }
        
        /// <summary>
        /// Reads the client code from index 0 of the array packed by LDUpdateQueryAsync.
        /// </summary>
        private System.IAsyncResult OnBeginLDUpdateQuery(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcClientCode = ((string)(inValues[0]));
            return this.BeginLDUpdateQuery(tcClientCode, callback, asyncState);
        }
        
        /// <summary>
        /// The single return value becomes element 0 of the results.
        /// </summary>
        private object[] OnEndLDUpdateQuery(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndLDUpdateQuery(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Hands the outcome to LDUpdateQueryCompleted subscribers, if any exist.
        /// </summary>
        private void OnLDUpdateQueryCompleted(object state) {
            if ((this.LDUpdateQueryCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.LDUpdateQueryCompleted(this, new LDUpdateQueryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LDUpdateQueryAsync(string tcClientCode) {
            this.LDUpdateQueryAsync(tcClientCode, null);
        }
        
        /// <summary>
        /// Caches the three delegates on first use and starts the call with a one-element argument
        /// array. The user state is returned through the Completed event.
        /// </summary>
        public void LDUpdateQueryAsync(string tcClientCode, object userState) {
            if ((this.onBeginLDUpdateQueryDelegate == null)) {
                this.onBeginLDUpdateQueryDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginLDUpdateQuery);
            }
            if ((this.onEndLDUpdateQueryDelegate == null)) {
                this.onEndLDUpdateQueryDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndLDUpdateQuery);
            }
            if ((this.onLDUpdateQueryCompletedDelegate == null)) {
                this.onLDUpdateQueryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLDUpdateQueryCompleted);
            }
            base.InvokeAsync(this.onBeginLDUpdateQueryDelegate, new object[] {
                        tcClientCode}, this.onEndLDUpdateQueryDelegate, this.onLDUpdateQueryCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call taking an int selector, two strings and a transaction date, and returning
        /// the service's zip-file object.
        /// </summary>
        public Model.clsZipFile getCompanyList(int tnAngleselection, string tcMainstring, string tcSubstring, System.DateTime tdTransactiondate) {
            return base.Channel.getCompanyList(tnAngleselection, tcMainstring, tcSubstring, tdTransactiondate);
        }
        
        /// <summary>
        /// Non-blocking start of getCompanyList; the result is collected by EndgetCompanyList.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCompanyList(int tnAngleselection, string tcMainstring, string tcSubstring, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCompanyList(tnAngleselection, tcMainstring, tcSubstring, tdTransactiondate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCompanyList(System.IAsyncResult result) {
            return base.Channel.EndgetCompanyList(result);
        }
        
        /// <summary>
        /// Index 0 must be an int and index 3 a DateTime, because unboxing requires the exact type.
        /// These positions match the array built in getCompanyListAsync.
        /// </summary>
        private System.IAsyncResult OnBegingetCompanyList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            string tcMainstring = ((string)(inValues[1]));
            string tcSubstring = ((string)(inValues[2]));
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[3]));
            return this.BegingetCompanyList(tnAngleselection, tcMainstring, tcSubstring, tdTransactiondate, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the zip-file return value as the only result.
        /// </summary>
        private object[] OnEndgetCompanyList(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCompanyList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getCompanyListCompleted with the carried results, error, cancel flag and user
        /// state.
        /// </summary>
        private void OngetCompanyListCompleted(object state) {
            if ((this.getCompanyListCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCompanyListCompleted(this, new getCompanyListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getCompanyListAsync(int tnAngleselection, string tcMainstring, string tcSubstring, System.DateTime tdTransactiondate) {
            this.getCompanyListAsync(tnAngleselection, tcMainstring, tcSubstring, tdTransactiondate, null);
        }
        
        /// <summary>
        /// Packs the four inputs in parameter order for OnBegingetCompanyList and starts the call
        /// through InvokeAsync with the cached delegates.
        /// </summary>
        public void getCompanyListAsync(int tnAngleselection, string tcMainstring, string tcSubstring, System.DateTime tdTransactiondate, object userState) {
            if ((this.onBegingetCompanyListDelegate == null)) {
                this.onBegingetCompanyListDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBegingetCompanyList);
            }
            if ((this.onEndgetCompanyListDelegate == null)) {
                this.onEndgetCompanyListDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndgetCompanyList);
            }
            if ((this.ongetCompanyListCompletedDelegate == null)) {
                this.ongetCompanyListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCompanyListCompleted);
            }
            base.InvokeAsync(this.onBegingetCompanyListDelegate, new object[] {
                        tnAngleselection,
                        tcMainstring,
                        tcSubstring,
                        tdTransactiondate}, this.onEndgetCompanyListDelegate, this.ongetCompanyListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call taking two dates and four strings, including a cut-off time passed as text
        /// rather than a DateTime. It returns a zip-file object.
        /// </summary>
        public Model.clsZipFile getCustodialTradesPOARequest(System.DateTime dPOADate, string cScripfilter, System.DateTime tdFinancedate, string cCutOffTime, string OptionName, string vExchangeCode) {
            return base.Channel.getCustodialTradesPOARequest(dPOADate, cScripfilter, tdFinancedate, cCutOffTime, OptionName, vExchangeCode);
        }
        
        /// <summary>
        /// Non-blocking start of getCustodialTradesPOARequest, paired with
        /// EndgetCustodialTradesPOARequest.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCustodialTradesPOARequest(System.DateTime dPOADate, string cScripfilter, System.DateTime tdFinancedate, string cCutOffTime, string OptionName, string vExchangeCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCustodialTradesPOARequest(dPOADate, cScripfilter, tdFinancedate, cCutOffTime, OptionName, vExchangeCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCustodialTradesPOARequest(System.IAsyncResult result) {
            return base.Channel.EndgetCustodialTradesPOARequest(result);
        }
        
        /// <summary>
        /// Two DateTime values sit at indexes 0 and 2, with strings between and after them.
        /// Swapping their order in getCustodialTradesPOARequestAsync without changing this method
        /// would throw InvalidCastException when a string is unboxed as a DateTime.
        /// </summary>
        private System.IAsyncResult OnBegingetCustodialTradesPOARequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime dPOADate = ((System.DateTime)(inValues[0]));
            string cScripfilter = ((string)(inValues[1]));
            System.DateTime tdFinancedate = ((System.DateTime)(inValues[2]));
            string cCutOffTime = ((string)(inValues[3]));
            string OptionName = ((string)(inValues[4]));
            string vExchangeCode = ((string)(inValues[5]));
            return this.BegingetCustodialTradesPOARequest(dPOADate, cScripfilter, tdFinancedate, cCutOffTime, OptionName, vExchangeCode, callback, asyncState);
        }
        
        /// <summary>
        /// The zip-file return value is the sole element of the results array.
        /// </summary>
        private object[] OnEndgetCustodialTradesPOARequest(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCustodialTradesPOARequest(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the outcome to getCustodialTradesPOARequestCompleted subscribers, if any exist.
        /// </summary>
        private void OngetCustodialTradesPOARequestCompleted(object state) {
            if ((this.getCustodialTradesPOARequestCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCustodialTradesPOARequestCompleted(this, new getCustodialTradesPOARequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getCustodialTradesPOARequestAsync(System.DateTime dPOADate, string cScripfilter, System.DateTime tdFinancedate, string cCutOffTime, string OptionName, string vExchangeCode) {
            this.getCustodialTradesPOARequestAsync(dPOADate, cScripfilter, tdFinancedate, cCutOffTime, OptionName, vExchangeCode, null);
        }
        
        /// <summary>
        /// Boxes all six inputs in declaration order. OnBegingetCustodialTradesPOARequest reads
        /// them back by the same indexes.
        /// </summary>
        public void getCustodialTradesPOARequestAsync(System.DateTime dPOADate, string cScripfilter, System.DateTime tdFinancedate, string cCutOffTime, string OptionName, string vExchangeCode, object userState) {
            if ((this.onBegingetCustodialTradesPOARequestDelegate == null)) {
                this.onBegingetCustodialTradesPOARequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBegingetCustodialTradesPOARequest);
            }
            if ((this.onEndgetCustodialTradesPOARequestDelegate == null)) {
                this.onEndgetCustodialTradesPOARequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndgetCustodialTradesPOARequest);
            }
            if ((this.ongetCustodialTradesPOARequestCompletedDelegate == null)) {
                this.ongetCustodialTradesPOARequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCustodialTradesPOARequestCompleted);
            }
            base.InvokeAsync(this.onBegingetCustodialTradesPOARequestDelegate, new object[] {
                        dPOADate,
                        cScripfilter,
                        tdFinancedate,
                        cCutOffTime,
                        OptionName,
                        vExchangeCode}, this.onEndgetCustodialTradesPOARequestDelegate, this.ongetCustodialTradesPOARequestCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends a string, a date and a flag, and returns the service's string
        /// reply.
        /// </summary>
        public string setCustodialTradesPOARequest(string tcPoaxmlfile, System.DateTime tdPoadate, bool IsNonPOA) {
            return base.Channel.setCustodialTradesPOARequest(tcPoaxmlfile, tdPoadate, IsNonPOA);
        }
        
        /// <summary>
        /// Non-blocking start of setCustodialTradesPOARequest; its string reply comes from
        /// EndsetCustodialTradesPOARequest.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginsetCustodialTradesPOARequest(string tcPoaxmlfile, System.DateTime tdPoadate, bool IsNonPOA, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginsetCustodialTradesPOARequest(tcPoaxmlfile, tdPoadate, IsNonPOA, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndsetCustodialTradesPOARequest(System.IAsyncResult result) {
            return base.Channel.EndsetCustodialTradesPOARequest(result);
        }
        
        /// <summary>
        /// IsNonPOA at index 2 is unboxed to bool. Because setCustodialTradesPOARequestAsync always
        /// boxes a bool there, the cast succeeds.
        /// </summary>
        private System.IAsyncResult OnBeginsetCustodialTradesPOARequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcPoaxmlfile = ((string)(inValues[0]));
            System.DateTime tdPoadate = ((System.DateTime)(inValues[1]));
            bool IsNonPOA = ((bool)(inValues[2]));
            return this.BeginsetCustodialTradesPOARequest(tcPoaxmlfile, tdPoadate, IsNonPOA, callback, asyncState);
        }
        
        /// <summary>
        /// The string reply becomes element 0 of the results.
        /// </summary>
        private object[] OnEndsetCustodialTradesPOARequest(System.IAsyncResult result) {
            string retVal = this.EndsetCustodialTradesPOARequest(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises setCustodialTradesPOARequestCompleted only when a handler is attached.
        /// </summary>
        private void OnsetCustodialTradesPOARequestCompleted(object state) {
            if ((this.setCustodialTradesPOARequestCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.setCustodialTradesPOARequestCompleted(this, new setCustodialTradesPOARequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void setCustodialTradesPOARequestAsync(string tcPoaxmlfile, System.DateTime tdPoadate, bool IsNonPOA) {
            this.setCustodialTradesPOARequestAsync(tcPoaxmlfile, tdPoadate, IsNonPOA, null);
        }
        
        /// <summary>
        /// Caches the three delegates on first use, then passes the string, date and flag to
        /// InvokeAsync in that order.
        /// </summary>
        public void setCustodialTradesPOARequestAsync(string tcPoaxmlfile, System.DateTime tdPoadate, bool IsNonPOA, object userState) {
            if ((this.onBeginsetCustodialTradesPOARequestDelegate == null)) {
                this.onBeginsetCustodialTradesPOARequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginsetCustodialTradesPOARequest);
            }
            if ((this.onEndsetCustodialTradesPOARequestDelegate == null)) {
                this.onEndsetCustodialTradesPOARequestDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndsetCustodialTradesPOARequest);
            }
            if ((this.onsetCustodialTradesPOARequestCompletedDelegate == null)) {
                this.onsetCustodialTradesPOARequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnsetCustodialTradesPOARequestCompleted);
            }
            base.InvokeAsync(this.onBeginsetCustodialTradesPOARequestDelegate, new object[] {
                        tcPoaxmlfile,
                        tdPoadate,
                        IsNonPOA}, this.onEndsetCustodialTradesPOARequestDelegate, this.onsetCustodialTradesPOARequestCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns two zip-file objects from one call: one as the return value and one through the
        /// ExportDataView out parameter.
        /// </summary>
        public Model.clsZipFile OfferForSellExport(out Model.clsZipFile ExportDataView, System.DateTime dPOADate, string cScripfilter, string vExchangeCode, string vExchangeOperation) {
            return base.Channel.OfferForSellExport(out ExportDataView, dPOADate, cScripfilter, vExchangeCode, vExchangeOperation);
        }
        
        /// <summary>
        /// The Begin form takes only the four inputs. ExportDataView becomes available only through
        /// EndOfferForSellExport.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginOfferForSellExport(System.DateTime dPOADate, string cScripfilter, string vExchangeCode, string vExchangeOperation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOfferForSellExport(dPOADate, cScripfilter, vExchangeCode, vExchangeOperation, callback, asyncState);
        }
        
        /// <summary>
        /// Fills ExportDataView and returns the main zip-file object for the call begun by
        /// BeginOfferForSellExport. A fault is thrown here instead.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndOfferForSellExport(out Model.clsZipFile ExportDataView, System.IAsyncResult result) {
            return base.Channel.EndOfferForSellExport(out ExportDataView, result);
        }
        
        private System.IAsyncResult OnBeginOfferForSellExport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime dPOADate = ((System.DateTime)(inValues[0]));
            string cScripfilter = ((string)(inValues[1]));
            string vExchangeCode = ((string)(inValues[2]));
            string vExchangeOperation = ((string)(inValues[3]));
            return this.BeginOfferForSellExport(dPOADate, cScripfilter, vExchangeCode, vExchangeOperation, callback, asyncState);
        }
        
        /// <summary>
        /// The out value takes index 0 and the return value index 1, so the results array holds
        /// ExportDataView first, even though the blocking method returns the other object.
        /// </summary>
        private object[] OnEndOfferForSellExport(System.IAsyncResult result) {
            // For a reference type this default is null. End replaces it when it returns normally,
            // and if End throws, the array is never built.
            Model.clsZipFile ExportDataView = this.GetDefaultValueForInitialization<Model.clsZipFile>();
            Model.clsZipFile retVal = this.EndOfferForSellExport(out ExportDataView, result);
            return new object[] {
                    ExportDataView,
                    retVal};
        }
        
        /// <summary>
        /// Raises OfferForSellExportCompleted with the two-element results, if a handler is
        /// attached.
        /// </summary>
        private void OnOfferForSellExportCompleted(object state) {
            if ((this.OfferForSellExportCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.OfferForSellExportCompleted(this, new OfferForSellExportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OfferForSellExportAsync(System.DateTime dPOADate, string cScripfilter, string vExchangeCode, string vExchangeOperation) {
            this.OfferForSellExportAsync(dPOADate, cScripfilter, vExchangeCode, vExchangeOperation, null);
        }
        
        /// <summary>
        /// Boxes the date and three strings in parameter order for OnBeginOfferForSellExport, then
        /// starts the call with the cached delegates.
        /// </summary>
        public void OfferForSellExportAsync(System.DateTime dPOADate, string cScripfilter, string vExchangeCode, string vExchangeOperation, object userState) {
            if ((this.onBeginOfferForSellExportDelegate == null)) {
                this.onBeginOfferForSellExportDelegate = new System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate(this.OnBeginOfferForSellExport);
            }
            if ((this.onEndOfferForSellExportDelegate == null)) {
                this.onEndOfferForSellExportDelegate = new System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate(this.OnEndOfferForSellExport);
            }
            if ((this.onOfferForSellExportCompletedDelegate == null)) {
                this.onOfferForSellExportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOfferForSellExportCompleted);
            }
            base.InvokeAsync(this.onBeginOfferForSellExportDelegate, new object[] {
                        dPOADate,
                        cScripfilter,
                        vExchangeCode,
                        vExchangeOperation}, this.onEndOfferForSellExportDelegate, this.onOfferForSellExportCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends a string, a date and two strings, and returns a zip-file object
        /// rather than a plain string reply.
        /// </summary>
        public Model.clsZipFile setOfferForSaleRequest(string tcPoaxmlfile, System.DateTime tdPoadate, string vExchangeCode, string vOptionType) {
            return base.Channel.setOfferForSaleRequest(tcPoaxmlfile, tdPoadate, vExchangeCode, vOptionType);
        }
        
        /// <summary>
        /// Non-blocking start of setOfferForSaleRequest; collect the result with
        /// EndsetOfferForSaleRequest.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginsetOfferForSaleRequest(string tcPoaxmlfile, System.DateTime tdPoadate, string vExchangeCode, string vOptionType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginsetOfferForSaleRequest(tcPoaxmlfile, tdPoadate, vExchangeCode, vOptionType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndsetOfferForSaleRequest(System.IAsyncResult result) {
            return base.Channel.EndsetOfferForSaleRequest(result);
        }
        
        /// <summary>
        /// The date sits at index 1 between string values, in the order the asynchronous overload
        /// packs them.
        /// </summary>
        private System.IAsyncResult OnBeginsetOfferForSaleRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcPoaxmlfile = ((string)(inValues[0]));
            System.DateTime tdPoadate = ((System.DateTime)(inValues[1]));
            string vExchangeCode = ((string)(inValues[2]));
            string vOptionType = ((string)(inValues[3]));
            return this.BeginsetOfferForSaleRequest(tcPoaxmlfile, tdPoadate, vExchangeCode, vOptionType, callback, asyncState);
        }
        
        /// <summary>
        /// The zip-file reply becomes the only element of the results array.
        /// </summary>
        private object[] OnEndsetOfferForSaleRequest(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndsetOfferForSaleRequest(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises setOfferForSaleRequestCompleted with the carried results and error, if a handler
        /// is attached.
        /// </summary>
        private void OnsetOfferForSaleRequestCompleted(object state) {
            if ((this.setOfferForSaleRequestCompleted != null)) {
                System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DayToDayService>.InvokeAsyncCompletedEventArgs)(state));
                this.setOfferForSaleRequestCompleted(this, new setOfferForSaleRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the overload that also takes userState, passing null.
        /// </summary>
        public void setOfferForSaleRequestAsync(string tcPoaxmlfile, System.DateTime tdPoadate, string vExchangeCode, string vOptionType) {
            this.setOfferForSaleRequestAsync(tcPoaxmlfile, tdPoadate, vExchangeCode, vOptionType, null);
        }
    }
}
