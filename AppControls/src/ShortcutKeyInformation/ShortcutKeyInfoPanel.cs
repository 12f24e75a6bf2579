using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using AppControls;

namespace ShortcutKeyInformation
{
    /// <summary>The pop-up list of a screen's shortcut keys (action, keys, description).</summary>
    public class ShortcutKeyInfoPanel : Popup
    {
        /// <summary>
        /// Keys build up across FillGrid calls until a call passes clear.
        /// </summary>
        readonly List<tbllds> keys = new List<tbllds>();
        readonly ListView list = new ListView();

        public ShortcutKeyInfoPanel()
        {
            var columns = new GridView();
            // The bindings name properties of tbllds. If those properties are renamed, WPF leaves
            // the cells blank without raising an error.
            columns.Columns.Add(new GridViewColumn { Header = "Action", DisplayMemberBinding = new System.Windows.Data.Binding("STr1") });
            columns.Columns.Add(new GridViewColumn { Header = "Keys", DisplayMemberBinding = new System.Windows.Data.Binding("STr2") });
            columns.Columns.Add(new GridViewColumn { Header = "Description", DisplayMemberBinding = new System.Windows.Data.Binding("STr3") });
            list.View = columns;
            Child = new Border { Child = list, BorderThickness = new Thickness(1), BorderBrush = Brushes.Gray, Background = SystemColors.WindowBrush };
            Placement = PlacementMode.Center;
            // A click outside the popup closes it.
            StaysOpen = false;
        }

        /// <summary>Puts the given keys in the list; clear drops the keys listed before.</summary>
        public void FillGrid(List<tbllds> shortcutKeys, bool clear)
        {
            if (clear)
                keys.Clear();
            if (shortcutKeys != null)
                keys.AddRange(shortcutKeys);
            // List<T> raises no change notifications. Setting ItemsSource to null first makes the
            // ListView read the same list again.
            list.ItemsSource = null;
            list.ItemsSource = keys;
        }
    }
}
