/*
 * Runs a WPF screen for raising POA/margin pledge requests: it loads pledgee choices and an
 * auction date, lets the user filter by client, scrip and pledgee, queries pledgeable holdings,
 * validates the quantities typed into the grid and uploads them. The default constructor also
 * builds a second instance of the same class that shows only a request list, and the first
 * instance keeps a reference to it and fills its grid. Data loading is a chain of asynchronous
 * DayToDay, Master and QueryData service calls. Each completion handler unsubscribes itself before
 * it does its work. The result of one call often starts the next: PAN lookup, then confirmation,
 * then the holdings query, then the request-list query; or on save, file upload, then the update
 * call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Utils;
using DevExpress.Xpf.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using AppControls;
using Model;
using FenraTo.Common;
using FenraTo.DayToDayProxy;
using FenraTo.MasterProxy;
using FenraTo.QueryDataProxy;
using FenraTo.LDErrorWriter;
using System.Reflection;
using System.Globalization;
using DevExpress.Xpf.Docking;
using System.Collections;

namespace FenraTo.DayToDay.Demat_Stock_Transfer
{
    /// <summary>
    /// Interaction logic for PoaMarginPledgeRequest.xaml
    /// </summary>
    public partial class PoaMarginPledgeRequest : BaseControl, IBaseControl
    {
        #region "Global Declarations"

        /// <summary>
        /// Created fresh for each save in Upload; its completion handler detaches from this same
        /// instance, so it must stay assigned until the upload finishes.
        /// </summary>
        Uploader objUploader;
        string _searchCondition = string.Empty;
        string _SearchType = string.Empty;
        string _Type = string.Empty;

        /// <summary>
        /// Decompressed multi-list reply shared by the pledgee and scrip search handlers; each
        /// reply overwrites it, and index 0 and 1 carry different lists depending on which call
        /// filled it.
        /// </summary>
        List<ListContainer> lstlstCont = new List<ListContainer>();
        List<ListContainer> _lst = new List<ListContainer>();
        List<getClientlisttable> lstresult = new List<getClientlisttable>();
        List<GetCashCompanySearch> lstresultUds = new List<GetCashCompanySearch>();
        List<PledgeeDetails> Pledgeelist = new List<PledgeeDetails>();
        /// <summary>
        /// Rows bound to grdData for editing quantities. The request-list reply also assigns it, so
        /// its contents depend on which reply came last.
        /// </summary>
        ObservableCollection<PoaMarginPledgeRequestSC> objResultList = new ObservableCollection<PoaMarginPledgeRequestSC>();

        /// <summary>
        /// Second instance built by createtab and shown in its own tab. Only the main instance sets
        /// it, and the request-list reply and RefreshForm write into its grdAllRequests.
        /// </summary>
        PoaMarginPledgeRequest objPoaMarginPledgeRequestForm = null;
        ClientPAN objClientPANForm = null;
        QueryDataServiceClient objQueryDataProxy = null;
        MasterServiceClient objMasterServiceProxy = null;
        DayToDayServiceClient objDayToDayProxy = null;
        List<Model.ModClient> lstModClient = new List<Model.ModClient>();

        LDSearchWindow frmSearch = new LDSearchWindow();
        SearchBox mSearchBox = new SearchBox();

        DateTime _date = DateTime.Today;
        string _clientCode = string.Empty;
        string _scripName = string.Empty;
        DateTime _auctionDate = DateTime.Today;
        string _textPledgee = string.Empty;
        string _selectedPledgeeCode = string.Empty;
        /// <summary>
        /// Sent to getPoatoMarginPledge: 2 for the request-list query from the main instance, 1
        /// otherwise.
        /// </summary>
        int _requestType = 0;
        string _PANNumber = string.Empty;
        /// <summary>
        /// Branch code and PAN of the client confirmed in the PAN dialog. LoadData passes them as
        /// its RequestDoneBy and RequestFilePath arguments, and RefreshForm reuses them.
        /// </summary>
        string _branchPANRefNo = string.Empty;
        /// <summary>
        /// In the main instance, createtab sets this to true, which makes LoadData choose request
        /// type 2 for the request-list query. The request-list instance keeps it false.
        /// </summary>
        bool isPoaMarginPledgeRequest = false;
        /// <summary>
        /// Empty in the main instance; the request-list instance sets it to the form constant, and
        /// LoadData forwards it to the service.
        /// </summary>
        string _SourceFormName = string.Empty;

        /// <summary>
        /// Client search window, created anew on each open by HitPOAClienet and used by its event
        /// handlers.
        /// </summary>
        LDSearchWindow frmSearchClient = null;
        #endregion

        #region "Constructor"

        /// <summary>
        /// Main entry point. It wires the CRUD buttons, starts the pledgee/date load, registers
        /// shortcut help and then builds the companion request-list tab through createtab.
        /// </summary>
        public PoaMarginPledgeRequest()
        {
            InitializeComponent();
            IntializeCRUD();
            // These three columns start hidden but stay listed in the column chooser, so a user
            // can bring them back.
            colBeneAcct.ShowInColumnChooser = true;
            colDPID.ShowInColumnChooser = true;
            colExc.ShowInColumnChooser = true;
            colBeneAcct.Visible = false;
            colDPID.Visible = false;
            colExc.Visible = false;
            // Upload stays disabled until a holdings query returns rows (see
            // loData_getPoatoMarginPledgeCompleted).
            ucCrudOperations.SetEnable(ButtonType.Upload, false);
            Load();
            SetShortcutKeys();
            // createtab constructs the bool overload, which never calls createtab itself, so
            // building tabs cannot recurse.
            createtab();
            dtpAuctionDate.IsReadOnly = true;
        }

        /// <summary>
        /// Builds the request-list instance. It calls no Load, IntializeCRUD or createtab, so it
        /// has no CRUD wiring and never queries by itself; its grdAllRequests is filled by the main
        /// instance. The parameter, not the field, chooses the layout: the field is forced to
        /// false.
        /// </summary>
        public PoaMarginPledgeRequest(bool isPoaMarginPledgeRequest)
        {
            _searchCondition = string.Empty;
            _SearchType = string.Empty;
            _Type = string.Empty;
            lstlstCont = new List<ListContainer>();
            _lst = new List<ListContainer>();
            lstresult = new List<getClientlisttable>();
            lstresultUds = new List<GetCashCompanySearch>();
            Pledgeelist = new List<PledgeeDetails>();
            objResultList = new ObservableCollection<PoaMarginPledgeRequestSC>();
            objPoaMarginPledgeRequestForm = null;
            objClientPANForm = null;
            objQueryDataProxy = null;
            objMasterServiceProxy = null;
            objDayToDayProxy = null;
            lstModClient = new List<Model.ModClient>();
            frmSearch = new LDSearchWindow();
            mSearchBox = new SearchBox();
            _date = DateTime.Today;
            _clientCode = string.Empty;
            _scripName = string.Empty;
            _auctionDate = DateTime.Today;
            _textPledgee = string.Empty;
            _selectedPledgeeCode = string.Empty;
            _requestType = 0;
            _PANNumber = string.Empty;
            _branchPANRefNo = string.Empty;
            this.isPoaMarginPledgeRequest = false;
            _SourceFormName = string.Empty;
            frmSearchClient = null;
            InitializeComponent();
            TabHeader = CommonUIConstants.PoaMarginPledgeRequest;
            // True hides the client-entry and editing groups, shows only the request-list group
            // and sets up its grid columns.
            if (isPoaMarginPledgeRequest)
            {
                _SourceFormName = CommonUIConstants.PoaMarginPledgeRequest;
                groupClientInformation.Visibility = Visibility.Collapsed;
                grpRequestList.Visibility = Visibility.Collapsed;
                grpLoadRequest.Visibility = Visibility.Visible;
                LoadRequest();
            }
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Typed view over the layout's DataContext; the cast throws if some other object was bound
        /// there.
        /// </summary>
        public PoaMarginPledgeRequestSC PoaMarginPledgeRequestContext
        {
            get { return (PoaMarginPledgeRequestSC)layoutControl.DataContext; }
            set
            {
                layoutControl.DataContext = value;
            }
        }

        /// <summary>
        /// In Edit state focus goes to the editable grid view; otherwise it goes to the client
        /// lookup for starting a new query.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                if (ucCrudOperations != null && ucCrudOperations.CurrFormState == FormStates.Edit)
                    return dgvPOARequest;
                else
                    return leClient;
            }
        }

        #endregion

        #region "Control Events"

        /// <summary>
        /// Fetches pledgees and the auction date asynchronously; loData_GetPledgeeDetailsCompleted
        /// fills the lookup and the date picker. The auction date may not be set earlier than
        /// today.
        /// </summary>
        private void Load()
        {
            dtpAuctionDate.MinValue = DateTime.Today;
            IsLoading = true;
            objDayToDayProxy = ServiceUtility.DayToDayProxy;
            objDayToDayProxy.GetPledgeeDetailsCompleted += new EventHandler<GetPledgeeDetailsCompletedEventArgs>(loData_GetPledgeeDetailsCompleted);
            // The handler is attached before the call, so the reply cannot arrive before it is
            // subscribed.
            objDayToDayProxy.GetPledgeeDetailsAsync("");
            dtpDate.EditValue = DateTime.Today;

        }

        private bool ShowInfo()
        {
            ShowShortcutKeyInfo = true;
            return true;
        }

        private void SetShortcutKeys()
        {
            List<tbllds> lstShortcutKeys = new List<tbllds>();
            lstShortcutKeys.Add(new tbllds { STr1 = CommonUIConstants.PoaShortcutKey1, STr2 = CommonUIConstants.PoaShortcutName1, STr3 = CommonUIConstants.PoaShortcutDesc1 });
            lstShortcutKeys.Add(new tbllds { STr1 = CommonUIConstants.PoaShortcutKey2, STr2 = CommonUIConstants.PoaShortcutName2, STr3 = CommonUIConstants.PoaShortcutDesc2, STr4 = "" });
            lstShortcutKeys.Add(new tbllds { STr1 = CommonUIConstants.PoaShortcutKey3, STr2 = CommonUIConstants.PoaShortcutName3, STr3 = CommonUIConstants.PoaShortcutDesc3 });
            lstShortcutKeys.Add(new tbllds { STr1 = CommonUIConstants.Blank, STr2 = CommonUIConstants.PoaShortcutName4, STr3 = CommonUIConstants.PoaShortcutDesc4 });
            lstShortcutKeys.Add(new tbllds { STr1 = CommonUIConstants.PoaShortcutKey5, STr2 = CommonUIConstants.PoaShortcutName5, STr3 = CommonUIConstants.PoaShortcutDesc5 });
            ShortcutKeyInfo.FillGrid(lstShortcutKeys, true);
        }

        /// <summary>
        /// Empties the lists, unbinds and clears the grids, and then nulls the controls. Other
        /// handlers dereference these fields without null checks, so the instance must not receive
        /// further events after this runs. Each grid is cleared before its reference is nulled,
        /// because clearing needs a live reference.
        /// </summary>
        public void Dispose()
        {
            //Dispose data
            if (Pledgeelist != null)
                Pledgeelist.Clear();
            Pledgeelist = null;
            if (objResultList != null)
                objResultList.Clear();
            objResultList = null;
            if (grdData != null)
            {
                grdData.DataContext = null;
                grdData.TotalSummary.Clear();
                grdData.GroupSummary.Clear();
                grdData.ItemsSource = null;
                grdData.Columns.Clear();
            }
            dgvPOARequest = null;
            grdData = null;
            if (grdAllRequests != null)
            {
                grdAllRequests.DataContext = null;
                grdAllRequests.TotalSummary.Clear();
                grdAllRequests.GroupSummary.Clear();
                grdAllRequests.ItemsSource = null;
                grdAllRequests.Columns.Clear();
            }
            tblAllRequests = null;
            grdAllRequests = null;

            if (lePledgee != null)
            {
                if (lePledgee.GetGridControl() != null)
                {
                    lePledgee.ItemsSource = null;
                    lePledgee.PopupContentTemplate = null;
                    lePledgee.GetGridControl().Columns.Clear();
                }
            }
            lePledgee = null;
            groupClientInformation.Children.Clear();
            groupClientInformation.Header = null; //Free memory
            groupClientInformation = null;//Free memory
            grpRequestList.Children.Clear();
            grpRequestList.Header = null; //Free memory
            grpRequestList = null;//Free memory    
            grpLoadRequest.Children.Clear();
            grpLoadRequest.Header = null; //Free memory
            grpLoadRequest = null;//Free memory
            _selectedPledgeeCode = string.Empty;
            _textPledgee = string.Empty;
            dtpAuctionDate = null;//Free memory
            dtpDate = null;//Free memory
            memoEdit.Text = null;
            memoEdit.Mask = null;
            memoEdit.EditValue = null;
            memoEdit = null;//Free memory
            textEdit.Text = null;
            textEdit.Mask = null;
            textEdit.EditValue = null;
            textEdit = null;
        }

        #endregion

        #region "CRUD & BackStage Related"

        /// <summary>
        /// Maps the shared CRUD toolbar to this form: Save runs Upload, Refresh reloads, Edit
        /// unlocks quantity entry, Cancel resets, and Info shows the shortcut list.
        /// </summary>
        public void IntializeCRUD()
        {
            ucCrudOperations.RefreshFunc = new Func<bool>(RefreshForm);
            ucCrudOperations.SaveFunc = new Func<bool>(Upload);
            ucCrudOperations.EditFunc = new Func<bool>(EditForm);
            ucCrudOperations.CancelFunc = new Func<bool>(CancelForm);
            ucCrudOperations.InfoFunc = new Func<bool>(ShowInfo);
        }

        public string GetTitle()
        {
            return CommonUIConstants.TabItemNew;
        }

        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        public Operations GetCRUDControl()
        {
            return null;
        }

        public object GetExcelParameters()
        {
            return null;
        }

        /// <summary>
        /// Sends only rows with a positive entered quantity. It serializes and compresses them,
        /// uploads them as a temporary file, and the chained handlers then pass the file name to
        /// the update service. It returns true even when nothing is sent, and false only when an
        /// exception is thrown.
        /// </summary>
        private bool Upload()
        {

            try
            {
                bool isValid = false;
                if (grdData.ItemsSource != null)
                {
                    objResultList = null;
                    // Reads the grid's current source rather than relying on objResultList, which
                    // the request-list reply may have replaced.
                    objResultList = grdData.ItemsSource as ObservableCollection<PoaMarginPledgeRequestSC>;
                    List<PoaMarginPledgeRequestSC> lstRequests = new List<PoaMarginPledgeRequestSC>();
                    if (objResultList != null && objResultList.Count > 0)
                    {
                        // Rows left at 0 are treated as not requested. Example: quantities 0, 50
                        // and 0 give a one-row list.
                        lstRequests = objResultList.Where(itm => itm.NENTEREDQUANTITY > 0).ToList();
                    }

                    // On an empty list the message is shown, the loop below does not run, isValid
                    // stays false and no upload starts.
                    if (lstRequests == null || lstRequests.Count == 0)
                    {
                        MyMessageBox msgBox = MyMessageHelper.ShowMessage("Please enter atleast one record in the list", "POA/Margin Pledge Details", grdData);
                    }

                    // isValid ends as the result for the last row checked, and every row here is
                    // already greater than 0.
                    foreach (PoaMarginPledgeRequestSC poaMarginPledgeRequestSC in lstRequests)
                    {
                        if (poaMarginPledgeRequestSC.NENTEREDQUANTITY < 0)
                        {
                            MyMessageBox msgBox = MyMessageHelper.ShowMessage("Enter Quantity not be less than 0", "Attention", grdData);
                            isValid = false;
                        }
                        else
                        {
                            isValid = true;
                        }
                    }

                    if (isValid)
                    {

                        IsLoading = true;

                        // Serialization and compression produce the bytes that Uploader writes
                        // under DocName.
                        byte[] MyData = Serialization.Client.Serialize(lstRequests);
                        byte[] compressedBytes = DeCompressor.GetCompressedByteArray(MyData);
                        // A new GUID per save gives each upload a distinct temporary file name
                        // with the .Ini extension.
                        string DocName = "Temp\\" + Guid.NewGuid().ToString() + ".Ini";
                        
                        objUploader = new Uploader(DocName, compressedBytes);
                        objUploader.StartUpload();
                        // The completion handler detaches itself and starts the
                        // UpdatePoatoMarginPledge call with the uploaded item's name.
                        objUploader.FileUploadCompleted += new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
                    }
                }
                return true;
            }


            catch (Exception ex)
            {
                MyMessageHelper.ShowMessage(ex.Message);
                return (false);
            }
        }
        /// <summary>
        /// Clears the grid to an empty collection, resets both dates to now, disables Upload,
        /// re-enables Edit and unlocks the filter inputs and the pledgee lookup.
        /// </summary>
        private bool CancelForm()
        {
            SetInitialData();
            return true;
        }
        /// <summary>
        /// Enables the grid and quantity editing and unlocks the filters; the Edit button is
        /// disabled until Cancel enables it again.
        /// </summary>
        private bool EditForm()
        {
            dgvPOARequest.IsEnabled = true;
            colQuantity.AllowEditing = DefaultBoolean.True;
            SetInputReadOnly(false);
            ucCrudOperations.SetEnable(ButtonType.Edit, false);
            return (true);
        }
        /// <summary>
        /// Clears both grids and reruns the holdings query with the client context from the last
        /// PAN confirmation. It uses objPoaMarginPledgeRequestForm, so it works only in the main
        /// instance, where createtab set that field.
        /// </summary>
        private bool RefreshForm()
        {
            colQuantity.AllowEditing = DefaultBoolean.False;
            grdData.ItemsSource = null;
            objPoaMarginPledgeRequestForm.grdAllRequests.ItemsSource = null;
            LoadData(CommonUIConstants.LoadAction, _branchPANRefNo, _PANNumber);
            return (true);
        }
        /// <summary>
        /// Validates the filters and then issues getPoatoMarginPledge. The action argument comes
        /// back as the reply's UserState and decides which grid the reply fills. Every failed check
        /// clears IsLoading and moves focus to the faulty field.
        /// </summary>
        private void LoadData(string action, string RequestDoneBy, string RequestFilePath)
        {
            IsLoading = true;
            dtpAuctionDate.IsReadOnly = true;
            // _date is read from dtpAuctionDate here, and _auctionDate is read from dtpDate below;
            // the service receives them in that order.
            _date = dtpAuctionDate.DateTime;
            if (string.IsNullOrWhiteSpace(leScrip.Text))
                _scripName = "";
            else
                _scripName = leScrip.Text;
            if (string.IsNullOrWhiteSpace(leClient.Text))
                _clientCode = "";
            else
                _clientCode = leClient.Text;
            // A pledgee is required because its CDPCODE and CDPID are sent below. The SelectedItem
            // casts further down depend on this check.
            if (string.IsNullOrWhiteSpace(lePledgee.Text))
            {
                IsLoading = false;
                MyMessageBox msgBox = MyMessageHelper.ShowMessage("Please select a Pledgee");
                bool bln = lePledgee.Focus();
            }
            else if (dtpAuctionDate.DateTime > Convert.ToDateTime(CurrentCompany.GlobalEnddate))
            {
                // Both dates must fall on or before the company's global end date. Example: if the
                // end date is 31 March and the auction date is 1 April, the query stops here.
                IsLoading = false;
                MyMessageBox msgBox = MyMessageHelper.ShowMessage("Select Auction date is mismatched with Financial year date.\n Please select Financial Year and date properly!", "Financial Year", dtpAuctionDate);
                bool bln = dtpAuctionDate.Focus();

            }
            else if (dtpDate.DateTime > Convert.ToDateTime(CurrentCompany.GlobalEnddate))
            {
                IsLoading = false;
                MyMessageBox msgBox = MyMessageHelper.ShowMessage("Date is mismatched with Financial year date.\n Please select Financial Year and date properly!", "Financial Year", dtpDate);
                dtpDate.Focus();
            }
            else
            {
                // Blank scrip or client text is sent as an empty string.
                _auctionDate = dtpDate.DateTime;
                _textPledgee = (lePledgee.SelectedItem as PledgeeDetails).CDPCODE;
                _selectedPledgeeCode = (lePledgee.SelectedItem as PledgeeDetails).CDPID;
                // Example: in the main instance, with createtab done, RequestListAction gives 2
                // and LoadAction gives 1.
                if (isPoaMarginPledgeRequest && action == CommonUIConstants.RequestListAction)
                    _requestType = 2;
                else
                    _requestType = 1;
                objDayToDayProxy = ServiceUtility.DayToDayProxy;
                objDayToDayProxy.getPoatoMarginPledgeCompleted += new EventHandler<getPoatoMarginPledgeCompletedEventArgs>(loData_getPoatoMarginPledgeCompleted);
                // The handler is removed on completion, so each LoadData call receives exactly one
                // reply.
                objDayToDayProxy.getPoatoMarginPledgeAsync(_date, _scripName, _clientCode, _auctionDate, _textPledgee, _selectedPledgeeCode, _requestType, _SourceFormName, RequestDoneBy, RequestFilePath, action);
            }
        }

        /// <summary>
        /// Locks or unlocks the four query filters together. The auction date is handled separately
        /// by its callers.
        /// </summary>
        private void SetInputReadOnly(bool isReadOnly)
        {
            dtpDate.IsReadOnly = isReadOnly;
            lePledgee.IsReadOnly = isReadOnly;
            leScrip.IsReadOnly = isReadOnly;
            leClient.IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Prepares the tab strip and adds the request-list instance as a tab. It then selects the
        /// first tab, so the entry form stays in front.
        /// </summary>
        public void createtab()
        {
            if (TabControl != null && TabControl.Items.Count > 1)
            {
                int itemCount = TabControl.Items.Count;
                // Walks backwards so RemoveAt never shifts an index that has not been checked yet;
                // index 0 is never removed.
                for (int i = itemCount - 1; i > 0; i--)
                {
                    DXTabItem item = TabControl.Items[i] as DXTabItem;
                    if (Convert.ToString(item) != CommonUIConstants.TabItemNew)
                        TabControl.Items.RemoveAt(i);
                }
            }
            // Must be set before the request-list instance is built and before any LoadData,
            // because it decides request type 2 for the list query.
            isPoaMarginPledgeRequest = true;
            objPoaMarginPledgeRequestForm = new PoaMarginPledgeRequest(isPoaMarginPledgeRequest);
            base.AddTabItem(objPoaMarginPledgeRequestForm, CommonUIConstants.PoaMarginPledgeRequest);
            objPoaMarginPledgeRequestForm.TabHeader = CommonUIConstants.PoaMarginPledgeRequest;
            // Queued on the dispatcher, so the selection runs after the current work, including
            // adding the tab.
            Dispatcher.BeginInvoke(new Action(() => SelectedTabIndex = 0));
        }

        /// <summary>
        /// Sets up grdAllRequests' columns and search pattern from the request-list constants. The
        /// SearchBox is needed only while Generate runs.
        /// </summary>
        private void LoadRequest()
        {
            string strSeachColumnName = CommonUIConstants.PoaRequestSearchColumns;
            string strSearchPattern = CommonUIConstants.PoaRequestSearchPattern;
            string strValueColumnName = CommonUIConstants.PoaRequestValueColumn;
            string strDisplayName = CommonUIConstants.PoaRequestDisplayName;
            string strSearchName = CommonUIConstants.PoaRequestSearchName;
            string strKeyColumnName = CommonUIConstants.PoaRequestKeyColumn;
            using (SearchBox requestSearchBox = new SearchBox())
            {
                requestSearchBox.Generate(strSeachColumnName, strSearchPattern, strSearchName, strValueColumnName, strDisplayName, strKeyColumnName, grdAllRequests, "");
            }
        }

        /// <summary>
        /// Used by Cancel; it returns the form to an empty, editable state without calling the
        /// service.
        /// </summary>
        private void SetInitialData()
        {
            dtpAuctionDate.DateTime = DateTime.Now;
            dtpDate.DateTime = DateTime.Now;
            objResultList = new ObservableCollection<PoaMarginPledgeRequestSC>();
            grdData.ItemsSource = objResultList;
            ucCrudOperations.SetEnable(ButtonType.Upload, false);
            ucCrudOperations.SetEnable(ButtonType.Edit, true);
            SetInputReadOnly(false);
            lePledgee.IsEnabled = true;
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Handles the pledgee/date reply. Container 0 holds pledgee rows and container 1 holds a
        /// row whose dtdtrans carries the auction date. Failures are logged only, and the lookup
        /// keeps its previous contents.
        /// </summary>
        private void loData_GetPledgeeDetailsCompleted(object sender, GetPledgeeDetailsCompletedEventArgs e)
        {
            objDayToDayProxy.GetPledgeeDetailsCompleted -= new EventHandler<GetPledgeeDetailsCompletedEventArgs>(loData_GetPledgeeDetailsCompleted);
            IsLoading = false;
            try
            {
                List<PledgeeDetails> PledgeeSearch = new List<PledgeeDetails>();
                List<PledgeeDetails> DateSearch = new List<PledgeeDetails>();

                lstlstCont = new List<ListContainer>();

                if (DeCompressor.ErrorHandle(e.Error) && DeCompressor.GetDecompressedResult<List<ListContainer>>(e.Result, e.Error, out lstlstCont))
                {
                    PledgeeSearch = DeCompressor.GetDecompressedResult<List<PledgeeDetails>>(lstlstCont[0].ListItem);
                    // Only pledgees matching one of the two fixed CDPID/CDPCODE pairs are offered,
                    // and the first match is preselected. If neither pair is present the list is
                    // empty.
                    lePledgee.ItemsSource = PledgeeSearch.Where(GZ => (GZ.CDPID == "IN300239" && GZ.CDPCODE == "112") || (GZ.CDPID == "IN303028" && GZ.CDPCODE == "01")).ToList();
                    lePledgee.SelectedIndex = 0;

                    DateSearch = DeCompressor.GetDecompressedResult<List<PledgeeDetails>>(lstlstCont[1].ListItem);
                    // The date string must be exactly MM/dd/yyyy, for example 03/15/2024; any
                    // other shape throws and is logged by the catch.
                    dtpAuctionDate.EditValue = DateTime.ParseExact(DateSearch[0].dtdtrans, "MM/dd/yyyy", new System.Globalization.CultureInfo("en-US"));
                    dtpAuctionDate.IsReadOnly = true;
                }

            }


            catch (Exception ex)
            {
                IsLoading = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Handles both holdings and request-list replies. UserState tells them apart: a LoadAction
        /// reply fills grdData and then starts the request-list query, and any other reply fills
        /// the companion tab's grid.
        /// </summary>
        private void loData_getPoatoMarginPledgeCompleted(object sender, getPoatoMarginPledgeCompletedEventArgs e)
        {
            objDayToDayProxy.getPoatoMarginPledgeCompleted -= new EventHandler<getPoatoMarginPledgeCompletedEventArgs>(loData_getPoatoMarginPledgeCompleted);
            IsLoading = false;

            List<ListContainer> lstlstCont = null;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.GetDecompressedResult<List<ListContainer>>(e.Result, out lstlstCont, (Convert.ToString(e.UserState) == CommonUIConstants.LoadAction)))
            {
                // This is the action string LoadData passed, which also decided the bool given to
                // the decompressor above.
                string _parameterValue = e.UserState.ToString();
                if (_parameterValue == CommonUIConstants.LoadAction)
                {

                    // A holdings reply with rows enables Upload. Any rows at all lock the pledgee
                    // choice, so the uploaded quantities stay tied to the pledgee they were
                    // queried for.
                    if (lstlstCont[0] != null)
                    {
                        grdData.ItemsSource = objResultList = DeCompressor.GetDecompressedResult<List<PoaMarginPledgeRequestSC>>(lstlstCont[0].ListItem).ToObservableCollection();
                        ucCrudOperations.SetEnable(ButtonType.Upload, true);
                        if (objResultList.Count > 0) lePledgee.IsEnabled = false;
                    }
                    else
                    {
                        grdData.ItemsSource = null;
                    }
                    // The second query runs only after the first reply, so the two calls never
                    // overlap on the proxy handler.
                    LoadData(CommonUIConstants.RequestListAction, _branchPANRefNo, _PANNumber);
                }
                else
                {
                    // The request list is read from container 1, and this assignment also replaces
                    // objResultList.
                    if (lstlstCont[1] != null)
                    {
                        objPoaMarginPledgeRequestForm.grdAllRequests.ItemsSource = objResultList = DeCompressor.GetDecompressedResult<List<PoaMarginPledgeRequestSC>>(lstlstCont[1].ListItem).ToObservableCollection();
                    }
                    else
                    {
                        objPoaMarginPledgeRequestForm.grdAllRequests.ItemsSource = null;
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the file is stored: it reads the pledgee codes, trimmed, again from the lookup
        /// and asks the service to process the uploaded file for the auction date.
        /// </summary>
        private void objUploader_FileUploadCompleted(object sender, UploadItemEventArgs e)
        {
            objUploader.FileUploadCompleted -= new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
            _textPledgee = Convert.ToString((lePledgee.SelectedItem as PledgeeDetails).CDPCODE).Trim();
            _selectedPledgeeCode = Convert.ToString((lePledgee.SelectedItem as PledgeeDetails).CDPID).Trim();
            string strMachineName = CurrentUser.LocalMachIp;
            string strYear = "2021";
            objDayToDayProxy = ServiceUtility.DayToDayProxy;
            IsLoading = true;
            objDayToDayProxy.UpdatePoatoMarginPledgeCompleted += new EventHandler<UpdatePoatoMarginPledgeCompletedEventArgs>(objDayToDayProxy_UpdatePoatoMarginPledgeCompleted);

            // The uploaded item's Name is the key the service uses to find the serialized request
            // file.
            objDayToDayProxy.UpdatePoatoMarginPledgeAsync(_textPledgee, _selectedPledgeeCode, e.ItemInfo.Name, strMachineName, strYear, dtpAuctionDate.DateTime);
        }


        /// <summary>
        /// Success is shown only when the result text equals UploadSuccess, which also unlocks the
        /// pledgee. The remaining lines run on every reply: Save is re-enabled, the filters are
        /// locked and the auction date becomes editable.
        /// </summary>
        private void objDayToDayProxy_UpdatePoatoMarginPledgeCompleted(object sender, UpdatePoatoMarginPledgeCompletedEventArgs e)
        {
            objDayToDayProxy.UpdatePoatoMarginPledgeCompleted -= new EventHandler<UpdatePoatoMarginPledgeCompletedEventArgs>(objDayToDayProxy_UpdatePoatoMarginPledgeCompleted);
            IsLoading = false;

            if (DeCompressor.ErrorHandle(e.Error) && e.Result != null && e.Result.ToString() == CommonUIConstants.UploadSuccess)
            {
                lePledgee.IsEnabled = true;
                MyMessageBox msgBox = MyMessageHelper.ShowMessage("Request Raised Successfully. File Sent to Logic for Processing.", "Attention", grdData);
            }
            ucCrudOperations.SetEnable(ButtonType.Save, true);
            SetInputReadOnly(true);
            dtpAuctionDate.IsReadOnly = false;

        }

        private void ClientCodeLoad_Click(object sender, RoutedEventArgs e)
        {
            HitPOAClienet();
        }
        /// <summary>
        /// Opens the client picker each time. Its radio buttons trigger the client query, and
        /// SearchDone copies the chosen codes into leClient.
        /// </summary>
        private void HitPOAClienet()
        {
            frmSearchClient = new LDSearchWindow();
            frmSearchClient.RadioButtonChecked += new EventHandler(frmSearch_RadioButtonChecked);
            frmSearchClient.SearchDone += new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            frmSearchClient.Closed += new EventHandler(frmSearch_Closed);

            ClientColumnGenerator();

            frmSearchClient.Show();
            frmSearchClient.molSelectedItems = new Dictionary<string, object>();
        }
        /// <summary>
        /// The clicked radio button's caption is the search type; Blank and All start no query.
        /// </summary>
        private void frmSearch_RadioButtonChecked(object sender, EventArgs e)
        {
            objQueryDataProxy = ServiceUtility.QueryDataProxy;
            string searchType = ((System.Windows.Controls.ContentControl)sender).Content.ToString();
            if (searchType != CommonUIConstants.Blank && searchType != CommonUIConstants.RadioButtonAll)
            {
                frmSearchClient.GridControl.ShowLoadingPanel = true;
                objQueryDataProxy.getClientlisttableCompleted += new EventHandler<getClientlisttableCompletedEventArgs>(mclient2_getClientlisttableCompleted);
                objQueryDataProxy.getClientlisttableAsync(17, searchType, CommonUIConstants.getpoalist);
            }
        }
        /// <summary>
        /// Fills the picker with the reply sorted by FIBSACCT. An empty list shows NoRecord and
        /// clears the picker.
        /// </summary>
        private void mclient2_getClientlisttableCompleted(object sender, getClientlisttableCompletedEventArgs e)
        {
            IsLoading = false;
            objQueryDataProxy.getClientlisttableCompleted -= new EventHandler<getClientlisttableCompletedEventArgs>(mclient2_getClientlisttableCompleted);
            List<ClientEntity> lstclient = new List<ClientEntity>();
            frmSearchClient.GridControl.ShowLoadingPanel = false;
            if (DeCompressor.ErrorHandle(e.Error) && DeCompressor.GetDecompressedResult<List<ClientEntity>>(e.Result, out lstclient, true))
            {
                if (lstclient != null)
                {
                    if (Convert.ToString(e.UserState) == CommonUIConstants.getpoalist)
                    {
                        if (lstclient != null && lstclient.Count == 0)
                        {
                            MyMessageHelper.ShowMessage(CommonUIConstants.NoRecord);
                            frmSearchClient.ItemsSource = null;
                            return;
                        }

                        frmSearchClient.ItemsSource = lstclient.OrderBy(GZ => GZ.FIBSACCT);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a comma-separated code list from all selected rows, without a trailing comma.
        /// Example: codes C1 and C2 give "C1,C2,", trimmed to "C1,C2".
        /// </summary>
        private void frmSearch_SearchDone(bool blnClientSelected)
        {
            try
            {
                if (blnClientSelected)
                {
                    IList<ClientEntity> models = new List<ClientEntity>();
                    string ClientCode = "";
                    // molSelectedItems maps a key to a list of selected objects, and every list is
                    // flattened into models.
                    for (short cnt = 0; cnt < frmSearchClient.molSelectedItems.Count; cnt++)
                    {
                        foreach (var itm in frmSearchClient.molSelectedItems.ElementAt(cnt).Value as IList<Object>)
                            models.Add(itm as ClientEntity);
                    }

                    foreach (ClientEntity search in models)
                    {
                        if (search.NSelect)
                        {
                            ClientCode = ClientCode + search.OOWNCODE + ",";
                        }
                        else
                        {
                            // An unselected row blanks the text; the assignment below still sets
                            // it when at least one row is selected.
                            leClient.Text = "";
                        }
                    }

                    if (ClientCode.Length > 0) leClient.Text = ClientCode.Substring(0, ClientCode.Length - 1);
                    frmSearchClient.Hide();
                    blnClientSelected = false;
                    frmSearchClient.DataContext = null;
                    frmSearchClient.RadioButtonChecked -= new EventHandler(frmSearch_RadioButtonChecked);
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs when the client picker closes and detaches its handlers from that window instance.
        /// </summary>
        private void frmSearch_Closed(object sender, EventArgs e)
        {
            frmSearchClient.RadioButtonChecked -= new EventHandler(frmSearch_RadioButtonChecked);
            frmSearchClient.SearchDone += new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            frmSearchClient.Closed -= new EventHandler(frmSearch_Closed);
        }
        /// <summary>
        /// Defines the client picker's columns, search pattern and key column from client-code
        /// constants and generates them on its grid.
        /// </summary>
        private void ClientColumnGenerator()
        {
            string strSeachColumnName = string.Empty;
            string strSearchPattern = string.Empty;
            string strDisplayName = string.Empty;
            string strValueColumnName = string.Empty;
            string strSearchName = string.Empty;
            string strKeyColumnName = string.Empty;
            SearchBox clientSearchBox = new SearchBox();

            frmSearchClient.Columns.Clear();
            frmSearchClient.Title = CommonUIConstants.PtyCodeSearchTitle;

            strSeachColumnName = CommonUIConstants.CMCLTCODE;
            strSearchPattern = CommonUIConstants.CashMarginPosition_ClientSearchPattern;
            strValueColumnName = CommonUIConstants.PMCLTCODE;
            strDisplayName = CommonUIConstants.PtyCodeSearchDisplay;
            strSearchName = CommonUIConstants.Terminal;
            strKeyColumnName = CommonUIConstants.PMBRANCHCODE;

            clientSearchBox.Generate(strSeachColumnName, strSearchPattern, strSearchName, strValueColumnName, strDisplayName, strKeyColumnName, frmSearchClient.GridControl, "");
        }

        private void btnUDS_Click(object sender, RoutedEventArgs e)
        {
            ShowScripSearch();
        }

        /// <summary>
        /// Opens the scrip picker as a modal dialog. Radio choices query the cash company master,
        /// and SearchDone writes the chosen company codes into leScrip.
        /// </summary>
        private void ShowScripSearch()
        {
            frmSearch = new LDSearchWindow();
            ScripColumnGenerator();
            frmSearch.ItemsSource = null;
            frmSearch.Title = CommonUIConstants.UdsSearchTitle;
            frmSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(frmScripSearch_SearchDone);
            frmSearch.Closed += new EventHandler(UdsSearch_Closed);
            frmSearch.RadioButtonChecked += new EventHandler(mSearchBox_RadioButtonChecked);
            frmSearch.ShowDialog();
            frmSearch.molSelectedItems = new Dictionary<string, object>();
        }

        /// <summary>
        /// Turns the chosen radio option into a search condition: Name sends an empty condition,
        /// StartWith sends a fixed condition, and any other caption is wrapped between the
        /// condition prefix and end constants.
        /// </summary>
        private void mSearchBox_RadioButtonChecked(object sender, EventArgs e)
        {
            objMasterServiceProxy = ServiceUtility.MasterServiceProxy;
            _searchCondition = string.Empty;
            frmSearch.RadioButtonChecked += new EventHandler(mSearchBox_RadioButtonChecked);
            _SearchType = ((System.Windows.Controls.ContentControl)sender).Content.ToString();
            if (_SearchType != CommonUIConstants.Blank && _SearchType != CommonUIConstants.RadioButtonAll)
            {
                // Example: a caption X becomes UdsSearchCondition + "X" + SearchConditionEnd.
                if (_SearchType == CommonUIConstants.RadioButtonName)
                    _searchCondition = "";
                else if (_SearchType == CommonUIConstants.RadioButtonStartWith)
                    _searchCondition = CommonUIConstants.UdsStartWithCondition;
                else
                    _searchCondition = CommonUIConstants.UdsSearchCondition + _SearchType + CommonUIConstants.SearchConditionEnd;
                frmSearch.GridControl.ShowLoadingPanel = true;
                objDayToDayProxy.SearchCashCompanyMasterCompleted += new EventHandler<SearchCashCompanyMasterCompletedEventArgs>(loData_SearchCashCompanyMasterCompleted);
                objDayToDayProxy.SearchCashCompanyMasterAsync("", _searchCondition, CommonUIConstants.UdsSearch);
                frmSearch.RadioButtonChecked -= new EventHandler(mSearchBox_RadioButtonChecked);
            }
        }

        /// <summary>
        /// Lists matching scrips sorted by COMPANYNAME, or shows NoScripFound. The loading panel is
        /// cleared on every reply, whatever the result.
        /// </summary>
        private void loData_SearchCashCompanyMasterCompleted(object sender, SearchCashCompanyMasterCompletedEventArgs e)
        {
            objDayToDayProxy.SearchCashCompanyMasterCompleted -= new EventHandler<SearchCashCompanyMasterCompletedEventArgs>(loData_SearchCashCompanyMasterCompleted);
            if (DeCompressor.ErrorHandle(e.Error) && DeCompressor.GetDecompressedResult<List<ListContainer>>(e.Result, out lstlstCont, true))
            {
                lstresultUds = DeCompressor.GetDecompressedResult<List<GetCashCompanySearch>>(lstlstCont[0].ListItem);
                if (lstresultUds.Count > 0)
                {
                    frmSearch.ItemsSource = lstresultUds.OrderBy(GZ => GZ.COMPANYNAME);
                }
                else
                {
                    frmSearch.ItemsSource = null;
                    MyMessageBox msgBox = MyMessageHelper.ShowMessage(CommonUIConstants.NoScripFound);
                }
            }
            frmSearch.GridControl.ShowLoadingPanel = false;
        }

        /// <summary>
        /// Defines the scrip picker's columns and search settings on its grid; errors are logged
        /// only.
        /// </summary>
        public void ScripColumnGenerator()
        {
            try
            {
                frmSearch.Columns.Clear();
                frmSearch.Title = CommonUIConstants.ScripSearchTitle;
                string strSeachColumnName = CommonUIConstants.ScripSearchColumns;
                string strSearchPattern = CommonUIConstants.ScripSearchPattern;
                string strSearchName = CommonUIConstants.ScripSearchName;
                string strValueColumnName = CommonUIConstants.ScripValueColumn;
                string strDisplayName = CommonUIConstants.ScripDisplayName;
                string strKeyColumnName = CommonUIConstants.ScripKeyColumn;
                mSearchBox.Generate(strSeachColumnName, strSearchPattern, strSearchName, strValueColumnName, strDisplayName, strKeyColumnName, frmSearch.GridControl, "");
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same selection logic as the client picker, but it joins COMPANYCODE values into leScrip.
        /// </summary>
        private void frmScripSearch_SearchDone(bool blnScripSelected)
        {
            try
            {
                if (blnScripSelected)
                {
                    IList<GetCashCompanySearch> models = new List<GetCashCompanySearch>();
                    string ScripCode = "";
                    for (short cnt = 0; cnt < frmSearch.molSelectedItems.Count; cnt++)
                    {
                        foreach (var itm in frmSearch.molSelectedItems.ElementAt(cnt).Value as IList<Object>)
                            models.Add(itm as GetCashCompanySearch);
                    }

                    foreach (GetCashCompanySearch search in models)
                    {
                        if (search.NSelect)
                        {
                            ScripCode = ScripCode + search.COMPANYCODE + ",";
                        }
                        else
                        {
                            leScrip.Text = "";
                        }
                    }

                    if (ScripCode.Length > 0) leScrip.Text = ScripCode.Substring(0, ScripCode.Length - 1);
                    frmSearch.Hide();
                    blnScripSelected = false;
                    frmSearch.DataContext = null;
                    frmSearch.RadioButtonChecked -= new EventHandler(mSearchBox_RadioButtonChecked);
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Hides the scrip picker and detaches its radio and close handlers.
        /// </summary>
        private void UdsSearch_Closed(object sender, EventArgs e)
        {
            frmSearch.Hide();
            frmSearch.RadioButtonChecked -= new EventHandler(mSearchBox_RadioButtonChecked);
            frmSearch.Closed -= new EventHandler(UdsSearch_Closed);
        }

        private void Form_Keydown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Space on the client field opens the same picker as the button.
        /// </summary>
        private void ClientCodeLoad_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                HitPOAClienet();
            }
        }
        /// <summary>
        /// Validates an edited quantity against the row's NALLOWABLE and 0. Any failure resets the
        /// entry to 0; a valid entry recomputes the row's new value.
        /// </summary>
        private void dgvPOARequest_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Commits the edit first, so the row object holds the typed quantity before it is
            // read.
            bool wasCommit = dgvPOARequest.CommitEditing();
            int currRow = dgvPOARequest.FocusedRowHandle;
            PoaMarginPledgeRequestSC objPOA = grdData.CurrentItem as PoaMarginPledgeRequestSC;

            if (e.Column == colQuantity)
            {
                // Example: with NALLOWABLE 100, an entry of 150 is rejected and reset to 0, and
                // focus returns to the quantity column of the same row.
                if (Convert.ToDouble(e.Value) > objPOA.NALLOWABLE)
                {
                    MyMessageBox msgBox = MyMessageHelper.ShowMessage("Not enough stock is balance to raise the request. Please correct the quantity!", "Attention", grdData);
                    grdData.CurrentColumn = grdData.Columns["NENTEREDQUANTITY"];
                    dgvPOARequest.FocusedRowHandle = currRow;
                    objPOA.NENTEREDQUANTITY = 0;
                    return;
                }
                else if (Convert.ToDouble(e.Value) < 0)
                {
                    MyMessageBox msgBox = MyMessageHelper.ShowMessage("Please Enter Valid Quantity Vaue! ", "Attention", grdData);
                    grdData.CurrentColumn = grdData.Columns["NENTEREDQUANTITY"];
                    dgvPOARequest.FocusedRowHandle = currRow;
                    objPOA.NENTEREDQUANTITY = 0;
                    return;
                }
                else
                {

                    if (string.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
                        objPOA.NNEWENTEREDVALUE = 0.0;
                    // Value is quantity × valuation factor × market rate. Example: 100 × 0.5 × 200
                    // = 10000.
                    objPOA.NNEWENTEREDVALUE = Convert.ToDouble(objPOA.NENTEREDQUANTITY) * Convert.ToDouble(objPOA.NVALFACTOR) * Convert.ToDouble(objPOA.NMARKETRATE);
                    grdData.SetCellValue(dgvPOARequest.FocusedRowHandle, "NENTEREDQUANTITY", e.Value);
                    grdData.SetCellValue(dgvPOARequest.FocusedRowHandle, "NNEWENTEREDVALUE", objPOA.NNEWENTEREDVALUE);
                    grdData.RefreshData();
                    return;
                }

            }


        }
        /// <summary>
        /// Space opens the pledgee dropdown.
        /// </summary>
        private void lePledgee_Keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                ((LookUpEdit)sender).ShowPopup();
        }

        /// <summary>
        /// Runs only for lost-focus validation. A scrip filter hides the scrip code and name
        /// columns; a blank filter shows them and clears _scripName.
        /// </summary>
        private void leScrip_LostFocus(object sender, ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.LostFocus)
            {
                if (string.IsNullOrEmpty(leScrip.Text))
                {
                    colScripCode.Visible = true;
                    colScripName.Visible = true;
                    _scripName = "";
                }
                else
                {
                    colScripCode.Visible = false;
                    colScripName.Visible = false;
                    _scripName = leScrip.Text;
                }


            }
        }
        /// <summary>
        /// Same rule for the client filter: a client code hides the terminal and branch columns,
        /// and a blank filter shows them again.
        /// </summary>
        private void leClient_LostFocus(object sender, ValidationEventArgs e)
        {
            if (e.UpdateSource == DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.LostFocus)
            {
                if (string.IsNullOrEmpty(leClient.Text))
                {
                    colTerminalNo.Visible = true;
                    colBranchCode.Visible = true;
                    _clientCode = "";
                }
                else
                {
                    colTerminalNo.Visible = false;
                    _clientCode = leClient.Text;
                    colBranchCode.Visible = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Starts the client lookup chain: fetch the client's details, confirm, show the PAN
        /// dialog, and on OK run the holdings query.
        /// </summary>
        private void cboclientcode1_Click(object sender, MouseButtonEventArgs e)
        {
            ShowTimer = true;
            objMasterServiceProxy = ServiceUtility.MasterServiceProxy;


            objMasterServiceProxy.getIndiClientViewCompleted += new EventHandler<getIndiClientViewCompletedEventArgs>(mClient_getIndiClientViewCompleted);
            objMasterServiceProxy.getIndiClientViewAsync(leClient.Text);
        }

        /// <summary>
        /// Reacts only when a client row exists, the client field is filled and the PAN is
        /// non-blank. A service error returns early after the error is shown.
        /// </summary>
        private void mClient_getIndiClientViewCompleted(object sender, getIndiClientViewCompletedEventArgs e)
        {
            objMasterServiceProxy.getIndiClientViewCompleted -= new EventHandler<getIndiClientViewCompletedEventArgs>(mClient_getIndiClientViewCompleted);
            AppErrorWriter.WriteContent("Get PAN Details service completed at client=" + DateTime.Now.ToString("hh:mm:ss"));
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
                return;
            }
            ShowTimer = false;

            lstModClient = new List<Model.ModClient>();
            if (DeCompressor.GetDecompressedResult<List<ModClient>>(e.Result, e.Error, out lstModClient))
            {
                if (lstModClient.Count > 0)
                    AppErrorWriter.WriteContent("Pan details get returned for the client code  " + lstModClient[0].clientCode + " at " + DateTime.Now.ToString("hh:mm:ss"));
                if (lstModClient.Count > 0 && !string.IsNullOrWhiteSpace(leClient.Text))
                {
                    if (!string.IsNullOrWhiteSpace(lstModClient[0].PANNumber))
                    {
                        // In the BackOffice assembly only a notice appears and no query follows;
                        // elsewhere a confirmation opens the PAN dialog.
                        if (MySettings.CallingAssembly != CommonUIConstants.BackOffice)
                        {
                            // The Closed handler is attached before ShowConfirmation runs, so
                            // closing the box with CloseFlag true opens the PAN dialog modally.
                            MyMessageHelper.Closed += new EventHandler(delegate (object src1, EventArgs res)
                            {
                                if (MyMessageHelper.CloseFlag == true)
                                {
                                    MyDxWindow objChk = new MyDxWindow { WindowStartupLocation = WindowStartupLocation.CenterScreen, ResizeMode = ResizeMode.NoResize, SizeToContent = SizeToContent.WidthAndHeight, VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center, Title = CommonUIConstants.PoaMarginPledgeRequestSearch };
                                    objClientPANForm = new ClientPAN(lstModClient[0].PANNumber, objChk);
                                    objChk.Content = objClientPANForm;
                                    objChk._CurrActionControl = objClientPANForm.txtPanNo;
                                    objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                                    objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                                    bool? dgresult = objChk.ShowDialog();
                                }
                                else if (MyMessageHelper.CloseFlag == false)
                                {
                                    return;
                                }

                            });
                            MyMessageBox msgBox = MyMessageHelper.ShowConfirmation(string.Format(CommonUIConstants.DoYouWantTo, CommonUIConstants.Load));
                        }
                        else
                        {
                            MyMessageBox msgBox = MyMessageHelper.ShowConfirmation(CommonUIConstants.BackOffice + " system, click \"OK\" to continue!");
                        }
                    }
                }
            }
        }


        private void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// OK in the PAN dialog saves the first client's branch code and PAN for later refreshes
        /// and starts the holdings query.
        /// </summary>
        private void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            _branchPANRefNo = lstModClient[0].BranchCode;
            _PANNumber = lstModClient[0].PANNumber;
            LoadData(CommonUIConstants.LoadAction, this._branchPANRefNo, this._PANNumber);
        }
    }
}
