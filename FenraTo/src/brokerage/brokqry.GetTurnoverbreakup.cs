/*
 * Builds and runs one Oracle query that breaks trade counts down by brokerage type, series and
 * scheme for a date range, and returns the rows as a DataTable, or null on failure.
 * getTurnoverbreakup first checks the shared connection on loVelmera and the process bitness. It
 * then turns the branch and filter settings on loVelmera into two SQL fragments, lcZwhere and
 * lcZwhere1. tnAngleselection picks one of two statement shapes, each a UNION ALL of
 * exchange-broker trades and clearing-broker trades matched to open Scheme_Det rows; shape 2 also
 * narrows the sub-brokers and the brokerage type. Every text value taken from loVelmera passes
 * through QuoteSqlText before it is concatenated, and refusals and errors are reported through
 * loVelmera.gcErrormessage.
 */
using Velmera;
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using System.Data.Common;
using System.Linq;
namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// Returns the filled table, or null when the connection is not open, when a 32-bit process
        /// runs on a 64-bit system, or when anything throws; in each null case the reason is left
        /// in loVelmera.gcErrormessage. Only tnAngleselection values 1 and 2 build a statement.
        /// </summary>
        public DataTable getTurnoverbreakup(DateTime tdStartdate, DateTime tdEnddate, ldclasslibrary loVelmera, int tnAngleselection)
        {
            // Declared outside the try block so the catch block can pass the statement text, even
            // if only partly built, to the error log.
            string lcSQLStmt = string.Empty;
            DataTable loDatatable = new DataTable();

            try
            {
                // This check does not open the connection. Because the error paths below close it,
                // a call made after a failure also stops here until the caller reopens gcConn.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Database not connected, please try again !!!";
                    return null;
                }
                // A 32-bit process on a 64-bit system is rejected, and unlike the check above,
                // this path also closes the connection.
                if (System.Environment.Is64BitOperatingSystem == true)
                {
                    if (System.Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "Invalid DLLs locatetd !! Cannot process request at this moment.";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                // lcZwhere filters the innermost trade rows by sub-broker or branch, and lcZwhere1
                // narrows the Scheme_Det sub-broker list used only by angle 2. Both stay empty,
                // meaning no extra filter, when the branch id does not start with "B" or equals
                // "BR0000000001".
                string lcZwhere = ""; string lcZwhere1 = string.Empty;
                // An empty gcBranchid makes Substring throw, which lands in the catch block and
                // gives a null result.
                if (loVelmera.gcBranchid.Substring(0, 1) == "B")
                {
                    if (loVelmera.gcBranchid != "BR0000000001")
                    {
                        // With gnSubho equal to 1, rows are limited to the sub-broker codes in
                        // gaSubbranchho; otherwise they are limited to the single branch in
                        // gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            int i = 1; lcZwhere = " where (";
                            // Sub-branch codes are OR-joined in array order. Reading stops at the
                            // first blank entry after the current one; that stop, or the last entry, appends
                            // the closing parenthesis.
                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                // Example: {"S1","S2",""} gives, ignoring spacing, where
                                // ((trmaster.subbrokercode='S1') or
                                // (trmaster.subbrokercode='S2')). The first entry is appended
                                // without any blank test.
                                lcZwhere = lcZwhere + "  (trmaster.subbrokercode='" + QuoteSqlText(loVelmera.gaSubbranchho[i]) + "') ";
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    // Because of Trim, a whitespace-only entry counts as blank and
                                    // ends the list, and no entry after it is read even if it is
                                    // non-blank.
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        lcZwhere = lcZwhere + " or ";
                                    }
                                    else
                                    {
                                        lcZwhere = lcZwhere + ")";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcZwhere = lcZwhere + ")";
                                }
                            }

                            // The second fragment is built only when at least one of these eight
                            // flags is 1; otherwise lcZwhere1 stays empty and angle 2's Scheme_Det
                            // subquery is not narrowed.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 ||
                                loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 ||
                                loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                i = 0;
                                lcZwhere1 = " where (";
                                // Every code is compared against one column, chosen by the first
                                // flag set in the order family, sub-family, dealer, current
                                // dealer, cross dealer, team leader, introducer. The final else is
                                // reached only when gnRelationshipfilter is the one flag set, and
                                // it compares sbmaster.clearbrokerage.
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcZwhere1 = lcZwhere1 + " (sbmaster.txnbrokercode='" + QuoteSqlText(loVelmera.gaSubbranchcode[i]) + "' ";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcZwhere1 = lcZwhere1 + " (sbmaster.subbrokercode='" + QuoteSqlText(loVelmera.gaSubbranchcode[i]) + "' ";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcZwhere1 = lcZwhere1 + " (trim(sbtran.dealercode)='" + QuoteSqlText(loVelmera.gaSubbranchcode[i]) + "' ";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcZwhere1 = lcZwhere1 + " (trim(trmaster.dealercode)='" + QuoteSqlText(loVelmera.gaSubbranchcode[i]) + "' ";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // Both conditions share one bracket, so a code matches
                                        // only when it equals the dealer code and differs from the
                                        // sub-broker on the same row.
                                        lcZwhere1 = lcZwhere1 + " (trim(sbtran.dealercode)='" + QuoteSqlText(loVelmera.gaSubbranchcode[i]) + "' and trim(sbtran.subbroker)!='" + QuoteSqlText(loVelmera.gaSubbranchcode[i]) + "' ";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcZwhere1 = lcZwhere1 + " (trim(recovery.MLCode)='" + QuoteSqlText(loVelmera.gaSubbranchcode[i]) + "' ";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcZwhere1 = lcZwhere1 + " (trim(recovery.introducercode)='" + QuoteSqlText(loVelmera.gaSubbranchcode[i]) + "' ";
                                    }
                                    else
                                    {
                                        lcZwhere1 = lcZwhere1 + " (sbmaster.clearbrokerage='" + QuoteSqlText(loVelmera.gaSubbranchcode[i]) + "' ";
                                    }
                                    // Same stop rule as the sub-broker list: each code's bracket is
                                    // closed, and codes are OR-joined up to the first blank entry,
                                    // which also closes the list's parenthesis.
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            // Example with gnDealerfilter=1 and codes {"D1","D2"}:
                                            // ignoring spacing, the result is where
                                            // ((trim(sbtran.dealercode)='D1') or
                                            // (trim(sbtran.dealercode)='D2')). The final "))"
                                            // closes the last code's bracket and then the list.
                                            lcZwhere1 = lcZwhere1 + ") or ";
                                        }
                                        else
                                        {
                                            lcZwhere1 = lcZwhere1 + "))";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcZwhere1 = lcZwhere1 + "))";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Users outside the sub-HO path see only trades whose branch_cd equals
                            // gcBranchcode; lcZwhere1 stays empty in this case.
                            lcZwhere = " where trmaster.branchcode='" + QuoteSqlText(loVelmera.gcBranchcode) + "' ";
                        }
                    }
                }

                // Any value other than 1 or 2 leaves lcSQLStmt empty, and that empty text is still
                // handed to the adapter below.
                int caseswitch = tnAngleselection;
                switch (caseswitch)
                {
                    case 1:
                        // Angle 1, first half. The output columns are brokerage type, series
                        // (scrcateg), total trades, the scheme reference with each '~' turned into
                        // a double quote (chr(34)), the latest scheme start and end dates as
                        // dd-mm-yyyy, the scheme type, and the scheme's sub-broker code, which
                        // DECODE blanks when the type is 'Principal'.
                        lcSQLStmt = "select brokerage,scrcateg,sum(trrecord),regexp_replace(trmaster.scheme,'~', chr(34)), to_char(max(sbrokfromt),'dd-mm-yyyy') maxfromt,";
                        lcSQLStmt = lcSQLStmt + "to_char(max(sbroktot),'dd-mm-yyyy') maxtot, trmaster.schemetype,";
                        lcSQLStmt = lcSQLStmt + "DECODE(trmaster.schemetype,'Principal','',to_char(Trmaster.sbaccount)) as subbrokercode From";
                        // The second level joins each grouped trade row to its scheme and carries
                        // the scheme's dates, reference, brokerage type, scheme type and
                        // sub-broker code up to the outer select.
                        lcSQLStmt = lcSQLStmt + "(select trmaster.trades as trrecord,trmaster.settnumber as settnumber,trmaster.scrcateg as scrcateg,sbmaster.schemefromt as sbrokfromt,sbmaster.schemetot as sbroktot,sbmaster.schemeref scheme,trim(SBMaster.BrokerageType) brokerage,sbmaster.SchemeType schemetype,sbmaster.subbrokercode sbaccount from ";
                        // The middle level groups trades by attributed code (the sub-broker, else
                        // the branch family code), dealer, trade date, settlement, series, scheme
                        // and trade time, summing the constant 1 per row into a trade count.
                        lcSQLStmt = lcSQLStmt + "(select nvl(trmaster.subbroker,trmaster.broker) as subbrokercode, trmaster.dealercode as dealercode,trmaster.sauda_date as sauda_date,";
                        lcSQLStmt = lcSQLStmt + "trmaster.settno as settnumber,trmaster.series as scrcateg,trmaster.scheme as schemecode,sum(trmaster.no_trades) as trades,trmaster.trtime TrTime,";
                        lcSQLStmt = lcSQLStmt + "trmaster.broker From (select * From";
                        // The innermost select joins trades to orders, accounts, member details,
                        // contract members and branches for the firm in gcFirmnumber;
                        // b.family_code becomes Broker, which is later matched to
                        // Scheme_Det.ExchangeBrokerCode.
                        lcSQLStmt = lcSQLStmt + "(Select branch_cd as branchcode,trade_no as trade_no,subbroker_code as subbrokercode,nvl(subbroker_code,clearing_code) as subbroker,tm_code as dealercode,cp_code,ltrim(rtrim(scheme_code)) as scheme,sauda_date as sauda_date,f.sett_no as settno,f.series as series,";
                        lcSQLStmt = lcSQLStmt + "1 as no_trades,trade_time TrTime,";
                        lcSQLStmt = lcSQLStmt + "tt_indicator,order_no,customer_type,customer_code,b.ctcl_id as ctclid,sett_type as settype,settlement_no,clearing_code,";
                        lcSQLStmt = lcSQLStmt + "b.family_code as Broker From t_trade f,member_details c,account a,t_order g,contract_member e,branches b where f.table_no=c.table_no and f.table_no=a.table_no ";
                        lcSQLStmt = lcSQLStmt + "and F.table_no=G.table_no and G.table_no=A.table_no and f.order_no=g.order_no and a.table_no=g.table_no and b.table_no=e.member_brkassign and g.acc_details=c.member_id and G.party_code=E.CP_CODE and f.sett_no=e.sett_no and f.sett_type=e.sett_type and f.series=e.series and f.firm_name='" + QuoteSqlText(loVelmera.gcFirmnumber) + "' ";
                        // Excludes tt_indicator 2, orders modified by 'DELALBM', order status
                        // 'CABI', and closed ('C' or 'X') accounts whose bank code indicator is
                        // 'CCDEL'. lcZwhere follows the innermost alias, so its
                        // trmaster.subbrokercode and trmaster.branchcode refer to the aliased
                        // subbroker_code and branch_cd.
                        lcSQLStmt = lcSQLStmt + "and ((a.status!='C' and a.status!='X') or ((a.status='C' or a.status='X') and a.bank_code_indicator!='CCDEL')) and f.tt_indicator<>2 and G.modified_by!='DELALBM' and order_status!='CABI')trmaster" + lcZwhere;
                        // BETWEEN includes both ends of the range; the dates go into the text as
                        // literals, not as parameters.
                        lcSQLStmt = lcSQLStmt + ") trmaster where trmaster.sauda_date between to_date('" + tdStartdate.ToString("dd-MMM-yyyy") + "','dd-mm-yyyy') ";
                        lcSQLStmt = lcSQLStmt + "and to_date('" + tdEnddate.ToString("dd-MMM-yyyy") + "','dd-mm-yyyy') ";
                        lcSQLStmt = lcSQLStmt + "group by nvl(trmaster.subbroker,trmaster.broker),trmaster.dealercode,trmaster.sauda_date,trmaster.settno,trmaster.series,trmaster.scheme,trmaster.trtime,trmaster.broker) trmaster,";
                        lcSQLStmt = lcSQLStmt + "(Select * From Scheme_Det  Where scheme_closing is null) sbmaster ";
                        // A trade row joins a scheme only when the broker code and scheme code
                        // match and the trade date lies within the scheme's from and to dates;
                        // only schemes with a null scheme_closing take part.
                        lcSQLStmt = lcSQLStmt + "Where TrmAster.Broker=sbmaster.ExchangeBrokerCode and trmaster.schemecode=sbmaster.schemeref and ";
                        lcSQLStmt = lcSQLStmt + "ToDate(trmaster.Sauda_Date,'DD-MM-YYYY') Between ToDate(sbmaster.SchemeFromt,'DD-MM-YYYY') and ToDate(sbmaster.SchemeTot,'DD-MM-YYYY') ";
                        lcSQLStmt = lcSQLStmt + "group by trmaster.trades,trmaster.settnumber,trmaster.scrcateg,sbmaster.schemefromt,sbmaster.schemetot,sbmaster.schemeref,trim(SBMaster.BrokerageType),sbmaster.SchemeType,sbmaster.subbrokercode";
                        lcSQLStmt = lcSQLStmt + ") trmaster ";
                        // The outer level sums the trade counts per brokerage type, series,
                        // scheme, scheme type and sub-broker code.
                        lcSQLStmt = lcSQLStmt + "group by brokerage,scrcateg,trmaster.scheme,trmaster.schemetype,trmaster.sbaccount ";
                        lcSQLStmt = lcSQLStmt + "Union All ";
                        // Second half: trades that carry a clearing code are matched to
                        // Scheme_Det.ClearBrokerCode, the scheme type is the literal 'Client', and
                        // the sub-broker code is never blanked.
                        lcSQLStmt = lcSQLStmt + "select brokerage,scrcateg,sum(trrecord),regexp_replace(trmaster.scheme,'~', chr(34)),to_char(max(sbrokfromt),'dd-mm-yyyy') maxfromt,to_char(max(sbroktot),'dd-mm-yyyy') maxtot,'Client' as schemetype,trim(trmaster.sbaccount) as subbrokercode From";
                        lcSQLStmt = lcSQLStmt + "(select trmaster.trades as trrecord,trmaster.settnumber as settnumber,trmaster.scrcateg as scrcateg,sbmaster.schemefromt as sbrokfromt,sbmaster.schemetot as sbroktot,sbmaster.schemeref scheme,trim(SBMaster.BrokerageType) brokerage,sbmaster.SchemeType schemetype,sbmaster.subbrokercode sbaccount from ";
                        // nvl prefers clearing_code, and the inner filter already requires
                        // clearing_code to be set, so these trades are always attributed to their
                        // clearing code.
                        lcSQLStmt = lcSQLStmt + "(select nvl(trmaster.clearing_code,trmaster.subbroker) as subbrokercode, trmaster.dealercode as dealercode,trmaster.sauda_date as sauda_date,";
                        // The count here is count(trade_no) instead of a sum of the constant 1;
                        // the where clause below drops null trade numbers, so each gives one per
                        // trade row.
                        lcSQLStmt = lcSQLStmt + "trmaster.settno as settnumber,trmaster.series as scrcateg,trmaster.scheme as schemecode,count(trmaster.trade_no) as trades,trmaster.trtime TrTime,";
                        lcSQLStmt = lcSQLStmt + "trmaster.clearing_code as broker From";
                        lcSQLStmt = lcSQLStmt + "(Select branch_cd as branchcode,trade_no as trade_no,subbroker_code as subbrokercode,nvl(subbroker_code,clearing_code) as subbroker,tm_code as dealercode,cp_code,ltrim(rtrim(scheme_code)) as scheme,sauda_date as sauda_date,f.sett_no as settno,f.series as series,";
                        lcSQLStmt = lcSQLStmt + "1 as no_trades,trade_time TrTime,tt_indicator,order_no,";
                        lcSQLStmt = lcSQLStmt + "customer_type,customer_code,b.ctcl_id as ctclid,sett_type as settype,settlement_no,clearing_code,b.family_code as Broker ";
                        // Unlike the first half, this join leaves out member_details and the
                        // account status and modified_by exclusions.
                        lcSQLStmt = lcSQLStmt + "From t_trade f,account a,t_order g,contract_member e,branches b where f.table_no=a.table_no and f.clearing_code is not null ";
                        lcSQLStmt = lcSQLStmt + "and F.table_no=G.table_no and f.order_no=g.order_no and b.table_no=e.member_brkassign and G.party_code=E.CP_CODE and f.sett_no=e.sett_no and f.sett_type=e.sett_type and f.series=e.series and f.firm_name='" + QuoteSqlText(loVelmera.gcFirmnumber) + "' ";
                        // Replace turns the leading where of lcZwhere into and, so the branch or
                        // sub-broker filter extends the existing trade_no condition; an empty
                        // lcZwhere adds nothing.
                        lcSQLStmt = lcSQLStmt + "and f.tt_indicator<>2 and order_status!='CABI')trmaster where trmaster.trade_no is not null" + lcZwhere.Replace("where", "and");
                        lcSQLStmt = lcSQLStmt + " and trmaster.sauda_date between to_date('" + tdStartdate.ToString("dd-MMM-yyyy") + "','dd-mm-yyyy') ";
                        lcSQLStmt = lcSQLStmt + " and to_date('" + tdEnddate.ToString("dd-MMM-yyyy") + "','dd-mm-yyyy') ";
                        lcSQLStmt = lcSQLStmt + "group by nvl(trmaster.clearing_code,trmaster.subbroker),trmaster.dealercode,trmaster.sauda_date,trmaster.settno,trmaster.series,trmaster.scheme,trmaster.trtime,trmaster.clearing_code) trmaster,";
                        lcSQLStmt = lcSQLStmt + "(Select * From Scheme_Det  Where scheme_closing is null and ClearBrokerCode is not null) sbmaster ";
                        lcSQLStmt = lcSQLStmt + "Where TrmAster.Broker=sbmaster.ClearBrokerCode and trmaster.schemecode=sbmaster.schemeref and ";
                        lcSQLStmt = lcSQLStmt + "ToDate(trmaster.Sauda_Date,'DD-MM-YYYY') Between ToDate(sbmaster.SchemeFromt,'DD-MM-YYYY') and ToDate(sbmaster.SchemeTot,'DD-MM-YYYY') ";
                        lcSQLStmt = lcSQLStmt + "group by trmaster.trades,trmaster.settnumber,trmaster.scrcateg,sbmaster.schemefromt,sbmaster.schemetot,sbmaster.schemeref,trim(SBMaster.BrokerageType),sbmaster.SchemeType,sbmaster.ClearBrokerCode,sbmaster.subbrokercode";
                        lcSQLStmt = lcSQLStmt + ")trmaster ";
                        lcSQLStmt = lcSQLStmt + "group by brokerage,scrcateg,trmaster.scheme,";
                        lcSQLStmt = lcSQLStmt + "trmaster.sbaccount ";
                        // HAVING belongs to the second select only, so zero totals are dropped
                        // from the clearing-code half alone; ORDER BY 2 then sorts the combined
                        // result by the series column.
                        lcSQLStmt = lcSQLStmt + "having sum(trrecord) > 0 ";
                        lcSQLStmt = lcSQLStmt + "Order By 2";
                        break;
                    case 2:
                        // Angle 2 repeats angle 1's two halves with three changes: '#' is stripped
                        // from the selected scheme references, trades are limited to sub-broker
                        // codes found in open Scheme_Det rows for the firm, and only 'Percentage
                        // Turnover Brokerage' schemes are joined.
                        lcSQLStmt = "select brokerage,scrcateg,sum(trrecord),regexp_replace(trmaster.scheme,'~', chr(34)), to_char(max(sbrokfromt),'dd-mm-yyyy') maxfromt,";
                        lcSQLStmt = lcSQLStmt + "to_char(max(sbroktot),'dd-mm-yyyy') maxtot,trmaster.schemetype,";
                        lcSQLStmt = lcSQLStmt + "DECODE(trmaster.schemetype,'Principal','',trim(Trmaster.sbaccount)) as subbrokercode From";
                        lcSQLStmt = lcSQLStmt + "(select trmaster.trades as trrecord,trmaster.settnumber as settnumber,trmaster.scrcateg as scrcateg,sbmaster.schemefromt as sbrokfromt,sbmaster.schemetot as sbroktot,regexp_replace(sbmaster.schemeref,'#','') scheme,trim(SBMaster.BrokerageType) brokerage,sbmaster.SchemeType schemetype,sbmaster.subbrokercode sbaccount from ";
                        lcSQLStmt = lcSQLStmt + "(select nvl(trmaster.subbroker,trmaster.broker) as subbrokercode,trmaster.dealercode as dealercode,trmaster.sauda_date as sauda_date,";
                        lcSQLStmt = lcSQLStmt + "trmaster.settno as settnumber,trmaster.series as scrcateg,";
                        lcSQLStmt = lcSQLStmt + "trim(trmaster.scheme) as schemecode,sum(trmaster.no_trades) as trades,";
                        lcSQLStmt = lcSQLStmt + "trmaster.trtime TrTime,";
                        lcSQLStmt = lcSQLStmt + "trmaster.broker From (select * From";
                        lcSQLStmt = lcSQLStmt + "(Select branch_cd as branchcode,trade_no as trade_no,subbroker_code as subbrokercode,nvl(subbroker_code,clearing_code) as subbroker,tm_code as dealercode,cp_code,ltrim(rtrim(scheme_code)) as scheme,sauda_date as sauda_date,f.sett_no as settno,f.series as series,";
                        lcSQLStmt = lcSQLStmt + "1 as no_trades,trade_time TrTime,";
                        lcSQLStmt = lcSQLStmt + "tt_indicator,order_no,customer_type,customer_code,b.ctcl_id as ctclid,sett_type as settype,settlement_no,clearing_code,";
                        lcSQLStmt = lcSQLStmt + "b.family_code as Broker From t_trade f,member_details c,account a,t_order g,contract_member e,branches b where f.table_no=c.table_no and f.table_no=a.table_no ";
                        // A trade whose subbroker_code is null never passes this IN test, so angle
                        // 2 leaves it out even when its clearing code matches a scheme.
                        lcSQLStmt = lcSQLStmt + "and f.subbroker_code in (select sbmaster.subbrokercode from ";
                        lcSQLStmt = lcSQLStmt + "(Select * From Scheme_Det  Where firmid='" + QuoteSqlText(loVelmera.gcFirmnumber) + "' ";
                        // lcZwhere1 follows this subquery's sbmaster alias, so it narrows which
                        // Scheme_Det sub-broker codes qualify; when it is empty, every open scheme
                        // of the firm qualifies.
                        lcSQLStmt = lcSQLStmt + "and scheme_closing is null) sbmaster" + lcZwhere1 + ")";
                        lcSQLStmt = lcSQLStmt + "and F.table_no=G.table_no and G.table_no=A.table_no and f.order_no=g.order_no and a.table_no=g.table_no and b.table_no=e.member_brkassign and g.acc_details=c.member_id and G.party_code=E.CP_CODE and f.sett_no=e.sett_no and f.sett_type=e.sett_type and f.series=e.series and f.firm_name='" + QuoteSqlText(loVelmera.gcFirmnumber) + "' ";
                        lcSQLStmt = lcSQLStmt + "and ((a.status!='C' and a.status!='X') or ((a.status='C' or a.status='X') and a.bank_code_indicator!='CCDEL')) and f.tt_indicator<>2 and G.modified_by!='DELALBM' and order_status!='CABI')trmaster" + lcZwhere;
                        lcSQLStmt = lcSQLStmt + ") trmaster where trmaster.sauda_date between to_date('" + tdStartdate.ToString("dd-MMM-yyyy") + "','dd-mm-yyyy') ";
                        lcSQLStmt = lcSQLStmt + "and to_date('" + tdEnddate.ToString("dd-MMM-yyyy") + "','dd-mm-yyyy') ";
                        lcSQLStmt = lcSQLStmt + "group by nvl(trmaster.subbroker,trmaster.broker),trmaster.dealercode,trmaster.sauda_date,trmaster.settno,trmaster.series,trmaster.scheme,trmaster.trtime,trmaster.broker) trmaster,";
                        lcSQLStmt = lcSQLStmt + "(Select * From Scheme_Det  Where scheme_closing is null) sbmaster ";
                        // The join compares the trimmed trade scheme code with the unmodified
                        // schemeref; the '#' removal affects only the selected scheme column.
                        lcSQLStmt = lcSQLStmt + "Where TrmAster.Broker=sbmaster.ExchangeBrokerCode and trmaster.schemecode=sbmaster.schemeref and ";
                        lcSQLStmt = lcSQLStmt + "ToDate(trmaster.Sauda_Date,'DD-MM-YYYY') Between ToDate(sbmaster.SchemeFromt,'DD-MM-YYYY') and ToDate(sbmaster.SchemeTot,'DD-MM-YYYY') ";
                        lcSQLStmt = lcSQLStmt + "and trim(SBMaster.BrokerageType) = 'Percentage Turnover Brokerage' ";
                        lcSQLStmt = lcSQLStmt + "group by trmaster.trades,trmaster.settnumber,trmaster.scrcateg,sbmaster.schemefromt,sbmaster.schemetot,sbmaster.schemeref,trim(SBMaster.BrokerageType),sbmaster.SchemeType,sbmaster.subbrokercode";
                        lcSQLStmt = lcSQLStmt + ") trmaster ";
                        lcSQLStmt = lcSQLStmt + "group by brokerage,scrcateg,trmaster.scheme,trmaster.schemetype,trmaster.sbaccount ";
                        lcSQLStmt = lcSQLStmt + "UNION All ";
                        // The clearing half strips both markers from the outer scheme column,
                        // turning '~' into a double quote and removing '#'.
                        lcSQLStmt = lcSQLStmt + "select brokerage,scrcateg,sum(trrecord),regexp_replace(regexp_replace(trmaster.scheme,'~', chr(34)),'#','') scheme,to_char(max(sbrokfromt),'dd-mm-yyyy') maxfromt,to_char(max(sbroktot),'dd-mm-yyyy') maxtot,'Client' as schemetype,trim(trmaster.sbaccount) as subbrokercode From";
                        lcSQLStmt = lcSQLStmt + "(select trmaster.trades as trrecord,trmaster.settnumber as settnumber,trmaster.scrcateg as scrcateg,sbmaster.schemefromt as sbrokfromt,sbmaster.schemetot as sbroktot,regexp_replace(sbmaster.schemeref,'#','') scheme,trim(SBMaster.BrokerageType) brokerage,sbmaster.SchemeType schemetype,sbmaster.subbrokercode sbaccount from ";
                        lcSQLStmt = lcSQLStmt + "(select nvl(trmaster.clearing_code,trmaster.subbroker) as subbrokercode,trmaster.dealercode as dealercode,trmaster.sauda_date as sauda_date,";
                        lcSQLStmt = lcSQLStmt + "trmaster.settno settnumber,trmaster.series scrcateg,";
                        lcSQLStmt = lcSQLStmt + "trim(trmaster.scheme) as schemecode,sum(trmaster.no_trades) as trades,";
                        lcSQLStmt = lcSQLStmt + "trmaster.trtime as TrTime,";
                        lcSQLStmt = lcSQLStmt + "trmaster.clearing_code as broker From";
                        lcSQLStmt = lcSQLStmt + "(Select branch_cd as branchcode,trade_no as trade_no,subbroker_code as subbrokercode,nvl(subbroker_code,clearing_code) as subbroker,tm_code as dealercode,cp_code,ltrim(rtrim(scheme_code)) as scheme,sauda_date as sauda_date,f.sett_no as settno,f.series as series,";
                        lcSQLStmt = lcSQLStmt + "1 as no_trades,trade_time TrTime,tt_indicator,order_no,";
                        lcSQLStmt = lcSQLStmt + "customer_type,customer_code,b.ctcl_id as ctclid,sett_type as settype,settlement_no,clearing_code,b.family_code as Broker ";
                        lcSQLStmt = lcSQLStmt + "From t_trade f,account a,t_order g,contract_member e,branches b where f.table_no=a.table_no and f.clearing_code is not null ";
                        lcSQLStmt = lcSQLStmt + "and f.subbroker_code in (select sbmaster.subbrokercode from ";
                        lcSQLStmt = lcSQLStmt + "(Select * From Scheme_Det  Where firmid='" + QuoteSqlText(loVelmera.gcFirmnumber) + "' ";
                        // Same sub-broker restriction as the first half, limited further to
                        // schemes that also have a ClearBrokerCode.
                        lcSQLStmt = lcSQLStmt + "and scheme_closing is null and ClearBrokerCode is not null) sbmaster" + lcZwhere1 + ")";
                        lcSQLStmt = lcSQLStmt + "and F.table_no=G.table_no and f.order_no=g.order_no and b.table_no=e.member_brkassign and G.party_code=E.CP_CODE and f.sett_no=e.sett_no and f.sett_type=e.sett_type and f.series=e.series and f.firm_name='" + QuoteSqlText(loVelmera.gcFirmnumber) + "' ";
                        lcSQLStmt = lcSQLStmt + "and f.tt_indicator<>2 and order_status!='CABI')trmaster where trmaster.trade_no is not null" + lcZwhere.Replace("where", "and");
                        lcSQLStmt = lcSQLStmt + " and trmaster.sauda_date between to_date('" + tdStartdate.ToString("dd-MMM-yyyy") + "','dd-mm-yyyy') ";
                        lcSQLStmt = lcSQLStmt + " and to_date('" + tdEnddate.ToString("dd-MMM-yyyy") + "','dd-mm-yyyy') ";
                        lcSQLStmt = lcSQLStmt + "group by nvl(trmaster.clearing_code,trmaster.subbroker),trmaster.dealercode,trmaster.sauda_date,trmaster.settno,trmaster.series,trmaster.scheme,trmaster.trtime,trmaster.clearing_code) trmaster,";
                        lcSQLStmt = lcSQLStmt + "(Select * From Scheme_Det  Where scheme_closing is null and ClearBrokerCode is not null) sbmaster ";
                        lcSQLStmt = lcSQLStmt + "Where TrmAster.Broker=sbmaster.ClearBrokerCode and trmaster.schemecode=sbmaster.schemeref and ";
                        lcSQLStmt = lcSQLStmt + "ToDate(trmaster.Sauda_Date,'DD-MM-YYYY') Between ToDate(sbmaster.SchemeFromt,'DD-MM-YYYY') and ToDate(sbmaster.SchemeTot,'DD-MM-YYYY') ";
                        lcSQLStmt = lcSQLStmt + "and sbmaster.brokeragetype = 'Percentage Turnover Brokerage' ";
                        lcSQLStmt = lcSQLStmt + "group by trmaster.trades,trmaster.settnumber,trmaster.scrcateg,sbmaster.schemefromt,sbmaster.schemetot,sbmaster.schemeref,trim(SBMaster.BrokerageType),sbmaster.SchemeType,sbmaster.ClearBrokerCode,sbmaster.subbrokercode";
                        lcSQLStmt = lcSQLStmt + ")trmaster ";
                        lcSQLStmt = lcSQLStmt + "group by brokerage,scrcateg,trmaster.scheme,";
                        lcSQLStmt = lcSQLStmt + "trmaster.sbaccount ";
                        lcSQLStmt = lcSQLStmt + "having sum(trrecord) > 0 ";
                        lcSQLStmt = lcSQLStmt + "Order By 2";
                        break;
                }
                // The adapter is kept on the shared loVelmera object and is replaced on every
                // call.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSQLStmt, loVelmera.gcConn);
                // Fill runs the statement on the shared connection and loads every returned row
                // into loDatatable, whose columns take the query's aliases.
                loVelmera.moDataadapter.Fill(loDatatable);
                return loDatatable;
            }
            catch (Exception myException)
            {
                // Stays 0 unless the stack trace carries "line" followed by digits.
                int lnErrorinesno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(myException.StackTrace, "line"))
                {
                    // When no "line " followed by digits exists, the group value is empty,
                    // TryParse fails and the number stays 0.
                    if (System.Text.RegularExpressions.Regex.Match(myException.StackTrace, "line").Index > 0)
                    {
                        // Takes the digits after the first "line ".
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(myException.StackTrace, @"line (\d+)").Groups[1].Value, out lnErrorinesno);
                    }
                }

                // The message names this method and the extracted number. WriteToErrorLog then
                // receives the stack trace, this message, the firm number and the SQL text, so the
                // failing statement can be read from the log.
                loVelmera.gcErrormessage = "(" + MethodBase.GetCurrentMethod().Name.ToString() + ") - Error : " + myException.Message + Environment.NewLine + " Error in line no. " + MethodBase.GetCurrentMethod().Name.ToString() + " : " + lnErrorinesno;
                loVelmera.WriteToErrorLog("getTurnoverbreakup", myException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, ")", lcSQLStmt);
                // The connection is closed on every caught error, so the caller must reopen gcConn
                // before calling again.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // Null is the only failure signal, and the reason is left in gcErrormessage.
                return null;
            }
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its SQL string literal; for example,
        /// AB'C becomes AB''C. A null input returns null, which string concatenation treats as
        /// empty, giving the literal ''.
        /// </summary>
        private static string QuoteSqlText(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
    }
}
