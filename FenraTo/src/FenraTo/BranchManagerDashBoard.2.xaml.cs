/*
 * Hosts one dashboard tab. The DashboardType fixed at construction decides the header, which
 * controls show, which grid receives rows and which list type the service reply is unpacked into.
 * A fetch starts from the submit button, a mouse click or a timer tick. If any CurrentUser
 * credential is blank, it first waits for the OkComplete event of a LiveMarginReport.UserDetails
 * object; then MethodCallOperation sends an asynchronous getDashBoardRecord request.
 * _Proxy_getDashBoardRecordCompleted unpacks and binds the reply and, while auto refresh is
 * checked, re-arms the timer with exactly one tick handler attached.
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
        /// Client of the most recent fetch. It is replaced on every MethodCallOperation call, and
        /// Dispose detaches and aborts it.
        /// </summary>
        LiveMarginReportServiceClient mProxy = null;
        /// <summary>
        /// Last unpacked result for the BranchManagerDashBoard type. It also holds the empty list
        /// bound when the grid first loads.
        /// </summary>
        List<BranchManagerDashBoardEntity> mListOdinEntity = null;
        /// <summary>
        /// Last unpacked result for CommodityReports, shown in gridDashBoard.
        /// </summary>
        List<CommodityDashboard> mListCommodityDashboard = null;
        /// <summary>
        /// Last unpacked result for MarginFallReports, shown in gridDashBoardMarginFall rather than
        /// gridDashBoard.
        /// </summary>
        List<MarginFallDashboard> mListMarginFall = null;
        ComboBoxSource mTradedInThePastFiveSeconds = new ComboBoxSource();
        /// <summary>
        /// Windows Forms timer that drives auto refresh. It stays null until the auto-refresh
        /// checkbox is first turned on, and each turn-on builds a new one.
        /// </summary>
        Timer timer = null;
        /// <summary>
        /// Only the typed constructor sets this; the parameterless one leaves it at the enum's
        /// default value.
        /// </summary>
        DashboardType _dashboardType;
        /// <summary>
        /// Label that shows the last update time. lblTimer_Loaded fills it, so it is null until
        /// that label loads, and every writer checks for null first.
        /// </summary>
        public LayoutItem mLayoutItem = null;
        /// <summary>
        /// Wires only the submit button: it neither hooks gridDashBoard.Loaded nor applies
        /// IntializeDashboardView.
        /// </summary>
        public BranchManagerDashBoard()
        {
            InitializeComponent();
            _MyButtonControl = btnSubmit;
            // The button function always returns true once getUserDetails has been started,
            // whatever the fetch later yields.
            btnSubmit.myButtonFunc = () => { this.getUserDetails(); return true; };
        }

        public BranchManagerDashBoard(DashboardType dashboardType)
        {
            // TabHeader is set before InitializeComponent. RMUserReports and any unlisted type
            // leave it unchanged.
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
            // Stored before IntializeDashboardView and before any Loaded event, since both read
            // it.
            _dashboardType = dashboardType;
            _MyButtonControl = btnSubmit;
            btnSubmit.myButtonFunc = () => { this.getUserDetails(); return true; };
            // GenerateEmptyData runs on the grid's Loaded event, and the handler detaches itself
            // after one run.
            gridDashBoard.Loaded += new RoutedEventHandler(gridDashBoard_Loaded);
            IntializeDashboardView();
        }

        /// <summary>
        /// Only MarginFallReports changes the declared layout. It hides the client code group and
        /// the main grid, shows the margin fall group and the traded-in combo, users toggle and
        /// timer controls, and stretches the layout over the tab. Other types keep the layout as
        /// declared.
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
        /// Common fetch entry for the button and the timer. All three CurrentUser values must be
        /// non-blank to fetch at once; otherwise a UserDetails object is created and the fetch
        /// waits for its OkComplete event. The catch covers only this synchronous part, not errors
        /// raised later in the completion handler.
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
        /// Binds an empty list of the row type before any data arrives, so
        /// gridDashBoard_ColumnsPopulated can still read the element type from the bound
        /// List&lt;T&gt;. MarginFallReports and unlisted types bind nothing here.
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
            // Raised here and lowered in the completion handler, whether or not the reply carries
            // an error.
            this.ShowTimer = true;
            var DataId = cmbTradedInthePastFiveSeconds.ItemsSource as ComboBoxSource;
            var edit = cmbTradedInthePastFiveSeconds.Text;
            string listtemp = string.Empty;
            string temp = string.Empty;
            // For MarginFallReports, each item of the combo's ComboBoxSource becomes one flag, in
            // source order: "1" when the combo text contains its DisplayMember, otherwise "0". For
            // example, items A, B, C with text "A, C" build "1,0,1," and the trim gives "1,0,1".
            // The test is a substring match, and ItemsSource must be a non-empty ComboBoxSource.
            // Other types send an empty string.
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
            // A fresh client is created per call, and the handler is attached before the async
            // call starts. The handler detaches itself from whichever client raises it.
            this.mProxy = ServiceProxyHelper.Get_ServiceProxyCalls();
            this.mProxy.getDashBoardRecordCompleted += new EventHandler<getDashBoardRecordCompletedEventArgs>(_Proxy_getDashBoardRecordCompleted);
            // Convert.ToBoolean maps a null EditValue to false, so an unset checkbox sends false.
            this.mProxy.getDashBoardRecordAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString, Convert.ToBoolean(chkShowadditionalCommodityDetails.EditValue), this._dashboardType, temp, Convert.ToBoolean(chkUsers.EditValue));
        }

        /// <summary>
        /// Applies the same credential check as getUserDetails with the branches swapped, but has
        /// no try/catch around it.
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
        /// Fires after the credentials step and starts the request without re-checking the
        /// CurrentUser fields.
        /// </summary>
        void UserDetails_OkComplete(object sender, EventArgs e)
        {
            MethodCallOperation();
        }

        /// <summary>
        /// Opens a ClientSnapShot tab for the selected row's client code, titled "Client Summary-"
        /// plus the code, e.g. "Client Summary-C100". ContainsTab keeps a client from getting a
        /// second tab. The current item is cast to the row type matching _dashboardType.
        /// </summary>
        private void dgvDashBoard_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (gridDashBoard.CurrentItem != null)
                if (this._dashboardType == DashboardType.BranchManagerDashBoard)
                {
                    BranchManagerDashBoardEntity objDashBoardEntity = gridDashBoard.CurrentItem as BranchManagerDashBoardEntity;
                    if (!this.ContainsTab("Client Summary-" + objDashBoardEntity.CCLIENTCODE))
                        this.AddTabItem(new LiveMarginReport.ClientSnapShot(objDashBoardEntity.CCLIENTCODE), "Client Summary-" + objDashBoardEntity.CCLIENTCODE);
                }
                else if (this._dashboardType == DashboardType.CommodityReports)
                {
                    CommodityDashboard objCommodityDetails = gridDashBoard.CurrentItem as CommodityDashboard;
                    if (!this.ContainsTab("Client Summary-" + objCommodityDetails.CCLIENTCODE))
                    {
                        var rt = this.AddTabItem(new LiveMarginReport.ClientSnapShot(objCommodityDetails.CCLIENTCODE), "Client Summary-" + objCommodityDetails.CCLIENTCODE);
                    }
                }
                else if (this._dashboardType == DashboardType.MarginFallReports)
                {
                    MarginFallDashboard objMarginFallDashboard = gridDashBoard.CurrentItem as MarginFallDashboard;
                    if (!this.ContainsTab("Client Summary-" + objMarginFallDashboard.CCLIENTCODE))
                        this.AddTabItem(new LiveMarginReport.ClientSnapShot(objMarginFallDashboard.CCLIENTCODE), "Client Summary-" + objMarginFallDashboard.CCLIENTCODE);
                }
        }

        /// <summary>
        /// Detaches itself first, so the empty list is bound only on the first load.
        /// </summary>
        void gridDashBoard_Loaded(object sender, RoutedEventArgs e)
        {
            gridDashBoard.Loaded -= new RoutedEventHandler(gridDashBoard_Loaded);
            GenerateEmptyData();
        }

        /// <summary>
        /// Runs once per request because it unsubscribes from the sending client. The timer is
        /// stopped and the accordion collapsed on every outcome. A service error is shown and
        /// leaves the grids as they were.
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
                if (this._dashboardType == DashboardType.BranchManagerDashBoard)
                {
                    // The reply bytes are unpacked into this type's field. The grid is rebound
                    // only when both DeCompressor calls return true; otherwise it keeps its
                    // previous rows.
                    if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.DecompressBytesToObject<List<BranchManagerDashBoardEntity>>(e.Result, out mListOdinEntity, true))
                        this.gridDashBoard.ItemsSource = this.mListOdinEntity;
                }
                else if (this._dashboardType == DashboardType.CommodityReports)
                {
                    if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.DecompressBytesToObject<List<CommodityDashboard>>(e.Result, out mListCommodityDashboard, true))
                        this.gridDashBoard.ItemsSource = this.mListCommodityDashboard;
                }
                else if (this._dashboardType == DashboardType.MarginFallReports)
                {
                    if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.DecompressBytesToObject<List<MarginFallDashboard>>(e.Result, out mListMarginFall, true))
                        this.gridDashBoardMarginFall.ItemsSource = this.mListMarginFall;
                    // A margin fall reply always stamps the time in invariant 24-hour form, e.g.
                    // "LastUpdated at 14:05:09".
                    if (mLayoutItem != null)
                        mLayoutItem.Label = string.Format("LastUpdated at {0}", System.DateTime.Now.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo));
                }
                // While auto refresh is on, the tick handler is removed and then added, so exactly
                // one stays attached, and the timer restarts for another interval. Because
                // timer_Tick detaches itself and this handler stops the timer, the timer starts no
                // new request until the current one completes. With timer still null, nothing is
                // re-armed.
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
        /// Stops and releases the timer, and detaches and aborts the proxy, so no later tick or
        /// reply reaches this control. It then detaches grid handlers before nulling the fields
        /// that hold them, and drops list, layout and content references. After this, members that
        /// use those fields find them null.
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
            this.gridDashBoard.ColumnsPopulated -= new RoutedEventHandler(gridDashBoard_ColumnsPopulated);
            this.gridDashBoard.Columns.Clear();
            this.gridDashBoard.ItemsSource = null;
            this.gridDashBoard = null;
            this.mainlayout.DataContext = null;
            this.mainlayout = null;
            this.DataContext = null;
            this.Content = null;
        }

        /// <summary>
        /// Returns the title for the type and, as a side effect, sets gridView1.ReportCode for
        /// every listed type except MarginFallReports. An unlisted type gets an empty title and
        /// leaves ReportCode unchanged.
        /// </summary>
        public string GetTitle()
        {
            switch (_dashboardType)
            {
                case DashboardType.BranchManagerDashBoard:
                    this.gridView1.ReportCode = "WC_REP_BRANCH_MANAGER_DASHBOARD";
                    return "Branch Reports";
                case DashboardType.RMUserReports:
                    this.gridView1.ReportCode = "WC_REP_RM_USER_DASHBOARD";
                    return "RM User Reports";
                case DashboardType.CommodityReports:
                    this.gridView1.ReportCode = "WC_REP_COMMODITY_WISE_MARGIN";
                    return "Commodity Reports";
                case DashboardType.ClientReports:
                    this.gridView1.ReportCode = "WC_REP_CLIENT_DASHBOARD";
                    return "Client Reports";
                case DashboardType.ExposureReports:
                    this.gridView1.ReportCode = "WC_REP_EXPOSURE_DASHBOARD";
                    return "Exposure Reports";
                case DashboardType.MarginFallReports:
                    return "Margin Fall Reports";

            }
            return string.Empty;
        }

        /// <summary>
        /// The IBaseControl members below offer nothing here: no default focus control, backstage,
        /// CRUD control or Excel parameters, and IntializeCRUD does nothing.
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
        /// Copies GridColumnAttribute settings from the row type onto the generated columns. The
        /// row type is the bound list's generic argument; for example,
        /// List&lt;CommodityDashboard&gt; gives CommodityDashboard. A source that is not an IList,
        /// or not generic, leaves the columns as generated.
        /// </summary>
        private void gridDashBoard_ColumnsPopulated(object sender, RoutedEventArgs e)
        {
            var grdControl = (GridControl)sender;
            Type type = null;
            var list = grdControl.ItemsSource as IList;
            if (list != null)
            {
                type = list.GetType();
                if (type.IsGenericType)
                {
                    var types = type.GetGenericArguments();
                    type = types.First();
                }
                else
                    return;
            }
            else
                return;
            foreach (var item in grdControl.Columns)
            {
                // A column whose FieldName matches no public property of the row type is left
                // alone.
                var prop = type.GetProperty(item.FieldName);
                if (prop != null)
                {
                    var gridAttr = prop.GetCustomAttributes(typeof(GridColumnAttribute), false).SingleOrDefault() as GridColumnAttribute;
                    if (gridAttr != null)
                    {
                        item.Visible = gridAttr.Visible;
                        // Width and Order apply only when above 0, and Header only when non-null.
                        // An attribute can therefore set some values and keep the grid's defaults
                        // for the rest.
                        item.Width = gridAttr.Width > 0 ? gridAttr.Width : item.Width;
                        item.VisibleIndex = gridAttr.Order > 0 ? gridAttr.Order : item.VisibleIndex;
                        item.Header = gridAttr.Header ?? item.Header;
                        if (gridAttr.EnableMask)
                        {
                            // DateTime properties keep their current editor even with EnableMask
                            // set; continue moves to the next column.
                            if (type.GetProperty(item.FieldName).PropertyType == typeof(System.DateTime))
                                continue;
                            item.EditSettings = new TextEditSettings()
                            {
                                Mask = gridAttr.Mask,
                                MaskType = gridAttr.MaskKind,
                                MaskUseAsDisplayFormat = gridAttr.MaskUseAsDisplayFormat
                            };
                        }
                    }
                    else
                    {
                        // Without the attribute, a bool column is visible only while the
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
        /// On Space, a ComboBoxEdit's popup closes when it is open and read-only, and opens in
        /// every other case.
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
        /// Detaches itself so later ticks do nothing until the completion handler reattaches it. It
        /// then takes the normal fetch path, including the credentials check.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Tick -= new EventHandler(timer_Tick);
            this.getUserDetails();
        }

        /// <summary>
        /// A null new value is ignored. Turning the checkbox off expects timer to exist already.
        /// Turning it on builds a new timer from cmbTimer's seconds: "30" gives TimeSpan 0:00:30
        /// and an Interval of 30000 ms, and the text must parse as a 16-bit integer. The first tick
        /// starts a fetch.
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
            // Keeps the layout item whose label the completion handler stamps with the update
            // time.
            mLayoutItem = (LayoutItem)sender;
        }
    }
}
