/*
 * Shows a per-client margin and stock-limit risk grid for one transaction date, with drill-down
 * into two other screens. The constructor fills the shortcut list, defaults the date to now,
 * builds the grid columns from parallel pipe-delimited strings and wires the toolbar callbacks.
 * Refresh sends an asynchronous query-service request; its completion handler unpacks the result
 * into a list of ModelRelRiskFact rows and binds them to the grid. Double-clicking one of three
 * money columns, or pressing F8/F9, opens a financial-statement or stock-holding tab for the
 * selected client. The lRefreshedClicked flag is shared by refresh, export and the completion
 * handler to keep one request in flight, and Dispose aborts the proxies, unhooks handlers and
 * nulls fields.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Grid;
using AppControls;
using System.Reflection;
using FenraTo.LDErrorWriter;
using System.ServiceModel;
using FenraTo.QueryDataProxy;
using Model;
using FenraTo.AuthenticationProxy;
using DevExpress.Xpf.Core;
using FenraTo.QweryData.ClientwiseDetails.GlobalReports;
using FenraTo.MainReports;


namespace FenraTo.QweryData.MultiCombineFirmDetails
{
    public partial class StockLimitRisk : AppControls.BaseControl, IBaseControl
    {
        #region Private Members...

        /// <summary>
        /// A new client is created on each refresh and kept here because the completion handler
        /// unsubscribes through it; Dispose aborts whichever one is current.
        /// </summary>
        private QueryDataServiceClient objService = null;
        /// <summary>
        /// Created on each Excel export to record the option history call; aborted in Dispose if
        /// set.
        /// </summary>
        private AuthenticationServiceClient _Proxyauthentctn = null;

        protected internal UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria = null;

        /// <summary>
        /// Builds the grid's columns from the pipe-delimited strings in GridColumnGenerator.
        /// </summary>
        AppControls.SearchBox grdColumnGenerate = new SearchBox();
        /// <summary>
        /// Rows shown in the shortcut-key panel, filled once by ShortCutBind.
        /// </summary>
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        /// <summary>
        /// True from the moment RefreshClick sends a request until the completion handler runs;
        /// while true, another refresh and the Excel export both do nothing.
        /// </summary>
        private bool lRefreshedClicked = false;
        /// <summary>
        /// Receives the unpacked rows from DeCompressor.Execute and becomes the grid's ItemsSource
        /// on success.
        /// </summary>
        List<ModelRelRiskFact> FillRelRiskFact = null;

        #endregion

        #region Variables...

        string lc_Option = String.Empty;
        /// <summary>
        /// Set from the completed call's tcXmlFileName.
        /// </summary>
        private string CsvFileName;
        private string lcXmlFileName = String.Empty;
        /// <summary>
        /// These six strings are parallel lists: entry n of each describes the same column, so
        /// adding or removing a column means editing every one at the same position.
        /// </summary>
        string lcFieldHeader;
        string lcFieldName;
        string lnColumnWidth;
        string lcDataType;
        string lcColumnVisible;
        string lcColumnSummary;

        /// <summary>
        /// Passed to the service call as is; nothing in this control assigns it beyond the empty
        /// default.
        /// </summary>
        string p_Error = String.Empty;

        #endregion

        /// <summary>
        /// InitializeComponent must run first so the named controls used by the later steps exist.
        /// </summary>
        public StockLimitRisk()
        {
            InitializeComponent();

            ShortCutBind();
            (dtxtTransactiondate.EditValue) = DateTime.Now;          

            // Registers the toolbar as this control's current action control.
            _CurrActionControl = navCrud;

            // Triples the declared size, for example 400 by 300 becomes 1200 by 900; an unset WPF
            // size is NaN and stays NaN after the multiply.
            this.Width *= 3;
            this.Height *= 3;

            GridColumnGenerator();

            grdRelRiskFact.View.ColumnChooserState = new DefaultColumnChooserState();

            // Wiring the toolbar last means its callbacks only see a fully built grid.
            ButtonFuncCall();

            // Save stays disabled until a load succeeds; the completion handler enables it.
            navCrud.EnableButton(ActionButtonType.Save, false);
        }

        #region ShortCut Generation...

        /// <summary>
        /// Each entry pairs an action, its key and the screen or task it triggers; F8 and F9 match
        /// the keys handled in grdRelRiskFact_KeyUp.
        /// </summary>
        void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds() { STr1 = "Double Click + Zooming", STr2 = "F8", STr3 = "Stock Holding Status" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Double Click + Zooming", STr2 = "F9", STr3 = "Financial Statement Details" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            lstShortcutInfo.Add(new tbllds() { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        #endregion

        #region Button Events Generation...

        void ButtonFuncCall()
        {
            // The flag is tested here and again inside RefreshClick; the callback reports true
            // even when it skips the refresh.
            navCrud.RefreshFunc = () => { if (!lRefreshedClicked) { this.RefreshClick("Screen"); } return true; };
            navCrud.ExportToExcelFunc = () => { this.ExcelClick(); return true; };
            navCrud.InfoFunc = () => { this.InfoClick(); return true; };
        }

        /// <summary>
        /// Only the K key is handled, and it hides the shortcut panel that InfoClick shows; Dispose
        /// detaches this handler from KeyUp.
        /// </summary>
        private void Form_Keydown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                switch (e.Key)
                {
                    case Key.K:
                        {
                            this.ShowShortcutKeyInfo = false;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        #region Info Click

        void InfoClick()
        {
            this.ShowShortcutKeyInfo = true;
        }
        #endregion

        #region Refresh Click

        /// <summary>
        /// Sends one asynchronous request for the date in dtxtTransactiondate and leaves the rest
        /// to objService_getStockLimitDetailsCompleted, which clears the flag again.
        /// </summary>
        void RefreshClick(string lcOption)
        {
            if (!lRefreshedClicked)
            {
                // The toolbar always passes "Screen", which clears the XML file name and records
                // the option.
                if (lcOption == "Screen") { lcXmlFileName = ""; lc_Option = "Screen"; }

                ShowTimer = true;
                // A fresh client per request, so the handler attached below only ever serves this
                // call.
                objService = ServiceFactory.CreateQueryDataClient();
                objService.getStockLimitDetailsAsync(dtxtTransactiondate.DateTime, p_Error);
                objService.getStockLimitDetailsCompleted += new EventHandler<getStockLimitDetailsCompletedEventArgs>(objService_getStockLimitDetailsCompleted);
            }
            // Set even when the guard skipped the call; it is cleared only by the completion
            // handler.
            lRefreshedClicked = true;
        }
        #endregion

        #region Excel Click

        /// <summary>
        /// Runs only when no refresh is pending and the grid has a data source; otherwise the click
        /// is ignored.
        /// </summary>
        void ExcelClick()
        {
            if (!lRefreshedClicked)
            {
                if (grdRelRiskFact.ItemsSource != null)
                {
                    _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                    _Proxyauthentctn.OptionHistoryAsync("MainReport", "Margin Report - Excel Click", 0);

                    Cursor = Cursors.Wait;
                    // Removing the filter makes the export cover every loaded row, not only the
                    // visible ones.
                    grdRelRiskFact.FilterString = null;
                    // The title joins two parts with "|": the financial year and the date as
                    // dd/MM/yyyy, so 5 March appears as "05/03/" followed by the year.
                    string lcTitle = "Margin Funding Risk Monitoring Report for the Financial Year : " + CurrentCompany.FinancialYear + "|Transaction Date : " + dtxtTransactiondate.DateTime.ToString("dd/MM/yyyy");
                    // The two field names and the two colour names are passed as paired pipe lists
                    // in the same order.
                    string lcRetPath = ExportToExcel.ExportDataGrid(grdRelRiskFact, "StockLimit", "StockLimit", lcTitle, CurrentCompany.Companyname, "CCLIENTNAME|CBRANCHCODE", "Cyan|Yellow", AppResources.XLVersion, 0, null);

                    Cursor = Cursors.Arrow;
                }
            }
        }

        #endregion

        #endregion

        #region Grid Column Generation...
        /// <summary>
        /// Clearing first keeps a second call from adding the columns twice.
        /// </summary>
        private void GridColumnGenerator()
        {
            grdRelRiskFact.Columns.Clear();
            #region Column Details Declaration...

            

            lcFieldHeader = "Branch Code|CTCL Branch Code|Client Code|Client Name|Finance Dr/Cr|MF Notional|Stock Position|Stk.-B-Hcut|POA Stocks|POA-B-Hcut|Collaterals|Collat:B-Hcut|Cash Margin|Span Margin|F & O Notional|Net Rel Margin|O/S Sales|Gross Rel Exposure|Rel % of Margin|F & O Exposure|NM:B:HCut(Rel)|G.E-BHair Cut(Rel)|Rel % B:HCut|Company Name|Client Category|Scheme|Previous Day Branch Reply|Previous Day RMC Reply|Day Before Branch Reply|Day Before RMC Reply|Dealer Branch Code|Dealer Code|Employee Name|Eng. Phone|Off. Phone|Mobile Phone|Employee No.|UnRealized Amt|Pending Chq. Accepted|Adhoc Charges|Accured Interest|Next Trading Date|BDR Code|PIS Amount|Global Margin|Total Stock|MF Demat Stock|MF POA Stock|Demat Charges";
            lcFieldName = "CBRANCHCODE|CCTCLBRANCHCODE|CCLIENTCODE|CCLIENTNAME|NLEDBAL|NMFNOTIONAL|NBENRELSTOCKS|NBENBRELSTOCKS|NPOARELSTOCKS|NPOABRELSTOCKS|NCOLLRELSTOCKS|NCOLLBRELSTOCKS|NCASHMARGIN|NBILLMARGIN|NFONOTIONAL|NNETRELMARGIN|NOSSALES|NGROSSRELEXPOSURE|NPERRELMARGIN|NFOEXPOSURE|NNETBRELMARGIN|NGERELBHAIRCUT|NPERBRELMARGIN|CFIRMNAME|CCLICATEGORY|CSCHEMETYPE|CPREVIOUSDAYBRANCHREPLY|CPREVIOUSDAYRMCREPLY|CDAYBEFOREBRANCHREPLY|CDAYBEFORERMCREPLY|CDEALERBRANCHCODE|CDEALERCODE|CEMPLOYEENAME|CENGPHONE|COFFPHONE|CMOBILE|CEMPLOYEENO|NUNREALIZEDBAL|NPENCHQACCEPT|NADHOCCHARGES|NINTEREST|CNEXTDATE|CBDRCODE|NPISAMOUNT|NGLOBALMARGIN|NTOTALSTOCK|NMFRELSTOCKS|NMFPOARELSTOCKS|NDEMATCHARGES";
            lnColumnWidth = "70|80|80|150|80|80|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85|85";
            lcDataType = "C|C|C|C|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|N2|C|C|C|C|C|C|C|C|C|C|C|C|C|C|N2|N2|N2|N2|C|C|N2|N2|N2|N2|N2|N2";
            lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
            // Summary is "N" for the text columns and for the two percentage columns, entries 19
            // "Rel % of Margin" and 23 "Rel % B:HCut"; for example, entry 5 is "Finance Dr/Cr" on
            // NLEDBAL, width 80, type N2, summary Y.
            lcColumnSummary = "N|N|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|N|Y|Y|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|Y|Y|Y|Y|N|N|Y|Y|Y|Y|Y|Y";
            #endregion

            // The arguments go in a different order from the declarations above: headers, field
            // names, visibility, widths, data types, summaries.
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grdRelRiskFact, "");
        }

        #endregion

        #region Grid double Click...

        /// <summary>
        /// Acts only when a row has focus and the click landed on a column; the client data comes
        /// from SelectedItem cast to ModelRelRiskFact.
        /// </summary>
        private void grvwRelRiskFact_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (grdRelRiskFact.GetFocusedRow() != null)
            {
                if (e.HitInfo.Column != null)
                {
                    // Only NLEDBAL, NBENRELSTOCKS and NPOARELSTOCKS open a drill-down; a
                    // double-click on any other column returns here.
                    if (e.HitInfo.Column.FieldName != "NLEDBAL" && e.HitInfo.Column.FieldName != "NBENRELSTOCKS" && e.HitInfo.Column.FieldName != "NPOARELSTOCKS") return;
                    if (e.HitInfo.Column.FieldName == "NLEDBAL")
                    {

                        FenraTo.MainReports.FinanceScreen LDFinancialDetails = new FenraTo.MainReports.FinanceScreen(true);
                        // The filter limits the statement to this client over the company's
                        // financial year; both dates are parsed from CurrentCompany strings with
                        // DateTime.Parse under the current culture, which throws on an unparseable
                        // string.
                        FinancialGridFilter objFinGridfilter = new FinancialGridFilter() { OOWNCODE = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE, FIBSACCT = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME, StartDate = DateTime.Parse(CurrentCompany.FinStartdate), EndDate = DateTime.Parse(CurrentCompany.FinEnddate), IgnoreFirmNumber = 0, AngleSelection = 0, DataSessionID = 0, strBackEnd = CurrentCompany.BackEnd, strDbFalias = String.Empty, strMain = String.Empty, strSub = String.Empty, ExchangeName = String.Empty, BranchCode = String.Empty, FirmCodes = CurrentCompany.Firmnumber, IgnoreStartDate = 0, IgnoreExchange = 1, PerticularExchange = 0, PerticularBranch = 0, OnlyClient = 1, SortingBy = "FIBSACCT" };
                        LDFinancialDetails.objFilterOfGrid = objFinGridfilter;
                        LDFinancialDetails.dtFrom.DateTime = DateTime.Parse(CurrentCompany.FinStartdate);
                        // The selection area is hidden and the account code fixed, so the opened
                        // statement stays tied to the clicked client.
                        LDFinancialDetails.laySelectCri.Visibility = System.Windows.Visibility.Hidden;
                        LDFinancialDetails.txtAccCode.IsReadOnly = true;
                        LDFinancialDetails.layoutItem10.Visibility = System.Windows.Visibility.Hidden;
                        LDFinancialDetails.dtTo.DateTime = DateTime.Parse(CurrentCompany.FinEnddate);
                        LDFinancialDetails.layAccDetails.DataContext = objFinGridfilter;
                        LDFinancialDetails.txtAccCode.Visibility = System.Windows.Visibility.Hidden;
                        LDFinancialDetails.ctxtAccCode.Visibility = System.Windows.Visibility.Visible;
                        LDFinancialDetails.ctxtAccCode.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                        LDFinancialDetails.ctxtAccCode.IsReadOnly = true;
                        // Data is loaded before the screen is added as a tab.
                        LDFinancialDetails.FillGridData();
                        AddTabItem(LDFinancialDetails, "Financial Statement Details");
                    }
                    else if (e.HitInfo.Column.FieldName == "NBENRELSTOCKS" || e.HitInfo.Column.FieldName == "NPOARELSTOCKS")
                    {
                        // Opens the stock-holding screen for the selected client and branch, with
                        // holdings taken as of this screen's transaction date.
                        FenraTo.QweryData.ClientwiseDetails.GlobalReports.UltimateDeliveryStatus LDStockDetails = new FenraTo.QweryData.ClientwiseDetails.GlobalReports.UltimateDeliveryStatus(true);
                        LDStockDetails.objUltimateStatusDeliveryCriteria.OOWNCODE = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.FIBSACCT = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.BrCode = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CBRANCHCODE;
                        LDStockDetails.cboOutputCriteria.SelectedIndex = 0;
                        LDStockDetails.ctxtAccCode.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                        LDStockDetails.ctxtAccCode.IsEnabled = false;
                        LDStockDetails.ctxtAccName.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME;
                       LDStockDetails.objUltimateStatusDeliveryCriteria.FirmNumber = CurrentCompany.Firmnumber;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.POADate = dtxtTransactiondate.DateTime;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.OpCriteria = 0;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.CurrentFirm = 1;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.FileName = "CULTSHR";
                        LDStockDetails.objUltimateStatusDeliveryCriteria.ReportType = "File";
                        LDStockDetails.objUltimateStatusDeliveryCriteria.PageSkipPerClient = 0;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.EntireAccounts = 1;
                        // Unlike the F8 path, this path also sets ProductCode to an empty string.
                        LDStockDetails.objUltimateStatusDeliveryCriteria.ProductCode = String.Empty;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.FormType = FormTypeName.UltimateStatusDeliveryCriteria;
                        // The criteria must be fully set before CallNetFinalDelivery runs, because
                        // the call follows the object's current values.
                        LDStockDetails.CallNetFinalDelivery();
                        AddTabItem(LDStockDetails, "Stock Holding Status");
                    }                   
                }
            }
        }

        /// <summary>
        /// Keyboard counterpart of the double-click: F9 opens the financial statement and F8 the
        /// stock holding, regardless of which column has focus.
        /// </summary>
        private void grdRelRiskFact_KeyUp(object sender, KeyEventArgs e)
        {
            // Boxing the key and calling Equals compares the enum values, so this is true only for
            // F9.
            if (((object)e.Key).Equals(System.Windows.Input.Key.F9))
            {
                ModelRelRiskFact lcFinancialDetails = (ModelRelRiskFact)grdRelRiskFact.SelectedItem;
                if (lcFinancialDetails != null)
                {
                    // Opens the statement unless the ledger balance equals the empty string.
                    if (!lcFinancialDetails.NLEDBAL.Equals(String.Empty))
                    {

                        FenraTo.MainReports.FinanceScreen LDFinancialDetails = new FenraTo.MainReports.FinanceScreen(true);
                        FinancialGridFilter objFinGridfilter = new FinancialGridFilter() { OOWNCODE = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE, FIBSACCT = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME, StartDate = DateTime.Parse(CurrentCompany.FinStartdate), EndDate = DateTime.Parse(CurrentCompany.FinEnddate), IgnoreFirmNumber = 0, AngleSelection = 0, DataSessionID = 0, strBackEnd = CurrentCompany.BackEnd, strDbFalias = String.Empty, strMain = String.Empty, strSub = String.Empty, ExchangeName = String.Empty, BranchCode = String.Empty, FirmCodes = CurrentCompany.Firmnumber, IgnoreStartDate = 0, IgnoreExchange = 1, PerticularExchange = 0, PerticularBranch = 0, OnlyClient = 1, SortingBy = "FIBSACCT" };
                        LDFinancialDetails.objFilterOfGrid = objFinGridfilter;
                        LDFinancialDetails.dtFrom.DateTime = DateTime.Parse(CurrentCompany.FinStartdate);
                        LDFinancialDetails.laySelectCri.Visibility = System.Windows.Visibility.Hidden;
                        LDFinancialDetails.txtAccCode.IsReadOnly = true;
                        LDFinancialDetails.layoutItem10.Visibility = System.Windows.Visibility.Hidden;
                        LDFinancialDetails.dtTo.DateTime = DateTime.Parse(CurrentCompany.FinEnddate);
                        LDFinancialDetails.layAccDetails.DataContext = objFinGridfilter;
                        LDFinancialDetails.txtAccCode.Visibility = System.Windows.Visibility.Hidden;
                        LDFinancialDetails.ctxtAccCode.Visibility = System.Windows.Visibility.Visible;
                        LDFinancialDetails.ctxtAccCode.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                        LDFinancialDetails.ctxtAccCode.IsReadOnly = true;
                        LDFinancialDetails.FillGridData();
                        AddTabItem(LDFinancialDetails, "Financial Statement Details");
                    }
                }
            }
            else if (((object)e.Key).Equals(System.Windows.Input.Key.F8))
            {
                ModelRelRiskFact lcFinancialDetails = (ModelRelRiskFact)grdRelRiskFact.SelectedItem;
                if (lcFinancialDetails != null)
                {
                    // Opens the stock screen if either the beneficiary or POA stock value differs
                    // from the empty string.
                    if (!lcFinancialDetails.NBENRELSTOCKS.Equals(String.Empty) || !lcFinancialDetails.NPOARELSTOCKS.Equals(String.Empty))
                    {
                        FenraTo.QweryData.ClientwiseDetails.GlobalReports.UltimateDeliveryStatus LDStockDetails = new FenraTo.QweryData.ClientwiseDetails.GlobalReports.UltimateDeliveryStatus(true);
                        LDStockDetails.objUltimateStatusDeliveryCriteria.OOWNCODE = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.FIBSACCT = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.BrCode = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CBRANCHCODE;
                        LDStockDetails.cboOutputCriteria.SelectedIndex = 0;
                        LDStockDetails.ctxtAccCode.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                        LDStockDetails.ctxtAccCode.IsEnabled = false;
                        LDStockDetails.ctxtAccName.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.FirmNumber = CurrentCompany.Firmnumber;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.POADate = dtxtTransactiondate.DateTime;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.OpCriteria = 0;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.CurrentFirm = 1;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.FileName = "CULTSHR";
                        LDStockDetails.objUltimateStatusDeliveryCriteria.ReportType = "File";
                        LDStockDetails.objUltimateStatusDeliveryCriteria.PageSkipPerClient = 0;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.EntireAccounts = 1;
                        LDStockDetails.objUltimateStatusDeliveryCriteria.FormType = FormTypeName.UltimateStatusDeliveryCriteria;
                        LDStockDetails.CallNetFinalDelivery();
                        AddTabItem(LDStockDetails, "Stock Holding Status");
                    }
                }
            }
        }

        #endregion

        #region Web Service Call...

        /// <summary>
        /// Runs once per refresh on the client that RefreshClick created.
        /// </summary>
        private void objService_getStockLimitDetailsCompleted(object sender, getStockLimitDetailsCompletedEventArgs e)
        {
            // Cleared first so that any outcome below, success or error, allows the next refresh.
            lRefreshedClicked = false;
            // Detaches from this client, since the next refresh attaches to a new one.
            objService.getStockLimitDetailsCompleted -= new EventHandler<getStockLimitDetailsCompletedEventArgs>(objService_getStockLimitDetailsCompleted);

            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                // On success FillRelRiskFact holds the rows; a false result clears the grid
                // instead.
                if (DeCompressor.Execute(e.Result, out FillRelRiskFact, true))
                {
                    string lcErrorMessage = e.Result.ZipName;
                    CsvFileName = e.tcXmlFileName;
                    // A ZipName starting with "01~" carries a message for the user; it is shown
                    // and the method returns before the rows are bound.
                    if (lcErrorMessage.Substring(0, 3) == "01~")
                    {
                        MyMessageHelper.ShowMessage(lcErrorMessage);
                        return;
                    }

                    // Save is enabled only here, after rows were unpacked without that message
                    // prefix.
                    navCrud.EnableButton(ActionButtonType.Save, true);
                    grdRelRiskFact.ItemsSource = FillRelRiskFact;
                }
                else
                    grdRelRiskFact.ItemsSource = null;
            }
            else
                grdRelRiskFact.ItemsSource = null;

            ShowTimer = false;
        }

       
        
        #endregion

        /// <summary>
        /// Text used as this screen's title.
        /// </summary>
        public string GetTitle()
        {
            return "Margin Report";
        }

        #region Dispose...

        /// <summary>
        /// The date editor receives focus by default; after Dispose this returns null.
        /// </summary>
        public Control DefaultFocusableControl { get { return dtxtTransactiondate; } }

        /// <summary>
        /// Handlers are detached before each object is nulled, so the grid and service do not keep
        /// calling back into a released control.
        /// </summary>
        public void Dispose()
        {
            if (objService != null)
            {
                // Detach before Abort so a completion raised by aborting does not reach this
                // control.
                objService.getStockLimitDetailsCompleted -= new EventHandler<getStockLimitDetailsCompletedEventArgs>(objService_getStockLimitDetailsCompleted);
                objService.Abort();
                objService = null;
            }

            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }

            this.KeyUp -= new KeyEventHandler(Form_Keydown);
            grdColumnGenerate = null;

            #region Public Members Dispose...
            // Clears all string fields at once through a chained assignment.
            lc_Option = CsvFileName = lcXmlFileName = lcFieldHeader = lcFieldName = lnColumnWidth = lcDataType = lcColumnVisible = lcColumnSummary = p_Error = null;
            lstShortcutInfo.Clear(); lstShortcutInfo = null;
            if (FillRelRiskFact != null)
            {
                FillRelRiskFact.Clear();
                FillRelRiskFact = null;
            }
            
            dtxtTransactiondate = null;

            // Unhook, clear columns and data source, then drop the reference, in that order, since
            // each step needs the grid still set.
            grdRelRiskFact.KeyUp -= new KeyEventHandler(grdRelRiskFact_KeyUp);
            grdRelRiskFact.Columns.Clear();
            grdRelRiskFact.ItemsSource = null;
            grdRelRiskFact = null;

            grvwRelRiskFact.RowDoubleClick -= new RowDoubleClickEventHandler(grvwRelRiskFact_RowDoubleClick);
            grvwRelRiskFact = null;

            lyoutTop.Children.Clear();
            lyoutTop = null;

            navCrud = null;
            objUltimateStatusDeliveryCriteria = null;
            lblTransactionDate = null;
            // The four named resources are set to null before the dictionary is cleared and
            // released.
            this.Resources["BooleanToIntConverter"] = this.Resources["DispBrdrBrsh"] = this.Resources["BankRecoToColorConverter"] = this.Resources["BankRecoColumnTemplate"] = null;
            this.Resources.Clear();
            this.Resources = null;
            LayoutRoot.Children.Clear();
            LayoutRoot = null;
            LayoutRoot1.Children.Clear();
            LayoutRoot1 = null;

            this.DataContext = null;
            this.Content = null;
            #endregion
        }
        #endregion

        #region IBaseControl Members

        /// <summary>
        /// No backstage control is provided for this screen.
        /// </summary>
        MyBackStage IBaseControl.GetBackStageControl()
        {
            return null;
        }

        /// <summary>
        /// Returns null; the toolbar is reached through navCrud and _CurrActionControl.
        /// </summary>
        Operations IBaseControl.GetCRUDControl()
        {
            return null;
        }

        void IBaseControl.IntializeCRUD()
        {
        }

        /// <summary>
        /// Returns a new default ExcelColumnSettings with nothing set.
        /// </summary>
        object IBaseControl.GetExcelParameters()
        {
            return new AppControls.ExcelColumnSettings();
        }
        #endregion
    }
}
