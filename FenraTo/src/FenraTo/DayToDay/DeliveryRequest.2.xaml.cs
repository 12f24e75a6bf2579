/*
 * Runs a delivery request screen. The user picks a branch, a client and a transaction date.
 * Refresh looks up the client and then loads three lists from one zipped server reply: request
 * rows, balance figures and DP accounts. Edit unlocks the grid and fills in default DP values, and
 * cell edits keep the requested total up to date. Save sends the whole row list with the header.
 * Every server call reuses the shared `_Proxy` (or `proxy`) field: a handler is subscribed before
 * the async call and unsubscribes itself when it completes. `Dispose` tears all of this down.
 */
using AppControls;
using DevExpress.Utils;
using DevExpress.Xpf.Grid;
using FenraTo.DayToDayProxy;
using FenraTo.MainReport;
using FenraTo.MasterProxy;
using Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid.LookUp;


namespace FenraTo.DayToDay
{
    /// <summary>
    /// Interaction logic for DeliveryRequest.xaml
    /// </summary>    
    public partial class DeliveryRequest : BaseControl, IBaseControl
    {

        /// <summary>
        /// The header entity lives as the `DataContext` of `LayoutRoot`, so the XAML bindings read
        /// and write it directly. The getter returns null if that `DataContext` holds any other
        /// type. Assigning a new entity, as `Initialize` does, rebinds every header field at once.
        /// </summary>
        public DeliveryRequestEntity DeliveryRequestContext
        {
            get { return LayoutRoot.DataContext as DeliveryRequestEntity; }
            set { LayoutRoot.DataContext = value; }
        }

        /// <summary>
        /// Rows shown in the grid. Each place that replaces this list assigns it to
        /// `gridDeliveryRequest.ItemsSource` in the same statement, so the grid and this field
        /// share one collection. Summing `NewMarketValue` over it gives the header's
        /// `TotalRequestAmount`.
        /// </summary>
        ObservableCollection<DeliveryRequestEntity> _DeliveryrequestList = null;
        /// <summary>
        /// Balance figures for the loaded client. `setTotals` reads only the first element.
        /// </summary>
        List<DeliveryRequestFormula> _FormulaList = null;
        /// <summary>
        /// Cached client list, filled by `getClientView` or `getClientViewUDSwise`. `getClientList`
        /// skips the service call while this list is non-empty.
        /// </summary>
        List<ModClient> _ClientList = null;
        /// <summary>
        /// Stays null until the first branch fetch completes. `cboBranchCode_Validate` uses that
        /// null to decide whether to fetch or to look up locally.
        /// </summary>
        List<GetBranchMaster> _BranchList = null;
        /// <summary>
        /// DP accounts for the loaded client. When this list is empty, `setTotals` returns false,
        /// which keeps Refresh disabled, and `SetDps` leaves the rows untouched.
        /// </summary>
        List<DPEntity> _DPList = null;
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        /// <summary>
        /// Two separate search windows, one for branches and one for clients. Each is created once
        /// per control, and handlers are attached each time it is opened.
        /// </summary>
        LDSearchWindow gcSearch = new LDSearchWindow();
        LDSearchWindow gcSearchClient = new LDSearchWindow();
        /// <summary>
        /// Holds the day-to-day client most recently created by a request method. Each completion
        /// handler unsubscribes from whatever client this field holds when it runs, and `Dispose`
        /// aborts only this one.
        /// </summary>
        DayToDayServiceClient _Proxy = null;
        TransactionBook _DematReg = null;
        /// <summary>
        /// Last client code handled by `cboClientCode_Validate`. It lets a focus change with the
        /// same code skip another client lookup.
        /// </summary>
        string ClientCode = string.Empty;
        /// <summary>
        /// Captured when the control is built. `SaveCommand` compares it with the current user's
        /// firm and refuses to save if they differ.
        /// </summary>
        string FirmNumber = BriroRex.User._Current.FirmNumber;
        /// <summary>
        /// Set on each key press to whether Ctrl was held.
        /// </summary>
        bool Control = false;
        /// <summary>
        /// Passed unchanged to `getDeliveryRequestAsync` together with `tcReferencenumber`. Nothing
        /// here changes either value except `Dispose`.
        /// </summary>
        int tnEntirerefno = 1;
        string tcReferencenumber = string.Empty;
        /// <summary>
        /// PAN taken from the client-exists reply. Both `RefreshCommand` and `PanValid` compare the
        /// typed PAN against it.
        /// </summary>
        string lcPanNumber = string.Empty;
        /// <summary>
        /// These six strings are pipe-separated column specs, filled by a column generator just
        /// before `Generate` is called. Segment i of each string describes column i, so all six
        /// strings must have the same number of segments.
        /// </summary>
        string lcFieldHeader = string.Empty;
        string lnColumnWidth = string.Empty;
        string lcDataType = string.Empty;
        string lcFieldName = string.Empty;
        string lcColumnVisible = string.Empty;
        string lcColumnSummary = string.Empty;
        SearchBox grdColumnGenerate = new SearchBox();
        /// <summary>
        /// Caption of the radio button last checked in the search window. The branch fetch
        /// completion also reads it, so a filter chosen before the list arrived is still applied.
        /// </summary>
        string lcFilter = string.Empty;
        MasterServiceClient proxy;

        public DeliveryRequest()
        {
            // The header editors start writable, the grid starts disabled and Refresh starts off.
            // Refresh is turned on only after a delivery load in which `setTotals` succeeds.
            InitializeComponent();
            // Set through the type, so this setting is not limited to this control's grid.
            DevExpress.Xpf.Grid.DataControlBase.AllowInfiniteGridSize = true;
            EnableControls(false);
            ShortCutBind();
            dgvDeliveryRequest.IsEnabled = false;
            CRUD.SetEnable(ButtonType.Refresh, false);
            DeliveryRequestContext = new DeliveryRequestEntity() { TransactionDate = DateTime.Now };
            _DematReg = new TransactionBook("brShareRegisDemat", true);
            AddTabItem(_DematReg, string.Format("Demat Register", TitleHint));
            // Deferred through the dispatcher so the first tab is selected after the tab just
            // added is in place.
            Dispatcher.BeginInvoke(new Action(() => { SelectedTabIndex = 0; }));
        }


        public string GetTitle()
        {
            return "Delivery Request";
        }

        /// <summary>
        /// In Edit state focus goes to the grid; otherwise it goes to the branch code box, where
        /// data entry begins.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get
            {
                if (CRUD != null && CRUD.CurrFormState == FormStates.Edit)
                    return dgvDeliveryRequest;
                else
                    return cboBranchCode;
            }
        }

        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        public Operations GetCRUDControl()
        {
            return CRUD;
        }

        /// <summary>
        /// Wires the shared toolbar's buttons to this screen's handlers. Each handler returns false
        /// to tell the toolbar the action did not go ahead.
        /// </summary>
        public void IntializeCRUD()
        {
            CRUD.RefreshFunc = new Func<bool>(RefreshCommand);
            CRUD.SaveFunc = new Func<bool>(SaveCommand);
            CRUD.EditFunc = new Func<bool>(EditCommand);
            CRUD.CancelFunc = new Func<bool>(CommandCancel);
            CRUD.ValidateFunc = new Func<bool>(ValidateCommand);
            CRUD.InfoFunc = new Func<bool>(InfoClick);
        }

        public object GetExcelParameters()
        {
            return null;
        }

        /// <summary>
        /// Edit needs rows loaded by Refresh. It swaps the DP column from showing `CLDPCode` to
        /// editing `CombineDP` through the `cboDPID` lookup. It also makes the header read-only and
        /// fills in default DP values through `SetDps`.
        /// </summary>
        private bool EditCommand()
        {
            if (_DeliveryrequestList != null && _DeliveryrequestList.Count > 0)
            {
                dgvDeliveryRequest.BeginEdit();
                dgvDeliveryRequest.IsEnabled = true;
                coldp.FieldName = "CombineDP";
                coldp.EditSettings = this.cboDPID;
                setGridFocus();
                EnableControls(true);
                SetDps();
            }
            else
            {                
                dgvDeliveryRequest.IsEnabled = false;
                ShowInformation("Delivery request not found in grid");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Discards pending grid edits and then resets the whole screen to a blank header dated
        /// now.
        /// </summary>
        private bool CommandCancel()
        {
            dgvDeliveryRequest.CancelEdit();
            Initialize();
            return true;

        }

        /// <summary>
        /// After the grid's own validation passes, the requested total must not exceed the
        /// releasable stock. For example, a request of 5200 against a release amount of 5000 is
        /// rejected, while 5000 against 5000 passes.
        /// </summary>
        private bool ValidateCommand()
        {
            if (!MyValidationHelper.IsValid(dgvDeliveryRequest, this))
                return false;
            if (DeliveryRequestContext.TotalRequestAmount > DeliveryRequestContext.TotalReleaseStockAmount)
            { ShowError("Total market Value should not greater then Total Release stock."); return false; }
            return true;
        }

        /// <summary>
        /// A firm switch made after this screen opened blocks the save and runs the cancel path, so
        /// rows loaded under one firm are not sent under another.
        /// </summary>
        private bool SaveCommand()
        {
            if (FirmNumber != BriroRex.User._Current.FirmNumber)
            {
                ShowInformation("Online Firm change has been taken place Please perform Again");
                CRUD.CancelFunc();
                return false;
            }
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.InsertUpdateDeliveryRequestCompleted += new EventHandler<InsertUpdateDeliveryRequestCompletedEventArgs>(_Proxy_InsertUpdateDeliveryRequestCompleted);
            // The whole row list is serialized and sent together with the header entity. The
            // outcome arrives in `_Proxy_InsertUpdateDeliveryRequestCompleted`, so returning true
            // here only means the request was sent.
            byte[] byteConverter = Serialization.Client.Serialize(_DeliveryrequestList.ToList());
            _Proxy.InsertUpdateDeliveryRequestAsync(byteConverter, DeliveryRequestContext);
            // Keeps the header editors read-only while the save is pending.
            EnableControls(true);
            return true;

        }

        /// <summary>
        /// Before any check, the columns are locked and the DP column goes back to showing
        /// `CLDPCode`. Edit later switches it to `CombineDP` again.
        /// </summary>
        private bool RefreshCommand()
        {
            coldp.AllowEditing = DefaultBoolean.False;
            colRequest.AllowEditing = DefaultBoolean.False;
            coldp.FieldName = "CLDPCode";
            if (string.IsNullOrWhiteSpace(DeliveryRequestContext.ClientCode))
            {
                ShowInformation("Client Code should not blank");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(Convert.ToString(DeliveryRequestContext.TransactionDate)))
            {
                ShowInformation("Transaction date should not blank");
                return false;
            }
            else if (DateTime.Compare(DeliveryRequestContext.MinDate, DeliveryRequestContext.TransactionDate) > 0)
            {
                ShowInformation("Transaction date should not less than Today's Date");
                return false;
            }
            else if (DateTime.Compare(DeliveryRequestContext.TransactionDate, DeliveryRequestContext.MaxDate) > 0)
            {
                ShowInformation("Transaction date should not greater than Today's Date");
                return false;
            }
            else
            {
                // First pass: PAN is not yet required, so the client lookup runs. Its reply either
                // loads the data at once or asks for a PAN and marks this box required. On the
                // next Refresh the typed PAN must match `lcPanNumber`. Data then loads with that
                // PAN. A mismatch loads nothing, and `PanValid` has already shown its message.
                if (!MyControlManager.GetIsRequired(txtPanNumber))
                    getClientDetails();
                else
                {
                    if (!string.IsNullOrWhiteSpace(lcPanNumber) && !string.IsNullOrWhiteSpace(DeliveryRequestContext.PanNumber) && PanValid(DeliveryRequestContext.PanNumber) && lcPanNumber.Trim() == DeliveryRequestContext.PanNumber.Trim())
                    {
                        RefreshData();
                        getDeliveryData(lcPanNumber);
                    }
                }
            }
            return true;
        }

        #region Short cut

        /// <summary>
        /// Rows for the shortcut help grid. Each row holds an action, its key combination and a
        /// description, and the Save row carries one extra value.
        /// </summary>
        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Edit", STr2 = "Ctrl + E", STr3 = "Edit Existing Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Save", STr2 = "Ctrl + S", STr3 = "Save Data", STr4 = "CHANGEDELIVERYREQUESTSTATUS" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Cancel", STr2 = "Ctrl + C", STr3 = "Cancel Work" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        #endregion
        #region DProxy

        /// <summary>
        /// An empty PAN is sent when the client did not need PAN confirmation.
        /// </summary>
        private void getDeliveryData(string PanNumber = "")
        {
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.getDeliveryRequestCompleted += new EventHandler<getDeliveryRequestCompletedEventArgs>(_Proxy_getDeliveryRequestCompleted);
            _Proxy.getDeliveryRequestAsync(DeliveryRequestContext.ClientCode, DeliveryRequestContext.TransactionDate, PanNumber, tnEntirerefno, tcReferencenumber);
        }

        void _Proxy_getDeliveryRequestCompleted(object sender, getDeliveryRequestCompletedEventArgs e)
        {
            // The handler detaches itself before doing anything else, so a later request on the
            // same client does not run it twice.
            _Proxy.getDeliveryRequestCompleted -= new EventHandler<getDeliveryRequestCompletedEventArgs>(_Proxy_getDeliveryRequestCompleted);
            ShowTimer = false;
            if (e.Error == null)
            {
                // The reply unzips to a list of containers in a fixed order: index 0 holds the
                // request rows, 1 the balance figures and 2 the DP accounts. A reply with fewer
                // than three entries would throw here.
                List<ListContainer> list = DeCompressor.Execute<List<ListContainer>>(DeCompressor.UnZip(e.Result, true, ".txt"));
                this.gridDeliveryRequest.ItemsSource = _DeliveryrequestList = DeCompressor.Execute<List<DeliveryRequestEntity>>(list[0].ListItem).ToObservableCollection(); ;
                _FormulaList = DeCompressor.Execute<List<DeliveryRequestFormula>>(list[1].ListItem);
                _DPList = DeCompressor.Execute<List<DPEntity>>(list[2].ListItem);
                this.cboDPID.ItemsSource = _DPList;
                // Dropping the lookup editor makes the DP column plain text until Edit puts
                // `cboDPID` back.
                coldp.EditSettings = null;

                CRUD.SetEnable(ButtonType.Refresh, setTotals());
            }
            else
            {
                // On failure, the screen returns to header entry with Refresh off and the header
                // writable again.
                MyMessageHelperEx.ShowServiceError(this, e.Error);
                CRUD.SetEnable(ButtonType.Refresh, false);
                cboBranchCode.Focus();
                EnableControls(false);
            }

        }

        void _Proxy_getClientCompleted(object sender, getClientCompletedEventArgs e)
        {
            _Proxy.getClientCompleted -= new EventHandler<getClientCompletedEventArgs>(_Proxy_getClientCompleted);
            ShowTimer = false;
            // Work continues only when `DeCompressor.ErrorHandle` returns true for this reply's
            // error.
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                if (!string.IsNullOrWhiteSpace(e.TransDateCheck))
                {
                    // A returned check date is parsed as day/month/four-digit year. It becomes
                    // both the transaction date and `MaxDate`, and the date picker is locked so
                    // the user cannot move it.
                    DeliveryRequestContext.TransactionDate = DateTime.ParseExact(e.TransDateCheck, "dd/MM/yyyy", new CultureInfo("en-GB"));
                    DeliveryRequestContext.MaxDate = DeliveryRequestContext.TransactionDate;
                    dtpTransactionDate.IsEnabled = false;
                }
                else
                    dtpTransactionDate.IsEnabled = true;

                // A non-empty message means the client needs PAN confirmation. It splits on "|"
                // into at least four parts: [0] the text shown, [1] the expected PAN, [2] the
                // internal code and [3] the client name. The grid is emptied and Refresh disabled
                // until a PAN is entered.
                if (!e.ClientExistMessage.Equals(string.Empty))
                {
                    txtPanNumber.IsEnabled = true;
                    string[] messageParts = e.ClientExistMessage.Split(new string[] { "|" }, StringSplitOptions.None);
                    MyMessageHelper.ShowMessage(messageParts[0], null);
                    lcPanNumber = messageParts[1];
                    DeliveryRequestContext.InternalCode = messageParts[2];
                    DeliveryRequestContext.ClientName = string.Empty;
                    DeliveryRequestContext.ClientName = messageParts[3];
                    this.gridDeliveryRequest.ItemsSource = _DeliveryrequestList = new ObservableCollection<DeliveryRequestEntity>();
                    EnableControls(false);
                    txtPanNumber.Focus();
                    MyControlManager.SetIsRequired(txtPanNumber, true);
                    CRUD.SetEnable(ButtonType.Refresh, false);
                }
                else
                {
                    // No confirmation needed. The first client in the unzipped reply supplies the
                    // name and internal code, so the reply must hold at least one client, and the
                    // delivery data loads straight away with no PAN.
                    txtPanNumber.IsEnabled = false;
                    MyControlManager.SetIsRequired(txtPanNumber, false);
                    List<ClientListEntity> clientList = DeCompressor.Execute<List<ClientListEntity>>(DeCompressor.UnZip(e.Result, true, ".txt"));
                    DeliveryRequestContext.ClientName = clientList.ElementAt(0).ClientName;
                    DeliveryRequestContext.PanNumber = string.Empty;
                    DeliveryRequestContext.InternalCode = clientList.ElementAt(0).InternalCode;
                    RefreshData();
                    getDeliveryData("");
                }
            }
        }

        void _Proxy_getBranchListCompleted(object sender, getBranchListCompletedEventArgs e)
        {
            _Proxy.getBranchListCompleted -= new EventHandler<getBranchListCompletedEventArgs>(_Proxy_getBranchListCompleted);
            gcSearch.GridControl.ShowLoadingPanel = false;
            ShowTimer = false;
            if (e.Error == null)
            {
                _BranchList = DeCompressor.Execute<List<GetBranchMaster>>(DeCompressor.UnZip(e.Result, true, ".txt"));
                // `UserState` carries the flag given to `getBranchListAsync`. True means the
                // search window asked for the list, so it is filtered by the pending radio
                // caption. False means a typed branch code is waiting to be checked against the
                // list.
                if ((bool)e.UserState)
                {
                    // "All" shows every branch. "0-9" keeps names whose first character is a
                    // digit. Any other caption, such as "M", keeps names starting with that text.
                    // Every result is ordered by name.
                    if (lcFilter == "All")
                        gcSearch.ItemsSource = _BranchList.OrderBy(x => x.BRANCHNAME);
                    else if (lcFilter == "0-9")
                        gcSearch.ItemsSource = _BranchList.Where(y => !string.IsNullOrEmpty(y.BRANCHNAME) && char.IsDigit(y.BRANCHNAME[0])).OrderBy(x => x.BRANCHNAME);
                    else
                        gcSearch.ItemsSource = _BranchList.Where(y => y.BRANCHNAME.StartsWith(lcFilter)).OrderBy(x => x.BRANCHNAME);
                }
                else
                    SearchBranchCode();
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }

        void oProxy_getClientViewCompleted(object sender, getClientViewCompletedEventArgs e)
        {
            ShowTimer = false;
            if (e.Error == null)
            {
                // The parsed list is written straight into the `_ClientList` cache, and the search
                // grid is filled only when the call was flagged true.
                if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _ClientList))
                {
                    if ((bool)e.UserState)
                    {
                        if (lcFilter == "All")
                            gcSearchClient.ItemsSource = _ClientList.OrderBy(x => x.clientCode);
                        else if (lcFilter == "0-9")
                            gcSearchClient.ItemsSource = _ClientList.Where(y => !string.IsNullOrEmpty(y.clientCode) && char.IsDigit(y.clientCode[0])).OrderBy(x => x.clientCode);
                        else
                            gcSearchClient.ItemsSource = _ClientList.Where(y => y.clientCode.StartsWith(lcFilter)).OrderBy(x => x.clientCode);
                    }
                }
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }

        void _Proxy_InsertUpdateDeliveryRequestCompleted(object sender, InsertUpdateDeliveryRequestCompletedEventArgs e)
        {
            _Proxy.InsertUpdateDeliveryRequestCompleted -= new EventHandler<InsertUpdateDeliveryRequestCompletedEventArgs>(_Proxy_InsertUpdateDeliveryRequestCompleted);
            ShowTimer = false;
            // A save counts as done only if no error is reported and the result is non-null. The
            // screen is then reset and the server's result is shown.
            if (DeCompressor.ErrorHandle(e.Error, "") && e.Result != null)
            {
                coldp.AllowEditing = colRequest.AllowEditing = DefaultBoolean.False;
                Initialize();
                ShowSavedSuccessfully(e.Result);
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }


        #endregion

        #region Private
        /// <summary>
        /// Full reset: a new header dated now, an empty grid, Refresh off, Edit on, and writable
        /// header editors with focus on branch code.
        /// </summary>
        private void Initialize()
        {
            DeliveryRequestContext = new DeliveryRequestEntity() { TransactionDate = DateTime.Now };
            this.gridDeliveryRequest.ItemsSource = _DeliveryrequestList = new ObservableCollection<DeliveryRequestEntity>();
            CRUD.SetEnable(ButtonType.Refresh, false);
            CRUD.SetEnable(ButtonType.Edit, true);
            cboBranchCode.Focus();
            EnableControls(false);
        }

        /// <summary>
        /// Clears the rows and zeroes the four header totals but keeps the branch, client and date.
        /// It runs whenever the selection changes underneath loaded data.
        /// </summary>
        private void RefreshData()
        {
            this.gridDeliveryRequest.ItemsSource = _DeliveryrequestList = new ObservableCollection<DeliveryRequestEntity>();
            DeliveryRequestContext.ClientDebitBalance = DeliveryRequestContext.TotalRequestAmount = DeliveryRequestContext.TotalReleaseStockAmount = DeliveryRequestContext.TotalAvailableMargin = 0;
        }

        /// <summary>
        /// The flag is inverted on purpose: passing true makes the four header editors read-only,
        /// which locks them while the grid is edited or saved, and passing false frees them.
        /// </summary>
        private void EnableControls(bool isEnable)
        {
            cboBranchCode.IsReadOnly = txtPanNumber.IsReadOnly = dtpTransactionDate.IsReadOnly = cboClientCode.IsReadOnly = isEnable;
        }

        /// <summary>
        /// `Columns[1]` requires at least two columns. For searches other than "Branch" with more
        /// than four columns, the `InternalCode` column must exist, or the indexer fails.
        /// </summary>
        private void showSearchPanel<T>(List<T> list, string type)
        {
            SearchPanel.Initialize(list, type);
            SearchPanel.GridControl.Columns[1].Width = 250;
            if (SearchPanel.GridControl.Columns.Count > 4 && type != "Branch")
                SearchPanel.GridControl.Columns["InternalCode"].Visible = false;
            SearchPanel.ShowSearchPanel();

            SearchPanel.RowSearchedClicked += SearchPanel_RowSearchedClicked;
            SearchPanel.SearchPanelClosed += new EventHandler<SearchPanelClosedArgs>(SearchPanel_SearchPanelClosed);

        }

        /// <summary>
        /// The typed code is upper-cased before comparing, so "ab12" finds a branch stored as
        /// "AB12"; stored codes are compared as they are. A match clears the client and rows,
        /// because they belonged to the previous branch. No match clears branch and client fields
        /// alike. With no branch list loaded, nothing happens.
        /// </summary>
        private void SearchBranchCode()
        {
            if (_BranchList != null && _BranchList.Count > 0)
            {
                GetBranchMaster oGetBranchMaster = _BranchList.Where(p => p.BRANCHCODE == DeliveryRequestContext.BranchCode.ToUpperInvariant()).FirstOrDefault();
                if (oGetBranchMaster != null)
                {
                    DeliveryRequestContext.BranchName = oGetBranchMaster.BRANCHNAME;
                    DeliveryRequestContext.BranchCode = oGetBranchMaster.BRANCHCODE;
                    DeliveryRequestContext.ClientCode = DeliveryRequestContext.ClientName = string.Empty;
                    RefreshData();
                }
                else
                {
                    DeliveryRequestContext.ClientCode = DeliveryRequestContext.ClientName = DeliveryRequestContext.BranchCode = DeliveryRequestContext.BranchName = string.Empty;
                    ShowInformation("Invalid Branch Code");
                }
            }
        }
        /// <summary>
        /// True shows the search grid's loading panel, false the screen-wide timer. The same flag
        /// travels as `UserState` so the completion knows which path started it.
        /// </summary>
        private void getBranchList(bool IsShowPanel)
        {
            if (IsShowPanel)
                gcSearch.GridControl.ShowLoadingPanel = true;
            else
                ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.getBranchListCompleted += new EventHandler<getBranchListCompletedEventArgs>(_Proxy_getBranchListCompleted);
            _Proxy.getBranchListAsync(IsShowPanel);
        }

        /// <summary>
        /// The third argument is a fixed screen identifier sent with every client lookup from this
        /// control.
        /// </summary>
        private void getClientDetails()
        {
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.getClientCompleted += new EventHandler<getClientCompletedEventArgs>(_Proxy_getClientCompleted);
            _Proxy.getClientAsync(DeliveryRequestContext.ClientCode, DeliveryRequestContext.BranchCode, "DeliveryRequest");
        }

        #endregion

        /// <summary>
        /// A non-empty cache is reused, and only the search panel is shown again.
        /// </summary>
        private void getClientList()
        {
            if (_ClientList == null || _ClientList.Count == 0)
            {
                ShowTimer = true;
                proxy = ServiceFactory.CreateMasterClient();
                proxy.getClientViewCompleted += new EventHandler<getClientViewCompletedEventArgs>(oProxy_getClientViewCompleted);
                proxy.getClientViewAsync(true);
            }
            else
                SearchPanel.ShowSearchPanel();


        }


        /// <summary>
        /// Deferred so the grid, just enabled in `EditCommand`, is ready before its editor opens on
        /// the Request column.
        /// </summary>
        private void setGridFocus()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                gridDeliveryRequest.CurrentColumn = colRequest;
                dgvDeliveryRequest.ShowEditor();
            }));
        }

        /// <summary>
        /// Sums `MarketValue`, not `NewMarketValue`, stores the sum as the requested total, and
        /// reports whether it exceeds the release amount. For example, 3000 + 2500 = 5500 against
        /// 5000 returns true.
        /// </summary>
        private bool chkTotalStock()
        {
            double TotalMkt = _DeliveryrequestList.Sum(p => p.MarketValue);
            DeliveryRequestContext.TotalRequestAmount = TotalMkt;
            if (TotalMkt > DeliveryRequestContext.TotalReleaseStockAmount) return true;
            else return false;
        }

        /// <summary>
        /// DP choice order: a power-of-attorney account first, which also locks the DP column;
        /// otherwise the first default account; otherwise the first in the list. Rows with a blank
        /// or "-" `CombineDP` get "code-id" with both parts trimmed, so "AB " and "12" give
        /// "AB-12". Rows whose `TokenNo` is 0 also get the DP id and code.
        /// </summary>
        private void SetDps()
        {
            if (this._DPList != null && this._DPList.Count > 0)
            {
                colRequest.AllowEditing = DefaultBoolean.True;
                coldp.AllowEditing = DefaultBoolean.True;
                DPEntity oDPEntity = _DPList[0];
                if (_DPList.Any(p => p.IsPowerOfAttorney))
                {
                    oDPEntity = _DPList.Where(p => p.IsPowerOfAttorney).FirstOrDefault();
                    coldp.AllowEditing = DefaultBoolean.False;
                }
                else if (_DPList.Where(p => p.IsDefault).Any())
                    oDPEntity = _DPList.Where(p => p.IsDefault).FirstOrDefault();
                foreach (var item in _DeliveryrequestList)
                {
                    if (string.IsNullOrWhiteSpace(item.CombineDP) || item.CombineDP == "-")
                        item.CombineDP = string.Format("{0}-{1}", oDPEntity.dpcode.Trim(), oDPEntity.dpid.Trim());
                    if (item.TokenNo == 0)
                    {
                        item.CLDPID = oDPEntity.dpid; item.CLDPCode = oDPEntity.dpcode;
                    }
                }
            }
            // Setting the source to null and back makes the grid rebind to the same collection and
            // show the values just written.
            this.gridDeliveryRequest.ItemsSource = null;
            this.gridDeliveryRequest.ItemsSource = _DeliveryrequestList;
        }

        /// <summary>
        /// The first formula row supplies debit balance, margin and release amount. A release
        /// amount of zero or less stops the load with a message. Otherwise the requested total is
        /// recomputed from the rows. An empty formula list skips the totals, and the result then
        /// depends only on whether DP accounts were loaded.
        /// </summary>
        private bool setTotals()
        {
            if (_FormulaList != null && _FormulaList.Count > 0)
            {
                DeliveryRequestContext.ClientDebitBalance = _FormulaList.ElementAt(0).NFINANCEAMOUNT;
                DeliveryRequestContext.TotalAvailableMargin = _FormulaList.ElementAt(0).NNETMARGIN;
                DeliveryRequestContext.TotalReleaseStockAmount = _FormulaList.ElementAt(0).NAVLBAL;
                if (DeliveryRequestContext.TotalReleaseStockAmount <= 0)
                {
                    ShowInformation(DeliveryRequestContext.ClientName + " does not have enough stock amount.");
                    return false;
                }
                DeliveryRequestContext.TotalRequestAmount = _DeliveryrequestList.Sum(p => p.NewMarketValue);
            }
            if (_DPList == null || _DPList.Count == 0)
                return false;
            return true;
        }


        #region Private_EventHandler

        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the bare K key, without Ctrl, is handled: it hides the shortcut help. Other
                // keys pass through, and any exception is logged rather than thrown.
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                    Control = true;
                else
                    Control = false;

                if (!Control)
                {
                    switch (e.Key)
                    {
                        case Key.K:
                            {
                                ShowShortcutKeyInfo = false;
                                ShowShortCuts = false;
                                break;
                            }
                    }

                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        private bool InfoClick()
        {
            ShowShortcutKeyInfo = true;
            return true;
        }

        private void cboBranchCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            BranchUDS();
        }

        /// <summary>
        /// `Identity` names which search produced the selection; choosing a client also moves focus
        /// to the toolbar.
        /// </summary>
        private void SearchPanel_RowSearchedClicked(object sender, RowSearchedArgs e)
        {
            ShowTimer = false;
            if (Convert.ToString(e.Identity) == "Branch")
            {
                DeliveryRequestContext.BranchCode = (e.GridSelectedItem as GetBranchMaster).BRANCHCODE;
                DeliveryRequestContext.BranchName = (e.GridSelectedItem as GetBranchMaster).BRANCHNAME;
            }
            else if (Convert.ToString(e.Identity) == "Client")
            {
                DeliveryRequestContext.ClientCode = (e.GridSelectedItem as ModClient).clientCode;
                DeliveryRequestContext.ClientName = (e.GridSelectedItem as ModClient).clientName;
                SetFocus(CRUD);
            }
        }

        /// <summary>
        /// Reacts only when focus leaves the box. Blanking the code clears only the branch name.
        /// Any other value is checked against the cached list, which is fetched first if it has
        /// never been loaded.
        /// </summary>
        private void cboBranchCode_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.LostFocus)
            {
                this.gridDeliveryRequest.ItemsSource = null;
                if (string.IsNullOrEmpty(Convert.ToString(e.Value).Trim()))
                    DeliveryRequestContext.BranchName = string.Empty;
                else
                {
                    DeliveryRequestContext.BranchCode = Convert.ToString(e.Value);
                    if (_BranchList == null)
                        getBranchList(false);
                    else
                        SearchBranchCode();
                }
            }
        }

        private void cboClientCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            ClientUDS();
        }

        private void cboClientCode_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            // Skipped when focus leaves with the same code as last time, so an unchanged client is
            // not looked up again. A non-blank new code starts the full client lookup and data
            // load chain.
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.LostFocus && ClientCode != Convert.ToString(e.Value))
            {
                this.gridDeliveryRequest.ItemsSource = null;
                if (string.IsNullOrEmpty(Convert.ToString(e.Value)))
                {
                    DeliveryRequestContext.ClientName = string.Empty;
                    RefreshData();
                }
                else
                {
                    DeliveryRequestContext.ClientCode = Convert.ToString(e.Value);
                    getClientDetails();
                }
                ClientCode = Convert.ToString(e.Value);
            }
        }

        /// <summary>
        /// With a client chosen, a blank PAN or one differing from the server's expected PAN fails.
        /// With no client chosen, a message is shown but true is still returned.
        /// </summary>
        private bool PanValid(string PanNum)
        {
            if (!string.IsNullOrEmpty(DeliveryRequestContext.ClientCode))
            {
                if (string.IsNullOrEmpty(Convert.ToString(PanNum)))
                {
                    DeliveryRequestContext.PanNumber = string.Empty;
                    MyMessageHelper.ShowMessage("Pan Number cannot be left Blank", null);
                    return false;
                }
                else if (lcPanNumber != Convert.ToString(PanNum))
                {
                    MyMessageHelper.ShowMessage("Please Enter Valid Pan Number", txtPanNumber);
                    return false;
                }
            }
            else
            {
                DeliveryRequestContext.PanNumber = string.Empty;
                MyMessageHelper.ShowMessage("Client Code cannot be left Empty", null);
            }
            return true;
        }

        private void txtPanNumber_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.LostFocus)
                PanValid(e.Value.ToString());
        }

        private void dgvDeliveryRequest_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            DeliveryRequestEntity oDeliveryRequestEntity = gridDeliveryRequest.CurrentItem as DeliveryRequestEntity;
            if (e.Column == colRequest)
            {
                // Here a blank quantity gives 0; otherwise the value is recomputed from it. For
                // example, rate 120.5 × quantity 10 = 1205, and that row's value is then summed
                // into the header total.
                if (string.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
                    oDeliveryRequestEntity.NewMarketValue = 0;
                else
                    oDeliveryRequestEntity.NewMarketValue = oDeliveryRequestEntity.MarketRate * Convert.ToDouble(e.Value);
                // The new total is written both to the header and to the edited row.
                DeliveryRequestContext.TotalRequestAmount = oDeliveryRequestEntity.TotalRequestAmount = _DeliveryrequestList.Sum(p => p.NewMarketValue);
            }
            else if (e.Column == coldp)
            {
                // The editor's value is taken as a DP id. If it matches an account, the row's DP
                // code follows it; an unknown id leaves the row unchanged.
                DPEntity oDPEntity = _DPList.Where(p => p.dpid == Convert.ToString(e.Value)).FirstOrDefault();
                if (oDPEntity != null)
                    ((DeliveryRequestEntity)gridDeliveryRequest.CurrentItem).CLDPCode = oDPEntity.dpcode;
            }
        }

        /// <summary>
        /// Rows whose `ActiveFlag` is "No" never open an editor, which makes them read-only in the
        /// grid.
        /// </summary>
        private void dgvDeliveryRequest_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (e.Row != null)
            {
                if ((e.Row as DeliveryRequestEntity).ActiveFlag == "No")
                {
                    e.Cancel = true;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Twelve columns. For example, the second segment of each string describes Client Name:
        /// width 250, type "C", field `clientName`, visible, no summary.
        /// </summary>
        private void ClientColumnGenerator()
        {
            try
            {
                lcFieldHeader = "Client Code|Client Name|Branch Code|Branch Name|Family|Sub Family|Term Code|Dealer Code|Team Leader|Introducer Code|Relationship Code|PAN Number";
                lnColumnWidth = "80|250|120|120|120|120|80|80|80|80|80|80";
                lcDataType = "C|C|C|C|C|C|C|C|C|C|C|C";
                lcFieldName = "clientCode|clientName|BranchCode|BranchName|Family|SubFamily|TermCode|DealerCode|TeamLeader|IntroducerCode|RelationshipCode|PANNumber";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N|N|N|N|N|N|N|N";
                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, gcSearchClient.GridControl, "");
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Attaches the client code validation handler again each time the search panel closes.
        /// </summary>
        private void SearchPanel_SearchPanelClosed(object sender, SearchPanelClosedArgs e)
        {
            cboClientCode.Validate += new DevExpress.Xpf.Editors.Validation.ValidateEventHandler(cboClientCode_Validate);
            ShowTimer = false;
        }

        /// <summary>
        /// Six branch columns, built the same way from matching segments of each spec string.
        /// </summary>
        private void BranchColumnGenerator()
        {
            try
            {
                lcFieldHeader = "Branch Code|Branch Name|Region Code|Region Name|Zonal Code|Zonal Name";
                lnColumnWidth = "80|250|100|150|100|150";
                lcDataType = "C|C|C|C|C|C";
                lcFieldName = "BRANCHCODE|BRANCHNAME|CROCODE|CRONAME|CZOCODE|CZONAME";
                lcColumnVisible = "Y|Y|Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N|N";
                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, gcSearch.GridControl, "");
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handlers are attached on every opening. The `Closed` handler removes the radio and close
        /// handlers, while `SearchDone` stays attached until `Dispose`.
        /// </summary>
        private void BranchUDS()
        {
            gcSearch.Title = "Branch Search Window";
            gcSearch.RadioButtonChecked += new EventHandler(gc_RadioButtonChecked);
            gcSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(gcSearch_SearchDone);
            gcSearch.Closed += new EventHandler(gcSearch_Closed);
            BranchColumnGenerator();
            gcSearch.ShowDialog();
        }

        private void ClientUDS()
        {
            gcSearchClient.Title = "Client Search Window";
            gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
            gcSearchClient.SearchDone += new LDSearchWindow.WorkDoneEventHandler(gcSearchClient_SearchDone);
            gcSearchClient.Closed += new EventHandler(gcSearchClient_Closed);
            ClientColumnGenerator();
            gcSearchClient.ShowDialog();
        }


        #endregion



        /// <summary>
        /// Detaches only the radio and close handlers, so the next `ClientUDS` call can attach them
        /// fresh.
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
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Copies the selected client into the header, moves focus to the toolbar and closes the
        /// window. A null selection throws here and ends in the log.
        /// </summary>
        private void gcSearchClient_SearchDone(bool completedWork)
        {
            try
            {
                if (completedWork == true)
                {
                    ModClient oModClient = gcSearchClient.GridControl.SelectedItem as ModClient;
                    DeliveryRequestContext.ClientCode = oModClient.clientCode;
                    DeliveryRequestContext.ClientName = oModClient.clientName;
                    SetFocus(CRUD);
                    gcSearchClient.Close();
                    completedWork = false;
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The radio caption becomes the server filter: "All" is sent as "Refresh", "0-9" goes as
        /// is, and a letter such as "K" becomes "K%". The radio handler is removed and re-added so
        /// exactly one copy stays attached.
        /// </summary>
        private void gcSearchClient_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                string filter = ((ContentControl)sender).Content.ToString();
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
                ClientColumnGenerator();
                if (filter == "All")
                    filter = "Refresh";
                else if (filter == "0-9")
                    filter = "0-9";
                else
                    filter += "%";
                proxy = ServiceFactory.CreateMasterClient();
                gcSearchClient.GridControl.ShowLoadingPanel = true;
                proxy.getClientViewUDSwiseAsync(filter);
                proxy.getClientViewUDSwiseCompleted += new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        void proxy_getClientViewUDSwiseCompleted(object sender, getClientViewUDSwiseCompletedEventArgs e)
        {
            try
            {
                gcSearchClient.GridControl.ShowLoadingPanel = false;
                // Both the error check and the parse must pass before columns are rebuilt. An
                // empty result clears the grid with a message; otherwise clients are ordered by
                // name.
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _ClientList))
                {
                    gcSearchClient.Columns.Clear();
                    ClientColumnGenerator();

                    if (_ClientList.Count == 0)
                    {
                        MyMessageHelper.ShowMessage("No data found for selection", null);
                        gcSearchClient.ItemsSource = null;
                    }
                    else
                        gcSearchClient.ItemsSource = _ClientList.OrderBy(x => x.clientName);
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }



        /// <summary>
        /// Copies the selected branch into the header and closes the window. Unlike typing a code,
        /// this does not clear the client or rows.
        /// </summary>
        private void gcSearch_SearchDone(bool completedWork)
        {
            try
            {
                if (completedWork == true)
                {
                    GetBranchMaster oGetBranchMaster = gcSearch.GridControl.SelectedItem as GetBranchMaster;
                    DeliveryRequestContext.BranchCode = oGetBranchMaster.BRANCHCODE;
                    DeliveryRequestContext.BranchName = oGetBranchMaster.BRANCHNAME;
                    gcSearch.Close();
                    completedWork = false;
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void gcSearch_Closed(object sender, EventArgs e)
        {
            try
            {
                gcSearch.RadioButtonChecked -= new EventHandler(gc_RadioButtonChecked);
                gcSearch.Closed -= new EventHandler(gcSearch_Closed);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The caption is stored first, so if the branch list still has to be fetched, the fetch
        /// completion applies the same filter.
        /// </summary>
        private void gc_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                lcFilter = ((ContentControl)sender).Content.ToString();
                if (_BranchList == null || _BranchList.Count == 0)
                {
                    getBranchList(true);
                    return;
                }
                BranchColumnGenerator();
                if (lcFilter == "All")
                    gcSearch.ItemsSource = _BranchList.OrderBy(x => x.BRANCHNAME);
                else if (lcFilter == "0-9")
                    gcSearch.ItemsSource = _BranchList.Where(y => !string.IsNullOrEmpty(y.BRANCHNAME) && char.IsDigit(y.BRANCHNAME[0])).OrderBy(x => x.BRANCHNAME);
 
                else
                    gcSearch.ItemsSource = _BranchList.Where(y => y.BRANCHNAME.StartsWith(lcFilter)).OrderBy(x => x.BRANCHNAME);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Detaches every handler, aborts both service clients, empties and nulls the lists, and
        /// releases the grid, editors, resources and layout. After this runs the control cannot be
        /// used again.
        /// </summary>
        public void Dispose()
        {
            if (_Proxy != null)
            {
                _Proxy.InsertUpdateDeliveryRequestCompleted -= new EventHandler<InsertUpdateDeliveryRequestCompletedEventArgs>(_Proxy_InsertUpdateDeliveryRequestCompleted);
                _Proxy.getDeliveryRequestCompleted -= new EventHandler<getDeliveryRequestCompletedEventArgs>(_Proxy_getDeliveryRequestCompleted);
                _Proxy.getBranchListCompleted -= new EventHandler<getBranchListCompletedEventArgs>(_Proxy_getBranchListCompleted);
                _Proxy.getClientCompleted -= new EventHandler<getClientCompletedEventArgs>(_Proxy_getClientCompleted);
                // Aborting drops any call still in flight, so its completion handler, already
                // detached above, never touches the nulled fields.
                _Proxy.Abort();
                _Proxy = null;
            }
            if (proxy != null)
            {
                proxy.getClientViewCompleted -= new EventHandler<getClientViewCompletedEventArgs>(oProxy_getClientViewCompleted);
                proxy.getClientViewUDSwiseCompleted -= new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
                proxy.Abort();
                proxy = null;
            }
            if (gcSearchClient != null)
            {
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(gcSearchClient_SearchDone);
                gcSearchClient.Closed -= new EventHandler(gcSearchClient_Closed);
                gcSearchClient.ItemsSource = null;
                gcSearchClient.Columns.Clear();
                gcSearchClient.GridControl.Columns.Clear();
                gcSearchClient.GridControl.ItemsSource = null;
                gcSearchClient = null;
            }
            if (gcSearch != null)
            {
                gcSearch.RadioButtonChecked -= new EventHandler(gc_RadioButtonChecked);
                gcSearch.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(gcSearch_SearchDone);
                gcSearch.Closed -= new EventHandler(gcSearch_Closed);
                gcSearch.ItemsSource = null;
                gcSearch.Columns.Clear();
                gcSearch.GridControl.Columns.Clear();
                gcSearch.GridControl.ItemsSource = null;
                gcSearch = null;
            }
            grdColumnGenerate = null;
            gridDeliveryRequest.Columns.Clear();
            gridDeliveryRequest.ItemsSource = null;
            gridDeliveryRequest = null;
            if (_DeliveryrequestList != null)
            {
                _DeliveryrequestList.Clear();
                _DeliveryrequestList = null;
            }
            if (_BranchList != null)
            {
                _BranchList.Clear();
                _BranchList = null;
            }
            if (_ClientList != null)
            {
                _ClientList.Clear();
                _ClientList = null;
            }
            if (_DPList != null)
            {
                _DPList.Clear();
                _DPList = null;
            }
            if (_FormulaList != null)
            {
                _FormulaList.Clear();
                _FormulaList = null;
            }
            DeliveryRequestContext = null;

            cboBranchCode.Validate -= new DevExpress.Xpf.Editors.Validation.ValidateEventHandler(cboBranchCode_Validate);
            cboBranchCode.SearchClicked -= new EventHandler<SimpleSearchEditArgs>(cboBranchCode_SearchClicked);
            cboBranchCode.DataContext = cboClientCode.DataContext = null;
            cboBranchCode.Text = cboClientCode.Text = null;
            cboClientCode.Validate -= new DevExpress.Xpf.Editors.Validation.ValidateEventHandler(cboClientCode_Validate);
            cboClientCode.SearchClicked -= new EventHandler<SimpleSearchEditArgs>(cboClientCode_SearchClicked);
            cboBranchCode = cboClientCode = null;
            cboDPID.ItemsSource = null;
            cboDPID = null;

            // String fields are nulled and the reference number reset, so nothing from this
            // screen's session stays referenced.
            ClientCode = FirmNumber = lcColumnSummary = lcColumnVisible = lcDataType = lcFieldHeader = lcFieldName = lcFilter = lcPanNumber = lnColumnWidth = tcReferencenumber = null;
            tnEntirerefno = 0;
            lstShortcutInfo.Clear();
            lstShortcutInfo = null;

            coldp.EditSettings = colRequest.EditSettings = null;
            coldp.FieldName = colRequest.FieldName = null;
            coldp = colRequest = null;
            dgvDeliveryRequest.ShowingEditor -= new ShowingEditorEventHandler(dgvDeliveryRequest_ShowingEditor);
            dgvDeliveryRequest.CellValueChanging -= new CellValueChangedEventHandler(dgvDeliveryRequest_CellValueChanging);
            dgvDeliveryRequest.DataRowTemplate = null;
            dgvDeliveryRequest = null;

            // The Demat register tab is disposed along with this control.
            if (_DematReg != null)
            {
                _DematReg.Dispose();
                _DematReg = null;
            }

            // The named resources are nulled before the dictionary is cleared and released.
            Resources["IsEnableData"] = Resources["RowBackGroundColorConvertor"] = Resources["oldRowTemplet"] = null;
            Resources.Clear();
            Resources = null;

            LayoutRoot.Children.Clear();
            LayoutRoot1.Children.Clear();
            LayoutRoot.DataContext = LayoutRoot1.DataContext = txtPanNumber.DataContext = dtpTransactionDate.DataContext = CRUD.DataContext = null;
            CRUD = null;
            dtpTransactionDate = null;
            txtPanNumber = null;
            LayoutRoot = null;
            LayoutRoot1 = null;
            DataContext = null;
            Content = null;
        }

    }
}
