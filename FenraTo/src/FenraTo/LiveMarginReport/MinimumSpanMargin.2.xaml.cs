/*
 * Code-behind for a report screen that fetches minimum span margin rows for a chosen exchange and
 * transaction date and shows them in a grid. The constructor binds a new MinimumSpanMarginEntity
 * as the form's data context, requests the exchange list and wires the OK and Excel toolbar
 * actions. OK validates the form and asks for service credentials through the UserDetails dialog
 * when any is blank, then calls the service. Each service call creates its own client, subscribes
 * a completion handler and unsubscribes it once the compressed result is unpacked. Dispose
 * detaches handlers, aborts clients and releases the controls.
 */
using AppControls;
using FenraTo.LiveMarginReportProxy;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace FenraTo.LiveMarginReport
{
    public partial class MinimumSpanMargin : BaseControl, IBaseControl
    {
        #region MinimumSpanMargin Constructor

        public MinimumSpanMargin()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MinimumSpanMargin_Loaded);

            _CurrActionControl = navCrud;
            _MyButtonControl = mybuttonControl;

            // The defaults are the current date and time as the transaction date and EntireExpiry
            // off. Exchange is left unset here.
            MinimumSpanMarginContext = new MinimumSpanMarginEntity()
            {
                EntireExpiry = false,
                TransactionDate = DateTime.Now
            };

            // Starts the exchange request without waiting for it. The combo box is filled later in
            // _Proxy_getAllExchangeCompleted.
            getExchangeList();
            ButtonFunc();
        }

        #endregion

        #region MinimumSpanMargin Declarations

        UserDetails UserDetails;
        LiveMarginReportServiceClient _Proxy = null;
        AuthenticationProxy.AuthenticationServiceClient _Proxyauthentctn = null;
        List<MinimumSpanMarginEntity> _MinimumSpanMarginList = null;
        string sRepHdr = string.Empty;
        string lcStr = string.Empty;
        ComboBoxSource exchangeList = new ComboBoxSource();
        /// <summary>
        /// Local Variable to get access to MinimumSpanMargin Entity.
        /// </summary>
        public MinimumSpanMarginEntity MinimumSpanMarginContext
        {
            // The entity is held as LayoutRoot's DataContext, not in a field, so assigning it
            // replaces the object the form binds to.
            get { return (MinimumSpanMarginEntity)LayoutRoot.DataContext; }
            set { LayoutRoot.DataContext = value; }
        }
        #endregion

        #region MinimumSpanMargin  Methods

        /// <summary>
        /// Function to Create Operation Tool Bar
        /// </summary>
        private void ButtonFunc()
        {
            // Both callbacks return true whatever happens, so the toolbar never receives a failure
            // signal from the export or the OK action.
            navCrud.ExportToExcelFunc = new Func<bool>(delegate
            {
                GenerateExcelForAllcClient();
                return true;
            });
            MyButtonControl.myButtonFunc = new Func<bool>(delegate
            {
                MyOKClick();
                return true;
            });
        }
        
        private void GenerateExcelForAllcClient()
        {
            // Export does nothing until a search has filled the grid. A search that finds no rows
            // also resets ItemsSource to null and blocks export.
            if (gridMinimumSpan.ItemsSource != null)
            {
                _Proxyauthentctn = ServiceFactory.CreateAuthenticationClient();
                // Records the Excel click through the authentication service, with no completion
                // handler attached.
                _Proxyauthentctn.OptionHistoryAsync("LM Reports", "Minimum Span Margin - Excel Click", 0);

                this.ShowTimer = true;
                gridMinimumSpan.FilterString = null;
                // Header segments are joined with '|'. TransactionDate and EntireExpiry use their
                // default string form, so a null date leaves that segment empty.
                sRepHdr = "Minimum Span Margin for the Financial Year : " + CurrentCompany.FinancialYear
                + "|Exchange : " + MinimumSpanMarginContext.Exchange
                + "|Transaction Date : " + MinimumSpanMarginContext.TransactionDate
                + "|Expiry Rate : " + MinimumSpanMarginContext.EntireExpiry;
                ExportToExcel.ExportDataGrid(gridMinimumSpan, "MinSpanMagin", "MinSpanMagin", sRepHdr, CurrentCompany.Companyname, "CCLIENTNAME|CBRANCHCODE", "Cyan|Yellow", AppResources.XLVersion);

                // ShowTimer is reset right after ExportDataGrid returns, with nothing awaited in
                // between.
                this.ShowTimer = false;
            }
        }

        /// <summary>
        /// Function to get Exchange List.
        /// </summary>
        private void getExchangeList()
        {
            this.ShowTimer = true;
            _Proxy = ServiceFactory.CreateLiveMarginReportClient();
            _Proxy.getAllExchangeCompleted += new EventHandler<getAllExchangeCompletedEventArgs>(_Proxy_getAllExchangeCompleted);
            _Proxy.getAllExchangeAsync();
        }

        /// <summary>
        /// Function to get MinimumSpanMargin  List.
        /// </summary>
        private void getMinimumSpan()
        {
            BriroRex.MySettings.Audit(this);
            this.ShowTimer = true;
            // A new client replaces _Proxy on every request. The completion handlers therefore
            // detach from whichever client _Proxy holds when they run.
            _Proxy = ServiceFactory.CreateLiveMarginReportClient();
            _Proxy.getMinimumSpanMarginCompleted += new EventHandler<getMinimumSpanMarginCompletedEventArgs>(_Proxy_getMinimumSpanMarginCompleted);
            // Credentials come from CurrentUser, which MyOKClick has checked are non-blank or had
            // filled through UserDetails. The data string gets a fixed '~forgetme' suffix.
            // TransactionDate.Value relies on ValidateSpanMargin having rejected a null date.
            _Proxy.getMinimumSpanMarginAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, string.Format("{0}~forgetme", CurrentUser.RakshakDataString),
            MinimumSpanMarginContext.Exchange,
            MinimumSpanMarginContext.TransactionDate.Value,
            MinimumSpanMarginContext.EntireExpiry,
            BriroRex.User._Current.BranchID, string.Empty, "SERVICE_KEY_PLACEHOLDER", string.Empty);
        }

        /// <summary>
        /// Function to Check all the validation rules.
        /// </summary>
        /// <returns>bool</returns>
        private bool ValidateSpanMargin()
        {
            if (string.IsNullOrWhiteSpace(MinimumSpanMarginContext.Exchange))
            {
                base.ShowInformation("Exchange code should not be blank");
                return false;
            }

            // A null TransactionDate converts to an empty string and fails the first test.
            // DateTime.MinValue is also rejected, so a default date cannot reach the service.
            if (string.IsNullOrWhiteSpace(System.Convert.ToString(MinimumSpanMarginContext.TransactionDate)) || MinimumSpanMarginContext.TransactionDate == DateTime.MinValue)
            {
                base.ShowInformation("Transaction Date should not be blank");
                return false;
            }
            return true;
        }

        #endregion

        #region MinimumSpanMargin  Events

        private void MyOKClick()
        {
            if (ValidateSpanMargin())
            {
                // If any of the three credential values is blank, the fetch waits for the dialog.
                // Its OkComplete event then calls getMinimumSpan instead.
                if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) || string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) || string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
                {
                    this.UserDetails = new UserDetails();
                    this.UserDetails.OkComplete += new EventHandler(UserDetails_OkComplete);
                    // The focus call is queued on the dispatcher so it runs once the dialog is
                    // showing, not before ShowDialog.
                    this.Dispatcher.BeginInvoke((Action)(() => { this.UserDetails.txtUserName.Focus(); }));
                    this.UserDetails.ShowDialog();
                }
                else
                    getMinimumSpan();
            }
        }

        private void MinimumSpanMargin_Loaded(object sender, RoutedEventArgs e)
        {
            // Unhooks itself so the focus and default selection are applied only on the first
            // Loaded event.
            this.Loaded -= new RoutedEventHandler(MinimumSpanMargin_Loaded);
            base.Dispatcher.BeginInvoke((Action)(() => { cboExchange.Focus(); }));
            cboExchange.SelectedIndex = 0;
        }

        private void UserDetails_OkComplete(object sender, EventArgs e)
        {
            getMinimumSpan();
        }

        /// <summary>
        /// Event to handle the service OnCompleted For getExchangeList.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _Proxy_getAllExchangeCompleted(object sender, getAllExchangeCompletedEventArgs e)
        {
            ShowTimer = false;
            // Detaching here keeps a later subscription on the same client from running this
            // handler twice.
            _Proxy.getAllExchangeCompleted -= _Proxy_getAllExchangeCompleted;
            if (e.Error == null)
            {
                // The result is a zipped payload that DeCompressor unpacks and turns into the
                // ComboBoxSource for the combo box.
                exchangeList = DeCompressor.Execute<ComboBoxSource>((DeCompressor.UnZip(e.Result, true, ".txt")));
                cboExchange.ItemsSource = exchangeList;
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }

        /// <summary>
        /// Event to handle the service OnCompleted For getMinimumSpanMargin.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _Proxy_getMinimumSpanMarginCompleted(object sender, getMinimumSpanMarginCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.getMinimumSpanMarginCompleted -= _Proxy_getMinimumSpanMarginCompleted;
            // Collapses the criteria panel whether the call succeeded or failed.
            NavView.IsExpanded = false;

            if (e.Error == null)
            {
                _MinimumSpanMarginList = DeCompressor.Execute<List<MinimumSpanMarginEntity>>((DeCompressor.UnZip(e.Result, true, ".txt")));

                // Rows whose TotalMargin is exactly zero are dropped. For example, rows with
                // totals 0, 150 and -20 leave two rows.
                _MinimumSpanMarginList = _MinimumSpanMarginList.Where(p => p.TotalMargin != 0).ToList();
                if (_MinimumSpanMarginList.Count > 0)
                {
                    gridMinimumSpan.ItemsSource = _MinimumSpanMarginList;
                }
                else
                {
                    // Setting ItemsSource to null when no rows remain also disables Excel export
                    // until the next search returns rows.
                    gridMinimumSpan.ItemsSource = null;
                    MyMessageHelper.ShowMessage("Details does not exist for Criteria Selected by You.");
                }
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }

        #endregion

        #region IBaseControl Members

        public string GetTitle()
        {
            return "Minimum Span Margin";
        }

        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return cboExchange; }

        }

        public MyBackStage GetBackStageControl()
        {
            // This screen provides no backstage, CRUD control or Excel parameters, so callers get
            // null from these members.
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
        /// Handlers are removed before Abort so a late completion cannot touch the grid or controls
        /// released below. Newly created delegates compare equal to the subscribed ones, so these
        /// removals take effect.
        /// </summary>
        public void Dispose()
        {
            _MinimumSpanMarginList = null;
            if (this.UserDetails != null)
            {
                this.UserDetails.OkComplete -= new EventHandler(UserDetails_OkComplete);
                this.UserDetails.Content = null;
                this.UserDetails = null;
            }
            if (exchangeList != null)
                exchangeList = null;

            if (MinimumSpanMarginContext != null)
                MinimumSpanMarginContext = null;

            if (_Proxy != null)
            {
                _Proxy.getMinimumSpanMarginCompleted -= new EventHandler<getMinimumSpanMarginCompletedEventArgs>(_Proxy_getMinimumSpanMarginCompleted);
                _Proxy.getAllExchangeCompleted -= new EventHandler<getAllExchangeCompletedEventArgs>(_Proxy_getAllExchangeCompleted);
                _Proxy.Abort();
                _Proxy = null;
            }
            if (_Proxyauthentctn != null)
            {
                _Proxyauthentctn.Abort();
                _Proxyauthentctn = null;
            }
            this.Loaded -= MinimumSpanMargin_Loaded;

            sRepHdr = lcStr = null;
            // Grid, combo box, nav and button controls are cleared and released. After this the
            // control cannot be reused, because MinimumSpanMarginContext reads LayoutRoot.
            gridMinimumSpan.Columns.Clear();
            gridMinimumSpan.ItemsSource = null;
            gridMinimumSpan = null;

            cboExchange.DataContext = null;
            cboExchange.ItemsSource = null;
            cboExchange = null;

            navControl.DataContext = null;
            navControl = null;

            NavView = null;

            GrBox.Children.Clear();
            GrBox = null;

            if (navbar != null)
            { navbar.Content = null; navbar = null; }

            chkEntireExpiry.DataContext = null;
            chkEntireExpiry = null;

            mybuttonControl = null;
            navCrud = null;
            dgvMinimumSpan = null;

            LayoutRoot.DataContext = null;
            LayoutRoot = null;

            this.DataContext = null;
            this.Content = null;

        }
        #endregion

        /// <summary>
        /// Shows the credentials dialog when the nav bar first loads but does not subscribe to
        /// OkComplete, so confirming it starts no fetch and the user still presses OK. Focus then
        /// returns to the exchange combo box.
        /// </summary>
        private void NavBarGroup_Loaded(object sender, RoutedEventArgs e)
        {
            navbar.Loaded -= NavBarGroup_Loaded;

            UserDetails = new UserDetails();
            this.Dispatcher.BeginInvoke((Action)(() => { this.UserDetails.txtUserName.Focus(); }));
            this.UserDetails.ShowDialog();
            base.Dispatcher.BeginInvoke((Action)(() => { cboExchange.Focus(); }));
        }
    }
}
