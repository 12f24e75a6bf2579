using AppControls;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>Opening a grid cell's editor by the column's field name (BankDPDetails).</summary>
    internal static class MyTableViewExtension
    {
        /// <summary>Opens the focused row's editor when the grid has a column of that field name.</summary>
        public static void ShowEditor(this MyTableView view, string fieldName)
        {
            if (view.Grid != null && view.Grid.Columns[fieldName] != null)
                view.ShowEditor();
        }
    }
}
