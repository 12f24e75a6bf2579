#pragma warning disable 1591

namespace FenraTo.QueryDataProxy {
    
    public partial class QueryDataServiceClient : System.ServiceModel.ClientBase<QueryDataService>, QueryDataService {
        /// <summary>
        /// InvokeAsync calls this end delegate after the channel operation finishes. The
        /// one-element array it returns becomes e.Results for getTransactionDosFileCompleted, so
        /// index 0 holds the zip file.
        /// </summary>
        private object[] OnEndgetTransactionDosFile(System.IAsyncResult result)
        {
            // The End call rethrows any service fault or communication failure. InvokeAsync
            // catches it and reports it as e.Error, so it never reaches the code that called
            // getTransactionDosFileAsync.
            Model.clsZipFile retVal = this.EndgetTransactionDosFile(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// InvokeAsync posts this callback through the synchronization context captured when the
        /// Async method was called. On a UI thread the handler therefore runs back on that thread.
        /// </summary>
        private void OngetTransactionDosFileCompleted(object state) {
            // If no handler is subscribed, the result and any error are dropped without notice.
            if ((this.getTransactionDosFileCompleted != null)) {
                // The state is the completed-args object InvokeAsync builds itself, so the cast
                // matches. Results, Error, Cancelled and UserState are copied across unchanged
                // into the typed event args.
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getTransactionDosFileCompleted(this, new getTransactionDosFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <remarks/>
        public void getTransactionDosFileAsync(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria) {
            // Passes null as the user state, so handlers of calls started through this overload
            // cannot tell overlapping calls apart by e.UserState.
            this.getTransactionDosFileAsync(ClientCode, objNotionalPrfLossFilterCriteria, null);
        }
        /// <remarks/>
        public void getTransactionDosFileAsync(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria, object userState) {
            // The three delegates are created on the first call and kept in fields, so later calls
            // on the same client reuse them instead of allocating new ones.
            if ((this.onBegingetTransactionDosFileDelegate == null)) {
                this.onBegingetTransactionDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetTransactionDosFile);
            }
            if ((this.onEndgetTransactionDosFileDelegate == null)) {
                this.onEndgetTransactionDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetTransactionDosFile);
            }
            if ((this.ongetTransactionDosFileCompletedDelegate == null)) {
                this.ongetTransactionDosFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetTransactionDosFileCompleted);
            }
            // InvokeAsync calls the begin delegate with this array, then the end delegate with the
            // IAsyncResult, then posts the completed callback. The array order here is the index
            // order the begin delegate reads back.
            base.InvokeAsync(this.onBegingetTransactionDosFileDelegate, new object[] {
                        ClientCode,
                        objNotionalPrfLossFilterCriteria}, this.onEndgetTransactionDosFileDelegate, this.ongetTransactionDosFileCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string GetTxnReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            // Blocks until the service replies and returns its string as received. A fault or
            // channel failure is thrown straight to the caller.
            return base.Channel.GetTxnReportName(objNotionalProfitLoss);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTxnReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState) {
            // Starts the call and returns at once. The callback runs when the reply arrives, and
            // asyncState comes back as the returned IAsyncResult's AsyncState.
            return base.Channel.BeginGetTxnReportName(objNotionalProfitLoss, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetTxnReportName(System.IAsyncResult result) {
            // Takes the IAsyncResult from BeginGetTxnReportName on this client. It waits if the
            // reply has not arrived yet and rethrows any failure from the call.
            return base.Channel.EndGetTxnReportName(result);
        }
        
        /// <summary>
        /// The begin delegate for GetTxnReportNameAsync. inValues is the one-element array built
        /// there, so index 0 must be a NotionalPrfLossFilterCriteria or null; any other type throws
        /// InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetTxnReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss = ((Model.NotionalPrfLossFilterCriteria)(inValues[0]));
            return this.BeginGetTxnReportName(objNotionalProfitLoss, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the string in a one-element array, so the completed handler finds the report name
        /// at e.Results[0].
        /// </summary>
        private object[] OnEndGetTxnReportName(System.IAsyncResult result) {
            string retVal = this.EndGetTxnReportName(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetTxnReportNameCompleted with the outcome of the call. When EndGetTxnReportName
        /// threw, e.Error carries that exception instead of a usable result.
        /// </summary>
        private void OnGetTxnReportNameCompleted(object state) {
            if ((this.GetTxnReportNameCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTxnReportNameCompleted(this, new GetTxnReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetTxnReportNameAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            // Forwards to the overload below with a null user state.
            this.GetTxnReportNameAsync(objNotionalProfitLoss, null);
        }
        
        /// <remarks/>
        public void GetTxnReportNameAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, object userState) {
            // Each field is filled only while it is still null. An operation never called
            // asynchronously on this client never gets its delegates built.
            if ((this.onBeginGetTxnReportNameDelegate == null)) {
                this.onBeginGetTxnReportNameDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBeginGetTxnReportName);
            }
            if ((this.onEndGetTxnReportNameDelegate == null)) {
                this.onEndGetTxnReportNameDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndGetTxnReportName);
            }
            if ((this.onGetTxnReportNameCompletedDelegate == null)) {
                this.onGetTxnReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTxnReportNameCompleted);
            }
            // The criteria object is the only argument, so OnBeginGetTxnReportName reads it back
            // from index 0.
            base.InvokeAsync(this.onBeginGetTxnReportNameDelegate, new object[] {
                        objNotionalProfitLoss}, this.onEndGetTxnReportNameDelegate, this.onGetTxnReportNameCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Model.clsZipFile getClientList(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring) {
            // Blocking form of getClientList. The int and three strings go to the service in this
            // order, and its clsZipFile comes back as returned.
            return base.Channel.getClientList(_Angleselection, _Ordercriteria, _Cashstring, _Fostring);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientList(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, System.AsyncCallback callback, object asyncState) {
            // Same four arguments as the blocking form, followed by the callback and the caller's
            // state object.
            return base.Channel.BegingetClientList(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientList(System.IAsyncResult result) {
            // Completes a call started by BegingetClientList and returns its zip file, rethrowing
            // any failure from the call.
            return base.Channel.EndgetClientList(result);
        }
        
        /// <summary>
        /// Slot 0 is unboxed to int. If it holds null this throws NullReferenceException, and if it
        /// holds another boxed numeric type such as long it throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBegingetClientList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int _Angleselection = ((int)(inValues[0]));
            // Casting a null slot to string gives null, which is forwarded to the Begin call as
            // is.
            string _Ordercriteria = ((string)(inValues[1]));
            string _Cashstring = ((string)(inValues[2]));
            string _Fostring = ((string)(inValues[3]));
            // The values go to BegingetClientList in the same order they were read, with
            // InvokeAsync's own callback and state.
            return this.BegingetClientList(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, callback, asyncState);
        }
        
        /// <summary>
        /// The end delegate for getClientListAsync. It places the zip file at index 0 of the array
        /// the completed handler receives.
        /// </summary>
        private object[] OnEndgetClientList(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getClientListCompleted only when someone is subscribed. A failed call arrives
        /// with e.Error set.
        /// </summary>
        private void OngetClientListCompleted(object state) {
            if ((this.getClientListCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientListCompleted(this, new getClientListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getClientListAsync(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring) {
            // Starts the call with a null user state.
            this.getClientListAsync(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, null);
        }
        
        /// <remarks/>
        public void getClientListAsync(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, object userState) {
            // The begin, end and completed delegates for getClientList are built once per client
            // and then reused.
            if ((this.onBegingetClientListDelegate == null)) {
                this.onBegingetClientListDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetClientList);
            }
            if ((this.onEndgetClientListDelegate == null)) {
                this.onEndgetClientListDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetClientList);
            }
            if ((this.ongetClientListCompletedDelegate == null)) {
                this.ongetClientListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientListCompleted);
            }
            // Example: getClientListAsync(3, "a", "b", "c") packs {3, "a", "b", "c"}.
            // OnBegingetClientList then reads 3 from index 0 and "c" from index 3.
            base.InvokeAsync(this.onBegingetClientListDelegate, new object[] {
                        _Angleselection,
                        _Ordercriteria,
                        _Cashstring,
                        _Fostring}, this.onEndgetClientListDelegate, this.ongetClientListCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Model.clsZipFile getClientDtls(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, string _ClientFilter) {
            // Same as getClientList but with a fifth string, _ClientFilter, sent last.
            return base.Channel.getClientDtls(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, _ClientFilter);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientDtls(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, string _ClientFilter, System.AsyncCallback callback, object asyncState) {
            // Starts getClientDtls without blocking. The filter string sits just before the
            // callback.
            return base.Channel.BegingetClientDtls(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, _ClientFilter, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientDtls(System.IAsyncResult result) {
            // Returns the zip file for a finished getClientDtls call.
            return base.Channel.EndgetClientDtls(result);
        }
        
        /// <summary>
        /// Reads slots 0 to 4 as one int and four strings. Index 4 is the client filter, the one
        /// argument getClientList does not carry.
        /// </summary>
        private System.IAsyncResult OnBegingetClientDtls(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int _Angleselection = ((int)(inValues[0]));
            string _Ordercriteria = ((string)(inValues[1]));
            string _Cashstring = ((string)(inValues[2]));
            string _Fostring = ((string)(inValues[3]));
            // If getClientDtlsAsync left out the fifth value, reading index 4 would throw
            // IndexOutOfRangeException.
            string _ClientFilter = ((string)(inValues[4]));
            return this.BegingetClientDtls(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, _ClientFilter, callback, asyncState);
        }
        
        /// <summary>
        /// Places the zip file at e.Results[0] for the completed handler.
        /// </summary>
        private object[] OnEndgetClientDtls(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientDtls(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Hands getClientDtlsCompleted the results, error, cancel flag and user state from
        /// InvokeAsync.
        /// </summary>
        private void OngetClientDtlsCompleted(object state) {
            if ((this.getClientDtlsCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientDtlsCompleted(this, new getClientDtlsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getClientDtlsAsync(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, string _ClientFilter) {
            // Starts the call with a null user state.
            this.getClientDtlsAsync(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, _ClientFilter, null);
        }
        
        /// <remarks/>
        public void getClientDtlsAsync(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, string _ClientFilter, object userState) {
            // Builds the getClientDtls delegates on the first asynchronous call and keeps them for
            // later calls.
            if ((this.onBegingetClientDtlsDelegate == null)) {
                this.onBegingetClientDtlsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetClientDtls);
            }
            if ((this.onEndgetClientDtlsDelegate == null)) {
                this.onEndgetClientDtlsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetClientDtls);
            }
            if ((this.ongetClientDtlsCompletedDelegate == null)) {
                this.ongetClientDtlsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientDtlsCompleted);
            }
            // Writes the five values at indices 0 to 4, in the order OnBegingetClientDtls reads
            // them.
            base.InvokeAsync(this.onBegingetClientDtlsDelegate, new object[] {
                        _Angleselection,
                        _Ordercriteria,
                        _Cashstring,
                        _Fostring,
                        _ClientFilter}, this.onEndgetClientDtlsDelegate, this.ongetClientDtlsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Model.clsZipFile getNotionalProfitLoss(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata) {
            // Blocking call with twelve arguments: an int, ten strings and a bool, forwarded
            // unchanged.
            return base.Channel.getNotionalProfitLoss(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tcPANNo, tcBranchCode, tlBrowsedata);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetNotionalProfitLoss(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata, System.AsyncCallback callback, object asyncState) {
            // Begin form of the twelve-argument call, with the callback and state appended.
            return base.Channel.BegingetNotionalProfitLoss(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tcPANNo, tcBranchCode, tlBrowsedata, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetNotionalProfitLoss(System.IAsyncResult result) {
            // Completes getNotionalProfitLoss and returns the zip file from the service.
            return base.Channel.EndgetNotionalProfitLoss(result);
        }
        
        /// <summary>
        /// Reads twelve slots: 0 is the int, 1 to 10 are strings, and 11 is the bool. Because the
        /// ten strings share one type, a shift in getNotionalProfitLossAsync's array would send
        /// wrong values without any exception.
        /// </summary>
        private System.IAsyncResult OnBegingetNotionalProfitLoss(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            string tcClientfilter = ((string)(inValues[1]));
            string tcScripfilter = ((string)(inValues[2]));
            string tcCashhavingfilter = ((string)(inValues[3]));
            string tcFohavingfilter = ((string)(inValues[4]));
            string tcCashTransactiontype = ((string)(inValues[5]));
            string tcFoTransactiontype = ((string)(inValues[6]));
            string tcCashsettlementfilter = ((string)(inValues[7]));
            string tcFosettlementfilter = ((string)(inValues[8]));
            string tcPANNo = ((string)(inValues[9]));
            string tcBranchCode = ((string)(inValues[10]));
            // Unboxing slot 11 to bool requires a boxed bool. A null there throws
            // NullReferenceException.
            bool tlBrowsedata = ((bool)(inValues[11]));
            return this.BegingetNotionalProfitLoss(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tcPANNo, tcBranchCode, tlBrowsedata, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the zip file as the single result for the completed event.
        /// </summary>
        private object[] OnEndgetNotionalProfitLoss(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetNotionalProfitLoss(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getNotionalProfitLossCompleted if a handler is attached; otherwise the outcome is
        /// discarded.
        /// </summary>
        private void OngetNotionalProfitLossCompleted(object state) {
            if ((this.getNotionalProfitLossCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getNotionalProfitLossCompleted(this, new getNotionalProfitLossCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getNotionalProfitLossAsync(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata) {
            // Forwards all twelve values with a null user state.
            this.getNotionalProfitLossAsync(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tcPANNo, tcBranchCode, tlBrowsedata, null);
        }
        
        /// <remarks/>
        public void getNotionalProfitLossAsync(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata, object userState) {
            // Creates the three getNotionalProfitLoss delegates the first time this overload runs.
            if ((this.onBegingetNotionalProfitLossDelegate == null)) {
                this.onBegingetNotionalProfitLossDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetNotionalProfitLoss);
            }
            if ((this.onEndgetNotionalProfitLossDelegate == null)) {
                this.onEndgetNotionalProfitLossDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetNotionalProfitLoss);
            }
            if ((this.ongetNotionalProfitLossCompletedDelegate == null)) {
                this.ongetNotionalProfitLossCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetNotionalProfitLossCompleted);
            }
            // Packs the twelve values at indices 0 to 11, matching the casts in
            // OnBegingetNotionalProfitLoss one for one.
            base.InvokeAsync(this.onBegingetNotionalProfitLossDelegate, new object[] {
                        tnAngleselection,
                        tcClientfilter,
                        tcScripfilter,
                        tcCashhavingfilter,
                        tcFohavingfilter,
                        tcCashTransactiontype,
                        tcFoTransactiontype,
                        tcCashsettlementfilter,
                        tcFosettlementfilter,
                        tcPANNo,
                        tcBranchCode,
                        tlBrowsedata}, this.onEndgetNotionalProfitLossDelegate, this.ongetNotionalProfitLossCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Model.clsZipFile getNotionalProfitLossDosFile(string Clientcodes, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria) {
            // Sends the client code string and the criteria object in a single blocking call and
            // returns the service's zip file.
            return base.Channel.getNotionalProfitLossDosFile(Clientcodes, objNotionalPrfLossFilterCriteria);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetNotionalProfitLossDosFile(string Clientcodes, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of getNotionalProfitLossDosFile.
            return base.Channel.BegingetNotionalProfitLossDosFile(Clientcodes, objNotionalPrfLossFilterCriteria, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetNotionalProfitLossDosFile(System.IAsyncResult result) {
            // Returns the zip file once that call has finished, rethrowing any failure.
            return base.Channel.EndgetNotionalProfitLossDosFile(result);
        }
        
        /// <summary>
        /// Index 0 is the client code string and index 1 the criteria object, as written by
        /// getNotionalProfitLossDosFileAsync.
        /// </summary>
        private System.IAsyncResult OnBegingetNotionalProfitLossDosFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Clientcodes = ((string)(inValues[0]));
            Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria = ((Model.NotionalPrfLossFilterCriteria)(inValues[1]));
            return this.BegingetNotionalProfitLossDosFile(Clientcodes, objNotionalPrfLossFilterCriteria, callback, asyncState);
        }
        
        /// <summary>
        /// Makes the zip file e.Results[0] for the completed handler.
        /// </summary>
        private object[] OnEndgetNotionalProfitLossDosFile(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetNotionalProfitLossDosFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getNotionalProfitLossDosFileCompleted when subscribed.
        /// </summary>
        private void OngetNotionalProfitLossDosFileCompleted(object state) {
            if ((this.getNotionalProfitLossDosFileCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getNotionalProfitLossDosFileCompleted(this, new getNotionalProfitLossDosFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getNotionalProfitLossDosFileAsync(string Clientcodes, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria) {
            // Forwards with a null user state.
            this.getNotionalProfitLossDosFileAsync(Clientcodes, objNotionalPrfLossFilterCriteria, null);
        }
        
        /// <remarks/>
        public void getNotionalProfitLossDosFileAsync(string Clientcodes, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria, object userState) {
            // The three delegate fields are filled once and reused for every later call on this
            // client.
            if ((this.onBegingetNotionalProfitLossDosFileDelegate == null)) {
                this.onBegingetNotionalProfitLossDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetNotionalProfitLossDosFile);
            }
            if ((this.onEndgetNotionalProfitLossDosFileDelegate == null)) {
                this.onEndgetNotionalProfitLossDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetNotionalProfitLossDosFile);
            }
            if ((this.ongetNotionalProfitLossDosFileCompletedDelegate == null)) {
                this.ongetNotionalProfitLossDosFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetNotionalProfitLossDosFileCompleted);
            }
            // Two arguments, in the order the begin delegate reads them back.
            base.InvokeAsync(this.onBegingetNotionalProfitLossDosFileDelegate, new object[] {
                        Clientcodes,
                        objNotionalPrfLossFilterCriteria}, this.onEndgetNotionalProfitLossDosFileDelegate, this.ongetNotionalProfitLossDosFileCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Model.clsZipFile GetNotionalAllClientDtls(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata) {
            // Takes the same twelve arguments in the same order as getNotionalProfitLoss, but
            // calls a different service operation.
            return base.Channel.GetNotionalAllClientDtls(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tcPANNo, tcBranchCode, tlBrowsedata);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetNotionalAllClientDtls(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata, System.AsyncCallback callback, object asyncState) {
            // Begin form of GetNotionalAllClientDtls.
            return base.Channel.BeginGetNotionalAllClientDtls(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tcPANNo, tcBranchCode, tlBrowsedata, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetNotionalAllClientDtls(System.IAsyncResult result) {
            // Returns the zip file for a finished GetNotionalAllClientDtls call.
            return base.Channel.EndGetNotionalAllClientDtls(result);
        }
        
        /// <summary>
        /// Uses the same twelve-slot layout as OnBegingetNotionalProfitLoss: the int at 0, strings
        /// at 1 to 10, and the bool at 11.
        /// </summary>
        private System.IAsyncResult OnBeginGetNotionalAllClientDtls(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            string tcClientfilter = ((string)(inValues[1]));
            string tcScripfilter = ((string)(inValues[2]));
            string tcCashhavingfilter = ((string)(inValues[3]));
            string tcFohavingfilter = ((string)(inValues[4]));
            string tcCashTransactiontype = ((string)(inValues[5]));
            string tcFoTransactiontype = ((string)(inValues[6]));
            string tcCashsettlementfilter = ((string)(inValues[7]));
            string tcFosettlementfilter = ((string)(inValues[8]));
            string tcPANNo = ((string)(inValues[9]));
            string tcBranchCode = ((string)(inValues[10]));
            // A missing or null slot 11 fails here, before any request is sent.
            bool tlBrowsedata = ((bool)(inValues[11]));
            return this.BeginGetNotionalAllClientDtls(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tcPANNo, tcBranchCode, tlBrowsedata, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the result so the completed handler finds it at e.Results[0].
        /// </summary>
        private object[] OnEndGetNotionalAllClientDtls(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetNotionalAllClientDtls(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetNotionalAllClientDtlsCompleted with InvokeAsync's outcome copied across.
        /// </summary>
        private void OnGetNotionalAllClientDtlsCompleted(object state) {
            if ((this.GetNotionalAllClientDtlsCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNotionalAllClientDtlsCompleted(this, new GetNotionalAllClientDtlsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetNotionalAllClientDtlsAsync(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata) {
            // Starts the call with a null user state.
            this.GetNotionalAllClientDtlsAsync(tnAngleselection, tcClientfilter, tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, tcPANNo, tcBranchCode, tlBrowsedata, null);
        }
        
        /// <remarks/>
        public void GetNotionalAllClientDtlsAsync(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcPANNo, string tcBranchCode, bool tlBrowsedata, object userState) {
            // Caches the GetNotionalAllClientDtls delegates after their first creation.
            if ((this.onBeginGetNotionalAllClientDtlsDelegate == null)) {
                this.onBeginGetNotionalAllClientDtlsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBeginGetNotionalAllClientDtls);
            }
            if ((this.onEndGetNotionalAllClientDtlsDelegate == null)) {
                this.onEndGetNotionalAllClientDtlsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndGetNotionalAllClientDtls);
            }
            if ((this.onGetNotionalAllClientDtlsCompletedDelegate == null)) {
                this.onGetNotionalAllClientDtlsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotionalAllClientDtlsCompleted);
            }
            // The twelve values must keep this order, since OnBeginGetNotionalAllClientDtls reads
            // them back by index.
            base.InvokeAsync(this.onBeginGetNotionalAllClientDtlsDelegate, new object[] {
                        tnAngleselection,
                        tcClientfilter,
                        tcScripfilter,
                        tcCashhavingfilter,
                        tcFohavingfilter,
                        tcCashTransactiontype,
                        tcFoTransactiontype,
                        tcCashsettlementfilter,
                        tcFosettlementfilter,
                        tcPANNo,
                        tcBranchCode,
                        tlBrowsedata}, this.onEndGetNotionalAllClientDtlsDelegate, this.onGetNotionalAllClientDtlsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Model.clsZipFile GetSubBrokStatementAllClients(out string CsvFileName, Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam) {
            // Besides returning the zip file, the service sets CsvFileName through the out
            // parameter.
            return base.Channel.GetSubBrokStatementAllClients(out CsvFileName, objCashSegmentFilterCriteria, _listParam);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSubBrokStatementAllClients(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, System.AsyncCallback callback, object asyncState) {
            // The Begin form has no out parameter. The CSV file name can only be obtained from
            // EndGetSubBrokStatementAllClients.
            return base.Channel.BeginGetSubBrokStatementAllClients(objCashSegmentFilterCriteria, _listParam, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetSubBrokStatementAllClients(out string CsvFileName, System.IAsyncResult result) {
            // Returns the zip file and sets CsvFileName from the completed call.
            return base.Channel.EndGetSubBrokStatementAllClients(out CsvFileName, result);
        }
        
        /// <summary>
        /// The array holds only the two inputs. The out value has no slot here because it exists
        /// only after the call ends.
        /// </summary>
        private System.IAsyncResult OnBeginGetSubBrokStatementAllClients(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria = ((Model.CashSegmentClientEntitySC)(inValues[0]));
            Model.CashSegListParam _listParam = ((Model.CashSegListParam)(inValues[1]));
            return this.BeginGetSubBrokStatementAllClients(objCashSegmentFilterCriteria, _listParam, callback, asyncState);
        }
        
        /// <summary>
        /// Unlike the other end delegates here, this one returns two elements: the file name at
        /// index 0 and the zip file at index 1.
        /// </summary>
        private object[] OnEndGetSubBrokStatementAllClients(System.IAsyncResult result) {
            // GetDefaultValueForInitialization<string> returns default(string), which is null. The
            // End call on the next line always replaces it through the out parameter.
            string CsvFileName = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndGetSubBrokStatementAllClients(out CsvFileName, result);
            // The completed event receives this array as e.Results in the same order, so code that
            // reads it by index gets the file name first and the zip file second.
            return new object[] {
                    CsvFileName,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetSubBrokStatementAllClientsCompleted with both results when a handler is
        /// subscribed.
        /// </summary>
        private void OnGetSubBrokStatementAllClientsCompleted(object state) {
            if ((this.GetSubBrokStatementAllClientsCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSubBrokStatementAllClientsCompleted(this, new GetSubBrokStatementAllClientsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSubBrokStatementAllClientsAsync(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam) {
            // Forwards with a null user state.
            this.GetSubBrokStatementAllClientsAsync(objCashSegmentFilterCriteria, _listParam, null);
        }
        
        /// <remarks/>
        public void GetSubBrokStatementAllClientsAsync(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, object userState) {
            // Builds the sub-broker statement delegates once per client and keeps them for reuse.
            if ((this.onBeginGetSubBrokStatementAllClientsDelegate == null)) {
                this.onBeginGetSubBrokStatementAllClientsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBeginGetSubBrokStatementAllClients);
            }
            if ((this.onEndGetSubBrokStatementAllClientsDelegate == null)) {
                this.onEndGetSubBrokStatementAllClientsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndGetSubBrokStatementAllClients);
            }
            if ((this.onGetSubBrokStatementAllClientsCompletedDelegate == null)) {
                this.onGetSubBrokStatementAllClientsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSubBrokStatementAllClientsCompleted);
            }
            // Only the two inputs are packed, at indices 0 and 1; the out value is gathered later
            // by the end delegate.
            base.InvokeAsync(this.onBeginGetSubBrokStatementAllClientsDelegate, new object[] {
                        objCashSegmentFilterCriteria,
                        _listParam}, this.onEndGetSubBrokStatementAllClientsDelegate, this.onGetSubBrokStatementAllClientsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string SendEmail(Model.EmailParameter _EmailParam) {
            // Blocks while the service handles the email parameters and returns its reply string.
            return base.Channel.SendEmail(_EmailParam);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendEmail(Model.EmailParameter _EmailParam, System.AsyncCallback callback, object asyncState) {
            // Begin form of SendEmail, taking the parameter object, the callback and the state.
            return base.Channel.BeginSendEmail(_EmailParam, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndSendEmail(System.IAsyncResult result) {
            // Returns the service's string for a finished SendEmail call, rethrowing any failure
            // from it.
            return base.Channel.EndSendEmail(result);
        }
        
        /// <summary>
        /// Index 0 must hold an EmailParameter or null, as placed there by the full SendEmailAsync
        /// overload.
        /// </summary>
        private System.IAsyncResult OnBeginSendEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.EmailParameter _EmailParam = ((Model.EmailParameter)(inValues[0]));
            return this.BeginSendEmail(_EmailParam, callback, asyncState);
        }
        
        /// <summary>
        /// Makes the reply string e.Results[0] for SendEmailCompleted.
        /// </summary>
        private object[] OnEndSendEmail(System.IAsyncResult result) {
            string retVal = this.EndSendEmail(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SendEmailCompleted only when a handler is attached; an error from the End call
        /// arrives as e.Error.
        /// </summary>
        private void OnSendEmailCompleted(object state) {
            if ((this.SendEmailCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendEmailCompleted(this, new SendEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SendEmailAsync(Model.EmailParameter _EmailParam) {
            // Forwards to the overload that takes a user state, passing null.
            this.SendEmailAsync(_EmailParam, null);
        }
    }
}

#pragma warning restore 1591
