using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Numbered implicitly by name order. JORDER and CASHBANKTYPE are doubles, so whole numbers
    /// arrive as doubles.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CashrepaZoom : ModelBase<CashrepaZoom>
    {
        public string CBOOWNCODE { get; set; }
        public string CBNAME { get; set; }
        public string CBPOS { get; set; }
        public double CBDEBIT { get; set; }
        public double CBCREDIT { get; set; }
        public string BANKNAME { get; set; }
        public string BANKACCOUNTNUMBER { get; set; }
        public string CHEQUE { get; set; }
        public string NARRATION1 { get; set; }
        public string NARRATION2 { get; set; }
        public string NARRATION3 { get; set; }
        public string NARRATION4 { get; set; }
        public double JORDER { get; set; }
        public double CASHBANKTYPE { get; set; }
    }
}
