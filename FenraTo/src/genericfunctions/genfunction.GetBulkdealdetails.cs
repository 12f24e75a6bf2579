/*
 * Runs a bulk-deal details query on the Oracle connection held by loVelmera and returns the rows
 * as a DataTable. The caller must open loVelmera.gcConn first, and every path after the first
 * check closes it before returning, so a later call needs it reopened. Results are reported
 * through loVelmera.gcErrormessage: a message-table entry when a precondition fails, the row count
 * on success, or the exception text with a stack-trace line number on failure, which is also
 * logged and returns null.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using Velmera;

namespace genericfunctions
{
	#region genfunction

	public partial class genfunction
    {
        public DataTable getBulkdealdetails(string tcCashsettlementfilter, int tnAngleselection, Double tnBulkpercentage, string tcMainstring, string tcSubstring, ldclasslibrary loVelmera)
        {
            DataTable loDatatable = new DataTable();
            string lcCommand = string.Empty;
            string lcBranchstring;
            int lnCounter;
            int lnLinenumber;
            try
            {
                // The connection is never opened here; a closed or broken one ends the call with
                // null before anything else runs.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = loVelmera.gcMessages.Messages[1];
                    return null;
                }

                // The empty branch lets the call go on when the OS is 32-bit or the process is
                // 64-bit, so only a 32-bit process on a 64-bit OS is rejected.
                if (Environment.Is64BitOperatingSystem == false || Environment.Is64BitProcess == true)
                {
                }
                else
                {
                    loVelmera.gcErrormessage = loVelmera.gcMessages.Messages[205];
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The filter is bound straight into the WHERE clause, so null or empty is refused
                // before any query is built.
                if (string.IsNullOrEmpty(tcCashsettlementfilter) == true)
                {
                    loVelmera.gcErrormessage = loVelmera.gcMessages.Messages[3143237];
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                lcBranchstring = "";
                // Only branch ids starting with "." other than ".*HO." get a branch condition; for
                // all others lcBranchstring stays empty.
                if (loVelmera.gcBranchid.Substring(0, 1) == "." && loVelmera.gcBranchid != ".*HO.")
                {
                    if (loVelmera.gnSubho == 1)
                    {
                        for (lnCounter = 0; lnCounter <= loVelmera.gaSubbranchho.Length - 1; lnCounter++)
                        {
                            lcBranchstring = lcBranchstring + "(f_branchcode||'-'||f_subbranchcode)='" + loVelmera.gaSubbranchho[lnCounter] + "'";
                            // Entries are joined with " or " until the next entry is blank, which
                            // ends the loop; for ["A-1","B-2",""] the result is A-1's condition, "
                            // or ", B-2's condition and a trailing space.
                            if (lnCounter + 1 <= loVelmera.gaSubbranchho.Length - 1)
                            {
                                if (loVelmera.gaSubbranchho[lnCounter + 1].Trim() != string.Empty)
                                {
                                    lcBranchstring += " or ";
                                }
                                else
                                {
                                    lcBranchstring += " ";
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        lcBranchstring = "(f_branchcode||'-'||f_subbranchcode)='" + loVelmera.gcBranchcode + "'";
                    }
                }

                lcCommand = string.Empty;
                lcCommand += "			select	col3";
                lcCommand += "							,col4";
                lcCommand += "							,col5, col6, col7, col8";
                lcCommand += "			from		";
                lcCommand += "					 (select accord as Col3, f_sum as Col4";
                lcCommand += "									,f_maxsum as Col5, f_maxnum as Col6, f_minnum as Col7, f_minsum as Col8";
                lcCommand += "							from api.shrs_bulkdealdetails ";
                lcCommand += "            where f_firmnumber = :tcFirmnumber ";
                lcCommand += "            and f_cashsettlementfilter = :tcCashsettlementfilter ";
                lcCommand += "            and f_netsumtype = '2' ";
                lcCommand += "            and ((f_bulkdealtype = '2' ";
                // The ratio is net_value/f_sum scaled by 10000, so net_value 5 and f_sum 1000 give
                // 50, which is then compared with tnBulkpercentage.
                lcCommand += " OR( f_bulkdeal = '1' and (((net_value * 100)/ f_sum) * 100)<=  " + tnBulkpercentage + " )))";
                lcCommand += "           and (f_session = '1' or f_session = '2')";
                lcCommand += "           or ((f_bulkdealtype = '1' and ((net_value * 100)/f_sum)*100 >=   " + tnBulkpercentage + ")) ";
                lcCommand += "           and ((net_value <= 1000000 and f_tpin < 1)  or (f_tpin > 0)) ";
                lcCommand += "           and (f_session = '1' or f_session = '2') ";
                lcCommand += "		       order by f_displayorder";
                lcCommand += "			     )";

                loVelmera.moDataadapter = new OracleDataAdapter(lcCommand, loVelmera.gcConn);
                // Without BindByName, ODP.NET binds parameters by position, so the names added
                // below must match :tcFirmnumber and :tcCashsettlementfilter in the text.
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                // A null firm number is bound as an empty string.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("tcFirmnumber", loVelmera.gcFirmnumber ?? string.Empty);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("tcCashsettlementfilter", tcCashsettlementfilter);

                loVelmera.moDataadapter.Fill(loDatatable);
                // On success the message field holds the row count rather than an error, and an
                // empty result still returns a table.
                loVelmera.gcErrormessage = "Number of rows : " + loDatatable.Rows.Count;

                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return loDatatable;
            }
            catch (Exception lerror)
            {
                lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(lerror.StackTrace, "line [0-9]+"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(lerror.StackTrace, "line [0-9]+").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(lerror.StackTrace, "line [0-9]+").Value.Substring(5));
                    }
                }
                loVelmera.gcErrormessage = "Error : " + lerror.Message + Environment.NewLine + "Function : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " : Line" + lnLinenumber;
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The log entry gets the stack trace, the composed message, the firm, the user id
                // joined to the login IP, and whatever command text was built before the failure.
                loVelmera.WriteToErrorLog("B1", lerror.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcCommand);
                return null;
            }
        }
    }
	#endregion
}
