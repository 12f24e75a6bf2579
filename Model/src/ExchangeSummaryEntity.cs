/*
 * Holds a per-exchange breakdown of margin figures as a protobuf-net contract. The public
 * properties are serialized in alphabetical tag order, and every setter passes its field to the
 * inherited SetValue.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = global::ProtoBuf.ImplicitFields.AllPublic)]
    public class ExchangeSummaryEntity : ModelBase<ExchangeSummaryEntity>
    {
        #region 字段

                /// <summary>
                /// Exch stays null until set and is the only non-numeric member.
                /// </summary>
                private string _Exch;
        [Display(Name = "exch")]
        public string Exch
        {
            get { return _Exch; }
            set { this.SetValue(ref _Exch, value); }
        }

        private double _MTMMargin;
        [Display(Name = "mtmmargin")]
        public double MTMMargin
        {
            get { return _MTMMargin; }
            set { this.SetValue(ref _MTMMargin, value); }
        }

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
        
        private double _VARMargin;
        [Display(Name = "varmargin")]
        public double VARMargin
        {
            get { return _VARMargin; }
            set { this.SetValue(ref _VARMargin, value); }
        }

        /// <summary>
        /// TotalMargin is its own stored member. The class does not add MTMMargin, SpanMargin,
        /// MVMMargin and VARMargin into it, so whoever fills the row must keep the total consistent
        /// with the parts.
        /// </summary>
        private double _TotalMargin;
        [Display(Name = "totalmargin")]
        public double TotalMargin
        {
            get { return _TotalMargin; }
            set { this.SetValue(ref _TotalMargin, value); }
        }
		
        #endregion

    }
}
