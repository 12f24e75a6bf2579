/*
 * Prints a client ledger report as fixed-width text lines, one line per DataTable row, repeated
 * for the requested number of copies. PrintBody drives the work: it splits tcExchangecode once,
 * then for each copy clears the running totals, prints a heading, writes each row while adding its
 * amounts to page and grand totals, and ends with a subtotal line, a grand-total line and a form
 * feed. GetHeading builds the heading text from the filter fields and clears page totals on every
 * page after the first, while GetPageBreak prints the page subtotal before a new page starts. Both
 * call same-named overloads with more arguments from the base class, and every method shares the
 * instance's counters and total fields, so their calling order matters.
 */
using System;
using System.Data;
using System.Linq;
using System.Globalization;

using QW = LDWordSecurity.Data;

using BriroRex.DAL;

/// <summary>
/// Outer holder for the nested Ledger report class; it keeps no state of its own and its
/// constructor does nothing.
/// </summary>
public class ClientBifurcation
{
    #region CostructorDescructor 

    public ClientBifurcation() { }

    #endregion

    #region General

    /// <summary>
    /// Ledger relies on fields and overloads it inherits from DosPrinting (line counters, page
    /// number, printer codes and the filter fields such as tcExchangecode), which PrintBody and the
    /// private helpers read and overwrite in place.
    /// </summary>
    public class Ledger : DosPrinting
    {
        #region "Declarations"
        public int tnOptionselect = 0;
        /// <summary>
        /// Accumulators for the report. Most come in pairs: a PageTotal and a GrandTotal receive
        /// the same amount for each row. PrintBody zeroes all of them at the start of each copy.
        /// GetHeading clears only the debit and credit page totals and VK, WL and BK, so the
        /// remaining page totals keep running across pages.
        /// </summary>
        double lnOpeningDebitPageTotal = 0, lnOpeningDebitGrandTotal = 0, lnPurchaseDebitPageTotal = 0, lnPurchaseDebitGrandTotal = 0, lnSalesDebitPageTotal = 0, lnSalesDebitGrandTotal = 0, lnNreDebitPageTotal = 0, lnNreDebitGrandTotal = 0, lnRsDebitPageTotal = 0, lnRsDebitGrandTotal = 0,
                VK = 0, QK = 0, WL = 0, ZL = 0, BK = 0, EK = 0, lnOpeningCreditPageTotal = 0, lnOpeningCreditGrandTotal = 0, lnOpeningSalesPageTotal = 0, lnOpeningSalesGrandTotal = 0,
                lnPurchaseCreditPageTotal = 0, lnPurchaseCreditGrandTotal = 0, lnPurchaseWithNrePageTotal = 0, lnPurchaseWithNreGrandTotal = 0, lnSalesCreditPageTotal = 0, lnSalesCreditGrandTotal = 0, lnSalesWithNrePageTotal = 0, lnSalesWithNreGrandTotal = 0, lnNreCreditPageTotal = 0, lnNreCreditGrandTotal = 0, lnNreNetPageTotal = 0,
                lnNreNetGrandTotal = 0, lnRsCreditPageTotal = 0, lnRsCreditGrandTotal = 0, lnRsNetPageTotal = 0, lnRsNetGrandTotal = 0;
        
        /// <summary>
        /// Holds the comma-separated parts of tcExchangecode. GetHeading reads elements 0 and 1, so
        /// PrintBody must fill this before the first heading, and the original code must contain at
        /// least one comma. For example, "A,B" gives ["A","B"], but "A" alone makes index 1 throw
        /// IndexOutOfRangeException.
        /// </summary>
        public string[] _SplitString = null;
        #endregion
        #region Constructor & Destructor 

        public Ledger()
        {
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Read the data from table and send to
        ///  print file and 
        ///  printer</summary>
        /// <param name="loDataTable">
        /// DataTable that contains
        /// printing records</param>
        public void PrintBody(DataTable loDataTable)
        {
            // Runs before anything is split or printed, so whatever it sets up is already in place
            // for the first heading.
            GetOptionSelect();

            //Split the exchange code
            _SplitString = tcExchangecode.Split(',');
            
            // Each pass prints one full copy of the report. Because every counter and total is
            // reset at the top of the pass, all copies come out identical. A tnTotcopies of zero
            // or less prints nothing.
            for (int i = 0; i <= tnTotcopies - 1; i++)
            {
                // Per-copy reset. Without it, a second copy would start with the first copy's line
                // count, page number and totals.
                lnPlineno = 0;
                lnOpeningDebitPageTotal = 0;
                lnOpeningDebitGrandTotal = 0;
                // A chained assignment that sets every one of these fields to 0 in one statement.
                // The two opening totals on the lines above are cleared separately.
                lnPurchaseDebitPageTotal = lnPurchaseDebitGrandTotal = lnSalesDebitPageTotal = lnSalesDebitGrandTotal = lnNreDebitPageTotal = lnNreDebitGrandTotal = lnRsDebitPageTotal = lnRsDebitGrandTotal = VK = QK = WL = ZL = BK = EK = lnOpeningCreditPageTotal = lnOpeningCreditGrandTotal = lnOpeningSalesPageTotal = lnOpeningSalesGrandTotal = lnPurchaseCreditPageTotal = lnPurchaseCreditGrandTotal = lnPurchaseWithNrePageTotal = lnPurchaseWithNreGrandTotal = lnSalesCreditPageTotal = lnSalesCreditGrandTotal = lnSalesWithNrePageTotal = lnSalesWithNreGrandTotal = lnNreCreditPageTotal = lnNreCreditGrandTotal = lnNreNetPageTotal = lnNreNetGrandTotal = lnRsCreditPageTotal = lnRsCreditGrandTotal = lnRsNetPageTotal = lnRsNetGrandTotal = 0;
                lnPageno = 1;

                // Cleared before the heading, so the check after it only fires when the heading
                // call itself leaves tnPageskip at 1. In that case both counters restart, which
                // overrides the line count GetHeading sets.
                tnPageskip = 0;
                // The first heading of a copy runs while lnPageno is 1, so GetHeading's page-total
                // reset is skipped here.
                GetHeading(tcClientcode, tcClientName, tcBrCode);
               if (tnPageskip == 1)
                {
                    lnPlineno = 0;
                    lnPageno = 1;
                }

                // With an empty table the loop body never runs. The copy then holds only the
                // heading, a zero subtotal line and a zero grand-total line.
                foreach (DataRow loDataRow in loDataTable.Rows)
                {
                    // The break is checked before the row is written, so the row that would
                    // overflow goes onto the new page. For example, with lnExtraline 2 and
                    // lnPgbreak 60, counting starts at 14 and rows print while the count is 14 to
                    // 59, giving 46 rows per page.
                    if (lnPlineno >= lnPgbreak)
                    {
                        // Prints the subtotal of the page being closed, so it must run before the
                        // page number is raised and the page totals are cleared.
                        GetPageBreak(loDataRow[QW.NN(7201)].ToString(), loDataRow[QW.NN(66417)].ToString(), string.Empty);
                        // The page number is raised before GetHeading runs. This lets its lnPageno
                        // > 1 check see the new page and clear the page totals. Reversing these
                        // two lines would let page 2 keep page 1's totals.
                        lnPageno = lnPageno + 1;
                        GetHeading(loDataRow[QW.NN(7201)].ToString(), loDataRow[QW.NN(66417)].ToString(), string.Empty);
                    }

                    //Declarations
                    string _Opbaldr = string.Empty,
                            _Opbalcr = string.Empty,
                            _Opbaltype = string.Empty,
                            _Purdr = string.Empty,
                            _Purcr = string.Empty,
                            _Purwth = string.Empty,
                            _Salecr = string.Empty,
                            _Saledr = string.Empty,
                            _Salewth = string.Empty,
                            _Nrecr = string.Empty,
                            _Nredr = string.Empty,
                            _Nrenetqty = string.Empty,
                            _Rsrecr = string.Empty,
                            _Rsredr = string.Empty,
                            _Rsrenetqty = string.Empty,
                            _Transacntqty = string.Empty,
                            _Balqty = string.Empty,
                            _Baltype = string.Empty;

                    #region OpenBalance
                    _Opbaldr = Convert.ToDouble(loDataRow[QW.NN(89438)]) == 0 ? "" :
                                            Convert.ToDouble(loDataRow[QW.NN(89438)]).ToString(
                                            QW.NN(27166), CultureInfo.InvariantCulture);

                    _Opbalcr = Convert.ToDouble(loDataRow[QW.NN(89453)]) == 0 ? "" :
                                           Convert.ToDouble(loDataRow[QW.NN(89453)]).ToString(
                                           QW.NN(27166), CultureInfo.InvariantCulture);

                    // The third column of each group uses a different format string from the debit
                    // and credit amounts, and the same pattern repeats for the purchase, sales,
                    // NRE and R/s groups below.
                    _Opbaltype = Convert.ToDouble(loDataRow[QW.NN(89476)]) == 0 ? "" :
                                   Convert.ToDouble(loDataRow[QW.NN(89476)]).ToString(
                                   QW.NN(89491), CultureInfo.InvariantCulture);
                    #endregion OpenBalance

                    #region Purchase
                    _Purdr = Convert.ToDouble(loDataRow[QW.NN(89504)]) == 0 ? "" :
                                           Convert.ToDouble(loDataRow[QW.NN(89504)]).ToString(
                                           QW.NN(27166), CultureInfo.InvariantCulture);

                    _Purcr = Convert.ToDouble(loDataRow[QW.NN(89519)]) == 0 ? "" :
                                               Convert.ToDouble(loDataRow[QW.NN(89519)]).ToString(
                                               QW.NN(27166), CultureInfo.InvariantCulture);

                    _Purwth = Convert.ToDouble(loDataRow[QW.NN(89542)]) == 0 ? "" :
                                 Convert.ToDouble(loDataRow[QW.NN(89542)]).ToString(
                                 QW.NN(89491), CultureInfo.InvariantCulture);
                    #endregion Purchase

                    #region Sales
                    _Salecr = Convert.ToDouble(loDataRow[QW.NN(89557)]) == 0 ? "" :
                                           Convert.ToDouble(loDataRow[QW.NN(89557)]).ToString(
                                           QW.NN(27166), CultureInfo.InvariantCulture);

                    _Saledr = Convert.ToDouble(loDataRow[QW.NN(89572)]) == 0 ? "" :
                                               Convert.ToDouble(loDataRow[QW.NN(89572)]).ToString(
                                               QW.NN(27166), CultureInfo.InvariantCulture);

                    _Salewth = Convert.ToDouble(loDataRow[QW.NN(89595)]) == 0 ? "" :
                                 Convert.ToDouble(loDataRow[QW.NN(89595)]).ToString(
                                 QW.NN(89491), CultureInfo.InvariantCulture);
                    #endregion Sales

                    #region Nre
                    _Nrecr = Convert.ToDouble(loDataRow[QW.NN(89610)]) == 0 ? "" :
                                           Convert.ToDouble(loDataRow[QW.NN(89610)]).ToString(
                                           QW.NN(27166), CultureInfo.InvariantCulture);

                    _Nredr = Convert.ToDouble(loDataRow[QW.NN(89625)]) == 0 ? "" :
                                               Convert.ToDouble(loDataRow[QW.NN(89625)]).ToString(
                                               QW.NN(27166), CultureInfo.InvariantCulture);

                    _Nrenetqty = Convert.ToDouble(loDataRow[QW.NN(89648)]) == 0 ? "" :
                                 Convert.ToDouble(loDataRow[QW.NN(89648)]).ToString(
                                 QW.NN(89491), CultureInfo.InvariantCulture);
                    #endregion Nre

                    #region Rs
                    _Rsrecr = Convert.ToDouble(loDataRow[QW.NN(89663)]) == 0 ? "" :
                                           Convert.ToDouble(loDataRow[QW.NN(89663)]).ToString(
                                           QW.NN(27166), CultureInfo.InvariantCulture);

                    _Rsredr = Convert.ToDouble(loDataRow[QW.NN(34500)]) == 0 ? "" :
                                               Convert.ToDouble(loDataRow[QW.NN(34500)]).ToString(
                                               QW.NN(27166), CultureInfo.InvariantCulture);

                    _Rsrenetqty = Convert.ToDouble(loDataRow[QW.NN(89682)]) == 0 ? "" :
                                 Convert.ToDouble(loDataRow[QW.NN(89682)]).ToString(
                                 QW.NN(89491), CultureInfo.InvariantCulture);
                    #endregion Rs

                    // Fixed-width layout. The first two fields are padded and then cut, so their
                    // width is exact: a code "ABCDEFGHIJKL" becomes "ABCDEFGHIJ". The amount
                    // fields are only left-padded and never cut, so a value wider than its field
                    // pushes the later columns right. The column widths add up to 211.
                    string _LinetoPrint = lcPitch27 + lcCondensemode + 
                                        loDataRow[QW.NN(7201)].ToString().Trim().PadRight(10).Substring(0, 10) +
                                        loDataRow[QW.NN(66417)].ToString().Trim().PadRight(18).Substring(0, 18) +
                                        _Opbaldr.PadLeft(14) + _Opbalcr.PadLeft(12) + _Opbaltype.PadLeft(8) +
                                        _Purdr.PadLeft(14) + _Purcr.PadLeft(12) + _Purwth.PadLeft(8) +
                                        _Salecr.PadLeft(15) + _Saledr.PadLeft(12) + _Salewth.PadLeft(10) +
                                        _Nrecr.PadLeft(18) + _Nredr.PadLeft(12) + _Nrenetqty.PadLeft(10) +
                                        _Rsrecr.PadLeft(18) + _Rsredr.PadLeft(12) + _Rsrenetqty.PadLeft(8) +
                                        QW.NN(21284);

                    //Print the string on the file down
                    WritetoFile(lnSameLine, _LinetoPrint);

                    // One row equals one line. This count is what the page-break check compares
                    // against lnPgbreak.
                    lnPlineno = lnPlineno + 1;

                    // Each amount is added to two totals. The ...PageTotal of each pair is the
                    // page subtotal that gets cleared on later pages. The ...GrandTotal is the
                    // grand total that keeps running across pages.
                    lnOpeningDebitPageTotal = lnOpeningDebitPageTotal + Convert.ToDouble(loDataRow[QW.NN(89438)]);            //Opening Debit Balance
                    // The grand total is never cleared within a copy. On a single-page report it
                    // matches the page total.
                    lnOpeningDebitGrandTotal = lnOpeningDebitGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89438)]);            //Opening Debit Balance

                    lnOpeningCreditPageTotal = lnOpeningCreditPageTotal + Convert.ToDouble(loDataRow[QW.NN(89453)]);            //Opening Credit Balance
                    lnOpeningCreditGrandTotal = lnOpeningCreditGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89453)]);            //Opening Credit Balance

                    lnOpeningSalesPageTotal = lnOpeningSalesPageTotal + Convert.ToDouble(loDataRow[QW.NN(89476)]);            //Opening Sales Balance
                    lnOpeningSalesGrandTotal = lnOpeningSalesGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89476)]);            //Opening Sales Balance

                    lnPurchaseDebitPageTotal = lnPurchaseDebitPageTotal + Convert.ToDouble(loDataRow[QW.NN(89504)]);            //Purchase Debit
                    lnPurchaseDebitGrandTotal = lnPurchaseDebitGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89504)]);            //Purchase Debit

                    lnPurchaseCreditPageTotal = lnPurchaseCreditPageTotal + Convert.ToDouble(loDataRow[QW.NN(89519)]);            //Purchase Credit
                    lnPurchaseCreditGrandTotal = lnPurchaseCreditGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89519)]);            //Purchase Credit

                    lnPurchaseWithNrePageTotal = lnPurchaseWithNrePageTotal + Convert.ToDouble(loDataRow[QW.NN(89542)]);            //3 in 1 Purchase With NRE
                    lnPurchaseWithNreGrandTotal = lnPurchaseWithNreGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89542)]);            //3 in 1 Purchase With NRE

                    lnSalesDebitPageTotal = lnSalesDebitPageTotal + Convert.ToDouble(loDataRow[QW.NN(89557)]);            //Sales Debit
                    lnSalesDebitGrandTotal = lnSalesDebitGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89557)]);            //Sales Debit

                    lnSalesCreditPageTotal = lnSalesCreditPageTotal + Convert.ToDouble(loDataRow[QW.NN(89572)]);            //Sales Credit
                    lnSalesCreditGrandTotal = lnSalesCreditGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89572)]);            //Sales Credit

                    lnSalesWithNrePageTotal = lnSalesWithNrePageTotal + Convert.ToDouble(loDataRow[QW.NN(89595)]);            //3 in 1 Sales With NRE
                    lnSalesWithNreGrandTotal = lnSalesWithNreGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89595)]);            //3 in 1 Sales With NRE

                    lnNreDebitPageTotal = lnNreDebitPageTotal + Convert.ToDouble(loDataRow[QW.NN(89610)]);            //NRE Debit
                    lnNreDebitGrandTotal = lnNreDebitGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89610)]);            //NRE Debit

                    lnNreCreditPageTotal = lnNreCreditPageTotal + Convert.ToDouble(loDataRow[QW.NN(89625)]);            //NRE Credit
                    lnNreCreditGrandTotal = lnNreCreditGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89625)]);            //NRE Credit

                    lnNreNetPageTotal = lnNreNetPageTotal + Convert.ToDouble(loDataRow[QW.NN(89648)]);            //3 in 1 NRE NET
                    lnNreNetGrandTotal = lnNreNetGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89648)]);            //3 in 1 NRE NET

                    lnRsDebitPageTotal = lnRsDebitPageTotal + Convert.ToDouble(loDataRow[QW.NN(89663)]);            //R/s Debit
                    lnRsDebitGrandTotal = lnRsDebitGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89663)]);            //R/s Debit

                    lnRsCreditPageTotal = lnRsCreditPageTotal + Convert.ToDouble(loDataRow[QW.NN(34500)]);            //R/s Credit
                    lnRsCreditGrandTotal = lnRsCreditGrandTotal + Convert.ToDouble(loDataRow[QW.NN(34500)]);            //R/s Credit

                    lnRsNetPageTotal = lnRsNetPageTotal + Convert.ToDouble(loDataRow[QW.NN(89682)]);            //3 in 1 R/s NET
                    lnRsNetGrandTotal = lnRsNetGrandTotal + Convert.ToDouble(loDataRow[QW.NN(89682)]);            //3 in 1 R/s NET
                }
               
                

                //Write the sub total
                WritetoFile(1, new string('-', 213));
                // After the last row this prints the page totals of the final page only. Earlier
                // pages' amounts were cleared from the debit and credit page totals when their
                // headings ran. The layout is built the same way as in GetPageBreak, so edit both
                // together to keep the subtotal lines identical.
                lcPrintLine = lcPitch27 + lcCondensemode +
                    QW.NN(30371) + lnOpeningDebitPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(34) +
                    lnOpeningCreditPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    lnPurchaseDebitPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(22) +
                    lnPurchaseCreditPageTotal.ToString(QW.NN(27166),
                    CultureInfo.InvariantCulture).PadLeft(12) +
                    lnSalesDebitPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(23) +
                    lnSalesCreditPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    lnNreDebitPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(28) +
                    lnNreCreditPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    lnRsDebitPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(28) +
                    lnRsCreditPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12);
                // Framed by dashed rules 213 characters wide, which matches the report width
                // passed to the heading call.
                WritetoFile(1, lcPrintLine);
                // A second rule is written just below, before the grand-total line, so two rules
                // separate the subtotal from the totals.
                WritetoFile(1, new string('-', 213));

                //Write the total line

                WritetoFile(1, new string('-', 213));
                // The padding widths here differ from the subtotal line's widths, so changing one
                // layout does not move the columns of the other.
                lcPrintLine = lcPitch27 + lcCondensemode +
                    QW.NN(30388) + lnOpeningDebitGrandTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(28) +
                    lnOpeningCreditGrandTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(20) +
                    lnPurchaseDebitGrandTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(14) +
                    lnPurchaseCreditGrandTotal.ToString(QW.NN(27166),
                    CultureInfo.InvariantCulture).PadLeft(20) +
                    lnSalesDebitGrandTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(16) +
                    lnSalesCreditGrandTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(21) +
                    lnNreDebitGrandTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(18) +
                    lnNreCreditGrandTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(22) +
                    lnRsDebitGrandTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(18) +
                    lnRsCreditGrandTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(20);
                // Only the debit and credit pair of each group appears in the subtotal and total
                // lines.
                WritetoFile(1, lcPrintLine);
                // (char)12 is the ASCII form feed, so each copy ends on its own page before the
                // next copy begins.
                WritetoFile(1, new string('-', 213) + (char)12);
                // Written after the form feed, so it comes before the next copy's heading or,
                // after the last copy, at the end of the output.
                WritetoFile(1, lcInitstring1);
            }
            //Sink the buffer
            SW.Flush();
            // These two calls sit after the copy loop, so they run once however many copies were
            // printed, including when no copy was printed.
            SW.Close();
        }


        #endregion Public Methods

        #region Private Methods


        /// <summary>
        ///  This method will  be used 
        ///  in getting the  branch header section </summary>
        /// <param name="DN">
        /// String value will be 
        /// passed here </param>
        /// <param name="NN">
        /// String value will be
        /// passed here  </param>
        /// <param name="FN">
        /// String value will be
        /// passed here</param>
        private void GetHeading(string DN, string NN, string FN)
        {
            // Stays empty unless the exchange code equals the default below. In that case the
            // settlement range is appended to the heading text.
            string nsettlefrom = string.Empty;

            // tcExchangecode is overwritten here with only its first part. This is why PrintBody
            // splits it once before the loop: splitting it again on a later page would lose the
            // part after the comma.
            if (_SplitString[0]== string.Empty)
                tcExchangecode = QW.NN(30417);
            else
                tcExchangecode = _SplitString[0];

            // Each empty filter code is replaced by a default in the field itself, so the
            // replacement persists for later pages and copies. Only string.Empty triggers it; a
            // null value is left as is.
            if (tcBooktypecode == string.Empty) tcBooktypecode = QW.NN(30442); else tcBooktypecode = tcBooktypecode;
            if (tcZonecode == string.Empty) tcZonecode = QW.NN(30467); else tcZonecode = tcZonecode;
            if (tcRegioncode == string.Empty) tcRegioncode = QW.NN(30484); else tcRegioncode = tcRegioncode;
            if (tcBranchcode == string.Empty) tcBranchcode = QW.NN(30505); else tcBranchcode = tcBranchcode;
            if (tcProductcode == string.Empty) tcProductcode = QW.NN(30526); else tcProductcode = tcProductcode;
            // True both when the first part was empty and got the default, and when that same
            // value was passed explicitly.
            if (tcExchangecode == QW.NN(30417))
                nsettlefrom = QW.NN(30580) + tnSettleFrom + QW.NN(89697) + tnSettleTo;

            // Report number and title are set on every call. They are then handed to the base
            // heading overload along with the other heading text.
            lcReportnumber = QW.NN(89708);
            lcReportHeading = QW.NN(89733);
            
            // The dates are formatted with the current culture because no format provider is
            // passed. The second part of the split exchange code is appended near the end, just
            // before the optional settlement range.
            lcDateFrom = QW.NN(89832) + tdStartdate.ToString(QW.NN(20460)) +
                            QW.NN(32285) + tdEnddate.ToString(QW.NN(20460)) + QW.NN(32294) + tcExchangecode +
                            QW.NN(32319) + tcBooktypecode + QW.NN(32344) + tcZonecode + QW.NN(32361) + tcRegioncode + QW.NN(32382) +
                            tcBranchcode + QW.NN(89877) + tcFirmCode + QW.NN(32430) + tcProductcode + QW.NN(89904) +
                            _SplitString[1] + nsettlefrom;

            // Two heading lines are built, and each one is preceded by the pitch and
            // condensed-mode codes.
            lcDataHeading = lcPitch27 + lcCondensemode + QW.NN(89951);

            lcDataHeading = lcDataHeading + lcPitch27 + lcCondensemode + QW.NN(90221);

            // The eight-argument call resolves to a different GetHeading overload, not this
            // three-argument one, so it does not recurse.
            GetHeading(lcReportnumber, lcReportHeading, lcDataHeading,
                                lcDateFrom, 213, true, true, false);

            //Reset
            if (lnPageno > 1)
            {
                // Runs only after the first page, because PrintBody raises lnPageno before calling
                // here on a page break. Only the five debit and five credit page totals and VK, WL
                // and BK are cleared.
                lnOpeningDebitPageTotal = 0;
                lnPurchaseDebitPageTotal = 0;
                lnSalesDebitPageTotal = 0;
                lnNreDebitPageTotal = 0;
                lnRsDebitPageTotal = 0;
                VK = 0;
                WL = 0;
                BK = 0;
                lnOpeningCreditPageTotal = 0; lnPurchaseCreditPageTotal = 0; lnSalesCreditPageTotal = 0; lnNreCreditPageTotal = 0; lnRsCreditPageTotal = 0;
            }
            // Sets the line count to the rows the heading uses. For example, with lnExtraline 0
            // the next row is counted from 12.
            lnPlineno = 12 + lnExtraline;
           }


        /// <summary>
        /// This method will be
        ///  used in getting the
        ///  branch footer</summary>
        /// <param name="DN">
        /// String value will be
        /// passed here</param>
        /// <param name="NN">
        /// String value will be 
        /// passed here</param>
        /// <param name="FN">
        /// String value will be
        /// passed here</param>
        private void GetPageBreak(string DN, string NN, string FN)
        {
            // Builds the closing subtotal of the current page from the page totals, which at this
            // point still hold that page's amounts. The widths match the end-of-copy subtotal line
            // in PrintBody.
            lcPrintLine = lcPitch27 + lcCondensemode +
                    QW.NN(30371) + lnOpeningDebitPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(34) +
                    lnOpeningCreditPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    lnPurchaseDebitPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(22) +
                    lnPurchaseCreditPageTotal.ToString(QW.NN(27166),
                    CultureInfo.InvariantCulture).PadLeft(12) +
                    lnSalesDebitPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(23) +
                    lnSalesCreditPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    lnNreDebitPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(28) +
                    lnNreCreditPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    lnRsDebitPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(28) +
                    lnRsCreditPageTotal.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12);
            
            // Hands the line to the three-argument GetPageBreak overload with the 213 report
            // width. This is a different overload from this method, so there is no recursion.
            GetPageBreak(lcPrintLine, 213, true);
        }

        #endregion Private Methods
    }

    #endregion
}
