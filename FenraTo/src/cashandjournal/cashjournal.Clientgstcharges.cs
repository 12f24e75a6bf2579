/*
 * Builds and runs one Oracle query that returns a client's GST rate details as a DataTable named
 * "gst_rate". Clientgstcharges first checks the shared connection and the process bitness. For
 * branch ids starting with "5" other than "5000", it then assembles extra SQL text from the
 * sub-branch arrays, binding each value through Bindvalue into a parameter list. Next it composes
 * a SELECT whose CASE picks a rate from stax_mast and STATETAX joins by comparing service and
 * client state codes, appends the extra text, attaches every parameter by name and fills the
 * table. Status text goes to gcErrormessage, the adapter is kept in moDataadapter, and the
 * connection is closed on the success and exception paths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Velmera;
using Oracle.ManagedDataAccess.Client;
#pragma warning disable 1591
namespace cashandjournal
{
/// <summary>
/// Back-office query helpers. Every public method reports its status through
/// loVelmera.gcErrormessage and leaves the shared connection closed when it returns.
/// </summary>
public partial class cashjournal
    {
        /// <summary>
        /// Returns a new table copied from the filled one, or null in three cases: the connection
        /// is not open, a 32-bit process is running on a 64-bit OS, or any exception is thrown. A
        /// null or empty tcServicestate makes the query take the service state from the
        /// SERVICESTATE join. Any other value is bound and used in its place. tcClientcode is bound
        /// as :clientcode and must match clientmaster.clientcode exactly.
        /// </summary>
        public DataTable Clientgstcharges(ldclasslibrary loVelmera, string tcClientcode, string tcServicestate)
        {
            string lcSqlcommand;
            // Set before the try so the catch can always pass it to WriteToErrorLog. If the
            // failure happens before the query is built, the logged text is an empty string.
            lcSqlcommand = string.Empty;
            DataTable loDatatable;
            // Parameters are collected while the SQL text is built, because placeholder names such
            // as :sbh0 are created in the same loops. They are attached to the command only after
            // the text is complete.
            List<OracleParameter> loParameters = new List<OracleParameter>();
            try {
                        loDatatable = new DataTable();
                        // Precondition: the caller must already have opened gcConn, because this
                        // method never opens it. In this case the connection is left as it is and
                        // null is returned with the message.
                        if (loVelmera.gcConn.State != ConnectionState.Open) {
                            loVelmera.gcErrormessage = "Database Connection missing please close application and restart";
                            return null;
                        }
                        // A 32-bit process on a 64-bit OS is refused: the connection is closed
                        // first and then null is returned.
                        if (Environment.Is64BitOperatingSystem == true) {
                            if (Environment.Is64BitProcess == false) {
                                loVelmera.gcErrormessage = "Application is in freezed state in 32 bit Os please close application and start it again";
                                if (loVelmera.gcConn.State == ConnectionState.Open)
                                loVelmera.gcConn.Close();
                                return null;
                            }
                        }
                        string lcWhere_clause;
                        string lcWhere_clause2;
                        lcWhere_clause = "";
                        lcWhere_clause2 = "";
                        int ln_i;
                        // The restriction text is built only when the branch id starts with "5"
                        // and is not "5000". For every other branch both clauses stay empty and
                        // nothing is appended to the WHERE. A null gcBranchid throws here, and so
                        // does an empty one because Substring(0, 1) needs at least one character;
                        // the catch then returns null.
                        if (loVelmera.gcBranchid.Substring(0, 1) == "5") {
                            if (loVelmera.gcBranchid != "5000") {
                                // gnSubho == 1 takes the sub-branch list path. Any other value
                                // binds just the single branch code further down.
                                if (loVelmera.gnSubho == 1) {
                                    ln_i = 0;
                                    // The list form is used when there are at most 75 entries or
                                    // when gnIndividuallogin is 1. A longer list without
                                    // individual login takes the else branch, which builds query
                                    // text on access instead.
                                    if (loVelmera.gaSubbranchho.Length <= 75 || loVelmera.gnIndividuallogin == 1) {
                                        // The fragment starts with fixed quoted literals and a
                                        // trailing comma, so that the bound placeholders can
                                        // follow directly after them.
                                        lcWhere_clause = "' " + "BRANCH" + "','" + "HEAD OFFICE" + "','" + "LOGIN1" + "','" + "LOGIN2" + "','" + "LOGIN3" + "','LOGIN4',";
                                        ln_i = 0;
                                        // Each element is bound as sbh{i} and its placeholder
                                        // appended. A comma is added only when the next element is
                                        // non-blank. A blank next element adds a space and stops
                                        // the loop, so the elements after it are never bound.
                                        // Example: {"A","B"," "} binds sbh0 and sbh1 and yields
                                        // "...,'LOGIN4',:sbh0,:sbh1 ". The last element gets no
                                        // separator. A null element reached by Trim throws into
                                        // the catch.
                                        for (ln_i = 0; ln_i <= loVelmera.gaSubbranchho.Length - 1; ln_i++) {
                                            loParameters.Add(Bindvalue("sbh" + ln_i, loVelmera.gaSubbranchho[ln_i]));
                                            lcWhere_clause = lcWhere_clause + ":sbh" + ln_i;
                                            if (ln_i + 1 <= loVelmera.gaSubbranchho.Length - 1) {
                                                if (loVelmera.gaSubbranchho[ln_i + 1].Trim() != string.Empty) {
                                                    lcWhere_clause += ",";
                                                } else {
                                                    lcWhere_clause += " ";
                                                    break;
                                                }
                                            }
                                        }
                                        // The second list is built only when at least one of the
                                        // eight filter flags is 1. Otherwise lcWhere_clause2 stays
                                        // empty.
                                        if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1) {
                                            ln_i = 0;
                                            lcWhere_clause2 += "' " + "BRANCH" + "','" + "HEAD OFFICE" + "','" + "LOGIN1" + "','" + "LOGIN2" + "','" + "LOGIN3" + "','LOGIN4',";
                                            // Each sub-branch code is bound as sbc{i}. The flags
                                            // are tested in the order shown, and every branch
                                            // appends the placeholder once, except the
                                            // cross-dealer branch. That branch is reached only
                                            // when the family, sub-family, dealer and
                                            // current-dealer flags are all not 1.
                                            for (ln_i = 0; ln_i <= loVelmera.gaSubbranchcode.Length - 1; ln_i++) {
                                                loParameters.Add(Bindvalue("sbc" + ln_i, loVelmera.gaSubbranchcode[ln_i]));
                                                if (loVelmera.gnFamilyfilter == 1) {
                                                    lcWhere_clause2 = lcWhere_clause2 + ":sbc" + ln_i;
                                                } else if (loVelmera.gnSubFamilyfilter == 1) {
                                                    lcWhere_clause2 = lcWhere_clause2 + ":sbc" + ln_i;
                                                } else if (loVelmera.gnDealerfilter == 1) {
                                                    lcWhere_clause2 = lcWhere_clause2 + ":sbc" + ln_i;
                                                } else if (loVelmera.gnCurDealerfilter == 1) {
                                                    lcWhere_clause2 = lcWhere_clause2 + ":sbc" + ln_i;
                                                } else if (loVelmera.gnCrossdealerfilter == 1) {
                                                    // The same placeholder is written twice, separated
                                                    // by a comma. With BindByName both occurrences take
                                                    // the single value bound as sbc{i}.
                                                    lcWhere_clause2 = lcWhere_clause2 + ":sbc" + ln_i + "," + ":sbc" + ln_i;
                                                } else if (loVelmera.gnTeamleaderfilter == 1) {
                                                    lcWhere_clause2 = lcWhere_clause2 + ":sbc" + ln_i;
                                                } else if (loVelmera.gnIntroducerfilter == 1) {
                                                    lcWhere_clause2 = lcWhere_clause2 + ":sbc" + ln_i;
                                                } else {
                                                    lcWhere_clause2 = lcWhere_clause2 + ":sbc" + ln_i;
                                                }
                                                // Uses the same separator and stop rule as the
                                                // sub-branch loop above: a comma before a non-blank
                                                // next code, or a space and a break before a blank
                                                // one.
                                                if (ln_i + 1 <= loVelmera.gaSubbranchcode.Length - 1) {
                                                    if (loVelmera.gaSubbranchcode[ln_i + 1].Trim() != string.Empty) {
                                                        lcWhere_clause2 += ",";
                                                    } else {
                                                        lcWhere_clause2 += " ";
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    } else {
                                        // For the large-list case the fragment is query text on
                                        // access instead, filtered by firm number and user id.
                                        // :firmnumber is not bound here; it takes the value bound
                                        // further down, since parameters are matched by name.
                                        lcWhere_clause = "SELECT branchcode, accd_servicelevel FROM access";
                                        loParameters.Add(Bindvalue("userid", loVelmera.gcUserid));
                                        lcWhere_clause = lcWhere_clause + " WHERE firmnumber = " + ":firmnumber" + " AND e_mail = " + ":userid" + " ";
                                        lcWhere_clause += " AND ((access.family > '7' AND access.codetype LIKE 'REMIAT%%F')";
                                    }
                                } else {
                                    // Outside the sub-branch path only the user's own branch code
                                    // is bound, placed after the same fixed literals.
                                    loParameters.Add(Bindvalue("branchcode", loVelmera.gcBranchcode));
                                    lcWhere_clause = "' " + "BRANCH" + "','" + "HEAD OFFICE" + "','" + "LOGIN1" + "','" + "LOGIN2" + "','" + "LOGIN3" + "','LOGIN4'," + ":branchcode";
                                }
                            }
                        }

                        lcSqlcommand = string.Empty;
                        // The first selected column is the client group name, aliased
                        // clientgupname.
                        lcSqlcommand += "SELECT clientgroup.clientgroupname clientgupname,";
                        // The two variants differ only in where the service state comes from. With
                        // no tcServicestate, the comparisons use SERVICESTATE.gst_statecode and
                        // the stax_tariff column returns stax_mast.stax_tariff. Otherwise the
                        // comparisons use the bound :servicestate, and the stax_tariff column
                        // returns that passed value, while the CASE still multiplies
                        // stax_mast.stax_tariff.
                        if (string.IsNullOrEmpty(tcServicestate)) {
                            lcSqlcommand += " CLIENTMASTER.gst_statecode, ";
                            lcSqlcommand += " stax_mast.stax_tariff, ";
                            lcSqlcommand += "clientmaster.taxstate, ";
                            lcSqlcommand += "clientmaster.residentstatus, ";
                            lcSqlcommand += "clientmaster.notax, ";
                            lcSqlcommand += "clientmaster.clientcode, ";
                            lcSqlcommand += "stax_mast.cgststate_applicable, ";
                            // NVL gives defaults when no CGST row joins: checkeffdate becomes 'X'
                            // and cgstrate becomes 0.
                            lcSqlcommand += "NVL(CGSTSTATE.checkeffdate,'X') checkeffdate , ";
                            lcSqlcommand += "NVL(CGSTSTATE.state_tariff,0) cgstrate, ";
                            lcSqlcommand += "stax_mast.ugststate_applicable, ";
                            lcSqlcommand += "stax_mast.interstate_applicable, ";
                            // Oracle evaluates the WHEN branches top to bottom and the first match
                            // wins. Same-state rows use the ugststax_per or CGST state_tariff
                            // percentage. Rows where the service state differs from the client's
                            // use IGSTSTATE.igst_per or stax_mast.igst_per. Every other row gets
                            // 0. Each branch also requires matching effective dates, with a
                            // missing date treated as 'X'.
                            lcSqlcommand += "CASE ";
                            lcSqlcommand += "WHEN trim(SERVICESTATE.gst_statecode) = trim(clientmaster.gst_statecode) ";
                            lcSqlcommand += "AND stax_mast.ugststate_applicable = 'Y' ";
                            lcSqlcommand += "AND stax_mast.cgststate_applicable = 'Y' ";
                            // Every WHEN tests sy_param.param_cname for not null. Because of the
                            // sy_param join, that column is null when the firm has no 'BSE SLB' or
                            // 'NSE SLB' row, and then gst_rate evaluates to 0.
                            lcSqlcommand += "AND (sy_param.param_cname in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            lcSqlcommand += "AND NVL(UGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "AND NVL(SERVICESTATE.checkeffdate,'X') = NVL(CGSTSTATE.checkeffdate,'X') ";
                            // Example: stax_tariff 100 and ugststax_per 9 give 100 * (9/100) = 9.
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (stax_mast.ugststax_per/100)) ";
                            lcSqlcommand += "WHEN trim(SERVICESTATE.gst_statecode) = trim(clientmaster.gst_statecode) ";
                            lcSqlcommand += "AND stax_mast.cgststate_applicable = 'Y' ";
                            lcSqlcommand += "AND (sy_param.param_cname not in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            lcSqlcommand += "AND NVL(CGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            // Example: stax_tariff 100 and a CGST state_tariff of 9 give 9. With
                            // no CGST row, NVL makes the rate 0, so the result is 0.
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (NVL(CGSTSTATE.state_tariff,0)/100)) ";
                            lcSqlcommand += "WHEN trim(SERVICESTATE.gst_statecode) = trim(clientmaster.gst_statecode) ";
                            lcSqlcommand += "AND stax_mast.ugststate_applicable = 'Y' ";
                            lcSqlcommand += "AND (sy_param.param_cname in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            lcSqlcommand += "AND  NVL(UGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (stax_mast.ugststax_per/100)) ";
                            // When the client has no gst_statecode, the comparison falls back to
                            // the access row whose branchcode equals the client code. If that
                            // DISTINCT subquery returns more than one state code, Oracle raises a
                            // single-row subquery error and the catch returns null.
                            lcSqlcommand += "WHEN (SERVICESTATE.gst_statecode) != ";
                            lcSqlcommand += "NVL(clientmaster.gst_statecode, ";
                            lcSqlcommand += "(SELECT DISTINCT access.gst_statecode ";
                            lcSqlcommand += "FROM access ";
                            lcSqlcommand += "WHERE access.firmnumber = clientmaster.firmnumber ";
                            lcSqlcommand += "AND access.branchcode = clientmaster.clientcode))  ";
                            lcSqlcommand += "AND stax_mast.interstate_applicable = 'Y' ";
                            lcSqlcommand += "AND (sy_param.param_cname not in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            lcSqlcommand += "AND NVL(IGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            // Example: stax_tariff 100 and igst_per 18 give 18. When no IGST row
                            // joins, NVL turns the percentage into 0.
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (NVL(IGSTSTATE.igst_per,0)/100)) ";
                            lcSqlcommand += "WHEN (SERVICESTATE.gst_statecode) != ";
                            lcSqlcommand += "NVL(clientmaster.gst_statecode, ";
                            lcSqlcommand += "(SELECT DISTINCT access.gst_statecode ";
                            lcSqlcommand += "FROM access ";
                            lcSqlcommand += "WHERE access.firmnumber = clientmaster.firmnumber ";
                            lcSqlcommand += "AND access.branchcode = clientmaster.clientcode)) ";
                            lcSqlcommand += "AND  NVL(IGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "AND stax_mast.ugststate_applicable = 'Y' ";
                            lcSqlcommand += "AND (sy_param.param_cname in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            // This branch takes its percentage from stax_mast.igst_per, not from
                            // the IGSTSTATE row.
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (stax_mast.igst_per/100)) ";
                            lcSqlcommand += "WHEN (SERVICESTATE.gst_statecode) != ";
                            lcSqlcommand += "NVL(clientmaster.gst_statecode, ";
                            lcSqlcommand += "(SELECT DISTINCT access.gst_statecode ";
                            lcSqlcommand += "FROM access ";
                            lcSqlcommand += "WHERE access.firmnumber = clientmaster.firmnumber ";
                            lcSqlcommand += "AND access.branchcode = clientmaster.clientcode)) ";
                            lcSqlcommand += "AND NVL(IGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "AND  NVL(IGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "AND (sy_param.param_cname not in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (NVL(IGSTSTATE.igst_per,0)/100)) ";
                            lcSqlcommand += "ELSE 0 ";
                            lcSqlcommand += "END AS gst_rate ";
                        } else {
                            // :servicestate is bound once but appears several times in the text.
                            // Binding by name gives every occurrence the same value.
                            loParameters.Add(Bindvalue("servicestate", tcServicestate));
                            lcSqlcommand += " CLIENTMASTER.gst_statecode, ";
                            // In this variant the stax_tariff column carries the passed service
                            // state text, not the tariff amount.
                            lcSqlcommand += " :servicestate as stax_tariff, ";
                            lcSqlcommand += "clientmaster.taxstate, ";
                            lcSqlcommand += "clientmaster.residentstatus, ";
                            lcSqlcommand += "clientmaster.notax, ";
                            lcSqlcommand += "clientmaster.clientcode, ";
                            lcSqlcommand += "stax_mast.cgststate_applicable, ";
                            lcSqlcommand += "NVL(CGSTSTATE.checkeffdate,'X') checkeffdate , ";
                            lcSqlcommand += "NVL(CGSTSTATE.state_tariff,0) cgstrate, ";
                            lcSqlcommand += "stax_mast.ugststate_applicable, ";
                            lcSqlcommand += "stax_mast.interstate_applicable, ";
                            lcSqlcommand += "CASE ";
                            // The bound value is compared untrimmed against the trimmed client
                            // state code, so surrounding spaces in tcServicestate prevent a match.
                            lcSqlcommand += "WHEN :servicestate = trim(clientmaster.gst_statecode) ";
                            lcSqlcommand += "AND stax_mast.ugststate_applicable = 'Y' ";
                            lcSqlcommand += "AND stax_mast.cgststate_applicable = 'Y' ";
                            lcSqlcommand += "AND (sy_param.param_cname in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            lcSqlcommand += "AND NVL(UGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "AND NVL(SERVICESTATE.checkeffdate,'X') = NVL(CGSTSTATE.checkeffdate,'X') ";
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (stax_mast.ugststax_per/100)) ";
                            lcSqlcommand += "WHEN :servicestate = trim(clientmaster.gst_statecode) ";
                            lcSqlcommand += "AND stax_mast.cgststate_applicable = 'Y' ";
                            lcSqlcommand += "AND (sy_param.param_cname not in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            lcSqlcommand += "AND NVL(CGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (NVL(CGSTSTATE.state_tariff,0)/100)) ";
                            lcSqlcommand += "WHEN :servicestate = trim(clientmaster.gst_statecode) ";
                            lcSqlcommand += "AND stax_mast.ugststate_applicable = 'Y' ";
                            lcSqlcommand += "AND (sy_param.param_cname in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            lcSqlcommand += "AND  NVL(UGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (stax_mast.ugststax_per/100)) ";
                            lcSqlcommand += "WHEN :servicestate != ";
                            lcSqlcommand += "NVL(clientmaster.gst_statecode, ";
                            lcSqlcommand += "(SELECT DISTINCT access.gst_statecode ";
                            lcSqlcommand += "FROM access ";
                            lcSqlcommand += "WHERE access.firmnumber = clientmaster.firmnumber ";
                            lcSqlcommand += "AND access.branchcode = clientmaster.clientcode))  ";
                            lcSqlcommand += "AND stax_mast.interstate_applicable = 'Y' ";
                            lcSqlcommand += "AND (sy_param.param_cname not in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            lcSqlcommand += "AND NVL(IGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (NVL(IGSTSTATE.igst_per,0)/100)) ";
                            lcSqlcommand += "WHEN :servicestate != ";
                            lcSqlcommand += "NVL(clientmaster.gst_statecode, ";
                            lcSqlcommand += "(SELECT DISTINCT access.gst_statecode ";
                            lcSqlcommand += "FROM access ";
                            lcSqlcommand += "WHERE access.firmnumber = clientmaster.firmnumber ";
                            lcSqlcommand += "AND access.branchcode = clientmaster.clientcode)) ";
                            lcSqlcommand += "AND  NVL(IGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "AND stax_mast.ugststate_applicable = 'Y' ";
                            lcSqlcommand += "AND (sy_param.param_cname in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (stax_mast.igst_per/100)) ";
                            lcSqlcommand += "WHEN :servicestate != ";
                            lcSqlcommand += "NVL(clientmaster.gst_statecode, ";
                            lcSqlcommand += "(SELECT DISTINCT access.gst_statecode ";
                            lcSqlcommand += "FROM access ";
                            lcSqlcommand += "WHERE access.firmnumber = clientmaster.firmnumber ";
                            lcSqlcommand += "AND access.branchcode = clientmaster.clientcode)) ";
                            lcSqlcommand += "AND NVL(IGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "AND  NVL(IGSTSTATE.checkeffdate,'X') = NVL(SERVICESTATE.checkeffdate,'X') ";
                            lcSqlcommand += "AND (sy_param.param_cname not in ('BSE SLB','NSE SLB') and sy_param.param_cname is not null) ";
                            lcSqlcommand += "THEN (stax_mast.stax_tariff * (NVL(IGSTSTATE.igst_per,0)/100)) ";
                            lcSqlcommand += "ELSE 0 ";
                            lcSqlcommand += "END AS gst_rate ";
                        }
                        // All joins are outer joins, so a client row still returns with nulls when
                        // a related table has no match. The CASE defaults above turn those nulls
                        // into 'X' or 0.
                        lcSqlcommand = lcSqlcommand + " FROM clientmaster  ";
                        // stax_mast matches on firm and account code, for either the client's
                        // state or a null state. A client that has both kinds of stax_mast rows
                        // therefore yields one row for each.
                        lcSqlcommand = lcSqlcommand + " LEFT OUTER JOIN stax_mast  ";
                        lcSqlcommand = lcSqlcommand + " ON clientmaster.firmnumber = stax_mast.firmnumber ";
                        lcSqlcommand = lcSqlcommand + " AND stax_mast.recordcode = clientmaster.accountcode ";
                        lcSqlcommand = lcSqlcommand + " AND ((stax_mast.state_code = clientmaster.gst_statecode) OR (stax_mast.state_code is null))";
                        // SERVICESTATE is joined on firm number only, so each SERVICESTATE row of
                        // the firm multiplies the result rows.
                        lcSqlcommand = lcSqlcommand + " LEFT OUTER JOIN SERVICESTATE  ";
                        lcSqlcommand = lcSqlcommand + " ON clientmaster.firmnumber = SERVICESTATE.firmnumber ";
                        // The CGST rate row is picked by recordcode 'CGST' with no effective-date
                        // condition.
                        lcSqlcommand = lcSqlcommand + " LEFT OUTER JOIN STATETAX CGSTSTATE  ";
                        lcSqlcommand = lcSqlcommand + " ON SERVICESTATE.firmnumber = CGSTSTATE.firmnumber  ";
                        lcSqlcommand = lcSqlcommand + " AND CGSTSTATE.recordcode = 'CGST' ";
                        // UGST and IGST rows are keyed by state code and limited to effective
                        // dates no later than the service state's checkeffdate. Several qualifying
                        // dates produce several rows.
                        lcSqlcommand = lcSqlcommand + " LEFT OUTER JOIN STATETAX UGSTSTATE  ";
                        lcSqlcommand = lcSqlcommand + " ON SERVICESTATE.firmnumber = UGSTSTATE.firmnumber  ";
                        lcSqlcommand = lcSqlcommand + " AND trim(UGSTSTATE.RECORDCODE) = trim(SERVICESTATE.gst_statecode) ";
                        lcSqlcommand = lcSqlcommand + " AND UGSTSTATE.checkeffdate  <= SERVICESTATE.checkeffdate ";
                        lcSqlcommand = lcSqlcommand + " LEFT OUTER JOIN STATETAX IGSTSTATE  ";
                        lcSqlcommand = lcSqlcommand + " ON clientmaster.gst_statecode = trim(IGSTSTATE.RECORDCODE)  ";
                        lcSqlcommand = lcSqlcommand + " AND IGSTSTATE.firmnumber  = clientmaster.firmnumber";
                        lcSqlcommand = lcSqlcommand + " AND IGSTSTATE.checkeffdate  <= SERVICESTATE.checkeffdate";
                        lcSqlcommand = lcSqlcommand + " LEFT OUTER JOIN clientgroup  ";
                        lcSqlcommand = lcSqlcommand + " ON clientmaster.clientgroup = clientgroup.clientgroupcode";
                        lcSqlcommand = lcSqlcommand + " AND clientmaster.firmnumber = clientgroup.firmnumber";
                        // The sy_param join keeps only the two SLB parameter names, so param_cname
                        // is either one of them or null.
                        lcSqlcommand = lcSqlcommand + " LEFT OUTER JOIN sy_param  ";
                        lcSqlcommand = lcSqlcommand + " ON clientmaster.firmnumber = sy_param.firmnumber ";
                        lcSqlcommand = lcSqlcommand + " AND sy_param.param_cname in ('BSE SLB','NSE SLB') ";
                        // Firm and client are bound after the text, and the order in which
                        // parameters are added does not matter because they are bound by name. The
                        // same :firmnumber also serves the access query text from the large-list
                        // branch.
                        loParameters.Add(Bindvalue("firmnumber", loVelmera.gcFirmnumber));
                        loParameters.Add(Bindvalue("clientcode", tcClientcode));
                        lcSqlcommand = lcSqlcommand + " where clientmaster.firmnumber = " + ":firmnumber" + " ";
                        lcSqlcommand = lcSqlcommand + " AND clientmaster.clientcode = " + ":clientcode" + " ";

                        // The restriction fragments are appended directly after the client code
                        // condition, and no connector is added here. Both are empty when the
                        // branch conditions above were not met.
                        lcSqlcommand = lcSqlcommand + "" + lcWhere_clause + "" + lcWhere_clause2;
                        lcSqlcommand += " ORDER BY clientmaster.clientcode, ";
                        lcSqlcommand += "clientmaster.gst_statecode";

                        // The adapter is stored in the shared moDataadapter and replaces whatever
                        // adapter was kept there before.
                        loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcommand, loVelmera.gcConn);
                        // Name binding is needed because placeholders repeat and are added to the
                        // list in a different order from where they appear in the text. For
                        // example, :sbh0 is added before :firmnumber but appears after it.
                        loVelmera.moDataadapter.SelectCommand.BindByName = true;
                        foreach (OracleParameter loParameter in loParameters) {
                            loVelmera.moDataadapter.SelectCommand.Parameters.Add(loParameter);
                        }
                        // Fill leaves an already-open connection open, which is why the connection
                        // is closed explicitly afterwards.
                        int i = loVelmera.moDataadapter.Fill(loDatatable);
                        loDatatable.TableName = "gst_rate";
                        //Connection close
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        // On success the status reads "Ready " followed by the row count, for
                        // example "Ready 3".
                        loVelmera.gcErrormessage = "Ready " + loDatatable.Rows.Count.ToString();
                        // No filter or sort is set on the default view, so the copy holds the same
                        // rows as the filled table.
                        return loDatatable.DefaultView.ToTable();
                    }
                    catch (Exception err) {
                        string lcStacktrace;
                        lcStacktrace = string.Empty;
                        // The reported location is the stack-trace text starting six characters
                        // after the first "line".
                        if (Regex.IsMatch(err.StackTrace, "line")) {
                            // A match at position 0 is skipped, leaving the location text empty.
                            if (Regex.Match(err.StackTrace, "line").Index > 0) {
                                lcStacktrace = Convert.ToString(err.StackTrace.Substring((err.StackTrace.IndexOf("line", 0) + 6)));
                            }
                        }

                        // The message combines the exception text, the method name and the
                        // extracted location. The same message is then written to the local error
                        // log together with the SQL text.
                        loVelmera.gcErrormessage = "Error: " + err.Message + Environment.NewLine + "Function/Sub: " + MethodInfo.GetCurrentMethod().Name + ", Line No : " + lcStacktrace;

                        //Log Error local
                        loVelmera.WriteToErrorLog(MethodInfo.GetCurrentMethod().Name, err.StackTrace, loVelmera.gcErrormessage, "", "", lcSqlcommand);

                        // Closing here keeps the rule that the connection is closed when an
                        // exception ends the method.
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        // Callers can tell a failure only from the null return and the "Error:"
                        // text in gcErrormessage.
                        return null;
                    }
        }

        /// <summary>
        /// Creates a Varchar2 parameter whose name has no colon, matching a ":name" placeholder
        /// under name binding. A null value is sent as DBNull, so Oracle receives NULL.
        /// </summary>
        private static OracleParameter Bindvalue(string tcName, string tcValue)
        {
            OracleParameter loParameter = new OracleParameter(tcName, OracleDbType.Varchar2);
            loParameter.Value = (object)tcValue ?? DBNull.Value;
            return loParameter;
        }
    }
}
