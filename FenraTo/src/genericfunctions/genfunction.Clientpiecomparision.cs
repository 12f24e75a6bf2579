/*
 * Builds one large Oracle SQL query from numbered message-table fragments, runs it on the
 * connection held by loVelmera, and returns the rows as a DataTable, or null with gcErrormessage
 * set. It validates first (open connection, a 64-bit process on a 64-bit OS, start not after end).
 * It then builds branch lists from loVelmera's branch arrays and filter flags, and optional
 * branch, region and zone filters from the string parameters. Finally it splices these, the firm
 * number, tnOnlypremium and the two dates into fixed fragment sequences. The caller must open
 * gcConn first; the method closes it before returning wherever it was open.
 */
using System;
using System.Data;
using System.Windows;
using Velmera;
using static System.Text.RegularExpressions.Regex;
using static genericfunctions.MessageTable;

namespace genericfunctions
{
    public partial class genfunction
    {

        /// <summary>
        /// Returns the filled table on success, or null on any rejected input or exception, so
        /// callers must check for null and read loVelmera.gcErrormessage. On success that field
        /// also gets a message carrying the row count. The method opens no connection itself and
        /// replaces loVelmera.moDataadapter.
        /// </summary>
        public DataTable Clientpiecomparision(DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, ldclasslibrary loVelmera, int tnOnlypremium,int tnEntirebranch, string tcBranchfilter,int tnEntireregion , string tcRegionfilter , int tnEntirezone , string tcZonefilter )
        {
            // Declared outside the try so the catch block can pass the command text built so far
            // to the error log. The text is empty if the failure comes before assembly starts.
            string tcCommand = string.Empty;

            try
            {
                // Precondition: the caller must have opened gcConn. This early exit returns null
                // without touching the connection, because there is nothing open to close.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = Get_Message(1);
                    return null;
                }

                // The nested ifs reject only a 32-bit process on a 64-bit OS. On a 32-bit OS the
                // inner test is skipped and execution continues.
                if (System.Environment.Is64BitOperatingSystem == true)
                    if (System.Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = Get_Message(205);
                        if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                        return null;
                    }


            // tcWhereclause collects branch terms and is spliced into the second half of the
            // command with the branch filter. moSalesitemdata is the table that Fill populates and
            // the method returns.
            string tcWhereclause = string.Empty;
            DataTable moSalesitemdata = new DataTable();

            // A start after the end is rejected. Equal dates pass, giving a one-day range as far
            // as the date format allows.
            if (tdStartdate > tdEnddate)
            {
                loVelmera.gcErrormessage = Get_Message(2888568);
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                return null;
            }



            tcWhereclause = string.Empty;
                string lcBranchid = string.Empty;
                string lcBranchcode = string.Empty;

            // Branch lists are built only when the first character of gcBranchid equals one
            // message value and the whole id differs from another. An empty gcBranchid makes
            // Substring(0, 1) throw ArgumentOutOfRangeException, which lands in the catch and
            // returns null.
            if (loVelmera.gcBranchid.ToString().Substring(0, 1) == Get_Message(1377))
            {
              if(loVelmera.gcBranchid.ToString() !=Get_Message(1380))
                    {
                        // With gnSubho set to 1, the lists are built from every entry of
                        // gaSubbranchho. Otherwise the single gcBranchcode is used with the same
                        // three prefixes.
                        if (loVelmera.gnSubho == 1)
                        {
                            int lnI = 0;

                            // All three strings start with the same opening fragment. Each one
                            // then gets its own prefix per element, so the same codes end up in
                            // three differently worded lists.
                            tcWhereclause = Get_Message(1391);

                            lcBranchid = Get_Message(1391); 
                            
                            lcBranchcode =  Get_Message(1391);

                        // Each element is appended with its prefix and the closing fragment, then
                        // followed by a separator or a terminator. For ["A","B",""]: A, then
                        // separator because "B" is non-blank; B, then terminator and break, so the
                        // blank entry never appears. For ["A","B"]: B is last, so it gets the
                        // terminator. An empty array leaves only the opening fragment.
                        for (lnI = 0; lnI <= loVelmera.gaSubbranchho.Length - 1; lnI++)
                            {

                                tcWhereclause = tcWhereclause + Get_Message(647411) + loVelmera.gaSubbranchho[lnI] + Get_Message(684);
                                lcBranchid = lcBranchid + Get_Message(359865) + loVelmera.gaSubbranchho[lnI] + Get_Message(684);
                                lcBranchcode = lcBranchcode = lcBranchcode + Get_Message(306225) + loVelmera.gaSubbranchho[lnI] + Get_Message(684);


                                if (lnI + 1 <= loVelmera.gaSubbranchho.Length - 1)
                            {

                                    // A blank next element is treated as the end of the list. The
                                    // terminator is written and the loop stops, so entries after
                                    // the first blank are ignored.
                                    if (loVelmera.gaSubbranchho[lnI+1].Trim() != string.Empty)
                                    {
                                        tcWhereclause = tcWhereclause + Get_Message(1466);
                                        lcBranchid = lcBranchid + Get_Message(1466);
                                        lcBranchcode = lcBranchcode + Get_Message(1466);
                                    }

                                    else
                                    {
                                        tcWhereclause = tcWhereclause + Get_Message(1475);
                                        lcBranchid = lcBranchid + Get_Message(1475);
                                        lcBranchcode = lcBranchcode + Get_Message(1475);
                                        break;                                                
                                    }
                                }
                                else
                                {
                                    // The last array element always ends the list with the
                                    // terminator fragment.
                                    tcWhereclause = tcWhereclause + Get_Message(1475);
                                    lcBranchid = lcBranchid + Get_Message(1475);
                                    lcBranchcode = lcBranchcode + Get_Message(1475);
                                }

                            }

                            // If any of these seven flags is 1, a second list from gaSubbranchcode
                            // is appended to tcWhereclause only. lcBranchid and lcBranchcode keep
                            // just the first list.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 ||
                                loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter== 1 || loVelmera.gnCurDealerfilter ==1)
                            {
                                lnI = 0;
                                // The second list opens with the same fragment as the first. It
                                // goes straight after the first list's terminator.
                                tcWhereclause = tcWhereclause + Get_Message(1391);

                                // The flags do not change inside the loop, so every element uses
                                // the same prefix. Priority is family, sub-family, dealer, current
                                // dealer, team leader, introducer. The final else runs only when
                                // none of those is 1, which given the outer condition means
                                // gnRelationshipfilter is 1.
                                for (lnI =0; lnI <= loVelmera.gaSubbranchcode.Length - 1; lnI++)
                                {
                                    if (loVelmera.gnFamilyfilter ==1)
                                        {
                                            tcWhereclause = tcWhereclause + Get_Message(2041) + loVelmera.gaSubbranchcode[lnI] + Get_Message(684);
                                        }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                        {
                                            tcWhereclause = tcWhereclause + Get_Message(2074) + loVelmera.gaSubbranchcode[lnI] + Get_Message(684);
                                        }
                                    else if (loVelmera.gnDealerfilter == 1)
                                        {
                                            tcWhereclause = tcWhereclause + Get_Message(2113) + loVelmera.gaSubbranchcode[lnI] + Get_Message(684);

                                    }

                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        tcWhereclause = tcWhereclause + Get_Message(647485) + loVelmera.gaSubbranchcode[lnI] + Get_Message(684);
                                    }

                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                        {
                                            tcWhereclause = tcWhereclause + Get_Message(2203) + loVelmera.gaSubbranchcode[lnI] + Get_Message(684);
                                        }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                        {
                                            tcWhereclause = tcWhereclause + Get_Message(2303) + loVelmera.gaSubbranchcode[lnI]+ Get_Message( 684);
                                        }
                                    else
                                        {
                                            tcWhereclause = tcWhereclause + Get_Message(2354) + loVelmera.gaSubbranchcode[lnI] + Get_Message(684);
                                        }

                                    // Uses the same end-of-list rule as the first loop: a
                                    // separator before a non-blank next code, otherwise the
                                    // terminator. A blank entry stops the list early.
                                    if (lnI + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lnI+1] .Trim() != string.Empty)
                                    {
                                                tcWhereclause = tcWhereclause + Get_Message(1466);
                                    }
                                    else
                                    {

                                                tcWhereclause = tcWhereclause + Get_Message(1475); 
                                                break;
                                    }
                                    }
                                    else
                                    {
                                        tcWhereclause = tcWhereclause + Get_Message(1475);
                                    }
                                }

                            }

                        }

                        else
                        {
                                // Single-branch case. Each of the three strings is one prefixed
                                // gcBranchcode closed by the same fragment, with no opening or
                                // terminator fragments.
                                tcWhereclause = Get_Message(647534) + loVelmera.gcBranchcode + Get_Message(684);
                                lcBranchid = Get_Message(359949) + loVelmera.gcBranchcode + Get_Message(684);
                                lcBranchcode = Get_Message(306436) + loVelmera.gcBranchcode + Get_Message(684);

                        }
                    }

                }


                // The branch filter is added only when tnEntirebranch is 0; any other value leaves
                // it empty. Single quotes are doubled first, so "O'Neil" becomes "O''Neil" inside
                // a SQL literal. Then each occurrence of fragment 6772 is swapped for a
                // filter-specific fragment before the text is wrapped by a prefix and a closing
                // fragment.
                string lcBranchfilter = string.Empty;
                if (tnEntirebranch == 0)
                {
                    lcBranchfilter = Get_Message(647327) + tcBranchfilter.Replace("'", "''").Replace(Get_Message(6772), Get_Message(647370)) + Get_Message(1779092);
                }

                string lcRegionfilter = string.Empty;
                if (tnEntireregion == 0)
                {
                    lcRegionfilter = Get_Message(1779097) + tcRegionfilter.Replace("'", "''").Replace(Get_Message(6772), Get_Message(1779142)) + Get_Message(1779092);
                }
                string lcZonefilter = string.Empty;
                if (tnEntirezone == 0)
                {
                    lcZonefilter = Get_Message(1779185) + tcZonefilter.Replace("'", "''").Replace(Get_Message(6772), Get_Message(1779248)) + Get_Message(1779092);

                }

                string  lcSalesqry = Get_Message(222437);
                string lc3rdpartyqry = Get_Message(222442);
                string lcEndorserqry = Get_Message(281403);


                 tcCommand = string.Empty;

                // The command is pure concatenation, so fragment order is the SQL text order.
                // Moving, dropping or duplicating a line changes the query and can break its
                // syntax. Repeated message numbers insert identical text again, as in the blocks
                // that recur below.
                tcCommand = Get_Message(3095560);
                tcCommand = tcCommand + Get_Message(3095599);
                tcCommand = tcCommand + Get_Message(3095741);
                tcCommand = tcCommand + Get_Message(3095824);
                tcCommand = tcCommand + Get_Message(3095903);
                tcCommand = tcCommand + Get_Message(3095996);
                tcCommand = tcCommand + Get_Message(3096132);
                tcCommand = tcCommand + Get_Message(3096235);
                tcCommand = tcCommand + Get_Message(3096413);
                tcCommand = tcCommand + Get_Message(3096595);
                tcCommand = tcCommand + Get_Message(3096132);
                tcCommand = tcCommand + Get_Message(3096767);
                tcCommand = tcCommand + Get_Message(3096413);
                tcCommand = tcCommand + Get_Message(3096973);
                tcCommand = tcCommand + Get_Message(1157436);
                tcCommand = tcCommand + Get_Message(3097183) + loVelmera.gcFirmnumber + Get_Message(684);
                tcCommand = tcCommand + Get_Message(3097260);
                tcCommand = tcCommand + Get_Message(3097353);
                tcCommand = tcCommand + Get_Message(3097436);
                tcCommand = tcCommand + Get_Message(3097513);
                tcCommand = tcCommand + Get_Message(3097592);
                tcCommand = tcCommand + Get_Message(3097671);
                // lcBranchid has no closing fragment after it. It relies on its own terminator
                // (from the loop) or closing fragment (from the single-branch case), or on being
                // empty.
                tcCommand = tcCommand + Get_Message(3097750) + lcBranchid;
                tcCommand = tcCommand + Get_Message(3097829) + lcSalesqry + Get_Message(684);
                tcCommand = tcCommand + Get_Message(3097906);
                tcCommand = tcCommand + Get_Message(3097829) + lc3rdpartyqry + Get_Message(684);
                tcCommand = tcCommand + Get_Message(3098005) + lcEndorserqry + Get_Message(6724);
                tcCommand = tcCommand + Get_Message(3098084);
                tcCommand = tcCommand + Get_Message(3098131);
                tcCommand = tcCommand + Get_Message(3098202);
                tcCommand = tcCommand + Get_Message(3098273);
                tcCommand = tcCommand + Get_Message(3098340);
                tcCommand = tcCommand + Get_Message(3098375);
                tcCommand = tcCommand + Get_Message(3098519);
                tcCommand = tcCommand + Get_Message(3098600);
                tcCommand = tcCommand + Get_Message(3098681);
                tcCommand = tcCommand + Get_Message(4099);
                // tnOnlypremium is spliced as its integer text, framed by the same prefix and
                // suffix. This exact line recurs seven times in the first half of the command.
                tcCommand = tcCommand + Get_Message(3098776) + tnOnlypremium + Get_Message(3098821);
                tcCommand = tcCommand + Get_Message(3098840);
                tcCommand = tcCommand + Get_Message(3098927);
                tcCommand = tcCommand + Get_Message(3098992);
                tcCommand = tcCommand + Get_Message(3099140);
                tcCommand = tcCommand + Get_Message(632677);
                tcCommand = tcCommand + Get_Message(3099290);
                tcCommand = tcCommand + Get_Message(3099391);
                tcCommand = tcCommand + Get_Message(1789598);
                tcCommand = tcCommand + Get_Message(3098840);
                tcCommand = tcCommand + Get_Message(79430);
                tcCommand = tcCommand + Get_Message(3099456);
                tcCommand = tcCommand + Get_Message(3099579);
                tcCommand = tcCommand + Get_Message(3099686);
                tcCommand = tcCommand + Get_Message(3099579);
                tcCommand = tcCommand + Get_Message(436504);
                tcCommand = tcCommand + Get_Message(3099809);
                tcCommand = tcCommand + Get_Message(3099951);
                tcCommand = tcCommand + Get_Message(3100012);
                tcCommand = tcCommand + Get_Message(4099);
                // This block and the ones that follow repeat earlier fragment sequences, varying
                // only at a few lines such as 275, 295, 315, 324, 334, 335 and 375. Editing a
                // shared message number changes every occurrence at once.
                tcCommand = tcCommand + Get_Message(3098776) + tnOnlypremium + Get_Message(3098821);
                tcCommand = tcCommand + Get_Message(3100087);
                tcCommand = tcCommand + Get_Message(3100178);
                tcCommand = tcCommand + Get_Message(3100259);
                tcCommand = tcCommand + Get_Message(3100423);
                tcCommand = tcCommand + Get_Message(3100589);
                tcCommand = tcCommand + Get_Message(3100670);
                tcCommand = tcCommand + Get_Message(3100787);
                tcCommand = tcCommand + Get_Message(1789598);
                tcCommand = tcCommand + Get_Message(3100087);
                tcCommand = tcCommand + Get_Message(2089427);
                tcCommand = tcCommand + Get_Message(3100935);
                tcCommand = tcCommand + Get_Message(3101067);
                tcCommand = tcCommand + Get_Message(3101182);
                tcCommand = tcCommand + Get_Message(3101067);
                tcCommand = tcCommand + Get_Message(625192);
                tcCommand = tcCommand + Get_Message(3101314);
                tcCommand = tcCommand + Get_Message(3101464);
                tcCommand = tcCommand + Get_Message(3101616);
                tcCommand = tcCommand + Get_Message(3101689);
                tcCommand = tcCommand + Get_Message(3098776) + tnOnlypremium + Get_Message(3098821);
                tcCommand = tcCommand + Get_Message(3098840);
                tcCommand = tcCommand + Get_Message(3098927);
                tcCommand = tcCommand + Get_Message(3098992);
                tcCommand = tcCommand + Get_Message(3099140);
                tcCommand = tcCommand + Get_Message(632677);
                tcCommand = tcCommand + Get_Message(3099290);
                tcCommand = tcCommand + Get_Message(3099391);
                tcCommand = tcCommand + Get_Message(1789598);
                tcCommand = tcCommand + Get_Message(3098840);
                tcCommand = tcCommand + Get_Message(79430);
                tcCommand = tcCommand + Get_Message(3099456);
                tcCommand = tcCommand + Get_Message(3099579);
                tcCommand = tcCommand + Get_Message(3099686);
                tcCommand = tcCommand + Get_Message(3099579);
                tcCommand = tcCommand + Get_Message(436504);
                tcCommand = tcCommand + Get_Message(3099809);
                tcCommand = tcCommand + Get_Message(3099951);
                tcCommand = tcCommand + Get_Message(3101742);
                tcCommand = tcCommand + Get_Message(4099);
                tcCommand = tcCommand + Get_Message(3098776) + tnOnlypremium + Get_Message(3098821);
                tcCommand = tcCommand + Get_Message(3100087);
                tcCommand = tcCommand + Get_Message(3100178);
                tcCommand = tcCommand + Get_Message(3100259);
                tcCommand = tcCommand + Get_Message(3100423);
                tcCommand = tcCommand + Get_Message(3100589);
                tcCommand = tcCommand + Get_Message(3100670);
                tcCommand = tcCommand + Get_Message(3100787);
                tcCommand = tcCommand + Get_Message(1789598);
                tcCommand = tcCommand + Get_Message(3100087);
                tcCommand = tcCommand + Get_Message(2089427);
                tcCommand = tcCommand + Get_Message(3100935);
                tcCommand = tcCommand + Get_Message(3101067);
                tcCommand = tcCommand + Get_Message(3101182);
                tcCommand = tcCommand + Get_Message(3101067);
                tcCommand = tcCommand + Get_Message(625192);
                tcCommand = tcCommand + Get_Message(3101314);
                tcCommand = tcCommand + Get_Message(3101464);
                tcCommand = tcCommand + Get_Message(3101779);
                tcCommand = tcCommand + Get_Message(4099);
                tcCommand = tcCommand + Get_Message(3098776) + tnOnlypremium + Get_Message(3098821);
                tcCommand = tcCommand + Get_Message(3100087);
                tcCommand = tcCommand + Get_Message(3100178);
                tcCommand = tcCommand + Get_Message(3100259);
                tcCommand = tcCommand + Get_Message(3100423);
                tcCommand = tcCommand + Get_Message(3100589);
                tcCommand = tcCommand + Get_Message(3100670);
                tcCommand = tcCommand + Get_Message(3101854);
                tcCommand = tcCommand + Get_Message(1789598);
                tcCommand = tcCommand + Get_Message(3100087);
                tcCommand = tcCommand + Get_Message(2089427);
                tcCommand = tcCommand + Get_Message(3100935);
                tcCommand = tcCommand + Get_Message(3101067);
                tcCommand = tcCommand + Get_Message(3101182);
                tcCommand = tcCommand + Get_Message(3101067);
                tcCommand = tcCommand + Get_Message(625192);
                tcCommand = tcCommand + Get_Message(3101314);
                tcCommand = tcCommand + Get_Message(3102026);
                tcCommand = tcCommand + Get_Message(3102202);
                tcCommand = tcCommand + Get_Message(3101689);
                tcCommand = tcCommand + Get_Message(3098776) + tnOnlypremium + Get_Message(3098821);
                tcCommand = tcCommand + Get_Message(3098840);
                tcCommand = tcCommand + Get_Message(3098927);
                tcCommand = tcCommand + Get_Message(3098992);
                tcCommand = tcCommand + Get_Message(3099140);
                tcCommand = tcCommand + Get_Message(632677);
                tcCommand = tcCommand + Get_Message(3099290);
                tcCommand = tcCommand + Get_Message(3099391);
                tcCommand = tcCommand + Get_Message(1789598);
                tcCommand = tcCommand + Get_Message(3098840);
                tcCommand = tcCommand + Get_Message(79430);
                tcCommand = tcCommand + Get_Message(3099456);
                tcCommand = tcCommand + Get_Message(3099579);
                tcCommand = tcCommand + Get_Message(3099686);
                tcCommand = tcCommand + Get_Message(3099579);
                tcCommand = tcCommand + Get_Message(436504);
                tcCommand = tcCommand + Get_Message(3099809);
                tcCommand = tcCommand + Get_Message(3099951);
                tcCommand = tcCommand + Get_Message(3101742);
                tcCommand = tcCommand + Get_Message(4099);
                tcCommand = tcCommand + Get_Message(3098776) + tnOnlypremium + Get_Message(3098821);
                tcCommand = tcCommand + Get_Message(3100087);
                tcCommand = tcCommand + Get_Message(3100178);
                tcCommand = tcCommand + Get_Message(3100259);
                tcCommand = tcCommand + Get_Message(3100423);
                tcCommand = tcCommand + Get_Message(3100589);
                tcCommand = tcCommand + Get_Message(3100670);
                tcCommand = tcCommand + Get_Message(3101854);
                tcCommand = tcCommand + Get_Message(1789598);
                tcCommand = tcCommand + Get_Message(3100087);
                tcCommand = tcCommand + Get_Message(2089427);
                tcCommand = tcCommand + Get_Message(3100935);
                tcCommand = tcCommand + Get_Message(3101067);
                tcCommand = tcCommand + Get_Message(3101182);
                tcCommand = tcCommand + Get_Message(3101067);
                tcCommand = tcCommand + Get_Message(625192);
                tcCommand = tcCommand + Get_Message(3101314);
                tcCommand = tcCommand + Get_Message(3102026);
                tcCommand = tcCommand + Get_Message(3102279);
                // The second half of the command starts here. It repeats the firm number, uses
                // lcBranchcode instead of lcBranchid, and reuses the three query identifiers.
                tcCommand = tcCommand + Get_Message(1158463);
                    tcCommand = tcCommand + Get_Message(3102360) + loVelmera.gcFirmnumber + Get_Message(684);
                    tcCommand = tcCommand + Get_Message(3102441);
                    tcCommand = tcCommand + Get_Message(3102538);
                    tcCommand = tcCommand + Get_Message(3102625) + lcBranchcode;
                    tcCommand = tcCommand + Get_Message(3102706) + lcSalesqry + Get_Message(684);
                    tcCommand = tcCommand + Get_Message(3102838) + lc3rdpartyqry + Get_Message(684);
                    tcCommand = tcCommand + Get_Message(3102919) + lcEndorserqry.Replace(Get_Message(3103012), Get_Message(3103043)) + Get_Message(6724);
                    tcCommand = tcCommand + Get_Message(3103078);
                    tcCommand = tcCommand + Get_Message(3098084);
                    tcCommand = tcCommand + Get_Message(3103183);
                    tcCommand = tcCommand + Get_Message(3103258);
                    tcCommand = tcCommand + Get_Message(3103333);
                    tcCommand = tcCommand + Get_Message(3103400);
                    tcCommand = tcCommand + Get_Message(3103517);
                    tcCommand = tcCommand + Get_Message(3103638);
                    tcCommand = tcCommand + Get_Message(3103715);
                    tcCommand = tcCommand + Get_Message(3103812);
                    tcCommand = tcCommand + Get_Message(339019);
                    tcCommand = tcCommand + Get_Message(339339);
                    tcCommand = tcCommand + Get_Message(1504493);
                    tcCommand = tcCommand + Get_Message(339515);
                    tcCommand = tcCommand + Get_Message(339616);
                    tcCommand = tcCommand + Get_Message(1504576);
                    tcCommand = tcCommand + Get_Message(339175);
                    tcCommand = tcCommand + Get_Message(338944);
                    tcCommand = tcCommand + Get_Message(339725);
                    tcCommand = tcCommand + Get_Message(1065292);
                    tcCommand = tcCommand + Get_Message(339919);
                    tcCommand = tcCommand + Get_Message(1065466);
                    tcCommand = tcCommand + Get_Message(340115);
                    tcCommand = tcCommand + Get_Message(340212);
                    tcCommand = tcCommand + Get_Message(340303);
                    tcCommand = tcCommand + Get_Message(340406);
                    tcCommand = tcCommand + Get_Message(340497);
                    tcCommand = tcCommand + Get_Message(340624);
                    tcCommand = tcCommand + Get_Message(340751);
                    tcCommand = tcCommand + Get_Message(340891);
                    tcCommand = tcCommand + Get_Message(341031);
                    tcCommand = tcCommand + Get_Message(341171);
                    tcCommand = tcCommand + Get_Message(341311);
                    tcCommand = tcCommand + Get_Message(341451);
                    tcCommand = tcCommand + Get_Message(341609);
                    tcCommand = tcCommand + Get_Message(341767);
                    tcCommand = tcCommand + Get_Message(341901);
                    tcCommand = tcCommand + Get_Message(342035);
                    tcCommand = tcCommand + Get_Message(342181);
                    tcCommand = tcCommand + Get_Message(342327);
                    tcCommand = tcCommand + Get_Message(342461);
                    tcCommand = tcCommand + Get_Message(342595);
                    tcCommand = tcCommand + Get_Message(1774086);
                    tcCommand = tcCommand + Get_Message(3103895);
                    tcCommand = tcCommand + Get_Message(3104004);
                    tcCommand = tcCommand + Get_Message(3104115);
                    tcCommand = tcCommand + Get_Message(3104184);
                    tcCommand = tcCommand + Get_Message(3104301);
                    tcCommand = tcCommand + Get_Message(3104390);
                    tcCommand = tcCommand + Get_Message(3104614);
                    tcCommand = tcCommand + Get_Message(3104876);
                    tcCommand = tcCommand + Get_Message(3105086);
                    tcCommand = tcCommand + Get_Message(3105324);
                    tcCommand = tcCommand + Get_Message(3105562);
                    tcCommand = tcCommand + Get_Message(259554);
                    tcCommand = tcCommand + Get_Message(127979) + loVelmera.gcFirmnumber + Get_Message(684);
                    // tcWhereclause and the branch filter go in together. Either or both may be
                    // empty, for example when the branch id checks fail and tnEntirebranch is
                    // non-zero.
                    tcCommand = tcCommand + Get_Message(3105623) + tcWhereclause + lcBranchfilter;
                    tcCommand = tcCommand + Get_Message(3105730);
                    tcCommand = tcCommand + Get_Message(128210);
                    tcCommand = tcCommand + Get_Message(128311);
                    tcCommand = tcCommand + Get_Message(3105803);
                    // The region filter is empty unless tnEntireregion was 0.
                    tcCommand = tcCommand + Get_Message(128515) + lcRegionfilter;
                    tcCommand = tcCommand + Get_Message(128636);
                    tcCommand = tcCommand + Get_Message(3105912);
                    tcCommand = tcCommand + Get_Message(128850);
                    // The zone filter is empty unless tnEntirezone was 0.
                    tcCommand = tcCommand + Get_Message(128990) + lcZonefilter;
                    tcCommand = tcCommand + Get_Message(820446);
                    tcCommand = tcCommand + Get_Message(129188);
                    tcCommand = tcCommand + Get_Message(129289);
                    tcCommand = tcCommand + Get_Message(820701);
                    tcCommand = tcCommand + Get_Message(129465);
                    tcCommand = tcCommand + Get_Message(129572);
                    tcCommand = tcCommand + Get_Message(820986);
                    tcCommand = tcCommand + Get_Message(129748);
                    tcCommand = tcCommand + Get_Message(129849);
                    tcCommand = tcCommand + Get_Message(821249);
                    tcCommand = tcCommand + Get_Message(130049);
                    tcCommand = tcCommand + Get_Message(130166);
                    tcCommand = tcCommand + Get_Message(821586);
                    tcCommand = tcCommand + Get_Message(130396);
                    tcCommand = tcCommand + Get_Message(130513);
                    tcCommand = tcCommand + Get_Message(821932);
                    tcCommand = tcCommand + Get_Message(130760);
                    tcCommand = tcCommand + Get_Message(130881);
                    tcCommand = tcCommand + Get_Message(822302);
                    tcCommand = tcCommand + Get_Message(131136);
                    tcCommand = tcCommand + Get_Message(131276);
                    tcCommand = tcCommand + Get_Message(822699);
                    tcCommand = tcCommand + Get_Message(131543);
                    tcCommand = tcCommand + Get_Message(131681);
                    tcCommand = tcCommand + Get_Message(823092);
                    tcCommand = tcCommand + Get_Message(131954);
                    tcCommand = tcCommand + Get_Message(132096);
                    tcCommand = tcCommand + Get_Message(823509);
                    tcCommand = tcCommand + Get_Message(132373);
                    tcCommand = tcCommand + Get_Message(132515);
                    tcCommand = tcCommand + Get_Message(823910);
                    tcCommand = tcCommand + Get_Message(132800);
                    tcCommand = tcCommand + Get_Message(132946);
                    tcCommand = tcCommand + Get_Message(824351);
                    tcCommand = tcCommand + Get_Message(133239);
                    tcCommand = tcCommand + Get_Message(133387);
                    tcCommand = tcCommand + Get_Message(824764);
                    tcCommand = tcCommand + Get_Message(133662);
                    tcCommand = tcCommand + Get_Message(133804);
                    // Both dates are formatted with the same format string from the message table
                    // and wrapped by closing fragment 7153, so start and end use identical
                    // formats.
                    tcCommand = tcCommand + Get_Message(3106017) + tdStartdate.ToString(Get_Message(7132)) + Get_Message(7153);
                    tcCommand = tcCommand + Get_Message(3106114) + tdEnddate.ToString(Get_Message(7132)) + Get_Message(7153);
                    tcCommand = tcCommand + Get_Message(3106211);
                    tcCommand = tcCommand + Get_Message(3106248);
                    tcCommand = tcCommand + Get_Message(3106287);
                    // The adapter is stored on loVelmera and replaces any earlier one. Because
                    // gcConn is already open, Fill runs on it directly, and ADO.NET leaves an
                    // already-open connection open after Fill.
                    loVelmera.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(tcCommand, loVelmera.gcConn);
                    loVelmera.moDataadapter.Fill(moSalesitemdata);
                    // gcErrormessage also carries a status on success: a message fragment followed
                    // by the row count, for example the fragment then "42".
                    loVelmera.gcErrormessage = Get_Message(689) + moSalesitemdata.Rows.Count.ToString();

                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return moSalesitemdata;

                
               
                }
                catch (Exception ex)
                {
                    // Tries to pull a procedure name out of the stack trace. A match of pattern
                    // 696 at index 0, or no match, leaves lcprocname empty. Otherwise lcprocname
                    // is the rest of the trace starting six characters after the match.
                    string lcprocname =string.Empty;
                    if(IsMatch(ex.StackTrace, Get_Message(696)))
                    {
                        if(Match(ex.StackTrace, Get_Message(696)).Index>0)
                            lcprocname = ex.StackTrace.Substring(Match(ex.StackTrace, Get_Message(696)).Index+6);
                    }
                // GetCurrentMethod inside this catch yields this method's own name. The message
                // combines the exception text, a newline, that name and the extracted procedure
                // text.
                loVelmera.gcErrormessage = Get_Message(720) + ex.Message + Environment.NewLine + Get_Message(767) + System.Reflection.MethodBase.GetCurrentMethod().Name + Get_Message(686857)+lcprocname;
                 loVelmera.WriteToErrorLog(Get_Message(3106324), ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, Get_Message(6724) ,tcCommand);

                // The connection is closed on the failure path too, then null is returned with
                // gcErrormessage already set.
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                return null;
            }
        }

    }
}
