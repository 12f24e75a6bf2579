/*
 * Reads a comma-separated exchange margin file for one exchange and trading day, checks it against
 * settlement, custodian and client master data, and rewrites the stored custodian margin rows. The
 * steps run in this order: check the connection and process bitness, check the file path, look up
 * the settlement (operation 6, then operation 5 for its settlement type) and its lock status, then
 * load custodian, client, netted-position and existing margin data. The file is then parsed into
 * an in-memory table, and each row is matched against existing margin rows and the client master
 * to build new position rows and parallel parameter arrays. A delete and an array-bound insert
 * then run inside one transaction. The master-data helpers report through
 * loVelmeRa.gcErrormessage, where a "##" prefix means success, and all the database work shares
 * loVelmeRa.gcConn and loVelmeRa.moDataadapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.IO;

namespace spanmargin
{
    public partial class exchangemargin
    {
        /// <summary>
        /// Imports the exchange margin file for one exchange and trading day and rewrites the
        /// stored custodian margin rows inside one transaction. Returns true only after the commit;
        /// on every false return gcErrormessage holds a "GEN#code#text" message and
        /// tblSpantobelevied stays null. Every failure path except the lock check closes the shared
        /// connection, so the caller must reopen it before reusing loVelmeRa.
        /// </summary>
        public bool ImportMg17spanexchangemargin(Velmera.ldclasslibrary loVelmeRa, String tcExchangecode, String tcBooktypecode, int tnVallan, string tcExchangeOperation, DateTime tdTransactiondate, string tcExchmarginfile, int tnDatasessionid, int tnApplyreversemargin, out DataTable tblSpantobelevied, LdAddon.ldclasslibrary loLdAddon, Ldmasters.ldclasslibrary loLdmasters,string tcMainFilename)
        {


            // lcCmdtxt keeps the last SQL text built and lcErrorfield the custodian code being
            // matched; the catch block writes both to the error log, so they show which statement
            // and which row were in progress when a failure happened.
            string lcCmdtxt = string.Empty;
            string lcErrorfield = string.Empty;
            // Settlement type read from the first settlement lookup and passed as the filter to
            // the second lookup.
            int lnFinalsettlementtype;
            DataTable ldtSettlement;
            DataTable ldtCustodian;
            DataTable ldtClient;


            DataTable ldtExchspanPosition;

            DataTable ldtCustodianmargin;

            DataTable ldtExchspan;

            DataTable ldtCashplusparisedposition;

            tranpluspos.tranposplus clstranposplus = new tranpluspos.tranposplus();

            // These lists grow by one entry per accepted file line, all in the same order, so
            // index k in every list describes the same line.
            List<string> LC_PARTY_TABLE_FIRMNUMBER = new List<string>();
            List<string> LC_PARTY_TABLE_EXCHANGE = new List<string>();
            List<string> LC_PARTY_TABLE_BOOKTYPE = new List<string>();
            List<int> LN_PARTY_TABLE_VALLAN = new List<int>();
            List<string> LC_PARTY_TABLE_CUSTODIANCODE = new List<string>();
            List<double> LN_PARTY_TABLE_SPANMARGIN = new List<double>();


            // tnOper 7 and the empty strings below are passed unchanged to
            // cashplusfonetoutstandingposition; the filtering for that call comes from the
            // condition string built where it is called.
            int tnOper = 7;
            string tcExchange = string.Empty;
            string tcBooktype = string.Empty;
            string tcSettlementno = string.Empty;
            string tdFromdate = string.Empty;
            string tdTodate = string.Empty;
            string tcScripcode = string.Empty;
            string tccondition = string.Empty;

            // An out parameter must be assigned on every path, so it starts as null; only the
            // committed success path replaces it with the position table.
            tblSpantobelevied = null;

            // The caller must open the connection first; this early return leaves the connection
            // as it is.
            if (loVelmeRa.gcConn.State != ConnectionState.Open)
            {
                loVelmeRa.gcErrormessage = "GEN#012#Cant Get database connection";
                return (false);
            }


            // Only a 32-bit process running on a 64-bit OS is rejected; on a 32-bit OS this check
            // is skipped entirely.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loVelmeRa.gcErrormessage = "GEN#205#The process executing this is not 64 bit. Use the 64 bit Cashportal web url.";
                    if (loVelmeRa.gcConn.State == ConnectionState.Open)
                        loVelmeRa.gcConn.Close();
                    return false;
                }
            }

            // One command object serves both the delete and the insert; it is bound to the
            // transaction only once the transaction begins, after all validation.
            OracleCommand loCmd = loVelmeRa.gcConn.CreateCommand();
            OracleTransaction odaTran = null;
            // Declared outside the try block so the catch block can close the file if reading
            // fails part way.
            StreamReader sw = null;

            try
            {

                // A null or empty path is rejected before the file system is touched.
                if (String.IsNullOrEmpty(tcExchmarginfile))
                {
                    loVelmeRa.gcErrormessage = "GEN#378#Exchange File Blank";
                    if (loVelmeRa.gcConn.State == ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return (false);
                }
                if (File.Exists(tcExchmarginfile) == false)
                {
                    loVelmeRa.gcErrormessage = "GEN#736##Exchange File "+tcExchmarginfile+" not found";
                    if (loVelmeRa.gcConn.State == ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return (false);
                }

                ldtSettlement = new DataTable();
                // Operation 6 with settlement type -1 finds the settlement for the transaction
                // date; its first row supplies SETTLEMENTNO for the lock check and FINALSETTLEMENT
                // for the next lookup.
                ldtSettlement = loLdAddon.getSettlementmaster(tnDatasessionid, 6, tcExchangecode, tcBooktypecode, -1, tdTransactiondate, loVelmeRa);
                // Each helper leaves gcErrormessage starting with "##" on success; any other
                // prefix means it stored its own error, so this method only closes the connection
                // and returns false, keeping that message.
                if (loVelmeRa.gcErrormessage.Substring(0, 2) != "##")
                {
                    if (loVelmeRa.gcConn.State == ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return (false);
                }

                if (ldtSettlement.Rows.Count == 0)
                {
                    loVelmeRa.gcErrormessage = "GEN#379#This settlement does not exist for exchange  " + tcExchangecode.Trim() + " and tranasaction date " + tdTransactiondate.ToString();
                    if (loVelmeRa.gcConn.State == ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return (false);
                }

                // check if settlement is locked or not
                Int32 Lnlock = loVelmeRa.checklockstatus("PROCESS", tcExchangecode, tcBooktypecode, Convert.ToInt32(ldtSettlement.Rows[0]["SETTLEMENTNO"]), "", tdTransactiondate, false);
                // Only status 1 lets the import continue; any message for another status comes
                // from checklockstatus, and unlike the other exits the connection is not closed
                // here.
                if (Lnlock != 1)
                {
                    return (false);
                }


                // The first row's FINALSETTLEMENT becomes the settlement-type argument of the
                // operation 5 lookup.
                lnFinalsettlementtype = Convert.ToInt32(ldtSettlement.Rows[0]["FINALSETTLEMENT"]);

                ldtSettlement.Clear();
                ldtSettlement = loLdAddon.getSettlementmaster(tnDatasessionid, 5, tcExchangecode, tcBooktypecode, lnFinalsettlementtype, tdTransactiondate, loVelmeRa);
                if (loVelmeRa.gcErrormessage.Substring(0, 2) != "##")
                {
                    if (loVelmeRa.gcConn.State == ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return (false);
                }

                if (ldtSettlement.Rows.Count == 0)
                {
                    loVelmeRa.gcErrormessage = "GEN#379#This settlement does not exist for exchange  " + tcExchangecode.Trim() + " and settlmenettype " + lnFinalsettlementtype;
                    if (loVelmeRa.gcConn.State == ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return (false);
                }

                // Convert.ToDateTime throws on a DBNull SETTLEMENTDATE, which sends control to the
                // catch block with a GEN#230 message.
                DateTime ldtsettlementdate = Convert.ToDateTime(ldtSettlement.Rows[0]["SETTLEMENTDATE"]);

                //******************************************             READ   CUSTODIAN table

                ldtCustodian = new DataTable();
                int tnOperation = 1;
                // Operation 1 with "CUSTODIANCODE" and two empty filters loads the custodian
                // master used to map file party codes.
                ldtCustodian = loLdmasters.getCustodianmaster(tnOperation, tnDatasessionid, "CUSTODIANCODE", "", "", loVelmeRa);
                if (loVelmeRa.gcErrormessage.Substring(0, 2) != "##")
                {
                    if (loVelmeRa.gcConn.State == ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return (false);
                }
                // The key (EXCHANGE, CUSTODIANTYPE) lets each file line be found by the exchange
                // code plus its second field; if two returned rows share that pair, setting the
                // key throws and the import fails through the catch block.
                ldtCustodian.PrimaryKey = new DataColumn[2] { ldtCustodian.Columns["EXCHANGE"], ldtCustodian.Columns["CUSTODIANTYPE"] };



                //******************************************             READ   clienmaster table

                ldtClient = new DataTable();
                // Client list for operation 17, keyed on PARTY_CODE so each margin row's custodian
                // code can be looked up in the client master.
                ldtClient = getClientlisttable(17, loVelmeRa, "", "", "");
                if (loVelmeRa.gcErrormessage.Substring(0, 2) != "##")
                {
                    if (loVelmeRa.gcConn.State == ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return (false);
                }
                // Duplicate PARTY_CODE values in the client list would make this key assignment
                // throw.
                ldtClient.PrimaryKey = new DataColumn[1] { ldtClient.Columns["PARTY_CODE"] };


                // FETCH CASHPLUSPARISED DATA
                ldtCashplusparisedposition = new DataTable();


                // The condition limits netted positions to this exchange, book type and vallan
                // with branchcode and trader '*'; single quotes in the codes are doubled so the
                // SQL literal stays valid.
                ldtCashplusparisedposition = clstranposplus.cashplusfonetoutstandingposition(tnOper, tcExchange, tcBooktype, tcSettlementno, tdFromdate, tdTodate, tcScripcode, tccondition, "Exchange = \'" + Convert.ToString(tcExchangecode).Replace("'", "''") + "\' And Booktype = \'" + Convert.ToString(tcBooktypecode).Replace("'", "''") + "\' and vallan=" + tnVallan + " and branchcode=\'*\' and trader=\'*\'", loVelmeRa, "", true, false, false);


                if (loVelmeRa.gcErrormessage.Substring(0, 2) != "##")
                {
                    if (loVelmeRa.gcConn.State == ConnectionState.Open)
                    {
                        loVelmeRa.gcConn.Close();
                    }
                    return (false);
                }

                // end of cashplus parised data




                List<string> LC_PARTY_TABLE_FIRMNUMBER_L = new List<string>();
                // The _L lists get one entry per new position row, in the order the rows are
                // added, and become the array-bound parameters of the final insert.
                List<string> LC_PARTY_TABLE_EXCHANGE_L = new List<string>();
                List<string> LC_PARTY_TABLE_CUSTODIANCODE_L = new List<string>();
                List<DateTime> LD_PARTY_TABLE_TRANSACTIONDATE_L = new List<DateTime>();
                List<double> LN_PARTY_TABLE_SPANMARGIN_L = new List<double>();
                List<int> LN_PARTY_TABLE_VALLAN_L = new List<int>();

                // Starts with the rows already stored for this firm, exchange and day, then gains
                // the new position rows; the caller receives it as tblSpantobelevied.
                ldtExchspanPosition = new DataTable();


                //--------------------------GET THE EXCHSPAN PDATETABLE ONTO THE TABLE
                lcCmdtxt = "Select UserId As FIRMNUMBER,ExchCode As EXCHANGE";
                // The aliases give the Mg17spanexchangemargin columns the names used when new
                // position rows are added to this table.
                lcCmdtxt = lcCmdtxt + ",CustodianCode As CUSTODIANCODE,UploadDate As TRANSDATETIME,";
                lcCmdtxt = lcCmdtxt + "AmountLimit As SPANMARGIN,VALLAN From  Mg17spanexchangemargin";
                lcCmdtxt = lcCmdtxt + "  Where Userid = :USERID And  ";
                lcCmdtxt = lcCmdtxt + "ExchCode = :EXCHCODE And                                                     ";
                lcCmdtxt = lcCmdtxt + "uploaddate = :UPLOADDATE";



                loVelmeRa.moDataadapter = new OracleDataAdapter(lcCmdtxt, loVelmeRa.gcConn);
                loVelmeRa.moDataadapter.SelectCommand.Parameters.Add("USERID", loVelmeRa.gcFirmnumber);
                loVelmeRa.moDataadapter.SelectCommand.Parameters.Add("EXCHCODE", tcExchangecode);
                // .Date drops the time of day, so only rows whose stored upload date equals that
                // day at midnight are matched.
                loVelmeRa.moDataadapter.SelectCommand.Parameters.Add("UPLOADDATE", tdTransactiondate.Date);
                loVelmeRa.moDataadapter.Fill(ldtExchspanPosition);

                //--------------------------GET THE CUSTODIAN MARGIN DATA ONTO THE TABLE
                ldtCustodianmargin = new DataTable();

                lcCmdtxt = "Select EXCHANGE,CUSTODIANCODE,TRANSACTIONDATE,SPANMARGIN,CUSTODIANTYPE,VALLAN";
                lcCmdtxt = lcCmdtxt + " From  CUSTODIAN";
                lcCmdtxt = lcCmdtxt + "  Where FIRMNUMBER = :FIRMNUMBER And  ";
                lcCmdtxt = lcCmdtxt + "EXCHANGE = :EXCHANGE And ";
                lcCmdtxt = lcCmdtxt + "TRANSACTIONDATE = :TRANSACTIONDATE";

                loVelmeRa.moDataadapter = new OracleDataAdapter(lcCmdtxt, loVelmeRa.gcConn);
                loVelmeRa.moDataadapter.SelectCommand.Parameters.Add("FIRMNUMBER", loVelmeRa.gcFirmnumber);
                loVelmeRa.moDataadapter.SelectCommand.Parameters.Add("EXCHANGE", tcExchangecode);
                loVelmeRa.moDataadapter.SelectCommand.Parameters.Add("TRANSACTIONDATE", tdTransactiondate.Date);
                loVelmeRa.moDataadapter.Fill(ldtCustodianmargin);
                // Keyed on CUSTODIANCODE so the validation loop can test quickly whether a
                // custodian already has a margin row for the day.
                ldtCustodianmargin.PrimaryKey = new DataColumn[1] { ldtCustodianmargin.Columns["CUSTODIANCODE"] };

                ldtExchspan = new DataTable();

                DataRow ldr, ldrclient;

                //---- =============================================             READ  Exchange Margin File      ================================================

                if (tcExchangeOperation.Trim() == "ADD" || tcExchangeOperation.Trim() == "INSERT")
                {



                    // check if any data exists

                    lcCmdtxt = "";
                    // Fills ldtExchspan with the table's full schema plus the SPANMARGIN alias;
                    // rows already stored for the day stay in the table and go through validation
                    // together with the new file rows.
                    lcCmdtxt += "SELECT      Mg17spanexchangemargin.*, AMOUNTLIMIT AS SPANMARGIN";
                    lcCmdtxt += "  FROM        Mg17spanexchangemargin";
                    lcCmdtxt += "  WHERE       USERID = :USERID";
                    lcCmdtxt += "      AND     EXCHCODE = :EXCHCODE";
                    lcCmdtxt += "      AND     UPLOADDATE = :UPLOADDATE";

                    loVelmeRa.moDataadapter = new OracleDataAdapter(lcCmdtxt, loVelmeRa.gcConn);
                    loVelmeRa.moDataadapter.SelectCommand.Parameters.Add("USERID", loVelmeRa.gcFirmnumber.Trim());
                    loVelmeRa.moDataadapter.SelectCommand.Parameters.Add("EXCHCODE", tcExchangecode.Trim());
                    loVelmeRa.moDataadapter.SelectCommand.Parameters.Add("UPLOADDATE", tdTransactiondate.Date);
                    int lncount = loVelmeRa.moDataadapter.Fill(ldtExchspan);



                    //  Exchange Margin File      
                    sw = File.OpenText(tcExchmarginfile);
                    // lnreadcount counts each line read and lnexchcount each line accepted; any
                    // bad line aborts the import, so both counts are equal when they reach the
                    // statistics call.
                    int lnreadcount = 0, lnexchcount = 0;
                    // Peek returns -1 at end of file, so an empty file adds no rows but still
                    // records its statistics.
                    while (sw.Peek() != -1)
                    {

                        string tcLine;
                        string[] tcLineSplit;
                        tcLine = sw.ReadLine();
                        // Every line must split into exactly four fields: upload date, party code,
                        // amount and a fourth field that is not read. A line with three fields, or
                        // a trailing comma that makes five, aborts the whole import.
                        tcLineSplit = tcLine.Split(',');
                        lnreadcount++;
                        if (tcLineSplit.Length != 4)
                        {
                            sw.Close();

                            loVelmeRa.gcErrormessage = "GEN#204#File has invalid format for Exchange Margin import for exchange " + tcExchangecode.Trim() + " ";
                            if (loVelmeRa.gcConn.State == ConnectionState.Open)
                            {
                                loVelmeRa.gcConn.Close();
                            }
                            return (false);
                        }
                        ldr = ldtExchspan.NewRow();
                        // The parsed file date is compared with tdTransactiondate including its
                        // time part, so a caller time of 10:30 against a file date at midnight
                        // fails the match; an unparsable date throws and ends in the catch block.
                        if (Convert.ToDateTime(tcLineSplit[0]) != tdTransactiondate)
                        {
                            sw.Close();
                            loVelmeRa.gcErrormessage = "GEN#738#Transaction date for exchange margin import file for exchange " + tcExchangecode.Trim() + " does not match transaction date" + tdTransactiondate.ToString();
                            if (loVelmeRa.gcConn.State == ConnectionState.Open)
                            {
                                loVelmeRa.gcConn.Close();
                            }

                            return (false);

                        }

                        string tnvalue = string.Empty;
                        tnvalue = tcLineSplit[2];
                        // Values are assigned as strings, and the DataRow converts them to the
                        // column types taken from the table schema.
                        ldr["UPLOADDATE"] = tcLineSplit[0];
                        ldr["EXCHCODE"] = tcLineSplit[1];
                        double lnValue = 0;

                        // An amount that does not parse aborts the whole import before anything is
                        // written to the database.
                        if (double.TryParse(tnvalue, out lnValue) == true)
                        {
                            ldr["AMOUNTLIMIT"] = Convert.ToDouble(tnvalue);
                            ldr["SPANMARGIN"] = Convert.ToDouble(tnvalue);
                        }
                        else
                        {
                            sw.Close();

                            loVelmeRa.gcErrormessage = "GEN#738#Transaction date for exchange margin import file for exchange " + tcExchangecode.Trim() + " and party code" + Convert.ToString(tcLineSplit[1]) + " material defect";
                            if (loVelmeRa.gcConn.State == ConnectionState.Open)
                            {
                                loVelmeRa.gcConn.Close();
                            }
                            return (false);
                        }

                        ldr["EXCUSERID"] = tcLineSplit[2];
                        // Looks up the party code as a CUSTODIANTYPE for this exchange. On a hit
                        // the master's stored CUSTODIANTYPE value becomes CUSTODIANCODE; otherwise
                        // the raw file field is used.
                        ldrclient = ldtCustodian.Rows.Find(new object[] { tcExchangecode, tcLineSplit[1] });
                        if (ldrclient != null)
                        {
                            ldr["CUSTODIANCODE"] = ldrclient["CUSTODIANTYPE"];
                        }
                        else
                        {
                            ldr["CUSTODIANCODE"] = tcLineSplit[1];
                        }

                        // Each accepted line records the firm, exchange, book type, vallan, raw
                        // party code and amount.
                        LC_PARTY_TABLE_FIRMNUMBER.Add(loVelmeRa.gcFirmnumber);
                        LC_PARTY_TABLE_EXCHANGE.Add(tcExchangecode);
                        LC_PARTY_TABLE_BOOKTYPE.Add(tcBooktypecode);
                        LN_PARTY_TABLE_VALLAN.Add(tnVallan);
                        LC_PARTY_TABLE_CUSTODIANCODE.Add(Convert.ToString(tcLineSplit[1]));
                        LN_PARTY_TABLE_SPANMARGIN.Add(Convert.ToDouble(tnvalue));

                        lnexchcount++;
                        ldtExchspan.Rows.Add(ldr);

                    }


                    // Records the read and accepted counts, file size and last write time under
                    // "MARGIN" for tcMainFilename; its outcome is not checked here.
                    loVelmeRa.setUserImportFilesstat(tdTransactiondate, "MARGIN", tcMainFilename, tcExchangecode, tcBooktypecode, tnVallan, lnreadcount, lnexchcount, new FileInfo(tcExchmarginfile).Length, File.GetLastWriteTime(tcExchmarginfile));
                }


                // The reader is open only for ADD or INSERT; for other operations sw is still null
                // and nothing is closed.
                if (sw != null) sw.Close();



                //---------------START OF VALIDATION
                //-------------------------------================loop for comparing custodian with vallans fome both stock and exchange margin files================
                for (int i = 0; i <= ldtExchspan.Rows.Count - 1; i++)
                {
                    // Set for each row so that a failure inside this loop logs the custodian code
                    // being processed.
                    lcErrorfield = Convert.ToString(ldtExchspan.Rows[i]["CUSTODIANCODE"]);

                    // Rows that already have a margin entry for the day are skipped. Codes that
                    // have neither a margin entry nor a client master entry are also skipped
                    // without any error. Only codes found in the client master produce new rows.
                    DataRow tldSearchrow = ldtCustodianmargin.Rows.Find(lcErrorfield);
                    if (tldSearchrow == null)
                    {
                        // based on this custodian search the corresponding custodian code and insert the row/custodian into custodian master if not exists
                        DataRow tldSearchclient = ldtClient.Rows.Find(lcErrorfield);
                        if (tldSearchclient != null)
                        {
                            // Adding to ldtCustodianmargin also means a later row in the loop with
                            // the same code finds this entry and is skipped.
                            ldr = ldtCustodianmargin.NewRow();
                            ldr["EXCHANGE"] = tcExchangecode;
                            ldr["CUSTODIANCODE"] = tldSearchclient["CUSTODIANCODE"];
                            ldr["TRANSACTIONDATE"] = tdTransactiondate;
                            ldr["SPANMARGIN"] = ldtExchspan.Rows[i]["SPANMARGIN"];
                            ldr["CUSTODIANTYPE"] = tldSearchclient["CUSTODIANTYPE"];
                            ldr["VALLAN"] = 0;
                            ldtCustodianmargin.Rows.Add(ldr);

                            DataRow[] tldCustdetails;
                            // Each netted position for the client's custodian code yields one
                            // position row that carries the file margin and that position's
                            // VALLAN. For example, positions with vallan 3 and 5 and a margin of
                            // 1500 give two rows, both with 1500.
                            tldCustdetails = ldtCashplusparisedposition.Select("PARTY_CODE = \'" + Convert.ToString(tldSearchclient["CUSTODIANCODE"]).Replace("'", "''") + "\'");
                            if (tldCustdetails.Length != 0)
                            {
                                double ln_spanamt = 0;
                                for (int j = 0; j <= tldCustdetails.Length - 1; j++)
                                {
                                    ln_spanamt = ln_spanamt + Convert.ToDouble(tldCustdetails[j]["Prevclchrg"]);
                                }
                                for (int j = 0; j <= tldCustdetails.Length - 1; j++)
                                {
                                    ldr = ldtExchspanPosition.NewRow();
                                    ldr["FIRMNUMBER"] = loVelmeRa.gcFirmnumber;
                                    ldr["EXCHANGE"] = tcExchangecode;
                                    ldr["CUSTODIANCODE"] = tldSearchclient["CUSTODIANCODE"];
                                    ldr["TRANSDATETIME"] = tdTransactiondate;
                                    ldr["SPANMARGIN"] = ldtExchspan.Rows[i]["SPANMARGIN"];
                                    ldr["VALLAN"] = tldCustdetails[j]["VALLAN"];
                                    ldtExchspanPosition.Rows.Add(ldr);
                                    LC_PARTY_TABLE_FIRMNUMBER_L.Add(loVelmeRa.gcFirmnumber);
                                    LC_PARTY_TABLE_EXCHANGE_L.Add(tcExchangecode);
                                    LC_PARTY_TABLE_CUSTODIANCODE_L.Add(Convert.ToString(tldSearchclient["CUSTODIANCODE"]));
                                    LD_PARTY_TABLE_TRANSACTIONDATE_L.Add(Convert.ToDateTime(tdTransactiondate));
                                    LN_PARTY_TABLE_SPANMARGIN_L.Add(Convert.ToDouble(ldr["SPANMARGIN"]));
                                    LN_PARTY_TABLE_VALLAN_L.Add(Convert.ToInt32(tldCustdetails[j]["VALLAN"]));
                                }

                            }
                            else
                            {
                                // A client with no netted position still gets a single position
                                // row, with VALLAN 0.
                                ldr = ldtExchspanPosition.NewRow();
                                ldr["FIRMNUMBER"] = loVelmeRa.gcFirmnumber;
                                ldr["EXCHANGE"] = tcExchangecode;
                                ldr["CUSTODIANCODE"] = tldSearchclient["CUSTODIANCODE"];
                                ldr["TRANSDATETIME"] = tdTransactiondate;
                                ldr["SPANMARGIN"] = ldtExchspan.Rows[i]["SPANMARGIN"];
                                ldr["VALLAN"] = 0;
                                ldtExchspanPosition.Rows.Add(ldr);
                                LC_PARTY_TABLE_FIRMNUMBER_L.Add(loVelmeRa.gcFirmnumber);
                                LC_PARTY_TABLE_EXCHANGE_L.Add(tcExchangecode);
                                LC_PARTY_TABLE_CUSTODIANCODE_L.Add(Convert.ToString(tldSearchclient["CUSTODIANCODE"]));
                                LD_PARTY_TABLE_TRANSACTIONDATE_L.Add(Convert.ToDateTime(tdTransactiondate));
                                LN_PARTY_TABLE_SPANMARGIN_L.Add(Convert.ToDouble(ldr["SPANMARGIN"]));
                                LN_PARTY_TABLE_VALLAN_L.Add(0);

                            }

                        }
                    }


                }

                if (tcExchangeOperation.Trim() == "ADD" || tcExchangeOperation.Trim() == "INSERT")
                {
                    // When reverse margin is requested, each client of type CMF gets a margin row
                    // holding the total SPANMARGIN of ldtExchspan. For example, file amounts of
                    // 100 and 250 and no earlier rows give 350. If that client's custodian code
                    // already has a row, the CUSTODIANCODE key makes the add throw.
                    if (tnApplyreversemargin == 1)
                    {
                        for (int i = 0; i <= ldtClient.Rows.Count - 1; i++)
                        {
                            if (Convert.ToString(ldtClient.Rows[i]["CLIENT_TYPE"]) == "CMF")
                            {
                                double ln_spanamt = 0;
                                for (int j = 0; j <= ldtExchspan.Rows.Count - 1; j++)
                                {
                                    ln_spanamt = ln_spanamt + Convert.ToDouble(ldtExchspan.Rows[j]["SPANMARGIN"]);
                                }
                                ldr = ldtCustodianmargin.NewRow();
                                ldr["EXCHANGE"] = tcExchangecode;
                                ldr["CUSTODIANCODE"] = ldtClient.Rows[i]["CUSTODIANCODE"];
                                ldr["SPANMARGIN"] = ln_spanamt;
                                ldr["TRANSACTIONDATE"] = tdTransactiondate;
                                ldr["CUSTODIANTYPE"] = ldtClient.Rows[i]["CUSTODIANTYPE"];
                                ldr["VALLAN"] = 0;
                                ldtCustodianmargin.Rows.Add(ldr);
                            }

                        }
                    }
                }

                //--------------4. INSERT ALL EXCH CODE CUST CODE COMBINATION INTO CUSTODIAN MASTER

                loCmd.CommandType = CommandType.Text;
                // The transaction begins only after all file and master-data checks pass, so a bad
                // file leaves the database untouched.
                odaTran = loVelmeRa.gcConn.BeginTransaction();
                loCmd.Transaction = odaTran;

                loCmd.CommandText = "DELETE FROM CUSTODIAN WHERE FIRMNUMBER = :FIRMNUMBER ";
                // Removes the firm's VALLAN 0 rows for this exchange dated on or before the day
                // whose code is not returned by the subquery, before the new rows go in.
                loCmd.CommandText = loCmd.CommandText + "AND EXCHANGE = :EXCHANGE and CUSTODIANCODE not in (select custodiancode from cashplus_fno_0_16052017 where party_code=CUSTODIANCODE) and VALLAN = 0 AND TRANSACTIONDATE <= :TRANSACTIONDATE ";
                loCmd.Parameters.Clear();
                loCmd.Parameters.Add("FIRMNUMBER", loVelmeRa.gcFirmnumber);
                loCmd.Parameters.Add("EXCHANGE", tcExchangecode);
                loCmd.Parameters.Add("TRANSACTIONDATE", tdTransactiondate);
                int tlRowAffected = loCmd.ExecuteNonQuery();


                // When validation produced no new position rows, only the delete runs inside the
                // transaction.
                if (LC_PARTY_TABLE_FIRMNUMBER_L.Count != 0)
                {
                    lcCmdtxt = string.Empty;
                    lcCmdtxt = "INSERT INTO CUSTODIAN (FIRMNUMBER,EXCHANGE,CUSTODIANCODE,TRANSACTIONDATE,SPANMARGIN,VALLAN) ";
                    lcCmdtxt = lcCmdtxt + "(Select FIRMNUMBER,EXCHANGE,CUSTODIANCODE,TRANSACTIONDATE,SPANMARGIN,VALLAN From  CUSTODIAN ";
                    lcCmdtxt = lcCmdtxt + "Where FIRMNUMBER = :FIRMNUMBER and EXCHANGE= :EXCHANGE and CUSTODIANCODE = :CUSTODIANCODE AND TRANSACTIONDATE = :TRANSACTIONDATE)";
                    loCmd.CommandText = lcCmdtxt;
                    loCmd.CommandType = CommandType.Text;
                    // BindByName matches parameters by name rather than by order. ArrayBindCount
                    // runs the statement once per element, so every bound array must have exactly
                    // that many entries.
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = Convert.ToInt32(LC_PARTY_TABLE_FIRMNUMBER_L.Count());

                    OracleParameter commandparameters_1 = new OracleParameter("FIRMNUMBER", OracleDbType.Char, 10, ParameterDirection.Input);
                    OracleParameter commandparameters_2 = new OracleParameter("EXCHANGE", OracleDbType.Char, 4, ParameterDirection.Input);
                    OracleParameter commandparameters_3 = new OracleParameter("CUSTODIANCODE", OracleDbType.Char, 10, ParameterDirection.Input);
                    OracleParameter commandparameters_4 = new OracleParameter("TRANSACTIONDATE", OracleDbType.Date);
                    OracleParameter commandparameters_5 = new OracleParameter("SPANMARGIN", OracleDbType.Double, 1, ParameterDirection.Input);

                    commandparameters_1.Value = LC_PARTY_TABLE_FIRMNUMBER_L.ToArray();
                    commandparameters_2.Value = LC_PARTY_TABLE_EXCHANGE_L.ToArray();
                    commandparameters_3.Value = LC_PARTY_TABLE_CUSTODIANCODE_L.ToArray();
                    commandparameters_4.Value = LD_PARTY_TABLE_TRANSACTIONDATE_L.ToArray();
                    commandparameters_5.Value = LN_PARTY_TABLE_SPANMARGIN_L.ToArray();
                    loCmd.Parameters.Clear();
                    loCmd.Parameters.Add(commandparameters_1);
                    loCmd.Parameters.Add(commandparameters_2);
                    loCmd.Parameters.Add(commandparameters_3);
                    loCmd.Parameters.Add(commandparameters_4);
                    loCmd.Parameters.Add(commandparameters_5);
                    loCmd.ExecuteNonQuery();

                }
                // The delete and the insert become visible together; the position table is handed
                // to the caller only after the commit succeeds.
                odaTran.Commit();
                tblSpantobelevied = ldtExchspanPosition;
                return (true);




            }
            catch (Exception e)
            {

                // When the stack trace carries a line number, it is extracted and appended to the
                // message; otherwise 0 is appended.
                int lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, @" line (\d+)") == true)
                {

                    lnLinenumber = System.Text.RegularExpressions.Regex.Match(e.StackTrace, @" line (\d+)").Index > 0 ? Convert.ToInt32((e.StackTrace).Substring(e.StackTrace.IndexOf("line", 0) + 6)) : 0;
                }

                // Produces "GEN#230#" plus the exception text, then the method name and line, in
                // the same GEN#code#text form as the other errors.
                loVelmeRa.gcErrormessage = "GEN#230#" + e.Message + Environment.NewLine + " In " + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + lnLinenumber;
                // The log entry carries the last SQL text and the custodian code being processed,
                // for tracing the failing row.
                loVelmeRa.WriteToErrorLog("Exchangemargin", e.StackTrace, loVelmeRa.gcErrormessage, loVelmeRa.gcFirmnumber, loVelmeRa.gcUserid, lcCmdtxt + "  and value is " + lcErrorfield);
                if (sw != null) sw.Close();
                // Rolls back only when a transaction was started and is still attached to a
                // connection; failures before the transaction began have nothing to undo.
                if (odaTran != null && odaTran.Connection != null)
                    odaTran.Rollback();
                // Every exception path ends with the connection closed, so the caller must reopen
                // it before the next call.
                if (loVelmeRa.gcConn.State == ConnectionState.Open)
                    loVelmeRa.gcConn.Close();

                return (false);
            }
        }

        //================================================================================================ end of method ================================================
    }
}
