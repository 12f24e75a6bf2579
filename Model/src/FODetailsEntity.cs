/*
 * Describes one derivatives position as a protobuf-net contract. Identity members (exchange, scrip
 * code, name, expiry, strike, option type) are followed by brought-forward figures, today's buys
 * and sells, net figures and market values. Quantities and values mix int and double types, so a
 * producer must convert between them. As in the other entities, every setter routes through the
 * inherited SetValue, and no figure is computed from another.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = global::ProtoBuf.ImplicitFields.AllPublic)]
    public class FODetailsEntity : ModelBase<FODetailsEntity>
    {
        #region 字段

                private string _Exch;
        [Display(Name = "exch")]
        public string Exch
        {
            get { return _Exch; }
            set { this.SetValue(ref _Exch, value); }
        }

        private string _ScripCode;
        [Display(Name = "scripcode")]
        public string ScripCode
        {
            get { return _ScripCode; }
            set { this.SetValue(ref _ScripCode, value); }
        }

        private string _ScriptName;
        [Display(Name = "scriptname")]
        public string ScriptName
        {
            get { return _ScriptName; }
            set { this.SetValue(ref _ScriptName, value); }
        }

        /// <summary>
        /// DateTime is a value type, so an unset ExpiryDate reads as DateTime.MinValue
        /// (0001-01-01), never null. Callers must test for that value rather than for null, and the
        /// Kind of the stored value is not fixed here.
        /// </summary>
        private DateTime _ExpiryDate;
        [Display(Name = "expirydate")]
        public DateTime ExpiryDate
        {
            get { return _ExpiryDate; }
            set { this.SetValue(ref _ExpiryDate, value); }
        }
        
        /// <summary>
        /// StrikePrice and OptionType are stored for every row. Nothing here ties them together or
        /// clears them for contracts that have no strike.
        /// </summary>
        private double _StrikePrice;
        [Display(Name = "strikeprice")]
        public double StrikePrice
        {
            get { return _StrikePrice; }
            set { this.SetValue(ref _StrikePrice, value); }
        }

        private string _OptionType;
        [Display(Name = "optiontype")]
        public string OptionType
        {
            get { return _OptionType; }
            set { this.SetValue(ref _OptionType, value); }
        }

        /// <summary>
        /// BFQty and TodayBuyQty are int, while TodaySellQty is double. Netting buys against sells
        /// therefore needs a conversion between the two types.
        /// </summary>
        private int _BFQty;
        [Display(Name = "bfqty")]
        public int BFQty
        {
            get { return _BFQty; }
            set { this.SetValue(ref _BFQty, value); }
        }

        private double _BFRate;
        [Display(Name = "bfrate")]
        public double BFRate
        {
            get { return _BFRate; }
            set { this.SetValue(ref _BFRate, value); }
        }

        private int _TodayBuyQty;
        [Display(Name = "todaybuyqty")]
        public int TodayBuyQty
        {
            get { return _TodayBuyQty; }
            set { this.SetValue(ref _TodayBuyQty, value); }
        }

        /// <summary>
        /// NTodayBuyVal is an int, so it holds whole numbers up to 2,147,483,647. Assigning a
        /// double needs an explicit cast that truncates toward zero; for example, 1234.99 becomes
        /// 1234.
        /// </summary>
        private int _NTodayBuyVal;
        [Display(Name = "ntodaybuyval")]
        public int NTodayBuyVal
        {
            get { return _NTodayBuyVal; }
            set { this.SetValue(ref _NTodayBuyVal, value); }
        }

        private double _NTodayBuyAvg;
        [Display(Name = "ntodaybuyavg")]
        public double NTodayBuyAvg
        {
            get { return _NTodayBuyAvg; }
            set { this.SetValue(ref _NTodayBuyAvg, value); }
        }

        private double _TodaySellQty;
        [Display(Name = "todaysellqty")]
        public double TodaySellQty
        {
            get { return _TodaySellQty; }
            set { this.SetValue(ref _TodaySellQty, value); }
        }

        /// <summary>
        /// NTodaySellVal has the same int range and truncation as NTodayBuyVal.
        /// </summary>
        private int _NTodaySellVal;
        [Display(Name = "ntodaysellval")]
        public int NTodaySellVal
        {
            get { return _NTodaySellVal; }
            set { this.SetValue(ref _NTodaySellVal, value); }
        }

        /// <summary>
        /// NTodaySellAvg is a double even though its value member is an int. The class does not
        /// recompute either one from the other.
        /// </summary>
        private double _NTodaySellAvg;
        [Display(Name = "ntodaysellavg")]
        public double NTodaySellAvg
        {
            get { return _NTodaySellAvg; }
            set { this.SetValue(ref _NTodaySellAvg, value); }
        }

        /// <summary>
        /// NetPosition, NetValue and Avrg are stored as given. Changing today's or brought-forward
        /// figures does not update them.
        /// </summary>
        private double _NetPosition;
        [Display(Name = "netposition")]
        public double NetPosition
        {
            get { return _NetPosition; }
            set { this.SetValue(ref _NetPosition, value); }
        }

        private double _NetValue;
        [Display(Name = "netvalue")]
        public double NetValue
        {
            get { return _NetValue; }
            set { this.SetValue(ref _NetValue, value); }
        }

        private double _Avrg;
        [Display(Name = "avrg")]
        public double Avrg
        {
            get { return _Avrg; }
            set { this.SetValue(ref _Avrg, value); }
        }

        private double _MarketRate;
        [Display(Name = "marketrate")]
        public double MarketRate
        {
            get { return _MarketRate; }
            set { this.SetValue(ref _MarketRate, value); }
        }

        /// <summary>
        /// The margin members default to 0 until set.
        /// </summary>
        private double _SpanMargin;
        [Display(Name = "spanmargin")]
        public double SpanMargin
        {
            get { return _SpanMargin; }
            set { this.SetValue(ref _SpanMargin, value); }
        }

        private double _MVMMargin;
        [Display(Name = "mvmmargin")]
        public double MVMMargin
        {
            get { return _MVMMargin; }
            set { this.SetValue(ref _MVMMargin, value); }
        }

        private double _MarketValue;
        [Display(Name = "marketvalue")]
        public double MarketValue
        {
            get { return _MarketValue; }
            set { this.SetValue(ref _MarketValue, value); }
        }
	
        /// <summary>
        /// MTMPL is the last member. It is kept independently of MarketValue and NetValue.
        /// </summary>
        private double _MTMPL;
        [Display(Name = "mtmpl")]
        public double MTMPL
        {
            get { return _MTMPL; }
            set { this.SetValue(ref _MTMPL, value); }
        }

        #endregion

    }
}
