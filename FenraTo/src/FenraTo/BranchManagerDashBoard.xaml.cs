/*
 * Shows one dashboard tab whose fixed DashboardType picks its header, visible controls, target
 * grid and the row type of the unpacked service reply. Submit clicks, mouse clicks and timer ticks
 * all lead to MethodCallOperation, either at once or after a LiveMarginReport.UserDetails
 * OkComplete event when a CurrentUser credential is blank. MethodCallOperation sends an
 * asynchronous getDashBoardRecord call. The completion handler unpacks and binds the reply, stamps
 * the update time and, with auto refresh checked, restarts the timer with one tick handler
 * attached. Column visibility, size, order, header and mask come from GridColumnAttribute on the
 * row type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using FenraTo.LiveMarginReportProxy;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using AppControls;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using System.Globalization;
using Model;
namespace FenraTo
{
    /// <summary>
    /// Interaction logic for BranchManagerDashBoard.xaml
    /// </summary>
    public partial class BranchManagerDashBoard : BaseControl,IBaseControl
    {
        /// <summary>
        /// Client for the latest request. It is recreated per fetch, and Dispose detaches and
        /// aborts it.
        /// </summary>
        LiveMarginReportServiceClient mProxy = null;
        /// <summary>
        /// Rows last received for the BranchManagerDashBoard type, or the empty list bound on the
        /// grid's first load.
        /// </summary>
        List<BranchManagerDashBoardEntity> mListOdinEntity = null;
        /// <summary>
        /// Rows last received for CommodityReports, bound to gridDashBoard.
        /// </summary>
        List<CommodityDashboard> mListCommodityDashboard = null;
        /// <summary>
        /// Rows last received for MarginFallReports, bound to gridDashBoardMarginFall instead of
        /// gridDashBoard.
        /// </summary>
        List<MarginFallDashboard> mListMarginFall = null;
        ComboBoxSource mTradedInThePastFiveSeconds = new ComboBoxSource();
        /// <summary>
        /// Windows Forms timer for auto refresh. It is null until the auto-refresh checkbox is
        /// first checked, and a new one is built on each check.
        /// </summary>
        Timer timer = null;
        /// <summary>
        /// Set only by the typed constructor; with the parameterless constructor it keeps the
        /// enum's default value.
        /// </summary>
        DashboardType _dashboardType;
        /// <summary>
        /// Label showing the last update time. It is assigned in lblTimer_Loaded, so it may be
        /// null, and writers test it first.
        /// </summary>
        public LayoutItem mLayoutItem = null;
        /// <summary>
        /// Wires the submit button only: the grid's Loaded handler and IntializeDashboardView are
        /// not applied here.
        /// </summary>
        public BranchManagerDashBoard()
        {
            InitializeComponent();
            _MyButtonControl = btnSubmit;
            // The button function always returns true after starting getUserDetails, regardless of
            // the fetch's later result.
            btnSubmit.myButtonFunc = () => { this.getUserDetails(); return true; };
        }

        public BranchManagerDashBoard(DashboardType dashboardType)
        {
            // Sets TabHeader before InitializeComponent. RMUserReports and unlisted types keep
            // whatever TabHeader already holds.
            switch (dashboardType)
            {
                case DashboardType.BranchManagerDashBoard:
                    TabHeader = "Branch Reports";
                    break;
                case DashboardType.CommodityReports:
                    TabHeader = "Commodity Reports";
                    break;
                case DashboardType.MarginFallReports:
                    TabHeader = "Margin Fall Reports";
                    break;
                case DashboardType.RMUserReports:

                    break;
                default:
                    break;
            }
            InitializeComponent();
            // Assigned before IntializeDashboardView and before gridDashBoard loads, both of which
            // depend on it.
            _dashboardType = dashboardType;
            _MyButtonControl = btnSubmit;
            btnSubmit.myButtonFunc = () => { this.getUserDetails(); return true; };
            // The Loaded handler binds the empty list and removes itself, so it acts once.
            gridDashBoard.Loaded += new RoutedEventHandler(gridDashBoard_Loaded);
            IntializeDashboardView();
        }

        /// <summary>
        /// Alters the declared layout only for MarginFallReports. It collapses the client code
        /// group and the main grid, shows the margin fall group plus the traded-in combo, users
        /// toggle and timer controls, and stretches the layout to fill the tab.
        /// </summary>
        private void IntializeDashboardView()
        {
            if (_dashboardType == DashboardType.MarginFallReports)
            {
                lytclientCodegrp.Visibility = System.Windows.Visibility.Collapsed;
                lytLabelTradedInthePastFiveSeconds.Visibility = System.Windows.Visibility.Visible;
                lytLabelToggleUsers.Visibility = System.Windows.Visibility.Visible;
                lytlblUsers.Visibility = System.Windows.Visibility.Visible;
                lytlblTimer.Visibility = System.Windows.Visibility.Visible;
                gridDashBoard.Visibility = System.Windows.Visibility.Collapsed;
                lytMarginFallGroup.Visibility = System.Windows.Visibility.Visible;
                mainlayout.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                mainlayout.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                lytGroup.Header = "";
            }
        }

        /// <summary>
        /// Shared fetch path for the button and timer ticks. Any null, empty or whitespace
        /// CurrentUser value creates a UserDetails object and defers the request to its OkComplete
        /// event. Only exceptions thrown synchronously here are caught and shown; the asynchronous
        /// reply is handled in the completion handler.
        /// </summary>
        private void getUserDetails()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) || string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) || string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
                {
                    LiveMarginReport.UserDetails objUserDetails = new LiveMarginReport.UserDetails();
                    objUserDetails.OkComplete += new EventHandler(UserDetails_OkComplete);
                }
                else
                {
                    MethodCallOperation();
                }
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Binds an empty List&lt;T&gt; of the row type before data exists, so
        /// gridDashBoard_ColumnsPopulated can still read T. MarginFallReports and unlisted types
        /// bind nothing.
        /// </summary>
        private void GenerateEmptyData()
        {
            switch (_dashboardType)
            {
                case DashboardType.BranchManagerDashBoard:
                    gridDashBoard.ItemsSource = this.mListOdinEntity = new List<BranchManagerDashBoardEntity>();
                    break;
                case DashboardType.CommodityReports:
                    gridDashBoard.ItemsSource = this.mListCommodityDashboard = new List<Model.CommodityDashboard>();
                    break;
            }
        }

        private void MethodCallOperation()
        {
            BriroRex.MySettings.Audit(this, null);
            // Set here and cleared in the completion handler on both success and error.
            this.ShowTimer = true;
            var DataId = cmbTradedInthePastFiveSeconds.ItemsSource as ComboBoxSource;
            var edit = cmbTradedInthePastFiveSeconds.Text;
            string listtemp = string.Empty;
            string temp = string.Empty;
            // MarginFallReports sends one flag per ComboBoxSource item, in source order: "1" when
            // the combo text contains that item's DisplayMember, else "0". With items X, Y, Z and
            // text "Y", the loop builds "0,1,0," and the Substring drops the trailing comma to
            // give "0,1,0". Matching is by substring, and the source must be a non-empty
            // ComboBoxSource. Other types send an empty string.
            if (_dashboardType == DashboardType.MarginFallReports)
            {
                foreach (ComboBoxData checkeditem in DataId)
                {
                    if (cmbTradedInthePastFiveSeconds.Text.Contains(checkeditem.DisplayMember))
                        listtemp += "1,";
                    else
                        listtemp += "0,";
                }
                temp = listtemp.Substring(0, listtemp.Length - 1);
            }
            // Each call gets a new client, with the handler attached before the request starts.
            // The handler detaches itself from whichever client raised it.
            this.mProxy = ServiceFactory.CreateLiveMarginReportClient();
            this.mProxy.getDashBoardRecordCompleted += new EventHandler<getDashBoardRecordCompletedEventArgs>(_Proxy_getDashBoardRecordCompleted);
            // A null EditValue converts to false, so an untouched checkbox sends false.
            this.mProxy.getDashBoardRecordAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString, Convert.ToBoolean(chkShowadditionalCommodityDetails.EditValue), this._dashboardType, temp, Convert.ToBoolean(chkUsers.EditValue));
        }

        /// <summary>
        /// Mirrors getUserDetails with the test inverted, but without its try/catch.
        /// </summary>
        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) && !string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) && !string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
            {
                MethodCallOperation();
            }
            else
            {
                LiveMarginReport.UserDetails objUserDetails = new LiveMarginReport.UserDetails();
                objUserDetails.OkComplete += new EventHandler(UserDetails_OkComplete);
            }
        }

        /// <summary>
        /// Runs once the credentials step reports completion and sends the request without checking
        /// CurrentUser again.
        /// </summary>
        void UserDetails_OkComplete(object sender, EventArgs e)
        {
            MethodCallOperation();
        }

        /// <summary>
        /// Opens a ClientSnapShot tab named "Client Summary-" plus the row's client code, unless a
        /// tab with that name is already open. MarginFallReports passes the outer test even when
        /// gridDashBoard has no current item, because its rows live in gridDashBoardMarginFall;
        /// that item is then null-checked before use.
        /// </summary>
        private void dgvDashBoard_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (gridDashBoard.CurrentItem != null || _dashboardType == DashboardType.MarginFallReports)
                if (_dashboardType == DashboardType.BranchManagerDashBoard)
                {
                    BranchManagerDashBoardEntity objDashBoardEntity = gridDashBoard.CurrentItem as BranchManagerDashBoardEntity;
                    if (!this.ContainsTab("Client Summary-" + objDashBoardEntity.CCLIENTCODE))
                        this.AddTabItem(new LiveMarginReport.ClientSnapShot(objDashBoardEntity.CCLIENTCODE), "Client Summary-" + objDashBoardEntity.CCLIENTCODE);
                }
                else if (_dashboardType == DashboardType.CommodityReports)
                {
                    CommodityDashboard objCommodityDetails = gridDashBoard.CurrentItem as CommodityDashboard;
                    if (!this.ContainsTab("Client Summary-" + objCommodityDetails.CCLIENTCODE))
                    {
                        var rt = this.AddTabItem(new LiveMarginReport.ClientSnapShot(objCommodityDetails.CCLIENTCODE), "Client Summary-" + objCommodityDetails.CCLIENTCODE);
                    }
                }
                else if (_dashboardType == DashboardType.MarginFallReports)
                {
                    MarginFallDashboard objMarginFallDashboard = this.gridDashBoardMarginFall.CurrentItem as MarginFallDashboard;
                    if (objMarginFallDashboard != null && !this.ContainsTab("Client Summary-" + objMarginFallDashboard.CCLIENTCODE))
                        this.AddTabItem(new LiveMarginReport.ClientSnapShot(objMarginFallDashboard.CCLIENTCODE), "Client Summary-" + objMarginFallDashboard.CCLIENTCODE);
                }
        }

        /// <summary>
        /// Unsubscribes first, so the empty list is bound only on the grid's first load.
        /// </summary>
        void gridDashBoard_Loaded(object sender, RoutedEventArgs e)
        {
            gridDashBoard.Loaded -= new RoutedEventHandler(gridDashBoard_Loaded);
            GenerateEmptyData();
        }

        /// <summary>
        /// Detaches itself from the sending client, so it handles one reply per request. The timer
        /// stops and the accordion collapses on every outcome, and a service error is reported
        /// without touching the grids.
        /// </summary>
        void _Proxy_getDashBoardRecordCompleted(object sender, getDashBoardRecordCompletedEventArgs e)
        {
            ((LiveMarginReportServiceClient)sender).getDashBoardRecordCompleted -= new EventHandler<getDashBoardRecordCompletedEventArgs>(_Proxy_getDashBoardRecordCompleted);
            this.ShowTimer = false;
            if (timer != null)
                timer.Stop();
            this.accordionView.IsExpanded = false;
            if (e.Error != null)
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            else
            {
                if (_dashboardType == DashboardType.BranchManagerDashBoard)
                {
                    // DeCompressor.Execute fills the field for this type from the reply bytes. The
                    // grid is rebound only when both DeCompressor calls return true, so a failed
                    // unpack leaves the old rows visible.
                    if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<BranchManagerDashBoardEntity>>(e.Result, out mListOdinEntity, true))
                        gridDashBoard.ItemsSource = this.mListOdinEntity;
                }
                else if (_dashboardType == DashboardType.CommodityReports)
                {
                    if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<Model.CommodityDashboard>>(e.Result, out mListCommodityDashboard, true))
                        gridDashBoard.ItemsSource = mListCommodityDashboard;
                }
                else if (_dashboardType == DashboardType.MarginFallReports)
                {
                    if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<MarginFallDashboard>>(e.Result, out mListMarginFall, true))
                        gridDashBoardMarginFall.ItemsSource = this.mListMarginFall;
                    // Every margin fall reply stamps the time in invariant 24-hour form, e.g.
                    // "LastUpdated at 09:30:00".
                    if (mLayoutItem != null)
                        mLayoutItem.Label = string.Format("LastUpdated at {0}", System.DateTime.Now.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo));
                }
                // With auto refresh checked, the tick handler is detached and reattached so
                // exactly one remains, and the timer restarts for a full interval. Since
                // timer_Tick unsubscribes itself and this handler stops the timer, ticks start no
                // further request before this reply arrives. If timer is null, nothing restarts.
                if (Convert.ToBoolean(chkAutoRefresh.IsChecked))
                {
                    if (mLayoutItem != null)
                        mLayoutItem.Label = string.Format("LastUpdated at {0}", System.DateTime.Now.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo));
                    if (timer != null)
                    {
                        timer.Tick -= new EventHandler(timer_Tick);
                        timer.Tick += new EventHandler(timer_Tick);
                        timer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Stops and disposes the timer, and detaches and aborts the client, so no later tick or
        /// reply reaches this control. Grid and view handlers are removed before their fields are
        /// nulled, then lists, layout, data context and content are dropped. Members that use these
        /// fields afterwards find them null.
        /// </summary>
        public void Dispose()
        {
            if (timer != null)
            {
                timer.Tick -= new EventHandler(timer_Tick);
                timer.Stop();
                timer.Dispose();
                timer = null;
            }
            if (mProxy != null)
            {
                mProxy.getDashBoardRecordCompleted -= new EventHandler<getDashBoardRecordCompletedEventArgs>(_Proxy_getDashBoardRecordCompleted);
                this.mProxy.Abort();
                this.mProxy = null;
            }
            this.mListOdinEntity = null;
            this.mListCommodityDashboard = null;
            this.accordionView.DataContext = null;
            this.accordionView = null;
            this.lytGroup.Children.Clear();
            this.lytGroup = null;
            this.lytclientCodegrp = null;
            this.chkShowadditionalCommodityDetails = null;
            this.btnSubmit = null;
            this.gridView1.RowDoubleClick -= new RowDoubleClickEventHandler(dgvDashBoard_RowDoubleClick);
            this.gridView1 = null;
            this.gridDashBoard.Loaded -= new RoutedEventHandler(gridDashBoard_Loaded);
            this.gridDashBoard.ColumnsPopulated -= new System.Windows.RoutedEventHandler(gridDashBoard_ColumnsPopulated);
            this.gridDashBoard.Columns.Clear();
            this.gridDashBoard.ItemsSource = null;
            this.gridDashBoard = null;
            this.mainlayout.DataContext = null;
            this.mainlayout = null;
            this.DataContext = null;
            this.Content = null;
        }

        /// <summary>
        /// Gives the title for the type and, as a side effect, sets gridView1.ReportCode for each
        /// listed type except MarginFallReports. Unlisted types return an empty title and leave
        /// ReportCode as it was.
        /// </summary>
        public string GetTitle()
        {
            switch (_dashboardType)
            {
                case DashboardType.BranchManagerDashBoard:
                    this.gridView1.ReportCode = "MRF_REP_BRANCH_MANAGER_DASHBOARD";
                    return "Branch Reports";
                case DashboardType.RMUserReports:
                    this.gridView1.ReportCode = "MRF_REP_RM_USER_DASHBOARD";
                    return "RM User Reports";
                case DashboardType.CommodityReports:
                    this.gridView1.ReportCode = "MRF_REP_COMMODITY_WISE_MARGIN";
                    return "Commodity Reports";
                case DashboardType.ClientReports:
                    this.gridView1.ReportCode = "MRF_REP_CLIENT_DASHBOARD";
                    return "Client Reports";
                case DashboardType.ExposureReports:
                    this.gridView1.ReportCode = "MRF_REP_EXPOSURE_DASHBOARD";
                    return "Exposure Reports";
                case DashboardType.MarginFallReports:
                    return "Margin Fall Reports";

            }
            return string.Empty;
        }

        /// <summary>
        /// The IBaseControl members below provide nothing for this dashboard: each getter returns
        /// null and IntializeCRUD is empty.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return null; }
        }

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


        /// <summary>
        /// Applies GridColumnAttribute values from the row type to the generated columns. The row
        /// type is the first generic argument of the bound list, e.g.
        /// List&lt;MarginFallDashboard&gt; yields MarginFallDashboard. When the source is not an
        /// IList or not generic, the columns stay as generated.
        /// </summary>
        private void gridDashBoard_ColumnsPopulated(object sender, RoutedEventArgs e)
        {
            var grdControl = (GridControl)sender;
            Type t = null;
            var list = grdControl.ItemsSource as IList;
            if (list != null)
            {
                t = list.GetType();
                if (t.IsGenericType)
                {
                    var types = t.GetGenericArguments();
                    t = types.First();
                }
                else
                    return;
            }
            else
                return;

            foreach (var item in grdControl.Columns)
            {
                // A column with no public property of that name on the row type is not changed.
                var prop = t.GetProperty(item.FieldName);
                if (prop != null)
                {
                    var gridAttr = prop.GetCustomAttributes(typeof(GridColumnAttribute), false).SingleOrDefault() as GridColumnAttribute;
                    if (gridAttr != null)
                    {
                        item.Visible = gridAttr.Visible;
                        // Width and Order count only when greater than 0, and Header only when
                        // non-null, so unset attribute values keep the grid's own values.
                        item.Width = gridAttr.Width > 0 ? gridAttr.Width : item.Width;
                        item.VisibleIndex = gridAttr.Order > 0 ? gridAttr.Order : item.VisibleIndex;
                        item.Header = gridAttr.Header ?? item.Header;
                        if (gridAttr.EnableMask)
                        {
                            // EnableMask is ignored for DateTime properties; continue leaves their
                            // editor in place.
                            if (t.GetProperty(item.FieldName).PropertyType == typeof(System.DateTime))
                                continue;
                            item.EditSettings = new TextEditSettings()
                            {
                                Mask = gridAttr.Mask,
                                MaskType = (DevExpress.Xpf.Editors.MaskType)gridAttr.MaskKind,
                                MaskUseAsDisplayFormat = gridAttr.MaskUseAsDisplayFormat
                            };
                        }
                    }
                    else
                    {
                        // Columns without the attribute: a bool column is visible only when the
                        // MyTableView shows its selection box.
                        if (item.FieldType == typeof(bool))
                        {
                            var view = ((DevExpress.Xpf.Grid.GridControl)sender).View as MyTableView;
                            item.Visible = view.SelectionBoxVisible;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Space on a ComboBoxEdit closes its popup if it is open and read-only, and shows it
        /// otherwise.
        /// </summary>
        private void ComboBoxKeyEvent(object sender, System.Windows.Input.KeyEventArgs e)
        {
            var element = sender as System.Windows.Controls.Control;
            if (e.Key == Key.Space)
            {
                if (element is ComboBoxEdit)
                {
                    var editor = (ComboBoxEdit)element;

                    if (editor.IsPopupOpen && editor.IsReadOnly)
                        editor.ClosePopup();
                    else
                        editor.ShowPopup();
                }
                else
                    if (element is LookUpEditBase)
                    {
                        var editor = (LookUpEditBase)element;
                        if (editor.IsPopupOpen && editor.IsReadOnly)
                        {
                            editor.ShowPopup();
                        }
                        else
                        {
                            editor.ClosePopup();
                        }
                    }
            }

        }


        /// <summary>
        /// Unsubscribes itself, so ticks during the request do nothing until the completion handler
        /// resubscribes. It then follows the same credentials check and fetch path as the button.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Tick -= new EventHandler(timer_Tick);
            getUserDetails();
        }

        /// <summary>
        /// A null value is ignored, and unchecking needs an existing timer. Checking builds a new
        /// timer whose Interval comes from cmbTimer's text in seconds: "15" becomes TimeSpan
        /// 0:00:15, i.e. 15000 ms. The text must parse as a 16-bit integer. The first tick starts a
        /// fetch.
        /// </summary>
        private void chkAutoRefresh_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                if ((bool)e.NewValue == false)
                {
                    timer.Tick -= new EventHandler(timer_Tick);
                    timer.Stop();
                }
                else
                {
                    timer = new Timer { Interval = (int)new TimeSpan(0, 0, Convert.ToInt16(cmbTimer.Text)).TotalMilliseconds };
                    timer.Tick += new EventHandler(timer_Tick);
                    timer.Start();
                }
            }
        }

        private void lblTimer_Loaded(object sender, RoutedEventArgs e)
        {
            // Keeps the label's layout item so the completion handler can write the last update
            // time into it.
            mLayoutItem = (LayoutItem)sender;
        }
    }
}
