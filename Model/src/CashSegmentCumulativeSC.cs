using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Tags follow alphabetical member order, so adding or renaming a property renumbers the ones
    /// after it and breaks data serialized earlier.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CashSegmentCumulativeSC : ModelBase<CashSegmentCumulativeSC>
    {
        public string CCLIENTCODE { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CSCRIPCODE { get; set; }
        public string CEXCHCODE { get; set; }
        public string CBOOKTYPE { get; set; }
        public string CBOOKTYPECODE { get; set; }
        public string CSCRIPNAME { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CDEALERCODE { get; set; }
        public string CFAMILYCODE { get; set; }
        public string CSUBCODE { get; set; }
        public int NSETTLEMENT { get; set; }
        /// <summary>
        /// The transaction date is required, but expiry and last-update dates are nullable, so null
        /// means no value.
        /// </summary>
        public DateTime DTRANSACTIONDATE { get; set; }
        public DateTime? EXPIRYDATE { get; set; }
        public string CTEAMLEADERCODE { get; set; }
        public string CINTRODUCERCODE { get; set; }
        public double NPURCHQTY { get; set; }
        public double NPURCHVALUE { get; set; }
        public double NSALESQTY { get; set; }
        public double NSALESVALUE { get; set; }
        public double NNETQTY { get; set; }
        public double NNETVALUE { get; set; }
        public double NPAVERAGE { get; set; }
        public double NSAVERAGE { get; set; }
        public double NPURCHAVG { get; set; }
        public double NSALESAVG { get; set; }
        public double NNETAVERAGE { get; set; }
        public double NMARKET { get; set; }
        public double NPRVCLOSEPRICE { get; set; }
        public double NHIGHPRICE { get; set; }
        public double NLOWPRICE { get; set; }
        public double NOPENPRICE { get; set; }
        public double NLOWERCIRCUITLIMIT { get; set; }
        public double NUPPERCIRCUITLIMIT { get; set; }
        /// <summary>
        /// Trade counts and volumes are double, not integers.
        /// </summary>
        public double NNOOFTRADES { get; set; }
        public double NVOLTRADEDTODAY { get; set; }
        public double NVOLQUANTITY { get; set; }
        public double NSTRIKEPRICE { get; set; }
        public string OPTIONTYPE { get; set; }
        /// <summary>
        /// The multiplier is the one integer among the prices and quantities.
        /// </summary>
        public int NMULTIPLIER { get; set; }
        public DateTime? DLASTUPDATEDATE { get; set; }
        public double N52WEEKLOW { get; set; }
        public double N52WEEKHIGH { get; set; }
        public double NMARKETVALUE { get; set; }
        public double NPROLOSS { get; set; }
    }
}
