/*
 * Loads the profile settings from the main report service when the control is built, shows them in
 * two combo boxes and a text box, and sends the edited values back when Ok is pressed. Both calls
 * go through the asynchronous client held in objService, which is created anew for each call.
 * ShowTimer is raised before a call and lowered in that call's completion handler. The fields
 * tcGlobalOsOnly, tcGlobalOnMarket and tcemail carry the values between the service and the
 * controls in both directions. Dispose detaches the handlers, aborts the client and releases the
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Bars;
using DevExpress.Data;
using DevExpress.Utils;
using AppControls;
using FenraTo.MainReportProxy;
using FenraTo.LDErrorWriter;
using FenraTo.LDCompressor;
using Model;

namespace FenraTo.MainReport
{
    /// <summary>
    /// Interaction logic for ProfileSetting.xaml
    /// </summary>
    public partial class ProfileSetting : BaseControl, IBaseControl
    {
        /// <summary>
        /// FillControls and OkClick each replace this with a new client, so after Ok it holds the
        /// update client, and Dispose aborts whichever client it holds at that time.
        /// </summary>
        MainReportServiceClient objService = null;
        /// <summary>
        /// Rows for the shortcut help grid, added once by ShortCutBind.
        /// </summary>
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        List<ProfileSettingSC> FillProSetting = null;
        string p_Error = string.Empty, lcXmlFileName = string.Empty;
        bool lRefreshedClicked = false;
        string lc_Option = string.Empty, CsvFileName = string.Empty;
        string tcGlobalOsOnly = string.Empty, tcGlobalOnMarket = string.Empty, tcemail = string.Empty;
        /// <summary>
        /// Set again from the current modifier state on every key event, so it reflects only the
        /// latest key.
        /// </summary>
        bool Control = false;

        /// <summary>
        /// navCrud becomes the current action control and gets its Ok and Info delegates before
        /// FillControls starts the asynchronous load.
        /// </summary>
        public ProfileSetting()
        {
            InitializeComponent();

            this.ShortCutBind();

            _CurrActionControl = navCrud;
            // Scales the control to three times the size set by InitializeComponent, so a width of
            // 200 becomes 600.
            this.Width = (this.Width) * 3;
            this.Height = (this.Height) * 3;

            this.CertificateCheck();

            this.ButtonFuncCall();
            this.FillControls();

        }

        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Ok", STr2 = "Ctrl + O", STr3 = "Ok" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, false);
        }

        private void CertificateCheck()
        {
            // Preselects the first entry of the certificate combo.
            ccboCertificate.SelectedIndex = 0;
        }

        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                // True whenever Ctrl is held, whether or not other modifiers are held too.
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                    Control = true;
                else
                    Control = false;

                if (!Control)
                {
                    // Without Ctrl, K hides the shortcut help; other keys and any key pressed with
                    // Ctrl are ignored.
                    switch (e.Key)
                    {
                        case Key.K:
                            this.ShowShortcutKeyInfo = ShowShortCuts = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Key handling errors go to the error log with this method's name and are not
                // shown to the user.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void InfoClick()
        {
            this.ShowShortcutKeyInfo = true;
        }

        private void FillControls()
        {
            ShowTimer = true;
            objService = ServiceFactory.CreateMainReportClient();
            objService.getProfileSettingDetailsAsync();
            objService.getProfileSettingDetailsCompleted += new EventHandler<getProfileSettingDetailsCompletedEventArgs>(objService_getProfileSettingDetailsCompleted);
        }

        private void ButtonFuncCall()
        {
            // navCrud calls these delegates for its Ok and Info actions, and both always return
            // true.
            navCrud.OkFunc = () =>
            {
                this.OkClick();
                return true;
            };

            navCrud.InfoFunc = () =>
            {
                this.InfoClick();
                return true;
            };
        }

        private void OkClick()
        {
            // The values sent are the controls' current text, that is, whatever is displayed when
            // Ok is pressed.
            tcGlobalOsOnly = ccboOutstandingPos.Text;
            tcGlobalOnMarket = ccboGlobalOutstandingPos.Text;
            tcemail = cReplFrom.Text;
            

            ShowTimer = true;
            objService = ServiceFactory.CreateMainReportClient();
            // The handler is attached before the call starts.
            objService.UpdateProfileSettingDetailsCompleted += new EventHandler<UpdateProfileSettingDetailsCompletedEventArgs>(objService_UpdateProfileSettingDetailsCompleted);
            objService.UpdateProfileSettingDetailsAsync(tcGlobalOsOnly, tcGlobalOnMarket, tcemail);
        }

        void objService_getProfileSettingDetailsCompleted(object sender, getProfileSettingDetailsCompletedEventArgs e)
        {
            objService.getProfileSettingDetailsCompleted -= new EventHandler<getProfileSettingDetailsCompletedEventArgs>(objService_getProfileSettingDetailsCompleted);
            // ErrorHandle decides from e.Error whether to go on; Execute then decompresses
            // e.Result into FillProSetting.
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                if (DeCompressor.Execute<List<ProfileSettingSC>>(e.Result, out FillProSetting, true))
                {
                    // Only the first row of the returned list is read.
                    tcGlobalOsOnly = FillProSetting[0].CGLOBALOSONLY.ToString();
                    tcGlobalOnMarket = FillProSetting[0].CGLOBALONMARKET.ToString();
                    // A null CEMAILADDRESS from the service is shown as an empty address.
                    tcemail = FillProSetting[0].CEMAILADDRESS == null ? string.Empty : FillProSetting[0].CEMAILADDRESS.ToString();                
                }
            }
            // Runs even when the call or decompression failed, in which case the controls get
            // whatever the fields already held, which is empty on the first load.
            ccboOutstandingPos.Text = tcGlobalOsOnly;
            ccboGlobalOutstandingPos.Text = tcGlobalOnMarket;
            cReplFrom.Text = tcemail;
                       
            ShowTimer = false;
        }

        void objService_UpdateProfileSettingDetailsCompleted(object sender, UpdateProfileSettingDetailsCompletedEventArgs e)
        {
            // The busy indicator is lowered before the error check, so it clears whether or not
            // the update succeeded.
            ShowTimer = false;
            // The success message is shown only when ErrorHandle accepts e.Error.
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                ShowSavedSuccessfully("Profile Details Updated Successfully");
            }
        }

        public string GetTitle()
        {
            return "Profile Setting";
        }

        /// <summary>
        /// The outstanding-position combo is the control this screen offers for default focus.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return ccboOutstandingPos; }
        }

        /// <summary>
        /// This screen offers no back stage, CRUD control or Excel parameters, so these members
        /// return null and IntializeCRUD does nothing.
        /// </summary>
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

        public void Dispose()
        {
            // Both completion handlers are removed before Abort, so a call finishing late cannot
            // reach controls that are set to null below.
            if (objService != null)
            {
                objService.getProfileSettingDetailsCompleted -= new EventHandler<getProfileSettingDetailsCompletedEventArgs>(objService_getProfileSettingDetailsCompleted);
                objService.UpdateProfileSettingDetailsCompleted -= new EventHandler<UpdateProfileSettingDetailsCompletedEventArgs>(objService_UpdateProfileSettingDetailsCompleted);
                objService.Abort();
                objService = null;
            }

            this.KeyUp -= new KeyEventHandler(Form_Keydown);
            // Item sources are cleared before the control references are dropped.
            ccboOutstandingPos.ItemsSource = ccboGlobalOutstandingPos.ItemsSource = ccboCertificate.ItemsSource = null;
            ccboOutstandingPos = ccboCertificate = ccboGlobalOutstandingPos = null;
            cReplFrom = null;
            navCrud = null;
            tcGlobalOsOnly = tcGlobalOnMarket = tcemail = p_Error = lcXmlFileName = lc_Option = CsvFileName = null;
            lstShortcutInfo.Clear();
            lstShortcutInfo = null;
            if (FillProSetting != null)
            {
                FillProSetting.Clear();
                FillProSetting = null;
            }
            lblPrintOnlyOutstandingPos = lblGlobalOutstandingPos = lblCertificate = null;

            // The layout panels are emptied and detached last, after the named children have been
            // released.
            lyoutTop.Children.Clear();
            lyoutTop = null;
            LayoutRoot1.Children.Clear();
            LayoutRoot1.DataContext = null;
            LayoutRoot1 = null;
            this.DataContext = null;
            this.Content = null;
        }
    }
}
