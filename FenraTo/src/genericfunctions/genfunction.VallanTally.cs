/*
 * Builds an Oracle query over MSAJAG.COMPUTE_LEDGER_MASTER from a set of UNION ALL row sections,
 * runs it on the open connection held by the Velmera object, and returns the rows as a DataTable.
 * The angle selection decides which sections go into the text. The caller's ledger and branch
 * filters and the cutoff date are pasted into each section. Every outcome is reported through
 * loVelmera.gcErrormessage. After the first check, each return path closes the shared connection
 * if it is open, so the caller has to reopen it before the next database call.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.IO.Ports;
using System.Security.Permissions;
using Oracle.ManagedDataAccess.Client;
using Microsoft.VisualBasic;
using System.Text.RegularExpressions;
using System.Data.Common;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns null on any failure, with the reason in gcErrormessage. On success it returns
        /// the filled table. Only tdTransactiondate, tcLedgerfilter, tcBranchfilter,
        /// tnAngleselection and tnIncludecustodian are placed into the SQL text.
        /// </summary>
        public System.Data.DataTable VallanTally(DateTime tdTransactiondate, string tcBillfilter, string tcLedgerfilter, string tcBranchfilter, Velmera.ldclasslibrary loVelmera, int tnAngleselection
           , string tcCashfilter, string tcFofilter, string tcBsemoneyfilter, string tcNsemoneyfilter, string tcFomoneyfilter, string tcInclchargesfilter, int tnIncludecustodian)
        {
            // Declared outside the try so the catch block can pass the partly or fully built
            // statement to the error log.
            string lcSqlStatement = string.Empty;
            System.Data.DataTable loDatatable = null;
            string lcBranchfilter;
            try
            {
                // This is the only early exit that leaves the connection as it is, because it is
                // already not open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "No database connection";
                    return null;
                }

                // Rejects a 32-bit process running on a 64-bit OS before any query text is built.
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "This Job should be executed in 64 bit mode";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;
                }

                // Angle 4 skips both filter checks, so it is the only selection allowed to arrive
                // with empty bill or ledger filters.
                if (tnAngleselection != 4)
                {
                    if (string.IsNullOrEmpty(tcBillfilter) == true)
                    {
                        loVelmera.gcErrormessage = "Bill filter is not available";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }

                    // The ledger filter is appended straight after each tradedate condition, so it
                    // has to be either empty or a complete condition fragment that starts with
                    // AND.
                    if (string.IsNullOrEmpty(tcLedgerfilter) == true)
                    {
                        loVelmera.gcErrormessage = "Ledger filter is not available";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }
                }
               
                // The table is created only after validation passes, so the early returns hand
                // back null rather than an empty table.
                loDatatable = new DataTable();
                lcBranchfilter = string.Empty;

                // With no branch list, lcBranchfilter stays empty and no branch condition is added
                // to any section.
                if (string.IsNullOrEmpty(tcBranchfilter) == false)
                {
                    // The list is inserted as the body of IN (...) after every single quote in it
                    // is doubled, so an input of B'1 becomes B''1 in the SQL text.
                    lcBranchfilter = " AND a.wc_branchcode IN (" + tcBranchfilter.Replace("'", "''") + ")";
                }

                // Any selection not matched by a case, 4 included, adds nothing here and leaves
                // lcSqlStatement empty when the adapter is created.
                switch (tnAngleselection)
                {
                    // Selection 1 joins five sections. Four are the CASH and non-CASH rows with
                    // SETTLEMENTNO in and not in ('C','N'). The fifth is futures rows from
                    // exchange codes NC and BC.
                    case 1:
                        // For portfolio
                        lcSqlStatement += " with valuation As(";
                        lcSqlStatement += " WITH Ltp AS( ";

                        // For portfolio valuations
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate, LTP*FACEVAL as lnamt, 0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip,wc_branchcode as lcBranchcode ";
                        // Under SQL three-valued logic, rows whose SCRIP_SYMBOL or SETTLEMENTNO is
                        // NULL match none of the four =, !=, IN and NOT IN sections.
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where SCRIP_SYMBOL =  'CASH' And SETTLEMENTNO In('C', 'N') ";
                        // The date is written with the 24-hour HH pattern so that it matches the
                        // HH24 mask in to_date. The comparison is strictly less than, so rows
                        // dated exactly at tdTransactiondate are left out.
                        lcSqlStatement += " and tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + tcLedgerfilter + lcBranchfilter + "";
                        lcSqlStatement += " UNION ALL ";
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate, LTP*FACEVAL as lnamt, 0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip, wc_branchcode as lcBranchcode ";
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where SCRIP_SYMBOL !=  'CASH' And SETTLEMENTNO In ('C', 'N') ";
                        lcSqlStatement += " and tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + tcLedgerfilter + lcBranchfilter + "";
                        lcSqlStatement += " UNION ALL ";

                        // For trading valuations
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate, LTP*FACEVAL as lnamt, 0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip, wc_branchcode as lcBranchcode ";
                        // These two sections repeat the portfolio ones with NOT IN, so together
                        // the four split the CASH and non-CASH rows by whether their settlement
                        // number is C or N.
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where SCRIP_SYMBOL =  'CASH' And SETTLEMENTNO not In ('C', 'N') ";
                        lcSqlStatement += " and tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + tcLedgerfilter + lcBranchfilter + "";
                        lcSqlStatement += " UNION ALL ";
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate, LTP*FACEVAL as lnamt, 0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip, wc_branchcode as lcBranchcode ";
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where SCRIP_SYMBOL !=  'CASH' And SETTLEMENTNO NOT In ('C', 'N') ";
                        lcSqlStatement += " and tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + tcLedgerfilter + lcBranchfilter + "";
                        lcSqlStatement += " UNION ALL ";
    
                        // For F O Valuations
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate, LTP*FACEVAL as lnamt, 0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip, wc_branchcode as lcBranchcode ";
                        // Only rows whose series starts with FUT, whose depository name is 'Normal
                        // Delivery' and whose exchange code is NC or BC are taken here.
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where EXHCODE in ('NC', 'BC')  and DEPOSITORYNAME = 'Normal Delivery' and series like 'FUT%' ";
                        // A trade_no of MARGINPOOLING lets a row through whatever its tradedate.
                        // The parentheses keep that OR from swallowing the ledger and branch
                        // filters that follow.
                        lcSqlStatement += " and ( tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + " or trade_no = 'MARGINPOOLING' ) " + tcLedgerfilter + lcBranchfilter + "";
                        
                        break;

                    // Selection 2 keeps only the sections of selection 1 with SETTLEMENTNO not in
                    // ('C','N'), plus the same futures section.
                    case 2:

                        lcSqlStatement += " with valuation As(";
                        lcSqlStatement += " WITH Ltp AS( ";

                        // For trading valuations
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate, LTP*FACEVAL as lnamt, 0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip, wc_branchcode as lcBranchcode ";
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where SCRIP_SYMBOL =  'CASH' And SETTLEMENTNO not In ('C', 'N') ";
                        lcSqlStatement += " and tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + tcLedgerfilter + lcBranchfilter + "";
                        lcSqlStatement += " UNION ALL ";
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate, LTP*FACEVAL as lnamt, 0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip, wc_branchcode as lcBranchcode ";
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where SCRIP_SYMBOL !=  'CASH' And SETTLEMENTNO NOT In ('C', 'N') ";
                        lcSqlStatement += " and tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + tcLedgerfilter + lcBranchfilter + "";
                        lcSqlStatement += " UNION ALL ";

                        // For F O Valuations
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate, LTP*FACEVAL as lnamt, 0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip, wc_branchcode as lcBranchcode ";
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where EXHCODE in ('NC', 'BC')  and DEPOSITORYNAME = 'Normal Delivery' and series like 'FUT%' ";
                        lcSqlStatement += " and ( tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + " or trade_no = 'MARGINPOOLING' ) " + tcLedgerfilter + lcBranchfilter + "";

                        break;

                    // Selection 3 keeps only the two sections with SETTLEMENTNO in ('C','N'), for
                    // CASH and non-CASH rows, and has no futures section.
                    case 3:
                        lcSqlStatement += " with valuation As(";
                        lcSqlStatement += " WITH Ltp AS( ";
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate,LTP*FACEVAL as lnamt, 0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip,wc_branchcode as lcBranchcode ";
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where SCRIP_SYMBOL =  'CASH' And SETTLEMENTNO in ('C','N') ";
                        lcSqlStatement += " and tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + tcLedgerfilter + lcBranchfilter + "";
                        lcSqlStatement += " UNION ALL ";
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate,LTP*FACEVAL as lnamt, 0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip,wc_branchcode as lcBranchcode ";
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where SCRIP_SYMBOL !=  'CASH' And SETTLEMENTNO in ('C','N') ";
                        lcSqlStatement += " and tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + tcLedgerfilter + lcBranchfilter + "";
                  
                        break;

                        // The first text added here extends an earlier condition using sett_no,
                        // TRANSCATEGORY and EXCHANGE. With tnIncludecustodian equal to 1, any row
                        // with TRANSCATEGORY 'B' passes. Otherwise a 'B' row passes on that clause
                        // only when EXCHANGE is 'MSE'. Rows on other exchanges pass either way.
                        case 22:

                        // For MCX Valuations
                        if (tnIncludecustodian == 1)
                            lcSqlStatement += " and ( sett_no in ( 'C' , 'N' ) or TRANSCATEGORY = 'B' OR EXCHANGE !='MSE' )   "; // Includes custodian report during MSE transfer trades
                        else
                            lcSqlStatement += " and ( sett_no in ( 'C' , 'N' ) or (TRANSCATEGORY = 'B' AND EXCHANGE = 'MSE') OR EXCHANGE !='MSE' )   "; // Includes custodian report during MSE transfer trades


                        // This adds the same cutoff, ledger filter and branch filter used by the
                        // other selections to the condition opened just above.
                        lcSqlStatement += "   and tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + tcLedgerfilter + lcBranchfilter + "";
                        lcSqlStatement += " UNION ALL ";
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate ,LTP*FACEVAL as lnamt, 0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip,wc_branchcode as lcBranchcode ";
                        // For exchange code BC, series other than FUTCUR and OPTCUR are valued as
                        // LTP*FACEVAL with a zero exchange amount.
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where EXHCODE in ('BC') and DEPOSITORYNAME = 'Normal Delivery' and series Not in ( 'FUTCUR','OPTCUR' ) "; 
                        lcSqlStatement += " and ( tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + " or trade_no = 'MARGINPOOLING' ) " + tcLedgerfilter + lcBranchfilter + "";
                        lcSqlStatement += " UNION ALL ";
                        // FUTCUR and OPTCUR rows divide both LTP and LTP_EXCH by 10000000 before
                        // multiplying by FACEVAL. For example, LTP 25000000 and FACEVAL 2 give
                        // lnamt 2.5 * 2 = 5. This is the only section that fills lnExchamt with a
                        // value other than 0.
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate ,(LTP/10000000)*FACEVAL as lnamt, (LTP_EXCH/10000000)*FACEVAL as lnExchamt , SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip,wc_branchcode as lcBranchcode ";
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where EXHCODE in ('BC') and DEPOSITORYNAME = 'Normal Delivery' and SERIES In ( 'FUTCUR','OPTCUR' ) "; 
                        lcSqlStatement += " and ( tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + " or trade_no = 'MARGINPOOLING' ) " + tcLedgerfilter + lcBranchfilter + "";

                        lcSqlStatement += " UNION ALL ";
                        // The BN sections repeat the BC pair: plain valuation for the other
                        // series, and scaled valuation for FUTCUR and OPTCUR.
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate ,LTP*FACEVAL as lnamt,  0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip,wc_branchcode as lcBranchcode ";
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where EXHCODE in ('BN') and DEPOSITORYNAME = 'Normal Delivery' and series Not in ( 'FUTCUR','OPTCUR' )  "; 
                        lcSqlStatement += " and ( tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + " or trade_no = 'MARGINPOOLING' ) " + tcLedgerfilter + lcBranchfilter + "";
                        lcSqlStatement += " UNION ALL ";
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate ,(LTP/10000000)*FACEVAL as lnamt, (LTP_EXCH/10000000)*FACEVAL as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip,wc_branchcode as lcBranchcode ";
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where EXHCODE in ('BN') and DEPOSITORYNAME = 'Normal Delivery' and SERIES In ( 'FUTCUR','OPTCUR' ) "; 
                        lcSqlStatement += " and ( tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + " or trade_no = 'MARGINPOOLING' ) " + tcLedgerfilter + lcBranchfilter + "";


                        lcSqlStatement += " UNION ALL ";
                        // The last section takes exchange code MX rows with series FUTCOM or
                        // OPTCOM, valued as LTP*FACEVAL.
                        lcSqlStatement += " SELECT ACTUALTRADEDATE as ldactualtradedate, TRADEDATE as ldtradedate ,LTP*FACEVAL as lnamt,  0 as lnExchamt, SM_CUST_CODE as lcPartycode, SCRIP_SYMBOL as lcScrip,wc_branchcode as lcBranchcode ";
                        lcSqlStatement += " FROM MSAJAG.COMPUTE_LEDGER_MASTER where EXHCODE in ('MX') and DEPOSITORYNAME = 'Normal Delivery' and series in ( 'FUTCOM','OPTCOM' ) "; 
                        lcSqlStatement += " and ( tradedate < to_date('" + tdTransactiondate.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS') " + " or trade_no = 'MARGINPOOLING' ) " + tcLedgerfilter + lcBranchfilter + "";
                        break; 
                }

                // The adapter is stored on loVelmera, which replaces any adapter that a previous
                // call left there.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlStatement, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loDatatable);
                // A caller can tell success from the message prefix and read the row count from
                // it. For example, 12 rows give "Success 12".
                loVelmera.gcErrormessage = "Success " + loDatatable.Rows.Count.ToString();
                // The connection is closed before the table is returned, so the table is the only
                // result left for the caller.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();

                return loDatatable;
            }
            catch (Exception locerror)
            {
                string lc_stackTrace = string.Empty;
                // Looks for a "line N" marker in the stack trace to show where the exception was
                // raised.
                if (Regex.IsMatch(locerror.StackTrace, @"line (\d+)"))
                {
                    // When the first match starts after position 0, the kept text begins six
                    // characters past that start. When there is no usable match, lc_stackTrace
                    // stays empty.
                    if (Regex.Match(locerror.StackTrace, @"line (\d+)").Index > 0)
                        lc_stackTrace = locerror.StackTrace.Substring(Regex.Match(locerror.StackTrace, @"line (\d+)").Index + 6);
                }

                // The message joins the exception text, a newline, the current method's name from
                // reflection, and the extracted stack-trace tail.
                loVelmera.gcErrormessage = "got exception " + locerror.Message + Environment.NewLine + "in" + System.Reflection.MethodBase.GetCurrentMethod().Name + " at line " + lc_stackTrace;
                // The log entry gets the fixed tag VallanTallyCheckSummaryMismatch, the full stack
                // trace, the composed message, the firm number and the SQL built so far. Someone
                // reading the log can see how far the query text had been built.
                loVelmera.WriteToErrorLog("VallanTallyCheckSummaryMismatch", locerror.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, string.Empty, lcSqlStatement);

                // This close runs on the failure path too, so the connection state after a call
                // does not depend on whether the query worked.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();

                // A null return here looks the same as a validation failure, so callers have to
                // read gcErrormessage to tell the two apart.
                return null;
            }
        }
    }
}
