/*
 * Reads a payment file saved as XML into a DataTable and, inside one Oracle transaction, updates
 * the matching PAYMENTREQUEST rows and then calls LDREVPR.PR_EXP_REQUESTINS for each payment
 * request id. Each row's fields are gathered into parallel lists that are array-bound, so each
 * statement runs once per file row in a single execution. The shared loVelmera object supplies the
 * open connection, firm number and financial year, and receives the outcome in gcErrormessage.
 * Once the connection check passes, every exit path closes the connection before returning.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;

namespace cashandjournal
{
    public partial class cashjournal
    {
        #region Update paymentrequest based on paymentfile
        /// <summary>
        /// Returns "Process Completed" on success and null on any failure, in which case
        /// gcErrormessage holds the reason.
        /// </summary>
        public string UpdateReversalpaymentrequesy(string tcPaymentfile, Velmera.ldclasslibrary loVelmera)
        {
            string grunt = string.Empty; ;
            OracleCommand insertCommand = loVelmera.gcConn.CreateCommand();
            OracleTransaction myTransaction = null;
            DataTable loPaymentDataTable = new DataTable();
            List<string> lstCampaignCode;
            List<int> lstDocumentNumber;
            List<string> lstPostDate;
            List<string> lstPrStatus;
            List<string> lstPaymentrequestId;
            OracleParameter UpdatePrStatus;
            OracleParameter UpdateCampaignCode;
            OracleParameter UpdatePaymentrequestid;
            OracleParameter UpdateDocumentNumber;
            OracleParameter UpdatePostDate;

            try
            {
                // check connection
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    // Nothing is closed here because the connection was not open; the caller must
                    // open gcConn before calling.
                    loVelmera.gcErrormessage = "Error Opening Database Connection";
                    return null;
                }
                //DE5345
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    // A 32-bit process on a 64-bit OS is refused before any file or database work.
                    loVelmera.gcErrormessage = "Oracle client bitness(x86) doesn't STATUSS server OS architecture(x64).";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();

                    return null;
                }

                // to check if the inbound file name exists

                if (!(File.Exists(tcPaymentfile)))
                {
                    loVelmera.gcErrormessage = "File " + tcPaymentfile + " Doesn't Exist";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;
                }

                // to check if the inbound file name exists

                if (!(File.Exists(tcPaymentfile)))
                {
                    loVelmera.gcErrormessage = "File " + tcPaymentfile + " Doesn't Exist";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;
                }


                // to read the xml file

                loPaymentDataTable.ReadXml(tcPaymentfile);
                // The ReadXml call above needs a schema inside the XML, since a DataTable cannot
                // infer one; a missing column or unconvertible value below throws into the catch
                // block before any SQL runs.
                lstCampaignCode = new List<string>();
                lstDocumentNumber = new List<int>();
                lstPostDate = new List<string>();
                lstPrStatus = new List<string>();
                lstPaymentrequestId = new List<string>();
                // Both statements run under this one transaction, so the status update and the
                // procedure calls commit or roll back together.
                myTransaction = loVelmera.gcConn.BeginTransaction();
                insertCommand.CommandType = System.Data.CommandType.Text;
                // Binding by name lets parameters be added in any order; GCBRAND is added last yet
                // appears early in the WHERE clause.
                insertCommand.BindByName = true;
                UpdatePrStatus = new OracleParameter("GNSTATUSS", OracleDbType.Char);
                UpdateCampaignCode = new OracleParameter("GCCAMPAIGNCODE", OracleDbType.Char);
                UpdatePaymentrequestid = new OracleParameter("GCPAYMENTREQUESTID", OracleDbType.Char);
                UpdateDocumentNumber = new OracleParameter("GNDOCUMENTNUMBER", OracleDbType.NChar);
                UpdatePostDate = new OracleParameter("GDPOSTDATE", OracleDbType.Char);

                // Each row adds one element to every list at the same index, so index i across the
                // lists describes file row i; DBNull in a text column becomes an empty string,
                // while DBNull in DocumentNumber or Post_date throws.
                for (var loopCnt = 0; loopCnt <= (loPaymentDataTable.Rows.Count - 1); loopCnt++)
                {
                    lstCampaignCode.Add(Convert.ToString(loPaymentDataTable.Rows[loopCnt]["CampaignCode"]));
                    lstDocumentNumber.Add(Convert.ToInt32(loPaymentDataTable.Rows[loopCnt]["DocumentNumber"]));
                    // Dates become text such as 07-Jun-2019 for the :GDPOSTDATE comparison, with
                    // month abbreviations taken from the current culture.
                    lstPostDate.Add(Convert.ToDateTime(loPaymentDataTable.Rows[loopCnt]["Post_date"]).ToString("dd-MMM-yyyy"));
                    lstPrStatus.Add(Convert.ToString(loPaymentDataTable.Rows[loopCnt]["STATUSS"]));
                    lstPaymentrequestId.Add(Convert.ToString(loPaymentDataTable.Rows[loopCnt]["PaymentRequestId"]));
                }

                //update payment status
                if (lstCampaignCode.Count > 0)
                {
                    grunt = "UPDATE PAYMENTREQUEST";
                    grunt = grunt + " SET";
                    // Oracle DECODE turns a bound status of 1 into 8 and any other value into
                    // NULL, as no default is given.
                    grunt = grunt + " STATUS=Decode(:GNSTATUSS,1,8)";
                    grunt = grunt + " WHERE BRAND=:GCBRAND";
                    // Only rows carrying the run date written into this text and EXPPAYMASTER='N'
                    // can match.
                    grunt = grunt + "  AND RUNDATE=TO_DATE('30-May-2018','DD-MON-YYYY') AND EXPPAYMASTER='N'";
                    grunt = grunt + " AND :GCCAMPAIGNCODE=CAMPAIGNCODE AND :GNDOCUMENTNUMBER=DOCUMENTNUMBER";
                    grunt = grunt + " AND :GDPOSTDATE=POST_DATE";
                    insertCommand.CommandText = grunt;
                    // ArrayBindCount makes ExecuteNonQuery run the statement once per array
                    // element, so every bound value must be an array of this length, hence the
                    // firm number repeated into one below.
                    insertCommand.ArrayBindCount = Convert.ToInt32(lstCampaignCode.Count);
                    insertCommand.Parameters.Clear();
                    insertCommand.Parameters.Add(UpdatePrStatus).Value = lstPrStatus.ToArray();
                    insertCommand.Parameters.Add(UpdateCampaignCode).Value = lstCampaignCode.ToArray();
                    insertCommand.Parameters.Add(UpdateDocumentNumber).Value = lstDocumentNumber.ToArray();
                    insertCommand.Parameters.Add(UpdatePostDate).Value = lstPostDate.ToArray();
                    insertCommand.Parameters.Add(new OracleParameter("GCBRAND", OracleDbType.Varchar2)).Value = Enumerable.Repeat(loVelmera.gcFirmnumber, lstCampaignCode.Count).ToArray();
                    var updatecount = insertCommand.ExecuteNonQuery();

                    // The same command is reused for the procedure call; the financial year is
                    // placed into the text directly rather than bound, so one value applies to
                    // every array element.
                    grunt = "BEGIN";
                    grunt = grunt + " LDREVPR.PR_EXP_REQUESTINS(:GCPAYMENTREQUESTID,";
                    grunt = grunt + " :GCBRAND,";
                    grunt = grunt + " " + loVelmera.gnFinancialyear + "); end; ";

                    insertCommand.CommandText = grunt;
                    // Old bindings are cleared so that only the payment request ids and firm
                    // numbers drive this second run, one execution per id.
                    insertCommand.ArrayBindCount = Convert.ToInt32(lstPaymentrequestId.Count);
                    insertCommand.Parameters.Clear();
                    insertCommand.Parameters.Add(UpdatePaymentrequestid).Value = lstPaymentrequestId.ToArray();
                    insertCommand.Parameters.Add(new OracleParameter("GCBRAND", OracleDbType.Varchar2)).Value = Enumerable.Repeat(loVelmera.gcFirmnumber, lstPaymentrequestId.Count).ToArray();

                    insertCommand.ExecuteNonQuery();

                }

                if (myTransaction != null)
                {
                    myTransaction.Commit(); // commit changes
                }

                // The row count is appended with no space, so 3 rows give "Process Completed3"
                // while the return value stays plain; an empty file skips both statements and
                // still commits, giving "Process Completed0".
                loVelmera.gcErrormessage = "Process Completed" + loPaymentDataTable.Rows.Count.ToString();

                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    loVelmera.gcConn.Close();

                return "Process Completed";
            }
            catch (Exception ldloErr)
            {

                string lcStackTraceInfo = string.Empty;
                // Rollback only happens if the transaction was begun, so failures while reading
                // the file skip it; a null Connection means the transaction has already ended.
                if ((myTransaction != null))
                {
                    if ((myTransaction.Connection != null))
                        myTransaction.Rollback();
                }

                //DE7348
                if (Regex.IsMatch(ldloErr.StackTrace, @"\bline\b"))
                {
                    // When the whole word line appears past the start of the trace, the text from
                    // six characters after the first "at" is kept for the message.
                    if (Regex.Match(ldloErr.StackTrace, (@"\bline\b")).Index > 0)
                    {
                        lcStackTraceInfo = Convert.ToString(ldloErr.StackTrace.Substring(ldloErr.StackTrace.IndexOf(@"at", 0) + 6));
                    }
                }

                // The message joins the error text, method name and trimmed trace; WriteToErrorLog
                // also receives grunt, the last SQL text built, which is empty if the failure came
                // before any statement.
                loVelmera.gcErrormessage = "Error:" + ldloErr.Message + Environment.NewLine + " " + MethodBase.GetCurrentMethod().Name + " - " + lcStackTraceInfo;

                // to log in ib
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name.ToString(), ldloErr.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "Admin", grunt);

                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    loVelmera.gcConn.Close();

                // Null tells the caller to read gcErrormessage; the connection has already been
                // closed just above.
                return null;
            }
        }
        #endregion
    }
}
