/*
 * Carries one set of account-level totals, all doubles, as a protobuf-net contract. Each setter
 * hands its backing field to the inherited SetValue. Nothing in the class relates one total to
 * another.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// protobuf-net numbers the public properties alphabetically by name, so renaming one changes
    /// the wire tags of others.
    /// </summary>
    [ProtoContract(ImplicitFields = global::ProtoBuf.ImplicitFields.AllPublic)]
    public class ClientSnapShotTotalEntity : ModelBase<ClientSnapShotTotalEntity>
    {
        #region 字段

                /// <summary>
                /// All eight totals default to 0. A total that was never assigned reads the same as
                /// a genuine zero.
                /// </summary>
                private double _NetMargin;
        [Display(Name = "netmargin")]
        public double NetMargin
        {
            get { return _NetMargin; }
            set { this.SetValue(ref _NetMargin, value); }
        }
        
        private double _Financial;
        [Display(Name = "financial")]
        public double Financial
        {
            get { return _Financial; }
            set { this.SetValue(ref _Financial, value); }
        }

        private double _DematStocks;
        [Display(Name = "dematstocks")]
        public double DematStocks
        {
            get { return _DematStocks; }
            set { this.SetValue(ref _DematStocks, value); }
        }

        private double _Collateral;
        [Display(Name = "collateral")]
        public double Collateral
        {
            get { return _Collateral; }
            set { this.SetValue(ref _Collateral, value); }
        }

        private double _POA;
        [Display(Name = "poa")]
        public double POA
        {
            get { return _POA; }
            set { this.SetValue(ref _POA, value); }
        }

        /// <summary>
        /// The two MTM totals are stored on their own and are not derived from NetMargin or
        /// Financial here.
        /// </summary>
        private double _MTMFinanceBal;
        [Display(Name = "mtmfinancebal")]
        public double MTMFinanceBal
        {
            get { return _MTMFinanceBal; }
            set { this.SetValue(ref _MTMFinanceBal, value); }
        }
		
        private double _MTMNetMargin;
        [Display(Name = "mtmnetmargin")]
        public double MTMNetMargin
        {
            get { return _MTMNetMargin; }
            set { this.SetValue(ref _MTMNetMargin, value); }
        }
		
        /// <summary>
        /// Util takes any double; no range or scale is enforced.
        /// </summary>
        private double _Util;
        [Display(Name = "util")]
        public double Util
        {
            get { return _Util; }
            set { this.SetValue(ref _Util, value); }
        }
		
        #endregion

    }
}
