/*
 * Runs a receipt request screen. A grid lists requests fetched from the day-to-day service for a
 * date range, a status and an optional filter, and a detail layout is bound to the focused row's
 * ReceiptRequestEntity so the user can add, edit, delete and save through the CRUD operations
 * control, whose callbacks IntializeCRUD wires up. All service calls are asynchronous, and the
 * handlers that receive day-to-day data unzip and deserialize a List<ListContainer> into the
 * shared BankAccDet field, then read its entries by position. Saving compresses the entity and
 * uploads it as a file, and only after the upload reports Uploaded is it sent to
 * SetReceiptRequestAsync. Choosing a client leads to a bank-account fetch, and when the service
 * returns a PAN the user must confirm it before the drawn-on accounts are filled. Dispose unhooks
 * handlers, aborts the proxies held in fields and releases the controls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppControls;
using DevExpress.Xpf.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using FenraTo.DayToDayProxy;
using FenraTo.LDErrorWriter;
using FenraTo.MasterProxy;
using BriroRex;
using Model;

namespace FenraTo.DayToDay
{
    public partial class ReceiptRequest : BaseControl,IBaseControl
    {
        /// <summary>
        /// Master service client for the lettered client search window; it is kept in a field so
        /// Dispose can unhook its completion handler and abort it.
        /// </summary>
        private MasterServiceClient proxy;
        /// <summary>
        /// Client list filled by either client search path; getClientList queries the service only
        /// while this is null, so a loaded list is reused.
        /// </summary>
        private List<ModClient> _clientList = null;
        private Uploader objUploader = null;
        private List<ComboBoxDataEntity> _ComboBoxDataEntity = null;
        /// <summary>
        /// Shared result holder that each day-to-day completion handler overwrites.
        /// txtClientPan_LostFocus calls FillCtrlValue on it, so it must still hold the
        /// GetBankAccount result when the PAN check passes.
        /// </summary>
        private List<ListContainer> BankAccDet = null;
        /// <summary>
        /// Compared as an exact, case-sensitive string against the PAN the user types in
        /// txtClientPan.
        /// </summary>
        private string PanNumber = string.Empty; // to store pan number from service
        private ReceiptRequestEntity _ReceiptRequestEntity = null;
        /// <summary>
        /// Firm number captured when the control is created; Save compares it with the current
        /// user's firm number and refuses to save once they differ.
        /// </summary>
        private string FirmNumber = BriroRex.User._Current.FirmNumber;
        /// <summary>
        /// Sent to GetReceiptRequestAsync: 1 when the reference-number box is checked (no single
        /// reference), 0 when tcReferencenumber carries the typed reference.
        /// </summary>
        private int tnEntirerefno = 0;
        private string tcReferencenumber = string.Empty;
        /// <summary>
        /// Column builder shared by the main grid and the client search grid; GridColGenerator
        /// replaces it with a fresh SearchBox before use.
        /// </summary>
        private SearchBox grdColumnGenerate = new AppControls.SearchBox();
        /// <summary>
        /// This field and the five after it hold pipe-separated column specs, matched by position.
        /// GridColGenerator and ClientColumnGenerator both overwrite them before each Generate
        /// call.
        /// </summary>
        private string lcFieldHeader = string.Empty;
        private string lcFieldName = string.Empty;
        private string lnColumnWidth = string.Empty;
        private string lcDataType = string.Empty;
        private string lcColumnVisible = string.Empty;
        private string lcColumnSummary = string.Empty;
        /// <summary>
        /// Day-to-day client that each new request replaces, so Dispose can unhook and abort only
        /// the most recently created one.
        /// </summary>
        private DayToDayServiceClient _Proxy = null;
        /// <summary>
        /// Filter choices for cboSelect; each CValueMember is an SQL condition ending in "between"
        /// that ButtonInfo_Click_1 completes with two bounds.
        /// </summary>
        List<ComboBoxData> _cboSelect = null;
        /// <summary>
        /// A single search window instance reused for every client search; handlers are added in
        /// ClientUDS and removed on close and in Dispose.
        /// </summary>
        LDSearchWindow gcSearchClient = new LDSearchWindow();
        private List<tbllds> lstShortcutInfo = new List<tbllds>();

        /// <summary>
        /// Setting the value clears DataContext first, so the bindings refresh even when the same
        /// entity instance is assigned again.
        /// </summary>
        public ReceiptRequestEntity ReceiptRequestEntity
        {
            get { return this.lyData.DataContext as ReceiptRequestEntity; }
            set
            {
                this.lyData.DataContext = null;
                this.lyData.DataContext = value;
            }
        }
        /// <summary>
        /// The setter also stamps the report's start and end dates in dd/MM/yyyy form. An empty or
        /// null list puts a blank entity with Reqcode 1 in the detail layout, disables Edit and
        /// Delete and shows a notice. Otherwise it enables them only when the first row is PENDING,
        /// and leaves them unchanged for any other status.
        /// </summary>
        public List<ReceiptRequestEntity> SourceReceiptRequest
        {
            get { return this.dgvReceiptRequest.ItemsSource as List<ReceiptRequestEntity>; }
            set 
            {
                // Clearing ItemsSource first forces the grid to rebind even when the same list
                // instance is assigned again.
                this.dgvReceiptRequest.ItemsSource = null;
                this.dgvReceiptRequest.ItemsSource = value;
                vwReceiptRequest.RptStartDate = FromDate.DateTime.ToString( "dd/MM/yyyy");
                vwReceiptRequest.RptEndDate = ToDate.DateTime.ToString("dd/MM/yyyy");
                if (value == null || value.Count == 0)
                {
                    ReceiptRequestEntity = new ReceiptRequestEntity();
                    ReceiptRequestEntity.Reqcode = 1;
                    CRUD.SetEnable(ButtonType.Edit, false);
                    CRUD.SetEnable(ButtonType.Delete, false);
                    ShowInformation("No Record Exists");
                    
                }
                else
                {
                    // check status for withholding edit and delete

                    if (SourceReceiptRequest[0].Status == "PENDING")
                    {
                        CRUD.SetEnable(ButtonType.Edit, true);
                        CRUD.SetEnable(ButtonType.Delete, true);
                    }
                }                   

            }
        }

        /// <summary>
        /// Used to Intialize the key brief information on the form
        /// </summary>
        private bool Info()
        {
            // The K key in Form_Keydown sets this back to false.
            ShowShortcutKeyInfo = true;
            return true;
        }
	
        #region Constructor

        /// <summary>
        /// Constructor of the ReceiptRequest User Control
        /// </summary>
        public ReceiptRequest()
        {
			
            // AllowInfiniteGridSize is a static DevExpress setting, so this applies to every grid
            // in the process and not only this one.
            this.InitializeComponent();
            DevExpress.Xpf.Grid.DataControlBase.AllowInfiniteGridSize = true;
		
        
			// The order matters: the form starts in browse mode, both dates default to now, and
			// the status list must get its ItemsSource before index 0 is selected. Columns must
			// exist before View runs; with no current row, View disables Edit and Delete.
			IsActive(false);
            ShortCutBind();
            FromDate.DateTime = ToDate.DateTime = DateTime.Now;
            GetReceiptRequestInitialData();
            // Index 0 is PENDING. GetReceiptRequest, getDepositedInBank and the result handler all
            // cast SelectedItem to ComboBoxData, so an item must always be selected.
            cboRecStatus.SelectedIndex = 0;
            GridColGenerator();
            View();

        }

		
        /// <summary>
        /// Builds the six rows of the shortcut help grid (name, keys, description) and hands them
        /// to ShortcutKeyInfo.
        /// </summary>
        private void  ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Add", STr2 = "Ctrl + A", STr3 = "Add New Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Edit", STr2 = "Ctrl + E", STr3 = "Edit Existing Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Delete", STr2 = "Ctrl + D", STr3 = "Delete Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Save", STr2 = "Ctrl + S", STr3 = "Save Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Cancel", STr2 = "Ctrl + C", STr3 = "Cancel Work" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Search", STr2 = "Ctrl + F", STr3 = "Search Data" });

            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }

        #endregion

        #region Column Generation 

        /// <summary>
        /// Rebuilds the main grid's columns from six parallel pipe lists of 29 entries each,
        /// matched by position. For example, the ninth entry of each gives the header Amount
        /// Requested, the field Amountrequested, width 100, type NR and summary Y, the only column
        /// marked for a summary. Adding a column means adding one entry at the same position in all
        /// six lists.
        /// </summary>
        private void GridColGenerator()
        {
            this.dgvReceiptRequest.Columns.Clear();
            grdColumnGenerate = new SearchBox();
            // Resets every spec so that nothing left over from ClientColumnGenerator is carried
            // into this grid.
            lcColumnSummary = lcColumnVisible = lcDataType = lnColumnWidth = lcFieldName = lcFieldHeader = string.Empty;

            lcFieldHeader="Reference Number|Request Date & Time|Client Code|Client Name|Request Type|Deposit Mode|Cheque No|PIF No|Amount Requested|Drawn On|Drawn Name|Drawn Account No|Drawn Account Type|Deposited Bank Code|Deposited Bank Name|Remark|Status|Image Status|Image Reject Reason|Image Checked By|Image Checked On|Punch By|Entry Checked By|Response Date & Time|Delete Date & Time|Voucher No|Branch Code|Realization Status|Punch At";
            lcFieldName="Tokennumber|Entrydoneon|Clientcode|ClientName|Request|Depositmode|Chequeno|Pifno|Amountrequested|Bankcode|BankName|BankAccountNumber|AccountType|Firmbank|FirmbankName|Remark|Status|ImageStatus|ImageRemark|ImageCheckedby|ImageCheckedon|Entrydoneby|Checkedby|Checkedon|DeletedDate|voucher|Branchcode|BankReco|Entrydoneat";
            lnColumnWidth="80|90|90|150|80|70|70|70|100|90|150|100|70|80|120|150|80|110|150|80|80|80|80|80|80|90|80|80|80";
            lcDataType="N|TT|C|C|C|C|C|C|NR|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C|C";
            lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
            lcColumnSummary = "N|N|N|N|N|N|N|N|Y|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";

            // The trailing empty string is passed through unchanged to Generate.
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, this.dgvReceiptRequest, "");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This Method is used to Fill Value when click the grid data 
        /// </summary>
        private void View()
        {
            // Binds the detail layout to the grid's current row; with no current row the entity
            // becomes null and only the button states are updated.
            ReceiptRequestEntity = this.dgvReceiptRequest.CurrentItem as ReceiptRequestEntity;
            if(ReceiptRequestEntity != null)
            {
                // Fills DrawnOnValue only when it is blank and both bank fields are present,
                // trimming each. For example, a BankName of " ABC " and an account of "123 " give
                // "ABC-123".
                if (string.IsNullOrWhiteSpace( ReceiptRequestEntity.DrawnOnValue) && !string.IsNullOrWhiteSpace (ReceiptRequestEntity.BankName ) && !string.IsNullOrWhiteSpace( ReceiptRequestEntity.BankAccountNumber  ))
                    ReceiptRequestEntity.DrawnOnValue = string.Format("{0}-{1}", ReceiptRequestEntity.BankName.Trim(), ReceiptRequestEntity.BankAccountNumber.Trim());

                // getAmountinWords reads ReceiptRequestEntity without a null check, so it is
                // called only inside this non-null branch.
                getAmountinWords();
                
                // Returns to the first tab when the entity asks for the main layout.
                if (ReceiptRequestEntity.ShowMainLayout) TabImg.SelectedIndex = 0;
            }


            // Edit and Delete stay enabled only while the current row's Status is PENDING; any
            // other status, or no row, disables both.
            if (this.dgvReceiptRequest.CurrentItem == null)
            {
                CRUD.SetEnable(ButtonType.Edit, false);
                CRUD.SetEnable(ButtonType.Delete, false);
            }
            else
            {
                _ReceiptRequestEntity = this.dgvReceiptRequest.CurrentItem as ReceiptRequestEntity;
                // check status for withholding edit and delete
                if (_ReceiptRequestEntity.Status == "PENDING")
                {
                    CRUD.SetEnable(ButtonType.Edit, true);
                    CRUD.SetEnable(ButtonType.Delete, true);
                }
                else
                {
                    CRUD.SetEnable(ButtonType.Edit, false);
                    CRUD.SetEnable(ButtonType.Delete, false);
                }
            }
        }
        /// <summary>
        /// Switches between edit mode (true) and browse mode (false). True enables the data-entry
        /// controls and image boxes and makes the lookups editable, while it disables the search
        /// button and date pickers; false does the reverse.
        /// </summary>
        private void IsActive(bool Value)
        {
            this.cboClientCode.IsEnabled = this.RefButton.IsEnabled = this.txtClientName.IsEnabled = this.cboRequestType.IsEnabled = this.cboDepositedIn.IsEnabled = this.txtCheque.IsEnabled = this.txtAmt.IsEnabled = this.txtPIF.IsEnabled = this.cboDeposit.IsEnabled = this.txtRemark.IsEnabled = this.cboDeposit.IsEnabled = this.imagebox1.IsEnabled = this.imagebox2.IsEnabled = this.imagebox3.IsEnabled = Value;

            // These lookups stay enabled but become read-only in browse mode.
            this.cboDrawnOn.IsReadOnly = this.txtBank.IsReadOnly = this.txtDepoistIn.IsReadOnly = !Value;
            this.btnReceipt.IsEnabled = this.ToDate.IsEnabled = this.FromDate.IsEnabled = !Value;

        }

        /// <summary>
        /// Public entry point for loading the chosen client's bank accounts. The space key or a
        /// click on RefButton calls it, and so does closing the search panel. A blank Clientcode
        /// stops at a message without any service call.
        /// </summary>
        public void GetBankAccounts()
        {
            ShowTimer = true;
            if (!string.IsNullOrWhiteSpace(ReceiptRequestEntity.Clientcode))
            {
                _Proxy = ServiceFactory.CreateDayToDayClient();
                // The reply is handled in _Proxy_GetBankAccountCompleted, which also clears the
                // busy flag set above.
                _Proxy.GetBankAccountAsync(ReceiptRequestEntity.Clientcode);
                _Proxy.GetBankAccountCompleted += new EventHandler<GetBankAccountCompletedEventArgs>(_Proxy_GetBankAccountCompleted);
            }
            else
            {
                ShowTimer = false;
                MyMessageHelper.ShowMessage("Enter client code");
            }
            
            
        }

        /// <summary>
        /// This Method Will Use to Change the Image status while edit cancel
        /// </summary>
        private void EditCancel()
        {
            // Sends the status strings IN PROCESS and PENDING together with the current client
            // code and token number to UpdateStatusAsync; only a failure is reported back to the
            // user. Cancel calls this after leaving edit mode.
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.UpdateStatusAsync("IN PROCESS", "PENDING", ReceiptRequestEntity.Clientcode, ReceiptRequestEntity.Tokennumber);

            _Proxy.UpdateStatusCompleted += (src, e) =>
            {
                ShowTimer = false;
                if (e.Error != null)
                    MyMessageHelperEx.ShowServiceError(this, e.Error);
            };
        }
        /// <summary>
        /// This method used to get the initial data used in system
        /// </summary>
        private void GetReceiptRequestInitialData()
        {
            // Builds the two local lists behind the filter and status combos; no service call is
            // made here. Each filter value starts with " and " and ends with " between ", so it
            // can be appended directly to the query condition once two quoted bounds follow it.
            _cboSelect = new List<ComboBoxData>();
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Reference Number", CValueMember = " and tblRecRequest.nTokennumber between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Request Date", CValueMember = " and trunc(dentrydoneon) between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Client Code", CValueMember = " and Upper(tblRecRequest.cClientcode) between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Client Name", CValueMember = " and Trim(Ldfibs.Fibsacct) between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Request Type", CValueMember = " and Upper(tblReqTypeLookup.cRequesttype) between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Amount", CValueMember = " and tblRecRequest.nAmountrequested between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Cheque Number", CValueMember = " and Upper(tblRecRequest.cChequeno) between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "PIF No.", CValueMember = " and Upper(tblRecRequest.cPifno) between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Drawn Account Number", CValueMember = " and Clientbank.Bankaccountnumber between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Drawn Name", CValueMember = " and Trim(Clientbank.Bankname) between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Deposited Bank Name", CValueMember = " and Ldfibsbank.Fibsacct between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Remark", CValueMember = " and tblRecRequest.cRemark between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Status", CValueMember = " and tblRecRequest.cstatus between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Image Status", CValueMember = " and tblRecRequest.cSignStatus between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Image Remark", CValueMember = " and tblRecRequest.cRejectReason between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Deposit Mode", CValueMember = " and Upper(tblRecRequest.cDepositmode) between " });
            // Both date filters use dcheckedon: Response Date also excludes DELETED rows, while
            // Deleted Date keeps only them. ButtonInfo_Click_1 wraps their bounds in to_date.
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Response Date", CValueMember = " and cStatus <> 'DELETED' and trunc(dcheckedon) between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Deleted Date", CValueMember = " and cStatus = 'DELETED' and trunc(dcheckedon) between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Voucher Number", CValueMember = " and tblRecRequest.cVoucher between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Realization Status", CValueMember = " and tblRecRequest.cRealizationstatus between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Branch Code", CValueMember = " and Ldfibs.Brcode between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Punch by", CValueMember = " and Upper(tblRecRequest.cEntrydoneby) between " });
            _cboSelect.Add(new ComboBoxData { DisplayMember = "Punch at", CValueMember = " and Upper(tblRecRequest.cEntrydoneat) between " });

            cboSelect.ItemsSource = _cboSelect;

            // Display text equals the value, and the value is sent as the status argument of
            // GetReceiptRequestAsync.
            List<ComboBoxData> recStatusList = new List<ComboBoxData>();
            recStatusList.Add(new ComboBoxData { DisplayMember = "PENDING", CValueMember = "PENDING" });
            recStatusList.Add(new ComboBoxData { DisplayMember = "IN PROCESS", CValueMember = "IN PROCESS" });
            recStatusList.Add(new ComboBoxData { DisplayMember = "DELETED", CValueMember = "DELETED" });
            cboRecStatus.ItemsSource = recStatusList;


        }
        /// <summary>
        /// This method used to get the login user details
        /// </summary>
        public void GetReceiptRequest(string tcMainString)
        {
            // tcMainString is the extra filter condition; btnReceipt passes an empty string and
            // the filter button passes a built condition. With chkRefNo unchecked a reference
            // number is required and sent with flag 0; with it checked the flag is 1 and the
            // reference is empty.
            if (chkRefNo.IsChecked == false)
            {
                tnEntirerefno = 0;
                if (string.IsNullOrWhiteSpace(ctxtRefNo.Text ))
                {
                    MyMessageHelper.ShowMessage("Enter Reference Number", ctxtRefNo);
                    return;
                }
                else
                    tcReferencenumber = ctxtRefNo.Text;
            }
            else
            {
                tnEntirerefno = 1;
                tcReferencenumber = string.Empty; 
            }
            // The busy flag is cleared in _Proxy_GetReceiptRequestCompleted.
            ShowTimer = true;
            _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.GetReceiptRequestCompleted += new EventHandler<GetReceiptRequestCompletedEventArgs>(_Proxy_GetReceiptRequestCompleted);
            // The status argument comes from cboRecStatus, which ButtonInfo_Click_1 resets to
            // PENDING before calling here.
            _Proxy.GetReceiptRequestAsync(FromDate.DateTime, ToDate.DateTime,((ComboBoxData)cboRecStatus.SelectedItem).CValueMember, tcMainString, tnEntirerefno,tcReferencenumber);
        }
        /// <summary>
        /// This Method used to save the form
        /// </summary>
        public void SetReceiptRequest()
        {
            // Starts a save or delete. It stamps UserAction from the current form state,
            // compresses the entity to bytes and uploads them under a fresh file name. The service
            // call itself happens in objUploader_FileUploadCompleted, so this returns before
            // anything is stored. Only failures while setting up the upload are caught here.
            try
            {
                    ShowTimer = true;
                    this.ReceiptRequestEntity.UserAction = BriroRex.Extended.GetCurrentFormState(CRUD);
                    byte[] mainList = DeCompressor.ExecuteCompressInByte<ReceiptRequestEntity>(this.ReceiptRequestEntity);
                    // A new Guid per call keeps each upload's file name unique, for example
                    // RecSave_ followed by the Guid text and .txt.
                    string Filename = string.Format("RecSave_{0}.txt", Guid.NewGuid());

                    objUploader = new Uploader(Filename, mainList);
                    objUploader.UploadError += new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
                    objUploader.FileUploadCompleted += new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
                    objUploader.StartUpload();
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError("Exception Error SetReceiptRequest", ex.Message);
            }
        }

        /// <summary>
        /// Continues the save once the upload finishes; the handler unsubscribes itself first so a
        /// later upload on the same uploader does not repeat this call. It proceeds only when the
        /// state text is Uploaded.
        /// </summary>
        private void objUploader_FileUploadCompleted(object sender, UploadItemEventArgs e)
        {
            objUploader.FileUploadCompleted -= new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);

            if (e.ItemInfo.State.ToString() == "Uploaded")
            {
                // False only when the operations control is in its None state; in Add, Edit or
                // Delete it is true.
                bool editOrNew = CRUD.CurrFormState != FormStates.None;
                _Proxy = ServiceFactory.CreateDayToDayClient();
                _Proxy.SetReceiptRequestCompleted += new EventHandler<SetReceiptRequestCompletedEventArgs>(_Proxy_SetReceiptRequestCompleted);
                // The entity is compressed again at this point, so any change made while the
                // upload ran is included. The reply goes to _Proxy_SetReceiptRequestCompleted,
                // which reads e.UserState as a bool.
                _Proxy.SetReceiptRequestAsync(DeCompressor.ExecuteCompressInByte<ReceiptRequestEntity>(this.ReceiptRequestEntity), editOrNew);
            }
            
        }

        /// <summary>
        /// Unsubscribes itself and shows the uploader's message; no service save is attempted after
        /// an upload error.
        /// </summary>
        private void objUploader_UploadError(object sender, UploadErrorEventArgs e)
        {
            objUploader.UploadError -= new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
            MyMessageHelper.ShowMessage(e.Message);
        }

        /// <summary>
        /// This Method will be used to Get Client Bank with check
        /// </summary>
        private void GetClientReceiptRequest()
        {
            // Used by Edit to fetch, by client code and token number, the client's bank accounts
            // and the three stored images of the request being edited.
            ShowTimer = true;
			_Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.GetClientReceiptRequestDetailsCompleted += new EventHandler<GetClientReceiptRequestDetailsCompletedEventArgs>(_Proxy_GetClientReceiptRequestDetailsCompleted);
			_Proxy.GetClientReceiptRequestDetailsAsync( ReceiptRequestEntity.Clientcode,ReceiptRequestEntity.Tokennumber);


        }
        /// <summary>
        /// Builds a filter from the chosen field and the start and end texts; nothing happens
        /// unless both texts and a field are given. The status combo is reset to PENDING first.
        /// </summary>
        private void ButtonInfo_Click_1(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtStart.Text) && !string.IsNullOrWhiteSpace(txtEnd.Text) && cboSelect.SelectedIndex >= 0)
            {
                this.cboRecStatus.SelectedIndex = 0;
                // Doubling single quotes keeps a typed apostrophe inside the quoted bound; for
                // example ab'c becomes ab''c.
                string lcStart = txtStart.Text.Replace("'", "''");
                string lcEnd = txtEnd.Text.Replace("'", "''");
                // For Client Code with bounds A100 and A199 this yields the field condition
                // followed by 'A100' and 'A199'.
                string strMainstr = string.Format("{0} '{1}' and '{2}' ", ((ComboBoxData)cboSelect.SelectedItem).CValueMember, lcStart, lcEnd);
                // For the two date filters the bounds must be typed as dd/mm/yyyy, because they
                // are passed to to_date with that format.
                if (((ComboBoxData)cboSelect.SelectedItem).DisplayMember == "Response Date" || ((ComboBoxData)cboSelect.SelectedItem).DisplayMember == "Deleted Date")
                    strMainstr = string.Format("{0} to_date('{1}','dd/mm/yyyy') and to_date('{2}','dd/mm/yyyy') ", ((ComboBoxData)cboSelect.SelectedItem).CValueMember, lcStart, lcEnd);
                // Replaces INPROCESS with IN PROCESS anywhere in the condition, so typing the
                // status without its space still matches the stored value.
                strMainstr =  strMainstr.Replace("INPROCESS", "IN PROCESS");
                GetReceiptRequest(strMainstr);
            }
        }
        /// <summary>
        /// This method used to fill the controls
        /// </summary>
        /// <param name="ListContainer"></param>
        private void FillCtrlValue(List<ListContainer> ListContainer)
        {
            // Entry 0 holds the client's bank accounts, which become the drawn-on list. When at
            // least one account is present and an entity is bound, the first account's
            // BankNameAcNo becomes the default DrawnOnValue.
            this.SourceClientAccount = DeCompressor.Execute<List<ClintBankAccountEnityty>>(ListContainer[0].ListItem);
            if (this.SourceClientAccount != null && this.SourceClientAccount.Count > 0)
            {
                if (this.ReceiptRequestEntity != null)
                    this.ReceiptRequestEntity.DrawnOnValue = SourceClientAccount[0].BankNameAcNo;    
            }
        }
        #endregion
        #region Service Events
        /// <summary>
        /// Items for the deposited-in combo; the setter clears the source first so the combo
        /// rebinds even when the same list is assigned again.
        /// </summary>
        private List<ComboBoxDataEntity> SourceSetupAccounts
        {
            get { return cboDepositedIn.ItemsSource as List<ComboBoxDataEntity>; }
            set
            {
                cboDepositedIn.ItemsSource = null;
                cboDepositedIn.ItemsSource = value;

            }
        }

        /// <summary>
        /// Items for the drawn-on combo, filled by FillCtrlValue and by the edit-details handler.
        /// </summary>
        List<ClintBankAccountEnityty> SourceClientAccount
        {
            get { return cboDrawnOn.ItemsSource as List<ClintBankAccountEnityty>;  }
            set
            {
                cboDrawnOn.ItemsSource = null;
                cboDrawnOn.ItemsSource = value;
            }
        }
        /// <summary>
        /// This Event Will Trigger when Getting Data From service
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _Proxy_GetBankAccountCompleted(object sender, GetBankAccountCompletedEventArgs e)
        {
            // On error ClientName is cleared, so Validate later stops at the incomplete client
            // details check.
            ShowTimer = false;
            if (e.Error != null)
            {
                this.ReceiptRequestEntity.ClientName = "";
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {

                // The unzipped result is kept in BankAccDet so that txtClientPan_LostFocus can
                // fill the accounts later if a PAN check is needed.
                BankAccDet = DeCompressor.Execute<List<ListContainer>>(DeCompressor.UnZip(e.Result, true, ".txt"));
                // get and assign to new entity property
                ReceiptRequestEntity.ClientName = e.ClientName;
                ReceiptRequestEntity.Branchcode = e.Branchcode;
                // The current user is recorded as the one who entered the request.
                ReceiptRequestEntity.Entrydoneby  = User._Current.UserName;
                ReceiptRequestEntity.BankReco = "N"; //bydefault set to n
                // When the service returns a PAN, the form waits for it: the PAN row appears and
                // becomes required, and data entry is locked except for the client code and its
                // button. The account list is filled only once txtClientPan_LostFocus finds a
                // match.
                if (!string.IsNullOrWhiteSpace( e.PanNo ))
                {
                    this.PanNumber = e.PanNo;
                    layPanNo.Visibility = Visibility.Visible;
                    MyControlManager.SetIsRequired(txtClientPan, true);
                    MyMessageHelper.ShowMessage("Please Enter the Pan Number", txtClientPan);
                    IsActive(false);
                    RefButton.IsEnabled = true;
                    cboClientCode.IsEnabled = true;
                }
                else
                    FillCtrlValue(BankAccDet);
            }
        }

        /// <summary>
        /// This event will use to Get Receipt Request form the server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _Proxy_GetReceiptRequestCompleted(object sender, GetReceiptRequestCompletedEventArgs e)
        {
            // On success, entry 0 is the request list. Assigning it through SourceReceiptRequest
            // runs that setter's empty-list and button logic.
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                BankAccDet = DeCompressor.Execute<List<ListContainer>>(DeCompressor.UnZip(e.Result, true, ".txt"));
                this.SourceReceiptRequest = DeCompressor.Execute<List<ReceiptRequestEntity>>(BankAccDet[0].ListItem);
                // based on condition edit mode
                if (((ComboBoxData)cboRecStatus.SelectedItem).CValueMember == "DELETED" || ((ComboBoxData)cboRecStatus.SelectedItem).CValueMember == "IN PROCESS")
                {
                    CRUD.SetEnable(ButtonType.Edit, false);
                }
            }
        }

        /// <summary>
        /// This event will be used to show image while selection changes in receipt request
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _Proxy_getImageCompleted(object sender, getImageCompletedEventArgs e)
        {
            // Expects at least three entries: the cheque image, the document image and the DD
            // confirmation letter, in that order. They are written to whichever entity is bound
            // when the reply arrives.
            ShowTimer = false;
            if (e.Error != null)
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            else
            {
                BankAccDet = DeCompressor.Execute<List<ListContainer>>(DeCompressor.UnZip(e.Result, true, ".txt"));
                ReceiptRequestEntity.Chkimage = BankAccDet[0].ListItem;
                ReceiptRequestEntity.Docimage = BankAccDet[1].ListItem;
                ReceiptRequestEntity.Ddconfirmletter = BankAccDet[2].ListItem;
            }
        }

        /// <summary>
        /// This event will be triggered after completed the service calling, where tried to get the bank details
        /// </summary>
        void _Proxy_GetClientReceiptRequestDetailsCompleted(object sender, GetClientReceiptRequestDetailsCompletedEventArgs e)
        {
            // On error the operations control commits and Cancel restores the bound entity and
            // browse mode, so the form leaves edit mode before the error appears.
            ShowTimer = false;
            if (e.Error != null)
            {
                CRUD.CommitTransaction();
                Cancel();
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {

                // Expects four entries: bank accounts first, then the same three images that
                // getImage returns, each shifted one position later.
                BankAccDet = DeCompressor.Execute<List<ListContainer>>(DeCompressor.UnZip(e.Result, true, ".txt"));
                this.SourceClientAccount = DeCompressor.Execute<List<ClintBankAccountEnityty>>(BankAccDet[0].ListItem);
                ReceiptRequestEntity.Chkimage = BankAccDet[1].ListItem;
                ReceiptRequestEntity.Docimage = BankAccDet[2].ListItem;
                ReceiptRequestEntity.Ddconfirmletter = BankAccDet[3].ListItem;

            }
        }

        /// <summary>
        /// This Event Will Trigger after Completed the Referecen Data Service
        /// </summary>
        /// <param name="sender">Source Object</param>
        /// <param name="e">Events</param>
        void _Proxy_GetReceiptRequestInitialDataCompleted(object sender, GetReceiptRequestInitialDataCompletedEventArgs e)
        {
            // Entry 0 is the full deposited-in account list. It is kept in _ComboBoxDataEntity so
            // cboRequestType can filter it and later restore it.
            ShowTimer = false;
            if (e.Error != null)
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            else
            {
                BankAccDet = DeCompressor.Execute<List<ListContainer>>(DeCompressor.UnZip(e.Result, true, ".txt"));
                _ComboBoxDataEntity = DeCompressor.Execute<List<ComboBoxDataEntity>>(BankAccDet[0].ListItem);
                this.SourceSetupAccounts = _ComboBoxDataEntity;
            }
        }
    
        /// <summary>
        /// This Event Will be Get Completed after the Save Data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _Proxy_SetReceiptRequestCompleted(object sender, SetReceiptRequestCompletedEventArgs e)
        {
            // Reads e.UserState as a bool and stops early when it is false. Otherwise the outcome
            // follows the form state at completion: Add reports success, Edit commits the entity
            // and refreshes the grid, Delete removes the entity from the list. Every path that
            // gets this far returns the form to browse mode.
            ShowTimer = false;
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error);
            }
            else
            {
                if (!(bool)e.UserState)
                    return;
                if (this.CRUD.CurrFormState == FormStates.Add)
                {
                    // When no list is bound yet, an empty one is assigned through the property,
                    // which runs its setter.
                    if (SourceReceiptRequest == null)
                    {
                        CRUD.SetEnable(ButtonType.Edit, true);
                        SourceReceiptRequest = new List<ReceiptRequestEntity> { };
                        getAmountinWords();
                    }
                    ShowSavedSuccessfully("Record saved succesfully");
                }
                else if (this.CRUD.CurrFormState == FormStates.Edit)
                {
                    
                    // EndEdit commits the changes begun by BeginEdit in Edit, so a later Cancel
                    // has nothing to roll back.
                    this.ReceiptRequestEntity.EndEdit();
                    this.dgvReceiptRequest.RefreshData();
                    ShowSavedSuccessfully("Record Updated succesfully");
                }
                else if (this.CRUD.CurrFormState == FormStates.Delete)
                {
                    // Removes the bound entity instance from the grid list, then refreshes the
                    // grid to show the change.
                    SourceReceiptRequest.Remove(this.ReceiptRequestEntity);
                    this.dgvReceiptRequest.RefreshData();
                    if (SourceReceiptRequest.Count == 0)
                    {
                        CRUD.SetEnable(ButtonType.Edit, false);
                    }
                    ShowSavedSuccessfully("Record Deleted succesfully");
                }
                IsActive(false);
            }
        }


        #endregion

        #region Events
        /// <summary>
        /// Pressing Space on the reference button loads the client's bank accounts, the same as
        /// clicking it.
        /// </summary>
        private void RefButton_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                this.GetBankAccounts();
        }
       
        /// <summary>
        /// Marks the spin as handled, so the editor's value is not changed by a spin.
        /// </summary>
        private void TextEdit_Spin(object sender, SpinEventArgs e)
        {
            e.Handled = true;
        }
        
        /// <summary>
        /// F9 reloads the images of the focused row; a negative row handle means no data row is
        /// focused, so nothing is requested.
        /// </summary>
        private void dgvReceiptRequest_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.F9))
            {
                if (vwReceiptRequest.FocusedRowHandle < 0)
                    return;
                //load data of chk, doc ddconf image 
                ShowTimer = true;
                DayToDayServiceClient oImgProxy = ServiceFactory.CreateDayToDayClient();
                // Uses a local client, not _Proxy, so Dispose neither unhooks nor aborts this
                // request.
                oImgProxy.getImageAsync(ReceiptRequestEntity.Clientcode, ReceiptRequestEntity.Requestdate, ReceiptRequestEntity.Tokennumber);
                oImgProxy.getImageCompleted += new EventHandler<getImageCompletedEventArgs>(_Proxy_getImageCompleted);

            }
        }
        /// <summary>
        /// K hides the shortcut help and F6 asks the first image box for an image. Any exception is
        /// logged with the method name instead of being rethrown.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {

                switch (e.Key)
                {
                    case Key.K:
                        ShowShortcutKeyInfo = false;
                        break;
                    case Key.F6:
                        imagebox1.GetImage();
                        break;
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace,
                                            MethodBase.GetCurrentMethod().Name);
            }
        }

        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            this.GetBankAccounts();
        }

        /// <summary>
        /// Handles both Checked and Unchecked, since Dispose removes it from both. The reference
        /// box stays editable only while the checkbox is unchecked, matching the reference-number
        /// rule in GetReceiptRequest.
        /// </summary>
        private void chkRefNo_Checked(object sender, RoutedEventArgs e)
        {
            if (chkRefNo.IsChecked == false)
                ctxtRefNo.IsEnabled = true;
            else if (chkRefNo.IsChecked == true)
                ctxtRefNo.IsEnabled = false;
        }
        /// <summary>
        /// Ignored during Add or Edit so that moving in the grid does not replace the entity being
        /// edited. Otherwise it rebinds the details and requests the new row's images.
        /// </summary>
        private void vwReceiptRequest_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (this.CRUD.CurrFormState == FormStates.Add || this.CRUD.CurrFormState == FormStates.Edit)
                return;
            View ();
            // load data of chk, doc ddconf image 
            if (vwReceiptRequest.FocusedRowHandle < 0 || ReceiptRequestEntity == null)
                return;
            ShowTimer = true;
            DayToDayServiceClient oImgProxy = ServiceFactory.CreateDayToDayClient();
            oImgProxy.getImageAsync(ReceiptRequestEntity.Clientcode, ReceiptRequestEntity.Requestdate,ReceiptRequestEntity.Tokennumber);
            oImgProxy.getImageCompleted += new EventHandler<getImageCompletedEventArgs>(_Proxy_getImageCompleted);
        }

        /// <summary>
        /// Acts only when keyboard focus has really left the editor. A mismatch keeps the form
        /// locked behind the message. A match, or a hidden PAN row, unlocks data entry, drops the
        /// required mark and fills the accounts from the stored bank-account result.
        /// </summary>
        private void txtClientPan_LostFocus(object sender, RoutedEventArgs e)
        {
            TextEdit text = sender as TextEdit;
            if (!text.IsKeyboardFocusWithin)
            {
                if (layPanNo.Visibility == Visibility.Visible && ReceiptRequestEntity.PanNumber != PanNumber)
                    MyMessageHelper.ShowMessage("PAN number does not match with Client code");
                else
                {
                    IsActive(true);
                    MyControlManager.SetIsRequired(txtClientPan, false);
                    layPanNo.Visibility = Visibility.Collapsed;

                    FillCtrlValue(BankAccDet);
                }
            }

        }

        /// <summary>
        /// This is used to Get Image While Change the entity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imagebox1_ExtendedImageChanged_1(object sender, EventArgs e)
        {
            // All three image boxes share this handler; it compares the sender's Name with each
            // box to copy the bytes into the matching image property.
            MyExtendedImage extImage = sender as MyExtendedImage;
            if (extImage.Name == imagebox1.Name)
                ReceiptRequestEntity.Chkimage = extImage.ImageByte;
            if (extImage.Name == imagebox2.Name)
                ReceiptRequestEntity.Docimage = extImage.ImageByte;
            if (extImage.Name == imagebox3.Name)
                ReceiptRequestEntity.Ddconfirmletter = extImage.ImageByte;
        }

        /// <summary>
        /// Loads requests with no extra filter, only the dates, status and reference options.
        /// </summary>
        private void ButtonInfo_Click(object sender, RoutedEventArgs e)
        {
            GetReceiptRequest(string.Empty );

        }
        /// <summary>
        /// Acts only when an entity and a deposited-in list are bound. Indexes 1 and 3 narrow the
        /// list to accounts whose nCmsType is 1 and preselect the first as Firmbank; any other
        /// index restores the full list kept in _ComboBoxDataEntity.
        /// </summary>
        private void cboRequestType_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if(this.ReceiptRequestEntity != null && SourceSetupAccounts != null)
            {
                if (cboRequestType.SelectedIndex == 1 || cboRequestType.SelectedIndex == 3)
                {
                    // DD & Fund maintained specific account only
                    if (_ComboBoxDataEntity != null && _ComboBoxDataEntity.Count > 0) this.SourceSetupAccounts = _ComboBoxDataEntity.Where(x => x.nCmsType == 1).Select(z => z).ToList();
                    if (this.SourceSetupAccounts != null && this.SourceSetupAccounts.Count > 0)
                        this.ReceiptRequestEntity.Firmbank = this.SourceSetupAccounts[0].CValueMember;
                }
                else
                    this.SourceSetupAccounts = _ComboBoxDataEntity;
            }
        }
        private void txtAmt_LostFocus(object sender, RoutedEventArgs e)
        {
            getAmountinWords();
        }
        /// <summary>
        /// Converts Amountrequested to a double and shows its wording; it needs a bound entity and
        /// is not guarded against a null one.
        /// </summary>
        private void getAmountinWords()
        {
            double num = Convert.ToDouble(this.ReceiptRequestEntity.Amountrequested);
            txtAmtInWords.Text = Helper.GetNoInWords(num);
        }
        #endregion
        #region Client Search
        /// <summary>
        /// Opens the lettered client search window.
        /// </summary>
        private void cboClientCode_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            ClientUDS();
        }

        /// <summary>
        /// Builds twelve columns on the search window's grid. It overwrites the shared spec fields,
        /// which is harmless because the main grid's columns have already been generated.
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

                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, this.gcSearchClient.GridControl, "");
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace,
                                            MethodBase.GetCurrentMethod().Name);
            }
        }       

        /// <summary>
        /// Adds the three window handlers, builds columns and shows the window modally.
        /// gcSearchClient_Closed later removes the RadioButtonChecked and Closed handlers;
        /// SearchDone is removed only in Dispose.
        /// </summary>
        private void ClientUDS()
        {

            gcSearchClient.Title = "Client Search Window";

            gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
            gcSearchClient.SearchDone += new LDSearchWindow.WorkDoneEventHandler(gcSearchClient_SearchDone);
            gcSearchClient.Closed += new EventHandler(gcSearchClient_Closed);


            ClientColumnGenerator();


            gcSearchClient.ShowDialog();
        }

        /// <summary>
        /// The clicked button's text becomes the search filter. "All" is sent as "Refresh", "0-9"
        /// is sent unchanged, and any other text gets a trailing "%", so "A" becomes "A%". The
        /// loading panel stays visible until the reply arrives.
        /// </summary>
        private void gcSearchClient_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                string tczoomfilter = ((ContentControl)sender).Content.ToString();
                gcSearchClient.RadioButtonChecked -= new EventHandler(gcSearchClient_RadioButtonChecked);
                gcSearchClient.RadioButtonChecked += new EventHandler(gcSearchClient_RadioButtonChecked);
                ClientColumnGenerator();

                if (tczoomfilter == "All")
                    tczoomfilter = "Refresh";
                else if (tczoomfilter == "0-9")
                    tczoomfilter = "0-9";
                else
                    tczoomfilter += "%";
                proxy = ServiceFactory.CreateMasterClient();
                gcSearchClient.GridControl.ShowLoadingPanel = true;
                proxy.getClientViewUDSwiseAsync(tczoomfilter);
                proxy.getClientViewUDSwiseCompleted += new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace,
                                            MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Hides the loading panel and, once both the error check and the deserialization succeed,
        /// rebuilds the columns and binds the clients sorted by clientName. An empty result clears
        /// the grid and shows a message.
        /// </summary>
        private void proxy_getClientViewUDSwiseCompleted(object sender, getClientViewUDSwiseCompletedEventArgs e)
        {
            try
            {
                gcSearchClient.GridControl.ShowLoadingPanel = false;
                if (DeCompressor.ErrorHandle(e.Error, "") && (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _clientList)))
                {
                    gcSearchClient.Columns.Clear();
                    ClientColumnGenerator();
                    if (_clientList.Count == 0)
                    {
                        MyMessageHelper.ShowMessage("No data found for selection");
                        gcSearchClient.ItemsSource = null;
                        return;
                    }
                    else
                        gcSearchClient.ItemsSource = _clientList.OrderBy(x => x.clientName);
                }
            }

            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace,
                                            MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// When the user confirms a choice, the selected client's code and name are copied to the
        /// entity, focus returns to the operations control and the window closes.
        /// </summary>
        private void gcSearchClient_SearchDone(bool completedWork)
        {
            try
            {
                if (completedWork)
                {
                    ModClient oClient = gcSearchClient.GridControl.SelectedItem as ModClient;
                    ReceiptRequestEntity.Clientcode = oClient.clientCode;
                    ReceiptRequestEntity.ClientName = oClient.clientName;
                    BaseControl.SetFocus(CRUD);
                    gcSearchClient.Close();
                    completedWork = false;
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace,
                                            MethodBase.GetCurrentMethod().Name);
            }

        }
        /// <summary>
        /// Removes the handlers added in ClientUDS, except SearchDone.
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
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace,
                                            MethodBase.GetCurrentMethod().Name);
            }
        }
        //This is to get the client for window search (For Master Client)
        private void showSearchPanel<T>(List<T> list, string type)
        {
            // Widens the second column to 250 and, for any type other than Branch that has more
            // than four columns, hides InternalCode before the panel is shown and its row-click
            // and close handlers are attached.
            SearchPanel.Initialize(list, type);
            SearchPanel.GridControl.Columns[1].Width = 250;
            if (SearchPanel.GridControl.Columns.Count > 4 && !(type == "Branch"))
                SearchPanel.GridControl.Columns["InternalCode"].Visible = false;
            SearchPanel.ShowSearchPanel();
            SearchPanel.RowSearchedClicked += new MySearchPanel.RowSearchedClickedHandler(SearchPanel_RowSearchedClicked);
            SearchPanel.SearchPanelClosed += new EventHandler<SearchPanelClosedArgs>(SearchPanel_SearchPanelClosed);
        }

        /// <summary>
        /// Calls the service only while no client list is cached; the reply opens the search panel.
        /// </summary>
        private void getClientList()
        {
            if (_clientList == null)
            {
                ShowTimer = true;
                MasterServiceClient proxy = ServiceFactory.CreateMasterClient();
                proxy.getClientViewCompleted += new EventHandler<getClientViewCompletedEventArgs>(oProxy_getClientViewCompleted);
                proxy.getClientViewAsync();

            }
        }

        /// <summary>
        /// Copies the chosen client's code and name into the bound entity; the bank accounts are
        /// loaded when the panel closes.
        /// </summary>
        private void SearchPanel_RowSearchedClicked(object sender, RowSearchedArgs e)
        {
            ShowTimer = false;

            ReceiptRequestEntity.Clientcode = (e.GridSelectedItem as ModClient).clientCode;
            ReceiptRequestEntity.ClientName = (e.GridSelectedItem as ModClient).clientName;

            BaseControl.SetFocus(CRUD);
        }
        /// <summary>
        /// Unsubscribes itself and then loads bank accounts for whatever client code is now set,
        /// showing a prompt if it is blank.
        /// </summary>
        private void SearchPanel_SearchPanelClosed(object sender, SearchPanelClosedArgs e)
        {
            SearchPanel.SearchPanelClosed -= this.SearchPanel_SearchPanelClosed;

            GetBankAccounts();
        }

        /// <summary>
        /// Opens the search panel only when deserialization succeeds and at least one client came
        /// back; a service error is reported instead.
        /// </summary>
        private void oProxy_getClientViewCompleted(object sender, getClientViewCompletedEventArgs e)
        {
            ShowTimer = false;
            if (e.Error == null)
            {
                if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _clientList))
                {
                    if (_clientList != null && _clientList.Count != 0)
                        this.showSearchPanel(_clientList, "Client");
                }
            }
            else
                MyMessageHelperEx.ShowServiceError(this, e.Error);
        }
        #endregion
    #region Override methods

        /// <summary>
        /// This required to overrider "Operations Methods" and set on Base Control (for Control Level)
        /// </summary>

        private bool Validate()
        {
            // Runs its checks in order and stops at the first failing rule with its message,
            // except the image checks, which collect every missing image into one message. For
            // example, Reqcode 6 with 150000 fails the 200000 minimum, Reqcode 3 with 10 fails the
            // 11 minimum, and Reqcode 5 with 0.5 fails the 1 minimum.
            try
            {
                bool returnval = true;
                string StrMsg = "Following Images are required \n";

                if (ReceiptRequestEntity.Reqcode == 6)
                {
                    if (ReceiptRequestEntity.Amountrequested < 200000)
                    {
                        MyMessageHelper.ShowMessage("In RTGS mode amount must required Rs 2,00,000/- and above");
                        return false;
                    }
                }

                // Clears Pifno for every Reqcode except 2 and 4. This happens before the PIF
                // length check and remains even if validation fails later.
                if (!(ReceiptRequestEntity.Reqcode == 2 || ReceiptRequestEntity.Reqcode == 4))
                    ReceiptRequestEntity.Pifno = "";

                if ((ReceiptRequestEntity.Reqcode == 5 || ReceiptRequestEntity.Reqcode == 7) && ReceiptRequestEntity.Amountrequested < 1)
                {
                    MyMessageHelper.ShowMessage("In NEFT/Fund Transfer mode amount must required Rs 1/- and above");
                    return false;
                }

                if (ReceiptRequestEntity.Reqcode == 1 || ReceiptRequestEntity.Reqcode == 2 || ReceiptRequestEntity.Reqcode == 3 || ReceiptRequestEntity.Reqcode == 4)
                {
                    if (ReceiptRequestEntity.Amountrequested < 11)
                    {
                        MyMessageHelper.ShowMessage("Amount must required Rs 11/- and above");
                        return false;
                    }
                }

                if (string.IsNullOrWhiteSpace(ReceiptRequestEntity.ClientName))
                {
                    MyMessageHelper.ShowMessage("Client details does not completed");
                    return false;
                }

                // When ShowPIF is set, a PIF number such as 12345 (five characters) is rejected;
                // six or more pass.
                if (ReceiptRequestEntity.ShowPIF && (string.IsNullOrWhiteSpace(ReceiptRequestEntity.Pifno) || ReceiptRequestEntity.Pifno.Length  < 6))
                {
                    MyMessageHelper.ShowMessage("PIF No required minimum 6 Character");
                    return false;
                }

                // A blank cheque number or the exact text "0" is rejected.
                if (string.IsNullOrWhiteSpace(ReceiptRequestEntity.Chequeno ) || ReceiptRequestEntity.Chequeno  == "0")
                {
                    MyMessageHelper.ShowMessage("Cheque no should be greater then Zero");
                    return false;
                }

                if (ReceiptRequestEntity.Image1Visibility && ReceiptRequestEntity.Chkimage == null)
                {
                    StrMsg += string.Format("{0}\n", image1.Header);
                    returnval = false;
                }
                // The second image is not required while its tab header reads PIF Slip.
                if (image2.Header.ToString() != "PIF Slip")
                    if (ReceiptRequestEntity.Image2Visibility && ReceiptRequestEntity.Docimage == null)
                {
                    StrMsg += string.Format("{0}\n", image2.Header);
                    returnval = false;
                }
                if (ReceiptRequestEntity.Image3Visibility && ReceiptRequestEntity.Ddconfirmletter == null)
                {
                    StrMsg += string.Format("{0}\n", image3.Header);
                    returnval = false;
                }

                if (!returnval)
                {
                    MyMessageHelper.ShowMessage(StrMsg);
                    return returnval;
                }

                // The form-level validators run only after every rule above has passed.
                return MyValidationHelper.IsValid(this) ? returnval : false;
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError("Validate", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method to be called when a surrender event has happened
        /// </summary>
        /// <returns>true, if the cancel event was successful else false</returns>
        private bool Cancel()
        {
            // Hides the PAN row, rolls back any pending edit and returns to browse mode. View then
            // rebinds the grid's current row, so EditCancel sends that row's client code and
            // token.
            layPanNo.Visibility = Visibility.Collapsed;
            if (ReceiptRequestEntity != null)
                ReceiptRequestEntity.CancelEdit();
            IsActive(false);
            this.View();
            //change image status while edit cancel
            if (ReceiptRequestEntity != null && CRUD.OldFormState == FormStates.Edit)
                EditCancel();
            return true;
        }

        /// <summary>
        /// Method to be called when a save event has happened
        /// </summary>
        /// <returns>true, if the save event were written successful else false</returns>
        private bool Save()
        {
                // Once the user's firm has changed since the control was created, the save is
                // abandoned and the Cancel delegate assigned in IntializeCRUD runs.
                if (FirmNumber != User._Current.FirmNumber)
                {
                    ShowInformation("Online Firm change has been taken place Please perform Again");
                    CRUD.CancelFunc();
                    return false;
                }

                this.SetReceiptRequest();

            // True means the upload has started, not that the record is stored; the outcome
            // arrives in _Proxy_SetReceiptRequestCompleted.
            return true;
        }

        /// <summary>
        /// Method to be called when a delete event has happened
        /// </summary>
        /// <returns>true, if the cancel event was successful else false</returns>
        private bool Delete()
        {
            // Uses the same upload and save path as Save; only the UserAction stamped from the
            // current form state differs.
            this.SetReceiptRequest ();
            return true;
        }

        /// <summary>
        /// Method to be called when a edit event has happened
        /// </summary>
        /// <returns>true, if the edit event was successful else false</returns>
        private bool Edit()
        {
            // Allowed only when both Status and ImageStatus are PENDING. BeginEdit lets Cancel
            // roll back, the key fields are locked, and the deposited-in list is loaded once. A
            // refused edit still returns true after its notice.
            if (this.ReceiptRequestEntity != null && this.ReceiptRequestEntity.Status  == "PENDING" && this.ReceiptRequestEntity.ImageStatus == "PENDING")
            {
                IsActive(true);
                MyExtendedMethods.IsEnabled(lyKey, false);
                this.ReceiptRequestEntity.BeginEdit();
                if (_ComboBoxDataEntity == null)
                    getDepositedInBank();
                GetClientReceiptRequest();
            }
            else
                ShowInformation("You can able to Edit only Pending status Records");
            return true;
        }

        /// <summary>
        /// Used to get Deposited in bank initial data
        /// </summary>
        private void getDepositedInBank()
        {
            // Uses a local client that shadows the _Proxy field, so this request is not touched by
            // Dispose.
            ShowTimer = true;
            DayToDayServiceClient _Proxy = ServiceFactory.CreateDayToDayClient();
            _Proxy.GetReceiptRequestInitialDataCompleted += new EventHandler<GetReceiptRequestInitialDataCompletedEventArgs>(_Proxy_GetReceiptRequestInitialDataCompleted);
            _Proxy.GetReceiptRequestInitialDataAsync(FromDate.DateTime, ToDate.DateTime, ((ComboBoxData)cboRecStatus.SelectedItem).CValueMember, string.Empty);
        }

        /// <summary>
        /// Method to be called when a add event has happened
        /// </summary>
        /// <returns>true, if the add event were written successful else false</returns>
        private bool Add()
        {
            // Starts a blank request with Reqcode 1, status PENDING and today's date, loads the
            // deposited-in list if it has not been loaded yet, and enables data entry including
            // the key fields.
            txtAmtInWords.Text = string.Empty;
            if(_ComboBoxDataEntity  == null)
                getDepositedInBank();
            ReceiptRequestEntity = new ReceiptRequestEntity();
            ReceiptRequestEntity.Reqcode = 1;
            ReceiptRequestEntity.Status = "PENDING";
            ReceiptRequestEntity.UserAction = BriroRex.Extended.GetCurrentFormState(CRUD);
            ReceiptRequestEntity.Requestdate = DateTime.Now.Date;
            TabImg.SelectedIndex = 0;
            IsActive(true);
            MyExtendedMethods.IsEnabled(lyKey,true);
            return true;
        }

        /// <summary>
        /// Used to Get the User Control Title
        /// </summary>
        /// <returns>Title</returns>
        public string GetTitle()
        {
            return "Receipt Request";
        }

        /// <summary>
        /// Used to Get the First Focus Control
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            // Add focuses the client code, Edit focuses the drawn-on combo, and every other state
            // focuses the grid.
            get
            {
                if (CRUD.CurrFormState == FormStates.Add)
                    return cboClientCode;
                else if (CRUD.CurrFormState == FormStates.Edit)
                    return cboDrawnOn ;
                else if (CRUD.CurrFormState == FormStates.None)
                    return dgvReceiptRequest;
                else
                    return dgvReceiptRequest;
            }
        }

        

        /// <summary>
        /// Used to Get the Custom Control if Exists
        /// </summary>
        /// <returns>Custom Control</returns>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        /// <summary>
        /// Used to Get the CRUD Control
        /// </summary>
        /// <returns>CRUD</returns>
        public Operations GetCRUDControl()
        {
            return CRUD;
        }

        /// <summary>
        /// Used to Initialize the CRUD Event Action
        /// </summary>
        public void IntializeCRUD()
        {
            // Connects the operations control's actions to this form's methods; until this runs,
            // those buttons have nothing here to call.
            this.CRUD.AddFunc = Add;
            this.CRUD.EditFunc = Edit;
            this.CRUD.DeleteFunc = Delete;
            this.CRUD.SaveFunc = Save;
            this.CRUD.CancelFunc = Cancel;
            this.CRUD.ValidateFunc = Validate;
            this.CRUD.InfoFunc = Info;
        }

        /// <summary>
        /// Used to Get the Excel Parameters and Assign to Backstage for Export
        /// </summary>
        /// <returns>Ref</returns>
        public object GetExcelParameters()
        {
            return null;
        }

        #endregion

        #region Usercontrol Dispose
        /// <summary>
        /// The order matters here. SourceClientAccount, SourceSetupAccounts and
        /// ReceiptRequestEntity are cleared through setters that use cboDrawnOn, cboDepositedIn and
        /// lyData, so they must run before those fields are set to null.
        /// </summary>
        public void Dispose()
        {
            if (_clientList != null)
            {
                _clientList.Clear();
                _clientList = null;
            }
            if (_ComboBoxDataEntity != null)
            {
                _ComboBoxDataEntity.Clear();
                _ComboBoxDataEntity = null;
            }
            if (BankAccDet != null)
            {
                BankAccDet.Clear();
                BankAccDet = null;
            }
            // Runs while cboDrawnOn and cboDepositedIn still exist, since both setters write to
            // them.
            SourceClientAccount = null;
            SourceSetupAccounts = null;

            cboDeposit.DataContext= cboDepositedIn.DataContext= cboDrawnOn.DataContext = cboRequestType.DataContext = null;

            cboDeposit.ItemsSource =  cboDepositedIn.ItemsSource =  cboDrawnOn.ItemsSource = cboRequestType.ItemsSource = cboRecStatus.ItemsSource   =  cboSelect.ItemsSource = null;
            
            cboDrawnOn.PopupContentTemplate = null;
            cboRequestType.SelectedIndexChanged -= new RoutedEventHandler(cboRequestType_SelectedIndexChanged);
            cboSelect = cboRecStatus = cboRequestType = cboDeposit = null;
            cboDepositedIn = cboDrawnOn = null;

            cboClientCode.SearchClicked -= cboClientCode_SearchClicked;
            this.cboClientCode.DataContext = null;
            cboClientCode = null;
            this._ReceiptRequestEntity = null;

            if (_cboSelect != null)
            {
                _cboSelect.Clear();
                _cboSelect = null;
            }
            grdColumnGenerate = null; FirmNumber = tcReferencenumber = lcFieldHeader =    lcFieldName = lnColumnWidth = lcDataType = lcColumnVisible = lcColumnSummary = null; PanNumber = null;

            image1.DataContext =  image1.Content  =  image2.DataContext = image2.Content = image3.DataContext = image3.Content = null;
            image1 = image2 = image3 = null;

            // The window's handlers are removed and its grids emptied before the window reference
            // is dropped.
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
            if (proxy != null)
            {
                proxy.getClientViewUDSwiseCompleted -= new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
                proxy.Abort();
                proxy = null;
            }
            // Only the most recent day-to-day client is unhooked and aborted; earlier ones were
            // replaced in this field.
            if (_Proxy != null)
            {
                _Proxy.GetBankAccountCompleted -= new EventHandler<GetBankAccountCompletedEventArgs>(_Proxy_GetBankAccountCompleted);
                _Proxy.GetReceiptRequestCompleted -= new EventHandler<GetReceiptRequestCompletedEventArgs>(_Proxy_GetReceiptRequestCompleted);
                _Proxy.getImageCompleted -= new EventHandler<getImageCompletedEventArgs>(_Proxy_getImageCompleted);
                
                _Proxy.GetClientReceiptRequestDetailsCompleted -= new EventHandler<GetClientReceiptRequestDetailsCompletedEventArgs>(_Proxy_GetClientReceiptRequestDetailsCompleted);
                _Proxy.GetReceiptRequestInitialDataCompleted -= new EventHandler<GetReceiptRequestInitialDataCompletedEventArgs>(_Proxy_GetReceiptRequestInitialDataCompleted);

                _Proxy.SetReceiptRequestCompleted -= new EventHandler<SetReceiptRequestCompletedEventArgs>(_Proxy_SetReceiptRequestCompleted);
                _Proxy.Abort();
                _Proxy = null;
            }
            // Set to null only here, after every use of the date pickers in this method.
            FromDate = ToDate = null;


            this.dgvReceiptRequest.KeyUp -= new KeyEventHandler(dgvReceiptRequest_KeyUp);
            this.dgvReceiptRequest.Columns.Clear();
            this.dgvReceiptRequest.ItemsSource = null;
            this.dgvReceiptRequest = null;

            this.KeyDown -= new KeyEventHandler(Form_Keydown);


            chkRefNo.Checked -= new RoutedEventHandler(chkRefNo_Checked);
            chkRefNo.Unchecked -= new RoutedEventHandler(chkRefNo_Checked);
            chkRefNo = null;

            vwReceiptRequest.FocusedRowChanged -= new FocusedRowChangedEventHandler(vwReceiptRequest_FocusedRowChanged);
            vwReceiptRequest = null;

            CRUD = null;

            imagebox1.ExtendedImageChanged -= new EventHandler(imagebox1_ExtendedImageChanged_1);
            imagebox2.ExtendedImageChanged -= new EventHandler(imagebox1_ExtendedImageChanged_1);
            imagebox3.ExtendedImageChanged -= new EventHandler(imagebox1_ExtendedImageChanged_1);
            imagebox3 = imagebox2 = imagebox1 = null;

            LayoutRoot1.Children.Clear();
            this.LayoutRoot1.DataContext = null;
            this.LayoutRoot1 = null;

            if (objUploader != null)
            {
                objUploader.UploadError -= new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
                objUploader.FileUploadCompleted -= new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
                objUploader = null;
            }
            btnReceipt.Click -= ButtonInfo_Click;
            btnSelect.Click -= ButtonInfo_Click_1;
            this.RefButton.KeyUp -= new KeyEventHandler(RefButton_KeyUp);
            this.RefButton.Click -= MyButtonEdit_Click;

            btnReceipt = btnSelect = null;
            this.RefButton = null;
            // Must run before lyData is set to null below, because this setter writes to
            // lyData.DataContext.
            this.ReceiptRequestEntity = null;
            
            lyData.Children.Clear();
            lygrid.Children.Clear();
            lyImage.Children.Clear();
            lyKey.Children.Clear();
            lySearch.Children.Clear();
            lygrid = lyData = lyImage = lyKey = lySearch = null;

            TabImg.DataContext = null;
            TabImg.Items.Clear();
            TabImg = null;

            lytpickup = null;

            lstShortcutInfo.Clear();
            lstShortcutInfo = null;

            lychequeDetail.Children.Clear();
            lychequeDetail = null;
           
            layPanNo = null;
            txtClientPan.LostFocus -= new RoutedEventHandler(txtClientPan_LostFocus);
            txtAmt.LostFocus -= new RoutedEventHandler(txtAmt_LostFocus);

            txtAmt.DataContext = txtPIF.DataContext = txtClientName.DataContext = txtClientPan.DataContext = txtCheque.DataContext = txtBank.DataContext = txtDepoistIn.DataContext = txtRemark.DataContext = null;
            txtAmt = txtPIF = ctxtRefNo = txtAmtInWords = txtStart = txtEnd = txtClientName = txtClientPan = txtCheque = txtBank = txtDepoistIn = txtRemark = null;

           
            // Named resources are nulled one by one, then the dictionary is cleared and dropped
            // with the control's content.
            this.Resources["RequestModeSource"] = this.Resources["DepositModeSource"] = this.Resources["StatusMode"] = this.Resources["ImageConverter"] = this.Resources["myComboVisibilityConverter"] = this.Resources["BoolToVisibilityConverter"] = null;
    
            this.Resources.Clear();
            this.Resources = null;
            this.DataContext = null;
            this.Content = null;

        }

        #endregion

    }
}
