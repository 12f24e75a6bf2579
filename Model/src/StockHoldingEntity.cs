using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class StockHoldingEntity : ModelBase<StockHoldingEntity>
    {
        public string Symbol { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// Quantities and values are decimal here, while most rows in this model use double.
        /// </summary>
        public decimal TotalHoldingQty { get; set; }
        public decimal TotalHoldingQtyBH { get; set; }
        public decimal TotalHoldingValue { get; set; }
        public decimal TotalHoldingValueBH { get; set; }
    }
}
