// Written for the build in the generated style of the proxy files beside it: the members of QueryDataServiceClient that the service interface or its callers need and no proxy file held (operations, delegate fields, events).
namespace FenraTo.QueryDataProxy {
    
    
    public partial class QueryDataServiceClient : System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>, FenraTo.QueryDataProxy.QueryDataService {
        
        /// <summary>
        /// Each completed event is raised only from its matching On...Completed method. A handler
        /// must be attached before the Async call is started, or that call's result is dropped.
        /// </summary>
        public event System.EventHandler<getCashSegClientListCompletedEventArgs> getCashSegClientListCompleted;
        
        /// <summary>
        /// Raised with a getGlobalNetPostionDosReportCompletedEventArgs built from the completed
        /// call's Results, Error, Cancelled and UserState.
        /// </summary>
        public event System.EventHandler<getGlobalNetPostionDosReportCompletedEventArgs> getGlobalNetPostionDosReportCompleted;
        
        public event System.EventHandler<getCashSegmentDosReportCompletedEventArgs> getCashSegmentDosReportCompleted;
        
        public event System.EventHandler<getClientSpanMarginCompletedEventArgs> getClientSpanMarginCompleted;
        
        public event System.EventHandler<getClientSpanClientListCompletedEventArgs> getClientSpanClientListCompleted;
        
        public event System.EventHandler<getSpanMarginDosFileCompletedEventArgs> getSpanMarginDosFileCompleted;
        
        public event System.EventHandler<getSettleDtlsCompletedEventArgs> getSettleDtlsCompleted;
        
        public event System.EventHandler<getGlobalDelSharesDematCompletedEventArgs> getGlobalDelSharesDematCompleted;
        
        /// <summary>
        /// Raised from OngetGlobalDelSharesClListCompleted after getGlobalDelSharesClListAsync
        /// finishes, on the context captured when that call was made.
        /// </summary>
        public event System.EventHandler<getGlobalDelSharesClListCompletedEventArgs> getGlobalDelSharesClListCompleted;
        
        /// <summary>
        /// Raised from OngetSettleDateCompleted. Subscribers should check Error before using the
        /// result.
        /// </summary>
        public event System.EventHandler<getSettleDateCompletedEventArgs> getSettleDateCompleted;
        
        /// <summary>
        /// Raised from OngetDematClientLstCompleted once per getDematClientLstAsync call.
        /// </summary>
        public event System.EventHandler<getDematClientLstCompletedEventArgs> getDematClientLstCompleted;
        
        /// <summary>
        /// Raised from OngetDematpluspledgeholdingCompleted once per getDematpluspledgeholdingAsync
        /// call.
        /// </summary>
        public event System.EventHandler<getDematpluspledgeholdingCompletedEventArgs> getDematpluspledgeholdingCompleted;
        
        /// <summary>
        /// Raised from OngetShareIODematDosFileCompleted once per getShareIODematDosFileAsync call.
        /// </summary>
        public event System.EventHandler<getShareIODematDosFileCompletedEventArgs> getShareIODematDosFileCompleted;
        
        /// <summary>
        /// Raised from OngetDerBillBreakupCompleted once per getDerBillBreakupAsync call.
        /// </summary>
        public event System.EventHandler<getDerBillBreakupCompletedEventArgs> getDerBillBreakupCompleted;
        
        /// <summary>
        /// Raised from OngetCashSegmentCostBasisDetailsCompleted once per
        /// getCashSegmentCostBasisDetailsAsync call.
        /// </summary>
        public event System.EventHandler<getCashSegmentCostBasisDetailsCompletedEventArgs> getCashSegmentCostBasisDetailsCompleted;
        
        /// <summary>
        /// Blocks the calling thread until the service replies. Service faults, communication
        /// failures and timeouts are thrown here, not returned. Once the underlying channel has
        /// faulted, later calls through this client throw, so a new client is needed.
        /// </summary>
        public Model.clsZipFile getGeneralUltimateStatusDetails() {
            // Accessing base.Channel creates and opens the channel on first use.
            return base.Channel.getGeneralUltimateStatusDetails();
        }
        
        /// <summary>
        /// Hidden from IntelliSense by default. The IAsyncResult returned must be passed to
        /// EndgetGeneralUltimateStatusDetails on this same client to get the result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetGeneralUltimateStatusDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetGeneralUltimateStatusDetails(callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call completes if it has not yet done so. Any error of the call is
        /// thrown from here, not from Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetGeneralUltimateStatusDetails(System.IAsyncResult result) {
            return base.Channel.EndgetGeneralUltimateStatusDetails(result);
        }
        
        /// <summary>
        /// This operation takes no arguments, so inValues is never read. That is why
        /// getGeneralUltimateStatusDetailsAsync can pass null for it.
        /// </summary>
        private System.IAsyncResult OnBegingetGeneralUltimateStatusDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BegingetGeneralUltimateStatusDetails(callback, asyncState);
        }
        
        private object[] OnEndgetGeneralUltimateStatusDetails(System.IAsyncResult result) {
            // InvokeAsync carries results as object[], so the single return value is wrapped at
            // index 0. Any exception from the End call propagates to ClientBase and reaches the
            // completed handler as e.Error.
            Model.clsZipFile retVal = this.EndgetGeneralUltimateStatusDetails(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback that ClientBase.InvokeAsync posts to the synchronization
        /// context captured when the Async call was made. In a UI application, the event is
        /// therefore raised on the UI thread. With no handler attached, nothing is raised and the
        /// result, or its error, is dropped.
        /// </summary>
        private void OngetGeneralUltimateStatusDetailsCompleted(object state) {
            if ((this.getGeneralUltimateStatusDetailsCompleted != null)) {
                // The state is the InvokeAsyncCompletedEventArgs that ClientBase builds after the
                // End call. A failure of the call arrives in e.Error instead of being thrown here.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Hands on the raw Results array, whose element 0 is the value boxed in
                // OnEndgetGeneralUltimateStatusDetails, together with the error, cancel flag and
                // the userState given to the Async call.
                this.getGeneralUltimateStatusDetailsCompleted(this, new getGeneralUltimateStatusDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the call with a null userState. Overlapping calls of the same operation then
        /// cannot be told apart in the completed event.
        /// </summary>
        public void getGeneralUltimateStatusDetailsAsync() {
            this.getGeneralUltimateStatusDetailsAsync(null);
        }
        
        /// <summary>
        /// userState comes back unchanged as UserState in the completed event args and is the only
        /// value there that identifies which call finished.
        /// </summary>
        public void getGeneralUltimateStatusDetailsAsync(object userState) {
            // The three delegates are built on the first Async call and kept in fields, so later
            // calls on this client reuse them. A client used only synchronously never creates
            // them.
            if ((this.onBegingetGeneralUltimateStatusDetailsDelegate == null)) {
                this.onBegingetGeneralUltimateStatusDetailsDelegate = new BeginOperationDelegate(this.OnBegingetGeneralUltimateStatusDetails);
            }
            if ((this.onEndgetGeneralUltimateStatusDetailsDelegate == null)) {
                this.onEndgetGeneralUltimateStatusDetailsDelegate = new EndOperationDelegate(this.OnEndgetGeneralUltimateStatusDetails);
            }
            // The field name differs from the operation name, but it is the one the InvokeAsync
            // call below passes as the completion callback, so both must refer to the same field.
            if ((this.onget_stock_priceGeneralUltimateStatusDetailsCompletedDelegate == null)) {
                this.onget_stock_priceGeneralUltimateStatusDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetGeneralUltimateStatusDetailsCompleted);
            }
            // Passes null for the argument array because OnBegingetGeneralUltimateStatusDetails
            // ignores it. If a parameter is ever added, both sides must start using the array.
            base.InvokeAsync(this.onBegingetGeneralUltimateStatusDetailsDelegate, null, this.onEndgetGeneralUltimateStatusDetailsDelegate, this.onget_stock_priceGeneralUltimateStatusDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous call with ten arguments passed by position. The same order is used by the
        /// Begin method, the Async methods and the unpacking in OnBegingetNetFinalDelivery.
        /// </summary>
        public Model.clsZipFile getNetFinalDelivery(int tnAngleselection, string tcFirmFilter, System.DateTime tdStartdate, int tnProductgroup, string tcClientfilter, string tcScripfilter, int tnLoginfirm, string _ProductFilter, string tcPANNo, string tcBranchCode) {
            return base.Channel.getNetFinalDelivery(tnAngleselection, tcFirmFilter, tdStartdate, tnProductgroup, tcClientfilter, tcScripfilter, tnLoginfirm, _ProductFilter, tcPANNo, tcBranchCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetNetFinalDelivery(int tnAngleselection, string tcFirmFilter, System.DateTime tdStartdate, int tnProductgroup, string tcClientfilter, string tcScripfilter, int tnLoginfirm, string _ProductFilter, string tcPANNo, string tcBranchCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetNetFinalDelivery(tnAngleselection, tcFirmFilter, tdStartdate, tnProductgroup, tcClientfilter, tcScripfilter, tnLoginfirm, _ProductFilter, tcPANNo, tcBranchCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetNetFinalDelivery(System.IAsyncResult result) {
            return base.Channel.EndgetNetFinalDelivery(result);
        }
        
        private System.IAsyncResult OnBegingetNetFinalDelivery(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unpacks, by position, the ten values that getNetFinalDeliveryAsync boxed into its
            // array. Each index here must match the position in that array. Unboxing needs the
            // exact type, so an int read at a string slot throws InvalidCastException when the
            // call is started. Two strings swapped in either place still compile and run, but each
            // filter then goes to the other's parameter.
            int tnAngleselection = ((int)(inValues[0]));
            string tcFirmFilter = ((string)(inValues[1]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[2]));
            int tnProductgroup = ((int)(inValues[3]));
            string tcClientfilter = ((string)(inValues[4]));
            string tcScripfilter = ((string)(inValues[5]));
            int tnLoginfirm = ((int)(inValues[6]));
            string _ProductFilter = ((string)(inValues[7]));
            string tcPANNo = ((string)(inValues[8]));
            string tcBranchCode = ((string)(inValues[9]));
            return this.BegingetNetFinalDelivery(tnAngleselection, tcFirmFilter, tdStartdate, tnProductgroup, tcClientfilter, tcScripfilter, tnLoginfirm, _ProductFilter, tcPANNo, tcBranchCode, callback, asyncState);
        }
        
        /// <summary>
        /// Element 0 of the returned array is the clsZipFile result that the completed event args
        /// are built from.
        /// </summary>
        private object[] OnEndgetNetFinalDelivery(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetNetFinalDelivery(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the synchronization context captured at the getNetFinalDeliveryAsync call.
        /// When nobody has subscribed, the completion is discarded without notice.
        /// </summary>
        private void OngetNetFinalDeliveryCompleted(object state) {
            if ((this.getNetFinalDeliveryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getNetFinalDeliveryCompleted(this, new getNetFinalDeliveryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without userState. It forwards all ten arguments with null as the state.
        /// </summary>
        public void getNetFinalDeliveryAsync(int tnAngleselection, string tcFirmFilter, System.DateTime tdStartdate, int tnProductgroup, string tcClientfilter, string tcScripfilter, int tnLoginfirm, string _ProductFilter, string tcPANNo, string tcBranchCode) {
            this.getNetFinalDeliveryAsync(tnAngleselection, tcFirmFilter, tdStartdate, tnProductgroup, tcClientfilter, tcScripfilter, tnLoginfirm, _ProductFilter, tcPANNo, tcBranchCode, null);
        }
        
        public void getNetFinalDeliveryAsync(int tnAngleselection, string tcFirmFilter, System.DateTime tdStartdate, int tnProductgroup, string tcClientfilter, string tcScripfilter, int tnLoginfirm, string _ProductFilter, string tcPANNo, string tcBranchCode, object userState) {
            // Created once per client instance and reused for every later getNetFinalDeliveryAsync
            // call.
            if ((this.onBegingetNetFinalDeliveryDelegate == null)) {
                this.onBegingetNetFinalDeliveryDelegate = new BeginOperationDelegate(this.OnBegingetNetFinalDelivery);
            }
            if ((this.onEndgetNetFinalDeliveryDelegate == null)) {
                this.onEndgetNetFinalDeliveryDelegate = new EndOperationDelegate(this.OnEndgetNetFinalDelivery);
            }
            if ((this.onget_NetFinalDeliveryCompletedDelegate == null)) {
                this.onget_NetFinalDeliveryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetNetFinalDeliveryCompleted);
            }
            // The order of this array is the contract with OnBegingetNetFinalDelivery, which reads
            // it back by index. The int and DateTime values are boxed, and the strings go in as
            // the references passed, null included.
            base.InvokeAsync(this.onBegingetNetFinalDeliveryDelegate, new object[] {
                        tnAngleselection,
                        tcFirmFilter,
                        tdStartdate,
                        tnProductgroup,
                        tcClientfilter,
                        tcScripfilter,
                        tnLoginfirm,
                        _ProductFilter,
                        tcPANNo,
                        tcBranchCode}, this.onEndgetNetFinalDeliveryDelegate, this.onget_NetFinalDeliveryCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous call. Blocks and throws on failure like the other synchronous operations.
        /// </summary>
        public Model.clsZipFile getNetFinalClientList(int _Angleselection, string _Ordercriteria, string _MainString, string FirmNumber, System.DateTime tdPoadate) {
            return base.Channel.getNetFinalClientList(_Angleselection, _Ordercriteria, _MainString, FirmNumber, tdPoadate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetNetFinalClientList(int _Angleselection, string _Ordercriteria, string _MainString, string FirmNumber, System.DateTime tdPoadate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetNetFinalClientList(_Angleselection, _Ordercriteria, _MainString, FirmNumber, tdPoadate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetNetFinalClientList(System.IAsyncResult result) {
            return base.Channel.EndgetNetFinalClientList(result);
        }
        
        private System.IAsyncResult OnBegingetNetFinalClientList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int _Angleselection = ((int)(inValues[0]));
            // Five values in the order getNetFinalClientListAsync boxes them. The three strings at
            // 1 to 3 must keep their positions in both places.
            string _Ordercriteria = ((string)(inValues[1]));
            string _MainString = ((string)(inValues[2]));
            string FirmNumber = ((string)(inValues[3]));
            System.DateTime tdPoadate = ((System.DateTime)(inValues[4]));
            return this.BegingetNetFinalClientList(_Angleselection, _Ordercriteria, _MainString, FirmNumber, tdPoadate, callback, asyncState);
        }
        
        private object[] OnEndgetNetFinalClientList(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetNetFinalClientList(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetNetFinalClientListCompleted(object state) {
            if ((this.getNetFinalClientListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getNetFinalClientListCompleted(this, new getNetFinalClientListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getNetFinalClientListAsync(int _Angleselection, string _Ordercriteria, string _MainString, string FirmNumber, System.DateTime tdPoadate) {
            this.getNetFinalClientListAsync(_Angleselection, _Ordercriteria, _MainString, FirmNumber, tdPoadate, null);
        }
        
        public void getNetFinalClientListAsync(int _Angleselection, string _Ordercriteria, string _MainString, string FirmNumber, System.DateTime tdPoadate, object userState) {
            if ((this.onBegingetNetFinalClientListDelegate == null)) {
                this.onBegingetNetFinalClientListDelegate = new BeginOperationDelegate(this.OnBegingetNetFinalClientList);
            }
            if ((this.onEndgetNetFinalClientListDelegate == null)) {
                this.onEndgetNetFinalClientListDelegate = new EndOperationDelegate(this.OnEndgetNetFinalClientList);
            }
            if ((this.onget_NetFinalClientListCompletedDelegate == null)) {
                this.onget_NetFinalClientListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetNetFinalClientListCompleted);
            }
            base.InvokeAsync(this.onBegingetNetFinalClientListDelegate, new object[] {
                        _Angleselection,
                        _Ordercriteria,
                        _MainString,
                        FirmNumber,
                        tdPoadate}, this.onEndgetNetFinalClientListDelegate, this.onget_NetFinalClientListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The criteria object is sent as the second argument. The call blocks until the clsZipFile
        /// result or an exception comes back.
        /// </summary>
        public Model.clsZipFile getUltimateDosFile(string ClientCode, Model.UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria) {
            return base.Channel.getUltimateDosFile(ClientCode, objUltimateStatusDeliveryCriteria);
        }
        
        /// <summary>
        /// Must be paired with EndgetUltimateDosFile on this client to collect the result or the
        /// error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetUltimateDosFile(string ClientCode, Model.UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetUltimateDosFile(ClientCode, objUltimateStatusDeliveryCriteria, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetUltimateDosFile(System.IAsyncResult result) {
            return base.Channel.EndgetUltimateDosFile(result);
        }
        
        /// <summary>
        /// Five values in the order getGlobalDelSharesClListAsync boxes them. _Cashstring at 2 and
        /// _Fostring at 3 are both strings. Swapping them here or in the array gives no cast error
        /// and silently sends each one in the other's place.
        /// </summary>
        private System.IAsyncResult OnBegingetGlobalDelSharesClList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int _Angleselection = ((int)(inValues[0]));
            string _Ordercriteria = ((string)(inValues[1]));
            string _Cashstring = ((string)(inValues[2]));
            string _Fostring = ((string)(inValues[3]));
            System.DateTime tdPoadate = ((System.DateTime)(inValues[4]));
            return this.BegingetGlobalDelSharesClList(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, tdPoadate, callback, asyncState);
        }
        
        private object[] OnEndgetGlobalDelSharesClList(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetGlobalDelSharesClList(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetGlobalDelSharesClListCompleted(object state) {
            if ((this.getGlobalDelSharesClListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getGlobalDelSharesClListCompleted(this, new getGlobalDelSharesClListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getGlobalDelSharesClListAsync(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, System.DateTime tdPoadate) {
            this.getGlobalDelSharesClListAsync(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, tdPoadate, null);
        }
        
        public void getGlobalDelSharesClListAsync(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, System.DateTime tdPoadate, object userState) {
            if ((this.onBegingetGlobalDelSharesClListDelegate == null)) {
                this.onBegingetGlobalDelSharesClListDelegate = new BeginOperationDelegate(this.OnBegingetGlobalDelSharesClList);
            }
            if ((this.onEndgetGlobalDelSharesClListDelegate == null)) {
                this.onEndgetGlobalDelSharesClListDelegate = new EndOperationDelegate(this.OnEndgetGlobalDelSharesClList);
            }
            if ((this.onget_GlobalDelSharesClListCompletedDelegate == null)) {
                this.onget_GlobalDelSharesClListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetGlobalDelSharesClListCompleted);
            }
            // Read back by index in OnBegingetGlobalDelSharesClList. _Cashstring must stay at 2
            // and _Fostring at 3.
            base.InvokeAsync(this.onBegingetGlobalDelSharesClListDelegate, new object[] {
                        _Angleselection,
                        _Ordercriteria,
                        _Cashstring,
                        _Fostring,
                        tdPoadate}, this.onEndgetGlobalDelSharesClListDelegate, this.onget_GlobalDelSharesClListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service answers. Errors are thrown here.
        /// </summary>
        public Model.clsZipFile getSettleDate(string tcExchange, string tcBooktype, int tnSettlement) {
            return base.Channel.getSettleDate(tcExchange, tcBooktype, tnSettlement);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetSettleDate(string tcExchange, string tcBooktype, int tnSettlement, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetSettleDate(tcExchange, tcBooktype, tnSettlement, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetSettleDate(System.IAsyncResult result) {
            return base.Channel.EndgetSettleDate(result);
        }
        
        /// <summary>
        /// Three values, two strings then an int. The order must stay in step with the array in
        /// getSettleDateAsync.
        /// </summary>
        private System.IAsyncResult OnBegingetSettleDate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcExchange = ((string)(inValues[0]));
            string tcBooktype = ((string)(inValues[1]));
            int tnSettlement = ((int)(inValues[2]));
            return this.BegingetSettleDate(tcExchange, tcBooktype, tnSettlement, callback, asyncState);
        }
        
        private object[] OnEndgetSettleDate(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetSettleDate(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetSettleDateCompleted(object state) {
            if ((this.getSettleDateCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getSettleDateCompleted(this, new getSettleDateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getSettleDateAsync(string tcExchange, string tcBooktype, int tnSettlement) {
            this.getSettleDateAsync(tcExchange, tcBooktype, tnSettlement, null);
        }
        
        public void getSettleDateAsync(string tcExchange, string tcBooktype, int tnSettlement, object userState) {
            if ((this.onBegingetSettleDateDelegate == null)) {
                this.onBegingetSettleDateDelegate = new BeginOperationDelegate(this.OnBegingetSettleDate);
            }
            if ((this.onEndgetSettleDateDelegate == null)) {
                this.onEndgetSettleDateDelegate = new EndOperationDelegate(this.OnEndgetSettleDate);
            }
            if ((this.onget_SettleDateCompletedDelegate == null)) {
                this.onget_SettleDateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetSettleDateCompleted);
            }
            base.InvokeAsync(this.onBegingetSettleDateDelegate, new object[] {
                        tcExchange,
                        tcBooktype,
                        tnSettlement}, this.onEndgetSettleDateDelegate, this.onget_SettleDateCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous call. Blocks the calling thread, so call it off a UI thread.
        /// </summary>
        public Model.clsZipFile getDematClientLst(int _Angleselection, string _Ordercriteria, string _Mainstring, string _Substring) {
            return base.Channel.getDematClientLst(_Angleselection, _Ordercriteria, _Mainstring, _Substring);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDematClientLst(int _Angleselection, string _Ordercriteria, string _Mainstring, string _Substring, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDematClientLst(_Angleselection, _Ordercriteria, _Mainstring, _Substring, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDematClientLst(System.IAsyncResult result) {
            return base.Channel.EndgetDematClientLst(result);
        }
        
        /// <summary>
        /// Four values. _Mainstring at 2 and _Substring at 3 are both strings, so an order slip
        /// between this and the array in getDematClientLstAsync shows up only in the results.
        /// </summary>
        private System.IAsyncResult OnBegingetDematClientLst(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int _Angleselection = ((int)(inValues[0]));
            string _Ordercriteria = ((string)(inValues[1]));
            string _Mainstring = ((string)(inValues[2]));
            string _Substring = ((string)(inValues[3]));
            return this.BegingetDematClientLst(_Angleselection, _Ordercriteria, _Mainstring, _Substring, callback, asyncState);
        }
        
        private object[] OnEndgetDematClientLst(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDematClientLst(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDematClientLstCompleted(object state) {
            if ((this.getDematClientLstCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getDematClientLstCompleted(this, new getDematClientLstCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getDematClientLstAsync(int _Angleselection, string _Ordercriteria, string _Mainstring, string _Substring) {
            this.getDematClientLstAsync(_Angleselection, _Ordercriteria, _Mainstring, _Substring, null);
        }
        
        public void getDematClientLstAsync(int _Angleselection, string _Ordercriteria, string _Mainstring, string _Substring, object userState) {
            if ((this.onBegingetDematClientLstDelegate == null)) {
                this.onBegingetDematClientLstDelegate = new BeginOperationDelegate(this.OnBegingetDematClientLst);
            }
            if ((this.onEndgetDematClientLstDelegate == null)) {
                this.onEndgetDematClientLstDelegate = new EndOperationDelegate(this.OnEndgetDematClientLst);
            }
            if ((this.onget_DematClientLstCompletedDelegate == null)) {
                this.onget_DematClientLstCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDematClientLstCompleted);
            }
            base.InvokeAsync(this.onBegingetDematClientLstDelegate, new object[] {
                        _Angleselection,
                        _Ordercriteria,
                        _Mainstring,
                        _Substring}, this.onEndgetDematClientLstDelegate, this.onget_DematClientLstCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Ten arguments passed by position, including three DateTime values at positions 2, 3 and
        /// 10.
        /// </summary>
        public Model.clsZipFile getDematpluspledgeholding(int tnAngleselection, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcClientfilter, string tcStartclientnamefilter, string tcEndclientnamefilter, string tcStartclientcode, string tcEndclientcode, int tnPickupLtp, System.DateTime tdMarketdate) {
            return base.Channel.getDematpluspledgeholding(tnAngleselection, tdStartdate, tdEnddate, tcClientfilter, tcStartclientnamefilter, tcEndclientnamefilter, tcStartclientcode, tcEndclientcode, tnPickupLtp, tdMarketdate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDematpluspledgeholding(int tnAngleselection, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcClientfilter, string tcStartclientnamefilter, string tcEndclientnamefilter, string tcStartclientcode, string tcEndclientcode, int tnPickupLtp, System.DateTime tdMarketdate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDematpluspledgeholding(tnAngleselection, tdStartdate, tdEnddate, tcClientfilter, tcStartclientnamefilter, tcEndclientnamefilter, tcStartclientcode, tcEndclientcode, tnPickupLtp, tdMarketdate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDematpluspledgeholding(System.IAsyncResult result) {
            return base.Channel.EndgetDematpluspledgeholding(result);
        }
        
        /// <summary>
        /// Ten values whose DateTime entries sit at 1, 2 and 9 and whose ints sit at 0 and 8.
        /// tdStartdate and tdEnddate are adjacent and of the same type, so swapping them casts
        /// cleanly and sends a reversed range.
        /// </summary>
        private System.IAsyncResult OnBegingetDematpluspledgeholding(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[1]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[2]));
            string tcClientfilter = ((string)(inValues[3]));
            string tcStartclientnamefilter = ((string)(inValues[4]));
            string tcEndclientnamefilter = ((string)(inValues[5]));
            string tcStartclientcode = ((string)(inValues[6]));
            string tcEndclientcode = ((string)(inValues[7]));
            int tnPickupLtp = ((int)(inValues[8]));
            System.DateTime tdMarketdate = ((System.DateTime)(inValues[9]));
            return this.BegingetDematpluspledgeholding(tnAngleselection, tdStartdate, tdEnddate, tcClientfilter, tcStartclientnamefilter, tcEndclientnamefilter, tcStartclientcode, tcEndclientcode, tnPickupLtp, tdMarketdate, callback, asyncState);
        }
        
        private object[] OnEndgetDematpluspledgeholding(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDematpluspledgeholding(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDematpluspledgeholdingCompleted(object state) {
            if ((this.getDematpluspledgeholdingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getDematpluspledgeholdingCompleted(this, new getDematpluspledgeholdingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getDematpluspledgeholdingAsync(int tnAngleselection, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcClientfilter, string tcStartclientnamefilter, string tcEndclientnamefilter, string tcStartclientcode, string tcEndclientcode, int tnPickupLtp, System.DateTime tdMarketdate) {
            this.getDematpluspledgeholdingAsync(tnAngleselection, tdStartdate, tdEnddate, tcClientfilter, tcStartclientnamefilter, tcEndclientnamefilter, tcStartclientcode, tcEndclientcode, tnPickupLtp, tdMarketdate, null);
        }
        
        public void getDematpluspledgeholdingAsync(int tnAngleselection, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcClientfilter, string tcStartclientnamefilter, string tcEndclientnamefilter, string tcStartclientcode, string tcEndclientcode, int tnPickupLtp, System.DateTime tdMarketdate, object userState) {
            if ((this.onBegingetDematpluspledgeholdingDelegate == null)) {
                this.onBegingetDematpluspledgeholdingDelegate = new BeginOperationDelegate(this.OnBegingetDematpluspledgeholding);
            }
            if ((this.onEndgetDematpluspledgeholdingDelegate == null)) {
                this.onEndgetDematpluspledgeholdingDelegate = new EndOperationDelegate(this.OnEndgetDematpluspledgeholding);
            }
            if ((this.onget_DematpluspledgeholdingCompletedDelegate == null)) {
                this.onget_DematpluspledgeholdingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDematpluspledgeholdingCompleted);
            }
            // Read back by index in OnBegingetDematpluspledgeholding. The three DateTime values
            // must stay at 1, 2 and 9.
            base.InvokeAsync(this.onBegingetDematpluspledgeholdingDelegate, new object[] {
                        tnAngleselection,
                        tdStartdate,
                        tdEnddate,
                        tcClientfilter,
                        tcStartclientnamefilter,
                        tcEndclientnamefilter,
                        tcStartclientcode,
                        tcEndclientcode,
                        tnPickupLtp,
                        tdMarketdate}, this.onEndgetDematpluspledgeholdingDelegate, this.onget_DematpluspledgeholdingCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous call. The criteria object is passed as given, so a null goes to the service
        /// as null.
        /// </summary>
        public Model.clsZipFile getShareIODematDosFile(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria) {
            return base.Channel.getShareIODematDosFile(ClientCode, objNotionalPrfLossFilterCriteria);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetShareIODematDosFile(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetShareIODematDosFile(ClientCode, objNotionalPrfLossFilterCriteria, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetShareIODematDosFile(System.IAsyncResult result) {
            return base.Channel.EndgetShareIODematDosFile(result);
        }
        
        /// <summary>
        /// Two values. Index 1 is a reference type, so the cast returns the caller's own criteria
        /// object, not a copy.
        /// </summary>
        private System.IAsyncResult OnBegingetShareIODematDosFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ClientCode = ((string)(inValues[0]));
            Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria = ((Model.NotionalPrfLossFilterCriteria)(inValues[1]));
            return this.BegingetShareIODematDosFile(ClientCode, objNotionalPrfLossFilterCriteria, callback, asyncState);
        }
        
        private object[] OnEndgetShareIODematDosFile(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetShareIODematDosFile(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetShareIODematDosFileCompleted(object state) {
            if ((this.getShareIODematDosFileCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getShareIODematDosFileCompleted(this, new getShareIODematDosFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getShareIODematDosFileAsync(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria) {
            this.getShareIODematDosFileAsync(ClientCode, objNotionalPrfLossFilterCriteria, null);
        }
        
        public void getShareIODematDosFileAsync(string ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalPrfLossFilterCriteria, object userState) {
            if ((this.onBegingetShareIODematDosFileDelegate == null)) {
                this.onBegingetShareIODematDosFileDelegate = new BeginOperationDelegate(this.OnBegingetShareIODematDosFile);
            }
            if ((this.onEndgetShareIODematDosFileDelegate == null)) {
                this.onEndgetShareIODematDosFileDelegate = new EndOperationDelegate(this.OnEndgetShareIODematDosFile);
            }
            if ((this.onget_ShareIODematDOSFileCompletedDelegate == null)) {
                this.onget_ShareIODematDOSFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetShareIODematDosFileCompleted);
            }
            // The criteria object is placed in the array by reference, so the same instance
            // reaches OnBegingetShareIODematDosFile.
            base.InvokeAsync(this.onBegingetShareIODematDosFileDelegate, new object[] {
                        ClientCode,
                        objNotionalPrfLossFilterCriteria}, this.onEndgetShareIODematDosFileDelegate, this.onget_ShareIODematDOSFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous call with 26 positional arguments. Among them, tlIgnorebroughtforward is the
        /// only bool and sits at position 18.
        /// </summary>
        public Model.clsZipFile getDerBillBreakup(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf) {
            return base.Channel.getDerBillBreakup(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmfilter, tcProductfilter, tcScripfilter, tnExcludeOptionsbf);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDerBillBreakup(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDerBillBreakup(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmfilter, tcProductfilter, tcScripfilter, tnExcludeOptionsbf, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDerBillBreakup(System.IAsyncResult result) {
            return base.Channel.EndgetDerBillBreakup(result);
        }
        
        /// <summary>
        /// Unpacks the 26 values, indices 0 to 25, that getDerBillBreakupAsync boxed. Adding or
        /// removing one parameter shifts every later index, and the array, these reads and the
        /// Begin call must all change together. A bool read as int, or the other way round, throws
        /// InvalidCastException. For example, tlIgnorebroughtforward at 17 is unboxed as bool.
        /// </summary>
        private System.IAsyncResult OnBegingetDerBillBreakup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnEntireexchange = ((int)(inValues[0]));
            string tcExchangecode = ((string)(inValues[1]));
            int tnEntirebooktype = ((int)(inValues[2]));
            string tcBooktypecode = ((string)(inValues[3]));
            int tnStartsettlement = ((int)(inValues[4]));
            int tnEndSettlement = ((int)(inValues[5]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[6]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[7]));
            int tnIgnorefirmnumber = ((int)(inValues[8]));
            int tnAngleselection = ((int)(inValues[9]));
            int tnDatasessionid = ((int)(inValues[10]));
            string tcBackend = ((string)(inValues[11]));
            string tcMainstring = ((string)(inValues[12]));
            string tcSubstring = ((string)(inValues[13]));
            int tnIgnoreexchange = ((int)(inValues[14]));
            string tchavingfilter = ((string)(inValues[15]));
            string tcTransactiontype = ((string)(inValues[16]));
            // Index 17 is the only bool among the 26 values, so it must stay at the same position
            // as in the array built in getDerBillBreakupAsync.
            bool tlIgnorebroughtforward = ((bool)(inValues[17]));
            string tcClientfilter = ((string)(inValues[18]));
            int tnIgnoreExtra = ((int)(inValues[19]));
            int tnMarkethistory = ((int)(inValues[20]));
            System.DateTime tdMarketdate = ((System.DateTime)(inValues[21]));
            string tcFirmfilter = ((string)(inValues[22]));
            string tcProductfilter = ((string)(inValues[23]));
            string tcScripfilter = ((string)(inValues[24]));
            int tnExcludeOptionsbf = ((int)(inValues[25]));
            return this.BegingetDerBillBreakup(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmfilter, tcProductfilter, tcScripfilter, tnExcludeOptionsbf, callback, asyncState);
        }
        
        private object[] OnEndgetDerBillBreakup(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDerBillBreakup(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDerBillBreakupCompleted(object state) {
            if ((this.getDerBillBreakupCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getDerBillBreakupCompleted(this, new getDerBillBreakupCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without userState. It forwards all 26 values plus a null state.
        /// </summary>
        public void getDerBillBreakupAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf) {
            this.getDerBillBreakupAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmfilter, tcProductfilter, tcScripfilter, tnExcludeOptionsbf, null);
        }
        
        public void getDerBillBreakupAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf, object userState) {
            if ((this.onBegingetDerBillBreakupDelegate == null)) {
                this.onBegingetDerBillBreakupDelegate = new BeginOperationDelegate(this.OnBegingetDerBillBreakup);
            }
            if ((this.onEndgetDerBillBreakupDelegate == null)) {
                this.onEndgetDerBillBreakupDelegate = new EndOperationDelegate(this.OnEndgetDerBillBreakup);
            }
            if ((this.onget_DerBillBreakupCompletedDelegate == null)) {
                this.onget_DerBillBreakupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDerBillBreakupCompleted);
            }
            // The 26 entries here are read back by index in OnBegingetDerBillBreakup. Reordering,
            // inserting or removing one here means changing the same index there.
            base.InvokeAsync(this.onBegingetDerBillBreakupDelegate, new object[] {
                        tnEntireexchange,
                        tcExchangecode,
                        tnEntirebooktype,
                        tcBooktypecode,
                        tnStartsettlement,
                        tnEndSettlement,
                        tdStartdate,
                        tdEnddate,
                        tnIgnorefirmnumber,
                        tnAngleselection,
                        tnDatasessionid,
                        tcBackend,
                        tcMainstring,
                        tcSubstring,
                        tnIgnoreexchange,
                        tchavingfilter,
                        tcTransactiontype,
                        tlIgnorebroughtforward,
                        tcClientfilter,
                        tnIgnoreExtra,
                        tnMarkethistory,
                        tdMarketdate,
                        tcFirmfilter,
                        tcProductfilter,
                        tcScripfilter,
                        tnExcludeOptionsbf}, this.onEndgetDerBillBreakupDelegate, this.onget_DerBillBreakupCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous call with 20 positional arguments. Their order differs from
        /// getDerBillBreakup even where the names match.
        /// </summary>
        public Model.clsZipFile getCashSegmentCostBasisDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcClientfilter, string tcSubstring, string tchavingfilter, string tcFirmFilter, int tnMarkethistory, System.DateTime tdMarketdate, string tcProductfilter, int tnShowpendingtrades) {
            return base.Channel.getCashSegmentCostBasisDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcClientfilter, tcSubstring, tchavingfilter, tcFirmFilter, tnMarkethistory, tdMarketdate, tcProductfilter, tnShowpendingtrades);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCashSegmentCostBasisDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcClientfilter, string tcSubstring, string tchavingfilter, string tcFirmFilter, int tnMarkethistory, System.DateTime tdMarketdate, string tcProductfilter, int tnShowpendingtrades, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCashSegmentCostBasisDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcClientfilter, tcSubstring, tchavingfilter, tcFirmFilter, tnMarkethistory, tdMarketdate, tcProductfilter, tnShowpendingtrades, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCashSegmentCostBasisDetails(System.IAsyncResult result) {
            return base.Channel.EndgetCashSegmentCostBasisDetails(result);
        }
        
        /// <summary>
        /// Unpacks the 20 values, indices 0 to 19, that getCashSegmentCostBasisDetailsAsync boxed.
        /// The order is its own and differs from getDerBillBreakup even where the names match:
        /// tcClientfilter is index 12 here but 18 there. An index copied from the other operation
        /// reads the wrong value.
        /// </summary>
        private System.IAsyncResult OnBegingetCashSegmentCostBasisDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnEntireExchange = ((int)(inValues[0]));
            string tcEXchangeCode = ((string)(inValues[1]));
            int tnEntirebooktype = ((int)(inValues[2]));
            string tcBooktypeCode = ((string)(inValues[3]));
            int tnStartsettlement = ((int)(inValues[4]));
            int tnEndsettlement = ((int)(inValues[5]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[6]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[7]));
            int tnIgnorefirmnumber = ((int)(inValues[8]));
            int tnAngleselection = ((int)(inValues[9]));
            int tnDatasessionid = ((int)(inValues[10]));
            string tcBackend = ((string)(inValues[11]));
            string tcClientfilter = ((string)(inValues[12]));
            string tcSubstring = ((string)(inValues[13]));
            string tchavingfilter = ((string)(inValues[14]));
            string tcFirmFilter = ((string)(inValues[15]));
            int tnMarkethistory = ((int)(inValues[16]));
            System.DateTime tdMarketdate = ((System.DateTime)(inValues[17]));
            string tcProductfilter = ((string)(inValues[18]));
            int tnShowpendingtrades = ((int)(inValues[19]));
            return this.BegingetCashSegmentCostBasisDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcClientfilter, tcSubstring, tchavingfilter, tcFirmFilter, tnMarkethistory, tdMarketdate, tcProductfilter, tnShowpendingtrades, callback, asyncState);
        }
        
        private object[] OnEndgetCashSegmentCostBasisDetails(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCashSegmentCostBasisDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetCashSegmentCostBasisDetailsCompleted(object state) {
            if ((this.getCashSegmentCostBasisDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getCashSegmentCostBasisDetailsCompleted(this, new getCashSegmentCostBasisDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without userState. It forwards all 20 values plus a null state.
        /// </summary>
        public void getCashSegmentCostBasisDetailsAsync(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcClientfilter, string tcSubstring, string tchavingfilter, string tcFirmFilter, int tnMarkethistory, System.DateTime tdMarketdate, string tcProductfilter, int tnShowpendingtrades) {
            this.getCashSegmentCostBasisDetailsAsync(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcClientfilter, tcSubstring, tchavingfilter, tcFirmFilter, tnMarkethistory, tdMarketdate, tcProductfilter, tnShowpendingtrades, null);
        }
        
        public void getCashSegmentCostBasisDetailsAsync(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcClientfilter, string tcSubstring, string tchavingfilter, string tcFirmFilter, int tnMarkethistory, System.DateTime tdMarketdate, string tcProductfilter, int tnShowpendingtrades, object userState) {
            if ((this.onBegingetCashSegmentCostBasisDetailsDelegate == null)) {
                this.onBegingetCashSegmentCostBasisDetailsDelegate = new BeginOperationDelegate(this.OnBegingetCashSegmentCostBasisDetails);
            }
            if ((this.onEndgetCashSegmentCostBasisDetailsDelegate == null)) {
                this.onEndgetCashSegmentCostBasisDetailsDelegate = new EndOperationDelegate(this.OnEndgetCashSegmentCostBasisDetails);
            }
            if ((this.onget_CashSegmentCostBasisDetailsCompletedDelegate == null)) {
                this.onget_CashSegmentCostBasisDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCashSegmentCostBasisDetailsCompleted);
            }
            // The 20 entries here are read back by index in OnBegingetCashSegmentCostBasisDetails.
            // Keep both lists identical in order.
            base.InvokeAsync(this.onBegingetCashSegmentCostBasisDetailsDelegate, new object[] {
                        tnEntireExchange,
                        tcEXchangeCode,
                        tnEntirebooktype,
                        tcBooktypeCode,
                        tnStartsettlement,
                        tnEndsettlement,
                        tdStartdate,
                        tdEnddate,
                        tnIgnorefirmnumber,
                        tnAngleselection,
                        tnDatasessionid,
                        tcBackend,
                        tcClientfilter,
                        tcSubstring,
                        tchavingfilter,
                        tcFirmFilter,
                        tnMarkethistory,
                        tdMarketdate,
                        tcProductfilter,
                        tnShowpendingtrades}, this.onEndgetCashSegmentCostBasisDetailsDelegate, this.onget_CashSegmentCostBasisDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The exchange list is passed as given. A null or empty list reaches the service
        /// unchanged, with no check here.
        /// </summary>
        public Model.clsZipFile GetManualSpanJVDet(System.Collections.Generic.List<Model.getExchangemaster> lstExchange, System.DateTime ldStartDate, System.DateTime ldEndDate, string OptionName) {
            return base.Channel.GetManualSpanJVDet(lstExchange, ldStartDate, ldEndDate, OptionName);
        }
        
        /// <summary>
        /// Hidden from IntelliSense by default. Must be paired with EndGetManualSpanJVDet, which
        /// throws any error of the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetManualSpanJVDet(System.Collections.Generic.List<Model.getExchangemaster> lstExchange, System.DateTime ldStartDate, System.DateTime ldEndDate, string OptionName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetManualSpanJVDet(lstExchange, ldStartDate, ldEndDate, OptionName, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call finishes if it has not yet completed, then returns its clsZipFile
        /// or throws.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetManualSpanJVDet(System.IAsyncResult result) {
            return base.Channel.EndGetManualSpanJVDet(result);
        }
    }
}
