/*
 * Builds one Oracle query for a turnover report from many filter fragments, runs it, and keeps the
 * result table on this object. getTurninclbrok first turns its flags and code lists into SQL
 * fragments, collecting bind values in one parameter list. A first switch on the angle selection
 * then sets the share-structure, adjustment, zone, region and branch fragments, and a second
 * switch on the same value joins them in a case-specific order. Boundadapter binds only those
 * collected parameters whose placeholders reach the final text, and the adapter it returns is kept
 * on loVelmera and filled. The row count or the error text comes back through
 * loVelmera.gcErrormessage; the method needs loVelmera.gcConn open beforehand, and on failure it
 * closes that connection and logs the SQL built so far.
 */
using System;
using System.Collections.Generic;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Text.RegularExpressions;
using L = Velmera;
using Velmera;

namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// The adapter for tcSql with BindByName set and each parameter of loParameters whose
        /// placeholder the text holds bound once (a filter built twice adds its names twice, and
        /// a filter a case leaves out of the text must not be bound).
        /// </summary>
        private static OracleDataAdapter Boundadapter(string tcSql, List<OracleParameter> loParameters, OracleConnection loConn)
        {
            // The command uses the caller's connection as given and nothing here opens it;
            // getTurninclbrok checks that gcConn is open before it builds any text.
            OracleCommand loCommand = new OracleCommand(tcSql, loConn);
            // With BindByName set, ODP.NET matches each parameter to the placeholder of the same
            // name rather than by position, so the order in which the filters added their values
            // to loParameters does not matter.
            loCommand.BindByName = true;
            // Walks the collected parameters in list order; the first parameter with a given name
            // is added and any later one with that name is skipped by the Contains test.
            foreach (OracleParameter loParameter in loParameters)
            {
                // The \b keeps :zonefilter1 from matching inside :zonefilter10.
                if (!loCommand.Parameters.Contains(loParameter.ParameterName) && Regex.IsMatch(tcSql, ":" + loParameter.ParameterName + @"\b"))
                {
                    loCommand.Parameters.Add(loParameter);
                }
            }
            // The adapter keeps this command; getTurninclbrok stores it on loVelmera.moDataadapter
            // and calls Fill, which leaves an already open connection open afterwards.
            return new OracleDataAdapter(loCommand);
        }

        /// <summary>
        /// Builds and runs the turnover query for one angle selection. Each tnEntire... flag, when
        /// 0, asks for a filter on its matching code list, and tnAngleselection picks the case in
        /// both switches by its absolute value. tnPreviousyear decides whether the rows land in
        /// testExec (when 1) or loAngletable (any other value). Nothing is returned: read
        /// loVelmera.gcErrormessage for either the row count or the error text.
        /// </summary>
        public void getTurninclbrok(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, int tnSebiturnover, int tnAdjustrefund, int tnPreviousyear,L.ldclasslibrary loVelmera
            ,string tcFirmFilter,int tnEntireZone,string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, int tnEntireproduct, string   tcProductfilter)
        {

            // lcSqlstring and the other locals are declared outside the try block so the catch can
            // pass the text built so far to WriteToErrorLog; if the failure comes before the
            // second switch, lcSqlstring is still string.Empty.
            string lcSqlstring = string.Empty;
            string lcExchangecode = "";
            string lcBooktypecode = "";
            string lcSettlement = "";
            string lcFirmfilter = "";
            string lcSubbranch = "";
            string lcBranchFilter = "";
            string lcFilterFor = "";
            string lcRelationFilter = "";
            string lcZoneFilter = ""; 
            string lcRegionFilter = "";
            string lcproductFilter = "";
            string lcBackendfilter = "";
            string lcSubbranchcodeFilter = "";

            // Filled by the adapter near the end and then handed over as the same object to
            // testExec or loAngletable; no copy is made.
            DataTable loTempTable = new DataTable();
            // Every BindInList call below receives this list together with a name prefix such as
            // "exchangecode" or "zonefilter"; Boundadapter later binds from it only the names that
            // the final text uses.
            List<OracleParameter> loParameters = new List<OracleParameter>();
            
            // Set only for previous-year runs and read by the 8/13, 25/26/46/112 and 113 branches
            // of the second switch.
            string lcCurYeardate;
            // i receives the number of rows Fill added, lnIndex drives the sub-branch loops, and
            // lnLine holds the line number the catch digs out of a stack trace.
            int i;
            int lnIndex;
            int lnLine;
            
            string lcSharestructure = "";
            string lcAdjustrefund = "";
            
            try
            {

                // Returns early, without throwing and without logging, when the shared connection
                // is not open, so the caller sees only the message. The catch below closes this
                // same connection, so after one failed call every later call stops here until
                // something reopens gcConn.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection is not open";
                    return;
                }

                #region conditions

                // The exchange list is used only when the code text is not null, empty or
                // whitespace and tnEntireexchange is 0. Any non-zero tnEntireexchange clears the
                // fragment even when codes are given.
                if (!string.IsNullOrWhiteSpace(tcExchangecode))
                {
                    lcExchangecode = (tnEntireexchange == 0) ? " and exchange_code in (" +
                        financialsummary.finadetails.BindInList(tcExchangecode, "exchangecode", loParameters) + ") " : "";
                }

                if (!string.IsNullOrWhiteSpace(tcBooktypecode))
                {
                    // Book types are filtered only when neither the whole exchange nor the whole
                    // book type was chosen, so choosing the entire exchange drops the book type
                    // list even if tcBooktypecode holds codes.
                    lcBooktypecode = (tnEntireexchange == 0 && tnEntirebooktype == 0) ? " and book_type in(" +
                        financialsummary.finadetails.BindInList(tcBooktypecode, "booktypecode", loParameters) + ")" : "";
                }

                lcSettlement = "";
                // Settlement numbers follow the same two flags. They are integers written straight
                // into the text rather than bound: equal bounds give an equality test and
                // otherwise an inclusive range, so start 5 and end 9 yield " and SETTLEMENT_NO
                // BETWEEN 5 AND 9 ". A start above the end gives a BETWEEN that matches no rows.
                if (tnEntireexchange == 0 && tnEntirebooktype == 0)
                {
                    if (tnStartsettlement == tnEndSettlement)
                        lcSettlement = " and SETTLEMENT_NO =" + tnStartsettlement + " ";
                    else
                        lcSettlement = " and SETTLEMENT_NO BETWEEN " + tnStartsettlement
                            + " AND " + tnEndSettlement + " ";

                }

                // With tnIgnorefirmnumber at 0, the firm list is taken as text from
                // loVelmera.gcFirmnumber and placed inside IN (...) unbound; any other value binds
                // the caller's tcFirmFilter under the "firmfilter" prefix instead. Both arms add a
                // FIRM_NO condition, so one is always present.
                lcFirmfilter = (tnIgnorefirmnumber == 0) ? (" AND FIRM_NO IN (" + loVelmera.gcFirmnumber + ") ") :
                    (" AND FIRM_NO IN (" + financialsummary.finadetails.BindInList(tcFirmFilter, "firmfilter", loParameters) + ") ");

                // Widens the charges expression in tcMainstring so that security cost joins the
                // sum. Because the test is IndexOf(...) > 0, a match at index 0 does not count and
                // the text is left as it is. Only one arm runs: if the first pattern is found,
                // BILLED_STT_RD is not checked. Replace changes every occurrence, and a null
                // tcMainstring throws here into the catch.
                if (tcMainstring.IndexOf("BILLED_SERTAX+BILLED_STT") > 0)
                    tcMainstring = tcMainstring.Replace("BILLED_SERTAX+BILLED_STT", "BILLED_SERTAX+BILLED_STT+BILLED_SECURITY_COST");
                else if (tcMainstring.IndexOf("BILLED_STT_RD") > 0)
                    tcMainstring = tcMainstring.Replace("BILLED_STT_RD", "BILLED_SERTAX+BILLED_STT+BILLED_SECURITY_COST");

                #endregion

                #region WhereClauseFiltering
                // Clears the zone, region, branch and product fragments, so only what the chosen
                // case builds below reaches the text. lcBranchFilter is later extended with += and
                // relies on this reset to hold a single BRANCH_CODE list, since only one case
                // runs.
                lcZoneFilter = string.Empty;
                lcRegionFilter = string.Empty;
                lcBranchFilter = string.Empty;
                lcproductFilter = string.Empty;
                // The product list does not depend on the angle selection: with tnEntireproduct at
                // 0 it is built for every case, and every branch of the second switch appends
                // lcproductFilter.
                if (tnEntireproduct == 0)
                {
                    // Commas in tcProductfilter become '~' before BindInList sees the text, so
                    // "A,B" is passed as "A~B"; the other code lists are passed unchanged. A null
                    // tcProductfilter throws here into the catch.
                    lcproductFilter = " AND PRODUCT_CODE in (" + financialsummary.finadetails.BindInList(tcProductfilter.Replace(",", "~"), "productfilter", loParameters) + ")";
                }


                // First pass over the angle selection. Each case sets lcSharestructure and
                // lcAdjustrefund and, for some groups, lcFilterFor, lcRelationFilter and the zone,
                // region and branch lists. Codes come in families such as 7, 207, 1007 and 1207,
                // and in most families the codes from 1000 up add an exclusion of firm types B and
                // M. Math.Abs makes -7 choose the same case as 7, and it throws OverflowException
                // for int.MinValue, which the catch reports. Unlisted codes fall to default and
                // change nothing here.
                switch (Math.Abs(tnAngleselection))
                {
                    // Codes 5 and 205 set only the two base fragments. The second switch has no
                    // case for them, so its default branch joins them, and that branch also
                    // appends the sub-branch code filter.
                    case 5:
                    case 205:
                        {
                            lcSharestructure = "";
                            lcAdjustrefund = "";
                            break;
                        }
                    // Twelve codes share this branch. The second switch lists none of them, so its
                    // default branch joins them together with lcFilterFor, lcRelationFilter and
                    // lcSubbranchcodeFilter.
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
                            lcSharestructure = "";
                            // The sign matters here. The switch matched on Math.Abs, but this test
                            // compares the signed value, so 1007 adds the B/M exclusion while
                            // -1007 reaches the same case without it. The tests further down in
                            // this branch compare signed values in the same way.
                            if (tnAngleselection == 1007 || tnAngleselection == 1207 || tnAngleselection == 1012 || tnAngleselection == 1212 || tnAngleselection == 1032 || tnAngleselection == 1232)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }

                            // Together with the next line, this keeps type R with any MAINSUB,
                            // keeps P, O, B, G, C and M only when MAINSUB does not start with
                            // 'BA', and keeps no other type. For example, P with 'BA1' passes this
                            // line but fails the next, B with 'BA1' fails here, and R with 'BA1'
                            // passes both. A null MAINSUB makes NOT LIKE unknown in Oracle, so
                            // rows of those six types with no MAINSUB are dropped.
                            lcSharestructure += " AND (FIRM_TYPE IN('P','O','R') OR  (FIRM_TYPE IN ('B','G','C','M') AND MAINSUB not like 'BA%'))";
                            lcSharestructure += " AND (FIRM_TYPE NOT IN ('P','O')  OR (FIRM_TYPE IN ('P','O')  AND MAINSUB NOT LIKE 'BA%' ))  ";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";

                            if (tnAngleselection == 1007 || tnAngleselection == 1207 || tnAngleselection == 1012 || tnAngleselection == 1212 || tnAngleselection == 1032 || tnAngleselection == 1232)
                            {
                                lcAdjustrefund = "";
                                lcAdjustrefund += "";
                                lcAdjustrefund += "";
                            }
                            else
                            {
                                lcAdjustrefund = "";
                                lcAdjustrefund += "";
                            }

                            lcFilterFor += "";
                            // Only the codes ending in 32 (32, 232, 1032 and 1232) take the extra
                            // lcFilterFor and lcRelationFilter pieces; 7, 12 and their variants do
                            // not.
                            if (tnAngleselection == 32 || tnAngleselection == 232 || tnAngleselection == 1032 || tnAngleselection == 1232)
                            {
                                lcFilterFor += "";
                            }

                            lcRelationFilter += "";
                            lcRelationFilter += "";
                            lcRelationFilter += "";
                            lcRelationFilter += "";
                            if (tnAngleselection == 32 || tnAngleselection == 232 || tnAngleselection == 1032 || tnAngleselection == 1232)
                            {
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                            }

                            // In this branch the zone, region and branch lists each depend only on
                            // their own flag. Each is bound under its own prefix, and only one
                            // case runs per call, so each prefix is built at most once.
                            if (tnEntireZone == 0)
                            {
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }
                            if (tnEntireregion == 0)
                            {
                                lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }

                            break;
                        }
                    // Codes 8, 13 and their 200, 1000 and 1200 variants. Unlike most families,
                    // this one adds no FIRM_TYPE NOT IN ('B','M') line for its 1000-range codes;
                    // both arms of the test below set the two base fragments afresh.
                    case 8:
                    case 13:
                    case 208:
                    case 213:
                    case 1008:
                    case 1013:
                    case 1208:
                    case 1213:
                        {
                            if (tnAngleselection == 1008 || tnAngleselection == 1208 || tnAngleselection == 1013 || tnAngleselection == 1213)
                            {
                                lcSharestructure = "";
                                lcAdjustrefund = "";
                            }
                            else
                            {
                                lcSharestructure = "";
                                lcAdjustrefund = "";
                            }

                            // Here a zone filter also brings extra pieces into lcFilterFor and
                            // lcRelationFilter. The region list is built in either arm of the
                            // nested test below, and only what is appended alongside it differs
                            // with tnEntireZone.
                            if (tnEntireZone == 0)
                            {
                                lcFilterFor += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }


                            // Both arms bind the same "regionfilter" list, so a region filter
                            // applies whenever tnEntireregion is 0. When the zone is not filtered
                            // (tnEntireZone not 0), the else arm also extends lcFilterFor and
                            // lcRelationFilter. The 22, 25, 35, 56 and 113 families repeat this
                            // pattern.
                            if (tnEntireregion == 0)
                            {
                                if (tnEntireZone == 0)
                                {
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                                }
                                else
                                {
                                    lcFilterFor += "";
                                    lcRelationFilter += "";
                                    lcRelationFilter += "";
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";

                                }
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }

                            break;
                        }
                    // The second switch joins codes 17, 217, 1017 and 1217 in its
                    // 17/22/30/31/33/42 branch, which reads lcFilterFor and lcRelationFilter along
                    // with the zone, region and branch lists built here.
                    case 17:
                    case 217:
                    case 1017:
                    case 1217:
                        {
                            lcSharestructure = "";
                            if (tnAngleselection == 1017 || tnAngleselection == 1217)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";

                            lcAdjustrefund += "";
                            lcAdjustrefund += "";
                            if (tnAngleselection == 1017 || tnAngleselection == 1217)
                            {
                                lcAdjustrefund += "";
                            }

                            // lcFilterFor and lcRelationFilter are assigned here rather than
                            // appended, so whatever they held before is replaced; the 30 and 33
                            // families do the same.
                            lcFilterFor = "";
                            lcRelationFilter = "";
                            lcRelationFilter += "";
                            lcRelationFilter += "";

                            if (tnEntireZone == 0)
                            {
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }
                            if (tnEntireregion == 0)
                            {
                                lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }

                            break;
                        }
                    // The firm-type conditions match the 7/12/32 family. The second switch has no
                    // case for 20, 220, 1020 or 1220, so its default branch joins them.
                    case 20:
                    case 220:
                    case 1020:
                    case 1220:
                        {
                            lcSharestructure = "";
                            if (tnAngleselection == 1020 || tnAngleselection == 1220)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }
                            lcSharestructure += " AND (FIRM_TYPE IN('P','O','R') OR  (FIRM_TYPE IN ('B','G','C','M') AND MAINSUB not like 'BA%'))";
                            lcSharestructure += " AND (FIRM_TYPE NOT IN ('P','O')  OR (FIRM_TYPE IN ('P','O')  AND MAINSUB NOT LIKE 'BA%' ))  ";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";

                            lcAdjustrefund = "";
                            if (tnAngleselection == 1020 || tnAngleselection == 1220)
                            {
                                lcAdjustrefund += "";
                            }
                            lcAdjustrefund += "";

                            lcFilterFor += "";
                            lcRelationFilter += "";
                            lcRelationFilter += "";
                            lcRelationFilter += "";
                            lcRelationFilter += "";

                            if (tnEntireZone == 0)
                            {
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }
                            if (tnEntireregion == 0)
                            {
                                lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }
                            break;
                        }
                    // The firm-type lines are identical to the 20 family, and these codes are
                    // likewise joined by the second switch's default branch.
                    case 21:
                    case 221:
                    case 1021:
                    case 1221:
                        {
                            lcSharestructure = "";
                            if (tnAngleselection == 1021 || tnAngleselection == 1221)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }
                            lcSharestructure += " AND (FIRM_TYPE IN('P','O','R') OR  (FIRM_TYPE IN ('B','G','C','M') AND MAINSUB not like 'BA%'))";
                            lcSharestructure += " AND (FIRM_TYPE NOT IN ('P','O')  OR (FIRM_TYPE IN ('P','O')  AND MAINSUB NOT LIKE 'BA%' ))  ";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            lcSharestructure += "";

                            lcAdjustrefund = "";
                            if (tnAngleselection == 1021 || tnAngleselection == 1221)
                            {
                                lcAdjustrefund += "";
                            }
                            lcAdjustrefund += "";

                            lcFilterFor += "";
                            lcRelationFilter += "";
                            lcRelationFilter += "";
                            lcRelationFilter += "";
                            lcRelationFilter += "";

                            if (tnEntireZone == 0)
                            {
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }
                            if (tnEntireregion == 0)
                            {
                                lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }

                            break;
                        }
                    case 22:
                    case 222:
                    case 1022:
                    case 1222:
                        {
                            lcSharestructure = "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            // This test goes through Math.Abs, so -1022 and 1022 both add the B/M
                            // exclusion, unlike the signed tests in the 7 family.
                            if (Math.Abs(tnAngleselection) == 1022 || Math.Abs(tnAngleselection) == 1222)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }

                            lcAdjustrefund = "";
                            lcAdjustrefund += "";
                            lcAdjustrefund += "";
                            if (Math.Abs(tnAngleselection) == 1022 || Math.Abs(tnAngleselection) == 1222)
                            {
                                lcAdjustrefund += "";
                            }

                            if (tnEntireZone == 0)
                            {
                                lcFilterFor += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }


                            if (tnEntireregion == 0)
                            {
                                if (tnEntireZone == 0)
                                {
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                                }
                                else
                                {
                                    lcFilterFor += "";
                                    lcRelationFilter += "";
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";

                                }
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }
                            break;
                        }
                    // Codes 112 and 312, with their 1000-range variants, share this branch with
                    // the 25 family, and the second switch groups them with 25, 26 and 46 as well.
                    case 25:
                    case 112:
                    case 225:
                    case 312:
                    case 1025:
                    case 1112:
                    case 1225:
                    case 1312:
                        {
                            if (tnAngleselection == 112 || tnAngleselection == 312 || tnAngleselection == 1112 || tnAngleselection == 1312)
                            {
                                lcSharestructure = "";
                            }
                            else
                            {
                                lcSharestructure = "";
                            }
                            // Types P, O and R always pass. Any other type is dropped only when
                            // ANGLE_LEVEL1_DISTRIBUTION is 'DS' and the type is not 'F', so B with
                            // 'DS' is dropped, F with 'DS' is kept, and B with another
                            // distribution is kept.
                            lcSharestructure += " AND (FIRM_TYPE IN('P','O','R') OR NOT(ANGLE_LEVEL1_DISTRIBUTION='DS' AND firm_type<>'F')) ";
                            lcSharestructure += "";
                            // In this family the B/M exclusion covers 1025, 1225, 1112 and 1312,
                            // compared through Math.Abs so negative codes behave the same.
                            if (Math.Abs(tnAngleselection) == 1025 || Math.Abs(tnAngleselection) == 1225 || Math.Abs(tnAngleselection) == 1112 || Math.Abs(tnAngleselection) == 1312)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }

                            lcAdjustrefund = "";
                            if (Math.Abs(tnAngleselection) == 1025 || Math.Abs(tnAngleselection) == 1225 || Math.Abs(tnAngleselection) == 1112 || Math.Abs(tnAngleselection) == 1312)
                            {
                                lcAdjustrefund += "";
                            }

                            if (tnEntireZone == 0)
                            {
                                lcFilterFor += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }


                            if (tnEntireregion == 0)
                            {
                                if (tnEntireZone == 0)
                                {
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                                }
                                else
                                {
                                    lcFilterFor += "";
                                    lcRelationFilter += "";
                                    lcRelationFilter += "";
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";

                                }
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }

                            break;
                        }
                    // This family builds no zone, region or branch lists, so those flags have no
                    // effect on codes 26, 226, 1026 and 1226. The second switch still appends
                    // those fragments, which hold the string.Empty set before this switch.
                    case 26:
                    case 226:
                    case 1026:
                    case 1226:
                        {
                            lcSharestructure = "";
                            lcSharestructure += " AND (FIRM_TYPE IN('P','O','R') OR NOT(ANGLE_LEVEL1_DISTRIBUTION='DS' AND firm_type<>'F')) ";
                            if (Math.Abs(tnAngleselection) == 1026 || Math.Abs(tnAngleselection) == 1226)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }
                            lcSharestructure += "";

                            lcAdjustrefund = "";
                            lcAdjustrefund += "";
                            if (Math.Abs(tnAngleselection) == 1026 || Math.Abs(tnAngleselection) == 1226)
                            {
                                lcAdjustrefund += "";
                            }
                            break;
                        }
                    // Like the 17 family, this one replaces lcFilterFor and lcRelationFilter and
                    // builds all three location lists; it compares signed values for its
                    // 1000-range tests.
                    case 30:
                    case 230:
                    case 1030:
                    case 1230:
                        {
                            lcSharestructure = "";
                            lcSharestructure += "";
                            if (tnAngleselection == 1030 || tnAngleselection == 1230)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }
                            lcSharestructure += "";
                            lcSharestructure += "";

                            lcAdjustrefund += "";
                            lcAdjustrefund += "";
                            if (tnAngleselection == 1030 || tnAngleselection == 1230)
                            {
                                lcAdjustrefund += "";
                            }
                            lcAdjustrefund += "";

                            lcFilterFor = "";
                            lcRelationFilter = "";
                            lcRelationFilter += "";
                            lcRelationFilter += "";

                            if (tnEntireZone == 0)
                            {
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }
                            if (tnEntireregion == 0)
                            {
                                lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }
                            break;
                        }
                    // No zone, region or branch lists are built here. The second switch's 17 group
                    // appends lcZoneFilter and the others, which stay cleared for 31, 231, 1031
                    // and 1231.
                    case 31:
                    case 231:
                    case 1031:
                    case 1231:
                        {
                            lcSharestructure = "";
                            lcSharestructure += "";
                            if (Math.Abs(tnAngleselection) == 1031 || Math.Abs(tnAngleselection) == 1231)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }
                            lcSharestructure += "";

                            lcAdjustrefund = "";
                            lcAdjustrefund += "";

                            lcFilterFor += "";
                            lcRelationFilter += "";

                            if (Math.Abs(tnAngleselection) == 1031 || Math.Abs(tnAngleselection) == 1231)
                            {
                                lcAdjustrefund += "";
                            }

                            break;
                        }
                    case 33:
                    case 233:
                    case 1033:
                    case 1233:
                        {
                            lcSharestructure = "";
                            lcSharestructure += "";
                            if (tnAngleselection == 1033 || tnAngleselection == 1233)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }

                            lcAdjustrefund += "";
                            lcAdjustrefund += "";
                            if (tnAngleselection == 1033 || tnAngleselection == 1233)
                            {
                                lcAdjustrefund += "";
                            }

                            lcFilterFor = "";
                            lcRelationFilter = "";
                            lcRelationFilter += "";
                            lcRelationFilter += "";

                            if (tnEntireZone == 0)
                            {
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }
                            if (tnEntireregion == 0)
                            {
                                lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }

                            break;
                        }
                    // Builds the zone, region and branch lists but touches neither lcFilterFor nor
                    // lcRelationFilter, and its second-switch branch (34/44) reads neither of
                    // them.
                    case 34:
                    case 234:
                    case 1034:
                    case 1234:
                        {
                            lcSharestructure = "";
                            lcSharestructure += "";
                            if (Math.Abs(tnAngleselection) == 1034 || Math.Abs(tnAngleselection) == 1234)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }
                            lcSharestructure += "";

                            lcAdjustrefund = "";
                            lcAdjustrefund += "";
                            if (Math.Abs(tnAngleselection) == 1034 || Math.Abs(tnAngleselection) == 1234)
                            {
                                lcAdjustrefund += "";
                            }

                            if (tnEntireZone == 0)
                            {
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }
                            if (tnEntireregion == 0)
                            {
                                lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }
                            break;
                        }
                    // Follows the 8/13 pattern for zone and region. The second switch joins these
                    // codes with 45 in one branch that appends the location lists.
                    case 35:
                    case 235:
                    case 1035:
                    case 1235:
                        {
                            lcSharestructure = "";
                            if (Math.Abs(tnAngleselection) == 1035 || Math.Abs(tnAngleselection) == 1235)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }
                            lcSharestructure += "";
                            lcSharestructure += "";

                            lcAdjustrefund = "";
                            if (Math.Abs(tnAngleselection) == 1035 || Math.Abs(tnAngleselection) == 1235)
                            {
                                lcAdjustrefund += "";
                            }

                            if (tnEntireZone == 0)
                            {
                                lcFilterFor += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }


                            if (tnEntireregion == 0)
                            {
                                if (tnEntireZone == 0)
                                {
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                                }
                                else
                                {
                                    lcFilterFor += "";
                                    lcRelationFilter += "";
                                    lcRelationFilter += "";
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                                }
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }
                            break;
                        }
                    // Codes 42, 43 and 44 set only the two base fragments and build no location
                    // lists. The second switch places 42 in its 17 group, gives 43 its own branch,
                    // and puts 44 with the 34 family.
                    case 42:
                        {
                            lcSharestructure = "";
                            lcAdjustrefund = "";
                            break;
                        }
                    case 43:
                        {
                            lcSharestructure = "";
                            lcAdjustrefund = "";
                            break;
                        }
                    case 44:
                        {
                            lcSharestructure = "";
                            lcAdjustrefund = "";
                            break;
                        }
                    case 45:
                    case 445:
                        {
                            // NVL replaces a null first_party_code with a fixed fallback before
                            // NOT IN, because a null on the left of NOT IN is never true and would
                            // drop the row. With the fallback, such a row stays unless that
                            // fallback is itself a listed parent code.
                            lcSharestructure = " and NVL(first_party_code,'ZZZZZZZZ9') NOT IN (SELECT PARENT_CODE FROM V_BRANCH_MASTER "
                                + " where relationship ='E') ";
                            lcAdjustrefund = "";
                            break;
                        }
                    case 46:
                        {
                            // Wrapping firm_calltype in parentheses lets a value of exactly 'C'
                            // match '%(C)%', since 'C' becomes '(C)'. A row with that call type
                            // must then satisfy all three OR groups at once to be kept.
                            lcSharestructure = " AND EXCLUDE_SCHEME <> 'E' AND EXCLUDE_SCHEME <> 'Y' and ( '(' || firm_calltype ||')'  not like '%(C)%' or FIRM_TYPE='B')  "
                            + "  and ( '(' || firm_calltype ||')'  not like '%(C)%' or firm_type='C' ) and ( '(' || firm_calltype ||')'  not like '%(C)%' or FIRM_TYPE='M')  ";
                            lcAdjustrefund = "";
                            break;
                        }
                    // Code 47 shares this branch with the 55 family. Because the test below
                    // compares the signed value, the else arm covers 47, 55, 255 and also negative
                    // 1055 and 1255.
                    case 47:
                    case 55:
                    case 255:
                    case 1055:
                    case 1255:
                        {
                            lcSharestructure = "";
                            lcSharestructure += "";
                            if (tnAngleselection == 1055 || tnAngleselection == 1255)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                                lcAdjustrefund = "";
                                lcAdjustrefund += "";
                                lcAdjustrefund += "";
                            }
                            else
                            {
                                lcSharestructure += "";
                                lcAdjustrefund = "";
                                lcAdjustrefund += "";
                                lcAdjustrefund += "";
                            }
                            break;
                        }
                    case 48:
                        {
                            lcSharestructure = "";
                            lcAdjustrefund = "";
                            break;
                        }
                    case 51:
                        {
                            lcSharestructure = "";
                            lcAdjustrefund = "";
                            break;
                        }
                    case 56:
                    case 256:
                    case 1056:
                    case 1256:
                        {
                            // Oracle treats <> against null as unknown, so rows with a null
                            // EXCLUDE_SCHEME are dropped along with those marked 'E' or 'Y'.
                            lcSharestructure = " AND EXCLUDE_SCHEME <> 'E' AND EXCLUDE_SCHEME <> 'Y'  ";
                            // As with first_party_code above, NVL keeps a row whose REMARKS_25 is
                            // null instead of letting NOT IN drop it; such a row stays unless the
                            // fallback value is one of the member codes.
                            lcSharestructure += " AND NVL(REMARKS_25,'ZZZZZZZZ9') NOT IN (SELECT MEMBER_CODE FROM V_BRANCH_MASTER where RELATIONSHIP = 'E') ";
                            lcSharestructure += "";
                            if (Math.Abs(tnAngleselection) == 1056 || Math.Abs(tnAngleselection) == 1256)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }

                            lcAdjustrefund = "";
                            if (Math.Abs(tnAngleselection) == 1056 || Math.Abs(tnAngleselection) == 1256)
                            {
                                lcAdjustrefund += "";
                            }

                            if (tnEntireZone == 0)
                            {
                                lcFilterFor += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }


                            if (tnEntireregion == 0)
                            {
                                if (tnEntireZone == 0)
                                {
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                                }
                                else
                                {
                                    lcFilterFor += "";
                                    lcRelationFilter += "";
                                    lcRelationFilter += "";
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                                }
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }

                            break;
                        }
                    // Code 66 sets only the base fragments and, having no case in the second
                    // switch, is joined by its default branch.
                    case 66:
                        {
                            lcSharestructure = "";
                            lcAdjustrefund = "";
                            break;
                        }
                    // Codes 113 and 313 with their 1000-range variants follow the 8/13 zone and
                    // region pattern, and the second switch gives them a branch of their own.
                    case 113:
                    case 313:
                    case 1113:
                    case 1313:
                        {
                            lcSharestructure = "";
                            lcSharestructure += "";
                            lcSharestructure += "";
                            if (Math.Abs(tnAngleselection) == 1113 || Math.Abs(tnAngleselection) == 1313)
                            {
                                lcSharestructure += " AND FIRM_TYPE NOT IN ('B','M') ";
                            }

                            lcAdjustrefund = "";
                            if (Math.Abs(tnAngleselection) == 1113 || Math.Abs(tnAngleselection) == 1313)
                            {
                                lcAdjustrefund += "";
                            }

                            if (tnEntireZone == 0)
                            {
                                lcFilterFor += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcRelationFilter += "";
                                lcZoneFilter = " and ZONE_CODE in (" + financialsummary.finadetails.BindInList(tcZonefilter, "zonefilter", loParameters) + ")";
                            }


                            if (tnEntireregion == 0)
                            {
                                if (tnEntireZone == 0)
                                {
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                                }
                                else
                                {
                                    lcFilterFor += "";
                                    lcRelationFilter += "";
                                    lcRelationFilter += "";
                                    lcRegionFilter = " and REGION_CODE in (" + financialsummary.finadetails.BindInList(tcRegionfilter, "regionfilter", loParameters) + ")";
                                }
                            }
                            if (tnEntirebranch == 0)
                            {
                                lcBranchFilter += " and BRANCH_CODE in (" + financialsummary.finadetails.BindInList(tcBranchfilter, "branchfilter", loParameters) + ")";
                            }
                            break;
                        }
                    // Unlisted codes leave every fragment as it was before the switch, and the
                    // second switch's default branch then joins them.
                    default:
                        {
                            break;
                        }
                }

                #endregion

                // The sub-branch restriction depends only on the login state held in loVelmera,
                // not on any argument of this method.
                lcSubbranchcodeFilter = string.Empty;
                // Only logins whose gcBranchid starts with '*' get a sub-branch restriction, and
                // the exact value "**" is left out. An empty gcBranchid makes Substring(0, 1)
                // throw, which the catch reports.
                if (loVelmera.gcBranchid.Substring(0, 1) == "*")
                {
                    if (loVelmera.gcBranchid != "**")
                    {
                        // With gnSubho at 1 the list comes from gaSubbranchho; any other value
                        // uses the single gcBranchcode in the else arm below.
                        if (loVelmera.gnSubho == 1)
                        {
                            lcSubbranch = "";
                            // Entries are concatenated into the text unbound, and the loop stops
                            // at the first blank entry after the current one. For ["A", "B", " ",
                            // "C"], A and B are appended, the blank third entry ends the loop, and
                            // C is never read. An empty array appends nothing.
                            for (lnIndex = 0; lnIndex <= loVelmera.gaSubbranchho.Length - 1; lnIndex++)
                            {
                                lcSubbranch = lcSubbranch + "" + loVelmera.gaSubbranchho[lnIndex] + ") ";
                                if (lnIndex + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[lnIndex + 1].Trim() != string.Empty)
                                    {
                                        lcSubbranch += "";
                                    }
                                    else
                                    {
                                        lcSubbranch += "";
                                        break;
                                    }
                                }
                            }

                            // A second list, over gaSubbranchcode, is built only when at least one
                            // of these eight user-level filter flags is 1.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                lcSubbranchcodeFilter += "";
                                for (lnIndex = 0; lnIndex <= loVelmera.gaSubbranchcode.Length - 1; lnIndex++)
                                {
                                    // When several flags are set, the first in this order wins:
                                    // family, sub-family, dealer, current dealer, cross dealer,
                                    // team leader, introducer. The final else is reached only when
                                    // the relationship flag is the one set.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcSubbranchcodeFilter = lcSubbranchcodeFilter + "" + loVelmera.gaSubbranchcode[lnIndex] + ") ";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcSubbranchcodeFilter = lcSubbranchcodeFilter + "" + loVelmera.gaSubbranchcode[lnIndex] + ") ";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcSubbranchcodeFilter = lcSubbranchcodeFilter + "" + loVelmera.gaSubbranchcode[lnIndex] + ") ";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcSubbranchcodeFilter = lcSubbranchcodeFilter + "" + loVelmera.gaSubbranchcode[lnIndex] + ") ";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // The cross-dealer arm writes the same code twice into one
                                        // piece.
                                        lcSubbranchcodeFilter = lcSubbranchcodeFilter + "" + loVelmera.gaSubbranchcode[lnIndex] + ""
                                            + loVelmera.gaSubbranchcode[lnIndex] + ") ";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcSubbranchcodeFilter = lcSubbranchcodeFilter + "" + loVelmera.gaSubbranchcode[lnIndex] + ") ";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcSubbranchcodeFilter = lcSubbranchcodeFilter + "" + loVelmera.gaSubbranchcode[lnIndex] + ") ";
                                    }
                                    else
                                    {
                                        lcSubbranchcodeFilter = lcSubbranchcodeFilter + "" + loVelmera.gaSubbranchcode[lnIndex] + ") ";
                                    }

                                    // Uses the same blank-entry stop as the gaSubbranchho loop: a
                                    // blank next entry ends the list, and later entries are
                                    // ignored.
                                    if (lnIndex + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lnIndex + 1].Trim() != string.Empty)
                                        {
                                            lcSubbranchcodeFilter += "";
                                        }
                                        else
                                        {
                                            lcSubbranchcodeFilter += "";
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without the sub-HO flag, the single gcBranchcode is written into the
                            // text unbound.
                            lcSubbranch = "" + loVelmera.gcBranchcode + ") ";
                        }
                    }
                }

                lcCurYeardate = string.Empty;
                if (tnPreviousyear == 1)
                {
                    lcCurYeardate = "";
                }

                // Second pass over the same absolute value, choosing which fragments are joined
                // and in what order. Dates are written as yyyyMMdd digits with a matching format
                // mask. Oracle format elements are not case sensitive for these numeric parts, so
                // 'YYYYMMdd' and 'yyyyMMdd' read the digits the same way.
                switch (Math.Abs(tnAngleselection))
                {
                    case 8:
                    case 13:
                    case 208:
                    case 213:
                    case 1008:
                    case 1013:
                    case 1208:
                    case 1213:
                        {
                            // This branch puts lcSharestructure first and uses lcCurYeardate
                            // twice. It is the only branch that appends lcSubbranch before
                            // lcproductFilter and tcMainstring.
                            lcSqlstring = "" + lcSharestructure + "";
                            lcSqlstring = lcSqlstring + "" + lcCurYeardate + "" + lcCurYeardate + "";
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcExchangecode + lcBooktypecode;
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + lcSubbranch + lcproductFilter
                                + tcMainstring + tcSubstring + lcZoneFilter + lcRegionFilter + lcBranchFilter + " " + lcAdjustrefund;
                            break;
                        }
                    case 25:
                    case 26:
                    case 46:
                    case 112:
                    case 225:
                    case 226:
                    case 312:
                    case 1025:
                    case 1026:
                    case 1112:
                    case 1225:
                    case 1226:
                    case 1312:
                        {
                            // A null tcBackend fails the == "" test and takes the second arm, just
                            // like any non-empty value.
                            lcBackendfilter = tcBackend == "" ? "" : "";
                            lcSqlstring = "" + lcSharestructure;
                            lcSqlstring += "";
                            // lcCurYeardate is used three times in this branch, so a previous-year
                            // run changes each of those three places.
                            lcSqlstring = lcSqlstring + "" + lcCurYeardate + "";
                            lcSqlstring = lcSqlstring + "" + lcCurYeardate + "";
                            lcSqlstring = lcSqlstring + "" + lcCurYeardate + "";
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter;
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter;
                            lcSqlstring = lcSqlstring + lcExchangecode + lcBooktypecode;
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + tcMainstring + lcproductFilter;
                            lcSqlstring = lcSqlstring + tcSubstring + lcSubbranch + lcZoneFilter + lcRegionFilter + lcBranchFilter + " " + lcAdjustrefund;
                            break;
                        }
                    case 113:
                    case 313:
                    case 1113:
                    case 1313:
                        {
                            // Shares its shape with the 25 branch, except that lcproductFilter
                            // follows tcMainstring and the three lcCurYeardate uses are joined on
                            // one line.
                            lcBackendfilter = tcBackend == "" ? "" : "";
                            lcSqlstring = "" + lcSharestructure;
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcCurYeardate + "" + lcCurYeardate + "" + lcCurYeardate + "";
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter;
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter + lcExchangecode + lcBooktypecode;
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + tcMainstring + lcproductFilter
                                + tcSubstring + lcSubbranch + lcZoneFilter + lcRegionFilter + lcBranchFilter + " " + lcAdjustrefund;
                            break;
                        }
                    case 35:
                    case 45:
                    case 235:
                    case 1035:
                    case 1235:
                        {
                            // Code 45 is joined here with the 35 family. Because the first switch
                            // builds no location lists for 45, the zone, region and branch
                            // fragments appended here are cleared for it.
                            lcBackendfilter = tcBackend == "" ? "" : "";
                            lcSqlstring = "" + lcSharestructure;
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter;
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter + lcExchangecode + lcBooktypecode;
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + lcproductFilter + tcMainstring
                                + tcSubstring + lcSubbranch + lcZoneFilter + lcRegionFilter + lcBranchFilter + " " + lcAdjustrefund;
                            break;
                        }
                    case 47:
                    case 55:
                    case 255:
                    case 1055:
                    case 1255:
                        {
                            lcBackendfilter = tcBackend == "" ? "" : "";
                            lcSqlstring = "" + lcSharestructure;
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter;
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter + lcExchangecode + lcBooktypecode;
                            // This branch appends no zone, region or branch fragments, and the
                            // first switch builds none for these codes either, so tnEntireZone,
                            // tnEntireregion and tnEntirebranch have no effect on 47, 55, 255,
                            // 1055 and 1255.
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + tcMainstring + lcproductFilter
                                + tcSubstring + lcSubbranch + " " + lcAdjustrefund;
                            break;
                        }
                    case 48:
                    case 56:
                    case 256:
                    case 1056:
                    case 1256:
                        {
                            lcBackendfilter = tcBackend == "" ? "" : "";
                            lcSqlstring = "" + lcSharestructure;
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter;
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter + lcExchangecode + lcBooktypecode;
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + tcMainstring + lcproductFilter
                                + tcSubstring + lcSubbranch + lcZoneFilter + lcRegionFilter + lcBranchFilter + " " + lcAdjustrefund;
                            break;
                        }
                    // Code 445 appends lcproductFilter after lcSubbranch and closes with
                    // lcAdjustrefund after a separate piece. It has no location lists, since the
                    // first switch builds none for 445.
                    case 445:
                        {
                            lcBackendfilter = tcBackend == "" ? "" : "";
                            lcSqlstring = "";
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter;
                            lcSqlstring = lcSqlstring + "" + lcBackendfilter + lcExchangecode + lcBooktypecode;
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + tcMainstring + tcSubstring
                                + lcSubbranch + lcproductFilter + " ";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcAdjustrefund;
                            break;
                        }
                    case 17:
                    case 22:
                    case 30:
                    case 31:
                    case 33:
                    case 42:
                    case 217:
                    case 222:
                    case 230:
                    case 231:
                    case 233:
                    case 1017:
                    case 1022:
                    case 1030:
                    case 1031:
                    case 1033:
                    case 1217:
                    case 1222:
                    case 1230:
                    case 1231:
                    case 1233:
                        {
                            // This branch and default are the only ones that read lcFilterFor and
                            // lcRelationFilter. lcFilterFor goes before the dates and
                            // lcRelationFilter just before lcAdjustrefund.
                            lcSqlstring = "" + lcSharestructure;
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcFilterFor;
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcExchangecode + lcBooktypecode;
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + tcMainstring + tcSubstring + lcSubbranch + " ";
                            lcSqlstring = lcSqlstring + lcZoneFilter + lcRegionFilter + lcBranchFilter + lcproductFilter;
                            lcSqlstring = lcSqlstring + lcRelationFilter + lcAdjustrefund;
                            break;
                        }
                    case 43:
                        {
                            // Code 43 leaves out zone, region and branch lists, and the first
                            // switch builds none for it.
                            lcSqlstring = "" + lcSharestructure;
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcExchangecode + lcBooktypecode;
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + tcMainstring + tcSubstring + lcSubbranch + " ";
                            lcSqlstring = lcSqlstring + "" + lcproductFilter;
                            lcSqlstring = lcSqlstring + "" + lcAdjustrefund;
                            break;
                        }
                    case 34:
                    case 44:
                    case 234:
                    case 1034:
                    case 1234:
                        {
                            // Joins the 34 family and code 44; for 44 the location fragments stay
                            // cleared, because its first-switch case builds none.
                            lcSqlstring = "" + lcSharestructure;
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcExchangecode + lcBooktypecode;
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + tcMainstring + tcSubstring + lcSubbranch + lcproductFilter + " ";
                            lcSqlstring = lcSqlstring + lcZoneFilter + lcRegionFilter + lcBranchFilter;
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcAdjustrefund;
                            break;
                        }
                    case 51:
                        {
                            // Code 51 appends lcproductFilter before lcSubbranch and has no
                            // location lists.
                            lcSqlstring = "" + lcSharestructure;
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcExchangecode + lcBooktypecode;
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + tcMainstring + tcSubstring
                                + lcproductFilter + lcSubbranch + " " + lcAdjustrefund;
                            break;
                        }
                    default:
                        {
                            // The only branch that appends lcSubbranchcodeFilter, so the
                            // user-level sub-branch list built above affects only the codes that
                            // reach here: 5, 205, the 7/12/32, 20 and 21 families, 66, and any
                            // unlisted value.
                            lcSqlstring = "" + lcSharestructure;
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcFilterFor;
                            lcSqlstring = lcSqlstring + "" + tdStartdate.ToString("yyyyMMdd") + "','YYYYMMdd') ";
                            lcSqlstring = lcSqlstring + "" + tdEnddate.ToString("yyyyMMdd") + "','yyyyMMdd')";
                            lcSqlstring += "";
                            lcSqlstring = lcSqlstring + "" + lcExchangecode + lcBooktypecode;
                            lcSqlstring = lcSqlstring + lcSettlement + lcFirmfilter + tcMainstring + tcSubstring + lcSubbranch + " ";
                            lcSqlstring = lcSqlstring + lcZoneFilter + lcRegionFilter + lcBranchFilter + lcSubbranchcodeFilter + lcproductFilter;
                            lcSqlstring = lcSqlstring + lcRelationFilter + lcAdjustrefund;
                            break;
                        }
                }

                // Boundadapter receives the finished text, so only parameters whose placeholders
                // survived the chosen case are bound. The new adapter replaces whatever
                // loVelmera.moDataadapter held from an earlier call.
                loVelmera.moDataadapter = Boundadapter(lcSqlstring, loParameters, loVelmera.gcConn);


                // Fill runs the query on the open gcConn and returns the number of rows added. An
                // Oracle error here lands in the catch, with lcSqlstring holding the full text for
                // the log.
                i = loVelmera.moDataadapter.Fill(loTempTable);

                // Previous-year runs go to testExec and other runs to loAngletable, so a caller
                // that needs both calls this twice, with tnPreviousyear 1 and then 0; each call
                // replaces only its own table.
                if (tnPreviousyear == 1)
                {
                    testExec = loTempTable;
                }
                else
                {
                    loAngletable = new DataTable();
                    // loAngletable ends up referring to the filled loTempTable itself, not to a
                    // copy.
                    loAngletable = loTempTable;
                }

                // On success gcErrormessage ends with the row count, which equals i because Fill
                // ran into a fresh table. The early return and the catch also write this field, so
                // callers tell the outcomes apart by its text.
                loVelmera.gcErrormessage = "" + loTempTable.Rows.Count;




            }
            catch (Exception loExp)
            {

                // Stays 0 when no line number can be found, for instance when the stack trace
                // carries no file and line information.
                lnLine = 0;

                // Looks for the first ":line N" in the stack trace; frames are listed from the one
                // that threw outward, so this finds the innermost frame that has line information.
                // Index > 0 ignores a match at the very start of the text.
                if (System.Text.RegularExpressions.Regex.IsMatch(loExp.StackTrace, @"(?:\:line\s)(\d+)"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loExp.StackTrace, @"(?:\:line\s)(\d+)").Index > 0)
                    {
                        lnLine = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(loExp.StackTrace, @"(?:\:line\s)(\d+)").Groups[1].Value);
                    }

                }

                // GetCurrentMethod inside this catch yields getTurninclbrok, so the method name
                // appears twice in the message, followed by the line number or 0.
                loVelmera.gcErrormessage = "Exception:" + loExp.Message + "getTurninclbrok LINE NO  "
                                             + System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + lnLine;

                // The shared connection is closed after any failure, including one raised while
                // building the text before any query ran.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // Logs under "brokerage" with the stack trace, the message just built, the firm
                // number, the user id joined directly to the login IP address, and the SQL text as
                // far as it was built.
                loVelmera.WriteToErrorLog("brokerage", loExp.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlstring);

            }
        }
    }
}
