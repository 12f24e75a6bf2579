/*
 * Fetches one identity-verification record's five binary document columns from Oracle and writes
 * each to a file in a per-client folder under a base path. It returns the relative names of the
 * files that received data, joined by commas. The query runs on the connection and data adapter
 * held by the passed library object, and the caller must open that connection first.
 * GetDocumentPath builds every output path and rejects any that would leave the base or client
 * folder. Failures and empty results set gcErrormessage and return null, and the connection is
 * closed on each return made after the open check.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Path.GetFullPath resolves ".." segments, so a client code or file name such as "..\x"
        /// produces a full path outside the expected prefix and is rejected. The trailing
        /// backslashes make the prefix test stop at a folder boundary, so base "C:\d\" does not
        /// match "C:\d2\...". Example: base "C:\d", client "A1 ", file "p.pdf" gives
        /// "C:\d\A1\p.pdf". Matching ignores case, as Windows paths do.
        /// </summary>
        private static string GetDocumentPath(string tcBasepath, string tcClientcode, string tcFilename)
        {
            string lcBase = Path.GetFullPath(tcBasepath + "\\");
            string lcClientdir = Path.GetFullPath(tcBasepath + "\\" + tcClientcode.Trim() + "\\");
            string lcFull = Path.GetFullPath(tcBasepath + "\\" + tcClientcode.Trim() + @"\" + tcFilename);
            if (!lcClientdir.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase) || !lcFull.StartsWith(lcClientdir, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Invalid document file path.");
            }
            return lcFull;
        }
        public string getIPVDocumnetdownload(Velmera.ldclasslibrary loVelmera, string tcFilepath, string tcClientcode, string tcStatus, DateTime tdRequestdate, string tcPancopyfilename, string tPhotocopyfilename, string tcVideoclipfilename, string tcProof1filename, string tcProof2filename)
        {
            DataTable ldt_Data1 = new DataTable();
            string lcCommand = string.Empty;
            // These relative names use the same trimmed client segment that GetDocumentPath puts
            // under tcFilepath. Each one is blanked later if its column holds no data.
            string filename1 = tcClientcode.Trim() +  @"\" + tcProof1filename;
            string filename2 = tcClientcode.Trim() +  @"\" + tcProof2filename;
            string filename3 = tcClientcode.Trim() + @"\" + tcPancopyfilename;
            string filename4 = tcClientcode.Trim() + @"\" + tPhotocopyfilename;
            string filename5 = tcClientcode.Trim() + @"\" + tcVideoclipfilename;
            byte[] lyByteArray;
            FileStream lob;
            try
            {
                // The connection is never opened here. If it is not already open, the method stops
                // before the query runs.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Oracle connection not open...";
                    return null;
                }
                // Only a 32-bit process on a 64-bit system is rejected; a 32-bit system passes
                // this check.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "Application not configured for x64.";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }
                lcCommand = @"SELECT IPVPANFILE,IPVPHOTOFILE,IPVVIDEOFILE,IPVDOCFILE1,IPVDOCFILE2 ";
                lcCommand = lcCommand + "FROM FCDRIPV ";
                lcCommand = lcCommand + "WHERE FIRMNUMBERCD =:firmnumber ";
                lcCommand = lcCommand + "AND CLIENARENO=:clientcode ";
                // A status of "0" drops the status filter. The test at the parameter step must
                // match this one, because the "status" parameter is added only when the
                // placeholder is present.
                if (tcStatus != "0")
                {
                    lcCommand = lcCommand + "AND IPVSTATUS=:status ";
                }
                lcCommand = lcCommand + "AND IPVREQUESTDT=TO_DATE(:requestdate,'DD-MM-YYYY')";
                loVelmera.moDataadapter = new OracleDataAdapter(lcCommand, loVelmera.gcConn);
                // BindByName matches parameters to placeholders by name rather than by position,
                // so the optional status parameter does not shift the others.
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmnumber", loVelmera.gcFirmnumber);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("clientcode", tcClientcode);
                if (tcStatus != "0")
                {
                    loVelmera.moDataadapter.SelectCommand.Parameters.Add("status", tcStatus);
                }
                // The date is sent as a dd-MM-yyyy string and turned back into a date by TO_DATE
                // with the same mask. That gives midnight, so the equality holds only for stored
                // values with no time part.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("requestdate", tdRequestdate.ToString("dd-MM-yyyy"));
                loVelmera.moDataadapter.Fill(ldt_Data1);
                // When several rows match, only the first one is used below.
                if (ldt_Data1.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "No Record Found for Documnet Download...";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                lyByteArray = null;
                // The file is opened, and so created, before the column is checked. A missing
                // document therefore still leaves a file on disk, while its name is blanked in the
                // result. Create truncates an existing file, so no bytes of an older file remain.
                lob = new FileStream(GetDocumentPath(tcFilepath, tcClientcode, tcProof1filename), FileMode.Create, FileAccess.ReadWrite);
                // Convert.ToString turns DBNull into an empty string, so a null column counts as
                // blank. A byte array becomes its type name, which is not blank, so it goes to the
                // else branch.
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldt_Data1.Rows[0]["IPVDOCFILE1"])))
                {
                    filename1 = "";
                }
                else
                {
                    // The cast needs a binary column value. Any other type throws
                    // InvalidCastException, which the catch block reports.
                    lyByteArray = (byte[])ldt_Data1.Rows[0]["IPVDOCFILE1"];
                    if (lyByteArray.Length > 0)
                    {
                        lob.Write(lyByteArray, 0, lyByteArray.Length);
                    }
                }
                // Closing flushes the bytes and releases the handle before the next stream opens.
                // If two names resolve to the same path, the later column overwrites the earlier
                // one.
                lob.Close();
                lob = null;
                lyByteArray = null;
                lob = new FileStream(GetDocumentPath(tcFilepath, tcClientcode, tcProof2filename), FileMode.Create, FileAccess.ReadWrite);
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldt_Data1.Rows[0]["IPVDOCFILE2"])))
                {
                    filename2 = "";
                }
                else
                {
                    lyByteArray = (byte[])ldt_Data1.Rows[0]["IPVDOCFILE2"];
                    if (lyByteArray.Length > 0)
                    {
                        lob.Write(lyByteArray, 0, lyByteArray.Length);
                    }
                }
                lob.Close();
                lob = null;
                lyByteArray = null;
                lob = new FileStream(GetDocumentPath(tcFilepath, tcClientcode, tPhotocopyfilename), FileMode.Create, FileAccess.ReadWrite);
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldt_Data1.Rows[0]["IPVPHOTOFILE"])))
                {
                    filename4 = "";
                }
                else
                {
                    lyByteArray = (byte[])ldt_Data1.Rows[0]["IPVPHOTOFILE"];
                    if (lyByteArray.Length > 0)
                    {
                        lob.Write(lyByteArray, 0, lyByteArray.Length);
                    }
                }
                lob.Close();
                lob = null;
                lyByteArray = null;
                // The files are written in the order proof 1, proof 2, photo, PAN, video, but the
                // result lists them in the order proof 1, proof 2, PAN, photo, video.
                lob = new FileStream(GetDocumentPath(tcFilepath, tcClientcode, tcPancopyfilename), FileMode.Create, FileAccess.ReadWrite);
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldt_Data1.Rows[0]["IPVPANFILE"])))
                {
                    filename3 = "";
                }
                else
                {
                    lyByteArray = (byte[])ldt_Data1.Rows[0]["IPVPANFILE"];
                    if (lyByteArray.Length > 0)
                    {
                        lob.Write(lyByteArray, 0, lyByteArray.Length);
                    }
                }
                lob.Close();
                lob = null;
                lyByteArray = null;
                lob = new FileStream(GetDocumentPath(tcFilepath, tcClientcode, tcVideoclipfilename), FileMode.Create, FileAccess.ReadWrite);
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldt_Data1.Rows[0]["IPVVIDEOFILE"])))
                {
                    filename5 = "";
                }
                else
                {
                    lyByteArray = (byte[])ldt_Data1.Rows[0]["IPVVIDEOFILE"];
                    if (lyByteArray.Length > 0)
                    {
                        lob.Write(lyByteArray, 0, lyByteArray.Length);
                    }
                }
                lob.Close();
                lob = null;
                lyByteArray = null;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Blanked entries stay as empty slots, so the positions do not move. Example:
                // "C1\p1.pdf,,C1\pan.jpg,C1\ph.jpg,C1\v.mp4" means proof 2 had no data.
                return filename1 + "," + filename2 + "," + filename3 + "," + filename4 + "," + filename5;
            }
            catch (Exception loErr)
            {
                var lnLineNo = 0;
                // The line number is parsed from the digits after the first ":line" in the stack
                // trace.
                if (Regex.IsMatch(loErr.StackTrace, @":line"))
                {
                    // The Index > 0 check skips a match at the very start of the trace. When no
                    // number is parsed, lnLineNo stays 0.
                    if (Regex.Match(loErr.StackTrace, @":line").Index > 0)
                    {
                        int.TryParse(Regex.Match(loErr.StackTrace, @":line (\d+)").Groups[1].Value, out lnLineNo);
                    }
                }
                loVelmera.gcErrormessage = "Error While retrieving File : " + loErr.Message + System.Environment.NewLine + "Error Method: " + System.Reflection.MethodBase.GetCurrentMethod().Name + "Line no " + lnLineNo;
                // The logged command is the SQL text with placeholders, not the bound values. It
                // is still empty if the failure happened before the query was built.
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loErr.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "1", lcCommand);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
        }
    }
}
