using System;
using System.Data;
using System.Linq;
using System.Globalization;

using QW = LDWordSecurity.Data;

using BriroRex.DAL;

/// <summary>
/// Holds the client bifurcation ledger report.
/// </summary>
public class ClientBifurcation
{
    #region CostructorDescructor 

    public ClientBifurcation() { }

    #endregion

    #region General

    /// <summary>
    /// Writes the ledger to a dot-matrix print file through the DosPrinting base. It uses one line
    /// per client, page subtotals, and a grand total per copy.
    /// </summary>
    public class Ledger : DosPrinting
    {
        #region "Declarations"
        public int tnOptionselect = 0;
        /// <summary>
        /// The doubles hold running sums. See PrintBody for which of each pair is the page total
        /// and which is the grand total.
        /// </summary>
        double HK = 0, YK = 0, KK = 0, CK = 0, MK = 0, SK = 0, UK = 0, AK = 0, WK = 0, ZK = 0,
                VK = 0, QK = 0, WL = 0, ZL = 0, BK = 0, EK = 0, JK = 0, OK = 0, IK = 0, XK = 0,
                DC = 0, NC = 0, FC = 0, PC = 0, TC = 0, LC = 0, GC = 0, HC = 0, YC = 0, KC = 0, CC = 0,
                MC = 0, SC = 0, UC = 0, AC = 0, WC = 0;
        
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
            // The option choice is fetched before any output, so the heading and body both see it.
            GetOptionSelect();

            //Split the exchange code
            _SplitString = tcExchangecode.Split(',');
            
            // The whole report is printed once per requested copy. The line count and page number
            // start again for each copy.
            for (int i = 0; i <= tnTotcopies - 1; i++)
            {
                lnPlineno = 0;
                HK = 0;
                YK = 0;
                KK = CK = MK = SK = UK = AK = WK = ZK = VK = QK = WL = ZL = BK = EK = JK = OK = IK = XK = DC = NC = FC = PC = TC = LC = GC = HC = YC = KC = CC = MC = SC = UC = AC = WC = 0;
                lnPageno = 1;

                tnPageskip = 0;
                GetHeading(tcClientcode, tcClientName, tcBrCode);
               // The heading call can set tnPageskip. When it does, the line count and page number
               // go back to the start of page 1.
               if (tnPageskip == 1)
                {
                    lnPlineno = 0;
                    lnPageno = 1;
                }

                foreach (DataRow loDataRow in loDataTable.Rows)
                {
                    // Once the line count reaches lnPgbreak, this prints the subtotal of the page
                    // so far, moves to the next page number and prints a new heading, all before
                    // the current row is written. The page number must be increased before
                    // GetHeading, because GetHeading clears the page totals only when lnPageno is
                    // above 1.
                    if (lnPlineno >= lnPgbreak)
                    {
                        GetPageBreak(loDataRow[QW.NN(7201)].ToString(), loDataRow[QW.NN(66417)].ToString(), string.Empty);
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
                    // A zero amount prints as blank rather than as a formatted zero, so empty
                    // columns stay visually empty. The same rule applies to every column below.
                    _Opbaldr = Convert.ToDouble(loDataRow[QW.NN(89438)]) == 0 ? "" :
                                            Convert.ToDouble(loDataRow[QW.NN(89438)]).ToString(
                                            QW.NN(27166), CultureInfo.InvariantCulture);

                    _Opbalcr = Convert.ToDouble(loDataRow[QW.NN(89453)]) == 0 ? "" :
                                           Convert.ToDouble(loDataRow[QW.NN(89453)]).ToString(
                                           QW.NN(27166), CultureInfo.InvariantCulture);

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

                    // Code and name are padded and then cut, so they are always exactly 10 and 18
                    // characters wide. The amount columns use PadLeft only, which never truncates,
                    // so a value wider than its column pushes every later column to the right.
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

                    lnPlineno = lnPlineno + 1;

                    // Each amount is added to two totals. The first of each pair (HK, JK, KK, DC,
                    // MK, TC, UK, YC, WK, SC) is the page subtotal that gets cleared on later
                    // pages. The second (YK, OK, CK, NC, SK, LC, AK, KC, ZK, UC) is the grand
                    // total that keeps running across pages.
                    HK = HK + Convert.ToDouble(loDataRow[QW.NN(89438)]);            //Opening Debit Balance
                    YK = YK + Convert.ToDouble(loDataRow[QW.NN(89438)]);            //Opening Debit Balance

                    JK = JK + Convert.ToDouble(loDataRow[QW.NN(89453)]);            //Opening Credit Balance
                    OK = OK + Convert.ToDouble(loDataRow[QW.NN(89453)]);            //Opening Credit Balance

                    IK = IK + Convert.ToDouble(loDataRow[QW.NN(89476)]);            //Opening Sales Balance
                    XK = XK + Convert.ToDouble(loDataRow[QW.NN(89476)]);            //Opening Sales Balance

                    KK = KK + Convert.ToDouble(loDataRow[QW.NN(89504)]);            //Purchase Debit
                    CK = CK + Convert.ToDouble(loDataRow[QW.NN(89504)]);            //Purchase Debit

                    DC = DC + Convert.ToDouble(loDataRow[QW.NN(89519)]);            //Purchase Credit
                    NC = NC + Convert.ToDouble(loDataRow[QW.NN(89519)]);            //Purchase Credit

                    FC = FC + Convert.ToDouble(loDataRow[QW.NN(89542)]);            //3 in 1 Purchase With NRE
                    PC = PC + Convert.ToDouble(loDataRow[QW.NN(89542)]);            //3 in 1 Purchase With NRE

                    MK = MK + Convert.ToDouble(loDataRow[QW.NN(89557)]);            //Sales Debit
                    SK = SK + Convert.ToDouble(loDataRow[QW.NN(89557)]);            //Sales Debit

                    TC = TC + Convert.ToDouble(loDataRow[QW.NN(89572)]);            //Sales Credit
                    LC = LC + Convert.ToDouble(loDataRow[QW.NN(89572)]);            //Sales Credit

                    GC = GC + Convert.ToDouble(loDataRow[QW.NN(89595)]);            //3 in 1 Sales With NRE
                    HC = HC + Convert.ToDouble(loDataRow[QW.NN(89595)]);            //3 in 1 Sales With NRE

                    UK = UK + Convert.ToDouble(loDataRow[QW.NN(89610)]);            //NRE Debit
                    AK = AK + Convert.ToDouble(loDataRow[QW.NN(89610)]);            //NRE Debit

                    YC = YC + Convert.ToDouble(loDataRow[QW.NN(89625)]);            //NRE Credit
                    KC = KC + Convert.ToDouble(loDataRow[QW.NN(89625)]);            //NRE Credit

                    CC = CC + Convert.ToDouble(loDataRow[QW.NN(89648)]);            //3 in 1 NRE NET
                    MC = MC + Convert.ToDouble(loDataRow[QW.NN(89648)]);            //3 in 1 NRE NET

                    WK = WK + Convert.ToDouble(loDataRow[QW.NN(89663)]);            //R/s Debit
                    ZK = ZK + Convert.ToDouble(loDataRow[QW.NN(89663)]);            //R/s Debit

                    SC = SC + Convert.ToDouble(loDataRow[QW.NN(34500)]);            //R/s Credit
                    UC = UC + Convert.ToDouble(loDataRow[QW.NN(34500)]);            //R/s Credit

                    AC = AC + Convert.ToDouble(loDataRow[QW.NN(89682)]);            //3 in 1 R/s NET
                    WC = WC + Convert.ToDouble(loDataRow[QW.NN(89682)]);            //3 in 1 R/s NET
                }
               
                

                //Write the sub total
                WritetoFile(1, new string('-', 213));
                // The labels are followed by the page subtotals. The PadLeft widths are set so the
                // figures fall under the body columns of the 213-character line.
                lcPrintLine = lcPitch27 + lcCondensemode +
                    QW.NN(30371) + HK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(34) +
                    JK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    KK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(22) +
                    DC.ToString(QW.NN(27166),
                    CultureInfo.InvariantCulture).PadLeft(12) +
                    MK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(23) +
                    TC.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    UK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(28) +
                    YC.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    WK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(28) +
                    SC.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12);
                WritetoFile(1, lcPrintLine);
                WritetoFile(1, new string('-', 213));

                //Write the total line

                WritetoFile(1, new string('-', 213));
                // The grand total line uses its own PadLeft widths, different from the subtotal
                // line, so its figures line up under the same columns after a label of different
                // length.
                lcPrintLine = lcPitch27 + lcCondensemode +
                    QW.NN(30388) + YK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(28) +
                    OK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(20) +
                    CK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(14) +
                    NC.ToString(QW.NN(27166),
                    CultureInfo.InvariantCulture).PadLeft(20) +
                    SK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(16) +
                    LC.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(21) +
                    AK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(18) +
                    KC.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(22) +
                    ZK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(18) +
                    UC.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(20);
                WritetoFile(1, lcPrintLine);
                // Character 12 is a form feed, which ejects the page after the grand total so the
                // next copy starts on a fresh sheet.
                WritetoFile(1, new string('-', 213) + (char)12);
                WritetoFile(1, lcInitstring1);
            }
            //Sink the buffer
            SW.Flush();
            // The stream is closed only after every copy has been written. Nothing can be written
            // to it after PrintBody returns.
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
            string nsettlefrom = string.Empty;

            // This requires tcExchangecode to contain at least one comma, because _SplitString[1]
            // is read further down. Without a comma, Split returns a single element and the
            // heading throws IndexOutOfRangeException.
            if (_SplitString[0]== string.Empty)
                tcExchangecode = QW.NN(30417);
            else
                tcExchangecode = _SplitString[0];

            // An empty filter is replaced by a default label and written back to the field. Later
            // headings therefore see the label, not an empty string.
            if (tcBooktypecode == string.Empty) tcBooktypecode = QW.NN(30442); else tcBooktypecode = tcBooktypecode;
            if (tcZonecode == string.Empty) tcZonecode = QW.NN(30467); else tcZonecode = tcZonecode;
            if (tcRegioncode == string.Empty) tcRegioncode = QW.NN(30484); else tcRegioncode = tcRegioncode;
            if (tcBranchcode == string.Empty) tcBranchcode = QW.NN(30505); else tcBranchcode = tcBranchcode;
            if (tcProductcode == string.Empty) tcProductcode = QW.NN(30526); else tcProductcode = tcProductcode;
            // The settlement range is printed only when the exchange code equals the default label
            // set above, which is the case when the first split part was empty.
            if (tcExchangecode == QW.NN(30417))
                nsettlefrom = QW.NN(30580) + tnSettleFrom + QW.NN(89697) + tnSettleTo;

            lcReportnumber = QW.NN(89708);
            lcReportHeading = QW.NN(89733);
            
            lcDateFrom = QW.NN(89832) + tdStartdate.ToString(QW.NN(20460)) +
                            QW.NN(32285) + tdEnddate.ToString(QW.NN(20460)) + QW.NN(32294) + tcExchangecode +
                            QW.NN(32319) + tcBooktypecode + QW.NN(32344) + tcZonecode + QW.NN(32361) + tcRegioncode + QW.NN(32382) +
                            tcBranchcode + QW.NN(89877) + tcFirmCode + QW.NN(32430) + tcProductcode + QW.NN(89904) +
                            _SplitString[1] + nsettlefrom;

            lcDataHeading = lcPitch27 + lcCondensemode + QW.NN(89951);

            lcDataHeading = lcDataHeading + lcPitch27 + lcCondensemode + QW.NN(90221);

            GetHeading(lcReportnumber, lcReportHeading, lcDataHeading,
                                lcDateFrom, 213, true, true, false);

            //Reset
            if (lnPageno > 1)
            {
                // The page subtotals are cleared only after the first page, once the subtotal
                // footer has already been printed by GetPageBreak. On page 1 they keep whatever
                // was accumulated before the heading.
                HK = 0;
                KK = 0;
                MK = 0;
                UK = 0;
                WK = 0;
                VK = 0;
                WL = 0;
                BK = 0;
                JK = 0; DC = 0; TC = 0; YC = 0; SC = 0;
            }
            // The heading occupies 12 lines plus any extra lines, so body rows start counting from
            // there toward lnPgbreak.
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
            // This builds the same subtotal line that PrintBody writes at the end, and uses the
            // same widths. If one changes, both have to change together.
            lcPrintLine = lcPitch27 + lcCondensemode +
                    QW.NN(30371) + HK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(34) +
                    JK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    KK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(22) +
                    DC.ToString(QW.NN(27166),
                    CultureInfo.InvariantCulture).PadLeft(12) +
                    MK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(23) +
                    TC.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    UK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(28) +
                    YC.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12) +
                    WK.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(28) +
                    SC.ToString(
                    QW.NN(27166), CultureInfo.InvariantCulture).PadLeft(12);
            
            // The subtotal is handed to the base page-break routine with the 213-character report
            // width.
            GetPageBreak(lcPrintLine, 213, true);
        }

        #endregion Private Methods
    }

    #endregion
}
