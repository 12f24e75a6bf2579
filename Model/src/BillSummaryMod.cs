using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Tags follow alphabetical member order across all these fields, so inserting or renaming any
    /// property renumbers the ones after it. Old serialized data then lands in the wrong fields.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class BillSummaryMod : ModelBase<BillSummaryMod>
    {
        public string CCLIENTCODE { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CEXCHCODE { get; set; }
        public string CBOOKTYPE { get; set; }
        public string BOOKTYPECODE { get; set; }
        public int NSETTLEMENT { get; set; }
        public string CFAMILYCODE { get; set; }
        public string CTERMCODE { get; set; }
        public string CSUBFAMILY { get; set; }
        public string CDEALERCODE { get; set; }
        public string CTEAMLEADER { get; set; }
        public string CINTRODUCERCODE { get; set; }
        public string CRELATIONSHIPCODE { get; set; }
        public string BILLNUMBER { get; set; }
        /// <summary>
        /// Money amounts and balances are double, so totals can carry binary rounding.
        /// </summary>
        public double BILLDAMOUNT { get; set; }
        public double BILLCAMOUNT { get; set; }
        public double DRMARGIN { get; set; }
        public double CRMARGIN { get; set; }
        /// <summary>
        /// BILLDATE and DSETTLEPAYDATE are non-nullable, so a missing date reads as
        /// default(DateTime).
        /// </summary>
        public DateTime BILLDATE { get; set; }
        public string BRCODE { get; set; }
        public int NPRODUCTCODE { get; set; }
        public string CMOBILE { get; set; }
        public int NISDNO { get; set; }
        public string CSTDNO { get; set; }
        public string CTELEPHONE1 { get; set; }
        public string CTELEPHONE2 { get; set; }
        public string CTELEPHONE3 { get; set; }
        public string CFAX { get; set; }
        public double NLEDBALANCE { get; set; }
        public string CSMSMESSAGE { get; set; }
        public DateTime DSETTLEPAYDATE { get; set; }
        public string CSENDSMS { get; set; }
        public string CINDICATOR { get; set; }
        public double NVALUE { get; set; }
        public double NFINVALUE { get; set; }
        /// <summary>
        /// The only bool in this class. An absent value reads as false.
        /// </summary>
        public bool StockExchange { get; set; }
        public string CREGIONCODE { get; set; }
        public string CREGIONNAME { get; set; }
        public string CZONALCODE { get; set; }
        public string CZONALNAME { get; set; }
        public string CBRANCHNAME { get; set; }
        public string CFAMILYNAME { get; set; }
        public string CSUBFAMILYNAME { get; set; }
        public string CDEALERNAME { get; set; }
        public string CTEAMLEADERNAME { get; set; }
        public string CINTRODUCERNAME { get; set; }
        public string CRELATIONSHIPNAME { get; set; }
        public string CNATIONALHEADCODE { get; set; }
        public string CNATIONALHEADNAME { get; set; }
        public string CREGIONALHEADCODE { get; set; }
        public string CREGIONALHEADNAME { get; set; }
        public string CREGIONALMANAGERCODE { get; set; }
        public string CREGIONALMANAGERNAME { get; set; }
        public string CAREAMANAGERCODE { get; set; }
        public string CAREAMANAGERNAME { get; set; }
        public string CBRANCHMANAGERCODE { get; set; }
        public string CBRANCHMANAGERNAME { get; set; }
        public string CCLUSTERHEADCODE { get; set; }
        public string CCLUSTERHEADNAME { get; set; }
        public string CTEAMMANAGERCODE { get; set; }
        public string CTEAMMANAGERNAME { get; set; }
    }
}
