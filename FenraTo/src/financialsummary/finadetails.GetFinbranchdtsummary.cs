/*
 * Builds and runs one Oracle query that returns per-branch, per-time-period contribution totals as
 * a DataTable named "ProductDataTable", filtered by zone, region, branch, product, firm and
 * optionally exchange. The main method checks process bitness and connection state, then assembles
 * SQL text piece by piece. Tilde-separated filter lists go through BindInList, which appends named
 * OracleParameter objects to a shared list and returns the placeholders for an IN clause. That
 * list is attached to the command before an OracleDataAdapter fills the table; status and errors
 * are reported through loVelmera.gcErrormessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
namespace financialsummary
{
    public partial class finadetails
    {
        /// <summary>
        /// Returns the filled table, or null when a 32-bit process runs on a 64-bit OS, when gcConn
        /// is not open, or when any exception is caught. A zone, region or branch flag of 0 turns
        /// on its list filter, and tnParticularexchange of 1 turns on the exchange filter.
        /// </summary>
        public DataTable getFinbranchdtsummary(DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, int tnDatasessionid, string tcBackend, int tnParticularexchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcProductfilter, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, Velmera.ldclasslibrary loVelmera, string tcFirmfilter)
        {
            // Declared outside the try so the catch block can pass the SQL built so far to the
            // error log.
            string lcString = string.Empty;
            // Every bind parameter lands here; because the command binds by name, each BindInList
            // call uses its own prefix so no two parameters share a name.
            List<OracleParameter> laParameters = new List<OracleParameter>();
            try
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "32 Bit System. Please Run with Januslogin@Enable32BitAppOnWin64.";
                        // The early exit still closes the shared connection if it is open,
                        // matching the other exit paths.
                        if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                        return null;
                    }
                }

                // The connection is never opened here, so the caller must open gcConn before
                // calling.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection Still Closed";
                    return null;
                }

                DataTable loProductdatatable = new DataTable();
                loProductdatatable.TableName = "ProductDataTable";

                // Both strings are appended only to the derived table C further down, not to the
                // branch subqueries in the select list.
                string rogionlvlfilter = ""; string zonelvlfilter = "";
                if (tnEntireZone == 0)
                {
                    // For example, tcZonefilter "N~S" yields " and zzone_code in
                    // (:zonef0,:zonef1)" and adds two parameters.
                    zonelvlfilter = " and zzone_code in (" + BindInList(tcZonefilter, "zonef", laParameters) + ")";
                }
                if (tnEntireregion == 0)
                {
                    rogionlvlfilter = " and region_code in (" + BindInList(tcRegionfilter, "regionf", laParameters) + ")";
                }
                if (tnEntirebranch == 0)
                {
                    // Appended to the region string, so when both flags are 0 a row must pass the
                    // region list and the branch list together.
                    rogionlvlfilter = rogionlvlfilter + " and branch_code in (" + BindInList(tcBranchcode, "branchf", laParameters) + ")";
                }

                string subbranchfilter = string.Empty;

                // An empty gcBranchid makes Substring throw, which lands in the catch block and
                // returns null.
                if (loVelmera.gcBranchid.Substring(0, 1) == "H")
                {
                    if (loVelmera.gcBranchid != "Happy")
                    {                  
                        // With gnSubho of 1 the filter is built from the sub-branch arrays;
                        // otherwise it is a single equality on gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            int pksubho = 0;
                            // Opens three parentheses that the loop below closes with ")))".
                            subbranchfilter = " and (( A.REGION_ID in (";
                            // Each element is quoted. A comma follows if the next element is
                            // non-blank, and the first blank element ends the list. Example:
                            // {"R1","R2",""} gives " and (( A.REGION_ID in ('R1','R2')))" because
                            // at index 1 the next element is blank, so ")))" is added and the loop
                            // breaks.
                            for (pksubho = 0; pksubho <= loVelmera.gaSubbranchho.Length - 1; pksubho++)
                            {
                                subbranchfilter = subbranchfilter + "'" + loVelmera.gaSubbranchho[pksubho] + "'";
                                if (pksubho + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[pksubho + 1].Trim() != string.Empty)
                                    {
                                        subbranchfilter += ",";
                                    }
                                    else
                                    {
                                        subbranchfilter += ")))";
                                        break;
                                    }
                                }
                                else
                                {
                                    subbranchfilter += ")))";
                                }
                            }

                            // The non-short-circuit | evaluates every flag; any flag equal to 1
                            // adds a second list on branch_code that is ANDed after the region
                            // list.
                            if (loVelmera.gnFamilyfilter == 1 | loVelmera.gnSubFamilyfilter == 1 | loVelmera.gnDealerfilter == 1 | loVelmera.gnTeamleaderfilter == 1 | loVelmera.gnIntroducerfilter == 1 | loVelmera.gnRelationshipfilter == 1 | loVelmera.gnCurDealerfilter == 1 | loVelmera.gnCurDealerfilter == 1 | loVelmera.gnCrossdealerfilter == 1)
                            {
                                pksubho = 0; subbranchfilter = subbranchfilter + " and (( A.branch_code in (";
                                for (pksubho = 0; pksubho <= loVelmera.gaSubbranchcode.Length - 1; pksubho++)
                                {
                                    // The first flag that is set decides the branch taken. Every
                                    // branch appends the same quoted code, except the cross-dealer
                                    // branch, which appends it twice separated by a comma.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    { subbranchfilter = subbranchfilter + " '" + loVelmera.gaSubbranchcode[pksubho] + "' "; }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    { subbranchfilter = subbranchfilter + " '" + loVelmera.gaSubbranchcode[pksubho] + "' "; }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    { subbranchfilter = subbranchfilter + " '" + loVelmera.gaSubbranchcode[pksubho] + "' "; }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    { subbranchfilter = subbranchfilter + " '" + loVelmera.gaSubbranchcode[pksubho] + "' "; }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    { subbranchfilter = subbranchfilter + " '" + loVelmera.gaSubbranchcode[pksubho] + "' ,"; subbranchfilter = subbranchfilter + " '" + loVelmera.gaSubbranchcode[pksubho] + "' "; }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    { subbranchfilter = subbranchfilter + " '" + loVelmera.gaSubbranchcode[pksubho] + "' "; }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    { subbranchfilter = subbranchfilter + " '" + loVelmera.gaSubbranchcode[pksubho] + "' "; }
                                    else
                                    {
                                        subbranchfilter = subbranchfilter + " '" + loVelmera.gaSubbranchcode[pksubho] + "' ";
                                    }

                                    // Uses the same closing rule as the region loop: a comma
                                    // before a non-blank next element, and ")))" at a blank next
                                    // element or at the end of the array.
                                    if (pksubho + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[pksubho + 1].Trim() != string.Empty)
                                        {
                                            subbranchfilter += ",";
                                        }
                                        else
                                        {
                                            subbranchfilter += ")))";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        subbranchfilter += ")))";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Outside the sub-branch mode the query is restricted to the single
                            // login branch code.
                            subbranchfilter = subbranchfilter + " and ( A.branch_code = '" + loVelmera.gcBranchcode + "' )";
                        }
                    }
                }

                string productfilter = string.Empty;

                // tdEnddate is embedded as text in "yyyy-MMM-dd" format, so the month part is the
                // current culture's abbreviated month name rather than a number.
                productfilter = " AND FP.PRODUCT_CODE IN (SELECT CURPRODUCT.CODE FROM (SELECT SUBQUERY1.* FROM (SELECT DISTINCT(MAP.CODE),MAP.NAME FROM LEOSYSP.PRODUCTMAP_COMPRESULTS MAP INNER JOIN LEOSYSP.FINANCIAL_PRODUCTWISE FPW ON FPW.PRODUCT_CODE=MAP.CODE WHERE MAP.PRODUCTLEVEL IN ('1') AND FPW.INSERTIONDATE >= '" + tdEnddate.ToString("yyyy-MMM-dd") + "')SUBQUERY1 WHERE SUBQUERY1.CODE in (SELECT CODE FROM LEODATA.PRODUCTMAP WHERE PRODUCTLEVEL IN ('1') AND INT_LEAD_TYPE!=''))CURPRODUCT";

                if (!string.IsNullOrEmpty(tcProductfilter))
                {
                    // A non-empty product list narrows the mapped codes further through parameters
                    // productf0, productf1 and so on.
                    productfilter = productfilter + " WHERE CURPRODUCT.CODE in (" + BindInList(tcProductfilter, "productf", laParameters) + ")";
                }

                // Multiplying branch_code by 1 returns it as a number. Each of the five correlated
                // subqueries that follow sums idbi_contribute_amt over the regions that
                // FINANCIAL_BRANCH_REGION maps to the outer row's branch.
                lcString += "select A.branch_code*1 as branch_code,A.branch_name,A.region_id as REGION_ID,A.time_period,";
                // YTD_PREVIOUS sums rows dated before tdStartdate whose year is 2015 or later,
                // excluding rows with _file_insert 'D'.
                lcString += "(Select sum(idbi_contribute_amt) from FINANCIAL_PRODUCTWISE where region_code in(Select region_id from FINANCIAL_BRANCH_REGION where branch_code = A.branch_code)";
                lcString += " and year(insertiondate)>=2015";
                lcString = lcString + " and insertiondate<'" + tdStartdate.ToString("yyyy-MMM-dd") + "' and _file_insert<>'D'";
                lcString += ") as YTD_PREVIOUS, ";
                // CMTD_CURRENT sums rows on or after tdStartdate with no year or sign condition.
                lcString += "(Select sum(idbi_contribute_amt) from financial_productwise where region_code in(Select region_id from FINANCIAL_BRANCH_REGION where branch_code = A.branch_code)";
                lcString = lcString + " and insertiondate>='" + tdStartdate.ToString("yyyy-MMM-dd") + "'";
                lcString += " and _file_insert<>'D') as CMTD_CURRENT";
                lcString += ", ";
                // CMTD_PREVIOUS uses the same start-date condition as CMTD_CURRENT, but adds the
                // year condition and keeps only positive amounts.
                lcString = lcString + "(Select sum(idbi_contribute_amt) from FINANCIAL_PRODUCTWISE where region_code in(Select region_id from FINANCIAL_BRANCH_REGION where branch_code = A.branch_code) and insertiondate>='" + tdStartdate.ToString("yyyy-MMM-dd") + "' and year(insertiondate) >= 2015";
                lcString += " and idbi_contribute_amt>0";
                lcString += " and _file_insert<>'D'";
                lcString += ")";
                lcString += " as CMTD_PREVIOUS";
                lcString += ", ";
                // YTD_SUMMARY and PREVIOUS_SUMMARY read FINANCIAL_SUMMARY instead. The first takes
                // rows from tdStartdate on whose version_no equals the row's time_period, and the
                // second takes earlier rows whose version_no differs.
                lcString += "(Select sum(idbi_contribute_amt) from FINANCIAL_SUMMARY where region_code in(Select region_id from FINANCIAL_BRANCH_REGION where branch_code = A.branch_code)";
                lcString = lcString + " and insertiondate>='" + tdStartdate.ToString("yyyy-MMM-dd") + "' and year(insertiondate) >= 2015";
                lcString += " and version_no = A.time_period";
                lcString += " and _file_insert<>'D'";
                lcString += ")";
                lcString += " as YTD_SUMMARY";
                lcString += ", ";
                lcString += "(Select sum(idbi_contribute_amt) from FINANCIAL_SUMMARY where region_code in(Select region_id from FINANCIAL_BRANCH_REGION where branch_code = A.branch_code)";
                lcString = lcString + " and insertiondate<'" + tdStartdate.ToString("yyyy-MMM-dd") + "' and year(insertiondate) >= 2015";
                lcString += " and version_no <> A.time_period";
                lcString += " and _file_insert<>'D'";
                lcString += ")";
                lcString += " as PREVIOUS_SUMMARY";
                // The inner source takes distinct branches with positive amounts from
                // financial_productwise under alias A, which is the alias that subbranchfilter
                // refers to. exchange_flag is carried so the optional exchange condition can test
                // it.
                lcString += " from ( SELECT branch_code,branch_name,region_id,time_period,firmnumber FROM (SELECT distinct A.branch_code, A.branch_name, A.REGION_ID, version_no as time_period, firmnumber, exchange_flag from financial_productwise A Where idbi_contribute_amt>0";

                // Without a firm list the login firm number is compared; a list uses the prefix
                // firmfa here and firmfb later so the two sets of names stay distinct.
                if (string.IsNullOrEmpty(tcFirmfilter))
                {
                    lcString = lcString + " And nvl(firmnumber,1) = '" + loVelmera.gcFirmnumber + "'";
                }
                else
                {
                    lcString = lcString + " And nvl(firmnumber,1) in (" + BindInList(tcFirmfilter, "firmfa", laParameters) + ")";
                }

                lcString = lcString + " and _file_insert<>'D'" + subbranchfilter;
                lcString = lcString + " " + productfilter;
                // The financial year is concatenated as a bare number compared with
                // year(insertiondate).
                lcString = lcString + " and year(insertiondate)=" + loVelmera.gnFinancialyear + " ";
                lcString += " )SQRTY ";

                if (tnParticularexchange == 1)
                {
                    // The exchange code is bound, not concatenated; upper is applied to the bound
                    // value when the query runs.
                    lcString = lcString + " WHERE exchange_flag =upper(:exchangef)";
                    laParameters.Add(new OracleParameter("exchangef", OracleDbType.Varchar2) { Value = tcExchangecode });
                }

                // UNION removes duplicate rows and adds branches found in FINANCIAL_SUMMARY from
                // tdStartdate onward.
                lcString += " UNION ";
                lcString += " SELECT distinct branch_code,branch_name,region_id,time_period,firmnumber FROM (";
                lcString += "Select branch_code,branch_name,REGION_ID,time_period,firmnumber,insertiondate,_file_insert from FINANCIAL_SUMMARY where idbi_contribute_amt>0";
                lcString = lcString + " and insertiondate>='" + tdStartdate.ToString("yyyy-MMM-dd") + "' and _file_insert<>'D'";
                lcString += ") subquery ";
                lcString += " where";
                lcString = lcString + " insertiondate>='" + tdStartdate.ToString("yyyy-MMM-dd") + "'";
                lcString += " and _file_insert<>'D' ";
                lcString += ") )";
                lcString += " WHERE";
                // The lower bound on time_period is a "YYYY-YYYY" string computed in SQL from the
                // fixed literal in this text, not from tdStartdate or tdEnddate. NVL substitutes
                // '2014-2015' when that subquery yields null, and the comparison is a string
                // comparison.
                lcString += " time_period>=NVL((Select DISTINCT Case when MONTH(To_Date(decode(upper('7/12/2016'),upper('REPLAY'),to_char(sysdate,'dd-Mon-yyyy')";
                lcString += " ,upper('Sysdate'),to_char(sysdate,'dd-Mon-yyyy'),'7/12/2016'),'DD-MM-RRRR')) >=8";
                lcString += " Then to_char(TO_NUMBER((to_date('7/12/2016','MM-DD-RRRR'))+INTERVAL '1'YEAR,'YYYY'))||'-'||";
                lcString += " to_char(TO_NUMBER((to_date('7/12/2016','MM-DD-RRRR'))+INTERVAL '1'YEAR,'YYYY')+1)";
                lcString += " ELSE to_char(TO_NUMBER(to_date('7/12/2016','MM-DD-RRRR'),'YYYY'))||'-'||";
                lcString += " to_char(TO_NUMBER(to_date('7/12/2016','MM-DD-RRRR'),'YYYY')+1) END FROM dual),'2014-2015')";

                if (string.IsNullOrEmpty(tcFirmfilter))
                {
                    lcString = lcString + " And nvl(firmnumber,1) = '" + loVelmera.gcFirmnumber + "'";
                }
                else
                {
                    lcString = lcString + " And nvl(firmnumber,1) in (" + BindInList(tcFirmfilter, "firmfb", laParameters) + ")";
                }

                lcString += "  order by branch_code";
                lcString += ") A ";
                // The right outer join keeps every branch and period of C even when no matching
                // row exists on the left. Wrapping both time periods in nvl to 'NA' lets null
                // periods match each other.
                lcString += ") subquery right outer join (";
                lcString = lcString + "(SELECT distinct branch_code,branch_name,region_id,time_period FROM FINANCIAL_SUMMARY WHERE _file_insert<>'D' " + zonelvlfilter + rogionlvlfilter;
                lcString += " and time_period>=NVL((Select DISTINCT Case when MONTH(To_Date(decode(upper('7/12/2016'),upper('REPLAY'),to_char(sysdate,'dd-Mon-yyyy')";
                lcString += " ,upper('Sysdate'),to_char(sysdate,'dd-Mon-yyyy'),'7/12/2016'),'DD-MM-RRRR')) >=8";
                lcString += " Then to_char(TO_NUMBER((to_date('7/12/2016','MM-DD-RRRR'))+INTERVAL '1'YEAR,'YYYY'))||'-'||";
                lcString += " to_char(TO_NUMBER((to_date('7/12/2016','MM-DD-RRRR'))+INTERVAL '1'YEAR,'YYYY')+1)";
                lcString += " ELSE to_char(TO_NUMBER(to_date('7/12/2016','MM-DD-RRRR'),'YYYY'))||'-'||";
                lcString += " to_char(TO_NUMBER(to_date('7/12/2016','MM-DD-RRRR'),'YYYY')+1)";
                lcString += " END FROM dual),'2014-2015')";
                lcString += " ) C";
                lcString += " ON subquery.branch_code = C.branch_code and nvl(subquery.time_period,'NA')=nvl(C.time_period,'NA')";

                // D1 is grouped by branch and period but joined on branch only, so each C row
                // matches the D1 rows for every period of that branch.
                lcString += " left outer join";
                lcString += " (Select branch_code,time_period,";
                // Rows are split at run_month 8: D1 sums run_month of 8 and above, while D2 below
                // sums lower months and also filters them in its WHERE clause.
                lcString += " sum(case when run_month";
                lcString += ">=8 then";
                lcString += " idbi_contribute_amt";
                lcString += " else 0 end)";
                lcString += " as HALF_AMT";
                lcString += ", count(*) as SECOND_HALF_CNT";
                lcString += ",";
                lcString += " sum(case when run_month";
                lcString += ">=8 then";
                lcString += " idbi_contribute_amt";
                lcString += " else 0 end)";
                lcString += " as SECOND_HALF_TOTAL";
                lcString += " from FINANCIAL_SUMMARY where _file_insert<>'D'";
                lcString += " group by branch_code,time_period)";
                lcString += " ";
                lcString += "D1 ON C.branch_code = D1.branch_code";

                lcString += " left outer join";
                lcString += " (Select branch_code,time_period,";
                lcString += " sum(case when run_month<8";
                lcString += " then";
                lcString += " idbi_contribute_amt";
                lcString += " else 0 end)";
                lcString += " as FIRST_HALF_AMT";
                lcString += ", count(*) as FIRST_HALF_CNT";
                lcString += ", ";
                lcString += " sum(case when run_month<8";
                lcString += " then";
                lcString += " idbi_contribute_amt";
                lcString += " else 0 end)";
                lcString += " as HALF_AMT";
                lcString += " from FINANCIAL_SUMMARY where _file_insert<>'D' and run_month<8";
                lcString += " group by branch_code,time_period)";
                lcString += " ";
                lcString += "D2 ON C.branch_code = D2.branch_code";
                // Unlike D1, D3 and D4, D2 also matches on time_period.
                lcString += " and C.time_period = D2.time_period";
                // Drops the D2 match for groups whose HALF_AMT is negative.
                lcString += " and nvl(D2.HALF_AMT,0)>=0";

                lcString += " left outer join";
                lcString += " (Select branch_code,time_period,";
                // D3 has no WHERE clause. Rows marked 'D' are still counted in CONVERSION_CNT,
                // while the CASE expressions keep them out of both sums.
                lcString += " sum(case when _file_insert<>'D'";
                lcString += " then";
                lcString += " contri_conversation_amt";
                lcString += " else 0 end)";
                lcString += " as CONVERSION_AMT";
                lcString += ", count(*) as CONVERSION_CNT";
                lcString += ",";
                lcString += " sum(case when _file_insert<>'D'";
                lcString += " then";
                lcString += " idbi_contribute_amt";
                lcString += " else 0 end)";
                lcString += " as CONTRIBUTE_AMT from FINANCIAL_SUMMARY";
                lcString += " group by branch_code,time_period)";
                lcString += " D3";
                lcString += " ON C.branch_code = D3.branch_code";

                lcString += " left outer join";
                lcString += " (Select branch_code,time_period,";
                // D4 sums only rows whose exchange_flag is not null; like D1 and D3 it is joined
                // on branch alone.
                lcString += " sum(case when exchange_flag";
                lcString += " is not null";
                lcString += " then idbi_contribute_amt";
                lcString += " else 0 end)";
                lcString += " as EXCHANGE_AMT";
                lcString += ", count(*) as EXCHANGE_CNT";
                lcString += ", ";
                lcString += " sum(case when exchange_flag";
                lcString += " is not null";
                lcString += " then idbi_contribute_amt";
                lcString += " else 0 end)";
                lcString += " as EXCHANGE_TOTAL";
                lcString += " from FINANCIAL_SUMMARY where _file_insert<>'D'";
                lcString += " group by branch_code,time_period)";
                lcString += " D4";
                lcString += " ON C.branch_code = D4.branch_code";
                // The final grouping is on C's columns, giving one row per branch and period,
                // ordered by branch then period.
                lcString += " group by C.branch_code,C.region_id,C.branch_name,C.time_period";
                lcString += " order by";
                lcString += " C.branch_code";
                lcString += ",";
                lcString += " C.time_period";
                lcString += " ASC";

                OracleCommand loCommand = new OracleCommand(lcString, loVelmera.gcConn);
                // Binding by name is needed because placeholders are added in SQL order but bound
                // from the list by name, and the exchange parameter is added in the middle of the
                // firm parameters.
                loCommand.BindByName = true;
                foreach (OracleParameter loParameter in laParameters)
                {
                    loCommand.Parameters.Add(loParameter);
                }
                // The adapter is stored on loVelmera, so it remains reachable after this method
                // returns.
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                loVelmera.moDataadapter.Fill(loProductdatatable);

                // The shared connection is closed after the fill, so the next caller must reopen
                // it.
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }

                // gcErrormessage also carries the success status, such as "no of rows read12",
                // with no space before the count.
                loVelmera.gcErrormessage = "no of rows read" + loProductdatatable.Rows.Count;
                return loProductdatatable;
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                // lnLinenumber stays 0 unless the stack trace contains "at line" after its first character.
                if (Regex.IsMatch(ex.StackTrace, "at line"))
                {
                    if (Regex.Match(ex.StackTrace, "at line").Index > 0)
                    {
                        int.TryParse(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnLinenumber);
                    }
                }
                // GetCurrentMethod is called inside this method, so the reported name is
                // getFinbranchdtsummary.
                loVelmera.gcErrormessage = "Error :" + ex.Message + Environment.NewLine + "Method Name:" + System.Reflection.MethodBase.GetCurrentMethod().Name + ", line no. " + lnLinenumber;
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                // The log receives the stack trace, the composed message, the firm number, the
                // user id joined directly to the login IP address, and the partial SQL.
                loVelmera.WriteToErrorLog("FIN-SUMMARY16", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcString);
                return null;
            }
        }

        /// <summary>
        /// Splits a tilde-separated list, adds one Varchar2 parameter per item named prefix plus
        /// index, and returns the matching placeholders joined by commas. An empty string still
        /// yields one parameter with an empty value, and a null list throws.
        /// </summary>
        internal static string BindInList(string tcList, string tcPrefix, List<OracleParameter> laParameters)
        {
            string[] laValues = tcList.Split('~');
            string[] laNames = new string[laValues.Length];
            for (int i = 0; i < laValues.Length; i++)
            {
                laNames[i] = ":" + tcPrefix + i;
                // Whitespace is trimmed before quotes, so " 'A' " becomes A, but "' A'" keeps the
                // inner space and becomes " A".
                laParameters.Add(new OracleParameter(tcPrefix + i, OracleDbType.Varchar2) { Value = laValues[i].Trim().Trim('\'') });
            }
            // For example, "X~Y" with prefix "zonef" returns ":zonef0,:zonef1".
            return string.Join(",", laNames);
        }
    }
}
