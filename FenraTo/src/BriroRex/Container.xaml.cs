/*
 * Hosts three side-by-side panes (login, menu and details), each one primary screen wide, on a
 * root three screens wide; the shared MenuViewModel records which pane is current. The constructor
 * applies the theme, adds a tinted overlay, creates the view model, starts a one-second clock and
 * sizes the panes. IsLoading dims the window and places one shared WaitIndicator into the pane
 * that matches the current state. Quit and firm-change confirmations go through
 * MyMessageHelper.Closed handlers that unsubscribe before acting. A confirmed firm change updates
 * User._Current and reloads the menu, setup, company data and firm list from the authentication
 * service asynchronously.
 */
using AppControls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using FenraTo;
using FenraTo.AuthenticationProxy;
using BriroRex.Controls;
using Model;
using Model.Authentication;
using Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace BriroRex
{
    public partial class Container : Window
    {
        #region Initialization

        /// <summary>
        /// Holds the primary screen width, not the window width. Every pane is sized from it, so
        /// the panes match the screen even when the window is smaller.
        /// </summary>
        public double _ActualWidth;
        public MenuViewModel _MenuViewModel = null;
        public string _bFormName = null;
        /// <summary>
        /// Created on the first assignment to IsLoading and reused after that. A WPF element can
        /// have only one parent, so it sits in at most one pane at a time.
        /// </summary>
        private WaitIndicator _WaitIndicator = null;
        private Grid _Overlay = null;
        /// <summary>
        /// Text shown by CalloutAlert_MouseLeftButtonDown, where "»" separates lines. It is cleared
        /// once shown.
        /// </summary>
        public string ChatMessage = string.Empty;
        /// <summary>
        /// Replaced on every firm change; the completion handler reads this field to unsubscribe,
        /// so it refers to the most recently created client.
        /// </summary>
        private AuthenticationServiceClient _Proxy = null;

        public Container()
        {
            // The theme is set before InitializeComponent creates the window's controls.
            ThemeManager.ApplicationThemeName = Theme.MetropolisLight.Name;
            InitializeComponent();

            Uri _ImageUri = new Uri(((App)System.Windows.Application.Current).Host + "Logo/DietWallpaper.png");

            _ActualWidth = Convert.ToDouble(System.Windows.SystemParameters.PrimaryScreenWidth);
            // The overlay starts collapsed and is shown only through ShowOverlay(true).
            _Overlay = new Grid() { Opacity = 0.10, Visibility = Visibility.Collapsed };
            LayoutRoot.Children.Add(_Overlay);

            // setDataContext creates _MenuViewModel in the Login state, which the IsLoading setter
            // reads, so it has to run before any loading is shown.
            setDataContext();
            SetTimer();
            SetDefaultSize();
            SetStaticData();
            // A resize recomputes from the screen width, so a smaller window leaves the pane
            // widths unchanged.
            this.SizeChanged += new SizeChangedEventHandler(Container_SizeChanged);

            KeyDown += Container_KeyDown;

            Closing += Container_Closing;
        }

        /// <summary>
        /// this event is to immpletent the to cancel the closing event of a window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Container_Closing(object sender, CancelEventArgs e)
        {
            // The close proceeds only when the user confirms. Otherwise e.Cancel is set inside the
            // dialog callback, which removes itself first.
            EventHandler onClosed = null;
            onClosed = (src, res) =>
                {
                    MyMessageHelper.Closed -= onClosed;
                    // A true CloseFlag means the user confirmed, so the application is terminated;
                    // any other answer cancels the close.
                    if (MyMessageHelper.CloseFlag == true)
                        AppAutoUpdate.TerminateApplication("LDRalrovo.exe");
                    else
                        e.Cancel = true;
                };
            MyMessageHelper.Closed += onClosed;
            MyMessageHelper.ShowConfirmation("Do you want to Quit Application?");
        }

        /// <summary>
        /// Before login, Escape asks whether to quit. After login, F11 runs the back command with
        /// "Menu" and F12 runs the forward command with "Details"; both need the view model to
        /// exist.
        /// </summary>
        public void Container_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (!ctrlLogin.IsLoggedIn && e.Key == Key.Escape)
            {
                EventHandler onClosed = null;
                onClosed = (src, res) =>
                {
                    MyMessageHelper.Closed -= onClosed;
                    if (MyMessageHelper.CloseFlag == true)
                    {
                        // Unhooking Container_Closing first stops Close from showing a second quit
                        // confirmation.
                        this.Closing -= Container_Closing;
                        AppAutoUpdate.TerminateApplication("LDRalrovo.exe");
                        this.Close();
                    }
                };
                MyMessageHelper.Closed += onClosed;
                MyMessageHelper.ShowConfirmation("Do you want to Quit Application?");
            }
            else if (ctrlLogin.IsLoggedIn && e.Key == Key.F11 && _MenuViewModel != null)
                _MenuViewModel.IBack.Execute("Menu");
            else if (ctrlLogin.IsLoggedIn && e.Key == Key.F12 && _MenuViewModel != null)
                _MenuViewModel.IForward.Execute("Details");
        }

        /// <summary>
        /// Switches the window to the "View1" visual state and starts the "mainAnimation"
        /// storyboard from the resources.
        /// </summary>
        void Onload_Completed(object sender, EventArgs e)
        {
            VisualStateManager.GoToState(this, "View1", true);
            ((Storyboard)TryFindResource("mainAnimation")).Begin();
        }

        void Container_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _ActualWidth = Convert.ToDouble(System.Windows.SystemParameters.PrimaryScreenWidth);
            SetDefaultSize();
        }

        private void setDataContext()
        {
            // The captions stay blank until ChangeFirm writes the firm name and financial year.
            TileCompany.Text = lblFormCaption.Text = string.Empty;
            // The view model receives this window and starts in the Login state, so a loading
            // indicator shown now goes into grdLogin.
            DataContext = _MenuViewModel = new MenuViewModel(this);
            (this.DataContext as MenuViewModel)._MyAnimation._CurrentState = ContainerType.Login;
            cboFirm.EditValue = User._Current.FirmNumber;
        }

        private void SetTimer()
        {
            // A DispatcherTimer ticks on the UI thread, so timer_Tick can write labels directly.
            // The timer is kept only in a local variable, and nothing here stops it.
            DispatcherTimer myclock = new DispatcherTimer();
            myclock.Tick += new EventHandler(timer_Tick);
            myclock.Interval = new TimeSpan(0, 0, 1);
            myclock.Start();
        }

        private void SetDefaultSize()
        {
            // With a screen width of 1366, the root is 4098 wide and each pane is 1366 wide, one
            // pane per screen width.
            LayoutRoot.Width = _ActualWidth * 3;
            LayoutLogin.Width = _ActualWidth;
            LayoutMenu.Width = _ActualWidth;
            LayoutDetail.Width = _ActualWidth;
            // MainWindow.ActualWidth is 0 before the first layout, so headers and footers keep
            // their size until then. After that they take the window width minus 38, for example
            // 1280 gives 1242.
            if (System.Windows.Application.Current.MainWindow.ActualWidth > 0)
            {
                lytHeaderSecndScrn.Width = lytHeaderFirstScrn.Width = lytFooterFirstScrn.Width = lytFooterSecndScrn.Width = System.Windows.Application.Current.MainWindow.ActualWidth - 38;
            }
        }

        /// <summary>
        /// true shows the green overlay at 0.10 opacity and lowers the whole window to 0.7 opacity;
        /// false hides the overlay and restores full opacity.
        /// </summary>
        private void ShowOverlay(bool ShowOverlay)
        {
            if (ShowOverlay)
            {
                _Overlay.Background = new SolidColorBrush(Color.FromArgb(255, 22, 112, 16));
                _Overlay.Visibility = Visibility.Visible;
                this.Opacity = 0.7;
            }
            else
            {
                _Overlay.Visibility = Visibility.Collapsed;
                this.Opacity = 1;
            }
        }

        /// <summary>
        /// Setting IsLoading first creates _WaitIndicator, so Content is never set on a null
        /// indicator.
        /// </summary>
        public void ShowLoading(string loadingText)
        {
            IsLoading = true;
            _WaitIndicator.Content = loadingText;
        }

        /// <summary>
        /// Removes the wait indicator from whichever pane holds it. When the indicator is in
        /// grdLogin, the menu and details panes are checked only inside that branch; otherwise
        /// details is checked before menu.
        /// </summary>
        private void RemoveChildren()
        {
            if (grdLogin.Children.Contains(_WaitIndicator))
            {
                grdLogin.Children.Remove(_WaitIndicator);
                if (LayoutMenu.Children.Contains(_WaitIndicator))
                {
                    LayoutMenu.Children.Remove(_WaitIndicator);
                    if (LayoutDetail.Children.Contains(_WaitIndicator))
                        LayoutDetail.Children.Remove(_WaitIndicator);
                }
            }
            else if (LayoutDetail.Children.Contains(_WaitIndicator))
                LayoutDetail.Children.Remove(_WaitIndicator);
            else if (LayoutMenu.Children.Contains(_WaitIndicator))
                LayoutMenu.Children.Remove(_WaitIndicator);
        }

        private bool _IsLoading;
        public bool IsLoading
        {
            get
            {
                return _IsLoading;
            }
            set
            {
                _IsLoading = value;
                if (_WaitIndicator == null)
                    _WaitIndicator = new WaitIndicator() { DeferedVisibility = true, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = System.Windows.VerticalAlignment.Center };
                // The overlay follows the flag in every state, even when no pane matches the
                // current state.
                ShowOverlay(_IsLoading);
                if (_IsLoading)
                {
                    // The indicator goes to the pane for the current state. For a state other than
                    // Login, Menu or Details, only the overlay appears.
                    if (_MenuViewModel._MyAnimation._CurrentState == ContainerType.Login)
                    {
                        // The Contains check prevents adding the same element twice when IsLoading
                        // is set to true again.
                        if (!grdLogin.Children.Contains(_WaitIndicator))
                            grdLogin.Children.Add(_WaitIndicator);
                    }
                    else if (_MenuViewModel._MyAnimation._CurrentState == ContainerType.Menu)
                    {
                        if (!LayoutMenu.Children.Contains(_WaitIndicator))
                            LayoutMenu.Children.Add(_WaitIndicator);
                    }
                    else if (_MenuViewModel._MyAnimation._CurrentState == ContainerType.Details)
                    {
                        if (!LayoutDetail.Children.Contains(_WaitIndicator))
                            LayoutDetail.Children.Add(_WaitIndicator);
                    }
                }
                else
                    RemoveChildren();

            }
        }

        private void Content_Resized(object sender, EventArgs e)
        {
            SetDefaultSize();
        }

        /// <summary>
        /// Runs once for the type and overrides EditValue and Text on TextEdit, DateEdit and
        /// ComboBoxEdit: two-way by default, source updated on every change, and no animation. WPF
        /// does not allow one metadata instance to be used in two overrides, so each call gets its
        /// own.
        /// </summary>
        static Container()
        {
            FrameworkPropertyMetadata metadata1 = new FrameworkPropertyMetadata();
            metadata1.BindsTwoWayByDefault = true;
            metadata1.IsAnimationProhibited = true;
            metadata1.DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            BaseEdit.EditValueProperty.OverrideMetadata(typeof(TextEdit), metadata1);

            FrameworkPropertyMetadata metadata2 = new FrameworkPropertyMetadata();
            metadata2.BindsTwoWayByDefault = true;
            metadata2.IsAnimationProhibited = true;
            metadata2.DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            TextEditBase.TextProperty.OverrideMetadata(typeof(TextEdit), metadata2);

            FrameworkPropertyMetadata metadata3 = new FrameworkPropertyMetadata();
            metadata3.BindsTwoWayByDefault = true;
            metadata3.IsAnimationProhibited = true;
            metadata3.DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            BaseEdit.EditValueProperty.OverrideMetadata(typeof(DateEdit), metadata3);

            FrameworkPropertyMetadata metadata4 = new FrameworkPropertyMetadata();
            metadata4.BindsTwoWayByDefault = true;
            metadata4.IsAnimationProhibited = true;
            metadata4.DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            TextEditBase.TextProperty.OverrideMetadata(typeof(DateEdit), metadata4);

            FrameworkPropertyMetadata metadata5 = new FrameworkPropertyMetadata();
            metadata5.BindsTwoWayByDefault = true;
            metadata5.IsAnimationProhibited = true;
            metadata5.DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            BaseEdit.EditValueProperty.OverrideMetadata(typeof(ComboBoxEdit), metadata5);

            FrameworkPropertyMetadata metadata6 = new FrameworkPropertyMetadata();
            metadata6.BindsTwoWayByDefault = true;
            metadata6.IsAnimationProhibited = true;
            metadata6.DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            TextEditBase.TextProperty.OverrideMetadata(typeof(ComboBoxEdit), metadata6);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Uses invariant 12-hour time, for example "03:07 PM". The header joins the
            // current-culture month name, the DayOfWeek enum name and the day number, for example
            // "March, Tuesday 5".
            Tiledate.Content = System.DateTime.Now.ToString("hh:mm tt", DateTimeFormatInfo.InvariantInfo);
            Tiledate.Header = String.Format("{0}, {1} {2}",
                  System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(System.DateTime.Now.Month),
                  System.DateTime.Now.DayOfWeek,
                  System.DateTime.Now.Day);
            // The format string starts with a space, so both labels begin with one.
            lblMenuTime.Text = lblDetailsTime.Text = System.DateTime.Now.ToString(" dd/MM/yyyy hh:mm:ss tt", DateTimeFormatInfo.InvariantInfo);

            // Any failure while reading the counter or setting the working set is swallowed, so
            // the clock labels still update on every tick.
            try
            {
                string _ProcessName = Process.GetCurrentProcess().ProcessName;
                // The counter instance is looked up by process name. The raw byte count is divided
                // by 1,000,000, so 52,428,800 bytes shows as "52.43 Mb".
                PerformanceCounter memCounter = new PerformanceCounter("Process", "Working Set - Private", _ProcessName);
                lblMenuMemory.Text = lblDetailsMemory.Text = String.Format("Memory Usage: {0:N02} Mb", (System.Convert.ToDouble(memCounter.RawValue) / 1000000));

                Process _Process = Process.GetCurrentProcess();

                // Each working-set limit is assigned its own current value.
                _Process.MaxWorkingSet = _Process.MaxWorkingSet;
                _Process.MinWorkingSet = _Process.MinWorkingSet;
            }
            catch
            { }
        }

        public void SetStaticData()
        {
            // Reads User._Current when called; the constructor calls it once at startup.
            lblMenuLogged.Text = lblDetailsLogged.Text = string.Format("Logged in by: {0}", User._Current.UserName);
            // Displays "DLL/Version"; an empty or null DLL version shows "Version Not Found"
            // instead.
            lblMenuVersion.Text = lblDetailsVersion.Text = string.IsNullOrEmpty(MySettings.DLLVersionNo) ? "Version Not Found" : string.Format("Version NO: {0}/{1}", MySettings.DLLVersionNo, MySettings.VersionNO);
        }

        #endregion

        #region Events

        private void cboFirm_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (cboFirm.SelectedItem != null)
            {
                AllCompanies AllCompanies = cboFirm.SelectedItem as AllCompanies;
                // When forms are open and a different firm is picked, the user must agree to close
                // them all before the firm changes.
                if (_MenuViewModel._Container.FormPanel.Children.Count > 0 && User._Current.FirmNumber != AllCompanies.Firmnumber)
                {
                    // The handler removes itself first, so it answers only this confirmation.
                    EventHandler onClosed = null;
                    onClosed = (src, res) =>
                        {
                            MyMessageHelper.Closed -= onClosed;
                            if (MyMessageHelper.CloseFlag.Equals(true))
                            {
                                // All forms close, the cached form collection is cleared and an
                                // empty panel is shown before the firm switches.
                                MenuHelper _MyMenuHelper = new MenuHelper(_MenuViewModel);
                                _MyMenuHelper.CloseAllFormsOnFirmChange();

                                _MenuViewModel.MenuHelper._FormCollection = null;
                                _MyMenuHelper.SetEmptyPanel();
                                if (AllCompanies != null)
                                    ChangeFirm(AllCompanies);
                            }
                            else
                            {
                                // When the user declines, the selection returns to the current
                                // firm.
                                cboFirm.EditValue = User._Current.FirmNumber;
                            }
                        };
                    MyMessageHelper.Closed += onClosed;
                    MyMessageHelper.ShowConfirmation("Firm changing requires all forms to be closed. Do you want to forcefully close all the forms?");
                }
                // Only a signed-in user's pick changes the firm; the login fills the list itself.
                else if (ctrlLogin.IsLoggedIn && User._Current.FirmNumber != AllCompanies.Firmnumber)
                    ChangeFirm(AllCompanies);
            }
        }

        /// <summary>
        /// Updates the session's firm, name and commodity flag along with both captions, then asks
        /// for the menu list. The completion handler applies the results.
        /// </summary>
        private void ChangeFirm(AllCompanies AllCompanies)
        {
            User._Current.FirmNumber = AllCompanies.Firmnumber;
            User._Current.CompanyName = AllCompanies.FirmName + " - " + User._Current.FinancialYear;
            User._Current.isCommodityFirm = AllCompanies.isCommodityFirm;
            MySettings.CurrCompany = User._Current.CompanyName;
            TileCompany.Text = AllCompanies.FirmName + " - " + User._Current.FinancialYear;
            lblFormCaption.Text = AllCompanies.FirmName + " - " + User._Current.FinancialYear;

            // Each call creates a new client, attaches the completion handler and only then starts
            // the request.
            _Proxy = ServiceFactory.CreateAuthenticationClient();
            _Proxy.getMenuListCompleted += new EventHandler<getMenuListCompletedEventArgs>(_Proxy_getMenuListCompleted);
            _Proxy.getMenuListAsync();
        }

        void _Proxy_getMenuListCompleted(object sender, getMenuListCompletedEventArgs e)
        {
            // Removing with a new delegate works because delegates compare equal when they share
            // the same target and method.
            _Proxy.getMenuListCompleted -= new EventHandler<getMenuListCompletedEventArgs>(_Proxy_getMenuListCompleted);
            try
            {
                if (e.Error == null)
                {
                    // The result is read by position: 0 menu forms, 1 setup parameters, 2 company
                    // details, 3 sender address, 4 firm list.
                    ListContainerObj MyListContainerObj = (ListContainerObj)Client.Deserialize(e.Result);
                    MySettings.FormCollection = (List<MenuSC>)MyListContainerObj[0];
                    new Login().AssignSetupParameters((MyListContainerObj[1] as SetupParameters));
                    new Login().AssignCompanyData(MyListContainerObj[2] as CompanyDetails);

                    string _FromAddress = MyListContainerObj[3] as string;
                    // A blank or whitespace address keeps the sender address that was already set.
                    if (!string.IsNullOrWhiteSpace(_FromAddress))
                        AppControls.MySettings.FromEmailAddress = _FromAddress;

                    // Both branches of cboFirm_SelectedIndexChanged need a different firm number,
                    // so selecting the current firm again here starts no second ChangeFirm.
                    List<AllCompanies> _AllCompanies = MyListContainerObj[4] as List<AllCompanies>;

                    (this.DataContext as MenuViewModel)._Container.cboFirm.ItemsSource = _AllCompanies;
                    (this.DataContext as MenuViewModel)._Container.cboFirm.EditValue = User._Current.FirmNumber;

                    // The pin control gets focus only when it exists.
                    if ((this.DataContext as MenuViewModel)._Container.MenuContainer.bstPin != null)
                    {
                        (this.DataContext as MenuViewModel)._Container.MenuContainer.bstPin.Focus();
                    }
                    (this.DataContext as MenuViewModel).RegisterICommand();
                    (this.DataContext as MenuViewModel).MenuModel = new MenuModel();
                }
                else
                    MyMessageHelper.ShowError(e.Error.Message);
            }
            catch (Exception x)
            {
                // An exception raised while applying the results is shown as an error message
                // rather than escaping the handler.
                MyMessageHelper.ShowError(x.Message);
            }
        }

        private void CalloutAlert_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The click does nothing while no message is pending.
            if (!string.IsNullOrEmpty(ChatMessage))
            {
                ((Storyboard)TryFindResource("imgcallalart.Storyboard1")).Stop();
                ((Storyboard)TryFindResource("imgcallalart1.Storyboard1")).Stop();

                imgcallalart.SetToolTip("");
                imgcallalart1.SetToolTip("");

                String msg = string.Empty;

                // "»" becomes a line break, so "a»b" shows as "a\r\nb\r\n", with a trailing break.
                // Text without "»" is shown unchanged.
                if (ChatMessage.Contains("»"))
                {
                    String[] strlist = ChatMessage.Split(new String[] { "»" }, StringSplitOptions.None);
                    foreach (String str in strlist)
                    {
                        msg += str + "\r\n";
                    }
                }
                else
                    msg = ChatMessage;

                MyMessageHelper.ShowMessageAlert(msg);
                // The message is cleared so the next click shows nothing until a new message
                // arrives.
                ChatMessage = string.Empty;
            }
        }

        #endregion
    }
}
