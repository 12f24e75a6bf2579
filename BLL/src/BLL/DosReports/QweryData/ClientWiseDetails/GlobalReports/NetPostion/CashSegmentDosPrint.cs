/*
 * Writes a fixed-width, 175-column text report of cash-segment net positions from a list of
 * precomputed rows, using printing helpers and page state inherited from DosPrinting. PrintBody
 * splits the rows into groups whose key depends on the report option and stores each group in the
 * shared CashSegList field. It then writes a heading line for the group and hands it to
 * PrintDetail, which formats one line per row, counts page lines and appends a totals block.
 * Per-group totals and report-wide running sums are instance fields, so state carries from group
 * to group: group totals are cleared after each group and at page breaks, while running sums are
 * never cleared. PrintHeader and PageBreak are called whenever a new page begins, and PrintBody
 * flushes and closes SW at the end.
 */
using Model;
using Model.DosReports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace BLL.DosReports.QweryData.ClientWiseDetails.GlobalReports.NetPostion
{
    /// <summary>
    /// Only a container for the nested Ledger printer; it declares no members of its own.
    /// </summary>
    public class CashSegmentDosPrint
    {
        /// <summary>
        /// Builds on DosPrinting, whose fields (lnPlineno, lnPageno, lnPgbreak, tnPageskip,
        /// lcPrintLine, SW and the printer control strings) it reads and updates as shared page
        /// state.
        /// </summary>
        public class Ledger : DosPrinting
        {
            #region Class Variables
            /// <summary>
            /// Totals for the group being printed. PrintDetail adds each row to them, prints them
            /// under the group and zeroes them. PageBreak also zeroes them, so after a page break
            /// inside a group, that group's total covers only the rows printed since the break.
            /// </summary>
            double lnpurchqty = 0;
            double lnpurchvalue = 0;
            double lnsalesqty = 0;
            double lnsalesvalue = 0;
            double lnnetqty = 0;
            double lnnetvalue = 0;
            double lnbfqty = 0;
            double lnbfvalue = 0;
            double lnbfmarketvalue = 0;
            double lnbfpl = 0;
            double lnmarketvalue = 0;
            double lnpl = 0;

            /// <summary>
            /// Report-wide running totals fed by every detail row. Nothing in this class clears
            /// them, so they keep growing over every group printed by this instance and end up in
            /// lcPrintExchLine.
            /// </summary>
            double lnSumBFQty = 0;
            double lnSumBFValue = 0;
            double lnSumPurchQty = 0;
            double lnSumPurchValue = 0;
            double lnSumSalesQty = 0;
            double lnSumSalesValue = 0;
            double lnSumNetQty = 0;
            double lnSumNetValue = 0;
            double lnSumBFMarketValue = 0;
            double lnSumBFPl = 0;
            double lnSumMarketValue = 0;
            double lnSumPl = 0;

            /// <summary>
            /// Grand-total line, rebuilt from the running sums at the end of each PrintDetail call.
            /// Only the value from the last group survives, and PrintBody writes it once after all
            /// groups. The All and SummaryDetail options build no total line, so they leave it as
            /// it was.
            /// </summary>
            string lcPrintExchLine = string.Empty;
            /// <summary>
            /// Set when a new page has begun without a header. PageBreak sets it, PrintHeader
            /// clears it, and PrintBody's page-skip step sets it so that the next group opens with
            /// a fresh header.
            /// </summary>
            bool isHeadRequired = false;
            /// <summary>
            /// Width of the grand-total rules. The other rules and blank fillers in this class
            /// write 175 directly, so all of them must change together to keep the report width.
            /// </summary>
            int totalLength = 175;

            /// <summary>
            /// Rows of the current group. PrintBody assigns it right before each PrintDetail call,
            /// and PrintDetail iterates it, so that order must hold.
            /// </summary>
            List<CashSegmentCumulativeSC> CashSegList = null;
            #endregion
            public Ledger()
            {
                
            }
            /// <summary>
            /// Prints the whole report. The ClientCode parameter goes only into the opening header
            /// and into headers that PrintDetail writes at page breaks; a page-skip header uses the
            /// group's own code instead. The criteria's OptionType chooses both the grouping here
            /// and the row layout in PrintDetail.
            /// </summary>
            public void PrintBody(List<CashSegmentCumulativeSC> DosBillSumm, CashSegmentClientEntitySC objCashSegCriteria, string ClientCode)
            {                
                // A page holds 45 counted lines; PrintDetail starts a new page once lnPlineno
                // reaches this value.
                lnPgbreak = 45;

                GetOptionSelect();

                for (int lncopies = 0; lncopies <= tnTotcopies - 1; lncopies++)
                {     
                    lnPlineno = 0;
                    lnPageno = 1; 
                    tnPageskip = 0;
                    string lcHeadLine = string.Empty;
                    
                    if (tnPageskip.Equals(1))
                    {
                        lnPlineno = 0;
                        lnPageno = 1;
                    }

                    // A value of 1 makes each group start on a new page; any other value lets
                    // groups follow each other on the same page.
                    tnPageskip = objCashSegCriteria.PageSkipPerClient;

                    // One header opens each copy; later headers come from page breaks in
                    // PrintDetail or from the page-skip step below.
                    PrintHeader(ClientCode, objCashSegCriteria.BrCode, objCashSegCriteria.OptionType);

                    // All, Detail and SummaryDetail group by client, so each group lists that
                    // client's scrips.
                    if (objCashSegCriteria.OptionType == ReportOption.All || objCashSegCriteria.OptionType == ReportOption.Detail || objCashSegCriteria.OptionType == ReportOption.SummaryDetail)
                    {
                        // GroupBy keeps keys in the order of their first row in DosBillSumm, so
                        // groups print in input order, not sorted. The Where below re-reads the
                        // whole list for each key, so each group costs one pass over all rows.
                        foreach (var loClient in DosBillSumm.GroupBy(row => new { row.CCLIENTCODE, row.CCLIENTNAME }).Select(grp => grp.Key))
                        {
                            // Matches on both code and name, so one code that appears with two
                            // different names forms two groups.
                            CashSegList = DosBillSumm.Where(row => row.CCLIENTCODE.Equals(loClient.CCLIENTCODE) & row.CCLIENTNAME.Equals(loClient.CCLIENTNAME)).ToList();

                            // True only after a page-skip step has ended the previous group, so
                            // the first group relies on the header printed before the loop.
                            if (isHeadRequired && tnPageskip.Equals(1))
                            {
                                PrintHeader(loClient.CCLIENTCODE, objCashSegCriteria.BrCode, objCashSegCriteria.OptionType);
                                isHeadRequired = false;
                            }

                            // Group heading; for example, code C001 and name ALPHA give "C001 -
                            // ALPHA".
                            lcHeadLine = loClient.CCLIENTCODE + " - " + loClient.CCLIENTNAME;
                            WritetoFile(lnSameLine, lcHeadLine);
                            WritetoFile(lnSameLine, lcEjectPageChar);

                            // The heading counts as one line toward the 45-line page.
                            lnPlineno += 1;

                            // PrintDetail reads CashSegList, which was just set to this group. It
                            // returns with the group's totals written and the group accumulators
                            // cleared.
                            PrintDetail(ClientCode, objCashSegCriteria.BrCode, objCashSegCriteria.OptionType);
                            // This is an assignment, not a comparison: isHeadRequired takes the
                            // page-skip result. The block runs, and the flag stays true, only when
                            // page skip is 1; otherwise the flag becomes false.
                            if (isHeadRequired = (tnPageskip.Equals(1)))
                            {
                                isHeadRequired = true;

                                // Writes 175 spaces, then character 12 (form feed) to eject the
                                // page, so the next group starts on a new sheet. The page number
                                // and line count are then moved to match that new page.
                                WritetoFile(lnSameLine, (new string(' ', (175)) + Convert.ToChar(12) + lcEjectPageChar));
                                lnPageno = lnPageno + 1;

                                lnPlineno = 0;
                            }
                        }
                    }
                    else if (objCashSegCriteria.OptionType.Equals(ReportOption.Summary) || objCashSegCriteria.OptionType.Equals(ReportOption.SummaryCustomScrip))
                    {
                        // Summary and SummaryCustomScrip group by scrip, so each group lists the
                        // clients holding it; that is why PrintDetail shows client columns for
                        // these options.
                        foreach (var loScrip in DosBillSumm.GroupBy(row => new { row.CSCRIPCODE, row.CSCRIPNAME }).Select(grp => grp.Key))
                        {
                            CashSegList = DosBillSumm.Where(row => row.CSCRIPCODE.Equals(loScrip.CSCRIPCODE) & row.CSCRIPNAME.Equals(loScrip.CSCRIPNAME)).ToList();

                            if (isHeadRequired && tnPageskip.Equals(1))
                            {
                                // The header receives the new group's scrip code in place of a
                                // client code.
                                PrintHeader(loScrip.CSCRIPCODE, objCashSegCriteria.BrCode, objCashSegCriteria.OptionType);
                                isHeadRequired = false;
                            }

                            lcHeadLine = loScrip.CSCRIPCODE + " - " + loScrip.CSCRIPNAME;
                            WritetoFile(lnSameLine, lcHeadLine);
                            WritetoFile(lnSameLine, lcEjectPageChar);

                            lnPlineno += 1;

                            PrintDetail(ClientCode, objCashSegCriteria.BrCode, objCashSegCriteria.OptionType);
                            if (isHeadRequired = (tnPageskip.Equals(1)))
                            {
                                isHeadRequired = true;

                                WritetoFile(lnSameLine, (new string(' ', (175)) + Convert.ToChar(12) + lcEjectPageChar));
                                lnPageno = lnPageno + 1;

                                lnPlineno = 0;
                            }
                        }
                    }
                    else if (objCashSegCriteria.OptionType.Equals(ReportOption.ScripWise))
                    {
                        // Groups are keyed by client, exchange, settlement and book type, and rows
                        // are selected by the same keys.
                        foreach (var loSettlement in DosBillSumm.GroupBy(row => new { row.CCLIENTCODE, row.CCLIENTNAME, row.CEXCHCODE, row.NSETTLEMENT, row.CBOOKTYPE }).Select(grp => grp.Key))
                        {
                            // Groups by five keys; for example, rows for client C001 on two
                            // exchanges form two groups. string.Equals is used for code and name,
                            // and it also treats two nulls as equal.
                            CashSegList = DosBillSumm.Where(row => string.Equals(row.CCLIENTCODE, loSettlement.CCLIENTCODE) & string.Equals(row.CCLIENTNAME, loSettlement.CCLIENTNAME) & row.CEXCHCODE.Equals(loSettlement.CEXCHCODE) & row.CBOOKTYPE.Equals(loSettlement.CBOOKTYPE) & row.NSETTLEMENT.Equals(loSettlement.NSETTLEMENT)).ToList();

                            if (isHeadRequired && tnPageskip.Equals(1))
                            {
                                // Passes the exchange code as the header's code argument.
                                PrintHeader(loSettlement.CEXCHCODE, objCashSegCriteria.BrCode, objCashSegCriteria.OptionType);
                                isHeadRequired = false;
                            }

                            // The heading joins code, name, exchange, book type and settlement
                            // with spaces, for example "C001 - ALPHA X1 N 123".
                            lcHeadLine = loSettlement.CCLIENTCODE + " - " + loSettlement.CCLIENTNAME;
                            lcHeadLine = lcHeadLine + " " + loSettlement.CEXCHCODE;
                            lcHeadLine = lcHeadLine + " " + loSettlement.CBOOKTYPE;
                            lcHeadLine = lcHeadLine + " " + loSettlement.NSETTLEMENT;
                            WritetoFile(lnSameLine, lcHeadLine);
                            WritetoFile(lnSameLine, lcEjectPageChar);

                            // The heading line counts toward the page like any other line.
                            lnPlineno = lnPlineno + 1;

                            PrintDetail(ClientCode, objCashSegCriteria.BrCode, objCashSegCriteria.OptionType);
                            if (isHeadRequired = (tnPageskip.Equals(1)))
                            {
                                isHeadRequired = true;

                                WritetoFile(lnSameLine, (new string(' ', (175)) + Convert.ToChar(12) + lcEjectPageChar));
                                lnPageno = lnPageno + 1;

                                lnPlineno = 0;
                            }
                        }
                    }
                    else if (objCashSegCriteria.OptionType.Equals(ReportOption.ExchWise))
                    {
                        // Groups are keyed by scrip, exchange, settlement and book type, and rows
                        // are selected by the same keys.
                        foreach (var loScripSettlement in DosBillSumm.GroupBy(row => new { row.CSCRIPCODE, row.CSCRIPNAME, row.CEXCHCODE, row.NSETTLEMENT, row.CBOOKTYPE }).Select(grp => grp.Key))
                        {
                            // Uses the same five-part grouping as ScripWise with scrip in place of
                            // client, so PrintDetail prints client columns for each scrip
                            // settlement.
                            CashSegList = DosBillSumm.Where(row => string.Equals(row.CSCRIPCODE, loScripSettlement.CSCRIPCODE) & string.Equals(row.CSCRIPNAME, loScripSettlement.CSCRIPNAME) & row.CEXCHCODE.Equals(loScripSettlement.CEXCHCODE) & row.CBOOKTYPE.Equals(loScripSettlement.CBOOKTYPE) & row.NSETTLEMENT.Equals(loScripSettlement.NSETTLEMENT)).ToList();

                            if (isHeadRequired && tnPageskip.Equals(1))
                            {
                                PrintHeader(loScripSettlement.CEXCHCODE, objCashSegCriteria.BrCode, objCashSegCriteria.OptionType);
                                isHeadRequired = false;
                            }

                            // The heading uses the scrip code and name, then exchange, book type
                            // and settlement.
                            lcHeadLine = loScripSettlement.CSCRIPCODE + " - " + loScripSettlement.CSCRIPNAME;
                            lcHeadLine = lcHeadLine + " " + loScripSettlement.CEXCHCODE;
                            lcHeadLine = lcHeadLine + " " + loScripSettlement.CBOOKTYPE;
                            lcHeadLine = lcHeadLine + " " + loScripSettlement.NSETTLEMENT;
                            WritetoFile(lnSameLine, lcHeadLine);
                            WritetoFile(lnSameLine, lcEjectPageChar);

                            lnPlineno = lnPlineno + 1;

                            PrintDetail(ClientCode, objCashSegCriteria.BrCode, objCashSegCriteria.OptionType);
                            if (isHeadRequired = (tnPageskip.Equals(1)))
                            {
                                isHeadRequired = true;

                                WritetoFile(lnSameLine, (new string(' ', (175)) + Convert.ToChar(12) + lcEjectPageChar));
                                lnPageno = lnPageno + 1;

                                lnPlineno = 0;
                            }
                        }
                    }
                }

                // Grand-total block, written once after every copy: a rule of totalLength '='
                // characters, the running-sum line from the last PrintDetail call, another rule,
                // then a dash rule.
                WritetoFile(1, new string('=', totalLength));
                lnPlineno += 1;
                WritetoFile(1, lcPrintExchLine);
                lnPlineno = lnPlineno + 1;
                WritetoFile(1, new string('=', totalLength));
                lnPlineno += 1;
                // Ends with character 12 so the last page is ejected.
                WritetoFile(1, (new string('-', (175)) + Convert.ToChar(12)));

                // Runs once at the end of the report: buffered output in SW is flushed before SW
                // is closed.
                SW.Flush();
                SW.Close();
            }
            /// <summary>
            /// Prints every row in CashSegList, then the group's total line, keeping lnPlineno in
            /// step with the lines written. Callers must set CashSegList first.
            /// </summary>
            private void PrintDetail(string ClientCode, string BrCode, string OptionType)
            {
                string lcCodeLine = string.Empty;

                foreach (CashSegmentCumulativeSC CashSeg in CashSegList)
                {
                    // Checked before each row. Once 45 lines are counted, the page is closed and a
                    // new header is printed before the row, so a single group can span pages.
                    if (!(lnPlineno < lnPgbreak))
                    {
                        // PageBreak also zeroes the group accumulators, so the group total printed
                        // later covers only the rows after this break.
                        PageBreak();

                        lnPageno = lnPageno + 1;

                        // Uses the ClientCode parameter rather than the group's code, unlike the
                        // page-skip header in PrintBody.
                        PrintHeader(ClientCode, BrCode, OptionType);

                        lnPlineno = 0;
                    }

                    // Options grouped by scrip show the client in the first column. The | operator
                    // evaluates all three comparisons but gives the same result as ||.
                    if (OptionType.Equals(ReportOption.Summary) | OptionType.Equals(ReportOption.ExchWise) | OptionType.Equals(ReportOption.SummaryCustomScrip))
                    {
                        // The first 31 characters hold the code, trimmed and fixed to 11, then the
                        // name fixed to 20. PadRight runs before Substring so a short value cannot
                        // fail; for example, "ABC" becomes "ABC" plus 8 spaces, and a 25-character
                        // name is cut to its first 20.
                        lcCodeLine = Convert.ToString(CashSeg.CCLIENTCODE).Trim().PadRight(11).Substring(0, 11) + Convert.ToString(CashSeg.CCLIENTNAME).Trim().PadRight(20).Substring(0, 20);
                    }
                    else
                    {
                        if (OptionType.Equals(ReportOption.All) | OptionType.Equals(ReportOption.ScripWise) | OptionType.Equals(ReportOption.Detail) | OptionType.Equals(ReportOption.SummaryDetail))
                        {
                            // Options grouped by client show the scrip instead. An option in
                            // neither list keeps the lcCodeLine of the previous row, which starts
                            // empty.
                            lcCodeLine = Convert.ToString(CashSeg.CSCRIPCODE).Trim().PadRight(11).Substring(0, 11) + Convert.ToString(CashSeg.CSCRIPNAME).Trim().PadRight(20).Substring(0, 20);
                        }
                    }

                    llBottomconfirmation = false;
                    string lcPrint = string.Empty;

                    // Detail and SummaryCustomScrip use the wide contract layout, with multiplier,
                    // strike, option type and expiry. The "###########" format rounds to a whole
                    // number and prints zero as an empty string, so zero quantities appear as
                    // blanks padded to the column width. "#########0.00" always gives two
                    // decimals; for example, 1234.5 becomes "1234.50", padded to 14 for purchase
                    // value. The expiry keeps only its first five characters (the dd-MM part), and
                    // a null expiry or the placeholder date replaced in the code prints blank.
                    if (OptionType == ReportOption.Detail || OptionType == ReportOption.SummaryCustomScrip)
                    {
                        lcPrint = lcPitch27 + lcCondensemode + lcCodeLine
                            + Convert.ToDouble(CashSeg.NMULTIPLIER).ToString("###########", CultureInfo.InvariantCulture).PadLeft(5)
                            + (Convert.ToDouble(CashSeg.NSTRIKEPRICE).ToString("#########0.00", CultureInfo.InvariantCulture) == "#########0.00" ? "".PadLeft(2) : Convert.ToDouble(CashSeg.NSTRIKEPRICE).ToString("#########0.00", CultureInfo.InvariantCulture)).PadLeft(10)
                            + "".PadLeft(2)
                            + Convert.ToString(CashSeg.OPTIONTYPE).PadRight(3).Substring(0, 3)
                            + (!CashSeg.EXPIRYDATE.HasValue ? "".PadLeft(2).PadRight(5).Substring(0, 5) : CashSeg.EXPIRYDATE.Value.ToString("dd-MM-yyyy").Replace("01-01-1900", "").Trim().PadRight(5).Substring(0, 5))
                            + "".PadLeft(2)
                            + (Convert.ToDouble(CashSeg.NPURCHQTY).ToString("###########", CultureInfo.InvariantCulture) == "###########" ? "".PadLeft(2) : Convert.ToDouble(CashSeg.NPURCHQTY).ToString("###########", CultureInfo.InvariantCulture)).PadLeft(12)
                            + (Convert.ToDouble(CashSeg.NPURCHVALUE).ToString("#########0.00", CultureInfo.InvariantCulture) == "#########0.00" ? "".PadLeft(2) : Convert.ToDouble(CashSeg.NPURCHVALUE).ToString("#########0.00", CultureInfo.InvariantCulture)).PadLeft(14)
                            + (Convert.ToDouble(CashSeg.NPURCHAVG).ToString("#########0.00", CultureInfo.InvariantCulture) == "#########0.00" ? "".PadLeft(2) : Convert.ToDouble(CashSeg.NPURCHAVG).ToString("#########0.00", CultureInfo.InvariantCulture)).PadLeft(10)
                            + (Convert.ToDouble(CashSeg.NSALESQTY).ToString("###########", CultureInfo.InvariantCulture) == "###########" ? "".PadLeft(2) : Convert.ToDouble(CashSeg.NSALESQTY).ToString("###########", CultureInfo.InvariantCulture)).PadLeft(12)
                            + (Convert.ToDouble(CashSeg.NSALESVALUE).ToString("#########0.00", CultureInfo.InvariantCulture) == "#########0.00" ? "".PadLeft(2) : Convert.ToDouble(CashSeg.NSALESVALUE).ToString("#########0.00", CultureInfo.InvariantCulture)).PadLeft(12)
                            + (Convert.ToDouble(CashSeg.NSALESAVG).ToString("#########0.00", CultureInfo.InvariantCulture) == "#########0.00" ? "".PadLeft(2) : Convert.ToDouble(CashSeg.NSALESAVG).ToString("#########0.00", CultureInfo.InvariantCulture)).PadLeft(12)
                            + (Convert.ToDouble(CashSeg.NNETQTY).ToString("###########", CultureInfo.InvariantCulture) == "###########" ? "".PadLeft(2) : Convert.ToDouble(CashSeg.NNETQTY).ToString("###########", CultureInfo.InvariantCulture)).PadLeft(12)
                            + (Convert.ToDouble(CashSeg.NNETVALUE).ToString("#########0.00", CultureInfo.InvariantCulture) == "#########0.00" ? "".PadLeft(2) : Convert.ToDouble(CashSeg.NNETVALUE).ToString("#########0.00", CultureInfo.InvariantCulture)).PadLeft(12)
                            + (Convert.ToDouble(CashSeg.NNETAVERAGE).ToString("#########0.00", CultureInfo.InvariantCulture) == "#########0.00" ? "".PadLeft(2) : Convert.ToDouble(CashSeg.NNETAVERAGE).ToString("#########0.00", CultureInfo.InvariantCulture)).PadLeft(10)
                            + (Convert.ToDouble(CashSeg.NPROLOSS).ToString("#########0.00", CultureInfo.InvariantCulture) == "#########0.00" ? "".PadLeft(2) : Convert.ToDouble(CashSeg.NPROLOSS).ToString("#########0.00", CultureInfo.InvariantCulture)).PadLeft(12);
                    }
                    else
                    {
                        // Default layout: each amount prints with two decimals, and an exact zero
                        // becomes spaces of the column width so columns stay aligned. For example,
                        // NPURCHQTY 0 gives 12 spaces and 150 gives "150.00" padded to 12. This
                        // layout reads NSAVERAGE for the sales average and adds market rate and
                        // market value columns.
                        lcPrint = lcPitch27 + lcCondensemode + lcCodeLine + (Convert.ToDouble(CashSeg.NPURCHQTY) == 0 ? "".PadLeft(12) : Convert.ToDouble(CashSeg.NPURCHQTY).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12)) + (Convert.ToDouble(CashSeg.NPURCHVALUE) == 0 ? "".PadLeft(14) : Convert.ToDouble(CashSeg.NPURCHVALUE).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(14)) + (Convert.ToDouble(CashSeg.NPURCHAVG) == 0 ? "".PadLeft(10) : Convert.ToDouble(CashSeg.NPURCHAVG).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(10)) + (Convert.ToDouble(CashSeg.NSALESQTY) == 0 ? "".PadLeft(12) : Convert.ToDouble(CashSeg.NSALESQTY).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12)) + (Convert.ToDouble(CashSeg.NSALESVALUE) == 0 ? "".PadLeft(12) : Convert.ToDouble(CashSeg.NSALESVALUE).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12)) + (Convert.ToDouble(CashSeg.NSAVERAGE) == 0 ? "".PadLeft(12) : Convert.ToDouble(CashSeg.NSAVERAGE).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12)) + (Convert.ToDouble(CashSeg.NNETQTY) == 0 ? "".PadLeft(12) : Convert.ToDouble(CashSeg.NNETQTY).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12)) + "".PadLeft(2) + (Convert.ToDouble(CashSeg.NNETVALUE) == 0 ? "".PadLeft(12) : Convert.ToDouble(CashSeg.NNETVALUE).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12)) + "".PadLeft(2) + (Convert.ToDouble(CashSeg.NNETAVERAGE) == 0 ? "".PadLeft(10) : Convert.ToDouble(CashSeg.NNETAVERAGE).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(10)) + "".PadLeft(2) + (Convert.ToDouble(CashSeg.NMARKET) == 0 ? "".PadLeft(10) : Convert.ToDouble(CashSeg.NMARKET).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(10)) + "".PadLeft(2) + (Convert.ToDouble(CashSeg.NMARKETVALUE) == 0 ? "".PadLeft(12) : Convert.ToDouble(CashSeg.NMARKETVALUE).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12)) + "".PadLeft(2) + (Convert.ToDouble(CashSeg.NPROLOSS) == 0 ? "".PadLeft(12) : Convert.ToDouble(CashSeg.NPROLOSS).ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12));
                    }

                    lcPrint = lcPrint + lcEjectPageChar;

                    // Each row's values go into both the group totals and the running sums. The
                    // group totals print below this group; the running sums print in the grand
                    // total.
                    lnpurchqty = lnpurchqty + Convert.ToDouble(CashSeg.NPURCHQTY);
                    lnpurchvalue = lnpurchvalue + Convert.ToDouble(CashSeg.NPURCHVALUE);
                    lnsalesqty = lnsalesqty + Convert.ToDouble(CashSeg.NSALESQTY);
                    lnsalesvalue = lnsalesvalue + Convert.ToDouble(CashSeg.NSALESVALUE);
                    lnnetqty = lnnetqty + Convert.ToDouble(CashSeg.NNETQTY);
                    lnnetvalue = lnnetvalue + Convert.ToDouble(CashSeg.NNETVALUE);
                    lnmarketvalue = lnmarketvalue + Convert.ToDouble(CashSeg.NMARKETVALUE);
                    lnpl = lnpl + Convert.ToDouble(CashSeg.NPROLOSS);

                    lnSumPurchQty = lnSumPurchQty + Convert.ToDouble(CashSeg.NPURCHQTY);
                    lnSumPurchValue = lnSumPurchValue + Convert.ToDouble(CashSeg.NPURCHVALUE);
                    lnSumSalesQty = lnSumSalesQty + Convert.ToDouble(CashSeg.NSALESQTY);
                    lnSumSalesValue = lnSumSalesValue + Convert.ToDouble(CashSeg.NSALESVALUE);
                    lnSumNetQty = lnSumNetQty + Convert.ToDouble(CashSeg.NNETQTY);
                    lnSumNetValue = lnSumNetValue + Convert.ToDouble(CashSeg.NNETVALUE);
                    lnSumMarketValue = lnSumMarketValue + Convert.ToDouble(CashSeg.NMARKETVALUE);
                    lnSumPl = lnSumPl + Convert.ToDouble(CashSeg.NPROLOSS);
                    
                    WritetoFile(lnSameLine, lcPrint);
                    lnPlineno = lnPlineno + 1;
                }

                // The total line follows the row layout chosen above, built once from the group
                // totals for lcPrintLine and once from the running sums for lcPrintExchLine.
                if (OptionType.Equals(ReportOption.SummaryCustomScrip))
                {
                    // SummaryCustomScrip totals start with 25 spaces and place lnbfqty, lnbfvalue,
                    // lnbfmarketvalue and lnbfpl between the quantity and value totals.
                    lcPrintLine = string.Empty.PadLeft(25) + lnpurchqty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(43) + lnpurchvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnbfqty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(10) + lnsalesqty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnsalesvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnbfvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnnetqty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnnetvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnbfmarketvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnbfpl.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(10);
                    lcPrintExchLine = string.Empty.PadLeft(25) + lnSumPurchQty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(43) + lnSumPurchValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnSumBFQty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(10) + lnSumSalesQty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnSumSalesValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnSumBFValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnSumNetQty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnSumNetValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnSumBFMarketValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnSumBFPl.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(10);
                }
                else if (OptionType.Equals(ReportOption.Detail))
                {
                    // Detail totals skip the average columns by using wider padding; for example,
                    // sales quantity padded to 22 leaves room for the 10-wide purchase average
                    // before it.
                    lcPrintLine = string.Empty.PadLeft(25) + lnpurchqty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(43) + lnpurchvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnsalesqty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(22) + lnsalesvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnnetqty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(24) + lnnetvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnpl.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(22);
                    lcPrintExchLine = string.Empty.PadLeft(25) + lnSumPurchQty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(43) + lnSumPurchValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnSumSalesQty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(22) + lnSumSalesValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnSumNetQty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(24) + lnSumNetValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnSumPl.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(22);
                }
                else if (!OptionType.Equals(ReportOption.All) & !OptionType.Equals(ReportOption.Detail) & !OptionType.Equals(ReportOption.SummaryDetail))
                {
                    // Column ends line up with the default row layout, counted after the pitch and
                    // condense prefixes. The 43-wide first amount ends where purchase quantity
                    // ends (31 code/name + 12), and purchase value then ends at 57 in both.
                    lcPrintLine = lnpurchqty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(43) + lnpurchvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnsalesqty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(22) + lnsalesvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnnetqty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(24) + lnnetvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnmarketvalue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(32) + lnpl.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12);
                    lcPrintExchLine = lnSumPurchQty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(43) + lnSumPurchValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnSumSalesQty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(22) + lnSumSalesValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnSumNetQty.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(24) + lnSumNetValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnSumMarketValue.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(32) + lnSumPl.ToString("#########0.00", CultureInfo.InvariantCulture).PadLeft(12);
                }
                // The totals block adds four to lnPlineno in all, and no page-break check runs
                // here. The count may therefore pass 45, in which case the check before the next
                // row starts a new page.
                lnPlineno = lnPlineno + 1;

                WritetoFile(1, new string('-',(175)));
                lnPlineno = lnPlineno + 1;

                WritetoFile(1, lcPrintLine);                
                lnPlineno = lnPlineno + 1;

                WritetoFile(1, new string('-',(175)));
                lnPlineno = lnPlineno + 1;

                // Cleared so the next group, or GetPageBreak called from PageBreak, does not reuse
                // this group's total.
                lcPrintLine = string.Empty;

                // Group totals are zeroed for the next group; the running sums keep growing.
                lnpurchqty = 0;
                lnpurchvalue = 0;
                lnsalesqty = 0;
                lnsalesvalue = 0;
                lnnetqty = 0;
                lnnetvalue = 0;
                lnmarketvalue = 0;
                lnpl = 0;
            }

            /// <summary>
            /// Sets the heading strings for the option and passes them, with the date range, to
            /// GetHeading at width 175. It also clears isHeadRequired, which marks any pending
            /// header request as done.
            /// </summary>
            private void PrintHeader(string ClientCode, string BrCode, string OptionType)
            {
                gcSetUpRunDate = true;
                gcSetUpRunTime = true;


                isHeadRequired = false;
                lcReportNo = "GS-71-02";
                lcReportnumber = "Report No. : " + lcReportNo;
                // Summary and ExchWise get NET POSITION with purchase/sales columns, and
                // SummaryCustomScrip gets NET POSITION with the BOP header. SummaryDetail gets NET
                // POSITION - CUSTOM; All, ScripWise and Detail get SCRIPWISE NET POSITION -
                // CUSTOM, and among these only Detail gets the BOP header. The BOP header goes
                // with exactly the two options that use the wide contract row layout.
                if (OptionType == ReportOption.Summary | OptionType == ReportOption.ExchWise | OptionType == ReportOption.SummaryCustomScrip)
                {
                    lcReportHeading = "NET POSITION";
                    if (OptionType.Equals(ReportOption.SummaryCustomScrip))
                        lcDataHeading = lcPitch27 + lcCondensemode + "--------------- BOP ----------------------- CLOSING STOCK POSITION --------------- ANY   -------";
                    else
                        lcDataHeading = lcPitch27 + lcCondensemode + "-------------------  PURCHASE  --------------------------  SALES  -------------------- NET POSITION ------------------------";
                }
                else
                {
                    if (OptionType == ReportOption.All | OptionType == ReportOption.ScripWise | OptionType == ReportOption.Detail | OptionType == ReportOption.SummaryDetail)
                    {
                        if (OptionType == ReportOption.SummaryDetail)
                            lcReportHeading = "NET POSITION - CUSTOM";
                        else
                            lcReportHeading = "SCRIPWISE NET POSITION - CUSTOM";
                        if (OptionType == ReportOption.Detail)
                            lcDataHeading = lcPitch27 + lcCondensemode + "--------------- BOP ----------------------- CLOSING STOCK POSITION --------------- ANY   -------";
                        else
                            lcDataHeading = lcPitch27 + lcCondensemode + "-------------------  PURCHASE  --------------------------  SALES  -------------------- NET POSITION ------------------------";
                    }
                }

                string lcMarketDate = string.Empty;
                // The market date is shown only when tdMarketdate differs from the placeholder
                // checked here, which is treated as having no market date.
                if (tdMarketdate.ToString("dd-MM-yyyy") != "01-01-1900")
                {
                    lcMarketDate = "MARKET DATE :" + tdMarketdate.ToString("dd-MM-yyyy");
                }
                // All dates print as dd-MM-yyyy; without a market date, the line ends in two
                // spaces.
                lcDateFrom = "DATE FROM " + tdStartdate.ToString("dd-MM-yyyy") + " TO " + tdEnddate.ToString("dd-MM-yyyy") + "  " + lcMarketDate;
                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 175, true, true, false);

            }

            /// <summary>
            /// Closes the current page through GetPageBreak at width 175 and marks that a header is
            /// needed. PrintDetail follows this with a page-number increment and PrintHeader, which
            /// clears the mark again.
            /// </summary>
            private void PageBreak()
            {
                isHeadRequired = true;
                GetPageBreak(lcPrintLine, 175, true);

                lcPrintLine = string.Empty;
                // Zeroes the group totals, including the bf fields, while the running sums keep
                // counting, so the grand total still includes rows printed before the break.
                lnpurchqty = 0;
                lnpurchvalue = 0;
                lnbfqty = 0;
                lnsalesqty = 0;
                lnsalesvalue = 0;
                lnbfvalue = 0;
                lnnetqty = 0;
                lnnetvalue = 0;
                lnbfmarketvalue = 0;
                lnbfpl = 0;
                lnmarketvalue = 0;
                lnpl = 0;
            }
        }       

    }
}
