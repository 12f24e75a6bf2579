/*
 * Drives a WPF report screen whose behaviour is chosen by a report-variant string held in
 * OptionType, which is compared against literal codes throughout. The constructor uses the variant
 * to lay out controls, and GridBrowseColumnGenerator uses it to pick the browse-grid columns. The
 * filter controls are tied together: selecting every exchange disables book type and settlement
 * choice, and picking a firm sets the application's current company. A row double-click either
 * opens a second instance of this control as a tab, filtered by the row's client and scrip, or
 * builds a notional profit/loss filter from the row and opens a transaction popup tab. Many fields
 * are scratch state written by one handler and read by another, so the order in which events fire
 * decides what a later call sees.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.IO;
using System.Linq;
using FenraTo.QueryDataProxy;
using Model;
using AppControls;
using FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition;
using FenraTo.CustomControl;
using System.Windows.Input;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using System.Windows.Documents;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Core;
using FenraTo.ReportDataProxy;
using FenraTo.Common;
using Microsoft.VisualBasic;
using FenraTo.AuthenticationProxy;
using System.Linq;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    // <summary>
    // Interaction logic for CashSegCumulative.xaml
    // </summary>

    public partial class CashSegCumulative : BaseControl, IBaseControl
    {
        #region " Variable Declaration "
        /// <summary>
        /// Report variant key. For a zoom instance it is assigned after construction instead of
        /// being passed to the constructor, so code run inside that constructor never sees it.
        /// </summary>
        public string OptionType = string.Empty;
        List<ProductMaster> listProduct = null;
        /// <summary>
        /// Firm rows read by position in cbcFirm_SelectedIndexChanged, so their order must match
        /// the items of cbcFirm.
        /// </summary>
        List<FirmMasterEntity> listFirmDetails = null;
        /// <summary>
        /// Set to null by ddpFromDate_EditValueChanged, so code reading it after a date change
        /// finds no list.
        /// </summary>
        protected internal List<ClientEntity> listClients = null;
        protected internal List<CashSegmentCumulativeSC> listNetFinalDel = null;
        protected internal List<CashTransactionSegSC> listTransFinalDel = null;
        protected internal CashSegmentClientEntitySC objClientListCriteria = null;
        protected internal List<NotionalProfitLossDerEntity> listDervBillBreakupSc = null;
        /// <summary>
        /// Shortcut rows added by ShortCutBind during construction and passed to the shortcut grid.
        /// </summary>
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        CashSegListParam listParam = null;
        CashSegmentClientEntitySC _objCashSegmentCriteria = null;
        List<ClientEntity> listAccountPerCode = null;
        private List<Booktype> lcBookType = null;
        /// <summary>
        /// Full book type list used to filter cbcBookType; while it is null, closing the exchange
        /// popup leaves both the filter and the enabled states untouched.
        /// </summary>
        private List<Booktype> _BookType;
        List<ListContainer> mList = null;
        ExchangeMaster cbcExchSelectedItem = null;
        List<ClientEntity> listPerCounter = null;

        /// <summary>
        /// Client filter set from the double-clicked row before the zoom report runs; for scnofo281
        /// it is emptied so only the scrip narrows the result.
        /// </summary>
        public string _ClientFilter = string.Empty;
        /// <summary>
        /// Scrip filter taken from the double-clicked row's CSCRIPCODE for every zoom variant.
        /// </summary>
        public string tcScripFilter = string.Empty;
        string tcMainstring = string.Empty;
        string tcSubstring = string.Empty;
        public string SelectedText = string.Empty;
        public string lcProductSel = string.Empty;
        public int tnIgnoreexchange = 0;
        public int tnEntireExchange = 0;
        public int tnBookType = 0;
        public int tnDataSessionId = 0;
        string tcExchangeCode = string.Empty;
        string tchavingfilter = string.Empty;
        string tcTransactiontype = string.Empty;
        string tcBookType = string.Empty;
        bool tlIgnorebroughtforward = false;
        int tnIgnoreExtra = 0;
        /// <summary>
        /// 1 when the pickup box is unchecked and 0 when it is checked; written together with the
        /// market date label's enabled state.
        /// </summary>
        int tnMarkethistory = 0;
        public int tnIgnoreFirmnumber = 0;
        int lnSettlementfrom = 0;
        int lnSettlementto = 0;
        string tcFirmFilter = string.Empty;
        string tcProductfilter = string.Empty;
        string tcFoTransactiontype = string.Empty;
        public string BookTypeSelected = string.Empty;
        public string BookTypeName = string.Empty;
        public string lcBooktypeSel = string.Empty;
        /// <summary>
        /// Split results rewritten on each PrepareExchangeOption call; they hold nothing useful
        /// between calls.
        /// </summary>
        private string[] _Exchanges;
        private string[] _Values;
        public MyDxWindow dxNetPrint = null;
        CashSegmentCumulativeFile usrPrintOption = null;
        QueryDataServiceClient _QueryDataProxy = null;
        ReportDataServiceClient _ReportDataProxy = null;
        AuthenticationServiceClient _Proxyauthentctn = null;

        BrowsePopup frmNewBrowse = null;
        private Boolean IsBrowseClick = false;
        private Boolean IsPrintClick = false;
        private Boolean IsOkClick = false;
        string PrintTitle = string.Empty;
        string tcPANNumber = string.Empty;
        string tcBranchCode = string.Empty;
        /// <summary>
        /// Raised when the PAN form closes with a blank tcPANEmpty value.
        /// </summary>
        Boolean lPanError = false;
        ClientPAN objClientPANForm = null;

        /// <summary>
        /// Six parallel pipe-delimited column specs filled by GridBrowseColumnGenerator; the nth
        /// item of each string describes the same grid column, so all six need the same item count.
        /// </summary>
        string lcFieldHeader = string.Empty;
        string lcFieldName = string.Empty;
        string lcDataType = string.Empty;
        string lcColumnWidth = string.Empty;
        string lcColumnVisible = string.Empty;
        string lcColumnSummary = string.Empty;
        SearchBox generateCol = null;
        SearchBox grdColumnGenerate = null;

        /// <summary>
        /// Set when a double-click opens the zoom tab.
        /// </summary>
        bool ZoomCalled = false;
        /// <summary>
        /// Second instance of this control shown as the drill-down tab; EnableZoomControls reads
        /// its controls directly, so a row double-click must have created it first.
        /// </summary>
        CashSegCumulative _frmZoom = null;
        protected internal NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria = null;
        /// <summary>
        /// Filter text built by PrepareExchangeOption; it is reset at the start of each call, so
        /// only the last result survives.
        /// </summary>
        string strInnerQuery = string.Empty;
        string CsvFileName = string.Empty;
        string ListFileName = string.Empty;
        #endregion "---------------"

        #region " Constructor "
        /// <summary>
        /// Registers this form's navigation bar and search button with the base control, sets
        /// ShowTimer, binds shortcuts and disables the Edit, Save, Delete and New actions.
        /// </summary>
        public CashSegCumulative(string pOptionType)
        {
            InitializeComponent();
            base.ShowTimer = true;
            _CurrActionControl = this.navCrud;
            _MyButtonControl = this.butSearch;
            OptionType = pOptionType;
            ShortCutBind();
            navCrud.EnableButton(ActionButtonType.Edit, false);
            navCrud.EnableButton(ActionButtonType.Save, false);
            navCrud.EnableButton(ActionButtonType.Delete, false);
            navCrud.EnableButton(ActionButtonType.New, false);

            // The net position variant shows the pickup check box, relabels it and ticks it, and
            // hides the method layout, the market date label and the include check box.
            if (OptionType.Equals("glnocade2594"))
            {
                this.lytpickup.Visibility = Visibility.Visible;
                this.chkpickup.Content = "Exclude Options B/F";
                this.chkpickup.IsChecked = true;
                this.lytMethod.Visibility = this.lblMktDate.Visibility = this.chkinclude.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Minimal constructor used for the zoom tab: it sets no option type, no action control and
        /// no button states, so the caller fills OptionType and the filter controls afterwards.
        /// </summary>
        public CashSegCumulative()
        {
            InitializeComponent();
            ShortCutBind();
        }
        #endregion " Constructor "

        #region " Function "

        private void ddpFromDate_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The client list loaded for the old date is dropped whenever the from date changes.
            listClients = null;
        }
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            // Pressing K turns off the base control's shortcut key panel.
            if (e.Key == Key.K)
            {
                base.ShowShortcutKeyInfo = false;
            }
        }

        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaches itself first, so the setup below runs once even if WPF raises Loaded again
            // for this control.
            this.Loaded -= new RoutedEventHandler(BaseControl_Loaded);

            // Defaults come first, then buttons are disabled and grid columns generated, and
            // FillDetails runs after navigation is wired.
            SetDefaultValues();
            EnableButtons(false);
            GridColumGenerator();

            ButtonNavigation();
            this.lblMktDate.IsEnabled = false;
            FillDetails();

            // For the cumulative cash variant, the include layout is hidden when the application's
            // BriroRex flag is set.
            if (OptionType == "Cglobal229" && AppResources.BriroRex)
                lytinclude.Visibility = System.Windows.Visibility.Hidden;

        }
        private void cbcBookType_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            // The exchange combo's items are cast to IList of ExchangeMaster. If the item count
            // equals the selected count, the user has picked the whole exchange list. Example: 3
            // listed and 3 selected shows the warning; 3 listed and 2 selected does not.
            int RowCount = (((IList<ExchangeMaster>)(cbcExchange.ItemsSource)).Count);
            if (RowCount == cbcExchange.SelectedItems.Count)
            {
                MyMessageHelper.ShowMessage("You have selected Entire Exchange", cbcBookType);
            }
        }



        private void cbcBookType_KeyDown(object sender, KeyEventArgs e)
        {
            // Space toggles the book type popup. It closes when the popup is open and read-only,
            // or when every exchange is selected; otherwise it opens.
            if (e.Key == Key.Space)
            {
                int RowCount = (((IList<ExchangeMaster>)(cbcExchange.ItemsSource)).Count);
                if ((this.cbcBookType.IsPopupOpen && this.cbcBookType.IsReadOnly) || (RowCount == cbcExchange.SelectedItems.Count))
                    this.cbcBookType.ClosePopup();
                else
                    this.cbcBookType.ShowPopup();

            }
        }

        private void cbcBookType_PopupOpened(object sender, RoutedEventArgs e)
        {
            // Stops the book type popup from staying open while every exchange is selected; in any
            // other case it makes sure the popup is shown.
            int RowCount = (((IList<ExchangeMaster>)(cbcExchange.ItemsSource)).Count);
            if (RowCount == cbcExchange.SelectedItems.Count)
                this.cbcBookType.ClosePopup();
            else
                this.cbcBookType.ShowPopup();
        }

        private void butSearch_Click()
        {
            // Runs OkClick only while ShowTimer is false; the option-type constructor sets it
            // true, and in that state this method does nothing.
            if (!this.ShowTimer)
                OkClick();
        }

        private void ctxtAccCode_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only a non-empty account code triggers a lookup, and IsPrintClick is cleared before
            // GetClientDtls runs.
            if (!string.IsNullOrEmpty(ctxtAccCode.Text))
            {
                IsPrintClick = false;
                GetClientDtls();
            }
        }
        private void ActionControl_PagerIndexChanged(object sender, int e)
        {
            // Passes the new pager index straight to SetControlAccCounter.
            SetControlAccCounter(e);
        }

        private void chkpickup_Checked(object sender, RoutedEventArgs e)
        {
            if (OptionType != "Cglobal229" || OptionType != "Scgcade276" || OptionType != "SubBrokerW431")
            {
                // Unchecked sets tnMarkethistory to 1 and enables the market date label; checked
                // sets 0 and disables it. IsChecked is compared with false and true separately, so
                // a null state changes neither value.
                if (chkpickup.IsChecked == false)
                {
                    tnMarkethistory = 1;
                    lblMktDate.IsEnabled = true;
                }
                else if (chkpickup.IsChecked == true)
                {
                    tnMarkethistory = 0;
                    lblMktDate.IsEnabled = false;
                }
            }
        }

        private void cbcExchange_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            #region " Filter BookType based on Exchange "
            if (_BookType != null)
            {
                // DataSelection narrows the book type list to the selected exchanges before the
                // enabled states are decided.
                DataSelection.cbcExchangeSelectedValue(cbcExchange, cbcBookType, _BookType);
                if ((cbcExchange.ItemsSource != null) && (cbcExchange.IsEnabled == true))
                {
                    int RowCount = (((IList<ExchangeMaster>)(cbcExchange.ItemsSource)).Count);
                    // Selecting every exchange disables book type and both settlement spinners.
                    // They are enabled again as soon as any exchange is left out, and only while
                    // the exchange combo has items and is enabled.
                    if (RowCount == cbcExchange.SelectedItems.Count)
                    {
                        cbcBookType.IsEnabled = spnSettlement.IsEnabled = spnSettleTo.IsEnabled = false;
                    }
                    else
                        cbcBookType.IsEnabled = spnSettlement.IsEnabled = spnSettleTo.IsEnabled = true;
                }

            }
            #endregion
        }




        private void leAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Any change of account selection is checked through CheckEnteredCode.
            CheckEnteredCode();
        }

        private void cbcFirm_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // -1 means no selection. Any other index is used directly on listFirmDetails, and that
            // firm's CORIGINALFIRM becomes the application-wide current company.
            if (cbcFirm.SelectedIndex != -1)
                AppControls.MySettings.CurrCompany = listFirmDetails[cbcFirm.SelectedIndex].CORIGINALFIRM;
        }

        private void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            // Closing the PAN form clears the grid by giving it an empty string as item source.
            this.grConCashSegCul.ItemsSource = string.Empty;
            // A blank tcPANEmpty on the closed form marks a PAN error.
            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
                lPanError = true;
        }
        private void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            // The PAN form's OK reruns the report for this form's own variant with the zoom flag
            // false.
            FinalCashSegmentCumul(this.OptionType, false);
        }


        private void _frmZoom_Unloaded(object sender, RoutedEventArgs e)
        {
            // Controls disabled while the zoom tab was open are enabled again when that tab
            // unloads.
            EnableControls(true);
        }




        private void grVwCashSegment_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {

            // Only these three summary variants open a zoom tab; the net position variant opens a
            // transaction popup instead, and other variants ignore double-clicks.
            if (OptionType == "glnocade235" || OptionType == "scnofo281" || OptionType == "glnocade241")
            {
                CashSegmentCumulativeSC current = null;
                // The selected summary row supplies the scrip filter and, except for scnofo281,
                // the client filter.
                current = (CashSegmentCumulativeSC)this.grConCashSegCul.SelectedItem;

                ZoomCalled = true;
                _frmZoom = new CashSegCumulative();
                // scnofo281 drills into Scgcade276, and the other two summary variants drill into
                // Cglobal229.
                if (OptionType == "scnofo281" || OptionType == "scnofo283")
                    _frmZoom.OptionType = "Scgcade276";
                else
                    _frmZoom.OptionType = "Cglobal229";
                // The heading and zoom column layout are set from the new option type before any
                // filter values are copied.
                _frmZoom.GetTabHeading(_frmZoom.OptionType);
                GridColumGeneratorZoom(_frmZoom.OptionType);

                _frmZoom.TabHeader = "Transaction for the year";

                // The zoom tab hides the market date label and the pickup layout.
                _frmZoom.lblMktDate.Visibility = System.Windows.Visibility.Hidden;
                _frmZoom.lytpickup.Visibility = System.Windows.Visibility.Hidden;
                ZoomControlEnable();
                if (OptionType == "scnofo281" || OptionType == "scnofo283")
                {
                    _ClientFilter = string.Empty;
                    tcScripFilter = current.CSCRIPCODE;
                }
                else
                {
                    _ClientFilter = current.CCLIENTCODE;
                    tcScripFilter = current.CSCRIPCODE;
                }

                // Copies the parent's filter texts into the zoom controls, so the drill-down uses
                // the same exchange, book type, firm, product, account and date range.
                _frmZoom.cbcExchange.EditValue = this.cbcExchange.Text;
                _frmZoom.cbcBookType.EditValue = this.cbcBookType.Text;
                _frmZoom.cbcFirm.EditValue = this.cbcFirm.Text;
                _frmZoom.cboProduct.EditValue = this.cboProduct.Text;
                _frmZoom.leAccCode.EditValue = this.leAccCode.Text;
                _frmZoom.txtAccName.EditValue = this.txtAccName.Text;

                _frmZoom.spnSettlement.Text = this.spnSettlement.Text;
                _frmZoom.spnSettleTo.Text = this.spnSettleTo.Text;
                _frmZoom.ddpFromDate.Text = this.ddpFromDate.Text;
                _frmZoom.ddpToDate.EditValue = this.ddpToDate.Text;

                // Hooked before the tab is added, so closing it re-enables this form's controls.
                _frmZoom.Unloaded += new RoutedEventHandler(_frmZoom_Unloaded);

                // This form is marked as the tab host and the zoom is not. The tab is added before
                // FinalCashSegmentCumul runs with the zoom's option type and the zoom flag, which
                // uses the client and scrip filters set above.
                base.ActAsTabControl = true;
                _frmZoom.ActAsTabControl = false;
                string ClientCode = "Client Global Net Outstanding Position";
                AddTabItem(_frmZoom, string.Format("{0}", ClientCode));

                FinalCashSegmentCumul(_frmZoom.OptionType, true);
            }

            else if (OptionType == "glnocade2594")
            {
                // Acts only on a valid focused row.
                if (grConCashSegCul.IsValidRowHandle(grVwCashSegment.FocusedRowHandle))
                {
                    objNotPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();

                    NotionalProfitLossDerEntity current = (NotionalProfitLossDerEntity)grConCashSegCul.SelectedItem;
                    // Builds one entry in the form "exchange-booktypecode-settlement;", the shape
                    // PrepareExchangeOption splits on ';' and '-'.
                    string ExchCodeWithTypeAndSett = current.ExchangeName + "-" + current.BookTypeCode + "-" + current.Settlement + ";";
                    objNotPrfLossFilterCriteria.OOWNCODE = current.ClientCode;
                    objNotPrfLossFilterCriteria.FIBSACCT = current.ClientName;
                    objNotPrfLossFilterCriteria.SortingBy = "FIBSACCT";
                    objNotPrfLossFilterCriteria.BuySell = "Both";
                    // CashString and FoString get the same input; PrepareExchangeOption places
                    // each entry in exactly one of them, depending on its book type and settlement
                    // codes.
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda", ExchCodeWithTypeAndSett);
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;
                    objNotPrfLossFilterCriteria.FileName = "CLDNOPLL";
                    objNotPrfLossFilterCriteria.FormType = FormTypeName.Dalvezo_NetPositionReport;
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda", ExchCodeWithTypeAndSett);

                    objNotPrfLossFilterCriteria.OperatorCriteria = "Product Level";
                    // The popup receives the clicked row, the filter built above and its form
                    // type, and opens as a "Client Transactions" tab.
                    NotionalTxnPopup cp = new NotionalTxnPopup(current, objNotPrfLossFilterCriteria, objNotPrfLossFilterCriteria.FormType);
                    AddTabItem(cp, "Client Transactions");


                }


            }

        }

        /// <summary>
        /// Turns "exchange-booktype-settlement;" entries into a SQL condition on the given alias.
        /// Example: alias "Sauda" and "EX-AB-12;" give " and ( ( Sauda.Exchcode = 'EX' and
        /// Sauda.Egroup = 'AB' and Sauda.Vallan = 12 ) ) ". The same input with "Fosauda" gives an
        /// empty string, because AB is neither FU nor YF and 12 is neither YE nor FB.
        /// </summary>
        private String PrepareExchangeOption(string _Alias, string tcExchBookVallanFilter)
        {
            strInnerQuery = string.Empty;
            // The trailing ';' leaves an empty last piece, which splits into a single value and is
            // skipped by the length check.
            _Exchanges = tcExchBookVallanFilter.Split(';');

            if (_Exchanges.Length > 0)
            {
                foreach (string _Exchange in _Exchanges)
                {
                    _Values = _Exchange.Split('-');

                    if (_Values.Length > 1)
                    {
                        // The Sauda side keeps entries whose book type is neither FU nor YF and
                        // whose settlement is neither YE nor FB. The other branch keeps exactly
                        // the opposite set, so an entry never appears on both sides.
                        if (_Alias.ToUpperInvariant() == "SAUDA")
                        {
                            // Exchange and book type are upper-cased and their single quotes
                            // doubled inside the literals; the settlement part goes into the text
                            // as it stands.
                            if (_Values[1].Trim().ToUpperInvariant().ToUpperInvariant() != "FU" &&
                                _Values[1].Trim().ToUpperInvariant() != "YF" &&
                                _Values[2].Trim().ToUpperInvariant() != "YE"
                                && _Values[2].Trim().ToUpperInvariant() != "FB")
                                this.strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, _Values[0].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, _Values[1].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, _Values[2]);
                        }
                        else
                        {
                            //Leave blank SAUDA SCRIPTS
                            if (_Values[1].Trim().ToUpperInvariant() == "FU" || _Values[1].Trim().ToUpperInvariant() == "YF" || _Values[2].Trim().ToUpperInvariant() == "YE" || _Values[2].Trim().ToUpperInvariant() == "FB")
                                this.strInnerQuery += string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", _Alias, _Values[0].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, _Values[1].Trim().ToUpperInvariant().Replace("'", "''"), _Alias, _Values[2]);
                        }
                    }
                }

                // Each piece ends in " or", so cutting two characters removes the last "or" before
                // the whole set is wrapped as " and (...) ". No matching entry gives an empty
                // string.
                if (this.strInnerQuery.Length > 0)
                    this.strInnerQuery = string.Format(" and ({0}) ", this.strInnerQuery.Substring(0, this.strInnerQuery.Length - 2));
            }

            return this.strInnerQuery;
        }

        #endregion " Function "

        #region " Short Cut "
        private void ShortCutBind()
        {
            // Ten shortcut rows are added in display order, then handed to the shortcut grid in
            // one call.
            lstShortcutInfo.Add(new tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Print File", STr2 = "Ctrl + P", STr3 = "Print Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Ok", STr2 = "Ctrl + Q", STr3 = "Ok" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Send Email", STr2 = "Ctrl + A", STr3 = "Send Email" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Browse Data", STr2 = "Ctrl + B", STr3 = "Browse Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "First Record", STr2 = "Ctrl + F", STr3 = "View First Record" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Previous Record", STr2 = "Ctrl + U", STr3 = "View Previous Record" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Next Record", STr2 = "Ctrl + N", STr3 = "View Next Record" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Last Record", STr2 = "Ctrl + L", STr3 = "View Last Record" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        private void EnableZoomButtons(bool IsTrue)
        {
            // Switches Previous, Next and Last; the First button keeps its current state.
            navCrud.EnableButton(ActionButtonType.Previous, IsTrue);
            navCrud.EnableButton(ActionButtonType.Next, IsTrue);
            navCrud.EnableButton(ActionButtonType.Last, IsTrue);
        }

        private void EnableZoomControls(bool llStatus1)
        {
            // Sets the enabled state of every filter control on the zoom instance, including its
            // market date picker.
            _frmZoom.cbcExchange.IsEnabled = llStatus1;
            _frmZoom.cbcBookType.IsEnabled = llStatus1;
            _frmZoom.spnSettlement.IsEnabled = llStatus1;
            _frmZoom.spnSettleTo.IsEnabled = llStatus1;
            _frmZoom.cbcFirm.IsEnabled = llStatus1;
            _frmZoom.cboProduct.IsEnabled = llStatus1;
            _frmZoom.ddpFromDate.IsEnabled = llStatus1;
            _frmZoom.ddpToDate.IsEnabled = llStatus1;
            _frmZoom.ddpMktDate.IsEnabled = llStatus1;
            _frmZoom.leAccCode.IsEnabled = llStatus1;
            _frmZoom.txtAccName.IsEnabled = llStatus1;
        }
        #endregion

        // Carried over from the copy of this class in QuanevoData/ClientwiseDetails/GlobalReports/NetPosition/CashSegCumulative.xaml.cs
        // (left out of the build), whose only member the built class calls is this one (CashSegCumulative.Browse.cs).
        private void GridBrowseColumnGenerator()
        {

            // Builds the BrowsePopup grid columns for the current variant. All six spec strings
            // are emptied first, filled by one of the variant branches, and passed to
            // SearchBox.Generate. Date and option columns then get display settings looked up by
            // field name. A variant matching no branch leaves the strings empty.
            lcFieldHeader = lcFieldName = lcDataType = lcColumnWidth = lcColumnVisible = lcColumnSummary = string.Empty;

            // A new popup is created on each call, and columns are added only while its grid has
            // none.
            frmNewBrowse = new BrowsePopup();

            if (frmNewBrowse.GridControl.Columns.Count == 0)
            {
                #region Settlements

                // The literal pieces join into full codes: "glnocade2" + 35 is "glnocade235", and
                // 37 and 41 give glnocade237 and glnocade241.
                if (OptionType == "scnofo281" || OptionType == "glnocade2" + 35 || OptionType == "glnocade2" + 37 || OptionType == "scnofo283" || OptionType == "glnocade2" + 41)
                {
                    if (OptionType == "scnofo281")
                    {
                        // scnofo281 adds six hierarchy code columns after client and scrip, shown
                        // hidden.
                        lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|Branch Code|Dealer Code|Family Code|Sub Code|Teamleader Code|Introducer Code|";
                        lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|CBRANCHCODE|CDEALERCODE|CFAMILYCODE|CSUBCODE|CTEAMLEADERCODE|CINTRODUCERCODE|";
                        lcDataType = "C|C|C|C|C|C|C|C|C|C|";
                        lcColumnWidth = "80|200|80|170|80|80|80|80|80|80|";
                        lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|";
                        lcColumnVisible = "Y|Y|Y|Y|N|N|N|N|N|N|";
                    } 
                    else
                    {
                        #region
                        // The prefix strings end with '|', so the shared suffix appended below
                        // joins them without an empty column.
                        if (OptionType == "glnocade2" + 35 || OptionType == "glnocade2" + 41)
                        {
                            lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|";
                            lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|";
                            lcDataType = "C|C|C|C|";
                            lcColumnWidth = "80|200|80|170|";
                            lcColumnSummary = "N|N|N|N|";
                            lcColumnVisible = "Y|Y|Y|Y|";
                        }
                        else if (OptionType == "glnocade2" + 37)
                        {
                            // glnocade237 adds exchange, book type, settlement and transaction
                            // date; the book type code column is hidden.
                            lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|Exch|Book Type|Book Type Code|Settlement|Txn. Date|";
                            lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NSETTLEMENT|DTRANSACTIONDATE|";
                            lcDataType = "C|C|C|C|C|C|C|N|DT|";
                            lcColumnWidth = "80|170|80|200|60|80|80|80|80|";
                            lcColumnSummary = "N|N|N|N|N|N|N|N|N|";
                            lcColumnVisible = "Y|Y|Y|Y|Y|Y|N|Y|Y|";
                        }
                        else if (OptionType == "scnofo283")
                        {
                            // scnofo283 combines the glnocade237 columns with the six hidden
                            // hierarchy codes.
                            lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|Exch|Book Type|Book Type Code|Settlement|Txn. Date|Branch Code|Dealer Code|Family Code|Sub Code|Teamleader Code|Introducer Code|";
                            lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NSETTLEMENT|DTRANSACTIONDATE|CBRANCHCODE|CDEALERCODE|CFAMILYCODE|CSUBCODE|CTEAMLEADERCODE|CINTRODUCERCODE|";
                            lcDataType = "C|C|C|C|C|C|C|N|DT|C|C|C|C|C|C|";
                            lcColumnWidth = "80|200|80|170|60|80|80|80|80|80|80|80|80|80|80|";
                            lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|";
                            lcColumnVisible = "Y|Y|Y|Y|Y|Y|N|Y|Y|N|N|N|N|N|N|";
                        }
                        #endregion
                    }
                    // 24 shared position columns follow every settlement-wise prefix.
                    lcFieldHeader += "(+) Quantity|(+) Average|Purchase Value|(-) Quantity|(-) Average|Sales Value|Net Qty|N.Avg|Net Value|Market|Mark.Value|Profit/Loss|Previous Closing Price|High Price|Low Price|Open Price|Low Circuit|Upper Circuit|No of Trades|Vol Trade Today|Vol Qty|Last Update Dt|52 Week Low|52 Week High";
                    // Only glnocade241 binds the net average to NNAVERAGE; the other
                    // settlement-wise variants use NNETAVERAGE.
                    if (OptionType == "glnocade2" + 41)
                        lcFieldName += "NPURCHQTY|NPAVERAGE|NPURCHVALUE|NSALESQTY|NSAVERAGE|NSALESVALUE|NNETQTY|NNAVERAGE|NNETVALUE|NMARKET|NMARKETVALUE|NPROLOSS|NPRVCLOSEPRICE|NHIGHPRICE|NLOWPRICE|NOPENPRICE|NLOWERCIRCUITLIMIT|NUPPERCIRCUITLIMIT|NNOOFTRADES|NVOLTRADEDTODAY|NVOLQUANTITY|DLASTUPDATEDATE|N52WEEKLOW|N52WEEKHIGH";
                    
                    else
                        lcFieldName += "NPURCHQTY|NPAVERAGE|NPURCHVALUE|NSALESQTY|NSAVERAGE|NSALESVALUE|NNETQTY|NNETAVERAGE|NNETVALUE|NMARKET|NMARKETVALUE|NPROLOSS|NPRVCLOSEPRICE|NHIGHPRICE|NLOWPRICE|NOPENPRICE|NLOWERCIRCUITLIMIT|NUPPERCIRCUITLIMIT|NNOOFTRADES|NVOLTRADEDTODAY|NVOLQUANTITY|DLASTUPDATEDATE|N52WEEKLOW|N52WEEKHIGH";
                    
                    lcDataType += "N2|N4|N2|N2|N4|N2|N2|N4|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N|N|N|DT|N2|N2";
                    lcColumnWidth += "100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                    // Averages, at positions 2, 5 and 8, and the Market rate at position 10 are
                    // not summed. Quantities, values and profit/loss are summed.
                    lcColumnSummary += "Y|N|Y|Y|N|Y|Y|N|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                    // The first 12 suffix columns, up to Profit/Loss, are visible; the 12 market
                    // data columns from Previous Closing Price on are hidden.
                    lcColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                }
                #endregion
                #region Cash
                else if (OptionType == "Cglobal2" + 29 || OptionType == "Scgcade2" + 76 || OptionType == "SubBrokerW431")
                {
                    if (OptionType == "Cglobal2" + 29 || OptionType == "Scgcade2" + 76)
                    {
                        if (OptionType == "Cglobal2" + 29)
                        {
                              // Cglobal229 binds the transaction date to DDTOFTRAN and shows it.
                              lcFieldHeader = "Exchange|Book Type|Booktype Code|Settlement|Date of Trans|Scrip Code|Scrip Name|*|/Price|OT|Expiry Date|BS|Sell Qty|TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|Quantity|Market Rate|Net Rate|Brokerage|Client Code|Client Name|Term code|Family|Sub Code|Branch Code|Sub Family|Dealer Code|Teamleader|Intro Code|Relationship|Product Code|Instru Type|Base of Unit|Unit of Trading|Tradable Total|Price Numerator|Price Denominator|General Numerator|General Denominator|Operation|Fo Position|Cash Turnover|Brokper Contract|Value Brok|Trading Membercode|Ctcl Order Number|Amount|Sub Brok|Fut Turnover|Opt Turnover|Der Turnover|Buy Qty|Total Qty|Net Qty|Scrip Buy Vol|Scrip Sell Vol|Scrip Buy Avg|Scrip Sell Avg|Scrip Net Avg";
                              lcFieldName = "CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NVALLAN|DDTOFTRAN|CSCRIPCODE|CSCRIPNAME|CSPECIALIND|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|BUYSELL|NSELLQUANTITY|CSAUDATYPE|NMULTIPLIER|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|STERMINAL|CCTCLTERMINALID|NQUANTITY|NMARKETRATE|NFINALRATE|BROKERAGE|CCLIENTCODE|CCLIENTNAME|CTERMCODE|CFAMILY|CSUBCODE|CBRANCHCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|NPRODUCTCODE|CINSTRUTYP|NBASEUNIT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR|NPRICDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|COPERATION|NFOPOSITION|NCASHTURNOVER|NBROKPERCONTRACT|NVALUEBROKERAGE|CTRADINGMEMBERCODE|CCTCLORDERNUMBER|NAMOUNT|NSUBBROK|NFUTTURNOVER|NOPTTURNOVER|NDERTURNOVER|NBUYQUANTITY|NTOTALQUANTITY|NNETQUANTITY|NSCRIPBUYVOLUME|NSCRIPSELLVOLUME|NSCRIPBUYAVERAGE|NSCRIPSELLAVERAGE|NSCRIPNETAVERAGE";
                              lcDataType = "C|C|C|N|DT|C|C|C|N4|C|DT|C|N|C|C|C|N|C|C|C|C|N3|N4|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|N2|C|N2|N2|N2|N2|N2|C|N2|N2|N2|N2|C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N6|N6|N6";
                              lcColumnWidth = "80|80|80|80|80|90|160|30|100|30|80|30|100|40|40|100|80|100|80|80|80|100|100|100|80|80|80|80|80|80|80|80|80|80|80|80|100|80|100|80|100|100|100|100|100|80|100|100|100|100|80|80|100|100|100|100|100|100|100|100|100|100|100|100|100";
                              lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                              lcColumnVisible = "Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                        }
                        else
                        {
                              // Scgcade276 uses the same headers but binds DTRANSACTIONDATE and
                              // hides that column. Its scrip code column is 150 wide instead of
                              // 90.
                              lcFieldHeader = "Exchange|Book Type|Booktype Code|Settlement|Date of Trans|Scrip Code|Scrip Name|*|/Price|OT|Expiry Date|BS|Sell Qty|TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|Quantity|Market Rate|Net Rate|Brokerage|Client Code|Client Name|Term code|Family|Sub Code|Branch Code|Sub Family|Dealer Code|Teamleader|Intro Code|Relationship|Product Code|Instru Type|Base of Unit|Unit of Trading|Tradable Total|Price Numerator|Price Denominator|General Numerator|General Denominator|Operation|Fo Position|Cash Turnover|Brokper Contract|Value Brok|Trading Membercode|Ctcl Order Number|Amount|Sub Brok|Fut Turnover|Opt Turnover|Der Turnover|Buy Qty|Total Qty|Net Qty|Scrip Buy Vol|Scrip Sell Vol|Scrip Buy Avg|Scrip Sell Avg|Scrip Net Avg";
                              lcFieldName = "CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NVALLAN|DTRANSACTIONDATE|CSCRIPCODE|CSCRIPNAME|CSPECIALIND|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|BUYSELL|NSELLQUANTITY|CSAUDATYPE|NMULTIPLIER|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|STERMINAL|CCTCLTERMINALID|NQUANTITY|NMARKETRATE|NFINALRATE|BROKERAGE|CCLIENTCODE|CCLIENTNAME|CTERMCODE|CFAMILY|CSUBCODE|CBRANCHCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|NPRODUCTCODE|CINSTRUTYP|NBASEUNIT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR|NPRICDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|COPERATION|NFOPOSITION|NCASHTURNOVER|NBROKPERCONTRACT|NVALUEBROKERAGE|CTRADINGMEMBERCODE|CCTCLORDERNUMBER|NAMOUNT|NSUBBROK|NFUTTURNOVER|NOPTTURNOVER|NDERTURNOVER|NBUYQUANTITY|NTOTALQUANTITY|NNETQUANTITY|NSCRIPBUYVOLUME|NSCRIPSELLVOLUME|NSCRIPBUYAVERAGE|NSCRIPSELLAVERAGE|NSCRIPNETAVERAGE";
                              lcDataType = "C|C|C|N|DT|C|C|C|N4|C|DT|C|N|C|C|C|N|C|C|C|C|N3|N4|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|N2|C|N2|N2|N2|N2|N2|C|N2|N2|N2|N2|C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N6|N6|N6";
                              lcColumnWidth = "80|80|80|80|80|150|170|30|100|30|80|30|100|40|40|100|80|100|80|80|80|100|100|100|80|80|80|80|80|80|80|80|80|80|80|80|100|80|100|80|100|100|100|100|100|80|100|100|100|100|80|80|100|100|100|100|100|100|100|100|100|100|100|100|100";
                              lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                              lcColumnVisible = "Y|Y|N|Y|N|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                        }
                    }
                    else if (OptionType == "SubBrokerW431")
                    {
                        // The sub-broker layout places client code and name right after scrip
                        // name, and sums Brokerage, Sub Brok and Amount.
                        lcFieldHeader = "Exchange|Book Type|Booktype Code|Settlement|Date of Trans|Scrip Code|Scrip Name|Client Code|Client Name|*|/Price|OT|Expiry Date|BS|Sell Qty|TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|Quantity|Market Rate|Net Rate|Brokerage|Term code|Family|Sub Code|Branch Code|Sub Family|Dealer Code|Teamleader|Introduce Code|Relationship|Product Code|Instrument Type|Base of Unit|Unit of Trading|Tradable Total|Price Numerator|Price Denominator|General Numerator|General Denominator|Operation|Fo Position|Cash Turnover|Brok per contract|Value Brok|Trading member code|Ctcl Order Number|Sub Brok|Amount";
                        lcFieldName = "CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NVALLAN|DDTOFTRAN|CSCRIPCODE|CSCRIPNAME|CCLIENTCODE|CCLIENTNAME|CSPECIALIND|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|BUYSELL|NSELLQUANTITY|CSAUDATYPE|NMULTIPLIER|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|STERMINAL|CCTCLTERMINALID|NQUANTITY|NMARKETRATE|NFINALRATE|BROKERAGE|CTERMCODE|CFAMILY|CSUBCODE|CBRANCHCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|NPRODUCTCODE|CINSTRUTYP|NBASEUNIT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR|NPRICDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|COPERATION|NFOPOSITION|NCASHTURNOVER|NBROKPERCONTRACT|NVALUEBROKERAGE|CTRADINGMEMBERCODE|CCTCLORDERNUMBER|NSUBBROK|NAMOUNT";
                        lcDataType = "C|C|C|N|DT|C|C|C|C|C|N4|C|DT|C|N|C|C|C|N|C|C|C|C|N3|N4|N4|N2|C|C|C|C|C|C|C|C|C|C|C|N2|C|N2|N2|N2|N2|N2|C|N2|N2|N2|N2|C|C|N2|N2";
                        lcColumnWidth = "80|80|80|80|80|80|170|80|200|40|100|30|80|30|100|40|40|120|80|120|80|80|120|100|100|100|80|80|80|80|80|80|80|80|80|80|100|80|100|80|100|100|100|100|100|80|100|100|100|100|80|80|100|100";
                        lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y";
                        lcColumnVisible = "Y|Y|N|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y";
                    }
                }
                #endregion
                #region F&O

                else if (OptionType == "glnocade2" + 39 || OptionType == "scnofo2" + 85)//F&O
                {
                    // Both derivative variants start with the same four client and scrip columns.
                    if (OptionType == "glnocade2" + 39)
                    {
                        lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|";
                        lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|";
                        lcDataType = "C|C|C|C|";
                        lcColumnWidth = "100|200|100|170|";
                        lcColumnSummary = "N|N|N|N|";
                        lcColumnVisible = "Y|Y|Y|Y|";
                    } 
                    else if (OptionType == "scnofo2" + 85)
                    {
                        lcFieldHeader = "Client Code|Client Name|Scrip Code|Scrip Name|";
                        lcFieldName = "CCLIENTCODE|CCLIENTNAME|CSCRIPCODE|CSCRIPNAME|";
                        lcDataType = "C|C|C|C|";
                        lcColumnWidth = "100|200|100|170|";
                        lcColumnSummary = "N|N|N|N|";
                        lcColumnVisible = "Y|Y|Y|Y|";
                    }
                    
                    // 28 derivative columns start with multiplier, strike, option type and expiry.
                    // Market data from Previous Closing Price onward is hidden.
                    lcFieldHeader += "*|/ Price|OT|Expiry Dt|Purchase Qty|Purchase Value|Purchase Avg|Sales Qty|Sales Value|Sales Avg|Net Qty|Net Value|Net Average|Market Rate|Market Value|Profit/Loss|Previous Closing Price|High Price|Low Price|Open Price|Low Circuit|Upper Circuit|No of Trades|Vol Trade Today|Vol Qty|Last Update Dt|52 WeekLow|52 WeekHigh";
                    lcFieldName += "NMULTIPLIER|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|NPURCHQTY|NPURCHVALUE|NPURCHAVG|NSALESQTY|NSALESVALUE|NSALESAVG|NNETQTY|NNETVALUE|NNETAVERAGE|NMARKET|NMARKETVALUE|NPROLOSS|NPRVCLOSEPRICE|NHIGHPRICE|NLOWPRICE|NOPENPRICE|NLOWERCIRCUITLIMIT|NUPPERCIRCUITLIMIT|NNOOFTRADES|NVOLTRADEDTODAY|NVOLQUANTITY|DLASTUPDATEDATE|N52WEEKLOW|N52WEEKHIGH";
                    lcDataType += "N|N4|C|DT|N2|N2|N6|N2|N2|N6|N2|N2|N6|N2|N2|N2|N2|N2|N2|N2|N2|N2|N|N|N|DT|N2|N2";
                    lcColumnWidth += "40|100|40|70|80|90|85|80|90|90|60|80|80|60|80|80|80|80|80|80|80|80|80|80|80|80|80|80";
                    lcColumnSummary += "N|N|N|N|Y|Y|N|Y|Y|N|Y|Y|N|N|Y|Y|N|Y|Y|N|N|N|N|N|N|N|N|N";
                    lcColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                }
                #endregion
                #region Net Position

                else if (OptionType == "glnocade2" + 594)
                {
                    // Field names here are the NotionalProfitLossDerEntity property names, such as
                    // ExchangeName, BookType and ClientCode, in mixed case. The double-click
                    // handler reads the same properties from the selected row.
                    lcFieldHeader = "Terminal Code|Branch Code|Family|Sub Code|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code|Transaction Date|Exchange|BookType|Settlement|Client Code|Client Name|Scrip Code|Scrip Name|*|/ Price|OT|Instruction Type|Base Unit|Unit Of Measurement|Unit Of Trading|TradeablLot|Price Numerator|Price Denominator|General Numerator|General DeNominator|Expiry Date|Product Code|Operation|B/f Quantity|B/f Value|B/f Average|Purchase Qty|Purchase Value|Purchase Average|Sales Qty|Sales Value|Sales Average|Net Qty|Net Value|Net Average|Total Charges|Market Rate|Market Value|Profit/Loss|BSE Code|NSE Symbol";
                    lcFieldName = "TermCode|BrCode|Family|SubCode|SubFamily|DealerCode|TeamLeader|IntroCode|RelationCode|TransactionDate|ExchangeName|BookType|Settlement|ClientCode|ClientName|ScripCode|ScripName|Multiplier|StrikePrice|Optiontype|InstructionType|BaseUnit|UnitOfMeasurement|UnitOfTrading|TradeablLot|PriceNumerator|PriceDenominator|GeneralNumerator|GeneralDeNominator|ExpiryDate|ProductCode|Operation|NBFQTY|NBFVALUE|NBFAVERAGE|PurchaseQty|PurchaseValue|PurchaseAverage|SalesQty|SalesValue|SalesAverage|NetQty|NetValue|NetAverage|TotalInward|MarketRate|MarketValue|ProfitLoss|CBSESTKCODE|CNSESYMBOL";
                    lcDataType = "C|C|C|C|C|C|C|C|C|D|C|C|C|C|C|C|C|N|N4|C|C|N|N|N|C|N|N|N|N|DT|C|N|N2|N2|N2|N3|N2|N4|N3|N2|N4|N3|N2|N4|N2|N2|N2|N2|C|C";
                    lcColumnWidth = "80|80|80|80|80|80|80|80|80|80|80|80|87|90|150|80|150|40|100|30|80|80|80|80|80|80|80|80|80|80|80|80|90|90|90|100|100|100|100|100|100|100|100|100|80|100|100|100|80|80";
                    lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y|Y|Y|Y|N|Y|Y|N|Y|Y|N|N|N|Y|Y|N|N";
                    // The nine hierarchy columns from Terminal Code to Relationship Code are
                    // hidden, and Transaction Date is the first visible column.
                    lcColumnVisible = "N|N|N|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|Y|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N";
                }
                #endregion


                generateCol = new SearchBox();
                // Generate builds the grid columns from the six spec strings in one pass.
                generateCol.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lcColumnWidth, lcDataType, lcColumnSummary, frmNewBrowse.GridControl, "");

                // The single '|' evaluates every comparison and gives the same result as '||'.
                // Scgcade276 and the net position variant are not in this list.
                if (OptionType == "Cglobal2" + 29 | OptionType == "glnocade2" + 39 | OptionType == "scnofo2" + 85 | OptionType == "SubBrokerW431" | OptionType == "glnocade2" + 35 | OptionType == "glnocade2" + 37 | OptionType == "scnofo2" + 81 | OptionType == "scnofo2" + 83)
                {
                    if (OptionType == "Cglobal2" + 29 | OptionType == "glnocade2" + 39 | OptionType == "scnofo2" + 85 | OptionType == "SubBrokerW431")
                    {
                        // These four variants include EXPIRYDATE. Its DateTime.MinValue is treated
                        // as null and shown as empty text.
                        frmNewBrowse.GridControl.Columns["EXPIRYDATE"].EditSettings.NullValue = DateTime.MinValue;
                        frmNewBrowse.GridControl.Columns["EXPIRYDATE"].EditSettings.NullText = "";
                    }

                    // Cglobal229 and the sub-broker variant have no DLASTUPDATEDATE column, so
                    // only the settlement-wise and derivative variants get its null handling.
                    if (OptionType != ("SubBrokerW431") && OptionType != ("Cglobal2" + 29))
                    {
                        frmNewBrowse.GridControl.Columns["DLASTUPDATEDATE"].EditSettings.NullValue = DateTime.MinValue;
                        frmNewBrowse.GridControl.Columns["DLASTUPDATEDATE"].EditSettings.NullText = "";
                    }

                    if (OptionType == "glnocade2" + 39 | OptionType == "scnofo2" + 85 || OptionType == "SubBrokerW431")
                    {
                        // Option type and strike price columns use resource templates from this
                        // control for the derivative and sub-broker variants.
                        frmNewBrowse.GridControl.Columns["OPTIONTYPE"].DisplayTemplate = this.Resources["OpnTypColumnTemplate2"] as ControlTemplate;
                        frmNewBrowse.GridControl.Columns["NSTRIKEPRICE"].DisplayTemplate = this.Resources["OpnTypColumnTemplate1"] as ControlTemplate;
                    }
                }

                if (OptionType == "glnocade2" + 594)
                {
                    // The net position variant uses its own property names, such as Optiontype,
                    // StrikePrice and ExpiryDate, for the same template and null date settings.
                    frmNewBrowse.GridControl.Columns["Optiontype"].DisplayTemplate = this.Resources["OpnTypColumnTemplate5"] as ControlTemplate;
                    frmNewBrowse.GridControl.Columns["StrikePrice"].DisplayTemplate = this.Resources["OpnTypColumnTemplate5"] as ControlTemplate;
                    frmNewBrowse.GridControl.Columns["ExpiryDate"].EditSettings.NullValue = DateTime.MinValue;
                    frmNewBrowse.GridControl.Columns["ExpiryDate"].EditSettings.NullText = "";
                }
            }
        }
    }
}
