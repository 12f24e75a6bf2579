/*
 * Holds a holdings valuation row for one scrip as a protobuf-net contract. Identity strings come
 * first, then a haircut, stock and valuation pairs for logical, POA and collateral holdings,
 * opening and market figures, and a rate with its modification date for each of two exchange
 * codes. Each setter passes its field to the inherited SetValue. The class leaves totals and
 * valuations exactly as supplied.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = global::ProtoBuf.ImplicitFields.AllPublic)]
    public class StockDetailsEntity : ModelBase<StockDetailsEntity>
    {
        #region 字段

                /// <summary>
                /// The identity strings stay null until set, and no format is checked.
                /// </summary>
                private string _ISINCode;
        [Display(Name = "isincode")]
        public string ISINCode
        {
            get { return _ISINCode; }
            set { this.SetValue(ref _ISINCode, value); }
        }

        private string _CSCRIPNAME;
        [Display(Name = "cscripname")]
        public string CSCRIPNAME
        {
            get { return _CSCRIPNAME; }
            set { this.SetValue(ref _CSCRIPNAME, value); }
        }

        private string _ScripSeries;
        [Display(Name = "scripseries")]
        public string ScripSeries
        {
            get { return _ScripSeries; }
            set { this.SetValue(ref _ScripSeries, value); }
        }
        
        /// <summary>
        /// HairCut accepts any double; no range is enforced, and the class never applies it to a
        /// valuation.
        /// </summary>
        private double _HairCut;
        [Display(Name = "haircut")]
        public double HairCut
        {
            get { return _HairCut; }
            set { this.SetValue(ref _HairCut, value); }
        }

        /// <summary>
        /// Each stock figure and its valuation are separate doubles. A valuation is not recomputed
        /// when its stock quantity changes.
        /// </summary>
        private double _LogicalStock;
        [Display(Name = "logicalstock")]
        public double LogicalStock
        {
            get { return _LogicalStock; }
            set { this.SetValue(ref _LogicalStock, value); }
        }

        private double _LogicalValuation;
        [Display(Name = "logicalvaluation")]
        public double LogicalValuation
        {
            get { return _LogicalValuation; }
            set { this.SetValue(ref _LogicalValuation, value); }
        }
		
        private double _PoaStock;
        [Display(Name = "poastock")]
        public double PoaStock
        {
            get { return _PoaStock; }
            set { this.SetValue(ref _PoaStock, value); }
        }

        private double _PoaValuation;
        [Display(Name = "poavaluation")]
        public double PoaValuation
        {
            get { return _PoaValuation; }
            set { this.SetValue(ref _PoaValuation, value); }
        }

        /// <summary>
        /// Collateral and CollateralValuation are strings, whereas the matching Logical and Poa
        /// members are doubles. Any arithmetic on them needs parsing, and null or non-numeric text
        /// has to be handled by the caller.
        /// </summary>
        private string _Collateral;
        [Display(Name = "collateral")]
        public string Collateral
        {
            get { return _Collateral; }
            set { this.SetValue(ref _Collateral, value); }
        }

        private string _CollateralValuation;
        [Display(Name = "collateralvaluation")]
        public string CollateralValuation
        {
            get { return _CollateralValuation; }
            set { this.SetValue(ref _CollateralValuation, value); }
        }
		
        /// <summary>
        /// TotalStock is stored as given and is not summed from the logical, POA or collateral
        /// members here.
        /// </summary>
        private double _TotalStock;
        [Display(Name = "totalstock")]
        public double TotalStock
        {
            get { return _TotalStock; }
            set { this.SetValue(ref _TotalStock, value); }
        }

        private double _Opening;
        [Display(Name = "opening")]
        public double Opening
        {
            get { return _Opening; }
            set { this.SetValue(ref _Opening, value); }
        }

        private double _OpeningValue;
        [Display(Name = "openingvalue")]
        public double OpeningValue
        {
            get { return _OpeningValue; }
            set { this.SetValue(ref _OpeningValue, value); }
        }

        private double _Market;
        [Display(Name = "market")]
        public double Market
        {
            get { return _Market; }
            set { this.SetValue(ref _Market, value); }
        }

        private double _MarketValue;
        [Display(Name = "marketvalue")]
        public double MarketValue
        {
            get { return _MarketValue; }
            set { this.SetValue(ref _MarketValue, value); }
        }

        /// <summary>
        /// BseRate is a double, but NseRate below is an int that holds whole numbers only.
        /// Assigning 101.75 to NseRate needs a cast and stores 101.
        /// </summary>
        private double _BseRate;
        [Display(Name = "bserate")]
        public double BseRate
        {
            get { return _BseRate; }
            set { this.SetValue(ref _BseRate, value); }
        }

        /// <summary>
        /// An unset modification date reads as DateTime.MinValue, never null.
        /// </summary>
        private DateTime _BseModDate;
        [Display(Name = "bsemoddate")]
        public DateTime BseModDate
        {
            get { return _BseModDate; }
            set { this.SetValue(ref _BseModDate, value); }
        }

        private int _NseRate;
        [Display(Name = "nserate")]
        public int NseRate
        {
            get { return _NseRate; }
            set { this.SetValue(ref _NseRate, value); }
        }

        private DateTime _NseModDate;
        [Display(Name = "nsemoddate")]
        public DateTime NseModDate
        {
            get { return _NseModDate; }
            set { this.SetValue(ref _NseModDate, value); }
        }

        /// <summary>
        /// ScripValue is the last member and, like the others, is not derived from any rate or
        /// stock figure.
        /// </summary>
        private double _ScripValue;
        [Display(Name = "scripvalue")]
        public double ScripValue
        {
            get { return _ScripValue; }
            set { this.SetValue(ref _ScripValue, value); }
        }

        #endregion

    }
}
