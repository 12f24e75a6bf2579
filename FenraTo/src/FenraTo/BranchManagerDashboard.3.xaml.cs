/*
 * Shows either an equity or a commodity live margin dashboard in one DevExpress grid, chosen by
 * the DashboardType passed to the constructor. The OK button and the edit button first check the
 * current user's three Rakshak credentials. If any is blank they open a UserDetails window whose
 * OkComplete starts the fetch; otherwise they fetch at once. The fetch calls the live margin
 * service asynchronously, and the completion handler unpacks the result with DeCompressor into the
 * list for the dashboard type and binds it to the grid. Double-clicking a row opens a client
 * snapshot tab, and Dispose detaches handlers and releases the proxy and visual parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;

using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;

using AppControls;
using Model;
using FenraTo.LiveMarginReportProxy;
using FenraTo.LiveMarginReport;
using BriroRex;
using System.Reflection;


namespace FenraTo
{
    /// <summary>
    /// Interaction logic for BranchManagerDashboard.xaml
    /// </summary>
    public partial class BranchManagerDashBoard : BaseControl, IBaseControl
    {
        #region Variable Declaration
        /// <summary>
        /// Replaced by a new client on every fetch; kept so the completion handler can unsubscribe
        /// and Dispose can abort it.
        /// </summary>
        private LiveMarginReportServiceClient _Proxy = null;
        /// <summary>
        /// Only one of the two row lists is used, selected by _DashboardType.
        /// </summary>
        private List<BranchManagerDashBoardEntity> _CapitalMarketList = null;
        private List<CommodityDashboard> _CommodityMarketList = null;
        /// <summary>
        /// Set only by the parameterised constructor; the parameterless one leaves it at its
        /// default value.
        /// </summary>
        private DashboardType _DashboardType;
        #endregion

        /// <summary>
        /// Unlike the other constructor, this one sets no TabHeader and no dashboard type, and does
        /// not hook gridDashBoard.Loaded, so no empty list is bound before data arrives.
        /// </summary>
        public BranchManagerDashBoard()
        {
            this.InitializeComponent();
            _MyButtonControl = this.OkButton;
            // The button delegate runs the same credential check and fetch as MyButtonEdit_Click,
            // but inside ButtonInfo_Click's error handling.
            this.OkButton.myButtonFunc = () =>
            {
                ButtonInfo_Click();
                return true;
            };
        }

        public BranchManagerDashBoard(DashboardType dashboardType)
        {
            // TabHeader is chosen before InitializeComponent; any other dashboard type leaves it
            // unset.
            switch (dashboardType)
            {
                case DashboardType.CapitalDashboard:
                    this.TabHeader = "Live Margin Report-Equity Dashboard";
                    break;
                case DashboardType.CommodityDasboard:
                    this.TabHeader = "Live Margin Report-Commodity Dashboard";
                    break;
            }

            this.InitializeComponent();

            _DashboardType = dashboardType;

            _MyButtonControl = this.OkButton;

            this.OkButton.myButtonFunc = () =>
            {
                ButtonInfo_Click();
                return true;
            };

            // The empty typed list is bound once the grid has loaded; the handler unhooks itself
            // after the first run.
            gridDashBoard.Loaded += gridDashBoard_Loaded;

        }

        #region Private Function

        /// <summary>
        /// Exceptions raised while opening the credentials window or starting the fetch are shown
        /// with MyMessageHelper; MyButtonEdit_Click does the same check without this catch.
        /// </summary>
        private void ButtonInfo_Click()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) ||
                    string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) ||
                    string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
                {
                    UserDetails _UserDetails = new UserDetails();
                    _UserDetails.OkComplete += UserDetails_OkComplete;
                    _UserDetails.Show();
                }
                else
                    getDashBoardList();
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex);
            }
        }

        // Single Dashboard Grid
        private void InitializeDesign()
        {
            // Binds a fresh empty list of the row type for the dashboard, so the grid has a typed
            // source before any data; other dashboard types leave ItemsSource as it was.
            switch (_DashboardType)
            {
                case DashboardType.CapitalDashboard:
                    gridDashBoard.ItemsSource = _CapitalMarketList = new List<BranchManagerDashBoardEntity>();
                    break;
                case DashboardType.CommodityDasboard:
                    gridDashBoard.ItemsSource = _CommodityMarketList = new List<CommodityDashboard>();
                    break;
            }

        }


        /// <summary>
        /// Each call builds a new service client and attaches the completion handler to it, so the
        /// handler is registered once per request.
        /// </summary>
        private void getDashBoardList()
        {
            MySettings.Audit(this, null);
            // The timer stays visible until the completion handler turns it off.
            this.ShowTimer = true;
            _Proxy = ServiceFactory.CreateLiveMarginReportClient();
            _Proxy.getDashBoardRecordCompleted += new EventHandler<getDashBoardRecordCompletedEventArgs>(_Proxy_getDashBoardRecordCompleted);
            // Convert.ToBoolean on the check box value turns a null EditValue into false, so an
            // unset box requests all clients rather than only trade clients.
            _Proxy.getDashBoardRecordAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString, Convert.ToBoolean(chkTradeClient.EditValue), _DashboardType);
        }

        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) ||
               string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) ||
               string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
            {
                UserDetails _UserDetails = new UserDetails();
                _UserDetails.OkComplete += UserDetails_OkComplete;
                _UserDetails.Show();
            }
            else
                getDashBoardList();
        }

        /// <summary>
        /// Raised by the credentials window once the user confirms, so the fetch runs with the
        /// values just entered.
        /// </summary>
        private void UserDetails_OkComplete(object sender, EventArgs e)
        {
            getDashBoardList();
        }


        /// <summary>
        /// The tab title "Client Snap Shot - " plus the client code is used as the key, so each
        /// client's snapshot tab is opened only once. The row is cast to the entity type that
        /// matches the dashboard type.
        /// </summary>
        private void dgvDashBoard_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (gridDashBoard.CurrentItem != null)
                if (_DashboardType == DashboardType.CapitalDashboard)
                {
                    BranchManagerDashBoardEntity _Dashboard = gridDashBoard.CurrentItem as BranchManagerDashBoardEntity;

                    if (!base.ContainsTab("Client Snap Shot - " + _Dashboard.CCLIENTCODE))
                        base.AddTabItem(new FenraTo.LiveMarginReport.ClientSnapShot(_Dashboard.CCLIENTCODE), "Client Snap Shot - " + _Dashboard.CCLIENTCODE);
                }
                else if (_DashboardType == DashboardType.CommodityDasboard)
                {
                    CommodityDashboard _CommodityDashboard = gridDashBoard.CurrentItem as CommodityDashboard;

                    if (!base.ContainsTab("Client Snap Shot - " + _CommodityDashboard.CCLIENTCODE))
                        base.AddTabItem(new FenraTo.LiveMarginReport.ClientSnapShot(_CommodityDashboard.CCLIENTCODE), "Client Snap Shot - " + _CommodityDashboard.CCLIENTCODE);
                }

        }

        private void gridDashBoard_Loaded(object sender, RoutedEventArgs e)
        {
            // Unhooking keeps the list from being reset on later Loaded events, such as when the
            // tab is shown again.
            gridDashBoard.Loaded -= gridDashBoard_Loaded;
            InitializeDesign();


        }


        #endregion

        #region Proxy Event

        /// <summary>
        /// Whatever the outcome, the handler detaches itself, hides the timer and collapses
        /// NavView. A service error is shown to the user; otherwise the result is unpacked by
        /// DeCompressor.
        /// </summary>
        private void _Proxy_getDashBoardRecordCompleted(object sender, getDashBoardRecordCompletedEventArgs e)
        {
            _Proxy.getDashBoardRecordCompleted -= _Proxy_getDashBoardRecordCompleted;
            this.ShowTimer = false;

            this.NavView.IsExpanded = false;

            if (e.Error != null)
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            else
            {
                if (_DashboardType == DashboardType.CapitalDashboard)
                {
                    // Because the list is an out argument, the field is overwritten whatever
                    // Execute returns, but ItemsSource is only replaced when Execute reports
                    // success.
                    if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<BranchManagerDashBoardEntity>>(e.Result, out _CapitalMarketList))
                        gridDashBoard.ItemsSource = _CapitalMarketList;

                }
                else if (_DashboardType == DashboardType.CommodityDasboard)
                {
                    if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<CommodityDashboard>>(e.Result, out _CommodityMarketList))
                        gridDashBoard.ItemsSource = _CommodityMarketList;
                }


            }
        }




        #endregion


        #region BaseControl

        /// <summary>
        /// The proxy is unhooked and aborted first, so a late completion cannot reach controls that
        /// are nulled below. Grid event handlers are removed before the grid reference is cleared,
        /// since they could not be detached afterwards.
        /// </summary>
        public void Dispose()
        {
            if (_Proxy != null)
            {
                _Proxy.getDashBoardRecordCompleted -= _Proxy_getDashBoardRecordCompleted;
                _Proxy.Abort();
                _Proxy = null;
            }

            _CapitalMarketList = null;

            _CommodityMarketList = null;

            this.NavView.DataContext = null;
            this.NavView = null;

            this.lytDashBoard.Children.Clear();
            this.lytDashBoard = null;

            this.lblOnlyTradeClient = null;
            this.chkTradeClient = null;
            this.OkButton = null;


            dgvDashBoard.RowDoubleClick -= dgvDashBoard_RowDoubleClick;
            this.dgvDashBoard = null;

            gridDashBoard.Loaded -= gridDashBoard_Loaded;
            gridDashBoard.ColumnsPopulated -= gridDashBoard_ColumnsPopulated;
            gridDashBoard.Columns.Clear();
            gridDashBoard.ItemsSource = null;
            gridDashBoard = null;

            this.LayoutRoot.DataContext = null;
            this.LayoutRoot = null;

            this.DataContext = null;
            this.Content = null;
        }



        #region IBaseControl Members

        /// <summary>
        /// Besides returning the title, this sets the report code on dgvDashBoard for five
        /// dashboard types; any other type gets an empty title and leaves the report code
        /// unchanged.
        /// </summary>
        public string GetTitle()
        {
            switch (_DashboardType)
            {
                case DashboardType.CapitalDashboard:
                    this.dgvDashBoard.ReportCode = "42";
                    return "Live Margin Report-Equity";
                case DashboardType.CapitalMarketCalc:
                    this.dgvDashBoard.ReportCode = "50";
                    return "Live MTM Report-Equity";
                case DashboardType.CommodityDasboard:
                    this.dgvDashBoard.ReportCode = "49";
                    return "Live Margin Report-Commodity";
                case DashboardType.MinimumSpan:
                    this.dgvDashBoard.ReportCode = "48";
                    return "Minimum Span";
                case DashboardType.UnderlyingDashBoard:
                    this.dgvDashBoard.ReportCode = "43";
                    return "Underlying Dashboard";
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the default focusable control.
        /// </summary>
        /// <value>The default focusable control.</value>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                // No control receives default focus.
                return null;
            }

        }

        /// <summary>
        /// Gets the back stage control.
        /// </summary>
        /// <value>The back stage control.</value>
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

        #endregion

        #endregion

        /// <summary>
        /// Applies GridColumnAttribute settings from the bound row type's properties to the grid
        /// columns: visibility, width, order, header and an optional edit mask. The row type is the
        /// first generic argument of the ItemsSource list; for example,
        /// List&lt;CommodityDashboard&gt; yields CommodityDashboard. A null, non-list or
        /// non-generic source makes the method return without changing any column.
        /// </summary>
        private void gridDashBoard_ColumnsPopulated(object sender, RoutedEventArgs e)
        {
            GridControl grid = (GridControl)sender;
            Type boundDataType = null;

            var itemsSource = grid.ItemsSource as System.Collections.IList;

            if (itemsSource != null)
            {
                boundDataType = itemsSource.GetType();

                if (boundDataType.IsGenericType)
                {
                    Type[] args = boundDataType.GetGenericArguments();
                    boundDataType = args.First();
                }
                else
                    return;
            }
            else
                return;

            foreach (GridColumn column in grid.Columns)
            {
                // Columns whose FieldName matches no public property of the row type are left
                // untouched.
                PropertyInfo propertyInfo = boundDataType.GetProperty(column.FieldName);

                if (propertyInfo != null)
                {
                    var attributes = propertyInfo.GetCustomAttributes(typeof(GridColumnAttribute), false);
                    // SingleOrDefault gives null when the property has no attribute and throws if
                    // it has more than one.
                    GridColumnAttribute columnAttribute = (GridColumnAttribute)attributes.SingleOrDefault();

                    if (columnAttribute != null)
                    {
                        column.Visible = columnAttribute.Visible;
                        // A Width or Order of zero or less keeps the grid's value, and a null
                        // Header keeps the current header. For example, Width 0 with Order 3 moves
                        // the column to visible index 3 at its existing width.
                        column.Width = columnAttribute.Width > 0 ? columnAttribute.Width : column.Width;
                        column.VisibleIndex = columnAttribute.Order > 0 ? columnAttribute.Order : column.VisibleIndex;
                        column.Header = columnAttribute.Header ?? column.Header;


                        if (columnAttribute.EnableMask)
                        {
                            // Only properties of type DateTime skip the mask; continue moves to
                            // the next column, after visibility, width, order and header have
                            // already been applied. A nullable DateTime does not match here.
                            if (boundDataType.GetProperty(column.FieldName).PropertyType == typeof(DateTime))
                                continue;
                            else
                            {
                                column.EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings
                                {
                                    Mask = columnAttribute.Mask,
                                    MaskType = columnAttribute.MaskKind,
                                    MaskUseAsDisplayFormat = columnAttribute.MaskUseAsDisplayFormat// Use the mask as the display format
                                };
                            }
                        }
                    }
                    else
                    {
                        // Bool columns without the attribute are shown only when the view's
                        // selection box is visible.
                        if (column.FieldType == typeof(bool))
                        {
                            MyTableView tableView = ((GridControl)sender).View as MyTableView;
                            column.Visible = tableView.SelectionBoxVisible;
                        }
                    }

                }
            }
        }
    }
}
