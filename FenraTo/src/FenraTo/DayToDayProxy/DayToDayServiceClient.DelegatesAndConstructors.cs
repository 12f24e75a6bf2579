namespace FenraTo.DayToDayProxy {
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginFillBeneficaryChargesDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndFillBeneficaryChargesDelegate;
        private System.Threading.SendOrPostCallback onFillBeneficaryChargesCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginBookTypeCodeDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndBookTypeCodeDelegate;
        private System.Threading.SendOrPostCallback onBookTypeCodeCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginFillBranchBeneficaryChargesDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndFillBranchBeneficaryChargesDelegate;
        private System.Threading.SendOrPostCallback onFillBranchBeneficaryChargesCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetSettlementmasterDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetSettlementmasterDelegate;
        private System.Threading.SendOrPostCallback ongetSettlementmasterCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginNoDeliveryInfoDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndNoDeliveryInfoDelegate;
        private System.Threading.SendOrPostCallback onNoDeliveryInfoCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginUpdateDelMarkingDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndUpdateDelMarkingDelegate;
        private System.Threading.SendOrPostCallback onUpdateDelMarkingCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetBranchListDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetBranchListDelegate;
        private System.Threading.SendOrPostCallback ongetBranchListCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetClientListDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetClientListDelegate;
        private System.Threading.SendOrPostCallback ongetClientListCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetClientDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetClientDelegate;
        private System.Threading.SendOrPostCallback ongetClientCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetDPCodesDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetDPCodesDelegate;
        private System.Threading.SendOrPostCallback ongetDPCodesCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetDeliveryRequestDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetDeliveryRequestDelegate;
        private System.Threading.SendOrPostCallback ongetDeliveryRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginGetBankAccountDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndGetBankAccountDelegate;
        private System.Threading.SendOrPostCallback onGetBankAccountCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginGetReceiptRequestDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndGetReceiptRequestDelegate;
        private System.Threading.SendOrPostCallback onGetReceiptRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginGetClientReceiptRequestDetailsDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndGetClientReceiptRequestDetailsDelegate;
        private System.Threading.SendOrPostCallback onGetClientReceiptRequestDetailsCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginGetReceiptRequestInitialDataDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndGetReceiptRequestInitialDataDelegate;
        private System.Threading.SendOrPostCallback onGetReceiptRequestInitialDataCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginSetReceiptRequestDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndSetReceiptRequestDelegate;
        private System.Threading.SendOrPostCallback onSetReceiptRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginUpdateStatusDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndUpdateStatusDelegate;
        private System.Threading.SendOrPostCallback onUpdateStatusCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetImageDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetImageDelegate;
        private System.Threading.SendOrPostCallback ongetImageCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginInsertUpdateDeliveryRequestDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndInsertUpdateDeliveryRequestDelegate;
        private System.Threading.SendOrPostCallback onInsertUpdateDeliveryRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetCCMClientListDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetCCMClientListDelegate;
        private System.Threading.SendOrPostCallback ongetCCMClientListCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetProfileAddSearchDetailsDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetProfileAddSearchDetailsDelegate;
        private System.Threading.SendOrPostCallback ongetProfileAddSearchDetailsCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetClientAddStatusDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetClientAddStatusDelegate;
        private System.Threading.SendOrPostCallback ongetClientAddStatusCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetccmClientDetailViewDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetccmClientDetailViewDelegate;
        private System.Threading.SendOrPostCallback ongetccmClientDetailViewCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetAddCountryStateAddProofDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetAddCountryStateAddProofDelegate;
        private System.Threading.SendOrPostCallback ongetAddCountryStateAddProofCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetUccServReqDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetUccServReqDelegate;
        private System.Threading.SendOrPostCallback ongetUccServReqCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginBankMastDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndBankMastDelegate;
        private System.Threading.SendOrPostCallback onBankMastCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginLedgBalCheckDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndLedgBalCheckDelegate;
        private System.Threading.SendOrPostCallback onLedgBalCheckCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginDPBenCheckDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndDPBenCheckDelegate;
        private System.Threading.SendOrPostCallback onDPBenCheckCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginGetBankDetailsDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndGetBankDetailsDelegate;
        private System.Threading.SendOrPostCallback onGetBankDetailsCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginSaveRecordDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndSaveRecordDelegate;
        private System.Threading.SendOrPostCallback onSaveRecordCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginSendEmailDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndSendEmailDelegate;
        private System.Threading.SendOrPostCallback onSendEmailCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginProfileMastDPIDDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndProfileMastDPIDDelegate;
        private System.Threading.SendOrPostCallback onProfileMastDPIDCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginProfileRejectionReasonDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndProfileRejectionReasonDelegate;
        private System.Threading.SendOrPostCallback onProfileRejectionReasonCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginLDDispatchDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndLDDispatchDelegate;
        private System.Threading.SendOrPostCallback onLDDispatchCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginRelationSelfActiveCheckDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndRelationSelfActiveCheckDelegate;
        private System.Threading.SendOrPostCallback onRelationSelfActiveCheckCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginEmailMonileDuplicateDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndEmailMonileDuplicateDelegate;
        private System.Threading.SendOrPostCallback onEmailMonileDuplicateCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetUploadedDocDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetUploadedDocDelegate;
        private System.Threading.SendOrPostCallback ongetUploadedDocCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginGetDocDetailsDataDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndGetDocDetailsDataDelegate;
        private System.Threading.SendOrPostCallback onGetDocDetailsDataCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginGetFormTypeDetailsDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndGetFormTypeDetailsDelegate;
        private System.Threading.SendOrPostCallback onGetFormTypeDetailsCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginGetAnnualIncomecomboDetailsDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndGetAnnualIncomecomboDetailsDelegate;
        private System.Threading.SendOrPostCallback onGetAnnualIncomecomboDetailsCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetDuplicatePANNoDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetDuplicatePANNoDelegate;
        private System.Threading.SendOrPostCallback ongetDuplicatePANNoCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetServiceBrGSTNoDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetServiceBrGSTNoDelegate;
        private System.Threading.SendOrPostCallback ongetServiceBrGSTNoCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetPaymentRequestDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetPaymentRequestDelegate;
        private System.Threading.SendOrPostCallback ongetPaymentRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginSetPaymentRequestDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndSetPaymentRequestDelegate;
        private System.Threading.SendOrPostCallback onSetPaymentRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginLDClientDebarredDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndLDClientDebarredDelegate;
        private System.Threading.SendOrPostCallback onLDClientDebarredCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginLDGridDataDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndLDGridDataDelegate;
        private System.Threading.SendOrPostCallback onLDGridDataCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginLDUpdateQueryDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndLDUpdateQueryDelegate;
        private System.Threading.SendOrPostCallback onLDUpdateQueryCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetCompanyListDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetCompanyListDelegate;
        private System.Threading.SendOrPostCallback ongetCompanyListCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBegingetCustodialTradesPOARequestDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndgetCustodialTradesPOARequestDelegate;
        private System.Threading.SendOrPostCallback ongetCustodialTradesPOARequestCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginsetCustodialTradesPOARequestDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndsetCustodialTradesPOARequestDelegate;
        private System.Threading.SendOrPostCallback onsetCustodialTradesPOARequestCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginOfferForSellExportDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndOfferForSellExportDelegate;
        private System.Threading.SendOrPostCallback onOfferForSellExportCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginsetOfferForSaleRequestDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndsetOfferForSaleRequestDelegate;
        private System.Threading.SendOrPostCallback onsetOfferForSaleRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.BeginOperationDelegate onBeginGetExchangeListDelegate;
        private System.ServiceModel.ClientBase<DayToDayService>.EndOperationDelegate onEndGetExchangeListDelegate;
        private System.Threading.SendOrPostCallback onGetExchangeListCompletedDelegate;
        public event System.EventHandler<FillBeneficaryChargesCompletedEventArgs> FillBeneficaryChargesCompleted;
        public event System.EventHandler<BookTypeCodeCompletedEventArgs> BookTypeCodeCompleted;
        public event System.EventHandler<FillBranchBeneficaryChargesCompletedEventArgs> FillBranchBeneficaryChargesCompleted;
        public event System.EventHandler<getSettlementmasterCompletedEventArgs> getSettlementmasterCompleted;
        public event System.EventHandler<NoDeliveryInfoCompletedEventArgs> NoDeliveryInfoCompleted;
        public event System.EventHandler<UpdateDelMarkingCompletedEventArgs> UpdateDelMarkingCompleted;

        public DayToDayServiceClient() {
        }

        public DayToDayServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public DayToDayServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public DayToDayServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public DayToDayServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
    }
}
