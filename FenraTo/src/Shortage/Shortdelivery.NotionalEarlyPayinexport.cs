/*
 * Writes a notional early pay-in export text file for the firm in loVelmera and returns a one-row
 * table holding that file's path. It checks the Oracle connection and process bitness, prepares
 * the output folder, requires the XML input file, then reads the exchange parameter through
 * loLdAddon and reads that call's status back from loVelmera.gcErrormessage. Detail lines come
 * from two sources, an Oracle query over contract tables for tdPreviousdate and the rows of the
 * XML file, and are written database rows first. The operation code picks one of two line layouts.
 * Failure paths return null, closing the connection when it is open.
 */
using System;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Diagnostics;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using briroRex;
using System.Net.Mail;
using System.Reflection.Emit;

namespace Shortage
{
    public partial class Shortdelivery
    {
        public DataTable NotionalEarlyPayinexport(string tcXmlFileName, Velmera.ldclasslibrary loVelmera, string tcFilePath, DateTime tdPreviousdate, string tcExchangecode, string tcExchangeoperation, string tcBackend, LdAddon.ldclasslibrary loLdAddon, int tnAngleselection, DateTime tdTransactiondate)
        {

            // The connection must already be open on entry; nothing here opens it. On success it
            // is left open, and only the failure paths close it.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = ConstantList.gcConnOpenErrmsgOra;
                return null;
            }

            // A 32-bit process on a 64-bit system is refused before any file or database work
            // starts.
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = ConstantList.gcInstallation32BitErrmsgOra;

                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
            }

            StreamWriter objStream = null;
            string lcCommand = string.Empty;

            try
            {
                string lcFilePath;

                // A blank or whitespace-only path falls back to the user's temp folder; otherwise
                // the trimmed path is used.
                if (tcFilePath.Trim() == "")
                {
                    lcFilePath = Path.GetTempPath();
                }
                else
                {
                    lcFilePath = tcFilePath.Trim();
                }

                try
                {
                    // CreateDirectory does nothing when the folder already exists, so an existing
                    // output folder is reused.
                    Directory.CreateDirectory(lcFilePath);
                }
                catch (Exception ldEx)
                {
                    string lcLinenumberstring = string.Empty;

                    if (Regex.IsMatch(ldEx.StackTrace, @":line \d+"))
                    {
                        if (Regex.Match(ldEx.StackTrace, @":line \d+").Index > 0)
                        {
                            lcLinenumberstring = Convert.ToString(ldEx.StackTrace.Substring((ldEx.StackTrace.IndexOf(":line ", 0) + 6)));
                        }
                    }

                    loVelmera.gcErrormessage = "Su! Not able to create a directory " + lcFilePath + " the application needs to create File" + "\n" + " Operation terminated";
                    // lcCommand is still empty here, so the log entry carries no SQL text.
                    loVelmera.WriteToErrorLog("Oracle Create Directory - Notional - NotionalEarlyPayinexport", ldEx.StackTrace, loVelmera.gcErrormessage, "", "", lcCommand);

                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The XML input is checked before any query runs, so a missing file costs no
                // database work.
                if (File.Exists(tcXmlFileName) == false)
                {
                    loVelmera.gcErrormessage = "Su! unable to find " + tcXmlFileName + "  file, Please contact   Sourcecode Brirorex " + "\n" + " Operation terminated";

                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                DataTable lodtExchangeparam = new DataTable();

                // Single quotes in the exchange code are doubled so the value stays inside its SQL
                // literal; the financial year is inserted without quotes.
                string lcWhere = "ADPARAMETER.PARAMETERMODULE = 'MSEXCHANGE' AND ADPARAMETER.PARAMETERVALUE IN('" + (tcExchangecode ?? string.Empty).Replace("'", "''") + "') AND ADPARAMETER.PARAMETERTYPE = " + loVelmera.gcFinancialyear + " ORDER BY ADPARAMETER.PARAMETERNUMBER";
                lodtExchangeparam = loLdAddon.getExchangeparameter(1, 1, lcWhere, "", tcBackend, "PARAMETERNUMBER,PARAMETERVALUE", tcExchangecode, tcExchangeoperation, loVelmera);

                // getExchangeparameter reports its outcome through gcErrormessage, and any text
                // not starting with "OK" ends the export here.
                if (loVelmera.gcErrormessage.Substring(0, 2) != "OK")
                {
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                DataTable lodtMdctlexctpmbrdtl = new DataTable();
                // The first half of the union takes XC rows from MDCTLEXCTPMBRDTL that have no
                // matching MR row for the same contract number, sequence and firm. The second half
                // takes the MR rows themselves. Both halves keep only rows dated tdPreviousdate
                // that have at least one of the four notional flags set to Y.
                lcCommand += "SELECT   MDCTLEXCTPMBRDTL.FIRMNUMBER,                  ";
                lcCommand += "         MDCTLEXCTPMBRDTL.FINALCNF_QTY,                ";
                lcCommand += "         MDCTLEXCTPMBRDTL.CONTRACTNUMBER,              ";
                lcCommand += "         MDCTLEXCTPMBRDTL.CONTRACTDATE,                ";
                lcCommand += "         MDCTLEXCTPMBRDTL.CONTRACTSEQUENCE             ";
                lcCommand += "FROM     MDCTLEXCTPMBRDTL                              ";

                lcCommand += "WHERE    MDCTLEXCTPMBRDTL.CONTRACTTYPE = 'XC'          ";

                lcCommand += "AND      MDCTLEXCTPMBRDTL.FIRMNUMBER = :FIRMNUMBER     ";
                lcCommand += "AND      (MDCTLEXCTPMBRDTL.NOTIONALEARLYPAYIN = 'Y' OR MDCTLEXCTPMBRDTL.NOTIONALEXCHINCTPAY = 'Y' OR MDCTLEXCTPMBRDTL.NOTIONALEXCHFEERECOVERY = 'Y' OR MDCTLEXCTPMBRDTL.NOTIONALEXCHTFMFEERECOVERY = 'Y')   ";
                lcCommand += "AND      NOT EXISTS (SELECT 1                           ";
                lcCommand += "                     FROM   MDCTLRECPMBRDTL            ";
                lcCommand += "                     WHERE  MDCTLRECPMBRDTL.CONTRACTTYPE = 'MR' ";
                lcCommand += "                     AND    MDCTLRECPMBRDTL.CONTRACTNUMBER = MDCTLEXCTPMBRDTL.CONTRACTNUMBER ";
                lcCommand += "                     AND    MDCTLRECPMBRDTL.CONTRACTSEQUENCE = MDCTLEXCTPMBRDTL.CONTRACTSEQUENCE ";
                lcCommand += "                     AND    MDCTLRECPMBRDTL.FIRMNUMBER = :FIRMNUMBER) ";

                // The date is embedded as text and parsed back by Oracle's to_date, not bound as a
                // parameter.
                lcCommand += "AND      MDCTLEXCTPMBRDTL.CONTRACTDATE = to_date('" + tdPreviousdate.ToString("dd/MMM/yyyy") + "','dd/Mon/yyyy') ";

                lcCommand += "UNION ALL                                              ";
                lcCommand += "SELECT   MDCTLRECPMBRDTL.FIRMNUMBER,                   ";
                lcCommand += "         MDCTLRECPMBRDTL.FINALCNF_QTY,                 ";
                lcCommand += "         MDCTLRECPMBRDTL.CONTRACTNUMBER,               ";
                lcCommand += "         MDCTLRECPMBRDTL.CONTRACTDATE,                 ";
                lcCommand += "         MDCTLRECPMBRDTL.CONTRACTSEQUENCE              ";
                lcCommand += "FROM     MDCTLRECPMBRDTL                               ";
                lcCommand += "WHERE    MDCTLRECPMBRDTL.CONTRACTTYPE = 'MR'           ";
                lcCommand += "AND      MDCTLRECPMBRDTL.FIRMNUMBER = :FIRMNUMBER      ";
                lcCommand += "AND      (MDCTLRECPMBRDTL.NOTIONALEARLYPAYIN = 'Y' OR MDCTLRECPMBRDTL.NOTIONALEXCHINCTPAY = 'Y' OR MDCTLRECPMBRDTL.NOTIONALEXCHFEERECOVERY = 'Y' OR MDCTLRECPMBRDTL.NOTIONALEXCHTFMFEERECOVERY = 'Y')   ";
                lcCommand += "AND      MDCTLRECPMBRDTL.CONTRACTDATE = to_date('" + tdPreviousdate.ToString("dd/MMM/yyyy") + "','dd/Mon/yyyy')";

                loVelmera.moDataadapter = new OracleDataAdapter(lcCommand, loVelmera.gcConn);
                // :FIRMNUMBER appears three times in the query but only one parameter is added.
                // Binding by name lets that single value fill all three placeholders. A null firm
                // number is sent as DBNull.
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("FIRMNUMBER", (object)loVelmera.gcFirmnumber ?? DBNull.Value));
                loVelmera.moDataadapter.Fill(lodtMdctlexctpmbrdtl);

                DataTable lodtMdctlrscpmbrdtl = new DataTable();
                lcCommand = "";

                // This query returns no rows and only supplies a one-column LDSYSTEM schema. The
                // method fills it with the export file name and returns it to the caller.
                lcCommand = "SELECT CAST(NULL AS VARCHAR2(500)) AS LDSYSTEM FROM DUAL WHERE 1 = 2";

                loVelmera.moDataadapter = new OracleDataAdapter(lcCommand, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(lodtMdctlrscpmbrdtl);
                DataTable lodtconfirmationexport = new DataTable();
                int lnAccountnodtlSrno = 0;
                string lcExportableFileName = String.Empty;

                System.Data.XmlReadMode IS_ReadXml;
                lodtconfirmationexport = new System.Data.DataTable();
                // ReadXml infers the columns from the file. The loops below need CONTRACTNUMBER,
                // CONTRACTDATE, FINALCNF_QTY and CONTRACTSEQUENCE in it, and also the four
                // quantity columns. A missing column throws and lands in the outer catch.
                IS_ReadXml = lodtconfirmationexport.ReadXml(tcXmlFileName);

                if (tcExchangeoperation.Trim() == "CONF")
                {
                    // The name is the output folder, the operation, the first exchange parameter
                    // value left-padded to four digits (12 becomes "0012"), "_01_", and the
                    // transaction date as yyMMdd. An empty parameter result makes Rows[0] throw
                    // into the catch.
                    lcExportableFileName = lcFilePath + @"\NotionalEarlyPayinexport_" + tcExchangeoperation.Trim() + "_" + lodtExchangeparam.Rows[0]["PARAMETERVALUE"].ToString().Trim().PadLeft(4, '0') + "_01_" + tdTransactiondate.ToString("yyMMdd") + ".txt";

                    // The file name is recorded in the result table before the file is written.
                    DataRow lodrRow = lodtMdctlrscpmbrdtl.NewRow();
                    lodrRow["LDSYSTEM"] = lcExportableFileName;
                    lodtMdctlrscpmbrdtl.Rows.Add(lodrRow);

                    int lnCnt = lodtMdctlexctpmbrdtl.Rows.Count + lodtconfirmationexport.Rows.Count;
                    // This StreamWriter constructor creates the file or truncates an existing one
                    // of the same name.
                    objStream = new StreamWriter(lcExportableFileName);
                    // The header line is "00", the six-digit date, "00", then the total count of
                    // detail lines. For example, 3 database rows and 2 XML rows give a count of 5
                    // appended after the second "00".
                    objStream.WriteLine("00" + tdTransactiondate.ToString("yyMMdd") + "00" + lnCnt.ToString());

                    for (int lnCnt1 = 0; lnCnt1 <= lodtMdctlexctpmbrdtl.Rows.Count - 1; lnCnt1++)
                    {
                        // Each comma-separated line is "22", contract number, contract date,
                        // FINALCNF_QTY, sequence, and then FINALCNF_QTY twice more. Both
                        // conditional branches yield the same trimmed date text.
                        objStream.WriteLine("22," + Convert.ToString(lodtMdctlexctpmbrdtl.Rows[lnCnt1]["CONTRACTNUMBER"]) + "," + (!(string.IsNullOrEmpty(Convert.ToString(lodtMdctlexctpmbrdtl.Rows[lnCnt1]["CONTRACTDATE"]).Trim())) ? lodtMdctlexctpmbrdtl.Rows[lnCnt1]["CONTRACTDATE"].ToString().Trim() : lodtMdctlexctpmbrdtl.Rows[lnCnt1]["CONTRACTDATE"].ToString().Trim()) + "," + lodtMdctlexctpmbrdtl.Rows[lnCnt1]["FINALCNF_QTY"].ToString() + "," + lodtMdctlexctpmbrdtl.Rows[lnCnt1]["CONTRACTSEQUENCE"].ToString().Trim() + "," + System.Convert.ToString(lodtMdctlexctpmbrdtl.Rows[lnCnt1]["FINALCNF_QTY"].ToString()).Trim() + "," + System.Convert.ToString(lodtMdctlexctpmbrdtl.Rows[lnCnt1]["FINALCNF_QTY"].ToString()).Trim());
                        // lnAccountnodtlSrno counts only detail lines, not the header. It is later
                        // reported as the record count.
                        lnAccountnodtlSrno += 1;
                    }


                    for (int lnCnt3 = 0; lnCnt3 <= lodtconfirmationexport.Rows.Count - 1; lnCnt3++)
                    {
                        // The XML row's quantity is the sum of four columns. For example, 10 + 5 +
                        // 2 + 0 gives 17, which fills the last two fields in place of
                        // FINALCNF_QTY. A value Convert cannot turn into a number throws into the
                        // outer catch.
                        double lnQty = Convert.ToDouble(lodtconfirmationexport.Rows[lnCnt3]["ALLOTQTY"]) + Convert.ToDouble(lodtconfirmationexport.Rows[lnCnt3]["PICKUPQTY"]) + Convert.ToDouble(lodtconfirmationexport.Rows[lnCnt3]["EXCHINCENTIVEQTY"]) + Convert.ToDouble(lodtconfirmationexport.Rows[lnCnt3]["EXCHFEERECOVERYQTY"]);
                        objStream.WriteLine("22," + Convert.ToString(lodtconfirmationexport.Rows[lnCnt3]["CONTRACTNUMBER"]) + "," + (!(string.IsNullOrEmpty(Convert.ToString(lodtconfirmationexport.Rows[lnCnt3]["CONTRACTDATE"]).Trim())) ? lodtconfirmationexport.Rows[lnCnt3]["CONTRACTDATE"].ToString().Trim() : lodtconfirmationexport.Rows[lnCnt3]["CONTRACTDATE"].ToString().Trim()) + "," + lodtconfirmationexport.Rows[lnCnt3]["FINALCNF_QTY"].ToString() + "," + lodtconfirmationexport.Rows[lnCnt3]["CONTRACTSEQUENCE"].ToString().Trim() + "," + Convert.ToString(lnQty).Trim() + "," + Convert.ToString(lnQty).Trim());
                        lnAccountnodtlSrno += 1;
                    }
                }
                else
                {
                    // This branch formats the date with "yyy", which gives all digits of a
                    // four-digit year. The name therefore carries an eight-digit date, while the
                    // CONF branch carries a six-digit one.
                    lcExportableFileName = lcFilePath + @"\NotionalEarlyPayinexport_" + tcExchangeoperation.Trim() + "_" + lodtExchangeparam.Rows[0]["PARAMETERVALUE"].ToString().Trim().PadLeft(4, '0') + "_01_" + tdTransactiondate.ToString("yyyMMdd") + ".txt";

                    DataRow lodrRow = lodtMdctlrscpmbrdtl.NewRow();
                    lodrRow["LDSYSTEM"] = lcExportableFileName;
                    lodtMdctlrscpmbrdtl.Rows.Add(lodrRow);

                    int lnCnt = lodtMdctlexctpmbrdtl.Rows.Count + lodtconfirmationexport.Rows.Count;
                    objStream = new System.IO.StreamWriter(lcExportableFileName);
                    // This layout starts with a fixed header line and carries no record count.
                    objStream.WriteLine("UGW020020201/001");

                    for (int lnCnt2 = 0; lnCnt2 <= lodtMdctlexctpmbrdtl.Rows.Count - 1; lnCnt2++)
                    {
                        string rspad = string.Empty;

                        // The contract number is parsed as an integer and only its last three
                        // digits are kept. For example, 12345 gives "345" and 7 gives "7", which
                        // the PadLeft below turns into "007". A non-integer value throws into the
                        // catch.
                        if (Convert.ToInt32(lodtMdctlexctpmbrdtl.Rows[lnCnt2]["CONTRACTNUMBER"]).ToString().Length <= 3)
                        {
                            rspad = Convert.ToInt32(lodtMdctlexctpmbrdtl.Rows[lnCnt2]["CONTRACTNUMBER"]).ToString();
                        }
                        else
                        {
                            rspad = Convert.ToInt32(lodtMdctlexctpmbrdtl.Rows[lnCnt2]["CONTRACTNUMBER"]).ToString().Substring(Convert.ToInt32(lodtMdctlexctpmbrdtl.Rows[lnCnt2]["CONTRACTNUMBER"]).ToString().Length - 3, 3);
                        }

                        rspad = rspad.PadLeft(3, '0');

                        // Each line starts with the characters at index 2–3 of gcFinancialyear
                        // plus its last two characters, so a value such as "20242025" gives
                        // "2425". Next come the three-digit contract suffix, "/", and the sequence
                        // cut to its first six characters (space-padded when shorter). Then come
                        // "001", the quantity zero-padded to seven digits twice (150 gives
                        // "0000150"), the raw contract date and ",,,".
                        objStream.WriteLine(loVelmera.gcFinancialyear.Substring(2, 2) + loVelmera.gcFinancialyear.Substring(loVelmera.gcFinancialyear.Length - 2, 2) + rspad + "/" + lodtMdctlexctpmbrdtl.Rows[lnCnt2]["CONTRACTSEQUENCE"].ToString().PadRight(10, ' ').Substring(0, 6).PadLeft(4, '0') + "001" + System.Convert.ToString(lodtMdctlexctpmbrdtl.Rows[lnCnt2]["FINALCNF_QTY"].ToString()).Trim().PadLeft(7, '0') + "/" + System.Convert.ToString(lodtMdctlexctpmbrdtl.Rows[lnCnt2]["FINALCNF_QTY"].ToString()).Trim().PadLeft(7, '0') + "/" + lodtMdctlexctpmbrdtl.Rows[lnCnt2]["CONTRACTDATE"].ToString().Trim() + ",,,");
                        lnAccountnodtlSrno += 1;
                    }

                    for (int lnCnt4 = 0; lnCnt4 <= lodtconfirmationexport.Rows.Count - 1; lnCnt4++)
                    {

                        // The same four-column sum as in the CONF branch replaces FINALCNF_QTY for
                        // XML rows.
                        double lnQty = Convert.ToDouble(lodtconfirmationexport.Rows[lnCnt4]["ALLOTQTY"]) + Convert.ToDouble(lodtconfirmationexport.Rows[lnCnt4]["PICKUPQTY"]) + Convert.ToDouble(lodtconfirmationexport.Rows[lnCnt4]["EXCHINCENTIVEQTY"]) + Convert.ToDouble(lodtconfirmationexport.Rows[lnCnt4]["EXCHFEERECOVERYQTY"]);
                        string rspad = string.Empty;

                        if (Convert.ToInt32(lodtconfirmationexport.Rows[lnCnt4]["CONTRACTNUMBER"]).ToString().Length <= 3)
                        {
                            // In this loop the short number is left-padded with zeros, so 7 gives
                            // "007". For longer numbers the Substring is taken on the padded text
                            // using the unpadded length.
                            rspad = Convert.ToInt32(lodtconfirmationexport.Rows[lnCnt4]["CONTRACTNUMBER"]).ToString().PadLeft(3, '0');
                        }
                        else
                        {
                            rspad = Convert.ToInt32(lodtconfirmationexport.Rows[lnCnt4]["CONTRACTNUMBER"]).ToString().PadRight(3, ' ').Substring(Convert.ToInt32(lodtconfirmationexport.Rows[lnCnt4]["CONTRACTNUMBER"]).ToString().Length - 3, 3);
                        }

                        // This pads a short result to three digits. A result that is already three
                        // characters is left unchanged.
                        rspad = rspad.PadLeft(3, '0');

                        // The XML contract date is appended as stored, without the Trim used for
                        // the database rows.
                        objStream.WriteLine(loVelmera.gcFinancialyear.Substring(2, 2) + loVelmera.gcFinancialyear.Substring(loVelmera.gcFinancialyear.Length - 2, 2) + rspad + "/" + lodtconfirmationexport.Rows[lnCnt4]["CONTRACTSEQUENCE"].ToString().PadRight(10, ' ').Substring(0, 6).PadLeft(4, '0') + "001" + System.Convert.ToString(lnQty).Trim().PadLeft(7, '0') + "/" + System.Convert.ToString(lnQty).Trim().PadLeft(7, '0') + "/" + lodtconfirmationexport.Rows[lnCnt4]["CONTRACTDATE"] + ",,,");
                        lnAccountnodtlSrno += 1;
                    }
                }

                if (objStream != null)
                {
                    // Close flushes the buffered text before FileInfo reads the size, so the
                    // recorded length and write time match the finished file.
                    objStream.Close();
                    // The detail line count is passed as two separate counts, along with the file
                    // size and last write time.
                    string lcMessage = loVelmera.setUserImportFilesstat(tdPreviousdate, "NotionalEarlyPayinexport", lcExportableFileName, tcExchangecode, "NotionalEarlyPayin", 0, lnAccountnodtlSrno, lnAccountnodtlSrno, new FileInfo(lcExportableFileName).Length, File.GetLastWriteTime(lcExportableFileName));
                }

                // Callers see an "OK"-prefixed message only on this path.
                loVelmera.gcErrormessage = "OK Notional early payin export completed";
                return lodtMdctlrscpmbrdtl;
            }
            catch (Exception ex)
            {
                // Any exception in the export lands here. This includes query errors, missing XML
                // columns, bad numbers and file I/O errors. A partly written file remains on disk.
                int lnLinenumber = 0;

                if (Regex.IsMatch(ex.StackTrace, @":line \d+"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+").Index > 0)
                    {
                        // Takes the digits after the first ":line " in the stack trace.
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value);
                    }
                }

                // The line number stays 0 when the stack trace carries no ":line" information.
                loVelmera.gcErrormessage = "Sub: " + ex.Message + Environment.NewLine + "Method name: " + MethodBase.GetCurrentMethod().Name + "Line Number : " + lnLinenumber;
                // lcCommand holds whichever SQL text was built last, so the log shows the query in
                // progress when the failure happened.
                loVelmera.WriteToErrorLog("Oracle File Import Export", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcCommand);

                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The writer is closed here too so the output file's handle is released even when
                // writing failed midway.
                if (objStream != null)
                {
                    objStream.Close();
                }
                return null;
            }
        }
    }
}
