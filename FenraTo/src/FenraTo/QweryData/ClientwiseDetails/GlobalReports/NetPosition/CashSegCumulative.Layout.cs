/*
 * Builds this report screen's control tree in code and later tears it down. InitializeComponent
 * creates an outer vertical LayoutControl. It holds a filter group (exchange, book type,
 * settlement range, method, two check boxes, firm, product, three dates, a search button and an
 * account group), then a pager with a grid, then a text box and a progress bar. Each control's
 * events are wired to handlers in the other part of the class. Dispose reverses this: it clears
 * report state, detaches control and proxy handlers, aborts proxies and drops every control. It
 * dereferences controls without null checks, so it needs InitializeComponent first and fails if
 * called twice.
 */
#region USING DIRECTIVES
using System;
using System.Windows;
using AppControls;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using Model;
using DevExpress.Xpf.LayoutControl;
using FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition;

using Microsoft.Win32;
using FenraTo.QueryDataProxy;
using FenraTo.ReportDataProxy;
using DevExpress.Xpf.Grid.LookUp;
#endregion
namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    public partial class CashSegCumulative : BaseControl, IBaseControl
    {
        #region LAYOUT
        /// <summary>
        /// Outer root that becomes Content; it holds LayoutRoot, then ctxtOpt, then prgrBar1, in
        /// that visual order.
        /// </summary>
        internal LayoutControl LayoutRoot1;
        internal LayoutControl LayoutRoot;
        /// <summary>
        /// Vertical group holding the filter editors in the order InitializeComponent adds them,
        /// followed by the button and account groups.
        /// </summary>
        internal LayoutGroup lyoutgrp;
        internal ComboBoxEdit cbcExchange;
        internal ComboBoxEdit cbcBookType;
        internal SpinEdit spnSettlement;
        internal SpinEdit spnSettleTo;
        /// <summary>
        /// Wrapper items returned by AddLayoutItem are kept here so the surrounding LayoutItem can
        /// be reached apart from its editor; the other editors' wrappers are not stored.
        /// </summary>
        internal LayoutItem lytMethod;
        internal ComboBoxEdit cbcMethod;
        internal LayoutItem lytpickup;
        internal CheckEdit chkpickup;
        internal LayoutItem lytinclude;
        internal CheckEdit chkinclude;
        internal ComboBoxEdit cbcFirm;
        internal ComboBoxEdit cboProduct;
        internal LayoutItem lblDateFrom;
        internal DateEdit ddpFromDate;
        internal DateEdit ddpToDate;
        internal LayoutItem lblMktDate;
        internal DateEdit ddpMktDate;
        /// <summary>
        /// Holds only the search button.
        /// </summary>
        internal LayoutGroup layoutGroup7;
        internal MyButton butSearch;
        /// <summary>
        /// Holds the account code lookup, the code text box and the two account name text boxes.
        /// </summary>
        internal LayoutGroup layoutGroup6;
        internal LayoutItem labelAccCode;
        internal LookUpEdit leAccCode;
        internal TextEdit ctxtAccCode;
        internal LayoutItem layoutItem6;
        internal TextEdit txtAccName;
        internal TextEdit ctxtAccName;
        /// <summary>
        /// Vertical group with the pager above the grid.
        /// </summary>
        internal LayoutGroup layoutGroup4;
        internal ActionControl navCrud;
        internal GridControl grConCashSegCul;
        internal MyTableView grVwCashSegment;
        internal TextBox ctxtOpt;
        internal ProgressBarEdit prgrBar1;

        /// <summary>
        /// Children are added in display order, so moving an AddLayoutItem call moves that editor
        /// on screen. Each editor's handlers are attached before it is placed in its group.
        /// </summary>
        public void InitializeComponent()
        {
            this.Loaded += new RoutedEventHandler(BaseControl_Loaded);
            this.KeyUp += new System.Windows.Input.KeyEventHandler(Form_Keydown);

            LayoutRoot1 = new LayoutControl { Orientation = Orientation.Vertical };
            LayoutRoot = new LayoutControl { Orientation = Orientation.Vertical };
            lyoutgrp = new LayoutGroup { Orientation = Orientation.Vertical };

            cbcExchange = new ComboBoxEdit();
            cbcExchange.KeyDown += new System.Windows.Input.KeyEventHandler(ComboBoxKeyEvent);
            cbcExchange.PopupClosed += new ClosePopupEventHandler(cbcExchange_PopupClosed);
            AddLayoutItem(lyoutgrp, cbcExchange);

            cbcBookType = new ComboBoxEdit();
            cbcBookType.KeyDown += new System.Windows.Input.KeyEventHandler(cbcBookType_KeyDown);
            cbcBookType.PopupOpened += new RoutedEventHandler(cbcBookType_PopupOpened);
            AddLayoutItem(lyoutgrp, cbcBookType);

            spnSettlement = new SpinEdit();
            AddLayoutItem(lyoutgrp, spnSettlement);
            spnSettleTo = new SpinEdit();
            AddLayoutItem(lyoutgrp, spnSettleTo);

            cbcMethod = new ComboBoxEdit();
            cbcMethod.KeyDown += new System.Windows.Input.KeyEventHandler(ComboBoxKeyEvent);
            lytMethod = AddLayoutItem(lyoutgrp, cbcMethod);

            chkpickup = new CheckEdit();
            chkpickup.Checked += new RoutedEventHandler(chkpickup_Checked);
            chkpickup.Unchecked += new RoutedEventHandler(chkpickup_Checked);
            lytpickup = AddLayoutItem(lyoutgrp, chkpickup);

            chkinclude = new CheckEdit();
            chkinclude.Checked += new RoutedEventHandler(chkpickup_Checked);
            chkinclude.Unchecked += new RoutedEventHandler(chkpickup_Checked);
            lytinclude = AddLayoutItem(lyoutgrp, chkinclude);

            cbcFirm = new ComboBoxEdit();
            cbcFirm.SelectedIndexChanged += new RoutedEventHandler(cbcFirm_SelectedIndexChanged);
            cbcFirm.KeyDown += new System.Windows.Input.KeyEventHandler(ComboBoxKeyEvent);
            AddLayoutItem(lyoutgrp, cbcFirm);

            cboProduct = new ComboBoxEdit();
            cboProduct.KeyDown += new System.Windows.Input.KeyEventHandler(ComboBoxKeyEvent);
            AddLayoutItem(lyoutgrp, cboProduct);

            ddpFromDate = new DateEdit();
            ddpFromDate.EditValueChanged += new EditValueChangedEventHandler(ddpFromDate_EditValueChanged);
            lblDateFrom = AddLayoutItem(lyoutgrp, ddpFromDate);

            ddpToDate = new DateEdit();
            AddLayoutItem(lyoutgrp, ddpToDate);

            ddpMktDate = new DateEdit();
            ddpMktDate.EditValueChanged += new EditValueChangedEventHandler(ddpFromDate_EditValueChanged);
            lblMktDate = AddLayoutItem(lyoutgrp, ddpMktDate);

            layoutGroup7 = new LayoutGroup();
            butSearch = new MyButton();
            layoutGroup7.Children.Add(butSearch);
            lyoutgrp.Children.Add(layoutGroup7);

            layoutGroup6 = new LayoutGroup();
            leAccCode = new LookUpEdit();
            leAccCode.SelectedIndexChanged += new RoutedEventHandler(leAccCode_SelectedIndexChanged);
            labelAccCode = AddLayoutItem(layoutGroup6, leAccCode);
            ctxtAccCode = new TextEdit();
            ctxtAccCode.LostFocus += new RoutedEventHandler(ctxtAccCode_LostFocus);
            AddLayoutItem(layoutGroup6, ctxtAccCode);
            txtAccName = new TextEdit();
            layoutItem6 = AddLayoutItem(layoutGroup6, txtAccName);
            ctxtAccName = new TextEdit();
            AddLayoutItem(layoutGroup6, ctxtAccName);
            lyoutgrp.Children.Add(layoutGroup6);

            LayoutRoot.Children.Add(lyoutgrp);

            layoutGroup4 = new LayoutGroup { Orientation = Orientation.Vertical };
            navCrud = new ActionControl();
            navCrud.PagerIndexChanged += new ActionControl.PageIndexhandler(ActionControl_PagerIndexChanged);
            layoutGroup4.Children.Add(navCrud);
            grConCashSegCul = new GridControl();
            grVwCashSegment = new MyTableView();
            grVwCashSegment.RowDoubleClick += new RowDoubleClickEventHandler(grVwCashSegment_RowDoubleClick);
            grConCashSegCul.View = grVwCashSegment;
            layoutGroup4.Children.Add(grConCashSegCul);
            LayoutRoot.Children.Add(layoutGroup4);

            LayoutRoot1.Children.Add(LayoutRoot);
            ctxtOpt = new TextBox();
            LayoutRoot1.Children.Add(ctxtOpt);
            prgrBar1 = new ProgressBarEdit();
            LayoutRoot1.Children.Add(prgrBar1);

            this.Content = LayoutRoot1;
        }

        /// <summary>
        /// Wraps content in a new LayoutItem, appends it as the last child of the group and returns
        /// it; callers that do not need the wrapper ignore the result.
        /// </summary>
        private static LayoutItem AddLayoutItem(LayoutGroup group, UIElement content)
        {
            LayoutItem item = new LayoutItem { Content = content };
            group.Children.Add(item);
            return item;
        }
        #endregion
        #region METHODS
        /// <summary>
        /// Order matters here: plain fields and dialogs first, then event handlers while the
        /// controls still exist, then proxies, then the controls themselves. Handlers are removed
        /// with fresh delegate instances, which works because delegate removal matches on target
        /// and method rather than on the instance.
        /// </summary>
        public void Dispose()
        {
            strInnerQuery = null;
            ListFileName = null;
            CsvFileName = null;
            lcColumnSummary = null;
            lcColumnVisible = null;
            lcColumnWidth = null;
            lcDataType = null;
            lcFieldName = null;
            lcFieldHeader = null;
            tcBranchCode = null;
            tcPANNumber = null;
            PrintTitle = null;
            lcBooktypeSel = null;
            BookTypeName = null;
            BookTypeSelected = null;
            tcFoTransactiontype = null;
            tcProductfilter = null;
            tcFirmFilter = null;
            tcBookType = null;
            tcTransactiontype = null;
            tchavingfilter = null;
            tcExchangeCode = null;
            lcProductSel = null;
            SelectedText = null;
            tcSubstring = null;
            tcMainstring = null;
            tcScripFilter = null;
            if (_ClientFilter != null)
                _ClientFilter = null;
            if (OptionType != null)
                OptionType = null;
            _BookType = null;
            if (listProduct != null)
                listProduct = null;
            if (listFirmDetails != null)
                listFirmDetails = null;
            if (listClients != null)
                listClients = null;
            if (listNetFinalDel != null)
                listNetFinalDel = null;
            if (listTransFinalDel != null)
                listTransFinalDel = null;
            if (objClientListCriteria != null)
                objClientListCriteria = null;
            if (listParam != null)
                listParam = null;
            if (_objCashSegmentCriteria != null)
                _objCashSegmentCriteria = null;
            if (listAccountPerCode != null)
                listAccountPerCode = null;
            if (lcBookType != null)
                lcBookType = null;
            if (mList != null)
                mList = null;
            if (cbcExchSelectedItem != null)
                cbcExchSelectedItem = null;
            if (listPerCounter != null)
                listPerCounter = null;
            if (listDervBillBreakupSc != null)
                listDervBillBreakupSc = null;
            if (objNotPrfLossFilterCriteria != null)
                objNotPrfLossFilterCriteria = null;
            if (generateCol != null)
                generateCol = null;
            if (grdColumnGenerate != null)
                grdColumnGenerate = null;
            // The zoom window's grid is emptied before the reference is dropped, so its columns
            // and rows no longer hang off that window.
            if (_frmZoom != null)
            {
                _frmZoom.Unloaded -= new RoutedEventHandler(_frmZoom_Unloaded);
                _frmZoom.grConCashSegCul.Columns.Clear();
                _frmZoom.grConCashSegCul.ItemsSource = null;
                _frmZoom = null;
            }
            if ((dxNetPrint != null))
            {
                dxNetPrint.Content = null;
                dxNetPrint = null;
            }
            if ((usrPrintOption != null))
                usrPrintOption = null;
            // The browse form's grid is emptied the same way before release.
            if (frmNewBrowse != null)
            {
                frmNewBrowse.GridControl.Columns.Clear();
                frmNewBrowse.GridControl.ItemsSource = null;
                frmNewBrowse = null;
            }
            if (objClientPANForm != null)
            {
                objClientPANForm.OkClickEvent -= new EventHandler(objClientPANForm_OkClickEvent);
                objClientPANForm.CloseEvent -= new EventHandler(objClientPANForm_CloseEvent);
                objClientPANForm = null;
            }
            // Abort closes the client at once instead of waiting for a graceful close.
            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }
            // These removals must come before the control fields are set to null further down, or
            // each line would throw.
            ddpFromDate.EditValueChanged -= new EditValueChangedEventHandler(ddpFromDate_EditValueChanged);
            this.KeyDown -= new System.Windows.Input.KeyEventHandler(Form_Keydown);
            this.Loaded -= new System.Windows.RoutedEventHandler(BaseControl_Loaded);
            cbcBookType.PopupClosed -= new ClosePopupEventHandler(cbcBookType_PopupClosed);
            cbcBookType.KeyDown -= new System.Windows.Input.KeyEventHandler(cbcBookType_KeyDown);
            cbcBookType.PopupOpened -= new RoutedEventHandler(cbcBookType_PopupOpened);
            ctxtAccCode.LostFocus -= new RoutedEventHandler(ctxtAccCode_LostFocus);
            chkpickup.Checked -= new RoutedEventHandler(chkpickup_Checked);
            chkpickup.Unchecked -= new RoutedEventHandler(chkpickup_Checked);
            chkinclude.Checked -= new RoutedEventHandler(chkpickup_Checked);
            chkinclude.Unchecked -= new RoutedEventHandler(chkpickup_Checked);
            cbcExchange.PopupClosed -= new ClosePopupEventHandler(cbcExchange_PopupClosed);
            leAccCode.SelectedIndexChanged -= new RoutedEventHandler(leAccCode_SelectedIndexChanged);
            grVwCashSegment.RowDoubleClick -= grVwCashSegment_RowDoubleClick;
            cbcFirm.SelectedIndexChanged -= new RoutedEventHandler(cbcFirm_SelectedIndexChanged);
            cbcMethod.KeyDown -= new System.Windows.Input.KeyEventHandler(ComboBoxKeyEvent);

            // Completion handlers are detached before Abort, so a result arriving during or after
            // the abort does not call back into this torn-down control.
            if (_QueryDataProxy != null)
            {
                _QueryDataProxy.getCashSegClientListCompleted -= new EventHandler<getCashSegClientListCompletedEventArgs>(_QueryDataProxy_getCashSegClientListCompleted);
                _QueryDataProxy.getCashSegmentDetailsCompleted -= new EventHandler<FenraTo.QueryDataProxy.getCashSegmentDetailsCompletedEventArgs>(_QueryDataProxy_getCashSegmentDetailsCompleted);
                _QueryDataProxy.getCashPlustTransactionCompleted -= new EventHandler<getCashPlustTransactionCompletedEventArgs>(_QueryDataProxy_getCashPlustTransactionCompleted);
                _QueryDataProxy.getDerBillBreakupCompleted -= new EventHandler<getDerBillBreakupCompletedEventArgs>(_QueryDataProxy_getDerBillBreakupCompleted);
                _QueryDataProxy.GetSubBrokStatementAllClientsCompleted -= new EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs>(_QueryDataProxy_GetSubBrokStatementAllClientsCompleted);
                _QueryDataProxy.Abort();
                _QueryDataProxy = null;
            }
            if (_ReportDataProxy != null)
            {
                _ReportDataProxy.GetCashSegmentReportAllClientsCompleted -= new EventHandler<GetCashSegmentReportAllClientsCompletedEventArgs>(_ReportDataProxy_GetCashSegmentReportAllClientsCompleted);
                _ReportDataProxy.ExportNetPositionRptCompleted -= new EventHandler<ExportNetPositionRptCompletedEventArgs>(_ReportDataProxy_ExportNetPositionRptCompleted);
                _ReportDataProxy.getCashSegmentAllClientsCompleted -= new EventHandler<getCashSegmentAllClientsCompletedEventArgs>(_ReportDataProxy_getCashSegmentAllClientsCompleted);
                _ReportDataProxy.getDerBillBreakupAllClientsCompleted -= new EventHandler<getDerBillBreakupAllClientsCompletedEventArgs>(_ReportDataProxy_getDerBillBreakupAllClientsCompleted);
                _ReportDataProxy.Abort();
                _ReportDataProxy = null;
            }
            // The chained assignment evaluates right to left, setting every listed ItemsSource to
            // null in one statement.
            grConCashSegCul.ItemsSource = cbcExchange.ItemsSource = cbcBookType.ItemsSource = cboProduct.ItemsSource = cbcFirm.ItemsSource = leAccCode.ItemsSource = cbcMethod.ItemsSource = null;
            // Cleared and then released; this throws if the list is already null, for example on a
            // second Dispose.
            lstShortcutInfo.Clear();
            lstShortcutInfo = null;
            // Settlement range, book type, session and flag values all return to zero.
            lnSettlementfrom = 0; lnSettlementto = 0;
            tnBookType = 0;
            tnDataSessionId = 0;
            tnEntireExchange = 0;
            tnIgnoreexchange = 0;
            tnIgnoreExtra = 0;
            tnIgnoreFirmnumber = 0;
            tnMarkethistory = 0;
            // Children are cleared before the group is released so each child is detached from its
            // parent panel.
            lyoutgrp.Children.Clear();
            lyoutgrp = null;
            lytMethod = null; lytpickup = null; lytinclude = null; labelAccCode = null; layoutItem6 = null;
            spnSettlement = spnSettleTo = null;
            chkpickup = chkinclude = null;
            cboProduct = null; cbcFirm = cbcMethod = cbcBookType = cbcExchange = null;
            lblDateFrom = lblMktDate = null; ddpFromDate = ddpToDate = ddpMktDate = null;
            // These groups are still referenced after lyoutgrp was cleared, so their own children
            // can be cleared here before all three are nulled together.
            layoutGroup7.Children.Clear();
            layoutGroup6.Children.Clear();
            layoutGroup4.Children.Clear();
            layoutGroup4 = layoutGroup6 = layoutGroup7 = null;
            butSearch = null;
            leAccCode = null;
            txtAccName = ctxtAccName = ctxtAccCode = null; ctxtAccName = null;
            ctxtOpt = null;
            // navCrud is still reachable after layoutGroup4 was cleared because its field is
            // nulled only after this unsubscribe.
            navCrud.PagerIndexChanged -= new ActionControl.PageIndexhandler(ActionControl_PagerIndexChanged);
            navCrud = null;
            // Columns are removed while the grid field is still set; the view field is then
            // dropped separately.
            grConCashSegCul.Columns.Clear();
            grConCashSegCul = null;
            grVwCashSegment = null;
            prgrBar1 = null;
            Resources["BooleanToIntConverter]"] = null;
            Resources["StringToColorConverNotional]"] = null;
            Resources["OpnTypColumnTemplate1]"] = null;
            Resources["OpnTypColumnTemplate2]"] = null;
            Resources["OpnTypColumnTemplate3]"] = null;
            Resources["OpnTypColumnTemplate4]"] = null;
            Resources["OpnTypColumnTemplate5]"] = null;
            Resources["StringToColorConvertTxn]"] = null;
            Resources["TransactionTypeColumn]"] = null;
            // After the named entries are set to null, the whole dictionary is cleared and
            // released.
            this.Resources.Clear();
            this.Resources = null;
            // The roots go last, so every nested group has already been emptied; nulling
            // DataContext and Content then detaches the whole tree from this control.
            LayoutRoot1.Children.Clear();
            LayoutRoot1 = null;
            LayoutRoot.Children.Clear();
            LayoutRoot = null;
            DataContext = null;
            Content = null;
        }
        /// <summary>
        /// Returns null, so this screen provides no backstage control through IBaseControl.
        /// </summary>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }
        /// <summary>
        /// Returns null, so no CRUD operations control is supplied.
        /// </summary>
        public Operations GetCRUDControl()
        {
            return null;
        }
        /// <summary>
        /// Empty, so requesting CRUD setup does nothing on this screen.
        /// </summary>
        public void IntializeCRUD()
        {
        }
        /// <summary>
        /// Returns null, so no Excel export parameters are supplied.
        /// </summary>
        public object GetExcelParameters()
        {
            return null;
        }
        #endregion
    }
}
