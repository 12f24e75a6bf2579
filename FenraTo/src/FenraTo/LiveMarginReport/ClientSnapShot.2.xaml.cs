/*
 * Shows a client's snapshot: the user gives a date and a client code, the code is resolved to a
 * name and internal code through the day-to-day service, and the search button sends code and date
 * to the live margin report service, whose reply fills five grids and a totals panel. Client codes
 * can also be picked from a search window that filters the master service's client view by first
 * letter. Built with a client code from another screen, the control locks its inputs and chains
 * the lookup straight into the snapshot request. Once a snapshot has loaded, V opens a Client
 * Master tab for the shown client. Dispose detaches handlers, aborts the service clients and drops
 * control references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using AppControls;
using FenraTo.MasterProxy;
using BriroRex;
using Model;
using FenraTo.DayToDayProxy;
using System.ServiceModel;
using FenraTo.LiveMarginReportProxy;
using System.Windows.Controls.Primitives;

namespace FenraTo.LiveMarginReport
{
    public partial class ClientSnapShot : BaseControl, IBaseControl
    {
        /// <summary>
        /// Client lookup proxy; getClientDetails replaces it with a new client on every call.
        /// </summary>
        DayToDayServiceClient _Proxy = null;
        /// <summary>
        /// Snapshot proxy; a new client is created for each snapshot request.
        /// </summary>
        LiveMarginReportServiceClient _Liveproxy = null;
        /// <summary>
        /// Master proxy used by the letter-filtered client search window.
        /// </summary>
        MasterServiceClient proxy;

        /// <summary>
        /// Filled by either master service reply; getClientList only queries the service while this
        /// is still null.
        /// </summary>
        List<ModClient> _ClientList = null;
        List<CashDetailsEntity> _CashDetailsList = null;
        List<FODetailsEntity> _FODetailsList = null;
        List<StockDetailsEntity> _StockDetailsList = null;
        List<ExchangeDetailsEntity> _ExchangeDetailsList = null;
        List<ExchangeSummaryEntity> _SummaryDetailsList = null;
        /// <summary>
        /// Bound to grpTotal; the snapshot reply replaces it, so the panel's DataContext is set
        /// again each time.
        /// </summary>
        ClientSnapShotTotalEntity _TotalEntity = null;

        /// <summary>
        /// Set only by the constructor that takes a client code; it makes a finished client lookup
        /// start the snapshot request.
        /// </summary>
        private bool _CallFromOther;
        /// <summary>
        /// Internal code of the resolved client, passed on when the Client Master tab is opened.
        /// </summary>
        string cInternalCode = string.Empty;
        /// <summary>
        /// The six strings below are pipe-separated column descriptions for the search window,
        /// filled in by ClientColumnGenerator.
        /// </summary>
        SearchBox grdColumnGenerate = new SearchBox();
        string lcFieldHeader = string.Empty;
        string lcFieldName = string.Empty;
        string lnColumnWidth = string.Empty;
        string lcDataType = string.Empty;
        string lcColumnVisible = string.Empty;
        string lcColumnSummary = string.Empty;
        /// <summary>
        /// One search window instance, reused each time the client search is opened.
        /// </summary>
        LDSearchWindow gcSearchClient = new LDSearchWindow();

        /// <summary>
        /// Flipped by each Ctrl press; controls whether the shortcut tooltip is shown.
        /// </summary>
        private bool _showshortcut = false;

        private System.Windows.Controls.ToolTip mToolTip = new System.Windows.Controls.ToolTip();
        /// <summary>
        /// Set when V opens the Client Master tab; MyButtonEdit_Click does nothing while it is
        /// true, and ShowClientMaster clears it.
        /// </summary>
        private bool clientFlag = false;
        /// <summary>
        /// The Client Master button stays disabled until a snapshot loads, and the date defaults to
        /// today.
        /// </summary>
        public ClientSnapShot()
        {
            InitializeComponent();
            butClientMaster.IsEnabled = false;
            dtpTransactionDate.EditValue = DateTime.Now.Date;
            this.grpTotal.DataContext = this._TotalEntity = new ClientSnapShotTotalEntity();

            this._MyButtonControl = this.butSearch;
            // The search button's action runs the snapshot request and then reports true.
            butSearch.myButtonFunc = delegate
            {
                MyButtonEdit_Click();
                return true;
            };

            this.KeyDown += new KeyEventHandler(ClientSnapShot_KeyDown);

        }

        

        

        /// <summary>
        /// Acts only when the Client Master button is enabled and focus is not inside the client
        /// code box. Focus moves to the button first. For example, one Ctrl press opens a "V"
        /// tooltip below the button, a second press closes it, and V opens the Client Master tab.
        /// </summary>
        private void ClientSnapShot_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.butClientMaster.IsEnabled == true && !this.cboClientCode.IsKeyboardFocusWithin)
            {
                butClientMaster.Focus();
                if (e.Key == Key.RightCtrl || e.Key == Key.LeftCtrl)
                    _showshortcut = (!_showshortcut);

                if (_showshortcut == true)
                {
                    mToolTip.IsOpen = true;
                    mToolTip.Visibility = System.Windows.Visibility.Visible;
                    mToolTip.Content = "V";
                    mToolTip.PlacementTarget = this.butClientMaster;
                    mToolTip.Placement = PlacementMode.Bottom;
                    
                }
                else
                {
                    mToolTip.IsOpen = false;
                    mToolTip.Visibility = System.Windows.Visibility.Collapsed;
                }

                if (e.Key == Key.V)
                {
                    clientFlag = true;
                    ShowClientMaster();
                }
            }
        }

        /// <summary>
        /// All inputs are disabled and the code is looked up at once; because _CallFromOther is
        /// true, the lookup reply goes on to request the snapshot with today's date.
        /// </summary>
        public ClientSnapShot(string ClientCode)
        {
            InitializeComponent();

            this.grpTotal.DataContext = this._TotalEntity = new ClientSnapShotTotalEntity();
            _CallFromOther = true;
            this.dtpTransactionDate.IsEnabled = this.cboClientCode.IsEnabled = this.butClientMaster.IsEnabled = this.butSearch.IsEnabled = false;
            dtpTransactionDate.EditValue = DateTime.Now.Date;
            cboClientCode.Text = ClientCode;

            getClientDetails();
        }

        /// <summary>
        /// Skipped once the list is cached; the reply goes to oProxy_getClientViewCompleted, which
        /// opens the search panel.
        /// </summary>
        private void getClientList()
        {
            if (_ClientList == null)
            {
                ShowTimer = true;
                MasterServiceClient oProxy = ServiceFactory.CreateMasterClient();
                oProxy.getClientViewCompleted += new EventHandler<FenraTo.MasterProxy.getClientViewCompletedEventArgs>(oProxy_getClientViewCompleted);
                oProxy.getClientViewAsync();
            }
        }

        /// <summary>
        /// Column 1 is widened to 250, and the InternalCode column is hidden when the grid has more
        /// than four columns and the type is not "Branch". The row-click and close handlers are
        /// attached on every call.
        /// </summary>
        private void showSearchPanel<T>(List<T> list, string type)
        {

            SearchPanel.Initialize(list, type);
            SearchPanel.GridControl.Columns[1].Width = 250;
            if (SearchPanel.GridControl.Columns.Count > 4 && type != "Branch")
                SearchPanel.GridControl.Columns["InternalCode"].Visible = false;

            SearchPanel.ShowSearchPanel();
            SearchPanel.RowSearchedClicked += new MySearchPanel.RowSearchedClickedHandler(SearchPanel_RowSearchedClicked);
            SearchPanel.SearchPanelClosed += new EventHandler<SearchPanelClosedArgs>(SearchPanel_SearchPanelClosed);
        }

        /// <summary>
        /// Sends the typed code, the current branch and a fixed identity; _Proxy_getClientCompleted
        /// writes the result back into the form.
        /// </summary>
        private void getClientDetails()
        {
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();

            var identity = "ClientSnapShot";
            _Proxy.getClientCompleted += new EventHandler<getClientCompletedEventArgs>(_Proxy_getClientCompleted);
            _Proxy.getClientAsync(cboClientCode.Text, User._Current.BranchID, identity);
        }

        /// <summary>
        /// The date is checked before the client code, so only the first failing check shows a
        /// message.
        /// </summary>
        bool ValidateClientSnap()
        {
            if (string.IsNullOrWhiteSpace(dtpTransactionDate.Text))
            {
                ShowInformation("Transaction date should not be empty");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(cboClientCode.Text))
            {
                ShowInformation("Client code should not be empty");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Records an audit entry, then sends the current user's stored id, password and data
        /// string together with code, date and branch; the fixed trailing arguments are passed as
        /// they stand.
        /// </summary>
        private void getClientSpanShot()
        {
            MySettings.Audit(this);
            ShowTimer = true;
            _Liveproxy = ServiceFactory.CreateLiveMarginReportClient();
            _Liveproxy.getClientSnapShotCompleted += new EventHandler<getClientSnapShotCompletedEventArgs>(_Liveproxy_getClientSnapShotCompleted);
            _Liveproxy.getClientSnapShotAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString + "~forgetme", cboClientCode.Text, dtpTransactionDate.DateTime, User._Current.BranchID, string.Empty, "SERVICE_KEY_PLACEHOLDER", true, false);
        }

        /// <summary>
        /// Only rows whose identity is "Client" are used; the Client Master button stays off until
        /// a snapshot for the new client loads.
        /// </summary>
        void SearchPanel_RowSearchedClicked(object sender, RowSearchedArgs e)
        {
            ShowTimer = false;

            if (Convert.ToString(e.Identity) == "Client")
            {
                this.butClientMaster.IsEnabled = false;
                cboClientCode.Text = (e.GridSelectedItem as ModClient).clientCode;
                lblClientName.Label = (e.GridSelectedItem as ModClient).clientName;
                cInternalCode = (e.GridSelectedItem as ModClient).InternalCode;
            }
        }

        void SearchPanel_SearchPanelClosed(object sender, SearchPanelClosedArgs e)
        {
            ShowTimer = false;
        }

        private void cboClientCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            ClientUDS();
        }

        /// <summary>
        /// Every string holds twelve pipe-separated entries, and entry i of each describes column
        /// i. For example, the second entry of each gives header "Client Name", field clientName,
        /// width 250, type C, visible Y and no summary. Errors are logged, not rethrown.
        /// </summary>
        private void ClientColumnGenerator()
        {
            try
            {
                lcFieldHeader = "Client Code|Client Name|Branch Code|Branch Name|Family|Sub Family|Term Code|Dealer Code|Team Leader" +
                                "|Introducer Code|Relationship Code|PAN Number";
                lnColumnWidth = "80|250|120|120|120|120|80|80" +
                                "|80|80|80|80";
                lcDataType = "C|C|C|C|C|C|C|C" +
                             "|C|C|C|C";
                lcFieldName = "clientCode|clientName|BranchCode|BranchName|Family|SubFamily|TermCode|DealerCode|TeamLeader" +
                              "|IntroducerCode|RelationshipCode|PANNumber";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y" +
                                  "|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N" +
                                 "|N|N|N";

                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, gcSearchClient.GridControl, "");
            }
            catch (Exception x)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(x.Message, x.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Attaches the three window handlers, builds the columns, then shows the window modally,
        /// so this call returns only after the window closes.
        /// </summary>
        private void ClientUDS()
        {
            gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
            gcSearchClient.SearchDone += new LDSearchWindow.WorkDoneEventHandler(gcSearchClient_SearchDone);
            gcSearchClient.Closed += new EventHandler(gcSearchClient_Closed);
            ClientColumnGenerator();
            gcSearchClient.ShowDialog();
        }

        /// <summary>
        /// Only a completed search is acted on: the selected row's code, name and internal code are
        /// copied into the form and the window is closed.
        /// </summary>
        void gcSearchClient_SearchDone(bool completedWork)
        {
            try
            {
                if (completedWork)
                {
                    ModClient mI = gcSearchClient.GridControl.SelectedItem as ModClient;
                    this.butClientMaster.IsEnabled = false;
                    cboClientCode.Text = mI.clientCode;
                    lblClientName.Label = mI.clientName;
                    cInternalCode = mI.InternalCode;
                    gcSearchClient.Close();
                    completedWork = false;
                }
            }
            catch (Exception x)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(x.Message, x.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Removes the radio-button and close handlers that ClientUDS attaches, so reopening the
        /// window adds them again instead of doubling them.
        /// </summary>
        void gcSearchClient_Closed(object sender, EventArgs e)
        {
            try
            {
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.Closed -= new EventHandler(gcSearchClient_Closed);
            }
            catch (Exception x)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(x.Message, x.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The checked button's content text becomes the filter: "All" is sent as "Refresh", "0-9"
        /// is sent unchanged, and any other text, such as "A", becomes the pattern "A%". Removing
        /// and re-adding the handler keeps one subscription. The loading panel stays on until the
        /// reply arrives.
        /// </summary>
        void gcSearchClient_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                string checkedSearchItem = ((System.Windows.Controls.ContentControl)(sender)).Content.ToString();
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);

                ClientColumnGenerator();
                if (checkedSearchItem == "All")
                    checkedSearchItem = "Refresh";
                else if (checkedSearchItem == "0-9")
                    checkedSearchItem = "0-9";
                else
                    checkedSearchItem = checkedSearchItem + "%";

                proxy = ServiceFactory.CreateMasterClient();
                gcSearchClient.GridControl.ShowLoadingPanel = true;
                proxy.getClientViewUDSwiseAsync(checkedSearchItem);
                proxy.getClientViewUDSwiseCompleted += new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
            }
            catch (Exception x)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(x.Message, x.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The loading panel is turned off before the reply is checked; both ErrorHandle and
        /// Execute must succeed before the grid changes.
        /// </summary>
        void proxy_getClientViewUDSwiseCompleted(object sender, FenraTo.MasterProxy.getClientViewUDSwiseCompletedEventArgs e)
        {
            try
            {
                this.gcSearchClient.GridControl.ShowLoadingPanel = false;
                if (DeCompressor.ErrorHandle(e.Error))
                {
                    if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _ClientList))
                    {              
                        // Columns are rebuilt before the new rows are bound.
                        gcSearchClient.Columns.Clear();
                        ClientColumnGenerator();
                        // An empty result shows a message and clears the grid; otherwise rows are
                        // shown ordered by client name.
                        if (_ClientList.Count == 0)
                        {
                            MyMessageHelper.ShowMessage("No data found for selection");
                            gcSearchClient.ItemsSource = null;
                            return;
                        }
                        else
                            gcSearchClient.ItemsSource = _ClientList.OrderBy(x=>x.clientName);

                    }
                }
            }
            catch (Exception x)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(x.Message, x.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }



        /// <summary>
        /// Clears the old name and internal code, then looks up the typed code again.
        /// </summary>
        private void DateEdit_Click(object sender, EventArgs e)
        {
            lblClientName.Label = string.Empty;
            cInternalCode = string.Empty;
            getClientDetails();
        }

        /// <summary>
        /// Does nothing while clientFlag is set. After validation, if the user's stored id,
        /// password or data string is blank, a UserDetails dialog is shown with getClientSpanShot
        /// as its callback; otherwise the snapshot is requested directly.
        /// </summary>
        private void MyButtonEdit_Click()
        {
            if(! clientFlag)
                if (ValidateClientSnap())
                if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) || string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword)
                || string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
                {
                    UserDetails _UserDetails = new UserDetails(getClientSpanShot);
                    // Queued on the dispatcher so the focus call runs once the modal dialog is
                    // showing, not before.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _UserDetails.txtUserName.Focus();
                    }));
                    _UserDetails.ShowDialog();
                }
                else
                    getClientSpanShot();
        }

        /// <summary>
        /// Builds a client from the current fields; if a "Client Master" tab already exists, no new
        /// tab is added.
        /// </summary>
        private void ButtonInfo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ShowTimer = true;
            ModClient Client = new ModClient()
            {
                clientCode = cboClientCode.Text,
                clientName = Convert.ToString(lblClientName.Label),
                InternalCode = cInternalCode,
            };

            if (!base.ContainsTab("Client Master"))
                base.AddTabItem(new FenraTo.Master.ClientMaster.DalvezoClientMaster(Client), "Client Master");

            ShowTimer = false;
        }

        /// <summary>
        /// Same as ButtonInfo_Click, but it also clears clientFlag so the search button works
        /// again.
        /// </summary>
        private void ShowClientMaster()
        {
            ShowTimer = true;
            ModClient Client = new ModClient()
            {
                clientCode = cboClientCode.Text,
                clientName = Convert.ToString(lblClientName.Label),
                InternalCode = cInternalCode,
            };

            if (!base.ContainsTab("Client Master"))
                base.AddTabItem(new FenraTo.Master.ClientMaster.DalvezoClientMaster(Client), "Client Master");

            ShowTimer = false;
            clientFlag = false;
        }

        /// <summary>
        /// Each focus loss of the code box sends a new lookup, even when the code has not changed.
        /// </summary>
        private void cboClientCode_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            getClientDetails();
        }

        /// <summary>
        /// The list is cached in _ClientList; the panel opens only when the list is non-empty.
        /// </summary>
        void oProxy_getClientViewCompleted(object sender, FenraTo.MasterProxy.getClientViewCompletedEventArgs e)
        {
            ShowTimer = false;
            if (e.Error == null)
            {
                if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _ClientList))
                {
                    if (_ClientList != null && _ClientList.Count > 0)
                        showSearchPanel(_ClientList, "Client");
                }
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }

        void _Proxy_getClientCompleted(object sender, getClientCompletedEventArgs e)
        {
            // Detaches first, so this proxy reports the lookup only once.
            _Proxy.getClientCompleted -= new EventHandler<getClientCompletedEventArgs>(_Proxy_getClientCompleted);
            ShowTimer = false;
            if (e.Error == null)
            {
                // Only the first row of the reply is used. An empty list clears the name and
                // internal code. The code and name written back replace whatever the user typed.
                var result = DeCompressor.Execute<List<ClientListEntity>>(DeCompressor.UnZip(e.Result));
                if (result != null && result.Count > 0)
                {
                    cboClientCode.Text = result.ElementAt(0).ClientCode;
                    lblClientName.Label = result.ElementAt(0).ClientName;
                    cInternalCode = result.ElementAt(0).InternalCode;
                }
                else
                {
                    lblClientName.Label = cInternalCode = string.Empty;
                }
                
                // The chained snapshot runs after any successful lookup, including one that
                // returned no rows.
                if (_CallFromOther)
                    getClientSpanShot();
            }
            else
            {
                // A failed call also clears the typed code, unlike an empty result, which keeps
                // it.
                lblClientName.Label = cboClientCode.Text = cInternalCode = string.Empty;
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
        }

        /// <summary>
        /// The Client Master button is off during handling and turned on only after a successful
        /// reply.
        /// </summary>
        void _Liveproxy_getClientSnapShotCompleted(object sender, getClientSnapShotCompletedEventArgs e)
        {
            ShowTimer = false;
            this.butClientMaster.IsEnabled = false;
            if (e.Error == null)
            {
                // The reply is read by position: entries 0 to 4 fill the cash, F&O, stock,
                // exchange detail and exchange summary grids, and entry 5 holds the totals, so at
                // least six entries are needed.
                var value = DeCompressor.Execute<List<ListContainer>> (DeCompressor.UnZip(e.Result));

                // The two balance columns get numeric masks with two decimals, used as their
                // display format.
                this.gridExchangeDetails.Columns["NFINANCIALBALANCE"].EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                (this.gridExchangeDetails.Columns["NFINANCIALBALANCE"].EditSettings as DevExpress.Xpf.Editors.Settings.TextEditSettings).Mask = @"n2";
                (this.gridExchangeDetails.Columns["NFINANCIALBALANCE"].EditSettings as DevExpress.Xpf.Editors.Settings.TextEditSettings).MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
                (this.gridExchangeDetails.Columns["NFINANCIALBALANCE"].EditSettings as DevExpress.Xpf.Editors.Settings.TextEditSettings).MaskUseAsDisplayFormat = true;

                this.gridExchangeDetails.Columns["NCLEARBALANCE"].EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                (this.gridExchangeDetails.Columns["NCLEARBALANCE"].EditSettings as DevExpress.Xpf.Editors.Settings.TextEditSettings).Mask = @"n2";
                (this.gridExchangeDetails.Columns["NCLEARBALANCE"].EditSettings as DevExpress.Xpf.Editors.Settings.TextEditSettings).MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
                (this.gridExchangeDetails.Columns["NCLEARBALANCE"].EditSettings as DevExpress.Xpf.Editors.Settings.TextEditSettings).MaskUseAsDisplayFormat = true;

                this.gridCashDetails.ItemsSource = _CashDetailsList = DeCompressor.Execute<List<CashDetailsEntity>>(value[0].ListItem);
                this.gridFODetails.ItemsSource = _FODetailsList = DeCompressor.Execute<List<FODetailsEntity>>(value[1].ListItem);
                this.gridStockDetails.ItemsSource = _StockDetailsList = DeCompressor.Execute<List<StockDetailsEntity>>(value[2].ListItem);
                this.gridExchangeDetails.ItemsSource = _ExchangeDetailsList = DeCompressor.Execute<List<ExchangeDetailsEntity>>(value[3].ListItem);
                this.gridExchangeSummary.ItemsSource = _SummaryDetailsList = DeCompressor.Execute<List<ExchangeSummaryEntity>>(value[4].ListItem);
                
                
                _TotalEntity = DeCompressor.Execute<ClientSnapShotTotalEntity>(value[5].ListItem);

                // Rounds Financial to two decimals by formatting and parsing it again; for
                // example, 7.126 becomes "7.13" and then 7.13.
                _TotalEntity.Financial = Convert.ToDouble(_TotalEntity.Financial.ToString("n2"));
                this.grpTotal.DataContext = _TotalEntity;

                this.butClientMaster.IsEnabled = true;
            }
            else
            {
                // On error, all five grids are emptied and the totals panel is bound to a fresh
                // entity before the error is shown.
                this.gridCashDetails.ItemsSource = this.gridFODetails.ItemsSource = this.gridStockDetails.ItemsSource = this.gridExchangeDetails.ItemsSource = this.gridExchangeSummary.ItemsSource
                = null;
                this.grpTotal.DataContext = this._TotalEntity = new ClientSnapShotTotalEntity();

                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
        }

        public string GetTitle()
        {
            return "Customer One View";
        }

        /// <summary>
        /// The transaction date gets focus by default.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return dtpTransactionDate; }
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
        /// Each proxy has its completion handler detached before it is aborted, so a late reply
        /// cannot reach the disposed control.
        /// </summary>
        public void Dispose()
        {
            if (_Proxy != null)
            {
                _Proxy.getClientCompleted -= new EventHandler<getClientCompletedEventArgs>(_Proxy_getClientCompleted);
                _Proxy.Abort();
                _Proxy = null;
            }

            if (proxy != null)
            {
                proxy.getClientViewUDSwiseCompleted -= new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
                proxy.Abort();
                proxy = null;
            }

            if (_Liveproxy != null)
            {
                _Liveproxy.getClientSnapShotCompleted -= new EventHandler<getClientSnapShotCompletedEventArgs>(_Liveproxy_getClientSnapShotCompleted);
                _Liveproxy.Abort();
                _Liveproxy = null;
            }

            // The search window is unhooked and its columns and rows are cleared before the
            // reference is dropped.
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

            grdColumnGenerate = null;
            lcDataType = lcFieldHeader = lcFieldName = lcColumnSummary = lcColumnVisible = lnColumnWidth = cInternalCode = null;
            
            // mybtn's click ran DateEdit_Click, and btninfo's click ran ButtonInfo_Click.
            mybtn.Click -= new MouseButtonEventHandler(DateEdit_Click);
            mybtn = null;
            btninfo.Click -= new RoutedEventHandler(ButtonInfo_Click);
            btninfo.ContentTemplate = null;
            btninfo.Content = null;
            btninfo = null;
            butClientMaster = null;
            butSearch = null;
            
            this.cboClientCode.SearchClicked -= new EventHandler<SimpleSearchEditArgs>(cboClientCode_SearchClicked);
            this.cboClientCode.LostFocus -= new RoutedEventHandler(cboClientCode_LostFocus);
            cboClientCode = null;
            this._ClientList = null;

            // Grid columns, sources and views are released before the grid references are set to
            // null.
            this.gridCashDetails.Columns.Clear();
            this.gridExchangeDetails.Columns.Clear();
            this.gridExchangeSummary.Columns.Clear();
            this.gridFODetails.Columns.Clear();
            this.gridStockDetails.Columns.Clear();

            this.gridCashDetails.ItemsSource = gridFODetails.ItemsSource = gridStockDetails.ItemsSource = gridExchangeDetails.ItemsSource = gridExchangeSummary.ItemsSource
                = null;

            this.gridCashDetails.View = gridExchangeDetails.View = gridExchangeSummary.View = gridFODetails.View = gridStockDetails.View = null;
            this.gridCashDetails = gridExchangeDetails = gridExchangeSummary = gridFODetails = gridStockDetails = null;

            this.dgvCashDetails = dgvExchangeDetails = dgvExchangeSummary = dgvFoDetails = dgvStockDetails = null;

            this.grpTotal.Children.Clear();
            grpTotal = null;
           

            _CashDetailsList = null;
            _FODetailsList = null;
            _StockDetailsList = null;
            _ExchangeDetailsList = null;
            _SummaryDetailsList = null;
            _TotalEntity = null;
            dtpTransactionDate = null;
            _MyButtonControl = null;
            mToolTip = null;
            lblClientName = null;

            // The layout's data context is cleared before the root and the content are dropped.
            LayoutRoot.DataContext = LayoutRoot.DataContext = DataContext = null;
            LayoutRoot = null;
            Content = null;
        }

        
    }
}
