/*
 * Reads client lists and contract-note rows from Oracle, and exports stored contract documents to
 * files. The query methods build SQL text with a StringBuilder, run it through ldclasslibraryObj,
 * and pass that object to DBConnection.Kill in a finally block. GetContract and DigtalContract do
 * not use ldclasslibraryObj. Each one builds its own connection string from app settings, the
 * current user and UserBranch.xml, then selects DIGITALCONTRACT blobs matching the passed contract
 * list. It writes each blob to a file named by its UNIQUEKEY and returns the paths joined with
 * '#'. Every embedded text value except the firm number and tcMainstring goes through EscapeSql
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using FenraTo;
using System.IO;
using Oracle.ManagedDataAccess.Client;
using Model;
using System.Text;
using System.Linq;
using System.Web.Hosting;

namespace DAL
{
    public class dalDigitalContract
    {

        /// <summary>
        /// Backing field for CurrUserObj; its FirmNumber, FinancialYear, DataString and credentials
        /// shape every query and connection string below.
        /// </summary>
        Model.modUser _CurrUserObj;


        public modUser CurrUserObj
        {
            get { return _CurrUserObj; }
            set { _CurrUserObj = value; }
        }

        /// <summary>
        /// Query helper used by the get* methods; only the one-argument constructor creates it.
        /// </summary>
        Velmera.ldclasslibrary ldclasslibraryObj = null;

        /// <summary>
        /// Public and replaced by a new adapter on each GetContract or DigtalContract call, so it
        /// holds the adapter from the most recent export.
        /// </summary>
        public OracleDataAdapter moDataadapter = new OracleDataAdapter();


        public dalDigitalContract(Model.modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
            ldclasslibraryObj = new Velmera.ldclasslibrary();
            // The returned message is kept in a local and not checked here.
            string vbErrorMessage = DBConnection.Initconnection(CurrUserObj, ldclasslibraryObj, true, "");

        }

        /// <summary>
        /// Sets only the user. It neither creates ldclasslibraryObj nor calls
        /// DBConnection.Initconnection, both of which the get* query methods read.
        /// </summary>
        public dalDigitalContract(Model.modUser vCurrUserObj, bool NoInit)
        {
            CurrUserObj = vCurrUserObj;
        }


        public DataTable getClient(string Clientcode)
        {

            try
            {
                StringBuilder ContSB = new StringBuilder();
                // "where 1=1" lets every later filter begin with AND, so filters can be added or
                // left out without fixing up the first one.
                ContSB.Append(@"SELECT Clientcode, Fullname,Branchcd,Parentcode,Sub_broker FROM Client4  where 1=1 ");
                ContSB.Append(@" AND DPAM_SBA_NO = 'NSE' ");
                ContSB.Append(@" AND FIRMNO = '" + CurrUserObj.FirmNumber + "'");

                ContSB.Append(@"  AND ACTIVEFROM<='31-of-Dec-9999'");
                ContSB.Append(@"  AND ACTIVE ='Y' ");
                ContSB.Append(@"   AND CLIENT_TYPE != 'CO'  ");

                // The argument is compared with BRANCHCD, not with a client code column. Quotes
                // are doubled so a value such as O'Neil becomes O''Neil inside the literal.
                ContSB.Append(@" and BRANCHCD='" + EscapeSql(Clientcode) + "'");
                // The operator filter text is appended as-is after the other conditions. This is
                // the only difference from getWithoutBrClient.
                ContSB.Append(ldclasslibraryObj.Loginoperatorfilter("", "", 1, true));
                DataTable lodatatable = ldclasslibraryObj.Ld_Datatable(ContSB.ToString());
                bool lbErrorMessage = ErrorHelper.HasError(ldclasslibraryObj.gcErrormessage);
                return lodatatable;
            }
            finally
            {
                // Runs whether the query returned or threw.
                DBConnection.Kill(ldclasslibraryObj);
            }

        }


        /// <summary>
        /// Same query as getClient but without the Loginoperatorfilter clause, so the result is
        /// limited only by firm, the fixed flags and BRANCHCD.
        /// </summary>
        public DataTable getWithoutBrClient(string Clientcode)
        {

            try
            {
                StringBuilder ContSB = new StringBuilder();
                ContSB.Append(@"SELECT Clientcode, Fullname,Branchcd,Parentcode,Sub_broker FROM Client4  where 1=1 ");
                ContSB.Append(@" AND DPAM_SBA_NO = 'NSE' ");
                ContSB.Append(@" AND FIRMNO = '" + CurrUserObj.FirmNumber + "'");

                ContSB.Append(@"  AND ACTIVEFROM<='31-of-Dec-9999'");
                ContSB.Append(@"  AND ACTIVE ='Y' ");
                ContSB.Append(@"   AND CLIENT_TYPE != 'CO'  ");

                ContSB.Append(@" and BRANCHCD='" + EscapeSql(Clientcode) + "'");
                DataTable lodatatable = ldclasslibraryObj.Ld_Datatable(ContSB.ToString());
                bool lbErrorMessage = ErrorHelper.HasError(ldclasslibraryObj.gcErrormessage);
                return lodatatable;
            }
            finally
            {
                DBConnection.Kill(ldclasslibraryObj);
            }

        }

        /// <summary>
        /// Returns one client's contract-note rows between StartDate and EndDate, both inclusive,
        /// joined to Client2 for the name and deal-confirmation address.
        /// </summary>
        public DataTable getDigitalContract(string Clientcode, DateTime StartDate, DateTime EndDate)
        {

            try
            {
                StringBuilder ContSB = new StringBuilder();
                ContSB.Append(@"SELECT C1.TRADETAG contno,C1.CONTNOTE,TO_CHAR(C1.CONTRACT_DATE,'DD-Mon-RR') CONTRACT_DATE ");
                // Takes the first three characters of FBOOKTYPE, falling back to BOOKTYPE when
                // that is null, and passes them with TRADETIME to the database function.
                ContSB.Append(@", to_char(Udf_Pick3_Yn(Nvl(Substr(C1.FBOOKTYPE, 1, 3), C1.BOOKTYPE),C1.TRADETIME,'BT')) as BOOKTYPE  "); //XX81295
                ContSB.Append(@",C1.CONTRDATA ");
                ContSB.Append(@",C1.BRANCHCD,C1.Branchcd Parentcode,C1.ACTUAL_CLIENT REGCLCODE,C1.Subbrokercode Sub_broker,C1.CLIENTCODE,Client2.FULLNAME CNAME,Client2.Deal_Confirmation Email_id ");
                ContSB.Append(" from Contview C1, Client2 where Client2.FIRMNO='" + CurrUserObj.FirmNumber + "'");
                ContSB.Append(" AND C1.CLIENTCODE=Client2.CLIENTCODE ");
                ContSB.Append(" AND C1.CLIENTCODE='" + EscapeSql(Clientcode) + "'");
                // Dates go into the SQL as dd-MMM-yyyy literals, such as 05-Jan-2024. The month
                // abbreviation comes from the current culture, and Oracle converts the literal
                // using its session date format.
                ContSB.Append(@" AND C1.contract_date >= '" + StartDate.ToString("dd-MMM-yyyy") + @"'");
                ContSB.Append(@" AND C1.contract_date <= '" + EndDate.ToString("dd-MMM-yyyy") + @"'");
                // Rows where ACTUAL_CLIENT equals GROUP_CLIENT are left out.
                ContSB.Append(@" AND C1.ACTUAL_CLIENT != C1.GROUP_CLIENT ");
                ContSB.Append(@" AND C1.NSEPRO_TO in ('NSE', 'MCX', 'NCX')  ");
                DataTable lodatatable = ldclasslibraryObj.Ld_Datatable(ContSB.ToString());
                string vcOpGroup = "DigitalContract";
                int vnOption = 5555;
                // OptionHistory is called with group DigitalContract and option 5555 after the
                // query has run, so it is recorded even when no rows come back.
                dalLDClassLibrary objHistory = new dalLDClassLibrary(CurrUserObj);
                objHistory.OptionHistory("", vcOpGroup, vnOption);
                bool lbErrorMessage = ErrorHelper.HasError(ldclasslibraryObj.gcErrormessage);
                return lodatatable;
            }
            finally
            {
                DBConnection.Kill(ldclasslibraryObj);
            }

        }



        /// <summary>
        /// Multi-client form of getDigitalContract. tcMainstring is raw SQL placed right after the
        /// firm condition, so it must be empty or begin with AND. BranchCond only decides whether
        /// the operator filter is appended; its text never enters the query.
        /// </summary>
        public DataTable getDigitalContractClient(DateTime StartDate, DateTime EndDate, string tcMainstring, string BranchCond = "")
        {

            try
            {
                StringBuilder ContSB = new StringBuilder();
                ContSB.Append(@"SELECT C1.TRADETAG contno,C1.CONTNOTE,TO_CHAR(C1.CONTRACT_DATE,'DD-Mon-RR') CONTRACT_DATE ");
                // Rows with MKTTYPE 'C' always report BOOKTYPE 'C'; others use the same function
                // expression as getDigitalContract.
                ContSB.Append(@", case when C1.MKTTYPE='C' THEN 'C' ELSE  to_char(Udf_Pick3_Yn(Nvl(Substr(C1.FBOOKTYPE, 1, 3), C1.BOOKTYPE),C1.TRADETIME,'BT')) end as BOOKTYPE  "); //XX81295 
                ContSB.Append(@",C1.CONTRDATA ");
                ContSB.Append(@",C1.BRANCHCD,C1.Branchcd Parentcode,C1.ACTUAL_CLIENT REGCLCODE,C1.Subbrokercode Sub_broker,C1.CLIENTCODE,Client2.FULLNAME CNAME,Client2.Deal_Confirmation Email_id ");


                // Reads CONTVIEW_BASE, unlike getDigitalContract, which reads Contview.
                ContSB.Append(@" FROM CONTVIEW_BASE C1,client2 where Client2.FIRMNO='" + CurrUserObj.FirmNumber + "'"+tcMainstring);
                ContSB.Append(" AND C1.CLIENTCODE=Client2.CLIENTCODE ");

                ContSB.Append(@" AND C1.contract_date >= '" + StartDate.ToString("dd-MMM-yyyy") + @"'");
                ContSB.Append(@" AND C1.contract_date <= '" + EndDate.ToString("dd-MMM-yyyy") + @"'");
                ContSB.Append(@" AND C1.NSEPRO_TO in ('NSE', 'MCX', 'NCX')  ");


                ContSB.Append(@" AND C1.ACTUAL_CLIENT != C1.GROUP_CLIENT ");
                ContSB.Append(@" AND C1.sauda_date>='31-Mar-2013' ");

                // Keeps only rows whose ORDER_DATE equals TRADE_DATE. The NOT block drops non-HOFF
                // branches with blockinclude 1 and HOFF with blockinclude 0, so a HOFF row needs
                // blockinclude other than 0.
                ContSB.Append(@"  AND C1.ORDER_DATE=C1.TRADE_DATE and NOT ( "); // XX83324
                ContSB.Append(@"(C1.BRANCHCD<>'HOFF' AND C1.blockinclude=1 ) OR");
                ContSB.Append(@"(C1.BRANCHCD='HOFF' AND C1.blockinclude=0) "); // XX83324
                ContSB.Append(@"  ) "); // XX83324

                // Drops NIFTY rows with MKTTYPE N or P or series IO or IF, unless the row's
                // SESSIONNO equals the listed value, which keeps them regardless.
                ContSB.Append(@" AND ( NOT ( C1.SCRIP_CD='NIFTY' AND (C1.MKTTYPE IN('N', 'P') OR C1.SERIES IN('IO','IF') ) ) OR C1.SESSIONNO ='00282016' ) ");  //XX80456 for sesionno date 30jan2016
                if (string.IsNullOrWhiteSpace(BranchCond))
                {
                    ContSB.Append(ldclasslibraryObj.Loginoperatorfilter("", "", 1, true));
                }
                // CLIENTCODE and CONTRACT_DATE in ORDER BY resolve to the select-list aliases. The
                // result is grouped by client, then by date and contract note.
                ContSB.Append(@" ORDER BY CLIENTCODE,CONTRACT_DATE,CONTNOTE ");
                DataTable lodatatable = ldclasslibraryObj.Ld_Datatable(ContSB.ToString());
                string vcOpGroup = "DigitalContract";
                int vnOption = 5555;
                dalLDClassLibrary objHistory = new dalLDClassLibrary(CurrUserObj);
                objHistory.OptionHistory("", vcOpGroup, vnOption);
                bool lbErrorMessage = ErrorHelper.HasError(ldclasslibraryObj.gcErrormessage);
                // The no-trades message is raised only when no extra condition was supplied. With
                // tcMainstring set, an empty table is returned quietly.
                if (string.IsNullOrWhiteSpace(tcMainstring))
                {
                    if (lodatatable == null || lodatatable.Rows.Count == 0) DALException.SendMessage("No trades found. Please change the search criteria to obtain" + Environment.NewLine + "and then try again.");
                }
                return lodatatable;
            }
            finally
            {
                DBConnection.Kill(ldclasslibraryObj);
            }

        }

        /// <summary>
        /// Exports the stored documents for the contracts in _DigCont into tcFileLocation and
        /// returns the written paths joined with '#'. The first element supplies the client code
        /// for the outer filter, so an empty list throws at _DigCont[0].
        /// </summary>
        public string GetContract(List<Model.DigitalContract> _DigCont, string tcFileLocation)
        {
            OracleConnection conn = null;
            try
            {
                String ConnString = null;

                // Created before anything can fail, so the finally block always has a connection
                // object to close.
                conn = new OracleConnection();

                var SEBIUsrname = string.Empty;
                // The setting key is built from two slices of FinancialYear. For "2023-2024",
                // Substring(2,2) gives "23" and Substring(7,2) gives "24", so the key is
                // SEBIDUserName2324. A FinancialYear shorter than nine characters throws here.
                SEBIUsrname = Convert.ToString(ConfigurationManager.AppSettings["SEBIDUserName" + CurrUserObj.FinancialYear.Substring(2, 2) + CurrUserObj.FinancialYear.Substring(7, 2)]);
                // Lookup order: year-specific key, then the plain SEBIDUserName key, then the
                // user's DataString.
                if (string.IsNullOrWhiteSpace(SEBIUsrname))
                {
                    SEBIUsrname = Convert.ToString(ConfigurationManager.AppSettings["SEBIDUserName"]);
                }
                if (string.IsNullOrWhiteSpace(SEBIUsrname))
                    SEBIUsrname = CurrUserObj.DataString;

                string UsrName = "";
                string PwdStr = "";
                if (ConfigurationManager.AppSettings["UsrName"] != null && !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["UsrName"]))
                    UsrName = Convert.ToString(ConfigurationManager.AppSettings["UsrName"]);
                if (ConfigurationManager.AppSettings["PwdStr"] != null && !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["PwdStr"]))
                    PwdStr = Convert.ToString(ConfigurationManager.AppSettings["PwdStr"]);

                // Appends to Result.txt in the application base directory. The line has the chosen
                // data source, the fromService setting and a fixed "****" in place of the
                // password.
                StreamWriter sw = new StreamWriter(string.Format("{0}\\{1}", string.Format("{0}", AppDomain.CurrentDomain.BaseDirectory), "Result.txt"), true);
                try
                {
                    sw.WriteLine(SEBIUsrname + " " + Convert.ToString(ConfigurationManager.AppSettings["fromService"]) + " " + "****");
                }
                finally
                {
                    if (sw != null) ((IDisposable)sw).Dispose();
                }

                // The shared account is used only when the plain SEBIDUserName, fromService and
                // toService settings are all non-blank. The data source is still SEBIUsrname,
                // which may have come from the year-specific key.
                if (ConfigurationManager.AppSettings[("SEBIDUserName")] != null && !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["SEBIDUserName"]) && ConfigurationManager.AppSettings["fromService"] != null && !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["fromService"]) && ConfigurationManager.AppSettings["toService"] != null && !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["toService"]) && !string.IsNullOrWhiteSpace(SEBIUsrname))
                {
                    ConnString = "DATA SOURCE=" + SEBIUsrname + ";" + "USER ID=" + ConfigurationManager.AppSettings["fromService"] + "; " + "PASSWORD=" + ConfigurationManager.AppSettings["toService"] + ";";
                }
                else
                {
                    // DataString longer than 10 characters is used whole with the user's own
                    // credentials. A shorter one loses its first three characters and uses the
                    // UsrName and PwdStr settings; for example, "ABCorcl" becomes "orcl".
                    if (CurrUserObj.DataString.Length > 10)
                    {
                        ConnString = "DATA SOURCE=" + CurrUserObj.DataString + ";" + "USER ID=" + CurrUserObj.UserName + "; " + "PASSWORD=" + CurrUserObj.Password + ";";
                    }
                    else
                        ConnString = "DATA SOURCE=" + CurrUserObj.DataString.Substring(3, CurrUserObj.DataString.Length - 3) + ";" + "USER ID=" + UsrName + "; " + "PASSWORD=" + PwdStr + ";";
                }

                DataTable ldt_dbType = new DataTable();
                // When UserBranch.xml loads with rows and a Datastring column, it replaces
                // whatever connection string was chosen above and always uses UsrName and PwdStr.
                ldt_dbType.ReadXml(String.Format("{0}UserBranch.xml", HostingEnvironment.ApplicationPhysicalPath));
                if (ldt_dbType != null && ldt_dbType.Rows.Count > 0 && ldt_dbType.Columns.Contains("Datastring"))
                {
                    // Takes the first row whose trimmed FinancialYear equals the user's. With no
                    // match tempDatastring is null, and the data source becomes empty.
                    string tempDatastring = ldt_dbType
                       .AsEnumerable().Where(DN => DN.Field<string>("FinancialYear").Trim() == CurrUserObj.FinancialYear.Trim()).Select(DN => DN.Field<string>("Datastring")).FirstOrDefault();

                    ConnString = "DATA SOURCE=" + tempDatastring + ";" + "USER ID=" + UsrName + "; " + "PASSWORD=" + PwdStr + ";";
                }


                // Logs the connection string with everything from PASSWORD= onward masked by
                // HidePassword.
                LDException.WriteErrorLog(string.Format("{0}", HidePassword(ConnString)));

                conn = new OracleConnection(ConnString);
                conn.Open();

                string cmdstr = string.Empty;

                // Outer IN limits documents to this firm and the first contract's client. The
                // inner IN matches any of the OR'ed groups built below.
                cmdstr = cmdstr + "SELECT UNIQUEKEY, CONTRDATA FROM DIGITALCONTRACT where UNIQUEKEY IN (SELECT TRADETAG FROM CONTVIEW WHERE FIRMNO='" + CurrUserObj.FirmNumber + "'";
                cmdstr = cmdstr + " AND CLIENTCODE='" + EscapeSql(_DigCont[0].Clientcode) + "'";
                cmdstr += " AND TRADETAG IN(SELECT TRADETAG FROM CONTVIEW_BASE WHERE ";
                foreach (Model.DigitalContract _CCont in _DigCont)
                {
                    // Each group needs date, client, exchange, contract number, product and book
                    // type to match. The contract text drops ".00", so 1234.00 becomes 1234.
                    cmdstr += string.Format("(CONTRACT_DATE = '{0}' AND CLIENTCODE = '{1}' AND NSEPRO_TO = '{2}' AND CONTRACTNO = '{3}' AND NSECASHPRODUCT = '{4}' AND BOOKTYPE = '{5}') OR "
                                        , _CCont.ContDate.ToString("dd-MMM-yyyy"), EscapeSql(_CCont.Clientcode.Trim()), EscapeSql(_CCont.Exchange.Trim()), _CCont.Contract.ToString().Replace(".00", ""), EscapeSql(Convert.ToString(_CCont.Product)), EscapeSql(Convert.ToString(_CCont.BookType)));
                }
                // Every group ends with " OR ". Cutting three characters removes "OR " and keeps
                // the space, then " ))" closes both IN lists.
                cmdstr = cmdstr.Substring(0, cmdstr.Length - 3) + " ))";

                LDException.WriteErrorLog(string.Format("DC Query {0}", cmdstr));

                moDataadapter = new OracleDataAdapter(cmdstr, conn);

                DataTable _dt = new DataTable();
                string vcOpGroup = "DigitalDataGet";
                int vnOption = 5555;
                dalLDClassLibrary objHistory = new dalLDClassLibrary(CurrUserObj);
                objHistory.OptionHistory("", vcOpGroup, vnOption);


                int numRows = moDataadapter.Fill(_dt);
                LDException.WriteErrorLog(string.Format("DC Query Result {0}", _dt.Rows.Count));


                // An empty result raises the no-trades message through DALException.SendMessage.
                if (_dt.Rows.Count == 0)
                    DALException.SendMessage("No trades found. Please change the search criteria to obtain" + Environment.NewLine + "and then try again.");

                string tradetag = string.Empty;

                foreach (DataRow EachRow in _dt.Rows)
                {
                    // Each file is named by the row's UNIQUEKEY under tcFileLocation, with a
                    // backslash added between them.
                    FileStream _FStream = new FileStream(tcFileLocation + "\\" + EachRow["UNIQUEKEY"], FileMode.OpenOrCreate, FileAccess.ReadWrite); //XX72928

                    // CONTRDATA is read as a byte array and written whole.
                    byte[] blob = (byte[])EachRow["CONTRDATA"];
                    _FStream.Write(blob, 0, blob.Length);
                    _FStream.Close();
                    _FStream = null;

                    // Returned entries join tcFileLocation straight to the key with no separator
                    // added, unlike the file path above. With location "C:\out\" and keys A1, B2,
                    // the result is "C:\out\A1#C:\out\B2".
                    tradetag = tradetag + tcFileLocation + EachRow["UNIQUEKEY"] + "#";
                }

                // Strips the trailing '#'. With no rows the result stays an empty string.
                if (!string.IsNullOrWhiteSpace(tradetag))
                    tradetag = tradetag.Substring(0, tradetag.Length - 1);
                return tradetag;
            }
            finally
            {
                // Runs on success and on error. The connection is closed and disposed here even
                // though the method never returns it.
                conn.Close();
                conn.Dispose();
                conn = null;
            }

        }

        /// <summary>
        /// Same export as GetContract but without the BOOKTYPE condition and without the query log
        /// or OptionHistory call. Exceptions are logged, passed to DALException.SendException, and
        /// turned into a null return.
        /// </summary>
        public string DigtalContract(List<Model.DigitalContract> _DigCont, string tcFileLocation)
        {

            OracleConnection conn = null;

            try
            {
                String ConnString = null;

                conn = new OracleConnection();

                var SEBIUsrname = string.Empty;
                SEBIUsrname = Convert.ToString(ConfigurationManager.AppSettings["SEBIDUserName" + CurrUserObj.FinancialYear.Substring(2, 2) + CurrUserObj.FinancialYear.Substring(7, 2)]);
                if (string.IsNullOrWhiteSpace(SEBIUsrname))
                {
                    SEBIUsrname = Convert.ToString(ConfigurationManager.AppSettings["SEBIDUserName"]);
                }
                if (string.IsNullOrWhiteSpace(SEBIUsrname))
                    SEBIUsrname = CurrUserObj.DataString;

                string UsrName = "";
                string PwdStr = "";

                if (ConfigurationManager.AppSettings["UsrName"] != null && !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["UsrName"]))
                    UsrName = Convert.ToString(ConfigurationManager.AppSettings["UsrName"]);
                if (ConfigurationManager.AppSettings["PwdStr"] != null && !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["PwdStr"]))
                    PwdStr = Convert.ToString(ConfigurationManager.AppSettings["PwdStr"]);

                StreamWriter sw = new StreamWriter(string.Format("{0}\\{1}", string.Format("{0}", AppDomain.CurrentDomain.BaseDirectory), "Result.txt"), true);
                try
                {
                    sw.WriteLine(SEBIUsrname + " " + Convert.ToString(ConfigurationManager.AppSettings["fromService"]) + " " + "****");
                }
                finally
                {
                    if (sw != null) ((IDisposable)sw).Dispose();
                }

                if (ConfigurationManager.AppSettings[("SEBIDUserName")] != null && !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["SEBIDUserName"]) && ConfigurationManager.AppSettings["fromService"] != null && !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["fromService"]) && ConfigurationManager.AppSettings["toService"] != null && !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["toService"]) && !string.IsNullOrWhiteSpace(SEBIUsrname))
                {
                    ConnString = "DATA SOURCE=" + SEBIUsrname + ";" + "USER ID=" + ConfigurationManager.AppSettings["fromService"] + "; " + "PASSWORD=" + ConfigurationManager.AppSettings["toService"] + ";";
                }
                else
                {
                    if (CurrUserObj.DataString.Length > 10)
                    {
                        ConnString = "DATA SOURCE=" + CurrUserObj.DataString + ";" + "USER ID=" + CurrUserObj.UserName + "; " + "PASSWORD=" + CurrUserObj.Password + ";";
                    }
                    else
                        ConnString = "DATA SOURCE=" + CurrUserObj.DataString.Substring(3, CurrUserObj.DataString.Length - 3) + ";" + "USER ID=" + UsrName + "; " + "PASSWORD=" + PwdStr + ";";
                }

                DataTable ldt_dbType = new DataTable();
                ldt_dbType.ReadXml(String.Format("{0}UserBranch.xml", HostingEnvironment.ApplicationPhysicalPath));
                if (ldt_dbType != null && ldt_dbType.Rows.Count > 0 && ldt_dbType.Columns.Contains("Datastring"))
                {
                    string tempDatastring = ldt_dbType
                       .AsEnumerable().Where(DN => DN.Field<string>("FinancialYear").Trim() == CurrUserObj.FinancialYear.Trim()).Select(DN => DN.Field<string>("Datastring")).FirstOrDefault();

                    ConnString = "DATA SOURCE=" + tempDatastring + ";" + "USER ID=" + UsrName + "; " + "PASSWORD=" + PwdStr + ";";
                }


                // Also logs the UserBranch.xml path that decided the override.
                LDException.WriteErrorLog(string.Format("{0} - {1}", HidePassword(ConnString),
                                string.Format("{0}UserBranch.xml", HostingEnvironment.ApplicationPhysicalPath)));

                conn = new OracleConnection(ConnString);
                conn.Open();
                string cmdstr = string.Empty;

                cmdstr = cmdstr + "SELECT UNIQUEKEY, CONTRDATA FROM DIGITALCONTRACT where UNIQUEKEY IN (SELECT TRADETAG FROM CONTVIEW WHERE FIRMNO='" + CurrUserObj.FirmNumber + "'";
                cmdstr = cmdstr + " AND CLIENTCODE='" + EscapeSql(_DigCont[0].Clientcode) + "'";
                cmdstr += " AND TRADETAG IN(SELECT TRADETAG FROM CONTVIEW_BASE WHERE ";
                foreach (Model.DigitalContract _CCont in _DigCont)
                {
                    // Matches on date, client, exchange, contract number and product only, so
                    // documents with any book type are returned.
                    cmdstr += string.Format("(CONTRACT_DATE = '{0}' AND CLIENTCODE = '{1}' AND NSEPRO_TO = '{2}' AND CONTRACTNO = '{3}' AND NSECASHPRODUCT = '{4}') OR "
                                        , _CCont.ContDate.ToString("dd-MMM-yyyy"), EscapeSql(_CCont.Clientcode.Trim()), EscapeSql(_CCont.Exchange.Trim()), _CCont.Contract.ToString().Replace(".00", ""), EscapeSql(Convert.ToString(_CCont.Product)));
                }
                // Same trim as in GetContract: removes "OR " from the last group and closes both
                // IN lists.
                cmdstr = cmdstr.Substring(0, cmdstr.Length - 3) + " ))";

                moDataadapter = new OracleDataAdapter(cmdstr, conn);

                DataTable _dt = new DataTable();
                int numRows = moDataadapter.Fill(_dt);
                if (_dt.Rows.Count < 1)
                    DALException.SendMessage("No trades found. Please change the search criteria to obtain" + Environment.NewLine + "and then try again.");

                string tradetag = string.Empty;

                foreach (DataRow EachRow in _dt.Rows)
                {
                    FileStream _FStream = new FileStream(tcFileLocation + "\\" + EachRow["UNIQUEKEY"], FileMode.OpenOrCreate, FileAccess.ReadWrite); //XX72928

                    byte[] blob = (byte[])EachRow["CONTRDATA"];
                    _FStream.Write(blob, 0, blob.Length);
                    _FStream.Close();
                    _FStream = null;

                    tradetag = tradetag + tcFileLocation + EachRow["UNIQUEKEY"] + "#";
                }

                if (!string.IsNullOrWhiteSpace(tradetag))
                    tradetag = tradetag.Substring(0, tradetag.Length - 1);
                return tradetag;
            }
            catch (Exception ex)
            {
                LDException.WriteErrorLog("DIGITAL CONTRACT " + ex.Message);
                DALException.SendException(ex, "");
                // Callers must treat null as failure; success returns a string, empty when there
                // were no rows.
                return null;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example it's
        /// becomes it''s. Null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps the text before the first PASSWORD=, matched case-insensitively, and appends
        /// PASSWORD=****;. Anything after the password is dropped. "DATA SOURCE=x;USER ID=u;
        /// PASSWORD=p;" becomes "DATA SOURCE=x;USER ID=u; PASSWORD=****;". Null, empty or
        /// password-free input is returned unchanged.
        /// </summary>
        private static string HidePassword(string connString)
        {
            if (string.IsNullOrEmpty(connString)) return connString;
            int index = connString.IndexOf("PASSWORD=", StringComparison.OrdinalIgnoreCase);
            return index < 0 ? connString : connString.Substring(0, index) + "PASSWORD=****;";
        }


    }
}
