/*
 * Exports payment text files from an XML data set: the method reads the XML into a DataTable, then
 * makes two passes over its rows, each writing a pair of text files into a target folder. Rows
 * with RECORD_TYPE 2, PLAN_TYPE "C", REJECTED 0 and a nonzero PREMIUM are written, to the first
 * file of a pair when ACC_NUMBER is empty and to the second otherwise. The four file paths are
 * collected in a DataTable that is returned to the caller. The shared connection must already be
 * open on entry, and each handled failure sets loVelmera.gcErrormessage, closes the connection if
 * it is open and returns null.
 */
using System;
using Microsoft.VisualBasic;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Xml;

namespace commonregister
{
    public partial class Register
    {
        /// <summary>
        /// Returns the table of written file paths on success and null on each handled failure, so
        /// callers must check for null and then read gcErrormessage. tcFilepath may be blank to use
        /// the system temp folder; tcXmlfilename must name an existing file.
        /// </summary>
        public DataTable Malphodoexport(Velmera.ldclasslibrary loVelmera, string tcXmlfilename, string tcFilepath)
        {

            // Holds the last SQL text run so the error log can record it; it stays empty if a
            // failure happens before the query is built.
            string lcSqlstr = string.Empty;
            // The writers are declared outside the try so the catch block can close whichever ones
            // were opened; the same variables are reused for the second pair of files.
            StreamWriter moSw3 = null;
            StreamWriter moSw4 = null;

            string lcPath;
            try
            {
                // Checked first because the later fill uses this connection; this path returns
                // without closing anything since the connection is not open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "connection has not been opened";
                    return null;
                }
                //------------------------------------------------
                if (Environment.Is64BitOperatingSystem)
                {
                    // A 32-bit process on a 64-bit system is rejected before any folder or file is
                    // touched.
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "fatwindfailed";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }

                // A blank or whitespace path falls back to the temp folder; a null path throws
                // here and is handled by the outer catch.
                if (tcFilepath.Trim() == "")
                    lcPath = Path.GetTempPath();
                else
                    lcPath = tcFilepath.Trim();

                if (!(Directory.Exists(lcPath)))
                {
                    try
                    {
                        // CreateDirectory also builds any missing parent folders; if it fails, the
                        // path is reported as invalid, logged, and the method returns null.
                        Directory.CreateDirectory(lcPath);
                    }
                    catch (Exception loException)
                    {
                        string lcResult = string.Empty;
                        if (Regex.IsMatch(loException.StackTrace, "^Unhandled Exception"))
                        {
                            Match match = Regex.Match(loException.StackTrace, "^Unhandled Exception");
                            if (match.Index > 0)
                                Convert.ToString(Strings.Mid(loException.StackTrace, Strings.InStr(loException.StackTrace, ":", CompareMethod.Binary) + 6));
                        }

                        loVelmera.gcErrormessage = "error.:Failed.path." + " " + lcPath + " " + "is.invalid.pls.check.the.path.";

                        loVelmera.WriteToErrorLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, loException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "servererrorlog", lcSqlstr);
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }

                // A trailing separator is needed because file names are appended by plain string
                // concatenation below; e.g. "exports" becomes "exports" followed by the separator.
                if (!lcPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    lcPath = lcPath + Path.DirectorySeparatorChar;

                // The XML file is checked only after the output folder exists, so a missing file
                // name can still leave a newly created empty folder behind.
                if (string.IsNullOrEmpty(tcXmlfilename))
                {
                    loVelmera.gcErrormessage = "Error.Xml.filename.is.empty";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                if (!File.Exists(tcXmlfilename))
                {
                    loVelmera.gcErrormessage = "Error.Unable.to.find.xmsfilename" + " " + tcXmlfilename.Trim() + ".";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                // Fixed prefixes of the four output file names; the first two are used in the
                // first pass and the two instruction prefixes in the second.
                string lcSchedulefilename = "PAYMENT";
                string lcAuddisfilename = "AUDDIS";
                string lcScheduleinstructionfilename = "PAYMENTINSTRUCTION";
                string lcAuddisinstructionfilename = "AUDDISINSTRUCTION";
                DataTable lrSourceDatatable = new DataTable();
                XmlReadMode tnMode;
                XmlReaderSettings loXmlsettings = new XmlReaderSettings();
                // DTDs in the input are skipped and, with no resolver set, no external resources
                // are fetched while reading.
                loXmlsettings.DtdProcessing = DtdProcessing.Ignore;
                loXmlsettings.XmlResolver = null;
                using (XmlReader loXmlreader = XmlReader.Create(tcXmlfilename, loXmlsettings))
                {
                    // The loops below look up RECORD_TYPE, PLAN_TYPE, REJECTED, PREMIUM,
                    // ACC_NUMBER, ACC_NAME, ACC_SORT and NI by name in this table, and a column
                    // missing from it throws into the outer catch.
                    tnMode = lrSourceDatatable.ReadXml(loXmlreader);
                }

                string tcSchedulefilepath = string.Empty;
                string tcAuddisfilepath = string.Empty;

                DataTable lrContentdatatable = new DataTable();

                string setDataToContent = "select top 0 * from VELMERA_WEBLINK_PARAMETER";
                lcSqlstr = setDataToContent;
                // The fill gives the result table its columns; the rows added below write to
                // CHKDIGITS, which must be among them or the indexer throws. The adapter is stored
                // on the shared loVelmera object, replacing any earlier one.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstr, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(lrContentdatatable);
                // The name is the prefix, a twelve-digit timestamp (two digits each of year,
                // month, day, hour on a 12-hour clock, minute and second), then the trimmed user
                // id and ".txt".
                tcSchedulefilepath = lcPath + lcSchedulefilename + DateAndTime.Now.ToString("yyMMddhhmmss") + loVelmera.gcUserid.Trim() + ".txt";
                // Opening creates the file, or overwrites an existing one with the same name.
                moSw3 = new StreamWriter(tcSchedulefilepath);
                tcAuddisfilepath = lcPath + lcAuddisfilename + DateAndTime.Now.ToString("yyMMddhhmmss") + loVelmera.gcUserid.Trim() + ".txt";
                moSw4 = new StreamWriter(tcAuddisfilepath);

                DataRow lrAppenddatarow;
                lrAppenddatarow = lrContentdatatable.NewRow();
                // Paths are added in write order, so the rows hold the payment file, then the
                // AUDDIS file, then the two instruction files.
                lrAppenddatarow["CHKDIGITS"] = tcSchedulefilepath;
                lrContentdatatable.Rows.Add(lrAppenddatarow);

                lrAppenddatarow = lrContentdatatable.NewRow();
                lrAppenddatarow["CHKDIGITS"] = tcAuddisfilepath;
                lrContentdatatable.Rows.Add(lrAppenddatarow);

                // Counts only the lines written to the AUDDIS file, starting at 1.
                int lnOrderinstructionno = 1;
                int i;

                for (i = 0; i <= lrSourceDatatable.Rows.Count - 1; i++)
                {
                    // Only record type 2 is handled and other types are skipped; a DBNull or
                    // non-numeric RECORD_TYPE throws and aborts the whole export through the outer
                    // catch.
                    switch (Convert.ToInt32(lrSourceDatatable.Rows[i]["RECORD_TYPE"]))
                    {
                        case 2:              //-------------------Malphodo Confirm-----------------------------
                            // A row is written only when PLAN_TYPE trims to exactly "C", REJECTED
                            // is 0 and PREMIUM is nonzero; e.g. PLAN_TYPE " C ", REJECTED "0" and
                            // PREMIUM "12.50" pass, while PREMIUM "0.00" is skipped.
                            if (Convert.ToString(lrSourceDatatable.Rows[i]["PLAN_TYPE"]).Trim() == "C")
                            {
                                if (Convert.ToInt16(lrSourceDatatable.Rows[i]["REJECTED"]) == 0)
                                {
                                    if (Convert.ToDouble(lrSourceDatatable.Rows[i]["PREMIUM"]) != 0)
                                    {
                                            // Convert.ToString turns DBNull into an empty string,
                                            // so a null account number also sends the row to the
                                            // payment file.
                                            if (string.IsNullOrEmpty(Convert.ToString(lrSourceDatatable.Rows[i]["ACC_NUMBER"])))
                                            {
                                                // Writes comma-separated values with only ACC_NAME
                                                // and NI trimmed; e.g. PREMIUM "12.50", ACC_NAME " A
                                                // " and NI "X1" give "Amount:12.50,12.50,A,X1".
                                                moSw3.WriteLine("Amount:" + 
                                                    Convert.ToString(lrSourceDatatable.Rows[i]["PREMIUM"]) + "," +
                                                    Convert.ToString(lrSourceDatatable.Rows[i]["PREMIUM"]) + "," + 
                                                    Convert.ToString(lrSourceDatatable.Rows[i]["ACC_NAME"]).Trim() + "," + 
                                                     Convert.ToString(lrSourceDatatable.Rows[i]["NI"]).Trim()
                                                    );

                                            }
                                            else
                                            {
                                                {
                                                   // The instruction number is padded to 7 characters,
                                                   // e.g. 1 becomes "1" followed by six spaces. It is
                                                   // incremented after each line, so the lines are
                                                   // numbered in sequence.
                                                   moSw4.WriteLine("Complete" +
                                                   Convert.ToString(lnOrderinstructionno).PadRight(7, ' ') +
                                                   "for disk" + Convert.ToString(lrSourceDatatable.Rows[i]["ACC_NUMBER"]) + "," +
                                                    "sort code" + Convert.ToString(lrSourceDatatable.Rows[i]["ACC_SORT"]) + "," +
                                                    "amount ccc" + Convert.ToString(lrSourceDatatable.Rows[i]["PREMIUM"]) + "," +
                                                    "for disk" + Convert.ToString(lrSourceDatatable.Rows[i]["NI"]));
                                                   lnOrderinstructionno++;
                                                }
                                            }
                                    }
                                }
                            }
                            break;
                    }
                }
                //........................done the first time..........................................

                if (moSw3 != null)
                {
                    // Closing flushes the buffered lines to disk; it must happen before the
                    // variables are reassigned for the second pass, or these files would stay open
                    // and could lose their content.
                    moSw3.Close();
                }
                if (moSw4 != null)
                {
                    moSw4.Close();
                }



                // The second pair gets its own timestamp, which can differ from the first pair's
                // if the clock has moved on to the next second.
                tcSchedulefilepath = lcPath + lcScheduleinstructionfilename + System.DateTime.Now.ToString("yyMMddhhmmss") + loVelmera.gcUserid.Trim() + ".txt";

                moSw3 = new StreamWriter(tcSchedulefilepath);
                tcAuddisfilepath = lcPath + lcAuddisinstructionfilename + System.DateTime.Now.ToString("yyMMddhhmmss") + loVelmera.gcUserid.Trim() + ".txt";

                moSw4 = new StreamWriter(tcAuddisfilepath);

                
                lrAppenddatarow = lrContentdatatable.NewRow();
                lrAppenddatarow["CHKDIGITS"] = tcSchedulefilepath;
                lrContentdatatable.Rows.Add(lrAppenddatarow);

                lrAppenddatarow = lrContentdatatable.NewRow();
                lrAppenddatarow["CHKDIGITS"] = tcAuddisfilepath;
                lrContentdatatable.Rows.Add(lrAppenddatarow);



                // Restarted so the AUDDIS instruction file is numbered from 1, independently of
                // the first AUDDIS file.
                lnOrderinstructionno = 1;


                // Applies the same filter as the first pass, so both pairs hold the same rows and
                // differ only in the text of each line.
                for (int j = 0; j <= lrSourceDatatable.Rows.Count - 1; j++)
                {
                    switch (Convert.ToInt32(lrSourceDatatable.Rows[j]["RECORD_TYPE"]))
                    {
                        case 2: //---Malphodo Instruction-----
                            if (Convert.ToString(lrSourceDatatable.Rows[j]["PLAN_TYPE"]).Trim() == "C")
                            {
                                if (Convert.ToInt16(lrSourceDatatable.Rows[j]["REJECTED"]) == 0)
                                {
                                    if (Convert.ToDouble(lrSourceDatatable.Rows[j]["PREMIUM"]) != 0)
                                    {
                                        
                                            if (string.IsNullOrEmpty(Convert.ToString(lrSourceDatatable.Rows[j]["ACC_NUMBER"])))
                                            {
                                                // Same layout as the first payment file, but with a
                                                // space after the colon.
                                                moSw3.WriteLine("Amount: " + 
                                                Convert.ToString(lrSourceDatatable.Rows[j]["PREMIUM"]) + "," + 
                                                Convert.ToString(lrSourceDatatable.Rows[j]["PREMIUM"]) + "," + 
                                                Convert.ToString(lrSourceDatatable.Rows[j]["ACC_NAME"]).Trim() + "," + 
                                                Convert.ToString(lrSourceDatatable.Rows[j]["NI"]).Trim());
                                                
                                            }
                                            else
                                            {
                                                {
                                                    // e.g. the first such row with ACC_NUMBER "123",
                                                    // ACC_SORT "45", PREMIUM "12.50" and NI "X1" gives
                                                    // "sample Orderinstructionno:1      accountname
                                                    // :123,45,12.50,X1", with six spaces of padding
                                                    // after the 1.
                                                    moSw4.WriteLine("sample Orderinstructionno:" + 
                                                    Convert.ToString(lnOrderinstructionno).PadRight(7, ' ') + "accountname :" +
                                                    Convert.ToString(lrSourceDatatable.Rows[j]["ACC_NUMBER"]) + "," + 
                                                    Convert.ToString(lrSourceDatatable.Rows[j]["ACC_SORT"]) + "," + 
                                                    Convert.ToString(lrSourceDatatable.Rows[j]["PREMIUM"]) + "," + 
                                                    Convert.ToString(lrSourceDatatable.Rows[j]["NI"]));
                                                    lnOrderinstructionno++;
                                                }
                                            }
                                    }
                                }
                            }
                            break;
                    }
                }
                //------------------done the orther-----------------------

                if (moSw3 != null)
                {
                    moSw3.Close();
                }
                if (moSw4 != null)
                {
                    moSw4.Close();
                }

                // The count covers every row of the result table, which is four when the fill
                // returned no rows. The connection is left open on this path.
                loVelmera.gcErrormessage = "Generating Response File Successful" + " " + lrContentdatatable.Rows.Count.ToString();

                return lrContentdatatable;
            }
            catch (Exception loException)
            {
                string lcResult = string.Empty;
                if (Regex.IsMatch(loException.StackTrace, "^Unhandled Exception"))
                {
                    Match match = Regex.Match(loException.StackTrace, "^Unhandled Exception");
                    if (match.Index > 0)
                    {
                        lcResult = loException.StackTrace.Substring(match.Index + 6);
                    }
                }
                // Builds the message from the exception text and this method's name;
                // gcErrormessage is what callers read after a null return.
                loVelmera.gcErrormessage = "ERROR.:" + loException.Message + Environment.NewLine + "Method:" + System.Reflection.MethodInfo.GetCurrentMethod().Name + ",,,,," + lcResult;
                // Either writer may still be null if the failure came before it was created, hence
                // the checks.
                if (moSw3 != null)
                {
                    moSw3.Close();
                }
                if (moSw4 != null)
                {
                    moSw4.Close();
                }
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Logs the stack trace along with lcSqlstr, which is empty unless the failure came
                // after the content query was set.
                loVelmera.WriteToErrorLog("Malphodoexport", loException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlstr);
                return null;
            }
        }
    }
}
