using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class MinimumSpanMarginEntity : ModelBase<MinimumSpanMarginEntity>
    {
        public string Symbol { get; set; }
        public string ExpiryDate { get; set; }
        public double SpanMargin { get; set; }
        public double ExposureMargin { get; set; }
        /// <summary>
        /// The PerLot and PerUnit figures are stored, not derived from Mlot or the totals. They
        /// change only when set.
        /// </summary>
        public int Mlot { get; set; }
        public double SpanMarginPerLot { get; set; }
        public double ExposureMarginPerLot { get; set; }
        public double SpanMarginPerUnit { get; set; }
        public double ExposureMarginPerUnit { get; set; }
        public double TotalMargin { get; set; }
        public double TotalMarginPerLot { get; set; }
        public double TotalMarginPerUnit { get; set; }
        public bool EntireExpiry { get; set; }
        public DateTime? TransactionDate { get; set; }
        public string Exchange { get; set; }
    }
}
