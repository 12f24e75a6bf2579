using System;
using ProtoBuf;

namespace Model
{
    /// <summary>A row of the server's NotionalProfitLossDer result, as the BLL fills it from the query's columns.</summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class NotionalProfitLossDerEntity
    {
        public double ActInward { get; set; }
        public double ActOutward { get; set; }
        public double BaseUnit { get; set; }
        public string BookType { get; set; }
        public string BookTypeCode { get; set; }
        public string BrCode { get; set; }
        public string BuySell { get; set; }
        public string CBSESTKCODE { get; set; }
        public string CNSESYMBOL { get; set; }
        public string City { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public double DInward { get; set; }
        public double DOutward { get; set; }
        public string DealerCode { get; set; }
        public double DelQty { get; set; }
        public double DelValue { get; set; }
        public string ExchangeName { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string Family { get; set; }
        public double GeneralDeNominator { get; set; }
        public double GeneralNumerator { get; set; }
        public string ISINCode { get; set; }
        public string Indicator { get; set; }
        public string InstructionType { get; set; }
        public string IntroCode { get; set; }
        public string LASClient { get; set; }
        public double MarketRate { get; set; }
        public double MarketValue { get; set; }
        public double Mismatch { get; set; }
        public string Mobile { get; set; }
        public int Multiplier { get; set; }
        public double NBFAVERAGE { get; set; }
        public double NBFQTY { get; set; }
        public double NBFVALUE { get; set; }
        public double NetAverage { get; set; }
        public double NetQty { get; set; }
        public double NetValue { get; set; }
        public string Operation { get; set; }
        public string Optiontype { get; set; }
        public double PInward { get; set; }
        public double POutward { get; set; }
        public string PowerofAttorny { get; set; }
        public double PriceDenominator { get; set; }
        public double PriceNumerator { get; set; }
        public int ProductCode { get; set; }
        public double ProfitLoss { get; set; }
        public double PurchaseAverage { get; set; }
        public double PurchaseQty { get; set; }
        public double PurchaseValue { get; set; }
        public string RelationCode { get; set; }
        public string SMSMessage { get; set; }
        public string STDNo { get; set; }
        public double SalesAverage { get; set; }
        public double SalesQty { get; set; }
        public double SalesValue { get; set; }
        public string ScripCode { get; set; }
        public string ScripName { get; set; }
        public string SendSMS { get; set; }
        public int Settlement { get; set; }
        public string State { get; set; }
        public int StockExchangeCode { get; set; }
        public double StrikePrice { get; set; }
        public string SubCode { get; set; }
        public string SubFamily { get; set; }
        public string TeamLeader { get; set; }
        public string Tel1 { get; set; }
        public string Tel2 { get; set; }
        public string TermCode { get; set; }
        public double TotalInward { get; set; }
        public double TotalOutward { get; set; }
        public int TradeablLot { get; set; }
        public DateTime? TransactionDate { get; set; }
        public string UnitOfMeasurement { get; set; }
        public string UnitOfTrading { get; set; }
        public double Value { get; set; }
        public string cBseStkCode { get; set; }
        public string cIndicator { get; set; }
        public string cNseSymbol { get; set; }
        public string cSendSms { get; set; }
        public string cSmsMessage { get; set; }
        public string careamanagercode { get; set; }
        public string careamanagername { get; set; }
        public string cbranchmanagercode { get; set; }
        public string cbranchmanagername { get; set; }
        public string cbranchname { get; set; }
        public string cclusterheadcode { get; set; }
        public string cclusterheadname { get; set; }
        public string cdealername { get; set; }
        public string cfamilyname { get; set; }
        public string cintroducername { get; set; }
        public string cnationalheadcode { get; set; }
        public string cnationalheadname { get; set; }
        public string cregionalheadcode { get; set; }
        public string cregionalheadname { get; set; }
        public string cregionalmanagercode { get; set; }
        public string cregionalmanagername { get; set; }
        public string crelationshipname { get; set; }
        public string crocode { get; set; }
        public string croname { get; set; }
        public string csubfamilyname { get; set; }
        public string cteamleadername { get; set; }
        public string cteammanagername { get; set; }
        public string cteammangercode { get; set; }
        public string czocode { get; set; }
        public string czoname { get; set; }
        public double nValue { get; set; }
    }
}
