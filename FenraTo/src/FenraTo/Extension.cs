/*
 * Grid edit sessions can be rolled back. BeginEdit stores a serialized snapshot of the grid's
 * ItemsSource in TempSource, and CancelEdit rebuilds the source from that snapshot.
 */
using System.Windows.Controls;
using System.Windows;
using AppControls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.LayoutControl;
using FenraTo;

namespace FenraTo
{
    public static class Extension
    {
        public static void BeginEdit(this MyTableView vMyTableView)
        {
            // The snapshot is taken before editing starts, so it holds the rows as they were.
            vMyTableView.TempSource = Serialization.Client.Serialize(vMyTableView.Grid.ItemsSource);
            vMyTableView.BeginEditExtended();
        }

        public static void CancelEdit(this MyTableView vMyTableView)
        {
            if (vMyTableView.TempSource != null)
            {
                // The snapshot is cleared after the restore, so a second cancel keeps the current
                // rows.
                vMyTableView.Grid.ItemsSource = Serialization.Client.Deserialize(vMyTableView.TempSource);
                vMyTableView.TempSource = null;
                vMyTableView.Grid.RefreshData();
            }
            vMyTableView.CancelEditExtended();
        }
    }
}
