/*
 * Runs a WPF screen where a user picks a branch and a client, loads that client's holdings from a
 * day-to-day service into an editable grid, fills in release quantities and depository IDs per
 * row, and saves the rows back. The Operations control calls the delegates wired in IntializeCRUD.
 * Refresh checks the header and starts a client check. That check's callback either demands a
 * matching PAN or fetches the rows. Edit unlocks the quantity and DP columns, and Save posts the
 * serialized rows together with the header entity. Every service call is asynchronous: each
 * request method subscribes its completion handler on the current _Proxy or oProxy just before
 * calling, and the _Proxy handlers unsubscribe themselves on entry. Branch and client lists are
 * cached in fields and reused by the lookup windows, and Dispose detaches handlers, aborts both
 * proxies and sets the control's fields and child controls to null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using AppControls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using BriroRex;

namespace FenraTo.DayToDay
{
    public partial class DeliveryRequest : AppControls.BaseControl, AppControls.IBaseControl
    {
        #region Decalration

        /// <summary>
        /// Rows shown in gridDR. Each load or reset assigns a new collection rather than clearing
        /// this one. Save serializes it, and the sum of its NewMarketValue values becomes
        /// TotalRequestAmount.
        /// </summary>
        private ObservableCollection<Model.DeliveryRequestEntity> _eItems;
        /// <summary>
        /// Filled from the second list container returned by getDeliveryRequest and cleared in
        /// Dispose.
        /// </summary>
        private List<Model.DeliveryRequestFormula> _cFormula;
        /// <summary>
        /// Client list for the client lookup window. Both the per-radio-button client view callback
        /// and the full client view callback write into it through the out parameter.
        /// </summary>
        private List<Model.ModClient> _branchClient;
        /// <summary>
        /// Cached branch list. Null or empty means it has not been fetched yet, and branch
        /// validation and the branch lookup then call GetBranchList before they can resolve or
        /// filter a code.
        /// </summary>
        private List<Model.GetBranchMaster> _branchMaster;
        /// <summary>
        /// Depository entries from the third list container. They are the items of the DP lookup
        /// editor and map a chosen dpid to its dpcode when a cell changes.
        /// </summary>
        private List<Model.DPEntity> _dpid;
        /// <summary>
        /// Rows for the shortcut-key help grid, built once in Initiliaze_TableName.
        /// </summary>
        private List<AppControls.tbllds> _obj = new List<tbllds>();
        /// <summary>
        /// Branch lookup window and client lookup window. Each is created once and reused, and its
        /// event handlers are attached again every time it is opened.
        /// </summary>
        private LDSearchWindow gc = new LDSearchWindow();
        private LDSearchWindow gcSearchClient = new LDSearchWindow();
        /// <summary>
        /// Replaced by a fresh proxy.GetProxy() instance before every day-to-day request.
        /// Completion handlers unsubscribe through this field, and Dispose aborts only the instance
        /// it holds at that moment.
        /// </summary>
        private DayToDayProxy.DayToDayServiceClient _Proxy;
        private MasterProxy.MasterServiceClient oProxy;
        private MainReport.TransactionBook _TransactionBook;
        /// <summary>
        /// PAN supplied by the client check callback when the service reports an existing client.
        /// The PAN the user enters must equal it before rows are loaded.
        /// </summary>
        string _PanNumber;
        /// <summary>
        /// Last value handled by cboClientCode_Validate. A repeated validation of the same value
        /// skips the client check.
        /// </summary>
        string _lastClientCode = string.Empty;
        /// <summary>
        /// Firm number captured when the control is created. SaveFunc refuses to save if the
        /// current user's firm number differs from it.
        /// </summary>
        string _senderFirmNumber = User._Current.FirmNumber;
        bool modKeys = false;
        /// <summary>
        /// Passed as the fourth argument of getDeliveryRequestAsync. It is 1 from construction and
        /// set to 0 only in Dispose.
        /// </summary>
        int _index = 1;
        /// <summary>
        /// Passed as the last argument of getDeliveryRequestAsync.
        /// </summary>
        string _branchClientCode = string.Empty;
        #endregion

        #region Controls Declartion
        /// <summary>
        /// Search settings that ReadXML and ReadXMLClient overwrite before each call to
        /// mysearchBoxObj.Generate. The branch and client lookups share them, so only the most
        /// recent values are kept.
        /// </summary>
        string _tableName = string.Empty;
        string _exactmatch = string.Empty;
        string _searchitem = string.Empty;
        string _searchitemName = string.Empty;
        string _searchvalue = string.Empty;
        string _searchwith = string.Empty;
        /// <summary>
        /// Builds the search columns on whichever lookup grid is passed to Generate.
        /// </summary>
        AppControls.SearchBox mysearchBoxObj = new AppControls.SearchBox();
        /// <summary>
        /// Caption of the radio button last checked in the branch lookup. The branch list and
        /// client view callbacks reuse it as the filter prefix.
        /// </summary>
        string _RadiosearchStr = string.Empty;
        #endregion

        #region Constructor and destructor

        public DeliveryRequest()
        {
            InitializeComponent();
            DataControlBase.AllowInfiniteGridSize = true;

            // Passing false makes the header editors editable. The grid stays disabled and Freeze
            // stays off until rows arrive in _Proxy_getDeliveryRequestCompleted.
            EnableDisableCmbBox(false);
            Initiliaze_TableName();
            dgvDeliveryRequest.IsEnabled = false;
            ctrlOperations.SetEnable(ButtonType.Freeze, false);
            // Starts with an empty header entity dated now. The header editors bind to it through
            // pnlMainContainer.DataContext.
            DeliveryRequestContext = new Model.DeliveryRequestEntity() { TransactionDate = DateTime.Now };

            //Add Transaction Book Tab
            _TransactionBook = new FenraTo.MainReport.TransactionBook(DM.CK.ZZ(1043), true);
            // Adds a transaction book view as an extra tab; the returned tab item is not used
            // afterwards.
            DXTabItem _item = AddTabItem(_TransactionBook, string.Format(DM.CK.ZZ(207949), TitleHint));
            // The tab selection is queued on the dispatcher, so it runs after the constructor and
            // tab creation finish and leaves the first tab selected.
            Dispatcher.BeginInvoke(new Action(delegate { this.SelectedTabIndex = 0; }));

        }

        /// <summary>
        /// Header entity stored as the DataContext of pnlMainContainer. Setting it swaps every
        /// bound header field at once, and after Dispose the getter returns null.
        /// </summary>
        public Model.DeliveryRequestEntity DeliveryRequestContext
        {
            get { return (Model.DeliveryRequestEntity)pnlMainContainer.DataContext; }
            set { pnlMainContainer.DataContext = value; }
        }

        #endregion

        #region CRUD

        /// <summary>
        /// Fails if the grid's own validation fails, or if AvailableQty is below
        /// TotalReleaseStockAmount. For example, 100 available against 120 to release shows an
        /// error and blocks the save.
        /// </summary>
        private bool ValidateFunc()
        {
            if (!MyValidationHelper.IsValid(dgvDeliveryRequest, this))
                return false;

            if (DeliveryRequestContext.AvailableQty < DeliveryRequestContext.TotalReleaseStockAmount)
            {
                ShowError(DM.CK.ZZ(205424));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Editing needs loaded rows. With none, the grid is disabled and an information message is
        /// shown instead.
        /// </summary>
        private bool EditFunc()
        {
            if (_eItems == null || _eItems.Count <= 0)
            {
                dgvDeliveryRequest.IsEnabled = false;
                ShowInformation(DM.CK.ZZ(205355));
                return false;
            }
            else
            {
                dgvDeliveryRequest.BeginEdit();
                dgvDeliveryRequest.IsEnabled = true;
                // Switches the DP column to another field and to the lookup editor filled from
                // _dpid. RefreshFunc and the row-load callback switch it back.
                colDPId.FieldName = DM.CK.ZZ(205336);
                colDPId.EditSettings = _LookUpEditSettings;
                // Moves focus into the release quantity editor of the current row.
                CurrencyConversion();
                // Passing true makes branch, client, date and PAN read-only, so the header cannot
                // change while rows are being edited.
                EnableDisableCmbBox(true);
                SetControlState();
            }
            return true;
        }

        private bool CancelFunc()
        {
            // Drops pending grid edits, then resets the whole form to a blank header and empty
            // grid.
            dgvDeliveryRequest.CancelEdit();
            RefreshInformation();
            return true;
        }

        private bool SaveFunc()
        {
            // Blocks the save when the logged-in firm has changed since this control was built,
            // and cancels the form operation so the buttons leave edit mode.
            if (_senderFirmNumber != User._Current.FirmNumber)
            {
                ShowInformation(DM.CK.ZZ(205539));
                ctrlOperations.CancelFunc();
                return false;
            }

            ShowTimer = true;
            _Proxy = proxy.GetProxy();
            _Proxy.InsertUpdateDeliveryRequestCompleted += new EventHandler<DayToDayProxy.InsertUpdateDeliveryRequestCompletedEventArgs>(_Proxy_InsertUpdateDeliveryRequestCompleted);
            // Sends the rows as a serialized list together with the header entity. The result
            // arrives in _Proxy_InsertUpdateDeliveryRequestCompleted.
            _Proxy.InsertUpdateDeliveryRequestAsync(Serialization.Client.Serialize(_eItems.ToList()), DeliveryRequestContext);
            // Headers stay locked while the save runs. On success RefreshInformation unlocks them;
            // after a service error they remain locked.
            EnableDisableCmbBox(true);
            return true;
        }

        /// <summary>
        /// Locks both editable columns and restores the DP column's display field before checking
        /// the header. Each failed check shows a message and returns false without calling the
        /// service.
        /// </summary>
        private bool RefreshFunc()
        {
            colDPId.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            colReleaseQty.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            colDPId.FieldName = DM.CK.ZZ(205660);
            if (string.IsNullOrWhiteSpace(DeliveryRequestContext.ClientCode))
            {
                ShowInformation(DM.CK.ZZ(205677));
                return false;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(DeliveryRequestContext.TransactionDate)))
            {
                ShowInformation(DM.CK.ZZ(205734));
                return false;
            }

            // The transaction date must lie within MinDate..MaxDate inclusive. A date before
            // MinDate fails here, and a date after MaxDate fails in the next check.
            if (DateTime.Compare(DeliveryRequestContext.MinDate, DeliveryRequestContext.TransactionDate) > 0)
            {
                ShowInformation(DM.CK.ZZ(205801));
                return false;
            }
            if (DateTime.Compare(DeliveryRequestContext.TransactionDate, DeliveryRequestContext.MaxDate) > 0)
            {
                ShowInformation(DM.CK.ZZ(205902));
                return false;
            }

            // When no PAN is required, the client check decides whether rows load. When a PAN is
            // required, rows load only if both PANs are present, ValidatePanNumber passes, and the
            // trimmed values are equal. Either way the method returns true.
            if (!MyControlManager.GetIsRequired(txtPanNumber))
                CheckValidateClientCode();
            else
            {
                if (!string.IsNullOrWhiteSpace(_PanNumber) && !string.IsNullOrWhiteSpace(DeliveryRequestContext.PanNumber) && ValidatePanNumber(DeliveryRequestContext.PanNumber))
                {
                    if (_PanNumber.Trim() == DeliveryRequestContext.PanNumber.Trim())
                    {
                        ConvertGridControl();
                        GetDeliveryRequest(_PanNumber);
                    }
                }
            }
            return true;
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Adds four label rows to the shortcut-key help grid.
        /// </summary>
        private void Initiliaze_TableName()
        {
            _obj.Add(new tbllds { STr1 = DM.CK.ZZ(206009), STr2 = DM.CK.ZZ(206018), STr3 = DM.CK.ZZ(206035) });
            _obj.Add(new tbllds { STr1 = FenraTo.DM.CK.ZZ(203837), STr2 = DM.CK.ZZ(206072), STr3 = DM.CK.ZZ(206089), STr4 = DM.CK.ZZ(206108) });
            _obj.Add(new tbllds { STr1 = DM.CK.ZZ(206163), STr2 = DM.CK.ZZ(206176), STr3 = DM.CK.ZZ(206193) });
            _obj.Add(new tbllds { STr1 = DM.CK.ZZ(3920), STr2 = DM.CK.ZZ(3935), STr3 = DM.CK.ZZ(3952) });
            ShortcutKeyInfo.FillGrid(_obj, true);
        }
        #endregion

        /// <summary>
        /// The empty default is used after a client check that needs no PAN; the PAN path passes
        /// the matched number. The reply is handled in _Proxy_getDeliveryRequestCompleted.
        /// </summary>
        private void GetDeliveryRequest(string ClientPanNumber = "")
        {
            ShowTimer = true;
            _Proxy = proxy.GetProxy();
            _Proxy.getDeliveryRequestCompleted += new EventHandler<DayToDayProxy.getDeliveryRequestCompletedEventArgs>(_Proxy_getDeliveryRequestCompleted);
            _Proxy.getDeliveryRequestAsync(DeliveryRequestContext.ClientCode, DeliveryRequestContext.TransactionDate, ClientPanNumber, _index, _branchClientCode);
        }

        /// <summary>
        /// Full reset: new header dated now, a new empty row collection, Freeze off, Refresh on,
        /// focus on the branch box, and unlocked headers.
        /// </summary>
        private void RefreshInformation()
        {
            DeliveryRequestContext = new Model.DeliveryRequestEntity() { TransactionDate = DateTime.Now };
            gridDR.ItemsSource = _eItems = new ObservableCollection<Model.DeliveryRequestEntity>();
            ctrlOperations.SetEnable(ButtonType.Freeze, false);
            ctrlOperations.SetEnable(ButtonType.Refresh, true);
            cboBranchCode.Focus();
            EnableDisableCmbBox(false);
        }

        /// <summary>
        /// Clears the rows and sets four header totals to zero, but keeps branch, client and date.
        /// </summary>
        private void ConvertGridControl()
        {
            gridDR.ItemsSource = _eItems = new ObservableCollection<Model.DeliveryRequestEntity>();
            DeliveryRequestContext.ClientDebitBalance = DeliveryRequestContext.TotalRequestAmount = DeliveryRequestContext.TotalReleaseStockAmount = DeliveryRequestContext.TotalAvailableMargin = 0;
        }

        public string GetTitle()
        {
            return DM.CK.ZZ(207706);
        }

        /// <summary>
        /// In Edit state the grid view takes focus; otherwise the branch box does.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                if (ctrlOperations != null && ctrlOperations.CurrFormState == FormStates.Edit)
                    return dgvDeliveryRequest;
                else
                    return cboBranchCode;
            }
        }

        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }

        public AppControls.Operations GetCRUDControl()
        {
            return ctrlOperations;
        }

        /// <summary>
        /// Hooks this screen's handlers into the Operations control. The info button maps to
        /// MoveExecuted, which shows the shortcut-key panel.
        /// </summary>
        public void IntializeCRUD()
        {
            ctrlOperations.RefreshFunc = new Func<bool>(RefreshFunc);
            ctrlOperations.SaveFunc = new Func<bool>(SaveFunc);
            ctrlOperations.EditFunc = new Func<bool>(EditFunc);
            ctrlOperations.CancelFunc = new Func<bool>(CancelFunc);
            ctrlOperations.ValidateFunc = new Func<bool>(ValidateFunc);
            ctrlOperations.InfoFunc = new Func<bool>(MoveExecuted);
        }

        public object GetExcelParameters()
        {
            return null;
        }

        /// <summary>
        /// Proxies are unsubscribed and aborted first, before the fields their completion handlers
        /// touch are set to null.
        /// </summary>
        public void Dispose()
        {
            if (_Proxy != null)
            {
                _Proxy.InsertUpdateDeliveryRequestCompleted -= new EventHandler<DayToDayProxy.InsertUpdateDeliveryRequestCompletedEventArgs>(_Proxy_InsertUpdateDeliveryRequestCompleted);
                _Proxy.getDeliveryRequestCompleted -= new EventHandler<DayToDayProxy.getDeliveryRequestCompletedEventArgs>(_Proxy_getDeliveryRequestCompleted);
                _Proxy.getBranchListCompleted -= new EventHandler<DayToDayProxy.getBranchListCompletedEventArgs>(_Proxy_getBranchListCompleted);
                _Proxy.getClientCompleted -= new EventHandler<DayToDayProxy.getClientCompletedEventArgs>(_Proxy_getClientCompleted);
                // Abort closes the channel at once instead of waiting for pending calls.
                _Proxy.Abort();
                _Proxy = null;
            }


            if (oProxy != null)
            {
                oProxy.getClientViewCompleted -= new EventHandler<MasterProxy.getClientViewCompletedEventArgs>(oProxy_getClientViewCompleted);
                oProxy.getClientViewUDSwiseCompleted -= new EventHandler<MasterProxy.getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
                oProxy.Abort();
                oProxy = null;
            }

            // Each lookup window loses its handlers, columns and items before the field is
            // cleared.
            if (gcSearchClient != null)
            {
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(LDSearchDone1);
                gcSearchClient.Closed -= new EventHandler(gcSearchClient_Closed);

                gcSearchClient.ItemsSource = null;
                gcSearchClient.Columns.Clear();
                gcSearchClient.GridControl.Columns.Clear();
                gcSearchClient.GridControl.ItemsSource = null;
                gcSearchClient = null;
            }

            if (gc != null)
            {
                gc.RadioButtonChecked -= new EventHandler(gc_RadioButtonChecked);
                gc.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(LDSearchDone);
                gc.Closed -= new EventHandler(gcSearch_Closed);

                gc.ItemsSource = null;
                gc.Columns.Clear();
                gc.GridControl.Columns.Clear();
                gc.GridControl.ItemsSource = null;
                gc = null;
            }

            mysearchBoxObj = null;
            gridDR.Columns.Clear();
            gridDR.ItemsSource = null;
            gridDR = null;

            if (_eItems != null)
            {
                _eItems.Clear();
                _eItems = null;
            }

            if (_branchMaster != null)
            {
                _branchMaster.Clear();
                _branchMaster = null;
            }

            if (_branchClient != null)
            {
                _branchClient.Clear();
                _branchClient = null;
            }

            if (_dpid != null)
            {
                _dpid.Clear();
                _dpid = null;
            }

            if (_cFormula != null)
            {
                _cFormula.Clear();
                _cFormula = null;
            }

            DeliveryRequestContext = null;

            // Validation and search handlers are removed before the combo box fields are set to
            // null.
            cboBranchCode.Validate -= new DevExpress.Xpf.Editors.Validation.ValidateEventHandler(cboBranchCode_Validate);
            cboBranchCode.SearchClicked -= new EventHandler<SimpleSearchEditArgs>(cboBranchCode_SearchClicked);
            cboBranchCode.DataContext = cboClientCode.DataContext = null;
            cboBranchCode.Text = cboClientCode.Text = null;
            cboClientCode.Validate -= new DevExpress.Xpf.Editors.Validation.ValidateEventHandler(cboClientCode_Validate);
            cboClientCode.SearchClicked -= new EventHandler<SimpleSearchEditArgs>(cboClientCode_SearchClicked);
            cboBranchCode = cboClientCode = null;

            _LookUpEditSettings.ItemsSource = null;
            _LookUpEditSettings = null;

            // All string fields become null, including the firm number SaveFunc compares against.
            _lastClientCode = _senderFirmNumber = _searchwith = _searchvalue = _searchitem = _tableName = _searchitemName = _RadiosearchStr = _PanNumber = _exactmatch = _branchClientCode = null;
            _index = 0;
            _obj.Clear();
            _obj = null;

            colDPId.EditSettings = colReleaseQty.EditSettings = null;
            colDPId.FieldName = colReleaseQty.FieldName = null;
            colDPId = colReleaseQty = null;
            // The grid view's editor and cell-change handlers are detached before the view is
            // released.
            dgvDeliveryRequest.ShowingEditor -= new ShowingEditorEventHandler(dgvDeliveryRequest_ShowingEditor);
            dgvDeliveryRequest.CellValueChanging -= new CellValueChangedEventHandler(dgvDeliveryRequest_CellValueChanging);
            dgvDeliveryRequest.DataRowTemplate = null;
            dgvDeliveryRequest = null;
            if (_TransactionBook != null)
            {
                _TransactionBook.Dispose();
                _TransactionBook = null;
            }
            // Clears three named resources first, then empties the whole resource dictionary.
            this.Resources[DM.CK.ZZ(207739)] = this.Resources[DM.CK.ZZ(207764)] = this.Resources[DM.CK.ZZ(207819)] = null;

            this.Resources.Clear();
            this.Resources = null;

            pnlMainContainer.Children.Clear();
            basePanel.Children.Clear();

            // Bindings are cut before the panels and the operations control are released.
            pnlMainContainer.DataContext = basePanel.DataContext = txtPanNumber.DataContext = dtpTransactionDate.DataContext = ctrlOperations.DataContext = null;
            ctrlOperations = null;
            dtpTransactionDate = null;
            txtPanNumber = null;
            pnlMainContainer = null;
            basePanel = null;
            DataContext = null;
            Content = null;
        }
        #region Control
        private bool MoveExecuted()
        {
            this.ShowShortcutKeyInfo = true;
            return true;
        }

        private void cboBranchCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            Search();
        }
        /// <summary>
        /// Without Ctrl held, K hides both shortcut panels. Any key pressed with Ctrl only sets
        /// modKeys.
        /// </summary>
        private void Form_Keydown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                    modKeys = true;
                else
                    modKeys = false;
                if (modKeys == false)
                {
                    switch (e.Key)
                    {
                        case Key.K:
                            this.ShowShortcutKeyInfo = false;
                            this.ShowShortCuts = false;
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The identity string set in ShowInGrid tells whether the picked row is a branch or a
        /// client. A client pick also moves focus to the operations control.
        /// </summary>
        private void SearchPanel_RowSearchedClicked(object sender, RowSearchedArgs e)
        {
            ShowTimer = false;
            if (Convert.ToString(e.Identity) == DM.CK.ZZ(30640))
            {
                DeliveryRequestContext.BranchCode = (e.GridSelectedItem as Model.GetBranchMaster).BRANCHCODE;
                DeliveryRequestContext.BranchName = (e.GridSelectedItem as Model.GetBranchMaster).BRANCHNAME;
            }
            else if (Convert.ToString(e.Identity) == DM.CK.ZZ(64598))
            {
                DeliveryRequestContext.ClientCode = (e.GridSelectedItem as Model.ModClient).clientCode;
                DeliveryRequestContext.ClientName = (e.GridSelectedItem as Model.ModClient).clientName;
                BaseControl.SetFocus(ctrlOperations);
            }
        }
        /// <summary>
        /// Acts only on edit-value updates. A blank value clears just the branch name. A typed code
        /// triggers a branch list fetch on first use, or a lookup in the cache after that.
        /// </summary>
        private void cboBranchCode_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.EditValue)
            {
                gridDR.ItemsSource = null;
                if (string.IsNullOrEmpty(Convert.ToString(e.Value).Trim()))
                    DeliveryRequestContext.BranchName = string.Empty;
                else
                {
                    DeliveryRequestContext.BranchCode = Convert.ToString(e.Value);
                    if (_branchMaster == null)
                        GetBranchList(false);
                    else
                        GetBranchDetails();
                }
            }
        }

        private void cboClientCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            GettBranchClientEntity();
        }

        private void cboClientCode_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.EditValue)
            {
                // The previous value is remembered, so validating the same client twice does not
                // start a second client check.
                if (_lastClientCode != e.Value)
                {
                    gridDR.ItemsSource = null;
                    // An empty client clears the name, rows and totals. Any other value becomes
                    // the client code and starts the service check.
                    if (string.IsNullOrEmpty(Convert.ToString(e.Value)))
                    {
                        DeliveryRequestContext.ClientName = string.Empty;
                        ConvertGridControl();
                    }
                    else
                    {
                        DeliveryRequestContext.ClientCode = Convert.ToString(e.Value);
                        CheckValidateClientCode();
                    }

                    _lastClientCode = Convert.ToString(e.Value);
                }
            }
        }

        /// <summary>
        /// Returns false when a client is chosen and the PAN is empty or differs from _PanNumber;
        /// this comparison is exact and untrimmed. With no client chosen, it clears the PAN, shows
        /// a message and still returns true.
        /// </summary>
        private bool ValidatePanNumber(string ClientPanNumber)
        {
            if (!string.IsNullOrEmpty(DeliveryRequestContext.ClientCode))
            {
                if (string.IsNullOrEmpty(Convert.ToString(ClientPanNumber)))
                {
                    DeliveryRequestContext.PanNumber = string.Empty;
                    MyMessageHelper.ShowMessage(DM.CK.ZZ(206311));
                    return false;
                }
                else if (_PanNumber != Convert.ToString(ClientPanNumber))
                {
                    MyMessageHelper.ShowMessage(DM.CK.ZZ(206374), txtPanNumber);
                    return false;
                }
            }
            else
            {
                DeliveryRequestContext.PanNumber = string.Empty;
                MyMessageBox oMyMessageBox = MyMessageHelper.ShowMessage(DM.CK.ZZ(206433));
            }

            return true;
        }

        /// <summary>
        /// Only shows messages; the result of ValidatePanNumber is ignored here.
        /// </summary>
        private void txtPanNumber_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.EditValue)
                ValidatePanNumber(e.Value.ToString());
        }

        private void dgvDeliveryRequest_CellValueChanging(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            var item = gridDR.CurrentItem as Model.DeliveryRequestEntity;
            if (e.Column == colReleaseQty)
            {
                // Request value is market rate times release quantity. For example, rate 250.5 and
                // quantity 40 give 10020. A blank value gives 0, but non-numeric text throws.
                if (string.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
                    item.NewMarketValue = 0;
                else
                    item.NewMarketValue = item.MarketRate * Convert.ToDouble(e.Value);
                // The total covers every row, not just the edited one, and is written to both the
                // header and the current row. For example, rows at 10020 and 5000 give 15020.
                DeliveryRequestContext.TotalRequestAmount = item.TotalRequestAmount = _eItems.Sum(r => r.NewMarketValue);
            }
            else if (e.Column == colDPId)
            {
                // The first DP entry whose dpid matches the chosen value supplies the row's
                // CLDPCode. With no match the row keeps its previous code.
                var items = _dpid.Where(d => d.dpid == Convert.ToString(e.Value)).FirstOrDefault();
                if (items != null)
                    ((Model.DeliveryRequestEntity)gridDR.CurrentItem).CLDPCode = items.dpcode;
            }
        }

        private void dgvDeliveryRequest_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {

            // Rows whose ActiveFlag equals a fixed value cannot be edited; the editor is cancelled
            // before it opens.
            if (e.Row != null)
                if ((e.Row as Model.DeliveryRequestEntity).ActiveFlag == DM.CK.ZZ(119306))
                {
                    e.Cancel = true;
                    e.Handled = true;
                }
        }
        #endregion

        #region function
        /// <summary>
        /// Re-attaches the client box validation handler when the search panel closes and stops the
        /// busy timer.
        /// </summary>
        private void SearchPanel_SearchPanelClosed(object sender, SearchPanelClosedArgs e)
        {
            this.cboClientCode.Validate += new DevExpress.Xpf.Editors.Validation.ValidateEventHandler(cboClientCode_Validate);
            ShowTimer = false;
        }

        /// <summary>
        /// True makes the four header editors read-only; false makes them editable.
        /// </summary>
        private void EnableDisableCmbBox(bool IsEnable)
        {
            txtPanNumber.IsReadOnly = dtpTransactionDate.IsReadOnly = cboClientCode.IsReadOnly = cboBranchCode.IsReadOnly = IsEnable;
        }
        /// <summary>
        /// Widens the second column. For lists with more than four columns that are not the branch
        /// list, it hides one named column. Both panel handlers are subscribed again on every call.
        /// </summary>
        private void ShowInGrid<T>(List<T> ItemSource, string identity)
        {
            SearchPanel.Initialize(ItemSource, identity);
            SearchPanel.GridControl.Columns[1].Width = 250;
            if ((SearchPanel.GridControl.Columns.Count) > 4 && !(identity == DM.CK.ZZ(30640)))
                SearchPanel.GridControl.Columns[DM.CK.ZZ(206216)].Visible = false;
            SearchPanel.ShowSearchPanel();
            SearchPanel.RowSearchedClicked += new MySearchPanel.RowSearchedClickedHandler(SearchPanel_RowSearchedClicked);
            SearchPanel.SearchPanelClosed += new EventHandler<SearchPanelClosedArgs>(SearchPanel_SearchPanelClosed);
        }
        private void GetBranchDetails()
        {
            if (_branchMaster != null && _branchMaster.Count > 0)
            {
                // The typed code is upper-cased before the exact compare. Typing "abc" therefore
                // matches a cached "ABC", but not a cached lowercase code.
                var item = _branchMaster.Where(b => (b.BRANCHCODE == DeliveryRequestContext.BranchCode.ToUpperInvariant())).FirstOrDefault();
                if (item != null)
                {
                    DeliveryRequestContext.BranchName = item.BRANCHNAME;
                    DeliveryRequestContext.BranchCode = item.BRANCHCODE;
                    // A newly resolved branch clears the client and the rows.
                    DeliveryRequestContext.ClientName = DeliveryRequestContext.ClientCode = string.Empty;
                    ConvertGridControl();
                }
                else
                {
                    // An unknown code clears branch and client fields and shows a message.
                    DeliveryRequestContext.BranchName = DeliveryRequestContext.BranchCode = DeliveryRequestContext.ClientName = DeliveryRequestContext.ClientCode = string.Empty;
                    ShowInformation(DM.CK.ZZ(206241));
                }
            }
        }

        /// <summary>
        /// True shows the loading panel inside the branch lookup window, while false uses the form
        /// timer. The handler reads e.UserState as a bool to choose between filling that window and
        /// resolving the typed code.
        /// </summary>
        private void GetBranchList(bool WindowShow)
        {
            if (WindowShow)
                gc.GridControl.ShowLoadingPanel = true;
            else
                ShowTimer = true;

            _Proxy = proxy.GetProxy();
            _Proxy.getBranchListCompleted += new EventHandler<DayToDayProxy.getBranchListCompletedEventArgs>(_Proxy_getBranchListCompleted);
            _Proxy.getBranchListAsync(WindowShow);
        }
        private void CheckValidateClientCode()
        {
            ShowTimer = true;
            _Proxy = proxy.GetProxy();
            _Proxy.getClientCompleted += new EventHandler<DayToDayProxy.getClientCompletedEventArgs>(_Proxy_getClientCompleted);
            // Sends client code, branch code and a fixed argument. The reply in
            // _Proxy_getClientCompleted decides whether a PAN is needed.
            _Proxy.getClientAsync(DeliveryRequestContext.ClientCode, DeliveryRequestContext.BranchCode, DM.CK.ZZ(206280));
        }

        private void ShowAllClient()
        {
            // Fetches all clients only when the cache is empty; otherwise it reopens the search
            // panel with the cached data.
            if (_branchClient == null || _branchClient.Count == 0)
            {
                ShowTimer = true;
                oProxy = proxy.GetMasterProxy();
                oProxy.getClientViewCompleted += new EventHandler<MasterProxy.getClientViewCompletedEventArgs>(oProxy_getClientViewCompleted);
                oProxy.getClientViewAsync(true);
            }
            else
                SearchPanel.ShowSearchPanel();

        }
        private void CurrencyConversion()
        {
            // Queued on the dispatcher, so the editor opens after the grid has been enabled in the
            // same call chain.
            var updateTask = Dispatcher.BeginInvoke(new Action(delegate
            {
                gridDR.CurrentColumn = colReleaseQty;
                dgvDeliveryRequest.ShowEditor();
            }));


        }

        /// <summary>
        /// Sums MarketValue, not NewMarketValue, into TotalRequestAmount. It returns true when that
        /// sum is above TotalReleaseStockAmount; for example, 500 against 400 gives true.
        /// </summary>
        private bool QuantityValidation()
        {
            double totalMarketValue = _eItems.Sum(r => r.MarketValue);
            DeliveryRequestContext.TotalRequestAmount = totalMarketValue;
            if (totalMarketValue > DeliveryRequestContext.TotalReleaseStockAmount)
                return true;

            return false;
        }

        private void SetControlState()
        {
            colReleaseQty.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            colDPId.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
        }
        #endregion

        #region LDSearchWindow

        /// <summary>
        /// Sets the branch search settings and builds the search box on the branch lookup grid.
        /// Errors are only logged.
        /// </summary>
        private void ReadXML()
        {
            try
            {
                _tableName = DM.CK.ZZ(206498);
                _exactmatch = DM.CK.ZZ(206638);
                _searchitem = DM.CK.ZZ(206683);
                _searchitemName = DM.CK.ZZ(206706);
                _searchvalue = DM.CK.ZZ(124218);
                _searchwith = DM.CK.ZZ(206813);
                mysearchBoxObj.Generate(_tableName, _searchitemName, _searchvalue, _exactmatch, _searchitem, _searchwith, gc.GridControl, "");
            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }
        /// <summary>
        /// Same as ReadXML but with the client settings and the client lookup grid. It overwrites
        /// the shared search fields.
        /// </summary>
        private void ReadXMLClient()
        {

            try
            {
                _tableName = DM.CK.ZZ(206836);
                _exactmatch = DM.CK.ZZ(207126);
                _searchitem = DM.CK.ZZ(207207);
                _searchitemName = DM.CK.ZZ(207254);
                _searchvalue = DM.CK.ZZ(106773);
                _searchwith = DM.CK.ZZ(207522);
                mysearchBoxObj.Generate(_tableName, _searchitemName, _searchvalue, _exactmatch, _searchitem, _searchwith, gcSearchClient.GridControl, "");

            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// ShowDialog blocks until the window closes. The Closed handler removes the radio and
        /// closed subscriptions added here.
        /// </summary>
        private void Search()
        {
            gc.Title = DM.CK.ZZ(207569);
            gc.RadioButtonChecked += new EventHandler(gc_RadioButtonChecked);
            gc.SearchDone += new LDSearchWindow.WorkDoneEventHandler(LDSearchDone);
            gc.Closed += new EventHandler(gcSearch_Closed);
            ReadXML();
            gc.ShowDialog();
        }

        /// <summary>
        /// Client counterpart of Search, with its own title, handlers and search settings.
        /// </summary>
        private void GettBranchClientEntity()
        {
            gcSearchClient.Title = DM.CK.ZZ(207610);
            gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
            gcSearchClient.SearchDone += new LDSearchWindow.WorkDoneEventHandler(LDSearchDone1);
            gcSearchClient.Closed += new EventHandler(gcSearchClient_Closed);
            ReadXMLClient();
            gcSearchClient.ShowDialog();
        }
        /// <summary>
        /// Removes the radio and closed handlers added on open, so reopening the window does not
        /// stack them.
        /// </summary>
        private void gcSearchClient_Closed(object sender, EventArgs e)
        {
            try
            {
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.Closed -= new EventHandler(gcSearchClient_Closed);
            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }
        /// <summary>
        /// A positive result copies the selected client into the header, focuses the operations
        /// control and closes the window.
        /// </summary>
        private void LDSearchDone1(bool val)
        {
            try
            {
                if (val)
                {
                    Model.ModClient item = gcSearchClient.GridControl.SelectedItem as Model.ModClient;
                    DeliveryRequestContext.ClientCode = item.clientCode;
                    DeliveryRequestContext.ClientName = item.clientName;
                    BaseControl.SetFocus(ctrlOperations);
                    gcSearchClient.Close();
                    val = false;
                }


            }
            catch (Exception exc)
            {

                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }
        /// <summary>
        /// Maps the checked button's caption to a query value: one caption becomes another
        /// constant, one is passed as is, and the rest get a suffix appended. The reply fills the
        /// client lookup.
        /// </summary>
        private void gcSearchClient_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                string val = (((System.Windows.Controls.ContentControl)(sender)).Content).ToString();
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
                ReadXMLClient();
                if (val == DM.CK.ZZ(3785))
                    val = DM.CK.ZZ(3920);
                else if (val == DM.CK.ZZ(3795))
                    val = DM.CK.ZZ(3795);
                else
                    val = val + DM.CK.ZZ(66934);
                // A new master proxy is taken for each click, and the completion handler is
                // attached to it right after the request.
                this.oProxy = proxy.GetMasterProxy();
                gcSearchClient.GridControl.ShowLoadingPanel = true;
                oProxy.getClientViewUDSwiseAsync(val);
                oProxy.getClientViewUDSwiseCompleted += new EventHandler<MasterProxy.getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);

            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Turns off the loading panel and deserializes into _branchClient. The columns are rebuilt
        /// before new items are bound, and an empty list shows a message and clears the grid.
        /// </summary>
        private void proxy_getClientViewUDSwiseCompleted(object sender, MasterProxy.getClientViewUDSwiseCompletedEventArgs e)
        {
            try
            {
                gcSearchClient.GridControl.ShowLoadingPanel = false;
                if (DeCompressor.ErrorHandle(e.Error, string.Empty))
                    if (DeCompressor.FZ<List<Model.ModClient>>(e.Result, e.Error, out _branchClient))
                    {
                        gcSearchClient.Columns.Clear();
                        ReadXMLClient();
                        if (_branchClient.Count == 0)
                        {
                            MyMessageBox oMyMessageBox = MyMessageHelper.ShowMessage(DM.CK.ZZ(207651));
                            gcSearchClient.ItemsSource = null;
                            return;
                        }
                        // Non-empty results are shown sorted by client name.
                        gcSearchClient.ItemsSource = _branchClient.OrderBy(c => c.clientName);
                    }
            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A positive result copies the selected branch into the header and closes the branch
        /// window.
        /// </summary>
        private void LDSearchDone(bool val)
        {
            try
            {
                if (val)
                {
                    Model.GetBranchMaster item = gc.GridControl.SelectedItem as Model.GetBranchMaster;
                    DeliveryRequestContext.BranchCode = item.BRANCHCODE;
                    DeliveryRequestContext.BranchName = item.BRANCHNAME;
                    gc.Close();
                    val = false;
                }
            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void gcSearch_Closed(object sender, EventArgs e)
        {
            try
            {
                gc.RadioButtonChecked -= new EventHandler(gc_RadioButtonChecked);
                gc.Closed -= new EventHandler(gcSearch_Closed);
            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// With no cached branches, it fetches them and lets the callback apply the stored caption.
        /// Otherwise one caption shows all branches by name and every other caption keeps only
        /// names starting with it.
        /// </summary>
        private void gc_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                _RadiosearchStr = (((System.Windows.Controls.ContentControl)(sender)).Content).ToString();
                if (_branchMaster == null || _branchMaster.Count == 0)
                {
                    GetBranchList(true);
                    return;
                }

                ReadXML();

                if (_RadiosearchStr == DM.CK.ZZ(3785))
                    gc.ItemsSource = _branchMaster.OrderBy(b => b.BRANCHNAME);
                else if (_RadiosearchStr == DM.CK.ZZ(3795))
                    gc.ItemsSource = _branchMaster.Where(b => b.BRANCHNAME.StartsWith(_RadiosearchStr)).OrderBy(b => b.BRANCHNAME);
                else
                    gc.ItemsSource = _branchMaster.Where(b => b.BRANCHNAME.StartsWith(_RadiosearchStr)).OrderBy(b => b.BRANCHNAME);
            }
            catch (Exception exc)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(exc.Message, exc.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region Proxy Completed

        /// <summary>
        /// Unsubscribes first so the next request on this proxy does not run this handler twice.
        /// </summary>
        private void _Proxy_getDeliveryRequestCompleted(object sender, DayToDayProxy.getDeliveryRequestCompletedEventArgs e)
        {
            _Proxy.getDeliveryRequestCompleted -= new EventHandler<DayToDayProxy.getDeliveryRequestCompletedEventArgs>(_Proxy_getDeliveryRequestCompleted);
            ShowTimer = false;
            if (e.Error == null)
            {
                // The reply unzips to a list of containers. Index 0 holds the rows, 1 the formulas
                // and 2 the DP entries, so at least three containers are expected.
                var item = DeCompressor.FZ<List<Model.ListContainer>>(DeCompressor.UnZip(e.Result, true, DM.CK.ZZ(19922)));
                gridDR.ItemsSource = _eItems = DeCompressor.FZ<List<Model.DeliveryRequestEntity>>(item[0].ListItem).ToObservableCollection();
                _cFormula = DeCompressor.FZ<List<Model.DeliveryRequestFormula>>(item[1].ListItem);
                _dpid = DeCompressor.FZ<List<Model.DPEntity>>(item[2].ListItem);
                _LookUpEditSettings.ItemsSource = _dpid;

                // Removes the lookup editor so the DP column shows plain values until EditFunc
                // puts it back.
                colDPId.EditSettings = null;

                ctrlOperations.SetEnable(ButtonType.Freeze, true);
            }
            else
            {
                // On error the headers unlock and focus returns to the branch box so the user can
                // retry.
                MyMessageHelperEx.ShowServiceError(this, e.Error);
                ctrlOperations.SetEnable(ButtonType.Freeze, false);
                cboBranchCode.Focus();
                EnableDisableCmbBox(false);
            }
        }

        /// <summary>
        /// Runs after the client check: it may fix the transaction date, then either asks for a PAN
        /// or loads rows directly.
        /// </summary>
        private void _Proxy_getClientCompleted(object sender, DayToDayProxy.getClientCompletedEventArgs e)
        {
            _Proxy.getClientCompleted -= new EventHandler<DayToDayProxy.getClientCompletedEventArgs>(_Proxy_getClientCompleted);
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(e.Error, string.Empty))
            {
                if (!string.IsNullOrWhiteSpace(e.TransDateCheck))
                {
                    // A non-empty TransDateCheck is parsed with a fixed format and culture, then
                    // pinned as both the date and MaxDate with the picker disabled. Text that does
                    // not match the format throws.
                    DeliveryRequestContext.TransactionDate = DateTime.ParseExact(e.TransDateCheck, DM.CK.ZZ(11361), new System.Globalization.CultureInfo(DM.CK.ZZ(11382)));
                    DeliveryRequestContext.MaxDate = DeliveryRequestContext.TransactionDate;
                    dtpTransactionDate.IsEnabled = false;
                }
                else
                    dtpTransactionDate.IsEnabled = true;

                // A non-empty message is split into message text, PAN, internal code and client
                // name, so at least four parts are expected. The user must then enter the PAN and
                // refresh again.
                if (!e.ClientExistMessage.Equals(string.Empty))
                {
                    txtPanNumber.IsEnabled = true;
                    string[] values = e.ClientExistMessage.Split(new[] { DM.CK.ZZ(11398) }, StringSplitOptions.None);
                    MyMessageBox oMyMessageBox = MyMessageHelper.ShowMessage(values[0]);
                    _PanNumber = values[1];
                    DeliveryRequestContext.InternalCode = values[2].ToString();
                    DeliveryRequestContext.ClientName = string.Empty;
                    DeliveryRequestContext.ClientName = values[3].ToString();
                    gridDR.ItemsSource = _eItems = new ObservableCollection<Model.DeliveryRequestEntity>();
                    EnableDisableCmbBox(false);
                    txtPanNumber.Focus();
                    MyControlManager.SetIsRequired(txtPanNumber, true);
                    ctrlOperations.SetEnable(ButtonType.Freeze, false);
                }
                else
                {
                    txtPanNumber.IsEnabled = false;
                    MyControlManager.SetIsRequired(txtPanNumber, false);
                    // With no message, the first client entry supplies the name and internal code,
                    // and rows load without a PAN.
                    List<Model.ClientListEntity> _ClientListEntity = DeCompressor.FZ<List<Model.ClientListEntity>>(DeCompressor.UnZip(e.Result, true, DM.CK.ZZ(19922)));
                    DeliveryRequestContext.ClientName = _ClientListEntity.ElementAt(0).ClientName;
                    DeliveryRequestContext.PanNumber = string.Empty;
                    DeliveryRequestContext.InternalCode = _ClientListEntity.ElementAt(0).InternalCode;
                    ConvertGridControl();
                    GetDeliveryRequest();
                }
            }
        }

        /// <summary>
        /// A true UserState fills the client lookup from the fresh list, filtered by the stored
        /// caption and sorted by client code.
        /// </summary>
        private void oProxy_getClientViewCompleted(object sender, MasterProxy.getClientViewCompletedEventArgs e)
        {
            ShowTimer = false;
            if (e.Error == null)
            {
                if (DeCompressor.FZ<List<Model.ModClient>>(e.Result, e.Error, out _branchClient))
                {
                    if ((bool)e.UserState)
                    {
                        if (_RadiosearchStr == DM.CK.ZZ(3785))
                            gcSearchClient.ItemsSource = _branchClient.OrderBy(c => c.clientCode);
                        else if (_RadiosearchStr == DM.CK.ZZ(3795))
                            gcSearchClient.ItemsSource = _branchClient.Where(c => c.clientCode.StartsWith(_RadiosearchStr)).OrderBy(c => c.clientCode);
                        else if (_RadiosearchStr != DM.CK.ZZ(3785) && _RadiosearchStr != DM.CK.ZZ(3795))
                            gcSearchClient.ItemsSource = _branchClient.Where(c => c.clientCode.StartsWith(_RadiosearchStr)).OrderBy(c => c.clientCode);
                    }
                }
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }

        /// <summary>
        /// Success needs no error and a non-null result. The form then locks both columns, resets,
        /// and shows the returned result as the saved message.
        /// </summary>
        private void _Proxy_InsertUpdateDeliveryRequestCompleted(object sender, DayToDayProxy.InsertUpdateDeliveryRequestCompletedEventArgs e)
        {
            _Proxy.InsertUpdateDeliveryRequestCompleted -= new EventHandler<DayToDayProxy.InsertUpdateDeliveryRequestCompletedEventArgs>(_Proxy_InsertUpdateDeliveryRequestCompleted);
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && e.Result != null)
            {
                colDPId.AllowEditing = colReleaseQty.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                RefreshInformation();
                ShowSavedSuccessfully(e.Result);
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }

        /// <summary>
        /// Turns off both busy indicators and caches the unzipped branch list. A true UserState
        /// filters it into the branch window by the stored caption; false resolves the typed code
        /// through GetBranchDetails.
        /// </summary>
        private void _Proxy_getBranchListCompleted(object sender, DayToDayProxy.getBranchListCompletedEventArgs e)
        {
            _Proxy.getBranchListCompleted -= new EventHandler<DayToDayProxy.getBranchListCompletedEventArgs>(_Proxy_getBranchListCompleted);
            gc.GridControl.ShowLoadingPanel = false;
            ShowTimer = false;
            if (e.Error == null)
            {
                _branchMaster = DeCompressor.FZ<List<Model.GetBranchMaster>>(DeCompressor.UnZip(e.Result, true, DM.CK.ZZ(19922)));
                if ((bool)e.UserState)
                {
                    if (_RadiosearchStr == DM.CK.ZZ(3785))
                        gc.ItemsSource = _branchMaster.OrderBy(b => b.BRANCHNAME);
                    else if (_RadiosearchStr == DM.CK.ZZ(3795))
                        gc.ItemsSource = _branchMaster.Where(b => b.BRANCHNAME.StartsWith(_RadiosearchStr)).OrderBy(b => b.BRANCHNAME);
                    else if (_RadiosearchStr != DM.CK.ZZ(3785) && _RadiosearchStr != DM.CK.ZZ(3795))
                        gc.ItemsSource = _branchMaster.Where(b => b.BRANCHNAME.StartsWith(_RadiosearchStr)).OrderBy(b => b.BRANCHNAME);
                }
                else
                    GetBranchDetails();
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }
        #endregion
    }
}
