/*
 * Holds one client row of a branch-level dashboard. Four string codes place the client under
 * region, zone and branch, and the doubles carry balances, collateral, MTM, deposits, exposure and
 * margin figures. Each public property reads its private field and writes through the inherited
 * SetValue, passing the field by ref along with the property's own name, so SetValue is where
 * stored values are set. The ProtoContract attribute lets protobuf-net serialize the public
 * properties, and each GridColumn attribute gives the header, width and numeric mask for showing
 * the row in a grid.
 */
namespace Model
{
	/// <summary>
	/// ImplicitFields.AllPublic makes protobuf-net assign tags to the public members itself, in
	/// alphabetical order of their names, so adding, removing or renaming a public property shifts
	/// the tags of those after it and data written with the earlier shape no longer reads back
	/// correctly; the private backing fields are not part of the contract.
	/// </summary>
	[ProtoBuf.ProtoContractAttribute(ImplicitFields=ProtoBuf.ImplicitFields.AllPublic)]
	public class BranchManagerDashBoardEntity : ModelBase<BranchManagerDashBoardEntity>
	{
        /// <summary>
        /// Left null until set; protobuf-net writes nothing for a null string, so an unset code
        /// comes back null after a round trip.
        /// </summary>
        private string _CREGIONCODE;
        /// <summary>
        /// Width 80 is given to the four code columns only; every numeric column leaves its width
        /// to the grid.
        /// </summary>
        [GridColumn(Header = "Region Code", Width = 80)]
        public string CREGIONCODE
        {
            get { return _CREGIONCODE; }
            // The field goes by ref so SetValue does the store. Assigning _CREGIONCODE directly
            // would skip whatever SetValue does with the property name, and protobuf-net also
            // fills the row through these setters when it deserializes.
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

        private string _CCLIENTCODE;
        [GridColumn(Header = "Client Code", Width = 80)]
        public string CCLIENTCODE
        {
            get { return _CCLIENTCODE; }
            set { this.SetValue(ref _CCLIENTCODE, value, nameof(CCLIENTCODE)); }
        }

		/// <summary>
		/// Numeric fields start at 0.0, so a value that was never set reads as zero rather than as
		/// missing.
		/// </summary>
		private double _NFINBALANCE;
		/// <summary>
		/// N2 is the standard numeric format with group separators and two decimals, so 1234567.891
		/// shows as 1,234,567.89 under an en-US culture and -500 as -500.00. Because the mask is
		/// also the display format, only the shown text is rounded; the double keeps full
		/// precision.
		/// </summary>
		[GridColumn(Header = "Financial Balance", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NFINBALANCE
		{
			get { return this._NFINBALANCE; }
			set { this.SetValue(ref this._NFINBALANCE, value, nameof(NFINBALANCE)); }
		}
		private double _NTODAYDRCR;
		[GridColumn(Header = "Today's Dr/Cr", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NTODAYDRCR
		{
			get { return this._NTODAYDRCR; }
			set { this.SetValue(ref this._NTODAYDRCR, value, nameof(NTODAYDRCR)); }
		}
		private double _NTODAYPREMIUM;
		[GridColumn(Header = "Today's Premium", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NTODAYPREMIUM
		{
			get { return this._NTODAYPREMIUM; }
			set { this.SetValue(ref this._NTODAYPREMIUM, value, nameof(NTODAYPREMIUM)); }
		}
		/// <summary>
		/// These three fields are declared here, but NFUTMTM, NOPTMTM and NFOEXPOSURE, the
		/// properties that use them, come later. Where they sit has no effect on serialization,
		/// which goes by the public property names.
		/// </summary>
		private double _NFOEXPOSURE;
		private double _NFUTMTM;
		private double _NOPTMTM;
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
		/// <summary>
		/// Each BHC column (Effective Stock, Deposit, Net Available Margin, Cash Exposure, Margin
		/// %) is its own stored value. Nothing here derives it from its plain twin, so both have to
		/// be filled when the row is built.
		/// </summary>
		[GridColumn(Header = "Effective Stock BHC", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NMAXSTOCKBVALUE
		{
			get { return this._NMAXSTOCKBVALUE; }
			set { this.SetValue(ref this._NMAXSTOCKBVALUE, value, nameof(NMAXSTOCKBVALUE)); }
		}
		private double _NACCUREDCHARGES;
		/// <summary>
		/// _NPROVOSDEBIT is declared before the NACCUREDCHARGES property that uses the field above
		/// it; each property still reads and writes only its own field.
		/// </summary>
		private double _NPROVOSDEBIT;
		[GridColumn(Header = "Accured Charges", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NACCUREDCHARGES
		{
			get { return this._NACCUREDCHARGES; }
			set { this.SetValue(ref this._NACCUREDCHARGES, value, nameof(NACCUREDCHARGES)); }
		}
		[GridColumn(Header = "Provisional O/s Debit", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NPROVOSDEBIT
		{
			get { return this._NPROVOSDEBIT; }
			set { this.SetValue(ref this._NPROVOSDEBIT, value, nameof(NPROVOSDEBIT)); }
		}
		[GridColumn(Header = "Fut. MTM", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NFUTMTM
		{
			get { return this._NFUTMTM; }
			set { this.SetValue(ref this._NFUTMTM, value, nameof(NFUTMTM)); }
		}
		[GridColumn(Header = "Opt MTM", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NOPTMTM
		{
			get { return this._NOPTMTM; }
			set { this.SetValue(ref this._NOPTMTM, value, nameof(NOPTMTM)); }
		}

		private double _NDEPOSIT;
		[GridColumn(Header = "Deposit", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NDEPOSIT
		{
			get { return this._NDEPOSIT; }
			set { this.SetValue(ref this._NDEPOSIT, value, nameof(NDEPOSIT)); }
		}

		private double _NDEPOSITBHC;
		[GridColumn(Header = "Deposit BHC", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NDEPOSITBHC
		{
			get { return this._NDEPOSITBHC; }
			set { this.SetValue(ref this._NDEPOSITBHC, value, nameof(NDEPOSITBHC)); }
		}

		private double _NSPANMARGIN;
		[GridColumn(Header = "SPAN + MVM Margin", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NSPANMARGIN
		{
			get { return this._NSPANMARGIN; }
			set { this.SetValue(ref this._NSPANMARGIN, value, nameof(NSPANMARGIN)); }
		}
		private double _NNETAVAILMARGIN;
		[GridColumn(Header = "Net Available Margin", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NNETAVAILMARGIN
		{
			get { return this._NNETAVAILMARGIN; }
			set { this.SetValue(ref this._NNETAVAILMARGIN, value, nameof(NNETAVAILMARGIN)); }
		}
		private double _NNETAVAILMARGINBHC;
		[GridColumn(Header = "Net Available Margin BHC", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NNETAVAILMARGINBHC
		{
			get { return this._NNETAVAILMARGINBHC; }
			set { this.SetValue(ref this._NNETAVAILMARGINBHC, value, nameof(NNETAVAILMARGINBHC)); }
		}

		[GridColumn(Header = "Fo Exposure", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NFOEXPOSURE
		{
			get { return this._NFOEXPOSURE; }
			set { this.SetValue(ref this._NFOEXPOSURE, value, nameof(NFOEXPOSURE)); }
		}
		private double _NCASHEXPOSURE;
		[GridColumn(Header = "Cash Exposure", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NCASHEXPOSURE
		{
			get { return this._NCASHEXPOSURE; }
			set { this.SetValue(ref this._NCASHEXPOSURE, value, nameof(NCASHEXPOSURE)); }
		}

		private double _NCASHEXPOSUREBHC;
		[GridColumn(Header = "Cash Exposure BHC", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NCASHEXPOSUREBHC
		{
			get { return this._NCASHEXPOSUREBHC; }
			set { this.SetValue(ref this._NCASHEXPOSUREBHC, value, nameof(NCASHEXPOSUREBHC)); }
		}

		private double _NMARGINPERCENT;
		/// <summary>
		/// Margin % is a plain double with the same N2 mask, so no percent sign is added and the
		/// value must already be on the scale it should show: 12.5 displays as 12.50, not 1,250.00.
		/// </summary>
		[GridColumn(Header = "Margin %", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NMARGINPERCENT
		{
			get { return this._NMARGINPERCENT; }
			set { this.SetValue(ref this._NMARGINPERCENT, value, nameof(NMARGINPERCENT)); }
		}

		private double _NMARGINPERCBHC;
		[GridColumn(Header = "Margin % BHC", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NMARGINPERCBHC
		{
			get { return this._NMARGINPERCBHC; }
			set { this.SetValue(ref this._NMARGINPERCBHC, value, nameof(NMARGINPERCBHC)); }
		}
		private double _NSHORTFALL;
		/// <summary>
		/// Shortfall and excess share this one column, so only the sign of the value tells them
		/// apart.
		/// </summary>
		[GridColumn(Header = "Shortfall/Excess", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NSHORTFALL
		{
			get { return this._NSHORTFALL; }
			set { this.SetValue(ref this._NSHORTFALL, value, nameof(NSHORTFALL)); }
		}

		private double _NOSSALES;
		[GridColumn(Header = "Outstanding Sales", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NOSSALES
		{
			get { return this._NOSSALES; }
			set { this.SetValue(ref this._NOSSALES, value, nameof(NOSSALES)); }
		}

		private double _NSPANSHORTAGE;
		[GridColumn(Header = "Span Shortage for Reporting", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N2", MaskUseAsDisplayFormat = true)]
		public double NSPANSHORTAGE
		{
			get { return this._NSPANSHORTAGE; }
			set { this.SetValue(ref this._NSPANSHORTAGE, value, nameof(NSPANSHORTAGE)); }
		}
		private double _NPENDINGCHEQUES;
		/// <summary>
		/// N with no digit count uses the culture's default number of decimals (two for en-US),
		/// unlike the explicit N2 on the earlier numeric columns.
		/// </summary>
		[GridColumn(Header = "Pending Cheques", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N", MaskUseAsDisplayFormat = true)]
		public double NPENDINGCHEQUES
		{
			get { return this._NPENDINGCHEQUES; }
			set { this.SetValue(ref this._NPENDINGCHEQUES, value, nameof(NPENDINGCHEQUES)); }
		}
		/// <summary>
		/// CMS unrealized credit
		/// </summary>
		private double _NUNREALIZEDCREDIT;
		[GridColumn(Header = "CMS Un Realized", EnableMask = true, MaskKind = MaskType.Numeric, Mask = "N", MaskUseAsDisplayFormat = true)]
		public double NUNREALIZEDCREDIT
		{
			get { return this._NUNREALIZEDCREDIT; }
			set { this.SetValue(ref this._NUNREALIZEDCREDIT, value, nameof(NUNREALIZEDCREDIT)); }
		}
	}
}
