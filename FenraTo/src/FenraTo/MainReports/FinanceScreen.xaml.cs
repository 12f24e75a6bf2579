/*
 * Drives a financial statement screen for client accounts. On start it asks the main report
 * service for selection lists and an account list, binds them to the criteria controls, and keeps
 * the accounts as a numbered list for paging and search. Confirming the criteria runs ExcuteQuery,
 * which builds SQL filter fragments and reloads the accounts; choosing, paging or searching an
 * account then runs FillGridData, which copies the criteria into objFilterOfGrid and requests that
 * account's ledger rows. The grid response fills _listFinanceStatement, ApplyFilterForFinancial
 * narrows it by voucher prefix, and CalculateOpeningTotal fetches the opening balance before
 * CalculateTotal shows the totals. objFilterCriteria and objFilterOfGrid are shared by almost
 * every step, and Excel export, email, print and row zoom all reuse them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using FenraTo.MainReportProxy;
using FenraTo.ReportDataProxy;
using DevExpress.Xpf.Editors;

namespace FenraTo.MainReports
{
    public partial class FinanceScreen : AppControls.BaseControl, AppControls.IBaseControl
    {
        #region Events

        /// <summary>
        /// ComboBox for select criteria type.
        /// </summary>
        private ComboBoxEdit cboCriteriaType = null;

        /// <summary>
        /// CheckBox for select if query filter used or not.
        /// </summary>
        private CheckEdit chkQueryFilter = null;

        #endregion

        /// <summary>
        /// Host window for the print view. PrintClick replaces it with a new window on each print,
        /// and Dispose closes it only while a print control is still held.
        /// </summary>
        public AppControls.MyDxWindow _objWindow = null;

        /// <summary>
        /// Search Window.
        /// </summary>
        private AppControls.LDSearchWindow frmSearch { get; set; }

        /// <summary>
        /// Grid-side filter sent with every finance grid, opening balance and export request.
        /// DefaultTask creates it with the financial year dates and the FIBSACCT sort field.
        /// Account selection writes OOWNCODE and FIBSACCT into it, so it also identifies the client
        /// currently on screen.
        /// </summary>
        public Model.FinancialGridFilter objFilterOfGrid = null;

        /// <summary>
        /// Selection criteria bound to laygrpSelectionCriteria. OKClick reads it back from that
        /// DataContext, and ValidateControls, ExcuteQuery and PrepareQueryFilter build their
        /// messages and SQL fragments from it. EntireAccounts set to 1 marks a pending Excel
        /// export, which the grid completion handler acts on and then resets to 0.
        /// </summary>
        public Model.FinanceFilterCriteria objFilterCriteria = null;

        /// <summary>
        /// PAN dialog opened from ctxtAccCode_LostFocus. Dispose unhooks its OK and Close events
        /// only when the screen is not in zoom detail mode.
        /// </summary>
        private FenraTo.Common.ClientPAN objClientPANForm = null;

        /// <summary>
        /// Set by CheckLedgerUsed before each grid request: false for the fixed list of system
        /// account codes, true for any other code. It selects AngleSelection and is also passed to
        /// the service with the grid request.
        /// </summary>
        public bool IsLedgerTableUsed { get; set; }

        /// <summary>
        /// Rows of the last finance grid response for the current account. ApplyFilterForFinancial
        /// builds filtered copies of this list without changing it, and EmailClick requires it to
        /// be non-empty before exporting.
        /// </summary>
        private List<Model.FinancialStatementEntity> _listFinanceStatement = null;
        
        #region Global variable

        /// <summary>
        /// Exchange master list from the selection details response. CreateSebiNo reads CODE,
        /// SEBINO and OPERATION from it to build the exchange registration text.
        /// </summary>
        public List<Model.ExchangeMaster> listExchange = null;

        /// <summary>
        /// Product List.
        /// </summary>
        private List<Model.ProductMaster> listProduct = null;

        /// <summary>
        /// List of Branch name.
        /// </summary>
        private List<Model.GetBranchMaster> listBranch = null;

        /// <summary>
        /// List of Group Name.
        /// </summary>
        private List<Model.GroupMaster> listGroup = null;

        /// <summary>
        /// List of Family.
        /// </summary>
        private List<Model.GetFamilyMaster> listFamily = null;

        /// <summary>
        /// List of Subfamily.
        /// </summary>
        private List<Model.GetSubfamily> listSubFamily = null;

        /// <summary>
        /// List of Introducer.
        /// </summary>
        private List<Model.GetIntroducerMaster> listIntroducer = null;

        /// <summary>
        /// List of Dealer.
        /// </summary>
        private List<Model.GetDealerMaster> listDealer = null;

        /// <summary>
        /// List of Financial Criteria.
        /// </summary>
        private List<Model.FinancialCriteria> listFinancialCriteria = null;

        /// <summary>
        /// List of Financial Segments.
        /// </summary>
        private List<Model.FinancialSegments> listFinancialSegments = null;

        /// <summary>
        /// List of Finance Grid Criteria.
        /// </summary>
        private List<Model.FinanceGridCriteria> listFinanceGridCriteria = null;

        /// <summary>
        /// List of all companies.
        /// </summary>
        private List<Model.AllCompanies> listFirmsWithoutCurrent = null;

        /// <summary>
        /// List of financial totals.
        /// </summary>
        private List<Model.FinancialStatementTotals> listFinalTotals = null;

        /// <summary>
        /// List of sorting.
        /// </summary>
        private List<Model.FinancialSorting> listSorting = null;

        /// <summary>
        /// Accounts the user can step through. It is filled by the selection details response,
        /// ExcuteQuery and ctxtAccCode_LostFocus. Paging, the account combo and the search window
        /// all locate an account by its RECORDNUMBER, so reordering this list needs the numbers to
        /// be rebuilt, as SortAccountList does.
        /// </summary>
        private List<Model.ClientEntity> _listAccounts = null;

        /// <summary>
        /// List of Firms.
        /// </summary>
        private List<Model.AllCompanies> listFirms = null;

        #endregion

        #region Navigation

        /// <summary>
        /// variable to store current record navigation position.
        /// </summary>
        private Int32 CurrentRecordNumber = 1;

        /// <summary>
        /// Method call for processing pager index change.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">value of current record number.</param>
        private void navCrud_PagerIndexChanged(object sender, int e)
        {
            // Paging makes current the account whose RECORDNUMBER equals the pager index. The grid
            // reload is skipped while lSearchDone is set: frmSearch_SearchDone sets that flag and
            // calls FillGridData itself, and the grid completion handler clears it.
            CurrentRecordNumber = e;
            SetControlAccCounter(CurrentRecordNumber);
            if (!lSearchDone)
            {
                FillGridData();
            }
        }

        #endregion

        /// <summary>
        /// Proxy to database functions.
        /// </summary>
        private MainReportServiceClient _MainReportProxy = null;

        /// <summary>
        /// Report data client, used only for the email export. EmailClick creates it and Dispose
        /// releases it.
        /// </summary>
        private ReportDataServiceClient _ReportProxy = null;

        /// <summary>
        /// Authentication client, used only to record the Excel option. Dispose aborts it.
        /// </summary>
        private FenraTo.AuthenticationProxy.AuthenticationServiceClient _Proxyauthentctn = null;

        #region Constructor

        /// <summary>
        /// Normal constructor. It builds the shortcut list, enables and clears the typed code box,
        /// wires the navigation and search delegates, and calls FillComboBox to start the
        /// asynchronous load of the selection lists. The filter objects are not created here;
        /// chkQueryFilter_Loaded calls DefaultTask when that control loads.
        /// </summary>
        public FinanceScreen()
        {
            InitializeComponent();

            // For Shortcut Keys
            ShortCutBind();
            ((System.Windows.UIElement)this.ctxtAccCode).IsEnabled = true;
            this.ctxtAccCode.Text = string.Empty;
            this._CurrActionControl = this.navCrud;
            this._MyButtonControl = this.butSearch;
            FillComboBox();
            this.ButtonFuncCall();
            this.ShowTimer = true;
            // One search window is created and reused. Its SearchDone and RadioButtonChecked
            // events route the user's pick and letter filters back into this screen.
            frmSearch = new AppControls.LDSearchWindow();
            this._objWindow = new AppControls.MyDxWindow();
            // Placeholder combo, so handlers can read cboCriteriaType before the grid template has
            // loaded. cboCriteriaType_Loaded replaces it with the real control.
            cboCriteriaType = new ComboBoxEdit();
            this.frmSearch.SearchDone += new AppControls.LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            this.frmSearch.RadioButtonChecked += new EventHandler(frmSearch_RadioButtonChecked);
            // Action buttons stay disabled until the first grid response enables them.
            EnableButtons(false);
        }

        /// <summary>
        /// Zoom constructor, used when the screen shows a single account. It skips FillComboBox,
        /// sets isZoomWind and lZoomDtls, calls DefaultTask directly, hides the date criteria and
        /// shows the name text box in place of the typed name box.
        /// </summary>
        public FinanceScreen(Boolean ZoomCalled)
        {
            this.InitializeComponent();

            // For Shortcut Keys.
            ShortCutBind();

            this._CurrActionControl = this.navCrud;
            this.isZoomWind = ZoomCalled;
            this.ButtonFuncCall();
            this.ShowTimer = true;
            // Once lZoomDtls is true, chkQueryFilter_Loaded no longer resets the criteria, and
            // Dispose skips its bulk clean-up.
            lZoomDtls = true;
            listFinanceGridCriteria = new Model.FinanceGridCriteriaList();
            frmSearch = new AppControls.LDSearchWindow();
            this._objWindow = new AppControls.MyDxWindow();
            cboCriteriaType = new ComboBoxEdit();
            this.frmSearch.SearchDone += new AppControls.LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            this.frmSearch.RadioButtonChecked += new EventHandler(frmSearch_RadioButtonChecked);
            // DefaultTask is called directly here because lZoomDtls is already true, so
            // chkQueryFilter_Loaded will not call it.
            this.DefaultTask();
            ((System.Windows.UIElement)lytDateCriteria).Visibility = Visibility.Collapsed;
            ((System.Windows.UIElement)txtAccName).Visibility = System.Windows.Visibility.Visible;
            ((System.Windows.UIElement)ctxtAccName).Visibility = System.Windows.Visibility.Collapsed;
            EnableButtons(false);
        }

        #endregion

        #region CRUD Click Events
        /// <summary>
        /// To display Shorcut Key Info
        /// </summary>
        private void InfoClick()
        {
            // Shows the shortcut panel that ShortCutBind filled. Form_Keydown hides it again when
            // K is pressed.
            this.ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// Rows of the shortcut help grid, each holding a caption, a key and a description.
        /// </summary>
        private List<AppControls.tbllds> lstShortcutInfo = new List<AppControls.tbllds>();
        private FinancePrint objFinPrint = null;

        /// <summary>
        /// Set by the zoom constructor, by each grid response and by row zoom. While it is true,
        /// chkQueryFilter_Loaded leaves the criteria alone and Dispose skips clearing lists and
        /// controls.
        /// </summary>
        private bool lZoomDtls = false;
        /// <summary>
        /// True only when the zoom constructor is used. It forces most navigation buttons off, and
        /// it makes FillGridData send objFilterOfGrid without copying the branch, exchange and firm
        /// choices into it.
        /// </summary>
        private bool isZoomWind = false;

        /// <summary>
        /// Fills the help list that InfoClick shows. The four export and print shortcuts are always
        /// listed.
        /// </summary>
        private void ShortCutBind()
        {
            //ShortCutBind.
            lstShortcutInfo.Add(new AppControls.tbllds { STr1 = "Grid Dbl click + Zooming Opt", STr2 = "F9", STr3 = "Client Bill Zoom" });
            lstShortcutInfo.Add(new AppControls.tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new AppControls.tbllds { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new AppControls.tbllds { STr1 = "Send Email", STr2 = "Ctrl + A", STr3 = "Send Email" });

            // Navigation shortcuts are added only if isZoomWind is already true at the moment this
            // method runs.
            if (isZoomWind)
            {
                //ShortCutBind.
                lstShortcutInfo.Add(new AppControls.tbllds { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
                lstShortcutInfo.Add(new AppControls.tbllds { STr1 = "Search", STr2 = "Ctrl + C", STr3 = "Search Data" });
                lstShortcutInfo.Add(new AppControls.tbllds { STr1 = "First Record", STr2 = "Ctrl + F", STr3 = "View First Record" });
                lstShortcutInfo.Add(new AppControls.tbllds { STr1 = "Previous Record", STr2 = "Ctrl + U", STr3 = "View Previous Record" });
                lstShortcutInfo.Add(new AppControls.tbllds { STr1 = "Next Record", STr2 = "Ctrl + N", STr3 = "View Next Record" });
                lstShortcutInfo.Add(new AppControls.tbllds { STr1 = "Last Record", STr2 = "Ctrl + L", STr3 = "View Last Record" });
            }

            // Binds the collected rows into the shortcut help grid.
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method to Do Default task.
        /// </summary>
        private void DefaultTask()
        {
            // Resets every working list and both filter objects to defaults. It runs from the zoom
            // constructor and from chkQueryFilter_Loaded, and any criteria the user entered
            // earlier are discarded.
            listFinancialSegments = new Model.FinancialSegmentsList();
            this._listFinanceStatement = new List<Model.FinancialStatementEntity>();
            listFinancialCriteria = new Model.FinancialCriteriaList();

            // The family criteria combo offers only these two entries. They are built here on the
            // client rather than fetched from the service.
            listFinancialCriteria.Add(new Model.FinancialCriteria() { Criteria = "Introducer" });
            listFinancialCriteria.Add(new Model.FinancialCriteria() { Criteria = "Dealer" });
            listFinanceGridCriteria = new Model.FinanceGridCriteriaList();
            listSorting = new Model.FinancialSortingList();
            // Grid filter defaults: no subquery text, IgnoreStartDate 0, sort by FIBSACCT, and the
            // current company's financial year as the date range. DateTime.Parse throws if the
            // company dates cannot be parsed, and the screen then stops initialising.
            this.objFilterOfGrid = new Model.FinancialGridFilter
            {
                strBackEnd="Oracle",
                strDbFalias = string.Empty,
                strSub = string.Empty,
                IgnoreStartDate = 0,
                SortingBy = "FIBSACCT",
                StartDate = DateTime.Parse(CurrentCompany.FinStartdate),
                EndDate = DateTime.Parse(CurrentCompany.FinEnddate),
            };

            // Criteria defaults: all branches, all exchanges, no group or product restriction,
            // QueryFilterCriteria 1, an empty code range and the financial year dates. With
            // EntireBranch and EntireExchange at 1, ValidateControls skips the branch and exchange
            // checks.
            this.objFilterCriteria = new Model.FinanceFilterCriteria
            {
                AngleSelectionClient = 1,
                EntireBranch = 1,
                EntireExchange = 1,
                GroupSelection = 0,
                ProductSelection = 0,
                SegmentName = "All Segment",
                OperationName = string.Empty,
                QueryFilterCriteria = 1,
                Criteria = string.Empty,
                StartCode = string.Empty,
                EndCode = string.Empty,
                StartDate = DateTime.Parse(CurrentCompany.FinStartdate),
                EndDate = DateTime.Parse(CurrentCompany.FinEnddate),
            };


            // Binding the fresh criteria object lets the selection controls edit it in place.
            // OKClick later reads it back from this DataContext.
            laygrpSelectionCriteria.DataContext = this.objFilterCriteria;
            // The date editors start on the financial year. FillGridData checks them against the
            // same bounds through Helper.DateCheck.
            dtFrom.EditValue = DateTime.Parse(CurrentCompany.FinStartdate);
            dtTo.EditValue = DateTime.Parse(CurrentCompany.FinEnddate);
            leProduct.CaretIndex = 0;


            // Rebuilds the search window columns. GridColumnGenerator clears the existing columns
            // first, so calling it again does not duplicate them.
            GridColumnGenerator();
        }

        /// <summary>
        /// Method to EnableButtons.
        /// </summary>
        /// <param name="isTrue">For Enable or Not for Buttons.</param>
        private void EnableButtons(bool isTrue)
        {
            // Turns the main action buttons on or off together, following isTrue.
            this.navCrud.EnableButton(AppControls.ActionButtonType.Print, isTrue);
            this.navCrud.EnableButton(AppControls.ActionButtonType.CloseButton, isTrue);
            this.navCrud.EnableButton(AppControls.ActionButtonType.Search, isTrue);
            this.navCrud.EnableButton(AppControls.ActionButtonType.Refresh, isTrue);
            this.navCrud.EnableButton(AppControls.ActionButtonType.Last, isTrue);
            this.navCrud.EnableButton(AppControls.ActionButtonType.Next, isTrue);
            // lNotShowExcel overrides isTrue for the Excel button. ctxtAccCode_LostFocus sets it
            // before the PAN prompt, and OKClick or a lookup of a client with a blank PAN clears
            // it.
            if (lNotShowExcel)
            {
                this.navCrud.EnableButton(AppControls.ActionButtonType.ExportToExcel, false);
            }
            else
            {
                this.navCrud.EnableButton(AppControls.ActionButtonType.ExportToExcel, isTrue);
            }
            this.navCrud.EnableButton(AppControls.ActionButtonType.SendMail, isTrue);

            // In zoom mode, print, close, search, refresh, last and next are forced off after the
            // calls above, whatever isTrue is. Excel and email still follow isTrue.
            if (isZoomWind)
            {
                this.navCrud.EnableButton(AppControls.ActionButtonType.Print, false);
                this.navCrud.EnableButton(AppControls.ActionButtonType.CloseButton, false);
                this.navCrud.EnableButton(AppControls.ActionButtonType.Search, false);
                this.navCrud.EnableButton(AppControls.ActionButtonType.Refresh, false);
                this.navCrud.EnableButton(AppControls.ActionButtonType.Last, false);
                this.navCrud.EnableButton(AppControls.ActionButtonType.Next, false);
            }
        }

        /// <summary>
        /// Method to Call Buttons CLick EventHandler.
        /// </summary>
        private void ButtonFuncCall()
        {
            // The navigation control calls these delegates. Each runs its handler and returns
            // true, whatever the handler did.
            this.navCrud.SearchFunc = () => { this.SearchClick(); return true; };
            this.navCrud.RefreshFunc = () => { this.RefreshClick(); return true; };
            this.navCrud.PrintFunc = () => { this.PrintClick(); return true; };
            this.navCrud.ExportToExcelFunc = () => { this.ExcelClick(); return true; };
            this.navCrud.SendMailFunc = () => { this.EmailClick(); return true; };
            this.navCrud.InfoFunc = () => { this.InfoClick(); return true; };

            // The criteria panel's search button runs OKClick; it does not open the search window.
            this.butSearch.myButtonFunc = () => { this.butSearch_Click(); return true; };
        }

        /// <summary>
        /// Call Apply Filter For Financial.
        /// </summary>
        private void ApplyFilterForFinancial()
        {
            // Starts as an empty list, so a null statement list or an unknown combo text (the
            // default case) leaves the grid bound to no rows.
            List<Model.FinancialStatementEntity> _FinancialStatementEntity = new List<Model.FinancialStatementEntity>();

            if (this._listFinanceStatement != null)
            {
                // Switch cases for Finance grid criteria.
                switch (this.cboCriteriaType.Text)
                {
                    // For Bills.
                    case "Bills":
                        // Voucher prefixes divide the rows: JV journal, RE receipt, PY payment. A
                        // bill row starts with none of these three prefixes, has SpecialString
                        // exactly "N", and has non-empty BookType, ExchangeName and Settlement.
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where (p.Voucher.StartsWith("JV") == false & p.Voucher.StartsWith("RE") == false
                                                         & p.Voucher.StartsWith("PY") == false & p.SpecialString.Equals("N") == true
                                                         & !p.BookType.Equals("") & !p.ExchangeName.Equals("") & !p.Settlement.Equals(""))
                                                     select p).ToList();
                        break;

                    // For Other Than Bills.
                    case "Other than Bill":
                        // Any journal, receipt or payment voucher is kept; the bill conditions are
                        // not tested here.
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where (p.Voucher.StartsWith("JV") == true || p.Voucher.StartsWith("RE") == true) || (p.Voucher.StartsWith("PY"))
                                                     select p).ToList();
                        break;

                    // For Receipt + Payment
                    case "Receipt+Payment":
                        // Receipts and payments only. For example, vouchers RE01, PY07 and JV03
                        // keep the first two.
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where (p.Voucher.StartsWith("RE") == true) || (p.Voucher.StartsWith("PY"))
                                                     select p).ToList();
                        break;

                    // For Payment + Journal
                    case "Payment+Journal":
                        // Journals and payments only, e.g. JV03 and PY07 but not RE01.
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where (p.Voucher.StartsWith("JV") == true) || (p.Voucher.StartsWith("PY"))
                                                     select p).ToList();
                        break;

                    // For Receipt + Journal
                    case "Receipt+Journal":
                        // Journals and receipts only, e.g. JV03 and RE01 but not PY07.
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where (p.Voucher.StartsWith("JV") == true) || (p.Voucher.StartsWith("RE"))
                                                     select p).ToList();
                        break;

                    // For Receipt + Bill
                    case "Receipt+Bill":
                        // Receipts plus bills. The bill half repeats the Bills test but only
                        // excludes JV and PY, because RE rows already pass the first condition.
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where p.Voucher.StartsWith("RE") == true || (p.SpecialString.Equals("N") == true
                                                        & !p.BookType.Equals("") & !p.ExchangeName.Equals("") & !p.Settlement.Equals("")
                                                        & p.Voucher.StartsWith("JV") == false & p.Voucher.StartsWith("PY") == false)
                                                     select p).ToList();
                        break;

                    // For Payment + Bill
                    case "Payment+Bill":
                        // Payments plus bills. The bill half excludes JV and RE, because PY rows
                        // already pass the first condition.
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where (p.Voucher.StartsWith("PY") == true) || (p.SpecialString.Equals("N") == true
                                                        & !p.BookType.Equals("") & !p.ExchangeName.Equals("") & !p.Settlement.Equals("")
                                                        & p.Voucher.StartsWith("JV") == false & p.Voucher.StartsWith("RE") == false)
                                                     select p).ToList();
                        break;

                    // For Journal + Bills
                    case "Journal+Bill":
                        // Journals plus bills. The bill half excludes PY and RE, because JV rows
                        // already pass the first condition.
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where (p.Voucher.StartsWith("JV") == true) || (p.SpecialString.Equals("N") == true
                                                        & !p.BookType.Equals("") & !p.ExchangeName.Equals("") & !p.Settlement.Equals("")
                                                        & p.Voucher.StartsWith("PY") == false & p.Voucher.StartsWith("RE") == false)
                                                     select p).ToList();
                        break;

                    // For Journal.
                    case "Journal":
                        // Journal vouchers only, matched by the JV prefix.
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where (p.Voucher.StartsWith("JV"))
                                                     select p).ToList();
                        break;

                    // For Receipt.
                    case "Receipt":
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where p.Voucher.StartsWith("RE")
                                                     select p).ToList();
                        break;

                    // For Payment.
                    case "Payment":
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where p.Voucher.StartsWith("PY")
                                                     select p).ToList();
                        break;

                    // For All.
                    case "All":
                        // All copies every row into a new list. The row objects themselves are
                        // shared with _listFinanceStatement.
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     select p).ToList();
                        break;
                    // Keeps every non-receipt row, plus receipts whose BankReco equals 0.
                    case "UnCleared Cheque":
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where (p.Voucher.StartsWith("RE") == false) || (p.Voucher.StartsWith("RE") & p.BankReco.Equals(0))
                                                     select p).ToList();
                        break;
                    // Keeps every non-receipt row, plus receipts whose BankReco is not 0.
                    case "Cleared Cheque":
                        _FinancialStatementEntity = (from p in this._listFinanceStatement
                                                     where (p.Voucher.StartsWith("RE") == false) || (p.Voucher.StartsWith("RE") & !p.BankReco.Equals(0))
                                                     select p).ToList();
                        break;
                    default:
                        break;
                };
            }
            // Totals are fetched asynchronously. CalculateOpeningTotal requests the opening
            // balance, and CalculateTotal runs on this filtered list only when that response
            // arrives, so the totals panel can update after the grid.
            this.CalculateOpeningTotal(_FinancialStatementEntity);

            // Every shown row gets the current account name from objFilterOfGrid. The rows are the
            // same objects as in _listFinanceStatement, so the name is set there too.
            _FinancialStatementEntity.ForEach(p => p.ClientName = this.objFilterOfGrid.FIBSACCT);
            this.gridFinanceStatement.ItemsSource = _FinancialStatementEntity;
            this.gridFinanceStatement.RefreshData();
        }

        /// <summary>
        /// Set when the user declines the PAN prompt or closes the PAN dialog without a value.
        /// While it is true, RefreshClick does nothing.
        /// </summary>
        bool lPanError = false;

        /// <summary>
        /// Called with false while a grid request is in flight. The grid completion handler calls
        /// it with true again outside zoom mode, so sort, account and dates cannot change in
        /// between.
        /// </summary>
        private void EnableAccountControls(bool IsTrue)
        {
            this.cboSorting.IsEnabled = this.txtAccCode.IsEnabled = this.dtTo.IsEnabled = this.dtFrom.IsEnabled = this.ctxtAccCode.IsEnabled = IsTrue;
        }

        /// <summary>
        /// Binds the account panel to objFilterOfGrid and sets CurrentRecordNumber from the first
        /// entry of the given list, which must not be empty. Code and name are copied from that
        /// entry only while ctxtAccCode is collapsed (list mode). In typed-code mode they stay as
        /// ctxtAccCode_LostFocus set them.
        /// </summary>
        private void SetClientcode(List<Model.ClientEntity> _ClientCode, bool _UpdateDate = true)
        {
            if (this.ctxtAccCode.Visibility == Visibility.Collapsed)
            {
                this.objFilterOfGrid.OOWNCODE = _ClientCode[0].OOWNCODE;
                this.objFilterOfGrid.FIBSACCT = _ClientCode[0].FIBSACCT;
            }
            this.layAccDetails.DataContext = this.objFilterOfGrid;
            CurrentRecordNumber = _ClientCode[0].RECORDNUMBER;
        }

        /// <summary>
        /// Used to Fill combobox.
        /// </summary>
        private void FillComboBox()
        {
            // Starts the selection details request. The completed handler fills the combos and the
            // account list and then unsubscribes itself. An exception here is only logged, and the
            // combos stay empty.
            try
            {
                this._MainReportProxy = ServiceFactory.CreateMainReportClient();

                this._MainReportProxy.getSelectionDetailsAsync();
                this._MainReportProxy.getSelectionDetailsCompleted += new EventHandler<getSelectionDetailsCompletedEventArgs>(_MainReportProxy_getSelectionDetailsCompleted);
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method to show empty totals.
        /// </summary>
        private void ShowEmptyTotals()
        {
            // Zeroed totals panel, using the same #,##0.00 pattern as CalculateTotal, so zero
            // shows as 0.00 with no Dr or Cr side.
            this.laygrpAccDetails.DataContext = new Model.FinancialStatementTotals
            {
                DrAmtTotal = string.Format("{0:#,##0.00}", 0),
                CrAmtTotal = string.Format("{0:#,##0.00}", 0),
                AmtType = String.Empty,
                FinalCrDrAmtTotal = string.Format("{0:#,##0.00}", 0),
                OpeningCrDrAmtTotal = string.Format("{0:#,##0.00}", 0),
                OpeningAmtType = String.Empty
            };
        }

        /// <summary>
        /// Method to calculate total.
        /// </summary>
        private void CalculateTotal(List<Model.FinancialStatementEntity> _listFinanceStatement)
        {
            // Debit and credit sums skip opening rows, identified by OPNG as the first four
            // voucher characters. Every voucher must be at least four characters long for this
            // test.
            double dblDrTotal = _listFinanceStatement.Where(p => p.Voucher.Substring(0, 4) != "OPNG").Select(p => p.DrAmt).Sum();
            double dblCrTotal = _listFinanceStatement.Where(p => p.Voucher.Substring(0, 4) != "OPNG").Select(p => p.CrAmt).Sum();
            // Each opening row contributes its debit minus its credit. For example, Dr 500 and Cr
            // 200 gives 300.
            double dblOpeningBalAmount = _listFinanceStatement.Where(p => p.Voucher.Substring(0, 4) == "OPNG").Select(p => (p.CrAmt * -1) + (p.DrAmt)).Sum();

            // Calculate the rounded value for transactions totalling.
            dblDrTotal = Math.Round(dblDrTotal, 2);
            // Credits are negated so the three sums can be added together below. The display
            // applies Math.Abs to show the credit total as positive.
            dblCrTotal = Math.Round(dblCrTotal, 2) * -1;
            dblOpeningBalAmount = Math.Round(dblOpeningBalAmount, 2);

            // Calculate the actual opening balance amount.
            double dblActualOpeningBalance;
            double dblOpeningBalAmt = 0;
            string strOpeningAmtType = String.Empty;
            string strAmtType = String.Empty;
            // The panel's opening figure comes from the opening balance response, not from the
            // OPNG rows. A positive FinalTotal shows as Dr, a negative one as Cr with its sign
            // removed, and zero or no row shows 0.00 with no side.
            if (listFinalTotals.Count > 0)
            {
                if (listFinalTotals[0].FinalTotal > 0)
                {
                    dblOpeningBalAmt = listFinalTotals[0].FinalTotal;
                    strOpeningAmtType = "Dr";
                }
                else if (listFinalTotals[0].FinalTotal < 0)
                {
                    dblOpeningBalAmt = listFinalTotals[0].FinalTotal * -1;
                    strOpeningAmtType = "Cr";
                }
                else
                {
                    dblOpeningBalAmt = 0;
                    strOpeningAmtType = String.Empty;
                }
            }
            else
            {
                dblOpeningBalAmt = 0;
                strOpeningAmtType = String.Empty;
            }

            // Get the value for total value.
            dblActualOpeningBalance = dblDrTotal + dblCrTotal + dblOpeningBalAmount;

            // Closing balance is debits minus credits plus the opening rows. For example, Dr
            // 1,000, Cr 1,500 and opening 300 gives -200, which is shown as 200.00 Cr.
            if (dblActualOpeningBalance < 0)
            {
                dblActualOpeningBalance = dblActualOpeningBalance * -1;
                strAmtType = "Cr";
            }
            else if (dblActualOpeningBalance > 0)
            {
                strAmtType = "Dr";
            }
            else if (dblActualOpeningBalance == 0)
            {
                strAmtType = String.Empty;
            }

            // Every amount is stored as a preformatted string. FinalCrDrAmtTotal and
            // OpeningCrDrAmtTotal include the side suffix, such as 200.00 Cr; the debit and credit
            // totals do not.
            this.laygrpAccDetails.DataContext = new Model.FinancialStatementTotals
            {
                DrAmtTotal = string.Format("{0:#,##0.00}", dblDrTotal),
                CrAmtTotal = string.Format("{0:#,##0.00}", Math.Abs(dblCrTotal)),
                AmtType = strAmtType,
                FinalCrDrAmtTotal = string.Format("{0:#,##0.00} {1}", dblActualOpeningBalance, strAmtType),
                OpeningCrDrAmtTotal = string.Format("{0:#,##0.00} {1}", dblOpeningBalAmt, strOpeningAmtType),
                OpeningAmtType = strOpeningAmtType
            };
        }

        /// <summary>
        /// Method to generate grid columns.
        /// </summary>
        private void GridColumnGenerator()
        {
            // Search columns are defined by parallel pipe-separated strings, one entry per column,
            // all in the same order. Changing a column means editing every string at the same
            // position.
            this.frmSearch.Columns.Clear();
            this.frmSearch.Title = "Account Search";
            string strCaption = "Client Code|Client Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
            string strFields = "OOWNCODE|FIBSACCT|BRCODE|CTERMCODE|SUBFAMILY|FAMILY|DEALERCODE|SUBCODE";
            string strVisible = "Y|Y|Y|Y|Y|Y|Y|Y";
            string strWidth = "100|250|100|120|100|100|100|100";
            string strAlignment = "C|C|C|C|C|C|C|C";
            string strFormat = "N|N|N|N|N|N|N|N|N";

            AppControls.SearchBox objSrch = new AppControls.SearchBox();
            // The SearchBox instance is needed only to generate the columns into
            // frmSearch.GridControl, and it is dropped straight afterwards.
            objSrch.Generate(strCaption, strFields, strVisible, strWidth, strAlignment, strFormat, this.frmSearch.GridControl, "");
            objSrch = null;
        }

        private void CheckLedgerUsed()
        {
            // A null code is treated as empty, and the comparison uses the trimmed code, so " SYS1
            // " still matches. Codes in the list set IsLedgerTableUsed to false; any other code,
            // including an empty one, sets it to true.
            string code = (this.objFilterOfGrid.OOWNCODE ?? string.Empty).Trim();
            if (code == "SYS1" || code == "SYS3" || code == "SYS12" ||
                code == "SYS24" || code == "SYS25" || code == "SYS26" ||
                code == "SYS4" || code == "SYS46" || code == "SYS47" ||
                code == "SYS51" || code == "SYS57" || code == "SYS61" ||
                code == "SYSEXBROK" || code == "SYSEXCTURN" || code == "SYSEXCFUT" ||
                code == "SYSEXCOPT" || code == "SYSEXCSTR" || code == "SYSEXCPRE" ||
                code == "SYSDELFRM" || code == "SYSDELTO" || code == "SYSCASHTR" ||
                code == "SYSCASHDEL" || code == "SYSFUTTR" || code == "SYSCESS" ||
                code == "SYSDMPDEL" || code == "SYSDMSDEL" || code == "SYSPROCCHG")
            {
                this.IsLedgerTableUsed = false;
            }
            else
            {
                this.IsLedgerTableUsed = true;
            }
        }

        /// <summary>
        /// Method to Fill grid feed.
        /// </summary>
        public void FillGridData()
        {

            try
            {
                // Helper.DateCheck gates the whole request against the financial year bounds. When
                // the check fails, only the busy indicator is cleared and no request is sent.
                if (Helper.DateCheck(dtFrom, dtTo, CurrentCompany.FinStartdate, CurrentCompany.FinEnddate))
                {
                    this.ShowTimer = true;
                    // Function to check Ledger Used.
                    CheckLedgerUsed();

                    // To make the disabled the control for searching.
                    this.EnableAccountControls(false);

                    // Outside zoom mode, the branch, exchange and firm choices are copied from the
                    // criteria into the grid filter. The Perticular flags are the inverse of the
                    // Entire flags; for example, EntireBranch 1 gives PerticularBranch 0.
                    if (!isZoomWind)
                    {
                       
                        objFilterOfGrid.IgnoreExchange = 0;
                        objFilterOfGrid.PerticularExchange = objFilterCriteria.EntireExchange == 1 ? 0 : 1;
                        objFilterOfGrid.ExchangeName = objFilterCriteria.ExchangeName;
                        objFilterOfGrid.PerticularBranch = objFilterCriteria.EntireBranch == 1 ? 0 : 1;
                        objFilterOfGrid.BranchCode = objFilterCriteria.BranchCode;

                        // This AngleSelection value is provisional. CallFinancialStatement sets
                        // the final value just before the request.
                        objFilterOfGrid.AngleSelection = IsLedgerTableUsed ? 3 : 10;
                        objFilterOfGrid.FirmCodes = CurrentCompany.Firmnumber;

                        // The firm number is kept (IgnoreFirmNumber 0) only when exactly one
                        // company is selected and its text equals the current firm. Another single
                        // firm, or several firms, sets IgnoreFirmNumber to 1 on both filter
                        // objects.
                        if (this.cboCompanies.SelectedItems.Count == 1)
                        {
                            if (this.cboCompanies.Text == CurrentCompany.Firmnumber)
                            {
                                objFilterCriteria.IgnoreFirmNumber = 0;
                                objFilterOfGrid.IgnoreFirmNumber = 0;
                            }
                            else
                            {
                                objFilterCriteria.IgnoreFirmNumber = 1;
                                objFilterOfGrid.IgnoreFirmNumber = 1;
                            }
                        }
                        else
                        {
                            objFilterCriteria.IgnoreFirmNumber = 1;
                            objFilterOfGrid.IgnoreFirmNumber = 1;
                        }
                    }


                    // Sends the grid request. The result arrives in
                    // _MainReportProxy_getFinanceGridCompleted.
                    CallFinancialStatement();
                }
                else
                {
                    this.ShowTimer = false;
                }
            }
            catch (Exception ex)
            {
                // On an exception the busy indicator is cleared, but the account controls disabled
                // above stay disabled.
                this.ShowTimer = false;
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void CallFinancialStatement()
        {            
            // Final AngleSelection is 13 when the ledger table is used and IncludeMargin is 1; in
            // every other case it is 3.
            if (IsLedgerTableUsed)
            {
                if (objFilterCriteria.IncludeMargin == 1)
                {
                    objFilterOfGrid.AngleSelection = 13;
                }
                else
                {
                    objFilterOfGrid.AngleSelection = 3;
                }
            }
            else
                objFilterOfGrid.AngleSelection =  3;

            // Dates are read from the editors at request time and written to both filter objects,
            // so the opening balance and export calls that follow use the same range.
            objFilterOfGrid.StartDate = objFilterCriteria.StartDate = dtFrom.DateTime;
            objFilterOfGrid.EndDate = objFilterCriteria.EndDate = dtTo.DateTime;
            // A new client is created for each request and stored in _MainReportProxy, so Dispose
            // aborts only the latest one. The completion handler removes itself when it runs.
            this._MainReportProxy = ServiceFactory.CreateMainReportClient();
            this._MainReportProxy.getFinanceGridAsync(this.objFilterCriteria, this.objFilterOfGrid, IsLedgerTableUsed);
            this._MainReportProxy.getFinanceGridCompleted += new EventHandler<getFinanceGridCompletedEventArgs>(_MainReportProxy_getFinanceGridCompleted);
        }

        /// <summary>
        /// Method to load first record account.
        /// </summary>
        private void LoadFirstRecord()
        {
            // The not-found message is always shown first. The first account in the current list
            // is then loaded, if there is one.
            AppControls.MyMessageHelper.ShowMessage("No such Account found for selected Criteria", "Wrong Code", null);
            if (this._listAccounts.Count > 0)
            {
                this.SetClientcode(this._listAccounts);
                this.navCrud.TotalCount = this._listAccounts.Count;
                this.FillGridData();
            }
        }

        /// <summary>
        /// Method to validate controls and show messages.
        /// </summary>
        /// <returns>String of invalid messges.</returns>
        private string ValidateControls()
        {
            // An empty return value means the criteria are valid. Each failing rule adds its own
            // line to the message.
            string strMsg = string.Empty;
            try
            {
                // Code for validate string.
                if (this.objFilterCriteria.EntireBranch == 0)
                    if (string.IsNullOrEmpty(this.objFilterCriteria.BranchCode))
                        strMsg = "Either Select Entire Branch or Select at Least 1 Branch.";

                // Code for validate string.
                if (this.objFilterCriteria.CriteriaEnum != Model.ClientCriteria.Empty)
                {
                    // The code range is checked only when a criteria type is chosen: both codes
                    // missing, one code missing, or the start code sorting after the end code. For
                    // example, start B10 with end A20 fails because B sorts after A in
                    // string.Compare.
                    if (string.IsNullOrEmpty(this.objFilterCriteria.StartCode) && string.IsNullOrEmpty(this.objFilterCriteria.EndCode))
                        strMsg += string.Format("{0}Select Start {1} Code & End {1} Code.", Environment.NewLine, this.objFilterCriteria.Criteria);
                    else if (string.IsNullOrEmpty(this.objFilterCriteria.StartCode))
                        strMsg += string.Format("{0}Select Start {1} Code.", Environment.NewLine, this.objFilterCriteria.Criteria);
                    else if (string.IsNullOrEmpty(this.objFilterCriteria.EndCode))
                        strMsg += string.Format("{0}Select End {1} Code.", Environment.NewLine, this.objFilterCriteria.Criteria);
                    else if (!string.IsNullOrEmpty(this.objFilterCriteria.StartCode) && !string.IsNullOrEmpty(this.objFilterCriteria.EndCode))
                        if (string.Compare(this.objFilterCriteria.StartCode, this.objFilterCriteria.EndCode) > 0)
                            strMsg += string.Format("{0}End Code Should be greater than Start Code.", Environment.NewLine);
                }

                // Code for validate string.
                if (this.objFilterCriteria.EntireExchange == 0)
                    if (string.IsNullOrEmpty(this.objFilterCriteria.ExchangeName))
                        strMsg += string.Format("{0}Either Select Entire Exchange or Select at Least 1 Exchange.", Environment.NewLine);

                // Code for validate string.
                if (this.objFilterCriteria.GroupSelection == 1)
                    if (string.IsNullOrEmpty(this.objFilterCriteria.GroupName))
                        strMsg += string.Format("{0}Select Group Name.", Environment.NewLine);

                // Code for validate string.
                if (this.objFilterCriteria.ProductSelection == 1)
                    if (this.leProduct.SelectedItem == null)
                        strMsg += string.Format("{0}Select Product Name.", Environment.NewLine);
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            // Any exception is only logged, and the messages gathered before it are returned.
            return strMsg;
        }

        /// <summary>
        /// Method to Enable or Disable query filter controls.
        /// </summary>
        /// <param name="isTrue">Enable True or False for Control.</param>
        private void EnableQueryFilterCriteria(bool isTrue)
        {
            // Control assignments.
            if (isTrue)
            {
                // When enabling, the branch combo is enabled only if Entire Branch is unchecked. A
                // null checked state leaves the branch combo as it was.
                if (this.chkEntireBranch != null)
                {
                    this.chkEntireBranch.IsEnabled = isTrue;
                    if (this.chkEntireBranch.IsChecked.HasValue)
                        if (!this.chkEntireBranch.IsChecked.Value)
                            this.cboBranchcode.IsEnabled = isTrue;
                        else
                            this.cboBranchcode.IsEnabled = !isTrue;

                }
                else
                {
                    this.chkEntireBranch.IsEnabled = isTrue;
                    this.cboBranchcode.IsEnabled = !isTrue;
                }
            }
            else
                this.cboBranchcode.IsEnabled = this.chkEntireBranch.IsEnabled = isTrue;

            // The remaining selection controls and the search button simply follow isTrue.
            this.cboCompanies.IsEnabled = this.cboEndCode.IsEnabled =
                this.cboStartCode.IsEnabled = this.cboFamilyCriteriaType.IsEnabled =
                this.cboGroup.IsEnabled = this.chkGroupSelection.IsEnabled = isTrue;

            this.butSearch.IsEnabled = isTrue;

            // Even when enabled, the companies combo stays locked whenever AppResources.BriroRex
            // is true.
            if (this.cboCompanies.IsEnabled)
                this.cboCompanies.IsEnabled = !AppResources.BriroRex;
        }

        /// <summary>
        /// Method to escape a value placed inside a quoted filter string.
        /// </summary>
        /// <param name="value">Value to escape.</param>
        /// <returns>Escaped value.</returns>
        private static string EscapeQuote(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal; for example,
            // A'B becomes A''B. A null value is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Method to prepare query filter.
        /// </summary>
        /// <param name="strInnerQuery">string to be passed.</param>
        private void PrepareQueryFilter(ref string strInnerQuery)
        {
            string strCtrlName = string.Empty;

            // Prepare filter on angle criteria if angle selection other than "ALL".
            if (this.objFilterCriteria.CriteriaEnum != Model.ClientCriteria.Empty)
            {
                // The criteria type selects the client column that the range applies to. Each
                // fragment begins with " and ", so it is appended to an existing condition.
                if (this.objFilterCriteria.CriteriaEnum == Model.ClientCriteria.Family)
                    strCtrlName = " and Ldfibs.Family ";
                else if (this.objFilterCriteria.CriteriaEnum == Model.ClientCriteria.Dealer)
                    strCtrlName = " and Ldfibs.DEALERCODE ";
                else if (this.objFilterCriteria.CriteriaEnum == Model.ClientCriteria.Introducer)
                    strCtrlName = " and Ldfibs.CINTRODUCERCODE ";
                else if (this.objFilterCriteria.CriteriaEnum == Model.ClientCriteria.SubGroup)
                    strCtrlName = " and Ldfibs.subfamily ";

                // With both codes the range is inclusive; for example, start A1 and end A9 under
                // Family gives " and Ldfibs.Family  >= 'A1'  and Ldfibs.Family  <= 'A9' ". With
                // only a start code, a LIKE test is used with no wildcard added, so the code must
                // carry any pattern itself. With neither code nothing is appended.
                if (!string.IsNullOrEmpty(this.objFilterCriteria.StartCode) && !string.IsNullOrEmpty(this.objFilterCriteria.EndCode))
                    strInnerQuery = strInnerQuery + string.Format("{0} >= '{1}' {2} <= '{3}' ", strCtrlName,
                        EscapeQuote(this.objFilterCriteria.StartCode), strCtrlName,
                        EscapeQuote(this.objFilterCriteria.EndCode));
                else if (!string.IsNullOrEmpty(this.objFilterCriteria.StartCode))
                    strInnerQuery = strInnerQuery + string.Format("{0} like '{1}' ", strCtrlName, EscapeQuote(this.objFilterCriteria.StartCode));
            }
        }

        /// <summary>
        /// Procedure to Excute Query.
        /// </summary>
        /// <param name="IsOkClicked">Click OK Button or not. Yes if comes "OK" Data else enable the Queryfilter check box.</param>
        /// <param name="strClientcode">If Client Code got change then new set for that criteria.</param>
        private void ExcuteQuery(bool IsOkClicked, string strClientcode = "")
        {      
            // strClientcode does two jobs. It seeds the client condition (for example an OOWNCODE
            // clause), and when non-empty it turns on the "not found" messages.
            string clientCodeBasedFinStatement = strClientcode;
            string FinStatementQuery = string.Empty;
            try
            {
                // FinStatementQuery filters the finance table, and clientCodeBasedFinStatement
                // filters the client master. Each is limited to the current firm only when the
                // firm number is not ignored.
                if (this.objFilterCriteria.IgnoreFirmNumber == 0)
                    FinStatementQuery = string.Format(" and tblFintable.cFirmnumber = '{0}'", CurrentCompany.Firmnumber);
                if (this.objFilterCriteria.EntireBranch == 0)
                {
                    // Comma-separated branch codes become an IN list; for example, B1,B2 gives "
                    // and tblFintable.cBranchcode IN ('B1','B2')". A single branch uses the branch
                    // combo text rather than BranchCode.
                    if (this.objFilterCriteria.BranchCode.Contains(","))
                    {
                        string strBranchCodes = string.Empty;
                        string[] arrayBranchCodes = this.objFilterCriteria.BranchCode.Split(',');

                        foreach (string tmpBranchCode in arrayBranchCodes)
                        {
                            strBranchCodes += string.Format("'{0}',", EscapeQuote(tmpBranchCode));
                        }
                        // Removes the trailing comma left by the loop.
                        strBranchCodes = strBranchCodes.Substring(0, strBranchCodes.Length - 1);
                        FinStatementQuery += string.Format(" and tblFintable.cBranchcode IN ({0})", strBranchCodes);
                    }
                    else
                        FinStatementQuery = FinStatementQuery + "and tblFintable.cBranchcode= '" + EscapeQuote(this.cboBranchcode.Text) + "' ";
                }

                if (this.objFilterCriteria.IgnoreFirmNumber == 0)
                    clientCodeBasedFinStatement += string.Format(" and Ldfibs.Firmnumber = '{0}' ", CurrentCompany.Firmnumber);
                if (this.objFilterCriteria.GroupSelection == 1)
                    clientCodeBasedFinStatement += string.Format(" and Ldfibs.Fibstype = '{0}' ", EscapeQuote(this.objFilterCriteria.GroupName));

                //Prepare Query filter.    
                this.PrepareQueryFilter(ref clientCodeBasedFinStatement);
                // The account list is fetched again when it is empty or when OK was pressed.
                // Otherwise the existing list is kept and only the grid is reloaded.
                if (this._listAccounts.Count == 0 || IsOkClicked)
                {
                    this._MainReportProxy = ServiceFactory.CreateMainReportClient();
                    // Both SQL fragments built above are sent, and the list is sorted by
                    // objFilterOfGrid.SortingBy.
                    this._MainReportProxy.getClientlisttableAsync(18, 0, string.Empty, this.objFilterOfGrid.SortingBy, clientCodeBasedFinStatement, FinStatementQuery, "Oracle", false);

                    // On OK the list becomes the account combo's source. Setting SelectedIndex to
                    // 0 can raise txtAccCode_SelectedIndexChanged, which reloads the grid only
                    // when more than one account is listed. Without OK, the grid is loaded
                    // directly.
                    this._MainReportProxy.getClientlisttableCompleted += (src, e) =>
                    {
                        this.ShowTimer = false;
                        if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out this._listAccounts, false))
                        {
                            if (this._listAccounts.Count > 0)
                            {
                                if (IsOkClicked)
                                {
                                    this.txtAccCode.ItemsSource = this._listAccounts;
                                    this.txtAccCode.SelectedIndex = 0;
                                    this.navCrud.TotalCount = this._listAccounts.Count;
                                }
                                else
                                {
                                    // Refresh for the start grid function call.
                                    this.FillGridData();
                                }
                            }
                            else
                            {
                                // An empty result shows a message only when a client condition was
                                // supplied, so OK with no matching accounts stays silent.
                                if (!string.IsNullOrEmpty(strClientcode))
                                {
                                    AppControls.MyMessageHelper.ShowMessage("Details does not exists for entered Client.", null);
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(strClientcode))
                            {
                                AppControls.MyMessageHelper.ShowMessage("Details does not exists for entered Client.", null);
                            }
                        }
                    };
                }
                else
                {
                    this.FillGridData();
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method to do processing on search click
        /// under involved client and account control.
        /// </summary>
        /// <param name="_currRecord">Current record number if area</param>
        private void SetControlAccCounter(Int32 _currRecord)
        {
            List<Model.ClientEntity> listAccounts;

            try
            {
                // Makes current the account whose RECORDNUMBER equals the given number; with no
                // match the current account is unchanged. The voucher-type combo then goes back to
                // its first entry unless it already shows All, which can re-run
                // ApplyFilterForFinancial through the combo's change handler.
                if (this._listAccounts != null && this._listAccounts.Count > 0)
                {
                    listAccounts = this._listAccounts.Where(p => p.RECORDNUMBER.Equals(_currRecord)).ToList();
                    if (listAccounts != null && listAccounts.Count > 0)
                        this.SetClientcode(listAccounts, false);

                    if (this.cboCriteriaType.Text != "All")
                        this.cboCriteriaType.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method to calculate opening total.
        /// </summary>
        private void CalculateOpeningTotal(List<Model.FinancialStatementEntity> ListFinDetails)
        {
            try
            {
                // A new client is created for each call. The lambda captures ListFinDetails, so
                // the totals match the rows that were shown when the request was made.
                this._MainReportProxy = ServiceFactory.CreateMainReportClient();

                // Sends the number 6 as given, the criteria, the current client code, the
                // other-firms list and the grid start date.
                this._MainReportProxy.getOpeningBalanceAsync(6, this.objFilterCriteria, this.objFilterOfGrid.OOWNCODE, this.listFirmsWithoutCurrent, this.objFilterOfGrid.StartDate);
                this._MainReportProxy.getOpeningBalanceCompleted += (src, e) =>
                {
                    // listFinalTotals is reset to an empty list before decoding so that
                    // CalculateTotal can read its Count. Totals are recalculated only when the
                    // response decodes without error.
                    listFinalTotals = new List<Model.FinancialStatementTotals>();
                    if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out this.listFinalTotals, false))
                        this.CalculateTotal(ListFinDetails);
                };
            }

            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method to sort account list.
        /// </summary>
        private void SortAccountList()
        {
            try
            {
                // Sorting needs a selected sort option and at least two accounts. Alphabetical
                // sorts by name, Codewise by code, Branchwise by branch and Groupwise by group;
                // any other text keeps the order but still renumbers the accounts.
                if (this._listAccounts != null)
                    if (this.cboSorting.SelectedItem != null & this._listAccounts.Count > 1)
                    {
                        if (this.cboSorting.Text == "Alphabetical")
                            this._listAccounts = this._listAccounts.OrderBy(p => p.FIBSACCT).ToList();
                        else if (this.cboSorting.Text == "Codewise")
                            this._listAccounts = this._listAccounts.OrderBy(p => p.OOWNCODE).ToList();
                        else if (this.cboSorting.Text == "Branchwise")
                            this._listAccounts = this._listAccounts.OrderBy(p => p.BRCODE).ToList();
                        else if (this.cboSorting.Text == "Groupwise")
                            this._listAccounts = this._listAccounts.OrderBy(p => p.GROUPCODE).ToList();

                        // Update Record number by current account list
                        this.UpdateRecordNumber(this._listAccounts);

                        // Passing the whole sorted list makes its first entry the current account,
                        // which now has RECORDNUMBER 0.
                        this.SetClientcode(this._listAccounts, false);
                    }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method to update record number on selection 
        /// and sorting.
        /// </summary>
        /// <param name="listAccounts">List of account.</param>
        private void UpdateRecordNumber(List<Model.ClientEntity> listAccounts)
        {
            // Numbers the accounts 0, 1, 2 and so on in list order. The pager and the search
            // window then find accounts by these numbers.
            for (int iCtr = 0; iCtr < listAccounts.Count; iCtr++)
                this._listAccounts[iCtr].RECORDNUMBER = iCtr;
        }

        /// <summary>
        /// Method to create Sebi No.
        /// </summary>
        /// <returns></returns>
        private string CreateSebiNo()
        {
            // Builds the exchange registration text for the report, one line per exchange, in the
            // form "Exchange: CODE SEBI Regn #: NUMBER". The code is padded or cut to four
            // characters and the number to twenty.
            string strSebiNo = string.Empty;
            int iCtr;

            if (this.objFilterCriteria.EntireExchange == 0)
            {
                // Several exchanges arrive as a semicolon-separated list; for example, A;B gives
                // two lines. Each code must exist in listExchange, because First throws when
                // nothing matches.
                if (this.objFilterCriteria.ExchangeName.Contains(';'))
                {
                    string[] arrayExchanes = this.objFilterCriteria.ExchangeName.Split(';');
                    iCtr = 0;
                    foreach (string _ExcCode in arrayExchanes)
                    {
                        iCtr = iCtr + 1;
                        IEnumerable<Model.ExchangeMaster> a = from p in listExchange where p.CODE.Equals(_ExcCode) select p;
                        Model.ExchangeMaster _Exchange = a.First();
                        strSebiNo += string.Format("Exchange: {0} SEBI Regn #: {1}  ", _ExcCode.PadRight(4).Substring(0, 4),
                                                                                 Convert.ToString(_Exchange.SEBINO).PadRight(20).Substring(0, 20));
                        if (iCtr == 3)
                            iCtr = 0;
                        strSebiNo += Environment.NewLine;
                    }
                }
                else
                {
                    // A single exchange produces one line with no trailing newline.
                    IEnumerable<Model.ExchangeMaster> a = from p in listExchange where p.CODE.Equals(this.objFilterCriteria.ExchangeName) select p;
                    Model.ExchangeMaster _Exchange = a.First();
                    strSebiNo = string.Format("Exchange: {0} SEBI Regn #: {1}  ", this.objFilterCriteria.ExchangeName.PadRight(4).Substring(0, 4),
                                                                                            Convert.ToString(_Exchange.SEBINO).PadRight(20).Substring(0, 20));
                }
            }
            else
            {                
                iCtr = 0;
                // With all exchanges and all operations selected, every exchange is listed. A
                // blank SEBINO prints as empty rather than being padded.
                if (this.objFilterCriteria.EntireOperation == 1 && this.listExchange != null)
                {
                    foreach (Model.ExchangeMaster _ExchangeAddress1 in this.listExchange)
                    {
                        Model.ExchangeMaster _ExchangeAddress = _ExchangeAddress1;
                        iCtr = iCtr + 1;
                        strSebiNo += string.Format("Exchange: {0} SEBI Regn #: {1}  ", _ExchangeAddress.CODE.PadRight(4).Substring(0, 4),
                                                                                        (string.IsNullOrWhiteSpace(_ExchangeAddress.SEBINO) ? string.Empty : _ExchangeAddress.SEBINO.PadRight(20).Substring(0, 20)));
                        if (iCtr == 3)
                            iCtr = 0;
                        strSebiNo += Environment.NewLine;
                    }
                }
                else if (this.listExchange != null)
                {
                    // Otherwise only exchanges whose OPERATION equals the chosen operation name
                    // are listed. Without an exchange list at all, the text is just "Exchange: All
                    // ".
                    List<Model.ExchangeMaster> listOperationExchange = (from p in this.listExchange where p.OPERATION.Equals(this.objFilterCriteria.OperationName) select p).ToList();
                    foreach (Model.ExchangeMaster _ExchangeAddress in listOperationExchange)
                    {
                        iCtr = iCtr + 1;
                        strSebiNo += string.Format("Exchange: {0} SEBI Regn #: {1}  ", _ExchangeAddress.CODE.PadRight(4).Substring(0, 4),
                                                                                        (string.IsNullOrWhiteSpace(_ExchangeAddress.SEBINO) ? string.Empty : _ExchangeAddress.SEBINO.PadRight(20).Substring(0, 20)));
                        if (iCtr == 3)
                            iCtr = 0;
                        strSebiNo += Environment.NewLine;
                    }
                }
                else
                {
                    strSebiNo += string.Format("Exchange: {0} ", "All");
                }
            }
            return strSebiNo;
        }
        #endregion

        #region Events

        /// <summary>
        /// EventHandler on getSelectionDetailsCompleted.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void _MainReportProxy_getSelectionDetailsCompleted(object sender, getSelectionDetailsCompletedEventArgs e)
        {
            // Unsubscribes first, so a later request on the same client does not run this handler
            // again.
            this._MainReportProxy.getSelectionDetailsCompleted -= _MainReportProxy_getSelectionDetailsCompleted;
            this.ShowTimer = false;
            List<Model.ListContainer> _items = null;
            //Import Data : First Time creat istance and add element.
            this.listExchange = new List<Model.ExchangeMaster>();
            // Every list is reset to empty first, so each one is non-null even when the response
            // fails to decode.
            this.listProduct = new List<Model.ProductMaster>();
            this.listBranch = new List<Model.GetBranchMaster>();
            this.listGroup = new List<Model.GroupMaster>();
            this.listFamily = new List<Model.GetFamilyMaster>();
            this.listSubFamily = new List<Model.GetSubfamily>();
            this.listIntroducer = new List<Model.GetIntroducerMaster>();
            this.listDealer = new List<Model.GetDealerMaster>();
            
            this.listFirmsWithoutCurrent = new List<Model.AllCompanies>();
            this.listFirms = new List<Model.AllCompanies>();
            

            // The response is a list of containers read by fixed position: 0 branches, 1 products,
            // 2 exchanges, 3 groups, 4 families, 5 sub-families, 6 other firms, 7 firms, 8
            // introducers, 9 dealers, 10 accounts. Any change in that order on the service side
            // breaks every binding below.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out _items, false))
            {
                this.listBranch = DeCompressor.Execute<List<Model.GetBranchMaster>>(_items[0].ListItem);
                this.cboBranchcode.ItemsSource = listBranch;
                cboBranchcode.DisplayMember = "BRANCHCODE";
                cboBranchcode.ValueMember = "BRANCHCODE";
                // Every branch is selected, and the first branch is also set as SelectedItem.
                cboBranchcode.SelectAllItems();

                if (this.listBranch != null && this.listBranch.Count > 0)
                    this.cboBranchcode.SelectedItem = this.listBranch[0];

                this.listProduct = DeCompressor.Execute<List<Model.ProductMaster>>(_items[1].ListItem);
                this.leProduct.ItemsSource = this.listProduct;
                if (this.listProduct != null && this.listProduct.Count > 0)
                    this.leProduct.SelectedItem = this.listProduct[0];

                this.listExchange = DeCompressor.Execute<List<Model.ExchangeMaster>>(_items[2].ListItem);
                this.cboExchange.ItemsSource = this.listExchange;
                if (this.listExchange.Count > 0)
                    this.cboExchange.SelectedItem = this.listExchange[0];

                this.listGroup = DeCompressor.Execute<List<Model.GroupMaster>>(_items[3].ListItem);
                this.cboGroup.ItemsSource = this.listGroup;

                if (this.listGroup != null && this.listGroup.Count > 0)
                    this.cboGroup.SelectedItem = this.listGroup[0];

                this.listFamily = DeCompressor.Execute<List<Model.GetFamilyMaster>>(_items[4].ListItem);
                this.listSubFamily = DeCompressor.Execute<List<Model.GetSubfamily>>(_items[5].ListItem);
                this.listFirmsWithoutCurrent = DeCompressor.Execute<List<Model.AllCompanies>>(_items[6].ListItem);
                this.listFirms = DeCompressor.Execute<List<Model.AllCompanies>>(_items[7].ListItem);

                // The segment, family criteria, grid criteria and sorting lists come from
                // DefaultTask, not from this response, so DefaultTask must have run first. Each of
                // these combos starts on its first entry.
                this.cboSegment.ItemsSource = this.listFinancialSegments;
                if (this.listFinancialSegments != null && this.listFinancialSegments.Count > 0)
                    this.cboSegment.SelectedItem = this.listFinancialSegments[0];

                this.cboFamilyCriteriaType.ItemsSource = this.listFinancialCriteria;
                if (this.listFinancialCriteria != null && this.listFinancialCriteria.Count > 0)
                    this.cboFamilyCriteriaType.SelectedItem = this.listFinancialCriteria[0];

                this.cboCriteriaType.ItemsSource = this.listFinanceGridCriteria;
                if (this.listFinanceGridCriteria != null && this.listFinanceGridCriteria.Count > 0)
                    this.cboCriteriaType.SelectedItem = this.listFinanceGridCriteria[0];

                this.cboSorting.ItemsSource = this.listSorting;
                if (this.listSorting != null && this.listSorting.Count > 0)
                    this.cboSorting.SelectedItem = this.listSorting[0];
                this.cboCompanies.ItemsSource = this.listFirms;
                if (this.listFirms != null && this.listFirms.Count > 0)
                {
                    // Preselects the current firm. The firm list must contain it, because
                    // objFirm[0] is read without a count check.
                    List<Model.AllCompanies> objFirm = (from p in this.listFirms where p.Firmnumber.Equals(CurrentCompany.Firmnumber) select p).ToList();
                    this.cboCompanies.SelectedItem = objFirm[0];
                }

                this.listIntroducer = DeCompressor.Execute<List<Model.GetIntroducerMaster>>(_items[8].ListItem);
                this.listDealer = DeCompressor.Execute<List<Model.GetDealerMaster>>(_items[9].ListItem);

                // The initial accounts feed the account combo, and SetClientcode makes the first
                // one current. No grid is requested until the user acts.
                this._listAccounts = DeCompressor.Execute<List<Model.ClientEntity>>(_items[10].ListItem);
                if (this._listAccounts != null && this._listAccounts.Count > 0)
                {
                    this.txtAccCode.ItemsSource = this._listAccounts;
                    this.SetClientcode(this._listAccounts);
                }

                this.laygrpSelectionCriteria.DataContext = this.objFilterCriteria;

                this.leProduct.CaretIndex = 0;
            }
        }

        /// <summary>
        /// Event Handler for Get Finance grid completed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void _MainReportProxy_getFinanceGridCompleted(object sender, getFinanceGridCompletedEventArgs e)
        {
            // Unsubscribes itself. Clearing lSearchDone means the next pager change reloads the
            // grid again.
            this._MainReportProxy.getFinanceGridCompleted -= _MainReportProxy_getFinanceGridCompleted;
            lZoomDtls = true;
            lSearchDone = false;
            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                // The decoded rows replace _listFinanceStatement. If decoding yields null, the
                // code below shows empty totals.
                DeCompressor.Execute(e.Result, out this._listFinanceStatement, false);
               

                // The grid view's header fields get the client code and name, plus the period
                // formatted as dd/MM/yyyy.
                this.dgvFinancialStatement.ClientCode = this.objFilterOfGrid.OOWNCODE;
                this.dgvFinancialStatement.ClientName = this.objFilterOfGrid.FIBSACCT;
                this.dgvFinancialStatement.RptStartDate = this.objFilterOfGrid.StartDate.ToString("dd/MM/yyyy");
                this.dgvFinancialStatement.RptEndDate = this.objFilterOfGrid.EndDate.ToString("dd/MM/yyyy");
                this.EnableButtons(true);
                if (!isZoomWind)
                    this.EnableAccountControls(true);

                // The transaction date column displays dd/MM/yyyy, and a DateTime.MinValue shows
                // as a blank cell.
                gcTransactionDt.EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                gcTransactionDt.EditSettings.DisplayFormat = "dd/MM/yyyy";
                (gcTransactionDt.EditSettings as DevExpress.Xpf.Editors.Settings.TextEditSettings).MaskUseAsDisplayFormat = true;
                (gcTransactionDt.EditSettings as DevExpress.Xpf.Editors.Settings.TextEditSettings).NullValue = DateTime.MinValue;
                gcTransactionDt.EditSettings.NullText = string.Empty;

                // In zoom mode the criteria combo is rebound and set to its first entry, so
                // listFinanceGridCriteria must hold at least one item. A missing client code is
                // taken from the typed code box.
                if (this.isZoomWind)
                {
                    this.cboCriteriaType.ItemsSource = this.listFinanceGridCriteria;
                    //We will always get all
                    this.cboCriteriaType.SelectedItem = this.listFinanceGridCriteria[0];    //Make it " All"
                    //Code to call in case if finance screen is zoomed from Balance sheet/ProfitLoss Screen.
                    if (string.IsNullOrEmpty(this.objFilterOfGrid.OOWNCODE))
                    {
                        this.objFilterOfGrid.OOWNCODE = this.ctxtAccCode.Text;
                    }
                }

                // EntireAccounts 0 is the normal display path; 1 is the Excel export started by
                // ExcelClick.
                if (this.objFilterCriteria.EntireAccounts == 0)
                {
                    this.ShowTimer = false;
                    // When the combo does not show All, moving it to index 0 lets its change
                    // handler apply the filter. When it already shows All, the filter is applied
                    // here directly. Null rows leave the grid empty and show zero totals.
                    if (this._listFinanceStatement != null)
                        if (this.cboCriteriaType.Text != "All")
                            this.cboCriteriaType.SelectedIndex = 0;
                        else
                            this.ApplyFilterForFinancial();
                    else
                    {
                        this.gridFinanceStatement.ItemsSource = this._listFinanceStatement;
                        ShowEmptyTotals();
                    }

                    // Focus is queued on the dispatcher, so it runs after the current binding work
                    // has finished.
                    this.Dispatcher.BeginInvoke(new Action
                    (
                        () =>
                        {
                            this.txtAccCode.Focus();
                        }
                    ));
                }
                else if (this.objFilterCriteria.EntireAccounts == 1) // Export to Excel
                {
                    // The export flag is reset first, so the next refresh takes the normal path.
                    // The current filtered rows are kept so the grid can be restored after the
                    // export.
                    this.objFilterCriteria.EntireAccounts = 0;
                    List<Model.FinancialStatementEntity> _FinancialStatementEntity = this.gridFinanceStatement.ItemsSource as List<Model.FinancialStatementEntity>;
                    this.GridControl = this.gridFinanceStatement;
                    // Client code and name columns are inserted at the front only for the export.
                    // The export callback removes them again.
                    this.Code = new GridColumn() { FieldName = "ClientCode", Header = "Client Code", Width = 100, Visible = true };
                    this.Name = new GridColumn() { FieldName = "ClientName", Header = "Client Name", Width = 100, Visible = true };
                    this.GridControl.Columns.Insert(0, this.Code);
                    this.GridControl.Columns.Insert(1, this.Name);

                    // Amount columns get an n2 mask, so, for example, 12345.6 shows with two
                    // decimals and group separators.
                    for (int i = 0; i <= this.GridControl.Columns.Count() - 1; i++)
                    {
                        if (this.GridControl.Columns[i].FieldName == "DrAmt" || this.GridControl.Columns[i].FieldName == "CrAmt" || this.GridControl.Columns[i].FieldName == "FinalAmt")
                        {
                            this.GridControl.Columns[i].EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                            (this.GridControl.Columns[i].EditSettings as DevExpress.Xpf.Editors.Settings.TextEditSettings).Mask = "n2";
                            this.GridControl.Columns[i].EditSettings.DisplayFormat = "n2";
                            (this.GridControl.Columns[i].EditSettings as DevExpress.Xpf.Editors.Settings.TextEditSettings).MaskUseAsDisplayFormat = true;
                        }
                    }
                    // The export uses every row of _listFinanceStatement, not the voucher-type
                    // filtered view.
                    this.GridControl.ItemsSource = this._listFinanceStatement;
                    // Export title parts are separated by "|": first the grid filter's period,
                    // then the dates from the editors.
                    string str = string.Format("Financial Statement for the Period : {0} To {1} |", this.objFilterOfGrid.StartDate.ToString("dd/MM/yyyy"), this.objFilterOfGrid.EndDate.ToString("dd/MM/yyyy"));
                    str += string.Format("Date From : {0} |Date To : {1}|", dtFrom.DateTime.ToString("dd/MM/yyyy"), dtTo.DateTime.ToString("dd/MM/yyyy"));
                 
                    // When the export finishes, the callback restores the filtered rows and
                    // removes the two temporary columns.
                    string FileName = ExportToExcel.ExportDataGrid(this.GridControl, "FinancialStatement", "FinancialStatement", str, BriroRex.User._Current.CompanyName, "", "", AppResources.XLVersion, 0, () =>
                   {
                       this.ShowTimer = false;
                        this.gridFinanceStatement.ItemsSource= _FinancialStatementEntity;
                        this.GridControl.Columns.Remove(Name);
                        this.GridControl.Columns.Remove(Code);
                   });

                    this.ShowTimer = false;
                }
            }
            else
            {
                this.ShowTimer = false;
            }
        }

        /// <summary>
        /// Event Handler for Export Financial Report completed.
        /// </summary>
        /// <param name="sender">Sender/</param>
        /// <param name="e">Event arguments.</param>
        private void _ReportProxy_ExportFinancialReportCompleted(object sender, ExportFinancialReportCompletedEventArgs e)
        {
            List<Model.ClientEntity> _listClients;
            // Unsubscribes first. Clearing strSub stops the one-client condition set by EmailClick
            // from reaching later requests. e.Result is used below as the attachment path.
            this._ReportProxy.ExportFinancialReportCompleted -= _ReportProxy_ExportFinancialReportCompleted;
            this.objFilterOfGrid.strSub = string.Empty;
            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                string lcAccountcode = string.Empty;
                // In zoom mode the email window opens only through this lookup, which runs when
                // _listAccounts is null. The lookup finds the client by the typed code to get its
                // mail addresses.
                if (isZoomWind)
                {
                    lcAccountcode = ctxtAccCode.Text;
                    if (_listAccounts == null)
                    {
                        _MainReportProxy = ServiceFactory.CreateMainReportClient();
                        string _sortMember = string.Empty;
                        this.ShowTimer = true;
                        string tmpqry = " and Ldfibs.oowncode = '" + EscapeQuote(lcAccountcode) + "'";
                        _MainReportProxy.getClientlisttableAsync(18, 0, string.Empty, _sortMember, tmpqry, string.Empty, "Oracle");

                        _MainReportProxy.getClientlisttableCompleted += (src, e1) =>
                        {
                            this.ShowTimer = false;
                            if (DeCompressor.ErrorHandle(e1.Error, "") && DeCompressor.Execute(e1.Result, out this._listAccounts, false))
                            {
                                // Addresses come from the first account matching the trimmed code.
                                // With no match, the email window opens with empty addresses.
                                List<Model.ClientEntity> _listZoomClients = (from p in this._listAccounts where p.OOWNCODE.Equals(lcAccountcode.Trim()) select p).ToList();

                                //Assign values.
                                Model.EmailParameter objZoomEmailParameter = new Model.EmailParameter();
                                if (_listZoomClients.Count > 0)
                                {
                                    objZoomEmailParameter.ToAddress = _listZoomClients[0].TOMailAddress;
                                    objZoomEmailParameter.CcAddress = _listZoomClients[0].CCMailAddress;
                                    objZoomEmailParameter.BccAddress = _listZoomClients[0].BCCMailAddress;
                                }
                                objZoomEmailParameter.AttachmentPath = e.Result;
                                objZoomEmailParameter.Subject = string.Format("FINANCIAL STATEMENT FOR CLIENT : {0} ", this.objFilterOfGrid.OOWNCODE);

                                AppControls.MyDxWindow objZoomWindow = new AppControls.MyDxWindow
                                {
                                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                                    ResizeMode = System.Windows.ResizeMode.NoResize,
                                    SizeToContent = SizeToContent.WidthAndHeight,
                                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,

                                    Title = "Send Email",
                                };

                                FenraTo.Common.SendEmailOptions objZoomSendMail = new FenraTo.Common.SendEmailOptions(objZoomEmailParameter, objZoomWindow);
                                objZoomWindow.Content = objZoomSendMail;
                                objZoomWindow._CurrActionControl = objZoomSendMail.navCrud;
                                objZoomWindow.ShowDialog();
                            }
                            // Reset to null, so the next email in zoom mode runs the lookup again.
                            this._listAccounts = null;
                        };
                    }
                }
                else
                {
                    // List mode takes the code from the account combo; typed-code mode takes it
                    // from the code box.
                    if (this.ctxtAccCode.Visibility == Visibility.Collapsed)
                    {
                        lcAccountcode = txtAccCode.Text;
                    }
                    else
                    {
                        lcAccountcode = ctxtAccCode.Text;
                    }
                    // _listAccounts must be non-null here. With no matching account, the window
                    // opens without addresses.
                    _listClients = (from p in _listAccounts where p.OOWNCODE.Equals(lcAccountcode) select p).ToList();


                    this.ShowTimer = false;

                    //Assign values.
                    Model.EmailParameter objEmailParameter = new Model.EmailParameter();
                    if (_listClients.Count > 0)
                    {
                        objEmailParameter.ToAddress = _listClients[0].TOMailAddress;
                        objEmailParameter.CcAddress = _listClients[0].CCMailAddress;
                        objEmailParameter.BccAddress = _listClients[0].BCCMailAddress;
                    }
                    objEmailParameter.AttachmentPath = e.Result;
                    objEmailParameter.Subject = string.Format("FINANCIAL STATEMENT FOR CLIENT : {0} ", lcAccountcode);

                    AppControls.MyDxWindow objWindow = new AppControls.MyDxWindow
                    {
                        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                        ResizeMode = System.Windows.ResizeMode.NoResize,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        VerticalAlignment = System.Windows.VerticalAlignment.Center,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center,

                        Title = "Send Email",
                    };

                    FenraTo.Common.SendEmailOptions objSendMail = new FenraTo.Common.SendEmailOptions(objEmailParameter, objWindow);
                    objWindow.Content = objSendMail;
                    objWindow._CurrActionControl = objSendMail.navCrud;
                    // ShowDialog blocks until the email window closes. The busy indicator was
                    // already cleared before it opened.
                    objWindow.ShowDialog();
                }
            }
            this.ShowTimer = false;
        }

        /// <summary>
        /// Method for Key Down.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                // K hides the shortcut help panel; every other key is ignored.
                case Key.K:
                    base.ShowShortcutKeyInfo = false;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Buttons Click

        #region Search Function

        private void butSearch_Click()
        {
            this.OKClick();
        }

        /// <summary>
        /// To change filter for getting search detail.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">EventArgs.</param>
        private void frmSearch_RadioButtonChecked(object sender, EventArgs e)
        {
            // The radio button caption is the filter. Confirm does nothing, All lists every
            // account by name, 0-9 lists names whose first character is outside A to Z, and any
            // other caption lists names that start with it.
            List<Model.ClientEntity> _listFiltered;

            try
            {
                //Show loading indecator.
                this.ShowTimer = true;

                //Get search criteria for getting account details.
                string lcFilter = ((ContentControl)sender).Content.ToString();

                // For confirm option it will not do any thing.
                if (lcFilter != "Confirm")
                {
                    // For ALL criteria set all details returned.
                    if (lcFilter == "All")
                    {
                        _listFiltered = this._listAccounts.OrderBy(p => p.FIBSACCT).ToList();
                        this.frmSearch.ItemsSource = _listFiltered;
                    }
                    else if (lcFilter == "0-9")
                    {
                        // The first character's code is compared with 65 to 90, the uppercase
                        // ASCII letters, so digits, symbols and lowercase initials all fall under
                        // 0-9. Names must be non-empty for Substring to succeed.
                        _listFiltered = (from p in this._listAccounts
                                         let convert = p.FIBSACCT.Substring(0, 1).ToCharArray().First()
                                         let code = (int)convert
                                         where code < 65 || code > 90
                                         orderby p.FIBSACCT
                                         select p).ToList();
                        this.frmSearch.ItemsSource = _listFiltered;
                    }
                    else
                    {
                        _listFiltered = (from p in this._listAccounts where p.FIBSACCT.StartsWith(lcFilter) orderby p.FIBSACCT select p).ToList();
                        this.frmSearch.ItemsSource = _listFiltered;
                    }

                    //Hide Timer.
                    this.ShowTimer = false;
                    // Reads the list back from the window so that a message can be shown when the
                    // filter matched nothing.
                    List<Model.ClientEntity> a = (List<Model.ClientEntity>)this.frmSearch.ItemsSource;

                    //If no record found show null message.
                    if (a.Count == 0)
                        AppControls.MyMessageHelper.ShowMessage("No Detail Found.", "No Data");
                    a = null;
                }
            }
            catch (Exception ex)
            {
                this.ShowTimer = false;
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Event handler for search.
        /// </summary>
        /// <param name="completedWork">Flag for completed work done or not.</param>
        private void frmSearch_SearchDone(bool completedWork)
        {
            // Only a confirmed pick on a valid row changes the account. lSearchDone is set so that
            // navCrud_PagerIndexChanged skips its own reload until this grid response arrives.
            try
            {
                if (completedWork)
                {
                    if (this.frmSearch.GridControl.IsValidRowHandle(this.frmSearch.TableView.FocusedRowHandle))
                    {  //Close search window.
                        lSearchDone = true;
                        // SelectedItem must be a ClientEntity. The window is closed before the
                        // filter and pager are updated.
                        Model.ClientEntity objEntity = this.frmSearch.GridControl.SelectedItem as Model.ClientEntity;

                        this.frmSearch.Close();
                        this.objFilterOfGrid.OOWNCODE = objEntity.OOWNCODE;
                        this.objFilterOfGrid.FIBSACCT = objEntity.FIBSACCT;
                        this.navCrud.ActiveIndex = this.CurrentRecordNumber = objEntity.RECORDNUMBER;
                        this.layAccDetails.DataContext = this.objFilterOfGrid;
                        this.FillGridData();
                    }
                    else
                        this.frmSearch.Close();
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region OK Click

        /// <summary>
        /// Method to process ok click.
        /// </summary>
        private void OKClick()
        {
            try
            {
                // OK switches to list mode: the code combo and name text are shown and the
                // typed-code controls are hidden. SetClientcode, EmailClick and the export handler
                // test this through ctxtAccCode.Visibility.
                this.ctxtAccCode.Visibility = Visibility.Collapsed;
                this.ctxtAccName.Visibility = Visibility.Collapsed;
                this.txtAccCode.Visibility = Visibility.Visible;
                this.txtAccName.Visibility = Visibility.Visible;

                // Criteria are read back from the panel's DataContext and validated. On success
                // the panel collapses, the Excel block is lifted, the PAN is cleared, and the
                // account list is reloaded with IsOkClicked true.
                this.objFilterCriteria = (Model.FinanceFilterCriteria)this.laygrpSelectionCriteria.DataContext;
                this.objFilterOfGrid.strSub = string.Empty;
               
                string _ValidateResult = this.ValidateControls();

                if (string.IsNullOrEmpty(_ValidateResult))
                {
                    // For Disappering Selection Group.
                    laySelectCri.IsCollapsed = true;

                    this.ShowTimer = true;
                    this.lNotShowExcel = false;
                    objFilterOfGrid.PanNo = string.Empty;
                    this.ExcuteQuery(true, "");
                    
                }
                else
                {
                    // Invalid criteria only show the collected messages; no request is sent.
                    AppControls.MyMessageHelper.ShowMessage(_ValidateResult, "Invalid Data");
                }
            }
            catch (Exception ex)
            {
                this.ShowTimer = false;
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region Search Click

        /// <summary>
        /// Method to process Search click.
        /// </summary>
        private void SearchClick()
        {
            //Show window on top.
            this.frmSearch.Show();
        }

        #endregion

        #region Refresh Click

        /// <summary>
        /// Method to process Refresh click.
        /// </summary>
        private void RefreshClick()
        {
            // Refresh does nothing while lPanError is set after a declined or cancelled PAN
            // prompt.
            if (!lPanError)
            {
                this.FillGridData();
            }
        }

        #endregion

        #region Email Click

        /// <summary>
        /// Method to process Email click.
        /// </summary>
        private void EmailClick()
        {
            // Email is offered only when the last grid response had rows. The registration text
            // and a one-client condition are attached to the filters before the report export
            // request is sent.
            if (this._listFinanceStatement != null)
                if (this._listFinanceStatement.Count > 0)
                {
                    this.ShowTimer = true;
                    objFilterCriteria.SebiNumber = this.CreateSebiNo();
                    string lcAccountcode = string.Empty;
                    if (this.ctxtAccCode.Visibility == Visibility.Collapsed)
                    {
                        lcAccountcode = txtAccCode.Text;
                    }
                    else
                    {
                        lcAccountcode = ctxtAccCode.Text;
                    }
                    // strSub restricts the export to the shown client, and the completion handler
                    // clears it again.
                    this.objFilterOfGrid.strSub = string.Format(" and Ldfibs.Oowncode = '{0}' ", EscapeQuote(lcAccountcode));
                    this._ReportProxy = ServiceFactory.CreateReportDataClient();
                    this._ReportProxy.ExportFinancialReportAsync(this.objFilterCriteria, this.objFilterOfGrid);
                    this._ReportProxy.ExportFinancialReportCompleted += new EventHandler<ExportFinancialReportCompletedEventArgs>(_ReportProxy_ExportFinancialReportCompleted);
                }
                else
                    AppControls.MyMessageHelper.ShowMessage("No Data Found.", "No Data");
        }

        #endregion
        /// <summary>
        /// When true, the Excel button stays disabled even when the other buttons are enabled.
        /// </summary>
        private bool lNotShowExcel = false;
        #region Excel Click

        /// <summary>
        /// Method to process Excel click.
        /// </summary>
        private void ExcelClick()
        {
            try
            {
                // Records the Excel option use without waiting for a reply, then sets
                // EntireAccounts to 1 and reloads the grid. The grid completion handler sees the
                // flag and exports instead of only displaying.
                this._Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                this._Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Financial Screen - Excel Click", 1903);
                this.objFilterCriteria.EntireAccounts = 1;
                this.FillGridData();
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        /// <summary>
        /// EventHandler to combo index changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event datas.</param>
        private void cboCriteriaType_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when the combo has no selection, and no filtering happens
                // then.
                if (this.cboCriteriaType.SelectedIndex != -1)
                    this.ApplyFilterForFinancial();
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Controls loaded.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void cboCriteriaType_Loaded(object sender, RoutedEventArgs e)
        {
            // Replaces the placeholder combo from the constructors with the real control from the
            // template, so later Text and SelectedIndex reads go to the visible control.
            this.cboCriteriaType = (ComboBoxEdit)sender;
        }

        /// <summary>
        /// EventHandler on Grid row double click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void dgvFinancialStatement_RowDoubleClick(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e)
        {
            // Row zoom: payment and receipt vouchers open a cash/bank view tab. Other vouchers,
            // except opening (OP) and journal (JV) ones, open a client bill tab for the row's
            // exchange, book type and settlement. gridFinanceStatement_KeyUp repeats the same
            // steps for F9.
            if (this.gridFinanceStatement.IsValidRowHandle(this.dgvFinancialStatement.FocusedRowHandle))
            {
                lZoomDtls = true;
                Model.FinancialStatementEntity objFinancialEntity = (Model.FinancialStatementEntity)this.gridFinanceStatement.SelectedItem;

                if (objFinancialEntity != null)
                {
                    // The PY or RE prefix alone decides the cash/bank path. The voucher number is
                    // handed to the view.
                    if (objFinancialEntity.Voucher.StartsWith("PY") || objFinancialEntity.Voucher.StartsWith("RE"))
                    {
                        CashBankRecPayView objData;
                        objData = new CashBankRecPayView();
                        Model.modCashBankRecDispParam objCashBankRecDisplayParameter = new Model.modCashBankRecDispParam
                        {
                            VoucherNo = objFinancialEntity.Voucher,
                            OptionName = "loCashFinZoom"
                        };
                        objData.CashBankRecDispParam = objCashBankRecDisplayParameter;

                        // The tab caption follows the prefix. Refresh_Click loads the voucher
                        // after the tab has been added.
                        if (objFinancialEntity.Voucher.StartsWith("PY"))
                            this.AddTabItem(objData, "Cash/Bank Payment View");
                        else
                            this.AddTabItem(objData, "Cash/Bank Receipt View");
                        objData.Refresh_Click();
                    }
                    else if (!objFinancialEntity.Voucher.StartsWith("OP"))
                    {
                        if (!objFinancialEntity.Voucher.StartsWith("JV"))
                        {
                            List<Model.SettlementMasterEntity> listSettlementEntity = new List<Model.SettlementMasterEntity>();
                            // One settlement entry is built from the row, and Settlement must
                            // parse as an integer.
                            listSettlementEntity.Add(new Model.SettlementMasterEntity
                            {
                                EXCHCODE = objFinancialEntity.ExchangeName,
                                VALLAN = Convert.ToInt32(objFinancialEntity.Settlement),
                                GROUPCODE = objFinancialEntity.BookTypeCode,
                                GROUPNAME = objFinancialEntity.BookType,
                                NSelect = true
                            });

                            // ChkZoom.ChkZoomCalled is a shared flag, set before the transaction
                            // screen is created.
                            ChkZoom.ChkZoomCalled = true;
                            FenraTo.QweryData.ClientwiseDetails.Transactions.TransactionsScreen frmClientBill = new FenraTo.QweryData.ClientwiseDetails.Transactions.TransactionsScreen("ClientBill", listSettlementEntity, objFilterOfGrid,objFilterCriteria, _listAccounts);
                            // The check reads the criteria object created just above. When its
                            // FIBSACCT is null, the name is taken from txtAccName.
                            frmClientBill.objNotPrfLossFilterCriteria = new Model.NotionalPrfLossFilterCriteria();
                            if (frmClientBill.objNotPrfLossFilterCriteria != null && frmClientBill.objNotPrfLossFilterCriteria.FIBSACCT != null)
                            {
                                frmClientBill.cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria.FIBSACCT = frmClientBill.objNotPrfLossFilterCriteria.FIBSACCT;
                            }
                            else
                            {
                                frmClientBill.cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria.FIBSACCT = this.txtAccName.Text;
                            }

                            //Show accountname text box instead of combo box
                            frmClientBill.cntrlSettlementWiseCodes.txtAccCode.Visibility = Visibility.Collapsed;
                            frmClientBill.cntrlSettlementWiseCodes.ctxtAccCode.Visibility = Visibility.Visible;
                            // The client code falls back to the combo text when the grid filter
                            // has none. The underscore name falls back to the typed name box.
                            frmClientBill.cntrlSettlementWiseCodes.ctxtAccCode.Text = string.IsNullOrEmpty(objFilterOfGrid.OOWNCODE) ? this.txtAccCode.Text : objFilterOfGrid.OOWNCODE;
                            frmClientBill.objNotPrfLossFilterCriteria.OOWNCODE = string.IsNullOrEmpty(objFilterOfGrid.OOWNCODE) ? this.txtAccCode.Text : objFilterOfGrid.OOWNCODE;
                            frmClientBill.objNotPrfLossFilterCriteria._FIBSACCT = string.IsNullOrEmpty(objFilterOfGrid._FIBSACCT) ? this.ctxtAccName.Text : objFilterOfGrid._FIBSACCT;
                            frmClientBill.cntrlSettlementWiseCodes.txtAccName.Text = objFilterOfGrid.FIBSACCT;
                            frmClientBill.cntrlSettlementWiseCodes.ctxtAccName.Text = objFilterOfGrid.FIBSACCT;

                            frmClientBill._listGetClientBillEntity = new List<Model.GetClientBill>();

                            // TransactionDate must convert to a DateTime. The
                            // exchange-booktype-settlement key, for example X-B-101, preselects
                            // the settlement in the child screen.
                            frmClientBill.cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria.TransactionDate = Convert.ToDateTime(objFinancialEntity.TransactionDate);
                            frmClientBill.cntrlSettlementWiseCodes.cboExchangeBooktypeText = objFinancialEntity.ExchangeName + "-" + objFinancialEntity.BookTypeCode + "-" + objFinancialEntity.Settlement;
                            frmClientBill.cntrlSettlementWiseCodes.cboExchangeBooktype.Text = objFinancialEntity.ExchangeName + "-" + objFinancialEntity.BookTypeCode + "-" + objFinancialEntity.Settlement;

                            // Transactions are loaded before the tab is added, and date editing is
                            // locked for the zoomed bill.
                            frmClientBill.CallTransactionForClient(false, true);
                            frmClientBill.cntrlSettlementWiseCodes.btnDateEdit.IsEnabled = false;
                            this.AddTabItem(frmClientBill, "Client Bill Zoom");


                            // The tab at index 1 is read now, and the selection is queued on the
                            // dispatcher so it runs after the current work.
                            var item = TabControl.GetTabItem(1);
                            this.Dispatcher.BeginInvoke(new Action(() => TabControl.SelectedItem = item));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to keep control for selecting desired query filter.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void chkQueryFilter_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on first load only. Outside zoom detail mode it captures the check box and
            // resets the criteria through DefaultTask. Once lZoomDtls is true, later template
            // reloads keep the user's criteria.
            if (!lZoomDtls)
            {
                this.chkQueryFilter = (CheckEdit)sender;
                DefaultTask();
            }
        }

        /// <summary>
        /// Event Handler on selection changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void cboCriteriaType_SelectedIndexChanged_1(object sender, RoutedEventArgs e)
        {
            // Check criteria enum is family or not
            if (this.objFilterCriteria.CriteriaEnum == Model.ClientCriteria.Family)
            {
                // The start and end code combos share one source for the chosen criteria type,
                // sorted by FIBSACCT. Empty or any other type clears both combos.
                this.cboStartCode.ItemsSource = this.cboEndCode.ItemsSource = from p in this.listFamily orderby p.FIBSACCT select p;
            }
            else if (this.objFilterCriteria.CriteriaEnum == Model.ClientCriteria.SubGroup)
            {
                this.cboStartCode.ItemsSource = this.cboEndCode.ItemsSource = from p in this.listSubFamily orderby p.FIBSACCT select p;
            }
            else if (this.objFilterCriteria.CriteriaEnum == Model.ClientCriteria.Introducer)
            {
                this.cboStartCode.ItemsSource = this.cboEndCode.ItemsSource = from p in this.listIntroducer orderby p.FIBSACCT select p;
            }
            else if (this.objFilterCriteria.CriteriaEnum == Model.ClientCriteria.Dealer)
            {
                this.cboStartCode.ItemsSource = this.cboEndCode.ItemsSource = from p in this.listDealer orderby p.FIBSACCT select p;
            }
            else
            {
                this.cboStartCode.ItemsSource = this.cboEndCode.ItemsSource = null;
            }
        }

        /// <summary>
        /// Method to apply goto key press for combo.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void ComboKeyDown(object sender, KeyEventArgs e)
        {
            // Space toggles the drop-down open or closed; other keys are left to the combo.
            ComboBoxEdit cmb = (ComboBoxEdit)sender;
            if (e.Key == Key.Space)
                if (cmb.IsPopupOpen)
                    cmb.IsPopupOpen = false;
                else
                    cmb.IsPopupOpen = true;
        }

        /// <summary>
        /// Method to process sorting.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void cboSorting_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // A new sort option re-sorts and renumbers the accounts and makes the first one
            // current.
            this.SortAccountList();
        }

        /// <summary>
        /// Method for call when selection Changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void txtAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Navigation through the combo acts only when more than one account is listed. It
            // keeps the pager in step, makes the account current and reloads the grid.
            if (this._listAccounts != null)
                if (this._listAccounts.Count > 1)
                {
                    Model.ClientEntity objEntity = (Model.ClientEntity)this.txtAccCode.SelectedItem;
                    if (objEntity != null)
                    {
                        this.CurrentRecordNumber = objEntity.RECORDNUMBER;
                        if (this.CurrentRecordNumber != this.navCrud.ActiveIndex)
                            this.navCrud.ActiveIndex = this.CurrentRecordNumber;

                        this.SetControlAccCounter(this.CurrentRecordNumber);
                        this.FillGridData();
                    }
                }
        }

        /// <summary>
        /// Method for call when Lost from focus.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void txtAccCode_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // With a single listed account, typing a different code into the combo starts a
                // new account query for that code with IsOkClicked true.
                if (this._listAccounts != null)
                    if (this._listAccounts.Count == 1)
                    {
                        Model.ClientEntity objEntity = (Model.ClientEntity)this.txtAccCode.SelectedItem;
                        if (this.txtAccCode.Text != objEntity.OOWNCODE)
                        {
                            //Show loading indecator.
                            this.ShowTimer = true;

                            //Execute
                            string strQuery = string.Format(" and Ldfibs.OOWNCODE ='{0}' ", EscapeQuote(this.txtAccCode.Text));
                            this.ExcuteQuery(true, strQuery);
                        }
                    }
            }
            catch (Exception ex)
            {
                //Hide loading indecator.
                this.ShowTimer = false;
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method for call when client Code TextBox Lost from focus.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void ctxtAccCode_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {

                // Typed-code mode. An empty box does nothing. Otherwise the client is looked up by
                // code, and if found, its name, code and PAN are written into objFilterOfGrid.
                if (!string.IsNullOrEmpty(this.ctxtAccCode.Text))
                {
                    //Show loading indecator.
                    this.ShowTimer = true;

                    this._MainReportProxy = ServiceFactory.CreateMainReportClient();
                    // The list is emptied before the lookup, so other handlers see no old accounts
                    // while the lookup runs.
                    this._listAccounts = new List<Model.ClientEntity>();

                    //Get Client name from code.
                    string strQuery = string.Format(" and Ldfibs.OOWNCODE ='{0}' ", EscapeQuote(this.ctxtAccCode.Text));
                    this._MainReportProxy.getClientlisttableAsync(18, 0, string.Empty, "FIBSACCT", strQuery,string.Empty, "Oracle");
                    this._MainReportProxy.getClientlisttableCompleted += (src, e1) =>
                    {
                        this.ShowTimer = false;
                        if (DeCompressor.ErrorHandle(this, e1.Error) && DeCompressor.Execute(e1.Result, out this._listAccounts, false) && this._listAccounts != null && this._listAccounts.Count > 0)
                        {
                            this.ctxtAccName.Text = this._listAccounts[0].FIBSACCT;
                            objFilterOfGrid.OOWNCODE = this._listAccounts[0].OOWNCODE;
                            objFilterOfGrid.FIBSACCT = this._listAccounts[0].FIBSACCT;
                            objFilterOfGrid.PanNo = this._listAccounts[0].PANNumber;
                            // This condition restricts the account query to the client that was
                            // just found.
                            string lcOowncode = string.Format(" and Ldfibs.OOWNCODE ='{0}' ", this._listAccounts[0].OOWNCODE);

                            // A blank PAN goes straight on. The list is non-empty and IsOkClicked
                            // is false, so ExcuteQuery calls FillGridData directly. A non-blank
                            // PAN leads to a confirmation first.
                            if (string.IsNullOrWhiteSpace(this._listAccounts[0].PANNumber))
                            {
                                lPanError = false;
                                lNotShowExcel = false;
                                this.ExcuteQuery(false, lcOowncode);
                                this.chkQueryFilter.Focus();
                            }
                            else
                            {
                                // For any calling assembly except the one named here, a
                                // confirmation is shown and the Excel button is blocked. For that
                                // assembly, only an informational confirmation appears and nothing
                                // is loaded.
                                if (AppControls.MySettings.CallingAssembly != "LDDiet")
                                {
                                    this.lNotShowExcel = true;
                                    EventHandler handler = null;
                                    // The handler removes itself on the first close, so each
                                    // prompt is answered once. Confirming takes the client's
                                    // branch into both filters and opens the PAN dialog; declining
                                    // sets lPanError, which blocks Refresh.
                                    handler = (src1, res) =>
                                    {
                                        AppControls.MyMessageHelper.Closed -= handler;
                                        if (AppControls.MyMessageHelper.CloseFlag == true)
                                        {
                                            lPanError = false;
                                            objFilterOfGrid.BranchCode = objFilterCriteria.BranchCode
                                            = _listAccounts[0].BRCODE;
                                            AppControls.MyDxWindow objWindow1 = new AppControls.MyDxWindow
                                            {
                                                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                                                ResizeMode = System.Windows.ResizeMode.NoResize,
                                                SizeToContent = SizeToContent.WidthAndHeight,
                                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,

                                                Title = "Client PAN Details",
                                            };
                                            objClientPANForm = new FenraTo.Common.ClientPAN(objFilterOfGrid.PanNo, objWindow1);
                                            objWindow1.Content = objClientPANForm;
                                            objWindow1._CurrActionControl = objClientPANForm.navCrud;
                                            objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                                            objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                                            objWindow1.ShowDialog();
                                        }
                                        else
                                        {
                                            lPanError = true;
                                        }
                                    };

                                    AppControls.MyMessageHelper.Closed += handler;
                                    AppControls.MyMessageHelper.ShowConfirmation(string.Format("Client does not exist to your branch. Please Enter PAN Number", "Client Mapping Problem"));
                                }
                                else
                                {
                                    AppControls.MyMessageHelper.ShowConfirmation("Data does not exist for the Client Selected by you.");
                                }
                            }
                        }
                        else
                            this.ctxtAccCode.Text = string.Empty;
                    };
                }
            }
            catch (Exception ex)
            {
                this.ShowTimer = false;
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Closing the PAN dialog clears the grid and totals. lPanError is set only when tcPANEmpty
        /// is blank.
        /// </summary>
        void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            this.gridFinanceStatement.ItemsSource = null;
            ShowEmptyTotals();

            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
            {
                lPanError = true;
            }
        }

        /// <summary>
        /// Confirming the PAN loads the first listed account. With that list non-empty and
        /// IsOkClicked false, ExcuteQuery goes straight to FillGridData.
        /// </summary>
        void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            string lcOowncode = string.Format(" and Ldfibs.OOWNCODE ='{0}' ", this._listAccounts[0].OOWNCODE);
            ExcuteQuery(false, lcOowncode);
            this.chkQueryFilter.Focus();
        }

        #region Print Click

        /// <summary>
        /// Method to process Print click.
        /// </summary>
        private void PrintClick()
        {
            // In zoom mode the print control is told that the dates came with the caller. In
            // typed-code mode the filter takes the typed code, so the print matches what was
            // typed.
            bool lRecvdDates = false;
            if (isZoomWind)
            {
                lRecvdDates = true;
            }
            if (this.ctxtAccCode.Visibility == Visibility.Visible)
                this.objFilterOfGrid.OOWNCODE = this.ctxtAccCode.Text;

            // Each print creates a new print control and window. The Closed handler drops the
            // control, so Dispose does not try to close a window that is already gone.
            this.objFinPrint = new FinancePrint(this,lRecvdDates);
            this._objWindow = new AppControls.MyDxWindow();
            this._objWindow.Title = "Financial Statement Print";
            this._objWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this._objWindow.ResizeMode = System.Windows.ResizeMode.NoResize;
            this._objWindow.SizeToContent = SizeToContent.WidthAndHeight;
            this._objWindow.Content = this.objFinPrint;
            this._objWindow._CurrActionControl = this.objFinPrint.ZoomScreenActions;
            this._objWindow.Closed += new EventHandler(_objWindow_Closed);
            this._objWindow.ShowDialog();
        }

        /// <summary>
        /// Releases the print control when the print window is closed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void _objWindow_Closed(object sender, EventArgs e)
        {
            // Clearing the reference tells Dispose that no print window is open.
            this.objFinPrint = null;
        }
        #endregion

        /// <summary>
        /// Method to apply goto key press for lookup.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void LookUpKeyDown(object sender, KeyEventArgs e)
        {
            // Space toggles the lookup drop-down open or closed.
            DevExpress.Xpf.Grid.LookUp.LookUpEdit cmb = (DevExpress.Xpf.Grid.LookUp.LookUpEdit)sender;
            if (e.Key == Key.Space)
                if (cmb.IsPopupOpen)
                    cmb.IsPopupOpen = false;
                else
                    cmb.IsPopupOpen = true;
        }

        /// <summary>
        /// Event handler to set the criteria through check box.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void chkQueryFilter_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // A null IsChecked converts to false, which disables the query filter controls.
            this.EnableQueryFilterCriteria(Convert.ToBoolean(this.chkQueryFilter.IsChecked));
        }

        #endregion

        /// <summary>
        /// Set by a search-window pick and cleared by each grid response. While set, pager changes
        /// do not reload the grid.
        /// </summary>
        bool lSearchDone = false;

        #region F9 to call Zoom

        /// <summary>
        /// References used during export: GridControl points at the finance grid, and Code and Name
        /// are the temporary columns removed after the export.
        /// </summary>
        private GridControl GridControl;
        private GridColumn Code = null;
        private GridColumn Name = null;
        /// <summary>
        /// EventHandler on Grid key up.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void gridFinanceStatement_KeyUp(object sender, KeyEventArgs e)
        {
            // F9 zooms the focused row the same way as a double-click, but only when the grid has
            // rows and the focused row handle is valid and not negative.
            if (e.Key.Equals(Key.F9))
            {

                if ((this.gridFinanceStatement.ItemsSource != null) && (this.dgvFinancialStatement.FocusedRowHandle >= 0))
                {
                    if (this.gridFinanceStatement.IsValidRowHandle(this.dgvFinancialStatement.FocusedRowHandle))
                    {
                        lZoomDtls = true;
                        Model.FinancialStatementEntity objFinancialEntity = (Model.FinancialStatementEntity)this.gridFinanceStatement.SelectedItem;

                        if (objFinancialEntity.Voucher.StartsWith("PY") || objFinancialEntity.Voucher.StartsWith("RE"))
                        {
                            CashBankRecPayView objData;
                            objData = new CashBankRecPayView();
                            Model.modCashBankRecDispParam objCashBankRecDisplayParameter = new Model.modCashBankRecDispParam
                            {
                                VoucherNo = objFinancialEntity.Voucher,
                                OptionName = "loCashFinZoom"
                            };
                            objData.CashBankRecDispParam = objCashBankRecDisplayParameter;

                            if (objFinancialEntity.Voucher.StartsWith("PY"))
                                this.AddTabItem(objData, "Cash/Bank Payment View");
                            else
                                this.AddTabItem(objData, "Cash/Bank Receipt View");
                            objData.Refresh_Click();
                        }
                        else if (!objFinancialEntity.Voucher.StartsWith("OP"))//Not permitted to open Opening Balance Voucher
                        {
                            if (!objFinancialEntity.Voucher.StartsWith("JV"))//Also not done for Journal entries now
                            {
                                List<Model.SettlementMasterEntity> listSettlementEntity = new List<Model.SettlementMasterEntity>();
                                listSettlementEntity.Add(new Model.SettlementMasterEntity
                                {
                                    EXCHCODE = objFinancialEntity.ExchangeName,
                                    VALLAN = Convert.ToInt32(objFinancialEntity.Settlement),
                                    GROUPCODE = objFinancialEntity.BookTypeCode,
                                    GROUPNAME = objFinancialEntity.BookType,
                                    NSelect = true
                                });

                                ChkZoom.ChkZoomCalled = true;
                                FenraTo.QweryData.ClientwiseDetails.Transactions.TransactionsScreen frmClientBill = new FenraTo.QweryData.ClientwiseDetails.Transactions.TransactionsScreen("ClientBill", listSettlementEntity, objFilterOfGrid, objFilterCriteria,_listAccounts);
                                frmClientBill.objNotPrfLossFilterCriteria = new Model.NotionalPrfLossFilterCriteria();
                                if (frmClientBill.objNotPrfLossFilterCriteria != null && frmClientBill.objNotPrfLossFilterCriteria.FIBSACCT != null)
                                {
                                    frmClientBill.cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria.FIBSACCT = frmClientBill.objNotPrfLossFilterCriteria.FIBSACCT;
                                }
                                else
                                {
                                    frmClientBill.cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria.FIBSACCT = this.txtAccName.Text;
                                }

                                //Show accountname text box instead of combo box
                                frmClientBill.cntrlSettlementWiseCodes.txtAccCode.Visibility = Visibility.Collapsed;
                                frmClientBill.cntrlSettlementWiseCodes.ctxtAccCode.Visibility = Visibility.Visible;
                                frmClientBill.cntrlSettlementWiseCodes.ctxtAccCode.Text = string.IsNullOrEmpty(objFilterOfGrid.OOWNCODE) ? this.txtAccCode.Text : objFilterOfGrid.OOWNCODE;
                                frmClientBill.objNotPrfLossFilterCriteria.OOWNCODE = string.IsNullOrEmpty(objFilterOfGrid.OOWNCODE) ? this.txtAccCode.Text : objFilterOfGrid.OOWNCODE; 
                                frmClientBill.objNotPrfLossFilterCriteria._FIBSACCT = string.IsNullOrEmpty(objFilterOfGrid._FIBSACCT) ? this.ctxtAccName.Text : objFilterOfGrid._FIBSACCT;
                                frmClientBill.cntrlSettlementWiseCodes.txtAccName.Text = objFilterOfGrid.FIBSACCT;
                                frmClientBill.cntrlSettlementWiseCodes.ctxtAccName.Text = objFilterOfGrid.FIBSACCT;

                                frmClientBill._listGetClientBillEntity = new List<Model.GetClientBill>();
                                frmClientBill.cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria.TransactionDate = Convert.ToDateTime(objFinancialEntity.TransactionDate);
                                frmClientBill.cntrlSettlementWiseCodes.cboExchangeBooktypeText = objFinancialEntity.ExchangeName + "-" + objFinancialEntity.BookTypeCode + "-" + objFinancialEntity.Settlement;
                                frmClientBill.cntrlSettlementWiseCodes.cboExchangeBooktype.Text = objFinancialEntity.ExchangeName + "-" + objFinancialEntity.BookTypeCode + "-" + objFinancialEntity.Settlement;

                                frmClientBill.CallTransactionForClient(false, true);
                                frmClientBill.cntrlSettlementWiseCodes.btnDateEdit.IsEnabled = false;
                                this.AddTabItem(frmClientBill, "Client Bill Zoom");


                                var item = TabControl.GetTabItem(1);
                                this.Dispatcher.BeginInvoke(new Action(() => TabControl.SelectedItem = item));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region IBaseControl Members


        /// <summary>
        /// Method for GetTitle.
        /// </summary>
        /// <returns>Title.</returns>
        public string GetTitle()
        {
            // Caption used by the host for this screen.
            return "Financial Statement Details";
        }

        /// <summary>
        /// First focusable Control.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            // Initial focus goes to the criteria search button.
            get { return butSearch; }
        }

        /// <summary>
        /// Method to destroy object.
        /// </summary>
        public void Dispose()
        {
            //to remove window of print
            if (objFinPrint != null)
            {
                // An open print control is disposed and its window closed.
                objFinPrint.Dispose();
                _objWindow.Close();
            }
            // Only the latest service clients are released. Completion handlers are removed before
            // Abort, so no callback runs on a screen that has been torn down.
            if (_MainReportProxy != null)
            {
                _MainReportProxy.getSelectionDetailsCompleted -= _MainReportProxy_getSelectionDetailsCompleted;
                _MainReportProxy.getFinanceGridCompleted -= _MainReportProxy_getFinanceGridCompleted;
                _MainReportProxy.Abort();
                _MainReportProxy = null;
            }
            if (_ReportProxy != null)
            {
                _ReportProxy.ExportFinancialReportCompleted -= _ReportProxy_ExportFinancialReportCompleted;
                _ReportProxy.Abort();
                _ReportProxy = null;
            }
            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }

            // Handlers wired in XAML are detached explicitly, and cboCriteriaType must not be null
            // at this point.
            cboCriteriaType.SelectedIndexChanged -= new RoutedEventHandler(cboCriteriaType_SelectedIndexChanged);
            cboCriteriaType.Loaded -= new RoutedEventHandler(cboCriteriaType_Loaded);
            dgvFinancialStatement.RowDoubleClick -= new DevExpress.Xpf.Grid.RowDoubleClickEventHandler(dgvFinancialStatement_RowDoubleClick);
            if (chkQueryFilter != null)
            {
                (chkQueryFilter as CheckEdit).EditValueChanged -= new DevExpress.Xpf.Editors.EditValueChangedEventHandler(chkQueryFilter_EditValueChanged);
            }
            // Lists, filters and controls are bulk-cleared only outside zoom detail mode.
            if (!lZoomDtls)
            {
                this.txtAccCode.SelectedIndexChanged -= new RoutedEventHandler(txtAccCode_SelectedIndexChanged);
                this.txtAccCode.LostFocus -= new RoutedEventHandler(txtAccCode_LostFocus);

                this._listFinanceStatement = null;
                this.listExchange = null;
                this.listProduct = null;
                this.listBranch = null;
                this.listGroup = null;
                this.listFamily = null;
                this.listSubFamily = null;
                this.listIntroducer = null;
                this.listDealer = null;
                this.listFinancialCriteria = null;
                this.listFinancialSegments = null;
                this.listFinanceGridCriteria = null;
                this.listFirmsWithoutCurrent = null;
                this.listFinalTotals = null;
                this.listSorting = null;
                this._listAccounts = null;
                this.listFirms = null;

                this.frmSearch = null;
                this.chkQueryFilter = null;
                this.objFilterOfGrid = null;
                this.objFilterCriteria = null;

                this.cboBranchcode = null;
                this.cboCompanies = null;
                this.cboCriteriaType = null;
                this.cboEndCode = null;
                this.cboStartCode = null;
                this.cboSorting = null;
                this.cboSegment = null;
                this.cboGroup = null;
                this.cboFamilyCriteriaType = null;
                this.cboExchange = null;
                this.txtAccCode.PopupContentTemplate = null;
                this.txtAccCode.ItemsSource = null;
                this.txtAccCode.ItemsPanel = null;
                this.txtAccCode.Template = null;
                this.txtAccCode.PopupTopAreaTemplate = null;
                this.txtAccCode.PopupTemplate = null;
                this.txtAccCode = null;

                this.DataContext = null;

                this.gridFinanceStatement = null;
                this.dgvFinancialStatement = null;

                if (objClientPANForm != null)
                {
                    objClientPANForm.OkClickEvent -= new EventHandler(objClientPANForm_OkClickEvent);
                    objClientPANForm.CloseEvent -= new EventHandler(objClientPANForm_CloseEvent);
                    objClientPANForm = null;
                }
            }
            // These named controls are released in every mode, after the zoom check above.
            _objWindow = null;
            butSearch = null;
            _objWindow = null;
            chkEntireBranch = null;
            chkEntireExchange = null;
            chkGroupSelection = null;
            chkIncludeMargin = null;
            chkProductSelect = null;
            ctxtAccCode = null;
            ctxtAccName = null;
            dtFrom = null;
            dtTo = null;
            gcBank = null;
            gcBankReco = null;
            gcBookType = null;
            gcBookTypeCode = null;
            gcCheque = null;
            gccLIENTcODE = null;
            gcClientName = null;
            gcCrAmt = null;
            gcDesc = null;
            gcDiscriptType = null;
            gcDrAmt = null;
            gcEntryDate = null;
            gcExch = null;
            gcFinalDrCr = null;
            gcProductCode = null;
            gcRecoVoucher = null;
            gcSelectType = null;
            gcSettlement = null;
            gcTransactionDt = null;
            gcTransDate = null;
            layAccDetails = null;
            laygrpMain = null;
            laygrpQeuryFilter = null;
            laygrpSelectionCriteria = null;
            layoutGroup1 = null;
            layoutGroup5 = null;
            layoutItem1 = null;
            layoutItem10 = null;
            layoutItem16 = null;
            layoutItem17 = null;
            layoutItem2 = null;
            layoutItem3 = null;
            layoutItem4 = null;
            layoutItem5 = null;
            layoutItem6 = null;
            layoutItem7 = null;
            layoutItem8 = null;
            layoutItem9 = null;
            LayoutRoot = null;
            LayoutRoot1 = null;
            laySelectCri = null;
            leProduct = null;
            lytDateCriteria = null;
            navCrud = null;
            txtAccName = null;
        }

        /// <summary>
        /// Method to GetBackStageControl.
        /// </summary>
        /// <returns>BackStage control.</returns>
        public AppControls.MyBackStage GetBackStageControl()
        {
            // The interface members for backstage, CRUD control and Excel parameters return null
            // or do nothing for this screen.
            return null;
        }

        public AppControls.Operations GetCRUDControl()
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
        #endregion
    }
}
