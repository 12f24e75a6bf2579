using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modFinancialstatementzoom : ModelBase<modFinancialstatementzoom>
    {
        public DateTime DDTOFTRAN { get; set; }
        public string CVOUCHER { get; set; }
        /// <summary>
        /// The debit and credit amounts are nullable while NRUNNING is not. A null amount is
        /// absent, not zero.
        /// </summary>
        public double? NDAMOUNT { get; set; }
        public double? NCAMOUNT { get; set; }
        public double NRUNNING { get; set; }
        public string CDESCRIPT { get; set; }
        public string CEXCHANGE { get; set; }
        public string CBOOKTYPE { get; set; }
        public double NVALLAN { get; set; }
        public string CSPECIAL { get; set; }
        public string CCHEQUE { get; set; }
        public string CBANKCODE { get; set; }
        public int NBANKRECO { get; set; }
        public DateTime DTRANSACTIONDATE { get; set; }
        public string COMBVOURECO { get; set; }
        public string CCLIENTCODE { get; set; }
        /// <summary>
        /// NPRODUCTCODE is a double here but an int in TransactionEntity.
        /// </summary>
        public double NPRODUCTCODE { get; set; }
        public string CDESCRIPT1 { get; set; }
        public string CDESCRIPT2 { get; set; }
        public string CDESCRIPT3 { get; set; }
        public string CDESCRIPT4 { get; set; }
        public double NDESCRIPTTYPE { get; set; }
    }
}
