using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PayReqCliBank : ModelBase<PayReqCliBank>
    {
        /// <summary>
        /// ClearBalance is int here but double in PaymentRequestEntity. Copying across needs an
        /// explicit cast, which drops the fraction: 1500.75 becomes 1500.
        /// </summary>
        public int ClearBalance { get; set; }
        public int? Token { get; set; }
        public DateTime? RequestedDate { get; set; }
        public DateTime? ApprovedDate { get; set; }
        public string AcceptedMode { get; set; }
        public string Clientcode { get; set; }
        public string ClientName { get; set; }
        /// <summary>
        /// Token and the dates are nullable; FinYear is not, so an unset year reads 0.
        /// </summary>
        public int FinYear { get; set; }
        public double ReceivedAmt { get; set; }
        public string Remark { get; set; }
        public string Status { get; set; }
        public string UserID { get; set; }
        public string BankCode { get; set; }
        public string BankName { get; set; }
        public string PaymentMode { get; set; }
        public string BankAccountNumber { get; set; }
        public string IFSCCode { get; set; }
        public string PanNumber { get; set; }
        public string VoucherNumber { get; set; }
        public string RealizationStatus { get; set; }
        public string Entrydoneat { get; set; }
        public double AcceptedAmount { get; set; }
        public string ApprovedBy { get; set; }
        public string BranchCode { get; set; }
        public double LedgerBal { get; set; }
        public double MaxPayout { get; set; }
    }
}
