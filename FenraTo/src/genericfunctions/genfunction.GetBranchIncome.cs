/*
 * Runs a branch income report query against Oracle over the connection held in loVelmera and
 * returns the rows as a DataTable, or null with a reason in loVelmera.gcErrormessage. It first
 * checks that the connection is open, that a 64-bit OS is not running a 32-bit process, and that a
 * firm filter exists when firms are ignored. It then builds an optional firm restriction from the
 * branch settings and assembles the SQL by concatenation. The table is filled through an
 * OracleDataAdapter stored back on loVelmera. After the first check, every return closes the
 * connection if it is open, so the caller must reopen it before the next call.
 */
using System;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// tcMainstring and tcSubstring are pasted into the WHERE clause as raw SQL, so each must
        /// be empty or start with its own leading space and AND. tcFirmfilter is only checked for
        /// emptiness when tnIgnorefirmnumber is 1.
        /// </summary>
        public DataTable getBranchIncome(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend,string tcDbfalias, string tcMainstring, string tcSubstring, string tcFirmfilter, Velmera.ldclasslibrary loVelmera)
        {

            DataTable moDataset = new DataTable();
            string lcWherecondition;
            string mcCommand = string.Empty;
            int lnlinenumber;
            try
            {
                // The connection is left untouched here, since the caller owns opening it.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection is closed. Please try again.";
                    return null;
                }
                // On a 32-bit OS this check is skipped, so only a 32-bit process on a 64-bit OS is
                // rejected.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "Binary Type is 32-bit and environment is 64-bit in BranchIncome Please contact IT Support.";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }
                if (tnIgnorefirmnumber == 1 && string.IsNullOrEmpty(tcFirmfilter) == true)
                {
                    loVelmera.gcErrormessage = "Branch Firms not found please contact IT Support";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                lcWherecondition = "";
                // Only branch ids starting with "1" get a firm restriction, and "107051" is
                // excluded from it. Any other id leaves lcWherecondition empty, so no firm filter
                // applies. An empty gcBranchid makes Substring throw, which lands in the catch
                // below.
                if (loVelmera.gcBranchid.Substring(0, 1) == "1")
                {
                    if (loVelmera.gcBranchid != "107051")
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            // Builds an OR list that matches the first five characters of
                            // firm_number against each gaSubbranchho entry. It stops at the first
                            // blank entry after the current one. For example, ["10701","10702",""]
                            // gives "AND (substr(a.firm_number,1,5)='10701'  OR
                            // substr(a.firm_number,1,5)='10702'  )". The blank third entry closes
                            // the bracket and breaks the loop.
                            lnlinenumber = 0;
                            lcWherecondition = "AND (";
                            for (lnlinenumber = 0; lnlinenumber <= loVelmera.gaSubbranchho.Length - 1; lnlinenumber++)
                            {
                                lcWherecondition = lcWherecondition + "substr(a.firm_number,1,5)='" + loVelmera.gaSubbranchho[lnlinenumber] + "' ";
                                // Looks ahead one entry, so the last entry of the array never adds
                                // " OR " or the closing bracket inside the loop.
                                if (lnlinenumber + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[lnlinenumber + 1].Trim() != string.Empty)
                                    {
                                        lcWherecondition = lcWherecondition + " OR ";
                                    }
                                    else
                                    {
                                        lcWherecondition = lcWherecondition + " )";
                                        break;
                                    }

                                }
                            }
                            // An empty array leaves only "AND (", and "1=0" makes the filter match
                            // no rows rather than produce invalid SQL.
                            if (lcWherecondition == "AND (")
                            {
                                lcWherecondition = lcWherecondition + "1=0";
                            }
                            // When the loop runs to the last entry without meeting a blank one,
                            // the bracket is still open and is closed here.
                            if (!lcWherecondition.EndsWith(")"))
                            {
                                lcWherecondition = lcWherecondition + " )";
                            }

                        }
                        else
                        {
                            // gcBranchcode is inserted as raw text inside IN (...), so it must
                            // already be a SQL-ready list of codes.
                            lcWherecondition = "AND a.firm_number in (select firm_number from branches where branch_code in (" + loVelmera.gcBranchcode + "))";
                        }
                    }
                }

                mcCommand = "SELECT  a.master_statement_group_head AS \"Group\",";
                mcCommand = mcCommand + "a.statement_group_head \"Main\",";
                mcCommand = mcCommand + "a.display_head \"Overhead\",";
                mcCommand = mcCommand + "d.firm_code_head \"Division\",";
                mcCommand = mcCommand + "nvl(b.firm_name,'') AS \"Branch\",";
                mcCommand = mcCommand + "a.amount AS Amount,";
                mcCommand = mcCommand + "a.lcy_amount AS Amount,";
                mcCommand = mcCommand + "a.fymonthnum,";
                mcCommand = mcCommand + "f.business_start_date";
                // The inner subquery selects distinct ledger rows with their statement mapping.
                // They are filtered by statement number, the caller's conditions, turn_off,
                // quantity_column, the date range, the firm condition, the financial year and the
                // ifrs flag.
                mcCommand = mcCommand + "    FROM   (SELECT DISTINCT a.firm_number,";
                mcCommand = mcCommand + "a.currency_code,";
                mcCommand = mcCommand + "a.currency_rate,";
                mcCommand = mcCommand + "a.stat_num,";
                mcCommand = mcCommand + "b.master_statement_group_head,";
                mcCommand = mcCommand + "b.statement_group_head,";
                mcCommand = mcCommand + "b.nature,";
                mcCommand = mcCommand + "b.header,";
                mcCommand = mcCommand + "b.total_op,";
                mcCommand = mcCommand + "a.gl_code,";
                mcCommand = mcCommand + "b.total_dr,";
                mcCommand = mcCommand + "b.total_cr,";
                mcCommand = mcCommand + "a.lcy_amount,";
                mcCommand = mcCommand + "a.amount,";
                mcCommand = mcCommand + "a.month_num,";
                mcCommand = mcCommand + "a.month_name,";
                mcCommand = mcCommand + "a.gl_code_desc,";
                mcCommand = mcCommand + "a.financial_year,";
                mcCommand = mcCommand + "a.fymonthnum,";
                mcCommand = mcCommand + "a.statement_mapping_id,";
                mcCommand = mcCommand + "a.account_code,";
                mcCommand = mcCommand + "a.company_code,";
                mcCommand = mcCommand + "a.category_code,";
                mcCommand = mcCommand + "a.department_head_code,";
                mcCommand = mcCommand + "a.product_line_code,";
                mcCommand = mcCommand + "a.event_code,";
                mcCommand = mcCommand + "a.project_code,";
                mcCommand = mcCommand + "a.board_type_code,";
                mcCommand = mcCommand + "a.semi_category_code,";
                mcCommand = mcCommand + "a.reference_document_number,";
                mcCommand = mcCommand + "a.empty1";
                mcCommand = mcCommand + "       FROM   processed_data_auditing_ctry_pbl1 a";
                mcCommand = mcCommand + "             LEFT OUTER JOIN statement_mapping b";
                mcCommand = mcCommand + "                    ON b.mappingid = a.statement_mapping_id";
                mcCommand = mcCommand + " 	LEFT OUTER JOIN gl_master c on c.gl_code = a.gl_code ";
                mcCommand = mcCommand + " 	WHERE   ";
                // The caller's strings follow "a.stat_num = 1" with no separator added.
                mcCommand = mcCommand + " a.stat_num = 1" + tcMainstring + tcSubstring;
                mcCommand = mcCommand + " AND nvl(b.turn_off,0)!=1";
                mcCommand = mcCommand + " AND Nvl(quantity_column,0) <> 1";
                // Dates are sent as text literals of day, month abbreviation and four-digit year.
                // The month name comes from the current thread culture, and Oracle converts the
                // literal using the session's date format.
                mcCommand = mcCommand + " AND a.transaction_date >= '" + tdStartdate.ToString("dd-MMM-yyyy") + "'";
                mcCommand = mcCommand + " AND a.transaction_date <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "'";
                // An empty firm condition adds only spaces here.
                mcCommand = mcCommand + " " + lcWherecondition + "";
                // The financial year comes from loVelmera rather than from the date parameters.
                mcCommand = mcCommand + " AND a. financial_year = " + loVelmera.gnFinancialyear + "";
                mcCommand = mcCommand + " AND nvl(b.ifrs,0) <> 1 ) a";
                // Rejoins the same table on mapping id, year and fiscal month. Each matching row
                // of b repeats the row of a.
                mcCommand = mcCommand + "  LEFT OUTER JOIN processed_data_auditing_ctry_pbl1 b";
                mcCommand = mcCommand + "             ON b.statement_mapping_id = a.statement_mapping_id";
                mcCommand = mcCommand + "                AND b.financial_year = a.financial_year";
                mcCommand = mcCommand + "                AND b.fymonthnum = a.fymonthnum";
                // Division text comes from lookupdata rows with primarylookupdataid 13, matched on
                // the department head code.
                mcCommand = mcCommand + "  LEFT OUTER JOIN lookupdata d";
                mcCommand = mcCommand + "               ON d.code = a.department_head_code";
                mcCommand = mcCommand + "                  AND d.primarylookupdataid = 13";
                mcCommand = mcCommand + "  LEFT OUTER JOIN lookupdata e";
                mcCommand = mcCommand + "               ON e.code = a.product_line_code";
                mcCommand = mcCommand + "                  AND e.primarylookupdataid = 52";
                // business_start_date is matched per department through d.code. A department with
                // several distinct start dates or statuses yields several rows.
                mcCommand = mcCommand + "  LEFT OUTER JOIN (select distinct business_start_date,firm_status,department_code from business_control) f";
                mcCommand = mcCommand + "               ON d.code = f.department_code";
                mcCommand = mcCommand + " LEFT OUTER JOIN";
                mcCommand = mcCommand + " (";
                // Currency rates are keyed by firm, currency, year and fiscal month.
                // accounting_calendar maps each rate's monthnum to the fymonthnum used by the
                // ledger rows.
                mcCommand = mcCommand + " SELECT DISTINCT a.firm_number, a.currency_code, a.rate, a.financial_year, b.fymonthnum";
                mcCommand = mcCommand + " FROM currency_master a";
                mcCommand = mcCommand + " LEFT OUTER JOIN accounting_calendar b";
                mcCommand = mcCommand + " ON(a.financial_year = b.financial_year AND a.monthnum = b.monthnum)";
                mcCommand = mcCommand + " ) h";
                mcCommand = mcCommand + " ON(a.firm_number = h.firm_number AND a.currency_code = h.currency_code AND a.financial_year = h.financial_year AND a.fymonthnum= h.fymonthnum)";
                mcCommand = mcCommand + "   LEFT OUTER JOIN lookupdata g ON g.multiflagfield = e .multiflag and g.flag=9";
                mcCommand = mcCommand + " ) LD";
                // RD holds branches that are neither master nor head office and that have both a
                // firm number and an integrationid.
                mcCommand = mcCommand + "    left outer join";
                mcCommand = mcCommand + "    (";
                mcCommand = mcCommand + "     SELECT DISTINCT firm_number,";
                mcCommand = mcCommand + "     firm_name,";
                mcCommand = mcCommand + "  cast(integrationid as int) as integrationid";
                mcCommand = mcCommand + "     FROM branches";
                mcCommand = mcCommand + "     WHERE nvl(master_ho, 0) != 1";
                mcCommand = mcCommand + "     and nvl(Ho,0) !=1";
                mcCommand = mcCommand + "     and firm_number is not null";
                mcCommand = mcCommand + "     and integrationid is not null";
                mcCommand = mcCommand + "     )  RD";
                // The OR brings in the branch with firm number '100010000' for every LD row,
                // whatever its integrationid.
                mcCommand = mcCommand + "    ON (RD.integrationid=LD.master_ho OR RD.firm_number= '100010000')";

                //Creating an OracleDataAdapter
                loVelmera.moDataadapter = new OracleDataAdapter(mcCommand, loVelmera.gcConn);

                //Filling Data in DataSet
                loVelmera.moDataadapter.Fill(moDataset);
                // On success gcErrormessage carries the row count rather than an error. Only a
                // null return signals failure.
                loVelmera.gcErrormessage = "VIEW ROW COUNT: " + moDataset.Rows.Count;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return moDataset;

            }
            catch (Exception ex)
            {
                // Defaults to 0 when the stack trace has no ":line N" part, which happens when no
                // line information is available.
                lnlinenumber = 0;
                // The first pattern requires the trace to end with text after ":line ". The second
                // pattern then takes the digits from the first ":line N" in the trace.
                if (Regex.IsMatch(ex.StackTrace, @"(?<=:line )[^;^$]+$"))
                {
                    if (Regex.Match(ex.StackTrace, @"(?<=:line )[^;^$]+$").Index > 0)
                    {
                        int.TryParse(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnlinenumber);
                    }
                }
                // The recorded method name comes from reflection on the running method.
                loVelmera.gcErrormessage = "Error: " + ex.Message + System.Environment.NewLine + "MethodName: " + MethodBase.GetCurrentMethod().Name + " Linenumber: " + lnlinenumber;
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Logs the stack trace, message, firm number, and the user id joined to the login
                // IP. It also logs mcCommand, which holds the SQL built so far, or is empty if the
                // failure came before building began.
                loVelmera.WriteToErrorLog("Noname1375", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress,mcCommand);
                // Callers get null on any exception and must read gcErrormessage for the reason.
                return null;
            }
        }
    }
}
