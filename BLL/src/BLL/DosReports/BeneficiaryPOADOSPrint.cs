/*
 * Writes a fixed-width text report of stock rows grouped by one column. Each group gets a heading
 * line, one detail line per row and a subtotal line. Ledger inherits from DosPrinting the output
 * writer SW, the line and page counters and the heading helpers. Its constructor stores the entity
 * whose exchange name and dates fill every page heading. PrintBody repeats the whole report
 * tnTotcopies times, restarting page numbering for each copy, then flushes and closes SW.
 */
using System;
using System.Linq;
using System.Data; 
using System.Data.SqlClient;
using Model;
using BLL; 
using DAL;

namespace BLL.DosReports
{
    /// <summary>
    /// Holds no state of its own and serves only as the container for the nested Ledger printer.
    /// </summary>
    public class BeneficiaryPOADOSPrint
    {
        #region Constructor
        /// <summary> 
        /// Constructor
        /// </summary>
        public BeneficiaryPOADOSPrint()
        {

        }
        #endregion

        #region Ledger Class
        /// <summary>
        /// class Ledger
        /// </summary>
        public class Ledger : DosPrinting
        {
            /// <summary>
            /// Supplies the exchange name and the four dates printed in every page heading by
            /// PrinitingLogo, so it must be non-null before PrintBody runs.
            /// </summary>
            private BeneficiaryPOAStockEntity objBenPOAStock;

            #region Constructor
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="_objBenPOAStock">BeneficiaryPOAStock Object</param>
            public Ledger(BeneficiaryPOAStockEntity _objBenPOAStock)
            {
                objBenPOAStock = _objBenPOAStock;
                // Inherited flags set at construction, before PrintBody or any heading call reads
                // them.
                gcSetUpRunDate = true;
                gcSetUpRunTime = true;
            }
            #endregion

            /// <summary>
            /// PrintBody(DataTable loDataTable)
            /// 
            /// </summary>
            /// <param name="loDataTable"></param>
            public void PrintBody(DataTable loDataTable)
            {
                // Fifty printed lines per page: once lnPlineno reaches this, the next group or
                // detail line first triggers a page break and a new heading.
                lnPgbreak = 50;
                GetOptionSelect();
                // One full pass per copy; with tnTotcopies of 0 the body never runs and only the
                // flush and close at the end happen.
                for (int i = 0; i <= tnTotcopies - 1; i++)
                {
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;
                    // tnPageskip is cleared before the heading; if it comes back as 1, the
                    // counters are reset again, discarding the 8 lines the heading call added.
                    PrinitingLogo(tcClientcode, tcClientName, tcBrCode); if (tnPageskip == 1) { lnPlineno = 0; lnPageno = 1; }
                    // ToTable with distinct set to true keeps one row per value of the grouping
                    // column, giving the list of groups; each group's rows are then selected from
                    // the full table.
                    DataTable objTableDistinct = loDataTable.DefaultView.ToTable(true, A.QW.NN(7863));
                    foreach (DataRow objDRow in objTableDistinct.Rows)
                    {
                        llBottomconfirmation = false;
                        // Checked before each group heading; after a break the counter is forced
                        // to 7, overriding the 8 that PrinitingLogo adds.
                        if (lnPlineno >= lnPgbreak) { PrintPageBreak(); lnPageno = lnPageno + 1; PrinitingLogo(tcClientcode, tcClientName, tcBrCode); lnPlineno = 7; }
                        // The group value is concatenated directly between fixed prefix and suffix
                        // text to form the DataTable.Select filter expression.
                        DataRow[] objDRows = loDataTable.Select(A.QW.NN(21144) + Convert.ToString(objDRow[A.QW.NN(7863)]) + A.QW.NN(14154));
                        if (objDRows.Length > 0)
                        {
                            // Per-group running totals of the two summed columns, reset for each
                            // group and printed in its subtotal line.
                            double dbGr_Fvalue = 0;
                            double dbFvalue = 0;
                            // Group heading: the first matching row's text column is padded or cut
                            // to exactly 70 characters and the group value to exactly 10, e.g.
                            // 'ABC' becomes 'ABC' followed by 7 spaces.
                            String lsTest1 = A.QW.NN(21175) + Convert.ToString(objDRows[0][A.QW.NN(7886)]).Trim().PadRight(70).Substring(0, 70) + A.QW.NN(21202) + Convert.ToString(objDRow[A.QW.NN(7863)]).Trim().PadRight(10).Substring(0, 10) + A.QW.NN(21239);
                            WritetoFile(lnSameLine, lsTest1);
                            lnPlineno = lnPlineno + 1;
                            DataTable objTableTemp = System.Data.DataTableExtensions.CopyToDataTable(objDRows);
                            foreach (DataRow objDRow1 in objTableTemp.Rows)
                            {
                                // DBNull counts as zero in both totals; the second summed column
                                // is also printed in the detail line below.
                                dbGr_Fvalue = dbGr_Fvalue + ((objDRow1[A.QW.NN(8108)] != DBNull.Value) ? Convert.ToDouble(objDRow1[A.QW.NN(8108)]) : 0);
                                dbFvalue = dbFvalue + ((objDRow1[A.QW.NN(7985)] != DBNull.Value) ? Convert.ToDouble(objDRow1[A.QW.NN(7985)]) : 0);

                                // Detail line of fixed-width fields: two left-aligned text fields
                                // of 10 and 22 characters, then right-aligned numeric fields of
                                // 10, 13, 15, 15, 15, 17, 11 and 15 characters.
                                String lsTest2 = Convert.ToString(objDRow1[A.QW.NN(7909)]).Trim().PadRight(10).Substring(0, 10) + Convert.ToString(objDRow1[A.QW.NN(7930)]).Trim().PadRight(22).Substring(0, 22);
                                // A numeric field is all blanks when its value is DBNull or
                                // exactly zero; otherwise it is formatted, trimmed and
                                // right-aligned, and text longer than the width keeps only its
                                // leftmost characters.
                                lsTest2 = lsTest2 + Convert.ToString((objDRow1[A.QW.NN(7998)] != DBNull.Value) ? Convert.ToString((Convert.ToDouble(objDRow1[A.QW.NN(7998)]) == 0) ? "".PadLeft(10).Substring(0, 10) : Convert.ToString(String.Format(A.QW.NN(21246), Convert.ToDouble(objDRow1[A.QW.NN(7998)]))).Trim().PadLeft(10).Substring(0, 10)) : "".PadLeft(10).Substring(0, 10));
                                lsTest2 = lsTest2 + Convert.ToString((objDRow1[A.QW.NN(8013)] != DBNull.Value) ? Convert.ToString((Convert.ToDouble(objDRow1[A.QW.NN(8013)]) == 0) ? "".PadLeft(13).Substring(0, 13) : Convert.ToString(String.Format(A.QW.NN(21246), Convert.ToDouble(objDRow1[A.QW.NN(8013)]))).Trim().PadLeft(13).Substring(0, 13)) : "".PadLeft(13).Substring(0, 13));
                                lsTest2 = lsTest2 + Convert.ToString((objDRow1[A.QW.NN(8028)] != DBNull.Value) ? Convert.ToString((Convert.ToDouble(objDRow1[A.QW.NN(8028)]) == 0) ? "".PadLeft(15).Substring(0, 15) : Convert.ToString(String.Format(A.QW.NN(21246), Convert.ToDouble(objDRow1[A.QW.NN(8028)]))).Trim().PadLeft(15).Substring(0, 15)) : "".PadLeft(15).Substring(0, 15));
                                lsTest2 = lsTest2 + Convert.ToString((objDRow1[A.QW.NN(8072)] != DBNull.Value) ? Convert.ToString((Convert.ToDouble(objDRow1[A.QW.NN(8072)]) == 0) ? "".PadLeft(15).Substring(0, 15) : Convert.ToString(String.Format(A.QW.NN(21246), Convert.ToDouble(objDRow1[A.QW.NN(8072)]))).Trim().PadLeft(15).Substring(0, 15)) : "".PadLeft(15).Substring(0, 15));
                                lsTest2 = lsTest2 + Convert.ToString((objDRow1[A.QW.NN(7970)] != DBNull.Value) ? Convert.ToString((Convert.ToDouble(objDRow1[A.QW.NN(7970)]) == 0) ? "".PadLeft(15).Substring(0, 15) : Convert.ToString(String.Format(A.QW.NN(21246), Convert.ToDouble(objDRow1[A.QW.NN(7970)]))).Trim().PadLeft(15).Substring(0, 15)) : "".PadLeft(15).Substring(0, 15));
                                lsTest2 = lsTest2 + Convert.ToString((objDRow1[A.QW.NN(7985)] != DBNull.Value) ? Convert.ToString((Convert.ToDouble(objDRow1[A.QW.NN(7985)]) == 0) ? "".PadLeft(17).Substring(0, 17) : Convert.ToString(String.Format(A.QW.NN(21246), Convert.ToDouble(objDRow1[A.QW.NN(7985)]))).Trim().PadLeft(17).Substring(0, 17)) : "".PadLeft(17).Substring(0, 17));
                                // This field alone uses a second format string, in an 11-character
                                // width.
                                lsTest2 = lsTest2 + Convert.ToString((objDRow1[A.QW.NN(8091)] != DBNull.Value) ? Convert.ToString((Convert.ToDouble(objDRow1[A.QW.NN(8091)]) == 0) ? "".PadLeft(11).Substring(0, 11) : Convert.ToString(String.Format(A.QW.NN(21263), Convert.ToDouble(objDRow1[A.QW.NN(8091)]))).Trim().PadLeft(11).Substring(0, 11)) : "".PadLeft(11).Substring(0, 11));
                                lsTest2 = lsTest2 + Convert.ToString((objDRow1[A.QW.NN(8108)] != DBNull.Value) ? Convert.ToString((Convert.ToDouble(objDRow1[A.QW.NN(8108)]) == 0) ? "".PadLeft(15).Substring(0, 15) : Convert.ToString(String.Format(A.QW.NN(21246), Convert.ToDouble(objDRow1[A.QW.NN(8108)]))).Trim().PadLeft(15).Substring(0, 15)) : "".PadLeft(15).Substring(0, 15));
                                lsTest2 = lsTest2 + A.QW.NN(21284);
                                WritetoFile(lnSameLine, lsTest2);
                                lnPlineno = lnPlineno + 1;

                                // Checked after each detail line, so a long group continues on the
                                // next page under a fresh heading.
                                if (lnPlineno >= lnPgbreak) { PrintPageBreak(); lnPageno = lnPageno + 1; PrinitingLogo(tcClientcode, tcClientName, tcBrCode); lnPlineno = 7; }
                            }
                            // Subtotal line: the second total is right-aligned in 117 characters
                            // after a fixed prefix, then the first total in 26; only the 26-wide
                            // part is cut to length.
                            String lsTest3 = A.QW.NN(21289) + Convert.ToString(String.Format(A.QW.NN(21246), dbFvalue)).PadLeft(117) + Convert.ToString(String.Format(A.QW.NN(21246), dbGr_Fvalue)).PadLeft(26).Substring(0, 26) + A.QW.NN(21581);
                            WritetoFile(lnSameLine, lsTest3);
                            lnPlineno += 1;
                        }
                    }
                    // After all groups, a 155-dash rule and a form feed end the copy, so the next
                    // copy starts on a new page.
                    WritetoFile(1, new string('-', 155) + '\f');
                }
                // The output is complete only after this flush, and the closed writer takes no
                // further writes.
                SW.Flush(); SW.Close();
            }
            /// <summary>
            /// Prints the report heading
            /// </summary>
            /// <param name="clientCode"> ClientCode </param>
            /// <param name="clientName">ClientName</param>
            /// <param name="branchCode">BranchCode</param>
            private void PrinitingLogo(String clientCode, String clientName, String branchCode)
            {
                // Rebuilt on every call, since the heading is printed at the start of each copy
                // and after every page break.
                lcReportnumber = A.QW.NN(21881);
                lcReportHeading = A.QW.NN(21906);
                // A blank exchange name falls back to a fixed text; all four entity dates use the
                // same format pattern.
                lcReportHeading = lcReportHeading + string.Format(A.QW.NN(21999), (objBenPOAStock.ExchangeName.Trim() == string.Empty ? A.QW.NN(15958) : objBenPOAStock.ExchangeName), objBenPOAStock.POADate.ToString(A.QW.NN(20460)), objBenPOAStock.MarketRateDate.ToString(A.QW.NN(20460)), objBenPOAStock.StartDate.ToString(A.QW.NN(20460)), objBenPOAStock.EndDate.ToString(A.QW.NN(20460)));
                if (tcReportselect != A.QW.NN(7589)) lcDataHeading = lcDataHeading + lcPitch27  + lcCondensemode;
                lcDataHeading = A.QW.NN(22167);
                lcDataHeading = lcDataHeading + A.QW.NN(22465);
                lcDateFrom = null;
                // Width 155 matches the 155-dash rule written at the end of each copy.
                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 155, false, true, false);
                // Counts the heading as 8 lines; PrintBody overrides this with 7 after a page
                // break in the middle of a copy.
                lnPlineno = lnPlineno + 8;
            }
            /// <summary>
            /// Page break
            /// </summary>
            private void PrintPageBreak()
            {
                // Page break width is 156, one more than the 155 used for the heading and the
                // closing rule.
                GetPageBreak(lcPrintLine, 156, true);
            }
        }
        #endregion
    }
}
