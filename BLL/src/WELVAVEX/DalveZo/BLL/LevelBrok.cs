/*
 * Turns the rows of a DataTable into a fixed-width text ledger with seven amount columns per
 * client, printed once for each requested copy. PrintBody drives the work. For each copy it clears
 * counters and sums, gets the first heading from PrintHeading and writes one line per row.
 * Whenever the line counter reaches lnPgbreak, it calls PrintPageBreak and then PrintHeading. The
 * running sums are fields of Ledger, so PrintBody's total lines, PrintHeading's C.F. line and
 * PrintPageBreak's GROUP TOTAL line all read the same values. PrintHeading also rewrites the
 * shared filter fields, putting placeholder text in any that are blank before it builds the filter
 * summary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Globalization;
namespace WELVAVEX.DalveZo.BLL
{
    /// <summary>
    /// Holds no state of its own; besides its empty constructor, its only member is the nested
    /// Ledger report class.
    /// </summary>
    public class LevelBrok
    {
        public LevelBrok()
        {

        }

        /// <summary>
        /// Builds the ledger text with the base class's WritetoFile, GetHeading and GetPageBreak,
        /// and with its page, line and copy counters, which these methods read and change as they
        /// go.
        /// </summary>
        public class Ledger : DosPrinting
        {
            /// <summary>
            /// Each amount has a Group and a Final sum. PrintBody zeroes both only at the start of
            /// a copy, and every row is added to both, so group figures on C.F. and page-break
            /// lines are running totals from the copy's first row.
            /// </summary>
            double lnGroupLevelNow = 0;
            double lnFinalLevelNow = 0;
            double lnGroupLevelDue = 0;
            double lnFinalLevelDue = 0;
            double lnGroupReservesOwnAc = 0;
            double lnFinalReservesOwnAc = 0;
            double lnGroupReserves50 = 0;
            double lnFinalReserves50 = 0;
            double lnGroupReserves100 = 0;
            double lnFinalReserves100 = 0;
            double lnGroupGPL = 0;
            double lnFinalGPL = 0;
            double UL = 0;
            double AL = 0;
            double lnGroupRPL = 0;
            double lnFinalRPL = 0;

            /// <summary>
            /// Width of every dash rule, also passed to GetHeading and GetPageBreak; PrintBody sets
            /// it to 130 before each copy's first heading.
            /// </summary>
            public int lcNewLine = 0;
            /// <summary>
            /// Holds the last FINAL TOTAL line and keeps it after PrintBody returns.
            /// </summary>
            public string lcPrintLine1 = String.Empty;
            public Ledger()
            {
            }
            public void PrintBody(DataTable loDataTable)
            {
                // Runs once, before the copy loop, so all copies share one option setup.
                GetOptionSelect();
                // Prints tnTotcopies full copies; a count of zero or less skips the loop and goes
                // straight to Flush and Close.
                for (int lnCopyindex = 0; lnCopyindex <= tnTotcopies - 1; lnCopyindex++)
                {
                    // Each copy starts again on page 1 with cleared sums, so no totals carry from
                    // one copy into the next.
                    lnPlineno = 0;
                    lnPageno = 1;
                    lnGroupLevelNow = 0;
                    lnFinalLevelNow = 0;
                    lnGroupLevelDue = 0; lnFinalLevelDue = 0; lnGroupReservesOwnAc = 0; lnFinalReservesOwnAc = 0; lnGroupReserves50 = 0; lnFinalReserves50 = 0;
                    lnGroupReserves100 = 0; lnFinalReserves100 = 0; lnGroupGPL = 0; lnFinalGPL = 0; lnGroupRPL = 0; lnFinalRPL = 0;
                    // PrintHeading may set tnPageskip; when it is 1, the page and line counters are
                    // restarted after the first heading.
                    tnPageskip = 0;
                    // Must be set before PrintHeading, which passes it to GetHeading.
                    lcNewLine = 130;
                    PrintHeading(tcClientcode, tcClientName, tcBrCode);
                    if (tnPageskip == 1)
                    {
                        lnPlineno = 0;
                        lnPageno = 1;
                    }
                    foreach (DataRow drDatar in loDataTable.Rows)
                    {
                        llBottomconfirmation = false;
                        // The test runs before the row is written, so the page-break totals cover
                        // only earlier rows. Example: after a heading the counter is 12 +
                        // lnExtraline; with lnPgbreak 60 and lnExtraline 0, a page holds 48 rows,
                        // or 60 on the first page when tnPageskip reset the counter to 0.
                        if (lnPlineno >= lnPgbreak)
                        {
                            // The client code and name come from the row about to be printed on
                            // the new page.
                            PrintPageBreak(drDatar["Clientcode"].ToString(), drDatar["ClientName"].ToString(), "");
                            // The page number must go up before PrintHeading is called, because PrintHeading adds the
                            // filter summary only when the page number is 1 and prints the C.F
                            // line only from page 2 on.
                            lnPageno = lnPageno + 1;
                            PrintHeading(drDatar["Clientcode"].ToString(), drDatar["ClientName"].ToString(), "");
                        }

                        string lnPay;

                        // A zero amount prints as blanks, not 0.00, yet is still summed below. For
                        // example, 1234.5 becomes "1234.50", right-aligned in 13 characters.
                        // InvariantCulture keeps the decimal point a period on any machine
                        // culture.
                        if(Convert.ToDouble(drDatar["LevelNow"])==0)
                            lnPay ="";
                        else
                            lnPay = Convert.ToDouble(drDatar["LevelNow"]).ToString("0.00", CultureInfo.InvariantCulture);

                        string lnChallan;

                        if (Convert.ToDouble(drDatar["LevelDue"]) == 0)
                            lnChallan = "";
                        else
                            lnChallan = Convert.ToDouble(drDatar["LevelDue"]).ToString("0.00", CultureInfo.InvariantCulture);

                        string lnDue;

                        if (Convert.ToDouble(drDatar["ReservesOwnAc"]) == 0)
                            lnDue = "";
                        else
                            lnDue = Convert.ToDouble(drDatar["ReservesOwnAc"]).ToString("0.00", CultureInfo.InvariantCulture);

                        string lnChall;

                        if (Convert.ToDouble(drDatar["Reserves50"]) == 0)
                            lnChall = "";
                        else
                            lnChall = Convert.ToDouble(drDatar["Reserves50"]).ToString("0.00", CultureInfo.InvariantCulture);

                        string lnDuek;

                        if (Convert.ToDouble(drDatar["Reserves100"]) == 0)
                            lnDuek = "";
                        else
                            lnDuek = Convert.ToDouble(drDatar["Reserves100"]).ToString("0.00", CultureInfo.InvariantCulture);

                        string lnGPL;

                        if (Convert.ToDouble(drDatar["GPL"]) == 0)
                            lnGPL = "";
                        else
                            lnGPL = Convert.ToDouble(drDatar["GPL"]).ToString("0.00", CultureInfo.InvariantCulture);

                        string lnRPLAmtDue;

                        if (Convert.ToDouble(drDatar["RPL"]) == 0)
                            lnRPLAmtDue = "";
                        else
                            lnRPLAmtDue = Convert.ToDouble(drDatar["RPL"]).ToString("0.00", CultureInfo.InvariantCulture);


                        // Fixed-width row: the code is trimmed and cut or padded to 11 characters
                        // and the name to 30. The amounts follow, right-aligned in widths 13, 12,
                        // 14, 13, 13, 14 and 14, with RPL before GPL, then a trailing space, 135
                        // characters in all. PadLeft never cuts, so an amount wider than its
                        // column pushes the later columns right.
                        string lcRowLine = drDatar["Clientcode"].ToString().Trim().PadRight(11).Substring(0, 11) + drDatar["ClientName"].ToString().Trim().PadRight(30).Substring(0, 30) + lnPay.PadLeft(13) + lnChallan.PadLeft(12) + lnDue.PadLeft(14) + lnChall.PadLeft(13) + lnDuek.PadLeft(13) +
                            lnRPLAmtDue.PadLeft(14) + lnGPL.PadLeft(14)+" ";

                        WritetoFile(lnSameLine, lcRowLine);

                        // Sums use the raw values, so a zero cell that printed blank adds 0, and a
                        // negative amount lowers both sums.
                        lnGroupLevelNow = lnGroupLevelNow + Convert.ToDouble(drDatar["LevelNow"]);
                        lnFinalLevelNow = lnFinalLevelNow + Convert.ToDouble(drDatar["LevelNow"]);
                        lnGroupLevelDue = lnGroupLevelDue + Convert.ToDouble(drDatar["LevelDue"]);
                        lnFinalLevelDue = lnFinalLevelDue + Convert.ToDouble(drDatar["LevelDue"]);
                        lnGroupReservesOwnAc = lnGroupReservesOwnAc + Convert.ToDouble(drDatar["ReservesOwnAc"]);
                        lnFinalReservesOwnAc = lnFinalReservesOwnAc + Convert.ToDouble(drDatar["ReservesOwnAc"]);
                        lnGroupReserves50 = lnGroupReserves50 + Convert.ToDouble(drDatar["Reserves50"]);
                        lnFinalReserves50 = lnFinalReserves50 + Convert.ToDouble(drDatar["Reserves50"]);
                        lnGroupReserves100 = lnGroupReserves100 + Convert.ToDouble(drDatar["Reserves100"]);
                        lnFinalReserves100 = lnFinalReserves100 + Convert.ToDouble(drDatar["Reserves100"]);
                        lnGroupRPL = lnGroupRPL + Convert.ToDouble(drDatar["RPL"]);
                        lnFinalRPL = lnFinalRPL + Convert.ToDouble(drDatar["RPL"]);
                        lnGroupGPL = lnGroupGPL + Convert.ToDouble(drDatar["GPL"]);
                        lnFinalGPL = lnFinalGPL + Convert.ToDouble(drDatar["GPL"]);
                        
                        // Counts one line per row; the page-break test compares this counter with
                        // lnPgbreak.
                        lnPlineno = lnPlineno + 1;
                    }
                    // After the last row of a copy: a rule, the group total, two rules, the final
                    // total, and a closing rule.
                    WritetoFile(1, new string('-', lcNewLine));
                    lcPrintLine = "GROUP TOTAL  " + lnGroupLevelNow.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(46) + lnGroupLevelDue.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnGroupReservesOwnAc.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnGroupReserves50.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(13) + lnGroupReserves100.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(13)
                    + lnGroupRPL.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnGroupGPL.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14);

                    WritetoFile(1, lcPrintLine);
                    WritetoFile(1, new string('-', lcNewLine));
                    WritetoFile(1, new string('-', lcNewLine));
                    lcPrintLine1 = "FINAL TOTAL  " + lnFinalLevelNow.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(40) + lnFinalLevelDue.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnFinalReservesOwnAc.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnFinalReserves50.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(13) + lnFinalReserves100.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(13)
                    + lnFinalRPL.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnFinalGPL.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14);

                    WritetoFile(1, lcPrintLine1);
                    // Convert.ToChar(12) is the form-feed character, so it follows the closing
                    // rule on the same line and each copy ends on its own page.
                    WritetoFile(1, (new string('-', lcNewLine)) + Convert.ToChar(12));
                    // lcInitstring1 is written after every copy, the last one included.
                    WritetoFile(1, lcInitstring1);
                }
                // Runs only after the last copy has been written.
                SW.Flush();
                SW.Close();
            }
            /// <summary>
            /// Called for each copy's first page and after every page break. Any empty filter field
            /// is overwritten with placeholder text, so later calls see that text rather than an
            /// empty string. It then builds lcDateFrom and, on page 1 only, appends the filter
            /// summary. It prints the heading through GetHeading, adds a C.F. line from page 2 on,
            /// and sets the line counter for the rows that follow.
            /// </summary>
            private void PrintHeading(string DN, string NN, string FN)
            {
                if (tcExchangecode == string.Empty)
                    tcExchangecode = "Exchangecode #### AND Exchangecode####";
                else
                    tcExchangecode = tcExchangecode;
                if (tcBooktypecode == string.Empty)
                    tcBooktypecode = "TypeofSaleCode #### AND TypeofSaleCode####";
                else
                    tcBooktypecode = tcBooktypecode;
                if (tcZonecode == string.Empty)
                    tcZonecode = "Zonecode #### AND Zonecode####";
                else
                    tcZonecode = tcZonecode;
                if (tcRegioncode == string.Empty)
                    tcRegioncode = "Regioncode #### AND Regioncode####";
                else
                    tcRegioncode = tcRegioncode;
                if (tcBranchcode == string.Empty)
                    tcBranchcode = "Branchcode #### AND Branchcode####";
                else
                    tcBranchcode = tcBranchcode;
                if (tcProductcode == string.Empty)
                    tcProductcode = "Product #### AND Product####";
                else
                    tcProductcode = tcProductcode;
                if (tcTransactioncode == string.Empty)
                    tcTransactioncode = "Trans.Type #### AND Trans.Type####";
                else
                    tcTransactioncode = tcTransactioncode;
                string lcSettleType = string.Empty;

                // A settlement range is added only when an exchange filter was given, that is,
                // when the field does not hold the placeholder text set above.
                if (tcExchangecode != "Exchangecode #### AND Exchangecode####")
                {

                    lcSettleType = "Settlement" + tnSettleFrom + " TO " + tnSettleTo;
                }

                this.lcReportNo = lcReportNo;
                lcReportHeading = "L E D G E R   L E V E L";

                lcReportnumber = "REPORT NO : " + lcReportNo;
                lcDataHeading = "---Name of Member/HU-------";
                lcDataHeading = lcDataHeading + "----Insurer Name(16)-----";
                // Rebuilt on every call, so the filter text added on page 1 does not pile up on
                // later pages. In a custom format, "/" becomes the current culture's date
                // separator.
                lcDateFrom = "Date:" + tdStartdate.ToString("dd/MM/yyyy") + " TO " + tdEnddate.ToString("dd/MM/yyyy") + " ";
                // Exchange Change

                string[] ExStrings = tcExchangecode.Split(',');
                List<string> ExList = new List<string>(ExStrings);
                string ecod = string.Empty;

                // Three or more comma-separated codes are cut to the first three, joined by " AND
                // ": "A,B,C,D" gives "A AND B AND C". One or two codes, such as "A,B", are shown
                // as given. Zone, region and branch below follow the same rule.
                if (ExList.Count > 2)
                {
                    ecod = ExStrings[0] + " AND " + ExStrings[1] + " AND " + ExStrings[2] + "";
                }
                else
                {
                    ecod = tcExchangecode;
                }

                // Zone Change
                string[] ZoStrings = tcZonecode.Split(',');
                List<string> ZoList = new List<string>(ZoStrings);
                string zcod = string.Empty;

                if (ZoList.Count > 2)
                {
                    zcod = ZoStrings[0] + " AND " + ZoStrings[1] + " AND " + ZoStrings[2] + "";
                }
                else
                {
                    zcod = tcZonecode;
                }

                //Region Change 

                string[] ReStrings = tcRegioncode.Split(',');
                List<string> ReList = new List<string>(ReStrings);
                string rcod = string.Empty;

                if (ReList.Count > 2)
                {
                    rcod = ReStrings[0] + " AND " + ReStrings[1] + " AND " + ReStrings[2] + "";
                }
                else
                {
                    rcod = tcRegioncode;
                }

                //Branch Change

                string[] BrStrings = tcBranchcode.Split(',');
                List<string> BrList = new List<string>(BrStrings);
                string brcod = string.Empty;

                if (BrList.Count > 2)
                {
                    brcod = BrStrings[0] + " AND " + BrStrings[1] + " AND " + BrStrings[2] + "";
                }
                else
                {
                    brcod = tcBranchcode;
                }


                //Type of Sale
                string[] BookStrings = tcBooktypecode.Split(';');
                List<string> BookList = new List<string>(BookStrings);
                string tcod = string.Empty;

                // Sale types are split on semicolons, and two or more parts keep only the first
                // two: "X;Y;Z" gives "X AND Y".
                if (BookList.Count > 1)
                {
                    tcod = BookStrings[0] + " AND " + BookStrings[1] + "";
                }
                else
                {
                    tcod = tcBooktypecode;
                }

                //Product
                string[] ProductStrings = tcProductcode.Split(',');
                List<string> ProductList = new List<string>(ProductStrings);
                string pcod = string.Empty;

                // Two or more comma-separated product codes keep only the first two, joined by "
                // AND ".
                if (ProductList.Count > 1)
                {
                    pcod = ProductStrings[0] + " AND " + ProductStrings[1] + "";
                }
                else
                {
                    pcod = tcProductcode;
                }

                // lnPageno is 1 on each copy's first heading, so every copy shows the filter
                // summary once.
                if (lnPageno == 1)
                {
                    lcDateFrom = lcDateFrom + "   Exchange:" + ecod + "   TypeSale:" + tcod + "   Zone:" + zcod + "   Region:" + rcod + "    Branch :" + brcod + "  Proposer:" + tcFirmCode + "  Product:" + pcod + "   TransType:" + tcTransactioncode + lcSettleType + " ";
                }

                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, lcNewLine, true, false, false);

                // From page 2 on, carries forward the same running group totals that
                // PrintPageBreak printed as GROUP TOTAL at the foot of the previous page.
                if (lnPageno >= 2)
                {
                    lcPrintLine = "C.F   " + lnGroupLevelNow.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(41) + lnGroupLevelDue.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnGroupReservesOwnAc.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnGroupReserves50.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(13) + lnGroupReserves100.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(13)
                    + lnGroupRPL.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnGroupGPL.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14);

                    WritetoFile(1, lcPrintLine);
                }
                // The heading counts as 12 lines plus lnExtraline. PrintBody sets the counter to 0
                // after the first heading when tnPageskip is 1.
                lnPlineno = 12 + lnExtraline;
            }

            /// <summary>
            /// Closes a full page by building a GROUP TOTAL line from the running group sums, in
            /// the same layout as the end-of-copy group total, and passing it with the rule width
            /// to GetPageBreak.
            /// </summary>
            private void PrintPageBreak(string DN, string NN, string FN)//Vertical Continue
            {
                lcPrintLine = "GROUP TOTAL  " + lnGroupLevelNow.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(46) + lnGroupLevelDue.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12) + lnGroupReservesOwnAc.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnGroupReserves50.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(13) + lnGroupReserves100.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(13)
                    + lnGroupRPL.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14) + lnGroupGPL.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14);
                GetPageBreak(lcPrintLine, lcNewLine, true);
            }
        }
    }
}
