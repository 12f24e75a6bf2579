/*
 * Collects output options for a shortage delivery file from a dialog opened over a
 * ShortageDeliveryScreen, and sends the screen's shared ShortageDeliveryEntity to a service. The
 * OK action runs ExecuteFile, which fills the entity from the form and then takes one of two
 * asynchronous paths. For output other than Excel, the query service returns a zip payload, which
 * SaveResponse saves, prints or mails. For Excel, the report service returns a report name, which
 * is used to open a report preview. Both completion handlers detach themselves, clear the screen's
 * timer and check the error through DeCompressor.ErrorHandle before acting, and Dispose aborts
 * whichever proxies were created.
 */
#region Using namespaces

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Model;
using System.ServiceModel;
using AppControls;
using FenraTo;
using BriroRex;
using DevExpress.DocumentServices.ServiceModel;
using BriroRex.Reports;

#endregion

namespace FenraTo.QueryData.SettlementwiseDetails
{
    public partial class ShortageDeliveryFile : BaseControl, IBaseControl
    {
        #region Private Variable

        /// <summary>
        /// Taken from the owning screen's _listShortageDeliveryGrid at construction and cleared
        /// again in Dispose.
        /// </summary>
        private List<ProbableShortageDeliveryGrid> _selectedRowsByuser = null;
        /// <summary>
        /// This is the same entity object the screen holds, so the OrderBy, ZipFileName, NoOfCopies
        /// and ReportType values that ExecuteFile writes are also seen by the screen.
        /// </summary>
        private ShortageDeliveryEntity _objShortageDeliveryEntity = null;
        private ShortageDeliveryScreen _objShortageDeliveryScreen = null;
        /// <summary>
        /// Both proxies stay null until ExecuteFile creates one; Dispose relies on that null check
        /// to skip proxies that were never used.
        /// </summary>
        private FenraTo.QueryDataProxy.QueryDataServiceClient _QueryDataProxy = null;
        private FenraTo.ReportDataProxy.ReportDataServiceClient _ReportProxy = null;
        #endregion Private Variable

        #region Public Event

        #endregion Public Event

        #region Constructor
        // Constructor
        public ShortageDeliveryFile(ShortageDeliveryScreen objShortageDeliveryScreen)
        {
            this.InitializeComponent();
            // Hands the actionControl declared in XAML to the inherited _CurrActionControl field
            // before InitializeEvents wires its OK handler.
            this._CurrActionControl = actionControl;
            this._objShortageDeliveryScreen = objShortageDeliveryScreen;
            // The entity and the row list are read from the screen at this point, so the screen
            // must have them set before it builds this dialog; a null screen throws here.
            this._objShortageDeliveryEntity = this._objShortageDeliveryScreen._objShortageDeliveryEntity;
            this._selectedRowsByuser = this._objShortageDeliveryScreen._listShortageDeliveryGrid;
            // Must run after InitializeComponent, because it reads and sets the named controls
            // created there.
            this.InitializeEvents();
        }

        #endregion

        #region Private Function

        /// <summary>
        /// code related to initialize the controls and the action handler.
        /// </summary>
        private void InitializeEvents()
        {
            this.actionControl.OkFunc = ActionControl_OkButtonHandler;
            // These enable states are computed from the combo text before its ItemsSource and
            // SelectedIndex are assigned below; cboSendOutputto_SelectedIndexChanged evaluates the
            // same two expressions again when the selection changes.
            this.txtZipFileName.IsEnabled = Convert.ToString(this.cboSendOutputto.Text).ToUpperInvariant() == Constant.Zip;
            this.spnNoOfCopies.IsEnabled = (Convert.ToString(this.cboSendOutputto.Text).ToUpperInvariant() != Constant.Excel || Convert.ToString(this.cboSendOutputto.Text).ToUpperInvariant() != Constant.MailZip);
            this.cboSendOutputto.ItemsSource = new ReportOutputTypeList();
            // Preselects the fourth entry of ReportOutputTypeList, so the default output depends
            // on the order of that list.
            this.cboSendOutputto.SelectedIndex = 3;

            // The first sort option is the default; ExecuteFile copies its text into the entity's
            // OrderBy.
            this.cboOrderBy.ItemsSource = new ListOfOrderByShortage();
            this.cboOrderBy.SelectedIndex = 0;
        }

        /// <summary>
        /// Code for saving, printing or mailing the generated file
        /// </summary>
        /// <param name="strZipName"></param>
        /// <param name="btZipBytes"></param>
        private void SaveResponse(string strZipName, byte[] btZipBytes)
        {
            // The branch is chosen by the upper-cased combo text at the time the service call
            // completes. Text that matches none of the three constants, such as Excel, does
            // nothing here.
            if (Convert.ToString(this.cboSendOutputto.Text).ToUpperInvariant() == Constant.Zip)
            {
                // The save dialog is deferred into a Closed handler on MyMessageHelper, so it
                // opens only after the confirmation shown below is dismissed with CloseFlag true.
                // The handler is attached before the box is shown so that it is already in place
                // when the box closes.
                MyMessageHelper.Closed += delegate(object sender, EventArgs args)
                {
                    if (MyMessageHelper.CloseFlag == true)
                    {
                        Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                        saveFileDialog.DefaultExt = ".zip";
                        saveFileDialog.Filter = "Zip file (.zip)|*.zip";
                        // The suggested name is the typed zip name plus "_Shortages"; for example,
                        // "Batch1" becomes "Batch1_Shortages", and the dialog appends the ".zip"
                        // DefaultExt.
                        saveFileDialog.FileName = Convert.ToString(this.txtZipFileName.Text) + "_Shortages";
                        saveFileDialog.FilterIndex = 1;
                        if (saveFileDialog.ShowDialog() == true)
                        {
                            System.IO.BinaryWriter writer = null;
                            // OpenFile opens the chosen path for writing. The whole byte array is
                            // written in one call, and closing the writer also closes that stream.
                            writer = new System.IO.BinaryWriter(saveFileDialog.OpenFile());
                            writer.Write(btZipBytes);
                            writer.Close();
                            // The success message appears only after the bytes are written;
                            // cancelling the save dialog shows nothing.
                            MyMessageHelper.ShowMessage(Constant.ZIPFILEDOWNLOAD, Constant.MessageBoxHeading, null);
                        }
                    }
                };

                // Control returns right after the confirmation is shown; saving continues in the
                // Closed handler attached above.
                MyMessageBox ObjMyMessageBox = MyMessageHelper.ShowConfirmation(Constant.CONFIRM_SEND_MAIL);

            }
            else if (Convert.ToString(this.cboSendOutputto.Text).ToUpperInvariant() == Constant.CHK_TO_PRINTER)
            {
                // Printer output goes straight to PrintFactory without a confirmation, passing 1
                // as the third argument, where the mail branch passes 4.
                PrintFactory.PrintData(strZipName, btZipBytes, 1, "", "");
            }
            else if  (Convert.ToString(this.cboSendOutputto.Text).ToUpperInvariant() == Constant.MailZip)
            {
                // As with Zip, the mail send waits inside a Closed handler until the confirmation
                // is accepted.
                MyMessageHelper.Closed += delegate(object sender, EventArgs args)
                {
                    if (MyMessageHelper.CloseFlag == true)
                    {
                        PrintFactory.PrintData(strZipName, btZipBytes, 4, "", "");
                    }
                };


                MyMessageBox ObjMyMessageBox = MyMessageHelper.ShowConfirmation(Constant.Confirm_to_Send_Email);
            }
            
        }

        /// <summary>
        /// Handles the print shortages and save functionality as differnet type of request code is diff
        /// one for print,email or save as zip and another for MS Excel report
        /// </summary>
        private void ExecuteFile()
        {
            // After Dispose the screen is null, so an OK press that arrives late does nothing.
            if (this._objShortageDeliveryScreen != null)
            {
                // OrderBy is set on both paths, but the zip name, copies and report type are set
                // only on the non-Excel path, so an Excel request carries whatever those fields
                // already held.
                this._objShortageDeliveryEntity.OrderBy = this.cboOrderBy.Text;
                if (Convert.ToString(this.cboSendOutputto.Text).ToUpperInvariant() != Constant.Excel)
                {
                    this._objShortageDeliveryEntity.ZipFileName = this.txtZipFileName.Text;
                    // Convert.ToInt16 turns a null EditValue into 0 and throws OverflowException
                    // for values above 32767.
                    this._objShortageDeliveryEntity.NoOfCopies = Convert.ToInt16(this.spnNoOfCopies.EditValue);
                    this._objShortageDeliveryEntity.ReportType = this.cboSendOutputto.Text;

                    // Only Zip output needs a non-blank name. The name box is enabled only
                    // for Zip, so printer and mail output go ahead with a blank, disabled box.
                    if (Convert.ToString(this.cboSendOutputto.Text).ToUpperInvariant() != Constant.Zip || this.txtZipFileName.Text.Trim() != String.Empty)
                    {
                        // A new proxy is created on every run, replacing any earlier reference.
                        this._QueryDataProxy = ProxyFactory.QueryDataProxy();

                        // Hides the print panel and starts the screen's timer before the call; the
                        // completion handler turns the timer off.
                        this._objShortageDeliveryScreen.dxShortagePrint.Hide();
                        this._objShortageDeliveryScreen.ShowTimer = true;
                        this._QueryDataProxy.getShortDeliveryDosFileAsync(this._objShortageDeliveryEntity);
                        // The completion handler removes this subscription when it runs, so each
                        // run adds one subscription and removes it again.
                        this._QueryDataProxy.getShortDeliveryDosFileCompleted += new EventHandler<QueryDataProxy.getShortDeliveryDosFileCompletedEventArgs>(_QueryDataProxy_getShortDeliveryDosFileCompleted);
                    }
                    else
                    {
                        // In this case no service call is made, the panel stays visible and the
                        // timer is not started, so the user can correct the name and press OK
                        // again.
                        MyMessageBox objMyMessageBox = MyMessageHelper.ShowMessage(Constant.Invalidfilename, Constant.MessageBoxHeading, null);
                    }
                }
                else
                {
                    // The Excel path makes no name check and goes straight to the report service.
                    this._objShortageDeliveryScreen.dxShortagePrint.Hide();
                    this._objShortageDeliveryScreen.ShowTimer = true;

                    this._ReportProxy = ProxyFactory.ReportDataProxy();
                    // The report name returned by the service becomes the FileName parameter in
                    // the completion handler.
                    this._ReportProxy.GetShortageReportNameAsync(this._objShortageDeliveryEntity);
                    this._ReportProxy.GetShortageReportNameCompleted += new EventHandler<ReportDataProxy.GetShortageReportNameCompletedEventArgs>(_ReportProxy_GetShortageReportNameCompleted);
                }
            }
        }

        /// <summary>
        ///  This method enables the related controls when the send output drop down is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboSendOutputto_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            this.txtZipFileName.IsEnabled = Convert.ToString(this.cboSendOutputto.Text).ToUpperInvariant() == Constant.Zip;
            this.spnNoOfCopies.IsEnabled = (Convert.ToString(this.cboSendOutputto.Text).ToUpperInvariant() != Constant.Excel || Convert.ToString(this.cboSendOutputto.Text).ToUpperInvariant() != Constant.MailZip);
        }

        /// <summary>
        /// Event call to handle when spacebar is pressed to open the send output dropdown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboSendOutputto_KeyDown(object sender, KeyEventArgs e)
        {
            // Space toggles the popup between open and closed; all other keys are left to the
            // combo's normal handling.
            if (e.Key == Key.Space)
            {
                if (this.cboSendOutputto.IsPopupOpen == false)
                {
                    this.cboSendOutputto.IsPopupOpen = true;
                }
                else
                {
                    this.cboSendOutputto.IsPopupOpen = false;
                }
            }
        }

        void layoutControl1_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is queued through the Dispatcher instead of being set inside Loaded, so it
            // runs after the current layout work has finished.
            DispatcherOperation _operation = this.Dispatcher.BeginInvoke(new Action(PerformFocus));
        }

        /// <summary>
        /// Event call to handle when spacebar is pressed to open the lookup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboOrderBy_KeyDown(object sender, KeyEventArgs e)
        {
            // Same Space toggle as the output combo, applied to the order combo.
            if (e.Key == Key.Space)
            {
                if (this.cboOrderBy.IsPopupOpen == false)
                {
                    this.cboOrderBy.IsPopupOpen = true;
                }
                else
                {
                    this.cboOrderBy.IsPopupOpen = false;
                }
            }
        }
        
        #endregion

        #region Service Events

        /// <summary>
        ///  Event after shortages excel file is created based on the report name given by servie.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _ReportProxy_GetShortageReportNameCompleted(object sender, ReportDataProxy.GetShortageReportNameCompletedEventArgs e)
        {
            // Detaches first so that a completion from a later run does not also invoke this
            // handler.
            this._ReportProxy.GetShortageReportNameCompleted -= new EventHandler<ReportDataProxy.GetShortageReportNameCompletedEventArgs>(_ReportProxy_GetShortageReportNameCompleted);
            // The dialog is closed and the timer and OK button are reset before the error check,
            // so they are restored even when the call failed.
            this.Close();
            this._objShortageDeliveryScreen.ShowTimer = false;
            this.actionControl.EnableButton(ActionButtonType.OKButton, true);
            // Builds the preview only when DeCompressor.ErrorHandle returns true for e.Error.
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                ReportPreviewModel objPreviewModel = new ReportPreviewModel()
                {
                    ReportName = "ActiveShortageDelivery",
                    ServiceClientFactory = ReportServiceFactory.Instance,
                };

                // The header values come from CurrentCompany; the address lines are trimmed before
                // use.
                objPreviewModel.Parameters["CompanyName"].Value = CurrentCompany.Companyname;
                objPreviewModel.Parameters["FinancialYear"].Value = CurrentCompany.FinancialYear;
                objPreviewModel.Parameters["CompanyAddress1"].Value = CurrentCompany.address1.Trim();
                objPreviewModel.Parameters["CompanyAddress2"].Value = CurrentCompany.address2.Trim();
                objPreviewModel.Parameters["FileName"].Value = e.Result;

                // Only the copy loses the four filter strings, so the shared entity keeps its
                // filters while the serialized report parameter carries none.
                ShortageDeliveryEntity ShortageReport = this._objShortageDeliveryEntity.CreateCopy();
                ShortageReport.NodelFilter = string.Empty;
                ShortageReport.PhysicalFilter = string.Empty;
                ShortageReport.DematFilter = string.Empty;
                ShortageReport.SettlementFilter = string.Empty;

                byte[] data = Serialization.Client.Serialize(ShortageReport);
                // The serialized bytes are Base64-encoded so that they fit into a string report
                // parameter.
                objPreviewModel.Parameters["ArrayFileName"].Value = System.Convert.ToBase64String(data);
                // Every parameter is filled in code, so the preview opens without the parameters
                // panel.
                objPreviewModel.AutoShowParametersPanel = false;

                ReportProgressBar.ShowReport(objPreviewModel, this._objShortageDeliveryScreen, "");
            }
        }

        /// <summary>
        /// Event call after the asnyc call get completed to create the shortage delivery file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _QueryDataProxy_getShortDeliveryDosFileCompleted(object sender, QueryDataProxy.getShortDeliveryDosFileCompletedEventArgs e)
        {
            // Unlike the Excel path, this handler neither closes the dialog nor re-enables the OK
            // button.
            this._QueryDataProxy.getShortDeliveryDosFileCompleted -= new EventHandler<QueryDataProxy.getShortDeliveryDosFileCompletedEventArgs>(_QueryDataProxy_getShortDeliveryDosFileCompleted);
            this._objShortageDeliveryScreen.ShowTimer = false;
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                // The result supplies both the zip name and its bytes; SaveResponse then reads the
                // output choice again from the combo.
                SaveResponse(e.Result.ZipName, e.Result.ZipStream);
            }
        }
        
        #endregion

        #region IBaseControl Members

        public void Dispose()        
        {
            // ClientBase.Abort tears the channel down at once, so a call still pending does not
            // complete into this disposed control.
            if (_QueryDataProxy != null)
            {
                _QueryDataProxy.Abort();
                this._QueryDataProxy.getShortDeliveryDosFileCompleted -= new EventHandler<QueryDataProxy.getShortDeliveryDosFileCompletedEventArgs>(_QueryDataProxy_getShortDeliveryDosFileCompleted);
            }

            if (_ReportProxy != null)
            {
                _ReportProxy.Abort();
                this._ReportProxy.GetShortageReportNameCompleted -= new EventHandler<ReportDataProxy.GetShortageReportNameCompletedEventArgs>(_ReportProxy_GetShortageReportNameCompleted);
            }
            /*** Event Removal ***/
            this.cboSendOutputto.SelectedIndexChanged -= new RoutedEventHandler(cboSendOutputto_SelectedIndexChanged);
            // Detaches the Space-key handlers attached to both combos.
            this.cboSendOutputto.KeyDown -= new KeyEventHandler(cboSendOutputto_KeyDown);
            this.cboOrderBy.KeyDown -= new KeyEventHandler(cboOrderBy_KeyDown);
            /*** Object Disposal ***/
            this._selectedRowsByuser = null;
            // Clearing the screen reference is what makes a later ExecuteFile call return without
            // doing anything.
            this._objShortageDeliveryEntity = null;
            this._objShortageDeliveryScreen = null;
            base.Content = null;
        }

        /// <summary>
        /// GetTitle, GetBackStageControl, GetCRUDControl and GetExcelParameters all return null,
        /// and IntializeCRUD is empty; this dialog supplies none of those parts.
        /// </summary>
        public string GetTitle()
        {
            return null;
        }

        public System.Windows.Controls.Control DefaultFocusableControl
        {
            // This is the same combo that PerformFocus focuses once the layout has loaded.
            get { return this.cboSendOutputto; }
        }

        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }

        public AppControls.Operations GetCRUDControl()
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
    
        #endregion IBaseControl Members

        /// <summary>
        /// Always returns true, even when ExecuteFile only showed the invalid file name message.
        /// </summary>
        private bool ActionControl_OkButtonHandler()
        {
            this.ExecuteFile();
            return true;
        }

        private void PerformFocus()
        {
            bool status = this.cboSendOutputto.Focus();
        }
    }
}
