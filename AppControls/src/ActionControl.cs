using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AppControls
{
    /// <summary>
    /// A screen's action bar: each button runs the function the screen gives it (RefreshFunc,
    /// PrintFunc, ...). A button shows when its Show property is true and the screen gave it a
    /// function; the navigation buttons move ActiveIndex within TotalCount and raise PagerIndexChanged.
    /// </summary>
    public class ActionControl : UserControl
    {
        /// <summary>
        /// Handler type of PagerIndexChanged; e is the new ActiveIndex.
        /// </summary>
        public delegate void PageIndexhandler(object sender, int e);

        /// <summary>
        /// Order matters: UpdateButtons treats every value from First on as a navigation button, so
        /// a new non-navigation action must go before First.
        /// </summary>
        enum Act { Ok, Refresh, Print, Excel, Export, Mail, Sms, Search, Save, Import, Browse, Info, First, Previous, Next, Last }

        readonly Dictionary<Act, Button> buttons = new Dictionary<Act, Button>();
        /// <summary>
        /// Enable flags a screen set through EnableButton. An action with no entry counts as
        /// enabled, and UpdateButtons reapplies these flags on every refresh.
        /// </summary>
        readonly Dictionary<Act, bool> enabled = new Dictionary<Act, bool>();
        readonly WrapPanel panel = new WrapPanel();

        /// <summary>The number of records the navigation buttons move through.</summary>
        public int _TotalCount;
        int activeIndex;

        public ActionControl()
        {
            // Buttons appear in the order they are added below, and the WrapPanel wraps them onto
            // more rows when the bar is narrow.
            Content = panel;
            AddButton(Act.Ok, "OK", "Ok (Ctrl + O)");
            AddButton(Act.Refresh, "Refresh", "Refresh Data (Ctrl + R)");
            AddButton(Act.Search, "Search", "Search");
            AddButton(Act.Save, "Save", "Save (Ctrl + S)");
            AddButton(Act.First, "|<", "First Record (Ctrl + F)");
            AddButton(Act.Previous, "<", "Previous Record (Ctrl + U)");
            AddButton(Act.Next, ">", "Next Record (Ctrl + N)");
            AddButton(Act.Last, ">|", "Last Record (Ctrl + L)");
            AddButton(Act.Browse, "Browse", "Browse (Ctrl + B)");
            AddButton(Act.Print, "Print", "Print File (Ctrl + P)");
            AddButton(Act.Excel, "Excel", "Export to Excel (Ctrl + X)");
            AddButton(Act.Export, "Export", "Export");
            AddButton(Act.Import, "Import", "Import");
            AddButton(Act.Mail, "Mail", "Send Email (Ctrl + A)");
            AddButton(Act.Sms, "SMS", "Send SMS");
            AddButton(Act.Info, "Info", "Information");
            // Show properties and functions may be set before the control loads; refreshing on
            // Loaded applies whatever was set by then.
            Loaded += (s, e) => UpdateButtons();
        }

        #region Show properties

        /// <summary>
        /// Every Show property defaults to true, so a screen hides a button by setting one to
        /// false.
        /// </summary>
        public static readonly DependencyProperty ShowCloseProperty = Reg("ShowClose");
        public static readonly DependencyProperty ShowNewProperty = Reg("ShowNew");
        public static readonly DependencyProperty ShowSaveProperty = Reg("ShowSave");
        public static readonly DependencyProperty ShowRefreshProperty = Reg("ShowRefresh");
        public static readonly DependencyProperty ShowRevertProperty = Reg("ShowRevert");
        public static readonly DependencyProperty ShowDeleteProperty = Reg("ShowDelete");
        public static readonly DependencyProperty ShowPrintProperty = Reg("ShowPrint");
        public static readonly DependencyProperty ShowExportProperty = Reg("ShowExport");
        public static readonly DependencyProperty ShowExportToExcelProperty = Reg("ShowExportToExcel");
        public static readonly DependencyProperty ShowEmailProperty = Reg("ShowEmail");
        public static readonly DependencyProperty ShowSendMailProperty = Reg("ShowSendMail");
        public static readonly DependencyProperty ShowSMSProperty = Reg("ShowSMS");
        public static readonly DependencyProperty ShowNavigationProperty = Reg("ShowNavigation");
        public static readonly DependencyProperty Button_HtmlProperty = Reg("Button_Html");
        public static readonly DependencyProperty ShowBrowseProperty = Reg("ShowBrowse");
        public static readonly DependencyProperty ShowBrowseDataProperty = Reg("ShowBrowseData");
        public static readonly DependencyProperty ShowInfoProperty = Reg("ShowInfo");
        public static readonly DependencyProperty ShowImportProperty = Reg("ShowImport");
        public static readonly DependencyProperty ShowSearchProperty = Reg("ShowSearch");
        public static readonly DependencyProperty MouseOverColorProperty =
            DependencyProperty.Register("MouseOverColor", typeof(Brush), typeof(ActionControl), new PropertyMetadata(null));

        /// <summary>
        /// Registers a bool Show property that defaults to true and refreshes the buttons whenever
        /// it changes.
        /// </summary>
        static DependencyProperty Reg(string name)
        {
            return DependencyProperty.Register(name, typeof(bool), typeof(ActionControl),
                new PropertyMetadata(true, (d, e) => ((ActionControl)d).UpdateButtons()));
        }

        public bool ShowClose { get { return (bool)GetValue(ShowCloseProperty); } set { SetValue(ShowCloseProperty, value); } }
        public bool ShowNew { get { return (bool)GetValue(ShowNewProperty); } set { SetValue(ShowNewProperty, value); } }
        public bool ShowSave { get { return (bool)GetValue(ShowSaveProperty); } set { SetValue(ShowSaveProperty, value); } }
        public bool ShowRefresh { get { return (bool)GetValue(ShowRefreshProperty); } set { SetValue(ShowRefreshProperty, value); } }
        public bool ShowRevert { get { return (bool)GetValue(ShowRevertProperty); } set { SetValue(ShowRevertProperty, value); } }
        public bool ShowDelete { get { return (bool)GetValue(ShowDeleteProperty); } set { SetValue(ShowDeleteProperty, value); } }
        public bool ShowPrint { get { return (bool)GetValue(ShowPrintProperty); } set { SetValue(ShowPrintProperty, value); } }
        public bool ShowExport { get { return (bool)GetValue(ShowExportProperty); } set { SetValue(ShowExportProperty, value); } }
        public bool ShowExportToExcel { get { return (bool)GetValue(ShowExportToExcelProperty); } set { SetValue(ShowExportToExcelProperty, value); } }
        public bool ShowEmail { get { return (bool)GetValue(ShowEmailProperty); } set { SetValue(ShowEmailProperty, value); } }
        public bool ShowSendMail { get { return (bool)GetValue(ShowSendMailProperty); } set { SetValue(ShowSendMailProperty, value); } }
        public bool ShowSMS { get { return (bool)GetValue(ShowSMSProperty); } set { SetValue(ShowSMSProperty, value); } }
        public bool ShowNavigation { get { return (bool)GetValue(ShowNavigationProperty); } set { SetValue(ShowNavigationProperty, value); } }
        public bool Button_Html { get { return (bool)GetValue(Button_HtmlProperty); } set { SetValue(Button_HtmlProperty, value); } }
        public bool ShowBrowse { get { return (bool)GetValue(ShowBrowseProperty); } set { SetValue(ShowBrowseProperty, value); } }
        public bool ShowBrowseData { get { return (bool)GetValue(ShowBrowseDataProperty); } set { SetValue(ShowBrowseDataProperty, value); } }
        public bool ShowInfo { get { return (bool)GetValue(ShowInfoProperty); } set { SetValue(ShowInfoProperty, value); } }
        public bool ShowImport { get { return (bool)GetValue(ShowImportProperty); } set { SetValue(ShowImportProperty, value); } }
        public bool ShowSearch { get { return (bool)GetValue(ShowSearchProperty); } set { SetValue(ShowSearchProperty, value); } }
        public Brush MouseOverColor { get { return (Brush)GetValue(MouseOverColorProperty); } set { SetValue(MouseOverColorProperty, value); } }

        #endregion

        #region Functions

        /// <summary>
        /// A button with no function stays collapsed even when its Show property is true.
        /// </summary>
        Func<bool> okFunc, refreshFunc, printFunc, exportToExcelFunc, exportFunc, sendMailFunc, smsFunc, searchFunc, saveFunc, importFunc, browseFunc, infoFunc;

        /// <summary>
        /// Each setter refreshes the buttons, because setting or clearing a function shows or hides
        /// its button.
        /// </summary>
        public Func<bool> OkFunc { get { return okFunc; } set { okFunc = value; UpdateButtons(); } }
        public Func<bool> RefreshFunc { get { return refreshFunc; } set { refreshFunc = value; UpdateButtons(); } }
        public Func<bool> PrintFunc { get { return printFunc; } set { printFunc = value; UpdateButtons(); } }
        public Func<bool> ExportToExcelFunc { get { return exportToExcelFunc; } set { exportToExcelFunc = value; UpdateButtons(); } }
        public Func<bool> ExportFunc { get { return exportFunc; } set { exportFunc = value; UpdateButtons(); } }
        public Func<bool> SendMailFunc { get { return sendMailFunc; } set { sendMailFunc = value; UpdateButtons(); } }
        public Func<bool> SMSFunc { get { return smsFunc; } set { smsFunc = value; UpdateButtons(); } }
        public Func<bool> SearchFunc { get { return searchFunc; } set { searchFunc = value; UpdateButtons(); } }
        public Func<bool> SaveFunc { get { return saveFunc; } set { saveFunc = value; UpdateButtons(); } }
        public Func<bool> ImportFunc { get { return importFunc; } set { importFunc = value; UpdateButtons(); } }
        public Func<bool> BrowseFunc { get { return browseFunc; } set { browseFunc = value; UpdateButtons(); } }
        public Func<bool> InfoFunc { get { return infoFunc; } set { infoFunc = value; UpdateButtons(); } }

        #endregion

        #region Navigation

        /// <summary>Raised with the new ActiveIndex when a navigation button moves it.</summary>
        public event PageIndexhandler PagerIndexChanged
        {
            add { pagerIndexChanged += value; UpdateButtons(); }
            remove { pagerIndexChanged -= value; UpdateButtons(); }
        }

        PageIndexhandler pagerIndexChanged;

        public int TotalCount
        {
            get { return _TotalCount; }
            set { _TotalCount = value; UpdateButtons(); }
        }

        /// <summary>The index of the record shown, from 0 to TotalCount - 1.</summary>
        public int ActiveIndex
        {
            get { return activeIndex; }
            set { activeIndex = value; UpdateButtons(); }
        }

        /// <summary>
        /// Clamps index into 0..TotalCount-1 and raises the event only when the index really
        /// changes. With TotalCount 10 and ActiveIndex 9, Next asks for 10, which clamps to 9, so
        /// no event is raised.
        /// </summary>
        void MoveTo(int index)
        {
            // With no records the move is ignored and no event is raised.
            if (_TotalCount <= 0)
                return;
            index = Math.Max(0, Math.Min(index, _TotalCount - 1));
            if (index == activeIndex)
                return;
            // ActiveIndex is set before the event is raised, so handlers already read the new
            // index and the buttons are already updated.
            ActiveIndex = index;
            pagerIndexChanged?.Invoke(this, index);
        }

        #endregion

        /// <summary>Enables or disables the button that type names; names of buttons this bar lacks are ignored.</summary>
        public void EnableButton(ActionButtonType type, bool isEnabled)
        {
            foreach (var act in Map(type))
            {
                enabled[act] = isEnabled;
                if (buttons.TryGetValue(act, out var b))
                    b.IsEnabled = isEnabled && NavigationAllows(act);
            }
        }

        /// <summary>
        /// Maps the many ActionButtonType names onto this bar's actions. A name with no button here
        /// maps to nothing, so EnableButton ignores it.
        /// </summary>
        static IEnumerable<Act> Map(ActionButtonType type)
        {
            switch (type)
            {
                case ActionButtonType.Ok: case ActionButtonType.OK: case ActionButtonType.OKButton: case ActionButtonType.OkFunc:
                    return new[] { Act.Ok };
                case ActionButtonType.Refresh: case ActionButtonType.REFRESH: case ActionButtonType.RefreshFunc: case ActionButtonType.Fetch: case ActionButtonType.NetGO:
                    return new[] { Act.Refresh };
                case ActionButtonType.Print: case ActionButtonType.PRINT: case ActionButtonType.PrintFunc: case ActionButtonType.PrintOption:
                case ActionButtonType.PrintPDF: case ActionButtonType.Pdf: case ActionButtonType.PdfButton: case ActionButtonType.ExportPDF: case ActionButtonType.Report:
                    return new[] { Act.Print };
                case ActionButtonType.ExportToExcel: case ActionButtonType.Excel: case ActionButtonType.ExcelButton: case ActionButtonType.ExcelFunc:
                    return new[] { Act.Excel };
                case ActionButtonType.Export: case ActionButtonType.EXPORT:
                    // Export enables or disables the Excel button together with the Export button.
                    return new[] { Act.Export, Act.Excel };
                case ActionButtonType.SendMail: case ActionButtonType.Email: case ActionButtonType.EMAIL: case ActionButtonType.Mail: case ActionButtonType.SendMailFunc:
                    return new[] { Act.Mail };
                case ActionButtonType.SMS:
                    return new[] { Act.Sms };
                case ActionButtonType.Search: case ActionButtonType.Find: case ActionButtonType.LocateButton:
                    return new[] { Act.Search };
                case ActionButtonType.Save: case ActionButtonType.SAVE:
                    return new[] { Act.Save };
                case ActionButtonType.First: case ActionButtonType.FirstFunc:
                    return new[] { Act.First };
                case ActionButtonType.Previous:
                    return new[] { Act.Previous };
                case ActionButtonType.Next:
                    return new[] { Act.Next };
                case ActionButtonType.Last: case ActionButtonType.LastFunc:
                    return new[] { Act.Last };
                case ActionButtonType.Browse: case ActionButtonType.BROWSE: case ActionButtonType.BrowseFunc:
                    return new[] { Act.Browse };
                case ActionButtonType.Info: case ActionButtonType.INFO: case ActionButtonType.InfoFunc: case ActionButtonType.Help: case ActionButtonType.QuickInfo:
                    return new[] { Act.Info };
                default:
                    return new Act[0];
            }
        }

        void AddButton(Act act, string text, string toolTip)
        {
            // Focusable is false so a click leaves keyboard focus where it was.
            var b = new Button { Content = text, ToolTip = toolTip, Margin = new Thickness(1), MinWidth = 28, Focusable = false };
            b.Click += (s, e) => Run(act);
            // With no MouseOverColor the background is left as it is.
            b.MouseEnter += (s, e) => { if (MouseOverColor != null) b.Background = MouseOverColor; };
            // Clearing, rather than setting a brush, lets the background go back to what the style
            // or theme gives.
            b.MouseLeave += (s, e) => b.ClearValue(BackgroundProperty);
            buttons[act] = b;
            panel.Children.Add(b);
        }

        /// <summary>
        /// Navigation actions have no function and return null here; Run moves the index for them
        /// instead.
        /// </summary>
        Func<bool> FuncOf(Act act)
        {
            switch (act)
            {
                case Act.Ok: return okFunc;
                case Act.Refresh: return refreshFunc;
                case Act.Print: return printFunc;
                case Act.Excel: return exportToExcelFunc;
                case Act.Export: return exportFunc;
                case Act.Mail: return sendMailFunc;
                case Act.Sms: return smsFunc;
                case Act.Search: return searchFunc;
                case Act.Save: return saveFunc;
                case Act.Import: return importFunc;
                case Act.Browse: return browseFunc;
                case Act.Info: return infoFunc;
                default: return null;
            }
        }

        /// <summary>
        /// All Show properties default to true, so for the pairs below, setting either one to false
        /// hides the button.
        /// </summary>
        bool Shown(Act act)
        {
            switch (act)
            {
                // OK has no Show property and hides only when OkFunc is null.
                case Act.Ok: return true;
                case Act.Refresh: return ShowRefresh;
                case Act.Print: return ShowPrint;
                case Act.Excel: return ShowExportToExcel && ShowExport;
                case Act.Export: return ShowExport;
                case Act.Mail: return ShowSendMail && ShowEmail;
                case Act.Sms: return ShowSMS;
                case Act.Search: return ShowSearch;
                case Act.Save: return ShowSave;
                case Act.Import: return ShowImport;
                case Act.Browse: return ShowBrowse && ShowBrowseData;
                case Act.Info: return ShowInfo;
                // The four navigation buttons need ShowNavigation and at least one
                // PagerIndexChanged handler.
                default: return ShowNavigation && pagerIndexChanged != null;
            }
        }

        /// <summary>
        /// With ActiveIndex 0, First and Previous are disabled. With TotalCount 5 and ActiveIndex
        /// 4, Next and Last are disabled. With TotalCount 0, Next and Last are always disabled.
        /// </summary>
        bool NavigationAllows(Act act)
        {
            switch (act)
            {
                case Act.First: case Act.Previous: return activeIndex > 0;
                case Act.Next: case Act.Last: return activeIndex < _TotalCount - 1;
                default: return true;
            }
        }

        void UpdateButtons()
        {
            foreach (var pair in buttons)
            {
                bool isNav = pair.Key >= Act.First;
                // Navigation buttons have no function, so only Shown decides whether they appear.
                pair.Value.Visibility = Shown(pair.Key) && (isNav || FuncOf(pair.Key) != null) ? Visibility.Visible : Visibility.Collapsed;
                // Enabled only when the screen has not disabled the button and navigation allows
                // the move.
                pair.Value.IsEnabled = (!enabled.TryGetValue(pair.Key, out var on) || on) && NavigationAllows(pair.Key);
            }
        }

        void Run(Act act)
        {
            switch (act)
            {
                case Act.First: MoveTo(0); break;
                case Act.Previous: MoveTo(activeIndex - 1); break;
                case Act.Next: MoveTo(activeIndex + 1); break;
                case Act.Last: MoveTo(_TotalCount - 1); break;
                // The bool the function returns is not used here.
                default: FuncOf(act)?.Invoke(); break;
            }
        }

        /// <summary>
        /// Runs the button that a shortcut key stands for (Ctrl + R refresh, P print, X Excel, A mail,
        /// B browse, S save, O ok, F / U / N / L first, previous, next, last); true when one ran.
        /// </summary>
        public bool HandleShortcut(KeyEventArgs e)
        {
            // Only Ctrl on its own counts, so Ctrl+Shift+R and similar combinations are not
            // handled.
            if (Keyboard.Modifiers != ModifierKeys.Control)
                return false;
            Act act;
            switch (e.Key)
            {
                case Key.R: act = Act.Refresh; break;
                case Key.P: act = Act.Print; break;
                case Key.X: act = Act.Excel; break;
                case Key.A: act = Act.Mail; break;
                case Key.B: act = Act.Browse; break;
                case Key.S: act = Act.Save; break;
                // Ctrl + Q also runs OK.
                case Key.O: case Key.Q: act = Act.Ok; break;
                // Ctrl + F means First while the navigation buttons are shown and Search
                // otherwise.
                case Key.F: act = buttons[Act.First].IsVisible ? Act.First : Act.Search; break;
                case Key.U: act = Act.Previous; break;
                case Key.N: act = Act.Next; break;
                case Key.L: act = Act.Last; break;
                default: return false;
            }
            var b = buttons[act];
            // A hidden or disabled button does not run from its shortcut either, and the key is
            // reported as not handled.
            if (b.Visibility != Visibility.Visible || !b.IsEnabled)
                return false;
            Run(act);
            return true;
        }
    }
}
