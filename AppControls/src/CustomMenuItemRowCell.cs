using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;

namespace AppControls
{
    /// <summary>
    /// A cell menu item that exports the rows of GridControl to a file the user chooses, as
    /// comma-separated text that Excel opens (visible columns, header row first).
    /// </summary>
    public class CustomMenuItemRowCell : BarButtonItem
    {
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), typeof(CustomMenuItemRowCell), new PropertyMetadata(null, (d, e) => ((CustomMenuItemRowCell)d).Content = e.NewValue));
        public static readonly DependencyProperty GridControlProperty =
            DependencyProperty.Register("GridControl", typeof(GridControl), typeof(CustomMenuItemRowCell), new PropertyMetadata(null));
        public static readonly DependencyProperty ExportTargetProperty =
            DependencyProperty.Register("ExportTarget", typeof(string), typeof(CustomMenuItemRowCell), new PropertyMetadata(null));

        public CustomMenuItemRowCell()
        {
            ItemClick += (s, e) => Export();
        }

        public string Caption { get { return (string)GetValue(CaptionProperty); } set { SetValue(CaptionProperty, value); } }
        public GridControl GridControl { get { return (GridControl)GetValue(GridControlProperty); } set { SetValue(GridControlProperty, value); } }

        /// <summary>What is exported ("Gridview": the grid's rows).</summary>
        public string ExportTarget { get { return (string)GetValue(ExportTargetProperty); } set { SetValue(ExportTargetProperty, value); } }

        void Export()
        {
            var grid = GridControl;
            if (grid == null)
                return;
            // The file is always written as .csv, whatever ExportTarget holds.
            var dialog = new SaveFileDialog { Filter = "CSV (Excel)|*.csv", DefaultExt = ".csv" };
            // When the dialog is cancelled or closed, nothing is written.
            if (dialog.ShowDialog() != true)
                return;
            // Overwrites an existing file. Encoding.UTF8 writes a byte-order mark, which helps
            // Excel read non-ASCII text; write errors are not caught here.
            File.WriteAllText(dialog.FileName, ToCsv(grid), Encoding.UTF8);
        }

        /// <summary>The visible columns of grid and every row, as comma-separated text.</summary>
        public static string ToCsv(GridControl grid)
        {
            // Visible columns are ordered by VisibleIndex, and any with a negative index go last.
            var columns = grid.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList();
            var text = new StringBuilder();
            text.AppendLine(string.Join(",", columns.Select(c => Quote(c.HeaderCaption))));
            for (int row = 0; row < grid.VisibleRowCount; row++)
                text.AppendLine(string.Join(",", columns.Select(c => Quote(grid.GetCellDisplayText(row, c)))));
            return text.ToString();
        }

        /// <summary>
        /// Quotes a field only when it holds a comma, quote or line break, and doubles any inner
        /// quotes: a,"b becomes "a,""b". Null becomes an empty field.
        /// </summary>
        static string Quote(string value)
        {
            value = value ?? string.Empty;
            return value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }
    }
}
