/*
 * Drives a trial-balance style report screen whose OptionType string picks one of several layouts:
 * plain trial balance, client or account financial status, forthcoming debit/credit by day,
 * exchange-wise balances and multi-firm balances. The constructor fixes OptionType, builds the
 * grid columns and starts an asynchronous load of the exchange, branch, product, region, zone and
 * firm master lists into the filter controls. OkClick, RefreshClick and the print window all route
 * through OptionSelect, which checks the filters, fills shared filter fields and calls one of two
 * report services. Their completion handlers either bind rows to the grid, open a server report
 * preview or pass a DOS-style file to PrintFactory. Filter fields such as lcZoneFilter and
 * lcReportNo are written by one step and read by later ones, so OptionSelect must run before
 * ExcelClick or a completion handler can show the right headings.
 */
#pragma warning disable 1591
namespace FenraTo.MainReports
{
    using DevExpress.Xpf.LayoutControl;
    using FenraTo.MainReportProxy;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Input;
    using System.Windows.Media;
    using Model;
    using LDLibrary;
    using System.Xml.Linq;
    using AuthenticationProxy;
    using AppControls;
    using LDLibrary.Windows.Encryption;
    using DevExpress.DocumentServices.ServiceModel.Client;
    using DevExpress.Xpf.Printing;
    using System.Windows.Documents;
    using DevExpress.Printing;
    using DevExpress.Data;
    using ReportDataProxy;
    using LDLibrary.Windows.DataAccess;

    /// <summary>
    /// Trial Balance Form
    /// </summary>
    public partial class TrialBalance : BaseControl, IBaseControl
    {
        /// <summary>
        /// Master lists kept from the FillDetails load so the zone, region and branch popups can
        /// cascade their selections and the ledger zoom can receive the exchange list.
        /// </summary>
        private List<GetRegionMaster> _Regioncode;
        private List<GetBranchMaster> _Branchcode;
        private List<GetZonalMaster> _ZonalMaster;
        private List<ExchangeMaster> _ExchCode;

        /// <summary>
        /// lcReportNo holds the report number chosen by ChangeOption or FillPrintOption; ExcelClick
        /// switches on it and the service calls and report previews pass it on.
        /// </summary>
        private string lcReportNo; public string lcZoneCode;
        /// <summary>
        /// Filter texts rebuilt by OptionSelect on each run; an empty value means the matching
        /// control was disabled, which the Excel and report headings show as "All Zone", "All
        /// Region" and so on.
        /// </summary>
        public string lcZoneFilter = string.Empty; public string lcRegionFilter = string.Empty; public string lcFirmFilter = string.Empty; public string lcBranchFilter = string.Empty;
        public string lcExchangeFilter = string.Empty; public string lcProductFilter = string.Empty; public string lcIudsstring = string.Empty;

        /// <summary>
        /// Flags sent to the service: 1 means the whole zone, region, branch, exchange or product
        /// set is used, and 0 means only the matching filter text applies.
        /// </summary>
        private int lnEntireZone = 0; private int lnEntireRegion = 0; private int lnEntireBranch = 0;
        private int lnEntireExchange = 0; private int lnEntireProduct = 0;

        /// <summary>
        /// Mode values passed to the service calls; tnAngleselection is chosen per OptionType in
        /// OptionSelect, and tnIgnorefirmnumber is 0 only when the selected firm equals the current
        /// company's firm number.
        /// </summary>
        private int tnAngleselection = 0; private int tnIgnorefirmnumber = 0; private int tnDatasessionid = 0;
        private int tnIgnorestartdate = 0; private int tnIgnoreExchange = 0;

        /// <summary>
        /// Strings forwarded unchanged to the service calls and to the ledger zoom filter.
        /// </summary>
        private string tcMainString = string.Empty; private string tcSubString = string.Empty;
        /// <summary>
        /// Set to "Printer" or "File" when the output combo changes and forwarded to the DOS file
        /// calls.
        /// </summary>
        private string lcReportSelect = string.Empty;

        /// <summary>
        /// Set from the financial year end in OptionSelect for the forthcoming reports and moved
        /// forward one day in GridColumnGenerator.
        /// </summary>
        private System.DateTime ldEndDate;

        /// <summary>
        /// The three working days after the end date, worked out in GridColumnGenerator; they
        /// become column headers for the forthcoming reports and the date range used when zooming
        /// from one of the day columns.
        /// </summary>
        private System.DateTime Day1DrCr;
        private System.DateTime Day2DrCr;
        private System.DateTime Day3DrCr;

        /// <summary>
        /// Each flag is true while its filter control is enabled, meaning the user picked specific
        /// values; the Checked handlers clear it and the Unchecked handlers set it, and
        /// CheckEditClick applies them back to the controls.
        /// </summary>
        private bool chkExchFlag = false;
        private bool chkProdFlag = false;
        private bool chkZoneFlag = false;
        private bool chkFirmFlag = true;
        private bool chkBranchFlag = false;
        private bool chkRegionFlag = false;

        private double netdebitTotal = 0; private double netCreditTotal = 0;

        /// <summary>
        /// Main heading sent to the server report; OptionSelect, ChangeOption and FillPrintOption
        /// replace it per report.
        /// </summary>
        private string lcMainHeading = "TRIAL BALANCE REPORT";
        /// <summary>
        /// Column labels and codes for up to four firms in the multi-firm report, filled by
        /// FirmHeading; firms after the fourth are gathered into lnOthFirm.
        /// </summary>
        private string ln1stFirm = "Firm1"; private string ln2stFirm = "Firm2"; private string ln3stFirm = "Firm3"; private string ln4stFirm = "Firm4"; private string lnOthFirm = "  ";
        private string ln1stFirmCd = "  "; private string ln2stFirmCd = "  "; private string ln3stFirmCd = "  "; private string ln4stFirmCd = "  ";
        private string lnOthFirmCd = "  ";

        /// <summary>
        /// Exchange codes for up to six preference slots used by the exchange-wise report; two
        /// spaces mark a slot that ExchSelection did not fill, and OptionSelect skips renaming
        /// those columns.
        /// </summary>
        private string ln1stExch = "  "; private string ln2stExch = "  "; private string ln3stExch = "  ";
        private string ln4stExch = "  "; private string ln5stExch = "  "; private string ln6stExch = "  ";

        /// <summary>
        /// Comma-joined codes of exchanges whose preference is outside 1 to 6.
        /// </summary>
        private string lnOthExch = "  ";

        private string tcDbfalias = string.Empty;
        /// <summary>
        /// OptionType is the report selector given to the constructor, and tnReportOutput is the
        /// sort and status code built in OkClick.
        /// </summary>
        private string OptionType = string.Empty;
        private string tnReportOutput = string.Empty;

        //for Shortcut Keys
        List<tbllds> lstShortcutInfo = new List<tbllds>();

        //Web Service creation
        MainReportServiceClient loWebSrv = null;
        /// <summary>
        /// loWebSrv serves the grid and DOS file calls, loRptSrv serves the server report preview
        /// calls, and _Proxyauthentctn is used only to log the Excel export of report 051.
        /// </summary>
        ReportDataServiceClient loRptSrv = null;
        AuthenticationServiceClient _Proxyauthentctn = null;
        /// <summary>
        /// Set on any key down in the grid view and read on key up, where Return then opens the
        /// ledger zoom.
        /// </summary>
        bool _CtrlPressed = false;

        /// <summary>
        /// Modal print window built by PrintClick; OptionSelect hides it when a printer or preview
        /// request starts.
        /// </summary>
        public MyDxWindow dxNetPrint = null;

        public string GetTitle()
        {
            // The financial-year title is the fallback for every OptionType not listed below,
            // including MainReport538.
            var lstr = "Trial Balance for the F.Y. " + CurrentCompany.FinancialYear;
            if (OptionType == "FinancialS200") lstr = "Current Financial Status";
            else if (OptionType == "AccountGro441") lstr = "Current Financial Status of all Client";
            else if (OptionType == "FinancialS202") lstr = "Current + Forthcoming Dr/Cr of all Clients";
            else if (OptionType == "MultiFirmC1136") lstr = "Multi Firm Trial Balance";
            else if (OptionType == "CashBankDe946") lstr = "Current + Forthcoming Dr/Cr of all Bank A/c";
            else if (OptionType == "StockExcha169") lstr = "Current Financial Status of Exchanges";
            else if (OptionType == "FinancialS1203") lstr = "Client Financial Balances Exchangewise";
            return lstr;
        }

        public Control DefaultFocusableControl
        {
            // No control receives default focus through the interface; focus is set later through
            // dispatcher and delayed calls.
            get { return null; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pOptionType">Report Selection</param>
        public TrialBalance(string pOptionType)
        {
            // Controls must exist before the OK function and shortcut grid below reference them.
            InitializeComponent();
            // The print window's OK action runs the same code as the OK button click handler.
            butSearch.OkFunc = new Func<bool>(() =>
            {
                OkClick();
                return true;
            });

            ShortCutBind();
            // OptionType has to be set before GridColumnGenerator and FillDetails, since both
            // branch on it.
            OptionType = pOptionType;
            //Currently focused ActionControl
            _CurrActionControl = BtnBasic;

            this.CrudNavigation();
            // Builds the first set of columns; for FinancialS202 and CashBankDe946, OptionSelect
            // rebuilds them so the day headers follow the end date chosen at run time.
            this.GridColumnGenerator();
            // Starts the asynchronous master data load; the filter combos stay empty until its
            // completion handler runs.
            this.FillDetails();
        }

        //Features show on Infobox
        private void ShortCutBind()
        {
            // Each entry is a feature label, its key and a description shown in the shortcut info
            // grid.
            lstShortcutInfo.Add(new tbllds() { STr1 = "Grid Dbl click + Zooming Opt", STr2 = "F9", STr3 = "Client Bill Zoom" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });

            // Hands the finished list to the shortcut info grid.
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }

        /// <summary>
        /// InfoClick
        /// </summary>
        private void InfoClick()
        {
            // Shows the shortcut info panel; pressing K on the form hides it again.
            this.ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// GetOutputType
        /// </summary>
        public void GetOutputType()
        {
            // Item order matters: OkClick and cboOutPut_SelectedIndexChanged read cboOutPut by
            // index, where 0 is Printer, 1 File, 2 Dos Preview and 3 Window Preview.
            List<tblld> OutPutType = new List<tblld>();
            OutPutType.Add(new tblld() { Str1 = "Printer" });
            OutPutType.Add(new tblld() { Str1 = "File" });
            OutPutType.Add(new tblld() { Str1 = "Dos Preview" });
            OutPutType.Add(new tblld() { Str1 = "Window Preview" });
            cboOutPut.ValueMember = "Str1";
            cboOutPut.DisplayMember = "Str1";
            // Window Preview is the default, so OkClick with no change opens the server report
            // preview.
            cboOutPut.SelectedIndex = 3;
            cboOutPut.ItemsSource = OutPutType;

            // Status text is read by OkClick by its display text ("Debtors" or "Creditors"); any
            // other choice uses the plain sort codes.
            List<tblld> StatusType = new List<tblld>();
            StatusType.Add(new tblld() { Str2 = "All Clients" });
            StatusType.Add(new tblld() { Str2 = "Debtors" });
            StatusType.Add(new tblld() { Str2 = "Creditors" });
            cbcStatus.ValueMember = "Str2";
            cbcStatus.DisplayMember = "Str2";
            cbcStatus.SelectedIndex = 0;
            cbcStatus.ItemsSource = StatusType;

            List<tblld> SegementType = new List<tblld>();
            SegementType.Add(new tblld() { Str2 = "Cash Segment" });
            SegementType.Add(new tblld() { Str2 = "Derivatives Segment" });
            SegementType.Add(new tblld() { Str2 = "Both Segment" });
            cbcSegement.ValueMember = "Str2";
            cbcSegement.DisplayMember = "Str2";
            cbcSegement.ItemsSource = SegementType;
            cbcSegement.SelectedIndex = 2;

            // OkClick reads this combo by index: 0 alphabetical, 1 by code and 2 by decreasing
            // balance.
            List<tblld> ReportType = new List<tblld>();
            ReportType.Add(new tblld() { Str2 = "Alphabetical" });
            ReportType.Add(new tblld() { Str2 = "Codewise" });
            ReportType.Add(new tblld() { Str2 = "Decreasing Balance" });
            cbcReport.ValueMember = "Str2";
            cbcReport.DisplayMember = "Str2";
            cbcReport.SelectedIndex = 0;
            cbcReport.ItemsSource = ReportType;

            // Focus is deferred through the dispatcher so it applies after the print window has
            // laid out its content.
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                this.cboOutPut.Focus();
            }));
        }

        /// <summary>
        /// FirmHeading
        /// </summary>
        public void FirmHeading()
        {
            try
            {
                string lcShortName = string.Empty;
                string tcFirmList = string.Empty;
                // Labels are reset each call so a smaller firm selection does not keep names from
                // an earlier run.
                ln1stFirm = "Firm1"; ln2stFirm = "Firm2"; ln3stFirm = "Firm3"; ln4stFirm = "Firm4";
                List<FirmMasterEntity> _listFirm = new List<FirmMasterEntity>();
                // The combo's full source list is searched for each selected code, so a code
                // listed twice in the source adds two entries to _listFirm.
                List<FirmMasterEntity> _Firmcode = cbcFirm.ItemsSource as List<FirmMasterEntity>;

                // Collects the entities behind each selected firm in selection order; this order
                // decides which firm lands in which column slot.
                for (short i = 0; i <= cbcFirm.SelectedItems.Count - 1; i++)
                {
                    string _getFirmcode = ((FirmMasterEntity)cbcFirm.SelectedItems[i]).CUSERFIRMCODE;
                    _listFirm.AddRange(_Firmcode.Where(p => p.CUSERFIRMCODE.Equals(_getFirmcode)));
                }

                for (int i = 0; i <= _listFirm.Count - 1; i++)
                {
                    lcShortName = _listFirm.ElementAt(i).CSHORTNAME;
                    string ShortCode = _listFirm.ElementAt(i).CUSERFIRMCODE;

                    // The first four firms fill the four column slots, using the short name when
                    // present and the user firm code otherwise; with fewer than four firms the
                    // remaining slots keep their Firm1 to Firm4 defaults.
                    if (i == 0) { ln1stFirm = string.IsNullOrWhiteSpace(lcShortName) ? ShortCode : lcShortName; ln1stFirmCd = ShortCode; }
                    if (i == 1) { ln2stFirm = string.IsNullOrWhiteSpace(lcShortName) ? ShortCode : lcShortName; ln2stFirmCd = ShortCode; }
                    if (i == 2) { ln3stFirm = string.IsNullOrWhiteSpace(lcShortName) ? ShortCode : lcShortName; ln3stFirmCd = ShortCode; }
                    if (i == 3) { ln4stFirm = string.IsNullOrWhiteSpace(lcShortName) ? ShortCode : lcShortName; ln4stFirmCd = ShortCode; }

                    // Firm short names are also collected into tcFirmList as a comma-joined
                    // string.
                    if (lcShortName != null) tcFirmList += lcShortName != null ? lcShortName + "," : string.Empty;

                    // Firms from the fifth onward have their short names appended to lnOthFirm.
                    if (!(i == 0 | i == 1 | i == 2 | i == 3))
                    {
                        lnOthFirm += lcShortName != null ? lcShortName + "," : String.Empty;
                        lnOthFirmCd = ShortCode != null ? ShortCode + "," : string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the error log with the method name and not shown; the
                // labels keep whatever values were set before the failure.
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// ExchSelection
        /// </summary>
        public void ExchSelection()
        {
            // Reads the exchange list bound to leExchRef and sorts exchange codes into the six
            // preference slots used as column headers by the exchange-wise report.
            int ExchRow = ((List<ExchangeMaster>)leExchRef.ItemsSource).Count;
            string nModeExch = string.Empty;
            string lnExchFilter = string.Empty;
            // All slots are reset to the two-space marker so that slots unused in this run are
            // skipped by OptionSelect.
            ln1stExch = "  "; ln2stExch = "  "; ln3stExch = "  "; ln4stExch = "  "; ln5stExch = "  "; ln6stExch = "  "; lnOthExch = "  ";

            for (int i = 0; i < ExchRow - 1; i++)
            {
                // Each row's NPREFERENCE string decides its slot: "1" to "6" pick a column, "0" or
                // null leaves the exchange out.
                string nPreference = new List<ExchangeMaster>((List<ExchangeMaster>)leExchRef.ItemsSource)[i].NPREFERENCE;
                string lcExch = new List<ExchangeMaster>((List<ExchangeMaster>)leExchRef.ItemsSource)[i].CODE;

                // If two exchanges share a preference, the later one in the list takes the slot.
                if (nPreference == "1") { ln1stExch = lcExch; }
                if (nPreference == "2") { ln2stExch = lcExch; }
                if (nPreference == "3") { ln3stExch = lcExch; }
                if (nPreference == "4") { ln4stExch = lcExch; }
                if (nPreference == "5") { ln5stExch = lcExch; }
                if (nPreference == "6") { ln6stExch = lcExch; }

                // Every exchange with a non-zero preference is added to the text shown in
                // leExchRef, whether it took a slot or not.
                if (nPreference != "0" && nPreference != null)
                {
                    lnExchFilter += (lcExch != null) ? lcExch + "," : lcExch + string.Empty;
                }
                else { lcExch = string.Empty; }

                // Exchanges with a preference outside 1 to 6 go into the "others" list.
                if (nPreference != "1" && nPreference != "2" && nPreference != "3" && nPreference != "4" && nPreference != "5" && nPreference != "6" && nPreference != null)
                {
                    lnOthExch += (lcExch != null) ? lcExch + "," : lcExch + string.Empty;
                }
            }

            // Drops the trailing comma; for example exchanges "A" with preference 1 and "B" with
            // preference 7 give the text "A,B".
            if (lnExchFilter.Length > 0) { leExchRef.Text = lnExchFilter.Substring(0, lnExchFilter.Length - 1); }
            if (lnOthExch.Length > 0) { lnOthExch = lnOthExch.Substring(0, lnOthExch.Length - 1); }
        }
        
        /// <summary>
        /// ZoomOptions
        /// </summary>
        private void ZoomOptions()
        {
            // Opens a ledger detail tab for the focused grid row; it does nothing while no row has
            // focus.
            if (grConTrialBalance.GetFocusedRow() != null)
            {
                string lcExch; string lcFirmCode = string.Empty; string lcExchName = string.Empty; string lcBranch = string.Empty;

                int linExch = 0; string lcAccountName = string.Empty;
                string lcAccountcode = string.Empty; string lcStartDate = string.Empty; string lcEndDate = string.Empty;
                double lnVDrAmount = 0.00; double lnVCrAmount = 0.00; double lnDrAmount = 0.00; double lnCrAmount = 0.00;

                // Default zoom range is the report's own start and end dates; the forthcoming
                // report may narrow it to a single day below.
                DateTime startDate = DateTime.Parse(ddpdtStart.DisplayText);
                DateTime endDate = DateTime.Parse(ddpdtEndTo.DisplayText);

                string lcproductCode = cbcProduct.IsEnabled ? "-1" : cbcProduct.SelectedText;
                if (lnDrAmount.ToString() == "0")
                {
                    lcExch = lnCrAmount.ToString();
                }
                else
                {
                    lcExch = lnDrAmount.ToString();
                }

                // The exchange filter passes through to the zoom only when the exchange check box
                // had been cleared, so that specific exchanges were picked.
                if (chkExchFlag == false)
                {
                    lnEntireExchange = 1; linExch = 0; lcExchName = string.Empty;
                }
                else if (chkExchFlag == true)
                {
                    lnEntireExchange = 0; linExch = 1; lcExchName = cbcExchange.Text;
                }

                // A branch code is passed only when the branch filter is on and chkFirmFlag is
                // true.
                if (chkBranchFlag == false)
                {
                    lnEntireBranch = 0; lcBranch = string.Empty;
                }
                else
                {
                    if (chkFirmFlag == true)
                    {
                        lnEntireBranch = 1;
                        lcBranch = leBranch.Text;
                    }
                }
                
                // Throws if no firm entity is selected, since Firm is dereferenced in both
                // branches below.
                FirmMasterEntity Firm = this.cbcFirm.SelectedItemValue as FirmMasterEntity;

                // IgnoreFirmNumber is 0 only when the firm filter is on and the selected firm is
                // the current company's own firm; in every other case the chosen firm code is sent
                // with IgnoreFirmNumber 1.
                if (chkFirmFlag == true)
                {
                    if (Firm.CUSERFIRMCODE == CurrentCompany.Firmnumber)
                    {
                        tnIgnorefirmnumber = 0;
                        lcFirmCode = CurrentCompany.Firmnumber;
                    }
                    else
                    {
                        tnIgnorefirmnumber = 1;
                        lcFirmCode = Firm.CUSERFIRMCODE;
                    }
                }
                else if (chkFirmFlag == false)
                {
                    tnIgnorefirmnumber = 1;
                    lcFirmCode = Firm.CUSERFIRMCODE;
                }

                // Account and amounts come from the grid's selected item, which must be a
                // FinancialSummarySC row.
                lcAccountName = ((Model.FinancialSummarySC)grConTrialBalance.SelectedItem).ACCTNAME;
                lcAccountcode = ((Model.FinancialSummarySC)grConTrialBalance.SelectedItem).CODE;
                lnVDrAmount = ((Model.FinancialSummarySC)grConTrialBalance.SelectedItem).CRAMOUNT;
                lnVCrAmount = ((Model.FinancialSummarySC)grConTrialBalance.SelectedItem).DRAMOUNT;
                lnDrAmount = ((Model.FinancialSummarySC)grConTrialBalance.SelectedItem).CRNETFIG;
                lnCrAmount = ((Model.FinancialSummarySC)grConTrialBalance.SelectedItem).DRNETFIG;
                //Added for Date Based
                string Column = grConTrialBalance.CurrentColumn.FieldName;

                // The ledger screen is created before its filter is known and filled in below.
                FinanceScreen zoomLed = new FinanceScreen(true);

                // For the forthcoming report the clicked column picks the range: a day column
                // zooms to that single day, a final net column zooms to the whole financial year,
                // and any other column keeps the report dates.
                if (OptionType == "FinancialS202")
                {
                    // Day1DrCr, Day2DrCr and Day3DrCr were set by GridColumnGenerator when the
                    // columns were built.
                    if (Column == "DAY1TOTALDR" || Column == "DAY1TOTALCR")
                    {
                        lcStartDate = Day1DrCr.ToShortDateString();
                        lcEndDate = Day1DrCr.ToShortDateString();

                        startDate = Convert.ToDateTime(Day1DrCr);
                        endDate = Convert.ToDateTime(Day1DrCr);
                    }
                    else if (Column == "DAY2TOTALDR" || Column == "DAY2TOTALCR")
                    {
                        lcStartDate = Day2DrCr.ToShortDateString();
                        lcEndDate = Day2DrCr.ToShortDateString();

                        startDate = Convert.ToDateTime(Day2DrCr);
                        endDate = Convert.ToDateTime(Day2DrCr);
                    }
                    else if (Column == "DAY3TOTALDR" || Column == "DAY3TOTALCR")
                    {
                        lcStartDate = Day3DrCr.ToShortDateString();
                        lcEndDate = Day3DrCr.ToShortDateString();

                        startDate = Convert.ToDateTime(Day3DrCr);
                        endDate = Convert.ToDateTime(Day3DrCr);
                    }
                    else if (Column == "DRNETFIG" || Column == "CRNETFIG")
                    {
                        lcStartDate = CurrentCompany.FinStartdate;
                        lcEndDate = CurrentCompany.FinEnddate;

                        startDate = Convert.ToDateTime(CurrentCompany.FinStartdate);
                        endDate = Convert.ToDateTime(CurrentCompany.FinEnddate);
                    }
                    else
                    {
                        // The text ranges follow the pickers while startDate and endDate keep the
                        // values parsed at the top of the method.
                        lcStartDate = ddpdtStart.DateTime.ToString("dd/MM/yyyy");
                        lcEndDate = ddpdtEndTo.DateTime.ToString("dd/MM/yyyy");
                    }
                }
                else
                {
                    lcStartDate = ddpdtStart.DateTime.ToString("dd/MM/yyyy");
                    lcEndDate = ddpdtEndTo.DateTime.ToString("dd/MM/yyyy");
                }

                // The exchange filter flag is forced to 0 for the account codes SYS14 and SYS18,
                // and always for StockExcha169.
                if (!OptionType.Equals("StockExcha169") && (lcAccountcode == "SYS14" | lcAccountcode == "SYS18")) lnEntireExchange = 0;
                else if (OptionType.Equals("StockExcha169")) lnEntireExchange = 0;

                // Packs the account, dates and filters into the grid filter that the ledger screen
                // uses to load its rows; IgnoreStartDate -1 and OnlyClient 1 are fixed for every
                // zoom.
                FinancialGridFilter GridFilter = new FinancialGridFilter()
                {
                    OOWNCODE = lcAccountcode,
                    FIBSACCT = lcAccountName,
                    StartDate = startDate,
                    EndDate = endDate,
                    IgnoreFirmNumber = tnIgnorefirmnumber,
                    AngleSelection = tnAngleselection,
                    DataSessionID = tnDatasessionid,
                    strBackEnd = CurrentCompany.BackEnd,
                    strDbFalias = tcDbfalias,
                    strMain = tcMainString,
                    strSub = string.Empty,
                    ExchangeName = lcExchName,
                    BranchCode = lcBranch,
                    FirmCodes = lcFirmCode,
                    IgnoreStartDate = -1,
                    IgnoreExchange = 0,
                    PerticularExchange = linExch,
                    PerticularBranch = lnEntireBranch,
                    OnlyClient = 1,
                    SortingBy = "FIBSACCT"
                };

                // The ledger's own selection area and account code box are hidden and read-only,
                // so the zoomed tab shows only the chosen account.
                zoomLed.objFilterOfGrid = GridFilter;
                zoomLed.cboCompanies.Text = lcFirmCode;
                zoomLed.dtFrom.Text = startDate.ToString("dd/MM/yyyy");
                
                zoomLed.laySelectCri.Visibility = Visibility.Collapsed;
                zoomLed.txtAccCode.IsReadOnly = true;
                zoomLed.layoutItem10.Visibility = Visibility.Collapsed;
                zoomLed.dtTo.Text = endDate.ToString("dd/MM/yyyy");
                zoomLed.layAccDetails.DataContext = GridFilter;
                zoomLed.txtAccCode.Visibility = Visibility.Collapsed;
                zoomLed.ctxtAccCode.Visibility = Visibility.Visible;
                zoomLed.ctxtAccCode.Text = lcAccountcode;
                zoomLed.ctxtAccCode.IsReadOnly = true;

                // The ledger loads its data only after the filter, dates and exchange list are in
                // place.
                zoomLed.objFilterCriteria.EntireExchange = chkExchange.IsChecked == true ? 1 : 0;
                zoomLed.objFilterCriteria.EntireOperation = 1;
                zoomLed.listExchange = _ExchCode;
                // Loads the ledger rows now that the filter is set, then the screen is added as a
                // tab.
                zoomLed.FillGridData();
                zoomLed._CurrActionControl = zoomLed.navCrud;
                //Add Dockable layout
                AddTabItem(zoomLed, "Financial Statement Details");
            }
        }

        /// <summary>
        /// OkClick
        /// </summary>
        private void OkClick()
        {
            // The DOS file name is required even for the window preview path.
            if (ctxtFilename.Text == string.Empty)
            {
                MyMessageHelper.ShowMessage("File Name cannot be left Empty");
                return;
            }

            // Designated Report Command Code
            if (cbcStatus.Text == "Debtors")
            {
                // Status and sort order combine into the report output code; for example Debtors
                // with "Codewise" (index 1) gives "DebtorsCode", and All Clients with index 2
                // gives "De".
                if (cbcReport.SelectedIndex == 0) { tnReportOutput = "DebtorsAlpha"; }
                else if (cbcReport.SelectedIndex == 1) { tnReportOutput = "DebtorsCode"; }
                else if (cbcReport.SelectedIndex == 2) { tnReportOutput = "DebtorsBal"; }
            }
            else if (cbcStatus.Text == "Creditors")
            {
                if (cbcReport.SelectedIndex == 0) { tnReportOutput = "CreditorsAlpha"; }
                else if (cbcReport.SelectedIndex == 1) { tnReportOutput = "CreditorsCode"; }
                else if (cbcReport.SelectedIndex == 2) { tnReportOutput = "CreditorsBal"; }
            }
            else
            {
                // Any status other than Debtors or Creditors lands here, including the default
                // "All Clients".
                if (cbcReport.SelectedIndex == 0) { tnReportOutput = "Alpha"; }
                if (cbcReport.SelectedIndex == 1) { tnReportOutput = "Code"; }
                if (cbcReport.SelectedIndex == 2) { tnReportOutput = "De"; }
            }

            // Indexes 0 to 2 all take the DOS file path with UserState "Printer"; only index 3
            // (Window Preview) takes the server report preview path.
            if (cboOutPut.SelectedIndex == 0) { OptionSelect("Printer", "Printer"); }
            else if (cboOutPut.SelectedIndex == 1) { OptionSelect("Printer", "File"); }
            else if (cboOutPut.SelectedIndex == 2) { OptionSelect("Printer", "Preview"); }
            else if (cboOutPut.SelectedIndex == 3) { OptionSelect("Preview"); }
        }

        /// <summary>
        /// FillPrintOption
        /// </summary>
        private void FillPrintOption()
        {
            // The file name stays read-only until the user picks the File output, which unlocks
            // it.
            ctxtFilename.IsReadOnly = true;
            // Sets per report the report number, the visible option rows and the default DOS file
            // name; an OptionType not listed here keeps the report number set earlier by
            // ChangeOption.
            switch (OptionType)
            {
                case "MainReport538":
                    lcReportNo = "124";
                    lblStatus.Visibility = Visibility.Collapsed;
                    chkBreakup.Visibility = Visibility.Collapsed;
                    ctxtFilename.Text = "TBREPORT";
                    break;

                case "FinancialS200":
                    lcReportNo = "051";
                    lblStatus.Visibility = Visibility.Visible;
                    chkBreakup.Visibility = Visibility.Visible;
                    ctxtFilename.Text = "CLFARPT";
                    break;

                // The two forthcoming reports share the layout and differ only in report number,
                // file name and heading.
                case "FinancialS202":
                case "CashBankDe946":
                    if (OptionType == "FinancialS202")
                    {
                        lcReportNo = "196";
                        ctxtFilename.Text = "CUFODRCR";
                        lcMainHeading = "CLIENT'S";
                    }
                    else
                    {
                        lcReportNo = "165";
                        ctxtFilename.Text = "BANKDRCR";
                        lcMainHeading = "BANK ACCOUNT'S";
                    }
                    lblStatus.Visibility = Visibility.Visible;
                    segselection.Visibility = Visibility.Visible;
                    break;

                case "AccountGro441":
                    lcReportNo = "174";
                    lblStatus.Visibility = Visibility.Visible;
                    chkBreakup.Visibility = Visibility.Visible;
                    ctxtFilename.Text = "ACFARPT";
                    break;

                case "StockExcha169":
                    lcReportNo = "036";
                    lblStatus.Visibility = Visibility.Visible;
                    chkBreakup.Visibility = Visibility.Visible;
                    ctxtFilename.Text = "EXFARPT";
                    break;

                case "MultiFirmC1136":
                    lcReportNo = "271";
                    lblStatus.Visibility = Visibility.Collapsed;
                    chkBreakup.Visibility = Visibility.Collapsed;
                    ctxtFilename.Text = "MULTITRIAL";
                    break;
            }
            // Focus moves to the output combo once the dialog has rendered.
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                this.cboOutPut.Focus();
            }));

            // Refills the output, status, segment and report combos each time the print window is
            // opened, which resets their selections to the defaults.
            this.GetOutputType();
        }

        /// <summary>
        /// CrudNavigation
        /// </summary>
        private void CrudNavigation()
        {
            // Wires the toolbar's refresh, Excel, print and info buttons to this screen's
            // handlers; each lambda returns true to tell the toolbar the action ran.
            BtnBasic.RefreshFunc = new Func<bool>(() => { this.RefreshClick(); return true; });
            BtnBasic.ExportToExcelFunc = new Func<bool>(() => { this.ExcelClick(); return true; });
            BtnBasic.PrintFunc = new Func<bool>(() => { this.PrintClick(); return true; });
            BtnBasic.InfoFunc = new Func<bool>(() => { this.InfoClick(); return true; });
        }

        /// <summary>
        /// RefreshClick
        /// </summary>
        private void RefreshClick()
        {
            // Clears the grid before the new request so old rows are not shown while the service
            // runs.
            this.grConTrialBalance.ItemsSource = string.Empty;
            // Runs the report to screen; the completion handler binds the new rows.
            this.OptionSelect("Screen");
        }

        /// <summary>
        /// ExcelClick
        /// </summary>
        private void ExcelClick()
        {

            // Builds the labels shown in the Excel header from the filters of the last
            // OptionSelect run; an empty filter becomes an "All ..." label.
            string lcExchselect = lcExchangeFilter == string.Empty ? "All Exchange" : lcExchangeFilter;
            string lcZoneselect = lcZoneFilter == string.Empty ? "All Zone" : lcZoneFilter;
            string lcRegionselect = lcRegionFilter == string.Empty ? "All Region" : lcRegionFilter;
            string lcBranchselect = lcBranchFilter == string.Empty ? "All Branch" : lcBranchFilter;
            string lcProductselect = lcProductFilter == string.Empty ? "All Product" : lcProductFilter;
            // When a firm filter is set, the label takes the combo's displayed text rather than
            // the stored firm code.
            string lcFirmselect = lcFirmFilter == string.Empty ? "All Firm" : cbcFirm.Text;
            // Y means the zero-balance check box was ticked for the last run.
            string tcNot; tcNot = chkBal.IsChecked == true ? "Y" : "N";

            string lcStartDate = string.Empty; string lcEndDate = string.Empty; string lcChangegridFile = string.Empty; string lcHeading = string.Empty;
            // Each report number picks its heading, the grid layout file and the sheet title.
            switch (lcReportNo)
            {
                case "124":
                    lcStartDate = "Trial Balance Details for the Financial Year: " + CurrentCompany.FinancialYear + "|";
                    lcChangegridFile = "TrialBalance.xml";
                    lcHeading = "Trial Balance";
                    break;
                case "051":
                    // Excel export of report 051 is also recorded through the authentication
                    // service as an option history entry.
                    _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                    _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Trail Balance - Excel Click", 200);
                    lcStartDate = "Current Financial Status for the Financial Year: " + CurrentCompany.FinancialYear + "|";
                    lcChangegridFile = "CurrentStatus.xml";
                    lcHeading = "Current Status";
                    break;
                case "196":
                    lcStartDate = "Client Forthcoming Dr-Cr of all Clients for Financial Year: " + CurrentCompany.FinancialYear + "|";
                    lcChangegridFile = "CurrentForthComing.xml";
                    lcHeading = "Current ForthComing";
                    break;
                case "174":
                    lcStartDate = "Account's Financial Status for the Financial Year: " + CurrentCompany.FinancialYear + "|";
                    lcChangegridFile = "FinancialStatus.xml";
                    lcHeading = "Financial Status";
                    break;
                case "165":
                    lcStartDate = "Banks Forthcoming Dr-Cr of all Bank for Financial Year: " + CurrentCompany.FinancialYear + "|";
                    lcChangegridFile = "BankForthcoming.xml";
                    lcHeading = "Bank ForthComing";
                    break;
                case "036":
                    lcStartDate = "Current Financial Status of Exchanges for Financial Year: " + CurrentCompany.FinancialYear + "|";
                    lcChangegridFile = "CurrentStockExch.xml";
                    lcHeading = "Current Financial";
                    break;
                case "292":
                    lcStartDate = "Client Exchange Wise Dr-Cr for the Period : " + CurrentCompany.FinancialYear + "|";
                    lcChangegridFile = "ExchwiseDrCr.xml";
                    lcHeading = "Exchange Wise DrCr";
                    break;
                case "271":
                    lcStartDate = "Multi Firm Trial Balance for the Period : " + CurrentCompany.FinancialYear + "|";
                    lcChangegridFile = "MultiTrial.xml";
                    lcHeading = "MultiTrial Trial";
                    break;
            }
            // Header lines are separated by "|" and filters by " -:- ", for example "…|Date
            // :01/04/2023  To 31/03/2024|Exchange :All Exchange -:- Zone :All Zone …".
            string lcDate = lcStartDate + "Date :" + ddpdtStart.DisplayText + "  To " + ddpdtEndTo.DisplayText + "|Exchange :" + lcExchselect + " -:- Zone :" + lcZoneselect + " -:- Region :" + lcRegionselect + " -:- Branch :" + lcBranchselect + " -:- Product :" + lcProductselect + " -:- Firm :" + lcFirmselect + " -:- Not = 0 : " + tcNot;

            // Account name is the filter column and cyan the parameter colour passed to the
            // export.
            string lcFilterColumn = "ACCTNAME";
            string ParaColor = "Cyan";
            // Export only runs when the grid has a bound source; otherwise the user sees a message
            // instead.
            if (grConTrialBalance.ItemsSource != null)
            {
                this.ShowTimer = true;
                // The busy timer is shown around the export call and hidden once it returns.
                ExportToExcel.ExportDataGrid(grConTrialBalance, lcChangegridFile, lcHeading, lcDate, CurrentCompany.Companyname, lcFilterColumn, ParaColor, AppResources.XLVersion, 0);
                this.ShowTimer = false;
            }
            else
            {
                MyMessageHelper.ShowMessage("No records found for Export to Excel");
            }
        }

        /// <summary>
        /// PrintClick
        /// </summary>
        private void PrintClick()
        {
            // FinancialS203 never opens the print window.
            if (OptionType != "FinancialS203")
            {
                string lcMainHeading = string.Empty;
                if (OptionType == "FinancialS200") lcMainHeading = "Current Financial Status Details";
                else if (OptionType == "AccountGro441") lcMainHeading = "Current Financial Status of all Client Details";
                else if (OptionType == "FinancialS202") lcMainHeading = "Current + Forthcoming Dr/Cr of all Clients Details";
                else if (OptionType == "CashBankDe946") lcMainHeading = "Current + Forthcoming Dr/Cr of all Bank A/c Details";
                else if (OptionType == "StockExcha169") lcMainHeading = "Current Financial Status of Exchanges Details";
                else if (OptionType == "FinancialS1203") lcMainHeading = "Client Financial Balances Exchangewise Details";
                else if (OptionType == "MultiFirmC1136") lcMainHeading = "Mutli Firm Trial Balance";

                // Print options are reset before the window is shown, so each opening starts from
                // defaults.
                this.FillPrintOption();

                // The print tab panel from this screen becomes the window's content; the window's
                // current action control is the OK button.
                dxNetPrint = new MyDxWindow();
                dxNetPrint.Title = this.Title + " Print Window";
                dxNetPrint.Top = 0;
                dxNetPrint.Left = 0;
                dxNetPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                dxNetPrint.ResizeMode = ResizeMode.NoResize;
                dxNetPrint.SizeToContent = SizeToContent.WidthAndHeight;
                dxNetPrint.HorizontalAlignment = HorizontalAlignment.Left;
                dxNetPrint.VerticalAlignment = VerticalAlignment.Center;
                dxNetPrint.Content = printtab;
                dxNetPrint._CurrActionControl = butSearch;
                // ShowDialog blocks until the window is closed or hidden.
                dxNetPrint.ShowDialog();
                dxNetPrint.Closed += (Sender, Res) =>
                {
                    dxNetPrint = null;
                };
            }
        }

        /// <summary>
        /// PopupOpenedEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopupOpenedEvent(object sender, RoutedEventArgs e)
        {
            // A read-only combo is kept closed; any other combo opens its popup.
            var comboBox = (DevExpress.Xpf.Editors.ComboBoxEdit)sender;
            if (comboBox.IsReadOnly)
            {
                comboBox.IsPopupOpen = false;
            }
            else
            {
                comboBox.IsPopupOpen = true;
            }
        }

        /// <summary>
        /// ComboBoxKeyEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxKeyEvent(object sender, KeyEventArgs e)
        {
            Control tabSender = sender as Control;
            // Space toggles a combo box popup open or closed so combos can be used without the
            // mouse.
            if (e.Key == Key.Space)
            {
                if (tabSender is DevExpress.Xpf.Editors.ComboBoxEdit)
                {
                    var comboBox = (DevExpress.Xpf.Editors.ComboBoxEdit)tabSender;
                    if (comboBox.IsPopupOpen)
                    {
                        comboBox.ClosePopup();
                    }
                    else
                    {
                        comboBox.ShowPopup();
                    }
                }
                if (tabSender is DevExpress.Xpf.Editors.LookUpEditBase)
                {
                    var me = (DevExpress.Xpf.Editors.LookUpEditBase)tabSender;
                    if (me.IsPopupOpen)
                    {
                        me.ShowPopup();
                    }
                    else
                    {
                        me.ClosePopup();
                    }
                }
            }
        }

        /// <summary>
        /// checkExchange
        /// </summary>
        /// <param name="ln1stExch"></param>
        /// <param name="ln2stExch"></param>
        /// <param name="ln3stExch"></param>
        /// <param name="ln4stExch"></param>
        /// <param name="ln5stExch"></param>
        /// <param name="ln6stExch"></param>
        /// <returns></returns>
        public string checkExchange(string ln1stExch = "", string ln2stExch = "", string ln3stExch = "", string ln4stExch = "", string ln5stExch = "", string ln6stExch = "")
        {
            // Returns the string "True" when the first code equals any of the other five and
            // "false" otherwise; for example ("A", "B") gives "false" and ("A", "B", "A") gives
            // "True".
            if (ln1stExch == ln2stExch || ln1stExch == ln3stExch || ln1stExch == ln4stExch || ln1stExch == ln5stExch || ln1stExch == ln6stExch)
            {
                return "True";
            }

            return "false";
        }

        /// <summary>
        /// OptionSelect
        /// </summary>
        /// <param name="UserState"></param>
        /// <param name="lcReportType"></param>
        public void OptionSelect(string UserState, string lcReportType = "")
        {
            // Central run method: validates filters, sets the service mode values and filter
            // fields, then starts the service call chosen by OptionType and UserState.
            string lcError = string.Empty;
            string lcFilename = ctxtFilename.Text;
            // Copies is read for the DOS file calls.
            Int16 lnCopies = Convert.ToInt16(spnCopies.Value);

            // Only enabled filter controls are checked, in the order zone, region, branch, firm,
            // exchange and product, and the first empty one is named in the message.
            if (cbcZone.Text == string.Empty && cbcZone.IsEnabled) { lcError = "Zone"; }
            else if (leRegion.Text == string.Empty && leRegion.IsEnabled) { lcError = "Region"; }
            else if (leBranch.Text == string.Empty && leBranch.IsEnabled) { lcError = "Branch"; }
            else if (cbcFirm.Text == string.Empty && cbcFirm.IsEnabled) { lcError = "Firm"; }
            else if (cbcExchange.Text == string.Empty && cbcExchange.IsEnabled) { lcError = "Exchange"; }
            else if (cbcProduct.Text == string.Empty && cbcProduct.IsEnabled) { lcError = "Product"; }

            // Y tells the DOS file calls to apply the zero-balance check box.
            string tcNot = string.Empty;
            tcNot = chkBal.IsChecked == true ? "Y" : "N";

            // Filters are cleared before validation so an aborted run leaves no stale filter text
            // for ExcelClick or the report headings.
            lcBranchFilter = string.Empty; lcExchangeFilter = string.Empty; lcProductFilter = string.Empty;
            lcZoneFilter = string.Empty; lcRegionFilter = string.Empty;

            //Error Message :
            if (lcError != string.Empty)
            {
                // On a validation error the grid is emptied and nothing is sent to the service.
                MyMessageHelper.ShowMessage(lcError + " cannot be left empty");
                this.ShowTimer = false;
                grConTrialBalance.ItemsSource = null;
                return;
            }
            //Disable Option
            DosOptionEnable(false);
            // Current status uses mode 134 when the firm filter matches the company's firm and 136
            // otherwise.
            if (OptionType == "FinancialS200")
            {
                if (tnIgnorefirmnumber == 0) { tnAngleselection = 134; }
                else { tnAngleselection = 136; }
                lcMainHeading = "CLIENT'S FINANCIAL STATUS";
            }
            if (OptionType == "FinancialS202" || OptionType == "CashBankDe946")
            {
                // Forthcoming reports rebuild their grid from scratch because their column headers
                // carry the three day dates, which depend on the end date.
                ldEndDate = DateTime.Parse(CurrentCompany.FinEnddate);
                grConTrialBalance.Columns.Clear();
                grConTrialBalance.ItemsSource = null;
                grConTrialBalance.TotalSummary.Clear();
                this.GridColumnGenerator();
                // Mode 1 for clients and 3 for bank accounts.
                if (OptionType == "FinancialS202") { tnAngleselection = 1; } else { tnAngleselection = 3; }
            }
            //Added for Exchange Based Current Status
            if (OptionType == "FinancialS1203")
            {
                // Refills the six exchange slots from leExchRef, then renames the matching DR and
                // CR columns; slots still holding two spaces keep their default headers.
                this.ExchSelection();

                tnAngleselection = 1;
                // For example an exchange "A" in slot 1 turns the headers into "A DR" and "A CR".
                if (ln1stExch != "  ")
                {
                    grConTrialBalance.Columns["NFIRDRTOTAL"].Header = ln1stExch + " DR"; grConTrialBalance.Columns["NFIRCRTOTAL"].Header = ln1stExch + " CR";
                }
                if (ln2stExch != "  ")
                {
                    grConTrialBalance.Columns["NSECDRTOTAL"].Header = ln2stExch + " DR"; grConTrialBalance.Columns["NSECCRTOTAL"].Header = ln2stExch + " CR";
                }
                if (ln3stExch != "  ")
                {
                    grConTrialBalance.Columns["NTHIRDRTOTAL"].Header = ln3stExch + " DR"; grConTrialBalance.Columns["NTHIRCRTOTAL"].Header = ln3stExch + " CR";
                }
                if (ln4stExch != "  ")
                {
                    grConTrialBalance.Columns["NFOURTHDRTOTAL"].Header = ln4stExch + " DR"; grConTrialBalance.Columns["NFOURTHCRTOTAL"].Header = ln4stExch + " CR";
                }
                if (ln5stExch != "  ")
                {
                    grConTrialBalance.Columns["NFIFTHDRTOTAL"].Header = ln5stExch + " DR"; grConTrialBalance.Columns["NFIFTHCRTOTAL"].Header = ln5stExch + " CR";
                }
                if (ln6stExch != "  ")
                {
                    grConTrialBalance.Columns["NSIXTHDRTOTAL"].Header = ln6stExch + " DR"; grConTrialBalance.Columns["NSIXTHCRTOTAL"].Header = ln6stExch + " CR";
                }
            }

            /* Account Option */
            if (OptionType == "AccountGro441")
            {
                tnAngleselection = 112;
                lcMainHeading = "ACCOUNT'S FINANCIAL STATUS";
            }

            /* Stock Exch Option */
            if (OptionType == "StockExcha169")
            {
                tnAngleselection = 108;
                lcMainHeading = "EXCHANGE FINANCIAL STATUS";
            }

            /* Multi Firm Option */
            if (OptionType == "MultiFirmC1136")
            {
                // FirmHeading fills the four firm labels from the firm combo's selection before
                // they are used as column headers.
                this.FirmHeading();

                tnAngleselection = 1;
                if (ln1stFirm != "  ")
                {
                    grConTrialBalance.Columns["NFIRM1DR"].Header = ln1stFirm + " DR"; grConTrialBalance.Columns["NFIRM1CR"].Header = ln1stFirm + " CR";
                }
                if (ln2stFirm != "  ")
                {
                    grConTrialBalance.Columns["NFIRM2DR"].Header = ln2stFirm + " DR"; grConTrialBalance.Columns["NFIRM2CR"].Header = ln2stFirm + " CR";
                }
                if (ln3stFirm != "  ")
                {
                    grConTrialBalance.Columns["NFIRM3DR"].Header = ln3stFirm + " DR"; grConTrialBalance.Columns["NFIRM3CR"].Header = ln3stFirm + " CR";
                }
                if (ln4stFirm != "  ")
                {
                    grConTrialBalance.Columns["NFIRM4DR"].Header = ln4stFirm + " DR"; grConTrialBalance.Columns["NFIRM4CR"].Header = ln4stFirm + " CR";
                }
                lcMainHeading = "Multi Firm Trial Balance";
            }

            /*Parameter Selection */

            if (cbcZone.IsEnabled == false)
            {
                // A disabled zone or region control means all of them (flag 1) and no filter text.
                lnEntireZone = 1; lcZoneFilter = string.Empty;
            }
            else if (cbcZone.IsEnabled == true)
            {
                lnEntireZone = 0; lcZoneFilter = cbcZone.Text;
            }

            if (leRegion.IsEnabled == false)
            {
                lnEntireRegion = 1; lcRegionFilter = string.Empty;
            }
            else if (leRegion.IsEnabled == true)
            {
                lnEntireRegion = 0; lcRegionFilter = leRegion.Text;
            }

            // Branch and exchange are decided together; for MainReport538 the four
            // enabled/disabled combinations give modes 125, 103, 105 and 104.
            if (leBranch.IsEnabled == false && cbcExchange.IsEnabled == false)
            {
                if (OptionType == "MainReport538") { tnAngleselection = 125; }
                lnEntireBranch = 1; lnEntireExchange = 1;
            }
            else if (leBranch.IsEnabled == false && cbcExchange.IsEnabled == true)
            {
                if (OptionType == "MainReport538") { tnAngleselection = 103; }
                lnEntireBranch = 1;
            }
            else if (leBranch.IsEnabled == true)
            {
                if (cbcExchange.IsEnabled == true)
                {
                    if (OptionType == "MainReport538") { tnAngleselection = 105; }
                    lnEntireExchange = 0; lcBranchFilter = leBranch.Text;
                }
                else
                {
                    if (OptionType == "MainReport538") { tnAngleselection = 104; }
                    lnEntireBranch = 0; lcBranchFilter = leBranch.Text;
                }
            }

            // Exchange filter text is the combo text only while the combo is enabled.
            if (cbcExchange.IsEnabled)
            {
                lcExchangeFilter = cbcExchange.Text;
            }
            else
            {
                lcExchangeFilter = string.Empty;
            }

            // Requires a selected firm entity; its code always becomes the firm filter, and the
            // ignore flag depends on whether it is the company's own firm.
            FirmMasterEntity Firm = this.cbcFirm.SelectedItemValue as FirmMasterEntity;
            if (Firm.CUSERFIRMCODE == CurrentCompany.Firmnumber)
            {
                tnIgnorefirmnumber = 0;
            }
            else { tnIgnorefirmnumber = 1; }
            lcFirmFilter = Firm.CUSERFIRMCODE;

            // A disabled product control means all products; otherwise the selected product codes
            // are joined.
            if (cbcProduct.IsEnabled == false)
            {
                lnEntireProduct = 1; lcProductFilter = string.Empty;
            }
            else if (cbcProduct.IsEnabled == true)
            {
                {
                    lnEntireProduct = 0;

                    string lcproductName = string.Empty;
                    string lcproductCode = string.Empty;
                    int ncount = 0;

                    // Example: selected products with codes 3 and 7 give "3,7," which is trimmed
                    // below to "3,7".
                    for (; ncount <= cbcProduct.SelectedItems.Count - 1; ncount++)
                    {
                        int lcID = ((ProductMaster)cbcProduct.SelectedItems[ncount]).NPRODUCTCODE;
                        lcproductName += lcID + ",";
                    }

                    if (lcproductName.Length > 0) { lcproductCode = lcproductName.Substring(0, lcproductName.Length - 1); }
                    lcProductFilter = lcproductCode;
                    // The same list is also passed as an SQL condition fragment, for example "And
                    // nProductcode in (3,7)".
                    lcIudsstring = "And nProductcode in (" + lcproductCode + ")";
                }
            }

            // Dates are validated against the financial year before any control is locked or
            // request sent.
            if (Helper.DateCheck(ddpdtStart, ddpdtEndTo, CurrentCompany.FinStartdate, CurrentCompany.FinEnddate) == false)
            {
                return;
            }

            // Y when the breakup check box is ticked; it is sent only with the DOS file calls.
            string tcBreakup; tcBreakup = chkBreakup.IsChecked == true ? "Y" : "N";
            // Filter controls and date pickers are locked while the request runs; the completion
            // handlers unlock them through TextEnable and CheckEditClick.
            TextDisable();
            ddpdtStart.IsEnabled = false;
            ddpdtEndTo.IsEnabled = false;

            // A new main report client is made for each run, so handlers attached below belong to
            // this call's client.
            loWebSrv = ServiceFactory.CreateMainReportClient();
            // Dates are parsed from the pickers' display text, so they follow the displayed
            // format.
            DateTime startDate = DateTime.Parse(ddpdtStart.DisplayText);
            DateTime endDate = DateTime.Parse(ddpdtEndTo.DisplayText);
            // Multi-firm reports use their own service methods; every other OptionType uses the
            // financial summary and DOS file methods.
            if (OptionType == "MultiFirmC1136")
            {
                // UserState is passed as the async state, so the completion handler can read which
                // path was taken.
                if (UserState == "Printer")
                {
                    this.ShowTimer = true;
                    // Hiding the print window opened by PrintClick lets ShowDialog return while
                    // the request runs; Printer and Preview are only reached from that window.
                    this.dxNetPrint.Hide();
                    loWebSrv.getMultiTrialDosFileAsync(tnDatasessionid, startDate, endDate, tnAngleselection, tcDbfalias, CurrentCompany.BackEnd, string.Empty, 0, tcMainString, tcSubString, lcProductFilter, lcFirmFilter, lnEntireZone, lcZoneFilter, lnEntireRegion, lcRegionFilter, lnEntireBranch, lcBranchFilter, lcFilename, (int)lnCopies, CurrentCompany.Companyname, tnReportOutput, tcNot, CurrentCompany.CRUNDATE, CurrentCompany.CRUNTIME, lcReportNo, tcBreakup, lcReportSelect, UserState);
                    loWebSrv.getMultiTrialDosFileCompleted += new EventHandler<getMultiTrialDosFileCompletedEventArgs>(loWebSrv_getMultiTrialDosFileCompleted);
                }
                else if (UserState == "Screen")
                {
                    // Screen output comes from RefreshClick and binds rows to the grid when the
                    // call completes.
                    this.ShowTimer = true;
                    loWebSrv.getMultiFirmTrialAsync(tnDatasessionid, startDate, endDate, tnAngleselection, tcDbfalias, CurrentCompany.BackEnd, string.Empty, 0, tcMainString, tcSubString, lcProductFilter, lcFirmFilter, lnEntireZone, lcZoneFilter, lnEntireRegion, lcRegionFilter, lnEntireBranch, lcBranchFilter, tnReportOutput, tcNot, UserState);
                    loWebSrv.getMultiFirmTrialCompleted += new EventHandler<getMultiFirmTrialCompletedEventArgs>(loWebSrv_getMultiFirmTrialCompleted);
                }
                else if (UserState == "Preview")
                {
                    this.ShowTimer = true;
                    this.dxNetPrint.Hide();
                    // Preview uses the report data client, whose result names the file the server
                    // report reads.
                    loRptSrv = ServiceFactory.CreateReportDataClient();
                    loRptSrv.getMultiFirmTrialAsync(tnDatasessionid, startDate, endDate, tnAngleselection, tcDbfalias, CurrentCompany.BackEnd, string.Empty, 0, tcMainString, tcSubString, lcProductFilter, lcFirmFilter, lnEntireZone, lcZoneFilter, lnEntireRegion, lcRegionFilter, lnEntireBranch, lcBranchFilter, tnReportOutput, tcNot, UserState);
                    loRptSrv.getMultiFirmTrialCompleted += new EventHandler<ReportDataProxy.getMultiFirmTrialCompletedEventArgs>(loRptSrv_getMultiFirmTrialCompleted);
                }
            }
            //For Dos Printing
            else if (UserState == "Printer")
            {
                // DOS output for single-firm reports; the result is a file stream passed to
                // PrintFactory.
                this.ShowTimer = true;
                dxNetPrint.Hide();
                loWebSrv.getDosFileAsync(startDate, endDate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, CurrentCompany.BackEnd, tcDbfalias, lcIudsstring, tcSubString, tnIgnorestartdate, tnIgnoreExchange, lcExchangeFilter, lnEntireBranch, lcBranchFilter, lcFirmFilter, lnEntireZone, lcZoneFilter, lnEntireRegion, lcRegionFilter, lcProductFilter, lcFilename, (int)lnCopies, CurrentCompany.Companyname, tnReportOutput, tcNot, CurrentCompany.CRUNDATE, CurrentCompany.CRUNTIME, lcReportNo, tcBreakup, lcReportSelect, UserState);
                loWebSrv.getDosFileCompleted += new EventHandler<getDosFileCompletedEventArgs>(loWebSrv_getDosFileCompleted);
            }
            else if (UserState == "Screen")
            {
                // Screen output: getFinancialsummaryCompleted binds the returned rows to the grid.
                this.ShowTimer = true;
                loWebSrv.getFinancialsummaryAsync(startDate, endDate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, CurrentCompany.BackEnd, tcDbfalias, lcIudsstring, tcSubString, tnIgnorestartdate, tnIgnoreExchange, lcExchangeFilter, lnEntireBranch, lcBranchFilter, lcFirmFilter, lnEntireZone, lcZoneFilter, lnEntireRegion, lcRegionFilter, string.Empty, tnReportOutput, string.Empty, OptionType, UserState);
                loWebSrv.getFinancialsummaryCompleted += new EventHandler<getFinancialsummaryCompletedEventArgs>(loWebSrv_getFinancialsummaryCompleted);
            }
            else if (UserState == "Preview")
            {
                // Window preview: the completion handler opens the server TrialBalance report for
                // the file named in the result.
                this.ShowTimer = true;
                this.dxNetPrint.Hide();
                loRptSrv = ServiceFactory.CreateReportDataClient();
                loRptSrv.getFinancialsummaryAsync(startDate, endDate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, CurrentCompany.BackEnd, tcDbfalias, lcIudsstring,
                    tcSubString, tnIgnorestartdate, tnIgnoreExchange, lcExchangeFilter, lnEntireBranch, lcBranchFilter, lcFirmFilter, lnEntireZone, lcZoneFilter, lnEntireRegion,
                    lcRegionFilter, string.Empty, tnReportOutput, string.Empty, OptionType, UserState);
                loRptSrv.getFinancialsummaryCompleted += new EventHandler<ReportDataProxy.getFinancialsummaryCompletedEventArgs>(loRptSrv_getFinancialsummaryCompleted);
            }
        }

        /// <summary>
        /// loRptSrv_getMultiFirmTrialCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loRptSrv_getMultiFirmTrialCompleted(object sender, ReportDataProxy.getMultiFirmTrialCompletedEventArgs e)
        {
            // Timer and output options are restored before the error check, so they come back even
            // when the call failed.
            this.ShowTimer = false;
            DosOptionEnable(true);
            // The server returns a text file name, and the report is given the same name with an
            // .xml ending, for example "X.txt" becomes "X.xml".
            string fileNm = Convert.ToString(e.Result.ZipName).Replace(".txt", ".xml");
            string lcExchselect = lcExchangeFilter == string.Empty ? "All Exchange" : lcExchangeFilter;
            string lcZoneselect = lcZoneFilter == string.Empty ? "All Zone" : lcZoneFilter;
            // Empty filters become their "All ..." label before splitting, so an unfiltered zone
            // is a single item.
            string[] Zone = lcZoneselect.Split(',');
            List<string> ListZone = new List<string>(Zone);
            string tcZoneFilterList = string.Empty;

            if (!DeCompressor.ErrorHandle(this, e.Error, ""))
                return;

            #region ZoneCheck
            // Lists longer than two items are cut to the first three plus "...", for example
            // "Z1,Z2,Z3,Z4" becomes "Z1,Z2,Z3..."; shorter lists are shown whole.
            if (ListZone.Count > 2) { tcZoneFilterList = Zone[0] + "," + Zone[1] + "," + Zone[2] + "..."; }
            else { tcZoneFilterList = lcZoneFilter; }

            //-->Region

            string lcRegionselect = lcRegionFilter == string.Empty ? "All Region" : lcRegionFilter;
            string[] Region = lcRegionselect.Split(',');
            List<string> ListRegion = new List<string>(Region);
            string tcRegionFilterList = string.Empty;

            if (ListRegion.Count > 2) { tcRegionFilterList = Region[0] + "," + Region[1] + "," + Region[2] + "..."; }
            else { tcRegionFilterList = lcRegionFilter; }

            //-->Branch
            string lcBranchselect = lcBranchFilter == string.Empty ? "All Branch" : lcBranchFilter;
            string[] Branch = lcBranchselect.Split(',');
            List<string> ListBranch = new List<string>(Branch);
            string tcBranchFilterList = string.Empty;

            if (ListBranch.Count > 2) { tcBranchFilterList = Branch[0] + "," + Branch[1] + "," + Branch[2] + "..."; }
            else { tcBranchFilterList = lcBranchFilter; }

            #endregion

            // The shortened list is used only when a filter exists; an empty filter shows the "All
            // ..." label.
            string lcZoneselect1 = lcZoneFilter == string.Empty ? "All Zone" : tcZoneFilterList;
            string lcRegionselect1 = lcRegionFilter == string.Empty ? "All Region" : tcRegionFilterList;
            string lcBranchselect1 = lcBranchFilter == string.Empty ? "All Branch" : tcBranchFilterList;
            string lcProductselect = lcProductFilter == string.Empty ? "All Product" : lcProductFilter;
            string lcFirmselect = lcFirmFilter == string.Empty ? "All Firm" : lcFirmFilter;
            // Firm column headings fall back to "Firm 1" to "Firm 4" when the label is blank.
            string ln1stselect = string.IsNullOrWhiteSpace(ln1stFirm) ? "Firm 1" : ln1stFirm;
            string ln2stselect = string.IsNullOrWhiteSpace(ln1stFirm) ? "Firm 2" : ln2stFirm;
            string ln3stselect = string.IsNullOrWhiteSpace(ln1stFirm) ? "Firm 3" : ln3stFirm;
            string ln4stselect = string.IsNullOrWhiteSpace(ln1stFirm) ? "Firm 4" : ln4stFirm;
            // The parameter names must match those defined in the server report
            // FenraTo.Web.MultiFirmTrial.
            ReportPreviewModel MainReport = new ReportPreviewModel()
            {
                ReportName = @"FenraTo.Web.MultiFirmTrial",
                ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance
            };
            // Parameter names must exist in the server report, since they are looked up by name.
            MainReport.Parameters["hdMainHeading"].Value = lcMainHeading;
            MainReport.Parameters["hdReportNo"].Value = lcReportNo;
            MainReport.Parameters["pcCompanyName"].Value = CurrentCompany.Companyname;
            MainReport.Parameters["lcFinancialYear"].Value = CurrentCompany.FinancialYear;
            MainReport.Parameters["hdExchange"].Value = lcExchselect;
            MainReport.Parameters["hdZone"].Value = lcZoneselect1;
            MainReport.Parameters["hdRegion"].Value = lcRegionselect1;
            MainReport.Parameters["hdBranch"].Value = lcBranchselect1;
            MainReport.Parameters["hdProduct"].Value = lcProductselect;
            MainReport.Parameters["hdFirmCode"].Value = lcFirmselect;
            MainReport.Parameters["hdStartDate"].Value = ddpdtStart.DisplayText;
            MainReport.Parameters["hdEndDate"].Value = ddpdtEndTo.DisplayText;
            // Points the server report at the file produced by the service call.
            MainReport.Parameters["lcFileName"].Value = string.Format("{0}", fileNm);
            MainReport.Parameters["CompanyAdd1"].Value = CurrentCompany.address1 + " " + CurrentCompany.address2;
            MainReport.Parameters["Firm1Heading"].Value = "Firm # " + ln1stselect;
            MainReport.Parameters["Firm2Heading"].Value = "Firm # " + ln2stselect;
            MainReport.Parameters["Firm3Heading"].Value = "Firm # " + ln3stselect;
            MainReport.Parameters["Firm4Heading"].Value = "Firm # " + ln4stselect;
            // Controls locked by OptionSelect are unlocked before the report is shown.
            TextEnable();
            CheckEditClick();
            // Opens the configured report through the shared progress-bar helper.
            ReportProgressBar.ShowReport(MainReport, this, "");
        }

        /// <summary>
        /// loWebSrv_getMultiTrialDosFileCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loWebSrv_getMultiTrialDosFileCompleted(object sender, getMultiTrialDosFileCompletedEventArgs e)
        {
            // Controls are unlocked first so the screen is usable even when the request failed.
            TextEnable();
            CheckEditClick();
            this.ShowTimer = false;
            DosOptionEnable(true);
            // DeCompressor.ErrorHandle returns false on a service error; nothing is printed then.
            if (!DeCompressor.ErrorHandle(this, e.Error, ""))
                return;
            // Maps the output text to the print code: Printer 1, File 2, Dos Preview 4, and 0 for
            // anything else.
            int OutputSelect = 0;
            if (cboOutPut.Text == "Printer") { OutputSelect = 1; }
            else if (cboOutPut.Text == "File") { OutputSelect = 2; }
            else if (cboOutPut.Text == "Dos Preview") { OutputSelect = 4; }

            // Hands the returned file name and stream to the shared print routine.
            PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, OutputSelect);
        }

        /// <summary>
        /// loWebSrv_getMultiFirmTrialCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loWebSrv_getMultiFirmTrialCompleted(object sender, getMultiFirmTrialCompletedEventArgs e)
        {
            /* For Multi Trial Report on screen */
            TextEnable();
            CheckEditClick();
            DosOptionEnable(true);
            this.ShowTimer = false;
            List<ListContainer> ListCollection;

            // Stops on a service error or when the result cannot be unpacked into the list
            // container.
            if (!e.Error.ErrorHandle("")) return;
            if (!e.Result.Execute<List<ListContainer>>(e.Error, out ListCollection))
                return;

            // Rows are bound only for a Screen run; the first container holds the multi-firm rows.
            if (e.UserState.ToString() == "Screen")
            {
                List<getMultiFirmTrialBalance> _MultiCollection = new List<getMultiFirmTrialBalance>();
                _MultiCollection = ListCollection[0].ListItem.Execute<List<getMultiFirmTrialBalance>>();
                grConTrialBalance.ItemsSource = _MultiCollection;
            }

            // Firm combo is left enabled after the multi-firm run.
            TextEnable();
            cbcFirm.IsEnabled = true;
            CheckEditClick();
        }

        /// <summary>
        /// CheckEditClick
        /// </summary>
        public void CheckEditClick()
        {
            // Sets each filter control's enabled state from its flag, undoing TextDisable's
            // blanket lock while keeping the user's check box choices.
            if (chkExchFlag == true) { cbcExchange.IsEnabled = true; }
            else { cbcExchange.IsEnabled = false; }

            if (chkZoneFlag == true) { cbcZone.IsEnabled = true; }
            else { cbcZone.IsEnabled = false; }

            if (chkProdFlag == true) { cbcProduct.IsEnabled = true; }
            else { cbcProduct.IsEnabled = false; }

            if (chkBranchFlag == true) { leBranch.IsEnabled = true; }
            else { leBranch.IsEnabled = false; }

            if (chkRegionFlag == true) { leRegion.IsEnabled = true; }
            else { leRegion.IsEnabled = false; }

            // Date pickers are always unlocked here, since OptionSelect disables them directly.
            ddpdtStart.IsEnabled = true; ddpdtEndTo.IsEnabled = true;
        }

        /// <summary>
        /// PrintReport
        /// </summary>
        /// <param name="model"></param>
        private void PrintReport(ReportPreviewModel model)
        {
            // Builds a document preview for a report model and adds it as a "Report" tab unless
            // one already exists.
            DocumentPreview docViewer = new DocumentPreview();
            docViewer.Model = model;
            // The document is created before the tab is added so the preview shows content when it
            // appears.
            model.CreateDocument();
            if (!this.ContainsTab("Report"))
                AddTabItem(docViewer, "Report");
        }

        /// <summary>
        /// GridColumnGenerator
        /// </summary>
        private void GridColumnGenerator()
        {
            // Builds the grid columns from parallel "|"-separated lists of headers, fields, sort
            // flags, widths, formats and freeze flags; every list must hold the same number of
            // entries, in the same order.
            SearchBox lobj = new SearchBox();
            string lcSortable = string.Empty; string lcFilterName = string.Empty; string lcFilterType = string.Empty;
            string lcwidth = string.Empty; string lcFormat = string.Empty; string lcFreeze = string.Empty;


            // Day dates start from the day after the end date picker's value.
            DateTime tocheckDate = DateTime.Parse(ddpdtEndTo.DateTime.ToString("dd/MM/yyyy"));
            tocheckDate = tocheckDate.AddDays(1);
            // ldEndDate moves one day forward on each rebuild.
            ldEndDate = ldEndDate.AddDays(1);

            //check the day is Weekend.

            if (tocheckDate.DayOfWeek.ToString().ToUpper() == "SATURDAY" | tocheckDate.DayOfWeek.ToString().ToUpper() == "SUNDAY")
            {
                tocheckDate = tocheckDate.AddDays(1);

            }
            Day1DrCr = tocheckDate;

            // Steps past any weekend so the first date lands on a weekday; for example an end date
            // on Friday gives Saturday, then Sunday, then Monday.
            while (Day1DrCr.DayOfWeek.ToString().ToUpper() == "SATURDAY" || Day1DrCr.DayOfWeek.ToString().ToUpper() == "SUNDAY")
            {
                Day1DrCr = Day1DrCr.AddDays(1);
            }

            // Day2DrCr is the first working day and Day3DrCr the second, while Day1DrCr ends on
            // the third; for a Friday end date these are Monday, Tuesday and Wednesday.
            Day2DrCr = Day1DrCr;
            Day1DrCr = Day1DrCr.AddDays(1);

            while (Day1DrCr.DayOfWeek.ToString().ToUpper() == "SATURDAY" || Day1DrCr.DayOfWeek.ToString().ToUpper() == "SUNDAY")
            {
                Day1DrCr = Day1DrCr.AddDays(1);
            }

            Day3DrCr = Day1DrCr;
            Day1DrCr = Day1DrCr.AddDays(1);

            while (Day1DrCr.DayOfWeek.ToString().ToUpper() == "SATURDAY" || Day1DrCr.DayOfWeek.ToString().ToUpper() == "SUNDAY")
            {
                Day1DrCr = Day1DrCr.AddDays(1);
            }

            // Forthcoming layouts name their day columns after the dates in order Day2, Day3,
            // Day1, which match the fields DAY1TOTAL, DAY2TOTAL and DAY3TOTAL.
            if (OptionType == "FinancialS202" | OptionType == "CashBankDe946")
            {
                // Twenty-five columns; the first twelve can be sorted, and the amount columns are
                // frozen.
                lcFilterName = "A/c Code|Account Name|Debit Total|Credit Total|" + Day2DrCr.ToShortDateString() + "-DR|" + Day2DrCr.ToShortDateString() + "-CR|" + Day3DrCr.ToShortDateString() + "-DR|" + Day3DrCr.ToShortDateString() + "-CR|" + Day1DrCr.ToShortDateString() + "-DR|" + Day1DrCr.ToShortDateString() + "-CR|Final Dr.|Final Cr.|Branch Code|Family Code|Term Code|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code|Branch Name|Region Code|Region Name|Zonal Code|Zonal Name";
                lcwidth = "100|220|120|120|120|120|120|120|120|120|100|100|150|150|100|100|100|100|100|100|100|70|100|70|100";
                // C marks text columns and N2 numeric columns with two decimals.
                lcFormat = "C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C";
                lcFilterType = "CODE|ACCTNAME|DRAMOUNT|CRAMOUNT|DAY1TOTALDR|DAY1TOTALCR|DAY2TOTALDR|DAY2TOTALCR|DAY3TOTALDR|DAY3TOTALCR|DRNETFIG|CRNETFIG|CBRANCHCODE|CFAMILYCODE|CTERMCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|CBRANCHNAME|CROCODE|CRONAME|CZOCODE|CZONAME";
                lcSortable = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N";
                lcFreeze = "N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (OptionType == "MultiFirmC1136")
            {
                // Firm columns start as Firm1 to Firm4 and are renamed by OptionSelect once
                // FirmHeading has read the selected firms.
                lcFilterName = "A/C Code|Account Name|Firm1:DR|Firm1:CR|Firm2:DR|Firm2:CR|Firm3:DR|Firm3:CR|Firm4:DR|Firm4:CR|Others DR|Others CR|Net Debit|Net Credit";
                lcwidth = "100|220|120|120|120|120|120|120|120|120|120|120|120|120";
                lcFormat = "C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2";
                lcFilterType = "OOWNCODE|ACCTNAME|NFIRM1DR|NFIRM1CR|NFIRM2DR|NFIRM2CR|NFIRM3DR|NFIRM3CR|NFIRM4DR|NFIRM4CR|NOTHERSDR|NOTHERSCR|NNETDRTOTAL|NNETCRTOTAL";
                lcSortable = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                lcFreeze = "N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
            }
            else if (OptionType == "FinancialS200")
            {
                lcFilterName = "A/c Code|Account Name|Opening Dr.|Opening Cr.|Debit Total|Credit Total|Net Debit|Net Credit|Branch Code|Family Code|Term Code|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code|Mobile No|Family Name|Subfamily Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|Nationalhead Code|Nationalhead Name|Regionalhead Code|Regionalhead Name|Regionalmanager Code|Regionalmanager Name|Areamanager Code|Areamanager Name|Branchmanager Code|Branchmanager Name|Clusterhead Code|Clusterhead Name|Teammanager Code|Teammanager Name|Branch Name|Region Code|Region Name|Zonal Code|Zonal Name";
                lcwidth = "100|200|120|120|120|120|120|120|150|150|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                lcFormat = "C|C|N2|N2|N2|N2|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
                lcFilterType = "CODE|ACCTNAME|OPENDR|OPENCR|DRAMOUNT|CRAMOUNT|DRNETFIG|CRNETFIG|CBRANCHCODE|CFAMILYCODE|CTERMCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|CMobileNo|Cfamilyname|Csubfamilyname|Cdealername|Cteamleadername|Cintroducername|Crelationshipname|Cnationalheadcode|Cnationalheadname|Cregionalheadcode|Cregionalheadname|Cregionalmanagercode|Cregionalmanagername|Careamanagercode|Careamanagername|Cbranchmanagercode|Cbranchmanagername|Cclusterheadcode|Cclusterheadname|Cteammanagercode|Cteammanagername|CBRANCHNAME|CROCODE|CRONAME|CZOCODE|CZONAME";
                lcSortable = "Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                lcFreeze = "N|N|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else if (OptionType == "FinancialS1203")
            {
                lcFilterName = "A/c Code|Account Name|Ex1:Dr|Ex1:Cr|Ex2:Dr|Ex2:Cr|Ex3:Dr|Ex3:Cr|Ex4:Dr|Ex4:Cr|Ex5:Dr|Ex5:Cr|Ex6:Dr|Ex6:Cr|Others Dr|Others Cr|Final Dr|Final Cr|Branch Code|Family Code|Terminal Code|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code|Branch Code|Region Code|Region Name|Zonal Code|Zonal Name";
                lcwidth = "100|220|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120|120";
                lcFormat = "C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C";
                lcFilterType = "OOWNCODE|ACCTNAME|NFIRDRTOTAL|NFIRCRTOTAL|NSECDRTOTAL|NSECCRTOTAL|NTHIRDRTOTAL|NTHIRCRTOTAL|NFOURTHDRTOTAL|NFOURTHCRTOTAL|NFIFTHDRTOTAL|NFIFTHCRTOTAL|NSIXTHDRTOTAL|NSIXTHCRTOTAL|NOTHERDRTOTAL|NOTHERCRTOTAL|NFINALDRTOTAL|NFINALCRTOTAL|CBRANCHCODE|CFAMILYCODE|CTERMCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|CBRANCHNAME|CROCODE|CRONAME|CZOCODE|CZONAME";
                lcSortable = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N";
                lcFreeze = "N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else
            {
                lcFilterName = "A/c Code|Account Name|Opening Dr.|Opening Cr.|Debit Total|Credit Total|Net Debit|Net Credit|Branch Code|Family Code|Term Code|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code";
                lcwidth = "100|200|120|120|120|120|120|120|150|150|100|100|100|100|100|100";
                lcFormat = "C|C|N2|N2|N2|N2|N2|N2|C|C|C|C|C|C|C|C";
                lcFilterType = "CODE|ACCTNAME|OPENDR|OPENCR|DRAMOUNT|CRAMOUNT|DRNETFIG|CRNETFIG|CBRANCHCODE|CFAMILYCODE|CTERMCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE";
                lcSortable = "Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N";
                lcFreeze = "N|N|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N";
            }
            // SearchBox turns the lists into columns on the trial balance grid.
            lobj.Generate(lcFilterName, lcFilterType, lcSortable, lcwidth, lcFormat, lcFreeze, grConTrialBalance, string.Empty);
        }

        /// <summary>
        /// ChangeOption
        /// </summary>
        /// <param name="OptionType"></param>
        public void ChangeOption(string OptionType)
        {
            /*->Assigning Option Based Report no */
            switch (OptionType)
            {
                //Trial Balance
                case "MainReport538": grVwTrialBalanceView.ReportCode = "124"; lcReportNo = "124"; break;

                //Client Financial Status
                case "FinancialS200": grVwTrialBalanceView.ReportCode = "051"; lcReportNo = "051"; break;

                //Client Forthcoming Amount + Cash Bank Forthcoming Amt
                case "FinancialS202":
                case "CashBankDe946":
                    {
                        // Forthcoming reports show the segment row and fill its combo with "Both
                        // Segment" chosen.
                        segselection.Visibility = Visibility.Visible;
                        List<tblld> SegementType = new List<tblld>();
                        SegementType.Add(new tblld() { Str2 = "Cash Segment" });
                        SegementType.Add(new tblld() { Str2 = "Derivatives Segment" });
                        SegementType.Add(new tblld() { Str2 = "Both Segment" });
                        cbcSegement.ValueMember = "Str2"; cbcSegement.DisplayMember = "Str2";
                        cbcSegement.SelectedIndex = 2;
                        cbcSegement.ItemsSource = SegementType;

                        // Report number and main heading depend on whether the report covers
                        // clients or bank accounts.
                        if (OptionType == "FinancialS202")
                        {
                            grVwTrialBalanceView.ReportCode = "196";
                            lcMainHeading = "CLIENT'S"; lcReportNo = "196";
                        }
                        else
                        {
                            grVwTrialBalanceView.ReportCode = "165"; lcMainHeading = "BANK ACCOUNT'S";
                            lcReportNo = "165";
                        }
                    }
                    break;
                // Each remaining option sets the same report number on the grid view and in
                // lcReportNo; the grid view receives the number as its ReportCode.
                case "AccountGro441": grVwTrialBalanceView.ReportCode = "174"; lcReportNo = "174"; break;
                case "StockExcha169": grVwTrialBalanceView.ReportCode = "036"; lcReportNo = "036"; break;
                case "FinancialS1203": grVwTrialBalanceView.ReportCode = "292"; lcReportNo = "292"; break;
                case "MultiFirmC1136": grVwTrialBalanceView.ReportCode = "271"; lcReportNo = "271"; break;
            }
        }

        /// <summary>
        /// FillDetails
        /// </summary>
        protected void FillDetails()
        {
            // Every filter except firm starts disabled, matching the false flags, so a run covers
            // everything until the user opts in.
            cbcExchange.IsEnabled = false; cbcProduct.IsEnabled = false;
            leBranch.IsEnabled = false; cbcZone.IsEnabled = false;
            leRegion.IsEnabled = false; cbcFirm.IsEnabled = true;

            // The exchange-wise report replaces the exchange combo with the exchange preference
            // list and hides the zero-balance row.
            if (OptionType == "FinancialS1203")
            {
                lytExchangeRef.Visibility = Visibility.Visible; lytExchange.Visibility = Visibility.Collapsed; lytBal.Visibility = Visibility.Collapsed;
            }

            // Start is the financial year start; end is the system date for the forthcoming
            // reports and the financial year end for the others.
            ddpdtStart.EditValue = DateTime.Parse(CurrentCompany.FinStartdate);
            if (OptionType == "FinancialS202" | OptionType == "CashBankDe946")
            {
                ddpdtEndTo.EditValue = DateTime.Parse(CurrentCompany.sysDate);
            }
            else
            { ddpdtEndTo.EditValue = DateTime.Parse(CurrentCompany.FinEnddate); }

            // Sets the report number before data arrives, so ExcelClick and the previews have a
            // number even if the print window is never opened.
            ChangeOption(OptionType);

            // One service call returns all masters as a list of containers, in the order
            // exchanges, branches, products, regions, zones and firms.
            loWebSrv = ServiceFactory.CreateMainReportClient();
            loWebSrv.getTrialBalanceDetailsAsync();
            // The handler is attached after the async call starts, relying on the completion being
            // raised later.
            loWebSrv.getTrialBalanceDetailsCompleted += (src, e) =>
            {
                List<ListContainer> ListCollection;

                // Zone popup handling is attached only once data has arrived.
                cbcZone.PopupClosed += cbcZone_PopupClosed;

                if (!DeCompressor.ErrorHandle(this, e.Error, ""))
                    return;

                if (!e.Result.Execute<List<ListContainer>>(e.Error, out ListCollection))
                    return;

                // Exchanges go to the preference list for the exchange-wise report and to the
                // exchange combo for the others.
                if (OptionType == "FinancialS1203")
                {
                    leExchRef.ItemsSource = ListCollection[0].ListItem.Execute<List<ExchangeMaster>>();
                    _ExchCode = ListCollection[0].ListItem.Execute<List<ExchangeMaster>>();
                    leExchRef.Text = _ExchCode.FirstOrDefault().CODE;
                }
                else
                {
                    cbcExchange.ItemsSource = ListCollection[0].ListItem.Execute<List<ExchangeMaster>>();
                    cbcExchange.DisplayMember = "CODE"; cbcExchange.ValueMember = "CODE";
                    cbcExchange.SelectedIndex = 0; cbcExchange.SelectAllItems();
                }

                // Branch, region and zone lists are also kept in fields so the cascade handlers
                // can filter them later.
                leBranch.ItemsSource = ListCollection[1].ListItem.Execute<List<GetBranchMaster>>();
                _Branchcode = ListCollection[1].ListItem.Execute<List<GetBranchMaster>>();
                leBranch.Text = _Branchcode.FirstOrDefault().BRANCHCODE;
                leBranch.SelectAllItems();

                // Products are shown by description but selected by product code, which
                // OptionSelect joins into the filter.
                cbcProduct.ItemsSource = ListCollection[2].ListItem.Execute<List<ProductMaster>>();
                cbcProduct.DisplayMember = "CPRODUCTDESCRIPTION";
                cbcProduct.ValueMember = "NPRODUCTCODE";
                cbcProduct.SelectedIndex = 0;
                cbcProduct.SelectAllItems();

                leRegion.ItemsSource = ListCollection[3].ListItem.Execute<List<GetRegionMaster>>();
                this._Regioncode = ListCollection[3].ListItem.Execute<List<GetRegionMaster>>();
                leRegion.Text = _Regioncode.FirstOrDefault().CROCODE;
                leRegion.SelectAllItems();

                // The zone selection handler is attached after the source is set.
                cbcZone.ItemsSource = ListCollection[4].ListItem.Execute<List<GetZonalMaster>>();
                _ZonalMaster = ListCollection[4].ListItem.Execute<List<GetZonalMaster>>();
                cbcZone.SelectedIndexChanged += cbcZone_SelectedIndexChanged;
                cbcZone.DisplayMember = "CZOCODE"; cbcZone.ValueMember = "CZONAME"; cbcZone.SelectAllItems();

                // Selects the firm whose code equals the company's firm number; if several match,
                // the last one wins.
                cbcFirm.ItemsSource = ListCollection[5].ListItem.Execute<List<FirmMasterEntity>>();
                List<FirmMasterEntity> lstFirm = (List<FirmMasterEntity>)cbcFirm.ItemsSource;
                int lnFirmRow = cbcFirm.Items.Count;
                for (int i = 0; i <= lstFirm.Count - 1; i++)
                {
                    if (lstFirm[i].CUSERFIRMCODE.ToString() == CurrentCompany.Firmnumber)
                    {
                        cbcFirm.SelectedIndex = i;
                    }
                }
                // The multi-firm report selects every firm and locks the combo.
                if (OptionType == "MultiFirmC1136")
                {
                    this.chkFirm.IsChecked = true;
                    this.cbcFirm.IsEnabled = false;
                    cbcFirm.SelectAllItems();
                }
            };
            // Focus on the zone check box is delayed so it applies after the control is loaded.
            DelayedExecutionExtension.DelayedExecute(this, new Action(() =>
            {
                this.chkZone.Focus();
            }));
            // Orange border on the zone check box.
            chkZone.BorderBrush = new SolidColorBrush(Colors.Orange);
        }

        /// <summary>
        /// Walks the visual tree depth first and yields every descendant of type T, each parent
        /// before its own children.
        /// </summary>
        public IEnumerable<T> GetChildren<T>(DependencyObject d) where T : DependencyObject
        {
            int count = VisualTreeHelper.GetChildrenCount(d);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(d, i);
                if (child is T) yield return (T)child;

                // Recursion covers the whole subtree, so nested layout groups are searched too.
                foreach (var c in GetChildren<T>(child)) yield return c;
            }
        }

        /// <summary>
        /// TextDisable
        /// </summary>
        public void TextDisable()
        {
            // Locks check boxes whose name starts with "chk" except chkFirm, then "le" lookups,
            // "cbc" combos and "ddp" date pickers under the screen layout.
            foreach (DevExpress.Xpf.Editors.CheckEdit txt in GetChildren<DevExpress.Xpf.Editors.CheckEdit>(lyoutCtrl_SCR))
            {
                if (txt.Name == string.Empty) return;
                if (txt.Name.Substring(0, 3) == "chk" && txt.Name != "chkFirm") txt.IsEnabled = false;
            }

            foreach (DevExpress.Xpf.Grid.LookUp.LookUpEdit txt in GetChildren<DevExpress.Xpf.Grid.LookUp.LookUpEdit>(lyoutCtrl_SCR))
            {
                if (txt.Name == string.Empty) return;
                if (txt.Name.Substring(0, 2) == "le") txt.IsEnabled = false;
            }

            foreach (DevExpress.Xpf.Editors.ComboBoxEdit txt in GetChildren<DevExpress.Xpf.Editors.ComboBoxEdit>(lyoutCtrl_SCR))
            {
                if (txt.Name == string.Empty) return;
                if (txt.Name.Substring(0, 3) == "cbc") txt.IsEnabled = false;
            }

            foreach (DevExpress.Xpf.Editors.DateEdit txt in GetChildren<DevExpress.Xpf.Editors.DateEdit>(lyoutCtrl_SCR))
            {
                if (txt.Name == string.Empty) return;
                if (txt.Name.Substring(0, 3) == "ddp") txt.IsEnabled = false;
            }
        }

        /// <summary>
        /// TextEnable
        /// </summary>
        public void TextEnable()
        {
            // Unlocks the "chk" check boxes except chkFirm and the "le" lookups; combos and date
            // pickers are unlocked by CheckEditClick, which callers run right after.
            foreach (DevExpress.Xpf.Editors.CheckEdit txt in GetChildren<DevExpress.Xpf.Editors.CheckEdit>(this.lyoutCtrl_SCR))
            {
                if (string.IsNullOrWhiteSpace(txt.Name)) return;
                if (txt.Name.Substring(0, 3) == "chk")
                    if (txt.Name.ToString() != "chkFirm") txt.IsEnabled = true;
            }

            foreach (DevExpress.Xpf.Grid.LookUp.LookUpEdit txt in GetChildren<DevExpress.Xpf.Grid.LookUp.LookUpEdit>(this.lyoutCtrl_SCR))
            {
                if (string.IsNullOrWhiteSpace(txt.Name)) return;
                if (txt.Name.Substring(0, 2) == "le") txt.IsEnabled = true;
            }
            // The segment combo is unlocked here directly.
            cbcSegement.IsEnabled = true;
        }

        /// <summary>
        /// DOSOptionEnable
        /// </summary>
        /// <param name="flag"></param>
        public void DosOptionEnable(bool flag)
        {
            // Locks or unlocks the print window's output options; OptionSelect locks them for a
            // run and every completion handler unlocks them.
            cboOutPut.IsEnabled = flag;
            ctxtFilename.IsEnabled = flag;
            spnCopies.IsEnabled = flag;
            cbcSegement.IsEnabled = flag;
            cbcStatus.IsEnabled = flag;
            cbcReport.IsEnabled = flag;
            chkBreakup.IsEnabled = flag;
        }

        /// <summary>
        /// grConTrialBalance_KeyUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grConTrialBalance_KeyUp(object sender, KeyEventArgs e)
        {
            // F9 on the grid opens the ledger zoom for the focused row.
            if (e.Key.Equals(Key.F9))
            {
                this.ZoomOptions();
            }
        }

        /// <summary>
        /// Form_Keydown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                // K hides the shortcut info panel that InfoClick shows.
                case Key.K: this.ShowShortcutKeyInfo = false; break;
            }
        }

        /// <summary>
        /// butSearch_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSearch_Click(object sender, MouseButtonEventArgs e)
        {
            // Same action as the print window's OK function.
            OkClick();
        }

        /// <summary>
        /// cbcZone_PopupClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbcZone_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            // An empty zone selection clears region and branch and returns focus to the zone;
            // otherwise the shared helper narrows region and branch to the chosen zones.
            if (cbcZone.Text == string.Empty)
            {
                MyMessageHelper.ShowMessage("Zone Cannot be left empty");
                leRegion.Text = string.Empty;
                leBranch.Text = string.Empty;
                cbcZone.Focus();
            }
            else
            {
                DataSelection.cbcZone_PopupClosed(sender, e, leRegion, leBranch, cbcZone);
            }
        }

        /// <summary>
        /// leRegion_PopupClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void leRegion_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            //Region PopUpClosed
            DataSelection.leRegionPopupClosed(leBranch, leRegion, _Branchcode, _Regioncode);
        }

        /// <summary>
        /// leBranch_PopupClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void leBranch_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            //Branch PopUpClosed
            DataSelection.leBranchPopupClosed(leBranch, leRegion, _Branchcode);
        }

        /// <summary>
        /// cbcZone_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbcZone_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Passes all cached masters so the shared helper can refilter regions and branches for
            // the new zone.
            DataSelection.cbcZoneSelectedValue(cbcZone, leRegion, _Regioncode, _Branchcode, leBranch, _ZonalMaster);
        }


        /// <summary>
        /// chkBranch_Checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBranch_Checked(object sender, RoutedEventArgs e)
        {
            // Checking a filter box means "all": the control is disabled and its flag cleared.
            leBranch.IsEnabled = false;
            chkBranchFlag = false;
        }

        /// <summary>
        /// chkBranch_Unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBranch_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking enables the control and sets the flag, so OptionSelect sends only the
            // chosen values.
            leBranch.IsEnabled = true;
            chkBranchFlag = true;
        }

        /// <summary>
        /// chkExchange_Checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkExchange_Checked(object sender, RoutedEventArgs e)
        {
            cbcExchange.IsEnabled = false;
            chkExchFlag = false;
            // All exchanges are selected again, so the combo holds a full set when re-enabled.
            cbcExchange.SelectAllItems();
        }

        /// <summary>
        /// chkExchange_Unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkExchange_Unchecked(object sender, RoutedEventArgs e)
        {
            // The flag lets ZoomOptions pass the exchange combo text to the ledger.
            cbcExchange.IsEnabled = true;
            chkExchFlag = true;
        }

        /// <summary>
        /// chkProduct_Checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkProduct_Checked(object sender, RoutedEventArgs e)
        {
            cbcProduct.IsEnabled = false;
            chkProdFlag = false;
            cbcProduct.SelectAllItems();
        }

        /// <summary>
        /// chkProduct_Unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkProduct_Unchecked(object sender, RoutedEventArgs e)
        {
            // The flag lets CheckEditClick re-enable the product combo after a run.
            cbcProduct.IsEnabled = true;
            chkProdFlag = true;
        }

        /// <summary>
        /// chkZone_Checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkZone_Checked(object sender, RoutedEventArgs e)
        {
            cbcZone.IsEnabled = false;
            chkZoneFlag = false;
            // Zones are all selected again when the zone filter is turned back to all.
            cbcZone.SelectAllItems();
        }

        /// <summary>
        /// chkZone_Unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkZone_Unchecked(object sender, RoutedEventArgs e)
        {
            // The flag lets CheckEditClick keep the zone combo enabled after a run.
            cbcZone.IsEnabled = true;
            chkZoneFlag = true;
        }

        /// <summary>
        /// chkRegion_Checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkRegion_Checked(object sender, RoutedEventArgs e)
        {
            // Besides disabling the region lookup, rebuilds the branch list from every region's
            // branches so branch choices are no longer limited by region.
            leRegion.IsEnabled = false;
            chkRegionFlag = false;
            var _row = leRegion.ItemsSource;
            if (!string.IsNullOrWhiteSpace(_row.ToString()))
            {
                List<GetBranchMaster> _Branchlist = new List<GetBranchMaster>();
                // Each region is unmarked, its branches are appended, and the branch lookup is
                // rebound to the growing list.
                foreach (GetRegionMaster leRegionSelectedItem in (_row as System.Collections.IEnumerable))
                {
                    leRegionSelectedItem.NSelect = false;
                    _Branchlist.AddRange(_Branchcode.Where(obj => obj.CROCODE == leRegionSelectedItem.CROCODE).ToList());
                    leBranch.ItemsSource = _Branchlist;
                    // Branch text becomes the first branch code, or the first region code when no
                    // branch matched.
                    leBranch.Text = _Branchlist.Count > 0 ? _Branchlist.First().BRANCHCODE : _Regioncode.FirstOrDefault().CROCODE;
                }
            }
        }

        /// <summary>
        /// chkRegion_Unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkRegion_Unchecked(object sender, RoutedEventArgs e)
        {
            // The flag lets CheckEditClick keep the region lookup enabled after a run.
            leRegion.IsEnabled = true;
            chkRegionFlag = true;
        }

        /// <summary>
        /// grVwTrialBalanceView_RowDoubleClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grVwTrialBalanceView_RowDoubleClick(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e)
        {
            // Double-clicking a row opens the same ledger zoom as F9.
            ZoomOptions();
        }

        /// <summary>
        /// grVwTrialBalanceView_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grVwTrialBalanceView_KeyDown(object sender, KeyEventArgs e)
        {
            // Sets the flag that grVwTrialBalanceView_KeyUp checks before zooming on Return.
            _CtrlPressed = true;
        }

        /// <summary>
        /// grVwTrialBalanceView_KeyUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grVwTrialBalanceView_KeyUp(object sender, KeyEventArgs e)
        {
            // Return opens the ledger zoom once a key-down has set the flag.
            if ((e.Key == Key.Return) && (_CtrlPressed))
            {
                ZoomOptions();
            }
        }

        /// <summary>
        /// cboOutPut_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboOutPut_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (cboOutPut.SelectedIndex == 0 || cboOutPut.SelectedIndex == 1 || cboOutPut.SelectedIndex == 2 || cboOutPut.SelectedIndex == 3)
            {
                // Printer keeps the file name read-only and copies disabled.
                if (cboOutPut.SelectedIndex == 0)
                {
                    lcReportSelect = "Printer";
                    lblNoOfCopies.IsEnabled = false;
                    spnCopies.IsEnabled = false;
                    ctxtFilename.IsReadOnly = true;
                }
                else if (cboOutPut.SelectedIndex == 1)
                {
                    // File unlocks the file name and copies.
                    lcReportSelect = "File";
                    lblNoOfCopies.IsEnabled = true;
                    spnCopies.IsEnabled = true;
                    ctxtFilename.IsReadOnly = false;
                }
                else
                {
                    // Both preview choices lock the copies and file name and leave lcReportSelect
                    // as it was.
                    lblNoOfCopies.IsEnabled = false;
                    spnCopies.IsEnabled = false;
                    ctxtFilename.IsReadOnly = true;
                }
            }
        }

        /// <summary>
        /// leExchRef_PopupClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void leExchRef_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            // Refreshes the preference slots and the joined exchange text after the user changes
            // the exchange list.
            this.ExchSelection();
        }

        /// <summary>
        /// TrialBalanceFile_Opened
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrialBalanceFile_Opened(object sender, EventArgs e)
        {
            // Moves focus to the output combo after the file popup opens.
            DelayedExecutionExtension.DelayedExecute(this, new Action(() =>
            {
                this.cboOutPut.Focus();
            }));
        }

        /// <summary>
        /// loRptSrv_getFinancialsummaryCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void loRptSrv_getFinancialsummaryCompleted(object sender, ReportDataProxy.getFinancialsummaryCompletedEventArgs e)
        {
            // Detaches itself first, so repeated previews do not stack handlers on the shared
            // report client.
            loRptSrv.getFinancialsummaryCompleted -= loRptSrv_getFinancialsummaryCompleted;
            this.ShowTimer = false;
            DosOptionEnable(true);
            // The .txt name from the service becomes the .xml name the server report reads.
            string fileNm = Convert.ToString(e.Result.ZipName).Replace(".txt", ".xml");
            string lcExchselect = lcExchangeFilter == string.Empty ? "All Exchange" : lcExchangeFilter;
            // Unlike the multi-firm handler, raw filters are split, so an empty filter gives one
            // empty item and ends up as its "All ..." label below.
            string lcZoneselect = lcZoneFilter;
            string[] Zone = lcZoneselect.Split(',');
            List<string> ListZone = new System.Collections.Generic.List<string>(Zone);
            string tcZoneFilterList = string.Empty;

            if (!DeCompressor.ErrorHandle(this, e.Error, ""))
                return;

            #region ZoneCheck
            // More than two items are cut to the first three plus "...", for example "R1,R2,R3,R4"
            // gives "R1,R2,R3...".
            if (ListZone.Count > 2) { tcZoneFilterList = Zone[0] + "," + Zone[1] + "," + Zone[2] + "..."; }
            else { tcZoneFilterList = lcZoneFilter; }

            //-->Region

            string lcRegionselect = lcRegionFilter;
            string[] Region = lcRegionselect.Split(',');
            System.Collections.Generic.List<string> ListRegion = new System.Collections.Generic.List<string>(Region);
            string tcRegionFilterList = string.Empty;

            if (ListRegion.Count > 2) { tcRegionFilterList = Region[0] + "," + Region[1] + "," + Region[2] + "..."; }
            else { tcRegionFilterList = lcRegionFilter; }

            //-->Branch
            string lcBranchselect = lcBranchFilter;
            string[] Branch = lcBranchselect.Split(',');
            System.Collections.Generic.List<string> ListBranch = new System.Collections.Generic.List<string>(Branch);
            string tcBranchFilterList = string.Empty;

            if (ListBranch.Count > 2) { tcBranchFilterList = Branch[0] + "," + Branch[1] + "," + Branch[2] + "..."; }
            else { tcBranchFilterList = lcBranchFilter; }

            #endregion

            // Empty filters show their "All ..." label; otherwise the shortened list is used.
            string lcZoneselect1 = lcZoneFilter == string.Empty ? "All Zone" : tcZoneFilterList;
            string lcRegionselect1 = lcRegionFilter == string.Empty ? "All Region" : tcRegionFilterList;
            string lcBranchselect1 = lcBranchFilter == string.Empty ? "All Branch" : tcBranchFilterList;
            string lcProductselect = lcProductFilter == string.Empty ? "All Product" : lcProductFilter;
            string lcFirmselect = lcFirmFilter == string.Empty ? "All Firm" : lcFirmFilter;

            // Parameter names must exist in the server TrialBalance report, since they are set by
            // name.
            ReportPreviewModel MainReport = new ReportPreviewModel()
            {
                ReportName = @"FenraTo.Web.TrialBalance",
                ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance
            };

            MainReport.Parameters["hdMainHeading"].Value = lcMainHeading;
            MainReport.Parameters["hdReportNo"].Value = lcReportNo;
            MainReport.Parameters["pcCompanyName"].Value = CurrentCompany.Companyname;
            MainReport.Parameters["lcFinancialYear"].Value = CurrentCompany.FinancialYear;
            MainReport.Parameters["hdExchange"].Value = lcExchselect;
            MainReport.Parameters["hdZone"].Value = lcZoneselect1;
            MainReport.Parameters["hdRegion"].Value = lcRegionselect1;
            MainReport.Parameters["hdBranch"].Value = lcBranchselect1;
            MainReport.Parameters["hdProduct"].Value = lcProductselect;
            MainReport.Parameters["hdFirmCode"].Value = lcFirmselect;
            MainReport.Parameters["hdStartDate"].Value = ddpdtStart.DisplayText;
            MainReport.Parameters["hdEndDate"].Value = ddpdtEndTo.DisplayText;
            MainReport.Parameters["lcFileName"].Value = string.Format("{0}", fileNm);
            // Address lines are sent as two parameters here, while the multi-firm report joins
            // them into one.
            MainReport.Parameters["CompanyAdd1"].Value = CurrentCompany.address1;
            MainReport.Parameters["CompanyAdd2"].Value = CurrentCompany.address2;

            // Controls are unlocked before the preview is shown.
            TextEnable();
            CheckEditClick();
            ReportProgressBar.ShowReport(MainReport, this, "");
        }

        /// <summary>
        /// loWebSrv_getFinancialsummaryCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loWebSrv_getFinancialsummaryCompleted(object sender, getFinancialsummaryCompletedEventArgs e)
        {
            // Detaches itself so repeated refreshes do not run this handler more than once per
            // call.
            loWebSrv.getFinancialsummaryCompleted -= loWebSrv_getFinancialsummaryCompleted;
            TextEnable();
            CheckEditClick();
            DosOptionEnable(true);
            this.ShowTimer = false;
            List<ListContainer> ListCollection;

            // Stops on a service error or a result that cannot be unpacked.
            if (!DeCompressor.ErrorHandle(this, e.Error, "")) return;
            if (!e.Result.Execute<List<ListContainer>>(e.Error, out ListCollection))
                return;

            // The grid view receives the report dates, formatted "dd/MM/yyyy".
            grVwTrialBalanceView.RptStartDate = ddpdtStart.DateTime.ToString("dd/MM/yyyy");
            grVwTrialBalanceView.RptEndDate = ddpdtEndTo.DateTime.ToString("dd/MM/yyyy");

            if (e.UserState.ToString() == "Screen")
            {
                List<FinancialSummarySC> _TrialGrid = new List<FinancialSummarySC>();

                // Net debit and net credit columns get their colour templates, and the account
                // name column gets the debit template.
                for (int lnCol = 0; lnCol < this.grConTrialBalance.Columns.Count - 1; lnCol++)
                {
                    if (this.grConTrialBalance.Columns[lnCol].FieldName == "DRNETFIG")
                    {
                        this.grConTrialBalance.Columns[lnCol].DisplayTemplate = (ControlTemplate)this.Resources["DrColumnTemplate"];
                    }
                    if (this.grConTrialBalance.Columns[lnCol].FieldName == "CRNETFIG")
                    {
                        this.grConTrialBalance.Columns[lnCol].DisplayTemplate = (ControlTemplate)this.Resources["CrColumnTemplate"];
                    }
                    else if (this.grConTrialBalance.Columns[lnCol].FieldName == "ACCTNAME")
                    {
                        this.grConTrialBalance.Columns[lnCol].DisplayTemplate = (ControlTemplate)this.Resources["DebitColumnTemplate"];
                    }
                }

                // The rows are unpacked again for the zero-balance filter and for the final
                // binding.
                grConTrialBalance.ItemsSource = ListCollection[0].ListItem.Execute<List<FinancialSummarySC>>();
                List<FinancialSummarySC> _dataList = ListCollection[0].ListItem.Execute<List<FinancialSummarySC>>().ToList();
                _TrialGrid = _dataList;
                // Keeps rows with a positive net credit or net debit; a row with both nets at 0 is
                // dropped.
                List<FinancialSummarySC> listSearch = _TrialGrid.Where(lo1 => lo1.CRNETFIG > 0 || lo1.DRNETFIG > 0).ToList();

                // A ticked zero-balance box binds the filtered list; an unticked one binds every
                // returned row.
                if (this.chkBal.IsChecked == true)
                {
                    grConTrialBalance.ItemsSource = listSearch;
                }
                else if (this.chkBal.IsChecked == false)
                {
                    grConTrialBalance.ItemsSource = ListCollection[0].ListItem.Execute<List<FinancialSummarySC>>();
                }

                // After binding, the grid gets its zoom tooltip and the filter group is collapsed
                // so the results fill the screen.
                DevExpress.Xpf.Core.FrameworkElementExtensions.SetToolTip(grConTrialBalance, "Zoom for Ledger");
                lyoutgrp.IsCollapsed = true;

                TextEnable();
                cbcFirm.IsEnabled = true;
                CheckEditClick();
                // Totals row is shown once data is bound.
                grVwTrialBalanceView.ShowTotalSummary = true;

            }
        }

        /// <summary>
        /// loWebSrv_getDosFileCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void loWebSrv_getDosFileCompleted(object sender, getDosFileCompletedEventArgs e)
        {
            // Detaches itself so each DOS request is handled once.
            loWebSrv.getDosFileCompleted -= loWebSrv_getDosFileCompleted;
            TextEnable();
            CheckEditClick();
            this.ShowTimer = false;

            DosOptionEnable(true);
            if (!DeCompressor.ErrorHandle(this, e.Error, ""))
                return;

            // Maps the output text to the print code: Printer 1, File 2, Dos Preview 4, and 0
            // otherwise.
            int OutputSelect = 0;
            if (cboOutPut.Text == "Printer") { OutputSelect = 1; }
            else if (cboOutPut.Text == "File") { OutputSelect = 2; }
            else if (cboOutPut.Text == "Dos Preview") { OutputSelect = 4; }

            // Sends the returned file to the shared print routine with the chosen output mode.
            PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, OutputSelect);
        }

        /// <summary>
        /// Releases handlers, services, controls and resources of the form
        /// </summary>
        public void Dispose()
        {
            // Empties cached lists and text fields so this form holds no report data after it
            // closes.
            lstShortcutInfo.Clear();
            lstShortcutInfo = null;
            _Regioncode = null; _Branchcode = null; _ZonalMaster = null; _ExchCode = null;

            // Detaches every key, popup, selection and check box handler so no event reaches
            // members that are set to null below.
            grConTrialBalance.KeyUp -= grConTrialBalance_KeyUp;
            grVwTrialBalanceView.KeyUp -= grVwTrialBalanceView_KeyUp;
            this.KeyDown -= Form_Keydown;
            cbcZone.KeyDown -= ComboBoxKeyEvent;
            cbcExchange.KeyDown -= ComboBoxKeyEvent;
            cbcProduct.KeyDown -= ComboBoxKeyEvent;
            cbcFirm.KeyDown -= ComboBoxKeyEvent;
            cbcSegement.KeyDown -= ComboBoxKeyEvent;
            cbcReport.KeyDown -= ComboBoxKeyEvent;
            cbcStatus.KeyDown -= ComboBoxKeyEvent;
            cboOutPut.KeyDown -= ComboBoxKeyEvent;
            leRegion.KeyDown -= ComboBoxKeyEvent;
            leBranch.KeyDown -= ComboBoxKeyEvent;
            leExchRef.KeyDown -= ComboBoxKeyEvent;
            grVwTrialBalanceView.KeyDown -= grVwTrialBalanceView_KeyDown;
            cbcZone.PopupClosed -= cbcZone_PopupClosed;
            leRegion.PopupClosed -= leRegion_PopupClosed;
            leBranch.PopupClosed -= leBranch_PopupClosed;
            leExchRef.PopupClosed -= leExchRef_PopupClosed;
            cbcZone.SelectedIndexChanged -= cbcZone_SelectedIndexChanged;
            cboOutPut.SelectedIndexChanged -= cboOutPut_SelectedIndexChanged;
            chkBranch.Checked -= chkBranch_Checked;
            chkExchange.Checked -= chkExchange_Checked;
            chkProduct.Checked -= chkProduct_Checked;
            chkZone.Checked -= chkZone_Checked;
            chkRegion.Checked -= chkRegion_Checked;
            chkExchange.Unchecked -= chkExchange_Unchecked;
            chkProduct.Unchecked -= chkProduct_Unchecked;
            chkBranch.Unchecked -= chkBranch_Unchecked;
            chkZone.Unchecked -= chkZone_Unchecked;
            chkRegion.Unchecked -= chkRegion_Unchecked;
            grVwTrialBalanceView.RowDoubleClick -= grVwTrialBalanceView_RowDoubleClick;
            TrialBalanceFile.Opened -= TrialBalanceFile_Opened;

            // Resets all filter, heading and slot strings together.
            lcZoneFilter = lcRegionFilter = lcFirmFilter = lcBranchFilter = lcExchangeFilter = lcProductFilter = lcIudsstring = lcReportNo = lcZoneCode =
                tcMainString = tcSubString = lcReportSelect = tcDbfalias = OptionType = tnReportOutput = lcMainHeading =
                ln1stExch = ln2stExch = ln3stExch = ln4stExch = ln5stExch = ln6stExch = lnOthExch =
                ln1stFirm = ln1stFirmCd = ln2stFirm = ln2stFirmCd = ln3stFirm = ln3stFirmCd = ln4stFirm = ln4stFirmCd = lnOthFirm = lnOthFirmCd = null;

            // Numeric mode values and totals go back to 0.
            lnEntireBranch = lnEntireExchange = lnEntireProduct = lnEntireRegion = lnEntireZone =
                tnAngleselection = tnDatasessionid = tnIgnoreExchange = tnIgnorefirmnumber = tnIgnorestartdate = 0;
            netCreditTotal = netdebitTotal = 0;

            // Unbinds every list source, then removes the grid columns.
            cboOutPut.ItemsSource = cbcStatus.ItemsSource = cbcSegement.ItemsSource = cbcReport.ItemsSource = leExchRef.ItemsSource = grConTrialBalance.ItemsSource =
                cbcExchange.ItemsSource = leBranch.ItemsSource = cbcProduct.ItemsSource = leRegion.ItemsSource = cbcZone.ItemsSource = cbcFirm.ItemsSource = null;
            grConTrialBalance.Columns.Clear();

            leRegion.PopupContentTemplate = leBranch.PopupContentTemplate = null;
            cbcZone.StyleSettings = cbcExchange.StyleSettings = cbcProduct.StyleSettings = null;
            cbcZone.ItemTemplate = cbcProduct.ItemTemplate = null;

            // Completion handlers are removed before Abort, so a completion raised after this
            // point does not reach a form whose controls are null.
            if (loWebSrv != null)
            {
                loWebSrv.getDosFileCompleted -= loWebSrv_getDosFileCompleted;
                loWebSrv.getFinancialsummaryCompleted -= loWebSrv_getFinancialsummaryCompleted;
                loWebSrv.getMultiFirmTrialCompleted -= loWebSrv_getMultiFirmTrialCompleted;
                loWebSrv.getMultiTrialDosFileCompleted -= loWebSrv_getMultiTrialDosFileCompleted;
                // Abort closes the channel without waiting for pending calls.
                loWebSrv.Abort();
                loWebSrv = null;
            }
            if (loRptSrv != null)
            {
                loRptSrv.getFinancialsummaryCompleted -= loRptSrv_getFinancialsummaryCompleted;
                loRptSrv.getMultiFirmTrialCompleted -= loRptSrv_getMultiFirmTrialCompleted;
                loRptSrv.Abort();
                loRptSrv = null;
            }
            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }

            // Layout children are cleared before the groups are set to null so their controls are
            // detached from the tree.
            lytZone.HeaderTemplate = lygrpBranch.HeaderTemplate = lytExchange.HeaderTemplate = null;
            lyoutgrp.Children.Clear();
            lytZone.Children.Clear();
            lygrpBranch.Children.Clear();
            lytExchange.Children.Clear();
            lytExchangeRef.Children.Clear();
            lytDate.Children.Clear();
            lytBal.Children.Clear();
            segselection.Children.Clear();
            FirmLayout.Children.Clear();
            printtab.Children.Clear();

            // Drops references to the named controls from the markup.
            lyoutgrp = lytZone = lygrpBranch = lytExchange = lytExchangeRef = lytDate = lytBal = segselection = FirmLayout = printtab = null;
            lblZone = lblRegion = lblBranch = lblExchange = lblExchangeRef = lblProduct = lblFirm = lbldtfrom = lbldtTo = lblBal = lblsegment =
                lblOutPut = lblFilename = lblNoOfCopies = lblReportOp = lblStatus = null;
            cbcZone = cbcExchange = cbcProduct = cbcFirm = cbcSegement = cbcReport = cbcStatus = cboOutPut = null;
            chkZone = chkRegion = chkBranch = chkExchange = chkProduct = chkFirm = chkBal = chkBreakup = null;
            leRegion = leBranch = leExchRef = null;
            ddpdtStart = ddpdtEndTo = null;
            BtnBasic = null;
            grConTrialBalance = null;
            grVwTrialBalanceView = null;
            txtOpt = null;

            if (dxNetPrint != null)
            {
                dxNetPrint.Content = null;
                dxNetPrint = null;
            }
            TrialBalanceFile.Content = null;
            TrialBalanceFile = null;
            bsyIndctrs = null;
            ctxtFilename = null;
            spnCopies = null;
            butSearch = null;

            // Resource entries are set to null one by one and then the whole dictionary is
            // cleared.
            this.Resources["comboBoxItemsSource"] = this.Resources["_exchRef"] = this.Resources["TrialBalanceDebitConverter"] =
                this.Resources["TrialBalanceNetConverter"] = this.Resources["TrialBalanceConverter"] = this.Resources["DrColumnTemplate"] =
                this.Resources["CrColumnTemplate"] = this.Resources["DebitColumnTemplate"] = this.Resources["HeaderGridDRCombo"] = null;
            this.Resources.Clear();
            this.Resources = null;

            // The root layout and screen content are emptied last, after every control inside them
            // has been released.
            LayoutRoot1.DataContext = null;
            LayoutRoot1.Children.Clear();
            LayoutRoot1 = null;
            lyoutCtrl_SCR.Children.Clear();
            lyoutCtrl_SCR = null;
            this.DataContext = null;
            this.Content = null;
        }

        /// <summary>
        /// The interface members below return null or do nothing, so this screen supplies no
        /// back-stage control, CRUD control or Excel parameters through them.
        /// </summary>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        public Operations GetCRUDControl()
        {
            return null;
        }

        public void IntializeCRUD()
        {
        }

        public object GetExcelParameters()
        {
            return null;
        }
    }
}
#pragma warning restore 1591
