using System.Collections.Generic;
using System.Linq;

namespace Model.LiveMarginReport
{
    /// <summary>
    /// One planned trade of the margin calculator's "Add Position" grid: the scrip, its quantity and
    /// the span variables picked for it (option type, expiry, strike, market lot). The choices come
    /// from MarginVariablesEntitySource, the variables the service returned for the scrip, narrowed
    /// to the row's option type.
    /// </summary>
    public class MarginCalculationEntity : ModelBase<MarginCalculationEntity>
    {
        public MarginCalculationEntity()
        {
            mMarginVariablesEntity = new MarginVariablesEntity();
        }

        public string ScripCode { get; set; }
        public double Quantity { get; set; }
        public MarginVariablesEntity mMarginVariablesEntity { get; set; }

        /// <summary>Null until the service has answered for the current scrip.</summary>
        public List<MarginVariablesEntity> MarginVariablesEntitySource { get; set; }

        IEnumerable<MarginVariablesEntity> VariablesOfOptionType
        {
            get
            {
                return (MarginVariablesEntitySource ?? new List<MarginVariablesEntity>())
                    .Where(x => x.OptionType == mMarginVariablesEntity.OptionType);
            }
        }

        public List<ComboBoxData> SourceExpiry
        {
            get
            {
                return VariablesOfOptionType.Where(x => x.Expiry != null)
                    .GroupBy(x => x.Expiry.CValueMember).Select(g => g.First().Expiry).ToList();
            }
        }

        public List<double> SOurceStrikePrice
        {
            get
            {
                return VariablesOfOptionType
                    .Where(x => mMarginVariablesEntity.Expiry == null || x.Expiry == null || x.Expiry.CValueMember == mMarginVariablesEntity.Expiry.CValueMember)
                    .Select(x => x.StrikePrice).Distinct().ToList();
            }
        }

        public List<int> SourceMarketLot
        {
            get { return VariablesOfOptionType.Select(x => x.MarketLot).Distinct().ToList(); }
        }

        /// <summary>
        /// Clears the picked expiry, strike and market lot. With vScripChanged the variables of the
        /// old scrip and the option type go too, so the next option type asks the service again.
        /// </summary>
        public void ClearData(bool vScripChanged)
        {
            if (vScripChanged)
            {
                MarginVariablesEntitySource = null;
                mMarginVariablesEntity.OptionType = null;
            }
            mMarginVariablesEntity.Expiry = null;
            mMarginVariablesEntity.StrikePrice = 0;
            mMarginVariablesEntity.MarketLot = 0;
        }
    }
}
