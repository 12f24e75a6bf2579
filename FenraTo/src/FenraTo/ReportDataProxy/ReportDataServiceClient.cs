/*
 * Wraps a remote report service so callers can ask for a report in three ways: a blocking call, a
 * Begin/End pair built on IAsyncResult, or an event-based Async method whose result arrives
 * through a Completed event. The blocking and Begin/End members hand their arguments unchanged to
 * the service channel held by the base client and return its reply. On the event-based path, each
 * Async method builds three callbacks on first use, packs its arguments into an object array and
 * passes everything to InvokeAsync. The base client then calls the OnBegin helper, which unpacks
 * the array by position and starts the Begin call; the OnEnd helper, which finishes the call and
 * packs the results into an array; and the OnCompleted helper, which wraps those results in a
 * typed args object and raises the matching event. The only state kept between calls is the set of
 * cached callback fields, which are filled on first use and reused afterwards.
 */
namespace FenraTo.ReportDataProxy {
    using System;
    
    
    public partial class ReportDataServiceClient : System.ServiceModel.ClientBase<ReportDataService>, ReportDataService {
        
        /// <summary>
        /// Begin step of the event-based export. InvokeAsync passes in the array that
        /// ExportNetPositionRptAsync built, so positions 0 to 4 here must match that array's order.
        /// If the two sides fall out of step, a cast fails with InvalidCastException, or a value of
        /// the same type goes to the wrong parameter without any error.
        /// </summary>
        private System.IAsyncResult OnBeginExportNetPositionRpt(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.CashSegmentClientEntitySC objGlobalReport = ((Model.CashSegmentClientEntitySC)(inValues[0]));
            Model.CashSegListParam _listParam = ((Model.CashSegListParam)(inValues[1]));
            string tnReportOutput = ((string)(inValues[2]));
            // The bool and int arrive boxed and are unboxed here. They are always present because
            // the Async parameters they come from are non-nullable value types.
            bool IncludeCharges = ((bool)(inValues[3]));
            int tnExcludeOptionsbf = ((int)(inValues[4]));
            // The callback and asyncState come from the base client, not from the caller. They let
            // InvokeAsync find this call again when the channel finishes, so that it can run the
            // End step.
            return this.BeginExportNetPositionRpt(objGlobalReport, _listParam, tnReportOutput, IncludeCharges, tnExcludeOptionsbf, callback, asyncState);
        }
        
        /// <summary>
        /// End step, run once the channel call has finished. InvokeAsync carries results only as
        /// object[], so the single string reply is wrapped in a one-element array at index 0. A
        /// fault or timeout thrown by the End call is caught by the base client and shows up as
        /// Error on the completed event; it is not thrown back to whoever called the Async method.
        /// </summary>
        private object[] OnEndExportNetPositionRpt(System.IAsyncResult result) {
            string retVal = this.EndExportNetPositionRpt(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion step. The base client posts it through the synchronization context that was
        /// current when the Async call started, so under a UI context the handlers run on the UI
        /// thread.
        /// </summary>
        private void OnExportNetPositionRptCompleted(object state) {
            // If nothing has subscribed, the result is simply dropped and no exception is raised.
            if ((this.ExportNetPositionRptCompleted != null)) {
                // State is always the base client's completion args, because this method is
                // registered only as the completion callback in ExportNetPositionRptAsync.
                System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                // The sender is this client. Results, error, cancellation flag and user state are
                // passed on unchanged to the typed args that handlers read.
                this.ExportNetPositionRptCompleted(this, new ExportNetPositionRptCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null user state, so handlers get a null UserState.
        /// Use the other overload when several calls may be in flight at once and the handler needs
        /// to tell them apart.
        /// </summary>
        public void ExportNetPositionRptAsync(Model.CashSegmentClientEntitySC objGlobalReport, Model.CashSegListParam _listParam, string tnReportOutput, bool IncludeCharges, int tnExcludeOptionsbf) {
            this.ExportNetPositionRptAsync(objGlobalReport, _listParam, tnReportOutput, IncludeCharges, tnExcludeOptionsbf, null);
        }
        
        /// <summary>
        /// Returns as soon as the call is queued. The report name comes back only through
        /// ExportNetPositionRptCompleted, never as a return value.
        /// </summary>
        public void ExportNetPositionRptAsync(Model.CashSegmentClientEntitySC objGlobalReport, Model.CashSegListParam _listParam, string tnReportOutput, bool IncludeCharges, int tnExcludeOptionsbf, object userState) {
            // Each of the three callbacks is created on the first call and kept in a field, so
            // later calls on the same client reuse the same delegate objects.
            if ((this.onBeginExportNetPositionRptDelegate == null)) {
                this.onBeginExportNetPositionRptDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBeginExportNetPositionRpt);
            }
            if ((this.onEndExportNetPositionRptDelegate == null)) {
                this.onEndExportNetPositionRptDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndExportNetPositionRpt);
            }
            if ((this.onExportNetPositionRptCompletedDelegate == null)) {
                this.onExportNetPositionRptCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportNetPositionRptCompleted);
            }
            // This array order is what OnBeginExportNetPositionRpt relies on: objGlobalReport at
            // 0, _listParam at 1, tnReportOutput at 2, IncludeCharges at 3, tnExcludeOptionsbf at
            // 4. Value types are boxed as they go in.
            this.InvokeAsync(this.onBeginExportNetPositionRptDelegate, new object[] {
                        objGlobalReport,
                        _listParam,
                        tnReportOutput,
                        IncludeCharges,
                        tnExcludeOptionsbf}, this.onEndExportNetPositionRptDelegate, this.onExportNetPositionRptCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call. It waits for the service reply, returns the zip file and sets CsvFileName
        /// from the reply's out value. Faults and timeouts are thrown straight to the caller.
        /// </summary>
        public Model.clsZipFile GetCashSegmentReportAllClients(out string CsvFileName, Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam) {
            return base.Channel.GetCashSegmentReportAllClients(out CsvFileName, objCashSegmentFilterCriteria, _listParam);
        }
        
        /// <summary>
        /// Begin half of the pair. It takes no CsvFileName because that value exists only once the
        /// reply arrives. The Advanced editor-browsable setting hides this member from editors that
        /// filter out advanced members.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCashSegmentReportAllClients(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCashSegmentReportAllClients(objCashSegmentFilterCriteria, _listParam, callback, asyncState);
        }
        
        /// <summary>
        /// Must be called with the IAsyncResult returned by BeginGetCashSegmentReportAllClients. It
        /// returns the zip file and hands back CsvFileName through its out parameter.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetCashSegmentReportAllClients(out string CsvFileName, System.IAsyncResult result) {
            return base.Channel.EndGetCashSegmentReportAllClients(out CsvFileName, result);
        }
        
        /// <summary>
        /// Only two values are unpacked, because the out parameter is an output of the service call
        /// and not an input.
        /// </summary>
        private System.IAsyncResult OnBeginGetCashSegmentReportAllClients(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria = ((Model.CashSegmentClientEntitySC)(inValues[0]));
            Model.CashSegListParam _listParam = ((Model.CashSegListParam)(inValues[1]));
            return this.BeginGetCashSegmentReportAllClients(objCashSegmentFilterCriteria, _listParam, callback, asyncState);
        }
        
        /// <summary>
        /// End step for the two-result operation: it gathers both the out value and the return
        /// value into a single result array.
        /// </summary>
        private object[] OnEndGetCashSegmentReportAllClients(System.IAsyncResult result) {
            // The default for string is null. The End call below replaces it through the out
            // parameter.
            string CsvFileName = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndGetCashSegmentReportAllClients(out CsvFileName, result);
            // CsvFileName goes at index 0 and the zip file at index 1. The completed args are
            // built from this array as it stands, so anything that reads the results by index
            // depends on this order.
            return new object[] {
                    CsvFileName,
                    retVal};
        }
        
        /// <summary>
        /// Converts the base client's completion args into typed args for
        /// GetCashSegmentReportAllClientsCompleted. It does nothing when no handler is attached.
        /// </summary>
        private void OnGetCashSegmentReportAllClientsCompleted(object state) {
            if ((this.GetCashSegmentReportAllClientsCompleted != null)) {
                System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCashSegmentReportAllClientsCompleted(this, new GetCashSegmentReportAllClientsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null user state to the overload below.
        /// </summary>
        public void GetCashSegmentReportAllClientsAsync(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam) {
            this.GetCashSegmentReportAllClientsAsync(objCashSegmentFilterCriteria, _listParam, null);
        }
        
        /// <summary>
        /// Same pattern as the export call. The callbacks are cached on first use, and the result,
        /// including the CSV file name, comes back only through the completed event.
        /// </summary>
        public void GetCashSegmentReportAllClientsAsync(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, object userState) {
            if ((this.onBeginGetCashSegmentReportAllClientsDelegate == null)) {
                this.onBeginGetCashSegmentReportAllClientsDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBeginGetCashSegmentReportAllClients);
            }
            if ((this.onEndGetCashSegmentReportAllClientsDelegate == null)) {
                this.onEndGetCashSegmentReportAllClientsDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndGetCashSegmentReportAllClients);
            }
            if ((this.onGetCashSegmentReportAllClientsCompletedDelegate == null)) {
                this.onGetCashSegmentReportAllClientsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCashSegmentReportAllClientsCompleted);
            }
            // Two-element array: the filter criteria at 0 and _listParam at 1, matching the
            // indexes read in OnBeginGetCashSegmentReportAllClients.
            this.InvokeAsync(this.onBeginGetCashSegmentReportAllClientsDelegate, new object[] {
                        objCashSegmentFilterCriteria,
                        _listParam}, this.onEndGetCashSegmentReportAllClientsDelegate, this.onGetCashSegmentReportAllClientsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that forwards all 32 arguments in declaration order and returns the zip
        /// file from the reply. Faults are thrown to the caller.
        /// </summary>
        public Model.clsZipFile getCashSegmentAllClients(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, string tnReportOutput, bool IncludeCharges, int tnExcludeOptionsbf) {
            return base.Channel.getCashSegmentAllClients(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tcPANNumber, tcBranchCode, tnReportOutput, IncludeCharges, tnExcludeOptionsbf);
        }
        
        /// <summary>
        /// Begin half. It takes the same 32 arguments followed by callback and asyncState, and the
        /// matching End call gives back the zip file.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCashSegmentAllClients(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, string tnReportOutput, bool IncludeCharges, int tnExcludeOptionsbf, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCashSegmentAllClients(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tcPANNumber, tcBranchCode, tnReportOutput, IncludeCharges, tnExcludeOptionsbf, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BegingetCashSegmentAllClients. It returns the zip
        /// file or throws the service fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCashSegmentAllClients(System.IAsyncResult result) {
            return base.Channel.EndgetCashSegmentAllClients(result);
        }
        
        /// <summary>
        /// Unpacks 32 positions, 0 to 31, in the order the Async method packed them. Two slots of
        /// the same type that get swapped pass silently: if tnIgnorefirmnumber (8) and
        /// tnAngleselection (9) were exchanged in only one place, each int would land in the
        /// other's parameter with no error. A mismatch between a string slot and an int slot fails
        /// with InvalidCastException instead.
        /// </summary>
        private System.IAsyncResult OnBegingetCashSegmentAllClients(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnEntireExchange = ((int)(inValues[0]));
            string tcEXchangeCode = ((string)(inValues[1]));
            int tnEntirebooktype = ((int)(inValues[2]));
            string tcBooktypeCode = ((string)(inValues[3]));
            int tnStartsettlement = ((int)(inValues[4]));
            int tnEndsettlement = ((int)(inValues[5]));
            // The dates sit at 6 and 7. Swapping them in only one place would send the start and
            // end dates reversed without any error.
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
            // The single bool in this list sits at position 17. Only a boxed bool unboxes here.
            bool tlIgnorebroughtforward = ((bool)(inValues[17]));
            string tcClientfilter = ((string)(inValues[18]));
            int tnIgnoreExtra = ((int)(inValues[19]));
            int tnMarkethistory = ((int)(inValues[20]));
            // A third DateTime sits at 21, apart from the date range at 6 and 7.
            System.DateTime tdMarketdate = ((System.DateTime)(inValues[21]));
            string tcFirmFilter = ((string)(inValues[22]));
            string tcProductfilter = ((string)(inValues[23]));
            string tcScripFilter = ((string)(inValues[24]));
            string OptType = ((string)(inValues[25]));
            int EntireClients = ((int)(inValues[26]));
            string tcPANNumber = ((string)(inValues[27]));
            string tcBranchCode = ((string)(inValues[28]));
            string tnReportOutput = ((string)(inValues[29]));
            bool IncludeCharges = ((bool)(inValues[30]));
            int tnExcludeOptionsbf = ((int)(inValues[31]));
            // The rebuilt arguments are passed on in the same order as the blocking call, followed
            // by the base client's callback and state.
            return this.BegingetCashSegmentAllClients(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tcPANNumber, tcBranchCode, tnReportOutput, IncludeCharges, tnExcludeOptionsbf, callback, asyncState);
        }
        
        /// <summary>
        /// One-element result array holding the zip file at index 0. Exceptions raised here reach
        /// handlers as Error, not the caller.
        /// </summary>
        private object[] OnEndgetCashSegmentAllClients(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCashSegmentAllClients(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises getCashSegmentAllClientsCompleted on the captured synchronization context, or
        /// does nothing when no handler is attached.
        /// </summary>
        private void OngetCashSegmentAllClientsCompleted(object state) {
            if ((this.getCashSegmentAllClientsCompleted != null)) {
                System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCashSegmentAllClientsCompleted(this, new getCashSegmentAllClientsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null user state to the full overload.
        /// </summary>
        public void getCashSegmentAllClientsAsync(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, string tnReportOutput, bool IncludeCharges, int tnExcludeOptionsbf) {
            this.getCashSegmentAllClientsAsync(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tcPANNumber, tcBranchCode, tnReportOutput, IncludeCharges, tnExcludeOptionsbf, null);
        }
        
        /// <summary>
        /// Queues the call and returns at once. The zip file is delivered only to
        /// getCashSegmentAllClientsCompleted handlers.
        /// </summary>
        public void getCashSegmentAllClientsAsync(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tcPANNumber, string tcBranchCode, string tnReportOutput, bool IncludeCharges, int tnExcludeOptionsbf, object userState) {
            if ((this.onBegingetCashSegmentAllClientsDelegate == null)) {
                this.onBegingetCashSegmentAllClientsDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBegingetCashSegmentAllClients);
            }
            if ((this.onEndgetCashSegmentAllClientsDelegate == null)) {
                this.onEndgetCashSegmentAllClientsDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndgetCashSegmentAllClients);
            }
            if ((this.ongetCashSegmentAllClientsCompletedDelegate == null)) {
                this.ongetCashSegmentAllClientsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCashSegmentAllClientsCompleted);
            }
            // Packs all 32 values into positions 0 to 31. This order has to stay identical to the
            // one unpacked in OnBegingetCashSegmentAllClients.
            this.InvokeAsync(this.onBegingetCashSegmentAllClientsDelegate, new object[] {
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
                        tcFirmFilter,
                        tcProductfilter,
                        tcScripFilter,
                        OptType,
                        EntireClients,
                        tcPANNumber,
                        tcBranchCode,
                        tnReportOutput,
                        IncludeCharges,
                        tnExcludeOptionsbf}, this.onEndgetCashSegmentAllClientsDelegate, this.ongetCashSegmentAllClientsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with 26 arguments. Its first 25 follow the same layout as
        /// getCashSegmentAllClients, and tnExcludeOptionsbf comes last. It returns the zip file
        /// from the reply.
        /// </summary>
        public Model.clsZipFile getDerBillBreakupAllClients(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf) {
            return base.Channel.getDerBillBreakupAllClients(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmfilter, tcProductfilter, tcScripfilter, tnExcludeOptionsbf);
        }
        
        /// <summary>
        /// Begin half. It takes the 26 arguments followed by callback and asyncState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDerBillBreakupAllClients(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDerBillBreakupAllClients(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmfilter, tcProductfilter, tcScripfilter, tnExcludeOptionsbf, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BegingetDerBillBreakupAllClients, and returns the zip
        /// file.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDerBillBreakupAllClients(System.IAsyncResult result) {
            return base.Channel.EndgetDerBillBreakupAllClients(result);
        }
        
        /// <summary>
        /// Unpacks positions 0 to 25, matching the array built in getDerBillBreakupAllClientsAsync.
        /// </summary>
        private System.IAsyncResult OnBegingetDerBillBreakupAllClients(object[] inValues, System.AsyncCallback callback, object asyncState) {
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
            bool tlIgnorebroughtforward = ((bool)(inValues[17]));
            string tcClientfilter = ((string)(inValues[18]));
            int tnIgnoreExtra = ((int)(inValues[19]));
            int tnMarkethistory = ((int)(inValues[20]));
            System.DateTime tdMarketdate = ((System.DateTime)(inValues[21]));
            string tcFirmfilter = ((string)(inValues[22]));
            string tcProductfilter = ((string)(inValues[23]));
            string tcScripfilter = ((string)(inValues[24]));
            // The last slot is 25 here, not 31 as in the cash-segment call. Reusing that call's
            // index layout would read past the end of this array and throw.
            int tnExcludeOptionsbf = ((int)(inValues[25]));
            return this.BegingetDerBillBreakupAllClients(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmfilter, tcProductfilter, tcScripfilter, tnExcludeOptionsbf, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the zip file in a one-element result array for InvokeAsync.
        /// </summary>
        private object[] OnEndgetDerBillBreakupAllClients(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetDerBillBreakupAllClients(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds typed args for getDerBillBreakupAllClientsCompleted and raises it, but only when
        /// at least one handler is attached.
        /// </summary>
        private void OngetDerBillBreakupAllClientsCompleted(object state) {
            if ((this.getDerBillBreakupAllClientsCompleted != null)) {
                System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.getDerBillBreakupAllClientsCompleted(this, new getDerBillBreakupAllClientsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null user state to the full overload.
        /// </summary>
        public void getDerBillBreakupAllClientsAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf) {
            this.getDerBillBreakupAllClientsAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmfilter, tcProductfilter, tcScripfilter, tnExcludeOptionsbf, null);
        }
        
        /// <summary>
        /// Same lazy callback setup as the other operations. The three fields are set once per
        /// client instance and reused afterwards.
        /// </summary>
        public void getDerBillBreakupAllClientsAsync(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf, object userState) {
            if ((this.onBegingetDerBillBreakupAllClientsDelegate == null)) {
                this.onBegingetDerBillBreakupAllClientsDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBegingetDerBillBreakupAllClients);
            }
            if ((this.onEndgetDerBillBreakupAllClientsDelegate == null)) {
                this.onEndgetDerBillBreakupAllClientsDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndgetDerBillBreakupAllClients);
            }
            if ((this.ongetDerBillBreakupAllClientsCompletedDelegate == null)) {
                this.ongetDerBillBreakupAllClientsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDerBillBreakupAllClientsCompleted);
            }
            // Twenty-six values in declaration order, unpacked by index in
            // OnBegingetDerBillBreakupAllClients.
            this.InvokeAsync(this.onBegingetDerBillBreakupAllClientsDelegate, new object[] {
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
                        tnExcludeOptionsbf}, this.onEndgetDerBillBreakupAllClientsDelegate, this.ongetDerBillBreakupAllClientsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that forwards ten arguments and returns the zip file from the service
        /// reply.
        /// </summary>
        public Model.clsZipFile BillSummary(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate) {
            return base.Channel.BillSummary(tcBackend, tnDatasessionid, tcDbfalias, tnIncludejv, tnAngleselection, tcBillsumfilter, tcLedgersumfilter, tdLedgerdate, tnClearbalance, tdTransactiondate);
        }
        
        /// <summary>
        /// Begin half. It takes the ten arguments followed by callback and asyncState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginBillSummary(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBillSummary(tcBackend, tnDatasessionid, tcDbfalias, tnIncludejv, tnAngleselection, tcBillsumfilter, tcLedgersumfilter, tdLedgerdate, tnClearbalance, tdTransactiondate, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginBillSummary, and returns the zip file or throws
        /// the service fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndBillSummary(System.IAsyncResult result) {
            return base.Channel.EndBillSummary(result);
        }
        
        /// <summary>
        /// Unpacks positions 0 to 9 in the order BillSummaryAsync packed them.
        /// </summary>
        private System.IAsyncResult OnBeginBillSummary(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tcBackend = ((string)(inValues[0]));
            int tnDatasessionid = ((int)(inValues[1]));
            string tcDbfalias = ((string)(inValues[2]));
            int tnIncludejv = ((int)(inValues[3]));
            int tnAngleselection = ((int)(inValues[4]));
            string tcBillsumfilter = ((string)(inValues[5]));
            string tcLedgersumfilter = ((string)(inValues[6]));
            // The two dates sit at 7 and 9 with an int at 8 between them, so an off-by-one in
            // either direction fails with InvalidCastException rather than passing quietly.
            System.DateTime tdLedgerdate = ((System.DateTime)(inValues[7]));
            int tnClearbalance = ((int)(inValues[8]));
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[9]));
            return this.BeginBillSummary(tcBackend, tnDatasessionid, tcDbfalias, tnIncludejv, tnAngleselection, tcBillsumfilter, tcLedgersumfilter, tdLedgerdate, tnClearbalance, tdTransactiondate, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the zip file at index 0 of the result array.
        /// </summary>
        private object[] OnEndBillSummary(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndBillSummary(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises BillSummaryCompleted with the typed args, or drops the result when no handler is
        /// attached.
        /// </summary>
        private void OnBillSummaryCompleted(object state) {
            if ((this.BillSummaryCompleted != null)) {
                System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.BillSummaryCompleted(this, new BillSummaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null user state to the full overload.
        /// </summary>
        public void BillSummaryAsync(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate) {
            this.BillSummaryAsync(tcBackend, tnDatasessionid, tcDbfalias, tnIncludejv, tnAngleselection, tcBillsumfilter, tcLedgersumfilter, tdLedgerdate, tnClearbalance, tdTransactiondate, null);
        }
        
        /// <summary>
        /// Queues the call through InvokeAsync after creating the three callbacks on first use. The
        /// result is delivered only through BillSummaryCompleted.
        /// </summary>
        public void BillSummaryAsync(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, System.DateTime tdLedgerdate, int tnClearbalance, System.DateTime tdTransactiondate, object userState) {
            if ((this.onBeginBillSummaryDelegate == null)) {
                this.onBeginBillSummaryDelegate = new System.ServiceModel.ClientBase<ReportDataService>.BeginOperationDelegate(this.OnBeginBillSummary);
            }
            if ((this.onEndBillSummaryDelegate == null)) {
                this.onEndBillSummaryDelegate = new System.ServiceModel.ClientBase<ReportDataService>.EndOperationDelegate(this.OnEndBillSummary);
            }
            if ((this.onBillSummaryCompletedDelegate == null)) {
                this.onBillSummaryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBillSummaryCompleted);
            }
            // Ten values in the order OnBeginBillSummary reads them: tcBackend at 0, through to
            // tdTransactiondate at 9.
            this.InvokeAsync(this.onBeginBillSummaryDelegate, new object[] {
                        tcBackend,
                        tnDatasessionid,
                        tcDbfalias,
                        tnIncludejv,
                        tnAngleselection,
                        tcBillsumfilter,
                        tcLedgersumfilter,
                        tdLedgerdate,
                        tnClearbalance,
                        tdTransactiondate}, this.onEndBillSummaryDelegate, this.onBillSummaryCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns the string the service replies with for the given client code
        /// and criteria.
        /// </summary>
        public string GetSpanMarginReportName(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria) {
            return base.Channel.GetSpanMarginReportName(ClientCode, objClientSpanMarginCriteria);
        }
        
        /// <summary>
        /// Begin half. The client code and criteria are followed by callback and asyncState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSpanMarginReportName(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSpanMarginReportName(ClientCode, objClientSpanMarginCriteria, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginGetSpanMarginReportName, and returns the string
        /// reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetSpanMarginReportName(System.IAsyncResult result) {
            return base.Channel.EndGetSpanMarginReportName(result);
        }
        
        /// <summary>
        /// ClientCode at 0 and the criteria object at 1, matching the array the full Async overload
        /// builds.
        /// </summary>
        private System.IAsyncResult OnBeginGetSpanMarginReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ClientCode = ((string)(inValues[0]));
            Model.ClientSpanMarginCriteria objClientSpanMarginCriteria = ((Model.ClientSpanMarginCriteria)(inValues[1]));
            return this.BeginGetSpanMarginReportName(ClientCode, objClientSpanMarginCriteria, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned string at index 0 of the one-element result array.
        /// </summary>
        private object[] OnEndGetSpanMarginReportName(System.IAsyncResult result) {
            string retVal = this.EndGetSpanMarginReportName(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetSpanMarginReportNameCompleted on the captured synchronization context, or does
        /// nothing when no handler is attached.
        /// </summary>
        private void OnGetSpanMarginReportNameCompleted(object state) {
            if ((this.GetSpanMarginReportNameCompleted != null)) {
                System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<global::FenraTo.ReportDataProxy.ReportDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSpanMarginReportNameCompleted(this, new GetSpanMarginReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null user state, so handlers see a null UserState for
        /// calls started this way.
        /// </summary>
        public void GetSpanMarginReportNameAsync(string ClientCode, Model.ClientSpanMarginCriteria objClientSpanMarginCriteria) {
            this.GetSpanMarginReportNameAsync(ClientCode, objClientSpanMarginCriteria, null);
        }
    }
}
