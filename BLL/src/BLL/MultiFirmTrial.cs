/*
 * Prints a multi-firm trial balance as a fixed-width text report 202 characters wide. PrintBody
 * loads options and the run date, then for each requested copy writes a header, one line per
 * DataTable row and closing total lines. Whenever the line counter reaches the page-break limit,
 * it calls footerwriting and headerwriting. Row amounts are summed into paired running-total
 * fields that PrintBody, headerwriting and footerwriting all read, so they are zeroed at the start
 * of each copy. Line and page counters, the writer and the report settings are fields not declared
 * here, shared by all three methods.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Data;
using System.Globalization;
using Model;
using BLL;


namespace BLL
{
    /// <summary>
    /// Holds the currency ledger printer as a nested class and has no members of its own.
    /// </summary>
    public class MultiFirmTrial
    {
        #region Currency Ledger Printing.

        /// <summary>
        /// Writes one report per call to PrintBody; the user object given to the constructor is
        /// only used to fetch the run date and time.
        /// </summary>
        public class Ledger : DosPrinting
        {
            public string chkbreakup;
            private modUser currUser;
            public Ledger(modUser vCurrUserObj) { CurrUserObj = vCurrUserObj; }

            private modUser CurrUserObj { get { return currUser; } set { currUser = value; } }
            /// <summary>
            /// Each tot field and its grand partner are zeroed together per copy and both take
            /// every row's value. Each pair therefore holds equal sums; they differ only in how
            /// their total lines are laid out.
            /// </summary>
            private double totOpBal = 0, grandOpBal = 0, totOpBalBD = 0, grandOpBalBD = 0, totDbAmt = 0, grandDbAmt = 0, totDbAmtBD = 0, grandDbAmtBD = 0, totCrAmt = 0;
            private double grandCrAmt = 0, totCrAmtBD = 0, grandCrAmtBD = 0, totAdjAmt = 0, grandAdjAmt = 0, totAdjAmtBD = 0, grandAdjAmtBD = 0, totClBal = 0, grandClBal = 0;
            private double totClBalBD = 0, grandClBalBD = 0, totBalBD = 0, grandBalBD = 0, totBal = 0, grandBal = 0;
            public void PrintBody(DataTable loDataTable)
            {
                GetOptionSelect();
                // Run date and time are fetched once, before the first header of the first copy is
                // built.
                LoadRunDateTime(CurrUserObj);
                // Each pass writes one full copy to the same writer; with tnTotcopies at zero or
                // below nothing is printed, but the writer is still flushed and closed.
                for (int i = 0; i <= tnTotcopies - 1; i++)
                {
                    // Every tot* and grand* field goes back to zero per copy, so each copy
                    // prints the same totals.
                    lnPlineno = 0; totOpBal = 0; grandOpBal = 0; lnPageno = 1; tnPageskip = 0;
                    totOpBalBD = grandOpBalBD = totDbAmt = grandDbAmt = totDbAmtBD = grandDbAmtBD = totCrAmt = grandCrAmt = totCrAmtBD = grandCrAmtBD = 0;
                    totAdjAmt = grandAdjAmt = totAdjAmtBD = grandAdjAmtBD = totClBal = grandClBal = totClBalBD = grandClBalBD = totBalBD = grandBalBD = totBal = grandBal = 0;
                    headerwriting(tcClientcode, tcClientName, tcBrCode);
                    // tnPageskip was just set to 0, so this only fires if headerwriting, or what
                    // it calls, sets it to 1. The line counter then restarts at 0 instead of the
                    // 12 plus lnExtraline set by the header.
                    if (tnPageskip == 1) { lnPlineno = 0; lnPageno = 1; }
                    string lcPrintLine = string.Empty, Bal = string.Empty, cPrintLine = string.Empty;
                    foreach (DataRow row in loDataTable.Rows)
                    {
                        // The check runs before a row is written, so the row that reaches
                        // lnPgbreak is printed as the first line of the new page. The page number
                        // is raised between footer and header so that the header sees page 2 or
                        // more and prints the carried-forward totals.
                        if (lnPlineno >= lnPgbreak)
                        {
                            // footerwriting ignores its three arguments; the client code and name
                            // passed here have no effect on the output.
                            footerwriting(row["ClientCode"].ToString(), row["ClientName"].ToString(), "");
                            lnPageno = lnPageno + 1;
                            headerwriting(row["ClientCode"].ToString(), row["ClientName"].ToString(), "");
                        }
                        string TT = string.Empty;
                        // A zero amount prints as blank space in the detail line, while totals
                        // always print a number such as 0.00. Non-zero values use invariant
                        // grouping, e.g. 1234567.5 becomes "1,234,567.50" and -12.3 becomes
                        // "-12.30".
                        if (Convert.ToDouble(row["LZA_OPBal"]) == 0) TT = "";
                        else
                        { string aOPG = Convert.ToDouble(row["LZA_OPBal"]).ToString("#,##0.00", CultureInfo.InvariantCulture); TT = aOPG; }
                        string UU = string.Empty;
                        if (Convert.ToDouble(row["LZA_OPBalBD"]) == 0) UU = "";
                        else
                        { string bOPG = Convert.ToDouble(row["LZA_OPBalBD"]).ToString("#,##0.00", CultureInfo.InvariantCulture); UU = bOPG; }
                        string VV = string.Empty;
                        if (Convert.ToDouble(row["LZA_DBAmt"]) == 0) VV = "";
                        else
                        { string aBillG = Convert.ToDouble(row["LZA_DBAmt"]).ToString("#,##0.00", CultureInfo.InvariantCulture); VV = aBillG; }
                        string WW = string.Empty;
                        if (Convert.ToDouble(row["LZA_DBAmtBD"]) == 0) WW = "";
                        else
                        { string bBillG = Convert.ToDouble(row["LZA_DBAmtBD"]).ToString("#,##0.00", CultureInfo.InvariantCulture); WW = bBillG; }
                        string bRG = string.Empty;
                        if (Convert.ToDouble(row["LZA_CRAMT"]) == 0) bRG = "";
                        else
                        { string aRG = Convert.ToDouble(row["LZA_CRAMT"]).ToString("#,##0.00", CultureInfo.InvariantCulture); bRG = aRG; }
                        string bCrAmtBD = string.Empty;
                        if (Convert.ToDouble(row["LZA_CRAmtBD"]) == 0) bCrAmtBD = "";
                        else
                        { string aCrAmtBD = Convert.ToDouble(row["LZA_CRAmtBD"]).ToString("#,##0.00", CultureInfo.InvariantCulture); bCrAmtBD = aCrAmtBD; }
                        string bAdj = string.Empty;
                        if (Convert.ToDouble(row["LZA_Adjamt"]) == 0) bAdj = "";
                        else
                        { string aAdj = Convert.ToDouble(row["LZA_Adjamt"]).ToString("#,##0.00", CultureInfo.InvariantCulture); bAdj = aAdj; }
                        string bAdjBD = string.Empty;
                        if (Convert.ToDouble(row["LZA_AdjamtBD"]) == 0) bAdjBD = "";
                        else
                        { string aAdjBD = Convert.ToDouble(row["LZA_AdjamtBD"]).ToString("#,##0.00", CultureInfo.InvariantCulture); bAdjBD = aAdjBD; }
                        string bBal3 = string.Empty;
                        if (Convert.ToDouble(row["LZA_CBAL"]) == 0) bBal3 = string.Empty;
                        else { string cBL = Convert.ToDouble(row["LZA_CBAL"]).ToString("#,##0.00", CultureInfo.InvariantCulture); bBal3 = cBL; }
                        string bTBAmt3 = string.Empty;
                        if (Convert.ToDouble(row["LZA_CBALBD"]) == 0) bTBAmt3 = string.Empty;
                        else { string aCBalBD = Convert.ToDouble(row["LZA_CBALBD"]).ToString("#,##0.00", CultureInfo.InvariantCulture); bTBAmt3 = aCBalBD; }
                        // The three CBalBD spellings name one column unless the table holds
                        // columns differing only in case, because DataTable column lookup falls
                        // back to a case-insensitive match.
                        string bBalBD = string.Empty;
                        if (Convert.ToDouble(row["LZA_CBalBD"]) == 0) bBalBD = string.Empty;
                        else { string aBalBD = Convert.ToDouble(row["LZA_CBalBD"]).ToString("#,##0.00", CultureInfo.InvariantCulture); bBalBD = aBalBD; }
                        if (Convert.ToDouble(row["LZA_CBalbd"]) == 0) Bal = string.Empty;
                        else { string QL = Convert.ToDouble(row["LZA_CBalbd"]).ToString("#,##0.00", CultureInfo.InvariantCulture); Bal = QL; }
                        string bAccCode = string.Empty;

                        // Code and name are trimmed, padded and cut to exactly 11 and 34
                        // characters, e.g. "ABC" becomes "ABC" plus 8 spaces. The amount columns
                        // use PadLeft, which never truncates, so a value wider than its field
                        // pushes every later column right.
                        lcPrintLine = row["ClientCode"].ToString().Trim().PadRight(11).Substring(0, 11) + row["ClientName"].ToString().Trim().PadRight(34).Substring(0, 34)
                         + TT.PadLeft(13) + UU.PadLeft(15) + VV.PadLeft(12) + WW.PadLeft(12) + bRG.PadLeft(14) + bCrAmtBD.PadLeft(14) + bAdj.PadLeft(12)
                        + bAdjBD.PadLeft(14) + bBal3.PadLeft(10) + bTBAmt3.PadLeft(14) + bBalBD.PadLeft(14) + Bal.PadLeft(14) + bAccCode;

                        // Only detail lines raise lnPlineno; the total lines written after the
                        // loop are not counted toward the page-break limit.
                        WritetoFile(lnSameLine, lcPrintLine);
                        lnPlineno = lnPlineno + 1;
                        // The tot fields are never reset per page, only per copy. The footer and
                        // the next page's Previous Page Total line therefore show running totals
                        // from the first row of the copy, not per-page sums.
                        totOpBal = totOpBal + Convert.ToDouble(row["LZA_OPBal"]);
                        grandOpBal = grandOpBal + Convert.ToDouble(row["LZA_OPBal"]);
                        totOpBalBD = totOpBalBD + Convert.ToDouble(row["LZA_OPBalBD"]);
                        grandOpBalBD = grandOpBalBD + Convert.ToDouble(row["LZA_OPBalBD"]);
                        totDbAmt = totDbAmt + Convert.ToDouble(row["LZA_DBAmt"]);
                        grandDbAmt = grandDbAmt + Convert.ToDouble(row["LZA_DBAmt"]);
                        totDbAmtBD = totDbAmtBD + Convert.ToDouble(row["LZA_DBAmtBD"]);
                        grandDbAmtBD = grandDbAmtBD + Convert.ToDouble(row["LZA_DBAmtBD"]);
                        totCrAmt = totCrAmt + Convert.ToDouble(row["LZA_CRAMT"]);
                        grandCrAmt = grandCrAmt + Convert.ToDouble(row["LZA_CRAMT"]);
                        totCrAmtBD = totCrAmtBD + Convert.ToDouble(row["LZA_CRAmtBD"]);
                        grandCrAmtBD = grandCrAmtBD + Convert.ToDouble(row["LZA_CRAmtBD"]);
                        totAdjAmt = totAdjAmt + Convert.ToDouble(row["LZA_Adjamt"]);
                        grandAdjAmt = grandAdjAmt + Convert.ToDouble(row["LZA_Adjamt"]);
                        totAdjAmtBD = totAdjAmtBD + Convert.ToDouble(row["LZA_AdjamtBD"]);
                        grandAdjAmtBD = grandAdjAmtBD + Convert.ToDouble(row["LZA_AdjamtBD"]);
                        totClBal = totClBal + Convert.ToDouble(row["LZA_CBAL"]);
                        grandClBal = grandClBal + Convert.ToDouble(row["LZA_CBAL"]);
                        totClBalBD = totClBalBD + Convert.ToDouble(row["LZA_CBALBD"]);
                        grandClBalBD = grandClBalBD + Convert.ToDouble(row["LZA_CBALBD"]);
                        totBalBD = totBalBD + Convert.ToDouble(row["LZA_CBalBD"]);
                        grandBalBD = grandBalBD + Convert.ToDouble(row["LZA_CBalBD"]);
                        totBal = totBal + Convert.ToDouble(row["LZA_CBalbd"]);
                        grandBal = grandBal + Convert.ToDouble(row["LZA_CBalbd"]);
                    }
                    cPrintLine = "";
                    // Writes a rule of 202 dashes, matching the report width passed to GetHeading.
                    WritetoFile(1, '-'.ToString().PadRight(202, '-'));
                    // Uses the same column widths as footerwriting, so the final TOTALS line lines
                    // up with the page-break totals.
                    string cTotals = "TOTALS" +
                        totOpBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(48) + totOpBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(15) + totDbAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + totDbAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12)
                        + totCrAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14) + totCrAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14) + totAdjAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + totAdjAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14)
                        + totClBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(10) + totClBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14) + totBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14) + totBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14); cPrintLine = cTotals;
                    WritetoFile(1, cPrintLine); WritetoFile(1, '-'.ToString().PadRight(202, '-'));

                    WritetoFile(1, '-'.ToString().PadRight(202, '-'));
                    // Lays out the second totals line with single-space separators and different
                    // widths from the TOTALS line above. Its values are the grand sums, which
                    // equal the tot sums.
                    string cGrandTotals = "TOTALS               " +
                        grandOpBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(42) + " " + grandOpBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + " " + grandDbAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13) + " " + grandDbAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12)
                        + " " + grandCrAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13) + " " + grandCrAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + " " + grandAdjAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13) + " " + grandAdjAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12)
                        + " " + grandClBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13) + " " + grandClBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + " " + grandBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13) + " " + grandBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13);
                    WritetoFile(1, cGrandTotals);
                    // The form feed after the closing rule ends the copy's last page, so the next
                    // copy starts on a fresh sheet.
                    WritetoFile(1, '-'.ToString().PadRight(202, '-') + '\u000c');
                    WritetoFile(1, lcInitstring1);
                }
                // All copies share one writer, which is flushed and closed only after the last
                // copy has been written.
                SW.Flush(); SW.Close();
            }
            /// <summary>
            /// Builds and emits the page heading, then sets the line counter to 12 plus
            /// lnExtraline, so the heading area is counted toward the page limit. Empty zone,
            /// region and balance-check settings are overwritten with defaults in the shared
            /// fields, so later pages see the defaults too.
            /// </summary>
            private void headerwriting(string clientCode, string clientName, string brCode)
            {
                lcReportNo = lcReportNo;
                switch (lcReportNo)
                { case "BS": lcReportHeading = "Balance Sheet"; break; }
                lcReportnumber = "Report No: " + lcReportNo;
                if (tcZonecode == string.Empty) tcZonecode = "*ALL*"; else tcZonecode = tcZonecode;
                if (tcRegioncode == string.Empty) tcRegioncode = "*ALL*"; else tcRegioncode = tcRegioncode;
                if (tcBalanceCheck == string.Empty) tcBalanceCheck = "B"; else tcBalanceCheck = tcBalanceCheck;
                // Only the BS report resets lcDateFrom here; the zone, region, firm and balance
                // text is then appended to it on every header call.
                switch (lcReportNo)
                {
                    case "BS": lcDateFrom = "From " + tdStartdate.ToString("dd/MM/yyyy") + " to " + tdEnddate.ToString("dd/MM/yyyy") + ";" + " "; break;
                    default: break;
                }
                // More than two zones show only the first three followed by ",....". For example,
                // "N,S,E,W" prints as "N,S,E,....", while "N,S" prints unchanged.
                string[] words = tcZonecode.Split(',');
                List<string> Zones = new List<string>(words); string ZONES = string.Empty;
                if (Zones.Count > 2) ZONES = words[0] + "," + words[1] + "," + words[2] + ",...."; else ZONES = tcZonecode;
                string[] words1 = tcRegioncode.Split(',');
                List<string> Regions = new List<string>(words1); string REGIONS = string.Empty;
                if (Regions.Count > 2) REGIONS = words1[0] + "," + words1[1] + "," + words1[2] + ",...."; else REGIONS = tcRegioncode;
                // tcFirmCode must not be null, since Split is called on it directly.
                string[] Firmcode = tcFirmCode.Split(',');
                List<string> FIRMCODE = new List<string>(Firmcode);
                // Fills up to four firm column captions from the comma list. A blank entry becomes
                // 'NULL' with quotes, while a slot beyond the list keeps NULL without quotes. For
                // example, "F1,,F3" gives F1, 'NULL', F3 and NULL. Entries past the fourth are
                // left out of the captions but still appear in the Firms text.
                string gcFirmcode = "NULL"; string gcFirmcode1 = "NULL"; string gcFirmcode2 = "NULL"; string gcFirmcode3 = "NULL";
                for (int i = 0; i <= FIRMCODE.Count - 1; i++)
                {
                    if (i == 0) { gcFirmcode = string.IsNullOrWhiteSpace(Firmcode.GetValue(0).ToString()) ? "'NULL'" : Firmcode.GetValue(0).ToString(); }
                    else if (i == 1) { gcFirmcode1 = string.IsNullOrWhiteSpace(Firmcode.GetValue(1).ToString()) ? "'NULL'" : Firmcode.GetValue(1).ToString(); }
                    else if (i == 2) { gcFirmcode2 = string.IsNullOrWhiteSpace(Firmcode.GetValue(2).ToString()) ? "'NULL'" : Firmcode.GetValue(2).ToString(); }
                    else if (i == 3) { gcFirmcode3 = string.IsNullOrWhiteSpace(Firmcode.GetValue(3).ToString()) ? "'NULL'" : Firmcode.GetValue(3).ToString(); }
                }
                lcDateFrom = lcDateFrom + "Zones: " + ZONES + ";" + " " + "Regions: " + REGIONS + ";" + " " + "Firms:" + tcFirmCode + ";" + " " + "Trial Balance: " + tcBalanceCheck;
                lcDataHeading = "Account..............Account Name.................." + gcFirmcode + "....." + gcFirmcode1 + "....." + gcFirmcode2 + "....." + gcFirmcode3 + ".........................................Clos Bal";
                // The run of 202 spaces equals the report width passed to GetHeading, placing the
                // DB/CR caption text one full width after the first caption row.
                lcDataHeading = lcDataHeading + " ".PadRight(202) + ".                              .........................DB..........CR..........";
                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 202, true, true, false);
                // Pages after the first start with the running totals carried from earlier pages,
                // using slightly different widths from the TOTALS line.
                if (lnPageno >= 2)
                {
                    lcPrintLine = ".                          Previous Page Total" + totOpBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(45) + totOpBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14)
                + totDbAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13) + totDbAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + totCrAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13)
                + totCrAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13) + totAdjAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + totAdjAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13)
                + totClBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + totClBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13) + totBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + totBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(13);
                    WritetoFile(1, lcPrintLine);
                }
                lnPlineno = 12 + lnExtraline;
            }
            /// <summary>
            /// Hands the running totals line to GetPageBreak with the 202 width; the line uses the
            /// same layout as the final TOTALS line in PrintBody.
            /// </summary>
            private void footerwriting(string clientCode, string clientName, string brCode)
            {
                lcPrintLine = "TOTALS" + totOpBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(48) + totOpBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(15)
                + totDbAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + totDbAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + totCrAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14)
                + totCrAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14) + totAdjAmt.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(12) + totAdjAmtBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14)
                + totClBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(10) + totClBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14) + totBalBD.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14) + totBal.ToString("#,##0.00", CultureInfo.InvariantCulture).PadLeft(14);
                GetPageBreak(lcPrintLine, 202, true);
            }
            /// <summary>
            /// If no run date details are returned, gcSetUpRunDate and gcSetUpRunTime keep whatever
            /// values they already held.
            /// </summary>
            private void LoadRunDateTime(modUser user)
            {
                BLLTrialBalance BLLBT = new BLLTrialBalance(user);
                PrintRunDateTime pSetUp = BLLBT.getRunDateTimeDetails();
                if (pSetUp != null)
                {
                    gcSetUpRunDate = pSetUp.ShowRunDate;
                    gcSetUpRunTime = pSetUp.ShowRunTime;
                }
            }
        }
        #endregion
    }
}
