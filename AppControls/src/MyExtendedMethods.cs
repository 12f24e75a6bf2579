using System.Windows;
using DevExpress.Xpf.Core.Native;

namespace AppControls
{
    /// <summary>Helpers for groups of controls.</summary>
    public static class MyExtendedMethods
    {
        /// <summary>Enables or disables an element and so everything in it.</summary>
        public static void IsEnabled(UIElement element, bool value)
        {
            if (element != null)
                element.IsEnabled = value;
        }

        /// <summary>The element of type T named name below root, or null.</summary>
        public static T FindControlByType<T>(FrameworkElement root, string name) where T : FrameworkElement
        {
            return LayoutHelper.FindElement(root, e => e is T && e.Name == name) as T
                ?? LogicalTreeHelper.FindLogicalNode(root, name) as T;
        }
    }
}
