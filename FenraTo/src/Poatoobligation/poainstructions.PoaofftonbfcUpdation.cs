/*
 * Reads rows from an XML file, keeps those whose value in one column matches a configured message,
 * and writes them to Oracle as a single array-bound statement inside a transaction. The method
 * first checks process bitness, an already open connection on the shared loVelmera object, the
 * file's existence and its row count, and only then begins the transaction. Each kept row adds one
 * entry to each of a set of parallel lists, which later become parameter value arrays. It returns
 * a success message, or null with loVelmera.gcErrormessage set; on failure the shared connection
 * is closed if open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace Poatoobligation
{
    public partial class poainstructions
    {
        /// <summary>
        /// Works against loVelmera.gcConn, which the caller must have opened; the success path
        /// leaves it open, while every failure path closes it if open and returns null after
        /// setting loVelmera.gcErrormessage.
        /// </summary>
        public string poaofftonbfcUpdation(string tcXmlfilename, string tcExchcode, string tcBookType, int tnVallan, string tcTransferType, DateTime tdTranDate, string tcBendpid, string tcBendpcode, double tnToBeHold, string tcSecuritiesFirm, Velmera.ldclasslibrary loVelmera)
        {
            string lcSqlstring = string.Empty;
            DataTable loDatatable = new DataTable();
            // The command belongs to the shared connection, so the statement built below runs on
            // the caller's session.
            OracleCommand loOraclecommand = loVelmera.gcConn.CreateCommand();
            OracleTransaction loOracletran = null;
            try
            {
                loOraclecommand.Transaction = loOracletran;
                // A 32-bit process on a 64-bit OS is rejected with message 205 before any database
                // work, and the connection is closed.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = ldgblfunction.getMessage(205);
                        {
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                        }
                        return null;
                    }
                }
                // The method never opens the connection itself; a connection that is not open ends
                // the call at once with message 1.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = ldgblfunction.getMessage(1);
                    return null;
                }
                loDatatable = new DataTable();
                // The error text places the missing path between two message fragments, so the log
                // shows which file was expected.
                if (!File.Exists(tcXmlfilename))
                {
                    loVelmera.gcErrormessage = ldgblfunction.getMessage(1296512) + tcXmlfilename + ldgblfunction.getMessage(1444068);
                    {
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                    }
                    return null;
                }
                // Rows are loaded straight from the file into the table; a read failure throws and
                // is handled by the catch block.
                XmlReadMode loReadXml = loDatatable.ReadXml(tcXmlfilename);
                // A file that loads but holds no rows is treated as an error rather than a no-op,
                // and the connection is closed.
                if (loDatatable.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = ldgblfunction.getMessage(4882358);
                    {
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                    }
                    return null;
                }
                // Collapses the transfer type to 1 when tcTransferType equals the configured
                // message and to 0 otherwise; the value is copied into every row's transaction
                // type entry.
                int lnTransfertype = (tcTransferType == ldgblfunction.getMessage(4882409) ? 1 : 0);
                // Each list below receives exactly one entry per kept row, so all stay the same
                // length; array binding depends on this, because ArrayBindCount is taken from one
                // list's count and applied to every parameter.
                List<double> lnPoanumber = new List<double>();
                List<string> lcDpid = new List<string>();
                List<string> lcClientid = new List<string>();
                List<string> lcStabroker = new List<string>();
                List<string> lcExchcode = new List<string>();
                List<string> lcBooktype = new List<string>();
                List<int> lnVallan = new List<int>();
                List<string> lcFirmnumber = new List<string>();
                List<double> lnTransqty = new List<double>();
                List<double> lnAvailqty = new List<double>();
                List<DateTime> ldTranDate = new List<DateTime>();
                List<string> lcIsin = new List<string>();
                List<double> lnTranseqno = new List<double>();
                List<string> lcTPID1 = new List<string>();
                List<string> lcTPID2 = new List<string>();
                List<string> lcTPID3 = new List<string>();
                List<string> lcTransactionstatus = new List<string>();
                List<string> lcPOATransactionType = new List<string>();
                List<DateTime> ldTransactionDate = new List<DateTime>();
                List<string> lcAccountType = new List<string>();
                List<string> lcOffmarketTransferType = new List<string>();
                List<double> lnTransactionType = new List<double>();
                List<string> lcIsTPONBFCSelectedSettlment = new List<string>();
                // The transaction starts only after all validation, so the early returns above
                // have nothing to roll back.
                loOracletran = loVelmera.gcConn.BeginTransaction();
                // Parameters are created once with names taken from messages; their values are set
                // later as whole arrays, one element per kept row.
                OracleParameter poaPoanumber = new OracleParameter(ldgblfunction.getMessage(4882440), OracleDbType.Double, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaExchangecode = new OracleParameter(ldgblfunction.getMessage(4882627), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaBooktype = new OracleParameter(ldgblfunction.getMessage(4882650), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaVallanno = new OracleParameter(ldgblfunction.getMessage(4832612), OracleDbType.Int32, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaFirm = new OracleParameter(ldgblfunction.getMessage(2487690), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaQty = new OracleParameter(ldgblfunction.getMessage(4882673), OracleDbType.Double, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaAvailableQty = new OracleParameter(ldgblfunction.getMessage(4882702), OracleDbType.Double, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaTxnDate = new OracleParameter(ldgblfunction.getMessage(4882725), OracleDbType.Date, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaClientid = new OracleParameter(ldgblfunction.getMessage(3232861), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaIsin = new OracleParameter(ldgblfunction.getMessage(4882752), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaDpid = new OracleParameter(ldgblfunction.getMessage(4882498), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaTPID1 = new OracleParameter(ldgblfunction.getMessage(4882794), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaTPID3 = new OracleParameter(ldgblfunction.getMessage(4882821), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaTPID2 = new OracleParameter(ldgblfunction.getMessage(4882844), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaPOATransactionType = new OracleParameter(ldgblfunction.getMessage(4882867), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaTransactionStatus = new OracleParameter(ldgblfunction.getMessage(4882886), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaTransactionDate = new OracleParameter(ldgblfunction.getMessage(4882917), OracleDbType.Date, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaOffmarketTransferType = new OracleParameter(ldgblfunction.getMessage(4882948), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaIsTPONBFCSelectedSettlment = new OracleParameter(ldgblfunction.getMessage(4882981), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaTransactionType = new OracleParameter(ldgblfunction.getMessage(4883014), OracleDbType.Double, 10, System.Data.ParameterDirection.Input);
                OracleParameter poaAccountType = new OracleParameter(ldgblfunction.getMessage(4883047), OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                DataTable loHolddata = new DataTable();
                int lnCounter = 0;
                // Every row is visited, but only rows whose column value equals message 158920 are
                // kept; that same message is stored below as the row's transaction status.
                while (lnCounter < loDatatable.Rows.Count)
                {
                    if (Convert.ToString(loDatatable.Rows[lnCounter][ldgblfunction.getMessage(4883219)]) == ldgblfunction.getMessage(158920))
                    {
                        // The hold table is cleared and refilled on each kept row, and the query
                        // text is the same on every pass; an empty result makes Rows[0] throw,
                        // which the catch block reports.
                        loHolddata.Clear();
                        lcSqlstring = String.Empty;
                        lcSqlstring = ldgblfunction.getMessage(4883246);
                        // The adapter is stored on the shared loVelmera object, replacing whatever
                        // adapter it held before this call.
                        loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);
                        loVelmera.moDataadapter.Fill(loHolddata);
                        // The two columns of the hold query's first row become this row's
                        // transaction quantity and available quantity respectively.
                        double lnHqty = Convert.ToDouble(loHolddata.Rows[0][ldgblfunction.getMessage(4883468)]);
                        double lnFreeqty = Convert.ToDouble(loHolddata.Rows[0][ldgblfunction.getMessage(4883489)]);
                        // Row-specific values come from the XML row, while the values added below
                        // from the method's parameters and loVelmera are repeated for each row so
                        // that each array has one element per row.
                        lnPoanumber.Add(Convert.ToDouble(loDatatable.Rows[lnCounter][ldgblfunction.getMessage(4829753)]));
                        lcDpid.Add(Convert.ToString(loDatatable.Rows[lnCounter][ldgblfunction.getMessage(4641989)]));
                        lcClientid.Add(Convert.ToString(loDatatable.Rows[lnCounter][ldgblfunction.getMessage(4883514)]));
                        lcStabroker.Add(tcSecuritiesFirm);
                        lcExchcode.Add(tcExchcode);
                        lcBooktype.Add(tcBookType);
                        lnVallan.Add(tnVallan);
                        lcFirmnumber.Add(loVelmera.gcFirmnumber);
                        lnTransqty.Add(lnHqty);
                        lnAvailqty.Add(lnFreeqty);
                        ldTranDate.Add(tdTranDate);
                        lcIsin.Add(Convert.ToString(loDatatable.Rows[lnCounter][ldgblfunction.getMessage(4958179)]));
                        lnTranseqno.Add(Convert.ToDouble(loDatatable.Rows[lnCounter][ldgblfunction.getMessage(4958198)]));
                        lcTPID1.Add(Convert.ToString(loDatatable.Rows[lnCounter][ldgblfunction.getMessage(4883552)]));
                        lcTPID2.Add(Convert.ToString(loDatatable.Rows[lnCounter][ldgblfunction.getMessage(4883535)]));
                        // tcBendpcode is stored as TPID3 and tcBendpid as the POA transaction type
                        // for every row.
                        lcTPID3.Add(tcBendpcode);
                        lcPOATransactionType.Add(tcBendpid);
                        lcTransactionstatus.Add(ldgblfunction.getMessage(158920));
                        ldTransactionDate.Add(tdTranDate);
                        lnTransactionType.Add(lnTransfertype);
                        lcAccountType.Add(ldgblfunction.getMessage(159297));
                        // The off-market transfer type is one of two messages, chosen by whether
                        // this row's TPID2 column starts with the prefix in message 1969280.
                        if (Convert.ToString(loDatatable.Rows[lnCounter][ldgblfunction.getMessage(4883535)]).StartsWith(ldgblfunction.getMessage(1969280)))
                        {
                            lcOffmarketTransferType.Add(ldgblfunction.getMessage(4728929));
                        }
                        else
                        {
                            lcOffmarketTransferType.Add(ldgblfunction.getMessage(4728920));
                        }
                        // The same prefix test applied to tcBendpid gives the settlement flag; the
                        // result is identical for every row of one call.
                        if (tcBendpid.StartsWith(ldgblfunction.getMessage(1969280)))
                        {
                            lcIsTPONBFCSelectedSettlment.Add(ldgblfunction.getMessage(4728929));
                        }
                        else
                        {
                            lcIsTPONBFCSelectedSettlment.Add(ldgblfunction.getMessage(4728920));
                        }
                    }
                    lnCounter = lnCounter + 1;
                }
                // When no row matched, the method skips the insert, ends the transaction begun
                // above without changes, and still returns the success message.
                if (lcFirmnumber.Count > 0)
                {
                    // The statement text is nine message fragments joined in this order, with no
                    // separators added, so each fragment must supply its own spacing.
                    lcSqlstring = String.Empty;
                    lcSqlstring = ldgblfunction.getMessage(4884254);
                    lcSqlstring = lcSqlstring + ldgblfunction.getMessage(4884315);
                    lcSqlstring = lcSqlstring + ldgblfunction.getMessage(4884535);
                    lcSqlstring = lcSqlstring + ldgblfunction.getMessage(4958213);
                    lcSqlstring = lcSqlstring + ldgblfunction.getMessage(4676057);
                    lcSqlstring = lcSqlstring + ldgblfunction.getMessage(4884881);
                    lcSqlstring = lcSqlstring + ldgblfunction.getMessage(4885129);
                    lcSqlstring = lcSqlstring + ldgblfunction.getMessage(4885291);
                    lcSqlstring = lcSqlstring + ldgblfunction.getMessage(4958367);
                    loOraclecommand.CommandText = lcSqlstring;
                    loOraclecommand.CommandType = System.Data.CommandType.Text;
                    // Binding by name matches parameters to placeholders in the text by their
                    // names, so the order in which they are added below does not matter.
                    loOraclecommand.BindByName = true;
                    // The statement runs once per array element in a single call; for example,
                    // three kept rows give every parameter a three-element array and three
                    // executions.
                    loOraclecommand.ArrayBindCount = lcExchcode.Count();
                    poaFirm.Value = lcFirmnumber.ToArray();
                    poaExchangecode.Value = lcExchcode.ToArray();
                    poaBooktype.Value = lcBooktype.ToArray();
                    poaVallanno.Value = lnVallan.ToArray();
                    poaQty.Value = lnTransqty.ToArray();
                    poaAvailableQty.Value = lnAvailqty.ToArray();
                    poaTxnDate.Value = ldTranDate.ToArray();
                    poaClientid.Value = lcClientid.ToArray();
                    poaDpid.Value = lcDpid.ToArray();
                    poaIsin.Value = lcIsin.ToArray();
                    poaPoanumber.Value = lnPoanumber.ToArray();
                    poaTPID1.Value = lcTPID1.ToArray();
                    poaTPID2.Value = lcTPID2.ToArray();
                    poaTPID3.Value = lcTPID3.ToArray();
                    poaPOATransactionType.Value = lcPOATransactionType.ToArray();
                    poaTransactionStatus.Value = lcTransactionstatus.ToArray();
                    poaTransactionDate.Value = ldTransactionDate.ToArray();
                    poaOffmarketTransferType.Value = lcOffmarketTransferType.ToArray();
                    poaIsTPONBFCSelectedSettlment.Value = lcIsTPONBFCSelectedSettlment.ToArray();
                    poaTransactionType.Value = lnTransactionType.ToArray();
                    poaAccountType.Value = lcAccountType.ToArray();
                    // Clearing first guarantees that exactly the 21 parameters added below are
                    // bound.
                    loOraclecommand.Parameters.Clear();
                    loOraclecommand.Parameters.Add(poaFirm);
                    loOraclecommand.Parameters.Add(poaExchangecode);
                    loOraclecommand.Parameters.Add(poaBooktype);
                    loOraclecommand.Parameters.Add(poaVallanno);
                    loOraclecommand.Parameters.Add(poaQty);
                    loOraclecommand.Parameters.Add(poaAvailableQty);
                    loOraclecommand.Parameters.Add(poaTxnDate);
                    loOraclecommand.Parameters.Add(poaClientid);
                    loOraclecommand.Parameters.Add(poaDpid);
                    loOraclecommand.Parameters.Add(poaIsin);
                    loOraclecommand.Parameters.Add(poaPoanumber);
                    loOraclecommand.Parameters.Add(poaTPID1);
                    loOraclecommand.Parameters.Add(poaTPID2);
                    loOraclecommand.Parameters.Add(poaTPID3);
                    loOraclecommand.Parameters.Add(poaPOATransactionType);
                    loOraclecommand.Parameters.Add(poaTransactionStatus);
                    loOraclecommand.Parameters.Add(poaTransactionDate);
                    loOraclecommand.Parameters.Add(poaOffmarketTransferType);
                    loOraclecommand.Parameters.Add(poaIsTPONBFCSelectedSettlment);
                    loOraclecommand.Parameters.Add(poaTransactionType);
                    loOraclecommand.Parameters.Add(poaAccountType);
                    // All array elements execute within the transaction and are committed
                    // together; an error in any element throws before the commit and reaches the
                    // rollback in the catch block.
                    int lnRetval = loOraclecommand.ExecuteNonQuery();
                    loOracletran.Commit();
                }
                else
                {
                    loOracletran.Rollback();
                }
                // Both the commit and the rollback branch return the same success message, so the
                // caller cannot tell from the result whether any row was written.
                return ldgblfunction.getMessage(384350);
            }
            catch (Exception loException)
            {
                // The line number stays 0 unless the pattern in message 696 occurs in the stack
                // trace after its first character.
                int lnLinenumber = 0;
                if (Regex.IsMatch(loException.StackTrace, ldgblfunction.getMessage(696)))
                {
                    if (Regex.Match(loException.StackTrace, ldgblfunction.getMessage(696)).Index > 0)
                    {
                        // Reads the line number from the rest of the trace, starting 6 characters
                        // past the first occurrence of the marker in message 707.
                        lnLinenumber = Convert.ToInt32(loException.StackTrace.Substring(loException.StackTrace.IndexOf(ldgblfunction.getMessage(707), 0) + 6));
                    }
                }
                // The error text joins a prefix, the exception message, a newline, a method label
                // with this method's name, and a label with the parsed line number.
                loVelmera.gcErrormessage = ldgblfunction.getMessage(720) + loException.Message + Environment.NewLine + ldgblfunction.getMessage(767) + MethodBase.GetCurrentMethod().Name + ldgblfunction.getMessage(786) + lnLinenumber;
                // lcSqlstring holds the last text assigned before the failure: empty before the
                // loop, the hold query during the loop, or the assembled statement during
                // execution.
                loVelmera.WriteToErrorLog(ldgblfunction.getMessage(4958436), loException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSqlstring);
                {
                    // The transaction is null when the failure happens before BeginTransaction, so
                    // rollback is attempted only after it has started.
                    if (loOracletran != null)
                    {
                        loOracletran.Rollback();
                    }
                }
                {
                    // Closing here leaves the shared connection closed after any exception, so the
                    // caller must reopen it before the next call.
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                }
                return null;
            }
        }
    }
}
