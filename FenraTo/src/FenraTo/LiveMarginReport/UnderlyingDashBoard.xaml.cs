/*
 * Hosts one live margin dashboard whose layout and data source depend on the DashboardType given
 * to the constructor: CashWod, Turnover, NetPosition or CashWithDerivative. The refresh button
 * runs CheckUserReg, which asks for credentials through a UserDetails dialog if any are blank,
 * then runs FillData. FillData creates a new service proxy, starts the one async call that matches
 * the dashboard type and attaches its completion handler. Each completion handler detaches itself,
 * unpacks the result through DeCompressor and binds it to a grid. Dispose detaches the handlers,
 * aborts the proxy and releases the grids and layout parts.
 */
using A;
using AppControls;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using FenraTo.LiveMarginReportProxy;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace FenraTo.LiveMarginReport
{
    /// <summary>
    /// Interaction logic for UnderlyingDashBoard.xaml
    /// </summary>
    public partial class UnderlyingDashBoard : BaseControl, IBaseControl
    {
        /// <summary>
        /// Replaced on every FillData call; the completion handlers and Dispose act on whichever
        /// proxy was created last.
        /// </summary>
        LiveMarginReportServiceClient _LiveMarginProxy = null;
        /// <summary>
        /// Chooses which panels Loaded shows and which request FillData sends; only the
        /// parameterised constructor sets it.
        /// </summary>
        DashboardType _dashboardType;
        /// <summary>
        /// Replaced by the out result of DeCompressor.Execute when CashWod data arrives, and bound
        /// as the exchange turnover grid's source.
        /// </summary>
        List<CapitalMTMEntity> CapitalMTMEntityCollection = new List<CapitalMTMEntity>();
        List<ExchangeTurnoverEntity> ExchangeTurnoverEntityCollection = new List<ExchangeTurnoverEntity>();
        /// <summary>
        /// Holds the transaction date and row limit. It is created in Loaded and shared with
        /// layoutClient as its DataContext; FillData and the NetPosition handler read it.
        /// </summary>
        UnderlyingDashBoardEntity _UnderlyingDashBoardEntity = null;

        /// <summary>
        /// Only wires the refresh button; it does not call Loaded, so the dashboard entity and
        /// panel visibility stay unset.
        /// </summary>
        public UnderlyingDashBoard()
        {
            InitializeComponent();

            _MyButtonControl = btnRefresh;
            btnRefresh.myButtonFunc = () => { CheckUserReg(); return true; };
        }
        public UnderlyingDashBoard(DashboardType dashboardType)
        {
            // For CashWod the control acts as a tab host, and its header is set before
            // InitializeComponent builds the visual tree.
            if (dashboardType == DashboardType.CashWod)
            {
                this.ActAsTabControl = true;
                this.TabHeader = CK.ZZ(255431);
            }
            InitializeComponent();
            _dashboardType = dashboardType;
            _MyButtonControl = btnRefresh;
            btnRefresh.myButtonFunc = () => { CheckUserReg(); return true; };
            // Subscribed here so the grid gets an empty typed source as soon as it loads; the
            // handler is detached again in Dispose.
            gridExchangeTurnover.Loaded += new RoutedEventHandler(gridExchangeTurnover_Loaded);
            Loaded();
        }

        /// <summary>
        /// Applies GridColumnAttribute settings from the row type's properties to the grid's
        /// columns; Dispose detaches it.
        /// </summary>
        private void gridExchangeTurnover_ColumnsPopulated(object sender, RoutedEventArgs e)
        {
            GridControl dataGrid = sender as GridControl;

            Type BaseType = null;
            // The row type comes from the bound list's generic argument; for example
            // List<CapitalMTMEntity> yields CapitalMTMEntity. A null or non-generic source ends
            // the method with the columns left untouched.
            var list = dataGrid.ItemsSource as System.Collections.IList;
            if (list != null)
            {
                BaseType = list.GetType();
                if (BaseType.IsGenericType)
                {
                    Type[] types = BaseType.GetGenericArguments();
                    BaseType = types.First();
                }
                else
                    return;
            }
            else
                return;

            foreach (var _Column in dataGrid.Columns)
            {
                // Columns whose FieldName matches no public property of the row type are skipped.
                PropertyInfo prop = BaseType.GetProperty(_Column.FieldName);
                if (prop != null)
                {
                    GridColumnAttribute _DGVColumnAttribute = (GridColumnAttribute)prop.GetCustomAttributes(typeof(GridColumnAttribute), false).SingleOrDefault();
                    if (_DGVColumnAttribute != null)
                    {
                        _Column.Visible = _DGVColumnAttribute.Visible;
                        // An attribute Width or Order of 0 or less keeps the column's current
                        // value. For example Order 0 leaves VisibleIndex unchanged, while Order 3
                        // moves the column to index 3.
                        _Column.Width = _DGVColumnAttribute.Width > 0 ? _DGVColumnAttribute.Width : _Column.Width;
                        _Column.VisibleIndex = _DGVColumnAttribute.Order > 0 ? _DGVColumnAttribute.Order : _Column.VisibleIndex;
                        _Column.Header = _DGVColumnAttribute.Header == null ? _Column.Header : _DGVColumnAttribute.Header;
                        if (_DGVColumnAttribute.EnableMask)
                        {
                            // DateTime properties never get a text mask, even when EnableMask is
                            // set; continue skips only the mask step, because the other settings
                            // are already applied.
                            if (BaseType.GetProperty(_Column.FieldName).PropertyType == typeof(DateTime))
                                continue;

                            _Column.EditSettings = new TextEditSettings()
                            {
                                Mask = _DGVColumnAttribute.Mask,
                                MaskType = (DevExpress.Xpf.Editors.MaskType)_DGVColumnAttribute.MaskKind,
                                MaskUseAsDisplayFormat = _DGVColumnAttribute.MaskUseAsDisplayFormat,
                            };
                        }
                    }
                    else if (_Column.FieldType == typeof(bool))
                    {
                        // Bool columns with no attribute are shown only when the table view's
                        // selection box is visible.
                        MyTableView tableView = (sender as GridControl).View as MyTableView;
                        _Column.Visible = tableView.SelectionBoxVisible;
                    }
                }
            }
        }
        /// <summary>
        /// Gives CashWod and Turnover an empty list of their row type, so the element type can be
        /// read before any data arrives. Other dashboard types keep a null source.
        /// </summary>
        private void gridExchangeTurnover_Loaded(object sender, RoutedEventArgs e)
        {

            if (gridExchangeTurnover.ItemsSource == null)
            {
                if (_dashboardType == DashboardType.CashWod)
                    gridExchangeTurnover.ItemsSource = new List<CapitalMTMEntity>();
                else if (_dashboardType == DashboardType.Turnover)
                    gridExchangeTurnover.ItemsSource = new List<ExchangeTurnoverEntity>();
            }

        }
        /// <summary>
        /// BeginInvoke queues the focus call on the dispatcher, so it runs after the Loaded event
        /// handling returns, not while the control is still loading.
        /// </summary>
        private void navControl_Loaded(object sender, RoutedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(delegate ()
            {
                deTransactionDate.Focus();
            }), new object[] { });
        }
        /// <summary>
        /// Refresh entry point. If any of the three Rakshak credentials is null or whitespace, the
        /// dialog is shown and FillData runs only from its OkComplete event; otherwise the data is
        /// fetched at once.
        /// </summary>
        void CheckUserReg()
        {
            if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) || string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) || string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
            {
                UserDetails _UserDetails = new UserDetails();
                _UserDetails.OkComplete += UserDetails_OkComplete;
                _UserDetails.Show();
            }
            else
                FillData();
        }

        /// <summary>
        /// Creates the shared dashboard entity with today's date and a 10-row limit, then shows or
        /// collapses panels for the chosen dashboard type. CashWithDerivative gets a layout here,
        /// but FillData sends it no request.
        /// </summary>
        private void Loaded()
        {
            layoutClient.DataContext = _UnderlyingDashBoardEntity = new UnderlyingDashBoardEntity()
            {
                TransactionDate = DateTime.Now,
                NoOfRows = 10,
                IsClient = true
            };
            if (_dashboardType == DashboardType.CashWod)
            {
                popRow.Visibility = System.Windows.Visibility.Collapsed;
                // Only CashWod rows are CapitalMTMEntity items, which the double-click handler
                // needs to open a client snapshot.
                dgvExchangeTurnover.RowDoubleClick += new RowDoubleClickEventHandler(dgvExchangeTurnover_RowDoubleClick);
            }
            else if (_dashboardType == DashboardType.Turnover)
            {
                popRow.Visibility = System.Windows.Visibility.Collapsed;
                layoutExchangeTurnOver.Visibility = System.Windows.Visibility.Visible;
            }
            else if (_dashboardType == DashboardType.NetPosition)
            {
                pop1.Visibility = System.Windows.Visibility.Collapsed;
                layoutExchangeTurnOver.Visibility = System.Windows.Visibility.Visible;
                popMonths.Visibility = System.Windows.Visibility.Visible;
            }
            else if (_dashboardType == DashboardType.CashWithDerivative)
            {
                popRow.Visibility = System.Windows.Visibility.Collapsed;
                layoutClient.Visibility = System.Windows.Visibility.Visible;
            }

        }
        /// <summary>
        /// Gives a title for NetPosition, CashWod and Turnover only; CashWithDerivative keeps the
        /// initial string.Empty.
        /// </summary>
        public string GetTitle()
        {
            string HeaderTitle = string.Empty;
            if (_dashboardType == DashboardType.NetPosition) HeaderTitle = CK.ZZ(258084);
            else if (_dashboardType == DashboardType.CashWod) HeaderTitle = CK.ZZ(255431);
            else if (_dashboardType == DashboardType.Turnover) HeaderTitle = CK.ZZ(258125);
            return HeaderTitle;
        }
        /// <summary>
        /// Opens a ClientSnapShot tab for the double-clicked client. The header joins a fixed
        /// prefix with cClientCode, and ContainsTab stops a second tab opening for the same client.
        /// </summary>
        private void dgvExchangeTurnover_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (gridExchangeTurnover.CurrentItem == null) return;
            string tabheader = CK.ZZ(258049) + (gridExchangeTurnover.CurrentItem as CapitalMTMEntity).cClientCode;
            if (!this.ContainsTab(tabheader))
                this.AddTabItem(new ClientSnapShot((gridExchangeTurnover.CurrentItem as CapitalMTMEntity).cClientCode), tabheader);
        }


        #region Calling Proxy
        /// <summary>
        /// Records an audit entry, then creates a new proxy and sets ShowTimer before the request.
        /// The date sent is whatever TransactionDate holds on the shared entity at that moment;
        /// CashWod sends no date.
        /// </summary>
        void FillData()
        {
            BriroRex.MySettings.Audit(this, null);
            _LiveMarginProxy = ServiceFactory.CreateLiveMarginReportClient();
            ShowTimer = true;
            if (_dashboardType == DashboardType.NetPosition)
            {
                _LiveMarginProxy.getUnderlyingDashBoardAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString, _UnderlyingDashBoardEntity.TransactionDate);
                _LiveMarginProxy.getUnderlyingDashBoardCompleted += _LiveMarginProxy_getUnderlyingDashBoardCompleted;
            }
            else if (_dashboardType == DashboardType.Turnover)
            {
                _LiveMarginProxy.getExchangeturnoverAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString, _UnderlyingDashBoardEntity.TransactionDate);
                _LiveMarginProxy.getExchangeturnoverCompleted += _LiveMarginProxy_getExchangeturnoverCompleted;
            }
            else if (_dashboardType == DashboardType.CashWod)
            {
                _LiveMarginProxy.getCapitalMTMAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString);
                _LiveMarginProxy.getCapitalMTMCompleted += _LiveMarginProxy_getCapitalMTMCompleted;
            }
        }

        /// <summary>
        /// Runs after the credentials dialog confirms, and reaches the same fetch path as a refresh
        /// with credentials already set.
        /// </summary>
        void UserDetails_OkComplete(object sender, System.EventArgs e)
        {
            FillData();
        }

        /// <summary>
        /// Clears the timer and collapses the navigation panel before checking the result. The
        /// handler detaches itself, so it runs once for the request that attached it.
        /// </summary>
        void _LiveMarginProxy_getCapitalMTMCompleted(object sender, getCapitalMTMCompletedEventArgs e)
        {
            ShowTimer = false;
            nav.IsExpanded = false;
            _LiveMarginProxy.getCapitalMTMCompleted -= _LiveMarginProxy_getCapitalMTMCompleted;
            // The grid is rebound only when ErrorHandle and Execute both return true; otherwise it
            // keeps its previous rows.
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                if (DeCompressor.Execute(e.Result, out CapitalMTMEntityCollection))
                {
                    gridExchangeTurnover.ItemsSource = CapitalMTMEntityCollection;
                }
            }
        }
        /// <summary>
        /// Same flow as the CashWod handler, but it fills and binds the ExchangeTurnoverEntity
        /// collection.
        /// </summary>
        void _LiveMarginProxy_getExchangeturnoverCompleted(object sender, getExchangeturnoverCompletedEventArgs e)
        {
            ShowTimer = false;
            nav.IsExpanded = false;
            _LiveMarginProxy.getExchangeturnoverCompleted -= _LiveMarginProxy_getExchangeturnoverCompleted;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                if (DeCompressor.Execute(e.Result, out ExchangeTurnoverEntityCollection))
                {
                    gridExchangeTurnover.ItemsSource = ExchangeTurnoverEntityCollection;
                }
            }
        }
        /// <summary>
        /// Unpacks a list of containers whose ListItem payloads are each unpacked again into a
        /// typed list.
        /// </summary>
        void _LiveMarginProxy_getUnderlyingDashBoardCompleted(object sender, getUnderlyingDashBoardCompletedEventArgs e)
        {
            ShowTimer = false;
            nav.IsExpanded = false;
            _LiveMarginProxy.getUnderlyingDashBoardCompleted -= _LiveMarginProxy_getUnderlyingDashBoardCompleted;
            List<ListContainer> containers = new List<ListContainer>();
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                // Needs at least four containers, read by position: stock holdings, top
                // derivatives, active securities and active contracts. A shorter list throws on
                // indexing.
                if (DeCompressor.Execute(e.Result, out containers))
                {
                    // Take keeps at most NoOfRows items. With the default of 10, a 25-row list
                    // shows its first 10 rows and a 3-row list shows all 3.
                    gridstock.ItemsSource = DeCompressor.Execute<List<StockHoldingEntity>>(containers[0].ListItem).Take(_UnderlyingDashBoardEntity.NoOfRows).ToList();
                    gridTopDerivative.ItemsSource = DeCompressor.Execute<List<DerivativeContractEntity>>(containers[1].ListItem).Take(_UnderlyingDashBoardEntity.NoOfRows).ToList();
                    gridActiveSecurity.ItemsSource = DeCompressor.Execute<List<ActiveSecurityEntity>>(containers[2].ListItem).Take(_UnderlyingDashBoardEntity.NoOfRows).ToList();
                    gridActiveContract.ItemsSource = DeCompressor.Execute<List<ActiveContractEntity>>(containers[3].ListItem).Take(_UnderlyingDashBoardEntity.NoOfRows).ToList();
                }
            }
        }
        #endregion


        /// <summary>
        /// Gives the date editor as the control to focus when the dashboard opens, the same control
        /// navControl_Loaded focuses.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get
            {
                return deTransactionDate;
            }
        }
        #region overrides

        /// <summary>
        /// This dashboard has no backstage, CRUD or Excel parameters, so these interface members
        /// return null or do nothing.
        /// </summary>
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
        /// <summary>
        /// Releases the data, the proxy and the visual parts. The proxy's completion handlers are
        /// detached before Abort, so none stays attached to the aborted client.
        /// </summary>
        public void Dispose()
        {
            CapitalMTMEntityCollection = null;
            ExchangeTurnoverEntityCollection = null;
            if (_LiveMarginProxy != null)
            {
                _LiveMarginProxy.getCapitalMTMCompleted -= _LiveMarginProxy_getCapitalMTMCompleted;
                _LiveMarginProxy.getExchangeturnoverCompleted -= _LiveMarginProxy_getExchangeturnoverCompleted;
                _LiveMarginProxy.getUnderlyingDashBoardCompleted -= _LiveMarginProxy_getUnderlyingDashBoardCompleted;
                _LiveMarginProxy.Abort();
                _LiveMarginProxy = null;
            }
            _UnderlyingDashBoardEntity = null;
            btnRefresh = null;
            dgvTopDerivative = dgvActiveContract = dgvActiveSecuritySpan = dgvActiveSecurity = dgvExchangeTurnover = null;
            deTransactionDate.DataContext = null;
            deTransactionDate = null;
            colClientId = colEQ = colFuture = colFuturePut = colClientName = colCEQ = colCCall = colTotalMarginusage = colCPUT = null;
            colCall = null;
            colContractClient = colContractType = colCFUT = null;
            colContractQuantity = null;
            // Removing a new RoutedEventHandler instance works because delegates compare equal
            // when target and method match, so the handler attached in the constructor is
            // detached.
            gridExchangeTurnover.Loaded -= new RoutedEventHandler(gridExchangeTurnover_Loaded);
            gridExchangeTurnover.ColumnsPopulated -= new RoutedEventHandler(gridExchangeTurnover_ColumnsPopulated);
            gridExchangeTurnover.Columns.Clear();
            gridActiveContract.Columns.Clear();
            gridActiveSecurity.Columns.Clear();
            gridTopDerivative.Columns.Clear();
            gridstock.Columns.Clear();
            // The grids' sources are cleared before their fields are set to null; after this line
            // the grid references cannot be used.
            gridExchangeTurnover.ItemsSource = gridActiveContract.ItemsSource = gridActiveSecurity.ItemsSource = gridTopDerivative.ItemsSource = gridstock.ItemsSource = null;
            gridExchangeTurnover = gridActiveContract = gridActiveSecurity = gridTopDerivative = gridstock = null;
            popRow.Children.Clear(); pop1.Children.Clear(); layoutClient.Children.Clear(); ;
            layoutClient = pop1 = popRow = null;
            popMonths = layoutExchangeTurnOver = null;

            // The image and content are cleared before the field is dropped, so the element stops
            // holding them.
            dtlay.ImageSource = null;
            dtlay.Content = null;
            dtlay = null;

            navControl.Loaded -= new RoutedEventHandler(navControl_Loaded);
            navControl.DataContext = null;
            navControl = null;
            nav = null;
            txtClientId.DataContext = null;
            txtClientId = null;
            _MyButtonControl = null;
            this.DataContext = null;
            this.Content = null;
        }
    }
}
