/*
 * Lets the user tick SMS rows in a grid and send them as one batch. Pressing the toggle keeps the
 * ticked rows, serializes and compresses them, and uploads them as a zip through an Uploader. When
 * the upload finishes, the helper service's SendSMS is called with the report code and the file
 * name. When that call returns, statuses are copied onto the grid rows by client code and the grid
 * is locked. Each event handler detaches itself after it first runs, and nReportCode must be above
 * zero before anything is sent.
 */
using AppControls;
using DevExpress.Xpf.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace FenraTo
{
    /// <summary>
    /// Interaction logic for LDSendSMS.xaml
    /// </summary>
    public partial class LDSendSMS : BaseControl
    {
        /// <summary>
        /// Holds the uploader for the send in progress, so its handlers can detach from the same
        /// instance.
        /// </summary>
        Uploader objUploader;

        /// <summary>
        /// Sending is refused, and the grid is cleared, while this is zero or negative.
        /// </summary>
        public int nReportCode = 0;
        private string lcXmlFileName = string.Empty;
        HelperProxy.HelperServiceClient _loWebServer = null;

        /// <summary>
        /// The whole grid list captured when the toggle is pressed; statuses returned by the
        /// service are written back into these rows.
        /// </summary>
        List<SMSSEND> smslist = null;
        public LDSendSMS()
        {
            InitializeComponent();
        }
        #region Declaration
        public GridControl GridControl
        {
            get { return this.grdSMSDetails; }
        }

        public DevExpress.Xpf.Grid.GridColumnCollection Columns
        {
            get { return grdSMSDetails.Columns; }
        }

        public TableView TableView
        {
            get { return vwSMSDetails; }
        }

        public object ItemsSource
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
        #region UI Events
        private void btnSrchCnfm_Checked(object sender, RoutedEventArgs e)
        {

            List<SMSSEND> smsSelectedRecords = null;
            smsSelectedRecords = (List<SMSSEND>)this.grdSMSDetails.ItemsSource;
            smslist = (List<SMSSEND>)this.grdSMSDetails.ItemsSource;
            // A null ItemsSource becomes an empty list, so it falls through to the "select one
            // record" message.
            smsSelectedRecords = smsSelectedRecords == null ? new List<SMSSEND>() : ((List<SMSSEND>)smsSelectedRecords).Where(x => x.NSelect.Equals(true)).ToList();

            if (nReportCode > 0)
            {
                if (smsSelectedRecords.Count>0)
                {
                    // Stays true until either the upload fails or the service call returns.
                    IsLoading = true;
                    lcXmlFileName = "SMSProcess.zip";
                    byte[] btComprsdData = Serialization.Client.Serialize(smsSelectedRecords);
                    byte[] uploadByteArr = DeCompressor.GetCompressedByteArray(btComprsdData);
                    this.objUploader = new Uploader(this.lcXmlFileName, uploadByteArr);
                    // A new Uploader is made on each press, so these subscriptions belong to that
                    // upload only.
                    this.objUploader.UploadError += new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(this.objUploader_UploadError);
                    this.objUploader.FileUploadCompleted += new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(this.objUploader_FileUploadCompleted);

                    this.objUploader.StartUpload();
                }
                else
                {
                    MyMessageHelper.ShowMessage("Please Select One Record to Send SMS");
                    // Unticks the toggle so the user can press it again after selecting rows.
                    btnSrchCnfm.IsChecked = false;
                }
            }
            else
            {
                this.grdSMSDetails.ItemsSource = null;
                MyMessageHelper.ShowMessage("Report Code is not Defined");
                btnSrchCnfm.IsChecked = false;
            }
        }
        private void chkSelectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            var filteredData = grdSMSDetails.ItemsSource as List<SMSSEND>;
            if (filteredData != null)
            {
                List<SMSSEND> chkgrdSMSDetailsTemp = new List<SMSSEND>();
                // VisibleRowCount covers only rows that pass the grid's current filter or search,
                // so hidden rows are not collected.
                for (int i = 0; i < grdSMSDetails.VisibleRowCount; i++)
                {
                    SMSSEND pObj = grdSMSDetails.GetRow(i) as SMSSEND;
                    chkgrdSMSDetailsTemp.Add(pObj);
                }
                var filteredrecord = filteredData.Select(x => x).ToList();
                // Visible rows are unticked and hidden rows keep their value; e.g. a hidden ticked
                // row stays ticked.
                filteredrecord.ForEach(y => y.NSelect = ((!chkgrdSMSDetailsTemp.Contains(y)) && y.NSelect));
                // Setting null and then the same list again forces the grid to redraw the changed
                // NSelect values.
                grdSMSDetails.ItemsSource = null;
                grdSMSDetails.ItemsSource = filteredData;
            }
        }

        private void chkSelectAll_Checked(object sender, RoutedEventArgs e)
        {
            var filteredData = grdSMSDetails.ItemsSource as List<SMSSEND>;
            if (filteredData != null)
            {
                List<SMSSEND> chkgrdSMSDetailsTemp = new List<SMSSEND>();
                // Iterate through all displayed records (filtered, searched, sorted etc).
                for (int i = 0; i < grdSMSDetails.VisibleRowCount; i++)
                {
                    // Get the row object.
                    SMSSEND pObj = grdSMSDetails.GetRow(i) as SMSSEND;
                    // Process the row object.
                    chkgrdSMSDetailsTemp.Add(pObj);
                }
                var filteredrecord = filteredData.Select(x => x).ToList();
                // Visible rows are ticked and hidden rows keep whatever they had, so earlier
                // selections outside the filter survive.
                filteredrecord.ForEach(y => y.NSelect = chkgrdSMSDetailsTemp.Contains(y) || y.NSelect);

                grdSMSDetails.ItemsSource = null;
                grdSMSDetails.ItemsSource = filteredData;
            }
        }

        private void objUploader_UploadError(object sender, DevExpress.Xpf.Controls.UploadErrorEventArgs e)
        {
            // A new delegate built from the same target and method compares equal, so this removes
            // the existing subscription.
            this.objUploader.UploadError -= new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(this.objUploader_UploadError);
            MyMessageHelper.ShowError(e.Message);
            IsLoading = false;
        }

        private void objUploader_FileUploadCompleted(object sender, DevExpress.Xpf.Controls.UploadItemEventArgs e)
        {
            this.objUploader.FileUploadCompleted -= new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(this.objUploader_FileUploadCompleted);

            // The state is compared by its name; any other state leaves the control as it is.
            if (e.ItemInfo.State.ToString() == "Uploaded")
            {

                _loWebServer = ServiceFactory.CreateHelperClient();
                // For "SMSProcess.zip" the Replace leaves the name unchanged, so the service gets
                // the uploaded zip name.
                _loWebServer.SendSMSAsync(nReportCode, this.lcXmlFileName.Replace(".txt", ".xml"));
                _loWebServer.SendSMSCompleted += _loWebServer_SendSMSCompleted;
            }
        }

        private void _loWebServer_SendSMSCompleted(object sender, HelperProxy.SendSMSCompletedEventArgs e)
        {
            _loWebServer.SendSMSCompleted -= _loWebServer_SendSMSCompleted;
            IsLoading = false;
            List<SMSSEND> lo = null;

            // The merge runs only when both DeCompressor calls return true.
            if (DeCompressor.ErrorHandle(this, e.Error))
            {
                if (DeCompressor.Execute<List<SMSSEND>>(e.Result, out lo))
                {
                    // Each row takes the status of the first returned record with the same
                    // CCLIENTCODE; e.g. two returned records for one code give the row the first
                    // one's status, and rows with no match keep their old status.
                    smslist.ForEach(x =>
                    {
                        var filt = lo.Where(y => y.CCLIENTCODE == x.CCLIENTCODE).ToList();
                        if (filt.Count > 0)
                        { x.CSTATUS = filt[0].CSTATUS; }
                       
                    });
                    grdSMSDetails.ItemsSource = null;
                    grdSMSDetails.ItemsSource = smslist;
                    // Locking the grid and the NSelect column stops the sent batch from being
                    // reselected.
                    grdSMSDetails.View.AllowEditing = false;
                    grdSMSDetails.Columns["NSelect"].AllowEditing = DevExpress.Utils.DefaultBoolean.False;

                    btnSrchCnfm.IsChecked = false;
                    // Disabled after a successful send, so the toggle works once per instance of
                    // the control.
                    btnSrchCnfm.IsEnabled = false;
                    // String.Remove(0, 3) drops the first three characters and throws if Errorlist
                    // is shorter than three.
                    ShowInformation(e.Errorlist.Remove(0, 3));
                   

                }
            }
        }
        #endregion
        public string GetTitle()
        {
            return "SMS Information";
        }

        public Control DefaultFocusableControl
        {
            get
            {
                return btnSrchCnfm;
            }
        }

        /// <summary>
        /// Only aborts the service client when a send has created one.
        /// </summary>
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
        private void vwSMSDetails_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape pressed inside the grid view closes the whole control.
            if (e.Key == System.Windows.Input.Key.Escape)
                this.Close();
        }
    }
}
