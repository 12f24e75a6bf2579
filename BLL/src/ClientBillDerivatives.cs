/*
 * Writes a derivatives client bill as a fixed-width text report made of pipe-separated columns,
 * using counters, flags and writer methods from the DosPrinting base. PrintBody drives the output.
 * For each requested copy and each client, it prints a heading for every exchange, book type and
 * settlement group, then one detail line per bill row grouped by scrip, then a footer from
 * PrintFooter. Page position is tracked in the shared lnPlineno. Whenever it reaches lnPgbreak,
 * PrintPageBreak runs and GetPrintHeaderData rebuilds the page header. The writer SW is flushed
 * and closed once every copy has been written.
 */
using System;
using System.Collections.Generic;
using Model;
using DAL;
using System.Data;
using LDCrypto;
using System.Globalization;
using System.Data.SqlClient;
using System.Linq;
using String = System.String;
using System.Drawing.Imaging;

public partial class ClientBillDerivatives
{
    public ClientBillDerivatives()
    { }

    public partial class Ledger : DosPrinting
    {
        /// <summary>
        /// Supplies BranchID for each group heading and CompanyName for the closing footer line.
        /// </summary>
        private modUser CurrUserObj { get; set; }
        /// <summary>
        /// Count of distinct exchange, book type and settlement combinations across all of a
        /// client's rows, not only the "DD" ones. PrintBody sets it and PrintFooter reads it to
        /// choose the footer layout; for example, a client with rows in two settlements gets 2 and
        /// the multi-group layout.
        /// </summary>
        public int TotalExchPerClient { get; set; }

        /// <summary>
        /// Count of distinct scrip name, strike and option type combinations in the current group,
        /// reset for each group.
        /// </summary>
        public int TotalScripPerClient { get; set; }

        /// <summary>
        /// The user object must be set here because the heading and footer lines read its BranchID
        /// and CompanyName.
        /// </summary>
        public Ledger(modUser vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        string lcGrantTotalDebit = string.Empty;
        string lcGrantTotalCredit = string.Empty;
        string lcNetGrantTotal = string.Empty;
        string lcClosingBal = string.Empty;
        string lcOpeningBal = string.Empty;
        /// <summary>
        /// A field, not a local, so it keeps the last detail line across clients and copies;
        /// PrintBody tests it after each client to decide the per-client page break.
        /// </summary>
        string lcDetailLine = string.Empty;

        public void PrintBody(List<NotionalProfitLossDerEntity> _listGetClientBillDerEntity, NotionalPrfLossFilterCriteria objClientBillFilterCriteria, List<GetClientBill> _listGetClientBill, DataTable loDataTable, List<GetSebiRegJurisdiction> lstSebiRegino)
        {
            // Option selection from the base class runs before the copy loop, so the settings it
            // reads apply to every copy.
            GetOptionSelect();
            // Each pass writes one full copy of the report. Resetting the line, page and page-skip
            // counters makes every copy start on page 1.
            for (int i = 0; i <= tnTotcopies - 1; i++)
            {
                lnPlineno = 0; lnPageno = 1; tnPageskip = 0;
                // The client code comes from the first row with book type code "DD". If there is
                // none, the code is null and the header prints without a client name.
                GetPrintHeaderData(objClientBillFilterCriteria, _listGetClientBill, _listGetClientBill.Where(DN => DN.CBOOKTYPECODE == "DD").Select(DN => DN.CCLIENTCODE).FirstOrDefault());
                // Distinct clients, in the order each code and name pair first appears in the bill
                // rows.
                var oClients = _listGetClientBill.GroupBy(DN => new { DN.CCLIENTCODE, DN.CCLIENTNAME }).Select(DN => DN.Key);
                List<GetClientBill> oListGetClBi;
                List<GetClientBill> oListClBiTradeEx;
                string lcDataLineContent;
                string lcCondenseprefix;
                List<GetClientBill> oListGetClBiTrSc;
                GetClientBill oScrwiseExchwiseContent;
                foreach (var oCl in oClients)
                {
                    oListGetClBi = _listGetClientBill.Where(DN => DN.CCLIENTCODE.Equals(System.Convert.ToString(oCl.CCLIENTCODE))).ToList();
                    if (oListGetClBi.Count == 0)
                        continue;
                    if (oListGetClBi.Count > 0)
                    {
                        llBottomconfirmation = false;
                        // Checked before a client starts, so a new client never begins below the
                        // page-break line. The header after the break is built for the client of
                        // the first row in the whole list.
                        if (lnPlineno >= lnPgbreak)

                        {
                            PrintPageBreak();
                            lnPageno++; GetPrintHeaderData(objClientBillFilterCriteria, _listGetClientBill, _listGetClientBill.FirstOrDefault().CCLIENTCODE); lnPlineno = 17;
                        }
                        //list of countdistinct exchwise booktype and series
                        var oBookTypNSeries = oListGetClBi.Where(DN => DN.CBOOKTYPECODE == "DD").GroupBy(DN => new { DN.CEXCH, DN.CBOOKTYPE, DN.NSETTLEMENT }).Select(DN => DN.Key);
                        // Counts over every row of the client, so it can be larger than the number
                        // of "DD" groups the loop below prints.
                        TotalExchPerClient = oListGetClBi.GroupBy(DN => new { DN.CEXCH, DN.CBOOKTYPE, DN.NSETTLEMENT }).Select(DN => DN.Key).Count();

                        foreach (var oBookTypNS in oBookTypNSeries)
                        {
                            // With one page per client, the header is reprinted before the first
                            // exchange, book type and settlement group of each client once past the
                            // first page.
                            if (objClientBillFilterCriteria.PageSkipPerClient == 1 && lnPageno != 1 && oBookTypNS.Equals(oBookTypNSeries.First()))
                            {
                                GetPrintHeaderData(objClientBillFilterCriteria, _listGetClientBill, oListGetClBi[0].CCLIENTCODE);
                                lnPlineno = 16;
                            }
                            // All rows of the client in this exchange, book type and settlement,
                            // whatever their book type code. The detail lines and footer totals
                            // come from this list.
                            oListClBiTradeEx = oListGetClBi.Where(DN => DN.CEXCH.Equals(oBookTypNS.CEXCH) & DN.CBOOKTYPE.Equals(oBookTypNS.CBOOKTYPE) & DN.NSETTLEMENT.Equals(oBookTypNS.NSETTLEMENT)).ToList();
                            lcDataLineContent = "";
                            // The group heading joins client code, name, exchange, book type,
                            // settlement and branch with "||" after the tnCondition prefix. It is
                            // counted as two lines.
                            lcDataLineContent = tnCondition + oListGetClBi[0].CCLIENTCODE + "||" + oListGetClBi[0].CCLIENTNAME + "||" + oBookTypNS.CEXCH + "||" + oBookTypNS.CBOOKTYPE + "||" + oBookTypNS.NSETTLEMENT + "||" + CurrUserObj.BranchID + "||";
                            WritetoFile(lnSameLine, lcDataLineContent); lnPlineno += 2;
                            var oScriDetails = oListClBiTradeEx.GroupBy(DN => new { DN.CSCRIPNAME, DN.NSTRIKPRICE, DN.COPTIONTYPE }).Select(DN => DN.Key);
                            TotalScripPerClient = oListClBiTradeEx.GroupBy(DN => new { DN.CSCRIPNAME, DN.NSTRIKPRICE, DN.COPTIONTYPE }).Select(DN => DN.Key).Count();
                            // The lcCondensemode prefix is added only when tcReportselect is not
                            // "CONDENSE".
                            lcCondenseprefix = tcReportselect != "CONDENSE" ? lcCondensemode : "";
                            foreach (var oScrip in oScriDetails)
                            {
                                // Rows for one scrip, strike and option type, kept in their source
                                // order.
                                oListGetClBiTrSc = oListClBiTradeEx.Where(DN => DN.CSCRIPNAME.Equals(oScrip.CSCRIPNAME) & DN.NSTRIKPRICE.Equals(oScrip.NSTRIKPRICE) & DN.COPTIONTYPE.Equals(oScrip.COPTIONTYPE)).ToList();
                                foreach (GetClientBill oSetwiseGetClBill in oListGetClBiTrSc)
                                {
                                    llBottomconfirmation = false;
                                    // Checked before every detail line, so a group's rows can
                                    // continue onto a new page under a fresh header.
                                    if (lnPlineno >= lnPgbreak)
                                    {
                                        PrintPageBreak(); lnPageno++; GetPrintHeaderData(objClientBillFilterCriteria, _listGetClientBill, oSetwiseGetClBill.CCLIENTCODE); lnPlineno = 16;
                                    }

                                 oScrwiseExchwiseContent = oSetwiseGetClBill;
                                    // Numeric columns print blank when the value converts to an
                                    // empty string or "null". Otherwise they use the invariant "F"
                                    // format with two decimals, are padded left to 12 and cut to
                                    // the first 12 characters. For example, 1234.5 becomes "
                                    // 1234.50", while 1234567890.5 gives "1234567890.50" and is
                                    // cut to "1234567890.5". Text columns are trimmed, padded and
                                    // cut to fixed widths. The expiry date drops its slashes,
                                    // giving eight digits padded to ten, so every row must carry
                                    // an expiry date.
                                    lcDetailLine = lcCondenseprefix +
                                        (Convert.ToString(oScrwiseExchwiseContent.NCRQTY) == "null" | Convert.ToString(oScrwiseExchwiseContent.NCRQTY) == "" ? "".PadLeft(12) : Convert.ToDouble(oScrwiseExchwiseContent.NCRQTY).ToString("F", CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12))
                                         + "|" + (Convert.ToString(oScrwiseExchwiseContent.NCRAMOUNT) == "null" | Convert.ToString(oScrwiseExchwiseContent.NCRAMOUNT) == "" ? "".PadLeft(12) : Convert.ToDouble(oScrwiseExchwiseContent.NCRAMOUNT).ToString("F", CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12))
                                         + "|" + (Convert.ToString(oScrwiseExchwiseContent.NCRRATE) == "null" | Convert.ToString(oScrwiseExchwiseContent.NCRRATE) == "" ? "".PadLeft(12) : Convert.ToDouble(oScrwiseExchwiseContent.NCRRATE).ToString("F", CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12))
                                        + "|" + oScrwiseExchwiseContent.CDRMARKER.Trim().PadRight(12).Substring(0, 11)
                                        + "|" + oScrwiseExchwiseContent.CSCRIPCODE.Trim().PadRight(11).Substring(0, 10)
                                        + "|" + oScrwiseExchwiseContent.PCSCRIPNAME.Trim().PadRight(21).Substring(0, 21)
                                        + "|" + oScrwiseExchwiseContent.NSTRIKPRICE.ToString().PadLeft(4).Substring(0, 4)
                                        + "|" + oScrwiseExchwiseContent.COPTIONTYPE.PadLeft(2).Substring(0, 2)
                                        + "|" + "".PadLeft(7)
                                        + oScrwiseExchwiseContent.DEXPIRYDATE.Value.ToString("dd/MM/yyyy").Replace("/", "").PadLeft(10)
                                        + "|" + oScrwiseExchwiseContent.CCRMARKER.Trim().PadRight(3).Substring(0, 3)
                                        + "|" + (Convert.ToString(oScrwiseExchwiseContent.NDRQTY) == "null" | Convert.ToString(oScrwiseExchwiseContent.NDRQTY) == "" ? "".PadLeft(12) : Convert.ToDouble(oScrwiseExchwiseContent.NDRQTY).ToString("F", CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12))
                                        + "|" + (Convert.ToString(oScrwiseExchwiseContent.NDRAMOUNT) == "null" | Convert.ToString(oScrwiseExchwiseContent.NDRAMOUNT) == "" ? "".PadLeft(12) : Convert.ToDouble(oScrwiseExchwiseContent.NDRAMOUNT).ToString("F", CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12))
                                        + "|" + (Convert.ToString(oScrwiseExchwiseContent.NDRRATE) == "null" | Convert.ToString(oScrwiseExchwiseContent.NDRRATE) == "" ? "".PadLeft(12) : Convert.ToDouble(oScrwiseExchwiseContent.NDRRATE).ToString("F", CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12)) + "|";
                                    // The newline is added here because WritetoFile is called with
                                    // lnSameLine, and each detail line counts as one printed line.
                                    lcDetailLine += Environment.NewLine;
                                    WritetoFile(lnSameLine, lcDetailLine);
                                    lnPlineno += 1;
                                }
                            }
                            // Checked after the detail lines and before the footer, so a full page
                            // breaks before the totals start.
                            if (lnPlineno >= lnPgbreak)
                            {
                                PrintPageBreak();
                                lnPageno++; GetPrintHeaderData(objClientBillFilterCriteria, _listGetClientBill, _listGetClientBill[0].CCLIENTCODE);
                                lnPlineno = 16;
                            }
                            //Footer
                            PrintFooter(oListClBiTradeEx, lstSebiRegino);
                        }


                    }
                    if (lnPlineno >= lnPgbreak)
                    {
                        PrintPageBreak();
                        lnPageno++; GetPrintHeaderData(objClientBillFilterCriteria, _listGetClientBill, _listGetClientBill[0].CCLIENTCODE);
                        lnPlineno = 16;
                    }

                    // With one page per client, a break follows each client once any detail line
                    // has been built during this call.
                    if (objClientBillFilterCriteria.PageSkipPerClient == 1 && !string.IsNullOrWhiteSpace(lcDetailLine))
                    {
                        PrintPageBreak();
                        lnPageno++;
                    }

                }
            }


            // Runs after all copies. Closing the writer ends its use.
            SW.Flush();
            SW.Close();


        }


        /// <summary>
        /// Builds the totals footer for one group from that group's rows; the list must not be
        /// empty. PrintBody uses the default SummaryPrint of false, which also prints the net and
        /// registration line.
        /// </summary>
        private void PrintFooter(List<GetClientBill> _listClBi, List<GetSebiRegJurisdiction> lstSebiRegino, bool SummaryPrint = false)
        {
            // Quantity totals skip rows whose scrip code is empty or contains the marker
            // character. Null quantities convert to 0.
            double? lnTotalCreditQty = _listClBi.Where(DN => DN.CSCRIPCODE != "" && !DN.CSCRIPCODE.Contains("Î")).Sum(DN => Convert.ToDouble(DN.NCRQTY));
            // Amount totals include only rows whose not-included flag is "N", while the rate
            // totals below sum every row.
            double? lnTotalCreditAmt = _listClBi.Where(DN =>DN.NCRNOTINCL == "N").Sum(DN => Convert.ToDouble(DN.NCRAMOUNT));
            double? lnTotalCreditRate = _listClBi.Sum(DN => Convert.ToDouble(DN.NCRRATE));
            double? lnTotalDebitQty = _listClBi.Where(DN => DN.CSCRIPCODE != "" && !DN.CSCRIPCODE.Contains("Î")).Sum(DN => Convert.ToDouble(DN.NDRQTY));
            double? lnTotalDebitAmt =_listClBi.Where(DN =>DN.NDRNOTINCL == "N").Sum(DN => Convert.ToDouble(DN.NDRAMOUNT));
            double? lnTotalDebitRate = _listClBi.Sum(DN => Convert.ToDouble(DN.NDRRATE));
            string lcFooterLineContent = ""; string lcLedBalcont = string.Empty;
            // A negative difference is labelled "Cr" and a zero or positive one "Dr". For example,
            // credit 100 and debit 250 give -150, printed as "Cr       150.00".
            double lnNetdiff = Convert.ToDouble(lnTotalCreditAmt) - Convert.ToDouble(lnTotalDebitAmt);
            // Taken from the first row of the group, so one ledger balance stands for the whole
            // group.
            double lnLedgerBala = _listClBi.FirstOrDefault().NLedgerBalance;


            if (lnNetdiff < 0)
                lcLedBalcont = "Cr " + Math.Abs(lnNetdiff).ToString("F", CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12);
            else
                lcLedBalcont = "Dr " + lnNetdiff.ToString("F", CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12);

            string lcLedgerBalance = string.Empty;

            // A zero balance prints no "Balance b/f" line.
            if (lnLedgerBala != 0)
            {
                lcLedgerBalance = "Balance b/f " + lnLedgerBala.ToString("F", CultureInfo.InvariantCulture).PadLeft(12).Substring(0, 12);

            }

            // The single-group layout ends the debit quantity with a "|" and pads the balance line
            // to 27. The other layout has no separator there and pads to 9.
            if (TotalExchPerClient == 1)
            {
                WritetoFile(1, new string('-', 151)); lnPlineno += 1;
                lcFooterLineContent += lcDoubstrikestart;
                // Zero totals print as blanks. Non-zero totals use "#,0.00" in the current
                // culture, so 1234567.5 becomes "1,234,567.50" under an English culture, padded to
                // the column width and cut to it.
                lcFooterLineContent += Convert.ToString(lnTotalCreditQty == 0 ? "" : string.Format("{0:#,0.00}", lnTotalCreditQty)).PadLeft(12).Substring(0, 12);
                lcFooterLineContent += Convert.ToString(lnTotalCreditAmt == 0 ? "" : string.Format("{0:#,0.00}", lnTotalCreditAmt)).PadLeft(13).Substring(0, 13);
                lcFooterLineContent += "".PadLeft(25) + lcLedBalcont + "|".PadRight(26);
                lcFooterLineContent += Convert.ToString(lnTotalDebitQty == 0 ? "" : string.Format("{0:#,0.00}", lnTotalDebitQty)).PadLeft(25).Substring(0, 25) + "|";
                lcFooterLineContent += Convert.ToString(lnTotalDebitAmt == 0 ? "" : string.Format("{0:#,0.00}", lnTotalDebitAmt)).PadLeft(13).Substring(0, 13) + Environment.NewLine;
                if (lcLedgerBalance != string.Empty)
                    lcFooterLineContent += "".PadLeft(50) + lcLedgerBalance + "|".PadRight(27) + Environment.NewLine;
            }
            else
            {
                if (!SummaryPrint)
                {
                    WritetoFile(1, new string('-', 151)); lnPlineno += 1;
                    lcFooterLineContent += lcDoubstrikestart;
                    lcFooterLineContent += Convert.ToString(lnTotalCreditQty == 0 ? "" : string.Format("{0:#,0.00}", lnTotalCreditQty)).PadLeft(12).Substring(0, 12);
                    lcFooterLineContent += Convert.ToString(lnTotalCreditAmt == 0 ? "" : string.Format("{0:#,0.00}", lnTotalCreditAmt)).PadLeft(13).Substring(0, 13);
                    lcFooterLineContent += "".PadLeft(25) + lcLedBalcont + "|".PadRight(26);
                    lcFooterLineContent += Convert.ToString(lnTotalDebitQty == 0 ? "" : string.Format("{0:#,0.00}", lnTotalDebitQty)).PadLeft(25).Substring(0, 25);
                    lcFooterLineContent += Convert.ToString(lnTotalDebitAmt == 0 ? "" : string.Format("{0:#,0.00}", lnTotalDebitAmt)).PadLeft(13).Substring(0, 13) + Environment.NewLine;
                    if (lcLedgerBalance != string.Empty)
                        lcFooterLineContent += "".PadLeft(50) + lcLedgerBalance + "|".PadRight(9) + Environment.NewLine;
                }
                else
                {
                    WritetoFile(1, new string('-', 151)); lnPlineno += 1;
                    lcFooterLineContent += lcDoubstrikestart;
                    lcFooterLineContent += Convert.ToString(lnTotalCreditQty == 0 ? "" : string.Format("{0:#,0.00}", lnTotalCreditQty)).PadLeft(12).Substring(0, 12);
                    lcFooterLineContent += Convert.ToString(lnTotalCreditAmt == 0 ? "" : string.Format("{0:#,0.00}", lnTotalCreditAmt)).PadLeft(13).Substring(0, 13);
                    lcFooterLineContent += "".PadLeft(25) + lcLedBalcont + "|".PadRight(26);
                    lcFooterLineContent += Convert.ToString(lnTotalDebitQty == 0 ? "" : string.Format("{0:#,0.00}", lnTotalDebitQty)).PadLeft(25).Substring(0, 25);
                    lcFooterLineContent += Convert.ToString(lnTotalDebitAmt == 0 ? "" : string.Format("{0:#,0.00}", lnTotalDebitAmt)).PadLeft(13).Substring(0, 13) + Environment.NewLine;
                    if (lcLedgerBalance != string.Empty)
                        lcFooterLineContent += "".PadLeft(50) + lcLedgerBalance + "|".PadRight(9) + Environment.NewLine;
                }

            }
            WritetoFile(lnSameLine, lcFooterLineContent); lnPlineno += 1;
            double lcNetCrNetAmt = 0, lcNetDrNetAmt = 0, lcNetAmt = 0, lcOptionCrAmt = 0, lcOptionDrAmt = 0;
            string lcNetAmtContent = string.Empty, lcOptionAmtContent = string.Empty;
            if (_listClBi != null)
            {
                // The net amount leaves out rows with scrip code "*******" and does not use the
                // not-included flags that the amount totals above use.
                List<GetClientBill> lstScripData = _listClBi.Where(DN => DN.CSCRIPCODE != "*******").ToList();
                lcNetCrNetAmt = (double)lstScripData.Sum(DN => DN.NCRAMOUNT);
                lcNetDrNetAmt = (double)lstScripData.Sum(DN => DN.NDRAMOUNT);
                lcNetAmt = lcNetCrNetAmt - lcNetDrNetAmt;

                // Rows with a strike of exactly 0 and an expiry year other than 1900.
                List<GetClientBill> lstOptionData = _listClBi.Where(DN => DN.NSTRIKPRICE.Equals(0d) && (DN.DEXPIRYDATE.Value.ToString("dd/MM/yyyy") != "/" && DN.DEXPIRYDATE.Value.ToString("yyyy") != "1900")).ToList();
                lcOptionCrAmt = (double)lstOptionData.Sum(DN => DN.NCRAMOUNT);
                lcOptionDrAmt = (double)lstOptionData.Sum(DN => DN.NDRAMOUNT);
                // The credit sum shows when it is positive; otherwise the debit sum shows. For
                // example, credit 0 and debit 40 give "40.00".
                lcOptionAmtContent = lcOptionCrAmt > 0 ? lcOptionCrAmt.ToString("F", CultureInfo.InvariantCulture) : lcOptionDrAmt.ToString("F", CultureInfo.InvariantCulture);
            }

            if (!SummaryPrint)
            {
                WritetoFile(1, new string('-', 151));
                // Registration details come from the first registration entry whose trimmed
                // exchange code matches the group's first row. With no match, both fields print
                // empty.
                List<GetSebiRegJurisdiction> lstExchWise = lstSebiRegino.Where(DN => DN.CEXCHCODE.Trim() == _listClBi.FirstOrDefault().CEXCH.Trim()).ToList();
                string lcSebiRegNumber = string.Empty;
                string lcJuridiction = string.Empty;
                if (lstExchWise.Count > 0)
                {
                    lcSebiRegNumber = lstExchWise.FirstOrDefault().CSEBIREGNO.ToString();
                    lcJuridiction = lstExchWise.FirstOrDefault().JURIDICATION.ToString();
                }

                // Same sign rule as the ledger balance text: below zero is "Cr" with the absolute
                // value, otherwise "Dr".
                if (lcNetAmt < 0)
                    lcNetAmtContent = "Cr " + Math.Abs(lcNetAmt).ToString("F", CultureInfo.InvariantCulture);
                else
                    lcNetAmtContent = "Dr " + lcNetAmt.ToString("F", CultureInfo.InvariantCulture);

                // One line holds the option amount, net amount, jurisdiction, SEBI registration
                // number and company name, separated by fixed padding.
                string lcClientBalance = lcOptionAmtContent + "|".PadLeft(21) + lcNetAmtContent + "".PadRight(24) + lcJuridiction.Trim() + "|".PadLeft(49) + lcSebiRegNumber.Trim() + "".PadLeft(24) + CurrUserObj.CompanyName;

                WritetoFile(1, lcClientBalance);
                lnPlineno += 1;
            }
            
        }

        /// <summary>
        /// Rebuilds the page header text and hands it to GetHeading. The client is looked up only
        /// among rows with book type code "DD", so a code with no such row gives no client match.
        /// </summary>
        private void GetPrintHeaderData(NotionalPrfLossFilterCriteria objClientBillFilterCriteria, List<GetClientBill> _listClientBill, String lcClientCode)
        {
            List<GetClientBill> lstClientBill = _listClientBill.Where(DN => DN.CBOOKTYPECODE == "DD").ToList();
            // Keeps the first "DD" row of each client code, then only the requested code, so at
            // most one row matches.
            List<GetClientBill> lstHeaderClient = lstClientBill.GroupBy(DN => DN.CCLIENTCODE).Select(DN => DN.First()).Where(DN => DN.CCLIENTCODE == lcClientCode).ToList();
            string lcReportContent = string.Empty;
            string lcNamePadding;
            foreach (GetClientBill oHeaderClient in lstHeaderClient)
            {
                // A null client name is replaced with an empty string on the shared row itself.
                // Otherwise the padding is 70 minus the name length, or 70 once the name is longer
                // than 70; a 20-character name gives "|" padded to 50.
                lcNamePadding = oHeaderClient.CCLIENTNAME == null ? (oHeaderClient.CCLIENTNAME = string.Empty) : "|".PadLeft(70 - oHeaderClient.CCLIENTNAME.Length < 0 ? 70 : 70 - oHeaderClient.CCLIENTNAME.Length);
                lcReportContent = oHeaderClient.CCLIENTNAME + Environment.NewLine;
                break;
            }

            // The heading reads "Financial Year from", then gcFinancialyear, a padded separator, "
            // To " and the filter's transaction date as dd/MM/yyyy.
            lcReportHeading = "Financial Year from " + gcFinancialyear + "|".PadLeft(22) + " To " + objClientBillFilterCriteria.TransactionDate.ToString("dd/MM/yyyy");
            lcReportnumber = "MATERIALISED BALANCE & MONEY POSITION";


            lcReportHeading = lcReportHeading != null ? lcReportHeading : "";


            lcDataHeading = tcReportselect != "CONDENSE" ? lcCondensemode : "";
            lcDataHeading = "PERIODICAL CONTRACT NOTE ";
            lcDataHeading += "For The Period  ";

            // The header is laid out at a width of 156, the same width PrintPageBreak passes to
            // GetPageBreak.
            GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 156, false, true, false);
            // Resets the page line count to the header height. PrintBody overwrites it with 16 or
            // 17 after some calls.
            lnPlineno = 12 + lnExtraline;
        }

        /// <summary>
        /// Page breaks use lcPrintLine at a width of 156, matching the header, and
        /// GetPrintHeaderData must follow to start the new page.
        /// </summary>
        private void PrintPageBreak()
        {
            GetPageBreak(lcPrintLine, 156, true);
        }
    }
}
