/*
 * Runs a fund payment request form: a grid lists stored requests for a date range, upload mode,
 * optional filter string and bank reference, and a detail panel is bound to a
 * PaymentRequestEntity. The tlsOpr toolbar drives add, edit, delete, save, cancel and info through
 * the delegates registered in IntializeCRUD. Each service call creates a proxy, subscribes to its
 * Completed event and starts the async call, and the handler unsubscribes and carries the chain
 * on. For add, edit and delete a client code first goes through LDClientDebarred, whose reply
 * gates VerifyRequestStatus. That step then loads the client's data with getPaymentRequest or, for
 * a delete, the pending request with LDUpdateQuery, and SetPaymentRequest saves the result. The
 * steps hand state to each other through fields such as _oldClient, _closeDropDown, _replyMessage
 * and the four status objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using AppControls;
using Model;
using FenraTo.DayToDayProxy;
using BriroRex;

namespace FenraTo.DayToDay
{
    /// <summary>
    /// Interaction logic for PaymentRequest.xaml
    /// </summary>
    /// 
    public partial class PaymentRequest : BaseControl, IBaseControl
    {
        #region MEMBERS
        /// <summary>
        /// Client rows from the master service, filled by either client lookup completion;
        /// Proxy_getClientViewCompleted counts the rows whose code equals _oldClient.
        /// </summary>
        List<ModClient> _clientView = null;
        /// <summary>
        /// Set true when PAN entry is demanded (PromptHelper) or the typed PAN does not match;
        /// while true, the search button skips the status check and VerifyRequestStatus takes its
        /// pending-request branch.
        /// </summary>
        bool _closeDropDown = false;
        /// <summary>
        /// Last client code sent to CheckClientStatus; the lost-focus handler compares against it
        /// so the same code is not checked twice, and add, edit, delete and cancel reset it to
        /// empty.
        /// </summary>
        string _oldClient = string.Empty;
        /// <summary>
        /// Text form of the toolbar state captured in add, edit, delete and cancel; the
        /// status-check handler compares it with "Add" and "Edit".
        /// </summary>
        string _currFormState = string.Empty;
        /// <summary>
        /// Day-to-day service proxy; each call replaces it with a new instance, so completion
        /// handlers and Dispose reach only the most recent one.
        /// </summary>
        DayToDayServiceClient _Proxy = null;
        /// <summary>
        /// Master service proxy used for the client lists.
        /// </summary>
        MasterProxy.MasterServiceClient _proxy = null;
        List<PayReqCliBank> _PayReqCliBanklist = new List<PayReqCliBank>();
        /// <summary>
        /// Items of the group-by-status filter combo, filled once by FormManager.
        /// </summary>
        List<ComboBoxData> ListBOXItems = new List<ComboBoxData>();
        /// <summary>
        /// Holds result[0] of the status check reply; its ClDetailActive and AcctgencStatus decide
        /// whether the client may continue.
        /// </summary>
        PayReqClientStatusCheck _status = new PayReqClientStatusCheck();
        /// <summary>
        /// Holds result[1] of the status check reply; a non-null DebarredUser18 blocks the request.
        /// </summary>
        PayReqClientStatusCheck _debarredstatus = new PayReqClientStatusCheck();
        /// <summary>
        /// Holds result[2] of the status check reply; its AccountdetailsPan is the PAN the typed
        /// value is compared with.
        /// </summary>
        PayReqClientStatusCheck _checkpanOld = new PayReqClientStatusCheck();
        /// <summary>
        /// Holds result[3] of the status check reply; its PayReqCSTATUS and PayReqENTRYDONEAT pick
        /// the branch in VerifyRequestStatus.
        /// </summary>
        PayReqClientStatusCheck _debarredOnly = new PayReqClientStatusCheck();
        /// <summary>
        /// Working copy built from the focused grid row by ClearDataGridData before it is bound to
        /// the panel.
        /// </summary>
        PaymentRequestEntity _PaymentRequestEntity = new PaymentRequestEntity();        
        /// <summary>
        /// Account row rebuilt by FillEditRequest so the account combo shows the request's current
        /// account while editing.
        /// </summary>
        PayClientBank _StoreClientAccount = new PayClientBank();
        /// <summary>
        /// Account last picked in the beneficiary account combo.
        /// </summary>
        PayClientBank selclientbank = null;
        /// <summary>
        /// Grid row read by Operations_DeleteClicked to check its Entrydoneat value.
        /// </summary>
        PayReqCliBank selPayReqCliBank = null;  // for Entrydonat allow check 
        /// <summary>
        /// Rows for the shortcut key help grid.
        /// </summary>
        List<tbllds> _lookup = new List<tbllds>();
        /// <summary>
        /// Firm number captured when the form is created; save refuses when the user's current firm
        /// no longer matches it.
        /// </summary>
        string _UserFirmName = BriroRex.User._Current.FirmNumber;
        /// <summary>
        /// Bank reference flag sent to LDGridData: 0 sends the typed reference, 1 sends an empty
        /// one.
        /// </summary>
        int _IndNonInd = 0;
        string _RefNo = string.Empty;
        /// <summary>
        /// ReplyMessage from the status check; when true, VerifyRequestStatus treats the client as
        /// already having a request and applies the processed or pending rules.
        /// </summary>
        bool _replyMessage;
        /// <summary>
        /// ClinetinSameBr from the status check; true skips the PAN prompt.
        /// </summary>
        bool _clientInSameBranch;

        /// <summary>
        /// Received amount of the last row copied by CopyPayReqEntity; FillEditRequest writes it
        /// back so an edit keeps the grid amount instead of the service's.
        /// </summary>
        double? _ReceivedAmt = 0;
        /// <summary>
        /// Passed by ref to VerifyRequestStatus, which sets it true when the request must not go
        /// on; txtClientPan_LostFocus reads it afterwards.
        /// </summary>
        bool _ClientPanIsinDB = false;
        #endregion

        #region FORM Load EVENT
        /// <summary>
        /// One search window reused for every client search; its handlers are attached again on
        /// each OpenClientSearch.
        /// </summary>
        LDSearchWindow SearchClient = new LDSearchWindow();
        //For SearchBox
        string _Colm1 = string.Empty;
        /// <summary>
        /// Field names of the client search grid columns, set in GenerateSearchColumns.
        /// </summary>
        string _Colm2 = string.Empty;
        string _Colm3 = string.Empty;
        string _Colm4 = string.Empty;
        string _Colm5 = string.Empty;
        string _Colm6 = string.Empty;
        /// <summary>
        /// Builds the client search grid columns from the _Colm names.
        /// </summary>
        SearchBox _Adhocsearch = new SearchBox();

        /// <summary>
        /// Builds the controls, fills the shortcut help, then LoadData starts the first grid fetch,
        /// which needs the XAML controls to exist.
        /// </summary>
        public PaymentRequest()
        {
            this.InitializeComponent();
            InitLookUp();
            // This property is static, so it applies to every DevExpress grid in the application,
            // not just this form.
            DevExpress.Xpf.Grid.DataControlBase.AllowInfiniteGridSize = true;
            LoadData();
        }
        #endregion

        #region PROPERTIES

        /// <summary>
        /// payment request form entity
        /// </summary>
        public PaymentRequestEntity PaymentRequestEntity
        {
            // Returns null when the panel's DataContext is not a PaymentRequestEntity, so callers
            // that read its members depend on an entity having been assigned.
            get { return this.pnlClient.DataContext as PaymentRequestEntity; }
            set
            {
                // Setting null first forces the bindings to refresh even when the same instance is
                // assigned again.
                this.pnlClient.DataContext = null;
                this.pnlClient.DataContext = value;
            }
        }

        /// <summary>
        /// bank accounts of the client shown in the account lookup
        /// </summary>
        private List<PayClientBank> SourceClientAccount
        {
            // Returns null when the combo's source is not a List of PayClientBank.
            get { return cboBenAccNo.ItemsSource as List<PayClientBank>; }
            set
            {
                // Cleared first so the combo refreshes even when the same list is assigned again.
                cboBenAccNo.ItemsSource = null;
                cboBenAccNo.ItemsSource = value;
            }
        }

        #endregion

        #region INIT-LOOKUP
        /// <summary>
        /// init lookup for short cut key (ctrl+k)
        /// </summary>
        private void InitLookUp()
        {
            // The first row holds column header texts and the rest list the form entries shown in
            // the ctrl+k help.
            _lookup.Add(new tbllds() { STr1 = "Business date entry", STr2 = "Id column", STr3 = "Access for below form" });
            _lookup.Add(new tbllds() { STr1 = "ExchangeMarginLedgerdetails.cs", STr2 = "0", STr3 = "-" });
            _lookup.Add(new tbllds() { STr1 = "ExchangeMarginLedgerdetails.cs", STr2 = "9", STr3 = " - " });
            _lookup.Add(new tbllds() { STr1 = "ClientVerification.cs", STr2 = "1", STr3 = "" });
            _lookup.Add(new tbllds() { STr1 = "ClientVerification.cs", STr2 = "9", STr3 = "" });
            ShortcutKeyInfo.FillGrid(_lookup, true);
        }
        #endregion

        #region METHODS
        /// <summary>
        /// call when form load.
        /// </summary>
        private void LoadData()
        {
            // Locks the entry fields and opens the date filters, sets both dates to today and
            // picks the first upload mode before fetching.
            ControlEnableHelper(false);
            dtpDateFrom.DateTime = dtpDateTo.DateTime = DateTime.Now;
            cmbFilUploadMod.SelectedIndex = 0;
            // FetchGridData casts cmbFilUploadMod.SelectedItem, so the index must be set on the
            // line above before this call.
            FetchGridData("");
            SetRequiredFields(false);
            // The CValueMember of the chosen item, not its display text, goes into the filter
            // string; a few pairs differ, such as "Entry done" and "Entry Done".
            FormManager();
        }

        private void FormManager()
        {
            // Fills the status list of the group-by filter; ButtonInfo_Click_1 sends the selected
            // CValueMember as the first part of its filter.
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Pending", CValueMember = "Pending" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Entry done", CValueMember = "Entry Done" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "RTGS", CValueMember = "RTGS" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "NEFT", CValueMember = "NEFT" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Indivisually", CValueMember = "Indivisually" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "InComplete", CValueMember = "Incomplete" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Uploaded", CValueMember = "Uploaded" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "SWIFT", CValueMember = "SWIFT" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "FT", CValueMember = "FT" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "B", CValueMember = "B" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Rejected", CValueMember = "Rejected" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Entrydonat", CValueMember = "Entrydonat" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Soft Delete", CValueMember = "Soft Delete" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Partial", CValueMember = "Partial" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "All", CValueMember = "All" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Filter 16", CValueMember = "Filter16" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Filter 17", CValueMember = "Filter17" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Filter 18", CValueMember = "Filter18" });
            ListBOXItems.Add(new ComboBoxData() { DisplayMember = "Filter 19", CValueMember = "Filter19" });
            cmbFilGrpBySts.ItemsSource = ListBOXItems;
        }

        /// <summary>
        /// load the grid view data.
        /// </summary>
        /// <param name="clientCode">client code</param>
        private void FetchGridData(string clientCode)
        {
            // clientCode is either empty (all rows) or the "status|value1|value2" string built by
            // ButtonInfo_Click_1.
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            // When the bank reference box is unchecked the typed reference is sent with flag 0;
            // when checked, flag 1 and an empty reference go instead.
            if (chkFilBnkRefNo.IsChecked == false)
            {
                _IndNonInd = 0;
                _RefNo = txtFilbankRefNo.Text;
            }
            else
            {
                _IndNonInd = 1;
                _RefNo = string.Empty;
            }
            // The handler removes itself on completion, so each fetch leaves no subscription
            // behind on the proxy.
            _Proxy.LDGridDataCompleted += new EventHandler<LDGridDataCompletedEventArgs>(_Proxy_LDGridDataCompleted);
            _Proxy.LDGridDataAsync(
                                Convert.ToDateTime(dtpDateFrom.DateTime),
                                Convert.ToDateTime(dtpDateTo.DateTime),
                                ((ComboBoxData)cmbFilUploadMod.SelectedItem).CValueMember,
                                clientCode,
                                _IndNonInd,
                                _RefNo
                                );
        }

        /// <summary>
        /// load the payment request form data.
        /// </summary>
        private void LoadPayReq()
        {
            // Needs a client code on the bound entity; the code, PAN and form state go to the
            // service and the reply lands in _Proxy_getPaymentRequestCompleted.
            ShowTimer = true;
            if (PaymentRequestEntity != null && !string.IsNullOrWhiteSpace(PaymentRequestEntity.Clientcode))
            {
                _Proxy = ServiceFactory.CreateDayToDayClient();
                _Proxy.getPaymentRequestAsync(PaymentRequestEntity.Clientcode, PaymentRequestEntity.PanNumber, BriroRex.Extended.GetCurrentFormState(tlsOpr));
                _Proxy.getPaymentRequestCompleted += new EventHandler<getPaymentRequestCompletedEventArgs>(_Proxy_getPaymentRequestCompleted);
            }
            else
            {
                // Without a client code the wait indicator is turned off and the user is sent back
                // to the client code box.
                ShowTimer = false;
                MyMessageBox MMB = MyMessageHelper.ShowMessage("Please Select Client Code...!", cboClientCode);
            }
        }

        /// <summary>
        /// set payment request form data
        /// </summary>
        /// <param name="fromSave">if it is add or edit - true else false</param>
        private void SetPaymentRequest(bool fromSave = true)
        {
            // Used for add, edit and delete alike; the service is told which one through
            // UserAction, taken from the toolbar state.
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            PaymentRequestEntity.UserAction = BriroRex.Extended.GetCurrentFormState(tlsOpr);
            // The status is always sent as Pending, whatever the bound entity held.
            PaymentRequestEntity.Status = "Pending";
            // The entity is serialised to text before the call; the reply is handled in
            // _Proxy_SetPaymentRequestCompleted.
            _Proxy.SetPaymentRequestAsync(Serialization.Client.Serialize(PaymentRequestEntity));
            _Proxy.SetPaymentRequestCompleted += new EventHandler<SetPaymentRequestCompletedEventArgs>(_Proxy_SetPaymentRequestCompleted);
        }
        
        /// <summary>
        /// switches the client pan entry on or off
        /// </summary>
        /// <param name="iStatus">on and off status</param>
        private void PromptHelper(int iStatus)
        {
            // Called with the number of client rows that match the code: 0 opens the PAN box as
            // mandatory and closes the search panel, any other count locks it again.
            if (iStatus.Equals(0))
            {
                // Marks that PAN entry is pending, which routes later status checks away from the
                // normal load path.
                _closeDropDown = true;
                txtClientPan.IsEnabled = true;
                txtClientPan.IsReadOnly = false;
                MyControlManager.SetIsRequired(txtClientPan, true);
                if (SearchPanel.IsOpen) SearchPanel.StartCloseAnimation();
                MyMessageHelper.ShowMessage(Messages.PleaseChkPan, txtClientPan);
            }
            else if (!iStatus.Equals(0))
            {
                MyControlManager.SetIsRequired(txtClientPan, false);
                _closeDropDown = false;
                txtClientPan.IsEnabled = false;
                txtClientPan.IsReadOnly = true;
            }
        }
        /// <summary>
        /// switches the client pan entry on or off
        /// </summary>
        /// <param name="iStatus">on and off status</param>
        private void PromptHelper(bool iStatus)
        {
            // Same switch keyed by a flag: true opens the PAN box as mandatory and prompts for it,
            // false makes it optional and read-only.
            if (iStatus.Equals(true))
            {                
                _closeDropDown = true;
                txtClientPan.IsEnabled = true;
                txtClientPan.IsReadOnly = false;
                MyControlManager.SetIsRequired(txtClientPan, true);    //mandatory pan field                
                if (SearchPanel.IsOpen) SearchPanel.StartCloseAnimation();
                MyMessageBox MMB = MyMessageHelper.ShowMessage(Messages.PleaseChkPan, txtClientPan);
            }
            else if (iStatus.Equals(false))
            {
                MyControlManager.SetIsRequired(txtClientPan, false);
                _closeDropDown = false;
                txtClientPan.IsEnabled = false;
                txtClientPan.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Maps a grid row onto a new form entity; the row must not be null because its members are
        /// read directly, and Token and RequestedDate are converted from the row's types.
        /// </summary>
        private PaymentRequestEntity CopyPayReqEntity(PayReqCliBank PayReqCliBank)
        {
            //Create a new entity
            PaymentRequestEntity PaymentReqEntity = new PaymentRequestEntity();

            //Populate new entity props
            PaymentReqEntity.Clientcode = PayReqCliBank.Clientcode;
            // Every field the form displays is copied so the panel can show the row without
            // another service call.
            PaymentReqEntity.ClientName = PayReqCliBank.ClientName;
            PaymentReqEntity.MaxPayout = PayReqCliBank.MaxPayout;
            PaymentReqEntity.LedgerBal = PayReqCliBank.LedgerBal;
            PaymentReqEntity.ClearBalance = PayReqCliBank.ClearBalance;
            PaymentReqEntity.ReceivedAmt = PayReqCliBank.ReceivedAmt;
            PaymentReqEntity.BankAccountNumber = PayReqCliBank.BankAccountNumber;
            PaymentReqEntity.PaymentMode = PayReqCliBank.PaymentMode;
            PaymentReqEntity.IFSCCode = PayReqCliBank.IFSCCode;
            PaymentReqEntity.Remark = PayReqCliBank.Remark;
            PaymentReqEntity.PanNumber = PayReqCliBank.PanNumber;
            PaymentReqEntity.Status = PayReqCliBank.Status;
            PaymentReqEntity.BankCode = PayReqCliBank.BankCode;
            PaymentReqEntity.BankName = PayReqCliBank.BankName;
            // Convert.ToInt32 turns a null token into 0, which delete treats as no stored request.
            PaymentReqEntity.Token = Convert.ToInt32(PayReqCliBank.Token);
            PaymentReqEntity.RequestedDate = Convert.ToDateTime(PayReqCliBank.RequestedDate);

            //Store receiveamt to global variable
            _ReceivedAmt = PayReqCliBank.ReceivedAmt;

            //Return the newly created entity
            return PaymentReqEntity;
        }

        /// <summary>
        /// shows the focused grid row in the form and sets the edit and delete buttons.
        /// </summary>
        private void ClearDataGridData()
        {
            // Despite its name it loads the focused grid row into the form, locks the PAN box, and
            // allows edit and delete only for rows whose status is Pending.
            _PaymentRequestEntity = new PaymentRequestEntity();
            MyControlManager.SetIsRequired(txtClientPan, false);
            txtClientPan.IsEnabled = false;
            txtClientPan.IsReadOnly = true;
            // With no focused row the form is bound to a blank entity and edit and delete are
            // disabled.
            if (dgvPaymentRequest.CurrentItem == null)
            {
                tlsOpr.SetEnable(ButtonType.Edit, false);
                tlsOpr.SetEnable(ButtonType.Delete, false);
            }
            else
            {
                // The focused row must be a PayReqCliBank, since CopyPayReqEntity reads it
                // directly.
                _PaymentRequestEntity = CopyPayReqEntity(dgvPaymentRequest.CurrentItem as PayReqCliBank);
                if (_PaymentRequestEntity != null)
                {
                    // Passes the current filter dates, formatted as day/month/year, to the grid
                    // view's report settings.
                    vwPaymentRequest.RptStartDate = dtpDateFrom.DateTime.ToString("dd/MM/yyyy");
                    vwPaymentRequest.RptEndDate = dtpDateTo.DateTime.ToString("dd/MM/yyyy");
                }
                // Only "Pending" matches exactly; any other status, such as "Entry Done" or
                // "Rejected", leaves the row read-only.
                if (_PaymentRequestEntity.Status == "Pending")
                {
                    tlsOpr.SetEnable(ButtonType.Edit, true);
                    tlsOpr.SetEnable(ButtonType.Delete, true);
                }
                else
                {
                    tlsOpr.SetEnable(ButtonType.Edit, false);
                    tlsOpr.SetEnable(ButtonType.Delete, false);
                }
            }
            // Binding at the end makes the panel show whichever entity was chosen above.
            PaymentRequestEntity = _PaymentRequestEntity;
        }

        /// <summary>
        /// Passing true enables the client code group, LDGroup1 and the entry fields and disables
        /// the date filters; passing false does the reverse, so filters and entry are never open
        /// together.
        /// </summary>
        private void ControlEnableHelper(bool Disable)
        {
            MyControlManager.IsEnabled(this, "Client_code", Disable);
            MyExtendedMethods.IsEnabled(LDGroup1, Disable);
            txtClientName.IsEnabled = txtClientPan.IsEnabled =
            txtMaxPayout.IsEnabled = txtReceivedAmt.IsEnabled =
            txtClearBalance.IsEnabled = txtIFSCCode.IsEnabled =
            txtLedgerBal.IsEnabled = txtRemark.IsEnabled =
            cboBenAccNo.IsEnabled = cmbPayMode.IsEnabled = Disable;
            dtpDateTo.IsEnabled = dtpDateFrom.IsEnabled = !Disable;
        }

        /// <summary>
        /// start the client status check via proxy before add, edit and delete.
        /// </summary>
        /// <param name="clientCode">client code</param>
        private void CheckClientStatus(string clientCode)
        {
            // The reply is handled in _Proxy_LDClientDebarredCompleted, which fills the four
            // status fields and may continue to VerifyRequestStatus.
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            // The call is started before its Completed handler is attached, and the handler
            // removes itself when it runs.
            _Proxy.LDClientDebarredAsync(clientCode);
            _Proxy.LDClientDebarredCompleted += new EventHandler<LDClientDebarredCompletedEventArgs>(_Proxy_LDClientDebarredCompleted);
        }

        /// <summary>
        /// Applies the request rules for the client after a status check; reEnterDetail is set true
        /// when the operation is refused, and blocked paths return the toolbar to Browse and reload
        /// the focused row.
        /// </summary>
        private void VerifyRequestStatus(ref bool reEnterDetail)
        {
            // A true reply means the client already has a request, so the processed and pending
            // states below decide what is allowed.
            if (_replyMessage)
            {
                ShowTimer = false;
                if (SearchPanel.IsOpen) SearchPanel.StartCloseAnimation();
                // While PAN entry is pending, any mode but Edit is refused with the
                // already-pending message.
                if (_closeDropDown)
                {
                    if (!tlsOpr.CurrFormState.Equals(AppControls.FormStates.Edit))
                    {
                        ControlEnableHelper(false);
                        SetRequiredFields(false);
                        reEnterDetail = true;
                        ShowError("A payment request is already pending for this client.");
                        dgvPaymentRequest.Focus();
                        tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                        tlsOpr.CommitTransaction();
                        ClearDataGridData();
                    }
                }
                else
                {
                    // In Add mode every existing request blocks a new one; the message depends on
                    // whether it is processed, pending in the messaging menu ("Entrydonat") or
                    // pending here.
                    if (tlsOpr.CurrFormState.Equals(AppControls.FormStates.Add))
                    {
                        ControlEnableHelper(false);
                        if (_debarredOnly.PayReqCSTATUS.Equals("Processed"))
                        {
                            reEnterDetail = true;
                            ShowError("The payment request of this client has already been processed.");
                            dgvPaymentRequest.Focus();
                        }
                        else if (_debarredOnly.PayReqCSTATUS.Equals("Pending") && _debarredOnly.PayReqENTRYDONEAT.Equals("Entrydonat"))
                        {
                            reEnterDetail = true;
                            ShowError("The request has moved from the 'Payment Request' menu to 'Messaging service' menu for payment.");
                            dgvPaymentRequest.Focus();
                        }
                        else if (_debarredOnly.PayReqCSTATUS.Equals("Pending") && !_debarredOnly.PayReqENTRYDONEAT.Equals("Entrydonat"))
                        {
                            reEnterDetail = true;
                            ShowError("A payment request is already pending for this client.");
                            dgvPaymentRequest.Focus();
                        }
                        // In Add mode the form goes back to Browse even when none of the three
                        // states above matched.
                        tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                        tlsOpr.CommitTransaction();
                        ClearDataGridData();
                    }
                    else if (tlsOpr.CurrFormState.Equals(AppControls.FormStates.Edit))
                    {
                        if (_debarredOnly.PayReqCSTATUS.Equals("Processed"))
                        {
                            ControlEnableHelper(false);
                            reEnterDetail = true;
                            ShowError("A processed payment request cannot be edited.");
                            dgvPaymentRequest.Focus();
                            tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                            tlsOpr.CommitTransaction();
                            ClearDataGridData();
                        }
                        else if (_debarredOnly.PayReqCSTATUS.Equals("Pending") && _debarredOnly.PayReqENTRYDONEAT.Equals("Entrydonat"))
                        {
                            ControlEnableHelper(false);
                            reEnterDetail = true;
                            ShowError("The request has moved from the 'Payment Request' menu to 'Messaging service' menu for payment.");
                            dgvPaymentRequest.Focus();
                            tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                            tlsOpr.CommitTransaction();
                            ClearDataGridData();
                        }
                        else
                        {
                            // Clearing the flag lets the later steps treat the client as checked
                            // before the request is loaded.
                            _closeDropDown = false;
                            LoadPayReq();
                        }
                    }
                    else if (tlsOpr.CurrFormState.Equals(AppControls.FormStates.Delete))
                    {
                        if (_debarredOnly.PayReqCSTATUS.Equals("Processed"))
                        {
                            ControlEnableHelper(false);
                            reEnterDetail = true;
                            ShowError("A processed payment request cannot be deleted.");
                            tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                            tlsOpr.CommitTransaction();
                            ClearDataGridData();
                        }
                        else if (_debarredOnly.PayReqCSTATUS.Equals("Pending") && _debarredOnly.PayReqENTRYDONEAT.Equals("Entrydonat"))
                        {
                            ControlEnableHelper(false);
                            reEnterDetail = true;
                            ShowError("The request has moved from the 'Payment Request' menu to 'Messaging service' menu for payment. To cancel the request, please contact the 'Account' department.");
                            tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                            tlsOpr.CommitTransaction();
                            ClearDataGridData();
                        }
                        else if (_debarredOnly.PayReqCSTATUS.Equals("Pending") && _debarredOnly.PayReqENTRYDONEAT.Equals("PR"))
                        {
                            // The fetched request is shown and passed to DeleteRequest in
                            // _Proxy_LDUpdateQueryCompleted.
                            ShowTimer = true;
                            _Proxy = ServiceFactory.CreateDayToDayClient();
                            _Proxy.LDUpdateQueryCompleted += new EventHandler<LDUpdateQueryCompletedEventArgs>(_Proxy_LDUpdateQueryCompleted);
                            _Proxy.LDUpdateQueryAsync(_oldClient);
                        }
                    }
                }
            }
            else
            {
                // No existing request: a delete has nothing to remove, so the form returns to
                // Browse.
                if (tlsOpr.CurrFormState.Equals(AppControls.FormStates.Delete))
                {
                    ControlEnableHelper(false);
                    SetRequiredFields(false);
                    ShowError("No payment request found for this client.");
                    tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                    tlsOpr.CommitTransaction();
                    ClearDataGridData();
                }
                else if (!_closeDropDown)
                {
                    // For add or edit with no PAN prompt pending, the fields open and the client's
                    // data is loaded.
                    _closeDropDown = false;
                    ControlEnableHelper(true);
                    LoadPayReq();
                }
            }
        }

        /// <summary>
        /// Marks the main entry fields required or not together; the PAN box is always made
        /// optional here because PromptHelper alone makes it mandatory.
        /// </summary>
        private void SetRequiredFields(bool required = false)
        {
            MyControlManager.SetIsRequired(cboClientCode, required);
            MyControlManager.SetIsRequired(txtClientPan, false);
            MyControlManager.SetIsRequired(txtMaxPayout, required);
            MyControlManager.SetIsRequired(txtReceivedAmt, required);
            MyControlManager.SetIsRequired(cboBenAccNo, required);
            MyControlManager.SetIsRequired(cmbPayMode, required);
            MyControlManager.SetIsRequired(txtIFSCCode, required);
        }

        /// <summary>
        /// merges the loaded request into the form while editing.
        /// </summary>
        private void FillEditRequest(PaymentRequestEntity entity)
        {
            // In edit mode the balances and name come from the service, the amount comes from the
            // grid row via _ReceivedAmt, and the bank fields keep the values already on the form.
            PaymentRequestEntity.MaxPayout = entity.MaxPayout;
            PaymentRequestEntity.LedgerBal = entity.LedgerBal;
            PaymentRequestEntity.ClearBalance = entity.ClearBalance;
            PaymentRequestEntity.ReceivedAmt = _ReceivedAmt;
            PaymentRequestEntity.ClientName = entity.ClientName;
            // Builds an account row from the form's current bank data; BankAccNumberName joins the
            // account number and bank name with " - ".
            _StoreClientAccount = new PayClientBank()
            {
                BankAccountNumber = PaymentRequestEntity.BankAccountNumber,
                BankCode = PaymentRequestEntity.BankCode,
                BankAccNumberName = PaymentRequestEntity.BankAccountNumber + " - " + PaymentRequestEntity.BankName,
                BankName = PaymentRequestEntity.BankName,
                ClientCode = PaymentRequestEntity.Clientcode,
                IFSCCode = PaymentRequestEntity.IFSCCode,
                PaymentMode = PaymentRequestEntity.PaymentMode
            };
            // Selecting it runs cboBankAcc_SelectedIndexChanged, which rebuilds the payment mode
            // list for that account.
            cboBenAccNo.SelectedItem = _StoreClientAccount;
        }

        /// <summary>
        /// A token of 0 means no stored request was found, so the form returns to Browse instead of
        /// sending a delete.
        /// </summary>
        private void DeleteRequest()
        {
            if (PaymentRequestEntity != null && PaymentRequestEntity.Token != 0)
            {
                // The delete goes through the same save call as add and edit; the form state tells
                // the service what to do.
                SetPaymentRequest(true);
                ControlEnableHelper(true);
            }
            else
            {
                tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                tlsOpr.CommitTransaction();
                ClearDataGridData();
                MyMessageBox MMB = MyMessageHelper.ShowMessage("No payment request found for this client.");
            }
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Applies GridColumnAttribute settings from the row type's properties to the matching grid
        /// columns; only generic lists are handled because the row type is read from the list's
        /// generic argument.
        /// </summary>
        private void dgvPaymentRequest_ColumnsPopulated(object sender, RoutedEventArgs e)
        {
            GridControl grid = (GridControl)sender;
            IList items = grid.ItemsSource as IList;
            if (items == null)
                return;
            // A non-list source or a non-generic list leaves the columns as the grid built them.
            Type itemType = items.GetType();
            if (!itemType.IsGenericType)
                return;
            itemType = itemType.GetGenericArguments().First();

            foreach (GridColumn column in grid.Columns)
            {
                // Columns whose FieldName has no matching property on the row type are skipped.
                PropertyInfo property = itemType.GetProperty(column.FieldName);
                if (property == null)
                    continue;

                GridColumnAttribute attribute = (GridColumnAttribute)property.GetCustomAttributes(typeof(GridColumnAttribute), false).SingleOrDefault();
                if (attribute != null)
                {
                    column.Visible = attribute.Visible;
                    // A width or order of 0 or less keeps the grid's own value; for example an
                    // attribute with Width 120 and Order 0 sets only the width.
                    column.Width = attribute.Width > 0 ? (GridColumnWidth)(double)attribute.Width : column.Width;
                    column.VisibleIndex = attribute.Order > 0 ? attribute.Order : column.VisibleIndex;
                    column.Header = attribute.Header ?? column.Header;
                    // Masks are applied to non-DateTime columns only, through new text edit
                    // settings built from the attribute.
                    if (attribute.EnableMask && itemType.GetProperty(column.FieldName).PropertyType != typeof(DateTime))
                    {
                        TextEditSettings settings = new TextEditSettings();
                        settings.Mask = attribute.Mask;
                        settings.MaskType = (DevExpress.Xpf.Editors.MaskType)attribute.MaskKind;
                        settings.MaskUseAsDisplayFormat = attribute.MaskUseAsDisplayFormat;
                        column.EditSettings = settings;
                    }
                }
                else if (column.FieldType == typeof(bool))
                {
                    MyTableView view = ((GridControl)sender).View as MyTableView;
                    column.Visible = view.SelectionBoxVisible;
                }
            }
        }

        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            // Pressing K hides the shortcut key help opened by the info button.
            if (e.Key == Key.K)
                ShowShortcutKeyInfo = false;
        }

        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            // While a PAN prompt is pending the search button does nothing, so the user must
            // finish the PAN first.
            if (!_closeDropDown)
                CheckClientStatus(cboClientCode.DisplayText);
        }

        private void ButtonInfo_Click(object sender, RoutedEventArgs e)
        {
            // The grid is refreshed without filters only in Browse mode, so an open add or edit is
            // not overwritten.
            if (tlsOpr.CurrFormState == AppControls.FormStates.Browse)
                FetchGridData(string.Empty);
            else
            {
                MyMessageBox MMB = MyMessageHelper.ShowMessage("Please complete or cancel the current operation first.");
            }
        }

        private void vwPaymentRequest_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // In Browse mode moving to another row loads it into the form; in other modes the form
            // keeps the data being entered.
            if (tlsOpr.CurrFormState == AppControls.FormStates.Browse)
                ClearDataGridData();
        }

        private void cboClientCode_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // A status check runs only while adding, editing or deleting and only when the code
            // differs from the last one checked.
            if (tlsOpr.CurrFormState.Equals(AppControls.FormStates.Add) || tlsOpr.CurrFormState.Equals(AppControls.FormStates.Edit) || tlsOpr.CurrFormState.Equals(AppControls.FormStates.Delete))
            {
                if (_oldClient != cboClientCode.DisplayText)
                {
                    _oldClient = cboClientCode.DisplayText;
                    CheckClientStatus(_oldClient);
                }
            }
        }

        private void cboBankAcc_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Fills the payment mode list from the account's own mode: FT with IFSC allows NEFT,
            // Transfer and RTGS; FT without IFSC allows Transfer only; CHQ, DD or CASH with IFSC
            // allow NEFT and RTGS, without IFSC everything but Transfer; NEFT or RTGS allow NEFT
            // and RTGS.
            selclientbank = cboBenAccNo.SelectedItem as PayClientBank;
            if (selclientbank == null)
                return;

            // While editing, an account with no IFSC takes the IFSC already on the form so the
            // checks below see it.
            if (string.IsNullOrWhiteSpace(selclientbank.IFSCCode) && tlsOpr.CurrFormState == AppControls.FormStates.Edit)
                selclientbank.IFSCCode = PaymentRequestEntity.IFSCCode;

            switch (selclientbank.PaymentMode)
            {
                case "FT":
                    // Only an empty string counts as no IFSC here; a null IFSC takes the branch
                    // with an IFSC.
                    if (selclientbank.IFSCCode != "")
                    {
                        cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember == BankUploadModeSC.NEFT.ToString() || y.CValueMember == BankUploadModeSC.Transfer.ToString() || y.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                        cmbPayMode.SelectedIndex = 0;
                        cmbPayMode.IsReadOnly = false;
                    }
                    else
                    {
                        cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember == BankUploadModeSC.Transfer.ToString()).ToList();
                        cmbPayMode.SelectedIndex = 0;
                        MyControlManager.SetIsRequired(txtIFSCCode, false);
                        cmbPayMode.IsReadOnly = false;
                    }
                    break;
                case "CHQ":
                case "DD":
                case "CASH":
                    MyControlManager.SetIsRequired(txtIFSCCode, false);
                    if (selclientbank.IFSCCode != "")
                    {
                        MyControlManager.SetIsRequired(txtIFSCCode, true);
                        cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember == BankUploadModeSC.NEFT.ToString() || y.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                        cmbPayMode.SelectedIndex = 0;
                        cmbPayMode.IsReadOnly = false;
                    }
                    else
                    {
                        cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember != BankUploadModeSC.Transfer.ToString()).ToList();
                        cmbPayMode.SelectedIndex = 0;
                        cmbPayMode.IsReadOnly = false;
                    }
                    break;
                // For NEFT and RTGS accounts the list is narrowed but the selected index is left
                // as it was, and an IFSC is required.
                case "NEFT":
                case "RTGS":
                    cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember == BankUploadModeSC.NEFT.ToString() || y.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                    MyControlManager.SetIsRequired(txtIFSCCode, true);
                    break;
            }

            // The mode chosen above and the account's bank details are copied onto the form entity
            // so save sends them.
            if (cmbPayMode.SelectedItem != null)
                PaymentRequestEntity.PaymentMode = Convert.ToString(((ComboBoxData)cmbPayMode.SelectedItem).CValueMember);
            PaymentRequestEntity.BankCode = selclientbank.BankCode;
            PaymentRequestEntity.BankName = selclientbank.BankName;
            PaymentRequestEntity.BankAccountNumber = selclientbank.BankAccountNumber;
            PaymentRequestEntity.IFSCCode = selclientbank.IFSCCode;
        }

        private void cboPayMode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // The mode is copied only outside Browse; an IFSC is then required when it is an empty
            // string and the mode is RTGS or NEFT.
            if (cmbPayMode.SelectedItem != null && tlsOpr.CurrFormState != AppControls.FormStates.Browse)
                PaymentRequestEntity.PaymentMode = Convert.ToString(((ComboBoxData)cmbPayMode.SelectedItem).CValueMember);
            if (PaymentRequestEntity.IFSCCode == "" && (PaymentRequestEntity.PaymentMode == "RTGS" || PaymentRequestEntity.PaymentMode == "NEFT"))
                MyControlManager.SetIsRequired(txtIFSCCode, true);
            else
                MyControlManager.SetIsRequired(txtIFSCCode, false);
        }

        private void txtClientPan_LostFocus(object sender, RoutedEventArgs e)
        {
            // Compares the typed PAN with the one returned by the status check, ignoring case and
            // outer spaces, so " abc" matches "ABC".
            if (string.IsNullOrWhiteSpace(txtClientPan.DisplayText))
                return;

            if (!string.IsNullOrEmpty(_checkpanOld.AccountdetailsPan))
            {
                if (_checkpanOld.AccountdetailsPan.Trim().ToUpper().Equals(txtClientPan.DisplayText.Trim().ToUpper()))
                {
                    // Cleared before the check so only VerifyRequestStatus decides whether the
                    // request is blocked.
                    _ClientPanIsinDB = false;
                    VerifyRequestStatus(ref _ClientPanIsinDB);
                    _closeDropDown = false;
                    // When not blocked the fields open and, except in Delete mode, the client's
                    // data is loaded.
                    if (!_ClientPanIsinDB)
                    {
                        ControlEnableHelper(true);
                        if (!tlsOpr.CurrFormState.Equals(AppControls.FormStates.Delete))
                            LoadPayReq();
                    }
                }
                else
                {
                    // A PAN mismatch keeps the prompt pending, locks the fields, clears the PAN on
                    // the entity and sends the user back to the client code.
                    _closeDropDown = true;
                    ControlEnableHelper(false);
                    MyExtendedMethods.IsEnabled(LDGroup1, true);
                    PaymentRequestEntity.PanNumber = string.Empty;
                    ShowError(Messages.PleaseChkPanDB);
                    cboClientCode.Focus();
                }
            }
            else
            {
                // No PAN came back for the client, so the code itself is treated as invalid.
                ShowError("Please Enter Valid Client Code!...");
                cboClientCode.Focus();
            }
        }

        private void ButtonInfo_Click_1(object sender, RoutedEventArgs e)
        {
            if (tlsOpr.CurrFormState == AppControls.FormStates.Browse)
            {
                // Needs both filter values and a status; for example status "Pending" with "A" and
                // "B" sends "Pending|A|B" as the client code argument.
                if (!string.IsNullOrWhiteSpace(txtFilValue1.Text) && !string.IsNullOrWhiteSpace(txtFilValue2.Text) && cmbFilGrpBySts.SelectedIndex >= 0)
                {
                    string filter = string.Format("{0}|{1}|{2}", (cmbFilGrpBySts.SelectedItem as ComboBoxData).CValueMember, txtFilValue1.Text, txtFilValue2.Text);
                    FetchGridData(filter);
                }
            }
            else
                MyMessageHelper.ShowMessage("Please complete or cancel the current operation first.");
        }

        private void chkRefNo_Checked(object sender, RoutedEventArgs e)
        {
            // The bank reference box is editable only while the checkbox is unchecked; both
            // Checked and Unchecked use this handler.
            if (chkFilBnkRefNo.IsChecked == false)
                txtFilbankRefNo.IsEnabled = true;
            else if (chkFilBnkRefNo.IsChecked == true)
                txtFilbankRefNo.IsEnabled = false;
        }

        #endregion

        #region CLIENT SEARCH

        private void cboClientCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            // Opens the modal client search window.
            OpenClientSearch();
        }

        private void GenerateSearchColumns()
        {
            try
            {
                // Column names handed to the search box; note the argument order below differs
                // from the numbering.
                _Colm1 = "clientCode";
                _Colm2 = "clientName";
                _Colm3 = "Column3";
                _Colm4 = "Column4";
                _Colm5 = "Column5";
                _Colm6 = "Column6";
                _Adhocsearch.Generate(_Colm1, _Colm4, _Colm5, _Colm2, _Colm3, _Colm6, SearchClient.GridControl, "");
            }
            catch (Exception ex)
            {
                // Errors are written to the error log and not rethrown, so a failure leaves the
                // search window open without columns.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void OpenClientSearch()
        {
            // Handlers are attached on every open; the Closed handler detaches the radio button
            // and closed handlers.
            SearchClient.Title = "Client Search";
            SearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
            SearchClient.SearchDone += new AppControls.LDSearchWindow.WorkDoneEventHandler(gcSearchClient_MouseLeftButtonUp);
            SearchClient.Closed += new EventHandler(gcSearchClient_Closed);
            GenerateSearchColumns();
            SearchClient.ShowDialog();
        }

        private void gcSearchClient_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                // The radio button text picks the search pattern: "All" becomes "%", "Active"
                // stays as is, any other text such as "A" becomes "A%".
                string option = ((ContentControl)sender).Content.ToString();
                // Removing and re-adding keeps this handler attached once.
                SearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                SearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
                GenerateSearchColumns();
                if (option == "All")
                    option = "%";
                else if (option == "Active")
                    option = "Active";
                else
                    option += "%";
                // Each change asks the master service again and shows the grid's loading panel
                // until the reply arrives.
                _proxy = ServiceFactory.CreateMasterClient();
                SearchClient.GridControl.ShowLoadingPanel = true;
                _proxy.getClientViewUDSwiseAsync(option);
                _proxy.getClientViewUDSwiseCompleted += new EventHandler<MasterProxy.getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void proxy_getClientViewUDSwiseCompleted(object sender, MasterProxy.getClientViewUDSwiseCompletedEventArgs e)
        {
            try
            {
                // The loading panel is hidden before the result is read, so it also goes away on
                // errors.
                SearchClient.GridControl.ShowLoadingPanel = false;
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _clientView))
                {
                    SearchClient.Columns.Clear();
                    GenerateSearchColumns();
                    // An empty result clears the grid and shows a message instead of leaving old
                    // rows.
                    if (_clientView.Count == 0)
                    {
                        MyMessageHelper.ShowMessage("No record found.");
                        SearchClient.ItemsSource = null;
                        return;
                    }
                    // Rows are shown sorted by client name.
                    SearchClient.ItemsSource = _clientView.OrderBy(x => x.clientName);
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void gcSearchClient_MouseLeftButtonUp(bool isDone)
        {
            try
            {
                if (isDone)
                {
                    // The selected row is copied onto the form, focus goes to the toolbar and the
                    // search window closes.
                    ModClient client = SearchClient.GridControl.SelectedItem as ModClient;
                    PaymentRequestEntity.Clientcode = client.clientCode;
                    PaymentRequestEntity.ClientName = client.clientName;
                    BaseControl.SetFocus(tlsOpr);
                    SearchClient.Close();
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void gcSearchClient_Closed(object sender, EventArgs e)
        {
            try
            {
                // Detaches what OpenClientSearch attached so the next open does not stack
                // handlers.
                SearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                SearchClient.Closed -= new EventHandler(gcSearchClient_Closed);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void LoadClientView()
        {
            // Loads every client; Proxy_getClientViewCompleted either checks _oldClient against
            // the list or opens the search panel.
            ShowTimer = true;
            _proxy = ServiceFactory.CreateMasterClient();
            _proxy.getClientViewCompleted += new EventHandler<MasterProxy.getClientViewCompletedEventArgs>(Proxy_getClientViewCompleted);
            _proxy.getClientViewAsync();
        }

        private void ShowClientSearchPanel<T>(List<T> items, string searchColumn)
        {
            // Column 1 is widened to 250, and a Status column is hidden when the grid has more
            // than four columns.
            SearchPanel.Initialize(items, searchColumn);
            SearchPanel.GridControl.Columns[1].Width = (GridColumnWidth)250d;
            if (SearchPanel.GridControl.Columns.Count > 4)
                SearchPanel.GridControl.Columns["Status"].Visible = false;
            SearchPanel.ShowSearchPanel();
            // Handlers are attached each time the panel opens; the closed handler removes only
            // itself.
            SearchPanel.RowSearchedClicked += new MySearchPanel.RowSearchedClickedHandler(SearchPanel_RowSearchedClicked);
            SearchPanel.SearchPanelClosed += new EventHandler<SearchPanelClosedArgs>(SearchPanel_SearchPanelClosed);
        }

        private void SearchPanel_RowSearchedClicked(object sender, RowSearchedArgs e)
        {
            // A row is taken only when no client is checked yet or a different client is picked,
            // so choosing the same client again changes nothing.
            if (string.IsNullOrWhiteSpace(_oldClient) || _oldClient != (e.GridSelectedItem as ModClient).clientCode)
            {
                ShowTimer = false;
                PaymentRequestEntity.Clientcode = (e.GridSelectedItem as ModClient).clientCode;
                PaymentRequestEntity.ClientName = (e.GridSelectedItem as ModClient).clientName;
                BaseControl.SetFocus(tlsOpr);
            }
        }

        private void SearchPanel_SearchPanelClosed(object sender, SearchPanelClosedArgs e)
        {
            // Unsubscribes first so a later panel does not call this handler twice.
            SearchPanel.SearchPanelClosed -= new EventHandler<SearchPanelClosedArgs>(SearchPanel_SearchPanelClosed);
            string clientCode = string.Empty;
            if (e.GridSelectedItem != null)
            {
                clientCode = (e.GridSelectedItem as ModClient).clientCode;
                string clientName = (e.GridSelectedItem as ModClient).clientName;
                PaymentRequestEntity.Clientcode = clientCode;
                PaymentRequestEntity.ClientName = clientName;
            }
            // A typed client code takes priority over the picked row; the status check runs only
            // when one of them is non-empty.
            _oldClient = string.IsNullOrWhiteSpace(cboClientCode.DisplayText) ? clientCode : cboClientCode.DisplayText;
            if (!string.IsNullOrWhiteSpace(_oldClient))
                CheckClientStatus(_oldClient);
        }

        #endregion

        #region PROXY COMPLETED

        /// <summary>
        /// Reads the status reply as a list of four parts, stored in order as _status,
        /// _debarredstatus, _checkpanOld and _debarredOnly.
        /// </summary>
        private void _Proxy_LDClientDebarredCompleted(object sender, LDClientDebarredCompletedEventArgs e)
        {
            // The handler removes itself from the proxy so the next check attaches it afresh.
            _Proxy.LDClientDebarredCompleted -= new EventHandler<LDClientDebarredCompletedEventArgs>(_Proxy_LDClientDebarredCompleted);
            ShowTimer = false;
            if (e.Error == null)
            {
                List<ListContainer> result = new List<ListContainer>();
                // The reply is expected to hold at least four parts; they are read by index.
                if (DeCompressor.Execute<List<ListContainer>>(e.Result, out result, true))
                {
                    _status = DeCompressor.Execute<PayReqClientStatusCheck>(result[0].ListItem);
                    _debarredstatus = DeCompressor.Execute<PayReqClientStatusCheck>(result[1].ListItem);
                    _checkpanOld = DeCompressor.Execute<PayReqClientStatusCheck>(result[2].ListItem);
                    _debarredOnly = DeCompressor.Execute<PayReqClientStatusCheck>(result[3].ListItem);
                    _replyMessage = e.ReplyMessage;
                    _clientInSameBranch = e.ClinetinSameBr;

                    // Checks run in order: client marked "D" (inactive), account status "NA",
                    // debarred flag, same branch, then new-add case; the first match wins.
                    if (_status.ClDetailActive != null)
                    {
                        if (_status.ClDetailActive.Equals("D"))
                        {
                            ControlEnableHelper(false);
                            ShowError("Client is not actively operating!");
                            tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                            tlsOpr.CommitTransaction();
                            ClearDataGridData();
                        }
                        else if (_status.AcctgencStatus.Equals("NA"))
                        {
                            ControlEnableHelper(false);
                            tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                            tlsOpr.CommitTransaction();
                            ClearDataGridData();
                            ShowError("Account 'NA'");
                        }
                        else if (_debarredstatus.DebarredUser18 != null)
                        {
                            ControlEnableHelper(false);
                            tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                            tlsOpr.CommitTransaction();
                            ClearDataGridData();
                            ShowError("Client is debarred. Payment request is not allowed.");
                        }
                        else if (_clientInSameBranch)
                        {
                            PromptHelper(!_clientInSameBranch);
                            if (_currFormState.Equals("Add") || _currFormState.Equals("Edit"))
                            {
                                ShowTimer = true;
                                VerifyRequestStatus(ref _ClientPanIsinDB);
                            }
                        }
                        else if (_currFormState.Equals("Add"))
                        {
                            PromptHelper(!_clientInSameBranch);
                        }
                    }
                    else
                    {
                        // A missing ClDetailActive shows a message and stops the chain.
                        MyMessageBox MMB = MyMessageHelper.ShowMessage(Messages.ERR9894);
                    }
                }
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
        }

        private void _Proxy_LDGridDataCompleted(object sender, LDGridDataCompletedEventArgs e)
        {
            // Cancels any open toolbar transaction and clears the grid before the new rows are
            // shown.
            _Proxy.LDGridDataCompleted -= new EventHandler<LDGridDataCompletedEventArgs>(_Proxy_LDGridDataCompleted);
            CurrCRUDControl.CancelTransaction();
            SetRequiredFields(false);
            dgvPaymentRequest.ItemsSource = null;
            List<PayReqCliBank> requests = new List<PayReqCliBank>();
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            }
            else if (DeCompressor.Execute<List<PayReqCliBank>>(e.Result, out requests, true))
            {
                dgvPaymentRequest.ItemsSource = requests;
                PaymentRequestEntity = CopyPayReqEntity(requests[0]);
            }
        }

        private void Proxy_getClientViewCompleted(object sender, MasterProxy.getClientViewCompletedEventArgs e)
        {
            // Removes itself, then for a code already chosen counts exact matches: 0 matches opens
            // the PAN prompt, any other count runs the request rules.
            _proxy.getClientViewCompleted -= new EventHandler<MasterProxy.getClientViewCompletedEventArgs>(Proxy_getClientViewCompleted);
            ShowTimer = false;
            if (e.Error == null)
            {
                if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _clientView))
                {
                    if (_clientView != null && _clientView.Count != 0)
                    {
                        if (!string.IsNullOrWhiteSpace(_oldClient))
                        {
                            // Matching is exact and case-sensitive on clientCode.
                            int count = _clientView.Count(x => x.clientCode.Equals(_oldClient));
                            PromptHelper(count);
                            if (!count.Equals(0))
                            {
                                ShowTimer = true;
                                VerifyRequestStatus(ref _ClientPanIsinDB);
                            }
                        }
                        else
                            ShowClientSearchPanel<ModClient>(_clientView, "clientCode");
                    }
                }
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
        }

        /// <summary>
        /// The reply holds the form entity at index 0, the client's accounts at index 1 and,
        /// outside edit mode, the pending requests at index 2.
        /// </summary>
        private void _Proxy_getPaymentRequestCompleted(object sender, getPaymentRequestCompletedEventArgs e)
        {
            _Proxy.getPaymentRequestCompleted -= new EventHandler<getPaymentRequestCompletedEventArgs>(_Proxy_getPaymentRequestCompleted);
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
                return;
            }

            List<ListContainer> result = new List<ListContainer>();
            if (DeCompressor.Execute<List<ListContainer>>(e.Result, out result, true))
            {
                List<PayReqCliBank> pendingRequests = new List<PayReqCliBank>();
                PaymentRequestEntity entity = DeCompressor.Execute<PaymentRequestEntity>(result[0].ListItem);
                SourceClientAccount = DeCompressor.Execute<List<PayClientBank>>(result[1].ListItem);
                // Outside edit mode the service's entity replaces the form, while edit merges it
                // through FillEditRequest so the user's values are kept.
                if (tlsOpr.CurrFormState != AppControls.FormStates.Edit)
                {
                    PaymentRequestEntity = entity;
                    pendingRequests = DeCompressor.Execute<List<PayReqCliBank>>(result[2].ListItem);
                }
                else
                    FillEditRequest(entity);

                // The message includes the clear balance; for example a balance of 0 ends with
                // "Clear balance: 0".
                string message = "Clear balance is not sufficient for a payment request. Clear balance: " + PaymentRequestEntity.ClearBalance;
                // In add or edit mode a clear balance of zero or less ends the operation; in add
                // mode any pending requests otherwise replace the grid rows.
                if (tlsOpr.CurrFormState == AppControls.FormStates.Add)
                {
                    if (PaymentRequestEntity.ClearBalance <= 0)
                    {
                        ControlEnableHelper(false);
                        tlsOpr.CommitTransaction();
                        ClearDataGridData();
                        ShowError(message);
                        dgvPaymentRequest.Focus();
                    }
                    else if (pendingRequests.Count > 0)
                        dgvPaymentRequest.ItemsSource = pendingRequests;
                }
                else if (tlsOpr.CurrFormState == AppControls.FormStates.Edit)
                {
                    if (PaymentRequestEntity.ClearBalance <= 0)
                    {
                        ControlEnableHelper(false);
                        tlsOpr.CommitTransaction();
                        ClearDataGridData();
                        ShowError(message);
                        dgvPaymentRequest.Focus();
                    }
                }
            }
        }

        private void _Proxy_LDUpdateQueryCompleted(object sender, LDUpdateQueryCompletedEventArgs e)
        {
            // Copies the pending request onto the form, rebuilds the payment mode list from its
            // mode, selects it as the account, and in Delete mode goes on to DeleteRequest.
            ShowTimer = false;
            _Proxy.LDUpdateQueryCompleted -= new EventHandler<LDUpdateQueryCompletedEventArgs>(_Proxy_LDUpdateQueryCompleted);
            PayReqCliBank request = new PayReqCliBank();
            // Any error, null result or failed decode stops here without changing the form.
            if (!(DeCompressor.ErrorHandle(e.Error, "") && e.Result != null && DeCompressor.Execute<PayReqCliBank>(e.Result, out request, true)))
                return;

            PaymentRequestEntity.Token = Convert.ToInt32(request.Token);
            PaymentRequestEntity.ReceivedAmt = request.ReceivedAmt;
            PaymentRequestEntity.IFSCCode = request.IFSCCode;
            PaymentRequestEntity.BankCode = request.BankCode;
            PaymentRequestEntity.BankAccountNumber = request.BankAccountNumber;
            PaymentRequestEntity.Remark = request.Remark;
            PaymentRequestEntity.PaymentMode = request.PaymentMode;
            PaymentRequestEntity.RequestedDate = Convert.ToDateTime(request.RequestedDate);
            // The full mode list is loaded first and then narrowed below by the request's mode;
            // other modes keep the full list.
            cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).ToList();

            switch (request.PaymentMode)
            {
                case "FT":
                    // These branches follow the same mode rules as
                    // cboBankAcc_SelectedIndexChanged, but test the IFSC on the form entity.
                    if (PaymentRequestEntity.IFSCCode != "")
                    {
                        cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember == BankUploadModeSC.NEFT.ToString() || y.CValueMember == BankUploadModeSC.Transfer.ToString() || y.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                        cmbPayMode.SelectedIndex = 0;
                        cmbPayMode.IsReadOnly = false;
                    }
                    else
                    {
                        cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember == BankUploadModeSC.Transfer.ToString()).ToList();
                        cmbPayMode.SelectedIndex = 0;
                        MyControlManager.SetIsRequired(txtIFSCCode, false);
                        cmbPayMode.IsReadOnly = false;
                    }
                    break;
                case "CHQ":
                case "DD":
                case "CASH":
                    MyControlManager.SetIsRequired(txtIFSCCode, false);
                    if (PaymentRequestEntity.IFSCCode != "")
                    {
                        MyControlManager.SetIsRequired(txtIFSCCode, true);
                        cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember == BankUploadModeSC.NEFT.ToString() || y.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                        cmbPayMode.SelectedIndex = 0;
                        cmbPayMode.IsReadOnly = false;
                    }
                    else
                    {
                        cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember != BankUploadModeSC.Transfer.ToString()).ToList();
                        cmbPayMode.SelectedIndex = 0;
                        cmbPayMode.IsReadOnly = false;
                    }
                    break;
                case "NEFT":
                case "RTGS":
                    cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember == BankUploadModeSC.NEFT.ToString() || y.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                    // NEFT selects index 1 and RTGS index 0 within the two filtered entries, which
                    // depends on their order in the BankUploadMode resource.
                    if (request.PaymentMode.Equals("NEFT"))
                        cmbPayMode.SelectedIndex = 1;
                    else
                        cmbPayMode.SelectedIndex = 0;
                    MyControlManager.SetIsRequired(txtIFSCCode, true);
                    break;
            }

            cboBenAccNo.SelectedItem = request;
            // Only a delete continues automatically; DeleteRequest sends it when the token is
            // non-zero.
            if (tlsOpr.CurrFormState == AppControls.FormStates.Delete)
                DeleteRequest();
        }

        private void _Proxy_SetPaymentRequestCompleted(object sender, SetPaymentRequestCompletedEventArgs e)
        {
            // Removes itself, then on success clears the form and account list, locks the fields,
            // commits the toolbar and shows the service's message.
            _Proxy.SetPaymentRequestCompleted -= new EventHandler<SetPaymentRequestCompletedEventArgs>(_Proxy_SetPaymentRequestCompleted);
            ShowTimer = false;
            // Clearing the save guard after an error lets the next save call the service again.
            if (e.Error != null)
                dummy = false;
            if (DeCompressor.ErrorHandle(e.Error, "") && e.Result != null)
            {
                PaymentRequestEntity = new PaymentRequestEntity();
                ClearDataGridData();
                SourceClientAccount = new List<PayClientBank>();
                SetRequiredFields(false);
                ControlEnableHelper(false);
                tlsOpr.CommitTransaction();
                // A reply containing "OK:" loses its first three characters, so "OK:Saved" is
                // shown as "Saved".
                string message = e.Result.Contains("OK:") ? e.Result.Remove(0, 3) : e.Result;
                ShowSavedSuccessfully(message);
            }
        }

        #endregion

        #region CRUD METHODS
        #region ADD
        /// <summary>
        /// Starts an add with a blank entity, no accounts and the full mode list unselected, then
        /// opens and marks the entry fields required.
        /// </summary>
        bool Operations_AddClicked()
        {
            // Resets the guard that lets Operations_SaveClicked send the request once.
            dummy = false;
            PaymentRequestEntity = new PaymentRequestEntity();
            SourceClientAccount = new List<PayClientBank>();
            cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).ToList();
            cmbPayMode.SelectedIndex = -1;
            _currFormState = BriroRex.Extended.GetCurrentFormState(tlsOpr);
            _oldClient = string.Empty;
            ControlEnableHelper(true);
            SetRequiredFields(true);
            // Focus is queued on the dispatcher so it runs after the fields opened above are
            // enabled.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                cboClientCode.Focus();
            }));
            return true;
        }
        #endregion

        #region VALIDATION

        /// <summary>
        /// Checks run in order and each failure sets the flag false and overwrites msg, so only the
        /// last failing message is shown while every failed check still blocks the save.
        /// </summary>
        bool Operations_ValidateClicked()
        {
            bool _ReturnFlag = true;
            string msg = string.Empty;
            // A null amount counts as 0, so balanceLeft equals the clear balance.
            double? requestedAmt = PaymentRequestEntity.ReceivedAmt.Equals(null) ? 0 : PaymentRequestEntity.ReceivedAmt;
            double balanceLeft = PaymentRequestEntity.ClearBalance - Convert.ToDouble(requestedAmt);
            if (!string.IsNullOrWhiteSpace(PaymentRequestEntity.Clientcode))
            {
                // An amount above the clear balance is cleared from the form and refused.
                if (PaymentRequestEntity.ReceivedAmt > PaymentRequestEntity.ClearBalance)
                {
                    PaymentRequestEntity.ReceivedAmt = null;
                    msg = "The clearbalance amount in the Cash / Collateral Ledger is not sufficient. It cannot take the margin requested amount.";
                    _ReturnFlag = false;
                }
                // Leaving less than 10 but more than 0 is refused; for example a clear balance of
                // 1000 and a request of 995 leaves 5 and fails, while 1000 leaves 0 and passes.
                if (balanceLeft < 10 && balanceLeft > 0)
                {
                    PaymentRequestEntity.ReceivedAmt = null;
                    msg = "The Balance in the Cash / Collateral Ledger is not sufficient. It cannot take the margin requested amount.";
                    _ReturnFlag = false;
                }
                // An amount below 1 is refused; a null amount makes this and the later amount
                // tests false.
                if (PaymentRequestEntity.ReceivedAmt < 1)
                {
                    PaymentRequestEntity.ReceivedAmt = null;
                    msg = "Requested amount should be more than 0";
                    _ReturnFlag = false;
                }
                // At 200000 or more NEFT is switched to RTGS and refused so the user confirms;
                // below 200000 RTGS is switched to NEFT the same way, and either mode without an
                // IFSC is refused.
                if (PaymentRequestEntity.ReceivedAmt >= 200000)
                {
                    if ("NEFT".Equals(PaymentRequestEntity.PaymentMode))
                    {
                        cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                        cmbPayMode.SelectedIndex = 0;
                        PaymentRequestEntity.PaymentMode = Convert.ToString(((ComboBoxData)cmbPayMode.SelectedItem).CValueMember);
                        cmbPayMode.IsReadOnly = false;
                        msg = "NEFT not alloeed for fund transfer amount Rs. 200000 or above," + Environment.NewLine + "Please change RTGS mode or amount less than 200000";
                        _ReturnFlag = false;
                        if (string.IsNullOrWhiteSpace(PaymentRequestEntity.IFSCCode))
                        {
                            MyControlManager.SetIsRequired(txtIFSCCode, true);
                            msg = "IFSC Code is required for Payment mode RTGS.";
                            _ReturnFlag = false;
                        }
                    }
                    if ("RTGS".Equals(PaymentRequestEntity.PaymentMode))
                    {
                        if (string.IsNullOrWhiteSpace(PaymentRequestEntity.IFSCCode))
                        {
                            MyControlManager.SetIsRequired(txtIFSCCode, true);
                            msg = "IFSC Code is required for Payment mode RTGS.";
                            _ReturnFlag = false;
                        }
                    }
                }
                else if (PaymentRequestEntity.ReceivedAmt < 200000)
                {
                    if ("RTGS".Equals(PaymentRequestEntity.PaymentMode))
                    {
                        cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).Where(y => y.CValueMember == BankUploadModeSC.NEFT.ToString()).ToList();
                        cmbPayMode.SelectedIndex = 0;
                        PaymentRequestEntity.PaymentMode = Convert.ToString(((ComboBoxData)cmbPayMode.SelectedItem).CValueMember);
                        cmbPayMode.IsReadOnly = false;
                        msg = "RTGS mode not allowed for fund transfer 200000 less rupees!";
                        _ReturnFlag = false;
                        if (string.IsNullOrWhiteSpace(PaymentRequestEntity.IFSCCode))
                        {
                            MyControlManager.SetIsRequired(txtIFSCCode, true);
                            msg = "IFSC Code is required for Payment mode RTGS.";
                            _ReturnFlag = false;
                        }
                    }
                    if ("NEFT".Equals(PaymentRequestEntity.PaymentMode))
                        if (string.IsNullOrWhiteSpace(PaymentRequestEntity.IFSCCode))
                        {
                            MyControlManager.SetIsRequired(txtIFSCCode, true);
                            msg = "IFSC Code is required for Payment mode RTGS.";
                            _ReturnFlag = false;
                        }
                }

                // An IFSC needs at least five characters with '0' fifth and four uppercase letters
                // A-Z first; for example "ABCD0123456" passes, while "abcd0123456" or
                // "ABCD1234567" is cleared and refused.
                if (!string.IsNullOrWhiteSpace(PaymentRequestEntity.IFSCCode))
                {
                    var strPattern = "[A-Z]";
                    string ifscCode = PaymentRequestEntity.IFSCCode;
                    if (ifscCode.Length < 5 || ifscCode.Substring(4, 1) != "0")
                    {
                        PaymentRequestEntity.IFSCCode = string.Empty;
                        msg = "IFSC Code is not Valid...!" + Environment.NewLine +
                              "The Format IFSC Code is: ABCD0123456" + Environment.NewLine +
                              "First Four digit must be in Uppercase Alphabet!" + Environment.NewLine +
                              "Fifth digit must be Zero(0)" + Environment.NewLine +
                              "Sixth to Eleventh digit must be in Alphanumeric!";
                        _ReturnFlag = false;
                    }

                    // Math.Min keeps Substring within the string when the code is shorter than
                    // four characters.
                    int intFirstFour = Regex.Matches(ifscCode.Substring(0, Math.Min(4, ifscCode.Length)), strPattern).Count;
                    if (intFirstFour < 4)
                    {
                        PaymentRequestEntity.IFSCCode = string.Empty;
                        msg = "IFSC Code is not Valid...!" + Environment.NewLine +
                              "The Format IFSC Code is: ABCD0123456" + Environment.NewLine +
                              "First Four digit must be in Uppercase Alphabet!" + Environment.NewLine +
                              "Fifth digit must be Zero(0)" + Environment.NewLine +
                              "Sixth to Eleventh digit must be in Alphanumeric!";
                        _ReturnFlag = false;
                    }
                }
                else
                    if (!string.IsNullOrWhiteSpace(PaymentRequestEntity.PaymentMode) && (PaymentRequestEntity.PaymentMode.Equals("NEFT") || PaymentRequestEntity.PaymentMode.Equals("RTGS")))
                    {
                        msg = "IFSC Code is needed in case of mode NEFT or RTGS.";
                        _ReturnFlag = false;
                    }
            }
            else
            {
                msg = "Please Select Client Code...!";
                _ReturnFlag = false;
            }
            // The last message is shown before the control validation, so it appears even when
            // field validation also fails.
            if (!msg.Equals(string.Empty))
            { MyMessageBox MMB = MyMessageHelper.ShowMessage(msg); }
            // Field validation of the whole form overrides the flag: it returns false when any
            // required field is invalid.
            if (!MyValidationHelper.IsValid(this))
            {
                return false;
            }
            return _ReturnFlag;
        }
        #endregion

        #region SAVE
        /// <summary>
        /// Guard so one add or edit sends SetPaymentRequest only once; add and edit reset it, as
        /// does a failed save reply.
        /// </summary>
        Boolean dummy = false;
        bool Operations_SaveClicked()
        {
            // If the user's firm changed since the form opened, the operation is cancelled through
            // the toolbar and nothing is sent.
            if (_UserFirmName != BriroRex.User._Current.FirmNumber)
            {
                ShowInformation(Messages.SameFirmValidation);
                bool _cancel = tlsOpr.CancelFunc.Invoke();
                return false;
            }
            else
            {
                if (!dummy)
                    SetPaymentRequest();
                dummy = true;
                return true;
            }
        }
        #endregion

        #region EDIT
        /// <summary>
        /// Starts an edit: reloads the full mode list, loads the client's request from the service
        /// and opens the fields, putting focus on the amount.
        /// </summary>
        bool Operations_EditClicked()
        {
            dummy = false;
            cmbPayMode.ItemsSource = (Resources["BankUploadMode"] as BankUploadMode).BankUploadMod.Select(x => x).ToList();
            cmbPayMode.SelectedIndex = -1;
            _oldClient = string.Empty;
            _currFormState = BriroRex.Extended.GetCurrentFormState(tlsOpr);
            // LoadPayReq needs a client code on the form entity, which comes from the focused grid
            // row.
            LoadPayReq();
            ControlEnableHelper(true);
            SetRequiredFields(true);
            Dispatcher.BeginInvoke(new Action(() =>
            {
                txtReceivedAmt.Focus();
            }));
            return true;
        }
        #endregion
        #region DELETE
        /// <summary>
        /// With a stored token, the focused grid row decides: requests already forwarded
        /// ("Entrydonat") are refused, others are sent for deletion at once.
        /// </summary>
        bool Operations_DeleteClicked()
        {
            // Without a token the form is blanked so a client code can be typed; that code then
            // runs through status check, VerifyRequestStatus and LDUpdateQuery before
            // DeleteRequest.
            if (PaymentRequestEntity != null && PaymentRequestEntity.Token != 0)
            {
                // The grid's focused row must be a PayReqCliBank here, since its Entrydoneat is
                // read directly.
                selPayReqCliBank = dgvPaymentRequest.CurrentItem as PayReqCliBank;
                _oldClient = string.Empty;
                if (!selPayReqCliBank.Entrydoneat.Equals("Entrydonat"))
                {
                    SetPaymentRequest(true);
                    ControlEnableHelper(true);
                }
                else
                {
                    tlsOpr.CurrFormState = AppControls.FormStates.Browse;
                    SetRequiredFields(false);
                    ControlEnableHelper(false);
                    tlsOpr.CommitTransaction();
                    ClearDataGridData();
                    MyMessageBox MMB = MyMessageHelper.ShowMessage("The request has moved from the 'Payment Request' menu to 'Messaging service' menu for payment. To cancel the request, please contact the 'Account' department.");
                }
            }
            else
            {
                PaymentRequestEntity = new PaymentRequestEntity();
                if (tlsOpr.CurrFormState == AppControls.FormStates.Browse)
                    ClearDataGridData();
                SourceClientAccount = new List<PayClientBank>();
                _currFormState = BriroRex.Extended.GetCurrentFormState(tlsOpr);
                ControlEnableHelper(true);
                SetRequiredFields(true);
            }
            return true;
        }
        #endregion

        #region CANCEL

        bool Operations_CancelClicked()
        {
            // Clears the form, reloads the focused row when the toolbar is already back in Browse,
            // locks the fields and forgets the last checked client.
            PaymentRequestEntity = new PaymentRequestEntity();
            if (tlsOpr.CurrFormState == AppControls.FormStates.Browse)
                ClearDataGridData();
            _currFormState = BriroRex.Extended.GetCurrentFormState(tlsOpr);
            ControlEnableHelper(false);
            _oldClient = string.Empty;
            SetRequiredFields(false);
            return true;
        }
        #endregion

        #region InfoButton

        bool Operations_InfoCliked()
        {
            // Opens the ctrl+k shortcut help; Form_Keydown hides it again.
            ShowShortcutKeyInfo = true;
            return true;
        }
        #endregion

        #region BASE INTERFACE IMPLEMENTATION
        /// <summary>
        /// Title of this form.
        /// </summary>
        public string GetTitle()
        {
            return "Request for Fund";
        }

        /// <summary>
        /// Unsubscribes handlers, aborts both proxies and drops controls and resources; after this
        /// the instance cannot be used again because its controls are null.
        /// </summary>
        public void Dispose()
        {
            //Dispose Method Values
            _clientView = null;
            _oldClient = null;
            _currFormState = null;
            _Adhocsearch = null;
            _lookup.Clear();
            _lookup = null;
            _IndNonInd = 0;
            _Colm6 = _Colm5 = _Colm4 = _Colm3 = _Colm2 = _Colm1 = null;

            // Only the last day-to-day proxy is reachable, so its handlers are removed before
            // Abort ends any pending call.
            if (_Proxy != null)
            {
                _Proxy.LDGridDataCompleted -= new EventHandler<LDGridDataCompletedEventArgs>(_Proxy_LDGridDataCompleted);
                _Proxy.getPaymentRequestCompleted -= new EventHandler<getPaymentRequestCompletedEventArgs>(_Proxy_getPaymentRequestCompleted);
                _Proxy.SetPaymentRequestCompleted -= new EventHandler<SetPaymentRequestCompletedEventArgs>(_Proxy_SetPaymentRequestCompleted);
                _Proxy.LDClientDebarredCompleted -= new EventHandler<LDClientDebarredCompletedEventArgs>(_Proxy_LDClientDebarredCompleted);
                _Proxy.LDUpdateQueryCompleted -= new EventHandler<LDUpdateQueryCompletedEventArgs>(_Proxy_LDUpdateQueryCompleted);
                _Proxy.Abort();
                _Proxy = null;
            }

            // The master proxy is handled the same way.
            if (_proxy != null)
            {
                _proxy.getClientViewCompleted -= new EventHandler<MasterProxy.getClientViewCompletedEventArgs>(Proxy_getClientViewCompleted);
                _proxy.getClientViewUDSwiseCompleted -= new EventHandler<MasterProxy.getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
                _proxy.Abort();
                _proxy = null;
            }

            // Detaches the search window handlers and clears its grid before dropping it.
            if (SearchClient != null)
            {
                SearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                SearchClient.SearchDone -= new AppControls.LDSearchWindow.WorkDoneEventHandler(gcSearchClient_MouseLeftButtonUp);
                SearchClient.Closed -= new EventHandler(gcSearchClient_Closed);
                SearchClient.ItemsSource = null;
                SearchClient.Columns.Clear();
                SearchClient.GridControl.Columns.Clear();
                SearchClient.GridControl.ItemsSource = null;
                SearchClient = null;
            }

            if (ListBOXItems != null)
            {
                ListBOXItems.Clear();
                ListBOXItems = null;
            }

            _PayReqCliBanklist = null;
            _status = null;
            _debarredstatus = null;
            _checkpanOld = null;
            _debarredOnly = null;
            _PaymentRequestEntity = null;
            _StoreClientAccount = null;
            selclientbank = null;
            selPayReqCliBank = null;
            _UserFirmName = null;
            _RefNo = null;

            // Event handlers are removed before each control field is set to null.
            this.cmbPayMode.SelectedIndexChanged -= new RoutedEventHandler(cboPayMode_SelectedIndexChanged);
            cmbPayMode.ItemsSource = cmbFilUploadMod.ItemsSource = cmbFilGrpBySts.ItemsSource = null;
            this.cmbPayMode = this.cmbFilGrpBySts = this.cmbFilUploadMod = null;
            this.cboClientCode.SearchClicked -= cboClientCode_SearchClicked;
            this.cboClientCode.LostKeyboardFocus -= cboClientCode_LostKeyboardFocus;
            this.cboClientCode = null;
            this.cboBenAccNo.SelectedIndexChanged -= new RoutedEventHandler(cboBankAcc_SelectedIndexChanged);
            cboBenAccNo.PopupContentTemplate = null;
            this.cboBenAccNo.ItemsSource = null;
            this.cboBenAccNo = null;

            this.chkFilBnkRefNo.Checked -= chkRefNo_Checked;
            this.chkFilBnkRefNo.Unchecked -= chkRefNo_Checked;
            this.chkFilBnkRefNo = null;
            this.ButtonSearch.Click -= MyButtonEdit_Click;
            this.ButtonSearch = null;
            this.KeyDown -= new KeyEventHandler(Form_Keydown);
            this.tlsOpr = null;
            this.pnlClient = null;
            this.LDGroup1 = null;
            this.txtClientPan.Text = null;
            this.txtClientPan.LostFocus -= txtClientPan_LostFocus;
            this.txtClientName.DataContext = null;
            this.txtRemark = this.txtIFSCCode = this.txtClientPan = this.txtFilValue2 = this.txtFilValue1 =
            this.txtFilbankRefNo = this.txtBankCode = this.txtBankName = this.txtReceivedAmt =
            this.txtClearBalance = this.txtLedgerBal = this.txtMaxPayout = this.txtClientName = null;
            this.disbursementDetails.Children.Clear();
            this.disbursementDetails = null;
            this.dtpDateFrom = this.dtpDateTo = null;
            this.itemChkRefNo = null;
            this.ButtonInfo = null;
            this.ButtonInfo1.Click -= ButtonInfo_Click_1;
            this.ButtonInfo1 = null;
            this.vwPaymentRequest.FocusedRowChanged -= new DevExpress.Xpf.Grid.FocusedRowChangedEventHandler(vwPaymentRequest_FocusedRowChanged);
            this.vwPaymentRequest = null;
            this.dgvPaymentRequest.ColumnsPopulated -= dgvPaymentRequest_ColumnsPopulated;
            this.dgvPaymentRequest.ItemsSource = null;
            this.dgvPaymentRequest.Columns.Clear();
            this.dgvPaymentRequest = null;
            // Named resources are cleared before the dictionary is emptied and dropped.
            this.Resources[("BankUploadMode")] = this.Resources[("PaymentRequest")] = this.Resources[("Client_code")] = this.Resources[("BankDetails")] = this.Resources[("Client_IfscCode_Client_IfscCode")] = null;
            this.Resources.Clear();
            this.Resources = null;
            this.LDMainlayout.Children.Clear();
            this.LDMainlayout.DataContext = null;
            this.LDMainlayout = null;
            this.DataContext = null;
            this.Content = null;
        }

        //Default Focus Control - Should Be Control that Gets Focus when the Control Get focus        
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                // The From date filter gets focus when the form is shown.
                return this.dtpDateFrom;
            }
        }

        //Exports Used Only for LDUserControl
        public AppControls.MyBackStage GetBackStageControl()
        {
            // This form has no backstage control.
            return null;
        }

        //Return Perticilar Controls are Implements the ICRUD interface
        public AppControls.Operations GetCRUDControl()
        {
            // The toolbar that carries the add, edit, delete and save operations.
            return tlsOpr;
        }

        /// <summary>
        /// Hooks the toolbar buttons to this form's handlers; without this call the toolbar has
        /// nothing to run for add, validate, save, edit, delete, cancel or info.
        /// </summary>
        public void IntializeCRUD()
        {
            //Intializing CRUD Control. Validation is Must
            tlsOpr.AddFunc = new Func<bool>(Operations_AddClicked);
            tlsOpr.ValidateFunc = new Func<bool>(Operations_ValidateClicked);
            tlsOpr.SaveFunc = new Func<bool>(Operations_SaveClicked);
            tlsOpr.EditFunc = new Func<bool>(Operations_EditClicked);
            tlsOpr.DeleteFunc = new Func<bool>(Operations_DeleteClicked);
            tlsOpr.CancelFunc = new Func<bool>(Operations_CancelClicked);
            tlsOpr.InfoFunc = new Func<bool>(Operations_InfoCliked);
        }

        #region ExcelReport
        public Object GetExcelParameters()
        {
            // This form provides no Excel parameters.
            return null;
        }
        #endregion
        #endregion

        #endregion

    }
}
