/*
 * Writes a notional profit and loss report as fixed-width text for a line printer, grouped either
 * by client or by scrip. Each body method writes every requested copy: it prints a heading, walks
 * the outer groups, and splits each one into ExchangeName/BookType/Settlement groups. For each
 * group it writes one row per record and calls PrintSubTot for the group's total. A client or
 * scrip that spans more than one group then gets one more PrintSubTot call over all its rows.
 * Paging runs on the inherited counter lnPlineno checked against lnPgbreak: PrintHeading adds its
 * lines to the counter, and callers reset it after each PageBreak. TotalExchPerClient carries the
 * group count from the body methods into PrintSubTot, which picks its labels and layout from it,
 * so it must be set before every PrintSubTot call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using LDCrypto;
namespace WELVAVEX.BLL.DosReports.QweryData.ClientWiseDetails.NotionalProfitLoss
{
    /// <summary>
    /// Holds the report writer as a nested type; the outer class carries no state of its own.
    /// </summary>
    public class NotionalProfitLossDosPrint
    {
        public NotionalProfitLossDosPrint() { }
        #region ClientWise
        /// <summary>
        /// Report writer built on DosPrinting's paging fields and output methods; the user passed
        /// in decides rounding in rows and totals and the financial year shown in the heading.
        /// </summary>
        public class Ledger : DosPrinting
        {
            #region Pvt Prpty and Constructor
            /// <summary>
            /// Read for IgnoreDecimal when formatting money values and for FinancialYear in the
            /// heading; the constructor stores it as passed.
            /// </summary>
            private modUser CurrUserObj { get; set; }
            public Ledger(modUser vCurrUserObj)
            {
                CurrUserObj = vCurrUserObj;
            }
            /// <summary>
            /// Number of distinct ExchangeName/BookType/Settlement groups in the current client's
            /// or scrip's rows. The body methods set it before calling PrintSubTot, which chooses
            /// its SubTotal or FinalTotal layout from it. A value of 1 means the group total is the
            /// only total printed for that client or scrip.
            /// </summary>
            public int TotalExchPerClient { get; set; }
            #endregion
            #region BodyPrint

            /// <summary>
            /// Prints the client-wise report. For each copy it restarts the page and line counters
            /// and prints the heading. It then prints, for each distinct ClientCode/ClientName
            /// pair, one block per exchange group followed by that group's total, and adds a
            /// client-wide total when the client has more than one group. A new page starts when
            /// lnPlineno reaches lnPgbreak, and optionally after every client. SW is flushed and
            /// closed once, after all copies.
            /// </summary>
            public void PrintBodyByClient(List<NotionalProfitLossDerEntity> _listNotProfitLossDerEntity, NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria, string ClientCode)
            {
                // A page holds 45 counted lines; every break check below compares lnPlineno
                // against this value.
                lnPgbreak = 45;
                GetOptionSelect();// For Printer Settings
                gcSetUpRunDate = true;
                gcSetUpRunTime = true;
                // Runs tnTotcopies times, e.g. 2 copies gives passes 0 and 1. With zero or fewer
                // copies nothing is written, but SW is still flushed and closed. Each pass resets
                // the counters so every copy starts at page 1.
                for (int copies = 0; copies <= tnTotcopies - 1; copies++)
                {
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;

                    // PrintHeading adds 8 to lnPlineno, so the first page starts its count at 8.
                    PrintHeading(_objNotionalPrfLossFilterCriteria);
                    //-----------Group by Client------------------
                    var groupByClient = from c in _listNotProfitLossDerEntity
                                        group c by new { c.ClientCode, c.ClientName };
                    // Distinct client keys; each key is then used to pull its rows back out of the
                    // full list.
                    var clients = from c in groupByClient
                                  select c.Key;
                    foreach (var client in clients)
                    {
                      // Rows are matched on ClientCode alone, so this list holds every row with
                      // that code whatever its name. Its first row supplies the client code and
                      // name shown in each exchange header.
                      List<NotionalProfitLossDerEntity> objlistNotionalProfitLossDerEntity = _listNotProfitLossDerEntity.Where(c => c.ClientCode.Equals(Convert.ToString(client.ClientCode))).ToList();
                        if (objlistNotionalProfitLossDerEntity.Count == 0)
                            continue;
                        if (objlistNotionalProfitLossDerEntity.Count > 0)
                        {
                            llBottomconfirmation = false;
                            // Breaks before starting a client if the previous one filled the page;
                            // the counter is then set to 17, one more than the 16 used for breaks
                            // inside a client.
                            if (lnPlineno >= lnPgbreak)
                            {
                                PageBreak();
                                lnPageno = lnPageno + 1;
                                PrintHeading(_objNotionalPrfLossFilterCriteria);
                                lnPlineno = 17;
                            }


                            //------SubTotal By Exchange----------
                            var groupBySettlementType = from c in objlistNotionalProfitLossDerEntity
                                                        group c by new { c.ExchangeName, c.BookType, c.Settlement };
                            //-----------Group by Exchange-----------------
                            var Exchanges = from c in groupBySettlementType
                                            select c.Key;
                            // Each exchange group prints a header line, its rows, a closing '|'
                            // line and its own total from PrintSubTot.
                            foreach (var ExchGrp in Exchanges)
                            {
                                //--------------------Added to Get Total Exchange per Client--------------//
                                var totalExchangePerClient = from l in objlistNotionalProfitLossDerEntity
                                                             group l by new { l.ExchangeName, l.BookType, l.Settlement };
                                // Counts the distinct groups over all of this client's rows, so
                                // the value is the same on every pass. For example, rows in two
                                // exchanges that share one book type and one settlement give 2.
                                // That makes PrintSubTot use its multi-group labels and later
                                // triggers the client-wide total.
                                TotalExchPerClient = totalExchangePerClient.Select(m => m.Key).Count();
                                //--------------------------------------------------------------------------//
                                List<NotionalProfitLossDerEntity> objlistFilteredData = objlistNotionalProfitLossDerEntity.Where(c => c.ExchangeName.Equals(ExchGrp.ExchangeName)
                                                                                                                                    & c.BookType.Equals(ExchGrp.BookType)
                                                                                                                                    & c.Settlement.Equals(ExchGrp.Settlement)).ToList();
                                var lcExchDetails = "";
                                // The header label follows FormType: client-wise and scrip-wise
                                // both show the client's code and name with the group keys. Any
                                // other FormType leaves the header as an empty string, which is
                                // still written and counted.
                                if (_objNotionalPrfLossFilterCriteria.FormType == FormTypeName.NPrfLossWDetails_Client)
                                {
                                    lcExchDetails = string.Format("    Client : {0} {1}-Segment : {2} {3} {4}", objlistNotionalProfitLossDerEntity[0].ClientCode, objlistNotionalProfitLossDerEntity[0].ClientName, ExchGrp.ExchangeName, ExchGrp.BookType, ExchGrp.Settlement);
                                }
                                else if (_objNotionalPrfLossFilterCriteria.FormType == FormTypeName.NPrfLossWDetails_Scrip)
                                {
                                    lcExchDetails = string.Format("    Scrip : {0} {1}-Segment : {2} {3} {4}", objlistNotionalProfitLossDerEntity[0].ClientCode, objlistNotionalProfitLossDerEntity[0].ClientName, ExchGrp.ExchangeName, ExchGrp.BookType, ExchGrp.Settlement);
                                }
                                WritetoFile(lnSameLine, lcExchDetails);
                                // The header is counted as two lines against the page limit.
                                lnPlineno = lnPlineno + 2;
                                foreach (var objNotionalProfitLossDerEntity in objlistFilteredData)
                                {
                                    llBottomconfirmation = false;
                                    // Checked before every row, so no row starts once 45 counted
                                    // lines are reached; after a break inside a client the count
                                    // restarts at 16.
                                    if (lnPlineno >= lnPgbreak)
                                    {
                                        PageBreak();
                                        lnPageno = lnPageno + 1;
                                        PrintHeading(_objNotionalPrfLossFilterCriteria);
                                        lnPlineno = 16;
                                    }

                                    // lcCondensemode is put in front of each row whenever
                                    // tcReportselect is anything other than exactly "Condensed".
                                    var Print = (tcReportselect != "Condensed") ? lcCondensemode : "";
                                    // Builds one fixed-width row of 177 characters after the
                                    // prefix. Each field is trimmed, padded and cut with
                                    // Substring(0, n), so over-long text keeps its leftmost
                                    // characters, e.g. 12345678901.25 in a 13-wide field prints
                                    // 12345678901.2. Numbers are right-aligned, text left-aligned,
                                    // and zeros print blank. The code is padded to 11 but cut to
                                    // 10. The expiry becomes ddMMyyyy cut to 5, keeping the day,
                                    // the month and one year digit. With IgnoreDecimal, 1234.5
                                    // prints 1234 (Math.Round rounds ties to even); without it,
                                    // 1234.50.
                                    var lcPrintLine = Print + objNotionalProfitLossDerEntity.ScripCode.Trim().PadRight(11).Substring(0, 10)
                                           + "|" + objNotionalProfitLossDerEntity.ScripName.Trim().PadRight(21).Substring(0, 21)
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.StrikePrice == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.StrikePrice))).Trim().PadLeft(8).Substring(0, 8))
                                           + "|" + Convert.ToString(objNotionalProfitLossDerEntity.Optiontype).Trim().PadRight(3).Substring(0, 3)
                                           + (objNotionalProfitLossDerEntity.ExpiryDate.ToString("dd/MM/yyyy").Replace("/", "").Trim().PadRight(5).Substring(0, 5))
                                           + "|" + (Convert.ToString(objNotionalProfitLossDerEntity.PurchaseQty == 0 ? "" : Convert.ToString(objNotionalProfitLossDerEntity.PurchaseQty)).Trim().PadLeft(8).Substring(0, 8))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.PurchaseValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(objNotionalProfitLossDerEntity.PurchaseValue)).Trim().PadLeft(13).Substring(0, 13) : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.PurchaseValue))).Trim().PadLeft(13).Substring(0, 13))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.PurchaseAverage == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.PurchaseAverage))).Trim().PadLeft(11).Substring(0, 11))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.SalesQty == 0 ? "" : Convert.ToString(objNotionalProfitLossDerEntity.SalesQty)).Trim().PadLeft(8).Substring(0, 8))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.SalesValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(objNotionalProfitLossDerEntity.SalesValue)).Trim().PadLeft(13).Substring(0, 13) : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.SalesValue))).Trim().PadLeft(13).Substring(0, 13))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.SalesAverage == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.SalesAverage))).Trim().PadLeft(10).Substring(0, 10))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.NetQty == 0 ? "" : Convert.ToString(objNotionalProfitLossDerEntity.NetQty)).Trim().PadLeft(8).Substring(0, 8))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.NetValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(objNotionalProfitLossDerEntity.NetValue)).Trim().PadLeft(13).Substring(0, 13) : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.NetValue))).Trim().PadLeft(13).Substring(0, 13))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.NetAverage == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.NetAverage))).Trim().PadLeft(10).Substring(0, 10))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.MarketRate == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.MarketRate))).Trim().PadLeft(9).Substring(0, 9))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.MarketValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(objNotionalProfitLossDerEntity.MarketValue)).Trim().PadLeft(12).Substring(0, 12) : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.MarketValue))).Trim().PadLeft(12).Substring(0, 12))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.ProfitLoss == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(objNotionalProfitLossDerEntity.ProfitLoss)).Trim().PadLeft(11).Substring(0, 11) : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.ProfitLoss))).Trim().PadLeft(11).Substring(0, 11))
                                           + "|";
                                    // Written through WritetoFile with lnSameLine, then counted as
                                    // one line.
                                    WritetoFile(lnSameLine, lcPrintLine);
                                    lnPlineno += 1;
                                }
                                // Closes the group's rows with a '|' line; this line is not added
                                // to lnPlineno.
                                WritetoFile(lnSameLine, "|");
                                // Breaks before the group total if the rows filled the page, so
                                // the total starts on a new page under a fresh heading.
                                if (lnPlineno >= lnPgbreak)
                                {
                                    PageBreak();
                                    lnPageno = lnPageno + 1;
                                    PrintHeading(_objNotionalPrfLossFilterCriteria);
                                    lnPlineno = 16;
                                }
                                // Group total with isFinalTotal false, so PrintSubTot may add the
                                // future limited risk segment for this group.
                                PrintSubTot(objlistFilteredData,false);
                                // PrintSubTot returns without its closing rule when the page is
                                // full; this check then moves to a new page.
                                if (lnPlineno >= lnPgbreak)
                                {
                                    PageBreak();
                                    lnPageno = lnPageno + 1;
                                    PrintHeading(_objNotionalPrfLossFilterCriteria);
                                    lnPlineno = 16;
                                }
                            }
                            // Makes room for the client-wide total that may follow.
                            if (lnPlineno >= lnPgbreak)
                            {
                                PageBreak(); ++lnPageno; PrintHeading(_objNotionalPrfLossFilterCriteria); lnPlineno = 16;
                            }
                            // Only clients spread over more than one group get a total of all
                            // their rows; with one group, the group total already covers them.
                            if (TotalExchPerClient > 1)
                                PrintSubTot(objlistNotionalProfitLossDerEntity,true);
                            // A PageSkipPerClient of 1 starts a new page after every client, the
                            // last one included, before the closing rule below.
                            if (_objNotionalPrfLossFilterCriteria.PageSkipPerClient == 1)
                            {
                                PageBreak();
                                lnPageno = lnPageno + 1;
                                PrintHeading(_objNotionalPrfLossFilterCriteria);
                                lnPlineno = 17;
                            }

                        }
                    }
                    // Each copy ends with a 178-dash rule followed by a form feed character, so
                    // the next copy begins on a new sheet.
                    WritetoFile(1, new string('-', 178) + '\u000c');
                }
                // Flushed and closed once, after every copy has been written.
                SW.Flush();
                SW.Close();
            }
            #endregion

            #region ScripWise
            /// <summary>
            /// Prints the scrip-wise report with the same copy, paging and grouping flow as
            /// PrintBodyByClient. Here the outer groups are ScripCode/ScripName, and each row shows
            /// the client in the first two columns. The header label is always Scrip whatever the
            /// FormType. Money values in the rows always show two decimals, because this method
            /// does not read IgnoreDecimal for them; the totals from PrintSubTot still do.
            /// </summary>
            public void PrintBodyByScrip(List<NotionalProfitLossDerEntity> _listNotProfitLossDerEntity, NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria,string ScripCode)
            {
                lnPgbreak = 45;
                GetOptionSelect();// For Printer Settings
                gcSetUpRunDate = true;
                gcSetUpRunTime = true;
                for (int copies = 0; copies <= tnTotcopies - 1; copies++)
                {
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;
                    PrintHeading(_objNotionalPrfLossFilterCriteria);
                    //-----------Group by ScripWise------------------
                    var groupByScrip = from c in _listNotProfitLossDerEntity
                                       group c by new { c.ScripCode, c.ScripName };
                    var scrips = from c in groupByScrip
                                 select c.Key;
                    foreach (var scrip in scrips)
                    {
                        // Rows are matched on ScripCode alone; the first row of this list supplies
                        // the scrip code and name in each group header.
                        List<NotionalProfitLossDerEntity> objlistNotionalProfitLossDerEntity = _listNotProfitLossDerEntity.Where(c => c.ScripCode.Equals(Convert.ToString(scrip.ScripCode))).ToList();

                        if (objlistNotionalProfitLossDerEntity.Count == 0)
                            continue;
                        if (objlistNotionalProfitLossDerEntity.Count > 0)
                        {
                            llBottomconfirmation = false;
                            if (lnPlineno >= lnPgbreak)
                            {
                                PageBreak();
                                lnPageno = lnPageno + 1;
                                PrintHeading(_objNotionalPrfLossFilterCriteria);
                                lnPlineno = 17;
                            }

                            //------SubTotal By Exchange----------
                            var groupBySettlementType = from c in objlistNotionalProfitLossDerEntity
                                                        group c by new { c.ExchangeName, c.BookType, c.Settlement };
                            //-----------Group by Exchange-----------------
                            var Exchanges = from c in groupBySettlementType
                                            select c.Key;
                            foreach (var ExchGrp in Exchanges)
                            {
                                //--------------------Added to Get Total Exchange per Client--------------//
                                var totalExchangePerClient = from l in objlistNotionalProfitLossDerEntity
                                                             group l by new { l.ExchangeName, l.BookType, l.Settlement };
                                // Here the count is of exchange groups within one scrip, and it
                                // drives the same choices in PrintSubTot and in the scrip-wide
                                // total below.
                                TotalExchPerClient = totalExchangePerClient.Select(m => m.Key).Count();
                                //--------------------------------------------------------------------------//
                                List<NotionalProfitLossDerEntity> objlistFilteredData = objlistNotionalProfitLossDerEntity.Where(c => c.ExchangeName.Equals(ExchGrp.ExchangeName)
                                                                                                                                    & c.BookType.Equals(ExchGrp.BookType)
                                                                                                                                    & c.Settlement.Equals(ExchGrp.Settlement)).ToList();
                                var lcExchDetails = "";
                                
                                    // Unlike the client-wise header there is no "-Segment :"
                                    // label; the scrip code and name are followed directly by the
                                    // group keys.
                                    lcExchDetails = string.Format("    Scrip : {0} {1} {2} {3} {4}", objlistNotionalProfitLossDerEntity[0].ScripCode, objlistNotionalProfitLossDerEntity[0].ScripName, ExchGrp.ExchangeName, ExchGrp.BookType, ExchGrp.Settlement);

                                WritetoFile(lnSameLine, lcExchDetails);
                                lnPlineno = lnPlineno + 2;
                                foreach (var objNotionalProfitLossDerEntity in objlistFilteredData)
                                {
                                    llBottomconfirmation = false;
                                    if (lnPlineno >= lnPgbreak)
                                    {
                                        PageBreak();
                                        lnPageno = lnPageno + 1;
                                        PrintHeading(_objNotionalPrfLossFilterCriteria);
                                        lnPlineno = 16;
                                    }

                                    var Print = (tcReportselect != "Condensed") ? lcCondensemode : "";
                                    // Same column layout as the client-wise row, with client code
                                    // (cut to 10) and client name (21 wide) in the first two
                                    // columns; a value of 1234.5 prints as 1234.50 here whatever
                                    // IgnoreDecimal holds.
                                    var lcPrintLine = Print + objNotionalProfitLossDerEntity.ClientCode.Trim().PadRight(11).Substring(0, 10)
                                           + "|" + objNotionalProfitLossDerEntity.ClientName.Trim().PadRight(21).Substring(0, 21)
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.StrikePrice == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.StrikePrice))).Trim().PadLeft(8).Substring(0, 8))
                                           + "|" + Convert.ToString(objNotionalProfitLossDerEntity.Optiontype).Trim().PadRight(3).Substring(0, 3)
                                           + (objNotionalProfitLossDerEntity.ExpiryDate.ToString("dd/MM/yyyy").Replace("/", "").Trim().PadRight(5).Substring(0, 5))
                                           + "|" + (Convert.ToString(objNotionalProfitLossDerEntity.PurchaseQty == 0 ? "" : Convert.ToString(objNotionalProfitLossDerEntity.PurchaseQty)).Trim().PadLeft(8).Substring(0, 8))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.PurchaseValue == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.PurchaseValue))).Trim().PadLeft(13).Substring(0, 13))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.PurchaseAverage == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.PurchaseAverage))).Trim().PadLeft(11).Substring(0, 11))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.SalesQty == 0 ? "" : Convert.ToString(objNotionalProfitLossDerEntity.SalesQty)).Trim().PadLeft(8).Substring(0, 8))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.SalesValue == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.SalesValue))).Trim().PadLeft(13).Substring(0, 13))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.SalesAverage == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.SalesAverage))).Trim().PadLeft(10).Substring(0, 10))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.NetQty == 0 ? "" : Convert.ToString(objNotionalProfitLossDerEntity.NetQty)).Trim().PadLeft(8).Substring(0, 8))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.NetValue == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.NetValue))).Trim().PadLeft(13).Substring(0, 13))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.NetAverage == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.NetAverage))).Trim().PadLeft(10).Substring(0, 10))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.MarketRate == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.MarketRate))).Trim().PadLeft(9).Substring(0, 9))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.MarketValue == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.MarketValue))).Trim().PadLeft(12).Substring(0, 12))
                                           + (Convert.ToString(objNotionalProfitLossDerEntity.ProfitLoss == 0 ? "" : Convert.ToString(string.Format("{0:0.00}", objNotionalProfitLossDerEntity.ProfitLoss))).Trim().PadLeft(11).Substring(0, 11))
                                           + "|";
                                    WritetoFile(lnSameLine, lcPrintLine);
                                    lnPlineno = lnPlineno + 1;
                                }
                                WritetoFile(lnSameLine, "|");
                                if (lnPlineno >= lnPgbreak)
                                {
                                    PageBreak();
                                    lnPageno = lnPageno + 1;
                                    PrintHeading(_objNotionalPrfLossFilterCriteria);
                                    lnPlineno = 16;
                                }
                                PrintSubTot(objlistFilteredData,false);
                                if (lnPlineno >= lnPgbreak)
                                {
                                    PageBreak();
                                    lnPageno = lnPageno + 1;
                                    PrintHeading(_objNotionalPrfLossFilterCriteria);
                                    lnPlineno = 16;
                                }
                            }
                            if (lnPlineno >= lnPgbreak)
                            {
                                PageBreak(); ++lnPageno; PrintHeading(_objNotionalPrfLossFilterCriteria); lnPlineno = 16;
                            }
                            // TotalExchPerClient holds the scrip's group count here, so a scrip
                            // traded in several groups gets a scrip-wide total.
                            if (TotalExchPerClient > 1)
                                PrintSubTot(objlistNotionalProfitLossDerEntity,true);
                            // The per-client page skip flag is applied per scrip in this method.
                            if (_objNotionalPrfLossFilterCriteria.PageSkipPerClient == 1)
                            {
                                PageBreak();
                                lnPageno = lnPageno + 1;
                                PrintHeading(_objNotionalPrfLossFilterCriteria);
                                lnPlineno = 17;
                            }

                        }
                    }
                    WritetoFile(1, new string('-', 178) + '\u000c');
                }
                SW.Flush();
                SW.Close();
            }
            #endregion
            #region Heading
            /// <summary>
            /// Builds the report title and the two-row column heading for the FormType, hands them
            /// to GetHeading with a width of 178, and counts 8 lines for them. It runs at the start
            /// of each copy and after every PageBreak. Callers that break mid-report then overwrite
            /// the count with 16 or 17.
            /// </summary>
            private void PrintHeading(NotionalPrfLossFilterCriteria objProfitlossfilterCriteria)
            {
                lcReportnumber = "MIS - 1111";
                // The title is chosen from three FormType values: client-wise, scrip-wise or
                // scrip-group-wise.
                if(objProfitlossfilterCriteria.FormType== FormTypeName.NPrfLossWDetails_Client)
                    lcReportHeading = "Notional Profit N Loss Report [ClientWise]";
                else if (objProfitlossfilterCriteria.FormType == FormTypeName.NPrfLossWDetails_Scrip)
                    lcReportHeading = "Notional Profit N Loss Report [ScripWise]";
                else if (objProfitlossfilterCriteria.FormType == FormTypeName.NPrfLossWDetails_ScripGroupWise)
                    lcReportHeading = "Notional Profit N Loss Report [ScripGroup-WiseWise]";

                // Every form type except scrip-wise appends OperatorCriteria right after the
                // dd/MM/yyyy date with no separator, then the user's financial year.
                if (objProfitlossfilterCriteria.FormType != FormTypeName.NPrfLossWDetails_Scrip)
                {
                    lcReportHeading = lcReportHeading + string.Format("  As On : {0}{1}  FY : {2}", objProfitlossfilterCriteria.TransactionDate.ToString("dd/MM/yyyy"), objProfitlossfilterCriteria.OperatorCriteria, CurrUserObj.FinancialYear);
                }
                else
                {
                    lcReportHeading = lcReportHeading + string.Format("  As On : {0}  FY : {1}", objProfitlossfilterCriteria.TransactionDate.ToString("dd/MM/yyyy"), CurrUserObj.FinancialYear);
                }
                // Unless the report is set to "Condensed", lcPitch27 and lcCondensemode follow the
                // title text; in the condensed case a null title is replaced by an empty string.
                if (tcReportselect != "Condensed")
                    lcReportHeading = lcReportHeading + lcPitch27 + lcCondensemode;
                else
                    lcReportHeading = lcReportHeading ?? "";

                // First heading row; in the non-condensed case the same printer codes are appended
                // to it before the second row is joined on.
                lcDataHeading = "  Code        |Client Name          | Strike    |Ty|Expiry|     Purchase |     Sales    |       Net     |Market Rate| Market Value|             Profit/Loss";
                if (tcReportselect != "Condensed")//condense
                    lcDataHeading = lcDataHeading + lcPitch27 + lcCondensemode;
                // Client-wise and scrip-wise get a second row naming the sub-columns; the
                // scrip-group-wise form gets a row of column separators instead.
                if (objProfitlossfilterCriteria.FormType == FormTypeName.NPrfLossWDetails_Client || objProfitlossfilterCriteria.FormType == FormTypeName.NPrfLossWDetails_Scrip)
                {
                    lcDataHeading += "|   Scrip      |  Name            | Strike    |Ty|Expiry| Qty|      Value|     AvgRate|   Qty|      Value|     AvgRate|  Qty|      Value|     AvgRate|  Rate|      Value| Amount             ";
                }
                else if (objProfitlossfilterCriteria.FormType == FormTypeName.NPrfLossWDetails_ScripGroupWise)
                {
                    lcDataHeading = lcDataHeading + "     |                     |        |  |     |      |           |           |      |           |         |      |           |         |          |           |";
                }
                // lcDateFrom is cleared so no from-date is passed to GetHeading.
                lcDateFrom = null;
                GetHeading(lcReportnumber,
                 lcReportHeading, lcDataHeading, lcDateFrom,
                178, false, true, false);
                // The heading is counted as 8 lines.
                lnPlineno = lnPlineno + 8;
            }
            #endregion
            #region PrintSubTotal
            /// <summary>
            /// Builds one output string for a group's or a client's totals and writes it with a
            /// single WritetoFile call, raising lnPlineno once for each segment it adds. The list
            /// must hold at least one row, since the first row's BookType is read for group totals;
            /// both body methods only pass non-empty lists.
            /// </summary>
            private void PrintSubTot(List<NotionalProfitLossDerEntity> objNotionalProfitLossDerEntity,bool isFinalTotal=false)
            {
                double SubTotPurchaseValue, SubTotSaleValue, SubTotNetValue, SubTotProfitLoss;
                double PurchaseValue, SalesValue, NetValue, ProfitLoss;
                // The four money columns are summed and then rounded to two decimals before
                // printing, e.g. 100.126 and 50.5 sum to 150.626 and print as 150.63.
                SubTotPurchaseValue = objNotionalProfitLossDerEntity.Select(c => c.PurchaseValue).Sum();
                SubTotSaleValue = objNotionalProfitLossDerEntity.Select(c => c.SalesValue).Sum();
                SubTotNetValue = objNotionalProfitLossDerEntity.Select(c => c.NetValue).Sum();
                SubTotProfitLoss = objNotionalProfitLossDerEntity.Select(c => c.ProfitLoss).Sum();
                PurchaseValue = Math.Round(SubTotPurchaseValue, 2);
                SalesValue = Math.Round(SubTotSaleValue, 2);
                NetValue = Math.Round(SubTotNetValue, 2);
                ProfitLoss = Math.Round(SubTotProfitLoss, 2);
                double ProfitLossFilter = 0;
                // ProfitLossFilter is the sum of the losing rows only: rows with P/L 500, -120.25
                // and -30.10 give -150.35, while a list with no losses gives 0.
                var ObjProfitLossFilter = objNotionalProfitLossDerEntity.Where(c => c.ProfitLoss < 0);
                if (ObjProfitLossFilter != null)
                {
                    var lProfitLossFilter = ObjProfitLossFilter.ToList();
                    double ProfitLossPositive = lProfitLossFilter.Select(c => c.ProfitLoss).Sum();
                    ProfitLossFilter = Math.Round(ProfitLossPositive, 2);
                }

                var lcAllPrint = "";
                // With a single group the total is labelled SubTotal and preceded by a dashed
                // rule. With several groups, the per-group call (isFinalTotal false) is labelled
                // FinalTotal with a rule, and the all-rows call (isFinalTotal true) is labelled
                // SubTotal with no rule of its own.
                if (TotalExchPerClient == 1)
                {
                    WritetoFile(1, new string('-', 178));
                    lnPlineno += 1;
                    lcAllPrint = lcAllPrint + lcDoubstrikestart + "                                                         SubTotal   :";
                    // The purchase total is right-aligned in 55 characters, or 61 in the
                    // FinalTotal layout; IgnoreDecimal rounds it to a whole number, and zero
                    // leaves the field blank.
                    lcAllPrint += Convert.ToString(PurchaseValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(PurchaseValue)).PadLeft(55).Substring(0, 55) : string.Format("{0:0.00}", PurchaseValue)).PadLeft(55).Substring(0, 55);
                }
                else
                {
                    if (!isFinalTotal)
                    {
                        WritetoFile(1, new string('-', 178));
                        lnPlineno = lnPlineno + 1;
                        lcAllPrint = lcAllPrint + lcDoubstrikestart + "                                                        FinalTotal  :";
                        lcAllPrint += Convert.ToString(PurchaseValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(PurchaseValue)).PadLeft(61).Substring(0, 61) : string.Format("{0:0.00}", PurchaseValue)).PadLeft(61).Substring(0, 61);

                    }
                    else
                    {
                        lnPlineno += 1;
                        lcAllPrint = lcAllPrint + lcDoubstrikestart + "                                                         SubTotal   :";
                        lcAllPrint += Convert.ToString(PurchaseValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(PurchaseValue)).PadLeft(55).Substring(0, 55) : string.Format("{0:0.00}", PurchaseValue)).PadLeft(55).Substring(0, 55);
                    }
                }



                // Sales, net and profit/loss totals follow in fields of 32, 31 and 40 characters,
                // each rounded to a whole number when IgnoreDecimal is set.
                lcAllPrint += Convert.ToString(SalesValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(SalesValue)).PadLeft(32).Substring(0, 32) : string.Format("{0:0.00}", SalesValue)).PadLeft(32).Substring(0, 32);
                lcAllPrint += Convert.ToString(NetValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(NetValue)).PadLeft(31).Substring(0, 31) : string.Format("{0:0.00}", NetValue)).PadLeft(31).Substring(0, 31);
                lcAllPrint += Convert.ToString(ProfitLoss == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(ProfitLoss)).PadLeft(40).Substring(0, 40) : string.Format("{0:0.00}", ProfitLoss)).PadLeft(40).Substring(0, 40);
                // A positive profit/loss total is marked CR, and zero or negative is marked DR.
                if (ProfitLoss > 0)
                    lcAllPrint += " CR";
                else
                    lcAllPrint += " DR";
                // When the profit/loss total is zero the whole totals segment built so far is
                // dropped, purchase, sales and net included. The line already counted stays
                // counted, and the end code and '|' are still appended.
                if (ProfitLoss == 0)
                    lcAllPrint = "";

                lcAllPrint = lcAllPrint + lcDoubstrikeend + "|";
                // A second segment with the loss-only total is added only when that rounded total
                // is below zero. It follows the same SubTotal/FinalTotal choice, with widths of
                // 148 or 154.
                if (ProfitLossFilter < 0)
                {
                    if (TotalExchPerClient == 1)
                    {
                        lnPlineno = lnPlineno + 1;
                        lcAllPrint = lcAllPrint + lcDoubstrikestart + "                                                   Filtered SubTotal  :";
                        lcAllPrint += Convert.ToString(ProfitLossFilter == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(ProfitLossFilter)).PadLeft(148).Substring(0, 148) : string.Format("{0:0.00}", ProfitLossFilter)).PadLeft(148).Substring(0, 148);
                        lcAllPrint = lcAllPrint + lcDoubstrikeend + "|";
                    }
                    else
                    {
                        if (!isFinalTotal)
                        {
                            lnPlineno = lnPlineno + 1;
                            lcAllPrint = lcAllPrint + lcDoubstrikestart + "                                                    Filtered FinalTotal  :";
                            lcAllPrint += Convert.ToString(ProfitLossFilter == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(ProfitLossFilter)).PadLeft(154).Substring(0, 154) : string.Format("{0:0.00}", ProfitLossFilter)).PadLeft(154).Substring(0, 154);
                            lcAllPrint = lcAllPrint + lcDoubstrikeend + "|";
                        }
                        else
                        {
                            lnPlineno = lnPlineno + 1;
                            lcAllPrint = lcAllPrint + lcDoubstrikestart + "                                                   Filtered SubTotal  :";
                            lcAllPrint += Convert.ToString(ProfitLossFilter == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(ProfitLossFilter)).PadLeft(148).Substring(0, 148) : string.Format("{0:0.00}", ProfitLossFilter)).PadLeft(148).Substring(0, 148);
                            lcAllPrint = lcAllPrint + lcDoubstrikeend + "|";
                        }

                    }

                }


                // The future limited risk segment is added only to group totals, and only when the
                // group's BookType, taken from its first row, is not F in either case.
                if (!isFinalTotal)
                {
                    if (objNotionalProfitLossDerEntity[0].BookType.ToUpperInvariant() != "F")
                    {

                        double PcValue = 0, ScValue = 0, NcValue = 0, PLValue = 0;

                        lnPlineno += 1;
                        lcAllPrint = lcAllPrint + lcDoubstrikestart + "                 Future Limitted Risk :";

                        // Rows with a net quantity of zero supply PcValue, the sum of their
                        // NetValue; when there are none, 30 spaces keep the columns aligned.
                        var objNotionalProfitLossDerEntityFurLongPos = objNotionalProfitLossDerEntity.Where(c => c.NetQty.Equals(0)).ToList();
                        if (objNotionalProfitLossDerEntityFurLongPos.Count > 0)
                        {

                            double FurLongPosValue = objNotionalProfitLossDerEntityFurLongPos.Select(c=>c.NetValue).Sum();
                            PcValue = Math.Round(FurLongPosValue, 2);

                            lcAllPrint += Convert.ToString(PcValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(PcValue)).PadRight(30).Substring(0, 30) : string.Format("{0:0.00}", PcValue)).PadRight(30).Substring(0, 30);

                        }
                        else
                            lcAllPrint += "".PadLeft(30).Substring(0, 30);
                        lcAllPrint = lcAllPrint + "   Value OF Shortfall   :";

                        // Rows with a negative net quantity supply ScValue, the sum of their
                        // NetValue; when there are none, 30 spaces stand in their place.
                        var objNotionalProfitLossDerEntityFurShortPos = objNotionalProfitLossDerEntity.Where(c => c.NetQty<0).ToList();
                        if (objNotionalProfitLossDerEntityFurShortPos.Count > 0)
                        {

                            double FurShortPosValue = objNotionalProfitLossDerEntityFurShortPos.Select(c => c.NetValue).Sum();
                            ScValue = Math.Round(FurShortPosValue, 2);

                            lcAllPrint += Convert.ToString(ScValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(ScValue)).PadRight(30).Substring(0, 30) : string.Format("{0:0.00}", ScValue)).PadRight(30).Substring(0, 30);

                        }
                        else
                            lcAllPrint += "".PadLeft(30).Substring(0, 30);
                        lcAllPrint = lcAllPrint + "   Net :";

                        // Net is the shortfall with its sign flipped, and P/L adds the
                        // zero-quantity value: PcValue 200 and ScValue -350 give Net 350 and P/L
                        // 550. These fields are left-aligned, unlike the totals above.
                        NcValue = ScValue * -1;
                        lcAllPrint += Convert.ToString(NcValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(NcValue)).PadRight(25).Substring(0, 25) : string.Format("{0:0.00}", NcValue)).PadRight(25).Substring(0, 25);

                        lcAllPrint += "".PadLeft(10).Substring(0, 10);
                        lcAllPrint = lcAllPrint + "   P/L :";

                        PLValue = NcValue + PcValue;
                        lcAllPrint += Convert.ToString(PLValue == 0 ? "" : CurrUserObj.IgnoreDecimal ? Convert.ToString(Math.Round(PLValue)).PadRight(25).Substring(0, 25) : string.Format("{0:0.00}", PLValue)).PadRight(25).Substring(0, 25);

                        lcAllPrint = lcAllPrint + lcDoubstrikeend + "|";
                    }

                }
                // Every segment built above goes out in this one WritetoFile call.
                WritetoFile(lnSameLine, lcAllPrint);

                // When the page is full the closing rule is left out, and the caller breaks the
                // page.
                if (lnPlineno >= lnPgbreak)
                {
                    return;
                }
                // Closing rule under the totals, counted as one more line.
                WritetoFile(1, new string('-', 178));
                lnPlineno += 1;
            }
            #endregion
            #region PageBreak
            /// <summary>
            /// Requests a page break at width 178, passing the inherited lcPrintLine field, not the
            /// local strings of that name built in the body methods.
            /// </summary>
            private void PageBreak()
            {
                GetPageBreak(lcPrintLine, 178, true);
            }
            #endregion
        }
        #endregion
    }
}
