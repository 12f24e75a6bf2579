/*
 * Shows a shortage-delivery report: the user picks a transaction date, loads that date's
 * settlements into a multi-select combo, and then loads report rows into a grid. The search button
 * calls CallSettlementDetails, whose completion handler filters and preselects settlements and
 * then runs FormatComboString, FormatString and CreateFilter. Refresh calls RefreshClick, which
 * reads the current selection back into _objShortageDeliveryEntity, rebuilds the filter strings
 * and requests the shortage rows; objQwery_getShortageDeliveryCompleted binds the result to the
 * grid. That entity is also LayoutRoot.DataContext, so the bound controls and this code share one
 * object. Excel export, printing and SMS all work from the loaded grid and its row list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Editors;
using Model;
using FenraTo.QueryDataProxy;
using AppControls;
using FenraTo.LDErrorWriter;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.LayoutControl;


namespace FenraTo.QueryData.SettlementwiseDetails
{
    public partial class ShortageDeliveryScreen : BaseControl,IBaseControl
    {
        #region Creation of Member Objects

        private LDSearchWindow frmSearchShort
        {
            get;
            set;
        }
        /// <summary>
        /// Settlements returned for the chosen date, already narrowed by segment and operation.
        /// Their NSelect flags hold the user's combo selection. Each settlement-details completion
        /// replaces the whole list.
        /// </summary>
        private List<SettlementMasterEntity> _listSettlementEntity = null;
        /// <summary>
        /// Rows of the last shortage result: the grid's ItemsSource and the source of the SMS list.
        /// Because it is protected internal, other types in the assembly can read it.
        /// </summary>
        protected internal List<ShortageDeliveryGrid> _listShortageDeliveryGrid = null;
        private List<SMSSEND> _listSMS = null;
        /// <summary>
        /// The subset of _listSettlementEntity with NSelect true. It is rebuilt from the flags each
        /// time it is needed, so it is never kept in sync on its own.
        /// </summary>
        private List<SettlementMasterEntity> _listselected = null;
        /// <summary>
        /// Grid rows picked for SMS by SMSClick. It is rebuilt on every SMS action.
        /// </summary>
        private List<ShortageDeliveryGrid> _listSelectedList = null;
        /// <summary>
        /// The one criteria object that the layout binds to, created in AddDefaultEntry.
        /// FormatString and CreateFilter write derived codes and SQL filter fragments into it, and
        /// RefreshClick passes its fields to the service.
        /// </summary>
        protected internal Model.ShortageDeliveryEntity _objShortageDeliveryEntity = null;
        private LDSendSMS gcSMS = null;
        /// <summary>
        /// A new client is created for every settlement or shortage request. The completion
        /// handlers unsubscribe through this field, so it must still hold the client that raised
        /// the event.
        /// </summary>
        private FenraTo.QueryDataProxy.QueryDataServiceClient objQwery = null;
        private FenraTo.AuthenticationProxy.AuthenticationServiceClient _Proxyauthentctn = null;
        /// <summary>
        /// The print dialog, held so that Dispose can detach it. dxShortagePrint_Closed sets it
        /// back to null.
        /// </summary>
        public MyDxWindow dxShortagePrint = null;
        private ShortageDeliveryFile objShortageDeliveryFile = null;
        private List<tbllds> lstShortcutInfo = new List<tbllds>();
        
        /// <summary>
        /// These six pipe-separated strings describe the grid columns by position. Entry i in each
        /// string belongs to the same column, so a column is added or removed by editing every
        /// string at the same index.
        /// </summary>
        private string FieldHeader = string.Empty;
        private string FieldName = string.Empty;
        private string ColumnVisible = string.Empty;
        private string ColumnWidth = string.Empty;
        private string DataType = string.Empty;
        private string ColumnSummary = string.Empty;

        #endregion
        #region Constructor
        /// <summary>
        /// The order here matters. AddDefaultEntry must create the bound entity before anything
        /// reads it, and _CurrActionControl is set before the navigation delegates are wired. The
        /// final EnableButtons(false) keeps Excel, Refresh, Print and Info off until data arrives.
        /// </summary>
        public ShortageDeliveryScreen()
        {
            InitializeComponent();
            ShortCutBind();
            _listSettlementEntity = new List<SettlementMasterEntity>();
            _listShortageDeliveryGrid = new List<ShortageDeliveryGrid>();
            _listSMS = new List<SMSSEND>();
            frmSearchShort = new LDSearchWindow();
            AddDefaultEntry();
            GridColumnGenerator();
            _CurrActionControl = navCrud;
            ButtonCrudActions();
            EnableButtons(false);
        }
        #endregion
        # region Form Events
        /// <summary>
        /// Drops the window reference once the dialog closes, so Dispose does not touch a closed
        /// window.
        /// </summary>
        private void dxShortagePrint_Closed(object sender, EventArgs e)
        {
            dxShortagePrint = null;
        }
        /// <summary>
        /// Only K does anything here: it hides the shortcut panel that InfoClick shows. Any other
        /// key returns without action, and exceptions are written to the error log under this
        /// method's name.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.Key)
                {
                    case Key.K:
                        ShowShortcutKeyInfo = false;
                        return;
                    default:
                        return;
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion
        #region ButtonClickEvents
        /// <summary>
        /// Enter or Space on the search button starts the same settlement lookup as a mouse click.
        /// </summary>
        private void ButtonEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Space)
                CallSettlementDetails();
        }
        private void butSearch_Click(object sender, RoutedEventArgs e)
        {
            CallSettlementDetails();
        }
        /// <summary>
        /// Recomputes the selection from the NSelect flags when the popup closes. FormatString then
        /// receives only the selected entries, so the group text and the first-entry codes follow
        /// the user's choice. With nothing ticked, only the combo text is cleared and the entity
        /// keeps its earlier values.
        /// </summary>
        private void cboExchangeBooktype_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            _listselected = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList();
            if (_listselected.Count > 0)
            {
                FormatString(_listselected);
            }
            else
                cboExchangeBooktype.Text = string.Empty;
        }
        #endregion
        #region ShortCutBind
        /// <summary>
        /// Fills the shortcut info grid with four display rows of name, key and description. These
        /// rows only label the keys and bind nothing.
        /// </summary>
        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "SMS", STr2 = "Ctrl + M", STr3 = "SMS Data" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        #endregion

        /// <summary>
        /// Refreshes the entity from the current selection before validating, so the request always
        /// uses the latest ticks. An empty string from ValidateControls means valid. Otherwise the
        /// message is shown and no request is sent.
        /// </summary>
        private void RefreshClick()
        {
            _listselected = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList();
            // With an empty selection FormatString leaves ExchangeCode, BookType and Settlement
            // unchanged, and ValidateControls then reports that no settlement is selected.
            FormatString(_listselected);
            string PsResult = ValidateControls();
            if (PsResult.Length == 0)
            {
                ShowTimer = true;
                // The filter strings and AngleSelection must be rebuilt before the call below,
                // because the service receives them as arguments.
                CreateFilter(_objShortageDeliveryEntity);
                objQwery = ServiceFactory.CreateQueryDataClient();
                objQwery.getShortageDeliveryAsync(_objShortageDeliveryEntity.AngleSelection, 1, "Oracle", string.Empty, string.Empty, _objShortageDeliveryEntity.ExchangeCode, _objShortageDeliveryEntity.BookType, _objShortageDeliveryEntity.Settlement, _objShortageDeliveryEntity.NodelFilter, _objShortageDeliveryEntity.PhysicalFilter, _objShortageDeliveryEntity.DematFilter, _objShortageDeliveryEntity.SettlementFilter, _objShortageDeliveryEntity.ProductFilter, _objShortageDeliveryEntity.tdTransferdate, _objShortageDeliveryEntity.tdPayoutdate, _objShortageDeliveryEntity.tnIncludemarginqty);
                objQwery.getShortageDeliveryCompleted += new EventHandler<FenraTo.QueryDataProxy.getShortageDeliveryCompletedEventArgs>(objQwery_getShortageDeliveryCompleted);
                // Clears the grid while the request is in flight. Rows appear again only when the
                // completion handler binds the new result.
                gridShortageDelivery.ItemsSource = null;
            }
            else
            {
                MyMessageHelper.ShowMessage(PsResult, "Invalid Data");
            }
        }
        /// <summary>
        /// Records the action through the authentication service, then exports the grid with a
        /// header whose sections are separated by pipes. The combo's semicolons get spaces around
        /// them, so "A-B-1;C-D-2" is printed as "A-B-1 ; C-D-2".
        /// </summary>
        private void Excelclick()
        {
            _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
            _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Shortage Delivery - Excel Click", 295);
            string HeaderDetail = string.Format("Shortage Summary Details for the Financial Year : {0} |", CurrentCompany.FinancialYear);
            HeaderDetail += string.Format("Date : {0}|", _objShortageDeliveryEntity.TransactionDate.ToString("dd/MM/yyyy"));
            HeaderDetail += string.Format("Exchange-BookType-Settlement : {0}", cboExchangeBooktype.Text.Replace(";", " ; "));
            string filePath = ExportToExcel.ExportDataGrid(gridShortageDelivery, "ShortageDeliveries", "ShortageDeliveries", HeaderDetail, CurrentCompany.Companyname, string.Empty, string.Empty, AppResources.XLVersion);
        }
        /// <summary>
        /// Builds a fresh SMS control and keeps only rows whose SendSMS is "Y" and whose mobile
        /// number does not contain ten zeros. Those rows are turned into SMS entries and opened in
        /// a new tab.
        /// </summary>
        private void SMSClick()
        {
            SMSInitialize();
            _listSelectedList = (from p in _listShortageDeliveryGrid where p.SendSMS.Equals("Y") & !p.Mobile.Contains("0000000000") select p).ToList();
            FillSMSList(_listSelectedList);
            gcSMS.GridControl.ItemsSource = _listSMS;
            AddTabItem(gcSMS, "Shortage Delivery SMS Option");
        }
        /// <summary>
        /// Opens a fixed-size modal window that hosts a ShortageDeliveryFile built around this
        /// screen. The window's action control is the hosted file's own navCrud, and ShowDialog
        /// blocks until the window is closed.
        /// </summary>
        private void PrintClick()
        {
            dxShortagePrint = new MyDxWindow();
            dxShortagePrint.Top = dxShortagePrint.Left = 0;
            dxShortagePrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dxShortagePrint.ResizeMode = ResizeMode.NoResize;
            dxShortagePrint.SizeToContent = SizeToContent.WidthAndHeight;
            dxShortagePrint.Title = "Shortage Delivery Print";
            objShortageDeliveryFile = new ShortageDeliveryFile(this);
            objShortageDeliveryFile.Height = 130;
            objShortageDeliveryFile.Width = 840;
            dxShortagePrint.Content = objShortageDeliveryFile;
            dxShortagePrint._CurrActionControl = objShortageDeliveryFile.navCrud;
            dxShortagePrint.Width = 840;
            dxShortagePrint.ShowDialog();
            dxShortagePrint.Closed += new EventHandler(dxShortagePrint_Closed);
        }
        /// <summary>
        /// Shows the shortcut panel. The K key in Form_Keydown hides it again.
        /// </summary>
        private void InfoClick()
        {
            ShowShortcutKeyInfo = true;
        }
        #region Button actions and Enable Diable
        /// <summary>
        /// Connects each navigation-bar action to its handler. Every delegate returns true after
        /// the handler runs, whatever the handler did.
        /// </summary>
        private void ButtonCrudActions()
        {
            navCrud.RefreshFunc = () =>
            {
                RefreshClick();
                return true;
            };
            navCrud.ExportToExcelFunc = () =>
            {
                Excelclick();
                return true;
            };
            navCrud.PrintFunc = () =>
            {
                PrintClick();
                return true;
            };
            navCrud.SMSFunc = () =>
            {
                SMSClick();
                return true;
            };
            navCrud.InfoFunc = () =>
            {
                InfoClick();
                return true;
            };
        }
        /// <summary>
        /// Switches the Excel, Refresh, Print and Info buttons together. The SMS button is left as
        /// it is.
        /// </summary>
        void EnableButtons(bool IsTrue)
        {
            navCrud.EnableButton(ActionButtonType.Excel, IsTrue);
            navCrud.EnableButton(ActionButtonType.Refresh, IsTrue);
            navCrud.EnableButton(ActionButtonType.Print, IsTrue);
            navCrud.EnableButton(ActionButtonType.Info, IsTrue);
        }
        #endregion
        #region SMS
        /// <summary>
        /// A new SMS control is created on every SMS action, so earlier selections in that control
        /// are not carried over.
        /// </summary>
        private void SMSInitialize()
        {
            gcSMS = new LDSendSMS();
            gcSMS.nReportCode = (short)11;
            gcSMS.Height = 500;
            gcSMS.btnSrchCnfm.IsEnabled = true;
            gcSMS.btnSrchCnfm.IsChecked = false;
        }
        #endregion
        /// <summary>
        /// Requests the settlement list for the date in dtTransaction. The completed handler is
        /// attached right after the async call starts, and any exception raised while setting up
        /// the request is logged rather than shown.
        /// </summary>
        private void CallSettlementDetails()
        {
            try
            {
                objQwery = ServiceFactory.CreateQueryDataClient();
                objQwery.getSettlementDetailsAsync(0, 9, string.Empty, string.Empty, 0,dtTransaction.DateTime);
                objQwery.getSettlementDetailsCompleted += new EventHandler<FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted);
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Makes one preselected SMSSEND per grid row, copying client code, name, message and
        /// mobile with an empty status. The result is sorted by client name, so the SMS grid order
        /// differs from the report order.
        /// </summary>
        private void FillSMSList(List<ShortageDeliveryGrid> _listShortageGrid)
        {
            _listSMS = new List<SMSSEND>();
            foreach (ShortageDeliveryGrid obj in _listShortageGrid)
            {
                _listSMS.Add(new SMSSEND { CCLIENTCODE = obj.ClientCode, CCLIENTNAME = obj.ClientName, CMESSAGE = obj.SMSMsg, CMOBILE = obj.Mobile, CSTATUS = "", NSelect = true });
            }
            if (_listSMS != null)
                _listSMS = _listSMS.OrderBy(p => p.CCLIENTNAME).ToList();
        }
        /// <summary>
        /// Derives the entity's group and exchange fields from the given settlements; the parameter
        /// hides the field of the same name. Any entry with group code FU, YF or YE sets
        /// FutureGroup, which makes CreateFilter use the fosauda or foexsauda tables.
        /// </summary>
        private void FormatString(List<SettlementMasterEntity> _listSettlementEntity)
        {
            int cnt = _listSettlementEntity.Where(p => p.GROUPCODE.Equals("FU") || p.GROUPCODE.Equals("YF") || p.GROUPCODE.Equals("YE")).Count();
            string str_multigroup = string.Empty;
            // Each entry adds "EXCH,GROUPNAME,VALLAN; ". For example, (X,G1,5) and (Y,G2,7) give
            // "X,G1,5; Y,G2,7; " before trimming.
            for (int i = 0; i < _listSettlementEntity.Count; i++)
                str_multigroup += string.Format("{0},{1},{2}; ", _listSettlementEntity[i].EXCHCODE, _listSettlementEntity[i].GROUPNAME, _listSettlementEntity[i].VALLAN);
            // Removes the trailing "; " so that the example above becomes "X,G1,5; Y,G2,7". An
            // empty list leaves an empty string.
            if (str_multigroup.Length > 0)
                str_multigroup = str_multigroup.Substring(0, str_multigroup.Length - 2);
            string _exchangecode = string.Empty; int _settlementno = 0;
            Helper.ExchBookSettle(cboExchangeBooktype, out _exchangecode, out _exchangecode, out _settlementno, "");
            _objShortageDeliveryEntity.FutureGroup = cnt > 0 ? true : false;
            _objShortageDeliveryEntity.MultipleGroup = str_multigroup;
            _objShortageDeliveryEntity.MultipleExchange = cboExchangeBooktype.Text;
            // The exchange, book type, settlement and operation come only from the first entry. An
            // empty list keeps the values already stored.
            if (_listSettlementEntity != null && _listSettlementEntity.Count > 0)
            {
                _objShortageDeliveryEntity.ExchangeCode = _listSettlementEntity[0].EXCHCODE;
                _objShortageDeliveryEntity.BookType = _listSettlementEntity[0].GROUPCODE;
                _objShortageDeliveryEntity.Settlement = _listSettlementEntity[0].VALLAN;
                _objShortageDeliveryEntity.OperationName = _listSettlementEntity[0].OPERATION;
            }
            _objShortageDeliveryEntity.TransactionTypeName = cboTxnType.Text;
        }
        /// <summary>
        /// Sets up the combo sources and default criteria: Product Level, BOTH and the current
        /// time. One object is stored in both the field and LayoutRoot.DataContext, so edits in the
        /// bound controls are visible to the code.
        /// </summary>
        private void AddDefaultEntry()
        {
            cboTxnType.ItemsSource = new TransactionTypeList();
            cboOutputCriteria.ItemsSource = new OutputCriteriaList();
            LayoutRoot.DataContext = _objShortageDeliveryEntity = new ShortageDeliveryEntity { OperatorCriteria = "Product Level", TransactionType = "BOTH", TransactionDate = DateTime.Now };
            dtTransaction.Focus();
        }
        /// <summary>
        /// Runs the combo helper only when at least one settlement is ticked. Otherwise it blanks
        /// the combo text.
        /// </summary>
        private void FormatComboString()
        {
            _listselected = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList();
            if (_listselected.Count > 0)
            {
                string _exchangecode = string.Empty; int _settlementno = 0;
                Helper.ExchBookSettle(cboExchangeBooktype, out _exchangecode, out _exchangecode, out _settlementno, "");
            }
            else
                cboExchangeBooktype.Text = string.Empty;
        }
        /// <summary>
        /// Reads the entity from LayoutRoot.DataContext, which is the same object as the field. It
        /// picks a source table from FutureGroup and ShortageToFromExch: sauda, exsauda, fosauda or
        /// foexsauda. AngleSelection takes the odd number for that table (1, 3, 5 or 7) when
        /// OperatorCriteria is not "Product Level", and the even one (2, 4, 6 or 8) when it is.
        /// With the defaults, FutureGroup false and ShortageToFromExch 0 give "sauda" and
        /// AngleSelection 2.
        /// </summary>
        public void CreateFilter(ShortageDeliveryEntity _objShortageDeliveryEntity)
        {
            _objShortageDeliveryEntity = (ShortageDeliveryEntity)LayoutRoot.DataContext;
            string str_multiexchange = _objShortageDeliveryEntity.MultipleExchange;
            string str_nodelfilter = string.Empty;
            string str_physicalfilter = string.Empty;
            string str_dematfilter = string.Empty;
            string str_settlementfilter = string.Empty;
            string str_tablename = string.Empty;
            if (!_objShortageDeliveryEntity.FutureGroup)
            {
                if (_objShortageDeliveryEntity.ShortageToFromExch == 0)
                {
                    str_tablename = "sauda";
                    if (_objShortageDeliveryEntity.OperatorCriteria != "Product Level")
                        _objShortageDeliveryEntity.AngleSelection = 1;
                    else
                        _objShortageDeliveryEntity.AngleSelection = 2;
                }
                else
                {
                    str_tablename = "exsauda";
                    if (_objShortageDeliveryEntity.OperatorCriteria != "Product Level")
                        _objShortageDeliveryEntity.AngleSelection = 3;
                    else
                        _objShortageDeliveryEntity.AngleSelection = 4;
                }
            }
            else
            {
                if (_objShortageDeliveryEntity.ShortageToFromExch == 0)
                {
                    str_tablename = "fosauda";
                    if (_objShortageDeliveryEntity.OperatorCriteria != "Product Level")
                        _objShortageDeliveryEntity.AngleSelection = 5;
                    else
                        _objShortageDeliveryEntity.AngleSelection = 6;
                }
                else
                {
                    str_tablename = "foexsauda";
                    if (_objShortageDeliveryEntity.OperatorCriteria != "Product Level")
                        _objShortageDeliveryEntity.AngleSelection = 7;
                    else
                        _objShortageDeliveryEntity.AngleSelection = 8;
                }
            }
            // Parses the combo text into one clause per settlement. Entries are split on ';' and
            // parts on '-', and entries with fewer than two parts are skipped. Exchange and book
            // type have single quotes doubled for SQL literals, and only the digits of the third
            // part are kept, so "X-C-123" gives exchange X, book type C and settlement 123.
            string[] multiexchange = str_multiexchange.Split(';');
            if (multiexchange.Length > 0)
            {
                foreach (string val in multiexchange)
                {
                    string[] multisplit = val.Split('-');
                    if (multisplit.Length > 1)
                    {
                    string str_exchange = multisplit[0].Trim().Replace("'", "''");
                    string str_booktype = multisplit[1].Trim().Replace("'", "''");
                    string str_vallan = new string(multisplit[2].Where(char.IsDigit).ToArray());
                    // One OR-terminated clause per table alias. For "X-C-123" this gives " (
                    // Nodeliv.Exchange = 'X' and Nodeliv.Booktype = 'C' and Nodeliv.Vallan = 123 )
                    // or".
                    str_nodelfilter += string.Format(" ( Nodeliv.Exchange = '{0}' and Nodeliv.Booktype = '{1}' and Nodeliv.Vallan = {2} ) or", str_exchange, str_booktype, str_vallan);
                    str_physicalfilter += string.Format(" ( Shrinout.Exchcode = '{0}' and Shrinout.Egroup = '{1}' and Shrinout.Vallan = {2} ) or", str_exchange, str_booktype, str_vallan);
                    str_dematfilter += string.Format(" ( Demat.Exchcode = '{0}' and Demat.Egroup = '{1}' and Demat.Vallan = {2} ) or", str_exchange, str_booktype, str_vallan);
                    // Uses the table name chosen above as the column prefix, so this clause
                    // matches the table the angle selection reads from.
                    str_settlementfilter += string.Format("  ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", str_tablename, str_exchange, str_tablename, str_booktype, str_tablename, str_vallan);
                }
                }
                // Length - 2 drops the final "or" and the result is wrapped as an AND condition,
                // so " ( A ) or ( B ) or" becomes " and ( ( A ) or ( B ) ) ". A filter that stays
                // empty adds no condition.
                if (str_nodelfilter.Length != 0)
                    str_nodelfilter = string.Format(" and ({0}) ", str_nodelfilter.Substring(0, str_nodelfilter.Length - 2));
                if (str_physicalfilter.Length != 0)
                    str_physicalfilter = string.Format(" and ({0}) ", str_physicalfilter.Substring(0, str_physicalfilter.Length - 2));
                if (str_dematfilter.Length != 0)
                    str_dematfilter = string.Format(" and ({0}) ", str_dematfilter.Substring(0, str_dematfilter.Length - 2));
                if (str_settlementfilter.Length != 0)
                    str_settlementfilter = string.Format(" and ({0}) ", str_settlementfilter.Substring(0, str_settlementfilter.Length - 2));
                _objShortageDeliveryEntity.NodelFilter = str_nodelfilter;
                _objShortageDeliveryEntity.PhysicalFilter = str_physicalfilter;
                _objShortageDeliveryEntity.DematFilter = str_dematfilter;
                _objShortageDeliveryEntity.SettlementFilter = str_settlementfilter;
            }
        }
        /// <summary>
        /// Returns an empty string when at least one settlement is ticked. It returns a "no
        /// settlement exists" message when the list is empty, and a "select at least one" message
        /// when nothing is ticked.
        /// </summary>
        public string ValidateControls()
        {
            string str = string.Empty;
            if (_listSettlementEntity.Count > 0)
            {
                _listselected = _listSettlementEntity.Where(p => p.NSelect.Equals(true)).ToList();
                if (_listselected.Count == 0)
                    str = "Select at least 1 Settlement.";
            }
            else
                str = "Settlement Details does not exist for the Criteria Selected by You.";
            return str;
        }
        /// <summary>
        /// Rebuilds the grid columns from the parallel strings. The first 19 columns (Exchange
        /// through Mismatch Qty) are visible, and columns 11 to 19 (DelQty through Mismatch) get
        /// summaries. Each later += piece begins with "|" because the piece before it has no
        /// trailing separator; keep this pattern so the counts stay aligned.
        /// </summary>
        private void GridColumnGenerator()
        {
            gridShortageDelivery.Columns.Clear();
            FieldHeader = "Exchange|BookType|Settlement|Scrip Code|Scrip Name|ISIN Code|Client Code|Client Name|Product Code|LAS|";
            FieldHeader += "Delivery|Delivery Value|Physical (Inward)|Demat (Inward)|Total (Inward)|Physical (Outward)|Demat (Outward)|Total (Outward)|Mismatch Qty|";
            FieldHeader += "Family|Branch Code|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code|Mobile|Send SMS|Indicator|STD No|Tel 1|Tel 2|City|State|Value|Buy Sell|POA|SMS Message";
            FieldHeader += "|Term Code|Region Code|Region Name|Zonal Code|Zonal Name|Branch Name|Family Name|Sub Family Name|Dealer Name|Teamleader Name|Introducer Name|Relationship Name|Nationalhead Code|Nationalhead Name|Regionalhead Code|Regionalhead Name|Regionalmanager Code|Regionalmanager Name|Areamanager Code|Areamanager Name|Branchmanager Code|Branchmanager Name|Clusterhead Code|Clusterhead Name|Teammanager Code|Teammanager Name|Demat Grade|Act. Inward|Act.Outward|Market Rate|Market Value";
            FieldName = "ExchangeCode|BookType|Settlement|ScripCode|ScripName|Isincode|ClientCode|ClientName|ProductCode|LAS|";
            FieldName += "DelQty|Delivery|InwardP|InwardD|InwardTotal|OutwardP|OutwardD|OutwardTotal|Mismatch|";
            FieldName += "Family|BranchCode|SubFamily|DealerCode|TeamLeader|IntroducerCode|RelationshipCode|Mobile|SendSMS|Indicator|STDNo|Tel1|Tel2|City|State|Value|BuySell|POA|SMSMsg";
            FieldName += "|CTERMCODE|CREGIONCODE|CREGIONNAME|CZONALCODE|CZONALNAME|CBRANCHNAME|CFAMILYNAME|CSUBFAMILYNAME|CDEALERNAME|CTEAMLEADERNAME|CINTRODUCERNAME|CRELATIONSHIPNAME|CNATIONALHEADCODE|CNATIONALHEADNAME|CREGIONALHEADCODE|CREGIONALHEADNAME|CREGIONALMANAGERCODE|CREGIONALMANAGERNAME|CAREAMANAGERCODE|CAREAMANAGERNAME|CBRANCHMANAGERCODE|CBRANCHMANAGERNAME|CCLUSTERHEADCODE|CCLUSTERHEADNAME|CTEAMMANAGERCODE|CTEAMMANAGERNAME|CDEMATGRADE|NACTINWARD|NACTOUTWARD|NMARKETRATE|NMARKETVALUE";
            ColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|";
            ColumnVisible += "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            ColumnVisible += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            ColumnWidth = "80|80|80|100|200|100|100|200|80|50|100|100|100|100|100|100|100|100|100|";
            ColumnWidth += "100|100|100|100|100|100|170|100|100|100|100|100|100|100|100|100|100|80|150";
            ColumnWidth += "|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
            DataType = "C|C|C|C|C|C|C|C|N|C|N3|N2|N3|N3|N3|N3|N3|N3|N3|";
            DataType += "C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
            DataType += "|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|N2|N2|N2|N2";
            ColumnSummary = "N|N|N|N|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|";
            ColumnSummary += "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            ColumnSummary += "|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
            // The SearchBox is needed only while it generates the columns, and it is disposed as
            // soon as they are built.
            using (SearchBox sb = new SearchBox())
            {
                sb.Generate(FieldHeader, FieldName, ColumnVisible, ColumnWidth, DataType, ColumnSummary, gridShortageDelivery);
            }
        }
        #region Service
        /// <summary>
        /// Unsubscribes before anything else, so a later request on the same client does not call
        /// this handler twice. Refresh and Info come back on at once. On success the rows are
        /// written into _listShortageDeliveryGrid through the out argument and bound, and the zip
        /// name is kept on the entity. On failure the grid is emptied and Refresh and Info are
        /// turned off again.
        /// </summary>
        private void objQwery_getShortageDeliveryCompleted(object sender, FenraTo.QueryDataProxy.getShortageDeliveryCompletedEventArgs e)
        {
            objQwery.getShortageDeliveryCompleted -= new EventHandler<getShortageDeliveryCompletedEventArgs>(objQwery_getShortageDeliveryCompleted);
            ShowTimer = false;
            navCrud.EnableButton(ActionButtonType.Refresh, true);
            navCrud.EnableButton(ActionButtonType.Info, true);
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out _listShortageDeliveryGrid, true))
            {
                _objShortageDeliveryEntity.ZipFileName = e.Result.ZipName;
                gridShortageDelivery.ItemsSource = _listShortageDeliveryGrid;
            }
            else
            {
                gridShortageDelivery.ItemsSource = null;
                navCrud.EnableButton(ActionButtonType.Refresh, false);
                navCrud.EnableButton(ActionButtonType.Info, false);
            }
        }
        /// <summary>
        /// Handles the settlement list returned for the search.
        /// </summary>
        private void objQwery_getSettlementDetailsCompleted(object sender, FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs e)
        {
            objQwery.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted);
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out _listSettlementEntity, true))
            {
                // Because & binds tighter than ||, this keeps segment C whatever the operation,
                // and segment D only with operation MS. A D entry with any other operation is
                // dropped.
                if (_listSettlementEntity.Count > 0)
                    _listSettlementEntity = _listSettlementEntity.Where(p => p.SEGMENTPERMITTED.Equals("C") || p.SEGMENTPERMITTED.Equals("D") & p.OPERATION.Equals("MS")).ToList();
                if (_listSettlementEntity.Count > 0)
                {
                    foreach (SettlementMasterEntity objSettMasterEntity in _listSettlementEntity)
                    {
                        // Preselects entries with group codes C, NN, NM, NW, FS or LB, so a first
                        // refresh works without the user opening the combo.
                        if (objSettMasterEntity.GROUPCODE.Equals("C") || objSettMasterEntity.GROUPCODE.Equals("NN") || objSettMasterEntity.GROUPCODE.Equals("NM") || objSettMasterEntity.GROUPCODE.Equals("NW") || objSettMasterEntity.GROUPCODE.Equals("FS") || objSettMasterEntity.GROUPCODE.Equals("LB"))
                            objSettMasterEntity.NSelect = true;
                    }
                }
                cboExchangeBooktype.ItemsSource = _listSettlementEntity;
                FormatComboString();
                // Here FormatString gets the full filtered list, not just the ticked entries. The
                // group text and first-entry codes therefore cover every entry until the popup
                // closes or a refresh recomputes them from the selection.
                FormatString(_listSettlementEntity);
                CreateFilter(_objShortageDeliveryEntity);
                navCrud.EnableButton(ActionButtonType.Excel, true);
                navCrud.EnableButton(ActionButtonType.Print, true);
            }
            else
            {
                // On an error or a failed decompression, the combo and grid are emptied and all
                // four action buttons are turned off.
                cboExchangeBooktype.ItemsSource = null;
                cboExchangeBooktype.Text = "";
                _listShortageDeliveryGrid = new List<ShortageDeliveryGrid>();
                gridShortageDelivery.ItemsSource = _listShortageDeliveryGrid;
                EnableButtons(false);
            }
        }
        /// <summary>
        /// A variant of the handler above. It checks e.Error directly, passes false to Execute, and
        /// runs the formatting steps only when entries remain. It has no failure branch, so on
        /// error the screen is left as it was.
        /// </summary>
        private void objQwery_getSettlementDetailsCompleted1(object sender, FenraTo.QueryDataProxy.getSettlementDetailsCompletedEventArgs e)
        {
            objQwery.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted1);
            if (e.Error == null && DeCompressor.Execute(e.Result, out _listSettlementEntity, false))
            {
                if (_listSettlementEntity.Count > 0)
                    _listSettlementEntity = _listSettlementEntity.Where(p => p.SEGMENTPERMITTED.Equals("C") || p.SEGMENTPERMITTED.Equals("D") & p.OPERATION.Equals("MS")).ToList();
                if (_listSettlementEntity.Count > 0)
                {
                    foreach (SettlementMasterEntity objSettMasterEntity in _listSettlementEntity)
                    {
                        if (objSettMasterEntity.GROUPCODE.Equals("C") || objSettMasterEntity.GROUPCODE.Equals("NN") || objSettMasterEntity.GROUPCODE.Equals("NM") || objSettMasterEntity.GROUPCODE.Equals("NW") || objSettMasterEntity.GROUPCODE.Equals("FS") || objSettMasterEntity.GROUPCODE.Equals("LB"))
                            objSettMasterEntity.NSelect = true;
                    }
                }
                cboExchangeBooktype.ItemsSource = _listSettlementEntity;
                if (_listSettlementEntity.Count > 0)
                {
                FormatComboString();
                FormatString(_listSettlementEntity);
                CreateFilter(_objShortageDeliveryEntity);
                }
                navCrud.EnableButton(ActionButtonType.Excel, true);
                navCrud.EnableButton(ActionButtonType.Print, true);
            }
        }
        #endregion
        #region IBaseControl members
        public string GetTitle()
        {
            
            return "Delivery Shortage Report";
        }
        /// <summary>
        /// The transaction-date editor is the control that receives the initial focus.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return dtTransaction; }
        }
        /// <summary>
        /// Empties the lists and unsubscribes every service handler before aborting and dropping
        /// both clients. It then detaches the print window and UI event handlers and nulls the
        /// named elements, layout children and resources, so this control holds no further
        /// references.
        /// </summary>
        public void Dispose()
        {
            lstShortcutInfo.Clear();
            lstShortcutInfo = null;
            _listSettlementEntity = _listselected = null;
            _listShortageDeliveryGrid = _listSelectedList = null;
            _listSMS = null;
            _objShortageDeliveryEntity = null;
            if (objQwery != null)
            {
                objQwery.getShortageDeliveryCompleted -= new EventHandler<getShortageDeliveryCompletedEventArgs>(objQwery_getShortageDeliveryCompleted);
                objQwery.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted);
                objQwery.getSettlementDetailsCompleted -= new EventHandler<getSettlementDetailsCompletedEventArgs>(objQwery_getSettlementDetailsCompleted1);
                objQwery.Abort();
                objQwery = null;
            }
            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }
            if(dxShortagePrint != null) 
            {
                dxShortagePrint.Content = null;
                dxShortagePrint.Closed -= new EventHandler(dxShortagePrint_Closed); 
                dxShortagePrint = null;
            }
            objShortageDeliveryFile = null;
            FieldHeader = FieldName = ColumnVisible = ColumnWidth = DataType = ColumnSummary = null;
            KeyUp -= new KeyEventHandler(Form_Keydown);
            if (butSearch != null)
            {
                butSearch.KeyDown -= new KeyEventHandler(ButtonEdit_KeyDown);
                butSearch.Click -= butSearch_Click;
                butSearch = null;
            }
            cboExchangeBooktype.PopupClosed -= new ClosePopupEventHandler(cboExchangeBooktype_PopupClosed);
            gridShortageDelivery.Columns.Clear();
            gridShortageDelivery.ItemsSource = null;
            gridShortageDelivery = null;
            if (gcSMS != null)
            {
                gcSMS.GridControl.Columns.Clear();
                gcSMS.GridControl.ItemsSource = null;
                gcSMS = null;
            }
            cboTxnType.DataContext = cboOutputCriteria.DataContext = cboTxnType.ItemsSource = cboOutputCriteria.ItemsSource = cboExchangeBooktype.ItemsSource = null;
            cboTxnType = cboOutputCriteria = null;
            cboExchangeBooktype = null;
            dtTransaction.DataContext = null;
            dtTransaction = null;
            
            chkShortageToFromExch = null;
            navCrud = null;
            dgvShortageDelivery.RowIndicatorContentTemplate = null;
            dgvShortageDelivery = null;
            frmSearchShort = null;
            Resources["BooleanToIntConverter"] = Resources["StringToColorConverter"] = Resources["OpnTypColumnTemplate"] = null;
            LayoutRoot1.Children.Clear();
            LayoutRoot1.DataContext = null;
            LayoutRoot1 = null;
            LayoutRoot.Children.Clear();
            LayoutRoot = null;
            layoutGroup1 = layoutGroup2 = layoutGroup3 = null;
            layoutItem1 = layoutItem2 = layoutItem4 = layoutItem7 = layoutItem5 = null;
            DataContext = null; Content = null;
        }
        /// <summary>
        /// These IBaseControl members supply nothing for this screen: no backstage, CRUD control or
        /// Excel parameters, and IntializeCRUD does no work.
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
        #endregion      
    }
}
