namespace FenraTo.QueryDataProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class QueryDataServiceClient : System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>, FenraTo.QueryDataProxy.QueryDataService {
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetGeneralUltimateStatusDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetGeneralUltimateStatusDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onget_stock_priceGeneralUltimateStatusDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetNetFinalDeliveryDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetNetFinalDeliveryDelegate;
        
        private System.Threading.SendOrPostCallback onget_NetFinalDeliveryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetNetFinalClientListDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetNetFinalClientListDelegate;
        
        private System.Threading.SendOrPostCallback onget_NetFinalClientListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetUltimateDosFileDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetUltimateDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetUltimateDosFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBeginGetUltimateReportAllClientDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndGetUltimateReportAllClientDelegate;
        
        private System.Threading.SendOrPostCallback onGetUltimateReportAllClientCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetStockLimitDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetStockLimitDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetStockLimitDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetSettlementDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetSettlementDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetSettlementDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetShortageDeliveryDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetShortageDeliveryDelegate;
        
        private System.Threading.SendOrPostCallback ongetShortageDeliveryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetShortDeliveryDosFileDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetShortDeliveryDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetShortDeliveryDosFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBeginGetShortageReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndGetShortageReportNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetShortageReportNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetTransactionsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetTransactionsDelegate;
        
        private System.Threading.SendOrPostCallback ongetTransactionsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetTransactionDosFileDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetTransactionDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetTransactionDosFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBeginGetTxnReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndGetTxnReportNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetTxnReportNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetClientListDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetClientListDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetClientDtlsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetClientDtlsDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientDtlsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetNotionalProfitLossDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetNotionalProfitLossDelegate;
        
        private System.Threading.SendOrPostCallback ongetNotionalProfitLossCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetNotionalProfitLossDosFileDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetNotionalProfitLossDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetNotionalProfitLossDosFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBeginGetNotionalAllClientDtlsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndGetNotionalAllClientDtlsDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotionalAllClientDtlsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBeginGetSubBrokStatementAllClientsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndGetSubBrokStatementAllClientsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSubBrokStatementAllClientsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBeginSendEmailDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndSendEmailDelegate;
        
        private System.Threading.SendOrPostCallback onSendEmailCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBeginGetNotionalReportNameDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndGetNotionalReportNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotionalReportNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBeginBillSummaryDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndBillSummaryDelegate;
        
        private System.Threading.SendOrPostCallback onBillSummaryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBeginDosBillSumFileCreationDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndDosBillSumFileCreationDelegate;
        
        private System.Threading.SendOrPostCallback onDosBillSumFileCreationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetBrokergeDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetBrokergeDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetBrokergeDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetBrokerageDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetBrokerageDelegate;
        
        private System.Threading.SendOrPostCallback ongetBrokerageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetDosFileDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetDosFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetCompanylisttableDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetCompanylisttableDelegate;
        
        private System.Threading.SendOrPostCallback ongetCompanylisttableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetClientlisttableDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetClientlisttableDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientlisttableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetCashSegmentCumulDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetCashSegmentCumulDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashSegmentCumulCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetCashSegmentDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetCashSegmentDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashSegmentDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetCashPlustTransactionDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetCashPlustTransactionDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashPlustTransactionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetCashSegClientListDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetCashSegClientListDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashSegClientListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetGlobalNetPostionDosReportDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetGlobalNetPostionDosReportDelegate;
        
        private System.Threading.SendOrPostCallback ongetGlobalNetPostionDosReportCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetCashSegmentDosReportDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetCashSegmentDosReportDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashSegmentDosReportCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetClientSpanMarginDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetClientSpanMarginDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientSpanMarginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetClientSpanClientListDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetClientSpanClientListDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientSpanClientListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetSpanMarginDosFileDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetSpanMarginDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetSpanMarginDosFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetSettleDtlsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetSettleDtlsDelegate;
        
        private System.Threading.SendOrPostCallback ongetSettleDtlsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetGlobalDelSharesDematDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetGlobalDelSharesDematDelegate;
        
        private System.Threading.SendOrPostCallback ongetGlobalDelSharesDematCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetGlobalDelSharesClListDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetGlobalDelSharesClListDelegate;
        
        private System.Threading.SendOrPostCallback onget_GlobalDelSharesClListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetSettleDateDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetSettleDateDelegate;
        
        private System.Threading.SendOrPostCallback onget_SettleDateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetDematClientLstDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetDematClientLstDelegate;
        
        private System.Threading.SendOrPostCallback onget_DematClientLstCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetDematpluspledgeholdingDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetDematpluspledgeholdingDelegate;
        
        private System.Threading.SendOrPostCallback onget_DematpluspledgeholdingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetShareIODematDosFileDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetShareIODematDosFileDelegate;
        
        private System.Threading.SendOrPostCallback onget_ShareIODematDOSFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetDerBillBreakupDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetDerBillBreakupDelegate;
        
        private System.Threading.SendOrPostCallback onget_DerBillBreakupCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBegingetCashSegmentCostBasisDetailsDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndgetCashSegmentCostBasisDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onget_CashSegmentCostBasisDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.BeginOperationDelegate onBeginGetManualSpanJVDetDelegate;
        
        private System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>.EndOperationDelegate onEndGetManualSpanJVDetDelegate;
        
        private System.Threading.SendOrPostCallback onGetManualSpanJVDetCompletedDelegate;
        
        public QueryDataServiceClient() {
        }
        
        public QueryDataServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public QueryDataServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public QueryDataServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public QueryDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// This event is raised when the getGeneralUltimateStatusDetails operation completes.
        /// </summary>
        public event System.EventHandler<getGeneralUltimateStatusDetailsCompletedEventArgs> getGeneralUltimateStatusDetailsCompleted;
        
        /// <summary>
        /// This event is raised when the getNetFinalDelivery operation completes.
        /// </summary>

        public event System.EventHandler<getNetFinalDeliveryCompletedEventArgs> getNetFinalDeliveryCompleted;

        /// <summary>
        /// This event is raised when the getNetFinalClientList operation completes.
        /// </summary>

        public event System.EventHandler<getNetFinalClientListCompletedEventArgs> getNetFinalClientListCompleted;

        /// <summary>
        /// This event is raised when the getUltimateDosFile operation completes.
        /// </summary>

        public event System.EventHandler<getUltimateDosFileCompletedEventArgs> getUltimateDosFileCompleted;

        /// <summary>
        /// This event is raised when the GetUltimateReportAllClient operation completes.
        /// </summary>

        public event System.EventHandler<GetUltimateReportAllClientCompletedEventArgs> GetUltimateReportAllClientCompleted;

        /// <summary>
        /// This event is raised when the getStockLimitDetails operation completes.
        /// </summary>

        public event System.EventHandler<getStockLimitDetailsCompletedEventArgs> getStockLimitDetailsCompleted;

        /// <summary>
        /// This event is raised when the getSettlementDetails operation completes.
        /// </summary>

        public event System.EventHandler<getSettlementDetailsCompletedEventArgs> getSettlementDetailsCompleted;

        /// <summary>
        /// This event is raised when the getShortageDelivery operation completes.
        /// </summary>

        public event System.EventHandler<getShortageDeliveryCompletedEventArgs> getShortageDeliveryCompleted;

        /// <summary>
        /// This event is raised when the getShortDeliveryDosFile operation completes.
        /// </summary>

        public event System.EventHandler<getShortDeliveryDosFileCompletedEventArgs> getShortDeliveryDosFileCompleted;

        /// <summary>
        /// This event is raised when the GetShortageReportName operation completes.
        /// </summary>

        public event System.EventHandler<GetShortageReportNameCompletedEventArgs> GetShortageReportNameCompleted;

        /// <summary>
        /// This event is raised when the getTransactions operation completes.
        /// </summary>
        public event System.EventHandler<getTransactionsCompletedEventArgs> getTransactionsCompleted;
        
        /// <summary>
        /// This event is raised when the getTransactionDosFile operation completes.
        /// </summary>
        public event System.EventHandler<getTransactionDosFileCompletedEventArgs> getTransactionDosFileCompleted;
        
        /// <summary>
        /// This event is raised when the GetTxnReportName operation completes.
        /// </summary>
        public event System.EventHandler<GetTxnReportNameCompletedEventArgs> GetTxnReportNameCompleted;
        
        /// <summary>
        /// This event is raised when the getClientList operation completes.
        /// </summary>
        public event System.EventHandler<getClientListCompletedEventArgs> getClientListCompleted;
        
        /// <summary>
        /// This event is raised when the getClientDtls operation completes.
        /// </summary>
        public event System.EventHandler<getClientDtlsCompletedEventArgs> getClientDtlsCompleted;
        
        /// <summary>
        /// This event is raised when the getNotionalProfitLoss operation completes.
        /// </summary>
        public event System.EventHandler<getNotionalProfitLossCompletedEventArgs> getNotionalProfitLossCompleted;
        
        /// <summary>
        /// This event is raised when the getNotionalProfitLossDosFile operation completes.
        /// </summary>
        public event System.EventHandler<getNotionalProfitLossDosFileCompletedEventArgs> getNotionalProfitLossDosFileCompleted;
        
        /// <summary>
        /// This event is raised when the GetNotionalAllClientDtls operation completes.
        /// </summary>
        public event System.EventHandler<GetNotionalAllClientDtlsCompletedEventArgs> GetNotionalAllClientDtlsCompleted;
        
        /// <summary>
        /// This event is raised when the GetSubBrokStatementAllClients operation completes.
        /// </summary>
        public event System.EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs> GetSubBrokStatementAllClientsCompleted;
        
        /// <summary>
        /// This event is raised when the SendEmail operation completes.
        /// </summary>
        public event System.EventHandler<SendEmailCompletedEventArgs> SendEmailCompleted;
        
        /// <summary>
        /// This event is raised when the GetNotionalReportName operation completes.
        /// </summary>
        public event System.EventHandler<GetNotionalReportNameCompletedEventArgs> GetNotionalReportNameCompleted;
        
        /// <summary>
        /// This event is raised when the BillSummary operation completes.
        /// </summary>
        public event System.EventHandler<BillSummaryCompletedEventArgs> BillSummaryCompleted;
        
        /// <summary>
        /// This event is raised when the DosBillSumFileCreation operation completes.
        /// </summary>
        public event System.EventHandler<DosBillSumFileCreationCompletedEventArgs> DosBillSumFileCreationCompleted;
        
        /// <summary>
        /// This event is raised when the getBrokergeDetails operation completes.
        /// </summary>
        public event System.EventHandler<getBrokergeDetailsCompletedEventArgs> getBrokergeDetailsCompleted;
        
        /// <summary>
        /// This event is raised when the getBrokerage operation completes.
        /// </summary>
        public event System.EventHandler<getBrokerageCompletedEventArgs> getBrokerageCompleted;
        
        /// <summary>
        /// This event is raised when the getDosFile operation completes.
        /// </summary>
        public event System.EventHandler<getDosFileCompletedEventArgs> getDosFileCompleted;
        
        /// <summary>
        /// This event is raised when the getCompanylisttable operation completes.
        /// </summary>
        public event System.EventHandler<getCompanylisttableCompletedEventArgs> getCompanylisttableCompleted;
        
        /// <summary>
        /// This event is raised when the getClientlisttable operation completes.
        /// </summary>
        public event System.EventHandler<getClientlisttableCompletedEventArgs> getClientlisttableCompleted;
        
        /// <summary>
        /// This event is raised when the getCashSegmentCumul operation completes.
        /// </summary>
        public event System.EventHandler<getCashSegmentCumulCompletedEventArgs> getCashSegmentCumulCompleted;
        
        /// <summary>
        /// This event is raised when the getCashSegmentDetails operation completes.
        /// </summary>
        public event System.EventHandler<getCashSegmentDetailsCompletedEventArgs> getCashSegmentDetailsCompleted;
        
        /// <summary>
        /// This event is raised when the getCashPlustTransaction operation completes.
        /// </summary>
        public event System.EventHandler<getCashPlustTransactionCompletedEventArgs> getCashPlustTransactionCompleted;
    }
}
