/*
 * Computes and posts depository (DP) beneficiary and settlement charges for the current user's
 * firm, and returns the results as DataTables and DataSets. Each public method opens the shared
 * ledger connection in gcledgerCommon. It then runs SQL or a charge routine from dalvezo.rel or
 * LdAddon, reads gcErrormessage, writes an option-history entry and kills the connection in a
 * finally block. dpcharges is the main path: it picks the settlement, benefit or branch
 * computation by option name. When files are produced, it calls fnExecuteProcedure to upload each
 * file and run a depository-specific stored procedure, then getOkmessageDatatable to read the
 * journal rows marked OK. Each helper reopens the connection itself, because the previous helper's
 * finally has already killed it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Text;
using Velmera;
using Model;
using dalvezo;
using LdAddon;
using ftpservertransfer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;

namespace DAL
{
   public class dalBeneficaryCharges
    {
        /// <summary>
        /// Ledger library object shared by every method. Initconnection opens its connection,
        /// DBConnection.Kill releases it, and each call is followed by a check of its
        /// gcErrormessage for failures.
        /// </summary>
        private readonly Velmera.ldclasslibrary gcledgerCommon = null;
        /// <summary>
        /// Stored-procedure command built in fnExecuteProcedure. It is kept as a field so that
        /// method's finally block can dispose it, and each later call assigns a new command.
        /// </summary>
        private  DbCommand moCommand = null;
        private String gcResult = String.Empty;
        // We declare our datatabaseobject
        private Database moDatabase;
        /// <summary>
        /// Current user context; its FirmNumber and FinancialYear go into the SQL text and the
        /// procedure parameters.
        /// </summary>
        private modUser CurrUserobj;
        /// <summary>
        /// Label passed to OptionHistory; each method sets it just before logging.
        /// </summary>
        string gcOptionSelect = string.Empty;
        /// <summary>
        /// Register number passed to OptionHistory with gcOptionSelect.
        /// </summary>
        short gnRegister = 0;

        /// <summary>
        /// Opens the ledger connection and resolves the Enterprise Library Database for this user.
        /// Methods that run after another method's Kill call Initconnection again themselves.
        /// </summary>
        public dalBeneficaryCharges(modUser vCurrUserObj)
        {
            gcledgerCommon = new Velmera.ldclasslibrary();
            CurrUserobj = vCurrUserObj;
            string lcConnection = DBConnection.Initconnection(CurrUserobj, gcledgerCommon, true, "");

            moDatabase = DBHelper.GetDatabase(CurrUserobj);

        }

        private modUser CurrUserObj
        {
            get { return CurrUserobj; }
            set { CurrUserobj = value; }
        }

       /// <summary>
       /// Gets the exchange master data for the given session and angle selection from the LdAddon
       /// library. Failures are reported by throwing an Exception that carries the library's
       /// message.
       /// </summary>
       public DataSet FillBenCharge(int tnDatasessionID, int tnAngleSelection)
       {
           DataSet loReturn = new DataSet();
           try
           {
               LdAddon.ldclasslibrary loDpcharge = new LdAddon.ldclasslibrary();
               loReturn = loDpcharge.getExchangemaster(tnDatasessionID, tnAngleSelection, gcledgerCommon);


               // The error message is captured before logging, but the history entry is written
               // even when the call failed, because the check comes after OptionHistory.
               gcResult = gcledgerCommon.gcErrormessage;
               gcOptionSelect = "FILL BENEFICIARY CHARGES FOR DP";
               gnRegister = 1629;
               new dalLDClassLibrary(CurrUserObj).OptionHistory(Constants.USER_UPDATE, gcOptionSelect, gnRegister);

               if (ErrorHelper.HasError(gcResult))
                   throw new Exception(gcResult);
           }
           finally
           {
               // Runs whether the call succeeded or threw, so the connection never outlives the
               // method.
               DBConnection.Kill(gcledgerCommon);
           }

           return loReturn;
       }

       /// <summary>
       /// Returns this firm's ledger balance rows that belong to beneficiary accounts and fall
       /// under the dividend-income or interest-income series.
       /// </summary>
       public DataTable getBenSettlementCharges()
       {
           DataTable loReturn = new DataTable();

           try
           {
               StringBuilder lcsql = new StringBuilder();

               // The statements run as one batch. #TMP1 collects beneficiary account numbers
               // (client type 'B'), and #TMP3 and #TMP4 collect the series codes tied to dividend
               // and interest income.
               lcsql.Append("SELECT DPHDR_ACCNO INTO #TMP1 FROM DPHDR WHERE DPHDR_CL_TYPE = 'B' ");
               lcsql.Append("SELECT SERIESCODE INTO #TMP3 FROM DSCLIENT1BALANCE WHERE DSCLIENT1_DESC = 'DIVIDEND INCOME' ");
               lcsql.Append("SELECT SERIESCODE INTO #TMP4 FROM DSCLIENT1BALANCE WHERE DSCLIENT1_DESC = 'INTEREST INCOME' ");
               // A row qualifies when its series code is in either income set and its holder
               // number is in #TMP1. The firm number is formatted straight into the SQL text.
               lcsql.Append(string.Format("SELECT DPLEDGERBALANCE.SERIESCODE , DPLEDGERBALANCE.SERIESTAG ,   DPLEDGERBALANCE.DPEXCODE, DPLEDGERBALANCE.CDAMT,   DPLEDGERBALANCE.DAYSLOG,   DPLEDGERBALANCE.NOOFSCRIPTHOLDS,   DPLEDGERBALANCE.DPHOLDERNO,   DPLEDGERBALANCE.DPLEDGERCUSTCODE,   DPLEDGERBALANCE.DPLEDGERCUSTNAME,DPLEDGERBALANCE.FIRMNUMBER FROM DPLEDGERBALANCE WHERE ( DPLEDGERBALANCE.FIRMNUMBER = {0} ) and  ( DPLEDGERBALANCE.SERIESCODE IN (SELECT SERIESCODE FROM #TMP3) OR  DPLEDGERBALANCE.SERIESCODE IN (SELECT SERIESCODE FROM #TMP4)) AND ( DPLEDGERBALANCE.DPHOLDERNO IN (SELECT DPHDR_ACCNO FROM #TMP1) )", CurrUserObj.FirmNumber));

               loReturn = new dalLDClassLibrary(CurrUserObj).LD_DataTable(lcsql.ToString());

               gcResult = gcledgerCommon.gcErrormessage;
               gcOptionSelect = "GET BENEFITS SETTLEMENT CHARGES";
               gnRegister = 1629;
               new dalLDClassLibrary(CurrUserObj).OptionHistory(Constants.USER_UPDATE, gcOptionSelect, gnRegister);

               if (ErrorHelper.HasError(gcResult))
                   throw new Exception(gcResult);


               return loReturn;
           }
           finally
           {
               DBConnection.Kill(gcledgerCommon);
           }
       }

       /// <summary>
       /// Returns SQL text, not a path. fnExecuteProcedure runs it to read the configured IDC_PATH
       /// value from CLIENTWITHIN.
       /// </summary>
       public string DirPath()
       {
           string path = "";
           path = path + "SELECT CLVALUEALLPHANUM FROM CLIENTWITHIN WHERE CLTYPE = 'LDF' AND ";
           path = path + "CLCODE = 'IDC_PATH' ";

           return path;
       }

       /// <summary>
       /// Wraps the first column of the first row in a GetDirPath. An empty table makes Rows[0]
       /// throw IndexOutOfRangeException.
       /// </summary>
       private GetDirPath getDirPathInfo(DataTable dsDirpath)
       {
           GetDirPath rtn;
           // Gets the data into the search info object
           GetDirPath SearchInfo = new GetDirPath();
           SearchInfo.DirPath = dsDirpath.Rows[0][0].ToString();
           rtn = SearchInfo;

           return rtn;
       }

       /// <summary>
       /// Runs one of three charge computations, chosen by OptionName, and gathers the results into
       /// a DataSet. _mResult returns the stored-procedure status messages, and tcOutputfile and
       /// JvOutputfile return the generated file names.
       /// </summary>
       public DataSet dpcharges(BenCharParam vBenChgParam, string OptionName, string OptionType, out string _mResult, out string tcOutputfile, out string JvOutputfile)
       {
           DataSet dsGet = new DataSet();
           DataTable dt = new DataTable();
           DataTable tempDT = new DataTable();
           DataTable tempDT1 = new DataTable();
           string lcResultmsg = string.Empty;
           string outputfile = string.Empty;
           // Starts as OK, so a branch that never runs a stored procedure reports success.
           _mResult = Constants.OK;
           JvOutputfile = string.Empty;
           short lnRegister = 0;
           string lcBypassSebi = string.Empty;

           dalvezo.rel objDPChargeRetrivesave = new dalvezo.rel();
           tcOutputfile = string.Empty;
           try
           {
               // Folder for the generated charge files, built from the application base directory
               // and the DP charge path.
               outputfile = string.Format(CommonLiterals.STR_OUTPUT_FOLDER, AppDomain.CurrentDomain.BaseDirectory, CommonLiterals.STR_DP_CHARGEPATH);

               // Pass the user Parameters 
               if (OptionName == CommonLiterals.STR_OPTION_SETTLEMENT)
               {
                   // The settlement computation returns the charge table and writes two files,
                   // whose names come back through tcOutputfile and JvOutputfile.
                   dt = objDPChargeRetrivesave.Turnovercharges(vBenChgParam.tdStartdate, vBenChgParam.tdEnddate, gcledgerCommon,
                    lnRegister, outputfile, vBenChgParam.tcSeriescode, vBenChgParam.tcSeriestag, vBenChgParam.tcExchcode,
                    vBenChgParam.tcNarrationline1, vBenChgParam.tcNarrationline2, vBenChgParam.tcNarrationline3, vBenChgParam.tcNarrationline4,
                    vBenChgParam.tcSpecialjv, vBenChgParam.tcOffsetaccount, vBenChgParam.tcBroksetoffacc, vBenChgParam.tdJournaldate,
                     vBenChgParam.tcSpecialbooktypecode, vBenChgParam.tnSpecialvallan, vBenChgParam.tcDematfilter, vBenChgParam.tnAngleSelection, out tcOutputfile, out JvOutputfile);

                   lcResultmsg = gcledgerCommon.gcErrormessage;
                   gcOptionSelect = "Get Dp Charges";
                   gnRegister = 1629;
                   new dalLDClassLibrary(CurrUserObj).OptionHistory(Constants.USER_UPDATE, gcOptionSelect, gnRegister);

                   // The history entry has already been written at this point; a non-empty error
                   // is passed to DALException with the turnover-specific error code.
                   if (ErrorHelper.HasError(lcResultmsg))
                       DALException.SendException(CommonLiterals.ERR_BEN_DP_CHARGES_TURNOVER, lcResultmsg);

                   dsGet.Tables.Add(dt);

                   // Both files are uploaded and processed in turn. _mResult ends up as the two
                   // status messages joined by two spaces, for example "<first status>  <second
                   // status>".
                   if (vBenChgParam.tcFileGenerate == "Y")
                   {
                       _mResult = fnExecuteProcedure(tcOutputfile, OptionType);

                       // Only the first two characters of the returned message are compared with
                       // Constants.OK. An error message or a null return leaves tempDT as an empty
                       // table.
                       if (_mResult.Substring(0, 2) == Constants.OK)
                       {
                           tempDT = getOkmessageDatatable();
                       }

                       lcResultmsg = fnExecuteProcedure(JvOutputfile, OptionType);

                       if (lcResultmsg.Substring(0, 2) == Constants.OK)
                       {
                           tempDT1 = getOkmessageDatatable();
                       }

                       _mResult = _mResult + "  " + lcResultmsg;

                   }

                   // This branch always adds three tables: the charges, the created-journal rows
                   // after the first file and those after the second. The last two stay empty when
                   // no files were generated.
                   dsGet.Tables.Add(tempDT);
                   dsGet.Tables.Add(tempDT1);

               }
               else if (OptionName == CommonLiterals.STR_OPTION_BENEFIT)
               {
                   // The benefit computation uses the same routine as the branch option, with an
                   // empty bypass value and 0 as its final argument.
                   dt = objDPChargeRetrivesave.dpcharges(vBenChgParam.tdStartdate, vBenChgParam.tdEnddate, gcledgerCommon,
                 lnRegister, vBenChgParam.tnBentopoolcharge, vBenChgParam.tnIntercharge, vBenChgParam.tnOffmarket, vBenChgParam.tdMarketdate, vBenChgParam.tnInpercentage, vBenChgParam.tnBothside, vBenChgParam.tnPerscriponlyonce,
                 vBenChgParam.tcDematfilter, vBenChgParam.tnAngleSelection, vBenChgParam.tnExcludePOA, vBenChgParam.tnActiveclients, vBenChgParam.tcRakshaksqlsource, vBenChgParam.tcRakshaksqluser,
                 vBenChgParam.tcRakshaksqlpassword, lcBypassSebi, 0);

                   gcOptionSelect = "Get Dp Charges";
                   gnRegister = 1629;

                   new dalLDClassLibrary(CurrUserObj).OptionHistory(Constants.USER_UPDATE, gcOptionSelect, gnRegister);
                   JvOutputfile = tcOutputfile;
                   lcResultmsg = gcledgerCommon.gcErrormessage;

                   if (ErrorHelper.HasError(lcResultmsg))
                       DALException.SendException(CommonLiterals.ERR_BEN_DP_CHARGES, lcResultmsg);

                   // For IDC, the procedure and the OK-row lookup run only when the generate flag
                   // equals STR_FILE_GENERATE. For External, the procedure always runs and no OK
                   // table is read.
                   if (vBenChgParam.tnAngleSelection == (int)AngleSelection.IDC)
                   {
                       if (vBenChgParam.tcFileGenerate == CommonLiterals.STR_FILE_GENERATE)
                       {

                           _mResult = fnExecuteProcedure(JvOutputfile, OptionType);

                           if (_mResult.Substring(0, 2) == Constants.OK)
                           {
                               tempDT = getOkmessageDatatable();
                           }
                       }
                   }
                   else if (vBenChgParam.tnAngleSelection == (int)AngleSelection.External)
                   {
                       _mResult = fnExecuteProcedure(JvOutputfile, OptionType);
                   }

                   dsGet.Tables.Add(dt);

                   // Only the IDC angle adds the OK-row table, so External results carry just the
                   // charge table.
                   if (vBenChgParam.tnAngleSelection == (int)AngleSelection.IDC)
                       dsGet.Tables.Add(tempDT);

                   // A new Guid in the file name gives every call its own XML file; the schema is
                   // written too so the file can be read back with its column types.
                   string fileName = string.Format(CommonLiterals.STR_XML_PATH + Guid.NewGuid().ToString() + CommonLiterals.STR_XML_FILENAME, AppDomain.CurrentDomain.BaseDirectory);
                   // Write DTS to file
                   dsGet.WriteXml(fileName, XmlWriteMode.WriteSchema);

                   // If an Export.xml file exists in the base directory, its contents replace the
                   // computed DataSet that is returned.
                   if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Export.xml"))
                   {
                       dsGet = new DataSet();
                       dsGet.ReadXml(AppDomain.CurrentDomain.BaseDirectory + "Export.xml");
                   }
               }
               else if (OptionName == CommonLiterals.STR_OPTION_BRANCH)
               {
                   // The branch option returns only the computed charge table, with no file
                   // processing.
                   tempDT = objDPChargeRetrivesave.dpcharges(vBenChgParam.tdStartdate, vBenChgParam.tdEnddate, gcledgerCommon,
                 lnRegister, vBenChgParam.tnBentopoolcharge, vBenChgParam.tnIntercharge, vBenChgParam.tnOffmarket, vBenChgParam.tdMarketdate, vBenChgParam.tnInpercentage, vBenChgParam.tnBothside, vBenChgParam.tnPerscriponlyonce,
                 vBenChgParam.tcDematfilter, vBenChgParam.tnAngleSelection, vBenChgParam.tnExcludePOA, vBenChgParam.tnActiveclients, vBenChgParam.tcRakshaksqlsource, vBenChgParam.tcRakshaksqluser,
                 vBenChgParam.tcRakshaksqlpassword, lcBypassSebi, 0);
                   lcResultmsg = gcledgerCommon.gcErrormessage;
                   gcOptionSelect = "Get Dp Charges";
                   gnRegister = 1629;
                   new dalLDClassLibrary(CurrUserObj).OptionHistory(Constants.USER_UPDATE, gcOptionSelect, gnRegister);

                   if (ErrorHelper.HasError(lcResultmsg))
                       DALException.SendException(CommonLiterals.ERR_BEN_DP_CHARGES, lcResultmsg);

                   dsGet.Tables.Add(tempDT);
               }
           }
           finally
           {
               DBConnection.Kill(gcledgerCommon);
           }

           return dsGet;
       }

       /// <summary>
       /// Computes branch-level DP charges with dalvezo.rel and returns that table. Errors are
       /// passed to DALException after the history entry is written.
       /// </summary>
       public DataTable Branchdpcharges(BenCharParam vBenChgParam)
       {
           DataTable loResult = new DataTable();
           string lcResult = string.Empty;
           string outputfile = string.Empty;
           int lnRegister = 0;
           string lcOptionHist = string.Empty;
           // The starting value 5555 is replaced with 1629 before it is logged.
           short lnRegis = 5555;
           try
           {
               outputfile = string.Format(CommonLiterals.STR_OUTPUT_FOLDER, AppDomain.CurrentDomain.BaseDirectory, CommonLiterals.STR_DP_CHARGEPATH);

               dalvezo.rel objDPChargecall = new dalvezo.rel();
               // Pass the user Parameters
               loResult = objDPChargecall.Branchdpcharges(vBenChgParam.tdStartdate, vBenChgParam.tdEnddate, gcledgerCommon,
               lnRegister, vBenChgParam.tnBentopoolcharge, vBenChgParam.tnIntercharge, vBenChgParam.tnOffmarket, vBenChgParam.tdMarketdate, vBenChgParam.tnInpercentage, vBenChgParam.tnBothside,
               vBenChgParam.tnPerscriponlyonce, vBenChgParam.tcDematfilter, vBenChgParam.tnAngleSelection, vBenChgParam.tnExcludePOA, vBenChgParam.tnActiveclients);
               lcOptionHist = "Get Dp Charges";
               lnRegis = 1629;
               new dalLDClassLibrary(CurrUserObj).OptionHistory(Constants.USER_UPDATE, lcOptionHist, lnRegis);
               lcResult = gcledgerCommon.gcErrormessage;

               if (ErrorHelper.HasError(lcResult))
               {
                   DALException.SendException(CommonLiterals.ERR_BEN_DP_CHARGES, lcResult);
               }

               return loResult;
           }
           finally
           {
               DBConnection.Kill(gcledgerCommon);
           }
       }

       /// <summary>
       /// Returns the PRINTADDR row whose key is the highest PRINTADDRKEY among the firm's NSDL
       /// branch ('BR') ledger balances. Only balances for the current financial year and the
       /// series codes configured under DM_SERIESCODE in FIRMWISE count.
       /// </summary>
       public DataTable fnRegCompDetails()
       {
           StringBuilder sb1 = new StringBuilder();
           DataTable ldt1 = new DataTable();

           string lcResult = string.Empty;
           try
           {
               // NVL turns a null configured series code into '@@' and a null maximum key into 0.
               // The firm number and financial year are concatenated into the SQL text.
               sb1.Append("SELECT * FROM PRINTADDR WHERE PRINTADDR.PRINTADDRKEY = ( SELECT DISTINCT NVL(X.PRINTADDRKEY,0) PRINTADDRKEY FROM "
               + " ( SELECT MAX(DPLEDGERBALANCE.PRINTADDRKEY) PRINTADDRKEY  FROM DPLEDGERBALANCE WHERE DPLEDGERBALANCE.DPEXCODE = 'NSDL' AND SERIESCODE IN "
               + " ( SELECT NVL(CLVALUE, '@@')  FROM FIRMWISE WHERE FWTYPE = 'LDF' AND CL_CODE='DM_SERIESCODE'   AND FIRMNUMBER ="
                + CurrUserObj.FirmNumber + " ) AND DPLEDGERBALANCE.DPHOLDERTYPE = 'BR' AND FIRMNUMBER = " + CurrUserObj.FirmNumber
                + " AND DPLEDGERBALANCE.FINYEAR = " + CurrUserObj.FinancialYear + " GROUP BY DPLEDGERBALANCE.FIRMNUMBER, DPLEDGERBALANCE.DPHOLDERNO, DPLEDGERBALANCE.HEADERCODE,       DPLEDGERBALANCE.DPEXCODE,"
               + " DPLEDGERBALANCE.DPHOLDERTYPE,DPLEDGERBALANCE.SERIESCODE  ) X ) ");

               // Reopens the connection, which an earlier method's finally may already have
               // killed.
               string lcConnection = DBConnection.Initconnection(CurrUserObj, gcledgerCommon, true, "");
               ldt1 = new dalLDClassLibrary(CurrUserObj).LD_DataTable(sb1.ToString());
               lcResult = gcledgerCommon.gcErrormessage;
               gcOptionSelect = "FETCH BROKER REGISTRATION INFO";
               gnRegister = 1629;
               new dalLDClassLibrary(CurrUserObj).OptionHistory(Constants.USER_UPDATE, gcOptionSelect, gnRegister);

               if (ErrorHelper.HasError(lcResult))
                   throw new Exception(lcResult);
           }
           finally
           {
               DBConnection.Kill(gcledgerCommon);
           }

           return ldt1;
       }

       /// <summary>
       /// Uploads a generated charge file and runs the NSDL or CDSL import procedure on it. Success
       /// returns CommonLiterals.OK followed by a message, and any exception is caught and returned
       /// as STR_ERR plus its message. Callers therefore check the returned text, not exceptions.
       /// </summary>
       public string fnExecuteProcedure(string tcOutputfile, string OptionType)
       {
           string lcReturn;

           try
           {
               lcReturn = string.Empty;
               string llFinyear = CurrUserObj.FinancialYear;
               // Only the bare file name is passed to the upload and to the procedures; the folder
               // comes from the IDC_PATH setting.
               string llDart3file = Path.GetFileName(tcOutputfile);

               // Reads the IDC_PATH setting before the upload. It becomes pi_path for the NSDL
               // procedure.
               GetDirPath objgetDirPath = getDirPathInfo(new dalLDClassLibrary(CurrUserObj).LD_DataTable(DirPath()));

               string lcResult = DBConnection.Initconnection(CurrUserObj, gcledgerCommon, true, "");
               // FTP to Webserver
               WebRequestput.Serverfileupload(string.Empty, tcOutputfile, llDart3file, gcledgerCommon);
               lcResult = gcledgerCommon.gcErrormessage;

               // Gets the Database object again from DBConnection; the constructor used DBHelper.
               moDatabase = DBConnection.GetDatabase(CurrUserObj);

               if (OptionType == CommonLiterals.STR_OPTION_NSDL)
               {
                   moCommand = moDatabase.GetStoredProcCommand(CommonLiterals.EXECUTE_PROCEDURES);

                   moDatabase.AddInParameter(moCommand, "pi_firm", System.Data.DbType.String, CurrUserObj.FirmNumber.Trim());
                   moDatabase.AddInParameter(moCommand, "pi_finyear", System.Data.DbType.String, llFinyear);
                   moDatabase.AddInParameter(moCommand, "pi_filename", System.Data.DbType.String, llDart3file);
                   moDatabase.AddInParameter(moCommand, "pi_path", System.Data.DbType.String, objgetDirPath.DirPath);
                   // The branch-call id is always 0 on this path.
                   moDatabase.AddInParameter(moCommand, "pi_ldbranchcall_id", System.Data.DbType.Int32, 0);

                   int liRetVal = moDatabase.ExecuteNonQuery(moCommand);
                   lcReturn = CommonLiterals.OK + "  Command executed successfully";
                   return lcReturn;
               }
               if (OptionType == CommonLiterals.STR_OPTION_CDSL)
               {
                   moCommand = moDatabase.GetStoredProcCommand(CommonLiterals.STR_EXEC_PROCEDURE_CDSL);

                   moDatabase.AddInParameter(moCommand, "pi_filename", System.Data.DbType.String, llDart3file);
                   moDatabase.AddInParameter(moCommand, "pi_firm", System.Data.DbType.String, CurrUserObj.FirmNumber.Trim());
                   // The CDSL procedure also declares a 500-character output parameter,
                   // po_chknsdl.
                   moDatabase.AddOutParameter(moCommand, "po_chknsdl", System.Data.DbType.AnsiString, 500);

                   moDatabase.ExecuteNonQuery(moCommand);
                   lcReturn = CommonLiterals.OK + " Command executed successfully";
                   return lcReturn;
               }
           }
           catch (Exception ex)
           {
               return CommonLiterals.STR_ERR + ex.Message;
           }
           finally
           {
               // Releases the connection and disposes the command whether the procedure succeeded
               // or threw.
               DBConnection.Kill(gcledgerCommon);
               if(moCommand != null)
                moCommand.Dispose();
               DBConnection.Kill(gcledgerCommon);
           }
           // Reached only when OptionType is neither the NSDL nor the CDSL option, so the caller
           // receives null.
           return null;
       }

       /// <summary>
       /// Returns a synthetic 'All' row plus every book type of the firm that is linked to one of
       /// the given exchange names. UNION also removes duplicate rows.
       /// </summary>
       public DataTable BookType(string ExchCode, string FirmNumber)
       {
           DataTable lcResultmsg = null;
           string lcResult = gcledgerCommon.gcErrormessage;

           string ldBulkPayment = string.Empty;
           try
           {
               ldBulkPayment += "SELECT 'All' BOOKTYPECODE,'' BOOKTYPENAME, 'ALL' EXNAME,'' EXPAYTYPE,0 BOOKTYPECOPKEY FROM DUAL WHERE 1 = 1 ";
               ldBulkPayment += "UNION ";
               ldBulkPayment += "SELECT  BOOKTYPE.BOOKTYPECODE BOOKTYPECODE , BOOKTYPE.BOOKTYPENAME BOOKTYPENAME, EXCODE.EXNAME EXNAME, '' EXPAYTYPE,  EXCODE.EXCMPKEY BOOKTYPECOPKEY ";
               List<OracleParameter> laParameters = new List<OracleParameter>();
               // ExchCode is comma-separated. Each entry is trimmed of spaces and single quotes
               // and bound as its own parameter. For example "'NSE', 'BSE'" gives
               // ":exchcode0,:exchcode1" with the values NSE and BSE. An empty string gives one
               // parameter with an empty value.
               string[] laExchCodes = ExchCode.Split(',');
               string lcExchCodes = string.Empty;
               for (int i = 0; i < laExchCodes.Length; i++)
               {
                   lcExchCodes = lcExchCodes + (i == 0 ? "" : ",") + ":exchcode" + i;
                   laParameters.Add(new OracleParameter("exchcode" + i, laExchCodes[i].Trim().Trim('\'')));
               }
               // The firm number is a bind variable here, unlike in the other queries in this
               // class.
               laParameters.Add(new OracleParameter("firmnumber", FirmNumber));
               ldBulkPayment += string.Format("FROM  BOOKTYPE JOIN EXCODE ON BOOKTYPE.EXCMPKEY = EXCODE.EXCMPKEY  WHERE BOOKTYPE.FIRMNUMBER = {0}  AND EXCODE.EXNAME IN ({1})", ":firmnumber", lcExchCodes);

               DBConnection.Initconnection(CurrUserObj, gcledgerCommon, true, "");

               // Calls the ledger library directly, because it takes the parameter array.
               lcResultmsg = gcledgerCommon.Ld_Datatable(ldBulkPayment, laParameters.ToArray());

               lcResult = gcledgerCommon.gcErrormessage;

               if (ErrorHelper.HasError(lcResult))
                   throw new Exception(lcResult);

               return lcResultmsg;
           }
           finally
           {
               DBConnection.Kill(gcledgerCommon);
           }
       }

       /// <summary>
       /// Reads the journal rows marked OK with document type CREATED from TEMP_MONTHJOURNAL,
       /// ordered by bill date, then bill year, type and number. dpcharges calls it after each
       /// successful stored procedure.
       /// </summary>
       private DataTable getOkmessageDatatable()
       {
           try
           {
               StringBuilder lcsqlbill = new StringBuilder();
               DataTable loBilOk = new DataTable();
               string lcResultCsvMsg = gcledgerCommon.gcErrormessage;

               lcsqlbill.Append("SELECT * FROM TEMP_MONTHJOURNAL WHERE REMARKS  = 'OK' AND DOCTYPE='CREATED' ORDER BY BILLDATE,TRANBILLYEAR,TRANBILLTYPE,TRANBILLNO ");

               DBConnection.Initconnection(CurrUserObj, gcledgerCommon, true, "");
               loBilOk = new dalLDClassLibrary(CurrUserObj).LD_DataTable(lcsqlbill.ToString());

               lcResultCsvMsg = gcledgerCommon.gcErrormessage;

               if (ErrorHelper.HasError(lcResultCsvMsg))
               {
                   throw new Exception(lcResultCsvMsg);
               }

               // The same query runs a second time. Only its error state matters, because the
               // table returned to the caller is the first result.
               if (loBilOk != null)
               {
                   lcsqlbill.Clear();

                   lcsqlbill.Append("SELECT * FROM TEMP_MONTHJOURNAL WHERE REMARKS  = 'OK' AND DOCTYPE='CREATED' ORDER BY BILLDATE,TRANBILLYEAR,TRANBILLTYPE,TRANBILLNO ");
                   string lcconn = DBConnection.Initconnection(CurrUserObj, gcledgerCommon, true, "");

                   DataTable loBilCheck = new dalLDClassLibrary(CurrUserObj).LD_DataTable(lcsqlbill.ToString());

                   lcResultCsvMsg = gcledgerCommon.gcErrormessage;

                   if (ErrorHelper.HasError(lcResultCsvMsg))
                       throw new Exception(lcResultCsvMsg);

               }

               return loBilOk;
           }
           finally
           {
               // Kills the connection, so the caller's next helper must reopen it.
               DBConnection.Kill(gcledgerCommon);
           }
       }
    }
}
