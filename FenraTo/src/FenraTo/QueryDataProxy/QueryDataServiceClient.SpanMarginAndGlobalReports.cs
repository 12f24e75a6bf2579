namespace FenraTo.QueryDataProxy {
    public partial class QueryDataServiceClient : System.ServiceModel.ClientBase<QueryDataService>, QueryDataService {
        
        /// <summary>
        /// ClientBase.InvokeAsync posts this through the synchronization context captured when the
        /// Async method was called, so in a UI application the handlers run on the UI thread.
        /// </summary>
        private void OngetCashSegClientListCompleted(object state) {
            // With no subscriber, both the result and any error are dropped without notice.
            // Handlers must be attached before the call completes, so attach them before starting
            // it.
            if ((this.getCashSegClientListCompleted != null)) {
                // state is the InvokeAsyncCompletedEventArgs that ClientBase.InvokeAsync posts to
                // this callback, so the cast holds only for that caller. Results carries the array
                // built by OnEndgetCashSegClientList, and Error is set when the call failed.
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCashSegClientListCompleted(this, new getCashSegClientListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getCashSegClientListAsync(int _Angleselection, string _Ordercriteria, string _MainString, string tcFirmFilter, string tcOptionType) {
            // This overload passes a null userState. Concurrent calls made through it cannot then
            // be matched to their completions by state.
            this.getCashSegClientListAsync(_Angleselection, _Ordercriteria, _MainString, tcFirmFilter, tcOptionType, null);
        }
        
        public void getCashSegClientListAsync(int _Angleselection, string _Ordercriteria, string _MainString, string tcFirmFilter, string tcOptionType, object userState) {
            // The three delegates are built on the first async call and kept on the instance, and
            // later calls reuse them instead of allocating new ones.
            if ((this.onBegingetCashSegClientListDelegate == null)) {
                this.onBegingetCashSegClientListDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetCashSegClientList);
            }
            if ((this.onEndgetCashSegClientListDelegate == null)) {
                this.onEndgetCashSegClientListDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetCashSegClientList);
            }
            if ((this.ongetCashSegClientListCompletedDelegate == null)) {
                this.ongetCashSegClientListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCashSegClientListCompleted);
            }
            // InvokeAsync returns at once, and the outcome arrives only through
            // getCashSegClientListCompleted. userState is handed back unchanged in the completed
            // args so overlapping calls can be told apart.
            this.InvokeAsync(this.onBegingetCashSegClientListDelegate, new object[] {
                        _Angleselection,
                        _Ordercriteria,
                        _MainString,
                        tcFirmFilter,
                        tcOptionType}, this.onEndgetCashSegClientListDelegate, this.ongetCashSegClientListCompletedDelegate, userState);
        }

        /// <summary>
        /// This blocks the calling thread until the service replies, and faults and communication
        /// errors surface here as exceptions.
        /// </summary>
        public Model.clsZipFile getGlobalNetPostionDosReport(string ClientCode, Model.CashSegmentClientEntitySC objCashPlusFilterCriteria, Model.CashSegListParam _listParam) {
            return base.Channel.getGlobalNetPostionDosReport(ClientCode, objCashPlusFilterCriteria, _listParam);
        }
        
        /// <summary>
        /// This is hidden from normal member listings. Every call must be paired with exactly one
        /// EndgetGlobalNetPostionDosReport on the returned IAsyncResult to collect the result or
        /// the error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetGlobalNetPostionDosReport(string ClientCode, Model.CashSegmentClientEntitySC objCashPlusFilterCriteria, Model.CashSegListParam _listParam, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetGlobalNetPostionDosReport(ClientCode, objCashPlusFilterCriteria, _listParam, callback, asyncState);
        }
        
        /// <summary>
        /// This must receive the IAsyncResult from BegingetGlobalNetPostionDosReport on this
        /// client. It blocks if the call has not finished yet.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetGlobalNetPostionDosReport(System.IAsyncResult result) {
            return base.Channel.EndgetGlobalNetPostionDosReport(result);
        }
        
        private System.IAsyncResult OnBegingetGlobalNetPostionDosReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Three values are read back by position and must match the order in
            // getGlobalNetPostionDosReportAsync. Reference casts let null through, so a null
            // ClientCode or criteria object is forwarded to the service as is.
            string ClientCode = ((string)(inValues[0]));
            Model.CashSegmentClientEntitySC objCashPlusFilterCriteria = ((Model.CashSegmentClientEntitySC)(inValues[1]));
            Model.CashSegListParam _listParam = ((Model.CashSegListParam)(inValues[2]));
            return this.BegingetGlobalNetPostionDosReport(ClientCode, objCashPlusFilterCriteria, _listParam, callback, asyncState);
        }
        
        private object[] OnEndgetGlobalNetPostionDosReport(System.IAsyncResult result) {
            // End rethrows a fault or communication error from the call. InvokeAsync catches it
            // and reports it through Error in the completed args instead of throwing to the
            // caller.
            Model.clsZipFile retVal = this.EndgetGlobalNetPostionDosReport(result);
            // The single-slot array becomes Results in the completed args, and its one entry is
            // the clsZipFile returned by the service.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// This only relays to getGlobalNetPostionDosReportCompleted, and without a subscriber the
        /// result and any error are lost.
        /// </summary>
        private void OngetGlobalNetPostionDosReportCompleted(object state) {
            // The null check on the event keeps an unsubscribed completion from throwing on the
            // posting thread.
            if ((this.getGlobalNetPostionDosReportCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getGlobalNetPostionDosReportCompleted(this, new getGlobalNetPostionDosReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getGlobalNetPostionDosReportAsync(string ClientCode, Model.CashSegmentClientEntitySC objCashPlusFilterCriteria, Model.CashSegListParam _listParam) {
            this.getGlobalNetPostionDosReportAsync(ClientCode, objCashPlusFilterCriteria, _listParam, null);
        }
        
        public void getGlobalNetPostionDosReportAsync(string ClientCode, Model.CashSegmentClientEntitySC objCashPlusFilterCriteria, Model.CashSegListParam _listParam, object userState) {
            // These are lazily created once per client instance and then shared by every
            // getGlobalNetPostionDosReportAsync call.
            if ((this.onBegingetGlobalNetPostionDosReportDelegate == null)) {
                this.onBegingetGlobalNetPostionDosReportDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetGlobalNetPostionDosReport);
            }
            if ((this.onEndgetGlobalNetPostionDosReportDelegate == null)) {
                this.onEndgetGlobalNetPostionDosReportDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetGlobalNetPostionDosReport);
            }
            if ((this.ongetGlobalNetPostionDosReportCompletedDelegate == null)) {
                this.ongetGlobalNetPostionDosReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetGlobalNetPostionDosReportCompleted);
            }
            // ClientCode at index 0, the criteria at 1 and _listParam at 2 are the positions
            // OnBegingetGlobalNetPostionDosReport reads back.
            this.InvokeAsync(this.onBegingetGlobalNetPostionDosReportDelegate, new object[] {
                        ClientCode,
                        objCashPlusFilterCriteria,
                        _listParam}, this.onEndgetGlobalNetPostionDosReportDelegate, this.ongetGlobalNetPostionDosReportCompletedDelegate, userState);
        }

        /// <summary>
        /// This is the blocking form, and errors surface as exceptions on the calling thread.
        /// </summary>
        public Model.clsZipFile getCashSegmentDosReport(string ClientCode, Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam) {
            return base.Channel.getCashSegmentDosReport(ClientCode, objCashSegmentFilterCriteria, _listParam);
        }
        
        /// <summary>
        /// Pair each call with one EndgetCashSegmentDosReport on the same IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCashSegmentDosReport(string ClientCode, Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCashSegmentDosReport(ClientCode, objCashSegmentFilterCriteria, _listParam, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCashSegmentDosReport(System.IAsyncResult result) {
            return base.Channel.EndgetCashSegmentDosReport(result);
        }
        
        private System.IAsyncResult OnBegingetCashSegmentDosReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // This reads the same three-slot layout packed in getCashSegmentDosReportAsync:
            // ClientCode at 0, the filter criteria at 1 and the list parameters at 2.
            string ClientCode = ((string)(inValues[0]));
            Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria = ((Model.CashSegmentClientEntitySC)(inValues[1]));
            Model.CashSegListParam _listParam = ((Model.CashSegListParam)(inValues[2]));
            return this.BegingetCashSegmentDosReport(ClientCode, objCashSegmentFilterCriteria, _listParam, callback, asyncState);
        }
        
        private object[] OnEndgetCashSegmentDosReport(System.IAsyncResult result) {
            // End rethrows a failure of the call, and InvokeAsync turns that into Error on the
            // completed args.
            Model.clsZipFile retVal = this.EndgetCashSegmentDosReport(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// state is always the completed args built by InvokeAsync for this operation, and Results
        /// holds the one-element array from OnEndgetCashSegmentDosReport.
        /// </summary>
        private void OngetCashSegmentDosReportCompleted(object state) {
            if ((this.getCashSegmentDosReportCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCashSegmentDosReportCompleted(this, new getCashSegmentDosReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getCashSegmentDosReportAsync(string ClientCode, Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam) {
            this.getCashSegmentDosReportAsync(ClientCode, objCashSegmentFilterCriteria, _listParam, null);
        }
        
        public void getCashSegmentDosReportAsync(string ClientCode, Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, object userState) {
            if ((this.onBegingetCashSegmentDosReportDelegate == null)) {
                this.onBegingetCashSegmentDosReportDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetCashSegmentDosReport);
            }
            if ((this.onEndgetCashSegmentDosReportDelegate == null)) {
                this.onEndgetCashSegmentDosReportDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetCashSegmentDosReport);
            }
            if ((this.ongetCashSegmentDosReportCompletedDelegate == null)) {
                this.ongetCashSegmentDosReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCashSegmentDosReportCompleted);
            }
            // The order ClientCode, criteria, list parameters must stay in step with
            // OnBegingetCashSegmentDosReport.
            this.InvokeAsync(this.onBegingetCashSegmentDosReportDelegate, new object[] {
                        ClientCode,
                        objCashSegmentFilterCriteria,
                        _listParam}, this.onEndgetCashSegmentDosReportDelegate, this.ongetCashSegmentDosReportCompletedDelegate, userState);
        }

        /// <summary>
        /// This is a blocking call, and the nine arguments go to the channel in declaration order.
        /// The two DateTime parameters cannot be null, so an unset value is sent as
        /// DateTime.MinValue.
        /// </summary>
        public Model.clsZipFile getClientSpanMargin(System.DateTime Transactiondate, int Angleselection, string Clientfilter, string Scripfilter, string Mainstring, System.DateTime Previousdate, string tcPANNumber, string tcBranchCode, bool tlBrowsedata) {
            return base.Channel.getClientSpanMargin(Transactiondate, Angleselection, Clientfilter, Scripfilter, Mainstring, Previousdate, tcPANNumber, tcBranchCode, tlBrowsedata);
        }
        
        /// <summary>
        /// Pair each call with exactly one EndgetClientSpanMargin on the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientSpanMargin(System.DateTime Transactiondate, int Angleselection, string Clientfilter, string Scripfilter, string Mainstring, System.DateTime Previousdate, string tcPANNumber, string tcBranchCode, bool tlBrowsedata, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientSpanMargin(Transactiondate, Angleselection, Clientfilter, Scripfilter, Mainstring, Previousdate, tcPANNumber, tcBranchCode, tlBrowsedata, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientSpanMargin(System.IAsyncResult result) {
            return base.Channel.EndgetClientSpanMargin(result);
        }
        
        private System.IAsyncResult OnBegingetClientSpanMargin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The nine reads must mirror the array built in getClientSpanMarginAsync entry for
            // entry. Transactiondate sits at index 0 and Previousdate at index 5. Both are
            // DateTime, so swapping them in either place still casts cleanly and sends the two
            // dates to the service in each other's roles.
            System.DateTime Transactiondate = ((System.DateTime)(inValues[0]));
            int Angleselection = ((int)(inValues[1]));
            string Clientfilter = ((string)(inValues[2]));
            string Scripfilter = ((string)(inValues[3]));
            string Mainstring = ((string)(inValues[4]));
            System.DateTime Previousdate = ((System.DateTime)(inValues[5]));
            string tcPANNumber = ((string)(inValues[6]));
            string tcBranchCode = ((string)(inValues[7]));
            bool tlBrowsedata = ((bool)(inValues[8]));
            return this.BegingetClientSpanMargin(Transactiondate, Angleselection, Clientfilter, Scripfilter, Mainstring, Previousdate, tcPANNumber, tcBranchCode, tlBrowsedata, callback, asyncState);
        }
        
        private object[] OnEndgetClientSpanMargin(System.IAsyncResult result) {
            // End rethrows a failure of the call, and InvokeAsync reports it through Error on the
            // completed args.
            Model.clsZipFile retVal = this.EndgetClientSpanMargin(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetClientSpanMarginCompleted(object state) {
            // Without a subscriber to getClientSpanMarginCompleted, the result and any error are
            // discarded.
            if ((this.getClientSpanMarginCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientSpanMarginCompleted(this, new getClientSpanMarginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getClientSpanMarginAsync(System.DateTime Transactiondate, int Angleselection, string Clientfilter, string Scripfilter, string Mainstring, System.DateTime Previousdate, string tcPANNumber, string tcBranchCode, bool tlBrowsedata) {
            // This passes a null userState, so concurrent calls through this overload cannot be
            // matched to their completions by state.
            this.getClientSpanMarginAsync(Transactiondate, Angleselection, Clientfilter, Scripfilter, Mainstring, Previousdate, tcPANNumber, tcBranchCode, tlBrowsedata, null);
        }
        
        public void getClientSpanMarginAsync(System.DateTime Transactiondate, int Angleselection, string Clientfilter, string Scripfilter, string Mainstring, System.DateTime Previousdate, string tcPANNumber, string tcBranchCode, bool tlBrowsedata, object userState) {
            if ((this.onBegingetClientSpanMarginDelegate == null)) {
                this.onBegingetClientSpanMarginDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetClientSpanMargin);
            }
            if ((this.onEndgetClientSpanMarginDelegate == null)) {
                this.onEndgetClientSpanMarginDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetClientSpanMargin);
            }
            if ((this.ongetClientSpanMarginCompletedDelegate == null)) {
                this.ongetClientSpanMarginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientSpanMarginCompleted);
            }
            // The order here fixes the indices read back in OnBegingetClientSpanMargin.
            // tlBrowsedata is last at index 8, after tcBranchCode at 7. Both DateTime values are
            // boxed here and unboxed there.
            this.InvokeAsync(this.onBegingetClientSpanMarginDelegate, new object[] {
                        Transactiondate,
                        Angleselection,
                        Clientfilter,
                        Scripfilter,
                        Mainstring,
                        Previousdate,
                        tcPANNumber,
                        tcBranchCode,
                        tlBrowsedata}, this.onEndgetClientSpanMarginDelegate, this.ongetClientSpanMarginCompletedDelegate, userState);
        }

        /// <summary>
        /// This is a blocking call. The bool and the int are value types and always carry a value,
        /// while the five strings may be null.
        /// </summary>
        public Model.clsZipFile getClientSpanClientList(int _Angleselection, string _MainString, string _ClientCode, string _ScripCode, string tcExchange, string tcOptiontype, bool _CheckLedgerBalance) {
            return base.Channel.getClientSpanClientList(_Angleselection, _MainString, _ClientCode, _ScripCode, tcExchange, tcOptiontype, _CheckLedgerBalance);
        }
        
        /// <summary>
        /// Pair each call with exactly one EndgetClientSpanClientList on the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetClientSpanClientList(int _Angleselection, string _MainString, string _ClientCode, string _ScripCode, string tcExchange, string tcOptiontype, bool _CheckLedgerBalance, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetClientSpanClientList(_Angleselection, _MainString, _ClientCode, _ScripCode, tcExchange, tcOptiontype, _CheckLedgerBalance, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetClientSpanClientList(System.IAsyncResult result) {
            return base.Channel.EndgetClientSpanClientList(result);
        }
        
        private System.IAsyncResult OnBegingetClientSpanClientList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The index order must match getClientSpanClientListAsync. The int at 0 and the bool
            // at 6 unbox, so a null or a value of another type in those slots throws. The five
            // strings in between can be swapped without any error.
            int _Angleselection = ((int)(inValues[0]));
            string _MainString = ((string)(inValues[1]));
            string _ClientCode = ((string)(inValues[2]));
            string _ScripCode = ((string)(inValues[3]));
            string tcExchange = ((string)(inValues[4]));
            string tcOptiontype = ((string)(inValues[5]));
            bool _CheckLedgerBalance = ((bool)(inValues[6]));
            return this.BegingetClientSpanClientList(_Angleselection, _MainString, _ClientCode, _ScripCode, tcExchange, tcOptiontype, _CheckLedgerBalance, callback, asyncState);
        }
        
        private object[] OnEndgetClientSpanClientList(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetClientSpanClientList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The relay happens only when a handler is attached, and otherwise the completion is
        /// dropped.
        /// </summary>
        private void OngetClientSpanClientListCompleted(object state) {
            if ((this.getClientSpanClientListCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getClientSpanClientListCompleted(this, new getClientSpanClientListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getClientSpanClientListAsync(int _Angleselection, string _MainString, string _ClientCode, string _ScripCode, string tcExchange, string tcOptiontype, bool _CheckLedgerBalance) {
            this.getClientSpanClientListAsync(_Angleselection, _MainString, _ClientCode, _ScripCode, tcExchange, tcOptiontype, _CheckLedgerBalance, null);
        }
        
        public void getClientSpanClientListAsync(int _Angleselection, string _MainString, string _ClientCode, string _ScripCode, string tcExchange, string tcOptiontype, bool _CheckLedgerBalance, object userState) {
            if ((this.onBegingetClientSpanClientListDelegate == null)) {
                this.onBegingetClientSpanClientListDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetClientSpanClientList);
            }
            if ((this.onEndgetClientSpanClientListDelegate == null)) {
                this.onEndgetClientSpanClientListDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetClientSpanClientList);
            }
            if ((this.ongetClientSpanClientListCompletedDelegate == null)) {
                this.ongetClientSpanClientListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetClientSpanClientListCompleted);
            }
            // Seven values are packed here. _CheckLedgerBalance is last at index 6, and
            // OnBegingetClientSpanClientList reads it from there.
            this.InvokeAsync(this.onBegingetClientSpanClientListDelegate, new object[] {
                        _Angleselection,
                        _MainString,
                        _ClientCode,
                        _ScripCode,
                        tcExchange,
                        tcOptiontype,
                        _CheckLedgerBalance}, this.onEndgetClientSpanClientListDelegate, this.ongetClientSpanClientListCompletedDelegate, userState);
        }

        /// <summary>
        /// This is a blocking call that forwards both arguments unchanged, including nulls.
        /// </summary>
        public Model.clsZipFile getSpanMarginDosFile(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria) {
            return base.Channel.getSpanMarginDosFile(ClientCode, objClientSpanMarginCriteria);
        }
        
        /// <summary>
        /// Pair each call with exactly one EndgetSpanMarginDosFile on the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetSpanMarginDosFile(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetSpanMarginDosFile(ClientCode, objClientSpanMarginCriteria, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetSpanMarginDosFile(System.IAsyncResult result) {
            return base.Channel.EndgetSpanMarginDosFile(result);
        }
        
        private System.IAsyncResult OnBegingetSpanMarginDosFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The two slots follow the order in getSpanMarginDosFileAsync. A null in either is
            // forwarded unchanged.
            string ClientCode = ((string)(inValues[0]));
            Model.ClientSpanMarginCriteria objClientSpanMarginCriteria = ((Model.ClientSpanMarginCriteria)(inValues[1]));
            return this.BegingetSpanMarginDosFile(ClientCode, objClientSpanMarginCriteria, callback, asyncState);
        }
        
        private object[] OnEndgetSpanMarginDosFile(System.IAsyncResult result) {
            // End rethrows a failure of the call, and InvokeAsync reports it through Error on the
            // completed args.
            Model.clsZipFile retVal = this.EndgetSpanMarginDosFile(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetSpanMarginDosFileCompleted(object state) {
            if ((this.getSpanMarginDosFileCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getSpanMarginDosFileCompleted(this, new getSpanMarginDosFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getSpanMarginDosFileAsync(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria) {
            this.getSpanMarginDosFileAsync(ClientCode, objClientSpanMarginCriteria, null);
        }
        
        public void getSpanMarginDosFileAsync(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria, object userState) {
            if ((this.onBegingetSpanMarginDosFileDelegate == null)) {
                this.onBegingetSpanMarginDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetSpanMarginDosFile);
            }
            if ((this.onEndgetSpanMarginDosFileDelegate == null)) {
                this.onEndgetSpanMarginDosFileDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetSpanMarginDosFile);
            }
            if ((this.ongetSpanMarginDosFileCompletedDelegate == null)) {
                this.ongetSpanMarginDosFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetSpanMarginDosFileCompleted);
            }
            // ClientCode is at index 0 and the criteria at 1, matching
            // OnBegingetSpanMarginDosFile.
            this.InvokeAsync(this.onBegingetSpanMarginDosFileDelegate, new object[] {
                        ClientCode,
                        objClientSpanMarginCriteria}, this.onEndgetSpanMarginDosFileDelegate, this.ongetSpanMarginDosFileCompletedDelegate, userState);
        }

        /// <summary>
        /// This is a blocking call. tdTransactiondate is a value type, so it is always sent, as
        /// DateTime.MinValue when left at its default.
        /// </summary>
        public Model.clsZipFile getSettleDtls(string tcExchange, System.DateTime tdTransactiondate) {
            return base.Channel.getSettleDtls(tcExchange, tdTransactiondate);
        }
        
        /// <summary>
        /// Pair each call with exactly one EndgetSettleDtls on the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetSettleDtls(string tcExchange, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetSettleDtls(tcExchange, tdTransactiondate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetSettleDtls(System.IAsyncResult result) {
            return base.Channel.EndgetSettleDtls(result);
        }
        
        private System.IAsyncResult OnBegingetSettleDtls(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // tcExchange is at index 0 and tdTransactiondate at 1. The DateTime unbox throws if
            // that slot holds null or another type.
            string tcExchange = ((string)(inValues[0]));
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[1]));
            return this.BegingetSettleDtls(tcExchange, tdTransactiondate, callback, asyncState);
        }
        
        private object[] OnEndgetSettleDtls(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetSettleDtls(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a subscriber to getSettleDtlsCompleted, the result and any error are discarded.
        /// </summary>
        private void OngetSettleDtlsCompleted(object state) {
            if ((this.getSettleDtlsCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getSettleDtlsCompleted(this, new getSettleDtlsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getSettleDtlsAsync(string tcExchange, System.DateTime tdTransactiondate) {
            this.getSettleDtlsAsync(tcExchange, tdTransactiondate, null);
        }
        
        public void getSettleDtlsAsync(string tcExchange, System.DateTime tdTransactiondate, object userState) {
            if ((this.onBegingetSettleDtlsDelegate == null)) {
                this.onBegingetSettleDtlsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetSettleDtls);
            }
            if ((this.onEndgetSettleDtlsDelegate == null)) {
                this.onEndgetSettleDtlsDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetSettleDtls);
            }
            if ((this.ongetSettleDtlsCompletedDelegate == null)) {
                this.ongetSettleDtlsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetSettleDtlsCompleted);
            }
            // tcExchange is at index 0 and tdTransactiondate at 1, and the DateTime is boxed here
            // and unboxed in OnBegingetSettleDtls.
            this.InvokeAsync(this.onBegingetSettleDtlsDelegate, new object[] {
                        tcExchange,
                        tdTransactiondate}, this.onEndgetSettleDtlsDelegate, this.ongetSettleDtlsCompletedDelegate, userState);
        }

        /// <summary>
        /// This is a blocking call with 18 positional arguments passed straight through in
        /// declaration order. Adjacent strings are easy to transpose at the call site with no
        /// compiler error.
        /// </summary>
        public Model.clsZipFile getGlobalDelSharesDemat(int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnOnlymismatch, string tcShortagecriteria, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcClientfilter, string tcScripfilter, int tnDematAngleSelection, string tcFirmFilter) {
            return base.Channel.getGlobalDelSharesDemat(tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnOnlymismatch, tcShortagecriteria, tcExchangecode, tcBooktypecode, tnStartsettlement, tcNodelfilter, tcPhysicalfilter, tcDematfilter, tcSettlementfilter, tcClientfilter, tcScripfilter, tnDematAngleSelection, tcFirmFilter);
        }
        
        /// <summary>
        /// Pair each call with exactly one EndgetGlobalDelSharesDemat on the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetGlobalDelSharesDemat(int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnOnlymismatch, string tcShortagecriteria, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcClientfilter, string tcScripfilter, int tnDematAngleSelection, string tcFirmFilter, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetGlobalDelSharesDemat(tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnOnlymismatch, tcShortagecriteria, tcExchangecode, tcBooktypecode, tnStartsettlement, tcNodelfilter, tcPhysicalfilter, tcDematfilter, tcSettlementfilter, tcClientfilter, tcScripfilter, tnDematAngleSelection, tcFirmFilter, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetGlobalDelSharesDemat(System.IAsyncResult result) {
            return base.Channel.EndgetGlobalDelSharesDemat(result);
        }
        
        private System.IAsyncResult OnBegingetGlobalDelSharesDemat(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Indices 0 to 17 must match the order of the 18 entries packed in
            // getGlobalDelSharesDematAsync. The int casts at 0, 1, 5, 9 and 16 unbox and throw if
            // anything but a boxed int lands there. The thirteen string slots can be reordered
            // without any error, so a shift in the packing reaches the service as wrong filters
            // rather than as a crash.
            int tnAngleselection = ((int)(inValues[0]));
            int tnDatasessionid = ((int)(inValues[1]));
            string tcBackend = ((string)(inValues[2]));
            string tcMainstring = ((string)(inValues[3]));
            string tcSubstring = ((string)(inValues[4]));
            int tnOnlymismatch = ((int)(inValues[5]));
            string tcShortagecriteria = ((string)(inValues[6]));
            string tcExchangecode = ((string)(inValues[7]));
            string tcBooktypecode = ((string)(inValues[8]));
            int tnStartsettlement = ((int)(inValues[9]));
            string tcNodelfilter = ((string)(inValues[10]));
            string tcPhysicalfilter = ((string)(inValues[11]));
            string tcDematfilter = ((string)(inValues[12]));
            string tcSettlementfilter = ((string)(inValues[13]));
            string tcClientfilter = ((string)(inValues[14]));
            string tcScripfilter = ((string)(inValues[15]));
            int tnDematAngleSelection = ((int)(inValues[16]));
            string tcFirmFilter = ((string)(inValues[17]));
            return this.BegingetGlobalDelSharesDemat(tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnOnlymismatch, tcShortagecriteria, tcExchangecode, tcBooktypecode, tnStartsettlement, tcNodelfilter, tcPhysicalfilter, tcDematfilter, tcSettlementfilter, tcClientfilter, tcScripfilter, tnDematAngleSelection, tcFirmFilter, callback, asyncState);
        }
        
        private object[] OnEndgetGlobalDelSharesDemat(System.IAsyncResult result) {
            // End rethrows a failure of the call, and InvokeAsync reports it through Error on the
            // completed args.
            Model.clsZipFile retVal = this.EndgetGlobalDelSharesDemat(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// state is always the completed args built by InvokeAsync, and the event is raised only
        /// when it has a subscriber.
        /// </summary>
        private void OngetGlobalDelSharesDematCompleted(object state) {
            if ((this.getGlobalDelSharesDematCompleted != null)) {
                System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QueryDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getGlobalDelSharesDematCompleted(this, new getGlobalDelSharesDematCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getGlobalDelSharesDematAsync(int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnOnlymismatch, string tcShortagecriteria, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcClientfilter, string tcScripfilter, int tnDematAngleSelection, string tcFirmFilter) {
            // This passes a null userState, so concurrent calls through this overload cannot be
            // matched to their completions by state.
            this.getGlobalDelSharesDematAsync(tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnOnlymismatch, tcShortagecriteria, tcExchangecode, tcBooktypecode, tnStartsettlement, tcNodelfilter, tcPhysicalfilter, tcDematfilter, tcSettlementfilter, tcClientfilter, tcScripfilter, tnDematAngleSelection, tcFirmFilter, null);
        }
        
        public void getGlobalDelSharesDematAsync(int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnOnlymismatch, string tcShortagecriteria, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcClientfilter, string tcScripfilter, int tnDematAngleSelection, string tcFirmFilter, object userState) {
            if ((this.onBegingetGlobalDelSharesDematDelegate == null)) {
                this.onBegingetGlobalDelSharesDematDelegate = new System.ServiceModel.ClientBase<QueryDataService>.BeginOperationDelegate(this.OnBegingetGlobalDelSharesDemat);
            }
            if ((this.onEndgetGlobalDelSharesDematDelegate == null)) {
                this.onEndgetGlobalDelSharesDematDelegate = new System.ServiceModel.ClientBase<QueryDataService>.EndOperationDelegate(this.OnEndgetGlobalDelSharesDemat);
            }
            if ((this.ongetGlobalDelSharesDematCompletedDelegate == null)) {
                this.ongetGlobalDelSharesDematCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetGlobalDelSharesDematCompleted);
            }
            // This packing order is the contract with OnBegingetGlobalDelSharesDemat:
            // tnDematAngleSelection must stay at index 16 and tcFirmFilter at 17, behind the
            // sixteen earlier values. A new parameter has to go in here and in the unpacking at
            // the same index.
            this.InvokeAsync(this.onBegingetGlobalDelSharesDematDelegate, new object[] {
                        tnAngleselection,
                        tnDatasessionid,
                        tcBackend,
                        tcMainstring,
                        tcSubstring,
                        tnOnlymismatch,
                        tcShortagecriteria,
                        tcExchangecode,
                        tcBooktypecode,
                        tnStartsettlement,
                        tcNodelfilter,
                        tcPhysicalfilter,
                        tcDematfilter,
                        tcSettlementfilter,
                        tcClientfilter,
                        tcScripfilter,
                        tnDematAngleSelection,
                        tcFirmFilter}, this.onEndgetGlobalDelSharesDematDelegate, this.ongetGlobalDelSharesDematCompletedDelegate, userState);
        }

        /// <summary>
        /// This is a blocking call. tdPoadate is a value type, so it is always sent, as
        /// DateTime.MinValue when left at its default.
        /// </summary>
        public Model.clsZipFile getGlobalDelSharesClList(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, System.DateTime tdPoadate) {
            return base.Channel.getGlobalDelSharesClList(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, tdPoadate);
        }
        
        /// <summary>
        /// Pair each call with exactly one EndgetGlobalDelSharesClList on the returned
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetGlobalDelSharesClList(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, System.DateTime tdPoadate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetGlobalDelSharesClList(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, tdPoadate, callback, asyncState);
        }
        
        /// <summary>
        /// This must receive the IAsyncResult from BegingetGlobalDelSharesClList on this client,
        /// and it rethrows any failure of the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetGlobalDelSharesClList(System.IAsyncResult result) {
            return base.Channel.EndgetGlobalDelSharesClList(result);
        }
    }
}
