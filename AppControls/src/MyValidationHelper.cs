using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

namespace AppControls
{
    /// <summary>
    /// Checks a screen before it saves: every editor under the root validates its value again, and
    /// the screen is valid when no editor, binding or grid view holds a validation error.
    /// </summary>
    public static class MyValidationHelper
    {
        public static bool IsValid(DependencyObject root)
        {
            bool valid = true;
            foreach (var element in Tree(root))
            {
                if (element is BaseEdit edit && edit.IsEnabled && !edit.DoValidate())
                    valid = false;
                else if (element is DataViewBase view && view.ValidationError != null)
                    valid = false;
                else if (Validation.GetHasError(element))
                    valid = false;
            }
            return valid;
        }

        /// <summary>Checks control (an editor, a grid view, or a panel of controls) on the screen root.</summary>
        public static bool IsValid(DependencyObject control, DependencyObject root)
        {
            if (control == null)
                return IsValid(root);
            if (control is DataViewBase view && (view.ValidationError != null || view.Grid != null && !IsValid(view.Grid)))
                return false;
            return IsValid(control);
        }

        /// <summary>The element and everything below it, in the logical and the visual tree.</summary>
        static IEnumerable<DependencyObject> Tree(DependencyObject root)
        {
            var seen = new HashSet<DependencyObject>();
            var pending = new Stack<DependencyObject>();
            pending.Push(root);
            while (pending.Count > 0)
            {
                var node = pending.Pop();
                if (node == null || !seen.Add(node))
                    continue;
                yield return node;
                foreach (var child in LogicalTreeHelper.GetChildren(node).OfType<DependencyObject>())
                    pending.Push(child);
                if (node is Visual || node is System.Windows.Media.Media3D.Visual3D)
                {
                    int count = VisualTreeHelper.GetChildrenCount(node);
                    for (int i = 0; i < count; i++)
                        pending.Push(VisualTreeHelper.GetChild(node, i));
                }
            }
        }
    }
}
