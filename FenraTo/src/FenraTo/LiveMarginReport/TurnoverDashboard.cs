/*
 * A turnover statement screen: when it loads it binds a fresh criteria object, dated now and with
 * IsClient true, to the main grid. The button handler either opens a login window when any stored
 * credential is blank or asks the service for turnover rows for the chosen date and client/dealer
 * flag. The completion handler fills the list, divides every raw TEMP amount by the chosen unit
 * divisor into its display field, and binds the list to the grid. Changing the unit recomputes
 * those fields from the TEMP values, and Dispose unhooks handlers, aborts the proxy and clears
 * every field.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using AppControls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using FenraTo.LiveMarginReport;
using Model;

namespace FenraTo.LiveMarginReport
{
    /// <summary>
    /// Interaction logic for LiveMarginTurnOver.xaml
    /// </summary>
    public partial class TurnoverDashboard :BaseControl, IBaseControl
    {
        /// <summary>
        /// Kept as a field so that Dispose can unhook the completion handler and abort a request
        /// still in flight.
        /// </summary>
        private LiveMarginReportProxy.LiveMarginReportServiceClient _LiveMarginProxy = null;
        /// <summary>
        /// Only stored by the second constructor; nothing else in this class reads it.
        /// </summary>
        Model.DashboardType _dashtype;
        TurnoverDashBoardCriteria _Criteria = null;
        /// <summary>
        /// _lstTurnOver is the list shown in the grid; _lstTurnOverTemp holds the last fetched list
        /// for the client/dealer toggle.
        /// </summary>
        List<TurnoverDashBoardEnity> _lstTurnOver = null, _lstTurnOverTemp = null;
        /// <summary>
        /// Divisor for displayed amounts, set from the unit combo: 1, 1000, 100000 or 10000000,
        /// where 1 shows raw amounts.
        /// </summary>
        private int intAmountIn = 1;

        public TurnoverDashboard()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(TurnoverDashboard_Loaded);
            // The button's function runs the fetch-or-login path and reports true.
            _MyButtonControl = myButtonControl;
            myButtonControl.myButtonFunc = ()=>
            {
                ShowClientDevPages();
                return true;
            };
        }

        public TurnoverDashboard(DashboardType dashboardType)
        {
            InitializeComponent();
            _dashtype = dashboardType;
            // Hooking Loaded creates the criteria.
            this.Loaded += new RoutedEventHandler(TurnoverDashboard_Loaded);
            _MyButtonControl = myButtonControl;
            myButtonControl.myButtonFunc = () =>
            {
                ShowClientDevPages(); return true;
            };
        }
        /// <summary>
        /// Runs on each Loaded event, so reloading the control resets the date to now and drops
        /// earlier criteria edits.
        /// </summary>
        void InitApplication()
        {           
            _Criteria = new TurnoverDashBoardCriteria()
            {
                TransactionDate = DateTime.Now, 
                IsClient = true
            };

            grdMainDashBoard.DataContext = _Criteria;
        }

        void GetTurnIverData()
        {
            // Records an audit entry before each request.
            BriroRex.MySettings.Audit(this, null);

            // The busy indicator stays on until the completion handler clears it.
            base.ShowTimer = true;
            _LiveMarginProxy = A.JJ.EZ();

            // Sends the stored credentials, the criteria date and the checkbox state, with a null
            // IsChecked becoming false.
            _LiveMarginProxy.getTurnoverDashBoardAsync(CurrentUser.RakshakUserid,CurrentUser.RakshakUserPassword,CurrentUser.RakshakDataString,_Criteria.TransactionDate, Convert.ToBoolean(chkClientDealer.IsChecked), 0);
            // A new subscription is added per request; the completion handler removes it again, so
            // handlers do not pile up.
            _LiveMarginProxy.getTurnoverDashBoardCompleted += new EventHandler<FenraTo.LiveMarginReportProxy.getTurnoverDashBoardCompletedEventArgs>(_LiveMarginProxy_getTurnoverDashBoardCompleted);
        }

        private void cboAmountIn_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            ComboBoxEdit combo = (ComboBoxEdit)sender;
            System.Int32 index = (System.Int32)combo.SelectedIndex;

            // Indexes above 3 leave the previous divisor unchanged. With index 2 the divisor is
            // 100000, so a stored 2500000 shows as 25.
            if (index.Equals(0))
                intAmountIn = 1;
            else if (index.Equals(1))
                intAmountIn = 1000;
            else if (index.Equals(2))
                intAmountIn = 100000;
            else if (index.Equals(3))
                intAmountIn = 10000000; 

            // Before the first fetch there is nothing to rescale, but the new divisor is still
            // applied when data arrives.
            if (grdLiveMarginTurnOver.ItemsSource != null)
            {
                if (_lstTurnOver != null)
                {
                    foreach (var f in _lstTurnOver)
                    {
                        // Each display field is always recomputed from its TEMP original, so
                        // switching units repeatedly does not compound the division.
                        f.NDELIVERYTURN = f.NDELIVERYTURNTEMP / intAmountIn;
                        f.NJOBBINGTURN = f.NJOBBINGTURNTEMP / intAmountIn;
                        f.NFUTTOTAL = f.NFUTTOTALTEMP / intAmountIn;
                        f.NOPTTOTAL = f.NOPTTOTALTEMP / intAmountIn;
                        f.NCURFUTTOTAL = f.NCURFUTTOTALTEMP / intAmountIn;
                        f.NCUROPTTOTAL = f.NCUROPTTOTALTEMP / intAmountIn;
                        f.NCOMFUTTOTAL = f.NCOMFUTTOTALTEMP / intAmountIn;
                        f.NCOMOPTTOTAL = f.NCOMOPTTOTALTEMP / intAmountIn;
                        f.NTOTALTURN = f.NTOTALTURNTEMP / intAmountIn;
                    }
                }
                // Rebinds the grid to the rescaled list.
                grdLiveMarginTurnOver.ItemsSource = _lstTurnOver;
            }
        }

        private void TurnoverDashboard_Loaded(object sender, RoutedEventArgs e)
        {
            InitApplication();
        }
        void ShowClientDevPages()
        {
            // If any of the three credentials is blank, the login window is shown, and its
            // OkComplete event starts the fetch later.
            if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) || string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) || string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
            {
                var frmLogin = new UserDetails();
                frmLogin.OkComplete += new EventHandler(UserDetails_OkComplete);
                frmLogin.Show();
            }
            else
                GetTurnIverData();
        }
        void UserDetails_OkComplete(object sender, EventArgs e)
        {
            GetTurnIverData();
        }
        private void chkClientDealer_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // After a fetch both fields refer to the same list, so toggling rebinds the current
            // rows with their present scaling. Before any fetch, the grid gets an empty list.
            if (_lstTurnOverTemp == null)
                grdLiveMarginTurnOver.ItemsSource = _lstTurnOver = new List<TurnoverDashBoardEnity>();
            else
                grdLiveMarginTurnOver.ItemsSource = _lstTurnOver = _lstTurnOverTemp;
        }
        #region _LiveMarginProxy_getTurnoverDashBoardCompleted
        void _LiveMarginProxy_getTurnoverDashBoardCompleted(object sender, LiveMarginReportProxy.getTurnoverDashBoardCompletedEventArgs e)
        {
            // Clears the busy indicator and collapses the flyout whether the call succeeded or
            // failed.
            base.ShowTimer = false;
            FlyOutControl.IsExpanded = false;
            ((LiveMarginReportProxy.LiveMarginReportServiceClient)sender).getTurnoverDashBoardCompleted -= new EventHandler<LiveMarginReportProxy.getTurnoverDashBoardCompletedEventArgs>(_LiveMarginProxy_getTurnoverDashBoardCompleted);

            if (e.Error == null)
            {
                // _lstTurnOver is filled through the out parameter and may come back null, which
                // the check below allows for.
                DeCompressor.FZ(e.Result, out _lstTurnOver, true);

                if (_lstTurnOver != null)
                {
                    foreach (var f in _lstTurnOver)
                    {
                        // Uses the divisor chosen at completion time, so a unit picked while the
                        // request was running still applies.
                        f.NDELIVERYTURN = f.NDELIVERYTURNTEMP / intAmountIn;
                        f.NJOBBINGTURN = f.NJOBBINGTURNTEMP / intAmountIn;
                        f.NFUTTOTAL = f.NFUTTOTALTEMP / intAmountIn;
                        f.NOPTTOTAL = f.NOPTTOTALTEMP / intAmountIn;
                        f.NCURFUTTOTAL = f.NCURFUTTOTALTEMP / intAmountIn;
                        f.NCUROPTTOTAL = f.NCUROPTTOTALTEMP / intAmountIn;
                        f.NCOMFUTTOTAL = f.NCOMFUTTOTALTEMP / intAmountIn;
                        f.NCOMOPTTOTAL = f.NCOMOPTTOTALTEMP / intAmountIn;
                        f.NTOTALTURN = f.NTOTALTURNTEMP / intAmountIn;
                    }
                }

                grdLiveMarginTurnOver.ItemsSource = _lstTurnOver;
                // Keeps the same reference for the client/dealer toggle to rebind.
                _lstTurnOverTemp = _lstTurnOver;
            }
            else
            {
                // On error the grid and both lists keep whatever they held before.
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            }            
        }
        #endregion

        #region IBaseControl Members

        public string GetTitle()
        {
            return "Turnover Statement";
        }
        public Control DefaultFocusableControl
        {
            // The transaction date editor takes focus first.
            get { return edtTransactionDate; }
        }
        public AppControls.MyBackStage GetBackStageControl()
        {
            // This screen offers no backstage, CRUD toolbar or Excel export parameters, so these
            // members return null or do nothing.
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

        #region IDisposable Members
        public void Dispose()
        {
            // Detaching before Abort keeps a late completion from running against the controls
            // cleared below.
            if (_LiveMarginProxy != null)
            {
                _LiveMarginProxy.getTurnoverDashBoardCompleted -= new EventHandler<LiveMarginReportProxy.getTurnoverDashBoardCompletedEventArgs>(_LiveMarginProxy_getTurnoverDashBoardCompleted);
                _LiveMarginProxy.Abort();
                _LiveMarginProxy = null;
            }

            _Criteria = null;
            _lstTurnOver = null;
            _lstTurnOverTemp = null;

            // After this point every field is null, so the control cannot be loaded or used again.
            this.Loaded -= new RoutedEventHandler(TurnoverDashboard_Loaded);

            edtTransactionDate = null;
            turnoverBand2 = turnoverBand4 = turnoverBand3 = turnoverBand1 = null;
            turnoverRertcno = turnoverScripName = turnoverDeliveryTurnover = turnoverCurFutTotal = turnoverCurOptTotal = turnoverTotalFandO = turnoverTotalTurnover = null;
            celltxtClientCode = celltxtClientName = celltxtDealerCode = celltxtDealerName = null;
            turnoverJobbingTurnover = celltxtClientFUTExp = celltxtClientOPTExp = null;
            celltxtFUTExp = celltxtOPTExp = celltxtTotalExp = null;
            turnoverb_name = turnoverCurFUTb_name = turnoverCurOPTb_name = null;
            turnovera_name1 = turnovera_name2 = turnovera_name3 = null;

            grdLiveMarginTurnOver.ItemsSource = null;
            grdLiveMarginTurnOver.Columns.Clear();
            grdLiveMarginTurnOver = null;
            grdMainDashBoard.Children.Clear();
            grdMainDashBoard = null;
            lblexptext = lblticker = null;
            turnovermaingrouppage.ImageSource = null;
            turnovermaingrouppage.Content = null;
            turnovermaingrouppage = null;
            navPaneLiveMargin = null;
            FlyOutControl = null;
            // The combo handler is removed before the combo reference is cleared, because the
            // reference is needed to detach it.
            cboAmountIn.SelectedIndexChanged -= new RoutedEventHandler(cboAmountIn_SelectedIndexChanged);
            cboAmountIn.ItemsSource = null;
            cboAmountIn = null;
            chkClientDealer = null;
            dgUserControl = null;
            _MyButtonControl = null;

            intAmountIn = 0;
            myButtonControl = null;

            this.DataContext = null;
            this.Content = null;
        }
        #endregion
    }
}
