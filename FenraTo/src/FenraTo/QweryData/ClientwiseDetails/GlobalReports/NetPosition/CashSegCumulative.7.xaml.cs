/*
 * Partial class code for a report screen that queries cash-segment and derivative bill data. It
 * shows the results either in its own grid or in a separate report frame grid. InitializeComponent
 * builds the whole control tree in code and wires its event handlers. GetTitle picks the window
 * title and, for most options, the grid's report code. The derivative bill-breakup completion
 * handler binds returned rows to one of the two grids. Dispose undoes all of this: it detaches
 * handlers, aborts the service proxies and nulls every field, so it is meant to run once, after
 * InitializeComponent.
 */
using AppControls;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FenraTo.Common;
using Model.Wrapper;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    public partial class CashSegCumulative : AppControls.BaseControl, IBaseControl
    {
        /// <summary>
        /// Detaches itself first, so it handles only one completed call; each later request has to
        /// subscribe it again. Removing it once more in Dispose is harmless, because removing a
        /// delegate that is not subscribed does nothing.
        /// </summary>
        void _QueryDataProxy_getDerBillBreakupCompleted(object sender, FenraTo.QueryDataProxy.getDerBillBreakupCompletedEventArgs e)
        {
            _QueryDataProxy.getDerBillBreakupCompleted -= _QueryDataProxy_getDerBillBreakupCompleted;
            ShowTimer = false;
            // Matters only when ErrorHandle fails: Decompress is then never called, so the list
            // stays empty instead of keeping an earlier result. When Decompress does run, its out
            // parameter replaces this list.
            listDervBillBreakupSc = new List<Model.NotionalProfitLossDerEntity>();
            // The account lookup is unlocked on every completion, whether the call failed or
            // succeeded.
            leAccCode.IsReadOnly = false;
            leAccCode.IsEnabled = true;
            // The && short-circuits, so the result is decompressed only after ErrorHandle accepts
            // e.Error; the other arguments are passed exactly as written.
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Decompress(e.Result, out listDervBillBreakupSc, false))
            {
                EnableControls(true);
                EnableReportButton(true);
                // With zero rows the buttons are still re-enabled, but neither grid is rebound, so
                // whatever it showed before stays visible.
                if (listDervBillBreakupSc.Count > 0)
                {
                    // UserState must be non-null here, because Equals is called on it. Only the
                    // exact text ALL_CLIENT sends rows to this control's own grid; any other state
                    // sends them to the report frame.
                    if (e.UserState.Equals("ALL_CLIENT"))
                    {
                        // Fills the view's header fields from the client criteria and the two date
                        // pickers. The dates are formatted day/month/four-digit year, so day 5 of
                        // month 3 gives text starting 05/03/.
                        grVwCashSegment.ClientCode = objClientListCriteria.OOWNCODE;
                        grVwCashSegment.ClientName = objClientListCriteria.FIBSACCT;
                        grVwCashSegment.RptStartDate = ddpFromDate.DateTime.ToString("dd/MM/yyyy");
                        grVwCashSegment.RptEndDate = ddpToDate.DateTime.ToString("dd/MM/yyyy");
                        grdCashSegment.ItemsSource = listDervBillBreakupSc;
                    }
                    else
                    {
                        IsSorting = false;
                        // The frame's buttons are enabled before its grid is bound and focused, so
                        // the user can act on the rows as soon as they appear.
                        objRptFrame.EnableButton(true);
                        objRptFrame.GridControl.ItemsSource = listDervBillBreakupSc;
                        IsSorting = false;
                        objRptFrame.GridControl.Focus();
                    }
                }
            }
        }

        #region IBaseControl Members

        /// <summary>
        /// Returns the title for the current OptionType and, for most options, writes the view's
        /// ReportCode as a side effect, so grVwCashSegment must already exist. CashSegment,
        /// ClosingReport and NetPositionRpt4SEBI leave ReportCode unchanged. An OptionType that
        /// matches no case returns an empty string.
        /// </summary>
        public string GetTitle()
        {
            string strTitle = string.Empty;
            switch (OptionType)
            {
                case MenuConstants.CashSegment:
                    // The AppResources.BriroRex flag chooses between two titles for the same
                    // option.
                    if (AppResources.BriroRex)
                        strTitle = "Net Position";
                    else
                        strTitle = "Client Trans-Report";
                    break;
                case MenuConstants.CashSegDues:
                    grVwCashSegment.ReportCode = "rptCashSegPosnDues";
                    strTitle = "Cash Segment Dues";
                    break;
                case MenuConstants.CashSegPosition:
                    grVwCashSegment.ReportCode = "rptCashSegmentPosition";
                    strTitle = "Cash Segment Position";
                    break;
                case MenuConstants.CashSegBills:
                    grVwCashSegment.ReportCode = "rptCashSegmentBills";
                    strTitle = "Cash Segment Posn & Bills";
                    break;
                case MenuConstants.ClosingReport:
                    strTitle = "Net Position";
                    break;
                case MenuConstants.ClosingReportSubBrokerwise:
                    grVwCashSegment.ReportCode = "rptClosingSubBrokerWise";
                    strTitle = "Net Position";
                    break;
                case MenuConstants.NetPositionRpt4SEBI:
                    strTitle = "Net Position";
                    break;
                case MenuConstants.DEReport:
                    grVwCashSegment.ReportCode = "rptCashPlusTrans";
                    strTitle = "CM - Cum. Transaction";
                    break;
                case MenuConstants.CashSegmentDetSubBroker:
                    grVwCashSegment.ReportCode = "rptCashSegmentSubBroker";
                    strTitle = "Client Trans-Report";
                    break;
                case MenuConstants.TUDecpSegPosition:
                    grVwCashSegment.ReportCode = "rptTradedScripUnitDecpCashSegPosition";
                    // These last three titles come from members of the class rather than from
                    // literals in this method.
                    strTitle = TUScripsUnitdecps;
                    break;
                case MenuConstants.FnOUnitwisePosition:
                    grVwCashSegment.ReportCode = "rptFnOScripWisePosition";
                    strTitle = FnO_Scrip_Position;
                    break;
                case MenuConstants.NSEConsolidatedTransaction:
                    grVwCashSegment.ReportCode = "rptConsolidatedClientTransaction";
                    strTitle = Client_NCM_Transaction;
                    break;
            }
            return strTitle;
        }

        /// <summary>
        /// Returns null, so this control names no default focus target to its host.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return null; }
        }

        /// <summary>
        /// Teardown that must follow InitializeComponent and run only once. Several members are
        /// used without null checks, including listNetPosition, lcMessage, the layout groups and
        /// actionControl, so a second call or a call before they are built throws a
        /// NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            // One chained assignment sets each of these fields to null, because each assignment
            // expression yields the null it stored.
            OptionType = _ClientFilter = tcScripFilter = strScripCode = strSelectedValue = SelectedText = lcProductSel = strExchangeSel = strFirmSel = strFromDate = strToDate = strSortOrder = strFilterType = strMarketType = BookTypeSelected = BookTypeName = lcBooktypeSel = strCostCalc = strReportType = strBookType = strExchange = strFirm = strMarket = strSegment = strClientCode = strClientName = System_PasswordText = System_PasswordBox = strPrintOptions = null;
            objNetPosFilterCriteria = null;
            objTransFilterCriteria = null;
            objCashPlusFilterCriteria = null;
            listClients = null;
            listNetFinalDel = null;
            listTransFinalDel = null;
            objClientListCriteria = null;
            objCSegFilterCriteria = null;
            objDetNetPosFilterCriteriaDer = null;
            objDetTransFilterCriteriaDer = null;
            listCashSegDetails = null;
            listCashPlusTransaction = null;
            listSubBrokerStatement = null;
            listCashSegClients = null;
            listDervBillBreakupSc = null;
            objNotPrfLossFilterCriteria = null;
            objScripFilterCriteria = null;
            objOperations = null;

            // The Unloaded handler is removed and the zoom grid's columns and rows are cleared
            // before the reference is dropped, so that view no longer points back at this control.
            if (objZoom != null)
            {
                objZoom.Unloaded -= new RoutedEventHandler(_frmZoom_Unloaded);
                objZoom.grdTableView.Columns.Clear();
                objZoom.grdTableView.ItemsSource = null;
                objZoom = null;
            }

            if (dxNetPrint != null)
            {
                dxNetPrint.Content = null;
                dxNetPrint = null;
            }

            if (ObjAdvanceFilter != null) { ObjAdvanceFilter = null; }
            // The report frame's grid is emptied of columns and rows before the frame reference is
            // released.
            if (objRptFrame != null) { objRptFrame.GridControl.Columns.Clear(); objRptFrame.GridControl.ItemsSource = null; objRptFrame = null; }

            // Both dialog handlers are removed so the PAN form keeps no delegate that targets this
            // control.
            if (objClientPANForm != null) { objClientPANForm.OkClickEvent -= new EventHandler(objClientPANForm_OkClickEvent); objClientPANForm.CloseEvent -= new EventHandler(objClientPANForm_CloseEvent); objClientPANForm = null; }

            #region Query Proxy Events
            if (_CommonDataProxy != null)
            {
                // This proxy has no handlers removed here; it is only aborted and released.
                _CommonDataProxy.Abort();
                _CommonDataProxy = null;
            }
            #endregion

            this.ddpFromDate.EditValueChanged -= new EditValueChangedEventHandler(ddpFromDate_EditValueChanged);
            this.KeyDown -= new System.Windows.Input.KeyEventHandler(Form_Keydown);
            this.Loaded -= new RoutedEventHandler(BaseControl_Loaded);

            this.cbcBookType.PopupClosed -= new ClosePopupEventHandler(cbcBookType_PopupClosed);
            this.cbcBookType.KeyDown -= new KeyEventHandler(cbcBookType_KeyDown);
            this.cbcBookType.PopupOpened -= new RoutedEventHandler(cbcBookType_PopupOpened);
            this.ctxtAccCode.LostFocus -= new RoutedEventHandler(ctxtAccCode_LostFocus);
            this.chkpickup.Checked -= new RoutedEventHandler(chkpickup_Checked);
            this.chkpickup.Unchecked -= new RoutedEventHandler(chkpickup_Checked);
            this.chkIncludeEquity.Checked -= new RoutedEventHandler(chkpickup_Checked);
            this.chkIncludeEquity.Unchecked -= new RoutedEventHandler(chkpickup_Checked);
            this.cbcExchange.PopupClosed -= new ClosePopupEventHandler(cbcExchange_PopupClosed);
            this.leAccCode.SelectedIndexChanged -= new RoutedEventHandler(leAccCode_SelectedIndexChanged);
            this.grVwCashSegment.RowDoubleClick -= new DevExpress.Xpf.Grid.RowDoubleClickEventHandler(grVwCashSegment_RowDoubleClick);
            this.cbcFirm.SelectedIndexChanged -= new RoutedEventHandler(cbcFirm_SelectedIndexChanged);
            this.cbcFilter.KeyDown -= new System.Windows.Input.KeyEventHandler(ComboBoxKeyEvent);
            this.cbcCostCalc.KeyDown -= new KeyEventHandler(cbcCostCalc_KeyDown);
            this.cbcSorting.KeyDown -= new KeyEventHandler(cbcSorting_KeyDown);

            // All five completion handlers are removed before Abort and the null, so the proxy's
            // events no longer reference this control.
            if (_QueryDataProxy != null)
            {
                _QueryDataProxy.getCashSegClientListCompleted -= new EventHandler<FenraTo.QueryDataProxy.getCashSegClientListCompletedEventArgs>(_QueryDataProxy_getCashSegClientListCompleted);
                _QueryDataProxy.getCashSegmentDetailsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getCashSegmentDetailsCompletedEventArgs>(_QueryDataProxy_getCashSegmentDetailsCompleted);
                _QueryDataProxy.getCashPlustTransactionCompleted -= new EventHandler<FenraTo.QueryDataProxy.getCashPlustTransactionCompletedEventArgs>(_QueryDataProxy_getCashPlustTransactionCompleted);
                _QueryDataProxy.getDerBillBreakupCompleted -= new EventHandler<FenraTo.QueryDataProxy.getDerBillBreakupCompletedEventArgs>(_QueryDataProxy_getDerBillBreakupCompleted);
                _QueryDataProxy.GetSubBrokStatementAllClientsCompleted -= new EventHandler<FenraTo.QueryDataProxy.GetSubBrokStatementAllClientsCompletedEventArgs>(_QueryDataProxy_GetSubBrokStatementAllClientsCompleted);
                _QueryDataProxy.Abort();
                _QueryDataProxy = null;
            }

            #region Report Data Proxy Events
            // The report proxy follows the same order: its four handlers are detached, then it is
            // aborted, then released.
            if (_ReportDataProxy != null)
            {
                _ReportDataProxy.GetCashSegmentReportAllClientsCompleted -= new EventHandler<FenraTo.ReportDataProxy.GetCashSegmentReportAllClientsCompletedEventArgs>(_ReportDataProxy_GetCashSegmentReportAllClientsCompleted);
                _ReportDataProxy.ExportNetPositionRptCompleted -= new EventHandler<FenraTo.ReportDataProxy.ExportNetPositionRptCompletedEventArgs>(_ReportDataProxy_ExportNetPositionRptCompleted);
                _ReportDataProxy.getCashSegmentAllClientsCompleted -= new EventHandler<FenraTo.ReportDataProxy.getCashSegmentAllClientsCompletedEventArgs>(_ReportDataProxy_getCashSegmentAllClientsCompleted);
                _ReportDataProxy.getDerBillBreakupAllClientsCompleted -= new EventHandler<FenraTo.ReportDataProxy.getDerBillBreakupAllClientsCompletedEventArgs>(_ReportDataProxy_getDerBillBreakupAllClientsCompleted);
                _ReportDataProxy.Abort();
                _ReportDataProxy = null;
            }
            #endregion

            // Items sources are cleared while the controls are still referenced. Moving these
            // lines below the field nulling further down would make them throw.
            this.grdCashSegment.ItemsSource = null;
            this.cbcExchange.ItemsSource = null;
            this.cbcBookType.ItemsSource = null;
            this.cbcMarket.ItemsSource = null;
            this.cbcFirm.ItemsSource = null;
            this.leAccCode.ItemsSource = null;
            this.cbcFilter.ItemsSource = null;

            // listNetPosition is cleared without a null check, so it must be non-null here. The
            // three lists after it are guarded instead.
            listNetPosition.Clear(); listNetPosition = null;
            if (listNetFinalCostPrice != null) { listNetFinalCostPrice.Clear(); } listNetFinalCostPrice = null;
            if (_listStaticOptions != null) { _listStaticOptions.Clear(); } _listStaticOptions = null;
            if (_listSMsgExchange != null) { _listSMsgExchange.Clear(); } _listSMsgExchange = null;

            // One chained assignment resets all nine counters, handles and indexes to zero.
            this.tnDataSessionId = this.tnBookType = this.tnEntireExchange = this.tnIgnoreexchange = intRowHandle = this.tnIgnoreFirmnumber = intPageIndex = intRecordCount = intSelectedIndex = 0;

            // The filter group's children are detached before the field is nulled, so the editors
            // are no longer parented to it.
            this.lcMessage.Children.Clear(); lcMessage = null;

            this.selectedDateControl = this.lytItemFirm = this.lytItemExchange = this.lytItemCaptionAccCode = this.lytItemBookType = null;
            this.speRangeFrom = this.speRangeTo = null;
            // Both check boxes are nulled together, but only when chkpickup is set;
            // chkIncludeEquity is not checked on its own.
            if (chkpickup != null) { chkpickup = chkIncludeEquity = null; }
            this.chkDetail = null;
            if (this.cbcCostCalc != null) { this.cbcCostCalc.ItemsSource = null; } this.cbcCostCalc = null;
            this.cbcExchange = this.cbcBookType = this.cbcFilter = this.cbcFirm = this.cbcMarket = null;
            this.lytItemToDate = this.lytItemFromDate = null;
            this.ddpToDate = this.ddpFromDate = this.ddpAsOnDate = null;
            // Clearing each group before nulling it detaches the child items that
            // InitializeComponent added.
            this.lytGroup1.Children.Clear(); this.lytGroup2.Children.Clear(); this.lytGroup3.Children.Clear();
            this.lytGroup3 = this.lytGroup2 = this.lytGroup1 = null;
            this.leAccCode = null;
            this.btnProceed = null;
            this.ctxtAccCode = this.ctxtAccName = this.ctxtPanNo = null;
            this.txtStatus = null;
            // The pager handler is removed while actionControl is still referenced, because the
            // next line drops it.
            this.actionControl.PagerIndexChanged -= new AppControls.ActionControl.PageIndexhandler(actionControl_PagerIndexChanged);
            this.actionControl = null;
            this.grdCashSegment.Columns.Clear(); this.grdCashSegment = null;
            this.grVwCashSegment = null; this.txtNetPrintOptions = null;

            // ToList copies the keys first, so the loop does not walk the live key collection
            // while it writes entries to null.
            foreach (object key in this.Resources.Keys.Cast<object>().ToList())
            {
                this.Resources[key] = null;
            }
            this.Resources.Clear(); this.Resources = null;

            this.lytControl1.Children.Clear(); this.lytControl1 = null;
            this.lytControl7.Children.Clear(); this.lytControl7 = null;

            // Clearing DataContext and Content last detaches the root layout that
            // InitializeComponent set as Content.
            this.DataContext = null;
            this.Content = null;

        }
        #endregion

        #region IBaseControl Members

        /// <summary>
        /// This screen supplies no backstage, CRUD or Excel parameters; these interface members
        /// return null or do nothing.
        /// </summary>
        public AppControls.MyBackStage GetBackStageControl()
        {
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

        #region Layout

        internal DevExpress.Xpf.LayoutControl.LayoutControl lytControl1;
        internal DevExpress.Xpf.LayoutControl.LayoutControl lytControl7;
        /// <summary>
        /// InitializeComponent adds fifteen filter editors and layout items to this group and
        /// places it beside lytGroup1 inside lytControl7.
        /// </summary>
        internal DevExpress.Xpf.LayoutControl.LayoutGroup lcMessage;
        internal DevExpress.Xpf.Editors.ComboBoxEdit cbcExchange;
        internal DevExpress.Xpf.Editors.ComboBoxEdit cbcBookType;
        internal DevExpress.Xpf.Editors.SpinEdit speRangeFrom;
        internal DevExpress.Xpf.Editors.SpinEdit speRangeTo;
        /// <summary>
        /// Wraps cbcFilter in InitializeComponent.
        /// </summary>
        internal DevExpress.Xpf.LayoutControl.LayoutItem selectedDateControl;
        internal DevExpress.Xpf.Editors.ComboBoxEdit cbcFilter;
        internal DevExpress.Xpf.LayoutControl.LayoutItem lytItemSorting;
        internal DevExpress.Xpf.Editors.ComboBoxEdit cbcSorting;
        /// <summary>
        /// Wraps chkpickup; lytItemExchange wraps chkIncludeEquity. Both check boxes share
        /// chkpickup_Checked for their Checked and Unchecked events.
        /// </summary>
        internal DevExpress.Xpf.LayoutControl.LayoutItem lytItemFirm;
        internal DevExpress.Xpf.Editors.CheckEdit chkpickup;
        internal DevExpress.Xpf.LayoutControl.LayoutItem lytItemExchange;
        internal DevExpress.Xpf.Editors.CheckEdit chkIncludeEquity;
        internal DevExpress.Xpf.Editors.ComboBoxEdit cbcFirm;
        internal DevExpress.Xpf.Editors.ComboBoxEdit cbcMarket;
        /// <summary>
        /// Wraps ddpFromDate, while lytItemFromDate wraps ddpAsOnDate. Both date editors raise
        /// ddpFromDate_EditValueChanged.
        /// </summary>
        internal DevExpress.Xpf.LayoutControl.LayoutItem lytItemToDate;
        internal DevExpress.Xpf.Editors.DateEdit ddpFromDate;
        internal DevExpress.Xpf.Editors.DateEdit ddpToDate;
        internal DevExpress.Xpf.LayoutControl.LayoutItem lytItemFromDate;
        internal DevExpress.Xpf.Editors.DateEdit ddpAsOnDate;
        internal DevExpress.Xpf.LayoutControl.LayoutItem lytItemDetail;
        internal DevExpress.Xpf.Editors.CheckEdit chkDetail;
        internal DevExpress.Xpf.LayoutControl.LayoutItem lytItemCostCalc;
        internal DevExpress.Xpf.Editors.ComboBoxEdit cbcCostCalc;
        internal DevExpress.Xpf.LayoutControl.LayoutGroup lytGroup1;
        internal AppControls.MyButton btnProceed;
        internal DevExpress.Xpf.LayoutControl.LayoutGroup lytGroup2;
        internal DevExpress.Xpf.LayoutControl.LayoutItem lytItemCaptionAccCode;
        /// <summary>
        /// The account lookup that the bill-breakup handler unlocks. Its selection changes go to
        /// leAccCode_SelectedIndexChanged.
        /// </summary>
        internal DevExpress.Xpf.Grid.LookUp.LookUpEdit leAccCode;
        internal DevExpress.Xpf.Editors.TextEdit ctxtAccCode;
        /// <summary>
        /// Wraps ctxtAccName in lytGroup2.
        /// </summary>
        internal DevExpress.Xpf.LayoutControl.LayoutItem lytItemBookType;
        internal DevExpress.Xpf.Editors.TextEdit ctxtAccName;
        internal DevExpress.Xpf.Editors.TextEdit ctxtPanNo;
        internal DevExpress.Xpf.LayoutControl.LayoutGroup lytGroup3;
        internal AppControls.ActionControl actionControl;
        internal DevExpress.Xpf.Grid.GridControl grdCashSegment;
        /// <summary>
        /// The view of grdCashSegment. GetTitle sets its ReportCode, and the ALL_CLIENT path fills
        /// its client and date header fields.
        /// </summary>
        internal AppControls.MyTableView grVwCashSegment;
        internal System.Windows.Controls.TextBox txtStatus;
        internal DevExpress.Xpf.Editors.ProgressBarEdit txtNetPrintOptions;

        /// <summary>
        /// Builds the tree in code. lytControl1 stacks three parts vertically: lytControl7, holding
        /// the filter group and the Proceed button; lytGroup2, holding the account lookup, code,
        /// name and PAN boxes; and lytGroup3, holding the pager, result grid, status box and
        /// progress bar. It also subscribes the handlers that Dispose later removes, and it must
        /// run before GetTitle or any completion handler touches these fields.
        /// </summary>
        public void InitializeComponent()
        {
            this.Loaded += new RoutedEventHandler(BaseControl_Loaded);
            this.KeyUp += new KeyEventHandler(Form_Keydown);

            lytControl1 = new DevExpress.Xpf.LayoutControl.LayoutControl { Orientation = Orientation.Vertical };
            lytControl7 = new DevExpress.Xpf.LayoutControl.LayoutControl { Orientation = Orientation.Horizontal };
            lcMessage = new DevExpress.Xpf.LayoutControl.LayoutGroup { Orientation = Orientation.Vertical };

            cbcExchange = new DevExpress.Xpf.Editors.ComboBoxEdit();
            cbcExchange.KeyDown += new KeyEventHandler(ComboBoxKeyEvent);
            cbcExchange.PopupClosed += new ClosePopupEventHandler(cbcExchange_PopupClosed);

            cbcBookType = new DevExpress.Xpf.Editors.ComboBoxEdit();
            cbcBookType.KeyDown += new KeyEventHandler(cbcBookType_KeyDown);
            cbcBookType.PopupOpened += new RoutedEventHandler(cbcBookType_PopupOpened);

            speRangeFrom = new DevExpress.Xpf.Editors.SpinEdit();
            speRangeTo = new DevExpress.Xpf.Editors.SpinEdit();

            cbcFilter = new DevExpress.Xpf.Editors.ComboBoxEdit();
            cbcFilter.KeyDown += new KeyEventHandler(ComboBoxKeyEvent);
            selectedDateControl = new DevExpress.Xpf.LayoutControl.LayoutItem { Content = cbcFilter };

            cbcSorting = new DevExpress.Xpf.Editors.ComboBoxEdit();
            cbcSorting.KeyDown += new KeyEventHandler(cbcSorting_KeyDown);
            lytItemSorting = new DevExpress.Xpf.LayoutControl.LayoutItem { Content = cbcSorting };

            chkpickup = new DevExpress.Xpf.Editors.CheckEdit();
            chkpickup.Checked += new RoutedEventHandler(chkpickup_Checked);
            chkpickup.Unchecked += new RoutedEventHandler(chkpickup_Checked);
            lytItemFirm = new DevExpress.Xpf.LayoutControl.LayoutItem { Content = chkpickup };

            chkIncludeEquity = new DevExpress.Xpf.Editors.CheckEdit();
            chkIncludeEquity.Checked += new RoutedEventHandler(chkpickup_Checked);
            chkIncludeEquity.Unchecked += new RoutedEventHandler(chkpickup_Checked);
            lytItemExchange = new DevExpress.Xpf.LayoutControl.LayoutItem { Content = chkIncludeEquity };

            cbcFirm = new DevExpress.Xpf.Editors.ComboBoxEdit();
            cbcFirm.SelectedIndexChanged += new RoutedEventHandler(cbcFirm_SelectedIndexChanged);
            cbcFirm.KeyDown += new KeyEventHandler(ComboBoxKeyEvent);

            cbcMarket = new DevExpress.Xpf.Editors.ComboBoxEdit();
            cbcMarket.KeyDown += new KeyEventHandler(ComboBoxKeyEvent);

            ddpFromDate = new DevExpress.Xpf.Editors.DateEdit();
            ddpFromDate.EditValueChanged += new EditValueChangedEventHandler(ddpFromDate_EditValueChanged);
            lytItemToDate = new DevExpress.Xpf.LayoutControl.LayoutItem { Content = ddpFromDate };

            ddpToDate = new DevExpress.Xpf.Editors.DateEdit();

            ddpAsOnDate = new DevExpress.Xpf.Editors.DateEdit();
            ddpAsOnDate.EditValueChanged += new EditValueChangedEventHandler(ddpFromDate_EditValueChanged);
            lytItemFromDate = new DevExpress.Xpf.LayoutControl.LayoutItem { Content = ddpAsOnDate };

            chkDetail = new DevExpress.Xpf.Editors.CheckEdit();
            lytItemDetail = new DevExpress.Xpf.LayoutControl.LayoutItem { Content = chkDetail };

            cbcCostCalc = new DevExpress.Xpf.Editors.ComboBoxEdit();
            cbcCostCalc.KeyDown += new KeyEventHandler(cbcCostCalc_KeyDown);
            lytItemCostCalc = new DevExpress.Xpf.LayoutControl.LayoutItem { Content = cbcCostCalc };

            lcMessage.Children.Add(cbcExchange);
            lcMessage.Children.Add(cbcBookType);
            lcMessage.Children.Add(speRangeFrom);
            lcMessage.Children.Add(speRangeTo);
            lcMessage.Children.Add(selectedDateControl);
            lcMessage.Children.Add(lytItemSorting);
            lcMessage.Children.Add(lytItemFirm);
            lcMessage.Children.Add(lytItemExchange);
            lcMessage.Children.Add(cbcFirm);
            lcMessage.Children.Add(cbcMarket);
            lcMessage.Children.Add(lytItemToDate);
            lcMessage.Children.Add(ddpToDate);
            lcMessage.Children.Add(lytItemFromDate);
            lcMessage.Children.Add(lytItemDetail);
            lcMessage.Children.Add(lytItemCostCalc);

            lytGroup1 = new DevExpress.Xpf.LayoutControl.LayoutGroup { Orientation = Orientation.Vertical };
            btnProceed = new AppControls.MyButton { Content = "Proceed" };
            lytGroup1.Children.Add(btnProceed);

            lytControl7.Children.Add(lcMessage);
            lytControl7.Children.Add(lytGroup1);

            lytGroup2 = new DevExpress.Xpf.LayoutControl.LayoutGroup { Orientation = Orientation.Horizontal };

            leAccCode = new DevExpress.Xpf.Grid.LookUp.LookUpEdit();
            leAccCode.SelectedIndexChanged += new RoutedEventHandler(leAccCode_SelectedIndexChanged);
            lytItemCaptionAccCode = new DevExpress.Xpf.LayoutControl.LayoutItem { Content = leAccCode };

            ctxtAccCode = new DevExpress.Xpf.Editors.TextEdit();
            ctxtAccCode.LostFocus += new RoutedEventHandler(ctxtAccCode_LostFocus);

            ctxtAccName = new DevExpress.Xpf.Editors.TextEdit();
            lytItemBookType = new DevExpress.Xpf.LayoutControl.LayoutItem { Content = ctxtAccName };

            ctxtPanNo = new DevExpress.Xpf.Editors.TextEdit();

            lytGroup2.Children.Add(lytItemCaptionAccCode);
            lytGroup2.Children.Add(ctxtAccCode);
            lytGroup2.Children.Add(lytItemBookType);
            lytGroup2.Children.Add(ctxtPanNo);

            lytGroup3 = new DevExpress.Xpf.LayoutControl.LayoutGroup { Orientation = Orientation.Vertical };

            actionControl = new AppControls.ActionControl();
            actionControl.PagerIndexChanged += new AppControls.ActionControl.PageIndexhandler(actionControl_PagerIndexChanged);

            grVwCashSegment = new AppControls.MyTableView();
            grVwCashSegment.RowDoubleClick += new DevExpress.Xpf.Grid.RowDoubleClickEventHandler(grVwCashSegment_RowDoubleClick);
            grdCashSegment = new DevExpress.Xpf.Grid.GridControl();
            grdCashSegment.View = grVwCashSegment;

            txtStatus = new System.Windows.Controls.TextBox();
            txtNetPrintOptions = new DevExpress.Xpf.Editors.ProgressBarEdit();

            lytGroup3.Children.Add(actionControl);
            lytGroup3.Children.Add(grdCashSegment);
            lytGroup3.Children.Add(txtStatus);
            lytGroup3.Children.Add(txtNetPrintOptions);

            lytControl1.Children.Add(lytControl7);
            lytControl1.Children.Add(lytGroup2);
            lytControl1.Children.Add(lytGroup3);

            this.Content = lytControl1;
        }

        #endregion

    }


}
