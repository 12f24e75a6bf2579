using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Tags follow alphabetical member order. The dates are non-nullable, so an absent value reads
    /// as default(DateTime).
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class BeneficiaryPOAStockEntity : ModelBase<BeneficiaryPOAStockEntity>
    {
        public DateTime EndDate { get; set; }
        public string ExchangeName { get; set; }
        public DateTime MarketRateDate { get; set; }
        public string OrderBy { get; set; }
        public int OrderData { get; set; }
        public DateTime POADate { get; set; }
        public DateTime StartDate { get; set; }
    }
}
