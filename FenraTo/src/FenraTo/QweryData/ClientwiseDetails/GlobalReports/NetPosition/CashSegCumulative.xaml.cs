/*
 * Code-behind for a WPF report screen that shows cash-segment cumulative, costing and net-position
 * data in a grid. The option type passed to the constructor decides which criteria controls are
 * shown, and the same type later decides what a row double-click opens. The Loaded handler fills
 * the lookup lists once and then loads the form details. The book type combo reacts to whether
 * every exchange is selected. A double-click either opens a daywise copy of this control in a new
 * tab, seeded with the current criteria, or builds notional-loss filter criteria with SplitString
 * and opens a transaction popup tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Printing;
using System.Windows.Markup;
using System.Windows.Interop;
using System.Windows.Markup.Primitives;
using DevExpress.Xpf.Grid;
using Model;
using DevExpress.Xpf.Editors.Settings;
using System.Windows.Controls.Primitives;
using DevExpress.XtraPrinting;
using System.Windows.Ink;
using DevExpress.Printing.ExportHelpers;
using AppControls;
using FenraTo.CustomControl;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;
using FenraTo.QueryDataProxy;
using FenraTo.ReportDataProxy;
using FenraTo.AuthenticationProxy;
using CashSegmentCumulativeFile = FenraTo.Common.CashSegmentCumulative.CashSegmentCumulativeFile;
using OfflineBhavcopy = FenraTo.Common.CashSegment.OfflineBhavcopy;
using FenraTo.Common.CashSegmentCumulative;
using FenraTo.Common.CashSegment;
using FenraTo.Common;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    public partial class CashSegCumulative : BaseControl, IBaseControl
    {
        /// <summary>
        /// Book type list handed to DataSelection when the exchange popup closes; while it is null,
        /// closing that popup changes nothing.
        /// </summary>
        private List<Booktype> _BooktypeDtls;
        /// <summary>
        /// Scratch arrays owned by SplitString: arData holds the ';' entries and arSubData the '-'
        /// pieces of the current entry, and each call overwrites both.
        /// </summary>
        private System.String[] arData;
        private System.String[] arSubData;
        /// <summary>
        /// Selects the layout in the constructor and the branch taken in
        /// grVwCashSegment_RowDoubleClick; it is compared against CashSegmentFormType and
        /// AppConstants values.
        /// </summary>
        public string OptionType = string.Empty;
        List<ProductMaster> _ProductDtls = null;
        List<FirmMasterEntity> _objFirmMasterList = null;
        /// <summary>
        /// Cached client list; it is set to null whenever the from date is edited.
        /// </summary>
        protected internal List<ClientEntity> listClients = null;
        protected internal List<CashSegmentCumulativeSC> listNetFinalDel = null;
        protected internal List<CashTransactionSegSC> listTransFinalDel = null;
        protected internal CashSegmentClientEntitySC objClientListCriteria = null;
        protected internal List<NotionalProfitLossDerEntity> listDervBillBreakupSc = null;
        protected internal List<CashSegmentCostPriceSC> listNetFinalCostPrice = null;

        /// <summary>
        /// Shortcut rows built by ShortcutKeyIno; both constructors call it once, so each instance,
        /// including a zoom child, fills its own list.
        /// </summary>
        List<tbllds> shortcutKeyLinkDS = new List<tbllds>();
        private CashSegListParam objParams = null;
        CashSegmentClientEntitySC objClientDetailsSC = null;
        private List<ClientEntity> _ClientDetails = null;
        private List<Booktype> _objBooktypeEntity;
        private List<ListContainer> _objDynamicFolderList = null;
        ExchangeMaster _objExchangeDetails = null;
        List<ClientEntity> _objClientList = null;
        public string _ClientFilter = string.Empty;
        public string tcScripFilter = string.Empty;
        private string pForm_Activated = string.Empty;
        private string form_Closing = string.Empty;
        public string SelectedText = string.Empty;
        public string lcProductSel = string.Empty;
        public int tnIgnoreexchange = 0;
        public int tnEntireExchange = 0;
        public int tnBookType = 0;
        public int tnDataSessionId = 0;
        /// <summary>
        /// Working buffer and last result of SplitString, reset at the start of each call.
        /// </summary>
        private string strBookType = string.Empty;
        private string strViewcriteria = string.Empty;
        private string strcClientCodesTrim = string.Empty;
        private string strcDateRange = string.Empty;
        /// <summary>
        /// Set to true once a row has been opened in a daywise zoom tab.
        /// </summary>
        private bool boolCashSegResponse = false;
        /// <summary>
        /// Pick-up date flag kept by chkpickup_Checked: 1 while the box is unchecked and the fixed
        /// date is editable, 0 while it is checked.
        /// </summary>
        private int intChkpickupresponse = 0;
        private int intFixedday = 0;
        public int tnIgnoreFirmnumber = 0;
        private int intTreeMapFlag = 0;
        private int intReqCheckFlag = 0;
        private string strFilname = string.Empty;
        private string strParam = string.Empty;
        private string strcbcExchangeName = string.Empty;
        public string BookTypeSelected = string.Empty;
        public string BookTypeName = string.Empty;
        public string lcBooktypeSel = string.Empty;
        public MyDxWindow dxNetPrint = null;
        private CashSegmentCumulativeFile objCSCFile = null;

        #region "WCF PROXY"
        private QueryDataServiceClient proxy = null;
        private ReportDataServiceClient proxyReport = null;
        private AuthenticationServiceClient proxyUser = null;
        #endregion

        BrowsePopup objBrowsePopup = null;
        bool isEmpty = false;
        bool isSearch = false;
        bool isAccCodeChange = false;
        string strClient = string.Empty;
        string _objBooktype = string.Empty;
        string strGroupCode = string.Empty;
        SearchBox cSearchBox = null;
        /// <summary>
        /// Most recent daywise child created by a double-click; a new one replaces the reference on
        /// each zoom.
        /// </summary>
        CashSegCumulative _frmZoom = null;
        private string strBillNoFrom = string.Empty;
        private string strBillNoTo = string.Empty;
        private ClientPAN objClientPAN = null;
        string pClientNSDL = string.Empty;
        string pClientCDSL = string.Empty;
        string pFromAccCodeLookUp = string.Empty;
        string strProduct = string.Empty;
        bool isPANEmpty = false;
        SearchBox cSearchBoxProduct = null;
        bool isScripSearch = false;

        /// <summary>
        /// Rebuilt from scratch on every net-position double-click before being passed to the
        /// popup.
        /// </summary>
        protected internal Model.NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria = null;

        private string strSegment = string.Empty;
        private string strViewBy = string.Empty;
        private string strBuySellBy = string.Empty;

        private List<CashSegmentCostPriceSC> _lstCashSegCostPrice = null;
        private List<Model.CostCalcSorting> listCostCalcSorting = null;

        private string strArsProduct = string.Empty;
        private string strArsExchange = string.Empty;



        /// <summary>
        /// Editing the from date discards any client list already cached in listClients.
        /// </summary>
        private void ddpFromDate_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            listClients = null;
        }

        /// <summary>
        /// Only the K key is handled, and it hides the shortcut key information; every other key
        /// falls through unchanged.
        /// </summary>
        void Form_Keydown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.K:
                    this.ShowShortcutKeyInfo = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Constructor used by callers that choose a report; it wires the action bar and button
        /// controls and shapes the layout from pOptionType before anything is loaded.
        /// </summary>
        public CashSegCumulative(string pOptionType)
        {
            InitializeComponent();
            this.ShowTimer = true;

            this._CurrActionControl = ActionBar;
            this._MyButtonControl = MyButton;

            this.OptionType = pOptionType;

            ShortcutKeyIno();

            // For the net position control and the EQDER and TSIDER types, the pick-up date
            // checkbox is shown and checked by default, while the option date, fixed date and
            // final rate controls are hidden; only TSIDER also shows the multiple filter.
            if (OptionType.Equals(CashSegmentFormType.NetPositionControl) || OptionType.Equals("EQDER") || OptionType.Equals("TSIDER"))
            {
                this.grlayitmchkpickup.Visibility = Visibility.Visible;
                this.chkpickup.Content = "By Pick Up Date";
                this.chkpickup.IsChecked = true;
                grlayitmdddpOptionDate.Visibility = grlayitmddpFixedDate.Visibility = chkFinalrate.Visibility = Visibility.Hidden;

                if (OptionType.Equals("TSIDER"))
                    this.grlayitmMultipleFilter.Visibility = Visibility.Visible;
            }
            else if (OptionType == AppConstants.COSTING)
            {
                this.chkFinalrate.Visibility = Visibility.Visible;
            }

            #region  FOR NETPOSITION

            // These four buttons start disabled whatever the option type is.
            this.ActionBar.EnableButton(ActionButtonType.Pdf, false);
            this.ActionBar.EnableButton(ActionButtonType.NetPositionwithRisk, false);
            this.ActionBar.EnableButton(ActionButtonType.NetGO, false);

            this.ActionBar.EnableButton(ActionButtonType.ExportToExcel, false);
            #endregion FOR NETPOSITION
        }
        /// <summary>
        /// Parameterless constructor used for the zoom child; it sets no option type and wires no
        /// action bar, so the caller must set OptionType and call SetOptionTypeLayout itself.
        /// </summary>
        public CashSegCumulative()
        {
            InitializeComponent();

            ShortcutKeyIno();
        }

        /// <summary>
        /// The handler unsubscribes itself first, because WPF can raise Loaded again when the
        /// control is re-parented, for example between tabs, and the lookups would otherwise be
        /// filled again. Book type, firm and exchange lists are filled before GetControlDetails and
        /// FillDetails run.
        /// </summary>
        void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= new RoutedEventHandler(BaseControl_Loaded);
            FillBookType();
            FillFirm(false);
            FillExchange();
            GetControlDetails();
            // The fixed date group starts disabled, which matches the pick-up box being checked by
            // default.
            grlayitmddpFixedDate.IsEnabled = false;
            FillDetails();

            // For net position with AppResources.BriroRex set, the cost price option is hidden.
            if ((this.OptionType == AppConstants.NETPOSITION) && (AppResources.BriroRex == true))
                grlayitmchkcostprice.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// When the book type popup closes while every exchange is selected, a message is shown
        /// against the book type combo.
        /// </summary>
        private void cbcBookType_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            int count = ((IList<ExchangeMaster>)cbcExchange.ItemsSource).Count;
            if (count == cbcExchange.SelectedItems.Count)
            {
                MyMessageBox myMesage = AppControls.MyMessageHelper.ShowMessage(AppMessages.ExchChanges + "Booktype seleccted", (Control)cbcBookType);
            }
        }

        /// <summary>
        /// Space toggles the book type popup. Because &amp;&amp; binds tighter than ||, it closes
        /// when the popup is open and read-only, or whenever all exchanges are selected, and opens
        /// otherwise.
        /// </summary>
        private void cbcBookType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                int count = ((IList<ExchangeMaster>)cbcExchange.ItemsSource).Count;
                if (cbcBookType.IsPopupOpen && cbcBookType.IsReadOnly || count == cbcExchange.SelectedItems.Count)
                    cbcBookType.ClosePopup();
                else
                    cbcBookType.ShowPopup();
            }
        }

        /// <summary>
        /// Opening the popup while all exchanges are selected closes it again at once, so no book
        /// type can be picked in that state.
        /// </summary>
        private void cbcBookType_PopupOpened(object sender, RoutedEventArgs e)
        {
            int count = ((IList<ExchangeMaster>)cbcExchange.ItemsSource).Count;
            if (count == cbcExchange.SelectedItems.Count)
                cbcBookType.ClosePopup();
            else
                cbcBookType.ShowPopup();
        }

        /// <summary>
        /// The progress bar is stopped here only when ShowTimer is false.
        /// </summary>
        private void StopProgressOnUnload()
        {
            if (!this.ShowTimer)
                StopProgressBar();
        }


        /// <summary>
        /// A non-empty account code clears the change flag and refreshes the exchange status, while
        /// empty text leaves both untouched.
        /// </summary>
        void ctxtAccCode_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtAccCode.Text))
            {
                isAccCodeChange = false;
                FillExchangeStatus();
            }
        }



        /// <summary>
        /// Progress callback for export; the state argument is ignored and only the percentage is
        /// shown.
        /// </summary>
        void ExportResult(object state, int progress)
        {
            ShowExportProgress(progress);
        }
        /// <summary>
        /// Keeps intChkpickupresponse and the fixed date group in step with the checkbox: unchecked
        /// gives 1 and enables the date, checked gives 0 and disables it, and an indeterminate
        /// state changes neither.
        /// </summary>
        private void chkpickup_Checked(object sender, RoutedEventArgs e)
        {
            if (this.OptionType != AppConstants.NETPOSITION || this.OptionType != AppConstants.EQDER
                || this.OptionType != AppConstants.TSIDER)
            {
                if (this.chkpickup.IsChecked == false)
                {
                    this.intChkpickupresponse = 1;
                    this.grlayitmddpFixedDate.IsEnabled = true;
                }
                else if (this.chkpickup.IsChecked == true)
                {
                    this.intChkpickupresponse = 0;
                    this.grlayitmddpFixedDate.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// After the exchange selection is synced into the book type combo, selecting every
        /// exchange disables the book type, days text and days button, and any partial selection
        /// enables them again. This is done only when the exchange combo is enabled and has items.
        /// </summary>
        private void cbcExchange_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            if (_BooktypeDtls != null)
            {
                DataSelection.cbcExchangeSelectedValue(cbcExchange, cbcBookType, _BooktypeDtls);
                if (cbcExchange.ItemsSource != null && cbcExchange.IsEnabled)
                {
                    int count = ((IList<ExchangeMaster>)cbcExchange.ItemsSource).Count;
                    if (count == cbcExchange.SelectedItems.Count)
                    {
                        cbcBookType.IsEnabled = txtNoOfDays.IsEnabled = btnNoOfDays.IsEnabled = false;
                    }
                    else
                    {
                        cbcBookType.IsEnabled = txtNoOfDays.IsEnabled = btnNoOfDays.IsEnabled = true;
                    }
                }
            }
        }

        void leAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            FillClientDetails();
        }

        /// <summary>
        /// The selected index is used directly as an index into _objFirmMasterList, so the combo
        /// items must stay in the same order as that list; index -1 (no selection) is skipped.
        /// </summary>
        private void cbcFirm_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (!(cbcFirm.SelectedIndex == -1))
                AppControls.MySettings.CurrCompany = _objFirmMasterList[cbcFirm.SelectedIndex].CORIGINALFIRM;
        }

        /// <summary>
        /// Closing the PAN form clears the grid by setting its source to an empty string, and it
        /// marks isPANEmpty when the form returned a blank PAN.
        /// </summary>
        void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            this.grVwCashSegment.ItemsSource = ((string)(string.Empty));
            if (string.IsNullOrWhiteSpace(objClientPAN.tcPANEmpty))
                isPANEmpty = true;
        }

        /// <summary>
        /// Confirming the PAN form reloads the grid for the current option type with the zoom flag
        /// false.
        /// </summary>
        void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            FillGrid(this.OptionType, false);
        }

        /// <summary>
        /// Pairs with DisableControls in the double-click handler, so this form's controls stay
        /// disabled while the daywise child is loaded.
        /// </summary>
        void _frmZoom_Unloaded(object sender, RoutedEventArgs e)
        {
            EnableControls(true);
        }
        /// <summary>
        /// Handles two separate paths: the cumulative, options, costing and accrual types open a
        /// daywise zoom tab, and the net position control opens a notional transaction popup tab.
        /// </summary>
        private void grVwCashSegment_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if ((this.OptionType == CashSegmentFormType.CashSegCumulative) || (this.OptionType == AppConstants.OPTIONS) ||
                 (this.OptionType == AppConstants.COSTING) || (this.OptionType == AppConstants.NETPOSITIONWITHACCRUAL))
            {
                CashSegmentCumulativeSC objSelect = null;
                // The selected row is cast to CashSegmentCumulativeSC, so these option types must
                // bind that type to the grid.
                objSelect = (CashSegmentCumulativeSC)grVwCashSegment.SelectedItem;
                boolCashSegResponse = true;


                _frmZoom = new CashSegCumulative();
                // Options zoom into the interim options view, and every other type zooms into the
                // daywise interim view.
                if ((OptionType == AppConstants.OPTIONS) || (OptionType == AppConstants.OPTIONSWITHEXPIRY))
                    _frmZoom.OptionType = AppConstants.OPTIONSINTERIM;
                else
                    _frmZoom.OptionType = CashSegmentFormType.CashSegInterimDaywise;

                // The child's layout and the zoom criteria are set up for the child's option type
                // before any control values are copied into it.
                _frmZoom.SetOptionTypeLayout(_frmZoom.OptionType);
                FillZoomCriteria(_frmZoom.OptionType);

                _frmZoom.TabHeader = "Daywise";
                _frmZoom.grlayitmddpFixedDate.Visibility = System.Windows.Visibility.Hidden;
                _frmZoom.grlayitmchkpickup.Visibility = System.Windows.Visibility.Hidden;
                DisableControls();
                // For options the client filter is cleared so the zoom covers all clients for the
                // row's scrip; otherwise it narrows to both the row's client and its scrip.
                if ((OptionType == AppConstants.OPTIONS) || (OptionType == AppConstants.OPTIONSWITHEXPIRY))
                {
                    _ClientFilter = string.Empty;
                    tcScripFilter = objSelect.CSCRIPCODE;
                }
                else
                {
                    _ClientFilter = objSelect.CCLIENTCODE;
                    tcScripFilter = objSelect.CSCRIPCODE;
                }
                // Each criteria control of the child receives the display text of the matching
                // control here, so the zoom opens with the same firm, exchange, book type,
                // segment, account, product, days and dates.
                _frmZoom.cbcFirm.EditValue = (object)cbcFirm.Text;
                _frmZoom.cbcExchange.EditValue = (object)cbcExchange.Text;
                _frmZoom.cbcBookType.EditValue = (object)cbcBookType.Text;
                _frmZoom.cbcSegment.EditValue = (object)cbcSegment.Text;

                _frmZoom.leAccCode.EditValue = (object)leAccCode.Text;
                _frmZoom.cbcProduct.EditValue = (object)this.cbcProduct.Text;
                _frmZoom.txtNoOfDays.Text = txtNoOfDays.Text;
                _frmZoom.btnNoOfDays.Text = btnNoOfDays.Text;
                _frmZoom.ddpFromDate.Text = ddpFromDate.Text;
                _frmZoom.ddpToDate.EditValue = (object)this.ddpToDate.Text;
                _frmZoom.Unloaded += new RoutedEventHandler(_frmZoom_Unloaded);


                // This control acts as the tab host while the child does not, so a double-click
                // inside the child is not treated as a host.
                this.ActAsTabControl = true;
                _frmZoom.ActAsTabControl = false;


                string TableName = "usrCashSegment";
                // The tab header is a markup string with a colour tag around the table name.
                this.AddTabItem(_frmZoom, string.Format("<Color>#FF9A935D</Color><Tab> {0}</Tab>", TableName));
                // The grid is loaded for the child's option type with the zoom flag true, after
                // the tab has been added.
                FillGrid(_frmZoom.OptionType, true);
            }
            else if (OptionType == CashSegmentFormType.NetPositionControl)
            {
                if (this.grVwCashSegment.IsValidRowHandle(grVwTransactionSummary.FocusedRowHandle))
                {

                    this.objNotPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();

                    // In this branch the selected row is cast to NotionalProfitLossDerEntity
                    // rather than the cumulative row type.
                    NotionalProfitLossDerEntity objDervBilllBreakupSc = (NotionalProfitLossDerEntity)this.grVwCashSegment.SelectedItem;


                    // Joins exchange, book type code and settlement with ';' and appends a fixed
                    // 0, giving a string shaped like "NSE;N;S1;0".
                    string PStrFileParam = objDervBilllBreakupSc.ExchangeName + ";" + objDervBilllBreakupSc.BookTypeCode + ";" + objDervBilllBreakupSc.Settlement + ";0";

                    this.objNotPrfLossFilterCriteria.OOWNCODE = objDervBilllBreakupSc.ClientCode;
                    this.objNotPrfLossFilterCriteria.FIBSACCT = objDervBilllBreakupSc.ClientName;
                    this.objNotPrfLossFilterCriteria.SortingBy = "Date";
                    this.objNotPrfLossFilterCriteria.BuySell = "Buy-Sell";

                    // The same parameter string is split twice: CashString and FoString receive
                    // complementary clause sets built by SplitString.
                    this.objNotPrfLossFilterCriteria.CashString = this.SplitString("CASH", PStrFileParam);
                    this.objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;
                    this.objNotPrfLossFilterCriteria.FileName = "CLIDER0701";
                    this.objNotPrfLossFilterCriteria.FormType = FormTypeName.NONE;
                    this.objNotPrfLossFilterCriteria.FoString = this.SplitString("FUT", PStrFileParam);
                    this.objNotPrfLossFilterCriteria.OperatorCriteria = "=";

                    // The popup receives the selected row, the criteria just built and FormType
                    // NONE, and it is shown as a new tab named "NtlTxn".
                    NotionalTxnPopup NetPosit = new NotionalTxnPopup(objDervBilllBreakupSc, this.objNotPrfLossFilterCriteria, this.objNotPrfLossFilterCriteria.FormType);

                    DevExpress.Xpf.Core.DXTabItem tabItem = this.AddTabItem(NetPosit, "NtlTxn");
                }
            }
        }

        /// <summary>
        /// Spliting Cash and FO from String by seperator
        /// </summary>
        /// <param name="PFormType">Form Type Like Cash or Fo</param>
        /// <param name="PSrtring">The String Value of Param which was Sent from the Prior Form</param>
        /// <returns>The String By Spliting by the Seperator,ie., which sent from that Form according to the Existing Module .</returns>
        private string SplitString(string PFormType, string PSrtring)
        {
            // Each call resets strBookType and rebuilds it from scratch. PSrtring is split on ';'
            // into entries, and each entry is split on '-'. Only entries with at least three dash
            // pieces add a clause. The clause compares piece 0, piece 1 and piece 2 against the
            // CSCRA, CSDSG and CSCBT fields, with PFormType as the prefix, and ends with
            // AppConstants.OR.
            strBookType = string.Empty;
            this.arData = PSrtring.Split(';');
            if (this.arData.Length > 0)
            {
                foreach (System.String s in this.arData)
                {
                    this.arSubData = s.Split('-');
                    // Entries with fewer than three dash pieces add nothing, and pieces after the
                    // third are ignored.
                    if (this.arSubData.Length > 2)
                    {
                        // Worked example: the entry "NSE-N-S1" has piece 1 "N" (not D or C) and
                        // piece 2 "S1" (not BN or BW), so it adds a clause under CASH. An entry
                        // "NSE-D-S1" adds none.
                        if (PFormType.ToUpperInvariant() == "CASH")
                        {
                            if (this.arSubData[1].Trim().ToUpperInvariant().ToUpperInvariant() != "D" && this.arSubData[1].Trim().ToUpperInvariant()
                                != "C" && this.arSubData[2].Trim().ToUpperInvariant() != "BN"
                                && this.arSubData[2].Trim().ToUpperInvariant() != "BW")
                                strBookType = strBookType + string.Format("{0}" + AppConstants.CSCRA + AppConstants.EQUAL + AppConstants.CCHR + "{1}" + AppConstants.CCHR + AppConstants.AND + "{2}" + AppConstants.CSDSG + AppConstants.EQUAL + AppConstants.CCHR + "{3}" +
                                AppConstants.CCHR + AppConstants.AND + "{4}" + AppConstants.CSCBT + AppConstants.EQUAL + AppConstants.CCHR + "{5}" + AppConstants.CCHR + AppConstants.OR,
                                PFormType, this.arSubData[0].Trim().ToUpperInvariant(), PFormType, this.arSubData[1].Trim().ToUpperInvariant(), PFormType, this.arSubData[2]);
                        }
                        else
                        {
                            // Any PFormType other than CASH keeps exactly the complement: entries
                            // whose piece 1 is D or C, or whose piece 2 is BN or BW, so "NSE-D-S1"
                            // adds a clause for FUT.
                            if (this.arSubData[1].Trim().ToUpperInvariant() == "D" || this.arSubData[1].Trim().ToUpperInvariant() ==
                                "C" || this.arSubData[2].Trim().ToUpperInvariant() == "BN" || this.arSubData[2].Trim().ToUpperInvariant() == "BW")
                                strBookType = strBookType + string.Format("{0}" + AppConstants.CSCRA + AppConstants.EQUAL + AppConstants.CCHR + "{1}" + AppConstants.CCHR + AppConstants.AND + "{2}" + AppConstants.CSDSG + AppConstants.EQUAL + AppConstants.CCHR + "{3}" + AppConstants.CCHR + AppConstants.AND +
                                "{4}" + AppConstants.CSCBT + AppConstants.EQUAL + AppConstants.CCHR + "{5}" + AppConstants.CCHR + AppConstants.OR,
                                PFormType, this.arSubData[0].Trim().ToUpperInvariant(), PFormType, this.arSubData[1].Trim().ToUpperInvariant(), PFormType, this.arSubData[2]);
                        }
                    }
                }
                // When no clause was added the empty string is returned unchanged. Otherwise the
                // last two characters of the accumulated text are dropped and the rest is passed
                // as the argument of the AppConstants.PARENTS format.
                if (strBookType.Length > 0)
                    strBookType = string.Format(AppConstants.PARENTS, strBookType.Substring(0, strBookType.Length - 2));
            }
            // The result is returned and also stays in strBookType until the next call.
            return strBookType;
        }


        /// <summary>
        /// Space toggles the cost calculation popup open or closed.
        /// </summary>
        private void cbcCostCalc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                this.cbcCostCalc.IsPopupOpen = this.cbcCostCalc.IsPopupOpen ? false : true;
        }

        /// <summary>
        /// Space toggles the sorting popup open or closed.
        /// </summary>
        private void cbcSorting_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                this.cbcSorting.IsPopupOpen = this.cbcSorting.IsPopupOpen ? false : true;
        }

        /// <summary>
        /// Builds ten shortcut rows: STr1 is the key, STr2 its description, and STr3 the action
        /// name, or the key itself for the Pdf, PdfNetPosition and NetGo entries. The rows are then
        /// pushed into the shortcut info grid with the flag true.
        /// </summary>
        private void ShortcutKeyIno()
        {
            shortcutKeyLinkDS.Add(new tbllds { STr1 = ShortcutKeys.ALT_V, STr2 = ShortcutKeys.FetchRecord, STr3 = AppConstants.Fetch });
            shortcutKeyLinkDS.Add(new tbllds { STr1 = ShortcutKeys.ALT_Q, STr2 = ShortcutKeys.QuickInformation, STr3 = AppConstants.QuickInfo });
            shortcutKeyLinkDS.Add(new tbllds { STr1 = ShortcutKeys.ALT_L, STr2 = ShortcutKeys.Zoom, STr3 = AppConstants.Zoom });
            shortcutKeyLinkDS.Add(new tbllds { STr1 = ShortcutKeys.ALT_D, STr2 = ShortcutKeys.Pdf, STr3 = ShortcutKeys.ALT_D });
            shortcutKeyLinkDS.Add(new tbllds { STr1 = ShortcutKeys.ALT_N, STr2 = ShortcutKeys.PdfNetPosition, STr3 = ShortcutKeys.ALT_N });
            shortcutKeyLinkDS.Add(new tbllds { STr1 = ShortcutKeys.ALT_O, STr2 = ShortcutKeys.NetGo, STr3 = ShortcutKeys.ALT_O });
            shortcutKeyLinkDS.Add(new tbllds { STr1 = ShortcutKeys.ALT_E, STr2 = ShortcutKeys.ExportExcel, STr3 = AppConstants.Excel });
            shortcutKeyLinkDS.Add(new tbllds { STr1 = ShortcutKeys.ALT_C, STr2 = ShortcutKeys.SelectCriteria, STr3 = AppConstants.SelectCriteria });
            shortcutKeyLinkDS.Add(new tbllds { STr1 = ShortcutKeys.ALT_F, STr2 = ShortcutKeys.DisplayFilterApplied, STr3 = AppConstants.DisplayFilterApplied });
            shortcutKeyLinkDS.Add(new tbllds { STr1 = ShortcutKeys.ALT_K, STr2 = ShortcutKeys.ShortcutKeyInfo, STr3 = AppConstants.ShortcutKeyInfo });
            ShortcutKeyInfo.FillGrid(shortcutKeyLinkDS, true);
        }

        /// <summary>
        /// Zoom, QuickInfo and Fetch are always enabled or disabled together.
        /// </summary>
        private void EnableActionButtons(bool isEnabled)
        {
            this.ActionBar.EnableButton(ActionButtonType.Zoom, isEnabled);
            this.ActionBar.EnableButton(ActionButtonType.QuickInfo, isEnabled);
            this.ActionBar.EnableButton(ActionButtonType.Fetch, isEnabled);
        }


    }
}
