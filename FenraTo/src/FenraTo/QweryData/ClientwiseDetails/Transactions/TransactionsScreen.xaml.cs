/*
 * Shows a client-wise ledger grid in one of several modes (transactions, redeem, banking, or a
 * derivative client-balance mode) and fetches its rows asynchronously from service proxies. The
 * embedded settlement-codes control supplies the filter criteria, the exchange/book selection and
 * the action buttons, whose Func callbacks are wired to this screen's browse, refresh, print,
 * export and e-mail handlers. Refresh, browse and export all go through CallTransactionForClient,
 * which picks a query by FormType and attaches a completion handler that detaches itself when it
 * runs. The completion handlers use IsBrowseLoading and EntireAccounts to decide whether results
 * fill the browse popup, fill the main grid, or feed a temporary Excel export layout.
 * FormTypeFunction must run before FormLayout, because the column set depends on FormType.
 */
using Model;
using AppControls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FenraTo.QueryDataProxy;
using FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss;
using FenraTo.MainReports;
using FenraTo.MainReportProxy;
using FenraTo.ReportDataProxy;
using FenraTo.Common;
namespace FenraTo.QweryData.ClientwiseDetails.Transactions
{
    /// <summary>
    /// Interaction logic for TransactionsScreen.xaml
    /// </summary>
    public partial class TransactionsScreen : BaseControl, IBaseControl
    {
        #region MEMBER VARIABLES
        /// <summary>
        /// Rows from the last getTransactions result; the completion handler replaces the list
        /// rather than clearing it, and in export mode re-sorts it by ClientName then ClientCode
        /// before binding.
        /// </summary>
        protected internal List<TransactionEntity> _listTransactionEntity;
        /// <summary>
        /// Copy of the grid contents sorted by ClientName, taken on a normal load; the export
        /// callback binds it back to the grid so the all-accounts export data does not stay on
        /// screen.
        /// </summary>
        private List<TransactionEntity> _listTransactionHistEntity = null;
        /// <summary>
        /// Same role as _listTransactionHistEntity for the derivative (GetClientBill) rows: it is
        /// restored to the grid after a client-balance export.
        /// </summary>
        private List<GetClientBill> _listGetClientBillHistEntity = null;
        /// <summary>
        /// Active filter criteria; Refresh and Browse reassign it to the settlement control's own
        /// criteria object, so from then on both names refer to one instance and edits through
        /// either are seen by both.
        /// </summary>
        protected internal NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria;
        /// <summary>
        /// SearchBox created anew by each browse; CallTransactionForClient turns on its grid
        /// loading panel when a browse query starts.
        /// </summary>
        private SearchBox browsePopup;
        /// <summary>
        /// Most recent drill-down child screen, opened from a derivative row by double-click or F9.
        /// </summary>
        private TransactionsScreen frmTnsPopUp;
        private Model.FormTypeName _FormType;
        protected internal List<GetClientBill> _listGetClientBillEntity = null;
        protected internal List<NotionalProfitLossDerEntity> _listGetClientBillDerEntity = null;
        /// <summary>
        /// Print dialog content built by frmPrint; Dispose disposes it if it still exists.
        /// </summary>
        private NotionalProfitLossClientFile frmTransPrint = null;
        /// <summary>
        /// Grid filter handed in by the popup constructor; its client code, name and sort order are
        /// copied into the settlement control there.
        /// </summary>
        private FinancialGridFilter _FilterOfGrid = null;
        FinanceFilterCriteria _FilterCriteria = null;
        /// <summary>
        /// Browse popup recreated by intFrmBrowseColumns on every browse; the completion handlers
        /// bind results to its grid while IsBrowseLoading is set.
        /// </summary>
        private BrowsePopup frmNewBrowse = null;
        /// <summary>
        /// Set when a browse tab opens and cleared by the completion handler that fills the browse
        /// grid; while true, the next result goes to the popup instead of the main grid or an
        /// export.
        /// </summary>
        private bool IsBrowseLoading = false;
        /// <summary>
        /// Each proxy below is fetched from ServiceProxy when a call starts; Dispose detaches this
        /// screen's handlers and aborts it.
        /// </summary>
        private QueryDataServiceClient _QueryDataProxy = null;
        private FenraTo.ReportDataProxy.ReportDataServiceClient _ReportProxy = null;
        private MainReportServiceClient _MainReportProxy = null;
        private FenraTo.AuthenticationProxy.AuthenticationServiceClient objClient = null;
        /// <summary>
        /// Shortcut rows (key, description, action name) handed to ShortcutKeyInfo.FillGrid.
        /// </summary>
        private List<tbllds> _FavLst = new List<tbllds>();
        public MyDxWindow dxTransPrint = null;

        /// <summary>
        /// Parallel comma-separated column definition lists, each with a trailing comma; item i of
        /// every list describes column i. FormLayout and intFrmBrowseColumns both overwrite them,
        /// so they hold whichever layout was built last.
        /// </summary>
        private string strGridFields = string.Empty, strGridCaptions = string.Empty, strGridWidths = string.Empty, strGridFormats = string.Empty, strGridAlignments = string.Empty, strGridExportWidths = string.Empty, _InClause = string.Empty, strWindowTitle = string.Empty;
        /// <summary>
        /// Client code passed as the second argument of getTransactionsAsync and as the client
        /// filter of GetClientBillAsync; an empty value asks for all clients.
        /// </summary>
        public string _ClientFilter = string.Empty;
        /// <summary>
        /// Third argument of getTransactionsAsync; banking mode puts the selected bank code here
        /// instead of in _ClientFilter.
        /// </summary>
        string _StrScripFilter = string.Empty;

        /// <summary>
        /// These tn/tc fields are positional arguments of GetClientBillAsync; the derivative branch
        /// of CallTransactionForClient resets them to fixed values before every call.
        /// </summary>
        private int tnOpbTr = 0;
        private string tcDrCashString = string.Empty;
        private int tnLBillNoF = 0;
        private string tcFromBillDate = string.Empty;
        private int tnLBillNoT = 0;
        private int tnFILTER = 0;
        private int tnRedeemDetail = 0;
        private int tnExtrSett = 0;
        int tnFlt = 0;
        private string tcSettTo = string.Empty;
        private string tcDno = string.Empty;
        private string tcIno = string.Empty;
        private bool tcAddCol = false;
        private int _LeftHead = 0;

        DateTime tdFromDate = DateTime.Now;
        DateTime tdToDate = DateTime.Now;

        private string strBrowseTitle = string.Empty;
        public string tcClientCode = string.Empty;
        /// <summary>
        /// Stored by CallTransactionForClient; in zoom mode only REFRESH is re-enabled after a
        /// load, the print dialog is built for zoom, and GetClientBillCompleted leaves the action
        /// buttons off.
        /// </summary>
        private bool lZoomClick = false;
        /// <summary>
        /// When true, IsinClause rewrites the CASH:, F&amp;O: and SCRIP: prefixes into their TRANS
        /// forms; set per call by CallTransactionForClient.
        /// </summary>
        private bool lbtrans = false;
        private double totNetBalance = 0.0;
        private double totNCBalance = 0.0;
        /// <summary>
        /// Set only by the popup constructor; together with isSummaryItemAdded it decides whether
        /// FillShortCutKey adds the extra client shortcuts.
        /// </summary>
        bool _loaded;
        /// <summary>
        /// Set by the Excel export; the derivative branch of CallTransactionForClient reads it
        /// once, records the option use and clears it.
        /// </summary>
        private bool lEntireAcc = false;
        /// <summary>
        /// Set by the stand-alone constructor before FillShortCutKey, which keeps the extra
        /// shortcut block out of that screen's list.
        /// </summary>
        bool isSummaryItemAdded = false;
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Builds the stand-alone screen from a mode string. FormTypeFunction must set FormType
        /// before FormLayout builds the columns and FillBasicDetails copies FormType into the
        /// criteria; every listed action button ends up disabled.
        /// </summary>
        public TransactionsScreen(string _FormType)
        {
            // DataControlBase.AllowInfiniteGridSize is static, so it is set before
            // InitializeComponent to apply to the grids the XAML creates, and it affects every
            // DevExpress grid in the process.
            DataControlBase.AllowInfiniteGridSize = true;

            InitializeComponent();

            // Setting this before FillShortCutKey makes the shortcut list skip the six
            // client-specific keys (CTRL+A, CTRL+I, ALT+B, ALT+T, CTRL+E, CTRL+Z).
            isSummaryItemAdded = true;

            FillShortCutKey();
            // The base class action and button controls are the ones hosted inside the
            // settlement-codes control, so the callbacks wired by ActionButtonReference land on
            // those buttons.
            _CurrActionControl = intellisettlementCodes.ActionControl;
            _MyButtonControl = intellisettlementCodes.MyButtonControl;
            objNotPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();
            _listTransactionEntity = new List<TransactionEntity>();
            _listTransactionHistEntity = new List<TransactionEntity>();
            FormTypeFunction(_FormType);
            FormLayout();
            ActionButtonReference();
            FillBasicDetails();
            // The OK handler clears the grid and resets EntireAccounts, so a new selection never
            // reuses an earlier export setting.
            intellisettlementCodes.ButtonOkClick += new SettlementWiseCodes.OkClick(intellisettlementCodes_ButtonOkClick);

            // Focus is queued on the dispatcher rather than set directly, so it runs after
            // construction finishes and the date editor can take it once it is loaded.
            Dispatcher.BeginInvoke(new System.Action(delegate { intellisettlementCodes.dtFrmDateEditor.Focus(); }));
            // All nine listed action buttons start disabled; GetClientBillCompleted re-enables
            // them after a derivative load unless in zoom mode.
            LoadControls(false);
        }

        #endregion

        #region POPUP CONSTRUCTOR
        /// <summary>
        /// Builds a screen opened from another report with a preset exchange list and optional grid
        /// filter. Unlike the stand-alone constructor it does not call FillBasicDetails, so the
        /// criteria DataContext is not bound here, and the action callbacks are wired only when a
        /// grid filter is passed.
        /// </summary>
        public TransactionsScreen(string _FormType, List<SettlementMasterEntity> objExchangeBookType, FinancialGridFilter objFilterOfGrid, FinanceFilterCriteria objFilterCriteria, List<ClientEntity> _listAccounts)
        {
            DataControlBase.AllowInfiniteGridSize = true;

            InitializeComponent();
            _CurrActionControl = intellisettlementCodes.ActionControl;
            _loaded = true;
            FillShortCutKey();
            _listTransactionHistEntity = new List<TransactionEntity>();
            objNotPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();
            // A caller passing "CLIENT_BALANCE" gets the derivative client-balance mode, through
            // the "TransactionsClientWisePopup" case of FormTypeFunction.
            if (_FormType == "CLIENT_BALANCE") _FormType = "TransactionsClientWisePopup";
            FormTypeFunction(_FormType);
            FormLayout();
            _FilterOfGrid = objFilterOfGrid;
            _FilterCriteria = objFilterCriteria;
            // The caller's exchange/book list becomes both the settlement control's list and the
            // combo's ItemsSource, so IsinClause and the export title work from that selection.
            intellisettlementCodes._listSettlementEntity = objExchangeBookType;

            intellisettlementCodes.cboExchangeBooktype.ItemsSource = intellisettlementCodes._listSettlementEntity;
            // The date editor shows the settlement criteria's TransactionDate in dd/MM/yyyy, the
            // same shape the drill-down handlers later parse with en-GB.
            intellisettlementCodes.dtFrmDateEditor.Text = intellisettlementCodes.objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy");
            LoadControls(false);

            // With a grid filter, the client code, name and sort are copied in, the client,
            // exchange, sort and date inputs are disabled, and only REFRESH and ADD are turned
            // back on.
            if (_FilterOfGrid != null)
            {
                // A blank OOWNCODE leaves the combo's current text unchanged instead of clearing
                // it.
                if (!string.IsNullOrWhiteSpace(_FilterOfGrid.OOWNCODE))
                    intellisettlementCodes.tcClientcodeComboBoxEdit.Text = _FilterOfGrid.OOWNCODE;

                intellisettlementCodes.tcclientCodeTextBox.Text = _FilterOfGrid.FIBSACCT;
                intellisettlementCodes.cmbBoxSelect.Text = _FilterOfGrid.SortingBy;
                intellisettlementCodes.cboExchangeBooktype.IsReadOnly = false;

                // A chained assignment disables five inputs in one statement.
                intellisettlementCodes.tcClientcodeComboBoxEdit.IsEnabled = intellisettlementCodes.cboExchangeBooktype.IsEnabled = intellisettlementCodes.cmbBoxSelect.IsEnabled = intellisettlementCodes.dtFrmDateEditor.IsEnabled = intellisettlementCodes.tcClientLookUp.IsEnabled = false;
                intellisettlementCodes.ActionControl.IsEnabled = true;
                intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.REFRESH, true);
                intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.ADD, true);

                ActionButtonReference();
            }
            intellisettlementCodes.ButtonOkClick += new SettlementWiseCodes.OkClick(intellisettlementCodes_ButtonOkClick);

            Dispatcher.BeginInvoke(new System.Action(delegate { intellisettlementCodes.dtFrmDateEditor.Focus(); }));
        }
        #endregion

        #region PUBLIC PROPERTIES
        public Model.FormTypeName FormType
        {
            get { return _FormType; }
            set { _FormType = value; }
        }
        #endregion

        #region SHORTCUT KEY

        /// <summary>
        /// Builds the shortcut list: F5, F8, Options and ALT+X are always added, and six client
        /// shortcuts are added only when neither _loaded nor isSummaryItemAdded is set. The list is
        /// appended to, not cleared first.
        /// </summary>
        private void FillShortCutKey()
        {
            _FavLst.Add(new tbllds()
            {
                STr1 = "F5",
                STr2 = "REFRESH",
                STr3 = "REFRESH"
            });

            _FavLst.Add(new tbllds()
            {
                STr1 = "F8",
                STr2 = "BROWSE",
                STr3 = "BROWSE"
            });

            _FavLst.Add(new tbllds()
            {
                STr1 = "Options",
                STr2 = "FINANCIAL REPORT KEYS",
                STr3 = "Options"
            });
            // Both constructors set one of these flags before calling here, so the stand-alone and
            // popup screens each skip this block.
            if (!_loaded && !isSummaryItemAdded)
            {
                _FavLst.Add(new tbllds()
                {
                    STr1 = "CTRL+A",
                    STr2 = "ALL CLIENTS",
                    STr3 = "ALL CLIENTS"
                });
                _FavLst.Add(new tbllds()
                {
                    STr1 = "CTRL+I",
                    STr2 = "INCLUDE BILLS",
                    STr3 = "INCLUDE BILLS"
                });
                _FavLst.Add(new tbllds()
                {
                    STr1 = "ALT+B",
                    STr2 = "CLIENT BALANCE",
                    STr3 = "CLIENT BALANCE"
                });

                _FavLst.Add(new tbllds()
                {
                    STr1 = "ALT+T",
                    STr2 = "RECEIPT/PAYMENT",
                    STr3 = "RECEIPT/PAYMENT"
                });
                _FavLst.Add(new tbllds()
                {
                    STr1 = "CTRL+E",
                    STr2 = "ENTIRE ACCOUNTS",
                    STr3 = "ENTIRE ACCOUNTS"
                });
                _FavLst.Add(new tbllds()
                {
                    STr1 = "CTRL+Z",
                    STr2 = "ZOOM",
                    STr3 = "ZOOM"
                });
            }

            _FavLst.Add(new tbllds()
            {
                STr1 = "ALT+X",
                STr2 = "EXIT",
                STr3 = "EXIT"
            });

            ShortcutKeyInfo.FillGrid(_FavLst, true);
        }
        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Sets nine action buttons (browse, print, add, export, e-mail, save, edit, delete,
        /// refresh) to one enabled state; the INFO button is not touched.
        /// </summary>
        private void LoadControls(bool IsEnable)
        {
            intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.BROWSE, IsEnable);
            intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.PRINT, IsEnable);
            intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.ADD, IsEnable);
            intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.EXPORT, IsEnable);
            intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.EMAIL, IsEnable);
            intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.SAVE, IsEnable);
            intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.EDIT, IsEnable);
            intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.DELETE, IsEnable);
            intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.REFRESH, IsEnable);
        }

        /// <summary>
        /// Points the action control's delegates at this screen's handlers; each wrapper runs its
        /// action and returns true. The backstage button delegate goes to MyButtonControl instead.
        /// </summary>
        private void ActionButtonReference()
        {
            intellisettlementCodes.ActionControl.BrowseFunc = new Func<bool>(BrowseFunctionFrm);
            intellisettlementCodes.ActionControl.RefreshFunc = new Func<bool>(RefreshFunction);
            intellisettlementCodes.ActionControl.PrintFunc = new Func<bool>(PrintFunction);
            intellisettlementCodes.ActionControl.ExportToExcelFunc = new Func<bool>(ExportToExcelFunction);
            intellisettlementCodes.ActionControl.SendMailFunc = new Func<bool>(EMailFunction);
            intellisettlementCodes.ActionControl.InfoFunc = new Func<bool>(ShortcutButtonInfoFunction);
            intellisettlementCodes.MyButtonControl.myButtonFunc = new Func<bool>(BackStageButtonInfoFunction);
        }

        /// <summary>
        /// Stamps the current date and mode onto the criteria and binds FormClientWise2 to it;
        /// FormType must already be set by FormTypeFunction.
        /// </summary>
        private void FillBasicDetails()
        {
            objNotPrfLossFilterCriteria.TransactionDate = DateTime.Now;
            objNotPrfLossFilterCriteria.FormType = FormType;
            FormClientWise2.DataContext = objNotPrfLossFilterCriteria;
        }

        /// <summary>
        /// Rebuilds the main grid columns for the current FormType from the parallel definition
        /// strings. Derivative mode gets five client-balance columns; the others get seven ledger
        /// columns, of which only the third column's screen width depends on the mode.
        /// </summary>
        private void FormLayout()
        {
            gridTransactions.Columns.Clear();

            strGridFields = strGridCaptions = strGridWidths = strGridFormats = strGridAlignments = strGridExportWidths = string.Empty;

            if (FormType == FormTypeName.TransactionsDER)
            {
                strGridFields = "BillDate,DocDate,ClientCode,ClientName,ClosingBalance,";
                strGridCaptions = "BILL DATE,DATE,CLIENT CODE,CLIENT NAME,CLOSING BALANCE,";
                strGridWidths = "80,90,90,200,120,";
                strGridFormats = "S,D,S,S,N2,";
                strGridAlignments = "L,C,L,L,R,";
                strGridExportWidths = "80,90,90,200,120,";
            }
            else
            {
                strGridFields = "DocDate,Particulars,ClientName,Balance,Debit,Narration,StampedDetail,";
                strGridCaptions = "DATE,PARTICULARS,CLIENT NAME,BALANCE,DEBIT,NARRATION,DETAIL,";
                // Screen widths are assembled in pieces; in Transactions mode, for example, they
                // come out as 90,200,120,130,140,250,150, one width for each of the seven fields.
                strGridWidths = "90,200,";
                if (FormType == FormTypeName.BankingDER)
                    strGridWidths += "110,";
                else if (FormType == FormTypeName.Transactions)
                    strGridWidths += "120,";
                else
                    strGridWidths += "100,";
                strGridWidths += "130,140,250,150,";
                strGridFormats = "D,S,S,N2,N2,S,S,";
                strGridAlignments = "C,L,L,R,R,L,L,";
                // The export widths are fixed for all non-derivative modes and differ from the
                // screen widths, e.g. the client name column is 190 in export.
                strGridExportWidths = "90,200,190,90,80,80,160,";
            }

            // The SearchBox is used only to generate columns onto gridTransactions and is disposed
            // straight after.
            using (SearchBox searchBox = new SearchBox())
            {
                searchBox.Generate(strGridFields, strGridCaptions, strGridWidths, strGridFormats, strGridAlignments, strGridExportWidths, gridTransactions, "");
            }

            // The main grid uses "TableControlTemplate" for Particulars, while the browse popup
            // passes "BrowseTableControlTemplate".
            SetColumnTemplates(gridTransactions, "TableControlTemplate");
        }

        /// <summary>
        /// Attaches display templates and null handling by field name, so the column names used
        /// here must be in the field lists built just before. DocDate treats DateTime.MinValue as
        /// null and shows empty text; Balance and BillDate treat "-" as null the same way.
        /// </summary>
        private void SetColumnTemplates(GridControl grid, string strParticularsTemplate)
        {
            if (FormType == FormTypeName.TransactionsDER)
            {
                grid.Columns["BillDate"].DisplayTemplate = Resources["DocDateEditorForcestring"] as ControlTemplate;
                grid.Columns["BillDate"].EditSettings.NullValue = "-";
                grid.Columns["BillDate"].EditSettings.NullText = string.Empty;
                grid.Columns["ClosingBalance"].DisplayTemplate = Resources["ClosingBalanceEditor"] as ControlTemplate;
                grid.Columns["DocDate"].EditSettings.NullValue = DateTime.MinValue;
                grid.Columns["DocDate"].EditSettings.NullText = string.Empty;
            }
            else
            {
                grid.Columns["Balance"].DisplayTemplate = Resources["BalControlTemplate"] as ControlTemplate;
                grid.Columns["Balance"].EditSettings.NullValue = "-";
                grid.Columns["Balance"].EditSettings.NullText = string.Empty;
                grid.Columns["Particulars"].DisplayTemplate = Resources[strParticularsTemplate] as ControlTemplate;
                grid.Columns["Narration"].DisplayTemplate = Resources["NarrationTemplateControl"] as ControlTemplate;
                grid.Columns["DocDate"].EditSettings.NullValue = DateTime.MinValue;
                grid.Columns["DocDate"].EditSettings.NullText = string.Empty;
            }
        }

        /// <summary>
        /// Maps a mode string to FormType on both this screen and the settlement control and gives
        /// the grid view its report code. A string matching no case, such as "BILLWISEPOPUP",
        /// changes neither, so callers set FormType afterwards. Redeem and banking then relabel the
        /// lookup and swap its popup template.
        /// </summary>
        private void FormTypeFunction(string formtype)
        {
            switch (formtype)
            {
                case "Transactions":
                    intellisettlementCodes.FormType = FormTypeName.Transactions;
                    FormType = FormTypeName.Transactions;
                    dgvTransactions.ReportCode = "TRN";
                    break;
                case "Redeem":
                    intellisettlementCodes.FormType = FormTypeName.Redeem;
                    FormType = FormTypeName.Redeem;
                    dgvTransactions.ReportCode = "RDM";
                    break;
                case "BankingDER":
                    intellisettlementCodes.FormType = FormTypeName.BankingDER;
                    FormType = FormTypeName.BankingDER;
                    dgvTransactions.ReportCode = "BNK";
                    break;
                case "TransactionsClientWisePopup":
                    intellisettlementCodes.FormType = FormTypeName.TransactionsDER;
                    FormType = FormTypeName.TransactionsDER;
                    dgvTransactions.ReportCode = "TDR";
                    break;
            }

            if (FormType == FormTypeName.Redeem)
            {
                intellisettlementCodes.lytClientCode.Label = "Scrip Code";
                intellisettlementCodes.tcclientCodeTextBox.NullText = "Scrip Name";
                intellisettlementCodes.tcClientLookUp.PopupContentTemplate = Application.Current.Resources["ScripPopupTemplate"] as ControlTemplate;
                intellisettlementCodes.tcClientLookUp.PopupMaxWidth = 450;
            }
            else if (FormType == FormTypeName.BankingDER)
            {
                intellisettlementCodes.lytClientCode.Label = "Bank Code";
                intellisettlementCodes.tcclientCodeTextBox.NullText = "Bank Name";
                intellisettlementCodes.tcClientLookUp.PopupContentTemplate = Application.Current.Resources["BankPopupTemplate"] as ControlTemplate;
                intellisettlementCodes.tcClientLookUp.PopupMaxWidth = 350;
            }
            else if (FormType == FormTypeName.Transactions)
                intellisettlementCodes.tcClientLookUp.PopupMaxWidth = 750;
        }

        /// <summary>
        /// Builds a parenthesised filter string from the selected exchange/book entries. Each
        /// ';'-separated entry is split on '-' into exchange, group and third part; strType and
        /// FormType decide which entries are kept. For strType "CASH" and an entry "A-B-C" whose
        /// group is not FO/CD and third part not DP, the result is "(CASH:A|CASH:B|CASH:C)".
        /// </summary>
        private string IsinClause(string strType)
        {
            // The shared field is reset on every call, so each call returns only the entries for
            // its own strType.
            _InClause = string.Empty;
            string[] arrBookType = intellisettlementCodes.cboExchangeBooktypeText.Split(';');
            if (arrBookType.Length > 0)
            {
                foreach (string strBookType in arrBookType)
                {
                    string[] arrParts = strBookType.Split('-');
                    if (arrParts.Length > 1)
                    {
                        // In these modes CASH, Dr/CASH and Cr/CASH keep entries outside FO, CD and
                        // DP; FO Dr and FO Cr drop only CD and DP; any other type, such as "F&O"
                        // or "BILLFILTER", keeps only FO, CD or DP entries.
                        if (FormType == FormTypeName.Transactions || FormType == FormTypeName.BankingDER || FormType == FormTypeName.TransactionsDER)
                        {
                            // strType is upper-cased for the test but passed on unchanged, so
                            // "Dr/CASH" produces "Dr/CASH:A|Dr/CASH:B|Dr/CASH:C" in the clause.
                            if (strType.ToUpperInvariant() == "CASH")
                            {
                                // The non-short-circuit & evaluates all three tests; the CASH test
                                // compares parts case-sensitively, while the Dr/Cr branches below
                                // upper-case them first.
                                if (arrParts[1].Trim() != "FO" & arrParts[1].Trim() != "CD" & arrParts[2].Trim() != "DP")
                                    AddInClause(strType, arrParts[0].Trim(), arrParts[1].Trim(), arrParts[2]);
                            }
                            else if (strType.ToUpperInvariant() == "DR/CASH" || strType.ToUpperInvariant() == "CR/CASH")
                            {
                                if (arrParts[1].Trim().ToUpperInvariant() != "FO" & arrParts[1].Trim().ToUpperInvariant() != "CD" & arrParts[2].Trim().ToUpperInvariant() != "DP")
                                    AddInClause(strType, arrParts[0].Trim().ToUpperInvariant(), arrParts[1].Trim().ToUpperInvariant(), arrParts[2]);
                            }
                            else if (strType.ToUpperInvariant() == "FO DR" || strType.ToUpperInvariant() == "FO CR")
                            {
                                if (arrParts[1].Trim().ToUpperInvariant() != "CD" & arrParts[2].Trim().ToUpperInvariant() != "DP")
                                    AddInClause(strType, arrParts[0].Trim().ToUpperInvariant(), arrParts[1].Trim().ToUpperInvariant(), arrParts[2]);
                            }
                            else
                            {
                                // The third part is trimmed for the test but handed to AddInClause
                                // untrimmed in every branch.
                                if (arrParts[1].Trim() == "FO" || arrParts[1].Trim() == "CD" || arrParts[2].Trim() == "DP")
                                    AddInClause(strType, arrParts[0].Trim(), arrParts[1].Trim(), arrParts[2]);
                            }
                        }
                        else if (FormType == FormTypeName.Redeem)
                        {
                            if (strType.ToUpperInvariant() == "SCRIP")
                            {
                                if (arrParts[1].Trim() != "FO" & arrParts[1].Trim() != "CD" & arrParts[2].Trim() != "DP")
                                    AddInClause(strType, arrParts[0].Trim(), arrParts[1].Trim(), arrParts[2]);
                            }
                            else
                            {
                                if (arrParts[1].Trim() == "FO" || arrParts[1].Trim() == "CD" || arrParts[2].Trim() == "DP")
                                    AddInClause(strType, arrParts[0].Trim(), arrParts[1].Trim(), arrParts[2]);
                            }
                        }
                    }
                }
                // Substring drops the trailing ", " left by AddInClause before the list is wrapped
                // in parentheses.
                if (_InClause.Length > 0)
                    _InClause = string.Format("({0})", _InClause.Substring(0, _InClause.Length - 2));
            }
            // Replace works on substrings, so "Dr/CASH:" also becomes "Dr/TRANS:"; e.g.
            // "(CASH:A|CASH:B|CASH:C)" turns into "(TRANS:A|TRANS:B|TRANS:C)".
            if (lbtrans && !string.IsNullOrWhiteSpace(_InClause))
                _InClause = _InClause.Replace("CASH:", "TRANS:").Replace("F&O:", "TRANSFO:").Replace("SCRIP:", "TRANSSCRIP:");
            return _InClause;
        }

        /// <summary>
        /// Appends one entry as three type-prefixed pairs joined by '|', followed by ", " as
        /// separator.
        /// </summary>
        private void AddInClause(string strType, string strExchange, string strGroup, string strVallan)
        {
            _InClause += string.Format("{0}:{1}|{2}:{3}|{4}:{5}, ", strType, strExchange, strType, strGroup, strType, strVallan);
        }

        /// <summary>
        /// Creates a new browse popup and, since its grid starts without columns, builds a wider
        /// column set than the main grid. Transactions and banking get ten columns (adding Credit,
        /// ChequeNo and BankName); Redeem uses ScripName and Quantity for seven. It overwrites the
        /// shared definition strings.
        /// </summary>
        private void intFrmBrowseColumns()
        {
            frmNewBrowse = new BrowsePopup();
            if (frmNewBrowse.GridControl.Columns.Count == 0)
            {
                strGridFields = strGridCaptions = strGridWidths = strGridFormats = strGridAlignments = strGridExportWidths = string.Empty;

                if (FormType == FormTypeName.TransactionsDER)
                {
                    strGridFields += "BillDate,DocDate,ClientCode,ClientName,ClosingBalance,";
                    strGridCaptions += "BILL DATE,DATE,CLIENT CODE,CLIENT NAME,CLOSING BALANCE,";
                    strGridAlignments += "L,C,L,L,R,";
                    strGridWidths += "80,90,90,200,120,";
                    strGridExportWidths += "80,90,90,200,120,";
                    strGridFormats += "S,D,S,S,N2,";
                }
                else
                {
                    // Transactions and banking share the extra credit, cheque and bank columns, so
                    // each list below appends their three entries under this flag.
                    bool lClientTypes = FormType == FormTypeName.Transactions || FormType == FormTypeName.BankingDER;

                    if (FormType == FormTypeName.Redeem)
                        strGridFields += "DocDate,Particulars,ScripName,Balance,Quantity,Narration,StampedDetail,";
                    else if (lClientTypes)
                        strGridFields += "DocDate,Particulars,ClientName,Balance,Debit,Narration,StampedDetail,Credit,ChequeNo,BankName,";

                    // The seven base captions are shared by all non-derivative modes, so the third
                    // and fifth columns read NAME and AMOUNT whether they show client, scrip,
                    // debit or quantity.
                    strGridCaptions += "DATE,PARTICULARS,NAME,BALANCE,AMOUNT,NARRATION,DETAIL,";
                    if (lClientTypes)
                        strGridCaptions += "CREDIT,CHEQUE NO,BANK NAME,";

                    strGridAlignments += "C,L,L,R,R,R,L,";
                    if (lClientTypes)
                        strGridAlignments += "L,R,R,";

                    if (FormType == FormTypeName.Transactions)
                        strGridWidths += "90,200,210,130,115,125,135,145,95,105,";
                    else if (FormType == FormTypeName.Redeem)
                        strGridWidths += "90,200,210,130,115,125,135,";
                    else if (FormType == FormTypeName.BankingDER)
                        strGridWidths += "90,200,220,130,115,125,135,145,95,105,";

                    strGridExportWidths += "90,200,230,90,80,95,135,";
                    if (lClientTypes)
                        strGridExportWidths += "145,95,105,";

                    strGridFormats += "D,S,S,N2,N2,S,S,";
                    if (lClientTypes)
                        strGridFormats += "S,S,N2,";
                }

                using (SearchBox searchBox = new SearchBox())
                {
                    searchBox.Generate(strGridFields, strGridCaptions, strGridWidths, strGridFormats, strGridAlignments, strGridExportWidths, frmNewBrowse.GridControl, "");
                }

                // The browse grid gets the same null handling as the main grid but its own
                // Particulars template.
                SetColumnTemplates(frmNewBrowse.GridControl, "BrowseTableControlTemplate");
            }
        }

        /// <summary>
        /// Pressing K hides the shortcut key panel; any exception is written to the error log
        /// instead of propagating.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.Key)
                {
                    case Key.K:
                        ShowShortcutKeyInfo = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Clears the grid and resets EntireAccounts to 0 so the next load fills the grid instead
        /// of exporting; the timer state follows the entire-accounts flag passed by the control.
        /// </summary>
        private void intellisettlementCodes_ButtonOkClick(bool isEntireAcc)
        {
            gridTransactions.ItemsSource = null;
            objNotPrfLossFilterCriteria.EntireAccounts = 0;
            ShowTimer = isEntireAcc;
        }
        #endregion

        #region EVENT METHODS
        #region GRID EVENTS

        /// <summary>
        /// Drills into the focused row. Ledger modes open a derivative detail tab for the
        /// TransactionEntity; derivative mode opens a child screen for the GetClientBill row's
        /// client, set to Transactions mode, with its inputs locked, loading in zoom mode with
        /// TRANS-prefixed clauses.
        /// </summary>
        private void dgvTransactions_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (gridTransactions.IsValidRowHandle(dgvTransactions.FocusedRowHandle))
            {
                // The exchange selection is copied first because the IsinClause calls below and
                // the detail screen read it from the criteria.
                objNotPrfLossFilterCriteria.ExchangeBookType = intellisettlementCodes.cboExchangeBooktypeText;
                if (FormType != FormTypeName.TransactionsDER)
                {
                    var item = (TransactionEntity)gridTransactions.SelectedItem;
                    objNotPrfLossFilterCriteria.CashString = IsinClause("CASH");
                    // "F&O" and "BILLFILTER" both fall into IsinClause's default branch, so they
                    // select the same FO/CD/DP entries and differ only in their prefix.
                    objNotPrfLossFilterCriteria.FoString = IsinClause("F&O");
                    objNotPrfLossFilterCriteria.BillFilterString = IsinClause("BILLFILTER");

                    NotionalProfitLossDerScreen prfLossDer = new NotionalProfitLossDerScreen(item, objNotPrfLossFilterCriteria, objNotPrfLossFilterCriteria.FormType);
                    AddTabItem(prfLossDer, string.Format("{0} Derivative Detail", TitleHint));
                }
                else
                {
                    var item = (GetClientBill)gridTransactions.SelectedItem;
                    // "BILLWISEPOPUP" matches no case in FormTypeFunction, so the child's mode and
                    // columns come from its default FormType until FormType is set below.
                    frmTnsPopUp = new TransactionsScreen("BILLWISEPOPUP");
                    frmTnsPopUp._ClientFilter = item.CCLIENTCODE.Trim();
                    frmTnsPopUp._StrScripFilter = item.CSCRIPCODE.Trim();

                    frmTnsPopUp.intellisettlementCodes.cboExchangeBooktype.Text = intellisettlementCodes.cboExchangeBooktype.Text;
                    frmTnsPopUp.intellisettlementCodes.cboExchangeBooktypeText = intellisettlementCodes.cboExchangeBooktype.Text;
                    // The date editor's display text must be in dd/MM/yyyy; ParseExact with en-GB
                    // throws FormatException for any other shape.
                    frmTnsPopUp.intellisettlementCodes.objNotPrfLossFilterCriteria.TransactionDate = DateTime.ParseExact(intellisettlementCodes.dtFrmDateEditor.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB"));
                    // When the parent's lookup is blank, the child falls back to the row's client
                    // code for both its lookup and its combo.
                    frmTnsPopUp.intellisettlementCodes.tcClientLookUp.Text = string.IsNullOrWhiteSpace(intellisettlementCodes.tcClientLookUp.Text) ? item.CCLIENTCODE : intellisettlementCodes.tcClientLookUp.Text;
                    frmTnsPopUp.intellisettlementCodes.tcClientcodeComboBoxEdit.Text = string.IsNullOrWhiteSpace(intellisettlementCodes.tcClientLookUp.Text) ? item.CCLIENTCODE : intellisettlementCodes.tcClientLookUp.Text;
                    frmTnsPopUp.intellisettlementCodes.txtClientName.Text = intellisettlementCodes.tcclientCodeTextBox.Text;

                    frmTnsPopUp.intellisettlementCodes.objNotPrfLossFilterCriteria.FIBSACCT = objNotPrfLossFilterCriteria.FIBSACCT;
                    // The chained assignment also records the row's client code in this screen's
                    // tcClientCode.
                    frmTnsPopUp.objNotPrfLossFilterCriteria.OOWNCODE = tcClientCode = item.CCLIENTCODE.Trim();

                    frmTnsPopUp.intellisettlementCodes.dtFrmDateEditor.IsReadOnly = true;
                    frmTnsPopUp.intellisettlementCodes.tcClientcodeComboBoxEdit.IsReadOnly = true;
                    frmTnsPopUp.intellisettlementCodes.cboExchangeBooktype.IsReadOnly = true;
                    frmTnsPopUp.intellisettlementCodes.cmbBoxSelect.IsReadOnly = true;
                    frmTnsPopUp.FormType = FormTypeName.Transactions;
                    frmTnsPopUp.intellisettlementCodes.MyButtonControl.Visibility = Visibility.Collapsed;
                    frmTnsPopUp.intellisettlementCodes.chkEntireAcc.Visibility = Visibility.Collapsed;
                    frmTnsPopUp.LoadControls(false);
                    frmTnsPopUp.intellisettlementCodes.EnableControls(false);
                    frmTnsPopUp.ShowTimer = true;
                    // Arguments are not-browse, zoom and TRANS prefixes, so the child uses the
                    // rewritten clauses and after loading re-enables only REFRESH.
                    frmTnsPopUp.CallTransactionForClient(false, true, true);

                    AddTabItem(frmTnsPopUp, string.Format("{0} Derivative Details", TitleHint));
                }
            }
        }

        /// <summary>
        /// In ledger modes a change of account replaces the grid source with an empty list so rows
        /// of the previous account are not shown; derivative mode keeps its rows.
        /// </summary>
        private void cntrlSettlementWiseCodes_AccChangedEvent(object sender, RoutedEventArgs e)
        {
            if (FormType != FormTypeName.TransactionsDER)
            {
                _listTransactionEntity = new List<TransactionEntity>();
                gridTransactions.ItemsSource = _listTransactionEntity;
            }
        }

        /// <summary>
        /// F9 mirrors the double-click with three differences: Transactions mode opens nothing, the
        /// ledger clauses are not rebuilt on the criteria, and the derivative child copies the
        /// parent's lookup text without falling back to the row and loads without TRANS prefixes.
        /// </summary>
        private void gridTransactions_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.F9))
            {
                if (gridTransactions.IsValidRowHandle(dgvTransactions.FocusedRowHandle))
                {
                    objNotPrfLossFilterCriteria.ExchangeBookType = intellisettlementCodes.cboExchangeBooktypeText;
                    if (FormType != FormTypeName.TransactionsDER)
                    {
                        var item = (TransactionEntity)gridTransactions.SelectedItem;
                        if (FormType != FormTypeName.Transactions)
                        {
                            NotionalProfitLossDerScreen prfLossDer = new NotionalProfitLossDerScreen(item, objNotPrfLossFilterCriteria, objNotPrfLossFilterCriteria.FormType);
                            AddTabItem(prfLossDer, string.Format("{0} Derivative Detail", TitleHint));
                        }
                    }
                    else
                    {
                        var item = (GetClientBill)gridTransactions.SelectedItem;
                        frmTnsPopUp = new TransactionsScreen("BILLWISEPOPUP");
                        frmTnsPopUp._ClientFilter = item.CCLIENTCODE.Trim();
                        frmTnsPopUp._StrScripFilter = item.CSCRIPCODE.Trim();

                        frmTnsPopUp.intellisettlementCodes.cboExchangeBooktype.Text = intellisettlementCodes.cboExchangeBooktype.Text;
                        frmTnsPopUp.intellisettlementCodes.cboExchangeBooktypeText = intellisettlementCodes.cboExchangeBooktype.Text;
                        frmTnsPopUp.intellisettlementCodes.objNotPrfLossFilterCriteria.TransactionDate = DateTime.ParseExact(intellisettlementCodes.dtFrmDateEditor.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB"));
                        frmTnsPopUp.intellisettlementCodes.tcClientLookUp.Text = intellisettlementCodes.tcClientLookUp.Text;
                        frmTnsPopUp.intellisettlementCodes.tcClientcodeComboBoxEdit.Text = intellisettlementCodes.tcClientLookUp.Text;
                        frmTnsPopUp.intellisettlementCodes.txtClientName.Text = intellisettlementCodes.tcclientCodeTextBox.Text;

                        frmTnsPopUp.intellisettlementCodes.objNotPrfLossFilterCriteria.FIBSACCT = objNotPrfLossFilterCriteria.FIBSACCT;
                        frmTnsPopUp.objNotPrfLossFilterCriteria.OOWNCODE = tcClientCode = item.CCLIENTCODE.Trim();

                        frmTnsPopUp.intellisettlementCodes.dtFrmDateEditor.IsReadOnly = true;
                        frmTnsPopUp.intellisettlementCodes.tcClientcodeComboBoxEdit.IsReadOnly = true;
                        frmTnsPopUp.intellisettlementCodes.cboExchangeBooktype.IsReadOnly = true;
                        frmTnsPopUp.intellisettlementCodes.cmbBoxSelect.IsReadOnly = true;
                        frmTnsPopUp.FormType = FormTypeName.Transactions;
                        frmTnsPopUp.intellisettlementCodes.MyButtonControl.Visibility = Visibility.Collapsed;
                        frmTnsPopUp.intellisettlementCodes.chkEntireAcc.Visibility = Visibility.Collapsed;

                        frmTnsPopUp.LoadControls(false);
                        frmTnsPopUp.intellisettlementCodes.EnableControls(false);
                        frmTnsPopUp.ShowTimer = true;
                        frmTnsPopUp.CallTransactionForClient(false, true, false);

                        AddTabItem(frmTnsPopUp, string.Format("{0} Derivative Details", TitleHint));
                    }
                }
            }
        }

        /// <summary>
        /// Custom total: starts at 0 and, in derivative mode only, adds a row's value to the
        /// DebitNetBalance or CreditNetBalance summary when that row's debit or credit amount cell
        /// displays "BROK ACCOUNT". In other modes the total stays 0.
        /// </summary>
        private void gridTransactions_CustomSummary(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            switch (e.SummaryProcess)
            {
                case DevExpress.Data.CustomSummaryProcess.Start:
                    e.TotalValue = 0;
                    break;
                case DevExpress.Data.CustomSummaryProcess.Calculate:
                    if (FormType == FormTypeName.TransactionsDER)
                    {
                        if (gridTransactions.GetCellDisplayText(e.RowHandle, "DEBIT AMOUNT") == "BROK ACCOUNT" && ((SummaryItemBase)e.Item).FieldName == "DebitNetBalance" && !string.IsNullOrWhiteSpace(((SummaryItemBase)e.Item).FieldName))
                        {
                            e.TotalValue = Convert.ToDouble(e.TotalValue) + Convert.ToDouble(e.FieldValue);
                            totNetBalance = Convert.ToDouble(e.TotalValue) + Convert.ToDouble(e.FieldValue);
                        }
                        if (gridTransactions.GetCellDisplayText(e.RowHandle, "CREDIT AMOUNT") == "BROK ACCOUNT" && ((SummaryItemBase)e.Item).FieldName == "CreditNetBalance" && !string.IsNullOrWhiteSpace(((SummaryItemBase)e.Item).FieldName))
                        {
                            e.TotalValue = Convert.ToDouble(e.TotalValue) + Convert.ToDouble(e.FieldValue);
                            totNCBalance = Convert.ToDouble(e.TotalValue) + Convert.ToDouble(e.FieldValue);
                        }
                    }
                    break;
                case DevExpress.Data.CustomSummaryProcess.Finalize:
                    e.TotalValueReady = true;
                    break;
            }
        }

        /// <summary>
        /// For the "ListSourceRowIndex1" column, rows are ordered by their index in the source
        /// list. Handled is set for every column, so the grid takes e.Result as it stands for any
        /// other column.
        /// </summary>
        private void gridTransactions_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column.FieldName == "ListSourceRowIndex1")
                e.Result = Comparer<Int32>.Default.Compare(e.ListSourceRowIndex1, e.ListSourceRowIndex2);
            e.Handled = true;
        }
        #endregion
        #endregion

        #region ACTION BUTTON FUNCTIONS
        #region BROWSE BUTTON
        /// <summary>
        /// Opens the browse tab; always reports success to the action control.
        /// </summary>
        private bool BrowseFunctionFrm()
        {
            TransactionBrowsePopup();
            return true;
        }

        /// <summary>
        /// Order matters: the SearchBox and popup columns exist before the query starts,
        /// IsBrowseLoading is set so the completion routes rows to the popup, the popup buttons
        /// stay disabled until data arrives, and tcClientCode keeps the current client so the
        /// completion can restore OOWNCODE.
        /// </summary>
        private void TransactionBrowsePopup()
        {
            browsePopup = new SearchBox();
            intFrmBrowseColumns();
            // Each browse adds a handler to its own new popup; Dispose detaches only the one on
            // the popup still referenced.
            frmNewBrowse.GridRowDoubleClicked += new BrowsePopup.RowDoubleClickEventHandler(frmNewBrowse_GridRowDoubleClicked);
            IsBrowseLoading = true;
            strBrowseTitle = BrowseTitle();
            if (FormType == FormTypeName.Transactions)
                frmNewBrowse.BrowseTableView.ReportCode = "TRNB";
            if (FormType == FormTypeName.BankingDER)
                frmNewBrowse.BrowseTableView.ReportCode = "BNKB";
            if (FormType == FormTypeName.Redeem)
                frmNewBrowse.BrowseTableView.ReportCode = "RDMB";
            if (FormType == FormTypeName.TransactionsDER)
                frmNewBrowse.BrowseTableView.ReportCode = "TDRB";
            DXTabItem dxTab = AddTabItem(frmNewBrowse, strBrowseTitle);
            frmNewBrowse.EnableButton(false);
            // Adopts the settlement control's criteria object itself, so the FormType written next
            // is also visible there.
            objNotPrfLossFilterCriteria = intellisettlementCodes.objNotPrfLossFilterCriteria;
            objNotPrfLossFilterCriteria.FormType = FormType;
            tcClientCode = objNotPrfLossFilterCriteria.OOWNCODE;
            CallTransactionForClient(IsBrowseClick: true, lZoomClick: false, _lbtrans: false);
        }

        /// <summary>
        /// Maps FormType to the browse tab title; a mode not listed keeps the previous
        /// strWindowTitle.
        /// </summary>
        private string BrowseTitle()
        {
            if (FormType == FormTypeName.Transactions)
                strWindowTitle = "Transactions";
            if (FormType == FormTypeName.BankingDER)
                strWindowTitle = "Banking";
            if (FormType == FormTypeName.Redeem)
                strWindowTitle = "Redeem";
            if (FormType == FormTypeName.TransactionsDER)
                strWindowTitle = "TransactionsDer";
            return strWindowTitle;
        }

        private void frmNewBrowse_GridRowDoubleClicked(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e)
        {
            if (FormType == FormTypeName.TransactionsDER)
            {
                var item = (GetClientBill)frmNewBrowse.GridControl.SelectedItem;
            }
            else
            {
                // In ledger modes a double-click with no selected row does nothing; otherwise a
                // detail tab opens using the shared criteria.
                var item = (TransactionEntity)frmNewBrowse.GridControl.SelectedItem;
                if (item != null)
                {
                    NotionalProfitLossDerScreen prfLossDer = new NotionalProfitLossDerScreen(item, objNotPrfLossFilterCriteria, objNotPrfLossFilterCriteria.FormType);
                    AddTabItem(prfLossDer, string.Format("{0} Detail", TitleHint));
                }
            }
        }

        /// <summary>
        /// Starts the data load for the current mode. Browse calls clear the code filter and show a
        /// loading panel; other calls need a client code and otherwise show "Select Client..." and
        /// return. Ledger modes query getTransactionsAsync with a mode number (1 Transactions, 2
        /// Redeem, 3 banking); derivative mode queries GetClientBillAsync. Results arrive in the
        /// matching completion handler.
        /// </summary>
        public void CallTransactionForClient(bool IsBrowseClick = false, bool lZoomClick = false, bool _lbtrans = false)
        {
            // The zoom and TRANS flags are stored first because IsinClause below and the
            // completion handlers read them.
            this.lZoomClick = lZoomClick;
            this.lbtrans = _lbtrans;
            bool _chkApplyTnxFilter = IsBrowseClick;

            intellisettlementCodes.EnableControls(false);
            _QueryDataProxy = ServiceProxy.GetQueryDataProxy();

            if (IsBrowseClick)
            {
                ShowTimer = true;
                // A browse lists every account: Transactions clears the client filter and banking
                // clears the bank filter; Redeem keeps both.
                if (FormType == FormTypeName.Transactions)
                {
                    _ClientFilter = string.Empty;
                    browsePopup.GridControl.ShowLoadingPanel = true;
                }
                else if (FormType == FormTypeName.BankingDER)
                {
                    _StrScripFilter = string.Empty;
                    browsePopup.GridControl.ShowLoadingPanel = true;
                }
            }
            else
            {
                // Only a null code stops the load; an empty string passes this test and is used as
                // the filter.
                if (objNotPrfLossFilterCriteria.OOWNCODE != null)
                {
                    if (FormType == FormTypeName.Transactions || FormType == FormTypeName.Redeem || FormType == FormTypeName.TransactionsDER)
                    {
                        _ClientFilter = objNotPrfLossFilterCriteria.OOWNCODE;
                    }
                    else if (FormType == FormTypeName.BankingDER)
                    {
                        _StrScripFilter = objNotPrfLossFilterCriteria.OOWNCODE;
                    }
                }
                else
                {
                    intellisettlementCodes.EnableControls(true);
                    ShowTimer = false;
                    MyMessageBox myMsg = MyMessageHelper.ShowMessage("Select Client...");
                    return;
                }
            }

            if (FormType == FormTypeName.Transactions)
            {
                // EntireAccounts is 1 during an Excel export, so the client filter is cleared and
                // every client's rows are fetched.
                if (objNotPrfLossFilterCriteria.EntireAccounts == 1)
                {
                    _ClientFilter = string.Empty;
                    _QueryDataProxy.getTransactionsAsync(1, _ClientFilter, _StrScripFilter, string.Empty, string.Empty, string.Empty, string.Empty,
                        IsinClause("CASH"), IsinClause("F&O"), objNotPrfLossFilterCriteria.StockExchangeCode,
                        objNotPrfLossFilterCriteria.tcStartclientcode, objNotPrfLossFilterCriteria.tcEndclientcode,
                        objNotPrfLossFilterCriteria.tcStartclientname, objNotPrfLossFilterCriteria.tcEndclientname, _chkApplyTnxFilter);
                    // The completion handler removes itself when it runs, so each call adds
                    // exactly one subscription for one result.
                    _QueryDataProxy.getTransactionsCompleted += new EventHandler<FenraTo.QueryDataProxy.getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
                }
                else
                {
                    _QueryDataProxy.getTransactionsAsync(1, _ClientFilter, _StrScripFilter, string.Empty, string.Empty, string.Empty, string.Empty,
                        IsinClause("CASH"), IsinClause("F&O"), objNotPrfLossFilterCriteria.StockExchangeCode,
                        objNotPrfLossFilterCriteria.tcStartclientcode, objNotPrfLossFilterCriteria.tcEndclientcode,
                        objNotPrfLossFilterCriteria.tcStartclientname, objNotPrfLossFilterCriteria.tcEndclientname, _chkApplyTnxFilter);
                    _QueryDataProxy.getTransactionsCompleted += new EventHandler<FenraTo.QueryDataProxy.getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
                }
            }
            else if (FormType == FormTypeName.Redeem)
            {
                // Redeem sends "SCRIP" and "RIGHTS" clauses in the positions that other modes use
                // for cash and F&O.
                _QueryDataProxy.getTransactionsAsync(2, _ClientFilter, _StrScripFilter, string.Empty, string.Empty, string.Empty, string.Empty,
                    IsinClause("SCRIP"), IsinClause("RIGHTS"), objNotPrfLossFilterCriteria.StockExchangeCode,
                    objNotPrfLossFilterCriteria.tcStartclientcode, objNotPrfLossFilterCriteria.tcEndclientcode,
                    objNotPrfLossFilterCriteria.tcStartclientname, objNotPrfLossFilterCriteria.tcEndclientname, _chkApplyTnxFilter);
                _QueryDataProxy.getTransactionsCompleted += new EventHandler<FenraTo.QueryDataProxy.getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
            }
            else if (FormType == FormTypeName.BankingDER)
            {
                _QueryDataProxy.getTransactionsAsync(3, _ClientFilter, _StrScripFilter, string.Empty, string.Empty, string.Empty, string.Empty,
                    IsinClause("CASH"), IsinClause("F&O"), objNotPrfLossFilterCriteria.StockExchangeCode,
                    objNotPrfLossFilterCriteria.tcStartclientcode, objNotPrfLossFilterCriteria.tcEndclientcode,
                    objNotPrfLossFilterCriteria.tcStartclientname, objNotPrfLossFilterCriteria.tcEndclientname, _chkApplyTnxFilter);
                _QueryDataProxy.getTransactionsCompleted += new EventHandler<FenraTo.QueryDataProxy.getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
            }
            else if (FormType == FormTypeName.TransactionsDER)
            {
                CultureInfo enGB = new CultureInfo("en-GB");
                // The bill query gets the same fixed arguments on every call; only the client
                // filter, the clauses, PAN, branch and the browse flag vary.
                tnExtrSett = tnLBillNoT = tnLBillNoF = tnOpbTr = 1;
                _StrScripFilter = tcIno = tcDno = tcSettTo = tcFromBillDate = tcDrCashString = string.Empty;
                tnFILTER = 9999999;
                tnFlt = tnRedeemDetail = 0;
                tcAddCol = false;
                int tnExchange = 1;
                // Formatting now as dd/MM/yyyy and parsing it back drops the time, e.g. 14:30
                // becomes 00:00 of the same day, so start and end are both today's date.
                DateTime tdStartDate = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy", enGB), "dd/MM/yyyy", enGB);
                DateTime tdEndDate = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy", enGB), "dd/MM/yyyy", enGB);
                objNotPrfLossFilterCriteria.StartDate = tdStartDate;
                objNotPrfLossFilterCriteria.EndDate = tdEndDate;
                ShowTimer = true;
                // The four clauses are stored on the criteria and passed from there, while
                // tcDrCashString itself goes to the service as an empty string.
                objNotPrfLossFilterCriteria.DrCashString = IsinClause("Dr/CASH");
                objNotPrfLossFilterCriteria.FoDString = IsinClause("FO Dr");
                objNotPrfLossFilterCriteria.CrCashString = IsinClause("Cr/CASH");
                objNotPrfLossFilterCriteria.FoCString = IsinClause("FO Cr");
                if (IsBrowseClick)
                {
                    _ClientFilter = string.Empty;
                    browsePopup.GridControl.ShowLoadingPanel = true;
                }
                else
                {
                    gridTransactions.ItemsSource = null;
                    if (objNotPrfLossFilterCriteria.OOWNCODE != null)
                    {
                        // After an export has set lEntireAcc, the use is recorded through
                        // OptionHistoryAsync and the flag is cleared.
                        if (lEntireAcc)
                        {
                            objClient = ServiceProxy.GetAuthenticationProxy();
                            objClient.OptionHistoryAsync("TransactionsClientwisePopup", "EntireClick", 513);
                            lEntireAcc = false;
                        }

                        if (!lEntireAcc)
                        {
                            // An export sets EntireAccounts to 1, which clears the client filter
                            // so all clients are fetched; otherwise only the selected client is.
                            if (objNotPrfLossFilterCriteria.EntireAccounts == 1)
                                _ClientFilter = string.Empty;
                            else
                                _ClientFilter = objNotPrfLossFilterCriteria.OOWNCODE;
                        }
                    }
                    else
                    {
                        MyMessageHelper.ShowMessage("Select Client...");
                        return;
                    }
                }
                _MainReportProxy = ServiceProxy.GetMainReportProxy();
                // PAN and branch come straight from the settlement control, and IsBrowseClick is
                // passed on to the service as the last argument.
                _MainReportProxy.GetClientBillAsync(tnOpbTr, tcDrCashString, tnLBillNoF, tcFromBillDate, tnLBillNoT, tnFILTER, tnRedeemDetail, tnExtrSett, tnFlt, _ClientFilter, tcSettTo, tcDno, tcIno, tcAddCol, objNotPrfLossFilterCriteria.DrCashString, objNotPrfLossFilterCriteria.FoDString, objNotPrfLossFilterCriteria.CrCashString, objNotPrfLossFilterCriteria.FoCString, tnExchange, tdStartDate, tdEndDate, intellisettlementCodes.tcPANNumber, intellisettlementCodes.tcBranchCode, IsBrowseClick);
                _MainReportProxy.GetClientBillCompleted += new EventHandler<FenraTo.MainReportProxy.GetClientBillCompletedEventArgs>(_MainReportProxy_GetClientBillCompleted);
            }
        }
        #endregion

        #region REFRESH BUTTON
        /// <summary>
        /// Reloads for the current criteria; always reports success to the action control.
        /// </summary>
        private bool RefreshFunction()
        {
            CallTransaction();
            return true;
        }

        /// <summary>
        /// Skipped while ChkZoom.ChkZoomCalled is set. Otherwise it adopts the settlement control's
        /// criteria, resets EntireAccounts to 0 so the result fills the grid instead of being
        /// exported, and loads with default flags (not browse, not zoom, no TRANS prefixes).
        /// </summary>
        private void CallTransaction()
        {
            if (!ChkZoom.ChkZoomCalled)
            {
                if (!ShowTimer)
                    ShowTimer = true;

                objNotPrfLossFilterCriteria = intellisettlementCodes.objNotPrfLossFilterCriteria;
                objNotPrfLossFilterCriteria.FormType = FormType;
                objNotPrfLossFilterCriteria.EntireAccounts = 0;

                CallTransactionForClient();
            }
        }
        #endregion

        #region PRINT BUTTON
        private bool PrintFunction()
        {
            frmPrint();
            return true;
        }

        /// <summary>
        /// Opens the print dialog modally. The file name depends on derivative mode, zoom screens
        /// pass true to the print content, and the options set here go both to the print criteria
        /// and to this screen's criteria.
        /// </summary>
        private void frmPrint()
        {
            string FileName = "TransactionClientWise";
            if (FormType == FormTypeName.TransactionsDER)
                FileName = "TransactionClientwiseDer";
            if (lZoomClick)
                frmTransPrint = new NotionalProfitLossClientFile(this, true);
            else
            {
                frmTransPrint = new NotionalProfitLossClientFile(this, false);
                frmTransPrint._objNotionalPrfLossFilterCriteria.SortingBy = (intellisettlementCodes.cmbBoxSelect.SelectedItem as FinancialSorting).SortingBy;
            }

            // The print content now shares the settlement control's criteria object, so FileName
            // and NoOfCopies below are also written there.
            frmTransPrint._objNotionalPrfLossFilterCriteria = intellisettlementCodes.objNotPrfLossFilterCriteria;

            // A zoomed screen prints the client in the combo, with clauses built under the current
            // lbtrans setting.
            if (lZoomClick)
            {
                frmTransPrint._objNotionalPrfLossFilterCriteria.OOWNCODE = intellisettlementCodes.tcClientcodeComboBoxEdit.Text;
                frmTransPrint._objNotionalPrfLossFilterCriteria.CashString = IsinClause("CASH");
                frmTransPrint._objNotionalPrfLossFilterCriteria.FoString = IsinClause("F&O");
            }

            frmTransPrint._objNotionalPrfLossFilterCriteria.FileName = FileName;
            frmTransPrint._objNotionalPrfLossFilterCriteria.NoOfCopies = 1;
            objNotPrfLossFilterCriteria.FileName = FileName;
            objNotPrfLossFilterCriteria.ReportType = "PDF";
            // The PDF report type, client list selection and page skip are set on this screen's
            // criteria, not on the print content's.
            objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;
            objNotPrfLossFilterCriteria.PageSkipPerClient = 0;
            dxTransPrint = new MyDxWindow();
            dxTransPrint.Top = dxTransPrint.Left = 0;
            dxTransPrint.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            dxTransPrint.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            dxTransPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dxTransPrint.ResizeMode = ResizeMode.NoResize;
            dxTransPrint.SizeToContent = SizeToContent.WidthAndHeight;

            if (FormType == FormTypeName.Transactions)
                strWindowTitle = "Transactions";
            if (FormType == FormTypeName.BankingDER)
                strWindowTitle = "Banking";
            if (FormType == FormTypeName.Redeem)
                strWindowTitle = "Redeem";
            if (FormType == FormTypeName.TransactionsDER)
                strWindowTitle = "TransactionsDer";
            dxTransPrint.Title = strWindowTitle;
            dxTransPrint._CurrMyButton = frmTransPrint.printbtn;
            dxTransPrint.Content = frmTransPrint;
            dxTransPrint.Closed += new EventHandler(dxTransPrint_Closed);
            // ShowDialog blocks until the window closes; the Closed handler then clears
            // dxTransPrint.
            var result = dxTransPrint.ShowDialog();
        }

        void dxTransPrint_Closed(object sender, EventArgs e)
        {
            dxTransPrint = null;
        }
        #endregion

        #region EXPORT TO EXCEL BUTTON
        /// <summary>
        /// Starts the export path; always reports success to the action control.
        /// </summary>
        private bool ExportToExcelFunction()
        {
            ClientViewExportTOExcel(gridTransactions, true);
            return true;
        }

        /// <summary>
        /// Exporting reuses the load path: lEntireAcc and EntireAccounts = 1 make the next query
        /// fetch all clients, and the completion handler sees EntireAccounts = 1 and exports
        /// instead of filling the grid. EntireAccounts stays 1 until Refresh or the OK button
        /// resets it.
        /// </summary>
        private void ClientViewExportTOExcel(GridControl ExportGrid, bool ReportTypeColumn = true)
        {
            if (!ShowTimer)
                ShowTimer = true;
            lEntireAcc = true;
            objNotPrfLossFilterCriteria.EntireAccounts = 1;
            CallTransactionForClient(false, lZoomClick, false);
        }
        #endregion

        #region EMAIL BUTTON
        private bool EMailFunction()
        {
            ExportTransactionRptService();
            return true;
        }

        /// <summary>
        /// Asks the report service to produce the report file for the current criteria; derivative
        /// mode uses the client-bill export and the other modes the transaction export. Only
        /// exceptions raised while starting the call reach the catch, which logs them and stops the
        /// timer.
        /// </summary>
        private void ExportTransactionRptService()
        {
            try
            {
                ShowTimer = true;
                _ReportProxy = ServiceProxy.GetReportDataProxy();
                objNotPrfLossFilterCriteria.OptionParam = "ExportTransactionRpt";
                if (FormType == FormTypeName.TransactionsDER)
                {
                    _ReportProxy.ExportClientBillRptAsync(objNotPrfLossFilterCriteria);
                    _ReportProxy.ExportClientBillRptCompleted += new EventHandler<FenraTo.ReportDataProxy.ExportClientBillRptCompletedEventArgs>(_ReportProxy_ExportClientBillRptCompleted);
                }
                else
                {
                    _ReportProxy.ExporttransactionRptAsync(objNotPrfLossFilterCriteria);
                    _ReportProxy.ExporttransactionRptCompleted += new EventHandler<FenraTo.ReportDataProxy.ExporttransactionRptCompletedEventArgs>(_ReportProxy_ExporttransactionRptCompleted);
                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Once the client-bill report file is ready, opens the e-mail options dialog with it
        /// attached. The recipients come from the first entry of listClients, so an empty list
        /// throws at that index; an empty address becomes null.
        /// </summary>
        void _ReportProxy_ExportClientBillRptCompleted(object sender, FenraTo.ReportDataProxy.ExportClientBillRptCompletedEventArgs e)
        {
            _ReportProxy.ExportClientBillRptCompleted -= new EventHandler<FenraTo.ReportDataProxy.ExportClientBillRptCompletedEventArgs>(_ReportProxy_ExportClientBillRptCompleted);
            ShowTimer = false;

            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                EmailParameter Email = new EmailParameter();
                Email.AttachmentPath = e.Result;
                Email.Subject = string.Format("TRANSACTION CLIENT WISE FOR ACCOUNT {0}", objNotPrfLossFilterCriteria.OOWNCODE);
                Email.ToAddress = intellisettlementCodes.listClients[0].TOMailAddress != string.Empty ? intellisettlementCodes.listClients[0].TOMailAddress : null;
                Email.CcAddress = intellisettlementCodes.listClients[0].CCMailAddress != string.Empty ? intellisettlementCodes.listClients[0].CCMailAddress : null;
                Email.BccAddress = intellisettlementCodes.listClients[0].BCCMailAddress != string.Empty ? intellisettlementCodes.listClients[0].BCCMailAddress : null;
                MyDxWindow dxEmailWindow = new MyDxWindow();
                dxEmailWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                dxEmailWindow.ResizeMode = ResizeMode.NoResize;
                dxEmailWindow.SizeToContent = SizeToContent.WidthAndHeight;
                dxEmailWindow.VerticalAlignment = VerticalAlignment.Center;
                dxEmailWindow.HorizontalAlignment = HorizontalAlignment.Center;
                dxEmailWindow.Title = "Options";
                SendEmailOptions objEmailOptions = new SendEmailOptions(Email, dxEmailWindow);
                dxEmailWindow.Content = objEmailOptions;
                dxEmailWindow._CurrActionControl = objEmailOptions.ActionControl;

                var result = dxEmailWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Receives ledger rows. The list is reset first, so a failed call leaves an empty list;
        /// after decompressing, the rows go to the browse popup if a browse is pending, otherwise
        /// to the grid (EntireAccounts 0) or to an Excel export with two extra client columns
        /// (EntireAccounts 1).
        /// </summary>
        private void _QueryDataProxy_getTransactionsCompleted(object sender, FenraTo.QueryDataProxy.getTransactionsCompletedEventArgs e)
        {
            _QueryDataProxy.getTransactionsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);

            ShowTimer = false;
            _listTransactionEntity = new List<TransactionEntity>();
            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                dgvTransactions.ClientCode = objNotPrfLossFilterCriteria.OOWNCODE;
                dgvTransactions.ClientName = objNotPrfLossFilterCriteria.FIBSACCT;
                DeCompressor.Decompress(e.Result, out _listTransactionEntity);
            }

            if (IsBrowseLoading)
            {
                intellisettlementCodes.EnableControls(true);
                ShowTimer = false;
                frmNewBrowse.GridControl.ItemsSource = _listTransactionEntity;
                frmNewBrowse.EnableButton(true);
                IsBrowseLoading = false;

                // A browse may leave the client code blank, so the code saved in tcClientCode
                // before the browse is put back.
                if (string.IsNullOrWhiteSpace(objNotPrfLossFilterCriteria.OOWNCODE))
                    objNotPrfLossFilterCriteria.OOWNCODE = tcClientCode;
            }
            else
            {
                if (objNotPrfLossFilterCriteria.EntireAccounts == 0)
                {
                    // In zoom mode the inputs stay locked and only REFRESH is re-enabled.
                    if (lZoomClick)
                        intellisettlementCodes.ActionControl.EnableButton(ActionButtonType.REFRESH, true);
                    else
                        intellisettlementCodes.EnableControls(true);

                    gridTransactions.ItemsSource = _listTransactionEntity.OrderBy(itm => itm.ClientName);
                    // A separate sorted copy is kept so the export callback can rebind the grid to
                    // these rows later.
                    _listTransactionHistEntity = new List<TransactionEntity>(_listTransactionEntity.OrderBy(itm => itm.ClientName));
                }
                else if (objNotPrfLossFilterCriteria.EntireAccounts == 1)
                {
                    objClient = ServiceProxy.GetAuthenticationProxy();
                    // Records the export option use with the service; the numeric argument is
                    // passed through as given.
                    objClient.OptionHistoryAsync("Transactions", "ExportToExcel", 214);

                    GridControl ExportGrid = gridTransactions;
                    // The two columns are added only for the export and removed again in the
                    // callback, so the grid returns to its normal layout.
                    GridColumn colClientCode = new GridColumn() { FieldName = "ClientCode", Header = "CLIENT CODE", Width = 100, Visible = true };
                    GridColumn colClientName = new GridColumn() { FieldName = "ClientName", Header = "CLIENT NAME", Width = 100, Visible = true };

                    _listTransactionEntity = _listTransactionEntity.OrderBy(itm => itm.ClientName).ThenBy(itm => itm.ClientCode).ToList();

                    ExportGrid.Columns.Insert(0, colClientCode);
                    ExportGrid.Columns.Insert(1, colClientName);
                    ExportGrid.ItemsSource = _listTransactionEntity;

                    string strTitle = string.Empty;

                    // The title follows the pattern "TRANSACTIONS : <financial year> TILL DATE
                    // WITH CASH AND F&O TRANSACTIONS AS ON dd/MM/yyyy" plus the segment list; any
                    // mode other than Transactions or Redeem gets the BANKING wording.
                    if (FormType == FormTypeName.Transactions)
                        strTitle = string.Format("TRANSACTIONS : {0} TILL DATE WITH CASH AND F&O TRANSACTIONS", CurrentCompany.FinancialYear);
                    else if (FormType == FormTypeName.Redeem)
                        strTitle = string.Format("REDEEM : {0} TILL DATE WITH SHARES AND RIGHTS TRANSACTIONS", CurrentCompany.FinancialYear);
                    else
                        strTitle = string.Format("BANKING : {0} TILL DATE CASH, F&O AND DEPOSITORY TRANSACTIONS", CurrentCompany.FinancialYear);
                    strTitle += string.Format(" AS ON {0}", objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy"));

                    string strFilterHeader = "Exchange Segment :";
                    // Only segments with NSelect set are listed, each as " EXCHCODE - GROUPNAME -
                    // VALLAN" after "Exchange Segment :".
                    List<SettlementMasterEntity> ObjExchangeFilter = intellisettlementCodes._listSettlementEntity.Where(u => u.NSelect.Equals(true)).ToList();
                    foreach (SettlementMasterEntity item in ObjExchangeFilter)
                    {
                        strFilterHeader += string.Format(" {0} - {1} - {2}",
                                       item.EXCHCODE,
                                       item.GROUPNAME,
                                       item.VALLAN);
                    }
                    strTitle += strFilterHeader;

                    intellisettlementCodes.EnableControls(true);
                    // ExportDataGrid receives a delegate that stops the timer, rebinds the grid to
                    // the pre-export rows and removes the two temporary columns.
                    string strmailTitle = ExportToExcel.ExportDataGrid(ExportGrid, "TRANSACTIONS", "TRANSACTIONS", strTitle, BriroRex.User._Current.CompanyName, "", "", AppResources.XLVersion, 0, new Action(delegate
                    {
                        ShowTimer = false;
                        gridTransactions.ItemsSource = _listTransactionHistEntity;
                        ExportGrid.Columns.Remove(colClientName);
                        ExportGrid.Columns.Remove(colClientCode);
                    }));
                }
            }
        }

        /// <summary>
        /// Once the transaction report file is ready, opens the e-mail options dialog with it
        /// attached, using a subject chosen by mode; recipients come from the first client exactly
        /// as in the client-bill handler.
        /// </summary>
        void _ReportProxy_ExporttransactionRptCompleted(object sender, FenraTo.ReportDataProxy.ExporttransactionRptCompletedEventArgs e)
        {
            _ReportProxy.ExporttransactionRptCompleted -= new EventHandler<FenraTo.ReportDataProxy.ExporttransactionRptCompletedEventArgs>(_ReportProxy_ExporttransactionRptCompleted);
            ShowTimer = false;

            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                EmailParameter Email = new EmailParameter();
                Email.AttachmentPath = e.Result;
                if (FormType == FormTypeName.Transactions)
                    Email.Subject = string.Format("TRANSACTION CLIENT WISE FOR ACCOUNT {0}", objNotPrfLossFilterCriteria.OOWNCODE);
                else if (FormType == FormTypeName.Redeem)
                    Email.Subject = string.Format("REDEEM CLIENT WISE FOR ACCOUNT {0}", objNotPrfLossFilterCriteria.OOWNCODE);
                else if (FormType == FormTypeName.BankingDER)
                    Email.Subject = string.Format("BANKING DER CLIENT WISE FOR ACCOUNT {0}", objNotPrfLossFilterCriteria.OOWNCODE);
                Email.ToAddress = intellisettlementCodes.listClients[0].TOMailAddress != string.Empty ? intellisettlementCodes.listClients[0].TOMailAddress : null;
                Email.CcAddress = intellisettlementCodes.listClients[0].CCMailAddress != string.Empty ? intellisettlementCodes.listClients[0].CCMailAddress : null;
                Email.BccAddress = intellisettlementCodes.listClients[0].BCCMailAddress != string.Empty ? intellisettlementCodes.listClients[0].BCCMailAddress : null;
                MyDxWindow dxEmailWindow = new MyDxWindow();
                dxEmailWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                dxEmailWindow.ResizeMode = ResizeMode.NoResize;
                dxEmailWindow.SizeToContent = SizeToContent.WidthAndHeight;
                dxEmailWindow.VerticalAlignment = VerticalAlignment.Center;
                dxEmailWindow.HorizontalAlignment = HorizontalAlignment.Center;
                dxEmailWindow.Title = "Options";
                SendEmailOptions objEmailOptions = new SendEmailOptions(Email, dxEmailWindow);
                dxEmailWindow.Content = objEmailOptions;
                dxEmailWindow._CurrActionControl = objEmailOptions.ActionControl;

                var result = dxEmailWindow.ShowDialog();
            }
            ShowTimer = false;
        }

        /// <summary>
        /// Binds zoom bill rows when both the error check and decompression succeed; a pending
        /// browse also gets them, ordered by CSCRIPNAME. Dispose detaches this handler together
        /// with the other bill handlers.
        /// </summary>
        private void _MainReportProxy_getoleBilldisplayCompleted(object sender, FenraTo.MainReportProxy.getoleBilldisplayCompletedEventArgs e)
        {
            _MainReportProxy.getoleBilldisplayCompleted -= new EventHandler<FenraTo.MainReportProxy.getoleBilldisplayCompletedEventArgs>(_MainReportProxy_getoleBilldisplayCompleted);
            List<modClientBillZoom> ListTransactionEntity = new List<modClientBillZoom>();
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Decompress(e.Result, out ListTransactionEntity, true))
            {
                intellisettlementCodes.EnableControls(true);

                LoadControls(true);
                if (ListTransactionEntity != null)
                {
                    gridTransactions.ItemsSource = ListTransactionEntity;
                    gridTransactions.Focus();
                }
                if (IsBrowseLoading)
                {
                    intellisettlementCodes.EnableControls(true);
                    ShowTimer = false;
                    frmNewBrowse.GridControl.ItemsSource = ListTransactionEntity.OrderBy(itm => itm.CSCRIPNAME);
                    IsBrowseLoading = false;
                }
            }
        }

        /// <summary>
        /// Receives derivative client-balance rows. It re-enables the inputs and, unless zooming,
        /// the action buttons before checking the result; rows then go to the browse popup, the
        /// grid (EntireAccounts 0) or an export (EntireAccounts 1). This path records no option
        /// use, since CallTransactionForClient already does that via lEntireAcc.
        /// </summary>
        private void _MainReportProxy_GetClientBillCompleted(object sender, FenraTo.MainReportProxy.GetClientBillCompletedEventArgs e)
        {
            _MainReportProxy.GetClientBillCompleted -= new EventHandler<FenraTo.MainReportProxy.GetClientBillCompletedEventArgs>(_MainReportProxy_GetClientBillCompleted);
            intellisettlementCodes.EnableControls(true);
            intellisettlementCodes.MyButtonControl.IsEnabled = true;
            if (!lZoomClick)
                LoadControls(true);
            _listGetClientBillEntity = new List<GetClientBill>();
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(e.Error) && DeCompressor.Decompress(e.Result, out this._listGetClientBillEntity))
            {
                if (DeCompressor.ErrorHandle(this, e.Error))
                {
                    intellisettlementCodes.EnableControls(true);
                    dgvTransactions.ClientCode = objNotPrfLossFilterCriteria.OOWNCODE;
                    dgvTransactions.ClientName = objNotPrfLossFilterCriteria.FIBSACCT;
                    DeCompressor.Decompress(e.Result, out _listGetClientBillEntity);
                }

                if (IsBrowseLoading)
                {
                    // A browse result is bound unsorted and the loading panel turned on at the
                    // start of the query is switched off.
                    frmNewBrowse.GridControl.ItemsSource = _listGetClientBillEntity;
                    frmNewBrowse.GridControl.ShowLoadingPanel = false;
                    IsBrowseLoading = false;
                }
                else
                {
                    if (objNotPrfLossFilterCriteria.EntireAccounts == 0)
                    {
                        intellisettlementCodes.EnableControls(true);
                        // Grid rows are ordered by client name, and the same order is kept as the
                        // copy restored after an export.
                        gridTransactions.ItemsSource = _listGetClientBillEntity.OrderBy(itm => itm.CCLIENTNAME);
                        _listGetClientBillHistEntity = new List<GetClientBill>(_listGetClientBillEntity.OrderBy(itm => itm.CCLIENTNAME));
                    }
                    else if (objNotPrfLossFilterCriteria.EntireAccounts == 1)
                    {
                        GridControl ExportGrid = gridTransactions;
                        // Same temporary-column export as the ledger handler, but bound to the
                        // CCLIENTCODE and CCLIENTNAME fields of the bill rows.
                        GridColumn colClientCode = new GridColumn() { FieldName = "CCLIENTCODE", Header = "CLIENT CODE", Width = 100, Visible = true };
                        GridColumn colClientName = new GridColumn() { FieldName = "CCLIENTNAME", Header = "CLIENT NAME", Width = 100, Visible = true };

                        _listGetClientBillEntity = _listGetClientBillEntity.OrderBy(itm => itm.CCLIENTNAME).ThenBy(itm => itm.CCLIENTCODE).ToList();

                        ExportGrid.Columns.Insert(0, colClientCode);
                        ExportGrid.Columns.Insert(1, colClientName);
                        ExportGrid.ItemsSource = _listGetClientBillEntity;

                        string strTitle = string.Empty;

                        strTitle = string.Format("CASH CLIENT BALANCE\t{0}", CurrentCompany.FinancialYear);

                        // An unset TransactionDate formats as "01/01/0001" (DateTime.MinValue); in
                        // that case the date editor's text is used with " As On " removed.
                        strTitle += string.Format(" AS ON {0}", objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy") != "01/01/0001" ? objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy") : intellisettlementCodes.dtFrmDateEditor.Text.Replace(" As On ", ""));

                        string strFilterHeader = "Exchange Segment :";
                        List<SettlementMasterEntity> ObjExchangeFilter = intellisettlementCodes._listSettlementEntity.Where(u => u.NSelect.Equals(true)).ToList();
                        foreach (SettlementMasterEntity item in ObjExchangeFilter)
                        {
                            strFilterHeader += string.Format(" {0} - {1} - {2}",
                                           item.EXCHCODE,
                                           item.GROUPNAME,
                                           item.VALLAN);
                        }
                        strTitle += strFilterHeader;

                        // The callback restores the pre-export bill rows and removes the two
                        // temporary columns.
                        string strmailTitle = ExportToExcel.ExportDataGrid(ExportGrid, "CLIENT_BALANCE", "CLIENT_BALANCE", strTitle, BriroRex.User._Current.CompanyName, "", "", AppResources.XLVersion, 0, new Action(delegate
                        {
                            ShowTimer = false;
                            gridTransactions.ItemsSource = _listGetClientBillHistEntity;
                            ExportGrid.Columns.Remove(colClientName);
                            ExportGrid.Columns.Remove(colClientCode);
                        }));
                    }
                }
            }
        }
        #endregion

        #region SHORTCUTKEY INFO BUTTON
        /// <summary>
        /// Shows the shortcut key panel; always reports success.
        /// </summary>
        private bool ShortcutButtonInfoFunction()
        {
            ShowShortcutKeys();
            return true;
        }

        private void ShowShortcutKeys()
        {
            ShowShortcutKeyInfo = true;
        }
        #endregion

        #region BACKSTAGE INFO BUTTON
        /// <summary>
        /// Passes the backstage button press to the settlement control's info handler.
        /// </summary>
        private bool BackStageButtonInfoFunction()
        {
            intellisettlementCodes.ButtonInfo_Click();
            return true;
        }
        #endregion
        #endregion

        #region EVENTS

        #region USER CONTROL EVENTS
        /// <summary>
        /// Returns the window title for the mode and renames the first tab of TabControl, which
        /// must exist and be a DXTabItem for the cast to succeed.
        /// </summary>
        public string GetTitle()
        {
            strWindowTitle = string.Empty;
            if (FormType == FormTypeName.Transactions)
            {
                strWindowTitle = "Transactions";
                ((DXTabItem)(this.TabControl).Items[0]).Header = "Client Wise Transactions Report";
            }
            else if (FormType == FormTypeName.BankingDER)
            {
                strWindowTitle = "Banking";
                ((DXTabItem)(this.TabControl).Items[0]).Header = "Client Wise Banking Report";
            }
            else if (FormType == FormTypeName.Redeem)
            {
                strWindowTitle = "Redeem";
                ((DXTabItem)(this.TabControl).Items[0]).Header = "Client Wise Banking Report";
            }
            if (FormType == FormTypeName.TransactionsDER)
            {
                strWindowTitle = "TransactionsDer";
                ((DXTabItem)(this.TabControl).Items[0]).Header = "Client Wise Transactions Derivative Report";
            }
            return strWindowTitle;
        }

        /// <summary>
        /// The date editor inside the settlement control takes focus by default.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return this.intellisettlementCodes.dtFrmDateEditor; }
        }
        #endregion

        #region IDISPOSABLE MEMBERS
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Releases the screen: lists and criteria are dropped, event handlers detached,
            // proxies aborted, grid, resources and layout groups cleared, and the settlement
            // control and grid view fields set to null. The instance cannot load or display data
            // after this.
            _listTransactionEntity = null;
            _listGetClientBillEntity = null;
            _listGetClientBillDerEntity = null;
            _listTransactionHistEntity = null;
            _listGetClientBillHistEntity = null;
            objNotPrfLossFilterCriteria = null;

            if (frmTransPrint != null)
            {
                frmTransPrint.Dispose();
                frmTransPrint = null;
            }

            if (browsePopup != null)
                browsePopup = null;

            if (frmNewBrowse != null)
            {
                frmNewBrowse.GridRowDoubleClicked -= new BrowsePopup.RowDoubleClickEventHandler(frmNewBrowse_GridRowDoubleClicked);
                frmNewBrowse = null;
            }

            if (_QueryDataProxy != null)
            {
                // The handler is detached before Abort so this screen's handler is no longer
                // attached to the proxy when the call is aborted.
                _QueryDataProxy.getTransactionsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
                _QueryDataProxy.Abort();
                _QueryDataProxy = null;
            }

            if (_ReportProxy != null)
            {
                _ReportProxy.ExportClientBillRptCompleted -= new EventHandler<FenraTo.ReportDataProxy.ExportClientBillRptCompletedEventArgs>(_ReportProxy_ExportClientBillRptCompleted);
                _ReportProxy.ExporttransactionRptCompleted -= new EventHandler<FenraTo.ReportDataProxy.ExporttransactionRptCompletedEventArgs>(_ReportProxy_ExporttransactionRptCompleted);
                _ReportProxy.Abort();
                _ReportProxy = null;
            }

            if (_MainReportProxy != null)
            {
                // Both bill completion handlers are detached here, whichever one was attached.
                _MainReportProxy.getoleBilldisplayCompleted -= new EventHandler<FenraTo.MainReportProxy.getoleBilldisplayCompletedEventArgs>(_MainReportProxy_getoleBilldisplayCompleted);
                _MainReportProxy.GetClientBillCompleted -= new EventHandler<FenraTo.MainReportProxy.GetClientBillCompletedEventArgs>(_MainReportProxy_GetClientBillCompleted);
                _MainReportProxy.Abort();
                _MainReportProxy = null;
            }

            if (dxTransPrint != null)
            {
                // Only the Closed handler is detached; the print window itself is not closed here.
                dxTransPrint.Closed -= new EventHandler(dxTransPrint_Closed);
                dxTransPrint = null;
            }

            if (objClient != null)
            {
                objClient.Abort();
                objClient = null;
            }

            tcClientCode = null;
            strBrowseTitle =
            tcIno =
            tcDno =
            tcSettTo =
            tcFromBillDate =
            tcDrCashString =
            _StrScripFilter =
            _ClientFilter =
            strWindowTitle =
            _InClause =
            strGridExportWidths =
            strGridAlignments =
            strGridFormats =
            strGridWidths =
            strGridCaptions =
            strGridFields = null;

            tnLBillNoT =
            tnRedeemDetail =
            tnOpbTr =
            _LeftHead =
            tnLBillNoF =
            tnFILTER =
            tnFlt =
            tnExtrSett = 0;

            // Detaches the key and grid handlers and clears the summaries before the grid
            // reference is dropped.
            this.KeyUp -= new KeyEventHandler(Form_Keydown);
            _FavLst.Clear();
            _FavLst = null;
            totNetBalance = totNCBalance = 0.0;
            this.gridTransactions.KeyUp -= new KeyEventHandler(gridTransactions_KeyUp);
            gridTransactions.CustomColumnSort -= new CustomColumnSortEventHandler(gridTransactions_CustomColumnSort);
            gridTransactions.CustomSummary -= new DevExpress.Data.CustomSummaryEventHandler(gridTransactions_CustomSummary);
            this.gridTransactions.TotalSummary.Clear();
            this.gridTransactions.ItemsSource = null;
            gridTransactions.Columns.Clear();
            this.gridTransactions = null;

            // Each template resource is set to null before the dictionary is cleared and released.
            this.Resources["CaptionControl"] = null;
            this.Resources["DocDateTemplateControl"] = null;
            this.Resources["NumWideRangeEditor"] = null;
            this.Resources["BalControlTemplate"] = null;
            this.Resources["ClosingBalanceEditor"] = null;
            this.Resources["DocDateEditorForcestring"] = null;
            this.Resources["TableControlTemplate"] = null;
            this.Resources["AmountTemplateControl"] = null;
            this.Resources["NarrationTemplateControl"] = null;
            this.Resources.Clear();
            this.Resources = null;

            FormClientWise1.Children.Clear();
            FormClientWise2.Children.Clear();
            this.FormClientWise1 = null;
            this.FormClientWise2 = null;

            // The settlement control's handlers are detached before its field is cleared, so it no
            // longer calls back into this screen.
            intellisettlementCodes.AccChangedEvent -= new SettlementWiseCodes.LookUpEditHandler(cntrlSettlementWiseCodes_AccChangedEvent);
            intellisettlementCodes.ButtonOkClick -= new SettlementWiseCodes.OkClick(intellisettlementCodes_ButtonOkClick);
            intellisettlementCodes = null;

            dgvTransactions.RowDoubleClick -= new RowDoubleClickEventHandler(dgvTransactions_RowDoubleClick);
            dgvTransactions = null;

            this.DataContext = null;
            base.Content = null;
        }
        #endregion
        #region SEND MAIL INTERFACE MEMBERS ADDITIONAL METHOD

        /// <summary>
        /// This screen supplies no backstage control; callers get null.
        /// </summary>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        /// <summary>
        /// No CRUD control is provided; callers get null.
        /// </summary>
        public Operations GetCRUDControl()
        {
            return null;
        }

        public void IntializeCRUD()
        {
        }

        /// <summary>
        /// No Excel parameters are provided; the export builds its own title and layout in the
        /// completion handlers.
        /// </summary>
        public object GetExcelParameters()
        {
            return null;
        }
        #endregion
        #endregion
    }
}
