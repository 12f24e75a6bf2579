/*
 * Declares the completion events of a WCF client for the DayToDayService contract, one
 * EventHandler per listed operation, each typed with that operation's own completed-event
 * arguments. This part of the partial class holds only the declarations; subscribers attach
 * handlers here and read each call's outcome from the arguments passed to them.
 */
namespace FenraTo.DayToDayProxy {
    public partial class DayToDayServiceClient : System.ServiceModel.ClientBase<DayToDayService>, DayToDayService {
        
        /// <summary>
        /// As a field-like event, each stays null until a handler is attached, so code raising it
        /// must check for null first; handlers added with += run in the order they were added.
        /// </summary>
        public event System.EventHandler<getBranchListCompletedEventArgs> getBranchListCompleted;
        
        public event System.EventHandler<getClientListCompletedEventArgs> getClientListCompleted;
        
        public event System.EventHandler<getClientCompletedEventArgs> getClientCompleted;
        
        public event System.EventHandler<getDPCodesCompletedEventArgs> getDPCodesCompleted;
        
        public event System.EventHandler<getDeliveryRequestCompletedEventArgs> getDeliveryRequestCompleted;
        
        /// <summary>
        /// Letter case differs across these events (getX beside GetX), and C# names are
        /// case-sensitive, so subscribers must use the exact spelling declared.
        /// </summary>
        public event System.EventHandler<GetBankAccountCompletedEventArgs> GetBankAccountCompleted;
        
        public event System.EventHandler<GetReceiptRequestCompletedEventArgs> GetReceiptRequestCompleted;
        
        public event System.EventHandler<GetClientReceiptRequestDetailsCompletedEventArgs> GetClientReceiptRequestDetailsCompleted;
        
        public event System.EventHandler<GetReceiptRequestInitialDataCompletedEventArgs> GetReceiptRequestInitialDataCompleted;
        
        public event System.EventHandler<SetReceiptRequestCompletedEventArgs> SetReceiptRequestCompleted;
        
        /// <summary>
        /// This event uses the base AsyncCompletedEventArgs, which carries only Error, Cancelled
        /// and UserState, so handlers get no result value and should check Error before treating
        /// the update as done.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateStatusCompleted;
        
        public event System.EventHandler<getImageCompletedEventArgs> getImageCompleted;
        
        public event System.EventHandler<InsertUpdateDeliveryRequestCompletedEventArgs> InsertUpdateDeliveryRequestCompleted;
        
        public event System.EventHandler<getCCMClientListCompletedEventArgs> getCCMClientListCompleted;
        
        public event System.EventHandler<getProfileAddSearchDetailsCompletedEventArgs> getProfileAddSearchDetailsCompleted;
        
        public event System.EventHandler<getClientAddStatusCompletedEventArgs> getClientAddStatusCompleted;
        
        public event System.EventHandler<getccmClientDetailViewCompletedEventArgs> getccmClientDetailViewCompleted;
        
        public event System.EventHandler<getAddCountryStateAddProofCompletedEventArgs> getAddCountryStateAddProofCompleted;
        
        public event System.EventHandler<getUccServReqCompletedEventArgs> getUccServReqCompleted;
        
        public event System.EventHandler<BankMastCompletedEventArgs> BankMastCompleted;
        
        public event System.EventHandler<LedgBalCheckCompletedEventArgs> LedgBalCheckCompleted;
        
        public event System.EventHandler<DPBenCheckCompletedEventArgs> DPBenCheckCompleted;
        
        public event System.EventHandler<GetBankDetailsCompletedEventArgs> GetBankDetailsCompleted;
        
        public event System.EventHandler<checkIncomedateCompletedEventArgs> checkIncomedateCompleted;
        
        /// <summary>
        /// A new operation's event follows the same pattern, declared with that operation's own
        /// completed-event arguments type.
        /// </summary>
        public event System.EventHandler<GetBankcodeVerificationCompletedEventArgs> GetBankcodeVerificationCompleted;
    }
}
