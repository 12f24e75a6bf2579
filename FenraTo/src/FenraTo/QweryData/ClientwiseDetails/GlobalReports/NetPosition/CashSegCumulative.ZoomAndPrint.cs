/*
 * Builds the zoom grid's columns, sets which filter controls and toolbar buttons are enabled,
 * opens the print options dialog and starts the all-client Excel export for the cash segment
 * cumulative report. The OptionType string steers each of these: it picks the transaction or the
 * net position column set, the print title, and which remote report call the export makes. Column
 * setup hands six parallel pipe-delimited lists to a SearchBox generator, so the nth entry of
 * every list describes the same column. Print and export both call SelectionCriteria first so the
 * filter fields are current before they are read. Export requests are asynchronous, and their
 * results arrive through Completed event handlers.
 */
#region Using...
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using FenraTo.QueryDataProxy;
using FenraTo.ReportDataProxy;
using System.Xml.Linq;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.PdfViewer;
using System.Windows.Markup;

#endregion

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    /// <summary>
    /// Interaction logic for CashSegCumulative.xaml
    /// </summary>
    public partial class CashSegCumulative : AppControls.BaseControl
    {

        #region Column Generator Zoom

        /// <summary>
        /// Fills the column-definition strings for the given option type and generates the columns
        /// of the zoom form's grid from them. Each list is pipe-delimited and position-aligned:
        /// header, field name, visibility (Y/N), width, data type code and summary flag at index n
        /// all belong to one column.
        /// </summary>
        private void GridColumGeneratorZoom(string OptionType)
        {
            // All six lists are cleared first, so the += appends in the position branch produce
            // exactly that branch's entries and nothing from an earlier call.
            lcColumnSummary = lcColumnVisible = lcColumnWidth = lcDataType = lcFieldName = lcFieldHeader = string.Empty;
            // A new generator is created on every call, so no state carries over from a previous
            // column build.
            grdColumnGenerate = new AppControls.SearchBox();
            // These three option types get the transaction-level column set; every other type
            // falls through to the net position set.
            if (OptionType == "Cglobal229" || OptionType == "GlobalRepo184" || OptionType == "Scgcade276")
            {
                lcFieldHeader = "Txn Dt|Exchange|Book Type|Book Type Code|Settlement|Scrip Code|Scrip Name|*|/Price|OT|Expiry Date|BS|Sell Qty|TT|IE|Order Number|Order Time|Trade Number|Trade Time|Terminal Code|Ctcl Terminal|Quantity|Market Rate|Net Rate|Brokerage|Client Code|Client Name|Term code|Family|Sub Code|Branch Code|Sub Family|Dealer Code|Teamleader|Introducer Code|Relationship|Product Code|Instrument Type|Base of Unit|Unit of Trading|Tradable Total|Price Numerator|Price Denominator|General Numerator|General Denominator|Operation|Fo Position|Cash Turnover|Brok Per Contract|Value Brok|Trading Membercode|Ctcl Order Number|Amount|Sub Brok|Fut Turnover|Opt Turnover|Der Turnover|Buy Qty|Total Qty|Net Qty|Scrip Buy Vol|Scrip Sell Vol|Scrip Buy Avg|Scrip Sell Avg|Scrip Net Avg";
                lcFieldName = "DDTOFTRAN|CEXCHCODE|CBOOKTYPE|CBOOKTYPECODE|NVALLAN|CSCRIPCODE|CSCRIPNAME|CSPECIALIND|NSTRIKEPRICE|OPTIONTYPE|EXPIRYDATE|BUYSELL|NSELLQUANTITY|CSAUDATYPE|NMULTIPLIER|CORDERNUMBER|CORDERTIME|CTRADENUMBER|CTRADETIME|STERMINAL|CCTCLTERMINALID|NQUANTITY|NMARKETRATE|NFINALRATE|BROKERAGE|CCLIENTCODE|CCLIENTNAME|CTERMCODE|CFAMILY|CSUBCODE|CBRANCHCODE|CSUBFAMILY|CDEALERCODE|CTEAMLEADER|CINTRODUCERCODE|CRELATIONSHIPCODE|NPRODUCTCODE|CINSTRUTYP|NBASEUNIT|CUNITOFTRADING|NTRADEABLELOT|NPRICENUMERATOR|NPRICDENOMINATOR|NGENERALNUMERATOR|NGENERALDENOMINATOR|COPERATION|NFOPOSITION|NCASHTURNOVER|NBROKPERCONTRACT|NVALUEBROKERAGE|CTRADINGMEMBERCODE|CCTCLORDERNUMBER|NAMOUNT|NSUBBROK|NFUTTURNOVER|NOPTTURNOVER|NDERTURNOVER|NBUYQUANTITY|NTOTALQUANTITY|NNETQUANTITY|NSCRIPBUYVOLUME|NSCRIPSELLVOLUME|NSCRIPBUYAVERAGE|NSCRIPSELLAVERAGE|NSCRIPNETAVERAGE";
                // Data type codes line up with the headers: for example, the 9th entry, N4,
                // belongs to "/Price" (NSTRIKEPRICE), and the last three, N6, belong to the scrip
                // buy, sell and net averages.
                lcDataType = "DT|C|C|C|C|C|C|C|N4|C|DT|C|N|C|C|C|C|C|C|C|C|N|N4|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|N2|C|N2|N2|N2|N2|N2|C|N2|N2|N2|N2|C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N6|N6|N6";
                lcColumnWidth = "80|80|80|80|80|80|150|30|60|30|80|30|100|40|40|125|80|125|80|80|80|100|100|100|80|80|80|80|80|80|80|80|80|80|80|80|100|80|100|80|100|100|100|100|100|80|100|100|100|100|80|80|100|100|100|100|100|100|100|100|100|100|100|100|100";
                // A Y marks a column that gets a summary; in this list the 22nd entry, Quantity,
                // is one of them.
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N4|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N";

                // Only the 3rd and 4th visibility flags differ between the two lists:
                // GlobalRepo184 shows "Book Type Code" and hides "Book Type", and the other two
                // types do the reverse.
                if (OptionType == "GlobalRepo184")
                    lcColumnVisible = "Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N";
                else
                    lcColumnVisible = "Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            else
            {
                // Position columns, 24 in each list; the visibility flags show the first 12
                // (quantities, averages, values, market and Profit/Loss) and hide the price,
                // circuit and volume columns from "Pur Closing Price" onward.
                lcFieldHeader += "(+) Quantity|(+) Average|Purchase Value|(-) Quantity|(-) Average|Sales Value|Net Qty|N.Avg|Net Value|Market|Mark.Value|Profit/Loss|Pur Closing Price|High Price|Low Price|Open Price|Low Circuit|Upper Circuit|No of Trades|Vol Trade Today|Vol Qty|Last Update Dt|52 WeekLow|52 WeekHigh";
                lcFieldName += "NPURCHQTY|NPAVERAGE|NPURCHVALUE|NSALESQTY|NSAVERAGE|NSALESVALUE|NNETQTY|NNETAVERAGE|NNETVALUE|NMARKET|NMARKETVALUE|NPROLOSS|NPRVCLOSEPRICE|NHIGHPRICE|NLOWPRICE|NOPENPRICE|NLOWERCIRCUITLIMIT|NUPPERCIRCUITLIMIT|NNOOFTRADES|NVOLTRADEDTODAY|NVOLQUANTITY|DLASTUPDATEDATE|N52WEEKLOW|N52WEEKHIGH";
                // The 22nd code, DT, matches "Last Update Dt"; N entries are the quantity columns,
                // and N2 is used for values and prices.
                lcDataType += "N|N2|N2|N|N2|N2|N|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|DT|N2|N2";
                lcColumnWidth += "100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100|100";
                lcColumnSummary += "Y|N|Y|Y|N|Y|Y|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                lcColumnVisible += "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N";
            }
            // Generation takes the six lists together and builds the columns on the zoom form's
            // grid, so a change to one list needs a matching entry at the same position in the
            // other five.
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lcColumnWidth, lcDataType, lcColumnSummary, _frmZoom.grConCashSegCul, "");
            // The null check lets option types that take the position column set reach this block
            // without failing, because only the transaction field list names EXPIRYDATE.
            // Scgcade276 uses the transaction list but is not in this condition.
            if ((OptionType == "Cglobal229" || OptionType == "GlobalRepo184" || OptionType == "glnocade239" || OptionType == "scnofo285" || OptionType == "SubBrokerW431") && _frmZoom.grConCashSegCul.Columns["EXPIRYDATE"] != null)
            {
                // Together with the empty NullText on the next line, this makes cells holding
                // DateTime.MinValue show as blank instead of a date.
                _frmZoom.grConCashSegCul.Columns["EXPIRYDATE"].EditSettings.NullValue = DateTime.MinValue;
                _frmZoom.grConCashSegCul.Columns["EXPIRYDATE"].EditSettings.NullText = string.Empty;
            }
            
        }
        #endregion

        #region EnableControls
        /// <summary>
        /// Applies llStatus to the filter controls, with the set of controls depending on the
        /// current OptionType. A null or whitespace OptionType leaves every control unchanged.
        /// </summary>
        public void EnableControls(bool llStatus)
        {
            Boolean lIsTrue = false;
            // For these two types, exchange, book type, settlement range, firm and product stay
            // disabled whatever llStatus is; only the account and date controls follow llStatus.
            if (OptionType == "Cglobal255" || OptionType=="Sglobal1006")
            {
                cbcExchange.IsEnabled = cbcBookType.IsEnabled = spnSettlement.IsEnabled = spnSettleTo.IsEnabled = cbcFirm.IsEnabled = cboProduct.IsEnabled = lIsTrue = false;
                txtAccName.IsEnabled = leAccCode.IsEnabled = ddpMktDate.IsEnabled = ddpToDate.IsEnabled = ddpFromDate.IsEnabled = lIsTrue = llStatus;
            }
            else if (!String.IsNullOrWhiteSpace(OptionType))
            {
                // For other types, exchange, firm, product and the three dates follow llStatus.
                // Book type and settlement range are not touched here, so they keep whatever state
                // they already had.
                cbcExchange.IsEnabled = cbcFirm.IsEnabled = cboProduct.IsEnabled = ddpFromDate.IsEnabled = ddpToDate.IsEnabled = ddpMktDate.IsEnabled = lIsTrue = llStatus;
                txtAccName.IsEnabled = leAccCode.IsEnabled = lIsTrue = llStatus;
            }
        }
        #endregion EnableControls

        #region GetHeaders

        /// <summary>
        /// Only glnocade241 gets its own tab caption; every other option type shares the net
        /// outstanding position caption.
        /// </summary>
        private void GetTabHeading(string OptionType)
        {
            if (OptionType == "glnocade241")
                this.TabHeader = "Client Wise Cash + Derivatives Segment";
            else
            this.TabHeader = "Client Global Net Outstanding Position";
        }
        #endregion

        #region ZoomControlEnable

        /// <summary>
        /// Sets up the zoom form's toolbar and filters: Excel stays on, Add, Edit, Delete, Cancel
        /// and Print are switched off, and the filter controls are disabled so the zoomed grid
        /// cannot be requeried from there.
        /// </summary>
        private void ZoomControlEnable()
        {
            // The zoom form's Excel button runs this control's export, so it uses this control's
            // filter values, not those on the zoom form; returning true reports the action as
            // handled to navCrud.
            _frmZoom.navCrud.ExportToExcelFunc = delegate()
            {
                ExcelClick();

                return true;
            };
            // Makes navCrud the zoom form's current action control, which the button setup that
            // follows then acts on.
            _frmZoom._CurrActionControl = _frmZoom.navCrud;
            _frmZoom.navCrud.EnableButton(AppControls.ActionButtonType.Add, false);
            _frmZoom.navCrud.EnableButton(AppControls.ActionButtonType.Edit, false);
            _frmZoom.navCrud.EnableButton(AppControls.ActionButtonType.Delete, false);
            _frmZoom.navCrud.EnableButton(AppControls.ActionButtonType.Cancel, false);
            _frmZoom.navCrud.EnableButton(AppControls.ActionButtonType.Excel, true);
            _frmZoom.navCrud.ShowNavigation = _frmZoom.navCrud.ShowPrint = _frmZoom.navCrud.ShowBrowseData = _frmZoom.navCrud.ShowSendMail = false;
            // The info button sets the base shortcut-key info flag on this control.
            _frmZoom.navCrud.InfoFunc = delegate()
            {
                InfoClick();
                return true;
            };
            _frmZoom.navCrud.EnableButton(AppControls.ActionButtonType.Print, false);
            _frmZoom.layoutGroup7.Visibility = Visibility.Collapsed;
            _frmZoom.ddpToDate.IsEnabled = _frmZoom.cbcBookType.IsEnabled =
            _frmZoom.cbcExchange.IsEnabled = _frmZoom.cbcFirm.IsEnabled = _frmZoom.cboProduct.IsEnabled =
            _frmZoom.ctxtAccCode.IsEnabled = _frmZoom.chkinclude.IsEnabled = _frmZoom.chkpickup.IsEnabled =
            _frmZoom.ctxtOpt.IsEnabled = _frmZoom.ddpFromDate.IsEnabled = _frmZoom.ddpMktDate.IsEnabled = false;
        }

        #endregion ZoomControlEnable

        #region EnableButtons
        /// <summary>
        /// Switches Excel, Add, Save and Refresh on this control's own toolbar together; the zoom
        /// form's toolbar is handled in ZoomControlEnable.
        /// </summary>
        private void EnableButtons(bool IsTrue)
        {
            navCrud.EnableButton(AppControls.ActionButtonType.Excel, IsTrue);
            navCrud.EnableButton(AppControls.ActionButtonType.Add, IsTrue);
            navCrud.EnableButton(AppControls.ActionButtonType.Save, IsTrue);
            navCrud.EnableButton(AppControls.ActionButtonType.Refresh, IsTrue);
        }
        #endregion EnableButtons

        #region ValidateControls
        /// <summary>
        /// Returns an empty string when input is valid, otherwise a message; only a blank book type
        /// is checked.
        /// </summary>
        private string ValidateControls()
        {
            string tcErrorCheck = string.Empty;
            if (cbcBookType.Text == string.Empty)
                tcErrorCheck = "Exchange BookType cannot be blank.";
            
            return tcErrorCheck;
        }
        #endregion ValidateControls
        #region ComboBoxKeyEvent
        /// <summary>
        /// Space toggles a dropdown's popup for DevExpress combo and lookup editors; other keys and
        /// other control types are ignored. The sender must be a Control, because the cast throws
        /// InvalidCastException for anything else.
        /// </summary>
        private void ComboBoxKeyEvent(object sender, System.Windows.Input.KeyEventArgs e)
        {
            var FocusedControl = (System.Windows.Controls.Control)sender;

            #region Dropdown Open...
            if (e.Key == System.Windows.Input.Key.Space)
            {
                if (FocusedControl is DevExpress.Xpf.Editors.ComboBoxEdit)
                {
                    DevExpress.Xpf.Editors.ComboBoxEdit FocusedComboBox = (DevExpress.Xpf.Editors.ComboBoxEdit)FocusedControl;
                    // Space closes the popup only when it is open and the editor is read-only; in
                    // every other case it calls ShowPopup, including when the popup is already
                    // open on an editable box.
                    if (FocusedComboBox.IsPopupOpen == true && FocusedComboBox.IsReadOnly == true)
                        FocusedComboBox.ClosePopup();
                    else FocusedComboBox.ShowPopup();
                }
                else if (FocusedControl is DevExpress.Xpf.Editors.LookUpEditBase)
                {
                    DevExpress.Xpf.Editors.LookUpEditBase FocusedComboBox = (DevExpress.Xpf.Editors.LookUpEditBase)FocusedControl;

                    // Same open/close rule as the ComboBoxEdit branch above, applied to lookup
                    // editors.
                    if (FocusedComboBox.IsPopupOpen == true && FocusedComboBox.IsReadOnly == true)
                        FocusedComboBox.ClosePopup();
                    else FocusedComboBox.ShowPopup();
                }
            }
            #endregion Dropdown Open
        }
        #endregion ComboBoxKeyEvent

        #region InfoClick
        private void InfoClick()
        {
            base.ShowShortcutKeyInfo = true;
        }
        #endregion

        #region Print Button Click

        /// <summary>
        /// Refreshes the selection criteria and, only if DateCheck passes, picks a title from the
        /// option type and shows the print options dialog. IsPrintClick is set before the check, so
        /// it stays true even when the date check fails.
        /// </summary>
        private void PrintClick()
        {
            IsPrintClick = true;
            // The criteria object must carry the current option type before SelectionCriteria
            // rebuilds the filters from it.
            objClientListCriteria.OptionType = this.OptionType;
            SelectionCriteria(OptionType);
            if (DateCheck()==true)
            {
                // The window is created before a title is chosen; option types with no branch
                // below keep whatever PrintTitle already held.
                dxNetPrint = new AppControls.MyDxWindow();
                // Cglobal229 with BriroRex set is tested first, so the later plain Cglobal229
                // branch applies only when that flag is false.
                if (OptionType == "Cglobal229" && AppResources.BriroRex == true)
                {
                    PrintTitle = "Global Transactions Details";
                }
                else if (OptionType == "glnocade235")
                {
                    PrintTitle = "Global Net Outstanding Position Details";
                }
                else if (OptionType == "Scgcade276")
                {
                    PrintTitle = "Global Transaction (Scripwise) Details";
                }
                else if (OptionType == "glnocade237")
                {
                    PrintTitle = "Cash Global Detail Net Outstanding Position Details";
                }
                else if (OptionType == "scnofo283")
                {
                    PrintTitle = "Cash Global Detail Net Outstanding Position Details";
                }
                else if (OptionType == "scnofo281")
                {
                    PrintTitle = "Global Net Outstanding Position for Cash Segment Details";
                }
                else if (OptionType == "scnofo285")
                {
                    PrintTitle = "Global Net Outstanding Position for Der. Segment Details";
                }
                else if (OptionType == "glnocade239")
                {
                    PrintTitle = "Global Net Outstanding Position for Der. Segment Details";
                }
                else if (OptionType == "Cglobal229")
                {
                    PrintTitle = "Global Transactions (Cash Segment) Details";
                }
                else if (OptionType == "SubBrokerW431")
                {
                    PrintTitle = "Sub Brokerage Statement Details";
                }
                else if (OptionType == "glnocade241")
                {
                    PrintTitle = "Client Wise Cash + Derivatives Segment";
                }
                ShowPrintWindow();
            }

        }

        /// <summary>
        /// Builds the print options control with the current filter descriptions and shows it in a
        /// modal, fixed-size window.
        /// </summary>
        private void ShowPrintWindow()
        {
            // Each multi-select filter is passed as "All" when its selected count equals its item
            // count, and as the box's text otherwise. For example, 3 firms with 3 selected gives
            // "All", while 2 selected gives the text of the selected firms. Each ItemsSource must
            // be the list type it is cast to.
            usrPrintOption = new CashSegmentCumulativeFile(OptionType, this, ((IList<Model.FirmMasterEntity>)cbcFirm.ItemsSource).Count == cbcFirm.SelectedItems.Count ? "All" : cbcFirm.Text, ((IList<Model.ExchangeMaster>)cbcExchange.ItemsSource).Count == cbcExchange.SelectedItems.Count ? "All" : cbcExchange.Text, ((IList<Model.Booktype>)cbcBookType.ItemsSource).Count == cbcBookType.SelectedItems.Count ? "All" : cbcBookType.Text
                            , ((IList<Model.ProductMaster>)cboProduct.ItemsSource).Count == cboProduct.SelectedItems.Count ? "All" : cboProduct.Text, spnSettlement.Text, spnSettleTo.Text, ddpFromDate.DateTime, ddpToDate.DateTime, string.Empty);
            dxNetPrint.Title = PrintTitle;
            dxNetPrint.Top = 0;
            dxNetPrint.Left = 0;
            dxNetPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dxNetPrint.ResizeMode = ResizeMode.NoResize;
            dxNetPrint.SizeToContent = SizeToContent.WidthAndHeight;
            dxNetPrint.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            dxNetPrint.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            // Links the dialog's current button to the print control's OK button.
            dxNetPrint._CurrMyButton = usrPrintOption.MyButtonOk;
            dxNetPrint.Content = usrPrintOption;
            // ShowDialog blocks here until the user closes the print window.
            dxNetPrint.ShowDialog();
            dxNetPrint.Closed += (Sender, Res) =>
            {
                dxNetPrint = null;
            };
        }
        #endregion Print Button Click

        #region ExcelClick...

        /// <summary>
        /// Excel always exports for all clients by way of GenerateExcelForAllcClient.
        /// </summary>
        private void ExcelClick()
        {
            GenerateExcelForAllcClient();
        }
        #endregion
        #region Excel
        /// <summary>
        /// Builds a CashSegListParam from the filter controls and sends one asynchronous all-client
        /// report request chosen by option type. Client and scrip filters are cleared first, so no
        /// single-client restriction is applied. The Int32.Parse and DateTime.Parse calls throw
        /// when a settlement box or date display text cannot be parsed.
        /// </summary>
        private void GenerateExcelForAllcClient()
        {
            ShowTimer = true;
            SelectionCriteria(OptionType);
            _ClientFilter = tcScripFilter = string.Empty;
            listParam = new Model.CashSegListParam();
            listParam.tnEntireExchange = tnEntireExchange;
            // An "entire" flag of 0 means one specific value is sent; any other value sends an
            // empty code. For example, tnEntireExchange = 0 passes cbcExchange.Text, and 1 passes
            // "".
            listParam.tcEXchangeCode = (listParam.tnEntireExchange == 0 ? cbcExchange.Text : "");
            listParam.tnEntirebooktype = tnBookType;
            listParam.tcBooktypeCode = (listParam.tnEntirebooktype == 0 ? this.tcBookType : "");
            listParam.tnStartsettlement = Int32.Parse(spnSettlement.Text);
            listParam.tnEndsettlement = Int32.Parse(spnSettleTo.Text);
            // Dates are parsed from the editors' display text, so they follow the current
            // culture's date format.
            listParam.tdStartdate = DateTime.Parse(ddpFromDate.DisplayText);
            listParam.tdEnddate = DateTime.Parse(ddpToDate.DisplayText);
            listParam.tnIgnorefirmnumber = 1;
            listParam.tnDatasessionid = 0;
            listParam.tcBackend = "Oracle";
            listParam.tcMainstring = listParam.tcSubstring = listParam.tchavingfilter = listParam.tcCashTransactiontype = listParam.tcFoTransactiontype = listParam.tcProductfilter = string.Empty;
            listParam.tnIgnoreexchange = 0;
            listParam.tlIgnorebroughtforward = false;
            // A firm code is sent only when the selected value is a FirmMasterEntity; any other
            // value, null included, gives an empty firm filter.
            listParam.tcFirmFilter = cbcFirm.SelectedItemValue is Model.FirmMasterEntity ? ((Model.FirmMasterEntity)cbcFirm.SelectedItemValue).CUSERFIRMCODE : string.Empty;
            listParam.tnIgnoreExtra = 0;
            listParam.tnMarkethistory = 0;
            listParam.tdMarketDate = DateTime.Parse(ddpMktDate.DisplayText);
            listParam.OptType = OptionType;
            listParam.tnAngleselection = objClientListCriteria.AngleSelection;
            // Keeps the criteria used for this request in the class's cash segment criteria field.
            _objCashSegmentCriteria = objClientListCriteria;
            _ReportDataProxy = ServiceFactory.CreateReportDataClient();
            
            // Transaction types pass the criteria object and listParam whole; their rows come back
            // in the GetCashSegmentReportAllClientsCompleted handler.
            if (OptionType == "Cglobal229" || OptionType == "Scgcade276")
            {
                _ReportDataProxy.GetCashSegmentReportAllClientsAsync(objClientListCriteria, listParam);
                _ReportDataProxy.GetCashSegmentReportAllClientsCompleted += new EventHandler<GetCashSegmentReportAllClientsCompletedEventArgs>(_ReportDataProxy_GetCashSegmentReportAllClientsCompleted);
            }
            else if (OptionType == "SubBrokerW431")
            {
                // Sub brokerage also records an option history entry through the authentication
                // service, then requests its data from the query data service, not the report
                // service.
                _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                _Proxyauthentctn.OptionHistoryAsync("MISDetail", "Sub Brokerage Statement - Excel Click", 431);
                _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
                _QueryDataProxy.GetSubBrokStatementAllClientsAsync(objClientListCriteria, listParam);
                _QueryDataProxy.GetSubBrokStatementAllClientsCompleted += new EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs>(_QueryDataProxy_GetSubBrokStatementAllClientsCompleted);
            }
            else if (OptionType == "glnocade2594")
            {
                // Derivatives bill breakup records its own history entry and passes listParam's
                // fields one by one, followed by a 1 or 0 for the pickup checkbox.
                _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                _Proxyauthentctn.OptionHistoryAsync("ClwiReport", "Derivatives Bill Breakup - Excel Click", 1006);
                _ReportDataProxy.getDerBillBreakupAllClientsAsync(listParam.tnEntireExchange, listParam.tcEXchangeCode, listParam.tnEntirebooktype, listParam.tcBooktypeCode, listParam.tnStartsettlement, listParam.tnEndsettlement, listParam.tdStartdate, listParam.tdEnddate, listParam.tnIgnorefirmnumber, listParam.tnAngleselection
    , listParam.tnDatasessionid, listParam.tcBackend, listParam.tcMainstring, listParam.tcSubstring, listParam.tnIgnoreexchange, listParam.tchavingfilter, listParam.tcCashTransactiontype, listParam.tlIgnorebroughtforward, _ClientFilter, listParam.tnIgnoreExtra
    , listParam.tnMarkethistory, listParam.tdMarketDate, listParam.tcFirmFilter, listParam.tcProductfilter, tcScripFilter, chkpickup.IsChecked == true ? 1 : 0);
                _ReportDataProxy.getDerBillBreakupAllClientsCompleted += new EventHandler<getDerBillBreakupAllClientsCompletedEventArgs>(_ReportDataProxy_getDerBillBreakupAllClientsCompleted);
            }
            else
            {
                // Every remaining option type uses the general cash segment call, which adds
                // OptType, PAN and branch code, and passes the include checkbox as a bool and the
                // pickup checkbox as 1 or 0.
                _ReportDataProxy.getCashSegmentAllClientsAsync(listParam.tnEntireExchange, listParam.tcEXchangeCode, listParam.tnEntirebooktype, listParam.tcBooktypeCode, listParam.tnStartsettlement, listParam.tnEndsettlement, listParam.tdStartdate, listParam.tdEnddate, listParam.tnIgnorefirmnumber, listParam.tnAngleselection
    , listParam.tnDatasessionid, listParam.tcBackend, listParam.tcMainstring, listParam.tcSubstring, listParam.tnIgnoreexchange, listParam.tchavingfilter, listParam.tcCashTransactiontype, listParam.tlIgnorebroughtforward, _ClientFilter, listParam.tnIgnoreExtra
    , listParam.tnMarkethistory, listParam.tdMarketDate, listParam.tcFirmFilter, listParam.tcProductfilter, tcScripFilter, listParam.OptType, 1, listParam.tcPANNumber,listParam.tcBranchCode,string.Empty, chkinclude.IsChecked == true , chkpickup.IsChecked == true ? 1 : 0);
                _ReportDataProxy.getCashSegmentAllClientsCompleted += new EventHandler<getCashSegmentAllClientsCompletedEventArgs>(_ReportDataProxy_getCashSegmentAllClientsCompleted);
            }
            
        }
        #endregion Excel
    }
}
