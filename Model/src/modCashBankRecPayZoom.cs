using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modCashBankRecPayZoom : ModelBase<modCashBankRecPayZoom>
    {
        /// <summary>
        /// CBDATE is a DateTime and CBAMOUNT a double. The display parameters hold the same kinds
        /// of values as text.
        /// </summary>
        public DateTime CBDATE { get; set; }
        public string CBNUMBER { get; set; }
        public string BRANCHCODE { get; set; }
        public string EXCHANGE { get; set; }
        public string CBOOWNCODE { get; set; }
        public string CBANKNAME { get; set; }
        public double CBAMOUNT { get; set; }
        public string CHEQUE { get; set; }
    }
}
