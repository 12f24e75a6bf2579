using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;

namespace BLL
{
    /// <summary>
    /// Writes tables and model lists as XML files in the download folder (bllBase.getDownloadPath()),
    /// turns a model list into a DataTable, and appends log lines to a text file there.
    /// Written from its callers: DataTableToXml writes the name as given (bllTransactionBook zips
    /// that same name next), ListToXml adds ".xml" (the pledge request hands name + ".xml" to DAL).
    /// </summary>
    public static class XmlFileWriter
    {
        /// <summary>Writes the table with its schema to the download folder under fileName.</summary>
        public static void DataTableToXml(DataTable table, string fileName)
        {
            if (string.IsNullOrEmpty(table.TableName))
                table.TableName = Path.GetFileNameWithoutExtension(fileName);
            table.WriteXml(bllBase.getDownloadPath() + fileName, XmlWriteMode.WriteSchema);
        }

        /// <summary>Writes the list as a table with its schema to the download folder under fileName + ".xml".</summary>
        public static void ListToXml<T>(List<T> list, string fileName)
        {
            DataTable table = ListToDataTable(list);
            table.TableName = Path.GetFileName(fileName);
            table.WriteXml(bllBase.getDownloadPath() + fileName + ".xml", XmlWriteMode.WriteSchema);
        }

        /// <summary>One column per public readable property of T, one row per item; null gives DBNull.</summary>
        public static DataTable ListToDataTable<T>(List<T> list)
        {
            DataTable table = new DataTable(typeof(T).Name);
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            List<PropertyInfo> columns = new List<PropertyInfo>();
            foreach (PropertyInfo property in properties)
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                table.Columns.Add(property.Name, type);
                columns.Add(property);
            }
            if (list == null)
                return table;
            foreach (T item in list)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo property in columns)
                    row[property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>Appends one line of text to the download folder's fileName + ".txt".</summary>
        public static void FileWrite(string fileName, string text)
        {
            File.AppendAllText(bllBase.getDownloadPath() + fileName + ".txt", text + Environment.NewLine);
        }
    }
}
