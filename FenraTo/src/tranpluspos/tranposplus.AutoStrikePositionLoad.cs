/*
 * Loads an adjusted position file for auto-strike processing. AutoStrikemodification first checks
 * the open connection, the 64-bit process and the input file, and reads the comparison day from
 * lddtodfirm. It then parses each 22-field comma-separated line into a DataTable and writes a
 * reduced line per row to a timestamped text file. CopyTradeFiletoServer uploads that file under a
 * random name and runs a stored procedure inside a transaction to load it. Both methods report
 * status through gcErrormessage on the shared library object, and AutoStrikemodification closes
 * gcConn on every exit where it is still open.
 */
using System;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using ftpservertransfer;
using OracleErrortrap;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace tranpluspos
{
    public partial class tranposplus
    {
        #region "Run Auto Strike Position Load"

        /// <summary>
        /// Returns true only when every line passed validation and the server load succeeded.
        /// tblFinalexistpos is then the parsed table; on any false return it stays null.
        /// </summary>
        public Boolean AutoStrikemodification(Velmera.ldclasslibrary loVelmera, DateTime tdTransactiondate, string tcAdjustedpositionfile, LdAddon.ldclasslibrary loLdAddon, string tcSymbol, string tcExchangecode, string tcBooktypecode, int tnSettlement, out DataTable tblFinalexistpos, string tcFilepath, string tcParentbroker)
        {
            string loSql = "";

            StreamWriter loStreamwriterwr = null;
            OracleTransaction loSqlTran = null;
            StreamReader loStreamreaderrd = null;

            // An out parameter must be assigned before any return, so it is set to null up front
            // for the early-exit paths.
            tblFinalexistpos = null;

            try
            {
                // Every later step uses gcConn, so a closed connection stops the load before any
                // file is touched.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Front Office Database Connection Failed" + "\n" + "Front Office Database Connection not Opened Properly";
                    return false;
                }

                // On a 64-bit OS a 32-bit process is rejected; on a 32-bit OS this check is
                // skipped.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "Application not a 64 Bit Application" + "\n" + "Please Execute this Application in 64 Bit Mode";

                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return false;
                    }
                }

                if (string.IsNullOrEmpty(tcAdjustedpositionfile) == true)
                {
                    loVelmera.gcErrormessage = "File" + (tcAdjustedpositionfile ?? "").Trim() + " Does not Exist for Exchange";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }

                if (File.Exists(tcAdjustedpositionfile) == false)
                {
                    loVelmera.gcErrormessage = "File" + tcAdjustedpositionfile.Trim() + " Does not Exist";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }

                DataTable dtcmpday = new DataTable();
                loSql = string.Empty;
                // Picks rows for this firm whose tran_date differs from the transaction date. Only
                // the first returned row's cmpday is used, and every file line must carry that
                // date.
                loSql = " select cmpday,tran_date from lddtodfirm where firmshortname = :firmshortname and tran_date <> to_date(:trandate,'dd/mon/yyyy') ";
                OracleCommand loSelectcmd = new OracleCommand(loSql, loVelmera.gcConn);
                loSelectcmd.Parameters.Add("firmshortname", OracleDbType.Char).Value = loVelmera.gcFirmnumber;
                // MMM uses the current culture's month abbreviations, which must match what
                // to_date with 'mon' accepts on the server session.
                loSelectcmd.Parameters.Add("trandate", OracleDbType.Varchar2).Value = tdTransactiondate.ToString("dd/MMM/yyyy");
                loVelmera.moDataadapter = new OracleDataAdapter(loSelectcmd);
                loVelmera.moDataadapter.Fill(dtcmpday);
                // If the query returns no rows, Rows[0] throws and the catch block reports the
                // error.
                DateTime cmpday = Convert.ToDateTime(dtcmpday.Rows[0]["cmpday"]);

                DataTable dtfileforexist = new DataTable();
                loSql = string.Empty;
                // The query against dual defines the table's column set and returns one row with
                // empty and zero values. Parsed lines are appended after that row, so the count
                // reported at the end includes it.
                loSql = " select '' FILENAME,50 ROWNUMBER,'' TRAN_DATE,'' TRAN_TIME,''CONTRACT_NAME,''SERIES,''EXPIRY_DATE,0 STRIKE_PRICE,''OPTION_TYPE,''ACTION_TYPE,''SHORT_CODE,0 QUANTITY,0 OIQTY,0 AVERAGE_RATE,0 TRANS_PRICE,''BUY_SELL,0 TRANS_TYPE,0 SETTLOR,0 ORDER_NO,0 EXCHANGE_ORDER_NO,'' SQUARE_OFF_PRICE,''ORDER_TYPE,'' TRANSMODE,0 UPLOADED,0 FILEUPLOADED,0 FAILUPLOAD from dual "; 
                loVelmera.moDataadapter = new OracleDataAdapter(loSql, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(dtfileforexist);

                DataRow Dr = null;

                string loGeterrorfilename = string.Empty;
                Boolean llCheck;

                // A false result from Createdirectory aborts before the output file is created.
                llCheck = loVelmera.Createdirectory(tcFilepath);

                if (llCheck == false)
                {
                    loVelmera.gcErrormessage = "Error Creating Directory";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }

                if (tcFilepath.Trim() == "")
                {
                    loGeterrorfilename = Path.GetTempPath();
                }
                else
                {
                    loGeterrorfilename = tcFilepath.Trim();
                }

                // The output name is built from exchange code, book type code, user id and a
                // timestamp down to milliseconds, so repeated runs by the same user get distinct
                // files.
                string loTranfile = loGeterrorfilename + @"\" + tcExchangecode.Trim() + "_" + tcBooktypecode.Trim() + "_" + loVelmera.gcUserid.Trim() + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt";
                loStreamwriterwr = new System.IO.StreamWriter(loTranfile);

                string[] lcoSplitedline;

                loStreamreaderrd = File.OpenText(tcAdjustedpositionfile);

                // Peek returns -1 at end of stream, so the loop reads every line, blank ones
                // included.
                while (loStreamreaderrd.Peek() != -1)
                {
                    string loReadline = loStreamreaderrd.ReadLine();
                    lcoSplitedline = loReadline.Split(',');

                    // Exactly 22 fields are required. A blank line splits into one field and
                    // aborts the whole load, as does any field containing an embedded comma.
                    if (lcoSplitedline.Length != 22)
                    {
                        loStreamreaderrd.Close();
                        loVelmera.gcErrormessage = "Incorrect File Format" + tcExchangecode.Trim() + ", Please Use Uncheck Process with options";
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return false;
                    }

                    Dr = dtfileforexist.NewRow();

                    // The first field is parsed as a date with the current culture and must equal
                    // cmpday exactly. A mismatch aborts the load, and an unparsable value throws
                    // into the catch.
                    if (Convert.ToDateTime(lcoSplitedline[0]) != cmpday)
                    {
                        loStreamreaderrd.Close();
                        loVelmera.gcErrormessage = "Bhav Copy in File" + tcExchangecode.Trim() + " Is not of Cmp Day" + cmpday.ToString();
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return false;
                    }

                    // Field 0, the date checked above, is stored in TRAN_TIME and field 1 in
                    // TRAN_DATE. The rest map positionally to the template columns.
                    Dr["TRAN_TIME"] =lcoSplitedline[0] ;
                    Dr["TRAN_DATE"] = lcoSplitedline[1];
                    Dr["ROWNUMBER"] = lcoSplitedline[2];

                    Dr["CONTRACT_NAME"] = lcoSplitedline[3] ;
                    Dr["ACTION_TYPE"] = lcoSplitedline[4];
                    Dr["SHORT_CODE"] = lcoSplitedline[5];

                    Dr["SERIES"] = lcoSplitedline[6] ;
                    Dr["EXPIRY_DATE"] = lcoSplitedline[7];
                    Dr["OPTION_TYPE"] = lcoSplitedline[8];



                    Dr["STRIKE_PRICE"] = lcoSplitedline[9] ;
                    Dr["QUANTITY"] = lcoSplitedline[10];
                    Dr["BUY_SELL"] = lcoSplitedline[11];

                    Dr["OIQTY"] = lcoSplitedline[12];


                    Dr["TRANS_TYPE"] = lcoSplitedline[13] ;
                    Dr["AVERAGE_RATE"] = lcoSplitedline[14];
                    Dr["SETTLOR"] = lcoSplitedline[15];

                    Dr["ORDER_NO"] = lcoSplitedline[16];
                    Dr["EXCHANGE_ORDER_NO"] = lcoSplitedline[17];
                    Dr["TRANS_PRICE"] = lcoSplitedline[18];

                    Dr["SQUARE_OFF_PRICE"] = lcoSplitedline[19];

                    Dr["ORDER_TYPE"] = lcoSplitedline[20] ;
                    Dr["TRANSMODE"] = lcoSplitedline[21];

                    // Every parsed row starts with all three upload flags at 0.
                    Dr["UPLOADED"] = 0;
                    Dr["FILEUPLOADED"] = 0 ;
                    Dr["FAILUPLOAD"] = 0;

                    dtfileforexist.Rows.Add(Dr);

                    if (Convert.ToDouble(lcoSplitedline[18]) == 0)
                    {
                        if (Convert.ToDouble(lcoSplitedline[20]) == 0)
                        {
                            continue;
                        }
                    }
                    // Writes fields 7, 9, 10, 11, 12 and 18, then a ratio, then field 20, then a
                    // second ratio, with a trailing comma. When field 11 is positive both ratios
                    // are 0. Otherwise the first is field 19 / field 18 rounded to 4 places, or 0
                    // if field 18 is not positive, and the second is field 21 / field 20 the same
                    // way. For example, field 11 = -5, field 18 = 4 and field 19 = 10 give 2.5.
                    loStreamwriterwr.WriteLine(lcoSplitedline[7] + "," +
                             lcoSplitedline[9] + "," +
                             lcoSplitedline[10] + "," +
                             lcoSplitedline[11] + "," +
                             lcoSplitedline[12] + "," +
                             lcoSplitedline[18] + "," +
                              ((Convert.ToDouble(lcoSplitedline[11]) > 0) ? 0 : (Convert.ToDouble(lcoSplitedline[18])) > 0 ? Math.Round(Convert.ToDouble(lcoSplitedline[19]) / (Convert.ToDouble(lcoSplitedline[18])), 4) : 0) + "," +
                             lcoSplitedline[20] + "," +
                             ((Convert.ToDouble(lcoSplitedline[11]) > 0) ? 0 : (Convert.ToDouble(lcoSplitedline[20])) > 0 ? Math.Round(Convert.ToDouble(lcoSplitedline[21]) / (Convert.ToDouble(lcoSplitedline[20])), 4) : 0) + ",");
                }
                
                // The writer must be closed before the upload so its buffered lines are flushed to
                // disk and the file is released.
                if (loStreamreaderrd != null)
                {
                    loStreamreaderrd.Close();
                }
                if (loStreamwriterwr != null)
                {
                    loStreamwriterwr.Close();
                }

                Boolean RtnStatus;

                // tnSettlement is passed as tnVallan. The uploaded file is the reduced output
                // file, not the original input file.
                RtnStatus = CopyTradeFiletoServer(tcSymbol, loVelmera, tcExchangecode, tcBooktypecode, tnSettlement, tdTransactiondate, loTranfile, tcParentbroker);

                if (RtnStatus == false)
                {
                    // CopyTradeFiletoServer may already have closed gcConn in its own catch, so
                    // both steps check the connection state first.
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        if (loSqlTran != null)
                        {
                            loSqlTran.Rollback();
                        }
                    }
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }

                // The out table is exposed only after the server load succeeds.
                tblFinalexistpos = dtfileforexist;

                // This message replaces the one set by CopyTradeFiletoServer.
                loVelmera.gcErrormessage = "Rows Exported to given File" + dtfileforexist.Rows.Count.ToString();
                 if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                 {
                     loVelmera.gcConn.Close();
                 }
                 return true;

            }
            catch (Exception loException)
            {
                string lcLine = string.Empty;

                // Takes everything after the first " line " in the stack trace, so lcLine can
                // include the rest of the trace, not just the number. If no frame carries line
                // information, lcLine stays empty.
                if (Regex.IsMatch(loException.StackTrace, @" line \d+"))
                {
                    if ((Regex.Match(loException.StackTrace, @" line \d+").Index) > 0)
                    {
                        lcLine = Convert.ToString(loException.StackTrace.Substring(loException.StackTrace.IndexOf(@" line ", 0) + 6));
                    }
                }

                loVelmera.gcErrormessage = "Error: " + loException.Message + Environment.NewLine + "In Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " at line" + lcLine;

                // The last SQL text assigned to loSql is logged with the error, along with user id
                // and login IP concatenated.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, loSql);
                // Streams are released here because the normal close calls are skipped when an
                // exception is thrown mid-read.
                if (loStreamreaderrd != null)
                {
                    loStreamreaderrd.Close();
                }
                if (loSqlTran != null)
                {
                    loSqlTran.Rollback();
                }
                if (loStreamwriterwr != null)
                {
                    loStreamwriterwr.Close();
                }
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return false;
            }
        }
        #endregion


        #region "Copy Trades To LdAddon Position"
        /// <summary>
        /// The upload runs first and the database load only follows a success code. The load and
        /// its commit share one transaction, so a procedure failure leaves nothing committed.
        /// </summary>
        public Boolean CopyTradeFiletoServer(string tcSymbol ,Velmera.ldclasslibrary loldclasslibrary, string tcExchangecode, string tcBooktypecode, int tnVallan, DateTime tdTransactiondate, string tcFilename, string tcParentbroker)
        {
            OracleTransaction iloSqlTran = null;


            try
            {
                // The server-side name is random, so the local file name does not need to be
                // unique on the server.
                string lcServerfileName = System.IO.Path.GetRandomFileName() + ".txt";

                WebRequestput.Serverfileupload("", tcFilename, lcServerfileName, loldclasslibrary);

                // Upload success is read from gcErrormessage starting with "01". A message shorter
                // than two characters makes Substring throw into the general catch. On this
                // failure path the connection is left open for the caller to close.
                if (loldclasslibrary.gcErrormessage.Substring(0, 2) != "01")
                {
                    return false;
                }

         

                OracleCommand loCommand = new OracleCommand();

                loCommand.CommandText = "Pk_Redtrades_Autostrike.Proc_Copyloadpositionignore";

                loCommand.CommandType = CommandType.StoredProcedure;

                loCommand.Connection = loldclasslibrary.gcConn;

                // The transaction is begun here and committed once the procedure has run.
                iloSqlTran = loldclasslibrary.gcConn.BeginTransaction();

                //assign transaction object for a pending local transaction
                loCommand.Transaction = iloSqlTran;

                // ODP.NET binds parameters by position unless BindByName is set, so the order of
                // these Add calls must match the procedure's parameter list.
                OracleParameter parfirm = new OracleParameter("FIRMNAME", OracleDbType.Char, 10);
                parfirm.Value = loldclasslibrary.gcFirmnumber;
                loCommand.Parameters.Add(parfirm);

                OracleParameter parfinyear = new OracleParameter("FIN_YEAR", OracleDbType.Char, 9);
                parfinyear.Value = loldclasslibrary.gcFinancialyear;
                loCommand.Parameters.Add(parfinyear);

                OracleParameter parexchangecode = new OracleParameter("TCEXCHANGECODE", OracleDbType.Char, 4);
                parexchangecode.Value = tcExchangecode;
                loCommand.Parameters.Add(parexchangecode);

                OracleParameter parbooktype = new OracleParameter("TCBOOKTYPECODE", OracleDbType.Char, 2);
                parbooktype.Value = tcBooktypecode;
                loCommand.Parameters.Add(parbooktype);

                OracleParameter parvallan = new OracleParameter("TNVALLAN", OracleDbType.Int32, 4);
                parvallan.Value = tnVallan;
                loCommand.Parameters.Add(parvallan);

                OracleParameter pardate = new OracleParameter("DSETTLEMENTDATE", OracleDbType.Char);
                // The date goes as text in dd/MMM/yyyy form, so the procedure must parse it with a
                // matching format and month language.
                pardate.Value = tdTransactiondate.ToString("dd/MMM/yyyy");
                loCommand.Parameters.Add(pardate);


                OracleParameter parfilename = new OracleParameter("LCFILENAME", OracleDbType.Char);
                // lcServerfileName has no directory part, so GetFileName returns it unchanged.
                parfilename.Value = Path.GetFileName(lcServerfileName);
                loCommand.Parameters.Add(parfilename);

                OracleParameter parserverdirectory = new OracleParameter("LCDIRECTORY", OracleDbType.Char, 100);
                // The procedure receives gcOracledmpdir alongside the uploaded file name.
                parserverdirectory.Value = loldclasslibrary.gcOracledmpdir;
                loCommand.Parameters.Add(parserverdirectory);

                OracleParameter parparentbroker = new OracleParameter("TCPARENTBROKER", OracleDbType.Char, 10);
                parparentbroker.Value = tcParentbroker;
                loCommand.Parameters.Add(parparentbroker);

                loCommand.ExecuteNonQuery();
                // Commit happens only after ExecuteNonQuery returns without throwing.
                iloSqlTran.Commit();


                // This replaces the upload's "01" status message.
                loldclasslibrary.gcErrormessage = "Shipment File Sent to Server";
                return true;
            }
            catch (OracleException loException)
            {
                string lcErrorstr = "Oracle Error Number:" + loException.ErrorCode + " Message:" + loException.Message;

                // Rollback runs before Close, because rolling back needs the connection still
                // open.
                if (iloSqlTran != null)
                {
                    iloSqlTran.Rollback();
                }

                if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loldclasslibrary.gcConn.Close();
                }

                // The raw Oracle message goes to oraerror.Oraclegenericerror. The logged error
                // text is whatever gcErrormessage holds afterwards, with code and message passed
                // in lcErrorstr.
                oraerror.Oraclegenericerror(loException.Message, loldclasslibrary);
                loldclasslibrary.WriteToErrorLog("CopyTradeFiletoServer", loException.StackTrace, loldclasslibrary.gcErrormessage, loldclasslibrary.gcFirmnumber, loldclasslibrary.gcUserid + loldclasslibrary.gcLoginipaddress, lcErrorstr);
                return false;
            }
            catch (Exception loException)
            {
                string lcLine = string.Empty;

                // Extracts the stack-trace text after " line " the same way as in
                // AutoStrikemodification.
                if (Regex.IsMatch(loException.StackTrace, @" line \d+"))
                {
                    if ((Regex.Match(loException.StackTrace, @" line \d+").Index) > 0)
                    {
                        lcLine = Convert.ToString(loException.StackTrace.Substring(loException.StackTrace.IndexOf(@" line ", 0) + 6));
                    }
                }

                loldclasslibrary.gcErrormessage = "Error: " + loException.Message + Environment.NewLine + "In Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " at line" + lcLine;


                // iloSqlTran is null when the exception came before BeginTransaction, for example
                // during the upload check, so there is nothing to roll back.
                if (iloSqlTran != null)
                {
                    iloSqlTran.Rollback();
                }

                if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loldclasslibrary.gcConn.Close();
                }
                // No SQL text is logged here, unlike the Oracle catch, which passes the error code
                // and message.
                loldclasslibrary.WriteToErrorLog("CopyTradeFiletoServer", loException.StackTrace, loldclasslibrary.gcErrormessage, loldclasslibrary.gcFirmnumber, loldclasslibrary.gcUserid + loldclasslibrary.gcLoginipaddress, "");
                return false;
            }
        }

        #endregion




    }
}
