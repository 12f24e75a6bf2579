/*
 * Runs one of three Oracle queries that return a client's voucher debits and credits for the
 * financial year held in loVelmera. Which query runs depends on the absolute value of
 * tnAngleselection. The connection, data adapter, firm, user and message fields all live on the
 * passed loVelmera object, which Personalbalance reads and writes in place. For selection 2, a
 * first query gathers the client's account ids, and these feed a bind-variable IN list in the main
 * query. AddParameter attaches each value to whichever adapter loVelmera holds at that moment, so
 * it must run after that adapter is built and before Fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using Microsoft.VisualBasic;
namespace financialsummary
{
    public partial class finadetails
    {
        /// <summary>
        /// Returns the filled table, or null when a check or query fails. On null,
        /// loVelmera.gcErrormessage holds the reason. Every return closes loVelmera.gcConn if it is
        /// still open.
        /// </summary>
        public DataTable Personalbalance(string tcClientcode, int tnAngleselection, Velmera.ldclasslibrary loVelmera)
        {
            string lcSqlStatement = string.Empty;
            string lcclients;
            DataTable loDatatable;
            DataTable loDatatable1;
            int lnerrorline;
            // The stack-trace marker before a line number, as getFinForsummary reads it.
            string lcfsubrstring = ":line";
            // Holds the account ids in the same order as the :accN placeholders, so entry N is
            // later bound to :accN.
            List<string> laAccounts = new List<string>();
            try
            {
                // A 32-bit process on a 64-bit system stops here with a message and closes the
                // connection, before any query runs.
                if(Environment.Is64BitOperatingSystem)
				{
					if(!Environment.Is64BitProcess)
					{
						loVelmera.gcErrormessage = "64 Bit Opreating System detected ! install 64 bit api " ;
						if(loVelmera.gcConn.State== ConnectionState.Open)
						{
							loVelmera.gcConn.Close();
						}
						return null;
					}
				}

                // The caller must open gcConn beforehand. Nothing is closed on this path because
                // the connection is not open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Data Connection not established ! Contact Fabrikam Solutions";
                    return null;
                }

                lcclients = string.Empty;

                // Math.Abs makes -2 behave exactly like 2. The same holds for 1 in the branches
                // further down.
                if (Math.Abs(tnAngleselection) == 2)
                {
                    loDatatable = new DataTable();
                    lcSqlStatement = string.Empty;
                    // UNION merges the client's bank account ids with the email id from the
                    // client_mst row whose code equals the logged-in user id, and drops duplicate
                    // ids.
                    lcSqlStatement = "select mobank_acc as accoumtid from clientbank_mst ";
                    lcSqlStatement = lcSqlStatement + " where ";
                    lcSqlStatement = lcSqlStatement + "CLIENT_CODE = :clientcode";
                    lcSqlStatement = lcSqlStatement + " UNION select email_id as accoumtid from client_mst ";
                    lcSqlStatement = lcSqlStatement + " where CLIENT_CODE = :userid";
                    lcSqlStatement = lcSqlStatement + " \n";

                    loVelmera.moDataadapter = new OracleDataAdapter(lcSqlStatement, loVelmera.gcConn);
                    // Binding by name lets each value match its placeholder by name, whatever
                    // order the parameters are added in.
                    loVelmera.moDataadapter.SelectCommand.BindByName = true;
                    AddParameter(loVelmera, "clientcode", tcClientcode);
                    AddParameter(loVelmera, "userid", loVelmera.gcUserid);
                    int refVal = loVelmera.moDataadapter.Fill(loDatatable);

                    // With no ids there is nothing to put in the IN list, so the method returns
                    // null here instead of running the main query.
                    if (loDatatable.Rows.Count == 0)
                    {//No generic account for client
                        loVelmera.gcErrormessage = "Bank registration details not updated in client master";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }

                    // For three rows, the loop builds "and client_code in (:acc0,:acc1,:acc2 )".
                    // The closing bracket is only added after the last row.
                    lcclients = "and client_code in (";
                    for (int lnClientrow = 0; lnClientrow <= loDatatable.Rows.Count - 1; lnClientrow++)
                    {
                        lcclients = lcclients + ":acc" + lnClientrow.ToString();
                        laAccounts.Add(loDatatable.Rows[lnClientrow]["accoumtid"].ToString());
                        // Adds a comma only when another row follows, which keeps the list free of
                        // a trailing separator.
                        if (lnClientrow + 1 <= loDatatable.Rows.Count - 1)
                        {
                            lcclients = lcclients + ",";
                        }
                        else
                        {
                            lcclients = lcclients + " )";
                        }
                    }
                    lcclients = lcclients + " \n";
                }

                // Clears the account query's text, so the main query text is built from scratch
                // below.
                lcSqlStatement = string.Empty;
                loDatatable1 = new DataTable();

                // Selection 1 stacks payments (BTCLTADJ BC or BA, sr '1') on top of receipts (RC
                // or RA, sr '2'). Sorting by sr and then date puts every payment row before the
                // receipts.
                if (Math.Abs(tnAngleselection) == 1)
                {
                    lcSqlStatement = lcSqlStatement + "SELECT ";
                    lcSqlStatement = lcSqlStatement + "'1' sr,'Payments' narration,";
                    lcSqlStatement = lcSqlStatement + "Vchdate vchdate,";
                    lcSqlStatement = lcSqlStatement + "Vchnum vchnum,";
                    lcSqlStatement = lcSqlStatement + "Drcr Drcr,";
                    // Rows are grouped on drcr, so within a row only one of debit and credit
                    // carries the summed amount and the other is 0.
                    lcSqlStatement = lcSqlStatement + " CASE             WHEN DRCR = 'DR' THEN SUM(DBAMT)             ELSE 0 END debit,";
                    lcSqlStatement = lcSqlStatement + " CASE             WHEN DRCR = 'CR' THEN SUM(CRAMT)             ELSE 0 END credit,";
                    lcSqlStatement = lcSqlStatement + "refno ";
                    lcSqlStatement = lcSqlStatement + "FROM REEL_VOUCHER";
                    lcSqlStatement = lcSqlStatement + " WHERE ";
                    lcSqlStatement = lcSqlStatement + "trim(firm_id)= :firmnumber";
                    // The financial year is written into the SQL text as a number rather than
                    // bound, and is matched against year(vchdate).
                    lcSqlStatement = lcSqlStatement + " and year(vchdate) = " + loVelmera.gnFinancialyear + " ";
                    lcSqlStatement = lcSqlStatement + " and client_code = :clientcode and BTCLTADJ IN ('BC','BA')";
                    lcSqlStatement = lcSqlStatement + " GROUP  BY vchnum,RefNo,vchdate,drcr, brokapp";
                    lcSqlStatement = lcSqlStatement + " \n";
                    lcSqlStatement = lcSqlStatement + "union all \n ";
                    lcSqlStatement = lcSqlStatement + "SELECT ";
                    lcSqlStatement = lcSqlStatement + "'2' sr,'Receipts' narration,";
                    lcSqlStatement = lcSqlStatement + "Vchdate vchdate,";
                    lcSqlStatement = lcSqlStatement + "Vchnum vchnum,";
                    lcSqlStatement = lcSqlStatement + "Drcr Drcr,";
                    lcSqlStatement = lcSqlStatement + " CASE             WHEN DRCR = 'DR' THEN SUM(DBAMT)             ELSE 0 END debit,";
                    lcSqlStatement = lcSqlStatement + " CASE             WHEN DRCR = 'CR' THEN SUM(CRAMT)             ELSE 0 END credit,";
                    lcSqlStatement = lcSqlStatement + "refno ";
                    lcSqlStatement = lcSqlStatement + "FROM REEL_VOUCHER";
                    lcSqlStatement = lcSqlStatement + " WHERE ";
                    lcSqlStatement = lcSqlStatement + "trim(firm_id)= :firmnumber";
                    lcSqlStatement = lcSqlStatement + " and year(vchdate) = " + loVelmera.gnFinancialyear + " ";
                    lcSqlStatement = lcSqlStatement + " and client_code = :clientcode and BTCLTADJ IN ('RC','RA')";
                    lcSqlStatement = lcSqlStatement + " GROUP  BY vchnum,RefNo,vchdate,drcr, brokapp";
                    lcSqlStatement = lcSqlStatement + "\n";
                    lcSqlStatement = lcSqlStatement + "order by sr,vchdate,vchnum";
                }
                else if (Math.Abs(tnAngleselection) == 2)
                {
                    // Selection 2 filters on client_again and on the account IN list, with no firm
                    // filter. There is no ORDER BY, so row order is left to the database.
                    lcSqlStatement = lcSqlStatement + "SELECT '1' sr,'Payments' narration,";
                    lcSqlStatement = lcSqlStatement + " ";
                    lcSqlStatement = lcSqlStatement + "Vchdate vchdate,";
                    lcSqlStatement = lcSqlStatement + "Vchnum vchnum,";
                    lcSqlStatement = lcSqlStatement + "Drcr Drcr,";
                    lcSqlStatement = lcSqlStatement + " CASE             WHEN DRCR = 'DR' THEN SUM(DBAMT)             ELSE 0 END debit,";
                    lcSqlStatement = lcSqlStatement + " CASE             WHEN DRCR = 'CR' THEN SUM(CRAMT)             ELSE 0 END credit,";
                    lcSqlStatement = lcSqlStatement + "refno ";
                    lcSqlStatement = lcSqlStatement + "FROM REEL_VOUCHER";
                    lcSqlStatement = lcSqlStatement + " WHERE BTCLTADJ IN ('BC','BA') \n";
                    // The same :accN placeholders appear again in the receipts half. Because
                    // binding is by name, one parameter per id covers both halves.
                    lcSqlStatement = lcSqlStatement + " and client_again = :clientcode " + lcclients + " ";
                    lcSqlStatement = lcSqlStatement + " and year(vchdate) = " + loVelmera.gnFinancialyear + " ";
                    lcSqlStatement = lcSqlStatement + "GROUP  BY vchnum,RefNo,vchdate,drcr,";
                    lcSqlStatement = lcSqlStatement + " brokapp     \n";
                    lcSqlStatement = lcSqlStatement + "  \n";
                    lcSqlStatement = lcSqlStatement + "union all \n ";
                    lcSqlStatement = lcSqlStatement + "SELECT '2' sr,'Receipts' narration,";
                    lcSqlStatement = lcSqlStatement + " ";
                    lcSqlStatement = lcSqlStatement + "Vchdate vchdate,";
                    lcSqlStatement = lcSqlStatement + "Vchnum vchnum,";
                    lcSqlStatement = lcSqlStatement + "Drcr Drcr,";
                    lcSqlStatement = lcSqlStatement + " CASE             WHEN DRCR = 'DR' THEN SUM(DBAMT)             ELSE 0 END debit,";
                    lcSqlStatement = lcSqlStatement + " CASE             WHEN DRCR = 'CR' THEN SUM(CRAMT)             ELSE 0 END credit,";
                    lcSqlStatement = lcSqlStatement + "refno ";
                    lcSqlStatement = lcSqlStatement + "FROM reel_voucher ";
                    lcSqlStatement = lcSqlStatement + " WHERE BTCLTADJ IN ('RC','RA') \n";
                    lcSqlStatement = lcSqlStatement + " and client_again = :clientcode " + lcclients + " ";
                    lcSqlStatement = lcSqlStatement + " and year(vchdate) = " + loVelmera.gnFinancialyear + " ";
                    lcSqlStatement = lcSqlStatement + "      GROUP  BY vchnum, RefNo, vchdate, drcr,";
                    lcSqlStatement = lcSqlStatement + " brokapp \n";
                }
                else
                {
                    // Any other selection runs a single query over every BTCLTADJ value, without
                    // the sr and narration columns.
                    lcSqlStatement = lcSqlStatement + "SELECT ";
                    lcSqlStatement = lcSqlStatement + "Vchdate vchdate,";
                    lcSqlStatement = lcSqlStatement + "Vchnum vchnum,";
                    lcSqlStatement = lcSqlStatement + "Drcr Drcr,";
                    lcSqlStatement = lcSqlStatement + " CASE             WHEN DRCR = 'DR' THEN SUM(DBAMT)             ELSE 0 END debit,";
                    lcSqlStatement = lcSqlStatement + " CASE             WHEN DRCR = 'CR' THEN SUM(CRAMT)             ELSE 0 END credit,";
                    lcSqlStatement = lcSqlStatement + "refno ";
                    lcSqlStatement = lcSqlStatement + "FROM REEL_VOUCHER";
                    lcSqlStatement = lcSqlStatement + " WHERE ";
                    lcSqlStatement = lcSqlStatement + "trim(firm_id)= :firmnumber";
                    lcSqlStatement = lcSqlStatement + " and client_code = :clientcode";
                    lcSqlStatement = lcSqlStatement + " and year(vchdate) = " + loVelmera.gnFinancialyear + " ";
                    lcSqlStatement = lcSqlStatement + " GROUP  BY vchnum,RefNo,vchdate,drcr, brokapp";
                    lcSqlStatement = lcSqlStatement + " \n";
                }

                // A new adapter replaces the one used for the account query, so its SelectCommand
                // starts with no parameters.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlStatement, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                // The name clientcode can appear twice in the union queries, but it is bound only
                // once.
                AddParameter(loVelmera, "clientcode", tcClientcode);
                if (Math.Abs(tnAngleselection) == 2)
                {
                    // Binds :acc0 to :accN-1 from laAccounts, matching the list built earlier.
                    for (int lnAccount = 0; lnAccount < laAccounts.Count; lnAccount++)
                    {
                        AddParameter(loVelmera, "acc" + lnAccount.ToString(), laAccounts[lnAccount]);
                    }
                }
                else
                {
                    // Only selections other than 2 reference :firmnumber, so it is bound only
                    // here.
                    AddParameter(loVelmera, "firmnumber", loVelmera.gcFirmnumber);
                }
                int refVal1 = loVelmera.moDataadapter.Fill(loDatatable1);

                // On success, gcErrormessage carries a row-count status rather than an error.
                loVelmera.gcErrormessage = "Total Records Fetched : " + loDatatable1.Rows.Count.ToString();

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return loDatatable1;
            }
            catch (Exception e)
            {
                // Stays 0 when the stack trace has no line information.
                lnerrorline = 0;
                // lcfsubrstring is used as a regular-expression pattern, but it contains no
                // special characters, so it matches literally.
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, lcfsubrstring))
                {
                    if (Conversion.Val((System.Text.RegularExpressions.Regex.Match(e.StackTrace, lcfsubrstring).Index)) > 0)
                    {
                        // Captures the digits of the first ":line N" in the stack trace, meaning
                        // the innermost frame. TryParse leaves the value at 0 if they do not
                        // parse.
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(e.StackTrace, @":line (\d+)").Groups[1].Value, out lnerrorline);
                    }
                }

                // Builds the message from the exception text, this method's name taken through
                // reflection, and the parsed line number.
                loVelmera.gcErrormessage = "Error Message     : " + e.Message + Environment.NewLine + "Source Method    :" +
                                             System.Reflection.MethodBase.GetCurrentMethod().Name + " Main function Error at line no. " + lnerrorline;

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Logs the stack trace, message, firm, user id joined with the login address, and
                // the SQL text held at the moment of failure. If the account query failed, that
                // text is the account query; if the failure came after the text was cleared, it is
                // empty.
                loVelmera.WriteToErrorLog("Error", e.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlStatement);
                return null;
            }

        }

        /// <summary>
        /// Appends an input Char parameter to the SelectCommand of the adapter currently stored in
        /// loVelmera. Every value, whatever its type, is bound as Char.
        /// </summary>
        private static void AddParameter(Velmera.ldclasslibrary loVelmera, string tcName, object tuValue)
        {
            loVelmera.moDataadapter.SelectCommand.Parameters.Add(tcName, OracleDbType.Char, tuValue, ParameterDirection.Input);
        }
    }
}
