/*
 * Validates clients for receipt requests (PAN, branch rights, bank accounts), lists and updates
 * stored requests, lists the firm's setup bank accounts, and saves new requests. Saving goes
 * through a stored procedure and then uploads the request's images to an FTP folder tree built
 * from the request date. Every method filters or tags its data with the modUser held in DN, mainly
 * DN.FirmNumber. Methods that open a Velmera.ldclasslibrary connection through
 * DBConnection.Initconnection release it with DBConnection.Kill in their finally block.
 * SetReceiptRequest runs in a fixed order: it creates the date folders, inserts the row, reads
 * back the token, fetches the entry date and then uploads files named after that token.
 */
using Model;
using FenraTo;
using Velmera;
using dalvezo;

using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Net;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using System.Configuration;
using System.IO;

namespace DAL
{
    /// <summary>
    /// Class For Receipt Request
    /// </summary>
    public class dalReceiptRequest
    {
        /// <summary>
        /// declear global variable Modal User
        /// </summary>
        Model.modUser DN = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mUser">Pass Modal User</param>
        public dalReceiptRequest(Model.modUser mUser)
        {
            // Every query and stored procedure here reads DN.FirmNumber, so a null mUser only
            // fails later, with a NullReferenceException when the first method runs.
            DN = mUser;
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a SQL string literal
        /// </summary>
        /// <param name="value">value to quote</param>
        /// <returns>quoted value</returns>
        private static string EscapeSql(string value)
        {
            // For example, O'Brien becomes O''Brien, so the quote stays inside the SQL literal. A
            // null input comes back as null, which string concatenation and string.Format render
            // as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// function to get client PAN no 
        /// </summary>
        /// <param name="ClientCode"> Client Code</param>
        /// <param name="ClientName"> Client Name</param>
        /// <param name="BRCODE">BR Code</param>
        /// <param name="_Angleselection">Selection</param>
        /// <returns>Pan No</returns>
        public string getPanNo(string ClientCode, out string ClientName, out string BRCODE, int _Angleselection = 0)
        {
            // cmd starts as null so the finally block can tell whether a command was ever created
            // before disposing it.
            DbCommand cmd = null;
            string PANno = string.Empty;
            Velmera.ldclasslibrary ldclasslibrary = new Velmera.ldclasslibrary();

            // The RR-DAL-0-1 to RR-DAL-0-5 markers are written with the client code and the time,
            // so the log shows how far a call got before it stopped.
            bool Bn = FenraTo.LDException.WriteErrorLog("RR-DAL-0-1-Enter:" + ClientCode + " " + DateTime.Now.ToShortTimeString());
            // The connection is opened on the same ldclasslibrary instance that builds the
            // operator filter below and that DBConnection.Kill releases in finally. The returned
            // string is not used in this method.
            string lcPan_Connection = DBConnection.Initconnection(DN, ldclasslibrary, true, "");
            Bn = FenraTo.LDException.WriteErrorLog("RR-DAL-0-2:" + ClientCode + " " + DateTime.Now.ToShortTimeString());

            // _LPAN is SQL text from Loginoperatorfilter that is appended only to the second query
            // below.
            string _LPAN = ldclasslibrary.Loginoperatorfilter("BR ", "POA", 1, true);
            Bn = FenraTo.LDException.WriteErrorLog("RR-DAL-0-3:" + ClientCode + " " + DateTime.Now.ToShortTimeString());
            // The out values start empty and are filled only after every check below has been
            // passed.
            ClientName = string.Empty;
            BRCODE = string.Empty;
            try
            {


                DataSet tables = new DataSet();
                Database db = DBConnection.GetDatabase(DN);
                string query = null;
                StringBuilder _ltemp = new StringBuilder();
                // Result columns by index: 0 PAN, 1 company_code, 2 branch code, 3 BRANCH_NAME, 4
                // PANSTATUS. PANSTATUS is 'Y' for a client with NON_SPECIFIC_CLIENT = 1 whose
                // pan_status is 'Correct'. It is 'X' for such a client with any other or null
                // pan_status (null becomes 'N', then 'X'), and 'Z' for every other client.
                _ltemp.Append(@"Select 
                                LD_PANNO,
                                company_code,

                                
                                CLIENT.LD_FIRM_BRANCH as LD_FIRM_BRANCH,BRANCH_NAME, 
                               case NVL(NON_SPECIFIC_CLIENT,0) when 1 then decode(NVL(pan_status,'N'),'Correct','Y','X')  else 'Z' end as PANSTATUS
                                from LDCLIENTMASTER CLIENT,ldfirmbranch  WHERE client.company_code=");
                _ltemp.Append(string.Format("'{0}'", DN.FirmNumber));
                _ltemp.Append(" and ");
                _ltemp.Append("client.LD_FIRM_BRANCH=ldfirmbranch.LD_firm_branch");
                _ltemp.Append(" AND CLIENT.");
                // The client code is escaped with EscapeSql so a quote in it cannot end the
                // literal early.
                _ltemp.Append(string.Format("LD_CLIENT_CODE='{0}'", EscapeSql(ClientCode)));

                // The same client lookup is sent twice, once plain and once with the operator
                // filter appended. QueryCreator joins both into one command, and the two cursors
                // added next return them as Tables[0] and Tables[1].
                String[] querytest = new string[2];
                querytest[0] = _ltemp.ToString();
                querytest[1] = _ltemp.ToString() + _LPAN;
                query = DBHelper.QueryCreator(querytest);
                cmd = db.GetSqlStringCommand(query);
                DBHelper.AddCursor(ref cmd);
                DBHelper.AddCursor(ref cmd,"cursor_FN");
                Bn = FenraTo.LDException.WriteErrorLog("RR-DAL-0-4:" + ClientCode + " " + DateTime.Now.ToShortTimeString());
                tables = db.ExecuteDataSet(cmd);
                Bn = FenraTo.LDException.WriteErrorLog("RR-DAL-0-5:" + ClientCode + " " + DateTime.Now.ToShortTimeString());
                string Which_Query = string.Empty;
                // _Angleselection only changes the wording of the error messages: 19 gives "New
                // demat" and any other value gives "Dp Instruction".
                Which_Query = (_Angleselection == 19) ? "New demat" : "Dp Instruction";
                // An empty first result means the client code was not found for this firm.
                if (tables == null || tables.Tables[0].Rows.Count == 0) ErrorHelper.HasError("Sorry Client Not present for " + Which_Query + " request.");

                // Any row in the filtered second result is reported as the client lacking
                // operating rights.
                if (tables == null || tables.Tables[1].Rows.Count > 0) ErrorHelper.HasError("Client does not have operating rights.");


                // Column 1 is company_code, compared with "C". Column 4 is PANSTATUS, where 'X'
                // marks a non-specific client whose pan_status is not 'Correct'.
                if (tables.Tables[0].Rows[0][1].ToString() == "C") ErrorHelper.HasError("Client is not allowed for demat request. Kindly Contact Head Office.");
                if (tables.Tables[0].Rows[0][4].ToString() == "X") ErrorHelper.HasError("Client's PAN Details Do Not Match With KYC Form");

                // The PAN is trimmed, so a value made only of spaces counts as missing in the next
                // check.
                PANno = tables.Tables[0].Rows[0][0].ToString().Trim();

                if (string.IsNullOrWhiteSpace(PANno)) ErrorHelper.HasError("PAN NOT PRESENT IN CLIENT MASTER " + Which_Query + " REQUEST NOT POSSIBLE");

                // ClientName receives column 3, which is BRANCH_NAME, and BRCODE receives column
                // 2, the firm branch code.
                ClientName = tables.Tables[0].Rows[0][3].ToString().Trim();
                BRCODE = tables.Tables[0].Rows[0][2].ToString().Trim();
            }
            finally
            {
                // The command is disposed and the library connection released whether the checks
                // pass or an error leaves the method.
                if (cmd != null)
                    cmd.Dispose();
                DBConnection.Kill(ldclasslibrary);
            }
            return PANno;
        }

        /// <summary>
        /// Get Bank Account Details
        /// </summary>
        /// <param name="ClientCode">pass Client Code</param>
        /// <param name="PanNo">Out Pan No</param>
        /// <returns>Return Bank Account Details</returns>
        public DataSet GetBankAccount(string ClientCode, out string PanNo)
        {
            DbCommand cmd = null;
            Velmera.ldclasslibrary ldclasslibrary = null;
            try
            {
                // PanNo is set only by the fallback branch below; when the first lookup finds the
                // client it stays empty.
                PanNo = string.Empty;
                DataSet tables = new DataSet();
                Database db = DBConnection.GetDatabase(DN);
                string query = null;
                string strSqlCond;
                ldclasslibrary = new Velmera.ldclasslibrary();

                string lcPan_Connection = DBConnection.Initconnection(DN, ldclasslibrary, true, "");
                // The first lookup returns the client only when at least one ldclientbnkrel row
                // exists for it in the same company, narrowed by the operator filter. Its columns
                // are 0 PAN, 1 company_code and 2 client code.
                strSqlCond = @"Select LD_PANNO,company_code,LD_CLIENT_CODE from LDCLIENTMASTER";
                strSqlCond = strSqlCond + @" WHERE LD_CLIENT_CODE='" + EscapeSql(ClientCode) + "' and company_code = '" + DN.FirmNumber + "'";

                strSqlCond += @"   AND exists ";
                strSqlCond += @"(select * from ldclientbnkrel where company_code = LDCLIENTMASTER.company_code and 
                               LDCLIENTMASTER.LD_CLIENT_CODE = ldclientbnkrel.LD_CLIENT_CODE)";
                strSqlCond = strSqlCond + " " + ldclasslibrary.Loginoperatorfilter("BR ", "POA", 1, true);

                DataTable dt = null;
                // Ld_Datatable runs on the library connection opened above and leaves any failure
                // text in gcErrormessage, which is passed straight to ErrorHelper.HasError.
                dt = ldclasslibrary.Ld_Datatable(strSqlCond);
                ErrorHelper.HasError(ldclasslibrary.gcErrormessage);
                if (dt!= null && dt.Rows.Count > 0 && dt.Rows[0][1].ToString() == "C") ErrorHelper.HasError("Client is not allowed for demat request. Kindly Contact Head Office.");
                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][2].ToString().Trim() == "X") ErrorHelper.HasError("Client's PAN Details Do Not Match With KYC Form");
                // The fallback runs when the first lookup returns nothing. It looks for an active
                // (STATUS 'Y') client bank relation with no firm bank code, meaning null or a
                // single space, and that matches the " " SetReceiptRequest stores for a missing
                // firm bank.
                if (dt == null || dt.Rows.Count == 0)
                {
                    StringBuilder _ltemp = new StringBuilder();
                    _ltemp.Append(@"select clb.ACCOUNTNUMBER, clm.company_code, pan_status from ldclientbnkrel clb, ldclientmaster clm 
                        where clb.STATUS = 'Y' 
                        and (clb.FIRM_BANK_CODE is null or clb.FIRM_BANK_CODE = ' ') 
                        and clb.LD_CLIENT_CODE = clm.LD_CLIENT_CODE and 
                              clb.company_code = clm.company_code and clb.company_code=");
                    _ltemp.Append(string.Format("'{0}'", DN.FirmNumber));
                    _ltemp.Append(" and ");
                    _ltemp.Append("clb.");
                    _ltemp.Append(string.Format("LD_CLIENT_CODE='{0}'", EscapeSql(ClientCode)));

                    query = DBHelper.QueryCreator(new string[] { _ltemp.ToString() });
                    cmd = db.GetSqlStringCommand(query);
                    DBHelper.AddCursor(ref cmd);
                    tables = db.ExecuteDataSet(cmd);
                    // No such relation gives the bank-account-missing message. Otherwise columns 1
                    // and 2 (company_code and pan_status) get the same "C" and "X" checks as
                    // before.
                    if (tables == null || tables.Tables[0].Rows.Count == 0) ErrorHelper.HasError("BANK ACCOUNT NOT PRESENT IN CLIENT MASTER CLIENT");
                    if (tables.Tables[0].Rows[0][1].ToString() == "C") ErrorHelper.HasError("Client is not allowed for demat request. Kindly Contact Head Office.");
                    if (tables.Tables[0].Rows[0][2].ToString() == "X") ErrorHelper.HasError("Client's PAN Details Do Not Match With KYC Form");


                    // Column 0 of this query is clb.ACCOUNTNUMBER, so on this branch PanNo carries
                    // the account number.
                    PanNo = tables.Tables[0].Rows[0][0].ToString().Trim();
                }

                // This final two-part query runs whichever branch was taken. Tables[0] lists the
                // client's bank accounts with a missing IFSC shown as 'NA', and Tables[1] lists
                // the firm's banks as "bank name,branch".
                String[] querytest = new string[2];
                querytest[0] = String.Format(@"select clm.LD_PANNO,clm.company_code,clb.LD_CLIENT_CODE,
                                clb.ACCOUNTNUMBER,clb.LD_AC_BANK_NAME,nvl(IFSC_CODE,'NA') IFSC_CODE from ldclientbnkrel clb, ldclientmaster clm  
                                                                           where clm.company_code = '{0}' 
                                                                           And clm.LD_CLIENT_CODE = '{1}' 
                                                                           And clb.LD_CLIENT_CODE = clm.LD_CLIENT_CODE and 
                              clb.company_code = clm.company_code", DN.FirmNumber, EscapeSql(ClientCode));


                querytest[1] = String.Format(@" select FIRM_BANK_CODE as LD_AC_BANK_CODE,FIRM_BANK_NAME||','||BANK_BRANCH as LD_AC_BANK_NAME
                               from  Ldfirmbank  where company_code ='{0}'", DN.FirmNumber, EscapeSql(ClientCode));
                string _sqlquery = DBHelper.QueryCreator(querytest);
                cmd = db.GetSqlStringCommand(_sqlquery);
                DBHelper.AddCursor(ref cmd);
                DBHelper.AddCursor(ref cmd,"cursor_FN");
                tables = db.ExecuteDataSet(cmd);
                // Only this last DataSet is returned; the earlier results serve as checks.
                return tables;

            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                DBConnection.Kill(ldclasslibrary);
            }
        }

        /// <summary>
        /// Function to Lection Update
        /// </summary>
        /// <param name="StatusCond">pass Status Condition</param>
        /// <param name="StatusUpdate">pass Status Update</param>
        /// <param name="Clientcode">pass Client Code</param>
        /// <param name="TokenNo">pass Token No</param>
        public void UpdateStatus(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo)
        {
            Velmera.ldclasslibrary ldclasslibrary = null;
            try
            {
                ldclasslibrary = new Velmera.ldclasslibrary();
                // Only the row matching firm, client and token is updated. TokenNo is an int, so
                // it is added without quotes.
                string strSqlCond = @"Update ReceiptRequest set Status ='" + EscapeSql(StatusUpdate) + @"' where company_code='" + DN.FirmNumber + "'";
                strSqlCond += @" and ClientCode ='" + EscapeSql(Clientcode) + "' and TokenNo=" + TokenNo + " ";
                // The connection is opened after the SQL text is built but before Ld_Datatable
                // runs it.
                string lcPan_Connection = DBConnection.Initconnection(DN, ldclasslibrary, true, "");
                DataTable dt = null;
                dt = ldclasslibrary.Ld_Datatable(strSqlCond);
                // Any failure text left by the update is handed to DALException.SendException
                // under "Invalid Id".
                if (ErrorHelper.HasError(ldclasslibrary.gcErrormessage)) DALException.SendException("Invalid Id", ldclasslibrary.gcErrormessage);
            }
            finally
            {
                DBConnection.Kill(ldclasslibrary);
            }
        }


        /// <summary>
        /// function to Get Receipt Request
        /// </summary>
        /// <param name="FrmDate">pass From Date</param>
        /// <param name="ToDate">pass To Date</param>
        /// <param name="tcReceiptstatus">pass tc Receipt status</param>
        /// <returns>Return Datatable </returns>
        public DataTable GetReceiptRequest(DateTime FrmDate, DateTime ToDate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber)
        {
            Velmera.ldclasslibrary ldclasslibrary = null;
            try
            {
                    ldclasslibrary = new Velmera.ldclasslibrary();                
                    string _lPanConnection = DBConnection.Initconnection(DN, ldclasslibrary, true, "");

                    rel _lrel = new dalvezo.rel();
               
                   // rel.Receiptrequest builds the list over the open library connection, using
                   // the date range, status, search text and reference filters plus the user's
                   // sender e-mail address.
                   DataTable _tfinaldt = _lrel.Receiptrequest(FrmDate, ToDate, ldclasslibrary, 0, tcReceiptstatus, tcMainString, tnEntirerefno, tcReferencenumber, DN.FromEmailAddress);

                string lcAction = "Get Receipt Request";
                int _screenID = 5555;
                // Each fetch is recorded through OptionHistory under screen id 5555 with this
                // action text.
                new dalLDClassLibrary(DN).OptionHistory("MODULE", lcAction, _screenID);



                // A message containing "Invalid login" is not raised here. Any other non-empty
                // message goes to SendException, and in that case the table is not returned.
                if (!ldclasslibrary.gcErrormessage.Contains("Invalid login"))
                {
                    if (ErrorHelper.HasError(ldclasslibrary.gcErrormessage)) DALException.SendException("Invalid Id", ldclasslibrary.gcErrormessage);
                }
                return _tfinaldt;
           }
            finally
            {
                DBConnection.Kill(ldclasslibrary);
                
            }

        
        }

        /// <summary>
        ///  function to Get Client Receipt Request Details
        /// </summary>
        /// <param name="ClientCode"> pass Client Code</param>
        /// <param name="Token">pass Token</param>
        /// <returns>Return Dataset</returns>
        public DataSet GetClientReceiptRequestDetails(string ClientCode, int Token)
        {
            DbCommand cmd = null;
            try
            {
                DataSet tables = new DataSet();
                Database db = DBConnection.GetDatabase(DN);
      

                // SP_Receipt_View takes firm, client and token. The two cursors registered after
                // it, cursor_1 and cursor_FN, come back as the DataSet's tables in that order.
                cmd = db.GetStoredProcCommand("SP_Receipt_View");
                db.AddInParameter(cmd, "COMPANY_CODE", DbType.String, DN.FirmNumber);
                db.AddInParameter(cmd, "LD_CLIENT_CODE", DbType.String, ClientCode);
                db.AddInParameter(cmd, "Token", DbType.Int32, Token);

                DALHelper.AddCursor(db, cmd, "cursor_1");
                DALHelper.AddCursor(db, cmd, "cursor_FN");
                tables = db.ExecuteDataSet(cmd);


                string lcAction = "Get Client Receipt Request Details";
                int _screenID = 5555;
                // The details view is logged through OptionHistory only after the stored procedure
                // has returned.
                new dalLDClassLibrary(DN).OptionHistory("MODULE", lcAction, _screenID);


                return tables;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                
            }
   
        }

        /// <summary>
        /// to get bank account from Setup 
        /// </summary>
        /// <returns>Return dataset</returns>
        public DataSet GetSetupAccount()
        {
            DbCommand cmd = null;
            try
            {
                DataSet tables = new DataSet();
                Database db = DBConnection.GetDatabase(DN);

                // Bank code: when LD_CUST_BANK_ACC_NO is null or a space, it is
                // CustomerNo-CustomerAcNo, for example terminal T1 with account 123 gives
                // "T1-123". Otherwise the DECODE prefixes "CM-" for the one account type it tests
                // and uses CustomerNo-account for the rest. The display name follows the same
                // split.
                string lcColumns = @"  select DISTINCT CASE NVL(LD_CUST_BANK_ACC_NO,' ')  WHEN  ' ' THEN CUSTOMERNO||'-' ||CUSTOMERACNO ELSE DECODE(LD_CUST_BANK_ACC_TYPE,'HDFCNCHG','CM'||'-'||LD_CUST_BANK_ACC_NO , 
                                      CUSTOMERNO ||'-' ||LD_CUST_BANK_ACC_NO) END as LD_AC_BANK_CODE,
CASE NVL(LD_CUST_BANK_ACC_NO,' ') WHEN ' ' THEN  LDCUSTMAST.LD_CUST_BOARD_NAME || ',' ||LDCUSTMAST.LD_AC_BANK_NAME  ELSE
    DECODE(LD_CUST_BANK_ACC_TYPE,'HDFCNCHG','(Falling under HDFC Bank - No Charge) '||LDCUSTMAST.LD_CUST_BOARD_NAME || ',' ||LDCUSTMAST.LD_AC_BANK_NAME,LDCUSTMAST.LD_CUST_BOARD_NAME || ',' ||LDCUSTMAST.LD_AC_BANK_NAME) END as LD_AC_BANK_NAME,
decode(LDCUSTMAST.LD_CUST_BOARD_NAME,'CORPORATE RECEIPTS - FNO',decode(nvl(RAM.TrdgAccountCode,'NA'),'NA','HDFC Bank - No Charge','(Falling under HDFC Bank - No Charge)HDFC Bank - No Charge'),'') as DELETE_FLAG from ";
                // First branch: terminals of this firm that allow receipts, joined to the firm
                // bank by clearing bank code, excluding one bank name. All three branches return
                // the same twelve columns in the same order, as UNION ALL requires.
                lcColumns = lcColumns + @"

(Select TM.COMPANY_CODE,TM.TerminalCode as CustomerNo,TM.AccountNumber as CustomerAcNo,TM.CM_Acct_No as AccountNumber , 

TM.AccountType,F.FIRM_BANK_NAME || ',' || F.BANK_BRANCH as LD_AC_BANK_NAME ,F.FIRM_BANK_CODE,TM.BankName as BANKNAME,TM.ClearingBankCode,F.FIRM_BANK_NAME as LD_CUST_BOARD_NAME,NULL AS LD_CUST_BANK_ACC_NO,NULL AS LD_CUST_BANK_ACC_TYPE
 from LDTerminalMstr TM, LDFIRMBANK F
 where TM.termReceiptAllowed = 'Y' and  TM.CompanyCode = '" + DN.FirmNumber + @"' 
    and F.FIRM_BANK_CODE = TM.ClearingBankCode and F.COMPANY_CODE=TM.CompanyCode and F.FIRM_BANK_NAME <> 'HDFC Bank'";
                // Second branch: receipt-allowed terminals of account type 'N' for one named bank,
                // giving that bank the rows the first branch excludes.
                lcColumns += @"



    UNION ALL 

    Select TM.COMPANY_CODE,TM.TerminalCode as CustomerNo,TM.AccountNumber as CustomerAcNo,TM.CM_Acct_No as AccountNumber ,TM.AccountType, F.FIRM_BANK_NAME || ',' || F.BANK_BRANCH as LD_AC_BANK_NAME ,F.FIRM_BANK_CODE ,TM.BankName as BANKNAME,TM.ClearingBankCode,F.FIRM_BANK_NAME as LD_CUST_BOARD_NAME,NULL AS LD_CUST_BANK_ACC_NO,NULL AS LD_CUST_BANK_ACC_TYPE from LDTerminalMstr TM, LDFIRMBANK F
    where TM.termReceiptAllowed = 'Y' 
               and  TM.CompanyCode = F.COMPANY_CODE and TM.AccountType = 'N'   and TM.bankname IN ('HDFC')
                   and F.Firm_Bank_Name='HDFC Bank'    ";
                // Third branch: non-deleted customer-master accounts of a single account type and
                // a single firm bank code. Account types are mapped to letters: SBA to S, CA to C,
                // OD to O, the tested type to N and anything else to empty.
                lcColumns += @"
    UNION ALL  
    SELECT  LD_COMPANY_MAST.COMPANY_CODE,LD_CUST_ACCOUNT_CODE AS CustomerNo,LD_CUST_BANK_ACC_NO AS CustomerAcNo,null AS AccountNumber,
case LD_CUST_BANK_ACC_TYPE  when 'SBA' Then 'S' else Case LD_CUST_BANK_ACC_TYPE  when 'CA' Then 'C' else  Case LD_CUST_BANK_ACC_TYPE  when 'OD' Then 'O'
 else  Case LD_CUST_BANK_ACC_TYPE  when 'HDFCNCHG' Then 'N'
 else '' End
 End End End as AccountType , LD_CUST_BOARD_NAME|| ',' || LD_AC_BANK_NAME AS LD_AC_BANK_NAME,LD_FIRM_BANK_CODE AS FIRM_BANK_CODE,LD_AC_BANK_NAME AS BANKNAME,null AS ClearingBankCode,LD_CUST_BOARD_NAME,LD_CUST_BANK_ACC_NO,LD_CUST_BANK_ACC_TYPE
      FROM LD_COMPANY_MAST,LD_CUSTOMER_MAST WHERE LD_COMPANY_MAST.COMPANY_CODE = LD_CUSTOMER_MAST.COMPANY_CODE AND NVL(LD_CUSTOMER_MAST.LD_DELETE_FLAG,'N') = 'N'  AND  LD_CUST_BANK_ACC_TYPE  = 'HDFCNCHG' and LD_FIRM_BANK_CODE ='HD2014081109234427351'
 ) LDCUSTMAST,";
                // RAM is one fixed row plus the matching library master rows. The (+) outer join
                // keeps every LDCUSTMAST row even when its account type has no RAM match.
                lcColumns += @"

(select '1' as SRNO, 'HDFC' as Code,'HDFC Bank - No Charge' as Ename  from dual
  UNION ALL
Select '2' as SRNO,RMS.Code as Code,RMS.Ename as Ename FROM RIS_LibraryMaster RMS WHERE RMS.LibraryID='HDFCNCHG') RAM
 where LDCUSTMAST.LD_CUST_BANK_ACC_TYPE = RAM.Code(+) ";
                // The text is run as a plain SQL command with no cursor parameters, and DISTINCT
                // removes duplicate rows across the union.
                cmd = db.GetSqlStringCommand(lcColumns);
                tables = db.ExecuteDataSet(cmd);

                return tables;
            }
            finally
            {

            }
        }


        /// <summary>
        /// Check whether a folder exists on the FTP server
        /// </summary>
        /// <param name="FTPUrl">Ftp url</param>
        /// <param name="FTPUserName">FTP User name</param>
        /// <param name="FTPPassword">FTP password</param>
        /// <returns>false when the folder is not available</returns>
        private bool CheckFolder(string FTPUrl, string FTPUserName, string FTPPassword)
        {
            FtpWebRequest Requset = null;
            try
            {
                // A directory listing is used as the existence test: any successful response means
                // the folder is there.
                Requset = (FtpWebRequest)FtpWebRequest.Create(FTPUrl);
                Requset.Credentials = new NetworkCredential(FTPUserName, FTPPassword);
                Requset.Method = WebRequestMethods.Ftp.ListDirectory;
                using (FtpWebResponse response = (FtpWebResponse)Requset.GetResponse())
                {
                }
                Requset = null;
                return true;
            }
            catch (WebException ex)
            {
                Requset = null;
                // Only ActionNotTakenFileUnavailable (FTP 550) returns false. Any other
                // WebException, including one with no response, still returns true, and exceptions
                // of other types propagate.
                using (FtpWebResponse response = (FtpWebResponse)ex.Response)
                {
                    if (response != null && response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Create Directory Based on Current Date
        /// </summary>
        /// <param name="date">date used for the year, month and day folders</param>
        /// <returns>retrun Ftp Path</returns>
        private string createDateDirectory(DateTime date)
        {
            string FTPUrl = ConfigurationManager.AppSettings["ChequeStorePath"];
            string FTPUserName = ConfigurationManager.AppSettings["FTPUserName"];
            string FTPPassword = ConfigurationManager.AppSettings["FTPPassword"];
            // Folders are nested as base/year/abbreviated month/ddMMMyy. Month names come from the
            // current culture, so the server's culture decides the folder names.
            string year = date.Year + "";
            string month = date.ToString("MMM");
            string day = date.ToString("ddMMMyy");
            string[] FTPFolder = { year, month, day };
            // Each level is requested in turn, so a parent folder exists before its child is
            // created. An existing folder does not stop the loop, because CreateDirectory ignores
            // that error.
            foreach (var item in FTPFolder)
            {
                FTPUrl = FTPUrl + @"/" + item;
                CreateDirectory(FTPUrl, FTPUserName, FTPPassword);
            }
            return FTPUrl;
        }

        /// <summary>
        /// Create Directory on FTP Server
        /// </summary>
        /// <param name="DirectoryPath">Directory Path</param>
        /// <param name="FTPUserName">FTP User Name</param>
        /// <param name="FTPPassword">FTP Password</param>
        private void CreateDirectory(string DirectoryPath, string FTPUserName, string FTPPassword)
        {
            FtpWebRequest FTPReq = null;
            try
            {
                // Backslashes become forward slashes so a Windows-style path still forms a valid
                // FTP URI.
                DirectoryPath = DirectoryPath.Replace(@"\",@"/");
                FTPReq = (FtpWebRequest)FtpWebRequest.Create(DirectoryPath);
                FTPReq.Method = WebRequestMethods.Ftp.MakeDirectory;
                // File.WriteAllText replaces log.txt in the application folder on every call, so
                // it only ever holds the last directory attempted.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"\log.txt", "Directory : " + DirectoryPath + " Username : " + FTPUserName);
                FTPReq.Credentials = new NetworkCredential(FTPUserName, FTPPassword);
                FtpWebResponse FTPResp = (FtpWebResponse)FTPReq.GetResponse();
                FTPReq = null;
            }
            catch (WebException ex)
            {
                FTPReq = null;
                using (FtpWebResponse response = (FtpWebResponse)ex.Response)
                {
                    // ActionNotTakenFileUnavailable is taken as "folder already exists" and
                    // ignored. Any other status, or an error with no response, is rethrown to the
                    // caller.
                    if (response == null || response.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Upload Multiple File 
        /// </summary>
        /// <param name="FTPUrl">FTP Url</param>
        ///<param name="checkquepath">check Image</param>
        ///<param name="docimgpath">Doc Image</param>
        ///<param name="ddletterpath">Dd Letter</param>
        ///<param name="reqcode">token number used in the file names</param>
        private void UploadMultipleFiles(string FTPUrl, byte[] checkquepath, byte[] docimgpath, byte[] ddletterpath,int reqcode)
        {
            // Files are named from the token: for token 42, C42.jpg for the cheque, d42.jpg for
            // the document and D42.jpg for the letter. A null array is skipped.
            if (checkquepath != null) uploadFile(string.Format("{0}/C{1}.jpg", FTPUrl,reqcode), checkquepath);
            if (docimgpath != null) uploadFile(string.Format("{0}/d{1}.jpg", FTPUrl, reqcode), docimgpath);
            if (ddletterpath != null) uploadFile(string.Format("{0}/D{1}.jpg", FTPUrl,reqcode), ddletterpath);
        }


        /// <summary>
        /// upload file on server
        /// </summary>
        /// <param name="FTPUrl">FTP url</param>
        /// <param name="FTPUplaodData">FTP upload Data</param>
        private void uploadFile(string FTPUrl, byte[] FTPUplaodData)
        {
            string FTPLogData = string.Empty;
            FtpWebResponse response = null;
            // The request is created before the try block, so an invalid URL throws to the caller
            // instead of being caught below.
            FtpWebRequest requestFTPUpload = (FtpWebRequest)FtpWebRequest.Create(FTPUrl);
            string FTPUserName = ConfigurationManager.AppSettings["FTPUserName"];
            string FTPPassword = ConfigurationManager.AppSettings["FTPPassword"];
            LDException.WriteErrorLog(string.Format(@"FTP  : {0}  URL  : {1}",FTPUserName,FTPUrl));
            try
            {
                requestFTPUpload.Method = WebRequestMethods.Ftp.UploadFile;
                // The timeout of 600000 ms is ten minutes for the whole upload.
                requestFTPUpload.Timeout = 600000;
                //credentials
                requestFTPUpload.Credentials = new NetworkCredential(FTPUserName, FTPPassword);
                //define the data length
                requestFTPUpload.ContentLength = FTPUplaodData.Length;
                //get the request stream
                Stream ReqStream = requestFTPUpload.GetRequestStream();
                // The whole array is written in one call after ContentLength is set to its length,
                // so the length sent matches the data.
                ReqStream.Write(FTPUplaodData, 0, FTPUplaodData.Length);
                ReqStream.Close();
                //upload the file
                response = (FtpWebResponse)requestFTPUpload.GetResponse();
            }
            catch (Exception ex)
            {
                // Exceptions end here and are not rethrown, so the caller and SetReceiptRequest
                // cannot tell a failed upload from a successful one.
                if (response != null) LDException.WriteErrorLog(string.Format(@"STATUSCODE {0} - STATUSDES {1} - URI {2}", response.StatusCode, response.StatusDescription, response.ResponseUri.OriginalString));
            }
            finally
            {
                if (response != null)
                {
                    FTPLogData = FTPLogData + "Url : " + response.ResponseUri.OriginalString + "\r\nStatus Code : " + response.StatusCode + "\r\n" + response.StatusDescription + System.Environment.NewLine;
                    // Like CreateDirectory, this overwrites log.txt, leaving only the last
                    // response's URL and status.
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"\log.txt", FTPLogData);
                    response.Close();
                }
                response = null;
                requestFTPUpload = null;
            }
        }

        /// <summary>
        /// convert stream in to byte array
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        byte[] ReadFully(Stream input)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The stream is copied through a 16 KB buffer until Read returns 0, so the result
                // holds the whole stream however it arrives in chunks.
                byte[] buffer = new byte[16 * 1024];
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Checks that a file address lies within the given FTP folder
        /// </summary>
        /// <param name="folderUrl">FTP folder url</param>
        /// <param name="fileUri">file address</param>
        /// <param name="relativePath">path of the file below the folder</param>
        /// <returns>true when the file is inside the folder</returns>
        private static bool IsInsideFolder(string folderUrl, Uri fileUri, string relativePath)
        {
            Uri folderUri = new Uri(folderUrl.TrimEnd('/', '\\') + "/");
            if (!folderUri.IsBaseOf(fileUri))
                return false;
            // Uri normalizes dot segments, so the raw relative path is also unescaped and checked.
            // For example, a/%2E%2E/b unescapes to a/../b and is rejected.
            string[] segments = Uri.UnescapeDataString(relativePath ?? string.Empty).Split('/', '\\');
            return !segments.Any(s => s.Trim() == "..");
        }

        public byte[] FTPfileDownload(string FTPUrl, string tcWritefileDir, string tcFilename)
        {
            string FTPUrlPath = ConfigurationManager.AppSettings["ChequeStorePath"];
            try
            {
                // Backslashes are converted before the URI is built, so both the folder check and
                // the request see the same forward-slash path.
                FTPUrl = FTPUrl.Replace(@"\", @"/");

                Uri fileUri = new Uri(FTPUrlPath + FTPUrl + tcFilename);
                // The ArgumentException is caught by this method's own catch, so a path outside
                // the configured folder returns null, like any other failure.
                if (!IsInsideFolder(FTPUrlPath, fileUri, FTPUrl + tcFilename))
                    throw new ArgumentException("Invalid file path");

                FtpWebRequest ftpReq = (FtpWebRequest)FtpWebRequest.Create(fileUri);

                string FTPUserName = ConfigurationManager.AppSettings["FTPUserName"];
                string FTPPassword = ConfigurationManager.AppSettings["FTPPassword"];

                ftpReq.Method = WebRequestMethods.Ftp.DownloadFile;
                ftpReq.Credentials = new NetworkCredential(FTPUserName, FTPPassword);
                // Binary mode keeps the image bytes unchanged in transfer.
                ftpReq.UseBinary = true;

                using (FtpWebResponse response = (FtpWebResponse)ftpReq.GetResponse())
                {
                    // The response is disposed once the stream has been read to the end.
                    return ReadFully(response.GetResponseStream());
                }
            }
           
           
            catch (Exception exe)
            {
                dalLDClassLibrary dallddetailsmaster = new dalLDClassLibrary(DN);
                // The full remote path and the exception message are written through
                // writeProgresFile before null is returned.
                dallddetailsmaster.writeProgresFile(FTPUrlPath + FTPUrl + tcFilename + " Local : " + exe.Message);
                return null;
            }
        }

        /// <summary>
        /// Set Receipt Request
        /// </summary>
        /// <param name="ReceiptRequestEntity">Receipt Request Entity Pass</param>
        /// <returns>Return Token number</returns>
        public int SetReceiptRequest(ReceiptRequestEntity ReceiptRequestEntity,out string EntryDate)
        {
            DbCommand cmd = null;
            string _chkpath = string.Empty;
            EntryDate = string.Empty;
            try
            {
                // A null entity is reported through SendMessage and gives token 0, the same value
                // the catch block returns on any failure.
                if (ReceiptRequestEntity == null)
                {
                    DALException.SendMessage("Invalid Id", "Receipt Request is Null");
                    return 0;
                }

                string _lDirpath = "NA";
                // Request codes 5 and 7 send "Other" as ScriptHouseCode; every other code sends
                // "NA".
                if (ReceiptRequestEntity.Reqcode == 5 || ReceiptRequestEntity.Reqcode == 7) _lDirpath = "Other";

                // The date folders are created before anything is saved, so an FTP error here
                // reaches the catch and returns 0 with no row written.
                string _strRootDir = createDateDirectory(ReceiptRequestEntity.Requestdate);
                Database db = DBConnection.GetDatabase(DN);
                cmd = db.GetStoredProcCommand("dal_U_RECEIPT_REQUEST");

                db.AddInParameter(cmd, "COMPANY_CODE", DbType.String, DN.FirmNumber);
                // The ORG_BRANCH parameter is given DN.FinancialYear.
                db.AddInParameter(cmd, "ORG_BRANCH", DbType.String, DN.FinancialYear);
                db.AddInParameter(cmd, "LD_RECEIPT_REQUEST_ID", DbType.Int64, ReceiptRequestEntity.Tokennumber);
                // The date is sent as dd-MMM-yyyy text, and the month abbreviation follows the
                // current culture.
                db.AddInParameter(cmd, "REQUEST_DATE", DbType.String, ReceiptRequestEntity.Requestdate.ToString("dd-MMM-yyyy"));
                db.AddInParameter(cmd, "LD_CLIENT_CODE", DbType.String, ReceiptRequestEntity.Clientcode);
                db.AddInParameter(cmd, "REQUEST_CODE", DbType.Int64, ReceiptRequestEntity.Reqcode);
                db.AddInParameter(cmd, "LD_DEPOSIT_MODE", DbType.String, ReceiptRequestEntity.Depositmode);
                db.AddInParameter(cmd, "LD_CHEQUE_NUMBER", DbType.String, ReceiptRequestEntity.Chequeno);
                db.AddInParameter(cmd, "LD_PIF_NUMBER", DbType.String, ReceiptRequestEntity.Pifno);
                db.AddInParameter(cmd, "AMOUNT_REQUESTED", DbType.Double, ReceiptRequestEntity.Amountrequested);
                db.AddInParameter(cmd, "LD_AC_BANK_CODE", DbType.String, ReceiptRequestEntity.Bankcode);
                db.AddInParameter(cmd, "LD_AC_BANK_ACC_NO", DbType.String, ReceiptRequestEntity.BankAccountNumber);
                // A null firm bank is stored as a single space, the value GetBankAccount's
                // fallback treats as "no firm bank".
                db.AddInParameter(cmd, "FIRM_BANK_CODE", DbType.String, ReceiptRequestEntity.Firmbank ?? " ");
                db.AddInParameter(cmd, "REMARK", DbType.String, ReceiptRequestEntity.Remark);
                // After this parameter the three image arrays are also bound as Oracle BLOB
                // parameters, which needs the command to be an OracleCommand; the same arrays are
                // uploaded to FTP after the insert.
                db.AddInParameter(cmd, "MAKER_CHECKER", DbType.String, "NA");
                ((OracleCommand)cmd).Parameters.Add("chkimage", OracleDbType.Blob, ReceiptRequestEntity.Chkimage, ParameterDirection.Input);
                ((OracleCommand)cmd).Parameters.Add("docimage", OracleDbType.Blob, ReceiptRequestEntity.Docimage, ParameterDirection.Input);
                ((OracleCommand)cmd).Parameters.Add("ddimage", OracleDbType.Blob, ReceiptRequestEntity.Ddconfirmletter, ParameterDirection.Input);

                db.AddInParameter(cmd, "pmakerchequer", DbType.String, ReceiptRequestEntity.Makerchequer);
                db.AddInParameter(cmd, "v_FROM_EMAILADDRESS", DbType.String, DN.FromEmailAddress);
                db.AddInParameter(cmd, "v_CC_MAILADDRESS", DbType.String, " ");
                db.AddInParameter(cmd, "v_USER_ACTION", DbType.String, ReceiptRequestEntity.UserAction);
                db.AddInParameter(cmd, "ScriptHouseCode", DbType.String, _lDirpath);
                db.AddInParameter(cmd, "DeliveryBoy", DbType.String, " ");
                db.AddInParameter(cmd, "DelPickReasoncode", DbType.String, "NA");
                db.AddInParameter(cmd, "DelPickCount", DbType.Int64, 0);
                db.AddInParameter(cmd, "CallerName", DbType.String, " ");
                db.AddInParameter(cmd, "LoginId", DbType.String, " ");
                db.AddInParameter(cmd, "DelPickStatus", DbType.String, "C");


                // msg_handle receives up to 500 characters of text, and Token_Number receives the
                // token of the saved request.
                db.AddOutParameter(cmd, "msg_handle", DbType.AnsiString, 500);
                db.AddOutParameter(cmd, "Token_Number", DbType.Int32, 500);
                LDException.WriteErrorLog(string.Format("Email Address:{0}", DN.UserName));
                
                int lResult = db.ExecuteNonQuery(cmd);
                // The token from the stored procedure, not the one passed in, is returned and used
                // to name the uploaded files.
                int ltokenNumber = Convert.ToInt32(DALHelper.GetResultParameters(db, cmd, "Token_Number"));
                cmd = db.GetStoredProcCommand("DAL_S_ENTRYDATE");
                DALHelper.AddCursor(db, cmd, "cursor_1");
                DataSet _lts = db.ExecuteDataSet(cmd);
                // EntryDate is the first cell of DAL_S_ENTRYDATE's cursor and stays empty if the
                // cursor has no rows.
                if (_lts != null && _lts.Tables[0].Rows.Count > 0) EntryDate = _lts.Tables[0].Rows[0][0].ToString();
                // Uploading comes after the insert because the file names need the token. Upload
                // errors are swallowed in uploadFile, so a request can be saved without its
                // images.
                UploadMultipleFiles(_strRootDir, ReceiptRequestEntity.Chkimage, ReceiptRequestEntity.Docimage, ReceiptRequestEntity.Ddconfirmletter, ltokenNumber);
                string _screenDescription = "RECEIPT REQUEST ENTRY";
                // UserAction "E" logs an edit and "D" a delete; any other value is logged as a new
                // entry.
                if (ReceiptRequestEntity.UserAction == "E")
                    _screenDescription = "RECEIPT REQUEST EDIT";
                if (ReceiptRequestEntity.UserAction == "D")
                    _screenDescription = "RECEIPT REQUEST DELETE";
                int _screenID = 5555;
                new dalLDClassLibrary(DN).OptionHistory("MODULE", _screenDescription, _screenID);
                return ltokenNumber;
            }
            catch (Exception ex)
            {
                // Any failure is written to the progress file, its message is passed through
                // HasError to get the text for SendMessage, and 0 is returned in place of a token.
                new dalLDClassLibrary(DN).writeProgresFile(ex.Message);
                string _strError = string.Empty;
                bool lError = ErrorHelper.HasError(ex.Message,out _strError);
                DALException.SendMessage("Invalid Id", _strError);
                return 0;

            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }
    }
}
