/*
 * Fetches turnover rows for a transaction date from the live margin report service and shows them
 * in a grid, scaled to a chosen amount unit. Loaded builds the criteria object bound to the
 * layout. The OK button either asks for credentials through UserDetails or calls CallMethods
 * directly, which starts an async request. Its completion handler unpacks the rows, divides each
 * TEMP value by Divider and binds the grid. Changing the unit rescales the stored rows from their
 * TEMP fields, so the unscaled figures stay intact, and Dispose unhooks handlers, aborts the
 * client and releases control references.
 */
using AppControls;
using DevExpress.Xpf.Editors;
using FenraTo;
using FenraTo.LiveMarginReportProxy;
using Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
namespace FenraTo.LiveMarginReport

{
    public partial class TurnoverDashboard : BaseControl, IBaseControl
    {
        #region Declaration
        /// <summary>
        /// A new client is created on every request and only the latest one is kept, so Dispose can
        /// unsubscribe and abort it.
        /// </summary>
        LiveMarginReportServiceClient _LiveMarginProxy = null;
        TurnoverDashBoardCriteria objTurnoverDashBoardCriteria = null;
        /// <summary>
        /// The rows currently bound to the grid; each TEMP field holds the service value, and the
        /// matching display field holds that value divided by Divider.
        /// </summary>
        List<TurnoverDashBoardEnity> listturnover = null;
        /// <summary>
        /// Refers to the same list as the last successful service result, not a copy;
        /// chkClientDealer_EditValueChanged rebinds the grid to it.
        /// </summary>
        List<TurnoverDashBoardEnity> listturnoverClientTemp = null;
        /// <summary>
        /// Divisor for the displayed amounts: 1, 1000, 100000 or 10000000 for cboAmountIn indexes 0
        /// to 3, starting at 1 so raw values show.
        /// </summary>
        int Divider = 1;
        Model.DashboardType _DashboardType;
        #endregion

        #region Constructor      
        public TurnoverDashboard()
        {
            InitializeComponent();
            this.Loaded += TurnoverDashboard_Loaded;
            _MyButtonControl = OkButton;
            // The button's callback runs MyButtonEdit_Click and always reports true.
            OkButton.myButtonFunc = new Func<bool>(() => { MyButtonEdit_Click(); return true; });

        }

        /// <summary>
        /// Hooks Loaded, which creates the criteria object that CallMethods reads.
        /// </summary>
        public TurnoverDashboard(DashboardType dashboardType)
        {
            InitializeComponent();
            _DashboardType = dashboardType;
            this.Loaded += TurnoverDashboard_Loaded;
            _MyButtonControl = OkButton;
            OkButton.myButtonFunc = new Func<bool>(() => { MyButtonEdit_Click(); return true; });
        }

        #endregion

        #region Methods

        void AddDefaultDetails()
        {
            // The chained assignment makes the field and the layout's DataContext the same object,
            // so the date a user edits is the one CallMethods sends; the date defaults to now.
            laycntrl.DataContext = objTurnoverDashBoardCriteria = new TurnoverDashBoardCriteria()
            {
                TransactionDate = System.DateTime.Now,
                IsClient = true
            };
        }

        void CallMethods()
        {
            BriroRex.MySettings.Audit(this);
            ShowTimer = true;
            _LiveMarginProxy = ServiceFactory.CreateLiveMarginReportClient();
            // IsChecked is a nullable bool, and Convert.ToBoolean turns an unset (null) state into
            // false.
            _LiveMarginProxy.getTurnoverDashBoardAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString,
                objTurnoverDashBoardCriteria.TransactionDate, Convert.ToBoolean(chkStrikePremium.IsChecked), 0);
            _LiveMarginProxy.getTurnoverDashBoardCompleted += _LiveMarginProxy_getTurnoverDashBoardCompleted;
        }

        private void cboAmountIn_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            ComboBoxEdit cboAmountIn = (ComboBoxEdit)sender;

            // Any index outside 0 to 3, such as -1 with nothing selected, leaves Divider
            // unchanged.
            int iSelectedinex = cboAmountIn.SelectedIndex;
            if (iSelectedinex.Equals(0))
                this.Divider = 1;
            else if (iSelectedinex.Equals(1))
                this.Divider = 1000;
            else if (iSelectedinex.Equals(2))
                this.Divider = 100000;
            else if (iSelectedinex.Equals(3))
                this.Divider = 10000000;
            // Rows are rescaled only once the grid has data; before that, the completion handler
            // applies the current Divider. Example: index 2 with NTOTALTURNTEMP 2500000 gives
            // NTOTALTURN 25.
            if (gridTurnoverDashboard.ItemsSource != null)
            {
                if (listturnover != null)
                {
                    foreach (var i in listturnover)
                    {
                        i.NDELIVERYTURN = i.NDELIVERYTURNTEMP / Divider;
                        i.NJOBBINGTURN = i.NJOBBINGTURNTEMP / Divider;
                        i.NFUTTOTAL = i.NFUTTOTALTEMP / Divider;
                        i.NOPTTOTAL = i.NOPTTOTALTEMP / Divider;
                        i.NCURFUTTOTAL = i.NCURFUTTOTALTEMP / Divider;
                        i.NCUROPTTOTAL = i.NCUROPTTOTALTEMP / Divider;
                        i.NCOMFUTTOTAL = i.NCOMFUTTOTALTEMP / Divider;
                        i.NCOMOPTTOTAL = i.NCOMOPTTOTALTEMP / Divider;
                        i.NTOTALTURN = i.NTOTALTURNTEMP / Divider;
                    }
                }
                // The same list is assigned again after its values have changed.
                gridTurnoverDashboard.ItemsSource = listturnover;
            }


        }

        #endregion

        #region EventHandler
        private void TurnoverDashboard_Loaded(object sender, RoutedEventArgs e)
        {
            AddDefaultDetails();
        }

        private void MyButtonEdit_Click()
        {
            // If any of the three credentials is blank, the request is deferred until the
            // UserDetails window raises OkComplete.
            if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) ||
                  string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) ||
                  string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
            {
                UserDetails frmrakshak = new UserDetails();
                // Every click made while credentials are blank opens another window with its own
                // subscription.
                frmrakshak.OkComplete += UserDetails_OkComplete;
                frmrakshak.Show();
            }
            else
                CallMethods();
        }

        private void UserDetails_OkComplete(object sender, EventArgs e)
        {
            CallMethods();
        }

        private void chkClientDealer_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The checkbox value is not read; the grid is rebound to the last result, or to an
            // empty list if none has arrived, and listturnover follows so later rescaling acts on
            // what is shown.
            if (listturnoverClientTemp == null)
                gridTurnoverDashboard.ItemsSource = listturnover = new List<TurnoverDashBoardEnity>();
            else
                gridTurnoverDashboard.ItemsSource = listturnover = listturnoverClientTemp;
        }
        void _LiveMarginProxy_getTurnoverDashBoardCompleted(object sender, getTurnoverDashBoardCompletedEventArgs e)
        {
            ShowTimer = false;
            NavPane.IsExpanded = false;
            ((LiveMarginReportServiceClient)sender).getTurnoverDashBoardCompleted -= _LiveMarginProxy_getTurnoverDashBoardCompleted;
            if (e.Error == null)
            {
                FenraTo.DeCompressor.Execute(e.Result, out listturnover, true);
                if (listturnover != null)
                {
                    // This uses the Divider in effect when the result arrives, so a unit chosen
                    // before the reply is already applied.
                    foreach (var i in listturnover)
                    {
                        i.NDELIVERYTURN = i.NDELIVERYTURNTEMP / Divider;
                        i.NJOBBINGTURN = i.NJOBBINGTURNTEMP / Divider;
                        i.NFUTTOTAL = i.NFUTTOTALTEMP / Divider;
                        i.NOPTTOTAL = i.NOPTTOTALTEMP / Divider;
                        i.NCURFUTTOTAL = i.NCURFUTTOTALTEMP / Divider;
                        i.NCUROPTTOTAL = i.NCUROPTTOTALTEMP / Divider;
                        i.NCOMFUTTOTAL = i.NCOMFUTTOTALTEMP / Divider;
                        i.NCOMOPTTOTAL = i.NCOMOPTTOTALTEMP / Divider;
                        i.NTOTALTURN = i.NTOTALTURNTEMP / Divider;
                    }
                }
                gridTurnoverDashboard.ItemsSource = listturnover;
                // The list is kept so the client/dealer toggle can restore it later.
                listturnoverClientTemp = listturnover;
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }
        #endregion

        #region IBaseControl
        public string GetTitle()
        {
            return "Live Turnover Report";
        }

        public Control DefaultFocusableControl
        {
            // The date editor receives the default focus.
            get { return dtTransaction; }
        }

        /// <summary>
        /// This screen provides no backstage, CRUD control or Excel parameters, so these interface
        /// members return null or do nothing.
        /// </summary>
        public MyBackStage GetBackStageControl()
        { return null; }

        public Operations GetCRUDControl()
        { return null; }

        public void IntializeCRUD()
        {

        }
        public object GetExcelParameters()
        {
            return null;
        }

        /// <summary>
        /// The client is detached and aborted first, so a late reply cannot reach the handler after
        /// the grid and panel references below are nulled.
        /// </summary>
        public void Dispose()
        {
            if (_LiveMarginProxy != null)
            {
                _LiveMarginProxy.getTurnoverDashBoardCompleted -= _LiveMarginProxy_getTurnoverDashBoardCompleted;
                _LiveMarginProxy.Abort();
                _LiveMarginProxy = null;
            }
            objTurnoverDashBoardCriteria = null;

            listturnover = null;
            listturnoverClientTemp = null;
            this.Loaded -= TurnoverDashboard_Loaded;
            dtTransaction = null;

            gridTurnoverDashboard.ItemsSource = null;
            gridTurnoverDashboard.Columns.Clear();
            gridTurnoverDashboard = null;
            laycntrl.Children.Clear();
            laycntrl = null;
            layItemCheck = layItemTxnDate = null;

            navBarGroup1.ImageSource = null;
            navBarGroup1.Content = null;
            navBarGroup1 = null;
            navControl = null;
            NavPane = null;

            // The handler is removed while the combo reference is still available; it cannot be
            // reached once it is nulled.
            cboAmountIn.SelectedIndexChanged -= cboAmountIn_SelectedIndexChanged;
            cboAmountIn.ItemsSource = null;
            cboAmountIn = null;

            chkStrikePremium = null;
            dgvTurnoverDashboard = null;
            _MyButtonControl = null;
            gcBandCash = gcBandName = gcBandFO = gcBandComTurn = null;
            gcCashDelivery = gcBranchCode = gcCashDeliveryTemp = gcCashIntraday = gcCashIntradayTemp = gcClientCode = gcClientName = gcComFutureTurnover = gcComFutureTurnoverTemp = gcComOptionTurnover = gcComOptionTurnoverTemp = gcFamilyCode = gcFOFutureTurnover
                 = gcFOFutureTurnoverTemp = gcFOOptionTurnover = gcFOOptionTurnoverTemp = gcNCURFUTTOTAL = gcNCURFUTTOTALTemp = gcNCUROPTTOTAL = gcNCUROPTTOTALTemp = gcRoCode = gcTotalTurn = gcTotalTurnTemp = null;
            Divider = 0;
            OkButton = null;
            this.DataContext = null;
            this.Content = null;
        }
        #endregion
    }
}
