/*
 * Converts an XML file of exemption records into a CSV file and returns the CSV's full path, or
 * null on any failure. It first needs the open connection on the passed ldclasslibrary object and
 * a process bitness that matches the operating system. It then creates the target directory, reads
 * the XML into a DataTable and writes lines for rows marked ADD. Status and error text go back
 * through gcErrormessage. Most failure paths close the connection before returning, and some also
 * log through WriteToErrorLog.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using Velmera;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {
        // Method is used for bulk export
        public string BulkExport(string tcXmlFileName, Velmera.ldclasslibrary loVelmera, string tcFilePath, DateTime tdTransactiondate)
        {
            // A connection that is not open returns null at once, with nothing closed or logged.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "Connection Failed";
                return (null);
            }
            // A 32-bit process on a 64-bit system is refused, and the connection is closed first.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                loVelmera.gcErrormessage = "The system is 64-bit but this process is not running as 64-bit process.";
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();
                return (null);
            }
            string lcInnerExpMessage = string.Empty;
            StreamWriter loSw = null;


            try
            {

                string fileDirectory;
                // A blank or whitespace-only path falls back to the system temp directory; a null
                // path throws and is handled by the outer catch.
                if (tcFilePath.Trim() == "")
                    fileDirectory = Path.GetTempPath();
                else
                    fileDirectory = tcFilePath.Trim();

                try
                {
                    // CreateDirectory also succeeds when the directory already exists.
                    System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(fileDirectory);
                }
                catch (Exception ex)
                {
                    // lcSQL stays empty, and empty firm number and user id are logged on this
                    // path.
                    string lcSQL = string.Empty;
                    if (Regex.IsMatch(ex.StackTrace, @":line"))
                    {
                        if (Regex.Match(ex.StackTrace, @":line ").Index > 0)
                        {
                            string lcLineNumber = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(@":line ", 0) + 6));
                        }
                    }
                    loVelmera.gcErrormessage = "Error in creating directory " + fileDirectory + " ~Please check if the path is valid and you have the appropriate access rights to create it.";
                    loVelmera.WriteToErrorLog("Genericfunctions.Genfunction.BulkExport", ex.StackTrace, loVelmera.gcErrormessage, "", "", lcSQL);
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return (null);
                }


                // This check runs after directory creation, so a missing XML file can still leave
                // a new directory behind.
                if (!File.Exists(tcXmlFileName))
                {
                    loVelmera.gcErrormessage = "The exemption file path " + tcXmlFileName + " is not valid!";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return (null);
                }
                //Reading Xml File in DataTable

                DataTable loDt = new DataTable();
                XmlReadMode xmlReadStatus;
                // ReadXml infers the columns from the file; a missing column such as
                // ADD_EDIT_DELETE throws on access below and is caught by the outer catch.
                xmlReadStatus = loDt.ReadXml(tcXmlFileName);
                // The name carries only today's day-month-year, so a second export on the same day
                // overwrites the first file.
                string filename = "VAT_EXEMPTION_REGION_BULK_EXPORT_" + DateTime.Today.ToString("dd-MM-yyyy") + ".csv";
                string exportPath = fileDirectory + "\\" + filename;
                loSw = new StreamWriter(exportPath);

                for (int row = 0; row < loDt.Rows.Count; row++)
                {
                    // Only rows whose trimmed ADD_EDIT_DELETE is exactly "ADD" are written; the
                    // match is case-sensitive.
                    if (Convert.ToString(loDt.Rows[row]["ADD_EDIT_DELETE"]).Trim() == "ADD")
                    {
                        if (Convert.ToDouble(loDt.Rows[row]["EXEMPTION_RATE"]) > 0)
                            loSw.WriteLine(Convert.ToString(loDt.Rows[row]["AS_ENTERED"]) + ",," + Convert.ToString(loDt.Rows[row]["AS_ENTERED"]) + ",," + Convert.ToString(loDt.Rows[row]["AS_NAME"]) + ",," + Convert.ToString(loDt.Rows[row]["EXEMPTION_CODE"]) + ",GLOBAL_EXEMPTION_RATE," + Convert.ToDouble(loDt.Rows[row]["EXEMPTION_RATE"]) + ",,EXEMPTION_RATE_2," + Convert.ToDouble(loDt.Rows[row]["EXEMPTION_RATE_2"]) + ",," + tdTransactiondate.ToString("dd-MMM-yyyy"));
                        // This line has the same layout, with the reverse rates in place of the
                        // normal ones.
                        if (Convert.ToDouble(loDt.Rows[row]["REVERSE_EXEMPT_RATE"]) > 0)
                            loSw.WriteLine(Convert.ToString(loDt.Rows[row]["AS_ENTERED"]) + ",," + Convert.ToString(loDt.Rows[row]["AS_ENTERED"]) + ",," + Convert.ToString(loDt.Rows[row]["AS_NAME"]) + ",," + Convert.ToString(loDt.Rows[row]["EXEMPTION_CODE"]) + ",GLOBAL_EXEMPTION_RATE," + Convert.ToDouble(loDt.Rows[row]["REVERSE_EXEMPT_RATE"]) + ",,EXEMPTION_RATE_2," + Convert.ToDouble(loDt.Rows[row]["REVERSE_EXEMPT_RATE_2"]) + ",," + tdTransactiondate.ToString("dd-MMM-yyyy"));

                    }
                }
                if (loSw != null)
                    loSw.Close();
                // On success the connection is left open.
                loVelmera.gcErrormessage = "Export file created!";
                return (exportPath);
            }
            catch (Exception exp)
            {
                int liLineNumber = 0;
                if (Regex.IsMatch(exp.StackTrace, @":line"))
                {
                    if (Regex.Match(exp.StackTrace, @":line ").Index > 0)
                    {
                        // Takes the digits after ":line "; it stays 0 when the stack trace has no
                        // line information.
                        int.TryParse(Regex.Match(exp.StackTrace, @":line (\d+)").Groups[1].Value, out liLineNumber);
                    }
                }
                loVelmera.gcErrormessage = "ERROR~" + exp.Message + Environment.NewLine + "~" + "Program : " + MethodBase.GetCurrentMethod().Name + " ~" + "Line # : " + liLineNumber;
                loVelmera.WriteToErrorLog("Genericfunctions.Genfunction.BulkExport", exp.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcInnerExpMessage);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();
                // Closing the writer releases the file, but a partly written CSV stays on disk.
                if (loSw != null)
                    loSw.Close();

                return (null);
            }
        }
    }
}
