using System;
using ProtoBuf;

namespace Model.LiveMarginReport
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class MarginVariablesEntity : Model.ModelBase<MarginVariablesEntity>
    {
        public double StrikePrice { get; set; }
        public string OptionType { get; set; }
        /// <summary>
        /// Expiry is carried as a nested ComboBoxData, not a date. Null leaves it out of the
        /// message.
        /// </summary>
        public ComboBoxData Expiry { get; set; }
        public int MarketLot { get; set; }
    }
}
