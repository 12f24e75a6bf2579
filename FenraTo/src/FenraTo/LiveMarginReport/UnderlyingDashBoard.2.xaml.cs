/*
 * One control serves several report views, picked by the DashboardType passed to its constructor,
 * which also sets which layout groups are visible and seeds the filter entity the form binds to.
 * Pressing OK checks that the three stored credentials are present; if any is blank a UserDetails
 * dialog is shown and its OkComplete starts the request instead. CallMethods creates a service
 * client, starts the asynchronous call that matches the dashboard type and subscribes its
 * completion handler. Each handler stops the timer, collapses the navigation pane, unsubscribes
 * itself and binds the unpacked rows to grids. Dispose unhooks handlers, aborts the client and
 * releases element references.
 */
#pragma warning disable 1591

namespace FenraTo.LiveMarginReport {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using AppControls;
    using DevExpress.Xpf.Bars;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.Layout.Core;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// UnderlyingDashBoard
    /// </summary>
    public partial class UnderlyingDashBoard : BaseControl, IBaseControl, System.Windows.Markup.IComponentConnector {
        
        #region Data Members
        /// <summary>
        /// Created afresh in CallMethods; the completion handlers and Dispose work on whichever
        /// instance this field holds at the time.
        /// </summary>
        private FenraTo.LiveMarginReportProxy.LiveMarginReportServiceClient _LiveMarginProxy = null;
        /// <summary>
        /// Filled through the out parameter of DeCompressor.Execute and then used directly as the
        /// grid's ItemsSource.
        /// </summary>
        private List<Model.CapitalMTMEntity> listCapitalMTMEntity = new List<Model.CapitalMTMEntity>();
        private List<Model.ExchangeTurnoverEntity> listExchangeTurnoverEntity = new List<Model.ExchangeTurnoverEntity>();
        /// <summary>
        /// Also the DataContext of laycntrl, so the edited TransactionDate and NoOfRows are read
        /// from here by CallMethods and the underlying-dashboard handler.
        /// </summary>
        private Model.UnderlyingDashBoardEntity objUnderlyingDashBoardEntity = null;
        /// <summary>
        /// Chooses the layout, the service call, the drill-down and the title; the parameterless
        /// constructor leaves it at the enum's default value.
        /// </summary>
        Model.DashboardType _DashboardType;
        #endregion
        
        
        #region Constructor

        /// <summary>
        /// Wires only the OK button: it sets no dashboard type, attaches no grid Loaded handler and
        /// does not call AddDefaultDetails.
        /// </summary>
        public UnderlyingDashBoard() {
            this.InitializeComponent();
            this._MyButtonControl = this.OkButton;
            // Returns true as soon as the flow has started, whether or not a request is sent or
            // later succeeds.
            this.OkButton.myButtonFunc = () => {
                this.MyButtonEdit_Click();
                return true;
            };
        }
        public UnderlyingDashBoard(Model.DashboardType dashboardType) {
            // Tab behaviour and header are set before InitializeComponent and only for the
            // CapitalMTM view.
            if (dashboardType == Model.DashboardType.CapitalMTM) {
                this.ActAsTabControl = true;
                this.TabHeader = "Live MTM Report-Equity";
            }
            this.InitializeComponent();
            this._DashboardType = dashboardType;
            this._MyButtonControl = this.OkButton;
            this.OkButton.myButtonFunc = () => {
                this.MyButtonEdit_Click();
                return true;
            };
            // The Loaded handler gives the grid an empty typed list, so ColumnsPopulated can read
            // the row type before any data arrives.
            this.gridExchangeTurnover.Loaded += new System.Windows.RoutedEventHandler(this.gridExchangeTurnover_Loaded);
            // Must run after InitializeComponent, because it touches named elements, and after
            // _DashboardType is stored, because it branches on it.
            this.AddDefaultDetails();
        }
        #endregion

        /// <summary>
        /// Reads the row type from the grid's generic list source and applies each matching
        /// property's GridColumnAttribute to its column.
        /// </summary>
        private void gridExchangeTurnover_ColumnsPopulated(object sender, RoutedEventArgs e) {
            GridControl currentGrid = (GridControl)sender;
            Type dataSourceInnerObjectType = null;
            var genericSource = currentGrid.ItemsSource as System.Collections.IList;
            if (genericSource != null) {
                // For example a List<CapitalMTMEntity> source gives the generic argument
                // CapitalMTMEntity; a null source or a non-generic IList leaves the columns
                // untouched.
                Type templateType = genericSource.GetType();
                if (templateType.IsGenericType) {
                    Type[] types = templateType.GetGenericArguments();

                    dataSourceInnerObjectType = types.First();
                }
                else { return; }
            }
            else { return; }

            foreach (GridColumn column in currentGrid.Columns) {
                // Columns whose FieldName matches no public property of the row type are skipped.
                var currPropertyInfo = dataSourceInnerObjectType.GetProperty(column.FieldName);
                if (currPropertyInfo != null) {
                    // Inherited attributes are not searched; SingleOrDefault yields null when the
                    // property has none.
                    var attribute = (Model.GridColumnAttribute)currPropertyInfo.GetCustomAttributes(typeof(Model.GridColumnAttribute), false).SingleOrDefault();
                    if (attribute != null) {
                        System.Diagnostics.Debug.WriteLine(column.FieldName + " " + attribute.Header);
                        column.Visible = attribute.Visible;
                        // Zero or negative Width and Order keep the current values: Width 120 sets
                        // 120, Width 0 leaves the column as it is; a null Header keeps the
                        // existing header.
                        column.Width = attribute.Width > 0 ? (GridColumnWidth)attribute.Width : column.Width;
                        column.VisibleIndex = attribute.Order > 0 ? attribute.Order : column.VisibleIndex;
                        column.Header = attribute.Header ?? column.Header;
                        if (attribute.EnableMask) {
                            // Visibility, width, order and header are already applied at this
                            // point; DateTime properties only skip the mask editor.
                            if (dataSourceInnerObjectType.GetProperty(column.FieldName).PropertyType == typeof(DateTime)) {
                                continue;
                            }
                            column.EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings() { Mask = attribute.Mask, MaskType = attribute.MaskKind, MaskUseAsDisplayFormat = attribute.MaskUseAsDisplayFormat };
                        }
                    }
                    else if (column.FieldType == typeof(bool)) {
                        // A bool column without the attribute is shown only while the view's
                        // selection box is visible.
                        AppControls.MyTableView mtv = ((GridControl)sender).View as AppControls.MyTableView;
                        column.Visible = mtv.SelectionBoxVisible;
                    }
                }
            }
        }

        private void gridExchangeTurnover_Loaded(object sender, RoutedEventArgs e) {
            // Only seeds an empty list when nothing is bound yet, so results already shown are not
            // replaced when the grid loads again; the UnderlyingDashBoard and ClientInformation
            // types get nothing here.
            if (this.gridExchangeTurnover.ItemsSource == null) {
                if (this._DashboardType == Model.DashboardType.CapitalMTM) this.gridExchangeTurnover.ItemsSource = new List<Model.CapitalMTMEntity>();
                else if(this._DashboardType == Model.DashboardType.ExchangeTurnOVer)
                    this.gridExchangeTurnover.ItemsSource = new List<Model.ExchangeTurnoverEntity>();
            }
        }

        private void navControl_Loaded(object sender, RoutedEventArgs e) {
            // BeginInvoke queues the focus call behind the dispatcher's current work instead of
            // setting it inside the Loaded event.
            this.Dispatcher.BeginInvoke(new Action(() => {
                dtTransaction.Focus();
            }));
        }

        #region Events

        private void MyButtonEdit_Click() {
            // Any blank credential sends the user to the dialog; the request is then issued only
            // from UserDetails_OkComplete.
            if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) || string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) ||
                string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString)) {
                UserDetails uD = new UserDetails();
                uD.OkComplete += new EventHandler(this.UserDetails_OkComplete);
                uD.Show();
            }
            else {
                this.CallMethods();
            }
        }

        #endregion
        
        #region Methods

        private void AddDefaultDetails() {
            // The chained assignment stores one object both in the field and as the DataContext,
            // with defaults of the current date and time, 10 rows and IsClient set to true.
            this.laycntrl.DataContext = this.objUnderlyingDashBoardEntity = new Model.UnderlyingDashBoardEntity {
                TransactionDate = DateTime.Now,
                NoOfRows = 10,
                IsClient = true
            };

            // Only the CapitalMTM view gets the row double-click that opens a client drill-down
            // tab.
            if (this._DashboardType == Model.DashboardType.CapitalMTM) {
                this.laygrpUnderDashBoard.Visibility = Visibility.Collapsed;
                this.dgvExchangeTurnover.RowDoubleClick += this.dgvExchangeTurnover_RowDoubleClick;
            }
            else if (this._DashboardType == Model.DashboardType.ExchangeTurnOVer) {
                this.laygrpUnderDashBoard.Visibility = Visibility.Collapsed;
                this.layItemTxnDate.Visibility = Visibility.Visible;
            }
            else if (this._DashboardType == Model.DashboardType.UnderlyingDashBoard) {
                // The underlying dashboard hides the exchange-turnover group and shows both the
                // date picker and the spin item that feeds NoOfRows.
                this.laygrpExchTurn.Visibility = Visibility.Collapsed;
                this.layItemTxnDate.Visibility = Visibility.Visible;
                this.layItemSpin.Visibility = Visibility.Visible;
            }
            else if (this._DashboardType == Model.DashboardType.ClientInformation) {
                this.laygrpUnderDashBoard.Visibility = Visibility.Collapsed;
                this.laycntrl.Visibility = Visibility.Visible;
            }
        }

        private void dgvExchangeTurnover_RowDoubleClick(object sender, RowDoubleClickEventArgs e) {
            if (this.gridExchangeTurnover.CurrentItem != null) {
                // The tab name is built from the selected row's client code, and ContainsTab keeps
                // one tab per client.
                var tabName_ = "Client Span Shot " + ((this.gridExchangeTurnover.CurrentItem as Model.CapitalMTMEntity).cClientCode);
                if (!this.ContainsTab(tabName_))
                    this.AddTabItem(new ClientSnapShot((this.gridExchangeTurnover.CurrentItem as Model.CapitalMTMEntity).cClientCode), tabName_);
            }
        }

        private void CallMethods() {
            BriroRex.MySettings.Audit(this, null);
            this._LiveMarginProxy = ServiceFactory.CreateLiveMarginReportClient();
            // Stays on until one of the completion handlers turns it off.
            this.ShowTimer = true;
            // Only three dashboard types issue a request; the CapitalMTM call sends no transaction
            // date.
            if (this._DashboardType == Model.DashboardType.UnderlyingDashBoard) {
                this._LiveMarginProxy.getUnderlyingDashBoardAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString, this.objUnderlyingDashBoardEntity.TransactionDate);
                this._LiveMarginProxy.getUnderlyingDashBoardCompleted += new System.EventHandler<FenraTo.LiveMarginReportProxy.getUnderlyingDashBoardCompletedEventArgs>(this._LiveMarginProxy_getUnderlyingDashBoardCompleted);
            }
            else if (this._DashboardType == Model.DashboardType.ExchangeTurnOVer) {
                this._LiveMarginProxy.getExchangeturnoverAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString, this.objUnderlyingDashBoardEntity.TransactionDate);
                this._LiveMarginProxy.getExchangeturnoverCompleted += new System.EventHandler<FenraTo.LiveMarginReportProxy.getExchangeturnoverCompletedEventArgs>(this._LiveMarginProxy_getExchangeturnoverCompleted);
            }
            else if (this._DashboardType == Model.DashboardType.CapitalMTM) {
                this._LiveMarginProxy.getCapitalMTMAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString);
                this._LiveMarginProxy.getCapitalMTMCompleted += new System.EventHandler<FenraTo.LiveMarginReportProxy.getCapitalMTMCompletedEventArgs>(this._LiveMarginProxy_getCapitalMTMCompleted);
            }
        }
        #endregion

        #region Service Events
        private void UserDetails_OkComplete(object sender, EventArgs e) {
            this.CallMethods();
        }
        /// <summary>
        /// Runs once per request, since it removes itself from the client's event before handling
        /// the result.
        /// </summary>
        private void _LiveMarginProxy_getCapitalMTMCompleted(object sender, FenraTo.LiveMarginReportProxy.getCapitalMTMCompletedEventArgs e) {
            this.ShowTimer = false;
            this.NavPane.IsExpanded = false;
            this._LiveMarginProxy.getCapitalMTMCompleted -= new EventHandler<FenraTo.LiveMarginReportProxy.getCapitalMTMCompletedEventArgs>(this._LiveMarginProxy_getCapitalMTMCompleted);
            // The grid is rebound only when ErrorHandle returns true and Execute reports success;
            // otherwise the previous rows stay.
            if (DeCompressor.ErrorHandle(this, e.Error, "")) {
                if (DeCompressor.Execute(e.Result, out this.listCapitalMTMEntity, true)) {
                    this.gridExchangeTurnover.ItemsSource = this.listCapitalMTMEntity;
                }
            }
        }
        private void _LiveMarginProxy_getExchangeturnoverCompleted(object sender, FenraTo.LiveMarginReportProxy.getExchangeturnoverCompletedEventArgs e) {
            this.ShowTimer = false;
            this.NavPane.IsExpanded = false;
            this._LiveMarginProxy.getExchangeturnoverCompleted -= new EventHandler<FenraTo.LiveMarginReportProxy.getExchangeturnoverCompletedEventArgs>(this._LiveMarginProxy_getExchangeturnoverCompleted);
            if (DeCompressor.ErrorHandle(this, e.Error, "")) {
                if (DeCompressor.Execute(e.Result, out this.listExchangeTurnoverEntity, true)) {
                    this.gridExchangeTurnover.ItemsSource = this.listExchangeTurnoverEntity;
                }
            }
        }
        private void _LiveMarginProxy_getUnderlyingDashBoardCompleted(object sender, FenraTo.LiveMarginReportProxy.getUnderlyingDashBoardCompletedEventArgs e) {
            this.ShowTimer = false;
            this.NavPane.IsExpanded = false;
            this._LiveMarginProxy.getUnderlyingDashBoardCompleted -= new EventHandler<FenraTo.LiveMarginReportProxy.getUnderlyingDashBoardCompletedEventArgs>(this._LiveMarginProxy_getUnderlyingDashBoardCompleted);

            // Overwritten by the out parameter of Execute below.
            List<Model.ListContainer> filteredList = new List<Model.ListContainer>();

            if (DeCompressor.ErrorHandle(this, e.Error, "")) {
                if (DeCompressor.Execute(e.Result, out filteredList, true)) {
                    // The result is positional: container 0 is stock holdings, 1 derivative
                    // contracts, 2 active securities and 3 active contracts, each unpacked again
                    // and cut to NoOfRows; with NoOfRows 10 and 25 rows returned, the first 10 are
                    // shown.
                    this.gridStockHoldings.ItemsSource = DeCompressor.Execute<List<Model.StockHoldingEntity>>(filteredList[0].ListItem).Take((int)this.objUnderlyingDashBoardEntity.NoOfRows).ToList();
                    this.gridDerivativeContracts.ItemsSource = DeCompressor.Execute<List<Model.DerivativeContractEntity>>(filteredList[1].ListItem).Take((int)this.objUnderlyingDashBoardEntity.NoOfRows).ToList();
                    this.gridActiveSecurities.ItemsSource = DeCompressor.Execute<List<Model.ActiveSecurityEntity>>(filteredList[2].ListItem).Take((int)this.objUnderlyingDashBoardEntity.NoOfRows).ToList();
                    this.gridActiveContracts.ItemsSource = DeCompressor.Execute<List<Model.ActiveContractEntity>>(filteredList[3].ListItem).Take((int)this.objUnderlyingDashBoardEntity.NoOfRows).ToList();
                }
            }
        }
        #endregion

        #region IBaseControl Members
        /// <summary>
        /// The ClientInformation type falls through every branch and gets an empty title.
        /// </summary>
        public string GetTitle() {
            string title_ = String.Empty;
            if (this._DashboardType == Model.DashboardType.UnderlyingDashBoard)
                title_ = "Underlying DashBoard";
            else if (this._DashboardType == Model.DashboardType.CapitalMTM)
                title_ = "Live MTM Report-Equity";
            else if (this._DashboardType == Model.DashboardType.ExchangeTurnOVer)
                title_ = "Transaction Statistics Report";

            return title_;
        }
        public Control DefaultFocusableControl {
            get { return this.dtTransaction; }
        }
        /// <summary>
        /// This control offers no backstage, CRUD or Excel parameters, so these members return null
        /// or do nothing.
        /// </summary>
        public MyBackStage GetBackStageControl() {
            return null;
        }
        public Operations GetCRUDControl() {
            return null;
        }
        public void IntializeCRUD() {
        }
        public object GetExcelParameters() {
            return null;
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Handlers are removed before Abort; removing one that was never added has no effect, so
        /// all three are unhooked whichever type was used.
        /// </summary>
        public void Dispose() {
            this.listCapitalMTMEntity = null;
            this.listExchangeTurnoverEntity = null;
            if (this._LiveMarginProxy != null) {
                this._LiveMarginProxy.getCapitalMTMCompleted -= new EventHandler<FenraTo.LiveMarginReportProxy.getCapitalMTMCompletedEventArgs>(this._LiveMarginProxy_getCapitalMTMCompleted);
                this._LiveMarginProxy.getExchangeturnoverCompleted -= new EventHandler<FenraTo.LiveMarginReportProxy.getExchangeturnoverCompletedEventArgs>(this._LiveMarginProxy_getExchangeturnoverCompleted);
                this._LiveMarginProxy.getUnderlyingDashBoardCompleted -= new EventHandler<FenraTo.LiveMarginReportProxy.getUnderlyingDashBoardCompletedEventArgs>(this._LiveMarginProxy_getUnderlyingDashBoardCompleted);
                this._LiveMarginProxy.Abort();
                this._LiveMarginProxy = null;
            }
            this.objUnderlyingDashBoardEntity = null;
            this.OkButton = null;
            this.dgvStockHoldings = this.dgvExchangeTurnover = this.dgvDerContarct = this.dgvActiveSecurities = this.dgvActiveContarct = null;
            this.dtTransaction.DataContext = null;
            this.dtTransaction = null;
            this.gcActiveCompany = this.gcActiveContract = this.gcActiverQty = this.gcActiveSymbol = this.gcActiveTtlHoldingQty = this.gcActiveTtlHoldingVal 
                = this.gcActiveValue = this.gcCompany = this.gcDerContract = this.gcDerQty = this.gcDerValue = this.gcSymbol = this.gcTtlHoldingQty = this.gcTtlHoldingVal = null;

            // Events are unsubscribed and columns and sources cleared while the grid references
            // are still set, because they are nulled further down.
            this.gridExchangeTurnover.Loaded -= new RoutedEventHandler(this.gridExchangeTurnover_Loaded);
            this.gridExchangeTurnover.ColumnsPopulated -= new RoutedEventHandler(this.gridExchangeTurnover_ColumnsPopulated);
            this.gridExchangeTurnover.Columns.Clear();
            this.gridActiveContracts.Columns.Clear();
            this.gridActiveSecurities.Columns.Clear();
            this.gridDerivativeContracts.Columns.Clear();
            this.gridStockHoldings.Columns.Clear();

            this.gridExchangeTurnover.ItemsSource
                = this.gridActiveContracts.ItemsSource
                = this.gridActiveSecurities.ItemsSource
                = this.gridDerivativeContracts.ItemsSource
                = this.gridStockHoldings.ItemsSource = null;


            this.gridStockHoldings = this.gridDerivativeContracts = this.gridActiveSecurities = this.gridActiveContracts = this.gridExchangeTurnover = null;
            this.laycntrl.Children.Clear();
            this.laygrpExchTurn.Children.Clear();
            this.laygrpUnderDashBoard.Children.Clear();
            this.laygrpUnderDashBoard = this.laygrpExchTurn = this.laycntrl = null;
            this.layItemSpin = this.layItemTxnDate = null;
            this.navBarGroup1.ImageSource = null;
            this.navBarGroup1.Content = null;
            this.navBarGroup1 = null;
            // Unhooked before navControl is released, which comes two lines later.
            this.navControl.Loaded -= new RoutedEventHandler(this.navControl_Loaded);

            this.navControl.DataContext = null;
            this.navControl = null;
            this.NavPane = null;
            this.spNoOfCopies.DataContext = null;
            this.spNoOfCopies = null;
            this._MyButtonControl = null;
            this.DataContext = null;
            // Clearing the DataContext and Content detaches the remaining bindings and visual tree
            // from this control.
            this.Content = null;
        }
        #endregion
    }
}
#pragma warning restore 1591
