using BLL.DosReports.QweryData.ClientWiseDetails.GlobalReports;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.DosReports.QweryData.ClientWiseDetails
{
    /// <summary>
    /// The span margin DOS report that bllClientSpanMargin.getSpanMarginDosFile prints: one block
    /// per client (or per scrip), one line per row with the previous and current span, MVM and
    /// total margin and their differences, a total line per block and a grand total per copy.
    /// Written from its caller in the style of the other DosPrinting reports; its report number,
    /// titles, headings and labels are the product's texts, read from ReportConst like
    /// UltimateStatusDelDOSPrint's (not in the source).
    /// </summary>
    public class SpanMarginDOSPrint
    {
        /// <summary>
        /// Fills lnPgbreak, counters and headings for the base class and writes through
        /// WritetoFile. SW is closed at the end of each print.
        /// </summary>
        public class Ledger : DosPrinting
        {
            /// <summary>
            /// One width is shared by the heading, the rules and the page break.
            /// </summary>
            const int lnWidth = 150;
            private modUser CurrUserObj { get; set; }

            public Ledger(modUser vCurrUserObj)
            {
                CurrUserObj = vCurrUserObj;
            }

            /// <summary>
            /// Prints one block per client. Each line in a block names a scrip.
            /// </summary>
            public void PrintBodyByClient(List<ClientSpanMarginEntity> lstSpanMargin, ClientSpanMarginCriteria objCriteria, string ClientCode)
            {
                PrintBody(lstSpanMargin, objCriteria, true);
            }

            public void PrintBodyByScrip(List<ClientSpanMarginEntity> lstSpanMargin, ClientSpanMarginCriteria objCriteria, string ScripCode)
            {
                PrintBody(lstSpanMargin, objCriteria, false);
            }

            /// <summary>
            /// The headers are written once for each copy. Totals come from the rows themselves,
            /// not from stored totals.
            /// </summary>
            private void PrintBody(List<ClientSpanMarginEntity> lstSpanMargin, ClientSpanMarginCriteria objCriteria, bool byClient)
            {
                // A page break is due once 55 lines are counted.
                lnPgbreak = 55;
                GetOptionSelect();
                gcSetUpRunDate = true;
                gcSetUpRunTime = true;

                // With zero copies nothing is printed, but the writer is still flushed and closed.
                for (int lnCopy = 0; lnCopy < tnTotcopies; lnCopy++)
                {
                    lnPlineno = 0;
                    lnPageno = 1;
                    PrintReportHeader(objCriteria, byClient);

                    // Rows are grouped by code and name together, so one code with two spellings
                    // of its name makes two blocks. Blocks appear in the order each group first
                    // occurs in the list, not sorted.
                    var groups = byClient
                        ? lstSpanMargin.GroupBy(p => new { Code = p.ClientCode, Name = p.ClientName })
                        : lstSpanMargin.GroupBy(p => new { Code = p.ScripCode, Name = p.ScripName });
                    foreach (var group in groups)
                    {
                        // Only the block heading and the row lines check for a page break. The
                        // rules and total lines that follow them never do.
                        if (lnPlineno >= lnPgbreak)
                            PrintPageBreak(objCriteria, byClient);
                        WritetoFile(1, String.Format(byClient ? ReportConst.stSpanMarginClient : ReportConst.stSpanMarginScrip, group.Key.Code, group.Key.Name));
                        foreach (ClientSpanMarginEntity row in group)
                        {
                            if (lnPlineno >= lnPgbreak)
                                PrintPageBreak(objCriteria, byClient);
                            // By client, each line names the scrip. By scrip, each line names the
                            // client code and client name.
                            string lcName = byClient ? row.ScripName : row.ClientCode + " " + row.ClientName;
                            WritetoFile(1, FormatLine(lcName, new[] { row }));
                        }
                        WritetoFile(1, new string('-', lnWidth));
                        // Given the whole group, FormatLine sums its nine columns.
                        WritetoFile(1, FormatLine(ReportConst.stTotal + group.Key.Code, group));
                        WritetoFile(1, new string('-', lnWidth));
                    }
                    // The grand total covers the whole list and is printed once per copy.
                    WritetoFile(1, FormatLine(ReportConst.stGrandTotal, lstSpanMargin));
                    // Char 12 is a form feed; it ends each copy.
                    WritetoFile(1, new string('-', lnWidth) + Convert.ToChar(12));
                }
                SW.Flush();
                SW.Close();
            }

            /// <summary>A name in 30 places, then the sums of the nine margin columns in 13 places each.</summary>
            private static string FormatLine(string lcName, IEnumerable<ClientSpanMarginEntity> rows)
            {
                // The rows are listed once because nine sums enumerate them.
                List<ClientSpanMarginEntity> list = rows.ToList();
                decimal[] values =
                {
                    list.Sum(p => p.PrevSpan), list.Sum(p => p.SpanMargin), list.Sum(p => p.SpanDiff),
                    list.Sum(p => p.PrevMVM), list.Sum(p => p.MVMMargin), list.Sum(p => p.MVMDiff),
                    list.Sum(p => p.PrevTotal), list.Sum(p => p.TotalMargin), list.Sum(p => p.TotalDiff)
                };
                // The name takes exactly 30 places. A null name becomes blanks, and a longer name
                // is cut.
                string lcName30 = (lcName ?? string.Empty).PadRight(30).Substring(0, 30);
                // Each sum uses "0.00" in the invariant culture and is padded to 13 places without
                // cutting. For example, 1234.5 prints as "      1234.50", and nine such values
                // after the name make 147 places.
                return lcName30 + string.Concat(values.Select(v => v.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(13)));
            }

            private void PrintReportHeader(ClientSpanMarginCriteria objCriteria, bool byClient)
            {
                lcReportnumber = ReportConst.stSpanMarginReportNumber;
                lcReportHeading = String.Format(byClient ? ReportConst.stSpanMarginReportHeading : ReportConst.stSpanMarginReportHeadingScrip,
                    objCriteria.TransactionDate.ToString(ConfigAppValue.ddMMMyyyy));
                lcDataHeading = byClient ? ReportConst.stSpanMarginHeading : ReportConst.stSpanMarginHeadingScrip;
                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, null, lnWidth, true, true, false);
            }

            private void PrintPageBreak(ClientSpanMarginCriteria objCriteria, bool byClient)
            {
                // After the break the page number goes up and the line count restarts at 0 before
                // the heading is reprinted.
                GetPageBreak(string.Empty, lnWidth);
                lnPageno += 1;
                lnPlineno = 0;
                PrintReportHeader(objCriteria, byClient);
            }
        }
    }
}
