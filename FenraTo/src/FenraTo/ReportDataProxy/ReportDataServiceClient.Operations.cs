// Written for the build in the generated style of the proxy files beside it: the members of ReportDataServiceClient that the service interface or its callers need and no proxy file held (operations, delegate fields, events, constructors).
namespace FenraTo.ReportDataProxy {
    
    
    public partial class ReportDataServiceClient : System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>, FenraTo.ReportDataProxy.ReportDataService {
        
        /// <summary>
        /// Each operation keeps three delegates for InvokeAsync. Begin unpacks the argument array
        /// and starts the call, End collects the results into an object array, and Completed raises
        /// the event. All three are created on the first Async call of that operation and reused by
        /// later calls on the same client.
        /// </summary>
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetCashEquivalentsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetCashEquivalentsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCashEquivalentsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBegingetCollateralRegisterPrintDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndgetCollateralRegisterPrintDelegate;
        
        private System.Threading.SendOrPostCallback ongetCollateralRegisterPrintCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetTxnReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetTxnReportNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetTxnReportNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginExporttransactionRptDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndExporttransactionRptDelegate;
        
        private System.Threading.SendOrPostCallback onExporttransactionRptCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetNotionalReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetNotionalReportNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotionalReportNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginExportNotionalProfitLossRptDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndExportNotionalProfitLossRptDelegate;
        
        private System.Threading.SendOrPostCallback onExportNotionalProfitLossRptCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetShortageReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetShortageReportNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetShortageReportNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetUltimateReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetUltimateReportNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetUltimateReportNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginExportUltimateRptDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndExportUltimateRptDelegate;
        
        private System.Threading.SendOrPostCallback onExportUltimateRptCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetFinancialReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetFinancialReportNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetFinancialReportNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginExportFinancialReportDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndExportFinancialReportDelegate;
        
        private System.Threading.SendOrPostCallback onExportFinancialReportCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBegingetDosSaudaregisterDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndgetDosSaudaregisterDelegate;
        
        private System.Threading.SendOrPostCallback ongetDosSaudaregisterCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetCashSegmentReportDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetCashSegmentReportDelegate;
        
        private System.Threading.SendOrPostCallback onGetCashSegmentReportCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBegingetCashSegmentDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndgetCashSegmentDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashSegmentDetailsCompletedDelegate;
        
        /// <summary>
        /// From here on, the same kind of delegate fields are grouped by kind rather than by
        /// operation. The names still pair each Begin with its End and Completed.
        /// </summary>
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginBenChgCSVDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginBillSummaryDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginExportClientBillRptDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginExportNetPositionRptDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginExportShareIOReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginExportSpanMarginRptDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetBenificiaryClientPDFDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetCashSegmentReportAllClientsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetShareIOReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetSpanMarginReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetSpaninterestcalculationPDFDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginGetTurnoverDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginMessageBoardReportDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginRefreshBenChgParamDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginSpaninterestcalculationCSVDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBeginSpaninterestcalculationDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBegingetBrokerageDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBegingetCashSegmentAllClientsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBegingetClientBillRptDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBegingetDerBillBreakupAllClientsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBegingetFinancialsummaryDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.BeginOperationDelegate onBegingetMultiFirmTrialDelegate;
        
        private System.Threading.SendOrPostCallback onBenChgCSVCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onBillSummaryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndBenChgCSVDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndBillSummaryDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndExportClientBillRptDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndExportNetPositionRptDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndExportShareIOReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndExportSpanMarginRptDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetBenificiaryClientPDFDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetCashSegmentReportAllClientsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetShareIOReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetSpanMarginReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetSpaninterestcalculationPDFDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndGetTurnoverDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndMessageBoardReportDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndRefreshBenChgParamDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndSpaninterestcalculationCSVDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndSpaninterestcalculationDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndgetBrokerageDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndgetCashSegmentAllClientsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndgetClientBillRptDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndgetDerBillBreakupAllClientsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndgetFinancialsummaryDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.ReportDataProxy.ReportDataService>.EndOperationDelegate onEndgetMultiFirmTrialDelegate;
        
        private System.Threading.SendOrPostCallback onExportClientBillRptCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onExportNetPositionRptCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onExportShareIOReportNameCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onExportSpanMarginRptCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onGetBenificiaryClientPDFCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onGetCashSegmentReportAllClientsCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onGetShareIOReportNameCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onGetSpanMarginReportNameCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onGetSpaninterestcalculationPDFCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onGetTurnoverCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onMessageBoardReportCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onRefreshBenChgParamCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onSpaninterestcalculationCSVCompletedDelegate;
        
        private System.Threading.SendOrPostCallback onSpaninterestcalculationCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetBrokerageCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashSegmentAllClientsCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientBillRptCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetDerBillBreakupAllClientsCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetFinancialsummaryCompletedDelegate;
        
        private System.Threading.SendOrPostCallback ongetMultiFirmTrialCompletedDelegate;
        
        /// <summary>
        /// Reads the client endpoint from configuration. This works only when the configuration
        /// holds exactly one endpoint for the ReportDataService contract.
        /// </summary>
        public ReportDataServiceClient() {
        }
        
        /// <summary>
        /// Uses the client endpoint with this name from configuration.
        /// </summary>
        public ReportDataServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Uses the named endpoint from configuration but replaces its address with remoteAddress.
        /// Binding and behaviors still come from configuration.
        /// </summary>
        public ReportDataServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string form, but the caller supplies the address as an EndpointAddress.
        /// </summary>
        public ReportDataServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Needs no configuration entry, because the caller supplies both the binding and the
        /// address.
        /// </summary>
        public ReportDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Completed events are posted through the SynchronizationContext captured when the
        /// matching Async call started, so a call begun on the UI thread reports back on the UI
        /// thread. A failure during the call arrives in Error on the event args instead of being
        /// thrown to the caller.
        /// </summary>
        public event System.EventHandler<GetCashEquivalentsCompletedEventArgs> GetCashEquivalentsCompleted;
        
        public event System.EventHandler<getCollateralRegisterPrintCompletedEventArgs> getCollateralRegisterPrintCompleted;
        
        public event System.EventHandler<GetTxnReportNameCompletedEventArgs> GetTxnReportNameCompleted;
        
        public event System.EventHandler<ExporttransactionRptCompletedEventArgs> ExporttransactionRptCompleted;
        
        public event System.EventHandler<GetNotionalReportNameCompletedEventArgs> GetNotionalReportNameCompleted;
        
        public event System.EventHandler<ExportNotionalProfitLossRptCompletedEventArgs> ExportNotionalProfitLossRptCompleted;
        
        public event System.EventHandler<GetShortageReportNameCompletedEventArgs> GetShortageReportNameCompleted;
        
        public event System.EventHandler<GetUltimateReportNameCompletedEventArgs> GetUltimateReportNameCompleted;
        
        public event System.EventHandler<ExportUltimateRptCompletedEventArgs> ExportUltimateRptCompleted;
        
        public event System.EventHandler<GetFinancialReportNameCompletedEventArgs> GetFinancialReportNameCompleted;
        
        public event System.EventHandler<ExportFinancialReportCompletedEventArgs> ExportFinancialReportCompleted;
        
        public event System.EventHandler<getDosSaudaregisterCompletedEventArgs> getDosSaudaregisterCompleted;
        
        public event System.EventHandler<GetCashSegmentReportCompletedEventArgs> GetCashSegmentReportCompleted;
        
        public event System.EventHandler<getCashSegmentDetailsCompletedEventArgs> getCashSegmentDetailsCompleted;
        
        public event System.EventHandler<ExportNetPositionRptCompletedEventArgs> ExportNetPositionRptCompleted;
        
        public event System.EventHandler<GetCashSegmentReportAllClientsCompletedEventArgs> GetCashSegmentReportAllClientsCompleted;
        
        public event System.EventHandler<getCashSegmentAllClientsCompletedEventArgs> getCashSegmentAllClientsCompleted;
        
        public event System.EventHandler<getDerBillBreakupAllClientsCompletedEventArgs> getDerBillBreakupAllClientsCompleted;
        
        public event System.EventHandler<GetSpanMarginReportNameCompletedEventArgs> GetSpanMarginReportNameCompleted;
        
        public event System.EventHandler<ExportSpanMarginRptCompletedEventArgs> ExportSpanMarginRptCompleted;
        
        public event System.EventHandler<RefreshBenChgParamCompletedEventArgs> RefreshBenChgParamCompleted;
        
        public event System.EventHandler<BenChgCSVCompletedEventArgs> BenChgCSVCompleted;
        
        public event System.EventHandler<GetBenificiaryClientPDFCompletedEventArgs> GetBenificiaryClientPDFCompleted;
        
        public event System.EventHandler<getBrokerageCompletedEventArgs> getBrokerageCompleted;
        
        public event System.EventHandler<getFinancialsummaryCompletedEventArgs> getFinancialsummaryCompleted;
        
        public event System.EventHandler<getMultiFirmTrialCompletedEventArgs> getMultiFirmTrialCompleted;
        
        public event System.EventHandler<SpaninterestcalculationCompletedEventArgs> SpaninterestcalculationCompleted;
        
        public event System.EventHandler<SpaninterestcalculationCSVCompletedEventArgs> SpaninterestcalculationCSVCompleted;
        
        public event System.EventHandler<GetSpaninterestcalculationPDFCompletedEventArgs> GetSpaninterestcalculationPDFCompleted;
        
        public event System.EventHandler<MessageBoardReportCompletedEventArgs> MessageBoardReportCompleted;
        
        public event System.EventHandler<getClientBillRptCompletedEventArgs> getClientBillRptCompleted;
        
        public event System.EventHandler<ExportClientBillRptCompletedEventArgs> ExportClientBillRptCompleted;
        
        public event System.EventHandler<GetShareIOReportNameCompletedEventArgs> GetShareIOReportNameCompleted;
        
        public event System.EventHandler<ExportShareIOReportNameCompletedEventArgs> ExportShareIOReportNameCompleted;
        
        public event System.EventHandler<BillSummaryCompletedEventArgs> BillSummaryCompleted;
        
        public event System.EventHandler<GetTurnoverCompletedEventArgs> GetTurnoverCompleted;
        
        /// <summary>
        /// Synchronous calls go through base.Channel, which opens the channel on first use. They
        /// block the calling thread until the reply arrives and throw service faults directly.
        /// </summary>
        public string Test() {
            return base.Channel.Test();
        }
        
        /// <summary>
        /// This Begin/End pair is for callers that manage the IAsyncResult themselves. The Advanced
        /// attribute hides these members from most IntelliSense lists.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginTest(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTest(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndTest(System.IAsyncResult result) {
            // Needs the IAsyncResult that BeginTest returned. It rethrows any failure of the call
            // here.
            return base.Channel.EndTest(result);
        }
        
        /// <summary>
        /// Blocking form. The arguments go out in this order, and the Model.clsZipFile comes
        /// straight from the channel.
        /// </summary>
        public Model.clsZipFile GetCashEquivalents(int tdAngleSelection, string tcCollateralstatus, int EntireDates, System.DateTime StartDate, System.DateTime EndDate) {
            return base.Channel.GetCashEquivalents(tdAngleSelection, tcCollateralstatus, EntireDates, StartDate, EndDate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCashEquivalents(int tdAngleSelection, string tcCollateralstatus, int EntireDates, System.DateTime StartDate, System.DateTime EndDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCashEquivalents(tdAngleSelection, tcCollateralstatus, EntireDates, StartDate, EndDate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndGetCashEquivalents(System.IAsyncResult result) {
            return base.Channel.EndGetCashEquivalents(result);
        }
        
        /// <summary>
        /// inValues arrives in the order GetCashEquivalentsAsync built it: 0 tdAngleSelection, 1
        /// tcCollateralstatus, 2 EntireDates, 3 StartDate, 4 EndDate. The casts unbox value types,
        /// so moving a DateTime into an int slot throws InvalidCastException. Swapping 0 and 2,
        /// both int, passes silently with the values exchanged. A null in an int or DateTime slot
        /// throws NullReferenceException, while a null string passes through.
        /// </summary>
        private System.IAsyncResult OnBeginGetCashEquivalents(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tdAngleSelection = ((int)(inValues[0]));
            string tcCollateralstatus = ((string)(inValues[1]));
            int EntireDates = ((int)(inValues[2]));
            System.DateTime StartDate = ((System.DateTime)(inValues[3]));
            System.DateTime EndDate = ((System.DateTime)(inValues[4]));
            return this.BeginGetCashEquivalents(tdAngleSelection, tcCollateralstatus, EntireDates, StartDate, EndDate, callback, asyncState);
        }
        
        /// <summary>
        /// The single return value becomes element 0 of the results array.
        /// GetCashEquivalentsCompletedEventArgs receives this array as Results.
        /// </summary>
        private object[] OnEndGetCashEquivalents(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndGetCashEquivalents(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs through the captured context. With no handler subscribed, the result and any error
        /// are dropped without notice.
        /// </summary>
        private void OnGetCashEquivalentsCompleted(object state) {
            if ((this.GetCashEquivalentsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCashEquivalentsCompleted(this, new GetCashEquivalentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState. Use the other overload to tell apart several pending calls that
        /// share one handler.
        /// </summary>
        public void GetCashEquivalentsAsync(int tdAngleSelection, string tcCollateralstatus, int EntireDates, System.DateTime StartDate, System.DateTime EndDate) {
            this.GetCashEquivalentsAsync(tdAngleSelection, tcCollateralstatus, EntireDates, StartDate, EndDate, null);
        }
        
        /// <summary>
        /// Returns at once, and the outcome arrives only through GetCashEquivalentsCompleted.
        /// userState comes back unchanged as e.UserState.
        /// </summary>
        public void GetCashEquivalentsAsync(int tdAngleSelection, string tcCollateralstatus, int EntireDates, System.DateTime StartDate, System.DateTime EndDate, object userState) {
            // These three checks make the delegates once per client instance, not once per call.
            if ((this.onBeginGetCashEquivalentsDelegate == null)) {
                this.onBeginGetCashEquivalentsDelegate = new BeginOperationDelegate(this.OnBeginGetCashEquivalents);
            }
            if ((this.onEndGetCashEquivalentsDelegate == null)) {
                this.onEndGetCashEquivalentsDelegate = new EndOperationDelegate(this.OnEndGetCashEquivalents);
            }
            if ((this.onGetCashEquivalentsCompletedDelegate == null)) {
                this.onGetCashEquivalentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCashEquivalentsCompleted);
            }
            // The order of this array is the index order that OnBeginGetCashEquivalents reads
            // back. Any change here must be made there too.
            base.InvokeAsync(this.onBeginGetCashEquivalentsDelegate, new object[] {
                        tdAngleSelection,
                        tcCollateralstatus,
                        EntireDates,
                        StartDate,
                        EndDate}, this.onEndGetCashEquivalentsDelegate, this.onGetCashEquivalentsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Six arguments: tnNoOfCopies is an int and the other five are strings.
        /// </summary>
        public Model.clsZipFile getCollateralRegisterPrint(string cOutputFileName, int tnNoOfCopies, string tcAction, string OptionName, string FileName, string StatusSelection) {
            return base.Channel.getCollateralRegisterPrint(cOutputFileName, tnNoOfCopies, tcAction, OptionName, FileName, StatusSelection);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCollateralRegisterPrint(string cOutputFileName, int tnNoOfCopies, string tcAction, string OptionName, string FileName, string StatusSelection, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCollateralRegisterPrint(cOutputFileName, tnNoOfCopies, tcAction, OptionName, FileName, StatusSelection, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetCollateralRegisterPrint(System.IAsyncResult result) {
            return base.Channel.EndgetCollateralRegisterPrint(result);
        }
        
        /// <summary>
        /// Index order: 0 cOutputFileName, 1 tnNoOfCopies, 2 tcAction, 3 OptionName, 4 FileName, 5
        /// StatusSelection. Five of the six are strings, so a reorder among them raises no cast
        /// error and only sends the wrong values.
        /// </summary>
        private System.IAsyncResult OnBegingetCollateralRegisterPrint(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string cOutputFileName = ((string)(inValues[0]));
            int tnNoOfCopies = ((int)(inValues[1]));
            string tcAction = ((string)(inValues[2]));
            string OptionName = ((string)(inValues[3]));
            string FileName = ((string)(inValues[4]));
            string StatusSelection = ((string)(inValues[5]));
            return this.BegingetCollateralRegisterPrint(cOutputFileName, tnNoOfCopies, tcAction, OptionName, FileName, StatusSelection, callback, asyncState);
        }
        
        /// <summary>
        /// The Model.clsZipFile is placed at index 0 of the results that
        /// getCollateralRegisterPrintCompletedEventArgs receives.
        /// </summary>
        private object[] OnEndgetCollateralRegisterPrint(System.IAsyncResult result) {
            Model.clsZipFile retVal = this.EndgetCollateralRegisterPrint(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no handler on getCollateralRegisterPrintCompleted, both the result and any error
        /// are dropped.
        /// </summary>
        private void OngetCollateralRegisterPrintCompleted(object state) {
            if ((this.getCollateralRegisterPrintCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getCollateralRegisterPrintCompleted(this, new getCollateralRegisterPrintCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getCollateralRegisterPrintAsync(string cOutputFileName, int tnNoOfCopies, string tcAction, string OptionName, string FileName, string StatusSelection) {
            this.getCollateralRegisterPrintAsync(cOutputFileName, tnNoOfCopies, tcAction, OptionName, FileName, StatusSelection, null);
        }
        
        /// <summary>
        /// Returns at once. userState comes back as e.UserState on
        /// getCollateralRegisterPrintCompleted.
        /// </summary>
        public void getCollateralRegisterPrintAsync(string cOutputFileName, int tnNoOfCopies, string tcAction, string OptionName, string FileName, string StatusSelection, object userState) {
            if ((this.onBegingetCollateralRegisterPrintDelegate == null)) {
                this.onBegingetCollateralRegisterPrintDelegate = new BeginOperationDelegate(this.OnBegingetCollateralRegisterPrint);
            }
            if ((this.onEndgetCollateralRegisterPrintDelegate == null)) {
                this.onEndgetCollateralRegisterPrintDelegate = new EndOperationDelegate(this.OnEndgetCollateralRegisterPrint);
            }
            if ((this.ongetCollateralRegisterPrintCompletedDelegate == null)) {
                this.ongetCollateralRegisterPrintCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCollateralRegisterPrintCompleted);
            }
            // The array order must match the indices that OnBegingetCollateralRegisterPrint reads.
            base.InvokeAsync(this.onBegingetCollateralRegisterPrintDelegate, new object[] {
                        cOutputFileName,
                        tnNoOfCopies,
                        tcAction,
                        OptionName,
                        FileName,
                        StatusSelection}, this.onEndgetCollateralRegisterPrintDelegate, this.ongetCollateralRegisterPrintCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The client code travels as a separate argument beside the filter object, not inside it.
        /// </summary>
        public string GetTxnReportName(string _ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            return base.Channel.GetTxnReportName(_ClientCode, objNotionalProfitLoss);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTxnReportName(string _ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTxnReportName(_ClientCode, objNotionalProfitLoss, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetTxnReportName(System.IAsyncResult result) {
            return base.Channel.EndGetTxnReportName(result);
        }
        
        /// <summary>
        /// 0 _ClientCode, 1 objNotionalProfitLoss. A null in either slot passes the cast as null.
        /// </summary>
        private System.IAsyncResult OnBeginGetTxnReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string _ClientCode = ((string)(inValues[0]));
            Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss = ((Model.NotionalPrfLossFilterCriteria)(inValues[1]));
            return this.BeginGetTxnReportName(_ClientCode, objNotionalProfitLoss, callback, asyncState);
        }
        
        private object[] OnEndGetTxnReportName(System.IAsyncResult result) {
            string retVal = this.EndGetTxnReportName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTxnReportNameCompleted(object state) {
            if ((this.GetTxnReportNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTxnReportNameCompleted(this, new GetTxnReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTxnReportNameAsync(string _ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            this.GetTxnReportNameAsync(_ClientCode, objNotionalProfitLoss, null);
        }
        
        /// <summary>
        /// Returns at once, and the string result arrives at index 0 of the results on
        /// GetTxnReportNameCompleted.
        /// </summary>
        public void GetTxnReportNameAsync(string _ClientCode, Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, object userState) {
            if ((this.onBeginGetTxnReportNameDelegate == null)) {
                this.onBeginGetTxnReportNameDelegate = new BeginOperationDelegate(this.OnBeginGetTxnReportName);
            }
            if ((this.onEndGetTxnReportNameDelegate == null)) {
                this.onEndGetTxnReportNameDelegate = new EndOperationDelegate(this.OnEndGetTxnReportName);
            }
            if ((this.onGetTxnReportNameCompletedDelegate == null)) {
                this.onGetTxnReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTxnReportNameCompleted);
            }
            base.InvokeAsync(this.onBeginGetTxnReportNameDelegate, new object[] {
                        _ClientCode,
                        objNotionalProfitLoss}, this.onEndGetTxnReportNameDelegate, this.onGetTxnReportNameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes the same filter type as GetTxnReportName, GetNotionalReportName and
        /// ExportNotionalProfitLossRpt, but without a client code.
        /// </summary>
        public string ExporttransactionRpt(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            return base.Channel.ExporttransactionRpt(objNotionalProfitLoss);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExporttransactionRpt(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExporttransactionRpt(objNotionalProfitLoss, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndExporttransactionRpt(System.IAsyncResult result) {
            return base.Channel.EndExporttransactionRpt(result);
        }
        
        /// <summary>
        /// A single argument at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginExporttransactionRpt(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss = ((Model.NotionalPrfLossFilterCriteria)(inValues[0]));
            return this.BeginExporttransactionRpt(objNotionalProfitLoss, callback, asyncState);
        }
        
        private object[] OnEndExporttransactionRpt(System.IAsyncResult result) {
            string retVal = this.EndExporttransactionRpt(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExporttransactionRptCompleted(object state) {
            if ((this.ExporttransactionRptCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExporttransactionRptCompleted(this, new ExporttransactionRptCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExporttransactionRptAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            this.ExporttransactionRptAsync(objNotionalProfitLoss, null);
        }
        
        /// <summary>
        /// Returns at once. The outcome arrives on ExporttransactionRptCompleted, with userState as
        /// e.UserState.
        /// </summary>
        public void ExporttransactionRptAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, object userState) {
            if ((this.onBeginExporttransactionRptDelegate == null)) {
                this.onBeginExporttransactionRptDelegate = new BeginOperationDelegate(this.OnBeginExporttransactionRpt);
            }
            if ((this.onEndExporttransactionRptDelegate == null)) {
                this.onEndExporttransactionRptDelegate = new EndOperationDelegate(this.OnEndExporttransactionRpt);
            }
            if ((this.onExporttransactionRptCompletedDelegate == null)) {
                this.onExporttransactionRptCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExporttransactionRptCompleted);
            }
            base.InvokeAsync(this.onBeginExporttransactionRptDelegate, new object[] {
                        objNotionalProfitLoss}, this.onEndExporttransactionRptDelegate, this.onExporttransactionRptCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes one NotionalPrfLossFilterCriteria and returns a string.
        /// </summary>
        public string GetNotionalReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            return base.Channel.GetNotionalReportName(objNotionalProfitLoss);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetNotionalReportName(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNotionalReportName(objNotionalProfitLoss, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetNotionalReportName(System.IAsyncResult result) {
            return base.Channel.EndGetNotionalReportName(result);
        }
        
        /// <summary>
        /// A single argument at index 0, unchanged from GetNotionalReportNameAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetNotionalReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss = ((Model.NotionalPrfLossFilterCriteria)(inValues[0]));
            return this.BeginGetNotionalReportName(objNotionalProfitLoss, callback, asyncState);
        }
        
        private object[] OnEndGetNotionalReportName(System.IAsyncResult result) {
            string retVal = this.EndGetNotionalReportName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetNotionalReportNameCompleted(object state) {
            if ((this.GetNotionalReportNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetNotionalReportNameCompleted(this, new GetNotionalReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetNotionalReportNameAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            this.GetNotionalReportNameAsync(objNotionalProfitLoss, null);
        }
        
        /// <summary>
        /// Returns at once, and the string result arrives on GetNotionalReportNameCompleted.
        /// </summary>
        public void GetNotionalReportNameAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, object userState) {
            if ((this.onBeginGetNotionalReportNameDelegate == null)) {
                this.onBeginGetNotionalReportNameDelegate = new BeginOperationDelegate(this.OnBeginGetNotionalReportName);
            }
            if ((this.onEndGetNotionalReportNameDelegate == null)) {
                this.onEndGetNotionalReportNameDelegate = new EndOperationDelegate(this.OnEndGetNotionalReportName);
            }
            if ((this.onGetNotionalReportNameCompletedDelegate == null)) {
                this.onGetNotionalReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotionalReportNameCompleted);
            }
            base.InvokeAsync(this.onBeginGetNotionalReportNameDelegate, new object[] {
                        objNotionalProfitLoss}, this.onEndGetNotionalReportNameDelegate, this.onGetNotionalReportNameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same argument as GetNotionalReportName. Only the operation called on the service
        /// differs.
        /// </summary>
        public string ExportNotionalProfitLossRpt(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            return base.Channel.ExportNotionalProfitLossRpt(objNotionalProfitLoss);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExportNotionalProfitLossRpt(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportNotionalProfitLossRpt(objNotionalProfitLoss, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndExportNotionalProfitLossRpt(System.IAsyncResult result) {
            return base.Channel.EndExportNotionalProfitLossRpt(result);
        }
        
        /// <summary>
        /// A single argument at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginExportNotionalProfitLossRpt(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss = ((Model.NotionalPrfLossFilterCriteria)(inValues[0]));
            return this.BeginExportNotionalProfitLossRpt(objNotionalProfitLoss, callback, asyncState);
        }
        
        private object[] OnEndExportNotionalProfitLossRpt(System.IAsyncResult result) {
            string retVal = this.EndExportNotionalProfitLossRpt(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExportNotionalProfitLossRptCompleted(object state) {
            if ((this.ExportNotionalProfitLossRptCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExportNotionalProfitLossRptCompleted(this, new ExportNotionalProfitLossRptCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportNotionalProfitLossRptAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss) {
            this.ExportNotionalProfitLossRptAsync(objNotionalProfitLoss, null);
        }
        
        /// <summary>
        /// Returns at once, and the string result arrives on ExportNotionalProfitLossRptCompleted.
        /// </summary>
        public void ExportNotionalProfitLossRptAsync(Model.NotionalPrfLossFilterCriteria objNotionalProfitLoss, object userState) {
            if ((this.onBeginExportNotionalProfitLossRptDelegate == null)) {
                this.onBeginExportNotionalProfitLossRptDelegate = new BeginOperationDelegate(this.OnBeginExportNotionalProfitLossRpt);
            }
            if ((this.onEndExportNotionalProfitLossRptDelegate == null)) {
                this.onEndExportNotionalProfitLossRptDelegate = new EndOperationDelegate(this.OnEndExportNotionalProfitLossRpt);
            }
            if ((this.onExportNotionalProfitLossRptCompletedDelegate == null)) {
                this.onExportNotionalProfitLossRptCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportNotionalProfitLossRptCompleted);
            }
            base.InvokeAsync(this.onBeginExportNotionalProfitLossRptDelegate, new object[] {
                        objNotionalProfitLoss}, this.onEndExportNotionalProfitLossRptDelegate, this.onExportNotionalProfitLossRptCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes one Model.ShortageDeliveryEntity and returns a string.
        /// </summary>
        public string GetShortageReportName(Model.ShortageDeliveryEntity objShortageDeliveryEntity) {
            return base.Channel.GetShortageReportName(objShortageDeliveryEntity);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetShortageReportName(Model.ShortageDeliveryEntity objShortageDeliveryEntity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetShortageReportName(objShortageDeliveryEntity, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetShortageReportName(System.IAsyncResult result) {
            return base.Channel.EndGetShortageReportName(result);
        }
        
        /// <summary>
        /// A single argument at index 0. A null entity is passed on as null.
        /// </summary>
        private System.IAsyncResult OnBeginGetShortageReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.ShortageDeliveryEntity objShortageDeliveryEntity = ((Model.ShortageDeliveryEntity)(inValues[0]));
            return this.BeginGetShortageReportName(objShortageDeliveryEntity, callback, asyncState);
        }
        
        private object[] OnEndGetShortageReportName(System.IAsyncResult result) {
            string retVal = this.EndGetShortageReportName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetShortageReportNameCompleted(object state) {
            if ((this.GetShortageReportNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetShortageReportNameCompleted(this, new GetShortageReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetShortageReportNameAsync(Model.ShortageDeliveryEntity objShortageDeliveryEntity) {
            this.GetShortageReportNameAsync(objShortageDeliveryEntity, null);
        }
        
        /// <summary>
        /// Returns at once, and the string result arrives on GetShortageReportNameCompleted.
        /// </summary>
        public void GetShortageReportNameAsync(Model.ShortageDeliveryEntity objShortageDeliveryEntity, object userState) {
            if ((this.onBeginGetShortageReportNameDelegate == null)) {
                this.onBeginGetShortageReportNameDelegate = new BeginOperationDelegate(this.OnBeginGetShortageReportName);
            }
            if ((this.onEndGetShortageReportNameDelegate == null)) {
                this.onEndGetShortageReportNameDelegate = new EndOperationDelegate(this.OnEndGetShortageReportName);
            }
            if ((this.onGetShortageReportNameCompletedDelegate == null)) {
                this.onGetShortageReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetShortageReportNameCompleted);
            }
            base.InvokeAsync(this.onBeginGetShortageReportNameDelegate, new object[] {
                        objShortageDeliveryEntity}, this.onEndGetShortageReportNameDelegate, this.onGetShortageReportNameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes the same criteria type as ExportUltimateRpt.
        /// </summary>
        public string GetUltimateReportName(Model.UltimateStatusDeliveryCriteria objUltimateStatus) {
            return base.Channel.GetUltimateReportName(objUltimateStatus);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUltimateReportName(Model.UltimateStatusDeliveryCriteria objUltimateStatus, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUltimateReportName(objUltimateStatus, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetUltimateReportName(System.IAsyncResult result) {
            return base.Channel.EndGetUltimateReportName(result);
        }
        
        /// <summary>
        /// A single argument at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetUltimateReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.UltimateStatusDeliveryCriteria objUltimateStatus = ((Model.UltimateStatusDeliveryCriteria)(inValues[0]));
            return this.BeginGetUltimateReportName(objUltimateStatus, callback, asyncState);
        }
        
        private object[] OnEndGetUltimateReportName(System.IAsyncResult result) {
            string retVal = this.EndGetUltimateReportName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUltimateReportNameCompleted(object state) {
            if ((this.GetUltimateReportNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetUltimateReportNameCompleted(this, new GetUltimateReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUltimateReportNameAsync(Model.UltimateStatusDeliveryCriteria objUltimateStatus) {
            this.GetUltimateReportNameAsync(objUltimateStatus, null);
        }
        
        /// <summary>
        /// Returns at once, and the string result arrives on GetUltimateReportNameCompleted.
        /// </summary>
        public void GetUltimateReportNameAsync(Model.UltimateStatusDeliveryCriteria objUltimateStatus, object userState) {
            if ((this.onBeginGetUltimateReportNameDelegate == null)) {
                this.onBeginGetUltimateReportNameDelegate = new BeginOperationDelegate(this.OnBeginGetUltimateReportName);
            }
            if ((this.onEndGetUltimateReportNameDelegate == null)) {
                this.onEndGetUltimateReportNameDelegate = new EndOperationDelegate(this.OnEndGetUltimateReportName);
            }
            if ((this.onGetUltimateReportNameCompletedDelegate == null)) {
                this.onGetUltimateReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUltimateReportNameCompleted);
            }
            base.InvokeAsync(this.onBeginGetUltimateReportNameDelegate, new object[] {
                        objUltimateStatus}, this.onEndGetUltimateReportNameDelegate, this.onGetUltimateReportNameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same criteria type as GetUltimateReportName, here under the parameter name objUltimate.
        /// </summary>
        public string ExportUltimateRpt(Model.UltimateStatusDeliveryCriteria objUltimate) {
            return base.Channel.ExportUltimateRpt(objUltimate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExportUltimateRpt(Model.UltimateStatusDeliveryCriteria objUltimate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportUltimateRpt(objUltimate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndExportUltimateRpt(System.IAsyncResult result) {
            return base.Channel.EndExportUltimateRpt(result);
        }
        
        /// <summary>
        /// A single argument at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginExportUltimateRpt(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.UltimateStatusDeliveryCriteria objUltimate = ((Model.UltimateStatusDeliveryCriteria)(inValues[0]));
            return this.BeginExportUltimateRpt(objUltimate, callback, asyncState);
        }
        
        private object[] OnEndExportUltimateRpt(System.IAsyncResult result) {
            string retVal = this.EndExportUltimateRpt(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExportUltimateRptCompleted(object state) {
            if ((this.ExportUltimateRptCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExportUltimateRptCompleted(this, new ExportUltimateRptCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportUltimateRptAsync(Model.UltimateStatusDeliveryCriteria objUltimate) {
            this.ExportUltimateRptAsync(objUltimate, null);
        }
        
        /// <summary>
        /// Returns at once, and the string result arrives on ExportUltimateRptCompleted.
        /// </summary>
        public void ExportUltimateRptAsync(Model.UltimateStatusDeliveryCriteria objUltimate, object userState) {
            if ((this.onBeginExportUltimateRptDelegate == null)) {
                this.onBeginExportUltimateRptDelegate = new BeginOperationDelegate(this.OnBeginExportUltimateRpt);
            }
            if ((this.onEndExportUltimateRptDelegate == null)) {
                this.onEndExportUltimateRptDelegate = new EndOperationDelegate(this.OnEndExportUltimateRpt);
            }
            if ((this.onExportUltimateRptCompletedDelegate == null)) {
                this.onExportUltimateRptCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportUltimateRptCompleted);
            }
            base.InvokeAsync(this.onBeginExportUltimateRptDelegate, new object[] {
                        objUltimate}, this.onEndExportUltimateRptDelegate, this.onExportUltimateRptCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns a List of strings rather than a single string. It takes two filter objects, in
        /// this order.
        /// </summary>
        public System.Collections.Generic.List<string> GetFinancialReportName(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria) {
            return base.Channel.GetFinancialReportName(objFinanceFilterCriteria, objFinanceGridCriteria);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFinancialReportName(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFinancialReportName(objFinanceFilterCriteria, objFinanceGridCriteria, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<string> EndGetFinancialReportName(System.IAsyncResult result) {
            return base.Channel.EndGetFinancialReportName(result);
        }
        
        /// <summary>
        /// 0 objFinanceFilterCriteria, 1 objFinanceGridCriteria. The two slots hold different
        /// types, so swapping them throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetFinancialReportName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.FinanceFilterCriteria objFinanceFilterCriteria = ((Model.FinanceFilterCriteria)(inValues[0]));
            Model.FinancialGridFilter objFinanceGridCriteria = ((Model.FinancialGridFilter)(inValues[1]));
            return this.BeginGetFinancialReportName(objFinanceFilterCriteria, objFinanceGridCriteria, callback, asyncState);
        }
        
        /// <summary>
        /// The whole list travels as element 0 of the results array, not one element per string.
        /// </summary>
        private object[] OnEndGetFinancialReportName(System.IAsyncResult result) {
            System.Collections.Generic.List<string> retVal = this.EndGetFinancialReportName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFinancialReportNameCompleted(object state) {
            if ((this.GetFinancialReportNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetFinancialReportNameCompleted(this, new GetFinancialReportNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFinancialReportNameAsync(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria) {
            this.GetFinancialReportNameAsync(objFinanceFilterCriteria, objFinanceGridCriteria, null);
        }
        
        /// <summary>
        /// Returns at once, and the list arrives on GetFinancialReportNameCompleted.
        /// </summary>
        public void GetFinancialReportNameAsync(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinanceGridCriteria, object userState) {
            if ((this.onBeginGetFinancialReportNameDelegate == null)) {
                this.onBeginGetFinancialReportNameDelegate = new BeginOperationDelegate(this.OnBeginGetFinancialReportName);
            }
            if ((this.onEndGetFinancialReportNameDelegate == null)) {
                this.onEndGetFinancialReportNameDelegate = new EndOperationDelegate(this.OnEndGetFinancialReportName);
            }
            if ((this.onGetFinancialReportNameCompletedDelegate == null)) {
                this.onGetFinancialReportNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFinancialReportNameCompleted);
            }
            base.InvokeAsync(this.onBeginGetFinancialReportNameDelegate, new object[] {
                        objFinanceFilterCriteria,
                        objFinanceGridCriteria}, this.onEndGetFinancialReportNameDelegate, this.onGetFinancialReportNameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes the same two filter types, in the same order, as GetFinancialReportName, but
        /// returns a single string.
        /// </summary>
        public string ExportFinancialReport(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter) {
            return base.Channel.ExportFinancialReport(objFinanceFilterCriteria, objFinancialGridFilter);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExportFinancialReport(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportFinancialReport(objFinanceFilterCriteria, objFinancialGridFilter, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndExportFinancialReport(System.IAsyncResult result) {
            return base.Channel.EndExportFinancialReport(result);
        }
        
        /// <summary>
        /// 0 objFinanceFilterCriteria, 1 objFinancialGridFilter.
        /// </summary>
        private System.IAsyncResult OnBeginExportFinancialReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.FinanceFilterCriteria objFinanceFilterCriteria = ((Model.FinanceFilterCriteria)(inValues[0]));
            Model.FinancialGridFilter objFinancialGridFilter = ((Model.FinancialGridFilter)(inValues[1]));
            return this.BeginExportFinancialReport(objFinanceFilterCriteria, objFinancialGridFilter, callback, asyncState);
        }
        
        private object[] OnEndExportFinancialReport(System.IAsyncResult result) {
            string retVal = this.EndExportFinancialReport(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExportFinancialReportCompleted(object state) {
            if ((this.ExportFinancialReportCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExportFinancialReportCompleted(this, new ExportFinancialReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportFinancialReportAsync(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter) {
            this.ExportFinancialReportAsync(objFinanceFilterCriteria, objFinancialGridFilter, null);
        }
        
        /// <summary>
        /// Returns at once, and the string result arrives on ExportFinancialReportCompleted.
        /// </summary>
        public void ExportFinancialReportAsync(Model.FinanceFilterCriteria objFinanceFilterCriteria, Model.FinancialGridFilter objFinancialGridFilter, object userState) {
            if ((this.onBeginExportFinancialReportDelegate == null)) {
                this.onBeginExportFinancialReportDelegate = new BeginOperationDelegate(this.OnBeginExportFinancialReport);
            }
            if ((this.onEndExportFinancialReportDelegate == null)) {
                this.onEndExportFinancialReportDelegate = new EndOperationDelegate(this.OnEndExportFinancialReport);
            }
            if ((this.onExportFinancialReportCompletedDelegate == null)) {
                this.onExportFinancialReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportFinancialReportCompleted);
            }
            base.InvokeAsync(this.onBeginExportFinancialReportDelegate, new object[] {
                        objFinanceFilterCriteria,
                        objFinancialGridFilter}, this.onEndExportFinancialReportDelegate, this.onExportFinancialReportCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns a Model.clsZipFile and also fills p_OutputType through an out parameter. The out
        /// parameter comes first, before the eleven inputs.
        /// </summary>
        public Model.clsZipFile getDosSaudaregister(out string p_OutputType, int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage) {
            return base.Channel.getDosSaudaregister(out p_OutputType, tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, tcExchBooktyp, tcTrnsactionType, tnFileType, tncopies, tcfilename, OptionType, tnZeroBrokerage);
        }
        
        /// <summary>
        /// Begin takes only the eleven inputs. p_OutputType is produced only by
        /// EndgetDosSaudaregister.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDosSaudaregister(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDosSaudaregister(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, tcExchBooktyp, tcTrnsactionType, tnFileType, tncopies, tcfilename, OptionType, tnZeroBrokerage, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult that BegingetDosSaudaregister returned. It fills p_OutputType and
        /// returns the Model.clsZipFile.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndgetDosSaudaregister(out string p_OutputType, System.IAsyncResult result) {
            return base.Channel.EndgetDosSaudaregister(out p_OutputType, result);
        }
        
        /// <summary>
        /// Index order: 0 tnAngleselection, 1 tcCashsettlementfilter, 2 tcFosettlementfilter, 3
        /// tdTransactiondate, 4 tcExchBooktyp, 5 tcTrnsactionType, 6 tnFileType, 7 tncopies, 8
        /// tcfilename, 9 OptionType, 10 tnZeroBrokerage. The ints at 0, 6, 7 and 10 can trade
        /// places without any cast error.
        /// </summary>
        private System.IAsyncResult OnBegingetDosSaudaregister(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int tnAngleselection = ((int)(inValues[0]));
            string tcCashsettlementfilter = ((string)(inValues[1]));
            string tcFosettlementfilter = ((string)(inValues[2]));
            System.DateTime tdTransactiondate = ((System.DateTime)(inValues[3]));
            string tcExchBooktyp = ((string)(inValues[4]));
            string tcTrnsactionType = ((string)(inValues[5]));
            int tnFileType = ((int)(inValues[6]));
            int tncopies = ((int)(inValues[7]));
            string tcfilename = ((string)(inValues[8]));
            string OptionType = ((string)(inValues[9]));
            int tnZeroBrokerage = ((int)(inValues[10]));
            return this.BegingetDosSaudaregister(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, tcExchBooktyp, tcTrnsactionType, tnFileType, tncopies, tcfilename, OptionType, tnZeroBrokerage, callback, asyncState);
        }
        
        private object[] OnEndgetDosSaudaregister(System.IAsyncResult result) {
            // Starts at the string default, null, and EndgetDosSaudaregister overwrites it.
            string p_OutputType = this.GetDefaultValueForInitialization<string>();
            Model.clsZipFile retVal = this.EndgetDosSaudaregister(out p_OutputType, result);
            // Results order: 0 p_OutputType, 1 the Model.clsZipFile.
            // getDosSaudaregisterCompletedEventArgs receives this array as Results, so reordering
            // it changes what its readers find at each index.
            return new object[] {
                    p_OutputType,
                    retVal};
        }
        
        private void OngetDosSaudaregisterCompleted(object state) {
            if ((this.getDosSaudaregisterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getDosSaudaregisterCompleted(this, new getDosSaudaregisterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// The async form has no out parameter. p_OutputType comes back inside the results of
        /// getDosSaudaregisterCompleted.
        /// </summary>
        public void getDosSaudaregisterAsync(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage) {
            this.getDosSaudaregisterAsync(tnAngleselection, tcCashsettlementfilter, tcFosettlementfilter, tdTransactiondate, tcExchBooktyp, tcTrnsactionType, tnFileType, tncopies, tcfilename, OptionType, tnZeroBrokerage, null);
        }
        
        public void getDosSaudaregisterAsync(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, System.DateTime tdTransactiondate, string tcExchBooktyp, string tcTrnsactionType, int tnFileType, int tncopies, string tcfilename, string OptionType, int tnZeroBrokerage, object userState) {
            if ((this.onBegingetDosSaudaregisterDelegate == null)) {
                this.onBegingetDosSaudaregisterDelegate = new BeginOperationDelegate(this.OnBegingetDosSaudaregister);
            }
            if ((this.onEndgetDosSaudaregisterDelegate == null)) {
                this.onEndgetDosSaudaregisterDelegate = new EndOperationDelegate(this.OnEndgetDosSaudaregister);
            }
            if ((this.ongetDosSaudaregisterCompletedDelegate == null)) {
                this.ongetDosSaudaregisterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDosSaudaregisterCompleted);
            }
            // Eleven values in the order OnBegingetDosSaudaregister reads them. The out parameter
            // is not part of the array.
            base.InvokeAsync(this.onBegingetDosSaudaregisterDelegate, new object[] {
                        tnAngleselection,
                        tcCashsettlementfilter,
                        tcFosettlementfilter,
                        tdTransactiondate,
                        tcExchBooktyp,
                        tcTrnsactionType,
                        tnFileType,
                        tncopies,
                        tcfilename,
                        OptionType,
                        tnZeroBrokerage}, this.onEndgetDosSaudaregisterDelegate, this.ongetDosSaudaregisterCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Three arguments. tnReportOutput is typed string.
        /// </summary>
        public string GetCashSegmentReport(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, string tnReportOutput) {
            return base.Channel.GetCashSegmentReport(objCashSegmentFilterCriteria, _listParam, tnReportOutput);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCashSegmentReport(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, string tnReportOutput, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCashSegmentReport(objCashSegmentFilterCriteria, _listParam, tnReportOutput, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetCashSegmentReport(System.IAsyncResult result) {
            return base.Channel.EndGetCashSegmentReport(result);
        }
        
        /// <summary>
        /// 0 objCashSegmentFilterCriteria, 1 _listParam, 2 tnReportOutput. All three slots hold
        /// different types, so any swap throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetCashSegmentReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria = ((Model.CashSegmentClientEntitySC)(inValues[0]));
            Model.CashSegListParam _listParam = ((Model.CashSegListParam)(inValues[1]));
            string tnReportOutput = ((string)(inValues[2]));
            return this.BeginGetCashSegmentReport(objCashSegmentFilterCriteria, _listParam, tnReportOutput, callback, asyncState);
        }
        
        private object[] OnEndGetCashSegmentReport(System.IAsyncResult result) {
            string retVal = this.EndGetCashSegmentReport(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCashSegmentReportCompleted(object state) {
            if ((this.GetCashSegmentReportCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCashSegmentReportCompleted(this, new GetCashSegmentReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCashSegmentReportAsync(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, string tnReportOutput) {
            this.GetCashSegmentReportAsync(objCashSegmentFilterCriteria, _listParam, tnReportOutput, null);
        }
        
        /// <summary>
        /// Returns at once, and the string result arrives on GetCashSegmentReportCompleted.
        /// </summary>
        public void GetCashSegmentReportAsync(Model.CashSegmentClientEntitySC objCashSegmentFilterCriteria, Model.CashSegListParam _listParam, string tnReportOutput, object userState) {
            if ((this.onBeginGetCashSegmentReportDelegate == null)) {
                this.onBeginGetCashSegmentReportDelegate = new BeginOperationDelegate(this.OnBeginGetCashSegmentReport);
            }
            if ((this.onEndGetCashSegmentReportDelegate == null)) {
                this.onEndGetCashSegmentReportDelegate = new EndOperationDelegate(this.OnEndGetCashSegmentReport);
            }
            if ((this.onGetCashSegmentReportCompletedDelegate == null)) {
                this.onGetCashSegmentReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCashSegmentReportCompleted);
            }
            base.InvokeAsync(this.onBeginGetCashSegmentReportDelegate, new object[] {
                        objCashSegmentFilterCriteria,
                        _listParam,
                        tnReportOutput}, this.onEndGetCashSegmentReportDelegate, this.onGetCashSegmentReportCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Thirty positional arguments: twelve ints, thirteen strings, three DateTimes and two
        /// bools. The order is the same in the synchronous, Begin and Async forms.
        /// </summary>
        public string getCashSegmentDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tnReportOutType, bool chkIncludeCharges, int tnExcludeOptionsbf) {
            return base.Channel.getCashSegmentDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tnReportOutType, chkIncludeCharges, tnExcludeOptionsbf);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCashSegmentDetails(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tnReportOutType, bool chkIncludeCharges, int tnExcludeOptionsbf, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCashSegmentDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tnReportOutType, chkIncludeCharges, tnExcludeOptionsbf, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndgetCashSegmentDetails(System.IAsyncResult result) {
            return base.Channel.EndgetCashSegmentDetails(result);
        }
        
        /// <summary>
        /// Type by index: ints at 0, 2, 4, 5, 8, 9, 10, 14, 19, 20, 26 and 29; strings at 1, 3, 11,
        /// 12, 13, 15, 16, 18, 22, 23, 24, 25 and 27; DateTime at 6, 7 and 21; bool at 17 and 28.
        /// Moving a value to a slot of another type throws InvalidCastException on the first call.
        /// Moving it within the same type raises no error and only sends wrong values, for example
        /// tdEnddate at 7 traded with tdMarketdate at 21.
        /// </summary>
        private System.IAsyncResult OnBegingetCashSegmentDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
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
            string tcMainstring = ((string)(inValues[12]));
            string tcSubstring = ((string)(inValues[13]));
            int tnIgnoreexchange = ((int)(inValues[14]));
            string tchavingfilter = ((string)(inValues[15]));
            string tcTransactiontype = ((string)(inValues[16]));
            // This is the first bool slot; the other is 28. Both are unboxed, so a null here
            // throws NullReferenceException.
            bool tlIgnorebroughtforward = ((bool)(inValues[17]));
            string tcClientfilter = ((string)(inValues[18]));
            int tnIgnoreExtra = ((int)(inValues[19]));
            int tnMarkethistory = ((int)(inValues[20]));
            System.DateTime tdMarketdate = ((System.DateTime)(inValues[21]));
            string tcFirmFilter = ((string)(inValues[22]));
            string tcProductfilter = ((string)(inValues[23]));
            string tcScripFilter = ((string)(inValues[24]));
            string OptType = ((string)(inValues[25]));
            int EntireClients = ((int)(inValues[26]));
            string tnReportOutType = ((string)(inValues[27]));
            bool chkIncludeCharges = ((bool)(inValues[28]));
            int tnExcludeOptionsbf = ((int)(inValues[29]));
            return this.BegingetCashSegmentDetails(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tnReportOutType, chkIncludeCharges, tnExcludeOptionsbf, callback, asyncState);
        }
        
        /// <summary>
        /// Only a string comes back, at index 0 of the results.
        /// </summary>
        private object[] OnEndgetCashSegmentDetails(System.IAsyncResult result) {
            string retVal = this.EndgetCashSegmentDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetCashSegmentDetailsCompleted(object state) {
            if ((this.getCashSegmentDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getCashSegmentDetailsCompleted(this, new getCashSegmentDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getCashSegmentDetailsAsync(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tnReportOutType, bool chkIncludeCharges, int tnExcludeOptionsbf) {
            this.getCashSegmentDetailsAsync(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode, tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward, tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, tcProductfilter, tcScripFilter, OptType, EntireClients, tnReportOutType, chkIncludeCharges, tnExcludeOptionsbf, null);
        }
        
        /// <summary>
        /// Returns at once. The string result arrives on getCashSegmentDetailsCompleted, with
        /// userState as e.UserState.
        /// </summary>
        public void getCashSegmentDetailsAsync(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, System.DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptType, int EntireClients, string tnReportOutType, bool chkIncludeCharges, int tnExcludeOptionsbf, object userState) {
            if ((this.onBegingetCashSegmentDetailsDelegate == null)) {
                this.onBegingetCashSegmentDetailsDelegate = new BeginOperationDelegate(this.OnBegingetCashSegmentDetails);
            }
            if ((this.onEndgetCashSegmentDetailsDelegate == null)) {
                this.onEndgetCashSegmentDetailsDelegate = new EndOperationDelegate(this.OnEndgetCashSegmentDetails);
            }
            if ((this.ongetCashSegmentDetailsCompletedDelegate == null)) {
                this.ongetCashSegmentDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCashSegmentDetailsCompleted);
            }
            // Keep these thirty values in exactly the order OnBegingetCashSegmentDetails reads
            // them.
            base.InvokeAsync(this.onBegingetCashSegmentDetailsDelegate, new object[] {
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
                        tnReportOutType,
                        chkIncludeCharges,
                        tnExcludeOptionsbf}, this.onEndgetCashSegmentDetailsDelegate, this.ongetCashSegmentDetailsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes the three arguments of GetCashSegmentReport in the same order, then IncludeCharges
        /// and tnExcludeOptionsbf.
        /// </summary>
        public string ExportNetPositionRpt(Model.CashSegmentClientEntitySC objGlobalReport, Model.CashSegListParam _listParam, string tnReportOutput, bool IncludeCharges, int tnExcludeOptionsbf) {
            return base.Channel.ExportNetPositionRpt(objGlobalReport, _listParam, tnReportOutput, IncludeCharges, tnExcludeOptionsbf);
        }
        
        /// <summary>
        /// EndExportNetPositionRpt needs the IAsyncResult that this call returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExportNetPositionRpt(Model.CashSegmentClientEntitySC objGlobalReport, Model.CashSegListParam _listParam, string tnReportOutput, bool IncludeCharges, int tnExcludeOptionsbf, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportNetPositionRpt(objGlobalReport, _listParam, tnReportOutput, IncludeCharges, tnExcludeOptionsbf, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndExportNetPositionRpt(System.IAsyncResult result) {
            return base.Channel.EndExportNetPositionRpt(result);
        }
        
        /// <summary>
        /// Takes no arguments and returns a Model.clsZipFile, blocking until the reply arrives.
        /// </summary>
        public Model.clsZipFile FOGetExchList() {
            return base.Channel.FOGetExchList();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFOGetExchList(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFOGetExchList(callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult that BeginFOGetExchList returned. It rethrows any failure of the
        /// call here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Model.clsZipFile EndFOGetExchList(System.IAsyncResult result) {
            return base.Channel.EndFOGetExchList(result);
        }
    }
}
