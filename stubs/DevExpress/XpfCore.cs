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
        /// <summary>The tab at index, or null.</summary>
        public DXTabItem GetTabItem(int index)
        {
            if (index < 0 || index >= Items.Count)
                return null;
            return Items[index] as DXTabItem ?? ItemContainerGenerator.ContainerFromIndex(index) as DXTabItem;
        }
    }

    public class DXTabItem : TabItem
    {
        public static readonly DependencyProperty AllowHideProperty =
            DependencyProperty.Register("AllowHide", typeof(DevExpress.Utils.DefaultBoolean), typeof(DXTabItem), new PropertyMetadata(DevExpress.Utils.DefaultBoolean.Default));

        /// <summary>Whether the tab shows a button that hides it.</summary>
        public DevExpress.Utils.DefaultBoolean AllowHide { get => (DevExpress.Utils.DefaultBoolean)GetValue(AllowHideProperty); set => SetValue(AllowHideProperty, value); }
    }

    public static class FrameworkElementExtensions
    {
        /// <summary>Sets the element's tool tip.</summary>
        public static void SetToolTip(this FrameworkElement element, object toolTip)
        {
            element.ToolTip = toolTip;
        }
    }

    /// <summary>The application's theme name; the stand-in ships no themes, so it is only a value.</summary>
    public static class ThemeManager
    {
        public static string ApplicationThemeName { get; set; }
    }
}
