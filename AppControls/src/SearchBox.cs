using System;
using System.Globalization;
using DevExpress.Data;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;

namespace AppControls
{
    /// <summary>
    /// Builds the columns of a search grid from '|'-separated lists: headers, field names, visible
    /// (Y/N), widths, data types (C text, N number) and totals (Y: sum at the foot).
    /// </summary>
    public class SearchBox : IDisposable
    {
        /// <summary>The grid the columns were last generated for.</summary>
        public GridControl GridControl { get; private set; }

        /// <summary>
        /// Fields are matched to the other lists by position. A short or blank entry takes a
        /// default: the field name as header, visible, the grid's own width, text type and no
        /// total.
        /// </summary>
        public void Generate(string headers, string fieldNames, string visible, string widths, string dataTypes, string summaries, GridControl grid, string filter = null)
        {
            // This is set before the early return, so a call with a null grid also clears the grid
            // recorded by an earlier call.
            GridControl = grid;
            if (grid == null || string.IsNullOrEmpty(fieldNames))
                return;
            var header = Split(headers);
            var field = Split(fieldNames);
            var show = Split(visible);
            var width = Split(widths);
            var type = Split(dataTypes);
            var summary = Split(summaries);
            for (int i = 0; i < field.Length; i++)
            {
                var name = field[i].Trim();
                if (name.Length == 0)
                    continue;
                var column = new GridColumn
                {
                    FieldName = name,
                    Header = At(header, i) ?? name,
                    Visible = !string.Equals(At(show, i), "N", StringComparison.OrdinalIgnoreCase),
                };
                // Widths are parsed with the invariant culture, so "80.5" reads the same under any
                // locale. Zero, negative or unparsable widths keep the grid's default.
                if (double.TryParse(At(width, i), NumberStyles.Float, CultureInfo.InvariantCulture, out var w) && w > 0)
                    column.Width = w;
                if (string.Equals(At(type, i), "N", StringComparison.OrdinalIgnoreCase))
                    column.EditSettings = new TextEditSettings { DisplayFormat = "n2", HorizontalContentAlignment = EditSettingsHorizontalAlignment.Right };
                // A field already in the grid keeps its existing column and the new one is
                // dropped. The total below is added either way, so every call adds its own sum
                // item.
                if (grid.Columns[name] == null)
                    grid.Columns.Add(column);
                if (string.Equals(At(summary, i), "Y", StringComparison.OrdinalIgnoreCase))
                    grid.TotalSummary.Add(new GridSummaryItem { FieldName = name, SummaryType = SummaryItemType.Sum, DisplayFormat = "{0:n2}" });
            }
        }

        /// <summary>Builds the columns of the grid that view belongs to.</summary>
        public void Generate(string headers, string fieldNames, string visible, string widths, string dataTypes, string summaries, TableView view, string filter = null)
        {
            Generate(headers, fieldNames, visible, widths, dataTypes, summaries, view?.Grid, filter);
        }

        public void Dispose()
        {
            GridControl = null;
        }

        static string[] Split(string list)
        {
            // A null list becomes one empty entry, so At returns null for every index.
            return (list ?? string.Empty).Split('|');
        }

        static string At(string[] values, int index)
        {
            // Returns the trimmed entry, or null when the index is past the end or the entry is
            // blank. For example, "A||C" gives null at index 1.
            return index < values.Length && values[index].Trim().Length > 0 ? values[index].Trim() : null;
        }
    }
}
