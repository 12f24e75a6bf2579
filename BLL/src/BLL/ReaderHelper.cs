using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using Model;

namespace BLL
{
    /// <summary>
    /// Extension methods for DbDataReader/DbDataRecord that route column values through
    /// ModelConverters, so callers get defaults instead of cast exceptions.
    /// </summary>
    public static class ReaderHelper
    {
        #region Reader Extension
        private const string columnName = "##ColumnNotFound##";

        /// <summary>
        /// Return a Specific table into specified generic object.
        /// </summary>
        public static IEnumerable<T> Select<T>(this DbDataReader vDbDataRecord, Func<DbDataReader, T> projection)
        {

            // The method is lazy: nothing is read until enumeration starts, and the reader must
            // stay open for the whole enumeration. Each Read moves the same reader forward, so the
            // projection has to copy values out instead of keeping the reader.
            while (vDbDataRecord.Read())
            {
                var result = projection(vDbDataRecord);
                yield return result;
            }
        }

        /// <summary>
        /// Return the column names that a table contains
        /// </summary>
        /// <param name="vDbDataRecord"></param>
        /// <returns>An array of column names</returns>
        public static string[] GetColumnNames(this DbDataReader vDbDataRecord)
        {
            // The array index lines up with the ordinal, so vColumnNames[i] names field i.
            string[] vColumnNames = new string[vDbDataRecord.FieldCount];
            for (int i = 0; i < vDbDataRecord.FieldCount; i++)
            {
                vColumnNames[i] = vDbDataRecord.GetName(i);
            }

            return vColumnNames;
        }

        public static T Single<T>(this DbDataReader reader, Func<DbDataRecord, T> projection)
        {
            // Only the first record gets projected. Returning from inside the loop stops
            // enumeration after one row, and an empty reader gives default(T).
            foreach (DbDataRecord record in reader)
            {
                return projection(record);
            }
            return default(T);
        }
        #endregion

        #region IDataReader Extensions

        /// <summary>
        /// Return a specific column of table as DateTime format.
        /// </summary>
        /// <param name="vColumnName">Specific column name</param>
        /// <returns>A DateTime value</returns>
        public static DateTime GetDateTime(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            // Indexing by a name that is not present throws IndexOutOfRangeException; these
            // getters do not check, so use HasColumn or the TryGet methods first when the column
            // is optional.
            if (vDbDataRecord[vColumnName].GetType() == typeof(String))
            {
                return ModelConverters.DateTime(Convert.ToString(vDbDataRecord[vColumnName]));
            }
            else
            {
                var vDateTime = Convert.ToString(vDbDataRecord[vColumnName]);
                // Empty text or "00000000" gives default(DateTime) before conversion runs. Otherwise
                // the value goes through the object converter; for DBNull, Convert.ToString
                // returns "", so that case is caught by the blank check.
                return ((string.IsNullOrWhiteSpace(vDateTime)) || (vDateTime == "00000000")) ? default(DateTime) : ModelConverters.DateTime(vDbDataRecord[vColumnName]);
            }
        }

        /// <summary>
        /// Return a specific column of table as DateTime format.
        /// </summary>
        /// <param name="vColumnName">Specific column name</param>
        /// <returns>A DateTime value</returns>
        public static DateTime GetDateTime(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            // A non-string value goes through the object converter, so DBNull and values that
            // can't be converted give default(DateTime) without throwing.
            if (vDbDataRecord[vColumnName].GetType() == typeof(String))
            {
                return ModelConverters.DateTime(Convert.ToString(vDbDataRecord[vColumnName]));
            }
            else
            {
                return ModelConverters.DateTime(vDbDataRecord[vColumnName]);
            }
        }

        /// <summary>
        /// Return a specific column of table as Nullable DateTime format.
        /// </summary>
        /// <param name="vColumnName">Specific column name</param>
        /// <returns>A DateTime value</returns>
        public static DateTime? GetNullableDateTime(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            // String columns go through day-first parsing; all other types go through
            // current-culture parsing with the 30 December 1899 check.
            if (vDbDataRecord[vColumnName].GetType() == typeof(String))
            {
                return ModelConverters.NullableDateTime(Convert.ToString(vDbDataRecord[vColumnName]));
            }
            else
            {
                return ModelConverters.NullableDateTime(vDbDataRecord[vColumnName]);
            }
        }

        /// <summary>
        /// Return a specific column of table as Nullable DateTime format.
        /// </summary>
        /// <param name="vColumnName">Specific column name</param>
        /// <returns>A DateTime value</returns>
        public static DateTime? GetNullableDateTime(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            if (vDbDataRecord[vColumnName].GetType() == typeof(String))
            {
                return ModelConverters.NullableDateTime(Convert.ToString(vDbDataRecord[vColumnName]));
            }
            else
            {
                return ModelConverters.NullableDateTime(vDbDataRecord[vColumnName]);
            }
        }

        /// <summary>
        /// Return a specific column value into Nullable int value format.
        /// </summary>
        /// <param name="vColumnName">Integer Column name.</param>
        /// <returns>An Nullable int value.</returns>
        public static int? GetNullableInt32(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            // The value is first turned into a string, so DBNull becomes "", which fails to parse
            // and gives 0 rather than null.
            return ModelConverters.Nullable.Int32(Convert.ToString(vDbDataRecord[vColumnName]));
        }

        /// <summary>
        /// Return a specific column value into Nullable int value format.
        /// </summary>
        /// <param name="vColumnName">String Column name.</param>
        /// <returns>An Nullable int value.</returns>
        public static int? GetNullableInt32(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Nullable.Int32(Convert.ToString(vDbDataRecord[vColumnName]));
        }

        /// <summary>
        /// Return a specific column value into Nullable double value format.
        /// </summary>
        /// <param name="vColumnName">Integer Column name.</param>
        /// <returns>An Nullable double value.</returns>
        public static double? GetNullableDouble(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            // Stringifying first turns DBNull into "", which returns 0 rather than null. Only a
            // stored zero yields null.
            return ModelConverters.Nullable.Double(Convert.ToString(vDbDataRecord[vColumnName]));
        }

        /// <summary>
        /// Return a specific column value into Nullable double value format.
        /// </summary>
        /// <param name="vColumnName">String Column name.</param>
        /// <returns>An Nullable double value.</returns>
        public static double? GetNullableDouble(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Nullable.Double(Convert.ToString(vDbDataRecord[vColumnName]));
        }

        /// <summary>
        /// Return a specific column value into byte[] value format.
        /// </summary>
        /// <param name="vColumnName">String Column name.</param>
        /// <returns>An byte[] value.</returns>
        public static byte[] GetByte(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Byte(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// Return a specific column value into byte[] value format.
        /// </summary>
        /// <param name="vColumnName">integer Column name.</param>
        /// <returns>An byte[] value.</returns>
        public static byte[] GetByte(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Byte(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// Return a specific column value into string value format.
        /// </summary>
        /// <param name="vColumnName">String Column name.</param>
        /// <returns>An string value.</returns>
        public static string GetString(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.String(vDbDataRecord[vColumnName]);
        }


        public static string GetString(this DbDataRecord vDbDataRecord, string vColumnName,bool vHasColumn)
        {
            // When vHasColumn is false, the record is never indexed and the result is null instead
            // of an empty string. Callers can get the flag once from HasColumn.
            return vHasColumn ? ModelConverters.String(vDbDataRecord[vColumnName]) : null;
        }
        /// <summary>
        /// Return a specific column value into string value format.
        /// </summary>
        /// <param name="vColumnName">String Column name.</param>
        /// <returns>An string value.</returns>
        public static string GetString(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.String(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// Return a specific column value into double value format.
        /// </summary>
        /// <param name="vColumnName">String Column name.</param>
        /// <returns>An double value.</returns>
        public static double GetDouble(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Double(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// Return a specific column value into double value format.
        /// </summary>
        /// <param name="vColumnName">String Column name.</param>
        /// <returns>An double value.</returns>
        public static double GetDouble(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Double(vDbDataRecord[vColumnName]);
        }


        /// <summary>
        /// Return a specific column value into boolean value format. 
        /// </summary>
        /// <param name="vColumnName">String Column name.</param>
        /// <returns>An boolean value</returns>
        public static bool GetBoolean(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Boolean(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// Return a specific column value into boolean value format.
        /// </summary>
        /// <param name="vColumnName">Integer Column name.</param>
        /// <returns>An boolean value</returns>
        public static bool GetBoolean(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Boolean(vDbDataRecord[vColumnName]);
        }

        public static string GetStringWithoutTrim(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            // The raw value is passed to the converter, like the name-based overload.
            return ModelConverters.StringWithoutTrim(vDbDataRecord[vColumnName]);
        }

        public static string GetStringWithoutTrim(this DbDataRecord vDbDataRecord, string vColumnName)
        {

            return ModelConverters.StringWithoutTrim(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// Check whether the table has specified column or not.
        /// </summary>
        /// <param name="vColumnName">Specific column name</param>
        /// <returns>It return true if column exist, it return false,if it don't exist</returns>
        public static bool HasColumn(this DbDataRecord dr, string columnName)
        {
            // Matching ignores case, while TryGet* uses a case-sensitive Contains on the name
            // array; a column can pass here and still be skipped there.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Return a specific column value into integer value format.
        /// </summary>
        /// <param name="vColumnName">string Column name.</param>
        /// <returns>An int value.</returns>
        public static int GetInt16(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            // The short result is widened to int, so out-of-range or non-integer values still come
            // back as 0.
            return ModelConverters.Int16(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// Return a specific column value into integer value format.
        /// </summary>
        /// <param name="vColumnName">integer Column name.</param>
        /// <returns>An int value.</returns>
        public static int GetInt16(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Int16(vDbDataRecord[vColumnName]);
        }





        /// <summary>
        /// Return a specific column value into integer value format.
        /// </summary>
        /// <param name="vColumnName">string Column name.</param>
        /// <returns>An int value.</returns>
        public static int GetInt32(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Int32(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// Return a specific column value into integer value format.
        /// </summary>
        /// <param name="vColumnName">integer Column name.</param>
        /// <returns>An int value.</returns>
        public static int GetInt32(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Int32(vDbDataRecord[vColumnName]);
        }

        #region Extension for long

        /// <summary>
        /// Return a specific column value into long value format.
        /// </summary>
        /// <param name="vColumnName">string Column name.</param>
        /// <returns>A long value.</returns>
        public static long GetInt64(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Int64(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// Return a specific column value into long value format.
        /// </summary>
        /// <param name="vColumnName">integer Column name.</param>
        /// <returns>A long value.</returns>
        public static long GetInt64(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Int64(vDbDataRecord[vColumnName]);
        }

        #endregion

        #region Extensions for ColumnName to handle duplication

        /// <summary>
        /// This extension is to identify the column is exists or not in the table. n
        /// It will return string if the column exists.
        /// If the column is not exists, it return null
        /// </summary>
        /// <param name="vDbDataRecord">IDataReader Extension</param>
        /// <param name="vColumnName">Column name to check</param>
        /// <param name="vColumns">A array column names from recordset. GetColumnNames(...) can be uesd</param>
        /// <returns>Return a string value if the column exists, otherwise return null</returns>
        public static String TryGetString(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            // Array Contains uses an ordinal, case-sensitive comparison, so vColumns must carry
            // the reader's exact spelling. Passing the result of GetColumnNames(reader), computed
            // once, avoids scanning the schema for every row.
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.String(vDbDataRecord[vColumnName]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This extension is to identify the column is exists or not in the table. n
        /// It will return int if the column exists.
        /// If the column is not exists, it return zero
        /// </summary>
        /// <param name="vDbDataRecord">IDataReader Extension</param>
        /// <param name="vColumnName">Column name to check</param>
        /// <param name="vColumns">A array column names from recordset. GetColumnNames(...) can be uesd</param>
        /// <returns>Return a int value if the column exists, otherwise return Zero.</returns>
        public static Int32 TryGetInt32(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.Int32(vDbDataRecord[vColumnName]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// This extension is to identify the column is exists or not in the table. n
        /// It will return DateTime if the column exists.
        /// If the column is not exists, it return DateTime default value
        /// </summary>
        /// <param name="vDbDataRecord">IDataReader Extension</param>
        /// <param name="vColumnName">Column name to check</param>
        /// <param name="vColumns">A array column names from recordset. GetColumnNames(...) can be uesd</param>
        /// <returns>Return a DateTime value if the column exists, otherwise return DateTime default value.</returns>
        public static DateTime TryGetDateTime(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                if (vDbDataRecord[vColumnName].GetType() == typeof(String))
                {
                    return ModelConverters.DateTime(Convert.ToString(vDbDataRecord[vColumnName]));
                }
                else
                {
                    return ModelConverters.DateTime(vDbDataRecord[vColumnName]);
                }
            }
            else
                return default(DateTime);
        }


        #endregion
        #endregion
    }
}
