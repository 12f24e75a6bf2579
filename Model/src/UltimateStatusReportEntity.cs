/*
 * Holds one report row keyed by client and scrip codes, with every column, quantities included,
 * kept as a string.
 */
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Protobuf tags come from the public members sorted by name, so renaming or adding a property
    /// shifts the tags of the others.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class UltimateStatusReportEntity
    {       
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string ScripName { get; set; }
        public string ScripCode { get; set; }
        public string TermCode { get; set; }
        public string BrCode { get; set; }
        public string MutualScrip { get; set; }
        public string ISINCode { get; set; }
        /// <summary>
        /// Quantities and rates are stored as text, so nothing here checks their number format or
        /// sign.
        /// </summary>
        public string OpeningQty { get; set; }
        public string PurchaseQty { get; set; }
        public string PurchaseDeliverd { get; set; }
        public string SoldQty { get; set; }
        public string SalesDelivered { get; set; }
        public string NetStock { get; set; }
        public string NetStockVal { get; set; }
        public string MarketRate { get; set; }
        public string BenStock { get; set; }
        public string PoaQty { get; set; }
        public string BeforeStock { get; set; }
    }
}
