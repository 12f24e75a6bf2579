using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class UltimateStatusDeliveryEntity : ModelBase<UltimateStatusDeliveryEntity>
    {
        /// <summary>
        /// Tags are assigned by member name order, so renaming any member, including the n-prefixed
        /// ones, can renumber the rest. Both ends must share the same member set.
        /// </summary>
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string ScripCode { get; set; }
        public string ScripName { get; set; }
        public string Branchcode { get; set; }
        public string MutualScrip { get; set; }
        public string Approved { get; set; }
        public string Illiquid { get; set; }
        public string ISINCode { get; set; }
        /// <summary>
        /// Quantities are double, so they can carry fractions and pick up rounding in sums.
        /// </summary>
        public double OpeningQty { get; set; }
        public double PurchaseQty { get; set; }
        public double PurchaseDeliverd { get; set; }
        public double SoldQty { get; set; }
        public double SalesDelivered { get; set; }
        public double NetStock { get; set; }
        public double NetStockBVal { get; set; }
        public double NetStockVal { get; set; }
        public double MarketRate { get; set; }
        public double BenStock { get; set; }
        public double BenBVal { get; set; }
        public double BenVal { get; set; }
        public double PoaQty { get; set; }
        public double PoaBVal { get; set; }
        public double PoaVal { get; set; }
        public double CollBVal { get; set; }
        public double CollVal { get; set; }
        public double ToReceive { get; set; }
        public double ToDeliver { get; set; }
        public double nBeforeStocks { get; set; }
        public double MarginQty { get; set; }
        /// <summary>
        /// nProductCode is a double here, an int in TransactionEntity and a string in
        /// UltimateStatusDeliveryCriteria. Convert the values before matching.
        /// </summary>
        public double nProductCode { get; set; }
        public double ValFactor { get; set; }
        public double MaxPositionLimit { get; set; }
        public double NetMaxStockvalue { get; set; }
        public double NetMaxStockValueBeforeHaircut { get; set; }
        public double NetMaxStockValueAfterHaircut { get; set; }
        public double nNetstockbvaluewithmargin { get; set; }
        public double nNetstockswithmargin { get; set; }
        public double nNetstockvaluewithmargin { get; set; }
        /// <summary>
        /// The hierarchy codes are plain strings. Nothing here checks them against the numeric
        /// fields in the same row.
        /// </summary>
        public string CTERMCODE { get; set; }
        public string CTEAMLEADER { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CDEALERCODE { get; set; }
        public string CFAMILYCODE { get; set; }
        public string CINTRODUCERCODE { get; set; }
        public string CRELATIONSHIPCODE { get; set; }
        public string CSUBFAMILY { get; set; }
        /// <summary>
        /// The gross and free POA figures are separate fields from PoaQty and PoaVal. Nothing here
        /// keeps them consistent.
        /// </summary>
        public double nGrossOssales { get; set; }
        public double nGrossPoaqty { get; set; }
        public double nGrossPoavalue { get; set; }
        public double nGrossPoabValue { get; set; }
        public double nPendingpayout { get; set; }
        public double NFREEPOAQTY { get; set; }
        public double NFREEPOABVALUE { get; set; }
        public double NFREEPOAVALUE { get; set; }
        public double NGROSSFREEPOAQTY { get; set; }
        public double NGROSSFREEPOABVALUE { get; set; }
        public double NGROSSFREEPOAVALUE { get; set; }
    }
}
