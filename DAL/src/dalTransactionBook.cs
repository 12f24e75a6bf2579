/*
 * Produces transaction book reports for the logged-in user: brokerage details, sauda, demat and
 * demat request registers, OTP pledge confirmations, and client or scrip names. Five of the seven
 * public methods pass their filters to a brokqry or Register object along with the ldclasslibrary
 * instance set up in the constructor. Each of the five copies its gcErrormessage into the shared
 * ls_ErrorMessage field and throws when ErrorHelper reports an error. All five release the library
 * object with DBConnection.Kill in finally. getMessagesdetails only builds SQL text for the caller
 * to run, and GetClientScripName runs its lookup on a second library object of its own.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using brokerage;
using Velmera;
using System.DirectoryServices;
using commonregister;

namespace DAL
{
    public class dalTransactionBook
    {
        /// <summary>
        /// Establish connection to a Data source
        /// </summary>
        private Database oraDB;

        //Variable declaration
        private string ls_ErrorMessage;
        /// <summary>
        /// Supplies FirmNumber to the client and calink joins in GetClientScripName. It is also
        /// handed to dalLDClassLibrary for every history entry.
        /// </summary>
        modUser CurrUserObj;
        /// <summary>
        /// Created and initialised in the constructor and passed into each register and brokerage
        /// call. It is read afterwards for gcErrormessage and killed in each report method's
        /// finally.
        /// </summary>
        ldclasslibrary velmeraclass = null;
        //End

        //* initialization
        public dalTransactionBook(modUser vCurrUserObj)
        {
            velmeraclass = new ldclasslibrary();
            CurrUserObj = vCurrUserObj;
            // The final true is the allow-open-connection flag. The returned string is not
            // inspected.
            string ls_ConnectionstrResult = DBConnection.Initconnection(CurrUserObj, velmeraclass, true);
        }
        //* end

        /// <summary>
        /// This method loads the Brokerage, Otp Pledge Document, Otp Pledge Confirmation ,Malpho Adhoc Information
        /// Dem Request Register Information
        /// and return the datatable on successful completion
        /// </summary>
        /// <param name="tnEntireexchange"></param>
        /// <param name="tcExchangecode"></param>
        /// <param name="tnEntirebooktype"></param>
        /// <param name="tcBooktypecode"></param>
        /// <param name="tnStartsettlement"></param>
        /// <param name="tnEndSettlement"></param>
        /// <param name="tdStartdate"></param>
        /// <param name="tdEnddate"></param>
        /// <param name="tnIgnorefirmnumber"></param>
        /// <param name="tnAngleselection"></param>
        /// <param name="tnDatasessionid"></param>
        /// <param name="tcBackend"></param>
        /// <param name="tcDbfalias"></param>
        /// <param name="tcMainstring"></param>
        /// <param name="tcSubstring"></param>
        /// <param name="tcTransactiontype"></param>
        /// <param name="tnEntireZone"></param>
        /// <param name="tcZonefilter"></param>
        /// <param name="tnEntireregion"></param>
        /// <param name="tcRegionfilter"></param>
        /// <param name="tnEntirebranch"></param>
        /// <param name="tcBranchfilter"></param>
        /// <param name="lcFirmFilter"></param>
        /// <returns></returns>
        public DataTable getBrokerage(Int32 tnEntireexchange,
                                      string tcExchangecode,
                                      Int32 tnEntirebooktype,
                                      string tcBooktypecode,
                                      Int32 tnStartsettlement,
                                      Int32 tnEndSettlement,
                                      DateTime tdStartdate,
                                      DateTime tdEnddate,
                                      Int32 tnIgnorefirmnumber,
                                      Int32 tnAngleselection,
                                      Int32 tnDatasessionid,
                                      string tcBackend,
                                      string tcDbfalias,
                                      string tcMainstring,
                                      string tcSubstring,
                                      string tcTransactiontype,
                                      Int32 tnEntireZone,
                                      string tcZonefilter,
                                      Int32 tnEntireregion,
                                      string tcRegionfilter,
                                      Int32 tnEntirebranch,
                                      string tcBranchfilter,
                                      string lcFirmFilter,
                                      string OptionType, string ExceptionHandle = "")
        {
            DataTable dtRetunvalue = null;
            try
            {
                dtRetunvalue = new DataTable();
                brokqry brokerageQry = new brokqry();
                
                // After the caller's twenty-three filters come velmeraclass, a second freshly
                // created LdAddon.ldclasslibrary, and fixed trailing values 1, "", 0, "", "" and 0
                // that this method does not expose.
                dtRetunvalue = brokerageQry.getBrokeragedetail(tnEntireexchange,
                                                        tcExchangecode,
                                                        tnEntirebooktype,
                                                        tcBooktypecode,
                                                        tnStartsettlement,
                                                        tnEndSettlement,
                                                        tdStartdate,
                                                        tdEnddate,
                                                        tnIgnorefirmnumber,
                                                        tnAngleselection,
                                                        tnDatasessionid,
                                                        tcBackend,
                                                        tcDbfalias,
                                                        tcMainstring,
                                                        tcSubstring,
                                                        tcTransactiontype,
                                                        tnEntireZone,
                                                        tcZonefilter,
                                                        tnEntireregion,
                                                        tcRegionfilter,
                                                        tnEntirebranch,
                                                        tcBranchfilter,
                                                        lcFirmFilter, 
                                                        velmeraclass, new LdAddon.ldclasslibrary(),
                                                        1, "", 0, "", "", 0);
               
                // The error is captured here and thrown after the history entry, so BROKERAGE
                // REPORT GENERATED is recorded even for a failed run.
                ls_ErrorMessage = velmeraclass.gcErrormessage;
                string option_history = "BROKERAGE REPORT GENERATED";
                int expopt = 485;
                dalLDClassLibrary objOption = new dalLDClassLibrary(CurrUserObj);
                objOption.OptionHistory("financenode/datalayer/DalAddUpProcess.cs", option_history, expopt);

                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);

                // With the default empty ExceptionHandle, an empty result is treated as an error.
                // Any non-empty value lets an empty table return normally. Because the library
                // error check runs first, its message takes precedence over No Rows Found.
                if (ExceptionHandle == "" && dtRetunvalue.Rows.Count <= 0)
                    throw new Exception("No Rows Found");

                return dtRetunvalue;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }

        /// <summary>
        /// This method loads the Saudaregister data from the FT.t_register_sauda
        /// and return the datatable on successful completion
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="tcCashsettlementfilter"></param>
        /// <param name="tcFosettlementfilter"></param>
        /// <param name="tdTransactiondate"></param>
        /// <returns></returns>
        public DataTable getSaudaregister(Int32 tnAngleselection,
                                        string tcCashsettlementfilter,
                                        string tcFosettlementfilter,
                                        DateTime tdTransactiondate)
        {
            DataTable dtRetunvalue = null;
            try
            {
                Register trsaudaReg = new Register();

                // velmeraclass follows the transaction date, and the trailing 0 is a fixed library
                // argument this method does not expose.
                dtRetunvalue = trsaudaReg.getSaudaregister(tnAngleselection,
                                                           tcCashsettlementfilter,
                                                           tcFosettlementfilter,
                                                           tdTransactiondate,velmeraclass, 
                                                           0);

                ls_ErrorMessage = velmeraclass.gcErrormessage;
                // Unlike the other reports here, the error check comes before the history entry,
                // so a failed run writes no history.
                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);
              
                string option_history = "Saudaregister report generated.";
                int expopt = 485;
                dalLDClassLibrary objOption = new dalLDClassLibrary(CurrUserObj);
                objOption.OptionHistory("financenode/datalayer/DalAddUpProcess.cs", option_history, expopt);

                return dtRetunvalue;
            }
            finally {  DBConnection.Kill(velmeraclass); }
        }

        //'* To Get the Demat Register Data
        /// <summary>
        ///  This method loads the Saudaregister data from the FT.t_register_demattrans
        /// and return the datatable on successful completion
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="tcSettlementfilter"></param>
        /// <param name="tcTransactiontype"></param>
        /// <param name="tdStartdate"></param>
        /// <param name="tdEnddate"></param>
        /// <param name="tcScripfilter"></param>
        /// <param name="tcClientfilter"></param>
        /// <returns></returns>
        public DataTable getDematregister(Int32 tnAngleselection,
                                          string tcSettlementfilter,
                                          string tcTransactiontype,
                                          DateTime tdStartdate,
                                          DateTime tdEnddate,
                                          string tcScripfilter,
                                          string tcClientfilter, bool IsZoom)
        {
            DataTable dtRetunvalue = null;
            try
            {
                Register trDematReg = new Register();

                // IsZoom and the two filters are passed through unchanged. velmeraclass sits
                // between the transaction type and the dates in the library's parameter order.
                dtRetunvalue = trDematReg.getDematregister(tnAngleselection,tcSettlementfilter,
                                               tcTransactiontype,velmeraclass, tdStartdate, tdEnddate,
                                                tcScripfilter, tcClientfilter, IsZoom);

                //'calling the OptionHistory sub-routine of dalLDClassLibrary class
                ls_ErrorMessage = velmeraclass.gcErrormessage;
                string option_history = "Demat register report generated";
                // Written before the error check, so a history entry exists even when the library
                // reports a failure.
                int expopt = 5555;
                dalLDClassLibrary objOption = new dalLDClassLibrary(CurrUserObj);
                objOption.OptionHistory("financenode/datalayer/DalAddUpProcess.cs", option_history, expopt);
            
                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);
                return dtRetunvalue;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }

        //'* To Get the Demat Request Register
        /// <summary>
        /// This method loads the Demarequestregister  data from the FT.t_register_dematreq
        /// and return the datatable on successful completion
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="tdStartdate"></param>
        /// <param name="tdEnddate"></param>
        /// <returns></returns>
        public DataTable getDematRequestRegister(Int32 tnAngleselection, DateTime tdStartdate, DateTime tdEnddate)
        {
            DataTable dtRetunnvalue = null;
            try
            {
                Register trDematRequestReg = new Register();

                // The empty string fills the library's last parameter, which this method does not
                // expose.
                dtRetunnvalue = trDematRequestReg.getDematrequestregister(tnAngleselection, tdStartdate,
                                              tdEnddate, velmeraclass, "");

                //'calling the OptionHistory sub-routine of dalLDClassLibrary class
                ls_ErrorMessage = velmeraclass.gcErrormessage;
                string option_history = "Dematerialized Register quantity updated";
                // The error text is held while the history entry is written, then thrown below if
                // ErrorHelper flags it.
                int expopt = 1448;
                dalLDClassLibrary objOption = new dalLDClassLibrary(CurrUserObj);
                objOption.OptionHistory("financenode/datalayer/DalAddUpProcess.cs", option_history, expopt);
                
                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);

                return dtRetunnvalue;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }

        /// <summary>
        /// This method loads the operator name from the message_details table
        /// and return the datatable on successful completion
        /// </summary>
        /// <param name="DtFrom"></param>
        /// <param name="DtTo"></param>
        /// <returns></returns>
        public string getMessagesdetails(DateTime DtFrom, DateTime DtTo)
        {
            string ls_strsql = string.Empty;
            // Builds the SQL text only: nothing is executed and velmeraclass is not touched, so
            // there is no Kill. decode picks opr_name, emp_name, name or client1.long_name when
            // mg_frm_str1 is O, E, U or C, and yields null for any other code. Grouping by frm_str
            // gives one row per distinct sender name among MG_STATUS 1 rows.
            ls_strsql = @" Select distinct min(frm_str) as frm_str" +
                            "  from (Select  mg_frm_str1, " +
                            "   (select decode(mg_frm_str1,'O',opr_name,'E',emp_name,'U',name," +
                            "'C',client1.long_name)) as frm_str from message_details " +
                             "Left Outer Join operator on operator.opr_id = message_details.mg_frm_str " +
                          "Left Outer Join employee on Employee.emp_code = message_details.mg_frm_str" +
                            "	Left Outer Join usr on usr.opr_code  =mg_frm_str " +
                          "Left Outer Join client1 on client1.cl_code = mg_frm_str " +
                          "where MG_STATUS = 1 and MG_ENTRY_DATE  >='" + DtFrom.ToString("dd-MMM-yyyy") + "' and MG_ENTRY_DATE <='" + DtTo.ToString("dd-MMM-yyyy") + "') "
                           + "group by frm_str";
            // Both bounds are written as dd-MMM-yyyy using the current culture's month
            // abbreviations and compared inclusively against MG_ENTRY_DATE.
            return ls_strsql;
        }

        /// <summary>
        /// This method loads the ClientScripName from the vw_financedetail
        /// and return the datatable on successful completion
        /// </summary>
        /// <param name="tcSearchType"></param>
        /// <param name="tcSearchCode"></param>
        /// <returns></returns>
        public DataTable GetClientScripName(string tcSearchType, string tcSearchCode)
        {
            DataTable GetClientScripName = null;
            string sqlstr = string.Empty;
            string ls_ErrorMessage = string.Empty;
            // The lookup runs on this separate library object, initialised before the try. Its own
            // gcErrormessage is checked, and both it and velmeraclass are killed in finally.
            ldclasslibrary ldfilterclass = new ldclasslibrary();
            string ls_ConnectionstrResult = DBConnection.Initconnection(CurrUserObj, ldfilterclass, true);
            try
            {
                // For Account, the query is a union of a client1 branch and a calink branch. Both
                // use the same trimmed search code with single quotes doubled, and both join on
                // the current firm number.
                if (tcSearchType == "Account")
                {
                        sqlstr = @"select  client1.long_name,client1.client_name bl_name,client1.mailing_address,(select * from table (velmera.address(mailing_address,concat(city,concat(', ',state)),concat(city,concat(', ',concat(state,concat(', PIN ',pincode)))))) 
                                    where rownum <=1) Address,client1.pincode,client1.telno,client1.mobileno,client1_email.email_id,client_norms.pan_no, '' cl_firm, '' SUBBR2, client1.cl_code, '' subbr_dp, client_norms.trd_cat4, '' bl_typ_cd, login.branch_code branch_code, client_norms.adv_target adv_target, client_norms.adv_limit adv_limit_client1 
                                from client1
                            Left Outer Join login on login.branch_code = client1.branch_code and login.login_name = client1.branch_code
                              Left Outer Join client_report on client1.cl_code = firmnumber and client_report.main_table = 'client1'
                            Join client_norms on client_norms.cl_code = client1.cl_code and firmnumber = '" + CurrUserObj.FirmNumber + "'" +
                                     "Left Outer Join client1_email On client1_email.cl_code = client1.cl_code Where client1.cl_code = '" + tcSearchCode.Trim().Replace("'", "''") + "'";
                        // Loginoperatorfilter's text is appended straight after the client1 WHERE
                        // clause. It therefore restricts only the first half of the union, before
                        // the word union is added.
                        sqlstr += ldfilterclass.Loginoperatorfilter("client1", "msts_client", 1, true);
                        sqlstr += @" union   select calink.long_name,calink.name bl_name,calink.mailing_address,calink.city Address,calink.pincode,calink.telno,calink.mobileno,calinkoth.email_id,
                                        calink.pan_no, celink.cl_firm, '' SUBBR2,calink.codeno cl_code, '' subbr_dp, '' trd_cat4, '' bl_typ_cd, celink.operatorid branch_code, calink.adv_target adv_target, calink.adv_limit adv_limit_client1 
                                                   from calink Left Outer Join celink on calink.codeno = celink.codeno
                                                        and celink.firm_no = '" + CurrUserObj.FirmNumber + "'" +
                                                        "Left Outer Join client1 On client1.cl_code = celink.main_cl_code " +
                                                        "Left Outer Join calinkoth On calinkoth.sub_accid = calink.codeno Where calink.codeno = '" + tcSearchCode.Trim().Replace("'", "''") + "'";
                }
                else if (tcSearchType == "Scrip")
                {
                        // Scrip lookups read a single code from scrip1 and pad the result with
                        // empty ssn_id, subbr_cl and subbr_dp columns.
                        sqlstr = @" Select scrip1.scrip_cd, scrip1.long_name, '' ssn_id, '' subbr_cl, '' subbr_dp from scrip1 where scrip_cd = '" + tcSearchCode.Trim().Replace("'", "''") + "'";
                }
                // Only Account and Scrip build a query. For any other tcSearchType, sqlstr is
                // still the empty string when it reaches Ld_Datatable.
                GetClientScripName = ldfilterclass.Ld_Datatable(sqlstr);
                ls_ErrorMessage = ldfilterclass.gcErrormessage;
                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);
                return GetClientScripName;
            }
            finally { DBConnection.Kill(velmeraclass); DBConnection.Kill(ldfilterclass); }
        }

        /// <summary>
        /// This method loads the OTPPledgeConfitmaton from the t_register_pledge_details
        /// and return the datatable on successful completion
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="tcClientFilter"></param>
        /// <param name="tcScripFilter"></param>
        /// <param name="tdStartDt"></param>
        /// <param name="tdEndDt"></param>
        /// <param name="tcRecordType"></param>
        /// <param name="tlIgnoreDate"></param>
        /// <returns></returns>
        public DataTable getOTPPledgeConfitmaton(Int32 tnAngleselection, string tcClientFilter,
                                        string tcScripFilter, DateTime tdStartDt,
                                          DateTime tdEndDt, string tcRecordType,
                                           bool tlIgnoreDate,string Filepath, out DataTable dtExport)
        {
            DataTable dtRetunValue = null;
            // The out parameter holds an empty table until the export step replaces it, which
            // satisfies the out rule on every path that returns.
            dtExport = new DataTable();
            try
            {
                Register trDematRequestReg = new Register();

                dtRetunValue = trDematRequestReg.getOtpPledgeconfirmation(tnAngleselection,velmeraclass , tdStartDt, tdEndDt, tcScripFilter, tcClientFilter, tlIgnoreDate, tcRecordType);
                ls_ErrorMessage = velmeraclass.gcErrormessage;

                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);

                // A new GUID in the file name gives each call its own XML file under the
                // UploadedIDOLs folder of the application base directory. That folder must already
                // exist, or WriteXml throws.
                var DataPathAndFileName = string.Format(@"{0}UploadedIDOLs\Upload_{1}.xml", System.AppDomain.CurrentDomain.BaseDirectory, Guid.NewGuid().ToString());

                // The table name becomes the element name in the written XML, so it is set before
                // writing.
                dtRetunValue.TableName = "NSDL01";
                // WriteSchema stores the column definitions alongside the rows, so the file can be
                // read back with its types.
                dtRetunValue.WriteXml(@DataPathAndFileName,XmlWriteMode.WriteSchema);

                // velmeraclass is initialised again before the export. The file path just written
                // and the caller's Filepath are then passed to Malphodoexport, whose result
                // becomes dtExport.
                string ls_ConnectionstrResult = DBConnection.Initconnection(CurrUserObj, velmeraclass, true);
                dtExport = trDematRequestReg.Malphodoexport(velmeraclass, DataPathAndFileName, Filepath);
               
                return dtRetunValue;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }
    }
}
