namespace FenraTo.DayToDayProxy {
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {    
        /// <summary>
        /// Occurs when the SaveRecord operation completes.
        /// </summary>
        public event System.EventHandler<SaveRecordCompletedEventArgs> SaveRecordCompleted;
        
        /// <summary>
        /// Occurs when the SendEmail operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendEmailCompleted;
        
        /// <summary>
        /// Occurs when the ProfileMastDPID operation completes.
        /// </summary>
        public event System.EventHandler<ProfileMastDPIDCompletedEventArgs> ProfileMastDPIDCompleted;
        
        /// <summary>
        /// Occurs when the ProfileRejectionReason operation completes.
        /// </summary>
        public event System.EventHandler<ProfileRejectionReasonCompletedEventArgs> ProfileRejectionReasonCompleted;
        
        /// <summary>
        /// Occurs when the LDDispatch operation completes.
        /// </summary>
        public event System.EventHandler<LDDispatchCompletedEventArgs> LDDispatchCompleted;
        
        /// <summary>
        /// Occurs when the RelationSelfActiveCheck operation completes.
        /// </summary>
        public event System.EventHandler<RelationSelfActiveCheckCompletedEventArgs> RelationSelfActiveCheckCompleted;
        
        /// <summary>
        /// Occurs when the EmailMonileDuplicate operation completes.
        /// </summary>
        public event System.EventHandler<EmailMonileDuplicateCompletedEventArgs> EmailMonileDuplicateCompleted;
        
        /// <summary>
        /// Occurs when the getUploadedDoc operation completes.
        /// </summary>
        public event System.EventHandler<getUploadedDocCompletedEventArgs> getUploadedDocCompleted;
        
        /// <summary>
        /// Occurs when the GetDocDetailsData operation completes.
        /// </summary>
        public event System.EventHandler<GetDocDetailsDataCompletedEventArgs> GetDocDetailsDataCompleted;
        
        /// <summary>
        /// Occurs when the GetFormTypeDetails operation completes.
        /// </summary>
        public event System.EventHandler<GetFormTypeDetailsCompletedEventArgs> GetFormTypeDetailsCompleted;
        
        /// <summary>
        /// Occurs when the GetAnnualIncomecomboDetails operation completes.
        /// </summary>
        public event System.EventHandler<GetAnnualIncomecomboDetailsCompletedEventArgs> GetAnnualIncomecomboDetailsCompleted;
        
        /// <summary>
        /// Occurs when the getDuplicatePANNo operation completes.
        /// </summary>
        public event System.EventHandler<getDuplicatePANNoCompletedEventArgs> getDuplicatePANNoCompleted;
        
        /// <summary>
        /// Occurs when the getServiceBrGSTNo operation completes.
        /// </summary>
        public event System.EventHandler<getServiceBrGSTNoCompletedEventArgs> getServiceBrGSTNoCompleted;
        
        /// <summary>
        /// Occurs when the getPaymentRequest operation completes.
        /// </summary>
        public event System.EventHandler<getPaymentRequestCompletedEventArgs> getPaymentRequestCompleted;
        
        /// <summary>
        /// Occurs when the SetPaymentRequest operation completes.
        /// </summary>
        public event System.EventHandler<SetPaymentRequestCompletedEventArgs> SetPaymentRequestCompleted;
        
        /// <summary>
        /// Occurs when the LDClientDebarred operation completes.
        /// </summary>
        public event System.EventHandler<LDClientDebarredCompletedEventArgs> LDClientDebarredCompleted;
        
        /// <summary>
        /// Occurs when the LDGridData operation completes.
        /// </summary>
        public event System.EventHandler<LDGridDataCompletedEventArgs> LDGridDataCompleted;
        
        /// <summary>
        /// Occurs when the LDUpdateQuery operation completes.
        /// </summary>
        public event System.EventHandler<LDUpdateQueryCompletedEventArgs> LDUpdateQueryCompleted;
        
        /// <summary>
        /// Occurs when the getCompanyList operation completes.
        /// </summary>
        public event System.EventHandler<getCompanyListCompletedEventArgs> getCompanyListCompleted;
        
        /// <summary>
        /// Occurs when the getCustodialTradesPOARequest operation completes.
        /// </summary>
        public event System.EventHandler<getCustodialTradesPOARequestCompletedEventArgs> getCustodialTradesPOARequestCompleted;
        
        /// <summary>
        /// Occurs when the setCustodialTradesPOARequest operation completes.
        /// </summary>
        public event System.EventHandler<setCustodialTradesPOARequestCompletedEventArgs> setCustodialTradesPOARequestCompleted;
        
        /// <summary>
        /// Occurs when the OfferForSellExport operation completes.
        /// </summary>
        public event System.EventHandler<OfferForSellExportCompletedEventArgs> OfferForSellExportCompleted;
        
        /// <summary>
        /// Occurs when the setOfferForSaleRequest operation completes.
        /// </summary>
        public event System.EventHandler<setOfferForSaleRequestCompletedEventArgs> setOfferForSaleRequestCompleted;
    }
}
