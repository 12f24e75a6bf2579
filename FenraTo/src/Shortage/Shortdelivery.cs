/*
 * Exports probable shortages. ProbableShortageExport first checks that the database connection is
 * open and that a 64-bit OS is not running a 32-bit process. It then reads a table from an XML
 * file and writes each row with a positive Qtyshrt to a dated text file, returning that file's
 * path. Each failure sets loVelmera.gcErrormessage, closes the connection if open and returns
 * null. Success leaves the connection open.
 */
using System;
using System.IO;
using System.Data;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using System.Net.Mail;
using Oracle.ManagedDataAccess.Client;

namespace Shortage
{
    public partial class Shortdelivery
    {
        /// <summary>
        /// A blank tcFilePath, after trimming, means the system temp folder. A null return tells
        /// the caller to read gcErrormessage.
        /// </summary>
        public string ProbableShortageExport(string tcXmlFileName, Velmera.ldclasslibrary loVelmera, string tcFilePath)
        {
            if (loVelmera.gcConn.State != ConnectionState.Open) { loVelmera.gcErrormessage = "Database is not connected. Please login again."; return (null); }

            if (System.Environment.Is64BitOperatingSystem)
            {
                if (!System.Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = "When you are in Windows 64OS and brirorex program is not 64 bit. Please ask ithelp for this 64b version.";
                    // A bitness mismatch closes the connection before returning null.
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)  loVelmera.gcConn.Close();
                    return (null);
                }
            }
            string lcLawpath = string.Empty;
            StreamWriter writer = null;
            string lcLogpath = string.Empty;
            string lcOutputpath;
            try
            {
                if (tcFilePath.Trim() == "")
                { lcOutputpath = Path.GetTempPath(); }
                else
                { lcOutputpath = tcFilePath.Trim(); }

                // CreateDirectory also succeeds when the folder already exists, so only an
                // unusable path reaches the catch.
                try { DirectoryInfo di = Directory.CreateDirectory(lcOutputpath); }
                catch (Exception ex)
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "\\w+\\.cs:line\\s{1}\\d+$"))
                    {
                        if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "\\w+\\.cs:line\\s{1}\\d+$").Index > 0)
                            Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(@"\", 0) + 6));
                    }
                    loVelmera.gcErrormessage = "Temp export directory of " + lcOutputpath + " is not availble.\nPlease contact your IT/IS department to fix this problem!";
                    // This log entry passes empty firm number and user id, unlike the outer catch.
                    loVelmera.WriteToErrorLog("System Error of ProbableShortageExport()", ex.StackTrace, loVelmera.gcErrormessage, "", "", lcLogpath);
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return (null);
                }

                // The output folder is created before this check, so a missing XML file still
                // leaves that folder behind.
                if (!File.Exists(tcXmlFileName))
                {
                    loVelmera.gcErrormessage = "Hourly produce can't find " + tcXmlFileName + " to export!";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return (null);
                }
                DataTable dtable = new DataTable();
                // Exceptions from reading or parsing the XML go to the outer catch.
                dtable.ReadXml(tcXmlFileName);
                string lcFileName = "shortages";
                // The name uses the MMddyyyy form of today's date. A second run on the same day
                // overwrites the file, because this StreamWriter constructor truncates an existing
                // file.
                string lcFileWithExtension = lcFileName + "_" + DateTime.Today.ToString("MMddyyyy") + ".txt";
                lcLawpath = lcOutputpath + "\\" + lcFileWithExtension;
                writer = new StreamWriter(lcLawpath);
                for (int lnLoop = 0; lnLoop < dtable.Rows.Count; lnLoop++)
                {
                    // Rows with zero or negative Qtyshrt are skipped. A missing column or a
                    // non-numeric value throws into the outer catch.
                    if (Convert.ToInt64(dtable.Rows[lnLoop]["Qtyshrt"]) > 0)
                    {
                        // Mfgidnumber A1, Ordnumber 77 and Qtyshrt 5 give "A1,\t\t77,\t\t5,\t\t",
                        // including the trailing separator.
                        writer.WriteLine(Convert.ToString(dtable.Rows[lnLoop]["Mfgidnumber"]) + ",\t\t" + Convert.ToString(dtable.Rows[lnLoop]["Ordnumber"]) + ",\t\t" + Convert.ToDouble(dtable.Rows[lnLoop]["Qtyshrt"]) + ",\t\t");
                    }
                }
                // Closing flushes buffered lines, so the file is complete before its path is
                // returned.
                if (writer != null) { writer.Close(); };
                loVelmera.gcErrormessage = "Export Probable Shortage report is successful.";

                return (lcLawpath);

            }
            catch (Exception loerr)
            {
                int lnIndex = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(loerr.StackTrace, "\\w+\\.cs:line\\s{1}\\d+$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loerr.StackTrace, "\\w+\\.cs:line\\s{1}\\d+$").Index > 0)
                        lnIndex = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(loerr.StackTrace, "\\d+$").Value);
                }
                loVelmera.gcErrormessage = "Error: " + loerr.Message + Environment.NewLine + "Method Name: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " at/line # " + lnIndex;
                loVelmera.WriteToErrorLog("System Error of ProbableShortageExport()", loerr.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcLogpath);
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) { loVelmera.gcConn.Close(); }
                // Closing the writer releases the file handle. Lines already written stay in the
                // file.
                if (writer != null) { writer.Close(); };
                return (null);
            }
        }

    }
}
