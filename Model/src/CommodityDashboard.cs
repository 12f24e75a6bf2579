/*
 * Holds one client row of a commodity dashboard. It is placed under region, zone, branch and
 * sub-group codes, with doubles for balance, collateral, intraday fund and payout, booked and
 * unbooked MTM, per-exchange and total margins, and exposure. Like the branch-manager row, every
 * public property keeps a private field, writes through ModelBase's SetValue with its own name,
 * and carries a GridColumn attribute for display. protobuf-net serializes the public properties
 * through the ProtoContract attribute.
 */
namespace Model
{
	/// <summary>
	/// With AllPublic, protobuf-net tags the public properties in alphabetical order of name, so
	/// SUBGROUPCODE sorts among the S names rather than beside the C codes. Adding or renaming a
	/// public property moves the tags of every property that sorts after it.
	/// </summary>
	[ProtoBuf.ProtoContractAttribute(ImplicitFields=ProtoBuf.ImplicitFields.AllPublic)]
	public class CommodityDashboard : ModelBase<CommodityDashboard>
	{
        private string _CREGIONCODE;
        [GridColumn(Header = "Region code", Width = 80)]
        public string CREGIONCODE
        {
            get { return _CREGIONCODE; }
            set { this.SetValue(ref _CREGIONCODE, value, nameof(CREGIONCODE)); }
        }

        private string _CZONALCODE;
        [GridColumn(Header = "Zonal Code", Width = 80)]
        public string CZONALCODE
        {
            get { return _CZONALCODE; }
            set { this.SetValue(ref _CZONALCODE, value, nameof(CZONALCODE)); }
        }

        private string _CBRANCHCODE;
        [GridColumn(Header = "Branch Code", Width = 80)]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { this.SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); }
        }

        /// <summary>
        ///sub group code
        /// </summary>
        private string _CSUBGROUPCODE;
        /// <summary>
        /// The only code column here without Width = 80, so the grid chooses its width. The
        /// property name drops the C that its field _CSUBGROUPCODE keeps, and SetValue receives
        /// SUBGROUPCODE as the name.
        /// </summary>
        [GridColumn(Header = "Sub-Group")]
        public string SUBGROUPCODE
        {
            get { return _CSUBGROUPCODE; }
            set { this.SetValue(ref _CSUBGROUPCODE, value, nameof(SUBGROUPCODE)); }
        }

        private string _CCLIENTCODE;
        [GridColumn(Header = "Client Code", Width = 80)]
        public string CCLIENTCODE
        {
            get { return _CCLIENTCODE; }
            set { this.SetValue(ref _CCLIENTCODE, value, nameof(CCLIENTCODE)); }
        }

		private double _NFINBALANCE;
		/// <summary>
		/// ShowSummary is set only on Financial Balance, so it is the only column in this row that
		/// asks the grid for a summary.
		/// </summary>
		[GridColumn(Header = "Financial Balance", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true, ShowSummary = true)]
		public double NFINBALANCE
		{
			get { return this._NFINBALANCE; }
			set { this.SetValue(ref this._NFINBALANCE, value, nameof(NFINBALANCE)); }
		}

		private double _NSTOCKS;
		[GridColumn(Header = "Full Stock", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NSTOCKS
		{
			get { return this._NSTOCKS; }
			set { this.SetValue(ref this._NSTOCKS, value, nameof(NSTOCKS)); }
		}
		private double _NCOLLSTOCKS;
		[GridColumn(Header = "Non Cash Collateral", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NCOLLSTOCKS
		{
			get { return this._NCOLLSTOCKS; }
			set { this.SetValue(ref this._NCOLLSTOCKS, value, nameof(NCOLLSTOCKS)); }
		}
		private double _NCASHCOLLAT;
		[GridColumn(Header = "Cash Collateral", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NCASHCOLLAT
		{
			get { return this._NCASHCOLLAT; }
			set { this.SetValue(ref this._NCASHCOLLAT, value, nameof(NCASHCOLLAT)); }
		}
		private double _NMAXSTOCKVALUE;
		[GridColumn(Header = "Effective Stock", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NMAXSTOCKVALUE
		{
			get { return this._NMAXSTOCKVALUE; }
			set { this.SetValue(ref this._NMAXSTOCKVALUE, value, nameof(NMAXSTOCKVALUE)); }
		}
		private double _NMAXSTOCKBVALUE;
		[GridColumn(Header = "Effective Stock BHC", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NMAXSTOCKBVALUE
		{
			get { return this._NMAXSTOCKBVALUE; }
			set { this.SetValue(ref this._NMAXSTOCKBVALUE, value, nameof(NMAXSTOCKBVALUE)); }
		}
		private double _NINTRACREDIT;
		/// <summary>
		/// IntraDay Fund and the IntraDay PayOut below are two separate stored doubles; nothing in
		/// this class nets one against the other.
		/// </summary>
		[GridColumn(Header = "IntraDay Fund", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NINTRACREDIT
		{
			get { return this._NINTRACREDIT; }
			set { this.SetValue(ref this._NINTRACREDIT, value, nameof(NINTRACREDIT)); }
		}
		private double _NINTRADEBIT;
		[GridColumn(Header = "IntraDay PayOut", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NINTRADEBIT
		{
			get { return this._NINTRADEBIT; }
			set { this.SetValue(ref this._NINTRADEBIT, value, nameof(NINTRADEBIT)); }
		}
		private double _NBOOKMTM;
		/// <summary>
		/// Book mtm and Un Book mtm are kept apart from Total mtm. The class has no link between
		/// them, so changing either leaves NTOTALMTM as it was.
		/// </summary>
		[GridColumn(Header = "Book mtm", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NBOOKMTM
		{
			get { return this._NBOOKMTM; }
			set { this.SetValue(ref this._NBOOKMTM, value, nameof(NBOOKMTM)); }
		}
		private double _NUNBOOKMTM;
		[GridColumn(Header = "Un Book mtm", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NUNBOOKMTM
		{
			get { return this._NUNBOOKMTM; }
			set { this.SetValue(ref this._NUNBOOKMTM, value, nameof(NUNBOOKMTM)); }
		}


		private double _NBODMARGIN;
		/// <summary>
		/// The header says Net Available Margin even though the property is NBODMARGIN.
		/// NNETAVAILMARGIN further down is the column shown as Net Available Margin %, so when
		/// filling the row, match on property names, not headers.
		/// </summary>
		[GridColumn(Header = "Net Available Margin", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NBODMARGIN
		{
			get { return this._NBODMARGIN; }
			set { this.SetValue(ref this._NBODMARGIN, value, nameof(NBODMARGIN)); }
		}
		private double _NMCXMARGIN;
		[GridColumn(Header = "MCX Margin", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NMCXMARGIN
		{
			get { return this._NMCXMARGIN; }
			set { this.SetValue(ref this._NMCXMARGIN, value, nameof(NMCXMARGIN)); }
		}
		private double _NNCDXMARGIN;
		[GridColumn(Header = "NCDX Margin", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NNCDXMARGIN
		{
			get { return this._NNCDXMARGIN; }
			set { this.SetValue(ref this._NNCDXMARGIN, value, nameof(NNCDXMARGIN)); }
		}
		private double _NTOTALMARGIN;
		/// <summary>
		/// Total Margin is a stored value of its own, not computed from the MCX and NCDX margins
		/// above; setting those does not change it.
		/// </summary>
		[GridColumn(Header = "Total Margin", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NTOTALMARGIN
		{
			get { return this._NTOTALMARGIN; }
			set { this.SetValue(ref this._NTOTALMARGIN, value, nameof(NTOTALMARGIN)); }
		}
		private double _NTOTALMTM;
		[GridColumn(Header = "Total mtm", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NTOTALMTM
		{
			get { return this._NTOTALMTM; }
			set { this.SetValue(ref this._NTOTALMTM, value, nameof(NTOTALMTM)); }
		}
		private double _NNETAVAILMARGIN;
		[GridColumn(Header = "Net Available Margin %", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NNETAVAILMARGIN
		{
			get { return this._NNETAVAILMARGIN; }
			set { this.SetValue(ref this._NNETAVAILMARGIN, value, nameof(NNETAVAILMARGIN)); }
		}
		private double _NSHORTAGE;
		[GridColumn(Header = "Shortage", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NSHORTAGE
		{
			get { return this._NSHORTAGE; }
			set { this.SetValue(ref this._NSHORTAGE, value, nameof(NSHORTAGE)); }
		}
		/// <summary>
		/// CMS unrealized credit
		/// </summary>
		private double _NUNREALIZEDCREDIT;
		/// <summary>
		/// Masked with N2 here, while the branch-manager row shows its CMS Un Realized column with
		/// N.
		/// </summary>
		[GridColumn(Header = "CMS Un Realized", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NUNREALIZEDCREDIT
		{
			get { return this._NUNREALIZEDCREDIT; }
			set { this.SetValue(ref this._NUNREALIZEDCREDIT, value, nameof(NUNREALIZEDCREDIT)); }
		}

		private double _NBODMARGINBHC;
		/// <summary>
		/// NBODMARGINBHC appears as Gross Available Margin and NGROSSAVAILMARGIN as Gross Available
		/// Margin %, the same pairing as NBODMARGIN and NNETAVAILMARGIN on the net side.
		/// </summary>
		[GridColumn(Header = "Gross Available Margin", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NBODMARGINBHC
		{
			get { return this._NBODMARGINBHC; }
			set { this.SetValue(ref this._NBODMARGINBHC, value, nameof(NBODMARGINBHC)); }
		}


		private double _NGROSSAVAILMARGIN;
		[GridColumn(Header = "Gross Available Margin %", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NGROSSAVAILMARGIN
		{
			get { return this._NGROSSAVAILMARGIN; }
			set { this.SetValue(ref this._NGROSSAVAILMARGIN, value, nameof(NGROSSAVAILMARGIN)); }
		}
		private double _NEXPOSURE;
		/// <summary>
		/// Gross Exposure comes last in the file, but since tags follow alphabetical order, where a
		/// property sits in the file has no bearing on its protobuf tag.
		/// </summary>
		[GridColumn(Header = "Gross Exposure", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NEXPOSURE
		{
			get { return this._NEXPOSURE; }
			set { this.SetValue(ref this._NEXPOSURE, value, nameof(NEXPOSURE)); }
		}
	}
}
