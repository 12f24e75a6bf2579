/*
 * Sums BROKERAGEAMT per bill date and per derived exchange over a date range, and returns the
 * result as a DataTable filled through the shared Oracle connection held on loVelmera. For branch
 * ids starting with "S", other than "SA3AAAA", it first builds one or two optional SQL fragments
 * from the session arrays and flags: a firm filter, and an OR group over family, dealer, team lead
 * and similar columns. It then adds them to a fixed query. On a failed precondition or an
 * exception it sets gcErrormessage and returns null; on success the connection is left open.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
namespace brokerage
{
    public partial class brokqry
    {
        public DataTable getCommdelturnover(System.DateTime tdStartdate, System.DateTime tdEnddate, Velmera.ldclasslibrary loVelmera, int tnAngleselection)
        {
            DataTable loDatatable = new DataTable();
            string lcQuery=string.Empty;
            string lcscheme = "";
            string lcSchemedel = string.Empty;
            int lnI;
            int lnError;

            try
            {
                // The connection must already be open; here null is returned without closing
                // anything.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "117";
                    return null;
                }

                // A 32-bit process on a 64-bit OS is refused, and the connection is closed, so the
                // caller must reopen it before trying again.
                if (Environment.Is64BitOperatingSystem && !(Environment.Is64BitProcess))
                {
                    loVelmera.gcErrormessage = "105";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;
                }

                // An empty gcBranchid makes Substring throw, and the catch below handles it. For
                // branch ids outside this branch, both fragments stay empty and only the firm list
                // at the end of the WHERE clause limits rows.
                if (loVelmera.gcBranchid.Substring(0, 1) == "S")
                {
                    if (loVelmera.gcBranchid != "SA3AAAA")
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            lnI = 1;
                            lcscheme += "AND BR.FIRMNO IN  (";
                            // Builds an IN list and stops at the first blank entry. For
                            // {"A1","B2",""}, index 0 adds 'A1' and a comma because "B2" is not
                            // blank. Index 1 adds 'B2' and then ")" because the next entry is
                            // blank. The result is IN ( 'A1' , 'B2' ).
                            for (lnI = 0; lnI <= loVelmera.gaSubbranchho.Length - 1; lnI++)
                            {
                                // Doubling single quotes keeps each value inside its SQL string
                                // literal.
                                lcscheme += " \'" + (loVelmera.gaSubbranchho[lnI] ?? string.Empty).Replace("'", "''") + "\' ";
                                if (lnI + 1 <= loVelmera.gaSubbranchho.Length - 1) //---Value if the array has more value
                                {
                                    //---Check If next index has value 
                                    if (loVelmera.gaSubbranchho[lnI + 1].Trim() != string.Empty)
                                        lcscheme += ",";
                                    else
                                    {
                                        lcscheme += ") \r\n" +
                                                           "                                                       \n";
                                        break;
                                        //---Else array is empty shouldnnot loop
                                    }
                                }
                                else
                                    lcscheme += ") \r\n";
                            }
                            // The OR group is built only when at least one of these eight flags is
                            // 1.
                            if (loVelmera.gnFamilyfilter == 1 ||
                                 loVelmera.gnSubFamilyfilter == 1 ||
                                 loVelmera.gnDealerfilter == 1 ||
                                 loVelmera.gnTeamleaderfilter == 1 ||
                                 loVelmera.gnIntroducerfilter == 1 ||
                                 loVelmera.gnRelationshipfilter == 1 ||
                                 loVelmera.gnCurDealerfilter == 1 ||
                                 loVelmera.gnCrossdealerfilter == 1)
                            {
                                lnI = 0;
                                lcSchemedel += "AND (";

                                for (lnI = 0; lnI <= loVelmera.gaSubbranchcode.Length - 1; lnI++)
                                {
                                    string lcCode = (loVelmera.gaSubbranchcode[lnI] ?? string.Empty).Replace("'", "''");
                                    // The first set flag in this chain picks the column for every
                                    // code. The final else is reached only when the relationship
                                    // flag is the one set.
                                    if (loVelmera.gnFamilyfilter == 1)
                                        lcSchemedel += "	BR.FAMILY  = \'" + lcCode + "\' ";
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                        lcSchemedel += "	BR.SUBFAMILY  = \'" + lcCode + "\' ";
                                    else if (loVelmera.gnDealerfilter == 1)
                                        lcSchemedel += "	BR.DEALERCODE  = \'" + lcCode + "\' ";
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                        lcSchemedel += "	BR.CUR = \'" + lcCode + "\' ";
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                        lcSchemedel += "	BR.DEALERCODE  = \'" + lcCode + "\' " +
                                                            "	AND BR.CROSSDEALER = \'" + lcCode + "\' ";
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                        lcSchemedel += "	BR.TEAMLEAD  = \'" + lcCode + "\' ";
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                        lcSchemedel += "	BR.INTRODUCEDBY  = \'" + lcCode + "\' ";
                                    else
                                        lcSchemedel += "	BR.RELATION  = \'" + lcCode + "\' ";

                                    // Codes are joined with OR and the group closes at the first
                                    // blank code or at the array end. For {"D1","D2"} with the
                                    // dealer flag set, the result is AND ( BR.DEALERCODE = 'D1' OR
                                    // BR.DEALERCODE = 'D2' ).
                                    if (lnI + 1 <= loVelmera.gaSubbranchcode.Length - 1) //---Value if the array has more value
                                    {
                                        //---Check If next index has value 
                                        if (loVelmera.gaSubbranchcode[lnI + 1].Trim() != string.Empty)
                                            lcSchemedel += " OR ";
                                        else
                                        {
                                            lcSchemedel += ") \r\n" +
                                                             "                                                       \n";
                                            break;
                                            //---Else array is empty shouldnnot loop
                                        }
                                    }
                                    else
                                        lcSchemedel += ") \r\n";
                                }
                            }
                        }
                        else
                        {
                            // Without sub-head-office mode the filter narrows to the single firm
                            // in gcBranchcode.
                            lcscheme = "AND BR.FIRMNO  = \'" + (loVelmera.gcBranchcode ?? string.Empty).Replace("'", "''") + "\' ";
                        }
                    }
                }

                // BILLEXCLUDE 'N' keeps the stored exchange. With 'Y', BO is reported as NSE and
                // EQ as BSE. Any other combination yields NULL, and those rows are summed together
                // under a NULL exchange.
                lcQuery = "  SELECT BILLDATE, CASE WHEN BR.BILLEXCLUDE='N' THEN BR.EXCHANGE WHEN BR.BILLEXCLUDE='Y'  AND " +
                          "  BR.EXCHANGE='BO' THEN 'NSE' WHEN BR.BILLEXCLUDE='Y' AND BR.EXCHANGE='EQ' THEN 'BSE' END AS EXCHANGE,SUM(BROKERAGEAMT) AS BROKERAGEAMT  \n";
                lcQuery = lcQuery +
                          "  FROM BROKERAGEREPORTNEW BR, FIRMMASTER FM \n";
                // The firm filter is rewritten onto FM.FIRMNO. Because of the join condition,
                // FM.FIRMNO always equals BR.FIRMNO.
                lcQuery = lcQuery +
                          "  WHERE BR.FIRMNO = FM.FIRMNO    \n" +
                          lcscheme.Replace("BR.FIRMNO", "FM.FIRMNO");
                // Both dates are written as dd/MM/yyyy to match the TO_DATE mask, which drops the
                // time of day. BETWEEN includes both ends.
                lcQuery = lcQuery +
                          "  AND BR.BILLDATE BETWEEN TO_DATE('" + tdStartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') AND TO_DATE('" + tdEnddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') \n";
                lcQuery = lcQuery +
                          "  AND BR.BROKENTRYFLAG = 'Y' \n";
                lcQuery = lcQuery +
                         "	AND BR.SCRIP <> 'BULK/URGENT' \n";

                // This firm list is always added, even when the branch fragments above are empty.
                lcQuery = lcQuery +
                                      "	AND BR.FIRMNO IN (" + loVelmera.gcFirmnumber + ")  \n";

                lcQuery = lcQuery +
                        lcSchemedel +
                        "                                                       \n";

                // The GROUP BY must repeat the exchange CASE exactly as in the SELECT, so a change
                // to one must be made in both.
                lcQuery = lcQuery +
                         "                  GROUP BY BR.BILLDATE ,CASE WHEN BR.BILLEXCLUDE='N' THEN BR.EXCHANGE WHEN BR.BILLEXCLUDE='Y'  AND \n" +
                         "                   BR.EXCHANGE='BO' THEN 'NSE' WHEN BR.BILLEXCLUDE='Y' AND BR.EXCHANGE='EQ' THEN 'BSE' END    \n";

                // Column 1 is BILLDATE, so rows come out in date order.
                lcQuery = lcQuery +
                       "	ORDER BY 1 \n";
                // The new adapter replaces whatever adapter was previously stored on loVelmera.
                loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loDatatable);
                return loDatatable;
            }
            catch (Exception loEx)
            {
                // lnError stays 0 when the stack trace carries no "line N" text. Otherwise it
                // takes the first line number found.
                lnError = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(loEx.StackTrace, "line") == true)
                {
                    if (System.Text.RegularExpressions.Regex.Match(loEx.StackTrace, "line").Index > 0)
                    {
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(loEx.StackTrace, @"line (\d+)").Groups[1].Value, out lnError);
                    }
                }
                // The message joins the exception text, this method's name from reflection and the
                // extracted line number.
                loVelmera.gcErrormessage = "Error: " + loEx.Message + Environment.NewLine + "Error No:" + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                             " -- " + lnError;
                // The full query text is logged, so the failing SQL can be inspected.
                loVelmera.WriteToErrorLog("BR004 CLIENT LEG PAYOUT/COLLECTION", loEx.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "", lcQuery);
                // The connection is closed on any error, so the open-connection check at the top
                // will fail until the caller reopens it.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();
                return null;
            }
        }
    }
}
