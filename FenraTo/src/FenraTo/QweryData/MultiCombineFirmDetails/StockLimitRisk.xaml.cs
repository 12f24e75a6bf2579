/*
 * Shows a grid of per-client stock limit rows for a chosen date and opens drill-down tabs from it.
 * The constructor builds the shortcut list, the search box and the action-bar callbacks. Refresh
 * runs ProcessQuery and then QueryResult, which starts getStockLimitDetailsAsync; the completion
 * handler decompresses the result into lstRelRiskFact and binds it to the grid. The
 * IsServiceCalling flag is set when a request starts and cleared when it completes, and while it
 * is set a second refresh or an export does nothing. Double-clicking a ledger-balance or
 * released-stock cell, or pressing F9 or F8, opens a FinanceScreen or UltimateDeliveryStatus tab
 * filled from the selected row, and Dispose detaches handlers, aborts both service clients and
 * releases the visual tree.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppControls;
using DevExpress.Xpf.Core;
using FenraTo.QweryData.ClientwiseDetails.GlobalReports;
using Model;
using FenraTo.QueryDataProxy;
using FenraTo.AuthenticationProxy;

namespace FenraTo.QweryData.MultiCombineFirmDetails
{

    public partial class StockLimitRisk : BaseControl, IBaseControl
    {
        #region Variable Declaration
        #region Variables
        /// <summary>
        /// Only strGroupData starts as an empty string; the other four names in this declaration
        /// start as null, and strCriteria is sent to the service as it stands.
        /// </summary>
        string strSortText, strNotifyName, strFileName, strCriteria, strGroupData = string.Empty;
        /// <summary>
        /// Grid field names that InitGrid reads from DalvezoEnum and hands to the search box.
        /// </summary>
        string strClientNameField, strBranchField, strCategoryField, strAlertField, strReleaseField;
        /// <summary>
        /// Rows for the shortcut-key info grid, built once in FillShortCutKeys and cleared in
        /// Dispose.
        /// </summary>
        List<tbllds> lstVersion = new List<tbllds>();
        /// <summary>
        /// Replaced on every query in QueryResult; the completion handler and Dispose detach
        /// through this reference, so it must be the client whose handler is attached.
        /// </summary>
        QueryDataServiceClient objService = null;
        /// <summary>
        /// Created on each export to send an option-history call, and aborted in Dispose if one
        /// exists.
        /// </summary>
        AuthenticationProxy.AuthenticationServiceClient objOptionHistory = null;
        /// <summary>
        /// Filled through the out parameter of DeCompressor.DeCompress and then used as the grid's
        /// ItemsSource.
        /// </summary>
        List<ModelRelRiskFact> lstRelRiskFact = null;
        protected internal UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria = null;
        SearchBox objSearchBox = new SearchBox();
        /// <summary>
        /// True from the start of a query until its completion handler runs. ProcessQuery,
        /// QueryResult and ExportData all check it before doing any work.
        /// </summary>
        bool IsServiceCalling = false;
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must come first because every later step uses its named controls.
        /// FillMethod connects Refresh, Export and Info on the shared action bar, and Export starts
        /// disabled; only a completed query with data enables it.
        /// </summary>
        public StockLimitRisk()
        {
            InitializeComponent();

            FillShortCutKeys();
            rdpStartDate.EditValue = DateTime.Now;
            _CurrActionControl = Common_Separate_Fields;
            // Triples whatever size the markup or base class set.
            this.Width *= 3;
            this.Height *= 3;
            InitGrid();
            // Gives the grid view a fresh column chooser state.
            grdRelRiskFact.View.ColumnChooserState = new DefaultColumnChooserState();
            FillMethod();
            Common_Separate_Fields.EnableButton(ActionButtonType.ExportToExcel, false);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Registers four shortcut rows, two under the F4 name and two under the BrackEnd name, and
        /// passes them to the shortcut info grid.
        /// </summary>
        private void FillShortCutKeys()
        {
            lstVersion.Add(new tbllds { STr1 = DalvezoEnum.F4.ToString(), STr2 = "View UD Statement", STr3 = "Ultimate Delivery Status" });
            lstVersion.Add(new tbllds { STr1 = DalvezoEnum.F4.ToString(), STr2 = "F8", STr3 = "Gen Rel Stock" });
            lstVersion.Add(new tbllds { STr1 = DalvezoEnum.BrackEnd.ToString(), STr2 = "PendingPay Release", STr3 = "PendPay rel" });
            lstVersion.Add(new tbllds { STr1 = DalvezoEnum.BrackEnd.ToString(), STr2 = "MTM Common Modifiaction", STr3 = "MTM Common Mod" });
            ShortcutKeyInfo.FillGrid(lstVersion, true); 
        }

        /// <summary>
        /// The action bar calls these delegates. Each one returns bool, and all three handlers here
        /// always return true.
        /// </summary>
        private void FillMethod()
        {
            Common_Separate_Fields.RefreshFunc = ProcessQuery;
            Common_Separate_Fields.ExportToExcelFunc = Export;
            Common_Separate_Fields.InfoFunc = ShowInfo;
        }

        /// <summary>
        /// Pressing K hides the shortcut info panel that ShowInfo opens. Errors are written to the
        /// error log instead of being thrown out of the key handler.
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
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);

            }
        }

        private void ShowShortInfo()
        {
            ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// A GroupField of BRANCH_CODE resets strGroupData and sorts by BRANCH_CODE; any other
        /// value keeps the previous grouping. The flag is set after the guard even when a request
        /// is already running, so it stays true until a completion clears it.
        /// </summary>
        private void QueryResult(string GroupField)
        {
            if (!IsServiceCalling)
            {
                if (GroupField == DalvezoEnum.BRANCH_CODE.ToString())
                {
                    strGroupData = "";
                    strSortText = DalvezoEnum.BRANCH_CODE.ToString();
                }
                ShowTimer = true;
                // Each query gets a new client. Its completed handler is attached here and removed
                // in the completion handler, so handlers do not pile up over repeated refreshes.
                objService = DataServiceFactory.CreateDataServiceClient();
                // The date picker's value is the report date, and strCriteria is sent as it
                // stands.
                objService.getStockLimitDetailsAsync(rdpStartDate.DateTime, strCriteria);
                objService.getStockLimitDetailsCompleted += new EventHandler<getStockLimitDetailsCompletedEventArgs>(objService_getStockLimitDetailsCompleted);
            }
            IsServiceCalling = true;
        }

        private void ExportData()
        {
            // An export does nothing while a query is running or before any data has been bound.
            if (!IsServiceCalling)
            {
                if (grdRelRiskFact.ItemsSource != null)
                {
                    objOptionHistory = AuthenticationServiceClientFactory.CreateAuthenticationClient();
                    // Records the export as an option-history entry for the current user. No
                    // completion handler is attached to this call.
                    objOptionHistory.OptionHistoryAsync(AppUser.CurrentUserId, DalvezoEnum.RelSt.ToString(), 0);
                    Cursor = Cursors.Wait;
                    // Clearing the filter means the export is not limited to the rows a filter
                    // shows; the filter stays cleared on screen afterwards.
                    grdRelRiskFact.FilterString = null;
                    // The sheet header is the configured heading, then the financial year, a
                    // space, and the picker date in the report date format.
                    string str = AppSettings.XLSTHead + CurrentCompany.FinancialYear + " " + rdpStartDate.DateTime.ToString(DalvezoEnum.ReportDateFormat.ToString());
                    string result = ExportToExcel.ExportDataGrid(grdRelRiskFact, AppSettings.XLSTitle, AppSettings.XLSTitle, str, CurrentCompany.Companyname, AppSettings.XLSSave, AppSettings.XLSimage, AppResources.XLVersion, 0, null);
                    Cursor = Cursors.Arrow;
                }
            }
        }
        private void InitGrid()
        {
            // Removes existing columns before the search box generates the grid layout from the
            // six field names.
            grdRelRiskFact.Columns.Clear();
            strNotifyName = DalvezoEnum.CLIENTCODE.ToString();
            strClientNameField = DalvezoEnum.CLIENTNAME.ToString();
            strBranchField = DalvezoEnum.BRANCHCODE.ToString();
            strCategoryField = DalvezoEnum.CCATEGORY.ToString();
            strAlertField = DalvezoEnum.NMTMALERT.ToString();
            strReleaseField = DalvezoEnum.NLSTENREL.ToString();
            objSearchBox.Generate(strNotifyName, strClientNameField, strAlertField, strBranchField, strCategoryField, strReleaseField, grdRelRiskFact, "");
        }

        /// <summary>
        /// Acts only when a row is focused, the click hit a column, and that column is NLEDBAL,
        /// NBENRELSTOCKS or NPOARELSTOCKS; all other cells are ignored. Row values are read from
        /// SelectedItem.
        /// </summary>
        private void grvwRelRiskFact_RowDoubleClick(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e)
        {
            if (grdRelRiskFact.GetFocusedRow() != null)
            {
                if (e.HitInfo.Column != null)
                {
                    if (e.HitInfo.Column.FieldName == DalvezoEnum.NLEDBAL.ToString() ||
                        e.HitInfo.Column.FieldName == DalvezoEnum.NBENRELSTOCKS.ToString() ||
                        e.HitInfo.Column.FieldName == DalvezoEnum.NPOARELSTOCKS.ToString())
                    {
                        if (e.HitInfo.Column.FieldName == DalvezoEnum.NLEDBAL.ToString())
                        {
                            // A ledger-balance click opens the finance screen for the selected
                            // client, covering the company's whole financial year.
                            MainReports.FinanceScreen frmFinance = new MainReports.FinanceScreen(true, null);
                            FinancialGridFilter objFinace = new FinancialGridFilter
                            {
                                OOWNCODE = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE,
                                FIBSACCT = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME,
                                StartDate = DateTime.Parse(CurrentCompany.FinStartdate),
                                EndDate = DateTime.Parse(CurrentCompany.FinEnddate),
                                IgnoreFirmNumber = 0,
                                AngleSelection = 0,
                                DataSessionID = 0,
                                strBackEnd = CurrentCompany.BackEnd,
                                strDbFalias = string.Empty,
                                strMain = string.Empty,
                                strSub = string.Empty,
                                ExchangeName = string.Empty,
                                BranchCode = string.Empty,
                                FirmCodes = CurrentCompany.Firmnumber,
                                IgnoreStartDate = 0,
                                IgnoreExchange = 1,
                                PerticularExchange = 0,
                                PerticularBranch = 0,
                                OnlyClient = 1,
                                SortingBy = "SortingBy"
                            };
                            // The date range is fixed to the financial year. The range-to picker
                            // and derMain are hidden, and the client code is shown read-only, so
                            // the drill-down stays tied to this row.
                            frmFinance.objFilterOfGrid = objFinace;
                            frmFinance.dtRangeFrom.DateTime = DateTime.Parse(CurrentCompany.FinStartdate);
                            frmFinance.derMain.Visibility = Visibility.Collapsed;
                            frmFinance.dtpRangeFrom.IsReadOnly = true;
                            frmFinance.rdpRangeTo.Visibility = Visibility.Collapsed;
                            frmFinance.dtRangeTo.DateTime = DateTime.Parse(CurrentCompany.FinEnddate);
                            frmFinance.LayoutRoot.DataContext = objFinace;
                            frmFinance.dtpRangeFrom.Visibility = Visibility.Collapsed;
                            frmFinance.txtClientFrom.Visibility = Visibility.Visible;
                            frmFinance.txtClientFrom.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                            frmFinance.txtClientFrom.IsReadOnly = true;
                            // The data loads before the tab is added, so the tab opens already
                            // filled.
                            frmFinance.FillGridData();
                            base.AddTabItem(frmFinance, "Gen Rel Stock");
                        }
                        else if (e.HitInfo.Column.FieldName == DalvezoEnum.NBENRELSTOCKS.ToString() || e.HitInfo.Column.FieldName == DalvezoEnum.NPOARELSTOCKS.ToString())
                        {
                            // A click on either released-stock column opens the delivery status
                            // screen, filtered to the row's client code, name and branch.
                            UltimateDeliveryStatus ctlUltimateStatusDelivery = new UltimateDeliveryStatus(true);
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.OOWNCODE = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.FIBSACCT = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME;
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.BrCode = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CBRANCHCODE;
                            ctlUltimateStatusDelivery.cmdCriteria.SelectedIndex = 0;
                            ctlUltimateStatusDelivery.txtClientFrom.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                            ctlUltimateStatusDelivery.txtClientFrom.IsEnabled = false;
                            ctlUltimateStatusDelivery.txtClientTo.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME;
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.FirmNumber = CurrentCompany.Firmnumber;
                            // The POA date comes from this screen's picker, so the drill-down uses
                            // the same date as the grid.
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.POADate = rdpStartDate.DateTime;
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.OpCriteria = 0;
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.CurrentFirm = 1;
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.FileName = DalvezoEnum.gbFinalRelSlip.ToString();
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.ReportType = DalvezoEnum.PDF.ToString();
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.PageSkipPerClient = 0;
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.EntireAccounts = 1;
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.ProductCode = string.Empty;
                            ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.FormType = FormTypeName.FrmMTMGrid;
                            // Runs only after all criteria fields are set, because it works from
                            // them; the tab is added afterwards.
                            ctlUltimateStatusDelivery.CallNetFinalDelivery();
                            base.AddTabItem(ctlUltimateStatusDelivery, "Ultimate Delivery Status");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keyboard versions of the double-click drill-downs. F9 opens the finance screen when
        /// NLEDBAL is not an empty string, and F8 opens delivery status when either released-stock
        /// value is non-empty. Nothing happens when no row is selected.
        /// </summary>
        private void grdRelRiskFact_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.F9))
            {
                var result = (ModelRelRiskFact)grdRelRiskFact.SelectedItem;
                if (result != null)
                {
                    if (!result.NLEDBAL.Equals(""))
                    {
                        // Uses the same finance-screen setup as the NLEDBAL double-click path.
                        MainReports.FinanceScreen frmFinance = new MainReports.FinanceScreen(true, null);
                        FinancialGridFilter objFinace = new FinancialGridFilter
                        {
                            OOWNCODE = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE,
                            FIBSACCT = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME,
                            StartDate = DateTime.Parse(CurrentCompany.FinStartdate),
                            EndDate = DateTime.Parse(CurrentCompany.FinEnddate),
                            IgnoreFirmNumber = 0,
                            AngleSelection = 0,
                            DataSessionID = 0,
                            strBackEnd = CurrentCompany.BackEnd,
                            strDbFalias = string.Empty,
                            strMain = string.Empty,
                            strSub = string.Empty,
                            ExchangeName = string.Empty,
                            BranchCode = string.Empty,
                            FirmCodes = CurrentCompany.Firmnumber,
                            IgnoreStartDate = 0,
                            IgnoreExchange = 1,
                            PerticularExchange = 0,
                            PerticularBranch = 0,
                            OnlyClient = 1,
                            SortingBy = "SortingBy"
                        };
                        frmFinance.objFilterOfGrid = objFinace;
                        frmFinance.dtRangeFrom.DateTime = DateTime.Parse(CurrentCompany.FinStartdate);
                        frmFinance.derMain.Visibility = Visibility.Collapsed;
                        frmFinance.dtpRangeFrom.IsReadOnly = true;
                        frmFinance.rdpRangeTo.Visibility = Visibility.Collapsed;
                        frmFinance.dtRangeTo.DateTime = DateTime.Parse(CurrentCompany.FinEnddate);
                        frmFinance.LayoutRoot.DataContext = objFinace;
                        frmFinance.dtpRangeFrom.Visibility = Visibility.Collapsed;
                        frmFinance.txtClientFrom.Visibility = Visibility.Visible;
                        frmFinance.txtClientFrom.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                        frmFinance.txtClientFrom.IsReadOnly = true;
                        frmFinance.FillGridData();
                        base.AddTabItem(frmFinance, "Gen Rel Stock");
                    }
                }
            }
            else if (e.Key.Equals(Key.F8))
            {
                var result = (ModelRelRiskFact)grdRelRiskFact.SelectedItem;
                if (result != null)
                {
                    // Either stock column having a value is enough to open delivery status.
                    if (!result.NBENRELSTOCKS.Equals("") || !result.NPOARELSTOCKS.Equals(""))
                    {
                        // Uses the same delivery-status setup as the double-click path, with the
                        // criteria built from the selected row.
                        UltimateDeliveryStatus ctlUltimateStatusDelivery = new UltimateDeliveryStatus(true);
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.OOWNCODE = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.FIBSACCT = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME;
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.BrCode = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CBRANCHCODE;
                        ctlUltimateStatusDelivery.cmdCriteria.SelectedIndex = 0;
                        ctlUltimateStatusDelivery.txtClientFrom.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTCODE;
                        ctlUltimateStatusDelivery.txtClientFrom.IsEnabled = false;
                        ctlUltimateStatusDelivery.txtClientTo.Text = ((ModelRelRiskFact)grdRelRiskFact.SelectedItem).CCLIENTNAME;
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.FirmNumber = CurrentCompany.Firmnumber;
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.POADate = rdpStartDate.DateTime;
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.OpCriteria = 0;
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.CurrentFirm = 1;
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.FileName = DalvezoEnum.gbFinalRelSlip.ToString();
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.ReportType = DalvezoEnum.PDF.ToString();
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.PageSkipPerClient = 0;
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.EntireAccounts = 1;
                        ctlUltimateStatusDelivery.objUltimateStatusDeliveryCriteria.FormType = FormTypeName.FrmMTMGrid;
                        ctlUltimateStatusDelivery.CallNetFinalDelivery();
                        base.AddTabItem(ctlUltimateStatusDelivery, "Ultimate Delivery Status");
                    }
                }
            }
        }

        /// <summary>
        /// Returns true to the action bar even when a running query makes this call skip.
        /// </summary>
        private bool ProcessQuery()
        {
            if (!IsServiceCalling)
            {
                QueryResult(DalvezoEnum.BRANCH_CODE.ToString());
            }
            return true;
        }

        private bool Export()
        {
            ExportData();
            return true;
        }

        private bool ShowInfo()
        {
            ShowShortInfo();
            return true;
        }
        #endregion
        #region "Events"
        /// <summary>
        /// The flag is cleared and the handler detached first, so each response is handled once and
        /// a new refresh is allowed. That holds even when the result is then rejected.
        /// </summary>
        void objService_getStockLimitDetailsCompleted(object sender, getStockLimitDetailsCompletedEventArgs e)
        {
            IsServiceCalling = false;
            objService.getStockLimitDetailsCompleted -= objService_getStockLimitDetailsCompleted;
            // Because of short-circuit evaluation, DeCompress runs only when ErrorHandle accepts
            // the response. Both must succeed before anything is bound.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.DeCompress(e.Result, out lstRelRiskFact, true))
            {
                string zipFilename = e.Result.ZipName;
                this.strFileName = e.tcXmlFileName;
                // A zip name whose first three characters match the F4 name is shown as a message.
                // The method then returns, leaving the grid and the export button as they were.
                if (zipFilename.Substring(0, 3) == DalvezoEnum.F4.ToString())
                {
                    ShowTimer = false;
                    MyMessageHelper.ShowMessage(zipFilename, null);
                    return;
                }
                else
                {
                    // This is the only place Export is enabled; later failures do not disable it
                    // again.
                    Common_Separate_Fields.EnableButton(ActionButtonType.ExportToExcel, true);
                    grdRelRiskFact.ItemsSource = lstRelRiskFact;
                }
            }
            else
                grdRelRiskFact.ItemsSource = null;
            ShowTimer = false;
        }
        #endregion

        /// <summary>
        /// Fixed title for this screen.
        /// </summary>
        public string GetTitle()
        {
            return "GenRelStock";
        }

        /// <summary>
        /// The date picker receives focus by default.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return rdpStartDate; }
        }

        /// <summary>
        /// Tears the control down by detaching handlers, aborting clients and nulling references.
        /// Any handler detach must happen before the field it uses is nulled.
        /// </summary>
        public void Dispose()
        {
            if (objService != null)
            {
                // The handler is detached before Abort, so a late completion cannot write to the
                // grid after it has been nulled.
                objService.getStockLimitDetailsCompleted -= objService_getStockLimitDetailsCompleted;
                objService.Abort();
                objService = null;
            }
            if (objOptionHistory != null)
            {
                objOptionHistory.Abort();
                objOptionHistory = null;
            }
            // Detaches Form_Keydown from KeyUp.
            this.KeyUp -= Form_Keydown;
            objSearchBox = null;
            strGroupData = strNotifyName = strFileName = strCriteria = strSortText = strClientNameField = strBranchField = strCategoryField = strAlertField = strReleaseField = null;
            lstVersion.Clear(); lstVersion = null;
            if (lstRelRiskFact != null)
            {
                lstRelRiskFact.Clear(); lstRelRiskFact = null;
            }
            rdpStartDate = null;
            // The grid and view handlers are removed while their references still exist; the
            // fields are nulled only afterwards.
            grdRelRiskFact.KeyUp -= grdRelRiskFact_KeyUp;
            grdRelRiskFact.Columns.Clear();
            grdRelRiskFact.ItemsSource = null;
            grdRelRiskFact = null;
            grvwRelRiskFact.RowDoubleClick -= grvwRelRiskFact_RowDoubleClick;
            grvwRelRiskFact = null;
            LayoutRoot.Children.Clear(); LayoutRoot = null;
            Common_Separate_Fields = null;
            objUltimateStatusDeliveryCriteria = null;
            Relstock = null;
            // Nulls four style entries by key, then clears the whole dictionary and removes it.
            this.Resources[DalvezoEnum.MessageStyle.ToString()] = this.Resources[DalvezoEnum.HeaderStyle.ToString()] = this.Resources[DalvezoEnum.MessageBoxStyle.ToString()] = this.Resources[DalvezoEnum.BackStage.ToString()] = null;
            this.Resources.Clear();
            this.Resources = null;
            docSearchSearchbox.Children.Clear(); docSearchSearchbox = null;
            MainLayout.Children.Clear(); MainLayout = null;
            this.DataContext = null;
            Content = null;
        }

        /// <summary>
        /// This screen provides no back-stage control.
        /// </summary>
        MyBackStage IBaseControl.GetBackStageControl()
        {
            return null;
        }

        /// <summary>
        /// This screen has no CRUD control, and IntializeCRUD below does nothing.
        /// </summary>
        Operations IBaseControl.GetCRUDControl()
        {
            return null;
        }

        void IBaseControl.IntializeCRUD()
        {
        }

        /// <summary>
        /// Returns default Excel column settings rather than settings built from this grid.
        /// </summary>
        object IBaseControl.GetExcelParameters()
        {
            return new ExcelColumnSettings();
        }
    }

}
