/*
 * Builds depository instruction text files from a table of transfer rows read from an XML file,
 * and returns a DataTable that lists every file it created. It first checks the open connection,
 * the process bitness, the input file and an optional signing certificate. It then loads the slip
 * books through getslipbook and counts the rows with a nonzero quantity. One output layout is
 * chosen from the depository, POA depository, tnSpicePoa, tnDirectexport and tcPoadpid arguments;
 * several layouts first take the next slip number from booktypemast and commit that update before
 * writing header, detail and footer lines. Failures return null with the reason in
 * loVelmera.gcErrormessage, and every failure exit after the first check closes the shared
 * connection.
 */
using System;
using System.IO;
using System.Data;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using Chilkat;

namespace Poatoobligation
{
    public partial class poainstructions
    {
        /// <summary>
        /// Returns loDatatable1: the rows of the accountmaster query plus one row per output file,
        /// with its path in filename and totalcount set to 0. On failure it returns null and leaves
        /// the reason in loVelmera.gcErrormessage. When every input row has a zero quantity, no
        /// file is made and the table comes back without file rows. On success the connection stays
        /// open for the caller.
        /// </summary>
        public DataTable Poatobenexport(string tcCertificateSubject, Velmera.ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon, string tcDpid, string tcDepository, string tcPoadepository, string tcPoaXmlfile, DateTime tdExecutiondate, string tcExchangecode, string tcBooktype, string tcBooktypecode, int tnSettlement, string tcExchangeOperation, int tnSpicePoa, long tnChequeno, string tcPoadpid, int tnDirectexport, int tnNsdledpm, string tcDpcode, int tnSettlementPocket, string tcFilepath, string tcReasoncode, string tcReasondesc, int tnPhysicaltransfer, int tnPrefixformat, string tcPrefix, string tcPoadpcode)
        {
            // A single command object is reused by every slip-book update in the branches below.
            // Each use clears the parameters before adding new ones, so one branch's values cannot
            // leak into the next statement.
            OracleCommand loCommand = loVelmera.gcConn.CreateCommand();
            // Held at method scope so the catch block can attempt a rollback of whichever
            // slip-book transaction was started last.
            OracleTransaction loTransaction = null;
            DataTable loDatatable = new DataTable();
            // This is the table returned to the caller: the schema comes from the accountmaster
            // query, and rows for the generated files are appended as the branches create them.
            DataTable loDatatable1 = new DataTable();
            DataRow loDatarow;// hold the values of result
            // The main output writer. It is closed on each exit path and once more after the
            // branch chain; a second Close on a StreamWriter has no effect.
            StreamWriter loFilewrite = null;
            // This writer is used only by the REJECT layout, which writes two files side by side;
            // the catch block closes it along with loFilewrite.
            StreamWriter loFilewrite1 = null;

            string lcQuery/*Hold the oracle query */, lcIncrement, lcDepository, lcCertificatesubject, lcPoadepository, lcPoaexecutiondate, lcLodgingno, lcCurdate;
            int lnCounter, lnSrno, lnCntr, lnCnt;
            double lnQty, lnSettlemntno;
            DataRow loDrincrement;
            string lcIsin, lcOutfilenamebr, lcOutfilenamebr1, lcQty, lcFileName;
            long lnChequeno, lnInstructionref;
            int lnProcessed, lnFilecount, lnSlipcounter;
            string lcInstructionref, lcBatchno, lcSrno, lcHeaderref, lcFiledate, lcCountchar, lcQtychar;
            DataTable dtSequence;
            bool llAuthenticate;
            string lcphy, lcReasondesc;
            Crypt2 lcCrypt;
            Cert lcCert;
            bool llSuccess;
            DateTime ldValidToDate;
            DataTable dotValidatedata;
            string lcSlipref, lcUsername, lcSchemename, lcSequencequery, lcSequence, lcFiletype, lcPrefixcheque, lcSettlementref;
            int lnSequence;
            try
            {
                // The connection must already be open when the method is called. This is the only
                // failure exit that does not close it, since there is nothing to close.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {

                    loVelmera.gcErrormessage = "Unable to Connect Server..";
                    return null;

                }

                // A 32-bit process running on a 64-bit system is refused, and the connection is
                // closed before returning. On a 32-bit system the process check is skipped and the
                // export goes on.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    // OS is 64-bit
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "You Must Use 64-Bitsoftware to Select the Client ..";

                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }

                }

                // The instruction file is looked up by the path as given. When it is absent, the
                // message names that path and the call ends before anything is read.
                if (System.IO.File.Exists(tcPoaXmlfile) == false)
                {
                    loVelmera.gcErrormessage = "Instructionfile With Given Name " + tcPoaXmlfile + " Not Found";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                //read instructionfile 
                loDatatable.ReadXml(tcPoaXmlfile);

                // An input file that parses but holds no rows ends the call here, before any
                // database query or file work.
                if (loDatatable.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "No Instructions Found..";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                lcQuery = string.Empty;
                lcQuery = "SELECT acmt_dptype FROM ";
                lcQuery += "accountmaster where acmt_firm_id =foracmt_dpid ='null' ";
                lcQuery += "and acmt_accountno =foracmt_benaccno";
                // The adapter is stored on loVelmera.moDataadapter, so the object keeps this
                // adapter after the call. The filled table gains two columns, filename and
                // totalcount, and each branch then adds one row per file it creates.
                loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loDatatable1);
                loDatatable1.Columns.Add("filename", typeof(string));
                loDatatable1.Columns.Add("totalcount", typeof(int));

                lcIncrement = string.Empty;
                bool llCreatedirectory = loVelmera.Createdirectory(tcFilepath);
                // A blank tcFilepath sends all outputs under the folder from Path.GetTempPath(),
                // which ends with a separator. Otherwise the trimmed tcFilepath becomes the base
                // folder, lcIncrement. Each branch builds its own path from this base.
                if (tcFilepath.Trim() == "")
                {
                    lcIncrement = Path.GetTempPath();

                }
                else
                {
                    lcIncrement = tcFilepath.Trim();
                }
                // All locals are given starting values here because C# requires a local to be
                // assigned before it is read, and several are read in more than one branch.
                lcDepository = string.Empty;
                lcCertificatesubject = string.Empty;
                lcPoadepository = string.Empty;
                lcPoaexecutiondate = string.Empty;
                lcLodgingno = string.Empty;
                lcCurdate = string.Empty;
                lnCounter = 0;
                lnQty = 0;
                lnSrno = 0;
                loDrincrement = null;
                lnSettlemntno = 0;
                lcIsin = string.Empty;
                lcOutfilenamebr = string.Empty;
                lnChequeno = 0;
                lcQty = string.Empty;
                lcFileName = string.Empty;
                lcOutfilenamebr1 = string.Empty;
                lnProcessed = 0;
                lnFilecount = 0;
                lnInstructionref = 0;
                lcInstructionref = string.Empty;
                lcBatchno = string.Empty;
                lcSrno = string.Empty;
                dtSequence = null;
                lcHeaderref = string.Empty;
                lcFiledate = string.Empty;
                lcCountchar = string.Empty;
                lcQtychar = string.Empty;
                llAuthenticate = false;
                lcphy = string.Empty;
                lcReasondesc = string.Empty;

                // lcphy is two characters wide: "N " when tnPhysicaltransfer is 1, otherwise "Y ".
                // It appears only in the eDPM detail lines of the CVL layouts, where tnNsdledpm is
                // 1.
                lcphy = (tnPhysicaltransfer == 1 ? "N " : "Y ");

                // The reason text is padded to at least 22 characters; PadRight does not shorten
                // longer text. The padded value is written only in the eDPM detail line of the CVL
                // direct-export layout.
                lcReasondesc = tcReasondesc.PadRight(22, ' ');

                //'certificate authentication
                if (!String.IsNullOrWhiteSpace(tcCertificateSubject))
                {
                    lcCertificatesubject = tcCertificateSubject.Trim();
                    if (String.IsNullOrWhiteSpace(lcCertificatesubject))
                    {
                        loVelmera.gcErrormessage = "Certificate Subject Not Found In The Input XML File";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }

                    //'unlock component
                    lcCrypt = new Crypt2();
                    // The Chilkat crypto component is unlocked with the key held in gcChilkatkey.
                    // A failed unlock stops the export with a fixed error text and closes the
                    // connection.
                    llAuthenticate = lcCrypt.UnlockComponent(loVelmera.gcChilkatkey);
                    if (!llAuthenticate)
                    {
                        loVelmera.gcErrormessage = "Error 5001";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }

                    //'load certificate
                    lcCert = new Cert();
                    // The certificate is looked up by the untrimmed subject passed in. If it is
                    // not found, the message appends the subject to the text with no separator.
                    llAuthenticate = lcCert.LoadByCommonName(tcCertificateSubject);
                    if (!llAuthenticate)
                    {
                        loVelmera.gcErrormessage = "Given Certificate Subject Not Found So Unable To Authenticate The Input XML File Certificate Subject" + tcCertificateSubject;
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }

                    //'check if expired
                    llSuccess = lcCert.Expired;
                    if (llSuccess)
                    {
                        loVelmera.gcErrormessage = "Given Certificate Is Expired Certificate Subject";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                    // A certificate within 60 days of its end date only sets gcWarningmessage,
                    // formatted as dd/MM/yyyy; the export still runs. For example, a certificate
                    // ending in 45 days warns, while one ending in 90 days does not.
                    ldValidToDate = Convert.ToDateTime(lcCert.GetValidToDt());
                    if (ldValidToDate.AddDays(-60) <= DateTime.Now)
                    {
                        loVelmera.gcWarningmessage = "Given Certificate Expiring On " + ldValidToDate.ToString("dd/MM/yyyy");
                    }
                }

                //'take parms in local variable
                lcDepository = tcDepository;
                lcPoadepository = tcPoadepository;
                // Only a negative tnChequeno is rejected. Zero passes and is written as 0 in the
                // reference fields of the layouts.
                if (tnChequeno < 0)
                {
                    loVelmera.gcErrormessage = "Instructions is required For FD Or BD Depository";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // The execution date is kept in three forms. dd/MM/yyyy is the first form. ddMMyy
                // is used as the lodging number in most layouts. yyyyMMdd is used in the NSDL file
                // names and headers. The CREATE and CONFIRM branches later reassign
                // lcPoaexecutiondate to yyyyMMdd and ddMMyy respectively.
                lcPoaexecutiondate = tdExecutiondate.ToString("dd/MM/yyyy");
                lcLodgingno = tdExecutiondate.ToString("ddMMyy");
                lcCurdate = tdExecutiondate.ToString("yyyyMMdd");

                //'verify book exsistance
                dotValidatedata = loLdAddon.getslipbook(1, 1, tcExchangecode, "", "", loVelmera);
                if (loVelmera.gcErrormessage.Substring(0, 2) != "00")
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The four-column key lets Rows.Find select a book by exchange code, the literal
                // CVL, book type code and mode 1. Each branch that takes a slip number uses
                // exactly that lookup.
                dotValidatedata.PrimaryKey = new DataColumn[] { dotValidatedata.Columns["mast_cd"], dotValidatedata.Columns["bookt_cd"], dotValidatedata.Columns["bookt_book_type"], dotValidatedata.Columns["bookt_mode"] };

                //'get the no of transactions in excel file and total transaction value
                lnCounter = 0;
                lnQty = 0;
                for (lnCnt = 0; lnCnt <= loDatatable.Rows.Count - 1; lnCnt++)
                {
                    if (Convert.ToDouble(loDatatable.Rows[lnCnt]["cuslbenex_security_qty"]) != 0)
                    {
                        if (tcExchangeOperation == "RC")
                        {
                            lnQty = lnQty + (Convert.ToDouble(loDatatable.Rows[lnCnt]["cuslbenex_security_qty"]) * Convert.ToDouble(loDatatable.Rows[lnCnt]["cuslbene_mkt"]));
                        }
                        else
                        {
                            lnQty = lnQty + Convert.ToDouble(loDatatable.Rows[lnCnt]["cuslbenex_security_qty"]);
                        }
                        lnCounter++;
                    }
                }

                // When no row has a nonzero quantity, the whole branch chain is skipped. The call
                // then returns the query rows without any file rows, and gcErrormessage keeps
                // whatever getslipbook left in it.
                if (lnCounter != 0)
                {

                    // tnSpicePoa 1 selects the layout that opens and closes with a fixed start
                    // line, has a 01 control record and an 88 footer. All other layouts are chosen
                    // in the else part from the depository pair, tnDirectexport and tcPoadpid.
                    if (tnSpicePoa == 1)
                    {
                        // A book row that cannot be found stops the export before any database
                        // update is made.
                        loDrincrement = dotValidatedata.Rows.Find(new object[] { tcExchangecode, "CVL", tcBooktypecode, 1 });
                        if (loDrincrement == null)
                        {
                            loVelmera.gcErrormessage = "Question:Book Type For Selected Exchange Doesnot Exsists.";
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                        }

                        //'update slip book
                        lnSettlemntno = Convert.ToInt32(loDrincrement["bookt_start_no"]) + Convert.ToInt32(loDrincrement["bookt_last_no"]);
                        loDrincrement["bookt_last_no"] = Convert.ToInt32(loDrincrement["bookt_last_no"]) + 1;
                        //'transaction started
                        loCommand.CommandType = CommandType.Text;
                        // The update runs in its own transaction and is committed before any input
                        // row is checked. A row rejected in the loop below therefore still uses up
                        // the slip number.
                        loTransaction = loVelmera.gcConn.BeginTransaction();
                        loCommand.Transaction = loTransaction;
                        loCommand.CommandText = "update booktypemast set bookt_last_no=:bookt_last_no ";
                        loCommand.CommandText += "where firm_cd=:firm_cd and mast_cd=:mast_cd ";
                        loCommand.CommandText += "and bookt_book_type = :bookt_book_type ";
                        // Clearing first keeps parameters from an earlier use of the shared
                        // command out of this update.
                        loCommand.Parameters.Clear();
                        loCommand.Parameters.Add("bookt_last_no", Convert.ToDouble(loDrincrement["bookt_last_no"]));
                        loCommand.Parameters.Add("firm_cd", loVelmera.gcFirmnumber);
                        loCommand.Parameters.Add("bookt_cd", tcBooktypecode);
                        loCommand.Parameters.Add("bookt_mode", Convert.ToDouble(loDrincrement["bookt_mode"]));
                        loCommand.Parameters.Add("bookt_book_type", Convert.ToString(loDrincrement["bookt_book_type"]));
                        loCommand.Parameters.Add("mast_cd", Convert.ToString(loDrincrement["mast_cd"]));
                        loCommand.ExecuteNonQuery();
                        loTransaction.Commit();

                        //'create text file
                        lcOutfilenamebr = lcIncrement + "\\" + tcExchangecode.Trim() + "\\" + tcBooktype.Trim() + "\\" + tnSettlement.ToString().Trim() + "\\" + Path.GetRandomFileName() + ".txt";
                        loFilewrite = File.CreateText(lcOutfilenamebr);

                        // The file row is added as soon as the file is opened, before any line is
                        // written. A later failure returns null, so the caller never sees this
                        // partial table.
                        loDatarow = loDatatable1.NewRow();
                        loDatarow["filename"] = lcOutfilenamebr;
                        loDatarow["totalcount"] = 0;
                        loDatatable1.Rows.Add(loDatarow);
                        //'increment line counter for file
                        lnSrno = 1;

                        // The same fixed line is written first and again as the last line of the
                        // file, after the footer.
                        loFilewrite.WriteLine("0000000CVLSTART  NSDL");

                        //'write control record
                        loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(7, '0') + "01" +
                                              Convert.ToString(loDatatable.Rows[0]["cuslbenex_receiver_dpid"]).Trim().ToUpper() +
                                              lnCounter.ToString().Trim().PadLeft(5, '0') + "I_DRCR   ");
                        for (lnCntr = 0; lnCntr <= loDatatable.Rows.Count - 1; lnCntr++)
                        {
                            // A negative quantity ends the export. The file written so far stays
                            // on disk and is closed; the slip number taken above is not given
                            // back.
                            if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) < 0)
                            {
                                loVelmera.gcErrormessage = "Transaction Quantity Is Negative So Unable To Produce Instruction File.";
                                if (loVelmera.gcConn.State == ConnectionState.Open)
                                {
                                    loVelmera.gcConn.Close();
                                }
                                loFilewrite.Close();
                                return null;
                            }

                            // A quantity larger than the absolute balance stops the export and
                            // names the ISIN and the account in the message. Example: quantity 120
                            // against a balance of -100 fails, because 120 > 100. Quantity 80
                            // against the same balance passes.
                            if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) > Math.Abs(Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_balance"])))
                            {
                                loVelmera.gcErrormessage = "Transaction Qty Exceed Balqty For-" + Convert.ToString(loDatatable.Rows[lnCntr]["scrip_isin"]).Trim() + " Benef Acc- " + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_table_no"]).Trim();
                                if (loVelmera.gcConn.State == ConnectionState.Open)
                                {
                                    loVelmera.gcConn.Close();
                                }
                                loFilewrite.Close();
                                return null;
                            }

                            // Rows with zero quantity are skipped entirely: no line is written and
                            // the serial does not advance.
                            if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) != 0)
                            {
                                lcIsin = Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_isin"]);
                                // Only this layout checks for a blank ISIN before writing. A blank
                                // ISIN stops the export with the row's table number in the
                                // message.
                                if (String.IsNullOrWhiteSpace(lcIsin))
                                {
                                    loVelmera.gcErrormessage = "Balance For Following Transaction Is Not Updated " + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbene_table_no"]).Trim();
                                    loFilewrite.Close();
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    return null;
                                }

                                lnChequeno = tnChequeno;
                                // The quantity is scaled by 1000 and left-padded with zeros to 15
                                // characters. Example: 25 becomes 25000 and then 000000000025000.
                                // A quantity of 2.5 becomes 2500.
                                lcQty = (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) * 1000).ToString().Trim();
                                lcQty = lcQty.PadLeft(15, '0');

                                // Detail line: the slip number in 7 digits, then 02I, then the
                                // serial in 5 digits, then the ISIN padded to 12, then the scaled
                                // quantity and the ddMMyy lodging number. These are followed by
                                // the upper-cased tcPoadpid, the beneficiary account, and
                                // tnChequeno padded right to 20. Each line repeats the same cheque
                                // number.
                                loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(7, '0') + "02I" +
                                                      lnSrno.ToString().Trim().PadLeft(5, '0') + "INE_DRCR01" +
                                                      (" ").PadLeft(7, ' ') + lcIsin.Trim().PadRight(12, ' ') + lcQty +
                                                      ("").PadLeft(2, '0') + ("").PadLeft(7, '0') + lcLodgingno +
                                                      tcPoadpid.Trim().ToUpper() +
                                                      Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim() +
                                                      (" ").PadLeft(8, ' ') + (" ").PadLeft(1, ' ') +
                                                      lnChequeno.ToString().Trim().PadRight(20, ' ') + (" ").PadLeft(30, ' '));

                                // The serial advances only for lines actually written. After the
                                // loop, lnSrno minus one equals the number of detail lines.
                                lnSrno++;
                            }
                        }

                        //'write footer
                        if (lnSrno != 1)
                        {
                            // The footer total is lnQty times 1000, padded to 15. Example: lnQty
                            // 15 gives 000000000015000. For the RC operation, lnQty is the sum of
                            // quantity times cuslbene_mkt, so this total can differ from the sum
                            // of the detail quantities.
                            lcQty = (lnQty * 1000).ToString().Trim();
                            lcQty = lcQty.PadLeft(15, '0');
                            loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(7, '0') + "8800000I_DRCR   000000000000" +
                                                 ("").PadLeft(120, '0') + lcQty +
                                                 ("").PadLeft(90, '0') + (" ").PadLeft(7, ' ') +
                                                 lcQty);
                            loFilewrite.WriteLine("0000000CVLSTART  NSDL");
                            loFilewrite.Close();
                            // This message is replaced by the final success text set after the
                            // branch chain, so the caller never sees it.
                            loVelmera.gcErrormessage = "Csv File Generated Successfully";

                        }

                    }
                    else
                    {
                        // Taken when both depositories are CVL and tnDirectexport is 1. Like the
                        // spice layout, this layout takes a new slip number before writing
                        // anything.
                        if (lcPoadepository == "CVL" && lcDepository == "CVL" && tnDirectexport == 1)
                        {
                            loDrincrement = dotValidatedata.Rows.Find(new object[] { tcExchangecode, "CVL", tcBooktypecode, 1 });
                            if (loDrincrement == null)
                            {
                                loVelmera.gcErrormessage = "Question:Book Type For Selected Exchange Doesnot Exsists.";
                                if (loVelmera.gcConn.State == ConnectionState.Open)
                                {
                                    loVelmera.gcConn.Close();
                                }
                                return null;
                            }

                            //'update slip book
                            lnSettlemntno = Convert.ToInt32(loDrincrement["bookt_start_no"]) + Convert.ToInt32(loDrincrement["bookt_last_no"]);
                            loDrincrement["bookt_last_no"] = Convert.ToInt32(loDrincrement["bookt_last_no"]) + 1;

                            //'transaction started
                            loCommand.CommandType = CommandType.Text;
                            loTransaction = loVelmera.gcConn.BeginTransaction();
                            loCommand.Transaction = loTransaction;
                            loCommand.CommandText = "update booktypemast set bookt_last_no=:bookt_last_no ";
                            loCommand.CommandText += "where firm_cd=:firm_cd and mast_cd=:mast_cd ";
                            loCommand.CommandText += "and bookt_book_type = :bookt_book_type ";
                            loCommand.Parameters.Clear();
                            loCommand.Parameters.Add("bookt_last_no", Convert.ToDouble(loDrincrement["bookt_last_no"]));
                            loCommand.Parameters.Add("firm_cd", loVelmera.gcFirmnumber);
                            loCommand.Parameters.Add("bookt_cd", tcBooktypecode);
                            loCommand.Parameters.Add("bookt_mode", Convert.ToDouble(loDrincrement["bookt_mode"]));
                            loCommand.Parameters.Add("bookt_book_type", Convert.ToString(loDrincrement["bookt_book_type"]));
                            loCommand.Parameters.Add("mast_cd", Convert.ToString(loDrincrement["mast_cd"]));
                            loCommand.ExecuteNonQuery();
                            loTransaction.Commit();

                            //'create text file
                            lcOutfilenamebr = lcIncrement + "\\" + tcExchangecode.Trim() + "\\" + tcBooktype.Trim() + "\\" + Convert.ToString(tnSettlement) + "\\" + Path.GetRandomFileName() + ".txt";
                            loFilewrite = File.CreateText(lcOutfilenamebr);

                            loDatarow = loDatatable1.NewRow();
                            loDatarow["filename"] = lcOutfilenamebr;
                            loDatarow["totalcount"] = 0;
                            loDatatable1.Rows.Add(loDatarow);
                            //'header
                            //'increment line counter for file
                            lnSrno = 1;
                            // tnNsdledpm 1 selects the wider eDPM header: an 8-digit slip number,
                            // a "000" filler and a 6-digit count. Otherwise the header uses a
                            // 7-digit slip number, "00" and a 5-digit count. Example: slip 1005
                            // with 3 rows gives 00001005 and 000003, against 0001005 and 00003.
                            // Both forms end with the lodging number and 10 blanks.
                            if (tnNsdledpm == 1)
                            {
                                loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(8, '0') + "00" + tcDpid.Trim().ToUpper() + "000" +
                                                      lnCounter.ToString().Trim().PadLeft(6, '0') + lcLodgingno + (" ").PadLeft(10, ' '));
                            }
                            else
                            {
                                loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(7, '0') + "00" + tcDpid.Trim().ToUpper() + "00" +
                                                      lnCounter.ToString().Trim().PadLeft(5, '0') + lcLodgingno + (" ").PadLeft(10, ' '));
                            }

                            //'detail record
                            for (lnCntr = 0; lnCntr <= loDatatable.Rows.Count - 1; lnCntr++)
                            {
                                // These are the same two row checks as in the spice layout,
                                // applied before any line for the row is written. The open file is
                                // closed on failure.
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) < 0)
                                {
                                    loVelmera.gcErrormessage = "Transaction Quantity Is Negative So Unable To Produce Instruction File.";
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) > Math.Abs(Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_balance"])))
                                {
                                    loVelmera.gcErrormessage = "Transaction Qty Exceed Balqty For-" + Convert.ToString(loDatatable.Rows[lnCntr]["scrip_isin"]).Trim() + " Benef Acc- " + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_table_no"]).Trim();
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }

                                // Zero-quantity rows are skipped, and unlike the spice layout, a
                                // blank ISIN is written as blanks rather than rejected.
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) != 0)
                                {
                                    lcIsin = Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_isin"]);

                                    // eDPM detail lines widen the quantity field to 18 characters.
                                    // Example: 25 becomes 000000000000025000.
                                    if (tnNsdledpm == 1)
                                    {
                                        lnChequeno = tnChequeno;
                                        lcQty = (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) * 1000).ToString().Trim();
                                        lcQty = lcQty.PadLeft(18, '0');
                                        // This eDPM line places tcPrefix (4 characters) and
                                        // tnChequeno (8 digits) near the front. It writes NSE when
                                        // tnPrefixformat is 0 and NSCCL otherwise, then lcphy, the
                                        // account padded to 8, the ISIN and the quantity. The
                                        // depository prefix column is used as is when non-blank;
                                        // otherwise tcPoadpcode padded to 8 is used. When tcPrefix
                                        // is non-blank the row count follows in 6 digits;
                                        // otherwise 7 blanks are written. The line closes with the
                                        // reason code, DP id and code, the 35-character
                                        // prefix-and-cheque reference, lcReasondesc and trailing
                                        // blanks.
                                        loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(8, '0') + "02"
                                                + lnSrno.ToString().Trim().PadLeft(6, '0') + " "
                                                + tcPrefix.Trim().PadRight(4, ' ') + tnChequeno.ToString().Trim().PadLeft(8, '0')
                                                + (tnPrefixformat == 0 ? "NSE" : "NSCCL") + lcphy
                                                + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim().PadLeft(8, '0')
                                                + lcIsin.Trim().PadRight(12, ' ') + lcQty + "    "
                                                + (!String.IsNullOrEmpty(Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_depository_prefix"]).Trim()) ? Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_depository_prefix"]).Trim() : tcPoadpcode.Trim().PadRight(8, ' '))
                                                + ("").PadLeft(2, '0') + ("").PadLeft(7, '0')
                                                + (!String.IsNullOrWhiteSpace(tcPrefix) ? Convert.ToString(lnCounter).Trim().PadLeft(6, '0') : (" ").PadLeft(7, ' '))
                                                + lcLodgingno + (" ").PadLeft(4, ' ') + tcReasoncode.PadLeft(2, '0')
                                                + tcDpid.Trim().ToUpper() + tcDpcode.Trim().ToUpper() + "NSDL"
                                                + (" ").PadLeft(8, ' ') + (" ").PadLeft(17, ' ')
                                                + (tcPrefix.Trim().PadRight(4, ' ') + lnChequeno.ToString().Trim()).PadRight(35, ' ')
                                                + ("").PadLeft(50, '0') + (" ").PadLeft(50, ' ') + lcReasondesc
                                                + (" ").PadLeft(12, ' ') + "NSDL" + (" ").PadLeft(24, ' ') + (" ").PadLeft(400, ' '));
                                    }
                                    else
                                    {
                                        lnChequeno = tnChequeno;
                                        lcQty = (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) * 1000).ToString().Trim();
                                        lcQty = lcQty.PadLeft(15, '0');
                                        // The non-eDPM detail line uses a 7-digit slip number, a
                                        // 5-digit serial, the account padded to 8, the ISIN padded
                                        // to 12 and the quantity padded to 15. These are followed
                                        // by the lodging number, DP id and code, the NSDL tag and
                                        // the cheque number padded right to 20.
                                        loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(7, '0') + "02"
                                                + lnSrno.ToString().Trim().PadLeft(5, '0') + " " + (" ").PadLeft(7, ' ')
                                                + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim().PadLeft(8, '0')
                                                + lcIsin.Trim().PadRight(12, ' ') + lcQty + (" ").PadLeft(10, ' ')
                                                + ("").PadLeft(2, '0') + ("").PadLeft(7, '0') + lcLodgingno + (" ").PadLeft(6, ' ')
                                                + tcDpid.Trim().ToUpper() + tcDpcode.Trim().ToUpper() + "NSDL"
                                                + (" ").PadLeft(8, ' ') + (" ").PadLeft(9, ' ')
                                                + lnChequeno.ToString().Trim().PadRight(20, ' ')
                                                + ("").PadLeft(35, '0') + (" ").PadLeft(73, ' '));
                                    }
                                    lnSrno++;
                                }
                            }

                            //'write footer
                            if (lnSrno != 1)
                            {
                                // The eDPM footer is record type 99 with zero-filled groups. The
                                // 18-character scaled total appears after the fourth group and
                                // again at the end of the line.
                                if (tnNsdledpm == 1)
                                {
                                    lcQty = (lnQty * 1000).ToString().Trim();
                                    lcQty = lcQty.PadLeft(18, '0');
                                    loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(8, '0') + "99" +
                                                          ("").PadLeft(18, '0') + ("").PadLeft(18, '0') +
                                                          ("").PadLeft(15, '0') + lcQty +
                                                          ("").PadLeft(18, '0') + ("").PadLeft(18, '0') + ("").PadLeft(18, '0') +
                                                          ("").PadLeft(90, '0') + ("").PadLeft(18, '0') + ("").PadLeft(18, '0') +
                                                          ("").PadLeft(36, '0') + ("").PadLeft(90, '0') + ("").PadLeft(54, '0') +
                                                          (" ").PadLeft(30, ' ') + lcQty);
                                }
                                else
                                {
                                    // The non-eDPM footer uses 15-character groups. The scaled
                                    // total sits in the fourth group and again at the end of the
                                    // line.
                                    lcQty = (lnQty * 1000).ToString().Trim();
                                    lcQty = lcQty.PadLeft(15, '0');
                                    loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(7, '0') + "99" +
                                                          ("").PadLeft(15, '0') + ("").PadLeft(15, '0') + ("").PadLeft(15, '0') +
                                                          lcQty +
                                                          ("").PadLeft(15, '0') + ("").PadLeft(15, '0') + ("").PadLeft(15, '0') +
                                                          ("").PadLeft(75, '0') + ("").PadLeft(15, '0') + ("").PadLeft(15, '0') +
                                                          ("").PadLeft(120, '0') + ("").PadLeft(270, '0') +
                                                          (" ").PadLeft(30, ' ') + lcQty);
                                }
                            }

                            //'close file
                            if (loFilewrite != null)
                            {
                                loFilewrite.Close();
                            }
                            loVelmera.gcErrormessage = "CSV File Generated Successfully";
                        }
                        else if (lcPoadepository == "CVL" && lcDepository == "NSDL")
                        {
                            loDrincrement = dotValidatedata.Rows.Find(new object[] { tcExchangecode, "CVL", tcBooktypecode, 1 });
                            if (loDrincrement == null)
                            {
                                loVelmera.gcErrormessage = "Question:Book Type For Selected Exchange Doesnot Exsists.";
                                if (loVelmera.gcConn.State == ConnectionState.Open)
                                {
                                    loVelmera.gcConn.Close();
                                }
                                return null;
                            }

                            //'update slip book
                            lnSettlemntno = Convert.ToInt32(loDrincrement["bookt_start_no"]) + Convert.ToInt32(loDrincrement["bookt_last_no"]);
                            loDrincrement["bookt_last_no"] = Convert.ToInt32(loDrincrement["bookt_last_no"]) + 1;

                            //'transaction started
                            loCommand.CommandType = CommandType.Text;
                            loTransaction = loVelmera.gcConn.BeginTransaction();
                            loCommand.Transaction = loTransaction;
                            loCommand.CommandText = "update booktypemast set bookt_last_no=:bookt_last_no ";
                            loCommand.CommandText += "where firm_cd=:firm_cd and mast_cd=:mast_cd ";
                            loCommand.CommandText += "and bookt_book_type = :bookt_book_type ";
                            loCommand.Parameters.Clear();
                            loCommand.Parameters.Add("bookt_last_no", Convert.ToDouble(loDrincrement["bookt_last_no"]));
                            loCommand.Parameters.Add("firm_cd", loVelmera.gcFirmnumber);
                            loCommand.Parameters.Add("bookt_cd", tcBooktypecode);
                            loCommand.Parameters.Add("bookt_mode", Convert.ToDouble(loDrincrement["bookt_mode"]));
                            loCommand.Parameters.Add("bookt_book_type", Convert.ToString(loDrincrement["bookt_book_type"]));
                            loCommand.Parameters.Add("mast_cd", Convert.ToString(loDrincrement["mast_cd"]));
                            loCommand.ExecuteNonQuery();
                            loTransaction.Commit();

                            //'create text file
                            lcOutfilenamebr = lcIncrement + "\\" + tcExchangecode.Trim() + "\\" + tcBooktype.Trim() + "\\" + tnSettlement.ToString() + "\\" + Path.GetRandomFileName() + ".txt";
                            loFilewrite = File.CreateText(lcOutfilenamebr);
                            loDatarow = loDatatable1.NewRow();
                            loDatarow["filename"] = lcOutfilenamebr;
                            loDatarow["totalcount"] = 0;
                            loDatatable1.Rows.Add(loDatarow);

                            //'header
                            //'increment line counter for file
                            lnSrno = 1;
                            if (tnNsdledpm == 1)
                            {
                                // The eDPM header here carries tcPoadpid where the CVL direct
                                // layout carries tcDpid. The widths are unchanged: 8-digit slip
                                // number and 6-digit count.
                                loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(8, '0') + "00" + tcPoadpid.Trim().ToUpper() + "000" + lnCounter.ToString().Trim().PadLeft(6, '0') + lcLodgingno + (" ").PadLeft(10, ' '));
                            }
                            else
                            {
                                loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(7, '0') + "00" + tcPoadpid.Trim().ToUpper() + "00" + lnCounter.ToString().Trim().PadLeft(5, '0') + lcLodgingno + (" ").PadLeft(10, ' '));
                            }

                            //'detail record
                            for (lnCntr = 0; lnCntr <= loDatatable.Rows.Count - 1; lnCntr++)
                            {
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) < 0)
                                {
                                    loVelmera.gcErrormessage = "Transaction Quantity Is Negative So Unable To Produce Instruction File.";
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) > Math.Abs(Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_balance"])))
                                {
                                    loVelmera.gcErrormessage = "Transaction Qty Exceed Balqty For-" + Convert.ToString(loDatatable.Rows[lnCntr]["scrip_isin"]).Trim() + " Benef Acc- " + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_table_no"]).Trim();
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) != 0)
                                {
                                    lcIsin = Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_isin"]);
                                    if (tnNsdledpm == 1)
                                    {
                                        lnChequeno = tnChequeno;
                                        lcQty = (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) * 1000).ToString().Trim();
                                        lcQty = lcQty.PadLeft(18, '0');
                                        // Compared with the CVL direct eDPM line, this line writes
                                        // a fixed "N " and 8 blanks where that line had the
                                        // depository prefix. It adds the row count padded to 6 on
                                        // every line, trims the reason code, and appends tcPoadpid
                                        // after the NSDL tag.
                                        loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(8, '0') + "02" +
                                                              lnSrno.ToString().Trim().PadLeft(6, '0') + " " +
                                                              tcPrefix.Trim().PadRight(4, ' ') +
                                                              tnChequeno.ToString().Trim().PadLeft(8, '0') +
                                                              (tnPrefixformat == 0 ? "NSE" : "NSCCL") + lcphy +
                                                              Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim().PadLeft(8, '0') +
                                                              lcIsin.Trim().PadRight(12, ' ') + lcQty + "N " + (" ").PadLeft(8, ' ') +
                                                              ("").PadLeft(2, '0') + ("").PadLeft(7, '0') +
                                                              lnCounter.ToString().PadLeft(6, '0') + lcLodgingno +
                                                              tcReasoncode.Trim().PadLeft(2, '0') + (" ").PadLeft(4, ' ') +
                                                              tcDpid.Trim().ToUpper() + tcDpcode.Trim().ToUpper() + "NSDL" + tcPoadpid.Trim().ToUpper() +
                                                              (" ").PadLeft(17, ' ') + lnChequeno.ToString().Trim().PadRight(35, ' ') +
                                                              ("").PadLeft(50, '0') + (" ").PadLeft(84, ' ') + "NSDL" + (" ").PadLeft(24, ' '));

                                    }
                                    else
                                    {
                                        lnChequeno = tnChequeno;
                                        lcQty = (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) * 1000).ToString().Trim();
                                        lcQty = lcQty.PadLeft(15, '0');
                                        // The non-eDPM line here also writes the 6-digit row count
                                        // after the zero fillers, and it puts tcPoadpid after the
                                        // NSDL tag.
                                        loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(7, '0') + "02" +
                                                              lnSrno.ToString().Trim().PadLeft(5, '0') + " " +
                                                              (" ").PadLeft(7, ' ') + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim().PadLeft(8, '0') +
                                                              lcIsin.Trim().PadRight(12, ' ') + lcQty + (" ").PadLeft(10, ' ') +
                                                              ("").PadLeft(2, '0') + ("").PadLeft(7, '0') +
                                                              lnCounter.ToString().PadLeft(6, '0') + lcLodgingno + (" ").PadLeft(6, ' ') +
                                                              tcDpid.Trim().ToUpper() + tcDpcode.Trim().ToUpper() + "NSDL" + tcPoadpid.Trim().ToUpper() +
                                                              (" ").PadLeft(9, ' ') + lnChequeno.ToString().Trim().PadRight(20, ' ') +
                                                              ("").PadLeft(35, '0') + (" ").PadLeft(73, ' '));

                                    }
                                    lnSrno++;
                                }
                            }

                            //'write foooter
                            if (lnSrno != 1)
                            {
                                // The eDPM footer puts the scaled total later in the line than the
                                // CVL direct footer does, after nine zero groups. It is repeated
                                // at the end.
                                if (tnNsdledpm == 1)
                                {
                                    lcQty = (lnQty * 1000).ToString().Trim();
                                    lcQty = lcQty.PadLeft(18, '0');
                                    loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(8, '0') + "99" +
                                                          ("").PadLeft(18, '0') + ("").PadLeft(18, '0')
                                                          + ("").PadLeft(15, '0') + ("").PadLeft(18, '0')
                                                          + ("").PadLeft(18, '0') + ("").PadLeft(18, '0')
                                                          + ("").PadLeft(18, '0') + ("").PadLeft(90, '0') +
                                                          ("").PadLeft(18, '0') + lcQty + ("").PadLeft(36, '0')
                                                          + ("").PadLeft(90, '0') + ("").PadLeft(54, '0') +
                                                          ("").PadLeft(30, ' ') + lcQty);
                                }
                                else
                                {
                                    lcQty = (lnQty * 1000).ToString().Trim();
                                    lcQty = lcQty.PadLeft(15, '0');
                                    // In the non-eDPM footer, the scaled total comes after the
                                    // ninth 15- or 75-character group rather than in the fourth.
                                    loFilewrite.WriteLine(lnSettlemntno.ToString().Trim().PadLeft(7, '0') + "99" +
                                                          ("").PadLeft(15, '0') + ("").PadLeft(15, '0') +
                                                          ("").PadLeft(15, '0') + ("").PadLeft(15, '0') +
                                                          ("").PadLeft(15, '0') + ("").PadLeft(15, '0') +
                                                          ("").PadLeft(15, '0') + ("").PadLeft(75, '0') +
                                                          ("").PadLeft(15, '0') + lcQty + ("").PadLeft(120, '0') + ("").PadLeft(270, '0') +
                                                          ("").PadLeft(30, ' ') + lcQty);
                                }
                            }

                            //'close file
                            if (loFilewrite != null)
                            {
                                loFilewrite.Close();
                            }
                            loVelmera.gcErrormessage = "CSV File Generated Successfully";
                        }
                        else if (tcPoadpid.Trim() == "CREATE")
                        {
                            //'create text file
                            lcOutfilenamebr = lcIncrement + "\\" + tcExchangecode.Trim() + "\\" + tcBooktype.Trim() + "\\" + tnSettlement.ToString().Trim() + "\\" + Path.GetRandomFileName() + ".txt";
                            loFilewrite = File.CreateText(lcOutfilenamebr);
                            loDatarow = loDatatable1.NewRow();
                            loDatarow["filename"] = lcOutfilenamebr;
                            loDatarow["totalcount"] = 0;
                            loDatatable1.Rows.Add(loDatarow);
                            lnSrno = 1;
                            // lcPoaexecutiondate is switched to yyyyMMdd for this layout, and the
                            // header is "00", tcDpid, then the count padded to 8, then that date.
                            // Example: 3 rows give 00 + DP id + 00000003 + date.
                            lcPoaexecutiondate = tdExecutiondate.ToString("yyyyMMdd");
                            loFilewrite.WriteLine(("").PadLeft(2, '0') + tcDpid.Trim() + lnCounter.ToString().Trim().PadLeft(8, '0') + lcPoaexecutiondate);

                            // The cheque number starts at tnChequeno and increases in the loop
                            // below, once for every 99 lines.
                            lnChequeno = tnChequeno;
                            for (lnCntr = 0; lnCntr <= loDatatable.Rows.Count - 1; lnCntr++)
                            {
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) < 0)
                                {
                                    loVelmera.gcErrormessage = "Transaction Quantity Is Negative So Unable To Produce Instruction File.";
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) > Math.Abs(Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_balance"])))
                                {
                                    loVelmera.gcErrormessage = "Transaction Qty Exceed Balqty For-" + Convert.ToString(loDatatable.Rows[lnCntr]["scrip_isin"]).Trim() + " Benef Acc- " + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_table_no"]).Trim();
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) != 0)
                                {
                                    lcIsin = Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_isin"]);
                                    lcQty = (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) * 1000).ToString().Trim();
                                    lcQty = lcQty.PadLeft(15, '0');

                                    // Detail line: "000", then the cheque number padded right to
                                    // 12, then the 2-digit serial, then zero fillers, then the
                                    // account padded to 8, then the upper-cased tcPoadpid, then
                                    // the ISIN, then the scaled quantity and the yyyyMMdd date.
                                    loFilewrite.WriteLine("000"
                                                            + lnChequeno.ToString().Trim().PadRight(12, ' ')
                                                            + lnSrno.ToString().Trim().PadLeft(2, '0')
                                                            + ("").PadLeft(7, '0')
                                                            + ("").PadLeft(2, '0')
                                                            + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim().PadLeft(8, '0')
                                                            + tcPoadpid.Trim().ToUpper()
                                                            + lcIsin.Trim().PadRight(12, ' ')
                                                            + lcQty
                                                            + lcPoaexecutiondate);
                                    lnSrno++;
                                    // The serial runs from 1 to 99 for each cheque number. After
                                    // the 99th line it resets to 1 and the cheque number goes up
                                    // by one. Example: 150 rows from cheque 500 put rows 1 to 99
                                    // on cheque 500 with serials 01 to 99, and rows 100 to 150 on
                                    // cheque 501 with serials 01 to 51.
                                    if (lnSrno == 100)
                                    {
                                        lnSrno = 1;
                                        lnChequeno++;
                                    }
                                }
                            }

                            //'close file
                            if (loFilewrite != null)
                            {
                                loFilewrite.Close();
                            }
                            loVelmera.gcErrormessage = "CSV File Generated Successfully";
                        }
                        else if (tcPoadpid.Trim() == "CREATE" || tcPoadpid.Trim() == "REJECT")
                        {
                            loDrincrement = dotValidatedata.Rows.Find(new object[] { tcExchangecode, "CVL", tcBooktypecode, 1 });
                            if (loDrincrement == null)
                            {
                                loVelmera.gcErrormessage = "Question:Book Type For Selected Exchange Doesnot Exsists.";
                                if (loVelmera.gcConn.State == ConnectionState.Open)
                                {
                                    loVelmera.gcConn.Close();
                                }
                                return null;
                            }

                            //'update slip book
                            lnSettlemntno = Convert.ToInt32(loDrincrement["bookt_start_no"]) + Convert.ToInt32(loDrincrement["bookt_last_no"]);
                            loDrincrement["bookt_last_no"] = Convert.ToInt32(loDrincrement["bookt_last_no"]) + 1;

                            //'transaction started
                            loCommand.CommandType = CommandType.Text;
                            loTransaction = loVelmera.gcConn.BeginTransaction();
                            loCommand.Transaction = loTransaction;
                            loCommand.CommandText = "update booktypemast set bookt_last_no=:bookt_last_no ";
                            loCommand.CommandText += "where firm_cd=:firm_cd and mast_cd=:mast_cd ";
                            loCommand.CommandText += "and bookt_book_type = :bookt_book_type ";
                            loCommand.Parameters.Clear();
                            loCommand.Parameters.Add("bookt_last_no", Convert.ToDouble(loDrincrement["bookt_last_no"]));
                            loCommand.Parameters.Add("firm_cd", loVelmera.gcFirmnumber);
                            loCommand.Parameters.Add("bookt_cd", tcBooktypecode);
                            loCommand.Parameters.Add("bookt_mode", Convert.ToDouble(loDrincrement["bookt_mode"]));
                            loCommand.Parameters.Add("bookt_book_type", Convert.ToString(loDrincrement["bookt_book_type"]));
                            loCommand.Parameters.Add("mast_cd", Convert.ToString(loDrincrement["mast_cd"]));
                            loCommand.ExecuteNonQuery();
                            loTransaction.Commit();

                            //'create text files
                            lcOutfilenamebr1 = lcIncrement + "\\" + tcExchangecode.Trim() + "\\" + tcBooktype.Trim() + "\\" + tnSettlement.ToString() + "\\" + Path.GetRandomFileName() + ".txt";
                            loFilewrite1 = File.CreateText(lcOutfilenamebr1);
                            loDatarow = loDatatable1.NewRow();
                            loDatarow["filename"] = lcOutfilenamebr1;
                            loDatarow["totalcount"] = 0;
                            loDatatable1.Rows.Add(loDatarow);
                            lnSlipcounter = 1;

                            lcOutfilenamebr = lcIncrement + "\\" + tcExchangecode.Trim() + "\\" + tcBooktype.Trim() + "\\" + tnSettlement.ToString() + "\\" + Path.GetRandomFileName() + ".txt";
                            loFilewrite = File.CreateText(lcOutfilenamebr);
                            loDatarow = loDatatable1.NewRow();
                            loDatarow["filename"] = lcOutfilenamebr;
                            loDatarow["totalcount"] = 0;
                            loDatatable1.Rows.Add(loDatarow);
                            lnSrno = 1;
                            // lnFilecount is the number of detail lines the current pair will
                            // hold, capped at 99. Example: 250 nonzero rows give 99, then 99, then
                            // 52, as lnProcessed grows by 99 for each new pair.
                            lnProcessed = 0;
                            lnFilecount = lnCounter - lnProcessed;
                            lnFilecount = lnFilecount > 99 ? 99 : lnFilecount;

                            //'header
                            loFilewrite.WriteLine("02L" + tcPoadpid.Trim().ToUpper() + tcDpid.Trim() + DateTime.Now.ToString("ddMMyy") +
                                                  lnSettlemntno.ToString().Trim().PadLeft(7, '0') + lnFilecount.ToString().Trim().PadLeft(9, '0'));
                            // Header of the other file: "000", today's ddMMyy, the 9-digit line
                            // count and the 7-digit slip number.
                            if (tcPoadpid.Trim() == "REJECT")
                            {
                                loFilewrite1.WriteLine("000" + DateTime.Now.ToString("ddMMyy") + "" + lnFilecount.ToString().Trim().PadLeft(9, '0') +
                                                       "" + lnSettlemntno.ToString().Trim().PadLeft(7, '0'));
                            }
                            else
                            {
                                loFilewrite1.WriteLine("000" + DateTime.Now.ToString("ddMMyy") + "" + lnFilecount.ToString().Trim().PadLeft(9, '0') +
                                                       "" + lnSettlemntno.ToString().Trim().PadLeft(7, '0'));
                            }

                            // The cheque number starts at tnChequeno and advances once per file
                            // pair.
                            lnChequeno = tnChequeno;
                            for (lnCntr = 0; lnCntr <= loDatatable.Rows.Count - 1; lnCntr++)
                            {
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) < 0)
                                {
                                    loVelmera.gcErrormessage = "Transaction Quantity Is Negative So Unable To Produce Instruction File.";
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) > Math.Abs(Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_balance"])))
                                {
                                    loVelmera.gcErrormessage = "Transaction Qty Exceed Balqty For-" + Convert.ToString(loDatatable.Rows[lnCntr]["scrip_isin"]).Trim() + " Benef Acc- " + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_table_no"]).Trim();
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) != 0)
                                {
                                    lcIsin = Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_isin"]);
                                    // lcSlipref joins the cheque number and the unpadded serial,
                                    // then pads right to 20. Example: cheque 500 with serial 7
                                    // gives 5007, and serial 12 gives 50012.
                                    lcSlipref = (lnChequeno.ToString().Trim() + lnSrno.ToString()).PadRight(20, ' ');
                                    lcQty = (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) * 1000).ToString().Trim();
                                    lcQty = lcQty.PadLeft(15, '0');

                                    // The line starts with 02, then the slip number and lodging
                                    // number. DT is written when the operation is RC and LIV
                                    // otherwise; the same tag appears again before tcPoadpid. The
                                    // line ends with the cheque number padded right to 9 and the
                                    // 2-digit serial.
                                    loFilewrite.WriteLine("02" + lnSettlemntno.ToString().Trim().PadLeft(7, '0') + "" + lcLodgingno
                                                          + (tcExchangeOperation.Trim() == "RC" ? "DT" : "LIV")
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_mkt"]).Trim()
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim()
                                                          + lcIsin.Trim().PadRight(12, ' ') + lcQty
                                                          + ("").PadLeft(2, '0') + ("").PadLeft(7, '0') + (" ").PadLeft(20, ' ')
                                                          + lcSlipref + lcLodgingno + ("").PadLeft(2, '0') + (" ").PadLeft(7, ' ')
                                                          + (tcExchangeOperation.Trim() == "RC" ? "DT" : "LIV")
                                                          + tcPoadpid.Trim() + tcDpcode.Trim() + "NSE" + (" ").PadLeft(30, ' ')
                                                          + lnChequeno.ToString().Trim().PadRight(9, ' ')
                                                          + lnSrno.ToString().Trim().PadLeft(2, '0'));

                                    // lnInstructionref is the cheque number times the slip
                                    // counter, and the counter restarts at 1 for each pair.
                                    // Example: cheque 500 on the third line of a pair gives 1500,
                                    // padded right to 20. The product is a long, so large cheque
                                    // numbers do not wrap at int range.
                                    lnInstructionref = lnChequeno * lnSlipcounter;
                                    lnSlipcounter++;
                                    lcInstructionref = lnInstructionref.ToString().Trim().PadRight(20, ' ');
                                    // The matching line in the other file carries the exchange
                                    // code, cuslbenex_mkt, the untrimmed account, the ISIN, the
                                    // quantity and the lodging number. It ends with the
                                    // instruction reference, the cheque number and the serial, so
                                    // the two files can be matched line by line.
                                    loFilewrite1.WriteLine("02" + lnSettlemntno.ToString().Trim().PadLeft(7, '0') + ""
                                                           + Convert.ToString(tcExchangecode.Trim())
                                                           + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_mkt"]).Trim()
                                                           + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"])
                                                           + ("").PadLeft(2, '0') + ("").PadLeft(7, '0')
                                                           + lcIsin.Trim().PadRight(12, ' ') + lcQty + lcLodgingno + lcInstructionref
                                                           + lnChequeno.ToString().Trim().PadRight(9, ' ')
                                                           + lnSrno.ToString().Trim().PadLeft(2, '0'));
                                    lnSrno++;
                                    // After 99 lines both files are closed. A new pair is then
                                    // opened with the next cheque number and the in-memory slip
                                    // number plus one.
                                    if (lnSrno > 99)
                                    {
                                        loFilewrite.Close();
                                        loFilewrite1.Close();
                                        lnSrno = 1;
                                        lnChequeno++;
                                        lnSettlemntno++;
                                        // lnCntr is still inside the loop range at this point, so
                                        // this test passes every time. A new pair with its headers
                                        // is therefore opened even when the 99th line came from
                                        // the last input row.
                                        if (lnCntr <= loDatatable.Rows.Count - 1)
                                        {
                                            lcOutfilenamebr1 = lcIncrement + "\\" + tcExchangecode.Trim() + "\\" + tcBooktype.Trim() + "\\" + tnSettlement.ToString() + "\\" + Path.GetRandomFileName() + ".txt";
                                            loFilewrite1 = File.CreateText(lcOutfilenamebr1);
                                            loDatarow = loDatatable1.NewRow();
                                            loDatarow["filename"] = lcOutfilenamebr1;
                                            loDatarow["totalcount"] = 0;
                                            loDatatable1.Rows.Add(loDatarow);
                                            lnSlipcounter = 1;

                                            lcOutfilenamebr = lcIncrement + "\\" + tcExchangecode.Trim() + "\\" + tcBooktype.Trim() + "\\" + tnSettlement.ToString() + "\\" + Path.GetRandomFileName() + ".txt";
                                            loFilewrite = File.CreateText(lcOutfilenamebr);
                                            // lnProcessed grows by a full 99 for each finished
                                            // pair, which is what makes the count in the next
                                            // header equal the lines left, capped at 99.
                                            lnProcessed += 99;
                                            lnFilecount = lnCounter - lnProcessed;
                                            lnFilecount = lnFilecount > 99 ? 99 : lnFilecount;
                                            loDatarow = loDatatable1.NewRow();
                                            loDatarow["filename"] = lcOutfilenamebr;
                                            loDatarow["totalcount"] = 0;
                                            loDatatable1.Rows.Add(loDatarow);

                                            loFilewrite.WriteLine("02L" + tcPoadpid.Trim().ToUpper() + tcDpid.Trim() + DateTime.Now.ToString("ddMMyy") +
                                                                  lnSettlemntno.ToString().Trim().PadLeft(7, '0') + lnFilecount.ToString().Trim().PadLeft(9, '0'));
                                            loFilewrite1.WriteLine("000" + DateTime.Now.ToString("ddMMyy") + "" + lnFilecount.ToString().Trim().PadLeft(9, '0') +
                                                                   "" + lnSettlemntno.ToString().Trim().PadLeft(7, '0'));
                                        }
                                    }
                                }
                            }

                            //'close file
                            if (loFilewrite != null)
                            {
                                loFilewrite.Close();
                            }
                            // The second writer is closed separately. On the error exits inside
                            // this loop, only loFilewrite is closed before returning.
                            if (loFilewrite1 != null)
                            {
                                loFilewrite1.Close();
                            }
                            loVelmera.gcErrormessage = "CSV File Generated Successfully";
                        }
                        else if (tcPoadpid == "CONFIRM" && tnDirectexport != 1)
                        {
                            loDrincrement = dotValidatedata.Rows.Find(new object[] { tcExchangecode, "CVL", tcBooktypecode, 1 });
                            if (loDrincrement == null)
                            {
                                loVelmera.gcErrormessage = "Question:Book Type For Selected Exchange Doesnot Exsists.";
                                if (loVelmera.gcConn.State == ConnectionState.Open)
                                {
                                    loVelmera.gcConn.Close();
                                }
                                return null;
                            }

                            //'update slip book
                            lnSettlemntno = Convert.ToInt32(loDrincrement["bookt_start_no"]) + Convert.ToInt32(loDrincrement["bookt_last_no"]);
                            loDrincrement["bookt_last_no"] = Convert.ToInt32(loDrincrement["bookt_last_no"]) + 1;
                            //'transaction started
                            loCommand.CommandType = CommandType.Text;
                            loTransaction = loVelmera.gcConn.BeginTransaction();
                            loCommand.Transaction = loTransaction;
                            loCommand.CommandText = "update booktypemast set bookt_last_no=:bookt_last_no ";
                            loCommand.CommandText += "where firm_cd=:firm_cd and mast_cd=:mast_cd ";
                            loCommand.CommandText += "and bookt_book_type = :bookt_book_type ";
                            loCommand.Parameters.Clear();
                            loCommand.Parameters.Add("bookt_last_no", Convert.ToDouble(loDrincrement["bookt_last_no"]));
                            loCommand.Parameters.Add("firm_cd", loVelmera.gcFirmnumber);
                            loCommand.Parameters.Add("bookt_cd", tcBooktypecode);
                            loCommand.Parameters.Add("bookt_mode", Convert.ToDouble(loDrincrement["bookt_mode"]));
                            loCommand.Parameters.Add("bookt_book_type", Convert.ToString(loDrincrement["bookt_book_type"]));
                            loCommand.Parameters.Add("mast_cd", Convert.ToString(loDrincrement["mast_cd"]));
                            loCommand.ExecuteNonQuery();
                            loTransaction.Commit();

                            // lcPoaexecutiondate becomes the ddMMyy lodging number here, so the
                            // file name and the control record carry six-digit dates.
                            lcPoaexecutiondate = lcLodgingno;
                            // The batch number is the slip number padded to 6. Example: slip 1005
                            // gives 001005, and a slip above 999999 keeps all its digits.
                            lcBatchno = lnSettlemntno.ToString().Trim().PadLeft(6, '0');
                            // The user id is padded to 20 and written twice on every detail line,
                            // each time followed by today's date.
                            lcUsername = loVelmera.gcUserid.Trim().PadRight(20, ' ');

                            //'create text file
                            lcFileName = lcIncrement + "\\" + lcPoaexecutiondate + "" + (tcExchangeOperation.Trim() == "NSE" ? "000" : "02") + lcBatchno + "";
                            // An existing file is deleted first. If deletion fails, its name goes
                            // into gcWarningmessage, and File.CreateText still opens the file,
                            // which overwrites any content. A file held open elsewhere makes
                            // CreateText throw into the catch block.
                            if (!File.Exists(lcFileName))
                            {
                                loFilewrite = File.CreateText(lcFileName);
                            }
                            else
                            {
                                try
                                {
                                    if (File.Exists(lcFileName))
                                    {
                                        File.Delete(lcFileName);
                                    }
                                }
                                catch (Exception)
                                {
                                    loVelmera.gcWarningmessage = "" + lcFileName;
                                }
                                loFilewrite = File.CreateText(lcFileName);
                            }
                            loDatarow = loDatatable1.NewRow();
                            loDatarow["filename"] = lcFileName;
                            loDatarow["totalcount"] = 0;
                            loDatatable1.Rows.Add(loDatarow);

                            //'control record
                            loFilewrite.WriteLine(lcBatchno + "" + (tcExchangeOperation.Trim() == "RC" ? "" : "") + lcPoaexecutiondate +
                                                  ("").PadLeft(7, '0') + ("").PadLeft(2, '0') + tcDpcode.Trim() + tcPoadpid.Trim() + "" +
                                                  tnChequeno.ToString().Trim().PadLeft(9, '0') + lnQty.ToString().Trim().PadLeft(15, '0') +
                                                  lnCounter.ToString().Trim().PadLeft(5, '0') + lcPoaexecutiondate + "" +
                                                  (tcExchangeOperation.Trim() == "NSE" ? "000" : "02") + lcBatchno + "");
                            lnSrno = 1;
                            for (lnCntr = 0; lnCntr <= loDatatable.Rows.Count - 1; lnCntr++)
                            {
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) < 0)
                                {
                                    loVelmera.gcErrormessage = "Transaction Quantity Is Negative So Unable To Produce Instruction File.";
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) > Math.Abs(Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_balance"])))
                                {
                                    loVelmera.gcErrormessage = "Transaction Qty Exceed Balqty For-" + Convert.ToString(loDatatable.Rows[lnCntr]["scrip_isin"]).Trim() + " Benef Acc- " + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_table_no"]).Trim();
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) != 0)
                                {
                                    lcIsin = Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_isin"]);
                                    // The scheme name is forced to exactly 25 characters: shorter
                                    // names are padded with blanks and longer ones are cut.
                                    lcSchemename = Convert.ToString(loDatatable.Rows[lnCntr]["scheme_name"]).PadRight(25, ' ').Substring(0, 25);
                                    // The 6-digit serial is taken before the increment, so the
                                    // first written line gets 000001.
                                    lcSrno = lnSrno.ToString().Trim().PadLeft(6, '0');
                                    lnSrno++;
                                    lcQty = (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) * 1000).ToString().Trim();
                                    lcQty = lcQty.PadLeft(15, '0');
                                    // The detail line starts with cuslbenex_mkt, the account and
                                    // the ISIN as read, unpadded. The scaled quantity follows.
                                    // After that come the serial, the scheme name, the transaction
                                    // and table numbers, and the user id with today's dd/MM/yyyy
                                    // date twice.
                                    loFilewrite.WriteLine(Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_mkt"]).Trim()
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim()
                                                          + lcIsin + lcQty
                                                          + ("").PadLeft(7, '0') + ("").PadLeft(2, '0')
                                                          + lcSrno + lcSchemename + (" ").PadLeft(35, ' ')
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbene_trans_no"])
                                                          + (" ").PadLeft(15, ' ') + (" ").PadLeft(25, ' ')
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbene_table_no"])
                                                          + (" ").PadLeft(10, ' ')
                                                          + lcUsername + DateTime.Now.ToString("dd/MM/yyyy") + (" ").PadLeft(13, ' ')
                                                          + lcUsername + DateTime.Now.ToString("dd/MM/yyyy") + (" ").PadLeft(13, ' '));
                                }
                            }

                            //'close file
                            if (loFilewrite != null)
                            {
                                loFilewrite.Close();
                            }
                            // The file name is appended straight after the text with no separator.
                            // The final success message set after the branch chain replaces it.
                            loVelmera.gcErrormessage = "Csv Files Generated Successfully" + lcFileName;
                        }
                        else if (lcPoadepository == "NSDL" && lcDepository == "NSDL" && tnDirectexport == 1)
                        {
                            // This layout takes its running number from a separate query rather
                            // than from the slip book, so booktypemast is not touched.
                            dtSequence = new DataTable();
                            lcSequencequery = "";
                            loVelmera.moDataadapter = new OracleDataAdapter(lcSequencequery, loVelmera.gcConn);
                            loVelmera.moDataadapter.Fill(dtSequence);
                            // When the query returns no rows the call ends, and the connection is
                            // closed as in the other failure exits.
                            if (dtSequence.Rows.Count == 0)
                            {
                                loVelmera.gcErrormessage = "";
                                if (loVelmera.gcConn.State == ConnectionState.Open)
                                {
                                    loVelmera.gcConn.Close();
                                }
                                return null;
                            }
                            // The first row of the query result supplies the running number,
                            // padded to 5 digits. Example: 42 becomes 00042.
                            lnSequence = Convert.ToInt32(dtSequence.Rows[0][""]);
                            lcSequence = lnSequence.ToString().Trim();
                            lcSequence = lcSequence.PadLeft(5, '0');

                            //'create text file
                            lcFileName = lcIncrement + "" + tcDpid.Substring(2, 6) + "" + lcCurdate + "" + lcSequence;
                            if (!File.Exists(lcFileName))
                            {
                                loFilewrite = File.CreateText(lcFileName);
                            }
                            else
                            {
                                try
                                {
                                    if (File.Exists(lcFileName))
                                    {
                                        File.Delete(lcFileName);
                                    }
                                }
                                catch (Exception)
                                {
                                    loVelmera.gcWarningmessage = "" + lcFileName;
                                }
                                loFilewrite = File.CreateText(lcFileName);
                            }
                            loDatarow = loDatatable1.NewRow();
                            loDatarow["filename"] = lcFileName;
                            loDatarow["totalcount"] = 0;
                            loDatatable1.Rows.Add(loDatarow);

                            lcHeaderref = (" ").PadLeft(13, ' ');
                            lcFiledate = lcCurdate;
                            // The header count is the nonzero-row count padded to 6. Example: 3
                            // rows give 000003.
                            lcCountchar = lnCounter.ToString().Trim().PadLeft(6, '0');
                            lcFiletype = ("").PadRight(6, ' ');
                            //'header
                            loFilewrite.Write(tcDpid.Substring(2, 6) + lcFiletype + lcCountchar + lcSequence + lcFiledate + '\n');

                            //'detail record
                            for (lnCntr = 0; lnCntr <= loDatatable.Rows.Count - 1; lnCntr++)
                            {
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) < 0)
                                {
                                    loVelmera.gcErrormessage = "Transaction Quantity Is Negative So Unable To Produce Instruction File.";
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) > Math.Abs(Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_balance"])))
                                {
                                    loVelmera.gcErrormessage = "Transaction Qty Exceed Balqty For-" + Convert.ToString(loDatatable.Rows[lnCntr]["scrip_isin"]).Trim() + " Benef Acc- " + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_table_no"]).Trim();
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) != 0)
                                {
                                    lcIsin = Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_isin"]);
                                    // Quantities in this layout are the plain number, with no 1000
                                    // scaling and no padding. Example: 25 stays 25.
                                    // Double.ToString uses the current culture, so a fraction such
                                    // as 2.5 prints with the local decimal separator.
                                    lcQty = Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]).ToString().Trim();
                                    // With tnPrefixformat 0, the short line ends at the cheque
                                    // number. Otherwise a longer line adds the reason code, the
                                    // row position, the NSE or NSCCL tag, the CVL block, the
                                    // prefixed cheque, the user id and the reason text.
                                    if (tnPrefixformat == 0)
                                    {
                                        loFilewrite.Write("" + Convert.ToString(loDatatable.Rows[lnCntr][""]).Trim() + "" + lcFiledate + ""
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_mkt"]).Trim()
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim()
                                                          + "" + tcDpid.Trim() + tcDpcode.Trim() + "" + lcIsin + "" + lcQty
                                                          + "" + tnChequeno.ToString().Trim() + "" + lcHeaderref.Trim() + "" + '\n');
                                    }
                                    else
                                    {
                                        // lcPrefixcheque is tcPrefix padded to 4, followed by the
                                        // cheque number padded to 12. Example: prefix AB with
                                        // cheque 500 gives "AB  000000000500".
                                        lcPrefixcheque = tcPrefix.Trim().PadRight(4, ' ') + tnChequeno.ToString().PadLeft(12, '0');
                                        loFilewrite.Write("" + Convert.ToString(loDatatable.Rows[lnCntr][""]).Trim() + "" + lcFiledate + ""
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_mkt"]).Trim()
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim()
                                                          + "" + tcDpid.Trim() + tcDpcode.Trim() + "" + lcIsin + "" + lcQty
                                                          + "" + tcReasoncode.PadLeft(2, '0') + "" + (lnCntr + 1).ToString()
                                                          + "" + lcHeaderref.Trim() + ""
                                                          + (tnPhysicaltransfer == 1 ? "NSE" : "NSCCL") + "        "
                                                          + (String.IsNullOrEmpty(Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_depository_prefix"]))
                                                                ? "CVL" + (String.IsNullOrEmpty(tcPoadpid) ? Convert.ToString(loDatatable.Rows[lnCntr][""]).Trim() : tcPoadpid) + tcPoadpcode.Trim() + "ZZN"
                                                                : "CVL" + Convert.ToString(loDatatable.Rows[lnCntr][""]) + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_depository_prefix"]) + "ZZN")
                                                          + "    " + lcPrefixcheque + "001"
                                                          + loVelmera.gcUserid.PadRight(30, ' ').Substring(0, 12).Trim() + ""
                                                          + (tcReasoncode == "  " ? "" : tcReasondesc) + "" + '\n');
                                    }
                                }
                            }

                            //'close file
                            if (loFilewrite != null)
                            {
                                loFilewrite.Close();
                            }
                            loVelmera.gcErrormessage = "Csv Files Generated Successfully" + lcFileName;
                        }
                        else if (lcPoadepository == "NSDL" && (lcDepository == "NSDL" && tnDirectexport == 0) || lcPoadepository == "NSDL" && (lcDepository == "CVL" && tnDirectexport == 0))
                        {
                            //'create text file
                            lcFileName = lcIncrement + "" + tcExchangeOperation.Trim() + "\\" + tcBooktypecode.Trim() + "\\" + Convert.ToString(tnSettlement) + "\\" + Path.GetRandomFileName() + "\\" + lcLodgingno + "";
                            // This is the only layout that creates its own folders, so
                            // File.CreateText below does not depend on any earlier directory
                            // setup.
                            Directory.CreateDirectory(Path.GetDirectoryName(lcFileName));
                            loDatarow = loDatatable1.NewRow();
                            loDatarow["filename"] = lcFileName;
                            loDatarow["totalcount"] = 0;
                            loDatatable1.Rows.Add(loDatarow);
                            if (!File.Exists(lcFileName))
                            {
                                loFilewrite = File.CreateText(lcFileName);
                            }
                            else
                            {
                                try
                                {
                                    if (File.Exists(lcFileName))
                                    {
                                        File.Delete(lcFileName);
                                    }
                                }
                                catch (Exception)
                                {
                                    loVelmera.gcWarningmessage = "" + lcFileName;
                                }
                                loFilewrite = File.CreateText(lcFileName);
                            }
                            lcHeaderref = "";
                            lcCountchar = lnCounter.ToString().Trim().PadLeft(6, '0');
                            lcQtychar = lnQty.ToString().Trim().PadLeft(13, '0');
                            // For non-RC operations the settlement reference is the settlement
                            // number as text.
                            if (!(tcExchangeOperation.Trim() == "RC"))
                            {
                                lcSettlementref = Convert.ToString(tnSettlement);
                            }
                            else
                            {
                                // For RC, the reference joins two 2-character pieces of
                                // gcFinancialyear, taken at index 2 and index 7, with the last
                                // three digits of the settlement padded to 7. Example: settlement
                                // 1234 becomes 0001234, which gives 234. gcFinancialyear must be
                                // at least 9 characters, or Substring throws into the catch block.
                                lcSettlementref = loVelmera.gcFinancialyear.Substring(2, 2) + loVelmera.gcFinancialyear.Substring(7, 2) +
                                                  Convert.ToString(tnSettlement).PadLeft(7, '0').Substring(4, 3).Trim().PadLeft(3, '0');
                            }
                            lcHeaderref = Convert.ToString(loDatatable.Rows[0][""]) + Convert.ToString(loDatatable.Rows[0][""]) + Convert.ToString(loDatatable.Rows[0][""]) + lcSettlementref;

                            //'header
                            loFilewrite.WriteLine("" + Convert.ToString(loDatatable.Rows[0][""]) + "" + tcExchangeOperation.Trim() + ""
                                                  + lnCounter.ToString().Trim() + ""
                                                  + (tcDepository.Substring(0, 1) == "" ? "NSE" : "") + ""
                                                  + lcLodgingno + "" + Convert.ToString(loDatatable.Rows[0][""]) + ""
                                                  + Convert.ToString(loDatatable.Rows[0][""]) + "" + lcHeaderref + ""
                                                  + tnChequeno.ToString().Trim() + "");
                            // The serial is written unpadded on each detail line, starting at 1
                            // and advancing only for nonzero rows.
                            lnSrno = 1;
                            for (lnCntr = 0; lnCntr <= loDatatable.Rows.Count - 1; lnCntr++)
                            {
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) < 0)
                                {
                                    loVelmera.gcErrormessage = "Transaction Quantity Is Negative So Unable To Produce Instruction File.";
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) > Math.Abs(Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_balance"])))
                                {
                                    loVelmera.gcErrormessage = "Transaction Qty Exceed Balqty For-" + Convert.ToString(loDatatable.Rows[lnCntr]["scrip_isin"]).Trim() + " Benef Acc- " + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_table_no"]).Trim();
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) != 0)
                                {
                                    lcQty = string.Format("", Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]));
                                    lcIsin = Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_isin"]);
                                    loFilewrite.WriteLine("" + lnSrno.ToString().Trim() + "" + lcIsin + ""
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_mkt"]).Trim()
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim()
                                                          + "" + lcQty);
                                    lnSrno++;
                                }
                            }

                            //'close file
                            if (loFilewrite != null)
                            {
                                loFilewrite.Close();
                            }
                            loVelmera.gcErrormessage = "Csv Files Generated Successfully" + lcFileName;
                        }
                        else if (lcPoadepository == "NSDL" && lcDepository == "CVL" && tnDirectexport == 1)
                        {
                            dtSequence = new DataTable();
                            lcSequencequery = "";
                            loVelmera.moDataadapter = new OracleDataAdapter(lcSequencequery, loVelmera.gcConn);
                            loVelmera.moDataadapter.Fill(dtSequence);
                            if (dtSequence.Rows.Count == 0)
                            {
                                loVelmera.gcErrormessage = "";
                                if (loVelmera.gcConn.State == ConnectionState.Open)
                                {
                                    loVelmera.gcConn.Close();
                                }
                                return null;
                            }
                            // The first row of the query result supplies the running number,
                            // padded to 5 digits, as in the NSDL direct layout.
                            lnSequence = Convert.ToInt32(dtSequence.Rows[0][""]);
                            lcSequence = lnSequence.ToString().Trim();
                            lcSequence = lcSequence.PadLeft(5, '0');

                            //'create text file
                            lcFileName = lcIncrement + "" + tcDpid.Substring(2, 6) + "" + lcCurdate + "" + lcSequence;
                            if (!File.Exists(lcFileName))
                            {
                                loFilewrite = File.CreateText(lcFileName);
                            }
                            else
                            {
                                try
                                {
                                    if (File.Exists(lcFileName))
                                    {
                                        File.Delete(lcFileName);
                                    }
                                }
                                catch (Exception)
                                {
                                    loVelmera.gcWarningmessage = "" + lcFileName;
                                }
                                loFilewrite = File.CreateText(lcFileName);
                            }
                            loDatarow = loDatatable1.NewRow();
                            loDatarow["filename"] = lcFileName;
                            loDatarow["totalcount"] = 0;
                            loDatatable1.Rows.Add(loDatarow);

                            lcFiledate = lcCurdate;
                            lcCountchar = lnCounter.ToString().Trim().PadLeft(6, '0');
                            //'header
                            loFilewrite.WriteLine(tcDpid.Substring(2, 6) + "" + lcCountchar + lcSequence + lcFiledate + '\n');

                            //'detail record
                            for (lnCntr = 0; lnCntr <= loDatatable.Rows.Count - 1; lnCntr++)
                            {
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) < 0)
                                {
                                    loVelmera.gcErrormessage = "Transaction Quantity Is Negative So Unable To Produce Instruction File.";
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) > Math.Abs(Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_balance"])))
                                {
                                    loVelmera.gcErrormessage = "Transaction Qty Exceed Balqty For-" + Convert.ToString(loDatatable.Rows[lnCntr]["scrip_isin"]).Trim() + " Benef Acc- " + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_table_no"]).Trim();
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) != 0)
                                {
                                    lcIsin = Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_isin"]);
                                    // This layout also writes the quantity unscaled and unpadded,
                                    // formatted with the current culture.
                                    lcQty = Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]).ToString().Trim();
                                    if (tnPrefixformat == 0)
                                    {
                                        // Compared with the NSDL direct layout, this line writes
                                        // the DP code before the DP id and does not trim the
                                        // account value.
                                        loFilewrite.Write("" + Convert.ToString(loDatatable.Rows[lnCntr][""]).Trim() + "" + lcFiledate + ""
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_mkt"]).Trim()
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"])
                                                          + "" + lcIsin + "" + lcQty + "" + tcDpcode.Trim() + "" + tcDpid.Trim()
                                                          + "" + tnChequeno.ToString().Trim() + "" + '\n');
                                    }
                                    else
                                    {
                                        // The prefixed cheque is built in the same 4-plus-12 form
                                        // as in the NSDL direct layout, and it is followed by 001
                                        // and the shortened user id.
                                        lcPrefixcheque = tcPrefix.Trim().PadRight(4, ' ') + tnChequeno.ToString().PadLeft(12, '0');
                                        loFilewrite.Write("" + Convert.ToString(loDatatable.Rows[lnCntr][""]).Trim() + "" + lcFiledate + ""
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_mkt"]).Trim()
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"])
                                                          + "" + lcIsin + "" + lcQty + "" + tcDpcode.Trim() + "" + tcDpid.Trim()
                                                          + "" + tnChequeno.ToString().Trim() + ""
                                                          + (tnPhysicaltransfer == 1 ? "NSE" : "NSCCL") + "        "
                                                          + (String.IsNullOrEmpty(Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_depository_prefix"]))
                                                                ? "CVL" + (String.IsNullOrEmpty(tcPoadpid) ? Convert.ToString(loDatatable.Rows[lnCntr][""]).Trim() : tcPoadpid) + tcPoadpcode.Trim() + "ZZN"
                                                                : "CVL" + Convert.ToString(loDatatable.Rows[lnCntr][""]) + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_depository_prefix"]) + "ZZN")
                                                          + "    " + lcPrefixcheque + "001"
                                                          + loVelmera.gcUserid.PadRight(30, ' ').Substring(0, 12).Trim() + ""
                                                          + (tcReasoncode == "  " ? "" : "") + "" + '\n');
                                    }
                                }
                            }

                            //'close file
                            if (loFilewrite != null)
                            {
                                loFilewrite.Close();
                            }
                            loVelmera.gcErrormessage = "Csv Files Generated Successfully" + lcFileName;
                        }
                        else if (lcPoadepository == "NSDL" && lcDepository == "CVL")
                        {
                            //'create text file
                            lcFileName = lcIncrement + "" + tcPoadpid.Substring(Math.Max(0, tcPoadpid.Length - 6)).Trim() + tcExchangecode.Trim() + "\\" + tcBooktype.Trim() + "\\" + tnSettlement.ToString().Trim() + "\\" + Path.GetRandomFileName() + "";
                            if (!File.Exists(lcFileName))
                            {
                                loFilewrite = File.CreateText(lcFileName);
                            }
                            else
                            {
                                try
                                {
                                    if (File.Exists(lcFileName))
                                    {
                                        File.Delete(lcFileName);
                                    }
                                }
                                catch (Exception)
                                {
                                    loVelmera.gcWarningmessage = "" + lcFileName;
                                }
                                loFilewrite = File.CreateText(lcFileName);
                            }
                            loDatarow = loDatatable1.NewRow();
                            loDatarow["filename"] = lcFileName;
                            loDatarow["totalcount"] = 0;
                            loDatatable1.Rows.Add(loDatarow);

                            lcFiledate = lcCurdate;
                            lcCountchar = lnCounter.ToString().Trim().PadLeft(6, '0');
                            // The header is the count padded to 6, followed by the unscaled total
                            // padded to 13. Example: 3 rows totalling 15 give 000003 and
                            // 0000000000015.
                            lcQtychar = lnQty.ToString().Trim().PadLeft(13, '0');
                            //'header
                            if (tnDirectexport == 0)
                            {
                                loFilewrite.WriteLine(lcCountchar + lcQtychar + "");
                            }
                            else
                            {
                                loFilewrite.Write(lcCountchar + lcQtychar + "" + '\n');
                            }

                            //'detail record
                            for (lnCntr = 0; lnCntr <= loDatatable.Rows.Count - 1; lnCntr++)
                            {
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) < 0)
                                {
                                    loVelmera.gcErrormessage = "Transaction Quantity Is Negative So Unable To Produce Instruction File.";
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) > Math.Abs(Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_balance"])))
                                {
                                    loVelmera.gcErrormessage = "Transaction Qty Exceed Balqty For-" + Convert.ToString(loDatatable.Rows[lnCntr]["scrip_isin"]).Trim() + " Benef Acc- " + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_table_no"]).Trim();
                                    if (loVelmera.gcConn.State == ConnectionState.Open)
                                    {
                                        loVelmera.gcConn.Close();
                                    }
                                    loFilewrite.Close();
                                    return null;
                                }
                                if (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) != 0)
                                {
                                    lcIsin = Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_isin"]);
                                    // Detail quantities here are scaled by 1000 and padded to 15,
                                    // unlike the unscaled total in the header.
                                    lcQty = (Convert.ToDouble(loDatatable.Rows[lnCntr]["cuslbenex_security_qty"]) * 1000).ToString().Trim();
                                    lcQty = lcQty.PadLeft(15, '0');
                                    // tnDirectexport 0 gives WriteLine line ends; any other value
                                    // gives a bare '\n'.
                                    if (tnDirectexport == 0)
                                    {
                                        loFilewrite.WriteLine(lcFiledate
                                                              + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_mkt"]).Trim()
                                                              + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim()
                                                              + lcIsin + lcQty + "" + tcDpid.Trim() + tcDpcode.Trim()
                                                              + (" ").PadLeft(13, ' ') + (" ").PadLeft(16, ' ') + (" ").PadLeft(13, ' '));
                                    }
                                    else
                                    {
                                        loFilewrite.Write(lcFiledate
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_mkt"]).Trim()
                                                          + Convert.ToString(loDatatable.Rows[lnCntr]["cuslbenex_ben_accno"]).Trim()
                                                          + lcIsin + lcQty + "" + tcDpid.Trim() + tcDpcode.Trim()
                                                          + (" ").PadLeft(13, ' ') + (" ").PadLeft(16, ' ') + (" ").PadLeft(13, ' ') + '\n');
                                    }
                                }
                            }
                        }
                    }

                    //'close file
                    if (loFilewrite != null)
                    {
                        loFilewrite.Close();
                    }
                    // Every path that reaches this point ends with this text, which replaces the
                    // branch-specific success messages. A tcPoadpid and depository combination
                    // that matches no branch also ends here, with no file written.
                    loVelmera.gcErrormessage = "SUCCESSFUL COMPLETION OF PROCEDURE ";
                }

                // On success the connection is left open. The table holds the query rows plus one
                // row for each file created.
                return loDatatable1;
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                // This tries to pull a line number from the end of the stack trace text, taking
                // the digits the trace ends with. When the trace does not end in
                // digits, the reported line stays 0.
                if (Regex.IsMatch(ex.StackTrace, @"([0-9]+$)"))
                {
                    if (Regex.Match(ex.StackTrace, @"([0-9]+$)").Index > 0)
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @"([0-9]+$)").Value);
                }
                // The message joins the exception text, the method name from reflection and the
                // number taken from the stack trace, or 0 when none was found.
                loVelmera.gcErrormessage = "Error Occured While Calling Function\n\r" + ex.Message + Environment.NewLine + "Error in: " + System.Reflection.MethodBase.GetCurrentMethod().Name + ". Error Line No.: " + lnLinenumber;
                // Both writers are closed so the files are released. A writer that was already
                // closed is unaffected by the second Close.
                if (loFilewrite != null)
                {
                    loFilewrite.Close();
                }
                if (loFilewrite1 != null)
                {
                    loFilewrite1.Close();
                }

                // A rollback is attempted on the last transaction started. That transaction may
                // already be committed if the failure came after the slip-book update; a
                // rollback that cannot be done is ignored.
                if (loTransaction != null)
                {
                    try
                    {
                        loTransaction.Rollback();
                    }
                    catch (Exception)
                    {
                    }
                }
                // The shared connection is closed on this path as well, so the caller must reopen
                // it before the next call.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The error log receives the stack trace and the composed message, together with
                // the firm number and the user id joined directly with the login IP address.
                loVelmera.WriteToErrorLog("Error Occured While Calling Function" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, "");
                // Null tells the caller to read gcErrormessage. Any files created before the
                // failure remain on disk.
                return null;
            }
        }

    }
}
