/*
 * Boots the WPF client. The constructor stops at once when no network is available; otherwise it
 * loads the shared style dictionaries, fixes the thread culture and registers settings, then wires
 * the start-up, exit and unhandled-exception handlers. On start-up, configuration values and the
 * caller's address are copied into the static CurrentUser fields. A first command-line argument
 * starts an asynchronous credential check, and its completion opens the main Container and fills
 * in its login control; with no argument the Container opens directly. Unhandled dispatcher
 * exceptions are shown to the user and appended to a log file under the application folder.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Web;
using FenraTo;
using AppControls;
using DevExpress.Xpf.Editors;
using FenraTo.AuthenticationProxy;
using DevExpress.Xpf.Core.Native;
using System.IO;

namespace BriroRex
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public partial class App : Application
    {
        int lnCnt = 0;
        private string _SelectedCompanyName = string.Empty;
        /// <summary>
        /// Holds the main window. For one start-up it is created either in App_Startup or in the
        /// credential-check callback, not in both.
        /// </summary>
        private Container _Container = null;

        /// <summary>
        /// Default colour as a hex string; InitializeSettings replaces it with the DietColor
        /// setting when that setting is present and not blank.
        /// </summary>
        public string gcApplicationColor = "#FFA500";
        public App()
        {
            // This check runs before anything else, so with no network the application shuts down
            // without loading resources or attaching the Startup, Exit and exception handlers.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                MessageBox.Show("Please check your network Connection and reload your page.", "Network Problem.", MessageBoxButton.OK);
                this.Shutdown();
                return;
            }
            this.Startup += this.App_Startup;
            InitializeSettings();
            this.Exit += this.App_Exit;
            this.DispatcherUnhandledException += this.App_DispatcherUnhandledException;
        }

        /// <summary>
        /// Static so that other code can see the session was opened from command-line credentials;
        /// only a successful check in Proxy_getUserDetailsCompleted sets it to true.
        /// </summary>
        public static bool _IsLoadMenuWithoutLogin = false;

        public void InitializeSettings()
        {
            // Convert.ToString returns a string argument unchanged, so a missing key gives null,
            // which IsNullOrWhiteSpace treats as blank, and the default colour stays.
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ConfigurationManager.AppSettings["DietColor"]))) gcApplicationColor = Convert.ToString(ConfigurationManager.AppSettings["DietColor"]);

            // Each block below loads one XAML resource dictionary by relative URI and appends it
            // to the merged dictionaries. Order matters: when two merged dictionaries define the
            // same key, WPF uses the one added later, so RibbonResources, added last, wins over
            // every earlier one.
            string targetXamlPath3 = "/AppControls;component/Asset/AppControl.xaml";
            System.Uri resourceLocator3 = new System.Uri(targetXamlPath3, System.UriKind.Relative);
            ResourceDictionary res3 = new ResourceDictionary();
            res3.Source = resourceLocator3;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res3);

            string targetXamlPath2 = "/AppControls;component/Asset/SharedResource.xaml";
            System.Uri resourceLocator2 = new System.Uri(targetXamlPath2, System.UriKind.Relative);
            ResourceDictionary res2 = new ResourceDictionary();
            res2.Source = resourceLocator2;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res2);

            string targetXamlPath = "/AppControls;component/Asset/MessageBoxResources.xaml";
            System.Uri resourceLocator = new System.Uri(targetXamlPath, System.UriKind.Relative);
            ResourceDictionary res = new ResourceDictionary();
            res.Source = resourceLocator;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res);
    
            string targetXamlPath10 = "/AppControls;component/Asset/ThemColorResources.xaml";
            System.Uri resourceLocator10 = new System.Uri(targetXamlPath10, System.UriKind.Relative);
            ResourceDictionary res10 = new ResourceDictionary();
            res10.Source = resourceLocator10;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res10);

            
            string targetXamlPath4 = "/AppControls;component/DalvezoAssets/_GlobalResource.xaml";
            System.Uri resourceLocator4 = new System.Uri(targetXamlPath4, System.UriKind.Relative);
            ResourceDictionary res4 = new ResourceDictionary();
            res4.Source = resourceLocator4;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res4);

            string targetXamlPath5 = "/AppControls;component/DalvezoAssets/EditorResources.xaml";
            System.Uri resourceLocator5 = new System.Uri(targetXamlPath5, System.UriKind.Relative);
            ResourceDictionary res5 = new ResourceDictionary();
            res5.Source = resourceLocator5;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res5);
       
            string targetXamlPath6 = "/AppControls;component/DalvezoAssets/GridControlResources.xaml";
            System.Uri resourceLocator6 = new System.Uri(targetXamlPath6, System.UriKind.Relative);
            ResourceDictionary res6 = new ResourceDictionary();
            res6.Source = resourceLocator6;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res6);

            string targetXamlPath7 = "/AppControls;component/DalvezoAssets/LayoutHelperResources.xaml";
            System.Uri resourceLocator7 = new System.Uri(targetXamlPath7, System.UriKind.Relative);
            ResourceDictionary res7 = new ResourceDictionary();
            res7.Source = resourceLocator7;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res7);

            string targetXamlPath8 = "/AppControls;component/DalvezoAssets/NavigationResourceDictionary.xaml";
            System.Uri resourceLocator8 = new System.Uri(targetXamlPath8, System.UriKind.Relative);
            ResourceDictionary res8 = new ResourceDictionary();
            res8.Source = resourceLocator8;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res8);

            string targetXamlPath9 = "/AppControls;component/DalvezoAssets/StyleResources.xaml";
            System.Uri resourceLocator9 = new System.Uri(targetXamlPath9, System.UriKind.Relative);
            ResourceDictionary res9 = new ResourceDictionary();
            res9.Source = resourceLocator9;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res9);

            string targetXamlPath11 = "/AppControls;component/DalvezoAssets/TileResources.xaml";
            System.Uri resourceLocator11 = new System.Uri(targetXamlPath11, System.UriKind.Relative);
            ResourceDictionary res11 = new ResourceDictionary();
            res11.Source = resourceLocator11;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res11);

            // This is the only dictionary loaded from the BriroRex assembly; all the others come
            // from AppControls.
            string targetXamlPath12 = "/BriroRex;component/CustomControls/ControlTemplate.xaml";
            System.Uri resourceLocator12 = new System.Uri(targetXamlPath12, System.UriKind.Relative);
            ResourceDictionary res12 = new ResourceDictionary();
            res12.Source = resourceLocator12;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res12);

            string targetXamlPath13 = "/AppControls;component/DalvezoAssets/RibbonResources.xaml";
            System.Uri resourceLocator13 = new System.Uri(targetXamlPath13, System.UriKind.Relative);
            ResourceDictionary res13 = new ResourceDictionary();
            res13.Source = resourceLocator13;
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(res13);

            System.Globalization.CultureInfo objCI = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            // Only the calling thread, the one running this constructor, gets the new culture;
            // other threads keep their own.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            // The pattern is set after the culture is created, so short dates on this thread
            // format and parse as day/month/four-digit year, the same form as
            // CurrentCompany.sysDate.
            System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";

            MySettings.Register("BriroRex");
        }

        private void App_Exit(object sender, ExitEventArgs e)
        {
        }
      
        private void App_Startup(object sender, StartupEventArgs e)
        {
            // The handler detaches itself first so that it runs at most once.
            this.Startup -= this.App_Startup;
            // Any exception in this block, whether from configuration, a malformed argument or
            // opening the window, reaches the single catch below and shows the same message.
            try
            {
               
                CurrentUser.RakshakDataString = Convert.ToString(ConfigurationManager.AppSettings["DataStringRK"]);
                // When the MachineIp key is missing, Convert.ToString returns null here; without
                // an HTTP context that null reaches the Equals call below, which throws into the
                // catch.
                string lstrMachineIp = Convert.ToString(ConfigurationManager.AppSettings["MachineIp"]);
                // When an HTTP context exists, the request's client address replaces the
                // configured one.
                if (HttpContext.Current != null)
                    lstrMachineIp = System.Web.HttpContext.Current.Request.UserHostAddress;
                // The IPv6 loopback address is replaced with the fixed value 1.1.1.1.
                if(lstrMachineIp.Equals("::1"))lstrMachineIp = "1.1.1.1";
                // A blank address becomes a single space, so LocalMachIp is never empty after this
                // point.
                if (string.IsNullOrWhiteSpace(lstrMachineIp)) lstrMachineIp = " ";


                CurrentUser.LocalMachIp = lstrMachineIp;
                MySettings.Inialize();
                // A first argument such as "user,pass,id,domain" is split on commas, and its first
                // four parts become the user name, password, new user ID and domain. Fewer than
                // four parts throws IndexOutOfRangeException into the catch; parts past the fourth
                // are ignored.
                if (e.Args.Length > 0)
                {
                    string[] lObj1 = e.Args[0].Split(',');
                    LoadMenuWithoutLogin(lObj1[0], lObj1[1], lObj1[2], lObj1[3]);
                }
                else
                {
                    _Container = new Container();

                    _Container.Show();
                }
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError("Given key not present in web config",ex.Message);
            }
        }

        /// <summary>
        /// The completion handler is attached before the asynchronous call starts, so the result
        /// reaches Proxy_getUserDetailsCompleted. This method returns immediately and opens no
        /// window itself.
        /// </summary>
        void LoadMenuWithoutLogin(string userName, string password, string NewUserID, string Domain)
        {
            AuthenticationServiceClient Proxy = ServiceFactory.CreateAuthenticationClient();
            Proxy.getUserDetailsCompleted += new EventHandler<getUserDetailsCompletedEventArgs>(Proxy_getUserDetailsCompleted);
            Proxy.getUserDetailsAsync(userName, password, NewUserID, Host, Domain);
        }

        /// <summary>
        /// A Container is always created and shown. On failure it opens without the start-up
        /// login, and IsLoading is still cleared.
        /// </summary>
        void Proxy_getUserDetailsCompleted(object sender, getUserDetailsCompletedEventArgs e)
        {
            
            _Container = new Container();            
            // Error is tested first, so Result is read only for a call that finished without an
            // error.
            if (e.Error == null && Convert.ToBoolean(e.Result))
            {
                _Container.Show();
                // The flag is set before the login control is driven, so any code that reads it
                // during the calls below already sees true.
                _IsLoadMenuWithoutLogin = true;
                _Container.ctrlLogin.Login_Loaded(null, null);
                // The login control gets the NewUserName and NewPassword returned by the service,
                // not the values passed to LoadMenuWithoutLogin.
                _Container.ctrlLogin.txtUserName.Text = e.NewUserName;
                _Container.ctrlLogin.txtPassword.Password = e.NewPassword;
                _Container.ctrlLogin.Login_Loaded(null, null);
                _Container.ctrlLogin.getFirm();
            }
            else
            {
                if (e.Error != null)
                    MyMessageHelperEx.ShowServiceError(e.Error);
                else
                    MessageBox.Show("Login failed.", "Login", MessageBoxButton.OK);
                _Container.Show();
            }
            _Container.IsLoading = false;
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // The handler is detached while it runs so that an exception thrown during the message
            // box or the file write does not re-enter it. It is attached again at the end; a
            // failure to write the log is ignored.
            this.DispatcherUnhandledException -= this.App_DispatcherUnhandledException;
            // Marking the exception handled keeps the application running after the message box is
            // closed.
            e.Handled = true;

            // The same text, stack trace first and then message, is both shown and written to the
            // log.
            string error = "StackTrace" + Environment.NewLine + e.Exception.StackTrace + Environment.NewLine +
            "Message" + Environment.NewLine + e.Exception.Message;

            MessageBox.Show(this.MainWindow, error, "UnhandledException");

            //---------- error logging ---------------//
            try
            {
            // The Log folder sits under the application base directory and is created on first
            // use.
            DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + @"\Log\");
            if (!di.Exists) di.Create();
            // FileMode.Append creates Error.log when it is absent and otherwise writes at its end;
            // FileShare.ReadWrite allows the file to be open elsewhere at the same time.
            using (FileStream fs = new FileStream(AppDomain.CurrentDomain.BaseDirectory + @"\Log\" + "Error.log", FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                using (StreamWriter writer = new StreamWriter(fs))
                {
                    // The extra newline leaves a blank line between entries.
                    writer.WriteLine(error + Environment.NewLine);
                }
            }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            this.DispatcherUnhandledException += this.App_DispatcherUnhandledException;
        }
    }
}
