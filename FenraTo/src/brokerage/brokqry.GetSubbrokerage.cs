/*
 * Builds and runs one dynamic Oracle query that totals brokerage, turnover and tax amounts per
 * firm, exchange, book type, settlement and bargain type over a settlement-date range, and returns
 * the rows as a DataTable. The method first checks the shared connection and process bitness, then
 * turns the caller's branch rights, hierarchy flags and filter arguments into SQL fragments that
 * each begin with "and". It splices those fragments into one of two near-identical query templates
 * chosen by tnAngleselection. The finished text and the bind parameters gathered along the way go
 * to Boundadapter, and the resulting adapter is kept on loVelmera and filled. Every failure path
 * returns null and leaves a message in loVelmera.gcErrormessage, and the catch path also closes
 * the connection and writes an error log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;

namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// Returns the filled table, or null on any failure, so callers must test for null and read
        /// loVelmera.gcErrormessage. It relies on session state held in loVelmera: gcConn (already
        /// opened), gcBranchid, gcBranchcode, gcFirmnumber, the gn*filter flags and the
        /// gaSubbranchho and gaSubbranchcode arrays. Date bounds, settlement codes, the login firm
        /// number and branch codes are written into the SQL text, while the exchange, book type,
        /// firm, zone, region, branch and (for angle 2 and 1002) firm-name lists go through
        /// BindInList with loParameters.
        /// </summary>
        public DataTable getSubbrokerage(int tnEntireexchange, String tcExchangecode, int tnEntirebooktype, String tcBooktypecode, int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, String tcBackend, String tcMainstring, String tcSubstring, String tcTransactiontype, int tnEntireZone, String tcZonefilter, int tnEntireregion, String tcRegionfilter, int tnEntirebranch, String tcBranchfilter, string tcFirmFilter, Velmera.ldclasslibrary loVelmera)
        {     
            // Declared before the try block so the catch handler can log whatever SQL text had
            // been built when the exception occurred.
            String lcSqlcmd = string.Empty;
            String lcExchange, lcBooktype, lcSettlement, lcFirm, lcTranstype, lcIdno;
            String lcZonefilter, lcRegionfilter;
            DataTable dtQrydata = new DataTable();
            // Passed to every BindInList call, so the lists gather in one collection. The same
            // collection goes to Boundadapter with the finished SQL, which means the order of the
            // BindInList calls below must match the order of the fragments they produce in the
            // text.
            List<OracleParameter> loParameters = new List<OracleParameter>();
            // lcBranchArr restricts the main query by branch, lcIdno restricts the client-count
            // subquery, lcHierarchyfilter restricts by hierarchy codes, and lcBranchArrShow is
            // only embedded in the text of the Firmname output column.
            String lcBranchArr, lcBranchArrShow, lcHierarchyfilter;
            int i;

            try
            {
                // The method never opens the connection itself. On this path the message is
                // appended with += to any earlier text, while the later failure paths replace
                // gcErrormessage outright.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage += "Connection to database is not open";
                    return null;
                }

                // On a 64-bit OS a 32-bit process is turned away before any SQL is built. The
                // connection is closed first, so the caller must reopen it before any further
                // call.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "Dotnet is not using x64 version";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                lcExchange = string.Empty;
                lcBooktype = string.Empty;
                lcSettlement = string.Empty;
                lcFirm = string.Empty;
                lcTranstype = string.Empty;
                lcIdno = string.Empty;
                dtQrydata = new DataTable();
                lcBranchArrShow = string.Empty;

                //branch
                lcBranchArr = "";
                lcHierarchyfilter = string.Empty;
                lcIdno = string.Empty;
                
                // Branch rights apply only when gcBranchid starts with "1" and is not exactly
                // "1Z". For any other value, lcBranchArr, lcIdno and lcHierarchyfilter stay empty
                // and all branches are read. An empty gcBranchid makes Substring throw, which
                // lands in the catch block and returns null.
                if (loVelmera.gcBranchid.Substring(0, 1) == "1")
                {
                    if  (loVelmera.gcBranchid != "1Z")
                    {
                        // Because this text is later embedded inside a quoted SQL literal, its
                        // single quotes are doubled at the point of use.
                        lcBranchArrShow = "and Z.Hoflag <> 'Y' ";
                        // When gnSubho is 1, the user is limited to the branch list in
                        // gaSubbranchho, plus an optional hierarchy list. Otherwise the user is
                        // limited to the single branch gcBranchcode, and only head-office rows are
                        // read.
                        if (loVelmera.gnSubho == 1)
                        {
                            lcBranchArr = "and ( ";
                            lcIdno = "and ( ";
                            // Builds two parallel OR lists from gaSubbranchho: one qualified with
                            // the Z alias for the main query, one unqualified for the ldidno
                            // subquery. Example: {"B1","B2",""} gives "and (  Z.Branchno = 'B1'
                            // or  Z.Branchno = 'B2'  ) ". The first blank entry after an element
                            // ends the list, so trailing blank slots in the array are ignored.
                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                lcBranchArr = lcBranchArr + " Z.Branchno = '" + loVelmera.gaSubbranchho[i] + "' ";
                                lcIdno = lcIdno + " branchno='" + loVelmera.gaSubbranchho[i] + "' ";
                                // When another element follows, this check decides between adding
                                // " or " and closing the bracket. When the current element is the
                                // last one, the bracket is closed in the else arm instead, so
                                // every path that runs the loop at least once ends with " ) ".
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    // A blank next entry closes the bracket and leaves the loop at
                                    // once. This keeps a trailing empty slot from adding a
                                    // comparison against an empty code.
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        lcBranchArr += " or ";
                                        lcIdno += " or ";
                                    }
                                    else
                                    {
                                        lcBranchArr += " ) ";
                                        lcIdno += " ) ";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranchArr += " ) ";
                                    lcIdno += " ) ";
                                }
                            }

                            // The hierarchy list is built only when at least one of these eight
                            // flags is 1. Only one column is used for the whole list, picked by
                            // the if/else chain below in a fixed order of precedence.
                            // gnRelationshipfilter appears here but has no arm of its own, so when
                            // it is the only flag set, every term falls through to BTR.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter ==1 || loVelmera.gnCrossdealerfilter == 1 )
                            {
                                lcHierarchyfilter += "and ( ";
                                // Walks gaSubbranchcode with the same termination rule as the
                                // branch loop: the list ends at the last element or just before
                                // the first blank one. The result is one "and ( ... or ... ) "
                                // group, appended after the branch group and joined to it with
                                // AND.
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    // Precedence when several flags are 1: Family, SubFamily,
                                    // Dealer, CurDealer, Crossdealer, Teamleader, Introducer, then
                                    // BTR as the fallback. Example: with both gnDealerfilter and
                                    // gnTeamleaderfilter set to 1, every term compares DLR.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcHierarchyfilter = lcHierarchyfilter + " FNR = '" + loVelmera.gaSubbranchcode[i] + "' ";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcHierarchyfilter = lcHierarchyfilter + " SFNR = '" + loVelmera.gaSubbranchcode[i] + "' ";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcHierarchyfilter = lcHierarchyfilter + " DLR = '" + loVelmera.gaSubbranchcode[i] + "' ";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcHierarchyfilter = lcHierarchyfilter + " ASG_BRN = '" + loVelmera.gaSubbranchcode[i] + "' ";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // This arm emits two comparisons per code. For code D7 it
                                        // adds " DLR = 'D7' or ASG_BRN = 'D7' ", and the
                                        // surrounding OR list keeps the code matching either
                                        // column.
                                        lcHierarchyfilter = lcHierarchyfilter + " DLR = '" + loVelmera.gaSubbranchcode[i] + "' or ASG_BRN = '" + loVelmera.gaSubbranchcode[i] + "' ";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcHierarchyfilter = lcHierarchyfilter + " TLR = '" + loVelmera.gaSubbranchcode[i] + "' ";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcHierarchyfilter = lcHierarchyfilter + " INT = '" + loVelmera.gaSubbranchcode[i] + "' ";
                                    }
                                    else
                                    {
                                        // The fallback arm is reached when the entry condition
                                        // held only because of gnRelationshipfilter.
                                        lcHierarchyfilter = lcHierarchyfilter + " BTR = '" + loVelmera.gaSubbranchcode[i] + "' ";
                                    }

                                    // The bracket is closed once here. A blank next entry or the
                                    // end of the array both finish the group with " ) ".
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcHierarchyfilter += " or ";
                                        }
                                        else
                                        {
                                            lcHierarchyfilter += " ) ";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcHierarchyfilter += " ) ";
                                    }
                                }
                            }


                        }
                        else
                        {
                            // With gnSubho not 1, only head-office branch rows (Hoflag 'Y') for
                            // gcBranchcode are read. No hierarchy filter is built on this path.
                            lcBranchArr = "and Z.Hoflag='Y' and ( Z.Branchno = '" + loVelmera.gcBranchcode + "' ) ";
                            // The client count in this case is limited to campus codes that
                            // Ho_idno lists for gcBranchcode with idnoaccess 1.
                            lcIdno = "and I.Campuscode in (select distinct Branchno from Ho_idno where idnoaccess =1 and ( (branchno='" + loVelmera.gcBranchcode + "' ) ) ) ";
                        }
                    }
                }

                // A blank or null exchange code means no exchange restriction. Pipe separators in
                // the list are turned into tildes before the list is handed to BindInList.
                if (!String.IsNullOrWhiteSpace(tcExchangecode))
                {
                    lcExchange = "And A.Exchange in (" + financialsummary.finadetails.BindInList(tcExchangecode.Replace("|", "~"), "exchangecode", loParameters) + ")";
                }

                if (!String.IsNullOrWhiteSpace(tcBooktypecode))
                {
                    // The book-type list is used only when neither "entire exchange" nor "entire
                    // book type" is set. The ternary evaluates only the chosen arm, so BindInList,
                    // and any parameter it adds, runs only in that case.
                    lcBooktype = (tnEntireexchange == 0 && tnEntirebooktype == 0) ? "And A.Booktype in (" + financialsummary.finadetails.BindInList(tcBooktypecode.Replace("|", "~"), "booktypecode", loParameters) + ")" : "";
                }
                lcSettlement = "";
                // Settlement codes are restricted only when tnEntireexchange is 0 and the absolute
                // value of tnAngleselection is not 6. The integers are written straight into the
                // text.
                if (tnEntireexchange == 0)
                {
                    if (Math.Abs(tnAngleselection) != 6)
                    {
                        // Equal bounds produce an equality test; otherwise an inclusive range. For
                        // example, 5 and 5 give "A.Settlementcode = 5", and 5 and 9 give "between
                        // 5 And 9". The code does not reorder the bounds, so a start above the end
                        // yields an empty range.
                        if (tnStartsettlement == tnEndSettlement)
                        {
                            lcSettlement = "And A.Settlementcode = " + tnStartsettlement + " ";
                        }
                        else
                        {
                            lcSettlement = "And A.Settlementcode between " + tnStartsettlement + " And " + tnEndSettlement + " ";
                        }
                    }
                }


                // With tnIgnorefirmnumber 0, only the login firm gcFirmnumber is read. Any other
                // value reads the firms listed in tcFirmFilter instead. On that branch a null
                // tcFirmFilter throws at Replace and the method returns null through the catch.
                lcFirm = (tnIgnorefirmnumber == 0) ? "And A.Firmnumber='" + loVelmera.gcFirmnumber + "' " : "AND A.FIRMNUMBER in (" + financialsummary.finadetails.BindInList(tcFirmFilter.Replace("|", "~"), "firmfilter", loParameters) + ")";

                lcTranstype = "";

                // Only the codes "1" to "4" filter on the leading digit and dash of
                // Transactionmode (for example, "2" keeps values like '2-...'). Any other value,
                // including null, adds no transaction filter.
                switch (tcTransactiontype)
                {
                    case "1":
                        lcTranstype = " and Transactionmode like '1-%' ";
                        break;

                    case "2":
                        lcTranstype = " and Transactionmode like '2-%' ";
                        break;

                    case "3":
                        lcTranstype = " and Transactionmode like '3-%' ";
                        break;

                    case "4":
                        lcTranstype = " and Transactionmode like '4-%' ";
                        break;
                }

                // Zone filter
                lcZonefilter = string.Empty;
                lcRegionfilter = string.Empty;
                // A zero flag means the zone list must be applied. The list comes from
                // tcZonefilter, which is dereferenced here, so it must not be null when
                // tnEntireZone is 0.
                if (tnEntireZone == 0)
                {
                    lcZonefilter = "And Z.Zone in (" + financialsummary.finadetails.BindInList(tcZonefilter.Replace("|", "~"), "zonefilter", loParameters) + ") ";
                }

                // Region Filter
                if (tnEntireregion == 0)
                {
                    // Both arms build the same region clause, so the outcome depends only on
                    // tnEntireregion, and tcRegionfilter must be non-null when that flag is 0.
                    if (tnEntireZone == 0)
                    {
                        lcRegionfilter = "And Z.Region in (" + financialsummary.finadetails.BindInList(tcRegionfilter.Replace("|", "~"), "regionfilter", loParameters) + ") ";
                    }
                    else
                    {
                        lcRegionfilter = "And Z.Region in (" + financialsummary.finadetails.BindInList(tcRegionfilter.Replace("|", "~"), "regionfilter", loParameters) + ") ";
                    }
                }

                //Branch Filter
                if (tnEntirebranch == 0)
                {
                    lcBranchArrShow = "and Z.Hoflag <> 'Y' ";
                    // An explicit branch list widens any rights-based branch group rather than
                    // narrowing it. With a prior "and ( Z.Branchno = 'B1' ) ", the result is "and
                    // ( ( 1=1 and ( Z.Branchno = 'B1' ) ) or Z.Branchname In (...) ) ". The 1=1
                    // gives the prior fragment's leading "and" something to attach to.
                    // lcBranchArrShow is also reset here even when no branch rights applied
                    // before.
                    lcBranchArr = (lcBranchArr == string.Empty ? "and ( " : "and ( ( 1=1 " + lcBranchArr + " ) or ") + "Z.Branchname In (" + financialsummary.finadetails.BindInList(tcBranchfilter.Replace("|", "~"), "branchfilter", loParameters) + ") ) ";
                    // The client-count subquery gets the same widening, matched against campus
                    // names instead of branch names.
                    lcIdno = (lcIdno == string.Empty ? "and ( " : "and ( ( 1=1 " + lcIdno + " ) or ") + "I.Campusname In (" + financialsummary.finadetails.BindInList(tcBranchfilter.Replace("|", "~"), "branchfilter", loParameters) + ") ) ";
                }

                // Values 1 and 1001 build one template, 2 and 1002 another. The 100x variants also
                // select storedproc and group the outer query by it, so totals split per
                // storedproc value. Any other value leaves lcSqlcmd empty, and that empty text
                // still goes to Boundadapter and Fill.
                switch (tnAngleselection)
                {
                    case 1:
                    case 1001:
                        // The outer SELECT reads from the inner subquery aliased A (built further
                        // down), not from View_bsebrok directly. The constant far-future
                        // Firmsortorder and the zero order IDs put the same value on every row.
                        lcSqlcmd = lcSqlcmd + 
                " Select date '" + "9999-01-01" + "' as  Firmsortorder,to_number('0') as Sublevel1_OrderID,to_number('0') as Sublevel2_OrderID ,";
                        // Doubling the quotes keeps the branch clause from ending the SQL literal.
                        // With lcBranchArrShow "and Z.Hoflag <> 'Y' ", the column value becomes
                        // "Exchangewiseand Z.Hoflag <> 'Y' ". With no branch rights, it is just
                        // "Exchangewise".
                        lcSqlcmd = lcSqlcmd + " 'A' as FirmSortfield, '" + "Exchangewise" + lcBranchArrShow.Replace("'", "''") + "" + "' as Firmname,";
                        // SortField3 is the per-row amount times the multiplier, as text: brokamt
                        // when the flag is 'N', newbrokamt when it is 'Y'. Any other flag value,
                        // including null, yields null.
                        lcSqlcmd = lcSqlcmd + "A.Exchange as sublevel1, A.Booktype as Sublevel2, decode(instswisebrokflag,'N',to_char(a.brokamt*turnovermulti),'Y',to_char(a.newbrokamt*turnovermulti)) as SortField3,";
                        lcSqlcmd = lcSqlcmd + "0 as sortfield4";
                        lcSqlcmd = lcSqlcmd + "       ,to_char(A.firmnumber) as Firmnumber ,'" + loVelmera.gcFirmnumber + "' ";
                        // Builds a display label whose leading digit orders BSE, then NSE, then
                        // other exchanges when sorted as text. For example, NSE with book type R
                        // gives "2 NSE Rolling", and a book type outside N, R and M is appended as
                        // it stands.
                        lcSqlcmd = lcSqlcmd + "as Loginfirmnumber ,decode(A.Exchange,'BSE','1 BSE',decode(A.Exchange,'NSE','2 NSE','3 '||A.Exchange)) || decode(A.Booktype,'N',' Normal','R',' Rolling','M',' Auction',' ' || A.Booktype) as Exchange,";
                        lcSqlcmd = lcSqlcmd + "       '' as Settlementno   ";
                        lcSqlcmd = lcSqlcmd + "       ,1 as slab   ";
                        // The money columns are summed within each outer group, with nulls counted
                        // as zero and the result rounded to two decimals.
                        lcSqlcmd = lcSqlcmd + "       , round(NVL(sum(A.Buysudt),0), 2) as Buysudt,                                                         ";      
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.Sellsudt),0), 2) as Sellsudt,                                                       ";
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.Buybrokamt),0), 2) as Buybrokamt,                                                   ";
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.Sellbrokamt),0), 2) as Sellbrokamt,                                                 ";
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.brokamt),0), 2) brokamt,                                                            ";
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.sttamt),0), 2) as sttamt,                                                           ";
                        lcSqlcmd = lcSqlcmd + "         round(   NVL(sum(A.newbrokamt),0), 2) as newbrokamt,                                                ";
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.NETPAY),0), 2) as netpay ,                                                 ";
                        lcSqlcmd = lcSqlcmd + "		cast(A.Billflag as varchar2(255))  as Branchname";
                        lcSqlcmd = lcSqlcmd + "		,'' as Familyname,'' as Subfamilyname,'' as Dealername,'' as Teamleadername,'' as Introducername";
                        // This scalar subquery refers to no outer column, so every row carries the
                        // same count of distinct ldidno users, limited by lcIdno and the date
                        // range. Its value does not vary by exchange or settlement.
                        lcSqlcmd = lcSqlcmd + "		,(select count(distinct I.userid) from ldidno I where I.idnoaccess = 1 " + lcIdno;
                        // The '/' in a .NET custom date format stands for the current culture's
                        // date separator. The text therefore matches Oracle's 'dd/mm/yyyy' pattern
                        // where that separator is '/'. Both bounds are whole days at midnight.
                        lcSqlcmd = lcSqlcmd + "		and I.effectivefrom BETWEEN TO_timestamp('" + tdStartdate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + "AND TO_timestamp('" + tdEnddate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + "		) as Clientcount";
                        // The numbering restarts for each firm, exchange, book type, settlement
                        // and bargain type. Because it orders by those same keys, the database
                        // decides the order among rows of one group.
                        lcSqlcmd = lcSqlcmd + "		,row_number() over(partition by firmnumber,A.exchange,A.booktype,a.settlementcode,A.bargaintype order by firmnumber,A.exchange,A.booktype,a.settlementcode,A.bargaintype) rowno   ";
                        // Reverses the sign given in subquery B for the 'N' case. For example,
                        // with brokper 0.5 and the flag 'N', B yields -0.5, the inner min keeps
                        // -0.5, and this column shows 0.5. With 'Y', newbrokper passes through
                        // unchanged.
                        lcSqlcmd = lcSqlcmd + "		,case when Instswisebrokflag = 'Y' then to_char(turnovermulti) else to_char(turnovermulti*-1) end as turnovermulti ";
                        lcSqlcmd = lcSqlcmd + "		,'' BILLNAME, A.Billflag ,instswisebrokflag ,0 as zero_sort ";
                        // The extra column must be matched by storedproc in both GROUP BY lists
                        // added below for the same angle value, otherwise the grouping would not
                        // cover it.
                        if (tnAngleselection == 1001)
                        {
                            lcSqlcmd = lcSqlcmd + "		,A.storedproc";
                        }
                        // In angles 1 and 1001, SORTFIELD1 is the plain sum of the chosen
                        // brokerage amount, not multiplied by turnovermulti. Angles 2 and 1002
                        // multiply it.
                        lcSqlcmd = lcSqlcmd + "		,nvl(case when instswisebrokflag = 'Y' then sum(NEWBROKAMT) else sum(BROKAMT) end,0) as SORTFIELD1 ";
                        lcSqlcmd = lcSqlcmd + "		,cast('' as varchar2(255)) as PartyName ";
                        lcSqlcmd = lcSqlcmd + "		, max(s.settdes) as settlementdetails";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityStateGSTCode";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityCountryGSTCode";
                        lcSqlcmd = lcSqlcmd + "		,A.LFIRMNAME as EntityName";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityPAN";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityGSTIN";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityAddress";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityLandmark";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityCity";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityState";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityCountry";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityPincode";
                        lcSqlcmd = lcSqlcmd + "		,A.WITHSTTAMT,A.NETPAY";
                        lcSqlcmd = lcSqlcmd + "		,A.STTAMT";
                        lcSqlcmd = lcSqlcmd + "		,to_char(current_timestamp,'dd/mm/yyyy hh:mm:ss AM') as PRINTDATETIME";
                        lcSqlcmd = lcSqlcmd + "		,Max(CASE WHEN block = 0 THEN ";
                        lcSqlcmd = lcSqlcmd + "		to_char(A.settlementdate,'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + "	ELSE ";
                        lcSqlcmd = lcSqlcmd + "		to_char(A.settlementdate,'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + " END ) as settlementdate ";
                        lcSqlcmd = lcSqlcmd + ",Max(CASE WHEN block = 0 THEN ";
                        lcSqlcmd = lcSqlcmd + "		to_char(A.settlementdate,'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + " ELSE ";
                        lcSqlcmd = lcSqlcmd + "		to_char(A.settlementdate,'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + " END ) as transactiondate";
                        // Start of the inner query. It aggregates raw View_bsebrok rows per
                        // client, firm, settlement, scrip and the long list of client attributes,
                        // and the outer query then re-aggregates those rows.
                        lcSqlcmd = lcSqlcmd + "\n		     FROM (";
                        lcSqlcmd = lcSqlcmd + "\n		     SELECT C.Userid,";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.Buysudt) as Buysudt,                                                  ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.Sellsudt) as Sellsudt,                                                 ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.Buybrokamt) as Buybrokamt,                                            ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.Sellbrokamt) as Sellbrokamt,                                          ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.brokamt) as brokamt,                                                    ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.sttamt) as sttamt,                                                     ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.newbrokamt) as newbrokamt,                                            ";
                        // min over Splitflag and over B's multiplier collapses multiple joined
                        // rows into one value per inner group. Several view_billmng rows for one
                        // settlement therefore yield the smallest multiplier.
                        lcSqlcmd = lcSqlcmd + "\n		     min(A.Splitflag) as instswisebrokflag,                                      ";
                        lcSqlcmd = lcSqlcmd + "\n		     min(B.turnovermulti) as turnovermulti,                                      ";
                        lcSqlcmd = lcSqlcmd + "\n		     A.storedproc as storedproc,                                                  ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.Firmname,                                                                  ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.firmnumber,                                                                ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.Exchange,                                                                  ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.Booktype,                                                                  ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.Settlementcode,                                                            ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.bargaintype,                                                               ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.Scripname,                                                                 ";
                        lcSqlcmd = lcSqlcmd + "\n		        Z.Branchname as Branchname,                                                  ";
                        // CUSTOMERCODE falls back to the numeric customer code, cast to CHAR(20),
                        // when BACKOFFICEID is null.
                        lcSqlcmd = lcSqlcmd + "\n		        O.BROKPERCENT BROKREL,CASE WHEN C.BACKOFFICEID IS NULL THEN CAST(C.CUSTOMERCODE AS CHAR(20)) ELSE C.BACKOFFICEID END CUSTOMERCODE, NVL(STT_FLAG, 'N') AS STT_FLAG , ";
                        lcSqlcmd = lcSqlcmd + "\n		        CASE WHEN C.TRADEAS IS NULL THEN 'Principal' ELSE C.TRADEAS END TRADEAS, ";
                        lcSqlcmd = lcSqlcmd + "\n		        C.ST_No, Case WHEN NVL(C.LFIRSTNAME, '') = '' THEN C.Firstname Else C.LFIRSTNAME END LFIRSTNAME,nvl(M.nritax,0) nritax, CASE WHEN NVL(C.SFIRSTNAME, '') = '' THEN C.Firstname Else C.SFIRSTNAME END SFIRSTNAME,";
                        lcSqlcmd = lcSqlcmd + "\n		        C.Suffix, C.Occupation, CAST(C.Maritalstatus AS NVARCHAR2(20)) Maritalstatus, CASE WHEN C.Nationality IS NULL THEN 'Indian' ELSE C.Nationality END Nationality, CASE WHEN NVL(C.BirthDate,'') = '' Then to_char(C.REGTIMESTAMP, 'dd/mm/yyyy') Else to_char(C.BirthDate, 'dd/mm/yyyy') END BirthDate, ";
                        lcSqlcmd = lcSqlcmd + "\n		        C.RegTimeStamp, C.Settlementdate,C.customergroup,C.clientagentsubbrokerid, C.deliverypercentage,C.deliverybrokerage";
                        lcSqlcmd = lcSqlcmd + "\n		        , CASE WHEN NVL(C.LADDRESS1,'') = '' THEN CASE WHEN NVL(C.LADDRESS2,'') = '' THEN C.LADDRESS3 ELSE C.LADDRESS2 END ELSE C.LADDRESS1 END LADDRESS1";
                        lcSqlcmd = lcSqlcmd + "\n		        , case when C.laddress2 = '' then C.laddress3 else C.laddress2 end laddress2";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.LLOCALITY, '') = '' THEN C.City ELSE C.LLOCALITY END LLOCALITY, CASE WHEN NVL(C.Landmark, '') = '' THEN C.Llandmark Else C.Landmark END Landmark";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.LCITY, '') = '' THEN C.City ELSE C.LCITY END LCITY, CASE WHEN NVL(C.LSTATE, '') = '' THEN C.State Else C.LSTATE END LSTATE, CASE WHEN NVL(C.LNATIONALITY, '') = '' THEN 'India' ELSE C.LNATIONALITY END  LNATIONALITY, CASE WHEN NVL(C.LPINCODE, '') = '' THEN C.Pincode Else C.LPINCODE END LPINCODE, ";
                        lcSqlcmd = lcSqlcmd + "\n		        CASE WHEN NVL(C.LCOUNTRY,'') = '' THEN CASE WHEN CountryONLYCODE(C.COUNTRYCODE) = '' THEN 'INDIA' ELSE CountryONLYCODE(C.COUNTRYCODE) END ELSE CASE WHEN CountryONLYCODE(C.LCOUNTRY) <> '' THEN CountryONLYCODE(C.LCOUNTRY) ELSE ONLYCODE(C.LCOUNTRY) END  END Lcountry";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.Fax,'') = '' THEN C.Fax ELSE C.Fax END  Fax";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.Emailid,'') = '' THEN C.Emailid ELSE C.Emailid END Emailid";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.Phoneno,'') = '' THEN C.Phoneno ELSE C.Phoneno END Phoneno";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.Mobileno,'') = '' THEN C.Mobileno ELSE C.Mobileno END Mobileno";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.LCOUNTRY, '') = '' THEN C.COUNTRYNAME ELSE C.COUNTRYCODE END COUNTRYNAME";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN C.ACCOUNTCURRENCY = 'R' THEN 'INR' ELSE CurrencyONLYCODE(C.ACCOUNTCURRENCY) END ACCOUNTCURRENCY";
                        lcSqlcmd = lcSqlcmd + ",CASE WHEN NVL(c.LBANK,'')='' then c.bankname else c.LBANK  end LBANK,CASE WHEN NVL(c.LBANKACCNO,'')='' then c.BANKACCOUNTNO else c.LBANKACCNO end LBANKACCNO,CASE WHEN NVL(c.LIFSCCODE,'')='' then c.IFSCCODE else c.LIFSCCODE  end LIFSCCODE,CASE WHEN NVL(c.LMICR,'')='' then c.MICRCODE else c.LMICR  end LMICR,CASE WHEN NVL(c.LBANKBRANCH,'')='' then c.BANKBRANCH else c.LBANKBRANCH  end LBANKBRANCH";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN policystatus IS NULL THEN 'NOT-SELECTED' ELSE CAST(policystatus AS CHAR(20)) END AS DPPOLICY";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN policystatus IS NULL THEN 'Normal Transaction Charges' ELSE CASE WHEN COALESCE(FREE_CHARGES, 'N') = 'FREE' THEN 'Free till 19-03-2021' ELSE CAST(policystatus AS CHAR(20)) END END AS POLICYSTATUS ";
                        lcSqlcmd = lcSqlcmd + "\n		        ,effectivefromdate"; 
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.Billpayto,'') = '' THEN C.FIRSTNAME ELSE C.BILLPAYTO END AS Billpayto";
                        lcSqlcmd = lcSqlcmd + "\n		        ,Q.Branchcode as FNR, Q1.Branchcode as BTR,Q2.Branchcode as SFNR,Q3.Branchcode as DLR,Q4.Branchcode as TLR,Q5.Branchcode as INT";
                        lcSqlcmd = lcSqlcmd + "\n		        ,Q3.MOBILENO AS MOBILENODLR";
                        lcSqlcmd = lcSqlcmd + "\n		        ,Q3.EMAILID AS EMAILIDDLR";
                        // USERCODE keeps only the part before the first '/': "AB12/X" becomes
                        // "AB12", and a value with no '/' is kept whole.
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN INSTR(C.USERCODE,'/') > 0 THEN SUBSTR(C.USERCODE,1,INSTR(C.USERCODE,'/')-1) ELSE C.USERCODE END USERCODE";
                        // ACCTMGRNAME is the REFERENCE text before the first '|', and null when
                        // REFERENCE holds no '|'.
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN INSTR(TRIM(C.REFERENCE),'|') > 0 THEN SUBSTR(REFERENCE,1,INSTR(REFERENCE,'|')-1) END ACCTMGRNAME";
                        lcSqlcmd = lcSqlcmd + ", C.PANGIR";
                        lcSqlcmd = lcSqlcmd + ", CASE WHEN UPPER(CASE WHEN NVL(C.COUNTRYCODE,'')='' THEN C.COUNTRYNAME ELSE C.COUNTRYCODE END)='INDIA' THEN 'INDA' ELSE CASE WHEN CASE WHEN NVL(C.COUNTRYCODE,'')='' THEN C.COUNTRYNAME ELSE C.COUNTRYCODE END='US' THEN 'USA' ELSE 'UK' END END as BANKCOUNTRY";
                        // VERTICALID is 'V' joined to trading_Account. When the account is null or
                        // empty, that join is just 'V', and the result becomes 'NA' if Dptwo is 0
                        // and 'V' otherwise. For example, account T9 gives VT9.
                        lcSqlcmd = lcSqlcmd + ", 'Equity Driverativs' SEGMENT,Case when 'V'||C.trading_Account is NULL OR 'V'||C.trading_Account='V' Then case when C.Dptwo = 0 Then 'NA' else 'V'||C.trading_Account End Else 'V'||C.trading_Account  end VERTICALID";
                        lcSqlcmd = lcSqlcmd + "\n		        FROM ";
                        lcSqlcmd = lcSqlcmd + "\n		         View_bsebrok A ";
                        // Every join in the inner query is a LEFT join, so a View_bsebrok row with
                        // no matching client, master or hierarchy row is still totalled, with the
                        // joined columns null.
                        lcSqlcmd = lcSqlcmd + "			Left Join Cltdb C On A.Firmname = C.Cl_code And A.Exchange = C.Exchange And A.Booktype = C.Segment";
                        lcSqlcmd = lcSqlcmd + "			Left Join Brokmst O On O.Exchange = A.Exchange And O.Booktype = A.Booktype And O.Brokcode = C.Brokcode";
                        lcSqlcmd = lcSqlcmd + "			Left Join ";
                        // For each exchange, book type and settlement, the session start is the
                        // earliest starttime. The end is the largest "next starttime" taken by
                        // LEAD in sno order, and the last row's null lead is ignored by Max.
                        lcSqlcmd = lcSqlcmd + "			(Select Exchange, Booktype, Settlementcode, Min(Starttime) Startdate, Max(Endtime) Enddate";
                        lcSqlcmd = lcSqlcmd + " from (select a.*,Lead (starttime) over (partition by exchange, booktype, settlementcode order by sno) Endtime from ldmod_trd_login a) a Group ";
                        lcSqlcmd = lcSqlcmd + "			By Exchange, Booktype, Settlementcode)  Atb";
                        // These session windows are attached only to rows whose storedproc is not
                        // '8'. Other rows get nulls from Atb and Sess.
                        lcSqlcmd = lcSqlcmd + "						ON ( A.storedproc <> '8' AND  A.Exchange = Atb.Exchange AND  A.Booktype = Atb.Booktype AND  A.Settlementcode = Atb.Settlementcode) ";
                        lcSqlcmd = lcSqlcmd + "			LEFT  JOIN ";
                        lcSqlcmd = lcSqlcmd + "			(Select Exchange, Booktype, Settlementcode, Min(Starttime) Startdate, Max(Endtime) Enddate";
                        lcSqlcmd = lcSqlcmd + " from (select a.*,Lead (starttime) over (partition by exchange, booktype, settlementcode order by sno) Endtime from ldcom_trd_login a) a Group ";
                        lcSqlcmd = lcSqlcmd + "			By Exchange, Booktype, Settlementcode)  Sess";
                        lcSqlcmd = lcSqlcmd + "						ON ( A.storedproc <> '8' AND  A.Exchange = Sess.Exchange AND                             ";
                        lcSqlcmd = lcSqlcmd + "			  A.Booktype = Sess.Booktype AND  A.Settlementcode = sess.Settlementcode) ";
                        lcSqlcmd = lcSqlcmd + "			LEFT outer JOIN ";
                        // B gives each settlement a signed multiplier: newbrokper when its flag is
                        // 'Y', negated brokper otherwise. The sign is reversed again in the outer
                        // turnovermulti column.
                        lcSqlcmd = lcSqlcmd + "			(select a.*,case when a.instswisebrokflag = 'Y' then a.newbrokper else -1 * brokper end as turnovermulti from view_billmng a  ) B";
                        lcSqlcmd = lcSqlcmd + "					ON (  A.Exchange = B.Exchange";
                        lcSqlcmd = lcSqlcmd + "					AND A.Booktype = B.Booktype";
                        lcSqlcmd = lcSqlcmd + "					AND A.Settlementcode = B.Settlementcode)";
                        // Block rows are joined only when block is 1 and the series is not 999, so
                        // unblocked rows see nulls from D.
                        lcSqlcmd = lcSqlcmd + "			LEFT OUTER  JOIN View_block_mst D";
                        lcSqlcmd = lcSqlcmd + "						ON ( A.Exchange = D.Exchange";
                        lcSqlcmd = lcSqlcmd + "						AND A.Booktype = D.Booktype";
                        lcSqlcmd = lcSqlcmd + "						AND A.Settlementcode = D.Settlementcode";
                        lcSqlcmd = lcSqlcmd + "						AND A.Firmname = D.Firmname";
                        lcSqlcmd = lcSqlcmd + "						AND 1 = block";
                        lcSqlcmd = lcSqlcmd + "						AND 999 <> D.Series)";
                        lcSqlcmd = lcSqlcmd + "          Left Join Branchmaster Z on A.branchcode=z.branchcode";
                        lcSqlcmd = lcSqlcmd + "          Left Join Clientnriadds M on A.Firmname=m.Cl_Code And A.Exchange=m.Exchange and A.Booktype = m.Segment";
                        lcSqlcmd = lcSqlcmd + "		left JOIN (select customercode,nvl(deliverypercentage,0) deliverypercentage  ,nvl(deliverybrokerage,0) deliverybrokerage from cltauxdpprofile) Dp on Dp.customercode = C.customercode";
                        // The 'R' owner row is picked by the transaction date falling inside its
                        // Tablefrom–Tableto range, keyed on the firm number.
                        lcSqlcmd = lcSqlcmd + "			LEFT JOIN ownerlist Q ON(A.Firmnumber= Q.Userid AND USERTYPE = 'R' AND A.Transactiondate BETWEEN Q.Tablefrom and Q.Tableto ) ";
                        // The hierarchy joins form a chain. Q1 is found from the client's Userid;
                        // the sub-family (Q2) and dealer (Q3) rows hang off Q1; the team leader
                        // (Q4) hangs off Q2's reference; the introducer (Q5) hangs off Q1's
                        // introducer. When Q1 has no match, all later links are null. Each link
                        // also requires the trade's settlement date to be on or before that row's
                        // settlementdate.
                        lcSqlcmd = lcSqlcmd + "\n		        LEFT JOIN (select a.* from bfund_ownerlist a  ) Q1 ON ( C.Userid = Q1.Userid AND Q1.USERTYPE = 'C' AND A.Settlementdate <= Q1.settlementdate )";
                        lcSqlcmd = lcSqlcmd + "			LEFT JOIN (select a.* from subbrokerlist a  ) Q2 ON ( Q1.Userid = Q2.Userid AND Q2.USERTYPE = 'A' AND A.Settlementdate <= Q2.settlementdate )";
                        lcSqlcmd = lcSqlcmd + "			LEFT JOIN (select a.* from dealerlist a   ) Q3 ON ( Q1.Userid = Q3.Userid AND Q3.USERTYPE = 'D' AND A.Settlementdate <= Q3.settlementdate )";
                        lcSqlcmd = lcSqlcmd + "			LEFT JOIN (select a.* from teamleaderlist a  ) Q4 ON ( Q2.reference = Q4.Userid AND Q4.USERTYPE = 'T' AND A.Settlementdate <= Q4.settlementdate )";
                        lcSqlcmd = lcSqlcmd + "			LEFT JOIN (select a.* from introducerlist a  ) Q5 ON ( Q1.introducer        = Q5.Userid AND Q5.USERTYPE = 'L' AND A.Settlementdate <= Q5.settlementdate ) ";
                        // The settlement date is inclusive on both ends. Every fragment appended
                        // after this begins with its own "and", so empty fragments simply drop
                        // out.
                        lcSqlcmd = lcSqlcmd + "			WHERE TO_timestamp(A.settlementdate, 'dd/mm/yyyy')  BETWEEN TO_timestamp('" + tdStartdate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + "AND TO_timestamp('" + tdEnddate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ";

                        // In this template tcMainstring is spliced in as raw SQL between the
                        // branch group and the transaction filter. It must therefore be empty or a
                        // complete condition that begins with a connector such as "and".
                        lcSqlcmd = lcSqlcmd + " " + lcZonefilter + lcRegionfilter + lcBranchArr + tcMainstring;
                        lcSqlcmd = lcSqlcmd + lcTranstype + lcHierarchyfilter + lcExchange + lcBooktype + lcSettlement;
                        lcSqlcmd = lcSqlcmd + lcFirm;

                        // The inner GROUP BY must list every non-aggregated column the inner
                        // SELECT uses. Any column added to that SELECT must also be added here.
                        lcSqlcmd = lcSqlcmd + " group by C.Userid,A.firmnumber,A.exchange,A.booktype,a.settlementcode,a.bargaintype,A.storedproc,A.Firmname,A.Scripname,Z.Branchname";
                        lcSqlcmd = lcSqlcmd + "		,O.BROKPERCENT,C.BACKOFFICEID,C.CUSTOMERCODE,STT_FLAG,C.TRADEAS,C.ST_No,C.LFIRSTNAME,C.Firstname,M.nritax,C.SFIRSTNAME,C.Suffix,C.Occupation,C.Maritalstatus,C.Nationality,C.BirthDate,C.RegTimeStamp,C.Settlementdate,C.customergroup,C.clientagentsubbrokerid,C.deliverypercentage,C.deliverybrokerage";
                        lcSqlcmd = lcSqlcmd + "		,C.LADDRESS1,C.LADDRESS2,C.LADDRESS3,C.LLOCALITY,C.City,C.Landmark,C.Llandmark,C.LCITY,C.LSTATE,C.State,C.LNATIONALITY,C.LPINCODE,C.Pincode,C.LCOUNTRY,C.COUNTRYCODE,C.Fax,C.Emailid,C.Phoneno,C.Mobileno,C.COUNTRYNAME,C.ACCOUNTCURRENCY, c.LBANK, c.bankname, c.LBANKACCNO, c.BANKACCOUNTNO, c.LIFSCCODE, c.IFSCCODE, c.LMICR, c.MICRCODE, c.LBANKBRANCH, c.BANKBRANCH,policystatus,FREE_CHARGES,effectivefromdate,C.Billpayto,Q.Branchcode, Q1.Branchcode,Q2.Branchcode,Q3.Branchcode,Q4.Branchcode,Q5.Branchcode,Q3.MOBILENO,Q3.EMAILID,C.USERCODE,C.REFERENCE,C.PANGIR,C.trading_Account,C.Dptwo";
                        if (tnAngleselection == 1001)
                        {
                            lcSqlcmd = lcSqlcmd + ",storedproc";
                        }
                        // Closes the inner subquery and names it A, which is the alias the outer
                        // SELECT and GROUP BY refer to.
                        lcSqlcmd = lcSqlcmd + "		)A";
                        // Grouping by brokamt and newbrokamt keeps inner rows with different
                        // amounts in separate outer rows. The outer sums therefore add up only
                        // inner rows whose amounts are identical.
                        lcSqlcmd = lcSqlcmd + "			GROUP BY firmnumber, A.Exchange, A.Booktype, A.Settlementcode, A.bargaintype, A.Billflag, instswisebrokflag, turnovermulti, brokamt, newbrokamt";
                        if (tnAngleselection == 1001)
                        {
                            lcSqlcmd = lcSqlcmd + ",storedproc";
                        }
                        break;

                    case 2:
                    case 1002:
                        lcSqlcmd = lcSqlcmd + 
                " Select date '" + "9999-01-01" + "' as  Firmsortorder,to_number('0') as Sublevel1_OrderID,to_number('0') as Sublevel2_OrderID ,";
                        // Same header as the first template. The differences in this template are
                        // the multiplied SORTFIELD1, the blank PartyName and settlement details, a
                        // few extra blank name columns, and the bound firm-name list.
                        lcSqlcmd = lcSqlcmd + " 'A' as FirmSortfield, '" + "Exchangewise" + lcBranchArrShow.Replace("'", "''") + "" + "' as Firmname,";
                        lcSqlcmd = lcSqlcmd + "A.Exchange as sublevel1, A.Booktype as Sublevel2, decode(instswisebrokflag,'N',to_char(a.brokamt*turnovermulti),'Y',to_char(a.newbrokamt*turnovermulti)) as SortField3,";
                        lcSqlcmd = lcSqlcmd + "0 as sortfield4";
                        lcSqlcmd = lcSqlcmd + "       ,to_char(A.firmnumber) as Firmnumber ,'" + loVelmera.gcFirmnumber + "' ";
                        lcSqlcmd = lcSqlcmd + "as Loginfirmnumber ,decode(A.Exchange,'BSE','1 BSE',decode(A.Exchange,'NSE','2 NSE','3 '||A.Exchange)) || decode(A.Booktype,'N',' Normal','R',' Rolling','M',' Auction',' ' || A.Booktype) as Exchange,";
                        lcSqlcmd = lcSqlcmd + "       '' as Settlementno   ";
                        lcSqlcmd = lcSqlcmd + "       ,1 as slab   ";
                        lcSqlcmd = lcSqlcmd + "       , round(NVL(sum(A.Buysudt),0), 2) as Buysudt,                                                         ";      
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.Sellsudt),0), 2) as Sellsudt,                                                       ";
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.Buybrokamt),0), 2) as Buybrokamt,                                                   ";
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.Sellbrokamt),0), 2) as Sellbrokamt,                                                 ";
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.brokamt),0), 2) brokamt,                                                            ";
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.sttamt),0), 2) as sttamt,                                                           ";
                        lcSqlcmd = lcSqlcmd + "         round(   NVL(sum(A.newbrokamt),0), 2) as newbrokamt,                                                ";
                        lcSqlcmd = lcSqlcmd + "         round(NVL(sum(A.NETPAY),0), 2) as netpay ,                                                 ";
                        lcSqlcmd = lcSqlcmd + "		cast(A.Billflag as varchar2(255))  as Branchname";
                        lcSqlcmd = lcSqlcmd + "		,'' as Familyname,'' as Subfamilyname,'' as Dealername,'' as Teamleadername,'' as Introducername";
                        lcSqlcmd = lcSqlcmd + "		,(select count(distinct I.userid) from ldidno I where I.idnoaccess = 1 " + lcIdno;
                        lcSqlcmd = lcSqlcmd + "		and I.effectivefrom BETWEEN TO_timestamp('" + tdStartdate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + "AND TO_timestamp('" + tdEnddate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + "		) as Clientcount";
                        lcSqlcmd = lcSqlcmd + "		,row_number() over(partition by firmnumber,A.exchange,A.booktype,a.settlementcode,A.bargaintype order by firmnumber,A.exchange,A.booktype,a.settlementcode,A.bargaintype) rowno   ";
                        lcSqlcmd = lcSqlcmd + "		,case when Instswisebrokflag = 'Y' then to_char(turnovermulti) else to_char(turnovermulti*-1) end as turnovermulti ";
                        lcSqlcmd = lcSqlcmd + "		,'' BILLNAME, A.Billflag ,instswisebrokflag ,0 as zero_sort ";
                        if (tnAngleselection == 1002)
                        {
                            lcSqlcmd = lcSqlcmd + "		,A.storedproc";
                        }
                        // Unlike the first template, SORTFIELD1 here multiplies by turnovermulti
                        // inside the sum. For 'N' rows that multiplier is the negated brokper from
                        // B, so those totals come out with the opposite sign.
                        lcSqlcmd = lcSqlcmd + "		,nvl(case when instswisebrokflag = 'Y' then sum(turnovermulti * NEWBROKAMT) else sum(turnovermulti * BROKAMT) end,0) as SORTFIELD1 ";
                        lcSqlcmd = lcSqlcmd + "		,'' as PartyName";
                        lcSqlcmd = lcSqlcmd + "		, '' as settlementdetails";
                        lcSqlcmd = lcSqlcmd + "		,ENTITYSTATEGSTCODE";
                        lcSqlcmd = lcSqlcmd + "		,ENTITYCOUNTRYGSTCODE";
                        lcSqlcmd = lcSqlcmd + "		,ENTITYNAME";
                        lcSqlcmd = lcSqlcmd + "		,ENTITYPAN";
                        lcSqlcmd = lcSqlcmd + "		,ENTITYGSTIN";
                        lcSqlcmd = lcSqlcmd + "		,ENTITYADDRESS ";
                        lcSqlcmd = lcSqlcmd + "		,ENTITYLANDMARK ";
                        lcSqlcmd = lcSqlcmd + "		,ENTITYCITY ";
                        lcSqlcmd = lcSqlcmd + "		,ENTITYSTATE ";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityCountry";
                        lcSqlcmd = lcSqlcmd + "		,A.EntityPincode";
                        lcSqlcmd = lcSqlcmd + "		,A.WITHSTTAMT,A.NETPAY";
                        lcSqlcmd = lcSqlcmd + "		,A.STTAMT";
                        lcSqlcmd = lcSqlcmd + "		,to_char(current_timestamp,'dd/mm/yyyy hh:mm:ss AM') as PRINTDATETIME";
                        lcSqlcmd = lcSqlcmd + "		,Max(CASE WHEN block = 0 THEN ";
                        lcSqlcmd = lcSqlcmd + "		to_char(A.settlementdate,'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + "	ELSE ";
                        lcSqlcmd = lcSqlcmd + "		to_char(A.settlementdate,'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + " END ) as settlementdate ";
                        lcSqlcmd = lcSqlcmd + ",Max(CASE WHEN block = 0 THEN ";
                        lcSqlcmd = lcSqlcmd + "		to_char(A.settlementdate,'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + " ELSE ";
                        lcSqlcmd = lcSqlcmd + "		to_char(A.settlementdate,'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + " END ) as transactiondate";
                        lcSqlcmd = lcSqlcmd + "\n		     FROM (";
                        lcSqlcmd = lcSqlcmd + "\n		     SELECT C.Userid,";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.Buysudt) as Buysudt,                                                  ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.Sellsudt) as Sellsudt,                                                 ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.Buybrokamt) as Buybrokamt,                                            ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.Sellbrokamt) as Sellbrokamt,                                          ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.brokamt) as brokamt,                                                    ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.sttamt) as sttamt,                                                     ";
                        lcSqlcmd = lcSqlcmd + "\n		     sum(A.newbrokamt) as newbrokamt,                                            ";
                        lcSqlcmd = lcSqlcmd + "\n		     min(A.Splitflag) as instswisebrokflag,                                      ";
                        lcSqlcmd = lcSqlcmd + "\n		     min(B.turnovermulti) as turnovermulti,                                      ";
                        lcSqlcmd = lcSqlcmd + "\n		     A.storedproc as storedproc,                                                  ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.Firmname,                                                                  ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.firmnumber,                                                                ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.Exchange,                                                                  ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.Booktype,                                                                  ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.Settlementcode,                                                            ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.bargaintype,                                                               ";
                        lcSqlcmd = lcSqlcmd + "\n		        A.Scripname,                                                                 ";
                        lcSqlcmd = lcSqlcmd + "\n		        Z.Branchname as Branchname,                                                  ";
                        lcSqlcmd = lcSqlcmd + "\n		        O.BROKPERCENT BROKREL,CASE WHEN C.BACKOFFICEID IS NULL THEN CAST(C.CUSTOMERCODE AS CHAR(20)) ELSE C.BACKOFFICEID END CUSTOMERCODE, NVL(STT_FLAG, 'N') AS STT_FLAG , ";
                        lcSqlcmd = lcSqlcmd + "\n		        CASE WHEN C.TRADEAS IS NULL THEN 'Principal' ELSE C.TRADEAS END TRADEAS, ";
                        lcSqlcmd = lcSqlcmd + "\n		        C.ST_No, Case WHEN NVL(C.LFIRSTNAME, '') = '' THEN C.Firstname Else C.LFIRSTNAME END LFIRSTNAME,nvl(M.nritax,0) nritax, CASE WHEN NVL(C.SFIRSTNAME, '') = '' THEN C.Firstname Else C.SFIRSTNAME END SFIRSTNAME,";
                        lcSqlcmd = lcSqlcmd + "\n		        C.Suffix, C.Occupation, CAST(C.Maritalstatus AS NVARCHAR2(20)) Maritalstatus, CASE WHEN C.Nationality IS NULL THEN 'Indian' ELSE C.Nationality END Nationality, CASE WHEN NVL(C.BirthDate,'') = '' Then to_char(C.REGTIMESTAMP, 'dd/mm/yyyy') Else to_char(C.BirthDate, 'dd/mm/yyyy') END BirthDate, ";
                        lcSqlcmd = lcSqlcmd + "\n		        C.RegTimeStamp, C.Settlementdate,C.customergroup,C.clientagentsubbrokerid, C.deliverypercentage,C.deliverybrokerage";
                        lcSqlcmd = lcSqlcmd + "\n		        , CASE WHEN NVL(C.LADDRESS1,'') = '' THEN CASE WHEN NVL(C.LADDRESS2,'') = '' THEN C.LADDRESS3 ELSE C.LADDRESS2 END ELSE C.LADDRESS1 END LADDRESS1";
                        lcSqlcmd = lcSqlcmd + "\n		        ,C.laddress2 ";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.LLOCALITY, '') = '' THEN C.City ELSE C.LLOCALITY END LLOCALITY, CASE WHEN NVL(C.Landmark, '') = '' THEN C.Llandmark Else C.Landmark END Landmark";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.LCITY, '') = '' THEN C.City ELSE C.LCITY END LCITY, CASE WHEN NVL(C.LSTATE, '') = '' THEN C.State Else C.LSTATE END LSTATE, CASE WHEN NVL(C.LNATIONALITY, '') = '' THEN 'India' ELSE C.LNATIONALITY END  LNATIONALITY, CASE WHEN NVL(C.LPINCODE, '') = '' THEN C.Pincode Else C.LPINCODE END LPINCODE, ";
                        lcSqlcmd = lcSqlcmd + "\n		        CASE WHEN NVL(C.LCOUNTRY,'') = '' THEN CASE WHEN CountryONLYCODE(C.COUNTRYCODE) = '' THEN 'INDIA' ELSE CountryONLYCODE(C.COUNTRYCODE) END ELSE CASE WHEN CountryONLYCODE(C.LCOUNTRY) <> '' THEN CountryONLYCODE(C.LCOUNTRY) ELSE ONLYCODE(C.LCOUNTRY) END  END Lcountry";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.Fax,'') = '' THEN C.Fax ELSE C.Fax END  Fax";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.Emailid,'') = '' THEN C.Emailid ELSE C.Emailid END Emailid";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.Phoneno,'') = '' THEN C.Phoneno ELSE C.Phoneno END Phoneno";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.Mobileno,'') = '' THEN C.Mobileno ELSE C.Mobileno END Mobileno";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.LCOUNTRY, '') = '' THEN C.COUNTRYNAME ELSE C.COUNTRYCODE END COUNTRYNAME";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN C.ACCOUNTCURRENCY = 'R' THEN 'INR' ELSE CurrencyONLYCODE(C.ACCOUNTCURRENCY) END ACCOUNTCURRENCY";
                        lcSqlcmd = lcSqlcmd + ",CASE WHEN NVL(c.LBANK,'')='' then c.bankname else c.LBANK  end LBANK,CASE WHEN NVL(c.LBANKACCNO,'')='' then c.BANKACCOUNTNO else c.LBANKACCNO end LBANKACCNO,CASE WHEN NVL(c.LIFSCCODE,'')='' then c.IFSCCODE else c.LIFSCCODE  end LIFSCCODE,CASE WHEN NVL(c.LMICR,'')='' then c.MICRCODE else c.LMICR  end LMICR,CASE WHEN NVL(c.LBANKBRANCH,'')='' then c.BANKBRANCH else c.LBANKBRANCH  end LBANKBRANCH";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN policystatus IS NULL THEN 'NOT-SELECTED' ELSE CAST(policystatus AS CHAR(20)) END AS DPPOLICY";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN policystatus IS NULL THEN 'Normal Transaction Charges' ELSE CASE WHEN COALESCE(FREE_CHARGES, 'N') = 'FREE' THEN 'Free till 19-03-2021' ELSE CAST(policystatus AS CHAR(20)) END END AS POLICYSTATUS ";
                        lcSqlcmd = lcSqlcmd + "\n		        ,effectivefromdate"; 
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN NVL(C.Billpayto,'') = '' THEN C.FIRSTNAME ELSE C.BILLPAYTO END AS Billpayto";
                        // These columns are constant blanks, selected so that callers of this
                        // angle receive the extra columns.
                        lcSqlcmd = lcSqlcmd + "\n		        ,'' as NEWCLIENTCODE,'' as Lname,'' as sname";
                        lcSqlcmd = lcSqlcmd + "\n		        ,'' as cm_borrowerslname";
                        lcSqlcmd = lcSqlcmd + "\n		        ,'' as cm_borrowerssname";
                        lcSqlcmd = lcSqlcmd + "\n		        ,Q.Branchcode as FNR, Q1.Branchcode as BTR,Q2.Branchcode as SFNR,Q3.Branchcode as DLR,Q4.Branchcode as TLR,Q5.Branchcode as INT";
                        lcSqlcmd = lcSqlcmd + "\n		        ,Q3.MOBILENO AS MOBILENODLR";
                        lcSqlcmd = lcSqlcmd + "\n		        ,Q3.EMAILID AS EMAILIDDLR";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN INSTR(C.USERCODE,'/') > 0 THEN SUBSTR(C.USERCODE,1,INSTR(C.USERCODE,'/')-1) ELSE C.USERCODE END USERCODE";
                        lcSqlcmd = lcSqlcmd + "\n		        ,CASE WHEN INSTR(TRIM(C.REFERENCE),'|') > 0 THEN SUBSTR(REFERENCE,1,INSTR(REFERENCE,'|')-1) END ACCTMGRNAME";
                        lcSqlcmd = lcSqlcmd + ", C.PANGIR";
                        lcSqlcmd = lcSqlcmd + ", CASE WHEN UPPER(CASE WHEN NVL(C.COUNTRYCODE,'')='' THEN C.COUNTRYNAME ELSE C.COUNTRYCODE END)='INDIA' THEN 'INDA' ELSE CASE WHEN CASE WHEN NVL(C.COUNTRYCODE,'')='' THEN C.COUNTRYNAME ELSE C.COUNTRYCODE END='US' THEN 'USA' ELSE 'UK' END END as BANKCOUNTRY";
                        lcSqlcmd = lcSqlcmd + ", 'Equity Driverativs' SEGMENT,Case when 'V'||C.trading_Account is NULL OR 'V'||C.trading_Account='V' Then case when C.Dptwo = 0 Then 'NA' else 'V'||C.trading_Account End Else 'V'||C.trading_Account  end VERTICALID";
                        lcSqlcmd = lcSqlcmd + "\n		        FROM ";
                        lcSqlcmd = lcSqlcmd + "\n		         View_bsebrok A ";
                        lcSqlcmd = lcSqlcmd + "			Left Join Cltdb C On A.Firmname = C.Cl_code And A.Exchange = C.Exchange And A.Booktype = C.Segment";
                        lcSqlcmd = lcSqlcmd + "			Left Join Brokmst O On O.Exchange = A.Exchange And O.Booktype = A.Booktype And O.Brokcode = C.Brokcode";
                        lcSqlcmd = lcSqlcmd + "			Left Join ";
                        lcSqlcmd = lcSqlcmd + "			(Select Exchange, Booktype, Settlementcode, Min(Starttime) Startdate, Max(Endtime) Enddate";
                        lcSqlcmd = lcSqlcmd + " from (select a.*,Lead (starttime) over (partition by exchange, booktype, settlementcode order by sno) Endtime from ldmod_trd_login a) a Group ";
                        lcSqlcmd = lcSqlcmd + "			By Exchange, Booktype, Settlementcode)  Atb";
                        lcSqlcmd = lcSqlcmd + "						ON ( A.storedproc <> '8' AND  A.Exchange = Atb.Exchange AND  A.Booktype = Atb.Booktype AND  A.Settlementcode = Atb.Settlementcode) ";
                        lcSqlcmd = lcSqlcmd + "			LEFT  JOIN ";
                        lcSqlcmd = lcSqlcmd + "			(Select Exchange, Booktype, Settlementcode, Min(Starttime) Startdate, Max(Endtime) Enddate";
                        lcSqlcmd = lcSqlcmd + " from (select a.*,Lead (starttime) over (partition by exchange, booktype, settlementcode order by sno) Endtime from ldcom_trd_login a) a Group ";
                        lcSqlcmd = lcSqlcmd + "			By Exchange, Booktype, Settlementcode)  Sess";
                        lcSqlcmd = lcSqlcmd + "						ON ( A.storedproc <> '8' AND  A.Exchange = Sess.Exchange AND                             ";
                        lcSqlcmd = lcSqlcmd + "			  A.Booktype = Sess.Booktype AND  A.Settlementcode = sess.Settlementcode) ";
                        lcSqlcmd = lcSqlcmd + "			LEFT outer JOIN ";
                        lcSqlcmd = lcSqlcmd + "			(select a.*,case when a.instswisebrokflag = 'Y' then a.newbrokper else -1 * brokper end as turnovermulti from view_billmng a  ) B";
                        lcSqlcmd = lcSqlcmd + "					ON (  A.Exchange = B.Exchange";
                        lcSqlcmd = lcSqlcmd + "					AND A.Booktype = B.Booktype";
                        lcSqlcmd = lcSqlcmd + "					AND A.Settlementcode = B.Settlementcode)";
                        lcSqlcmd = lcSqlcmd + "			LEFT OUTER  JOIN View_block_mst D";
                        lcSqlcmd = lcSqlcmd + "						ON ( A.Exchange = D.Exchange";
                        lcSqlcmd = lcSqlcmd + "						AND A.Booktype = D.Booktype";
                        lcSqlcmd = lcSqlcmd + "						AND A.Settlementcode = D.Settlementcode";
                        lcSqlcmd = lcSqlcmd + "						AND A.Firmname = D.Firmname";
                        lcSqlcmd = lcSqlcmd + "						AND 1 = block";
                        lcSqlcmd = lcSqlcmd + "						AND 999 <> D.Series)";
                        lcSqlcmd = lcSqlcmd + "          Left Join Branchmaster Z on A.branchcode=z.branchcode";
                        lcSqlcmd = lcSqlcmd + "          Left Join Clientnriadds M on A.Firmname=m.Cl_Code And A.Exchange=m.Exchange and A.Booktype = m.Segment";
                        lcSqlcmd = lcSqlcmd + "		left JOIN (select customercode,nvl(deliverypercentage,0) deliverypercentage  ,nvl(deliverybrokerage,0) deliverybrokerage from cltauxdpprofile) Dp on Dp.customercode = C.customercode";
                        lcSqlcmd = lcSqlcmd + "			LEFT JOIN ownerlist Q ON(A.Firmnumber= Q.Userid AND USERTYPE = 'R' AND A.Transactiondate BETWEEN Q.Tablefrom and Q.Tableto ) ";
                        lcSqlcmd = lcSqlcmd + "\n		        LEFT JOIN (select a.* from bfund_ownerlist a  ) Q1 ON ( C.Userid = Q1.Userid AND Q1.USERTYPE = 'C' AND A.Settlementdate <= Q1.settlementdate )";
                        lcSqlcmd = lcSqlcmd + "			LEFT JOIN (select a.* from subbrokerlist a  ) Q2 ON ( Q1.Userid = Q2.Userid AND Q2.USERTYPE = 'A' AND A.Settlementdate <= Q2.settlementdate )";
                        lcSqlcmd = lcSqlcmd + "			LEFT JOIN (select a.* from dealerlist a   ) Q3 ON ( Q1.Userid = Q3.Userid AND Q3.USERTYPE = 'D' AND A.Settlementdate <= Q3.settlementdate )";
                        lcSqlcmd = lcSqlcmd + "			LEFT JOIN (select a.* from teamleaderlist a  ) Q4 ON ( Q2.reference = Q4.Userid AND Q4.USERTYPE = 'T' AND A.Settlementdate <= Q4.settlementdate )";
                        lcSqlcmd = lcSqlcmd + "			LEFT JOIN (select a.* from introducerlist a  ) Q5 ON ( Q1.introducer        = Q5.Userid AND Q5.USERTYPE = 'L' AND A.Settlementdate <= Q5.settlementdate ) ";
                        lcSqlcmd = lcSqlcmd + "			WHERE TO_timestamp(A.settlementdate, 'dd/mm/yyyy')  BETWEEN TO_timestamp('" + tdStartdate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ";
                        lcSqlcmd = lcSqlcmd + "AND TO_timestamp('" + tdEnddate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ";

                        // tcMainstring is left out of the raw splice here. In this template it is
                        // read as a pipe-separated firm-name list and bound below.
                        lcSqlcmd = lcSqlcmd + " " + lcZonefilter + lcRegionfilter + lcBranchArr;
                        lcSqlcmd = lcSqlcmd + lcTranstype + lcHierarchyfilter + lcExchange + lcBooktype + lcSettlement;
                        lcSqlcmd = lcSqlcmd + lcFirm;
                        // A null or empty tcMainstring adds no firm-name filter. A whitespace-only
                        // string is still passed to BindInList.
                        if (!String.IsNullOrEmpty(tcMainstring))
                        {
                            // This is the last BindInList call, so its entries follow the firm
                            // list in loParameters, matching the order of the fragments in the
                            // text.
                            lcSqlcmd = lcSqlcmd + " And A.Firmname in (" + financialsummary.finadetails.BindInList(tcMainstring.Replace("|", "~"), "firmname", loParameters) + ")";
                        }

                        lcSqlcmd = lcSqlcmd + " group by C.Userid,A.firmnumber,A.exchange,A.booktype,a.settlementcode,a.bargaintype,A.storedproc,A.Firmname,A.Scripname,Z.Branchname";
                        lcSqlcmd = lcSqlcmd + "		,O.BROKPERCENT,C.BACKOFFICEID,C.CUSTOMERCODE,STT_FLAG,C.TRADEAS,C.ST_No,C.LFIRSTNAME,C.Firstname,M.nritax,C.SFIRSTNAME,C.Suffix,C.Occupation,C.Maritalstatus,C.Nationality,C.BirthDate,C.RegTimeStamp,C.Settlementdate,C.customergroup,C.clientagentsubbrokerid,C.deliverypercentage,C.deliverybrokerage";
                        lcSqlcmd = lcSqlcmd + "		,C.LADDRESS1,C.LADDRESS2,C.LADDRESS3,C.LLOCALITY,C.City,C.Landmark,C.Llandmark,C.LCITY,C.LSTATE,C.State,C.LNATIONALITY,C.LPINCODE,C.Pincode,C.LCOUNTRY,C.COUNTRYCODE,C.Fax,C.Emailid,C.Phoneno,C.Mobileno,C.COUNTRYNAME,C.ACCOUNTCURRENCY";
                        lcSqlcmd = lcSqlcmd + "		,C.LBANK,c.bankname,c.LBANKACCNO,C.BANKACCOUNTNO,C.LIFSCCODE,c.IFSCCODE,c.LMICR,c.MICRCODE,C.LBANKBRANCH,c.BANKBRANCH,policystatus,FREE_CHARGES,effectivefromdate,C.Billpayto,Q.Branchcode, Q1.Branchcode,Q2.Branchcode,Q3.Branchcode,Q4.Branchcode,Q5.Branchcode,Q3.MOBILENO,Q3.EMAILID,C.USERCODE,C.REFERENCE,C.PANGIR,C.trading_Account,C.Dptwo";
                        if (tnAngleselection == 1002)
                        {
                            lcSqlcmd = lcSqlcmd + ",storedproc";
                        }
                        lcSqlcmd = lcSqlcmd + "		)A";
                        // Same outer grouping as the first template. It is split over two appends,
                        // with storedproc added for 1002.
                        lcSqlcmd = lcSqlcmd + "			GROUP BY firmnumber, A.Exchange, A.Booktype, A.Settlementcode, A.bargaintype";
                        lcSqlcmd = lcSqlcmd + "  , A.Billflag, instswisebrokflag, turnovermulti, brokamt, newbrokamt";
                        if (tnAngleselection == 1002)
                        {
                            lcSqlcmd = lcSqlcmd + ",storedproc";
                        }
                        break;

                    default:
                        break;
                }
                // The adapter is stored on loVelmera as well as filled here, so it remains
                // available to the caller after the method returns.
                loVelmera.moDataadapter = Boundadapter(lcSqlcmd, loParameters, loVelmera.gcConn);
                // Fill runs the command and loads the rows into the fresh table. Database errors
                // raised here go to the catch block below.
                loVelmera.moDataadapter.Fill(dtQrydata);
                return dtQrydata;
            }
            catch (Exception loError)
            {
                // lnlineno stays 0 unless the stack trace contains "Ln " after its first
                // character.
                int lnlineno = 0;
                // The index check excludes a match at position 0. The number is then read from six
                // characters past the first "Ln " to the end of the trace.
                if (Regex.IsMatch(loError.StackTrace, "Ln "))
                {
                    if (Regex.Match(loError.StackTrace, "Ln ").Index > 0)
                    {
                        lnlineno = Convert.ToInt32(loError.StackTrace.Substring(loError.StackTrace.IndexOf("Ln ", 0) + 6));
                    }
                }

                // Replaces any earlier message with the exception text, the method name from
                // reflection (getSubbrokerage) and the parsed number.
                loVelmera.gcErrormessage = "Error : " + loError.Message + Environment.NewLine + "Method :" + System.Reflection.MethodBase.GetCurrentMethod().Name + "  Line No : " + lnlineno;

                // The shared connection is closed on failure, so the caller must reopen gcConn
                // before using it again.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The log entry receives the stack trace, the message, the firm number, the user
                // id joined directly to the login IP address, and the SQL text as far as it had
                // been built. That text may be partial or empty when the failure came before the
                // switch.
                loVelmera.WriteToErrorLog("uerps_log", loError.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlcmd);
                // Null is the only failure signal to the caller; the reason is available in
                // gcErrormessage and in the error log.
                return null;
            }
        }
    }
}
