using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using DevExpress.Xpf.Grid;

namespace FenraTo
{
    /// <summary>
    /// Writes the rows of a grid to an Excel workbook in the XML spreadsheet format (the ".xml"
    /// files the screens name), one row per grid row and one column per visible grid column, in
    /// the grid's column order. Above the column captions stand the company name and the report
    /// header, one line per "|"-separated part. Columns named in vFieldNames ("A|B") are filled
    /// with the colour at the same position in vColors ("Cyan|Yellow").
    /// </summary>
    public static class ExportToExcel
    {
        /// <summary>
        /// Writes the workbook to the user's documents folder and returns its full path. vFileName
        /// gets ".xml" when it has no extension. vOnCompleted runs after the file is written (the
        /// screens restore the grid they changed for the export there). vExportMode is passed as 0
        /// by every caller and changes nothing.
        /// </summary>
        public static string ExportDataGrid(GridControl vGrid, string vFileName, string vSheetName, string vHeader, string vCompanyName,
            string vFieldNames, string vColors, string vXLVersion, int vExportMode = 0, Action vOnCompleted = null)
        {
            List<GridColumn> columns = vGrid.Columns.Where(c => c.Visible)
                .OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList();
            string[] coloredFields = (vFieldNames ?? string.Empty).Split('|');
            string[] colors = (vColors ?? string.Empty).Split('|');

            StringBuilder xml = new StringBuilder();
            xml.AppendLine("<?xml version=\"1.0\"?>");
            xml.AppendLine("<?mso-application progid=\"Excel.Sheet\"?>");
            xml.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            xml.AppendLine(" <DocumentProperties xmlns=\"urn:schemas-microsoft-com:office:office\"><Version>" + Escape(vXLVersion) + "</Version></DocumentProperties>");
            xml.AppendLine(" <Styles>");
            xml.AppendLine("  <Style ss:ID=\"Head\"><Font ss:Bold=\"1\"/></Style>");
            for (int i = 0; i < colors.Length; i++)
                if (colors[i].Trim().Length > 0)
                    xml.AppendLine("  <Style ss:ID=\"C" + i + "\"><Interior ss:Color=\"" + Escape(colors[i].Trim()) + "\" ss:Pattern=\"Solid\"/></Style>");
            xml.AppendLine(" </Styles>");
            xml.AppendLine(" <Worksheet ss:Name=\"" + Escape(string.IsNullOrWhiteSpace(vSheetName) ? "Sheet1" : vSheetName) + "\">");
            xml.AppendLine("  <Table>");

            AppendRow(xml, new[] { vCompanyName }, "Head", null);
            foreach (string line in (vHeader ?? string.Empty).Split('|').Where(l => l.Trim().Length > 0))
                AppendRow(xml, new[] { line.Trim() }, "Head", null);
            AppendRow(xml, columns.Select(c => c.HeaderCaption).ToArray(), "Head", null);

            string[] styles = columns.Select(c =>
            {
                int index = Array.IndexOf(coloredFields, c.FieldName);
                return index >= 0 && index < colors.Length && colors[index].Trim().Length > 0 ? "C" + index : null;
            }).ToArray();
            for (int row = 0; row < vGrid.VisibleRowCount; row++)
                AppendRow(xml, columns.Select(c => vGrid.GetCellValue(row, c)).ToArray(), null, styles);

            xml.AppendLine("  </Table>");
            xml.AppendLine(" </Worksheet>");
            xml.AppendLine("</Workbook>");

            string fileName = string.IsNullOrWhiteSpace(vFileName) ? "Export" : vFileName;
            if (!Path.HasExtension(fileName)) fileName += ".xml";
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), fileName);
            File.WriteAllText(path, xml.ToString(), Encoding.UTF8);

            if (vOnCompleted != null) vOnCompleted();
            return path;
        }

        static void AppendRow(StringBuilder vXml, object[] vValues, string vRowStyle, string[] vCellStyles)
        {
            vXml.Append("   <Row>");
            for (int i = 0; i < vValues.Length; i++)
            {
                string style = vCellStyles != null ? vCellStyles[i] : vRowStyle;
                object value = vValues[i];
                bool number = value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                    || value is long || value is ulong || value is float || value is double || value is decimal;
                string text = value is DateTime ? ((DateTime)value).ToString("dd/MM/yyyy")
                    : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                vXml.Append("<Cell" + (style != null ? " ss:StyleID=\"" + style + "\"" : string.Empty) + "><Data ss:Type=\""
                    + (number ? "Number" : "String") + "\">" + Escape(text) + "</Data></Cell>");
            }
            vXml.AppendLine("</Row>");
        }

        static string Escape(string vText)
        {
            return SecurityElement.Escape(vText ?? string.Empty);
        }
    }
}
