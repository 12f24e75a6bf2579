/*
 * Exposes report operations of a remote service (financial summary, multi-firm trial, turnover,
 * span interest and its CSV and PDF outputs) on a client class built on WCF's ClientBase. Most
 * operations come in three forms: a blocking call, a Begin/End pair, and an event-based Async
 * form. The blocking and Begin/End forms pass straight through to base.Channel. For the Async
 * form, the arguments are boxed into an object array and given to InvokeAsync, then unboxed by
 * position in an OnBegin helper that calls Begin. An OnEnd helper calls End and wraps the outputs
 * in an array, and an On...Completed helper raises the matching Completed event with those
 * outputs.
 */
namespace FenraTo.ReportDataProxy {
    public partial class ReportDataServiceClient : System.ServiceModel.ClientBase<ReportDataService>, ReportDataService {
        
        /// <summary>
        /// Starts the financial-summary call without blocking and returns at once; the outcome
        /// arrives later through the completion callback cached in
        /// ongetFinancialsummaryCompletedDelegate. The 23 arguments are boxed in declaration order,
        /// starting with the two dates, so whatever unpacks them must read the same positions.
        /// </summary>
        public void getFinancialsummaryAsync(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType, object userState) {
            // Each of the three delegate fields is created on first use and then reused for every
            // later call on this client instance, so repeated calls do not allocate new delegates.
            if ((this.onBegingetFinancialsummaryDelegate == null)) {
                this.onBegingetFinancialsummaryDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBegingetFinancialsummary);
            }
            if ((this.onEndgetFinancialsummaryDelegate == null)) {
                this.onEndgetFinancialsummaryDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndgetFinancialsummary);
            }
            // SendOrPostCallback is the type InvokeAsync needs for the step that runs once End has
            // produced the results; it wraps the handler that raises the completed event.
            if ((this.ongetFinancialsummaryCompletedDelegate == null)) {
                this.ongetFinancialsummaryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetFinancialsummaryCompleted);
            }
            // InvokeAsync calls the begin delegate with this array, calls the end delegate when
            // the reply arrives, then posts the completion callback through the synchronization
            // context captured at this moment, so handlers run on the caller's context, for
            // example a UI thread. Moving an entry in this list without moving the matching
            // unboxing index breaks the call.
            this.InvokeAsync(this.onBegingetFinancialsummaryDelegate, new object[] {
                        tdStartdate,
                        tdEnddate,
                        tnIgnorefirmnumber,
                        tnAngleselection,
                        tnDatasessionid,
                        tcBackend,
                        tcDbfalias,
                        tcMainstring,
                        tcSubstring,
                        tnIgnorestartdate,
                        tnIgnoreExchange,
                        tcExchangecode,
                        tnEntirebranch,
                        tcBranchcode,
                        tcFirmFilter,
                        tnEntireZone,
                        tcZoneFilter,
                        tnEntireRegion,
                        tcRegionFilter,
                        gcCompanyName,
                        lcReportSelect,
                        lcBalCheck,
                        OptType}, this.onEndgetFinancialsummaryDelegate, this.ongetFinancialsummaryCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks the calling thread until the service replies, then returns the Model.clsZipFile
        /// from the channel unchanged. Any fault or communication error is thrown here to the
        /// caller.
        /// </summary>
        public Model.clsZipFile getMultiFirmTrial(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck) {
            return base.Channel.getMultiFirmTrial(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, tnReportOutput, lcBalCheck);
        }
        
        /// <summary>
        /// Starts the multi-firm trial request on the channel and returns an IAsyncResult. Pass
        /// that result to EndgetMultiFirmTrial to collect the reply. EditorBrowsable Advanced only
        /// hides this member from default IntelliSense lists; it stays callable.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetMultiFirmTrial(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetMultiFirmTrial(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, tnReportOutput, lcBalCheck, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by the matching Begin call; it completes the
        /// exchange and returns the zip result, or throws the fault the service reported.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetMultiFirmTrial(System.IAsyncResult result) {
            return base.Channel.EndgetMultiFirmTrial(result);
        }
        
        /// <summary>
        /// Serves as the begin delegate for InvokeAsync: unboxes the 20 packed arguments by fixed
        /// index and forwards them with the callback and state that InvokeAsync supplies. Index 0
        /// here is the data session id, because getMultiFirmTrialAsync packs it first. A value of
        /// the wrong boxed type at any index throws InvalidCastException when it is unboxed.
        /// </summary>
        private System.IAsyncResult OnBegingetMultiFirmTrial(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnDatasessionid = ((int)(inValues[0]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[1]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[2]));
            int tnAngleselection = ((int)(inValues[3]));
            string tcDbfalias = ((string)(inValues[4]));
            string tcBackend = ((string)(inValues[5]));
            string tcHavingfilter = ((string)(inValues[6]));
            int tnGreaterthanzero = ((int)(inValues[7]));
            string tcMainstring = ((string)(inValues[8]));
            string tcSubstring = ((string)(inValues[9]));
            string tcProductfilter = ((string)(inValues[10]));
            string tcFirmFilter = ((string)(inValues[11]));
            int tnEntireZone = ((int)(inValues[12]));
            string tcZoneFilter = ((string)(inValues[13]));
            int tnEntireRegion = ((int)(inValues[14]));
            string tcRegionFilter = ((string)(inValues[15]));
            int tnEntirebranch = ((int)(inValues[16]));
            string tcBranchFilter = ((string)(inValues[17]));
            // This position is declared as string, so index 18 must hold a boxed string or null; a
            // boxed int here would fail the cast.
            string tnReportOutput = ((string)(inValues[18]));
            string lcBalCheck = ((string)(inValues[19]));
            return this.BegingetMultiFirmTrial(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, tnReportOutput, lcBalCheck, callback, asyncState);
        }
        
        /// <summary>
        /// Serves as the end delegate: finishes the call and returns the single zip result as
        /// element 0 of the array that becomes InvokeAsyncCompletedEventArgs.Results.
        /// </summary>
        private object[] OnEndgetMultiFirmTrial(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetMultiFirmTrial(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs after InvokeAsync has gathered results or an error. If nothing is subscribed to
        /// getMultiFirmTrialCompleted, the result and any error are dropped without notice.
        /// </summary>
        private void OngetMultiFirmTrialCompleted(object state) {
            if ((this.getMultiFirmTrialCompleted != null)) {
                // The posted state is always the InvokeAsyncCompletedEventArgs that InvokeAsync
                // built, so this cast matches what ClientBase passes in.
                System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                // Copies the results array, error, cancellation flag and user state into the
                // operation-specific event args, so subscribers read them through that type.
                this.getMultiFirmTrialCompleted(this, new getMultiFirmTrialCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that forwards with a null userState. Subscribers then cannot tell
        /// overlapping calls apart through UserState.
        /// </summary>
        public void getMultiFirmTrialAsync(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck) {
            this.getMultiFirmTrialAsync(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, tnEntirebranch, tcBranchFilter, tnReportOutput, lcBalCheck, null);
        }
        
        /// <summary>
        /// Event-based entry point for the multi-firm trial report. It returns immediately, and the
        /// result arrives in getMultiFirmTrialCompleted with userState echoed back, which lets
        /// callers match replies when several requests run at once.
        /// </summary>
        public void getMultiFirmTrialAsync(int tnDatasessionid, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck, object userState) {
            // Lazily creates the begin, end and completion delegates once per instance; later
            // calls reuse the cached ones.
            if ((this.onBegingetMultiFirmTrialDelegate == null)) {
                this.onBegingetMultiFirmTrialDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBegingetMultiFirmTrial);
            }
            if ((this.onEndgetMultiFirmTrialDelegate == null)) {
                this.onEndgetMultiFirmTrialDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndgetMultiFirmTrial);
            }
            if ((this.ongetMultiFirmTrialCompletedDelegate == null)) {
                this.ongetMultiFirmTrialCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetMultiFirmTrialCompleted);
            }
            // Boxes the 20 arguments in the exact order OnBegingetMultiFirmTrial reads them back,
            // from index 0 (tnDatasessionid) through index 19 (lcBalCheck).
            this.InvokeAsync(this.onBegingetMultiFirmTrialDelegate, new object[] {
                        tnDatasessionid,
                        tdStartdate,
                        tdEnddate,
                        tnAngleselection,
                        tcDbfalias,
                        tcBackend,
                        tcHavingfilter,
                        tnGreaterthanzero,
                        tcMainstring,
                        tcSubstring,
                        tcProductfilter,
                        tcFirmFilter,
                        tnEntireZone,
                        tcZoneFilter,
                        tnEntireRegion,
                        tcRegionFilter,
                        tnEntirebranch,
                        tcBranchFilter,
                        tnReportOutput,
                        lcBalCheck}, this.onEndgetMultiFirmTrialDelegate, this.ongetMultiFirmTrialCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking turnover request with 31 positional arguments, forwarded unchanged; it returns
        /// the service's zip result or throws the service's fault.
        /// </summary>
        public Model.clsZipFile GetTurnover(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice) {
            return base.Channel.GetTurnover(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, tcDbfalias, tcTransactiontype, OptType, tcSorting, tnEntireProduct, tcProductFilter, tnInclstkprice);
        }
        
        /// <summary>
        /// Starts the turnover request on the channel; the caller must later pass the returned
        /// IAsyncResult to EndGetTurnover to obtain the result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTurnover(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTurnover(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, tcDbfalias, tcTransactiontype, OptType, tcSorting, tnEntireProduct, tcProductFilter, tnInclstkprice, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginGetTurnover call and returns its zip result, throwing any fault raised
        /// by the remote call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetTurnover(System.IAsyncResult result) {
            return base.Channel.EndGetTurnover(result);
        }
        
        /// <summary>
        /// Begin delegate for GetTurnoverAsync: reads the 31 boxed values by position, from index 0
        /// (tnEntireexchange) to index 30 (tnInclstkprice), and forwards them to BeginGetTurnover.
        /// </summary>
        private System.IAsyncResult OnBeginGetTurnover(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnEntireexchange = ((int)(inValues[0]));
            string tcExchangecode = ((string)(inValues[1]));
            int tnEntirebooktype = ((int)(inValues[2]));
            string tcBooktypecode = ((string)(inValues[3]));
            int tnStartsettlement = ((int)(inValues[4]));
            int tnEndSettlement = ((int)(inValues[5]));
            // The dates sit at indexes 6 and 7, after the four exchange and book-type values and
            // the two settlement numbers; GetTurnoverAsync packs them in that same order.
            System.DateTime tdStartdate = ((System.DateTime)(inValues[6]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[7]));
            int tnIgnorefirmnumber = ((int)(inValues[8]));
            int tnAngleselection = ((int)(inValues[9]));
            int tnDatasessionid = ((int)(inValues[10]));
            string tcBackend = ((string)(inValues[11]));
            string tcMainstring = ((string)(inValues[12]));
            string tcSubstring = ((string)(inValues[13]));
            int tnIgnoreexchange = ((int)(inValues[14]));
            int tnSebiturnover = ((int)(inValues[15]));
            int tnAdjustrefund = ((int)(inValues[16]));
            string tcFirmFilter = ((string)(inValues[17]));
            int tnEntireZone = ((int)(inValues[18]));
            string tcZonefilter = ((string)(inValues[19]));
            int tnEntireregion = ((int)(inValues[20]));
            string tcRegionfilter = ((string)(inValues[21]));
            int tnEntirebranch = ((int)(inValues[22]));
            string tcBranchFilter = ((string)(inValues[23]));
            string tcDbfalias = ((string)(inValues[24]));
            string tcTransactiontype = ((string)(inValues[25]));
            // OptType is read as a string at index 26 and passed through without inspection.
            string OptType = ((string)(inValues[26]));
            string tcSorting = ((string)(inValues[27]));
            int tnEntireProduct = ((int)(inValues[28]));
            string tcProductFilter = ((string)(inValues[29]));
            int tnInclstkprice = ((int)(inValues[30]));
            return this.BeginGetTurnover(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, tcDbfalias, tcTransactiontype, OptType, tcSorting, tnEntireProduct, tcProductFilter, tnInclstkprice, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate: calls EndGetTurnover and places the zip result at Results[0] for the
        /// completed event.
        /// </summary>
        private object[] OnEndGetTurnover(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetTurnover(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetTurnoverCompleted only when at least one handler is attached; with no handler
        /// the outcome, including any error, is discarded.
        /// </summary>
        private void OnGetTurnoverCompleted(object state) {
            if ((this.GetTurnoverCompleted != null)) {
                System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTurnoverCompleted(this, new GetTurnoverCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the overload below with a null userState.
        /// </summary>
        public void GetTurnoverAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice) {
            this.GetTurnoverAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tnSebiturnover, tnAdjustrefund, tcFirmFilter, tnEntireZone, tcZonefilter, tnEntireregion, tcRegionfilter, tnEntirebranch, tcBranchFilter, tcDbfalias, tcTransactiontype, OptType, tcSorting, tnEntireProduct, tcProductFilter, tnInclstkprice, null);
        }
        
        /// <summary>
        /// Non-blocking turnover request. The three cached delegates connect InvokeAsync to
        /// OnBeginGetTurnover, OnEndGetTurnover and OnGetTurnoverCompleted, and the result is
        /// delivered through GetTurnoverCompleted.
        /// </summary>
        public void GetTurnoverAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, string tcFirmFilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchFilter, string tcDbfalias, string tcTransactiontype, string OptType, string tcSorting, int tnEntireProduct, string tcProductFilter, int tnInclstkprice, object userState) {
            if ((this.onBeginGetTurnoverDelegate == null)) {
                this.onBeginGetTurnoverDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBeginGetTurnover);
            }
            if ((this.onEndGetTurnoverDelegate == null)) {
                this.onEndGetTurnoverDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndGetTurnover);
            }
            if ((this.onGetTurnoverCompletedDelegate == null)) {
                this.onGetTurnoverCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTurnoverCompleted);
            }
            // Packs all 31 arguments; the position of each entry must match its index in
            // OnBeginGetTurnover, for example tcDbfalias at 24 and tcSorting at 27.
            this.InvokeAsync(this.onBeginGetTurnoverDelegate, new object[] {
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
                        tnSebiturnover,
                        tnAdjustrefund,
                        tcFirmFilter,
                        tnEntireZone,
                        tcZonefilter,
                        tnEntireregion,
                        tcRegionfilter,
                        tnEntirebranch,
                        tcBranchFilter,
                        tcDbfalias,
                        tcTransactiontype,
                        OptType,
                        tcSorting,
                        tnEntireProduct,
                        tcProductFilter,
                        tnInclstkprice}, this.onEndGetTurnoverDelegate, this.onGetTurnoverCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking span-interest call. Besides the zip result, the service also returns a string
        /// through the out parameter CsvFileName, which is set when the call returns.
        /// </summary>
        public Model.clsZipFile Spaninterestcalculation(out string CsvFileName, string tcfirmnumber, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, int tnAngleSelection, Model.SpanInterest Options, string tcClientfilter, string tcBranchCode, string tcPanNumber) {
            return base.Channel.Spaninterestcalculation(out CsvFileName, tcfirmnumber, tdStartdate, tdEnddate, tnCreditInterest, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tnChargeabove, tnAngleSelection, Options, tcClientfilter, tcBranchCode, tcPanNumber);
        }
        
        /// <summary>
        /// Unlike the blocking form, Begin takes no out parameter; the CsvFileName value is only
        /// available from EndSpaninterestcalculation.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSpaninterestcalculation(string tcfirmnumber, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, int tnAngleSelection, Model.SpanInterest Options, string tcClientfilter, string tcBranchCode, string tcPanNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSpaninterestcalculation(tcfirmnumber, tdStartdate, tdEnddate, tnCreditInterest, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tnChargeabove, tnAngleSelection, Options, tcClientfilter, tcBranchCode, tcPanNumber, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the span-interest call, returning the zip result and filling CsvFileName from
        /// the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndSpaninterestcalculation(out string CsvFileName, System.IAsyncResult result) {
            return base.Channel.EndSpaninterestcalculation(out CsvFileName, result);
        }
        
        /// <summary>
        /// Begin delegate: unboxes the 14 packed values by position and starts the call. Index 8
        /// must hold a boxed double and index 10 a Model.SpanInterest or null.
        /// </summary>
        private System.IAsyncResult OnBeginSpaninterestcalculation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcfirmnumber = ((string)(inValues[0]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[1]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[2]));
            int tnCreditInterest = ((int)(inValues[3]));
            int tnExcludefo = ((int)(inValues[4]));
            int tnSetoff = ((int)(inValues[5]));
            string tcExchangecode = ((string)(inValues[6]));
            int tnIncludemargin = ((int)(inValues[7]));
            // Unboxing requires the exact boxed type: a boxed int at index 8 would throw.
            // SpaninterestcalculationAsync declares this parameter as double, so its packing
            // always boxes a double.
            double tnChargeabove = ((double)(inValues[8]));
            int tnAngleSelection = ((int)(inValues[9]));
            // Options is passed as a reference cast from the array and forwarded unchanged to the
            // channel.
            Model.SpanInterest Options = ((Model.SpanInterest)(inValues[10]));
            string tcClientfilter = ((string)(inValues[11]));
            string tcBranchCode = ((string)(inValues[12]));
            string tcPanNumber = ((string)(inValues[13]));
            return this.BeginSpaninterestcalculation(tcfirmnumber, tdStartdate, tdEnddate, tnCreditInterest, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tnChargeabove, tnAngleSelection, Options, tcClientfilter, tcBranchCode, tcPanNumber, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate for an operation with two outputs. The out value and the return value are
        /// both packed, so the completed event gets a two-element Results array.
        /// </summary>
        private object[] OnEndSpaninterestcalculation(System.IAsyncResult result) {
            // Starts CsvFileName at the default for string (null); the End call below overwrites
            // it through the out parameter.
            string CsvFileName = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndSpaninterestcalculation(out CsvFileName, result);
            // Order matters to the event args: Results[0] is CsvFileName and Results[1] is the zip
            // result. Swapping them would hand a string where the zip is expected.
            return new object[] {
                    CsvFileName,
                    retVal};
        }
        
        /// <summary>
        /// Raises SpaninterestcalculationCompleted with both outputs when a handler is attached;
        /// otherwise the reply is dropped.
        /// </summary>
        private void OnSpaninterestcalculationCompleted(object state) {
            if ((this.SpaninterestcalculationCompleted != null)) {
                System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.SpaninterestcalculationCompleted(this, new SpaninterestcalculationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SpaninterestcalculationAsync(string tcfirmnumber, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, int tnAngleSelection, Model.SpanInterest Options, string tcClientfilter, string tcBranchCode, string tcPanNumber) {
            this.SpaninterestcalculationAsync(tcfirmnumber, tdStartdate, tdEnddate, tnCreditInterest, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tnChargeabove, tnAngleSelection, Options, tcClientfilter, tcBranchCode, tcPanNumber, null);
        }
        
        /// <summary>
        /// Event-based span-interest call. It takes no out parameter, because the CSV file name
        /// comes back in the completed event's Results.
        /// </summary>
        public void SpaninterestcalculationAsync(string tcfirmnumber, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, int tnAngleSelection, Model.SpanInterest Options, string tcClientfilter, string tcBranchCode, string tcPanNumber, object userState) {
            if ((this.onBeginSpaninterestcalculationDelegate == null)) {
                this.onBeginSpaninterestcalculationDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBeginSpaninterestcalculation);
            }
            if ((this.onEndSpaninterestcalculationDelegate == null)) {
                this.onEndSpaninterestcalculationDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndSpaninterestcalculation);
            }
            if ((this.onSpaninterestcalculationCompletedDelegate == null)) {
                this.onSpaninterestcalculationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSpaninterestcalculationCompleted);
            }
            // Boxes the 14 arguments in the order OnBeginSpaninterestcalculation unpacks them;
            // tnChargeabove at index 8 is boxed as double because of its declared type.
            this.InvokeAsync(this.onBeginSpaninterestcalculationDelegate, new object[] {
                        tcfirmnumber,
                        tdStartdate,
                        tdEnddate,
                        tnCreditInterest,
                        tnExcludefo,
                        tnSetoff,
                        tcExchangecode,
                        tnIncludemargin,
                        tnChargeabove,
                        tnAngleSelection,
                        Options,
                        tcClientfilter,
                        tcBranchCode,
                        tcPanNumber}, this.onEndSpaninterestcalculationDelegate, this.onSpaninterestcalculationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that takes a single string with the same name and type as
        /// Spaninterestcalculation's out value, and returns the service's zip result.
        /// </summary>
        public Model.clsZipFile SpaninterestcalculationCSV(string CsvFileName) {
            return base.Channel.SpaninterestcalculationCSV(CsvFileName);
        }
        
        /// <summary>
        /// Starts the CSV request; pair it with EndSpaninterestcalculationCSV using the returned
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSpaninterestcalculationCSV(string CsvFileName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSpaninterestcalculationCSV(CsvFileName, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the CSV request and returns its zip result or throws the service fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndSpaninterestcalculationCSV(System.IAsyncResult result) {
            return base.Channel.EndSpaninterestcalculationCSV(result);
        }
        
        /// <summary>
        /// Begin delegate: the packed array has exactly one element, the file name at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginSpaninterestcalculationCSV(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string CsvFileName = ((string)(inValues[0]));
            return this.BeginSpaninterestcalculationCSV(CsvFileName, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate: the zip result becomes Results[0] for the completed event.
        /// </summary>
        private object[] OnEndSpaninterestcalculationCSV(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndSpaninterestcalculationCSV(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SpaninterestcalculationCSVCompleted when subscribed; without a subscriber the
        /// outcome is lost.
        /// </summary>
        private void OnSpaninterestcalculationCSVCompleted(object state) {
            if ((this.SpaninterestcalculationCSVCompleted != null)) {
                System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.SpaninterestcalculationCSVCompleted(this, new SpaninterestcalculationCSVCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SpaninterestcalculationCSVAsync(string CsvFileName) {
            this.SpaninterestcalculationCSVAsync(CsvFileName, null);
        }
        
        /// <summary>
        /// Non-blocking CSV request following the same pattern: cached delegates, a one-element
        /// argument array, and the result delivered through SpaninterestcalculationCSVCompleted.
        /// </summary>
        public void SpaninterestcalculationCSVAsync(string CsvFileName, object userState) {
            if ((this.onBeginSpaninterestcalculationCSVDelegate == null)) {
                this.onBeginSpaninterestcalculationCSVDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBeginSpaninterestcalculationCSV);
            }
            if ((this.onEndSpaninterestcalculationCSVDelegate == null)) {
                this.onEndSpaninterestcalculationCSVDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndSpaninterestcalculationCSV);
            }
            if ((this.onSpaninterestcalculationCSVCompletedDelegate == null)) {
                this.onSpaninterestcalculationCSVCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSpaninterestcalculationCSVCompleted);
            }
            // InvokeAsync returns at once; the completion callback later runs on the
            // synchronization context captured here.
            this.InvokeAsync(this.onBeginSpaninterestcalculationCSVDelegate, new object[] {
                        CsvFileName}, this.onEndSpaninterestcalculationCSVDelegate, this.onSpaninterestcalculationCSVCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking PDF request: forwards 14 arguments, including company name, file name, a
        /// clientWise integer and two address strings, and returns the service's zip result
        /// unchanged.
        /// </summary>
        public Model.clsZipFile GetSpaninterestcalculationPDF(string firm, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, string companyName, string filename, int clientWise, string Address1, string address2) {
            return base.Channel.GetSpaninterestcalculationPDF(firm, tdStartdate, tdEnddate, tnCreditInterest, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tnChargeabove, companyName, filename, clientWise, Address1, address2);
        }
        
        /// <summary>
        /// Starts the PDF request; the returned IAsyncResult must be passed to
        /// EndGetSpaninterestcalculationPDF.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSpaninterestcalculationPDF(string firm, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, string companyName, string filename, int clientWise, string Address1, string address2, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSpaninterestcalculationPDF(firm, tdStartdate, tdEnddate, tnCreditInterest, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tnChargeabove, companyName, filename, clientWise, Address1, address2, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the PDF request, returning the zip result or throwing the reported fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetSpaninterestcalculationPDF(System.IAsyncResult result) {
            return base.Channel.EndGetSpaninterestcalculationPDF(result);
        }
        
        /// <summary>
        /// Begin delegate: reads 14 boxed values by index, with firm at 0 and address2 at 13, and
        /// starts the PDF request.
        /// </summary>
        private System.IAsyncResult OnBeginGetSpaninterestcalculationPDF(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string firm = ((string)(inValues[0]));
            System.DateTime tdStartdate = ((System.DateTime)(inValues[1]));
            System.DateTime tdEnddate = ((System.DateTime)(inValues[2]));
            int tnCreditInterest = ((int)(inValues[3]));
            int tnExcludefo = ((int)(inValues[4]));
            int tnSetoff = ((int)(inValues[5]));
            string tcExchangecode = ((string)(inValues[6]));
            int tnIncludemargin = ((int)(inValues[7]));
            // As in the span-interest call, index 8 must be a boxed double; any other boxed
            // numeric type fails to unbox.
            double tnChargeabove = ((double)(inValues[8]));
            string companyName = ((string)(inValues[9]));
            string filename = ((string)(inValues[10]));
            // clientWise is read as int from index 11 and forwarded without checks.
            int clientWise = ((int)(inValues[11]));
            string Address1 = ((string)(inValues[12]));
            string address2 = ((string)(inValues[13]));
            return this.BeginGetSpaninterestcalculationPDF(firm, tdStartdate, tdEnddate, tnCreditInterest, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tnChargeabove, companyName, filename, clientWise, Address1, address2, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate: the single zip result becomes Results[0].
        /// </summary>
        private object[] OnEndGetSpaninterestcalculationPDF(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetSpaninterestcalculationPDF(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetSpaninterestcalculationPDFCompleted with the packed results, error,
        /// cancellation flag and user state, but only when a handler is attached.
        /// </summary>
        private void OnGetSpaninterestcalculationPDFCompleted(object state) {
            if ((this.GetSpaninterestcalculationPDFCompleted != null)) {
                System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSpaninterestcalculationPDFCompleted(this, new GetSpaninterestcalculationPDFCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the userState overload with null, so the completed event reports a null
        /// UserState.
        /// </summary>
        public void GetSpaninterestcalculationPDFAsync(string firm, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, string companyName, string filename, int clientWise, string Address1, string address2) {
            this.GetSpaninterestcalculationPDFAsync(firm, tdStartdate, tdEnddate, tnCreditInterest, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tnChargeabove, companyName, filename, clientWise, Address1, address2, null);
        }
    }
}
