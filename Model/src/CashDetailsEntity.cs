/*
 * Holds one row of position and valuation figures for a security as a protobuf-net contract: three
 * string codes and a series identify it, and doubles carry its quantities, values, averages, rates
 * and margins. Each value sits in a private field behind a public property. Each setter passes
 * that field by reference to the inherited SetValue, so assignments from code and from
 * deserialization both go through the base class. No member computes, checks or links any other;
 * every figure is stored exactly as the producer supplies it.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// With ImplicitFields.AllPublic, protobuf-net serializes the public properties and not the
    /// private backing fields. It numbers them in alphabetical order of member name, so adding,
    /// removing or renaming a public property shifts the tags and breaks reading data written
    /// before the change.
    /// </summary>
    [ProtoContract(ImplicitFields = global::ProtoBuf.ImplicitFields.AllPublic)]
    public class CashDetailsEntity : ModelBase<CashDetailsEntity>
    {
        #region 字段

                /// <summary>
                /// The string members stay null until assigned, and nothing here checks their
                /// format or length. A consumer has to handle a row whose codes were never set.
                /// </summary>
                private string _CISINCODE;
        [Display(Name = "cisincode")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set { this.SetValue(ref _CISINCODE, value); }
        }

        private string _CBSECODE;
        [Display(Name = "cbsecode")]
        public string CBSECODE
        {
            get { return _CBSECODE; }
            set { this.SetValue(ref _CBSECODE, value); }
        }

        private string _CNSECODE;
        [Display(Name = "cnsecode")]
        public string CNSECODE
        {
            get { return _CNSECODE; }
            set { this.SetValue(ref _CNSECODE, value); }
        }

        private string _CScripSeries;
        [Display(Name = "cscripseries")]
        public string CScripSeries
        {
            get { return _CScripSeries; }
            set { this.SetValue(ref _CScripSeries, value); }
        }

        /// <summary>
        /// Quantities are doubles, so fractional quantities can be stored. Sums built from them can
        /// carry binary rounding; for example, 0.1 + 0.2 yields 0.30000000000000004.
        /// </summary>
        private double _NLOGQTY;
        [Display(Name = "nlogqty")]
        public double NLOGQTY
        {
            get { return _NLOGQTY; }
            set { this.SetValue(ref _NLOGQTY, value); }
        }

        private double _NBUYQTY;
        [Display(Name = "nbuyqty")]
        public double NBUYQTY
        {
            get { return _NBUYQTY; }
            set { this.SetValue(ref _NBUYQTY, value); }
        }

        /// <summary>
        /// NBuyVal and NBuyAvg are independent members. The class does not keep NBuyAvg equal to
        /// NBuyVal divided by NBUYQTY, so a producer must set both. Guarding against a zero NBUYQTY
        /// before dividing is also left to the caller.
        /// </summary>
        private double _NBuyVal;
        [Display(Name = "nbuyval")]
        public double NBuyVal
        {
            get { return _NBuyVal; }
            set { this.SetValue(ref _NBuyVal, value); }
        }

        private double _NBuyAvg;
        [Display(Name = "nbuyavg")]
        public double NBuyAvg
        {
            get { return _NBuyAvg; }
            set { this.SetValue(ref _NBuyAvg, value); }
        }
        
        private double _NSELLQTY;
        [Display(Name = "nsellqty")]
        public double NSELLQTY
        {
            get { return _NSELLQTY; }
            set { this.SetValue(ref _NSELLQTY, value); }
        }

        /// <summary>
        /// The sell value and average follow the same rule as the buy pair: both are stored as
        /// given and are never derived from NSELLQTY.
        /// </summary>
        private double _NSellVal;
        [Display(Name = "nsellval")]
        public double NSellVal
        {
            get { return _NSellVal; }
            set { this.SetValue(ref _NSellVal, value); }
        }

        private double _NSellAvg;
        [Display(Name = "nsellavg")]
        public double NSellAvg
        {
            get { return _NSellAvg; }
            set { this.SetValue(ref _NSellAvg, value); }
        }

        /// <summary>
        /// NNETQTY and NNETVALUE are not computed from the buy and sell members here. Changing a
        /// buy or sell figure leaves them as they were.
        /// </summary>
        private double _NNETQTY;
        [Display(Name = "nnetqty")]
        public double NNETQTY
        {
            get { return _NNETQTY; }
            set { this.SetValue(ref _NNETQTY, value); }
        }

        private double _NNETVALUE;
        [Display(Name = "nnetvalue")]
        public double NNETVALUE
        {
            get { return _NNETVALUE; }
            set { this.SetValue(ref _NNETVALUE, value); }
        }
		
        private double _NAVERAGE;
        [Display(Name = "naverage")]
        public double NAVERAGE
        {
            get { return _NAVERAGE; }
            set { this.SetValue(ref _NAVERAGE, value); }
        }
        
        private double _NCLOSINGRATE;
        [Display(Name = "nclosingrate")]
        public double NCLOSINGRATE
        {
            get { return _NCLOSINGRATE; }
            set { this.SetValue(ref _NCLOSINGRATE, value); }
        }
		
        /// <summary>
        /// CMODTIME is text, not a DateTime, so it is never parsed and carries no time zone.
        /// Comparing two values orders them as strings.
        /// </summary>
        private string _CMODTIME;
        [Display(Name = "cmodtime")]
        public string CMODTIME
        {
            get { return _CMODTIME; }
            set { this.SetValue(ref _CMODTIME, value); }
        }
      
        /// <summary>
        /// The two margin members and NMARKETVALUE hold zero until assigned, so an unset figure
        /// cannot be told apart from a real zero.
        /// </summary>
        private double _NVARPERCENT;
        [Display(Name = "nvarpercent")]
        public double NVARPERCENT
        {
            get { return _NVARPERCENT; }
            set { this.SetValue(ref _NVARPERCENT, value); }
        }

        private double _NVARMARGIN;
        [Display(Name = "nvarmargin")]
        public double NVARMARGIN
        {
            get { return _NVARMARGIN; }
            set { this.SetValue(ref _NVARMARGIN, value); }
        }

        private double _NMARKETVALUE;
        [Display(Name = "nmarketvalue")]
        public double NMARKETVALUE
        {
            get { return _NMARKETVALUE; }
            set { this.SetValue(ref _NMARKETVALUE, value); }
        }
        
        private double _NTODAYQTY;
        [Display(Name = "ntodayqty")]
        public double NTODAYQTY
        {
            get { return _NTODAYQTY; }
            set { this.SetValue(ref _NTODAYQTY, value); }
        }

        private double _NTODAYMTM;
        [Display(Name = "ntodaymtm")]
        public double NTODAYMTM
        {
            get { return _NTODAYMTM; }
            set { this.SetValue(ref _NTODAYMTM, value); }
        }

        private double _NLOGICALMTM;
        [Display(Name = "nlogicalmtm")]
        public double NLOGICALMTM
        {
            get { return _NLOGICALMTM; }
            set { this.SetValue(ref _NLOGICALMTM, value); }
        }

        /// <summary>
        /// This is the last serialized member. Under alphabetical implicit numbering, a new
        /// property added after it may still receive a tag in the middle of the sequence.
        /// </summary>
        private double _NMARKETBEFOREVALUE;
        [Display(Name = "nmarketbeforevalue")]
        public double NMARKETBEFOREVALUE
        {
            get { return _NMARKETBEFOREVALUE; }
            set { this.SetValue(ref _NMARKETBEFOREVALUE, value); }
        }
        #endregion

    }
}
