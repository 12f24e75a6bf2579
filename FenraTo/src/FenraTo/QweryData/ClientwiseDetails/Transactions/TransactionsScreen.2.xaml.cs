/*
 * Transaction book screen serving four report modes picked by a form-type code: client-wise,
 * stock-exchange-wise and scrip-wise transactions, and client bills. The constructors fix the
 * mode, build the grid columns from parallel pipe-separated lists and bind the navigation buttons.
 * Each button handler sets shared state (IsBrowseClick, lIsZoom, IsExcelClick, the criteria's
 * EntireAccounts) and then calls CallTransactionForClient. That method builds filter clauses with
 * PrepareExchangeOption and starts an asynchronous query or client-bill call. The completion
 * handler detaches itself and, by those flags, fills the main grid, fills a browse popup or
 * exports to Excel; row double-click and F9 open drill-down tabs.
 */
using FenraTo.Common;
using FenraTo.MainReportProxy;
using FenraTo.QueryDataProxy;
using FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss;
using FenraTo.ReportDataProxy;
using FenraTo.AuthenticationProxy;
using AppControls;
using DevExpress.Data;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FenraTo.QweryData.ClientwiseDetails.Transactions
{
    public partial class TransactionsScreen : BaseControl, IBaseControl
    {
        /// <summary>
        /// Rows decoded from the latest getTransactions reply. Every completion and every account
        /// change replaces it with a new list, so a reference taken earlier keeps the older rows.
        /// </summary>
        protected internal List<TransactionEntity> _listTransactionEntity;
        /// <summary>
        /// Client-bill rows from the latest GetClientBill reply; null until the first reply
        /// arrives, and cleared again in Dispose.
        /// </summary>
        protected internal List<GetClientBill> _listGetClientBillEntity = null;
        protected internal List<NotionalProfitLossDerEntity> _listGetClientBillDerEntity = null;
        /// <summary>
        /// Name-sorted copy of the last transaction load shown on screen. The Excel export callback
        /// rebinds the grid to it, so after an all-accounts export the user gets back the rows they
        /// had before.
        /// </summary>
        private List<TransactionEntity> _TransactionDetails;
        /// <summary>
        /// Client-bill counterpart of _TransactionDetails: the sorted rows of the last on-screen
        /// bill load, rebound after an Excel export.
        /// </summary>
        private List<GetClientBill> _ClientBill;
        /// <summary>
        /// Print options control built by PrintClicked and hosted in dxTransPrint; disposed in
        /// Dispose.
        /// </summary>
        private NotionalProfitLossClientFile objNotionalProfitLossClientFile = null;
        /// <summary>
        /// Criteria for the current request. The first constructor creates its own object, but
        /// Browse and Refresh replace it with the filter control's object, after which writes here
        /// change what the filter control holds as well.
        /// </summary>
        protected internal NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria;
        /// <summary>
        /// Filter passed in by the zoom constructor; when present it fills the account code, name
        /// and sorting boxes, which are then locked.
        /// </summary>
        private FinancialGridFilter _objFilterOfGrid = null;
        private FinanceFilterCriteria _objFilterCriteria = null;

        /// <summary>
        /// Browse popup; BrowseClicked creates a new one each time and subscribes its row
        /// double-click, which Dispose removes.
        /// </summary>
        private BrowsePopup frmNewBrowse = null;

        /// <summary>
        /// True from BrowseClicked until the reply arrives. Completion handlers read it to send
        /// rows to the popup instead of the main grid, then clear it, so it must be set before the
        /// request starts.
        /// </summary>
        private bool IsBrowseClick = false;

        /// <summary>
        /// Service clients created per request. Each request subscribes a completion handler that
        /// removes itself when it runs; Dispose removes the handlers again and aborts the clients.
        /// </summary>
        private QueryDataServiceClient _QueryDataProxy = null;
        private ReportDataServiceClient _ReportProxy = null;
        private MainReportServiceClient _MainReportProxy = null;
        private AuthenticationServiceClient _Proxyauthentctn = null;

        /// <summary>
        /// Shortcut rows shown in the shortcut help grid; filled once by ShortCutBind and emptied
        /// in Dispose.
        /// </summary>
        private List<tbllds> lstShortcutInfo = new List<tbllds>();
        public MyDxWindow dxTransPrint = null;

        public FormTypeName FormType { get; set; }

        /// <summary>
        /// Column-definition strings shared by GridColumnGenerator and CreateBrowseWindow. Each
        /// build overwrites or clears them first, so their content only matters during one build.
        /// </summary>
        string FieldHeader = string.Empty;
        string FieldName = string.Empty;
        string ColumnVisible = string.Empty;
        string ColumnWidth = string.Empty;
        string DataType = string.Empty;
        string ColumnSummary = string.Empty;
        /// <summary>
        /// Working buffer for PrepareExchangeOption, reset on each call; callers read the return
        /// value, not this field.
        /// </summary>
        string strInnerQuery = string.Empty;
        /// <summary>
        /// Created by BrowseClicked; browse requests switch on the loading panel of its
        /// GridControl.
        /// </summary>
        private SearchBox mSearchBox;
        /// <summary>
        /// Nested client-wise screen opened from a client-bill row by F9 or double-click.
        /// </summary>
        TransactionsScreen _objNormalRegister;
        string _Title = string.Empty;

        /// <summary>
        /// Client or account code passed to the service as the client filter. Empty means no client
        /// restriction, which browse requests and all-account exports rely on.
        /// </summary>
        public string _ClientFilter = string.Empty;
        /// <summary>
        /// Scrip code passed to getTransactions; set from OOWNCODE in scrip-wise mode, or from the
        /// row's scrip code when a client-bill row is drilled into.
        /// </summary>
        private string _ScripFilter = string.Empty;

        /// <summary>
        /// Client-bill request parameters. The client-bill branch of CallTransactionForClient
        /// overwrites all of them with fixed values before every GetClientBill call.
        /// </summary>
        int tnEntireexchange = 0;
        string tcExchangecode = string.Empty;
        int tnEntirebooktype = 0;
        string tcBooktypecode = string.Empty;
        int tnStartsettlement = 0;
        int tnEndSettlement = 0;

        int tnIgnorefirmnumber = 0;
        int tnAngleselection = 0;
        int tnDatasessionid = 0;

        string tcClientFilter = string.Empty;
        string tcStartclientname = string.Empty;
        string tcEndclientname = string.Empty;

        bool tlStockexchange = false;

        int tnEntireDate = 0;
        
        DateTime tdStartdate = DateTime.Now;
        DateTime tdEnddate = DateTime.Now;

        string title = String.Empty;

        /// <summary>
        /// Account code saved when Browse starts and put back into the criteria if OOWNCODE is
        /// blank when the reply arrives; drill-down from a bill row also stores the row's client
        /// code here.
        /// </summary>
        public string tcClientCode = string.Empty;

        /// <summary>
        /// Copied from lZoomClick on every CallTransactionForClient call. When true, a transaction
        /// reply enables only the Info button, a bill reply leaves the nav buttons as they are, and
        /// Print takes the zoom path.
        /// </summary>
        bool lIsZoom = false;

        /// <summary>
        /// Running credit and debit values written by the custom summary handler while client-bill
        /// totals are calculated.
        /// </summary>
        double _GetCrAmoutValue = 0;
        double _GetDrAmoutValue = 0;
        /// <summary>
        /// Set by the zoom constructor before ShortCutBind so the record-navigation shortcuts are
        /// left out.
        /// </summary>
        bool ZoomCalled = false;

        /// <summary>
        /// Set by ExcelClicked; the client-bill branch logs the Excel option history and then
        /// clears it.
        /// </summary>
        bool IsExcelClick = false;

        /// <summary>
        /// Set by the first constructor before ShortCutBind; like ZoomCalled it keeps the
        /// navigation shortcuts out of the list.
        /// </summary>
        bool _ownZoom = false;

        #region Constructor
        /// <summary>
        /// Main constructor: takes a form-type code, sets the mode and columns, wires every
        /// navigation button and starts with today's date and the buttons disabled.
        /// </summary>
        public TransactionsScreen(string _FormType)
        {
            // Set before InitializeComponent so it is already in force when the XAML grids are
            // created; it is a static DevExpress setting and affects every grid in the process.
            DataControlBase.AllowInfiniteGridSize = true;
            this.InitializeComponent();

            _ownZoom = true;

            // Runs after _ownZoom is set, so the shortcut list holds only the Excel, Print, Email
            // and F9 entries.
            ShortCutBind();
            _CurrActionControl = cntrlSettlementWiseCodes.navCrud;
            _MyButtonControl = cntrlSettlementWiseCodes.ButtonInfoOk;

            objNotPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();
            _listTransactionEntity = new List<TransactionEntity>();
            _TransactionDetails = new List<TransactionEntity>();

            // LableChange must run before GridColumnGenerator, because the column set and the
            // column templates depend on the FormType it assigns.
            LableChange(_FormType);
            GridColumnGenerator();
            ButtonFuncCall();
            // Runs after LableChange so the criteria object gets the resolved FormType along with
            // today's date.
            AddDefaultValues();

            cntrlSettlementWiseCodes.ButtonOkClick += new SettlementWiseCodes.OkClick(cntrlSettlementWiseCodes_ButtonOkClick);
            cntrlSettlementWiseCodes.AccChangedEvent += new SettlementWiseCodes.LookUpEditHandler(cntrlSettlementWiseCodes_AccChangedEvent);
            // BeginInvoke defers the focus call until the dispatcher is free, after the control
            // tree has been built and loaded.
            this.Dispatcher.BeginInvoke(new Action(() => { cntrlSettlementWiseCodes.dtTransaction.Focus(); }));
            // Every navigation button starts disabled; a completed request turns them back on.
            EnableButtons(false);
        }

        /// <summary>
        /// Zoom constructor, used when another screen opens this one already filtered: it takes the
        /// settlement list, grid filter and account list from the caller and locks the inputs.
        /// </summary>
        public TransactionsScreen(string _FormType, List<SettlementMasterEntity> objExchangeBookType, FinancialGridFilter objFilterOfGrid, FinanceFilterCriteria objFilterCriteria, List<ClientEntity> _listAccounts)
        {
            DataControlBase.AllowInfiniteGridSize = true;
            this.InitializeComponent();
            _CurrActionControl = cntrlSettlementWiseCodes.navCrud;
            ZoomCalled = true;
            ShortCutBind();

            _TransactionDetails = new List<TransactionEntity>();
            objNotPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();

            // The caller's "ClientBill" is mapped to the code LableChange knows; any other
            // unmatched code leaves FormType unchanged.
            if (_FormType == "ClientBill")
                _FormType = "brClientsBil514";

            LableChange(_FormType);
            GridColumnGenerator();

            _objFilterOfGrid = objFilterOfGrid;
            _objFilterCriteria = objFilterCriteria;

            // The caller's settlement list becomes the combo's source, so the same selected
            // settlements drive PrepareExchangeOption here.
            cntrlSettlementWiseCodes._listSettlementEntity = objExchangeBookType;
            cntrlSettlementWiseCodes.cboExchangeBooktype.ItemsSource = cntrlSettlementWiseCodes._listSettlementEntity;

            // The date box text comes from the filter control's own criteria, formatted
            // dd/MM/yyyy.
            cntrlSettlementWiseCodes.dtTransaction.Text = cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy");

            EnableButtons(false);

            // Only with a grid filter are the account fields filled and the button functions
            // bound; the code box is left alone when the filter has a blank code.
            if (_objFilterOfGrid != null)
            {
                if (!string.IsNullOrWhiteSpace(_objFilterOfGrid.OOWNCODE))
                    cntrlSettlementWiseCodes.ctxtAccCode.Text = _objFilterOfGrid.OOWNCODE;
                cntrlSettlementWiseCodes.txtAccName.Text = _objFilterOfGrid.FIBSACCT;
                cntrlSettlementWiseCodes.cboSorting.Text = _objFilterOfGrid.SortingBy;
                cntrlSettlementWiseCodes.cboExchangeBooktype.IsReadOnly = false;
                // Chained assignment: account code, exchange-booktype combo, sorting, date and
                // code lookup are all disabled together, so the zoomed filter cannot be changed.
                cntrlSettlementWiseCodes.ctxtAccCode.IsEnabled = cntrlSettlementWiseCodes.cboExchangeBooktype.IsEnabled = cntrlSettlementWiseCodes.cboSorting.IsEnabled = cntrlSettlementWiseCodes.dtTransaction.IsEnabled = cntrlSettlementWiseCodes.txtAccCode.IsEnabled = false;
                cntrlSettlementWiseCodes.navCrud.IsEnabled = true;
                // Info and Refresh are enabled after EnableButtons(false), so they stay usable
                // while every other button stays off.
                cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.Info, true);
                cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.Refresh, true);

                ButtonFuncCall();
            }

            cntrlSettlementWiseCodes.ButtonOkClick += new SettlementWiseCodes.OkClick(cntrlSettlementWiseCodes_ButtonOkClick);
            cntrlSettlementWiseCodes.AccChangedEvent += new SettlementWiseCodes.LookUpEditHandler(cntrlSettlementWiseCodes_AccChangedEvent);
            this.Dispatcher.BeginInvoke(new Action(() => { cntrlSettlementWiseCodes.dtTransaction.Focus(); }));

        }
        #endregion

        #region ShortCuts
        /// <summary>
        /// Fills the shortcut help list and hands it to ShortcutKeyInfo.FillGrid.
        /// </summary>
        void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds() { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Send Email", STr2 = "Ctrl + A", STr3 = "Send Email" });
            // Both constructors set _ownZoom or ZoomCalled before calling this, so the navigation
            // shortcuts are skipped whenever a constructor builds the list.
            if (!ZoomCalled && !_ownZoom)
            {
                lstShortcutInfo.Add(new tbllds() { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
                lstShortcutInfo.Add(new tbllds() { STr1 = "Browse", STr2 = "Ctrl + B", STr3 = "Browse Data" });
                lstShortcutInfo.Add(new tbllds() { STr1 = "First Record", STr2 = "Ctrl + F", STr3 = "View First Record" });
                lstShortcutInfo.Add(new tbllds() { STr1 = "Previous Record", STr2 = "Ctrl + U", STr3 = "View Previous Record" });
                lstShortcutInfo.Add(new tbllds() { STr1 = "Next Record", STr2 = "Ctrl + N", STr3 = "View Next Record" });
                lstShortcutInfo.Add(new tbllds() { STr1 = "Last Record", STr2 = "Ctrl + L", STr3 = "View Last Record" });
            }
            lstShortcutInfo.Add(new tbllds() { STr1 = "Grid Dbl click + Zooming Opt", STr2 = "F9", STr3 = "Transaction Book Zoom" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        #endregion

        #region Enable Buttons
        /// <summary>
        /// Switches the nine navigation-bar buttons (Browse, Excel, Refresh, Email, the four record
        /// moves and Info) on or off together.
        /// </summary>
        private void EnableButtons(bool IsTrue)
        {
            cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.Browse, IsTrue);
            cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.Excel, IsTrue);
            cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.Refresh, IsTrue);
            cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.Email, IsTrue);
            cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.First, IsTrue);
            cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.Previous, IsTrue);
            cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.Next, IsTrue);
            cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.Last, IsTrue);
            cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.Info, IsTrue);
        }
        #endregion

        #region LableChange
        /// <summary>
        /// Maps the form-type code to FormType on both this screen and the filter control, and sets
        /// the grid's report code. It then relabels the account box for exchange and scrip modes
        /// and sets the lookup popup template and width.
        /// </summary>
        private void LableChange(string _FormType)
        {
            switch (_FormType)
            {
                case "brClientWise203":
                    cntrlSettlementWiseCodes.FormType = FormType = FormTypeName.ClientWise;
                    dgvTransactions.ReportCode = "159";
                    break;
                case "brStockExchangeTxnPr266":
                    cntrlSettlementWiseCodes.FormType = FormType = FormTypeName.StockExchangeWise;
                    dgvTransactions.ReportCode = "344";
                    break;
                case "brScripWiseD266":
                    cntrlSettlementWiseCodes.FormType = FormType = FormTypeName.ScripWise;
                    dgvTransactions.ReportCode = "343";
                    break;
                case "brClientsBil514":
                    cntrlSettlementWiseCodes.FormType = FormType = FormTypeName.ClientsBill;
                    dgvTransactions.ReportCode = "329";
                    break;
            }

            // Client-bill mode changes no labels or popup width, so the filter control's defaults
            // apply.
            if (FormType == FormTypeName.StockExchangeWise)
            {
                cntrlSettlementWiseCodes.lcAcccode.Label = "Exchange Code";
                cntrlSettlementWiseCodes.txtAccName.NullText = "Exchange Name";
                cntrlSettlementWiseCodes.txtAccCode.PopupContentTemplate = Application.Current.Resources["StockNotionalTemplate"] as ControlTemplate;
                cntrlSettlementWiseCodes.txtAccCode.PopupMaxWidth = 450;
            }
            else if (FormType == FormTypeName.ScripWise)
            {
                cntrlSettlementWiseCodes.lcAcccode.Label = "Scrip Code";
                cntrlSettlementWiseCodes.txtAccName.NullText = "Scrip Name";
                cntrlSettlementWiseCodes.txtAccCode.PopupContentTemplate = Application.Current.Resources["ScripNotionalTemplate"] as ControlTemplate;
                cntrlSettlementWiseCodes.txtAccCode.PopupMaxWidth = 350;
            }
            else if (FormType == FormTypeName.ClientWise)
            {
                cntrlSettlementWiseCodes.txtAccCode.PopupMaxWidth = 750;
            }
        }
        #endregion

        #region Default Values
        /// <summary>
        /// Add Default Values for DateTime
        /// </summary>
        private void AddDefaultValues()
        {
            // Defaults the filter to today and binds LayoutRoot to the criteria, so the filter
            // inputs edit this object directly.
            objNotPrfLossFilterCriteria.TransactionDate = System.DateTime.Now;
            objNotPrfLossFilterCriteria.FormType = FormType;
            LayoutRoot.DataContext = objNotPrfLossFilterCriteria;
        }
        #endregion

        #region Grid Column
        /// <summary>
        /// Builds the main grid's columns for the current FormType. Each of the six strings is a
        /// pipe-separated list read position by position, so entry n of every string belongs to the
        /// same column and all six must keep the same count.
        /// </summary>
        private void GridColumnGenerator()
        {
            // Clearing first lets this run again after a mode change without duplicating columns.
            gridTransactions.Columns.Clear();
            if (FormType == FormTypeName.ClientsBill)
            {
                    // Client-bill layout: 34 columns, of which the first 19 are visible. The
                    // header "Security" pairs with PCSCRIPNAME, the column the custom sort handler
                    // treats specially.
                    FieldHeader = "Exchange|Book Type|Settlement|Date|Cr. Amount|(-) Quantity|Cr. Rate|TT (-)|S. Code|Security|*" +
                                    "|OT|/Price|Expiry|TT (+)|Date|Dr. Amount|(+) Quantity|Dr. Rate|Cr. TranNo|Dr. TranNo|Book Type|" +
                                    "Client Code|Incl. Cr|Incl. Dr|Cr. Brok|Dr. Brok|Buy Indicator|Sell Indicator|Product Code|Sell Market|" +
                                    "Buy Market|Profit/Loss|Scrip Name";
                    FieldName = "CEXCH|CBOOKTYPE|NSETTLEMENT|DCREDITDATE|NCRAMOUNT|NCRQTY|NCRRATE|CCRMARKER|CSCRIPCODE|PCSCRIPNAME|NMULTIPLY|" +
                        "COPTIONTYPE|NSTRIKPRICE|DEXPIRYDATE|CDRMARKER|DDREDITDATE|NDRAMOUNT|NDRQTY|NDRRATE|NCRTRANSNO|NDRTRANSNO|" +
                        "CBOOKTYPECODE|CCLIENTCODE|NCRNOTINCL|NDRNOTINCL|NCRBROK|NDRBROK|CBUYINDICATOR|CSELLINDICATOR|NPRODUCTCODE|" +
                        "NSELLMARKET|NBUYMARKET|NSPECPROLOSS|CSCRIPNAME";
                    ColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                    ColumnWidth = "80|80|80|80|100|80|80|60|90|210|40|40|80|80|60|100|100|80|80|100|100|100|80|80|80|80|80|40|40|30|80|80|80|80";
                    DataType = "C|C|C|D|N2|N3|N4|C|C|C|N|C|N2|D|C|D|N2|N3|N4|N|C|C|N|C|C|N|C|C|C|N|N2|N2|N2|C";
                    ColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y|N|N|N|N|N";
            }
            else
            {
                // Transaction layout: 49 columns shared by the client, exchange and scrip modes,
                // built in groups whose sizes match across all six strings.
                FieldHeader = "Terminal Code|Branch Code|Family|Sub Code|Sub Family|";
                FieldHeader += "Dealer Code|Team Leader|Introducer Code|Relationship Code|";
                FieldHeader += "Product Code|Transaction Date|Exchange|BookType|Settlement|Scrip Code|Scrip Name|Client Code|Client Name|*|Multiplier|/ Price|";
                FieldHeader += "OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|";
                FieldHeader += "Tradeable Lot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|BS|";
                FieldHeader += "TT|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|";
                FieldHeader += "Quantity|Market Rate|Net Rate|Brokerage|Brok Contract|Value Brokerage|Amount|Trading Member Code|Ctcl Order Number";

                FieldName = "TermCode|BrCode|Family|SubCode|SubFamily|";
                FieldName += "DealerCode|TeamLeader|IntroCode|RelationCode|";
                FieldName += "ProductCode|TransactionDate|ExchangeName|BookType|Settlement|ScripCode|ScripName|ClientCode|ClientName|Specialind|Multiplier|StrikePrice|";
                FieldName += "Optiontype|InstructionType|BaseUnit|UnitOfMeasurement|UnitOfTrading|";
                FieldName += "TradeablLot|PriceNumerator|PriceDenominator|GeneralNumerator|GeneralDeNominator|ExpiryDate|BuySell|";
                FieldName += "Saudatype|OrderNumber|OrderTime|TradeNumber|TradeTime|STerminal|CtclTerminalID|";
                FieldName += "Quantity|MarketRate|NetRate|TotalBrok|BrokPerContarct|ValueBrokerage|Amount|TradingMemberCode|CtclOrderNumber";

                ColumnVisible = "N|N|N|N|N|";  //terminal brafch family Sub Sub Family 
                ColumnVisible += "N|N|N|N|"; //dealer teamleader Introduor Relaationship
                // The third group of 12 flags swaps the identifying columns: scrip-wise hides
                // ScripCode and ScripName and shows ClientCode and ClientName, while the other
                // modes show the scrip columns and hide the client ones.
                if (FormType == FormTypeName.ScripWise)
                    ColumnVisible += "N|N|Y|Y|Y|N|N|Y|Y|Y|Y|Y|";
                else
                    ColumnVisible += "N|N|Y|Y|Y|Y|Y|N|N|Y|Y|Y|";//Transactionsdate exchange book type settlement scrip code scrip nameClientCode Client Name special ind multiplier Strikeprice
                ColumnVisible += "Y|N|N|N|N|";//Optiontype InstructionType BaseUnit uom unt
                ColumnVisible += "N|N|N|N|N|Y|Y|";//TradeableLot Price Numrate Price denorate generalnumrttor General derator Expiry date BS
                ColumnVisible += "Y|Y|Y|Y|Y|Y|Y|";//Saudatype OrderNo OrderTime TradeNomber TradeTime Terminalcode CtclTerminalid
                // Final group covers Quantity through CtclOrderNumber: quantity, both rates, total
                // brokerage and amount are shown; the per-contract and value brokerage, member
                // code and CTCL order number are hidden.
                ColumnVisible += "Y|Y|Y|Y|N|N|Y|N|N";

                ColumnWidth = "80|80|80|80|80|";
                ColumnWidth += "80|80|80|80|";
                ColumnWidth += "80|80|90|80|87|80|150|80|150|40|80|70|";
                ColumnWidth += "30|80|80|80|80|";
                ColumnWidth += "80|80|80|80|80|80|40|";
                ColumnWidth += "40|120|100|120|100|80|100|";
                ColumnWidth += "100|100|100|100|100|100|100|100|100";

                DataType = "C|C|C|C|C|";
                DataType += "C|C|C|C|";
                DataType += "N|D|C|C|C|C|C|C|C|N|N|N4|";
                DataType += "C|C|N|N|N|";
                DataType += "C|N|N|N|N|DT|C|";
                DataType += "C|C|C|C|C|C|C|";
                DataType += "N3|N4|N4|N2|N2|N2|N2|C|C";

                ColumnSummary = "N|N|N|N|N|";
                ColumnSummary += "N|N|N|N|";
                ColumnSummary += "N|N|N|N|N|N|N|N|N|N|N|N|";
                ColumnSummary += "N|N|N|N|N|";
                ColumnSummary += "N|N|N|N|N|N|N|";
                ColumnSummary += "N|N|N|N|N|N|N|";
                // Flags in the final group mark Quantity, BrokPerContarct, ValueBrokerage and
                // Amount, the only Y entries in this summary string.
                ColumnSummary += "Y|N|N|N|Y|Y|Y|N|N";
            }

            // The SearchBox only generates the columns into the grid; it is disposed in finally so
            // it is released even if Generate throws.
            SearchBox objSearchBox = new SearchBox();
            try
            {
                objSearchBox.Generate(FieldHeader, FieldName, ColumnVisible, ColumnWidth, DataType, ColumnSummary, gridTransactions, "");
            }
            finally
            {
                if (objSearchBox != null) objSearchBox.Dispose();
                objSearchBox = null;
            }

            // These lookups use field names, so each name must appear in the FieldName string
            // built above; renaming one there breaks the lookup here.
            if (FormType == FormTypeName.ClientsBill)
            {
                gridTransactions.Columns["COPTIONTYPE"].DisplayTemplate = Resources["OpnTypColumnTemplate4"] as ControlTemplate;
                gridTransactions.Columns["COPTIONTYPE"].EditSettings.NullValue = "0";
                gridTransactions.Columns["COPTIONTYPE"].EditSettings.NullText = string.Empty;

                gridTransactions.Columns["NSTRIKPRICE"].DisplayTemplate = Resources["OpnTypColumnTemplate3"] as ControlTemplate;

                // DateTime.MinValue counts as the null value and displays as blank, so rows
                // without an expiry show an empty cell instead of the minimum date.
                gridTransactions.Columns["DEXPIRYDATE"].EditSettings.NullValue = DateTime.MinValue;
                gridTransactions.Columns["DEXPIRYDATE"].EditSettings.NullText = string.Empty;
            }
            else
            {
                gridTransactions.Columns["Optiontype"].DisplayTemplate = Resources["OpnTypColumnTemplate2"] as ControlTemplate;
                gridTransactions.Columns["Optiontype"].EditSettings.NullValue = "0";
                gridTransactions.Columns["Optiontype"].EditSettings.NullText = string.Empty;

                gridTransactions.Columns["StrikePrice"].DisplayTemplate = Resources["OpnTypColumnTemplate5"] as ControlTemplate;
                gridTransactions.Columns["Saudatype"].DisplayTemplate = Resources["TransactionTypeColumn1"] as ControlTemplate;

                gridTransactions.Columns["ExpiryDate"].EditSettings.NullValue = DateTime.MinValue;
                gridTransactions.Columns["ExpiryDate"].EditSettings.NullText = string.Empty;


            }
        }
        #endregion

        #region Prepare Exchange Option
        /// <summary>
        /// Builds an SQL fragment selecting the chosen exchange, book type and settlement triples
        /// for one table alias. The alias decides whether a triple is kept or dropped. Example,
        /// client-wise with text "NSE-A-101;NSE-FU-5": alias "Sauda" keeps only the first and
        /// returns " and ( ( Sauda.Exchcode = 'NSE' and Sauda.Egroup = 'A' and Sauda.Vallan = 101 )
        /// ) ". Alias "Fosauda" keeps only the second. Empty combo text gives an empty string.
        /// </summary>
        private string PrepareExchangeOption(string _Alias)
        {
            strInnerQuery = string.Empty;
            string[] stringArray;
            string[] stringArray1;

            // Split always returns at least one element, so this check always holds; an empty text
            // yields one empty item that the dash split below skips.
            stringArray = cntrlSettlementWiseCodes.cboExchangeBooktypeText.Split(';');
            if (stringArray.Length > 0)
            {
                foreach (var item in stringArray)
                {
                    // Each item is read as exchange-group-settlement; any item that passes the
                    // length check must carry all three parts, since index 2 is read
                    // unconditionally.
                    stringArray1 = item.Split('-');

                    if (stringArray1.Length > 1)
                    {
                        // Client, scrip and bill modes share one alias table; stock-exchange mode
                        // has its own further down.
                        if (FormType == FormTypeName.ClientWise || FormType == FormTypeName.ScripWise || FormType == FormTypeName.ClientsBill)
                        {
                            if (_Alias.ToUpperInvariant() == "SAUDA")
                            {
                                // The Sauda and bill aliases drop triples matching the listed
                                // group or settlement codes; with non-short-circuit & all three
                                // comparisons are evaluated.
                                if (stringArray1[1].Trim() != "FU" & stringArray1[1].Trim() != "YF" & stringArray1[2].Trim() != "YA")
                                {
                                    strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, stringArray1[0].Trim(), _Alias, stringArray1[1].Trim(), _Alias, stringArray1[2]);
                                }
                            }
                            else if (_Alias.ToUpperInvariant() == "DBILL")
                            {
                                // The bill aliases also upper-case the exchange and group values
                                // they write; their third-part test is against "YE", not "YA".
                                if (stringArray1[1].Trim().ToUpperInvariant().ToUpperInvariant() != "FU" & stringArray1[1].Trim().ToUpperInvariant() != "YF" & stringArray1[2].Trim().ToUpperInvariant() != "YE")
                                {
                                    strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, stringArray1[0].Trim().ToUpperInvariant(), _Alias, stringArray1[1].Trim().ToUpperInvariant(), _Alias, stringArray1[2]);
                                }
                            }
                            else if (_Alias.ToUpperInvariant() == "FODBILL")
                            {
                                // The F&O bill aliases only drop "YF" groups and "YE" settlements,
                                // so "FU" groups stay in.
                                if (stringArray1[1].Trim().ToUpperInvariant() != "YF" & stringArray1[2].Trim().ToUpperInvariant() != "YE")
                                {
                                    strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, stringArray1[0].Trim().ToUpperInvariant(), _Alias, stringArray1[1].Trim().ToUpperInvariant(), _Alias, stringArray1[2]);
                                }
                            }
                            else if (_Alias.ToUpperInvariant() == "CBILL")
                            {
                                if (stringArray1[1].Trim().ToUpperInvariant().ToUpperInvariant() != "FU" & stringArray1[1].Trim().ToUpperInvariant() != "YF" & stringArray1[2].Trim().ToUpperInvariant() != "YE")
                                {
                                    strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, stringArray1[0].Trim().ToUpperInvariant(), _Alias, stringArray1[1].Trim().ToUpperInvariant(), _Alias, stringArray1[2]);
                                }
                            }
                            else if (_Alias.ToUpperInvariant() == "FOCBILL")
                            {
                                if (stringArray1[1].Trim().ToUpperInvariant() != "YF" & stringArray1[2].Trim().ToUpperInvariant() != "YE")
                                {
                                    strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, stringArray1[0].Trim().ToUpperInvariant(), _Alias, stringArray1[1].Trim().ToUpperInvariant(), _Alias, stringArray1[2]);
                                }
                            }
                            else
                            {
                                // Any other alias, such as "Fosauda" or "Billsum", takes the
                                // complement: only triples matching one of the listed codes are
                                // kept.
                                if (stringArray1[1].Trim() == "FU" || stringArray1[1].Trim() == "YF" || stringArray1[2].Trim() == "YA")
                                {
                                    strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, stringArray1[0].Trim(), _Alias, stringArray1[1].Trim(), _Alias, stringArray1[2]);
                                }
                            }
                        }
                        else
                        {
                            // Stock-exchange mode: "EXSAUDA" (matched case-insensitively, so
                            // "exSauda" qualifies) drops the listed codes, and every other alias
                            // keeps only them.
                            if (FormType == FormTypeName.StockExchangeWise)
                            {
                                if (_Alias.ToUpperInvariant() == "EXSAUDA")
                                {
                                    if (stringArray1[1].Trim() != "FU" & stringArray1[1].Trim() != "YF" & stringArray1[2].Trim() != "YA")
                                    {
                                        strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, stringArray1[0].Trim(), _Alias, stringArray1[1].Trim(), _Alias, stringArray1[2]);
                                    }
                                }
                                else
                                {
                                    if (stringArray1[1].Trim() == "FU" || stringArray1[1].Trim() == "YF" || stringArray1[2].Trim() == "YA")
                                    {
                                        strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, stringArray1[0].Trim(), _Alias, stringArray1[1].Trim(), _Alias, stringArray1[2]);
                                    }
                                }
                            }
                        }
                    }
                }
                // Substring drops the final two characters, the trailing "or", before the clauses
                // are wrapped in " and ( ... ) ".
                if (strInnerQuery.Length > 0)
                    strInnerQuery = string.Format(" and ({0}) ", strInnerQuery.Substring(0, strInnerQuery.Length - 2));
            }
            return strInnerQuery;
        }
        #endregion

        #region Create Browse Window
        /// <summary>
        /// Builds the browse popup and its columns for the current FormType, using the same
        /// position-by-position string lists as GridColumnGenerator and overwriting the shared
        /// strings.
        /// </summary>
        private void CreateBrowseWindow()
        {
            frmNewBrowse = new BrowsePopup();

            if (frmNewBrowse.GridControl.Columns.Count == 0)
            {
                // Shared strings are cleared here because the blocks below append with +=.
                FieldHeader = FieldName = ColumnVisible = ColumnWidth = DataType = ColumnSummary = string.Empty;
                if (FormType == FormTypeName.ClientsBill)
                {
                    FieldHeader += "Client Code|Client Name|Exchange|BookType|Settlement|Date|Cr.Amount|(-)Quantity|Cr.Rate|TT(-)|S.Code|Scrip Name|*|OT|/Price|Expiry|" +
                                    "Date|Dr.Amount|(+)Quantity|Dr.Rate|Cr.TranNo|Dr.TranNo|BookType|Incl.Cr|Incl.Dr|Cr. Brok|Dr. Brok|TT(+)|Buy Indicator|Sell Indicator" +
                                    "|Product Code|Sell Market|Buy Market|Cr.Del.Qty|Dr.Del.Qty|Profit/Loss";
                    FieldName += "CCLIENTCODE|CCLIENTNAME|CEXCH|CBOOKTYPE|NSETTLEMENT|DCREDITDATE|NCRAMOUNT|NCRQTY|NCRRATE|CCRMARKER|CSCRIPCODE|CSCRIPNAME|NMULTIPLY|" +
                                    "COPTIONTYPE|NSTRIKPRICE|DEXPIRYDATE|DDREDITDATE|NDRAMOUNT|NDRQTY|NDRRATE|NCRTRANSNO|NDRTRANSNO|CBOOKTYPECODE|NCRINCL|NDRINCL|NCRBROK|NDRBROK|CDRMARKER" +
                                    "|CBUYINDICATOR|CSELLINDICATOR|NPRODUCTCODE|NSELLMARKET|NBUYMARKET|NSELLDELQTY|NBUYDELQTY|NSPECPROLOSS";
                    DataType += "C|C|C|C|C|D|N2|N3|N4|C|C|C|N|C|N|D|D|N2|N3|N4|N|C|N|N|N|N|C|C|C|C|N|N4|N4|N|N|N2";
                    ColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N";
                    ColumnSummary += "N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|Y|Y|N|N|N|N|N|N";
                    ColumnWidth += "100|200|100|80|80|80|80|80|80|30|110|210|40|40|80|80|100|100|80|80|100|100|80|80|80|80|80|30|40|40|30|80|80|80|80|80";
                    // Client-bill browse adds 33 hierarchy columns after the first 36; each
                    // appended string starts with a pipe so the two parts join into one list.
                    FieldHeader += "|Terminal Code|Family|Branch Code|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code|Region Code  |Region Name|Zonal Code|Zonal Name|Branch Name|Family Name|Subfamily Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|Nationalhead Code|Nationalhead Name|Regionalhead Code|Regionalhead Name|Regionalmanager Code|Regionalmanager Name|Areamanager Code|Areamanager Name|Branchmanager Code|Branchmanager Name|Clusterhead Code|Clusterhead Name|Teammanager Code|Teammanager Name";
                    FieldName += "|Ctermcode|Cfamily|Cbranchcode|Csubfamily|Cdealercode|Cteamleader|Cintroducercode|Crelationshipcode|Cregioncode|Cregionname|Czonalcode|Czonalname|Cbranchname|Cfamilyname|Csubfamilyname|Cdealername|Cteamleadername|Cintroducername|Crelationshipname|Cnationalheadcode|Cnationalheadname|Cregionalheadcode|Cregionalheadname|Cregionalmanagercode|Cregionalmanagername|Careamanagercode|Careamanagername|Cbranchmanagercode|Cbranchmanagername|Cclusterheadcode|Cclusterheadname|Cteammanagercode|Cteammanagername";
                    ColumnVisible += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                    ColumnWidth += "|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                    DataType += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                    ColumnSummary += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                }
                else
                {
                    // Stock-exchange headers relabel positions 12 and 13 as exchange code and
                    // name, while the field names in those positions stay ClientCode and
                    // ClientName.
                    if (FormType == FormTypeName.StockExchangeWise)
                    {
                        FieldHeader += "Terminal Code|Branch Code|Family|Sub Code|Sub Family|";
                        FieldHeader += "Dealer Code|Team Leader|Introducer Code|Relationship Code|";
                        FieldHeader += "Product Code|Transaction Date|Exchange Code|Stock Exchange Name|Scrip code|Scrip Name|Exchange|BookType|Settlement|*|/ Price|";
                        FieldHeader += "OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|";
                        FieldHeader += "Tradeable Lot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|Operation|";
                        FieldHeader += "TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|";
                        FieldHeader += "Quantity|Market Rate|Net Rate|Brok Contract|Value Brokerage|Amount|Trading Member Code|Ctcl Order Number";
                    }
                    else if (FormType == FormTypeName.ClientWise || FormType == FormTypeName.ScripWise)
                    {
                        FieldHeader += "Terminal Code|Branch Code|Family|Sub Code|Sub Family|";
                        FieldHeader += "Dealer Code|Team Leader|Introducer Code|Relationship Code|";
                        FieldHeader += "Product Code|Transaction Date|Client Code|Client Name|Scrip code|Scrip Name|Exchange|BookType|Settlement|*|/ Price|";
                        FieldHeader += "OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|";
                        FieldHeader += "TradeablLot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|Operation|";
                        FieldHeader += "TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|";
                        FieldHeader += "Quantity|Market Rate|Net Rate|Brok Contract|Value Brokerage|Amount|Trading Member Code|Ctcl Order Number";
                        FieldHeader += "|Family Name|Subfamily Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|Nationalhead Code|Nationalhead Name|";
                        FieldHeader += "Regionalhead Code|Regionalhead Name|Regionalmanager Code|Regionalmanager Name|Areamanager Code|Areamanager Name|Branchmanager Code|Branch Name|";
                        FieldHeader += "Branchmanager Name|Clusterhead Code|Clusterhead Name|Teammanager Code|Teammanager Name|Region Code|Region Name|Zonal Code|Zonal Name";
                    }

                    // Client and scrip modes add 25 hierarchy fields after the 48 shared ones;
                    // stock-exchange mode uses only the 48.
                    if (FormType == FormTypeName.ClientWise || FormType == FormTypeName.ScripWise)
                    {
                        FieldName += "TermCode|BrCode|Family|SubCode|SubFamily|";
                        FieldName += "DealerCode|TeamLeader|IntroCode|RelationCode|";
                        FieldName += "ProductCode|TransactionDate|ClientCode|ClientName|ScripCode|ScripName|ExchangeName|BookType|Settlement|Multiplier|StrikePrice|";
                        FieldName += "Optiontype|InstructionType|BaseUnit|UnitOfMeasurement|UnitOfTrading|";
                        FieldName += "TradeablLot|PriceNumerator|PriceDenominator|GeneralNumerator|GeneralDeNominator|ExpiryDate|Operation|";
                        FieldName += "Saudatype|Specialind|OrderNumber|OrderTime|TradeNumber|TradeTime|STerminal|CtclTerminalID|";
                        FieldName += "Quantity|MarketRate|NetRate|BrokPerContarct|ValueBrokerage|Amount|TradingMemberCode|CtclOrderNumber";
                        FieldName += "|Cfamilyname|Csubfamilyname|Cdealername|Cteamleadername|Cintroducername|Crelationshipname|Cnationalheadcode|Cnationalheadname|";
                        FieldName += "Cregionalheadcode|Cregionalheadname|Cregionalmanagercode|Cregionalmanagername|Careamanagercode|Careamanagername|Cbranchmanagercode|Cbranchname|";
                        FieldName += "Cbranchmanagername|Cclusterheadcode|Cclusterheadname|Cteammanagercode|Cteammanagername|Cregioncode|Cregionname|Czonalcode|Czonalname";
                    }
                    else
                    {
                        FieldName += "TermCode|BrCode|Family|SubCode|SubFamily|";
                        FieldName += "DealerCode|TeamLeader|IntroCode|RelationCode|";
                        FieldName += "ProductCode|TransactionDate|ClientCode|ClientName|ScripCode|ScripName|ExchangeName|BookType|Settlement|Multiplier|StrikePrice|";
                        FieldName += "Optiontype|InstructionType|BaseUnit|UnitOfMeasurement|UnitOfTrading|";
                        FieldName += "TradeablLot|PriceNumerator|PriceDenominator|GeneralNumerator|GeneralDeNominator|ExpiryDate|Operation|";
                        FieldName += "Saudatype|Specialind|OrderNumber|OrderTime|TradeNumber|TradeTime|STerminal|CtclTerminalID|";
                        FieldName += "Quantity|MarketRate|NetRate|BrokPerContarct|ValueBrokerage|Amount|TradingMemberCode|CtclOrderNumber";
                    }

                    if (FormType == FormTypeName.ClientWise || FormType == FormTypeName.ScripWise)
                    {
                        DataType += "C|C|C|C|C|";
                        DataType += "C|C|C|C|";
                        DataType += "N|D|C|C|C|C|C|C|C|N|N2|";
                        DataType += "C|C|N|N|N|";
                        DataType += "C|N|N|N|N|D|C|";
                        DataType += "C|C|C|C|C|C|C|C|";
                        DataType += "N3|N4|N4|N2|N2|N2|C|C";
                        DataType += "|C|C|C|C|C|C|C|C|";
                        DataType += "C|C|C|C|C|C|C|C|";
                        DataType += "C|C|C|C|C|C|C|C|C";
                    }
                    else
                    {
                        DataType += "C|C|C|C|C|";
                        DataType += "C|C|C|C|";
                        DataType += "N|D|C|C|C|C|C|C|C|N|N2|";
                        DataType += "C|C|N|N|N|";
                        DataType += "C|N|N|N|N|D|C|";
                        DataType += "C|C|C|C|C|C|C|C|";
                        DataType += "N3|N4|N4|N2|N2|N2|C|C";
                    }

                    //For StockExchange And Client wise
                    if (FormType == FormTypeName.ClientWise || FormType == FormTypeName.StockExchangeWise)
                    {
                        // Client-wise and stock-exchange visibility share their first 48 flags;
                        // client-wise adds 25 hidden flags for the hierarchy columns.
                        if (FormType == FormTypeName.ClientWise)
                        {
                            ColumnVisible += "N|N|N|N|N|";
                            ColumnVisible += "N|N|N|N|";
                            ColumnVisible += "N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|";
                            ColumnVisible += "Y|N|N|N|N|";
                            ColumnVisible += "N|N|N|N|N|Y|N|";
                            ColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|";
                            ColumnVisible += "Y|Y|Y|Y|Y|Y|N|N";
                            ColumnVisible += "|N|N|N|N|N|N|N|N|";
                            ColumnVisible += "N|N|N|N|N|N|N|N|";
                            ColumnVisible += "N|N|N|N|N|N|N|N|N";
                        }
                        else
                        {
                            ColumnVisible += "N|N|N|N|N|";
                            ColumnVisible += "N|N|N|N|";
                            ColumnVisible += "N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|";
                            ColumnVisible += "Y|N|N|N|N|";
                            ColumnVisible += "N|N|N|N|N|Y|N|";
                            ColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|";
                            ColumnVisible += "Y|Y|Y|Y|Y|Y|N|N";
                        }
                    }
                    //For Scrip wise 
                    else if (FormType == FormTypeName.ScripWise)
                    {
                        ColumnVisible += "N|N|N|N|N|";
                        ColumnVisible += "N|N|N|N|";
                        ColumnVisible += "N|N|N|N|Y|Y|Y|Y|Y|Y|Y|";
                        ColumnVisible += "Y|N|N|N|N|";
                        ColumnVisible += "N|N|N|N|N|Y|N|";
                        ColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|";
                        ColumnVisible += "Y|Y|Y|Y|Y|Y|N|N";
                        ColumnVisible += "|N|N|N|N|N|N|N|N|";
                        ColumnVisible += "N|N|N|N|N|N|N|N|";
                        ColumnVisible += "N|N|N|N|N|N|N|N|N";
                    }

                    if (FormType == FormTypeName.ClientWise || FormType == FormTypeName.ScripWise)
                    {
                        ColumnSummary += "N|N|N|N|N|";
                        ColumnSummary += "N|N|N|N|";
                        ColumnSummary += "N|N|N|N|N|N|N|N|N|N|N|";
                        ColumnSummary += "N|N|N|N|N|";
                        ColumnSummary += "N|N|N|N|N|N|N|";
                        ColumnSummary += "N|N|N|N|N|N|N|N|";
                        ColumnSummary += "Y|Y|Y|Y|Y|Y|N|N";
                        ColumnSummary += "|N|N|N|N|N|N|N|N|";
                        ColumnSummary += "N|N|N|N|N|N|N|N|";
                        ColumnSummary += "N|N|N|N|N|N|N|N|N";
                    }
                    else
                    {
                        ColumnSummary += "N|N|N|N|N|";
                        ColumnSummary += "N|N|N|N|";
                        ColumnSummary += "N|N|N|N|N|N|N|N|N|N|N|";
                        ColumnSummary += "N|N|N|N|N|";
                        ColumnSummary += "N|N|N|N|N|N|N|";
                        ColumnSummary += "N|N|N|N|N|N|N|N|";
                        ColumnSummary += "Y|Y|Y|Y|Y|Y|N|N";
                    }

                    if (FormType == FormTypeName.ClientWise || FormType == FormTypeName.ScripWise)
                    {
                        ColumnWidth += "80|80|80|80|80|";
                        ColumnWidth += "80|80|80|80|";
                        ColumnWidth += "80|80|80|150|80|150|80|80|87|40|70|";
                        ColumnWidth += "25|80|80|80|80|";
                        ColumnWidth += "80|80|80|80|80|80|80|";
                        ColumnWidth += "40|40|120|100|120|100|80|100|";
                        ColumnWidth += "100|100|100|100|100|100|100|100";
                        ColumnWidth += "|100|100|100|100|100|100|100|100|";
                        ColumnWidth += "100|100|100|100|100|100|100|100|";
                        ColumnWidth += "100|100|100|100|100|80|100|80|100";
                    }
                    else
                    {
                        ColumnWidth += "80|80|80|80|80|";
                        ColumnWidth += "80|80|80|80|";
                        ColumnWidth += "80|80|80|150|80|150|80|80|87|40|70|";
                        ColumnWidth += "25|80|80|80|80|";
                        ColumnWidth += "80|80|80|80|80|80|80|";
                        ColumnWidth += "40|40|120|100|120|100|80|100|";
                        ColumnWidth += "100|100|100|100|100|100|100|100";
                    }
                }
                // Columns go into the popup's own grid; the SearchBox is disposed in finally as in
                // GridColumnGenerator.
                SearchBox objSearchBox = new SearchBox();
                try
                {
                    objSearchBox.Generate(FieldHeader, FieldName, ColumnVisible, ColumnWidth, DataType, ColumnSummary, frmNewBrowse.GridControl, "");
                }
                finally
                {
                    if (objSearchBox != null) objSearchBox.Dispose();
                    objSearchBox = null;
                }

                // Same display templates and null handling as the main grid, keyed by the field
                // names just generated.
                if (FormType == FormTypeName.ClientsBill)
                {
                    frmNewBrowse.GridControl.Columns["COPTIONTYPE"].DisplayTemplate = Resources["OpnTypColumnTemplate4"] as ControlTemplate;
                    frmNewBrowse.GridControl.Columns["COPTIONTYPE"].EditSettings.NullValue = "0";
                    frmNewBrowse.GridControl.Columns["COPTIONTYPE"].EditSettings.NullText = string.Empty;

                    frmNewBrowse.GridControl.Columns["NSTRIKPRICE"].DisplayTemplate = Resources["OpnTypColumnTemplate3"] as ControlTemplate;

                    frmNewBrowse.GridControl.Columns["DEXPIRYDATE"].EditSettings.NullValue = DateTime.MinValue;
                    frmNewBrowse.GridControl.Columns["DEXPIRYDATE"].EditSettings.NullText = string.Empty;
                }
                else
                {
                    frmNewBrowse.GridControl.Columns["Optiontype"].DisplayTemplate = Resources["OpnTypColumnTemplate2"] as ControlTemplate;
                    frmNewBrowse.GridControl.Columns["Optiontype"].EditSettings.NullValue = "0";
                    frmNewBrowse.GridControl.Columns["Optiontype"].EditSettings.NullText = string.Empty;

                    frmNewBrowse.GridControl.Columns["StrikePrice"].DisplayTemplate = Resources["OpnTypColumnTemplate1"] as ControlTemplate;
                    frmNewBrowse.GridControl.Columns["Saudatype"].DisplayTemplate = Resources["TransactionTypeColumn1"] as ControlTemplate;

                    frmNewBrowse.GridControl.Columns["ExpiryDate"].EditSettings.NullValue = DateTime.MinValue;
                    frmNewBrowse.GridControl.Columns["ExpiryDate"].EditSettings.NullText = string.Empty;
                }
            }
        }

        #endregion

        /// <summary>
        /// Starts the data request for the current FormType. IsBrowseClick sends rows to the popup
        /// and lZoomClick becomes lIsZoom. Otherwise the account code OOWNCODE is required and
        /// becomes the client or scrip filter. Transaction modes call getTransactions with query
        /// type 1, 2 or 3; client-bill mode calls GetClientBill. Results arrive in the matching
        /// completion handler.
        /// </summary>
        public void CallTransactionForClient(bool IsBrowseClick = false, bool lZoomClick = false)
        {
            lIsZoom = lZoomClick;
            bool bIsBrowse = IsBrowseClick;
            #region Transaction comment
            // Filter inputs stay disabled until a completion handler re-enables them.
            cntrlSettlementWiseCodes.EnableControls(false);
            // A new query client is created on every call, even in client-bill mode, replacing the
            // previous one.
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            // Browse loads every client or scrip, so the filter for client and scrip modes is
            // cleared and the loading panel shown.
            if (IsBrowseClick)
            {
                this.ShowTimer = true;
                if (FormType == FormTypeName.ClientWise)
                {
                    _ClientFilter = string.Empty;
                    mSearchBox.GridControl.ShowLoadingPanel = true;
                }
                else if (FormType == FormTypeName.ScripWise)
                {
                    _ScripFilter = string.Empty;
                    mSearchBox.GridControl.ShowLoadingPanel = true;
                }
            }
            else
            {
                // Without an account code the request is abandoned: controls are re-enabled, the
                // spinner is hidden and a message is shown.
                if (objNotPrfLossFilterCriteria.OOWNCODE != null)
                {
                    if (FormType == FormTypeName.ClientWise || FormType == FormTypeName.StockExchangeWise || FormType == FormTypeName.ClientsBill)
                        _ClientFilter = objNotPrfLossFilterCriteria.OOWNCODE;
                    else if (FormType == FormTypeName.ScripWise)
                        _ScripFilter = objNotPrfLossFilterCriteria.OOWNCODE;
                }
                else
                {
                    cntrlSettlementWiseCodes.EnableControls(true);
                    ShowTimer = false;
                    MyMessageHelper.ShowMessage("No Client selected.");
                    return;
                }
            }

            if (FormType == FormTypeName.ClientWise)
            {
                // EntireAccounts is 1 only on the Excel path; the client filter is then cleared so
                // the export covers every account.
                if (this.objNotPrfLossFilterCriteria.EntireAccounts == 1)
                {
                    _ClientFilter = string.Empty;
                    _QueryDataProxy.getTransactionsAsync(1, _ClientFilter, _ScripFilter, string.Empty, string.Empty, string.Empty, string.Empty, PrepareExchangeOption("Sauda"), PrepareExchangeOption("Fosauda"),
                        objNotPrfLossFilterCriteria.StockExchangeCode, objNotPrfLossFilterCriteria.tcStartclientcode, objNotPrfLossFilterCriteria.tcEndclientcode, objNotPrfLossFilterCriteria.tcStartclientname, objNotPrfLossFilterCriteria.tcEndclientname, bIsBrowse);
                    // The handler is subscribed after the call starts and removes itself when it
                    // runs, so each call leaves at most one subscription behind.
                    _QueryDataProxy.getTransactionsCompleted += new System.EventHandler<getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
                }
                else
                {
                    _QueryDataProxy.getTransactionsAsync(1, _ClientFilter, _ScripFilter, string.Empty, string.Empty, string.Empty, string.Empty, PrepareExchangeOption("Sauda"), PrepareExchangeOption("Fosauda"),
                        objNotPrfLossFilterCriteria.StockExchangeCode, objNotPrfLossFilterCriteria.tcStartclientcode, objNotPrfLossFilterCriteria.tcEndclientcode, objNotPrfLossFilterCriteria.tcStartclientname, objNotPrfLossFilterCriteria.tcEndclientname, bIsBrowse);
                    _QueryDataProxy.getTransactionsCompleted += new System.EventHandler<getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
                }

            }
            else if (FormType == FormTypeName.StockExchangeWise)
            {
                // Stock-exchange mode uses query type 2 and the "exSauda"/"Foexsauda" aliases,
                // which take the stock-exchange branch of PrepareExchangeOption.
                _QueryDataProxy.getTransactionsAsync(2, _ClientFilter, _ScripFilter, string.Empty, string.Empty, string.Empty, string.Empty, PrepareExchangeOption("exSauda"), PrepareExchangeOption("Foexsauda"),
                    objNotPrfLossFilterCriteria.StockExchangeCode, objNotPrfLossFilterCriteria.tcStartclientcode, objNotPrfLossFilterCriteria.tcEndclientcode, objNotPrfLossFilterCriteria.tcStartclientname, objNotPrfLossFilterCriteria.tcEndclientname, bIsBrowse);
                _QueryDataProxy.getTransactionsCompleted += new System.EventHandler<getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
            }
            else if (FormType == FormTypeName.ScripWise)
            {
                // Scrip-wise uses query type 3 with the same aliases as client-wise; the scrip
                // code goes in the third argument.
                _QueryDataProxy.getTransactionsAsync(3, _ClientFilter, _ScripFilter, string.Empty, string.Empty, string.Empty, string.Empty, PrepareExchangeOption("Sauda"), PrepareExchangeOption("Fosauda"),
                    objNotPrfLossFilterCriteria.StockExchangeCode, objNotPrfLossFilterCriteria.tcStartclientcode, objNotPrfLossFilterCriteria.tcEndclientcode, objNotPrfLossFilterCriteria.tcStartclientname, objNotPrfLossFilterCriteria.tcEndclientname, bIsBrowse);
                _QueryDataProxy.getTransactionsCompleted += new System.EventHandler<getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
            }
            #endregion
            else if (FormType == FormTypeName.ClientsBill)
            {
                // Client-bill requests always use these fixed parameters: all exchanges and book
                // types, settlements 1 to 9999999 and angle selection 1.
                tnEntireexchange = tnEntirebooktype = tnStartsettlement = tnAngleselection = 1;
                tcExchangecode = _ScripFilter = tcEndclientname = tcStartclientname = tcClientFilter = tcBooktypecode = string.Empty;
                tnEndSettlement = 9999999;
                tnIgnorefirmnumber = tnDatasessionid = 0;
                tlStockexchange = false;
                int tnEntireExChange = 1;
                // Formatting today as dd/MM/yyyy and parsing it back drops the time part: a call
                // at 14:35 yields the same day at 00:00. Start and end date are both today.
                DateTime StartDate = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "dd/MM/yyyy", new CultureInfo("en-GB"));
                DateTime EndDate = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "dd/MM/yyyy", new CultureInfo("en-GB"));
                objNotPrfLossFilterCriteria.StartDate = StartDate;
                objNotPrfLossFilterCriteria.EndDate = EndDate;
                ShowTimer = true;
                // Four clauses, one per bill alias (debit and credit cash, debit and credit F&O),
                // built from the selected settlements and stored on the criteria for the service
                // call.
                objNotPrfLossFilterCriteria.DrCashString = PrepareExchangeOption("Dbill");
                objNotPrfLossFilterCriteria.FoDString = PrepareExchangeOption("Fodbill");
                objNotPrfLossFilterCriteria.CrCashString = PrepareExchangeOption("Cbill");
                objNotPrfLossFilterCriteria.FoCString = PrepareExchangeOption("Focbill");
                if (IsBrowseClick)
                {
                    _ClientFilter = string.Empty;
                    mSearchBox.GridControl.ShowLoadingPanel = true;
                }
                else
                {
                    gridTransactions.ItemsSource = null;
                    if (objNotPrfLossFilterCriteria.OOWNCODE != null)
                    {
                        // An Excel request is logged through the authentication service's option
                        // history once, then the flag is cleared.
                        if (IsExcelClick)
                        {
                            _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                            _Proxyauthentctn.OptionHistoryAsync("MainReport", "Client Bill - Excel Click", 513);
                            IsExcelClick = false;
                        }
                        // Client filter: the selected account, or empty when EntireAccounts is 1
                        // so an export covers all clients.
                        if (!IsExcelClick)
                        {
                            if (objNotPrfLossFilterCriteria.EntireAccounts != 1)
                                _ClientFilter = objNotPrfLossFilterCriteria.OOWNCODE;
                            else
                                _ClientFilter = string.Empty;
                        }
                    }
                    else
                    {
                        MyMessageHelper.ShowMessage("No Client selected.");
                        return;
                    }
                }
                // PAN and branch filters are read from the filter control at call time, not from
                // the criteria.
                string PanNumber = cntrlSettlementWiseCodes.tcPANNumber;
                string BranchCode = cntrlSettlementWiseCodes.tcBranchCode;
                _MainReportProxy = ServiceFactory.CreateMainReportClient();
                _MainReportProxy.GetClientBillAsync(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection,
                    tnDatasessionid, _ClientFilter, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, objNotPrfLossFilterCriteria.DrCashString, objNotPrfLossFilterCriteria.FoDString,
                    objNotPrfLossFilterCriteria.CrCashString, objNotPrfLossFilterCriteria.FoCString, tnEntireExChange, StartDate, EndDate, PanNumber, BranchCode, IsBrowseClick);

                // Subscribed after the call; _MainReportProxy_GetClientBillCompleted detaches it
                // again.
                _MainReportProxy.GetClientBillCompleted += new System.EventHandler<GetClientBillCompletedEventArgs>(_MainReportProxy_GetClientBillCompleted);
            }

        }
        /// <summary>
        /// Browse Clicked
        /// </summary>
        private void BrowseClicked()
        {
            // The popup, its report code and its tab are set up before the request starts, and
            // IsBrowseClick is set so the reply goes to the popup.
            mSearchBox = new SearchBox();
            CreateBrowseWindow();
            frmNewBrowse.GridRowDoubleClicked += new BrowsePopup.RowDoubleClickEventHandler(frmNewBrowse_GridRowDoubleClicked);
            IsBrowseClick = true;
            title = fnGenerateTitle();
            if (FormType == FormTypeName.ClientWise)
                frmNewBrowse.dgvBrowse.ReportCode = "435";
            if (FormType == FormTypeName.ScripWise)
                frmNewBrowse.dgvBrowse.ReportCode = "436";
            if (FormType == FormTypeName.StockExchangeWise)
                frmNewBrowse.dgvBrowse.ReportCode = "437";
            if (FormType == FormTypeName.ClientsBill)
                frmNewBrowse.dgvBrowse.ReportCode = "471";
            AddTabItem(frmNewBrowse, title);
            // Popup buttons stay off until the reply handler fills the grid and enables them.
            frmNewBrowse.EnableButton(false);
            // From here the screen shares the filter control's criteria object, and tcClientCode
            // remembers the account so it can be restored after the browse reply.
            objNotPrfLossFilterCriteria = cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria;
            objNotPrfLossFilterCriteria.FormType = FormType;
            tcClientCode = objNotPrfLossFilterCriteria.OOWNCODE;
            CallTransactionForClient(true); 

        }

        /// <summary>
        /// Returns the tab title for the current FormType and stores it in _Title; an unmatched
        /// FormType returns whatever _Title held.
        /// </summary>
        string fnGenerateTitle()
        {
            if (FormType == FormTypeName.ClientWise)
                _Title = "Transaction Details (Client Wise)";
            if (FormType == FormTypeName.ScripWise)
                _Title = "Transaction Details (Scrip Wise)";
            if (FormType == FormTypeName.StockExchangeWise)
                _Title = "Transaction Details (Stock Exchange Wise)";
            if (FormType == FormTypeName.ClientsBill)
                _Title = "Client's Bill";
            return _Title;
        }
        /// <summary>
        /// Refresh Clicked
        /// </summary>
        private void RefreshClicked()
        {
            // Skipped while the static ChkZoom.ChkZoomCalled flag is set.
            if (!FenraTo.MainReports.ChkZoom.ChkZoomCalled)
            {
                if (!ShowTimer)
                    ShowTimer = true;
                objNotPrfLossFilterCriteria = cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria;
                objNotPrfLossFilterCriteria.FormType = FormType;
                // EntireAccounts 0 makes the reply fill the main grid rather than start an Excel
                // export.
                objNotPrfLossFilterCriteria.EntireAccounts = 0;
                CallTransactionForClient(false);
            }
        }
        /// <summary>
        /// To print the data
        /// </summary>
        private void PrintClicked()
        {
            // Opens the print options control in a modal window. The file name is "CLTRANSACTION"
            // for transaction modes and "CLISUB" for client bills.
            string strfile = "CLTRANSACTION";
            if (FormType == FormTypeName.ClientsBill)
                strfile = "CLISUB";
            if (lIsZoom)
                objNotionalProfitLossClientFile = new NotionalProfitLossClientFile(this, true);
            else
            {
                objNotionalProfitLossClientFile = new NotionalProfitLossClientFile(this, false);
                objNotionalProfitLossClientFile._objNotionalPrfLossFilterCriteria.SortingBy = (cntrlSettlementWiseCodes.cboSorting.SelectedItem as FinancialSorting).SortingBy;
            }
            // The print control gets the filter control's criteria object; in zoom mode its
            // account code and cash and F&O clauses are then filled from this screen.
            objNotionalProfitLossClientFile._objNotionalPrfLossFilterCriteria = cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria;
            if (lIsZoom)
            {
                objNotionalProfitLossClientFile._objNotionalPrfLossFilterCriteria.OOWNCODE = cntrlSettlementWiseCodes.ctxtAccCode.Text;
                objNotionalProfitLossClientFile._objNotionalPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                objNotionalProfitLossClientFile._objNotionalPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
            }
            objNotionalProfitLossClientFile._objNotionalPrfLossFilterCriteria.FileName = strfile;
            objNotionalProfitLossClientFile._objNotionalPrfLossFilterCriteria.NoOfCopies = 1;
            // After Browse or Refresh this field refers to the same object handed to the print
            // control, so these settings apply to both.
            objNotPrfLossFilterCriteria.FileName = strfile;
            objNotPrfLossFilterCriteria.ReportType = "Window Preview";
            objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;
            objNotPrfLossFilterCriteria.PageSkipPerClient = 0;
            dxTransPrint = new MyDxWindow();
            dxTransPrint.Top = dxTransPrint.Left = 0;
            dxTransPrint.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            dxTransPrint.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            dxTransPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dxTransPrint.ResizeMode = ResizeMode.NoResize;
            dxTransPrint.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;

            if (FormType == FormTypeName.ClientWise)
                _Title = "Transaction Details (Client Wise)";
            if (FormType == FormTypeName.ScripWise)
                _Title = "Transaction Details (Scrip Wise)";
            if (FormType == FormTypeName.StockExchangeWise)
                _Title = "Transaction Details (Stock Exchange Wise)";
            if (FormType == FormTypeName.ClientsBill)
                _Title = "Client's Bill";

            dxTransPrint.Title = _Title;
            dxTransPrint._CurrMyButton = objNotionalProfitLossClientFile.ButtonInfOk;
            dxTransPrint.Content = objNotionalProfitLossClientFile;
            // ShowDialog blocks until the window closes.
            dxTransPrint.ShowDialog();
            dxTransPrint.Closed += new EventHandler(dxTransPrint_Closed);

        }

        /// <summary>
        /// Drops the print window reference once it closes.
        /// </summary>
        void dxTransPrint_Closed(object sender, EventArgs e)
        {
            dxTransPrint = null;
        }

        /// <summary>
        /// Sets EntireAccounts to 1 and IsExcelClick, then requests data; the reply handler sees
        /// EntireAccounts 1 and exports instead of filling the grid.
        /// </summary>
        private void ExcelClicked(GridControl grid, bool ShowAccountInfo = true)
        {
            if (!ShowTimer)
                ShowTimer = true;
            IsExcelClick = true;
            objNotPrfLossFilterCriteria.EntireAccounts = 1;
            CallTransactionForClient(false, lIsZoom);
        }
        /// <summary>
        /// Asks the report service for an exported file of the current criteria with OptionParam
        /// "Email"; the completion handler opens the email dialog with it attached. Errors raised
        /// while starting the call are logged and the spinner is hidden.
        /// </summary>
        private void EmailClicked()
        {
            try
            {
                ShowTimer = true;
                _ReportProxy = ServiceFactory.CreateReportDataClient();
                objNotPrfLossFilterCriteria.OptionParam = "Email";
                if (FormType == FormTypeName.ClientsBill)
                {
                    _ReportProxy.ExportClientBillRptAsync(objNotPrfLossFilterCriteria);
                    _ReportProxy.ExportClientBillRptCompleted += new System.EventHandler<ExportClientBillRptCompletedEventArgs>(_ReportProxy_ExportClientBillRptCompleted);
                }
                else
                {
                    _ReportProxy.ExporttransactionRptAsync(objNotPrfLossFilterCriteria);
                    _ReportProxy.ExporttransactionRptCompleted += new System.EventHandler<ExporttransactionRptCompletedEventArgs>(_ReportProxy_ExporttransactionRptCompleted);
                }
            }
            catch (Exception Ex)
            {
                ShowTimer = false;
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(Ex.Message, Ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Binds each navigation-bar action to its handler; each lambda returns true to the caller.
        /// </summary>
        private void ButtonFuncCall()
        {
            cntrlSettlementWiseCodes.navCrud.BrowseFunc = () =>
            {
                BrowseClicked();
                return true;
            };
            cntrlSettlementWiseCodes.navCrud.RefreshFunc = () =>
            {
                RefreshClicked();
                return true;
            };
            cntrlSettlementWiseCodes.navCrud.PrintFunc = () =>
            {
                PrintClicked();
                return true;
            };
            cntrlSettlementWiseCodes.navCrud.ExportToExcelFunc = () =>
            {
                ExcelClicked(gridTransactions);
                return true;
            };
            cntrlSettlementWiseCodes.navCrud.SendMailFunc = () =>
            {
                EmailClicked();
                return true;
            };
            cntrlSettlementWiseCodes.navCrud.InfoFunc = () =>
            {
                InfoClick();
                return true;
            };
            cntrlSettlementWiseCodes.ButtonInfoOk.myButtonFunc = () =>
            {
                cntrlSettlementWiseCodes.ButtonInfo_Click();
                return true;
            };
        }
        /// <summary>
        /// Shows the shortcut help panel; Form_Keydown hides it again on K.
        /// </summary>
        private void InfoClick()
        {
            this.ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// In transaction modes, double-clicking a popup row opens a notional profit and loss tab
        /// for that row with the current criteria.
        /// </summary>
        private void frmNewBrowse_GridRowDoubleClicked(object sender, RowDoubleClickEventArgs e)
        {
            if (FormType == FormTypeName.ClientsBill)
            {
                GetClientBill obTRD = (GetClientBill)frmNewBrowse.GridControl.SelectedItem;
            }
            else
            {
                TransactionEntity obTRD = (TransactionEntity)frmNewBrowse.GridControl.SelectedItem;
                NotionalProfitLossDerScreen objNotionalDerScreen = new NotionalProfitLoss.NotionalProfitLossDerScreen(obTRD, objNotPrfLossFilterCriteria, objNotPrfLossFilterCriteria.FormType);
                AddTabItem(objNotionalDerScreen, string.Format("Notional Profit Loss"));
            }
        }

        /// <summary>
        /// F9 on a valid focused row drills down. Exchange and scrip modes open a notional profit
        /// and loss tab. Client-bill mode opens a client-wise transaction book locked to the row's
        /// client and scrip.
        /// </summary>
        private void gridTransactions_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key.Equals(Key.F9))
            {
                if (gridTransactions.IsValidRowHandle(dgvTransactions.FocusedRowHandle))
                {
                    objNotPrfLossFilterCriteria.ExchangeBookType = cntrlSettlementWiseCodes.cboExchangeBooktypeText;

                    if (FormType != FormTypeName.ClientsBill)
                    {
                        TransactionEntity objTransEntity = (TransactionEntity)gridTransactions.SelectedItem;
                        if (FormType != FormTypeName.ClientWise)
                        {
                            NotionalProfitLossDerScreen objNotionalDerScreen = new NotionalProfitLossDerScreen(objTransEntity,
                                   objNotPrfLossFilterCriteria, objNotPrfLossFilterCriteria.FormType);
                            AddTabItem(objNotionalDerScreen, string.Format("{0} - Notional Profit Loss", TitleHint));
                        }
                    }
                    else
                    {
                        GetClientBill objTRD = (GetClientBill)gridTransactions.SelectedItem;

                        // No case in LableChange matches "ClientWise", so FormType on the nested
                        // screen is set directly further down.
                        _objNormalRegister = new TransactionsScreen("ClientWise");
                        _objNormalRegister._ClientFilter = objTRD.CCLIENTCODE.Trim();
                        _objNormalRegister._ScripFilter = objTRD.CSCRIPCODE.Trim();

                        _objNormalRegister.cntrlSettlementWiseCodes.cboExchangeBooktype.Text = cntrlSettlementWiseCodes.cboExchangeBooktype.Text;
                        _objNormalRegister.cntrlSettlementWiseCodes.cboExchangeBooktypeText = cntrlSettlementWiseCodes.cboExchangeBooktype.Text;
                        // ParseExact throws FormatException unless the date box displays exactly
                        // dd/MM/yyyy.
                        _objNormalRegister.cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria.TransactionDate = DateTime.ParseExact(cntrlSettlementWiseCodes.dtTransaction.DisplayText
                                                                                                    , "dd/MM/yyyy", new CultureInfo("en-GB"));

                        _objNormalRegister.cntrlSettlementWiseCodes.txtAccCode.Text = cntrlSettlementWiseCodes.txtAccCode.Text;
                        _objNormalRegister.cntrlSettlementWiseCodes.ctxtAccCode.Text = cntrlSettlementWiseCodes.txtAccCode.Text;
                        _objNormalRegister.cntrlSettlementWiseCodes.ctxtAccName.Text = cntrlSettlementWiseCodes.txtAccName.Text;
                        _objNormalRegister.cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria.FIBSACCT = objNotPrfLossFilterCriteria.FIBSACCT;
                        // Sets the nested screen's account code and keeps it in this screen's
                        // tcClientCode. The nested non-browse call turns OOWNCODE into the client
                        // filter and keeps the preset scrip filter, so a row with client " C01 "
                        // and scrip "S5" loads only C01's S5 trades.
                        _objNormalRegister.objNotPrfLossFilterCriteria.OOWNCODE = tcClientCode = objTRD.CCLIENTCODE.Trim();

                        _objNormalRegister.cntrlSettlementWiseCodes.dtTransaction.IsReadOnly = true;
                        _objNormalRegister.cntrlSettlementWiseCodes.ctxtAccCode.IsReadOnly = true;
                        _objNormalRegister.cntrlSettlementWiseCodes.cboExchangeBooktype.IsReadOnly = true;
                        _objNormalRegister.cntrlSettlementWiseCodes.cboSorting.IsReadOnly = true;
                        _objNormalRegister.FormType = FormTypeName.ClientWise;
                        _objNormalRegister.cntrlSettlementWiseCodes.ButtonInfoOk.Visibility = System.Windows.Visibility.Collapsed;
                        _objNormalRegister.cntrlSettlementWiseCodes.layoutGroup2.Visibility = System.Windows.Visibility.Collapsed;

                        _objNormalRegister.EnableButtons(false);
                        _objNormalRegister.cntrlSettlementWiseCodes.EnableControls(false);
                        _objNormalRegister.ShowTimer = true;
                        // Passing true for lZoomClick makes the nested reply enable only the Info
                        // button, matching the locked inputs.
                        _objNormalRegister.CallTransactionForClient(false, true);
                        AddTabItem(_objNormalRegister, string.Format("{0} - Transaction Book", TitleHint));
                    }

                }
            }
        }
        /// <summary>
        /// Hides the shortcut help panel on K; errors are written to the error log instead of
        /// propagating.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.Key)
                {
                    case Key.K:
                        this.ShowShortcutKeyInfo = false;
                        break;
                }

            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OK on the filter control clears the grid, resets EntireAccounts to 0 so the next reply
        /// fills the grid, and sets the spinner from the flag passed in.
        /// </summary>
        private void cntrlSettlementWiseCodes_ButtonOkClick(bool IsTrue)
        {
            gridTransactions.ItemsSource = null;
            objNotPrfLossFilterCriteria.EntireAccounts = 0;
            this.ShowTimer = IsTrue;
        }

        /// <summary>
        /// Double-clicking a main-grid row drills down the same way as F9, except that client-wise
        /// rows also open the profit and loss tab. The cash, F&amp;O and bill-summary clauses are
        /// built first so the new tab gets them on the criteria.
        /// </summary>
        private void dgvTransactions_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (gridTransactions.IsValidRowHandle(dgvTransactions.FocusedRowHandle))
            {
                objNotPrfLossFilterCriteria.ExchangeBookType = cntrlSettlementWiseCodes.cboExchangeBooktypeText;

                if (FormType != FormTypeName.ClientsBill)
                {
                    TransactionEntity objTransEntity = (TransactionEntity)gridTransactions.SelectedItem;
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
                    objNotPrfLossFilterCriteria.BillFilterString = PrepareExchangeOption("Billsum");
                    NotionalProfitLossDerScreen objNotionalDerScreen = new NotionalProfitLossDerScreen(objTransEntity,
                           objNotPrfLossFilterCriteria, objNotPrfLossFilterCriteria.FormType);
                    AddTabItem(objNotionalDerScreen, string.Format("{0} - Notional Profit Loss", TitleHint));
                }
                else
                {
                    GetClientBill objTRD = (GetClientBill)gridTransactions.SelectedItem;

                    _objNormalRegister = new TransactionsScreen("ClientWise");
                    _objNormalRegister._ClientFilter = objTRD.CCLIENTCODE.Trim();
                    _objNormalRegister._ScripFilter = objTRD.CSCRIPCODE.Trim();

                    _objNormalRegister.cntrlSettlementWiseCodes.cboExchangeBooktype.Text = cntrlSettlementWiseCodes.cboExchangeBooktype.Text;
                    _objNormalRegister.cntrlSettlementWiseCodes.cboExchangeBooktypeText = cntrlSettlementWiseCodes.cboExchangeBooktype.Text;
                    _objNormalRegister.cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria.TransactionDate = DateTime.ParseExact(cntrlSettlementWiseCodes.dtTransaction.DisplayText
                                                                                                , "dd/MM/yyyy", new CultureInfo("en-GB"));

                    // If this screen's code box is blank, the row's client code is used for both
                    // code boxes of the nested screen.
                    _objNormalRegister.cntrlSettlementWiseCodes.txtAccCode.Text = string.IsNullOrWhiteSpace(cntrlSettlementWiseCodes.txtAccCode.Text) ? objTRD.CCLIENTCODE :
                        cntrlSettlementWiseCodes.txtAccCode.Text;
                    _objNormalRegister.cntrlSettlementWiseCodes.ctxtAccCode.Text = string.IsNullOrWhiteSpace(cntrlSettlementWiseCodes.txtAccCode.Text) ? objTRD.CCLIENTCODE :
                        cntrlSettlementWiseCodes.txtAccCode.Text;
                    _objNormalRegister.cntrlSettlementWiseCodes.ctxtAccName.Text = cntrlSettlementWiseCodes.txtAccName.Text;
                    _objNormalRegister.cntrlSettlementWiseCodes.objNotPrfLossFilterCriteria.FIBSACCT = objNotPrfLossFilterCriteria.FIBSACCT;
                    _objNormalRegister.objNotPrfLossFilterCriteria.OOWNCODE = tcClientCode = objTRD.CCLIENTCODE.Trim();

                    _objNormalRegister.cntrlSettlementWiseCodes.dtTransaction.IsReadOnly = true;
                    _objNormalRegister.cntrlSettlementWiseCodes.ctxtAccCode.IsReadOnly = true;
                    _objNormalRegister.cntrlSettlementWiseCodes.cboExchangeBooktype.IsReadOnly = true;
                    _objNormalRegister.cntrlSettlementWiseCodes.cboSorting.IsReadOnly = true;
                    _objNormalRegister.FormType = FormTypeName.ClientWise;
                    _objNormalRegister.cntrlSettlementWiseCodes.ButtonInfoOk.Visibility = System.Windows.Visibility.Collapsed;
                    _objNormalRegister.cntrlSettlementWiseCodes.layoutGroup2.Visibility = System.Windows.Visibility.Collapsed;

                    _objNormalRegister.EnableButtons(false);
                    _objNormalRegister.cntrlSettlementWiseCodes.EnableControls(false);
                    _objNormalRegister.ShowTimer = true;
                    _objNormalRegister.CallTransactionForClient(false, true);
                    AddTabItem(_objNormalRegister, string.Format("{0} - Transaction Book", TitleHint));
                }
            }
        }
        /// <summary>
        /// AccCodeChanged Event for clear grid
        /// </summary>
        void cntrlSettlementWiseCodes_AccChangedEvent(object sender, RoutedEventArgs e)
        {
            // Binding an empty list clears old rows once the account changes; client-bill mode
            // leaves its grid alone.
            if (FormType != FormTypeName.ClientsBill)
            {
                _listTransactionEntity = new List<TransactionEntity>();
                gridTransactions.ItemsSource = _listTransactionEntity;
            }
        }

        /// <summary>
        /// Custom total for client bills: credit and debit amounts count only rows whose matching
        /// exclusion column displays "N". For NCRAMOUNT rows of 100 (N), 50 (Y) and 25 (N) the
        /// total is 125. In other modes custom totals stay 0.
        /// </summary>
        private void gridTransactions_CustomSummary(object sender, CustomSummaryEventArgs e)
        {
            switch (e.SummaryProcess)
            {
                case CustomSummaryProcess.Start:
                    {
                        e.TotalValue = 0;
                        break;
                    }
                case CustomSummaryProcess.Calculate:
                    {
                        if (FormType == FormTypeName.ClientsBill)
                        {
                            // The display text of the row's own NCRNOTINCL or NDRNOTINCL cell
                            // decides inclusion, so it depends on how that column is rendered.
                            if (gridTransactions.GetCellDisplayText(e.RowHandle, "NCRNOTINCL") == "N" && e.Item.FieldName == "NCRAMOUNT"
                                   && !string.IsNullOrWhiteSpace(e.Item.FieldName))
                            {
                                e.TotalValue = Convert.ToDouble(e.TotalValue) + Convert.ToDouble(e.FieldValue);
                                _GetCrAmoutValue = Convert.ToDouble(e.TotalValue) + Convert.ToDouble(e.FieldValue);
                            }
                            if (gridTransactions.GetCellDisplayText(e.RowHandle, "NDRNOTINCL") == "N" && e.Item.FieldName == "NDRAMOUNT"
                                && !string.IsNullOrWhiteSpace(e.Item.FieldName))
                            {
                                e.TotalValue = Convert.ToDouble(e.TotalValue) + Convert.ToDouble(e.FieldValue);
                                _GetDrAmoutValue = Convert.ToDouble(e.TotalValue) + Convert.ToDouble(e.FieldValue);
                            }
                        }
                        break;
                    }
                case CustomSummaryProcess.Finalize:
                    {
                        // Finalize only marks the accumulated value as ready.
                        e.TotalValueReady = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Sorting by PCSCRIPNAME compares list-source row indexes, so rows keep the order the
        /// service returned them in.
        /// </summary>
        private void gridTransactions_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column.FieldName == "PCSCRIPNAME")
                e.Result = System.Collections.Generic.Comparer<int>.Default.Compare(e.ListSourceRowIndex1, e.ListSourceRowIndex2);
            e.Handled = true;
        }
        #region Client Bill Event
        /// <summary>
        /// Client-bill email reply: detaches itself, hides the spinner and, without an error, opens
        /// a modal email dialog with the exported file attached and the account code in the
        /// subject.
        /// </summary>
        private void _ReportProxy_ExportClientBillRptCompleted(object sender, ExportClientBillRptCompletedEventArgs e)
        {
            _ReportProxy.ExportClientBillRptCompleted -= new System.EventHandler<ExportClientBillRptCompletedEventArgs>(_ReportProxy_ExportClientBillRptCompleted);
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                EmailParameter emailParameter = new EmailParameter();
                emailParameter.AttachmentPath = e.Result;
                emailParameter.Subject = string.Format("CLIENT BILL FOR : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                // Addresses come from the first entry of the filter control's client list, which
                // must not be empty; an empty address becomes null.
                emailParameter.ToAddress = cntrlSettlementWiseCodes.listClients[0].TOMailAddress != string.Empty ? cntrlSettlementWiseCodes.listClients[0].TOMailAddress : null;
                emailParameter.CcAddress = cntrlSettlementWiseCodes.listClients[0].CCMailAddress != string.Empty ? cntrlSettlementWiseCodes.listClients[0].CCMailAddress : null;
                emailParameter.BccAddress = cntrlSettlementWiseCodes.listClients[0].BCCMailAddress != string.Empty ? cntrlSettlementWiseCodes.listClients[0].BCCMailAddress : null;
                MyDxWindow popupWin = new MyDxWindow()
                {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    ResizeMode = ResizeMode.NoResize,
                    SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    Title = "Send Email"
                };
                FenraTo.Common.SendEmailOptions userControl = new FenraTo.Common.SendEmailOptions(emailParameter, popupWin);
                popupWin.Content = userControl;
                popupWin._CurrActionControl = userControl.navCrud;
                popupWin.ShowDialog();
            }
        }
        #endregion
        #region NormalEvent
        /// <summary>
        /// Transaction reply. It detaches itself and decodes rows, leaving an empty list on error.
        /// It then sends rows to the browse popup, or fills the main grid when EntireAccounts is 0.
        /// When EntireAccounts is 1 it exports every row to Excel with temporary client columns.
        /// </summary>
        private void _QueryDataProxy_getTransactionsCompleted(object sender, getTransactionsCompletedEventArgs e)
        {
            _QueryDataProxy.getTransactionsCompleted -= new System.EventHandler<getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
            ShowTimer = false;
            _listTransactionEntity = new List<TransactionEntity>();
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                dgvTransactions.ClientCode = objNotPrfLossFilterCriteria.OOWNCODE;
                dgvTransactions.ClientName = objNotPrfLossFilterCriteria.FIBSACCT;
                // The client code and name are stored on the grid view before decoding, for the
                // view's own use.
                DeCompressor.Execute(e.Result, out _listTransactionEntity);
            }
            if (IsBrowseClick)
            {
                cntrlSettlementWiseCodes.EnableControls(true);
                ShowTimer = false;
                frmNewBrowse.GridControl.ItemsSource = _listTransactionEntity;
                frmNewBrowse.EnableButton(true);
                IsBrowseClick = false;
                // A blank account code after browsing is restored from the value saved when Browse
                // started.
                if (string.IsNullOrWhiteSpace(objNotPrfLossFilterCriteria.OOWNCODE))
                    objNotPrfLossFilterCriteria.OOWNCODE = tcClientCode;
            }
            else
            {
                if (objNotPrfLossFilterCriteria.EntireAccounts == 0)
                {
                    if (!lIsZoom) cntrlSettlementWiseCodes.EnableControls(true);
                    else cntrlSettlementWiseCodes.navCrud.EnableButton(ActionButtonType.Info, true);
                    // The grid and _TransactionDetails both get the rows sorted by client name;
                    // the copy is what an Excel export later restores.
                    gridTransactions.ItemsSource = _listTransactionEntity.OrderBy(p => p.ClientName);
                    _TransactionDetails = new List<TransactionEntity>(_listTransactionEntity.OrderBy(p => p.ClientName));
                }
                else if (objNotPrfLossFilterCriteria.EntireAccounts == 1)
                {
                    // The export is logged through the authentication service's option history
                    // before the grid is changed.
                    _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                    _Proxyauthentctn.OptionHistoryAsync("QweryData", "Transaction Details (Client Wise) - Excel Click", 214);
                    GridControl GridControl = gridTransactions;
                    GridColumn Code = new GridColumn { FieldName = "ClientCode", Header = "Client Code", Width = 100, Visible = true };
                    GridColumn Name = new GridColumn { FieldName = "ClientName", Header = "Client Name", Width = 100, Visible = true };
                    // Rows are ordered by client name, then code, and two client columns are
                    // inserted at the front so each exported row shows its client.
                    _listTransactionEntity = _listTransactionEntity.OrderBy(X => X.ClientName).ThenBy(Y => Y.ClientCode).ToList();
                    GridControl.Columns.Insert(0, Code);
                    GridControl.Columns.Insert(1, Name);
                    GridControl.ItemsSource = _listTransactionEntity;

                    string tcHTitle = string.Empty;

                    if (FormType == FormTypeName.ClientWise)
                        tcHTitle = string.Format("Client Wise Transactions for the Financial Year : {0} |", CurrentCompany.FinancialYear);
                    else
                        if (FormType == FormTypeName.StockExchangeWise)
                            tcHTitle = string.Format("Stock Exchange Wise Transactions for the Financial Year : {0} |", CurrentCompany.FinancialYear);
                        else
                            tcHTitle = string.Format("Scrip Wise Transactions for the Financial Year : {0} |", CurrentCompany.FinancialYear);
                    // Header text, with pipes separating lines: mode and financial year, "Date :
                    // dd/MM/yyyy", then one "EXCH-GROUP-VALLAN; " entry per selected settlement,
                    // for example "NSE-A-101; ".
                    tcHTitle += string.Format("Date : {0}|", objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy"));

                    string strBookType = "Exchange-BookType-Settlement : ";
                    List<SettlementMasterEntity> lstSettl = cntrlSettlementWiseCodes._listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList();
                    foreach (SettlementMasterEntity Set in lstSettl)
                        strBookType += string.Format("{0}-{1}-{2}; ", Set.EXCHCODE, Set.GROUPNAME, Set.VALLAN);
                    tcHTitle += strBookType;
                    cntrlSettlementWiseCodes.EnableControls(true);

                    // The callback passed to ExportDataGrid rebinds the grid to
                    // _TransactionDetails and removes the two temporary columns, returning the
                    // screen to its pre-export state.
                    string strfile = ExportToExcel.ExportDataGrid(GridControl, "Transactions", "Transactions", tcHTitle, BriroRex.User._Current.CompanyName, "", "", AppResources.XLVersion, 0, () =>
                    {
                        ShowTimer = false;
                        gridTransactions.ItemsSource = _TransactionDetails;
                        GridControl.Columns.Remove(Name);
                        GridControl.Columns.Remove(Code);
                    });

                }
            }
        }

        /// <summary>
        /// Transaction email reply: the subject names the client, exchange or scrip by mode,
        /// addresses come from the first client entry as for the bill, and the spinner is hidden
        /// whatever the outcome.
        /// </summary>
        private void _ReportProxy_ExporttransactionRptCompleted(object sender, ExporttransactionRptCompletedEventArgs e)
        {
            _ReportProxy.ExporttransactionRptCompleted -= new System.EventHandler<ExporttransactionRptCompletedEventArgs>(_ReportProxy_ExporttransactionRptCompleted);
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                EmailParameter emailParameter = new EmailParameter();
                emailParameter.AttachmentPath = e.Result;
                if (FormType == FormTypeName.ClientWise)
                    emailParameter.Subject = string.Format("TRANSACTIONS FOR CLIENT : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                else if (FormType == FormTypeName.StockExchangeWise)
                    emailParameter.Subject = string.Format("TRANSACTIONS FOR STOCK EXCHANGE : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                else if (FormType == FormTypeName.ScripWise)
                    emailParameter.Subject = string.Format("TRANSACTIONS FOR SCRIP : {0} ", objNotPrfLossFilterCriteria.OOWNCODE);
                emailParameter.ToAddress = cntrlSettlementWiseCodes.listClients[0].TOMailAddress != string.Empty ? cntrlSettlementWiseCodes.listClients[0].TOMailAddress : null;
                emailParameter.CcAddress = cntrlSettlementWiseCodes.listClients[0].CCMailAddress != string.Empty ? cntrlSettlementWiseCodes.listClients[0].CCMailAddress : null;
                emailParameter.BccAddress = cntrlSettlementWiseCodes.listClients[0].BCCMailAddress != string.Empty ? cntrlSettlementWiseCodes.listClients[0].BCCMailAddress : null;
                MyDxWindow popupWin = new MyDxWindow()
                {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    ResizeMode = ResizeMode.NoResize,
                    SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    Title = "Send Email"
                };
                FenraTo.Common.SendEmailOptions userControl = new FenraTo.Common.SendEmailOptions(emailParameter, popupWin);
                popupWin.Content = userControl;
                popupWin._CurrActionControl = userControl.navCrud;
                popupWin.ShowDialog();
            }
            ShowTimer = false;
        }
        #endregion
        #region ClientBillEvent
        /// <summary>
        /// Bill-zoom reply: decodes modClientBillZoom rows, enables the inputs and buttons, and
        /// fills the main grid. In browse mode it also fills the popup sorted by scrip name.
        /// </summary>
        private void _MainReportProxy_getoleBilldisplayCompleted(object sender, getoleBilldisplayCompletedEventArgs e)
        {
            _MainReportProxy.getoleBilldisplayCompleted -= new System.EventHandler<getoleBilldisplayCompletedEventArgs>(_MainReportProxy_getoleBilldisplayCompleted);
            List<modClientBillZoom> _listGetClientBillZoom = new List<modClientBillZoom>();
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out _listGetClientBillZoom, true))
            {
                cntrlSettlementWiseCodes.EnableControls(true);
                EnableButtons(true);
                if (_listGetClientBillZoom != null)
                {
                    gridTransactions.ItemsSource = _listGetClientBillZoom;
                    gridTransactions.Focus();
                }
                if (IsBrowseClick)
                {
                    cntrlSettlementWiseCodes.EnableControls(true);
                    ShowTimer = false;
                    frmNewBrowse.GridControl.ItemsSource = _listGetClientBillZoom.OrderBy(p => p.CSCRIPNAME);
                    IsBrowseClick = false;
                }
            }
        }
        /// <summary>
        /// Client-bill reply. It detaches itself, re-enables the inputs, the OK button and, outside
        /// zoom, the nav buttons, then decodes the rows. Browse sends them to the popup.
        /// EntireAccounts 0 fills the main grid, and 1 exports all clients to Excel.
        /// </summary>
        private void _MainReportProxy_GetClientBillCompleted(object sender, GetClientBillCompletedEventArgs e)
        {
            _MainReportProxy.GetClientBillCompleted -= new System.EventHandler<GetClientBillCompletedEventArgs>(_MainReportProxy_GetClientBillCompleted);
            cntrlSettlementWiseCodes.EnableControls(true);
            cntrlSettlementWiseCodes.ButtonInfoOk.IsEnabled = true;
            if (!lIsZoom) EnableButtons(true);
            _listGetClientBillEntity = new List<GetClientBill>();
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out _listGetClientBillEntity))
            {
                if (DeCompressor.ErrorHandle(this, e.Error, ""))
                {
                    cntrlSettlementWiseCodes.EnableControls(true);
                    dgvTransactions.ClientCode = objNotPrfLossFilterCriteria.OOWNCODE;
                    dgvTransactions.ClientName = objNotPrfLossFilterCriteria.FIBSACCT;
                    DeCompressor.Execute(e.Result, out _listGetClientBillEntity);
                }
                // Browse rows go to the popup unsorted and its loading panel is hidden.
                if (IsBrowseClick)
                {
                    frmNewBrowse.GridControl.ItemsSource = _listGetClientBillEntity;
                    frmNewBrowse.GridControl.ShowLoadingPanel = false;
                    IsBrowseClick = false;
                }
                else
                {
                    // The name-sorted rows are bound and also copied to _ClientBill, which the
                    // export callback restores.
                    if (objNotPrfLossFilterCriteria.EntireAccounts == 0)
                    {
                        cntrlSettlementWiseCodes.EnableControls(true);
                        gridTransactions.ItemsSource = _listGetClientBillEntity.OrderBy(p => p.CCLIENTNAME);
                        _ClientBill = new List<GetClientBill>(_listGetClientBillEntity.OrderBy(p => p.CCLIENTNAME));
                    }
                    else if (objNotPrfLossFilterCriteria.EntireAccounts == 1)
                    {
                        GridControl GridControl = gridTransactions;
                        GridColumn Code = new GridColumn { FieldName = "CCLIENTCODE", Header = "Client Code", Width = 100, Visible = true };
                        GridColumn Name = new GridColumn { FieldName = "CCLIENTNAME", Header = "Client Name", Width = 100, Visible = true };
                        _listGetClientBillEntity = _listGetClientBillEntity.OrderBy(X => X.CCLIENTNAME).ThenBy(Y => Y.CCLIENTCODE).ToList();
                        GridControl.Columns.Insert(0, Code);
                        GridControl.Columns.Insert(1, Name);
                        GridControl.ItemsSource = _listGetClientBillEntity;
                        string HTitle = string.Empty;
                        HTitle = string.Format("Client Bill for the Financial Year : {0} |", CurrentCompany.FinancialYear);
                        // "01/01/0001" is the dd/MM/yyyy form of an unset DateTime; in that case
                        // the date box text is used, with any "00:00:00" removed.
                        HTitle += string.Format("Date : {0}|", objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy") == "01/01/0001" ? 
                            cntrlSettlementWiseCodes.dtTransaction.Text.Replace("00:00:00", "") : objNotPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy"));
                        string strBookType = "Exchange-BookType-Settlement : ";
                        List<SettlementMasterEntity> lstSettl = cntrlSettlementWiseCodes._listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList();
                        foreach (SettlementMasterEntity Set in lstSettl)
                            strBookType += string.Format("{0}-{1}-{2}; ", Set.EXCHCODE, Set.GROUPNAME, Set.VALLAN);
                        HTitle += strBookType;
                        // As for transactions, the export callback rebinds the grid to the saved
                        // _ClientBill rows and removes the two temporary client columns.
                        string strfile = ExportToExcel.ExportDataGrid(GridControl, "ClientBill", "ClientBill", HTitle, BriroRex.User._Current.CompanyName, "", "", AppResources.XLVersion, 0, () =>
                        {
                            ShowTimer = false;
                            gridTransactions.ItemsSource = _ClientBill;
                            GridControl.Columns.Remove(Name);
                            GridControl.Columns.Remove(Code);
                        });
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the window title for the current FormType and renames the first tab of
        /// TabControl, which must already hold at least one item.
        /// </summary>
        public string GetTitle()
        {
            _Title = string.Empty;
            if (FormType == FormTypeName.ClientWise)
            {
                _Title = "Transaction Details (Client Wise)";
                ((DXTabItem)TabControl.Items[0]).Header = "Client Wise Transaction Book - Main Window";
            }
            else if (FormType == FormTypeName.ScripWise)
            {
                _Title = "Transaction Details (Scrip Wise)";
                ((DXTabItem)TabControl.Items[0]).Header = "Scrip Wise Transaction Book - Main Window";
            }
            else if (FormType == FormTypeName.StockExchangeWise)
            {
                _Title = "Transaction Details (Stock Exchange Wise)";
                ((DXTabItem)TabControl.Items[0]).Header = "Stock Exchange Wise Transaction Book - Main Window";
            }

            if (FormType == FormTypeName.ClientsBill)
            {
                _Title = "Client's Bill";
                ((DXTabItem)TabControl.Items[0]).Header = "Client's Bill - Main Window";
            }
            return _Title;
        }

        /// <summary>
        /// Focus goes to the transaction date box, the same control both constructors focus.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return cntrlSettlementWiseCodes.dtTransaction; }
        }

        /// <summary>
        /// Releases the screen: detaches every handler this code attached, aborts any service
        /// client and nulls the data, resources and layout. Nothing on the screen is usable
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            #region Dispose
            _listTransactionEntity = null;
            _listGetClientBillEntity = null;
            _listGetClientBillDerEntity = null;
            _TransactionDetails = null;
            _ClientBill = null;
            objNotPrfLossFilterCriteria = null;
            if (objNotionalProfitLossClientFile != null)
            {
                objNotionalProfitLossClientFile.Dispose();
                objNotionalProfitLossClientFile = null;
            }
            if (mSearchBox != null) mSearchBox = null;
            if (frmNewBrowse != null)
            {
                frmNewBrowse.GridRowDoubleClicked -= new BrowsePopup.RowDoubleClickEventHandler(frmNewBrowse_GridRowDoubleClicked);
                frmNewBrowse = null;
            }
            // Completion handlers are detached before Abort, so no reply handler runs against the
            // fields cleared below.
            if (_QueryDataProxy != null)
            {
                _QueryDataProxy.getTransactionsCompleted -= new System.EventHandler<getTransactionsCompletedEventArgs>(_QueryDataProxy_getTransactionsCompleted);
                _QueryDataProxy.Abort(); _QueryDataProxy = null;
            }
            if (_ReportProxy != null)
            {
                _ReportProxy.ExportClientBillRptCompleted -= new System.EventHandler<ExportClientBillRptCompletedEventArgs>(_ReportProxy_ExportClientBillRptCompleted);
                _ReportProxy.ExporttransactionRptCompleted -= new System.EventHandler<ExporttransactionRptCompletedEventArgs>(_ReportProxy_ExporttransactionRptCompleted);
                _ReportProxy.Abort(); _ReportProxy = null;
            }
            if (_MainReportProxy != null)
            {
                _MainReportProxy.getoleBilldisplayCompleted -= new System.EventHandler<getoleBilldisplayCompletedEventArgs>(_MainReportProxy_getoleBilldisplayCompleted);
                _MainReportProxy.GetClientBillCompleted -= new System.EventHandler<GetClientBillCompletedEventArgs>(_MainReportProxy_GetClientBillCompleted);
                _MainReportProxy.Abort(); _MainReportProxy = null;
            }
            if (dxTransPrint != null)
            {
                dxTransPrint.Closed -= new System.EventHandler(dxTransPrint_Closed);
                dxTransPrint = null;
            }
            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort(); _Proxyauthentctn = null;
            }
            // Text and number fields are reset in chained assignments; repeated names in the chain
            // are simply assigned again.
            FieldHeader = FieldName = ColumnVisible = ColumnWidth = DataType = ColumnSummary = strInnerQuery = _Title = _ClientFilter = _ScripFilter = tcClientCode = tcStartclientname = tcEndclientname = tcExchangecode = tcBooktypecode = tcClientFilter = tcStartclientname = tcEndclientname = title = null;
            tnEntireexchange = tnStartsettlement = tnEntirebooktype = tnStartsettlement = tnIgnorefirmnumber =
            tnEntirebooktype = tnEndSettlement = tnDatasessionid = tnAngleselection = tnEntireDate = 0;
            KeyUp -= new KeyEventHandler(Form_Keydown);
            lstShortcutInfo.Clear();
            lstShortcutInfo = null;
            _GetCrAmoutValue = _GetDrAmoutValue = 0;
            gridTransactions.KeyUp -= new System.Windows.Input.KeyEventHandler(gridTransactions_KeyUp);
            gridTransactions.CustomColumnSort -= new CustomColumnSortEventHandler(gridTransactions_CustomColumnSort);
            gridTransactions.CustomSummary -= new CustomSummaryEventHandler(gridTransactions_CustomSummary);
            gridTransactions.TotalSummary.Clear();
            gridTransactions.ItemsSource = null;
            gridTransactions.Columns.Clear(); gridTransactions = null;
            // Named resources are nulled one by one before the dictionary is cleared and dropped.
            Resources["BooleanToIntConverter"] = Resources["StringToColorConverNotional"]
                                                 = Resources["OpnTypColumnTemplate"] = Resources["OpnTypColumnTemplate2"]
                                                 = Resources["OpnTypColumnTemplate3"] = Resources["OpnTypColumnTemplate4"]
                                                 = Resources["OpnTypColumnTemplate5"] = Resources["StringToColorConvertTxn"]
                                                 = Resources["TransactionTypeColumn1"]
                                                 = null;
            Resources.Clear(); Resources = null;
            LayoutRoot1.Children.Clear(); LayoutRoot.Children.Clear();
            LayoutRoot1 = null; LayoutRoot = null;
            cntrlSettlementWiseCodes.AccChangedEvent -= new SettlementWiseCodes.LookUpEditHandler(cntrlSettlementWiseCodes_AccChangedEvent);
            cntrlSettlementWiseCodes.ButtonOkClick -= new SettlementWiseCodes.OkClick(cntrlSettlementWiseCodes_ButtonOkClick);
            cntrlSettlementWiseCodes = null;
            dgvTransactions.RowDoubleClick -= new RowDoubleClickEventHandler(dgvTransactions_RowDoubleClick);
            dgvTransactions = null;
            this.DataContext = this.Content = null;


            #endregion
        }

        /// <summary>
        /// IBaseControl members this screen doesn't implement: they return null or do nothing.
        /// </summary>
        public MyBackStage GetBackStageControl()
        { return null; }

        public Operations GetCRUDControl()
        { return null; }

        public void IntializeCRUD() { }
        public object GetExcelParameters() { return null; }

    }
}
