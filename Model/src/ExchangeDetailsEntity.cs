/*
 * Pairs an exchange code with two balance figures in a small protobuf-net contract. Both setters
 * and the code's setter go through the inherited SetValue.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = global::ProtoBuf.ImplicitFields.AllPublic)]
    public class ExchangeDetailsEntity : ModelBase<ExchangeDetailsEntity>
    {
        #region 字段

                /// <summary>
                /// Exchcode stays null until set, and nothing here enforces one row per code.
                /// </summary>
                private string _Exchcode;
        [Display(Name = "exchcode")]
        public string Exchcode
        {
            get { return _Exchcode; }
            set { this.SetValue(ref _Exchcode, value); }
        }
      
        /// <summary>
        /// The two balances are independent doubles that default to 0.
        /// </summary>
        private double _NFINANCIALBALANCE;
        [Display(Name = "nfinancialbalance")]
        public double NFINANCIALBALANCE
        {
            get { return _NFINANCIALBALANCE; }
            set { this.SetValue(ref _NFINANCIALBALANCE, value); }
        }

        private double _NCLEARBALANCE;
        [Display(Name = "nclearbalance")]
        public double NCLEARBALANCE
        {
            get { return _NCLEARBALANCE; }
            set { this.SetValue(ref _NCLEARBALANCE, value); }
        }
        #endregion

    }
}
