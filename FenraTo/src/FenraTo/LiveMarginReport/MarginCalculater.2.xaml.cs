/*
 * Code-behind for a margin calculator screen. The constructor starts loading the exchange list,
 * and the reply selects the first exchange and today's date. Fetching the net position for a
 * client, exchange and date fills the main grid and a derived existing-span grid, and resets the
 * add-position grid to one blank row. As the user fills each added row, choosing an option type
 * requests that row's SPAN variables. The recalculate button then packs all added rows into one
 * delimited string and shows the two returned span lists. The grids' ItemsSource values act as the
 * screen's data store through private properties, one service client field is replaced on each
 * call, and Dispose detaches handlers and nulls the named controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Collections.ObjectModel;
using BriroRex;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Model;
using FenraTo.DayToDayProxy;
using System.ServiceModel;
using AppControls;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using AppControls;
using BriroRex;
using Model;
using Model.LiveMarginReport;
using Microsoft.VisualBasic;
using System.Reflection;
using FenraTo.LiveMarginReport;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors.Settings;
using FenraTo.LiveMarginReportProxy;
using FenraTo.MasterProxy;

namespace FenraTo.LiveMarginReport
{
    public partial class MarginCalculater : BaseControl, IBaseControl
    {

        /// <summary>
        /// InitializeComponent must run first because SourceMarginCalculationEntity writes straight
        /// to grdAddPstn.ItemsSource, which exists only after the XAML is loaded. The exchange
        /// request is asynchronous, so its reply lands after the constructor has finished.
        /// </summary>
        public MarginCalculater()
        {
            InitializeComponent();
            getExchangeList();
            SourceMarginCalculationEntity = new ObservableCollection<MarginCalculationEntity>();
            SourceMarginCalculationEntity.CollectionChanged += new NotifyCollectionChangedEventHandler(SourceMarginCalculationEntity_CollectionChanged);
        }



        /// <summary>
        /// Filled through the out parameter of DeCompressor.Execute by both client lookups (search
        /// window and search panel), and emptied in Dispose.
        /// </summary>
        List<ModClient> _clientList = null;
        /// <summary>
        /// Master service client for the search window's letter filter; a new one is created on
        /// every radio-button click and aborted in Dispose.
        /// </summary>
        MasterServiceClient proxy;
        /// <summary>
        /// Shared by the exchange, net position, SPAN variables and recalculation calls; each call
        /// assigns a new client here, so this field always refers to the most recently created one.
        /// </summary>
        private LiveMarginReportServiceClient _Proxy = null;
        /// <summary>
        /// Builds the search window's grid columns from the six pipe-separated strings below.
        /// </summary>
        private SearchBox grdColumnGenerate = new SearchBox();
        /// <summary>
        /// The six strings are parallel lists: entry n of each one describes column n (header,
        /// field, visibility, width, data type, summary).
        /// </summary>
        private string lcFieldHeader = string.Empty;
        private string lcFieldName = string.Empty;
        private string lnColumnWidth = string.Empty;
        private string lcDataType = string.Empty;
        private string lcColumnVisible = string.Empty;
        private string lcColumnSummary = string.Empty;
        /// <summary>
        /// One search window instance is reused each time the client search is opened.
        /// </summary>
        private LDSearchWindow gcSearchClient = new LDSearchWindow();
        #region getexchagne
        /// <summary>
        /// Sets the busy indicator and starts the exchange request; _Proxy_getAllExchangeCompleted
        /// clears the indicator and binds the result.
        /// </summary>
        private void getExchangeList()
        {
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateLiveMarginReportClient();
            _Proxy.getAllExchangeCompleted += new EventHandler<getAllExchangeCompletedEventArgs>(_Proxy_getAllExchangeCompleted);
            _Proxy.getAllExchangeAsync();
        }
        #endregion
        #region NetPosition
        /// <summary>
        /// Stops with a message if either combo's EditValue is null or blank text; otherwise audits
        /// and starts the net position request. The reply is handled by
        /// _Proxy_GetMarginCalculatorNetPositionCompleted. The method is also passed to UserDetails
        /// as the callback to run once credentials are entered.
        /// </summary>
        private void GetNetPosition()
        {
            if (cboClientCode.EditValue == null || string.IsNullOrWhiteSpace(cboClientCode.EditValue.ToString()))
            {
                MyMessageHelper.ShowMessage("Client code cannot be left empty");
                return;
            }
            else if (cboExchange.EditValue == null || string.IsNullOrWhiteSpace(cboExchange.EditValue.ToString()))
            {
                MyMessageHelper.ShowMessage("Exchangecannot be left empty");
                return;
            }

            BriroRex.MySettings.Audit(this, null);
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateLiveMarginReportClient();
            _Proxy.GetMarginCalculatorNetPositionCompleted += new EventHandler<FenraTo.LiveMarginReportProxy.GetMarginCalculatorNetPositionCompletedEventArgs>(_Proxy_GetMarginCalculatorNetPositionCompleted);
            // The transaction date is sent as its Date part, so any time of day is dropped (for
            // example, a value of 14:30 becomes midnight of the same day).
            _Proxy.GetMarginCalculatorNetPositionAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString,
                dtpTranDate.DateTime.Date, cboClientCode.EditValue.ToString(), cboExchange.EditValue.ToString(), User._Current.BranchID, false);
        }
        /// <summary>
        /// Unsubscribes itself first, then on success decompresses the combo source. It selects the
        /// first entry's value member only when the list is non-empty, and sets the date to now. On
        /// error the combos and date are left as they were.
        /// </summary>
        private void _Proxy_getAllExchangeCompleted(object sender, getAllExchangeCompletedEventArgs e)
        {
            _Proxy.getAllExchangeCompleted -= new EventHandler<getAllExchangeCompletedEventArgs>(_Proxy_getAllExchangeCompleted);
            ShowTimer = false;
            if (e.Error == null)
            {
                ComboBoxSource ExchangeList = DeCompressor.Execute<ComboBoxSource>(DeCompressor.UnZip(e.Result, true, ".txt"));
                cboExchange.ItemsSource = ExchangeList;
                if (ExchangeList != null && ExchangeList.Count > 0)
                    cboExchange.EditValue = ExchangeList.FirstOrDefault().CValueMember;
                dtpTranDate.DateTime = DateTime.Now;
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
        }

        /// <summary>
        /// Expects the reply to decompress into at least two containers: container 0 holds the
        /// positions for the main grid and container 1 holds the symbol list for the lookup.
        /// </summary>
        private void _Proxy_GetMarginCalculatorNetPositionCompleted(object sender, FenraTo.LiveMarginReportProxy.GetMarginCalculatorNetPositionCompletedEventArgs e)
        {
            ShowTimer = false;
            if (e.Error != null)
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            else
            {
                List<ListContainer> lstResult = DeCompressor.Execute<List<ListContainer>>(DeCompressor.UnZip(e.Result, true, ".txt"));
                MarginValculaterEntitySource = DeCompressor.Execute<List<MarginValculaterEntity>>(lstResult[0].ListItem);
                List<SpanCalculater> spanRows = new List<SpanCalculater>();
                // Each position becomes one existing-span row whose total is MVM plus span margin;
                // for example, Mvm 1200 and Spanmrgn 3500 give TotalSpan 4700.
                foreach (var position in MarginValculaterEntitySource)
                {
                    spanRows.Add(new SpanCalculater()
                    {
                        Symbol = position.Scripcode,
                        MVM = position.Mvm,
                        Span = position.Spanmrgn,
                        TotalSpan = position.Mvm + position.Spanmrgn
                    });
                }
                _SpanCalculater = spanRows;
                SourceSymbol = DeCompressor.Execute<ComboBoxSource>(lstResult[1].ListItem);
                // A new empty collection replaces the add-position rows, so any positions added
                // before this fetch are dropped, and one blank row is then opened for entry.
                SourceMarginCalculationEntity = new ObservableCollection<MarginCalculationEntity>();
                viewAddPstn.AddNewRow();
            }
        }

        /// <summary>
        /// The row that made the request comes back as UserState (it was passed as the last
        /// argument of GetSPanVariablesAsync), so the variables attach to that row even if other
        /// rows were edited meanwhile.
        /// </summary>
        private void _Proxy_GetSPanVariablesCompleted(object sender, FenraTo.LiveMarginReportProxy.GetSPanVariablesCompletedEventArgs e)
        {
            ShowTimer = false;
            if (e.Error != null)
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            else
            {
                MarginCalculationEntity mMarginCalculationEntity = e.UserState as MarginCalculationEntity;
                List<ListContainer> lstResult = DeCompressor.Execute<List<ListContainer>>(DeCompressor.UnZip(e.Result, true, ".txt"));
                mMarginCalculationEntity.MarginVariablesEntitySource = DeCompressor.Execute<List<MarginVariablesEntity>>(lstResult[0].ListItem);
            }
        }

        /// <summary>
        /// When any of the three stored credential strings is blank, the UserDetails dialog is
        /// shown with GetNetPosition as its callback instead of fetching directly. The focus call
        /// is queued through BeginInvoke because ShowDialog blocks; the queued action runs once the
        /// dialog's message loop is pumping.
        /// </summary>
        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(CurrentUser.RakshakUserid) ||
                    string.IsNullOrWhiteSpace(CurrentUser.RakshakUserPassword) ||
                    string.IsNullOrWhiteSpace(CurrentUser.RakshakDataString))
            {
                UserDetails mUserDetails = new UserDetails(GetNetPosition);
                this.Dispatcher.BeginInvoke(new Action(() => mUserDetails.txtUserName.Focus()));
                mUserDetails.ShowDialog();
            }
            else
                GetNetPosition();
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Tears down the screen: it detaches event handlers while the fields still hold their
        /// objects, aborts both service clients, clears grid columns and sources, then nulls the
        /// named controls, resources and content. Nothing on the control can be used afterwards.
        /// </summary>
        public void Dispose()
        {
            if (proxy != null)
            {
                proxy.getClientViewUDSwiseCompleted -= new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
                proxy.Abort();
                proxy = null;
            }

            if (_Proxy != null)
            {
                _Proxy.getAllExchangeCompleted -= new EventHandler<getAllExchangeCompletedEventArgs>(_Proxy_getAllExchangeCompleted);
                _Proxy.GetMarginCalculatorNetPositionCompleted -= new EventHandler<FenraTo.LiveMarginReportProxy.GetMarginCalculatorNetPositionCompletedEventArgs>(_Proxy_GetMarginCalculatorNetPositionCompleted);
                _Proxy.GetSPanVariablesCompleted -= new EventHandler<FenraTo.LiveMarginReportProxy.GetSPanVariablesCompletedEventArgs>(_Proxy_GetSPanVariablesCompleted);
                _Proxy.Abort();
                _Proxy = null;
            }
            if (SourceMarginCalculationEntity != null)
            {
                SourceMarginCalculationEntity.CollectionChanged -= new NotifyCollectionChangedEventHandler(SourceMarginCalculationEntity_CollectionChanged);
                SourceMarginCalculationEntity = null;
            }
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
            if (_clientList != null)
            {
                _clientList.Clear();
                _clientList = null;
            }

            mybtn.Click -= new MouseButtonEventHandler(MyButtonEdit_Click);
            mybtn = null;
            myButton.Click -= new RoutedEventHandler(MyButtonEdit_Click_1);
            myButton = null;
            grdColumnGenerate = null;
            // A chained assignment sets all six column-definition strings to null in one
            // statement.
            lcFieldHeader = lcFieldName = lnColumnWidth = lcDataType = lcColumnVisible = lcColumnSummary = null;

            cboClientCode.SearchClicked -= new EventHandler<SimpleSearchEditArgs>(cboClientCode_SearchClicked);
            cboClientCode.Validate -= new DevExpress.Xpf.Editors.Validation.ValidateEventHandler(cboClientCode_Validate);
            cboClientCode.DataContext = null;
            cboClientCode = null;
            cboExchange.LostFocus -= new RoutedEventHandler(cboExchange_LostFocus);
            cboExchange.ItemsSource = null;
            cboExchange = null;
            cboExpiryDate.ItemsSource = null;
            cboExpiryDate = null;
            cboMarketLot.ItemsSource = null;
            cboMarketLot = null;
            cboStrikePrice.ItemsSource = null;
            cboStrikePrice = null;
            // A chained assignment nulls every listed column field, from right to left.
            colAddPstnExpDt = colAddPstnMktLt = colAddPstnOptnTyp = colAddPstnQty = colAddPstnScrptCd = colAddPstnStrkPrc = colBOD = colBodVal = colBuyQty = colBuyVal = colComQty = colExpDt = colExstMvm = colExstMvmSum = colExstMvmSumfgh = colExstSpn = colExstSpnSum = colExstSpnSumfgh = colExstSymbl = colExstSymblSum = colExstSymblSumgfh = colExstTot = colExstTotSum = colExstTotSumfgh = colMktRt = colMtm = colMvmMrgn = colNetQty = colNetVal = colOT = colScptCd = colSlQty = colSlVal = colSpnMrgn = null;
            colStrkPrc = null;
            _SpanCalculater = null;
            MarginValculaterEntitySource = null;
            SourceMarginCalculationEntity = null;
            SourceSymbol = null;
            grdAddPstn.CustomColumnDisplayText -= new CustomColumnDisplayTextEventHandler(grdAddPstn_CustomColumnDisplayText);
            gdSpanAddToAbove.Columns.Clear();
            gdWithAlone.Columns.Clear();
            grdAddPstn.Columns.Clear();
            grdExstSpn.Columns.Clear();
            grdMain.Columns.Clear();
            // All five grids get a null ItemsSource through one chained assignment, before the
            // grid fields themselves are nulled.
            gdSpanAddToAbove.ItemsSource = gdWithAlone.ItemsSource = grdAddPstn.ItemsSource = grdExstSpn.ItemsSource = grdMain.ItemsSource = null;
            gdSpanAddToAbove = null;
            gdWithAlone = null;
            grdAddPstn = null;
            grdExstSpn = null;
            grdMain = null;
            gvSpanAddToAbove = null;
            lkSymbol.ItemsSource = null;
            lkSymbol = null;
            dtpTranDate = null;
            txtClientName = null;
            viewMain.CellValueChanged -= new CellValueChangedEventHandler(viewMain_CellValueChanged);
            viewAddPstn.ShownEditor -= new EditorEventHandler(viewAddPstn_ShownEditor);
            viewExstSpn.DataRowTemplate = gvSpanWithAlone.DataRowTemplate = null;
            viewMain = viewAddPstn = viewExstSpn = gvSpanWithAlone = null;
            // The three named resource entries are set to null before the dictionary is cleared
            // and dropped.
            Resources["OptionModeSource"] = Resources["FlagValueConverter"] = Resources["customRowBackgroundTemplate"] = null;
            Resources.Clear();
            Resources = null;
            layoutItems.Children.Clear();
            layoutItems.DataContext = null;
            layoutItems = null;
            this.DataContext = null;
            this.Content = null;
        }
        #endregion
        #region cbo Exchange
        /// <summary>
        /// The flag only changes when this combo loses focus. The exchange auto-selected in
        /// _Proxy_getAllExchangeCompleted therefore leaves the flag at its starting value of true
        /// until the user leaves the combo.
        /// </summary>
        private void cboExchange_LostFocus(object sender, RoutedEventArgs e)
        {
            string exchnage = cboExchange.DisplayText;
            // The check compares against the text shown in the combo, not its value member.
            // ConsideredComQty is false for these exchanges and true for any other.
            if (exchnage == "NSEF" || exchnage == "BSEF" || exchnage == "MCXD")
            {
                ConsideredComQty = false;
            }
            else
            {
                ConsideredComQty = true;
            }
        }
        #endregion
        /// <summary>
        /// This flag is sent as the last argument of the recalculation call. It starts true and is
        /// set each time the exchange combo loses focus.
        /// </summary>
        bool ConsideredComQty = true;
        #region IBaseControl Members
        /// <summary>
        /// The IBaseControl members give the host a title and the exchange combo as the first
        /// control to focus. The back stage, CRUD and Excel members return null and IntializeCRUD
        /// does nothing.
        /// </summary>
        public string GetTitle()
        {
            return "Margin Calculator";
        }

        public Control DefaultFocusableControl
        {
            get { return cboExchange; }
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

        #endregion
        #region Event
        /// <summary>
        /// Columns are matched by Name. Changing the script code clears the row with
        /// ClearData(true) and resets the option type cell. Changing the option type clears it with
        /// ClearData(false) and, while the row has no SPAN variables, requests them. The request
        /// reads cboExchange.EditValue.ToString(), so an exchange must already be selected.
        /// </summary>
        private void viewMain_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            MarginCalculationEntity mMarginCalculationEntity = e.Row as MarginCalculationEntity;
            if (mMarginCalculationEntity != null)
            {
                if (e.Column.Name == colAddPstnScrptCd.Name)
                {
                    mMarginCalculationEntity.ClearData(true);
                    grdAddPstn.SetCellValue(e.RowHandle, colAddPstnOptnTyp, "  ");
                }
                if (e.Column.Name == colAddPstnOptnTyp.Name)
                {
                    mMarginCalculationEntity.ClearData(false);
                    // The service call runs only while the row's MarginVariablesEntitySource is
                    // null; a row that already holds variables keeps them.
                    if (mMarginCalculationEntity.MarginVariablesEntitySource == null)
                    {
                        ShowTimer = true;
                        _Proxy = ServiceFactory.CreateLiveMarginReportClient();
                        _Proxy.GetSPanVariablesCompleted += new EventHandler<FenraTo.LiveMarginReportProxy.GetSPanVariablesCompletedEventArgs>(_Proxy_GetSPanVariablesCompleted);
                        _Proxy.GetSPanVariablesAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString,
                                       cboExchange.EditValue.ToString(), mMarginCalculationEntity.ScripCode, dtpTranDate.DateTime, mMarginCalculationEntity);
                    }
                }
            }
        }
        /// <summary>
        /// The search button on the client combo opens the search window through ClientUDS.
        /// </summary>
        private void cboClientCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            ClientUDS();
        }

        /// <summary>
        /// Builds twelve columns. Reading position one of each list gives header "Client Code",
        /// field clientCode, visible Y, width 80, type C and summary N. Any exception is written to
        /// the error log and not shown to the user.
        /// </summary>
        private void ClientColumnGenerator()
        {
            try
            {
                lcFieldHeader = "Client Code" + "|" + "Client Name" + "|" + "Branch Code"
               + "|" + "Branch Name" + "|" + "Family" + "|" + "Sub Family" + "|" + "Term Code" + "|"
               + "Dealer Code" + "|" + "Team Leader" + "|" + "Introducer Code" + "|" + "Relationship Code" + "|" + "PAN Number";
                lnColumnWidth = "80" + "|" + "250" + "|" + "120" + "|" + "120" + "|" + "120" + "|" + "120" + "|"
                      + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80" + "|" + "80";
                lcDataType = "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|"
                      + "C" + "|" + "C" + "|" + "C" + "|" + "C" + "|" + "C";
                lcFieldName = "clientCode" + "|" + "clientName" + "|" + "BranchCode" + "|" + "BranchName" + "|" + "Family" + "|" + "SubFamily" + "|"
                     + "TermCode" + "|" + "DealerCode" + "|" + "TeamLeader" + "|" + "IntroducerCode" + "|" + "RelationshipCode" + "|" + "PANNumber";
                lcColumnVisible = "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y" + "|" + "Y";
                lcColumnSummary = "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N" + "|" + "N";
                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, gcSearchClient.GridControl, "");
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Attaches the window's three handlers, builds the columns, then opens the window modally.
        /// gcSearchClient_Closed detaches RadioButtonChecked and Closed again, so reopening does
        /// not stack those two.
        /// </summary>
        private void ClientUDS()
        {
            gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
            gcSearchClient.SearchDone += new LDSearchWindow.WorkDoneEventHandler(gcSearchClient_SearchDone);
            gcSearchClient.Closed += new EventHandler(gcSearchClient_Closed);
            this.ClientColumnGenerator();
            gcSearchClient.ShowDialog();
        }

        /// <summary>
        /// Runs only when completedWork is true. It copies the selected ModClient's code and name
        /// into the screen and closes the window. With no selected row, the member access throws
        /// and the exception goes to the error log.
        /// </summary>
        private void gcSearchClient_SearchDone(bool completedWork)
        {
            try
            {
                if (completedWork)
                {
                    var mClient = gcSearchClient.GridControl.SelectedItem as ModClient;
                    cboClientCode.EditValue = mClient.clientCode;
                    txtClientName.Text = mClient.clientName;
                    gcSearchClient.Close();
                    completedWork = false;
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void gcSearchClient_Closed(object sender, EventArgs e)
        {
            try
            {
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.Closed -= new EventHandler(gcSearchClient_Closed);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The clicked button's caption becomes the filter: "All" is sent as "Refresh", "0-9" is
        /// sent unchanged, and any other caption gets a trailing "%" (for example, "A" becomes
        /// "A%"). The columns are rebuilt, a new master client starts the lookup, and the grid's
        /// loading panel stays up until proxy_getClientViewUDSwiseCompleted hides it.
        /// </summary>
        private void gcSearchClient_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                string SType = ((ContentControl)sender).Content.ToString();
                // The handler is detached before it is attached again, so it stays attached once.
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
                ClientColumnGenerator();
                if (SType == "All")
                    SType = "Refresh";
                else if (SType == "0-9")
                    SType = "0-9";
                else
                    SType = SType + "%";
                proxy = ServiceFactory.CreateMasterClient();
                gcSearchClient.GridControl.ShowLoadingPanel = true;
                proxy.getClientViewUDSwiseAsync(SType);
                proxy.getClientViewUDSwiseCompleted += new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);

            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }

        }
        /// <summary>
        /// Hides the loading panel first, so it clears even on failure. The rows are bound only
        /// when DeCompressor.ErrorHandle returns true and the result deserializes into _clientList.
        /// The columns are cleared and rebuilt before binding, an empty list shows a message and
        /// clears the grid, and otherwise the clients are shown sorted by client name.
        /// </summary>
        private void proxy_getClientViewUDSwiseCompleted(object sender, getClientViewUDSwiseCompletedEventArgs e)
        {
            try
            {
                gcSearchClient.GridControl.ShowLoadingPanel = false;

                if (DeCompressor.ErrorHandle(e.Error))
                {
                    if (DeCompressor.Execute(e.Result, e.Error, out _clientList))
                    {
                        gcSearchClient.Columns.Clear();
                        ClientColumnGenerator();
                        if (_clientList.Count == 0)
                        {
                            MyMessageHelper.ShowMessage("No data found for selection");
                            gcSearchClient.ItemsSource = null;
                            return;
                        }
                        gcSearchClient.ItemsSource = _clientList.OrderBy(x => x.clientName); 

                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets column 1 to width 250, so the list type must produce at least two columns.
        /// InternalCode is hidden only when there are more than four columns and the type is not
        /// "Branch". The row-click and close handlers are attached after the panel is shown.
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
        /// Loads the full client view with a local master client; oProxy_getClientViewCompleted
        /// opens the search panel with the result.
        /// </summary>
        private void getClientList()
        {
            ShowTimer = true;
            MasterServiceClient oProxy = ServiceFactory.CreateMasterClient();
            oProxy.getClientViewCompleted += new EventHandler<getClientViewCompletedEventArgs>(oProxy_getClientViewCompleted);
            oProxy.getClientViewAsync();
        }
        /// <summary>
        /// Looks up the client by the combo's typed Text (not its EditValue), passing
        /// "MarginCalcultor" as the caller; oProxy_getClientCompleted fills the name box.
        /// </summary>
        private void getClientDetails()
        {
            ShowTimer = true;
            string caller = "MarginCalcultor";
            DayToDayServiceClient oProxy = ServiceFactory.CreateDayToDayClient();
            oProxy.getClientCompleted += new EventHandler<getClientCompletedEventArgs>(oProxy_getClientCompleted);
            oProxy.getClientAsync(cboClientCode.Text, string.Empty, caller);

        }

        private void oProxy_getClientCompleted(object sender, getClientCompletedEventArgs e)
        {
            ShowTimer = false;
            if (e.Error == null)
            {
                List<ClientListEntity> _ClientListEntity = DeCompressor.Execute<List<ClientListEntity>>(DeCompressor.UnZip(e.Result, true, ".txt"));
                // Only the first match is used, and an empty reply clears the name.
                if (_ClientListEntity != null && _ClientListEntity.Count > 0)
                    txtClientName.Text = _ClientListEntity.ElementAt(0).ClientName;
                else
                    txtClientName.Text = string.Empty;
            }
            else
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
        }
        /// <summary>
        /// Copies the clicked row's client code and name into the screen; the row is expected to be
        /// a ModClient.
        /// </summary>
        private void SearchPanel_RowSearchedClicked(object sender, RowSearchedArgs e)
        {
            ShowTimer = false;
            cboClientCode.EditValue = (e.GridSelectedItem as ModClient).clientCode;
            txtClientName.Text = (e.GridSelectedItem as ModClient).clientName;
        }

        /// <summary>
        /// Only the close handler is removed here.
        /// </summary>
        private void SearchPanel_SearchPanelClosed(object sender, SearchPanelClosedArgs e)
        {
            SearchPanel.SearchPanelClosed -= new EventHandler<SearchPanelClosedArgs>(SearchPanel_SearchPanelClosed);
        }

        /// <summary>
        /// The search panel opens only when the reply deserializes into a non-empty list; an empty
        /// list opens nothing and shows no message.
        /// </summary>
        private void oProxy_getClientViewCompleted(object sender, getClientViewCompletedEventArgs e)
        {
            ShowTimer = false;
            if (e.Error == null)
            {
                if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _clientList))
                {
                    if (_clientList != null && _clientList.Count != 0)
                        showSearchPanel<ModClient>(_clientList, "Client");
                }
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);


        }
        /// <summary>
        /// Acts only while the edit value is changing. An empty value clears the client name; any
        /// other value starts a name lookup, so each change of value makes one service call.
        /// </summary>
        private void cboClientCode_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.EditValueChanging)
            {
                if (string.IsNullOrEmpty(Convert.ToString(e.Value)))
                {
                    txtClientName.Text = string.Empty;
                }
                else
                    getClientDetails();
            }
        }
        #endregion
        #region Method

        /// <summary>
        /// Has no body; it is attached in the constructor and detached in Dispose, so collection
        /// changes have no effect.
        /// </summary>
        private void SourceMarginCalculationEntity_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }
        #region property
        /// <summary>
        /// The lookup's ItemsSource is the storage for this property. The setter assigns null first
        /// so the lookup rebinds even when the same instance is assigned again. The getter returns
        /// null when the source is not a ComboBoxSource.
        /// </summary>
        private ComboBoxSource SourceSymbol
        {
            get
            {
                return lkSymbol.ItemsSource as ComboBoxSource;
            }
            set
            {
                lkSymbol.ItemsSource = null;
                lkSymbol.ItemsSource = value;
            }
        }



        /// <summary>
        /// Main grid rows from container 0 of the net position reply; the getter returns null
        /// before the first fetch and after Dispose.
        /// </summary>
        public List<MarginValculaterEntity> MarginValculaterEntitySource
        {
            get
            {
                return grdMain.ItemsSource as List<MarginValculaterEntity>;
            }
            set
            {
                grdMain.ItemsSource = null;
                grdMain.ItemsSource = value;
            }
        }
        /// <summary>
        /// Rows the user adds for recalculation. The getter returns null when grdAddPstn holds no
        /// ObservableCollection, for example after Dispose.
        /// </summary>
        ObservableCollection<MarginCalculationEntity> SourceMarginCalculationEntity
        {
            get
            {
                return grdAddPstn.ItemsSource as ObservableCollection<MarginCalculationEntity>;
            }
            set
            {
                grdAddPstn.ItemsSource = null;
                grdAddPstn.ItemsSource = value;
            }
        }

        /// <summary>
        /// Existing-span rows derived in _Proxy_GetMarginCalculatorNetPositionCompleted, stored in
        /// grdExstSpn.
        /// </summary>
        List<SpanCalculater> _SpanCalculater
        {
            get
            {
                return grdExstSpn.ItemsSource as List<SpanCalculater>;
            }
            set
            {
                grdExstSpn.ItemsSource = null;
                grdExstSpn.ItemsSource = value;
            }
        }

        #endregion
        #region AddpPosition
        /// <summary>
        /// Because a column's edit settings are shared by all rows, each opening of an editor
        /// reloads its combo with the current row's lists. Opening the market lot or expiry editor
        /// also sets the row's value to the first item of its list, replacing any earlier choice.
        /// The strike price editor only reloads its items. The row must be a
        /// MarginCalculationEntity.
        /// </summary>
        private void viewAddPstn_ShownEditor(object sender, EditorEventArgs e)
        {
            MarginCalculationEntity mMarginCalculationEntity = e.Row as MarginCalculationEntity;
            if (e.Column.Name == colAddPstnMktLt.Name)
            {
                (colAddPstnMktLt.EditSettings as ComboBoxEditSettings).ItemsSource = mMarginCalculationEntity.SourceMarketLot;
                mMarginCalculationEntity.mMarginVariablesEntity.MarketLot = mMarginCalculationEntity.SourceMarketLot.Select(X => X).FirstOrDefault();
            }
            if (e.Column.Name == colAddPstnStrkPrc.Name)
            {
                (colAddPstnStrkPrc.EditSettings as ComboBoxEditSettings).ItemsSource = mMarginCalculationEntity.SOurceStrikePrice;
            }
            if (e.Column.Name == colAddPstnExpDt.Name)
            {
                (colAddPstnExpDt.EditSettings as ComboBoxEditSettings).ItemsSource = mMarginCalculationEntity.SourceExpiry;
                mMarginCalculationEntity.mMarginVariablesEntity.Expiry = mMarginCalculationEntity.SourceExpiry.Select(x => x).FirstOrDefault();
            }
        }
        /// <summary>
        /// Only data rows (non-negative row handles) of the expiry column are changed; they show
        /// the chosen expiry's DisplayMember. When no expiry is chosen, the grid's default text
        /// stays.
        /// </summary>
        private void grdAddPstn_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {

            MarginCalculationEntity mMarginCalculationEntity = e.Row as MarginCalculationEntity;
            if (mMarginCalculationEntity == null)
                return;
            if (e.RowHandle >= 0)
            {
                if (e.Column.Name == colAddPstnExpDt.Name)
                {
                    if (mMarginCalculationEntity.mMarginVariablesEntity.Expiry == null)
                        return;
                    e.DisplayText = mMarginCalculationEntity.mMarginVariablesEntity.Expiry.DisplayMember;
                }
            }
        }

        /// <summary>
        /// Stops with a message when no rows were added. Each row is rendered as
        /// ScripCode~OptionType~expiry value member~StrikePrice~Quantity, and rows are separated by
        /// "|"; for two rows this gives "s1~t1~e1~p1~q1|s2~t2~e2~p2~q2". A row with no expiry
        /// chosen throws while this string is built, and the catch shows the message.
        /// </summary>
        private void MyButtonEdit_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (SourceMarginCalculationEntity.Count == 0)
                {
                    MyMessageHelper.ShowMessage("No Script added for span calculation");
                    return;
                }

                ShowTimer = true;
                string NetPosition = SourceMarginCalculationEntity.Join("|", X =>
                X.ScripCode + "~" +
                X.mMarginVariablesEntity.OptionType + "~" +
                X.mMarginVariablesEntity.Expiry.CValueMember + "~" +
                X.mMarginVariablesEntity.StrikePrice + "~" +
                X.Quantity);
                _Proxy = ServiceFactory.CreateLiveMarginReportClient();
                _Proxy.SLMarginReCalculateCompleted += new EventHandler<FenraTo.LiveMarginReportProxy.SLMarginReCalculateCompletedEventArgs>(_Proxy_SLMarginReCalculateCompleted);

                // The date is sent without its time. Client and exchange go through
                // Convert.ToString, so a null value is sent as an empty string. ConsideredComQty
                // is passed last.
                _Proxy.SLMarginReCalculateAsync(CurrentUser.RakshakUserid, CurrentUser.RakshakUserPassword, CurrentUser.RakshakDataString,
                      dtpTranDate.DateTime.Date, NetPosition, Convert.ToString(cboClientCode.EditValue), "<SERVICE_TOKEN>", Convert.ToString(cboExchange.EditValue)
                      , User._Current.BranchID, "", "<SERVICE_TOKEN>", true, ConsideredComQty);
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Unsubscribes before the try block, so the handler is removed even if reading the reply
        /// throws. On success, container 0 fills gdWithAlone and container 1 fills
        /// gdSpanAddToAbove. Any exception is shown through ShowError.
        /// </summary>
        private void _Proxy_SLMarginReCalculateCompleted(object sender, SLMarginReCalculateCompletedEventArgs e)
        {
            _Proxy.SLMarginReCalculateCompleted -= new EventHandler<SLMarginReCalculateCompletedEventArgs>(_Proxy_SLMarginReCalculateCompleted);
            try
            {


                ShowTimer = false;
                if (e.Error != null)
                    MyMessageHelperEx.ShowServiceError(this, e.Error, null);
                else
                {
                    List<ListContainer> lstResult = new List<ListContainer>();
                    if (DeCompressor.Execute(e.Result, e.Error, out lstResult))
                    {
                        if (lstResult.Count > 0)
                        {
                            List<SpanCalculater> buyCallSpan = DeCompressor.Execute<List<SpanCalculater>>(lstResult[0].ListItem);
                            List<SpanCalculater> outstandingCall = DeCompressor.Execute<List<SpanCalculater>>(lstResult[1].ListItem);

                            gdWithAlone.ItemsSource = buyCallSpan;
                            gdSpanAddToAbove.ItemsSource = outstandingCall;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
            }

        }
        #endregion
        #endregion

    }
}
