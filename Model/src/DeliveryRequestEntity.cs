using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class DeliveryRequestEntity : ModelBase<DeliveryRequestEntity>
    {
        public int TokenNo { get; set; }
        public string ClientCode { get; set; }
        public string ScripCode { get; set; }
        public string ScripName { get; set; }
        public string ActiveFlag { get; set; }
        public int ProductCode { get; set; }
        /// <summary>
        /// Quantities are int while rates and amounts are double. A double quantity needs an
        /// explicit cast, which drops the fraction.
        /// </summary>
        public int AvailableQty { get; set; }
        public int RequestQty { get; set; }
        public double MarketRate { get; set; }
        public double NewMarketValue { get; set; }
        public double MarketValue { get; set; }
        public string dpcode { get; set; }
        public string dpid { get; set; }
        public string CLDPCode { get; set; }
        public string CLDPID { get; set; }
        public string Remark { get; set; }
        public string CombineDP { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// TransactionDate, MaxDate and MinDate are not nullable, so an unset one holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime TransactionDate { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public double ClientDebitBalance { get; set; }
        public string ClientName { get; set; }
        public string InternalCode { get; set; }
        public DateTime MaxDate { get; set; }
        public DateTime MinDate { get; set; }
        public string PanNumber { get; set; }
        public double TotalAvailableMargin { get; set; }
        public double TotalReleaseStockAmount { get; set; }
        public double TotalRequestAmount { get; set; }
    }
}
