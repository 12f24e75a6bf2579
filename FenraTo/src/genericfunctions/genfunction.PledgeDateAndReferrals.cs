/*
 * Reads pledge-related dates and agent names from an Oracle database through the shared
 * connection, firm number, branch settings and error fields held on a Velmera.ldclasslibrary
 * object. Both methods start with the same two guards. A connection that is not open sets a
 * connection error and returns null. A 32-bit process on a 64-bit system sets a data-provider
 * error, closes the connection and returns null. Each method then builds SQL with named Oracle
 * bind variables and fills a DataTable through the adapter stored on the same object; on any
 * exception it writes the message and stack trace to the error log, closes the connection and
 * returns null, so callers read gcErrormessage to learn why null came back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Data.OleDb;
using Oracle.ManagedDataAccess.Client;
using Microsoft.VisualBasic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Net.Mail;
using System.Security.Cryptography;




namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns one date as a string, chosen from an aggregate over approved, active
        /// payment-exception rows of the current firm and financial year, or null when a guard
        /// fails or an exception is raised. On success it returns without closing gcConn, so the
        /// connection stays open for the caller.
        /// </summary>
        public string getPledgeExecutiondt(Velmera.ldclasslibrary loVelmera)
        {
            string lcSqlstring = string.Empty;
            DataTable loData = new DataTable();
            string lcExecdate = string.Empty;
            int lnLineno;
            try
            {
                // Only the message is set here, because a connection that is not open has nothing
                // to close.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage =Norrazo.ldconstants.SERVER_CONNECT_ERROR;
                    return null;
                }
                // A 64-bit OS running a 32-bit process is rejected; on a 32-bit OS the check is
                // skipped and the query runs.
                if (Environment.Is64BitOperatingSystem ==true)
                {
                    if (Environment.Is64BitProcess ==false)
                    {
                        loVelmera.gcErrormessage =Norrazo.ldconstants.WRONG_VERSION_DATAPROVIDER;
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }
                // The aggregates have no GROUP BY, so the result always holds exactly one row,
                // with nulls in each column when nothing matches; that is what lets Rows[0] be
                // read below without a count check. Note that erfasset is a minimum while the
                // other three columns are maxima.
                lcSqlstring = "Select max(mpayexcsp_werf_fengeset) as fengeset,min(mpayexcsp_erf_erfasset)as erfasset,max(mpayexcsp_erf_execution)as execution,max(mpayexcsp_werf_fineset)as fineset from m106pay join  m106payexc";
                lcSqlstring += " On m106pay.mpay_firm_no=m106payexc.mpayexcsp_firm_no and m106pay.mpay_voucher_code=m106payexc.mpayexcsp_werf_voucher_code and m106pay.mpay_fy_code=m106payexc.mpayexcsp_werf_fy_code";
                // firmno and fycode are bind variables supplied below, while the paymode, status
                // and approval values are constants concatenated into the text.
                lcSqlstring = lcSqlstring + " where m106pay.mpay_firm_no=:firmno ";
                lcSqlstring = lcSqlstring + " and m106pay.mpay_fy_code=:fycode ";
                lcSqlstring += " and m106pay.mpay_paymode='" + Norrazo.ldconstants.on + "'  and m106payexc.mpayexcsp_child_code=-1";
                lcSqlstring = lcSqlstring + " and m106payexc.mpayexcsp_log_sta1='" + Norrazo.ldconstants.status_active + "'  and ";
                lcSqlstring = lcSqlstring + " (mpayexcsp_erfm_approved ='" + Norrazo.ldconstants.yes + "' or  mpayexcsp_erfm_approved_fineset='" + Norrazo.ldconstants.yes + "')";
                // A row counts only when it is approved by either flag and has an execution or a
                // fineset date.
                lcSqlstring = lcSqlstring + " and (mpayexcsp_erf_execution is not null or  mpayexcsp_werf_fineset is not null)";
                OracleCommand loCommand = new OracleCommand(lcSqlstring, loVelmera.gcConn);
                // BindByName makes the provider match :firmno and :fycode by name rather than by
                // the order of the Add calls.
                loCommand.BindByName = true;
                loCommand.Parameters.Add(new OracleParameter("firmno", loVelmera.gcFirmnumber));
                loCommand.Parameters.Add(new OracleParameter("fycode", loVelmera.gcFinancialyear));
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                loVelmera.moDataadapter.Fill(loData);
                // A database null comes back as DBNull, whose ToString is empty, so this tests
                // whether fengeset has a value. Example: fengeset 1 Mar and erfasset 5 Mar pick
                // execution, while equal dates pick erfasset. If fengeset is set but erfasset is
                // null, Convert.ToDateTime throws and the catch returns null.
                if (loData.Rows[0][0].ToString().Trim() != string.Empty)
                {
                    // The comparison takes the second column of the single row against its first
                    // column, and returns the execution column when the second column is later,
                    // otherwise the erfasset column.
                    if (Convert.ToDateTime(loData.Rows[0][1]) > Convert.ToDateTime(loData.Rows[0][0]))
                    {
                        lcExecdate = loData.Rows[0]["execution"].ToString();
                    }
                    else
                    {
                        lcExecdate = loData.Rows[0]["erfasset"].ToString();
                    }
                }
                else
                {
                    // With no fengeset value the erfasset minimum is returned as it is, which is
                    // an empty string when that column is null too.
                    lcExecdate = loData.Rows[0]["erfasset"].ToString();
                }
                // The dates become text through ToString on the row values, so the format follows
                // the current culture.
                return lcExecdate;

            }
            catch (Exception exc)
            {
                // lnLineno stays 0 unless the stack trace holds the marker text somewhere after
                // its first character and digits follow it; otherwise TryParse gets an empty group
                // and yields 0.
                lnLineno = 0;
                if (Regex.IsMatch(exc.StackTrace, "In line: number (.+?)"))
                {
                    if (Regex.Match(exc.StackTrace, "In line: number (.+?)").Index > 0)
                    {
                        int.TryParse(Regex.Match(exc.StackTrace, @"In line: number (\d+)").Groups[1].Value, out lnLineno);
                    }
                }
                loVelmera.gcErrormessage = "Error -  " + exc.Message + Environment.NewLine + "Method - " + MethodBase.GetCurrentMethod().Name + " , Line no : " + lnLineno;
                // The log entry gets the severity constant, the user id and the SQL text built so
                // far, which is still empty if the failure came before the query was assembled.
                loVelmera.WriteToErrorLog(Norrazo.ldconstants.LOAN_OBJECT_SEVERITY, exc.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSqlstring);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
        }

        /// <summary>
        /// Returns agent names from agencymstsp for the current firm, narrowed by a branch filter
        /// built from the session's branch settings. It returns null on a failed guard, an empty
        /// result or an exception. Unlike getPledgeExecutiondt, it closes gcConn on every path that
        /// finds it open.
        /// </summary>
        public DataTable getreferral(Velmera.ldclasslibrary loVelmera)
        {
            string lcSqlstring = string.Empty;
            DataTable loData = new DataTable();
            string lcbranchnos;
            // Every bind variable is collected here while the filter text is built, so the names
            // in the SQL and the parameters stay in step; they go onto the command only once the
            // full text exists.
            List<OracleParameter> loParameters = new List<OracleParameter>();
            int lnLineno;
            try
            {

                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = Norrazo.ldconstants.SERVER_CONNECT_ERROR;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = Norrazo.ldconstants.WRONG_VERSION_DATAPROVIDER;
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }
                // The filter stays empty, and the query covers the whole firm, when the branch id
                // does not start with A or is exactly A0000.
                lcbranchnos = string.Empty;
                if (loVelmera.gcBranchid.Substring(0, 1) == "A")
                {
                    if (loVelmera.gcBranchid != "A0000")
                    {
                        // A gnSubho value of 1 filters by the list of sub-branch codes; any other
                        // value filters by the single gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            int n = 0;
                            lcbranchnos = " and ( ";
                            // Each sub-branch becomes a named bind variable subho0, subho1 and so
                            // on, ORed inside one bracket; three codes give "and ( msubsp_branch1
                            // = :subho0 or msubsp_branch1 = :subho1 or msubsp_branch1 = :subho2 )".
                            for (n = 0; n <= loVelmera.gaSubbranchho.Length - 1; n++)
                            {
                                lcbranchnos = lcbranchnos + "msubsp_branch1 = :subho" + n + " ";
                                loParameters.Add(new OracleParameter("subho" + n, loVelmera.gaSubbranchho[n]));
                                // A blank next entry ends the list early: the bracket is closed
                                // and the loop stops, so trailing blank slots in gaSubbranchho
                                // produce no bind variables. Each entry is bound before its
                                // successor is checked, so the first entry is used even when it is
                                // blank. Reaching the last array element closes the bracket
                                // through the else branch.
                                if (n + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[n + 1].Trim() != string.Empty)
                                    {
                                        lcbranchnos += " or ";
                                    }
                                    else
                                    {
                                        lcbranchnos += ") ";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcbranchnos += ") ";
                                }
                            }
                            // When any of these flags is 1, a second bracket is ANDed on, binding
                            // gaSubbranchcode entries as subcode0, subcode1 and so on, with the
                            // same early stop on a blank entry.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                n = 0;
                                lcbranchnos += " and (";
                                for (n = 0; n <= loVelmera.gaSubbranchcode.Length - 1; n++)
                                {
                                    // The column is chosen by the first flag set, in the order
                                    // family, subfamily, dealer, current dealer, team leader,
                                    // introducer. With only the relationship flag set, none of
                                    // these match and msubsp_branch1 is used. The same column
                                    // applies to every entry in the loop.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcbranchnos = lcbranchnos + "mperson_family_id = :subcode" + n + " ";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcbranchnos = lcbranchnos + "msubsp_subfamily = :subcode" + n + " ";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcbranchnos = lcbranchnos + "msubsp_dealer_code = :subcode" + n + " ";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcbranchnos = lcbranchnos + "msubsp_cur_dealer_code = :subcode" + n + " ";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcbranchnos = lcbranchnos + "msubsp_teamleaders = :subcode" + n + " ";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcbranchnos = lcbranchnos + "msubsp_introducer = :subcode" + n + " ";
                                    }
                                    else
                                    {
                                        lcbranchnos = lcbranchnos + "msubsp_branch1 = :subcode" + n + " ";
                                    }
                                    loParameters.Add(new OracleParameter("subcode" + n, loVelmera.gaSubbranchcode[n]));
                                    if (n + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[n + 1].Trim() != string.Empty)
                                        {
                                            lcbranchnos += " or ";
                                        }
                                        else
                                        {
                                            lcbranchnos += ") ";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcbranchnos += ") ";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A branch user outside sub-branch mode gets one equality test on
                            // gcBranchcode.
                            lcbranchnos = " and msubsp_branch1 = :branchcode ";
                            loParameters.Add(new OracleParameter("branchcode", loVelmera.gcBranchcode));
                        }
                    }
                }
                lcSqlstring = " select ";
              
                lcSqlstring += " GAAMSP_AGT_NAME agentname ";
               
                lcSqlstring += " from agencymstsp ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += "  ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                lcSqlstring += " ";
                // The firm number is bound after the branch parameters, and BindByName makes that
                // order irrelevant.
                lcSqlstring = lcSqlstring + " where  Gaamsp_Competent_Authority = :firmno ";
                loParameters.Add(new OracleParameter("firmno", loVelmera.gcFirmnumber));
                // The branch filter text begins with " and", so it appends straight onto the WHERE
                // clause; empty text leaves only the firm test.
                lcSqlstring = lcSqlstring + " " + lcbranchnos;
                lcSqlstring += "";
                lcSqlstring += "";

                OracleCommand loCommand = new OracleCommand(lcSqlstring, loVelmera.gcConn);
                loCommand.BindByName = true;
                foreach (OracleParameter loParameter in loParameters)
                {
                    loCommand.Parameters.Add(loParameter);
                }
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                loVelmera.moDataadapter.Fill(loData);
                // No rows counts as a failure, so the caller gets null with NO_VALUES_PRESENT
                // rather than an empty table.
                if (loData.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = Norrazo.ldconstants.NO_VALUES_PRESENT ;
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // On success the message carries the row count; for example, twelve agents give
                // RECORDSRETREIVED followed by 12.
                loVelmera.gcErrormessage = Norrazo.ldconstants.RECORDSRETREIVED + Convert.ToString(loData.Rows.Count);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return loData;
            }
            catch (Exception exc)
            {
                lnLineno = 0;
                if (Regex.IsMatch(exc.StackTrace, "In line: number (.+?)"))
                {
                    if (Regex.Match(exc.StackTrace, "In line: number (.+?)").Index > 0)
                    {
                        int.TryParse(Regex.Match(exc.StackTrace, @"In line: number (\d+)").Groups[1].Value, out lnLineno);
                    }
                }
                loVelmera.gcErrormessage = "Error -  " + exc.Message + Environment.NewLine + "Method - " + MethodBase.GetCurrentMethod().Name + " , Line no : " + lnLineno;
                // Here the method name is passed where getPledgeExecutiondt passes its severity
                // constant, and the user id is left empty.
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, exc.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "", lcSqlstring);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
        }
    }
}
