/*
 * Builds one long Oracle SQL statement from StringTable fragments, runs it through an
 * OracleDataAdapter on the connection held by the Velmera object, and returns the filled
 * DataTable, or null on failure. The statement is assembled in four passes. Each pass re-derives
 * its own exchange, book type, settlement, date, firm, sub-HO, relation, product and
 * transaction-type strings with pass-specific ids, then splices them between fixed fragments. A
 * closing run adds client-name, zone, region and branch conditions. tnAngleselection switches
 * optional fragments on in every pass, and both outcome and failure are reported through
 * loVelmera.gcErrormessage.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;


namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// Returns the report rows as a DataTable, or null when the connection is not open, when
        /// the process is 32-bit on a 64-bit OS, or when any step throws; each null case leaves its
        /// reason in loVelmera.gcErrormessage. For the tnEntire... flags, 0 means "apply the
        /// matching list filter" and any other value skips it. List arguments such as
        /// tcExchangecode, tcBooktypecode, tcFirmFilter, tcBranchfilter, tcZonefilter,
        /// tcRegionfilter and tcProductfilter are delimited by the separator held in StringTable id
        /// 6772. Each pass replaces that separator with a fragment of its own. tcSubstring goes in
        /// unchanged in every pass; tcMainstring does too, except for the substring swaps made in
        /// later passes.
        /// </summary>
        public System.Data.DataTable getSubbrokerGrossRefundcompare(int tnEntireexchange, string tcExchangecode
, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate
, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection
, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone
, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter

                                                                                                                      , string tcFirmFilter, Velmera.ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon, int tnEntireproduct, string tcProductfilter    //Multiple Product Filter
, string tcStartclientname, string tcEndclientname)
        {
            // Declared outside the try so the catch block can hand the partly built statement to
            // WriteToErrorLog, showing exactly how much had been appended when the exception was
            // thrown.
            string lcSql = string.Empty;

            string lcExchangestr, lcbooktypestr, lcsettlement, lcFirmnumberstr, lcfirmfilterstr, lcSubbrokeridstr, lcDateformat, lcDateformat1,
            lcSubho, lcrelationfilter, lcProductseriesstr, lcSchemeseriesstr, lcClientRestriction, lcBranch, lcRestriction, lcsettlementstring,
            lcSubho1, lcSubho2;

            // Turns true only when the branch id passes the checks below, gnSubho is 1 and at
            // least one of the eight relationship flags is 1. Nothing resets it, so once true it
            // stays true, and it then adds extra fragments to every one of the four passes.
            bool lbSubbrokerfamily;

            // One loop index shared by every sub-HO and relation loop in the method; each loop
            // starts it again at 0.
            int i;

            // Line number taken from the exception's stack trace for the error message; it stays 0
            // whenever the trace does not yield one.
            int lnLineno;

            try
            {
                // Any state other than Open is reported before any SQL is built. The connection is
                // left alone here because it is not open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = StringTable.Get(1);
                    return null;
                }

                // A 32-bit process on a 64-bit OS is refused. The shared connection is closed
                // first, so the caller gets it back closed together with the null result.
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "This process can not be run on 32-Bit Environment. Kindly use 64-Bit Environment.";
                    // The state is checked again before Close, so a connection that dropped in the
                    // meantime is not closed twice.
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                lcRestriction = string.Empty;

                lcExchangestr = string.Empty;

                lcbooktypestr = string.Empty;

                lcsettlement = string.Empty;

                lcFirmnumberstr = string.Empty;

                lcfirmfilterstr = string.Empty;

                // Result table returned to the caller. OracleDataAdapter.Fill creates its columns
                // from the query and adds the rows at the end.
                var loSqlconnection = new DataTable();

                lcSubbrokeridstr = string.Empty;

                // Two date-format fragments read once here. They are wrapped into the first and
                // second passes only; the third and fourth passes do not use them.
                lcDateformat = StringTable.Get(222437);

                lcDateformat1 = StringTable.Get(222442);

                lbSubbrokerfamily = false;

                // Exchange condition for the first pass. It is built only for a non-blank
                // tcExchangecode when tnEntireexchange is 0: each separator (id 6772) becomes id
                // 300137 and id 6818 closes the list. A blank code keeps the empty default, so no
                // exchange restriction is added.
                if (!string.IsNullOrWhiteSpace(tcExchangecode))
                    lcExchangestr = tnEntireexchange == 0 ? StringTable.Get(300092) + tcExchangecode.Replace(StringTable.Get(6772), StringTable.Get(300137)) + StringTable.Get(6818) : "";

                // The book type condition needs both tnEntireexchange and tnEntirebooktype to be
                // 0. Choosing all exchanges therefore also drops any book type restriction, even
                // when tcBooktypecode is given.
                if (!string.IsNullOrWhiteSpace(tcBooktypecode))
                    lcbooktypestr = tnEntireexchange == 0 && tnEntirebooktype == 0 ? StringTable.Get(300180) + tcBooktypecode.Replace(StringTable.Get(6772), StringTable.Get(300221)) + StringTable.Get(6818) : "";

                lcsettlement = "";

                // Settlement restriction, again only when neither exchange nor book type is
                // "entire". For example, start 0 and end 0 leaves it empty, and 5 and 5 gives the
                // single-value fragment around 5. Start 3 and end 7 gives the range form with the
                // literal " AND " between 3 and 7. Start 0 with end 7 is not both zero, so it also
                // takes the range form, from 0 to 7.
                if (tnEntireexchange == 0 && tnEntirebooktype == 0)
                {
                    if (tnStartsettlement == 0 && tnEndSettlement == 0)
                    {
                        lcsettlement = "";
                    }
                    else if (tnStartsettlement == tnEndSettlement)
                    {
                        lcsettlement = StringTable.Get(300260) + tnStartsettlement + StringTable.Get(6724);
                    }
                    else
                    {
                        lcsettlement = StringTable.Get(300297) + tnStartsettlement + " AND " + tnEndSettlement + StringTable.Get(6724);
                    }
                }

                lcfirmfilterstr = "";

                // Date condition for the first pass. Equal start and end dates give the
                // single-date fragment (id 358214). Otherwise a from/to fragment joins them with
                // id 486100. Both dates are formatted with the pattern held in id 7132.
                if (Convert.ToString(tdStartdate) != string.Empty)
                {
                    if (Convert.ToString(tdEnddate) != string.Empty)
                    {
                        if (tdStartdate == tdEnddate)
                        {
                            lcfirmfilterstr = StringTable.Get(358214) + tdStartdate.ToString(StringTable.Get(7132)) + StringTable.Get(229137);
                        }
                        else
                        {
                            lcfirmfilterstr = StringTable.Get(358468) + tdStartdate.ToString(StringTable.Get(7132)) + StringTable.Get(486100) + tdEnddate.ToString(StringTable.Get(7132)) + StringTable.Get(229137);
                        }
                    }
                }


                // With tnIgnorefirmnumber 0, SALES.FIRMNO is pinned to the firm number on
                // loVelmera. Any other value uses the caller's tcFirmFilter list instead. For
                // example, a value of 1 with two firms in the list yields id 300375, the list with
                // its separator swapped for id 300424, then id 6818.
                lcFirmnumberstr = tnIgnorefirmnumber == 0 ? " AND SALES.FIRMNO = "
                    + loVelmera.gcFirmnumber + StringTable.Get(684) : StringTable.Get(300375) + tcFirmFilter.Replace(StringTable.Get(6772), StringTable.Get(300424)) + StringTable.Get(6818);

                // Both restrictions start empty and are filled only when the branch checks below
                // succeed.
                lcSubho = "";

                lcrelationfilter = "";

                // Sub-HO and relation restrictions depend on the branch held on loVelmera. Its
                // first character must match id 1377 and the whole id must differ from id 1380;
                // otherwise lcSubho and lcrelationfilter stay empty. gcBranchid must hold at least
                // one character, because Substring(0, 1) is taken.
                if (loVelmera.gcBranchid.Substring(0, 1) == StringTable.Get(1377))
                {
                    if (loVelmera.gcBranchid != StringTable.Get(1380))
                    {
                        // With gnSubho 1 the restriction lists the sub-branch HOs from
                        // gaSubbranchho. Any other value restricts to the single gcBranchcode in
                        // the else branch below.
                        if (loVelmera.gnSubho == 1)
                        {
                            lcSubho = StringTable.Get(1391);

                            // Joins array entries and stops at the first blank one. For example,
                            // {"A","B"," "} gives id 1391, A's fragment, joiner id 1466, B's
                            // fragment, closer id 1475, then breaks. {"A"} gives 1391, A's
                            // fragment and 1475. An empty array skips the loop and leaves only id
                            // 1391. Only the next entry is tested for blankness, so the first
                            // entry is appended even if it is blank.
                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                lcSubho += StringTable.Get(359865) + loVelmera.gaSubbranchho[i] + StringTable.Get(684);
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        lcSubho += StringTable.Get(1466);
                                    }
                                    else
                                    {
                                        lcSubho += StringTable.Get(1475);
                                        break;
                                    }
                                }
                                else
                                {
                                    lcSubho += StringTable.Get(1475);
                                }
                            }

                            // Any of the eight relationship flags turns the relation filter on.
                            // These flags are read only inside the gnSubho == 1 branch, so with
                            // gnSubho 0 no relation filter is built whatever they hold.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                lbSubbrokerfamily = true;

                                lcrelationfilter += StringTable.Get(1391);

                                // Each sub-branch code gets one fragment, chosen by the first flag
                                // set in this order: family, sub-family, dealer, current dealer,
                                // cross dealer, team leader, introducer, and otherwise id 2354,
                                // which is where a relationship-only setting lands. For example,
                                // with dealer and team leader both 1, every code gets the dealer
                                // fragment (id 2113).
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2041) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2074) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2113) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2154) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // Cross dealer reuses the dealer prefix (id 2113) and
                                        // writes the same code twice, once on each side of id
                                        // 2246.
                                        lcrelationfilter += StringTable.Get(2113) + loVelmera.gaSubbranchcode[i] + StringTable.Get(2246) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2203) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2303) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else
                                    {
                                        lcrelationfilter += StringTable.Get(2354) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }



                                    // Joining and stopping work as in the HO loop above. A blank
                                    // next code closes the list with id 1475 and ends the loop, so
                                    // codes after a blank are never used.
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcrelationfilter += StringTable.Get(1466);
                                        }
                                        else
                                        {
                                            lcrelationfilter += StringTable.Get(1475);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcrelationfilter += StringTable.Get(1475);
                                    }


                                }
                            }
                        }
                        else
                        {
                            // When gnSubho is not 1, the restriction is the branch's own code
                            // alone, wrapped in ids 359949 and 684, and no relation filter is
                            // built.
                            lcSubho = StringTable.Get(359949) + loVelmera.gcBranchcode + StringTable.Get(684);
                        }
                    }
                }

                lcProductseriesstr = string.Empty;

                // The product list filter applies only when tnEntireproduct is 0, and it is closed
                // by id 160840 rather than 6818. Later passes reassign it under the same test, so
                // with tnEntireproduct nonzero it stays empty in all four passes.
                if (tnEntireproduct == 0)
                {
                    lcProductseriesstr = StringTable.Get(359633) + tcProductfilter.Replace(StringTable.Get(6772), StringTable.Get(305268)) + StringTable.Get(160840);
                }

                // Scheme series fragment for the first pass; the second pass replaces it with id
                // 306098 during its own setup.
                lcSchemeseriesstr = StringTable.Get(281403);
                lcClientRestriction = string.Empty;
                lcBranch = string.Empty;


                // tcTransactiontype is matched against ids 686878, 686891, 686898 and 686917 to
                // pick one of four client restrictions. The first three are wrapped in id 686939
                // and the last in id 686992. An unmatched or null type leaves lcClientRestriction
                // and lcBranch empty, so no restriction is added.
                if (tcTransactiontype == StringTable.Get(686878))
                {
                    lcClientRestriction = StringTable.Get(686934);
                    lcBranch = StringTable.Get(686939) + lcClientRestriction + StringTable.Get(684);
                }
                else if (tcTransactiontype == StringTable.Get(686891))
                {
                    lcClientRestriction = StringTable.Get(418208);
                    lcBranch = StringTable.Get(686939) + lcClientRestriction + StringTable.Get(684);
                }
                else if (tcTransactiontype == StringTable.Get(686898))
                {
                    lcClientRestriction = StringTable.Get(686984);
                    lcBranch = StringTable.Get(686939) + lcClientRestriction + StringTable.Get(684);
                }
                else if (tcTransactiontype == StringTable.Get(686917))
                {
                    lcClientRestriction = StringTable.Get(686989);
                    lcBranch = StringTable.Get(686992) + lcClientRestriction + StringTable.Get(684);
                }

                // Extra first-pass fragment (id 1336625), appended only when the relation filter
                // is active.
                if (lbSubbrokerfamily == true)
                {
                    lcSubbrokeridstr = StringTable.Get(1336625);
                }

                lcRestriction = string.Empty;
                lcsettlementstring = string.Empty;

                // Start of the first pass. Across calls only the fragments inside the
                // tnAngleselection and lbSubbrokerfamily tests, plus the filter strings, vary;
                // everything else is fixed fragment ids.
                lcSql += StringTable.Get(486363);
                lcSql = lcSql + StringTable.Get(300559) + lcSubbrokeridstr;

                // Angle values above 1000 add a fragment here and at matching points in every
                // later pass. For example, 1001 gets these fragments and also the exact-1001
                // fragment further down, while 1005 gets only the above-1000 ones.
                if (tnAngleselection > 1000)
                {
                    lcSql += StringTable.Get(687080);
                }

                // Fixed fragments appended in a set order. Several ids recur in this run (476551,
                // 687390, 476927 and others), so editing one StringTable entry changes every place
                // it appears.
                lcSql += StringTable.Get(486799);
                lcSql += StringTable.Get(486550);
                lcSql += StringTable.Get(306959);
                lcSql += StringTable.Get(687301);
                lcSql += StringTable.Get(476551);
                lcSql += StringTable.Get(687390);
                lcSql += StringTable.Get(687536);
                lcSql += StringTable.Get(687688);
                lcSql += StringTable.Get(687783);
                lcSql += StringTable.Get(687933);
                lcSql += StringTable.Get(688079);
                lcSql += StringTable.Get(688231);
                lcSql += StringTable.Get(688326);
                lcSql += StringTable.Get(476927);
                lcSql += StringTable.Get(230482);
                lcSql += StringTable.Get(476551);
                lcSql += StringTable.Get(687390);
                lcSql += StringTable.Get(688476);
                lcSql += StringTable.Get(687688);
                lcSql += StringTable.Get(688622);
                lcSql += StringTable.Get(687933);
                lcSql += StringTable.Get(688766);
                lcSql += StringTable.Get(688231);
                lcSql += StringTable.Get(688912);
                lcSql += StringTable.Get(476927);
                lcSql += StringTable.Get(689056);
                lcSql += StringTable.Get(306959);
                lcSql += StringTable.Get(687301);
                lcSql += StringTable.Get(476551);
                lcSql += StringTable.Get(689157);
                lcSql += StringTable.Get(687783);
                lcSql += StringTable.Get(689323);
                lcSql += StringTable.Get(688326);
                lcSql += StringTable.Get(226011);
                lcSql += StringTable.Get(226060);
                lcSql += StringTable.Get(476927);
                lcSql += StringTable.Get(230482);
                lcSql += StringTable.Get(476551);
                lcSql += StringTable.Get(689157);
                lcSql += StringTable.Get(688622);
                lcSql += StringTable.Get(689323);
                lcSql += StringTable.Get(688912);
                lcSql += StringTable.Get(226011);
                lcSql += StringTable.Get(226060);
                lcSql += StringTable.Get(476927);
                lcSql += StringTable.Get(689489);
                lcSql += StringTable.Get(306959);
                lcSql += StringTable.Get(687301);
                lcSql += StringTable.Get(476551);
                lcSql += StringTable.Get(1336686);
                lcSql += StringTable.Get(687783);
                lcSql += StringTable.Get(1336838);
                lcSql += StringTable.Get(688326);
                lcSql += StringTable.Get(226011);
                lcSql += StringTable.Get(226060);
                lcSql += StringTable.Get(476927);
                lcSql += StringTable.Get(230482);
                lcSql += StringTable.Get(476551);
                lcSql += StringTable.Get(1336990);
                lcSql += StringTable.Get(690251);
                lcSql += StringTable.Get(1337204);
                lcSql += StringTable.Get(690627);
                lcSql += StringTable.Get(1336686);
                lcSql += StringTable.Get(688622);
                lcSql += StringTable.Get(1336838);
                lcSql += StringTable.Get(688912);
                lcSql += StringTable.Get(226011);
                lcSql += StringTable.Get(226060);
                lcSql += StringTable.Get(476927);
                lcSql += StringTable.Get(1337418);
                // Id 690989 is added only when the relation filter is active. The same id plays
                // this role in all four passes.
                lcSql = lcSql + StringTable.Get(423652) + (lbSubbrokerfamily ? StringTable.Get(690989) : "");
                // Conditions of the first pass: date, exchange, the caller's tcMainstring and
                // tcSubstring unchanged, then book type, settlement, firm, sub-HO and
                // transaction-type strings. Each of these is empty when its filter does not apply.
                lcSql = lcSql + StringTable.Get(373277) + lcfirmfilterstr + lcExchangestr + tcMainstring + tcSubstring;
                lcSql = lcSql + lcbooktypestr + lcsettlement + lcFirmnumberstr + lcSubho + lcBranch;

                // When tnEntirebranch is 0, the branch list, wrapped in ids 491359 and 6818, is
                // appended here. The same text is appended again after the relation fragments
                // below.
                if (tnEntirebranch == 0)
                {
                    lcSql = lcSql + StringTable.Get(491359) + tcBranchfilter.Replace(StringTable.Get(6772), StringTable.Get(304581)) + StringTable.Get(6818);
                }

                lcSql += StringTable.Get(491564);
                // The two date-format fragments read at the top are wrapped in first-pass ids
                // here.
                lcSql = lcSql + StringTable.Get(491720) + lcDateformat + StringTable.Get(684);
                lcSql += StringTable.Get(491827);
                lcSql = lcSql + StringTable.Get(443223) + lcDateformat1 + StringTable.Get(305075);
                lcSql = lcSql + StringTable.Get(443473) + lcSchemeseriesstr + StringTable.Get(6724) + lcProductseriesstr;

                // The relation filter built above follows id 443631; when lbSubbrokerfamily is
                // false, both fragments are skipped.
                if (lbSubbrokerfamily == true)
                {
                    lcSql += StringTable.Get(443536);
                    lcSql = lcSql + StringTable.Get(443631) + lcrelationfilter;
                }

                if (tnEntirebranch == 0)
                {
                    lcSql = lcSql + StringTable.Get(491359) + tcBranchfilter.Replace(StringTable.Get(6772), StringTable.Get(304581)) + StringTable.Get(6818);
                }

                lcSql += StringTable.Get(331300);
                lcSql += StringTable.Get(336336);

                // Only exactly 1001 adds this fragment, on top of the above-1000 ones.
                if (tnAngleselection == 1001)
                {
                    lcSql += StringTable.Get(374128);
                }

                lcSql += StringTable.Get(691020);
                // Id 305625 ends each of the first three passes, right before the next pass's
                // strings are rebuilt.
                lcSql += StringTable.Get(305625);

                // Second pass. The exchange, book type, settlement, date and firm strings are
                // rebuilt with this pass's ids. Overwriting them is safe because the first pass
                // has already appended its values.
                if (!string.IsNullOrWhiteSpace(tcExchangecode))
                    lcExchangestr = tnEntireexchange == 0 ? StringTable.Get(305632) + tcExchangecode.Replace(StringTable.Get(6772), StringTable.Get(305681)) + StringTable.Get(6818) : "";

                if (!string.IsNullOrWhiteSpace(tcBooktypecode))
                    lcbooktypestr = tnEntireexchange == 0 && tnEntirebooktype == 0 ? StringTable.Get(305728) + tcBooktypecode.Replace(StringTable.Get(6772), StringTable.Get(305773)) + StringTable.Get(6818) : "";

                lcsettlement = "";

                // Here the settlement restriction also depends on the angle. It is left empty for
                // 11, 6 or -6, 9, 5009, and 206 or -206. For example, angle -6 has Math.Abs 6, so
                // no settlement restriction is added even with start 3 and end 7. Angle 5009 skips
                // it here, but the third pass does not test 5009 and still adds it.
                if (tnEntireexchange == 0 && tnEntirebooktype == 0 && tnAngleselection != 11)
                {
                    if (Math.Abs(tnAngleselection) != 6 && tnAngleselection != 9 && tnAngleselection != 5009)
                    {
                        if (Math.Abs(tnAngleselection) != 206)
                        {
                            if (tnStartsettlement == 0 && tnEndSettlement == 0)
                            {
                                lcsettlement = "";
                            }
                            else if (tnStartsettlement == tnEndSettlement)
                            {
                                lcsettlement = StringTable.Get(305816) + tnStartsettlement + StringTable.Get(6724);
                            }
                            else
                            {
                                lcsettlement = StringTable.Get(305857) + tnStartsettlement + StringTable.Get(305900) + tnEndSettlement + StringTable.Get(6724);
                            }
                        }
                    }
                }

                // Same single-date versus range choice as the first pass, with ids 358265, 358582
                // and 492187.
                lcfirmfilterstr = "";

                if (Convert.ToString(tdStartdate) != string.Empty)
                {
                    if (Convert.ToString(tdEnddate) != string.Empty)
                    {
                        if (tdStartdate == tdEnddate)
                        {
                            lcfirmfilterstr = StringTable.Get(358265) + tdStartdate.ToString(StringTable.Get(7132)) + StringTable.Get(229275);
                        }
                        else
                        {
                            lcfirmfilterstr = StringTable.Get(358582) + tdStartdate.ToString(StringTable.Get(7132)) + StringTable.Get(492187) + tdEnddate.ToString(StringTable.Get(7132)) + StringTable.Get(229275);
                        }
                    }
                }

                // Same choice between the firm number and the tcFirmFilter list as the first pass,
                // using second-pass ids.
                lcFirmnumberstr = tnIgnorefirmnumber == 0 ? StringTable.Get(306047)
                    + loVelmera.gcFirmnumber + StringTable.Get(684) : StringTable.Get(305943) + tcFirmFilter.Replace(StringTable.Get(6772), StringTable.Get(305996)) + StringTable.Get(6818);

                // Scheme series switches to the second pass's fragment; the first pass has already
                // used the earlier one.
                lcSchemeseriesstr = StringTable.Get(306098);

                // lcSubho1 and lcrelationfilter are rebuilt from scratch with the same branch
                // tests as the first pass. Only the item fragment ids differ (306225 for HOs,
                // 306436 for the single branch). lcrelationfilter is cleared first so first-pass
                // entries are not appended a second time.
                lcSubho1 = "";

                lcrelationfilter = string.Empty;

                if (loVelmera.gcBranchid.Substring(0, 1) == StringTable.Get(1377))
                {
                    if (loVelmera.gcBranchid != StringTable.Get(1380))
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            lcSubho1 = StringTable.Get(1391);

                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                lcSubho1 += StringTable.Get(306225) + loVelmera.gaSubbranchho[i] + StringTable.Get(684);
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        lcSubho1 += StringTable.Get(1466);
                                    }
                                    else
                                    {
                                        lcSubho1 += StringTable.Get(1475);
                                        break;
                                    }
                                }
                                else
                                {
                                    lcSubho1 += StringTable.Get(1475);
                                }
                            }

                            // lbSubbrokerfamily is not reset before this test, so a true value
                            // from the first pass stays true here.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                lbSubbrokerfamily = true;

                                lcrelationfilter += StringTable.Get(1391);

                                // Same precedence order and same stop-at-blank rule as the first
                                // pass's relation loop.
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2041) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2074) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2113) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2154) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2113) + loVelmera.gaSubbranchcode[i] + StringTable.Get(2246) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2203) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2303) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else
                                    {
                                        lcrelationfilter += StringTable.Get(2354) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }

                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcrelationfilter += StringTable.Get(1466);
                                        }
                                        else
                                        {
                                            lcrelationfilter += StringTable.Get(1475);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcrelationfilter += StringTable.Get(1475);
                                    }
                                }
                            }
                        }
                        else
                        {
                            lcSubho1 = StringTable.Get(306436) + loVelmera.gcBranchcode + StringTable.Get(684);
                        }
                    }
                }

                if (tnEntireproduct == 0)
                {
                    // The product list is rebuilt with second-pass ids under the same
                    // tnEntireproduct test.
                    lcProductseriesstr = StringTable.Get(359684) + tcProductfilter.Replace(StringTable.Get(6772), StringTable.Get(310320)) + StringTable.Get(160840);
                }

                // Same four transaction types, now wrapped in ids 691161 and 691210. An unmatched
                // type keeps the first pass's values, which are empty in that case as well.
                if (tcTransactiontype == StringTable.Get(686878))
                {
                    lcClientRestriction = StringTable.Get(686934);
                    lcBranch = StringTable.Get(691161) + lcClientRestriction + StringTable.Get(684);
                }
                else if (tcTransactiontype == StringTable.Get(686891))
                {
                    lcClientRestriction = StringTable.Get(418208);
                    lcBranch = StringTable.Get(691161) + lcClientRestriction + StringTable.Get(684);
                }
                else if (tcTransactiontype == StringTable.Get(686898))
                {
                    lcClientRestriction = StringTable.Get(686984);
                    lcBranch = StringTable.Get(691161) + lcClientRestriction + StringTable.Get(684);
                }
                else if (tcTransactiontype == StringTable.Get(686917))
                {
                    lcClientRestriction = StringTable.Get(686989);
                    lcBranch = StringTable.Get(691210) + lcClientRestriction + StringTable.Get(684);
                }

                // Second-pass counterpart of id 1336625, used only when the relation filter is on.
                if (lbSubbrokerfamily == true)
                {
                    lcSubbrokeridstr = StringTable.Get(1337614);
                }

                // Start of the second pass. It is laid out like the first, with its own fixed
                // fragment ids and the same above-1000 insertion point.
                lcSql += StringTable.Get(306489);
                lcSql = lcSql + StringTable.Get(281571) + lcSubbrokeridstr;

                if (tnAngleselection > 1000)
                {
                    lcSql += StringTable.Get(691261);
                }

                lcSql += StringTable.Get(492590);
                lcSql += StringTable.Get(315102);
                lcSql += StringTable.Get(306959);
                lcSql += StringTable.Get(306986);
                lcSql += StringTable.Get(307079);
                lcSql += StringTable.Get(307124);
                lcSql += StringTable.Get(307328);
                lcSql += StringTable.Get(307443);
                lcSql += StringTable.Get(307613);
                lcSql += StringTable.Get(307827);
                lcSql += StringTable.Get(307995);
                lcSql += StringTable.Get(307328);
                lcSql += StringTable.Get(307443);
                lcSql += StringTable.Get(308199);
                lcSql += StringTable.Get(307827);
                lcSql += StringTable.Get(308413);
                lcSql += StringTable.Get(308464);
                lcSql += StringTable.Get(308519);
                lcSql += StringTable.Get(230482);
                lcSql += StringTable.Get(307079);
                lcSql += StringTable.Get(307124);
                lcSql += StringTable.Get(307328);
                lcSql += StringTable.Get(308622);
                lcSql += StringTable.Get(307613);
                lcSql += StringTable.Get(308834);
                lcSql += StringTable.Get(307995);
                lcSql += StringTable.Get(307328);
                lcSql += StringTable.Get(309044);
                lcSql += StringTable.Get(308199);
                lcSql += StringTable.Get(309256);
                lcSql += StringTable.Get(308413);
                lcSql += StringTable.Get(308464);
                lcSql += StringTable.Get(309466);
                lcSql += StringTable.Get(691561);
                lcSql += StringTable.Get(306959);
                lcSql += StringTable.Get(306986);
                lcSql += StringTable.Get(307079);
                lcSql += StringTable.Get(307124);
                lcSql += StringTable.Get(691618);
                lcSql += StringTable.Get(307443);
                lcSql += StringTable.Get(307124);
                lcSql += StringTable.Get(691786);
                lcSql += StringTable.Get(307827);
                lcSql += StringTable.Get(307995);
                lcSql += StringTable.Get(691618);
                lcSql += StringTable.Get(307443);
                lcSql += StringTable.Get(307995);
                lcSql += StringTable.Get(691786);
                lcSql += StringTable.Get(307827);
                lcSql += StringTable.Get(308413);
                lcSql += StringTable.Get(308464);
                lcSql += StringTable.Get(691899);
                lcSql += StringTable.Get(230482);
                lcSql += StringTable.Get(451931);
                lcSql += StringTable.Get(692099);
                lcSql += StringTable.Get(692301);
                lcSql += StringTable.Get(692467);
                lcSql += StringTable.Get(692099);
                lcSql += StringTable.Get(692677);
                lcSql += StringTable.Get(692788);
                lcSql += StringTable.Get(692996);
                lcSql += StringTable.Get(692301);
                lcSql += StringTable.Get(693198);
                lcSql += StringTable.Get(692996);
                lcSql += StringTable.Get(692677);
                lcSql += StringTable.Get(693408);
                lcSql += StringTable.Get(226011);
                lcSql += StringTable.Get(226060);
                lcSql += StringTable.Get(693616);
                lcSql += StringTable.Get(693802);
                lcSql += StringTable.Get(693853);
                lcSql += StringTable.Get(693882);
                lcSql += StringTable.Get(693977);
                lcSql += StringTable.Get(694024);
                lcSql += StringTable.Get(694230);
                lcSql += StringTable.Get(694402);
                lcSql += StringTable.Get(694024);
                lcSql += StringTable.Get(694574);
                lcSql += StringTable.Get(694691);
                lcSql += StringTable.Get(694861);
                lcSql += StringTable.Get(694230);
                lcSql += StringTable.Get(694402);
                lcSql += StringTable.Get(694861);
                lcSql += StringTable.Get(694574);
                lcSql += StringTable.Get(694691);
                lcSql += StringTable.Get(318515);
                lcSql += StringTable.Get(220797);
                lcSql += StringTable.Get(695067);
                lcSql += StringTable.Get(449595);
                lcSql += StringTable.Get(693977);
                lcSql += StringTable.Get(694024);
                lcSql += StringTable.Get(694230);
                lcSql += StringTable.Get(695271);
                lcSql += StringTable.Get(694024);
                lcSql += StringTable.Get(694574);
                lcSql += StringTable.Get(695485);
                lcSql += StringTable.Get(694861);
                lcSql += StringTable.Get(694230);
                lcSql += StringTable.Get(695697);
                lcSql += StringTable.Get(694861);
                lcSql += StringTable.Get(694574);
                lcSql += StringTable.Get(695911);
                lcSql += StringTable.Get(318515);
                lcSql += StringTable.Get(220797);
                lcSql += StringTable.Get(696123);
                lcSql += StringTable.Get(696315);
                lcSql = lcSql + StringTable.Get(309614) + (lbSubbrokerfamily ? StringTable.Get(690989) : "");
                // Every occurrence of id 336323 in tcMainstring is replaced with id 309847 before
                // use in this pass, so the caller's condition text is reused in adapted form.
                lcSql = lcSql + StringTable.Get(373277) + lcfirmfilterstr + lcExchangestr + tcMainstring.Replace(StringTable.Get(336323), StringTable.Get(309847)) + tcSubstring;
                lcSql = lcSql + lcbooktypestr + lcsettlement + lcFirmnumberstr + lcSubho1 + lcsettlementstring + lcBranch;
                // Date-format fragments read at the top, wrapped in second-pass ids 309864 and
                // 309979.
                lcSql = lcSql + StringTable.Get(309864) + lcDateformat + StringTable.Get(684);
                lcSql = lcSql + StringTable.Get(309979) + lcDateformat1 + StringTable.Get(684);
                lcSql = lcSql + StringTable.Get(310044) + lcSchemeseriesstr + StringTable.Get(6724);
                lcSql = lcSql + StringTable.Get(501406) + lcProductseriesstr + StringTable.Get(696366);

                // Relation filter for the second pass, after id 696516, still placed ahead of the
                // branch list.
                if (lbSubbrokerfamily == true)
                {
                    lcSql += StringTable.Get(696417);
                    lcSql = lcSql + StringTable.Get(696516) + lcrelationfilter;
                }

                // Branch list for the second pass, using ids 374784 and 310422; in this pass it is
                // added only once.
                if (tnEntirebranch == 0)
                {
                    lcSql = lcSql + StringTable.Get(374784) + tcBranchfilter.Replace(StringTable.Get(6772), StringTable.Get(310422)) + StringTable.Get(6818);
                }

                lcSql += StringTable.Get(310465);
                lcSql += StringTable.Get(310484);

                // Exact-1001 fragment for the second pass.
                if (tnAngleselection == 1001)
                {
                    lcSql += StringTable.Get(310533);
                }

                lcSql += StringTable.Get(310682);
                lcSql += StringTable.Get(305625);

                // Third pass. The filter strings are rebuilt once more with this pass's ids.
                if (!string.IsNullOrWhiteSpace(tcExchangecode))
                    lcExchangestr = tnEntireexchange == 0 ? StringTable.Get(357836) + tcExchangecode.Replace(StringTable.Get(6772), StringTable.Get(404026)) + StringTable.Get(6818) : "";

                if (!string.IsNullOrWhiteSpace(tcBooktypecode))
                    lcbooktypestr = tnEntireexchange == 0 && tnEntirebooktype == 0 ? StringTable.Get(358025) + tcBooktypecode.Replace(StringTable.Get(6772), StringTable.Get(358080)) + StringTable.Get(6818) : "";

                lcsettlement = "";

                // Unlike the second pass, 5009 is not excluded here, so angle 5009 keeps its
                // settlement restriction in this pass. Values 11, 6 or -6, 9, and 206 or -206
                // still drop it.
                if (tnEntireexchange == 0 && tnEntirebooktype == 0 && tnAngleselection != 11)
                {
                    if (Math.Abs(tnAngleselection) != 6 && tnAngleselection != 9)
                    {
                        if (Math.Abs(tnAngleselection) != 206)
                        {
                            if (tnStartsettlement == 0 && tnEndSettlement == 0)
                            {
                                lcsettlement = "";
                            }
                            else if (tnStartsettlement == tnEndSettlement)
                            {
                                lcsettlement = StringTable.Get(404083) + tnStartsettlement + StringTable.Get(6724);
                            }
                            else
                            {
                                lcsettlement = StringTable.Get(359150) + tnStartsettlement + StringTable.Get(359203) + tnEndSettlement + StringTable.Get(6724);
                            }
                        }
                    }
                }

                lcfirmfilterstr = "";

                if (Convert.ToString(tdStartdate) != string.Empty)
                {
                    if (Convert.ToString(tdEnddate) != string.Empty)
                    {
                        // Equal dates use id 358320, and the range form joins the dates with id
                        // 404134. The two forms end with different closing ids, 229137 and 229275.
                        if (tdStartdate == tdEnddate)
                        {
                            lcfirmfilterstr = StringTable.Get(358320) + tdStartdate.ToString(StringTable.Get(7132)) + StringTable.Get(229137);
                        }
                        else
                        {
                            lcfirmfilterstr = StringTable.Get(358704) + tdStartdate.ToString(StringTable.Get(7132)) + StringTable.Get(404134) + tdEnddate.ToString(StringTable.Get(7132)) + StringTable.Get(229275);
                        }
                    }
                }

                // Firm condition for the third pass, built the same way as before with ids 359453,
                // 359329 and 359392.
                lcFirmnumberstr = tnIgnorefirmnumber == 0 ? StringTable.Get(359453)
                    + loVelmera.gcFirmnumber + StringTable.Get(684) : StringTable.Get(359329) + tcFirmFilter.Replace(StringTable.Get(6772), StringTable.Get(359392)) + StringTable.Get(6818);

                // In this pass each transaction type maps straight to a fixed fragment, and
                // lcClientRestriction is not used. An unmatched type keeps lcBranch from the
                // second pass.
                if (tcTransactiontype == StringTable.Get(686878))
                {
                    lcBranch = StringTable.Get(696903);
                }
                else if (tcTransactiontype == StringTable.Get(686891))
                {
                    lcBranch = StringTable.Get(696968);
                }
                else if (tcTransactiontype == StringTable.Get(686898))
                {
                    lcBranch = StringTable.Get(697033);
                }
                else if (tcTransactiontype == StringTable.Get(686917))
                {
                    lcBranch = StringTable.Get(1337679);
                }

                lcRestriction = string.Empty;
                lcsettlementstring = string.Empty;
                // lcSubho2 and lcrelationfilter are cleared so the sub-HO and relation loops below
                // start from empty rather than from second-pass text.
                lcSubho2 = string.Empty;
                lcrelationfilter = string.Empty;

                if (loVelmera.gcBranchid.Substring(0, 1) == StringTable.Get(1377))
                {
                    if (loVelmera.gcBranchid != StringTable.Get(1380))
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            lcSubho2 = StringTable.Get(1391);

                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                // HO entries in this pass use id 359896; joiner and closer ids are
                                // the same as before.
                                lcSubho2 += StringTable.Get(359896) + loVelmera.gaSubbranchho[i] + StringTable.Get(684);
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        lcSubho2 += StringTable.Get(1466);
                                    }
                                    else
                                    {
                                        lcSubho2 += StringTable.Get(1475);
                                        break;
                                    }
                                }
                                else
                                {
                                    lcSubho2 += StringTable.Get(1475);
                                }
                            }

                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                lbSubbrokerfamily = true;

                                lcrelationfilter += StringTable.Get(1391);

                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2041) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2074) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2113) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2154) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2113) + loVelmera.gaSubbranchcode[i] + StringTable.Get(2246) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2203) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2303) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else
                                    {
                                        lcrelationfilter += StringTable.Get(2354) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }

                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcrelationfilter += StringTable.Get(1466);
                                        }
                                        else
                                        {
                                            lcrelationfilter += StringTable.Get(1475);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcrelationfilter += StringTable.Get(1475);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-branch fragment for the third pass (id 359988).
                            lcSubho2 = StringTable.Get(359988) + loVelmera.gcBranchcode + StringTable.Get(684);
                        }
                    }
                }

                if (tnEntireproduct == 0)
                {
                    // The product list is rebuilt with third-pass ids only when tnEntireproduct is
                    // 0.
                    lcProductseriesstr = StringTable.Get(359739) + tcProductfilter.Replace(StringTable.Get(6772), StringTable.Get(359804)) + StringTable.Get(160840);
                }

                // Start of the third pass. Id 697185 follows here and again at the same point of
                // the fourth pass.
                lcSql += StringTable.Get(502114);
                lcSql += StringTable.Get(697185);

                if (tnAngleselection > 1000)
                {
                    lcSql += StringTable.Get(697208);
                }

                lcSql += StringTable.Get(502764);
                lcSql += StringTable.Get(1337744);
                lcSql += StringTable.Get(502307);
                lcSql += StringTable.Get(697546);
                lcSql += StringTable.Get(697667);
                lcSql += StringTable.Get(697704);
                lcSql += StringTable.Get(697922);
                lcSql += StringTable.Get(698029);
                lcSql += StringTable.Get(282951);
                lcSql += StringTable.Get(282994);
                lcSql += StringTable.Get(698134);
                lcSql += StringTable.Get(697667);
                lcSql += StringTable.Get(697704);
                lcSql += StringTable.Get(698201);
                lcSql += StringTable.Get(698029);
                lcSql += StringTable.Get(282951);
                lcSql += StringTable.Get(282994);
                lcSql += StringTable.Get(698308);
                lcSql += StringTable.Get(697667);
                lcSql += StringTable.Get(698375);
                lcSql += StringTable.Get(698603);
                lcSql += StringTable.Get(698029);
                lcSql += StringTable.Get(282951);
                lcSql += StringTable.Get(282994);
                lcSql += StringTable.Get(698730);
                lcSql += StringTable.Get(697667);
                lcSql += StringTable.Get(698375);
                lcSql += StringTable.Get(698797);
                lcSql += StringTable.Get(698029);
                lcSql += StringTable.Get(282951);
                lcSql += StringTable.Get(282994);
                lcSql += StringTable.Get(698924);
                lcSql = lcSql + StringTable.Get(698989) + (lbSubbrokerfamily ? StringTable.Get(690989) : "");
                // The third pass orders its conditions differently: date, exchange, book type and
                // settlement first, then firm and the adapted tcMainstring.
                lcSql = lcSql + StringTable.Get(505978) + lcfirmfilterstr + lcExchangestr + lcbooktypestr + lcsettlement;
                // tcMainstring is adapted again, this time by swapping id 336323 for id 384302.
                lcSql = lcSql + lcFirmnumberstr + tcMainstring.Replace(StringTable.Get(336323), StringTable.Get(384302)) + tcSubstring + lcSubho2;
                lcSql = lcSql + lcProductseriesstr + lcsettlementstring + lcBranch;

                if (tnEntirebranch == 0)
                {
                    lcSql = lcSql + StringTable.Get(506262) + tcBranchfilter.Replace(StringTable.Get(6772), StringTable.Get(379662)) + StringTable.Get(6818);
                }

                // In this pass the relation filter comes after the branch list, the reverse of the
                // first two passes.
                if (lbSubbrokerfamily == true)
                {
                    lcSql += StringTable.Get(699056);
                    lcSql = lcSql + StringTable.Get(699169) + lcrelationfilter;
                }

                lcSql += StringTable.Get(389561);
                lcSql += StringTable.Get(381218);
                lcSql += StringTable.Get(1337837);

                // Exact-1001 fragment for the third pass (id 381279).
                if (tnAngleselection == 1001)
                {
                    lcSql += StringTable.Get(381279);
                }

                lcSql += StringTable.Get(699274);
                lcSql += StringTable.Get(305625);

                // Fourth pass. The exchange, book type, settlement and firm strings are rebuilt,
                // and here the settlement rule ignores tnAngleselection, as the first pass did.
                lcRestriction = string.Empty;
                lcsettlementstring = string.Empty;

                if (!string.IsNullOrWhiteSpace(tcExchangecode))
                    lcExchangestr = tnEntireexchange == 0 ? StringTable.Get(222707) + tcExchangecode.Replace(StringTable.Get(6772), StringTable.Get(222782)) + StringTable.Get(6818) : "";

                if (!string.IsNullOrWhiteSpace(tcBooktypecode))
                    lcbooktypestr = tnEntireexchange == 0 && tnEntirebooktype == 0 ? StringTable.Get(223099) + tcBooktypecode.Replace(StringTable.Get(6772), StringTable.Get(223182)) + StringTable.Get(6818) : "";

                lcsettlement = "";

                if (tnEntireexchange == 0 && tnEntirebooktype == 0)
                {
                    if (tnStartsettlement == 0 && tnEndSettlement == 0)
                    {
                        lcsettlement = "";
                    }
                    else if (tnStartsettlement == tnEndSettlement)
                    {
                        lcsettlement = StringTable.Get(223379) + tnStartsettlement + StringTable.Get(6724);
                    }
                    else
                    {
                        lcsettlement = StringTable.Get(223686) + tnStartsettlement + StringTable.Get(223755) + tnEndSettlement + StringTable.Get(6724);
                    }
                }

                lcFirmnumberstr = tnIgnorefirmnumber == 0 ? StringTable.Get(224392)
                    + loVelmera.gcFirmnumber + StringTable.Get(684) : StringTable.Get(224236) + tcFirmFilter.Replace(StringTable.Get(6772), StringTable.Get(224315)) + StringTable.Get(6818);

                // lcSubho2 and lcrelationfilter carry third-pass text, so they are cleared again
                // before rebuilding.
                lcSubho2 = string.Empty;
                lcrelationfilter = string.Empty;

                if (loVelmera.gcBranchid.Substring(0, 1) == StringTable.Get(1377))
                {
                    if (loVelmera.gcBranchid != StringTable.Get(1380))
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            lcSubho2 = StringTable.Get(1391);

                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                // HO entries in this pass use id 222187; the single-branch case
                                // uses id 222368.
                                lcSubho2 += StringTable.Get(222187) + loVelmera.gaSubbranchho[i] + StringTable.Get(684);
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        lcSubho2 += StringTable.Get(1466);
                                    }
                                    else
                                    {
                                        lcSubho2 += StringTable.Get(1475);
                                        break;
                                    }
                                }
                                else
                                {
                                    lcSubho2 += StringTable.Get(1475);
                                }
                            }

                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                lbSubbrokerfamily = true;

                                lcrelationfilter += StringTable.Get(1391);

                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2041) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2074) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2113) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2154) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2113) + loVelmera.gaSubbranchcode[i] + StringTable.Get(2246) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2203) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcrelationfilter += StringTable.Get(2303) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }
                                    else
                                    {
                                        lcrelationfilter += StringTable.Get(2354) + loVelmera.gaSubbranchcode[i] + StringTable.Get(684);
                                    }

                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcrelationfilter += StringTable.Get(1466);
                                        }
                                        else
                                        {
                                            lcrelationfilter += StringTable.Get(1475);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcrelationfilter += StringTable.Get(1475);
                                    }
                                }
                            }
                        }
                        else
                        {
                            lcSubho2 = StringTable.Get(222368) + loVelmera.gcBranchcode + StringTable.Get(684);
                        }
                    }
                }

                if (tnEntireproduct == 0)
                {
                    // Product list for the fourth pass, again only when tnEntireproduct is 0.
                    lcProductseriesstr = StringTable.Get(228878) + tcProductfilter.Replace(StringTable.Get(6772), StringTable.Get(228957)) + StringTable.Get(160840);
                }

                // Start of the fourth pass, with its own above-1000 fragment (id 699762).
                lcSql += StringTable.Get(507057);
                lcSql += StringTable.Get(697185);

                if (tnAngleselection > 1000)
                {
                    lcSql += StringTable.Get(699762);
                }

                lcSql += StringTable.Get(507488);
                lcSql += StringTable.Get(507195);
                lcSql += StringTable.Get(508457);
                lcSql = lcSql + StringTable.Get(700281) + (lbSubbrokerfamily ? StringTable.Get(690989) : "");
                // This pass puts the start and end dates in directly as two separate conditions,
                // even when they are equal, instead of the single-date or range choice used
                // earlier.
                lcSql = lcSql + StringTable.Get(700380) + tdStartdate.ToString(StringTable.Get(7132)) + StringTable.Get(229275);
                lcSql = lcSql + StringTable.Get(700493) + tdEnddate.ToString(StringTable.Get(7132)) + StringTable.Get(229137);
                lcSql = lcSql + lcExchangestr + lcbooktypestr + lcsettlement + lcFirmnumberstr;

                // Angle 5 or 1005 swaps id 700606 for 700635 in tcMainstring; any other angle
                // swaps id 700696 for 700725. The relation filter is appended here whether or not
                // it is active; when lbSubbrokerfamily is false, it is empty and adds nothing.
                if (tnAngleselection == 5 || tnAngleselection == 1005)
                {
                    lcSql = lcSql + tcMainstring.Replace(StringTable.Get(700606), StringTable.Get(700635)) + tcSubstring + lcSubho2 + lcProductseriesstr + lcrelationfilter;
                }
                else
                {
                    lcSql = lcSql + tcMainstring.Replace(StringTable.Get(700696), StringTable.Get(700725)) + tcSubstring + lcSubho2 + lcProductseriesstr + lcrelationfilter;
                }

                // Branch list for the fourth pass (ids 224713 and 224784).
                if (tnEntirebranch == 0)
                {
                    lcSql = lcSql + StringTable.Get(224713) + tcBranchfilter.Replace(StringTable.Get(6772), StringTable.Get(224784)) + StringTable.Get(6818);
                }

                // These relation fragments are fixed text and do not repeat lcrelationfilter,
                // which was already added above.
                if (lbSubbrokerfamily == true)
                {
                    lcSql += StringTable.Get(700788);
                    lcSql += StringTable.Get(700920);
                }

                lcSql += StringTable.Get(389561);
                lcSql += StringTable.Get(298720);

                // Exact-1001 fragment for the fourth pass (id 701047).
                if (tnAngleselection == 1001)
                {
                    lcSql += StringTable.Get(701047);
                }

                lcSql += StringTable.Get(509683);
                // From here on only fixed fragments follow the fourth pass, with above-1000
                // fragments inserted at several points in between.
                lcSql += StringTable.Get(160840);
                lcSql += StringTable.Get(702690);
                lcSql += StringTable.Get(1337896);
                lcSql += StringTable.Get(1338021);
                lcSql += StringTable.Get(517809);
                lcSql += StringTable.Get(517922);
                lcSql += StringTable.Get(518035);
                lcSql += StringTable.Get(518144);
                lcSql += StringTable.Get(518253);
                lcSql += StringTable.Get(702934);
                lcSql += StringTable.Get(518556);
                lcSql += StringTable.Get(518649);
                lcSql += StringTable.Get(518742);
                lcSql += StringTable.Get(518841);
                lcSql += StringTable.Get(518944);
                lcSql += StringTable.Get(519041);
                lcSql += StringTable.Get(519142);
                lcSql += StringTable.Get(519253);
                lcSql += StringTable.Get(519372);
                lcSql += StringTable.Get(519499);
                lcSql += StringTable.Get(519596);
                lcSql += StringTable.Get(519705);
                lcSql += StringTable.Get(519802);
                lcSql += StringTable.Get(519936);
                lcSql += StringTable.Get(520070);
                lcSql += StringTable.Get(521855);
                lcSql += StringTable.Get(522001);
                lcSql += StringTable.Get(522147);
                lcSql += StringTable.Get(522293);
                lcSql += StringTable.Get(522439);
                lcSql += StringTable.Get(522603);
                lcSql += StringTable.Get(522767);
                lcSql += StringTable.Get(522907);
                lcSql += StringTable.Get(523047);
                lcSql += StringTable.Get(523199);
                lcSql += StringTable.Get(523351);
                lcSql += StringTable.Get(523491);
                lcSql += StringTable.Get(523631);
                lcSql += StringTable.Get(523771);

                // Above-1000 angles add id 1338144 here, and ids 705748, 706221 and 706841 at the
                // next three points. All of them are governed by the same threshold.
                if (tnAngleselection > 1000)
                {
                    lcSql += StringTable.Get(1338144);
                }

                lcSql += StringTable.Get(1338374);
                lcSql += StringTable.Get(1338548);
                lcSql += StringTable.Get(1338659);
                lcSql += StringTable.Get(1338770);
                lcSql += StringTable.Get(1338877);
                lcSql += StringTable.Get(1338984);
                lcSql += StringTable.Get(1339103);
                lcSql += StringTable.Get(1339409);
                lcSql += StringTable.Get(1339532);
                lcSql += StringTable.Get(1339657);
                lcSql += StringTable.Get(1339782);
                lcSql += StringTable.Get(1339907);
                lcSql += StringTable.Get(553288);
                lcSql += StringTable.Get(553335);
                lcSql += StringTable.Get(561272);
                lcSql += StringTable.Get(553542);

                if (tnAngleselection > 1000)
                {
                    lcSql += StringTable.Get(705748);
                }

                lcSql += StringTable.Get(553786);
                lcSql += StringTable.Get(561502);
                lcSql += StringTable.Get(554069);

                if (tnAngleselection > 1000)
                {
                    lcSql += StringTable.Get(706221);
                }

                lcSql += StringTable.Get(554447);
                lcSql += StringTable.Get(561862);
                lcSql += StringTable.Get(554776);

                if (tnAngleselection > 1000)
                {
                    lcSql += StringTable.Get(706841);
                }

                lcSql += StringTable.Get(564303);
                lcSql += StringTable.Get(564386);
                lcSql += StringTable.Get(564666);
                lcSql += StringTable.Get(1340030);
                lcSql += StringTable.Get(1340119);
                lcSql += StringTable.Get(1340249);
                lcSql += StringTable.Get(555246);
                lcSql += StringTable.Get(566129);
                lcSql += StringTable.Get(566240);
                lcSql += StringTable.Get(555895);
                lcSql += StringTable.Get(556014);
                lcSql += StringTable.Get(556146);
                lcSql += StringTable.Get(556263);
                lcSql += StringTable.Get(556378);
                lcSql += StringTable.Get(556528);
                lcSql += StringTable.Get(564924);
                lcSql += StringTable.Get(565007);
                lcSql += StringTable.Get(565118);
                lcSql += StringTable.Get(567371);
                lcSql += StringTable.Get(567466);
                lcSql += StringTable.Get(567583);
                lcSql += StringTable.Get(568920);
                lcSql += StringTable.Get(568141);
                lcSql += StringTable.Get(568252);
                lcSql += StringTable.Get(565753);
                lcSql += StringTable.Get(565864);
                lcSql += StringTable.Get(565991);
                lcSql += StringTable.Get(566665);
                lcSql += StringTable.Get(566776);
                lcSql += StringTable.Get(566903);
                lcSql += StringTable.Get(569003);
                lcSql += StringTable.Get(569122);
                lcSql += StringTable.Get(569254);
                lcSql += StringTable.Get(571903);
                lcSql += StringTable.Get(572018);
                lcSql += StringTable.Get(572168);
                lcSql += StringTable.Get(572338);
                lcSql += StringTable.Get(572453);
                lcSql += StringTable.Get(572601);
                lcSql += StringTable.Get(572769);
                lcSql += StringTable.Get(572892);
                lcSql += StringTable.Get(573044);
                lcSql += StringTable.Get(573224);
                lcSql += StringTable.Get(573339);
                lcSql += StringTable.Get(573491);
                lcSql += StringTable.Get(573663);
                lcSql += StringTable.Get(573795);
                lcSql += StringTable.Get(573951);
                lcSql += StringTable.Get(574143);
                lcSql += StringTable.Get(574262);
                lcSql += StringTable.Get(574420);
                lcSql += StringTable.Get(574594);
                lcSql += StringTable.Get(574713);
                lcSql += StringTable.Get(574865);
                lcSql += StringTable.Get(557549);

                // The client-name range is added only when both start and end names are given; a
                // start name alone is ignored. Single quotes are doubled before pasting, as SQL
                // string literals require, so O'Neil becomes O''Neil.
                if (!string.IsNullOrEmpty(tcStartclientname))
                {
                    if (!string.IsNullOrEmpty(tcEndclientname))
                    {
                        lcSql = lcSql + StringTable.Get(1340376) + tcStartclientname.Replace("'", "''") + StringTable.Get(684);
                        lcSql = lcSql + StringTable.Get(1340431) + tcEndclientname.Replace("'", "''") + StringTable.Get(684);
                    }
                }

                // Zone, region and branch are independent tests on their own flags. Each flag at 0
                // adds its list with the separator swapped for ids 224530, 224652 and 565478
                // respectively.
                if (tnEntireZone == 0)
                {
                    lcSql = lcSql + StringTable.Get(557578) + tcZonefilter.Replace(StringTable.Get(6772), StringTable.Get(224530)) + StringTable.Get(6818);
                }

                if (tnEntireregion == 0)
                {
                    lcSql = lcSql + StringTable.Get(557643) + tcRegionfilter.Replace(StringTable.Get(6772), StringTable.Get(224652)) + StringTable.Get(6818);
                }

                if (tnEntirebranch == 0)
                {
                    lcSql = lcSql + StringTable.Get(565431) + tcBranchfilter.Replace(StringTable.Get(6772), StringTable.Get(565478)) + StringTable.Get(6818);
                }

                // Fixed closing fragments. Id 331300 was also used to close the first pass's
                // conditions.
                lcSql += StringTable.Get(331300);
                lcSql += StringTable.Get(1340486);
                lcSql += StringTable.Get(1340690);

                // For above-1000 angles, id 709763 is added at two points: once here and once
                // after the last fixed fragments.
                if (tnAngleselection > 1000)
                {
                    lcSql += StringTable.Get(709763);
                }

                lcSql += StringTable.Get(1340773);
                lcSql += StringTable.Get(1340790);
                lcSql += StringTable.Get(165826);
                lcSql += StringTable.Get(1340879);
                lcSql += StringTable.Get(575767);

                if (tnAngleselection > 1000)
                {
                    lcSql += StringTable.Get(709763);
                }

                // The adapter is stored on loVelmera.moDataadapter, replacing any earlier one, and
                // runs on the shared connection. On success this method leaves that connection
                // open.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);

                loVelmera.moDataadapter.Fill(loSqlconnection);

                // gcErrormessage is also written on success, as id 689 followed by the row count;
                // for example, 42 rows gives id 689 then 42. A failure is therefore signalled by
                // the null return, not by a non-empty message.
                loVelmera.gcErrormessage = StringTable.Get(689) + loSqlconnection.Rows.Count.ToString();

                return loSqlconnection;
            }
            catch (Exception loException)
            {
                // The line number stays 0 unless the pattern from id 696 matches the stack trace
                // at a position after its first character. In that case, the text starting six
                // characters past the first occurrence of id 707 is converted to an integer.
                lnLineno = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(loException.StackTrace, StringTable.Get(696)))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loException.StackTrace, StringTable.Get(696)).Index > 0)
                    {
                        lnLineno = Convert.ToInt32(loException.StackTrace.Substring(loException.StackTrace.IndexOf(StringTable.Get(707), 0) + 6));
                    }
                }

                // The message is laid out as id 720, the exception text, a newline, id 767, this
                // method's name from reflection, id 786 and the line number (0 when none was
                // found).
                loVelmera.gcErrormessage = StringTable.Get(720) + loException.Message + Environment.NewLine + StringTable.Get(767) + MethodBase.GetCurrentMethod().Name + StringTable.Get(786) + lnLineno;

                // The shared connection is closed on any failure. A later call of this method on
                // the same connection object returns early at the open-state check unless it is
                // reopened.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The failure is logged under id 1340962 with the stack trace, the message, the
                // firm number, the user id joined directly to the login IP address, and lcSql as
                // far as it was built.
                loVelmera.WriteToErrorLog(StringTable.Get(1340962), loException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSql);

                return null;
            }
        }
    }
}
