/*
 * Builds and runs an Oracle query for client records encoded within a date range for the session's
 * firm, narrowed by branch or dealer criteria taken from the session object, and returns the rows
 * as a DataTable. The loVelmera object supplies the connection and the filter settings, and it
 * also receives the error or status message and the data adapter. The caller must open the
 * connection beforehand, because the method closes it after a successful fill and after an
 * exception. Failures come back as null, with the reason left in gcErrormessage.
 */
using Velmera;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns null in three cases: the connection is not open, the process is 32-bit on a
        /// 64-bit OS, or any exception occurs. Each null leaves its reason in gcErrormessage, and
        /// the caller must reopen the connection before calling again.
        /// </summary>
        public DataTable getClientDPIDCreation(DateTime tdStartdate, DateTime tdEnddate, ldclasslibrary loVelmera)
        {
            // Starts empty so the catch block can log it even when the failure happens before the
            // query text is built.
            string lcSqlstring = string.Empty;
            string lcBranchCriteria;
            int lnAttachmentCount; 
            DataTable loDatatable; 
            try
            {
                // Nothing is closed here because the connection is already not open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Database connection failed";
                    return(null);
                }

                // A 32-bit process on a 64-bit OS is refused, and the open connection is closed
                // before returning.
                if ((Environment.Is64BitOperatingSystem) && (!Environment.Is64BitProcess))
                {
                    loVelmera.gcErrormessage = "Kindly use 64 bit application loader."; 
                  
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;
                }

                // The criteria stay empty, so no branch filter applies, when the branch id does
                // not start with "C" or is exactly "C0000".
                lcBranchCriteria = string.Empty; 
                if ((loVelmera.gcBranchid.Substring(0,1) == "C") && (loVelmera.gcBranchid != "C0000"))
                {
                    // With gnSubho set, the filter becomes an OR list of comp_code values from
                    // gaSubbranchho; otherwise the single gcBranchcode is used.
                    if (loVelmera.gnSubho == 1)
                    {
                        lcBranchCriteria = "and (";
                        // Stops at the first blank entry or at the array end and closes the
                        // parenthesis either way. Example: ["A1","A2",""] gives "and (c.comp_code
                        // = 'A1' or c.comp_code = 'A2') ", because "A2" is followed by a blank, so
                        // ") " is added and the loop breaks.
                        for (lnAttachmentCount = 0; lnAttachmentCount <= loVelmera.gaSubbranchho.Length - 1; lnAttachmentCount++)
                        {
                            lcBranchCriteria = lcBranchCriteria + "c.comp_code = '" + escapeDpidSqlValue(loVelmera.gaSubbranchho[lnAttachmentCount]) + "'";
                            // Looks ahead one element: the next element decides between " or " and
                            // closing the group.
                            if ((lnAttachmentCount + 1) <= loVelmera.gaSubbranchho.Length - 1)
                            {
                                if (loVelmera.gaSubbranchho[lnAttachmentCount + 1].Trim() != string.Empty)
                                {
                                    lcBranchCriteria = lcBranchCriteria + " or "; 
                                }
                                else
                                {
                                    lcBranchCriteria = lcBranchCriteria + ") ";
                                    break; 
                                }
                            }
                            else
                            {
                                lcBranchCriteria = lcBranchCriteria + ") ";
                            }
                        }

                        // A second parenthesised group is appended when any one of the seven
                        // filter flags equals 1.
                        if ((loVelmera.gnFamilyfilter == 1) || (loVelmera.gnSubFamilyfilter == 1) || (loVelmera.gnDealerfilter == 1) || (loVelmera.gnTeamleaderfilter == 1) ||
                            (loVelmera.gnIntroducerfilter == 1) || (loVelmera.gnRelationshipfilter == 1) || (loVelmera.gnCurDealerfilter == 1))
                        {
                            lcBranchCriteria = lcBranchCriteria + "and (";
                            for (lnAttachmentCount = 0; lnAttachmentCount <= loVelmera.gaSubbranchcode.Length - 1; lnAttachmentCount++)
                            {
                                // Only the first set flag picks the column, in this order: family,
                                // sub-family, dealer, current dealer, team leader, introducer. The
                                // final else is reached only when the relationship flag alone is
                                // set.
                                if (loVelmera.gnFamilyfilter == 1)
                                {
                                    lcBranchCriteria = lcBranchCriteria + "t2.comp_code = '" + escapeDpidSqlValue(loVelmera.gaSubbranchcode[lnAttachmentCount]) + "'";
                                }
                                else if (loVelmera.gnSubFamilyfilter == 1)
                                {
                                    lcBranchCriteria = lcBranchCriteria + "c.comp_code = '" + escapeDpidSqlValue(loVelmera.gaSubbranchcode[lnAttachmentCount]) + "'";
                                }
                                else if (loVelmera.gnDealerfilter == 1)
                                {
                                    lcBranchCriteria = lcBranchCriteria + "c.dealer_code = '" + escapeDpidSqlValue(loVelmera.gaSubbranchcode[lnAttachmentCount]) + "'";
                                }
                                else if (loVelmera.gnCurDealerfilter == 1)
                                {
                                    lcBranchCriteria = lcBranchCriteria + "c.cdealer_code = '" + escapeDpidSqlValue(loVelmera.gaSubbranchcode[lnAttachmentCount]) + "'";
                                }
                                else if (loVelmera.gnTeamleaderfilter == 1)
                                {
                                    lcBranchCriteria = lcBranchCriteria + "c.at_compcode = '" + escapeDpidSqlValue(loVelmera.gaSubbranchcode[lnAttachmentCount]) + "'";
                                }
                                else if (loVelmera.gnIntroducerfilter == 1)
                                {
                                    lcBranchCriteria = lcBranchCriteria + "c.intro_compcode = '" + escapeDpidSqlValue(loVelmera.gaSubbranchcode[lnAttachmentCount]) + "'";
                                }
                                else
                                {
                                    lcBranchCriteria = lcBranchCriteria + "rc.ref_compcode = '" + escapeDpidSqlValue(loVelmera.gaSubbranchcode[lnAttachmentCount]) + "'";
                                }

                                // Uses the same blank-terminated look-ahead as the sub-branch loop
                                // above: " or " before a non-blank entry, and ") " at a blank or
                                // at the array end.
                                if ((lnAttachmentCount + 1) <= loVelmera.gaSubbranchcode.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchcode[lnAttachmentCount + 1].Trim() != string.Empty)
                                    {
                                        lcBranchCriteria = lcBranchCriteria + " or "; 
                                    }
                                    else
                                    {
                                        lcBranchCriteria = lcBranchCriteria + ") ";
                                        break; 
                                    }
                                }
                                else
                                {
                                    lcBranchCriteria = lcBranchCriteria + ") ";
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-sub-HO branch filters on its own branch code only.
                        lcBranchCriteria = "and c.comp_code = '" + escapeDpidSqlValue(Convert.ToString(loVelmera.gcBranchcode)) + "'";
                    }
                } 
                loDatatable = new DataTable();
                lcSqlstring = string.Empty;
                // The outer query reads from the inner result x and adds the company join and the
                // ordering.
                lcSqlstring = lcSqlstring + "select x.comp_code, comp_name, x.dealer_code, dealer_name, ";
                lcSqlstring = lcSqlstring + "clntid, firmname, clntrelnum, clntrelname, lname, fname, mname, date_assigned, date_encoded, ";
                lcSqlstring = lcSqlstring + "clnt_status, iprd_crdt, iprd_cost, iprd_code, elapsed_date, lupd_date, ";
                lcSqlstring = lcSqlstring + "at_compcode, at_compname, at_dealercode, at_dealername, intro_compcode, intro_compname, intro_dealercode, intro_dealername, ";
                lcSqlstring = lcSqlstring + "ref_compcode, ref_compname, ref_dealercode, ref_dealername, ";
                lcSqlstring = lcSqlstring + "cdealer_code, cdealer_name, isized, iplanyr, trans_ctr, lapsed_ind, ";
                lcSqlstring = lcSqlstring + "isamsal_ind, cclient_ind, compltdate_ind, npar_date, lapse_date, ";
                lcSqlstring = lcSqlstring + "effective_date, nextbill_date, anni_date, dpid_process, indigency_type, ";
                lcSqlstring = lcSqlstring + "capacity, inactive_date, cancel_reason, nrflcancel_ind,uw_decline_ind,renew_ind, ";
                lcSqlstring = lcSqlstring + "branch, branch2 ";
                lcSqlstring = lcSqlstring + "from ( ";
                lcSqlstring = lcSqlstring + "select comp_code, comp_name, dealer_code, dealer_name, ";
                lcSqlstring = lcSqlstring + "                clntid, firmname, clntrelnum, clntrelname, lname, fname, mname, date_assigned, date_encoded, ";
                lcSqlstring = lcSqlstring + "                clnt_status, iprd_crdt, iprd_cost, iprd_code, elapsed_date, lupd_date, ";
                lcSqlstring = lcSqlstring + "                b.dealer_code at_dealercode, b.dealer_name at_dealername, ";
                lcSqlstring = lcSqlstring + "                c.intro_compcode, c.intro_dealercode intro_dealercode, b2.dealer_name intro_dealername, ";
                lcSqlstring = lcSqlstring + "                rc.ref_compcode, rc.ref_dealercode ref_dealercode, b3.dealer_name ref_dealername, ";
                lcSqlstring = lcSqlstring + "                c.cdealer_code, b4.dealer_name cdealer_name, isized, iplanyr, trans_ctr, lapsed_ind, ";
                lcSqlstring = lcSqlstring + "                isamsal_ind, cclient_ind, compltdate_ind, npar_date, lapse_date, ";
                lcSqlstring = lcSqlstring + "                effective_date, nextbill_date, anni_date, dpid_process, indigency_type, ";
                lcSqlstring = lcSqlstring + "                capacity, inactive_date, cancel_reason, nrflcancel_ind,uw_decline_ind,renew_ind, ";
                lcSqlstring = lcSqlstring + "                c.branch, c.branch2 ";
                lcSqlstring = lcSqlstring + "from ladpi.cclient c ";
                // These joins are left joins, so clients with no matching dealer are still
                // returned, with null dealer names.
                lcSqlstring = lcSqlstring + "left join ladpi.dealer b on c.at_dealercode = b.dealer_code ";
                lcSqlstring = lcSqlstring + "left join ladpi.ident_cd t1 on c.clnttype = t1.ident_cd and t1.ident_type = 'CLIENTTYPE' ";
                lcSqlstring = lcSqlstring + "left join ladpi.dealer b2 on c.intro_dealercode = b2.dealer_code ";
                lcSqlstring = lcSqlstring + "left join ladpi.dealer b3 on c.ref_dealercode = b3.dealer_code ";
                lcSqlstring = lcSqlstring + "left join ladpi.dealer b4 on c.cdealer_code = b4.dealer_code ";
                // A client with several relateclient rows appears once per matching row.
                lcSqlstring = lcSqlstring + "left join ladpi.relateclient rc on c.clntid = rc.trgtclntid ";
                lcSqlstring = lcSqlstring + "where 1=1 ";
                // Keeps active clients unless they are cclient_ind '3' in plan year 1. Those
                // plan-year-1, indicator-'3' clients are kept only while dpid_process is null.
                // Example: status 'A', indicator '3', year 1 fails the first branch and passes
                // only if dpid_process is null.
                lcSqlstring = lcSqlstring + "and ((c.clnt_status='A' and (c.cclient_ind != '3' or c.iplanyr>1)) or (c.iplanyr=1 and c.cclient_ind = '3' and c.dpid_process is null)) ";
                lcSqlstring = lcSqlstring + "and p_type='P' and ctype='I' ";
                // Single quotes in the firm number are doubled before the value is placed inside
                // the literal.
                lcSqlstring = lcSqlstring + "and firmcode = '" + escapeDpidSqlValue(Convert.ToString(loVelmera.gcFirmnumber)) + "'";
                // The format string matches the Oracle 'DD/MM/YYYY' mask. trunc drops the time of
                // day, so both end days are inclusive: a range of 1 to 31 March includes a record
                // encoded at 23:59 on 31 March.
                lcSqlstring = lcSqlstring + " and trunc(date_encoded) between trunc(to_date('" + tdStartdate.ToString("dd/MM/yyyy") + "', 'DD/MM/YYYY')) ";
                lcSqlstring = lcSqlstring + "and trunc(to_date('" + tdEnddate.ToString("dd/MM/yyyy") + "', 'DD/MM/YYYY')) ";
                // The criteria already begin with "and", so they follow the where clause directly.
                lcSqlstring = lcSqlstring + " " + lcBranchCriteria;
                lcSqlstring = lcSqlstring + ") x ";
                // This is an inner join, so rows whose comp_code has no company record are
                // dropped.
                lcSqlstring = lcSqlstring + "join ladpi.company pc on pc.comp_code = x.comp_code ";
                lcSqlstring = lcSqlstring + "order by comp_code, date_assigned ";
                // The adapter is stored on loVelmera rather than kept local, so it stays
                // reachable after this call.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn); 
                loVelmera.moDataadapter.Fill(loDatatable);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();
                // On success gcErrormessage carries the row count, for example "Data count: 42",
                // rather than an error.
                loVelmera.gcErrormessage = "Data count: " + loDatatable.Rows.Count;
                return loDatatable;
            }
            catch (Exception loException)
            {
                // Stays 0 unless the stack trace ends with ":line N", which requires line
                // information in the trace.
                int lnCodeline = 0;
                if (Regex.IsMatch(loException.StackTrace, @":line (\d+)$"))
                {
                    var match = Regex.Match(loException.StackTrace, @":line (\d+)$");
                    if (match.Index > 0)
                    {
                        // The unanchored match takes the first ":line N" in the trace, which is
                        // the frame where the exception was thrown.
                        int.TryParse(Regex.Match(loException.StackTrace, @":line (\d+)").Groups[1].Value, out lnCodeline);
                    }
                }
                // Builds a message of the form "Error!", then the exception message, then this
                // method's name and the code line, with each part on its own line.
                loVelmera.gcErrormessage = "Error!" + System.Environment.NewLine + loException.Message + System.Environment.NewLine + "Method Name: " + MethodBase.GetCurrentMethod().Name + ", Code Line " + lnCodeline;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();
                // Logs the SQL text built so far, which is empty if the failure came before query
                // building started.
                loVelmera.WriteToErrorLog("999-Firmcode RETRIEVE DPID CREATION REPORT", loException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlstring);
                return null;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so "O'Neil"
        /// becomes "O''Neil". A null input is returned as null, and string concatenation then
        /// renders it as empty.
        /// </summary>
        private static string escapeDpidSqlValue(string tcValue)
        {
            if (tcValue == null)
                return null;
            return tcValue.Replace("'", "''");
        }
    }
}
