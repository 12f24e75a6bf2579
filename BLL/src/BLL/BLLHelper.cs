/*
 * Shared helpers for the business layer: reading parts of enum Description attributes, debug-only
 * timing and schema dumps, and building ComboBoxSource lists from readers and tables. The timing
 * pair shares one static start time, so AnalyseStartTime must run before AnalyseEndTime, and that
 * value is common to all callers. The diagnostic methods print only when a debugger is attached
 * and then break into it. The combo box builders map a display column and a value column to
 * ComboBoxData items, set an identity unless it is the "dummy" sentinel, and can append a default
 * entry at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    public static class BLLHelper
    {
        /// <summary>
        /// Returns the text before the first comma of the Description, for example "Active" from
        /// "Active,A"; without an attribute it falls back to the enum name.
        /// </summary>
        public static string GetFirstEnumDescription(Enum value)
        {
            var enumDescription = GetEnumDescription(value);

            var vDescriptions = enumDescription.Split(',');
            // Split always returns at least one element, so this yields the whole description when
            // it has no comma.
            return vDescriptions.Length > 0 ? vDescriptions[0] : string.Empty;
        }

        /// <summary>
        /// Returns the text after the first comma without trimming, so "Active, A" gives " A" with
        /// a leading space; with no comma the result is an empty string.
        /// </summary>
        public static string GetSecondEnumDescription(Enum value)
        {
            var enumDescription = GetEnumDescription(value);

            var vDescriptions = enumDescription.Split(',');
            return vDescriptions.Length > 1 ? vDescriptions[1] : string.Empty;
        }

        private static string GetEnumDescription(Enum value)
        {
            // The field is looked up by the value's name, so the Description attribute belongs to
            // that single named member of the enum.
            var info = value.GetType().GetField(value.ToString());
            var attributes = (DescriptionAttribute[])info.GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Only the first DescriptionAttribute is used; a member without one yields its name,
            // for example "Red".
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }

        /// <summary>
        /// Process-wide start mark shared by all callers; null means that no measurement is in
        /// progress.
        /// </summary>
        private static DateTime? analyseStartTime;

        public static void AnalyseStartTime()
        {
            analyseStartTime = DateTime.Now;
        }
        public static void AnalyseEndTime()
        {
            if (analyseStartTime.HasValue)
            {
                // The elapsed time is a TimeSpan formatted as text, for example "00:00:01.2500000"
                // for one and a quarter seconds.
                string text = DateTime.Now.Subtract(analyseStartTime.Value).ToString();

                if (Debugger.IsAttached)
                {
                    Debug.WriteLine(text);
                    Debugger.Break();
                }

                // Cleared so a second AnalyseEndTime without a new start does nothing.
                analyseStartTime = null;
            }
        }

        /// <summary>
        /// Loads every remaining result set of the reader into tables named Tabel0, Tabel1 and so
        /// on; because this reads the rows, the caller cannot read them afterwards.
        /// </summary>
        public static void AnalyseAllData(this DbDataReader vDbDataReader)
        {
            DataSet ds = new DataSet();
            try
            {
                string vMustKnow = string.Empty;
                string vStacktrace = string.Empty;

                string tabelName = "Tabel";
                int tabelNumber = 0;
                // DataTable.Load moves the reader on to the next result set and closes it after
                // the last one, so the loop ends through IsClosed or through an empty result set.
                while (!vDbDataReader.IsClosed && vDbDataReader.HasRows)
                {
                    DataTable dataTable = new DataTable(tabelName + tabelNumber);
                    dataTable.Load(vDbDataReader);
                    ds.Tables.Add(dataTable);
                    tabelNumber++;
                }
            }
            catch (Exception)
            {

                // Under a debugger, the tables loaded so far are written out before the break, to
                // show how far loading got.
                if (Debugger.IsAttached)
                {
                    Debug.WriteLine(ds);
                    Debugger.Break();
                }
                // The fixed identifier is passed to DALException.SendException, and the bare throw
                // then rethrows the original exception with its stack trace.
                DALException.SendException("58f5fe52-3291-4cf0-80bc-13fe301c3e45", string.Empty);
                throw;
            }
        }

        /// <summary>
        /// Uses only FieldCount and GetName, so it does not move the reader and can run before any
        /// rows are read.
        /// </summary>
        public static void AnalyseColumnNames(this DbDataReader vDbDataReader)
        {
            var vMustKnow = string.Empty;
            var vStacktrace = string.Empty;
            int i = 0;
            while (i < vDbDataReader.FieldCount)
            {
                vMustKnow = vMustKnow + vDbDataReader.GetName(i) + Environment.NewLine;
                vStacktrace = vStacktrace + vDbDataReader.GetName(i) + " : " + Environment.NewLine;
                i++;
            }

            if (Debugger.IsAttached)
            {
                Debug.WriteLine(vMustKnow);
                Debugger.Break();
            }
        }
        /// <summary>
        /// Writes one column name per line under a debugger; a table with no columns writes an
        /// empty string.
        /// </summary>
        public static void AnalyseColumnNames(this DataTable vDataTable)
        {
            var vMustKnow = string.Empty;
            var vStacktrace = string.Empty;
            foreach (DataColumn column in vDataTable.Columns)
            {
                vMustKnow = vMustKnow + column.ColumnName + Environment.NewLine;
                vStacktrace = vStacktrace + column.ColumnName + " : " + column.DataType + Environment.NewLine;
            }

            if (Debugger.IsAttached)
            {
                Debug.WriteLine(vMustKnow);
                Debugger.Break();
            }
        }
        /// <summary>
        /// Writes a blank line and the table name before each table's columns, so the output for
        /// several tables stays apart.
        /// </summary>
        public static void AnalyseColumnNames(this DataSet vDataSet)
        {
            var vMustKnow = string.Empty;

            foreach (DataTable table in vDataSet.Tables)
            {
                vMustKnow += Environment.NewLine;
                vMustKnow = vMustKnow + table.TableName + Environment.NewLine;
                foreach (DataColumn column in table.Columns)
                {
                    vMustKnow = vMustKnow + column.ColumnName + Environment.NewLine;
                }
            }

            if (Debugger.IsAttached)
            {
                Debug.WriteLine(vMustKnow);
                Debugger.Break();
            }
        }

        /// <summary>
        /// Returns null when the reader has no rows, unlike the index-based overloads, which return
        /// an empty source.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(this DbDataReader vDbDataReader, string vDisplayMember, string vValueMember, bool vAddDefault = false)
        {
            var cbs = new ComboBoxSource();

            if (!vDbDataReader.HasRows) return null;

            // Enumerating a DbDataReader yields each row as a DbDataRecord; the Select is lazy, so
            // the rows are read only when AddRange runs below, and that reads the current result
            // set to its end.
            var comboBoxDatas = vDbDataReader.Cast<DbDataRecord>().Select(s => new ComboBoxData
            {
                CValueMember = ReaderHelper.GetString(s, vValueMember),
                DisplayMember = ReaderHelper.GetString(s, vDisplayMember)
            });

            cbs.AddRange(comboBoxDatas);

            // The default entry with null value and display text is appended after the data rows,
            // not placed first.
            if (vAddDefault)
            {
                cbs.Add(new ComboBoxData()
                {
                    CValueMember = null,
                    DisplayMember = null,
                });
            }

            return cbs;
        }

        /// <summary>
        /// Reads by column index with DbDataRecord.GetString, which throws InvalidCastException for
        /// DBNull or for a column that is not text, then trims both values.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(this DbDataReader vDbDataReader, int vDisplayMember, int vValueMember, bool vAddDefault = false)
        {
            var cbs = new ComboBoxSource();

            // With no rows this gives an empty source rather than null.
            if (!vDbDataReader.HasRows) return cbs;

            var comboBoxDatas = vDbDataReader.Cast<DbDataRecord>().Select(s => new ComboBoxData
            {
                CValueMember = s.GetString(vValueMember).Trim(),
                DisplayMember = s.GetString(vDisplayMember).Trim()
            });

            cbs.AddRange(comboBoxDatas);

            if (vAddDefault)
            {
                cbs.Add(new ComboBoxData()
                {
                    CValueMember = null,
                    DisplayMember = null,
                });
            }

            return cbs;
        }
        /// <summary>
        /// Reads and trims by index exactly as the FillComboBoxSource overload with indexes does.
        /// </summary>
        public static ComboBoxSource FillComboBoxSourceWithTrim(this DbDataReader vDbDataReader, int vDisplayMember, int vValueMember, bool vAddDefault = false)

        {
            var cbs = new ComboBoxSource();

            if (!vDbDataReader.HasRows) return cbs;

            var comboBoxDatas = vDbDataReader.Cast<DbDataRecord>().Select(s => new ComboBoxData
            {
                CValueMember = s.GetString(vValueMember).Trim(),
                DisplayMember = s.GetString(vDisplayMember).Trim()
            });

            cbs.AddRange(comboBoxDatas);

            if (vAddDefault)
            {
                cbs.Add(new ComboBoxData()
                {
                    CValueMember = null,
                    DisplayMember = null,
                });
            }

            return cbs;
        }
        /// <summary>
        /// Reads through ReaderHelper.GetStringWithoutTrim, and returns null when the reader has no
        /// rows.
        /// </summary>
        public static ComboBoxSource FillComboBoxSourceWithTrim(this DbDataReader vDbDataReader, string vDisplayMember, string vValueMember, bool vAddDefault = false)
        {
            var cbs = new ComboBoxSource();

            if (!vDbDataReader.HasRows) return null;

            var comboBoxDatas = vDbDataReader.Cast<DbDataRecord>().Select(s => new ComboBoxData
            {
                CValueMember = ReaderHelper.GetStringWithoutTrim(s, vValueMember),
                DisplayMember = ReaderHelper.GetStringWithoutTrim(s, vDisplayMember)
            });

            cbs.AddRange(comboBoxDatas);

            if (vAddDefault)
            {
                cbs.Add(new ComboBoxData()
                {
                    CValueMember = null,
                    DisplayMember = null,
                });
            }

            return cbs;
        }
        /// <summary>
        /// These short overloads pass the "dummy" identity, so Identity stays unset, and use the
        /// addDefault flag given, or false when there is none.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(this DataTable vDataTable, string vDisplayMember, string vValueMember)
        {
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "dummy", false);
        }
        public static ComboBoxSource FillComboBoxSource(this DataTable vDataTable, int vDisplayMember, int vValueMember)
        {
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "dummy", false);
        }
        public static ComboBoxSource FillComboBoxSource(this DataTable vDataTable, string vDisplayMember, string vValueMember, bool vAddDefault)
        {
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "dummy", vAddDefault);
        }
        public static ComboBoxSource FillComboBoxSource(this DataTable vDataTable, int vDisplayMember, int vValueMember, bool vAddDefault)
        {
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "dummy", vAddDefault);
        }

        /// <summary>
        /// Has no null check on the table, so a null table throws NullReferenceException at Rows.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, int vDisplayMember, int vValueMember, string vComboBoxIdentity, bool vAddDefault)
        {
            ComboBoxSource cbs = null;

            // An empty table returns null before the default entry could be added, so vAddDefault
            // has no effect on an empty table.
            if (vDataTable.Rows.Count <= 0) return null;

            cbs = new ComboBoxSource();

            foreach (DataRow row in vDataTable.Rows)
            {
                cbs.Add(new ComboBoxData
                {
                    DisplayMember = row.GetString(vDisplayMember),
                    CValueMember = row.GetString(vValueMember)
                });
            }

            // "dummy" is the sentinel meaning "leave Identity unset"; passing that literal as a
            // real identity has the same effect.
            if (vComboBoxIdentity != "dummy")
            {
                cbs.Identity = vComboBoxIdentity;
            }

            // Appends a default entry with null value and null display text after the data rows.
            if (vAddDefault)
            {
                cbs = cbs ?? new ComboBoxSource();
                cbs.Add(new ComboBoxData()
                {
                    CValueMember = null,
                    DisplayMember = null,
                });
            }

            return cbs;
        }

        /// <summary>
        /// Same as the index-based builder, but a null table returns null instead of throwing.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, string vDisplayMember, string vValueMember, string vComboBoxIdentity, bool vAddDefault)
        {
            ComboBoxSource cbs = null;

            if (vDataTable == null) return null;
            if (vDataTable.Rows.Count <= 0) return null;

            cbs = new ComboBoxSource();

            foreach (DataRow row in vDataTable.Rows)
            {
                cbs.Add(new ComboBoxData
                {
                    DisplayMember = row.GetString(vDisplayMember),
                    CValueMember = row.GetString(vValueMember)
                });
            }

            if (vComboBoxIdentity != "dummy")
            {
                cbs.Identity = vComboBoxIdentity;
            }

            if (vAddDefault)
            {
                cbs = cbs ?? new ComboBoxSource();
                cbs.Add(new ComboBoxData()
                {
                    CValueMember = null,
                    DisplayMember = null,
                });
            }

            return cbs;
        }


        /// <summary>
        /// Passes false for vIsTrim, so both columns are read through GetStringWithoutTrim, with no
        /// default entry and no identity.
        /// </summary>
        public static ComboBoxSource FillComboBoxSourceWithTrim(DataTable vDataTable, string vDisplayMember, string vValueMember)
        {
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "dummy", false, false);
        }
        /// <summary>
        /// vIsTrim chooses the DataRow reader for both columns; null or empty tables return null.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, string vDisplayMember, string vValueMember, string vComboBoxIdentity, bool vAddDefault, bool vIsTrim)
        {
            ComboBoxSource cbs = null;

            if (vDataTable == null) return null;
            if (vDataTable.Rows.Count <= 0) return null;

            cbs = new ComboBoxSource();

            foreach (DataRow row in vDataTable.Rows)
            {
                cbs.Add(new ComboBoxData
                {
                    DisplayMember = GetString(row, vDisplayMember, vIsTrim),
                    CValueMember = GetString(row, vValueMember, vIsTrim)
                });
            }

            if (vComboBoxIdentity != "dummy")
            {
                cbs.Identity = vComboBoxIdentity;
            }

            // Unlike the other builders, the default entry here has the value "0" and a fixed
            // display text instead of nulls.
            if (vAddDefault)
            {
                cbs = cbs ?? new ComboBoxSource();
                cbs.Add(new ComboBoxData()
                {
                    CValueMember = "0",
                    DisplayMember = "Seçiniz",
                });
            }

            return cbs;
        }

        /// <summary>
        /// Sends true to the DataRow GetString extension and false to GetStringWithoutTrim.
        /// </summary>
        private static string GetString(DataRow row, string columnName, bool isTrim)
        {
            if (isTrim) return row.GetString(columnName);
            else return row.GetStringWithoutTrim(columnName);
        }
    }
}
