/*
 * Writes a pipe-delimited text file of ledger rows for one close-out date, exchange, book type and
 * settlement batch, and returns the queried rows together with a table holding the file's path.
 * Ps03Filegeneration first requires the Oracle connection held in loVelmera.gcConn to be open and
 * the process to be 64-bit on a 64-bit OS. It then builds an optional location filter from the
 * branch settings and finds or creates the output folder before running one query. Each row's qty,
 * n_tran_amt and cdrefer1 values are rescaled according to its type_value, and only rows that pass
 * a credit/debit rate test go to the file. Failures return null and leave a message in
 * loVelmera.gcErrormessage.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using System.IO;
using System.Net.Mail;


namespace tranpluspos
{
    public partial class tranposplus
    {
        /// <summary>
        /// On success the result holds two tables: the rescaled query rows, then the
        /// TRN_BACKOFFICE_BSE rows with an extra row whose filepath names the written file.
        /// tnAngleselection picks where ccostcode comes from, and tnSettlement selects the SYREC
        /// settlement batch. The caller must open loVelmera.gcConn before the call, and the method
        /// closes it on every exit after that check.
        /// </summary>
        public DataSet Ps03Filegeneration(int tnAngleselection, DateTime tdCloseoutdate, string tcFohavingfilter, string tcExchangecode, string tcBooktypecode, int tnSettlement,
           string tcFilepath, Velmera.ldclasslibrary loVelmera)
        {
            // Declared outside the try so that the catch block can close a partly written file.
            StreamWriter loBokfilename = null;
            // Holds the SQL text built below. The catch block passes it to WriteToErrorLog, so the
            // log records the query that was running when the error occurred.
            string lcErrormessage = string.Empty;

            var ds_Newline = new DataSet();

            try
            {
                // This message is appended with += and a "^" separator, while the later failure
                // paths overwrite gcErrormessage. Nothing is closed here because the connection
                // isn't open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage += "^" + "Database Connection failed, Please Retry..!"; 
                    return null;
                }

                // The bitness test runs only on a 64-bit OS: a 32-bit process there is rejected,
                // and on a 32-bit OS the check is skipped.
                if (Environment.Is64BitOperatingSystem)
                {

                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "^MBXImport requires 64 bit application.  Ensure that your project is using AnyCPU as the Platform Target, and has Prefer 32-Bit unchecked.";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                string lcPstr1;
                string lcOpenpath;
                // Stays empty unless the branch id starts with "1" and isn't "10". Whatever it
                // holds is appended as-is after the settlement condition in the WHERE clause.
                string lcloccode = "";
                // An empty gcBranchid makes Substring throw, and the catch block then reports the
                // error.
                if(loVelmera.gcBranchid.Substring(0,1)=="1")
                {

                    if(loVelmera.gcBranchid!="10")
                    { 
                    // This builds the list "AND nvl(syrec.N_FLOOR, 1) in (a , b ...)" from the
                    // sub-branch codes. The closing parenthesis is added when a later empty
                    // entry is reached or after the last entry.
                    if (loVelmera.gnSubho == 1)
                    {
                        lcloccode = lcloccode + " AND nvl(syrec.N_FLOOR, 1) in (";
                        // Example: gaSubbranchho {"3","5",""} gives " AND nvl(syrec.N_FLOOR, 1) in
                        // (3 ,5 ) ". At index 0 the next entry "5" is non-empty, so a comma
                        // follows. At index 1 the next entry is blank, so ") " closes the list and
                        // the loop stops. The array {"3","5"} gives the same text through the
                        // last-entry branch.
                        for (int lnCnt = 0; lnCnt <= loVelmera.gaSubbranchho.Length - 1; lnCnt++)
                        {
                            lcloccode = lcloccode + loVelmera.gaSubbranchho[lnCnt] + " ";
                            if ((lnCnt + 1) <= loVelmera.gaSubbranchho.Length - 1)
                            {
                                if (loVelmera.gaSubbranchho[lnCnt + 1].Trim() != string.Empty)
                                {
                                    lcloccode = lcloccode + ",";
                                }
                                else
                                {
                                    lcloccode = lcloccode + ") ";
                                    break;
                                }
                            }
                            else
                            {
                                lcloccode = lcloccode + ") ";
                            }
                        }
                    }
                        else
                        {
                            // When gnSubho isn't 1, gcBranchcode is placed inside the IN list
                            // exactly as stored, so it must already be a valid SQL list.
                            lcloccode = lcloccode + " and NBRANCH_CD in (" + loVelmera.gcBranchcode + ")";
                        }
                    }
                }
       
               

                // A blank tcFilepath falls back to the user's temp folder. Any other value is only
                // trimmed before use.
                if (tcFilepath.Trim() == "")
                {
                    lcPstr1 = Path.GetTempPath();
                }
                else
                {
                    lcPstr1 = tcFilepath.Trim();
                }
                // A missing folder is created, including its missing parents. If creation fails,
                // the error is logged, the connection is closed and null is returned before any
                // query runs.
                if (!Directory.Exists(lcPstr1))
                {
                    try
                    {

                        DirectoryInfo di = Directory.CreateDirectory(lcPstr1);
                    }
                    catch (Exception loEx)
                    {
                        loVelmera.gcErrormessage = "path not found/can't be accessed:" + lcPstr1 + ", please check this path is valid";
                        // lcErrormessage is still empty at this point, so the log entry carries no
                        // SQL text.
                        loVelmera.WriteToErrorLog("btransferfilegeneration", loEx.StackTrace , loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "", lcErrormessage);

                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }




                DataTable loBDatatable = new DataTable();

                lcErrormessage = string.Empty;
                // The query joins voucher master and detail to segment, branch, item, SYREC and
                // VALUER rows. The year, firm, exchange and book type are bound parameters, while
                // tnAngleselection, tnSettlement and the close-out date are written into the text.
                lcErrormessage = lcErrormessage + "SELECT TRIM(VALUER.CDVALUE) AS type_value , (CASE WHEN 2 = 1 ";
                lcErrormessage = lcErrormessage + "THEN SYDT_DET.N_QTY ELSE SYDT_DET.N_QTY END) AS qty , SYDT_DET.N_NET_AMT AS net_amt, ";
                lcErrormessage = lcErrormessage + "TRIM(VALUER.CDREFER1)AS cdrefer1 , SYDT_DET.D_DT AS d_dt , SYDT_DET.N_BATCHNO AS n_batchno , ";
                lcErrormessage = lcErrormessage + "TRIM(SYSEG_MST.CSUBCODE) AS csubcode , TRIM(SYSEG_MST.CSEGTYPE) AS csegtype , ";
                lcErrormessage = lcErrormessage + "TRIM(SYSEG_MST.CINSTRUMENT) AS cinstrument , TRIM(SYSEG_MST.CSERIES) AS cseries , ";
                lcErrormessage = lcErrormessage + "TRIM(SYSEG_MST.CSCRIPCODE) AS cscripcode , TRIM(SYSEG_MST.CCONTRACTNO) AS ccontractno , ";
                // When tnAngleselection is 1, ccostcode comes from SY_TR_ITEM1. Any other value
                // takes it from SYSEG_MST.
                lcErrormessage = lcErrormessage + "(CASE WHEN " + tnAngleselection + "= 1 THEN TRIM(SY_TR_ITEM1.CCOSTCODE) ELSE ";
                lcErrormessage = lcErrormessage + "TRIM(SYSEG_MST.CCOSTCODE) END) AS ccostcode , SYSEG_MST.NRATE AS nrate , SYSEG_MST.N_BROK_COMM AS n_brok_comm, ";
                lcErrormessage = lcErrormessage + "SYDT_DET.N_TRAN_AMT AS n_tran_amt,  VALUER.N_PRICE_APGRD AS price_apgrd ,  SYDT_DET.N_TAX_AMOUNT AS n_tax_amount , ";
                lcErrormessage = lcErrormessage + "SYDT_DET.N_TAX1 AS n_tax1 , SYDT_DET.N_TAX2 AS n_tax2 , SYDT_DET.N_TAX3 AS n_tax3 , SYDT_DET.N_TAX4 AS n_tax4, SYDT_DET.N_TAX5, SYDT_DET.N_TAX6, SYDT_DET.N_TAX7, SYDT_DET.N_TAX8, SYDT_DET.N_TAX9, ";
                lcErrormessage = lcErrormessage + "SYDT_DET.N_TAX10,  TRIM(SYSEG_MST.CISIN) AS cisin , SYDT_DET.C_DBCR AS type_in , ";
                lcErrormessage = lcErrormessage + "TO_CHAR(SYDT_DET.D_DT, 'YYYYMMDD') AS trndate , TO_CHAR(SYDT_DET.D_DT, 'YYYYMMDD') AS settdate , ";
                lcErrormessage = lcErrormessage + "TRIM(SYSEG_MST.CGROUP) AS cgroup , TRIM(SYSEG_MST.CGROUPCODE) AS groupcode ,  TRIM(SYDT_MST.CVOUCHERTYPE) AS CVOUCHERTYPE , ";
                // EXCHANGE and BOOKTYPE both carry the detail remarks, and only for BACKOFFICE
                // vouchers. For other vouchers both are NULL.
                lcErrormessage = lcErrormessage + "(CASE WHEN SYDT_MST.C_PRGCODE = 'BACKOFFICE' THEN SYDT_DET.C_REMARKS ELSE NULL  END) AS EXCHANGE , ";
                lcErrormessage = lcErrormessage + "(CASE WHEN  SYDT_MST.C_PRGCODE = 'BACKOFFICE' THEN SYDT_DET.C_REMARKS ELSE NULL  END) AS BOOKTYPE , ";
                lcErrormessage = lcErrormessage + "SYDT_DET.C_NARRATION AS NARRATION , SYSEG_MST.N_RATE AS SEGRATE , SYSEG_MST.N_TAXSAM AS STAXSAM  , ";
                lcErrormessage = lcErrormessage + "SYDT_DET.B_CONFIRM AS  BCONFIRM , TRIM(SYSEG_MST.CCOMMCODE) AS CCOMMCODE , SYSEG_MST.N_RATE AS N_RATE ,  ";
                lcErrormessage = lcErrormessage + "syrec.C_FILLER5 as LEDGERBALANCE , syrec.C_FILLER9 as  DAYTYPE , VALUER.C_FILLER1 AS drID, VALUER.C_FILLER7 AS FamID,  ";
                lcErrormessage = lcErrormessage + "VALUER.C_FILLER2 AS ExchID, VALUER.C_FILLER4 AS BkType, VALUER.C_FILLER5 AS amcid ,  TRIM(SYDT_DET.C_FILLER7) AS settid , ";
                lcErrormessage = lcErrormessage + "TRIM(SYSEG_MST.CFILLER2) AS DELIVEYNATURE , TRIM(SYSEG_MST.CFILLER1) AS tradenature , ";
                lcErrormessage = lcErrormessage + "SYDT_DET.T_DIVIDEND_FROM AS EXPIRYDATE , VALUER.N_FILLER4 AS STRIKEPRICE , SYSEG_MST.NFILLER1 AS LOTSIZE ,  ";
                // Non-BACKOFFICE vouchers are labelled 'CLIENT'. BACKOFFICE vouchers take the
                // master status.
                lcErrormessage = lcErrormessage + "(CASE WHEN SYDT_MST.C_PRGCODE = 'BACKOFFICE' THEN SYDT_MST.C_STATUS else 'CLIENT' END) AS DOCUMENTTYPE , ";
                lcErrormessage = lcErrormessage + "VALUER.C_FILLER10, sydt_det.c_remarks ";
                lcErrormessage = lcErrormessage + "FROM ACCOUNTS.SYDT_MST , ACCOUNTS.SYDT_DET , ACCOUNTS.SYSEG_MST ,ACCOUNTS.SY_BACKOFF_BRANCH ,ACCOUNTS.SY_TR_ITEM1 , SYREC , ACCOUNTS.VALUER ";
                lcErrormessage = lcErrormessage + "WHERE SYDT_MST.C_BRANCH_CD = SYDT_DET.C_BRANCH_CD AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.C_FCYEAR = SYDT_DET.C_FCYEAR AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.C_EXCHANGE = SYDT_DET.C_EXCHANGE AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.C_BOOKTYPE = SYDT_DET.C_BOOKTYPE AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.N_VOUCHERNO = SYDT_DET.N_VOUCHERNO AND ";
                lcErrormessage = lcErrormessage + "SYDT_DET.C_SEGMENT = SYSEG_MST.C_EXCHANGE AND ";
                lcErrormessage = lcErrormessage + "SYDT_DET.C_SEGMENT = SYSEG_MST.C_SEGMENTCD AND ";
                lcErrormessage = lcErrormessage + "SYDT_DET.C_SCRIP_CD = SYSEG_MST.C_DESCRIPCD AND ";
                lcErrormessage = lcErrormessage + "SYDT_DET.C_SERIES_CD = SYSEG_MST.C_SERIESCD AND ";
                lcErrormessage = lcErrormessage + "SYSEG_MST.C_SEGMENTCD = SY_TR_ITEM1.C_EXCHANGE AND ";
                lcErrormessage = lcErrormessage + "SYDT_DET.C_SCRIP_CD = SY_TR_ITEM1.C_SCRIP_CD AND ";
                lcErrormessage = lcErrormessage + "SYDT_DET.C_SERIES_CD = SY_TR_ITEM1.C_SERIES_CD AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.C_BRANCH_CD = SY_BACKOFF_BRANCH.C_EXCH_BRANCH_CD AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.C_EXCHANGE = SY_BACKOFF_BRANCH.C_EXCHANGE_CD AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.C_EXCHANGE = SY_BACKOFF_BRANCH.C_EXCHANGE_CD AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.C_BOOKTYPE = SY_BACKOFF_BRANCH.C_BOOKTYPE_CD AND ";
                lcErrormessage = lcErrormessage + "SYDT_DET.D_DT = SYRec.D_REC and sydt_det.c_accountid=syrec.c_accountid and SYREC.C_FCYEAR = :pFcyear AND SYREC.C_FIRMNUMBER = :pFirmnumber AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.C_FCYEAR = VALUER.C_FCYEAR AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.C_EXCHANGE = VALUER.C_EXCHANGE_CD AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.C_BOOKTYPE = VALUER.C_BOOKTYPE_CD AND ";
                lcErrormessage = lcErrormessage + "SYDT_MST.N_VOUCHERNO = VALUER.N_VOUCHERNO AND ";
                lcErrormessage = lcErrormessage + "SYDT_DET.N_BATCHNO = VALUER.N_SLNO ";
                // The VALUER exchange and book type, the SYREC account id and the settlement batch
                // are fixed in the text, so tcExchangecode and tcBooktypecode filter only the
                // voucher master.
                lcErrormessage = lcErrormessage + "and valuer.c_exchange_cd  = '02' and  valuer.c_booktype_cd='A' and  sydt_mst.c_exchange = :pExchange  and  sydt_mst.c_booktype = :pBooktype and SYREC.C_ACCOUNTID = 7 and SYREC.N_SETTBATCH = " + tnSettlement + " ";
                lcErrormessage = lcErrormessage + lcloccode;

                // The date is formatted with the dd-MMM-yyyy pattern and compared as a quoted
                // literal. Oracle therefore has to convert that text to a date when it compares it
                // with D_DT.
                lcErrormessage = lcErrormessage + "AND (SYDT_DET.D_DT = '" + tdCloseoutdate.ToString("dd-MMM-yyyy") + "') ";

                OracleCommand loCommand = new OracleCommand(lcErrormessage, loVelmera.gcConn);
                // With BindByName set, each :p placeholder is matched to the parameter of the same
                // name rather than by the order in which parameters are added.
                loCommand.BindByName = true;
                loCommand.Parameters.Add("pFcyear", OracleDbType.Char).Value = loVelmera.gcFinancialyear;
                loCommand.Parameters.Add("pFirmnumber", OracleDbType.Char).Value = loVelmera.gcFirmnumber;
                loCommand.Parameters.Add("pExchange", OracleDbType.Char).Value = tcExchangecode;
                loCommand.Parameters.Add("pBooktype", OracleDbType.Char).Value = tcBooktypecode;

                // The adapter is stored on loVelmera.moDataadapter and is replaced again by the
                // second query below.
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                loVelmera.moDataadapter.Fill(loBDatatable);
                int _recordcount = loBDatatable.Rows.Count;
                // With zero rows the method returns before the output file is touched, so a file
                // left by an earlier run stays in place.
                if(_recordcount == 0)
                {
                    loVelmera.gcErrormessage = "No Data Found";
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    
                    return null;
                }


                var ds_Ledger = new DataTable();

                // The whole TRN_BACKOFFICE_BSE table is read. Its schema must include a filepath
                // column, because the path row added below writes to it.
                lcErrormessage = "SELECT * FROM TRN_BACKOFFICE_BSE";
                loVelmera.moDataadapter = new OracleDataAdapter(lcErrormessage, loVelmera.gcConn);
                int i = loVelmera.moDataadapter.Fill(ds_Ledger);


                // Example: folder C:\out, exchange "X", book type "B" and settlement 5 give
                // C:\out\BOKX_B_5.txt. The codes are trimmed here but not in the query parameters.
                lcOpenpath = lcPstr1 + "\\" + "BOK" + tcExchangecode.Trim() + "_" + tcBooktypecode.Trim() + "_" + tnSettlement + ".txt";
                // Removes the previous output so that the run writes the file from scratch.
                if (File.Exists(lcOpenpath))
                { File.Delete(lcOpenpath); }

                DataRow myNewRow;
                // Only filepath is set on this row, and it is the last row of the table. Callers
                // read the output location from it.
                myNewRow = ds_Ledger.NewRow();
                myNewRow["filepath"] = lcOpenpath;
                ds_Ledger.Rows.Add(myNewRow);


                loBokfilename = new StreamWriter(lcOpenpath);
                string loDatevalue;
         
                

                  int lnCnt2 = 0;
                // Rows are visited from last to first, so the file lines come out in reverse of
                // the order the query returned them.
                for (lnCnt2 = (loBDatatable.Rows.Count - 1); lnCnt2 >= 0; lnCnt2 += -1)
                {
                    double Qty = 0;
                    double Amt = 0;
                    double Tot = 0;
                    string Buy;


                    // The type_value decides how qty, n_tran_amt and cdrefer1 are rescaled in
                    // place. A row whose type matches no case keeps its queried values.
                    switch (Convert.ToString(loBDatatable.Rows[lnCnt2]["type_value"]).Trim())
                    {
                        case "SELF":
                        case "DEL":
                        case "BUY":
                        case "FUT":
                        case "OTH":
                        case "SKW":
                            // For this group, UnittoQtyconversion produces each new value from the
                            // original value, the trimmed scrip code and segment type, price_apgrd
                            // and the untrimmed type_value. cdrefer1 is text in the query and must
                            // convert to a number, or the conversion throws.
                            Qty = loVelmera.UnittoQtyconversion(Convert.ToDouble(loBDatatable.Rows[lnCnt2]["qty"]), Convert.ToString(loBDatatable.Rows[lnCnt2]["cscripcode"]).Trim(), Convert.ToString(loBDatatable.Rows[lnCnt2]["csegtype"]).Trim(), Convert.ToDouble(loBDatatable.Rows[lnCnt2]["price_apgrd"]), Convert.ToString(loBDatatable.Rows[lnCnt2]["type_value"]));
                            loBDatatable.Rows[lnCnt2]["qty"] = Qty;


                            Amt = loVelmera.UnittoQtyconversion(Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tran_amt"]), Convert.ToString(loBDatatable.Rows[lnCnt2]["cscripcode"]).Trim(), Convert.ToString(loBDatatable.Rows[lnCnt2]["csegtype"]).Trim(), Convert.ToDouble(loBDatatable.Rows[lnCnt2]["price_apgrd"]), Convert.ToString(loBDatatable.Rows[lnCnt2]["type_value"]));
                            loBDatatable.Rows[lnCnt2]["n_tran_amt"] = Amt;

                            Tot = loVelmera.UnittoQtyconversion(Convert.ToDouble(loBDatatable.Rows[lnCnt2]["cdrefer1"]), Convert.ToString(loBDatatable.Rows[lnCnt2]["cscripcode"]).Trim(), Convert.ToString(loBDatatable.Rows[lnCnt2]["csegtype"]).Trim(), Convert.ToDouble(loBDatatable.Rows[lnCnt2]["price_apgrd"]), Convert.ToString(loBDatatable.Rows[lnCnt2]["type_value"]));
                            loBDatatable.Rows[lnCnt2]["cdrefer1"] = Tot;


                            break;

                        case "SLB":
                        case "PLE":
                        case "FIN":
                        case "SPR":

                            // Each value becomes value × nrate ÷ (n_tax1 × n_tax_amount). Example:
                            // qty 100, nrate 2, n_tax1 4 and n_tax_amount 5 give 200 ÷ 20 = 10.
                            Qty = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["qty"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["nrate"]) / (Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax1"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax_amount"]));
                            loBDatatable.Rows[lnCnt2]["qty"] = Qty;

                            Qty = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tran_amt"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["nrate"]);
                            Amt = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax1"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax_amount"]);
                            Qty = Qty / Amt;
                            loBDatatable.Rows[lnCnt2]["n_tran_amt"] = Qty;


                            Qty = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["cdrefer1"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["nrate"]);
                            Amt = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax1"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax_amount"]);
                            Qty = Qty / Amt;
                            loBDatatable.Rows[lnCnt2]["cdrefer1"] = Qty;


                            break;

                        case "APP":
                        case "OFS":

                            // Each value becomes value × nrate × n_tax2 ÷ (n_tax1 × n_tax_amount ×
                            // n_tax3). Example: qty 100, nrate 2, n_tax2 3, n_tax1 4, n_tax_amount
                            // 5 and n_tax3 6 give 600 ÷ 120 = 5.
                            Qty = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["qty"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["nrate"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax2"]);
                            Amt = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax1"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax_amount"]);
                            Qty = Qty / (Amt * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax3"]));
                            loBDatatable.Rows[lnCnt2]["qty"] = Qty;


                            Qty = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tran_amt"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["nrate"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax2"]);
                            Amt = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax1"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax_amount"]);
                            Qty = Qty / (Amt * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax3"]));
                            loBDatatable.Rows[lnCnt2]["n_tran_amt"] = Qty;


                            Qty = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["cdrefer1"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["nrate"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax2"]);
                            Amt = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax1"]) * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax_amount"]);
                            Qty = Qty / (Amt * Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tax3"]));
                            loBDatatable.Rows[lnCnt2]["cdrefer1"] = Qty;

                            break;

                        case "CIP":

                            // CIP rows divide all three values by price_apgrd. Example: qty 50 at
                            // price 25 becomes 2.
                            Qty = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["qty"]) / Convert.ToDouble(loBDatatable.Rows[lnCnt2]["price_apgrd"]);
                            loBDatatable.Rows[lnCnt2]["qty"] = Qty;


                            Qty = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_tran_amt"]) / Convert.ToDouble(loBDatatable.Rows[lnCnt2]["price_apgrd"]);
                            loBDatatable.Rows[lnCnt2]["n_tran_amt"] = Qty;

                            Qty = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["cdrefer1"]) / Convert.ToDouble(loBDatatable.Rows[lnCnt2]["price_apgrd"]);
                            loBDatatable.Rows[lnCnt2]["cdrefer1"] = Qty;

                            break;



                    }

                    // Used as a 0/1 flag: only rows set to 1 are written to the file.
                    double lnBrokageAmt = 0;

                    // In both branches a row is flagged when type_in is "C" and n_brok_comm
                    // exceeds segrate, or when type_in is "D" and n_brok_comm is below segrate.
                    // Example: with n_brok_comm 12 and segrate 10, a "C" row is written and a "D"
                    // row is not. Column names are matched without regard to case, so "segrate"
                    // finds SEGRATE.
                    if (Convert.ToDouble(loBDatatable.Rows[lnCnt2]["qty"]) < 0)
                    {
                        if (Convert.ToString(loBDatatable.Rows[lnCnt2]["type_in"]) == "C" && Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_brok_comm"]) > Convert.ToDouble(loBDatatable.Rows[lnCnt2]["segrate"]))
                        {
                            lnBrokageAmt = 1;
                        }
                        else if (Convert.ToString(loBDatatable.Rows[lnCnt2]["type_in"]) == "D" && Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_brok_comm"]) < Convert.ToDouble(loBDatatable.Rows[lnCnt2]["segrate"]))
                        {
                            lnBrokageAmt = 1;
                        }
                    }
                    else
                    {
                        if (Convert.ToString(loBDatatable.Rows[lnCnt2]["type_in"]) == "C" && Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_brok_comm"]) > Convert.ToDouble(loBDatatable.Rows[lnCnt2]["segrate"]))
                        {
                            lnBrokageAmt = 1;
                        }
                        else if (Convert.ToString(loBDatatable.Rows[lnCnt2]["type_in"]) == "D" && Convert.ToDouble(loBDatatable.Rows[lnCnt2]["n_brok_comm"]) < Convert.ToDouble(loBDatatable.Rows[lnCnt2]["segrate"]))
                        {
                            lnBrokageAmt = 1;
                        }

                    }

                    if (lnBrokageAmt == 1)
                    {
                        // settdate is D_DT formatted as YYYYMMDD. It fills both the first and the
                        // seventh field of the line.
                        loDatevalue = Convert.ToString(loBDatatable.Rows[lnCnt2]["settdate"]).Trim();
                        Buy = "";

                        // When segrate is 0, the Buy field is two spaces. Otherwise it is type_in
                        // with any 'O' replaced by 'E'.
                        if (Convert.ToDouble(loBDatatable.Rows[lnCnt2]["segrate"]) == 0)
                        { Buy = Buy.PadLeft(2, ' '); }
                        else
                        {
                            Buy = Convert.ToString(loBDatatable.Rows[lnCnt2]["type_in"]).Replace('O', 'E');
                        }

                        // A positive qty goes in the plus field and a negative qty in the minus
                        // field. A qty of zero leaves both fields empty.
                        string lcQtyplus = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["qty"]) > 0 ? Convert.ToString(loBDatatable.Rows[lnCnt2]["qty"]) : "";
                        string lcQtyminus = Convert.ToDouble(loBDatatable.Rows[lnCnt2]["qty"]) < 0 ? Convert.ToString(loBDatatable.Rows[lnCnt2]["qty"]) : "";

                        // DAYTYPE must convert to a 16-bit integer. A null or non-numeric value
                        // throws, and the catch block then closes the partly written file. Rows
                        // with DAYTYPE 1 get two extra trailing fields, bktype and CVOUCHERTYPE.
                        if (Convert.ToInt16(loBDatatable.Rows[lnCnt2]["Daytype"]) == 1)
                        {
                            // Field order: date|settid|amcid|batch|drID|FamID|date|segrate|Buy,
                            // then three empty fields, then n_tran_amt|csubcode|cdrefer1|exchid,
                            // then seven empty fields, then qty plus|qty
                            // minus|n_brok_comm|bktype|CVOUCHERTYPE.
                            loBokfilename.WriteLine(loDatevalue + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["settid"]).Trim() + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["amcid"]).Trim() + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["n_batchno"]).Trim() + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["drID"]).Trim() + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["FamID"]).Trim() + "|" + loDatevalue + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["segrate"]).Trim() + "|" + Buy + "||||" + Convert.ToString(loBDatatable.Rows[lnCnt2]["n_tran_amt"]) + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["csubcode"]) + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["cdrefer1"]) + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["exchid"]) + "||||||||" + lcQtyplus + "|" + lcQtyminus + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["n_brok_comm"]) + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["bktype"]) + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["CVOUCHERTYPE"]));
                        }
                        else
                        {
                            // Same layout as above, except that the line ends with a trailing pipe
                            // after n_brok_comm in place of the bktype and voucher type fields.
                            loBokfilename.WriteLine(loDatevalue + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["settid"]).Trim() + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["amcid"]).Trim() + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["n_batchno"]).Trim() + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["drID"]).Trim() + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["FamID"]).Trim() + "|" + loDatevalue + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["segrate"]).Trim() + "|" + Buy + "||||" + Convert.ToString(loBDatatable.Rows[lnCnt2]["n_tran_amt"]) + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["csubcode"]) + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["cdrefer1"]) + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["exchid"]) + "||||||||" + lcQtyplus + "|" + lcQtyminus + "|" + Convert.ToString(loBDatatable.Rows[lnCnt2]["n_brok_comm"]) + "|");
                        }



                    }

                }


                // Marks the rescaled values as the rows' current, unchanged state, so the returned
                // table has no pending edits.
                loBDatatable.AcceptChanges();

                // The returned tables are already in memory, so the connection can be closed
                // before the writer is flushed and closed.
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }

                if (loBokfilename != null) { loBokfilename.Close(); }

                // Table 0 holds every queried row, including rows that were not written to the
                // file. Table 1 is the TRN_BACKOFFICE_BSE table with the path row.
                ds_Newline.Tables.Add(loBDatatable);
                ds_Newline.Tables.Add(ds_Ledger);
                return ds_Newline;
            }
            catch (Exception loEx)
            {

                // Stays 0 when no line number can be read, and the message below then shows "Line
                // :0".
                int PnLine = 0;

                // This takes the first line number in the stack trace, read only when the trace
                // ends with one (symbols present); it stays 0 otherwise.
                if (Regex.IsMatch(loEx.StackTrace, @":line (?<line>\d+)$") == true)
                {

                    var match = Regex.Match(loEx.StackTrace, @":line (?<line>\d+)$");

                    if (match.Index > 0)
                    {
                        // TryParse leaves PnLine at 0 if the captured digits don't parse.
                        int.TryParse(Regex.Match(loEx.StackTrace, @":line (\d+)").Groups[1].Value, out PnLine);
                    }
                }


                // The "^" prefix matches the other failure messages. The method name comes from
                // reflection on the running method.
                loVelmera.gcErrormessage = "^" + loEx.Message + Environment.NewLine + "Module: Function : " + MethodBase.GetCurrentMethod().Name + ", Line :" + PnLine;

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }


                // The user id and login address are joined with no separator. The last argument is
                // whichever SQL text was built last.
                loVelmera.WriteToErrorLog("btransferfilegeneration", loEx.StackTrace , loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcErrormessage);

                // Closing the writer releases the file. Lines written before the failure stay in
                // it while null is returned.
                if (loBokfilename != null) { loBokfilename.Close(); }
                return null;

            }


        }
    }
}
