/*
 * Builds and runs one Oracle query that compares brokerage between a current and a previous date
 * range, grouped by exchange and settlement number. Filters come from three sources: the branch
 * and hierarchy settings on the shared loVelmera object, the method's own flags, and raw SQL
 * fragments passed by the caller. The connection in loVelmera.gcConn must already be open; this
 * code never opens it, and it closes it on failure. The result goes to moDatatable, or to
 * moDatatableprev in previous-year mode, and loVelmera.gcErrormessage carries either a row count
 * or the error text.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Velmera;
using Microsoft.VisualBasic;
using Oracle.ManagedDataAccess.Client;
namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// Returns nothing; output is the assigned DataTable field plus the status string in
        /// gcErrormessage. The int flags are tested against 0, 1 or ±6 as switches, and
        /// tcMainstring and tcSubstring are pasted into the WHERE clause unchanged.
        /// </summary>
        public void getcashbrokdatecompare(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype,
                string tcBooktypecode, int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate,
                DateTime tdEnddate, DateTime tdPrevstartdate, DateTime tdPrevenddate, int tnIgnorefirmnumber,
                int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring,
                string tcSubstring, string tcSaudatype, string tcMethodofdisplay, int tnDeductSubbrokerage,
                int tnPreviousyear, ldclasslibrary loVelmera, string tcFirmFilter)
        {
            // Declared outside the try so the catch block can pass whatever SQL text was built so
            // far to the error log.
            string lcSqlstring = string.Empty;

            try
            {
                // With a closed connection the method only sets the stored open-failure message
                // and leaves both result tables untouched.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = loVelmera.gcDbopenmessage;
                    return;
                }

                string lcVal = string.Empty;

                // The branch restriction is built only for branch ids whose first character is
                // "9", other than "92004"; for every other id lcVal stays empty and no branch
                // condition is added.
                if (loVelmera.gcBranchid.Substring(0, 1) == "9")
                {
                    if (loVelmera.gcBranchid != "92004")
                    {
                        // gnSubho == 1 takes the code list from gaSubbranchho, while any other
                        // value restricts to the single gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            lcVal = " AND branch_code IN ( ";

                            // Codes are quoted one by one, with a comma only when the next entry
                            // is non-blank; the list closes at the first blank entry or at the
                            // array end, e.g. {"A","B",""} gives " AND branch_code IN (  'A' , 'B'
                            // ) ".
                            for (int nArrLlp = 0; nArrLlp <= loVelmera.gaSubbranchho.Length - 1; nArrLlp++)
                            {
                                lcVal = lcVal + " '" + loVelmera.gaSubbranchho[nArrLlp] + "' ";

                                if ((nArrLlp + 1) <= (loVelmera.gaSubbranchho.Length - 1))
                                {
                                    if (loVelmera.gaSubbranchho[nArrLlp + 1].Trim() != string.Empty)
                                        lcVal = lcVal + ",";
                                    else
                                    {
                                        lcVal = lcVal + ") ";
                                        break;
                                    }
                                }
                                else
                                    lcVal = lcVal + ") ";
                            }

                            // Any one of the eight hierarchy flags adds a second OR group over
                            // gaSubbranchcode; the if-chain below picks one column by flag
                            // priority for all codes.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 ||
                                loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 ||
                                loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 ||
                                loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                // The always-false "1 = 2" seed lets every code be appended
                                // uniformly as " OR column = 'code'" without special-casing the
                                // first one.
                                lcVal = lcVal + " AND ( 1 = 2 ";

                                for (int nArrLlp = 0; nArrLlp <= loVelmera.gaSubbranchcode.Length - 1; nArrLlp++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcVal = lcVal + " OR family_code ='" + loVelmera.gaSubbranchcode[nArrLlp] + "' ";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcVal = lcVal + " OR sub_family_code ='" + loVelmera.gaSubbranchcode[nArrLlp] + "' ";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcVal = lcVal + " OR dealer_partner ='" + loVelmera.gaSubbranchcode[nArrLlp] + "' ";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcVal = lcVal + " OR cur_dealer_partner ='" + loVelmera.gaSubbranchcode[nArrLlp] + "' ";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // Cross-dealer mode matches a code in either
                                        // dealer_partner or sub_dealer.
                                        lcVal = lcVal + " OR dealer_partner ='" + loVelmera.gaSubbranchcode[nArrLlp] + "' OR sub_dealer='" + loVelmera.gaSubbranchcode[nArrLlp] + "' ";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcVal = lcVal + " OR team_leader ='" + loVelmera.gaSubbranchcode[nArrLlp] + "' ";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        // The introducer flag maps to tag_initials, while reaching
                                        // the final else, which happens when only the relationship
                                        // flag is set, compares the introducer column.
                                        lcVal = lcVal + " OR tag_initials ='" + loVelmera.gaSubbranchcode[nArrLlp] + "' ";
                                    }
                                    else
                                    {
                                        lcVal = lcVal + " OR introducer ='" + loVelmera.gaSubbranchcode[nArrLlp] + "' ";
                                    }

                                    // Uses the same stop rule as the branch loop, except the
                                    // separator is a space because each term already begins with
                                    // OR; the ") " closes the " AND ( " group.
                                    if ((nArrLlp + 1) <= (loVelmera.gaSubbranchcode.Length - 1))
                                    {
                                        if (loVelmera.gaSubbranchcode[nArrLlp + 1].Trim() != string.Empty)
                                            lcVal = lcVal + " ";
                                        else
                                        {
                                            lcVal = lcVal + ") ";
                                            break;
                                        }
                                    }
                                    else
                                        lcVal = lcVal + ") ";
                                }
                            }
                        }
                        else
                        {
                            lcVal = " AND branch_code ='" + loVelmera.gcBranchcode + "' ";
                        }
                    }
                }

                string lcMastBroktype = string.Empty;
                string lcMastBooktype = string.Empty;

                if (!string.IsNullOrWhiteSpace(tcExchangecode))
                {
                    // A comma-separated code list becomes a quoted IN list after doubling any
                    // single quotes, e.g. "NSE,BSE" gives " AND exchange IN ( 'NSE','BSE' ) ";
                    // tnEntireexchange != 0 drops the filter.
                    lcMastBroktype = (tnEntireexchange == 0) ? " AND exchange IN ( '" + tcExchangecode.Replace("'", "''").Replace(",", "','") + "' ) " : "";
                }

                if (!string.IsNullOrWhiteSpace(tcBooktypecode))
                {
                    // The booktype list applies only when both the exchange and booktype "entire"
                    // flags are 0.
                    lcMastBooktype = (tnEntireexchange == 0 && tnEntirebooktype == 0) ? " AND booktype IN ( '" + tcBooktypecode.Replace("'", "''").Replace(",", "','") + "' ) " : "";
                }

                string lcSettlementstring = "";

                // Settlement numbers are filtered only for a specific exchange and when the angle
                // is neither 6 nor -6; start 101 and end 105 give "settlement_no >='101' AND
                // settlement_no <='105'", and equal bounds give a single equality.
                if (tnEntireexchange == 0)
                {
                    if (Math.Abs(tnAngleselection) != 6)
                    {
                        if (tnStartsettlement == tnEndsettlement)
                        {
                            lcSettlementstring = " AND settlement_no ='" + tnStartsettlement + "'";
                        }
                        else
                        {
                            lcSettlementstring = " AND settlement_no >='" + tnStartsettlement + "' AND settlement_no <='" + tnEndsettlement + "'";
                        }
                    }
                }

                string lcBooktype = "'TDDELV','TDSPEC','BRDELV','VADELV'";
                string lcFirmstring = string.Empty;

                // For the BRDELV booktype, setting tnIgnorefirmnumber removes the firm condition
                // entirely. Otherwise it switches from the logged-in firm to the comma list in
                // tcFirmFilter, which must then be non-null or Replace throws into the catch
                // below.
                if (tnEntirebooktype == 0 && tcBooktypecode == "BRDELV")
                {
                    lcFirmstring = (tnIgnorefirmnumber == 0) ? (" AND firm_number ='" + loVelmera.gcFirmnumber + "' AND booktype IN (" + lcBooktype + ") ") : "";
                }
                else
                {
                    lcFirmstring = (tnIgnorefirmnumber == 0) ? " AND firm_number ='" + loVelmera.gcFirmnumber + "' " : " AND firm_number IN ( '" + tcFirmFilter.Replace("'", "''").Replace(",", "','") + "' ) ";
                }

                string lcSaudatstring = string.Empty;
                string lcSaudastr = "'I','N','S'";
                string lcSaudavariable = string.Empty;

                // Only these four trimmed, case-sensitive codes add a sauda_type condition; any
                // other value leaves lcSaudatstring empty.
                switch (tcSaudatype.Trim())
                {
                    case "ISB":
                        lcSaudavariable = "I";
                        lcSaudatstring = " AND sauda_type ='" + lcSaudavariable + "' ";
                        break;

                    case "BGL":
                        lcSaudavariable = "B";
                        lcSaudatstring = " AND sauda_type ='" + lcSaudavariable + "' ";
                        break;

                    case "DSB":
                        lcSaudavariable = "T";
                        lcSaudatstring = " AND sauda_type ='" + lcSaudavariable + "' ";
                        break;

                    case "TTM":
                        lcSaudavariable = "M";
                        lcSaudatstring = " AND sauda_type ='" + lcSaudavariable + "' ";
                        break;
                }

                string lcConVariable = string.Empty;
                string lcSconfdate = string.Empty;
                string lcSconperf = string.Empty;
                string lcSqueryy = string.Empty;
                string lcGroupby = string.Empty;

                // Angle ±1 reads the company-wise table and tests trade_date. Every other angle
                // reads the combined-settlement table, tests sauda_date, requires contract_no and
                // sett_type, and widens the sauda types counted in brkrage to include T and M.
                if (Math.Abs(tnAngleselection) == 1)
                {
                    lcSconfdate = "company_wise_fresh_temp_tables a WHERE 1 = 1";
                    lcSconperf = " AND a.firm_number IS NOT NULL";
                    lcSconperf += " AND a.exchange IS NOT NULL";
                    // The outer parentheses keep the OR from swallowing the ANDs appended later. A
                    // row passes if its date falls in the previous range, given as dd/MM/yyyy
                    // literals, or in the current range, given as bind variables.
                    lcConVariable = " AND (a.trade_date BETWEEN TO_DATE('" + tdPrevstartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY')";
                    lcConVariable = lcConVariable + " AND TO_DATE('" + tdPrevenddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY')";
                    lcConVariable = lcConVariable + " OR a.trade_date BETWEEN :tdStartdate AND :tdEnddate)";
                }
                else
                {
                    lcSaudastr = "'I','N','S','T','M'";
                    lcSconfdate = "combinedsettno_wise_fresh_temp_tables a WHERE 1 = 1";
                    lcSconperf = " AND a.firm_number IS NOT NULL";
                    lcSconperf += " AND a.exchange IS NOT NULL";
                    lcSconperf += " AND a.contract_no IS NOT NULL";
                    lcSconperf += " AND a.sett_type IS NOT NULL";
                    lcConVariable = " AND (a.sauda_date BETWEEN TO_DATE('" + tdPrevstartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY')";
                    lcConVariable = lcConVariable + " AND TO_DATE('" + tdPrevenddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY')";
                    lcConVariable = lcConVariable + " OR a.sauda_date BETWEEN :tdStartdate AND :tdEnddate)";
                }

                // Closes the IN list and CASE opened in the SELECT text, so brkrage counts only
                // for rows whose sauda_type is in lcSaudastr and adds 0 for all others.
                lcSqueryy = ") THEN brkrage ELSE 0 END) brkrage,";
                lcSqueryy += " SUM(turnover) turnover,";
                lcSqueryy += " SUM(rate_per_sebiregno) rate_per_sebiregno,";
                lcSqueryy += " SUM(subbrok_per_sebiregno) subbrok_per_sebiregno,";
                lcSqueryy += " SUM(lid) lid,";

                // Only exchange and settlement_no are grouped, so every other selected column has
                // to be an aggregate or an alias of one.
                lcGroupby = " GROUP BY a.exchange,";
                lcGroupby += "a.settlement_no";
                lcGroupby += " ORDER BY a.exchange,a.settlement_no";

                DataTable loDatatableprev = new DataTable();
                DataTable loDatatable = new DataTable();
                string lcSubpadqry = string.Empty;
                lcSqlstring = string.Empty;

                // The leading " curr_brkrage," names the SUM(CASE ...) placed just before this
                // list. Because the list is appended twice, the result holds each of its columns
                // twice. NVL turns null taxes into 0 before summing, and the *_total columns
                // repeat the same expressions.
                string lcColumnlist = " curr_brkrage,";
                lcColumnlist += " COUNT(DISTINCT a.contract_no) contracts,";
                lcColumnlist += " SUM(NVL(";
                lcColumnlist += "value_added_tax";
                lcColumnlist += ",0)) value_added_tax,";
                lcColumnlist += " SUM(NVL(sec_tran_tax";
                lcColumnlist += ",0)) sec_tran_tax,";
                lcColumnlist += " SUM(NVL(stt";
                lcColumnlist += ",0)) stt,";
                lcColumnlist += " SUM(NVL(surcharges_rs";
                lcColumnlist += ",0)) surcharges_rs,";
                lcColumnlist += " SUM(NVL(cess_on_service";
                lcColumnlist += ",0)) cess_on_service,";
                lcColumnlist += " SUM(NVL(";
                lcColumnlist += "value_added_tax";
                lcColumnlist += ",0)) value_added_tax_total,";
                lcColumnlist += " SUM(NVL(sec_tran_tax";
                lcColumnlist += ",0)) sec_tran_tax_total,";
                lcColumnlist += " SUM(NVL(stt";
                lcColumnlist += ",0)) stt_total,";
                lcColumnlist += " SUM(NVL(surcharges_rs";
                lcColumnlist += ",0)) surcharges_rs_total,";
                lcColumnlist += " SUM(NVL(cess_on_service";
                lcColumnlist += ",0)) cess_on_service_total,";
                lcColumnlist += " MAX(user_id) user_id,";
                lcColumnlist += " MAX(system_id) system_id,";

                // Previous-year mode reads brokerage_history and wraps sauda_type in NVL, so a
                // null sauda_type counts as 'N', which is in both lists, and its brokerage is
                // included.
                if (tnPreviousyear == 1)
                {
                    if (Math.Abs(tnAngleselection) == 1)
                    {
                        lcSubpadqry = " AND trade_date = TO_DATE('%s','DD/MM/YYYY') ";
                    }
                    else
                    {
                        lcSubpadqry = " AND sauda_date = TO_DATE('%s','DD/MM/YYYY') ";
                    }

                    lcSqlstring = lcSqlstring + "SELECT a.exchange,a.settlement_no,SUM(CASE WHEN NVL(a.sauda_type,'N') IN (" + lcSaudastr + lcSqueryy;
                }
                else
                {
                    // Without NVL, a null sauda_type fails the IN test and contributes 0 to
                    // brkrage.
                    lcSqlstring = lcSqlstring + "SELECT a.exchange,a.settlement_no,SUM(CASE WHEN a.sauda_type IN (" + lcSaudastr + lcSqueryy;
                }

                // Both period sums test a.trade_date, whichever date column the WHERE clause
                // filters on.
                lcSqlstring += " SUM(CASE WHEN a.trade_date BETWEEN";
                lcSqlstring = lcSqlstring + " TO_DATE('" + tdStartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY')";
                lcSqlstring = lcSqlstring + " AND TO_DATE('" + tdEnddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') THEN brkrage ELSE 0 END)";
                // branch_code is not grouped, so MAX picks one value per exchange/settlement
                // group.
                lcSqlstring = lcSqlstring + lcColumnlist + " MAX(branch_code) branch_code,";
                lcSqlstring += " SUM(CASE WHEN a.trade_date BETWEEN";
                lcSqlstring = lcSqlstring + " TO_DATE('" + tdPrevstartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY')";
                lcSqlstring = lcSqlstring + " AND TO_DATE('" + tdPrevenddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') THEN brkrage ELSE 0 END)";
                // The previous-range sum is followed by the second copy of the column list and
                // ends the SELECT list with batch_id, so no comma precedes FROM.
                lcSqlstring = lcSqlstring + lcColumnlist + " MAX(batch_id) batch_id";

                if (tnPreviousyear == 1)
                {
                    lcSqlstring = lcSqlstring + " FROM brokerage_history a WHERE 1 = 1" + lcSubpadqry + lcConVariable;
                    lcSqlstring += " AND a.brkrage IS NOT NULL";
                }
                else
                {
                    // lcSconfdate already ends with "WHERE 1 = 1", so every appended filter can
                    // start with AND.
                    lcSqlstring = lcSqlstring + " FROM " + lcSconfdate + lcConVariable;
                    lcSqlstring += " AND a.trade_date IS NOT NULL";
                }

                // Every fragment must be empty or begin with " AND"; tcMainstring and tcSubstring
                // from the caller are concatenated unchanged. lcGroupby must stay last because it
                // holds both GROUP BY and ORDER BY.
                lcSqlstring = lcSqlstring + lcSconperf + lcMastBroktype + lcMastBooktype + lcSettlementstring + lcFirmstring + tcMainstring + tcSubstring;
                lcSqlstring = lcSqlstring + lcSaudatstring + lcVal + lcGroupby;

                // Each call replaces the shared moDataadapter. The parameters are added in the
                // order :tdStartdate then :tdEnddate, matching their order in the text, because
                // ODP.NET binds by position unless BindByName is set. .Date drops the time of day.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("tdStartdate", tdStartdate.Date);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("tdEnddate", tdEnddate.Date);

                // The same query shape fills a different field per mode, so a previous-year call
                // does not overwrite moDatatable.
                if (tnPreviousyear == 1)
                {
                    loVelmera.moDataadapter.Fill(loDatatableprev);
                    moDatatableprev = loDatatableprev;
                    // gcErrormessage also carries the success status, so callers read the row
                    // count from it.
                    loVelmera.gcErrormessage = "Records Retrieved : " + loDatatableprev.Rows.Count.ToString();
                }
                else
                {
                    loVelmera.moDataadapter.Fill(loDatatable);
                    moDatatable = loDatatable;
                    loVelmera.gcErrormessage = "Records Retrieved : " + loDatatable.Rows.Count.ToString();
                }
            }
            catch (Exception loError)
            {
                int lnRow = 0;

                // The line number is taken from the ":line N" part of the stack trace, which
                // appears only when debug symbols are present; otherwise lnRow stays 0.
                if (Regex.IsMatch(loError.StackTrace, @":line\b"))
                {
                    if (Conversion.Val(Regex.Match(loError.StackTrace, @":line\b").Index) > 0)
                    {
                        int.TryParse(Regex.Match(loError.StackTrace, @":line\s*(\d+)").Groups[1].Value, out lnRow);
                    }
                }

                loVelmera.gcErrormessage = "Error : " + loError.Message + Environment.NewLine + "Error in Function: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Row : " + lnRow;

                // Closing the shared connection here makes later calls stop at the open-state
                // check at the top until the caller reopens it.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The log entry receives the SQL built up to the failure point, together with the
                // user id and login address joined into one value.
                loVelmera.WriteToErrorLog("BRKQRY", loError.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlstring);
            }
        }
    }
}
