#region Using Statement
using System;
using System.Globalization;
using Model;
#endregion

namespace Model
{
    /// <summary>
    /// Static helpers that turn raw column values into CLR types without throwing. DBNull and
    /// unparseable input map to a fixed fallback per method (empty string, 0, false, null or
    /// default(DateTime)) rather than an exception.
    /// </summary>
    public static class ModelConverters
    {
        #region Converters
        /// <summary>
        /// Converts the DB NULL datatype into blank string and convert object datatype into string.
        /// </summary>
        /// <param name="vColumnname">Object Column name</param>
        /// <returns>Column name value into string</returns>
        public static String String(Object vColumnname)
        {
            String vColumnValue = string.Empty;
            // Convert.ToString gives an empty string for both null and DBNull, so Trim never runs
            // on null. Surrounding spaces are removed, so a fixed-width CHAR column padded to "AB
            // " comes back as "AB".
            vColumnValue = Convert.ToString(vColumnname).Trim();
            return vColumnValue;
        }

        /// <summary>
        /// Converts the DB NULL datatype into blank string and convert object datatype into string without trmming spaces
        /// </summary>
        /// <param name="vColumnname">Object Column name</param>
        /// <returns>Column name value into string</returns>
        public static String StringWithoutTrim(Object vColumnname)
        {
            String vColumnValue = string.Empty;
            // Same null and DBNull handling as String, but padding is kept; use this where
            // trailing spaces carry meaning.
            vColumnValue = Convert.ToString(vColumnname);
            return vColumnValue;
        }

        /// <summary>
        /// Converts the DB NULL datatype into 0 and convert object datatype into short.
        /// </summary>
        /// <param name="vColumnname">Object Column name</param>
        /// <returns>Column name value into short</returns>
        public static short Int16(Object vColumnname)
        {
            try
            {
                short vColumnValue;
                // The DBNull check has to come first; concatenating DBNull with a string gives "",
                // which would parse as a failure anyway, but this keeps the branch explicit.
                if (!(DBNull.Value.Equals(vColumnname)))
                {
                    vColumnValue = 0;
                    // Concatenating with string.Empty turns a null argument into "" instead of
                    // throwing. TryParse uses the current culture, and it rejects values outside
                    // short's range and any decimal text: "40000" and "3.5" both return 0.
                    if (short.TryParse(string.Empty + vColumnname, out vColumnValue))
                    {
                        return vColumnValue;
                    }
                    else
                    {
                        // TryParse sets its out value to 0 on failure, so a bad value returns 0,
                        // the same as DBNull.
                        return vColumnValue;
                    }
                }
                else
                {
                    return Convert.ToInt16(0);
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts the DB NULL datatype into 0 and convert object datatype into integer.
        /// </summary>
        /// <param name="vColumnname">Object Column name</param>
        /// <returns>Column name value into integer</returns>
        public static int Int32(Object vColumnname)
        {
            try
            {
                int vColumnValue;
                if (!(DBNull.Value.Equals(vColumnname)))
                {
                    vColumnValue = 0;
                    // A boxed decimal or double column, such as 12.0m, turns into the text "12.0"
                    // and fails int parsing, so the result is 0, not 12.
                    if (int.TryParse(string.Empty + vColumnname, out vColumnValue))
                    {
                        return vColumnValue;
                    }
                    else
                    {
                        return vColumnValue;
                    }
                }
                else
                {
                    return Convert.ToInt32(0);
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts the DB NULL datatype into 0 and convert object datatype into long.
        /// </summary>
        /// <param name="vColumnname">Object Column name</param>
        /// <returns>Column name value into long</returns>
        public static long Int64(Object vColumnname)
        {
            try
            {
                long vColumnValue;
                if (!(DBNull.Value.Equals(vColumnname)))
                {
                    vColumnValue = 0;
                    // Values outside the long range and non-integer text both come back as 0.
                    if (long.TryParse(string.Empty + vColumnname, out vColumnValue))
                    {
                        return vColumnValue;
                    }
                    else
                    {
                        return vColumnValue;
                    }
                }
                else
                {
                    return Convert.ToInt64(0);
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts the DB NULL datatype into null and convert object datatype into byte array.
        /// </summary>
        /// <param name="vColumnname">Object Column name</param>
        /// <returns>Column name value into byte array</returns>
        public static byte[] Byte(Object vColumnname)
        {
            try
            {
                if (!(DBNull.Value.Equals(vColumnname)))
                {
                    // The cast only succeeds when the column already holds a byte[]; any other
                    // type throws InvalidCastException, which the catch turns into null. The
                    // caller receives the same array instance the record holds.
                    return (byte[])(vColumnname);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Converts the DB NULL datatype into false and convert object datatype into boolean.
        /// </summary>
        /// <param name="vColumnname">Object Column name</param>
        /// <returns>Column name value into boolean</returns>
        public static bool Boolean(Object vColumnname)
        {
            try
            {
                bool vColumnValue;
                if (!(DBNull.Value.Equals(vColumnname)))
                {
                    vColumnValue = false;
                    // bool.TryParse only accepts "True" or "False", ignoring case. A bit column
                    // boxed as a bool converts fine, but integer 1, "1" or "Y" all come back as
                    // false.
                    if (bool.TryParse(string.Empty + vColumnname, out vColumnValue))
                    {
                        return vColumnValue;
                    }
                    else
                    {
                        return vColumnValue;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Converts the DB NULL datatype into 0 and convert object datatype into double.
        /// </summary>
        /// <param name="vColumnname">Object Column name</param>
        /// <returns>Column name value into double</returns>
        public static Double Double(Object vColumnname)
        {
            try
            {
                double vColumnValue;
                if (!(DBNull.Value.Equals(vColumnname)))
                {
                    vColumnValue = 0;
                    // Parsing uses the current culture's decimal separator, so "1,5" may parse as
                    // 1.5 or as 15 depending on the thread culture.
                    if (double.TryParse(string.Empty + vColumnname, out vColumnValue))
                    {
                        return vColumnValue;
                    }
                    else
                    {
                        return vColumnValue;
                    }
                }
                else
                {
                    return 0.0d;
                }
            }
            catch (Exception)
            {

                return 0.0d;
            }
        }

        /// <summary>
        /// Converts the object datatype into DataTime.
        /// </summary>
        /// <param name="vColumnname">Object Column name</param>
        /// <returns>Column name value into DataTime</returns>
        public static DateTime DateTime(Object vColumnname)
        {
            try
            {
                if (!(DBNull.Value.Equals(vColumnname)))
                {
                    // Strings go through Convert.ToDateTime using the current culture, so an
                    // ambiguous text such as "01/02/2020" depends on the thread culture. A failure
                    // returns DateTime.MinValue, the same as DBNull.
                    return Convert.ToDateTime(vColumnname);
                }
                else
                {
                    return default(DateTime);
                }
            }
            catch (Exception)
            {
                return default(DateTime);
            }
        }

        /// <summary>
        /// Converts the date string into DataTime.
        /// </summary>
        /// <param name="vDateString">Date string in dd/MM/yyyy format</param>
        /// <returns>Date string value into DataTime</returns>
        public static DateTime DateTime(string vDateString)
        {
            try
            {

                // A fresh DateTimeFormatInfo starts out with invariant settings. Only the short
                // date pattern is replaced, so day-first input such as "25/12/2020" parses as 25
                // December; any failure falls back to DateTime.MinValue.
                DateTimeFormatInfo dateinfo = new DateTimeFormatInfo();
                dateinfo.ShortDatePattern = "dd/MM/yyyy";
        
                    return Convert.ToDateTime(vDateString, dateinfo);
            }
            catch (Exception)
            {
                return default(DateTime);
            }
        }

        public static DateTime? NullableDateTime(Object vColumnname)
        {
            DateTime vDate;
            // The value goes through trimmed text and current-culture parsing, so DBNull, null and
            // unparseable values all come out as null. An actual DateTime value round-trips
            // through its string form.
            if (System.DateTime.TryParse(String(vColumnname), out vDate))
            {
                // A date equal to 30 December 1899 is treated as "no date" and returns null. The
                // comparison date is built directly, independent of the current culture.
                if (vDate == new System.DateTime(1899, 12, 30))
                {
                    return null;
                }
                else
                {
                    return vDate;
                }
            }
            else
            {
                return null;
            }
        }

        public static DateTime? NullableDateTime(String vDateString)
        {
            try
            {
                // Null, empty and whitespace input return null before any parsing happens. The
                // non-empty path uses the same dd/MM/yyyy rules as DateTime(string).
                if (string.IsNullOrWhiteSpace(vDateString))
                {
                    return null;
                }
                else
                {
                    DateTimeFormatInfo dateinfo = new DateTimeFormatInfo();
                    dateinfo.ShortDatePattern = "dd/MM/yyyy";

                    return Convert.ToDateTime(vDateString, dateinfo);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Converts the DB NULL datatype into Y or N and convert object datatype into string.
        /// </summary>
        /// <param name="vColumnname">Object Column name</param>
        /// <returns>Column name value into string</returns>
        public static string ToYN(object vColumnname)
        {
            string vColumnValue = string.Empty;
            vColumnValue = Convert.ToString(vColumnname);
            // Only null, DBNull, empty or whitespace map to "N". Every other value is passed
            // through untrimmed and unchanged, so "yes" or "1" come back as-is rather than as "Y".
            if (string.IsNullOrWhiteSpace(vColumnValue))
            {
                return "N";
            }
            else
            {
                return vColumnValue;
            }
        }

        #endregion

        #region Nullable

        /// <summary>
        /// Variants that return nullable types, though not every failure turns into null.
        /// </summary>
        public static class Nullable
        {

            /// <summary>
            /// Converts the DB NULL datatype into 0 and convert object datatype into integer.
            /// </summary>
            /// <param name="vColumnname">Object Column name</param>
            /// <returns>Column name value into integer</returns>
            public static int? Int32(Object vColumnname)
            {
                try
                {
                    int vColumnValue;
                    // DBNull and unparseable text both return 0, not null, so this overload never
                    // yields null.
                    if (!(DBNull.Value.Equals(vColumnname)))
                    {
                        vColumnValue = 0;
                        if (int.TryParse(string.Empty + vColumnname, out vColumnValue))
                        {
                            return vColumnValue;
                        }
                        else
                        {
                            return vColumnValue;
                        }
                    }
                    else
                    {
                        return Convert.ToInt32(0);
                    }
                }
                catch (Exception)
                {
                    return Convert.ToInt32(0);
                }
            }

            public static DateTime? DateTime(object vValue)
            {
                DateTime vDate;
                // Same rules as NullableDateTime(object): parse failures and the 30 December 1899
                // date both return null.
                if (System.DateTime.TryParse(ModelConverters.String(vValue), out vDate))
                {
                    if (vDate == new System.DateTime(1899, 12, 30))
                    {
                        return null;
                    }
                    else
                    {
                        return vDate;
                    }
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// Converts the DB NULL datatype and 0 into null and convert object datatype into double.
            /// </summary>
            /// <param name="vColumnname">Object Column name</param>
            /// <returns>Column name value into double</returns>
            public static double? Double(Object vColumnname)
            {
                try
                {
                    double vColumnValue;
                    if (!(DBNull.Value.Equals(vColumnname)))
                    {
                        vColumnValue = 0;
                        if (double.TryParse(string.Empty + vColumnname, out vColumnValue))
                        {
                            // A parsed zero is reported as null, so a stored 0 cannot be told
                            // apart from a missing value.
                            if (vColumnValue == 0)
                            {
                                return null;
                            }
                            return vColumnValue;
                        }
                        else
                        {
                            // Text that fails to parse returns 0, not null, while DBNull returns
                            // null.
                            return vColumnValue;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception)
                {

                    return 0.0d;
                }
            }
        }
        #endregion
    }

}
