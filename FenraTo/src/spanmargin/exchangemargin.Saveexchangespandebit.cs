/*
 * Reads margin rows from an XML file and, for each row with a nonzero MARGIN, writes a journal
 * voucher pair and a reversal voucher pair into a caret-delimited text file. Voucher numbers come
 * from the Serialno of the matching series row in an Oracle voucher master table. Before any work,
 * the method checks the connection, the process bitness, the output folder, the XML file and the
 * date order. After the connection check, every exit closes the connection in loVelmera if it is
 * open and reports its status through gcErrormessage. It returns a copy of the XML's first table
 * on success and null on any failure.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using System.Diagnostics;
using System.IO;
using System.Data.Odbc;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

namespace spanmargin
{
    public partial class exchangemargin
    {
        /// <summary>
        /// tcSeriescode and tcSeriestag select the series row. The narration lines, exchange code
        /// and special JV value are copied unchanged into every output line. tcOffsetaccount is the
        /// account on the second leg of each pair.
        /// </summary>
        public DataTable Saveexchangespandebit(Velmera.ldclasslibrary loVelmera, int tnDatasessionid, string tcFilepath, string tcSeriescode, string tcSeriestag, string tcExchcode, string tcNarrationline1, string tcNarrationline2, string tcNarrationline3, string tcNarrationline4, string tcSpecialjv, string tcOffsetaccount, DateTime tdJournaldate, DateTime tdReversaldate, out string tcOutputfile, string tcXmlfile)
        {
            string lcStr = string.Empty;
            DataTable dtred = new DataTable();
            try
            {
                // An out parameter must be assigned before any return, so null is set first and
                // means no file was produced.
                tcOutputfile = null;
                dtred = new DataTable();
                // The caller must pass an already open connection. This exit leaves the connection
                // as it is, while every later exit closes it.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection is not established";
                    return null;
                }
                // Rejects a 32-bit process running on a 64-bit operating system.
                if (System.Environment.Is64BitOperatingSystem && !System.Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = "Import tool is not supported in 64 bit architecture.Contact Technical support!";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                string lcPath = string.Empty;
                // A blank or whitespace-only path falls back to the system temp folder. A null
                // path throws, and the catch block handles it.
                if ((tcFilepath.Trim() == ""))
                {
                    lcPath = System.IO.Path.GetTempPath();
                }
                else
                {
                    lcPath = tcFilepath.Trim();
                }
                // On failure this method sets no message of its own before returning null.
                bool llOutfolder = loVelmera.Createdirectory(lcPath);
                if (!llOutfolder)
                {

                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                if (!File.Exists(tcXmlfile))
                {
                    loVelmera.gcErrormessage = "XML file [" + tcXmlfile + "]  not found";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The journal date must be strictly earlier than the reversal date, and the time
                // of day counts. Two identical DateTime values give a Compare result of 0 and are
                // rejected.
                if (DateTime.Compare(tdJournaldate, tdReversaldate) >= 0)
                {
                    loVelmera.gcErrormessage = "Journal date and reversal date should not be the same or journal date greater than reversal date";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }


                DataSet dsred = new DataSet();
                dsred.ReadXml(tcXmlfile);
                // Only the first table that ReadXml infers is used. XML that yields no tables
                // becomes an empty table and ends with "No margin transactions found".
                dtred = dsred.Tables.Count > 0 ? dsred.Tables[0] : new DataTable();
                if (dtred.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "No margin transactions found";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                dtred.TableName = "ExchangePOBOUT";
                DataTable dt_Serialno = new DataTable();
                StreamWriter srjv = null;
                StreamWriter srjv_DE = null;
                // The name uses a 12-hour clock with no AM/PM designator. The StreamWriter
                // overwrites any existing file with the same name.
                string outfile = lcPath + "//SPANExchFile" + DateTime.Now.ToString("ddMMyyyyhhmmss") + ".txt";
                srjv = new StreamWriter(outfile);
                string lcBranch = string.Empty;
                string lcAcccode = string.Empty;
                // This value never changes, so every written line carries 0 in the line-number
                // field.
                int ln_Lineno = 0;
                string vserialno = string.Empty;
                int ln_Serialno;
                int ln_count;
                // Counts the vouchers written so far and goes up by two for each nonzero row, once
                // per pair.
                int ln_Vchno = 0;
                for (int ln_i = 0; ln_i <= dtred.Rows.Count - 1; ln_i++)
                {
                    
                    if ((Convert.ToDouble(dtred.Rows[ln_i]["MARGIN"])) != 0)
                    {
                        dt_Serialno.Clear();
                        // The table name is built from the firm number and the financial year. The
                        // series and the tag are bound as Oracle parameters.
                        lcStr = " Select Serialno FROM " + loVelmera.gcFirmnumber + "." + loVelmera.gcFinancialyear + "_Vchmain WHERE Fld_access in('22','01','12') and Vchseries = :pSeries and Vouchertag = :pTag ";
                        loVelmera.moDataadapter = new OracleDataAdapter(lcStr, loVelmera.gcConn);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pSeries", tcSeriescode));
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pTag", tcSeriestag));
                        int ln_rows = loVelmera.moDataadapter.Fill(dt_Serialno);
                        // When no series row is found, the writers are closed but any lines
                        // already written stay in the file on disk. tcOutputfile stays null.
                        if (dt_Serialno.Rows.Count == 0)
                        {
                            if (srjv != null)
                            {
                                srjv.Close();
                            }
                            if (srjv_DE != null)
                            {
                                srjv_DE.Close();
                            }
                            loVelmera.gcErrormessage = "Voucher series code or master account code not found ";
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                        }
                        // The voucher number is the stored Serialno minus one plus the count of
                        // vouchers already written, with the series
                        // code padded right to 5 characters and the number padded left to 7
                        // digits. For example, series "JV" with Serialno 125 gives "JV   0000124"
                        // for the first voucher.
                        ln_Serialno = Convert.ToInt32(dt_Serialno.Rows[0]["Serialno"]);
                        ln_count = (ln_Serialno - 1) + ln_Vchno++;
                        vserialno = ln_count.ToString().Trim();
                        vserialno = tcSeriescode.PadRight(5, ' ') + vserialno.PadLeft(7, '0');
                        lcAcccode = Convert.ToString(dtred.Rows[ln_i]["BROKERCODE"]);
                        lcBranch = Convert.ToString(dtred.Rows[ln_i]["PACODE"]);
                        // The fields, split by '^', are: voucher number, date as dd/MM/yyyy,
                        // exchange code, branch from PACODE, special JV, the account from
                        // BROKERCODE, the margin rounded to 2 places, four narration lines, "Am",
                        // line number and "88a", followed by a trailing caret. For example, a
                        // margin of 1500.456 is written as 1500.46.
                        srjv.WriteLine(vserialno + "^" + tdJournaldate.ToString("dd/MM/yyyy") + "^" + tcExchcode + "^" + lcBranch + "^" + tcSpecialjv + "^" + lcAcccode + "^" + Math.Round(Convert.ToDouble(dtred.Rows[ln_i]["MARGIN"]), 2) + "^" + tcNarrationline1 + "^" + tcNarrationline2 + "^" + tcNarrationline3 + "^" + tcNarrationline4 + "^Am^" + ln_Lineno + "^88a^");
                        // The second leg carries the same amount, with the offset account in place
                        // of the broker code.
                        srjv.WriteLine(vserialno + "^" + tdJournaldate.ToString("dd/MM/yyyy") + "^" + tcExchcode + "^" + lcBranch + "^" + tcSpecialjv + "^" + tcOffsetaccount + "^" + Math.Round(Convert.ToDouble(dtred.Rows[ln_i]["MARGIN"]), 2) + "^" + tcNarrationline1 + "^" + tcNarrationline2 + "^" + tcNarrationline3 + "^" + tcNarrationline4 + "^Am^" + ln_Lineno + "^88a^");
                        dt_Serialno.Clear();
                        // The same query runs again for the reversal pair. Nothing in this method
                        // updates the series between the two reads, so the reversal number is the
                        // stored value offset by the count of vouchers already written.
                        lcStr = " Select Serialno FROM " + loVelmera.gcFirmnumber + "." + loVelmera.gcFinancialyear + "_Vchmain WHERE Fld_access in('22','01','12') and Vchseries = :pSeries and Vouchertag = :pTag ";
                        loVelmera.moDataadapter = new OracleDataAdapter(lcStr, loVelmera.gcConn);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pSeries", tcSeriescode));
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pTag", tcSeriestag));
                        ln_rows = loVelmera.moDataadapter.Fill(dt_Serialno);
                        if (dt_Serialno.Rows.Count == 0)
                        {
                            if (srjv != null)
                            {
                                srjv.Close();
                            }
                            if (srjv_DE != null)
                            {
                                srjv_DE.Close();
                            }
                            loVelmera.gcErrormessage = "Voucher series code or master account code not found ";
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                        }
                        ln_Serialno = Convert.ToInt32(dt_Serialno.Rows[0]["Serialno"]);
                        // The reversal number is one higher than its journal's number. With
                        // Serialno 125, the first row uses 124 and 125, and the second nonzero row
                        // uses 126 and 127.
                        ln_count = (ln_Serialno - 1) + ln_Vchno++;
                        vserialno = ln_count.ToString().Trim();
                        vserialno = tcSeriescode.PadRight(5, ' ') + vserialno.PadLeft(7, '0');
                        // Same two legs as the journal pair, but dated with the reversal date.
                        srjv.WriteLine(vserialno + "^" + tdReversaldate.ToString("dd/MM/yyyy") + "^" + tcExchcode + "^" + lcBranch + "^" + tcSpecialjv + "^" + lcAcccode + "^" + Math.Round(Convert.ToDouble(dtred.Rows[ln_i]["MARGIN"]), 2) + "^" + tcNarrationline1 + "^" + tcNarrationline2 + "^" + tcNarrationline3 + "^" + tcNarrationline4 + "^Am^" + ln_Lineno + "^88a^");
                        srjv.WriteLine(vserialno + "^" + tdReversaldate.ToString("dd/MM/yyyy") + "^" + tcExchcode + "^" + lcBranch + "^" + tcSpecialjv + "^" + tcOffsetaccount + "^" + Math.Round(Convert.ToDouble(dtred.Rows[ln_i]["MARGIN"]), 2) + "^" + tcNarrationline1 + "^" + tcNarrationline2 + "^" + tcNarrationline3 + "^" + tcNarrationline4 + "^Am^" + ln_Lineno + "^88a^");
                    }
                }
                if (srjv != null)
                {
                    srjv.Close();
                }
                // The path is handed back only after the writer has been closed without error.
                tcOutputfile = outfile;

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The count covers every XML row, including the zero-margin rows that were
                // skipped. For example, 10 rows give ">Success<10".
                loVelmera.gcErrormessage = ">Success<" + dtred.Rows.Count.ToString();
                // The view has no filter set here, so the copy contains every row of the renamed
                // table.
                return dtred.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                string lcLine = string.Empty;
                if (Regex.IsMatch(ex.StackTrace, ":line"))
                {
                    if (Regex.Match(ex.StackTrace, ":line").Index > 0)
                    {
                        lcLine = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(":line ", 0) + 6));
                    }
                }
                loVelmera.gcErrormessage = "Error : " + ex.Message + Environment.NewLine + "Method : " + MethodBase.GetCurrentMethod().Name + " Line : " + lcLine;
                // lcStr holds the last SQL text built. It is empty if the failure happened before
                // the loop ran a query.
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "exchangemargin", lcStr);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                tcOutputfile = null;
                return null;
            }
        }
    }
}
