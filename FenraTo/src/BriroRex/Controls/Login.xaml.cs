/*
 * Code-behind for a login control that runs a chain of asynchronous authentication-service calls
 * and publishes what it gets into the shared User._Current and FenraTo.CurrentCompany state. On
 * load it requests firm details, which fill either a financial-year combo box (normal login) or a
 * financial-year grid (the App._IsLoadMenuWithoutLogin mode). Choosing a year requests the firm
 * list, which can hand off to an application updater or else show the firm grid. Choosing a firm
 * requests the menu; that step first uploads any local error-log file for the user, then fills
 * settings and navigates to the menu. Each request builds a new client in the shared _Proxy field,
 * and each completion handler detaches itself from that field, so a new request should not start
 * before the previous one completes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using Model;
using Model.Authentication;
using FenraTo.AuthenticationProxy;

namespace BriroRex.Controls
{
    public partial class Login : UserControl
    {
        /// <summary>
        /// Width of the main window when the control was built; it is set only if
        /// Application.Current.MainWindow already exists and otherwise stays 0.
        /// </summary>
        public double _ActualWidth;

        /// <summary>
        /// Becomes true only at the end of getMenuDet; getFirm and Logout set it back to false.
        /// </summary>
        public bool IsLoggedIn { get; set; }

        /// <summary>
        /// Layout manager over layoutDetails, used to switch between the named workspaces when
        /// logging in and out.
        /// </summary>
        public IWorkspaceManager Manager = null;
        private Container _Container = null;
        /// <summary>
        /// Shared client slot that getFirm, getFirmList, getMenu and SendMail each overwrite;
        /// completion handlers unsubscribe through this field rather than through the sender.
        /// </summary>
        private AuthenticationServiceClient _Proxy = null;
        /// <summary>
        /// Caption shown in the menu container, built in getMenu as "FirmName - FinancialYear"
        /// before the menu request starts.
        /// </summary>
        private string _SelectedCompanyName = string.Empty;
        /// <summary>
        /// Error-log path set by SendErrorMail and read again by DeleteErrorLogFile after the
        /// upload succeeds, so both refer to the same file.
        /// </summary>
        private string lcPath = string.Empty;
        /// <summary>
        /// Files already uploaded in this session, keyed by name; UploadFileChunk skips a name that
        /// is already present.
        /// </summary>
        private ObservableCollection<Login.UploadFile> _files = new ObservableCollection<Login.UploadFile>();

        public Login()
        {
            InitializeComponent();
            // Runs after InitializeComponent and before the workspace manager is created,
            // capturing the window width as soon as the control is built.
            CheckResolution();
            Manager = WorkspaceManager.GetWorkspaceManager(layoutDetails);
            Manager.TransitionEffect = TransitionEffect.LineReveal;
            // Loading is deferred to the Loaded event because Login_Loaded reads the MenuViewModel
            // from DataContext, which has to be assigned by then.
            this.Loaded += new RoutedEventHandler(Login_Loaded);
            // Only when a debugger is attached are the user name and password fields prefilled.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                txtUserName.Text = "DEMOUSER";
                txtPassword.Password = "YOUR_PASSWORD";
            }
        }

        public void getFirm()
        {
            // Shows the loading indicator; _Proxy_GetFirmDetailsCompleted clears it whatever the
            // outcome.
            _Container.ShowLoading("Firm...");
            _Proxy = FenraTo.ServiceFactory.CreateAuthenticationClient();
            _Proxy.GetFirmDetailsCompleted += new EventHandler<GetFirmDetailsCompletedEventArgs>(_Proxy_GetFirmDetailsCompleted);
            _Proxy.GetFirmDetailsAsync();
            // Set before the reply arrives, so the control counts as logged out while firm details
            // are loading.
            IsLoggedIn = false;
        }

        public void getFirmList()
        {
            _Container.IsLoading = true;
            _Proxy = FenraTo.ServiceFactory.CreateAuthenticationClient();
            _Proxy.getFirmListCompleted += new EventHandler<getFirmListCompletedEventArgs>(_Proxy_getFirmListCompleted);
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            // Passes the mode flag together with this assembly's name and version so the reply can
            // report a newer version (vNewVersionNo, vVersionZipName, vNoOfFilesInZip) that
            // _Proxy_getFirmListCompleted acts on.
            _Proxy.getFirmListAsync(App._IsLoadMenuWithoutLogin, assemblyName.Name, assemblyName.Version.ToString());
        }

        private void ClearFields()
        {
            cboFinancialYear.SelectedIndex = 0;
            // The chained assignment blanks all four values in one statement: the user's financial
            // year and data string, and both text boxes.
            User._Current.FinancialYear = User._Current.DataString = txtUserName.Text = txtPassword.Text = string.Empty;
        }

        private void getMenu()
        {
            // Reads CurrentItem without a type check, so a firm row must be current; with firm
            // "North" and year "Y1" the caption becomes "North - Y1".
            _SelectedCompanyName = string.Format("{0} - {1}", (gridFirmList.CurrentItem as FirmListEntity).FirmName, User._Current.FinancialYear);
            _Container.ShowLoading("Menu...");
            _Proxy = FenraTo.ServiceFactory.CreateAuthenticationClient();
            _Proxy.getMenuListWithVersionNoCompleted += new EventHandler<getMenuListWithVersionNoCompletedEventArgs>(_Proxy_getMenuListWithVersionNoCompleted);
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            _Proxy.getMenuListWithVersionNoAsync(assemblyName.Name, assemblyName.Version.ToString());
            // These lines run right after the request is sent, not when it completes, so they use
            // the CompanyName and FinancialYear already stored by AssignFirm and LoginValidation;
            // AssignFirm must therefore run before getMenu.
            _Container.SetStaticData();
            AppControls.MySettings.CurrCompany = User._Current.CompanyName;
            AppControls.MySettings.CurrFinancialYear = User._Current.FinancialYear;
        }

        private void LoginValidation()
        {
            // DoValidate raises the Validate handlers below; if either field is blank or
            // whitespace, nothing is stored and no request is made.
            if (!txtUserName.DoValidate() || !txtPassword.DoValidate())
                return;

            // With no year list loaded the click does nothing; otherwise the selected FirmEntity
            // supplies the year and the service name stored as DataString.
            if (cboFinancialYear.ItemsSource != null)
            {
                FirmEntity selectedYear = cboFinancialYear.SelectedItem as FirmEntity;
                User._Current.FinancialYear = selectedYear.FinancialYear;
                User._Current.DataString = selectedYear.ServiceName;
                User._Current.UserName = txtUserName.Text;
                User._Current.Password = txtPassword.Text;
                User._Current.FromEmailAddress = txtUserName.Text;
                User._Current.LocalMacIp = FenraTo.CurrentUser.LocalMachIp;
                getFirmList();
            }
        }

        public static void Initialize()
        {
        }

        public void Logout()
        {
            // Returns the layout to the "Dalvezo" workspace, the counterpart of the "LD-Dalvezo"
            // workspace applied after login.
            Manager.ApplyWorkspace("Dalvezo");
            gridFirmList.ItemsSource = null;
            // In the menu-without-login mode the entered fields are kept and the year grid is
            // shown again; in the normal mode the fields are cleared and the login panel returns.
            if (App._IsLoadMenuWithoutLogin)
            {
                grpFinancialYear.Visibility = Visibility.Visible;
            }
            else
            {
                ClearFields();
                LoginPanel.Visibility = Visibility.Visible;
            }
            FirmPanel.Visibility = Visibility.Collapsed;
            IsLoggedIn = false;
        }

        private void AssignFirm()
        {
            // Copies the current firm row into User._Current; getMenu and the later menu setup
            // read FirmNumber and CompanyName from there.
            FirmListEntity firm = gridFirmList.CurrentItem as FirmListEntity;
            User._Current.FirmNumber = firm.FirmNumber;
            User._Current.CompanyName = firm.FirmName;
            User._Current.BranchID = firm.BranchCode;
            User._Current.isCommodityFirm = firm.isCommodityFirm;
        }

        public void AssignCompanyData(CompanyDetails o)
        {
            User._Current.CompanyAddress1 = FenraTo.CurrentCompany.address1 = o.address1;
            User._Current.CompanyAddress2 = FenraTo.CurrentCompany.address2 = string.Format("{0} {1}", o.address2, o.address3);
            User._Current.CompliancePhone = FenraTo.CurrentCompany.CCOMPLIANCECONTACT = o.complianceContact;
            User._Current.ComplianceEmail = FenraTo.CurrentCompany.CCOMPLIANCEEMAILID = o.complianceEmailID;
            User._Current.ComplianceOfficer = FenraTo.CurrentCompany.CCOMPLIANCEOFFICER = o.complianceOfficer;
            FenraTo.CurrentCompany.emailID = o.emailID;
            FenraTo.CurrentCompany.telephone = o.telephoneNo;
        }

        public void AssignSetupParameters(SetupParameters o)
        {
            // A null block returns early, leaving whatever dates CurrentCompany already held.
            if (o == null)
                return;

            FenraTo.CurrentCompany.Startdate = o.startDate;
            FenraTo.CurrentCompany.Enddate = o.endDate;
            FenraTo.CurrentCompany.FinStartdate = o.finStartDate;
            FenraTo.CurrentCompany.FinEnddate = o.finEndDate;
            FenraTo.CurrentCompany.GlobalStartdate = o.globalStartDate;
            FenraTo.CurrentCompany.GlobalEnddate = o.globalEndDate;
            FenraTo.CurrentCompany.CRUNDATE = o.runDate;
            FenraTo.CurrentCompany.CRUNTIME = o.runTime;
        }

        private void IsSingleSignOnValidation()
        {
            // Mirrors LoginValidation for the grid-based year choice, but runs no field
            // validation, does not set LocalMacIp, and uses the grid's CurrentItem instead of a
            // combo selection.
            if (gridFinancialYear.ItemsSource != null)
            {
                FirmEntity selectedYear = gridFinancialYear.CurrentItem as FirmEntity;
                User._Current.FinancialYear = selectedYear.FinancialYear;
                User._Current.DataString = selectedYear.ServiceName;
                User._Current.UserName = txtUserName.Text;
                User._Current.Password = txtPassword.Text;
                User._Current.FromEmailAddress = txtUserName.Text;
                getFirmList();
            }
        }

        private void CheckResolution()
        {
            if (Application.Current.MainWindow != null)
                _ActualWidth = Convert.ToDouble(Application.Current.MainWindow.ActualWidth);
        }

        private void SendErrorMail()
        {
            FenraTo.Wrapper wrapper = new FenraTo.Wrapper();
            string content = string.Empty;
            MemoryStream zipStream = new MemoryStream();
            string folder = "Error";
            // The log is looked up per user under the relative folder "Error", for example
            // Error\BriroRexErrorFileDEMOUSER.txt when the user name field holds DEMOUSER.
            string fileName = string.Format("BriroRexErrorFile{0}.txt", txtUserName.Text);
            lcPath = Path.Combine(folder, fileName);

            // Does nothing when no log exists, so the menu load continues without sending mail.
            if (File.Exists(lcPath))
            {
                using (StreamReader reader = new StreamReader(File.OpenRead(lcPath)))
                {
                    // The text is read, encoded to UTF-8 bytes and read back, and the resulting
                    // text goes through the wrapper; the stream the wrapper returns is what gets
                    // uploaded.
                    content = reader.ReadToEnd();
                    byte[] bytes = Encoding.UTF8.GetBytes(content);
                    MemoryStream contentStream = new MemoryStream(bytes);
                    StreamReader contentReader = new StreamReader(contentStream);
                    content = contentReader.ReadToEnd();
                    dynamic source = new MemoryStream(Encoding.UTF8.GetBytes(content));
                    zipStream = wrapper.CreateToMemoryStream("DalvezoBranchSendEmail", source);
                    UploadFileChunk(zipStream, fileName);
                    contentStream.Close();
                    contentReader.Close();
                }
            }
        }

        public void UploadFileChunk(Stream vFileStream, string vFileName)
        {
            // A file is added to _files only when no entry with that name exists, so at most one
            // entry per name can exist and SingleOrDefault finds that one or none.
            Login.UploadFile file = _files.SingleOrDefault(m => m.Name == vFileName);
            if (file == null)
            {
                file = new Login.UploadFile();
                file.Name = vFileName;
                Stream stream = vFileStream;
                // Size is stored in thousands of bytes; a 45,000-byte stream gives 45.
                file.Size = stream.Length / 1000L;
                int chunkSize;
                file.Contents = new List<byte[]>();
                // Splits the stream into pieces of at most 20,000,000 bytes; a 45,000,000-byte
                // stream yields 20,000,000, 20,000,000 and 5,000,000.
                while (stream.Position > -1L && stream.Position < stream.Length)
                {
                    if (stream.Length - stream.Position >= 20000000L)
                        chunkSize = 20000000;
                    else
                        chunkSize = (int)(stream.Length - stream.Position);

                    byte[] buffer = new byte[chunkSize];
                    stream.Read(buffer, 0, chunkSize);
                    file.Contents.Add(buffer);
                }
                // Closes the stream it was given, so the caller must not use the stream after this
                // call.
                stream.Close();
                _files.Add(file);
                SendMail(file, false);
            }
        }

        private void SendMail(Login.UploadFile file, bool flag)
        {
            _Proxy = FenraTo.ServiceFactory.CreateAuthenticationClient();
            // Sends the name and the first element of Contents; for any stream under 20,000,000
            // bytes that element holds the whole content.
            _Proxy.SendErrorMailAsync(file.Name, file.Contents[0]);
            _Proxy.SendErrorMailCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(_Proxy_SendErrorMailCompleted);
        }

        /// <summary>
        /// Deletes the log at lcPath; any failure is shown as a message rather than thrown, so a
        /// successful mail completion never fails here.
        /// </summary>
        private void DeleteErrorLogFile()
        {
            try
            {
                if (File.Exists(lcPath))
                {
                    File.Delete(lcPath);
                }
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowError(ex.Message);
            }
        }

        public void Login_Loaded(object sender, RoutedEventArgs e)
        {
            // Requires DataContext to be a MenuViewModel; its _Container supplies the loading
            // indicator and the version label used by the handlers below.
            _Container = (this.DataContext as MenuViewModel)._Container;
            // Only the normal login mode requests firm details on load; in the other mode the year
            // grid is shown and the request is left to another caller of getFirm.
            if (!App._IsLoadMenuWithoutLogin)
            {
                LoginPanel.Visibility = Visibility.Visible;
                grpFinancialYear.Visibility = Visibility.Collapsed;
                getFirm();
            }
            else
            {
                LoginPanel.Visibility = Visibility.Collapsed;
                grpFinancialYear.Visibility = Visibility.Visible;
            }
        }

        private void butLogin_Click(object sender, RoutedEventArgs e)
        {
            LoginValidation();
        }

        private void dgvFirmList_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            AssignFirm();
            getMenu();
        }

        private void butLogout_Click(object sender, RoutedEventArgs e)
        {
            Logout();
        }

        private void txtUserName_Validate(object sender, ValidationEventArgs e)
        {
            // Convert.ToString turns a null value into an empty string, so null, empty and
            // whitespace-only input are all rejected with the same message.
            if (string.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
            {
                e.IsValid = false;
                e.ErrorContent = "Username is Required";
            }
            else
            {
                e.IsValid = true;
                e.ErrorContent = null;
            }
        }

        private void txtPassword_Validate(object sender, ValidationEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
            {
                e.IsValid = false;
                e.ErrorContent = "Password is Required";
            }
            else
            {
                e.IsValid = true;
                e.ErrorContent = null;
            }
        }

        private void dgvFirmList_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens the menu only when the current row is a FirmListEntity, whereas a double
            // click proceeds without that check.
            if (e.Key == Key.Return && gridFirmList.CurrentItem is FirmListEntity)
            {
                AssignFirm();
                getMenu();
            }
        }

        private void cboFinancialYear_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                LoginValidation();
        }

        private void dgvFinancialYear_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                IsSingleSignOnValidation();
        }

        private void dgvFinancialYear_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            IsSingleSignOnValidation();
        }

        private void _Proxy_GetFirmDetailsCompleted(object sender, GetFirmDetailsCompletedEventArgs e)
        {
            // Unsubscribes first so a later getFirm, which adds a fresh handler, does not receive
            // this reply twice.
            _Proxy.GetFirmDetailsCompleted -= new EventHandler<GetFirmDetailsCompletedEventArgs>(_Proxy_GetFirmDetailsCompleted);
            if (e.Error == null)
            {
                // An empty DLL version is stored and displayed as "Version Not Found"; otherwise
                // the label shows the service version and the local VersionNO separated by a
                // slash.
                MySettings.DLLVersionNo = string.IsNullOrEmpty(e.DllVersion) ? "Version Not Found" : e.DllVersion;
                _Container.lblLoginVersion.Text = string.IsNullOrEmpty(e.DllVersion) ? "Version Not Found" : string.Format("Version NO: {0}/{1}", e.DllVersion, MySettings.VersionNO);
                if (App._IsLoadMenuWithoutLogin)
                {
                    // The same serialized FirmEntity list feeds either the year grid or the combo
                    // box, depending on the mode.
                    gridFinancialYear.ItemsSource = (List<FirmEntity>)Serialization.Client.Deserialize(e.Result);
                    // Focus is queued on the dispatcher so it runs after the new items are bound
                    // and the grid has rows.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        gridFirmList.Focus();
                        dgvFirmList.FocusedRowHandle = 0;
                    }));
                }
                else
                {
                    cboFinancialYear.ItemsSource = (List<FirmEntity>)Serialization.Client.Deserialize(e.Result);
                    // Selects the first year so LoginValidation always has an item to read once
                    // the list is loaded.
                    cboFinancialYear.SelectedIndex = 0;
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        txtUserName.Focus();
                    }));
                }
            }
            else
            {
                AppControls.MyMessageHelper.ShowError(e.Error.Message, e.Error.StackTrace, txtUserName);
            }
            // Cleared on both success and error so the loading indicator never stays on.
            _Container.IsLoading = false;
        }

        public void getClientlistCompleted(List<ListContainer> mContainer)
        {
            // Expects index 0 to hold the serialized firm list and index 1 the serialized user.
            gridFirmList.ItemsSource = (List<FirmListEntity>)Serialization.Client.Deserialize(mContainer[0].ListItem);
            modUser user = (modUser)Serialization.Client.Deserialize(mContainer[1].ListItem);
            // A null user, or one with no UserName, leaves the values stored by LoginValidation
            // untouched.
            if (user != null && user.UserName != null)
            {
                User._Current.UserName = user.UserName;
                User._Current.Password = user.Password;
                User._Current.BranchID = user.BranchID;
                User._Current.FromEmailAddress = txtUserName.Text;
                User._Current.DataString = user.DataString;
                User._Current.tlOleclass = user.tlOleclass;
                // In the menu-without-login mode the year picked from the grid is kept rather than
                // replaced by the server's value.
                if (!App._IsLoadMenuWithoutLogin)
                    User._Current.FinancialYear = user.FinancialYear;
            }
            // Copied after the optional overwrite, so these hold the server's user when one came
            // back and the typed values otherwise.
            FenraTo.CurrentUser.RakshakUserid = User._Current.UserName;
            FenraTo.CurrentUser.RakshakUserPassword = User._Current.Password;
            // Switches to the firm-selection layout, hides whichever year panel was in use and
            // shows the firm grid with its first row focused.
            Manager.ApplyWorkspace("LD-Dalvezo");
            if (App._IsLoadMenuWithoutLogin)
                grpFinancialYear.Visibility = Visibility.Collapsed;
            else
                LoginPanel.Visibility = Visibility.Collapsed;
            FirmPanel.Visibility = Visibility.Visible;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                gridFirmList.Focus();
                dgvFirmList.FocusedRowHandle = 0;
            }));
        }

        private void _Proxy_getFirmListCompleted(object sender, getFirmListCompletedEventArgs e)
        {
            List<ListContainer> containers = null;
            _Proxy.getFirmListCompleted -= new EventHandler<getFirmListCompletedEventArgs>(_Proxy_getFirmListCompleted);
            // Execute returns false when the result cannot be unpacked into List<ListContainer>,
            // and that case takes the same error path as a service fault.
            if (e.Error == null && FenraTo.DeCompressor.Execute<List<ListContainer>>(e.Result, out containers, true))
            {
                string newVersionNo = e.vNewVersionNo;
                string versionZipName = e.vVersionZipName;
                int noOfFilesInZip = e.vNoOfFilesInZip;
                string updaterTitle = "LD - Dalvezo Version Updater Engine";
                // An update is considered only when both a zip name and a positive file count
                // arrive; the firm list is shown only if UpdateApplication returns false or no
                // update is offered.
                if (!string.IsNullOrWhiteSpace(versionZipName) && noOfFilesInZip > 0)
                {
                    if (!AppControls.AppAutoUpdate.UpdateApplication(((App)Application.Current).Host, Assembly.GetExecutingAssembly().GetName().Name, newVersionNo, versionZipName, "download", Convert.ToString(noOfFilesInZip), updaterTitle))
                        getClientlistCompleted(containers);
                }
                else
                {
                    getClientlistCompleted(containers);
                }
            }
            else
            {
                FenraTo.MyMessageHelperEx.ShowServiceError(e.Error, txtUserName);
            }
            _Container.IsLoading = false;
        }

        private void getMenuDet(byte[] Result)
        {
            // The menu payload is read by position: 0 holds the menu forms, 1 the setup
            // parameters, 2 the company details, 3 the sender address and 4 the company list.
            ListContainerObj menuData = (ListContainerObj)Serialization.Client.Deserialize(Result);
            MySettings.FormCollection = (List<MenuSC>)menuData[0];
            AssignSetupParameters(menuData[1] as SetupParameters);
            AssignCompanyData(menuData[2] as CompanyDetails);
            string fromEmailAddress = menuData[3] as string;
            // A blank sender address keeps the existing FromEmailAddress setting.
            if (!string.IsNullOrWhiteSpace(fromEmailAddress))
                AppControls.MySettings.FromEmailAddress = fromEmailAddress;
            (this.DataContext as MenuViewModel).IForward.Execute("Menu");
            (this.DataContext as MenuViewModel)._Container.TileCompany.Text = _SelectedCompanyName;
            (this.DataContext as MenuViewModel)._Container.lblFormCaption.Text = _SelectedCompanyName;
            // The firm selector in the container is filled with every company and set to the firm
            // number chosen in AssignFirm.
            List<AllCompanies> companies = menuData[4] as List<AllCompanies>;
            (_Container.DataContext as MenuViewModel)._Container.cboFirm.ItemsSource = companies;
            (_Container.DataContext as MenuViewModel)._Container.cboFirm.EditValue = User._Current.FirmNumber;
            // Focus on the pin control is queued, and skipped when the menu container has none.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if ((this.DataContext as MenuViewModel)._Container.MenuContainer.bstPin != null)
                {
                    (this.DataContext as MenuViewModel)._Container.MenuContainer.bstPin.Focus();
                }
            }));
            (this.DataContext as MenuViewModel).RegisterICommand();
            (this.DataContext as MenuViewModel).MenuModel = new MenuModel();
            // Set last, so IsLoggedIn is true only after every earlier step here has finished
            // without throwing.
            IsLoggedIn = true;
        }

        private void _Proxy_getMenuListWithVersionNoCompleted(object sender, getMenuListWithVersionNoCompletedEventArgs e)
        {
            // Detaching before the work is done means a reply is handled once even when getMenu
            // runs again after an error.
            _Proxy.getMenuListWithVersionNoCompleted -= new EventHandler<getMenuListWithVersionNoCompletedEventArgs>(_Proxy_getMenuListWithVersionNoCompleted);
            try
            {
                if (e.Error == null)
                {
                    // The error log is sent before the menu data is processed; an exception in
                    // either step is caught below, shown to the user, and followed by Logout.
                    SendErrorMail();
                    getMenuDet(e.Result);
                }
                else
                {
                    FenraTo.MyMessageHelperEx.ShowServiceError(e.Error, null);
                    Logout();
                }
            }
            catch (Exception ex)
            {
                AppControls.MyMessageHelper.ShowError(ex.Message);
                Logout();
            }
            // Runs on every path, including after Logout, so the loading indicator is always
            // cleared.
            _Container.IsLoading = false;
        }

        private void _Proxy_SendErrorMailCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The log file is deleted only after a successful send, so a failed send leaves it in
            // place to be sent at a later menu load.
            if (e.Error != null)
            {
                FenraTo.MyMessageHelperEx.ShowServiceError(e.Error, null);
            }
            else
            {
                DeleteErrorLogFile();
            }
        }

        /// <summary>
        /// Holds a file split into byte chunks; only FileStoreUrl and Loaded raise PropertyChanged,
        /// while Name, Size and Contents change silently.
        /// </summary>
        public class UploadFile : System.ComponentModel.INotifyPropertyChanged
        {
            private string _FileStoreUrl;
            private bool _Loaded;

            public string Name { get; set; }

            public double Size { get; set; }

            public string FileStoreUrl
            {
                get
                {
                    return _FileStoreUrl;
                }
                set
                {
                    _FileStoreUrl = value;
                    NotifyChange("FileStoreUrl");
                }
            }

            public List<byte[]> Contents { get; set; }

            public bool Loaded
            {
                get
                {
                    return _Loaded;
                }
                set
                {
                    _Loaded = value;
                    NotifyChange("Loaded");
                }
            }

            /// <summary>
            /// Raises one PropertyChanged event per name passed in, and none while no handler is
            /// attached.
            /// </summary>
            protected void NotifyChange(params string[] properties)
            {
                if (PropertyChanged != null)
                {
                    foreach (string property in properties)
                        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
                }
            }

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        }
    }
}
