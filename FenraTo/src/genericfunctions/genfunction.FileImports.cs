/*
 * Imports a comma-separated exchange file into Oracle and reads back file import/export status
 * records, both through the shared loVelmera object. That object supplies the open connection and
 * the data adapter slot, and carries the result or error text in gcErrormessage. The import parses
 * the file into a DataTable, matches each row against a lookup table, and collects the matched
 * values into three parallel lists. It then passes those lists to a stored procedure in one
 * array-bound call inside a transaction. The status query joins header and detail rows for a date
 * range, and both methods expect an open connection and close it before returning.
 */
namespace genericfunctions
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Collections.Generic;
    using Microsoft.VisualBasic;
    using Velmera;
    using Oracle.ManagedDataAccess.Client;

    public partial class genfunction
    {
        /// <summary>
        /// tcOperation picks the record layout: "N" reads "03" records and "S" reads lines starting
        /// with "S". On true, tblScripissue holds every parsed row, with UPDFLAG set to "1" when
        /// the row matched and to a message otherwise. On false, gcErrormessage explains why, and
        /// the table is null after an exception.
        /// </summary>
        public bool ImpSEBIMTF(ldclasslibrary loVelmera, string tcExchange, string tcSebiMtffile, out DataTable tblScripissue, string tcOperation)
        {
            tblScripissue = null;

            // This exit leaves the connection as it is, because it is not open; every later exit
            // closes it when open.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "Connection with Database failed." + Constants.vbCrLf +
                                            "Contact Support";
                return false;
            }

            // A 32-bit process on a 64-bit OS is refused; a 32-bit OS passes this check.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "Operation process is not 64 BIT.Please Contact Support.";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }
            }

            string lsSQLStatement = string.Empty;
            OracleCommand loCommand = loVelmera.gcConn.CreateCommand();
            OracleTransaction loTransaction = null;
            StreamReader lioScripfile = null;

            tblScripissue = new DataTable();
            DataTable tblException = new DataTable();
            String lcInputrec;
            List<string> lctoken;
            List<string> lctokenind;
            List<Double> lntokenvalue;
            int lnRows;
            int InTrancount;
            OracleParameter pct_token, pct_tokenind, pnt_tolenvalue;

            try
            {
                if (string.IsNullOrEmpty(tcSebiMtffile))
                {
                    loVelmera.gcErrormessage = "MTF File Not Found." + '\n' + "Contact Support";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }

                if (File.Exists(tcSebiMtffile) == false)
                {
                    loVelmera.gcErrormessage = "SEBI MTF File... '" + tcSebiMtffile + "' Does not exist";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }

                // Trim means " N" or "S " are accepted, and the same trimmed comparison picks the
                // parsing branch below.
                if (tcOperation.Trim() != "N" && tcOperation.Trim() != "S")
                {
                    loVelmera.gcErrormessage = "Operation for importing SEBI MTF file is mandatory-Contact Support";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }

                // The returned table is the lookup that every parsed row is matched against in the
                // loop further down.
                tblException = loVelmera.CompanyForExchange_Booktype(tcExchange, "", 0, "EQUITYIDS.TRD_PERCENTAGE", 1, 0, "", 11);

                // Success is signalled only by gcErrormessage starting with "OK"; any other text
                // aborts the import with that message left in place.
                if (loVelmera.gcErrormessage.Substring(0, 2) != "OK")
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }

                lctoken = new List<string>();
                lctokenind = new List<string>();
                lntokenvalue = new List<Double>();

                // WHERE 1=0 returns no rows, so Fill only builds the columns: a constant column
                // plus ISIN, GRPCODE, INDEXNAME, NEROLIFTELGBLTY and NEROLIFTDATE. Oracle
                // upper-cases these unquoted aliases, and DataRow lookups such as "Isin" still
                // resolve because DataTable column names match case-insensitively.
                lsSQLStatement = "SELECT 1";
                lsSQLStatement += ",ISIN_NO Isin";
                lsSQLStatement += ",B.SCRIP_GROUP Grpcode";
                lsSQLStatement += ",B.INDEXNAME";
                lsSQLStatement += ",B.NERELIFT_ELGBLTY Neroliftelgblty";
                lsSQLStatement += ",B.NEROLIFT_APLCBL_FROM  Neroliftdate";
                lsSQLStatement += " FROM EQUITY_FUTURECASH_20 B";
                lsSQLStatement += " WHERE 1=0 "; // Rows are read from the file itself

                loVelmera.moDataadapter = new OracleDataAdapter(lsSQLStatement, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(tblScripissue);
                // UPDFLAG is a client-only column that holds the per-row match outcome shown to
                // the caller.
                tblScripissue.Columns.Add("UPDFLAG", typeof(string));

                lioScripfile = File.OpenText(tcSebiMtffile);

                // Peek returns -1 at end of stream, so the loop reads every line, including blank
                // ones, which both branches skip by their length checks.
                while (lioScripfile.Peek() != -1)
                {
                    lcInputrec = lioScripfile.ReadLine();
                    if (tcOperation.Trim() == "N")
                    {
                        // Only "03" records are used, and each must have exactly six comma fields;
                        // any "03" record with another count aborts the whole import after closing
                        // the file.
                        if (lcInputrec.Length >= 2 && lcInputrec.Substring(0, 2) == "03")
                        {
                            string[] lctempSubStr1 = lcInputrec.Split(','); //GROUP STR

                            if (lctempSubStr1.Length != 6)
                            {
                                lioScripfile.Close();
                                loVelmera.gcErrormessage = "MTF List Is Not As Per Specified Format " + tcExchange.Trim() + " Segment-Contact Support";
                                if (loVelmera.gcConn.State == ConnectionState.Open)
                                {
                                    loVelmera.gcConn.Close();
                                }
                                return false;
                            }

                            // Rows are kept only when the third field is exactly "MTF". For
                            // example, "03,X1,MTF,IDX,1,0.5" gives Isin X1, Grpcode MTF, INDEXNAME
                            // IDX, Neroliftelgblty Y and Neroliftdate 0.5.
                            if (Convert.ToString(lctempSubStr1[2]) == "MTF")
                            {
                                DataRow loBlockRow;
                                loBlockRow = tblScripissue.NewRow();
                                loBlockRow["Isin"] = Convert.ToString(lctempSubStr1[1]); //ISIN
                                loBlockRow["Grpcode"] = Convert.ToString(lctempSubStr1[2]); //GRP CODE
                                loBlockRow["INDEXNAME"] = Convert.ToString(lctempSubStr1[3]); //INDEX NAME
                                // A fourth field equal to 1 maps to "Y", and any other number to
                                // "N"; non-numeric text throws and lands in the catch.
                                loBlockRow["Neroliftelgblty"] = (Convert.ToDouble(lctempSubStr1[4]) == 1 ? "Y" : "N");//NEROLIFT_ELGBLTY
                                // A blank sixth field gives 0, a value below 1 is kept as is, and
                                // 1 or more becomes 0. For example, "0.75" stays 0.75, while "2"
                                // becomes 0.
                                loBlockRow["Neroliftdate"] = (string.IsNullOrWhiteSpace(lctempSubStr1[5]) ? 0 : Convert.ToDouble(lctempSubStr1[5]) < 1 ? Convert.ToDouble(lctempSubStr1[5]) : 0);
                                loBlockRow["UPDFLAG"] = " ";
                                tblScripissue.Rows.Add(loBlockRow);
                            }
                        }
                    }
                    else if (tcOperation.Trim() == "S")
                    {
                        if (lcInputrec.Length >= 1 && lcInputrec.Substring(0, 1) == "S")
                        {
                            string[] lctempSubStr1 = lcInputrec.Split(',');
                            DataRow loBlockRow;
                            loBlockRow = tblScripissue.NewRow();
                            loBlockRow["Isin"] = Convert.ToString(Convert.ToInt64(lctempSubStr1[0]));
                            loBlockRow["UPDFLAG"] = " ";
                            tblScripissue.Rows.Add(loBlockRow);
                        }
                    }
                }

                if (lioScripfile != null)
                {
                    lioScripfile.Close();
                }

                // The three lists grow together, one entry per matched row, so index i in each
                // refers to the same row; the array binding below depends on their equal lengths.
                for (lnRows = 0; lnRows <= tblScripissue.Rows.Count - 1; lnRows++)
                {
                    if (tcOperation.Trim() == "N")
                    {
                        // In "N" mode the match uses both the ISIN and the group code, and the
                        // first matching row's scripcode becomes the token.
                        DataRow[] loBlockscrip = tblException.Select("SECURITYCODE = '" + Convert.ToString(tblScripissue.Rows[lnRows]["Isin"]) + "'" + "and Scripcode = " + Convert.ToString(tblScripissue.Rows[lnRows]["Grpcode"]) + "'");

                        if (loBlockscrip.Length > 0)
                        {
                            lctoken.Add(Convert.ToString(loBlockscrip[0]["scripcode"]));
                            lntokenvalue.Add(Convert.ToDouble(tblScripissue.Rows[lnRows]["Neroliftdate"]));
                            lctokenind.Add(Convert.ToString(tblScripissue.Rows[lnRows]["Neroliftelgblty"]));
                            tblScripissue.Rows[lnRows]["UPDFLAG"] = "1";
                        }
                        else
                        {
                            tblScripissue.Rows[lnRows]["UPDFLAG"] = "ISIN " + tblScripissue.Rows[lnRows]["Isin"] + " " + tblScripissue.Rows[lnRows]["Grpcode"] + "Not Available In LDR_SCRIP_MTF_OBTERO";
                        }
                    }
                    else
                    {
                        // The ISIN is right-padded with spaces to 12 characters before comparing.
                        // For example, "ABC" is compared as "ABC" followed by nine spaces.
                        DataRow[] loScrip = tblException.Select("ISIN = '" + Convert.ToString(tblScripissue.Rows[lnRows]["Isin"]).PadRight(12, ' ') + "'");

                        if (loScrip.Length > 0)
                        {
                            // In "S" mode every matched row gets a fixed flag of Y and a value of
                            // 0.90, regardless of file content.
                            tblScripissue.Rows[lnRows]["Neroliftelgblty"] = 'Y';
                            tblScripissue.Rows[lnRows]["Neroliftdate"] = Convert.ToDouble(0.90);
                            tblScripissue.Rows[lnRows]["UPDFLAG"] = "1";
                            lctoken.Add(Convert.ToString(loScrip[0]["scripcode"]));
                            lntokenvalue.Add(0.90);
                            lctokenind.Add(Convert.ToString(tblScripissue.Rows[lnRows]["Neroliftelgblty"]));
                        }
                        else
                        {
                            tblScripissue.Rows[lnRows]["UPDFLAG"] = "ISIN " + tblScripissue.Rows[lnRows]["Isin"] + " " + "Not Available In SCRIP SSFS";
                        }
                    }
                }

                // With no matches, no transaction is opened and nothing is sent, yet the method
                // still returns true.
                if (lctoken.Count > 0)
                {
                    loTransaction = loVelmera.gcConn.BeginTransaction();
                    loCommand.Transaction = loTransaction;

                    lsSQLStatement = string.Empty;
                    lsSQLStatement += "Begin ";
                    // Firm number and exchange are inlined as literals with single quotes doubled,
                    // and a null value becomes an empty string.
                    lsSQLStatement = lsSQLStatement + " LDR_NEROLIFT_IMP_SEBI_MTF (" + "'" + (loVelmera.gcFirmnumber ?? string.Empty).Replace("'", "''") + "'," + "'" + (tcExchange ?? string.Empty).Replace("'", "''") + "',";
                    lsSQLStatement += ":1,";
                    lsSQLStatement += ":2,";
                    lsSQLStatement += ":3";
                    lsSQLStatement += ");";
                    lsSQLStatement += " End; ";

                    loCommand.CommandText = lsSQLStatement;
                    loCommand.CommandType = CommandType.Text;
                    // With BindByName false, :1, :2 and :3 take the parameters by the order they
                    // are added below, so that order must stay token, indicator, value.
                    loCommand.BindByName = false;
                    // Array binding runs the PL/SQL block once per list element, with each
                    // parameter's array supplying the element at the same index.
                    loCommand.ArrayBindCount = Convert.ToInt16(lctoken.Count());

                    pct_token = new OracleParameter("token", OracleDbType.Char);
                    pct_tokenind = new OracleParameter("tokenind", OracleDbType.Char);
                    pnt_tolenvalue = new OracleParameter("tokenvalue", OracleDbType.Double);

                    pct_token.Value = lctoken.ToArray();
                    pct_tokenind.Value = lctokenind.ToArray();
                    pnt_tolenvalue.Value = lntokenvalue.ToArray();

                    loCommand.Parameters.Clear();
                    loCommand.Parameters.Add(pct_token);
                    loCommand.Parameters.Add(pct_tokenind);
                    loCommand.Parameters.Add(pnt_tolenvalue);

                    loCommand.ExecuteNonQuery();
                    // The reported count is the total rows in tblScripissue, including rows whose
                    // UPDFLAG holds a not-found message.
                    loVelmera.gcErrormessage = "Number of Records Inserted = " + Convert.ToString(tblScripissue.Rows.Count);
                    loTransaction.Commit();
                }

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return true;
            }
            catch (Exception loException)
            {
                // The line number is read from the stack trace text when it has "line N", which
                // needs debug symbols; otherwise it stays 0.
                InTrancount = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(loException.StackTrace, "line \\d+"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loException.StackTrace, "line \\d+").Index > 0)
                    {
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(loException.StackTrace, "line (\\d+)").Groups[1].Value, out InTrancount);
                    }
                }

                loVelmera.gcErrormessage = "Error Occured System Message" + loException.Message + Environment.NewLine +
                                      " #" + MethodBase.GetCurrentMethod().Name + " #" + InTrancount;

                loVelmera.WriteToErrorLog(
                    MethodBase.GetCurrentMethod().Name,
                    loException.StackTrace,
                    loVelmera.gcErrormessage,
                    loVelmera.gcFirmnumber,
                    loVelmera.gcUserid,
                    lsSQLStatement);

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                if (lioScripfile != null)
                {
                    lioScripfile.Close();
                }

                // Rollback runs only when a transaction was started and it still reports a
                // connection.
                if (loTransaction != null && loTransaction.Connection != null)
                {
                    loTransaction.Rollback();
                }

                // Nulling the out table tells the caller to rely on gcErrormessage alone after a
                // failure.
                tblScripissue = null;
                return false;
            }

        }

        /// <summary>
        /// tnTransactiondate equal to 1 filters and orders by the detail transaction date; any
        /// other value filters by the header file date. It returns the filled table, or null with
        /// gcErrormessage set.
        /// </summary>
        public DataTable FileImportExportstat(int tnTransactiondate, DateTime tdStartdate, DateTime tdEnddate, ldclasslibrary loVelmera)
        {
            string lcSqlstrq = string.Empty;

            DataTable lodtbStat;

            try
            {
                // Here the 64-bit check runs before the connection check, which is the reverse of
                // the order in ImpSEBIMTF.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "Operation process is not 64 BIT.Please Contact Support.";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection with Database failed." + Constants.vbCrLf +
                                                "Contact Support";
                    return null;
                }

                lodtbStat = new DataTable();
                lcSqlstrq += " Select ";
                lcSqlstrq += " FEH.FileIEStatHDR_UID fileUid ";
                lcSqlstrq += " ,FEH.FileName ";
                lcSqlstrq += " ,FEH.InOut ";
                lcSqlstrq += " ,FEH.SegmentName Segment ";
                lcSqlstrq += " ,FEH.FileDt ";
                lcSqlstrq += " ,FEH.ProcessedDateTime ProcessedDt ";
                lcSqlstrq += " ,FeD.ExchMessageType ";
                lcSqlstrq += " ,FeD.FileSrNo ";
                lcSqlstrq += " ,FeD.TransactionId ";
                lcSqlstrq += " ,FeD.TransactionStatus ";
                lcSqlstrq += " ,FeD.TrnDt ";
                // Oracle treats a substr start of 0 as 1, so this keeps the first 512 characters
                // of the message.
                lcSqlstrq += " ,substr(FeD.TransactionMessage, 0 , 512) TransactionMessage ";
                lcSqlstrq += " ,FeD.ImportExportHdrUid ";
                lcSqlstrq += " ,FeD.ImportExportSlide ";
                lcSqlstrq += " from FileImportExportStatHDR_20 FEH ";
                lcSqlstrq += " , FileImportExportStatDTL_20 FeD";
                lcSqlstrq += " Where FEH.FileIEStatHDR_UID=FeD.FileIEStatHDR_UID  ";

                // trunc drops the time part, so both ends of the range include whole days. For
                // example, 1 Mar to 1 Mar returns every row dated that day.
                if (tnTransactiondate == 1)
                {
                    // "MMM" uses the current .NET culture's month abbreviation, which must match
                    // what Oracle's Mon format expects in the session language.
                    lcSqlstrq = lcSqlstrq + " and ( trunc(FeD.TrnDt) between to_date('" + tdStartdate.ToString("dd/MMM/yyyy") + "','DD/Mon/YYYY') ";
                    lcSqlstrq = lcSqlstrq + " and to_date('" + tdEnddate.ToString("dd/MMM/yyyy") + "','DD/Mon/YYYY')) ";
                }
                else
                {
                    lcSqlstrq = lcSqlstrq + " and ( trunc(FEH.FileDt) between to_date('"
                                + tdStartdate.ToString("dd/MMM/yyyy") + "','DD/Mon/YYYY') ";
                    lcSqlstrq = lcSqlstrq + " and to_date('" + tdEnddate.ToString("dd/MMM/yyyy") + "','DD/Mon/YYYY')) ";
                }

                lcSqlstrq += " order by  FEH.FileName ";
                // Rows are ordered by file name first; the transaction-date filter then orders by
                // transaction id, and the file-date filter by transaction date, with file serial
                // number last in both.
                if (tnTransactiondate == 1)
                {
                    lcSqlstrq += " , FeD.TransactionId ";
                    lcSqlstrq += " , FeD.FileSrNo ";
                }
                else
                {
                    lcSqlstrq += " , FeD.TrnDt ";
                    lcSqlstrq += " , FeD.FileSrNo ";
                }

                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstrq, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(lodtbStat);
                // The "Inserted" text here reports the number of rows read.
                loVelmera.gcErrormessage = "Number of Records Inserted = " + Convert.ToString(lodtbStat.Rows.Count);

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return lodtbStat;
            }
            catch (Exception loException)
            {
                int lnLine = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(loException.StackTrace, "line \\d+"))
                {
                    if (Convert.ToDouble(System.Text.RegularExpressions.Regex.Match(
                                loException.StackTrace, "line \\d+").Index) > 0)
                    {
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(loException.StackTrace, "line (\\d+)").Groups[1].Value, out lnLine);
                    }
                }
                loVelmera.gcErrormessage = "Error Occured System Message" + loException.Message + Environment.NewLine +
                                      " #" + MethodBase.GetCurrentMethod().Name + " #" + lnLine;

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The user id and login IP address are concatenated into one field for the log
                // entry.
                loVelmera.WriteToErrorLog(
                    "FileImportExportstat",
                    loException.StackTrace,
                    loVelmera.gcErrormessage,
                    loVelmera.gcFirmnumber,
                    loVelmera.gcUserid + loVelmera.gcLoginipaddress,
                    lcSqlstrq);

                return null;
            }

        }


    }
}
