/*
 * Writes a fixed-width text trial balance from a DataTable, as one or more copies, using the
 * output members of DosPrinting. PrintBody drives the work. For each copy it zeroes the page state
 * and the twelve totals, calls PrintHeader, and writes one line per row. Whenever the line counter
 * reaches lnPgbreak it calls PrintPageFooter and then PrintHeader again. The public field
 * chkbreakup chooses between an 85-column layout with only the two closing balance columns and a
 * 152-column layout with all six amount columns, and all three methods test it the same way so
 * headings, rows and total lines keep matching widths. The running totals are shared fields, which
 * lets the footer print a page subtotal and the next header print a carried-forward line.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Globalization;

namespace BriroRex.BLL
{
    /// <summary>
    /// Holds only the nested Ledger report class; an instance of it carries no state.
    /// </summary>
    public class TrialBalance
    {
        public TrialBalance() { }

        /// <summary>
        /// Report writer for ledger rows. Its totals are instance fields, so two reports printed
        /// through one instance at the same time would share them.
        /// </summary>
        public class Ledger : DosPrinting
        {
            #region "Data  "
            /// <summary>
            /// Layout switch set by the caller before PrintBody. When it equals Fn.fhs1("EW") the
            /// 85-column layout is used; any other value, including null, gives the 152-column
            /// layout.
            /// </summary>
            public string chkbreakup;

            /// <summary>
            /// Two totals per amount column. The Run fields feed the page footer, the
            /// carried-forward line and the subtotal, and the Tot fields feed the final total line.
            /// Each is zeroed only at the start of a copy, so the Run values keep growing across
            /// page breaks within a copy.
            /// </summary>
            double ldRunFOpBal = 0, ldTotFOpBal = 0, ldRunUOpBal = 0, ldTotUOpBal = 0, ldRunFDrAmt = 0, ldTotFDrAmt = 0, ldRunUDrAmt = 0, ldTotUDrAmt = 0, ldRunFClBal = 0, ldTotFClBal = 0, ldRunUClBal = 0, ldTotUClBal = 0;
            #endregion

            #region "Main  "
            public Ledger()
            { }

            //print
            public void PrintBody(DataTable loDataTable)
            {
                // GetOptionSelect runs once, before the copy loop, so whatever it sets up is
                // shared by every copy. If tnTotcopies is zero or less, no copy is written and
                // only the flush and close run.
                GetOptionSelect();
                
                for (int i = 0; i <= tnTotcopies - 1; i++)
                {
                    // Counters and totals are reset per copy, so a second copy starts again at
                    // page 1 with zero totals instead of continuing the first copy's figures.
                    lnPlineno = 0; ldRunFOpBal = 0; ldTotFOpBal = 0; lnPageno = 1; tnPageskip = 0;
                    ldRunUOpBal = 0; ldTotUOpBal = 0; ldRunFDrAmt = 0; ldTotFDrAmt = 0; ldRunUDrAmt = 0; ldTotUDrAmt = 0;
                    ldRunFClBal = 0; ldTotFClBal = 0; ldRunUClBal = 0; ldTotUClBal = 0;

                    // The first header is printed before any row. Because lnPageno is 1 here,
                    // PrintHeader writes no carried-forward line.
                    PrintHeader(tcClientcode, tcClientName, tcBrCode);

                    // tnPageskip is cleared just before the header, so a value of 1 here can only
                    // come from that header call. In that case the line and page counters restart
                    // at 0 and 1, overriding the line count PrintHeader set.
                    if (tnPageskip == 1)
                    {
                        lnPlineno = 0;
                        lnPageno = 1;
                    }

                    string lcPrintstring = string.Empty;
                    string lcPrintstring1 = string.Empty;
                    string lcPrintstring2 = string.Empty;


                    foreach (DataRow dr in loDataTable.Rows)
                    {
                        // The page-break test runs before a row is written, so the triggering row
                        // lands on the next page after the footer and new header. For example,
                        // with lnPgbreak 60 and lnExtraline 0 the header leaves lnPlineno at 12,
                        // so 48 rows fit and the 49th row forces a break.
                        if (lnPlineno >= lnPgbreak)
                        {
                            // The footer prints the running subtotals as they stood before this
                            // row. The new header, with lnPageno now at least 2, repeats them as a
                            // carried-forward line.
                            PrintPageFooter(dr[Fn.fhs1("FDEADFC")].ToString(), dr[Fn.fhs1("WEWDEWD")].ToString(), "");

                            lnPageno = lnPageno + 1;
                            PrintHeader(dr[Fn.fhs1("FDEADFC")].ToString(), dr[Fn.fhs1("WEWDEWD")].ToString(), "");
                        }

                        string lcpFOpBal = string.Empty;
                        if (Convert.ToDouble(dr[Fn.fhs1("FDEADAF")]) == 0) lcpFOpBal = "";
                        else
                        {
                            double ldAmount = Convert.ToDouble(dr[Fn.fhs1("FDEADAF")]);
                            lcpFOpBal = ldAmount.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture);
                        }
                        string lcpUOpBal = string.Empty;
                        if (Convert.ToDouble(dr[Fn.fhs1("FDEADAZ")]) == 0) lcpUOpBal = "";
                        else
                        {
                            double ldAmount = Convert.ToDouble(dr[Fn.fhs1("FDEADAZ")]);
                            lcpUOpBal = ldAmount.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture);
                        }
                        string lcpFDrAmt = string.Empty;
                        if (Convert.ToDouble(dr[Fn.fhs1("FDEADBM")]) == 0) lcpFDrAmt = "";
                        else
                        {
                            double ldAmount = Convert.ToDouble(dr[Fn.fhs1("FDEADBM")]);
                            lcpFDrAmt = ldAmount.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture);
                        }
                        string lcpUDrAmt = string.Empty;
                        if (Convert.ToDouble(dr[Fn.fhs1("FDEADBZ")]) == 0) lcpUDrAmt = "";
                        else
                        {
                            double ldAmount = Convert.ToDouble(dr[Fn.fhs1("FDEADBZ")]);
                            lcpUDrAmt = ldAmount.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture);
                        }
                        string lcpFClBal = string.Empty;
                        if (Convert.ToDouble(dr[Fn.fhs1("FDEADCM")]) == 0) lcpFClBal = "";
                        else
                        {
                            double ldAmount = Convert.ToDouble(dr[Fn.fhs1("FDEADCM")]);
                            lcpFClBal = ldAmount.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture);
                        }

                        // The sixth amount reuses lcPrintstring, which is declared outside the row
                        // loop; it is reassigned on every row, so no value carries over from the
                        // previous row.
                        if (Convert.ToDouble(dr[Fn.fhs1("FDEADDK")]) == 0) lcPrintstring = "";
                        else
                        {
                            double ldAmount = Convert.ToDouble(dr[Fn.fhs1("FDEADDK")]);
                            lcPrintstring = ldAmount.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture);
                        }

                        string lcLine = string.Empty;

                        // Narrow layout: code 11 characters, name 30, then the two closing
                        // balances right-aligned in 17 and 18, which is 76 characters before the
                        // suffix. Only the closing totals are accumulated here, so the opening and
                        // debit totals stay zero in this layout.
                        if (chkbreakup == Fn.fhs1("EW"))
                        {
                            // PadRight followed by Substring(0, n) forces an exact width. A
                            // 5-character code becomes 11 characters with trailing spaces, and a
                            // 40-character name is cut to its first 30, so long values cannot
                            // shift later columns.
                            lcLine = dr[Fn.fhs1("FDEADFC")].ToString().Trim().PadRight(11).Substring(0, 11) + dr[Fn.fhs1("WEWDEWD")].ToString().Trim().PadRight(30).Substring(0, 30) +
                                     lcpFClBal.PadLeft(17) + lcPrintstring.PadLeft(18) + Fn.fhs1("WEWQ");

                            WritetoFile(lnSameLine, lcLine);
                            // Each row counts as one line toward lnPgbreak.
                            lnPlineno = lnPlineno + 1;

                            ldRunFClBal += Convert.ToDouble(dr[Fn.fhs1("FDEADCM")]); ldTotFClBal += Convert.ToDouble(dr[Fn.fhs1("FDEADCM")]);
                            ldRunUClBal += Convert.ToDouble(dr[Fn.fhs1("FDEADDK")]); ldTotUClBal += Convert.ToDouble(dr[Fn.fhs1("FDEADDK")]);
                        }
                        else
                        {
                            // Wide layout: 11 + 34 for code and name, then six amount fields of
                            // 13, 16, 19, 23, 17 and 18, which is 151 characters before the
                            // suffix. PadLeft does not truncate, so an amount longer than its
                            // field pushes the following columns right.
                            lcLine = dr[Fn.fhs1("FDEADFC")].ToString().Trim().PadRight(11).Substring(0, 11) + dr[Fn.fhs1("WEWDEWD")].ToString().Trim().PadRight(34).Substring(0, 34) +
                                     lcpFOpBal.PadLeft(13) + lcpUOpBal.PadLeft(16) + lcpFDrAmt.PadLeft(19) + lcpUDrAmt.PadLeft(23) +
                                     lcpFClBal.PadLeft(17) + lcPrintstring.PadLeft(18) + Fn.fhs1("WEWQ");

                            WritetoFile(lnSameLine, lcLine);
                            lnPlineno = lnPlineno + 1;

                            // Each amount is added to both its Run and its Tot field. The raw
                            // value is read again here, so an amount printed as blanks adds zero.
                            ldRunFOpBal += Convert.ToDouble(dr[Fn.fhs1("FDEADAF")]); ldTotFOpBal += Convert.ToDouble(dr[Fn.fhs1("FDEADAF")]);
                            ldRunUOpBal += Convert.ToDouble(dr[Fn.fhs1("FDEADAZ")]); ldTotUOpBal += Convert.ToDouble(dr[Fn.fhs1("FDEADAZ")]);
                            ldRunFDrAmt += Convert.ToDouble(dr[Fn.fhs1("FDEADBM")]); ldTotFDrAmt += Convert.ToDouble(dr[Fn.fhs1("FDEADBM")]);
                            ldRunUDrAmt += Convert.ToDouble(dr[Fn.fhs1("FDEADBZ")]); ldTotUDrAmt += Convert.ToDouble(dr[Fn.fhs1("FDEADBZ")]);
                            ldRunFClBal += Convert.ToDouble(dr[Fn.fhs1("FDEADCM")]); ldTotFClBal += Convert.ToDouble(dr[Fn.fhs1("FDEADCM")]);
                            ldRunUClBal += Convert.ToDouble(dr[Fn.fhs1("FDEADDK")]); ldTotUClBal += Convert.ToDouble(dr[Fn.fhs1("FDEADDK")]);
                        }
                    }

                    // After the last row of a copy the closing block is written: a rule, the
                    // subtotal from the Run fields, two rules, the grand total from the Tot
                    // fields, then a rule ending in a form feed so the next copy starts on a new
                    // page. These lines skip the page-break test, so they can run past lnPgbreak.
                    lcPrintstring2 = "";

                    if (chkbreakup == Fn.fhs1("EW"))
                    {
                        lcPrintstring1 = "";
                        WritetoFile(1, new string('-', 85));
                        // Built exactly like the narrow footer line in PrintPageFooter, so the
                        // end-of-copy subtotal lines up with the page subtotals.
                        lcPrintstring1 = Fn.fhs1("WEDW") + string.Empty.PadLeft(32) + ldRunFClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(17) +
                                       ldRunUClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(17);
                        WritetoFile(1, lcPrintstring1);

                        WritetoFile(1, new string('-', 85));
                        WritetoFile(1, new string('-', 85));
                        // The grand total inserts Fn.fhs1("WER") between fields and uses smaller
                        // pads than the subtotal. If a row column width changes, this line, the
                        // subtotal, the footer and the carried-forward lines all need matching
                        // changes.
                        lcPrintstring2 = Fn.fhs1("WERSD") + string.Empty.PadLeft(27) + ldTotFClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(16) +
                                        Fn.fhs1("WER") + ldTotUClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(17);
                        WritetoFile(1, lcPrintstring2);
                        WritetoFile(1, new string('-', 85) + '\x000C');
                        WritetoFile(1, lcInitstring1);
                    }
                    else
                    {
                        lcPrintstring1 = "";

                        WritetoFile(1, new string('-', 152));
                        // In the wide layout, the 48-character pad on the first amount covers the
                        // code and name columns instead of a separate blank pad.
                        lcPrintstring1 = Fn.fhs1("WEDW") + ldRunFOpBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(48) +
                                                ldRunUOpBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(16) +
                                                ldRunFDrAmt.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(19) +
                                                ldRunUDrAmt.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(23) +
                                                ldRunFClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(17) +
                                                 ldRunUClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(18);

                        WritetoFile(1, lcPrintstring1);
                        WritetoFile(1, new string('-', 152));
                        WritetoFile(1, new string('-', 152));
                        lcPrintstring2 = Fn.fhs1("WERSD") + ldTotFOpBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(42) +
                                        Fn.fhs1("WER") + ldTotUOpBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(15) +
                                        Fn.fhs1("WER") + ldTotFDrAmt.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(18) +
                                        Fn.fhs1("WER") + ldTotUDrAmt.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(22) +
                                        Fn.fhs1("WER") + ldTotFClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(16) +
                                        Fn.fhs1("WER") + ldTotUClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(17);
                        WritetoFile(1, lcPrintstring2);
                        WritetoFile(1, new string('-', 152) + '\x000C');
                        WritetoFile(1, lcInitstring1);
                    }

                }
                // Flushing and closing happen once, after the last copy, so every copy is written
                // into the same output before it is closed.
                SW.Flush();
                SW.Close();
            }

            /// <summary>
            /// Builds and writes the page heading. This covers the title and date-range text chosen
            /// by lcReportNo, a filter summary, and column headings sized to the layout. From page
            /// 2 on it also writes a carried-forward line of running totals, and it ends by setting
            /// lnPlineno to the header's line count.
            /// </summary>
            private void PrintHeader(string tcCode, string tcName, string tcBranch)
            {
                // An unrecognized lcReportNo leaves lcReportHeading, and in the later switch
                // lcDateFrom, with whatever values they already had.
                switch (lcReportNo)
                {
                    case "ZFC":
                        lcReportHeading = Fn.fhs1("WEEEERWE");
                        break;
                    case "ZFD":
                        lcReportHeading = Fn.fhs1("WEEEERWE  WERWE");
                        break;
                    case "ZFE":
                        lcReportHeading = Fn.fhs1("WE");
                        break;
                    case "ZFF":
                        lcReportHeading = Fn.fhs1("WEEEERWE   WEWERRWE");
                        break;
                    default:
                        break;
                }

                lcReportnumber = Fn.fhs1("EEWR") + lcReportNo;
                // Each empty filter is replaced by a fixed default text. The replacement is stored
                // back into the field, so later headers from this instance see the default rather
                // than an empty string.
                if (tcExchangecode == string.Empty) tcExchangecode = Fn.fhs1("123456"); else tcExchangecode = tcExchangecode;
                if (tcZonecode == string.Empty) tcZonecode = Fn.fhs1("123456"); else tcZonecode = tcZonecode;
                if (tcRegioncode == string.Empty) tcRegioncode = Fn.fhs1("123456"); else tcRegioncode = tcRegioncode;
                if (tcBranchcode == string.Empty) tcBranchcode = Fn.fhs1("123456"); else tcBranchcode = tcBranchcode;
                if (tcProductcode == string.Empty) tcProductcode = Fn.fhs1("123456"); else tcProductcode = tcProductcode;
                if (tcBalanceCheck == string.Empty) tcBalanceCheck = Fn.fhs1("EW"); else tcBalanceCheck = tcBalanceCheck;

                // ZFC gets a different date-range prefix from ZFD, ZFE and ZFF. All four print
                // tdStartdate and tdEnddate in the same format.
                switch (lcReportNo)
                {
                    case "ZFC":
                        lcDateFrom = Fn.fhs1("WEDWDAWFA") + tdStartdate.ToString(Fn.fhs1("WEDWDW")) + Fn.fhs1("WTWW") + tdEnddate.ToString(Fn.fhs1("WEDWDW")) + Fn.fhs1("WEWQ");
                        break;
                    case "ZFD":
                    case "ZFE":
                    case "ZFF":
                        lcDateFrom = Fn.fhs1("WERSSAFA") + tdStartdate.ToString(Fn.fhs1("WEDWDW")) + Fn.fhs1("WTWW") + tdEnddate.ToString(Fn.fhs1("WEDWDW")) + Fn.fhs1("WEWQ");
                        break;
                    default:
                        break;
                }

                string[] lcExCode = tcExchangecode.Split(',');
                List<string> exList = new List<string>(lcExCode);
                string lcExCodelist = string.Empty;

                if (exList.Count > 2)
                {
                    lcExCodelist = lcExCode[0] + Fn.fhs1("WE") + lcExCode[1] + Fn.fhs1("WE") + lcExCode[2] + Fn.fhs1("WEWDW");
                }
                else
                {
                    lcExCodelist = tcExchangecode;
                }

                // A comma list with more than two entries is shortened to its first three entries
                // plus a trailing marker. For example, "N1,N2,N3,N4" shows N1, N2 and N3 joined by
                // Fn.fhs1("WE") and followed by Fn.fhs1("WEWDW"). One or two entries are shown
                // unchanged. Split keeps empty entries, so a trailing comma counts as one entry.
                string[] lcZnCode = tcZonecode.Split(',');
                List<string> znList = new List<string>(lcZnCode);
                string lcZnCodelist = string.Empty;

                if (znList.Count > 2)
                {
                    lcZnCodelist = lcZnCode[0] + Fn.fhs1("WE") + lcZnCode[1] + Fn.fhs1("WE") + lcZnCode[2] + Fn.fhs1("WEWDW");
                }
                else
                {
                    lcZnCodelist = tcZonecode;
                }

                string[] lcRgCode = tcRegioncode.Split(',');
                List<string> rgList = new List<string>(lcRgCode);
                string lcRgCodelist = string.Empty;

                if (rgList.Count > 2)
                {
                    lcRgCodelist = lcRgCode[0] + Fn.fhs1("WE") + lcRgCode[1] + Fn.fhs1("WE") + lcRgCode[2] + Fn.fhs1("WEWDW");
                }
                else
                {
                    lcRgCodelist = tcRegioncode;
                }

                string[] lcBrCode = tcBranchcode.Split(',');
                List<string> brList = new List<string>(lcBrCode);
                string lcBrCodelist = string.Empty;

                if (brList.Count > 2)
                {
                    lcBrCodelist = lcBrCode[0] + Fn.fhs1("WE") + lcBrCode[1] + Fn.fhs1("WE") + lcBrCode[2] + Fn.fhs1("WEWDW");
                }
                else
                {
                    lcBrCodelist = tcBranchcode;
                }

                string[] lcPrCode = tcProductcode.Split(',');
                List<string> prList = new List<string>(lcPrCode);
                string lcPrCodelist = string.Empty;

                // Product codes are shortened once there is more than one entry. For example,
                // "P1,P2,P3" shows only P1 and P2 plus the marker.
                if (prList.Count > 1)
                {
                    lcPrCodelist = lcPrCode[0] + Fn.fhs1("WE") + lcPrCode[1] + Fn.fhs1("WEWDW");
                }
                else
                {
                    lcPrCodelist = tcProductcode;
                }

                // The filter summary is appended to the date-range text, so both reach GetHeading
                // together. tcFirmCode and tcBalanceCheck are inserted as they are.
                lcDateFrom = lcDateFrom + Fn.fhs1("WER EWD") + tcExchangecode + Fn.fhs1("WERWQ") +
                             lcZnCodelist + Fn.fhs1("WEWED") + lcRgCodelist + Fn.fhs1("WEWER") +
                             lcBrCodelist + Fn.fhs1("WERWE") + lcPrCodelist + Fn.fhs1("WER EWR") + tcFirmCode +
                             Fn.fhs1("WER EW") + tcBalanceCheck;

                // The heading text and width (85 or 152) follow the same chkbreakup test as
                // PrintBody, so the heading matches the row layout. The embedded line breaks
                // produce several heading lines.
                if (chkbreakup == Fn.fhs1("EW"))
                {
                    lcDataHeading = Fn.fhs1("WER W\nFDEADFC       WE            WEFDEWD           WEWERRWE        WEWERRWE\nWERW");
                    lcDataHeading = lcDataHeading + Fn.fhs1("WERRWD                     WEWER               WEWER");
                    GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 85, true, true, false);
                }
                else
                {
                    lcDataHeading = Fn.fhs1("WER W\nFDEADFC       WE            WEFDEWD                WE               WE               WE") +
                                             Fn.fhs1("           WEWERRWE               WEWERRWE\nWE       QDADEAEDA   WEWERREJKLA     WERWR WEDWDSD WEESER W") +
                                             Fn.fhs1("ESDWDS    WERWDSSC       WERWDS    WEWDADS   WERDSDWFWDA");

                    GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 152, true, true, false);
                }

                // On continuation pages the running totals so far are written under the heading
                // after Fn.fhs1("WFRS"). The widths are like the footer line, but the first pad is
                // 45 in the wide layout and 29 in the narrow one.
                if (lnPageno >= 2)
                {
                    if (chkbreakup == Fn.fhs1("EW"))
                    {
                        lcPrintLine = Fn.fhs1("WFRS") + string.Empty.PadLeft(29) + ldRunFClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(17) +
                                               ldRunUClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(18);
                        WritetoFile(1, lcPrintLine);
                    }
                    else
                    {
                        lcPrintLine = Fn.fhs1("WFRS") + ldRunFOpBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(45) +
                                            ldRunUOpBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(16) +
                                            ldRunFDrAmt.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(19) +
                                            ldRunUDrAmt.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(23) +
                                            ldRunFClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(17) +
                                            ldRunUClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(18);
                        WritetoFile(1, lcPrintLine);
                    }
                }

                // The line counter is set, not incremented: the header counts as 12 lines plus
                // lnExtraline, so with lnExtraline 0 the first row is counted from 12.
                lnPlineno = 12 + lnExtraline;
            }
            //continue
            private void PrintPageFooter(string tcCode, string tcName, string tcBranch)
            {
                
                    // Builds the running subtotal for the page that is ending and hands it to
                    // GetPageBreak with the layout width. PrintBody calls this before incrementing
                    // lnPageno and printing the next header, so the subtotal belongs to the old
                    // page.
                    if(chkbreakup == Fn.fhs1("EW"))
                    {
                        lcPrintLine = Fn.fhs1("WEDW") + string.Empty.PadLeft(32) + ldRunFClBal.
                                    ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(17) + ldRunUClBal.ToString(Fn.fhs1("BEDS"),
                                    CultureInfo.InvariantCulture).PadLeft(17);

                        GetPageBreak(lcPrintLine, 85, true);
                    }
                    else
                    {
                        lcPrintLine = Fn.fhs1("WEDW") + ldRunFOpBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(48) +
                                            ldRunUOpBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(16) +
                                            ldRunFDrAmt.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(19) +
                                            ldRunUDrAmt.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(23) +
                                            ldRunFClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(17) +
                                            ldRunUClBal.ToString(Fn.fhs1("BEDS"), CultureInfo.InvariantCulture).PadLeft(18);

                        // The width 152 matches the wide row layout, just as 85 above matches the
                        // narrow one.
                        GetPageBreak(lcPrintLine, 152, true);
                    }
                
            }
            #endregion
        }
    }
}
