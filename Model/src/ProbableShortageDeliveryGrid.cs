/*
 * Holds one flat record of client, scrip, hierarchy and quantity columns as public
 * auto-properties, with no behaviour of its own. The protobuf-net attribute makes every public
 * property part of the serialized message, so the class works as a wire contract as well as a
 * plain data holder. Codes sit beside matching name columns, and the quantities are separate
 * stored values that nothing here computes from one another.
 */
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// ImplicitFields.AllPublic has protobuf-net serialize every public property and number the
    /// tags by sorting member names alphabetically. Adding, removing or renaming a public property
    /// can therefore shift the tags of other members, and data written before the change would no
    /// longer line up; for example, a new name that sorts ahead of all existing ones moves each
    /// existing member's tag up by one.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ProbableShortageDeliveryGrid
    {
        /// <summary>
        /// String columns default to null, and nothing in the class fills or checks them.
        /// </summary>
        public string CCLIENTCODE { get; set; }
        public string CSCRIPCODE { get; set; }
        public string CEXCHCODE { get; set; }
        public string CBOOKTYPE { get; set; }
        /// <summary>
        /// The nullable int and double members can be null, which protobuf-net leaves out of the
        /// message, so a reader sees null rather than zero for a missing value.
        /// </summary>
        public int? NSETTLEMENT { get; set; }
        public string CSCRIPNAME { get; set; }
        public string CISINCODE { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CTERMCODE { get; set; }
        public string CFAMILY { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CSUBFAMILY { get; set; }
        public string CDEALERCODE { get; set; }
        public string CTEAMLEADER { get; set; }
        public string CINTRODUCERCODE { get; set; }
        public string CRELATIONSHIPCODE { get; set; }
        public string CMOBILE { get; set; }
        public string CSENDSMS { get; set; }
        public string CINDICATOR { get; set; }
        public int? NVALUE { get; set; }
        public string CSTDNO { get; set; }
        public string CTEL1 { get; set; }
        public string CTEL2 { get; set; }
        public string CCITY { get; set; }
        public string CSTATE { get; set; }
        public int? NPRODUCTCODE { get; set; }
        public string CBUYSELL { get; set; }
        public double? NSOLDQTY { get; set; }
        public double? NSHORTQTY { get; set; }
        public string CPOWEROFATTORNEY { get; set; }
        public double? NSUMSHORTQTY { get; set; }
        public double? NRUNSHORTQTY { get; set; }
        public double? NBENQTY { get; set; }
        public double? NBENALLOCATEQTY { get; set; }
        public double? NPOAQTY { get; set; }
        public double? NPOAALLOCATEQTY { get; set; }
        public double? NPAYOUTQTY { get; set; }
        public double? NPAYOUTALLOCQTY { get; set; }
        public double? NMARGINQTY { get; set; }
        public double? NMARGINALLOCQTY { get; set; }
        /// <summary>
        /// Unlike the nullable quantities above, these four are plain doubles: they start at 0 and
        /// cannot hold null, so an unset value and a real zero look the same.
        /// </summary>
        public double nNbfcPoaqty { get; set; }
        public double nNbfcPoaAllocateqty { get; set; }
        public double nPledgeqty { get; set; }
        public double nUnpledgeqty { get; set; }
        public string CSMSMESSAGE { get; set; }
        public double? NFINALSHORTAGE { get; set; }
        /// <summary>
        /// Non-nullable flag that defaults to false; because it is public, it is serialized along
        /// with the data columns.
        /// </summary>
        public bool GridExpand { get; set; }
        public string CPOADPCODEID { get; set; }
        public string CROCODE { get; set; }
        public string CRONAME { get; set; }
        public string CZOCODE { get; set; }
        public string CZONAME { get; set; }
        public string CBRANCHNAME { get; set; }
        public string Cfamilyname { get; set; }
        public string Csubfamilyname { get; set; }
        public string Cdealername { get; set; }
        public string Cteamleadername { get; set; }
        public string Cintroducername { get; set; }
        public string Crelationshipname { get; set; }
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
