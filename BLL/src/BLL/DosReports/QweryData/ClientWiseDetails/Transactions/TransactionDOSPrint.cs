/*
 * Writes a transaction report as fixed-width text 174 columns wide, using the members Ledger
 * inherits from DosPrinting, in one of two layouts: grouped by client or grouped by scrip. Each
 * public body method writes the whole report once per copy. It walks the rows in nested groups
 * (client or scrip, then exchange, book type and settlement, then scrip or client with strike and
 * option type), prints one line per row, and calls the private total methods after each group. All
 * methods share the inherited line counter lnPlineno, the page number and the writer SW. Before
 * rows and totals the body methods compare the counter with a 45-line threshold; when it is
 * reached they call PrintPageBreak and then PrintReportHeader. Both body methods finish by
 * flushing and closing SW, so one call produces one finished output.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.DosReports.QweryData.ClientWiseDetails.Transactions
{
    /// <summary>
    /// In this file the class only holds the nested Ledger printer; it has no members of its own
    /// here.
    /// </summary>
    public class TransactionDOSPrint
    {
        /// <summary>
        /// Keeps one report run's state on the instance: the inherited counters and
        /// TotalExchPerClient. The body methods close SW at the end of their run.
        /// </summary>
        public class Ledger : DosPrinting
        {
            /// <summary>
            /// Read only by PrintReportHeader, which prints its FinancialYear after the transaction
            /// date in the heading.
            /// </summary>
            private modUser CurrUserObj { get; set; }
            /// <summary>
            /// Number of distinct exchange, book type and settlement groups in the current client
            /// block (or scrip block in the scrip layout). The body methods recompute it before any
            /// PrintTotalExchange call for that block. PrintTotalExchange uses it to pick its
            /// layout, and the body uses it to decide whether a second, block-level total is
            /// printed.
            /// </summary>
            public int TotalExchPerClient { get; set; }
            /// <summary>
            /// Number of distinct groups inside the current book group, recomputed for each book
            /// group. The client layout groups by scrip name, strike and option type; the scrip
            /// layout groups by client code and name, strike and option type.
            /// </summary>
            public int TotalScripPerClient { get; set; }
            /// <summary>
            /// Only stores the user; this class sets up no output itself.
            /// </summary>
            public Ledger(modUser vCurrUserObj)
            {
                CurrUserObj = vCurrUserObj;
            }
            /// <summary>
            /// Builds the report heading and the column-title line, hands both to the inherited
            /// GetHeading with a width of 174, then advances the line counter. Page-break paths in
            /// the body methods call this again after PrintPageBreak and then overwrite the counter
            /// with their own value.
            /// </summary>
            private void PrintReportHeader(NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria)
            {
                // Every heading this class prints carries the same report number, whatever the
                // form type.
                lcReportnumber = "TR210";
                // The heading text is chosen only for these three form types. For any other
                // FormType, lcReportHeading keeps the value the member already held before the
                // suffix below is added.
                if (_objNotionalPrfLossFilterCriteria.FormType == FormTypeName.ReportGenerator)
                    lcReportHeading = "REPORT GENERATOR";
                else if (_objNotionalPrfLossFilterCriteria.FormType == FormTypeName.UnderlyingReport)
                    lcReportHeading = "UNDERLYING REPORT GENERATOR";
                else if (_objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TNPProfitandLoss)
                    lcReportHeading = "NOTIONAL PROFIT AND LOSS";
                // Appends the transaction date as dd-MMM-yyyy (two-digit day, month abbreviation
                // from the current culture, four-digit year) and the user's financial year.
                lcReportHeading = lcReportHeading + $" FOR {_objNotionalPrfLossFilterCriteria.TransactionDate.ToString("dd-MMM-yyyy")} {CurrUserObj.FinancialYear}";
                // When tcReportselect is "O", no printer codes are added; any other value appends
                // lcPitch27 and lcCondensemode after the heading text.
                if (tcReportselect != "O")
                    lcReportHeading = lcReportHeading + lcPitch27 + lcCondensemode;
                else
                    lcReportHeading = lcReportHeading ?? "";

                // The column-title line is rebuilt from scratch on each call, starting with the
                // same printer codes unless tcReportselect is "O", so repeated headers do not pile
                // up text.
                if (tcReportselect != "O")
                    lcDataHeading = lcPitch27 + lcCondensemode;
                else
                    lcDataHeading = "";

                // Column titles shared by all form types; the codes that follow split them from
                // the form-specific tail.
                lcDataHeading = lcDataHeading + "DATE TYPE  ORDER NO.    TRADE NO.    TIME";
                if (tcReportselect != "O")
                    lcDataHeading = lcDataHeading + lcPitch27 + lcCondensemode;
                else
                    lcDataHeading = lcDataHeading ?? "";

                // Report and underlying generators get strike, option and expiry titles; profit
                // and loss gets call and put columns. Any other form type gets no tail.
                if (_objNotionalPrfLossFilterCriteria.FormType == FormTypeName.ReportGenerator || _objNotionalPrfLossFilterCriteria.FormType == FormTypeName.UnderlyingReport)
                    lcDataHeading = lcDataHeading + "  MARKET RATE" + "  STRIKE" + "    OP" + " EXP DT";
                else if (_objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TNPProfitandLoss)
                    lcDataHeading = lcDataHeading + "  MARKET RATE" + "     CALL" + " EXCER" + "     PUT" + " EXCER";

                // Cleared so GetHeading always receives null for the date-from argument from this
                // class.
                lcDateFrom = null;
                // 174 is the same width used for the page break and for the dash rules written by
                // the body and total methods.
                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 174, false, true, false);
                // Adds 8 lines to the counter for the heading block. On the first header of a copy
                // the counter was just reset to 0, so it reads 8 afterwards unless GetHeading
                // changes it.
                lnPlineno += 8;
            }

            /// <summary>
            /// The lcPrintLine passed here is the class member. It is not the local string of the
            /// same name that the body methods build for each row.
            /// </summary>
            private void PrintPageBreak()
            {
                GetPageBreak(lcPrintLine, 174, true);
            }

            /// <summary>
            /// Prints the client-grouped layout. For each copy it writes a header, then for each
            /// client every book group with a heading line, row lines, scrip subtotals and a book
            /// total, then the client totals and turnover. It ends the copy with a dash rule and a
            /// form feed. The ClientCode argument is not read in this method.
            /// </summary>
            public void PrintBodyByClient(List<TransactionEntity> _listTransactionEntity, NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, string ClientCode )
            {
                // Once the line counter reaches 45, the next row or total first triggers a page
                // break and a fresh header.
                lnPgbreak = 45;
                // Called once before any copy is written; tnTotcopies and tcReportselect are read
                // only after this call.
                GetOptionSelect();
                // Both flags are set to true before the loop, so every copy and every header
                // written after this point sees them set.
                gcSetUpRunDate = true;
                gcSetUpRunTime = true;
                // Runs tnTotcopies times: a value of 2 gives ax1 = 0 and 1. A value of 0 or less
                // writes nothing, but SW is still flushed and closed below.
                for (int ax1 = 0; ax1 <= Convert.ToInt32(tnTotcopies - 1); ax1++)
                {
                    // Resetting the counters for each copy makes every copy start at page 1 with
                    // an empty page.
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;

                    PrintReportHeader(_objNotionalPrfLossFilterCriteria);

                    // Distinct (code, name) pairs, in the order each pair first appears in the
                    // input list.
                    foreach (var ClientGrp in from c in _listTransactionEntity group c by new { ClientCode = c.ClientCode, ClientName = c.ClientName } into CG select CG.Key)
                    {
                        // Rows are then collected by client code alone, using string Equals on the
                        // code converted back to a string.
                        var _listTransactionEntity_Bal = (from p in _listTransactionEntity where p.ClientCode.Equals(Convert.ToString(ClientGrp.ClientCode)) select p).ToList();
                        if (_listTransactionEntity_Bal.Count == 0)
                            continue;
                        if (_listTransactionEntity_Bal.Count > 0)
                        {
                            llBottomconfirmation = false;
                            // This check runs before a client block starts. After the break and
                            // the new header the counter is set to 17; the checks inside the block
                            // use 16.
                            if (lnPlineno >= lnPgbreak)
                            {
                                PrintPageBreak();
                                lnPageno += 1;
                                PrintReportHeader(_objNotionalPrfLossFilterCriteria);
                                lnPlineno = 17;
                            }

                            // This is a deferred query; it is evaluated when the loop below
                            // enumerates it, in the order each book group first appears in the
                            // client's rows.
                            var _listTransactionEntity_Book = (from p in _listTransactionEntity_Bal group p by new { ExchangeName = p.ExchangeName, BookType = p.BookType, Settlement = p.Settlement } into Book select Book.Key);
                            // The same grouping is counted again here so TotalExchPerClient is
                            // already set when PrintTotalExchange runs at the end of each book
                            // group.
                            TotalExchPerClient = (from p in _listTransactionEntity_Bal group p by new { ExchangeName = p.ExchangeName, BookType = p.BookType, Settlement = p.Settlement } into Book select Book.Key).Count();
                            foreach (var BookGrp in _listTransactionEntity_Book)
                            {
                                // All of this client's rows for one exchange, book type and
                                // settlement. The book total is computed from this list.
                                var _listTransactionEntity_Scrip = (from p in _listTransactionEntity_Bal where p.ExchangeName.Equals(BookGrp.ExchangeName) && p.BookType.Equals(BookGrp.BookType) && p.Settlement.Equals(BookGrp.Settlement) select p).ToList();
                                string lcHeading = "";
                                // The negative alignments left-align and pad each field: client
                                // name to 24 characters here and to 17 for the underlying report.
                                // Longer values are not cut. Any other form type leaves the
                                // heading empty, so only lcDoubstrikestart is written.
                                if (_objNotionalPrfLossFilterCriteria.FormType == FormTypeName.ReportGenerator || _objNotionalPrfLossFilterCriteria.FormType == FormTypeName.TNPProfitandLoss)
                                    lcHeading = $"CLIENT :  {_listTransactionEntity_Bal[0].ClientCode} - {_listTransactionEntity_Bal[0].ClientName,-24} {BookGrp.ExchangeName,-3} {BookGrp.BookType,-3} {BookGrp.Settlement,-9}{ lcDoubstrikeend} ";
                                else if (_objNotionalPrfLossFilterCriteria.FormType == FormTypeName.UnderlyingReport)
                                    lcHeading = $"CLIENT :  {_listTransactionEntity_Bal[0].ClientCode} - {_listTransactionEntity_Bal[0].ClientName,-17} {BookGrp.ExchangeName,-3} {BookGrp.BookType,-3} {BookGrp.Settlement,-9}{lcDoubstrikeend} ";
                                // The heading counts as two lines on the page counter.
                                WritetoFile(lnSameLine, lcDoubstrikestart + lcHeading);
                                lnPlineno += 2;

                                // Distinct scrip name, strike and option type groups in first-seen
                                // order. Each group's rows are printed together, and the group
                                // gets a subtotal when it has more than one row.
                                var _listTransactionEntity_ScripGrp = (from p in _listTransactionEntity_Scrip group p by new { ScripName = p.ScripName, StrikePrice = p.StrikePrice, Optiontype = p.Optiontype } into scrip select scrip.Key);
                                TotalScripPerClient = (from p in _listTransactionEntity_Scrip group p by new { ScripName = p.ScripName, StrikePrice = p.StrikePrice, Optiontype = p.Optiontype } into scrip select scrip.Key).Count();
                                foreach (var ScripGrp in _listTransactionEntity_ScripGrp)
                                {
                                    // Rows are matched on the same three values, using Equals on
                                    // each, so every row falls into exactly the group whose key it
                                    // produced.
                                    var _listTransactionEntity_Print = (from p in _listTransactionEntity_Scrip where p.ScripName.Equals(ScripGrp.ScripName) && p.StrikePrice.Equals(ScripGrp.StrikePrice) && p.Optiontype.Equals(ScripGrp.Optiontype) select p).ToList();
                                    foreach (var itemPrint in _listTransactionEntity_Print)
                                    {
                                        llBottomconfirmation = false;
                                        // Page check before every row; after the break the counter
                                        // restarts at 16.
                                        if (lnPlineno >= lnPgbreak)
                                        {
                                            PrintPageBreak();
                                            lnPageno += 1;
                                            PrintReportHeader(_objNotionalPrfLossFilterCriteria);
                                            lnPlineno = 16;
                                        }

                                        // Row lines carry the condense code only when
                                        // tcReportselect is not "O", matching the header.
                                        string lcCondenseModeStr = tcReportselect != "O" ? lcCondensemode : "";
                                        // Expiry is printed only for DER rows. For example, in an
                                        // English culture an expiry of 25 Jan 2024 becomes
                                        // "25-Jan-2024", then "25Jan2024" once the hyphens are
                                        // removed, then "25Jan" after keeping five characters.
                                        // Other book types get five spaces.
                                        string lcExpiry = itemPrint.BookType == "DER" ? itemPrint.ExpiryDate.ToString("dd-MMM-yyyy").Replace("-", "").Trim().PadRight(5).Substring(0, 5) : "".PadRight(5).Substring(0, 5);
                                        // A number longer than 13 characters is replaced by its
                                        // last 12. For example, "12345678901234" becomes
                                        // "345678901234"; a number of exactly 13 characters is
                                        // kept. The row object itself is changed, so the shortened
                                        // value stays on the entity after printing.
                                        itemPrint.OrderNumber = itemPrint.OrderNumber.Length>13 ? itemPrint.OrderNumber.Substring(itemPrint.OrderNumber.Length-12,12) : itemPrint.OrderNumber;
                                        itemPrint.TradeNumber = itemPrint.TradeNumber.Length > 13 ? itemPrint.TradeNumber.Substring(itemPrint.TradeNumber.Length - 12, 12) : itemPrint.TradeNumber;
                                        // Each text column is trimmed, padded and then cut to a
                                        // fixed width; for example, the scrip code is padded to 11
                                        // and cut to its first 10 characters. Numbers print with
                                        // two decimals (four for net rates), show blank when zero,
                                        // and are right-aligned with PadLeft. Substring(0, n)
                                        // keeps the leftmost n characters, so a value wider than
                                        // its column loses its rightmost digits: a market rate of
                                        // 1234.5 prints as "   1234.50" in 10 characters.
                                        string lcPrintLine = $"{lcCondenseModeStr}"
                                          + $"{itemPrint.ScripCode.Trim().PadRight(11).Substring(0, 10)}"
                                          + ' '
                                          + $"{itemPrint.ScripName.Trim().PadRight(18).Substring(0, 17)}"
                                          + ' '
                                          + $"{Convert.ToString(itemPrint.Saudatype).Trim().PadRight(2).Substring(0, 2)}"
                                          + $"{Convert.ToString(itemPrint.OrderNumber).Trim().PadRight(13).Substring(0, 13)}"
                                          + ' '
                                          + $"{Convert.ToString(itemPrint.TradeNumber).Trim().PadRight(12).Substring(0, 12)}"
                                          + ' '
                                          + $"{Convert.ToString(itemPrint.TradeTime).Trim().PadRight(9).Substring(0, 9)}"
                                          + $"{Convert.ToString(itemPrint.MarketRate == 0 ? "" : Convert.ToString(String.Format("{0:0.00}", itemPrint.MarketRate))).Trim().PadLeft(10).Substring(0, 10)}"
                                          + $"{Convert.ToString(itemPrint.StrikePrice == 0 ? "" : Convert.ToString((String.Format("{0:0.00}", itemPrint.StrikePrice)))).Trim().PadLeft(9).Substring(0, 9)}"
                                          + ' '
                                          + $"{Convert.ToString(itemPrint.Optiontype).Trim().PadRight(3).Substring(0, 3)}"
                                          + $"{lcExpiry}"
                                          + ' '
                                          + $"{Convert.ToString(itemPrint.BQuantity == 0 ? "".PadLeft(9).Substring(0, 9) : Convert.ToString((String.Format("{0:0.00}", itemPrint.BQuantity)))).Trim().PadLeft(9).Substring(0, 9)}"
                                          + $"{Convert.ToString(itemPrint.BNetRate == 0 ? "".PadLeft(12).Substring(0, 12) : Convert.ToString((String.Format("{0:0.0000}", itemPrint.BNetRate)))).Trim().PadLeft(12).Substring(0, 12)}"
                                          + $"{Convert.ToString(itemPrint.BAmount == 0 ? "".PadLeft(12).Substring(0, 12) : Convert.ToString((String.Format("{0:0.00}", itemPrint.BAmount)))).Trim().PadLeft(12).Substring(0, 12)}"
                                          + $"{Convert.ToString(itemPrint.SQuantity == 0 ? "".PadLeft(11).Substring(0, 11) : Convert.ToString((String.Format("{0:0.00}", itemPrint.SQuantity)))).Trim().PadLeft(11).Substring(0, 11)}"
                                          + $"{Convert.ToString(itemPrint.SNetRate == 0 ? "".PadLeft(12).Substring(0, 12) : Convert.ToString((String.Format("{0:0.0000}", itemPrint.SNetRate)))).Trim().PadLeft(12).Substring(0, 12)}"
                                          + $"{Convert.ToString(itemPrint.SAmount == 0 ? "".PadLeft(11).Substring(0, 11) : Convert.ToString((String.Format("{0:0.00}", itemPrint.SAmount)))).Trim().PadLeft(11).Substring(0, 11)}"
                                          + $"{Convert.ToString(itemPrint.TotalBrok == 0 ? "".PadLeft(12).Substring(0, 12) : Convert.ToString((String.Format("{0:0.00}", itemPrint.TotalBrok)))).Trim().PadLeft(12).Substring(0, 12)}"
                                          ;
                                        // Character code 15 is appended to every row line, as it
                                        // is to every total line.
                                        lcPrintLine += (new string((char)15, 1));
                                        WritetoFile(lnSameLine, lcPrintLine);
                                        lnPlineno = lnPlineno + 1;
                                    }

                                    // A scrip group with a single row gets no subtotal; with two
                                    // or more rows, a line holding only character 15 is written
                                    // before the subtotal block.
                                    if (_listTransactionEntity_Print.Count > 1)
                                    {
                                        WritetoFile(lnSameLine, (new string((char)15, 1)));
                                        PrintTotalScrip(_listTransactionEntity_Print);
                                    }
                                }

                                // Checked again before the book total because the subtotals above
                                // add several lines without checking.
                                if (lnPlineno >= lnPgbreak)
                                {
                                    PrintPageBreak();
                                    lnPageno += 1;
                                    PrintReportHeader(_objNotionalPrfLossFilterCriteria);
                                    lnPlineno = 16;
                                }
                                // false makes the book total use the single-book layout when the
                                // client has one book group, or the OVERALL layout when there are
                                // several.
                                PrintTotalExchange(_listTransactionEntity_Scrip, false);
                            }

                            // The last book total may have crossed the threshold, so the counter
                            // is checked before the client-level lines.
                            if (lnPlineno >= lnPgbreak)
                            {
                                PrintPageBreak();
                                lnPageno += 1;
                                PrintReportHeader(_objNotionalPrfLossFilterCriteria);
                                lnPlineno = 16;
                            }
                            // With one book group, its total already covers the whole client, so
                            // the client total is printed only when there are two or more.
                            if (TotalExchPerClient > 1)
                                PrintTotalExchange(_listTransactionEntity_Bal, true);
                            // Reads the turnover figures from the client's first row and sums
                            // brokerage over all of the client's rows.
                            PrintTotalTurnover(_listTransactionEntity_Bal);
                            // When PageSkipPerClient is 1, every client starts on a new page. This
                            // includes the last client, so a header is printed before the closing
                            // rule.
                            if (_objNotionalPrfLossFilterCriteria.PageSkipPerClient == 1)
                            {
                                PrintPageBreak();
                                lnPageno += 1;
                                PrintReportHeader(_objNotionalPrfLossFilterCriteria);
                                lnPlineno = 17;
                            }
                        }
                    }
                    // Closes each copy with a 174-dash rule and a form feed; this line does not
                    // advance lnPlineno, which is reset at the start of the next copy.
                    WritetoFile(1, new string('-', 174) + '\f');
                }
                // Flushed and closed once, after all copies. Any output after this call would need
                // the writer to be opened again.
                SW.Flush();
                SW.Close();
            }

            /// <summary>
            /// Prints the same report grouped by scrip instead of by client. The structure matches
            /// PrintBodyByClient, but the inner groups are clients, the column widths differ, and
            /// each copy ends with PrintPageBreak. The ScripCode argument is not read in this
            /// method.
            /// </summary>
            public void PrintBodyByScrip(List<TransactionEntity> _listTransactionEntity, NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, string ScripCode)
            {
                lnPgbreak = 45;
                GetOptionSelect();
                gcSetUpRunDate = true;
                gcSetUpRunTime = true;
                for (int ax1 = 0; ax1 <= Convert.ToInt32(tnTotcopies - 1); ax1++)
                {
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;

                    PrintReportHeader(_objNotionalPrfLossFilterCriteria);

                    // The loop variable is named ClientGrp but holds a distinct (scrip code, scrip
                    // name) pair, in first-seen order.
                    foreach (var ClientGrp in from c in _listTransactionEntity group c by new {  ScripCode = c.ScripCode, ScripName = c.ScripName } into SG select SG.Key)
                    {
                        // Rows are collected by scrip code alone, the same way the client layout
                        // collects by client code.
                        var _listTransactionEntity_Bal = (from p in _listTransactionEntity where p.ScripCode.Equals(Convert.ToString(ClientGrp.ScripCode)) select p).ToList();
                        if (_listTransactionEntity_Bal.Count == 0)
                            continue;
                        if (_listTransactionEntity_Bal.Count > 0)
                        {
                            llBottomconfirmation = false;
                            // Before a scrip block, a page break resets the counter to 17, as in
                            // the client layout.
                            if (lnPlineno >= lnPgbreak)
                            {
                                PrintPageBreak();
                                lnPageno += 1;
                                PrintReportHeader(_objNotionalPrfLossFilterCriteria);
                                lnPlineno = 17;
                            }

                            var _listTransactionEntity_Book = (from p in _listTransactionEntity_Bal group p by new { ExchangeName = p.ExchangeName, BookType = p.BookType, Settlement = p.Settlement } into Book select Book.Key);
                            // In this layout the count is of book groups for the current scrip.
                            // PrintTotalExchange and the block total still read it under the
                            // client-named property.
                            TotalExchPerClient = (from p in _listTransactionEntity_Bal group p by new { ExchangeName = p.ExchangeName, BookType = p.BookType, Settlement = p.Settlement } into Book select Book.Key).Count();
                            foreach (var BookGrp in _listTransactionEntity_Book)
                            {
                                // All of this scrip's rows for one exchange, book type and
                                // settlement; the book total is computed from this list.
                                var _listTransactionEntity_Scrip = (from p in _listTransactionEntity_Bal where p.ExchangeName.Equals(BookGrp.ExchangeName) && p.BookType.Equals(BookGrp.BookType) && p.Settlement.Equals(BookGrp.Settlement) select p).ToList();

                                // This local is named lcDoubstrikestart and hides the inherited
                                // member of the same name inside this block. The scrip heading is
                                // therefore written without the member's code, while the total
                                // methods still use the member.
                                string lcDoubstrikestart = $"SCRIP  :  {_listTransactionEntity_Bal[0].ScripCode}  -  {_listTransactionEntity_Bal[0].ScripName,-24} {BookGrp.ExchangeName,-3} {BookGrp.BookType,-3} {BookGrp.Settlement,-9}";
                                // The heading is always written here, for every form type; the
                                // client layout leaves it empty for form types it does not list.
                                WritetoFile(lnSameLine, lcDoubstrikestart);
                                lnPlineno += 2;

                                // Inside the scrip view, lines are grouped by client code and
                                // name plus strike and option type. Two clients with the same
                                // name stay in separate groups.
                                var _listTransactionEntity_ScripGrp = (from p in _listTransactionEntity_Scrip group p by new { ClientCode = p.ClientCode, ClientName = p.ClientName, StrikePrice = p.StrikePrice, Optiontype = p.Optiontype } into scrip select scrip.Key);
                                // Counted separately from the query above so the property holds
                                // the count before the rows are printed.
                                TotalScripPerClient = (from p in _listTransactionEntity_Scrip group p by new { ClientCode = p.ClientCode, ClientName = p.ClientName, StrikePrice = p.StrikePrice, Optiontype = p.Optiontype } into scrip select scrip.Key).Count();
                                foreach (var ScripGrp in _listTransactionEntity_ScripGrp)
                                {
                                    // Each row is matched on all four key values, so a row appears
                                    // in exactly one client group.
                                    var _listTransactionEntity_Print = (from p in _listTransactionEntity_Scrip where p.ClientCode.Equals(ScripGrp.ClientCode) && p.ClientName.Equals(ScripGrp.ClientName) && p.StrikePrice.Equals(ScripGrp.StrikePrice) && p.Optiontype.Equals(ScripGrp.Optiontype) select p).ToList();

                                    foreach (var itemPrint in _listTransactionEntity_Print)
                                    {
                                        llBottomconfirmation = false;
                                        // Page check before every row; after a break the counter
                                        // restarts at 16, as in the client layout.
                                        if (lnPlineno >= lnPgbreak)
                                        {
                                            PrintPageBreak();
                                            lnPageno += 1;
                                            PrintReportHeader(_objNotionalPrfLossFilterCriteria);
                                            lnPlineno = 16;
                                        }

                                        string lcCondenseModeStr = tcReportselect != "O" ? lcCondensemode : "";
                                        // Same shortening as the client layout, but the columns
                                        // here are narrower. A 12-character order number keeps
                                        // only its first 11 characters, and a 12-character trade
                                        // number only its first 10.
                                        itemPrint.OrderNumber = itemPrint.OrderNumber.Length > 13 ? itemPrint.OrderNumber.Substring(itemPrint.OrderNumber.Length - 12, 12) : itemPrint.OrderNumber;
                                        itemPrint.TradeNumber = itemPrint.TradeNumber.Length > 13 ? itemPrint.TradeNumber.Substring(itemPrint.TradeNumber.Length - 12, 12) : itemPrint.TradeNumber;
                                        // Starts with the client code cut to 7 characters and the
                                        // name to 19 in place of scrip code and name. The amount
                                        // columns are 9 or 10 wide, and the expiry is printed for
                                        // every book type, not only DER.
                                        string lcPrintLine = $"{lcCondenseModeStr}"
                                          + $"{itemPrint.ClientCode.Trim().PadRight(8).Substring(0, 7)}"
                                          + ' '
                                          + $"{itemPrint.ClientName.Trim().PadRight(19).Substring(0, 19)}"
                                          + ' '
                                          + $"{Convert.ToString(itemPrint.Saudatype).Trim().PadRight(2).Substring(0, 2)}"
                                          + $"{Convert.ToString(itemPrint.OrderNumber).Trim().PadRight(11).Substring(0, 11)}"
                                          + ' '
                                          + $"{Convert.ToString(itemPrint.TradeNumber).Trim().PadRight(10).Substring(0, 10)}"
                                          + ' '
                                          + $"{Convert.ToString(itemPrint.TradeTime).Trim().PadRight(9).Substring(0, 9)}"
                                          + $"{Convert.ToString(itemPrint.MarketRate == 0 ? "" : Convert.ToString(String.Format("{0:0.00}", itemPrint.MarketRate))).Trim().PadLeft(10).Substring(0, 10)}"
                                          + $"{Convert.ToString(itemPrint.StrikePrice == 0 ? "" : Convert.ToString((String.Format("{0:0.00}", itemPrint.StrikePrice)))).Trim().PadLeft(9).Substring(0, 9)}"
                                          + ' '
                                          + $"{Convert.ToString(itemPrint.Optiontype).Trim().PadRight(3).Substring(0, 3)}"
                                          + $"{itemPrint.ExpiryDate.ToString("dd-MMM-yyyy").Replace("-", "").Trim().PadRight(5).Substring(0, 5)}"
                                          + ' '
                                          + $"{Convert.ToString(itemPrint.BQuantity == 0 ? "".PadLeft(9).Substring(0, 9) : Convert.ToString((String.Format("{0:0.00}", itemPrint.BQuantity)))).Trim().PadLeft(9).Substring(0, 9)}"
                                          + $"{Convert.ToString(itemPrint.BNetRate == 0 ? "".PadLeft(10).Substring(0, 10) : Convert.ToString((String.Format("{0:0.0000}", itemPrint.BNetRate)))).Trim().PadLeft(10).Substring(0, 10)}"
                                          + $"{Convert.ToString(itemPrint.BAmount == 0 ? "".PadLeft(10).Substring(0, 10) : Convert.ToString((String.Format("{0:0.00}", itemPrint.BAmount)))).Trim().PadLeft(10).Substring(0, 10)}"
                                          + $"{Convert.ToString(itemPrint.SQuantity == 0 ? "".PadLeft(9).Substring(0, 9) : Convert.ToString((String.Format("{0:0.00}", itemPrint.SQuantity)))).Trim().PadLeft(9).Substring(0, 9)}"
                                          + $"{Convert.ToString(itemPrint.SNetRate == 0 ? "".PadLeft(10).Substring(0, 10) : Convert.ToString((String.Format("{0:0.0000}", itemPrint.SNetRate)))).Trim().PadLeft(10).Substring(0, 10)}"
                                          + $"{Convert.ToString(itemPrint.SAmount == 0 ? "".PadLeft(9).Substring(0, 9) : Convert.ToString((String.Format("{0:0.00}", itemPrint.SAmount)))).Trim().PadLeft(9).Substring(0, 9)}"
                                          + $"{Convert.ToString(itemPrint.TotalBrok == 0 ? "".PadLeft(12).Substring(0, 12) : Convert.ToString((String.Format("{0:0.00}", itemPrint.TotalBrok)))).Trim().PadLeft(12).Substring(0, 12)}"
                                          ;
                                        // Like the client layout, each row line ends with
                                        // character 15.
                                        lcPrintLine += (new string((char)15, 1));
                                        WritetoFile(lnSameLine, lcPrintLine);
                                        lnPlineno = lnPlineno + 1;
                                    }

                                    // Subtotals are printed only for client groups with more than
                                    // one row, after a line holding only character 15.
                                    if (_listTransactionEntity_Print.Count > 1)
                                    {
                                        WritetoFile(lnSameLine, (new string((char)15, 1)));
                                        PrintTotalScrip(_listTransactionEntity_Print);
                                    }
                                }

                                // The subtotals add lines without checking, so the counter is
                                // checked before the book total.
                                if (lnPlineno >= lnPgbreak)
                                {
                                    PrintPageBreak();
                                    lnPageno += 1;
                                    PrintReportHeader(_objNotionalPrfLossFilterCriteria);
                                    lnPlineno = 16;
                                }
                                // false gives the single-book layout when this scrip has one book
                                // group, or the OVERALL layout when it has several.
                                PrintTotalExchange(_listTransactionEntity_Scrip, false);
                            }

                            if (lnPlineno >= lnPgbreak)
                            {
                                PrintPageBreak();
                                lnPageno += 1;
                                PrintReportHeader(_objNotionalPrfLossFilterCriteria);
                                lnPlineno = 16;
                            }
                            // The block-level total is printed only when the scrip spans two or
                            // more book groups; PrintTotalTurnover follows either way.
                            if (TotalExchPerClient > 1)
                                PrintTotalExchange(_listTransactionEntity_Bal, true);
                            PrintTotalTurnover(_listTransactionEntity_Bal);
                            // When PageSkipPerClient is 1, each scrip block also starts on a new
                            // page.
                            if (_objNotionalPrfLossFilterCriteria.PageSkipPerClient == 1)
                            {
                                PrintPageBreak();
                                lnPageno += 1;
                                PrintReportHeader(_objNotionalPrfLossFilterCriteria);
                                lnPlineno = 17;
                            }
                        }
                    }
                    // Unlike the client layout, each copy ends with the inherited page break
                    // rather than a dash rule and a form feed.
                    PrintPageBreak();
                }
                // Both layouts flush and close SW only after every copy has been written.
                SW.Flush();
                SW.Close();
            }
            /// <summary>
            /// Prints a two-part total for a list of rows: the turnover (sum of buy amounts) and
            /// the brokerage figure (sum of sell amounts with the sign flipped). Both parts are
            /// joined into one string and written with a single WritetoFile call, plus dash rules.
            /// The layout depends on TotalExchPerClient and IsClientTotal.
            /// </summary>
            private void PrintTotalExchange(List<TransactionEntity> _listTransactionEntity_Total, bool IsClientTotal = false)
            {
                // Rows are split by the sign of Quantity; rows with Quantity 0 are counted in
                // neither sum.
                var _listTransactionEntity_Buy = (from p in _listTransactionEntity_Total where p.Quantity > 0 select p).ToList();
                var _listTransactionEntity_Sell = (from p in _listTransactionEntity_Total where p.Quantity < 0 select p).ToList();
                double dblNetAmt = (from p in _listTransactionEntity_Buy select p.Amount).Sum();
                double dblBrokerage = Convert.ToDouble((from p in _listTransactionEntity_Sell select p.Amount).Sum());
                // Subtracting brokerage times -1 adds the two raw sums. For example, a buy sum of
                // 1000 and a sell sum of -800 give 200; a sell sum of -1200 gives -200.
                double dblInvestAmt = dblNetAmt - dblBrokerage * (-1);

                string PrintLine = "";

                dblNetAmt = Math.Round(dblNetAmt, 2);
                // After this line dblBrokerage holds the negated, rounded sell sum, so a sell sum
                // of -800 prints as 800. dblInvestAmt keeps the unrounded raw total.
                dblBrokerage = Math.Round(dblBrokerage * (-1), 2);

                string descrip = "";
                string PrintLine1 = "";

                // Three cases: a block with one book group (this branch, reached only with
                // IsClientTotal false), a book total when there are several book groups, and the
                // block total after several book groups. Only the first two draw a dash rule above
                // the total.
                if (TotalExchPerClient == 1)
                {
                    WritetoFile(1, new string('-', 174));
                    lnPlineno = lnPlineno + 1;
                    PrintLine1 = PrintLine + lcDoubstrikestart + "TOTAL TURNOVER FOR ";
                    PrintLine1 = PrintLine1 + $"{(dblNetAmt == 0 ? "" : String.Format("{0:0.00}", dblNetAmt)).PadLeft(113).Substring(0, 113)}";
                }
                else if (!IsClientTotal)
                {
                    // The book total for a block with several book groups is labelled OVERALL and
                    // right-aligned in 119 columns, not 113.
                    WritetoFile(1, new string('-', 174));
                    lnPlineno = lnPlineno + 1;
                    PrintLine1 = PrintLine1 + lcDoubstrikestart + "OVERALL TURNOVER FOR ";
                    PrintLine1 = PrintLine1 + $"{(dblNetAmt == 0 ? "" : String.Format("{0:0.00}", dblNetAmt)).PadLeft(119).Substring(0, 119)}";
                }
                else
                {
                    // Block total after several book groups: no dash rule above, same label and
                    // width as the single-book case.
                    PrintLine1 = PrintLine1 + lcDoubstrikestart + "TOTAL TURNOVER FOR ";
                    PrintLine1 = PrintLine1 + $"{(dblNetAmt == 0 ? "" : String.Format("{0:0.00}", dblNetAmt)).PadLeft(113).Substring(0, 113)}";
                }
                // The brokerage is right-aligned in 34 columns in all three cases and blank when
                // it is zero.
                PrintLine1 = PrintLine1 +
                 $"{(dblBrokerage == 0 ? "" : String.Format("{0:0.00}", dblBrokerage)).PadLeft(34).Substring(0, 34)}" + lcDoubstrikeend;
                PrintLine1 = PrintLine1 + (new string((char)15, 1));
                // The BROK/PREM part is appended to the same string, so the turnover and BROK/PREM
                // parts go out in one write and move the counter by one line.
                if (TotalExchPerClient == 1)
                {
                    PrintLine1 = PrintLine1 + lcDoubstrikestart + "OVERALL BROK/PREM ";
                    // The comparison uses the rounded figures. Buy 1000 and brokerage 800 give
                    // "(CR) " with 200 printed; buy 1000 and brokerage 1200 give "(DR) " with
                    // dblInvestAmt = -200 printed negated as 200.
                    if (dblBrokerage > dblNetAmt)
                        descrip = "(DR) ";
                    else
                        descrip = "(CR) ";
                    // A credit prints the total as computed, right-aligned in 98 columns; a debit
                    // prints it negated in 138 columns. A zero total prints blank padding only.
                    if (descrip == "(CR) ")
                        PrintLine1 = PrintLine1 + $"{(dblInvestAmt == 0 ? "" : String.Format("{0:0.00}", dblInvestAmt)).PadLeft(98).Substring(0, 98)}";
                    else
                        PrintLine1 = PrintLine1 + $"{(dblInvestAmt == 0 ? "" : String.Format("{0:0.00}", dblInvestAmt * (-1))).PadLeft(138).Substring(0, 138)}";
                    PrintLine1 = PrintLine1 + descrip + lcDoubstrikeend + (new string((char)15, 1));
                }
                else if (!IsClientTotal)
                {
                    // Same credit and debit rule; only the column widths differ for the OVERALL
                    // layout: 111 and 144.
                    PrintLine1 = PrintLine1 + lcDoubstrikestart + "OVERALL BROK/PREM ";
                    if (dblBrokerage > dblNetAmt)
                        descrip = "(DR) ";
                    else
                        descrip = "(CR) ";
                    if (descrip == "(CR) ")
                        PrintLine1 = PrintLine1 + $"{(dblInvestAmt == 0 ? "" : String.Format("{0:0.00}", dblInvestAmt)).PadLeft(111).Substring(0, 111)}";
                    else
                        PrintLine1 = PrintLine1 + $"{(dblInvestAmt == 0 ? "" : String.Format("{0:0.00}", dblInvestAmt * (-1))).PadLeft(144).Substring(0, 144)}";
                    PrintLine1 = PrintLine1 + descrip + lcDoubstrikeend + (new string((char)15, 1));
                }
                else
                {
                    // Block-total case; it uses the same 98 and 138 widths as the single-book
                    // case.
                    PrintLine1 = PrintLine1 + lcDoubstrikestart + "OVERALL BROK/PREM ";
                    if (dblBrokerage > dblNetAmt)
                        descrip = "(DR) ";
                    else
                        descrip = "(CR) ";
                    if (descrip == "(CR) ")
                        PrintLine1 = PrintLine1 + $"{(dblInvestAmt == 0 ? "" : String.Format("{0:0.00}", dblInvestAmt)).PadLeft(98).Substring(0, 98)}";
                    else
                        PrintLine1 = PrintLine1 + $"{(dblInvestAmt == 0 ? "" : String.Format("{0:0.00}", dblInvestAmt * (-1))).PadLeft(138).Substring(0, 138)}";
                    PrintLine1 = PrintLine1 + descrip + lcDoubstrikeend + (new string((char)15, 1));
                }

                // The joined string is written once and the counter advances by one. The closing
                // dash rule below adds one more line.
                WritetoFile(lnSameLine, PrintLine1);
                lnPlineno = lnPlineno + 1;
                WritetoFile(1, new string('-', 174));
                lnPlineno = lnPlineno + 1;
            }

            /// <summary>
            /// Prints a three-line subtotal for one scrip group in the client layout (one client
            /// group in the scrip layout). It reads buy, sell and net figures from the group's
            /// first row only and derives turnover and net volume from them. The callers pass lists
            /// of two or more rows, so index 0 always exists.
            /// </summary>
            private void PrintTotalScrip(List<TransactionEntity> _listTransactionEntity_Total)
            {
                // Every figure comes from the first row; the other rows in the list are not read
                // by this method.
                double dblBuyVol = _listTransactionEntity_Total[0].BuyVolume;
                double dblBuyQty = _listTransactionEntity_Total[0].BuyQty;
                double dblSellVol = _listTransactionEntity_Total[0].SellVolume;
                double dblSellQty = _listTransactionEntity_Total[0].SellQty;
                double dblBuyAvg = _listTransactionEntity_Total[0].BuyAvg;
                double dblSellAvg = _listTransactionEntity_Total[0].SellAvg;
                // Turnover volume is buy plus sell, and net volume is buy minus sell: buy 5000 and
                // sell 3000 give 8000 and 2000. Quantities, averages and the net quantity are
                // taken from the row as stored.
                double dblTurnVol = dblBuyVol + dblSellVol;
                double dblTurnQty = _listTransactionEntity_Total[0].TotalQty;
                double dblNetVol = dblBuyVol - dblSellVol;
                double dblNetQty = _listTransactionEntity_Total[0].NetQty;
                double dblNetAvg = _listTransactionEntity_Total[0].NetAvg;

                string PrintLine = "";

                // The counter is advanced by two before the first line is written; with the later
                // steps this block adds six lines in all for three writes.
                lnPlineno += 1;
                lnPlineno= lnPlineno + 1;
                PrintLine = PrintLine + lcDoubstrikestart + "TOTAL VOLUME : ";
                // Values here are left-aligned with PadRight and cut to width, unlike the
                // right-aligned row columns; zero prints as blank.
                PrintLine =  PrintLine + $"{(dblBuyVol == 0 ? "" : String.Format("{0:0.00}", dblBuyVol)).Trim().PadRight(27).Substring(0, 27)}";
                PrintLine  =  PrintLine +  "      SALE  :  " ;
                PrintLine  =  PrintLine + $"{(dblSellVol == 0 ? "" : String.Format("{0:0.00}", dblSellVol)).Trim().PadRight(23).Substring(0, 23)}";
                PrintLine  =  PrintLine +  "    TURNOVER  :  " ;
                PrintLine  =  PrintLine + $"{(dblTurnVol == 0 ? "" : String.Format("{0:0.00}", dblTurnVol)).Trim().PadRight(27).Substring(0, 27)}";
                PrintLine =  PrintLine +  "    NET VOLUME :  " ;
                PrintLine  =  PrintLine + $"{(dblNetVol == 0 ? "" : String.Format("{0:0.00}", dblNetVol)).Trim().PadRight(27).Substring(0, 27)}";
                PrintLine += (new string((char)15, 1));
                WritetoFile(lnSameLine, PrintLine);
                lnPlineno = lnPlineno + 1;

                // The second and third lines start without lcDoubstrikestart. The emphasis opened
                // on the first line is closed only at the end of the third.
                PrintLine = "TOTAL  QTY :  ";
                PrintLine = PrintLine + $"{(dblBuyQty == 0 ? "" : String.Format("{0:0.00}", dblBuyQty)).Trim().PadRight(27).Substring(0, 27)}"; 
                PrintLine  = PrintLine +  "      SALE  :  " ;
                PrintLine  =  PrintLine + $"{(dblSellQty == 0 ? "" : String.Format("{0:0.00}", dblSellQty)).Trim().PadRight(23).Substring(0, 23)}";
                PrintLine  =  PrintLine +  "    TURNOVER  :  " ;
                PrintLine  =  PrintLine + $"{(dblTurnQty == 0 ? "" : String.Format("{0:0.00}", dblTurnQty)).Trim().PadRight(27).Substring(0, 27)}";
                PrintLine =  PrintLine +  "    NET QTY    :  " ;
                PrintLine  =  PrintLine + $"{(dblNetQty == 0 ? "" : String.Format("{0:0.00}", dblNetQty)).Trim().PadRight(27).Substring(0, 27)}";
                PrintLine += (new string((char)15, 1));
                WritetoFile(lnSameLine, PrintLine);
                lnPlineno = lnPlineno + 1;

                PrintLine = "AVG PRICE :  " ;
                PrintLine  =  PrintLine + $"{(dblBuyAvg == 0 ? "" : String.Format("{0:0.00}", dblBuyAvg)).Trim().PadRight(27).Substring(0, 27)}";
                PrintLine  =  PrintLine +  "      SALE  :  " ;
                PrintLine  =  PrintLine + $"{(dblSellAvg == 0 ? "" : String.Format("{0:0.00}", dblSellAvg)).Trim().PadRight(23).Substring(0, 23)}";
                // The third line repeats the net volume beside the averages; its label has extra
                // leading spaces compared with the lines above.
                PrintLine  =  PrintLine +  "      NET VOLUME :  " ;
                PrintLine  =  PrintLine + $"{(dblNetVol == 0 ? "" : String.Format("{0:0.00}", dblNetVol)).Trim().PadRight(27).Substring(0, 27)}";
                PrintLine  =  PrintLine +  "    NET AVG    :  " ;
                // lcDoubstrikeend closes the emphasis opened on the first subtotal line.
                PrintLine = PrintLine + $"{(dblNetAvg == 0 ? "" : String.Format("{0:0.00}", dblNetAvg)).Trim().PadRight(27).Substring(0, 27) + lcDoubstrikeend}";
                PrintLine += (new string((char)15, 1));
                // Two more lines are counted before the final write, giving six lines for the
                // whole subtotal.
                lnPlineno = lnPlineno + 1;
                lnPlineno += 1;
                WritetoFile(lnSameLine, PrintLine);
            }

            /// <summary>
            /// Prints one turnover line for a client or scrip block: futures, options and total
            /// turnover taken from the first row, plus brokerage summed over all rows and brokerage
            /// as a percentage of the total turnover.
            /// </summary>
            private void PrintTotalTurnover(List<TransactionEntity> _listTransactionEntity_Total)
            {
                // Total turnover is the first row's cash plus derivatives turnover; the other rows
                // are not read for it.
                double dblTotalTurnover = _listTransactionEntity_Total[0].CashTurnOver + _listTransactionEntity_Total[0].DerTurnOver;
                // Unlike the turnover figures, brokerage is the sum of TotalBrok across every row
                // in the list.
                double dblFutureTurnover = (from p in _listTransactionEntity_Total select p.TotalBrok).Sum();
                double dblCommissionTurnover = Convert.ToDouble(dblFutureTurnover);
                double dblComTurnoverPer = 0;
                // The percentage is computed only when brokerage is positive; otherwise it stays 0
                // and prints blank. For example, brokerage 250 on a turnover of 100000 gives 0.25.
                if (dblCommissionTurnover > 0)
                    dblComTurnoverPer = dblCommissionTurnover * 100 / dblTotalTurnover;

                string PrintLine = "";
                // The counter moves by one, before the single write of this line.
                lnPlineno = lnPlineno + 1;
                PrintLine = PrintLine + lcDoubstrikestart + "TURNOVER - FUTURES :  ";
                 // Futures and options turnover are also read from the first row; each value is
                 // left-aligned and cut to 15 characters, and zero prints as blank.
                 PrintLine  =  PrintLine + $"{(_listTransactionEntity_Total[0].FutureTurnOver == 0 ? "" : String.Format("{0:0.00}", _listTransactionEntity_Total[0].FutureTurnOver)).Trim().PadRight(15).Substring(0, 15)}";
                PrintLine  =  PrintLine +  "           OPTIONS :  " ;
                PrintLine  =  PrintLine + $"{(_listTransactionEntity_Total[0].OptTurnOver == 0 ? "" : String.Format("{0:0.00}", _listTransactionEntity_Total[0].OptTurnOver)).Trim().PadRight(15).Substring(0, 15)}";
                PrintLine  =  PrintLine +  "            TOTAL :  " ;
                PrintLine  =  PrintLine + $"{(dblTotalTurnover == 0 ? "" : String.Format("{0:0.00}", dblTotalTurnover)).Trim().PadRight(15).Substring(0, 15)}";
                PrintLine =  PrintLine +  "           BROKERAGE :  " ;
                PrintLine  =  PrintLine + $"{(dblCommissionTurnover == 0 ? "" : String.Format("{0:0.00}", dblCommissionTurnover)).Trim().PadRight(15).Substring(0, 15)}";
                PrintLine  =  PrintLine +  "           BROK % :  " ;
                // The percentage is cut to 13 characters and followed by lcDoubstrikeend, which
                // closes the emphasis opened at the start of the line.
                PrintLine = PrintLine + $"{(dblComTurnoverPer == 0 ? "" : String.Format("{0:0.00}", dblComTurnoverPer)).Trim().PadRight(13).Substring(0, 13) + lcDoubstrikeend}";
                PrintLine += (new string((char)15, 1));
                WritetoFile(lnSameLine, PrintLine);
            }
        }
    }
}
