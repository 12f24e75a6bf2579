/*
 * Drives a margin calculator screen. On construction it loads the exchange list. The user picks a
 * client either through a search dialog or by typing a code, and the screen then fetches that
 * client's net positions for a value date from the live margin report service. The reply fills the
 * margin grid and a per-symbol MVM and span grid, and opens an add-position grid whose expiry
 * dates, strike prices and market lots each come from a separate lookup call. Recalculating sends
 * the add-position rows as one formatted string and binds the two returned lists to the result
 * grids. Every request is asynchronous and sets ShowTimer or a loading panel, and its reply
 * handler clears the indicator, decompresses the result and updates the screen. Fields such as
 * lstExp, cboType and ObsExtendedGrid carry state from one event or reply to the next, so a lookup
 * has to finish before the editor that reads its result is opened.
 */
using AppControls;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using FenraTo.LiveMarginReportProxy;
using FenraTo.MasterProxy;
using Model;
using System.Collections.Generic;
using System.Linq;
using Model.LiveMarginReport;
using System.Collections.ObjectModel;
using FenraTo.Common;
using System;

namespace FenraTo.LiveMarginReport
{
    public partial class MarginCalculater : BaseControl, IBaseControl
    {
        /// <summary>
        /// Master-service proxy used only by the search window's radio-button lookup; Dispose
        /// detaches its reply handler and aborts it when it is set.
        /// </summary>
        MasterServiceClient _MasterProxy;
        /// <summary>
        /// Rows of the add-position grid. Each net-position load outside what-if mode replaces it
        /// with a collection holding one blank row, and the non-what-if recalculation refuses to
        /// run while it is empty.
        /// </summary>
        ObservableCollection<modMrgnCalcAddPstn> ObsExtendedGrid;
        /// <summary>
        /// Live margin report proxy. Each request method replaces it with a new instance from
        /// ServiceUtility, so a reply handler that detaches itself through this field works on
        /// whichever instance is current when the reply runs.
        /// </summary>
        LiveMarginReportServiceClient _Proxy = null;
        /// <summary>
        /// Client list from the last client lookup, filled through the out parameter of
        /// DeCompressor.DeCompress by either client reply handler and cleared in Dispose.
        /// </summary>
        private List<ModClient> _Client = null;
        /// <summary>
        /// Starts true and is sent with every recalculation; set on exchange lost focus.
        /// </summary>
        bool is_set_binding_1st_time = true;
        /// <summary>
        /// Search dialog reused for every client search; LoadData attaches its handlers each time
        /// it is opened, and Dispose removes them.
        /// </summary>
        LDSearchWindow gcSearchClient = new LDSearchWindow();

        /// <summary>
        /// Builds the XAML tree, starts the asynchronous exchange lookup and prepares an empty
        /// position collection. The exchange reply only touches cboExchange and dtpValueDate, so it
        /// does not depend on the lines that follow BackStageinit.
        /// </summary>
        public MarginCalculater()
        {
            InitializeComponent();
            BackStageinit();
            ObsExtendedGrid = new ObservableCollection<modMrgnCalcAddPstn>();
            // These three views use full row templates instead of lightweight ones; Dispose later
            // clears the DataRowTemplate of viewMTM and viewSpanDetail.
            viewSpanDetail.UseLightweightTemplates = UseLightweightTemplates.None;
            viewSpan.UseLightweightTemplates = UseLightweightTemplates.None;
            viewMTM.UseLightweightTemplates = UseLightweightTemplates.None;
        }

        #region Search Control

        /// <summary>
        /// Search grid builder; LoadInitializer passes it the settings held in the string fields
        /// below together with the dialog's grid.
        /// </summary>
        SearchBox SearchBox = new SearchBox();
        /// <summary>
        /// Settings for SearchBox.Generate, each copied from an ApplicationConstants value in
        /// LoadInitializer and set back to null in Dispose.
        /// </summary>
        string t, pname, pvalue, count, mincode, cValueMember;
        /// <summary>
        /// Expiry choices from the last expiry-date lookup. The expiry editor reads this list when
        /// it opens, so the lookup started by a position-type change must have replied first, or
        /// the editor shows the older list.
        /// </summary>
        List<modAdndPstnCmbData> lstExp = new List<modAdndPstnCmbData>();
        /// <summary>
        /// Strike prices from the last strike-price lookup; the same reply also pushes them into
        /// cboType as plain doubles.
        /// </summary>
        List<modAdndPstnCmbData> lstStrPrc = new List<modAdndPstnCmbData>();
        /// <summary>
        /// Position type of the row whose symbol last changed, read back from the grid cell in
        /// viewMain_CellValueChanged.
        /// </summary>
        string strFil = string.Empty;
        /// <summary>
        /// Combo editor last opened in the strike price column. The strike-price reply fills
        /// whatever this field holds, so viewAddPstn_ShownEditor has to store the editor before
        /// that reply arrives; until then it is a ComboBoxEdit that is not on screen.
        /// </summary>
        ComboBoxEdit cboType = new ComboBoxEdit();

        /// <summary>
        /// Symbol combo source. The setter clears ItemsSource first so that assigning the same list
        /// object again still counts as a change to the binding.
        /// </summary>
        private ComboBoxSource SourceSymbol
        {
            set
            {
                cboSymbol.ItemsSource = null;
                cboSymbol.ItemsSource = value;
            }
            get { return cboSymbol.ItemsSource as ComboBoxSource; }
        }

        /// <summary>
        /// Rows of the main margin grid, read back by casting ItemsSource. The getter returns null
        /// when nothing is bound or the grid holds another type, and the recalculation and its
        /// reply both enumerate this list.
        /// </summary>
        public List<MarginValculaterEntity> MarginValculaterEntitySource
        {
            set
            {
                grdMarginCal.ItemsSource = null;
                grdMarginCal.ItemsSource = value;
            }
            get
            {
                return grdMarginCal.ItemsSource as List<MarginValculaterEntity>;
            }
        }
        /// <summary>
        /// Per-symbol MVM and span rows of monspangridview. Two methods declare local lists with
        /// this same name, which is why they assign through this._SpanCalculater.
        /// </summary>
        private List<SpanCalculater> _SpanCalculater
        {
            set
            {
                monspangridview.ItemsSource = null;
                monspangridview.ItemsSource = value;
            }
            get
            {
                return monspangridview.ItemsSource as List<SpanCalculater>;
            }
        }
        #endregion

        /// <summary>
        /// Shows the busy timer and requests every exchange; the reply handler fills cboExchange,
        /// picks its first entry and then detaches itself.
        /// </summary>
        private void BackStageinit()
        {
            ShowTimer = true;
            _Proxy = ServiceUtility.LiveMarginReportproxy();
            _Proxy.getAllExchangeCompleted += new EventHandler<getAllExchangeCompletedEventArgs>(_Proxy_getAllExchangeCompleted);
            _Proxy.getAllExchangeAsync();
        }

        /// <summary>
        /// Loads net positions for the chosen client. Client code is checked before exchange, so
        /// with both blank only the client message appears. The request sends false as its last
        /// argument, while the what-if recalculation sends true, and MyButtonEdit_Click calls this
        /// directly or hands it to UserDetails as a callback.
        /// </summary>
        private void cal_click()
        {
            if(cboClientCode.EditValue == null || string.IsNullOrWhiteSpace(cboClientCode.EditValue.ToString()))
            {
                MyMessageHelper.ShowMessage(Reports.Client_Code_Can_not_be_Blank, null);
                return;
            }
            else if (cboExchange.EditValue == null || string.IsNullOrWhiteSpace(cboExchange.EditValue.ToString()))
            {
                var oMyMessageBox = MyMessageHelper.ShowMessage(Reports.Exchange_Code_Can_not_be_Blank, null);
                return;
            }
            BriroRex.MySettings.Audit(this, null);
            ShowTimer = true;
            _Proxy = ServiceUtility.LiveMarginReportproxy();
            _Proxy.GetMarginCalculatorNetPositionCompleted += new EventHandler<GetMarginCalculatorNetPositionCompletedEventArgs>(_Proxy_GetMarginCalculatorNetPositionCompleted);
            // Arguments are the three stored credential strings, the date part of the value date,
            // client code, exchange code, the current branch and the what-if flag.
            _Proxy.GetMarginCalculatorNetPositionAsync(CurrentUser.RakshakUserid,CurrentUser.RakshakUserPassword,
                CurrentUser.RakshakDataString, dtpValueDate.DateTime.Date, cboClientCode.EditValue.ToString(),
                cboExchange.EditValue.ToString(), BriroRex.User._Current.BranchID, false);
        }

        /// <summary>
        /// Requests span variables for one exchange and script. The reply stores them on the
        /// MarginCalculationEntity passed as userState, so a caller has to pass that entity for the
        /// result to land anywhere.
        /// </summary>
        private void GetSpanVariable(string exchCode,string scriptCode, System.DateTime toDate,object userState)
        {
            ShowTimer = true;
            _Proxy = ServiceUtility.LiveMarginReportproxy();
            _Proxy.GetSPanVariablesCompleted += new EventHandler<GetSPanVariablesCompletedEventArgs>(_Proxy_GetSPanVariablesCompleted);
            _Proxy.GetSPanVariablesAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword,
                CurrentUser.RakshakDataString, exchCode, scriptCode, toDate, userState);
        }
        
        /// <summary>
        /// Routes a row lookup to one of three service calls by procedureName, passing the grid row
        /// as userState. optionType and fromDate only reach the strike-price call. A name that
        /// matches none of the three sends nothing, but _Proxy has still been replaced.
        /// </summary>
        private void GetSpanVar(string optionType, string exchangeCode, string scriptCode, DateTime fromDate, DateTime toDate, string procedureName, object userState)
        {
            _Proxy = ServiceUtility.LiveMarginReportproxy();
            // The expiry-date request passes only toDate, so callers that give the value date as
            // both dates get expiries relative to that day.
            if (procedureName == ApplicationConstants.ProcedureNameRakshakExpiryDate)
            {
                grdAddPstn.ShowLoadingPanel = true;
                _Proxy.GetRakshakExpiryDatesCompleted += new EventHandler<GetRakshakExpiryDatesCompletedEventArgs>(_Proxy_GetRakshakExpiryDatesCompleted);
                _Proxy.GetRakshakExpiryDatesAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword,
                    CurrentUser.RakshakDataString, exchangeCode, toDate, scriptCode, userState);
            }
            else if (procedureName == ApplicationConstants.ProcedureNameRakshakStrikePrice)
            {
                grdAddPstn.ShowLoadingPanel = true;
                _Proxy.GetRakshakStrikePriceCompleted += new EventHandler<GetRakshakStrikePriceCompletedEventArgs>(_Proxy_GetRakshakStrikePriceCompleted);
                _Proxy.GetRakshakStrikePriceAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword,
                    CurrentUser.RakshakDataString, exchangeCode, fromDate, toDate, optionType, scriptCode, userState);
            }
            else if (procedureName == ApplicationConstants.ProcedureNameRakshakMarketLot)
            {
                grdAddPstn.ShowLoadingPanel = true;
                _Proxy.GetRakshakMarketLotCompleted += new EventHandler<GetRakshakMarketLotCompletedEventArgs>(_Proxy_GetRakshakMarketLotCompleted);
                _Proxy.GetRakshakMarketLotAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword,
                   CurrentUser.RakshakDataString, exchangeCode, toDate, scriptCode, userState);
            }
        }
        /// <summary>
        /// Remainder that takes the sign of m instead of n. For example, Mod(-7, 4) gives ((-7 % 4)
        /// + 4) % 4 = (-3 + 4) % 4 = 1, where -7 % 4 alone gives -3. Because these are doubles, an
        /// m of zero yields NaN rather than an exception.
        /// </summary>
        public double Mod(double n, double m)
        {
            return ((n % m) + m) % m;
        }

        /// <summary>
        /// Future, Call and Put choices for the position type column; their value members are the
        /// same constants the grid handlers compare COPTIONTYPE against.
        /// </summary>
        private List<ComboBoxData> GetComboData()
        {
            List<ComboBoxData> lstDataSource = new List<ComboBoxData>();
            lstDataSource.Add(new ComboBoxData { DisplayMember = Reports.Future, CValueMember = ApplicationConstants.FutureComboBoxValueMember });
            lstDataSource.Add(new ComboBoxData { DisplayMember = Reports.Call, CValueMember = ApplicationConstants.CallComboBoxValueMember });
            lstDataSource.Add(new ComboBoxData { DisplayMember = Reports.Put, CValueMember = ApplicationConstants.PutComboBoxValueMember });
            return lstDataSource;
        }
        #region Client Search

        /// <summary>
        /// The search button on the client code box opens the client search dialog.
        /// </summary>
        private void cboClientCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Configures the search dialog's grid with the client-name title, panel, count and
        /// minimum-character settings, and the client code as value member. Failures are logged
        /// rather than shown. The UDS-wise reply clears the columns and runs this again before
        /// rebinding.
        /// </summary>
        private void LoadInitializer()
        {
            try
            {
                t = ApplicationConstants.ClientName;
                pname = ApplicationConstants.Panel1;
                pvalue = ApplicationConstants.Panel2;
                count = ApplicationConstants.Count;
                mincode = ApplicationConstants.MinChars;
                cValueMember = ApplicationConstants.ClientCode;
                SearchBox.Generate(t, count, mincode, pname, pvalue, cValueMember, gcSearchClient.GridControl, "");
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Attaches the three dialog handlers and configures the grid before ShowDialog, so the
        /// handlers exist before the user can act. The handlers are attached again on every search.
        /// </summary>
        private void LoadData()
        {
            gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
            gcSearchClient.SearchDone += new LDSearchWindow.WorkDoneEventHandler(gcSearchClient_SearchDone);
            gcSearchClient.Closed += new EventHandler(gcSearchClient_Closed);
            LoadInitializer();
            gcSearchClient.ShowDialog();
        }

        /// <summary>
        /// A true flag takes the row selected in the search grid, copies its code and name into the
        /// form and closes the dialog. If no row is selected, the cast result is null and the
        /// resulting exception is logged while the dialog stays open.
        /// </summary>
        private void gcSearchClient_SearchDone(bool IsCancel)
        {
            try
            {
                if (IsCancel == true)
                {
                    var cleintView = gcSearchClient.GridControl.SelectedItem as ModClient;
                    cboClientCode.EditValue = cleintView.clientCode;
                    txtClientName.Text = cleintView.clientName;
                    gcSearchClient.Close();
                    IsCancel = false;
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs when the dialog closes and removes the radio-button and Closed handlers; SearchDone
        /// stays attached.
        /// </summary>
        private void gcSearchClient_Closed(object sender, EventArgs e)
        {
            try
            {
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.Closed -= new EventHandler(gcSearchClient_Closed);
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The clicked radio button's caption decides which client list to request from the master
        /// service; the grid shows a loading panel until proxy_getClientViewUDSwiseCompleted runs.
        /// </summary>
        private void gcSearchClient_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                // The sender must be a ContentControl; any other sender makes the cast throw, and
                // the exception is logged.
                var buttonText = ((System.Windows.Controls.ContentControl)sender).Content.ToString();
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
                LoadInitializer();
                // Maps the caption to a request key. The alphabetical caption becomes the
                // alphabetical UCC text, the numerical caption is sent unchanged, and any other
                // caption X is sent as X followed by UDDSSearchText.
                if (buttonText == CommonLinks.AlphabeticalButtonText)
                {
                    buttonText = CommonLinks.AlphabeticalUCCButtonText;
                }
                else if (buttonText == CommonLinks.NumericalButtonText)
                    buttonText = CommonLinks.NumericalButtonText;
                else
                    buttonText = buttonText + CommonLinks.UDDSSearchText;

                _MasterProxy = ServiceUtility.MasterProxy();
                gcSearchClient.GridControl.ShowLoadingPanel = true;
                _MasterProxy.getClientViewUDSwiseAsync(buttonText);
                _MasterProxy.getClientViewUDSwiseCompleted += new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Hides the loading panel and continues only when ErrorHandle accepts the error and
        /// decompression succeeds. The columns are rebuilt before binding, and an empty list shows
        /// the access-rights message and leaves the grid empty.
        /// </summary>
        private void proxy_getClientViewUDSwiseCompleted(object sender, getClientViewUDSwiseCompletedEventArgs e)
        {
            try
            {
                gcSearchClient.GridControl.ShowLoadingPanel = false;
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.DeCompress<List<ModClient>>(e.Result, e.Error, out _Client))
                {
                    gcSearchClient.Columns.Clear();
                    LoadInitializer();
                    if (_Client.Count == 0)
                    {
                        MyMessageHelper.ShowMessage(Reports.Your_access_Rights_does_not_Allow_you_to_Access_any_Client_Name, null);
                        gcSearchClient.ItemsSource = null;
                        return;
                    }
                    // Bound as an OrderBy sequence sorted by client name, not as a materialised
                    // list.
                    gcSearchClient.ItemsSource = _Client.OrderBy(client => client.clientName);
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Shows the shared SearchPanel for any list and title. Column 1 is widened to 250, so the
        /// data needs at least two columns. The client code column is hidden only when there are
        /// more than four columns and the title is not the client-name title.
        /// </summary>
        private void LoadMasterData<T>(List<T> pSearchData, string pTitleName)
        {
            SearchPanel.Initialize(pSearchData, pTitleName);
            SearchPanel.GridControl.Columns[1].Width = 250;
            if (SearchPanel.GridControl.Columns.Count > 4 && pTitleName != ApplicationConstants.ClientName)
                SearchPanel.GridControl.Columns[ApplicationConstants.Client_Code_Col_Name].Visible = false;
            SearchPanel.ShowSearchPanel();
            // The row-click handler is attached on every call, while closing the panel removes
            // only the closed handler.
            SearchPanel.RowSearchedClicked += new MySearchPanel.RowSearchedClickedHandler(SearchPanel_RowSearchedClicked);
            SearchPanel.SearchPanelClosed += SearchPanel_SearchPanelClosed;
        }


        /// <summary>
        /// Requests the full client view; the reply opens the search panel with it only when the
        /// list is non-empty.
        /// </summary>
        private void GetClient()
        {
            ShowTimer = true;
            MasterServiceClient oProxy = ServiceUtility.MasterProxy();
            oProxy.getClientViewCompleted += new EventHandler<getClientViewCompletedEventArgs>(oProxy_getClientViewCompleted);
            oProxy.getClientViewAsync();
        }

        /// <summary>
        /// Looks up the name of the typed client code through the day-to-day service with the NONE
        /// filter; the reply writes the name of the first match or clears the box.
        /// </summary>
        private void CheckAgainstClientCode()
        {
            ShowTimer = true;
            string _clientFilter = ClientFilter.NONE;
            FenraTo.DayToDayProxy.DayToDayServiceClient oProxy = ServiceUtility.DayToDayProxy();
            oProxy.getClientCompleted += new EventHandler<FenraTo.DayToDayProxy.getClientCompletedEventArgs>(oProxy_getClientCompleted);
            oProxy.getClientAsync(this.cboClientCode.Text, string.Empty, _clientFilter);
        }

        void oProxy_getClientCompleted(object sender, FenraTo.DayToDayProxy.getClientCompletedEventArgs e)
        {
            ShowTimer = false;
            if (e.Error == null)
            {

                // This reply is unzipped with the shared compression key before it is
                // decompressed, unlike the master-service replies, which go through the out
                // overload.
                List<ClientListEntity> _clientView = DeCompressor.DeCompress<List<ClientListEntity>>(DeCompressor.UnZip(e.Result, true, ApplicationConstants.Compression_Key));
                // When nothing matches, the name box is emptied, so an earlier client's name does
                // not stay next to a new code.
                txtClientName.Text = _clientView != null && _clientView.Count > 0 ? _clientView.ElementAt(0).ClientName : string.Empty;
            }
            else
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            }
        }


        /// <summary>
        /// Copies code and name from the row clicked in SearchPanel; the row must be a ModClient,
        /// otherwise the as-cast gives null and the access throws.
        /// </summary>
        void SearchPanel_RowSearchedClicked(object sender, RowSearchedArgs e)
        {
            ShowTimer = false;
            cboClientCode.EditValue = (e.GridSelectedItem as ModClient).clientCode;
            txtClientName.Text = (e.GridSelectedItem as ModClient).clientName;
        }

        void SearchPanel_SearchPanelClosed(object sender, SearchPanelClosedArgs e)
        {
            SearchPanel.SearchPanelClosed -= SearchPanel_SearchPanelClosed;
        }

        /// <summary>
        /// Reply to GetClient: a service error is reported, and an empty or undecodable list opens
        /// nothing.
        /// </summary>
        void oProxy_getClientViewCompleted(object sender, getClientViewCompletedEventArgs e)
        {
            ShowTimer = false;
            if (e.Error == null)
            {
                if (DeCompressor.DeCompress<List<ModClient>>(e.Result, e.Error, out _Client))
                {
                    if (_Client != null && _Client.Count != 0)
                        LoadMasterData(_Client, ApplicationConstants.ClientName);
                }
            }
            else MyMessageHelperEx.ShowServiceError(this, e.Error, null);
        }

        /// <summary>
        /// Only validation raised by an EditValue change acts. An empty code clears the client
        /// name, and any other value starts a name lookup, one request per change.
        /// </summary>
        private void cboClientCode_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.EditValueChanged)
            {
                if (string.IsNullOrEmpty(Convert.ToString(e.Value)))
                {
                    txtClientName.Text = string.Empty;

                }
                else
                    CheckAgainstClientCode();
            }
        }
        #endregion

        /// <summary>
        /// Calculate button. If any of the three stored credential strings is blank, it opens
        /// UserDetails with cal_click as the callback to run; otherwise it calculates at once.
        /// </summary>
        private void MyButtonEdit_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if(string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) || string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) || 
                string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
            {
                var userDet = new UserDetails(cal_click);
                // The focus request is queued on the dispatcher instead of run now, so it takes
                // effect after ShowDialog has put the dialog on screen.
                Dispatcher.BeginInvoke(new System.Action(() => userDet.txtRakshakUserId.Focus()));
                var result = userDet.ShowDialog();
            }
            else
            {
                cal_click();
            }
        }

        /// <summary>
        /// Sets the flag sent as the last argument of SLMarginReCalculateAsync. It is false when
        /// the shown text is NCDX, NSE or MCX and true for anything else, including empty text. It
        /// reads DisplayText, not EditValue.
        /// </summary>
        private void cboExchange_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {

            var exchg = cboExchange.DisplayText;
            if (exchg == ApplicationConstants.NCDX || exchg == ApplicationConstants.NSE || exchg == ApplicationConstants.MCX)
            {
                is_set_binding_1st_time = false;
            }
            else
            {
                is_set_binding_1st_time = true;
            }
        }

        /// <summary>
        /// Recalculate button. In what-if mode it reloads net positions with the flag set to true,
        /// and the reply fills the add-position grid with the returned rows. Otherwise it rebuilds
        /// the span grid from the margin grid and sends the add-position rows for recalculation.
        /// Any exception, including one from an unloaded margin grid, is reported through
        /// ShowError.
        /// </summary>
        private void MyButtonEdit_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (chkWhatif.IsChecked == true)
                {
                    _Proxy = ServiceUtility.LiveMarginReportproxy();
                    _Proxy.GetMarginCalculatorNetPositionCompleted += new EventHandler<GetMarginCalculatorNetPositionCompletedEventArgs>(_Proxy_GetMarginCalculatorNetPositionCompleted);
                    // This path skips the blank checks of cal_click, so a null client or exchange
                    // EditValue throws here and reaches the catch below.
                    _Proxy.GetMarginCalculatorNetPositionAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString, dtpValueDate.DateTime.Date, cboClientCode.EditValue.ToString(), cboExchange.EditValue.ToString(), BriroRex.User._Current.BranchID, true);
                }
                else
                {
                    // One span row per margin row, with no grouping. For example, Mvm 1200 and
                    // Spanmrgn 800 give TotalSpan 2000.
                    List<SpanCalculater> _SpanCalculater = new List<SpanCalculater>();
                    foreach (var item in MarginValculaterEntitySource)
                    {
                        _SpanCalculater.Add(new SpanCalculater()
                        {
                            Symbol = item.Scripcode,
                            MVM = item.Mvm,
                            Span = item.Spanmrgn,
                            TotalSpan = item.Mvm + item.Spanmrgn
                        });
                    }
                    this._SpanCalculater = _SpanCalculater;

                    if (ObsExtendedGrid == null)
                        ObsExtendedGrid = new ObservableCollection<modMrgnCalcAddPstn>();
                    (this.grdAddPstn_colPosType.EditSettings as ComboBoxEditSettings).ItemsSource = GetComboData();
                    // The collection is empty only before any net-position load, because each load
                    // outside what-if mode seeds it with a blank row. Rows without a script code
                    // are filtered out below, so the blank row is never sent.
                    if (ObsExtendedGrid.Count == 0)
                    {
                        MyMessageHelper.ShowMessage(Reports.MARGIN_REPORT_ERR, null);
                        return;
                    }

                    ShowTimer = true;
                    // Formats each row as script code and option type, a bar, expiry, a bar, then
                    // strike price and quantity with nothing between them. For example, script X,
                    // type O, expiry E, strike 100 and quantity 50 give "XO|E|10050". This Join
                    // takes a separator and a per-row formatter; it is not the four-argument LINQ
                    // join.
                    var grdAddPstn_colSymbol = ObsExtendedGrid.Where(pos => !string.IsNullOrWhiteSpace(pos.CSCRIPTCODE)).Join(ComboBoxData.Symbol + " : ", pos => string.Format("{0}{1}{2}|{3}|{4}{5}", "", pos.CSCRIPTCODE, pos.COPTIONTYPE, pos.DEXPIRYDATE, pos.NSTRIKEPRICE, pos.NQUANTITY));
                    _Proxy = ServiceUtility.LiveMarginReportproxy();
                    _Proxy.SLMarginReCalculateCompleted += new EventHandler<SLMarginReCalculateCompletedEventArgs>(_Proxy_SLMarginReCalculateCompleted);
                    // The fixed empty strings and the true argument are sent unchanged on every
                    // call, and the last argument carries the exchange flag set on lost focus.
                    _Proxy.SLMarginReCalculateAsync(
                        CurrentUser.RakshakUserid,
                        CurrentUser.RakshakUserPassword,
                        CurrentUser.RakshakDataString,
                        dtpValueDate.DateTime.Date,
                        grdAddPstn_colSymbol,
                        Convert.ToString(cboClientCode.EditValue),
                        string.Empty,
                        Convert.ToString(cboExchange.EditValue),
                        BriroRex.User._Current.BranchID,
                        "",
                        string.Empty,
                        true,
                        is_set_binding_1st_time);
                }
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Replaces the expiry cell's text only for data rows with a non-negative handle whose row
        /// is a MarginCalculationEntity. A null Expiry keeps the grid's default text; otherwise the
        /// entity's ExpiryDate string is shown.
        /// </summary>
        private void grdAddPstn_CustomColumnDisplayText(object sender, DevExpress.Xpf.Grid.CustomColumnDisplayTextEventArgs e)
        {
            var obj = e.Row as MarginCalculationEntity;
            if (obj == null)
                return;
            if (e.RowHandle >= 0)
            {
                if (e.Column.Name == grdAddPstn_colExpiry.Name)//ExpiryDate
                {
                    if (obj.mMarginVariablesEntity.Expiry == null)
                        return;
                    e.DisplayText = obj.mMarginVariablesEntity.ExpiryDate;
                }
            }
        }

        /// <summary>
        /// Fills editor choices as an editor opens. The handler is detached while an editor is
        /// being prepared and attached again afterwards.
        /// </summary>
        private void viewAddPstn_ShownEditor(object sender, DevExpress.Xpf.Grid.EditorEventArgs e)
        {
            if (e.Column == grdAddPstn_colStrkPrc)
            {
                modMrgnCalcAddPstn obj = grdAddPstn.CurrentItem as modMrgnCalcAddPstn;
                // Call and put rows ask for strike prices, which arrive later in cboType. Any
                // other row gets its strike set to 0 and cboType disabled.
                if (obj.COPTIONTYPE == ApplicationConstants.CallComboBoxValueMember || obj.COPTIONTYPE == ApplicationConstants.PutComboBoxValueMember)
                {
                    viewAddPstn.ShownEditor -= viewAddPstn_ShownEditor;
                    // Stored in the field so that the strike-price reply fills this editor.
                    cboType = e.Editor as ComboBoxEdit;
                    if (cboType == null)
                        return;
                    // An option type equal to the put value member asks for put strikes; anything else asks
                    // for call strikes. The range runs from the value date to the row's expiry, so
                    // DEXPIRYDATE must convert to a date.
                    GetSpanVar(obj.COPTIONTYPE == ApplicationConstants.PutComboBoxValueMember ? ApplicationConstants.PutComboBoxValueMember : ApplicationConstants.CallComboBoxValueMember, Convert.ToString(cboExchange.EditValue), obj.CSCRIPTCODE, dtpValueDate.DateTime, Convert.ToDateTime(obj.DEXPIRYDATE), ApplicationConstants.ProcedureNameRakshakStrikePrice, obj);
                    viewAddPstn.ShownEditor += viewAddPstn_ShownEditor;
                }
                else
                {

                    ((modMrgnCalcAddPstn)grdAddPstn.CurrentItem).NSTRIKEPRICE = 0;
                    // cboType here is the editor stored by an earlier call, or the off-screen
                    // initial one.
                    cboType.IsEnabled = false;
                }
            }
            // The expiry editor shows the string values of lstExp as last loaded; before any
            // expiry lookup that list is empty.
            if (e.Column == grdAddPstn_colExpiry)
            {
                viewAddPstn.ShownEditor -= viewAddPstn_ShownEditor;
                var editor = e.Editor as ComboBoxEdit;
                if (editor == null)
                    return;

                editor.ItemsSource = lstExp
                .Select(Expiry => Expiry.StringValueMember).ToList();

                viewAddPstn.ShownEditor += viewAddPstn_ShownEditor;
            }
        }

        /// <summary>
        /// Handles edits in the add-position grid by column: exchange, position type, quantity and
        /// symbol each start their own follow-up on the current row.
        /// </summary>
        private void viewMain_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            var obj = grdAddPstn.CurrentItem as modMrgnCalcAddPstn;
            if (obj != null)
            {
                // A changed exchange resets the row's position type to the Future value member.
                if (e.Column.FieldName == ApplicationConstants.ExchangeCode)
                    grdAddPstn.SetCellValue(e.RowHandle, grdAddPstn_colPosType, ApplicationConstants.FutureComboBoxValueMember);


                // A changed position type resets the strike price to 0 and requests expiry dates
                // for the row's script; lstExp is replaced when that reply arrives.
                if (e.Column.FieldName == grdAddPstn_colPosType.FieldName)
                {
                    grdAddPstn_colStrkPrc.AllowEditing = Convert.ToString(grdAddPstn.GetCellValue(e.RowHandle, grdAddPstn_colPosType.FieldName)) == Reports.Future ? DefaultBoolean.True : DefaultBoolean.False;
                    ((modMrgnCalcAddPstn)grdAddPstn.CurrentItem).NSTRIKEPRICE = 0;
                    // The value date is passed as both dates; the expiry lookup uses only the
                    // second one.
                    GetSpanVar(obj.COPTIONTYPE, Convert.ToString(cboExchange.EditValue), obj.CSCRIPTCODE, dtpValueDate.DateTime, dtpValueDate.DateTime, ApplicationConstants.ProcedureNameRakshakExpiryDate, obj);
                }

                // The quantity is checked only against a positive market lot. A missing lot
                // converts to 0, and a non-positive lot shows the quantity and market lot message.
                if (e.Column.FieldName == grdAddPstn_colQty.FieldName)
                {
                    if (Convert.ToDouble(grdAddPstn.GetCellValue(e.RowHandle, grdAddPstn_colMktLot))>0)
                    {
                        double r = 0;
                        // Example: quantity -50 with lot 25 gives v = 50 and r = 0, so a new empty
                        // row is added for the next position. Quantity 60 gives r = 10, and the
                        // message is shown instead.
                        double v = Math.Abs(Convert.ToInt32(grdAddPstn.GetCellValue(e.RowHandle, grdAddPstn_colQty)));
                        if (chkQtyMulti.IsChecked == true)
                        {
                           var y = grdAddPstn.GetCellValue(e.RowHandle, grdAddPstn_colMktLot);
                            // With the Qty Multiplier box ticked, the quantity itself must also be
                            // a whole multiple of the market lot. For example, qty 10 with lot 4
                            // gives 10 % 4 = 2 and is rejected.
                            r = v % Convert.ToDouble(y);
                        }
                        else
                        {
                            // v is already non-negative here, so Mod returns the plain remainder;
                            // for example, Mod(60, 25) = 10.
                            r = Mod(v, Convert.ToDouble(grdAddPstn.GetCellValue(e.RowHandle, grdAddPstn_colMktLot)));
                        }
                        
                        if (r == 0)
                            viewAddPstn.AddNewEmptyRow(null);
                        else
                        {
                            var oMyMessageBox1 = MyMessageHelper.ShowMessage(Reports.QUANTITY_MARKETLOT, null);
                        }
                    }
                    else
                    {
                        var oMyMessageBox = MyMessageHelper.ShowMessage(Reports.QUANTITY_MARKETLOT, null);
                    }
                }

                //Symbol
                if (e.Column.FieldName == grdAddPstn_colSymbol.FieldName)
                {
                    grdAddPstn.ShowLoadingPanel = true;
                    // Reads the position type as a string from the cell, so that cell must hold a
                    // string or null.
                    strFil = (String)grdAddPstn.GetCellValue(e.RowHandle, grdAddPstn_colPosType.FieldName);
                    // Requests the market lot for the row's script and expiry. An expiry text that
                    // is not a date makes Convert.ToDateTime throw, and this handler has no try
                    // block.
                    GetSpanVar(obj.COPTIONTYPE, Convert.ToString(cboExchange.EditValue), obj.CSCRIPTCODE, dtpValueDate.DateTime, Convert.ToDateTime(obj.DEXPIRYDATE), ApplicationConstants.ProcedureNameRakshakMarketLot, obj);
                    // Rows that are neither call nor put carry no strike price, so it is reset to
                    // 0.
                    if (strFil != ApplicationConstants.CallComboBoxValueMember && strFil != ApplicationConstants.PutComboBoxValueMember)
                        ((modMrgnCalcAddPstn)grdAddPstn.CurrentItem).NSTRIKEPRICE = 0;
                }
            }
        }

        #region _Proxy Events

        /// <summary>
        /// Detaches itself, then binds the decompressed exchange list and selects the first
        /// exchange. With a null or empty list nothing is selected, but the value date is still set
        /// to now.
        /// </summary>
        private void _Proxy_getAllExchangeCompleted(object sender, FenraTo.LiveMarginReportProxy.getAllExchangeCompletedEventArgs e)
        {
            _Proxy.getAllExchangeCompleted -= new EventHandler<getAllExchangeCompletedEventArgs>(_Proxy_getAllExchangeCompleted);
            ShowTimer = false;
            if (e.Error == null)
            {
                var _response = DeCompressor.DeCompress<ComboBoxSource>(DeCompressor.UnZip(e.Result, true, ApplicationConstants.Compression_Key));
                cboExchange.ItemsSource = _response;
                if (_response != null && _response.Count > 0)
                    cboExchange.EditValue = _response.FirstOrDefault().CValueMember;

                dtpValueDate.DateTime = DateTime.Now;
            }
            else MyMessageHelperEx.ShowServiceError(this, e.Error, null);
        }

        /// <summary>
        /// Net-position reply with two layouts. In what-if mode the first container holds
        /// add-position rows. Otherwise the first container holds margin rows and the second holds
        /// the symbol list. Exceptions, including a missing container, are shown as a message.
        /// </summary>
        private void _Proxy_GetMarginCalculatorNetPositionCompleted(object sender, GetMarginCalculatorNetPositionCompletedEventArgs e)
        {
            ShowTimer = false;
            try
            {
                if (e.Error != null)
                {
                    MyMessageHelperEx.ShowServiceError(this, e.Error, null);
                }
                else
                {

                    List<ListContainer> lstListContainer = DeCompressor.DeCompress<List<ListContainer>>(DeCompressor.UnZip(e.Result, true, ApplicationConstants.Compression_Key));
                    if (chkWhatif.IsChecked == true)
                    {
                        List<modMrgnCalcAddPstn> _modMrgnCalcAddPstn = DeCompressor.DeCompress<List<modMrgnCalcAddPstn>>(lstListContainer[0].ListItem);

                        if (_modMrgnCalcAddPstn != null)
                        {
                            grdAddPstn.ItemsSource = _modMrgnCalcAddPstn;

                            // Each editor list is built from the first returned row only, so
                            // position type, strike price and expiry each offer just that row's
                            // value. An empty row list throws here and reaches the catch.
                            List<ComboBoxData> lstPosType = new List<ComboBoxData>();
                            lstPosType.Add(new ComboBoxData { DisplayMember = _modMrgnCalcAddPstn[0].COPTIONTYPE, CValueMember = _modMrgnCalcAddPstn[0].COPTIONTYPE });


                            List<modAdndPstnCmbData> lstSrtPrc = new List<modAdndPstnCmbData>();
                            lstSrtPrc.Add(new modAdndPstnCmbData { DoubleDisplayMember = _modMrgnCalcAddPstn[0].NSTRIKEPRICE });

                            // This list is local; the lstExp field read by the expiry editor is
                            // left unchanged.
                            List<modAdndPstnCmbData> lstExp = new List<modAdndPstnCmbData>();
                            lstExp.Add(new modAdndPstnCmbData { StringValueMember = _modMrgnCalcAddPstn[0].DEXPIRYDATE });

                            (this.grdAddPstn_colPosType.EditSettings as ComboBoxEditSettings).ItemsSource = lstPosType;
                            (this.grdAddPstn_colStrkPrc.EditSettings as ComboBoxEditSettings).ItemsSource = lstSrtPrc;
                            (this.grdAddPstn_colExpiry.EditSettings as ComboBoxEditSettings).ItemsSource = lstExp;
                        }
                    }
                    else
                    {
                        // Binding through the property setter also makes the list readable by the
                        // recalculation.
                        MarginValculaterEntitySource = DeCompressor.DeCompress<List<MarginValculaterEntity>>(lstListContainer[0].ListItem);
                        List<SpanCalculater> _SpanCalculater = new List<SpanCalculater>();
                        foreach (var item in MarginValculaterEntitySource)
                        {
                            _SpanCalculater.Add(new SpanCalculater()
                            {
                                Symbol = item.Scripcode,
                                MVM = item.Mvm,
                                Span = item.Spanmrgn,
                                TotalSpan = item.Mvm + item.Spanmrgn
                            });
                        }
                        this._SpanCalculater = _SpanCalculater;

                        // Reads the second container, so a reply with only one container throws
                        // here and reaches the catch.
                        SourceSymbol = DeCompressor.DeCompress<ComboBoxSource>(lstListContainer[1].ListItem);

                        // Entries typed earlier in the add-position grid are discarded, and one
                        // blank row is offered for new input.
                        ObsExtendedGrid = new ObservableCollection<modMrgnCalcAddPstn>();
                        ObsExtendedGrid.Add(new modMrgnCalcAddPstn());
                        grdAddPstn.ItemsSource = ObsExtendedGrid;
                        (this.grdAddPstn_colPosType.EditSettings as ComboBoxEditSettings).ItemsSource = GetComboData();
                    }
                }
            }
            catch (Exception ex)
            {
                MyMessageBox ee = MyMessageHelper.ShowMessage(ex.Message, null);
            }
        }

        /// <summary>
        /// Stores span variables on the entity passed as userState, only when at least one
        /// container came back.
        /// </summary>
        private void _Proxy_GetSPanVariablesCompleted(object sender, GetSPanVariablesCompletedEventArgs e)
        {
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            }
            else
            {
                MarginCalculationEntity oSelectedMinHist = e.UserState as MarginCalculationEntity;
                List<ListContainer> lstListContainer = DeCompressor.DeCompress<List<ListContainer>>(DeCompressor.UnZip(e.Result, true, ApplicationConstants.Compression_Key));
                if (lstListContainer != null && lstListContainer.Count != 0)
                    oSelectedMinHist.MarginVariablesEntitySource = DeCompressor.DeCompress<List<MarginVariablesEntity>>(lstListContainer[0].ListItem);
            }
        }

        /// <summary>
        /// Recalculation reply. It detaches from the current _Proxy, then binds the first container
        /// to mongridview and the second to grvspan. The count check only ensures a first
        /// container; a missing second one throws and is shown by ShowError.
        /// </summary>
        private void _Proxy_SLMarginReCalculateCompleted(object sender, FenraTo.LiveMarginReportProxy.SLMarginReCalculateCompletedEventArgs e)
        {
            _Proxy.SLMarginReCalculateCompleted -= new EventHandler<SLMarginReCalculateCompletedEventArgs>(_Proxy_SLMarginReCalculateCompleted);
            try
            {
                ShowTimer = false;

                if (e.Error != null)
                {
                    MyMessageHelperEx.ShowServiceError(this, e.Error, null);
                }
                else
                {
                    List<ListContainer> _CompressedItem = new List<ListContainer>();
                    if (DeCompressor.DeCompress(e.Result, e.Error, out _CompressedItem))
                    {
                        if (_CompressedItem.Count > 0)
                        {
                            List<SpanCalculater> pot = DeCompressor.DeCompress<List<SpanCalculater>>(_CompressedItem[0].ListItem);
                            List<SpanCalculater> spidr = DeCompressor.DeCompress<List<SpanCalculater>>(_CompressedItem[1].ListItem);
                            List<SpanCalculater> span = MarginValculaterEntitySource.GroupBy(entity => entity.Scripcode).Select(group => new SpanCalculater() { Symbol = group.Key, MVM = group.Sum(p => p.Mvm), Span = group.Sum(p => p.Spanmrgn), TotalSpan = group.Sum(p => p.Spanmrgn + p.Mvm), Type = 1 }).ToList();
                            mongridview.ItemsSource = pot;
                            grvspan.ItemsSource = spidr;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Hides the loading panel, detaches itself and replaces lstExp; the new list reaches the
        /// expiry editor the next time it opens.
        /// </summary>
        private void _Proxy_GetRakshakExpiryDatesCompleted(object sender, FenraTo.LiveMarginReportProxy.GetRakshakExpiryDatesCompletedEventArgs e)
        {
            grdAddPstn.ShowLoadingPanel = false;
            _Proxy.GetRakshakExpiryDatesCompleted -= new EventHandler<GetRakshakExpiryDatesCompletedEventArgs>(_Proxy_GetRakshakExpiryDatesCompleted);
            if (e.Error != null)
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            else
            {
                 lstExp = DeCompressor.DeCompress<List<modAdndPstnCmbData>>(DeCompressor.UnZip(e.Result, true, ApplicationConstants.Compression_Key));
            }
         }
        /// <summary>
        /// Replaces lstStrPrc and gives cboType the strike prices as doubles, so cboType must
        /// already hold the editor opened for this row.
        /// </summary>
        private void _Proxy_GetRakshakStrikePriceCompleted(object sender, FenraTo.LiveMarginReportProxy.GetRakshakStrikePriceCompletedEventArgs e)
        {
            grdAddPstn.ShowLoadingPanel = false;
            _Proxy.GetRakshakStrikePriceCompleted -= new EventHandler<GetRakshakStrikePriceCompletedEventArgs>(_Proxy_GetRakshakStrikePriceCompleted);
            if (e.Error != null)
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            else
            {
                #region "StrkPrc"
                lstStrPrc = DeCompressor.DeCompress<List<modAdndPstnCmbData>>(DeCompressor.UnZip(e.Result, true, ApplicationConstants.Compression_Key));
                this.cboType.ItemsSource = lstStrPrc.Select(StrkPrc => (double)StrkPrc.DoubleDisplayMember).ToList();
                #endregion

            }
        }

        /// <summary>
        /// Writes the first returned lot into the market lot cell of whichever row is focused when
        /// the reply arrives, then enables quantity editing even if no lot came back.
        /// </summary>
        private void _Proxy_GetRakshakMarketLotCompleted(object sender, FenraTo.LiveMarginReportProxy.GetRakshakMarketLotCompletedEventArgs e)
        {
            grdAddPstn.ShowLoadingPanel = false;
            _Proxy.GetRakshakMarketLotCompleted -= new EventHandler<GetRakshakMarketLotCompletedEventArgs>(_Proxy_GetRakshakMarketLotCompleted);
            if (e.Error != null)
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            else
            {
                var Mrktot = DeCompressor.DeCompress<List<modAdndPstnCmbData>>(DeCompressor.UnZip(e.Result, true, ApplicationConstants.Compression_Key));
                if (Mrktot != null && Mrktot.Count != 0)
                    grdAddPstn.SetCellValue(grdAddPstn.View.FocusedRowHandle, grdAddPstn_colMktLot.FieldName, Mrktot[0].DoubleDisplayMember);

                grdAddPstn_colQty.AllowEditing = DefaultBoolean.True;
            }
        }
        #endregion

        /// <summary>
        /// Releases the screen. It detaches service and control handlers, aborts the proxies and
        /// sets fields, grids, views and resources to null. The order matters: the property setters
        /// that clear grid sources must run while those grids are still referenced.
        /// </summary>
        public void Dispose()
        {
            if (_MasterProxy != null)
            {
                _MasterProxy.getClientViewUDSwiseCompleted -= new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
                _MasterProxy.Abort();
                _MasterProxy = null;
            }
            if (_Proxy != null)
            {
                // Only these three handlers are detached, and only from the current _Proxy
                // instance.
                _Proxy.getAllExchangeCompleted -= new EventHandler<FenraTo.LiveMarginReportProxy.getAllExchangeCompletedEventArgs>(_Proxy_getAllExchangeCompleted);
                _Proxy.GetMarginCalculatorNetPositionCompleted -= new EventHandler<FenraTo.LiveMarginReportProxy.GetMarginCalculatorNetPositionCompletedEventArgs>(_Proxy_GetMarginCalculatorNetPositionCompleted);
                _Proxy.GetSPanVariablesCompleted -= new EventHandler<FenraTo.LiveMarginReportProxy.GetSPanVariablesCompletedEventArgs>(_Proxy_GetSPanVariablesCompleted);
                _Proxy.Abort();
                _Proxy = null;
            }

            if (ObsExtendedGrid != null)
            {
                ObsExtendedGrid = null;
            }
            // Detaches the search dialog's handlers and clears its columns and data before
            // dropping the reference.
            if (gcSearchClient != null)
            {
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(gcSearchClient_SearchDone);
                gcSearchClient.Closed -= new EventHandler(gcSearchClient_Closed);
                gcSearchClient.GridControl.Columns.Clear();
                gcSearchClient.GridControl.ItemsSource = null;
                gcSearchClient.ItemsSource = null;
                gcSearchClient = null;
            }
            if (_Client != null)
            {
                _Client.Clear();
                _Client = null;
            }
            // Detaches the calculate and recalculate button handlers before the button fields are
            // set to null.
            this.grvUplBrwClick.Click -= new System.Windows.Input.MouseButtonEventHandler(MyButtonEdit_Click);
            this.grvUplBrwClick = null;
            this.cal2.Click -= new System.Windows.RoutedEventHandler(MyButtonEdit_Click_1);
            this.cal2 = null;
            SearchBox = null;
            t = pname = pvalue = count = mincode = cValueMember = null;
            this.cboClientCode.SearchClicked -= new System.EventHandler<SimpleSearchEditArgs>(cboClientCode_SearchClicked);
            this.cboClientCode.Validate -= new DevExpress.Xpf.Editors.Validation.ValidateEventHandler(cboClientCode_Validate);
            this.cboClientCode.DataContext = null;
            cboClientCode = null;
            this.cboExchange.LostFocus -= new System.Windows.RoutedEventHandler(cboExchange_LostFocus);
            this.cboExchange.ItemsSource = null;
            cboExchange = null;
            grdMarginCal_colScripCode = null;
            grdMarginCal_colMatrtYr = null;
            grdMarginCal_colOptType = null;
            grdMarginCal_colStrikePrice = null;
            grdMarginCal_colQty = null;
            grdMarginCal_colMktRate = null;
            grdMarginCal_colSpread = null;
            grdMarginCal_colMVM = null;
            grdMarginCal_colSpanMargin = null;
            grdMarginCal_colMatVal = null;
            grdMarginCal_colExchCode = null;
            grdMarginCal_colProdType = null;
            grdMarginCal_colBuyQty = null;
            grdMarginCal_colSellQty = null;
            grdMarginCal_colBuyValue = null;
            grdMarginCal_colSellValue = null;
            monspangridview_colSymbol = null;
            monspangridview_colMvm = null;
            monspangridview_colSpan = null;
            monspangridview_colTotalSpan = null;
            mongridview_colSymbol = null;
            mongridview_colMvm = null;
            mongridview_colSpan = null;
            mongridview_colTotalSpan = null;
            grvspan_colSymbol = null;
            grvspan_colMvm = null;
            grvspan_colSpan = null;
            grvspan_colTotalSpan = null;
            grdAddPstn_colStrkPrc = null;
            grdAddPstn_colSymbol = null;
            grdAddPstn_colMktLot = null;
            grdAddPstn_colPosType = null;
            grdAddPstn_colQty = null;
            grdAddPstn_colExpiry = null;
            grdMarginCal_colBsFlag = null;

            // These setters write to monspangridview, grdMarginCal and cboSymbol, so they come
            // before those controls are set to null below.
            _SpanCalculater = null;
            MarginValculaterEntitySource = null;
            ObsExtendedGrid = null;
            SourceSymbol = null;

            this.grdAddPstn.CustomColumnDisplayText -= new DevExpress.Xpf.Grid.CustomColumnDisplayTextEventHandler(grdAddPstn_CustomColumnDisplayText);
            this.grvspan.Columns.Clear();
            this.mongridview.Columns.Clear();
            this.grdAddPstn.Columns.Clear();
            this.monspangridview.Columns.Clear();
            this.grdMarginCal.Columns.Clear();
            // Clears the sources of all five grids in one chained assignment before the grid
            // fields themselves are set to null.
            this.grvspan.ItemsSource = this.mongridview.ItemsSource = this.grdAddPstn.ItemsSource = this.monspangridview.ItemsSource = this.grdMarginCal.ItemsSource = null;
            this.grdMarginCal = this.monspangridview = this.grdAddPstn = this.mongridview = this.grvspan = null;
            this.viewSpan = null;
            this.cboSymbol.ItemsSource = null;
            this.cboSymbol = null;
            dtpValueDate = null;
            txtClientName = null;
            this.viewMain.CellValueChanged -= new DevExpress.Xpf.Grid.CellValueChangedEventHandler(viewMain_CellValueChanged);
            this.viewAddPstn.ShownEditor -= viewAddPstn_ShownEditor;
            this.viewMTM.DataRowTemplate = this.viewSpanDetail.DataRowTemplate = null;
            viewMTM = viewMain = viewSpanDetail = viewAddPstn = null;
            // The named style resources are set to null before the whole dictionary is cleared and
            // dropped.
            this.Resources["CommentStyle"] = null;
            this.Resources["EditorStyle"] = null;
            this.Resources[ApplicationConstants.NoteStyleTemplate] = null;
            this.Resources.Clear();
            this.Resources = null;
            this.grdshowData.Children.Clear();
            grdshowData.DataContext = null;
            grdshowData = null;
            DataContext = null;
            Content = null;
        }


        /// <summary>
        /// Title shown for this screen, taken from the STRATEGYCALCULATOR constant.
        /// </summary>
        public string GetTitle()
        {
            return GRIDITEMS.STRATEGYCALCULATOR;
        }


        /// <summary>
        /// cboExchange is the control that receives focus by default.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return cboExchange; }
        }

        /// <summary>
        /// This screen offers no backstage, CRUD control or Excel parameters; these members return
        /// null, and IntializeCRUD does nothing.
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

        /// <summary>
        /// When the focused row changes, rows that are neither call nor put allow strike editing.
        /// Call and put rows lock the column and re-enable the stored cboType editor.
        /// </summary>
        private void viewAddPstn_FocusedRowChanged(object sender, DevExpress.Xpf.Grid.FocusedRowChangedEventArgs e)
        {
            modMrgnCalcAddPstn obj = (modMrgnCalcAddPstn)grdAddPstn.CurrentItem;
            if (obj.COPTIONTYPE != ApplicationConstants.CallComboBoxValueMember && obj.COPTIONTYPE != ApplicationConstants.PutComboBoxValueMember)
                grdAddPstn_colStrkPrc.AllowEditing = DefaultBoolean.True;
            else
            {
                grdAddPstn_colStrkPrc.AllowEditing = DefaultBoolean.False;
                cboType.IsEnabled = true;
            }
        }
    }
}
