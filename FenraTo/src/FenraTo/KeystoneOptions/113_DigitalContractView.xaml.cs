/*
 * Lets a user choose a date range and a client, load that client's digital contract documents from
 * the master service, preview one as a PDF or as HTML, and export the checked ones as a zip file.
 * A click on the lookup button starts one of two searches. A blank name searches all clients. A
 * typed name searches for one client, and that path can go through a PAN confirmation and the
 * ClientPAN dialog before its documents load. The client lookup and the pager both go through
 * getData, which fills the documents list for one client. Refresh previews the selected document,
 * and Export compresses, uploads and then saves the checked ones. Every service reply arrives in a
 * completed handler that hides the busy timer, and clientDisableState decides whether Refresh and
 * Export run.
 */
using A;
using System;
using System.Text;
using System.IO;
using FenraTo;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Generic;
using AppControls;
using FenraTo.MasterProxy;
using FenraTo.Common;
using Model;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Diagnostics;
using Microsoft.Win32;
using DevExpress.Xpf.Controls;
using System.Configuration;

namespace FenraTo.KeystoneOptions
{
    public partial class DigitalContractView : BaseControl, IBaseControl
    {
        /// <summary>
        /// getData reuses whatever proxy is stored here and does not create one of its own.
        /// </summary>
        MasterServiceClient loWebAddonSrv = null;
        /// <summary>
        /// Content of the PAN dialog; its tcPANEmpty is read when the dialog closes.
        /// </summary>
        ClientPAN objClientPANForm = null;
        /// <summary>
        /// Clients from the last search; the PAN dialog and the unmapped request take their PAN and
        /// branch from index 0.
        /// </summary>
        List<ClientEntity> StClientList = null;
        /// <summary>
        /// The lookup's list as captured by getData, used to read the OOWNCODE of the chosen
        /// client.
        /// </summary>
        List<ClientEntity> ProClientList = null;
        /// <summary>
        /// One-item request list built by Refresh from the selected document.
        /// </summary>
        List<DigitalContract> DocumentList = new List<DigitalContract>();
        List<tbllds> ShortcutKeyList = new List<tbllds>();
        /// <summary>
        /// Index of the client the pager or the lookup last moved to. SelectedIndexChanged compares
        /// against it so that a selection made by getData does not request the same notes twice.
        /// </summary>
        Int32 MinIndex = 0;
        /// <summary>
        /// Recomputed on every key event from the current modifier state.
        /// </summary>
        Boolean bControl_Key = false;
        /// <summary>
        /// PAN and branch of the first client from a single-client search, and the typed name; all
        /// three are sent with the unmapped document request.
        /// </summary>
        String cPANNO = String.Empty;
        String cBranch = String.Empty;
        String cClientName = String.Empty;
        Uploader objUploader = null;
        /// <summary>
        /// Reply from the zip save request, kept until the user answers the save confirmation.
        /// </summary>
        DigtalContractSaveCompletedEventArgs saveZipResult = null;
        /// <summary>
        /// When true, Refresh and Export do nothing. It is set when the PAN dialog closes with a
        /// blank tcPANEmpty, when the PAN confirmation is declined, or when the single-client
        /// lookup fails. It is cleared by an all-clients search, when the PAN dialog opens, or when the
        /// matched client has no PAN.
        /// </summary>
        Boolean clientDisableState = false;

        /// <summary>
        /// Both viewers start collapsed, and a later Refresh reply decides which one to show. The
        /// focus call is queued through the dispatcher on Loaded, so it runs after the current
        /// Loaded processing ends.
        /// </summary>
        public DigitalContractView()
        {
            InitializeComponent();
            FillShortcutKeyInfo();
            _CurrActionControl = objActionControl;
            LoadInitialSettings();
            reContent.Visibility = pdfViewerControl.Visibility = System.Windows.Visibility.Collapsed;
            this.Loaded += (s, e) =>
            {
                DispatcherOperation ret = Dispatcher.BeginInvoke(new Action(() => startDate.Focus()), null);
            };
        }

        /// <summary>
        /// Builds six rows of three strings for the shortcut help grid. ShortCut shows this help
        /// and a plain K press hides it.
        /// </summary>
        void FillShortcutKeyInfo()
        {
            ShortcutKeyList.Add(new tbllds
            {
                STr1 = CK.ZZ(3920),
                STr2 = CK.ZZ(3935),
                STr3 = CK.ZZ(3952),
            });
            ShortcutKeyList.Add(new tbllds { STr1 = CK.ZZ(21779), STr2 = CK.ZZ(264611), STr3 = CK.ZZ(21779) });
            ShortcutKeyList.Add(new tbllds
            {
                STr1 = CK.ZZ(21879),
                STr2 = CK.ZZ(21904),
                STr3 = CK.ZZ(21921),
            });
            ShortcutKeyList.Add(new tbllds
            {
                STr1 = CK.ZZ(21956),
                STr2 = CK.ZZ(21987),
                STr3 = CK.ZZ(22004),
            });
            ShortcutKeyList.Add(new tbllds
            {
                STr1 = CK.ZZ(22045),
                STr2 = CK.ZZ(22068),
                STr3 = CK.ZZ(22085),
            });
            ShortcutKeyList.Add(new tbllds
            {
                STr1 = CK.ZZ(22118),
                STr2 = CK.ZZ(22141),
                STr3 = CK.ZZ(22158),
            });

            ShortcutKeyInfo.FillGrid(ShortcutKeyList, false);
        }

        void LoadInitialSettings()
        {
            ActionItemSettings();
            // Both dates default to today, so a first search covers a single day.
            startDate.DateTime = endDate.DateTime = DateTime.Now;

            ComponentSettings();
        }

        /// <summary>
        /// The buttons stay disabled until a client search succeeds. The Refresh and OK lambdas
        /// always return true, whether or not the wrapped method did anything.
        /// </summary>
        void ActionItemSettings()
        {
            EnableActionControl(false);
            objActionControl.RefreshFunc = () => { Refresh(); return true; };
            objActionControl.OkFunc = () => { Export(); return true; };
            objActionControl.InfoFunc = ShortCut;
        }

        /// <summary>
        /// Only the two successful search handlers call this with true.
        /// </summary>
        void EnableActionControl(Boolean isEnabled)
        {
            objActionControl.EnableButton(ActionButtonType.REFRESH, isEnabled);
            objActionControl.EnableButton(ActionButtonType.OK, isEnabled);
            objActionControl.EnableButton(ActionButtonType.INFO, isEnabled);
            objActionControl.EnableButton(ActionButtonType.CANCEL, isEnabled);
            objActionControl.EnableButton(ActionButtonType.PRINT, isEnabled);
            objActionControl.EnableButton(ActionButtonType.EXIT, isEnabled);
        }

        void ComponentSettings()
        {
            // The template is applied first so that the editor parts exist before the view type,
            // border, scroll bars and rulers are set.
            Boolean IsApplyTemplate = reContent.ApplyTemplate();
            reContent.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            reContent.ShowBorder = true;
            reContent.HorizontalScrollBarVisibility = reContent.VerticalScrollBarVisibility = System.Windows.Visibility.Visible;
            reContent.Options.VerticalRuler.Visibility = reContent.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;            
        }

        /// <summary>
        /// Only documents whose NSelect flag is set are sent. With none checked, a message is shown
        /// against cmbDocuments and nothing is uploaded. The upload name is built from a format
        /// that takes a random number from 1 to 999999 and the current UTC time of day with two
        /// substrings removed, plus a suffix, so two exports rarely share a name.
        /// </summary>
        void Export()
        {
            if (!clientDisableState)
            {
                // A null ItemsSource, or one that is not a list, counts as empty and leads to the
                // message branch.
                List<DigitalContract> lstSeletecDocument = (cmbDocuments.ItemsSource as List<DigitalContract> ?? new List<DigitalContract>()).Where(s => s.NSelect == true).ToList();
                if (lstSeletecDocument.Count > 0)
                {
                    byte[] compressedBytes = DeCompressor.ExecuteCompressInByte(lstSeletecDocument);
                    String mstrm2 = String.Format(CK.ZZ(144677), new Random().Next(1, 1000000), Convert.ToString(DateTime.UtcNow.TimeOfDay).Replace(CK.ZZ(144690), "").Replace(CK.ZZ(144693), "")) + CK.ZZ(19922);
                    // Both handlers are attached before StartUpload, so the result of the upload
                    // is delivered here.
                    objUploader = new Uploader(mstrm2, compressedBytes);
                    objUploader.UploadError += new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
                    objUploader.FileUploadCompleted += new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
                    objUploader.StartUpload();
                    // The timer is stopped by the upload error handler or by the save-completed
                    // handler.
                    base.ShowTimer = true;
                }
                else
                    MyMessageHelper.ShowMessage(CK.ZZ(264628), cmbDocuments);
            }
        }

        /// <summary>
        /// Detaches itself, stops the timer started by Export, and shows the uploader's message.
        /// </summary>
        private void objUploader_UploadError(object sender, UploadErrorEventArgs e)
        {
            objUploader.UploadError -= new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
            base.ShowTimer = false;
            MyMessageBox _MyErrorMessage = MyMessageHelper.ShowMessage(e.Message);
        }

        /// <summary>
        /// Only an upload whose state text matches the expected value continues. Other states leave
        /// this handler attached and the timer running until a later event arrives. On a match, the
        /// uploaded name is passed to DigtalContractSaveAsync on a new proxy.
        /// </summary>
        private void objUploader_FileUploadCompleted(object sender, UploadItemEventArgs e)
        {
            if (e.ItemInfo.State.ToString() == CK.ZZ(83189))
            {
                objUploader.FileUploadCompleted -= new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
                loWebAddonSrv = ServiceFactory.CreateMasterClient();
                loWebAddonSrv.DigtalContractSaveAsync(e.ItemInfo.Name);
                loWebAddonSrv.DigtalContractSaveCompleted += new EventHandler<DigtalContractSaveCompletedEventArgs>(loWebAddonSrv_DigtalContractSaveCompleted);
            }
        }

        /// <summary>
        /// Sends the document currently selected in cmbDocuments as a one-item list.
        /// loWebAddonSrv_DigtalContractCompleted shows the reply. DocumentList is replaced rather
        /// than cleared.
        /// </summary>
        void Refresh()
        {
            if (!clientDisableState)
            {
                loWebAddonSrv = ServiceFactory.CreateMasterClient();
                base.ShowTimer = true;
                DocumentList = new List<DigitalContract>();
                DocumentList.Add(cmbDocuments.SelectedItem as DigitalContract);
                loWebAddonSrv.DigtalContractAsync(DocumentList);
                loWebAddonSrv.DigtalContractCompleted += new EventHandler<DigtalContractCompletedEventArgs>(loWebAddonSrv_DigtalContractCompleted);
            }
        }

        /// <summary>
        /// Serves as the Info button's function; it always returns true after turning on the
        /// shortcut help.
        /// </summary>
        Boolean ShortCut()
        {
            base.ShowShortcutKeyInfo = true;
            return true;
        }

        /// <summary>
        /// Requests the documents of the client at selectedIndex for the chosen dates, keyed by its
        /// OOWNCODE. By the time ItemsSource is filled, a search has already stored a proxy.
        /// Setting SelectedIndex can raise SelectedIndexChanged, which skips a second request
        /// because both callers set MinIndex first. An index outside the list throws, and the catch
        /// stops the timer and logs the error.
        /// </summary>
        void getData(Int32 selectedIndex)
        {
            try
            {
                if (leAccCode.ItemsSource != null)
                {
                    ProClientList = leAccCode.ItemsSource as List<ClientEntity>;
                    leAccCode.SelectedIndex = selectedIndex;
                    base.ShowTimer = true;
                    loWebAddonSrv.getDigitalContractAsync(ProClientList[selectedIndex].OOWNCODE, startDate.DateTime, endDate.DateTime);
                    loWebAddonSrv.getDigitalContractCompleted += new EventHandler<getDigitalContractCompletedEventArgs>(loWebAddonSrv_getDigitalContractCompleted);
                }
            }
            catch (Exception ex)
            {
                base.ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            // The HTML preview is cleared whatever the dialog outcome.
            reContent.HtmlText = String.Empty;
            if (String.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
                clientDisableState = true;
        }

        /// <summary>
        /// Requests documents for the typed name and date range, together with the PAN and branch
        /// of the first matched client. loWebAddonSrv_getDigitalContractUpmappedCompleted handles
        /// the reply.
        /// </summary>
        private void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            loWebAddonSrv = ServiceFactory.CreateMasterClient();
            base.ShowTimer = true;
            loWebAddonSrv.getDigitalContractUpmappedAsync(cClientName, startDate.DateTime, endDate.DateTime, cPANNO, cBranch);
            loWebAddonSrv.getDigitalContractUpmappedCompleted += new EventHandler<getDigitalContractUpmappedCompletedEventArgs>(loWebAddonSrv_getDigitalContractUpmappedCompleted);
        }

        /// <summary>
        /// With Ctrl held, nothing happens. A plain K hides both the shortcut help and the shortcut
        /// list. Dispose detaches this method from KeyUp.
        /// </summary>
        private void Form_Keydown(Object sender, KeyEventArgs e)
        {
            try
            {
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                    bControl_Key = true;
                else
                    bControl_Key = false;

                if (bControl_Key == false)
                {
                    switch (e.Key)
                    {
                        case Key.K:
                            ShowShortcutKeyInfo = ShowShortCuts = false;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs only after Helper.DateCheck accepts the range against the company's start and end
        /// dates. cClientName is reset first, so the all-clients branch sends an empty name. A name
        /// typed in cFNO takes the single-client branch instead.
        /// </summary>
        private void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            if (!Helper.DateCheck(startDate, endDate, CurrentCompany.Startdate, CurrentCompany.Enddate))
                return;
            reContent.HtmlText = cClientName = String.Empty;
            loWebAddonSrv = ServiceFactory.CreateMasterClient();
            base.ShowTimer = true;
            if (!String.IsNullOrEmpty(cFNO.DisplayText))
            {
                cClientName = cFNO.DisplayText;
                loWebAddonSrv.getDigitalContractUpmappedClientAsync(cClientName, startDate.DateTime, endDate.DateTime);
                loWebAddonSrv.getDigitalContractUpmappedClientCompleted += new EventHandler<getDigitalContractUpmappedClientCompletedEventArgs>(loWebAddonSrv_getDigitalContractUpmappedClientCompleted);
            }
            else
            {
                // An all-clients search releases the block at once, before any reply arrives.
                clientDisableState = false;
                loWebAddonSrv.getDigitalContractClientAsync(cClientName, startDate.DateTime, endDate.DateTime);
                loWebAddonSrv.getDigitalContractClientCompleted += new EventHandler<getDigitalContractClientCompletedEventArgs>(loWebAddonSrv_getDigitalContractClientCompleted);
            }
        }

        /// <summary>
        /// Clamps the page to TotalCount, the last client index. With four clients TotalCount is 3,
        /// so a request for 5 becomes 3. MinIndex is set before getData so the selection change
        /// that follows is ignored.
        /// </summary>
        void PagerIndexChanged(object sender, Int32 CurrentIndex)
        {
            if (CurrentIndex > objActionControl.TotalCount)
                CurrentIndex = objActionControl.TotalCount;

            MinIndex = CurrentIndex;
            getData(MinIndex);
        }

        /// <summary>
        /// Shows the client's FIBSACCT in lecompany on every selection, but loads documents only
        /// when the user moved away from MinIndex. For example, with MinIndex 3, picking 5 sets
        /// MinIndex to 5 and loads client 5. getData(3) selecting 3 again loads nothing more.
        /// </summary>
        void leAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (leAccCode.SelectedItem != null)
            {
                lecompany.Text = (leAccCode.SelectedItem as ClientEntity).FIBSACCT;

                if (MinIndex != leAccCode.SelectedIndex)
                {
                    MinIndex = leAccCode.SelectedIndex;
                    getData(MinIndex);
                }
            }
        }

        /// <summary>
        /// Detaches itself, so it handles only the confirmation it was attached for. If the
        /// confirmation is accepted, it opens the ClientPAN dialog and wires the dialog's OK and
        /// close events.
        /// </summary>
        void leAccCode_SelectedPANNumberClosed(object src, EventArgs res)
        {
            MyMessageHelper.Closed -= leAccCode_SelectedPANNumberClosed;
            if (MyMessageHelper.CloseFlag == true)
            {
                MyDxWindow loPANWindow = new MyDxWindow();
                loPANWindow.VerticalAlignment = VerticalAlignment.Center;
                loPANWindow.HorizontalAlignment = HorizontalAlignment.Center;
                loPANWindow.Title = CK.ZZ(66279);
                // The confirmation is shown only when the first client had a PAN, so StClientList
                // holds at least one entry here.
                objClientPANForm = new ClientPAN(StClientList[0].PANNumber, loPANWindow);
                loPANWindow.Content = objClientPANForm;
                loPANWindow._CurrActionControl = objClientPANForm.navCrud;
                objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                // Cleared as the dialog opens; the close handler may set it again.
                clientDisableState = false;
                loPANWindow.ShowDialog();
            }
            else
                clientDisableState = true;
        }

        /// <summary>
        /// When ErrorHandle returns false, nothing more happens and no file is saved.
        /// </summary>
        void loWebAddonSrv_DigtalContractSaveCompleted(object sender, DigtalContractSaveCompletedEventArgs e)
        {
            base.ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                // The save dialog opens only if the confirmation shown below is accepted. The zip
                // bytes come from the save result stored by this handler.
                saveZipResult = e;
                MyMessageHelper.Closed += SaveZipClosed;
                MyMessageHelper.ShowConfirmation(CK.ZZ(264715));
            }
        }

        /// <summary>
        /// Detaches itself before anything else. Declining, or having no stored result, ends
        /// without saving. The default file name is ZipName with one substring replaced. The
        /// ZipStream bytes go to the file the user picks, and then a message is shown.
        /// </summary>
        private void SaveZipClosed(object src, EventArgs res)
        {
            MyMessageHelper.Closed -= SaveZipClosed;
            if (MyMessageHelper.CloseFlag == true && saveZipResult != null)
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.DefaultExt = CK.ZZ(300251);
                dialog.Filter = CK.ZZ(300262);
                String mstrFileName = saveZipResult.Result.ZipName;
                mstrFileName = mstrFileName.Replace(CK.ZZ(370965), CK.ZZ(366769));
                dialog.FileName = mstrFileName;
                if (dialog.ShowDialog() == true)
                {
                    BinaryWriter writer = new BinaryWriter(dialog.OpenFile());
                    writer.Write(saveZipResult.Result.ZipStream);
                    // Closing the writer also closes the stream returned by OpenFile.
                    writer.Close();
                    MyMessageHelper.ShowMessage(CK.ZZ(371621));
                }
            }
        }

        /// <summary>
        /// On success the expander collapses. A ZipName that contains a marker string is loaded
        /// into the PDF viewer from a URI built from an app setting, a separator and the name.
        /// Otherwise ZipStream is decoded as UTF-8 and shown as HTML in the rich editor. Only one
        /// viewer is visible at a time. On error both viewers are emptied and their visibility
        /// stays as it was.
        /// </summary>
        void loWebAddonSrv_DigtalContractCompleted(object sender, DigtalContractCompletedEventArgs e)
        {
            base.ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                _ComponentEditExpanded.IsExpanded = false;
                if (!String.IsNullOrWhiteSpace(e.Result.ZipName) && e.Result.ZipName.Contains(CK.ZZ(248551)))
                {
                    pdfViewerControl.Visibility = System.Windows.Visibility.Visible;
                    reContent.Visibility = System.Windows.Visibility.Collapsed;
                    pdfViewerControl.DocumentSource = new Uri(ConfigurationManager.AppSettings[CK.ZZ(264790)] + CK.ZZ(264809) + e.Result.ZipName);
                }
                else
                {
                    pdfViewerControl.Visibility = System.Windows.Visibility.Collapsed;
                    reContent.Visibility = System.Windows.Visibility.Visible;
                    // Count() over the byte array equals its length, so the whole stream is
                    // decoded.
                    String tcContent = Encoding.UTF8.GetString(e.Result.ZipStream, 0, e.Result.ZipStream.Count());
                    reContent.HtmlText = tcContent;
                }
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(reContent.HtmlText))
                    reContent.HtmlText = String.Empty;

                if (pdfViewerControl.DocumentSource != null)
                    pdfViewerControl.DocumentSource = null;
            }
        }

        /// <summary>
        /// The decompressed reply holds clients in container 0 and documents in container 1. The
        /// first entry of each is then selected. If SelectedIndexChanged fires while MinIndex is
        /// not 0, for example after paging to client 3 in an earlier search, getData(0) reloads
        /// client 0's documents.
        /// </summary>
        void loWebAddonSrv_getDigitalContractClientCompleted(object sender, getDigitalContractClientCompletedEventArgs e)
        {
            base.ShowTimer = false;
            List<ListContainer> lstlstContainer = null;
            StClientList = new List<ClientEntity>();
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out lstlstContainer, true))
            {
                EnableActionControl(true);
                StClientList = DeCompressor.Execute<List<ClientEntity>>(lstlstContainer[0].ListItem);
                leAccCode.ItemsSource = StClientList;
                // TotalCount is the last valid index, so four clients give 3 and an empty list
                // gives -1.
                objActionControl.TotalCount = (leAccCode.ItemsSource as List<ClientEntity>).Count - 1;
                cmbDocuments.ItemsSource = DeCompressor.Execute<List<DigitalContract>>(lstlstContainer[1].ListItem);
                leAccCode.SelectedIndex = cmbDocuments.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Detaches itself first. It fills the lookup but not the documents list. If the first
        /// client has a PAN, a confirmation is shown and leAccCode_SelectedPANNumberClosed handles
        /// the answer. Without a PAN, Refresh and Export are released and no dialog is shown.
        /// </summary>
        void loWebAddonSrv_getDigitalContractUpmappedClientCompleted(object sender, getDigitalContractUpmappedClientCompletedEventArgs e)
        {
            loWebAddonSrv.getDigitalContractUpmappedClientCompleted -= new EventHandler<getDigitalContractUpmappedClientCompletedEventArgs>(loWebAddonSrv_getDigitalContractUpmappedClientCompleted);
            base.ShowTimer = false;
            List<ListContainer> lstlstContainer = null;
            StClientList = new List<ClientEntity>();
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out lstlstContainer, true))
            {
                EnableActionControl(true);
                StClientList = DeCompressor.Execute<List<ClientEntity>>(lstlstContainer[0].ListItem);
                leAccCode.ItemsSource = StClientList;
                leAccCode.SelectedIndex = 0;
                objActionControl.TotalCount = (leAccCode.ItemsSource as List<ClientEntity>).Count - 1;
                // An empty client list leaves both values empty, and that path skips the
                // confirmation.
                cPANNO = StClientList.Count > 0 ? StClientList[0].PANNumber : String.Empty;
                cBranch = StClientList.Count > 0 ? StClientList[0].BRCODE : String.Empty;
                if (!String.IsNullOrWhiteSpace(cPANNO))
                {
                    MyMessageHelper.Closed += leAccCode_SelectedPANNumberClosed;
                    MyMessageHelper.ShowConfirmation(String.Format(CK.ZZ(264854), CK.ZZ(61791)));
                }
                else
                    clientDisableState = false;
            }
            else
                clientDisableState = true;
        }

        /// <summary>
        /// Detaches itself and clears the preview. Documents come from container 0. An empty list
        /// shows a message against cmbDocuments and leaves the combo's earlier items in place.
        /// </summary>
        void loWebAddonSrv_getDigitalContractUpmappedCompleted(object sender, getDigitalContractUpmappedCompletedEventArgs e)
        {
            loWebAddonSrv.getDigitalContractUpmappedCompleted -= new EventHandler<getDigitalContractUpmappedCompletedEventArgs>(loWebAddonSrv_getDigitalContractUpmappedCompleted);
            base.ShowTimer = false;
            reContent.HtmlText = String.Empty;
            List<ListContainer> lstlstContainer = null;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out lstlstContainer, true))
            {
                List<DigitalContract> lstTempList = DeCompressor.Execute<List<DigitalContract>>(lstlstContainer[0].ListItem);
                if (lstTempList.Count > 0)
                {
                    cmbDocuments.ItemsSource = DeCompressor.Execute<List<DigitalContract>>(lstlstContainer[0].ListItem);
                    cmbDocuments.SelectedIndex = 0;
                }
                else
                {
                    reContent.HtmlText = String.Empty;
                    MyMessageHelper.ShowMessage(CK.ZZ(264977), cmbDocuments);
                }
            }
        }

        /// <summary>
        /// Reply to getData: the client's documents replace the combo items and the first one is
        /// selected. On failure the combo keeps its earlier items.
        /// </summary>
        void loWebAddonSrv_getDigitalContractCompleted(object sender, getDigitalContractCompletedEventArgs e)
        {
            base.ShowTimer = false;
            List<DigitalContract> dtlDocumentList = null;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out dtlDocumentList, true))
            {
                cmbDocuments.ItemsSource = dtlDocumentList;
                cmbDocuments.SelectedIndex = 0;
            }
        }

        public String GetTitle()
        {
            return CK.ZZ(265082);
        }

        public Control DefaultFocusableControl
        {
            // Matches the focus that the constructor's Loaded handler sets.
            get { return startDate; }
        }

        /// <summary>
        /// Empties and drops the lists and cached strings, detaches the uploader, proxy, PAN form
        /// and control handlers, and nulls the named controls and the content. After it runs, the
        /// view cannot be used again.
        /// </summary>
        public void Dispose()
        {
            if (StClientList != null)
            {
                StClientList.Clear();
                StClientList = null;
            }
            if (DocumentList != null)
            {
                DocumentList.Clear();
                DocumentList = null;
            }
            if (ProClientList != null)
            {
                ProClientList.Clear();
                ProClientList = null;
            }
            ShortcutKeyList.Clear();
            ShortcutKeyList = null;
            cBranch = cClientName = cPANNO = null;

            if (objUploader != null)
            {
                objUploader.UploadError -= new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
                objUploader.FileUploadCompleted -= new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
                objUploader = null;
            }
            if (loWebAddonSrv != null)
            {
                // Only the proxy from the most recent request is reached here. Each request
                // replaces loWebAddonSrv with a new proxy from ServiceFactory.
                loWebAddonSrv.DigtalContractSaveCompleted -= new EventHandler<DigtalContractSaveCompletedEventArgs>(loWebAddonSrv_DigtalContractSaveCompleted);
                loWebAddonSrv.DigtalContractCompleted -= new EventHandler<DigtalContractCompletedEventArgs>(loWebAddonSrv_DigtalContractCompleted);
                loWebAddonSrv.getDigitalContractClientCompleted -= new EventHandler<getDigitalContractClientCompletedEventArgs>(loWebAddonSrv_getDigitalContractClientCompleted);
                loWebAddonSrv.getDigitalContractUpmappedClientCompleted -= new EventHandler<getDigitalContractUpmappedClientCompletedEventArgs>(loWebAddonSrv_getDigitalContractUpmappedClientCompleted);
                loWebAddonSrv.getDigitalContractUpmappedCompleted -= new EventHandler<getDigitalContractUpmappedCompletedEventArgs>(loWebAddonSrv_getDigitalContractUpmappedCompleted);
                loWebAddonSrv.getDigitalContractCompleted -= new EventHandler<getDigitalContractCompletedEventArgs>(loWebAddonSrv_getDigitalContractCompleted);
                // Abort ends the proxy at once, even while a call is still pending.
                loWebAddonSrv.Abort();
                loWebAddonSrv = null;
            }

            if (objClientPANForm != null)
            {
                objClientPANForm.OkClickEvent -= new EventHandler(objClientPANForm_OkClickEvent);
                objClientPANForm.CloseEvent -= new EventHandler(objClientPANForm_CloseEvent);
                objClientPANForm = null;
            }

            this.KeyUp -= new KeyEventHandler(Form_Keydown);
            MinIndex = 0;
            objActionControl.PagerIndexChanged -= new ActionControl.PageIndexhandler(PagerIndexChanged);
            leAccCode.SelectedIndexChanged -= new RoutedEventHandler(leAccCode_SelectedIndexChanged);
            CFTextBox.Click -= new MouseButtonEventHandler(MyButtonEdit_Click);
            CFTextBox = null;
            leAccCode.ItemsSource = cmbDocuments.ItemsSource = null;
            cmbDocuments.StyleSettings = null;
            cmbDocuments.PopupContentTemplate = null;
            _ComponentEditExpanded.DataContext = null;
            _ComponentEditExpanded = null;
            startDate = endDate = null;
            _componetControlPanel.Children.Clear();
            _componetControlPanel = null;
            cFNO = lecompany = null;
            loControlPanel = null;
            leAccCode = cmbDocuments = null;
            objActionControl = null;
            _richControlPanel.Children.Clear();
            _richControlPanel = null;
            reContent = null;
            pdfViewerControl = null;
            this.Content.Children.Clear();
            this.Content = null;
            loMainGroup = null;
            base.DataContext = null;
            base.Content = null;
        }

        /// <summary>
        /// The view has no CRUD or backstage control. Both getters return null and IntializeCRUD
        /// does nothing.
        /// </summary>
        public AppControls.Operations GetCRUDControl()
        {
            return null;
        }


        public void IntializeCRUD()
        {
        }

        public object GetExcelParameters()
        {
            // Returns a default ExcelColumnSettings; this view sets none of its values.
            return new ExcelColumnSettings();
        }

        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }
    }
}
