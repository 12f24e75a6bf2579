using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using ShortcutKeyInformation;

namespace AppControls
{
    /// <summary>
    /// The base of every screen. It gives the screen:
    /// - tabs: the screen's own content is the first tab of TabControl (header TabHeader), and
    ///   AddTabItem opens more (a zoom, a report preview, ...);
    /// - a busy overlay (IsLoading) with an elapsed-time counter (ShowTimer);
    /// - an information pop-up (ShowInformation), after which FocusedElement gets the focus and
    ///   PopUpControlAction runs;
    /// - shortcut keys: the keys of the current action bar (_CurrActionControl) and Operations bar
    ///   (CurrCRUDControl), Enter for the default button (_MyButtonControl), Alt + K for the list of
    ///   keys (ShortcutKeyInfo) when ShowShortCuts is on.
    /// </summary>
    public class BaseControl : UserControl
    {
        DXTabControl tabControl;
        BusyAdorner busy;
        bool isLoading;
        bool showTimer;
        InformationPopup popUpControl;
        ShortcutKeyInfoPanel shortcutKeyInfo;
        MySearchPanel searchPanel;

        /// <summary>The action bar that takes this screen's shortcut keys.</summary>
        public ActionControl _CurrActionControl;

        /// <summary>The button that Enter presses.</summary>
        public MyButton _MyButtonControl;

        public BaseControl()
        {
            ActAsTabControl = true;
            ShowShortCuts = true;
            // The overlay needs the adorner layer, which exists once the screen is loaded.
            Loaded += (s, e) => UpdateBusy();
        }

        #region Titles and tabs

        public string Title { get; set; }

        /// <summary>The header of the screen's own tab.</summary>
        public string TabHeader { get; set; }

        /// <summary>A short text that the screen puts in the titles of the tabs it opens.</summary>
        public string TitleHint { get; set; }

        /// <summary>When false, AddTabItem opens its content in a window instead of a tab.</summary>
        public bool ActAsTabControl { get; set; }

        /// <summary>The screen's tabs; the first holds the screen's own content.</summary>
        public DXTabControl TabControl
        {
            get
            {
                if (tabControl == null)
                {
                    var own = Content;
                    Content = null;
                    tabControl = new DXTabControl();
                    tabControl.Items.Add(new DXTabItem { Header = TabHeader ?? Title, Content = own });
                    tabControl.SelectedIndex = 0;
                    Content = tabControl;
                }
                return tabControl;
            }
        }

        public int SelectedTabIndex
        {
            get { return tabControl == null ? 0 : tabControl.SelectedIndex; }
            set { TabControl.SelectedIndex = value; }
        }

        public bool ContainsTab(string header)
        {
            return tabControl != null && tabControl.Items.OfType<DXTabItem>().Any(t => Equals(Convert.ToString(t.Header), header));
        }

        /// <summary>Opens content in a new tab with the given header and selects it.</summary>
        public DXTabItem AddTabItem(object content, string header)
        {
            var item = new DXTabItem { Header = header, Content = content };
            if (!ActAsTabControl)
            {
                var window = new MyDxWindow { Title = header, Content = item.Content };
                item.Content = null;
                window.Show();
                return item;
            }
            TabControl.Items.Add(item);
            TabControl.SelectedItem = item;
            return item;
        }

        /// <summary>Enables or disables everything on the screen (e.g. while a call is under way).</summary>
        public void EnableControls(bool isEnabled)
        {
            var content = Content as UIElement;
            if (content != null)
                content.IsEnabled = isEnabled;
        }

        /// <summary>Closes the screen: its window, or its tab in the screen that opened it.</summary>
        public void Close()
        {
            var tab = Parent as DXTabItem;
            if (tab != null && ItemsControl.ItemsControlFromItemContainer(tab) is TabControl owner && owner.Items.IndexOf(tab) > 0)
            {
                owner.Items.Remove(tab);
                return;
            }
            var window = Window.GetWindow(this);
            if (window != null && window != Application.Current?.MainWindow)
                window.Close();
            else
                Visibility = Visibility.Collapsed;
        }

        #endregion

        #region Busy state

        /// <summary>Greys the screen while a call is under way.</summary>
        public bool IsLoading
        {
            get { return isLoading; }
            set { isLoading = value; UpdateBusy(); }
        }

        /// <summary>Greys the screen and counts the seconds while a report is being made.</summary>
        public bool ShowTimer
        {
            get { return showTimer; }
            set { showTimer = value; UpdateBusy(); }
        }

        void UpdateBusy()
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(UpdateBusy));
                return;
            }
            var layer = AdornerLayer.GetAdornerLayer(this);
            if (isLoading || showTimer)
            {
                if (busy == null && layer != null)
                {
                    busy = new BusyAdorner(this);
                    layer.Add(busy);
                }
                if (busy != null)
                    busy.ShowElapsed = showTimer;
            }
            else if (busy != null)
            {
                busy.Stop();
                layer?.Remove(busy);
                busy = null;
            }
        }

        #endregion

        #region Messages

        /// <summary>The screen's information pop-up.</summary>
        public InformationPopup PopUpControl
        {
            get
            {
                if (popUpControl == null)
                {
                    popUpControl = new InformationPopup { PlacementTarget = this };
                    popUpControl.Dismissed += PopUpControl_Dismissed;
                }
                return popUpControl;
            }
        }

        /// <summary>Runs once after the information pop-up is closed.</summary>
        public Action PopUpControlAction { get; set; }

        /// <summary>Gets the focus after the information pop-up is closed.</summary>
        public Control FocusedElement { get; set; }

        void PopUpControl_Dismissed(object sender, EventArgs e)
        {
            var action = PopUpControlAction;
            PopUpControlAction = null;
            action?.Invoke();
            var focus = FocusedElement;
            FocusedElement = null;
            if (focus != null)
                SetFocus(focus);
        }

        public void ShowInformation(string message)
        {
            ShowInformation(message, null);
        }

        /// <summary>Shows message in the information pop-up; focusControl gets the focus when it closes.</summary>
        public void ShowInformation(string message, Control focusControl)
        {
            if (focusControl != null)
                FocusedElement = focusControl;
            PopUpControl.SetPopUpText(message);
            PopUpControl.IsOpen = true;
        }

        /// <summary>Tells the user the record was saved and ends the add / edit / delete state.</summary>
        public void ShowSavedSuccessfully(string message)
        {
            ShowInformation(message);
            CurrCRUDControl?.CommitTransaction();
        }

        /// <summary>Shows an error, drops the pending change and ends the busy state.</summary>
        public void ShowError(string message, Exception exception = null)
        {
            MyMessageHelper.ShowError(message, exception, FocusedElement);
            CurrCRUDControl?.CancelTransaction();
            IsLoading = false;
            ShowTimer = false;
        }

        public void ShowError(Exception exception)
        {
            ShowError(exception.Message, exception);
        }

        #endregion

        #region Bars and keys

        /// <summary>The screen's Add / Edit / Delete / Save bar.</summary>
        public Operations CurrCRUDControl { get; set; }

        /// <summary>The button that Enter presses.</summary>
        public MyButton MyButtonControl
        {
            get { return _MyButtonControl; }
            set { _MyButtonControl = value; }
        }

        /// <summary>The screen's pop-up search list.</summary>
        public MySearchPanel SearchPanel
        {
            get { return searchPanel ?? (searchPanel = new MySearchPanel { PlacementTarget = this }); }
        }

        /// <summary>The list of the screen's shortcut keys.</summary>
        public ShortcutKeyInfoPanel ShortcutKeyInfo
        {
            get { return shortcutKeyInfo ?? (shortcutKeyInfo = new ShortcutKeyInfoPanel { PlacementTarget = this }); }
        }

        /// <summary>Shows or hides the list of shortcut keys.</summary>
        public bool ShowShortcutKeyInfo
        {
            get { return shortcutKeyInfo != null && shortcutKeyInfo.IsOpen; }
            set { ShortcutKeyInfo.IsOpen = value; }
        }

        /// <summary>Whether Alt + K may show the list of shortcut keys.</summary>
        public bool ShowShortCuts { get; set; }

        /// <summary>Gives control the keyboard focus once the screen is idle.</summary>
        public static void SetFocus(Control control)
        {
            if (control == null)
                return;
            control.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
            {
                if (!control.Focus())
                    control.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            }));
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Handled || isLoading)
                return;
            if (e.SystemKey == Key.K && Keyboard.Modifiers == ModifierKeys.Alt && ShowShortCuts)
            {
                ShowShortcutKeyInfo = !ShowShortcutKeyInfo;
                e.Handled = true;
            }
            else if (_CurrActionControl != null && _CurrActionControl.HandleShortcut(e))
                e.Handled = true;
            else if (CurrCRUDControl != null && CurrCRUDControl.HandleShortcut(e))
                e.Handled = true;
            else if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None && _MyButtonControl != null && _MyButtonControl.IsEnabled
                && !(e.OriginalSource is TextBox tb && tb.AcceptsReturn))
                e.Handled = _MyButtonControl.PerformClick();
        }

        #endregion
    }
}
