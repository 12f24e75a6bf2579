/*
 * A plain holder of auto-properties with no logic, so each value is whatever the caller assigns,
 * and no quantity, rate or amount is computed or checked against another here.
 */
using System;
namespace Model
{
    public class ClientPledgeRegister
    {
        public string CPLEDGEECODE { set; get; }
        public string CPLEDGEENAME { set; get; }
        public long NFUNDINGALLOWED { set; get; }
        public string CAGREENMENTNUMBER { set; get; }
        /// <summary>
        /// DCLOSUREDATE is a non-nullable DateTime, so an unset value reads as DateTime.MinValue,
        /// not null.
        /// </summary>
        public DateTime DCLOSUREDATE { set; get; }
        public string CPLEDGEDPCODE { set; get; }
        public string CPLEDGEDPID { set; get; }
        public string CSCRIPCODE { set; get; }
        public string CISINCODE { set; get; }
        public string CSCRIPNAME { set; get; }
        /// <summary>
        /// The quantities are double while NFUNDINGALLOWED is long, so fractional quantities can be
        /// stored.
        /// </summary>
        public double NPLEDGEQTY { set; get; }
        public double NUNPLEDGEQTY { set; get; }
        public string CBENDPCODE { set; get; }
        public string CBENDPID { set; get; }
        public double nMarketrate { get; set; }
        public double nPledgeAmount { get; set; }
        public double nUnPledgeAmount { get; set; }
        public string CSYMBOL { get; set; }
        public string CCLIENTCODE { set; get; }
        public string CCLIENTNAME { set; get; }
        public string BRCODE { get; set; }
    }

}
