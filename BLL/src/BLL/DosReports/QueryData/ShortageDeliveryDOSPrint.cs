/*
 * Prints a probable shortage delivery report as fixed-width text, using page and output state
 * inherited from DosPrinting. PrintBody reads the print options and then makes one full pass per
 * copy. Each pass prints the heading, splits rows by exchange, book type and settlement, and sorts
 * each group by the chosen order. It then writes one padded line per row and starts a new page
 * when the line counter reaches the limit. PrintHeading and PrintPageBreak share the inherited
 * line counter and page number with PrintBody, and the writer SW is flushed and closed only after
 * every copy is written.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Model;

namespace BLL.DosReports.QueryData
{
    public class ShortageDeliveryDOSPrint
    {
        public ShortageDeliveryDOSPrint()
        {
        }
        public class Ledger : DosPrinting
        {
            #region Member Variable
            string multipleGroup;

            /// <summary>
            /// Builds the report title, the transaction type and the operator criteria lines from
            /// the entity, and passes them with the column header to GetHeading at a page width of
            /// 175.
            /// </summary>
            private void PrintHeading(ShortageDeliveryEntity entity)
            {
                lcReportnumber   = "W01DV5R";
                lcReportHeading  = "    Probable Shortage Delivery   " + Convert.ToDateTime(entity.TransactionDate).ToString("dddd dd MMM yyyy") + Environment.NewLine;
                lcReportHeading += "             " + entity.TransactionTypeName + "" + Environment.NewLine;
                lcReportHeading += ""+entity.OperatorCriteria + "" + Environment.NewLine;

                // Any selection other than "DEFAULT" appends the pitch and condensed-mode control
                // strings to the heading.
                if (tcReportselect != "DEFAULT")
                    lcReportHeading = lcReportHeading + lcPitch27 + lcCondensemode;

                // The column widths here follow the field widths used to build each data line in
                // PrintBody, so the two must change together.
                lcDataHeading  = "Script       | Scrip Name             | PartyCode  | Client Name          | Br.  | Pow. | Sold Qty.   | Short Qty.  | Oth.Del     | Other Allo  | POA Qty.    | POA Allo    | Payout Qty. | Payout Alloc| Fin. Short  |";
                lcDataHeading += Environment.NewLine;
                lcDataHeading += "-------------+------------------------+------------+----------------------+------+------+-------------+-------------+-------------+-------------+-------------+-------------+-------------+-------------+-------------+";
                lcDateFrom     = null;

                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 175, false, true);

                // The heading counts as a fixed six lines, whatever GetHeading actually writes.
                lnPlineno = lnPlineno + 6;
            }
            
            private void PrintPageBreak()
            {
                GetPageBreak(lcPrintLine, 175, true);
            }

            public string _MultipleGroup
            {
                get { return multipleGroup; }
                set { multipleGroup = value; }
            }
            #endregion

            public void PrintBody(List<ProbableShortageDeliveryGrid> _listProbable, ShortageDeliveryEntity _objShortageDeliveryEntity)
            {
                #region Variable Declaration
                // A new page starts once 55 lines have been counted.
                lnPgbreak = 55;
                GetOptionSelect();
                gcSetUpRunDate = true;
                gcSetUpRunTime = true;
                #endregion

                for (int lnMcounter = 0; lnMcounter <= tnTotcopies - 1; lnMcounter++)
                {
                    // Counters are reset at the start of each copy, so every copy starts again at
                    // page 1.
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;

                    PrintHeading(_objShortageDeliveryEntity);

                    // tnPageskip is cleared just before the heading, so this reset happens only if
                    // the heading call sets it to 1.
                    if (tnPageskip == 1)
                    {
                        lnPlineno = 0;
                        lnPageno = 1;
                    }

                    // Rows are grouped on the combined exchange, book type and settlement key, and
                    // each distinct key gets its own section.
                    var groups = _listProbable.GroupBy(row => new { row.CEXCHCODE, row.CBOOKTYPE, row.NSETTLEMENT });
                    foreach (var item in groups)
                    {

                        // Refiltering the full list with the group key gives the same rows as the
                        // group, but as a List that the sort below can replace.
                        List<ProbableShortageDeliveryGrid> lstTransList = _listProbable.Where(row => row.CEXCHCODE.Equals(item.Key.CEXCHCODE)
                                                                                               && row.CBOOKTYPE.Equals(item.Key.CBOOKTYPE)
                                                                                               && row.NSETTLEMENT.Equals(item.Key.NSETTLEMENT)).ToList();

                        // The book type is padded and then cut to exactly 12 characters, so
                        // "NORMAL" prints as "NORMAL" followed by six spaces.
                        string groupLine = lcDoubstrikestart + string.Format("  Exchange : {0} BkType: {1} Settlement No: '{2}'", item.Key.CEXCHCODE, item.Key.CBOOKTYPE.PadRight(12).Substring(0, 12),item.Key.NSETTLEMENT) + lcDoubstrikeend;
                        WritetoFile(lnSameLine, groupLine);
                        // The group line is counted as two lines toward the page break.
                        lnPlineno = lnPlineno + 2;

                        // An OrderBy value that matches none of these cases leaves the rows in the
                        // order they arrived.
                        switch (_objShortageDeliveryEntity.OrderBy)
                        {
                            case "Scrip":
                                {
                                    lstTransList = lstTransList.OrderBy(row => row.CSCRIPNAME).ThenBy(row => row.CCLIENTNAME).ToList();
                                }

                                break;
                            case "Client":
                                {
                                    lstTransList = lstTransList.OrderBy(row => row.CCLIENTNAME).ThenBy(row => row.CSCRIPNAME).ToList();
                                }
                                break;
                            case "Scrip/Party":
                                {
                                    lstTransList = lstTransList.OrderBy(row => row.CSCRIPNAME).ThenBy(row => row.CCLIENTCODE).ToList();
                                }
                                break;
                            case "Client/Scrip":
                                {
                                    lstTransList = lstTransList.OrderBy(row => row.CCLIENTCODE).ThenBy(row => row.CSCRIPNAME).ToList();
                                }
                                break;
                        }

                        foreach (ProbableShortageDeliveryGrid lVar in lstTransList)
                        {
                            llBottomconfirmation = false;
                            // The page check runs before each row is written. After a break, the
                            // counter is set to 15, which overrides the six added by PrintHeading.
                            if (lnPlineno >= lnPgbreak)
                            {
                                PrintPageBreak();
                                lnPageno = lnPageno + 1;
                                PrintHeading(_objShortageDeliveryEntity);
                                lnPlineno = 15;
                            }

                            // Each text field is trimmed, padded, cut to one less than its width
                            // and padded again, which always leaves one space as a separator. For
                            // example, a 30-character scrip name keeps its first 21 characters and
                            // becomes 22 wide. Quantities are right-aligned in 11 characters, so
                            // 1500 prints as seven spaces and then "1500". A longer value keeps
                            // only its leftmost 11 characters.
                            string printLine = Convert.ToString(lVar.CSCRIPCODE).Trim().PadRight(15).Substring(0, 14).PadRight(15) +
                                               Convert.ToString(lVar.CSCRIPNAME).Trim().PadRight(22).Substring(0, 21).PadRight(22) +
                                               Convert.ToString(lVar.CCLIENTCODE).Trim().PadRight(12).Substring(0, 11).PadRight(12) +
                                               Convert.ToString(lVar.CCLIENTNAME).Trim().PadRight(24).Substring(0, 23).PadRight(24) +
                                               Convert.ToString(lVar.CBRANCHCODE).Trim().PadRight(6).Substring(0, 5).PadRight(6) +
                                               Convert.ToString(lVar.CPOWEROFATTORNEY).Trim().PadRight(4).Substring(0, 3).PadRight(4) +
                                               Convert.ToString(lVar.NSOLDQTY).Trim().PadLeft(11).Substring(0, 11) +
                                               Convert.ToString(lVar.NSHORTQTY).Trim().PadLeft(11).Substring(0, 11) +
                                               Convert.ToString(lVar.NBENQTY).PadLeft(11).Substring(0, 11) +
                                               Convert.ToString(lVar.NBENALLOCATEQTY).Trim().PadLeft(11).Substring(0, 11) +
                                               Convert.ToString(lVar.NPOAQTY).Trim().PadLeft(11).Substring(0, 11) +
                                               Convert.ToString(lVar.NPOAALLOCATEQTY).Trim().PadLeft(11).Substring(0, 11) +
                                               Convert.ToString(lVar.NPAYOUTQTY).Trim().PadLeft(11).Substring(0, 11) +
                                               Convert.ToString(lVar.NPAYOUTALLOCQTY).Trim().PadLeft(11).Substring(0, 11) +
                                               Convert.ToString(lVar.NFINALSHORTAGE).Trim().PadLeft(9).Substring(0, 9);

                            printLine += Environment.NewLine;
                            WritetoFile(lnSameLine, printLine);
                            lnPlineno = lnPlineno + 1;
                        }
                        // The blank line after each group is not added to lnPlineno.
                        WritetoFile(lnSameLine, Environment.NewLine);
                    }

                    // A 175-dash rule followed by a form feed closes each copy.
                    WritetoFile(1, new string('-', 175) + '\f');
                }

                // The writer is flushed and closed only after all copies are written.
                SW.Flush();
                SW.Close();
            }
        }
    }
}
