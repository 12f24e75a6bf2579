/*
 * Turns the rows of a charge XML file into balanced journal-voucher lines and returns them in a
 * DataTable; it does not write them to the database. It needs an already open Oracle connection on
 * the shared library object. It checks its inputs first, then fills a working table from a grouped
 * query so the table gets its columns. For each XML row it reads the current journal serial number
 * and builds a voucher reference from it. It then adds one debit/credit pair for the base rate and
 * one pair for each non-zero tax amount. Every return, successful or not, reports through
 * gcErrormessage, and the connection is closed on every exit after the first check.
 */
using System;
using System.Linq;
//Nugget Package
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Velmera;
using System.Reflection;
using System.Text.RegularExpressions;
namespace cashandjournal
{
    public partial class cashjournal
    {
        /// <summary>
        /// Returns the working table on success and null on any failure, with the reason left in
        /// loldclasslibrary.gcErrormessage, so callers must test for null before using the result.
        /// The connection is closed on return, so a caller must reopen it before calling this or
        /// any other method that needs it. No voucher is saved here; the caller gets back rows with
        /// drcr "D"/"C", refno and chargecode filled in.
        /// </summary>
        public DataTable Updateprintingcharges(ldclasslibrary loldclasslibrary, string tcxmlfilename, string tcFilepath, string tcJvseriescode, string tcDebitac, string tcNarration1, string tcNarration2, string tcNarration3, string tcNarration4, DateTime tdJvdate, string tcExchcode, string tcBooktype, string tcCgstchargecode, string tcSgstchargecode, string tcIgstchargecode, string tcUgstchargecode)
        {
            String loggcErrendata = String.Empty;
            String lcQuery = String.Empty;
            String lcNary = String.Empty;
            OracleTransaction loTran = null;
            OracleCommand loCmd = loldclasslibrary.gcConn.CreateCommand();
            DataTable loDt_xml = new DataTable();
            // Reused on every pass of the XML loop and cleared at the start of each pass, so that
            // row 0 is always the serial read on that pass.
            DataTable loDt_srlno = new DataTable();
            DataTable loDt_working = new DataTable();

            int lnNo;
            DataRow loDr_newrow;

            int lnErrpos;
            try
            {

                // This is the only exit that does not close the connection, because it is not open
                // to begin with.
                if (loldclasslibrary.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loldclasslibrary.gcErrormessage = "Error while connecting - connection is not found";
                    return null;
                }
                // On a 64-bit OS only a 64-bit process may continue. A 32-bit process on a 64-bit
                // OS is refused with the message set here, and the connection is closed first.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loldclasslibrary.gcErrormessage = "Pls run this program as administrator";
                        if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loldclasslibrary.gcConn.Close();
                        }
                        return null;

                    }
                }
                // The filename is checked for null or empty before File.Exists is called. A path
                // that exists but is not valid XML passes both checks and fails later in ReadXml,
                // which lands in the catch block.
                if (string.IsNullOrEmpty(tcxmlfilename) == true)
                {
                    loldclasslibrary.gcErrormessage = "Please provide xml filename";
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return null;
                }
                if (File.Exists(tcxmlfilename) == false)
                {
                    loldclasslibrary.gcErrormessage = "xml file is not found, pls check the filename";
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return null;
                }
                //chargecodes
                if (string.IsNullOrEmpty(tcCgstchargecode) == true)
                {
                    // All four tax charge codes must be non-empty before the XML is read, even
                    // when every tax amount in the file is zero. Each failed check returns null
                    // with the connection closed. The messages mention a filename, but the value
                    // being checked here is the charge code.
                    loldclasslibrary.gcErrormessage = "Cgstchargecode is not found, pls check the filename";
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return null;
                }
                if (string.IsNullOrEmpty(tcSgstchargecode) == true)
                {
                    loldclasslibrary.gcErrormessage = "Sgstchargecode is not found, pls check the filename";
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return null;
                }
                if (string.IsNullOrEmpty(tcIgstchargecode) == true)
                {
                    loldclasslibrary.gcErrormessage = "Igstchargecode is not found, pls check the filename";
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return null;
                }
                if (string.IsNullOrEmpty(tcUgstchargecode) == true)
                {
                    loldclasslibrary.gcErrormessage = "Ugstchargecode is not found, pls check the filename";
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return null;
                }
                XmlReadMode lnxmlmode;
                // DataTable.ReadXml needs the file to describe a single table. Later steps read
                // the columns AccountName, CHARGECODE, RATE, CGSTAMT, SGSTAMT, IGSTAMT and UGSTAMT
                // by name, so a file without any one of them throws when that row is reached and
                // ends in the catch block.
                lnxmlmode = loDt_xml.ReadXml(tcxmlfilename);
                // An XML file with a valid shape but no rows stops here, so the block below always
                // runs with at least one XML row.
                if (loDt_xml.Rows.Count == 0)
                {
                    loldclasslibrary.gcErrormessage = "There is no rows found in selected xml file";
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return null;
                }
                if (loDt_xml.Rows.Count > 0)
                {
                    lcQuery = String.Empty;
                    // The refno expression joins the trimmed book type with the bill number, which
                    // is left-padded with zeros to seven characters. For example, book type "B"
                    // and bill number "42" give "B0000042". Oracle lpad also cuts longer values
                    // down to seven characters. Constant columns such as to_char(0) as drcr give
                    // the table the column types the generated rows depend on; drcr comes out as
                    // text, so "D" and "C" fit.
                    lcQuery = lcQuery + "select trim( booktype ) || lpad(trim(billnono),7 ,'0') as refno,";
                    lcQuery = lcQuery + "chargecode,sum(rate) as amount, sum(SGSTAMT) as sgstamount,sum(CGSTAMT) as cgstamount,sum(IGSTAMT) as igstamount,sum(ugstamt) as ugstamount ,sum(hsnamt) as hsnamt,";
                    lcQuery = lcQuery + "banlkappdate as linedate, booktype as branchcode,banlkappdate as trandate,banlkappdate as survdate,accountname   as accountname, accountname  as accno,accountfound,ledgerfound as ledgerfound,";
                    lcQuery = lcQuery + "firmfound  as firmfound,branchfound  as branchfound,serialnofound as serialnofound, 0 as chqnoalign,ptinfound as ptinfound,";
                    lcQuery = lcQuery + "0 as vouno,yearmonth, to_char(0) as drcr, 0 as recdpay, 0 as penalintamt,0 as recpenalintamt, branchcode, 1 as availablebalance,0 as employeeid ";
                    // The schema name is built from gcFirmnumber joined to a fixed suffix, so the
                    // firm number must already be set on the library object. It is joined directly
                    // into the SQL text rather than passed as a parameter.
                    lcQuery = lcQuery + "from " + loldclasslibrary.gcFirmnumber + "_observedb.aobucashxmlformat  ";
                    lcQuery = lcQuery + "group by trim( booktype ) || lpad(trim(billnono),7 ,'0') , belnno,ledgerfound,firmfound,branchfound,CHANDALLOW,OCCUPATIONPRICE, ";
                    lcQuery = lcQuery + "chargecode , yearmonth, accountname  ,booktype  ,serialnofound, banlkappdate ,accountfound ,banlkappdate, accountname  ,banlkappdate ,ptinfound, ";
                    lcQuery = lcQuery + "ledgerfound ,firmfound ,branchfound ,0 ,yearmonth  , branchcode, branchcode,bankcode";
                    // The adapter is kept on the shared library object and replaced by each new
                    // query. After this method it holds the serial-number adapter from the last
                    // pass.
                    loldclasslibrary.moDataadapter = new OracleDataAdapter(lcQuery, loldclasslibrary.gcConn);
                    // This fill gives loDt_working most of its columns; the rest are added just
                    // after it. Any rows the query returns stay in
                    // the table and are returned together with the generated lines.
                    int lnFillrec2 = loldclasslibrary.moDataadapter.Fill(loDt_working);
                    // Columns that the query does not produce are added here, which is why the row
                    // code below can set them. The Contains check avoids a duplicate-name error
                    // for any column the query already returned. Columns added by name alone hold
                    // strings, so a value like 26 set on narration5 is stored as text.
                    foreach (string lcColname in new string[] { "booktype", "exchcode", "narration", "narration2", "narration3", "narration4", "narration5", "modifiedcount" })
                    {
                        if (loDt_working.Columns.Contains(lcColname) == false) { loDt_working.Columns.Add(lcColname); }
                    }
                    // Each XML row becomes one voucher reference plus at least two lines. For
                    // example, RATE 100, CGSTAMT 9, SGSTAMT 9, IGSTAMT 0 and UGSTAMT 0 give six
                    // lines: 100 debit and credit, 9 debit and credit for CGST, and 9 debit and
                    // credit for SGST. IGST and UGST are skipped because they are zero.
                    for (lnNo = 0; lnNo <= loDt_xml.Rows.Count - 1; lnNo++)
                    {
                        // Without Clear, Fill would add this pass's rows after those of earlier
                        // passes, and Rows[0] would keep the serial read on the first pass.
                        loDt_srlno.Clear();
                        loldclasslibrary.gcErrormessage = "OK";

                        // The series code is passed as a bind parameter. The schema name is built
                        // from the firm number and the financial year. Because of the descending
                        // order, row 0 holds the highest serial with follows='N' for this series.
                        lcQuery = "select serialno from " + loldclasslibrary.gcFirmnumber + "_" + loldclasslibrary.gcFinancialyear + ".serlnomaster "
                            + " where follows='N' and seriescode=:seriescode order by serialno desc";

                        loldclasslibrary.moDataadapter = new OracleDataAdapter(lcQuery, loldclasslibrary.gcConn);
                        loldclasslibrary.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("seriescode", tcJvseriescode));
                        int lnFillrec3 = loldclasslibrary.moDataadapter.Fill(loDt_srlno);
                        // The reference is "JV", then the series code padded or cut to five
                        // characters, then the serial left-padded with zeros to seven digits. For
                        // example, series "AB" and serial 42 give "JVAB   0000042", and series
                        // "ABCDEFG" is cut to "ABCDE". If the query finds no serial, Rows[0]
                        // throws. A null series code also throws. Both cases end in the catch
                        // block with a null result.
                        lcNary = "JV" + tcJvseriescode.PadRight(5, ' ').Substring(0, 5) + Convert.ToString(loDt_srlno.Rows[0]["serialno"]).ToString().PadLeft(7, '0');

                        // The status message must begin with "OK" for processing to continue. It is
                        // set to "OK" at the top of each pass, so a stale or null message left by an
                        // earlier call does not stop the run.
                        if (loldclasslibrary.gcErrormessage.Substring(0, 2) != "OK")
                        {
                            loldclasslibrary.gcErrormessage = loldclasslibrary.gcErrormessage + " - Problem with journal serial no settings, pls check";
                            if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loldclasslibrary.gcConn.Close();
                            }
                            return null;
                        }
                        // First line of the base pair: it debits the XML row's own CHARGECODE with
                        // the rate. Every line of this XML row shares the same refno, book type
                        // "J", the caller's exchange code, trandate and four narrations.
                        loDr_newrow = loDt_working.NewRow();



                        loDr_newrow["trandate"] = tdJvdate;
                        loDr_newrow["refno"] = lcNary;
                        loDr_newrow["vouno"] = 0;
                        loDr_newrow["yearmonth"] = "0";
                        loDr_newrow["accno"] = Convert.ToString(loDt_xml.Rows[lnNo]["AccountName"]);
                        loDr_newrow["booktype"] = "J";
                        loDr_newrow["chargecode"] = Convert.ToString(loDt_xml.Rows[lnNo]["CHARGECODE"]);
                        loDr_newrow["exchcode"] = tcExchcode;
                        loDr_newrow["amount"] = Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["RATE"]));
                        loDr_newrow["drcr"] = "D";
                        loDr_newrow["narration"] = tcNarration1;
                        loDr_newrow["narration2"] = tcNarration2;
                        loDr_newrow["narration3"] = tcNarration3;
                        loDr_newrow["narration4"] = tcNarration4;
                        // narration5 is 26 on the base-rate pair and 17 on every tax pair, which
                        // is the only field that tells base lines apart from tax lines apart from
                        // chargecode.
                        loDr_newrow["narration5"] = 26;
                        loDr_newrow["recdpay"] = 0;
                        loDr_newrow["penalintamt"] = 0;
                        loDr_newrow["modifiedcount"] = 0;
                        loDr_newrow["availablebalance"] = 1;
                        loDr_newrow["branchcode"] = 0;
                        loDt_working.Rows.Add(loDr_newrow);

                        // Second line of the base pair: it credits the caller's tcDebitac with the
                        // same amount, so each pair balances to zero.
                        loDr_newrow = loDt_working.NewRow();
                        loDr_newrow["trandate"] = tdJvdate;
                        loDr_newrow["refno"] = lcNary;
                        loDr_newrow["vouno"] = 0;
                        loDr_newrow["yearmonth"] = "0";
                        loDr_newrow["accno"] = Convert.ToString(loDt_xml.Rows[lnNo]["AccountName"]);
                        loDr_newrow["booktype"] = "J";
                        // For the base pair, the credit side takes the code passed in as
                        // tcDebitac, and the debit side takes the code from the XML row.
                        loDr_newrow["chargecode"] = tcDebitac;
                        loDr_newrow["exchcode"] = tcExchcode;
                        loDr_newrow["amount"] = Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["RATE"]));
                        loDr_newrow["drcr"] = "C";

                        loDr_newrow["narration"] = tcNarration1;
                        loDr_newrow["narration2"] = tcNarration2;
                        loDr_newrow["narration3"] = tcNarration3;
                        loDr_newrow["narration4"] = tcNarration4;
                        loDr_newrow["narration5"] = 26;
                        loDr_newrow["recdpay"] = 0;
                        loDr_newrow["penalintamt"] = 0;
                        loDr_newrow["modifiedcount"] = 0;
                        loDr_newrow["availablebalance"] = 1;
                        loDr_newrow["branchcode"] = 0;
                        loDt_working.Rows.Add(loDr_newrow);

                        // A tax pair is added only when the absolute value is above zero. A zero
                        // amount adds no lines, and a negative amount is added as its positive
                        // size. Each tax pair debits the XML row's chargecode and credits the
                        // matching tax charge code passed by the caller.
                        if (Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["CGSTAMT"])) > 0)
                        {
                            loDr_newrow = loDt_working.NewRow();
                            loDr_newrow["trandate"] = tdJvdate;

                            loDr_newrow["refno"] = lcNary;
                            loDr_newrow["vouno"] = 0;
                            loDr_newrow["yearmonth"] = "0";
                            loDr_newrow["accno"] = Convert.ToString(loDt_xml.Rows[lnNo]["AccountName"]);
                            loDr_newrow["booktype"] = "J";
                            loDr_newrow["chargecode"] = Convert.ToString(loDt_xml.Rows[lnNo]["CHARGECODE"]);
                            loDr_newrow["exchcode"] = tcExchcode;
                            loDr_newrow["amount"] = Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["CGSTAMT"]));
                            loDr_newrow["drcr"] = "D";
                            loDr_newrow["narration"] = tcNarration1;
                            loDr_newrow["narration2"] = tcNarration2;
                            loDr_newrow["narration3"] = tcNarration3;
                            loDr_newrow["narration4"] = tcNarration4;
                            loDr_newrow["narration5"] = 17;
                            loDr_newrow["recdpay"] = 0;
                            loDr_newrow["penalintamt"] = 0;
                            loDr_newrow["modifiedcount"] = 0;
                            loDr_newrow["availablebalance"] = 1;
                            loDr_newrow["branchcode"] = 0;
                            loDt_working.Rows.Add(loDr_newrow);

                            loDr_newrow = loDt_working.NewRow();
                            loDr_newrow["trandate"] = tdJvdate;
                            loDr_newrow["refno"] = lcNary;
                            loDr_newrow["vouno"] = 0;
                            loDr_newrow["yearmonth"] = "0";
                            loDr_newrow["accno"] = Convert.ToString(loDt_xml.Rows[lnNo]["AccountName"]);
                            loDr_newrow["booktype"] = "J";
                            // The CGST credit goes to tcCgstchargecode. The SGST, IGST and UGST
                            // blocks below follow the same pattern with their own charge codes.
                            loDr_newrow["chargecode"] = tcCgstchargecode;
                            loDr_newrow["exchcode"] = tcExchcode;
                            loDr_newrow["amount"] = Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["CGSTAMT"]));
                            loDr_newrow["drcr"] = "C";

                            loDr_newrow["narration"] = tcNarration1;
                            loDr_newrow["narration2"] = tcNarration2;
                            loDr_newrow["narration3"] = tcNarration3;
                            loDr_newrow["narration4"] = tcNarration4;
                            loDr_newrow["narration5"] = 17;
                            loDr_newrow["recdpay"] = 0;
                            loDr_newrow["penalintamt"] = 0;
                            loDr_newrow["modifiedcount"] = 0;
                            loDr_newrow["availablebalance"] = 1;
                            loDr_newrow["branchcode"] = 0;
                            loDt_working.Rows.Add(loDr_newrow);
                        }

                        // Same pattern as the CGST pair, using SGSTAMT and tcSgstchargecode.
                        if (Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["SGSTAMT"])) > 0)
                        {
                            loDr_newrow = loDt_working.NewRow();
                            loDr_newrow["trandate"] = tdJvdate;

                            loDr_newrow["refno"] = lcNary;
                            loDr_newrow["vouno"] = 0;
                            loDr_newrow["yearmonth"] = "0";
                            loDr_newrow["accno"] = Convert.ToString(loDt_xml.Rows[lnNo]["AccountName"]);
                            loDr_newrow["booktype"] = "J";
                            loDr_newrow["chargecode"] = Convert.ToString(loDt_xml.Rows[lnNo]["CHARGECODE"]);
                            loDr_newrow["exchcode"] = tcExchcode;
                            loDr_newrow["amount"] = Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["SGSTAMT"]));
                            loDr_newrow["drcr"] = "D";

                            loDr_newrow["narration"] = tcNarration1;
                            loDr_newrow["narration2"] = tcNarration2;
                            loDr_newrow["narration3"] = tcNarration3;
                            loDr_newrow["narration4"] = tcNarration4;
                            loDr_newrow["narration5"] = 17;
                            loDr_newrow["recdpay"] = 0;
                            loDr_newrow["penalintamt"] = 0;
                            loDr_newrow["modifiedcount"] = 0;
                            loDr_newrow["availablebalance"] = 1;
                            loDr_newrow["branchcode"] = 0;
                            loDt_working.Rows.Add(loDr_newrow);

                            loDr_newrow = loDt_working.NewRow();
                            loDr_newrow["trandate"] = tdJvdate;

                            loDr_newrow["refno"] = lcNary;
                            loDr_newrow["vouno"] = 0;
                            loDr_newrow["yearmonth"] = "0";
                            loDr_newrow["accno"] = Convert.ToString(loDt_xml.Rows[lnNo]["AccountName"]);
                            loDr_newrow["booktype"] = "J";
                            loDr_newrow["chargecode"] = tcSgstchargecode;
                            loDr_newrow["exchcode"] = tcExchcode;
                            loDr_newrow["amount"] = Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["SGSTAMT"]));
                            loDr_newrow["drcr"] = "C";

                            loDr_newrow["narration"] = tcNarration1;
                            loDr_newrow["narration2"] = tcNarration2;
                            loDr_newrow["narration3"] = tcNarration3;
                            loDr_newrow["narration4"] = tcNarration4;
                            loDr_newrow["narration5"] = 17;
                            loDr_newrow["recdpay"] = 0;
                            loDr_newrow["penalintamt"] = 0;
                            loDr_newrow["modifiedcount"] = 0;
                            loDr_newrow["availablebalance"] = 1;
                            loDr_newrow["branchcode"] = 0;
                            loDt_working.Rows.Add(loDr_newrow);

                        }
                        // Same pattern, using IGSTAMT and tcIgstchargecode.
                        if (Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["IGSTAMT"])) > 0)
                        {
                            loDr_newrow = loDt_working.NewRow();
                            loDr_newrow["trandate"] = tdJvdate;

                            loDr_newrow["refno"] = lcNary;
                            loDr_newrow["vouno"] = 0;
                            loDr_newrow["yearmonth"] = "0";
                            loDr_newrow["accno"] = Convert.ToString(loDt_xml.Rows[lnNo]["AccountName"]);
                            loDr_newrow["booktype"] = "J";
                            loDr_newrow["chargecode"] = Convert.ToString(loDt_xml.Rows[lnNo]["CHARGECODE"]);
                            loDr_newrow["exchcode"] = tcExchcode;
                            loDr_newrow["amount"] = Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["IGSTAMT"]));
                            loDr_newrow["drcr"] = "D";

                            loDr_newrow["narration"] = tcNarration1;
                            loDr_newrow["narration2"] = tcNarration2;
                            loDr_newrow["narration3"] = tcNarration3;
                            loDr_newrow["narration4"] = tcNarration4;
                            loDr_newrow["narration5"] = 17;
                            loDr_newrow["recdpay"] = 0;
                            loDr_newrow["penalintamt"] = 0;
                            loDr_newrow["modifiedcount"] = 0;
                            loDr_newrow["availablebalance"] = 1;
                            loDr_newrow["branchcode"] = 0;
                            loDt_working.Rows.Add(loDr_newrow);

                            loDr_newrow = loDt_working.NewRow();
                            loDr_newrow["trandate"] = tdJvdate;
                            loDr_newrow["refno"] = lcNary;
                            loDr_newrow["vouno"] = 0;
                            loDr_newrow["yearmonth"] = "0";
                            loDr_newrow["accno"] = Convert.ToString(loDt_xml.Rows[lnNo]["AccountName"]);
                            loDr_newrow["booktype"] = "J";
                            loDr_newrow["chargecode"] = tcIgstchargecode;
                            loDr_newrow["exchcode"] = tcExchcode;
                            loDr_newrow["amount"] = Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["IGSTAMT"]));
                            loDr_newrow["drcr"] = "C";

                            loDr_newrow["narration"] = tcNarration1;
                            loDr_newrow["narration2"] = tcNarration2;
                            loDr_newrow["narration3"] = tcNarration3;
                            loDr_newrow["narration4"] = tcNarration4;
                            loDr_newrow["narration5"] = 17;
                            loDr_newrow["recdpay"] = 0;
                            loDr_newrow["penalintamt"] = 0;
                            loDr_newrow["modifiedcount"] = 0;
                            loDr_newrow["availablebalance"] = 1;
                            loDr_newrow["branchcode"] = 0;
                            loDt_working.Rows.Add(loDr_newrow);
                        }
                        // Same pattern, using UGSTAMT and tcUgstchargecode.
                        if (Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["UGSTAMT"])) > 0)
                        {
                            loDr_newrow = loDt_working.NewRow();
                            loDr_newrow["trandate"] = tdJvdate;
                            loDr_newrow["refno"] = lcNary;
                            loDr_newrow["vouno"] = 0;
                            loDr_newrow["yearmonth"] = "0";
                            loDr_newrow["accno"] = Convert.ToString(loDt_xml.Rows[lnNo]["AccountName"]);
                            loDr_newrow["booktype"] = "J";
                            loDr_newrow["chargecode"] = Convert.ToString(loDt_xml.Rows[lnNo]["CHARGECODE"]);
                            loDr_newrow["exchcode"] = tcExchcode;
                            loDr_newrow["amount"] = Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["UGSTAMT"]));
                            loDr_newrow["drcr"] = "D";

                            loDr_newrow["narration"] = tcNarration1;
                            loDr_newrow["narration2"] = tcNarration2;
                            loDr_newrow["narration3"] = tcNarration3;
                            loDr_newrow["narration4"] = tcNarration4;
                            loDr_newrow["narration5"] = 17;
                            loDr_newrow["recdpay"] = 0;
                            loDr_newrow["penalintamt"] = 0;
                            loDr_newrow["modifiedcount"] = 0;
                            loDr_newrow["availablebalance"] = 1;
                            loDr_newrow["branchcode"] = 0;
                            loDt_working.Rows.Add(loDr_newrow);

                            loDr_newrow = loDt_working.NewRow();
                            loDr_newrow["trandate"] = tdJvdate;
                            loDr_newrow["refno"] = lcNary;
                            loDr_newrow["vouno"] = 0;
                            loDr_newrow["yearmonth"] = "0";
                            loDr_newrow["accno"] = Convert.ToString(loDt_xml.Rows[lnNo]["AccountName"]);
                            loDr_newrow["booktype"] = "J";
                            loDr_newrow["chargecode"] = tcUgstchargecode;
                            loDr_newrow["exchcode"] = tcExchcode;
                            loDr_newrow["amount"] = Math.Abs(Convert.ToDouble(loDt_xml.Rows[lnNo]["UGSTAMT"]));
                            loDr_newrow["drcr"] = "C";
                            loDr_newrow["narration"] = tcNarration1;
                            loDr_newrow["narration2"] = tcNarration2;
                            loDr_newrow["narration3"] = tcNarration3;
                            loDr_newrow["narration4"] = tcNarration4;
                            loDr_newrow["narration5"] = 17;
                            loDr_newrow["recdpay"] = 0;
                            loDr_newrow["penalintamt"] = 0;
                            loDr_newrow["modifiedcount"] = 0;
                            loDr_newrow["availablebalance"] = 1;
                            loDr_newrow["branchcode"] = 0;
                            loDt_working.Rows.Add(loDr_newrow);

                        }
                    }
                }
                if (loDt_working.Rows.Count == 0)
                {
                    loldclasslibrary.gcErrormessage = "There is no rows to process";
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return null;
                }
                // On success, the message holds the total row count. That count includes any rows
                // the grouped query returned as well as the generated journal lines.
                loldclasslibrary.gcErrormessage = "Records found " + loDt_working.Rows.Count.ToString();

                // The connection is closed even on success, so the returned table is used without
                // it.
                if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loldclasslibrary.gcConn.Close();
                }
                return loDt_working;

            }

            catch (Exception loError)
            {
                lnErrpos = 0;
                // Without RegexOptions.Multiline, $ matches only at the end of the trace, so this
                // test asks whether the last stack frame ends with a line number. If the trace has
                // no line information, lnErrpos stays 0.
                if (Regex.IsMatch(loError.StackTrace, @":line (\d+)$") == true)
                {
                    if (Regex.Match(loError.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        // The number is taken from the digits that follow the first ":line " in
                        // the stack trace.
                        int.TryParse(Regex.Match(loError.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrpos);
                    }
                }

                // The message has the form "error - <exception message>", then a new line, then "
                // -  in Method Updateprintingcharges at line number N". Callers see this text
                // after the method returns null.
                loldclasslibrary.gcErrormessage = "error - " + loError.Message + Environment.NewLine + " - " + " in Method " + MethodInfo.GetCurrentMethod().Name + " at line number " + lnErrpos;
                if (loTran != null)
                { if (loTran.Connection != null) { loTran.Rollback(); } }
                if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loldclasslibrary.gcConn.Close();
                }
                // The error log gets the method name, the stack trace, the message built above and
                // the firm number. The user id and login IP address are joined into one argument
                // with no separator.
                loldclasslibrary.WriteToErrorLog(MethodInfo.GetCurrentMethod().Name, loError.StackTrace, loldclasslibrary.gcErrormessage, loldclasslibrary.gcFirmnumber, loldclasslibrary.gcUserid + loldclasslibrary.gcLoginipaddress, "");

                // Any exception thrown after the checks ends here. This includes a missing XML
                // column, an amount that is not numeric, no serial row and a failed query. The
                // connection is closed and the caller gets null.
                return null;
            }
        }
    }
}
