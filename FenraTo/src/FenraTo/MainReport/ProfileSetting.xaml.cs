/*
 * Loads two global values and an email address from the main report service when the control is
 * built, shows them in three text fields, and sends the edited values back when the action
 * control's OK function runs. The constructor fills the shortcut grid, wires the action control
 * and only then starts the asynchronous load. Each load or save creates a new service client, and
 * its completion handler hides the timer and fills the fields or reports success. Dispose detaches
 * handlers, aborts the current client and releases the controls and lists.
 */
using AppControls;
using FenraTo.LDErrorWriter;
using FenraTo.MainReportProxy;
using Model;
using System.Windows.Media.Animation;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using FenraTo.MainReports;
namespace FenraTo.MainReport
{
    public partial class ProfileSetting : BaseControl, IBaseControl, IComponentConnector
    {
        /// <summary>
        /// Replaced by a new client on every load and save, so it always refers to the most recent
        /// request's client, which is the one Dispose aborts.
        /// </summary>
        MainReportServiceClient objService = null;
        List<tbllds> _lstshc = new List<tbllds>();

        /// <summary>
        /// Filled by DeCompressor.Execute in the load handler; only its first element is read.
        /// </summary>
        List<ProfileSettingSC> profileSettingSC = null;

        /// <summary>
        /// These two fields and strID hold the last loaded or submitted values and feed the text
        /// fields after a load.
        /// </summary>
        private string gdOnly = string.Empty;
        private string gdMarket = string.Empty;
        private bool flag = false;

        private string strOnlyOsAndGd = string.Empty;
        private string strProfileOsAndGd = string.Empty;
        private string strCodeOsAndGd = string.Empty;
        private string strMsgOsAndGd = string.Empty;
        private string strID = string.Empty;

        /// <summary>
        /// Recomputed on every key event from the current modifier state.
        /// </summary>
        private bool ctrlDown = false;
        #region constructor
        public ProfileSetting()
        {
            this.InitializeComponent();
            FillGrid();
            _CurrActionControl = actionControl;
            // Scales the designed size threefold, so a 300 by 200 layout becomes 900 by 600.
            this.Width *= 3;
            this.Height = this.Height * 3;
            fillComboSelection();
            SetActionControlProps();
            // Runs last so the shortcut grid and action control are ready before the service call
            // starts.
            DetailsBind();

        }
        #endregion

        #region Methods

        private void fillComboSelection()
        {
            selcttxtGlOSOnly.SelectedIndex = 0;
        }

        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    ctrlDown = true;
                else
                    ctrlDown = false;

                // K without Control hides both the shortcut info and the shortcuts; with Control
                // held this handler does nothing.
                if (!ctrlDown)
                {
                    switch (e.Key)
                    {
                        case Key.K:
                            this.ShowShortcutKeyInfo = this.ShowShortCuts = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the method name, not shown to the user.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void ShowKeyInfo()
        {
            this.ShowShortcutKeyInfo = true;
        }

        private void SetActionControlProps()
        {
            // Routes the action control's OK and Info actions to this control's save and
            // shortcut-info methods.
            actionControl.OkFunc = new Func<bool>(OkFunc);
            actionControl.InfoFunc = new Func<bool>(InfoFunc);
        }

        #endregion

        #region WCF methods

        private void FillGrid()
        {
            // Adds the single CTRL + Enter row that the shortcut info grid displays.
            _lstshc.Add(new tbllds { STr1 = "05735", STr2 = "CTRL + ↵", STr3 = "05735" });
            ShortcutKeyInfo.FillGrid(_lstshc, false);
        }

        private void DetailsBind()
        {
            // Shows the busy timer until the completion handler turns it off.
            this.ShowTimer = true;
            objService = ServiceFactory.CreateMainReportClient();
            objService.getProfileSettingDetailsAsync();
            objService.getProfileSettingDetailsCompleted += objService_getProfileSettingDetailsCompleted;
        }

        private void btnOk_Click()
        {
            // The current text is copied into the same fields that the load handler fills, so
            // these fields now hold the submitted values.
            gdOnly = txtGlOSOnly.Text;
            gdMarket = txtGlOnMarket.Text;
            strID = txtEmailAdd.Text;
            this.ShowTimer = true;
            objService = ServiceFactory.CreateMainReportClient();
            // The handler is attached to this new client only; Dispose removes it from whichever
            // client is current.
            objService.UpdateProfileSettingDetailsCompleted += objService_UpdateProfileSettingDetailsCompleted;
            objService.UpdateProfileSettingDetailsAsync(gdOnly, gdMarket, strID);
        }

        void objService_getProfileSettingDetailsCompleted(object sender, getProfileSettingDetailsCompletedEventArgs e)
        {
            // Detaches first, so the handler runs once for this client.
            objService.getProfileSettingDetailsCompleted -= objService_getProfileSettingDetailsCompleted;
            // Because of &&, Execute runs only when ErrorHandle reports no error; the body then
            // needs at least one row in profileSettingSC.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out profileSettingSC, true))
            {
                gdOnly = (profileSettingSC[0].CGLOBALOSONLY).ToString();
                gdMarket = (profileSettingSC[0].CGLOBALONMARKET).ToString();
                // A null email becomes an empty string, while the other two values are converted
                // with ToString directly.
                strID = (profileSettingSC[0].CEMAILADDRESS ?? string.Empty).ToString();
            }
            // Runs whether or not the load succeeded; after a failure the fields show the previous
            // values, which are empty on the first load.
            txtGlOSOnly.Text = gdOnly;
            txtGlOnMarket.Text = gdMarket;
            txtEmailAdd.Text = strID;
            this.ShowTimer = false;
        }
        void objService_UpdateProfileSettingDetailsCompleted(object sender, UpdateProfileSettingDetailsCompletedEventArgs e)
        {
            // Hidden before the error check, so the timer also clears when the save fails.
            this.ShowTimer = false;
            // The success message appears only when ErrorHandle returns true.
            if (DeCompressor.ErrorHandle(e.Error, ""))
                ShowSavedSuccessfully("Profile Setting");
        }
        #endregion

        #region IBaseControl Members

        public string GetTitle()
        {
            return "Profile Setting (Alt+4)";
        }

        public Control DefaultFocusableControl
        {
            get { return txtGlOSOnly; }
        }

        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        #endregion

        #region IBaseControl Memebrs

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
        #endregion

        #region IDisposable Members

        public void Dispose()
        {

            // objService is null after an earlier Dispose, so the client cleanup is skipped then.
            if (objService != null)
            {
                objService.getProfileSettingDetailsCompleted -= objService_getProfileSettingDetailsCompleted;
                objService.UpdateProfileSettingDetailsCompleted -= objService_UpdateProfileSettingDetailsCompleted;
                // Abort closes the client without waiting for any pending call.
                objService.Abort();
                objService = null;
            }
            this.KeyUp -= Form_Keydown;
            // ItemsSource is cleared before the fields themselves are set to null.
            txtGlOSOnly.ItemsSource = txtGlOnMarket.ItemsSource = selcttxtGlOSOnly.ItemsSource = null;
            selcttxtGlOSOnly = txtGlOnMarket = txtGlOSOnly = null;
            txtEmailAdd = null;
            actionControl = null;
            strOnlyOsAndGd = strProfileOsAndGd = strCodeOsAndGd = strMsgOsAndGd = strID = gdMarket = gdOnly = null;
            _lstshc.Clear();
            _lstshc = null;
            if (profileSettingSC != null)
            {
                profileSettingSC.Clear();
                profileSettingSC = null;
            }
            gridLayoutGroup = editOnlyGroup = selectOnlyGroup = null;
            pnlLayout.Children.Clear();
            pnlLayout = null;
            LayoutRoot.Children.Clear();
            LayoutRoot.DataContext = null;
            LayoutRoot = null;
            this.DataContext = null;
            this.Content = null;
        }
        #endregion

        private bool OkFunc()
        {
            // Returns true right after starting the save; the outcome arrives later in the update
            // handler.
            btnOk_Click();
            return true;
        }

        private bool InfoFunc()
        {
            ShowKeyInfo();
            return true;
        }
    }
}
