/*
 * Builds one Oracle SQL statement over finreports, joined to clients, subbrokers, exchanges,
 * branches, regions, zones and firms, runs it, and returns the rows as a DataTable. The method
 * first checks that the shared connection on loVelmera is already open and that a 64-bit OS is
 * running a 64-bit process. It then turns the parameters and loVelmera's session fields into SQL
 * filter fragments and joins them into the query text. The query adds correlated subquery columns
 * for opening, period, unbilled, billed and after-bill amounts in segments 'C' and 'F'. Results
 * and errors are reported through loVelmera.gcErrormessage, and null is returned on any failure.
 */
using System;
using Microsoft.VisualBasic;

namespace financialsummary
{
    public partial class finadetails
    {
        /// <summary>
        /// Returns the filled table, or null with the reason left in loVelmera.gcErrormessage. The
        /// main trade-date range of derived table a runs from tdStartdate to tdCashBilldate, while
        /// tdEnddate bounds the period and billing subqueries. tcMainstring and tcSubstring are
        /// pasted into the WHERE clause as they are, so each must be empty or a complete condition
        /// that begins with "and".
        /// </summary>
        public System.Data.DataTable getFinForsummary(DateTime tdStartdate, DateTime tdEnddate, Int32 tnIgnorefirmnumber, Int32 tnAngleselection, Int32 tnDatasessionid, String tcBackend, String tcDbfalias, String tcMainstring, String tcSubstring, Int32 tnEntireexchange, String tcExchangecode, Int32 tnEntirebranch, String tcBranchcode, String tcFirmfilter, Int32 tnEntirezone, String tcZonefilter, Int32 tnEntireregion, String tcRegionfilter, Velmera.ldclasslibrary loVelmera, Ldmasters.ldclasslibrary loLdmasters, LdAddon.ldclasslibrary loLdAddon, DateTime tdCashBilldate, DateTime tdFoBilldate)
        {
            System.String lcAngleselectionfilter = String.Empty;
            System.String lcConstring = String.Empty;
            System.String lcFirmfilterstring = String.Empty;
            System.String lcBranchhofilter = String.Empty;
            System.Int32 lnCnt = 0;
            System.String lcRegionfilter = String.Empty;
            System.String lcZonefilter = String.Empty;
            System.String lcRegionfilterstring = String.Empty;
            System.String lcZonefilterstring = String.Empty;
            System.String lcFilterstring = String.Empty;
            // Stays null until the query is about to be built, so the early returns never create a
            // table.
            System.Data.DataTable bcDataTable = default(System.Data.DataTable);

            // Declared outside the try so the catch block can log whatever SQL had been built when
            // the exception happened.
            System.String csqlstring = "";
            try
            {
                // The caller must open gcConn before calling. This early exit leaves the
                // connection as it is, because it is not open.
                if ((loVelmera.gcConn.State != System.Data.ConnectionState.Open))
                {

                    loVelmera.gcErrormessage = "Database connection was not able to open !!!";
                    return null;
                }
                // The process-width check only applies on a 64-bit OS, so a 32-bit OS passes. A
                // 32-bit process on a 64-bit OS closes the connection and returns null.
                if ((System.Environment.Is64BitOperatingSystem == true))
                {
                    if ((System.Environment.Is64BitProcess == false))
                    {
                        loVelmera.gcErrormessage = "Please use x64 platform to run Financial summary.";
                        if ((loVelmera.gcConn.State == System.Data.ConnectionState.Open))
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }
                // These resets repeat the initial values, so every fragment starts empty before it
                // is conditionally filled.
                lcConstring = "";
                lcFirmfilterstring = "";
                lcAngleselectionfilter = "";
                lcBranchhofilter = "";
                lnCnt = 0;
                // Each date is formatted as a two-digit day, an abbreviated month name in the
                // current culture and a two-digit year, so 5 March 2024 becomes "05-Mar-24" inside
                // to_date.
                lcConstring = "a.tradedate BETWEEN to_date('" + tdStartdate.ToString("dd-MMM-yy") + "','DD-MM-RR') AND to_date('" + tdCashBilldate.ToString("dd-MMM-yy") + "','DD-MM-RR')";
                // A value of 0 limits rows to the session firm in loVelmera.gcFirmnumber. Any
                // other value uses tcFirmfilter, a pipe-separated list. Quotes are doubled before
                // pipes become "','", so the inserted quotes are not doubled. For example, "F1|F2"
                // yields IN ('F1','F2').
                if (tnIgnorefirmnumber == 0)
                {
                    lcFirmfilterstring = " and a.firmid='" + loVelmera.gcFirmnumber + "'";
                }
                else
                {
                    lcFirmfilterstring = " and a.firmid IN ('" + tcFirmfilter.Replace("'", "''").Replace("|", "','") + "') ";
                }
                // This single-space value is inserted into every sum(...) over finreports in the
                // subqueries below.
                lcAngleselectionfilter = " ";
                lcBranchhofilter = "";
                // A branch restriction is added only when gcBranchid starts with "A" but is not
                // exactly "A". An empty gcBranchid makes Substring throw, and the catch block then
                // returns null.
                if ((loVelmera.gcBranchid.Substring(0, 1) == "A"))
                {
                    if ((loVelmera.gcBranchid != "A"))
                    {
                        // When gnSubho is 1, the filter is an OR list of sub-broker head-office
                        // branch codes. Otherwise it is the single gcBranchcode.
                        if ((loVelmera.gnSubho == 1))
                        {
                            lnCnt = 0;
                            lcBranchhofilter = " and ( ";
                            // Each entry adds an equality test. If the next entry is non-blank, "
                            // or " follows. If the next entry is blank, the group is closed and
                            // the loop stops, so a blank entry ends the list. The last array
                            // element also closes the group. For example, ["B1","B2",""] gives "
                            // and ( subbrokerho.branchcode='B1' or subbrokerho.branchcode='B2' )
                            // ".
                            for (lnCnt = 0; lnCnt <= loVelmera.gaSubbranchho.Length - 1; lnCnt++)
                            {
                                lcBranchhofilter = lcBranchhofilter + "subbrokerho.branchcode='" + loVelmera.gaSubbranchho[lnCnt] + "'";
                                if ((lnCnt + 1 <= loVelmera.gaSubbranchho.Length - 1))
                                {
                                    if ((loVelmera.gaSubbranchho[lnCnt + 1].Trim() != string.Empty))
                                    {
                                        lcBranchhofilter = lcBranchhofilter + " or ";
                                    }
                                    else
                                    {
                                        lcBranchhofilter = lcBranchhofilter + " ) ";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranchhofilter = lcBranchhofilter + " ) ";
                                }
                            }
                            // With gnClientfilter set to 1, the fragment is restarted from " and (
                            // ". That replaces the head-office list just built with a list on
                            // clients.branchcode from gaSubbranchclient, built with the same
                            // blank-terminates rule.
                            if ((loVelmera.gnClientfilter == 1))
                            {
                                lnCnt = 0;
                                lcBranchhofilter = " and ( ";
                                for (lnCnt = 0; lnCnt <= loVelmera.gaSubbranchclient.Length - 1; lnCnt++)
                                {
                                    lcBranchhofilter = lcBranchhofilter + "clients.branchcode='" + loVelmera.gaSubbranchclient[lnCnt] + "'";
                                    if ((lnCnt + 1 <= loVelmera.gaSubbranchclient.Length - 1))
                                    {
                                        if ((loVelmera.gaSubbranchclient[lnCnt + 1].Trim() != string.Empty))
                                        {
                                            lcBranchhofilter = lcBranchhofilter + " or ";
                                        }
                                        else
                                        {
                                            lcBranchhofilter = lcBranchhofilter + " ) ";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcBranchhofilter = lcBranchhofilter + " ) ";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // This is the non-sub-head-office case, a single equality on the
                            // session branch code.
                            lcBranchhofilter = " and subbrokerho.branchcode='" + loVelmera.gcBranchcode + "'";
                        }
                    }
                }
                lcZonefilter = "";
                lcRegionfilter = "";
                lcFilterstring = "";
                lcZonefilterstring = "";
                lcRegionfilterstring = "";
                // Every branch sets the same zone-to-region and client-to-zone join conditions,
                // because the WHERE clause starts with them. The branches differ only in the extra
                // client filters and the IN lists. Only the values 0 and 1 select the first three
                // branches. Any other combination, such as zone 2 with region 1, falls into the
                // last branch and applies both lists.
                if ((tnEntireregion == 1) && tnEntirezone == 1)
                {
                    lcZonefilter = " zones.code=regions.zonecode and zones.regioncode=regions.code ";
                    lcRegionfilter = " clients.zonecode=zones.code ";
                }
                else if ((tnEntirezone == 0) && tnEntireregion == 1)
                {
                    lcZonefilter = " zones.code=regions.zonecode and zones.regioncode=regions.code ";
                    lcRegionfilter = " clients.zonecode=zones.code ";
                    // Joins clients to firms and to the subbroker alias, and keeps only clients
                    // with backup 0 and client type IC or BR.
                    lcFilterstring = " and clients.firmid = firms.firmid and clients.backup=0 and clients.clienttype in ('IC','BR') ";
                    lcFilterstring = lcFilterstring + " and clients.firmid = subbroker.firmid";
                    lcFilterstring = lcFilterstring + " and clients.subbroker = subbroker.subbroker";
                    lcFilterstring = lcFilterstring + " and clients.backup=0 and clients.clienttype in ('IC','BR') ";
                    // Built with the same quote-doubling and pipe-to-list conversion as the firm
                    // filter, here over tcZonefilter.
                    lcZonefilterstring = " and clients.zonecode in ('" + tcZonefilter.Replace("'", "''").Replace("|", "','") + "') ";
                }
                else if ((tnEntirezone == 1) && tnEntireregion == 0)
                {
                    lcZonefilter = " zones.code=regions.zonecode and zones.regioncode=regions.code ";
                    lcRegionfilter = " clients.zonecode=zones.code ";
                    lcFilterstring = " and clients.firmid = firms.firmid and clients.backup=0 and clients.clienttype in ('IC','BR') ";
                    lcFilterstring = lcFilterstring + " and clients.firmid = subbroker.firmid";
                    // This branch leaves out the clients.subbroker = subbroker.subbroker condition
                    // used by the other two partial branches. It filters only on region codes from
                    // tcRegionfilter.
                    lcRegionfilterstring = " and regioncode in ('" + tcRegionfilter.Replace("'", "''").Replace("|", "','") + "') ";
                }
                else
                {
                    lcZonefilter = " zones.code=regions.zonecode and zones.regioncode=regions.code ";
                    lcRegionfilter = " clients.zonecode=zones.code ";
                    lcFilterstring = " and clients.firmid = firms.firmid and clients.backup=0 and clients.clienttype in ('IC','BR') ";
                    lcFilterstring = lcFilterstring + " and clients.firmid = subbroker.firmid";
                    lcFilterstring = lcFilterstring + " and clients.subbroker = subbroker.subbroker";
                    lcFilterstring = lcFilterstring + " and clients.backup=0 and clients.clienttype in ('IC','BR') ";
                    lcZonefilterstring = " and clients.zonecode in ('" + tcZonefilter.Replace("'", "''").Replace("|", "','") + "') ";
                    lcRegionfilterstring = " and regioncode in ('" + tcRegionfilter.Replace("'", "''").Replace("|", "','") + "') ";
                }
                // The table is created here, so the returned object exists only when the query
                // actually runs.
                bcDataTable = new System.Data.DataTable();
                // Adds the firm id and the firm name with a trailing space in front of every
                // column of derived table a.
                csqlstring = "  SELECT firms.firmid as firmnumber ,firms.name||' ' , a.* ";
                csqlstring = csqlstring + "  FROM ";
                // Uses comma-style joins, with all join conditions in the WHERE clause. The
                // subbrokers table appears twice under different aliases, and these are tied to
                // a.basebranchsubbroker and a.basebranch at the end of the query.
                csqlstring = csqlstring + "  clients,";
                csqlstring = csqlstring + "  subbrokers subbroker,";
                csqlstring = csqlstring + "  subbrokers subbrokerho,";
                csqlstring = csqlstring + "  exchanges,";
                csqlstring = csqlstring + "  branches,";
                csqlstring = csqlstring + "  regions,";
                csqlstring = csqlstring + "  zones,";
                csqlstring = csqlstring + "  firms,";
                // Derived table a has one row per finreports row. It adds correlated subquery
                // columns, each matched to the outer row by firmid and clientcode, and some also
                // by exchange, participant and segment.
                csqlstring = csqlstring + "  (select tradedate, firmid, financialyear, BoardType,trim(segmentcode) as segmentcode, participantcode, clientcode,subbroker,branchcode,exchcd as branchexchcd,basebranch,basebranchsubbroker, ";
                // openingcash is the segment 'C' total strictly before tdStartdate. NVL turns "no
                // rows" into 0.
                csqlstring = csqlstring + " (";
                csqlstring = csqlstring + "select NVL(sum(" + lcAngleselectionfilter + "),0)";
                csqlstring = csqlstring + " from finreports f2 where f2.tradedate < to_date('" + tdStartdate.ToString("dd-MMM-yy") + "','dd-mon-yy') ";
                csqlstring = csqlstring + " and trim(f2.segmentcode)='C'";
                csqlstring = csqlstring + " and f2.firmid=finreports.firmid";
                csqlstring = csqlstring + " and f2.clientcode=finreports.clientcode)";
                csqlstring = csqlstring + " openingcash,";
                // openingfo is the same opening total for segment 'F'.
                csqlstring = csqlstring + " (";
                csqlstring = csqlstring + "select NVL(sum(" + lcAngleselectionfilter + "),0)";
                csqlstring = csqlstring + " from finreports f2 where f2.tradedate < to_date('" + tdStartdate.ToString("dd-MMM-yy") + "','dd-mon-yy') ";
                csqlstring = csqlstring + " and trim(f2.segmentcode)='F'";
                csqlstring = csqlstring + " and f2.firmid=finreports.firmid";
                csqlstring = csqlstring + " and f2.clientcode=finreports.clientcode)";
                csqlstring = csqlstring + " openingfo,";
                // periodcash covers tdStartdate through tdEnddate inclusive. It has no NVL, so a
                // client with no rows gets null rather than 0.
                csqlstring = csqlstring + " (";
                csqlstring = csqlstring + "select sum(" + lcAngleselectionfilter + ") ";
                csqlstring = csqlstring + " from finreports f2 where f2.tradedate between to_date('" + tdStartdate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy') ";
                csqlstring = csqlstring + " and trim(f2.segmentcode)='C'";
                csqlstring = csqlstring + " and f2.firmid=finreports.firmid";
                csqlstring = csqlstring + " and f2.clientcode=finreports.clientcode)";
                csqlstring = csqlstring + " periodcash,";
                csqlstring = csqlstring + " (";
                csqlstring = csqlstring + "select sum(" + lcAngleselectionfilter + ") ";
                csqlstring = csqlstring + " from finreports f2 where f2.tradedate between to_date('" + tdStartdate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy') ";
                csqlstring = csqlstring + " and trim(f2.segmentcode)='F'";
                csqlstring = csqlstring + " and f2.firmid=finreports.firmid";
                csqlstring = csqlstring + " and f2.clientcode=finreports.clientcode)";
                csqlstring = csqlstring + " periodfo,";
                // cashunbilled sums market value plus the listed charge and tax columns of cash
                // contracts up to tdEnddate. It counts only clients with no cash bill dated after
                // tdEnddate up to tdCashBilldate, and also no F&O bill dated after tdEnddate up to
                // tdFoBilldate.
                csqlstring = csqlstring + " (";
                csqlstring = csqlstring + "select NVL(sum(contract2.Marketvalue + contract2.bycod + contract2.buysttcharges + contract2.buystampchrg + contract2.cgstonbrkamt + contract2.sgstonbrkamt + contract2.igstonbrkamt),0)";
                csqlstring = csqlstring + " from clearingdb.dbf_cash_contracts contract2 where contract2.tradedate <= to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy') ";
                csqlstring = csqlstring + " and not exists (select 1 from clearingdb.dbf_cash_bills bills where bills.tradedate > to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.tradedate <= to_date('" + tdCashBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.firmid=contract2.firmid and bills.clientcode=contract2.clientcode)";
                csqlstring = csqlstring + " and not exists (select 1 from clearingdb.dbf_fo_bills bills where bills.tradedate > to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.tradedate <= to_date('" + tdFoBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.clientcode=contract2.clientcode and bills.firmid=contract2.firmid)";
                csqlstring = csqlstring + " and contract2.firmid=finreports.firmid";
                csqlstring = csqlstring + " and contract2.clientcode=finreports.clientcode";
                csqlstring = csqlstring + ")";
                csqlstring = csqlstring + " cashunbilled,";
                // cashbilled sums NEWVALUE instead. It needs both a cash bill and an F&O bill in
                // those windows, and it matches the contract to the outer row on exchange,
                // participant and segment as well as firm and client.
                csqlstring = csqlstring + " (select NVL(sum(contract2.NEWVALUE),0)";
                csqlstring = csqlstring + " from clearingdb.dbf_cash_contracts contract2 where contract2.tradedate<=to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy') ";
                csqlstring = csqlstring + " and exists (select 1 from clearingdb.dbf_cash_bills bills where bills.tradedate > to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.tradedate<=to_date('" + tdCashBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.firmid=contract2.firmid and bills.clientcode=contract2.clientcode)";
                csqlstring = csqlstring + " and exists (select 1 from clearingdb.dbf_fo_bills bills where bills.tradedate > to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.tradedate<=to_date('" + tdFoBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.clientcode=contract2.clientcode and bills.firmid=contract2.firmid) ";
                csqlstring = csqlstring + " and contract2.firmid=finreports.firmid";
                csqlstring = csqlstring + " and contract2.exchcd=finreports.exchcd";
                csqlstring = csqlstring + " and contract2.partipantcode=finreports.participantcode";
                csqlstring = csqlstring + " and contract2.clientcode=finreports.clientcode";
                csqlstring = csqlstring + " and contract2.segmentcd=trim(finreports.segmentcode)";
                csqlstring = csqlstring + ") ";
                csqlstring = csqlstring + " cashbilled,";
                // founbilled uses the same charge sum and the same both-bills-absent rule as
                // cashunbilled, but reads F&O contracts.
                csqlstring = csqlstring + " (";
                csqlstring = csqlstring + "select NVL(sum(contract2.Marketvalue + contract2.bycod + contract2.buysttcharges + contract2.buystampchrg + contract2.cgstonbrkamt + contract2.sgstonbrkamt + contract2.igstonbrkamt),0)";
                csqlstring = csqlstring + " from clearingdb.dbf_fo_contracts contract2 where contract2.tradedate <= to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy') ";
                csqlstring = csqlstring + " and not exists (select 1 from clearingdb.dbf_cash_bills bills where bills.tradedate > to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.tradedate <= to_date('" + tdCashBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.firmid=contract2.firmid and bills.clientcode=contract2.clientcode)";
                csqlstring = csqlstring + " and not exists (select 1 from clearingdb.dbf_fo_bills bills where bills.tradedate > to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.tradedate <= to_date('" + tdFoBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.clientcode=contract2.clientcode and bills.firmid=contract2.firmid)";
                csqlstring = csqlstring + " and contract2.firmid=finreports.firmid";
                csqlstring = csqlstring + " and contract2.clientcode=finreports.clientcode";
                csqlstring = csqlstring + ")";
                csqlstring = csqlstring + " founbilled,";
                // fobilled needs both bill kinds in their windows. The F&O bill must also share
                // the contract's fo value, and contracts with a null fo are excluded.
                csqlstring = csqlstring + " (select NVL(sum(contract2.Marketvalue + contract2.bycod + contract2.buysttcharges + contract2.buystampchrg + contract2.cgstonbrkamt + contract2.sgstonbrkamt + contract2.igstonbrkamt),0)";
                csqlstring = csqlstring + " from clearingdb.dbf_fo_contracts contract2 where contract2.tradedate <= to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy') ";
                csqlstring = csqlstring + " and exists (select 1 from clearingdb.dbf_fo_bills bills where bills.tradedate > to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.tradedate <= to_date('" + tdFoBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.firmid=contract2.firmid and bills.clientcode=contract2.clientcode and bills.fo=contract2.fo)";
                csqlstring = csqlstring + " and exists (select 1 from clearingdb.dbf_cash_bills bills where bills.tradedate > to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.tradedate <= to_date('" + tdCashBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and bills.firmid=contract2.firmid and bills.clientcode=contract2.clientcode) ";
                csqlstring = csqlstring + " and contract2.firmid=finreports.firmid";
                csqlstring = csqlstring + " and contract2.exchcd=finreports.exchcd";
                csqlstring = csqlstring + " and contract2.Partipantcode=finreports.participantcode";
                csqlstring = csqlstring + " and contract2.clientcode=finreports.clientcode";
                csqlstring = csqlstring + " and contract2.fo is not null";
                csqlstring = csqlstring + ") ";
                csqlstring = csqlstring + " fobilled,";
                // cashafterbill covers the union of tdEnddate to tdCashBilldate and tdEnddate to
                // tdFoBilldate, which is tdEnddate through the later bill date. For example, an
                // end date of the 31st with bills on the 3rd and 5th covers the 31st to the 5th.
                // BETWEEN is inclusive, so tdEnddate rows are counted both here and in periodcash.
                csqlstring = csqlstring + " (";
                csqlstring = csqlstring + "select sum(" + lcAngleselectionfilter + ") ";
                csqlstring = csqlstring + " from finreports f2 where ((f2.tradedate between to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and to_date('" + tdCashBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + ")";
                csqlstring = csqlstring + " or (f2.tradedate between to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and to_date('" + tdFoBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + "))";
                csqlstring = csqlstring + " and trim(f2.segmentcode)='C'";
                csqlstring = csqlstring + " and f2.firmid=finreports.firmid ";
                csqlstring = csqlstring + " and f2.clientcode=finreports.clientcode)";
                csqlstring = csqlstring + " cashafterbill,";
                // foafterbill is the same after-bill window for segment 'F'.
                csqlstring = csqlstring + " (";
                csqlstring = csqlstring + "select sum(" + lcAngleselectionfilter + ") ";
                csqlstring = csqlstring + " from finreports f2 where ((f2.tradedate between to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and to_date('" + tdCashBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + ") ";
                csqlstring = csqlstring + " or (f2.tradedate between to_date('" + tdEnddate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + " and to_date('" + tdFoBilldate.ToString("dd-MMM-yy") + "','dd-mon-yy')";
                csqlstring = csqlstring + "))";
                csqlstring = csqlstring + " and trim(f2.segmentcode)='F'";
                csqlstring = csqlstring + " and f2.firmid=finreports.firmid ";
                csqlstring = csqlstring + " and f2.clientcode=finreports.clientcode)";
                csqlstring = csqlstring + " foafterbill from finreports) a ";
                // The zone and region join fragments are non-empty in every branch above, so the
                // WHERE clause can start with them and join every later condition with "and".
                csqlstring = csqlstring + "  where " + lcZonefilter + " and " + lcRegionfilter;
                csqlstring = csqlstring + " and " + lcConstring + lcFirmfilterstring;
                // The caller's condition strings are placed between the branch filter and the
                // client or subbroker filter, with no added separator.
                csqlstring = csqlstring + lcBranchhofilter + tcMainstring + tcSubstring + " " + lcFilterstring;
                csqlstring = csqlstring + " and clients.firmid=a.firmid and clients.clientcode=a.clientcode and clients.participantcode=a.participantcode";
                csqlstring = csqlstring + " and clients.branchcode = branches.code and branches.regioncode = regions.code";
                // The financial year is taken from the session object and written as a literal
                // number.
                csqlstring = csqlstring + " and a.financialyear=" + loVelmera.gnFinancialyear + " ";
                // Both IN lists are empty when the matching "entire" flag skipped them.
                csqlstring = csqlstring + lcZonefilterstring + " " + lcRegionfilterstring;
                csqlstring = csqlstring + " and exchanges.code = a.branchexchcd";
                csqlstring = csqlstring + " and subbroker.subbroker=a.basebranchsubbroker";
                csqlstring = csqlstring + " and subbrokerho.subbroker=a.basebranch";
                csqlstring = csqlstring + " and firms.firmid=a.firmid ";

                // The adapter is stored on loVelmera, so each call replaces the one left by the
                // previous call.
                loVelmera.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(csqlstring, loVelmera.gcConn);
                // Fill runs on the connection that is already open. A DataAdapter leaves a
                // connection it did not open in the state it found it, so it is closed explicitly
                // below.
                loVelmera.moDataadapter.Fill(bcDataTable);
                // The row count is written to the shared message field on success too, so callers
                // read gcErrormessage in both cases.
                loVelmera.gcErrormessage = "No. of Records found : " + bcDataTable.Rows.Count.ToString();

                if ((loVelmera.gcConn.State == System.Data.ConnectionState.Open))
                {
                    loVelmera.gcConn.Close();
                }

                return bcDataTable;
            }
            catch (Exception err)
            {
                // errorLineNo stays 0 when the stack trace carries no ".cs:line" file and line
                // information.
                System.Int32 errorLineNo = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(err.StackTrace, @".cs:line \d+"))
                {
                    // The match must sit past the start of the trace. The second pattern then
                    // captures the digits after the first ":line " in the trace.
                    if (Conversion.Val(System.Text.RegularExpressions.Regex.Match(err.StackTrace, @".cs:line \d+").Index) > 0)
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(err.StackTrace, @":line (\d+)").Groups[1].Value, out errorLineNo);
                }
                // The message combines the exception text, the current method name from reflection
                // and the extracted line number.
                loVelmera.gcErrormessage = "Error : " + err.Message + ".cs at function " + System.Reflection.MethodBase.GetCurrentMethod().Name + ": Error on Line " + errorLineNo;


                // The connection is closed on the error path as well, so no exit after the first
                // check leaves it open.
                if ((loVelmera.gcConn.State == System.Data.ConnectionState.Open))
                {
                    loVelmera.gcConn.Close();
                }
                // Logs the stack trace, the message, the firm, the user id with the login IP
                // appended directly, and the SQL text built so far, which may be partial or empty.
                loVelmera.WriteToErrorLog("Budget Analysis", err.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, csqlstring);
                // Callers must treat null as failure and read gcErrormessage for the reason.
                return null;
            }
        }


    }
}
