namespace SelleZaDll.Apex.SelleZa.Dll
{
    public abstract partial class SpanCalculate : ApexClass
    {
        internal string ownerTag = string.Empty;
        internal bool isReady;

        public SpanCalculate()
        {
            // C# runs every field initializer before this body, so each source table below already
            // exists as an empty DataTable when it is handed to CopyTable. The sources are
            // registered first and the copies are taken afterwards, all once, at construction.
            this.RegisterSource(Core.ResourceStrings.GetString(577)); this.RegisterSource(Core.ResourceStrings.GetString(570)); this.RegisterSource(Core.ResourceStrings.GetString(593)); this.RegisterSource(Core.ResourceStrings.GetString(584)); this.RegisterSource(Core.ResourceStrings.GetString(531347)); this.RegisterSource(Core.ResourceStrings.GetString(618)); this.RegisterSource(Core.ResourceStrings.GetString(602)); this.RegisterSource(Core.ResourceStrings.GetString(609)); this.RegisterSource(Core.ResourceStrings.GetString(531338)); this.RegisterSource(Core.ResourceStrings.GetString(531329)); this.ClientWiseSpanBSE = Core.TableCopier.CopyTable(this.sourceClientWiseSpanBse); 
            // Each public span table is replaced here by what CopyTable returns for its matching
            // private source table. The empty table from the field initializer is only a
            // placeholder until this point.
            this.ClientWiseSpanNSE = Core.TableCopier.CopyTable(this.sourceClientWiseSpanNse);

            this.ClientWiseSpanNSEF = Core.TableCopier.CopyTable(this.sourceClientWiseSpanNseF); 
            this.ClientWiseSpanMCXD = Core.TableCopier.CopyTable(this.sourceClientWiseSpanMcxD);
            this.ClientWiseSpanBSEF = Core.TableCopier.CopyTable(this.sourceClientWiseSpanBseF);

            this.ClientWiseSpanNSEC = Core.TableCopier.CopyTable(this.sourceClientWiseSpanNseC); 
            this.ClientWiseSpanBSEC = Core.TableCopier.CopyTable(this.sourceClientWiseSpanBseC);

            this.ClientWiseSpanMCX = Core.TableCopier.CopyTable(this.sourceClientWiseSpanMcx);

            this.ClientWiseSpanBCX = Core.TableCopier.CopyTable(this.sourceClientWiseSpanBcx);
            this.ClientWiseSpanMCXC = Core.TableCopier.CopyTable(this.sourceClientWiseSpanMcxC);

            this.ClientWiseSpanNCDX = Core.TableCopier.CopyTable(this.sourceClientWiseSpanNcdx);

            // Summary tables follow the same pattern as the client tables above: one copy per
            // exchange and segment, taken from the matching private source field.
            this.SummaryWiseSpanBSE = Core.TableCopier.CopyTable(this.sourceSummaryWiseSpanBse); 
            this.SummaryWiseSpanNSE = Core.TableCopier.CopyTable(this.sourceSummaryWiseSpanNse);

            this.SummaryWiseSpanNSEF = Core.TableCopier.CopyTable(this.sourceSummaryWiseSpanNseF); 
            this.SummaryWiseSpanMCXD = Core.TableCopier.CopyTable(this.sourceSummaryWiseSpanMcxD);
            this.SummaryWiseSpanBSEF = Core.TableCopier.CopyTable(this.sourceSummaryWiseSpanBseF);

            this.SummaryWiseSpanNSEC = Core.TableCopier.CopyTable(this.sourceSummaryWiseSpanNseC); 
            this.SummaryWiseSpanBSEC = Core.TableCopier.CopyTable(this.sourceSummaryWiseSpanBseC);

            this.SummaryWiseSpanMCX = Core.TableCopier.CopyTable(this.sourceSummaryWiseSpanMcx);

            this.SummaryWiseSpanBCX = Core.TableCopier.CopyTable(this.sourceSummaryWiseSpanBcx);
            this.SummaryWiseSpanMCXC = Core.TableCopier.CopyTable(this.sourceSummaryWiseSpanMcxC);

            this.SummaryWiseSpanNCDX =
                Core.TableCopier.CopyTable(this.sourceSummaryWiseSpanNcdx);
        }

        /// <summary>
        /// Public per-client span tables, one per exchange and segment. Each starts as an empty
        /// DataTable, so it is non-null even before the constructor body runs. Callers read and
        /// replace these fields directly, with no property in between.
        /// </summary>
        public System.Data.DataTable ClientWiseSpanBSE = new System.Data.DataTable();
        public System.Data.DataTable ClientWiseSpanNSE = new System.Data.DataTable();

        public System.Data.DataTable ClientWiseSpanNSEF = new System.Data.DataTable();
        public System.Data.DataTable ClientWiseSpanMCXD = new System.Data.DataTable();
        public System.Data.DataTable ClientWiseSpanBSEF = new System.Data.DataTable();

        public System.Data.DataTable ClientWiseSpanNSEC = new System.Data.DataTable();
        public System.Data.DataTable ClientWiseSpanBSEC = new System.Data.DataTable();

        public System.Data.DataTable ClientWiseSpanMCX = new System.Data.DataTable();
        public System.Data.DataTable ClientWiseSpanBCX = new System.Data.DataTable();
        public System.Data.DataTable ClientWiseSpanMCXC = new System.Data.DataTable();
        public System.Data.DataTable ClientWiseSpanNCDX = new System.Data.DataTable();
        public System.Data.DataTable ClientWiseSpanMCXS = new System.Data.DataTable();
        /// <summary>
        /// These client tables have no private source table in this class and are not set by the
        /// constructor, so they stay empty until other code fills them.
        /// </summary>
        public System.Data.DataTable ClientWiseFomtm = new System.Data.DataTable();
        public System.Data.DataTable ClientWisePreviousSpan = new System.Data.DataTable();
        public System.Data.DataTable ClientWisePremium = new System.Data.DataTable();
        public System.Data.DataTable ClientWiseFinancialBalance = new System.Data.DataTable();

        /// <summary>
        /// Public summary span tables, set up the same way as the client-wise tables.
        /// </summary>
        public System.Data.DataTable SummaryWiseSpanBSE = new System.Data.DataTable();
        public System.Data.DataTable SummaryWiseSpanNSE = new System.Data.DataTable();

        public System.Data.DataTable SummaryWiseSpanNSEF = new System.Data.DataTable();
        public System.Data.DataTable SummaryWiseSpanMCXD = new System.Data.DataTable();
        public System.Data.DataTable SummaryWiseSpanBSEF = new System.Data.DataTable();

        public System.Data.DataTable SummaryWiseSpanNSEC = new System.Data.DataTable();
        public System.Data.DataTable SummaryWiseSpanBSEC = new System.Data.DataTable();

        public System.Data.DataTable SummaryWiseSpanMCX = new System.Data.DataTable();
        public System.Data.DataTable SummaryWiseSpanBCX = new System.Data.DataTable();
        public System.Data.DataTable SummaryWiseSpanMCXC = new System.Data.DataTable();
        public System.Data.DataTable SummaryWiseSpanNCDX = new System.Data.DataTable();
        public System.Data.DataTable SummaryWiseFomtm = new System.Data.DataTable();
        public System.Data.DataTable SummaryWiseSpanMCXS = new System.Data.DataTable();
        /// <summary>
        /// Each error message starts empty rather than null, so callers can test it for emptiness
        /// without a null check.
        /// </summary>
        public string SpanErrorMessage = string.Empty;
        public string MtmForSquareOffWErrorMessage = string.Empty;
        public string PreviousSpanErrorMessage = string.Empty;
        public string PremiumErrorMessage = string.Empty;
        public string FinancialErrorMessage = string.Empty;

        /// <summary>
        /// Pending notice texts start empty and are private, so only members of this partial class
        /// can set or read them.
        /// </summary>
        private string pendingNoticeA = string.Empty;
        private string pendingNoticeB = string.Empty;
        private string pendingNoticeC = string.Empty;
        private string pendingNoticeD = string.Empty;
        /// <summary>
        /// This is taken from Core.ClockSource when the instance is created, so a new instance
        /// starts with its refresh time at creation rather than at a default DateTime.
        /// </summary>
        private System.DateTime lastRefreshTime = Core.ClockSource.Now();
        private string pendingNoticeE = string.Empty;
        private string pendingNoticeF = string.Empty;
        private string pendingNoticeG = string.Empty; 
        private string pendingNoticeH = string.Empty;
        private string pendingNoticeI = string.Empty;
        private string pendingNoticeJ = string.Empty;
        private string pendingNoticeK = string.Empty;
        
        private string pendingNoticeL = string.Empty;
        private string pendingNoticeM = string.Empty;
        /// <summary>
        /// The record limit is read once per instance, during field initialization, so a later
        /// change at the source has no effect on existing instances.
        /// </summary>
        private int maxRecordCount = Core.BlobReader.ReadInt32(62672);

        private System.Data.DataTable spareTableOne = new System.Data.DataTable();
        /// <summary>
        /// Private source tables are the inputs the constructor copies into the public tables of
        /// the same exchange and segment.
        /// </summary>
        private System.Data.DataTable sourceClientWiseSpanBse = new System.Data.DataTable();
        private System.Data.DataTable sourceClientWiseSpanNse = new System.Data.DataTable();

        private System.Data.DataTable sourceClientWiseSpanNseF = new System.Data.DataTable();

        private System.Data.DataTable sourceClientWiseSpanMcxD = new System.Data.DataTable();
        private System.Data.DataTable sourceClientWiseSpanBseF = new System.Data.DataTable();

        private System.Data.DataTable sourceClientWiseSpanNseC = new System.Data.DataTable();
        private System.Data.DataTable sourceClientWiseSpanBseC = new System.Data.DataTable();

        private System.Data.DataTable sourceClientWiseSpanMcx = new System.Data.DataTable();

        private System.Data.DataTable sourceClientWiseSpanBcx = new System.Data.DataTable();
        private System.Data.DataTable sourceClientWiseSpanMcxC = new System.Data.DataTable();

        private System.Data.DataTable sourceClientWiseSpanNcdx = new System.Data.DataTable();

        private System.Data.DataTable spareTableTwo = new System.Data.DataTable();
        private System.Data.DataTable spareTableThree = new System.Data.DataTable();
        private System.Data.DataTable spareTableFour = new System.Data.DataTable();

        private System.Data.DataTable sourceSummaryWiseSpanBse = new System.Data.DataTable();

        private System.Data.DataTable sourceSummaryWiseSpanNse = new System.Data.DataTable();

        private System.Data.DataTable sourceSummaryWiseSpanNseF = new System.Data.DataTable();

        private System.Data.DataTable sourceSummaryWiseSpanBseF = new System.Data.DataTable();
        private System.Data.DataTable sourceSummaryWiseSpanNseC = new System.Data.DataTable();

        private System.Data.DataTable sourceSummaryWiseSpanBseC = new System.Data.DataTable();

        private System.Data.DataTable sourceSummaryWiseSpanMcxD = new System.Data.DataTable();
        private System.Data.DataTable sourceSummaryWiseSpanMcx = new System.Data.DataTable();

        private System.Data.DataTable sourceSummaryWiseSpanBcx = new System.Data.DataTable();
        private System.Data.DataTable sourceSummaryWiseSpanMcxC = new System.Data.DataTable();

        private System.Data.DataTable sourceSummaryWiseSpanNcdx = new System.Data.DataTable();

        private System.Data.DataTable spareTableFive = new System.Data.DataTable();

        private System.Data.DataTable spareTableSix = new System.Data.DataTable();

        private string pendingNoticeN = string.Empty;

        /// <summary>
        /// Margin calculation is off by default; a caller has to set SpanMarginCalculator to true
        /// to switch it on.
        /// </summary>
        private bool spanMarginEnabled = false;

        /// <summary>
        /// This is a plain pass-through to spanMarginEnabled, with no validation or side effects on
        /// get or set.
        /// </summary>
        public bool SpanMarginCalculator
        {
            get { return spanMarginEnabled; }
            set { spanMarginEnabled = value; }
        }
    }
}
