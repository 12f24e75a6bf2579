/*
 * Builds fixed-width text reports of cash and derivative transactions, grouped either by client or
 * by scrip, using the line writer, page counters and printer strings inherited from DosPrinting.
 * Each print method runs once per copy and walks nested groups: client or scrip, then
 * exchange/book type/NVALLAN, then scrip or client. It writes one padded line per transaction and
 * adds subtotals, group totals and a turnover summary. Page breaks compare the running counter
 * lnPlineno with lnPgbreak; when the limit is reached, the code closes the page through
 * GetUserHeading and reprints the heading built by GetHeadingByClient. The filter's OptionType
 * text picks the heading wording, the column captions and some row columns, and
 * TotalExchPerClient, set by the print loops, decides which labels GetHeadingTotal prints.
 */
namespace BLL.DosReports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Model;

    /// <summary>
    /// Outer holder class whose constructor does nothing; all report logic sits in the nested
    /// Ledger class.
    /// </summary>
    public class CashPlusTransactionDosPrint
    {
        public CashPlusTransactionDosPrint()
        {
        }

        /// <summary>
        /// Report writer built with the current user; a caller then runs PrintBodyByClient or
        /// PrintBodyByScrip, and each of them ends by flushing and closing SW.
        /// </summary>
        public class Ledger : DosPrinting
        {
            /// <summary>
            /// Copied from the filter's SelectedExchange and shown after "EXCH:" in the period
            /// line, cut to 10 characters when longer.
            /// </summary>
            private string lcCode = string.Empty;
            /// <summary>
            /// Copied from the filter's OOWNCODE; with option "Both", a non-blank value decides
            /// through its "BFSL" test whether the period line is rebuilt.
            /// </summary>
            private string lcFibsAccCode = string.Empty;
            private string lcExchange = string.Empty;
            /// <summary>
            /// Copied from SelectedBookType and shown after "BKTP:" in the period line, cut to 10
            /// characters when longer.
            /// </summary>
            private string lcBookType = string.Empty;
            /// <summary>
            /// Copied from SelectedSettlement and printed unshortened after "Settlement No.".
            /// </summary>
            private string lcSettlmentNumber = string.Empty;

            /// <summary>
            /// Keeps the user object whose FinancialYear closes the period line of every heading.
            /// </summary>
            public Ledger(Model.modUser vCurrUserObj)
            {
                this.CurrUserObj = vCurrUserObj;
            }

            /// <summary>
            /// Read only when the period line is built, for its FinancialYear.
            /// </summary>
            private Model.modUser CurrUserObj { get; set; }
            /// <summary>
            /// Number of distinct exchange, book type and NVALLAN combinations in the current
            /// client or scrip group. GetHeadingTotal prints "this client" labels when it is 1, and
            /// the print loops add a combined total only when it exceeds 1.
            /// </summary>
            public int TotalExchPerClient { get; set; }
            /// <summary>
            /// Number of distinct subgroups inside the current exchange group, counted in both
            /// print loops from a second, identical grouping.
            /// </summary>
            public int TotalScripPerClient { get; set; }

            #region HeadingPrinting

            /// <summary>
            /// Rebuilds the report heading, the period line and the column captions from the
            /// filter, then passes them to GetHeading and counts 8 lines. It runs at the start of
            /// each copy and after every page break, in both the client-wise and the scrip-wise
            /// report, so it must give the same result each time it is called.
            /// </summary>
            private void GetHeadingByClient(Model.CashSegmentClientEntitySC _objNotionalPrfLossFilterCriteria)
            {
                this.lcReportnumber = "RPT-CSH-TXN-CLI";
                lcFibsAccCode = _objNotionalPrfLossFilterCriteria.OOWNCODE;
                lcExchange = _objNotionalPrfLossFilterCriteria.FIBSACCT;
                lcCode = _objNotionalPrfLossFilterCriteria.SelectedExchange;
                lcBookType = _objNotionalPrfLossFilterCriteria.SelectedBookType;
                lcSettlmentNumber = _objNotionalPrfLossFilterCriteria.SelectedSettlement;

                // An OptionType outside these four leaves lcReportHeading with its previous value;
                // in Disk mode a null heading is turned into an empty string further down.
                if (_objNotionalPrfLossFilterCriteria.OptionType == "Cash")
                {
                    this.lcReportHeading = "Cash Plus Transactions Report - Client wise";
                }
                else if (_objNotionalPrfLossFilterCriteria.OptionType == "Derivative")
                {
                    this.lcReportHeading = "Derivatives Plus Transactions Report - Client wise";
                }
                else if (_objNotionalPrfLossFilterCriteria.OptionType == "Both")
                {
                    this.lcReportHeading = "Cash & Derivatives Plus Transactions Report - Client wise";
                }
                else if (_objNotionalPrfLossFilterCriteria.OptionType == "Scrip")
                {
                    this.lcReportHeading = "Cash & Derivatives Plus Transactions Report - Script wise";
                }

                // With option "Both" and a non-blank OOWNCODE value, the period line is rebuilt
                // only when that value contains "BFSL"; otherwise lcDateFrom keeps what it held
                // before. With any other option, or "Both" with a blank code, the else branch
                // rebuilds it.
                if (_objNotionalPrfLossFilterCriteria.OptionType == "Both" && !string.IsNullOrWhiteSpace(lcFibsAccCode))
                {
                    if (lcFibsAccCode.Contains("BFSL"))
                    {
                        // Exchange and book-type texts longer than 10 characters are cut to 10 and
                        // marked with "..", so "NSE,BSE,MCX,NCDEX" prints as "NSE,BSE,MC..". Both
                        // texts must be non-null because Length is read. Dates print as
                        // dd-MMM-yyyy.
                        this.lcDateFrom = "EXCH: " + (lcCode.Length > 10 ? lcCode.Substring(0, 10) + ".." : lcCode) + "   BKTP: " + (lcBookType.Length > 10 ? lcBookType.Substring(0, 10) + ".." : lcBookType) + "  Settlement No. " + lcSettlmentNumber + "  Period From " + tdStartdate.ToString("dd-MMM-yyyy") + " to " + tdEnddate.ToString("dd-MMM-yyyy") + "   FinYear: " + CurrUserObj.FinancialYear;
                    }
                }
                else
                {
                    this.lcDateFrom = "EXCH: " + (lcCode.Length > 10 ? lcCode.Substring(0, 10) + ".." : lcCode) + "   BKTP: " + (lcBookType.Length > 10 ? lcBookType.Substring(0, 10) + ".." : lcBookType) + "  Settlement No. " + lcSettlmentNumber + "  Period From " + tdStartdate.ToString("dd-MMM-yyyy") + " to " + tdEnddate.ToString("dd-MMM-yyyy") + "   FinYear: " + CurrUserObj.FinancialYear;
                }

                // For printer output the base class's pitch and condense-mode strings follow the
                // heading text; Disk output gets the plain text only.
                if (this.tcReportselect != "Disk")
                {
                    this.lcReportHeading = this.lcReportHeading + this.lcPitch27 + this.lcCondensemode;
                }
                else
                {
                    this.lcReportHeading = (this.lcReportHeading == null ? "" : this.lcReportHeading);
                }

                if (this.tcReportselect != "Disk")
                {
                    // The data heading starts with the same printer strings when the output is not
                    // Disk, so the captions come out in that mode.
                    this.lcDataHeading = this.lcPitch27 + this.lcCondensemode;
                }
                else
                {
                    this.lcDataHeading = "";
                }

                // Option "Both" gets client-oriented captions; every other option gets the
                // per-trade columns that the print loops fill row by row.
                if (_objNotionalPrfLossFilterCriteria.OptionType == "Both")
                {
                    this.lcDataHeading = this.lcDataHeading + "  Script    Script Name          Client A/c  Client Name          Exch   Booktp     Settlement   SubBrk[%] ";
                }
                else
                {
                    this.lcDataHeading = this.lcDataHeading + "  Symbol    Script Name         Exch  Bktp  Stl  Order Id Trade Id  Tr Time    Mkt Rate  Strk Prc Type Expry Buy Qty    Avg Rate Buy Tur  Sell Quantity   Avg Rate  Sel Tur    NTP";
                }

                // The printer strings are appended again after the captions; in Disk mode a null
                // data heading becomes an empty string instead.
                if (this.tcReportselect != "Disk")
                {
                    this.lcDataHeading = this.lcDataHeading + this.lcPitch27 + this.lcCondensemode;
                }
                else
                {
                    this.lcDataHeading = (this.lcDataHeading == null ? "" : this.lcDataHeading);
                }

                // A trailing caption goes after that second set of printer strings: "Serv Tax" for
                // Scrip, "HeadType SubBrk[%] Service Tax" for Both, "Service Tax" for Cash and
                // "Brkg Tax" for Derivative; any other option adds none.
                if (_objNotionalPrfLossFilterCriteria.OptionType == "Cash" || _objNotionalPrfLossFilterCriteria.OptionType == "Scrip" || _objNotionalPrfLossFilterCriteria.OptionType == "Both")
                {
                    if (_objNotionalPrfLossFilterCriteria.OptionType == "Scrip")
                    {
                        this.lcDataHeading = this.lcDataHeading + " Serv Tax";
                    }
                    else if (_objNotionalPrfLossFilterCriteria.OptionType == "Both")
                    {
                        this.lcDataHeading = this.lcDataHeading + "  HeadType  SubBrk[%] Service Tax";
                    }
                    else
                    {
                        this.lcDataHeading = this.lcDataHeading + "   Service Tax";
                    }
                }
                else if (_objNotionalPrfLossFilterCriteria.OptionType == "Derivative")
                {
                    this.lcDataHeading = this.lcDataHeading + "  Brkg Tax";
                }

                // Width 174 matches the 174-dash rules drawn throughout this class; the three
                // flags are passed to GetHeading unchanged.
                this.GetHeading(this.lcReportnumber, this.lcReportHeading, this.lcDataHeading, this.lcDateFrom, 174, false, true, false);
                // After a page break the callers overwrite this count with 16 or 17, so the 8
                // matters mainly for the first page of each copy.
                this.lnPlineno = this.lnPlineno + 8;
            }

            /// <summary>
            /// Closes the current page with a 174-dash rule via GetPageBreakCustom. With an empty
            /// lcPrintLine the rule carries a form feed; otherwise lcPrintLine is written after the
            /// rule.
            /// </summary>
            private void GetUserHeading()
            {
                this.GetPageBreakCustom(this.lcPrintLine, 174);
            }

            #endregion HeadingPrinting

            #region BodyPrinting by client

            /// <summary>
            /// Writes the client-wise report. For each copy and each client it prints, per
            /// exchange/book type/NVALLAN group, a caption, one row per transaction, scrip
            /// subtotals for scrip groups with several rows, and a group total. It then adds a
            /// combined client total when needed and a turnover summary.
            /// </summary>
            public void PrintBodyByClient(List<Model.CashTransactionSegSC> _listTransactionEntity, Model.CashSegmentClientEntitySC _objNotionalPrfLossFilterCriteria, string ClientCode)
            {
                // Page-break threshold: once lnPlineno reaches 45, the next check starts a new
                // page.
                this.lnPgbreak = 45;
                // GetOptionSelect from the base class runs before the copy loop reads tnTotcopies.
                GetOptionSelect();

                this.gcSetUpRunDate = true;
                this.gcSetUpRunTime = true;

                // One full pass of the report per copy; with tnTotcopies at 0 or less no body is
                // written, but SW is still flushed and closed.
                for (int b = 0; b <= (this.tnTotcopies - 1); b++)
                {
                    // Line, page and skip counters restart for each copy, so page numbering begins
                    // at 1 again.
                    this.lnPlineno = 0;
                    this.lnPageno = 1;
                    this.tnPageskip = 0;

                    this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);
                    // Distinct client code and name pairs; Enumerable.GroupBy keeps the order in
                    // which each key first appears in the list.
                    var _listClient = _listTransactionEntity.GroupBy(DN => new { DN.CCLIENTCODE, DN.CCLIENTNAME }).Select(DN => DN.Key);

                    foreach (var client in _listClient)
                    {
                        // The client's rows are picked by code; ToList lets the same rows be
                        // grouped, counted and indexed several times below.
                        var _listClientEntity = _listTransactionEntity.Where(DN => DN.CCLIENTCODE.Equals(Convert.ToString(client.CCLIENTCODE))).ToList();

                        if (_listClientEntity.Count == 0)
                        { continue; }
                        if (_listClientEntity.Count > 0)
                        {
                            this.llBottomconfirmation = false;
                            // Page break before a client block: close the page, raise the page
                            // number, reprint the heading, then set the counter to 17 for the new
                            // page.
                            if (this.lnPlineno >= this.lnPgbreak)
                            {
                                this.GetUserHeading();
                                this.lnPageno = this.lnPageno + 1;
                                this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);
                                this.lnPlineno = 17;
                            }

                            // Distinct exchange, book type and NVALLAN combinations for the
                            // client; the same grouping is built twice, once to loop over and once
                            // to count into TotalExchPerClient.
                            var _listMergingExchBookType = _listClientEntity.GroupBy(DN => new { DN.CEXCHCODE, DN.CBOOKTYPE, DN.NVALLAN }).Select(DN => DN.Key);

                            var _listExchBook = _listClientEntity.GroupBy(DN => new { DN.CEXCHCODE, DN.CBOOKTYPE, DN.NVALLAN }).Select(DN => DN.Key);
                            this.TotalExchPerClient = _listExchBook.Select(DN => DN).Count();

                            foreach (var exchBook in _listMergingExchBookType)
                            {
                                // Rows of this client that match all three keys of the current
                                // exchange group.
                                var _listTransactionExchBook = _listClientEntity.Where(DN => DN.CEXCHCODE.Equals(exchBook.CEXCHCODE) & DN.CBOOKTYPE.Equals(exchBook.CBOOKTYPE) & DN.NVALLAN.Equals(exchBook.NVALLAN)).ToList();
                                var _lcTotalAmnt = "";

                                // Caption for the group. Option "Scrip" prefixes lcHeaderstart and
                                // adds the sub-broker name and code, while Cash, Both and
                                // Derivative print client and exchange only. An unlisted option
                                // leaves the caption empty, so only the double-strike start string
                                // is written. Client fields come from the client list's first row,
                                // which exists because the list is non-empty.
                                if (_objNotionalPrfLossFilterCriteria.OptionType == "Cash" || _objNotionalPrfLossFilterCriteria.OptionType == "Scrip" || _objNotionalPrfLossFilterCriteria.OptionType == "Both" || _objNotionalPrfLossFilterCriteria.OptionType == "Derivative")
                                {
                                    if (_objNotionalPrfLossFilterCriteria.OptionType == "Scrip")
                                    {
                                        _lcTotalAmnt = this.lcHeaderstart + "Subbroker: {0} {1} Client: [{2} {3}]  Exchange: [{4} {5}]  [{6}]{7}";
                                        _lcTotalAmnt = string.Format(_lcTotalAmnt, _listClientEntity[0].CSUBBROKERNAME, _listClientEntity[0].CSUBCODE, _listClientEntity[0].CCLIENTCODE, _listClientEntity[0].CCLIENTNAME, exchBook.CEXCHCODE, exchBook.CBOOKTYPE, exchBook.NVALLAN, this.lcDoubstrikeend);
                                    }
                                    else
                                    {
                                        _lcTotalAmnt = "Client: [{0} {1}]  Exchange: [{2} {3}]  [{4}]{5}";
                                        _lcTotalAmnt = string.Format(_lcTotalAmnt, _listClientEntity[0].CCLIENTCODE, _listClientEntity[0].CCLIENTNAME, exchBook.CEXCHCODE, exchBook.CBOOKTYPE, exchBook.NVALLAN, this.lcDoubstrikeend);
                                    }
                                }

                                this.WritetoFile(this.lnSameLine, this.lcDoubstrikestart + _lcTotalAmnt);
                                // The caption is counted as 2 lines.
                                this.lnPlineno = this.lnPlineno + 2;

                                // Distinct scrip name, strike price and option type combinations;
                                // TotalScripPerClient gets their count from the duplicate
                                // grouping.
                                var _listClientScrips = _listTransactionExchBook.GroupBy(DN => new { DN.CSCRIPNAME, DN.NSTRIKEPRICE, DN.OPTIONTYPE }).Select(DN => DN.Key);
                                var _listScrips = _listTransactionExchBook.GroupBy(DN => new { DN.CSCRIPNAME, DN.NSTRIKEPRICE, DN.OPTIONTYPE }).Select(DN => DN.Key);
                                this.TotalScripPerClient = _listScrips.Select(DN => DN).Count();

                                foreach (var scrip in _listClientScrips)
                                {
                                    var _listTransactions = _listTransactionExchBook.Where(DN => DN.CSCRIPNAME.Equals(scrip.CSCRIPNAME) & DN.NSTRIKEPRICE.Equals(scrip.NSTRIKEPRICE) & DN.OPTIONTYPE.Equals(scrip.OPTIONTYPE)).ToList();

                                    foreach (var DN in _listTransactions)
                                    {
                                        this.llBottomconfirmation = false;
                                        // Page break inside a scrip group; here the counter resets
                                        // to 16 rather than 17.
                                        if (this.lnPlineno >= this.lnPgbreak)
                                        {
                                            this.GetUserHeading();
                                            this.lnPageno = this.lnPageno + 1;
                                            this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);
                                            this.lnPlineno = 16;
                                        }

                                        // Each row starts with the condense-mode string for
                                        // printer output and with nothing for Disk.
                                        var _lcDispLine = this.tcReportselect != "Disk" ? this.lcCondensemode : "";
                                        var _lcMaturityMonth = "";
                                        // Only book type "Z" fills the expiry column: the literal
                                        // "01 Jan 1999 " is removed from the expiry text, and the
                                        // result is trimmed and kept to 5 characters. Other book
                                        // types get 5 spaces, so the later columns stay aligned.
                                        if (DN.CBOOKTYPE == "Z")
                                        {
                                            _lcMaturityMonth = DN.EXPIRYDATE.ToString().Replace("01 Jan 1999 ", "").Trim().PadRight(5).Substring(0, 5);
                                        }
                                        else
                                        {
                                            _lcMaturityMonth = "".PadRight(5).Substring(0, 5);
                                        }
                                        // Order and trade numbers longer than 13 characters are
                                        // cut to their last 12: a 16-character number keeps
                                        // characters 5 to 16, while a 13-character one stays
                                        // whole. This changes the row object in the caller's list,
                                        // so later copies see the shortened value, which the rule
                                        // then leaves as it is.
                                        DN.CCTCLORDERNUMBER = DN.CCTCLORDERNUMBER.Length > 13 ? DN.CCTCLORDERNUMBER.Substring(DN.CCTCLORDERNUMBER.Length - 12, 12) : DN.CCTCLORDERNUMBER;
                                        DN.CTRADENUMBER = DN.CTRADENUMBER.Length > 13 ? DN.CTRADENUMBER.Substring(DN.CTRADENUMBER.Length - 12, 12) : DN.CTRADENUMBER;
                                        // Fixed-width row. Text fields are trimmed, right-padded
                                        // and cut (scrip code to 10, name to 17, order number to
                                        // 13); numbers are left-padded and cut, and a zero value
                                        // prints as blanks. For example, a BNETRATE of 1234.5
                                        // becomes "1234.50" right-aligned in 12 characters, and
                                        // quantities use no decimals.
                                        var _lcBody = _lcDispLine + DN.CSCRIPCODE.Trim().PadRight(11).Substring(0, 10) + " " + DN.CSCRIPNAME.Trim().PadRight(18).Substring(0, 17) + " " + Convert.ToString(DN.CSAUDATYPE).Trim().PadRight(2).Substring(0, 2) + Convert.ToString(DN.CCTCLORDERNUMBER).Trim().PadRight(13).Substring(0, 13) + " " + Convert.ToString(DN.CTRADENUMBER).Trim().PadRight(12).Substring(0, 12) + " " + Convert.ToString(DN.CTRADETIME).Trim().PadRight(9).Substring(0, 9)
                                                       + Convert.ToString(DN.NMARKETRATE == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", DN.NMARKETRATE))).Trim().PadLeft(10).Substring(0, 10) + Convert.ToString(DN.NSTRIKEPRICE == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", DN.NSTRIKEPRICE))).Trim().PadLeft(9).Substring(0, 9) + " " + Convert.ToString(DN.OPTIONTYPE).Trim().PadRight(3).Substring(0, 3) + _lcMaturityMonth + " " + Convert.ToString(DN.BQUANTITY == 0 ? "".PadLeft(9).Substring(0, 9) : Convert.ToString(string.Format("{0:0}", DN.BQUANTITY))).Trim().PadLeft(9).Substring(0, 9)
                                                       + Convert.ToString(DN.BNETRATE == 0 ? "".PadLeft(12).Substring(0, 12) : Convert.ToString(string.Format("{0:0.00}", DN.BNETRATE))).Trim().PadLeft(12).Substring(0, 12)
                                                       + Convert.ToString(DN.BAMOUNT == 0 ? "".PadLeft(12).Substring(0, 12) : Convert.ToString(string.Format("{0:0.00}", DN.BAMOUNT))).Trim().PadLeft(12).Substring(0, 12) + Convert.ToString(DN.SQUANTITY == 0 ? "".PadLeft(11).Substring(0, 11) : Convert.ToString(string.Format("{0:0}", DN.SQUANTITY))).Trim().PadLeft(11).Substring(0, 11) + " "
                                                       + Convert.ToString(DN.SNETRATE == 0 ? "".PadLeft(12).Substring(0, 12) : Convert.ToString(string.Format("{0:0.00}", DN.SNETRATE))).Trim().PadLeft(12).Substring(0, 12) + " " + Convert.ToString(DN.SAMOUNT == 0 ? "".PadLeft(11).Substring(0, 11) : Convert.ToString(string.Format("{0:0.00}", DN.SAMOUNT))).Trim().PadLeft(11).Substring(0, 11)
                                                       + Convert.ToString(DN.TOTALBROK == 0 ? "".PadLeft(12).Substring(0, 12) : Convert.ToString(string.Format("{0:0.00}", DN.TOTALBROK))).Trim().PadLeft(12).Substring(0, 12);

                                        // Option "Scrip" adds a further 12-character NSUBBROK
                                        // column to the row.
                                        if (_objNotionalPrfLossFilterCriteria.OptionType == "Scrip")
                                        {
                                            _lcBody = _lcBody + Convert.ToString(DN.NSUBBROK == 0 ? "".PadLeft(12).Substring(0, 12) : Convert.ToString(string.Format("{0:0.00}", DN.NSUBBROK))).Trim().PadLeft(12).Substring(0, 12);
                                        }
                                        _lcBody = _lcBody + "";
                                        // Each transaction row counts as one line.
                                        this.WritetoFile(this.lnSameLine, _lcBody);
                                        this.lnPlineno = this.lnPlineno + 1;
                                    }

                                    // Subtotal lines appear only when a scrip group has more than
                                    // one row; GetHeadingSubtotal reads its figures from the first
                                    // row of that group.
                                    if (_listTransactions.Count > 1)
                                    {
                                        this.WritetoFile(this.lnSameLine, "");
                                        this.GetHeadingSubtotal(_listTransactions);
                                    }
                                }

                                // Page check so the group total does not start past the break
                                // line.
                                if (this.lnPlineno >= this.lnPgbreak)
                                {
                                    this.GetUserHeading();
                                    this.lnPageno = this.lnPageno + 1;
                                    this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);
                                    this.lnPlineno = 16;
                                }

                                // Total over every row of this exchange/book type/NVALLAN group,
                                // with llNet false.
                                this.GetHeadingTotal(_listTransactionExchBook);
                            }

                            if (this.lnPlineno >= this.lnPgbreak)
                            {
                                this.GetUserHeading();
                                this.lnPageno = this.lnPageno + 1;
                                this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);
                                this.lnPlineno = 16;
                            }
                            // A combined client total is printed only when the client spans more
                            // than one exchange group; llNet true selects the "this client" labels
                            // in that case.
                            if (this.TotalExchPerClient > 1)
                                this.GetHeadingTotal(_listClientEntity, true);

                            // Turnover and sub-brokerage summary for the client, printed after all
                            // totals.
                            this.GetOverAllTotal(_listClientEntity);
                            // A PageSkipPerClient value of 1 starts a new page after every client.
                            if (_objNotionalPrfLossFilterCriteria.PageSkipPerClient == 1)
                            {
                                this.GetUserHeading();
                                this.lnPageno = this.lnPageno + 1;
                                this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);
                                this.lnPlineno = 17;
                            }
                        }
                    }
                    // Ends the copy with a 174-dash rule followed by a form feed (character 12),
                    // written through the base WritetoFile.
                    base.WritetoFile(1, new string('-', 174) + (char)12);
                }

                // SW is flushed and closed after all copies, so the report output is complete when
                // this method returns.
                SW.Flush();
                SW.Close();
            }

            #endregion BodyPrinting by client

            #region BodyPrinting by scrip

            /// <summary>
            /// Scrip-wise counterpart of PrintBodyByClient, with the same copy, page-break and
            /// total steps. It groups by scrip, then by exchange/book type/NVALLAN, then by client
            /// with strike and option type, and writes client-oriented rows. It reuses
            /// GetHeadingByClient for headings and GetHeadingTotal for totals, whose labels still
            /// say "client" and "Booktypes".
            /// </summary>
            public void PrintBodyByScrip(List<Model.CashTransactionSegSC> _listTransactionEntity, Model.CashSegmentClientEntitySC _objNotionalPrfLossFilterCriteria, string ScripCode)
            {
                this.lnPgbreak = 45;
                GetOptionSelect();
                this.gcSetUpRunDate = true;
                this.gcSetUpRunTime = true;

                for (int b = 0; b <= (this.tnTotcopies - 1); b++)
                {
                    this.lnPlineno = 0;
                    this.lnPageno = 1;
                    this.tnPageskip = 0;

                    this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);

                    // Distinct scrip code and name pairs, in order of first appearance; the rows
                    // for each pair are then picked by scrip code.
                    var _listScrips = _listTransactionEntity.GroupBy(DN => new { DN.CSCRIPCODE, DN.CSCRIPNAME }).Select(DN => DN.Key);
                    foreach (var scrip in _listScrips)
                    {
                        var _listScripEntity = _listTransactionEntity.Where(DN => DN.CSCRIPCODE.Equals(Convert.ToString(scrip.CSCRIPCODE))).ToList();

                        if (_listScripEntity.Count == 0)
                        { continue; }
                        if (_listScripEntity.Count > 0)
                        {
                            this.llBottomconfirmation = false;
                            if (this.lnPlineno >= this.lnPgbreak)
                            {
                                this.GetUserHeading();
                                this.lnPageno = this.lnPageno + 1;
                                this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);
                                this.lnPlineno = 17;
                            }

                            var _listExchBookScrip = _listScripEntity.GroupBy(DN => new { DN.CEXCHCODE, DN.CBOOKTYPE, DN.NVALLAN }).Select(DN => DN.Key);
                            // TotalExchPerClient here counts the exchange groups of the current
                            // scrip; GetHeadingTotal and the combined-total check below both read
                            // it.
                            this.TotalExchPerClient = _listExchBookScrip.Select(DN => DN).Count();

                            foreach (var exchBook in _listExchBookScrip)
                            {
                                var _listExchBooks = _listScripEntity.Where(DN => DN.CEXCHCODE.Equals(exchBook.CEXCHCODE) & DN.CBOOKTYPE.Equals(exchBook.CBOOKTYPE) & DN.NVALLAN.Equals(exchBook.NVALLAN)).ToList();

                                var _lcTotalAmnt = "";
                                // Caption without double-strike strings, counted as 2 lines; scrip
                                // code and name come from the scrip list's first row.
                                _lcTotalAmnt = "Script: [{0} {1}]  Exchange: [{2} {3}]  [{4}]";
                                _lcTotalAmnt = string.Format(_lcTotalAmnt, _listScripEntity[0].CSCRIPCODE, _listScripEntity[0].CSCRIPNAME, exchBook.CEXCHCODE, exchBook.CBOOKTYPE, exchBook.NVALLAN);
                                this.WritetoFile(this.lnSameLine, _lcTotalAmnt);
                                this.lnPlineno = this.lnPlineno + 2;

                                // Subgroups by client code, name, strike price and option type, so
                                // one client trading two strikes gets two subgroups, each with its
                                // own subtotal.
                                var _listExchBookCode = _listExchBooks.GroupBy(DN => new { DN.CCLIENTCODE, DN.CCLIENTNAME, DN.NSTRIKEPRICE, DN.OPTIONTYPE }).Select(DN => DN.Key);
                                var _listScripExchBook = _listExchBooks.GroupBy(DN => new { DN.CCLIENTCODE, DN.CCLIENTNAME, DN.NSTRIKEPRICE, DN.OPTIONTYPE }).Select(DN => DN.Key);
                                this.TotalScripPerClient = _listScripExchBook.Select(DN => DN).Count();

                                foreach (var client in _listExchBookCode)
                                {
                                    var _listTransactions = _listExchBooks.Where(DN => DN.CCLIENTCODE.Equals(client.CCLIENTCODE) & DN.CCLIENTNAME.Equals(client.CCLIENTNAME) & DN.NSTRIKEPRICE.Equals(client.NSTRIKEPRICE) & DN.OPTIONTYPE.Equals(client.OPTIONTYPE)).ToList();

                                    foreach (var DN in _listTransactions)
                                    {
                                        this.llBottomconfirmation = false;
                                        if (this.lnPlineno >= this.lnPgbreak)
                                        {
                                            this.GetUserHeading();
                                            this.lnPageno = this.lnPageno + 1;
                                            this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);
                                            this.lnPlineno = 16;
                                        }
                                        var _lcDispLine = this.tcReportselect != "Disk" ? this.lcCondensemode : "";

                                        // Same last-12-character rule as in the client report,
                                        // changing the rows in place; the row below then shows 11
                                        // characters of the order number and 10 of the trade
                                        // number.
                                        DN.CCTCLORDERNUMBER = DN.CCTCLORDERNUMBER.Length > 13 ? DN.CCTCLORDERNUMBER.Substring(DN.CCTCLORDERNUMBER.Length - 12, 12) : DN.CCTCLORDERNUMBER;
                                        DN.CTRADENUMBER = DN.CTRADENUMBER.Length > 13 ? DN.CTRADENUMBER.Substring(DN.CTRADENUMBER.Length - 12, 12) : DN.CTRADENUMBER;
                                        // Row layout for the scrip report: client code in 7
                                        // characters and client name in 19. The expiry is printed
                                        // for every book type, not only "Z", and buy and sell net
                                        // rates use three decimals in 10-character columns.
                                        var _lcBody = _lcDispLine + DN.CCLIENTCODE.Trim().PadRight(8).Substring(0, 7) + " " + DN.CCLIENTNAME.Trim().PadRight(19).Substring(0, 19) + " " + Convert.ToString(DN.CSAUDATYPE).Trim().PadRight(2).Substring(0, 2) + Convert.ToString(DN.CCTCLORDERNUMBER).Trim().PadRight(11).Substring(0, 11) + " " + Convert.ToString(DN.CTRADENUMBER).Trim().PadRight(10).Substring(0, 10) + " " + Convert.ToString(DN.CTRADETIME).Trim().PadRight(9).Substring(0, 9)
                                                         + Convert.ToString(DN.NMARKETRATE == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", DN.NMARKETRATE))).Trim().PadLeft(10).Substring(0, 10) + Convert.ToString(DN.NSTRIKEPRICE == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", DN.NSTRIKEPRICE))).Trim().PadLeft(9).Substring(0, 9) + " " + Convert.ToString(DN.OPTIONTYPE).Trim().PadRight(3).Substring(0, 3) + DN.EXPIRYDATE.ToString().Replace("01 Jan 1999 ", "").Trim().PadRight(5).Substring(0, 5) + " " + Convert.ToString(DN.BQUANTITY == 0 ? "".PadLeft(9).Substring(0, 9) : Convert.ToString(string.Format("{0:0}", DN.BQUANTITY))).Trim().PadLeft(9).Substring(0, 9)
                                                         + Convert.ToString(DN.BNETRATE == 0 ? "".PadLeft(10).Substring(0, 10) : Convert.ToString(string.Format("{0:0.000}", DN.BNETRATE))).Trim().PadLeft(10).Substring(0, 10)
                                                         + Convert.ToString(DN.BAMOUNT == 0 ? "".PadLeft(10).Substring(0, 10) : Convert.ToString(string.Format("{0:0.00}", DN.BAMOUNT))).Trim().PadLeft(10).Substring(0, 10) + Convert.ToString(DN.SQUANTITY == 0 ? "".PadLeft(9).Substring(0, 9) : Convert.ToString(string.Format("{0:0}", DN.SQUANTITY))).Trim().PadLeft(9).Substring(0, 9)
                                                         + Convert.ToString(DN.SNETRATE == 0 ? "".PadLeft(10).Substring(0, 10) : Convert.ToString(string.Format("{0:0.000}", DN.SNETRATE))).Trim().PadLeft(10).Substring(0, 10) + Convert.ToString(DN.SAMOUNT == 0 ? "".PadLeft(9).Substring(0, 9) : Convert.ToString(string.Format("{0:0.00}", DN.SAMOUNT))).Trim().PadLeft(9).Substring(0, 9)
                                                         + Convert.ToString(DN.TOTALBROK == 0 ? "".PadLeft(12).Substring(0, 12) : Convert.ToString(string.Format("{0:0.00}", DN.TOTALBROK))).Trim().PadLeft(12).Substring(0, 12) + "";
                                        this.WritetoFile(this.lnSameLine, _lcBody);
                                        this.lnPlineno = this.lnPlineno + 1;
                                    }

                                    // As in the client report, subtotal lines appear only for
                                    // subgroups with more than one row.
                                    if (_listTransactions.Count > 1)
                                    {
                                        this.WritetoFile(this.lnSameLine, "");
                                        this.GetHeadingSubtotal(_listTransactions);
                                    }
                                }

                                if (this.lnPlineno >= this.lnPgbreak)
                                {
                                    this.GetUserHeading();
                                    this.lnPageno = this.lnPageno + 1;
                                    this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);
                                    this.lnPlineno = 16;
                                }

                                // Total for the current scrip's exchange group.
                                this.GetHeadingTotal(_listExchBooks);
                            }

                            if (this.lnPlineno >= this.lnPgbreak)
                            {
                                this.GetUserHeading();
                                this.lnPageno = this.lnPageno + 1;
                                this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);
                                this.lnPlineno = 16;
                            }

                            // Combined total for the scrip only when it spans several exchange
                            // groups.
                            if (this.TotalExchPerClient > 1)
                                this.GetHeadingTotal(_listScripEntity, true);

                            this.GetOverAllTotal(_listScripEntity);
                            if (_objNotionalPrfLossFilterCriteria.PageSkipPerClient == 1)
                            {
                                GetUserHeading();
                                this.lnPageno = this.lnPageno + 1;
                                this.GetHeadingByClient(_objNotionalPrfLossFilterCriteria);
                                this.lnPlineno = 17;
                            }
                        }
                    }
                    // Ends each copy through GetUserHeading, so the final rule carries a form feed
                    // only when lcPrintLine is empty; otherwise lcPrintLine follows the rule.
                    this.GetUserHeading();
                }

                // Output is flushed and closed once, after all copies.
                SW.Flush();
                SW.Close();
            }

            #endregion BodyPrinting by scrip

            /// <summary>
            /// Prints a total block for the given rows. Rows with positive NQUANTITY count as buys
            /// and rows with negative NQUANTITY as sells; zero quantities count in neither, and the
            /// NAMOUNT values of each side are summed. The sell sum is negated for display, while
            /// the net is the buy sum plus the raw sell sum. The labels depend on
            /// TotalExchPerClient and llNet.
            /// </summary>
            private void GetHeadingTotal(List<Model.CashTransactionSegSC> _listTransactionByExchBook, bool llNet = false)
            {
                var ldTotalBuyQty = _listTransactionByExchBook.Where(DN => DN.NQUANTITY > 0).ToList();
                var ldTotalSelQty = _listTransactionByExchBook.Where(DN => DN.NQUANTITY < 0).ToList();
                var ldTotalBuyTurnOver = ldTotalBuyQty.Select(DN => DN.NAMOUNT).Sum();
                var ldTotalSelTurnOver = ldTotalSelQty.Select(DN => DN.NAMOUNT).Sum();

                var ldBuyTurnRoundOff = Math.Round(ldTotalBuyTurnOver, 2);
                // Displayed totals are rounded to 2 places; the net below uses the unrounded sums.
                var ldSelTurnRoundOff = Math.Round(ldTotalSelTurnOver * -1, 2);
                // Example: a buy sum of 1000 and a sell sum of -1500 give a displayed sell of 1500
                // and a net of -500.
                var ldNetTurnOver = ldTotalBuyTurnOver - (ldTotalSelTurnOver * -1);
                var lblendposition = "";
                var _lcNetTotal = "";

                // With one exchange group, a rule is drawn and the "this client" label is used.
                // With several groups and llNet false, a rule is drawn and the "all Booktypes"
                // label is used with wider padding. With several groups and llNet true, the "this
                // client" label is used with no rule above it.
                if (this.TotalExchPerClient == 1)
                {
                    this.WritetoFile(1, new string('-', 174));
                    this.lnPlineno = this.lnPlineno + 1;
                    _lcNetTotal = _lcNetTotal + lcDoubstrikestart + "Total for this client : ";
                    _lcNetTotal = _lcNetTotal + Convert.ToString(ldBuyTurnRoundOff == 0 ? "" : string.Format("{0:0.00}", ldBuyTurnRoundOff)).PadLeft(113).Substring(0, 113);
                }
                else if (!llNet)
                {
                    this.WritetoFile(1, new string('-', 174));
                    this.lnPlineno = this.lnPlineno + 1;
                    _lcNetTotal = _lcNetTotal + lcDoubstrikestart + "Total for all Booktypes : ";
                    _lcNetTotal = _lcNetTotal + Convert.ToString(ldBuyTurnRoundOff == 0 ? "" : string.Format("{0:0.00}", ldBuyTurnRoundOff)).PadLeft(119).Substring(0, 119);
                }
                else
                {
                    _lcNetTotal = _lcNetTotal + lcDoubstrikestart + "Total for this client : ";
                    _lcNetTotal = _lcNetTotal + Convert.ToString(ldBuyTurnRoundOff == 0 ? "" : string.Format("{0:0.00}", ldBuyTurnRoundOff)).PadLeft(113).Substring(0, 113);
                }

                // Sell total in a 34-character right-aligned column after the buy total; a zero
                // total prints as blanks.
                _lcNetTotal = _lcNetTotal + Convert.ToString(ldSelTurnRoundOff == 0 ? "" : string.Format("{0:0.00}", ldSelTurnRoundOff)).PadLeft(34).Substring(0, 34) + lcDoubstrikeend;

                _lcNetTotal = _lcNetTotal + "\n";
                if (this.TotalExchPerClient == 1)
                {
                    _lcNetTotal = _lcNetTotal + lcDoubstrikestart + "Net Turnover For This Client : ";
                    // Dr when the rounded sell total exceeds the rounded buy total, otherwise Cr,
                    // so equal totals give Cr. In the example, 1500 > 1000 gives Dr and prints
                    // 500.00 right-aligned in 138 characters. A Cr net uses 98 characters, so
                    // credit and debit amounts land in different columns.
                    if (ldSelTurnRoundOff > ldBuyTurnRoundOff)
                    { lblendposition = "Dr"; }
                    else
                    { lblendposition = "Cr"; }
                    if (lblendposition == "Cr")
                        _lcNetTotal = _lcNetTotal + Convert.ToString(ldNetTurnOver == 0 ? "" : string.Format("{0:0.00}", ldNetTurnOver)).PadLeft(98).Substring(0, 98);
                    else
                        _lcNetTotal = _lcNetTotal + Convert.ToString(ldNetTurnOver == 0 ? "" : string.Format("{0:0.00}", ldNetTurnOver * -1)).PadLeft(138).Substring(0, 138);
                    _lcNetTotal = _lcNetTotal + lblendposition + lcDoubstrikeend + "\n";
                }
                else
                {
                    if (!llNet)
                    {
                        _lcNetTotal = _lcNetTotal + lcDoubstrikestart + "Net Turnover For All Booktypes : ";
                        // Same Dr/Cr rule for the "all Booktypes" labels, using widths 111 for Cr
                        // and 144 for Dr.
                        if (ldSelTurnRoundOff > ldBuyTurnRoundOff)
                        { lblendposition = "Dr"; }
                        else
                        { lblendposition = "Cr"; }
                        if (lblendposition == "Cr")
                            _lcNetTotal = _lcNetTotal + Convert.ToString(ldNetTurnOver == 0 ? "" : string.Format("{0:0.00}", ldNetTurnOver)).PadLeft(111).Substring(0, 111);
                        else
                            _lcNetTotal = _lcNetTotal + Convert.ToString(ldNetTurnOver == 0 ? "" : string.Format("{0:0.00}", ldNetTurnOver * -1)).PadLeft(144).Substring(0, 144);
                        _lcNetTotal = _lcNetTotal + lblendposition + lcDoubstrikeend + "\n";
                    }
                    else
                    {
                        // Combined client total: same labels and widths as the single-group case.
                        _lcNetTotal = _lcNetTotal + lcDoubstrikestart + "Net Turnover For This Client : ";
                        if (ldSelTurnRoundOff > ldBuyTurnRoundOff)
                        { lblendposition = "Dr"; }
                        else
                        { lblendposition = "Cr"; }
                        if (lblendposition == "Cr")
                            _lcNetTotal = _lcNetTotal + Convert.ToString(ldNetTurnOver == 0 ? "" : string.Format("{0:0.00}", ldNetTurnOver)).PadLeft(98).Substring(0, 98);
                        else
                            _lcNetTotal = _lcNetTotal + Convert.ToString(ldNetTurnOver == 0 ? "" : string.Format("{0:0.00}", ldNetTurnOver * -1)).PadLeft(138).Substring(0, 138);
                        _lcNetTotal = _lcNetTotal + lblendposition + lcDoubstrikeend + "\n";
                    }
                }

                // Writes the assembled total text in one call, then a closing 174-dash rule; each
                // write advances lnPlineno by one.
                this.WritetoFile(this.lnSameLine, _lcNetTotal);
                this.lnPlineno = this.lnPlineno + 1;
                this.WritetoFile(1, new string('-', 174));
                this.lnPlineno = this.lnPlineno + 1;
            }

            /// <summary>
            /// Prints three lines of per-scrip figures read only from the first row, relying on
            /// every row of the group carrying the same values in NSCRIPBUYVOLUME, NBUYQUANTITY,
            /// NSCRIPBUYAVERAGE and the related fields. Callers invoke it only for groups with more
            /// than one row. It advances lnPlineno by 6 in all.
            /// </summary>
            private void GetHeadingSubtotal(List<Model.CashTransactionSegSC> _listTransactionByScrip)
            {
                var ldBuyQty = _listTransactionByScrip[0].NSCRIPBUYVOLUME;
                var ldTotalBuyQty = _listTransactionByScrip[0].NBUYQUANTITY;
                var ldSelQty = _listTransactionByScrip[0].NSCRIPSELLVOLUME;
                var ldTotalSelQty = _listTransactionByScrip[0].NSELLQUANTITY;
                var ldAvgBuyRate = _listTransactionByScrip[0].NSCRIPBUYAVERAGE;
                var ldAvgSelRate = _listTransactionByScrip[0].NSCRIPSELLAVERAGE;
                // Open quantity is buy volume plus sell volume, and close-sell quantity is buy
                // minus sell: a buy of 100 and a sell of 40 give 140 and 60.
                var ldOpenQty = ldBuyQty + ldSelQty;
                var ldTotalOpenQty = _listTransactionByScrip[0].NTOTALQUANTITY;
                var ldCloseSelQty = ldBuyQty - ldSelQty;
                var ldTotalCloseSelQty = _listTransactionByScrip[0].NNETQUANTITY;
                var ldNetAvgRate = _listTransactionByScrip[0].NSCRIPNETAVERAGE;
                var _lcSputotal = "";

                this.lnPlineno = this.lnPlineno + 1;
                this.lnPlineno = this.lnPlineno + 1;

                // First line: volumes with two decimals, each left-aligned in a fixed field of 27
                // or 23 characters so the labels line up.
                _lcSputotal = _lcSputotal + lcDoubstrikestart + "Buy Qty in this scrip : ";
                _lcSputotal = _lcSputotal + Convert.ToString(ldBuyQty == 0 ? "" : string.Format("{0:0.00}", ldBuyQty)).Trim().PadRight(27).Substring(0, 27);
                _lcSputotal = _lcSputotal + "  Sell Qty in this scrip : ";
                _lcSputotal = _lcSputotal + Convert.ToString(ldSelQty == 0 ? "" : string.Format("{0:0.00}", ldSelQty)).Trim().PadRight(23).Substring(0, 23);
                _lcSputotal = _lcSputotal + "  Open Qty in this scrip :";
                _lcSputotal = _lcSputotal + Convert.ToString(ldOpenQty == 0 ? "" : string.Format("{0:0.00}", ldOpenQty)).Trim().PadRight(27).Substring(0, 27);
                _lcSputotal = _lcSputotal + "  Close Sell Qty in this scrip :";
                _lcSputotal = _lcSputotal + Convert.ToString(ldCloseSelQty == 0 ? "" : string.Format("{0:0.00}", ldCloseSelQty)).Trim().PadRight(27).Substring(0, 27);
                _lcSputotal = _lcSputotal + "" + "\n";
                this.WritetoFile(this.lnSameLine, _lcSputotal);
                this.lnPlineno = this.lnPlineno + 1;
                // Second line: total quantities taken from the row, printed without decimals.
                _lcSputotal = "  Buy QtyTot in this scrip : ";
                _lcSputotal = _lcSputotal + Convert.ToString(ldTotalBuyQty == 0 ? "" : string.Format("{0:0}", ldTotalBuyQty)).Trim().PadRight(27).Substring(0, 27);
                _lcSputotal = _lcSputotal + "  Sell QtyTot in this scrip : ";
                _lcSputotal = _lcSputotal + Convert.ToString(ldTotalSelQty == 0 ? "" : string.Format("{0:0}", ldTotalSelQty)).Trim().PadRight(23).Substring(0, 23);
                _lcSputotal = _lcSputotal + "  Open QtyTot in this scrip :";
                _lcSputotal = _lcSputotal + Convert.ToString(ldTotalOpenQty == 0 ? "" : string.Format("{0:0}", ldTotalOpenQty)).Trim().PadRight(27).Substring(0, 27);
                _lcSputotal = _lcSputotal + "  Close Sell QtyTot in this scrip :";
                _lcSputotal = _lcSputotal + Convert.ToString(ldTotalCloseSelQty == 0 ? "" : string.Format("{0:0}", ldTotalCloseSelQty)).Trim().PadRight(27).Substring(0, 27);
                _lcSputotal = _lcSputotal + "" + "\n";
                this.WritetoFile(this.lnSameLine, _lcSputotal);
                this.lnPlineno = this.lnPlineno + 1;
                // Third line: average rates and the net average rate; the double-strike end string
                // closes the block.
                _lcSputotal = "  Avg Buy Rate in this scrip : ";
                _lcSputotal = _lcSputotal + Convert.ToString(ldAvgBuyRate == 0 ? "" : string.Format("{0:0.00}", ldAvgBuyRate)).Trim().PadRight(27).Substring(0, 27);
                _lcSputotal = _lcSputotal + "  Avg Sell Rate in this scrip : ";
                _lcSputotal = _lcSputotal + Convert.ToString(ldAvgSelRate == 0 ? "" : string.Format("{0:0.00}", ldAvgSelRate)).Trim().PadRight(23).Substring(0, 23);
                _lcSputotal = _lcSputotal + "  Avg Sell Rate In Close Sell :";
                _lcSputotal = _lcSputotal + Convert.ToString(ldCloseSelQty == 0 ? "" : string.Format("{0:0.00}", ldCloseSelQty)).Trim().PadRight(27).Substring(0, 27);
                _lcSputotal = _lcSputotal + "  Net Avg Rate in this scrip : ";
                _lcSputotal = _lcSputotal + Convert.ToString(ldNetAvgRate == 0 ? "" : string.Format("{0:0.00}", ldNetAvgRate)).Trim().PadRight(27).Substring(0, 27) + lcDoubstrikeend;
                _lcSputotal = _lcSputotal + "" + "\n";
                // Two increments before the last write bring the subtotal's count to 6.
                this.lnPlineno = this.lnPlineno + 1;
                this.lnPlineno = this.lnPlineno + 1;
                this.WritetoFile(this.lnSameLine, _lcSputotal);
            }

            /// <summary>
            /// Prints one summary line. Futures, options and combined turnover come from the first
            /// row, and the TOTALBROK sum is taken across all rows together with its percentage of
            /// the combined turnover.
            /// </summary>
            private void GetOverAllTotal(List<Model.CashTransactionSegSC> _listTransactionByScrip)
            {
                // Combined turnover is the first row's NCASHTURNOVER plus NDERTURNOVER, so the
                // code relies on that row holding the group-level figures.
                var ldTurnOver = _listTransactionByScrip[0].NCASHTURNOVER + _listTransactionByScrip[0].NDERTURNOVER;
                var ldSubBrkAmt = _listTransactionByScrip.Select(DN => DN.TOTALBROK).Sum();
                var ldSubBrkAmtInNum = Convert.ToDouble(ldSubBrkAmt);
                var ldSubBrkAmtPer = 0.0;

                // The percentage is computed only when the brokerage sum is positive; otherwise it
                // stays 0 and prints as blanks. Example: a sum of 250 against a turnover of 100000
                // gives 0.25.
                if (ldSubBrkAmtInNum > 0)
                {
                    ldSubBrkAmtPer = ldSubBrkAmtInNum * 100 / ldTurnOver;
                }
                var _lcTotal = "";
                this.lnPlineno = this.lnPlineno + 1;
                // Each figure is left-aligned in a 15-character field (13 for the percentage), and
                // zero values print as blanks.
                _lcTotal = _lcTotal + lcDoubstrikestart + "Total Tur - Fut : ";
                _lcTotal = _lcTotal + Convert.ToString(_listTransactionByScrip[0].NFUTTURNOVER == 0 ? "" : string.Format("{0:0.00}", _listTransactionByScrip[0].NFUTTURNOVER)).Trim().PadRight(15).Substring(0, 15);
                _lcTotal = _lcTotal + "  Tur - Opt : ";
                _lcTotal = _lcTotal + Convert.ToString(_listTransactionByScrip[0].NOPTTURNOVER == 0 ? "" : string.Format("{0:0.00}", _listTransactionByScrip[0].NOPTTURNOVER)).Trim().PadRight(15).Substring(0, 15);
                _lcTotal = _lcTotal + "  Total Tur - D : ";
                _lcTotal = _lcTotal + Convert.ToString(ldTurnOver == 0 ? "" : string.Format("{0:0.00}", ldTurnOver)).Trim().PadRight(15).Substring(0, 15);
                _lcTotal = _lcTotal + "  Total S/T -  D : ";
                _lcTotal = _lcTotal + Convert.ToString(ldSubBrkAmtInNum == 0 ? "" : string.Format("{0:0.00}", ldSubBrkAmtInNum)).Trim().PadRight(15).Substring(0, 15);
                _lcTotal = _lcTotal + "  Total S/T - D % : ";
                _lcTotal = _lcTotal + Convert.ToString(ldSubBrkAmtPer == 0 ? "" : string.Format("{0:0.00}", ldSubBrkAmtPer)).Trim().PadRight(13).Substring(0, 13) + lcDoubstrikeend;
                _lcTotal = _lcTotal + "" + "\n";
                this.WritetoFile(this.lnSameLine, _lcTotal);
            }

            #region GetPageBreakCustom

            /// <summary>
            /// Writes a page-closing rule; the default width 156 becomes 150 dashes, and any other
            /// width is used as given, so 174 gives 174. An empty lcPrintLine produces the rule
            /// plus a form feed. A non-empty line produces the rule and then the line, or nothing
            /// at all when ShowLine is false.
            /// </summary>
            public void GetPageBreakCustom(string lcPrintLine, int lnRepeatNoOfChracter = 156, bool ShowLine = true)
            {
                if (lcPrintLine != string.Empty)
                {
                    if (ShowLine)
                    {
                        this.WritetoFile(1, new string('-', lnRepeatNoOfChracter != 156 ? lnRepeatNoOfChracter : 150));
                        this.WritetoFile(1, lcPrintLine);
                    }
                }
                else
                {
                    // Character 12 is the ASCII form feed, appended to the rule so that printers
                    // move to the next page.
                    this.WritetoFile(1, new string('-', lnRepeatNoOfChracter != 156 ? lnRepeatNoOfChracter : 150) + (char)12);
                }
            }

            #endregion GetPageBreakCustom
        }
    }
}
