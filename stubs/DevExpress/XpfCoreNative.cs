// Stand-in for the DevExpress WPF library (namespace DevExpress.Xpf.Core.Native), which no registry serves.
// Written from this project's callers only: visual-tree helpers and the navigation mode MyStackPanel uses.
using System;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.Native
{
    /// <summary>How focus moves past the last element of a panel.</summary>
    public enum NavigationMode
    {
        None,
        Local,
        Cycle
    }

    /// <summary>Walks the visual tree (depth first, parent before children).</summary>
    public static class LayoutHelper
    {
        public static FrameworkElement FindElement(FrameworkElement treeRoot, Predicate<FrameworkElement> predicate)
        {
            if (treeRoot == null)
                return null;
            if (predicate(treeRoot))
                return treeRoot;
            int count = VisualTreeHelper.GetChildrenCount(treeRoot);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(treeRoot, i);
                FrameworkElement found = child is FrameworkElement fe ? FindElement(fe, predicate) : FindIn(child, predicate);
                if (found != null)
                    return found;
            }
            return null;
        }

        static FrameworkElement FindIn(DependencyObject node, Predicate<FrameworkElement> predicate)
        {
            int count = VisualTreeHelper.GetChildrenCount(node);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(node, i);
                FrameworkElement found = child is FrameworkElement fe ? FindElement(fe, predicate) : FindIn(child, predicate);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static FrameworkElement FindElementByName(FrameworkElement treeRoot, string name)
        {
            return FindElement(treeRoot, e => e.Name == name);
        }

        public static void ForEachElement(FrameworkElement treeRoot, Action<FrameworkElement> action)
        {
            FindElement(treeRoot, e => { action(e); return false; });
        }

        /// <summary>True when element lies below root in the visual or logical tree.</summary>
        public static bool IsChildElement(DependencyObject root, DependencyObject element)
        {
            for (var node = element; node != null; node = GetParent(node))
            {
                if (node == root)
                    return true;
            }
            return false;
        }

        public static DependencyObject GetParent(DependencyObject element)
        {
            if (element is Visual || element is System.Windows.Media.Media3D.Visual3D)
            {
                var parent = VisualTreeHelper.GetParent(element);
                if (parent != null)
                    return parent;
            }
            return LogicalTreeHelper.GetParent(element);
        }
    }
}
