/*
 * Builds a fixed-width bill summary report for printing on top of DosPrinting. PrintBody groups
 * the bill rows by exchange, book type, settlement, bill date and settlement pay date. For each
 * group it writes a heading line, one padded line per bill and a totals block, and it repeats the
 * whole output once per copy. The six running totals are fields shared by the rows of a group and
 * cleared after each totals block. Intialise sets the heading text and is called at the start of
 * each copy and again after each page break that PrintPageBreak writes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Model;



namespace BLL.DosReports
{
    /// <summary>
    /// This is createing the Bill REport
    /// </summary>
    class BillSummaryPrinting
    {
        /// <summary>
        /// Nested report writer; its totals fields carry state from one bill line to the next
        /// within a group.
        /// </summary>
        public class BillSummary : DosPrinting
        {
            /// <summary>
            /// Running sums for the current group, one per amount column; each bill line adds to
            /// them, and they go back to zero after the group's totals line is written.
            /// </summary>
            double lnOpenBalanceTotalDebit = 0;
            double lnOpenBalanceTotalCredit = 0;
            double lnAccountSettlementBalanceTotalDebit = 0;
            double lnAccountSettlementBalanceTotalCredit = 0;
            double lnSCTaxBalanceTotalDrMargin = 0;
            double lnSCTaxBalanceTotalCrMargin = 0;

            public void PrintBody(List<BillSummaryMod> BillDesc, string DateFrom, string DateTo)
            {
                // Rows per page before a break; the check runs only before each bill line, so a
                // group heading or totals block can push a page past 45.
                lnPgbreak = 45;
                GetOptionSelect();

                //Loop trhough the number of copy
                for (int i = 0; i <= tnTotcopies - 1; i++)
                {
                    // Each copy restarts line and page counting, so every copy begins on page 1.
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;

                    if (tnPageskip == 1)
                    {
                        lnPlineno = 0;
                        lnPageno = 1;
                    }
                    //Print the Header.
                    Intialise(DateFrom, DateTo, tcBrCode);

                    //Print the Body.                    
                    var BillSumryLst = (from cllEdt in BillDesc
                                        group cllEdt by new { cllEdt.CEXCHCODE, cllEdt.CBOOKTYPE, cllEdt.NSETTLEMENT, cllEdt.BILLDATE, cllEdt.DSETTLEPAYDATE } into grp
                                        select grp.Key);
                    // Each distinct combination of the five key fields yields one group, in the
                    // order its first row appears in BillDesc.
                    foreach (var x in BillSumryLst)
                    {
                        // Collects the group's bills by comparing all five key fields; the &
                        // operator evaluates every comparison, and a row with a null CEXCHCODE or
                        // CBOOKTYPE would throw in Equals.
                        var lstBillDtls = BillDesc.Where(a => a.CEXCHCODE.Equals(x.CEXCHCODE) & a.CBOOKTYPE.Equals(x.CBOOKTYPE) & a.NSETTLEMENT.Equals(x.NSETTLEMENT) & a.BILLDATE.Equals(x.BILLDATE) &
                                                              a.DSETTLEPAYDATE.Equals(x.DSETTLEPAYDATE)).ToList();

                        // ToShortDateString makes the date format follow the current culture.
                        var billHeader = string.Format("Exch: {0}:{1} Sett: {2}  Trade Dt: {3} Sett. Date {4}", x.CEXCHCODE, x.CBOOKTYPE, x.NSETTLEMENT, x.BILLDATE.ToShortDateString(), x.DSETTLEPAYDATE.ToShortDateString());
                        WritetoFile(lnSameLine, billHeader);
                        WritetoFile(lnSameLine, Environment.NewLine);
                        lnPlineno++;

                        foreach (BillSummaryMod strCallValue in lstBillDtls)
                        {
                            // Checked before each bill line: at 45 or more counted lines the page
                            // break and a fresh heading are written and counting restarts from 0.
                            if (lnPlineno >= lnPgbreak)
                            {
                                //Print Page Break
                                PrintPageBreak();
                                lnPageno = lnPageno + 1;
                                Intialise(DateFrom, DateTo, tcBrCode);
                                lnPlineno = 0;
                            }
                            llBottomconfirmation = false;
                            // Text fields are trimmed, padded right and cut to a fixed width, so a
                            // 35-character client name keeps its first 30 characters; amounts are
                            // formatted to two decimals and padded left to 12 (18 for the last
                            // two), and Substring keeps only the leftmost characters of a longer
                            // number.
                            string lcBillLine = lcPitch27 + lcCondensemode
                                                + Convert.ToString(strCallValue.CCLIENTCODE).Trim().PadRight(11).Substring(0, 11)
                                                + Convert.ToString(strCallValue.CCLIENTNAME).Trim().PadRight(30).Substring(0, 30)
                                                + Convert.ToString(strCallValue.BILLNUMBER).Trim().PadRight(15).Substring(0, 15)
                                                + Convert.ToString("").PadLeft(2)
                                                + Convert.ToString(string.Format("{0:0.00}", strCallValue.BILLDAMOUNT)).Trim().PadLeft(12).Substring(0, 12)
                                                + Convert.ToString(string.Format("{0:0.00}", strCallValue.BILLCAMOUNT)).Trim().PadLeft(12).Substring(0, 12)
                                                + Convert.ToString(string.Format("{0:0.00}", strCallValue.DRMARGIN)).Trim().PadLeft(12).Substring(0, 12)
                                                + Convert.ToString(string.Format("{0:0.00}", strCallValue.CRMARGIN)).Trim().PadLeft(12).Substring(0, 12)
                                                + Convert.ToString(string.Format("{0:0.00}", strCallValue.NFINVALUE)).Trim().PadLeft(18).Substring(0, 18)
                                                + Convert.ToString(string.Format("{0:0.00}", strCallValue.NLEDBALANCE)).Trim().PadLeft(18).Substring(0, 18) + Environment.NewLine;

                            lnOpenBalanceTotalDebit += Convert.ToDouble(strCallValue.BILLDAMOUNT);
                            lnOpenBalanceTotalCredit += Convert.ToDouble(strCallValue.BILLCAMOUNT);
                            lnAccountSettlementBalanceTotalDebit += Convert.ToDouble(strCallValue.DRMARGIN);
                            lnAccountSettlementBalanceTotalCredit += Convert.ToDouble(strCallValue.CRMARGIN);
                            lnSCTaxBalanceTotalDrMargin += Convert.ToDouble(strCallValue.NFINVALUE);
                            lnSCTaxBalanceTotalCrMargin += Convert.ToDouble(strCallValue.NLEDBALANCE);

                            //add the print line too PrintingString
                            WritetoFile(lnSameLine, lcBillLine);
                            lnPlineno = lnPlineno + 1;
                        }

                        // The first total is padded to 70, the 11+30+15+2 text columns plus the
                        // 12-wide debit column, so a debit total of 1500.5 becomes 63 spaces
                        // followed by 1500.50; InvariantCulture keeps the decimal point as '.'.
                        lcPrintLine = lnOpenBalanceTotalDebit.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(70) +
                                      lnOpenBalanceTotalCredit.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(13) +
                                      lnAccountSettlementBalanceTotalDebit.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12) +
                                      lnAccountSettlementBalanceTotalCredit.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12) +
                                      lnSCTaxBalanceTotalDrMargin.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(18) +
                                      lnSCTaxBalanceTotalCrMargin.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(18);
                        WritetoFile(1, new string('-', 150));
                        lnPlineno = lnPlineno + 1;
                        WritetoFile(1, lcPrintLine);
                        lnPlineno = lnPlineno + 1;
                        WritetoFile(1, new string('-', 156));
                        lnPlineno = lnPlineno + 1;
                        // Clearing here makes each totals line cover only its own group.
                        lnOpenBalanceTotalDebit = 0;
                        lnOpenBalanceTotalCredit = 0;
                        lnAccountSettlementBalanceTotalDebit = 0;
                        lnAccountSettlementBalanceTotalCredit = 0;
                        lnSCTaxBalanceTotalDrMargin = 0;
                        lnSCTaxBalanceTotalCrMargin = 0;
                    }
                    // After the last group of a copy, a closing rule is written with character 12,
                    // the ASCII form feed, appended.
                    WritetoFile(1, new string('-', 150) + (char)12);
                }

                // Output from every copy goes through SW, which is flushed and closed only after
                // the copy loop ends.
                SW.Flush();
                SW.Close();
            }
            /// <summary>
            /// Builds the heading from the run date and time flags, the report number ManCode plus
            /// Statement 2, the title, the column header and the DateFrom to DateTo period line,
            /// and passes it to GetHeading at width 150.
            /// </summary>
            private void Intialise(string DateFrom, string DateTo, string BrCode)
            {
                gcSetUpRunDate = true;
                gcSetUpRunTime = true;

                lcReportNo = "Statement 2";
                lcReportnumber = ManCode + lcReportNo;
                lcReportHeading = "BILL SUMMARY REPORT ";
                lcDataHeading = lcPitch27 + lcCondensemode + @"
CLIENT CODE                 CLIENT NAME                      BILL NO              DR. AMT      CR. AMT  DR. MARGIN  CR. MARGIN   FIN. AMT        BAL.AMT
";
                lcDateFrom = "PERIOD   :" + DateFrom + "    TO    " + DateTo;


                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 150, true, true, false);
            }

            /// <summary>
            /// Writes a page break at width 150 through GetPageBreak, passing lcPrintLine, which
            /// holds the latest group's totals line once the first group has finished.
            /// </summary>
            private void PrintPageBreak()
            {
                GetPageBreak(lcPrintLine, 150, true);

            }
        }
    }
}
