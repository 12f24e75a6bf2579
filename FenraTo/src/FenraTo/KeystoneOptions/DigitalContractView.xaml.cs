/*
 * Lets the user pick a date range and an optional client code, loads client accounts and digital
 * contracts from the master service, and shows one contract either as a PDF loaded by URL or as
 * HTML in a rich edit box. A search from MyButtonEdit_Click fills leAccCode and leContract; moving
 * through accounts with the pager or the lookup calls SetControlAccCounter, which reloads that
 * account's contracts. Refresh sends the selected contract and displays the reply, and Ok
 * compresses the ticked contracts, uploads them, asks the service to save them and then offers to
 * write the returned zip to disk. The flag lPanError, set and cleared by the unmapped-client and
 * PAN window paths, decides whether Refresh and Ok do anything, and CurrentPos keeps the pager and
 * the account lookup on the same index.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppControls;
using FenraTo.Common;
using FenraTo.LDErrorWriter;
using FenraTo.MasterProxy;
using Microsoft.Win32;
using Model;
using Model.Util;

namespace FenraTo.KeystoneOptions
{
    /// <summary>
    /// DigitalContractView
    /// </summary>
    public partial class DigitalContractView : BaseControl, IBaseControl
    {
        #region Variables
        /// <summary>
        /// Most requests replace this with a new client from ServiceFactory first, so each
        /// completion handler is attached to the instance that was current when its request was
        /// sent.
        /// </summary>
        private MasterServiceClient loWebAddonSrv = null;
        /// <summary>
        /// Kept so the Close handler can read tcPANEmpty and Dispose can detach its events.
        /// </summary>
        private ClientPAN objClientPANForm;
        /// <summary>
        /// Accounts from the last client search; reset to an empty list before each reply is
        /// decoded.
        /// </summary>
        private List<ClientEntity> listClients = null;
        /// <summary>
        /// The same list that leAccCode shows, read by index when the pager or lookup moves.
        /// </summary>
        private List<ClientEntity> _getClientlisttable = null;
        /// <summary>
        /// One-item request list that CommandRefresh builds from the selected contract.
        /// </summary>
        private List<DigitalContract> _DigitalContract = new List<DigitalContract>();
        /// <summary>
        /// Rows of name, key and description shown in the shortcut info grid.
        /// </summary>
        private List<tbllds> lstShortcutInfo = new List<tbllds>();

        /// <summary>
        /// Index shared by the pager and leAccCode; comparing against it stops a selection change
        /// from requesting the same account twice.
        /// </summary>
        int CurrentPos = 0;
        /// <summary>
        /// Whether Ctrl was held during the last KeyUp.
        /// </summary>
        bool Control = false;
        /// <summary>
        /// Captured from the unmapped client reply and reused when the PAN window's Ok asks for
        /// contracts.
        /// </summary>
        string tcPANNumber = string.Empty, tcBranchCode = string.Empty, tcClientCode = string.Empty;
        Uploader objUploader = null;
        /// <summary>
        /// When true, CommandRefresh and CommandSave do nothing. Set when the unmapped lookup
        /// fails, the user declines the PAN prompt, or the PAN window closes with an empty
        /// tcPANEmpty; cleared by a search without a client code or when the PAN window opens.
        /// </summary>
        bool lPanError = false;
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because every later step uses controls it creates,
        /// such as navCrud and ContractBox.
        /// </summary>
        public DigitalContractView()
        {
            InitializeComponent();
            ShortCutBind();
            _CurrActionControl = navCrud; //Add if each control is not CRUD 
            PageLoad();

            ContractBox.Visibility = pdfViewer.Visibility = Visibility.Hidden;
            // Both viewers stay hidden until a contract has been loaded. Focus is queued on the
            // Dispatcher so it runs after the Loaded pass, when the date editor can take keyboard
            // focus.
            this.Loaded += (s, e) => { Dispatcher.BeginInvoke(new Action(() => { dtpStart.Focus(); })); };// Do not touch this 
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each row is name, key text and description; FillGrid hands the list to the shortcut info
        /// grid.
        /// </summary>
        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Refresh", STr2 = "Ctrl + R", STr3 = "Refresh Data" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Ok", STr2 = "Ctrl + O", STr3 = "Ok" });
            lstShortcutInfo.Add(new tbllds { STr1 = "First Record", STr2 = "Ctrl + F", STr3 = "View First Record" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Previous Record", STr2 = "Ctrl + U", STr3 = "View Previous Record" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Next Record", STr2 = "Ctrl + N", STr3 = "View Next Record" });
            lstShortcutInfo.Add(new tbllds { STr1 = "Last Record", STr2 = "Ctrl + L", STr3 = "View Last Record" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo);
        }

        /// <summary>
        /// Both dates default to today, so a first search covers a single day.
        /// </summary>
        private void PageLoad()
        {
            ButtonFunk();
            dtpStart.DateTime = dtpEnd.DateTime = DateTime.Now;
            SetContractBox();
        }

        /// <summary>
        /// Links the navigator's Refresh, Ok and Info buttons to the commands below; each lambda
        /// returns true whatever the command did. Export and attach buttons start disabled until a
        /// client search succeeds.
        /// </summary>
        private void ButtonFunk()
        {
            EnableDisableCrud(false);
            navCrud.RefreshFunc = () => { CommandRefresh(); return true; };
            navCrud.OkFunc = () => { CommandSave(); return true; };
            navCrud.InfoFunc = () => { InfoClick(); return true; };
        }

        /// <summary>
        /// Enables or disables six navigator buttons together; passed false at start-up and true
        /// after a successful client search.
        /// </summary>
        private void EnableDisableCrud(bool _bool)
        {
            navCrud.EnableButton(ActionButtonType.PdfButton, _bool);
            navCrud.EnableButton(ActionButtonType.ExcelButton, _bool);
            navCrud.EnableButton(ActionButtonType.ExitButton, _bool);
            navCrud.EnableButton(ActionButtonType.AttachButton, _bool);
            navCrud.EnableButton(ActionButtonType.LocateButton, _bool);
            navCrud.EnableButton(ActionButtonType.PrintOption, _bool);
        }

        /// <summary>
        /// ApplyTemplate is called so the view type and options can be set on the hidden control
        /// before its first display.
        /// </summary>
        private void SetContractBox()
        {
            ContractBox.ApplyTemplate();
            ContractBox.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;

            ContractBox.ShowBorder = true;
            ContractBox.VerticalScrollBarVisibility = ContractBox.HorizontalScrollBarVisibility = System.Windows.Visibility.Visible; //'Enables Horizontal and Vertical Scrollbar
            ContractBox.Options.HorizontalRuler.Visibility = ContractBox.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden; //'Hides Horizontal and Vertical Ruler
        }
        #endregion

        #region Event Methods


        /// <summary>
        /// Ticked contracts are those with NSelect true; a null ItemsSource is treated as an empty
        /// list and gets the selection message. The bytes are uploaded first, and the server save
        /// starts only when the upload reports completion.
        /// </summary>
        private void CommandSave()
        {
            if (!lPanError)
            {
                List<DigitalContract> lstContract = (leContract.ItemsSource as List<DigitalContract> ?? new List<DigitalContract>()).Where(p => p.NSelect == true).ToList();
                if (lstContract.Count > 0)
                {
                    byte[] lstByteContract = DeCompressor.ExecuteCompressInByte(lstContract);

                    // Random value plus UTC time of day with colons and dot removed, e.g. 4821 and
                    // 09:15:30.1234567 give "48210915301234567.txt".
                    string filename = string.Format("{0}{1}", new Random().Next(1, 1000000), Convert.ToString(DateTime.UtcNow.TimeOfDay).Replace(":", "").Replace(".", "")) + ".txt";
                    objUploader = new Uploader(filename, lstByteContract);
                    this.objUploader.UploadError += objUploader_UploadError;
                    this.objUploader.FileUploadCompleted += objUploader_FileUploadCompleted;
                    this.objUploader.StartUpload();
                    // The busy state stays on until the upload error handler or the save
                    // completion handler turns it off.
                    ShowTimer = true;
                }
                else MyMessageHelper.ShowMessage("Atleast one Contract to select for Download", leContract);
            }
        }

        /// <summary>
        /// Detaches itself, ends the busy state and shows the upload error text.
        /// </summary>
        void objUploader_UploadError(object sender, DevExpress.Xpf.Controls.UploadErrorEventArgs e)
        {
            this.objUploader.UploadError -= objUploader_UploadError;
            ShowTimer = false;
            MyMessageHelper.ShowMessage(e.Message, null);
        }

        /// <summary>
        /// Acts only when the item's state text is "Uploaded"; it then asks the service to save the
        /// uploaded file by name, and the reply arrives in
        /// loWebAddonSrv_DigtalContractSaveCompleted.
        /// </summary>
        void objUploader_FileUploadCompleted(object sender, DevExpress.Xpf.Controls.UploadItemEventArgs e)
        {
            if (e.ItemInfo.State.ToString() == "Uploaded")
            {
                this.objUploader.FileUploadCompleted -= objUploader_FileUploadCompleted;
                loWebAddonSrv = ServiceFactory.CreateMasterClient();
                loWebAddonSrv.DigtalContractSaveAsync(e.ItemInfo.Name);
                loWebAddonSrv.DigtalContractSaveCompleted += new EventHandler<DigtalContractSaveCompletedEventArgs>(loWebAddonSrv_DigtalContractSaveCompleted);
            }
        }

        /// <summary>
        /// Sends only the contract selected in leContract; with nothing selected the request list
        /// holds one null entry.
        /// </summary>
        private void CommandRefresh()
        {
            if (!lPanError)
            {
                loWebAddonSrv = ServiceFactory.CreateMasterClient();
                ShowTimer = true;
                _DigitalContract = new List<DigitalContract>();
                _DigitalContract.Add(leContract.SelectedItem as DigitalContract);
                loWebAddonSrv.DigtalContractAsync(_DigitalContract);
                loWebAddonSrv.DigtalContractCompleted += new EventHandler<DigtalContractCompletedEventArgs>(loWebAddonSrv_DigtalContractCompleted);
            }
        }

        private void InfoClick()
        {
            ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// Selects the account at the given index and requests its contracts for the date range. It
        /// reuses the current service client, so a search must have created one first; any
        /// exception, such as an index out of range, ends the busy state and is logged. Setting
        /// SelectedIndex raises leAccCode_SelectedIndexChanged, which finds CurrentPos already
        /// equal and does not call back here.
        /// </summary>
        private void SetControlAccCounter(int _currRecord)
        {
            try
            {
                if (leAccCode.ItemsSource != null)
                {
                    _getClientlisttable = leAccCode.ItemsSource as List<ClientEntity>;
                    leAccCode.SelectedIndex = _currRecord;
                    ShowTimer = true;
                    loWebAddonSrv.getDigitalContractAsync(_getClientlisttable[_currRecord].OOWNCODE, dtpStart.DateTime, dtpEnd.DateTime);
                    loWebAddonSrv.getDigitalContractCompleted += new EventHandler<getDigitalContractCompletedEventArgs>(loWebAddonSrv_getDigitalContractCompleted);
                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An empty tcPANEmpty when the PAN window closes blocks refresh and save.
        /// </summary>
        private void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            ContractBox.HtmlText = string.Empty;
            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
                lPanError = true;
        }

        /// <summary>
        /// Requests unmapped contracts using the client code, dates, PAN and branch saved from the
        /// unmapped client reply.
        /// </summary>
        private void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            loWebAddonSrv = ServiceFactory.CreateMasterClient();
            ShowTimer = true;
            loWebAddonSrv.getDigitalContractUpmappedAsync(tcClientCode, dtpStart.DateTime, dtpEnd.DateTime, tcPANNumber, tcBranchCode);
            loWebAddonSrv.getDigitalContractUpmappedCompleted += new EventHandler<getDigitalContractUpmappedCompletedEventArgs>(loWebAddonSrv_getDigitalContractUpmappedCompleted);
        }

        /// <summary>
        /// Attached to KeyUp. Only a plain K, without Ctrl, is handled: it hides the shortcut info
        /// and the shortcut display.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                { Control = true; }
                else
                { Control = false; }

                if (!Control)
                {
                    switch (e.Key)
                    {
                        case Key.K:
                            ShowShortcutKeyInfo = ShowShortCuts = false;
                            break;
                    }
                }
            }

            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region User Events
        /// <summary>
        /// Stops if the dates fail Helper.DateCheck against the company's start and end dates.
        /// Clears the previous contract text and client code, then takes the unmapped-client path
        /// when a client code is typed, or the plain client path otherwise.
        /// </summary>
        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            if (!Helper.DateCheck(dtpStart, dtpEnd, CurrentCompany.Startdate, CurrentCompany.Enddate))
                return;

            tcClientCode = ContractBox.HtmlText = string.Empty;

            loWebAddonSrv = ServiceFactory.CreateMasterClient();
            ShowTimer = true;

            if (!string.IsNullOrEmpty(txtClientCode.DisplayText))
            {

                tcClientCode = txtClientCode.DisplayText;
                loWebAddonSrv.getDigitalContractUpmappedClientAsync(tcClientCode, dtpStart.DateTime, dtpEnd.DateTime);
                loWebAddonSrv.getDigitalContractUpmappedClientCompleted += new EventHandler<getDigitalContractUpmappedClientCompletedEventArgs>(loWebAddonSrv_getDigitalContractUpmappedClientCompleted);
            }
            else
            {
                lPanError = false;
                // tcClientCode is empty here, because it was cleared above.
                loWebAddonSrv.getDigitalContractClientAsync(tcClientCode, dtpStart.DateTime, dtpEnd.DateTime);
                loWebAddonSrv.getDigitalContractClientCompleted += new EventHandler<getDigitalContractClientCompletedEventArgs>(loWebAddonSrv_getDigitalContractClientCompleted);
            }
        }

        /// <summary>
        /// TotalCount holds the last index, not the count: with 5 accounts it is 4, so a requested
        /// index of 7 becomes 4.
        /// </summary>
        void navCrud_PagerIndexChanged(object sender, int e)
        {
            if (e > navCrud.TotalCount)
                e = navCrud.TotalCount;

            CurrentPos = e;
            SetControlAccCounter(CurrentPos);
        }

        /// <summary>
        /// Shows the account's FIBSACCT in txtAccName, and requests contracts only when the index
        /// differs from CurrentPos.
        /// </summary>
        void leAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (leAccCode.SelectedItem != null)
            {
                txtAccName.Text = (leAccCode.SelectedItem as ClientEntity).FIBSACCT;
                if (CurrentPos != leAccCode.SelectedIndex)
                {
                    CurrentPos = leAccCode.SelectedIndex;
                    SetControlAccCounter(CurrentPos);
                }
            }
        }
        #endregion

        #region Webservice Events

        /// <summary>
        /// Continues only when DeCompressor.ErrorHandle accepts the reply. The Closed handler
        /// detaches itself first so one confirmation runs it once, and CloseFlag true means the
        /// user agreed to save.
        /// </summary>
        void loWebAddonSrv_DigtalContractSaveCompleted(object sender, DigtalContractSaveCompletedEventArgs e)
        {
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                EventHandler SaveClose = null;
                SaveClose = (obj, result) =>
                {
                    MyMessageHelper.Closed -= SaveClose;
                    if (MyMessageHelper.CloseFlag == true)
                    {
                        SaveFileDialog sDiag = new SaveFileDialog();
                        sDiag.DefaultExt = "*.Zip";
                        sDiag.Filter = "All files (*.Zip)|*.Zip";
                        string lftoFilename = e.Result.ZipName;
                        // E.g. "contracts.csv" becomes "contracts.zip"; a name without ".csv" is
                        // kept as it is.
                        lftoFilename = lftoFilename.Replace(".csv", ".zip");
                        sDiag.FileName = lftoFilename;
                        if (sDiag.ShowDialog() == true)
                        {
                            BinaryWriter Writer = new BinaryWriter(sDiag.OpenFile());
                            Writer.Write(e.Result.ZipStream);
                            Writer.Close();
                            MyMessageHelper.ShowMessage("Zip file Downloaded Successfully", null);
                        }
                    }
                };
                MyMessageHelper.Closed += SaveClose;
                MyMessageHelper.ShowConfirmation("Would you like to Save Digital File ?");
            }
        }

        /// <summary>
        /// Collapses the navigation pane and shows one viewer while hiding the other: a ZipName
        /// containing ".pdf" goes to the PDF viewer, anything else is decoded from ZipStream as
        /// UTF-8 HTML. On a rejected reply both viewers are cleared.
        /// </summary>
        void loWebAddonSrv_DigtalContractCompleted(object sender, DigtalContractCompletedEventArgs e)
        {
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                NavView.IsExpanded = false;
                if (!string.IsNullOrWhiteSpace(e.Result.ZipName) && e.Result.ZipName.Contains(".pdf"))
                {
                    pdfViewer.Visibility = Visibility.Visible;
                    ContractBox.Visibility = Visibility.Hidden;
                    // The document URL is the DomainUrl app setting followed by
                    // "//Download//Contract//" and the file name, e.g.
                    // D//Download//Contract//a.pdf.
                    pdfViewer.DocumentSource = new Uri(ConfigurationManager.AppSettings["DomainUrl"] + "//Download//Contract//" + e.Result.ZipName);
                }
                else
                {
                    pdfViewer.Visibility = Visibility.Hidden;
                    ContractBox.Visibility = Visibility.Visible;
                    string ocStrMessage = UTF8Encoding.UTF8.GetString(e.Result.ZipStream, 0,e.Result.ZipStream.Count());
                    ContractBox.HtmlText = ocStrMessage;
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(ContractBox.HtmlText)) ContractBox.HtmlText = string.Empty;
                if (pdfViewer.DocumentSource != null) pdfViewer.DocumentSource = null;
            }
        }

        /// <summary>
        /// The reply decodes to containers: index 0 holds the accounts and index 1 the contracts. A
        /// successful decode enables the export buttons.
        /// </summary>
        void loWebAddonSrv_getDigitalContractClientCompleted(object sender, getDigitalContractClientCompletedEventArgs e)
        {
            ShowTimer = false;
            List<ListContainer> lcsResult = null;
            listClients = new List<ClientEntity>();
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out lcsResult))
            {
                EnableDisableCrud(true);

                listClients = DeCompressor.Execute<List<ClientEntity>>(lcsResult[0].ListItem);

                leAccCode.ItemsSource = listClients;
                // Last index, so an empty account list gives -1.
                navCrud.TotalCount = (leAccCode.ItemsSource as List<ClientEntity>).Count - 1;
                leContract.ItemsSource = DeCompressor.Execute<List<DigitalContract>>(lcsResult[1].ListItem);
                // With CurrentPos already 0, selecting index 0 fires no extra contract request.
                leAccCode.SelectedIndex = leContract.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Detaches itself, loads only the accounts, and takes the PAN and branch from the first
        /// account. A rejected reply or failed decode sets lPanError.
        /// </summary>
        void loWebAddonSrv_getDigitalContractUpmappedClientCompleted(object sender, getDigitalContractUpmappedClientCompletedEventArgs e)
        {
            loWebAddonSrv.getDigitalContractUpmappedClientCompleted -= new EventHandler<getDigitalContractUpmappedClientCompletedEventArgs>(loWebAddonSrv_getDigitalContractUpmappedClientCompleted);
            ShowTimer = false;
            List<ListContainer> lcsResult = null;
            listClients = new List<ClientEntity>();
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out lcsResult))
            {
                EnableDisableCrud(true);

                listClients = DeCompressor.Execute<List<ClientEntity>>(lcsResult[0].ListItem);
                leAccCode.ItemsSource = listClients;
                leAccCode.SelectedIndex = 0;
                navCrud.TotalCount = (leAccCode.ItemsSource as List<ClientEntity>).Count - 1;
                tcPANNumber = listClients.Count > 0 ? listClients[0].PANNumber : string.Empty;
                tcBranchCode = listClients.Count > 0 ? listClients[0].BRCODE : string.Empty;
                // A non-blank PAN opens a confirmation and, if accepted, the ClientPAN window;
                // declining sets lPanError. A blank PAN skips the prompt and leaves refresh and
                // save allowed.
                if (!string.IsNullOrWhiteSpace(tcPANNumber))
                {
                    EventHandler AddClose = null;
                    AddClose = (src1, res) =>
                    {
                        MyMessageHelper.Closed -= AddClose;
                        if (MyMessageHelper.CloseFlag == true)
                        {
                            MyDxWindow myWindow = new MyDxWindow { VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center, Title = "Client PAN Details" };
                            objClientPANForm = new ClientPAN(listClients[0].PANNumber, myWindow);
                            myWindow.Content = objClientPANForm;
                            myWindow._CurrActionControl = objClientPANForm.navCrud;
                            objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                            objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                            lPanError = false;
                            // ShowDialog blocks until the PAN window closes, and its Ok or Close
                            // events run the handlers above.
                            myWindow.ShowDialog();
                            // ShowDialog blocks until the PAN window closes. The flag is cleared
                            // before that, so a Close event with an empty PAN sets it again.
                        }
                        else lPanError = true;
                    };
                    MyMessageHelper.Closed += AddClose;
                    MyMessageHelper.ShowConfirmation(string.Format("Client does not exist to your branch. Please Enter Pan Number", "Client Mapping Problem"));
                }
                else lPanError = false;
            }
            else
                lPanError = true;
        }

        /// <summary>
        /// Clears the contract text first, so an empty result leaves nothing from an earlier
        /// contract on screen. The contract list is decoded once to check the count and again for
        /// the ItemsSource.
        /// </summary>
        void loWebAddonSrv_getDigitalContractUpmappedCompleted(object sender, getDigitalContractUpmappedCompletedEventArgs e)
        {
            loWebAddonSrv.getDigitalContractUpmappedCompleted -= new EventHandler<getDigitalContractUpmappedCompletedEventArgs>(loWebAddonSrv_getDigitalContractUpmappedCompleted);
            ShowTimer = false;
            ContractBox.HtmlText = string.Empty;
            List<ListContainer> lcsResult = null;
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out lcsResult))
            {
                List<DigitalContract> _lstCont = DeCompressor.Execute<List<DigitalContract>>(lcsResult[0].ListItem);
                if (_lstCont.Count > 0)
                {
                    leContract.ItemsSource = DeCompressor.Execute<List<DigitalContract>>(lcsResult[0].ListItem);
                    leContract.SelectedIndex = 0;
                }
                else
                {
                    ContractBox.HtmlText = string.Empty;
                    MyMessageHelper.ShowMessage("Data does not exist for the criteria selected by you", leContract);
                }
            }
        }

        /// <summary>
        /// This reply decodes straight to a contract list, and the first contract is selected.
        /// </summary>
        void loWebAddonSrv_getDigitalContractCompleted(object sender, getDigitalContractCompletedEventArgs e)
        {
            ShowTimer = false;
            List<DigitalContract> lcsResult = null;
            if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, out lcsResult))
            {
                leContract.ItemsSource = lcsResult;
                leContract.SelectedIndex = 0;
            }
        }

        #endregion

        #region Interface-implementation
        /// <summary>
        /// Title text for this view.
        /// </summary>
        public string GetTitle()
        {
            return "Contract Note";
        }

        /// <summary>
        /// The start date is the control to focus by default.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return dtpStart; }
        }

        /// <summary>
        /// Clears the lists, then detaches every handler from the uploader, service client, PAN
        /// form and child controls while those objects still exist, and only then drops the control
        /// references. Calling it a second time would fail, because the lists and controls it
        /// clears are already null.
        /// </summary>
        public void Dispose()
        {
            if (listClients != null) { listClients.Clear(); listClients = null; }
            if (_DigitalContract != null) { _DigitalContract.Clear(); _DigitalContract = null; }
            if (_getClientlisttable != null) { _getClientlisttable.Clear(); _getClientlisttable = null; }
            lstShortcutInfo.Clear(); lstShortcutInfo = null;
            tcPANNumber = tcBranchCode = tcClientCode = null;

            if (objUploader != null)
            {
                objUploader.UploadError -= objUploader_UploadError;
                objUploader.FileUploadCompleted -= objUploader_FileUploadCompleted;
                objUploader = null;
            }

            if (loWebAddonSrv != null)
            {
                loWebAddonSrv.DigtalContractSaveCompleted -= loWebAddonSrv_DigtalContractSaveCompleted;
                loWebAddonSrv.DigtalContractCompleted -= loWebAddonSrv_DigtalContractCompleted;
                loWebAddonSrv.getDigitalContractClientCompleted -= loWebAddonSrv_getDigitalContractClientCompleted;
                loWebAddonSrv.getDigitalContractUpmappedClientCompleted -= loWebAddonSrv_getDigitalContractUpmappedClientCompleted;
                loWebAddonSrv.getDigitalContractUpmappedCompleted -= loWebAddonSrv_getDigitalContractUpmappedCompleted;
                loWebAddonSrv.getDigitalContractCompleted -= loWebAddonSrv_getDigitalContractCompleted;
                // Abort is called after the completion handlers are detached.
                loWebAddonSrv.Abort();
                loWebAddonSrv = null;
            }

            if (objClientPANForm != null)
            {
                objClientPANForm.OkClickEvent -= objClientPANForm_OkClickEvent;
                objClientPANForm.CloseEvent -= objClientPANForm_CloseEvent;
                objClientPANForm = null;
            }
            this.KeyUp -= Form_Keydown;

            /* Set CurrentPos as 0 */
            CurrentPos = 0;

            /* Events */
            navCrud.PagerIndexChanged -= navCrud_PagerIndexChanged;
            leAccCode.SelectedIndexChanged -= leAccCode_SelectedIndexChanged;
            this.myBtn.Click -= new MouseButtonEventHandler(MyButtonEdit_Click);
            myBtn = null;

            // Lookup sources are cleared before the lookup references are dropped below.
            leContract.ItemsSource = leAccCode.ItemsSource = null;
            leContract.StyleSettings = null;
            leContract.PopupContentTemplate = null;

            /* User Controls */
            NavView.DataContext = null; NavView = null;
            dtpStart = dtpEnd = null;
            GrBox.Children.Clear(); GrBox = null;
            txtClientCode = txtAccName = null;
            lcAcccode = null;
            leAccCode = leContract = null;
            navCrud = null;
            lyoutGrid.Children.Clear(); lyoutGrid = null;
            ContractBox = null;
            pdfViewer = null;

            /* LayOut */
            LayoutRoot1.Children.Clear(); LayoutRoot1 = null;
            LayoutRoot = null;

            this.DataContext = null;
            this.Content = null;
        }

        /// <summary>
        /// Returns null: this view exposes no CRUD operations object.
        /// </summary>
        public Operations GetCRUDControl()
        {
            return null;
        }

        public void IntializeCRUD()
        {
        }

        /// <summary>
        /// Returns a new default ExcelColumnSettings on every call.
        /// </summary>
        public object GetExcelParameters()
        {
            return new ExcelColumnSettings();
        }
        /// <summary>
        /// Returns null: this view has no backstage control.
        /// </summary>
        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }
        #endregion
    }
}
