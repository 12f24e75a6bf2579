/*
 * Imports an exchange order-response file into the order table for the firm held on the shared
 * ldclasslibrary object. It first checks the connection, the process bitness and the firm row. It
 * then reads the file line by line, picks fields by the firm's exchange code, and stores each line
 * both as a row of the returned DataTable and as entries in four parallel lists. The lists drive
 * one array-bound UPDATE that sets status, error and edit time on matching orders still at status
 * 'F'. In contract mode a second step may relabel the firm's recent orders. Failures come back as
 * null with gcErrormessage set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using Velmera;
using System.Timers;
namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// On success it returns the parsed rows, sets gcErrormessage to an import count and leaves
        /// the connection open. Each failure path closes it. tlContract changes how order numbers
        /// are cut from the file and enables the check after the commit. tdTransactiondate is used
        /// only by that check.
        /// </summary>
        public DataTable Qrresponsefile(ldclasslibrary loVelmera, string tcResponsefile,bool tlContract,DateTime tdTransactiondate)
        {
            string strBuilder = string.Empty;
            // Created up front so the same command runs the array update and, in contract mode,
            // the later relabelling update.
            OracleCommand loCommand = loVelmera.gcConn.CreateCommand();
            OracleTransaction loOraTransaction = null;
            try
            {

                #region Variable
                DataRow loDr;
                #endregion

                // The connection is never opened here, so the caller must pass an open one.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Database not Connected";
                    return null;
                }

                // A 32-bit process on a 64-bit OS is rejected before any query runs.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "This Form only Execute AnyCPU Platform, Kindly Turn off Prefer 32bit from Project Properties build";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }
                }

                //DataTable Declaration Start
                DataTable dtFirmRow = new DataTable();
                DataTable dtResponsefile;

                #region firmtable
                strBuilder = "SELECT * ";
                strBuilder += " FROM " + loVelmera.gcFirmtable;
                // The table and column names come from the shared object, while the firm number is
                // bound as a parameter.
                strBuilder = strBuilder + " WHERE " + loVelmera.gcFirm_fldn + "= :firmnumber";
                loVelmera.moDataadapter = new OracleDataAdapter(strBuilder, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmnumber", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                int filled1 = loVelmera.moDataadapter.Fill(dtFirmRow);
                if (dtFirmRow.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Firm detail not exist";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;

                }
                // The directory is only checked for presence and is not used below, since the file
                // path comes from tcResponsefile.
                if (string.IsNullOrEmpty(Convert.ToString(dtFirmRow.Rows[0]["FIRM_IMPORTFILE"])))
                {
                    loVelmera.gcErrormessage = "Import file directory is not available";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;
                }
                #endregion

                #region datatable
                strBuilder = string.Empty;
                dtResponsefile = new DataTable();
                strBuilder += "Select ";
                strBuilder += " ord_Ordno ORD_ORDERNO,";
                strBuilder += " ord_editedon EDITEDON,";
                strBuilder += " ord_Error,";
                strBuilder += " ord_Ordstatus ";
                strBuilder += " from " + loVelmera.gcOrdertable;
                // The always-false predicate returns no rows, so Fill only copies the layout of
                // the four order columns. Rows are later addressed by these column names, and
                // DataTable lookups ignore case.
                strBuilder += " where 1 = 2 ";
                loVelmera.moDataadapter = new OracleDataAdapter(strBuilder, loVelmera.gcConn);
                int filled6 = loVelmera.moDataadapter.Fill(dtResponsefile);
                #endregion

                #region code

                // Index i in each of these four lists refers to the same file line. The array bind
                // pairs values by index, so the four lists must always grow together.
                List<long> lstorderno = new List<long>();
                List<string> lstordererror = new List<string>();
                List<string> lstordstatus = new List<string>();
                List<DateTime> lsteditedon = new List<DateTime>();

                // A missing file is not an error: the lists stay empty and no update runs. A
                // transaction is still begun and committed, and an empty table comes back with a
                // count of 0.
                if (System.IO.File.Exists(tcResponsefile))
                {
                    StreamReader oRespfile = null;
                    oRespfile = System.IO.File.OpenText(tcResponsefile);
                    // The first line is read and discarded as a header.
                    string text = oRespfile.ReadLine(); //ignore header start
                    // Each pass reads exactly one line, inside the case chosen for the exchange.
                    while (oRespfile.Peek() != -1)
                    {
                        string TxtLine;
                        string[] strlinearray;
                        loDr = null;

                        // The trimmed exchange code from the firm row selects the delimiter and
                        // field positions. MCX and NCDEX share one pipe-delimited layout.
                        switch (Convert.ToString(dtFirmRow.Rows[0]["FIRM_EXCHCD"]).Trim())
                        {
                            case "MCX":
                            case "NCDEX":
                                {
                                    TxtLine = oRespfile.ReadLine();
                                    strlinearray = TxtLine.Split('|');
                                    loDr = dtResponsefile.NewRow();

                                    // In contract mode the first seven characters of field 3 are
                                    // dropped, so "ABCDEFG1234" yields order number 1234.
                                    if (tlContract)
                                    {
                                        loDr["ORD_ORDERNO"] = Convert.ToString(strlinearray[3]).Substring(7);
                                    }
                                    else
                                    {
                                        loDr["ORD_ORDERNO"] = strlinearray[3];
                                    }
                                    // In this layout field 3 is the order number, 6 the error, 7
                                    // the status and 9 the edit time.
                                    loDr["ORD_ORDSTATUS"] = strlinearray[7];
                                    loDr["ORD_ERROR"] = strlinearray[6];
                                    // EDITEDON is selected with the other columns, so the row
                                    // accepts it.
                                    loDr["EDITEDON"] = strlinearray[9];

                                    if (tlContract)
                                    {
                                        // Convert.ToInt64 throws on non-numeric text. That ends
                                        // the import in the catch block before any transaction
                                        // exists.
                                        lstorderno.Add(Convert.ToInt64(Convert.ToString(strlinearray[3]).Substring(7)));
                                    }
                                    else
                                    {
                                        lstorderno.Add(Convert.ToInt64(strlinearray[3]));
                                    }
                                    lstordstatus.Add(Convert.ToString(strlinearray[7]));
                                    lstordererror.Add(Convert.ToString(strlinearray[6]));
                                    // Convert.ToDateTime parses with the current culture's date
                                    // format.
                                    lsteditedon.Add(Convert.ToDateTime(strlinearray[9]));
                                    break;

                                }
                            // This comma-separated layout has the order number in field 3, error
                            // in 13, edit time in 14 and status in 15.
                            case "NSE":
                                {
                                    TxtLine = oRespfile.ReadLine();
                                    strlinearray = TxtLine.Split(',');
                                    loDr = dtResponsefile.NewRow();

                                    if (tlContract)
                                    {
                                        // In contract mode only the last ten characters of field 3
                                        // are kept, so a 16-character field gives Substring(6). A
                                        // field shorter than ten characters throws.
                                        loDr["ORD_ORDERNO"] = Convert.ToInt64(Convert.ToString(strlinearray[3]).Substring(Convert.ToString(strlinearray[3]).Length - 10));
                                    }
                                    else
                                    {
                                        loDr["ORD_ORDERNO"] = strlinearray[3];
                                    }
                                    loDr["ORD_ORDSTATUS"] = strlinearray[15];
                                    loDr["ORD_ERROR"] = strlinearray[13];
                                    loDr["EDITEDON"] = strlinearray[14];

                                    if (tlContract)
                                    {
                                        lstorderno.Add(Convert.ToInt64(Convert.ToString(strlinearray[3]).Substring(Convert.ToString(strlinearray[3]).Length - 10)));
                                    }
                                    else
                                    {
                                        lstorderno.Add(Convert.ToInt64(strlinearray[3]));
                                    }
                                    lstordstatus.Add(Convert.ToString(strlinearray[15]));
                                    lstordererror.Add(Convert.ToString(strlinearray[13]));
                                    lsteditedon.Add(Convert.ToDateTime(strlinearray[14]));
                                    break;

                                }
                            // This comma-separated layout has the order number in field 4, error
                            // in 1, edit time in 6 and status in 10.
                            case "BSEFO":
                                {
                                    TxtLine = oRespfile.ReadLine();
                                    strlinearray = TxtLine.Split(',');
                                    loDr = dtResponsefile.NewRow();

                                    if (tlContract)
                                    {
                                        // The same last-ten-characters rule as NSE, applied to
                                        // field 4.
                                        loDr["ORD_ORDERNO"] = Convert.ToInt64(Convert.ToString(strlinearray[4]).Substring(Convert.ToString(strlinearray[4]).Length - 10));
                                    }
                                    else
                                    {
                                        loDr["ORD_ORDERNO"] = strlinearray[4];
                                    }
                                    loDr["ORD_ORDSTATUS"] = strlinearray[10];
                                    loDr["ORD_ERROR"] = strlinearray[1];
                                    loDr["EDITEDON"] = strlinearray[6];

                                    if (tlContract)
                                    {
                                        lstorderno.Add(Convert.ToInt64(Convert.ToString(strlinearray[4]).Substring(Convert.ToString(strlinearray[4]).Length - 10)));
                                    }
                                    else
                                    {
                                        lstorderno.Add(Convert.ToInt64(strlinearray[4]));
                                    }
                                    lstordstatus.Add(Convert.ToString(strlinearray[10]));
                                    lstordererror.Add(Convert.ToString(strlinearray[1]));
                                    lsteditedon.Add(Convert.ToDateTime(strlinearray[6]));
                                    break;
                                }
                        }
                        // One table row is added per data line, after the switch has filled it.
                        dtResponsefile.Rows.Add(loDr);
                    }
                    oRespfile.Close();
                }

                // The transaction begins even when no update will run, and is committed below.
                loOraTransaction = loVelmera.gcConn.BeginTransaction();
                loCommand.Transaction = loOraTransaction;

                // These parameter names match the placeholders in the UPDATE. ordno is declared
                // NChar, while its value is an array of longs.
                OracleParameter ordno = new OracleParameter("ordno_ordno", OracleDbType.NChar);
                OracleParameter ordererror = new OracleParameter("ordererror_ord_error", OracleDbType.Char);
                OracleParameter ordstatus = new OracleParameter("ordstatus_ord_ordstatus", OracleDbType.Varchar2);
                OracleParameter firmair = new OracleParameter("firm_air", OracleDbType.Date);
                
                if (lstorderno.Count != 0)
                {
                    // Both branches build identical text, so tlContract does not change the update
                    // statement.
                    if (tlContract)
                    {
                        strBuilder = "UPDATE " + loVelmera.gcOrdertable + " SET ";
                        strBuilder += "ord_ordstatus = :ordstatus_ord_ordstatus ,";
                        strBuilder += "ord_error = :ordererror_ord_error ,";
                        strBuilder += "ord_editedon = :firm_air ";
                        strBuilder = strBuilder + " WHERE ord_ordno= :ordno_ordno AND ord_firmnumber= :firmnumber";
                        // The financial year is concatenated into the SQL rather than bound.
                        // Orders whose status is no longer 'F' are left untouched.
                        strBuilder +=" AND ord_financialperiod= "+ loVelmera.gnFinancialyear+ "" ;
                        strBuilder += " AND ord_ordstatus='F'";
                    }
                    else
                    {
                        strBuilder = "UPDATE " + loVelmera.gcOrdertable + " SET ";
                        strBuilder += "ord_ordstatus = :ordstatus_ord_ordstatus ,";
                        strBuilder += "ord_error = :ordererror_ord_error ,";
                        strBuilder += "ord_editedon = :firm_air ";
                        strBuilder = strBuilder + " WHERE ord_ordno= :ordno_ordno AND ord_firmnumber= :firmnumber";
                        strBuilder +=" AND ord_financialperiod= "+ loVelmera.gnFinancialyear+ "" ;
                        strBuilder += " AND ord_ordstatus='F'";
                    }

                    loCommand.CommandText = strBuilder;
                    // Array binding runs the statement once per list element. With three file
                    // lines, ArrayBindCount is 3 and each parameter carries a three-element array.
                    loCommand.ArrayBindCount = Convert.ToInt32(lstorderno.Count);
                    loCommand.Parameters.Clear();
                    // Parameters are added in the order their placeholders appear in the
                    // statement. This matters because OracleCommand binds by position unless
                    // BindByName is set.
                    loCommand.Parameters.Add(ordstatus).Value = lstordstatus.ToArray();
                    loCommand.Parameters.Add(ordererror).Value = lstordererror.ToArray();
                    loCommand.Parameters.Add(firmair).Value = lsteditedon.ToArray();
                    loCommand.Parameters.Add(ordno).Value = lstorderno.ToArray();
                    // The firm number is repeated into an array of the same length, because every
                    // parameter of an array-bound command needs one value per execution.
                    loCommand.Parameters.Add("firmnumber", OracleDbType.Varchar2).Value = Enumerable.Repeat(loVelmera.gcFirmnumber, lstorderno.Count).ToArray();
                    // The affected-row total is not checked, so file lines with no matching order
                    // pass without notice.
                    int ArrExecute = loCommand.ExecuteNonQuery();
                }

                // The array update is committed before the contract check starts.
                if (loOraTransaction != null)
                    loOraTransaction.Commit();

                if (tlContract)
                {
                    DataTable dtattaval = new DataTable();
                    // A second transaction is opened because the first was already committed; it
                    // is committed whether or not the marking update runs.
                    loOraTransaction = loVelmera.gcConn.BeginTransaction();
                    loCommand.Transaction = loOraTransaction;
                    // Counts the firm's orders for the financial year whose edit time is after
                    // 09:00 on the transaction date. COUNT(*) always returns one row, so Rows[0]
                    // below exists.
                    strBuilder = "SELECT nvl(count(*),0) trancnt ";
                    strBuilder += "from " + loVelmera.gcOrdertable;
                    strBuilder = strBuilder + " where ord_firmnumber= :firmnumber";
                    strBuilder +=" AND ord_financialperiod= "+ loVelmera.gnFinancialyear+ "" ;
                    // The date is formatted with the current culture's month abbreviation, so day
                    // 5 of March gives '5-Mar-<year> 09:00:00'. Oracle then parses it with its
                    // DD-MON-YYYY rules.
                    strBuilder += " AND ord_editedon>to_date('" + tdTransactiondate.ToString("d-MMM-yyyy") +" 09:00:00" + "','DD-MON-YYYY hh24:mi:ss') ";
                    loVelmera.moDataadapter = new OracleDataAdapter(strBuilder, loVelmera.gcConn);
                    loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmnumber", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                    int filleddr = loVelmera.moDataadapter.Fill(dtattaval);

                    if (Convert.ToInt32(dtattaval.Rows[0]["trancnt"]) == 0)
                    {
                        // When the count is zero, the firm's orders edited after that time get
                        // firm number 'X'. This update has no financial-year filter.
                        strBuilder = "update " + loVelmera.gcOrdertable + " set ";
                        strBuilder = strBuilder + " ord_firmnumber='X'";
                        strBuilder = strBuilder + " where ord_firmnumber= :firmnumber";
                        strBuilder = strBuilder + " AND ord_editedon>to_date('" + tdTransactiondate.ToString("d-MMM-yyyy") +" 09:00:00" + "','DD-MON-YYYY hh24:mi:ss') " ;

                        loCommand.CommandText = strBuilder;
                        // Resetting ArrayBindCount to 0 makes the command run once with a scalar
                        // firm number instead of expecting arrays from the earlier update.
                        loCommand.ArrayBindCount = 0;
                        loCommand.Parameters.Clear();
                        loCommand.Parameters.Add("firmnumber", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                        int ArrExecute = loCommand.ExecuteNonQuery();
                        if (loOraTransaction != null)
                            loOraTransaction.Commit();
                    }
                    else if (loOraTransaction != null)
                        loOraTransaction.Commit();

                }
                #endregion

                // The reported count is the number of parsed file lines, not the number of orders
                // updated.
                loVelmera.gcErrormessage = "Total Order imported : " + dtResponsefile.Rows.Count.ToString();
                return dtResponsefile;
            }
            catch (Exception loException)
            {
                string lsLinenum = string.Empty;
                // Reads the line number from a stack trace that ends in ":line N". The text is
                // taken after the first ":line " marker by skipping its six characters, and
                // lsLinenum stays empty when there is no match.
                if (Regex.IsMatch(loException.StackTrace, @":line (\d+)$"))
                    if (Regex.Match(loException.StackTrace, @":line (\d+)$").Index > 0)
                        lsLinenum = Convert.ToString(loException.StackTrace.Substring(loException.StackTrace.IndexOf(@":line", 0) + 6));

                loVelmera.gcErrormessage = "Internal Error -" + loException.Message + Environment.NewLine + "Error in - " + System.Reflection.MethodBase.GetCurrentMethod().Name + ".Line Number :" + lsLinenum;
                // strBuilder still holds the last SQL built before the failure, so the log records
                // the statement in progress.
                loVelmera.WriteToErrorLog("PrepareFile", loException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "", strBuilder);
                // The Connection check skips the rollback when the transaction has already been
                // committed.
                if (loOraTransaction != null && loOraTransaction.Connection != null)
                    loOraTransaction.Rollback();

                // Because the connection is closed on failure, callers must reopen it before
                // calling again.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();

                return null;
            }
        }
    }
}
