/*
 * Builds a fixed-width client bill report, a statement of margin requirement, and hands each line
 * to the inherited WritetoFile. PrintBody repeats the whole run once per copy. For each client it
 * groups rows by exchange, book type and settlement, then by scrip name, strike and option type,
 * and prints one line per row. PrintFooter closes each exchange group with totals, a margin or
 * payable line, the ledger balance and the SEBI line for that exchange. The line counter
 * lnPlineno, the page number lnPageno and the field lcDesc are shared by all four methods, so the
 * order of header, row, footer and page-break calls decides the layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using LDCrypto;
using System.Data;

/// <summary>
/// Holds only the nested Ledger printer.
/// </summary>
public class ClientBillCashDos
    {
        /// <summary>
        /// Prints the client bill through the members it inherits from DosPrinting. It gets its
        /// layout state (line counter, page break limit, copies, report mode) from the base class
        /// and reads branch and company text from the modUser it is given.
        /// </summary>
        public class Ledger : DosPrinting
        {
            #region Variable Declartion
            /// <summary>
            /// Supplies BranchID for each group heading and CompanyName for the footer.
            /// </summary>
            modUser CurrUserObj;

            /// <summary>
            /// Set in PrintBody for each client and read by PrintFooter to choose its layout. The
            /// value 1 uses a 10-space gap and a 24-wide debit column. Any other value uses a
            /// 9-space gap and a 25-wide column, so the totals line has the same width either way.
            /// </summary>
            public int TotalExchPerClient { get; set; }

            public int TotalScripPerClient { get; set; }

            string exchIiN = string.Empty;

            string lcStartdate = string.Empty;

            string lcEnddate = string.Empty;

            string lcclientcodefrom = string.Empty;

            string lcclientcodeto = string.Empty;

            /// <summary>
            /// Shared state: it holds the last row line written, and PrintingPageBreak clears it.
            /// PrintBody tests it after each client to decide whether a forced page break is still
            /// needed.
            /// </summary>
            string lcDesc = string.Empty;

            #endregion "Variable Declaration"

            #region " Constructor "

            public Ledger(modUser vCurrUserObj)
            {
                CurrUserObj = vCurrUserObj;
            }
            #endregion "Constructor"

            #region " Private Methods "

            /// <summary>
            /// Expects a non-empty _listGetClientBill, because the first row's client code is read
            /// with FirstOrDefault and would throw on null. It loops copies, then clients, then
            /// exchange groups, then scrips, then rows. Each nested loop checks lnPlineno against
            /// lnPgbreak before writing, so a page break with a fresh client header can occur at
            /// any level. The writer SW is flushed and closed only after every copy has been
            /// printed.
            /// </summary>
            public void PrintBody(List<NotionalProfitLossDerEntity> _listGetClientBillDerEntity, NotionalPrfLossFilterCriteria objClientBillFilterCriteria, List<GetClientBill> _listGetClientBill, DataTable loDataTable, List<GetSebiRegJurisdiction> lstSebiRegino)
            {
                GetOptionSelect();

                tnPageskip = 0;

                for (int j = 0; j <= tnTotcopies - 1; j++)
                {
                    // Each copy starts again at page 1 with an empty line count, so every copy
                    // repeats the same pagination.
                    lnPlineno = 0;
                    lnPageno = 1;
                    string lcClientcodefrom = _listGetClientBill.FirstOrDefault().CCLIENTCODE;
                    PrintingHeaderPerClient(objClientBillFilterCriteria, _listGetClientBill, lcClientcodefrom);
                    // The keys come from code and name together, but the rows for each key are
                    // later selected by code alone.
                    var GroupedObj = _listGetClientBill.GroupBy(x => new { x.CCLIENTCODE, x.CCLIENTNAME }).Select(c => c.Key);
                    List<GetClientBill> _listGetClientBill_PerClient;
                    IEnumerable<dynamic> ListExchBook;
                    List<GetClientBill> _listGetClientBillFilter;
                    string ScripDes;
                    IEnumerable<dynamic> ListScrip;
                    string lcBoReportheading;

                    foreach (var itemClientcode in GroupedObj)
                    {
                        _listGetClientBill_PerClient = _listGetClientBill.Where(x => x.CCLIENTCODE.Equals(Convert.ToString(itemClientcode.CCLIENTCODE))).ToList();
                        if (_listGetClientBill_PerClient.Count != 0)
                        {
                            if (_listGetClientBill_PerClient.Count > 0)
                            {
                                this.llBottomconfirmation = false;

                                // The value 17 written after the header replaces the 12 +
                                // lnExtraline that PrintingHeaderPerClient sets.
                                if ((this.lnPlineno >= this.lnPgbreak))
                                {
                                    PrintingPageBreak();
                                    lnPageno = lnPageno + 1;
                                    PrintingHeaderPerClient(objClientBillFilterCriteria, _listGetClientBill, _listGetClientBill_PerClient.FirstOrDefault().CCLIENTCODE);
                                    this.lnPlineno = 17;
                                }

                                // Rows with book type code "P" or "M" are left out of the printed
                                // groups. The query is deferred, so it runs again each time it is
                                // enumerated, including the First() call in the loop below.
                                // Anonymous-type keys compare by value, so Equals there matches
                                // the first group's contents.
                                ListExchBook = (from DN in _listGetClientBill_PerClient.Where(x => x.CBOOKTYPECODE != "P" && x.CBOOKTYPECODE != "M")
                                                group DN by new { DN.CEXCH, DN.CBOOKTYPE, DN.NSETTLEMENT } into g
                                                select g.Key);

                                // Unlike ListExchBook, this count includes the "P" and "M" rows.
                                // For example, a client with one normal group and one "P" group
                                // gets 2 here and therefore uses the multi-exchange footer layout.
                                var distinctCount = (from c in _listGetClientBill_PerClient
                                                     group c by new { c.CEXCH,c.CBOOKTYPE,c.NSETTLEMENT
                                                     } into gcs
                                                     select gcs.Key).Count();
                              
                                TotalExchPerClient = distinctCount;

                                foreach (var itemTndcat in ListExchBook)
                                {
                                    // When a new page is wanted per client, the first group of each
                                    // client after page 1 gets the client header again.
                                    if (objClientBillFilterCriteria.PageSkipPerClient == 1 && lnPageno != 1 && itemTndcat.Equals(ListExchBook.First()))
                                    {
                                        PrintingHeaderPerClient(objClientBillFilterCriteria, _listGetClientBill, _listGetClientBill_PerClient[0].CCLIENTCODE);
                                    }

                                    // Keeps only this client's rows for the current exchange, book
                                    // type and settlement. These same rows feed both the scrip
                                    // lines and the footer totals.
                                    _listGetClientBillFilter = _listGetClientBill_PerClient.Where(x => x.CEXCH.Equals(itemTndcat.CEXCH) & x.CBOOKTYPE.Equals(itemTndcat.CBOOKTYPE) & x.NSETTLEMENT.Equals(itemTndcat.NSETTLEMENT)).ToList();

                                    // Gives one heading line per group, such as "CODE  NAME
                                    // Exchange: X  Book type: Y  Settlement: N Branch code: B".
                                    // The counter then advances by two for it.
                                    lcBoReportheading = _listGetClientBill_PerClient[0].CCLIENTCODE + "  " + _listGetClientBill_PerClient[0].CCLIENTNAME +
                                                        "  Exchange: " + itemTndcat.CEXCH + "  " + "Book type: " + itemTndcat.CBOOKTYPE + "  " + "Settlement: " +
                                                        itemTndcat.NSETTLEMENT + " Branch code: " + CurrUserObj.BranchID + System.Environment.NewLine;

                                    WritetoFile(lnSameLine, lcBoReportheading);

                                    lnPlineno = lnPlineno + 2;

                                    // Subgroups are made within the current exchange group, so a
                                    // scrip with two strikes or two option types prints as two
                                    // consecutive blocks.
                                    ListScrip = (from DN in _listGetClientBillFilter
                                                 group DN by new { DN.CSCRIPNAME, DN.NSTRIKPRICE, DN.COPTIONTYPE } into g
                                                 select g.Key);

                                    // Every row here already shares exchange, settlement and book
                                    // type, so the extra keys do not split any group. The count
                                    // equals the number of groups in ListScrip.
                                    var distinctScripCount = (from c in _listGetClientBillFilter
                                                              group c by new
                                                              {
                                                                  c.CSCRIPNAME,
                                                                  c.CEXCH,
                                                                  c.NSETTLEMENT,
                                                                  c.CBOOKTYPE,
                                                                  c.NSTRIKPRICE,
                                                                  c.COPTIONTYPE
                                                              } into gcs
                                                              select gcs.Key).Count();

                                    TotalScripPerClient = distinctScripCount;
                                    // The condensed-print prefix is put before each row line
                                    // except when tcReportselect is "D".
                                    string Condesemode = tcReportselect != "D" ? lcCondensemode : "";
                                    foreach (var itemScrip in ListScrip)
                                    {
                                        ScripDes = "";
                                        var LedgerData = _listGetClientBillFilter.Where(x => x.CSCRIPNAME.Equals(itemScrip.CSCRIPNAME) & x.NSTRIKPRICE.Equals(itemScrip.NSTRIKPRICE) & x.COPTIONTYPE.Equals(itemScrip.COPTIONTYPE)).ToList();

                                        foreach (GetClientBill itemLedger in LedgerData)
                                        {
                                            this.llBottomconfirmation = false;

                                            // When a row would pass the page limit, the new page
                                            // is given a client header first and the counter is
                                            // reset to 16.
                                            if ((this.lnPlineno >= this.lnPgbreak))
                                            {
                                                PrintingPageBreak();
                                                lnPageno = lnPageno + 1;
                                                PrintingHeaderPerClient(objClientBillFilterCriteria, _listGetClientBill, itemLedger.CCLIENTCODE);
                                                this.lnPlineno = 16;
                                            }

                                            // Each numeric column is formatted with two decimals
                                            // and no currency symbol or group separators, using
                                            // InvariantCulture, padded on the left to 12
                                            // characters and cut to 12. For example, 1234567.5
                                            // prints as "  1234567.50". Text columns pad to a set
                                            // width and then keep one character less (11, 10, 21,
                                            // 11), which leaves a spacing column.
                                            ScripDes = Condesemode +
                                                       System.Convert.ToString(Convert.ToString(Convert.ToString(itemLedger.NCRQTY) == "" | Convert.ToString(itemLedger.NCRQTY) == "" ? "" : Convert.ToDouble(itemLedger.NCRQTY).ToString("F", System.Globalization.CultureInfo.InvariantCulture)).PadLeft(12).Substring(0, 12)) + " " +
                                                       System.Convert.ToString(Convert.ToString(Convert.ToString(itemLedger.NCRAMOUNT) == "" | Convert.ToString(itemLedger.NCRAMOUNT) == "" ? "" : Convert.ToDouble(itemLedger.NCRAMOUNT).ToString("F", System.Globalization.CultureInfo.InvariantCulture)).PadLeft(12).Substring(0, 12)) + " " +
                                                       System.Convert.ToString(Convert.ToString(Convert.ToString(itemLedger.NCRRATE) == "" | Convert.ToString(itemLedger.NCRRATE) == "" ? "" : Convert.ToDouble(itemLedger.NCRRATE).ToString("F", System.Globalization.CultureInfo.InvariantCulture)).PadLeft(12).Substring(0, 12)) + " " +
                                                       itemLedger.CDRMARKER.Trim().PadRight(12).Substring(0, 11) + " " +
                                                       itemLedger.CSCRIPCODE.Trim().PadRight(11).Substring(0, 10) + " " +
                                                       itemLedger.PCSCRIPNAME.Trim().PadRight(21).Substring(0, 21) + " " +
                                                       itemLedger.CCRMARKER.Trim().PadRight(12).Substring(0, 11) + " " +
                                                       System.Convert.ToString(Convert.ToString(Convert.ToString(itemLedger.NDRQTY) == "" | Convert.ToString(itemLedger.NDRQTY) == "" ? "" : Convert.ToDouble(itemLedger.NDRQTY).ToString("F", System.Globalization.CultureInfo.InvariantCulture)).PadLeft(12).Substring(0, 12)) + " " +
                                                       System.Convert.ToString(Convert.ToString(Convert.ToString(itemLedger.NDRAMOUNT) == "" | Convert.ToString(itemLedger.NDRAMOUNT) == "" ? "" : Convert.ToDouble(itemLedger.NDRAMOUNT).ToString("F", System.Globalization.CultureInfo.InvariantCulture)).PadLeft(12).Substring(0, 12)) + " " +
                                                       System.Convert.ToString(Convert.ToString(Convert.ToString(itemLedger.NDRRATE) == "" | Convert.ToString(itemLedger.NDRRATE) == "" ? "" : Convert.ToDouble(itemLedger.NDRRATE).ToString("F", System.Globalization.CultureInfo.InvariantCulture)).PadLeft(12).Substring(0, 12)) + " ";

                                            // The text is kept in the shared field so that
                                            // PrintBody can later tell whether any row has been
                                            // written since the last page break.
                                            lcDesc = ScripDes + System.Environment.NewLine;
                                            WritetoFile(lnSameLine, lcDesc);

                                            lnPlineno = (lnPlineno + 1);

                                        }

                                    }

                                    // Checked again after the rows so that the footer does not
                                    // start on a page that is already full.
                                    if ((this.lnPlineno >= this.lnPgbreak))
                                    {
                                        PrintingPageBreak();
                                        lnPageno = lnPageno + 1;
                                        PrintingHeaderPerClient(objClientBillFilterCriteria, _listGetClientBill, _listGetClientBill_PerClient[0].CCLIENTCODE);
                                        this.lnPlineno = 16;
                                    }

                                    // Footer totals cover only this exchange, book type and
                                    // settlement group, not the whole client.
                                    PrintFooter(_listGetClientBillFilter, lstSebiRegino);
                                }
                            }

                            // If this break is taken, PrintingPageBreak clears lcDesc. The
                            // per-client forced break below is then skipped, so two breaks are not
                            // issued in a row.
                            if ((this.lnPlineno >= this.lnPgbreak))
                            {
                                PrintingPageBreak();
                                lnPageno = lnPageno + 1;
                            }

                            // When a page is wanted per client and rows were printed since the
                            // last break, the next client starts on a new page.
                            if (objClientBillFilterCriteria.PageSkipPerClient == 1 && !string.IsNullOrWhiteSpace(lcDesc))
                            {
                                PrintingPageBreak();
                                lnPageno = lnPageno + 1;
                            }
                        }
                    }
                }

                SW.Flush();
                SW.Close();
            }

            /// <summary>
            /// Sums the group's columns and prints a rule line, one or two totals lines, another
            /// rule and the SEBI and jurisdiction line. The ledger balance is read from the first
            /// row, so the list must not be empty.
            /// </summary>
            private void PrintFooter(List<GetClientBill> ListScripLedger
                , List<GetSebiRegJurisdiction> ListSebiRegino
                , bool Endflag = false)
            {
                // Quantity totals skip rows whose CSCRIPCODE is empty or contains "//". Amount
                // totals below include every row.
                double Debit = Convert.ToDouble(ListScripLedger.Where(x => x.CSCRIPCODE != "" && !x.CSCRIPCODE.Contains("//")).Select(x => Convert.ToDouble(x.NDRQTY)).Sum());

                double TotCrAmt = Convert.ToDouble(ListScripLedger.Select(x => Convert.ToDouble(x.NDRAMOUNT)).Sum());

                double TotKcalMargin = Convert.ToDouble(ListScripLedger.Select(x => Convert.ToDouble(x.NDRRATE)).Sum());

                double Credit = Convert.ToDouble(ListScripLedger.Where(x => x.CSCRIPCODE != "" && !x.CSCRIPCODE.Contains("//")).Select(x => Convert.ToDouble(x.NCRQTY)).Sum());

                double TotDrAmt = Convert.ToDouble(ListScripLedger.Select(x => Convert.ToDouble(x.NCRAMOUNT)).Sum());

                double TotCrMargin = Convert.ToDouble(ListScripLedger.Select(x => Convert.ToDouble(x.NCRRATE)).Sum());

                string lcCallUponMargin = string.Empty;

                // NCRAMOUNT total minus NDRAMOUNT total. For example, 500 - 800 = -300 gives "Cal
                // Upon Margin:       300.00", and a result of 0 or more gives "Call Payble:" with
                // the signed value.
                double dbl_BalucF = TotDrAmt - TotCrAmt;

                double ld_LedgerBalance = ListScripLedger.FirstOrDefault().NLedgerBalance;
                if (dbl_BalucF < 0)
                {
                    lcCallUponMargin = "Cal Upon Margin: " + Math.Abs(dbl_BalucF).ToString("F", System.Globalization.CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12);
                }
                else
                {
                    lcCallUponMargin = "Call Payble: " + dbl_BalucF.ToString("F", System.Globalization.CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12);

                }
                string lcrunningLeadgerBal = string.Empty;
                // A zero balance leaves the text empty, and the ledger balance line is then not
                // appended to the totals.
                if (ld_LedgerBalance == 0)
                {
                    lcrunningLeadgerBal = "";
                }
                else
                {
                    lcrunningLeadgerBal = "Ledger Balance: " + ld_LedgerBalance.ToString("F", System.Globalization.CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12);
                }

                string lcPrintLine2 = string.Empty;
                string lcFooterline5 = string.Empty;

                if (TotalExchPerClient == 1)
                {
                    WritetoFile(1, new string('-', 151));
                    lnPlineno = lnPlineno + 1;

                    lcPrintLine2 = lcPrintLine2 + lcDoubstrikestart;
                    // A zero total prints as blanks. "{0:0.00}" follows the current culture here,
                    // while the row lines use InvariantCulture.
                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(Credit == 0 ? "" : string.Format("{0:0.00}", Credit)).PadLeft(12).Substring(0, 12);

                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(TotDrAmt == 0 ? "" : string.Format("{0:0.00}", TotDrAmt)).PadLeft(13).Substring(0, 13);
                    // ' '.ToString().PadRight(10) yields exactly 10 spaces, because the padding is
                    // counted in total width.
                    lcPrintLine2 = lcPrintLine2 + "".PadLeft(25) + lcCallUponMargin + ' '.ToString().PadRight(10);
                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(Debit == 0 ? "" : string.Format("{0:0.00}", Debit)).PadLeft(24).Substring(0, 24);
                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(TotCrAmt == 0.0 ? "" : string.Format("{0:0.00}", TotCrAmt)).PadLeft(13).Substring(0, 13) + System.Environment.NewLine;

                    lcPrintLine2 += lcrunningLeadgerBal != string.Empty ? "".PadLeft(50) + lcrunningLeadgerBal + ' '.ToString().PadRight(9) + System.Environment.NewLine : string.Empty;

                }
                else if (!Endflag)
                {
                    WritetoFile(1, new string('-', 151));
                    lnPlineno = lnPlineno + 1;

                    lcPrintLine2 = lcPrintLine2 + lcDoubstrikestart;
                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(Credit == 0 ? "" : string.Format("{0:0.00}", Credit)).PadLeft(12).Substring(0, 12);

                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(TotDrAmt == 0 ? "" : string.Format("{0:0.00}", TotDrAmt)).PadLeft(13).Substring(0, 13);
                    lcPrintLine2 = lcPrintLine2 + "".PadLeft(25) + lcCallUponMargin + ' '.ToString().PadRight(9);
                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(Debit == 0 ? "" : string.Format("{0:0.00}", Debit)).PadLeft(25).Substring(0, 25);
                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(TotCrAmt == 0.0 ? "" : string.Format("{0:0.00}", TotCrAmt)).PadLeft(13).Substring(0, 13) + System.Environment.NewLine;
                    lcPrintLine2 += lcrunningLeadgerBal != string.Empty ? "".PadLeft(50) + lcrunningLeadgerBal + ' '.ToString().PadRight(9) + System.Environment.NewLine : string.Empty;
                }
                else if (Endflag)
                {
                    WritetoFile(1, new string('-', 151));
                    lnPlineno = lnPlineno + 1;

                    lcPrintLine2 = lcPrintLine2 + lcDoubstrikestart;
                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(Credit == 0 ? "" : string.Format("{0:0.00}", Credit)).PadLeft(12).Substring(0, 12);

                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(TotDrAmt == 0 ? "" : string.Format("{0:0.00}", TotDrAmt)).PadLeft(13).Substring(0, 13);
                    lcPrintLine2 = lcPrintLine2 + "".PadLeft(25) + lcCallUponMargin + ' '.ToString().PadRight(9);
                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(Debit == 0 ? "" : string.Format("{0:0.00}", Debit)).PadLeft(25).Substring(0, 25);
                    lcPrintLine2 = lcPrintLine2 + Convert.ToString(TotCrAmt == 0.0 ? "" : string.Format("{0:0.00}", TotCrAmt)).PadLeft(13).Substring(0, 13) + System.Environment.NewLine;
                    lcPrintLine2 += lcrunningLeadgerBal != string.Empty ? "".PadLeft(50) + lcrunningLeadgerBal + ' '.ToString().PadRight(9) + System.Environment.NewLine : string.Empty;
                }

                WritetoFile(lnSameLine, lcPrintLine2);

                lnPlineno = (lnPlineno + 1);

                // PrintBody calls this without Endflag, so it is false there, and the closing rule
                // and registration line are always written after each group.
                if (!Endflag)
                {
                    WritetoFile(1, new string('-', 151));

                    // Registration data is matched on the trimmed exchange code of the group's
                    // first row. With no match, both values print blank.
                    var listSebiRegistrationDetails = ListSebiRegino.Where(x => x.CEXCHCODE.Trim() == ListScripLedger.FirstOrDefault().CEXCH.Trim()).ToList();
                    string _lcSEBINo = string.Empty;
                    string _JURISDICATION = string.Empty;
                    if (listSebiRegistrationDetails.Count > 0)
                    {
                        _lcSEBINo = listSebiRegistrationDetails.FirstOrDefault().CSEBIREGNO.ToString();
                        _JURISDICATION = listSebiRegistrationDetails.FirstOrDefault().JURIDICATION.ToString();
                    }

                    // The footer carries a blank line and then the company name, yet the counter
                    // moves by only one line for it.
                    lcFooterline5 = "JURISDICATION: " + _JURISDICATION.Trim() + "   STATEMENT OF MARGIN REQ" + ' '.ToString().PadLeft(59) + "SEBI REG NO: " + _lcSEBINo.Trim() + System.Environment.NewLine + System.Environment.NewLine + CurrUserObj.CompanyName;

                    WritetoFile(1, lcFooterline5);
                    lnPlineno = (lnPlineno + 1);
                }
            }

            /// <summary>
            /// Reprints the page heading for the given client from the first of that client's rows.
            /// It then sets lnPlineno to 12 + lnExtraline, which callers in PrintBody may overwrite
            /// straight after.
            /// </summary>
            private void PrintingHeaderPerClient(NotionalPrfLossFilterCriteria _NotionalPrfLossFilterCriteria, List<GetClientBill> _listGetClientBill, string lcClientcodefrom)
            {
                var _listGetClientBill_Filter = _listGetClientBill.Where(x => x.CCLIENTCODE.Equals(lcClientcodefrom)).ToList();

                // Takes the first row per client code among the non-"P"/"M" rows and keeps only
                // the requested client. The loop below replaces a null name on that row with an
                // empty string, then stops after one item.
                var _listClientName = _listGetClientBill.Where(x => x.CBOOKTYPECODE != "P" && x.CBOOKTYPECODE != "M")
                                                        .GroupBy(x => x.CCLIENTCODE)
                                                        .Select(g => g.First())
                                                        .Where(x => x.CCLIENTCODE == lcClientcodefrom)
                                                        .ToList();
                foreach (GetClientBill itemClient in _listClientName)
                {
                    if (itemClient.CCLIENTNAME == null)
                        itemClient.CCLIENTNAME = string.Empty;
                    break;
                }

                lcReportnumber = "06.4";

                // ' '.ToString().PadLeft(22) gives 22 spaces between the financial year and "AS
                // ON:". The date prints as dd/MM/yyyy.
                lcReportHeading = "" + "CODE: " + gcFinancialyear + "" + ' '.ToString().PadLeft(22) + "" + "AS ON: " + _NotionalPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy");

                lcDataHeading = tcReportselect != "D" ? lcCondensemode : "";

                lcDataHeading = "06.4";

                // Throws if no row has this client code, since FirstOrDefault would return null.
                // The bill date uses only the date part of DBILLDATE.
                lcDataHeading += "" + ' '.ToString().PadRight(6) + "" + _listGetClientBill_Filter.FirstOrDefault().CCLIENTCODE + " " + _listGetClientBill_Filter.FirstOrDefault().CCLIENTNAME + ' '.ToString().PadRight(6) + "Bill Date: " + _listGetClientBill_Filter.FirstOrDefault().DBILLDATE.Date.ToString("dd/MM/yyyy");
                // Passes a width of 156, the same width PrintingPageBreak passes to GetPageBreak.
                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 156, false, true, false);


                lnPlineno = (12 + lnExtraline);
            }

            /// <summary>
            /// Method to print the Page break display
            /// </summary>
            private void PrintingPageBreak()
            {
                GetPageBreak(lcPrintLine, 156, true);
                // Clearing lcDesc here is what PrintBody's per-client break check relies on. A
                // page break taken just before that check suppresses the second break.
                lcDesc = "";
                lcPrintLine = "";
            }

            #endregion "Private Methods" 

        }

    }
