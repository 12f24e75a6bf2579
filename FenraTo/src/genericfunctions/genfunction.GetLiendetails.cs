/*
 * Builds and runs one Oracle query that returns lien rows, which are policies with a submitted
 * collateral date tied to agents through two process types, into a DataTable, or returns null on
 * failure. Head-office users, whose branch id starts with "H", get install-branch IN lists built
 * from arrays on the shared ldclasslibrary object. The caller's branch, region and zone lists are
 * bound as parameters instead. The caller must hand in an already open connection, and the method
 * leaves it closed on every path except the first check. It reports results and errors through
 * gcErrormessage on that shared object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;

using Velmera;

namespace genericfunctions
{
    public partial class genfunction
    {
       
        /// <summary>
        /// Each tnEntire* flag set to 0 turns on the matching filter: dates, branch, region or
        /// zone. Any other value leaves that filter out. The *filter strings are '_'-separated code
        /// lists. Returns null when a precondition fails or any exception is caught, and the reason
        /// is left in loVelmera.gcErrormessage.
        /// </summary>
        public DataTable getLiendetails(int tnEntiredates, DateTime tdStartdate, DateTime tdEnddate,Int32 tnAngleselection,ldclasslibrary loVelmera,Int32 tnEntirebranch, String tcBranchfilter,Int32 tnEntireregion,String tcRegionfilter,Int32 tnEntirezone,String tcZonefilter)
        {
            // Declared outside the try so the catch block can write the query text, as far as it
            // was built, to the error log.
            string lcQuery = string.Empty;
            try
            {
                // Only this early exit leaves the connection's state untouched. It sets an error
                // code and returns null without trying to open the connection.
                if (loVelmera.gcConn.State != ConnectionState.Open) { loVelmera.gcErrormessage = "3CONO"; return null; }

                // On a 64-bit OS a 32-bit process is refused. A 32-bit OS skips this check
                // entirely.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        // Unlike the first check, this path closes the connection before returning
                        // null.
                        loVelmera.gcErrormessage = "NON64";
                        if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                        return null;
                    }
                }

                string lcBranchfilterho = string.Empty;
                DataTable loPronewdoc = new DataTable();
                 lcBranchfilterho = string.Empty;
                // Applies to ids such as "H2" but not to "H" itself or to ids starting with any
                // other letter. An empty gcBranchid makes Substring throw, which lands in the
                // catch and returns null.
                if (loVelmera.gcBranchid.Substring(0, 1) == "H" && loVelmera.gcBranchid != "H")
                {
                    // With the sub-head-office flag set, the filter becomes an IN list. Otherwise
                    // it is a single equality on gcBranchcode.
                    if (loVelmera.gnSubho == 1)
                    {
                        int lnI = 0;
                        lcBranchfilterho = " AND Spholdate.Sinstallbranch IN (";

                        // Builds the list in one pass. It appends each code quoted, then looks
                        // ahead: a non-blank next entry adds ", ", a blank one closes the list and
                        // stops, and the last element closes it. Example {"A","B",""}: append 'A',
                        // next "B" gives ", "; append 'B', next "" gives ")" and break, leaving IN
                        // ('A', 'B').
                        for (lnI = 0; lnI <= loVelmera.gaSubbranchho.Length - 1; lnI++)
                        {
                            // The first element is always appended, even when blank. The blank
                            // check only looks at following entries.
                            lcBranchfilterho = lcBranchfilterho + "'" + EscapeSqlQuote(loVelmera.gaSubbranchho[lnI]) + "'";
                            if (lnI + 1 <= loVelmera.gaSubbranchho.Length - 1)
                            {
                                if (loVelmera.gaSubbranchho[lnI + 1].Trim() != string.Empty)
                                {
                                    lcBranchfilterho += ", ";
                                }
                                else
                                {
                                    lcBranchfilterho += ")";
                                    break;
                                }
                            }
                            else
                            {
                                lcBranchfilterho += ")";
                            }
                        }
                        // When any of these seven filter flags is 1, a second IN clause from
                        // gaSubbranchcode is ANDed on. A row's install branch must then appear in
                        // both lists.
                        if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 
                            || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter== 1 
                            || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                        {
                            lnI = 0;
                            lcBranchfilterho += " AND Spholdate.Sinstallbranch IN (";
                            for (lnI = 0; lnI <= loVelmera.gaSubbranchcode.Length - 1; lnI++)
                            {
                                // Every arm of this chain appends the same quoted gaSubbranchcode
                                // entry, so which flag is set does not change the generated SQL.
                                if (loVelmera.gnFamilyfilter == 1)
                                {
                                    lcBranchfilterho = lcBranchfilterho + "'" + EscapeSqlQuote(loVelmera.gaSubbranchcode[lnI]) + "'";
                                }
                                else if (loVelmera.gnSubFamilyfilter == 1)
                                {
                                    lcBranchfilterho = lcBranchfilterho + "'" + EscapeSqlQuote(loVelmera.gaSubbranchcode[lnI]) + "'";
                                }
                                else if (loVelmera.gnDealerfilter == 1)
                                {
                                    lcBranchfilterho = lcBranchfilterho + "'" + EscapeSqlQuote(loVelmera.gaSubbranchcode[lnI]) + "'";
                                }
                                else if (loVelmera.gnCurDealerfilter == 1)
                                {
                                    lcBranchfilterho = lcBranchfilterho + "'" + EscapeSqlQuote(loVelmera.gaSubbranchcode[lnI]) + "'";
                                }
                                else if (loVelmera.gnTeamleaderfilter == 1)
                                {
                                    lcBranchfilterho = lcBranchfilterho + "'" + EscapeSqlQuote(loVelmera.gaSubbranchcode[lnI]) + "'";
                                }
                                else if (loVelmera.gnIntroducerfilter == 1)
                                {
                                    lcBranchfilterho = lcBranchfilterho + "'" + EscapeSqlQuote(loVelmera.gaSubbranchcode[lnI]) + "'";
                                }
                                else
                                {
                                    lcBranchfilterho = lcBranchfilterho + "'" + EscapeSqlQuote(loVelmera.gaSubbranchcode[lnI]) + "'";
                                }
                                // Same look-ahead rule as the first list: a blank next entry
                                // closes the list early, and the final element closes it.
                                if (lnI + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchcode[lnI + 1].Trim() != string.Empty)
                                    {
                                        lcBranchfilterho += ", ";
                                    }
                                    else
                                    {
                                        lcBranchfilterho += ")";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranchfilterho += ")";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Quotes are doubled by EscapeSqlQuote so the code stays inside the
                        // literal.
                        lcBranchfilterho = " AND Spholdate.Sinstallbranch = '" + EscapeSqlQuote(loVelmera.gcBranchcode) + "'";
                    }
                }

                // Collects every bind parameter (branch, region, zone, dates) in creation order.
                // They are attached to the command just before Fill.
                List<OracleParameter> loParameters = new List<OracleParameter>();
                string lcBranchfilter = string.Empty;
                // A value of 0 restricts to the listed branches. Example: "01_05" adds parameters
                // pbranch0="01" and pbranch1="05" and yields "AND Sagents.sbranch in (:pbranch0,
                // :pbranch1)".
                if (tnEntirebranch == 0)
                {
                    lcBranchfilter = "AND Sagents.sbranch in (" + BuildInParameters(tcBranchfilter, "pbranch", loParameters) + ")";
                }
                string lcRegionfilter = string.Empty;
                if (tnEntireregion == 0)
                {
                    // Same scheme with names pregion0, pregion1, and so on, so they cannot collide
                    // with the branch names.
                    lcRegionfilter = @"AND Sregion.scode in (" + BuildInParameters(tcRegionfilter, "pregion", loParameters) + ")";
                }
                string lcZonefilter = string.Empty;
                if (tnEntirezone == 0)
                {
                    // Zone codes bind as pzone0, pzone1, and so on.
                    lcZonefilter = @"AND Szone.scode in (" + BuildInParameters(tcZonefilter, "pzone", loParameters) + ")";
                }

                // Each fragment carries trailing spaces, so consecutive pieces stay separated when
                // concatenated into one statement.
                lcQuery = string.Empty;
                lcQuery += @"SELECT                                                                                                       ";
                lcQuery += @"eoft.brokerage_rate,                                                                                         ";
                lcQuery += @"eoft.produc_date,                                                                                            ";
                lcQuery += @"Sinsurance.sbranch,                                                                                          ";
                lcQuery += @"Spholdate.pol,                                                                                               ";
                lcQuery += @"Spholdate.pol_nm,                                                                                            ";
                lcQuery += @"Spholdate.pol_ad,                                                                                            ";
                lcQuery += @"Sagents.scode as newintroducer,                                                                              ";
                lcQuery += @"Sagents.sname as newintroducername,                                                                          ";
                lcQuery += @"EOFT.NEW_DEALER,                                                                                             ";
                lcQuery += @"EOFT.NEW_DEAL_NM,                                                                                            ";
                lcQuery += @"EOFT.NEW_SUP,                                                                                                ";
                lcQuery += @"EOFT.NEW_SUP_NM,                                                                                             ";
                lcQuery += @"Sinsurance.sinsurer,                                                                                         ";
                lcQuery += @"Sinsurance.scode,                                                                                            ";
                lcQuery += @"Sinsurance.sgrp,                                                                                             ";
                lcQuery += @"Sinsurance.sunit,                                                                                            ";
                lcQuery += @"Sinsurance.sterm,                                                                                            ";
                lcQuery += @"Sinsurance.scustomer,                                                                                        ";
                lcQuery += @"Sinsurance.sai,                                                                                              ";
                lcQuery += @"Sinsurance.ssp,                                                                                              ";
                lcQuery += @"Sinsurance.sap,                                                                                              ";
                lcQuery += @"Sinsurance.spol_no,                                                                                          ";
                lcQuery += @"Sinsurance.spol_fee_amt,                                                                                     ";
                lcQuery += @"Sinsurance.sdoc_fee_amt,                                                                                     ";
                lcQuery += @"Sinsurance.stax_on_pol_fee,                                                                                  ";
                lcQuery += @"Sinsurance.stax_on_doc_fee,                                                                                  ";
                lcQuery += @"Sinsurance.ssum_ins as ssum_insur,                                                                           ";
                lcQuery += @"Sinsurance.smand,                                                                                            ";
                lcQuery += @"Sinsurance.sstate_tax,                                                                                       ";
                lcQuery += @"Sinsurance.elem_nbr,                                                                                         ";
                lcQuery += @"Sinsurance.ssplit,                                                                                           ";
                lcQuery += @"Sinsurance.sord_amt,                                                                                         ";
                lcQuery += @"Sinsurance.sstatus,                                                                                          ";
                lcQuery += @"Sinsurance.ssusp_amt,                                                                                        ";
                lcQuery += @"Sinsurance.spayplan,                                                                                         ";
                lcQuery += @"Sinsurance.sdosnum,                                                                                          ";
                lcQuery += @"Sinsurance.srenew,                                                                                           ";
                lcQuery += @"Sinsurance.srenpol,                                                                                          ";
                lcQuery += @"Sinsurance.sprem_chg,                                                                                        ";
                lcQuery += @"Sinsurance.sbilling,                                                                                         ";
                lcQuery += @"Sinsurance.sgrendoso,                                                                                        ";
                lcQuery += @"Sinsurance.ssic as ssic1,                                                                                    ";
                lcQuery += @"Spholdate.sinstallbranch,                                                                                    ";
                lcQuery += @"Spholdate.orishopdeal,                                                                                       ";
                lcQuery += @"Sagents.scode,                                                                                               ";
                lcQuery += @"Sagents.sname,                                                                                               ";
                lcQuery += @"Sagents.sbranch as introducer,                                                                               ";
                lcQuery += @"Sprocess.sprc_type,                                                                                          ";
                lcQuery += @"Sprocess.sprc_name,                                                                                          ";
                lcQuery += @"Sprocess.sprc_doc,                                                                                           ";
                lcQuery += @"Setype.tcollsubmitdate,                                                                                      ";
                lcQuery += @"Spholdate.entereddate,                                                                                       ";
                lcQuery += @"Scustomer.scollowner,                                                                                        ";
                lcQuery += @"Setype.slien_file_no,                                                                                        ";
                lcQuery += @"Sagents.sdealernumber AS new_dealership_number,                                                              ";
                lcQuery += @"TBL_COLLFOLLOWVIABACK_main.stplnumber,                                                                       ";
                lcQuery += @" Sinsurance.ssic AS SSIC_NBR,                                                                                ";
                // Oracle assigns ROWNUM before ORDER BY is applied, so this numbering need not
                // follow the entered-date order of the returned rows.
                lcQuery += @"ROWNUM ROWNUMBER__                                                                                           ";
                // The tables are joined with the comma syntax, and every join condition sits in
                // the WHERE clause below.
                lcQuery += @"FROM Sagents, Sinsurance,Scustomer,Setype,Sprocess,Sclass,Spholdate,TBL_COLLFOLLOWVIABACK_main,Captivelife.eoft  ";
                lcQuery += @"WHERE   ";
                lcQuery += @"Sinsurance.pol = Scustomer.pol                                                                               ";
                lcQuery += @"AND Setype.pol = Sinsurance.pol                                                                              ";
                lcQuery += @"AND Setype.pol = Spholdate.pol                                                                               ";
                lcQuery += @"AND Sprocess.pol = Sinsurance.pol                                                                            ";
                lcQuery += @"AND Scustomer.pol = Sinsurance.pol                                                                           ";
                lcQuery += @"AND Spholdate.pol = Sinsurance.pol                                                                           ";
                lcQuery += @"AND Setype.pol = Sinsurance.pol                                                                              ";
                lcQuery += @"AND Sprocess.pol = Sinsurance.pol                                                                            ";
                lcQuery += @"AND EOFT.POLICY_NO = Sinsurance.pol                                                                          ";
                // The (+) makes this an Oracle outer join. Policies with no
                // TBL_COLLFOLLOWVIABACK_main row are kept, with a null stplnumber.
                lcQuery += @"AND TBL_COLLFOLLOWVIABACK_main.spol_no_main (+) = Sinsurance.pol                                                     ";
                // Only policies whose collateral submit date is set are returned.
                lcQuery += @"AND Setype.tcollsubmitdate IS NOT NULL                                                                       ";
                lcQuery += @"AND Sagents.sbranch <> '17'                                                                                  ";
                lcQuery += @"AND Sagents.scode= Sprocess.agt_code                                                                  ";
                // Only the agent tied to a process row of these two types is joined, so a policy
                // can appear once per qualifying process row.
                lcQuery += @"AND SPROCESS.SPRC_TYPE IN ('27','118')                                                                       ";
                lcQuery += @"AND Sclass.spay_plan = Sinsurance.spayplan                                                                   ";
				lcQuery += @"                                                                         ";
                // The firm number is inlined as a literal with quotes doubled, rather than bound.
                // Inlining it here keeps the remaining filters appended after it.
                lcQuery = lcQuery + @"AND eoft.firm_no = '" + EscapeSqlQuote(loVelmera.gcFirmnumber) + @"'";
                string lcsqlquery = lcQuery;
                // Appends, in order: the head-office branch clause, then the caller's branch,
                // region and zone clauses. Each is empty when not applicable.
                lcQuery = lcsqlquery + "" + lcBranchfilterho + lcBranchfilter + lcRegionfilter + lcZonefilter;
                // Any nonzero tnEntiredates drops the date filter, and tdStartdate and tdEnddate
                // are then ignored.
                if (tnEntiredates == 0)
                {
                    // Both bounds are inclusive. The dates are bound as parameters and compared
                    // by day.
                    lcQuery = lcQuery + @"AND TRUNC(Spholdate.entereddate)>= :pstartdate ";
                    lcQuery = lcQuery + @"AND TRUNC(Spholdate.entereddate)<= :penddate ";
                    // Passing .Date strips the time part, matching the TRUNC on the column side.
                    // With a start and end of the same day, the query returns that single day.
                    loParameters.Add(new OracleParameter("pstartdate", OracleDbType.Date, tdStartdate.Date, ParameterDirection.Input));
                    loParameters.Add(new OracleParameter("penddate", OracleDbType.Date, tdEnddate.Date, ParameterDirection.Input));
                }
                lcQuery = lcQuery + @"                                                                                                    ";
                // Results come back oldest entry first.
                lcQuery = lcQuery + @"ORDER BY Spholdate.entereddate asc                                                                  ";
                lcQuery = lcQuery + @"                                                                                                    ";

                // The adapter is stored on the shared object, so each call replaces whatever
                // adapter it held before.
                loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
                // Makes ODP.NET match the parameters by name to the :p placeholders, instead of
                // binding them by position.
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                // The Oracle parameter names omit the colon used in the SQL text, and ODP.NET
                // still matches them by name.
                foreach (OracleParameter loParameter in loParameters)
                {
                    loVelmera.moDataadapter.SelectCommand.Parameters.Add(loParameter);
                }
                // Fill leaves an already open connection open, which is why the connection is
                // closed explicitly afterwards.
                loVelmera.moDataadapter.Fill(loPronewdoc); 
                // On success the message carries the row count with no separator. For example, 12
                // rows gives "Number of Lien12".
                loVelmera.gcErrormessage = "Number of Lien" + loPronewdoc.Rows.Count.ToString();
                // The caller has to reopen gcConn before the next call, because the open-state
                // check at the top would otherwise fail.
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                return loPronewdoc; 
            }
            catch (Exception e)
            {
                string lccalledfrom = string.Empty;
                // Tries to record where the failing call came from by locating "service1.cs" in
                // the stack trace. A match at position 0 is ignored.
                if (Regex.IsMatch(e.StackTrace, "service1.cs"))
                {
                    if (Regex.Match(e.StackTrace, "service1.cs").Index > 0)
                    {
                        lccalledfrom = e.StackTrace.Substring(Regex.Match(e.StackTrace, "service1.cs").Index + 6);
                    }
                }
                // Message shape: "CL: " plus the exception text, a newline, then " Location :Error
                // in getLiendetails(" followed by the captured location, which may be empty.
                loVelmera.gcErrormessage = "CL: " + e.Message + Environment.NewLine + " Location :Error in " + System.Reflection.MethodBase.GetCurrentMethod().Name + "(" + lccalledfrom;
                // Logs the stack trace, the message, the firm number and the query built so far.
                // The query is empty if the failure came before it was assembled.
                loVelmera.WriteToErrorLog("Error in getLiendetails", e.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "", lcQuery);
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                return null;
            }
        }         

        /// <summary>
        /// Doubles each single quote so a value stays inside a SQL literal. For example, O'Neil
        /// becomes O''Neil. A null input returns null, which string concatenation then treats as
        /// empty.
        /// </summary>
        private static string EscapeSqlQuote(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }

        /// <summary>
        /// Turns a '_'-separated list into bind placeholders and adds one Varchar2 input parameter
        /// per value to toParameters. Example: "N_S" with prefix "pregion" adds pregion0="N" and
        /// pregion1="S" and returns ":pregion0, :pregion1".
        /// </summary>
        private static string BuildInParameters(string tcFilter, string tcPrefix, List<OracleParameter> toParameters)
        {
            // An empty filter still splits into one empty value, giving a single parameter. Oracle
            // treats an empty string as NULL, so that IN list matches no rows. A null filter
            // throws here and ends in the caller's catch.
            string[] laValues = tcFilter.Split('_');
            string[] laNames = new string[laValues.Length];
            for (int lnI = 0; lnI < laValues.Length; lnI++)
            {
                // Names are the prefix plus the index. The returned placeholder text and the
                // parameter list therefore stay in the same order and match one-for-one.
                laNames[lnI] = ":" + tcPrefix + lnI;
                toParameters.Add(new OracleParameter(tcPrefix + lnI, OracleDbType.Varchar2, laValues[lnI], ParameterDirection.Input));
            }
            return string.Join(", ", laNames);
        }
		
    }

}
