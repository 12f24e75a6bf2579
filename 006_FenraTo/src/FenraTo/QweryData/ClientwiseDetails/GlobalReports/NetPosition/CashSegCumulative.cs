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
using FenraTo.DpReceipts.Utility;
using FenraTo.Common;
using winfin.CLInfo;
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
        public string OptionType = string.Empty;
        List<ProductMaster> listProduct = null;
        List<FirmMasterEntity> listFirmDetails = null;
        protected internal List<ClientEntity> listClients = null;
        protected internal List<CashSegmentCumulativeSC> listNetFinalDel = null;
        protected internal List<CashTransactionSegSC> listTransFinalDel = null;
        protected internal CashSegmentClientEntitySC objClientListCriteria = null;
        protected internal List<NotionalProfitLossDerEntity> listDervBillBreakupSc = null;
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        CashSegListParam listParam = null;
        CashSegmentClientEntitySC _objCashSegmentCriteria = null;
        List<ClientEntity> listAccountPerCode = null;
        private List<Booktype> lcBookType = null;
        private List<Booktype> _BookType;
        List<ListContainer> mList = null;
        ExchangeMaster cbcExchSelectedItem = null;
        List<ClientEntity> listPerCounter = null;

        public string _ClientFilter = string.Empty;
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
        Boolean lPanError = false;
        ClientPAN objClientPANForm = null;

        string lcFieldHeader = string.Empty;
        string lcFieldName = string.Empty;
        string lcDataType = string.Empty;
        string lcColumnWidth = string.Empty;
        string lcColumnVisible = string.Empty;
        string lcColumnSummary = string.Empty;
        SearchBox generateCol = null;
        SearchBox grdColumnGenerate = null;

        bool ZoomCalled = false;
        CashSegCumulative _frmZoom = null;
        protected internal NotionalPrfLossFilterCriteria objNotPrfLossFilterCriteria = null;
        string strInnerQuery = string.Empty;
        string CsvFileName = string.Empty;
        string ListFileName = string.Empty;
        #endregion "---------------"

        #region " Constructor "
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

            // For this option type the pickup checkbox is repurposed as "Exclude Options B/F" and
            // defaults to checked. The market-date and method controls are hidden.
            if (OptionType.Equals("glnocade2594"))
            {
                this.lytpickup.Visibility = Visibility.Visible;
                this.chkpickup.Content = "Exclude Options B/F";
                this.chkpickup.IsChecked = true;
                this.lytMethod.Visibility = this.lblMktDate.Visibility = this.chkinclude.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        public CashSegCumulative()
        {
            InitializeComponent();
            ShortCutBind();
        }
        #endregion " Constructor "

        #region " Function "

        /// <summary>
        /// Changing the from-date clears the cached client list so it is reloaded for the new
        /// period.
        /// </summary>
        private void ddpFromDate_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            listClients = null;
        }
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.K)
            {
                base.ShowShortcutKeyInfo = false;
            }
        }

        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribes itself so that re-adding the control to a tab does not repeat the
            // initialisation.
            this.Loaded -= new RoutedEventHandler(BaseControl_Loaded);

            SetDefaultValues();
            EnableButtons(false);
            GridColumGenerator();

            ButtonNavigation();
            this.lblMktDate.IsEnabled = false;
            FillDetails();

            if (OptionType == "Cglobal229" && AppResources.BriroRex)
                lytinclude.Visibility = System.Windows.Visibility.Hidden;

        }
        private void cbcBookType_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            // ItemsSource is cast to IList<ExchangeMaster>. If it is null or of another type, this
            // throws.
            int RowCount = (((IList<ExchangeMaster>)(cbcExchange.ItemsSource)).Count);
            // When every exchange is selected, the book-type choice does not apply, so the user is
            // told.
            if (RowCount == cbcExchange.SelectedItems.Count)
            {
                MyMessageHelper.ShowMessage("You have selected Entire Exchange", cbcBookType);
            }
        }



        private void cbcBookType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                int RowCount = (((IList<ExchangeMaster>)(cbcExchange.ItemsSource)).Count);
                // Space toggles the book-type popup. It always closes when every exchange is
                // selected, since a book type cannot be chosen then.
                if ((this.cbcBookType.IsPopupOpen && this.cbcBookType.IsReadOnly) || (RowCount == cbcExchange.SelectedItems.Count))
                    this.cbcBookType.ClosePopup();
                else
                    this.cbcBookType.ShowPopup();

            }
        }

        private void cbcBookType_PopupOpened(object sender, RoutedEventArgs e)
        {
            int RowCount = (((IList<ExchangeMaster>)(cbcExchange.ItemsSource)).Count);
            if (RowCount == cbcExchange.SelectedItems.Count)
                this.cbcBookType.ClosePopup();
            else
                this.cbcBookType.ShowPopup();
        }

        private void butSearch_Click()
        {
            // While the timer is showing, the search does not run.
            if (!this.ShowTimer)
                OkClick();
        }

        private void ctxtAccCode_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(ctxtAccCode.Text))
            {
                IsPrintClick = false;
                GetClientDtls();
            }
        }
        private void ActionControl_PagerIndexChanged(object sender, int e)
        {
            SetControlAccCounter(e);
        }

        private void chkpickup_Checked(object sender, RoutedEventArgs e)
        {
            // Each != test is joined with ||, so this condition is true for every option type.
            if (OptionType != "Cglobal229" || OptionType != "Scgcade276" || OptionType != "SubBrokerW431")
            {
                if (chkpickup.IsChecked == false)
                {
                    // Unchecked pickup sets tnMarkethistory to 1 and enables the market-date
                    // label. Checked pickup sets it back to 0 and disables the label.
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
                DataSelection.cbcExchangeSelectedValue(cbcExchange, cbcBookType, _BookType);
                // Selecting all exchanges disables book type and the settlement range. Otherwise
                // they are re-enabled.
                if ((cbcExchange.ItemsSource != null) && (cbcExchange.IsEnabled == true))
                {
                    int RowCount = (((IList<ExchangeMaster>)(cbcExchange.ItemsSource)).Count);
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
            CheckEnteredCode();
        }

        private void cbcFirm_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // The selected index is used to look up the firm in listFirmDetails, so that list must
            // be in the same order as the combo items.
            if (cbcFirm.SelectedIndex != -1)
                AppControls.MySettings.CurrCompany = listFirmDetails[cbcFirm.SelectedIndex].CORIGINALFIRM;
        }

        private void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            // Clears the grid when the PAN form closes. An empty tcPANEmpty marks the PAN as
            // missing.
            this.grConCashSegCul.ItemsSource = string.Empty;
            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
                lPanError = true;
        }
        private void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            FinalCashSegmentCumul(this.OptionType, false);
        }


        private void _frmZoom_Unloaded(object sender, RoutedEventArgs e)
        {
            EnableControls(true);
        }




        /// <summary>
        /// Double-click drills into the selected row. The three listed option types open a nested
        /// CashSegCumulative tab filtered to the row. Option "glnocade2594" opens that client's
        /// notional transactions instead.
        /// </summary>
        private void grVwCashSegment_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {

            if (OptionType == "glnocade235" || OptionType == "scnofo281" || OptionType == "glnocade241")
            {
                CashSegmentCumulativeSC current = null;
                // SelectedItem is cast without a null check. A double-click with no selected row
                // leaves current null and throws when CSCRIPCODE is read.
                current = (CashSegmentCumulativeSC)this.grConCashSegCul.SelectedItem;

                ZoomCalled = true;
                _frmZoom = new CashSegCumulative();
                // "scnofo283" is tested here, but the enclosing condition never admits it, so only
                // "scnofo281" reaches this branch.
                if (OptionType == "scnofo281" || OptionType == "scnofo283")
                    _frmZoom.OptionType = "Scgcade276";
                else
                    _frmZoom.OptionType = "Cglobal229";
                _frmZoom.GetTabHeading(_frmZoom.OptionType);
                GridColumGeneratorZoom(_frmZoom.OptionType);

                _frmZoom.TabHeader = "Transaction for the year";

                _frmZoom.lblMktDate.Visibility = System.Windows.Visibility.Hidden;
                _frmZoom.lytpickup.Visibility = System.Windows.Visibility.Hidden;
                ZoomControlEnable();
                if (OptionType == "scnofo281" || OptionType == "scnofo283")
                {
                    // For these options the drill-down filters by scrip only. In the other branch
                    // it filters by both client and scrip.
                    _ClientFilter = string.Empty;
                    tcScripFilter = current.CSCRIPCODE;
                }
                else
                {
                    _ClientFilter = current.CCLIENTCODE;
                    tcScripFilter = current.CSCRIPCODE;
                }

                // The zoom tab copies this screen's filters as display text, so it re-runs with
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

                // When the zoom tab unloads, this screen's controls are re-enabled.
                _frmZoom.Unloaded += new RoutedEventHandler(_frmZoom_Unloaded);

                base.ActAsTabControl = true;
                _frmZoom.ActAsTabControl = false;
                string ClientCode = "Client Global Net Outstanding Position";
                AddTabItem(_frmZoom, string.Format("{0}", ClientCode));

                // The zoom query runs through this instance with the zoom tab's option type, using
                // the _ClientFilter and tcScripFilter values set above.
                FinalCashSegmentCumul(_frmZoom.OptionType, true);
            }

            else if (OptionType == "glnocade2594")
            {
                // Acts only when the focused row handle refers to a real data row.
                if (grConCashSegCul.IsValidRowHandle(grVwCashSegment.FocusedRowHandle))
                {
                    objNotPrfLossFilterCriteria = new NotionalPrfLossFilterCriteria();

                    NotionalProfitLossDerEntity current = (NotionalProfitLossDerEntity)grConCashSegCul.SelectedItem;
                    // Builds a single "Exchange-BookType-Settlement;" entry. PrepareExchangeOption
                    // then routes it to either the cash ("Sauda") filter or the F&O ("Fosauda")
                    // filter based on the book type and settlement.
                    string ExchCodeWithTypeAndSett = current.ExchangeName + "-" + current.BookTypeCode + "-" + current.Settlement + ";";
                    objNotPrfLossFilterCriteria.OOWNCODE = current.ClientCode;
                    objNotPrfLossFilterCriteria.FIBSACCT = current.ClientName;
                    objNotPrfLossFilterCriteria.SortingBy = "FIBSACCT";
                    objNotPrfLossFilterCriteria.BuySell = "Both";
                    objNotPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda", ExchCodeWithTypeAndSett);
                    objNotPrfLossFilterCriteria.ClientListAngleSelection = 1;
                    objNotPrfLossFilterCriteria.FileName = "CLDNOPLL";
                    objNotPrfLossFilterCriteria.FormType = FormTypeName.Dalvezo_NetPositionReport;
                    objNotPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda", ExchCodeWithTypeAndSett);

                    objNotPrfLossFilterCriteria.OperatorCriteria = "Product Level";
                    NotionalTxnPopup cp = new NotionalTxnPopup(current, objNotPrfLossFilterCriteria, objNotPrfLossFilterCriteria.FormType);
                    AddTabItem(cp, "Client Transactions");


                }


            }

        }

        /// <summary>
        /// Builds the SQL fragment for one table alias from a ';'-separated list of
        /// "Exchange-BookType-Settlement" entries. For example, "NSE-N-123;" with alias "Sauda"
        /// gives " and ( ( Sauda.Exchcode = 'NSE' and Sauda.Egroup = 'N' and Sauda.Vallan = 123 ) )
        /// ". The "Sauda" alias keeps only entries that are not FU/YF book types or YE/FB
        /// settlements, and any other alias keeps only those entries. Returns an empty string when
        /// no entry matches.
        /// </summary>
        private String PrepareExchangeOption(string _Alias, string tcExchBookVallanFilter)
        {
            strInnerQuery = string.Empty;
            // A trailing ';' leaves an empty last element. It has no '-' so it splits to a single
            // value and the Length check below skips it.
            _Exchanges = tcExchBookVallanFilter.Split(';');

            if (_Exchanges.Length > 0)
            {
                foreach (string _Exchange in _Exchanges)
                {
                    _Values = _Exchange.Split('-');

                    // This only ensures two parts, yet index 2 is read below. An entry with
                    // exactly one '-' throws IndexOutOfRangeException.
                    if (_Values.Length > 1)
                    {
                        if (_Alias.ToUpperInvariant() == "SAUDA")
                        {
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

                // Each clause ends in "or". Dropping the last two characters removes the final
                // "or" before the clauses are wrapped in " and (...) ".
                if (this.strInnerQuery.Length > 0)
                    this.strInnerQuery = string.Format(" and ({0}) ", this.strInnerQuery.Substring(0, this.strInnerQuery.Length - 2));
            }

            return this.strInnerQuery;
        }

        #endregion " Function "

        #region " Short Cut "
        private void ShortCutBind()
        {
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
        /// <summary>
        /// Previous, Next and Last are toggled together. First and the other buttons are left
        /// unchanged.
        /// </summary>
        private void EnableZoomButtons(bool IsTrue)
        {
            navCrud.EnableButton(ActionButtonType.Previous, IsTrue);
            navCrud.EnableButton(ActionButtonType.Next, IsTrue);
            navCrud.EnableButton(ActionButtonType.Last, IsTrue);
        }

        /// <summary>
        /// Requires _frmZoom to be created first, otherwise this throws NullReferenceException.
        /// </summary>
        private void EnableZoomControls(bool llStatus1)
        {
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
    }
}
