/*
 * Holds one row of turnover data as a flat record of public properties: string codes and names for
 * a client and its hierarchy, double amounts for purchases, sales, volume and brokerage split by
 * segment, a serial number and an optional transaction date. It has no behavior, and protobuf-net
 * serializes every public property, so the shape of this class is also its wire format.
 */
using ProtoBuf;
using System;

namespace Model
{
    /// <summary>
    /// ImplicitFields.AllPublic makes protobuf-net number each public property by ordering the
    /// members by name, so adding, removing or renaming any property can shift other properties'
    /// numbers and make previously serialized data read into the wrong properties.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class getTurnOver
    {
        /// <summary>
        /// When a message lacks this value, it reads back as 0.
        /// </summary>
        public long SRNO { get; set; }
        public string OOWNCODE { get; set; }
        public string CLIENTCODE { get; set; }
        public string CLIENTNAME { get; set; }
        public string CROCODE { get; set; }
        public string CRONAME { get; set; }
        public string CZOCODE { get; set; }
        public string CZONAME { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CBRANCHNAME { get; set; }
        public string CFAMILYCODE { get; set; }
        public string CSUBGROUPCODE { get; set; }
        public string CTERMINALCODE { get; set; }
        public string CSUBCODE { get; set; }
        public string CSUBFAMILY { get; set; }
        public string CDEALERCODE { get; set; }
        public string CTEAMLEADERCODE { get; set; }
        public string CINTRODUCERCODE { get; set; }
        public string CRELATIONSHIPCODE { get; set; }
        public string CSCRIPCODE { get; set; }
        public string CSCRIPNAME { get; set; }
        public string CEXCHLEVEL { get; set; }
        public string CUCCCLIENTCATEGORY { get; set; }
        public string CCLIENTCATEGORY { get; set; }
        public string CSTATE { get; set; }
        /// <summary>
        /// These amounts are doubles, so sums over many rows can carry binary rounding, and an
        /// absent value reads back as 0, the same as a real zero.
        /// </summary>
        public double GROSSPURCH { get; set; }
        public double GROSSSALES { get; set; }
        public double TOTALVOL { get; set; }
        public double NETPSVALUE { get; set; }
        public double BROKERAGE { get; set; }
        public double VOLPER { get; set; }
        public double NETBROKERAGE { get; set; }
        public double NETVOLPER { get; set; }
        public double NTURNPIE { get; set; }
        public double NGROSSBRKPIE { get; set; }
        public double NNETBRKPIE { get; set; }
        public double NINCLBROK { get; set; }
        public double NREFUND { get; set; }
        /// <summary>
        /// The CASH and DER amounts here, and the N-prefixed CASH, FO, CUR and DER groups below,
        /// are stored on their own, and nothing in this class keeps them consistent with the
        /// combined totals above, so whoever fills a row must set each one.
        /// </summary>
        public double CASHGROSSPURCH { get; set; }
        public double DERGROSSPURCH { get; set; }
        public double CASHGROSSSALES { get; set; }
        public double DERGROSSSALES { get; set; }
        public double CASHTOTALVOL { get; set; }
        public double DERTOTALVOL { get; set; }
        public double CASHBROKERAGE { get; set; }
        public double DERBROKERAGE { get; set; }
        public double CASHVOLPER { get; set; }
        public double DERVOLPER { get; set; }
        public double CASHNETBROKERAGE { get; set; }
        public double CASHNETVOLPER { get; set; }
        public double DERNETBROKERAGE { get; set; }
        public double DERNETVOLPER { get; set; }
        public double NCASHINCLBROK { get; set; }
        public double NDERINCLBROK { get; set; }
        public double NCASHREFUND { get; set; }
        public double NDERREFUND { get; set; }
        public double NCASHBROKERAGE { get; set; }
        public double NCASHGROSSPURCH { get; set; }
        public double NCASHGROSSSALES { get; set; }
        public double NCASHNETPSVALUE { get; set; }
        public double NCASHTOTALVOL { get; set; }
        public double NFOBROKERAGE { get; set; }
        public double NFOGROSSPURCH { get; set; }
        public double NFOGROSSSALES { get; set; }
        public double NFONETPSVALUE { get; set; }
        public double NFOTOTALVOL { get; set; }
        public double NCURGROSSPURCH { get; set; }
        public double NDERGROSSPURCH { get; set; }
        public double NCURGROSSSALES { get; set; }
        public double NDERGROSSSALES { get; set; }
        public double NCURTOTALVOL { get; set; }
        public double NDERTOTALVOL { get; set; }
        public double NCURNETPSVALUE { get; set; }
        public double NDERNETPSVALUE { get; set; }
        public double NCURRBROKERAGE { get; set; }
        public double NDERBROKERAGE { get; set; }
        public string CFAMILYNAME { get; set; }
        public string CSUBFAMILYNAME { get; set; }
        public string CDEALERNAME { get; set; }
        public string CTEAMLEADERNAME { get; set; }
        public string CINTRODUCERNAME { get; set; }
        public string CRELATIONSHIPNAME { get; set; }
        /// <summary>
        /// Unlike the numeric amounts, this is typed as a string.
        /// </summary>
        public string NAGRICOMMODITY { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no transaction date, and a missing value reads back as
        /// null.
        /// </summary>
        public DateTime? DDATEOFTRAN { get; set; }
        /// <summary>
        /// These mixed-case names differ only in case from the upper-case name properties above,
        /// but C# treats them as separate properties, each with its own field number, so setting
        /// one leaves the other unchanged.
        /// </summary>
        public string Cfamilyname { get; set; }
        public string Csubfamilyname { get; set; }
        public string Cdealername { get; set; }
        public string Cteamleadername { get; set; }
        public string Cintroducername { get; set; }
        public string Crelationshipname { get; set; }
        /// <summary>
        /// The management chain is held as separate code and name strings, and nothing ties a code
        /// to its name, so both must be filled together.
        /// </summary>
        public string Cnationalheadcode { get; set; }
        public string Cnationalheadname { get; set; }
        public string Cregionalheadcode { get; set; }
        public string Cregionalheadname { get; set; }
        public string Cregionalmanagercode { get; set; }
        public string Cregionalmanagername { get; set; }
        public string Careamanagercode { get; set; }
        public string Careamanagername { get; set; }
        public string Cbranchmanagercode { get; set; }
        public string Cbranchmanagername { get; set; }
        public string Cclusterheadcode { get; set; }
        public string Cclusterheadname { get; set; }
        public string Cteammanagercode { get; set; }
        public string Cteammanagername { get; set; }
    }
}
