/*
 * Builds one large Oracle SQL statement out of resource text fragments and runs it through an
 * OracleDataAdapter to fill a trading-statistics DataTable for a firm and date range.
 * TradingStatistics shares its state with the ldclasslibrary object it is given. It reads the
 * connection, firm number, branch codes and filter flags from that object, and writes the adapter
 * and the result or error message back to it. Control passes through guards (open connection,
 * 64-bit process, date order), then branch-clause building and a family-power probe query. One of
 * two SQL shapes is then chosen by tnAcrosssegment, and a single fill follows. Any exception
 * inside the try block is logged through WriteToErrorLog together with the SQL built so far, and
 * the method returns null; after the first guard, each exit closes the connection if it is still
 * open.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Diagnostics;
using Velmera;
using System.Security.Cryptography;
using System.Reflection;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace genericfunctions
{
    public partial class genfunction
    {

        /// <summary>
        /// Builds and runs the trading-statistics SQL for the firm in loVelmera from tdStartdate
        /// to tdEnddate. Branch and filter choices come from loVelmera's fields, not from the
        /// parameters. Returns the filled table, or null with the reason in
        /// loVelmera.gcErrormessage. On success gcErrormessage is also set, to lcNoofrecords plus
        /// the row count, so a non-empty message does not by itself mean failure.
        /// </summary>
        public DataTable TradingStatistics(DateTime tdStartdate, DateTime tdEnddate, int tnDatasessionid, string tcBackend, string tcMainstring, ldclasslibrary loVelmera, int tnAcrosssegment)
        {
            // Declared before the try block so the catch block can log whatever text has been
            // built when a failure occurs. A failure during branch building logs an empty string.
            // A failure in the probe fill logs the probe text, and a failure in the final fill
            // logs the whole report statement.
            string lcSqlstatement = string.Empty;
            DataTable loDatatable;
            // lcBranchwhere is the branch condition spliced into the trade-detail and charge
            // blocks. lcBranchidwhere is appended only after lcWherefirm in the segment selects.
            // Both stay empty unless gcBranchid starts with lcF and differs from lcFSE.
            string lcBranchwhere;
            string lcBranchidwhere;
            // A single index shared by both list-building loops. Each for statement resets it to 0
            // before use.
            int lnI=0;
            DataTable loDatatableisfamilypower;
            // Stays false unless the probe query returns a value above zero. It is written into
            // the SQL text as 1 or 0 in every family-power condition of both SQL shapes.
            bool llIsfamilypower=false;
            // Set once, to lcOrigmktseg, after the probe. Both SQL shapes use this same value in
            // their lcAndorigmktseg conditions whatever tnAcrosssegment holds.
            string lcAcrosssegmentstr;
            try
            {
                // The caller must open gcConn before calling. Any state other than Open fails
                // here. This is the one failure exit that leaves the connection untouched, because
                // it never reaches the close calls that the later exits run.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = Resources.MessageResource.lcCouldnotconnecttoserver;
                    return null;
                }
                // Bitness is checked only on a 64-bit operating system, so a 32-bit OS passes
                // straight through. On a 64-bit OS a 64-bit process falls into the empty branch
                // and continues. Only a 32-bit process on a 64-bit OS is rejected.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess)
                    {

                    }
                    else
                    {
                        // Rejected before any SQL is built. The message is set first and the open
                        // connection is closed, so the caller has to reopen it before trying
                        // again.
                        loVelmera.gcErrormessage = Resources.MessageResource.lcApplicationisrunninginthe32bitmodeuninstallthe32bitversionandinstallthe64bitversionoftheapplication;
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }

                }
                // Created ahead of the date check. When the dates are rejected the table is simply
                // dropped along with the null return.
                loDatatable = new DataTable();
                // Only a strictly later start fails, so equal dates pass. The comparison includes
                // the time of day: a start at 10:00 and an end at 09:00 on the same day is
                // rejected.
                if (tdStartdate > tdEnddate)
                {
                    loVelmera.gcErrormessage = Resources.MessageResource.lcThestartdateisgreaterthanenddatepleasecorrectandretry;
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // Both clauses are reset to empty so that, when no branch rule applies, the
                // concatenations further down add nothing to the SQL.
                lcBranchwhere = string.Empty;
                lcBranchidwhere = string.Empty;
                // The first character of gcBranchid decides whether any branch filtering happens.
                // An empty gcBranchid makes Substring(0, 1) throw ArgumentOutOfRangeException, and
                // a null one throws NullReferenceException. Either case ends in the catch block,
                // which closes the connection and returns null.
                if (loVelmera.gcBranchid.Substring(0, 1) == Resources.MessageResource.lcF)
                {
                    // A branch id equal to lcFSE is treated the same as one that does not start
                    // with lcF: both clauses stay empty and the report is limited by firm only.
                    if (loVelmera.gcBranchid != Resources.MessageResource.lcFSE)
                    {
                        // gnSubho equal to 1 builds the conditions from the gaSubbranchho and
                        // gaSubbranchcode arrays. Any other value uses the single gcBranchcode,
                        // and lcBranchidwhere stays empty.
                        if (loVelmera.gnSubho == 1)
                        {
                            lnI = 0;
                            lcBranchwhere = Resources.MessageResource.lcSubbranchhoxx;
                            for (lnI = 0; lnI <= loVelmera.gaSubbranchho.Length - 1; lnI++)
                            {
                                // Each entry is added as lcAnd + value + lcInsingle. After it, a
                                // non-blank next entry adds lcComadoubleacute, and a blank next
                                // entry adds lcClosebracketsingleacute and ends the loop. So a
                                // blank entry marks the end of the list and is never added itself.
                                // For {"A","B",""} the result is lcSubbranchhoxx, then A, the
                                // separator, B and the closing text. With no blank entry, the closing
                                // text is added after the last element. An empty array leaves only
                                // lcSubbranchhoxx.
                                lcBranchwhere = lcBranchwhere + Resources.MessageResource.lcAnd + loVelmera.gaSubbranchho[lnI] + Resources.MessageResource.lcInsingle;
                                // Only the following entry is tested, so entry 0 is added even
                                // when it is blank, and the loop goes on past it. For {"", "A"}
                                // the clause gets the blank value, the separator, A and then the
                                // closing text. The bounds test keeps the look-ahead from indexing
                                // past the end of the array.
                                if ((lnI + 1) <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    // Trim makes whitespace-only entries count as blank, so "  "
                                    // ends the list just as "" does. A null entry at this position
                                    // throws on Trim, and the exception is handled by the catch
                                    // block.
                                    if (loVelmera.gaSubbranchho[lnI + 1].Trim() != string.Empty)
                                    {
                                        lcBranchwhere = lcBranchwhere + Resources.MessageResource.lcComadoubleacute;
                                    }
                                    else
                                    {
                                        lcBranchwhere = lcBranchwhere + Resources.MessageResource.lcClosebracketsingleacute;
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranchwhere = lcBranchwhere + Resources.MessageResource.lcClosebracketsingleacute;
                                }
                            }
                            // The branch-id clause is built only when at least one of these seven
                            // flags equals exactly 1. Otherwise lcBranchidwhere stays empty, and
                            // each segment WHERE clause holds only the firm condition from
                            // lcWherefirm.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                lnI = 0;
                                // lcBranchidwhere is still empty at this point, so after this line
                                // it equals lcSubbranchhoxx. It starts the same way as the
                                // sub-branch clause but reads its values from gaSubbranchcode.
                                lcBranchidwhere = lcBranchidwhere + Resources.MessageResource.lcSubbranchhoxx;
                                for (lnI = 0; lnI <= loVelmera.gaSubbranchcode.Length - 1; lnI++)
                                {
                                    // Picks one prefix for every code in the loop, because the
                                    // flags do not change inside it. The order is family,
                                    // sub-family, dealer, current dealer, team leader, then
                                    // introducer. With both gnCurDealerfilter and
                                    // gnTeamleaderfilter at 1, lcAndcurdealer wins.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcBranchidwhere = lcBranchidwhere + Resources.MessageResource.lcAndfamcode + loVelmera.gaSubbranchcode[lnI] + Resources.MessageResource.lcInsingle;
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcBranchidwhere = lcBranchidwhere + Resources.MessageResource.lcAndsubfamcode + loVelmera.gaSubbranchcode[lnI] + Resources.MessageResource.lcInsingle;

                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcBranchidwhere = lcBranchidwhere + Resources.MessageResource.lcAnddealer + loVelmera.gaSubbranchcode[lnI] + Resources.MessageResource.lcInsingle;
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcBranchidwhere = lcBranchidwhere + Resources.MessageResource.lcAndcurdealer + loVelmera.gaSubbranchcode[lnI] + Resources.MessageResource.lcInsingle;
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcBranchidwhere = lcBranchidwhere + Resources.MessageResource.lcAndteamleader + loVelmera.gaSubbranchcode[lnI] + Resources.MessageResource.lcInsingle;
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcBranchidwhere = lcBranchidwhere + Resources.MessageResource.lcAndintroducer + loVelmera.gaSubbranchcode[lnI] + Resources.MessageResource.lcInsingle;
                                    }
                                    else
                                    {
                                        // Reached only when none of the six earlier flags is 1.
                                        // Since the outer test required at least one flag to be 1,
                                        // this branch runs only when gnRelationshipfilter is 1.
                                        lcBranchidwhere = lcBranchidwhere + Resources.MessageResource.lcAndrel + loVelmera.gaSubbranchcode[lnI] + Resources.MessageResource.lcInsingle;
                                    }
                                    // Same terminator rule as the sub-branch list: a blank
                                    // following code closes the clause and stops the loop, and the
                                    // last code in the array gets the closing text after it.
                                    if ((lnI + 1) <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        // Whitespace-only codes count as blank here too, and a
                                        // null code at this position throws into the catch block.
                                        // As in the first loop, code 0 is added even if it is
                                        // blank.
                                        if (loVelmera.gaSubbranchcode[lnI + 1].Trim() != string.Empty)
                                        {
                                            lcBranchidwhere = lcBranchidwhere + Resources.MessageResource.lcComadoubleacute;
                                        }
                                        else
                                        {
                                            lcBranchidwhere = lcBranchidwhere + Resources.MessageResource.lcClosebracketsingleacute;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcBranchidwhere = lcBranchidwhere + Resources.MessageResource.lcClosebracketsingleacute;
                                    }
                                }
                            }

                        }
                        else
                        {
                            // Here the clause holds one value, gcBranchcode, between
                            // lcAndsubbranchin and lcInsingle. No list is built, and the segment
                            // selects get no branch-id clause.
                            lcBranchwhere = Resources.MessageResource.lcAndsubbranchin + loVelmera.gcBranchcode + Resources.MessageResource.lcInsingle;
                        }
                    }
                }

                // A separate table is used for the probe, so its single row never mixes with the
                // report rows filled into loDatatable.
                loDatatableisfamilypower = new DataTable();
                // These three fragments form the family-power probe. Its single aggregate value is
                // read to set the flag.
                lcSqlstatement = Resources.MessageResource.lcSelectnvlsum;
                lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcIsfamilypower;
                lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectfirmfeatures;
                // This adapter replaces whatever loVelmera.moDataadapter held before, and is
                // itself replaced for the final fill. After a successful call the field holds the
                // report adapter.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstatement, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loDatatableisfamilypower);
                // The flag is true when the firm-features query returns a value above zero. Below
                // it is written into the SQL as 1 or 0.
                llIsfamilypower = Convert.ToDecimal(loDatatableisfamilypower.Rows[0][0]) > 0 ? true : false;
                lcAcrosssegmentstr = Resources.MessageResource.lcOrigmktseg;
                // Zero selects the shape with separate per-segment selects joined by a union. Any
                // non-zero value, negative numbers included, selects the across-segment shape with
                // one segment select.
                if (tnAcrosssegment == 0)
                {
                    // This shape appends four detail blocks in this order: trade detail, trade
                    // detail with the family-power condition, charges, and charges with the
                    // family-power condition. Then come two segment selects joined by
                    // lcSegmentunion, and the ordering. Each fragment continues the text left by
                    // the one before it, so any reordering changes the statement itself, not just
                    // its layout.
                    lcSqlstatement = Resources.MessageResource.lcSelectlineitemno + Resources.MessageResource.lcWithtab;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectactbbrokdetail;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectfromfirm;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcActbbrokdetail;
                    // gcFirmnumber is written into the text between lcWherelevel and lcSingle
                    // exactly as stored, with no conversion. The same pattern repeats for every
                    // firm condition below.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWherelevel + loVelmera.gcFirmnumber + Resources.MessageResource.lcSingle;
                    // The dates are written with DateTime.ToString using the lcOracledateformat
                    // resource under the current culture, so the SQL carries them as text. The
                    // start date goes into lcAndtradedatebetween and the end date into
                    // lcAndtradedateto, with the segment condition and lcUnionselecttypeofsale
                    // between them.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndtradedatebetween + tdStartdate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndorigmktseg + lcAcrosssegmentstr + Resources.MessageResource.lcSingle;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcUnionselecttypeofsale;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndtradedateto + tdEnddate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndactbbrokdetailisnotnull;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelecttypeofsalecurrencytotalcost;
                    // The sub-branch or single-branch condition sits between
                    // lcInternaldealexchrate and lcSptl. When no branch rule applied it is empty,
                    // and the two fragments meet directly.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcInternaldealexchrate + lcBranchwhere + Resources.MessageResource.lcSptl;
                    // lcGroupsum followed by lcGroupby ends the first trade block. The same pair
                    // also ends the first charge block further down.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcGroupsum;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcGroupby;
                    // The second trade block repeats the first, except that it reads through
                    // lcSelectfromfirmactb instead of lcActbbrokdetail and adds the family-power
                    // condition.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectactbbrokdetail;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectfromfirm;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectfromfirmactb;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWherelevel + loVelmera.gcFirmnumber + Resources.MessageResource.lcSingle;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndtradedatebetween + tdStartdate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndorigmktseg + lcAcrosssegmentstr + Resources.MessageResource.lcSingle;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcUnionselecttypeofsale;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndtradedateto + tdEnddate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndactbbrokdetailisnotnull;
                    // The boolean becomes the integer 1 or 0 in the text, followed by
                    // lcSingleclose. In this shape the condition comes before
                    // lcSelecttypeofsalecurrencytotalcost.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndisfamilypower + (llIsfamilypower ? 1 : 0) + Resources.MessageResource.lcSingleclose;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelecttypeofsalecurrencytotalcost;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcInternaldealexchrate + lcBranchwhere + Resources.MessageResource.lcSptl;
                    // lcOrderbylineiteno closes the trade part. lcUnionchargeselect and a second
                    // lcWithtab then open the charge part, which only this shape has.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcOrderbylineiteno;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcUnionchargeselect;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWithtab;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectchargedetail;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcFromcharges;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcChargetable;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWherechargelevel + loVelmera.gcFirmnumber + Resources.MessageResource.lcSingle;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargedatefrom + tdStartdate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargedateto + tdEnddate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargeisnotnull;
                    // The charge blocks reuse the branch condition after replacing every
                    // occurrence of lcBranchreplacefrom with lcBranchreplaceto. An empty
                    // lcBranchwhere stays empty after the replace.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargebranch + lcBranchwhere.Replace(Resources.MessageResource.lcBranchreplacefrom, Resources.MessageResource.lcBranchreplaceto) + Resources.MessageResource.lcSptl;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcGroupsum;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcGroupby;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectchargedetail;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcFromcharges;
                    // The second charge block differs from the first in lcChargetablefamily and in
                    // the family-power condition. Its branch condition comes after the
                    // family-power condition.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcChargetablefamily;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWherechargelevel + loVelmera.gcFirmnumber + Resources.MessageResource.lcSingle;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargedatefrom + tdStartdate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargedateto + tdEnddate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargeisnotnull;
                    // The charge-side family-power condition is closed with lcSptl, while the
                    // trade side uses lcSingleclose.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargefamilypower + (llIsfamilypower ? 1 : 0) + Resources.MessageResource.lcSptl;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargebranch + lcBranchwhere.Replace(Resources.MessageResource.lcBranchreplacefrom, Resources.MessageResource.lcBranchreplaceto) + Resources.MessageResource.lcSptl;
                    // lcChargeorderby ends the charge part, and the first segment select starts
                    // right after it.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcChargeorderby;
                    // The first segment select starts with lcSelectsegment, lcCurrency and
                    // lcSegmentcolumns. Then comes the full run of case fragments 01 to 36 in
                    // order. The same 36 fragments appear in all three segment selects, so
                    // changing one of those resources changes every shape.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectsegment;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcCurrency;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcolumns;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase01;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase02;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase03;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase04;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase05;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase06;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase07;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase08;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase09;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase10;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase11;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase12;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase13;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase14;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase15;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase16;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase17;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase18;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase19;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase20;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase21;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase22;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase23;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase24;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase25;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase26;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase27;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase28;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase29;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase30;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase31;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase32;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase33;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase34;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase35;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase36;
                    // The summary fragments ending with lcSummaryon are the variants used by the
                    // first segment select. The second select and the across shape use their own
                    // lineitem, mktseg, source and on fragments, but share lcSummaryfrom and
                    // lcLeftjoin.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummarylineitem;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummarymktseg;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummaryfrom;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummarysource;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcLeftjoin;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummaryon;
                    // Tail fragments 01 to 54 are appended in sequence. The same run appears in
                    // all three segment selects.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail01;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail02;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail03;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail04;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail05;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail06;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail07;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail08;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail09;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail10;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail11;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail12;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail13;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail14;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail15;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail16;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail17;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail18;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail19;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail20;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail21;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail22;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail23;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail24;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail25;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail26;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail27;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail28;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail29;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail30;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail31;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail32;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail33;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail34;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail35;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail36;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail37;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail38;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail39;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail40;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail41;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail42;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail43;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail44;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail45;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail46;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail47;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail48;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail49;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail50;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail51;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail52;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail53;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail54;
                    // The firm number and then lcBranchidwhere close the segment select's WHERE
                    // clause. The branch-id clause appears only in the segment selects and never
                    // in the trade or charge blocks, which use lcBranchwhere instead.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWherefirm + loVelmera.gcFirmnumber + Resources.MessageResource.lcInsingle + lcBranchidwhere;
                    // lcSegmentgroup ends the first segment select, and lcSegmentunion joins it to
                    // the second one that follows.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentgroup;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentunion;
                    // In the second select, lcCurrency sits between lcSegmentcolumnsfirst and
                    // lcSegmentcolumnssecond. In the first select it comes right after
                    // lcSelectsegment.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentselect;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcolumnsfirst;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcCurrency;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcolumnssecond;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase01;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase02;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase03;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase04;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase05;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase06;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase07;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase08;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase09;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase10;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase11;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase12;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase13;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase14;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase15;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase16;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase17;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase18;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase19;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase20;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase21;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase22;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase23;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase24;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase25;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase26;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase27;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase28;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase29;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase30;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase31;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase32;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase33;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase34;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase35;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase36;
                    // The "second" summary fragments replace their counterparts from the first
                    // select. The case and tail runs around them are identical.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummarylineitemsecond;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummarymktsegsecond;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummaryfrom;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummarysourcesecond;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcLeftjoin;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummaryonsecond;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail01;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail02;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail03;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail04;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail05;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail06;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail07;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail08;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail09;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail10;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail11;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail12;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail13;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail14;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail15;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail16;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail17;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail18;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail19;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail20;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail21;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail22;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail23;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail24;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail25;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail26;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail27;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail28;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail29;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail30;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail31;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail32;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail33;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail34;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail35;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail36;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail37;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail38;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail39;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail40;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail41;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail42;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail43;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail44;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail45;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail46;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail47;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail48;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail49;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail50;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail51;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail52;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail53;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail54;
                    // Same firm and branch-id condition as in the first segment select, so both
                    // halves of the union are limited in the same way.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWherefirm + loVelmera.gcFirmnumber + Resources.MessageResource.lcInsingle + lcBranchidwhere;
                    // The statement ends with lcSegmentgroupsecond and lcSegmentordersecond, then
                    // lcOrderby and lcOrderbycolumns.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentgroupsecond;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentordersecond;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcOrderby;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcOrderbycolumns;

                }
                else
                {
                    // This shape interleaves its blocks in this order: trade, charges, trade with
                    // family power, charges with family power. lcGroupsumacross and
                    // lcGroupbyacross follow each of the first three blocks, and the fourth closes
                    // with lcCloseparenthesis. It has no lcOrderbylineiteno, lcUnionchargeselect
                    // or lcChargeorderby, and no second segment select.
                    lcSqlstatement = Resources.MessageResource.lcSelectlineitemnoacross + Resources.MessageResource.lcWithtab;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectactbbrokdetail;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectfromfirm;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcActbbrokdetail;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWherelevel + loVelmera.gcFirmnumber + Resources.MessageResource.lcSingle;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndtradedatebetween + tdStartdate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndorigmktseg + lcAcrosssegmentstr + Resources.MessageResource.lcSingle;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcUnionselecttypeofsale;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndtradedateto + tdEnddate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndactbbrokdetailisnotnull;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelecttypeofsalecurrencytotalcost;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcInternaldealexchrate + lcBranchwhere + Resources.MessageResource.lcSptl;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcGroupsumacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcGroupbyacross;
                    // The first charge block follows directly after the grouped trade block,
                    // instead of after a separate union as in the zero shape.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectchargedetail;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcFromcharges;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcChargetable;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWherechargelevel + loVelmera.gcFirmnumber + Resources.MessageResource.lcSingle;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargedatefrom + tdStartdate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargedateto + tdEnddate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargeisnotnull;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargebranch + lcBranchwhere.Replace(Resources.MessageResource.lcBranchreplacefrom, Resources.MessageResource.lcBranchreplaceto) + Resources.MessageResource.lcSptl;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcGroupsumacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcGroupbyacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectactbbrokdetail;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectfromfirm;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectfromfirmactb;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWherelevel + loVelmera.gcFirmnumber + Resources.MessageResource.lcSingle;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndtradedatebetween + tdStartdate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndorigmktseg + lcAcrosssegmentstr + Resources.MessageResource.lcSingle;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcUnionselecttypeofsale;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndtradedateto + tdEnddate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndactbbrokdetailisnotnull;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelecttypeofsalecurrencytotalcost;
                    // In this shape the family-power condition comes after
                    // lcSelecttypeofsalecurrencytotalcost instead of before it, so the two shapes
                    // cannot share this sequence as is.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndisfamilypower + (llIsfamilypower ? 1 : 0) + Resources.MessageResource.lcSingleclose;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcInternaldealexchrate + lcBranchwhere + Resources.MessageResource.lcSptl;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcGroupsumacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcGroupbyacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectchargedetail;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcFromcharges;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcChargetablefamily;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWherechargelevel + loVelmera.gcFirmnumber + Resources.MessageResource.lcSingle;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargedatefrom + tdStartdate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargedateto + tdEnddate.ToString(Resources.MessageResource.lcOracledateformat) + Resources.MessageResource.lcSingleand;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargeisnotnull;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargefamilypower + (llIsfamilypower ? 1 : 0) + Resources.MessageResource.lcSptl;
                    // The last charge block ends with lcCloseparenthesis where the zero shape uses
                    // lcSptl, which closes the detail section before the segment select.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcAndchargebranch + lcBranchwhere.Replace(Resources.MessageResource.lcBranchreplacefrom, Resources.MessageResource.lcBranchreplaceto) + Resources.MessageResource.lcCloseparenthesis;
                    // There is only one segment select here, opened by lcSelectsegmentacross and
                    // lcSegmentcolumnsacross. It uses the same 36 case fragments and 54 tail
                    // fragments as the zero shape.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSelectsegmentacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcCurrency;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcolumnsacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase01;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase02;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase03;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase04;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase05;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase06;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase07;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase08;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase09;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase10;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase11;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase12;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase13;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase14;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase15;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase16;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase17;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase18;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase19;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase20;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase21;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase22;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase23;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase24;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase25;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase26;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase27;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase28;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase29;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase30;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase31;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase32;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase33;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase34;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase35;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentcase36;
                    // The across summary fragments take the place of the first-select variants.
                    // lcSummaryfrom and lcLeftjoin are shared.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummarylineitemacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummarymktsegacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummaryfrom;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummarysourceacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcLeftjoin;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSummaryonacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail01;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail02;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail03;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail04;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail05;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail06;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail07;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail08;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail09;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail10;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail11;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail12;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail13;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail14;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail15;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail16;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail17;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail18;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail19;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail20;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail21;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail22;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail23;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail24;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail25;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail26;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail27;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail28;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail29;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail30;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail31;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail32;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail33;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail34;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail35;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail36;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail37;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail38;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail39;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail40;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail41;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail42;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail43;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail44;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail45;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail46;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail47;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail48;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail49;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail50;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail51;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail52;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail53;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmenttail54;
                    // The same firm and branch-id condition as in the zero shape's segment
                    // selects.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcWherefirm + loVelmera.gcFirmnumber + Resources.MessageResource.lcInsingle + lcBranchidwhere;
                    // lcSegmentgroup is shared with the zero shape's first select, but the
                    // ordering uses lcSegmentorderacross before the common lcOrderby and
                    // lcOrderbycolumns.
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentgroup;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcSegmentorderacross;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcOrderby;
                    lcSqlstatement = lcSqlstatement + Resources.MessageResource.lcOrderbycolumns;
                }
                // Replaces the probe adapter stored in moDataadapter. The report is run on the
                // same open connection the probe used.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstatement, loVelmera.gcConn);
                // Fill leaves an already open connection open, which is why it is closed
                // explicitly below. The table's columns come from the query result. A database
                // error thrown here reaches the catch block with the complete statement in
                // lcSqlstatement.
                loVelmera.moDataadapter.Fill(loDatatable);
                // For example, 12 rows give lcNoofrecords followed by "12". An empty result gives
                // "0" and still returns a table.
                loVelmera.gcErrormessage = Resources.MessageResource.lcNoofrecords + loDatatable.Rows.Count.ToString();
                // The connection is closed after a successful fill as well. A second call with the
                // same object therefore fails the first guard unless the caller reopens gcConn.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The returned table is never null on this path, even when it has no rows. A null
                // return therefore always means a failure.
                return loDatatable;
            }
            catch (Exception loEx)
            {
                // Stays empty unless the lcLN pattern matches somewhere after position 0 of the
                // stack trace.
                string lcStacktrace = string.Empty;
                if (System.Text.RegularExpressions.Regex.IsMatch(loEx.StackTrace, Resources.MessageResource.lcLN))
                {
                    // A match at index 0 is skipped by this test, and the message then carries no
                    // trace text. The pattern is evaluated again here and below rather than reused
                    // from the first match.
                    if (System.Text.RegularExpressions.Regex.Match(loEx.StackTrace, Resources.MessageResource.lcLN).Index > 0)
                    {
                        // Keeps the trace from 6 characters past the start of the first match to
                        // the end. For example, a match starting at index 40 keeps everything from
                        // index 46 onward.
                        lcStacktrace = loEx.StackTrace.Substring(System.Text.RegularExpressions.Regex.Match(loEx.StackTrace, Resources.MessageResource.lcLN).Index + 6);
                    }
                }
                // The message joins lcError, the exception message, a newline, lcFunction, the
                // method name (TradingStatistics, obtained by reflection), lcLine and the trimmed
                // trace. It overwrites any message set earlier in the call.
                loVelmera.gcErrormessage = Resources.MessageResource.lcError + loEx.Message + Environment.NewLine + Resources.MessageResource.lcFunction + System.Reflection.MethodBase.GetCurrentMethod().Name + Resources.MessageResource.lcLine + lcStacktrace;
                // The log receives the full stack trace rather than the trimmed one, along with
                // the composed message, the firm number and the SQL text built so far. That text
                // can be empty, the probe query or the complete report statement.
                loVelmera.WriteToErrorLog(Resources.MessageResource.lcGeneric, loEx.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, Resources.MessageResource.lcSptl, lcSqlstatement);

                // The connection may already be closed if the failure happened after a close. The
                // state test avoids closing it twice.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Callers must test for null to detect failure, because gcErrormessage is also set
                // on success.
                return null;

            }
        }

    }
}
