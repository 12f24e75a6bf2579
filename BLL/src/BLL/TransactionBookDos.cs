/*
 * Turns a DataTable of transaction rows into a fixed-width text report written through the
 * DosPrinting base's heading, page-break and WritetoFile helpers. PrintBody picks one of two
 * layouts by OptionType. One is a 151-column party-wise listing with a subtotal per party and a
 * grand total. The other is a 155-column condensed listing grouped under exchange, book type and
 * settlement sub-headings. Both layouts print the whole report once per copy in tnTotcopies and
 * count lines in lnPlineno, calling PrintPageBreak and then PrintPageHeader when the count reaches
 * lnPgbreak. PrintBody flushes and closes SW at the end, so it must be the last output of a run.
 */
using System;
using System.Data;
using System.Globalization;

namespace BLL
{
    public partial class TransactionBookDos : DosPrinting
    {
        #region ObjAssign
        /// <summary>
        /// User object passed to the constructor and held for the life of the instance.
        /// </summary>
        Model.modUser CurrUserObj;
        #endregion

        #region bllTransactionPrintDos
        /// <summary>
        /// Running totals for the current party in the party-wise layout; Qty and Value are added
        /// to per row and zeroed when a new party starts.
        /// </summary>
        double tdRecQty = 0.00, tdRecRate = 0.00, tdRecValue = 0.00, tdRecBrok = 0.00;
        /// <summary>
        /// Grand totals over every row of one copy in the party-wise layout; Qty and Value are
        /// zeroed only at the start of each copy.
        /// </summary>
        double tdDelQty = 0.00, tdDelRate = 0.00, tdDelValue = 0.00, tdDelBrok = 0.00;
        #endregion

        public TransactionBookDos(Model.modUser vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Writes every row of loDataTable in the layout chosen by OptionType, repeats the report
        /// for each copy, then flushes and closes SW.
        /// </summary>
        public void PrintBody(DataTable loDataTable, string OptionType)
        {
            GetOptionSelect();

            String lcRowExchangecode = string.Empty;
            String lcBooktypecode = string.Empty;
            String lcSettlementNo = string.Empty;

            String lcClientcode = string.Empty;
            String lcConcatstring = string.Empty;

            if (OptionType == gcOptionTransacWit)
            {
                lcClientcode = String.Empty;
                // Each pass prints a complete copy, so page number, line count and totals are
                // reset at its start rather than carried over from the previous copy.
                for (int index = 0; index <= (tnTotcopies - 1); index++)
                {
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;
                    tcClientcode = tcClientName = string.Empty;
                    PrintPageHeader(OptionType, tcClientcode, tcClientName);

                    if (tnPageskip == 1)
                    {
                        lnPlineno = 0;
                        lnPageno = 1;
                    }

                    lcClientcode = string.Empty;
                    lcConcatstring = string.Empty;
                    String lcTotline = string.Empty;
                    Int32 tndetailcounter = 0;
                    Int32 tnclientcounter = 0;
                    string lcLine = new string('*', 45).Replace("*", "=") + "\n";

                    // Zeroing the totals here keeps a second copy from adding onto the figures of
                    // the first.
                    tdRecQty = tdRecValue = tdDelQty = tdDelValue = 0.00;

                    foreach (DataRow loDataRow1 in loDataTable.Rows)
                    {
                        this.llBottomconfirmation = false;

                        // Page-break check before the party logic. It is repeated before the party
                        // header and before the detail line, so a six-line party block is never
                        // started on a full page.
                        if (lnPlineno >= lnPgbreak)
                        {
                            PrintPageBreak(OptionType);

                            lnPlineno = 0;
                            lnPageno = lnPageno + 1;
                            PrintPageHeader(OptionType, tcClientcode, tcClientName);
                        }

                        // Grouping relies on rows arriving sorted by party code. A party whose
                        // rows appear in two separate runs gets two headers and two subtotals.
                        // tndetailcounter restarts at 1 on each new party.
                        if (loDataRow1[lcPartycode].ToString().Trim() == lcClientcode)
                        {
                            tndetailcounter += 1;
                            tnclientcounter += 1;
                        }
                        else
                        {
                            lcClientcode = loDataRow1[lcPartycode].ToString().Trim();
                            lcConcatstring = loDataRow1[lcClientname].ToString().Trim();
                            tndetailcounter = 1;
                            tnclientcounter += 1;
                        }

                        // tndetailcounter is 1 only on the first row of a party, so this block
                        // runs once per party. It closes the previous party's subtotal and opens
                        // the new party's heading.
                        if ((loDataRow1[lcPartycode].ToString().Trim() == lcClientcode) && (tndetailcounter == 1))
                        {
                            if (lnPlineno >= lnPgbreak)
                            {
                                PrintPageBreak(OptionType);
                                lnPlineno = 0;
                                lnPageno = lnPageno + 1;
                                PrintPageHeader(OptionType, tcClientcode, tcClientName);
                            }

                            // A subtotal is printed only for a party that has something to total.
                            // It is skipped on the first party, where the totals are still zero,
                            // and whenever quantity plus value sums to zero, e.g. 5 and -5.
                            if ((tdRecQty + tdRecValue) != 0.00)
                            {
                                // With InvariantCulture the "##,##,###.00" pattern groups in
                                // threes, so 1234.5 becomes "1,234.50", padded left to "
                                // 1,234.50". A longer figure such as 12345678 ("12,345,678.00") is
                                // cut to its first ten characters, "12,345,678".
                                lcTotline = gcHeaderstart + (" ").PadRight(12).Substring(0, 12) + gcDelimeter +
                                (" ").PadRight(12).Substring(0, 12) + gcDelimeter +
                                (" ").PadRight(10).Substring(0, 10) + "TOTAL   " +
                                Convert.ToDouble(tdRecQty).ToString("##,##,###.00", CultureInfo.InvariantCulture).Trim().PadLeft(10).Substring(0, 10) + gcDelimeter +
                                (" ").PadRight(12).Substring(0, 2) + gcDelimeter +
                                Convert.ToDouble(tdRecValue).ToString("##,##,###.00", CultureInfo.InvariantCulture).Trim().PadLeft(10).Substring(0, 10) + "\n";

                                this.WritetoFile(1, new string('-', 151));
                                this.WritetoFile(lnSameLine, lcTotline);
                                this.WritetoFile(1, new string('-', 151));
                            }

                            if (tnclientcounter == 1)
                            {
                                lcLine = String.Empty;
                            }
                            else
                            {
                                lcLine = new string('*', 45).Replace("*", "=") + "\n";
                            }

                            lcConcatstring = gcHeaderstart + "PARTY CODE : " + lcClientcode + "   NAME : " + lcConcatstring + "\n";
                            this.WritetoFile(lnSameLine, lcConcatstring);

                            // The party heading is counted as six lines toward lnPgbreak. The
                            // party subtotals are then cleared so the new party starts from zero.
                            lnPlineno = lnPlineno + 6;
                            tdRecQty = tdRecValue = 0.00;
                        }

                        if (lnPlineno >= lnPgbreak)
                        {
                            PrintPageBreak(OptionType);

                            lnPlineno = 0;
                            lnPageno = lnPageno + 1;
                            PrintPageHeader(OptionType, tcClientcode, tcClientName);
                        }

                        // Columns are padded and cut to fixed widths so every row lines up. A null
                        // transaction or settlement date prints the literal "DD-MM-YYYY". The
                        // market rate uses four decimals, e.g. 12.5 becomes "   12.5000".
                        string lcDetailline =
                                            Convert.ToString(loDataRow1[lcInstrumenttype]).Trim().PadRight(10).Substring(0, 10) + gcDelimeter +
                                            Convert.ToString(loDataRow1[lcInstrumentcode]).Trim().PadRight(15).Substring(0, 15) + gcDelimeter +
                                            bllBase.String(loDataRow1[lcTransactiondate] != System.DBNull.Value ? Convert.ToDateTime(loDataRow1[lcTransactiondate]).ToString("dd-MM-yyyy").PadRight(10).Substring(0, 10) : "DD-MM-YYYY") + gcDelimeter +
                                            Convert.ToString(loDataRow1[lcReportstatus]).Trim().PadRight(10).Substring(0, 10) + gcDelimeter +
                                            bllBase.String(loDataRow1[lcSettlementdate] != System.DBNull.Value ? Convert.ToDateTime(loDataRow1[lcSettlementdate]).ToString("dd-MM-yyyy").PadRight(10).Substring(0, 10) : "DD-MM-YYYY") + gcDelimeter +
                                            Convert.ToString(loDataRow1[lcOrderno]).Trim().PadRight(10).Substring(0, 10) + gcDelimeter +
                                            Convert.ToDouble(loDataRow1[lcMarketrate]).ToString("0.0000", CultureInfo.InvariantCulture).Trim().PadLeft(10).Substring(0, 10) + gcDelimeter +
                                            Convert.ToDouble(loDataRow1[lcReportqty]).ToString("##,##,###.00", CultureInfo.InvariantCulture).Trim().PadLeft(12).Substring(0, 12) + gcDelimeter +
                                            Convert.ToDouble(loDataRow1[lcReportvalue]).ToString("##,##,###.00", CultureInfo.InvariantCulture).Trim().PadLeft(12).Substring(0, 12) + gcDelimeter +
                                            Convert.ToString(loDataRow1[lcBuysell]).Trim().PadRight(12).Substring(0, 12) + gcDelimeter +
                                            Convert.ToString(loDataRow1[lcNscposition]).Trim().PadRight(10).Substring(0, 10) + gcSingspace +
                                            Convert.ToString(loDataRow1[lcPanno]).Trim().PadRight(10).Substring(0, 10) + "\n";

                        // The same quantity and value feed both the party subtotal (tdRec) and the
                        // grand total (tdDel).
                        tdRecQty = tdRecQty + Convert.ToDouble(loDataRow1[lcReportqty]);
                        tdRecValue = tdRecValue + Convert.ToDouble(loDataRow1[lcReportvalue]);
                        tdDelQty = tdDelQty + Convert.ToDouble(loDataRow1[lcReportqty]);
                        tdDelValue = tdDelValue + Convert.ToDouble(loDataRow1[lcReportvalue]);

                        this.WritetoFile(lnSameLine, lcDetailline);
                        lnPlineno = lnPlineno + 1;
                    }

                    // Closes the last party after the loop, since no later row triggers its
                    // subtotal.
                    if ((tdRecQty + tdRecValue) != 0.00)
                    {
                        lcTotline = gcHeaderstart + (" ").PadRight(12).Substring(0, 12) + gcDelimeter +
                        (" ").PadRight(12).Substring(0, 12) + gcDelimeter +
                        (" ").PadRight(10).Substring(0, 10) + "TOTAL   " +
                        Convert.ToDouble(tdRecQty).ToString("##,##,###.00", CultureInfo.InvariantCulture).Trim().PadLeft(10).Substring(0, 10) + gcDelimeter +
                        (" ").PadRight(12).Substring(0, 2) + gcDelimeter +
                        Convert.ToDouble(tdRecValue).ToString("##,##,###.00", CultureInfo.InvariantCulture).Trim().PadLeft(10).Substring(0, 10) + "\n";


                        this.WritetoFile(1, new string('-', 151));
                        this.WritetoFile(lnSameLine, lcTotline);
                        this.WritetoFile(1, new string('-', 151));
                    }


                    // The grand total is written even when every row summed to zero. It is framed
                    // by '=' rules instead of the '-' rules used for party subtotals.
                    lcTotline = gcHeaderstart + "GRAND TOTAL" + gcDelimeter +
                    (" ").PadRight(12).Substring(0, 12) + gcDelimeter +
                    (" ").PadRight(12).Substring(0, 12) + gcDelimeter +
                   (" ").PadRight(10).Substring(0, 10) + "TOTAL   " +
                   Convert.ToDouble(tdDelQty).ToString("##,##,###.00", CultureInfo.InvariantCulture).Trim().PadLeft(10).Substring(0, 10) + gcDelimeter +
                   (" ").PadRight(12).Substring(0, 2) + gcDelimeter +
                   Convert.ToDouble(tdDelValue).ToString("##,##,###.00", CultureInfo.InvariantCulture).Trim().PadLeft(10).Substring(0, 10) + "\n";


                    this.WritetoFile(1, new string('=', 151));
                    this.WritetoFile(lnSameLine, lcTotline);
                    this.WritetoFile(1, new string('=', 151));
                }
            }
            else
            {
                // Condensed layout. Rows are grouped under an exchange, book type and settlement
                // sub-heading instead of by party.
                for (int stcount1 = 0; stcount1 <= (tnTotcopies - 1); stcount1++)
                {
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;

                    // The starting group is taken from the first row by column position. An empty
                    // table leaves the group blank. These positions must match the exchange, book type and
                    // settlement columns of the query.
                    tcExchangecode = loDataTable.Rows.Count > 0 ? loDataTable.Columns[lcExchangecode].Table.Rows[0].ItemArray[22].ToString().Trim() : string.Empty;
                    tcBooktypecode = loDataTable.Rows.Count > 0 ? loDataTable.Columns[lcBooktype].Table.Rows[0].ItemArray[23].ToString().Trim() : string.Empty;
                    tcSettlementNo = loDataTable.Rows.Count > 0 ? loDataTable.Columns[lcSettlementid].Table.Rows[0].ItemArray[24].ToString().Trim() : string.Empty;

                    // This call takes the header's else branch, which also sets lnPlineno to 12
                    // plus lnExtraline, so the line count starts past the header.
                    PrintPageHeader(string.Empty, string.Empty, string.Empty);


                    String lcSubHeaderString = lcHeaderstart + "Exch : " + tcExchangecode + " Booktype : " + tcBooktypecode + " Settlement No : " + tcSettlementNo;
                    this.WritetoFile(1, lcSubHeaderString);
                    this.WritetoFile(1, lcCondensemode + new string('-', 155));

                    foreach (DataRow loDataRow1 in loDataTable.Rows)
                    {
                        if (tnPageskip == 1)
                        {
                            lnPlineno = 0;
                            lnPageno = 1;
                        }

                        // lnPlineno is not zeroed after this break because PrintPageHeader sets it
                        // for this layout. If lnExtraline is 4, counting restarts at 16.
                        if (lnPlineno >= lnPgbreak)
                        {
                            PrintPageBreak(string.Empty);

                            lnPageno = lnPageno + 1;
                            PrintPageHeader(string.Empty, string.Empty, string.Empty);
                        }


                        lcRowExchangecode = loDataRow1[lcExchangecode].ToString().Trim();
                        lcBooktypecode = loDataRow1[lcBooktype].ToString().Trim();
                        lcSettlementNo = loDataRow1[lcSettlementid].ToString().Trim();
                        this.llBottomconfirmation = false;

                        // A change in any one of exchange, book type or settlement ends the
                        // current group. The group is closed with a rule and a new sub-heading is
                        // written, and the three lines are counted as one.
                        if ((tcExchangecode != lcRowExchangecode) || (tcBooktypecode != lcBooktypecode) || (tcSettlementNo != lcSettlementNo))
                        {
                            this.WritetoFile(1, lcCondensemode + new string('-', 155));
                            tcExchangecode = loDataRow1[lcExchangecode].ToString().Trim();
                            tcBooktypecode = loDataRow1[lcBooktype].ToString().Trim();
                            tcSettlementNo = loDataRow1[lcSettlementid].ToString().Trim();

                            lcSubHeaderString = lcHeaderstart + "Exch : " + tcExchangecode + " Booktype : " + tcBooktypecode + " Settlement No : " + tcSettlementNo;
                            this.WritetoFile(1, lcSubHeaderString);
                            this.WritetoFile(1, lcCondensemode + new string('-', 155));

                            lnPlineno = lnPlineno + 1;
                        }

                        String tcBranchcode = String.Empty;
                        String tcBranchname = String.Empty;

                        // A branch code longer than 8 characters keeps its last 8, so "ABCDEFGHIJ"
                        // prints as "CDEFGHIJ". A null code prints gcSingspace.
                        if (loDataRow1[lcBranchcode] != System.DBNull.Value)
                        {
                            tcBranchcode = Convert.ToString(loDataRow1[lcBranchcode]).Trim();
                            if (tcBranchcode.Length > 8)
                            {
                                tcBranchcode = tcBranchcode.Substring(tcBranchcode.Length - 8);
                            }
                            else
                            {
                                tcBranchcode = tcBranchcode;
                            }
                        }
                        else
                        {
                            tcBranchcode = gcSingspace;
                        }

                        String tcMahbranchcode = String.Empty;
                        String tcMahbranchname = String.Empty;

                        // Main branch code follows the same rule: last 8 characters when longer,
                        // gcSingspace when null.
                        if (loDataRow1[lcMainBranchcode] != System.DBNull.Value)
                        {
                            tcMahbranchcode = Convert.ToString(loDataRow1[lcMainBranchcode]).Trim();
                            if (tcMahbranchcode.Length > 8)
                            {
                                tcMahbranchcode = tcMahbranchcode.Substring(tcMahbranchcode.Length - 8);
                            }
                            else
                            {
                                tcMahbranchcode = tcMahbranchcode;
                            }
                        }
                        else
                        {
                            tcMahbranchcode = gcSingspace;
                        }

                        String lcEmpcode = String.Empty;
                        String lcEmpname = String.Empty;

                        // A BUY row shows the Sale employee columns and a SELL row shows the Buy
                        // employee columns. Any other buy/sell value leaves both empty, which pads
                        // to blanks.
                        if (bllBase.String(loDataRow1[lcBuysell]) == "BUY")
                        {
                            lcEmpcode = bllBase.String(loDataRow1[lcSaleEmpcode] == System.DBNull.Value ? Convert.ToString(gcSingspace) : loDataRow1[lcSaleEmpcode]);
                            lcEmpname = bllBase.String(loDataRow1[lcSaleEmpname] == System.DBNull.Value ? Convert.ToString(gcSingspace) : loDataRow1[lcSaleEmpname]);
                        }
                        else if (bllBase.String(loDataRow1[lcBuysell]) == "SELL")
                        {
                            lcEmpcode = bllBase.String(loDataRow1[lcBuyEmpcode] == System.DBNull.Value ? Convert.ToString(gcSingspace) : loDataRow1[lcBuyEmpcode]);
                            lcEmpname = bllBase.String(loDataRow1[lcBuyEmpname] == System.DBNull.Value ? Convert.ToString(gcSingspace) : loDataRow1[lcBuyEmpname]);
                        }

                        // Numeric columns print blank when null or zero instead of showing 0.
                        // Quantity uses plain ToString without grouping in 6 characters,
                        // settlement id fits 4, and buy/sell keeps only its first letter, so
                        // "SELL" prints "S". Instrument code is padded to 16 and cut to 15.
                        String lcDetailline =
                            lcPitch27 +
                            lcCondensemode + tcBranchcode.Trim().PadLeft(8) + gcDelimeter +
                            bllBase.String(loDataRow1[lcBranchname] == System.DBNull.Value ? gcSingspace : loDataRow1[lcBranchname]).Trim().PadRight(8).Substring(0, 8) + gcDelimeter +
                            tcMahbranchcode.Trim().PadLeft(8) + gcDelimeter +
                            bllBase.String(loDataRow1[lcMainBranchname] == System.DBNull.Value ? gcSingspace : loDataRow1[lcMainBranchname]).Trim().PadRight(8).Substring(0, 8) + gcDelimeter +
                            bllBase.String(loDataRow1[lcInstrumenttype] == System.DBNull.Value ? gcSingspace : loDataRow1[lcInstrumenttype]).Trim().PadRight(10).Substring(0, 10) + gcDelimeter +
                            bllBase.String(loDataRow1[lcInstrumentcode] == System.DBNull.Value ? gcSingspace : loDataRow1[lcInstrumentcode]).Trim().PadRight(16).Substring(0, 15) + gcDelimeter +
                            ((loDataRow1[lcSettlementid] != System.DBNull.Value && Convert.ToDouble(loDataRow1[lcSettlementid]) != 0) ? loDataRow1[lcSettlementid] : gcSingspace).ToString().Trim().PadLeft(4).Substring(0, 4) + gcDelimeter +
                            (loDataRow1[lcTransactiondate] != System.DBNull.Value ? Convert.ToDateTime(loDataRow1[lcTransactiondate]).ToString("dd-MM-yyyy") : gcSingspace).ToString().Trim().PadRight(10).Substring(0, 10) + gcDelimeter +
                            bllBase.String(loDataRow1[lcTransactiontype] == System.DBNull.Value ? gcSingspace : loDataRow1[lcTransactiontype]).Trim().PadRight(2).Substring(0, 2) + gcDelimeter +
                            bllBase.String(loDataRow1[lcBuysell] == System.DBNull.Value ? gcSingspace : loDataRow1[lcBuysell]).Trim().PadRight(1).Substring(0, 1) + gcDelimeter +
                            ((loDataRow1[lcReportqty] != System.DBNull.Value && (Convert.ToDouble(loDataRow1[lcReportqty]) != 0)) ? (Convert.ToDouble(loDataRow1[lcReportqty])).ToString() : gcSingspace).ToString().Trim().PadLeft(6).Substring(0, 6) + gcDelimeter +
                            ((loDataRow1[lcReportrate] != System.DBNull.Value && Convert.ToDouble(loDataRow1[lcReportrate]) != 0) ? Convert.ToDouble(loDataRow1[lcReportrate]).ToString("##,##,###.00", CultureInfo.InvariantCulture) : gcSingspace).ToString().Trim().PadLeft(10).Substring(0, 10) + gcDelimeter +
                            ((loDataRow1[lcReportvalue] != System.DBNull.Value && Convert.ToDouble(loDataRow1[lcReportvalue]) != 0) ? Convert.ToDouble(loDataRow1[lcReportvalue]).ToString("##,##,###.00", CultureInfo.InvariantCulture) : gcSingspace).ToString().Trim().PadLeft(10).Substring(0, 10) + gcDelimeter +
                            ((loDataRow1[lcMrktrate] != System.DBNull.Value && Convert.ToDouble(loDataRow1[lcMrktrate]) != 0) ? Convert.ToDouble(loDataRow1[lcMrktrate]).ToString("###0.0000", CultureInfo.InvariantCulture) : gcSingspace).ToString().Trim().PadLeft(12).Substring(0, 12) + gcDelimeter +
                            lcEmpcode.PadRight(10).Substring(0, 10) + gcDelimeter +
                            lcEmpname.PadRight(15).Substring(0, 15) + "\n";

                        this.WritetoFile(lnSameLine, lcDetailline);

                        lnPlineno += 1;
                    }

                    int lnLineno = 1;
                    // Each copy ends with a closing rule followed by a form feed, so the next copy
                    // starts on a fresh page.
                    this.WritetoFile(lnLineno, lcPitch27 + lcCondensemode + new string('-', 155) + "\f");
                    this.WritetoFile(1, lcPrintLine);
                }
            }

            // Closing SW here ends the output, so no report can be appended after PrintBody
            // returns.
            this.SW.Flush();
            this.SW.Close();
        }

        /// <summary>
        /// Sets the heading strings and calls GetHeading with the width matching the layout. The
        /// party-wise option uses 151 columns and the start-to-end date period. Every other option
        /// uses 155 condensed columns with the market date and transaction status.
        /// </summary>
        private void PrintPageHeader(String optionType, String clientCode = "", String clientName = "")
        {
            if (optionType == gcOptionTransacWit)
            {
                lcReportnumber = "";
                lcReportHeading = gcReporttitleMONEY + gcRptMONEYTransacWit;
                lcDataHeading = gcReportSubTitle + gcSubheadingWithpay;
                lcDateFrom = "Transaction for period " + tdStartdate.ToString("dd-MM-yyyy") + " to " + tdEnddate.ToString("dd-MM-yyyy");

                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 151, true, false, false);
                // lnExtraline is set only on the party-wise path. The condensed path reads it for
                // its starting line count.
                lnExtraline = 4;
            }
            else
            {
                lcReportnumber = gcReportnumberMONEY + gcRptMONEYTransacWot;
                lcReportHeading = lcCondensemode + gcReporttitleMONEY + gcRptMONEYTransacWot;
                lcDataHeading = lcCondensemode + gcReportSubTitle + gcSub2HEADING + gcHeading2 + lcCondensemode + gcSubHEADINGNPWodet + gcHeading3 + lcCondensemode + gcSub3Heading;
                lcDateFrom = lcCondensemode + "Transaction for Date = " + tdMarketdate.ToString("dd-MM-yyyy") + " and Status = " + tcTransactioncode;

                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 155, true, true, false);
                // Starts the line count below the condensed header. The body loop depends on this,
                // because it does not reset lnPlineno after a page break.
                lnPlineno = 12 + lnExtraline;
            }
        }

        /// <summary>
        /// Uses the same width as PrintPageHeader for the option (151 or 155), so page-break rules
        /// match the header rules.
        /// </summary>
        private void PrintPageBreak(String optionType)
        {
            if (optionType == gcOptionTransacWit)
                GetPageBreak(lcPrintLine, 151, true);
            else
                GetPageBreak(lcPrintLine, 155, true);
        }
    }
}
