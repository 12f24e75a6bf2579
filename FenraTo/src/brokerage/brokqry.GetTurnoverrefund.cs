/*
 * Builds one Oracle query for turnover and refund data and fills a DataTable with its result. The
 * query is put together from SQL fragments chosen by the caller's filter flags, by the session
 * state held on loVelmera, and by an angle code. The absolute angle code drives two switches: the
 * first picks the select list, grouping, extra tables and joins and decides whether zone, region
 * and branch-list filters apply, and the second fixes the order in which the fragments are joined.
 * The connection on loVelmera must already be open. Results go to dtPreviousyearrowdata or
 * dtbrokrowdata, and loVelmera.gcErrormessage carries either a row count or the error text.
 */
using System;
using System.Data;

namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// Each tnEntire* flag uses 0 to mean "restrict to the matching list" and any other value
        /// to mean "no restriction". The list parameters (tcExchangecode, tcBooktypecode,
        /// tcFirmFilter, tcZonefilter, tcRegionfilter, tcBranchfilter, tcProductfilter) are placed
        /// inside IN ( ... ) exactly as given, so each must already be a comma-separated SQL list
        /// with whatever quoting its values need. tcMainstring and tcSubstring are appended
        /// verbatim right after the firm clause, so they must be complete SQL conditions.
        /// </summary>
        public void getTurnoverrefund(int tnEntireexchange, string tcExchangecode, System.Int32 tnEntirebooktype,
                                                string tcBooktypecode, System.Int32 tnStartsettlement, System.Int32 tnEndSettlement, DateTime tdStartdate,
                                                DateTime tdEnddate, System.Int32 tnIgnorefirmnumber, System.Int32 tnAngleselection, int tnDatasessionid,
                                                string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover,
                                                int tnAdjustrefund, int tnPreviousyear, Velmera.ldclasslibrary loVelmera, string tcFirmFilter,
                                                 int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter,
                                                 int tnEntirebranch, string tcBranchfilter, int tnEntireproduct, string tcProductfilter)
        {
            // Initialised at its declaration because the catch block passes it to the error log,
            // and C# needs it definitely assigned there. It stays empty if the failure happens
            // before the query is assembled, so the log then records no SQL.
            string lcSqlstring = string.Empty;
            // Exchange restriction fragment. This one and the book type, settlement and date
            // fragments each end with "AND " so that they can be chained one after another.
            string lcCalcmarket;
            string lcMarketfilter;
            string lcPanoutfilter;
            string lcCalcfirm;
            string lcDatefilter;
            string lcJoins;
            string lcTables;
            // Select list for the chosen angle, set in the first switch and placed at the head of
            // the query in the second.
            string lcClisheetreadselect;
            // Grouping fragment for the chosen angle, always appended last in the assembled query.
            string lcConsolgroup;
            // loTable receives the normal result, and lnTemp2 receives the result when
            // tnPreviousyear is 1.
            DataTable loTable;
            DataTable lnTemp2;
            string lcZonefilter;
            string lcRegionfilter;
            string lcBranchlistfilter;
            string lcBranchfilter;
            string lcFirmfilter;
            string lcProductfilter;
            string lcPreviousyearselect;
            // Absolute value of tnAngleselection, so a negative angle code selects the same switch
            // case as its positive form.
            int lnAngle;
            // Set to true only by the angle groups that need zone, region and branch-list
            // restrictions. It is read once, after the first switch.
            bool llLocationfilter;
            try
            {
                // No query is attempted on a closed connection: the message is the only signal,
                // and neither result field is touched. The catch block below closes the
                // connection, so after any failure this check turns away later calls until the
                // caller reopens it.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = ("Connection not Available");
                    return;
                }
                // Every fragment starts empty, so a filter whose condition is not met adds nothing
                // when the fragments are joined.
                lcCalcmarket = string.Empty;
                lcMarketfilter = string.Empty;
                lcPanoutfilter = string.Empty;
                lcCalcfirm = string.Empty;
                lcDatefilter = string.Empty;
                lcJoins = string.Empty;
                lcTables = string.Empty;
                lcClisheetreadselect = string.Empty;
                lcConsolgroup = string.Empty;
                loTable = new DataTable();
                lnTemp2 = new DataTable();
                // The exchange restriction applies only when codes are supplied and
                // tnEntireexchange is 0.
                if (!string.IsNullOrWhiteSpace(tcExchangecode))
                {
                    lcCalcmarket = tnEntireexchange == 0 ? "Curnetstatement.EXCHANGECODE IN (" + tcExchangecode + ") AND " : "";
                }
                // The book type restriction also needs tnEntireexchange to be 0, so asking for the
                // entire exchange drops the book type filter even when tnEntirebooktype is 0.
                if (!string.IsNullOrWhiteSpace(tcBooktypecode))
                {
                    lcMarketfilter = tnEntireexchange == 0 && tnEntirebooktype == 0 ? "Curnetstatement.BOOKTYPECODE IN (" + tcBooktypecode + ") AND " : "";
                }
                lcPanoutfilter = "";
                // Settlement numbers are filtered only when both exchange and book type are
                // restricted and the angle is not 11. The 11 test uses the signed value, so -11
                // still passes this check.
                if (tnEntireexchange == 0 && tnEntirebooktype == 0 && tnAngleselection != 11)
                {
                    // Math.Abs excludes 6 and 206 in either sign, but 9 is compared signed, so an
                    // angle of -9 still gets a settlement filter.
                    if (Math.Abs(tnAngleselection) != 06 && tnAngleselection != 9 && Math.Abs(tnAngleselection) != 206)
                    {
                        // A start and end of 0 together mean no settlement range at all.
                        if (!(tnStartsettlement == 0 && tnEndSettlement == 0))
                        {
                            // Equal numbers give an equality test, and anything else gives an
                            // inclusive range. For example, start 5 and end 8 give SETTLEMENTNO >=
                            // 5 AND SETTLEMENTNO <= 8.
                            if (tnStartsettlement == tnEndSettlement)
                                lcPanoutfilter = "Curnetstatement.SETTLEMENTNO = " + tnStartsettlement + " AND ";
                            else
                                lcPanoutfilter = "Curnetstatement.SETTLEMENTNO >= " + tnStartsettlement + " AND Curnetstatement.SETTLEMENTNO <= " + tnEndSettlement + " AND ";
                        }
                    }
                }
                lcDatefilter = "";
                // A DateTime always converts to a non-empty string, so both checks pass and a date
                // filter is always produced.
                if (string.IsNullOrWhiteSpace(Convert.ToString(tdStartdate)) == false)
                {
                    if (string.IsNullOrWhiteSpace(Convert.ToString(tdEnddate)) == false)
                    {
                        // The equality test compares the full DateTime including time of day, but
                        // only the MM/dd/yyyy text reaches SQL. Oracle's to_date parses it with
                        // the same mask, so the .NET format and the mask must stay identical.
                        if (tdStartdate == tdEnddate)
                            lcDatefilter = "Curnetstatement.SAUDA_DATE = to_date('" + tdStartdate.ToString("MM/dd/yyyy") + "','MM/dd/yyyy') AND ";
                        else
                            lcDatefilter = "Curnetstatement.SAUDA_DATE >= to_date('" + tdStartdate.ToString("MM/dd/yyyy") + "','MM/dd/yyyy') AND Curnetstatement.SAUDA_DATE <= to_date('" + tdEnddate.ToString("MM/dd/yyyy") + "','MM/dd/yyyy') AND ";
                    }
                }
                // The firm clause starts with AND instead of ending with it. A tnIgnorefirmnumber
                // of 0 restricts to the session firm in gcFirmnumber, and any other value
                // restricts to the caller's tcFirmFilter list.
                lcCalcfirm = tnIgnorefirmnumber == 0 ? "AND Curnetstatement.FIRMNO = " + loVelmera.gcFirmnumber + "" : "AND Curnetstatement.FIRMNO IN (" + tcFirmFilter + ")";
                lcZonefilter = "";
                lcRegionfilter = "";
                lcBranchlistfilter = "";
                lcBranchfilter = "";
                lcFirmfilter = "";

                // One loop index, shared by the branch loop and the firm-level loop below.
                int Item1;
                // Only branch ids starting with "H" get a branch restriction, and exactly "HO" is
                // exempt; every other user adds no branch clause. Substring(0, 1) throws on an
                // empty gcBranchid, and that exception ends in the catch block.
                if (loVelmera.gcBranchid.Substring(0, 1) == "H") // is branch User or not
                {
                    if ((loVelmera.gcBranchid != "HO"))
                    {
                        // With gnSubho at 1, the clause covers the sub-branches listed in
                        // gaSubbranchho. With any other value it covers only the session's
                        // gcBranchcode.
                        if (loVelmera.gnSubho == 1) // if SubHo is selected
                        {
                            Item1 = 1;
                            lcBranchfilter = "AND ( ";
                            // Builds "AND ( BRANCH_CD = 'x' OR ... ) ". For example,
                            // ["B1","B2",""]: index 0 adds B1 and sees the non-blank B2, so it
                            // adds OR; index 1 adds B2, sees the blank entry, closes the bracket
                            // and breaks. The result is two comparisons.
                            for (Item1 = 0; Item1 <= loVelmera.gaSubbranchho.Length - 1; Item1++) //Iterate to select branches under subho
                            {
                                lcBranchfilter = lcBranchfilter + "Curnetstatement.BRANCH_CD = '" + loVelmera.gaSubbranchho[Item1] + "'";
                                // Looking one entry ahead picks the joiner. A non-blank next entry
                                // adds OR, a blank one closes the bracket and stops the loop, and
                                // reaching the last element closes the bracket. A blank entry
                                // therefore marks the end of the list.
                                if (Item1 + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if ((loVelmera.gaSubbranchho[Item1 + 1]).Trim() != string.Empty)
                                    {
                                        lcBranchfilter += " OR ";
                                    }
                                    else
                                    {
                                        lcBranchfilter += " ) ";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranchfilter += " ) ";
                                }
                            }
                            // The firm-level filter is built only when at least one of these eight
                            // session flags is 1. Its values come from gaSubbranchcode, using the
                            // same look-ahead ending as the branch loop.
                            if ((loVelmera.gnFamilyfilter == 1) || (loVelmera.gnSubFamilyfilter == 1) || (loVelmera.gnDealerfilter == 1) || (loVelmera.gnTeamleaderfilter == 1) ||
                                (loVelmera.gnIntroducerfilter == 1) || (loVelmera.gnRelationshipfilter == 1) || (loVelmera.gnCurDealerfilter == 1) || (loVelmera.gnCrossdealerfilter == 1))
                            {
                                Item1 = 0;
                                lcFirmfilter += "AND ( ";
                                for (Item1 = 0; Item1 <= loVelmera.gaSubbranchcode.Length - 1; Item1++)
                                {
                                    // The flags are tested here in a fixed order (family,
                                    // subfamily, dealer, current dealer, cross dealer, team
                                    // leader, introducer), so when several are 1 only the first
                                    // one chooses the column. The final else is reached only when
                                    // gnRelationshipfilter is the only flag set.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcFirmfilter = lcFirmfilter + "Curnetstatement.FAMILYCODE = '" + loVelmera.gaSubbranchcode[Item1] + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        // The f. and c. prefixes name table aliases that the
                                        // surrounding query must define. lcFirmfilter is only
                                        // appended in the second switch's group for angles 12, 13,
                                        // 32, 112, 113, 312, 313 and their 200 and 1000 variants.
                                        lcFirmfilter = lcFirmfilter + "f.SUBFAMILYCODE = '" + loVelmera.gaSubbranchcode[Item1] + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcFirmfilter = lcFirmfilter + "Curnetstatement.PARTY_CODE = '" + loVelmera.gaSubbranchcode[Item1] + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcFirmfilter = lcFirmfilter + "Curnetstatement.PARENTCODE = '" + loVelmera.gaSubbranchcode[Item1] + "'";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // Cross dealer matches either PARENTCODE or BROK_CODE, and
                                        // the parentheses keep each pair together when the pairs
                                        // are joined with OR.
                                        lcFirmfilter = lcFirmfilter + "(Curnetstatement.PARENTCODE = '" + loVelmera.gaSubbranchcode[Item1] + "' OR Curnetstatement.BROK_CODE = '" + loVelmera.gaSubbranchcode[Item1] + "')";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcFirmfilter = lcFirmfilter + "Curnetstatement.SCRIP6 = '" + loVelmera.gaSubbranchcode[Item1] + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcFirmfilter = lcFirmfilter + "f.INTRODUCERECD = '" + loVelmera.gaSubbranchcode[Item1] + "'";
                                    }
                                    else
                                    {
                                        lcFirmfilter = lcFirmfilter + "c.BRANCHCODE = '" + loVelmera.gaSubbranchcode[Item1] + "'";
                                    }
                                    // Same look-ahead rule as the branch loop: OR before a
                                    // non-blank next code, and a closing bracket at a blank code
                                    // or at the end of the array.
                                    if (Item1 + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if ((loVelmera.gaSubbranchcode[Item1 + 1]).Trim() != string.Empty)
                                        {
                                            lcFirmfilter += " OR ";
                                        }
                                        else
                                        {
                                            lcFirmfilter += " ) ";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcFirmfilter += " ) ";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without sub-branches, a branch user is limited to the single branch
                            // in gcBranchcode.
                            lcBranchfilter = "AND Curnetstatement.BRANCH_CD = '" + loVelmera.gcBranchcode + "'";
                        }
                    }
                }
                lcProductfilter = "";
                // A tnEntireproduct of 0 restricts to the tcProductfilter list.
                if (tnEntireproduct == 0)
                    lcProductfilter += "AND Curnetstatement.PRODUCTCODE IN (" + tcProductfilter + ")";
                lcPreviousyearselect = string.Empty;
                // With tnPreviousyear at 1, this condition is inserted at several points in the
                // query. The same flag also decides below which field receives the result.
                if (tnPreviousyear == 1)
                {
                    lcPreviousyearselect = " curc.SCRIP9=1 and ";
                }

                // Negative codes share the cases of their positive forms, but many cases test
                // tnAngleselection again with its sign. For example, -1012 takes the same case as
                // 1012 but falls to the else side of checks that 1012 would match.
                lnAngle = Math.Abs(tnAngleselection);
                llLocationfilter = false;
                // First pass over the angle: chooses the select list and grouping, adds any extra
                // tables and joins, and marks which angles take location filters. Angles not
                // listed keep every fragment empty.
                switch (lnAngle)
                {
                    case 5:
                    case 205:
                        {
                            lcClisheetreadselect = "";
                            lcConsolgroup = "";
                            break;
                        }
                    case 6:
                    case 66:
                    case 206:
                        {
                            lcClisheetreadselect = "";
                            lcConsolgroup = "";
                            break;
                        }
                    case 76:
                        {
                            lcClisheetreadselect = "";
                            lcConsolgroup = "";
                            break;
                        }
                    case 77:
                        {
                            lcClisheetreadselect = "";
                            lcConsolgroup = "";
                            break;
                        }
                    case 78:
                        {
                            lcClisheetreadselect = "";
                            lcConsolgroup = "";
                            break;
                        }
                    case 79:
                    case 179:
                        {
                            lcClisheetreadselect = "";
                            lcConsolgroup = "";
                            break;
                        }
                    case 80:
                        {
                            lcClisheetreadselect = "";
                            lcConsolgroup = "";
                            break;
                        }
                    // Angles 12 and 32 with their variants choose a different select start from 7.
                    // The 1000-series variants extend both select and grouping, and only the 32
                    // family adds further tables and joins.
                    case 7:
                    case 12:
                    case 32:
                    case 207:
                    case 212:
                    case 232:
                    case 1007:
                    case 1012:
                    case 1032:
                    case 1207:
                    case 1212:
                    case 1232:
                        {
                            if (tnAngleselection == 12 || tnAngleselection == 212 || tnAngleselection == 1012 || tnAngleselection == 1212 ||
                                tnAngleselection == 32 || tnAngleselection == 232 || tnAngleselection == 1032 || tnAngleselection == 1232)
                                lcClisheetreadselect = "";
                            else
                                lcClisheetreadselect = "";
                            if (tnAngleselection == 1007 || tnAngleselection == 1207 || tnAngleselection == 1212 ||
                                tnAngleselection == 1012 || tnAngleselection == 1032 || tnAngleselection == 1232)
                                lcClisheetreadselect += "";
                            lcClisheetreadselect += "";
                            if (tnAngleselection == 1007 || tnAngleselection == 1207 || tnAngleselection == 1212 ||
                                tnAngleselection == 1012 || tnAngleselection == 1032 || tnAngleselection == 1232)
                            {
                                lcConsolgroup = "";
                                lcConsolgroup += "";
                            }
                            else
                                lcConsolgroup = "";
                            lcTables += "";
                            if (tnAngleselection == 32 || tnAngleselection == 232 || tnAngleselection == 1032 || tnAngleselection == 1232)
                                lcTables += "";
                            lcJoins += "";
                            if (tnAngleselection == 32 || tnAngleselection == 232 || tnAngleselection == 1032 || tnAngleselection == 1232)
                                lcJoins += "";
                            // Location filtering is enabled for this group, so zone, region and
                            // branch-list restrictions are built after the switch.
                            llLocationfilter = true;
                            break;
                        }
                    // Same pattern as the 7 group: the 1000-series variants extend the select list
                    // and swap in a longer grouping.
                    case 112:
                    case 312:
                    case 1112:
                    case 1312:
                        {
                            lcClisheetreadselect = "";
                            if (tnAngleselection == 1112 || tnAngleselection == 1312)
                                lcClisheetreadselect += "";
                            lcClisheetreadselect += "";
                            if (tnAngleselection == 1112 || tnAngleselection == 1312)
                            {
                                lcConsolgroup = "";
                                lcConsolgroup += "";
                            }
                            else
                                lcConsolgroup = "";
                            lcTables += "";
                            lcJoins += "";
                            llLocationfilter = true;
                            break;
                        }
                    // Mirrors the 112 group for codes 113 and 313 and their 1000-series variants.
                    case 113:
                    case 313:
                    case 1113:
                    case 1313:
                        {
                            lcClisheetreadselect = "";
                            if (tnAngleselection == 1113 || tnAngleselection == 1313)
                                lcClisheetreadselect += "";
                            lcClisheetreadselect += "";
                            if (tnAngleselection == 1113 || tnAngleselection == 1313)
                            {
                                lcConsolgroup = "";
                                lcConsolgroup += "";
                            }
                            else
                                lcConsolgroup = "";
                            lcTables += "";
                            lcJoins += "";
                            llLocationfilter = true;
                            break;
                        }
                    case 8:
                    case 13:
                    case 208:
                    case 213:
                    case 1008:
                    case 1013:
                    case 1208:
                    case 1213:
                        {
                            // The 1000-series variants here pick a different select and grouping
                            // pair instead of appending to a base one.
                            if (tnAngleselection == 1008 || tnAngleselection == 1208 || tnAngleselection == 1013 || tnAngleselection == 1213)
                            {
                                lcClisheetreadselect = "";
                                lcConsolgroup = "";
                            }
                            else
                            {
                                lcClisheetreadselect = "";
                                lcConsolgroup = "";
                            }
                            // Zone tables and joins are added when zones are restricted. Region
                            // tables and joins are added only when regions are restricted and
                            // zones are not, so at most one of the two blocks runs. For example,
                            // tnEntireZone 0 with tnEntireregion 0 runs only the zone block.
                            if (tnEntireZone == 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            if (tnEntireregion == 0 && tnEntireZone != 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            llLocationfilter = true;
                            break;
                        }
                    case 17:
                    case 217:
                    case 1017:
                    case 1217:
                        {
                            lcClisheetreadselect = "";
                            if (tnAngleselection == 1017 || tnAngleselection == 1217)
                                lcClisheetreadselect += "";
                            lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            if (tnAngleselection == 1017 || tnAngleselection == 1217)
                                lcConsolgroup += "";
                            // lcTables is replaced here, not appended to, and embeds
                            // lcPreviousyearselect three times, so the previous-year condition
                            // appears at each of those points.
                            lcTables = "" + lcPreviousyearselect + "" + lcPreviousyearselect + "" + lcPreviousyearselect + "";
                            lcJoins = "";
                            lcJoins += "";
                            llLocationfilter = true;
                            break;
                        }
                    case 30:
                    case 230:
                    case 1030:
                    case 1230:
                        {
                            lcClisheetreadselect = "";
                            lcClisheetreadselect += "";
                            if (tnAngleselection == 1030 || tnAngleselection == 1230)
                                lcClisheetreadselect += "";
                            lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            lcConsolgroup += "";
                            if (tnAngleselection == 1030 || tnAngleselection == 1230)
                                lcConsolgroup += "";
                            lcConsolgroup += "";
                            // Same table layout as the 17 group, with the previous-year condition
                            // repeated three times.
                            lcTables = "" + lcPreviousyearselect + "" + lcPreviousyearselect + "" + lcPreviousyearselect + "";
                            lcJoins = "";
                            lcJoins += "";
                            llLocationfilter = true;
                            break;
                        }
                    case 33:
                    case 34:
                    case 233:
                    case 234:
                    case 1033:
                    case 1034:
                    case 1233:
                    case 1234:
                        {
                            lcClisheetreadselect = "";
                            lcClisheetreadselect += "";
                            // Angles 34, 234, 1034 and 1234 add an extra select and grouping part.
                            // The 1000-series codes add another, so 1034 and 1234 receive both.
                            if (tnAngleselection == 34 || tnAngleselection == 234 || tnAngleselection == 1034 || tnAngleselection == 1234)
                                lcClisheetreadselect += "";
                            if (tnAngleselection == 1033 || tnAngleselection == 1233 || tnAngleselection == 1034 || tnAngleselection == 1234)
                                lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            if (tnAngleselection == 34 || tnAngleselection == 234 || tnAngleselection == 1034 || tnAngleselection == 1234)
                                lcConsolgroup += "";
                            if (tnAngleselection == 1033 || tnAngleselection == 1233 || tnAngleselection == 1034 || tnAngleselection == 1234)
                                lcConsolgroup += "";
                            lcTables = "" + lcPreviousyearselect + "" + lcPreviousyearselect + "" + lcPreviousyearselect + "";
                            lcJoins = "";
                            lcJoins += "";
                            llLocationfilter = true;
                            break;
                        }
                    case 31:
                    case 231:
                    case 1031:
                    case 1231:
                        {
                            lcClisheetreadselect = "";
                            lcClisheetreadselect += "";
                            if (tnAngleselection == 1031 || tnAngleselection == 1231)
                                lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            lcConsolgroup += "";
                            if (tnAngleselection == 1031 || tnAngleselection == 1231)
                                lcConsolgroup += "";
                            // Replaces lcTables with the same three-point previous-year layout as
                            // the 17, 30 and 33 groups.
                            lcTables = "" + lcPreviousyearselect + "" + lcPreviousyearselect + "" + lcPreviousyearselect + "";
                            lcJoins = "";
                            lcJoins += "";
                            llLocationfilter = true;
                            break;
                        }
                    case 20:
                    case 220:
                    case 1020:
                    case 1220:
                        {
                            lcClisheetreadselect = "";
                            if (tnAngleselection == 1020 || tnAngleselection == 1220)
                                lcClisheetreadselect += "";
                            lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            if (tnAngleselection == 1020 || tnAngleselection == 1220)
                                lcConsolgroup += "";
                            lcConsolgroup += "";
                            lcTables += "";
                            lcJoins += "";
                            llLocationfilter = true;
                            break;
                        }
                    case 26:
                    case 226:
                    case 1026:
                    case 1226:
                        {
                            lcClisheetreadselect = "";
                            if (tnAngleselection == 1026 || tnAngleselection == 1226)
                                lcClisheetreadselect += "";
                            lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            if (tnAngleselection == 1026 || tnAngleselection == 1226)
                                lcConsolgroup += "";
                            lcConsolgroup += "";
                            lcTables += "";
                            lcJoins += "";
                            llLocationfilter = true;
                            break;
                        }
                    case 21:
                    case 221:
                    case 1021:
                    case 1221:
                        {
                            lcClisheetreadselect = "";
                            lcClisheetreadselect += "";
                            if (tnAngleselection == 1021 || tnAngleselection == 1221)
                                lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            lcConsolgroup += "";
                            if (tnAngleselection == 1021 || tnAngleselection == 1221)
                                lcConsolgroup += "";
                            // Same zone-or-region table choice as the 8 group; only one of the two
                            // blocks can run.
                            if (tnEntireZone == 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            if (tnEntireregion == 0 && tnEntireZone != 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            llLocationfilter = true;
                            break;
                        }
                    case 22:
                    case 222:
                    case 1022:
                    case 1222:
                        {
                            lcClisheetreadselect = "";
                            if (tnAngleselection == 1022 || tnAngleselection == 1222)
                                lcClisheetreadselect += "";
                            lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            if (tnAngleselection == 1022 || tnAngleselection == 1222)
                                lcConsolgroup += "";
                            lcConsolgroup += "";
                            // Same zone-or-region rule. The 22 family is assembled by the second
                            // switch's own layout, which places lcTables right after the select.
                            if (tnEntireZone == 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            if (tnEntireregion == 0 && tnEntireZone != 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            llLocationfilter = true;
                            break;
                        }
                    case 25:
                    case 225:
                    case 1025:
                    case 1225:
                        {
                            lcClisheetreadselect = "";
                            lcClisheetreadselect += "";
                            // This group and the 56, 55 and 35 groups test Math.Abs of the angle,
                            // so -1025 behaves exactly like 1025 here, unlike the groups that test
                            // the signed value.
                            if (Math.Abs(tnAngleselection) == 1025 || Math.Abs(tnAngleselection) == 1225)
                                lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            if (Math.Abs(tnAngleselection) == 1025 || Math.Abs(tnAngleselection) == 1225)
                                lcConsolgroup += "";
                            // lcTables embeds the previous-year condition once here, and the zone
                            // or region tables are then appended after it.
                            lcTables = "" + lcPreviousyearselect + "";
                            lcJoins = "";
                            if (tnEntireZone == 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            if (tnEntireregion == 0 && tnEntireZone != 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            llLocationfilter = true;
                            break;
                        }
                    case 56:
                    case 256:
                    case 1056:
                    case 1256:
                        {
                            lcClisheetreadselect = "";
                            lcClisheetreadselect += "";
                            if (Math.Abs(tnAngleselection) == 1056 || Math.Abs(tnAngleselection) == 1256)
                                lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            if (Math.Abs(tnAngleselection) == 1056 || Math.Abs(tnAngleselection) == 1256)
                                lcConsolgroup += "";
                            lcTables = "" + lcPreviousyearselect + "";
                            lcJoins = "";
                            if (tnEntireZone == 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            if (tnEntireregion == 0 && tnEntireZone != 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            llLocationfilter = true;
                            break;
                        }
                    case 55:
                    case 255:
                    case 1055:
                    case 1255:
                        {
                            lcClisheetreadselect = "";
                            lcClisheetreadselect += "";
                            if (Math.Abs(tnAngleselection) == 1055 || Math.Abs(tnAngleselection) == 1255)
                                lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            if (Math.Abs(tnAngleselection) == 1055 || Math.Abs(tnAngleselection) == 1255)
                                lcConsolgroup += "";
                            lcTables = "" + lcPreviousyearselect + "";
                            lcJoins = "";
                            if (tnEntireZone == 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            if (tnEntireregion == 0 && tnEntireZone != 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            llLocationfilter = true;
                            break;
                        }
                    case 35:
                    case 235:
                    case 1035:
                    case 1235:
                        {
                            lcClisheetreadselect = "";
                            if (Math.Abs(tnAngleselection) == 1035 || Math.Abs(tnAngleselection) == 1235)
                                lcClisheetreadselect += "";
                            lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            if (Math.Abs(tnAngleselection) == 1035 || Math.Abs(tnAngleselection) == 1235)
                                lcConsolgroup += "";
                            lcTables = "" + lcPreviousyearselect + "";
                            lcJoins = "";
                            if (tnEntireZone == 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            if (tnEntireregion == 0 && tnEntireZone != 0)
                            {
                                lcTables += "";
                                lcJoins += "";
                            }
                            llLocationfilter = true;
                            break;
                        }
                    // The 28 group and every case from here down leave llLocationfilter false, so
                    // no zone, region or branch-list restriction is built for them.
                    case 28:
                    case 228:
                    case 1028:
                    case 1228:
                        {
                            lcClisheetreadselect = "";
                            if (tnAngleselection == 1028 || tnAngleselection == 1228)
                                lcClisheetreadselect += "";
                            lcConsolgroup = "";
                            if (tnAngleselection == 1028 || tnAngleselection == 1228)
                                lcConsolgroup += "";
                            break;
                        }
                    case 29:
                    case 229:
                        {
                            lcClisheetreadselect = "";
                            lcConsolgroup = "";
                            break;
                        }
                    case 81:
                        {
                            lcClisheetreadselect = "";
                            lcConsolgroup = "";
                            break;
                        }
                    case 82:
                        {
                            lcClisheetreadselect = "";
                            lcConsolgroup = "";
                            break;
                        }
                    // Unlisted angles leave all fragments empty and location filters off, and the
                    // second switch then uses its default layout.
                    default:
                        break;
                }
                // Zone and region filters use the zonecd and regioncd aliases, so they depend on
                // the tables the first switch added. The branch list uses the main table's
                // BRANCH_CD.
                if (llLocationfilter)
                {
                    if (tnEntireZone == 0)
                        lcZonefilter = "AND zonecd.ZONECODE IN (" + tcZonefilter + ") ";
                    if (tnEntireregion == 0)
                        lcRegionfilter = "AND regioncd.REGIONCODE IN (" + tcRegionfilter + ") ";
                    if (tnEntirebranch == 0)
                        lcBranchlistfilter = lcBranchlistfilter + "AND Curnetstatement.BRANCH_CD IN (" + tcBranchfilter + ") ";
                }

                // Second pass over the angle: fixes the order of the fragments. Only the 22 group,
                // the 12 group and the default layout include lcTables, lcJoins and the location
                // filters.
                switch (lnAngle)
                {
                    // Angles 5 and 205 leave out lcTables, lcJoins and the zone, region and
                    // branch-list filters, and use only the branch clause for location.
                    case 5:
                    case 205:
                        {
                            lcSqlstring = "" + lcClisheetreadselect + "";
                            lcSqlstring += "";
                            // The previous-year condition is inserted twice, just ahead of the
                            // date filter.
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "" + lcPreviousyearselect + "" + lcDatefilter;
                            lcSqlstring = lcSqlstring + "" + lcCalcmarket + lcMarketfilter + lcPanoutfilter;
                            lcSqlstring = lcSqlstring + "" + lcCalcfirm + tcMainstring + tcSubstring;
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcBranchfilter;
                            lcSqlstring = lcSqlstring + "" + lcProductfilter;
                            lcSqlstring = lcSqlstring + "" + lcConsolgroup;
                            break;
                        }
                    // Angle 77 inserts the previous-year condition three times before the date
                    // filter.
                    case 77:
                        {
                            lcSqlstring = "" + lcClisheetreadselect + "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "" + lcPreviousyearselect + "";
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "" + lcDatefilter;
                            lcSqlstring = lcSqlstring + "" + lcCalcmarket + lcMarketfilter + lcPanoutfilter + lcCalcfirm + tcMainstring + tcSubstring;
                            lcSqlstring = lcSqlstring + "" + lcBranchfilter;
                            lcSqlstring = lcSqlstring + "" + lcProductfilter;
                            lcSqlstring = lcSqlstring + "" + lcConsolgroup;
                            break;
                        }
                    // Angle 78 inserts the previous-year condition four times, with one more fixed
                    // part after the branch clause.
                    case 78:
                        {
                            lcSqlstring = "" + lcClisheetreadselect + "";
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "";
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "" + lcPreviousyearselect + "";
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "" + lcDatefilter;
                            lcSqlstring = lcSqlstring + "" + lcCalcmarket + lcMarketfilter + lcPanoutfilter + lcCalcfirm + tcMainstring + tcSubstring;
                            lcSqlstring = lcSqlstring + "" + lcBranchfilter;
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcProductfilter;
                            lcSqlstring = lcSqlstring + "" + lcConsolgroup;
                            break;
                        }
                    // Angles 79 and 80 share one layout, and the branch and product clauses are
                    // appended together.
                    case 79:
                    case 80:
                        {
                            lcSqlstring = "" + lcClisheetreadselect + "";
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "" + lcPreviousyearselect + "" + lcDatefilter;
                            lcSqlstring = lcSqlstring + "" + lcCalcmarket + lcMarketfilter + lcPanoutfilter + lcCalcfirm + tcMainstring + tcSubstring;
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcBranchfilter + lcProductfilter;
                            lcSqlstring = lcSqlstring + "" + lcConsolgroup;
                            break;
                        }
                    // Angle 179 uses the 77 layout plus one more part before the grouping.
                    case 179:
                        {
                            lcSqlstring = "" + lcClisheetreadselect + "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "" + lcPreviousyearselect + "";
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "" + lcDatefilter;
                            lcSqlstring = lcSqlstring + "" + lcCalcmarket + lcMarketfilter + lcPanoutfilter + lcCalcfirm + tcMainstring + tcSubstring;
                            lcSqlstring = lcSqlstring + "" + lcBranchfilter;
                            lcSqlstring = lcSqlstring + "" + lcProductfilter;
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcConsolgroup;
                            break;
                        }
                    // Angle 76 shares this layout but leaves llLocationfilter false in the first
                    // switch, so its zone, region and branch-list fragments are empty. Here the
                    // joins and location filters follow the firm clause and the caller's
                    // fragments.
                    case 22:
                    case 76:
                    case 222:
                    case 1022:
                    case 1222:
                        {
                            lcSqlstring = "" + lcClisheetreadselect + "";
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "" + lcTables + "" + lcDatefilter;
                            lcSqlstring = lcSqlstring + "" + lcCalcmarket + lcMarketfilter + lcPanoutfilter + lcCalcfirm + tcMainstring + tcSubstring;
                            lcSqlstring = lcSqlstring + lcJoins + "" + lcZonefilter + "" + lcRegionfilter + "" + lcBranchlistfilter + lcBranchfilter;
                            lcSqlstring = lcSqlstring + "" + lcProductfilter;
                            lcSqlstring = lcSqlstring + "" + lcConsolgroup;
                            break;
                        }
                    // The only layout that appends lcFirmfilter. Tables come before the date
                    // filter, and joins follow it.
                    case 12:
                    case 13:
                    case 32:
                    case 112:
                    case 113:
                    case 212:
                    case 213:
                    case 232:
                    case 312:
                    case 313:
                    case 1012:
                    case 1013:
                    case 1032:
                    case 1112:
                    case 1113:
                    case 1212:
                    case 1213:
                    case 1232:
                    case 1312:
                    case 1313:
                        {
                            lcSqlstring = "" + lcClisheetreadselect + "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "" + lcPreviousyearselect + "" + lcTables;
                            lcSqlstring = lcSqlstring + "" + lcDatefilter + lcJoins;
                            lcSqlstring = lcSqlstring + "" + lcCalcmarket + lcMarketfilter + lcPanoutfilter + lcCalcfirm + tcMainstring + tcSubstring + lcBranchfilter;
                            lcSqlstring = lcSqlstring + lcZonefilter + lcRegionfilter + lcBranchlistfilter + lcFirmfilter;
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcProductfilter;
                            lcSqlstring = lcSqlstring + "" + lcConsolgroup;
                            break;
                        }
                    // Covers every angle not listed above, including 7, 8, 17, 20, 21, 25 and 28.
                    // It matches the 12-group layout except that lcFirmfilter is left out.
                    default:
                        {
                            lcSqlstring = "" + lcClisheetreadselect + "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcPreviousyearselect + "" + lcPreviousyearselect + "" + lcTables;
                            lcSqlstring = lcSqlstring + "" + lcDatefilter + lcJoins;
                            lcSqlstring = lcSqlstring + "" + lcCalcmarket + lcMarketfilter + lcPanoutfilter + lcCalcfirm + tcMainstring + tcSubstring + lcBranchfilter;
                            lcSqlstring = lcSqlstring + lcZonefilter + lcRegionfilter + lcBranchlistfilter;
                            lcSqlstring = lcSqlstring + "" + lcProductfilter;
                            lcSqlstring = lcSqlstring + "" + lcConsolgroup;
                            break;
                        }
                }

                // The adapter is kept on loVelmera.moDataadapter, replacing any earlier one. Fill
                // on a connection that is already open leaves it open.
                loVelmera.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlstring, loVelmera.gcConn);
                // Only the field chosen by tnPreviousyear is replaced; the other keeps whatever an
                // earlier call stored there.
                if (tnPreviousyear == 1)
                {
                    loVelmera.moDataadapter.Fill(lnTemp2);
                    dtPreviousyearrowdata = lnTemp2;
                    // On success gcErrormessage holds a status text with the row count, for
                    // example "Rows fetched - 0" when the query matches nothing.
                    loVelmera.gcErrormessage = "Rows fetched - " + lnTemp2.Rows.Count;
                }
                else
                {
                    loVelmera.moDataadapter.Fill(loTable);
                    dtbrokrowdata = new DataTable();
                    // The filled table replaces the new empty one assigned just above it.
                    dtbrokrowdata = loTable;
                    loVelmera.gcErrormessage = "Rows fetched - " + loTable.Rows.Count;
                }
            }
            catch (Exception ex)
            {
                // Stays 0 unless the stack trace contains " position " after its first character.
                int lnSyntaxerrorpos = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, " position "))
                {
                    // Tries to read a number from the stack trace text that follows the " position
                    // " marker.
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, " position ").Index > 0)
                        lnSyntaxerrorpos = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(" position ", 0) + 6));
                }
                // The message combines the exception text, this method's name read through
                // reflection, and the position value.
                loVelmera.gcErrormessage = "Error as follows : " + ex.Message + "\r\n" + "Location : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "  " + "Error in Position :" + lnSyntaxerrorpos;
                // The connection is closed after any failure, which makes the next call return
                // early at the connection check until it is reopened.
                if ((loVelmera.gcConn.State == ConnectionState.Open))
                {
                    loVelmera.gcConn.Close();
                }
                // Logs the stack trace, the message, the session firm, the user id joined directly
                // to the login address, and the SQL text built so far.
                loVelmera.WriteToErrorLog("getangletradedetailsqry", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlstring);
            }
        }
    }
}
