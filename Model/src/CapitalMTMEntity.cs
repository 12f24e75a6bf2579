/*
 * Holds one row of per-client mark-to-market figures: region, zone, branch and client codes as
 * strings, plus deposit and MTM amounts as doubles. Each property reads its private backing field
 * and writes through the base class's SetValue, passing its own name. Each property also carries a
 * GridColumn attribute that sets the header, width or numeric display mask for a grid. The
 * ProtoContract attribute makes the same public properties the protobuf-net serialized shape.
 * Nothing is computed or checked here, so totals and percentages are stored exactly as assigned.
 */
using System.ComponentModel.DataAnnotations;

using ProtoBuf;

namespace Model
{
    /// <summary>
    /// With ImplicitFields.AllPublic, protobuf-net serializes every public property and numbers
    /// them in alphabetical order of member name. Adding, removing or renaming a public property
    /// therefore shifts the tags, and earlier serialized data no longer lines up. The private
    /// backing fields are not public and are not serialized themselves.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CapitalMTMEntity : ModelBase<CapitalMTMEntity>
    {
        #region Variables
        /// <summary>
        /// Backing fields for the properties below. The setters write them only through SetValue,
        /// so assigning a field directly skips whatever SetValue does in the base class.
        /// </summary>
        private string _cRegionName;
        private string _cZoneName;
        private string _cBranchCode;
        private string _cClientCode;
        private double _dDeposit;
        private double _dDepositBHC;
        private double _nMTMLossCash;
        private double _nMTMEquityFuture;
        private double _nMTMEquityOption;
        private double _nMTMFutureCurrency;
        private double _nMTMOptionCurrency;
        private double _nMTMCommFut;
        private double _nMTMCommOpt;
        private double _nMTMTotalCurrency;
        private double _nMTMLoss;
        private double _nNetOpValue;
        private double _nLongValue;
        #endregion
        #region Property

        /// <summary>
        /// The header text that users see differs from the member name (cRegionName is shown as
        /// Region Code), so trace a column by its property name, not its header.
        /// </summary>
        [GridColumn(Header = "Region Code", Width = 80)]
        public string cRegionName
        {
            get
            {
                return this._cRegionName;
            }
            set
            {
                // The name is a string literal rather than nameof, so renaming the property means
                // updating this argument by hand in every setter.
                this.SetValue(ref this._cRegionName, value, "cRegionName");
            }
        }

        [GridColumn(Header = "Zone Code", Width = 80)]
        public string cZoneName
        {
            get
            {
                return this._cZoneName;
            }
            set
            {
                this.SetValue(ref this._cZoneName, value, "cZoneName");
            }
        }

        [GridColumn(Header = "Branch Code", Width = 80)]
        public string cBranchCode
        {
            get
            {
                return this._cBranchCode;
            }
            set
            {
                this.SetValue(ref this._cBranchCode, value, "cBranchCode");
            }
        }

        /// <summary>
        /// Client codes get a 100-wide column, while the other code columns use 80.
        /// </summary>
        [GridColumn(Header = "Client Code", Width = 100)]
        public string cClientCode
        {
            get
            {
                return this._cClientCode;
            }
            set
            {
                this.SetValue(ref this._cClientCode, value, "cClientCode");
            }
        }
        /// <summary>
        /// N2 is the .NET numeric format with group separators and two decimals.
        /// MaskUseAsDisplayFormat applies it to display as well, so 1234567.891 shows as
        /// 1,234,567.89 under an en-US culture while the stored double keeps its full precision.
        /// </summary>
        [GridColumn(Header = "Deposit", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
        public double dDeposit
        {
            get
            {
                return this._dDeposit;
            }
            set
            {
                this.SetValue(ref this._dDeposit, value, "dDeposit");
            }
        }
        [GridColumn(Header = "Deposit BHC", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
        public double dDepositBHC
        {
            get
            {
                return this._dDepositBHC;
            }
            set
            {
                this.SetValue(ref this._dDepositBHC, value, "dDepositBHC");
            }
        }
        [GridColumn(Header = "Cash MTM", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
        public double nMTMLossCash
        {
            get
            {
                return this._nMTMLossCash;
            }
            set
            {
                this.SetValue(ref this._nMTMLossCash, value, "nMTMLossCash");
            }
        }
        [GridColumn(Header = "Fut. MTM", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
        public double nMTMEquityFuture
        {
            get
            {
                return this._nMTMEquityFuture;
            }
            set
            {
                this.SetValue(ref this._nMTMEquityFuture, value, "nMTMEquityFuture");
            }
        }
        [GridColumn(Header = "Opt. MTM", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
        public double nMTMEquityOption
        {
            get
            {
                return this._nMTMEquityOption;
            }
            set
            {
                this.SetValue(ref this._nMTMEquityOption, value, "nMTMEquityOption");
            }
        }
        [GridColumn(Header = "Currency Fut MTM", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
        public double nMTMFutureCurrency
        {
            get
            {
                return this._nMTMFutureCurrency;
            }
            set
            {
                this.SetValue(ref this._nMTMFutureCurrency, value, "nMTMFutureCurrency");
            }
        }
        [GridColumn(Header = "Currency Opt MTM", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
        public double nMTMOptionCurrency
        {
            get
            {
                return this._nMTMOptionCurrency;
            }
            set
            {
                this.SetValue(ref this._nMTMOptionCurrency, value, "nMTMOptionCurrency");
            }
        }
        [GridColumn(Header = "Comm. Fut MTM", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "", MaskUseAsDisplayFormat = true)]
        public double nMTMCommFut
        {
            get
            {
                return this._nMTMCommFut;
            }
            set
            {
                this.SetValue(ref this._nMTMCommFut, value, "nMTMCommFut");
            }
        }
        [GridColumn(Header = "Comm. Opt MTM", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "", MaskUseAsDisplayFormat = true)]
        public double nMTMCommOpt
        {
            get
            {
                return this._nMTMCommOpt;
            }
            set
            {
                this.SetValue(ref this._nMTMCommOpt, value, "nMTMCommOpt");
            }
        }
        /// <summary>
        /// The Total MTM column is a plain stored value. Nothing in this class adds up the cash,
        /// future, option, currency or commodity MTM properties, so whoever fills the row must set
        /// it.
        /// </summary>
        [GridColumn(Header = "Total MTM", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
        public double nMTMTotalCurrency
        {
            get
            {
                return this._nMTMTotalCurrency;
            }
            set
            {
                this.SetValue(ref this._nMTMTotalCurrency, value, "nMTMTotalCurrency");
            }
        }
        /// <summary>
        /// This value and the one below are percentages only by their headers. They are stored as
        /// given and are not derived from the deposit or MTM properties here.
        /// </summary>
        [GridColumn(Header = "MTM %", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
        public double nMTMLoss
        {
            get
            {
                return this._nMTMLoss;
            }
            set
            {
                this.SetValue(ref this._nMTMLoss, value, "nMTMLoss");
            }
        }
        /// <summary>
        /// The header MTM BHC % does not match the name nNetOpValue, so code that fills this grid
        /// column must set this property.
        /// </summary>
        [GridColumn(Header = "MTM BHC %", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
        public double nNetOpValue
        {
            get
            {
                return this._nNetOpValue;
            }
            set
            {
                this.SetValue(ref this._nNetOpValue, value, "nNetOpValue");
            }
        }
        [GridColumn(Header = "Long Value", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
        public double nLongValue
        {
            get
            {
                return this._nLongValue;
            }
            set
            {
                this.SetValue(ref this._nLongValue, value, "nLongValue");
            }
        }
        #endregion
    }
}
