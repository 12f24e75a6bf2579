using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using Model;

namespace BLL
{
    /// <summary>
    /// Shared helpers of the business layer: null-safe conversion of the values read from a
    /// DataRow or reader (handed on to ModelConverters), the server's download folder for report
    /// and zip files, a unique file name per call, and the product's hidden strings (NN).
    /// Written from its callers; the class is not in the source.
    /// </summary>
    public static class bllBase
    {
        /// <summary>
        /// Report selections that merge the cash and the derivative bill into one text file.
        /// The product's values are not in the source and no caller shows them, so both belong
        /// with the hidden strings.
        /// </summary>
        public static string gcDerevativeCashBill { get { throw Hidden("gcDerevativeCashBill"); } }
        public static string gcCashBill { get { throw Hidden("gcCashBill"); } }

        static NotSupportedException Hidden(string what)
        {
            return new NotSupportedException("The product's hidden string table is not in the source (bllBase." + what + ").");
        }

        // The conversions of a column value are the same job as Model.ModelConverters (this
        // assembly): they hand on to it. Decimal, which ModelConverters lacks, follows its rules;
        // Boolean reads the numeric flags that ModelConverters does not.
        public static string String(object value) { return ModelConverters.String(value); }
        public static string StringWithoutTrim(object value) { return ModelConverters.StringWithoutTrim(value); }
        public static double Double(object value) { return ModelConverters.Double(value); }
        public static int Int32(object value) { return ModelConverters.Int32(value); }
        public static long Int64(object value) { return ModelConverters.Int64(value); }

        /// <summary>
        /// Flags read from Oracle come as numbers (NUMBER 0/1) or as Y/N text, which
        /// ModelConverters.Boolean (True/False text only) would all read as false: a number is true
        /// when it is not 0, text is true for "Y", "1" or "true"; null and DBNull are false.
        /// </summary>
        public static bool Boolean(object value)
        {
            if (value == null || DBNull.Value.Equals(value)) return false;
            if (value is bool) return (bool)value;
            if (value is string)
            {
                string text = ((string)value).Trim();
                return text == "1" || text.Equals("Y", StringComparison.OrdinalIgnoreCase) || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != 0;
        }
        public static DateTime DateTime(object value) { return ModelConverters.DateTime(value); }

        /// <summary>DBNull, null and text that is no number give 0.</summary>
        public static decimal Decimal(object value)
        {
            decimal result;
            if (DBNull.Value.Equals(value) || !decimal.TryParse(string.Empty + value, out result))
                return 0;
            return result;
        }

        /// <summary>
        /// The folder where the server writes report, XML and zip files, ending with a separator.
        /// Read from the appSettings key "DownloadPath"; without it, a Download folder beside the
        /// running application. The folder is created when missing.
        /// </summary>
        public static string getDownloadPath()
        {
            string path = ConfigurationManager.AppSettings["DownloadPath"];
            if (string.IsNullOrWhiteSpace(path))
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download");
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()) && !path.EndsWith("\\"))
                path += Path.DirectorySeparatorChar;
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>The full path of a file in the download folder.</summary>
        public static string getDownloadPath(string fileName)
        {
            return getDownloadPath() + fileName;
        }

        /// <summary>A new file name (no folder, no extension), unique for each call.</summary>
        public static string getFileName()
        {
            return System.DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// The product's string number n. Its string table is hidden and not in the source.
        /// </summary>
        public static string NN(int n)
        {
            throw Hidden("NN(" + n + ")");
        }
    }
}
