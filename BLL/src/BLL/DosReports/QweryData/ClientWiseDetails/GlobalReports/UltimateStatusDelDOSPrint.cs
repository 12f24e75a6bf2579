/*
 * Writes a fixed-width text report of delivery status, grouped either by client with one row per
 * scrip or by scrip with one row per client. Ledger takes its print state and helpers from
 * DosPrinting. Each public print method reads options, then for each copy resets the page
 * counters, prints a heading through GetReportHead, writes each group's rows and calls
 * ScripSummary for a total of NetStockVal framed by rules. A running line count, lnPlineno, is
 * compared with the limit lnPgbreak to decide when to call GetReportPageBreak and reprint the
 * heading. SW is flushed and closed only after every copy is written.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Model;

#endregion

namespace BLL.DosReports.QweryData.ClientWiseDetails.GlobalReports
{
    /// <summary>
    /// Only a container for the nested Ledger printer; its constructor does no work.
    /// </summary>
    public class UltimateStatusDelDOSPrint
    {
        public UltimateStatusDelDOSPrint()
        {
          
        }

        /// <summary>
        /// Printer for this report. The user object passed in supplies the financial year for the
        /// heading. All paging state (lnPlineno, lnPageno, lnPgbreak) lives in inherited fields, so
        /// both print methods and every helper here read and change the same counters.
        /// </summary>
        public class Ledger : DosPrinting
        {
            private modUser m_CurrUserObj;

            public Ledger(modUser vCurrUserObj)
            {
                CurrUserObj = vCurrUserObj;
            }

            private modUser CurrUserObj
            {
                get { return m_CurrUserObj; }
                set { m_CurrUserObj = value; }
            }

            /// <summary>
            /// Builds the report title and the column heading, passes them to GetHeading, then adds
            /// 8 to lnPlineno for the heading lines. Callers that reprint the heading after a page
            /// break then overwrite that count with 16 or 17.
            /// </summary>
            private void GetReportHead(UltimateStatusDeliveryCriteria _UltimateStatusDeliveryCriteria)
            {
                lcReportnumber = ReportConst.stUltimateStatusReportNumber;

                // The title template is chosen by FormType, and the user's financial year is
                // filled into it; the POA date in ConfigAppValue.ddMMMyyyy format is appended
                // below.
                switch (_UltimateStatusDeliveryCriteria.FormType)
                {
                    case FormTypeName.NSEBSE:
                        lcReportHeading = String.Format(ReportConst.stUltimateStatusReportHeading,
                            CurrUserObj.FinancialYear);
                        break;
                    case FormTypeName.DP:
                        lcReportHeading = String.Format(ReportConst.stUltimateStatusReportHeadingDP,
                            CurrUserObj.FinancialYear);
                        break;
                }


                lcReportHeading = lcReportHeading + String.Format(ReportConst.stUltimateStatusDate,
                    _UltimateStatusDeliveryCriteria.POADate.ToString(ConfigAppValue.ddMMMyyyy));
                // The printer codes in lcPitch27 and lcCondensemode are added only when the
                // selection is not snCondensecmpresson; the else branch appends nothing.
                if (tcReportselect != ReportConst.snCondensecmpresson)
                    lcReportHeading = lcReportHeading + lcPitch27 + lcCondensemode;
                else
                    lcReportHeading = lcReportHeading + string.Empty;

                lcDataHeading = ReportConst.stUltimateStatusHeading;
                // The same condition decides whether the codes go between the common data heading
                // and the form-specific column headings.
                if (tcReportselect != ReportConst.snCondensecmpresson)
                    lcDataHeading = lcDataHeading + lcPitch27 + lcCondensemode;

                // The column headings follow FormType, just as the title did, so NSEBSE and DP
                // reports get matching title and columns.
                switch (_UltimateStatusDeliveryCriteria.FormType)
                {
                    case FormTypeName.NSEBSE:
                        lcDataHeading = lcDataHeading + ReportConst.stUltimateStatusHeadingNSE;
                        break;
                    case FormTypeName.DP:
                        lcDataHeading = lcDataHeading + ReportConst.stUltimateStatusHeadingDP;
                        break;
                }

                // Cleared so that GetHeading receives no from-date for this report.
                lcDateFrom = null;
                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 178, false, true, false);
                lnPlineno = lnPlineno + 8;
            }

            private void GetReportPageBreak()
            {
                // Uses the 178-character width that the heading and the rules of dashes also use.
                GetPageBreak(lcPrintLine, 178, true);
            }

            /// <summary>
            /// Prints one block per client: a header line with code and name, one row per scrip, a
            /// blank line, then the ScripSummary total. The ClientCode argument is not read here.
            /// </summary>
            public void PrintBodyByClient(List<UltimateStatusDeliveryEntity> _listUltimateStatusDeliveryEntity,
                UltimateStatusDeliveryCriteria _UltimateStatusDeliveryCriteria, string ClientCode)
            {
                // Once lnPlineno reaches 45, the next check starts a new page.
                lnPgbreak = 45;

                // Runs before the copy loop, which reads tnTotcopies, and before the rows, which
                // read tcReportselect.
                GetOptionSelect();

                gcSetUpRunDate = true;
                gcSetUpRunTime = true;
                // The whole report is written once per copy. If tnTotcopies is zero or less,
                // nothing is printed, but the writer is still flushed and closed.
                for (int i = 0; i <= tnTotcopies - 1; i++)
                {
                    // Resetting here makes each copy start at page 1 with an empty line count.
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;
                    GetReportHead(_UltimateStatusDeliveryCriteria);

                    // GroupBy keeps the order of first appearance, so the rows A/x, B/y, A/x give
                    // the client list A, B. Each entry carries only the code and the name.
                    List<UltimateStatusDeliveryEntity> _listUltimateStatusDeliveryEntityByClientCode =
                        _listUltimateStatusDeliveryEntity.GroupBy(x => new { x.ClientCode, x.ClientName })
                            .Select(x => x.Key)
                            .ToList()
                            .Select(cc => new UltimateStatusDeliveryEntity
                            {
                                ClientCode = cc.ClientCode,
                                ClientName = cc.ClientName
                            }).ToList();
                    foreach (
                        UltimateStatusDeliveryEntity objclient in
                            _listUltimateStatusDeliveryEntityByClientCode)
                    {
                        // Rows are matched by ClientCode alone, so one client's scrips are all
                        // gathered from anywhere in the input list.
                        List<UltimateStatusDeliveryEntity> _listUltimateStatusDeliveryEntityIndividual =
                            _listUltimateStatusDeliveryEntity.Where(
                                x => x.ClientCode.Equals(Convert.ToString(objclient.ClientCode))).ToList();

                        if (_listUltimateStatusDeliveryEntityIndividual.Count == 0)
                            continue;
                        if (_listUltimateStatusDeliveryEntityIndividual.Count > 0)
                        {
                            llBottomconfirmation = false;
                            // Checked before the client header so a header is not left at the foot
                            // of a page. After the new heading the count is set to 17, not the 16
                            // used elsewhere.
                            if (lnPlineno >= lnPgbreak)
                            {
                                GetReportPageBreak();
                                lnPageno = lnPageno + 1;
                                GetReportHead(_UltimateStatusDeliveryCriteria);
                                lnPlineno = 17;
                            }
                            // The format gives code and name with four spaces between them, for
                            // example "C001    SHARMA". The header counts as two lines.
                            string plnPrline = string.Format("{0}    {1}",
                                _listUltimateStatusDeliveryEntityIndividual[0].ClientCode,
                                _listUltimateStatusDeliveryEntityIndividual[0].ClientName);
                            WritetoFile(lnSameLine, plnPrline);
                            lnPlineno = lnPlineno + 2;

                            foreach (
                                UltimateStatusDeliveryEntity objuse in _listUltimateStatusDeliveryEntityIndividual)
                            {
                                // Checked before each row as well as after it, so a row never
                                // starts past the limit.
                                if (lnPlineno >= lnPgbreak)
                                {
                                    GetReportPageBreak();
                                    lnPageno = lnPageno + 1;
                                    GetReportHead(_UltimateStatusDeliveryCriteria);
                                    lnPlineno = 16;
                                }
                                llBottomconfirmation = false;


                                // Each row repeats the condense code under the same condition as
                                // the heading.
                                string lcReportselct = (tcReportselect != ReportConst.snCondensecmpresson)
                                    ? lcCondensemode
                                    : "";
                            

                                // The columns are fixed-width. The scrip code is padded to 11 and
                                // cut to 10, so "ABC" becomes "ABC" plus 7 spaces. Each quantity
                                // is formatted with ThreeDecFormat, shown blank when zero, and
                                // right-aligned in 9, 12 or 15 characters. Substring keeps the
                                // leftmost characters, so a value wider than its column loses its
                                // trailing characters.
                                string plnPrline1 = lcReportselct + objuse.ScripCode.Trim().PadRight(11).Substring(0, 10) + ReportConst.lcStSpac +
                                                    objuse.ScripName.Trim().PadRight(21).Substring(0, 21) +
                                                    Convert.ToString(objuse.OpeningQty == 0
                                                        ? ""
                                                        : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,objuse.OpeningQty))).Trim().PadLeft(9).Substring(0, 9) +
                                                    Convert.ToString(objuse.PurchaseQty == 0
                                                        ? ""
                                                        : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,objuse.PurchaseQty))).Trim().PadLeft(12).Substring(0, 12) +
                                                    Convert.ToString(objuse.PurchaseDeliverd == 0
                                                        ? ""
                                                        : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,objuse.PurchaseDeliverd))).Trim().PadLeft(12).Substring(0, 12) +
                                                    Convert.ToString(objuse.SoldQty == 0
                                                        ? ""
                                                        : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,objuse.SoldQty))).Trim().PadLeft(12).Substring(0, 12) +
                                                    Convert.ToString(objuse.SalesDelivered == 0
                                                        ? ""
                                                        : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,objuse.SalesDelivered))).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.ToDeliver == 0
                                                         ? ""
                                                         : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,objuse.ToDeliver))).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.ToReceive == 0
                                                         ? ""
                                                         : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,objuse.ToReceive))).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.BenStock == 0
                                                         ? ""
                                                         : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,objuse.BenStock))).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.PoaQty == 0
                                                         ? ""
                                                         : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,objuse.PoaQty))).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.NetStock == 0
                                                         ? ""
                                                         : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,objuse.NetStock))).Trim().PadLeft(10).Substring(0, 10) +
                                                     Convert.ToString(objuse.MarketRate == 0
                                                         ? ""
                                                         : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,
                                                             objuse.MarketRate))).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.NetStockVal == 0
                                                         ? ""
                                                         : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,
                                                             objuse.NetStockVal))).Trim().PadLeft(15).Substring(0, 15);
                                plnPrline1 = plnPrline1 + ReportConst.lcStEmpty;
                                WritetoFile(lnSameLine, plnPrline1);
                                lnPlineno = lnPlineno + 1;
                                // Checked after the row so the next row, or the blank line, starts
                                // on a new page.
                                if (lnPlineno >= lnPgbreak)
                                {
                                    GetReportPageBreak();
                                    lnPageno = lnPageno + 1;
                                    GetReportHead(_UltimateStatusDeliveryCriteria);
                                    lnPlineno = 16;
                                }
                            }

                            // The blank line is counted and checked before the summary so the
                            // summary's page position is right.
                            WritetoFile(lnSameLine, ReportConst.lcStEmpty);
                            lnPlineno = lnPlineno + 1;
                            if (lnPlineno >= lnPgbreak)
                            {
                                GetReportPageBreak();
                                lnPageno = lnPageno + 1;
                                GetReportHead(_UltimateStatusDeliveryCriteria);
                                lnPlineno = 16;
                            }

                            // Totals NetStockVal over this client's rows only.
                            ScripSummary(_listUltimateStatusDeliveryEntityIndividual);
                        }
                    }
                    // Despite its name, this breaks the page once per copy after all clients, not
                    // between clients.
                    if (_UltimateStatusDeliveryCriteria.PageSkipPerClient == 1)
                        GetReportPageBreak();
                }

                // The writer is closed only after every copy has been written.
                SW.Flush();
                SW.Close();
            }

            /// <summary>
            /// Prints the same data grouped by scrip: a scrip header, one row per client, a blank
            /// line, the summary, then either a page break or a ruled line with a form feed.
            /// ClientCode is not read.
            /// </summary>
            public void PrintBodyByScrip(List<UltimateStatusDeliveryEntity> _listUltimateStatusDeliveryEntity,
                UltimateStatusDeliveryCriteria _UltimateStatusDeliveryCriteria, string ClientCode)
            {
                lnPgbreak = 45;

                GetOptionSelect();

                gcSetUpRunDate = true;
                gcSetUpRunTime = true;
                for (int i = 0; i <= tnTotcopies - 1; i++)
                {
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;
                    GetReportHead(_UltimateStatusDeliveryCriteria);

                    // Distinct (ScripCode, ScripName) pairs in order of first appearance; the list
                    // name says client, but it holds scrips.
                    List<UltimateStatusDeliveryEntity> _listUltimateStatusDeliveryEntityByClientCode =
                        _listUltimateStatusDeliveryEntity.GroupBy(x => new { x.ScripCode, x.ScripName })
                            .Select(x => x.Key)
                            .ToList()
                            .Select(cc => new UltimateStatusDeliveryEntity
                            {
                                ScripCode = cc.ScripCode,
                                ScripName = cc.ScripName
                            }).ToList();
                    foreach (
                        UltimateStatusDeliveryEntity objclient in
                            _listUltimateStatusDeliveryEntityByClientCode)
                    {
                        // Matched by ScripCode alone, so all clients holding the scrip come into
                        // one group.
                        List<UltimateStatusDeliveryEntity> _listUltimateStatusDeliveryEntityIndividual =
                            _listUltimateStatusDeliveryEntity.Where(
                                x => x.ScripCode.Equals(Convert.ToString(objclient.ScripCode))).ToList();

                        if (_listUltimateStatusDeliveryEntityIndividual.Count == 0)
                            continue;
                        if (_listUltimateStatusDeliveryEntityIndividual.Count > 0)
                        {
                            llBottomconfirmation = false;
                            if (lnPlineno >= lnPgbreak)
                            {
                                GetReportPageBreak();
                                lnPageno = lnPageno + 1;
                                GetReportHead(_UltimateStatusDeliveryCriteria);
                                lnPlineno = 17;
                            }
                            // The group header shows the scrip code and name four spaces apart and
                            // counts as two lines.
                            string plnPrline = string.Format("{0}    {1}",
                                _listUltimateStatusDeliveryEntityIndividual[0].ScripCode,
                                _listUltimateStatusDeliveryEntityIndividual[0].ScripName);
                            WritetoFile(lnSameLine, plnPrline);
                            lnPlineno = lnPlineno + 2;

                            foreach (
                                UltimateStatusDeliveryEntity objuse in _listUltimateStatusDeliveryEntityIndividual)
                            {
                                llBottomconfirmation = false;
                                // Here the page check runs only before each row; the check after
                                // the blank line covers the last row.
                                if (lnPlineno >= lnPgbreak)
                                {
                                    GetReportPageBreak();
                                    lnPageno = lnPageno + 1;
                                    GetReportHead(_UltimateStatusDeliveryCriteria);
                                    lnPlineno = 16;
                                }


                                string lcReportselct = (tcReportselect != ReportConst.snCondensecmpresson)
                                    ? lcCondensemode
                                    : "";

                                // The column widths match the by-client layout, with client code
                                // and name in the first two columns. The quantity columns use
                                // Convert.ToString's default text rather than ThreeDecFormat; only
                                // MarketRate and NetStockVal use that format.
                                string plnPrline1 = lcReportselct + objuse.ClientCode.Trim().PadRight(11).Substring(0, 10) + ReportConst.lcStSpac +
                                                    objuse.ClientName.Trim().PadRight(21).Substring(0, 21) +
                                                    Convert.ToString(objuse.OpeningQty == 0
                                                        ? ""
                                                        : Convert.ToString(objuse.OpeningQty)).Trim().PadLeft(9).Substring(0, 9) +
                                                    Convert.ToString(objuse.PurchaseQty == 0
                                                        ? ""
                                                        : Convert.ToString(objuse.PurchaseQty)).Trim().PadLeft(12).Substring(0, 12) +
                                                    Convert.ToString(objuse.PurchaseDeliverd == 0
                                                        ? ""
                                                        : Convert.ToString(objuse.PurchaseDeliverd)).Trim().PadLeft(12).Substring(0, 12) +
                                                    Convert.ToString(objuse.SoldQty == 0
                                                        ? ""
                                                        : Convert.ToString(objuse.SoldQty)).Trim().PadLeft(12).Substring(0, 12) +
                                                    Convert.ToString(objuse.SalesDelivered == 0
                                                        ? ""
                                                        : Convert.ToString(objuse.SalesDelivered)).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.ToDeliver == 0
                                                         ? ""
                                                         : Convert.ToString(objuse.ToDeliver)).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.ToReceive == 0
                                                         ? ""
                                                         : Convert.ToString(objuse.ToReceive)).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.BenStock == 0
                                                         ? ""
                                                         : Convert.ToString(objuse.BenStock)).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.PoaQty == 0
                                                         ? ""
                                                         : Convert.ToString(objuse.PoaQty)).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.NetStock == 0
                                                         ? ""
                                                         : Convert.ToString(objuse.NetStock)).Trim().PadLeft(10).Substring(0, 10) +
                                                     Convert.ToString(objuse.MarketRate == 0
                                                         ? ""
                                                         : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,
                                                             objuse.MarketRate))).Trim().PadLeft(12).Substring(0, 12) +
                                                     Convert.ToString(objuse.NetStockVal == 0
                                                         ? ""
                                                         : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,
                                                             objuse.NetStockVal))).Trim().PadLeft(15).Substring(0, 15);
                                plnPrline1 = plnPrline1 + ReportConst.lcStEmpty;
                                WritetoFile(lnSameLine, plnPrline1);
                                lnPlineno = lnPlineno + 1;
                            }

                            WritetoFile(lnSameLine, ReportConst.lcStEmpty);
                            lnPlineno = lnPlineno + 1;
                            if (lnPlineno >= lnPgbreak)
                            {
                                GetReportPageBreak();
                                lnPageno = lnPageno + 1;
                                GetReportHead(_UltimateStatusDeliveryCriteria);
                                lnPlineno = 16;
                            }

                            // Totals NetStockVal over the clients holding this scrip.
                            ScripSummary(_listUltimateStatusDeliveryEntityIndividual);
                            // When PageSkipPerClient is 1, each scrip group ends with a page
                            // break.
                            if (_UltimateStatusDeliveryCriteria.PageSkipPerClient == 1)
                                GetReportPageBreak();
                        }

                        // Checked once more after the summary, because the summary lines are also
                        // counted against the page limit.
                        if (lnPlineno >= lnPgbreak)
                        {
                            GetReportPageBreak();
                            lnPageno = lnPageno + 1;
                            GetReportHead(_UltimateStatusDeliveryCriteria);
                            lnPlineno = 16;
                        }
                        // When PageSkipPerClient is 0, the groups are instead separated by a
                        // 178-dash rule followed by a form-feed character.
                        if (_UltimateStatusDeliveryCriteria.PageSkipPerClient == 0)
                        {
                            WritetoFile(1, new string('-', 178) + '\f');
                        }

                    }
                }
                // Written only after every copy, as in PrintBodyByClient.
                SW.Flush();
                SW.Close();
            }

            /// <summary>
            /// Writes a rule, a total line and a second rule. Of the three lines it adds only 1 to
            /// lnPlineno. The flag parameter is not read.
            /// </summary>
            private void ScripSummary(List<UltimateStatusDeliveryEntity> listUse, bool flag = false)
            {
                // Sums NetStockVal as a double over the group's rows; an empty list sums to 0.
                double plnnettotal = listUse.Select(x => x.NetStockVal).Sum();
                // Math.Round with no mode rounds midpoints to even, so a total of 10.125 becomes
                // 10.12.
                double plnnettotalValue = Math.Round(plnnettotal, 2);

                string plnPrtotaline1 = string.Empty;

                WritetoFile(1, new string('-', 178));
                // WritetoFile counts each rule, and the step below counts the total line. Callers
                // check for a page break before calling this method, not after it.
                lnPlineno = lnPlineno + 1;
                // The label sits between the double-strike start and end codes so the total line
                // prints in bold.
                plnPrtotaline1 = plnPrtotaline1 + lcDoubstrikestart + ReportConst.stTotal;
                // The total is right-aligned in 165 characters after the label. A zero total
                // prints as blanks rather than as a formatted zero.
                plnPrtotaline1 = plnPrtotaline1 +
                                 (Convert.ToString(plnnettotalValue == 0
                                     ? string.Empty
                                     : Convert.ToString(string.Format(ConfigAppValue.ThreeDecFormat,
                                         plnnettotalValue)))).Trim().PadLeft(165).Substring(0, 165) + lcDoubstrikeend +
                                 ReportConst.lcStEmpty;
                WritetoFile(lnSameLine, plnPrtotaline1);
                // Closing rule of the same 178-character width as the opening rule.
                WritetoFile(1, new string('-', 178));
            }
        }
    }
}
