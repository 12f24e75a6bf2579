/*
 * Builds and runs an Oracle query for budget details: one cash balance row per exchange and branch
 * from the cash ledger, combined with booked-profit rows per exchange, branch, exchange type,
 * product and segment from business transactions. getBudgetDetails checks process bitness and that
 * the shared connection held by the ldclasslibrary object is open. It then builds branch, exchange
 * and product filters from its parameters and that object's session fields, concatenates them into
 * SQL text, and fills a DataTable through the object's data adapter. Outcomes are reported through
 * gcErrormessage, failures return null, and the connection is closed whenever it was open. The two
 * private helpers double single quotes and turn a comma-separated string into a quoted SQL IN
 * list.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.OleDb;
using Velmera;
using Oracle.ManagedDataAccess.Client;
using System.Diagnostics;
using System.Reflection;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Each tnEntire flag set to 0 restricts the query by the matching code list, and any other
        /// value drops that filter. The connection is closed before returning, so callers must
        /// reopen gcConn before calling again.
        /// </summary>
        public DataTable getBudgetDetails(int tnEntireexchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, int tnEntireProduct, string tcProductcode, int tnAngleselection, ldclasslibrary loVelmera) 
        {
            // Declared outside the try so the catch block can pass whatever SQL text was built to
            // the error log.
            string loSql = string.Empty;
            
            DataTable loDataTable;

            try
            {
                // Only a 32-bit process on a 64-bit OS is rejected here; on a 32-bit OS this check
                // is skipped entirely.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "Please Run this application in 64 bit machine...";

                        //Close the Current connection
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        loDataTable = null;

                        return loDataTable;
                    }

                }

                // Nothing is closed on this path because the connection is not open.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection to database error";
                    loDataTable = null;
                    return loDataTable;
                }

                loDataTable = new System.Data.DataTable();
                
                string loBranchFilter = string.Empty;

                // The session branch restriction applies only to ids starting with "B" other than
                // "B0000001"; any other id leaves loBranchFilter empty. An empty gcBranchid makes
                // Substring throw, which ends in the catch block with a null result.
                if (loVelmera.gcBranchid.Substring(0, 1) == "B")
                {
                    if (loVelmera.gcBranchid != "B0000001")
                    {
                        // With gnSubho set to 1, an IN list is built from the 8-character codes in
                        // gaSubbranchho; otherwise a single 5-character match on gcBranchcode is
                        // used.
                        if (loVelmera.gnSubho == 1)
                        {
                            int i = 0;
                            loBranchFilter = " AND SUBSTR (TRIM (mst_clientmaster.clm_branch), 1, 8) IN (";

                            // The list ends at the first blank entry after the first element, e.g.
                            // {"B001","B002",""}: i=0 appends 'B001' and then a comma because
                            // "B002" is non-blank; i=1 appends 'B002' and then ")" because the
                            // next entry is blank, and the loop breaks. The result is IN ( 'B001',
                            // 'B002').
                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                loBranchFilter = loBranchFilter + " '" + EscapeSql(loVelmera.gaSubbranchho[i]) + "'";

                                if ((i + 1) <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    { loBranchFilter += ","; }
                                    else { loBranchFilter += ")"; break; }
                                }
                                else { loBranchFilter += ")"; }

                            }

                            // When any of these flags is 1, a second IN condition over
                            // gaSubbranchcode is ANDed on, so a client's branch must appear in
                            // both lists. Every branch of the if chain below appends the same
                            // text, so which flag is set does not change the SQL.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                
                                i = 0;
                                loBranchFilter += " AND SUBSTR (TRIM (mst_clientmaster.clm_branch), 1, 8) IN (";

                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        loBranchFilter = loBranchFilter + " '" + EscapeSql(loVelmera.gaSubbranchcode[i]) + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        loBranchFilter = loBranchFilter + " '" + EscapeSql(loVelmera.gaSubbranchcode[i]) + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        loBranchFilter = loBranchFilter + " '" + EscapeSql(loVelmera.gaSubbranchcode[i]) + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        loBranchFilter = loBranchFilter + " '" + EscapeSql(loVelmera.gaSubbranchcode[i]) + "'";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        loBranchFilter = loBranchFilter + " '" + EscapeSql(loVelmera.gaSubbranchcode[i]) + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        loBranchFilter = loBranchFilter + " '" + EscapeSql(loVelmera.gaSubbranchcode[i]) + "'";
                                    }
                                    else
                                    {
                                        loBranchFilter = loBranchFilter + " '" + EscapeSql(loVelmera.gaSubbranchcode[i]) + "'";
                                    }

                                    // Same closing rule as the first list: a comma before a
                                    // non-blank next entry, otherwise ")" and stop.
                                    if ((i + 1) <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        { loBranchFilter += ","; }
                                        else { loBranchFilter += ")"; break; }
                                    }
                                    else { loBranchFilter += ")"; }

                                }
                            }
                        }
                    
                        //for only particular branch
                        else
                        {
                            // Only the first 5 characters of the client's branch are compared
                            // here, unlike the 8 used by the list filters.
                            loBranchFilter = " AND SUBSTR (TRIM (mst_clientmaster.clm_branch), 1, 5) = '" + EscapeSql(loVelmera.gcBranchcode) + "'";
                        }
                    }
                }

                // With tcExchangecode "NSE,BSE", the filter becomes AND SUBSTR(...) IN
                // ('NSE','BSE'), and only when tnEntireexchange is 0.
                string lcExchangeFilter = tnEntireexchange == 0 ? " AND SUBSTR (TRIM (mst_clientmaster.clm_exchange), 1, 4) IN (" + QuoteSqlList(tcExchangecode) + ")" + "\n" : "";
                string lcScripmasterExchangeFilter = tnEntireexchange == 0 ? " AND SUBSTR (TRIM (mst_scripmaster.scp_exchange), 1, 4) IN (" + QuoteSqlList(tcExchangecode) + ")" + "\n" : "";

                string lcBranchFilter = tnEntirebranch == 0 ? " AND SUBSTR (TRIM (mst_clientmaster.clm_branch), 1, 8) IN (" + QuoteSqlList(tcBranchcode) + ")" + "\n" : "";

                string lcBranchFilterIPO = tnEntirebranch == 0 ? " AND SUBSTR (TRIM (IPO_BIDMASTER.BID_BRANCH), 1, 8) IN (" + QuoteSqlList(tcBranchcode) + ")" + "\n" : "";

                // Each product code must be the 4-character exchange prefix followed directly by
                // the series, because the two are concatenated before the IN test.
                string lcProduct = tnEntireProduct == 0 ? " AND SUBSTR (TRIM (mst_arsmaster.ars_exchange), 1, 4) || mst_arsmaster.ars_series IN (" + QuoteSqlList(tcProductcode) + ")" : "";

                // The first half of the union gives the cash balance as credit minus debit, summed
                // per exchange and branch. concatkey joins exchange, branch, 'CASH_EQ' and 'CMC'
                // into one string.
                loSql = "SELECT DISTINCT SUBSTR (TRIM (mst_clientmaster.clm_exchange), 1, 4) AS exchange, \n";
                loSql += "'CB' AS valueof, \n";
                loSql += "SUBSTR (TRIM (mst_clientmaster.clm_branch), 1, 8) AS branch, \n";
                loSql += "SUM (map_cashledger.ldg_creditamountbc - map_cashledger.ldg_debitamountbc) AS cbvalue, \n";
                loSql += "'CASH_EQ' AS exchangetype, \n";
                loSql += "'CMC' AS productname, \n";
                loSql += "'' AS segment,\n";
                loSql += "   '' as underlying, '' as type,    '' as strike,'' as expirydate,'' as instrument  \n";
                loSql += " ,SUBSTR (TRIM (mst_clientmaster.clm_exchange), 1, 4)  || SUBSTR (TRIM (mst_clientmaster.clm_branch), 1, 8)  ||   'CASH_EQ'   ||   'CMC' as concatkey \n";
                loSql += "FROM map_cashledger \n";
                loSql += "LEFT OUTER JOIN mst_clientmaster \n";
                loSql += "ON map_cashledger.ldg_account_code = mst_clientmaster.clm_sbu_code \n";
                // The firm is matched on the first two characters of gcFirmnumber only; the
                // financial year is numeric and inserted unquoted.
                loSql = loSql + "WHERE substr(map_cashledger.ldg_valuecode,1,2) = substr('" + EscapeSql(loVelmera.gcFirmnumber) + "'";
                loSql = loSql + ",1,2) \nAND map_cashledger.ldg_financial_year = " + loVelmera.gnFinancialyear + "\n";
                loSql = loSql + "AND map_cashledger.ldg_tradingcummargin = 0 \n";
                loSql = loSql + "AND map_cashledger.ldg_companycode = 1 \n";
                loSql = loSql + "AND map_cashledger.ldg_rowtype >= 0 \n";
                // Every filter fragment begins with AND, so their order after the fixed conditions
                // does not matter. The same fragments are applied to both halves of the union.
                loSql += loBranchFilter;
                loSql = loSql + "\n" + lcExchangeFilter + "\n" + lcBranchFilter + "\n" + lcProduct;
                loSql += " GROUP BY SUBSTR (TRIM (mst_clientmaster.clm_exchange), 1, 4), SUBSTR (TRIM (mst_clientmaster.clm_branch), 1, 8) \n";

                // UNION ALL keeps duplicate rows. Column names come from the first SELECT, so the
                // booked-profit sum appears under cbvalue, and this column order must stay aligned
                // with the first half.
                loSql += "UNION ALL ";
                loSql += "SELECT SUBSTR (TRIM(mst_clientmaster.clm_exchange), 1, 4)  AS exchange ";
                loSql += " ,'BOOKED_PROFIT' as valueof ";
                loSql += ", SUBSTR (TRIM (mst_clientmaster.clm_branch), 1, 8) AS branch ";
                loSql += ", SUM (adjustedprofitbooked) as bopvalue ";
                loSql += ", exchangetype ";
                loSql += ", productname ";
                loSql += ", segment ";
                loSql += ", '' as underlying ";
                loSql += ", '' as type ";
                loSql += ", '' as strike ";
                loSql += ", '' as expirydate ";
                loSql += ", '' as instrument ";
                loSql += " ,SUBSTR (TRIM (mst_clientmaster.clm_exchange), 1, 4)   || SUBSTR (TRIM (mst_clientmaster.clm_branch), 1, 8)  ";
                loSql += " ||   exchangetype  ||   productname  ||   segment as concatkey ";
                loSql += " FROM map_businesstransactions   ";
                loSql += " LEFT OUTER JOIN mst_clientmaster ON map_businesstransactions.clm_slice_code = mst_clientmaster.clm_sliceinternalcode";
                loSql = loSql + " WHERE substr(map_businesstransactions.financialvaluecode,1,2) = substr('" + EscapeSql(loVelmera.gcFirmnumber) + "'";
                loSql += ",1,2) ";
                loSql += loBranchFilter;
                loSql = loSql + "\n" + lcExchangeFilter + "\n" + lcBranchFilter + "\n" + lcProduct;
                loSql += " GROUP BY SUBSTR (TRIM (mst_clientmaster.clm_exchange), 1, 4)";
                loSql += " , SUBSTR (TRIM (mst_clientmaster.clm_branch), 1, 8)";
                loSql += "  ,exchangetype";
                loSql += "  ,productname";
                loSql += "  ,segment";


                // The adapter is kept on the shared object, replacing any previous one.
                loVelmera.moDataadapter = new OracleDataAdapter(loSql, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loDataTable);
                loVelmera.gcErrormessage = "Query Success. Number of Rows - " + loDataTable.Rows.Count.ToString();

                //Close the Current connection
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
            }
            catch (Exception ex)
            {
                int lnLine;

                lnLine = 0;
                // A line number is available only when the stack trace carries file and line
                // information; the first ":line N" match is used, and lnLine stays 0 otherwise.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @"([.:.*a-zA-Z0-9_ \-]:line \d+)"))
                {
                    if (Microsoft.VisualBasic.Conversion.Val(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @"([.:.*a-zA-Z0-9_ \-]:line \d+)").Index) > 0)
                    {
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnLine);
                    }
                }

                // The message is built from the exception text, the name of this method and the
                // line number, which is 0 when none was found.
                loVelmera.gcErrormessage = "Operation failed :" + ex.Message + Environment.NewLine + "Method Name :" + MethodInfo.GetCurrentMethod().Name + "Line No:" + lnLine;

                
                //Close the Current connection
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The log receives the user id concatenated with the login IP address, plus the
                // SQL text built so far.
                loVelmera.WriteToErrorLog(loVelmera.gcApplicationname, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, loSql);

                loDataTable = null;
            }

            return loDataTable;
        }

        private static string EscapeSql(string tcValue)
        {
            // Doubles each single quote so the value stays inside its SQL literal, e.g. O'Neil
            // becomes O''Neil; null passes through and concatenates as empty.
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }

        /// <summary>
        /// Example: " 'NSE,BSE' " is trimmed, loses its outer quotes and becomes 'NSE','BSE'. Items
        /// are not trimmed, so "A, B" yields 'A',' B'. A null tcList throws on Trim, and the
        /// caller's catch block handles it.
        /// </summary>
        private static string QuoteSqlList(string tcList)
        {
            string lcInner = tcList.Trim();
            if (lcInner.Length >= 2 && lcInner.StartsWith("'") && lcInner.EndsWith("'"))
            {
                lcInner = lcInner.Substring(1, lcInner.Length - 2);
            }
            return "'" + string.Join("','", lcInner.Split(',').Select(EscapeSql)) + "'";
        }
    }
}
