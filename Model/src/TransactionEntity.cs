using System;
using ProtoBuf;

namespace Model
{
    /// <summary>A row of the server's Transaction result, as the BLL fills it from the query's columns.</summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class TransactionEntity
    {
        /// <summary>
        /// Members are listed sorted by name, which is also the order ImplicitFields.AllPublic
        /// numbers them in. Inserting or renaming one shifts the tag of every later member, so keep
        /// new members in sorted position and deploy both ends together.
        /// </summary>
        public double Amount { get; set; }
        public double BAmount { get; set; }
        public double BNetRate { get; set; }
        public double BQuantity { get; set; }
        public double BaseUnit { get; set; }
        public string BookType { get; set; }
        public string BookTypeCode { get; set; }
        public string BrCode { get; set; }
        public double BrokPerContarct { get; set; }
        public double BuyAvg { get; set; }
        public double BuyQty { get; set; }
        public string BuySell { get; set; }
        public double BuyVolume { get; set; }
        public string Careamanagercode { get; set; }
        public string Careamanagername { get; set; }
        public double CashTurnOver { get; set; }
        public string Cbranchmanagercode { get; set; }
        public string Cbranchmanagername { get; set; }
        public string Cbranchname { get; set; }
        public string Cclusterheadcode { get; set; }
        public string Cclusterheadname { get; set; }
        public string Cdealername { get; set; }
        public string Cfamilyname { get; set; }
        public string Cintroducername { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string Cnationalheadcode { get; set; }
        public string Cnationalheadname { get; set; }
        public string Cregionalheadcode { get; set; }
        public string Cregionalheadname { get; set; }
        public string Cregionalmanagercode { get; set; }
        public string Cregionalmanagername { get; set; }
        public string Cregioncode { get; set; }
        public string Cregionname { get; set; }
        public string Crelationshipname { get; set; }
        public string Csubfamilyname { get; set; }
        public string CtclOrderNumber { get; set; }
        public string CtclTerminalID { get; set; }
        public string Cteamleadername { get; set; }
        public string Cteammanagercode { get; set; }
        public string Cteammanagername { get; set; }
        public string Czonalcode { get; set; }
        public string Czonalname { get; set; }
        public string DealerCode { get; set; }
        public double DerTurnOver { get; set; }
        public string ExchangeName { get; set; }
        /// <summary>
        /// ExpiryDate is not nullable, so a row without an expiry can only hold a placeholder such
        /// as default(DateTime).
        /// </summary>
        public DateTime ExpiryDate { get; set; }
        public string Family { get; set; }
        public double FutureTurnOver { get; set; }
        public double GeneralDeNominator { get; set; }
        public double GeneralNumerator { get; set; }
        public string InstructionType { get; set; }
        public string IntroCode { get; set; }
        public double MarketRate { get; set; }
        public double MarketValue { get; set; }
        /// <summary>
        /// Multiplier is an int while the other quantities and rates are double. A fractional
        /// multiplier is truncated on assignment from a double.
        /// </summary>
        public int Multiplier { get; set; }
        public double NetAvg { get; set; }
        public double NetQty { get; set; }
        public double NetRate { get; set; }
        public string Operation { get; set; }
        public double OptTurnOver { get; set; }
        public string Optiontype { get; set; }
        public string OrderNumber { get; set; }
        /// <summary>
        /// OrderTime and TradeTime are strings while TransactionDate is a DateTime. They sort and
        /// compare as text, not as times.
        /// </summary>
        public string OrderTime { get; set; }
        public double PSTotal { get; set; }
        public double PriceDenominator { get; set; }
        public double PriceNumerator { get; set; }
        /// <summary>
        /// ProductCode is an int here, a double in UltimateStatusDeliveryEntity and
        /// modFinancialstatementzoom, and a string in UltimateStatusDeliveryCriteria.
        /// </summary>
        public int ProductCode { get; set; }
        public double ProfitLoss { get; set; }
        public double Quantity { get; set; }
        public string RelationCode { get; set; }
        public double SAmount { get; set; }
        public double SNetRate { get; set; }
        public double SQuantity { get; set; }
        public string STerminal { get; set; }
        public string Saudatype { get; set; }
        public string ScripCode { get; set; }
        public string ScripName { get; set; }
        public double SellAvg { get; set; }
        public double SellQty { get; set; }
        public double SellVolume { get; set; }
        /// <summary>
        /// Settlement is an int here but text in ShortageDeliveryGrid and
        /// modClientBillZoomDisplayParam.
        /// </summary>
        public int Settlement { get; set; }
        public string Specialind { get; set; }
        public double StrikePrice { get; set; }
        public string SubCode { get; set; }
        public string SubFamily { get; set; }
        public string TeamLeader { get; set; }
        public string TermCode { get; set; }
        public double TotalBrok { get; set; }
        public double TotalQty { get; set; }
        public string TradeNumber { get; set; }
        public string TradeTime { get; set; }
        public string TradingMemberCode { get; set; }
        public DateTime TransactionDate { get; set; }
        public string UnitOfMeasurement { get; set; }
        public string UnitOfTrading { get; set; }
        public double ValueBrokerage { get; set; }
    }
}
