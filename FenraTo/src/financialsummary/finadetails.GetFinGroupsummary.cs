/*
 * Builds one Oracle SQL statement for a financial group summary and returns its rows as a
 * DataTable, using the open connection held in loVelmera. First it rejects a closed connection or
 * a 32-bit process on a 64-bit OS. It then derives a branch filter from loVelmera's branch
 * settings and optional zone, region and branch client filters from the caller's flags. It then
 * picks one of three query shapes by tnAngleselection and appends the date, firm, exchange and
 * group fragments. Success and failure both close the shared connection; failures return null and
 * leave the reason in loVelmera.gcErrormessage.
 */
using System;
using System.Data;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using Velmera;
using System.Text.RegularExpressions;

namespace financialsummary
{
    public partial class finadetails
    {        
        /// <summary>
        /// Returns the filled table, or null when the connection is not open, the process bitness
        /// is rejected or any exception occurs. Callers tell these apart only through
        /// loVelmera.gcErrormessage. Filter parameters arrive written against an "m." alias and are
        /// rewritten here for each subquery's alias.
        /// </summary>
        public DataTable getFinGroupsummary(DateTime tdStartdate,DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcGroupfilter, string tcSubstring,int tnEntireexchange,string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmfilter, int tnEntirezone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, ldclasslibrary loVelmera, int tnBalancegreaterthanzero)
		{
            // Declared and initialized before the try so the catch block can pass whatever SQL was
            // built so far to the error log.
            string lcSql = string.Empty;
            string lcSqlunionall;
            string lcJoinfilters;
            int lnTempcount;
            string lcBranchcodefiter;

            try
            {

                // Checks only the state and does not open the connection, so the caller must open
                // loVelmera.gcConn before every call.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {

                    loVelmera.gcErrormessage = "";
                    return null;
                }
                // A 32-bit process on a 64-bit OS is refused: the connection is closed and null is
                // returned before any SQL is built.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "";

                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }
                lcSqlunionall = string.Empty;
                lcJoinfilters = string.Empty;
                lcBranchcodefiter = string.Empty;

                lnTempcount = 0;
                lcBranchcodefiter = "";
                // The branch filter applies only when gcBranchid starts with "*" and is not
                // "*MASTER"; otherwise it stays empty and no employee restriction is added. An
                // empty gcBranchid makes Substring throw, which the catch block handles.
                if (loVelmera.gcBranchid.Substring(0,1) == "*")
                {
                    if (loVelmera.gcBranchid != "*MASTER")
                    {
                        if (loVelmera.gnSubho == 1)
                        {

                            lnTempcount = 0;
                            // Builds an IN list from gaSubbranchho. Example: {"A","B",""} gives "
                            // m.employeecode IN ('A' , 'B' ) ". At index 1 the next entry is
                            // blank, so the list is closed and the loop stops. {"A","B"} gives the
                            // same text, closed by the last-element branch instead.
                            lcBranchcodefiter = " m.employeecode IN (";
                            for (lnTempcount = 0; lnTempcount <= loVelmera.gaSubbranchho.Length - 1; lnTempcount++)
                            {
                                lcBranchcodefiter = lcBranchcodefiter + "'" + loVelmera.gaSubbranchho[lnTempcount] + "'";
                                // Looks one entry ahead to choose between a separator and the
                                // closing parenthesis, so entries after the first blank one are
                                // never added.
                                if (lnTempcount + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[lnTempcount + 1].Trim() != string.Empty)
                                    {
                                        lcBranchcodefiter = lcBranchcodefiter + " , ";
                                    }
                                    else
                                    {
                                        lcBranchcodefiter = lcBranchcodefiter + " ) ";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranchcodefiter = lcBranchcodefiter + " ) ";
                                }
                            }
                            // When gnClientfilter is 1, this list replaces the gaSubbranchho list
                            // rather than being added to it. Both are built with the same
                            // look-ahead rule.
                            if (loVelmera.gnClientfilter == 1)
                            {

                                lnTempcount = 0;
                                lcBranchcodefiter = " m.employeecode IN (";
                                for (lnTempcount = 0; lnTempcount <= loVelmera.gaSubbranchclient.Length - 1; lnTempcount++)
                                {
                                    lcBranchcodefiter = lcBranchcodefiter + "'" + loVelmera.gaSubbranchclient[lnTempcount] + "'";
                                    if (lnTempcount + 1 <= loVelmera.gaSubbranchclient.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchclient[lnTempcount + 1].Trim() != string.Empty)
                                        {
                                            lcBranchcodefiter = lcBranchcodefiter + " , ";
                                        }
                                        else
                                        {
                                            lcBranchcodefiter = lcBranchcodefiter + " ) ";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcBranchcodefiter = lcBranchcodefiter + " ) ";
                                    }
                                }
                            }
                        }

                        else
                        {
                            // Without the sub-branch setting, the filter is a single equality on
                            // gcBranchcode.
                            lcBranchcodefiter = " m.employeecode='" + loVelmera.gcBranchcode + "'";

                        }

                    }
                }

                // Each filter is used only when its "entire" flag is 0. Each one limits
                // TMP.CLIENTCODE through a personnelbenchmarking subquery joined to EMPLOYEE on
                // the matching column.
                string lcZoneclientfilter = string.Empty, lcRegionclientfilter = string.Empty, lcBranchclientfilter = string.Empty;

                if (tnEntirezone == 0)
                {
                    // The zone filter's "m." prefix is rewritten to the benchmarking alias b. The
                    // region and branch filters below are rewritten to the employee alias e
                    // instead.
                    lcZoneclientfilter = " AND TMP.CLIENTCODE IN (select CLIENTID from personnelbenchmarking b inner JOIN EMPLOYEE e on B.ZONE=E.EMPLOYEECODE  WHERE b.zone " + tcZonefilter.Replace("m.", "b.") + ") ";  
                }
                if (tnEntireregion == 0)
                {
                    lcRegionclientfilter = " AND TMP.CLIENTCODE IN (select CLIENTID from personnelbenchmarking b inner JOIN EMPLOYEE e on B.REGION=E.EMPLOYEECODE  WHERE b.REGION " + tcRegionfilter.Replace("m.", "e.") + ") ";   
                }
                if (tnEntirebranch == 0)
                {
                    lcBranchclientfilter = " AND TMP.CLIENTCODE IN (select CLIENTID from personnelbenchmarking b inner JOIN EMPLOYEE e on B.BRANCHCODE=E.EMPLOYEECODE  WHERE B.BRANCHCODE " + tcBranchcode.Replace("m.", "e.") + ") ";  
                }

                // Stays empty and is returned with no rows when tnAngleselection matches none of
                // the cases and nothing is appended.
                DataTable loFinreport = new DataTable();

                int lnTemp = tnAngleselection;

                // Cases 1 and 2 share one query and differ only by the extra fragment added for 1.
                // Cases 3 and 4 each build their own query plus a second part held in
                // lcSqlunionall.
                switch (lnTemp)
                {
                    case 1:
                    case 2:
                        {

                            lcSql = string.Empty;
                            lcSql += "";

                            // Firm restriction: when tnIgnorefirmnumber is 0, it matches
                            // loVelmera.gcFirmnumber exactly. Otherwise it uses tcFirmfilter with
                            // its prefix swapped to this subquery's alias, followed by a closing
                            // parenthesis.
                            lcJoinfilters = tnIgnorefirmnumber == 0 ? " AND B.FIRMNUMBER='" + loVelmera.gcFirmnumber + "'" : " AND B.FIRMNUMBER " + tcFirmfilter.Replace("m.", "B.") + ") ";
                            lcSql = lcSql + "" + lcJoinfilters + "";
                            lcSql += "";

                            lcJoinfilters = tnIgnorefirmnumber == 0 ? " AND B.FIRMNUMBER='" + loVelmera.gcFirmnumber + "'" : "" + tcFirmfilter.Replace("m.", "B.") + ") ";
                            lcSql = lcSql + "" + lcJoinfilters + "";
                            lcSql += "";

                            lcJoinfilters = tnIgnorefirmnumber == 0 ? " AND B.FIRMNUMBER='" + loVelmera.gcFirmnumber + "'" : "" + tcFirmfilter.Replace("m.", "B.") + ") ";
                            lcSql = lcSql + "" + lcJoinfilters + "";
                            lcSql += "";

                            // The same firm choice is rebuilt before each append because each
                            // subquery rewrites the "m." prefix differently; here the prefix is
                            // removed.
                            lcJoinfilters = tnIgnorefirmnumber == 0 ? "" + loVelmera.gcFirmnumber + "'" : "" + tcFirmfilter.Replace("m.", "") + ") ";
                            lcSql = lcSql + "" + lcJoinfilters + "";
                            lcSql += "";

                            // The start date is written into the statement six times, once per
                            // date-bounded fragment, all with the same format.
                            lcSql = lcSql + "" + tdStartdate.ToString("") + "";
                            lcSql += "";
                            lcSql = lcSql + "" + tdStartdate.ToString("") + "";
                            lcSql += "";
                            lcSql = lcSql + "" + tdStartdate.ToString("") + "";
                            lcSql += "";
                            lcSql = lcSql + "" + tdStartdate.ToString("") + "";
                            lcSql += "";
                            lcSql = lcSql + "" + tdStartdate.ToString("") + "";
                            lcSql += "";
                            lcSql = lcSql + "" + tdStartdate.ToString("") + "";
                            lcSql += "";

                            // Extra fragments go in only when zone or region filtering is active,
                            // matching the client filters prepared earlier.
                            if (tnEntirezone == 0 || tnEntireregion == 0)
                            {
                                lcSql += "";
                            }
                            if (tnEntirezone == 0)
                            {
                                lcSql += "";
                            }

                            // The end date comes first, and the branch filter follows immediately
                            // after it.
                            lcSql = lcSql + "" + tdEnddate.ToString("") + "" + lcBranchcodefiter + "";
                            lcJoinfilters = tnIgnorefirmnumber == 0 ? "" + loVelmera.gcFirmnumber + "'" : "" + tcFirmfilter.Replace("m.", "") + ") ";
                            // Exchange and group filters are optional; a null or empty value adds
                            // nothing. Their prefix is stripped and a closing parenthesis is
                            // appended.
                            if (!string.IsNullOrEmpty(tcExchangecode))
                            {
                                lcSql = lcSql + "" + tcExchangecode.Replace("m.", "") + ") ";
                            }
                            if (!string.IsNullOrEmpty(tcGroupfilter))
                            {
                                lcSql = lcSql + "" + tcGroupfilter.Replace("m.", "") + ") ";
                            }
                            // In this case lcSqlunionall still holds the value set before the
                            // switch. The firm filter computed above and the branch filter are
                            // applied again at this outer level.
                            lcSql = lcSql + "" + lcSqlunionall + lcJoinfilters + lcBranchcodefiter;
                            // tcSubstring is appended verbatim after the zone, region and branch
                            // client filters.
                            lcSql = lcSql + lcZoneclientfilter + lcRegionclientfilter + lcBranchclientfilter + tcSubstring;
                            // The financial year from loVelmera is embedded in every query shape.
                            lcSql = lcSql + "" + loVelmera.gnFinancialyear + "";
                            lcSql += "";

                            // This is the only difference between angle selections 1 and 2.
                            if (tnAngleselection == 1)
                            {
                                lcSql += "";
                            }

                            lcSql += "";
                            break;

                        }

                    // The start and end dates, branch filter and financial year are written first.
                    // Two firm-filtered fragments follow, and the second can be narrowed by group.
                    case 3:
                        {

                            lcSql += "";
                            lcSql = lcSql + "" + tdStartdate.ToString("") + "";
                            lcSql = lcSql + "" + tdEnddate.ToString("") + "" + lcBranchcodefiter + "";
                            lcSql = lcSql + "" + loVelmera.gnFinancialyear + "";

                            lcJoinfilters = tnIgnorefirmnumber == 0 ? "" + loVelmera.gcFirmnumber + "'" : "" + tcFirmfilter.Replace("m.", "") + ") ";
                            lcSql = lcSql + lcJoinfilters + "";
                            lcSql += "";

                            lcJoinfilters = tnIgnorefirmnumber == 0 ? "" + loVelmera.gcFirmnumber + "'" : "" + tcFirmfilter.Replace("m.", "") + ") ";
                            lcSql = lcSql + lcJoinfilters + "";
                            if (!string.IsNullOrEmpty(tcGroupfilter))
                            {
                                lcSql = lcSql + "" + tcGroupfilter.Replace("m.", "") + ") ";
                            }
                            lcSql += "";

                            if (tnEntirezone == 0 || tnEntireregion == 0)
                            {
                                lcSql += "";
                            }
                            if (tnEntirezone == 0)
                            {
                                lcSql += "";
                            }

                            // lcSqlunionall is built from the same date range and appended later
                            // together with the firm, branch and substring filters.
                            lcSqlunionall = "" + tdStartdate.ToString("") + "";
                            lcSqlunionall = lcSqlunionall + "" + tdEnddate.ToString("") + "";
                            lcJoinfilters = tnIgnorefirmnumber == 0 ? "" + loVelmera.gcFirmnumber + "'" : "" + tcFirmfilter.Replace("m.", "") + ") ";
                            if (!string.IsNullOrEmpty(tcExchangecode))
                            {
                                lcSql = lcSql + "" + tcExchangecode.Replace("m.", "") + ") ";
                            }
                            lcSql = lcSql + "" + lcSqlunionall + lcJoinfilters + lcBranchcodefiter + tcSubstring;
                            lcSql = lcSql + lcZoneclientfilter + lcRegionclientfilter + lcBranchclientfilter;
                            lcSql = lcSql + "" + loVelmera.gnFinancialyear + "";
                            lcSql += "";

                            // Any nonzero tnBalancegreaterthanzero adds the extra fragment; 0
                            // leaves it out. Only cases 3 and 4 check this flag.
                            if (tnBalancegreaterthanzero != 0)
                            {
                                lcSql += "";
                            }

                            lcSql += "";
                            break;

                        }
                    // Follows case 3 but applies the group filter at three points instead of one.
                    // The financial year is appended only once, near the start.
                    case 4:
                        {

                            lcSql += "";
                            lcSql = lcSql + "" + tdStartdate.ToString("") + "";
                            lcSql = lcSql + "" + tdEnddate.ToString("") + "" + lcBranchcodefiter + "";
                            lcSql = lcSql + "" + loVelmera.gnFinancialyear + "";

                            lcJoinfilters = tnIgnorefirmnumber == 0 ? "" + loVelmera.gcFirmnumber + "'" : "" + tcFirmfilter.Replace("m.", "") + ") ";
                            lcSql = lcSql + lcJoinfilters + "";
                            lcSql += "";

                            lcJoinfilters = tnIgnorefirmnumber == 0 ? "" + loVelmera.gcFirmnumber + "'" : "" + tcFirmfilter.Replace("m.", "") + ") ";
                            lcSql = lcSql + lcJoinfilters + "";
                            if (!string.IsNullOrEmpty(tcGroupfilter))
                            {
                                lcSql = lcSql + "" + tcGroupfilter.Replace("m.", "") + ") ";
                            }
                            lcSql += "";

                            // Reuses lcJoinfilters from the previous assignment, so both fragments
                            // carry the same firm restriction.
                            lcSql = lcSql + lcJoinfilters + "";
                            if (!string.IsNullOrEmpty(tcGroupfilter))
                            {
                                lcSql = lcSql + "" + tcGroupfilter.Replace("m.", "") + ") ";
                            }
                            lcSql += "";

                            if (!string.IsNullOrEmpty(tcGroupfilter))
                            {
                                lcSql = lcSql + "" + tcGroupfilter.Replace("m.", "") + ") ";
                            }
                            if (tnEntirezone == 0 || tnEntireregion == 0)
                            {
                                lcSql += "";
                            }
                            if (tnEntirezone == 0)
                            {
                                lcSql += "";
                            }

                            lcSqlunionall = "" + tdStartdate.ToString("") + "";
                            lcSqlunionall = lcSqlunionall + "" + tdEnddate.ToString("") + "";
                            lcJoinfilters = tnIgnorefirmnumber == 0 ? "" + loVelmera.gcFirmnumber + "'" : "" + tcFirmfilter.Replace("m.", "") + ") ";
                            if (!string.IsNullOrEmpty(tcExchangecode))
                            {
                                lcSql = lcSql + "" + tcExchangecode.Replace("m.", "") + ") ";
                            }
                            lcSql = lcSql + "" + lcSqlunionall + lcJoinfilters + lcBranchcodefiter;
                            lcSql = lcSql + lcZoneclientfilter + lcRegionclientfilter + lcBranchclientfilter + tcSubstring;
                            lcSql += "";

                            if (tnBalancegreaterthanzero != 0)
                            {
                                lcSql += "";
                            }

                            lcSql += "";
                            break;
                        }
                }

                // The adapter is stored on loVelmera and replaces any adapter an earlier call left
                // there. Because the connection is already open, Fill runs on it and leaves it
                // open.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loFinreport);

                // On success gcErrormessage ends with the number of rows returned rather than
                // being blank.
                loVelmera.gcErrormessage = "" + loFinreport.Rows.Count;


                // The shared connection is closed after a successful fill, so the next call needs
                // it reopened first.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return loFinreport;

            }

            catch (Exception loException)
            {
                int lnLinenumber;
                lnLinenumber = 0;
                if (Regex.IsMatch(loException.StackTrace, ".cs"))
                {
                    if (Microsoft.VisualBasic.Conversion.Val(Regex.Match(loException.StackTrace, ".cs").Index) > 0)
                    {
                        // Takes the number after ":line " in the stack trace; if the trace has no
                        // line information, lnLinenumber stays 0.
                        int.TryParse(Regex.Match(loException.StackTrace, @":line (\d+)").Groups[1].Value, out lnLinenumber);
                    }
                }


                // Combines the exception message, this method's name from reflection and the
                // extracted line number into the text stored for the caller.
                loVelmera.gcErrormessage = "Message" + "==>" + loException.Message + "#" +
                                    " Source==>" + MethodBase.GetCurrentMethod().Name + " at line number " + lnLinenumber + "";

                // The connection is closed on failure too, matching the success path.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // Logs the stack trace, composed message, firm number, user id joined to login IP
                // address, and the partial SQL in lcSql.
                loVelmera.WriteToErrorLog("Financial-Update Release2.2", loException.StackTrace,
                    loVelmera.gcErrormessage, loVelmera.gcFirmnumber,
                    loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSql);
               // Null here, like the early exits, means no table was produced; gcErrormessage
               // holds the details.
               return null;
            }

        }
    }
}
