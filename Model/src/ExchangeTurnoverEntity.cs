using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ExchangeTurnoverEntity : ModelBase<ExchangeTurnoverEntity>
    {
        public string cExchange { get; set; }
        public string cTurnOver { get; set; }
        /// <summary>
        /// Counts are decimal like the amounts, so they are not limited to int range.
        /// </summary>
        public decimal nNoOfTrades { get; set; }
        public decimal nTradedClients { get; set; }
        public decimal nSegment { get; set; }
        public decimal nTurnoverOnline { get; set; }
        public decimal nTurnoverOffline { get; set; }
        public decimal nFutureTurnover { get; set; }
        public decimal nOptionTurnover { get; set; }
    }
}
