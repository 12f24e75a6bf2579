// Stand-in for the DevExpress WPF core library (namespace DevExpress.Xpf.Core), which no registry serves.
// Written from this project's callers only: the window, tab control and theme name the code uses;
// no drawing of their own beyond the WPF base classes.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
    public class DXWindow : Window
    {
    }

    public class DXTabControl : TabControl
    {
    }

    public class DXTabItem : TabItem
    {
    }

    /// <summary>The application's theme name; the stand-in ships no themes, so it is only a value.</summary>
    public static class ThemeManager
    {
        public static string ApplicationThemeName { get; set; }
    }
}
