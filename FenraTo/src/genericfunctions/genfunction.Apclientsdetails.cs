/*
 * Builds one long Oracle select command from Cryptography.Decode fragments, runs it on the
 * caller's open connection through an OracleDataAdapter, and returns the rows as a DataTable, or
 * null on failure. Control first passes a process-bitness check and an open-connection check. It
 * then builds a branch filter from branch settings on loVelmera and picks one of two query layouts
 * by tnAngleselection. Within a layout, tcExchangeOperation selects alternative fragments, while
 * the firm number, date range, tnEntiredate and branch filter are spliced in at fixed points.
 * State is shared through loVelmera: its connection, its gcErrormessage (written on each return),
 * its data adapter and its error log.
 */
using A;
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// The caller must open loVelmera.gcConn before calling, because the method does not open
        /// it itself. tnAngleselection equal to 1 picks the first layout, and any other value, such
        /// as 0 or 2, picks the second. tnEntiredate is spliced in as plain integer text and
        /// tdStartdate and tdEnddate as formatted date text. tcExchangeOperation is trimmed and
        /// compared against two decoded values. A null return means failure, with the reason left
        /// in loVelmera.gcErrormessage.
        /// </summary>
        public DataTable Apclientsdetails(int tnEntiredate, DateTime tdStartdate, DateTime tdEnddate,Velmera.ldclasslibrary loVelmera,int tnAngleselection,string tcExchangeOperation)
        {
            // Declared outside the try block so the catch block can pass it to WriteToErrorLog. If
            // a failure happens before or part-way through building, the log receives an empty or
            // partial command text.
            string lcquery = string.Empty;
            // Left unassigned until both guard checks pass. The guards return null rather than an
            // empty table, so callers cannot mistake a refused call for a query that matched no
            // rows.
            DataTable loapclientdetails;
            try
            {
                // A 32-bit process on a 64-bit operating system is refused before any query work.
                // On a 32-bit operating system, or with a 64-bit process, this guard lets the call
                // through.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        // The refusal reason goes into gcErrormessage, which is where callers must
                        // look after receiving null.
                        loVelmera.gcErrormessage = Cryptography.Decode(205);
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            // The connection is closed on this path as well, so after this refusal
                            // the caller has to reopen it before another call.
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                // Precondition: the caller opens gcConn first. Any state other than Open, such as
                // Closed, ends the call here without touching the connection and without building
                // any query text.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    // Fragment 1 becomes the error text for an unopened connection, and nothing
                    // else on loVelmera changes on this path.
                    loVelmera.gcErrormessage = Cryptography.Decode(1);
                    return null;
                }
                // Created empty here and filled by the adapter at the end. If an exception is
                // thrown before then, this table is dropped and the catch block returns null
                // instead.
                loapclientdetails = new DataTable();
                // Stays empty unless the branch tests below pass. At every point where the query
                // splices it in, an empty filter adds no text, so only the surrounding fragments
                // land there.
                String lcfilterbranch = String.Empty;
                // Only the first character of gcBranchid is compared. An empty gcBranchid makes
                // Substring(0, 1) throw ArgumentOutOfRangeException, and a null one throws
                // NullReferenceException; both land in the catch block, which logs and returns
                // null.
                if (loVelmera.gcBranchid.Substring(0, 1) == Cryptography.Decode(1377))
                {
                    // Even with a matching first character, this one exact gcBranchid value is
                    // excluded, which leaves lcfilterbranch empty.
                    if (loVelmera.gcBranchid != Cryptography.Decode(1380))
                    {
                        // gnSubho equal to 1 builds a list from the gaSubbranchho array; any other
                        // value falls to the single-branch fragment built from gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            int n = 0;
                            // The list opens with fragment 1391 and entries are appended after it.
                            // If gaSubbranchho has no elements, the loop body never runs and
                            // lcfilterbranch holds only this opening fragment, with no terminator.
                            lcfilterbranch = Cryptography.Decode(1391);
                            // Walks gaSubbranchho from index 0. Trace with { "A", "B", "" }: index
                            // 0 adds A wrapped in fragments, sees that B is not blank and adds
                            // separator 1466; index 1 adds B, sees that the next element is blank,
                            // adds terminator 1475 and breaks. Result: opening, A, separator, B,
                            // terminator.
                            for (int n1 = 0; n1 <= loVelmera.gaSubbranchho.Length - 1; n1++)
                            {
                                // Each entry is wrapped between fragments 647411 and 684. The
                                // current element is appended before any blank check, so the
                                // element at index 0 is added even when it is blank; only the
                                // element after the current one is ever tested.
                                lcfilterbranch = lcfilterbranch + Cryptography.Decode(647411) + loVelmera.gaSubbranchho[n1] + Cryptography.Decode(684);
                                // True while another element follows. At the last index the else
                                // branch runs and adds terminator 1475, so a list with no blank
                                // elements still closes; with { "A", "B" } the second pass takes
                                // that path.
                                if ((n1 + 1) <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    // Because of Trim, an element holding only spaces counts as
                                    // blank. A blank next element ends the list early with the
                                    // terminator, so anything from the first blank slot onwards is
                                    // left out.
                                    if (loVelmera.gaSubbranchho[n1 + 1].Trim() != string.Empty)
                                    {
                                        lcfilterbranch = lcfilterbranch + Cryptography.Decode(1466);
                                    }
                                    else
                                    {
                                        lcfilterbranch = lcfilterbranch + Cryptography.Decode(1475);
                                        // The break leaves the loop right after the terminator,
                                        // which keeps the blank element and any that follow out of
                                        // the filter.
                                        break;
                                    }
                                }
                                else
                                {
                                    // Closing fragment for a list that reaches its final element
                                    // without meeting a blank one.
                                    lcfilterbranch = lcfilterbranch + Cryptography.Decode(1475);
                                }
                            }

                            // A second list, taken from gaSubbranchcode, is added only when at
                            // least one of these seven flags equals 1; otherwise the filter ends
                            // with the first list.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 ||
                                loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {

                                // Resets the counter before it becomes the loop index of the
                                // second list.
                                n = 0;
                                // The second list's opening fragment 1391 is appended straight
                                // after the first list's terminator, with no joining fragment
                                // between them.
                                lcfilterbranch = lcfilterbranch + Cryptography.Decode(1391);
                                // Same walk as the first loop, but over gaSubbranchcode and using
                                // n as the index.
                                for (n = 0; n <= loVelmera.gaSubbranchcode.Length - 1; n++)
                                {
                                    // The prefix comes from the first flag equal to 1, in this
                                    // order: gnFamilyfilter, gnSubFamilyfilter, gnDealerfilter,
                                    // gnCurDealerfilter, gnTeamleaderfilter, gnIntroducerfilter,
                                    // then the fallback. The flags do not change inside the loop,
                                    // so every entry in this list gets the same prefix.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        // Each entry is wrapped between the chosen prefix fragment
                                        // and closer 684, the same closer used for the first
                                        // list's entries.
                                        lcfilterbranch = lcfilterbranch + Cryptography.Decode(2041) + loVelmera.gaSubbranchcode[n] + Cryptography.Decode(684);
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcfilterbranch = lcfilterbranch + Cryptography.Decode(2074) + loVelmera.gaSubbranchcode[n] + Cryptography.Decode(684);
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcfilterbranch = lcfilterbranch + Cryptography.Decode(2113) + loVelmera.gaSubbranchcode[n] + Cryptography.Decode(684);
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        // gnCurDealerfilter is tested before gnTeamleaderfilter
                                        // here, though the guarding condition lists them in the
                                        // other order. With both set to 1, the prefix from
                                        // fragment 647485 wins.
                                        lcfilterbranch = lcfilterbranch + Cryptography.Decode(647485) + loVelmera.gaSubbranchcode[n] + Cryptography.Decode(684);
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcfilterbranch = lcfilterbranch + Cryptography.Decode(2203) + loVelmera.gaSubbranchcode[n] + Cryptography.Decode(684);
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcfilterbranch = lcfilterbranch + Cryptography.Decode(2303) + loVelmera.gaSubbranchcode[n] + Cryptography.Decode(684);
                                    }
                                    else
                                    {
                                        // Reached when none of the six flags tested above is 1.
                                        // Given the guarding condition, gnRelationshipfilter must
                                        // then be 1, and fragment 2354 becomes the prefix.
                                        lcfilterbranch = lcfilterbranch + Cryptography.Decode(2354) + loVelmera.gaSubbranchcode[n] + Cryptography.Decode(684);
                                    }

                                    // Separator and terminator handling mirrors the first loop.
                                    // With gaSubbranchcode = { "X", " " }, X is added, the next
                                    // element trims to empty, terminator 1475 is appended and the
                                    // loop stops.
                                    if ((n + 1) <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[n + 1].Trim() != string.Empty)
                                        {
                                            lcfilterbranch = lcfilterbranch + Cryptography.Decode(1466);
                                        }
                                        else
                                        {
                                            lcfilterbranch = lcfilterbranch + Cryptography.Decode(1475);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Terminator for a list that runs to its last element.
                                        // With an empty gaSubbranchcode the loop does not run, and
                                        // the second list is left as its opening fragment only.
                                        lcfilterbranch = lcfilterbranch + Cryptography.Decode(1475);
                                    }
                                }
                            }                            
                        }
                        else
                        {
                            // Single-branch case: one entry built from gcBranchcode, not
                            // gcBranchid, wrapped by fragment 647534 and closer 684, with no
                            // opening or terminator fragment.
                            lcfilterbranch = Cryptography.Decode(647534) + loVelmera.gcBranchcode + Cryptography.Decode(684);
                        }
                    }
                }

                lcquery = string.Empty;
                // Only the value 1 selects this layout; the else layout further down is taken for
                // any other integer. Both layouts start with the same two fragments and share many
                // later ones, but they differ in where the dates and the branch filter are placed.
                if (tnAngleselection == 1)
                {
                    lcquery = lcquery + Cryptography.Decode(3285381);
                    lcquery = lcquery + Cryptography.Decode(3285438);
                    // The comparison uses the trimmed text with ordinal, case-sensitive string
                    // equality, so surrounding spaces are ignored but letter case is not. A null
                    // tcExchangeOperation throws here and is handled by the catch block.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        // Twelve-fragment block chosen by the exchange operation. The two
                        // alternatives share their 1st, 2nd, 4th, 6th, 8th, 10th and 12th
                        // fragments and differ in the 3rd, 5th, 7th, 9th and 11th, so a change to
                        // a shared fragment has to be made in both.
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    else
                    {
                        // Taken for any trimmed value other than the one matched above, including
                        // the value decoded from 726059 and any unrecognised text.
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    // The fragments from here to the next exchange test depend on no input and are
                    // appended unchanged on every call through this layout.
                    lcquery = lcquery + Cryptography.Decode(3287406);
                    lcquery = lcquery + Cryptography.Decode(1085696);
                    lcquery = lcquery + Cryptography.Decode(3287469);
                    lcquery = lcquery + Cryptography.Decode(3287582);
                    lcquery = lcquery + Cryptography.Decode(3287687);
                    lcquery = lcquery + Cryptography.Decode(3287819);
                    lcquery = lcquery + Cryptography.Decode(3287965);
                    lcquery = lcquery + Cryptography.Decode(3288113);
                    lcquery = lcquery + Cryptography.Decode(3288245);
                    lcquery = lcquery + Cryptography.Decode(3288391);
                    lcquery = lcquery + Cryptography.Decode(3288533);
                    lcquery = lcquery + Cryptography.Decode(3288695);
                    lcquery = lcquery + Cryptography.Decode(3288851);
                    lcquery = lcquery + Cryptography.Decode(2930081);
                    lcquery = lcquery + Cryptography.Decode(3288966);
                    lcquery = lcquery + Cryptography.Decode(3289116);
                    // Three-way choice: the value from 159297 adds fragment 3289250, the value
                    // from 726059 adds 3289371, and any other text adds nothing here, even though
                    // the column block above used its second alternative for such text.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289250);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289371);
                    }
                    lcquery = lcquery + Cryptography.Decode(3289492);
                    lcquery = lcquery + Cryptography.Decode(3289615);
                    lcquery = lcquery + Cryptography.Decode(3289755);
                    // The firm number is inserted as-is between fragment 3289889 and closer 684.
                    // The same pairing recurs in later segments, so a change to how the firm
                    // number is written must be made at each of them.
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3289956);
                    lcquery = lcquery + Cryptography.Decode(3290053);
                    // The branch filter is appended right after fragment 3290140. When
                    // lcfilterbranch is empty, only that fragment lands in the text.
                    lcquery = lcquery + Cryptography.Decode(3290140) + lcfilterbranch;
                    // tdStartdate is rendered by DateTime.ToString using the pattern from fragment
                    // 7132 under the current culture, then closed by fragment 7153. Every date
                    // splice in both layouts decodes the same 7132 pattern, so changing it affects
                    // all of them.
                    lcquery = lcquery + Cryptography.Decode(3290217) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3290338) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    // The code inserts nothing between fragments, so the command text is exactly
                    // the concatenation of the pieces in this order.
                    lcquery = lcquery + Cryptography.Decode(2893778);
                    // Fragment 3290459 opens the second segment, which repeats the first segment's
                    // shape with a different column block and fixed run.
                    lcquery = lcquery + Cryptography.Decode(3290459);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        // Same exchange-dependent choice as the first block, but this copy puts
                        // fragments 3290576 and 3290912 in the second and fourth places, where the
                        // first copy has 3285596 and 3285981.
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3290576);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3290912);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3290576);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3290912);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    // This run repeats the one after the first column block up to fragment
                    // 3287965. It then switches to 3291246 through 3291878, rejoins at 3288851 and
                    // 2930081, and ends with 3292044 and 3292204 instead of 3288966 and 3289116.
                    lcquery = lcquery + Cryptography.Decode(3287406);
                    lcquery = lcquery + Cryptography.Decode(1085696);
                    lcquery = lcquery + Cryptography.Decode(3287469);
                    lcquery = lcquery + Cryptography.Decode(3287582);
                    lcquery = lcquery + Cryptography.Decode(3287687);
                    lcquery = lcquery + Cryptography.Decode(3287819);
                    lcquery = lcquery + Cryptography.Decode(3287965);
                    lcquery = lcquery + Cryptography.Decode(3291246);
                    lcquery = lcquery + Cryptography.Decode(3291398);
                    lcquery = lcquery + Cryptography.Decode(3291554);
                    lcquery = lcquery + Cryptography.Decode(3291706);
                    lcquery = lcquery + Cryptography.Decode(3291878);
                    lcquery = lcquery + Cryptography.Decode(3288851);
                    lcquery = lcquery + Cryptography.Decode(2930081);
                    lcquery = lcquery + Cryptography.Decode(3292044);
                    lcquery = lcquery + Cryptography.Decode(3292204);
                    // Same three-way exchange choice as in the first segment, with the same two
                    // fragments and nothing added for unrecognised text.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289250);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289371);
                    }
                    // In this segment the firm number follows the exchange fragment directly,
                    // ahead of 3292348 and 3292461, whereas the first segment places 3289492
                    // through 3289755 before it.
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3292348);
                    lcquery = lcquery + Cryptography.Decode(3292461);
                    lcquery = lcquery + Cryptography.Decode(3290053);
                    lcquery = lcquery + Cryptography.Decode(3290140) + lcfilterbranch;
                    // The dates here are led by fragments 3292574 and 3292701 instead of 3290217
                    // and 3290338, with the same pattern and closer.
                    lcquery = lcquery + Cryptography.Decode(3292574) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3292701) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    // Fragment 1026843 appears again a little further on; the fixed run between
                    // the two carries no input values apart from the firm number.
                    lcquery = lcquery + Cryptography.Decode(1026843);
                    lcquery = lcquery + Cryptography.Decode(3292828);
                    lcquery = lcquery + Cryptography.Decode(3292881);
                    lcquery = lcquery + Cryptography.Decode(3293023);
                    lcquery = lcquery + Cryptography.Decode(3293094);
                    lcquery = lcquery + Cryptography.Decode(3293129);
                    lcquery = lcquery + Cryptography.Decode(3293154);
                    lcquery = lcquery + Cryptography.Decode(3293209);
                    lcquery = lcquery + Cryptography.Decode(3293274);
                    lcquery = lcquery + Cryptography.Decode(3293341);
                    lcquery = lcquery + Cryptography.Decode(3293408);
                    // The firm number here is closed by fragment 3293538 rather than the 684 used
                    // at the other firm splices.
                    lcquery = lcquery + Cryptography.Decode(3293475) + loVelmera.gcFirmnumber + Cryptography.Decode(3293538);
                    lcquery = lcquery + Cryptography.Decode(1026843);
                    lcquery = lcquery + Cryptography.Decode(3293613);
                    lcquery = lcquery + Cryptography.Decode(2898223);
                    lcquery = lcquery + Cryptography.Decode(3293686);
                    lcquery = lcquery + Cryptography.Decode(3293805);
                    // Another firm number and date-range splice, each with its own leading
                    // fragment: 3293916, 3294021 and 3294153.
                    lcquery = lcquery + Cryptography.Decode(3293916) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3294021) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3294153) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3294285);
                    // Fragments 3294285 and 3294417 sit between the date range and the
                    // tnEntiredate splice.
                    lcquery = lcquery + Cryptography.Decode(3294417);
                    // tnEntiredate is appended by int-to-string conversion, between fragments
                    // 3294551 and 6724, so 1 gives "1" and -2 gives "-2". No range check is made
                    // here, so any integer reaches the command text.
                    lcquery = lcquery + Cryptography.Decode(3294551) + tnEntiredate + Cryptography.Decode(6724);
                    lcquery = lcquery + Cryptography.Decode(2509772);
                    lcquery = lcquery + Cryptography.Decode(3294600);
                    lcquery = lcquery + Cryptography.Decode(3294673);
                    lcquery = lcquery + Cryptography.Decode(3294762);
                    // Exchange-dependent block again; both alternatives here end with fragment
                    // 3294892 instead of 3287016.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        lcquery = lcquery + Cryptography.Decode(3294892);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        lcquery = lcquery + Cryptography.Decode(3294892);
                    }
                    // Fixed run before the next exchange test; apart from the layout choice, no
                    // input changes it.
                    lcquery = lcquery + Cryptography.Decode(3294961);
                    lcquery = lcquery + Cryptography.Decode(3295103);
                    lcquery = lcquery + Cryptography.Decode(3295214);
                    lcquery = lcquery + Cryptography.Decode(3295305);
                    lcquery = lcquery + Cryptography.Decode(3295453);
                    lcquery = lcquery + Cryptography.Decode(3295607);
                    lcquery = lcquery + Cryptography.Decode(3295743);
                    lcquery = lcquery + Cryptography.Decode(3295893);
                    lcquery = lcquery + Cryptography.Decode(3296045);
                    lcquery = lcquery + Cryptography.Decode(3296181);
                    lcquery = lcquery + Cryptography.Decode(3296353);
                    lcquery = lcquery + Cryptography.Decode(3296525);
                    lcquery = lcquery + Cryptography.Decode(3296691);
                    lcquery = lcquery + Cryptography.Decode(3296851);
                    lcquery = lcquery + Cryptography.Decode(3296970);
                    lcquery = lcquery + Cryptography.Decode(3297069);
                    lcquery = lcquery + Cryptography.Decode(3297223);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289250);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289371);
                    }
                    // Firm number and date range are spliced in again, this time after fragments
                    // 3297361, 3297456 and 3297579.
                    lcquery = lcquery + Cryptography.Decode(3297361) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3297456) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3297579) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    // Second tnEntiredate splice, with fragment 1431019 in front; the same integer
                    // text as the earlier splice appears here.
                    lcquery = lcquery + Cryptography.Decode(1431019) + tnEntiredate + Cryptography.Decode(6724);
                    lcquery = lcquery + Cryptography.Decode(3297702);
                    lcquery = lcquery + Cryptography.Decode(3297797);
                    lcquery = lcquery + Cryptography.Decode(3297882);
                    lcquery = lcquery + Cryptography.Decode(2893778);
                    lcquery = lcquery + Cryptography.Decode(3298056);
                    // In this block the alternatives do not end alike. The block for the value
                    // from 159297 ends with 3294892 and the other with 3298212, unlike the earlier
                    // pairs, whose final fragment matches.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3290576);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3290912);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        lcquery = lcquery + Cryptography.Decode(3294892);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3290576);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3290912);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        lcquery = lcquery + Cryptography.Decode(3298212);
                    }
                    // Fragment 3298279 is placed ahead of the fixed run that began the earlier
                    // segments at 3287406.
                    lcquery = lcquery + Cryptography.Decode(3298279);
                    lcquery = lcquery + Cryptography.Decode(3287406);
                    lcquery = lcquery + Cryptography.Decode(1085696);
                    lcquery = lcquery + Cryptography.Decode(3287469);
                    lcquery = lcquery + Cryptography.Decode(3287582);
                    lcquery = lcquery + Cryptography.Decode(3287687);
                    lcquery = lcquery + Cryptography.Decode(3287819);
                    lcquery = lcquery + Cryptography.Decode(3287965);
                    lcquery = lcquery + Cryptography.Decode(3291246);
                    lcquery = lcquery + Cryptography.Decode(3291398);
                    lcquery = lcquery + Cryptography.Decode(3291554);
                    lcquery = lcquery + Cryptography.Decode(3291706);
                    lcquery = lcquery + Cryptography.Decode(3291878);
                    lcquery = lcquery + Cryptography.Decode(3288851);
                    lcquery = lcquery + Cryptography.Decode(2930081);
                    lcquery = lcquery + Cryptography.Decode(3292044);
                    lcquery = lcquery + Cryptography.Decode(3292204);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289250);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289371);
                    }
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    // Fragments 3298372 and 3298485 follow the firm number here, in that order;
                    // the second layout appends the same two in the opposite order.
                    lcquery = lcquery + Cryptography.Decode(3298372);
                    lcquery = lcquery + Cryptography.Decode(3298485);
                    lcquery = lcquery + Cryptography.Decode(3290053);
                    // Branch filter splice again; the same lcfilterbranch string is reused
                    // unchanged at each splice point.
                    lcquery = lcquery + Cryptography.Decode(3290140) + lcfilterbranch;
                    lcquery = lcquery + Cryptography.Decode(3292574) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3292701) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    // Fragment 3298598 starts the next segment; it recurs later in this layout
                    // before 3301040.
                    lcquery = lcquery + Cryptography.Decode(3298598);
                    lcquery = lcquery + Cryptography.Decode(3298631);
                    lcquery = lcquery + Cryptography.Decode(3298704);
                    lcquery = lcquery + Cryptography.Decode(3298789);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        lcquery = lcquery + Cryptography.Decode(3294892);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        lcquery = lcquery + Cryptography.Decode(3294892);
                    }
                    // This run mixes new fragments, 3298914 through 3299665 and 3299782 through
                    // 3300082, with pieces of the shared run such as 3287687 through 3287965 and
                    // 3288533 through 3288851.
                    lcquery = lcquery + Cryptography.Decode(3298914);
                    lcquery = lcquery + Cryptography.Decode(3299052);
                    lcquery = lcquery + Cryptography.Decode(3299155);
                    lcquery = lcquery + Cryptography.Decode(3299240);
                    lcquery = lcquery + Cryptography.Decode(3299386);
                    lcquery = lcquery + Cryptography.Decode(3299538);
                    lcquery = lcquery + Cryptography.Decode(3299665);
                    lcquery = lcquery + Cryptography.Decode(3287687);
                    lcquery = lcquery + Cryptography.Decode(3287819);
                    lcquery = lcquery + Cryptography.Decode(3287965);
                    lcquery = lcquery + Cryptography.Decode(3299782);
                    lcquery = lcquery + Cryptography.Decode(3299912);
                    lcquery = lcquery + Cryptography.Decode(3300082);
                    lcquery = lcquery + Cryptography.Decode(3288533);
                    lcquery = lcquery + Cryptography.Decode(3288695);
                    lcquery = lcquery + Cryptography.Decode(3288851);
                    lcquery = lcquery + Cryptography.Decode(3300252);
                    lcquery = lcquery + Cryptography.Decode(3300345);
                    lcquery = lcquery + Cryptography.Decode(3300497);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289250);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289371);
                    }
                    // Here the firm number sits between 3300633 and 684, and fragment 3300726
                    // follows before the date range, which the matching segment of the second
                    // layout leaves out.
                    lcquery = lcquery + Cryptography.Decode(3300633) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3300726);
                    lcquery = lcquery + Cryptography.Decode(3297456) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3297579) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(1431019) + tnEntiredate + Cryptography.Decode(6724);
                    lcquery = lcquery + Cryptography.Decode(3300868);
                    lcquery = lcquery + Cryptography.Decode(3298598);
                    lcquery = lcquery + Cryptography.Decode(3301040);
                    lcquery = lcquery + Cryptography.Decode(3301105);
                    // Exchange block ending with 3287016, as in the first segment.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    // Fixed run leading to another three-way exchange test, where unrecognised
                    // exchange text again adds nothing.
                    lcquery = lcquery + Cryptography.Decode(3301263);
                    lcquery = lcquery + Cryptography.Decode(3301334);
                    lcquery = lcquery + Cryptography.Decode(3301443);
                    lcquery = lcquery + Cryptography.Decode(3301589);
                    lcquery = lcquery + Cryptography.Decode(3301729);
                    lcquery = lcquery + Cryptography.Decode(3301875);
                    lcquery = lcquery + Cryptography.Decode(3302013);
                    lcquery = lcquery + Cryptography.Decode(3302153);
                    lcquery = lcquery + Cryptography.Decode(3302307);
                    lcquery = lcquery + Cryptography.Decode(3302457);
                    lcquery = lcquery + Cryptography.Decode(3302627);
                    lcquery = lcquery + Cryptography.Decode(3302791);
                    lcquery = lcquery + Cryptography.Decode(3302914);
                    lcquery = lcquery + Cryptography.Decode(3303017);
                    lcquery = lcquery + Cryptography.Decode(3303175);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289250);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289371);
                    }
                    lcquery = lcquery + Cryptography.Decode(3303317);
                    lcquery = lcquery + Cryptography.Decode(3303449);
                    lcquery = lcquery + Cryptography.Decode(3303597);
                    // Firm number between 3303739 and 684. In this segment no date range follows
                    // it before the next exchange test.
                    lcquery = lcquery + Cryptography.Decode(3303739) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3303814);
                    lcquery = lcquery + Cryptography.Decode(877898);
                    lcquery = lcquery + Cryptography.Decode(3303919);
                    lcquery = lcquery + Cryptography.Decode(3304012);
                    lcquery = lcquery + Cryptography.Decode(3304105);
                    lcquery = lcquery + Cryptography.Decode(3112400);
                    lcquery = lcquery + Cryptography.Decode(3304204);
                    lcquery = lcquery + Cryptography.Decode(3304309);
                    lcquery = lcquery + Cryptography.Decode(3304426);
                    lcquery = lcquery + Cryptography.Decode(3304547);
                    lcquery = lcquery + Cryptography.Decode(3304677);
                    lcquery = lcquery + Cryptography.Decode(3304811);
                    lcquery = lcquery + Cryptography.Decode(3304947);
                    lcquery = lcquery + Cryptography.Decode(3305097);
                    lcquery = lcquery + Cryptography.Decode(3305257);
                    lcquery = lcquery + Cryptography.Decode(3305378);
                    // This test is reversed relative to the earlier ones. The value decoded from
                    // 726059 is matched, and everything else, including the value from 159297 and
                    // unrecognised text, shares fragment 3305544.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3305483);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(3305544);
                    }
                    // Fragment 2519579 resumes the fixed text after the two-way choice.
                    lcquery = lcquery + Cryptography.Decode(2519579);
                    lcquery = lcquery + Cryptography.Decode(3305611);
                    lcquery = lcquery + Cryptography.Decode(3305694);
                    lcquery = lcquery + Cryptography.Decode(3305809);
                    // 1292392 through 3306944 form a fixed run that the next segment repeats,
                    // except for 3307959 and 3308086 in place of 3306196 and 3306311.
                    lcquery = lcquery + Cryptography.Decode(1292392);
                    lcquery = lcquery + Cryptography.Decode(3305916);
                    lcquery = lcquery + Cryptography.Decode(3306060);
                    lcquery = lcquery + Cryptography.Decode(3306196);
                    lcquery = lcquery + Cryptography.Decode(3306311);
                    lcquery = lcquery + Cryptography.Decode(3306443);
                    lcquery = lcquery + Cryptography.Decode(3306568);
                    lcquery = lcquery + Cryptography.Decode(3306689);
                    lcquery = lcquery + Cryptography.Decode(3306808);
                    lcquery = lcquery + Cryptography.Decode(3306944);
                    // Firm number, then fragment 3307074, then the branch filter behind 3290140;
                    // this segment has no date splice.
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3307074);
                    lcquery = lcquery + Cryptography.Decode(3290140) + lcfilterbranch;
                    // Fragment 3307169 follows the filter, as it also does after the later
                    // firm-and-filter splices of this layout.
                    lcquery = lcquery + Cryptography.Decode(3307169);
                    lcquery = lcquery + Cryptography.Decode(825165);
                    lcquery = lcquery + Cryptography.Decode(3307266);
                    lcquery = lcquery + Cryptography.Decode(3307321);
                    lcquery = lcquery + Cryptography.Decode(3307384);
                    lcquery = lcquery + Cryptography.Decode(3307445);
                    lcquery = lcquery + Cryptography.Decode(3307520);
                    lcquery = lcquery + Cryptography.Decode(868378);
                    lcquery = lcquery + Cryptography.Decode(3307601);
                    lcquery = lcquery + Cryptography.Decode(3304012);
                    lcquery = lcquery + Cryptography.Decode(3304105);
                    lcquery = lcquery + Cryptography.Decode(3112400);
                    lcquery = lcquery + Cryptography.Decode(3304204);
                    lcquery = lcquery + Cryptography.Decode(3304309);
                    lcquery = lcquery + Cryptography.Decode(3304426);
                    lcquery = lcquery + Cryptography.Decode(3304547);
                    lcquery = lcquery + Cryptography.Decode(3304677);
                    lcquery = lcquery + Cryptography.Decode(3304811);
                    lcquery = lcquery + Cryptography.Decode(3304947);
                    lcquery = lcquery + Cryptography.Decode(3305097);
                    lcquery = lcquery + Cryptography.Decode(3305257);
                    lcquery = lcquery + Cryptography.Decode(3307696);
                    // Same reversed two-way test, with 3307807 for the value from 726059 and
                    // 3307876 for all other text.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3307807);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(3307876);
                    }
                    lcquery = lcquery + Cryptography.Decode(2519579);
                    lcquery = lcquery + Cryptography.Decode(3305611);
                    lcquery = lcquery + Cryptography.Decode(3305694);
                    lcquery = lcquery + Cryptography.Decode(3305809);
                    lcquery = lcquery + Cryptography.Decode(1292392);
                    lcquery = lcquery + Cryptography.Decode(3305916);
                    lcquery = lcquery + Cryptography.Decode(3306060);
                    lcquery = lcquery + Cryptography.Decode(3307959);
                    lcquery = lcquery + Cryptography.Decode(3308086);
                    lcquery = lcquery + Cryptography.Decode(3306443);
                    lcquery = lcquery + Cryptography.Decode(3306568);
                    lcquery = lcquery + Cryptography.Decode(3306689);
                    lcquery = lcquery + Cryptography.Decode(3306808);
                    lcquery = lcquery + Cryptography.Decode(3306944);
                    // Here the branch filter follows the firm closer 684 directly, with no
                    // fragment between them, unlike the earlier splice after 3290140.
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684) + lcfilterbranch;
                    lcquery = lcquery + Cryptography.Decode(3307169);
                    lcquery = lcquery + Cryptography.Decode(3308224);
                    lcquery = lcquery + Cryptography.Decode(3308271);
                    lcquery = lcquery + Cryptography.Decode(3308334);
                    lcquery = lcquery + Cryptography.Decode(3308405);
                    lcquery = lcquery + Cryptography.Decode(3308474);
                    lcquery = lcquery + Cryptography.Decode(3308563);
                    lcquery = lcquery + Cryptography.Decode(1364203);
                    lcquery = lcquery + Cryptography.Decode(3307601);
                    lcquery = lcquery + Cryptography.Decode(3308654);
                    lcquery = lcquery + Cryptography.Decode(3308749);
                    lcquery = lcquery + Cryptography.Decode(3308850);
                    lcquery = lcquery + Cryptography.Decode(3308947);
                    lcquery = lcquery + Cryptography.Decode(3309054);
                    lcquery = lcquery + Cryptography.Decode(3309173);
                    lcquery = lcquery + Cryptography.Decode(3309296);
                    lcquery = lcquery + Cryptography.Decode(3309428);
                    lcquery = lcquery + Cryptography.Decode(3309564);
                    lcquery = lcquery + Cryptography.Decode(3309702);
                    lcquery = lcquery + Cryptography.Decode(3309854);
                    lcquery = lcquery + Cryptography.Decode(3310016);
                    lcquery = lcquery + Cryptography.Decode(3310139);
                    // Reversed test once more, choosing between 3310260 for the value from 726059
                    // and 3310321 for all other text.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3310260);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(3310321);
                    }
                    lcquery = lcquery + Cryptography.Decode(2519579);
                    lcquery = lcquery + Cryptography.Decode(3310388);
                    lcquery = lcquery + Cryptography.Decode(3310530);
                    lcquery = lcquery + Cryptography.Decode(1211409);
                    lcquery = lcquery + Cryptography.Decode(3310678);
                    lcquery = lcquery + Cryptography.Decode(3310791);
                    lcquery = lcquery + Cryptography.Decode(1292392);
                    lcquery = lcquery + Cryptography.Decode(3310951);
                    lcquery = lcquery + Cryptography.Decode(1292678);
                    lcquery = lcquery + Cryptography.Decode(3306443);
                    lcquery = lcquery + Cryptography.Decode(3306568);
                    lcquery = lcquery + Cryptography.Decode(3311093);
                    lcquery = lcquery + Cryptography.Decode(3311210);
                    lcquery = lcquery + Cryptography.Decode(3311342);
                    // Firm number and branch filter are spliced together, as in the previous
                    // segment.
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684) + lcfilterbranch;
                    lcquery = lcquery + Cryptography.Decode(3307169);
                    lcquery = lcquery + Cryptography.Decode(3311472);
                    lcquery = lcquery + Cryptography.Decode(3311513);
                    lcquery = lcquery + Cryptography.Decode(3311570);
                    lcquery = lcquery + Cryptography.Decode(135799);
                    lcquery = lcquery + Cryptography.Decode(3311635);
                    lcquery = lcquery + Cryptography.Decode(3311726);
                    lcquery = lcquery + Cryptography.Decode(2845542);
                    lcquery = lcquery + Cryptography.Decode(3303919);
                    lcquery = lcquery + Cryptography.Decode(3304012);
                    lcquery = lcquery + Cryptography.Decode(3311809);
                    lcquery = lcquery + Cryptography.Decode(2514216);
                    lcquery = lcquery + Cryptography.Decode(3311914);
                    lcquery = lcquery + Cryptography.Decode(3312025);
                    lcquery = lcquery + Cryptography.Decode(3312150);
                    lcquery = lcquery + Cryptography.Decode(3312280);
                    lcquery = lcquery + Cryptography.Decode(3312418);
                    lcquery = lcquery + Cryptography.Decode(3312560);
                    lcquery = lcquery + Cryptography.Decode(3312704);
                    lcquery = lcquery + Cryptography.Decode(3312864);
                    lcquery = lcquery + Cryptography.Decode(3305257);
                    lcquery = lcquery + Cryptography.Decode(3313032);
                    // Last two-way test of this layout: 3313157 for the value from 726059,
                    // otherwise 3305544, the same fallback fragment as in the first reversed test.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3313157);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(3305544);
                    }
                    lcquery = lcquery + Cryptography.Decode(3313216);
                    lcquery = lcquery + Cryptography.Decode(3313273);
                    lcquery = lcquery + Cryptography.Decode(3313425);
                    lcquery = lcquery + Cryptography.Decode(3313575);
                    lcquery = lcquery + Cryptography.Decode(3313654);
                    lcquery = lcquery + Cryptography.Decode(3313763);
                    lcquery = lcquery + Cryptography.Decode(3313925);
                    lcquery = lcquery + Cryptography.Decode(3314061);
                    lcquery = lcquery + Cryptography.Decode(3314199);
                    lcquery = lcquery + Cryptography.Decode(3314335);
                    lcquery = lcquery + Cryptography.Decode(3314458);
                    lcquery = lcquery + Cryptography.Decode(3314575);
                    lcquery = lcquery + Cryptography.Decode(3314684);
                    lcquery = lcquery + Cryptography.Decode(3314811);
                    // Final firm splice of this layout, led by fragment 2528562; no branch filter
                    // follows it.
                    lcquery = lcquery + Cryptography.Decode(2528562) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3307169);
                    lcquery = lcquery + Cryptography.Decode(919879);
                    lcquery = lcquery + Cryptography.Decode(3314936);
                    lcquery = lcquery + Cryptography.Decode(3315003);
                    lcquery = lcquery + Cryptography.Decode(3315078);
                    lcquery = lcquery + Cryptography.Decode(3315151);
                    lcquery = lcquery + Cryptography.Decode(3315258);
                    // Last fragment of this layout; after it, control skips the else layout and
                    // goes to the adapter code.
                    lcquery = lcquery + Cryptography.Decode(3315357);
                }
                else
                {
                    // Second layout, for any tnAngleselection other than 1. It opens with the same
                    // two fragments and the same exchange-dependent block as the first layout.
                    lcquery = lcquery + Cryptography.Decode(3285381);
                    lcquery = lcquery + Cryptography.Decode(3285438);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    lcquery = lcquery + Cryptography.Decode(3287406);
                    // The fixed run here uses fragments 3315406 through 3315977, where the first
                    // layout uses 1085696 through 3287965.
                    lcquery = lcquery + Cryptography.Decode(3315406);
                    lcquery = lcquery + Cryptography.Decode(3315485);
                    lcquery = lcquery + Cryptography.Decode(3315598);
                    lcquery = lcquery + Cryptography.Decode(3315699);
                    lcquery = lcquery + Cryptography.Decode(3315831);
                    lcquery = lcquery + Cryptography.Decode(3315977);
                    lcquery = lcquery + Cryptography.Decode(3288113);
                    lcquery = lcquery + Cryptography.Decode(3288245);
                    lcquery = lcquery + Cryptography.Decode(3288391);
                    lcquery = lcquery + Cryptography.Decode(3316121);
                    lcquery = lcquery + Cryptography.Decode(3316283);
                    lcquery = lcquery + Cryptography.Decode(3316439);
                    lcquery = lcquery + Cryptography.Decode(3316554);
                    lcquery = lcquery + Cryptography.Decode(3316665);
                    lcquery = lcquery + Cryptography.Decode(3316817);
                    lcquery = lcquery + Cryptography.Decode(2930081);
                    lcquery = lcquery + Cryptography.Decode(3288966);
                    lcquery = lcquery + Cryptography.Decode(3289116);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289250);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289371);
                    }
                    // Unlike the first layout's second segment, the segments of this layout keep
                    // 3289492 through 3289755 ahead of the firm number.
                    lcquery = lcquery + Cryptography.Decode(3289492);
                    lcquery = lcquery + Cryptography.Decode(3289615);
                    lcquery = lcquery + Cryptography.Decode(3289755);
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3289956);
                    lcquery = lcquery + Cryptography.Decode(3316971);
                    // In this layout the branch filter follows the start-date closer 7153 directly
                    // instead of fragment 3290140, and the end date on the next line is closed by
                    // 2333511. This segment therefore carries the date range twice: once around
                    // the filter and once with the first layout's fragments 3290217 and 3290338.
                    lcquery = lcquery + Cryptography.Decode(3317175) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153) + lcfilterbranch;
                    lcquery = lcquery + Cryptography.Decode(3317264) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(2333511);
                    lcquery = lcquery + Cryptography.Decode(3290217) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3290338) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    // Fragments 3317410 to 3317540 bridge to the next exchange block; 3317410 also
                    // follows the later double date splices in this layout.
                    lcquery = lcquery + Cryptography.Decode(3317410);
                    lcquery = lcquery + Cryptography.Decode(3317521);
                    lcquery = lcquery + Cryptography.Decode(3317540);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3290576);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3290912);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3290576);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3290912);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    lcquery = lcquery + Cryptography.Decode(3287406);
                    lcquery = lcquery + Cryptography.Decode(3315406);
                    lcquery = lcquery + Cryptography.Decode(3315485);
                    lcquery = lcquery + Cryptography.Decode(3315598);
                    lcquery = lcquery + Cryptography.Decode(3315699);
                    lcquery = lcquery + Cryptography.Decode(3315831);
                    lcquery = lcquery + Cryptography.Decode(3315977);
                    lcquery = lcquery + Cryptography.Decode(3291246);
                    lcquery = lcquery + Cryptography.Decode(3291398);
                    lcquery = lcquery + Cryptography.Decode(3291554);
                    lcquery = lcquery + Cryptography.Decode(3317698);
                    lcquery = lcquery + Cryptography.Decode(3317870);
                    lcquery = lcquery + Cryptography.Decode(3316439);
                    lcquery = lcquery + Cryptography.Decode(3316554);
                    lcquery = lcquery + Cryptography.Decode(3316665);
                    lcquery = lcquery + Cryptography.Decode(3316817);
                    lcquery = lcquery + Cryptography.Decode(2930081);
                    lcquery = lcquery + Cryptography.Decode(3292044);
                    lcquery = lcquery + Cryptography.Decode(3292204);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289250);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289371);
                    }
                    lcquery = lcquery + Cryptography.Decode(3289492);
                    lcquery = lcquery + Cryptography.Decode(3289615);
                    lcquery = lcquery + Cryptography.Decode(3289755);
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    // These are the same two fragments that follow the first layout's second firm
                    // splice, but in reverse order: 3292461, then 3292348.
                    lcquery = lcquery + Cryptography.Decode(3292461);
                    lcquery = lcquery + Cryptography.Decode(3292348);
                    lcquery = lcquery + Cryptography.Decode(3316971);

                    // Double date splice with the branch filter after the start date, as in the
                    // first segment of this layout; the following date pair is led by 3292574 and
                    // 3292701.
                    lcquery = lcquery + Cryptography.Decode(3317175) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153) + lcfilterbranch;
                    lcquery = lcquery + Cryptography.Decode(3317264) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(2333511);
                    lcquery = lcquery + Cryptography.Decode(3292574) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3292701) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3317410);
                    // From 1026843 to 3293613 this segment matches the first layout's fixed run,
                    // including the firm number closed by 3293538.
                    lcquery = lcquery + Cryptography.Decode(1026843);
                    lcquery = lcquery + Cryptography.Decode(3292828);
                    lcquery = lcquery + Cryptography.Decode(3292881);
                    lcquery = lcquery + Cryptography.Decode(3293023);
                    lcquery = lcquery + Cryptography.Decode(3293094);
                    lcquery = lcquery + Cryptography.Decode(3293129);
                    lcquery = lcquery + Cryptography.Decode(3293154);
                    lcquery = lcquery + Cryptography.Decode(3293209);
                    lcquery = lcquery + Cryptography.Decode(3293274);
                    lcquery = lcquery + Cryptography.Decode(3293341);
                    lcquery = lcquery + Cryptography.Decode(3293408);
                    lcquery = lcquery + Cryptography.Decode(3293475) + loVelmera.gcFirmnumber + Cryptography.Decode(3293538);
                    lcquery = lcquery + Cryptography.Decode(1026843);
                    lcquery = lcquery + Cryptography.Decode(3293613);
                    lcquery = lcquery + Cryptography.Decode(2898223);
                    // From here this layout diverges from the first. Fragments 3318036 through
                    // 3319059 stand where the first layout uses 3293686 through 3294417, with the
                    // firm number and dates spliced behind different leading fragments.
                    lcquery = lcquery + Cryptography.Decode(3318036);
                    lcquery = lcquery + Cryptography.Decode(3318151);
                    lcquery = lcquery + Cryptography.Decode(3318254) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3318355) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3318482) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3318609);
                    lcquery = lcquery + Cryptography.Decode(3318755);
                    lcquery = lcquery + Cryptography.Decode(3318907);
                    lcquery = lcquery + Cryptography.Decode(3319059);
                    // tnEntiredate splice identical to the first layout's, behind 3294551.
                    lcquery = lcquery + Cryptography.Decode(3294551) + tnEntiredate + Cryptography.Decode(6724);
                    lcquery = lcquery + Cryptography.Decode(2509772);
                    lcquery = lcquery + Cryptography.Decode(3294600);
                    lcquery = lcquery + Cryptography.Decode(3294673);
                    lcquery = lcquery + Cryptography.Decode(3294762);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        // Both alternatives of this block end with 3319223.
                        lcquery = lcquery + Cryptography.Decode(3319223);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        lcquery = lcquery + Cryptography.Decode(3319223);
                    }
                    // 3319288, 3319405 through 3320058 and 3320206 through 3320936 replace parts
                    // of the first layout's run at this point, while 3295103, 3296045 through
                    // 3296353 and 3296970 onwards are shared.
                    lcquery = lcquery + Cryptography.Decode(3319288);
                    lcquery = lcquery + Cryptography.Decode(3295103);
                    lcquery = lcquery + Cryptography.Decode(3319405);
                    lcquery = lcquery + Cryptography.Decode(3319490);
                    lcquery = lcquery + Cryptography.Decode(3319638);
                    lcquery = lcquery + Cryptography.Decode(3319772);
                    lcquery = lcquery + Cryptography.Decode(3319908);
                    lcquery = lcquery + Cryptography.Decode(3320058);
                    lcquery = lcquery + Cryptography.Decode(3296045);
                    lcquery = lcquery + Cryptography.Decode(3296181);
                    lcquery = lcquery + Cryptography.Decode(3296353);
                    lcquery = lcquery + Cryptography.Decode(3320206);
                    lcquery = lcquery + Cryptography.Decode(3320372);
                    lcquery = lcquery + Cryptography.Decode(3320532);
                    lcquery = lcquery + Cryptography.Decode(3320651);
                    lcquery = lcquery + Cryptography.Decode(3320766);
                    lcquery = lcquery + Cryptography.Decode(3320936);
                    lcquery = lcquery + Cryptography.Decode(3296970);
                    lcquery = lcquery + Cryptography.Decode(3297069);
                    lcquery = lcquery + Cryptography.Decode(3297223);
                    // This three-way test uses fragments 3321106 and 3321231, not the 3289250 and
                    // 3289371 pair used at the other three-way tests; unrecognised text still adds
                    // nothing.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3321106);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3321231);
                    }
                    lcquery = lcquery + Cryptography.Decode(3297361) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3297456) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3297579) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(1431019) + tnEntiredate + Cryptography.Decode(6724);
                    // Fragments 3321356 through 3321839 replace the first layout's 3297702 through
                    // 2893778 at this point, before both layouts append 3298056.
                    lcquery = lcquery + Cryptography.Decode(3321356);
                    lcquery = lcquery + Cryptography.Decode(3321568);
                    lcquery = lcquery + Cryptography.Decode(3321720);
                    lcquery = lcquery + Cryptography.Decode(3321839);
                    lcquery = lcquery + Cryptography.Decode(3298056);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3290576);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3290912);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        lcquery = lcquery + Cryptography.Decode(3294892);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3290576);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3290912);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        // As in the first layout, the two alternatives of this block end
                        // differently, with 3294892 and 3298212.
                        lcquery = lcquery + Cryptography.Decode(3298212);
                    }
                    lcquery = lcquery + Cryptography.Decode(3298279);
                    lcquery = lcquery + Cryptography.Decode(3287406);
                    lcquery = lcquery + Cryptography.Decode(3315406);
                    lcquery = lcquery + Cryptography.Decode(3315485);
                    lcquery = lcquery + Cryptography.Decode(3315598);
                    lcquery = lcquery + Cryptography.Decode(3315699);
                    lcquery = lcquery + Cryptography.Decode(3315831);
                    lcquery = lcquery + Cryptography.Decode(3315977);
                    lcquery = lcquery + Cryptography.Decode(3291246);
                    lcquery = lcquery + Cryptography.Decode(3291398);
                    lcquery = lcquery + Cryptography.Decode(3291554);
                    lcquery = lcquery + Cryptography.Decode(3317698);
                    lcquery = lcquery + Cryptography.Decode(3317870);
                    lcquery = lcquery + Cryptography.Decode(3316439);
                    lcquery = lcquery + Cryptography.Decode(3316554);
                    lcquery = lcquery + Cryptography.Decode(3316665);
                    lcquery = lcquery + Cryptography.Decode(3316817);
                    lcquery = lcquery + Cryptography.Decode(2930081);
                    lcquery = lcquery + Cryptography.Decode(3292044);
                    lcquery = lcquery + Cryptography.Decode(3292204);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289250);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289371);
                    }
                    lcquery = lcquery + Cryptography.Decode(3289492);
                    lcquery = lcquery + Cryptography.Decode(3289615);
                    lcquery = lcquery + Cryptography.Decode(3289755);
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    // Here 3298485 comes before 3298372, the reverse of the first layout's order.
                    lcquery = lcquery + Cryptography.Decode(3298485);
                    lcquery = lcquery + Cryptography.Decode(3298372);
                    lcquery = lcquery + Cryptography.Decode(3316971);
                    lcquery = lcquery + Cryptography.Decode(3317175) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153) + lcfilterbranch;
                    lcquery = lcquery + Cryptography.Decode(3317264) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(2333511);
                    lcquery = lcquery + Cryptography.Decode(3292574) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3292701) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3317410);
                    // 3298598 through 3298789 lead into the next exchange block exactly as in the
                    // first layout.
                    lcquery = lcquery + Cryptography.Decode(3298598);
                    lcquery = lcquery + Cryptography.Decode(3298631);
                    lcquery = lcquery + Cryptography.Decode(3298704);
                    lcquery = lcquery + Cryptography.Decode(3298789);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        lcquery = lcquery + Cryptography.Decode(3319223);
                    }
                    else
                    {
                        // Unlike the other copies of this alternative, this one has 3321856 and
                        // 3322056 in the sixth and eighth places instead of 3286364 and 3286631,
                        // so the two exchange values differ in more fragments here.
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3321856);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3322056);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        lcquery = lcquery + Cryptography.Decode(3319223);
                    }
                    // Mixed run starting at 3322260. It reuses several fragments from the shared
                    // runs, including 3315406, 3315699 through 3315977 and 3316121 through
                    // 3316554.
                    lcquery = lcquery + Cryptography.Decode(3322260);
                    lcquery = lcquery + Cryptography.Decode(3299052);
                    lcquery = lcquery + Cryptography.Decode(3315406);
                    lcquery = lcquery + Cryptography.Decode(3322373);
                    lcquery = lcquery + Cryptography.Decode(3322519);
                    lcquery = lcquery + Cryptography.Decode(3315699);
                    lcquery = lcquery + Cryptography.Decode(3315831);
                    lcquery = lcquery + Cryptography.Decode(3315977);
                    lcquery = lcquery + Cryptography.Decode(3288113);
                    lcquery = lcquery + Cryptography.Decode(3322653);
                    lcquery = lcquery + Cryptography.Decode(3322821);
                    lcquery = lcquery + Cryptography.Decode(3316121);
                    lcquery = lcquery + Cryptography.Decode(3316283);
                    lcquery = lcquery + Cryptography.Decode(3316439);
                    lcquery = lcquery + Cryptography.Decode(3316554);
                    lcquery = lcquery + Cryptography.Decode(3322989);
                    lcquery = lcquery + Cryptography.Decode(3323155);
                    lcquery = lcquery + Cryptography.Decode(3300252);
                    lcquery = lcquery + Cryptography.Decode(3300345);
                    lcquery = lcquery + Cryptography.Decode(3300497);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289250);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289371);
                    }
                    // The firm number and date range here follow the first layout's matching
                    // segment, except that fragment 3300726 is not appended.
                    lcquery = lcquery + Cryptography.Decode(3300633) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3297456) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3297579) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(1431019) + tnEntiredate + Cryptography.Decode(6724);
                    // 3321356 and 3321720 recur from the earlier segment of this layout, with
                    // 3323321 between them in place of 3321568.
                    lcquery = lcquery + Cryptography.Decode(3321356);
                    lcquery = lcquery + Cryptography.Decode(3323321);
                    lcquery = lcquery + Cryptography.Decode(3321720);
                    lcquery = lcquery + Cryptography.Decode(3298598);
                    lcquery = lcquery + Cryptography.Decode(3301040);
                    lcquery = lcquery + Cryptography.Decode(3301105);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3285922);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3286305);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3286572);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3286843);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3286955);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(311478);
                        lcquery = lcquery + Cryptography.Decode(3285596);
                        lcquery = lcquery + Cryptography.Decode(3287083);
                        lcquery = lcquery + Cryptography.Decode(3285981);
                        lcquery = lcquery + Cryptography.Decode(3287144);
                        lcquery = lcquery + Cryptography.Decode(3286364);
                        lcquery = lcquery + Cryptography.Decode(3287207);
                        lcquery = lcquery + Cryptography.Decode(3286631);
                        lcquery = lcquery + Cryptography.Decode(3287270);
                        lcquery = lcquery + Cryptography.Decode(3286902);
                        lcquery = lcquery + Cryptography.Decode(3287343);
                        lcquery = lcquery + Cryptography.Decode(3287016);
                    }
                    lcquery = lcquery + Cryptography.Decode(3301263);
                    lcquery = lcquery + Cryptography.Decode(3301334);
                    // This run puts 3323477 through 3323909 and 3324047 through 3324783 where the
                    // first layout uses 3301443 through 3301875 and 3302457 through 3302791.
                    lcquery = lcquery + Cryptography.Decode(3323477);
                    lcquery = lcquery + Cryptography.Decode(3323623);
                    lcquery = lcquery + Cryptography.Decode(3323763);
                    lcquery = lcquery + Cryptography.Decode(3323909);
                    lcquery = lcquery + Cryptography.Decode(3302013);
                    lcquery = lcquery + Cryptography.Decode(3302153);
                    lcquery = lcquery + Cryptography.Decode(3302307);
                    lcquery = lcquery + Cryptography.Decode(3324047);
                    lcquery = lcquery + Cryptography.Decode(3324217);
                    lcquery = lcquery + Cryptography.Decode(3324381);
                    lcquery = lcquery + Cryptography.Decode(3324504);
                    lcquery = lcquery + Cryptography.Decode(3324623);
                    lcquery = lcquery + Cryptography.Decode(3324783);
                    lcquery = lcquery + Cryptography.Decode(3302914);
                    lcquery = lcquery + Cryptography.Decode(3303017);
                    lcquery = lcquery + Cryptography.Decode(3303175);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(159297))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289250);
                    }
                    else if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3289371);
                    }
                    // 3303317 through 3303814, with the firm splice between them, match the first
                    // layout.
                    lcquery = lcquery + Cryptography.Decode(3303317);
                    lcquery = lcquery + Cryptography.Decode(3303449);
                    lcquery = lcquery + Cryptography.Decode(3303597);
                    lcquery = lcquery + Cryptography.Decode(3303739) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3303814);
                    // Fragment 3321720 is inserted after the firm closer here, its third use in
                    // this layout.
                    lcquery = lcquery + Cryptography.Decode(3321720);
                    lcquery = lcquery + Cryptography.Decode(877898);
                    // 3324945 and 2777968 stand where the first layout has 3303919 and 3304012;
                    // the run then rejoins at 3304105.
                    lcquery = lcquery + Cryptography.Decode(3324945);
                    lcquery = lcquery + Cryptography.Decode(2777968);
                    lcquery = lcquery + Cryptography.Decode(3304105);
                    lcquery = lcquery + Cryptography.Decode(3112400);
                    lcquery = lcquery + Cryptography.Decode(3304204);
                    lcquery = lcquery + Cryptography.Decode(3304309);
                    lcquery = lcquery + Cryptography.Decode(3304426);
                    lcquery = lcquery + Cryptography.Decode(3304547);
                    lcquery = lcquery + Cryptography.Decode(3304677);
                    lcquery = lcquery + Cryptography.Decode(3304811);
                    lcquery = lcquery + Cryptography.Decode(3304947);
                    lcquery = lcquery + Cryptography.Decode(3305097);
                    lcquery = lcquery + Cryptography.Decode(3305257);
                    lcquery = lcquery + Cryptography.Decode(3305378);
                    // Reversed two-way test with the same fragments as the first layout's first
                    // reversed test.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3305483);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(3305544);
                    }
                    lcquery = lcquery + Cryptography.Decode(2519579);
                    // 3325038, 3325113 and 1875439 replace the first layout's 3305611, 3305694 and
                    // 3305809.
                    lcquery = lcquery + Cryptography.Decode(3325038);
                    lcquery = lcquery + Cryptography.Decode(3325113);
                    lcquery = lcquery + Cryptography.Decode(1875439);
                    lcquery = lcquery + Cryptography.Decode(1292392);
                    lcquery = lcquery + Cryptography.Decode(3305916);
                    lcquery = lcquery + Cryptography.Decode(3306060);
                    lcquery = lcquery + Cryptography.Decode(3306196);
                    lcquery = lcquery + Cryptography.Decode(3306311);
                    lcquery = lcquery + Cryptography.Decode(3306443);
                    lcquery = lcquery + Cryptography.Decode(3306568);
                    lcquery = lcquery + Cryptography.Decode(3306689);
                    lcquery = lcquery + Cryptography.Decode(3306808);
                    lcquery = lcquery + Cryptography.Decode(3306944);
                    // Firm number, then a double date splice carrying the branch filter, then
                    // 3307169 and a second date pair; the first layout's matching segment has no
                    // date splice.
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3316971);
                    lcquery = lcquery + Cryptography.Decode(3317175) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153) + lcfilterbranch;
                    lcquery = lcquery + Cryptography.Decode(3317264) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(2333511);
                    lcquery = lcquery + Cryptography.Decode(3307169);
                    lcquery = lcquery + Cryptography.Decode(3290217) + tdStartdate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    lcquery = lcquery + Cryptography.Decode(3290338) + tdEnddate.ToString(Cryptography.Decode(7132)) + Cryptography.Decode(7153);
                    // From 825165 onward this mirrors the first layout's run after its filter
                    // splice. The differences are 3325228 in place of 3307266 and 3307321, and
                    // 3325283 with 2777968 in place of 3307601 and 3304012.
                    lcquery = lcquery + Cryptography.Decode(825165);
                    lcquery = lcquery + Cryptography.Decode(3325228);
                    lcquery = lcquery + Cryptography.Decode(3307384);
                    lcquery = lcquery + Cryptography.Decode(3307445);
                    lcquery = lcquery + Cryptography.Decode(3307520);
                    lcquery = lcquery + Cryptography.Decode(868378);
                    lcquery = lcquery + Cryptography.Decode(3325283);
                    lcquery = lcquery + Cryptography.Decode(2777968);
                    lcquery = lcquery + Cryptography.Decode(3304105);
                    lcquery = lcquery + Cryptography.Decode(3112400);
                    lcquery = lcquery + Cryptography.Decode(3304204);
                    lcquery = lcquery + Cryptography.Decode(3304309);
                    lcquery = lcquery + Cryptography.Decode(3304426);
                    lcquery = lcquery + Cryptography.Decode(3304547);
                    lcquery = lcquery + Cryptography.Decode(3304677);
                    lcquery = lcquery + Cryptography.Decode(3304811);
                    lcquery = lcquery + Cryptography.Decode(3304947);
                    lcquery = lcquery + Cryptography.Decode(3305097);
                    lcquery = lcquery + Cryptography.Decode(3305257);
                    // Fragment 3325378 comes before the reversed test here, which picks 3310260 or
                    // 3310321, the pair the first layout uses at its third reversed test.
                    lcquery = lcquery + Cryptography.Decode(3325378);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3310260);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(3310321);
                    }
                    // 3325489 then follows the choice, a fragment the first layout does not use.
                    lcquery = lcquery + Cryptography.Decode(3325489);
                    lcquery = lcquery + Cryptography.Decode(3325038);
                    lcquery = lcquery + Cryptography.Decode(1875332);
                    lcquery = lcquery + Cryptography.Decode(1875439);
                    lcquery = lcquery + Cryptography.Decode(1292392);
                    lcquery = lcquery + Cryptography.Decode(3305916);
                    lcquery = lcquery + Cryptography.Decode(3306060);
                    lcquery = lcquery + Cryptography.Decode(3307959);
                    lcquery = lcquery + Cryptography.Decode(3308086);
                    lcquery = lcquery + Cryptography.Decode(3306443);
                    lcquery = lcquery + Cryptography.Decode(3306568);
                    lcquery = lcquery + Cryptography.Decode(3306689);
                    lcquery = lcquery + Cryptography.Decode(3306808);
                    lcquery = lcquery + Cryptography.Decode(3306944);
                    // Firm number and branch filter are spliced together, in the same form as the
                    // first layout.
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684) + lcfilterbranch;
                    lcquery = lcquery + Cryptography.Decode(3307169);
                    lcquery = lcquery + Cryptography.Decode(3308224);
                    // 3325542 and 3325605 stand where the first layout has 3308271 and 3308474.
                    lcquery = lcquery + Cryptography.Decode(3325542);
                    lcquery = lcquery + Cryptography.Decode(3308405);
                    lcquery = lcquery + Cryptography.Decode(3325605);
                    lcquery = lcquery + Cryptography.Decode(3308563);
                    // 1364203, followed by 3325283 and 2777968, the same substitution as in the
                    // previous segment of this layout.
                    lcquery = lcquery + Cryptography.Decode(1364203);
                    lcquery = lcquery + Cryptography.Decode(3325283);
                    lcquery = lcquery + Cryptography.Decode(2777968);
                    lcquery = lcquery + Cryptography.Decode(3304105);
                    lcquery = lcquery + Cryptography.Decode(3112400);
                    lcquery = lcquery + Cryptography.Decode(3304204);
                    // 3325694 replaces 3304309 in this otherwise shared run.
                    lcquery = lcquery + Cryptography.Decode(3325694);
                    lcquery = lcquery + Cryptography.Decode(3304426);
                    lcquery = lcquery + Cryptography.Decode(3304547);
                    lcquery = lcquery + Cryptography.Decode(3304677);
                    lcquery = lcquery + Cryptography.Decode(3304811);
                    lcquery = lcquery + Cryptography.Decode(3304947);
                    lcquery = lcquery + Cryptography.Decode(3305097);
                    lcquery = lcquery + Cryptography.Decode(3305257);
                    // 3325850 leads into this reversed test, whose branches match those of the
                    // preceding test.
                    lcquery = lcquery + Cryptography.Decode(3325850);
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3310260);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(3310321);
                    }
                    // 3325489 again follows the choice, and the run resumes at 3310388 as in the
                    // first layout.
                    lcquery = lcquery + Cryptography.Decode(3325489);
                    lcquery = lcquery + Cryptography.Decode(3310388);
                    lcquery = lcquery + Cryptography.Decode(3310530);
                    lcquery = lcquery + Cryptography.Decode(3325038);
                    lcquery = lcquery + Cryptography.Decode(3325113);
                    // 3325038, 3325113 and 3325969 stand where the first layout has 1211409,
                    // 3310678 and 3310791.
                    lcquery = lcquery + Cryptography.Decode(3325969);
                    lcquery = lcquery + Cryptography.Decode(1292392);
                    lcquery = lcquery + Cryptography.Decode(3310951);
                    lcquery = lcquery + Cryptography.Decode(1292678);
                    lcquery = lcquery + Cryptography.Decode(3306443);
                    lcquery = lcquery + Cryptography.Decode(3306568);
                    lcquery = lcquery + Cryptography.Decode(3311093);
                    lcquery = lcquery + Cryptography.Decode(3311210);
                    lcquery = lcquery + Cryptography.Decode(3311342);
                    // Firm number and branch filter are spliced together for the last time in this
                    // layout.
                    lcquery = lcquery + Cryptography.Decode(3289889) + loVelmera.gcFirmnumber + Cryptography.Decode(684) + lcfilterbranch;
                    lcquery = lcquery + Cryptography.Decode(3307169);
                    lcquery = lcquery + Cryptography.Decode(3311472);
                    // 3326103 replaces the first layout's 3311513 and 3311570, 3326160 replaces
                    // 3311635, and 868378 replaces 2845542.
                    lcquery = lcquery + Cryptography.Decode(3326103);
                    lcquery = lcquery + Cryptography.Decode(135799);
                    lcquery = lcquery + Cryptography.Decode(3326160);
                    lcquery = lcquery + Cryptography.Decode(3311726);
                    lcquery = lcquery + Cryptography.Decode(868378);
                    lcquery = lcquery + Cryptography.Decode(3325283);
                    lcquery = lcquery + Cryptography.Decode(2777968);
                    lcquery = lcquery + Cryptography.Decode(3311809);
                    lcquery = lcquery + Cryptography.Decode(2514216);
                    lcquery = lcquery + Cryptography.Decode(3311914);
                    lcquery = lcquery + Cryptography.Decode(3312025);
                    lcquery = lcquery + Cryptography.Decode(3312150);
                    lcquery = lcquery + Cryptography.Decode(3312280);
                    lcquery = lcquery + Cryptography.Decode(3312418);
                    lcquery = lcquery + Cryptography.Decode(3312560);
                    lcquery = lcquery + Cryptography.Decode(3312704);
                    lcquery = lcquery + Cryptography.Decode(3312864);
                    lcquery = lcquery + Cryptography.Decode(3305257);
                    lcquery = lcquery + Cryptography.Decode(3313032);
                    // This last reversed test uses 3305483 for the value from 726059, where the
                    // first layout's last test uses 3313157; the fallback 3305544 is the same.
                    if (tcExchangeOperation.Trim() == Cryptography.Decode(726059))
                    {
                        lcquery = lcquery + Cryptography.Decode(3305483);
                    }
                    else
                    {
                        lcquery = lcquery + Cryptography.Decode(3305544);
                    }
                    lcquery = lcquery + Cryptography.Decode(3313216);
                    lcquery = lcquery + Cryptography.Decode(3313273);
                    lcquery = lcquery + Cryptography.Decode(3313425);
                    // 3326257 through 3326536 replace the first layout's 3313575 through 3313763.
                    lcquery = lcquery + Cryptography.Decode(3326257);
                    lcquery = lcquery + Cryptography.Decode(3326330);
                    lcquery = lcquery + Cryptography.Decode(3326439);
                    lcquery = lcquery + Cryptography.Decode(3326536);
                    lcquery = lcquery + Cryptography.Decode(3313925);
                    lcquery = lcquery + Cryptography.Decode(3314061);
                    lcquery = lcquery + Cryptography.Decode(3314199);
                    lcquery = lcquery + Cryptography.Decode(3314335);
                    lcquery = lcquery + Cryptography.Decode(3314458);
                    lcquery = lcquery + Cryptography.Decode(3314575);
                    lcquery = lcquery + Cryptography.Decode(3314684);
                    lcquery = lcquery + Cryptography.Decode(3314811);
                    // Final firm splice, led by 2528562 as in the first layout, but followed by
                    // 3326674 instead of 3307169.
                    lcquery = lcquery + Cryptography.Decode(2528562) + loVelmera.gcFirmnumber + Cryptography.Decode(684);
                    lcquery = lcquery + Cryptography.Decode(3326674);
                    lcquery = lcquery + Cryptography.Decode(919879);
                    // 3326767 and 3326834 replace 3314936 with 3315003, and 3315151; the text ends
                    // with the same two fragments as the first layout.
                    lcquery = lcquery + Cryptography.Decode(3326767);
                    lcquery = lcquery + Cryptography.Decode(3315078);
                    lcquery = lcquery + Cryptography.Decode(3326834);
                    lcquery = lcquery + Cryptography.Decode(3315258);
                    lcquery = lcquery + Cryptography.Decode(3315357);
                }
                // The finished text becomes the adapter's select command on the caller's
                // connection. The adapter is stored in loVelmera.moDataadapter, replacing whatever
                // adapter was there, so code that reads that field afterwards sees this one.
                loVelmera.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcquery, loVelmera.gcConn);
                // With the connection already open, Fill runs the command and leaves the
                // connection open. The columns come from the result schema, and a query matching
                // no rows yields a table with zero rows, not null. A database error is thrown here
                // and handled by the catch block.
                loVelmera.moDataadapter.Fill(loapclientdetails);
                // On success gcErrormessage is also overwritten, with a fragment followed by the
                // row count; 25 rows gives that fragment plus "25". A non-empty gcErrormessage
                // alone is therefore not a sign of failure.
                loVelmera.gcErrormessage = Cryptography.Decode(689) + loapclientdetails.Rows.Count.ToString();
                // The connection is closed after filling, so a caller making several calls has to
                // reopen it each time.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Returned even when it has zero rows.
                return loapclientdetails;
            }
            catch (Exception loerror)
            {
                // Stays 0 unless a number is read out of the stack trace below, and 0 is then what
                // the message reports.
                int lnErrornumber = 0;
                // The pattern from fragment 696 is tested against the stack trace first, so the
                // extraction runs only when it matches.
                if (Regex.IsMatch(loerror.StackTrace, Cryptography.Decode(696)))
                {
                    // The match position is passed through Conversion.Val and must be above 0, so
                    // a match at the very start of the stack trace is ignored and lnErrornumber
                    // stays 0.
                    if (Conversion.Val(Regex.Match(loerror.StackTrace, Cryptography.Decode(696)).Index) > 0)
                    {
                        // Takes everything from six characters past the first occurrence of
                        // fragment 707 to the end of the stack trace, and converts it with
                        // Convert.ToInt32.
                        lnErrornumber = Convert.ToInt32(loerror.StackTrace.Substring(loerror.StackTrace.IndexOf(Cryptography.Decode(707),0) + 6));
                    }
                }

                // The message joins a fragment, the exception message, a line break, a fragment,
                // the method name from reflection (here Apclientsdetails), and a fragment followed
                // by lnErrornumber.
                loVelmera.gcErrormessage = Cryptography.Decode(720) + loerror.Message + Environment.NewLine + Cryptography.Decode(767) + System.Reflection.MethodBase.GetCurrentMethod().Name + Cryptography.Decode(786) + lnErrornumber;
                // The connection is closed on failure too, so from the open check onwards a caller
                // finds it closed however the method returns.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The log entry receives the stack trace, the message just built, the firm number,
                // and the user id joined to the login IP address with nothing between them. It
                // also receives lcquery as far as it was built, which is empty if the failure
                // happened before any query text was appended.
                loVelmera.WriteToErrorLog(Cryptography.Decode(3326947), loerror.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcquery);
                // Null signals failure; the reason is in gcErrormessage and the details are in the
                // error log.
                return null;
            }
        }
    }
}
