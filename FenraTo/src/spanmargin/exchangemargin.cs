/*
 * Loads a comma-separated margin file for one exchange and book type and matches each line's
 * centre id against active DGTCUPLFR accounts. For the matched account codes it runs one
 * array-bound UPDATE of broktrdactset inside a transaction. ImportMvmmargin reads the account
 * master, builds an empty typed table, fills that table from the file, collects account-code and
 * amount pairs, and adds fixed-amount pairs for certain centre ids before updating. Every outcome
 * is reported through loVelmeRa.gcErrormessage. Failure paths close the shared connection, while
 * success leaves it open and returns the parsed table through tblDermvm.
 */
using System;

namespace spanmargin
{
    public partial class exchangemargin
    {
        public bool ImportMvmmargin(Velmera.ldclasslibrary loVelmeRa, string tcExchangecode, string tcBooktypecode, string tcExchangeOperation, DateTime tdTransactiondate, string tcExchMvmfile, LdAddon.ldclasslibrary loLdAddon, Ldmasters.ldclasslibrary loLdmasters, out System.Data.DataTable tblDermvm)
        {

            // The out table must be set before any return, so it starts as null and stays null on
            // every failure path.
            tblDermvm = null;
            // When the connection is not open, the method returns without touching it, because
            // there is nothing to close.
            if (loVelmeRa.gcConn.State != System.Data.ConnectionState.Open)
            {
                loVelmeRa.gcErrormessage = "Connection Not Open" + " " + "\t" + " " + Environment.NewLine + "Unable to perform task" + " " + "\t" + " " + Environment.NewLine + "Close DL and Open again";
                return false;
            }
            // A 32-bit process on a 64-bit OS is refused and the connection is closed, so the
            // caller must reopen it.
            if (System.Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loVelmeRa.gcErrormessage = "LDOFFICE64 must be run. DL is running in 32 Bit Mode" + " " + "\t" + " " + Environment.NewLine + "Unable to perform task" + " " + "\t" + " " + Environment.NewLine;
                    if (loVelmeRa.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return false;
                }
            }
            var lcSqlCmd = string.Empty;
            var loOledbCommand = loVelmeRa.gcConn.CreateCommand();
            Oracle.ManagedDataAccess.Client.OracleTransaction loTrans = null;
            System.IO.StreamReader lomvmfile = null;
            try
            {
                if (string.IsNullOrEmpty(tcExchMvmfile))
                {
                    loVelmeRa.gcErrormessage = "Input file I/P not provided." + " " + "\t" + " " + Environment.NewLine + "Unable to perform task" + " " + "\t" + " " + Environment.NewLine;
                    if (loVelmeRa.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return false;
                }
                if (System.IO.File.Exists(tcExchMvmfile) == false)
                {
                    loVelmeRa.gcErrormessage = "Input file : " + tcExchMvmfile + " " + "\t" + " " + Environment.NewLine + "Does not exist. Upload file first." + " " + "\t" + " " + Environment.NewLine + "Unable to perform task" + " " + "\t" + " " + Environment.NewLine;
                    if (loVelmeRa.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return false;
                }
                // The operation code is compared after trimming, so trailing blanks still pass,
                // but any other code or casing fails.
                if (tcExchangeOperation.Trim() != "DGTCUPLFR")
                {
                    loVelmeRa.gcErrormessage = "Only DGTCUPLFR operation can be used for upload of margin";
                    if (loVelmeRa.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return false;
                }
                System.Data.DataTable tblmvmcdmt = new System.Data.DataTable();
                lcSqlCmd = string.Empty;
                // Reads the active DGTCUPLFR accounts for this firm, exchange and book type whose
                // broktrdactset row is open-ended. The centreid is right-trimmed so it can match
                // file values, and reqmvmamt is a constant placeholder column.
                lcSqlCmd = "select a.account_actcode,a.account_name,a.account_sp_xmlname,a.operation,rtrim(b.centreid) as centreid, 0 as reqmvmamt";
                lcSqlCmd = lcSqlCmd + " from account a, broktrdactset b";
                lcSqlCmd = lcSqlCmd + " where 1=1";
                lcSqlCmd = lcSqlCmd + " and rtrim(a.firmnumber) = '" + SqlQuote(loVelmeRa.gcFirmnumber) + "'";
                lcSqlCmd = lcSqlCmd + " and rtrim(b.firmnumber) = rtrim(a.firmnumber)";
                lcSqlCmd = lcSqlCmd + " and actcode_activeyn = 'Y' ";
                lcSqlCmd = lcSqlCmd + " and rtrim(b.exchangecode) = '" + SqlQuote(tcExchangecode) + "'";
                lcSqlCmd = lcSqlCmd + " and rtrim(b.booktypecode) = '" + SqlQuote(tcBooktypecode) + "'";
                lcSqlCmd = lcSqlCmd + " and a.operation = 'DGTCUPLFR'";
                lcSqlCmd = lcSqlCmd + " and a.account_actcode = b.actcode";
                lcSqlCmd = lcSqlCmd + " and b.effectivetilldate is null";
                loVelmeRa.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlCmd, loVelmeRa.gcConn);
                loVelmeRa.moDataadapter.Fill(tblmvmcdmt);
                // Making the trimmed centreid the key lets Rows.Find work in the matching loop. If
                // the query returns the same centreid twice, setting the key throws, and the catch
                // reports the error.
                tblmvmcdmt.PrimaryKey = new System.Data.DataColumn[] { tblmvmcdmt.Columns["centreid"] };
                var lcActCode = new System.Collections.Generic.List<string>();
                var lcAmount = new System.Collections.Generic.List<double>();
                var tblDghcextmt = new System.Data.DataTable();
                // The 1=2 condition returns no rows, so this Fill only supplies the column layout
                // for the file table: exch_centreid, centreid, amount and a 10-character
                // statuscode.
                lcSqlCmd = "select centreid as exch_centreid, rtrim(centreid) as centreid,";
                lcSqlCmd = lcSqlCmd + " 0 as amount, rpad(' ', 10) as statuscode";
                lcSqlCmd = lcSqlCmd + " from broktrdactset";
                lcSqlCmd = lcSqlCmd + " where 1=1";
                lcSqlCmd = lcSqlCmd + " and effectivetilldate is null";
                lcSqlCmd = lcSqlCmd + " and 1=2";
                loVelmeRa.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlCmd, loVelmeRa.gcConn);
                loVelmeRa.moDataadapter.Fill(tblDghcextmt);


                lomvmfile = System.IO.File.OpenText(tcExchMvmfile);
                // The first line is discarded as a header, so a file with only a header yields an
                // empty table.
                lomvmfile.ReadLine();
                while (lomvmfile.Peek() != -1)
                {
                    // Fields are split on commas with no quote handling and no trimming. A line
                    // must have exactly five fields; "1,E1,x,y,2.5", for example, gives centreid
                    // "E1" and amount 2.5.
                    string[] values = lomvmfile.ReadLine().Split(new[] { "," }, StringSplitOptions.None);

                    // A wrong field count aborts the whole import, even when earlier lines were
                    // valid.
                    if (values.Length != 5)
                    {
                        lomvmfile.Close();
                        loVelmeRa.gcErrormessage = "Invalid format in file for " + tcExchangecode.Trim() + " " + "\t" + " " + Environment.NewLine + "Unable to perform task" + " " + "\t" + " " + Environment.NewLine;
                        if (loVelmeRa.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmeRa.gcConn.Close();
                        }
                        return false;
                    }

                    System.Data.DataRow r = tblDghcextmt.NewRow();
                    double idCheckName = 0;
                    // Field 0 must parse as a number but is stored as the raw text in
                    // exch_centreid.
                    if (double.TryParse(values[0], out idCheckName))
                    {
                        r["exch_centreid"] = values[0];
                    }
                    else
                    {
                        loVelmeRa.gcErrormessage = "Value is not numeric for " + tcExchangecode.Trim() + " Rate Centreid " + Convert.ToString(values[1]) + " Amount " + Convert.ToString(values[0]);
                        if (loVelmeRa.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmeRa.gcConn.Close();
                        }
                        lomvmfile.Close();
                        return false;
                    }
                    r["centreid"] = values[1];
                    if (double.TryParse(values[4], out idCheckName))
                    {
                        r["amount"] = Convert.ToDouble(values[4]);
                    }
                    else
                    {
                        loVelmeRa.gcErrormessage = "Value is not numeric for " + tcExchangecode.Trim() + " Amount Centreid " + Convert.ToString(values[1]) + " Amount " + Convert.ToString(values[4]);
                        if (loVelmeRa.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmeRa.gcConn.Close();
                        }
                        lomvmfile.Close();
                        return false;
                    }
                    tblDghcextmt.Rows.Add(r);

                }
                lomvmfile.Close();
                // Each file row whose centreid exists in the master adds its account code and
                // amount as a pair at the same index and is marked FOUND. Rows with no match keep
                // a blank statuscode and are not updated. A centreid that repeats in the file adds
                // its account code twice.
                for (var g = 0; g <= tblDghcextmt.Rows.Count - 1; g++)
                {
                    var lrMvmCodeMaster = tblmvmcdmt.Rows.Find(tblDghcextmt.Rows[g]["centreid"]);
                    if (lrMvmCodeMaster != null)
                    {
                        lcActCode.Add(Convert.ToString(lrMvmCodeMaster["account_actcode"]));
                        lcAmount.Add( Convert.ToDouble(tblDghcextmt.Rows[g]["amount"]));
                        tblDghcextmt.Rows[g]["statuscode"] = "FOUND";
                    }
                }

                for (var g = 0; g < tblmvmcdmt.Rows.Count; g++)
                {
                    // For the listed centre ids, an account code that the file did not supply is
                    // added with the fixed amount 4.24. Codes already present keep their file
                    // amount.
                    if (Convert.ToString(tblmvmcdmt.Rows[g]["centreid"]).Trim() == "E20002" || Convert.ToString(tblmvmcdmt.Rows[g]["centreid"]).Trim() == "E20003" || Convert.ToString(tblmvmcdmt.Rows[g]["centreid"]).Trim() == "E20005" || Convert.ToString(tblmvmcdmt.Rows[g]["centreid"]).Trim() == "E20038" || Convert.ToString(tblmvmcdmt.Rows[g]["centreid"]).Trim() == "E20040" || Convert.ToString(tblmvmcdmt.Rows[g]["centreid"]).Trim() == "E20041" || Convert.ToString(tblmvmcdmt.Rows[g]["centreid"]).Trim() == "E20045" || Convert.ToString(tblmvmcdmt.Rows[g]["centreid"]).Trim() == "E20050" || Convert.ToString(tblmvmcdmt.Rows[g]["centreid"]).Trim() == "E30001" || Convert.ToString(tblmvmcdmt.Rows[g]["centreid"]).Trim() == "E20054")
                    {
                        var lnArrayPosition = lcActCode.IndexOf(Convert.ToString(tblmvmcdmt.Rows[g]["account_actcode"]));
                        if (lnArrayPosition < 0)
                        {
                            lcActCode.Add(Convert.ToString(tblmvmcdmt.Rows[g]["account_actcode"]));
                            lcAmount.Add(4.24);
                        }
                    }
                }

                // The transaction and update run only when at least one pair was collected.
                // Otherwise the method still succeeds and returns the file table.
                if (lcActCode.Count > 0)
                {
                    loTrans = loVelmeRa.gcConn.BeginTransaction();
                    loOledbCommand.Transaction = loTrans;
                    lcSqlCmd = string.Empty;
                    lcSqlCmd += "Update broktrdactset set";
                    // Sets lifecycleid to the firm number on open-ended rows of this exchange that
                    // start on or before the transaction date (day-month-year with a four-digit
                    // year). The row must also have an active DGTCUPLFR account with an XML name.
                    lcSqlCmd = lcSqlCmd + " lifecycleid = '" + SqlQuote(loVelmeRa.gcFirmnumber) + "' where exchangecode = '" + SqlQuote(tcExchangecode) + "'";
                    lcSqlCmd += " and effectivetilldate is null";
                    lcSqlCmd = lcSqlCmd + " and effectivefromdate <= to_date('" + tdTransactiondate.ToString("dd-MM-yyyy") + "', 'dd-mm-yyyy')";
                    lcSqlCmd += " and actcode = :lcActCode";
                    lcSqlCmd += " and exists (select 1 from account";
                    lcSqlCmd += " where 1=1";
                    lcSqlCmd += " and account.account_actcode = broktrdactset.actcode";
                    lcSqlCmd += " and account.firmnumber = broktrdactset.firmnumber";
                    lcSqlCmd += " and account.actcode_activeyn = 'Y'";
                    lcSqlCmd += " and account.operation = 'DGTCUPLFR'";
                    // The amount only acts as a filter here, with null treated as 0. A pair with
                    // amount -5 updates nothing, while 4.24 or 0 allows the update.
                    lcSqlCmd += " and nvl(:lnAmount, 0) >= 0";
                    lcSqlCmd += " and account.account_sp_xmlname is not null";
                    lcSqlCmd += " and broktrdactset.booktypecode is not null";
                    lcSqlCmd += " and broktrdactset.centreid is not null";
                    lcSqlCmd += " and broktrdactset.firmnumber is not null";
                    lcSqlCmd += ")";

                    loOledbCommand.CommandText = lcSqlCmd;
                    loOledbCommand.CommandType = System.Data.CommandType.Text;
                    loOledbCommand.BindByName = true;
                    // With array binding, the statement runs once per list element. Both arrays
                    // have the same length because pairs are always added together. More than
                    // 32767 codes makes Convert.ToInt16 throw into the catch.
                    loOledbCommand.ArrayBindCount = Convert.ToInt16(lcActCode.Count);
                    // The parameters are bound by name, so their order in the collection does not
                    // matter. The Char size of 10 fixes the width of each account code sent.
                    var loActCodeParameter = new Oracle.ManagedDataAccess.Client.OracleParameter("lcActCode", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                    var loAmountParameter = new Oracle.ManagedDataAccess.Client.OracleParameter("lnAmount", Oracle.ManagedDataAccess.Client.OracleDbType.Double, 1, System.Data.ParameterDirection.Input);
                    loActCodeParameter.Value = lcActCode.ToArray();
                    loAmountParameter.Value = lcAmount.ToArray();
                    loOledbCommand.Parameters.Clear();
                    loOledbCommand.Parameters.Add(loActCodeParameter);
                    loOledbCommand.Parameters.Add(loAmountParameter);
                    loOledbCommand.ExecuteNonQuery();
                    // The message counts the rows read from the file, not the rows the update
                    // changed.
                    loVelmeRa.gcErrormessage = "Rows processed : " + tblDghcextmt.Rows.Count.ToString();
                    loTrans.Commit();
                }
                tblDermvm = tblDghcextmt;
                return true;
            }
            catch (Exception ex)
            {
                var pnErrorCode = 0;
                // The number is taken from a fixed offset after the "errorcode" text in the stack
                // trace. If that text is not an integer, Convert.ToInt32 throws out of this catch
                // block.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "errorcode"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "errorcode").Index > 0)
                    {
                        pnErrorCode = System.Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf("errorcode", 0) + 6));
                    }
                }
                loVelmeRa.gcErrormessage = "Error : " + ex.Message + Environment.NewLine + "Procedure : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + "Line Number : " + Convert.ToString(pnErrorCode);
                // The log records the last SQL text built, which may be the file-table query when
                // the failure happens during parsing.
                loVelmeRa.WriteToErrorLog("Script Engine", ex.StackTrace, loVelmeRa.gcErrormessage, loVelmeRa.gcFirmnumber, loVelmeRa.gcUserid, lcSqlCmd);
                if (lomvmfile != null){ lomvmfile.Close(); }
                // A rollback is attempted only when a transaction was started and still has a
                // connection, so an exception raised after the commit skips it.
                if (loTrans != null && loTrans.Connection != null)
                {
                    loTrans.Rollback();
                }
                if (loVelmeRa.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmeRa.gcConn.Close();
                }
                tblDermvm = null;
                return false;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can be embedded in a quoted SQL literal; for example,
        /// AB'C becomes AB''C. A null input returns null, which string concatenation turns into an
        /// empty literal.
        /// </summary>
        private static string SqlQuote(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
    }
}
