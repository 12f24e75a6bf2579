using ProtoBuf;

namespace Model
{
    /// <summary>
    /// A row of the shortage-delivery grid (QueryData/SettlementwiseDetails/ShortageDeliveryScreen):
    /// one member per grid column, as the screen's column list names them (text columns as
    /// string, N as int, N2/N3 as double).
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ShortageDeliveryGrid
    {
        /// <summary>
        /// ImplicitFields.AllPublic numbers these members by their names in alphabetical order, not
        /// by their order here. Adding or renaming a member renumbers every member that sorts after
        /// it, so both ends of the wire must change together.
        /// </summary>
        public string ExchangeCode { get; set; }
        public string BookType { get; set; }
        /// <summary>
        /// Settlement is text here, an int in TransactionEntity and a double in modClientBillZoom.
        /// Convert the values before matching rows across these types.
        /// </summary>
        public string Settlement { get; set; }
        public string ScripCode { get; set; }
        public string ScripName { get; set; }
        public string Isincode { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        /// <summary>
        /// ProductCode is the only int column, so a fractional product code cannot be carried.
        /// </summary>
        public int ProductCode { get; set; }
        public string LAS { get; set; }
        public double DelQty { get; set; }
        public double Delivery { get; set; }
        public double InwardP { get; set; }
        public double InwardD { get; set; }
        public double InwardTotal { get; set; }
        public double OutwardP { get; set; }
        public double OutwardD { get; set; }
        public double OutwardTotal { get; set; }
        public double Mismatch { get; set; }
        public string Family { get; set; }
        public string BranchCode { get; set; }
        public string SubFamily { get; set; }
        public string DealerCode { get; set; }
        public string TeamLeader { get; set; }
        public string IntroducerCode { get; set; }
        public string RelationshipCode { get; set; }
        public string Mobile { get; set; }
        public string SendSMS { get; set; }
        public string Indicator { get; set; }
        public string STDNo { get; set; }
        public string Tel1 { get; set; }
        public string Tel2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        /// <summary>
        /// Value is a string, unlike the double amounts NMARKETRATE and NMARKETVALUE below. It is
        /// shown as it was set and must be parsed before any sum.
        /// </summary>
        public string Value { get; set; }
        public string BuySell { get; set; }
        public string POA { get; set; }
        public string SMSMsg { get; set; }
        public string CTERMCODE { get; set; }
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
        public string CDEMATGRADE { get; set; }
        public double NACTINWARD { get; set; }
        public double NACTOUTWARD { get; set; }
        public double NMARKETRATE { get; set; }
        public double NMARKETVALUE { get; set; }
    }
}
