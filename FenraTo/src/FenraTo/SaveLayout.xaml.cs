/*
 * A dialog that saves, updates, deletes and restores named layouts of the DevExpress grid inside a
 * given table view, for one report code, through an asynchronous MIS report service. The first
 * constructor asks the service for the report's layout list. Assigning that list to the combo box
 * triggers ItemSourceChanged, which picks the selected layout and switches the form between insert
 * mode and browse mode. Save and delete do not send the layout directly: the LayoutSC is
 * serialized, compressed and uploaded as a randomly named .txt file, and only when the upload
 * completes is the service called with that file name. Each service call creates a fresh client in
 * loSvc1, and the current upload lives in objUploader. The second constructor skips
 * InitializeComponent and only restores a layout onto the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Grid;
using System.IO;
using System.Reflection;
using DevExpress.Xpf.Editors;
using System.Windows.Controls;
using BriroRex;
using System.Windows.Threading;
using System.Windows;
using DevExpress.Xpf.Controls;
using DevExpress.Xpf.Core;
using System.Windows.Documents;
using System.ServiceModel;
using System.Diagnostics;
using Model;
using System.Reflection.Emit;

namespace FenraTo
{
    public partial class SaveLayout : AppControls.MyDxWindow
    {
        public MemoryStream teststream = new MemoryStream();
        /// <summary>
        /// The table view whose Grid layout is saved and restored. Its ReportCode and LoadedLayout
        /// are read here, and LoadedLayout is reset to "Default" when the loaded layout is deleted.
        /// </summary>
        public AppControls.MyTableView objTableView = null;
        /// <summary>
        /// Replaced by a new client before every service call, so each completion handler is
        /// attached to the client that made that call.
        /// </summary>
        MISReportProxy.MISReportServiceClient loSvc1 = null;
        /// <summary>
        /// Holds the last saved parameter until its upload finishes. Its LayoutStream is then
        /// nulled before SaveLayoutGridAsync, so the grid bytes reach the service only inside the
        /// uploaded file.
        /// </summary>
        Model.LayoutSC GlobalLayoutSc = new LayoutSC();
        /// <summary>
        /// Only one uploader is tracked at a time; a new save or delete replaces it, and the
        /// handlers detach themselves from whichever uploader this field holds.
        /// </summary>
        private Uploader objUploader;        

        /// <summary>
        /// Exceptions anywhere in this setup are shown as a message rather than stopping the window
        /// from being created.
        /// </summary>
        public SaveLayout(AppControls.MyTableView objlayout)
        {
            try
            {
                objTableView = objlayout;
                InitializeComponent();

                // The notification must be registered before getLayoutName, because the list that
                // call returns is assigned to ItemsSource and ItemSourceChanged has to see that
                // assignment.
                if (cboLayoutName.GetType().GetProperty("ItemsSource") != null)
                    AppControls.ControlFinder.RegisterForNotification("ItemsSource", cboLayoutName, typeof(ComboBoxEdit), ItemSourceChanged);

                // getLayoutName reads the report code from this text box, not from the view, so it
                // must be filled first.
                ctxtReportCode.Text = objlayout.ReportCode;

                // When the combo box has no text, the service is asked with an empty name and an
                // empty result type.
                getLayoutName();

                ctxtUserName.Text = BriroRex.User._Current.UserName;
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowMessage(ex.Message);
            }

        }

        /// <summary>
        /// Restore-only path: no controls are initialized, and the empty name makes getLayoutStream
        /// pass "Default", so the completion restores the grid without showing a success message.
        /// </summary>
        public SaveLayout(AppControls.MyTableView objlayout, string reportCode)
        {
            objTableView = objlayout;
            this.getLayoutStream(reportCode, "");
        }

        #region Private Methods
        private void isEnable(bool enable)
        {
            try
            {
                cboLayoutName.IsEnabled = enable;
                chkIsDefaultYes.IsEnabled = enable;
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Setting the No box also clears the Yes box through chkIsDefaultNo_Checked.
        /// </summary>
        private void clear()
        {
            try
            {
                cboLayoutName.SelectedIndex = 0;
                chkIsDefaultNo.IsChecked = true;
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Puts the form in insert mode: the name text box replaces the combo box, and the button
        /// reads "Save", so the next click takes the save branch of btnAddLyut_Click. Cancel is
        /// enabled so the user can return to browse mode.
        /// </summary>
        private void AddRecord()
        {
            setControls("I");
            btnAddLyut.Content = "Save";
            btnAddLyut.SetToolTip(new ToolTip() { Content = "Click to save grid layout." });
            btnCancel.IsEnabled = true;
        }

        /// <summary>
        /// Builds the service parameter for status "I", "U" or "D". An insert takes its name from
        /// the text box; update and delete take it from the combo box.
        /// </summary>
        private Model.LayoutSC getLayoutInfo(string lcUact)
        {
            Model.LayoutSC obj = new Model.LayoutSC();

            obj.Gridname = objTableView.Grid.Name;
            obj.gcUserName = ctxtUserName.Text;
            obj.Status = lcUact;
            // ?? binds tighter than ?:, so an unchecked or null Yes box gives "N" and only true
            // gives "Y".
            obj.LCDefault = chkIsDefaultYes.IsChecked ?? false ? "Y" : "N";

            if (lcUact != "I")
            {
                obj.LayoutName = cboLayoutName.Text;
            }
            else
            {
                obj.LayoutName = txtReportName.Text;
            }

            // An empty code only shows a message and leaves NReportCode unset. A non-numeric code
            // makes Convert.ToInt32 throw a FormatException to the caller.
            if (objTableView.ReportCode == "")
            {
                AppControls.MyMessageHelper.ShowMessage("Report Code Not Found!!");
            }
            else
            {
                obj.NReportCode = Convert.ToInt32(objTableView.ReportCode);
            }

            // This local stream shadows the field of the same name. Rewinding to position 0 is
            // required, because otherwise Read would start at the end and copy nothing.
            MemoryStream teststream = new MemoryStream();

            objTableView.Grid.SaveLayoutToStream(teststream);
            teststream.Position = 0;

            int length = Convert.ToInt32(teststream.Length);
            byte[] readbytes = new byte[length];

            teststream.Read(readbytes, 0, length);
            // The first three bytes of the saved layout are dropped before storing, so a layout of
            // three bytes or fewer becomes empty. The restore path passes the service's bytes to
            // RestoreLayoutFromStream unchanged.
            readbytes = readbytes.Skip(3).ToArray();
            obj.LayoutStream = readbytes;

            return obj;
        }

        /// <summary>
        /// Requests the layouts for the report code. With text in the combo box, it sends that name
        /// with result type "LayoutStream"; otherwise both are empty.
        /// </summary>
        private void getLayoutName()
        {
            try
            {
                
                
                string strForm = string.Empty;
                loSvc1 = ServiceFactory.CreateMISReportClient();

                loSvc1.GetLayoutGridCompleted += new EventHandler<FenraTo.MISReportProxy.GetLayoutGridCompletedEventArgs>(loSvc1_GetLayoutGridCompleted);
                string resType = "";
                if (cboLayoutName.Text != "")
                {
                    strForm = cboLayoutName.Text;
                    resType = "LayoutStream";
                }

                loSvc1.GetLayoutGridAsync(ctxtReportCode.Text, strForm, resType);
            }
            catch (Exception ex)
            {
                // Failures here are only logged, so the combo box stays unfilled and no message
                // appears.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Receives the layout list and assigns it to the combo box, which drives
        /// ItemSourceChanged. Any case that yields no layouts switches the form to insert mode.
        /// </summary>
        void loSvc1_GetLayoutGridCompleted(object sender, FenraTo.MISReportProxy.GetLayoutGridCompletedEventArgs e)
        {
            List<LayoutSC> lstResult = new List<LayoutSC>();
            // When ErrorHandle reports a failed call, the list is cleared and nothing else happens
            // here.
            if (!DeCompressor.ErrorHandle(e.Error))
            {
                cboLayoutName.ItemsSource = null;
                return;
            }
            
            Boolean bResult = DeCompressor.Execute<List<LayoutSC>>(e.Result, out lstResult);
            if (bResult)
            {
                bool b = false;
                // A null list and an empty list are treated alike. The list actually assigned is
                // never null, so ItemSourceChanged takes its own empty-list branch as well.
                if (lstResult == null)
                {
                    lstResult = new List<LayoutSC>();
                    b = true;
                }
                else if (lstResult != null)
                {
                    if (lstResult.Count == 0)
                        b = true;
                }

                cboLayoutName.ItemsSource = lstResult;
                if (b)
                {
                    // AddRecord runs after the assignment, so its enabling of Cancel comes after
                    // ItemSourceChanged has set Cancel disabled.
                    AddRecord();
                    AppControls.MyMessageHelper.ShowMessage("Layout Details does't exists.");
                }
            }
            else
            {
                AddRecord();
                AppControls.MyMessageHelper.ShowMessage("Layout Details does't exists.");
                cboLayoutName.ItemsSource = new List<LayoutSC>();
            }
        }

        /// <summary>
        /// Sends a save or update. For example, random 4821 at UTC 13:05:09.1234567 gives the name
        /// "48211305091234567.txt"; Next(1, 1000000) yields 1 to 999999. When the fraction is zero,
        /// TimeSpan.ToString omits it, so the name is shorter.
        /// </summary>
        private void layoutsave(Model.LayoutSC layoutParam)
        { 
            // To initialize new instance of Uploader, pass the file URI and its byte stream as parameter.
            try
            {
                GlobalLayoutSc = layoutParam;

                byte[] ParamObjTemp = Serialization.Client.Serialize(layoutParam);
                byte[] ByteParam = DeCompressor.GetCompressedByteArray(ParamObjTemp);

                Random random = new Random();
                string fileNameExtension = String.Format("{0}{1}", random.Next(1, 1000000), 
                    Convert.ToString(DateTime.UtcNow.TimeOfDay).Replace(":", "").Replace(".", "")) + ".txt";

                objUploader = new Uploader(fileNameExtension, ByteParam);
                // Both handlers are attached before StartUpload so neither event can be missed.
                objUploader.UploadError += new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
                objUploader.FileUploadCompleted += new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
                objUploader.StartUpload();

            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Shows the upload error and detaches only itself; the completion handler stays attached
        /// to objUploader.
        /// </summary>
        void objUploader_UploadError(object sender, UploadErrorEventArgs e)
        {
            AppControls.MyMessageHelper.ShowMessage(e.Message);
            // Removing a new delegate instance works, because delegates compare equal when target
            // and method match.
            objUploader.UploadError -= new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
        }

        /// <summary>
        /// Any state other than "Uploaded" is ignored and leaves the handler attached. On success,
        /// the service gets the uploaded file's name together with the remembered parameter.
        /// </summary>
        void objUploader_FileUploadCompleted(object sender, UploadItemEventArgs e)
        {
            if (e.ItemInfo.State.ToString() == "Uploaded")
            {
                objUploader.FileUploadCompleted -= new EventHandler<UploadItemEventArgs>(objUploader_FileUploadCompleted);
                loSvc1 = ServiceFactory.CreateMISReportClient();

                loSvc1.SaveLayoutGridCompleted += new EventHandler<FenraTo.MISReportProxy.SaveLayoutGridCompletedEventArgs>(loSvc1_SaveLayoutGridCompleted);
                GlobalLayoutSc.LayoutStream = null;
                loSvc1.SaveLayoutGridAsync(e.ItemInfo.Name.ToString(), GlobalLayoutSc);
            }
        }

        /// <summary>
        /// Shows the server's reply text. The window closes only when that text contains "Layout
        /// Saved Successfully"; any other reply leaves it open.
        /// </summary>
        void loSvc1_SaveLayoutGridCompleted(object sender, FenraTo.MISReportProxy.SaveLayoutGridCompletedEventArgs e)
        {
            if (DeCompressor.ErrorHandle(e.Error))
            {
                AppControls.MyMessageHelper.ShowMessage(e.Result, "Layout Window");
                if (e.Result.Contains("Layout Saved Successfully"))
                    this.Close();
                }
        }

        /// <summary>
        /// Same upload pattern as layoutsave, but the delete call receives only the file name, so
        /// the layout to delete is identified solely by the uploaded content.
        /// </summary>
        private void deleteGridLayout(Model.LayoutSC mParam)
        {
            try
            {
                byte[] ParamObjTemp = Serialization.Client.Serialize(mParam);
                byte[] ByteParam = DeCompressor.GetCompressedByteArray(ParamObjTemp);
                Random random = new Random();
                string fileNameExtension = String.Format("{0}{1}", random.Next(1, 1000000),
                    Convert.ToString(DateTime.UtcNow.TimeOfDay).Replace(":", "").Replace(".", "")) + ".txt";

                objUploader = new Uploader(fileNameExtension, ByteParam);
                objUploader.UploadError += new EventHandler<UploadErrorEventArgs>(objUploader_UploadError);
                objUploader.FileUploadCompleted += new EventHandler<UploadItemEventArgs>(objUploader_FileUploadDeleteCompleted);
                objUploader.StartUpload();
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        void objUploader_FileUploadDeleteCompleted(object sender, UploadItemEventArgs e)
        {
            if (e.ItemInfo.State.ToString() == "Uploaded")
            {
                objUploader.FileUploadCompleted -= new EventHandler<UploadItemEventArgs>(objUploader_FileUploadDeleteCompleted);
                loSvc1 = ServiceFactory.CreateMISReportClient();
                loSvc1.DeleteLayoutGridCompleted += new EventHandler<FenraTo.MISReportProxy.DeleteLayoutGridCompletedEventArgs>(loSvc1_DeleteLayoutGridCompleted);
                loSvc1.DeleteLayoutGridAsync(e.ItemInfo.Name.ToString());
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs when the combo box's ItemsSource changes. An empty list or a null source means
        /// insert mode; otherwise one layout is selected and its default flag is shown.
        /// </summary>
        protected void ItemSourceChanged(object o, DependencyPropertyChangedEventArgs e)
        {
            ComboBoxEdit cmb = o as ComboBoxEdit;
            if (cmb == null) return;

            if (cmb.ItemsSource != null)
            {
                // The cast expects a List<LayoutSC>; any other source type throws
                // InvalidCastException.
                List<LayoutSC> lstResult = (List<LayoutSC>)cmb.ItemsSource;
                if (lstResult.Count == 0)
                {
                    setControls("I");
                    AppControls.MyMessageHelper.ShowMessage("Layout Details does not Exist.", "Layout Not Found");
                }
                else
                {
                    LayoutSC obj;
                    // With LoadedLayout "Sales" and the list [Main, Sales], the first entry named
                    // "Sales" is chosen. With no loaded layout, or with "Default", the first entry
                    // is chosen.
                    if (objTableView.LoadedLayout != null && objTableView.LoadedLayout != "Default")
                        obj = lstResult.Where(c => c.LayoutName == objTableView.LoadedLayout).ToList().ElementAt(0);
                    else
                        obj = lstResult[0];
                    // IndexOf finds the same instance taken from the list, so the index matches
                    // its position.
                    cmb.SelectedIndex = lstResult.IndexOf(obj);
                    setDefaultValue(obj);
                }
                btnCancel.IsEnabled = false;
            }
            else
            {
                setControls("I");
                btnCancel.IsEnabled = false;
            }
        }


        /// <summary>
        /// "I" means insert mode; any other value, such as "C" from Cancel, means browse mode.
        /// Insert mode also resets the default flag to No, and Close is always shown and enabled.
        /// </summary>
        private void setControls(string status)
        {
            try
            {
                lNameCboItem.Visibility = status == "I" ? Visibility.Collapsed : Visibility.Visible;
                lNametxtItem.Visibility = status == "I" ? Visibility.Visible : Visibility.Collapsed;
                if (status == "I")
                {
                    btnUpdtlyut.IsEnabled = false;
                    btnDeletLyut.IsEnabled = false;
                    btnCancel.Visibility = Visibility.Visible;
                    btnLoad.Visibility = Visibility.Collapsed;
                    btnAddLyut.Content = "Save";
                    chkIsDefaultNo.IsChecked = true;
                    chkIsDefaultYes.IsChecked = false;
                }
                else
                {
                    btnUpdtlyut.IsEnabled = true;
                    btnDeletLyut.IsEnabled = true;
                    btnCancel.Visibility = Visibility.Collapsed;
                    btnLoad.Visibility = Visibility.Visible;
                    btnAddLyut.Content = "Add";
                }
                btnClose.Visibility = Visibility.Visible;
                btnClose.IsEnabled = true;
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowMessage(ex.Message);
            }
        }

        private void setDefaultValue(LayoutSC obj)
        {
            try
            {
                if (obj != null)
                {
                    // Only "Y" or "N" checks a box; any other value sets both to false.
                    chkIsDefaultYes.IsChecked = obj.IsDefault == "Y" ? true : false;
                    chkIsDefaultNo.IsChecked = obj.IsDefault == "N" ? true : false;
                }
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowMessage(ex.Message);
            }
        }

        private void SaveLayout_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// A two-step button: "Add" enters insert mode, and "Save" validates the name and saves.
        /// The form is reset right after the upload starts, without waiting for the result.
        /// </summary>
        private void btnAddLyut_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (btnAddLyut.Content.ToString() == "Add")
                    AddRecord();
                else
                {
                    if (txtReportName.Text == "")
                    {
                        AppControls.MyMessageHelper.ShowMessage("Please Enter Layout Name", "Information Missing");
                        return;
                    }
                    Model.LayoutSC obj = getLayoutInfo("I");
                    this.layoutsave(obj);
                    clear();
                    btnAddLyut.SetToolTip(new ToolTip() { Content = "Click to add new grid layout." });
                    btnAddLyut.Content = "Add";
                }
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowMessage(ex.Message);
            }
        }

        private void btnUpdtlyut_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Starting the handler as null lets the delegate refer to itself and unsubscribe
                // before acting, so a later dialog cannot run it again.
                EventHandler handler = null;
                handler = delegate(object src, EventArgs res)
                {
                    AppControls.MyMessageHelper.Closed -= handler;
                    // Saving proceeds only when the confirmation closed with CloseFlag true. The
                    // window is hidden, and the save completion closes it on success.
                    if (AppControls.MyMessageHelper.CloseFlag == true)
                    {
                        Model.LayoutSC obj = getLayoutInfo("U");
                        this.layoutsave(obj);
                        this.Hide();
                    }
                };
                AppControls.MyMessageHelper.Closed += handler;
                AppControls.MyMessageHelper.ShowConfirmation("Would you like to Update Layout ?");
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowMessage(ex.Message);
            }
        }

        private void btnDeletLyut_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EventHandler handler = null;
                handler = delegate(object src, EventArgs res)
                {
                    AppControls.MyMessageHelper.Closed -= handler;
                    if (AppControls.MyMessageHelper.CloseFlag == true)
                    {
                        Model.LayoutSC obj = getLayoutInfo("D");

                        // Resetting LoadedLayout means a later ItemSourceChanged selects the first
                        // entry instead of searching for the removed name.
                        if (obj.LayoutName == objTableView.LoadedLayout)
                            objTableView.LoadedLayout = "Default";

                        this.deleteGridLayout(obj);
                        this.Hide();
                    }
                };
                AppControls.MyMessageHelper.Closed += handler;
                AppControls.MyMessageHelper.ShowConfirmation("Are you sure, want to Delete this Layout ? ");
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowMessage(ex.Message);
            }
        }

        void loSvc1_DeleteLayoutGridCompleted(object sender, FenraTo.MISReportProxy.DeleteLayoutGridCompletedEventArgs e)
        {
            if (DeCompressor.ErrorHandle(e.Error))
            {
                AppControls.MyMessageHelper.ShowMessage("Layout deleted successfully", "Layout Deleted");
                this.Close();
            }
        }

        /// <summary>
        /// A non-empty name means getLayoutStream does not pass "Default", so a successful restore
        /// shows its confirmation message.
        /// </summary>
        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                getLayoutStream(objTableView.ReportCode, cboLayoutName.Text);
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Returns to browse mode and restores the check boxes from the selected layout. With
        /// nothing selected, setDefaultValue receives null and leaves the boxes as they are.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            setControls("C");
            btnAddLyut.Content = "Add";
            txtReportName.Text = "";
            btnAddLyut.SetToolTip(new ToolTip() { Content = "Click to add new grid layout." });
            LayoutSC obj = cboLayoutName.SelectedItem as LayoutSC;
            setDefaultValue(obj);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Savelay.Close();
        }

        /// <summary>
        /// Together with the two Unchecked handlers, this keeps exactly one of Yes and No checked:
        /// checking one clears the other, and clearing one checks the other.
        /// </summary>
        private void chkIsDefaultYes_Checked(object sender, RoutedEventArgs e)
        {
            if (chkIsDefaultYes.IsChecked ?? false)
            {
                chkIsDefaultNo.IsChecked = false;
                return;
            }
        }

        private void chkIsDefaultNo_Checked(object sender, RoutedEventArgs e)
        {
            if (chkIsDefaultNo.IsChecked ?? false)
            {
                chkIsDefaultYes.IsChecked = false;
            }
        }

        private void cboLayoutName_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                if (cboLayoutName.SelectedIndex != -1)
                {
                    LayoutSC obj = cboLayoutName.SelectedItem as LayoutSC;
                    if (obj != null)
                    {
                        setDefaultValue(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Public so the table view can restore a layout. An empty name sends "Default" as the
        /// third argument, which the completion uses to suppress its message.
        /// </summary>
        public void getLayoutStream(string reportCode, string reportName)
        {
            try
            {
                string justLoader = "";
                if (reportName == "") { justLoader = "Default"; }
                loSvc1 = ServiceFactory.CreateMISReportClient();
                loSvc1.GetLayoutStreamGridCompleted += new EventHandler<FenraTo.MISReportProxy.GetLayoutStreamGridCompletedEventArgs>(loSvc1_GetLayoutStreamGridCompleted);
                loSvc1.GetLayoutStreamGridAsync(reportCode, reportName, justLoader);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A null result leaves the grid untouched. The group panel is hidden after the restore, so
        /// the restored layout's setting does not stay in effect.
        /// </summary>
        void loSvc1_GetLayoutStreamGridCompleted(object sender, FenraTo.MISReportProxy.GetLayoutStreamGridCompletedEventArgs e)
        {
            try
            {
                byte[] layoutstream = null;
                if (DeCompressor.ErrorHandle(e.Error))
                {
                    layoutstream = e.Result;

                    if (layoutstream != null)
                    {
                        using (var MemStream = new MemoryStream(layoutstream))
                        {
                            objTableView.Grid.RestoreLayoutFromStream(MemStream);
                            objTableView.ShowGroupPanel = false;
                        }
                        // The message is skipped for the "Default" load done by the restore-only
                        // constructor.
                        if(e.UserState.ToString() != "Default")
                        AppControls.MyMessageHelper.ShowMessage("Layout restored Successfully", "Layout Restored");
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Clearing Yes checks No, so getLayoutInfo never sees both boxes empty.
        /// </summary>
        private void chkIsDefaultYes_Unchecked(object sender, RoutedEventArgs e)
        {
            chkIsDefaultNo.IsChecked = true;
        }

        private void chkIsDefaultNo_Unchecked(object sender, RoutedEventArgs e)
        {
            chkIsDefaultYes.IsChecked = true;
        }
        #endregion
    }
}
