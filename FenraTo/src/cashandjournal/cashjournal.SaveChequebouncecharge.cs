/*
 * Reads a cheque bounce charge XML file into a table and writes a comma-separated journal text
 * file from its rows, returning a copy of the rows it read. Consecutive rows with the same
 * narration form one group, and each group gets one reference number built from the next
 * transaction number for the series in the firm and year's Oracle journal table. Within a group,
 * each row with a nonzero amount writes one line carrying its charge plus all four taxes. When the
 * group ends, its summed charge is written against the offset account and each nonzero tax sum
 * against its charge code. The shared loVelmera object supplies the connection, firm number and
 * financial year and receives every status or error message, and once the connection is found open
 * it is closed before the method returns.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace cashandjournal
{
    public partial class cashjournal
    {
        /// <summary>
        /// On success it returns the XML rows as a new table and sets tcOutputfile to the written
        /// file; on any failure it returns null with the reason in loVelmera.gcErrormessage.
        /// tnChargeamount is only checked to be positive: every amount written comes from the XML
        /// columns.
        /// </summary>
        public DataTable SaveChequebouncecharge(DateTime tdStartdate, DateTime tdEnddate, Velmera.ldclasslibrary loVelmera, Int32 tnDatasessionid, double tnChargeamount,
                 String tcFilepath, String tcSeriescode, String tcSeriestag, String tcExchcode, String tcNarrationline1,
                  String tcNarrationline2, String tcNarrationline3, String tcNarrationline4, String tcSpecialjv, String tcOffsetaccount,
                   DateTime tdJournaldate, String tcSpecialbooktypecode, Int32 tnSpecialvallan, out String tcOutputfile, String tcCgstchargecode, string tcSgstchargecode,
                     string tcIgstchargecode, string tcUgstchargecode, int tnUseChqbouncenarration, string tcChequexmlfile)
        {
            // Declared outside the try so the catch block can pass the last SQL text to the error
            // log; it stays empty if the failure happens before the first query.
            string lcSelect = string.Empty;
            System.Data.DataTable loTable;
            string lcFilepath;
            bool llDirectory;
            System.Data.DataTable loJournalaccount;
            // Starts as null so the close calls further down can test it.
            System.IO.StreamWriter loFile = null;
            string lcOutputfile;
            string lcLine;
            string lcRefno;
            string lcNarration;
            double lnAmount;
            double lnCgstAmount;
            double lnSgstAmount;
            double lnIgstAmount;
            double lnUgstAmount;
            int lnSlno;
            // Starts at 0 so the first group takes the database value as it is, since the query
            // never returns less than 1.
            Int32 lnTranno = 0;
            string lcTranno;
            DataTable loOutput;
            try
            {
                // The out parameter must be assigned before any goto leaves the method, and it
                // stays null unless the whole file is written.
                tcOutputfile = null;
                loTable = new DataTable();
                // Nothing is closed here, because the connection was found not to be open.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Database connection not yet setup - pls contact product support";
                    loOutput = null;
                    goto EndProc;
                }

                // Only a 64-bit operating system is checked; a 32-bit process on it is refused,
                // while a 32-bit operating system passes.
                if (System.Environment.Is64BitOperatingSystem)
                {
                    if (!System.Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "Application is 32 bit but windows s 64 bit - pls check with product support";
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        loOutput = null;
                        goto EndProc;
                    }
                }

                // Zero and negative amounts are both rejected here, although the message mentions
                // only zero.
                if (tnChargeamount <= 0)
                {
                    loVelmera.gcErrormessage = "Charge amount cannot be zero - pls check during saving";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    loOutput = null;
                    goto EndProc;
                }



                // All four tax charge codes are required before the XML is read, even when no row
                // carries that tax.
                if (string.IsNullOrEmpty(tcCgstchargecode))
                {
                    loVelmera.gcErrormessage = "Charge code cannot be blank - pls check in help file once";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    loOutput = null;
                    goto EndProc;
                }

                if (string.IsNullOrEmpty(tcSgstchargecode))
                {
                    loVelmera.gcErrormessage = "SGST charge code cannot be blank - pls check in help file once";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    loOutput = null;
                    goto EndProc;
                }

                if (string.IsNullOrEmpty(tcIgstchargecode))
                {
                    loVelmera.gcErrormessage = "IGST charge code cannot be blank - pls check in help file once";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    loOutput = null;
                    goto EndProc;
                }

                if (string.IsNullOrEmpty(tcUgstchargecode))
                {
                    loVelmera.gcErrormessage = "UGST charge code cannot be blank - pls check in help file once";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    loOutput = null;
                    goto EndProc;
                }


                // A blank or whitespace path falls back to the system temp folder; a null path
                // makes Trim throw, and the catch block handles it.
                if (tcFilepath.Trim() == "")
                {
                    lcFilepath = Path.GetTempPath();
                }
                else
                { lcFilepath = tcFilepath.Trim(); }


                // This branch sets no message of its own, so gcErrormessage keeps whatever
                // Createdirectory left in it.
                llDirectory = loVelmera.Createdirectory(lcFilepath);
                if (llDirectory == false)
                {
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    loOutput = null;
                    goto EndProc;
                }


                // File.Exists also returns false for a null or empty path, so those cases end here
                // with the message too.
                if (!File.Exists(tcChequexmlfile))
                {
                    loVelmera.gcErrormessage = "Cheque bounce XML file - " + tcChequexmlfile + " - does not exist - pls check folder " + Environment.NewLine
                        + " generally the folder in mot 'temp' within the server users folder - pls contact product support";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    loOutput = null;
                    goto EndProc;
                }

                loTable.ReadXml(tcChequexmlfile);

                loJournalaccount = new DataTable();
                loFile = null;
                // The name is appended to the folder without a separator, so a supplied folder
                // needs its own trailing separator (the temp path already has one). The time part
                // is an unpadded 12-hour hour, minute and second with no separators.
                lcOutputfile = lcFilepath + "Cheque Bounce Charges - " + DateTime.Now.ToString("yyyyMMddhms") + ".txt";
                // Creates or overwrites the file; from here on every exit path is meant to close
                // it.
                loFile = new System.IO.StreamWriter(lcOutputfile);
                lcLine = string.Empty;
                lcRefno = string.Empty;
                lcNarration = string.Empty;
                lnAmount = 0;
                lnCgstAmount = 0;
                lnSgstAmount = 0;
                lnIgstAmount = 0;
                lnUgstAmount = 0;
                lnSlno = 0;
                // The running sums above hold the current group's totals and are zeroed each time
                // they are written out.
                lnSlno = 0;


                // Groups are formed only from adjacent rows; if the same narration appears in two
                // separate runs, it gets two groups and two transaction numbers.
                for (lnSlno = 0; lnSlno <= loTable.Rows.Count - 1; lnSlno++)
                {
                    // Before the first row the narration is empty, so the "~" marker makes the
                    // first row's narration differ and start a group.
                    lcNarration = string.IsNullOrEmpty(lcNarration) || string.IsNullOrWhiteSpace(lcNarration) ? "~" : lcNarration;
                    // Convert.ToString turns an empty or DBNull cell into "", and that also counts
                    // as a narration change.
                    if (lcNarration.ToString() != Convert.ToString(loTable.Rows[lnSlno]["chqbouncecharge_narration"]))
                    {
                        // At the first row every sum is still zero, so none of the writes below
                        // runs, and Rows[lnSlno - 1] is never read at index -1.
                        if (!string.IsNullOrEmpty(lcNarration))
                        {
                            // Closes the previous group: its summed charge goes against the offset
                            // account, with narration taken from Rows[lnSlno - 1], the last row of
                            // that group.
                            if (lnAmount != 0)
                            {
                                loFile.WriteLine(lcRefno + ",D,N," + tdJournaldate.ToString("dd/MM/yyyy") + ",D," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," +
                                  lcLine + "," + tcSpecialjv + "," + tcOffsetaccount + "," + lnAmount + ",C,Tax for " + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline1) + "," +
                               @Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline2) + "," + Convert.ToString(tnUseChqbouncenarration == 1
                               ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline3) + "," + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline4)
                                  + "," + "N,_,_,_,_,_,_,_,_,_,_,_,_,_,_,_,CNG,_,_,_,_,_,_,_,_,_,_,_,_");
                                lnAmount = 0;
                            }
                            // The closing lines keep a fixed order (offset, CGST, SGST, IGST,
                            // UGST), and each one is skipped when its sum is zero.
                            if (lnCgstAmount != 0)
                            {
                                loFile.WriteLine(lcRefno + ",D,N," + tdJournaldate.ToString("dd/MM/yyyy") + ",D," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," +
                                lcLine + "," + tcSpecialjv + "," + tcCgstchargecode + "," + lnCgstAmount + ",C,Tax for " + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline1) + "," +
                                 @Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline2) + "," + Convert.ToString(tnUseChqbouncenarration == 1
                                 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline3) + "," + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline4)
                                    + "," + "N,_,_,_,_,_,_,_,_,_,_,_,_,_,_,_,CNG,_,_,_,_,_,_,_,_,_,_,_,_");
                                lnCgstAmount = 0;
                            }
                            if (lnSgstAmount != 0)
                            {
                                loFile.WriteLine(lcRefno + ",D,N," + tdJournaldate.ToString("dd/MM/yyyy") + ",D," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," +
                                lcLine + "," + tcSpecialjv + "," + tcSgstchargecode + "," + lnSgstAmount + ",C,Tax for " + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline1) + "," +
                               @Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline2) + "," + Convert.ToString(tnUseChqbouncenarration == 1
                               ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline3) + "," + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline4)
                                   + "," + "N,_,_,_,_,_,_,_,_,_,_,_,_,_,_,_,CNG,_,_,_,_,_,_,_,_,_,_,_,_");
                                lnSgstAmount = 0;
                            }
                            if (lnIgstAmount != 0)
                            {
                                loFile.WriteLine(lcRefno + ",D,N," + tdJournaldate.ToString("dd/MM/yyyy") + ",D," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," +
                                lcLine + "," + tcSpecialjv + "," + tcIgstchargecode + "," + lnIgstAmount + ",C,Tax for " + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline1) + "," +
                                @Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline2) + "," + Convert.ToString(tnUseChqbouncenarration == 1
                                ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline3) + "," + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline4)
                                    + "," + "N,_,_,_,_,_,_,_,_,_,_,_,_,_,_,_,CNG,_,_,_,_,_,_,_,_,_,_,_,_");
                                lnIgstAmount = 0;
                            }
                            if (lnUgstAmount != 0)
                            {
                                loFile.WriteLine(lcRefno + ",D,N," + tdJournaldate.ToString("dd/MM/yyyy") + ",D," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," +
                                lcLine + "," + tcSpecialjv + "," + tcUgstchargecode + "," + lnUgstAmount + ",C,Tax for " + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline1) + "," +
                                @Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline2) + "," + Convert.ToString(tnUseChqbouncenarration == 1
                                ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline3) + "," + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline4)
                                    + "," + "N,_,_,_,_,_,_,_,_,_,_,_,_,_,_,_,CNG,_,_,_,_,_,_,_,_,_,_,_,_");
                                lnUgstAmount = 0;
                            }
                        }


                        // Cleared so that Rows[0] below belongs to this query and not to the
                        // previous group's result.
                        loJournalaccount.Clear();
                        // The table name is built from the firm number and financial year, and nvl
                        // gives 1 when the series has no entries yet. Example: if max(tranno) is
                        // 41, the first group gets 42; the second group sees 42 again and takes
                        // 43.
                        lcSelect = " select nvl(max(tranno)+1,1) as tranno from edibrs2.zjoumf" + loVelmera.gcFirmnumber + "_" + loVelmera.gcFinancialyear +
                        " where series = :series and seriestag = :seriestag";
                        lcSelect = lcSelect + " order by tranno desc";
                        OracleCommand loCommand = new OracleCommand(lcSelect, loVelmera.gcConn);
                        // With BindByName set, :series and :seriestag are matched by name and not
                        // by the order in which the parameters are added.
                        loCommand.BindByName = true;
                        loCommand.Parameters.Add("series", tcSeriescode);
                        loCommand.Parameters.Add("seriestag", tcSeriestag);
                        // The adapter is stored on the shared object, so it replaces any adapter
                        // already held there.
                        loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                        int lnFilldata = loVelmera.moDataadapter.Fill(loJournalaccount);
                        // Exiting here leaves a partly written file on disk, and tcOutputfile
                        // stays null.
                        if (loJournalaccount.Rows.Count == 0)
                        {
                            if (loFile != null)
                                loFile.Close();
                            loVelmera.gcErrormessage = "No journal sequence is found for the range specified.";
                            if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                                loVelmera.gcConn.Close();
                            loOutput = null;
                            goto EndProc;
                        }

                        // Within one run, each group asks the database again. Nothing here inserts
                        // into zjoumf, so each group takes at least one more than the previous
                        // group's tranno.
                        lnTranno = Math.Max(Convert.ToInt32(loJournalaccount.Rows[0]["tranno"]), lnTranno + 1);
                        // Trimmed decimal text of the number chosen for this group, used as the
                        // tail of the reference.
                        lcTranno = lnTranno.ToString().Trim();

                        // Example: series "AB" and tranno 42 give "CNG" + "AB   " + "0000042" =
                        // "CNGAB   0000042". Padding never truncates, so a longer series or a
                        // number above seven digits makes the reference longer.
                        lcRefno = "CNG" + tcSeriescode.PadRight(5, ' ') + lcTranno.PadLeft(7, '0');
                        // Narration and JV details come from the group's first row and are used on
                        // every line of the group, including its closing lines.
                        lcNarration = Convert.ToString(loTable.Rows[lnSlno]["chqbouncecharge_narration"]);
                        lcLine = Convert.ToString(loTable.Rows[lnSlno]["chqbouncecharge_jvdetails"]);
                    }
                    // A row whose charge amount is zero writes nothing and adds nothing to the
                    // group, even if it has tax values.
                    if (Convert.ToDouble(loTable.Rows[lnSlno]["chqbouncecharge_amount"]) != 0)
                    {
                        // The row's line puts its narration column in the account position and
                        // totals the charge and all four taxes. For example, 100 + 9 + 9 + 0 + 0
                        // gives 118, formatted with the current culture's default double format.
                        // Narrations are the row's own when tnUseChqbouncenarration is 1,
                        // otherwise the four supplied lines.
                        loFile.WriteLine(lcRefno + ",D,N," + tdJournaldate.ToString("dd/MM/yyyy") + ",D," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," +
                                 lcLine + "," + tcSpecialjv + "," + Convert.ToString(loTable.Rows[lnSlno]["chqbouncecharge_narration"]) + "," + Convert.ToString(Convert.ToDouble(loTable.Rows[lnSlno]["chqbouncecharge_amount"])
                                 + Convert.ToDouble(loTable.Rows[lnSlno]["chqbouncecharge_cgst"]) + Convert.ToDouble(loTable.Rows[lnSlno]["chqbouncecharge_sgst"]) + Convert.ToDouble(loTable.Rows[lnSlno]["chqbouncecharge_igst"]) +
                                 Convert.ToDouble(loTable.Rows[lnSlno]["chqbouncecharge_ugst"])) + ",C,Tax for " + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno]["chqbouncecharge_narration"]) : tcNarrationline1)
                            + "," + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno]["chqbouncecharge_narration"]) : tcNarrationline2) + "," + Convert.ToString(tnUseChqbouncenarration == 1
                                ? Convert.ToString(loTable.Rows[lnSlno]["chqbouncecharge_narration"]) : tcNarrationline3) + "," +
                               Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno]["chqbouncecharge_narration"]) : tcNarrationline4) + "," + "N,_,_,_,_,_,_,_,_,_,_,_,_,_,_,_,CNG,_,_,_,_,_,_,_,_,_,_,_,_");
                        // These sums feed the group's closing lines, which are written when the
                        // narration changes or after the loop.
                        lnAmount += Convert.ToDouble(loTable.Rows[lnSlno]["chqbouncecharge_amount"]);
                        lnCgstAmount += Convert.ToDouble(loTable.Rows[lnSlno]["chqbouncecharge_cgst"]);
                        lnSgstAmount += Convert.ToDouble(loTable.Rows[lnSlno]["chqbouncecharge_sgst"]);
                        lnIgstAmount += Convert.ToDouble(loTable.Rows[lnSlno]["chqbouncecharge_igst"]);
                        lnUgstAmount += Convert.ToDouble(loTable.Rows[lnSlno]["chqbouncecharge_ugst"]);
                    }
                }
                // After the loop lnSlno equals Rows.Count, so Rows[lnSlno - 1] is the last row,
                // and this writes the final group's closing lines. An empty table leaves every sum
                // at zero, so nothing is written.
                if (lnAmount != 0)
                {
                    loFile.WriteLine(lcRefno + ",D,N," + tdJournaldate.ToString("dd/MM/yyyy") + ",D," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," +
                              lcLine + "," + tcSpecialjv + "," + tcOffsetaccount + "," + lnAmount + ",C,Tax for " + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline1) + "," +
                           @Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline2) + "," + Convert.ToString(tnUseChqbouncenarration == 1
                           ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline3) + "," + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline4)
                              + "," + "N,_,_,_,_,_,_,_,_,_,_,_,_,_,_,_,CNG,_,_,_,_,_,_,_,_,_,_,_,_");
                }

                // Same closing step for the final group's CGST sum against tcCgstchargecode.
                if (lnCgstAmount != 0)
                {
                    loFile.WriteLine(lcRefno + ",D,N," + tdJournaldate.ToString("dd/MM/yyyy") + ",D," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," +
                        lcLine + "," + tcSpecialjv + "," + tcCgstchargecode + "," + lnCgstAmount + ",C,Tax for " + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline1) + "," +
                       @Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline2) + "," + Convert.ToString(tnUseChqbouncenarration == 1
                       ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline3) + "," + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline4)
                           + "," + "N,_,_,_,_,_,_,_,_,_,_,_,_,_,_,_,CNG,_,_,_,_,_,_,_,_,_,_,_,_");

                }

                // Same closing step for the final group's SGST sum against tcSgstchargecode.
                if (lnSgstAmount != 0)
                {
                    loFile.WriteLine(lcRefno + ",D,N," + tdJournaldate.ToString("dd/MM/yyyy") + ",D," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," +
                    lcLine + "," + tcSpecialjv + "," + tcSgstchargecode + "," + lnSgstAmount + ",C,Tax for " + Convert.ToString(tnUseChqbouncenarration == 1
                      ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline1) + "," +
                   @Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline2) + "," + Convert.ToString(tnUseChqbouncenarration == 1
                   ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline3) + "," + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline4)
                       + "," + "N,_,_,_,_,_,_,_,_,_,_,_,_,_,_,_,CNG,_,_,_,_,_,_,_,_,_,_,_,_");

                }

                // Same closing step for the final group's IGST sum against tcIgstchargecode.
                if (lnIgstAmount != 0)
                {
                    loFile.WriteLine(lcRefno + ",D,N," + tdJournaldate.ToString("dd/MM/yyyy") + ",D," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," +
                   lcLine + "," + tcSpecialjv + "," + tcIgstchargecode + "," + lnIgstAmount + ",C,Tax for " + Convert.ToString(tnUseChqbouncenarration == 1
                     ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline1) + "," +
                  @Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline2) + "," + Convert.ToString(tnUseChqbouncenarration == 1
                  ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline3) + "," + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline4)
                      + "," + "N,_,_,_,_,_,_,_,_,_,_,_,_,_,_,_,CNG,_,_,_,_,_,_,_,_,_,_,_,_");
                }

                // Same closing step for the final group's UGST sum against tcUgstchargecode.
                if (lnUgstAmount != 0)
                {
                    loFile.WriteLine(lcRefno + ",D,N," + tdJournaldate.ToString("dd/MM/yyyy") + ",D," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," +
                   lcLine + "," + tcSpecialjv + "," + tcUgstchargecode + "," + lnUgstAmount + ",C,Tax for " + Convert.ToString(tnUseChqbouncenarration == 1
                     ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline1) + "," +
                  @Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline2) + "," + Convert.ToString(tnUseChqbouncenarration == 1
                  ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline3) + "," + Convert.ToString(tnUseChqbouncenarration == 1 ? Convert.ToString(loTable.Rows[lnSlno - 1]["chqbouncecharge_narration"]) : tcNarrationline4)
                      + "," + "N,_,_,_,_,_,_,_,_,_,_,_,_,_,_,_,CNG,_,_,_,_,_,_,_,_,_,_,_,_");
                }
                // Closing flushes the buffered lines; the file is complete only after this call.
                if (loFile != null)
                    loFile.Close();
                // The path is reported only after the file has been fully written and closed.
                tcOutputfile = lcOutputfile;
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    loVelmera.gcConn.Close();
                // The success message is also set through gcErrormessage, and the count includes
                // rows skipped for a zero amount.
                loVelmera.gcErrormessage = "No of records for " + loTable.Rows.Count.ToString();
                // DefaultView.ToTable with no filter or sort gives a new table with the same rows
                // as the XML.
                loOutput = loTable.DefaultView.ToTable();
            }
            catch (Exception loException)
            {
                // Stays empty unless the stack trace matches the pattern below, so the message may
                // carry no location part.
                string lcStackTrace = string.Empty;
                // This is a regular expression, so each dot in "cashjournal.cs" matches any single
                // character.
                if (Regex.IsMatch(loException.StackTrace, "cashjournal.cs"))
                {
                    if (Regex.Match(loException.StackTrace, "cashjournal.cs").Index > 0)
                    {
                        // Keeps only the part of the stack trace after the matched position, to
                        // add a location to the message.
                        lcStackTrace = Convert.ToString(loException.StackTrace.Substring(loException.StackTrace.IndexOf(@"cashjournal.cs" + ":") + 6));
                    }
                }
                loVelmera.gcErrormessage = "Error : " + loException.Message + Environment.NewLine + "Procedure :" + MethodBase.GetCurrentMethod().Name + ":" + lcStackTrace;
                // The last SQL text is logged alongside the message and stack trace.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loException.StackTrace, loVelmera.gcErrormessage, "", "error", lcSelect);
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    loVelmera.gcConn.Close();
                // Cleared even if a file was partly written before the exception.
                tcOutputfile = null;
                loOutput = null;
            }
        // Every early exit jumps here with loOutput already set to null.
        EndProc:
            return loOutput;
        }
    }
}
