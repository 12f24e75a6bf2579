using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PaymentRequestEntity : ModelBase<PaymentRequestEntity>
    {
        public int? Token { get; set; }
        public string Clientcode { get; set; }
        public string ClientName { get; set; }
        public double MaxPayout { get; set; }
        public double LedgerBal { get; set; }
        public double ClearBalance { get; set; }
        public string PanNumber { get; set; }
        /// <summary>
        /// ReceivedAmt is nullable here but a plain double in PayReqCliBank, where null has no
        /// form. RequestedDate goes the other way.
        /// </summary>
        public double? ReceivedAmt { get; set; }
        public string BankAccountNumber { get; set; }
        public string PaymentMode { get; set; }
        public string IFSCCode { get; set; }
        public string Remark { get; set; }
        public string Status { get; set; }
        public string BankCode { get; set; }
        public string BankName { get; set; }
        public DateTime RequestedDate { get; set; }
        public string UserAction { get; set; }
    }
}
