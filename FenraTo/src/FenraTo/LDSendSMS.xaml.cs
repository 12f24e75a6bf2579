/*
 * Shows a grid of SMSSEND rows, lets the user tick rows, and sends the ticked rows for SMS
 * delivery in two asynchronous stages. Pressing the confirm toggle serializes and compresses the
 * selected rows and uploads them as a file. When the upload finishes, the helper service is asked
 * to send SMS for nReportCode using that file. When the service replies, the returned statuses are
 * merged into the grid by client code. The fields _oSMSSEND, strUploadedFile and nReportCode carry
 * state between these handlers, and nReportCode must be above zero before the confirm toggle does
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using AppControls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors.Settings;
using FenraTo.HelperProxy;
using Model;
using Serialization;
using DevExpress.Xpf.Editors;
using OfflineCRM;
using System.Windows;
using DevExpress.Xpf.Controls;

namespace FenraTo
{
    public partial class LDSendSMS : BaseControl, IBaseControl
    {
        /// <summary>
        /// Holds the upload in progress so that its completion and error handlers can unsubscribe
        /// from it.
        /// </summary>
        Uploader objUploader;
        /// <summary>
        /// Must be above zero when the confirm toggle is pressed; otherwise the grid is cleared and
        /// an error is shown.
        /// </summary>
        public int nReportCode = 0;
        /// <summary>
        /// Upload path, later passed to the service with its extension replaced.
        /// </summary>
        string strUploadedFile = string.Empty;

        /// <summary>
        /// Created only after a successful upload; Dispose aborts it if it exists.
        /// </summary>
        HelperProxy.HelperServiceClient _loWebServer = null;

        /// <summary>
        /// Full grid list captured when confirm is pressed, including unselected rows; the service
        /// results are written back into it.
        /// </summary>
        List<SMSSEND> _oSMSSEND = null;

        public LDSendSMS()
        {
            InitializeComponent();
        }

        #region Control Properties
        public GridControl GridControl
        {
            get
            {
                return grdSMSDetails;
            }
        }

        public GridColumnCollection Columns
        {
            get
            {
                return grdSMSDetails.Columns;
            }
        }

        public TableView TableView
        {
            get
            {
                return vwSMSDetails;
            }
        }

        /// <summary>
        /// Hides the base ItemsSource and forwards reads and writes to the grid.
        /// </summary>
        public new object ItemsSource
        {
            get
            {
                return grdSMSDetails.ItemsSource;
            }
            set
            {
                grdSMSDetails.ItemsSource = value;
            }
        }
        #endregion

        private void btnSrchCnfm_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            List<SMSSEND> data = null;
            data = (List<SMSSEND>)grdSMSDetails.ItemsSource;
            _oSMSSEND = (List<SMSSEND>)this.grdSMSDetails.ItemsSource;

            // A null source becomes an empty list, so with a valid report code it reaches the
            // "nothing selected" message instead of throwing.
            if (data == null)
                data = new List<SMSSEND>();

            data = data.Where(x => x.NSelect.Equals(true)).ToList();

            if (nReportCode > 0)
            {
                if (data.Count > 0)
                {
                    // Stays true until the upload fails or the service call completes.
                    IsLoading = true;

                    strUploadedFile = "SMS/SMSSend.oln";

                    // Rows are serialized first, then compressed, and the compressed bytes are
                    // what gets uploaded.
                    byte[] serialized = Serialization.Client.Serialize(data);
                    byte[] output = DeCompressor.GetCompressedByteArray(serialized);

                    // Both handlers are attached before StartUpload so that neither event can be
                    // missed.
                    objUploader = new Uploader(strUploadedFile, output);
                    objUploader.UploadError += new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(objUploader_UploadError);
                    objUploader.FileUploadCompleted += new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(objUploader_FileUploadCompleted);
                    objUploader.StartUpload();
                }
                else
                {
                    MyMessageBox dia = MyMessageHelper.ShowMessage(Strings.SMSErrorMessage, null);
                    // Unchecking the toggle lets the user press confirm again.
                    btnSrchCnfm.IsChecked = false;
                }
            }
            else
            {
                this.grdSMSDetails.ItemsSource = null;
                MyMessageBox dia = MyMessageHelper.ShowMessage(Strings.SendSMSErrorMessage, null);
                btnSrchCnfm.IsChecked = false;
            }
        }
        /// <summary>
        /// Clears NSelect only on rows the grid currently shows; filtered-out rows keep their flag.
        /// For example, with 10 rows and a filter showing 3, only those 3 are cleared.
        /// </summary>
        private void chkSelectAll_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            List<SMSSEND> listsms = grdSMSDetails.ItemsSource as List<SMSSEND>;

            if (listsms != null)
            {
                List<SMSSEND> _oSMSSENICC = new List<SMSSEND>();

                // GetRow is indexed by visible position, so this collects exactly the displayed
                // rows.
                for (int i = 0; i < grdSMSDetails.VisibleRowCount; i++)
                {
                    SMSSEND row = grdSMSDetails.GetRow(i) as SMSSEND;
                    _oSMSSENICC.Add(row);
                }

                listsms.Select(x => x).ToList().ForEach(x =>
                {
                    x.NSelect = _oSMSSENICC.Contains(x) ? false : x.NSelect;
                });

                // Resetting to null before reassigning the same list makes the grid rebind and
                // show the changed flags.
                this.grdSMSDetails.ItemsSource = null;
                this.grdSMSDetails.ItemsSource = listsms;
            }
        }
        /// <summary>
        /// Mirror of the unchecked handler: sets NSelect on the visible rows only and leaves hidden
        /// rows unchanged.
        /// </summary>
        private void chkSelectAll_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            List<SMSSEND> listsms = grdSMSDetails.ItemsSource as List<SMSSEND>;

            if (listsms != null)
            {
                List<SMSSEND> _oSMSSEN = new List<SMSSEND>();

                for (int i = 0; i < grdSMSDetails.VisibleRowCount; i++)
                {
                    SMSSEND row = grdSMSDetails.GetRow(i) as SMSSEND;
                    _oSMSSEN.Add(row);
                }

                listsms.Select(x => x).ToList().ForEach(x =>
                {
                    x.NSelect = _oSMSSEN.Contains(x) ? true : x.NSelect;
                });

                this.grdSMSDetails.ItemsSource = null;
                this.grdSMSDetails.ItemsSource = listsms;
            }
        }
        /// <summary>
        /// Detaches itself, shows the upload message, and returns the toggle and loading state to
        /// idle.
        /// </summary>
        private void objUploader_UploadError(Object sender, DevExpress.Xpf.Controls.UploadErrorEventArgs e)
        {
            objUploader.UploadError -= new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(objUploader_UploadError);
            MyMessageBox smb = MyMessageHelper.ShowError(e.Message);
            IsLoading = false;
            btnSrchCnfm.IsChecked = false;
        }

        private void objUploader_FileUploadCompleted(Object sender, DevExpress.Xpf.Controls.UploadItemEventArgs e)
        {
            objUploader.FileUploadCompleted -= new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(objUploader_FileUploadCompleted);

            // The service is called only when the upload state text equals UploadState.Uploaded.
            if (e.ItemInfo.State.ToString() == UploadState.Uploaded)
            {
                _loWebServer = ServiceFactory.CreateHelperClient();
                // Passes the report code and the uploaded path with FileExtensions.Text replaced
                // by FileExtensions.Xml.
                _loWebServer.SendSMSAsync(nReportCode, strUploadedFile.Replace(FileExtensions.Text, FileExtensions.Xml));
                _loWebServer.SendSMSCompleted += new EventHandler<SendSMSCompletedEventArgs>(_loWebServer_SendSMSCompleted);
            }
        }
        private void _loWebServer_SendSMSCompleted(object sender, SendSMSCompletedEventArgs e)
        {
            // UI state is reset before the result is checked, so it is restored even when the call
            // fails.
            _loWebServer.SendSMSCompleted -= new EventHandler<SendSMSCompletedEventArgs>(_loWebServer_SendSMSCompleted);
            IsLoading = false;
            btnSrchCnfm.IsChecked = false;
            List<SMSSEND> loTempList = null;

            // The merge runs only if error handling passes and the result decodes into a list.
            if (DeCompressor.ErrorHandle(this, e.Error, "") &&
                 DeCompressor.Execute<List<SMSSEND>>(e.Result, out loTempList, true))
            {
                // Each captured row takes CSTATUS from the first returned row with the same
                // CCLIENTCODE; rows with no match keep their status. For example, a returned {C1,
                // Sent} updates only the C1 row.
                _oSMSSEND.ForEach(x =>
                {
                    List<SMSSEND> loResult = loTempList.Where(a => a.CCLIENTCODE == x.CCLIENTCODE).ToList();

                    if (loResult.Count > 0)
                    {
                        x.CSTATUS = loResult[0].CSTATUS;
                    }
                });

                grdSMSDetails.ItemsSource = null;
                grdSMSDetails.ItemsSource = _oSMSSEND;
                // Makes the grid read-only except for the NSelect column.
                grdSMSDetails.View.AllowEditing = false;
                grdSMSDetails.Columns["NSelect"].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                btnSrchCnfm.IsChecked = false;
                // After a completed send the toggle stays disabled.
                btnSrchCnfm.IsEnabled = false;
                // Shows the service's error list with its first three characters removed.
                ShowInformation(e.Errorlist.Remove(0, 3));
            }
        }
        public string GetTitle()
        {
            return Strings.SendSMSWindow_Title;
        }

        public Control DefaultFocusableControl
        {
            get
            {
                // The confirm toggle receives default focus.
                return btnSrchCnfm as Control;
            }
        }

        public void Dispose()
        {
            if (_loWebServer != null)
            {
                _loWebServer.Abort();
            }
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
        private void vwSMSDetails_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape in the grid view closes the control.
            if (e.Key == Key.Escape)
                this.Close();
        }
    }
}
