/*
 * Extension methods that read typed values out of a DataRow column, looked up either by name or by
 * position, plus one helper that re-encodes raw image bytes. Each getter reads the cell as an
 * object and hands it to the matching Model.ModelConverters routine, so any null or DBNull
 * handling lives there. The DateTime getters first look at the column's declared type so that text
 * columns reach the string overload of the converter. The Try variants check that the named column
 * exists and return a default value when it does not.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BLL
{
    public static class BLLConverter
    {

        #region DataRow
        /// <summary>
        /// Picks between the string and object overloads of ModelConverters.DateTime by the
        /// column's declared DataType, so a text column such as one holding "2020-01-31" is parsed
        /// as a string.
        /// </summary>
        public static System.DateTime GetDateTime(this DataRow vDataRow, string vColumnName)
        {
            // With a name that is not in the table, the DataColumnCollection indexer returns null
            // and the DataType read below throws NullReferenceException; TryGetDateTime avoids
            // this by calling Contains first.
            var column = vDataRow.Table.Columns[vColumnName];
            if (column.DataType == typeof(string))
            {
                // Convert.ToString turns DBNull into an empty string, so the string overload gets
                // "" rather than DBNull for a null cell.
                return Model.ModelConverters.DateTime(Convert.ToString(vDataRow[vColumnName]));
            }
            else
            {
                return Model.ModelConverters.DateTime(vDataRow[vColumnName]);
            }
        }
        /// <summary>
        /// Same choice as the name-based overload, but by position; an index outside the column
        /// range makes the indexer throw IndexOutOfRangeException.
        /// </summary>
        public static System.DateTime GetDateTime(this DataRow vDataRow, int vColumnName)
        {
            var column = vDataRow.Table.Columns[vColumnName];
            if (column.DataType == typeof(string))
            {
                return Model.ModelConverters.DateTime(Convert.ToString(vDataRow[vColumnName]));
            }
            else
            {
                return Model.ModelConverters.DateTime(vDataRow[vColumnName]);
            }
        }
        /// <summary>
        /// Same type check as GetDateTime, but returns DateTime? through
        /// ModelConverters.NullableDateTime so that the converter can report a missing value.
        /// </summary>
        public static System.DateTime? GetNullableDateTime(this DataRow vDataRow, string vColumnName)
        {
            var column = vDataRow.Table.Columns[vColumnName];
            if (column.DataType == typeof(string))
            {
                return Model.ModelConverters.NullableDateTime(Convert.ToString(vDataRow[vColumnName]));
            }
            else
            {
                return Model.ModelConverters.NullableDateTime(vDataRow[vColumnName]);
            }
        }

        public static System.DateTime? GetNullableDateTime(this DataRow vDataRow, int vColumnName)
        {
            var column = vDataRow.Table.Columns[vColumnName];
            if (column.DataType == typeof(string))
            {
                return Model.ModelConverters.NullableDateTime(Convert.ToString(vDataRow[vColumnName]));
            }
            else
            {
                return Model.ModelConverters.NullableDateTime(vDataRow[vColumnName]);
            }
        }

        /// <summary>
        /// Every cell is turned into text with Convert.ToString before it reaches the nullable
        /// converter, so a DBNull cell arrives as "" and a numeric cell such as 42 arrives as "42".
        /// </summary>
        public static int? GetNullableInt32(this DataRow vDataRow, int vColumnName)
        {
            return Model.ModelConverters.Nullable.Int32(Convert.ToString(vDataRow[vColumnName]));
        }
        public static int? GetNullableInt32(this DataRow vDataRow, string vColumnName)
        {
            return Model.ModelConverters.Nullable.Int32(Convert.ToString(vDataRow[vColumnName]));
        }

        /// <summary>
        /// Same text-first path as GetNullableInt32, ending in ModelConverters.Nullable.Double.
        /// </summary>
        public static double? GetNullableDouble(this DataRow vDataRow, int vColumnName)
        {
            return Model.ModelConverters.Nullable.Double(Convert.ToString(vDataRow[vColumnName]));
        }
        public static double? GetNullableDouble(this DataRow vDataRow, string vColumnName)
        {
            return Model.ModelConverters.Nullable.Double(Convert.ToString(vDataRow[vColumnName]));
        }
        public static byte[] GetByte(this DataRow vDataRow, string vColumnName)
        {
            return Model.ModelConverters.Byte(vDataRow[vColumnName]);
        }
        public static byte[] GetByte(this DataRow vDataRow, int vColumnName)
        {
            return Model.ModelConverters.Byte(vDataRow[vColumnName]);
        }
        public static string GetString(this DataRow vDataRow, string vColumnName)
        {
            return Model.ModelConverters.String(vDataRow[vColumnName]);
        }
        public static string GetString(this DataRow vDataRow, int vColumnName)
        {
            return Model.ModelConverters.String(vDataRow[vColumnName]);
        }
        /// <summary>
        /// Returns null when the table has no column of that name, so a missing column and a value
        /// the converter maps to null look the same to the caller.
        /// </summary>
        public static string TryGetString(this DataRow vDataRow, string vColumnName)
        {
            if (vDataRow.Table.Columns.Contains(vColumnName))
            {
                return Model.ModelConverters.String(vDataRow[vColumnName]);
            }
            else
            {
                return null;
            }
        }
        public static double GetDouble(this DataRow vDataRow, string vColumnName)
        {
            return Model.ModelConverters.Double(vDataRow[vColumnName]);
        }
        public static double GetDouble(this DataRow vDataRow, int vColumnName)
        {
            return Model.ModelConverters.Double(vDataRow[vColumnName]);
        }
        public static bool GetBoolean(this DataRow vDataRow, string vColumnName)
        {
            return Model.ModelConverters.Boolean(vDataRow[vColumnName]);
        }
        public static bool GetBoolean(this DataRow vDataRow, int vColumnName)
        {
            return Model.ModelConverters.Boolean(vDataRow[vColumnName]);
        }
        public static string GetStringWithoutTrim(this DataRow vDataRow, int vColumnName)
        {
            return Model.ModelConverters.StringWithoutTrim(vDataRow[vColumnName]);
        }
        public static string GetStringWithoutTrim(this DataRow vDataRow, string vColumnName)
        {
            return Model.ModelConverters.StringWithoutTrim(vDataRow[vColumnName]);
        }
        public static int GetInt16(this DataRow vDataRow, string vColumnName)
        {
            return Model.ModelConverters.Int16(vDataRow[vColumnName]);
        }
        public static int GetInt16(this DataRow vDataRow, int vColumnName)
        {
            return Model.ModelConverters.Int16(vDataRow[vColumnName]);
        }
        public static int GetInt32(this DataRow vDataRow, string vColumnName)
        {
            return Model.ModelConverters.Int32(vDataRow[vColumnName]);
        }
        public static int GetInt32(this DataRow vDataRow, int vColumnName)
        {
            return Model.ModelConverters.Int32(vDataRow[vColumnName]);
        }
        /// <summary>
        /// A missing column gives 0, the same result as a column whose value converts to 0.
        /// </summary>
        public static int TryGetInt32(this DataRow vDataRow, string vColumnName)
        {
            if (vDataRow.Table.Columns.Contains(vColumnName))
            {
                return Model.ModelConverters.Int32(vDataRow[vColumnName]);
            }
            else
            {
                return default(int);
            }
        }
        /// <summary>
        /// Checks Contains before the lookup, then applies the same string-or-object choice as
        /// GetDateTime; a missing column gives DateTime.MinValue.
        /// </summary>
        public static System.DateTime TryGetDateTime(this DataRow vDataRow, string vColumnName)
        {
            if (vDataRow.Table.Columns.Contains(vColumnName))
            {
                var column = vDataRow.Table.Columns[vColumnName];
                if (column.DataType == typeof(string))
                {
                    return Model.ModelConverters.DateTime(Convert.ToString(vDataRow[vColumnName]));
                }
                else
                {
                    return Model.ModelConverters.DateTime(vDataRow[vColumnName]);
                }
            }
            else return default(System.DateTime);
        }
        public static long GetInt64(this DataRow vDataRow, string vColumnName)
        {
            return Model.ModelConverters.Int64(vDataRow[vColumnName]);
        }
        public static long GetInt64(this DataRow vDataRow, int vColumnName)
        {
            return Model.ModelConverters.Int64(vDataRow[vColumnName]);
        }        
        #endregion

        #region Image
        /// <summary>
        /// Decodes the input bytes as an image and saves them again in the given imgFormat, which
        /// is not always JPEG despite the method name; returns null when vByte is not a byte array.
        /// </summary>
        public static byte[] ConvertToJpegByte(object vByte, ImageFormat imgFormat)
        {
            byte[] result = null;
            // The "as" cast yields null for null, DBNull or any non-array value, which skips
            // decoding and returns null.
            var b = vByte as byte[];
            if (b != null)
            {
                using (var ms = new MemoryStream(b))
                {
                    // The source stream is disposed only after the image, because Image.FromStream
                    // needs its stream to stay open for as long as the image exists; bytes that
                    // are not a valid image make FromStream throw ArgumentException.
                    using (var image = Image.FromStream(ms))
                    {
                        using (var output = new MemoryStream())
                        {
                            image.Save(output, imgFormat);
                            // ToArray copies the encoded bytes out before the output stream is
                            // disposed.
                            result = output.ToArray();
                        }
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
