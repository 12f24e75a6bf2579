/*
 * Builds and runs a pivoted Oracle summary of amounts from the statutsum table for a date range
 * and financial year, and returns it as a DataTable, or null on any failure. It first reads the
 * statutmaster rows, ordered by stat_ut, whose asLocalName values become up to four named-sum
 * columns plus a stat_found flag. It then combines firm, product, branch and sub-branch filters
 * with caller-supplied SQL fragments into one of three grouping queries chosen by
 * tnAngleselection. The passed loVelmera object carries the shared state: it supplies the open
 * connection, the branch arrays and the filter flags, it receives the adapter, and it holds either
 * the result row count or an error message in gcErrormessage. The caller must open gcConn
 * beforehand, and every exit after the connection check closes it again.
 */
using System;
using System.Data;
using System.Linq;
using Velmera;
using logind;
using Oracle.ManagedDataAccess.Client;

namespace financialsummary
{
    public partial class finadetails
    {
        /// <summary>
        /// Returns null whenever gcErrormessage has been set to an error. On success gcErrormessage
        /// holds the row count as text. A null tcFirmfilter, or an empty gcBranchid, throws inside
        /// the try block, so it ends in the catch path and also returns null.
        /// </summary>
        public DataTable mulfinbalance(int tnDatasessionid, DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter,
                                    int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmfilter, Velmera.ldclasslibrary loVelmera)
        {
            string lcSql = string.Empty;
            try
            {
                // Only a 32-bit process on a 64-bit OS is rejected, and that return leaves the
                // connection as it is. On a 32-bit OS the check passes.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = ReadData.ResourceValueAsPerSelectedCulture("18691");
                        return null;
                    }
                }
                // The method never opens the connection itself, so a closed or broken gcConn stops
                // it here before any query runs.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = ReadData.ResourceValueAsPerSelectedCulture("1892");
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // loDtstatutdt holds the statutmaster lookup rows that drive the pivot columns.
                // loDt receives the final summary.
                DataTable loDtstatutdt = new DataTable();
                DataTable loDt = new DataTable();

                string lcFirmfilter = string.Empty;

                // Rows whose firmcode equals tcFirmfilter are excluded, not selected. Single
                // quotes are stripped from the value before it is placed inside the literal.
                lcFirmfilter = " and coalesce(a.firmcode,'')!='" + tcFirmfilter.Replace("\'", "") + "'";

                lcSql = string.Empty;
                // The "WHERE 1=1" lets every appended filter begin with " and". The ordering by
                // stat_ut fixes which statutmaster row becomes ext_st1, ext_st2 and so on.
                lcSql = " select a.asLocalName,a.syscaption FROM statutmaster a WHERE 1=1" + lcFirmfilter + " ";
                lcSql = lcSql + " order by a.stat_ut";

                // The adapter is stored on loVelmera, so it replaces whatever adapter that object
                // held before.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                int k = loVelmera.moDataadapter.Fill(loDtstatutdt);
                // With no statutmaster rows there would be no pivot columns and an empty IN list,
                // so the method stops here, closes the connection and returns null.
                if (loDtstatutdt.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = ReadData.ResourceValueAsPerSelectedCulture("1893");
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                lcFirmfilter = string.Empty;
                // The firm filter is rebuilt with upper() for the statutsum query. The earlier
                // form was only for the statutmaster lookup. The comparison is against
                // tcFirmfilter exactly as passed, without upper-casing it.
                lcFirmfilter = " and upper(coalesce(a.firmcode,''))!='" + tcFirmfilter.Replace("\'", "") + "'";
                string lcProductfilter = string.Empty;
                // The product filter is added only when tcProductfilter has non-blank text. Like
                // the firm filter, it excludes the given code.
                if (!string.IsNullOrWhiteSpace(tcProductfilter))
                {
                    lcProductfilter = " and upper(coalesce(a.productcode,''))!='" + tcProductfilter.Replace("\'", "") + "'";
                }

                string lcBranchfilter = "";
                string lcSubbranchfilter = "";
                // Branch restrictions apply only to branch ids starting with "H", apart from "H2".
                // Every other branch id gets no branch or sub-branch filter at all.
                if (loVelmera.gcBranchid.Substring(0, 1) == "H")
                {
                    if (loVelmera.gcBranchid != "H2")
                    {
                        // With gnSubho equal to 1, branch_info must be one of the listed
                        // sub-branch ids. Otherwise the filter at the else branch matches a single
                        // gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            int lnI = 1;
                            // The list always begins with an empty string, so rows with null
                            // branch_info pass through coalesce. Entries are added until the first
                            // blank entry after the current one. Example: gaSubbranchho
                            // {"B1","B2",""} gives " and coalesce(branch_info,'') in ('','B1'
                            // ,'B2')", because the blank third entry closes the list and breaks
                            // the loop.
                            lcBranchfilter = " and coalesce(branch_info,'') in (''";
                            for (lnI = 0; lnI <= loVelmera.gaSubbranchho.Length - 1; lnI++)
                            {
                                lcBranchfilter = lcBranchfilter + ",'" + loVelmera.gaSubbranchho[lnI] + "'";
                                if (lnI + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[lnI + 1].Trim() != string.Empty)
                                    {
                                        lcBranchfilter = lcBranchfilter + " ";
                                    }
                                    else
                                    {
                                        lcBranchfilter = lcBranchfilter + ")";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranchfilter = lcBranchfilter + ")";
                                }
                            }

                            // The sub-branch list is built when any one of these eight flags
                            // equals 1. It uses gaSubbranchcode, with the same termination rule as
                            // the branch list above.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                lnI = 0;
                                lcSubbranchfilter = lcSubbranchfilter + " and coalesce(branch_info,'') in (''";
                                for (lnI = 0; lnI <= loVelmera.gaSubbranchcode.Length - 1; lnI++)
                                {
                                    // Each branch of this chain appends the same single quoted
                                    // code except the cross-dealer branch, which appends it twice.
                                    // A set relationship flag with none of the others reaches the
                                    // final else.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcSubbranchfilter = lcSubbranchfilter + ",'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcSubbranchfilter = lcSubbranchfilter + ",'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcSubbranchfilter = lcSubbranchfilter + ",'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcSubbranchfilter = lcSubbranchfilter + ",'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        lcSubbranchfilter = lcSubbranchfilter + ",'" + loVelmera.gaSubbranchcode[lnI] + "','" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcSubbranchfilter = lcSubbranchfilter + ",'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcSubbranchfilter = lcSubbranchfilter + ",'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else
                                    {
                                        lcSubbranchfilter = lcSubbranchfilter + ",'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }

                                    // If the next entry is blank, the list is closed and the loop
                                    // stops. Reaching the last entry closes it without a break.
                                    // Example: {"S1",""} gives " and coalesce(branch_info,'') in
                                    // ('','S1')".
                                    if (lnI + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lnI + 1].Trim() != string.Empty)
                                        {
                                            lcSubbranchfilter = lcSubbranchfilter + " ";
                                        }
                                        else
                                        {
                                            lcSubbranchfilter = lcSubbranchfilter + ")";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcSubbranchfilter = lcSubbranchfilter + ")";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The branch code is compared against upper(branch_info) as is, so the
                            // match only succeeds if gcBranchcode is already upper case.
                            lcBranchfilter = " and  upper(branch_info)='" + loVelmera.gcBranchcode + "'";
                        }
                    }
                }
                lcSql = string.Empty;
                string lcCaseStatemtent = string.Empty;
                string lcGreaterthanzero = string.Empty;
                int lnK = 0;
                // Only the first four statutmaster rows produce ext_st1 to ext_st4 sum columns.
                // Every row, including those past the fourth, is added to the stat_found IN list.
                for (lnK = 0; lnK <= loDtstatutdt.Rows.Count - 1; lnK++)
                {
                    switch (lnK)
                    {
                        case 0:
                            // The first column has no leading comma, because it directly follows
                            // the trailing comma in each SELECT template. Later columns start with
                            // a comma.
                            lcCaseStatemtent = lcCaseStatemtent + "Sum(CASE WHEN ";
                            lcCaseStatemtent = lcCaseStatemtent + "a.stat_name='" + loDtstatutdt.Rows[lnK]["asLocalName"] + "'";
                            lcCaseStatemtent = lcCaseStatemtent + " THEN coalesce(a.amount,0) ELSE 0 END)";
                            lcCaseStatemtent = lcCaseStatemtent + " AS ext_st1";
                            break;
                        case 1:
                            lcCaseStatemtent = lcCaseStatemtent + ",Sum(CASE WHEN ";
                            lcCaseStatemtent = lcCaseStatemtent + "a.stat_name='" + loDtstatutdt.Rows[lnK]["asLocalName"] + "'";
                            lcCaseStatemtent = lcCaseStatemtent + " THEN coalesce(a.amount,0) ELSE 0 END)";
                            lcCaseStatemtent = lcCaseStatemtent + " AS ext_st2";
                            break;
                        case 2:
                            lcCaseStatemtent = lcCaseStatemtent + ",Sum(CASE WHEN ";
                            lcCaseStatemtent = lcCaseStatemtent + "a.stat_name='" + loDtstatutdt.Rows[lnK]["asLocalName"] + "'";
                            lcCaseStatemtent = lcCaseStatemtent + " THEN coalesce(a.amount,0) ELSE 0 END)";
                            lcCaseStatemtent = lcCaseStatemtent + " AS ext_st3";
                            break;
                        case 3:
                            lcCaseStatemtent = lcCaseStatemtent + ",Sum(CASE WHEN ";
                            lcCaseStatemtent = lcCaseStatemtent + "a.stat_name='" + loDtstatutdt.Rows[lnK]["asLocalName"] + "'";
                            lcCaseStatemtent = lcCaseStatemtent + " THEN coalesce(a.amount,0) ELSE 0 END)";
                            lcCaseStatemtent = lcCaseStatemtent + " AS ext_st4";
                            break;
                    }
                    if (lnK == 0)
                    {
                        lcGreaterthanzero = lcGreaterthanzero + "'" + loDtstatutdt.Rows[lnK]["asLocalName"] + "'";
                    }
                    else
                    {
                        lcGreaterthanzero = lcGreaterthanzero + ",'" + loDtstatutdt.Rows[lnK]["asLocalName"] + "'";
                    }
                }
                // stat_found is 1 for a group when at least one of its rows has a stat_name from
                // the statutmaster list, and 0 otherwise.
                lcGreaterthanzero = ",Max(CASE WHEN a.stat_name IN (" + lcGreaterthanzero + ") THEN 1 ELSE 0 END)";
                lcGreaterthanzero = lcGreaterthanzero + " AS stat_found";
                // After the loop, lnK equals the statutmaster row count. Missing ext_st columns
                // are padded with constant zeros, so the result always has ext_st1 to ext_st4.
                // Example: two rows give ext_st1 and ext_st2 from sums, and ",0 AS ext_st3,0 AS
                // ext_st4" for the rest. Four or more rows need no padding.
                if (lnK == 1)
                {
                    lcCaseStatemtent = lcCaseStatemtent + ",0 AS ext_st2,0 AS ext_st3,0 AS ext_st4";
                }
                else if (lnK == 2)
                {
                    lcCaseStatemtent = lcCaseStatemtent + ",0 AS ext_st3,0 AS ext_st4";
                }
                else if (lnK == 3)
                {
                    lcCaseStatemtent = lcCaseStatemtent + ",0 AS ext_st4";
                }
                // For any value other than 1, 2 or 3, lcSql stays empty, and that empty text is
                // what goes to the adapter below.
                switch (tnAngleselection)
                {
                    // Case 1 groups by city, product, firm and EMI period month, joining all four
                    // lookup tables.
                    case 1:
                        lcSql = " SELECT a.city_id,";
                        // ext1 to ext4 sum amounts by stat_ut code '1' to '4'. The matching cnt
                        // columns count the rows of each code, because Count skips the NULL from
                        // ELSE while coalesce keeps matching rows non-null. The ext*_per columns
                        // are always the constant 0 here.
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='1' THEN coalesce(a.amount,0) ELSE 0 END) AS ext1,";
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='2' THEN coalesce(a.amount,0) ELSE 0 END) AS ext2,";
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='3' THEN coalesce(a.amount,0) ELSE 0 END) AS ext3,";
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='4' THEN coalesce(a.amount,0) ELSE 0 END) AS ext4,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='1' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt1,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='2' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt2,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='3' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt3,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='4' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt4,";
                        lcSql = lcSql + " 0 AS ext1_per,";
                        lcSql = lcSql + " 0 AS ext2_per,";
                        lcSql = lcSql + " 0 AS ext3_per,";
                        lcSql = lcSql + " 0 AS ext4_per,c.productname,c.productcode,d.firm_name,d.firm_id,e.city_name,e.city_code,f.emiperiod_month,";
                        lcSql = lcSql + lcCaseStatemtent + lcGreaterthanzero + " ";
                        lcSql = lcSql + " FROM statutsum a";
                        lcSql = lcSql + " left join product c on c.adh_id=a.productcode";
                        lcSql = lcSql + " left join firm d on d.firm_id=a.firmcode";
                        lcSql = lcSql + " left join city e on e.firm_id=a.firmcode and e.city_id=a.city_id ";
                        lcSql = lcSql + " left join emiperiod f on f.emiperiod_id=a.emiperiod_id ";
                        // BETWEEN includes both ends. Only the date part of each DateTime is used,
                        // so rows on tdEnddate are included whatever their time.
                        lcSql = lcSql + " WHERE a.dateof BETWEEN date '" + tdStartdate.ToString("yyyy-MM-dd") + "'";
                        lcSql = lcSql + " AND date '" + tdEnddate.ToString("yyyy-MM-dd") + "' ";
                        lcSql = lcSql + " and a.y_year=" + loVelmera.gnFinancialyear + " ";
                        // Rows flagged with a non-zero is_opbl are left out. A null flag counts as
                        // 0 and is kept.
                        lcSql = lcSql + " and coalesce(a.is_opbl,0)=0";
                        // tcMainstring and tcSubstring are appended as raw SQL after the other
                        // filters, so each must be empty or begin with its own " and" clause.
                        lcSql = lcSql + lcProductfilter + lcFirmfilter + lcBranchfilter + lcSubbranchfilter + tcMainstring + tcSubstring;
                        lcSql = lcSql + "  GROUP BY a.city_id,c.productname,c.productcode,d.firm_name,d.firm_id,e.city_name,e.city_code,f.emiperiod_month";
                        lcSql = lcSql + " ORDER BY d.firm_name,e.city_name";
                        break;
                    // Case 2 groups only by city and firm, so it drops the product and EMI period
                    // joins and columns.
                    case 2:
                        lcSql = " SELECT a.city_id,";
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='1' THEN coalesce(a.amount,0) ELSE 0 END) AS ext1,";
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='2' THEN coalesce(a.amount,0) ELSE 0 END) AS ext2,";
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='3' THEN coalesce(a.amount,0) ELSE 0 END) AS ext3,";
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='4' THEN coalesce(a.amount,0) ELSE 0 END) AS ext4,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='1' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt1,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='2' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt2,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='3' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt3,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='4' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt4,";
                        lcSql = lcSql + " 0 AS ext1_per,";
                        lcSql = lcSql + " 0 AS ext2_per,";
                        lcSql = lcSql + " 0 AS ext3_per,";
                        lcSql = lcSql + " 0 AS ext4_per,d.firm_name,d.firm_id,e.city_name,e.city_code,";
                        lcSql = lcSql + lcCaseStatemtent + lcGreaterthanzero + " FROM statutsum a left join firm d on d.firm_id=a.firmcode left join city e on e.firm_id=a.firmcode and e.city_id=a.city_id ";
                        lcSql = lcSql + " WHERE a.dateof BETWEEN date '" + tdStartdate.ToString("yyyy-MM-dd") + "'";
                        lcSql = lcSql + " AND date '" + tdEnddate.ToString("yyyy-MM-dd") + "' ";
                        lcSql = lcSql + " and coalesce(a.is_opbl,0)=0";
                        lcSql = lcSql + lcProductfilter + lcFirmfilter + lcBranchfilter + lcSubbranchfilter + tcMainstring + tcSubstring;
                        lcSql = lcSql + " and a.y_year=" + loVelmera.gnFinancialyear + " ";
                        lcSql = lcSql + "  GROUP BY a.city_id,d.firm_name,d.firm_id,e.city_name,e.city_code";
                        lcSql = lcSql + " ORDER BY d.firm_name,e.city_name";
                        break;
                    // Case 3 groups by city, firm and EMI period month. Unlike case 1, it keeps
                    // only rows that have an emiperiod_id.
                    case 3:
                        lcSql = " SELECT a.city_id,";
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='1' THEN coalesce(a.amount,0) ELSE 0 END) AS ext1,";
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='2' THEN coalesce(a.amount,0) ELSE 0 END) AS ext2,";
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='3' THEN coalesce(a.amount,0) ELSE 0 END) AS ext3,";
                        lcSql = lcSql + " Sum(CASE WHEN stat_ut ='4' THEN coalesce(a.amount,0) ELSE 0 END) AS ext4,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='1' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt1,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='2' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt2,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='3' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt3,";
                        lcSql = lcSql + " Count(CASE WHEN stat_ut ='4' THEN coalesce(a.amount,0) ELSE NULL END) AS cnt4,";
                        lcSql = lcSql + " 0 AS ext1_per,";
                        lcSql = lcSql + " 0 AS ext2_per,";
                        lcSql = lcSql + " 0 AS ext3_per,";
                        lcSql = lcSql + " 0 AS ext4_per,d.firm_name,d.firm_id,e.city_name,e.city_code,f.emiperiod_month,";
                        lcSql = lcSql + lcCaseStatemtent + lcGreaterthanzero + " FROM statutsum a left join firm d on d.firm_id=a.firmcode left join city e on e.firm_id=a.firmcode and e.city_id=a.city_id left join emiperiod f on f.emiperiod_id=a.emiperiod_id ";
                        lcSql = lcSql + " WHERE a.dateof BETWEEN date '" + tdStartdate.ToString("yyyy-MM-dd") + "'";
                        lcSql = lcSql + " AND date '" + tdEnddate.ToString("yyyy-MM-dd") + "' ";
                        lcSql = lcSql + " and coalesce(a.is_opbl,0)=0";
                        lcSql = lcSql + lcProductfilter + lcFirmfilter + lcBranchfilter + lcSubbranchfilter + tcMainstring + tcSubstring;
                        lcSql = lcSql + " and a.emiperiod_id is not null";
                        lcSql = lcSql + " and a.y_year=" + loVelmera.gnFinancialyear + " ";
                        lcSql = lcSql + "  GROUP BY a.city_id,d.firm_name,d.firm_id,e.city_name,e.city_code,f.emiperiod_month ORDER BY d.firm_name,e.city_name";
                        break;
                }
                // The query is run on the shared adapter, overwriting the one used for the
                // statutmaster lookup.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                int i = loVelmera.moDataadapter.Fill(loDt);

                // On success the row count is written into gcErrormessage as text, for example
                // "12", with an empty string in front. A caller can tell success from failure by
                // the returned table not being null.
                loVelmera.gcErrormessage = string.Empty + loDt.Rows.Count;
                // The connection is closed before returning, so each call needs the caller to
                // reopen gcConn first.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return loDt;
            }
            catch (Exception ex)
            {
                string lcStacktracemessage = string.Empty;

                // When the stack trace contains the library marker after its first character, the
                // text from six characters past the match start is kept. That text is added to the
                // error message. The pattern is a regular expression, so its dot matches any
                // character.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "Aplication_Ldclasslibrary."))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "Aplication_Ldclasslibrary.").Index > 0)
                    {
                        lcStacktracemessage = ex.StackTrace.Substring((System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "Aplication_Ldclasslibrary.").Index) + 6);
                    }
                }
                // The message joins localized resource texts with the exception message, this
                // method's name and the trimmed stack trace.
                loVelmera.gcErrormessage = ReadData.ResourceValueAsPerSelectedCulture("748") + ex.Message + System.Environment.NewLine + ReadData.ResourceValueAsPerSelectedCulture("768") + System.Reflection.MethodBase.GetCurrentMethod().Name + ReadData.ResourceValueAsPerSelectedCulture("686858") + lcStacktracemessage;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The error log entry records the stack trace, the built message, the firm number,
                // the user id joined to the login IP address, and lcSql. lcSql holds whichever
                // query text was last built, or is empty if the failure came before any query.
                loVelmera.WriteToErrorLog(ReadData.ResourceValueAsPerSelectedCulture("62012"), ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSql);
                return null;
            }
        }
    }
}
