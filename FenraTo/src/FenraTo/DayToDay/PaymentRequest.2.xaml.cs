/*
 * Code-behind for a DevExpress/WPF form that lists payment requests in a grid and lets the user
 * add, edit or delete a client's payout request through the CRUD toolbar wired in IntializeCRUD.
 * Entering a client code starts a status check on the day-to-day service. Its reply fills four
 * status objects and two flags, and ClientStatusCheck then either refuses the operation and
 * returns to Idle or fetches balances and bank accounts. Save sends the bound
 * PaymentRequestEntity, which Validate checks against amount, mode and IFSC rules. Every service
 * call creates a fresh client in _Proxy or Proxy, and each completion handler detaches itself
 * before acting.
 */
#region Refereneces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using AppControls;
using FenraTo.LDErrorWriter;
using BriroRex;
using Model;
using DevExpress.Xpf.Grid;
using DevExpress.XtraRichEdit.Model;
using FenraTo.DayToDayProxy;
#endregion

namespace FenraTo.DayToDay
{
    /// <summary>
    /// Interaction logic for PaymentRequest.xaml
    /// </summary>
    public partial class PaymentRequest : BaseControl, IBaseControl
    {
        #region Properties
        /// <summary>
        /// The request being edited lives as the DataContext of the lyData layout, so every binding
        /// in that layout reads and writes this object; the getter returns null if anything other
        /// than a PaymentRequestEntity is set there.
        /// </summary>
        public PaymentRequestEntity PaymentRequestEntity
        {
            get { return this.lyData.DataContext as PaymentRequestEntity; }
            set
            {
                // Clearing first makes the bindings re-read even when the same instance is
                // assigned again, since a dependency property raises no change when it receives an
                // equal value.
                this.lyData.DataContext = null;
                this.lyData.DataContext = value;
            }
        }
        /// <summary>
        /// Bank accounts offered for the current client, kept only as the ItemsSource of
        /// cboBankAcc; it is cleared and reassigned the same way as the entity, so the combo
        /// rebinds on every assignment.
        /// </summary>
        private List<PayClientBank> SourceClientAccount
        {
            get { return this.cboBankAcc.ItemsSource as List<PayClientBank>; }
            set
            {
                this.cboBankAcc.ItemsSource = null;
                this.cboBankAcc.ItemsSource = value;
            }
        }
        #endregion
        #region Variables
        private List<ModClient> _clientList = null;
        private List<PayReqCliBank> lo = new List<PayReqCliBank>();
        /// <summary>
        /// True while the client has to be confirmed by PAN: set when the client is not in the
        /// user's branch or the typed PAN does not match, and cleared once the checks pass. Several
        /// handlers only go on when it is false.
        /// </summary>
        private bool BankDetails = false;
        /// <summary>
        /// Copied from ReplyMessage of the status check; ClientStatusCheck reads true as an
        /// existing request for the client and false as none.
        /// </summary>
        private bool PayReqClientStatus = false;
        /// <summary>
        /// Copied from ClinetinSameBr of the same reply; it decides whether the PAN has to be typed
        /// before going on.
        /// </summary>
        private bool PayClinetinSameBr = false;
        /// <summary>
        /// Client code last sent to the status check. Lost-focus handling compares against it so an
        /// unchanged code is not checked again; Add, Edit, Delte and Cancel clear it.
        /// </summary>
        private string TempCode = string.Empty;
        /// <summary>
        /// Form state string taken from the CRUD control in Add, Edit, Cancel and the blank-entity
        /// path of Delte; the status-check reply compares it with "I" and "U".
        /// </summary>
        private string CrudState = string.Empty;
        private List<ComboBoxData> _cboSelect = new List<ComboBoxData>();
        /// <summary>
        /// The four status objects are replaced on each status-check reply, one per list in the
        /// reply container, and read by ClientStatusCheck and the PAN handler.
        /// </summary>
        private PayReqClientStatusCheck PayInActiveSuspended = new PayReqClientStatusCheck();
        private PayReqClientStatusCheck DebarredClient = new PayReqClientStatusCheck();
        private PayReqClientStatusCheck PanCheck = new PayReqClientStatusCheck();
        private PayReqClientStatusCheck PaymentEntryStatus = new PayReqClientStatusCheck();
        /// <summary>
        /// _Proxy is recreated for every day-to-day service call, so it holds the most recent
        /// client; completion handlers and Dispose detach from whatever it holds at that moment.
        /// </summary>
        private DayToDayServiceClient _Proxy = null;
        private FenraTo.MasterProxy.MasterServiceClient Proxy = null;
        private PaymentRequestEntity _Payment = new PaymentRequestEntity();
        /// <summary>
        /// Bank item built by fnUpdateRequ to re-select the request's current account during Edit.
        /// </summary>
        private PayClientBank tempc = new PayClientBank();
        /// <summary>
        /// Account last picked in cboBankAcc.
        /// </summary>
        private PayClientBank _PayClientBank = null;
        private List<tbllds> lstShortcutInfo = new List<tbllds>();
        /// <summary>
        /// Grid row read by Delte to see where the request was entered.
        /// </summary>
        private PayReqCliBank _PayReqCliBank = null;
        /// <summary>
        /// Firm captured when the form is built; Save refuses to send if the user's current firm
        /// has changed since.
        /// </summary>
        private string FirmNumber = User._Current.FirmNumber;
        /// <summary>
        /// tnEntirerefno and tcReferencenumber are the reference-number filter last sent by
        /// IntialGridData: 1 with an empty number when chkRefNo is checked, otherwise 0 with the
        /// typed number.
        /// </summary>
        private int tnEntirerefno = 0;
        private string tcReferencenumber = string.Empty;
        /// <summary>
        /// Received amount of the row last shown through fnPayRequpdate; during Edit fnUpdateRequ
        /// writes it back into the entity in place of the refreshed server values.
        /// </summary>
        private double? RcdAmt = 0;
        /// <summary>
        /// Error flag passed by ref into ClientStatusCheck, which only ever sets it to true; the
        /// PAN handler clears it before each call, while the other callers pass it as it stands.
        /// </summary>
        private bool haserror = false;
        #endregion Variables
        /// <summary>
        /// Order matters: the controls exist only after InitializeComponent, and InitializePage
        /// reads FromDate, ToDate and cboPayStatus.
        /// </summary>
        public PaymentRequest()
        {
            InitializeComponent();
            ShortCutBind();

            // A static DevExpress setting, so it applies to every grid control in the process, not
            // only to this form's grid.
            DataControlBase.AllowInfiniteGridSize = true;

            InitializePage();
        }
        /// <summary>
        /// Fills the shortcut help grid with five rows: STr1 holds the action, STr2 the key text
        /// and STr3 the description. Only the help table is built here.
        /// </summary>
        private void ShortCutBind()
        {
            this.lstShortcutInfo.Add(new tbllds
            {
                STr1 = "Add",
                STr2 = "Ctrl + A",
                STr3 = "Add New Data"
            });
            this.lstShortcutInfo.Add(new tbllds
            {
                STr1 = "Edit",
                STr2 = "Ctrl + E",
                STr3 = "Edit Existing Data"
            });
            this.lstShortcutInfo.Add(new tbllds
            {
                STr1 = "Delete",
                STr2 = "Ctrl + D",
                STr3 = "Delete Data"
            });
            this.lstShortcutInfo.Add(new tbllds
            {
                STr1 = "Save",
                STr2 = "Ctrl + S",
                STr3 = "Save Data"
            });
            this.lstShortcutInfo.Add(new tbllds
            {
                STr1 = "Cancel",
                STr2 = "Ctrl + C",
                STr3 = "Cancel Work"
            });
            ShortcutKeyInfo.FillGrid(this.lstShortcutInfo, true);
        }
        /// <summary>
        /// Starts in view mode: inputs are disabled, both dates are set to now, and the first
        /// status is selected so IntialGridData has a status to send; then all required marks are
        /// cleared and the search field list is loaded.
        /// </summary>
        private void InitializePage()
        {
            IsActive(false);
            FromDate.DateTime = ToDate.DateTime = DateTime.Now;
            cboPayStatus.SelectedIndex = 0;
            IntialGridData("1");
            isRequired();
            GetPaymentRequestInitialData();
        }
        #region Procedures/Function
        /// <summary>
        /// Switches between entry and view mode. Entry controls and the search layout follow Value,
        /// while the date pickers take the opposite, so dates can be changed only while nothing is
        /// being entered.
        /// </summary>
        private void IsActive(bool Value)
        {
            MyControlManager.IsEnabled(this, "IsEnableData", Value);
            MyExtendedMethods.IsEnabled(lySearch, Value);
            txtClientName.IsEnabled = txtClientPan.IsEnabled = txtMaxPayOut.IsEnabled = txtReqPayout.IsEnabled = txtClearBalance.IsEnabled = txtIFSCCode.IsEnabled = txtLedgerBalance.IsEnabled = txtRemark.IsEnabled = cboPayMode.IsEnabled = cboBankAcc.IsEnabled = Value;
            FromDate.IsEnabled = ToDate.IsEnabled = !Value;
        }
        /// <summary>
        /// Requests the grid rows for the chosen dates, status and filter. tcMainString is passed
        /// through as given: InitializePage sends "1", the refresh button an empty string and the
        /// search button the SQL condition built in ButtonInfo_Click_1. The reply arrives in
        /// _Proxy_LDGridDataCompleted.
        /// </summary>
        private void IntialGridData(String tcMainString)
        {
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();

            // IsChecked is nullable. Unchecked (false) takes the first branch and sends the typed
            // number. Checked, and also indeterminate, take the second branch: for null, !null ==
            // true is false. That branch sends 1 with no number.
            if ((!this.chkRefNo.IsChecked == true))
            {
                tnEntirerefno = 0;
                tcReferencenumber = this.ctxtRefNo.Text;
            }
            else
            {
                tnEntirerefno = 1;
                tcReferencenumber = string.Empty;
            }

            _Proxy.LDGridDataCompleted += new EventHandler<LDGridDataCompletedEventArgs>(_Proxy_LDGridDataCompleted);
            // Casts the selected status item to ComboBoxData, so cboPayStatus needs a selection;
            // InitializePage sets index 0 before the first call.
            _Proxy.LDGridDataAsync(FromDate.DateTime, ToDate.DateTime, ((Model.ComboBoxData)(this.cboPayStatus.SelectedItem)).CValueMember, tcMainString, tnEntirerefno, tcReferencenumber);
        }
        /// <summary>
        /// Fetches balances, bank accounts and existing rows for the entity's client code and PAN;
        /// the reply is handled by _Proxy_getPaymentRequestCompleted. Without a client code it
        /// stops the busy indicator and points the user to cboClientCode instead.
        /// </summary>
        private void GetBankDetails()
        {
            ShowTimer = true;
            if ((PaymentRequestEntity != null) && !String.IsNullOrWhiteSpace(PaymentRequestEntity.Clientcode))
            {
                _Proxy = ServiceFactory.CreateDayToDayClient();
                _Proxy.getPaymentRequestAsync(PaymentRequestEntity.Clientcode, PaymentRequestEntity.PanNumber, BriroRex.Extended.GetCurrentFormState(CRUD));
                _Proxy.getPaymentRequestCompleted += new EventHandler<getPaymentRequestCompletedEventArgs>(_Proxy_getPaymentRequestCompleted);
            }
            else
            {
                ShowTimer = false;
                MyMessageHelper.ShowMessage("Enter client code", this.cboClientCode);
            }
        }
        /// <summary>
        /// Sends the whole entity, serialized, with the current form state as UserAction. The same
        /// call serves add, edit and delete; on this side they differ only in UserAction. Status is
        /// reset to PENDING on every send.
        /// </summary>
        private void SetPaymentRequest(bool IsCancel = true)
        {
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            PaymentRequestEntity.UserAction = BriroRex.Extended.GetCurrentFormState(CRUD);
            PaymentRequestEntity.Status = "PENDING";
            _Proxy.SetPaymentRequestAsync(Serialization.Client.Serialize(PaymentRequestEntity));
            _Proxy.SetPaymentRequestCompleted += new EventHandler<SetPaymentRequestCompletedEventArgs>(_Proxy_SetPaymentRequestCompleted);
        }
        /// <summary>
        /// Count is the number of loaded clients whose code equals TempCode. Zero means the client
        /// is not in the list: PAN entry is opened and made required, and BankDetails is set so
        /// later steps wait for the PAN. Any other count locks the PAN field again.
        /// </summary>
        private void isClientExist(Int32 Count)
        {
            if (Count.Equals(0))
            {
                this.BankDetails = true;
                this.txtClientPan.IsEnabled = true;
                this.txtClientPan.IsReadOnly = false;
                MyControlManager.SetIsRequired(this.txtClientPan, true);
                if (SearchPanel.IsOpen) SearchPanel.StartCloseAnimation();
                MyMessageHelper.ShowMessage("Client does not exist to your Branch. Please Enter Pan Number", this.txtClientPan);
            }
            else
            {
                MyControlManager.SetIsRequired(txtClientPan, false);
                BankDetails = false;
                txtClientPan.IsEnabled = false;
                txtClientPan.IsReadOnly = true;
            }
        }
        /// <summary>
        /// Same outcome keyed on a flag: true opens PAN entry, false locks it. The status-check
        /// reply passes the negation of ClinetinSameBr, so a client from another branch gets true.
        /// </summary>
        private void isClientExist(bool isExists)
        {
            if (isExists)
            {
                this.BankDetails = true;
                this.txtClientPan.IsEnabled = true;
                this.txtClientPan.IsReadOnly = false;
                MyControlManager.SetIsRequired(this.txtClientPan, true);
                if (SearchPanel.IsOpen) SearchPanel.StartCloseAnimation();
                MyMessageHelper.ShowMessage("Client does not exist to your Branch. Please Enter Pan Number", this.txtClientPan);
            }
            else
            {
                MyControlManager.SetIsRequired(txtClientPan, false);
                BankDetails = false;
                txtClientPan.IsEnabled = false;
                txtClientPan.IsReadOnly = true;
            }
        }
        /// <summary>
        /// Maps a grid row onto a new entity for display, taking bank, mode and status from the
        /// row. It also remembers the row's received amount in RcdAmt for a later edit.
        /// </summary>
        private PaymentRequestEntity fnPayRequpdate(PayReqCliBank lo)
        {
            PaymentRequestEntity Temp = new PaymentRequestEntity
            {
                Clientcode = lo.Clientcode,
                ClientName = lo.ClientName,
                MaxPayout = lo.MaxPayout,
                LedgerBal = lo.LedgerBal,
                ClearBalance = lo.ClearBalance,
                ReceivedAmt = lo.ReceivedAmt,
                BankAccountNumber = lo.BankAccountNumber,
                PaymentMode = lo.PaymentMode,
                IFSCCode = lo.IFSCCode,
                Remark = lo.Remark,
                PanNumber = lo.PanNumber,
                Status = lo.Status,
                BankCode = lo.BankCode,
                BankName = lo.BankName,
                Token = Convert.ToInt32(lo.Token),
                RequestedDate = Convert.ToDateTime(lo.RequestedDate)

            };
            RcdAmt = lo.ReceivedAmt;
            return Temp;
        }
        /// <summary>
        /// Shows the focused grid row in the form, or a blank entity when there is none. Edit and
        /// Delete are enabled only for rows whose Status is exactly "PENDING". It is called on row
        /// focus changes in Idle and after every refused or finished operation to bring the form
        /// back to view mode.
        /// </summary>
        private void View()
        {
            _Payment = new PaymentRequestEntity();
            MyControlManager.SetIsRequired(txtClientPan, false);
            txtClientPan.IsEnabled = false;
            txtClientPan.IsReadOnly = true;
            if (dgvPaymentRequest.CurrentItem == null)
            {
                this.CRUD.SetEnable(ButtonType.Edit, false);
                this.CRUD.SetEnable(ButtonType.Delete, false);
            }
            else
            {
                _Payment = fnPayRequpdate(dgvPaymentRequest.CurrentItem as PayReqCliBank);
                if (_Payment != null)
                {
                    // Report dates follow the current From and To pickers in day/month/year form.
                    vwPaymentRequest.RptStartDate = this.FromDate.DateTime.ToString("dd/MM/yyyy");
                    vwPaymentRequest.RptEndDate = this.ToDate.DateTime.ToString("dd/MM/yyyy");
                }
                if (_Payment.Status == "PENDING")
                {
                    this.CRUD.SetEnable(ButtonType.Edit, true);
                    this.CRUD.SetEnable(ButtonType.Delete, true);
                }
                else
                {
                    this.CRUD.SetEnable(ButtonType.Edit, false);
                    this.CRUD.SetEnable(ButtonType.Delete, false);
                }
            }
            PaymentRequestEntity = _Payment;
        }
        /// <summary>
        /// Starts the client status check for a code. The reply in _Proxy_LDClientDebarredCompleted
        /// fills the four status objects and continues into ClientStatusCheck or PAN entry.
        /// </summary>
        private void genListCheckDupRec(String TempCode)
        {
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.LDClientDebarredAsync(TempCode);
            _Proxy.LDClientDebarredCompleted += new EventHandler<LDClientDebarredCompletedEventArgs>(_Proxy_LDClientDebarredCompleted);
        }
        /// <summary>
        /// Decides, from the last status reply, whether the current operation may go on. When it
        /// may not, it shows the reason, returns the CRUD control to Idle, commits and re-shows the
        /// grid row. When it may, it fetches bank details, or for a web-entered pending delete it
        /// loads the request to delete.
        /// </summary>
        private void ClientStatusCheck(ref bool hasError)
        {
            // An existing request was reported for this client.
            if (PayReqClientStatus.Equals(true))
            {
                ShowTimer = false;
                if (SearchPanel.IsOpen) SearchPanel.StartCloseAnimation();
                // PAN confirmation still pending: anything but Edit is refused, since the client
                // already has a request.
                if (this.BankDetails.Equals(true))
                {
                    if (!this.CRUD.CurrFormState.Equals(FormStates.Edit))
                    {
                        IsActive(false);
                        isRequired(false);
                        hasError = true;
                        ShowError("Request already there for this Client. Please Click on Edit to update the Request");
                        dgvPaymentRequest.Focus();
                        this.CRUD.CurrFormState = FormStates.Idle;
                        this.CRUD.CommitTransaction();
                        View();
                    }
                }
                else if (!this.BankDetails.Equals(true))
                {
                    // Adding while a request exists: the message depends on its status and on
                    // where it was entered. Whatever the status, the form returns to Idle
                    // afterwards, but hasError is set only in the three listed cases.
                    if (this.CRUD.CurrFormState.Equals(FormStates.New))
                    {
                        IsActive(false);
                        if (PaymentEntryStatus.PayReqCSTATUS.Equals("IN PROCESS"))
                        {
                            hasError = true;
                            ShowError("Since Request Status is IN PROCESS for this Client. You Cannot Add this Record");
                            dgvPaymentRequest.Focus();
                        }
                        else if (PaymentEntryStatus.PayReqCSTATUS.Equals("PENDING") && PaymentEntryStatus.PayReqENTRYDONEAT.Equals("H.O."))
                        {
                            hasError = true;
                            ShowError("Request already PENDING AT H.O. for this Client. You cannot Add/Update/Delete this Request");
                            dgvPaymentRequest.Focus();
                        }
                        else if (PaymentEntryStatus.PayReqCSTATUS.Equals("PENDING") && !PaymentEntryStatus.PayReqENTRYDONEAT.Equals("H.O."))
                        {
                            hasError = true;
                            ShowError("Request already there for this Client. Please Click on Edit to update the Request");
                            dgvPaymentRequest.Focus();
                        }
                        this.CRUD.CurrFormState = FormStates.Idle;
                        this.CRUD.CommitTransaction();
                        View();
                    }
                    else if (this.CRUD.CurrFormState.Equals(FormStates.New) || this.CRUD.CurrFormState.Equals(FormStates.Edit))
                    {
                        if (PaymentEntryStatus.PayReqCSTATUS.Equals("IN PROCESS") && this.CRUD.CurrFormState.Equals(FormStates.Edit))
                        {
                            IsActive(false);
                            hasError = true;
                            ShowError("Since Request Status is IN PROCESS for this Client. You Cannot edit this Record");
                            dgvPaymentRequest.Focus();
                            this.CRUD.CurrFormState = FormStates.Idle;
                            this.CRUD.CommitTransaction();
                            View();
                        }
                        else if (PaymentEntryStatus.PayReqCSTATUS.Equals("PENDING") && PaymentEntryStatus.PayReqENTRYDONEAT.Equals("H.O.") && this.CRUD.CurrFormState.Equals(FormStates.Edit))
                        {
                            IsActive(false);
                            hasError = true;
                            ShowError("Request already PENDING AT H.O. for this Client. You cannot Add/Update/Delete this Request");
                            dgvPaymentRequest.Focus();
                            this.CRUD.CurrFormState = FormStates.Idle;
                            this.CRUD.CommitTransaction();
                            View();
                        }
                        else
                        {
                            BankDetails = false;
                            GetBankDetails();
                        }
                    }
                    else if (this.CRUD.CurrFormState.Equals(FormStates.Delete))
                    {
                        if (PaymentEntryStatus.PayReqCSTATUS.Equals("IN PROCESS"))
                        {
                            IsActive(false);
                            hasError = true;
                            ShowError("Since Request Status is IN PROCESS for this Client. You Cannot Delete this Record");
                            this.CRUD.CurrFormState = FormStates.Idle;
                            this.CRUD.CommitTransaction();
                            View();
                        }
                        else if (PaymentEntryStatus.PayReqCSTATUS.Equals("PENDING") && PaymentEntryStatus.PayReqENTRYDONEAT.Equals("H.O."))
                        {
                            IsActive(false);
                            hasError = true;
                            ShowError("Request already PENDING AT H.O. for this Client. You cannot Delete this Request");
                            this.CRUD.CurrFormState = FormStates.Idle;
                            this.CRUD.CommitTransaction();
                            View();
                        }
                        else if (PaymentEntryStatus.PayReqCSTATUS.Equals("PENDING") && PaymentEntryStatus.PayReqENTRYDONEAT.Equals("Web"))
                        {

                            ShowTimer = true;
                            _Proxy = ServiceFactory.CreateDayToDayClient();
                            _Proxy.LDUpdateQueryCompleted += new EventHandler<LDUpdateQueryCompletedEventArgs>(_Proxy_LDUpdateQueryCompleted);
                            _Proxy.LDUpdateQueryAsync(TempCode);
                        }
                    }
                }
            }
            else if (PayReqClientStatus.Equals(false))
            {
                if (this.CRUD.CurrFormState.Equals(FormStates.Delete))
                {
                    IsActive(false);
                    isRequired(false);
                    ShowError("No Records Exist to delete the Records");
                    this.CRUD.CurrFormState = FormStates.Idle;
                    this.CRUD.CommitTransaction();
                    View();
                }
                else
                {
                    if (this.BankDetails.Equals(false))
                    {
                        BankDetails = false;
                        IsActive(true);
                        GetBankDetails();
                    }
                }
            }
        }
        /// <summary>
        /// Sets the required mark on all entry controls together. The PAN field is always cleared
        /// here; isClientExist turns it on when needed, and the IFSC field is adjusted again by the
        /// mode handlers.
        /// </summary>
        private void isRequired(bool TrueFalse = false)
        {
            MyControlManager.SetIsRequired(cboClientCode, TrueFalse);
            MyControlManager.SetIsRequired(txtClientPan, false);
            MyControlManager.SetIsRequired(txtMaxPayOut, TrueFalse);
            MyControlManager.SetIsRequired(txtReqPayout, TrueFalse);
            MyControlManager.SetIsRequired(cboBankAcc, TrueFalse);
            MyControlManager.SetIsRequired(cboPayMode, TrueFalse);
            MyControlManager.SetIsRequired(txtIFSCCode, TrueFalse);
        }
        /// <summary>
        /// Fills the search field list. Each CValueMember is a SQL condition fragment ending in
        /// "between", which ButtonInfo_Click_1 completes with two quoted values, so a new entry
        /// must keep that shape.
        /// </summary>
        private void GetPaymentRequestInitialData()
        {
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Reference Number", CValueMember = " and TBLPAYREQUEST.nTokennumber between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Request Date", CValueMember = " and trunc(TBLPAYREQUEST.DREQUESTDATE) between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Client Code", CValueMember = " and Upper(TBLPAYREQUEST.CCLIENTCODE) between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Client Name", CValueMember = " and Trim(Ldfibs.Fibsacct) between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Branch Code", CValueMember = " and Trim(Ldfibs.Brcode) between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Accepted Mode", CValueMember = " and Upper(TBLPAYBANKREC.CACCEPTEDMODE) between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Amount", CValueMember = " and TBLPAYREQUEST.NAMOUNTREQUESTED between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Approved By", CValueMember = " and Trim(Upper(TBLPAYREQUEST.cApprovedby)) between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Bank Account Number", CValueMember = " and TBLPAYBANKREC.CBANKACCOUNTNUMBER between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Bank Name", CValueMember = " and Trim(BANK.fibsacct) between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Remark", CValueMember = " and TBLPAYREQUEST.CUSERNOTES between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Status", CValueMember = " and TBLPAYREQUEST.CSTATUS between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Transfer Mode", CValueMember = " and Upper(TBLPAYBANKREC.CBANKMODEOFTRANSFER) between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Approved Date", CValueMember = " and trunc(dAddproveddate) between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Voucher Number", CValueMember = " and TBLPAYREQUEST.CVOUCHERNUMBER between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Realization Status", CValueMember = " and TBLPAYREQUEST.CRealizationStatus between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "IFSC Code", CValueMember = " and TBLPAYBANKREC.CIFSCCODE between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Punch by", CValueMember = " and Upper(TBLPAYREQUEST.CREQUESTEDBY) between " });
            this._cboSelect.Add(new ComboBoxData { DisplayMember = "Punch at", CValueMember = " and Upper(Trim(TBLPAYREQUEST.cEntrydoneat)) between " });
            cboSelect.ItemsSource = this._cboSelect;
        }
        /// <summary>
        /// Used during Edit when fresh data arrives. Only the balances and the client name come
        /// from the server copy, the amount is restored from RcdAmt, and bank, mode and IFSC stay
        /// as being edited. The current bank is then re-selected through a PayClientBank built from
        /// the entity and labelled "account - bank name".
        /// </summary>
        private void fnUpdateRequ(PaymentRequestEntity Temp)
        {
            PaymentRequestEntity.MaxPayout = Temp.MaxPayout;
            PaymentRequestEntity.LedgerBal = Temp.LedgerBal;
            PaymentRequestEntity.ClearBalance = Temp.ClearBalance;

            PaymentRequestEntity.ReceivedAmt = RcdAmt;

            PaymentRequestEntity.ClientName = Temp.ClientName;
            tempc = new PayClientBank
            {
                BankAccountNumber = PaymentRequestEntity.BankAccountNumber,
                BankCode = PaymentRequestEntity.BankCode,
                BankAccNumberName = PaymentRequestEntity.BankAccountNumber + " - " + PaymentRequestEntity.BankName,
                BankName = PaymentRequestEntity.BankName,
                ClientCode = PaymentRequestEntity.Clientcode,
                IFSCCode = PaymentRequestEntity.IFSCCode,
                PaymentMode = PaymentRequestEntity.PaymentMode
            };
            this.cboBankAcc.SelectedItem = tempc;
        }
        /// <summary>
        /// Handler for the CRUD Info button; Form_Keydown hides the panel again on K.
        /// </summary>
        private bool Info()
        {
            ShowShortcutKeyInfo = true;
            return true;
        }
        #endregion
        #region Events
        /// <summary>
        /// Applies GridColumnAttribute settings from the row type's properties to the generated
        /// columns. The row type is the first generic argument of the ItemsSource list, e.g.
        /// PayReqCliBank for List&lt;PayReqCliBank&gt;; a null or non-generic source leaves the
        /// columns untouched.
        /// </summary>
        private void dgvPaymentRequest_ColumnsPopulated(object sender, RoutedEventArgs e)
        {
            GridControl _gcgrid = (GridControl)sender;
            Type objtype = null;
            System.Collections.IList itemsSource = _gcgrid.ItemsSource as System.Collections.IList;
            if (itemsSource != null)
            {
                objtype = itemsSource.GetType();
                if (objtype.IsGenericType)
                {
                    Type[] typeVal = objtype.GetGenericArguments();
                    objtype = typeVal.First();
                }
                else
                    return;
            }
            else
                return;
            foreach (GridColumn col in _gcgrid.Columns)
            {
                PropertyInfo col1 = objtype.GetProperty(col.FieldName);
                if (col1 != null)
                {
                    GridColumnAttribute _fkAttribute = col1.GetCustomAttributes(typeof(GridColumnAttribute), false).SingleOrDefault() as GridColumnAttribute;
                    if (_fkAttribute != null)
                    {
                        col.Visible = _fkAttribute.Visible;
                        // Width and order are applied only when positive, and the header only when
                        // given, so zero or null keeps the grid's own value.
                        col.Width = _fkAttribute.Width > 0 ? _fkAttribute.Width : col.Width;
                        col.VisibleIndex = _fkAttribute.Order > 0 ? _fkAttribute.Order : col.VisibleIndex;
                        col.Header = _fkAttribute.Header ?? col.Header;
                        // Masks go on non-DateTime columns only, through a plain text editor.
                        if (_fkAttribute.EnableMask)
                        {
                            if (col.FieldType != typeof(DateTime))
                            {
                                col.EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings { MaskType = _fkAttribute.MaskKind, Mask = _fkAttribute.Mask, MaskUseAsDisplayFormat = _fkAttribute.MaskUseAsDisplayFormat };
                            }
                        }
                    }
                    else if (col.FieldType == typeof(Boolean))
                    {
                        MyTableView tv = (sender as GridControl).View as MyTableView;
                        col.Visible = tv.SelectionBoxVisible;
                    }
                }
            }
        }
        /// <summary>
        /// K hides the shortcut panel that Info opens.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.K)
                ShowShortcutKeyInfo = false;
        }
        /// <summary>
        /// Re-runs the status check for the displayed code, but not while a PAN confirmation is
        /// pending.
        /// </summary>
        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            if (!BankDetails) genListCheckDupRec(this.cboClientCode.DisplayText);
        }
        /// <summary>
        /// Refreshes with an empty filter, allowed only in Idle; the grid reply cancels the current
        /// CRUD transaction.
        /// </summary>
        private void ButtonInfo_Click(object sender, RoutedEventArgs e)
        {
            if (CRUD.CurrFormState == FormStates.Idle)
                IntialGridData(string.Empty);
            else
                MyMessageHelper.ShowMessage("Add/Edit/Delete Mode is Activated. Cannot Refresh the Grid Data");
        }
        /// <summary>
        /// Only in Idle, so moving through the grid during an operation does not replace the entity
        /// being entered.
        /// </summary>
        private void vwPaymentRequest_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (CRUD.CurrFormState == FormStates.Idle)
                View();
        }
        /// <summary>
        /// Runs the status check when the code field is left in New, Edit or Delete, and only if
        /// the text differs from TempCode; leaving the field again with the same code sends
        /// nothing.
        /// </summary>
        private void cboClientCode_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            #region ClientCode TextBox LostFocus
            if (CRUD.CurrFormState.Equals(FormStates.New) || CRUD.CurrFormState.Equals(FormStates.Edit) || CRUD.CurrFormState.Equals(FormStates.Delete))
            {
                if (TempCode != cboClientCode.DisplayText)
                {
                    TempCode = cboClientCode.DisplayText;
                    genListCheckDupRec(TempCode);
                }
            }
            #endregion
        }
        /// <summary>
        /// When the user picks one of the client's bank accounts, two things about it set up
        /// cboPayMode: its PaymentMode and whether it has an IFSC code. Together they limit which
        /// modes are offered and decide whether IFSC is required. The account details are then
        /// copied into the entity.
        /// </summary>
        private void cboBankAcc_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            _PayClientBank = this.cboBankAcc.SelectedItem as PayClientBank;
            if (_PayClientBank != null)
            {
                // In Edit, an account without IFSC takes the one already on the request, so the
                // code being edited is kept.
                if (String.IsNullOrWhiteSpace(_PayClientBank.IFSCCode))
                    if (CRUD.CurrFormState == FormStates.Edit)
                        _PayClientBank.IFSCCode = PaymentRequestEntity.IFSCCode;

                if (_PayClientBank != null)
                {
                    // Only an empty string counts as no IFSC here; null passes the != "" test.
                    // Transfer with IFSC offers NEFT, Transfer and RTGS, and without IFSC Transfer
                    // only. PGP, DD and Cheque offer NEFT and RTGS with IFSC required, otherwise
                    // every mode but Transfer. NEFT and RTGS offer those two with IFSC required.
                    // Any other mode keeps the previous list.
                    switch (_PayClientBank.PaymentMode)
                    {
                        case "Transfer":
                            if (_PayClientBank.IFSCCode != "")
                            {
                                this.cboPayMode.ItemsSource =
                                (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                    z => z.CValueMember == BankUploadModeSC.NEFT.ToString()
                                    || z.CValueMember == BankUploadModeSC.Transfer.ToString()
                                    || z.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                                this.cboPayMode.SelectedIndex = 0;
                                this.cboPayMode.IsReadOnly = false;
                            }
                            else
                            {
                                this.cboPayMode.ItemsSource =
                                (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                    z => z.CValueMember == BankUploadModeSC.Transfer.ToString()).ToList();
                                this.cboPayMode.SelectedIndex = 0;
                                MyControlManager.SetIsRequired(txtIFSCCode, false);
                                this.cboPayMode.IsReadOnly = false;
                            }

                            break;
                        case "PGP":
                        case "DD":
                        case "Cheque":
                            MyControlManager.SetIsRequired(txtIFSCCode, false);
                            if (_PayClientBank.IFSCCode != "")
                            {
                                MyControlManager.SetIsRequired(txtIFSCCode, true);
                                this.cboPayMode.ItemsSource =
                                (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                    z => z.CValueMember == BankUploadModeSC.NEFT.ToString() || z.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                                this.cboPayMode.SelectedIndex = 0;
                                this.cboPayMode.IsReadOnly = false;
                            }
                            else
                            {
                                this.cboPayMode.ItemsSource =
                                (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                    z => z.CValueMember != BankUploadModeSC.Transfer.ToString()).ToList();
                                this.cboPayMode.SelectedIndex = 0;
                                this.cboPayMode.IsReadOnly = false;
                            }
                            break;
                        case "NEFT":
                        case "RTGS":

                            this.cboPayMode.ItemsSource = (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                                            z => z.CValueMember == BankUploadModeSC.NEFT.ToString() || z.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                            MyControlManager.SetIsRequired(txtIFSCCode, true);
                            break;
                    }
                    // The mode is copied only when one ends up selected; the bank fields below are
                    // copied in every case.
                    if (this.cboPayMode.SelectedItem != null)
                        PaymentRequestEntity.PaymentMode = Convert.ToString(((Model.ComboBoxData)(this.cboPayMode.SelectedItem)).CValueMember);
                    PaymentRequestEntity.BankCode = _PayClientBank.BankCode;
                    PaymentRequestEntity.BankName = _PayClientBank.BankName;
                    PaymentRequestEntity.BankAccountNumber = _PayClientBank.BankAccountNumber;
                    PaymentRequestEntity.IFSCCode = _PayClientBank.IFSCCode;
                }
            }
        }
        /// <summary>
        /// Copies the chosen mode outside Idle. IFSC is then marked required only when it is
        /// exactly empty and the mode is RTGS or NEFT; this check runs even in Idle.
        /// </summary>
        private void cboPayMode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (this.cboPayMode.SelectedItem != null && CRUD.CurrFormState != FormStates.Idle)
                PaymentRequestEntity.PaymentMode = Convert.ToString(((Model.ComboBoxData)(this.cboPayMode.SelectedItem)).CValueMember);
            if (PaymentRequestEntity.IFSCCode == "" && (PaymentRequestEntity.PaymentMode == "RTGS" || PaymentRequestEntity.PaymentMode == "NEFT"))
                MyControlManager.SetIsRequired(this.txtIFSCCode, true);
            else
                MyControlManager.SetIsRequired(this.txtIFSCCode, false);

        }
        /// <summary>
        /// Compares the typed PAN with the one from the last status reply, trimmed and
        /// case-insensitive, e.g. " ab12 " matches "AB12".
        /// </summary>
        private void txtClientPan_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.txtClientPan.DisplayText))
            {
                if (PanCheck.AccountdetailsPan != null && PanCheck.AccountdetailsPan != string.Empty)
                {
                    if (PanCheck.AccountdetailsPan.Trim().ToUpper().Equals(this.txtClientPan.DisplayText.Trim().ToUpper()))
                    {
                        // On a match, ClientStatusCheck runs while BankDetails is still true, so
                        // an existing request outside Edit is refused there. When nothing is
                        // refused, the flag is cleared and bank details are fetched, except in
                        // Delete.
                        haserror = false;
                        ClientStatusCheck(ref haserror);
                        BankDetails = false;
                        if (!haserror)
                        {
                            IsActive(true);
                            if (!this.CRUD.CurrFormState.Equals(FormStates.Delete))
                                GetBankDetails();
                        }
                    }
                    else
                    {
                        // Mismatch: PAN confirmation stays pending, the form is disabled except
                        // the search layout, and the stored PAN is cleared so it has to be typed
                        // again.
                        this.BankDetails = true;
                        IsActive(false);
                        MyExtendedMethods.IsEnabled(this.lySearch, true);
                        PaymentRequestEntity.PanNumber = string.Empty;
                        ShowError("Pan Number Incorrect");
                        cboClientCode.Focus();

                    }
                }
                else
                {
                    // An empty PAN in the status reply cannot be matched, so the user is sent back
                    // to the client code.
                    ShowError("Pan Number for the Client is not mentioned in Database");
                    cboClientCode.Focus();
                }
            }
        }
        /// <summary>
        /// Builds the filter from the chosen field and the start and end texts, e.g. field Amount
        /// with 100 and 500 gives " and TBLPAYREQUEST.NAMOUNTREQUESTED between  '100' and '500' ".
        /// Single quotes in the texts are doubled so the values stay inside their quotes. The
        /// status combo is switched to index 4 before the request.
        /// </summary>
        private void ButtonInfo_Click_1(object sender, RoutedEventArgs e)
        {
            if (CRUD.CurrFormState == FormStates.Idle)
            {
                if (!String.IsNullOrWhiteSpace(this.txtStart.Text) && !String.IsNullOrWhiteSpace(this.txtEnd.Text) && cboSelect.SelectedIndex >= 0)
                {
                    cboPayStatus.SelectedIndex = 4;
                    string tcMainString = string.Format("{0} '{1}' and '{2}' ", ((Model.ComboBoxData)(cboSelect.SelectedItem)).CValueMember, this.txtStart.Text.Replace("'", "''"), this.txtEnd.Text.Replace("'", "''"));
                    IntialGridData(tcMainString);
                }
            }
            else
                MyMessageHelper.ShowMessage("Add/Edit/Delete Mode is Activated. Cannot Refresh the Grid Data");
        }
        /// <summary>
        /// Bound to both Checked and Unchecked. The reference box is enabled only while the check
        /// box is unchecked, matching IntialGridData, which sends the typed number only then.
        /// </summary>
        private void chkRefNo_Checked(object sender, RoutedEventArgs e)
        {
            if ((!this.chkRefNo.IsChecked == true))
                this.ctxtRefNo.IsEnabled = true;
            else if ((this.chkRefNo.IsChecked == true))
                this.ctxtRefNo.IsEnabled = false;
        }
        #endregion
        /// <summary>
        /// Opens the modal client search dialog.
        /// </summary>
        private void cboClientCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            ClientUDS();
        }
        #region Header Search ClientUDS
        /// <summary>
        /// Dialog, column generator and column strings are created once with the form and reused by
        /// every search.
        /// </summary>
        LDSearchWindow gcSearchClient = new LDSearchWindow();

        /// <summary>
        /// The six strings are pipe-separated and aligned by position, twelve entries each, so
        /// adding a column means adding one entry to every string. All twelve share data type C, Y
        /// for visible and N for summary.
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
        SearchBox grdColumnGenerate = new SearchBox();
        string lcFieldHeader = string.Empty;
        string lnColumnWidth = string.Empty;
        string lcDataType = string.Empty;
        string lcFieldName = string.Empty;
        string lcColumnVisible = string.Empty;
        string lcColumnSummary = string.Empty;

        /// <summary>
        /// Handlers are attached each time the dialog is opened. gcSearchClient_Closed removes
        /// RadioButtonChecked and Closed, while SearchDone is removed only in Dispose.
        /// </summary>
        void ClientUDS()
        {
            gcSearchClient.Title = "Client Search Window";
            gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
            gcSearchClient.SearchDone += new LDSearchWindow.WorkDoneEventHandler(gcSearchClient_SearchDone);
            gcSearchClient.Closed += new EventHandler(gcSearchClient_Closed);
            ClientColumnGenerator();
            gcSearchClient.ShowDialog();
        }
        /// <summary>
        /// A letter button loads clients by initial: "All" is sent as "Refresh", "0-9" as it is,
        /// and any other caption gets % appended, e.g. "K" becomes "K%". Columns are regenerated
        /// before the request.
        /// </summary>
        void gcSearchClient_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                var lcSelection = ((System.Windows.Controls.ContentControl)(sender)).Content.ToString();
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
                ClientColumnGenerator();
                if (lcSelection == "All")
                    lcSelection = "Refresh";
                else if (lcSelection == "0-9")
                    lcSelection = "0-9";
                else
                    lcSelection = lcSelection + "%";
                // A new master client is made on each click; the reply goes to
                // proxy_getClientViewUDSwiseCompleted.
                Proxy = ServiceFactory.CreateMasterClient();
                gcSearchClient.GridControl.ShowLoadingPanel = true;
                Proxy.getClientViewUDSwiseAsync(lcSelection);
                Proxy.getClientViewUDSwiseCompleted += new EventHandler<FenraTo.MasterProxy.getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Both the error check and decompression must succeed before the grid is touched. Columns
        /// are rebuilt. An empty result clears the grid with a message, and any other result is
        /// shown sorted by client name.
        /// </summary>
        void proxy_getClientViewUDSwiseCompleted(object sender, FenraTo.MasterProxy.getClientViewUDSwiseCompletedEventArgs e)
        {
            try
            {
                gcSearchClient.GridControl.ShowLoadingPanel = false;
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, e.Error, out _clientList))
                {
                    gcSearchClient.Columns.Clear();
                    ClientColumnGenerator();
                    if (_clientList.Count == 0)
                    {
                        MyMessageHelper.ShowMessage("No data found for selection");
                        gcSearchClient.ItemsSource = null;
                    }
                    else
                    {
                        gcSearchClient.ItemsSource = _clientList.OrderBy(x => x.clientName);
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Copies the code and name of the selected client into the entity, which updates the bound
        /// fields, then closes the dialog. Any exception here is only written to the error log.
        /// </summary>
        void gcSearchClient_SearchDone(bool completedWork)
        {
            try
            {
                if (completedWork)
                {
                    ModClient _ClientUDS = gcSearchClient.GridControl.SelectedItem as ModClient;
                    PaymentRequestEntity.Clientcode = _ClientUDS.clientCode;
                    PaymentRequestEntity.ClientName = _ClientUDS.clientName;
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
        /// Detaches the two handlers ClientUDS attached, so reopening the dialog does not run them
        /// twice.
        /// </summary>
        void gcSearchClient_Closed(object sender, EventArgs e)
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
        #endregion
        #region ClientSearchPanel
        /// <summary>
        /// Loads every client. The reply either checks TempCode against the list or, with no code,
        /// opens the search panel.
        /// </summary>
        private void getClientList()
        {
            ShowTimer = true;
            Proxy = ServiceFactory.CreateMasterClient();
            Proxy.getClientViewCompleted += new EventHandler<FenraTo.MasterProxy.getClientViewCompletedEventArgs>(Proxy_getClientViewCompleted);
            Proxy.getClientViewAsync();
        }
        /// <summary>
        /// Shows the panel for any list type. Column 1 is widened to 250, and InternalCode is
        /// hidden only when there are more than four columns. Both handlers are attached on every
        /// call; only SearchPanelClosed detaches itself.
        /// </summary>
        private void showSearchPanel<T>(List<T> list, String type)
        {
            SearchPanel.Initialize(list, type);
            SearchPanel.GridControl.Columns[1].Width = new GridColumnWidth(250);
            if (SearchPanel.GridControl.Columns.Count > 4)
                SearchPanel.GridControl.Columns["InternalCode"].Visible = false;
            SearchPanel.ShowSearchPanel();
            SearchPanel.RowSearchedClicked += new MySearchPanel.RowSearchedClickedHandler(SearchPanel_RowSearchedClicked);
            SearchPanel.SearchPanelClosed += new EventHandler<SearchPanelClosedArgs>(SearchPanel_SearchPanelClosed);
        }
        /// <summary>
        /// Applies a clicked row unless its code is the one already checked.
        /// </summary>
        private void SearchPanel_RowSearchedClicked(object sender, RowSearchedArgs e)
        {
            if (String.IsNullOrWhiteSpace(this.TempCode) || TempCode != (e.GridSelectedItem as ModClient).clientCode)
            {
                ShowTimer = false;
                PaymentRequestEntity.Clientcode = (e.GridSelectedItem as ModClient).clientCode;
                PaymentRequestEntity.ClientName = (e.GridSelectedItem as ModClient).clientName;
                SetFocus(CRUD);
            }
        }
        /// <summary>
        /// The typed code wins over the selected row when both exist. With an empty code box the
        /// selected row's code is used, and the status check runs only if some code results.
        /// </summary>
        private void SearchPanel_SearchPanelClosed(object sender, SearchPanelClosedArgs e)
        {
            SearchPanel.SearchPanelClosed -= new EventHandler<SearchPanelClosedArgs>(SearchPanel_SearchPanelClosed);
            string temp = string.Empty;
            if (e.GridSelectedItem != null)
            {
                temp = (e.GridSelectedItem as ModClient).clientCode;
                string tempclientName = (e.GridSelectedItem as ModClient).clientName;
                PaymentRequestEntity.Clientcode = temp;
                PaymentRequestEntity.ClientName = tempclientName;
            }
            TempCode = String.IsNullOrWhiteSpace(this.cboClientCode.DisplayText) ? temp : this.cboClientCode.DisplayText;

            if (!String.IsNullOrWhiteSpace(TempCode))
                genListCheckDupRec(TempCode);
        }
        #endregion
        #region Methods
        public String GetTitle()
        {
            return "Payment Request";
        }
        #region IDisposable Members
        /// <summary>
        /// Tears the form down. It detaches every handler from the service clients, the search
        /// dialog and the controls, aborts both service clients, then sets fields, controls and
        /// resources to null. Handlers are removed before the fields are nulled because they are
        /// reached through those fields; the form cannot be used afterwards.
        /// </summary>
        public void Dispose()
        {
            this._clientList = null;
            this.TempCode = null;
            this.CrudState = null;
            this.grdColumnGenerate = null;
            this.lstShortcutInfo.Clear();
            this.lstShortcutInfo = null;
            this.tnEntirerefno = 0;
            lcFieldHeader = lnColumnWidth = lcDataType = lcFieldName = lcColumnVisible = lcColumnSummary = null;
            if (_Proxy != null)
            {
                _Proxy.LDGridDataCompleted -= new EventHandler<LDGridDataCompletedEventArgs>(_Proxy_LDGridDataCompleted);
                _Proxy.getPaymentRequestCompleted -= new EventHandler<getPaymentRequestCompletedEventArgs>(_Proxy_getPaymentRequestCompleted);
                _Proxy.SetPaymentRequestCompleted -= new EventHandler<SetPaymentRequestCompletedEventArgs>(_Proxy_SetPaymentRequestCompleted);
                _Proxy.LDClientDebarredCompleted -= new EventHandler<LDClientDebarredCompletedEventArgs>(_Proxy_LDClientDebarredCompleted);
                _Proxy.LDUpdateQueryCompleted -= new EventHandler<LDUpdateQueryCompletedEventArgs>(_Proxy_LDUpdateQueryCompleted);
                // Abort closes the client at once without waiting for calls still in progress.
                _Proxy.Abort();
                _Proxy = null;
            }
            if (Proxy != null)
            {
                Proxy.getClientViewCompleted -= new EventHandler<FenraTo.MasterProxy.getClientViewCompletedEventArgs>(Proxy_getClientViewCompleted);
                Proxy.getClientViewUDSwiseCompleted -= new EventHandler<FenraTo.MasterProxy.getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
                Proxy.Abort();
                Proxy = null;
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
            if (this._cboSelect != null)
            {
                this._cboSelect.Clear();
                this._cboSelect = null;
            }
            this.lo = null;
            this.PayInActiveSuspended = null;
            this.DebarredClient = null;
            this.PanCheck = null;
            this.PaymentEntryStatus = null;
            this._Payment = null;
            this.tempc = null;
            this._PayClientBank = null;
            this._PayReqCliBank = null;
            this.FirmNumber = null;
            this.tcReferencenumber = null;
            // cboPayMode's handler is detached and the three combos' sources cleared before the
            // combos themselves are nulled in one statement.
            this.cboPayMode.SelectedIndexChanged -= new RoutedEventHandler(cboPayMode_SelectedIndexChanged); this.cboPayMode.ItemsSource = cboSelect.ItemsSource = this.cboPayStatus.ItemsSource = null; this.cboPayMode = this.cboSelect = this.cboPayStatus = null;
            #region Header & Detail Design
            #region Header
            this.cboClientCode.SearchClicked -= new EventHandler<SimpleSearchEditArgs>(cboClientCode_SearchClicked);
            this.cboClientCode.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(cboClientCode_LostKeyboardFocus); this.cboClientCode = null;
            this.cboBankAcc.SelectedIndexChanged -= new RoutedEventHandler(cboBankAcc_SelectedIndexChanged); this.cboBankAcc.PopupContentTemplate = null; this.cboBankAcc.ItemsSource = null; this.cboBankAcc = null;
            this.chkRefNo.Checked -= new RoutedEventHandler(chkRefNo_Checked);
            this.chkRefNo.Unchecked -= new RoutedEventHandler(chkRefNo_Checked);
            this.chkRefNo = null;
            this.myBtn.Click -= new MouseButtonEventHandler(MyButtonEdit_Click);
            this.myBtn = null;
            this.KeyDown -= new System.Windows.Input.KeyEventHandler(Form_Keydown);
            this.CRUD = null;
            this.lyData = null;
            this.lySearch = null;
            this.txtClientPan.Text = null;
            this.txtClientPan.LostFocus -= new RoutedEventHandler(txtClientPan_LostFocus);
            this.txtClientName.DataContext = null;
            this.txtClientName = this.txtMaxPayOut = this.txtLedgerBalance = this.txtClearBalance = this.txtReqPayout = this.txtBank = this.txtPayMode = this.ctxtRefNo = this.txtStart = this.txtEnd = this.txtClientPan = this.txtIFSCCode = this.txtRemark = null;
            #endregion Header
            #region Detail
            this.lygrid.Children.Clear();
            this.lygrid = null;
            this.FromDate = this.ToDate = null;
            this.lytpickup = null;
            this.ButtonInfo = null;
            this.btnSelect.Click -= new MouseButtonEventHandler(ButtonInfo_Click_1); this.btnSelect = null;
            this.vwPaymentRequest.FocusedRowChanged -= new FocusedRowChangedEventHandler(vwPaymentRequest_FocusedRowChanged);
            this.vwPaymentRequest = null;
            this.dgvPaymentRequest.ColumnsPopulated -= new RoutedEventHandler(dgvPaymentRequest_ColumnsPopulated); this.dgvPaymentRequest.ItemsSource = null; this.dgvPaymentRequest.Columns.Clear(); this.dgvPaymentRequest = null;
            // Resources are cleared after the controls that read RequestModeSource are gone.
            this.Resources["RequestModeSource"] = this.Resources["StatusMode"] = this.Resources["IsEnableData"] = this.Resources["BoolToVisibilityConverter"] = this.Resources["myComboVisibilityConverter"] = null;
            this.Resources.Clear(); this.Resources = null;
            #endregion Detail
            this.LayoutRoot1.Children.Clear();
            this.LayoutRoot1.DataContext = null;
            this.LayoutRoot1 = null;
            #endregion
            this.DataContext = null;
            this.Content = null;
        }
        /// <summary>
        /// The From date picker is the control offered as default focus.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return this.FromDate; }
        }
        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }
        public AppControls.Operations GetCRUDControl()
        {
            return this.CRUD;
        }
        /// <summary>
        /// Connects the CRUD toolbar to this form; each delegate is later invoked by the CRUD
        /// control for its button.
        /// </summary>
        public void IntializeCRUD()
        {
            this.CRUD.AddFunc = new Func<bool>(Add);
            this.CRUD.ValidateFunc = new Func<bool>(Validate);
            this.CRUD.SaveFunc = new Func<bool>(Save);
            this.CRUD.EditFunc = new Func<bool>(Edit);
            this.CRUD.DeleteFunc = new Func<bool>(Delte);
            this.CRUD.CancelFunc = new Func<bool>(Cancel);
            this.CRUD.InfoFunc = new Func<bool>(Info);
        }
        #endregion
        #region CRUD Events
        void _Proxy_LDClientDebarredCompleted(object sender, LDClientDebarredCompletedEventArgs e)
        {
            // Detached from the current _Proxy, which is the client that made this call unless
            // another call has replaced it since.
            this._Proxy.LDClientDebarredCompleted -= new EventHandler<LDClientDebarredCompletedEventArgs>(_Proxy_LDClientDebarredCompleted);
            ShowTimer = false;
            if (e.Error == null)
            {
                List<ListContainer> Tempcontainer = new List<ListContainer>();
                if (DeCompressor.Execute(e.Result, out Tempcontainer, true))
                {
                    this.PayInActiveSuspended = DeCompressor.Execute<PayReqClientStatusCheck>(Tempcontainer[0].ListItem);
                    this.DebarredClient = DeCompressor.Execute<PayReqClientStatusCheck>(Tempcontainer[1].ListItem);
                    this.PanCheck = DeCompressor.Execute<PayReqClientStatusCheck>(Tempcontainer[2].ListItem);
                    this.PaymentEntryStatus = DeCompressor.Execute<PayReqClientStatusCheck>(Tempcontainer[3].ListItem);
                    PayReqClientStatus = e.ReplyMessage;
                    PayClinetinSameBr = e.ClinetinSameBr;

                    // A null active flag is treated as the client not being in the database.
                    if (PayInActiveSuspended.ClDetailActive != null)
                    {
                        if (PayInActiveSuspended.ClDetailActive.Equals("N"))
                        {
                            IsActive(false);
                            ShowError("Client is Marked as In Active");
                            CRUD.CurrFormState = FormStates.Idle;
                            CRUD.CommitTransaction();
                            View();
                        }
                        else if (PayInActiveSuspended.AcctgencStatus.Equals("Suspended"))
                        {
                            IsActive(false);
                            CRUD.CurrFormState = FormStates.Idle;
                            CRUD.CommitTransaction();
                            View();
                            ShowError("Client is Marked as Suspended");
                        }
                        else if (DebarredClient.DebarredUser18 != null)
                        {
                            IsActive(false);
                            CRUD.CurrFormState = FormStates.Idle;
                            CRUD.CommitTransaction();
                            View();
                            ShowError("Kindly contact HO Team for payout request.");
                        }
                        else
                        {
                            if (PayClinetinSameBr.Equals(true))
                            {
                                isClientExist(!PayClinetinSameBr);
                                if (CrudState.Equals("I") || CrudState.Equals("U"))
                                {
                                    ShowTimer = true;
                                    ClientStatusCheck(ref haserror);
                                }
                            }
                            else
                            {
                                if (CrudState.Equals("I"))
                                    isClientExist(!PayClinetinSameBr);
                            }
                        }
                    }
                    else
                        MyMessageHelper.ShowMessage("Client does not exist in the Database");
                }
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }
        /// <summary>
        /// Grid reply: cancels any open CRUD transaction, clears required marks, replaces the rows
        /// and shows the first row in the form.
        /// </summary>
        void _Proxy_LDGridDataCompleted(object sender, LDGridDataCompletedEventArgs e)
        {
            this._Proxy.LDGridDataCompleted -= new EventHandler<LDGridDataCompletedEventArgs>(_Proxy_LDGridDataCompleted);
            CurrCRUDControl.CancelTransaction();
            isRequired(false);
            this.dgvPaymentRequest.ItemsSource = null;
            List<PayReqCliBank> _loexcute = new List<PayReqCliBank>();
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                if (DeCompressor.Execute(e.Result, out _loexcute, true))
                {
                    this.dgvPaymentRequest.ItemsSource = _loexcute;
                    PaymentRequestEntity = fnPayRequpdate(_loexcute[0]);
                }
            }
        }
        /// <summary>
        /// With TempCode set, counts matching client codes and continues to ClientStatusCheck only
        /// when at least one matches; without it, opens the search panel on the whole list.
        /// </summary>
        void Proxy_getClientViewCompleted(object sender, FenraTo.MasterProxy.getClientViewCompletedEventArgs e)
        {
            Proxy.getClientViewCompleted -= new EventHandler<FenraTo.MasterProxy.getClientViewCompletedEventArgs>(Proxy_getClientViewCompleted);
            ShowTimer = false;
            if (e.Error == null)
            {
                if (DeCompressor.Execute(e.Result, e.Error, out _clientList))
                {
                    if (_clientList != null && _clientList.Count != 0)
                    {
                        if (!string.IsNullOrWhiteSpace(TempCode))
                        {
                            int IsClientExist = _clientList.Count(x => x.clientCode.Equals(TempCode));
                            this.isClientExist(IsClientExist);
                            if (!IsClientExist.Equals(0))
                            {
                                ShowTimer = true;
                                ClientStatusCheck(ref this.haserror);
                            }
                        }
                        else
                            showSearchPanel<ModClient>(_clientList, "Client");
                    }
                }
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }
        /// <summary>
        /// Reply of the bank details request. The container holds the entity, the bank accounts,
        /// then existing rows. Outside Edit the entity is replaced and the existing rows are read;
        /// in Edit fnUpdateRequ merges only balances. In New and Edit a clear balance of zero or
        /// less refuses the operation, and in New with a positive balance any existing rows replace
        /// the grid.
        /// </summary>
        void _Proxy_getPaymentRequestCompleted(object sender, getPaymentRequestCompletedEventArgs e)
        {
            _Proxy.getPaymentRequestCompleted -= new EventHandler<getPaymentRequestCompletedEventArgs>(_Proxy_getPaymentRequestCompleted);
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                List<ListContainer> tempcontainer = new List<ListContainer>();
                if (DeCompressor.Execute(e.Result, out tempcontainer, true))
                {
                    List<PayReqCliBank> visible = new List<PayReqCliBank>();
                    PaymentRequestEntity Temp = new PaymentRequestEntity();
                    Temp = DeCompressor.Execute<PaymentRequestEntity>(tempcontainer[0].ListItem);
                    SourceClientAccount = DeCompressor.Execute<List<PayClientBank>>(tempcontainer[1].ListItem);

                    if (this.CRUD.CurrFormState != FormStates.Edit)
                    {
                        PaymentRequestEntity = Temp;
                        visible = DeCompressor.Execute<List<PayReqCliBank>>(tempcontainer[2].ListItem);
                    }
                    else if (CRUD.CurrFormState == FormStates.Edit)
                        fnUpdateRequ(Temp);

                    // Built after the entity is updated, so the message shows the fresh balance,
                    // e.g. a balance of -250 ends the text with "is -250".
                    String ClearBalanceError = "Insufficent Margin Amount available for Client Amount available is " + PaymentRequestEntity.ClearBalance;
                    if (this.CRUD.CurrFormState == FormStates.New)
                    {
                        if (PaymentRequestEntity.ClearBalance <= 0)
                        {
                            IsActive(false);
                            CRUD.CommitTransaction();
                            View();
                            ShowError(ClearBalanceError);
                            this.dgvPaymentRequest.Focus();

                        }
                        else
                        {
                            if (visible.Count > 0)
                                this.dgvPaymentRequest.ItemsSource = visible;
                        }
                    }
                    else if (this.CRUD.CurrFormState == FormStates.Edit)
                    {
                        if (PaymentRequestEntity.ClearBalance <= 0)
                        {
                            IsActive(false);
                            CRUD.CommitTransaction();
                            View();
                            ShowError(ClearBalanceError);
                            this.dgvPaymentRequest.Focus();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Loads a web-entered pending request before deleting it. The server copy fills token,
        /// amount, bank, IFSC, remark, mode and date. The mode list is limited by the same rules as
        /// cboBankAcc_SelectedIndexChanged, keyed on the entity's IFSC. In Delete the request is
        /// then sent through fnDelete.
        /// </summary>
        void _Proxy_LDUpdateQueryCompleted(object sender, LDUpdateQueryCompletedEventArgs e)
        {
            ShowTimer = false;
            this._Proxy.LDUpdateQueryCompleted -= new EventHandler<LDUpdateQueryCompletedEventArgs>(_Proxy_LDUpdateQueryCompleted);
            PayReqCliBank _TempPayClientBank = new PayReqCliBank();
            // Needs a clean error check, a non-null result and successful decompression; otherwise
            // nothing changes and the form stays in its current state.
            if (DeCompressor.ErrorHandle(e.Error, "") && e.Result != null && DeCompressor.Execute(e.Result, out _TempPayClientBank, true))
            {
                PaymentRequestEntity.Token = Convert.ToInt32(_TempPayClientBank.Token);
                PaymentRequestEntity.ReceivedAmt = _TempPayClientBank.ReceivedAmt;
                PaymentRequestEntity.IFSCCode = _TempPayClientBank.IFSCCode;
                PaymentRequestEntity.BankCode = _TempPayClientBank.BankCode;
                PaymentRequestEntity.BankAccountNumber = _TempPayClientBank.BankAccountNumber;
                PaymentRequestEntity.Remark = _TempPayClientBank.Remark;
                PaymentRequestEntity.PaymentMode = _TempPayClientBank.PaymentMode;
                PaymentRequestEntity.RequestedDate = Convert.ToDateTime(_TempPayClientBank.RequestedDate);
                this.cboPayMode.ItemsSource = (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).ToList();
                switch (_TempPayClientBank.PaymentMode)
                {
                    case "Transfer":
                        if (PaymentRequestEntity.IFSCCode != "")
                        {
                            this.cboPayMode.ItemsSource =
                            (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                z => z.CValueMember == BankUploadModeSC.NEFT.ToString()
                                || z.CValueMember == BankUploadModeSC.Transfer.ToString()
                                || z.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                            this.cboPayMode.SelectedIndex = 0;
                            this.cboPayMode.IsReadOnly = false;
                        }
                        else
                        {
                            this.cboPayMode.ItemsSource =
                            (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                z => z.CValueMember == BankUploadModeSC.Transfer.ToString()).ToList();
                            this.cboPayMode.SelectedIndex = 0;
                            MyControlManager.SetIsRequired(txtIFSCCode, false);
                            this.cboPayMode.IsReadOnly = false;
                        }

                        break;
                    case "PGP":
                    case "DD":
                    case "Cheque":
                        MyControlManager.SetIsRequired(txtIFSCCode, false);
                        if (PaymentRequestEntity.IFSCCode != "")
                        {
                            MyControlManager.SetIsRequired(txtIFSCCode, true);
                            this.cboPayMode.ItemsSource =
                            (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                z => z.CValueMember == BankUploadModeSC.NEFT.ToString() || z.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                            this.cboPayMode.SelectedIndex = 0;
                            this.cboPayMode.IsReadOnly = false;
                        }
                        else
                        {
                            this.cboPayMode.ItemsSource =
                            (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                z => z.CValueMember != BankUploadModeSC.Transfer.ToString()).ToList();
                            this.cboPayMode.SelectedIndex = 0;
                            this.cboPayMode.IsReadOnly = false;
                        }
                        break;
                    case "NEFT":
                    case "RTGS":
                        this.cboPayMode.ItemsSource = (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                                        z => z.CValueMember == BankUploadModeSC.NEFT.ToString() || z.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();

                        // NEFT is taken to be second in the filtered list and RTGS first.
                        if (_TempPayClientBank.PaymentMode.Equals("NEFT"))
                            this.cboPayMode.SelectedIndex = 1;
                        else
                            this.cboPayMode.SelectedIndex = 0;
                        MyControlManager.SetIsRequired(txtIFSCCode, true);
                        break;
                }
                this.cboBankAcc.SelectedItem = _TempPayClientBank;
                if (this.CRUD.CurrFormState == FormStates.Delete)
                    fnDelete();
            }
        }
        #region PayReqDeleteData
        /// <summary>
        /// Deletes only a request that has a token; a token of 0 means nothing was loaded, so the
        /// form returns to Idle.
        /// </summary>
        private void fnDelete()
        {
            if ((PaymentRequestEntity != null) && PaymentRequestEntity.Token != 0)
            {
                SetPaymentRequest();
                IsActive(true);
            }
            else
            {
                this.CRUD.CurrFormState = FormStates.Idle;
                this.CRUD.CommitTransaction();
                View();
                MyMessageHelper.ShowMessage("No Records Exist to delete the Records");
            }
        }
        #endregion
        /// <summary>
        /// On success, resets the form to an empty view and commits the CRUD transaction. A reply
        /// containing "99" anywhere loses its first three characters before display, e.g.
        /// "99-Saved" shows "Saved"; any other reply is shown whole. A failed reply leaves the form
        /// in its current state.
        /// </summary>
        void _Proxy_SetPaymentRequestCompleted(object sender, SetPaymentRequestCompletedEventArgs e)
        {
            _Proxy.SetPaymentRequestCompleted -= new EventHandler<SetPaymentRequestCompletedEventArgs>(_Proxy_SetPaymentRequestCompleted);
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(e.Error, "") && e.Result != null)
            {
                PaymentRequestEntity = new PaymentRequestEntity();
                View();
                SourceClientAccount = new List<PayClientBank>();
                isRequired(false);
                IsActive(false);
                CRUD.CommitTransaction();
                string msg = e.Result.Contains("99") ? e.Result.Remove(0, 3) : e.Result;
                ShowSavedSuccessfully(msg);
            }
        }
        #endregion
        #region CRUD functions
        /// <summary>
        /// Starts a new request: blank entity and accounts, the full mode list with nothing
        /// selected, and TempCode cleared so the first code typed is always checked.
        /// </summary>
        private bool Add()
        {
            PaymentRequestEntity = new Model.PaymentRequestEntity();
            SourceClientAccount = new List<PayClientBank>();
            this.cboPayMode.ItemsSource = (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).ToList();
            this.cboPayMode.SelectedIndex = -1;
            CrudState = BriroRex.Extended.GetCurrentFormState(CRUD);
            TempCode = string.Empty;
            IsActive(true);
            isRequired(true);
            // Focus is queued on the dispatcher so it runs after the controls enabled just above
            // have updated.
            Dispatcher.BeginInvoke((Action)(() => { cboClientCode.Focus(); }));
            return true;
        }
        /// <summary>
        /// Every check runs, and each failure overwrites ValidateMessage, so only the last failure
        /// is shown; failing fields are cleared for re-entry. The result is false if any check
        /// failed or if MyValidationHelper finds the form invalid.
        /// </summary>
        private bool Validate()
        {
            #region Validation
            Boolean Temp = true;
            String ValidateMessage = String.Empty;
            // A null amount counts as 0 here, so RecBalance is the clear balance minus the amount,
            // e.g. 1005 - 1000 = 5. It is computed before any check clears the amount.
            double? RecAmt = PaymentRequestEntity.ReceivedAmt.Equals(null) ? new double?(0) : PaymentRequestEntity.ReceivedAmt;
            double RecBalance = PaymentRequestEntity.ClearBalance - Convert.ToDouble(RecAmt);
            if (!string.IsNullOrWhiteSpace(PaymentRequestEntity.Clientcode))
            {
                if (PaymentRequestEntity.ReceivedAmt > PaymentRequestEntity.ClearBalance)
                {
                    PaymentRequestEntity.ReceivedAmt = null;
                    ValidateMessage = "Amount Cannot be greater then Clear Balance";
                    Temp = false;
                }
                // A leftover between 0 and 10 is refused: with a clear balance of 1005, 1000 fails
                // (5 left), while 990 passes (15 left) and 1005 passes (0 left).
                if (RecBalance < 10 && RecBalance > 0)
                {
                    PaymentRequestEntity.ReceivedAmt = null;
                    ValidateMessage = "Difference Amount Less Then Rs.10.00. So Please Enter Full Amount";
                    Temp = false;
                }
                // Once an earlier check has cleared the amount to null, this and the later amount
                // comparisons are all false, as lifted comparisons with null are.
                if (PaymentRequestEntity.ReceivedAmt < 1)
                {
                    PaymentRequestEntity.ReceivedAmt = null;
                    ValidateMessage = "Please Enter Amount More then 1";
                    Temp = false;
                }
                // 200000 splits the modes. NEFT at or above it is switched to RTGS and refused,
                // and RTGS below it is switched to NEFT and refused, so the user confirms the new
                // mode. A missing IFSC fails in either mode.
                if (PaymentRequestEntity.ReceivedAmt >= 200000)
                {
                    if ("NEFT".Equals(PaymentRequestEntity.PaymentMode))
                    {
                        this.cboPayMode.ItemsSource =
                            (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                x => x.CValueMember == BankUploadModeSC.RTGS.ToString()).ToList();
                        this.cboPayMode.SelectedIndex = 0;
                        PaymentRequestEntity.PaymentMode = Convert.ToString(((Model.ComboBoxData)(this.cboPayMode.SelectedItem)).CValueMember);
                        this.cboPayMode.IsReadOnly = false;
                        ValidateMessage = "Please Select Payment Mode as RTGS Only";
                        Temp = false;
                        if (string.IsNullOrWhiteSpace(PaymentRequestEntity.IFSCCode))
                        {
                            MyControlManager.SetIsRequired(txtIFSCCode, true);
                            ValidateMessage = "IFSC Code cannot be left Blank. Incase of NEFT Payment Mode";
                            Temp = false;
                        }
                    }
                    if ("RTGS".Equals(PaymentRequestEntity.PaymentMode))
                    {
                        if (string.IsNullOrWhiteSpace(PaymentRequestEntity.IFSCCode))
                        {
                            MyControlManager.SetIsRequired(txtIFSCCode, true);
                            ValidateMessage = "IFSC Code cannot be left Blank. Incase of NEFT Payment Mode";
                            Temp = false;
                        }
                    }
                }
                else if (PaymentRequestEntity.ReceivedAmt < 200000)
                {
                    if ("RTGS".Equals(PaymentRequestEntity.PaymentMode))
                    {
                        this.cboPayMode.ItemsSource = (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).Where(
                                                        x => x.CValueMember == BankUploadModeSC.NEFT.ToString()).ToList();
                        this.cboPayMode.SelectedIndex = 0;
                        PaymentRequestEntity.PaymentMode = Convert.ToString(((Model.ComboBoxData)(this.cboPayMode.SelectedItem)).CValueMember);
                        this.cboPayMode.IsReadOnly = false;
                        ValidateMessage = "In RTGS mode amount must be greater then 2,00,000";
                        Temp = false;
                        if (string.IsNullOrWhiteSpace(PaymentRequestEntity.IFSCCode))
                        {
                            MyControlManager.SetIsRequired(txtIFSCCode, true);
                            ValidateMessage = "IFSC Code cannot be left Blank. Incase of NEFT Payment Mode";
                            Temp = false;
                        }
                    }
                    if ("NEFT".Equals(PaymentRequestEntity.PaymentMode))
                    {
                        if (string.IsNullOrWhiteSpace(PaymentRequestEntity.IFSCCode))
                        {
                            MyControlManager.SetIsRequired(txtIFSCCode, true);
                            ValidateMessage = "IFSC Code cannot be left Blank. Incase of NEFT Payment Mode";
                            Temp = false;
                        }
                    }
                }
                // IFSC form rules: at least five characters with '0' fifth, and the first four all
                // letters. E.g. "ABCD0123456" passes, "ABCD1234567" fails the zero rule and
                // "AB1D0123456" fails the letter rule.
                if (!String.IsNullOrWhiteSpace(PaymentRequestEntity.IFSCCode) && PaymentRequestEntity.IFSCCode != null)
                {
                    string tcparam1 = PaymentRequestEntity.IFSCCode;
                    if (!tcparam1.Equals(string.Empty))
                    {
                        if (tcparam1.Length < 5 || !tcparam1.Substring(4, 1).Equals("0"))
                        {
                            PaymentRequestEntity.IFSCCode = string.Empty;
                            ValidateMessage = "Fifth Poistion in IFSC Code has to be ZERO.";
                            Temp = false;
                        }

                        // The substring length is capped at four so a short code does not throw;
                        // it then simply has fewer than four letters.
                        var match = Regex.Matches(tcparam1.Substring(0, Math.Min(4, tcparam1.Length)), @"[a-zA-Z]");
                        int alpdetails = match.Count;
                        if (alpdetails < 4)
                        {
                            PaymentRequestEntity.IFSCCode = string.Empty;
                            ValidateMessage = "First Four Position has to be Alpha Characters.";
                            Temp = false;
                        }

                    }
                    else if (!String.IsNullOrWhiteSpace(PaymentRequestEntity.PaymentMode) && (PaymentRequestEntity.PaymentMode.Equals("RTGS") || PaymentRequestEntity.PaymentMode.Equals("NEFT")))
                    {
                        ValidateMessage = "IFSC Code cannot be left Empty.";
                        Temp = false;
                    }
                }
            }
            else
            {
                ValidateMessage = "No Record Selected to Save.";
                Temp = false;
            }

            if (!ValidateMessage.Equals(string.Empty))
                MyMessageHelper.ShowMessage(ValidateMessage);

            return MyValidationHelper.IsValid(this) ? Temp : false;
            #endregion
        }
        /// <summary>
        /// Sends only if the firm captured at construction is still current; otherwise it cancels
        /// the operation. Returning true means only that the send started; the outcome arrives in
        /// _Proxy_SetPaymentRequestCompleted.
        /// </summary>
        private bool Save()
        {
            if (FirmNumber != User._Current.FirmNumber)
            {

                ShowInformation("Online Firm change has been taken place Please perform Again");
                CRUD.CancelFunc();
                return false;
            }
            else
            {
                SetPaymentRequest();
                return true;
            }
        }
        /// <summary>
        /// Starts editing the shown request. It sets the full mode list with no selection and
        /// clears TempCode. It then fetches bank details, which in Edit merge only balances through
        /// fnUpdateRequ, and finally focuses the requested amount.
        /// </summary>
        private bool Edit()
        {
            this.cboPayMode.ItemsSource = (base.Resources["RequestModeSource"] as BankUploadMode).BankUploadMod.Select(Y => Y).ToList();
            this.cboPayMode.SelectedIndex = -1;
            TempCode = string.Empty;
            CrudState = BriroRex.Extended.GetCurrentFormState(CRUD);
            GetBankDetails();
            IsActive(true);
            isRequired(true);
            Dispatcher.BeginInvoke((Action)(() => { this.txtReqPayout.Focus(); }));
            return true;
        }
        /// <summary>
        /// A shown request with a token is deleted at once unless its grid row was entered at H.O.
        /// Without a token the form opens blank for a client code. Leaving that field runs the
        /// status check, whose Delete branch loads a web-entered pending request and deletes it
        /// through fnDelete.
        /// </summary>
        private bool Delte()
        {
            if ((PaymentRequestEntity != null) && PaymentRequestEntity.Token != 0)
            {
                _PayReqCliBank = dgvPaymentRequest.CurrentItem as PayReqCliBank;
                TempCode = string.Empty;
                // Reads the grid's current row, the same row View used to fill the entity.
                if (!_PayReqCliBank.Entrydoneat.Equals("H.O."))
                {
                    SetPaymentRequest();
                    IsActive(true);
                }
                else
                {
                    this.CRUD.CurrFormState = FormStates.Idle;
                    isRequired(false);
                    IsActive(false);
                    CRUD.CommitTransaction();
                    View();
                    MyMessageHelper.ShowMessage("Since this Entry is Punched at H.O. You cannot delete the Entry");
                }
            }
            else
            {
                PaymentRequestEntity = new Model.PaymentRequestEntity();
                if (this.CRUD.CurrFormState == FormStates.Idle) View();
                SourceClientAccount = new List<PayClientBank>();
                CrudState = BriroRex.Extended.GetCurrentFormState(CRUD);
                IsActive(true);
                isRequired(true);
            }
            return true;
        }
        /// <summary>
        /// Drops the entity, returns to view mode and clears TempCode and all required marks.
        /// </summary>
        private bool Cancel()
        {
            PaymentRequestEntity = new Model.PaymentRequestEntity();
            if (this.CRUD.CurrFormState == FormStates.Idle) View();
            CrudState = BriroRex.Extended.GetCurrentFormState(CRUD);
            IsActive(false);
            TempCode = string.Empty;
            isRequired();
            return true;
        }
        #endregion
        #region Excel Report
        public object GetExcelParameters()
        {
            return null;
        }
        #endregion
        #endregion
    }
}
