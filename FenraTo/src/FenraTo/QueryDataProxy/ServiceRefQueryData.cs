namespace FenraTo.QueryDataProxy {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ST_DES_POS", Namespace="http://schemas.datacontract.org/2004/07/NestGDataAccess.DosFile")]
    [System.SerializableAttribute()]
    public partial class ST_DES_POS : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_REC_TPEfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_SESS_TAGfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_SESS_PERDfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_TRD_SEGfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_TM_POSfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_TRM_IDfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_PRO_CLIFIN_IDfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_CP_CODE_POSfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_CM_INDUS_POSfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_CM_SESS_CTDYfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_CM_INSTR_TPEfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_CM_SCTYKEY_SEC_IDfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_INTREST_RATE_FLAGfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_DP_ID_BENfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_CM_BP_ID_CDfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_CM_BP_TYPEfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_BP_QTY_DEBR_POSfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_BP_QTY_CR_POSfield;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_RESERV1field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DES_RESERV2field;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_REC_TPE {
            get {
                return this.DES_REC_TPEfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_REC_TPEfield, value) != true)) {
                    this.DES_REC_TPEfield = value;
                    this.RaisePropertyChanged("DES_REC_TPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_SESS_TAG {
            get {
                return this.DES_SESS_TAGfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_SESS_TAGfield, value) != true)) {
                    this.DES_SESS_TAGfield = value;
                    this.RaisePropertyChanged("DES_SESS_TAG");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_SESS_PERD {
            get {
                return this.DES_SESS_PERDfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_SESS_PERDfield, value) != true)) {
                    this.DES_SESS_PERDfield = value;
                    this.RaisePropertyChanged("DES_SESS_PERD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_TRD_SEG {
            get {
                return this.DES_TRD_SEGfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_TRD_SEGfield, value) != true)) {
                    this.DES_TRD_SEGfield = value;
                    this.RaisePropertyChanged("DES_TRD_SEG");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_TM_POS {
            get {
                return this.DES_TM_POSfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_TM_POSfield, value) != true)) {
                    this.DES_TM_POSfield = value;
                    this.RaisePropertyChanged("DES_TM_POS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_TRM_ID {
            get {
                return this.DES_TRM_IDfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_TRM_IDfield, value) != true)) {
                    this.DES_TRM_IDfield = value;
                    this.RaisePropertyChanged("DES_TRM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_PRO_CLIFIN_ID {
            get {
                return this.DES_PRO_CLIFIN_IDfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_PRO_CLIFIN_IDfield, value) != true)) {
                    this.DES_PRO_CLIFIN_IDfield = value;
                    this.RaisePropertyChanged("DES_PRO_CLIFIN_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_CP_CODE_POS {
            get {
                return this.DES_CP_CODE_POSfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_CP_CODE_POSfield, value) != true)) {
                    this.DES_CP_CODE_POSfield = value;
                    this.RaisePropertyChanged("DES_CP_CODE_POS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_CM_INDUS_POS {
            get {
                return this.DES_CM_INDUS_POSfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_CM_INDUS_POSfield, value) != true)) {
                    this.DES_CM_INDUS_POSfield = value;
                    this.RaisePropertyChanged("DES_CM_INDUS_POS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_CM_SESS_CTDY {
            get {
                return this.DES_CM_SESS_CTDYfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_CM_SESS_CTDYfield, value) != true)) {
                    this.DES_CM_SESS_CTDYfield = value;
                    this.RaisePropertyChanged("DES_CM_SESS_CTDY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_CM_INSTR_TPE {
            get {
                return this.DES_CM_INSTR_TPEfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_CM_INSTR_TPEfield, value) != true)) {
                    this.DES_CM_INSTR_TPEfield = value;
                    this.RaisePropertyChanged("DES_CM_INSTR_TPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_CM_SCTYKEY_SEC_ID {
            get {
                return this.DES_CM_SCTYKEY_SEC_IDfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_CM_SCTYKEY_SEC_IDfield, value) != true)) {
                    this.DES_CM_SCTYKEY_SEC_IDfield = value;
                    this.RaisePropertyChanged("DES_CM_SCTYKEY_SEC_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_INTREST_RATE_FLAG {
            get {
                return this.DES_INTREST_RATE_FLAGfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_INTREST_RATE_FLAGfield, value) != true)) {
                    this.DES_INTREST_RATE_FLAGfield = value;
                    this.RaisePropertyChanged("DES_INTREST_RATE_FLAG");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_DP_ID_BEN {
            get {
                return this.DES_DP_ID_BENfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_DP_ID_BENfield, value) != true)) {
                    this.DES_DP_ID_BENfield = value;
                    this.RaisePropertyChanged("DES_DP_ID_BEN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_CM_BP_ID_CD {
            get {
                return this.DES_CM_BP_ID_CDfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_CM_BP_ID_CDfield, value) != true)) {
                    this.DES_CM_BP_ID_CDfield = value;
                    this.RaisePropertyChanged("DES_CM_BP_ID_CD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_CM_BP_TYPE {
            get {
                return this.DES_CM_BP_TYPEfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_CM_BP_TYPEfield, value) != true)) {
                    this.DES_CM_BP_TYPEfield = value;
                    this.RaisePropertyChanged("DES_CM_BP_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_BP_QTY_DEBR_POS {
            get {
                return this.DES_BP_QTY_DEBR_POSfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_BP_QTY_DEBR_POSfield, value) != true)) {
                    this.DES_BP_QTY_DEBR_POSfield = value;
                    this.RaisePropertyChanged("DES_BP_QTY_DEBR_POS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_BP_QTY_CR_POS {
            get {
                return this.DES_BP_QTY_CR_POSfield;
            }
            set {
                if ((object.ReferenceEquals(this.DES_BP_QTY_CR_POSfield, value) != true)) {
                    this.DES_BP_QTY_CR_POSfield = value;
                    this.RaisePropertyChanged("DES_BP_QTY_CR_POS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_RESERV1 {
            get {
                return this.DES_RESERV1field;
            }
            set {
                if ((object.ReferenceEquals(this.DES_RESERV1field, value) != true)) {
                    this.DES_RESERV1field = value;
                    this.RaisePropertyChanged("DES_RESERV1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DES_RESERV2 {
            get {
                return this.DES_RESERV2field;
            }
            set {
                if ((object.ReferenceEquals(this.DES_RESERV2field, value) != true)) {
                    this.DES_RESERV2field = value;
                    this.RaisePropertyChanged("DES_RESERV2");
                }
            }
        }
    }
}


namespace FenraTo.QueryDataProxy
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FenraTo.QueryDataProxy.QueryDataService")]
    public interface QueryDataService
    {
		
		// CODEGEN: Generating message contract since the operation getGeneralUltimateStatusDetails is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QueryDataService/getGeneralUltimateStatusDetails", ReplyAction="http://tempuri.org/QueryDataService/getGeneralUltimateStatusDetailsResponse")]
        System.Threading.Tasks.Task<FenraTo.QueryDataProxy.getGeneralUltimateStatusDetailsResponse> getGeneralUltimateStatusDetailsAsync(FenraTo.QueryDataProxy.getGeneralUltimateStatusDetailsRequest request);
        
        // CODEGEN: Generating message contract since the operation getNetFinalDelivery is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QueryDataService/getNetFinalDelivery", ReplyAction="http://tempuri.org/QueryDataService/getNetFinalDeliveryResponse")]
        System.Threading.Tasks.Task<FenraTo.QueryDataProxy.getNetFinalDeliveryResponse> getNetFinalDeliveryAsync(FenraTo.QueryDataProxy.getNetFinalDeliveryRequest request);
        
        // CODEGEN: Generating message contract since the operation getNetFinalClientList is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QueryDataService/getNetFinalClientList", ReplyAction="http://tempuri.org/QueryDataService/getNetFinalClientListResponse")]
        System.Threading.Tasks.Task<FenraTo.QueryDataProxy.getNetFinalClientListResponse> getNetFinalClientListAsync(FenraTo.QueryDataProxy.getNetFinalClientListRequest request);
        
        // CODEGEN: Generating message contract since the operation getUltimateDosFile is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QueryDataService/getUltimateDosFile", ReplyAction="http://tempuri.org/QueryDataService/getUltimateDosFileResponse")]
        System.Threading.Tasks.Task<FenraTo.QueryDataProxy.getUltimateDosFileResponse> getUltimateDosFileAsync(FenraTo.QueryDataProxy.getUltimateDosFileRequest request);
        
        // CODEGEN: Generating message contract since the operation GetUltimateReportAllClient is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QueryDataService/GetUltimateReportAllClient", ReplyAction="http://tempuri.org/QueryDataService/GetUltimateReportAllClientResponse")]
        System.Threading.Tasks.Task<FenraTo.QueryDataProxy.GetUltimateReportAllClientResponse> GetUltimateReportAllClientAsync(FenraTo.QueryDataProxy.GetUltimateReportAllClientRequest request);
        
        // CODEGEN: Generating message contract since the operation getStockLimitDetails is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QueryDataService/getStockLimitDetails", ReplyAction="http://tempuri.org/QueryDataService/getStockLimitDetailsResponse")]
        System.Threading.Tasks.Task<FenraTo.QueryDataProxy.getStockLimitDetailsResponse> getStockLimitDetailsAsync(FenraTo.QueryDataProxy.getStockLimitDetailsRequest request);
        
        // CODEGEN: Generating message contract since the operation getSettlementDetails is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QueryDataService/getSettlementDetails", ReplyAction="http://tempuri.org/QueryDataService/getSettlementDetailsResponse")]
        System.Threading.Tasks.Task<FenraTo.QueryDataProxy.getSettlementDetailsResponse> getSettlementDetailsAsync(FenraTo.QueryDataProxy.getSettlementDetailsRequest request);
        
        // CODEGEN: Generating message contract since the operation getShortageDelivery is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QueryDataService/getShortageDelivery", ReplyAction="http://tempuri.org/QueryDataService/getShortageDeliveryResponse")]
        System.Threading.Tasks.Task<FenraTo.QueryDataProxy.getShortageDeliveryResponse> getShortageDeliveryAsync(FenraTo.QueryDataProxy.getShortageDeliveryRequest request);
    }
}


namespace FenraTo.QueryDataProxy
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class QueryDataServiceClient : System.ServiceModel.ClientBase<FenraTo.QueryDataProxy.QueryDataService>, FenraTo.QueryDataProxy.QueryDataService
    {
        
        private BeginOperationDelegate onBegingetGeneralUltimateStatusDetailsDelegate;
        
        private EndOperationDelegate onEndgetGeneralUltimateStatusDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetGeneralUltimateStatusDetailsCompletedDelegate;
        
        private BeginOperationDelegate onBegingetNetFinalDeliveryDelegate;
        
        private EndOperationDelegate onEndgetNetFinalDeliveryDelegate;
        
        private System.Threading.SendOrPostCallback ongetNetFinalDeliveryCompletedDelegate;
        
        private BeginOperationDelegate onBegingetNetFinalClientListDelegate;
        
        private EndOperationDelegate onEndgetNetFinalClientListDelegate;
        
        private System.Threading.SendOrPostCallback ongetNetFinalClientListCompletedDelegate;
        
        private BeginOperationDelegate onBegingetUltimateDosFileDelegate;
        
        private EndOperationDelegate onEndgetUltimateDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetUltimateDosFileCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetUltimateReportAllClientDelegate;
        
        private EndOperationDelegate onEndGetUltimateReportAllClientDelegate;
        
        private System.Threading.SendOrPostCallback onGetUltimateReportAllClientCompletedDelegate;
        
        private BeginOperationDelegate onBegingetStockLimitDetailsDelegate;
        
        private EndOperationDelegate onEndgetStockLimitDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetStockLimitDetailsCompletedDelegate;
        
        private BeginOperationDelegate onBegingetSettlementDetailsDelegate;
        
        private EndOperationDelegate onEndgetSettlementDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetSettlementDetailsCompletedDelegate;
        
        private BeginOperationDelegate onBegingetShortageDeliveryDelegate;
        
        private EndOperationDelegate onEndgetShortageDeliveryDelegate;
        
        private System.Threading.SendOrPostCallback ongetShortageDeliveryCompletedDelegate;
        
        private BeginOperationDelegate onBegingetShortDeliveryDosFileDelegate;
        
        private EndOperationDelegate onEndgetShortDeliveryDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetShortDeliveryDosFileCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetShortageReportNameDelegate;
        
        private EndOperationDelegate onEndGetShortageReportNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetShortageReportNameCompletedDelegate;
        
        private BeginOperationDelegate onBegingetTransactionsDelegate;
        
        private EndOperationDelegate onEndgetTransactionsDelegate;
        
        private System.Threading.SendOrPostCallback ongetTransactionsCompletedDelegate;
        
        private BeginOperationDelegate onBegingetTransactionDosFileDelegate;
        
        private EndOperationDelegate onEndgetTransactionDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetTransactionDosFileCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetTxnReportNameDelegate;
        
        private EndOperationDelegate onEndGetTxnReportNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetTxnReportNameCompletedDelegate;
        
        private BeginOperationDelegate onBegingetClientListDelegate;
        
        private EndOperationDelegate onEndgetClientListDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientListCompletedDelegate;
        
        private BeginOperationDelegate onBegingetClientDtlsDelegate;
        
        private EndOperationDelegate onEndgetClientDtlsDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientDtlsCompletedDelegate;
        
        private BeginOperationDelegate onBegingetNotionalProfitLossDelegate;
        
        private EndOperationDelegate onEndgetNotionalProfitLossDelegate;
        
        private System.Threading.SendOrPostCallback ongetNotionalProfitLossCompletedDelegate;
        
        private BeginOperationDelegate onBegingetNotionalProfitLossDosFileDelegate;
        
        private EndOperationDelegate onEndgetNotionalProfitLossDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetNotionalProfitLossDosFileCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetNotionalAllClientDtlsDelegate;
        
        private EndOperationDelegate onEndGetNotionalAllClientDtlsDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotionalAllClientDtlsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetSubBrokStatementAllClientsDelegate;
        
        private EndOperationDelegate onEndGetSubBrokStatementAllClientsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSubBrokStatementAllClientsCompletedDelegate;
        
        private BeginOperationDelegate onBeginSendEmailDelegate;
        
        private EndOperationDelegate onEndSendEmailDelegate;
        
        private System.Threading.SendOrPostCallback onSendEmailCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetNotionalReportNameDelegate;
        
        private EndOperationDelegate onEndGetNotionalReportNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotionalReportNameCompletedDelegate;
        
        private BeginOperationDelegate onBeginBillSummaryDelegate;
        
        private EndOperationDelegate onEndBillSummaryDelegate;
        
        private System.Threading.SendOrPostCallback onBillSummaryCompletedDelegate;
        
        private BeginOperationDelegate onBeginDosBillSumFileCreationDelegate;
        
        private EndOperationDelegate onEndDosBillSumFileCreationDelegate;
        
        private System.Threading.SendOrPostCallback onDosBillSumFileCreationCompletedDelegate;
        
        private BeginOperationDelegate onBegingetBrokergeDetailsDelegate;
        
        private EndOperationDelegate onEndgetBrokergeDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetBrokergeDetailsCompletedDelegate;
        
        private BeginOperationDelegate onBegingetBrokerageDelegate;
        
        private EndOperationDelegate onEndgetBrokerageDelegate;
        
        private System.Threading.SendOrPostCallback ongetBrokerageCompletedDelegate;
        
        private BeginOperationDelegate onBegingetDosFileDelegate;
        
        private EndOperationDelegate onEndgetDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetDosFileCompletedDelegate;
        
        private BeginOperationDelegate onBegingetCompanylisttableDelegate;
        
        private EndOperationDelegate onEndgetCompanylisttableDelegate;
        
        private System.Threading.SendOrPostCallback ongetCompanylisttableCompletedDelegate;
        
        private BeginOperationDelegate onBegingetClientlisttableDelegate;
        
        private EndOperationDelegate onEndgetClientlisttableDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientlisttableCompletedDelegate;
        
        private BeginOperationDelegate onBegingetCashSegmentCumulDelegate;
        
        private EndOperationDelegate onEndgetCashSegmentCumulDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashSegmentCumulCompletedDelegate;
        
        private BeginOperationDelegate onBegingetCashSegmentDetailsDelegate;
        
        private EndOperationDelegate onEndgetCashSegmentDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashSegmentDetailsCompletedDelegate;
        
        private BeginOperationDelegate onBegingetCashPlustTransactionDelegate;
        
        private EndOperationDelegate onEndgetCashPlustTransactionDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashPlustTransactionCompletedDelegate;
        
        private BeginOperationDelegate onBegingetCashSegClientListDelegate;
        
        private EndOperationDelegate onEndgetCashSegClientListDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashSegClientListCompletedDelegate;
        
        private BeginOperationDelegate onBegingetGlobalNetPostionDosReportDelegate;
        
        private EndOperationDelegate onEndgetGlobalNetPostionDosReportDelegate;
        
        private System.Threading.SendOrPostCallback ongetGlobalNetPostionDosReportCompletedDelegate;
        
        private BeginOperationDelegate onBegingetCashSegmentDosReportDelegate;
        
        private EndOperationDelegate onEndgetCashSegmentDosReportDelegate;
        
        private System.Threading.SendOrPostCallback ongetCashSegmentDosReportCompletedDelegate;
        
        private BeginOperationDelegate onBegingetClientSpanMarginDelegate;
        
        private EndOperationDelegate onEndgetClientSpanMarginDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientSpanMarginCompletedDelegate;
        
        private BeginOperationDelegate onBegingetClientSpanClientListDelegate;
        
        private EndOperationDelegate onEndgetClientSpanClientListDelegate;
        
        private System.Threading.SendOrPostCallback ongetClientSpanClientListCompletedDelegate;
        
        private BeginOperationDelegate onBegingetSpanMarginDosFileDelegate;
        
        private EndOperationDelegate onEndgetSpanMarginDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetSpanMarginDosFileCompletedDelegate;
        
        private BeginOperationDelegate onBegingetSettleDtlsDelegate;
        
        private EndOperationDelegate onEndgetSettleDtlsDelegate;
        
        private System.Threading.SendOrPostCallback ongetSettleDtlsCompletedDelegate;
        
        private BeginOperationDelegate onBegingetGlobalDelSharesDematDelegate;
        
        private EndOperationDelegate onEndgetGlobalDelSharesDematDelegate;
        
        private System.Threading.SendOrPostCallback ongetGlobalDelSharesDematCompletedDelegate;
        
        private BeginOperationDelegate onBegingetGlobalDelSharesClListDelegate;
        
        private EndOperationDelegate onEndgetGlobalDelSharesClListDelegate;
        
        private System.Threading.SendOrPostCallback ongetGlobalDelSharesClListCompletedDelegate;
        
        private BeginOperationDelegate onBegingetSettleDateDelegate;
        
        private EndOperationDelegate onEndgetSettleDateDelegate;
        
        private System.Threading.SendOrPostCallback ongetSettleDateCompletedDelegate;
        
        private BeginOperationDelegate onBegingetDematClientLstDelegate;
        
        private EndOperationDelegate onEndgetDematClientLstDelegate;
        
        private System.Threading.SendOrPostCallback ongetDematClientLstCompletedDelegate;
        
        private BeginOperationDelegate onBegingetDematpluspledgeholdingDelegate;
        
        private EndOperationDelegate onEndgetDematpluspledgeholdingDelegate;
        
        private System.Threading.SendOrPostCallback ongetDematpluspledgeholdingCompletedDelegate;
        
        private BeginOperationDelegate onBegingetShareIODematDosFileDelegate;
        
        private EndOperationDelegate onEndgetShareIODematDosFileDelegate;
        
        private System.Threading.SendOrPostCallback ongetShareIODematDosFileCompletedDelegate;
        
        private BeginOperationDelegate onBegingetDerBillBreakupDelegate;
        
        private EndOperationDelegate onEndgetDerBillBreakupDelegate;
        
        private System.Threading.SendOrPostCallback ongetDerBillBreakupCompletedDelegate;
        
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
        
        public event System.EventHandler<getGeneralUltimateStatusDetailsCompletedEventArgs> getGeneralUltimateStatusDetailsCompleted;
        
        public event System.EventHandler<getNetFinalDeliveryCompletedEventArgs> getNetFinalDeliveryCompleted;
        
        public event System.EventHandler<getNetFinalClientListCompletedEventArgs> getNetFinalClientListCompleted;
        
        public event System.EventHandler<getUltimateDosFileCompletedEventArgs> getUltimateDosFileCompleted;
        
        public event System.EventHandler<GetUltimateReportAllClientCompletedEventArgs> GetUltimateReportAllClientCompleted;
        
        public event System.EventHandler<getStockLimitDetailsCompletedEventArgs> getStockLimitDetailsCompleted;
        
        public event System.EventHandler<getSettlementDetailsCompletedEventArgs> getSettlementDetailsCompleted;
        
        public event System.EventHandler<getShortageDeliveryCompletedEventArgs> getShortageDeliveryCompleted;
    }
}
