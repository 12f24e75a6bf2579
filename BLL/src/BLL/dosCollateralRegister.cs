/*
 * Prints a fixed-width collateral register report from a compressed file of collateral records.
 * PrintBody loads and decompresses the list, then picks one of two layouts by OptionName. The
 * instrument layout prints collateral and estimated-value totals for each exchange/book group. The
 * security layout prints scrip, quantity, haircut and market-rate columns with one total per copy.
 * Both layouts repeat the listing once per copy, group rows by exchange code and book type, and
 * track the printed line count to reprint their own heading after a page break. Output goes
 * through inherited DosPrinting members, and the shared writer SW is flushed and closed at the
 * end.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Data.OleDb;
using DAL;
using System.Data.SqlClient;

namespace BLL
{
    /// <summary>
    /// Holds only an empty constructor and the nested Ledger printer.
    /// </summary>
    public class dosCollateralRegister
    {
        #region constructor

        public dosCollateralRegister() { }

        #endregion

        /// <summary>
        /// Ledger inherits the page, line and writer state of DosPrinting (lnPlineno, lnPageno,
        /// lnPgbreak, SW and the heading fields), and PrintBody fills that state.
        /// </summary>
        public class Ledger : DosPrinting
        {

            DosPrinting ObjDosPrinting = new DosPrinting();

            Model.modUser objLogModel = new Model.modUser();
            /// <summary>
            /// Set to 1 each time an instrument-layout group heading is written.
            /// </summary>
            int structureCheck = 0;



            /// <summary>
            /// FileName is appended directly to getDownloadPath(), so it must be a name that fits
            /// after that path. StartDate, EndDate and EntireDates only reach the instrument
            /// heading; the security layout does not use them.
            /// </summary>
            public void PrintBody(string FileName, string CompanyName, string FinancialYear, string StatusSelection, string OptionName, string StartDate, string EndDate, string EntireDates)
            {
                #region Parameters
                string Path = Convert.ToString(FileName);
                byte[] ByteFile = Compressor.ConvertFileToByteArr(BLL.bllBase.getDownloadPath() + Path);
                // With an empty list there are no groups, so each copy still prints its heading
                // and closing lines but no rows.
                List<Model.modCashCollateral> dataAccumlated = Compressor.DecompExecute<List<Model.modCashCollateral>>(ByteFile);
                #endregion

                #region Process Start
                // Enum.IsDefined with a string compares against the member names of
                // CashDematCollateral, case-sensitively. A matching name takes the security
                // layout, and any other text takes the instrument layout.
                if (!Enum.IsDefined(typeof(CashDematCollateral), OptionName))
                {
                    // Page numbering restarts at zero, and GetOptionSelect runs before the copy
                    // loop reads tnTotcopies.
                    lnPageno = 0;
                    GetOptionSelect();

                    // One full pass per copy: with tnTotcopies of 2, the whole register prints
                    // twice, and each copy ends with its own form feed.
                    for (int i = 0; i <= tnTotcopies - 1; i++)
                    {
                        lnPlineno = 0;
                        tnPageskip = 0;

                        // Yields the distinct (CExchCode, CBookType) pairs in first-seen order,
                        // and each pair becomes one printed group.
                        var Exchange_CMBK = from u in dataAccumlated
                                            group u by new
                                            {
                                                u.CExchCode,
                                                u.CBookType
                                            } into eee
                                            select eee.Key;

                        // Group totals. The LTON pair only counts rows whose expiry date is after
                        // today, and all four totals are zeroed after each group's total lines.
                        double tDue = 0;
                        double tout = 0;
                        double tDueLton = 0;
                        double toutLton = 0;

                        PrintInstrumentHeading(StatusSelection, CompanyName, FinancialYear, StartDate, EndDate, EntireDates);

                        // The line counter starts at 11 because the heading from PrintInstrumentHeading takes up those
                        // lines on the first page.
                        lnPlineno = 11;

                        foreach (var item in Exchange_CMBK)
                        {
                            // When tnPageskip is 1, the line and page counters restart before
                            // every group; it is set to 0 at the start of each copy.
                            if (tnPageskip == 1)
                            {
                                lnPlineno = 0;
                                lnPageno = 1;
                            }
                            // Rescans the whole list for each group, so rows keep their original
                            // order within the group.
                            var gettt = dataAccumlated.Where((vcbtype) => vcbtype.CExchCode.Equals(item.CExchCode) && vcbtype.CBookType.Equals(item.CBookType)).ToList();
                            var Exchangng = string.Empty;

                            Exchangng = Exchangng + lcHeaderstart + @"Exchange Code/Book Type :" + item.CExchCode.PadRight(20) + @"           Book Type     " + item.CBookType + @"";
                            structureCheck = 1;
                            lnPlineno += 1;
                            WritetoFile(lnSameLine, Exchangng);

                            foreach (var get in gettt)
                            {
                                if (lnPlineno >= (lnPgbreak - 6))
                                {
                                    lnPageno = lnPageno + 1;
                                    PrintPageBreak();
                                    PrintInstrumentHeading(StatusSelection, CompanyName, FinancialYear, StartDate, EndDate, EntireDates);
                                    lnPlineno = 11;
                                }
                                llBottomconfirmation = false;
                                var RDG = Math.Round(get.NCollValue, 2);
                                // Each text column is padded and then cut with Substring to a
                                // fixed width. A 25-character client name prints its first 20
                                // characters, and "AB" prints as "AB" plus 18 spaces. Amounts use
                                // the 0.00 format, right-aligned.
                                var NWning = ("|" + "" + get.DColRecDate.ToString("dd/MM/yyyy").PadRight(10) + "" + "|" + "" +
                                     (Convert.ToString(get.CClientCode)).Trim().PadRight(10) + "" + "|" +
                                     "" + (Convert.ToString(get.CClientName).Trim()).PadRight(20).Substring(0, 20) + "" + "|" + "" +
                                     (Convert.ToString(get.CInstrumentType).Trim()).PadRight(20).Substring(0, 20) + @" " +
                                     (Convert.ToString(get.CInstName).Trim()).PadLeft(10) + "" + "|" + "" +
                                     get.DInstDate.ToString("dd/MM/yyyy").PadLeft(10) + "" + "|" + "" + RDG.ToString("0.00").PadLeft(11) + "" + "|" + "" +
                                      get.DExpiryDate.ToString("dd/MM/yyyy").PadRight(10) + "" + "|" + "" + get.CIssueBank.ToString().PadRight(20) + "" + "|" + "" + (get.NEstValue).ToString("0.00").PadLeft(10) + "" + "|");

                                lnPlineno = lnPlineno + 1;

                                // A non-blank collateral note is appended to the same output
                                // string and counted as two extra lines.
                                if (!string.IsNullOrWhiteSpace(get.Ccollateral))
                                {
                                    NWning = NWning + " Collateral " + get.Ccollateral + @"                                                    ";
                                    lnPlineno = lnPlineno + 2;
                                }
                                tDue = tDue + get.NCollValue;
                                tout = tout + get.NEstValue;

                                // The comparison is strictly later than today: a row expiring
                                // today goes into the plain totals but not the LTON totals.
                                if (get.DExpiryDate > DateTime.Today)
                                {
                                    tDueLton = tDueLton + get.NCollValue;
                                    toutLton = toutLton + get.NEstValue;
                                }

                                WritetoFile(lnSameLine, NWning);

                            }
                            var bb = PrintLine("-", 143);
                            bb += @"";
                            var mmm = bb;
                            // The total block is one string: a 143-dash rule, the plain totals,
                            // the LTON totals and a closing rule, counted as four lines.
                            mmm = mmm + @"|" + @" Collateral Total " + tDue.ToString("0.00").PadLeft(76) + @"" +
                                tout.ToString("0.00").PadLeft(43) + "" + @"|";
                            mmm = mmm + @"Collateral Total (LTON)" + tDueLton.ToString("0.00").PadLeft(54) + @"" +
                                toutLton.ToString("0.00").PadLeft(43) + "" + @"|";
                            mmm += PrintLine("-", 143);
                            mmm += @"";
                            tDue = tout = tDueLton = toutLton = 0;
                            lnPlineno = lnPlineno + 4;
                            WritetoFile(lnSameLine, mmm);
                        }
                        // After all groups of a copy, a dash rule ending in a form feed closes
                        // that copy, so the next copy starts on a new page.
                        string records = new string('-', 143) + '\f';
                        WritetoFile(1, records);
                    }
                    // SW is flushed and closed once, after every copy has been written, so all
                    // copies go to one output.
                    SW.Flush();
                    SW.Close();
                }
                else
                {

                    lnPageno = 0;
                    GetOptionSelect();
                    for (int i = 0; i <= tnTotcopies - 1; i++)
                    {
                        lnPlineno = 0;
                        tnPageskip = 0;

                        var Exchange_CMBK = from u in dataAccumlated
                                            group u by new
                                            {
                                                u.CExchCode,
                                                u.CBookType
                                            } into eee
                                            select eee.Key;

                        // Running total of NTOTCOLLVAL for rows expiring after today, summed
                        // across every group of this copy and printed once after the last group.
                        double tTotal = 0;

                        // The security layout uses the heading from PrintSecurityHeading, which is seven lines tall. That
                        // is why the line counter is reset to 7 here and after each page break.
                        PrintSecurityHeading(StatusSelection, CompanyName, FinancialYear);

                        lnPlineno = 7;

                        foreach (var item in Exchange_CMBK)
                        {
                            if (tnPageskip == 1)
                            {
                                lnPlineno = 0;
                                lnPageno = 1;
                            }
                            var gettt = dataAccumlated.Where((vcbtype) => vcbtype.CExchCode.Equals(item.CExchCode) && vcbtype.CBookType.Equals(item.CBookType)).ToList();
                            var Exchangng = string.Empty;

                            // Unlike the instrument layout, this heading has no lcHeaderstart
                            // prefix and is counted as two lines.
                            Exchangng = @"" + @"Exchange Code/Book Type :" + item.CExchCode.PadRight(20) + @"           Book Type     " + item.CBookType + @"";

                            lnPlineno += 2;
                            WritetoFile(lnSameLine, Exchangng);

                            foreach (var get in gettt)
                            {

                                if (lnPlineno >= (lnPgbreak - 3))
                                {
                                    lnPageno = lnPageno + 1;
                                    PrintPageBreak();
                                    PrintSecurityHeading(StatusSelection, CompanyName, FinancialYear);
                                    lnPlineno = 7;
                                }
                                llBottomconfirmation = false;
                                // Haircut and collateral value are rounded to two decimals before
                                // printing, while NQUANTITY and NMKTRATE print unrounded.
                                var haircut = Math.Round(get.NHAIRCUT, 2);
                                var collValue = Math.Round(get.NTOTCOLLVAL, 2);
                                // A null Ccollateral prints as an empty column. The haircut,
                                // market rate and collateral value are
                                // printed with the default ToString format, so how many decimals
                                // show depends on the value.
                                var NWning = ("|" + "" + get.DColRecDate.ToString("dd/MM/yyyy").PadRight(12) + "" + "|" + "" +
                                    (Convert.ToString(get.CClientCode)).Trim().PadRight(11) + "" + "|" + "" +
                                     (Convert.ToString(get.CClientName).Trim()).PadRight(21).Substring(0, 21) + "" + "|" +
                                     "" + (Convert.ToString(get.CSCRIPCODE).Trim()).PadRight(10) + "" + "|" + "" +
                                     (Convert.ToString(get.CSCRIPNAME).Trim()).PadRight(17).Substring(0, 17) + "" + "|" + "" +
                                      get.NQUANTITY.ToString().PadLeft(7) + "" + "|" + "" + haircut.ToString().PadLeft(9) + "" + "|" + "" +
                                       get.DExpiryDate.ToString("dd/MM/yyyy").PadRight(11) + "" + "|" + "" + get.NMKTRATE.ToString().PadLeft(11) + "" + "|" + "" + (collValue).ToString().PadLeft(9) + "" + "|" + "" + (get.Ccollateral ?? string.Empty).PadRight(9) + @"" + "|");

                                // Only unexpired rows add to tTotal, but expired rows still print.
                                if (get.DExpiryDate > DateTime.Today)
                                {
                                    tTotal = tTotal + get.NTOTCOLLVAL;
                                }


                                WritetoFile(lnSameLine, NWning);
                                lnPlineno = lnPlineno + 1;
                            }
                            // An empty line separates groups and counts as one line.
                            var pp = @"" + @"";
                            WritetoFile(lnSameLine, pp);
                            lnPlineno = lnPlineno + 1;
                        }
                        var bb = PrintLine("-", 143);
                        bb += @"";
                        var mmm = bb;
                        // tTotal is written with default formatting and no padding, so its printed
                        // width varies with the value.
                        mmm = mmm + @"|" + @" Collateral Total " + tTotal + @"" +
                            @"" + "" + @"|";

                        lnPlineno = lnPlineno + 1;
                        WritetoFile(lnSameLine, mmm);
                        string records = new string('-', 143) + '\f';
                        WritetoFile(1, records);

                    }
                    SW.Flush();
                    SW.Close();
                }
                #endregion

            }


            /// <summary>
            /// Builds the string by repeated concatenation. A count of zero or less returns an
            /// empty string, and PrintLine("-", 3) gives "---".
            /// </summary>
            public string PrintLine(string Char, int count)
            {
                string line = string.Empty;

                for (int i = 0; i < count; i++)
                {
                    line = line + Char;
                }

                return line;
            }



            /// <summary>
            /// Sets the heading fields for report CM/R/903 and passes them to GetHeading at 143
            /// columns. The status text follows straight after the words Collateral Register.
            /// </summary>
            void PrintSecurityHeading(string tcStatusSelection, string tcCompanyName, string tcFinancialYear)
            {
                gcSetUpRunDate = gcSetUpRunTime = true;
                lcReportnumber = "CM/R/903";
                lcReportHeading = @"" + tcCompanyName + @"";
                lcReportHeading = lcReportHeading + @"[" + tcFinancialYear + @"]";
                lcReportHeading = lcReportHeading + @"Collateral Register" + tcStatusSelection + @"";

                lcDataHeading = "";
                lcDataHeading = lcDataHeading + @" COLLATERAL REGISTER";
                lcDateFrom = null;


                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 143, true, true, false);
            }

            /// <summary>
            /// Page break with empty text at the shared 143-column width. Callers print their own
            /// heading and reset lnPlineno after it.
            /// </summary>
            void PrintPageBreak()
            {

                GetPageBreak("", 143, true);
            }

            /// <summary>
            /// Builds the CM/R/001 heading from the company, the financial year in brackets, the
            /// status, and either the period or the lien text. It also sets a two-row column header
            /// held in one lcDataHeading string.
            /// </summary>
            void PrintInstrumentHeading(string tcStatusSelection, string tcCompanyName, string tcFinancialYear, string tcStartDate, string tcEndDate, string tcEntireDates)
            {
                string lcPeriodText = string.Empty;

                // Only the exact text "Entire" picks the lien wording. Any other value prints the
                // period from tcStartDate to tcEndDate in the heading instead.
                if (tcEntireDates == "Entire")
                    lcPeriodText = @" |                                    WE HAVE UNDER LIEN WITH US TOWARDS TOTAL SECURITY :                               U|";
                else
                    lcPeriodText = @" | Period From  : " + tcStartDate.PadRight(15) + @"To  : " + tcEndDate;

                gcSetUpRunDate = gcSetUpRunTime = true;
                lcReportnumber = "CM/R/001";
                lcReportHeading = @"" + tcCompanyName + @"";
                lcReportHeading = lcReportHeading + @"[" + tcFinancialYear + @"]";
                lcReportHeading = lcReportHeading + @"" + tcStatusSelection + @"              COLLATERAL REGISTER" + lcPeriodText + "";

                // The two header rows are concatenated directly, with no line break added between
                // them here.
                lcDataHeading = @"     UNREGISTERED      |         UNREGISTERED      |                   |                | COLN. DUE(LTON)|                BOOK VALUE             |                ";
                lcDataHeading = lcDataHeading + @"     COLLATERAL        |           CLIENT          | INSTRUMENT TYPE   |   INSTRU NO    |  INST DATE     |     COLL      |  EXPIRY DATE   |   ISSUING BANK  | ESTIMATED VALUE";
                lcDateFrom = null;


                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 143, true, true, false);
            }


        }
    }
}
