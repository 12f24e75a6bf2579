using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Field numbers are implicit: protobuf-net numbers the public members declared here in
    /// alphabetical order of name. Adding, removing or renaming any property shifts the numbers of
    /// those after it, so both ends must change together.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CashTransactionSegSC : ModelBase<CashTransactionSegSC>
    {
        public string CCLIENTCODE { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CTERMCODE { get; set; }
        public string CFAMILY { get; set; }
        public string CSUBBROKERNAME { get; set; }
        public string CSUBCODE { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CSUBFAMILY { get; set; }
        public string CDEALERCODE { get; set; }
        public string CTEAMLEADER { get; set; }
        public string CINTRODUCERCODE { get; set; }
        public string CRELATIONSHIPCODE { get; set; }
        public string CSCRIPCODE { get; set; }
        public int NPRODUCTCODE { get; set; }
        public int NMULTIPLIER { get; set; }
        public string CEXCHCODE { get; set; }
        public string CBOOKTYPE { get; set; }
        public string CBOOKTYPECODE { get; set; }
        public int NVALLAN { get; set; }
        /// <summary>
        /// DDTOFTRAN and EXPIRYDATE are nullable, so a row can go without a date. Every number here
        /// defaults to zero rather than null.
        /// </summary>
        public DateTime? DDTOFTRAN { get; set; }
        public double NSTRIKEPRICE { get; set; }
        public string OPTIONTYPE { get; set; }
        public string CSCRIPNAME { get; set; }
        public string CINSTRUTYP { get; set; }
        public double NBASEUNIT { get; set; }
        public string CUNITOFMEASUREMENT { get; set; }
        public string CUNITOFTRADING { get; set; }
        public double NTRADEABLELOT { get; set; }
        public double NPRICENUMERATOR { get; set; }
        /// <summary>
        /// The spelling NPRICDENOMINATOR is part of the contract. It fixes the member's place in
        /// the alphabetical numbering and its key in a Serialization.Client payload.
        /// </summary>
        public double NPRICDENOMINATOR { get; set; }
        public double NGENERALNUMERATOR { get; set; }
        public double NGENERALDENOMINATOR { get; set; }
        public DateTime? EXPIRYDATE { get; set; }
        public string COPERATION { get; set; }
        public double NFOPOSITION { get; set; }
        public double NQUANTITY { get; set; }
        public double NAMOUNT { get; set; }
        public double NMARKETRATE { get; set; }
        public double NFINALRATE { get; set; }
        public double NFUTTURNOVER { get; set; }
        public double NOPTTURNOVER { get; set; }
        public double NDERTURNOVER { get; set; }
        public double NBUYQUANTITY { get; set; }
        public double NSELLQUANTITY { get; set; }
        public double NTOTALQUANTITY { get; set; }
        public double NNETQUANTITY { get; set; }
        public double NSCRIPBUYVOLUME { get; set; }
        public double NSCRIPSELLVOLUME { get; set; }
        public double NSCRIPBUYAVERAGE { get; set; }
        public double NSCRIPSELLAVERAGE { get; set; }
        public double NSCRIPNETAVERAGE { get; set; }
        public double BROKERAGE { get; set; }
        public double NSUBBROK { get; set; }
        public double NCASHTURNOVER { get; set; }
        public string STERMINAL { get; set; }
        public string CSAUDATYPE { get; set; }
        public string CSPECIALIND { get; set; }
        public double NBROKPERCONTRACT { get; set; }
        public double NVALUEBROKERAGE { get; set; }
        public string CORDERNUMBER { get; set; }
        public string CTRADENUMBER { get; set; }
        public string CORDERTIME { get; set; }
        public string CTRADETIME { get; set; }
        public string CTRADINGMEMBERCODE { get; set; }
        public string CCTCLTERMINALID { get; set; }
        public string CCTCLORDERNUMBER { get; set; }
        public double TOTALBROK { get; set; }
        public double PSTOTAL { get; set; }
        public double BQUANTITY { get; set; }
        public string BUYSELL { get; set; }
        public double BNETRATE { get; set; }
        public double SQUANTITY { get; set; }
        public double SNETRATE { get; set; }
        public double BAMOUNT { get; set; }
        public double SAMOUNT { get; set; }
        public string COWNCODE { get; set; }
    }
}
