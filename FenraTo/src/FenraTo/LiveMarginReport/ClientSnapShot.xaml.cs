/*
 * A tab control that resolves a client code through the day-to-day service and then asks the live
 * margin service for that client's snapshot on the chosen date, filling five grids and a bound
 * totals entity. The client can be typed, picked from a search window or picked from a search
 * panel. Each route writes the same three values, which the rest of the code reads as the current
 * client: the code box text, the name label and `_InternalCode`. The save button runs `ToHit`,
 * which checks that code and name are set and that credentials exist before calling
 * `GetLiveMarginReport`. The constructor that takes a code chains the lookup straight into the
 * report. `Dispose` detaches the service handlers, aborts the proxies and nulls the controls.
 */
using AppControls;
using DevExpress.Xpf.Core;
using FenraTo.DayToDayProxy;
using FenraTo.LiveMarginReportProxy;
using FenraTo.Master.ClientMaster;
using FenraTo.MasterProxy;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace FenraTo.LiveMarginReport
{
    /// <summary>
    /// Interaction logic for ClientSnapShot.xaml
    /// </summary>
    public partial class ClientSnapShot : BaseControl, IBaseControl
    {
        #region Local Variable
        /// <summary>
        /// Proxy Client for client details
        /// </summary>
        DayToDayServiceClient _Proxy = null;

        /// <summary>
        /// Live margin proxy. `GetLiveMarginReport` creates a new one for each request, and
        /// `Dispose` detaches and aborts the current one.
        /// </summary>
        LiveMarginReportServiceClient _ClientSnapShot = null;

        /// <summary>
        /// Client list filled by both the search panel load and the search window load. Whichever
        /// finishes last overwrites it. While it is non-null, `GetClientViewDetails` skips the
        /// service call.
        /// </summary>
        List<Model.ModClient> _ClientViewDetails = null;

        List<Model.CashDetailsEntity> _CashDetails = null;

        List<Model.FODetailsEntity> _FODetails = null;

        List<Model.StockDetailsEntity> _StockDetails = null;

        List<Model.ExchangeDetailsEntity> _ExchangeDetails = null;

        List<Model.ExchangeSummaryEntity> _ExchangeSummaryDetails = null;

        /// <summary>
        /// Totals entity bound as the DataContext of `LayoutRoot`. It is replaced with an empty
        /// instance on construction and on a failed snapshot, and with the service result on
        /// success.
        /// </summary>
        Model.ClientSnapShotTotalEntity _ClientSnapShotDetails = null;

        /// <summary>
        /// Internal code of the resolved client. It is set with the name label each time a client
        /// is picked or looked up, cleared when the lookup finds nothing, and passed on when the
        /// client master tab is opened.
        /// </summary>
        string _InternalCode = string.Empty;

        /// <summary>
        /// Set only by the constructor that takes a code. When true, every successful client lookup
        /// goes on to request the snapshot.
        /// </summary>
        bool _Clientcomingbackfrommaster = false;

        /// <summary>
        /// Captions and field names fed to `sObject.Generate`; `ProcessLocalSearch` reassigns them
        /// before each generation.
        /// </summary>
        private string _SFindHeaderText = string.Empty;
        private string _SNameCaption = string.Empty;
        private string _SFieldName = string.Empty;
        private SearchBox sObject = new SearchBox();
        private string _SFromDate = string.Empty;
        private string _SToDate = string.Empty;
        private string _value = string.Empty;
        #endregion

        #region For Client Search
        /// <summary>
        /// Master proxy for the search window's radio-button queries. Each radio change replaces it
        /// with a new instance.
        /// </summary>
        MasterServiceClient _MProxy = null;

        LDSearchWindow gcSearchClient = new LDSearchWindow();
        /// <summary>
        /// Toggled on every Ctrl key press while the hotkey area is active. It decides whether the
        /// hotkey tooltip is shown.
        /// </summary>
        bool IsCtrlSearch = false;
        ToolTip CodeTooltip = new ToolTip();
        /// <summary>
        /// Set before the V hotkey opens the client master, and reset at the end of `PnlDirectHit`.
        /// While it is true, `ToHit` does nothing.
        /// </summary>
        bool IsCountClicked = false;

        #endregion

        #region Constructor
        /// <summary>
        /// Call when DashBoard opens.
        /// </summary>
        public ClientSnapShot()
        {
            InitializeComponent();
            // The hotkey button stays disabled until a snapshot has loaded successfully, so the V
            // key handler and the tooltip do nothing before then.
            beCodeInfo.IsEnabled = false;
            cbodate.EditValue = System.DateTime.Now.Date;

            // Binds an empty totals entity first, so the layout has a source before any report
            // arrives.
            LayoutRoot.DataContext = _ClientSnapShotDetails = new Model.ClientSnapShotTotalEntity();
            _MyButtonControl = btnSave;
            // The save button calls `ExecuteSaveClick` through this delegate, which is the only
            // route to `ToHit` from the button.
            btnSave.myButtonFunc = new Func<bool>(ExecuteSaveClick);

            // Keyboard hotkeys are attached only in this constructor.
            this.KeyDown += ClientSnapShot_KeyDown;
        }

        /// <summary>
        /// Doing Snapshot when you comeback from clientmaster for same client.
        /// </summary>
        public ClientSnapShot(string ClientCode)
        {
            // Unlike the parameterless constructor, this one attaches no KeyDown handler and sets
            // no save delegate. It also disables save, code and date, so the screen shows only the
            // passed client.
            InitializeComponent();
            LayoutRoot.DataContext = _ClientSnapShotDetails = new Model.ClientSnapShotTotalEntity();

            // Must be set before `GetClientDetails`, because the lookup's completion handler reads
            // it to decide whether to request the report.
            _Clientcomingbackfrommaster = true;

            beCodeInfo.IsEnabled = false;
            btnSave.IsEnabled = cboClientCode.IsEnabled = cbodate.IsEnabled = false;

            cbodate.EditValue = System.DateTime.Now.Date;

            cboClientCode.Text = ClientCode;

            GetClientDetails();
        }
        #endregion

        #region Events
        void ClientSnapShot_KeyDown(object sender, KeyEventArgs e)
        {
            // Hotkeys act only after a snapshot has enabled `beCodeInfo`, and only while the code
            // box does not hold keyboard focus, so typing a code is not taken as a hotkey.
            if (beCodeInfo.IsEnabled && !cboClientCode.IsKeyboardFocusWithin)
            {
                bool Result = beCodeInfo.Focus();

                // Each press of either Ctrl key flips the flag. Pressing Ctrl twice shows the
                // tooltip and then hides it again.
                if (e.Key == Key.RightCtrl || e.Key == Key.LeftCtrl)
                    IsCtrlSearch = IsCtrlSearch ? false : true;

                if (IsCtrlSearch)
                {
                    CodeTooltip.IsOpen = true;
                    CodeTooltip.Visibility = Visibility.Visible;
                    CodeTooltip.Content = DashBoardText.HotkeysCount;
                    CodeTooltip.PlacementTarget = beCodeInfo;
                    CodeTooltip.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                }
                else
                {
                    CodeTooltip.IsOpen = false;
                    CodeTooltip.Visibility = Visibility.Collapsed;
                }

                // V opens the client master for the current client. The flag keeps `ToHit` from
                // running until `PnlDirectHit` clears it.
                if (e.Key == Key.V)
                {
                    IsCountClicked = true;
                    PnlDirectHit();
                }
            }
        }

        /// <summary>
        /// Initialize the search panel with all client information.
        /// </summary>
        void GetClientViewDetails()
        {
            // Loads the full client list only once. A list already present, from either search
            // path, means the panel is not refreshed here.
            if (_ClientViewDetails == null)
            {
                base.ShowTimer = true;
                MasterServiceClient ViewProxy = ServiceFactory.CreateMasterClient();
                ViewProxy.getClientViewCompleted += new EventHandler<getClientViewCompletedEventArgs>(oProxy_getClientViewCompleted);
                ViewProxy.getClientViewAsync();
            }
        }

        void oProxy_getClientViewCompleted(object sender, getClientViewCompletedEventArgs e)
        {
            base.ShowTimer = false;

            if (e.Error == null)
            {
                // `Execute` fills `_ClientViewDetails` through its out argument. The panel opens
                // only when that succeeds and the list has at least one row.
                if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _ClientViewDetails))
                {
                    if (_ClientViewDetails != null && _ClientViewDetails.Count != 0)
                        InitializeSearchControl(_ClientViewDetails, Ml.Hndl(64598));
                }
            }
            else
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
        }

        /// <summary>
        /// Initialize the search panel.
        /// </summary>
        /// <typeparam name="T">SearchPanel</typeparam>
        /// <param name="objSource">List</param>
        /// <param name="colName">PartyName</param>
        void InitializeSearchControl<T>(List<T> objSource, string colName)
        {
            // Builds the panel's columns from the list. Setting the width of `Columns[1]` then
            // requires at least two generated columns.
            SearchPanel.Initialize(objSource, colName);
            SearchPanel.GridControl.Columns[1].Width = 250;
            // The named column is hidden only when more than four columns exist and the panel was
            // not built for the excepted column name.
            if (SearchPanel.GridControl.Columns.Count > 4 && colName != Ml.Hndl(30640))
                SearchPanel.GridControl.Columns[Ml.Hndl(206216)].Visible = false;
            SearchPanel.ShowSearchPanel();
            // The handlers are added each time the panel is initialised, so repeated
            // initialisation adds repeated subscriptions.
            SearchPanel.RowSearchedClicked += SearchPanel_RowSearchedClicked;
            SearchPanel.SearchPanelClosed += SearchPanel_SearchPanelClosed;
        }
        #endregion

        #region Client Filter
        void GetClientDetails()
        {
            base.ShowTimer = true;
            // Each lookup uses a new proxy. The completion handler unsubscribes itself from its
            // sender, and `_Proxy` keeps only the latest instance for `Dispose`.
            _Proxy = ServiceFactory.CreateDayToDayClient();
            string CurrentInternalCode = Ml.Hndl(255929);
            _Proxy.getClientCompleted += new EventHandler<getClientCompletedEventArgs>(_Proxy_getClientCompleted);
            // Looks up the typed code within the current user's branch. The result is handled in
            // `_Proxy_getClientCompleted`.
            _Proxy.getClientAsync(cboClientCode.Text, BriroRex.User._Current.BranchID, CurrentInternalCode);
        }
        #endregion

        #region ClientSnapSotGrid
        void GetLiveMarginReport()
        {
            // Audit entry is recorded before the service call is made.
            BriroRex.MySettings.Audit(this, null);
            base.ShowTimer = true;
            _ClientSnapShot = ServiceFactory.CreateLiveMarginReportClient();

            _ClientSnapShot.getClientSnapShotCompleted += new EventHandler<getClientSnapShotCompletedEventArgs>(_Liveproxy_getClientSnapShotCompleted);
            // Sends the stored user credentials, a formatted data string, the code box text, the
            // selected date and the user's branch, followed by fixed trailing arguments.
            _ClientSnapShot.getClientSnapShotAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, string.Format(Ml.Hndl(256094), CurrentUser.RakshakDataString), cboClientCode.Text
                , cbodate.DateTime, BriroRex.User._Current.BranchID, string.Empty,Ml.Hndl(256119), true, false);
        }
        #endregion

        #region Get ClientDetails
        private void SearchPanel_RowSearchedClicked(object sender, RowSearchedArgs e)
        {
            base.ShowTimer = false;

            // Ignores selections from any panel whose identity differs from the handle used when
            // the client view panel was initialised.
            if (Convert.ToString(e.Identity) != Ml.Hndl(64598)) return;

            // Disabling the hotkey button marks the shown snapshot as no longer matching the newly
            // picked client.
            beCodeInfo.IsEnabled = false;
            cboClientCode.Text = (e.GridSelectedItem as ModClient).clientCode;
            lciClientName.Label = (e.GridSelectedItem as ModClient).clientName;
            _InternalCode = (e.GridSelectedItem as Model.ModClient).InternalCode;
        }

        void SearchPanel_SearchPanelClosed(object sender, SearchPanelClosedArgs e)
        {
            base.ShowTimer = false;
        }

        #endregion

        #region ClientSearch
        void cboClientCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            SearchClient();
        }

        /// <summary>
        /// Intialize and format the columns. Each user clicks /a or /n or /b to get required client information
        /// </summary>
        private void ProcessLocalSearch()
        {
            // Sets the captions and regenerates the search window's grid layout through `sObject`.
            // Errors are only logged, so a failed generation leaves the window open without a
            // rebuilt grid.
            try
            {
                _SFindHeaderText = Ml.Hndl(206836);
                _SFromDate = Ml.Hndl(207126);
                _SToDate = Ml.Hndl(207207);
                _SNameCaption = Ml.Hndl(207254);
                _value = Ml.Hndl(106773);
                _SFieldName = Ml.Hndl(207522);
                sObject.Generate(_SFindHeaderText, _SNameCaption, _value, _SFromDate, _SToDate, _SFieldName, gcSearchClient.GridControl, "");
            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Adds the three handlers on every call, then shows the window. The Closed handler later
        /// removes only the radio-button and close subscriptions.
        /// </summary>
        void SearchClient()
        {
            gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
            gcSearchClient.SearchDone += new LDSearchWindow.WorkDoneEventHandler(gcSearchClient_SearchDone);
            gcSearchClient.Closed += new EventHandler(gcSearchClient_Closed);
            ProcessLocalSearch();
            gcSearchClient.ShowDialog();
        }

        private void gcSearchClient_SearchDone(bool IsClosed)
        {
            try
            {
                // Acts only when the window reports a finished selection. It copies the selected
                // row into the three current-client values and closes the window.
                if (IsClosed)
                {
                    ModClient mc = gcSearchClient.GridControl.SelectedItem as ModClient;
                    beCodeInfo.IsEnabled = false;
                    cboClientCode.Text = mc.clientCode;
                    lciClientName.Label = mc.clientName;
                    _InternalCode = mc.InternalCode;
                    gcSearchClient.Close();
                    // This assignment changes only the local parameter. The caller's value is
                    // unaffected.
                    IsClosed = false;
                }
            }
            catch(Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        void gcSearchClient_Closed(object sender, EventArgs e)
        {
            try
            {
                // `SearchDone` is not removed here. It stays attached until `Dispose`.
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.Closed -= new EventHandler(gcSearchClient_Closed);
            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Each user will get the relevant details when they clicks that radiobutton.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gcSearchClient_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                string RBContent = ((ContentControl)sender).Content.ToString();
                // Removing and re-adding the same handler leaves the number of subscriptions
                // unchanged.
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
                ProcessLocalSearch();

                // Maps the button text to the service's filter value. "My Clients" becomes
                // "Personal", "All" stays as it is, and any other text gets " Clients" appended,
                // so "Dealer" is sent as "Dealer Clients".
                switch (RBContent)
                {
                    case "My Clients":
                        RBContent = "Personal";
                        break;
                    case "All":
                        RBContent = "All";
                        break;
                    default:
                        RBContent = RBContent + " Clients";
                        break;
                }

                _MProxy = ServiceFactory.CreateMasterClient();
                // The loading panel is cleared in the completion handler whether or not the result
                // succeeds.
                gcSearchClient.GridControl.ShowLoadingPanel = true;
                _MProxy.getClientViewUDSwiseAsync(RBContent);
                _MProxy.getClientViewUDSwiseCompleted += new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
            }

            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void proxy_getClientViewUDSwiseCompleted(object sender, getClientViewUDSwiseCompletedEventArgs e)
        {
            try
            {
                gcSearchClient.GridControl.ShowLoadingPanel = false;
                // Both the error check and decompression must succeed before the grid is rebuilt.
                // A failure leaves the previous rows in place.
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _ClientViewDetails))
                {
                    // Columns are cleared and then regenerated so the layout matches the new
                    // result set.
                    gcSearchClient.Columns.Clear();

                    ProcessLocalSearch();

                    // An empty result shows a message and clears the grid instead of binding an
                    // empty list.
                    if (_ClientViewDetails.Count == 0)
                    {
                        MyMessageBox Msg = MyMessageHelper.ShowMessage("No records found", null);
                        gcSearchClient.ItemsSource = null;
                        return;
                    }
                    // Rows are bound sorted by client name.
                    gcSearchClient.ItemsSource = _ClientViewDetails.OrderBy(f=>f.clientName);
                }
            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region Date/Combo/Count Changed

        /// <summary>
        /// Clears the resolved name and internal code before looking up again. If the code is not
        /// found, the name stays empty and `IsRakshak` blocks the report.
        /// </summary>
        void DateEdit_Click(object sender, EventArgs e)
        {
            lciClientName.Label = string.Empty;
            _InternalCode = string.Empty;
            GetClientDetails();
        }

        /// <summary>
        /// The report is allowed only when the code box is non-blank and the name label holds a
        /// non-blank string. The label is filled only by a successful lookup or a pick, so a typed
        /// code that was never resolved fails here.
        /// </summary>
        bool IsRakshak()
        {
            if (string.IsNullOrWhiteSpace(cboClientCode.Text))
            { base.ShowInformation(Ml.Hndl(255958)); return false; }

            if (string.IsNullOrWhiteSpace(lciClientName.Label as string))
            { base.ShowInformation(Ml.Hndl(256031)); return false; }

            return true;

        }

        /// <summary>
        /// Returns true whatever `ToHit` does, including when validation stops the request.
        /// </summary>
        bool ExecuteSaveClick()
        {
            ToHit();
            return true;
        }

        private void ToHit()
        {
            // Skipped while the V hotkey is opening the client master.
            if (!IsCountClicked)
            {
                if (IsRakshak())
                {
                    // If any of the three stored credentials is blank, the user details dialog
                    // collects them and runs `GetLiveMarginReport` through the callback. Otherwise
                    // the report is requested at once.
                    if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid)
                        || string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword)
                        || string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
                    {
                        UserDetails UD = new UserDetails(() => { GetLiveMarginReport(); });
                        // Queued on the dispatcher, so it runs after `ShowDialog` has started its
                        // message loop, when the password box can take focus.
                        var Result = Dispatcher.BeginInvoke(
                            new Action(() => { UD.txtPassword.Focus(); }), new object[] { });
                        UD.ShowDialog();
                    }
                    else
                    {
                        GetLiveMarginReport();
                    }
                }
            }
        }

        #region Hotkeys
        private void ButtonInfo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            base.ShowTimer = true;

            // Passes the current screen values to the client master, including an empty name or
            // internal code if the lookup has not resolved.
            ModClient mc = new ModClient
            {
                clientCode = cboClientCode.Text,
                clientName = Convert.ToString(lciClientName.Label),
                InternalCode = _InternalCode
            };

            // A second client master tab is not opened if one with that title already exists. The
            // tab keeps whichever client it was opened with.
            if (!base.ContainsTab(Ml.Hndl(256142)))
            {
                var Tab = base.AddTabItem(new DalvezoClientMaster(mc), Ml.Hndl(256142));
            }

            base.ShowTimer = false;

        }

        void PnlDirectHit()
        {
            base.ShowTimer = true;
            // The braces that follow are a plain block, not an object initializer. The assignments
            // run after construction.
            ModClient mc = new ModClient();
            {
                mc.clientCode = cboClientCode.Text;
                mc.clientName = Convert.ToString(lciClientName.Label);
                mc.InternalCode = _InternalCode;
            }
            if (!base.ContainsTab(Ml.Hndl(256142)))
            {
                var Tab = base.AddTabItem(new DalvezoClientMaster(mc), Ml.Hndl(256142));
            }
            base.ShowTimer = false;
            // Cleared only after the tab logic, so `ToHit` stays blocked for the whole hotkey
            // action.
            IsCountClicked = false;
        }
        #endregion

        #region LostFocus
        /// <summary>
        /// Every loss of focus starts a new lookup, even when the code has not changed.
        /// </summary>
        void cboClientCode_LostFocus(object sender, RoutedEventArgs e)
        {
            GetClientDetails();
        }
        #endregion
        #endregion

        #region Getting ClientSnapShot

        void _Proxy_getClientCompleted(object sender, getClientCompletedEventArgs e)
        {
            ((DayToDayServiceClient)sender).getClientCompleted -= new EventHandler<getClientCompletedEventArgs>(_Proxy_getClientCompleted);
            // The lookup handler first detaches itself from the proxy that raised it.
            base.ShowTimer = false;

            if (e.Error == null)
            {
                // Uses only the first row. An empty list clears the name and internal code.
                List<Model.ClientListEntity> _ClientListDetails = DeCompressor.Execute<List<Model.ClientListEntity>>(DeCompressor.UnZip(e.Result, true, "ClientInfo"));

                if (_ClientListDetails != null && _ClientListDetails.Count > 0)
                {
                    // Replaces the typed text with the service's code for the first row, so the
                    // box shows the stored form of the code.
                    cboClientCode.Text = _ClientListDetails.ElementAt(0).ClientCode;
                    lciClientName.Label = _ClientListDetails.ElementAt(0).ClientName;
                    _InternalCode = _ClientListDetails.ElementAt(0).InternalCode;
                }
                else
                    lciClientName.Label = _InternalCode = String.Empty;

                // After a lookup that succeeds, including one that finds nothing, the screen
                // opened from the client master asks for the report straight away.
                // `GetLiveMarginReport` does no check of its own, so with an empty result this
                // still sends a request for the typed code.
                if (_Clientcomingbackfrommaster) GetLiveMarginReport();
            }
            else
            {
                // On a service error the code, name and internal code are all cleared, so
                // `IsRakshak` blocks the report until a new lookup succeeds.
                lciClientName.Label = cboClientCode.Text = _InternalCode = String.Empty;
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
        }

        void _Liveproxy_getClientSnapShotCompleted(object sender, getClientSnapShotCompletedEventArgs e)
        {
            base.ShowTimer = false;
            // The hotkey button stays disabled unless this response is processed successfully.
            beCodeInfo.IsEnabled = false;

            if (e.Error == null)
            {
                // The result is read by position. Index 0 holds cash, 1 F&O, 2 stock, 3 exchange
                // details, 4 exchange summary and 5 totals, so at least six containers are
                // required.
                List<Model.ListContainer> _ClientSnapshot = DeCompressor.Execute<List<Model.ListContainer>>(DeCompressor.UnZip(e.Result, true, "ClientInfo"));

                // Two exchange detail columns are given a numeric mask used as the display format.
                // The same mask string is used for rounding `Financial`.
                gcExchangeDetails.Columns[Ml.Hndl(256169)].EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings
                {
                    Mask = Ml.Hndl(20892),
                    MaskType = DevExpress.Xpf.Editors.MaskType.Numeric,
                    MaskUseAsDisplayFormat = true
                };
                gcExchangeDetails.Columns[Ml.Hndl(256204)].EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings
                {
                    Mask = Ml.Hndl(20892),
                    MaskType = DevExpress.Xpf.Editors.MaskType.Numeric,
                    MaskUseAsDisplayFormat = true
                };

                _CashDetails = DeCompressor.Execute<List<Model.CashDetailsEntity>>(_ClientSnapshot[0].ListItem);
                gcCashDetails.ItemsSource = _CashDetails;

                _FODetails = DeCompressor.Execute<List<Model.FODetailsEntity>>(_ClientSnapshot[1].ListItem);
                gcFODetails.ItemsSource = _FODetails;

                _StockDetails = DeCompressor.Execute<List<Model.StockDetailsEntity>>(_ClientSnapshot[2].ListItem);
                gcStockDetails.ItemsSource = _StockDetails;

                _ExchangeDetails = DeCompressor.Execute<List<Model.ExchangeDetailsEntity>>(_ClientSnapshot[3].ListItem);
                gcExchangeDetails.ItemsSource = _ExchangeDetails;

                _ExchangeSummaryDetails = DeCompressor.Execute<List<Model.ExchangeSummaryEntity>>(_ClientSnapshot[4].ListItem);
                gcExchangeSummary.ItemsSource = _ExchangeSummaryDetails;

                // The totals entity from the service replaces the empty one bound at construction.
                _ClientSnapShotDetails = DeCompressor.Execute<Model.ClientSnapShotTotalEntity>(_ClientSnapshot[5].ListItem);
                
                // Formats `Financial` with the mask string and parses it back. The stored value
                // keeps only the precision that format displays.
                _ClientSnapShotDetails.Financial = Convert.ToDouble(_ClientSnapShotDetails.Financial.ToString(Ml.Hndl(20892)));
                
                LayoutRoot.DataContext = _ClientSnapShotDetails;
                // Enabling this only after every list has been bound makes the V hotkey and
                // tooltip available only while a complete snapshot is shown.
                beCodeInfo.IsEnabled = true;
            }
            else
            {
                // On error, every grid is emptied and a fresh empty totals entity is bound, so no
                // data from an earlier client remains on screen.
                gcCashDetails.ItemsSource = gcFODetails.ItemsSource = gcStockDetails.ItemsSource = gcExchangeDetails.ItemsSource = gcExchangeSummary.ItemsSource = null;
                LayoutRoot.DataContext = _ClientSnapShotDetails = new Model.ClientSnapShotTotalEntity();
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
        }

        #endregion

        #region Overriding Methods
        public string GetTitle()
        {
            return Ml.Hndl(256231);
        }

        /// <summary>
        /// Focus goes to the date editor when the tab is activated.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return cbodate; }
        }

        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }

        /// <summary>
        /// Returning null means the tab shows no CRUD buttons.
        /// </summary>
        public Operations GetCRUDControl()
        {
            //// return null for no Save/Update buttons display
            return null;
        }

        /// <summary>
        /// To initialize the button so we can do operation from the tab level.
        /// </summary>
        public void IntializeCRUD()
        { }

        /// <summary>
        /// Returning null means the tab supplies no parameters for Excel export.
        /// </summary>
        public object GetExcelParameters()
        {
            return null;
        }
        #endregion
        #region  IDisposablePart Members

        #region AboutDispose
        /// <summary>
        /// Releases the proxies first, detaching each handler before `Abort`, so a late completion
        /// cannot run into controls that are nulled below.
        /// </summary>
        public void Dispose()
        {
            if (_Proxy != null)
            {
                _Proxy.getClientCompleted -= new EventHandler<getClientCompletedEventArgs>(_Proxy_getClientCompleted);
                _Proxy.Abort();
                _Proxy = null;
            }

            #region Master Search
            if (_MProxy != null)
            {
                _MProxy.getClientViewUDSwiseCompleted -= new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
                _MProxy.Abort();
                _MProxy = null;
            }
            #endregion

            #region Live Margin Report
            if (_ClientSnapShot != null)
            {
                _ClientSnapShot.getClientSnapShotCompleted -= new EventHandler<getClientSnapShotCompletedEventArgs>(_Liveproxy_getClientSnapShotCompleted);
                _ClientSnapShot.Abort();
                _ClientSnapShot = null;
            }
            #endregion

            #region Client Search
            // Removes all three search window handlers, including `SearchDone`, which the window's
            // own Closed handler leaves attached.
            if (gcSearchClient != null)
            {
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(gcSearchClient_SearchDone);
                gcSearchClient.Closed -= new EventHandler(gcSearchClient_Closed);

                gcSearchClient.GridControl.Columns.Clear();
                gcSearchClient.GridControl.ItemsSource = null;
                gcSearchClient.Columns.Clear();
                gcSearchClient.ItemsSource = null;
                gcSearchClient = null;
            }
            #endregion
            
            #region NullObjectsIfAny
            sObject = null;
            _value = _SFieldName = _SToDate = _SFromDate = _SNameCaption = _SFindHeaderText = _InternalCode = null;
            #endregion
            
            #region Controls

            // Handler removal has to come before nulling each control, because the control
            // reference is needed to unsubscribe.
            DateFilter.Click -= new System.Windows.Input.MouseButtonEventHandler(DateEdit_Click);
            DateFilter = null;

            bbCount.Click -= new System.Windows.RoutedEventHandler(ButtonInfo_Click);
            bbCount.ContentTemplate = null;
            bbCount.Content = null;
            bbCount = null;
            beCodeInfo = null;
            btnSave = null;

            cboClientCode.SearchClicked -= new System.EventHandler<AppControls.SimpleSearchEditArgs>(cboClientCode_SearchClicked);
            cboClientCode.LostFocus -= new System.Windows.RoutedEventHandler(cboClientCode_LostFocus);
            cboClientCode = null;

            _ClientViewDetails = null;

            #region 3rdparty
            // Columns, sources and views of all five result grids are cleared before the fields
            // are nulled.
            gcCashDetails.Columns.Clear();
            gcFODetails.Columns.Clear();
            gcStockDetails.Columns.Clear();
            gcExchangeDetails.Columns.Clear();
            gcExchangeSummary.Columns.Clear();

            gcCashDetails.ItemsSource = gcFODetails.ItemsSource = gcStockDetails.ItemsSource = gcExchangeDetails.ItemsSource = gcExchangeSummary.ItemsSource = null;
            gcCashDetails.View = gcFODetails.View = gcStockDetails.View = gcExchangeDetails.View = gcExchangeSummary.View = null;
            gcCashDetails = gcExchangeDetails = gcExchangeSummary = gcFODetails = gcStockDetails = null;
            tvCashDetails = tvFODetails = tvStockDetails = tvExchangeDetails = tvExchangeSummary = null;
            #endregion

            // Children are cleared before the reference is dropped, detaching the bound layout
            // from this control.
            LayoutRoot.Children.Clear();
            LayoutRoot = null;
            #endregion
        #endregion

            _CashDetails = null;

            _FODetails = null;

            _StockDetails = null;

            _ExchangeDetails = null;

            _ExchangeSummaryDetails = null;

            _ClientSnapShotDetails = null;

            #region Controls
            cbodate = null;
            _MyButtonControl = null;
            CodeTooltip = null;
            #endregion

            lciClientName = null;
            // Both DataContexts are cleared, and `Content` is emptied last, after every named
            // control has been released.
            lcMain.DataContext = DataContext = null;
            lcMain = null;
            Content = null;
        }
        #endregion
    }
}
