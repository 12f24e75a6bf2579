/*
 * Shows a filter form (exchange, transaction date, entire-expiry flag) and a grid for a live rate
 * and margin summary report fetched from a service. Construction starts an asynchronous
 * exchange-list load that fills the combo box. Submitting validates the form, asks for user
 * details when the current user's stored credentials are incomplete, and then requests the report.
 * Both requests use the shared _Proxy field: a completion handler is attached before each call and
 * removed when the compressed result arrives. Export writes the grid to Excel with an audit line.
 * Dispose detaches handlers, aborts proxies and drops references.
 */
namespace FenraTo.LiveMarginReport
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Windows;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Grid;
    using AppControls;
    using FenraTo.LiveMarginReportProxy;
    using BriroRex;
    using Model;

    public partial class MinimumSpanMargin : BaseControl, IBaseControl
    {
        /// <summary>
        /// Each request overwrites this with a fresh proxy from MyProxyFactory, so it holds
        /// whichever request was started last.
        /// </summary>
        private LiveMarginReportServiceClient _Proxy = null;
        private AuthenticationProxy.AuthenticationServiceClient _AuthenticationProxy = null;
        private UserDetails _UserDetails;
        /// <summary>
        /// Keeps the rows last bound to the grid, after the zero-margin rows are filtered out.
        /// </summary>
        private List<MinimumSpanMarginEntity> _MinimumSpanMarginEntity = null;

        private string _ExportGridName = string.Empty;
        private string _AuditText = string.Empty;
        private ComboBoxSource _Exchange = new ComboBoxSource();

        public MinimumSpanMargin()
        {
            this.InitializeComponent();

            this.Loaded += new RoutedEventHandler(MinimumSpanMargin_Loaded);

            this._CurrActionControl = ActionControl;
            this._MyButtonControl = btnSubmit;

            // The filter entity starts with today's date and EntireExpiry off, so Validation
            // passes on the date without user input.
            this.MinimumSpanMarginContext = new MinimumSpanMarginEntity()
            {
                EntireExpiry = false,
                TransactionDate = DateTime.Now
            };

            // The exchange request is sent before SettingCommand wires the buttons. It completes
            // asynchronously, so the combo box may still be empty when the form first appears.
            this.InitializeComboBoxSource();
            this.SettingCommand();
        }

        #region Property

        /// <summary>
        /// The form's bindings read from and write to LayoutRoot's DataContext. This property is
        /// the only typed access to the selected filters, and it fails once Dispose has cleared
        /// LayoutRoot.
        /// </summary>
        public MinimumSpanMarginEntity MinimumSpanMarginContext
        {
            get
            {
                return (MinimumSpanMarginEntity)LayoutRoot.DataContext;
            }
            set
            {
                LayoutRoot.DataContext = value;
            }
        }

        #endregion

        #region Function

        private void SettingCommand()
        {
            // Both delegates return true after running their action. The shared action and button
            // controls invoke them.
            ActionControl.ExportToExcelFunc = () =>
            {
                this.ExportExcel();
                return true;
            };

            base.MyButtonControl.myButtonFunc = () =>
            {
                this.ExecuteSubmit();
                return true;
            };
        }

        private void ExportExcel()
        {
            // Export runs only after a report has been bound. Before the first submit, and after
            // an empty result, ItemsSource is null.
            if (gridGrossPremium.ItemsSource != null)
            {
                _AuthenticationProxy = MyProxyFactory.GetAuth_Proxy();
                _AuthenticationProxy.OptionHistoryAsync("OPTION_HISTORY_KEY", "OPTION_HISTORY_VALUE", 0);

                ShowTimer = true;
                // Clearing the grid filter means the exported sheet contains every bound row, not
                // just the ones currently visible.
                gridGrossPremium.FilterString = null;

                // The audit line packs the filters into slash-separated parts. For example,
                // exchange "NSE" on a given date with EntireExpiry false gives
                // "FinancialYear:…/Exchange:NSE/TransactionDate:…/False".
                this._AuditText = "FinancialYear:" + CurrentCompany.FinancialYear + "/Exchange:" + MinimumSpanMarginContext.Exchange + "/TransactionDate:" + MinimumSpanMarginContext.TransactionDate + "/" + MinimumSpanMarginContext.EntireExpiry;

                FenraTo.AppResource.ExportToExcel.ExportDataGrid(gridGrossPremium,
                    "Live Rate And Margin Summary Report",
                    "Live Rate And Margin Summary Report",
                    this._AuditText,
                    CurrentCompany.Companyname,
                    "LiveRateNMaginSummaryReport",
                    "LiveRateNMaginSummaryReport",
                    FenraTo.AppResource.AppResources.XLVersion);

                // ShowTimer is switched off straight after the export call returns.
                ShowTimer = false;
            }
        }
        private void InitializeComboBoxSource()
        {
            ShowTimer = true;
            this._Proxy = MyProxyFactory.GetProxy();
            this._Proxy.getAllExchangeCompleted += new EventHandler<getAllExchangeCompletedEventArgs>(_Proxy_getAllExchangeCompleted);
            // The handler subscribed above removes itself when the result arrives, so a reused
            // proxy does not fire it twice.
            this._Proxy.getAllExchangeAsync();
        }

        private void LoadMinimumSpanMargin()
        {
            // The audit entry and the busy indicator are set before the request goes out, on every
            // load.
            MySettings.Audit(this, null);
            ShowTimer = true;

            _Proxy = MyProxyFactory.GetProxy();
            _Proxy.getMinimumSpanMarginCompleted += new EventHandler<getMinimumSpanMarginCompletedEventArgs>(_Proxy_getMinimumSpanMarginCompleted);
            // The user's stored credentials, a prefixed data string, the three filters and the
            // branch ID are passed in. TransactionDate.Value is safe only because Validation
            // rejects a null date first.
            _Proxy.getMinimumSpanMarginAsync(BriroRex.CurrentUser.RakshakUserid, BriroRex.CurrentUser.RakshakUserPassword, string.Format("SRWEBBSE_{0}", BriroRex.CurrentUser.RakshakDataString), MinimumSpanMarginContext.Exchange, MinimumSpanMarginContext.TransactionDate.Value, MinimumSpanMarginContext.EntireExpiry, User._Current.BranchID, string.Empty, "FOWEB001", string.Empty);
        }

        private bool Validation()
        {
            if (string.IsNullOrWhiteSpace(MinimumSpanMarginContext.Exchange))
            {
                this.ShowInformation("Please select exchange.");
                return false;
            }
            // A null TransactionDate becomes an empty string through Convert.ToString, so the
            // whitespace test catches null. DateTime.MinValue, a default date, is rejected
            // separately.
            if (string.IsNullOrWhiteSpace(Convert.ToString(MinimumSpanMarginContext.TransactionDate)) || MinimumSpanMarginContext.TransactionDate == DateTime.MinValue)
            {
                this.ShowInformation("Please select TransactionDate.");
                return false;
            }

            return true;
        }

        private void ExecuteSubmit()
        {
            if (this.Validation())
            {
                // If any one of the three stored values is blank, the details dialog is shown
                // instead of loading. Confirming it raises OkComplete, which starts the load.
                if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) || string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) || string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
                {
                    _UserDetails = new UserDetails();
                    _UserDetails.OkComplete += new EventHandler(UserDetails_OkComplete);

                    // The queued focus call runs inside the modal dialog's message loop, once the
                    // dialog is showing. Calling Focus directly before ShowDialog would run too
                    // early.
                    var d = Dispatcher.BeginInvoke(new Action(() =>
                        {
                            _UserDetails.EY.Focus();
                        }));

                    _UserDetails.ShowDialog();
                }
                else
                {
                    LoadMinimumSpanMargin();
                }
            }
        }

        #endregion

        #region Event

        void MinimumSpanMargin_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler removes itself, so the initial focus and first-item selection happen
            // only on the first load.
            this.Loaded -= new RoutedEventHandler(MinimumSpanMargin_Loaded);

            var d = Dispatcher.BeginInvoke(new Action(() =>
            {
                ExchangeCombox.Focus();
            }));

            // Selecting index 0 picks the first exchange if the list has already arrived. If the
            // list is still empty, nothing is selected.
            ExchangeCombox.SelectedIndex = 0;
        }

        void UserDetails_OkComplete(object sender, EventArgs e)
        {
            this.LoadMinimumSpanMargin();
        }

        void _Proxy_getAllExchangeCompleted(object sender, getAllExchangeCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.getAllExchangeCompleted -= new EventHandler<getAllExchangeCompletedEventArgs>(_Proxy_getAllExchangeCompleted);
            if (e.Error == null)
            {
                // The payload is unzipped first and then deserialized into the combo box source
                // that is bound here.
                this._Exchange = DeCompressor.UnZipObject<ComboBoxSource>(DeCompressor.UnZip(e.Result, true, "GLWEBBOND"));
                ExchangeCombox.ItemsSource = _Exchange;
            }
            else
            {
                // On error the combo box keeps its previous source, which is the empty
                // ComboBoxSource from field initialization.
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            }
        }

        void _Proxy_getMinimumSpanMarginCompleted(object sender, getMinimumSpanMarginCompletedEventArgs e)
        {
            ShowTimer = false;
            this._Proxy.getMinimumSpanMarginCompleted -= new EventHandler<getMinimumSpanMarginCompletedEventArgs>(_Proxy_getMinimumSpanMarginCompleted);
            // The filter pane collapses whether the call succeeded or failed, so the grid or error
            // is visible.
            this.expandSliderPane.IsExpanded = false;
            if (e.Error == null)
            {
                this._MinimumSpanMarginEntity = DeCompressor.UnZipObject<List<MinimumSpanMarginEntity>>(DeCompressor.UnZip(e.Result, true, "GLWEBBOND"));
                // Rows whose TotalMargin is exactly zero are dropped. If none remain, the grid is
                // cleared.
                this._MinimumSpanMarginEntity = _MinimumSpanMarginEntity.Where(GGF => GGF.TotalMargin != 0.00).ToList();

                // For example, rows with TotalMargin 0, 12.5 and 0 leave one row bound to the
                // grid.
                if (this._MinimumSpanMarginEntity.Count > 0)
                {
                    gridGrossPremium.ItemsSource = this._MinimumSpanMarginEntity;
                }
                else
                {
                    // The grid is cleared before the message appears, so results from an earlier
                    // submit do not stay on screen.
                    gridGrossPremium.ItemsSource = null;
                    MyMessageBox msgf = MyMessageHelper.ShowMessage("No Data Found.");
                }
            }
            else
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            }
        }
        #endregion

        public string GetTitle()
        {
            return "Live Rate And Margin Summary Report".ToUpper();
        }

        /// <summary>
        /// The host uses this control to place the initial focus on the exchange selector.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return ExchangeCombox; }
        }

        /// <summary>
        /// This screen has no backstage, CRUD operations or Excel parameters, so these members
        /// return null or do nothing.
        /// </summary>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        public AppControls.Operations GetCRUDControl()
        {
            return null;
        }

        public void IntializeCRUD()
        { }

        public object GetExcelParameters()
        {
            return null;
        }

        /// <summary>
        /// Teardown order matters: MinimumSpanMarginContext is cleared through LayoutRoot, so it
        /// must be set to null before LayoutRoot is. After this runs, the named elements are null
        /// and the control cannot be reused.
        /// </summary>
        public void Dispose()
        {
            if (this._MinimumSpanMarginEntity != null)
                this._MinimumSpanMarginEntity = null;
            if (this._UserDetails != null)
            {
                this._UserDetails.OkComplete -= new EventHandler(UserDetails_OkComplete);
                this._UserDetails.Content = null;
                this._UserDetails = null;
            }
            if (this._Exchange != null)
                this._Exchange = null;
            if (this.MinimumSpanMarginContext != null)
                this.MinimumSpanMarginContext = null;
            if (this._Proxy != null)
            {
                // Handlers are detached before Abort, so a completion raised during the abort does
                // not reach the disposed control.
                this._Proxy.getMinimumSpanMarginCompleted -= new EventHandler<getMinimumSpanMarginCompletedEventArgs>(_Proxy_getMinimumSpanMarginCompleted);
                this._Proxy.getAllExchangeCompleted -= new EventHandler<getAllExchangeCompletedEventArgs>(_Proxy_getAllExchangeCompleted);
                this._Proxy.Abort();
                this._Proxy = null;
            }
            if (this._AuthenticationProxy != null)
            {
                this._AuthenticationProxy.Abort();
                this._AuthenticationProxy= null;
            }
            this.Loaded -= new RoutedEventHandler(MinimumSpanMargin_Loaded);
            this._AuditText = this._ExportGridName = null;
            gridGrossPremium.Columns.Clear();
            gridGrossPremium.ItemsSource = null;
            gridGrossPremium = null;
            ExchangeCombox.DataContext = null;
            ExchangeCombox.ItemsSource = null;
            ExchangeCombox = null;
            navBarControl.DataContext = null;
            navBarControl = null;
            expandSliderPane = null;
            // Children of the layout group and the nav bar group's content are cleared before the
            // fields are released. navBarGroup1 is null-checked here, unlike the other elements.
            layoutGroup2.Children.Clear();
            layoutGroup2 = null;
            if (navBarGroup1 != null)
            {
                navBarGroup1.Content = null;
                navBarGroup1 = null;
            }
            EntireExpiryCheckBox.DataContext = null;
            EntireExpiryCheckBox = null;
            btnSubmit = null;
            ActionControl = null;
            gridView1 = null;
            LayoutRoot.DataContext = null;
            LayoutRoot = null;
            this.DataContext = null;
            this.Content = null;
        }

        /// <summary>
        /// This runs once, because it unsubscribes itself. The dialog opened here has no OkComplete
        /// handler attached, so confirming it does not start a report load.
        /// </summary>
        private void NavBarGroup_Loaded(object sender, RoutedEventArgs e)
        {
            navBarGroup1.Loaded -= new RoutedEventHandler(NavBarGroup_Loaded);
            this._UserDetails = new UserDetails();
            var d = Dispatcher.BeginInvoke(new Action(() =>
                {
                    _UserDetails.EY.Focus();
                }));

            // ShowDialog blocks until the dialog closes. Only then is the focus move back to the
            // exchange combo box queued.
            var result = _UserDetails.ShowDialog();
            Dispatcher.BeginInvoke(new Action(() =>
            {
                ExchangeCombox.Focus();
            }));
        }
    }
}
