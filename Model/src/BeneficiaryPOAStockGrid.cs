using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Tags follow alphabetical member order, so adding a property named "AAA" would take tag 1 and
    /// shift every other one. Data serialized earlier would then read into the wrong fields.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class BeneficiaryPOAStockGrid : ModelBase<BeneficiaryPOAStockGrid>
    {
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string ScripCode { get; set; }
        public string ScripName { get; set; }
        public string ISINCode { get; set; }
        /// <summary>
        /// Amounts here are double, not decimal as in ActiveSecurityEntity, so sums can carry
        /// binary rounding.
        /// </summary>
        public double Market { get; set; }
        public double Valuation { get; set; }
        /// <summary>
        /// Quantities are whole numbers in int.
        /// </summary>
        public int BenQty { get; set; }
        public int POAQty { get; set; }
        public int MarginQty { get; set; }
        public int PPOAQty { get; set; }
        public int TotalQty { get; set; }
        public double Factor { get; set; }
        public double FactoredValue { get; set; }
        public double NBFCValuation { get; set; }
        public double NBFCFactoredValue { get; set; }
        public double NON_NBFCValuation { get; set; }
        public double NON_NBFC_FactoredVal { get; set; }
        public string Lii_Flag { get; set; }
        public double IlliquidTotal { get; set; }
        public double LiquidTotal { get; set; }
        public double PersonalPOAVal { get; set; }
        public double PPOAFactoredVal { get; set; }
        public string TermCode { get; set; }
        public string BrCode { get; set; }
        public string Family { get; set; }
        public string SubCode { get; set; }
        public string SubFamily { get; set; }
        public string DealerCode { get; set; }
        public string TeamLeader { get; set; }
        public string IntroCode { get; set; }
        public string RelationCode { get; set; }
    }
}
