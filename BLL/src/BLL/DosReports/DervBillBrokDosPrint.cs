/*
 * Builds a fixed-width notional profit/loss report for options on top of DosPrinting. PrintBody
 * copies the selection criteria into fields and then, for each copy, writes the heading and groups
 * the rows by client code and name. For each client it writes a client line and hands that
 * client's rows to PrintCliBody through the lstDerLedger field. PrintCliBody writes one padded
 * line per scrip and keeps twelve running totals. It then writes a totals block and clears the
 * totals for the next client. Intialise builds the page heading from the stored exchange, segment
 * and settlement fields, and it runs at the start of each copy and after each page break.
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
    /// Container for the Ledger report writer; its own constructor does nothing.
    /// </summary>
    public class DervBillBrokDosPrint
    {
        public DervBillBrokDosPrint()
        {
        }

        /// <summary>
        /// This is creating a notional profit/loss report
        /// </summary>
        public class Ledger : DosPrinting
        {
            #region variable declaretion
            List<ClientEntity> lstCliLedger = null;
            #region Add Details
            /// <summary>
            /// Rows of the client being printed; PrintBody fills this list just before each
            /// PrintCliBody call, and PrintCliBody loops over it.
            /// </summary>
            List<NotionalProfitLossDerEntity> lstDerLedger = null;
            /// <summary>
            /// Per-client running sums, one per numeric column; PrintCliBody adds to them for each
            /// row and zeroes them after each client's totals block.
            /// </summary>
            double lnPurchaseQtyTotal = 0;
            double lnPurchaseValueTotal = 0;
            double lnPurchaseAvgTotal = 0;
            double lnSalesQtyTotal = 0;
            double lnSalesValueTotal = 0;
            double lnSalesAvgTotal = 0;
            double lnNetQtyTotal = 0;
            double lnNetValueTotal = 0;
            double lnNetAvgTotal = 0;
            double lnMarketRateTotal = 0;
            double lnMarketValueTotal = 0;
            double lnProfitLossTotal = 0;


            /// <summary>
            /// Selection values copied in by PrintBody; Intialise puts the exchange, segment and
            /// settlement type into the heading line.
            /// </summary>
            string vCurrEXch = string.Empty;
            string vCurrSegment = string.Empty;
            string vCurrOption = string.Empty;
            string vCurrSettType = string.Empty;
            string vCurrBSAcct = string.Empty;

            #endregion

            #endregion

            #region Propery
            modUser CurrUserObj { get; set; }
            #endregion

            /// <summary>
            /// Constructor
            /// </summary>
            public Ledger(modUser vCurrUserObj)
            {
                CurrUserObj = vCurrUserObj;
            }
            public void PrintBody(List<NotionalProfitLossDerEntity> DosBillSumm, CashSegmentClientEntitySC objCashSegCriteria, string ClientCode)
            {
                // A null OOWNCODE or FIBSACCT leaves the field as it was, a blank one sets it to
                // empty, and any other value is kept trimmed.
                if (objCashSegCriteria.OOWNCODE != null)
                    vCurrOption = (!string.IsNullOrWhiteSpace(objCashSegCriteria.OOWNCODE.Trim()) ? objCashSegCriteria.OOWNCODE.Trim() : string.Empty);
                if (objCashSegCriteria.FIBSACCT != null)
                    vCurrBSAcct = (!string.IsNullOrWhiteSpace(objCashSegCriteria.FIBSACCT.Trim()) ? objCashSegCriteria.FIBSACCT.Trim() : string.Empty);

                // Copied without a null check; Intialise reads vCurrEXch.Length and
                // vCurrSegment.Length, so these two need to be non-null before the first heading
                // is built.
                vCurrEXch = objCashSegCriteria.SelectedExchange;
                vCurrSegment = objCashSegCriteria.SelectedBookType;
                vCurrSettType = objCashSegCriteria.SelectedSettlement;

                // GetOptionSelect runs while the break is 45; the value 59 set afterwards is what
                // PrintCliBody compares against.
                lnPgbreak = 45;
                GetOptionSelect();
                lnPgbreak = 59;

                //Loop trhough the number of copy
                for (int i = 0; i <= tnTotcopies - 1; i++)
                {
                    // Line and page counting restart for every copy.
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;

                    if (tnPageskip == 1)
                    {
                        lnPlineno = 0;
                        lnPageno = 1;
                    }
                    Intialise(ClientCode, objCashSegCriteria.BrCode, objCashSegCriteria.OptionType);
                    var TKEYENUM = (from cllEdt in DosBillSumm
                                    group cllEdt by new { cllEdt.ClientCode, cllEdt.ClientName } into grp
                                    select grp.Key);

                    // One pass per distinct client code and name, in order of first appearance in
                    // DosBillSumm.
                    foreach (var TMPKEY in TKEYENUM)
                    {
                        // PrintCliBody reads this field, so it has to be set before that call; a
                        // row with a null ClientCode or ClientName would throw in Equals.
                        this.lstDerLedger = DosBillSumm.Where(a => a.ClientCode.Equals(TMPKEY.ClientCode) & a.ClientName.Equals(TMPKEY.ClientName)).ToList();
                        var clientLine = string.Format("Client: {0} {1}", TMPKEY.ClientCode, TMPKEY.ClientName);
                        WritetoFile(lnSameLine, clientLine);
                        WritetoFile(lnSameLine, Environment.NewLine);

                        // The client line counts toward the page but is not itself checked against
                        // lnPgbreak.
                        lnPlineno++;
                        //Print Body
                        PrintCliBody(ClientCode, objCashSegCriteria.BrCode, objCashSegCriteria.OptionType);
                    }

                    // Closing rule for a copy, 170 characters wide with the ASCII form feed
                    // appended.
                    WritetoFile(1, new string('-', 170) + (char)12);


                }

                SW.Flush();
                SW.Close();
            }

            /// <summary>
            /// Prints every row in lstDerLedger and then that client's totals; its three parameters
            /// are only passed on to Intialise after a page break.
            /// </summary>
            private void PrintCliBody(string BrCode, string AgCode, string OrCode)
            {
                string lcScripLine = string.Empty;

                foreach (NotionalProfitLossDerEntity objData in lstDerLedger)
                {
                    // Tested only before each scrip line: once 59 or more lines are counted, the
                    // page break and heading are written and counting restarts at 0.
                    if (lnPlineno >= lnPgbreak)
                    {

                        //Print Page Break
                        PrintPageBreak();
                        lnPageno = lnPageno + 1;
                        lnPlineno = 0;
                        Intialise(BrCode, AgCode, OrCode);
                    }

                    // Scrip code and name are trimmed and then cut to 11 and 20 characters.
                    lcScripLine = Convert.ToString(objData.ScripCode).Trim().PadRight(11).Substring(0, 11)
                    + Convert.ToString(objData.ScripName).Trim().PadRight(20).Substring(0, 20);
                    llBottomconfirmation = false;
                    string PrintLine = string.Empty;
                    // Most numeric columns are formatted to two decimals with InvariantCulture and
                    // left blank when that text is 0.00, so 0.004 also prints blank. Multiplier is
                    // padded to 5 but not cut, so 100.00 takes 6 characters and shifts the rest of
                    // the line. Expiry is blank for DateTime.MinValue; otherwise only the first
                    // five characters of dd/MM/yyyy, the day and month, remain. MarketRate and
                    // MarketValue are blank only when exactly 0 and use the current culture's
                    // format.
                    PrintLine = lcPitch27 + lcCondensemode + lcScripLine
                    + Convert.ToString(Convert.ToDouble(objData.Multiplier).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(5)
                    + Convert.ToString((Convert.ToDouble(objData.StrikePrice).ToString("0.00", CultureInfo.InvariantCulture) == "0.00") ? "" : Convert.ToDouble(objData.StrikePrice).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(10)
                    + Convert.ToString("").PadLeft(2)
                    + Convert.ToString(objData.Optiontype).PadRight(3).Substring(0, 3)
                    + Convert.ToString(objData.ExpiryDate == DateTime.MinValue ? "" : objData.ExpiryDate.ToString("dd/MM/yyyy")).Trim().PadRight(5).Substring(0, 5)
                    + Convert.ToString("").PadLeft(2)
                    + Convert.ToString((Convert.ToDouble(objData.PurchaseQty).ToString("0.00", CultureInfo.InvariantCulture) == "0.00") ? "" : Convert.ToDouble(objData.PurchaseQty).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(12)
                    + Convert.ToString((Convert.ToDouble(objData.PurchaseValue).ToString("0.00", CultureInfo.InvariantCulture) == "0.00") ? "" : Convert.ToDouble(objData.PurchaseValue).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(14)
                    + Convert.ToString((Convert.ToDouble(objData.PurchaseAverage).ToString("0.00", CultureInfo.InvariantCulture) == "0.00") ? "" : Convert.ToDouble(objData.PurchaseAverage).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(10)
                    + Convert.ToString((Convert.ToDouble(objData.SalesQty).ToString("0.00", CultureInfo.InvariantCulture) == "0.00") ? "" : Convert.ToDouble(objData.SalesQty).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(12)
                    + Convert.ToString((Convert.ToDouble(objData.SalesValue).ToString("0.00", CultureInfo.InvariantCulture) == "0.00") ? "" : Convert.ToDouble(objData.SalesValue).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(12)
                    + Convert.ToString((Convert.ToDouble(objData.SalesAverage).ToString("0.00", CultureInfo.InvariantCulture) == "0.00") ? "" : Convert.ToDouble(objData.SalesAverage).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(12)
                    + Convert.ToString((Convert.ToDouble(objData.NetQty).ToString("0.00", CultureInfo.InvariantCulture) == "0.00") ? "" : Convert.ToDouble(objData.NetQty).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(12)
                    + Convert.ToString((Convert.ToDouble(objData.NetValue).ToString("0.00", CultureInfo.InvariantCulture) == "0.00") ? "" : Convert.ToDouble(objData.NetValue).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(12)
                    + Convert.ToString((Convert.ToDouble(objData.NetAverage).ToString("0.00", CultureInfo.InvariantCulture) == "0.00") ? "" : Convert.ToDouble(objData.NetAverage).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(10)
                    + Convert.ToString((objData.MarketRate == 0) ? "" : Convert.ToString(string.Format("{0:0.00}", objData.MarketRate))).Trim().PadLeft(9).Substring(0, 9)
                    + Convert.ToString((objData.MarketValue == 0) ? "" : Convert.ToString(string.Format("{0:0.00}", objData.MarketValue))).Trim().PadLeft(12).Substring(0, 12)
                    + Convert.ToString((Convert.ToDouble(objData.ProfitLoss).ToString("0.00", CultureInfo.InvariantCulture) == "0.00") ? "" : Convert.ToDouble(objData.ProfitLoss).ToString("0.00", CultureInfo.InvariantCulture)).PadLeft(12);


                    PrintLine = PrintLine + Environment.NewLine;
                    // Averages and market rate are summed like the other columns, so their totals
                    // are sums of the row values, not averages.
                    lnPurchaseQtyTotal += Convert.ToDouble(objData.PurchaseQty);
                    lnPurchaseValueTotal += Convert.ToDouble(objData.PurchaseValue);
                    lnPurchaseAvgTotal += Convert.ToDouble(objData.PurchaseAverage);
                    lnSalesQtyTotal += Convert.ToDouble(objData.SalesQty);
                    lnSalesValueTotal += Convert.ToDouble(objData.SalesValue);
                    lnSalesAvgTotal += Convert.ToDouble(objData.SalesAverage);
                    lnNetQtyTotal += Convert.ToDouble(objData.NetQty);
                    lnNetValueTotal += Convert.ToDouble(objData.NetValue);
                    lnNetAvgTotal += Convert.ToDouble(objData.NetAverage);
                    lnMarketRateTotal += Convert.ToDouble(objData.MarketRate);
                    lnMarketValueTotal += Convert.ToDouble(objData.MarketValue);
                    lnProfitLossTotal += Convert.ToDouble(objData.ProfitLoss);

                    WritetoFile(lnSameLine, PrintLine);
                    lnPlineno = lnPlineno + 1;


                }
                //Final Line

                lcPrintLine = new string(' ', 25) + lnPurchaseQtyTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(43)
                    + lnPurchaseValueTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(14)
                    + lnPurchaseAvgTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(10)
                    + lnSalesQtyTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12)
                    + lnSalesValueTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12)
                    + lnSalesAvgTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12)
                    + lnNetQtyTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12)
                    + lnNetValueTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12)
                    + lnNetAvgTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(10)
                    + lnMarketRateTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(9)
                    + lnMarketValueTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12)
                    + lnProfitLossTotal.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(12);



                // Totals block of rule, totals line and rule, each counted as a printed line. The
                // totals line starts with 25 spaces and the purchase quantity total padded to 43,
                // and lcPrintLine keeps it for the next PrintPageBreak call.
                WritetoFile(1, new string('-', 198));
                lnPlineno = lnPlineno + 1;
                WritetoFile(1, lcPrintLine);
                lnPlineno = lnPlineno + 1;
                WritetoFile(1, new string('-', 198));
                lnPlineno = lnPlineno + 1;
                // Zeroing here gives each client its own totals.
                lnPurchaseQtyTotal = 0;
                lnPurchaseValueTotal = 0;
                lnPurchaseAvgTotal = 0;
                lnSalesQtyTotal = 0;
                lnSalesValueTotal = 0;
                lnSalesAvgTotal = 0;
                lnNetQtyTotal = 0;
                lnNetValueTotal = 0;
                lnNetAvgTotal = 0;
                lnMarketRateTotal = 0;
                lnMarketValueTotal = 0;
                lnProfitLossTotal = 0;
            }


            /// <summary>
            /// Builds the heading from the report number ManCode plus Statement 4, the options
            /// title, the column header, and a line made from the stored selection fields and
            /// tdStartdate/tdEnddate, then passes it to GetHeading at width 198.
            /// </summary>
            private void Intialise(string AgCode, string BrCode, string OrCode)
            {
                gcSetUpRunDate = true;
                gcSetUpRunTime = true;



                lcReportNo = "Statement 4";
                lcReportnumber = ManCode + lcReportNo;
                lcReportHeading = "NOTATIONAL STATEMENT OF PROFIT/LOSS -OPTIONS";
                lcDataHeading =
                                   lcPitch27 + lcCondensemode + @"
SCRIPCODE   SCRIP NAME            M.LOT   STRIKE PRICE    OT  EXP.DATE B    PURCHASE QTY PURCHASE VALUE PURCHASE AVG. SALES QTY      SALES VALUE   SALES   AVG NET QTY    NETT VALUE     NET    AVG. MARKET  MARKET VALUE    PROFIT/LOSS
";
                // An exchange or segment longer than 10 characters is cut to 10 and followed by
                // '..', so a 14-character exchange prints as its first 10 characters plus '..'.
                lcDateFrom = "EXCHANGE : " + (vCurrEXch.Length <= 10 ? vCurrEXch : (vCurrEXch.Substring(0, 10) + "..")) + "    " + (vCurrSegment.Length > 10 ? vCurrSegment.Substring(0, 10) + ".." : vCurrSegment) + "    " + vCurrSettType + "    PERIOD : " + tdStartdate.ToString("dd/MM/yyyy") + " TO " + tdEnddate.ToString("dd/MM/yyyy");

                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 198, true, true, false);



            }

            /// <summary>
            /// Writes a page break at width 198 through GetPageBreak, passing lcPrintLine, which
            /// holds the latest client's totals line once the first client has been printed.
            /// </summary>
            private void PrintPageBreak()
            {
                GetPageBreak(lcPrintLine, 198, true);

            }

        }


    }
}
