/*
 * Wraps data access for one logged-in user: most public methods build an SQL string or hand their
 * arguments to a lookup class from a helper library, run it through the shared objlssrv instance,
 * and return a DataTable, DataSet, string or number. After each library call the method copies
 * objlssrv.gcErrormessage into lcErrorMessage and, when ErrorHelper.HasError reports it, passes it
 * to DALException.SendMessage or throws it. Most methods then hand objlssrv to DBConnection.Kill
 * in a finally block. The user-taking constructor must run first, because it creates objlssrv,
 * stores the user and calls DBConnection.Initconnection. The layout, footer and mail-body methods
 * open their own Oracle connections from the user's DataString and credentials, and a few methods
 * go through the Enterprise Library Database held in currentDatabase.
 */
#region

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.DirectoryServices;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime;
using System.ServiceModel;
using System.Text;
using ftpservertransfer;
using Velmera;
using LdAddon;
using LdTableLookup;
using ldclasslibrary = Velmera.ldclasslibrary;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Oracle.ManagedDataAccess.Client;
using System.Net.Sockets;
using System.Data.SqlClient;
#endregion

namespace DAL
{
    /// <summary>
    /// Holds per-user state in three private fields plus a public Database. An instance built with
    /// the user constructor reuses the same objlssrv for every method call. Several methods create
    /// a fresh dalLDClassLibrary just to run a lookup query, so that query runs on the new
    /// instance's own objlssrv.
    /// </summary>
    public class dalLDClassLibrary
    {
        /// <summary>
        /// Overwritten by LDDataTable, OptionHistoryRK and InsertEmailLog before each of their
        /// commands, so it holds whichever Database the most recent of those calls resolved.
        /// Anything reading it later sees that last value, not a per-call one.
        /// </summary>
        public Database currentDatabase { get; set; }
        /// <summary>
        /// Last error text copied from objlssrv.gcErrormessage. Methods read it immediately after
        /// each library call, so it reflects only the most recent assignment. Methods that declare
        /// a local of the same name, such as Serverfileupload, getBenMaster and getClientList,
        /// leave this field unchanged.
        /// </summary>
        private string lcErrorMessage;
        /// <summary>
        /// Library instance that runs nearly every query in this class. Only the user constructor
        /// creates and initialises it, so with the parameterless constructor it stays null and any
        /// method that reads it raises NullReferenceException.
        /// </summary>
        private ldclasslibrary objlssrv = null;
        /// <summary>
        /// Logged-in user whose FirmNumber, FinancialYear, UserName, DataString and Password are
        /// spliced into SQL text, schema prefixes and Oracle connection strings throughout the
        /// class.
        /// </summary>
        private modUser lLoginUser = null;
        #region 2020-11-17 Encapsulation Commands
        /// <summary>
        /// Runs lcString as a text command on the Database resolved for currUser and returns the
        /// first table of the result. It takes the user as an argument and never touches objlssrv,
        /// so it also works on an instance made with the parameterless constructor. A statement
        /// that returns no result set leaves ds.Tables empty, and Tables[0] then throws
        /// IndexOutOfRangeException.
        /// </summary>
        public System.Data.DataTable LDDataTable(Model.modUser currUser, string lcString)
        {
            DataSet ds = null;
            DbCommand DbCommandObj = null;
            // Stores the resolved Database in the public property, replacing whatever an earlier
            // call left there.
            currentDatabase = DBConnection.GetDatabase(currUser);
            DbCommandObj = currentDatabase.GetSqlStringCommand(lcString);
            ds = currentDatabase.ExecuteDataSet(DbCommandObj);
            return ds.Tables[0];
        }

        #endregion
        /// <summary>
        /// Builds the library instance, keeps the user and initialises the connection through
        /// DBConnection.Initconnection with the flag set to true. Every method that uses objlssrv
        /// relies on this having run first.
        /// </summary>
        public dalLDClassLibrary(modUser currUser)

        {
            objlssrv = new ldclasslibrary();
            lLoginUser = currUser;
            string connMsg = DBConnection.Initconnection(currUser, objlssrv, true);
        }

        /// <summary>
        /// Leaves objlssrv and lLoginUser null. Of all the methods, only LDDataTable and
        /// writeProgresFile read neither field, so they are the ones that can run on an instance
        /// built this way.
        /// </summary>
        public dalLDClassLibrary()
        {
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal: A'B becomes
        /// A''B, and a value with no quotes comes back unchanged. A null input returns null, which
        /// string concatenation then treats as empty, producing the literal ''.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Blocks a cheque number that another voucher already uses for the same cash or bank
        /// account in the current financial year, by throwing. It returns normally when no such row
        /// exists. Example: cheque 1001 on account B is stored under voucher V2. Calling with (B,
        /// 1001, V1) finds that row and throws, while calling with (B, 1001, V2) excludes V2's own
        /// row and passes, so re-saving an existing voucher does not trip over itself.
        /// </summary>
        public void DuplicateChequeNo(string CashBank, string ChequeNo, string VoucherNo)
        {
            DataTable lcDataTable = null;
            try
            {
                // MTTRAN is qualified with the firm number as its schema and MTACMST is not. The
                // join on InvestorCode keeps only transactions whose cash or bank code also exists
                // in MTACMST. fin_year is compared with the first four characters of
                // FinancialYear, so a FinancialYear shorter than four characters makes Substring
                // throw ArgumentOutOfRangeException before any query runs.
                var str =
                    "SELECT A.PartyCashBank,A.ChequeNumber,A.ctTran_Vouchernumber " +
                    "FROM " + 
                    lLoginUser.FirmNumber + 
                    ".MTTRAN A,MTACMST b " +
                    "WHERE a.PartyCashBank = '" + QuoteLiteral(CashBank) + "' AND a.ChequeNumber = '" + QuoteLiteral(ChequeNo) +"'" +
                    "AND a.ctTran_Vouchernumber <> '" + QuoteLiteral(VoucherNo) + "' AND a.fin_year = '" + lLoginUser.FinancialYear.Substring(0, 4) + "' " +
                    "AND a.PartyCashBank = b.InvestorCode";
                lcDataTable = objlssrv.Ld_Datatable(str);
                lcErrorMessage = objlssrv.gcErrormessage;
                // The library error check comes before the row check, so a failed query is
                // reported through DALException.SendMessage. The null test on the next line keeps
                // a call that produced no table from reaching Rows.
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                if ((lcDataTable != null) && (lcDataTable.Rows.Count > 0))
                    throw new Exception("ChequeNo Already Exists :" + ChequeNo + " in other Voucher ...Kindly Enter Other Cheque No");
            }
            finally
            {
                // Runs whether or not the duplicate exception was thrown, so the library instance
                // reaches DBConnection.Kill on both paths.
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Records a menu visit by inserting one OHLOGIN row in the firm's schema. FIN_YWAY gets
        /// the user name, MainMenu and MenuName are quote-doubled, AspUniqueid is written as a bare
        /// number and machineName takes LocalMacIp.
        /// </summary>
        public void OptionHistory(string MainMenu, string MenuName, int nAspUniqueid)
        {
            DataTable lcTmpTable = null;
            try
            {
                // Turns a null, empty or whitespace LocalMacIp into an empty string, so three
                // spaces are stored as ''. A null never reaches the concatenation. The assignment
                // changes the shared user object, so later callers see the normalised value too.
                if (string.IsNullOrWhiteSpace(lLoginUser.LocalMacIp))
                    lLoginUser.LocalMacIp = "";
                var lcString = "INSERT INTO " +
                   lLoginUser.FirmNumber +
                   ".OHLOGIN(Fin_YWAY" +
                    ", MainMenu, MenuName" +
                    ", AspUniqueid, machineName) VALUES('" + lLoginUser.UserName +
                    "','" + QuoteLiteral(MainMenu) + "','" + QuoteLiteral(MenuName) + "'," + nAspUniqueid + ",'" + lLoginUser.LocalMacIp + "'" +
                    ")";
                // The INSERT goes through Ld_Datatable, the same call used for SELECTs, and
                // success is judged afterwards from gcErrormessage alone.
                lcTmpTable = objlssrv.Ld_Datatable(lcString);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Writes a LOGIN row to RKLOGIN in a separate database rather than through objlssrv.
        /// Start_Stop is 'LOGIN' and DBCRCode is 'SYSTEM', while MainMenu, MenuName and
        /// LocalMachineIp are quote-doubled. The table name has no firm prefix, so the row lands in
        /// whatever default schema that connection uses.
        /// </summary>
        public void OptionHistoryRK(string MainMenu, string MenuName, string LocalMachineIp)
        {
            DataSet lcTmpDataSet = null;
            try
            {
                var lcString = "INSERT INTO " + 
                                    "RKLOGIN(" + "Start_Stop" + ", Login_Name, MainMenu, MenuName" +
                                        ",DBCRCode, IPAddress) VALUES('" + "LOGIN" + "','" + lLoginUser.UserName + "','" +
                                        QuoteLiteral(MainMenu) + "','" + QuoteLiteral(MenuName) + "'" + ",'" + "SYSTEM" + "','" +
                                        QuoteLiteral(LocalMachineIp) + "'" + ")" + "";
                DbCommand cmdTmpCommand = null;
                // Resolves a Database from the connection string held in an app setting, so this
                // insert depends on that configuration key. The result replaces currentDatabase
                // for any later reader.
                currentDatabase = DBConnection.GetDatabase("SqlAuthentication", "application block",
                                    ConfigurationManager.AppSettings["RakshakDBConnection"]);
                cmdTmpCommand = currentDatabase.GetSqlStringCommand(lcString);
                lcTmpDataSet = currentDatabase.ExecuteDataSet(cmdTmpCommand);
            }
            finally
            {
                // Kill is applied to objlssrv here too, even though this method's insert ran on
                // currentDatabase.
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Returns, as text, the LOGIN_DATETIME from the last OHLOGIN row for the user, or an empty
        /// string when there is none. An error on the first query throws an Exception carrying the
        /// library message. If the first query yields a null table, neither branch runs and the
        /// method returns ''.
        /// </summary>
        public String getLoginDateTime()
        {
            DataTable lcTmpTable = null;
            try
            {
                lcTmpTable = new DataTable();
                string lcString = string.Empty;
                // Both filter values stay empty strings, so the follow-up queries below compare
                // FullCode and ctclSoftware with ''.
                string lcequalfrname = string.Empty;
                string lcequalfirmname = string.Empty;
                string lcLoginDateTime;
                // Unlike OptionHistory, this reads OHLOGIN with no firm schema prefix. It matches
                // the user name against FIN_YWAY, the column OptionHistory fills with it.
                lcString = "SELECT LOGIN_DATETIME FROM OHLOGIN";
                lcString = lcString + " WHERE FIN_YWAY = '" + lLoginUser.UserName + "'";
                lcTmpTable = objlssrv.Ld_Datatable(lcString);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage))
                {
                    throw new Exception(lcErrorMessage);
                }
                // No login rows: a second, narrower query runs on a freshly initialised connection
                // and its error is reported. The method then returns '' whatever that query found.
                if (lcTmpTable != null && lcTmpTable.Rows.Count == 0)
                {
                    lcString = " SELECT LOGIN_DATETIME FROM OHLOGIN ";
                    lcString = lcString + "WHERE FIN_YWAY = '" + lLoginUser.UserName + "' AND FullCode = '" + lcequalfrname + "' AND ctclSoftware = '" + lcequalfirmname + "'";
                    DBConnection.Initconnection(lLoginUser, objlssrv, true);
                    lcTmpTable = objlssrv.Ld_Datatable(lcString);
                    lcErrorMessage = objlssrv.gcErrormessage;
                    if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                    return "";
                }
                if (lcTmpTable != null && lcTmpTable.Rows.Count > 0)
                {
                    // Takes the first column of the last row, in the order the database returned
                    // the rows. The first query has no ORDER BY, so which row comes last depends
                    // on that order. The value is captured before the two follow-up queries
                    // replace lcTmpTable, and it is what the method returns.
                    lcLoginDateTime = lcTmpTable.Rows[lcTmpTable.Rows.Count - 1][0].ToString();
                    lcString = "SELECT LOGIN_DATETIME FROM OHLOGIN WHERE FIN_YWAY = '" + lLoginUser.UserName + "'";
                    lcString = lcString + " AND FullCode = '" + lcequalfrname + "' AND ctclSoftware = '" + lcequalfirmname + "' ORDER BY LOGIN_DATETIME DESC";
                    // Each follow-up query is preceded by DBConnection.Initconnection on the same
                    // objlssrv. Their results overwrite lcTmpTable without changing the returned
                    // value, but an error on the first of them throws.
                    DBConnection.Initconnection(lLoginUser, objlssrv, true);
                    lcTmpTable = objlssrv.Ld_Datatable(lcString);
                    lcErrorMessage = objlssrv.gcErrormessage;
                    if (ErrorHelper.HasError(lcErrorMessage))
                        throw new Exception(lcErrorMessage);
                    lcString = " SELECT LOGIN_DATETIME FROM OHLOGIN ";
                    lcString = lcString + "WHERE FIN_YWAY = '" + lLoginUser.UserName + "' AND FullCode = '" + lcequalfrname + "' AND ctclSoftware = '" + lcequalfirmname + "'";
                    DBConnection.Initconnection(lLoginUser, objlssrv, true);
                    lcTmpTable = objlssrv.Ld_Datatable(lcString);
                    lcErrorMessage = objlssrv.gcErrormessage;
                    if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                    return lcLoginDateTime;
                }
                return "";
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Reads the firm settings row from ACFIRM_MST for the user's quoted firm number, including
        /// per-segment open and close hours, DATEPATTERN and margin flags. A null table throws 'No
        /// Firm Information Available'. An empty table is returned as is, so callers must still
        /// check Rows.Count.
        /// </summary>
        public DataTable GetFirmbehaviour()
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                string sqlstr = string.Empty;
                sqlstr = "SELECT FIRM_NAME1,FIRM_BEHAV,DEMO_MKT,AGGREGATOR_USER,SMS_UTILITY,INFO_POOL,BM_REQD,FIRM_IDPROOF";
                sqlstr = sqlstr + " ,MARGIN_CALC,CTBILLTRADING,INCLUDE_MARGIN,RESETPWD_EVERY_N_DAYS,CTEXCH_TYPE,CTBs,openhourstran_fo,openhourstran_cd,openhourstran_cm";
                sqlstr = sqlstr + " ,openhourstran_cur,closehourstran_fo,closehourstran_cd,closehourstran_cm,closehourstran_cur,DATEPATTERN";
                sqlstr = sqlstr + " ,AUTO_SQUARE_OFF,REP_MARKERPROXI_INFO, DT_CONVERT FROM ACFIRM_MST WHERE FIRM_NO = '" + lLoginUser.FirmNumber + "'";
                dt = objlssrv.Ld_Datatable(sqlstr);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                if (dt == null) throw new Exception("No Firm Information Available");
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Runs the same LdTableLookup getAcctlookup call that getAcctlookup below uses, passing
        /// all five arguments in order with objlssrv appended. The empty DataTable created first is
        /// replaced by the library's result, which may be null.
        /// </summary>
        public DataTable getGroupDetails(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring)
        {
            DataTable ldlinkedgroup = new DataTable();
            try
            {
                LdTableLookup.Ldclasslibrary loLdtablelookup = new LdTableLookup.Ldclasslibrary();
                ldlinkedgroup = loLdtablelookup.getAcctlookup(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return ldlinkedgroup;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Passes the caller's filter, sort order, date range and flags to
        /// financialstatement.financestmt along with objlssrv. The three arguments between the
        /// angle selection and the e-confirm flag are filled with an empty string, 0 and an empty
        /// string.
        /// </summary>
        public DataTable getClientprintinformation(string tcClientFilter, int _SortOrder, DateTime tdStartdate, DateTime tdEnddate, int tnOnlyclients, int tnAngleSelction, int tnEconfirmFlag, int tnPrintacctwithouttran, int tnOnlyactiveclients)
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                financialstatement.financestmt financstmt = new financialstatement.financestmt();
                dt = financstmt.getClientprintinformation(objlssrv, tcClientFilter, _SortOrder, tdStartdate, tdEnddate, tnOnlyclients, tnAngleSelction,
                    string.Empty,0, string.Empty,tnEconfirmFlag, tnPrintacctwithouttran, tnOnlyactiveclients);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Asks the library for an integer lock status for the given field, exchange, book type,
        /// vallan, alias and date. Any failure is rethrown as a plain Exception carrying only the
        /// message. Callers therefore cannot catch the original exception type, and no inner
        /// exception is attached.
        /// </summary>
        public int checklockstatus(string tcFieldname, string tcExchange, string tcBooktypecode, int tnVallan, string tcDbfalias, DateTime tdFinancedate, bool tlFinance)
        {
            int lnLockstatus = 0;
            try
            {
                lnLockstatus = objlssrv.checklockstatus(tcFieldname, tcExchange, tcBooktypecode, tnVallan, tcDbfalias, tdFinancedate, tlFinance);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                // Kill runs after the catch has built its replacement exception, on both the
                // success and the failure path.
                DBConnection.Kill(objlssrv);
            }
            return lnLockstatus;
        }
        /// <summary>
        /// Sends the five lookup arguments, in the same order and followed by objlssrv, to the
        /// Ldmasters library's getCtclipgroup, then applies the usual error check before returning
        /// the table.
        /// </summary>
        public System.Data.DataTable GetCtclipgroup(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring)
        {
            DataTable dt = null;
            try
            {
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                dt = lobjLdmaster.getCtclipgroup(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Uploads a local file through WebRequestput.Serverfileupload under its bare file name,
        /// after confirming the file exists. Example: a source of D:\out\rep.pdf is uploaded with
        /// the target name rep.pdf. A missing file raises 'Could Not Find the File to Export !...',
        /// which the catch below rewraps with the same message.
        /// </summary>
        public void Serverfileupload(string tcSourcePathfile)
        {
            try
            {
                if (File.Exists(tcSourcePathfile))
                {
                    string tcoutfile = Path.GetFileName(tcSourcePathfile);
                    WebRequestput.Serverfileupload("", tcSourcePathfile, tcoutfile, objlssrv);
                    // This local hides the field of the same name, so the instance's
                    // lcErrorMessage keeps whatever an earlier method left in it.
                    string lcErrorMessage = objlssrv.gcErrormessage;
                    if (ErrorHelper.HasError(lcErrorMessage))  DALException.SendMessage(lcErrorMessage);
                }
                else
                    throw new Exception("Could Not Find the File to Export !...");
            }
            catch (Exception ex)
            {
                // Rewrapping keeps only the message text, so the caller receives a plain Exception
                // whether the failure came from the missing-file check, the upload or the error
                // report.
                throw new Exception(ex.Message);
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Account lookup through LdTableLookup. The arguments reach the library unchanged and in
        /// the same order, and the result is returned even when it is null.
        /// </summary>
        public System.Data.DataTable getAcctlookup(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring)
        {
            DataTable ldlinkedgroup = null;
            try
            {
                LdTableLookup.Ldclasslibrary loLdtablelookup = new LdTableLookup.Ldclasslibrary();
                ldlinkedgroup = loLdtablelookup.getAcctlookup(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return ldlinkedgroup;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// The caller's signature puts tcOrderCriteria before the main and sub strings, but the
        /// library call receives the main string, the sub string and then the order criteria. Keep
        /// this mapping in mind when adding or reordering parameters.
        /// </summary>
        public System.Data.DataTable getSectorlookup(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrderCriteria, string tcMainstring, string tcSubstring)
        {
            DataTable ldlinkedgroup = null;
            try
            {
                LdTableLookup.Ldclasslibrary loLdtablelookup = new LdTableLookup.Ldclasslibrary();
                ldlinkedgroup = loLdtablelookup.getSectorlookup(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tcOrderCriteria, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return ldlinkedgroup;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Calls the Ldmasters analyst lookup, handing it tcOrderCriteria and tcMainstring in the
        /// two slots after the alias, followed by objlssrv.
        /// </summary>
        public System.Data.DataTable getAnalystmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrderCriteria, string tcMainstring, string tcSubstring)
        {
            DataTable ldlinkedgroup = null;
            try
            {
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                ldlinkedgroup = lobjLdmaster.getAnalystmaster(tnAngleselection, tnDatasessionid, tcDbfalias, tcOrderCriteria, tcMainstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return ldlinkedgroup;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// This method takes the data-session id before the angle selection, and the LdAddon call
        /// receives them in that same order. Most other lookups here start with the angle selection
        /// instead.
        /// </summary>
        public System.Data.DataTable GetFamilySegmentActivation(int tnDatasessionid, int tnAngleselection, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring)
        {
            DataTable _dsTable = null;
            try
            {
                LdAddon.ldclasslibrary loLdAddon = new LdAddon.ldclasslibrary();
                _dsTable = loLdAddon.getfamilysegactivate(tnDatasessionid, tnAngleselection, tcBackend, tcDbfalias, tcMainstring, tcSubstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return _dsTable;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Lists trimmed series codes from bcasegmentactivation for the user's firm and the first
        /// four characters of FinancialYear, ordered by series. tcMainstring is spliced in raw
        /// between the year condition and ORDER BY with no spaces around it, so it must begin and
        /// end with whitespace, for example " AND CTBs = 'X' ". An empty string yields
        /// ...'year'order by series, where only the closing quote separates the tokens.
        /// </summary>
        public System.Data.DataTable getSeriesmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend)
        {
            DataTable _dt = null;
            try
            {
                string lcTranyear = lLoginUser.FinancialYear.Substring(0, 4);
                string strMainstring = string.Empty; 
                strMainstring += "SELECT   ltrim(rtrim(SERIES)) as SERIES ,CTBs ,ctclSoftware ";
                strMainstring += "FROM ";
                strMainstring += "bcasegmentactivation ";
                // firm_no is written without quotes here, while GetFirmbehaviour quotes the same
                // firm number.
                strMainstring += "WHERE firm_no	   =" + lLoginUser.FirmNumber + " ";
                strMainstring += "AND trans_year       ='" + lcTranyear + "'" ;
                strMainstring += tcMainstring;
                strMainstring += "order by series";
                _dt = objlssrv.Ld_Datatable(strMainstring);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage))  DALException.SendMessage(lcErrorMessage);
                return _dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Fills a new table through objlssrv.ClientSecurity using a fixed argument set. No caller
        /// input is passed to the library.
        /// </summary>
        public System.Data.DataTable getClientSecurity()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = objlssrv.ClientSecurity(dt, 1, 1, "", 1, "", true, 0, "");
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }

        }

        /// <summary>
        /// Forwards all six arguments, plus objlssrv, to the LdAddon exchange security code lookup.
        /// nBackend is a string and goes in the slot just before objlssrv.
        /// </summary>
        public System.Data.DataTable GetExchangeSecurityCode(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string nBackend)
        {
            DataTable tdttmp = null;
            try
            {
                LdAddon.ldclasslibrary lobjLdaddon = new LdAddon.ldclasslibrary();
                tdttmp = lobjLdaddon.getExchangesecuritycode(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, nBackend, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return tdttmp;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }

        }
        /// <summary>
        /// Instrument lookup through Ldmasters, with a fixed literal in the backend slot before
        /// objlssrv.
        /// </summary>
        public System.Data.DataTable GetInstrument(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string nBackend)
        {

            DataTable dt = null;
            try
            {
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                dt = lobjLdmaster.getInstrument(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, "LeadsOL", objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }

        }
        /// <summary>
        /// Returns the whole DataSet from the LdAddon exchange master call, which takes the
        /// data-session id first. Callers pick the tables they need from it themselves.
        /// </summary>
        public System.Data.DataSet GetExchangeDetails(int tnDatasessionid, int tnAngleselection)
        {
            DataSet dsTmpTable = null;
            try
            {
                LdAddon.ldclasslibrary lobjLdAddon = new LdAddon.ldclasslibrary();
                dsTmpTable = lobjLdAddon.getExchangemaster(tnDatasessionid, tnAngleselection, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dsTmpTable;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Passes all eight arguments, in the same order, to LdAddon's getExchangeparameter and
        /// appends objlssrv, then returns the table after the error check.
        /// </summary>
        public DataTable getExchangeparameter(int tnAngleselection, int tnDatasessionid, string tcMainstring, string tcSubstring, string tcBackend, string tcDbfalias, string tcExchangecode, string tcOperation)
        {
            DataTable dt = null;
            try
            {
                LdAddon.ldclasslibrary lobjLdAddon = new LdAddon.ldclasslibrary();
                dt = lobjLdAddon.getExchangeparameter(tnAngleselection, tnDatasessionid, tcMainstring, tcSubstring, tcBackend, tcDbfalias, tcExchangecode, tcOperation, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }

        }

        /// <summary>
        /// Same argument flow as getExchangeparameter, with an identical signature, but it calls
        /// the library's getExchangeparameterchkmkr variant.
        /// </summary>
        public DataTable getExchangeparameterchkmkr(int tnAngleselection, int tnDatasessionid, string tcMainstring, string tcSubstring, string tcBackend, string tcDbfalias, string tcExchangecode, string tcOperation)
        {
            DataTable dt = null;
            try
            {
                LdAddon.ldclasslibrary lobjLdAddon = new LdAddon.ldclasslibrary();
                dt = lobjLdAddon.getExchangeparameterchkmkr(tnAngleselection, tnDatasessionid, tcMainstring, tcSubstring, tcBackend, tcDbfalias, tcExchangecode, tcOperation, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage))  DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }

        }

        /// <summary>
        /// Reads the narration, operation, account, sector, ctclSoftware and suffix columns from
        /// fifilenam for the user's firm. The firm number is written unquoted in the WHERE clause.
        /// </summary>
        public DataTable GetNarrationDetails(int tnAngleselection, int tnDatasessionid, string tcDbfalias,
           string tcMainstring, string tcSubstring, string tcBackend)
        {
            DataTable dt = null;
            try
            {
                string lcString = string.Empty;
                 
                lcString += "Select Narration,Operation,cttr_mas_Account_code,ctcs_mas_Sector_code,ctclSoftware,suffix ";
                lcString += "From fifilenam ";
                lcString = lcString + "Where firm_no = " + lLoginUser.FirmNumber + " ";
                dt = objlssrv.Ld_Datatable(lcString);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Client list through LdAddon. The order criteria go in the fourth slot, after the alias
        /// and before the main string, matching the library's order, and the result replaces the
        /// empty table created first.
        /// </summary>
        public DataTable getClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, string tcBackend)
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                string lcString = string.Empty;
                LdAddon.ldclasslibrary lobjLdAddon = new LdAddon.ldclasslibrary();
                dt = lobjLdAddon.getClientlisttable(tnAngleselection, tnDatasessionid, tcDbfalias, tcOrdercriteria, tcMainstring, tcSubstring, tcBackend, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Branch master lookup through LdAddon. The backend string goes after the sub string and
        /// before objlssrv, and the library's table replaces the empty one created first.
        /// </summary>
        public DataTable GetBranchMaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend)
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                LdAddon.ldclasslibrary lobjLdAddon = new LdAddon.ldclasslibrary();
                dt = lobjLdAddon.getBranchmaster(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tcBackend, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Product master lookup through Ldmasters with the five standard lookup arguments and
        /// objlssrv. The returned table may be null, and it is handed back after the error check.
        /// </summary>
        public DataTable GetProductMaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring)
        {
            DataTable _dt = null;
            try
            {
                _dt = new DataTable();
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                _dt = lobjLdmaster.getProductmaster(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return _dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Calls the setup-parameter query directly on objlssrv, with the data-session id ahead of
        /// the angle selection, and returns the table after the error check.
        /// </summary>
        public DataTable getsetupparameters(int tnDatasessionid, int tnAngleselection)
        {
            DataTable dt = null;
            try
            {
                dt = objlssrv.getsetupparameters(tnDatasessionid, tnAngleselection);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Runs the firm-schema procedure ospednlastdate with the date as yyyy-MM-dd text and
        /// NoofDays as a quoted string, so NoofDays 3 becomes '3'. It returns the first cell of the
        /// first row as text. A result with no rows makes Rows[0] throw IndexOutOfRangeException,
        /// and a null table throws NullReferenceException.
        /// </summary>
        public string LastTradedDate(DateTime date, int NoofDays)
        {
            DataTable dt = null;
            try
            {
                dt = objlssrv.Ld_Datatable("exec " + lLoginUser.FirmNumber + ".ospednlastdate '" + date.ToString("yyyy-MM-dd") + "','" + NoofDays + "'");
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt.Rows[0][0].ToString();
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Beneficiary master with fixed arguments: angle selection 1, session 0, then an empty
        /// alias, main string, sub string and backend. A local lcErrorMessage hides the field here,
        /// and the table is returned after the finally block has run.
        /// </summary>
        public DataTable getBenMaster()
        {
            DataTable dt = new DataTable();
            try
            {
                LdAddon.ldclasslibrary lobjLdAddon = new LdAddon.ldclasslibrary();
                dt = lobjLdAddon.getBenmaster(1,0,"",string.Empty,string.Empty, string.Empty, objlssrv);
                string lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
            return dt;
        }

        /// <summary>
        /// Client bank details through LdAddon with the five lookup arguments plus objlssrv. The
        /// result is returned after the error check, even when it is null.
        /// </summary>
        public DataTable getClientBankDetails(int tnAngleselection, int tnDatasessionid, string tcDbfAlias, string tcMainString, string tcSubString)
        {
            DataTable _dtclientbank = null;
            try
            {
                LdAddon.ldclasslibrary lobjLdAddon = new LdAddon.ldclasslibrary();
                _dtclientbank = lobjLdAddon.getClientbankdetails(tnAngleselection, tnDatasessionid, tcDbfAlias, tcMainString, tcSubString, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return _dtclientbank;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Same shape as LastTradedDate, but it calls ospednnextdate with no firm schema prefix, so
        /// the procedure is resolved in the connection's default schema. The same Rows[0] rule
        /// applies to an empty or null result.
        /// </summary>
        public string NextTradedDate(DateTime date, int NoofDays)
        {

            DataTable dt = null;
            try
            {
                dt = objlssrv.Ld_Datatable("Exec ospednnextdate '" + date.ToString("yyyy-MM-dd") + "','" + NoofDays + "'");
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt.Rows[0][0].ToString();
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Runs any SQL text the caller supplies on objlssrv and returns its table after the error
        /// check. Several methods here build a new dalLDClassLibrary just to call this. The query
        /// then runs on that instance's own objlssrv, and its Kill acts on that instance rather
        /// than the caller's.
        /// </summary>
        public System.Data.DataTable LD_DataTable(string vQuery)
        {
            DataTable dt = null;
            try
            {
                dt = objlssrv.Ld_Datatable(vQuery);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Region master lookup through Ldmasters with the five standard arguments plus objlssrv.
        /// The empty table created first is replaced by the library's result.
        /// </summary>
        public DataTable GetRegionmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring)
        {
            DataTable _dt = null;
            try
            {
                _dt = new DataTable();
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                _dt = lobjLdmaster.getRegionmaster(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return _dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Zonal master lookup through Ldmasters, with the same argument order and error handling
        /// as GetRegionmaster.
        /// </summary>
        public DataTable GetZonalMaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring)
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                dt = lobjLdmaster.getZonalmaster(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Returns the firms the user may open. For three specific firm numbers, the list comes
        /// from the Master_firm values of LOGIN_LICENSE rows whose upper-cased LOGIN_NAME equals
        /// UserName as given, and it includes firm_name. For any other firm number it comes from
        /// the USER_LICENSE rows matching the user and the full FinancialYear string. Both queries
        /// use DISTINCT and sort by FIRM_NO, so a firm licensed twice appears once.
        /// </summary>
        public DataTable GetFirmMaster()
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                var lcString = string.Empty;
                if (lLoginUser.FirmNumber == "5538" || lLoginUser.FirmNumber == "5536" || lLoginUser.FirmNumber == "5541")
                {
                    lcString = "SELECT distinct firm_name,FIRM_NO, FIRM_NAME1 FROM ACFIRM_MST WHERE FIRM_NO IN (SELECT Master_firm FROM LOGIN_LICENSE WHERE UPPER(LOGIN_NAME) = '" + lLoginUser.UserName + "') ORDER BY FIRM_NO";
                }
                else
                {
                    lcString = "SELECT DISTINCT FIRM_NO, FIRM_NAME1 FROM acfirm_mst WHERE FIRM_NO IN (SELECT ctclSoftware FROM USER_LICENSE WHERE FIN_YWAY = '" + lLoginUser.UserName + "' and trans_year = '" + lLoginUser.FinancialYear + "') ORDER BY FIRM_NO";
                }
                dt = objlssrv.Ld_Datatable(lcString);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv); 
            }
        }

        /// <summary>
        /// Reads bank code, description, account code and ctclSoftware from the firm-schema btmast
        /// table. where 1=1 matches every row, so the whole table is returned.
        /// </summary>
        public DataTable getBankmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, int tnOrder)
        {
            DataTable dt = null;
            try
            {
                var lcString = string.Empty;
                lcString += "	SELECT	";
                lcString += "	          ctbnk_mas_Bankcode";
                lcString += "	        , ctbnk_mas_Bankdesc";
                lcString += "	        , ac_code,ctclSoftware";
                lcString += "	FROM	" + lLoginUser.FirmNumber + ".btmast where 1=1	";
                dt = objlssrv.Ld_Datatable(lcString); 
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Takes the session id, angle selection and backend in that order, which is also the order
        /// the Ldmasters family call expects before objlssrv.
        /// </summary>
        public DataTable GetFamilyMaster(int tnDatasessionid, int tnAngleselection, string tcBackend)
        {
            DataTable _dtfamily = null;
            try
            {
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                _dtfamily = lobjLdmaster.getFamilymaster(tnDatasessionid, tnAngleselection, tcBackend, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return _dtfamily;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Subfamily lookup through Ldmasters. tnSortorder goes after the sub string and before
        /// objlssrv.
        /// </summary>
        public System.Data.DataTable GetSubfamily(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, int tnSortorder)
        {
            DataTable _dt = null;
            try
            {
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                _dt = lobjLdmaster.getSubfamily(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tnSortorder, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return _dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Team leader master lookup through Ldmasters with the five standard lookup arguments plus
        /// objlssrv, followed by the usual error check.
        /// </summary>
        public DataTable GetTeamLeaderMaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring)
        {
            DataTable _dt = null;
            try
            {
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                _dt = lobjLdmaster.getTeamleadermaster(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return _dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Introducer master lookup through Ldmasters, with the same argument order and error
        /// handling as the other master lookups.
        /// </summary>
        public DataTable GetIntroducerMaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring)
        {
            DataTable dt = null;
            try
            {
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                dt = lobjLdmaster.getIntroducermaster(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Relationship master lookup through Ldmasters with the five standard lookup arguments
        /// plus objlssrv.
        /// </summary>
        public DataTable GetRelationshipMaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring)
        {
            DataTable dt = null;
            try
            {
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                dt = lobjLdmaster.getRelationshipmaster(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Dealer master lookup through Ldmasters. The sort order sits after the sub string and
        /// before objlssrv, as in GetSubfamily.
        /// </summary>
        public DataTable GetDealerMaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, int tnSortorder)
        {
            DataTable dt = null;
            try
            {
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                dt = lobjLdmaster.getDealermaster(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tnSortorder, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Returns the balance that the cashbankdetails library computes for an operator and a cash
        /// or bank code, using objlssrv. An exception from the library propagates, so the initial 0
        /// is returned only when the library itself yields 0.
        /// </summary>
        public double showcash(string tcOperator, string tcCashbankcode)
        {
            double ldopenbal = 0;
            try
            {
                cashbankdetails.cashbank loCashbalance = new cashbankdetails.cashbank();
                ldopenbal = loCashbalance.showcash(tcOperator, tcCashbankcode, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return ldopenbal;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Passing Message = false skips the error report. lcErrorMessage is still updated, and the
        /// table, possibly null, is returned without DALException.SendMessage being called.
        /// </summary>
        public DataTable getSettlementmaster(int tnDatasessionid, int tnAngleselection, string tcExchangecode, string tcBooktypecode, int tnSettlement, DateTime tdTransactiondate, bool Message = true)
        {
            DataTable Table = null;
            try
            {
                LdAddon.ldclasslibrary lobjLdAddon = new LdAddon.ldclasslibrary();
                Table = lobjLdAddon.getSettlementmaster(tnDatasessionid, tnAngleselection, tcExchangecode, tcBooktypecode, tnSettlement, tdTransactiondate, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (Message)
                    if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return Table;
            }
            finally
            {
                DBConnection.Kill(objlssrv); 
            }
        }

        /// <summary>
        /// Bill prefix lookup through Ldmasters with the five standard arguments plus objlssrv,
        /// then the usual error check.
        /// </summary>
        public DataTable getBillprefix(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring)
        {
            DataTable dt = null;
            try
            {
                Ldmasters.ldclasslibrary lobjLdmaster = new Ldmasters.ldclasslibrary();
                dt = lobjLdmaster.getBillprefix(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, objlssrv);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Appends one line to LDResearch_ProgressFile.txt in a Datafile folder under the
        /// application base directory. The StreamWriter opens in append mode and creates the file
        /// if it is missing. The Datafile folder itself must exist, or the constructor throws
        /// DirectoryNotFoundException before the try is entered. The method uses neither objlssrv
        /// nor the user.
        /// </summary>
        public void writeProgresFile(string line)
        {
            string _logfilename;
            // The format puts no separator before Datafile, so the path relies on BaseDirectory
            // ending with a backslash. Example: C:\app\ gives
            // C:\app\Datafile\LDResearch_ProgressFile.txt.
            _logfilename = string.Format(@"{0}Datafile\{1}", AppDomain.CurrentDomain.BaseDirectory, "LDResearch")+"_ProgressFile.txt";
            var sw = new StreamWriter(_logfilename, true);
            try
            {
                sw.WriteLine(line);
            }
            finally
            {
                if (sw != null)
                    sw.Dispose();
            }
        }
        /// <summary>
        /// Builds a quoted, comma-separated code list for an SQL IN clause: 'BASIC' followed by
        /// each non-blank, trimmed entry of objlssrv.gaSubbranchclient. Example: entries "B1 ", ""
        /// and "B2" give Branch = B1,B2, and the final text is 'BASIC','B1','B2'. With no non-blank
        /// entries the result is just 'BASIC'.
        /// </summary>
        public string GetAccountCode()
        {
            try
            {
                 var Branch = "";
                 foreach (string code in objlssrv.gaSubbranchclient)
                 {
                     if (code.Trim() != "")
                     Branch = Branch + code.Trim() + ",";
                 }
                 // Replacing each comma with ',' turns the trailing comma into an empty ''
                 // element, so B1,B2, becomes 'BASIC','B1','B2',''. The next line removes that
                 // trailing ,'' element.
                 var qry = "'BASIC','" + Branch.Replace(",", "','") + "'";
                     qry = qry.Replace(@",''","");
                     return qry;
             }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
         }

       /// <summary>
       /// Second OptionHistory overload: its int argument is second here and third in the other
       /// overload, and C# picks between them by those argument types. It inserts an OHLOGIN row
       /// with MainMenu fixed to 'APPLICATION', the upper-cased user name in Login_Name, the IP
       /// held in objlssrv.gcLoginipaddress, the quote-doubled Resolution (a single space by
       /// default) and a fixed browser name.
       /// </summary>
       public void OptionHistory(string MenuName, int AspUniqId, string Resolution = " ")
       {
            try
            {
                var str = string.Empty;
                str = "INSERT INTO " + lLoginUser.FirmNumber 
                         + ".OHLOGIN(MainMenu, Login_Name, MenuName" +
                            ", AspUniqueid, IPAddress," +
                            "Resolution,BrowserName) " +
                            "VALUES('" + "APPLICATION" + "', "+
                            "'" + lLoginUser.UserName.ToUpper() + "', '" + QuoteLiteral(MenuName) + "'" +
                            ", " + AspUniqId + ", '" 
                            +objlssrv.gcLoginipaddress+"', '"+QuoteLiteral(Resolution)+ "','AngularJS')";

                DataTable tdtabcheck = objlssrv.Ld_Datatable(str);

                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
          }
            finally
            {
                DBConnection.Kill(objlssrv); 
            }
       }       
       /// <summary>
       /// Adds a letter layout only when none with the same name, compared case-insensitively,
       /// exists for the report code. Otherwise it returns 'No Data', and a null result from the
       /// check also falls to 'No Data'. The check runs through a new dalLDClassLibrary instance.
       /// Example: with 'Footer' stored for report 5, saving 'FOOTER' for report 5 returns 'No
       /// Data', while saving it for report 6 inserts a row.
       /// </summary>
       public string SaveFooterDetail(LetterLayout mList)
       {
           try
           {
               var lcLayoutName = mList.LayoutName;
               var lcResult = string.Empty;
               var tcSql = string.Empty;
               tcSql = @"SELECT LAYOUT_NAME FROM BDLETTERLAYOUT";
               // NReportCode is concatenated unquoted, so it is compared as a number, while the
               // layout name is quote-doubled inside UPPER('...').
               tcSql += " WHERE UPPER(LAYOUT_NAME) = UPPER('" + QuoteLiteral(lcLayoutName) + "') AND NREPORTCODE=" + mList.NReportCode;
               var tdtLayout = new dalLDClassLibrary(lLoginUser).LD_DataTable(tcSql);
              
               if (tdtLayout != null && tdtLayout.Rows.Count == 0)
               {
                   var tc_connectionstring = @"DATA SOURCE=" + lLoginUser.DataString + @";USER ID=" + lLoginUser.UserName + ";PASSWORD=" + lLoginUser.Password;
                   var lcon = new OracleConnection(tc_connectionstring);
                   lcon.Open();
                   tcSql = "";
                   var lstream = mList.LayoutStream;
                   var lcDefault = mList.LCDefault;
                   var lcReportCode = mList.NReportCode;
                   OracleCommand cmdInsert;
                   // Making this layout the default first clears LCDEFAULT on every layout of the
                   // report code, for all login names, in a separate statement. Once the insert
                   // succeeds, the new row is the only one marked 'Y' for that report code.
                   if (lcDefault == "Y")
                   {
                       var lcDefaultSql = "";
                       lcDefaultSql += "UPDATE BDLETTERLAYOUT SET LCDEFAULT = 'N'";
                       lcDefaultSql += " WHERE NREPORTCODE = :NREPORTCODE";
                       cmdInsert = new OracleCommand(lcDefaultSql, lcon);
                       cmdInsert.Parameters.Add("NREPORTCODE", lcReportCode);
                       cmdInsert.ExecuteNonQuery();
                       cmdInsert.Dispose();
                   }
                   // ODP.NET binds by position unless BindByName is set, so the four parameters
                   // below must be added in placeholder order. The layout name fills the first
                   // placeholder, which feeds the LAYOUT_NAME column even though it is named
                   // :LAYOUT_STREAM. The stream follows as a Blob, the default flag as Char and
                   // the report code as Double.
                   tcSql = "INSERT INTO BDLETTERLAYOUT(LAYOUT_NAME,LAYOUT_STREAM,LCDEFAULT,NREPORTCODE)";
                   tcSql += " VALUES(:LAYOUT_STREAM,:LAYOUT,:LCDEFAULT,:NREPORTCODE)";
                   cmdInsert = new OracleCommand(tcSql, lcon);
                   OracleParameter p = new OracleParameter();
                   p.OracleDbType = OracleDbType.Varchar2;
                   p.ParameterName = "LAYOUT_STREAM";
                   p.Value = lcLayoutName;
                   OracleParameter p1 = cmdInsert.Parameters.Add(p);
                   p = new OracleParameter();
                   p.OracleDbType = OracleDbType.Blob;
                   p.ParameterName = "LAYOUT";
                   p.Value = lstream;
                   cmdInsert.Parameters.Add(p);
                   p = new OracleParameter();
                   p.OracleDbType = OracleDbType.Char;
                   p.ParameterName = "LCDEFAULT";
                   p.Value = lcDefault;
                   OracleParameter p2 = cmdInsert.Parameters.Add(p);
                   p = new OracleParameter();
                   p.OracleDbType = OracleDbType.Double;
                   p.ParameterName = "NREPORTCODE";
                   p.Value = lcReportCode;
                   cmdInsert.Parameters.Add(p);
                   int numrowinserted = cmdInsert.ExecuteNonQuery();
                   // ExecuteNonQuery returns the number of rows inserted, so 1 gives the success
                   // text and 0 the check-the-issue text.
                   if (numrowinserted > 0)
                   {
                       lcResult = "Layout Saved Successfully!...";
                   }
                   else
                   {
                       lcResult = "Please Check the issue in Saving !...";
                   }
                   cmdInsert.Dispose();
                   lcon.Close();
                   lcon.Dispose();
               }
               else
               {
                   lcResult = "No Data";
               }
               return lcResult;
           }
           finally
           {
               DBConnection.Kill(objlssrv);
           }
       }
       /// <summary>
       /// Replaces the stored Blob of the layout matched by report code and by LAYOUT_NAME equal to
       /// the upper-cased input. A row stored in mixed case is never matched, and zero updated rows
       /// give the check-the-issue text. The parameters are added in placeholder order (stream,
       /// name, report code) because ODP.NET binds by position by default.
       /// </summary>
       public string UpdateFooterDetail(LetterLayout mList)
       {
           try
           {
               string lcResult = string.Empty;
               string tcSql = string.Empty;
               var lcLayoutName = mList.LayoutName;
               var lstream = mList.LayoutStream;
               tcSql = "UPDATE BDLETTERLAYOUT SET LAYOUT_STREAM = :LAYOUT ";
               tcSql = tcSql + "WHERE LAYOUT_NAME = UPPER(:LAYOUT_NAME) AND NREPORTCODE=:NREPORTCODE";
               var tc_connectionstring = @"DATA SOURCE=" + lLoginUser.DataString + @";USER ID=" + lLoginUser.UserName + ";PASSWORD=" + lLoginUser.Password;
               OracleConnection lcon = new OracleConnection(tc_connectionstring);
               lcon.Open();
               OracleCommand cmdUpdate = new OracleCommand(tcSql, lcon);
               OracleParameter par = new OracleParameter();
               par.OracleDbType = OracleDbType.Blob;
               par.ParameterName = "LAYOUT";
               par.Value = lstream;
               OracleParameter par1 = cmdUpdate.Parameters.Add(par);
               cmdUpdate.Parameters.Add("LAYOUT_NAME", lcLayoutName);
               cmdUpdate.Parameters.Add("NREPORTCODE", mList.NReportCode);
               int numrowupdated = cmdUpdate.ExecuteNonQuery();
               if (numrowupdated > 0)
               {
                   lcResult = "Layout Updated Successfully!...";
               }
               else
               {
                   lcResult = "Please Check the issue in Saving !...";
               }
               cmdUpdate.Dispose();
               lcon.Close();
               lcon.Dispose();
               return lcResult;
           }
           finally
           {
               DBConnection.Kill(objlssrv);
           }
       }
       /// <summary>
       /// Deletes the report code's layouts whose stored name equals the upper-cased input. Every
       /// matching row is removed, and the success text is returned when at least one was.
       /// Parameters are added in placeholder order to suit positional binding.
       /// </summary>
       public string DeleteFooterDetail(LetterLayout lcLayout)
       {
            try
            {
                var lcResult = string.Empty;
                var tcSql = string.Empty;
                tcSql = "DELETE BDLETTERLAYOUT WHERE LAYOUT_NAME = UPPER(:LAYOUT_NAME) AND NREPORTCODE=:NREPORTCODE";

                var tc_connectionstring = @"DATA SOURCE=" + lLoginUser.DataString + @";USER ID=" + lLoginUser.UserName + ";PASSWORD=" + lLoginUser.Password;
                OracleConnection lcon = new OracleConnection(tc_connectionstring);
                lcon.Open();
                OracleCommand cmdDelete = new OracleCommand(tcSql, lcon);
                cmdDelete.Parameters.Add("LAYOUT_NAME", lcLayout.LayoutName);
                cmdDelete.Parameters.Add("NREPORTCODE", lcLayout.NReportCode);
                int numrowupdated = cmdDelete.ExecuteNonQuery();
                if(numrowupdated > 0)
                {
                    lcResult = "Footer deleted Successfully!...";
                }
                else
                {
                    lcResult = "Please Check the issue in deletion !...";
                }
                cmdDelete.Dispose();
                lcon.Close();
                lcon.Dispose();
                return lcResult;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Stores one mail body per firm and report code in BCMGMT. The existence check only asks
        /// whether the firm has any BCMGMT row: if none, a row is inserted; otherwise the row
        /// matching both report code and firm is updated. Example: a firm that already saved a body
        /// for report A and now saves one for report B takes the update path, matches nothing and
        /// gets 'Updation Failed!...'. A null check result also takes the update path.
        /// </summary>
        public String SaveMailBody(string MailBody,string reportCode)
        {
            OracleCommand lcmd = null;
            OracleParameter p = null;
            // Starts with an unopened connection so the finally block can call Close and Dispose
            // even when the early lookup throws before a real connection is made.
            OracleConnection lcon = new OracleConnection();
            try
            {
                string lcResult = string.Empty;
                string tcSql = string.Empty;
                tcSql = "SELECT 1 from bcmgmt WHERE ctclSoftware='" + lLoginUser.FirmNumber + "'";
                var tdtMailBody = new dalLDClassLibrary(lLoginUser).LD_DataTable(tcSql);
                tcSql = "";
                var lcmailbody = MailBody;
                var ReportCode = reportCode;
                var lcSoftwareCode = lLoginUser.FirmNumber;
                int lcnoofrows;
                if (tdtMailBody != null && tdtMailBody.Rows.Count == 0)
                {
                    // Parameters are added in placeholder order, as positional binding requires:
                    // the firm number and report code as Char, then the body as Varchar2.
                    tcSql = "INSERT INTO BCMGMT(CTCLSOFTWARE , LETTER_LAYOUT ,MAIL_BODY)";
                    tcSql += " VALUES(:ctclSoftware , :LETTERLAYOUT , :LCBODY)";
                    var tc_connectionstring = @"DATA SOURCE=" + lLoginUser.DataString + @";USER ID=" + lLoginUser.UserName + ";PASSWORD=" + lLoginUser.Password;
                    lcon = new OracleConnection(tc_connectionstring);
                    lcon.Open();
                    lcmd = new OracleCommand(tcSql, lcon);
                    p = new OracleParameter();
                    p.OracleDbType = OracleDbType.Char;
                    p.ParameterName = "ctclSoftware";
                    p.Value = lcSoftwareCode;
                    OracleParameter p1 = lcmd.Parameters.Add(p);
                    p = new OracleParameter();
                    p.OracleDbType = OracleDbType.Char;
                    p.ParameterName = "LETTERLAYOUT";
                    p.Value = ReportCode;
                    lcmd.Parameters.Add(p);
                    p = new OracleParameter();
                    p.OracleDbType = OracleDbType.Varchar2;
                    p.ParameterName = "LCBODY";
                    p.Value = lcmailbody;
                    OracleParameter p2 = lcmd.Parameters.Add(p);
                    lcnoofrows = lcmd.ExecuteNonQuery();
                    if (lcnoofrows > 0)
                    {
                        lcResult = "Mail Saved Successfully!...";
                    }
                    else
                    {
                        lcResult = "Updation Failed!...";
                    }
                }
                else
                {
                    // The update binds the body first, then the report code, then the firm number,
                    // matching the order of the placeholders in the statement.
                    tcSql = "UPDATE BCMGMT SET MAIL_BODY = :LCBODY ";
                    tcSql = tcSql + "WHERE LETTER_LAYOUT = (:LETTERLAYOUT) AND CTCLSOFTWARE = (:ctclSoftware)";
                    var tc_connectionstring = @"DATA SOURCE=" + lLoginUser.DataString + @";USER ID=" + lLoginUser.UserName + ";PASSWORD=" + lLoginUser.Password;
                    lcon = new OracleConnection(tc_connectionstring);
                    lcon.Open();
                    lcmd = new OracleCommand(tcSql, lcon);
                    p = new OracleParameter();
                    p.OracleDbType = OracleDbType.Varchar2;
                    p.ParameterName = "LCBODY";
                    p.Value = lcmailbody;
                    OracleParameter p1 = lcmd.Parameters.Add(p);
                    lcmd.Parameters.Add("LETTERLAYOUT", ReportCode);
                    lcmd.Parameters.Add("ctclSoftware", lcSoftwareCode);
                    lcnoofrows = lcmd.ExecuteNonQuery();
                    if (lcnoofrows > 0)
                    {
                        lcResult = "Mail Saved Successfully!...";
                    }
                    else
                    {
                        lcResult = "Updation Failed!...";
                    }
                }
                return lcResult;
            }
            finally
            {
                // Disposes the command only if one was built. It then closes the connection, which
                // ADO.NET allows on a connection that was never opened, and finally passes
                // objlssrv to Kill.
                if (lcmd != null)
                    lcmd.Dispose();
                lcon.Close();
                lcon.Dispose();
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Reads every SMTP_SETTINGS column for the firm. A library error throws at once. A null
        /// table goes to DALException.SendMessage with a fixed text, and an empty table is returned
        /// unchanged.
        /// </summary>
        public DataTable GetSMTPDetails()
        {
            DataTable dfSMTP = null;
            try
            {
                dfSMTP = new DataTable();
                var lcString = "SELECT * FROM SMTP_SETTINGS WHERE FIRM_NO = '" + lLoginUser.FirmNumber + "'";
                dfSMTP = objlssrv.Ld_Datatable(lcString);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) throw new Exception(lcErrorMessage);
                if (dfSMTP == null) DALException.SendMessage("No SMTP Details, Check Backup File");
                return dfSMTP;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
        /// <summary>
        /// Uploads the file first, then logs it through the Sp_fiemaillog stored procedure with the
        /// firm number, the first four characters of FinancialYear, the file name and the output
        /// directory. The upload and its error check sit outside the try, so their failures surface
        /// as plain exceptions. Failures in the logging step are rethrown as a WCF FaultException
        /// carrying only the message.
        /// </summary>
        public String InsertEmailLog(string filePath, string fileName, DirectoryPathEntity tcOutputlocation)
        {
            // Joins filePath and fileName with a backslash for the local source, while the remote
            // name is fileName alone.
            WebRequestput.Serverfileupload("", filePath + @"\" + fileName, fileName, objlssrv);
            lcErrorMessage = objlssrv.gcErrormessage;
            if (ErrorHelper.HasError(lcErrorMessage)) throw new Exception(lcErrorMessage);
            ASCIIEncoding encoding = new ASCIIEncoding();
            DbCommand cmdSaveMailsettings = null;
            string _Mstatus = null;
            try
            {
                string lcTran_year = lLoginUser.FinancialYear.Remove(4);
                currentDatabase = DBConnection.GetDatabase(lLoginUser);
                cmdSaveMailsettings = currentDatabase.GetStoredProcCommand("Sp_fiemaillog");
                // FirmNumber is trimmed here and passed as a typed procedure parameter, unlike the
                // SQL strings elsewhere that splice it in as it stands.
                currentDatabase.AddInParameter(cmdSaveMailsettings, "Pc_firmname", DbType.String, lLoginUser.FirmNumber.Trim());
                currentDatabase.AddInParameter(cmdSaveMailsettings, "Pc_year", DbType.String, lcTran_year);
                currentDatabase.AddInParameter(cmdSaveMailsettings, "PC_PDFNAME", DbType.String, fileName);
                currentDatabase.AddInParameter(cmdSaveMailsettings, "PC_pdfdirpath", DbType.String, tcOutputlocation.DirPath);
                currentDatabase.ExecuteNonQuery(cmdSaveMailsettings);
                _Mstatus = "Email has been inserted successfully";
                return _Mstatus;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message.ToString());
            }
            finally
            {
                DBConnection.Kill(objlssrv);
                if (cmdSaveMailsettings != null)
                    cmdSaveMailsettings.Dispose();
            }
        }
        /// <summary>
        /// Adds or updates a per-user letter layout depending on layout.Status, which must be
        /// exactly "Add" or "Update". Any other value runs no statement and returns the
        /// check-the-issue text. Rows are keyed by LOGIN_NAME, taken from layout.gcUserName, as
        /// well as the report code. Errors are turned into returned messages rather than thrown.
        /// </summary>
        public string InsertLayout(LayoutSC layout)
        {
            string finalString = string.Empty;
            int numRowsAffected = 0;
            // Created unopened so the finally can close and dispose it even when building or
            // opening the real connection fails.
            OracleConnection lcon = new OracleConnection();
            OracleParameter param = null;
            OracleCommand lcommand = null;
            try
            {
                System.IO.MemoryStream lcstream = new System.IO.MemoryStream();
                string tc_connectionstring = @"DATA SOURCE=" + lLoginUser.DataString + @";USER ID=" + lLoginUser.UserName + ";PASSWORD=" + lLoginUser.Password;
                lcon = new OracleConnection(tc_connectionstring);
                lcon.Open();
                string sql =string.Empty;
                var lcUserName = layout.gcUserName;
                var lcReportCode = layout.NReportCode;
                var lcLayoutName = layout.LayoutName;
                var lcLCDefault = layout.LCDefault;
                var lstream = layout.LayoutStream;

                if (layout.Status == "Add")
                {
                    // Clearing LCDEFAULT is limited to this login's layouts for the report code,
                    // so other users' defaults for the same report keep their flag.
                    if (lcLCDefault == "Y")
                    {
                        sql = "";
                        sql = sql + @"UPDATE BDLETTERLAYOUT SET LCDEFAULT = 'N'";
                        sql = sql + @" WHERE LOGIN_NAME = :LOGIN_NAME AND NREPORTCODE = :NREPORTCODE";
                        lcommand = new OracleCommand(sql, lcon);
                        lcommand.Parameters.Add("LOGIN_NAME", lcUserName);
                        lcommand.Parameters.Add("NREPORTCODE", lcReportCode);
                        lcommand.ExecuteNonQuery();
                    }
                    sql = "";
                    // The five parameters are added in placeholder order to suit ODP.NET's default
                    // positional binding: login name, report code as Double, layout name, stream
                    // as Blob, then the default flag as Char.
                    sql = sql + @"INSERT INTO BDLETTERLAYOUT (LOGIN_NAME,NREPORTCODE,LAYOUT_NAME,LAYOUT_STREAM,LCDEFAULT) VALUES";
                    sql = sql + @" (:LOGIN_NAME,:NREPORTCODE,:LAYOUT_NAME,:LAYOUT_STREAM,:LCDEFAULT)";
                    lcommand = new OracleCommand(sql, lcon);
                    param = new OracleParameter();
                    param.OracleDbType = OracleDbType.Char;
                    param.ParameterName = "LOGIN_NAME";
                    param.Value = lcUserName;
                    OracleParameter Name_of_parameter = lcommand.Parameters.Add(param);
                    param = new OracleParameter();
                    param.OracleDbType = OracleDbType.Double;
                    param.ParameterName = "NREPORTCODE";
                    param.Value = lcReportCode;
                    OracleParameter ReportCode_of_parameter = lcommand.Parameters.Add(param);
                    param = new OracleParameter();
                    param.OracleDbType = OracleDbType.Varchar2;
                    param.ParameterName = "LAYOUT_NAME";
                    param.Value = lcLayoutName;
                    lcommand.Parameters.Add(param);
                    param = new OracleParameter();
                    param.OracleDbType = OracleDbType.Blob;
                    param.ParameterName = "LAYOUT_STREAM";
                    param.Value = lstream;
                    OracleParameter LayoutName_of_parameter = lcommand.Parameters.Add(param);
                    param = new OracleParameter();
                    param.OracleDbType = OracleDbType.Char;
                    param.ParameterName = "LCDEFAULT";
                    param.Value = lcLCDefault;
                    OracleParameter lcdefault_of_parameter = lcommand.Parameters.Add(param);
                    numRowsAffected = lcommand.ExecuteNonQuery();
                }
                else if (layout.Status == "Update")
                {
                    if (lcLCDefault == "Y")
                    {
                        sql = "";
                        sql = sql + @"UPDATE BDLETTERLAYOUT SET LCDEFAULT = 'N'";
                        sql = sql + @" WHERE LOGIN_NAME = :LOGIN_NAME AND NREPORTCODE = :NREPORTCODE";
                        lcommand = new OracleCommand(sql, lcon);
                        lcommand.Parameters.Add("LOGIN_NAME", lcUserName);
                        lcommand.Parameters.Add("NREPORTCODE", lcReportCode);
                        lcommand.ExecuteNonQuery();
                    }
                    sql = "";
                    // The update matches LAYOUT_NAME against the upper-cased input, so it finds
                    // only layouts stored in upper case. Parameters follow placeholder order:
                    // stream, flag, login, report code, name.
                    sql = sql + @"UPDATE BDLETTERLAYOUT SET LAYOUT_STREAM = :LAYOUT_STREAM ,LCDEFAULT = :LCDEFAULT";
                    sql = sql + @" WHERE LOGIN_NAME = :LOGIN_NAME AND NREPORTCODE = :NREPORTCODE AND LAYOUT_NAME = UPPER(:LAYOUT_NAME)";
                    lcommand = new OracleCommand(sql, lcon);
                    param = new OracleParameter();
                    param.OracleDbType = OracleDbType.Blob;
                    param.ParameterName = "LAYOUT_STREAM";
                    param.Value = lstream;
                    OracleParameter LayouStream_of_parameter1 = lcommand.Parameters.Add(param);
                    param = new OracleParameter();
                    param.OracleDbType = OracleDbType.Char;
                    param.ParameterName = "LCDEFAULT";
                    param.Value = lcLCDefault;
                    OracleParameter lcdefault_of_parameter1 = lcommand.Parameters.Add(param);
                    lcommand.Parameters.Add("LOGIN_NAME", lcUserName);
                    lcommand.Parameters.Add("NREPORTCODE", lcReportCode);
                    lcommand.Parameters.Add("LAYOUT_NAME", lcLayoutName);
                    numRowsAffected = lcommand.ExecuteNonQuery();
                }
                // One or more affected rows select the Add or Update success text. Zero rows,
                // including the case of an unrecognised Status, give the check-the-issue text.
                if (numRowsAffected > 0)
                {
                    if (layout.Status == "Add")
                    {
                        finalString = "Layout Saved Successfully!...";
                    }
                    else if (layout.Status == "Update")
                    {
                        finalString = "Layout Updated Successfully!...";
                    }
                }
                else
                {
                    finalString = "Please Check the issue In Saving !...";
                }
                return finalString;

            }
            catch (Exception ex)
            {
                // ORA-00001 is Oracle's unique-constraint violation and is reported as a duplicate
                // layout name. ORA-06550 is also mapped to a duplicate message that names the
                // layout. Anything else returns the Oracle text after a not-found prefix, so every
                // error ends as a returned string.
                if (ex.Message.Contains("ORA-00001"))
                {
                    finalString = "!Check Duplicate of Layout Name!...";
                }
                else if (ex.Message.Contains("ORA-06550"))
                {
                    finalString = "Duplicate of Layout Name :" + layout.LayoutName.ToString() + " !...";
                }
                else
                {
                    finalString = "Report Name/ReportCode not Found" + Environment.NewLine + ex.Message;
                }
            }
            finally
            {
                if (lcommand != null)
                    lcommand.Dispose();
                lcon.Close();
                lcon.Dispose();
            }
            // Reached only after the catch block, and returns the message that block chose.
            return finalString;
        }
        /// <summary>
        /// Deletes the current user's layout for the report code whose stored name equals the
        /// upper-cased input. It keys on lLoginUser.UserName, whereas InsertLayout takes the login
        /// name from layout.gcUserName. It returns the success text when rows were removed and an
        /// empty string when none matched. Oracle errors are rethrown as plain exceptions with only
        /// the message.
        /// </summary>
        public string DeleteLayout(LayoutSC layout)
        {
            string lcX = "";
            OracleConnection lcon = new OracleConnection();
            OracleCommand lcommand = null;
            try
            {
                string sql = "";
                sql = sql + "DELETE BDLETTERLAYOUT WHERE LOGIN_NAME = :LOGIN_NAME AND NREPORTCODE = :NREPORTCODE ";
                sql = sql + "AND LAYOUT_NAME = UPPER(:LAYOUT_NAME)";
                var tc_connectionstring = @"DATA SOURCE=" + lLoginUser.DataString + @";USER ID=" + lLoginUser.UserName + ";PASSWORD=" + lLoginUser.Password;
                lcon = new OracleConnection(tc_connectionstring);
                lcon.Open();
                lcommand = new OracleCommand(sql, lcon);
                lcommand.Parameters.Add("LOGIN_NAME", lLoginUser.UserName);
                lcommand.Parameters.Add("NREPORTCODE", layout.NReportCode);
                lcommand.Parameters.Add("LAYOUT_NAME", layout.LayoutName);
                int numrowupdated = lcommand.ExecuteNonQuery();
                if (numrowupdated > 0)
                {
                    lcX = layout.LayoutName + " Layout deleted Successfully!...";
                }
                return lcX;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (lcommand != null)
                    lcommand.Dispose();
                lcon.Close();
                lcon.Dispose();
            }
        }

        /// <summary>
        /// Reads every BCPERIODICITY column for the given code, which is written into the SQL as an
        /// unquoted integer. The error goes to DALException.SendMessage, and the table, possibly
        /// null, is returned.
        /// </summary>
        public System.Data.DataTable GetPeriodicity(int ctclSoftware)
        {
            try
            {
                var lcString = "SELECT * FROM BCPERIODICITY WHERE ctclSoftware = " + ctclSoftware;
                System.Data.DataTable lcTable = objlssrv.Ld_Datatable(lcString);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage))
                {
                    DALException.SendMessage(lcErrorMessage);
                }
                return lcTable;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Appends the library's operator filter for the user's firm and financial year to the
        /// caller's condition string. It then runs the LdAddon client list with session 0, an empty
        /// alias and sub string and a fixed backend literal. Both calls go through the same
        /// objlssrv before Kill runs.
        /// </summary>
        public System.Data.DataTable getClientList(int _Angleselection, string _Ordercriteria, string _MainString) 
        { 
            DataTable _dtClient = null; 
            try 
            { 
                LdAddon.ldclasslibrary lobjLdAddon = new LdAddon.ldclasslibrary(); 
                // _MainString is extended, not replaced, so the caller's condition stays in front
                // of the operator filter. The two are joined with no separator, so the filter text
                // decides how they combine.
                _MainString += objlssrv.Loginoperatorfilter(lLoginUser.FirmNumber, lLoginUser.FinancialYear, 1, true); 
                _dtClient = lobjLdAddon.getClientlisttable(_Angleselection, 0, "", _Ordercriteria, _MainString, "", "LeadsOL", objlssrv); 
                var lcErrorMessage = objlssrv.gcErrormessage; 
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage); 
                return _dtClient; 
            } 
            finally 
            { 
                DBConnection.Kill(objlssrv); 
            } 
        }

        #region 2017-08-08 load functions
        /// <summary>
        /// Reads the full firm-creation row from ACFIRM_MST for the user's firm. Every appended
        /// fragment except the first column starts with a comma. A new column must therefore go in
        /// as one more ',NAME' fragment before the FROM line, and the tabs and spaces padding each
        /// fragment are just whitespace to SQL.
        /// </summary>
        public DataTable getFirmCreationMaster()
        {
            DataTable dt = null;
            try
            {
                string lcString = string.Empty;
                lcString += "	SELECT	";
                lcString += "			Firm_NO  				";
                lcString += "			,Firm_NAME1  				";
                lcString += "			,Firm_NAME2  				";
                lcString += "			,FIRM_SPLIT_ADDR1  				";
                lcString += "			,FIRM_SPLIT_ADDR2  				";
                lcString += "			,FIRM_SPLIT_ADDR3  				";
                lcString += "			,CITY_NAME  				";
                lcString += "			,FIRM_MOBILE  				";
                lcString += "			,FIRM_PHONE  				";
                lcString += "			,FIRM_FAX  				";
                lcString += "			,FIRM_EMAIL  				";
                lcString += "			,FIRM_PANNO  				";
                lcString += "			,FIRM_SERVICE_TAXNO  				";
                lcString += "			,FIRM_VAT_NO  				";
                lcString += "			,FIRM_ADDNO  				";
                lcString += "			,FIRM_APID  				";
                lcString += "			,FIRM_BANK  				";
                lcString += "			,FIRM_BANK1  				";
                lcString += "			,ACCOUNT_NO  				";
                lcString += "			,FIRM_IFSCCODE  				";
                lcString += "			,FIRM_MICRCODE  				";
                lcString += "			,NOMINEE_CODE  				";
                lcString += "			,FINANCIAL_YEAR  				";
                lcString += "			,FINANCIAL_SDATE  				";
                lcString += "			,FINANCIAL_EDATE  				";
                lcString += "			,OPENHOUR_CURENCY  				";
                lcString += "			,FIRM_STD_CODE  				";
                lcString += "			,FIRM_BEHAV  				";
                lcString += "			,FIRM_STAS  				";
                lcString += "			,FIRM_POSI  				";
                lcString += "			,FIRM_DSEG  				";
                lcString += "			,FIRM_RMS  				";
                lcString += "			,FIRM_DPID  				";
                lcString += "			,FIRM_CIN_NO  				";
                lcString += "			,FIRM_LOGO  				";
                lcString += "			,FIRM_BOURSE_SEBIREGN  				";
                lcString += "			,FIRM_STCD  				";
                lcString += "			,FIRM_PROPREITOR  				";
                lcString += "			,PARTNER1NAME  				";
                lcString += "			,PARTNER2NAME  				";
                lcString += "			,PARTNER3NAME  				";
                lcString += "			,PARTNER4NAME  				";
                lcString += "			,PARTNER5NAME  				";
                lcString += "			,CP1_DIN_NO  				";
                lcString += "			,CP2_DIN_NO  				";
                lcString += "			,CP3_DIN_NO  				";
                lcString += "			,CP4_DIN_NO  				";
                lcString += "			,CP5_DIN_NO  				";
                lcString += "			,CP1_DIN_DT  				";
                lcString += "			,CP2_DIN_DT  				";
                lcString += "			,CP3_DIN_DT  				";
                lcString += "			,CP4_DIN_DT  				";
                lcString += "			,CP5_DIN_DT  				";
                lcString += "			,CP1_DIN_ADD  				";
                lcString += "			,CP2_DIN_ADD  				";
                lcString += "			,CP3_DIN_ADD  				";
                lcString += "			,CP4_DIN_ADD  				";
                lcString += "			,CP5_DIN_ADD  				";
                lcString += "			,CP1_BNK_CODE  				";
                lcString += "			,CP2_BNK_CODE  				";
                lcString += "			,CP3_BNK_CODE  				";
                lcString += "			,CP4_BNK_CODE  				";
                lcString += "			,CP5_BNK_CODE  				";
                lcString += "			,NOMINALCAPITAL  				";
                lcString += "			,AUTHORISE  				";
                lcString += "			,SUBSCRIBEDCAPITAL  				";
                lcString += "			,PUBLIC_INDUS_LOAN  				";
                lcString += "			,BANKLOANS  				";
                lcString += "			,WORKINGCAPI  				";
                lcString += "			,NETWORTH  				";
                lcString += "			,LAST_PURCHASEDATE  				";
                lcString += "			,LASTYEAR_GST  				";
                lcString += "			,CURRENTYEAR_GST  				";
                lcString += "			,CH_OFFICER  				";
                lcString += "			,FIRM_STAX  				";
                lcString += "			,FIRM_ESI  				";
                lcString += "			,LIC_CTBS  				";
                lcString += "			,SEBI_REG_NO  				";
                lcString += "			,SEBI_REG_CATEGORY  				";
                lcString += "			,SEBI_REG_DATE  				";
                lcString += "			,BOURSE_REG_DATE  				";
                lcString += "			,AFTER_HOURS_TRADING  				";
                lcString += "			,AUTOMADE_SHARING  				";
                lcString += "			,AUTO_CLIENT_DOB  				";
                lcString += "			,AUTO_SUSP_PENDING  				";
                lcString += "			,AUTO_NPA  				";
                lcString += "			,AGGREGATOR_USER  				";
                lcString += "			,INVESTOR_CATEGORY_CODE  				";
                lcString += "			,RESEARCH_REPORTS  				";
                lcString += "			,AUTO_NO_DPTRANSSINGLE  				";
                lcString += "			,WITHOUT_ADDRTAG_TRAN  				";
                lcString += "			,LOGO_BASEIMAGE  				";
                lcString += "			,LOGO_ALTERNATE_BASEIMAGE  				";
                lcString += "			,CALC_RATE_OF_MORTGAGE  				";
                lcString += "			,PAN_EDUCATION_CESS_PER  				";
                lcString += "			,STT_EDUCATION_CESS_PER  				";
                lcString += "			,INTRO_CAP  				";
                lcString += "			,RISK_FREE_INT_RATE  				";
                lcString += "			,MORTAGAGE_BREAK  				";
                lcString += "			,MARGIN_MARKING  				";
                lcString += "			,BALANCE_CHECK  				";
                lcString += "			,NEG_CASH_MODIFY  				";
                lcString += "			,INCLUDE_BILLADVANCE  				";
                lcString += "			,MYSELF  				";
                lcString += "			,ACD_APRINCIPAL_ENQ_FORM  				";
                lcString += "			,ACD_SAUDA_CONFIRM_FORM  				";
                lcString += "			,ACD_CASH_CHQ_ISSUE  				";
                lcString += "			,ACD_AGREE_FORM_RECE  				";
                lcString += "			,ACD_CONTRACT_NOTE  				";
                lcString += "			,ACD_CONTRACT_SHARE  				";
                lcString += "			,ACD_DELIVERY_INVOICE  				";
                lcString += "			,ACD_CONTRACT_NOTE_SHARE  				";
                lcString += "			,ACD_CONTRACT_NOTE_SHARE_PENALTY  				";
                lcString += "			,ACD_CONTRACT_NOTE_SHARE_WITH_NT  				";
                lcString += "			,ACD_INVESTOR_FORMAT  				";
                lcString += "			,ACD_BLANK_FORMAT  				";
                lcString += "			,ACD_DEMAT_FORM_IN  				";
                lcString += "			,ACD_DEMAT_SLIP_OUT  				";
                lcString += "			,ACD_DEMAT_RESLIP  				";
                lcString += "			,ACD_DEMAT_INSTRUCTION_LIST  				";
                lcString += "			,ACD_EXCHANGE_CLDM  				";
                lcString += "			,ACD_MY_LETTER  				";
                lcString += "			,ACD_DELIVERY_CUM_FUND_LETTER  				";
                lcString += "			,ACD_DELIVERY_SLIP  				";
                lcString += "			,ACD_AUCTION_SLIP  				";
                lcString += "			,ACD_CLIENT_CONFIRMATION  				";
                lcString += "			,ACD_BLANK_DELIVERY_FORM  				";
                lcString += "			,ACD_BLANK_FUND_FORM  				";
                lcString += "			,ACD_CLIENTCODE_INTIMATION  				";
                lcString += "			,ACD_LETTER_TO_BANK  				";
                lcString += "			,ACD_LETTER_IN_PROSPECTIVE  				";
                lcString += "			,ACD_POA_RESOLUTION  				";
                lcString += "			,ACD_ITRN_FORM  				";
                lcString += "			,ACD_INTRO_CHEQ_ISSUE  				";
                lcString += "			,ACD_SERVICES  				";
                lcString += "			,ACD_SOA  				";
                lcString += "			,ACD_DER_SOA  				";
                lcString += "			,ACD_BILL  				";
                lcString += "			,ACD_INTRO_BILL  				";
                lcString += "			,ACD_PURCHASE_SAUDA_CONFIRM  				";
                lcString += "			,ACD_SOA_PURCHASE  				";
                lcString += "			,ACD_DEMAND_DRAFT  				";
                lcString += "			,ACD_DEMAND_LIST  				";
                lcString += "			,ACD_DELOUS_ISSUES  				";
                lcString += "			,ACD_AUCTION_DELOUSES  				";
                lcString += "			,ACD_STATUS_TRACK  				";
                lcString += "			,ACD_CLIENT_LEDGER  				";
                lcString += "			,ACD_STATEMENT_CONFIRM  				";
                lcString += "			,ACD_SPIC_INVEST_ORDER  				";
                lcString += "			,ACD_CASH_ISSUE_LETTER  				";
                lcString += "			,ACD_PURCHASE_NOTE_SHARE_PENALTY  				";
                lcString += "			,ACD_CONTRACT_NOTE_SUMMARY  				";
                lcString += "			,ACD_BANK_CHEQUE_DET  				";
                lcString += "			,ACD_BANK_RTGS_SINGLE_DET  				";
                lcString += "			,ACD_BANK_RTGS_MULT_DET  				";
                lcString += "			,ACD_CUST_PURCHASE_CHQ  				";
                lcString += "			,ACD_CUST_PURCHASE_SINGLE  				";
                lcString += "			,ACD_CUST_PURCHASE_MULT  				";
                lcString += "			,ACD_INVOICE_CTBL_BILL  				";
                lcString += "			,ACD_DLOUS_AUCT_CUST  				";
                lcString += "			,ACD_DTRANS_AUCT_CUST  				";
                lcString += "			,ACD_CLI_LEDG_SEG_BAL  				";
                lcString += "			,ACD_INTER_EXCH_DEMAT_SOA  				";
                lcString += "			,ACD_64_NOT  				";
                lcString += "			,ACD_TAX_INVOICE  				";
                lcString += "			,ACD_DEL_DAY_BUY  				";
                lcString += "			,ACD_PAYIN  				";
                lcString += "			,ACD_EMAIL_CA  				";
                lcString += "			,ACD_CONFIRMATION_SLIP  				";
                lcString += "			,IN_PLEDGE_RELEASE_THROUGH_MASTERS  				";
                lcString += "			,MGN_HAIRCUT_HISTORY  				";
                lcString += "			,PERMISSION_WITHDRAWL  				";
                lcString += "			,FO_BIG  				";
                lcString += "			,SEC_AC_CASH  				";
                lcString += "			,DESCRIPTION  				";
                lcString += "			,AUTO_SQUARE_OFF  				";
                lcString += "			,COMPA_CODE  				";
                lcString += "			,REP_MARKERPROXI_INFO  				";
                lcString += "			,DT_CONVERT  				";
                lcString += "			,CMR1  				";
                lcString += "			,CMR2  				";
                lcString += "			,CMR3  				";
                lcString += "			,CMR4  				";
                lcString += "			,CMR5  				";
                lcString += "			,COU1  				";
                lcString += "			,COU2  				";
                lcString += "			,COU3  				";
                lcString += "			,COU4  				";
                lcString += "			,COU5  				";
                lcString += "			,SMTP_SERVER  				";
                lcString += "			,SMTP_AUTHENTICATION  				";
                lcString += "			,SMTP_PORT  				";
                lcString += "			,SMTP_EMAIL_ADD  				";
                lcString += "			,SMTP_EMAIL_PWD  				";
                lcString += "			,SMTP_SENDER_ADD  				";
                lcString += "			,SMTP_SUBJECT  				";
                lcString += "			,SMTP_MSG  				";
                lcString += "			,SMTP_SSL  				";
                lcString += "			,ocfcso_code  				";
                lcString += "			,ocfcso_name  				";
                lcString += "			,ocfcso_address  				";
                lcString += "			,ocfcso_gst_no  				";
                lcString += "			,ocfcso_pan  				";
                lcString += "			,ocfcso_tax_pay_for  				";
                lcString += "			,ctclSoftware  				";
                lcString += "			,cttr_mas_Account_code  				";
                lcString += "			,ctfr_mas_region_code  				";
                lcString += "			,ctdesig_mas_Designation_code  				";
                lcString += "			,ctno_mas_Nominee_code  				";
                lcString += "			,ctcs_mas_Sector_code  				";
                lcString += "			,ctcmas_mas_dealer_code  				";
                lcString += "			,ctcias_mas_client_analyst_code  				";
                lcString += "			,ctcas_mas_ro_code  				";
                lcString += "			,ctcil_mas_introducer_code  				";
                lcString += "			,ctdf_mas_family_code  				";
                lcString += "			,ctrs_mas_rel_code  				";
                lcString += "			,ctps_mas_professional_code  				";
                lcString += "			,ctorg_mastercode  				";
                lcString += "			,ctfo_login_name  				";
                lcString += "			,CTBS  				";
                lcString += "			,OPENHOURSTRAN_FO  				";
                lcString += "			,OPENHOURSTRAN_CD  				";
                lcString += "			,OPENHOURSTRAN_CM  				";
                lcString += "			,OPENHOURSTRAN_CUR  				";
                lcString += "			,CLOSEHOURSTRAN_FO  				";
                lcString += "			,CLOSEHOURSTRAN_CD  				";
                lcString += "			,CLOSEHOURSTRAN_CM  				";
                lcString += "			,CLOSEHOURSTRAN_CUR  				";
                lcString += "			,FO_LIMIT_VAL_MANDATORY  				";
                lcString += "			,FO_TRADE_LOG  				";
                lcString += "			,AUTO_UPDATE_FORMNO_INBILL_DET  				";
                lcString += "			,AUTO_UPDATE_FORMNO_INCONTRACTNOTE_DET  				";
                lcString += "			,AUTO_UPDATE_FORMNO_INFUNDORDER_DET  				";
                lcString += "			,AUTO_UPDATE_FORMNO_INLETTER_DET  				";
                lcString += "			,SENDFIRSTDEMATTRANS  				";
                lcString += "			,FA_INPUTVALIDATION_FLAG  				";
                lcString += "			,ALLOW_OWN_FORMAT  				";
                lcString += "			,ALLOW_NGN_FORMAT  				";
                lcString += "			,MINTRANSAMT_FORACTIVE_CLIENT  				";
                lcString += "			,OCS_PWD_ENC_DEC_METHODS  				";
                lcString += "			,REFERENCE_VOUCHER_COMPULSORY  				";
                lcString += "			,RESETPWD_EVERY_N_DAYS  				";
                lcString += "			,BH_INPLEDGE_MARKING  				";
                lcString += "			,CALLASSIGNDATE  				";
                lcString += "			,FIRM_USE_CBBO  				";
                lcString += "			,ONCHANGE_CLIENTCODE  				";
                lcString += "			,ONCHANGE_PARTYCODE  				";
                lcString += "			,AUTOCALCULATE_DPCHARGE  				";
                lcString += "			,ALLOW_BLANK_MAKERLABEL  				";
                lcString += "			,DELETE_LOCK  				";
                lcString += "			,RESEARCH_REPORTS_EXPIRY  				";
                lcString += "			,MONTHWISE_SEG_ACTIVATION  				";
                lcString += "			,CALL_ASSIGN_MANDATORY  				";
                lcString += "			,DP_UPLOADFORMAT  				";
                lcString += "			,SEC_AUDIT_TAG  				";
                lcString += "			,ALLOW_CURRENCY_CONVERSION_RATE  				";
                lcString += "			,FO_PRODUCTWISE_CHARGES  				";
                lcString += "			,APP_EXCH_WISE  				";
                lcString += "			,SENDFIRSTCONTRACTTRANS  				";
                lcString += "			,OBLIGATION_WISE_STT_CHQ_DATE  				";
                lcString += "			,AUTO_CLIENTS_MAPPING  				";
                lcString += "			,REFER_EMAIL_ADD  				";
                lcString += "			,MONTHWISE_FIRM_ACTIVATION  				";
                lcString += "			,AUTO_FUND_WISE_SIGN  				";
                lcString += "			,AUTO_OBLI_WISE_SIGN  				";
                lcString += "			,SECURITY_ACTIVITY  				";
                lcString += "			,DATEPATTERN  				";
                lcString += "			,CASH_OUTST_CHECK  				";
                lcString += "			,ALLOW_DOUBLE_AUTHENTICATION  				";
                lcString += "			,SHIFT_ALLOW_HOURS  				";
                lcString += "			,ALLOW_ORDER_FOR_BIG_INVENTORY_SCRIPTS  				";
                lcString += "			,BEL_STR_REPLACE_FLAG  				";
                lcString += "			,BC_MCX_SERVICE_FLAG  				";
                lcString += "			,BCEXCHANGESEGMENT_INFO  				";
                lcString += "			,settlement_method  				";
                lcString += "			,settlement_period  				";
                lcString += "			,FO_EXECUTION_LIMIT  				";
                lcString += "			,ABSENTIO  				";
                lcString += "			,D_KEY  				";
                lcString += "			,SECONDARY_MARKET_SERVICE_SETUP  				";
                lcString += "			,CALL_LOG_SUMMARY_MANDATORY  				";
                lcString += "			,CALL_LOG_SUMMARY_MAX_CHAR  				";
                lcString += "			,AUTOMATIC_ENCRYPTION_KEY  				";
                lcString += "			,APP_VER_CODE  				";
                lcString += "			,UPLOAD_STT_CHARGES_TO_CONTRACT  				";
                lcString += "			,FI_STT_DIV  				";
                lcString += "			,FI_STT_INT  				";
                lcString += "			,FI_TDS_DIV  				";
                lcString += "			,FI_TDS_INT  				";
                lcString += "			,FO_MARGIN_CALL  				";
                lcString += "			,ALLOW_ADV_PAYMENT  				";
                lcString += "			,BCHECK_CLIENT_CREDENTIALS  				";
                lcString += "			,CLEARBKS_FORMAT  				";
                lcString += "			,ELECTRONICBANK_DET  				";
                lcString += "			,INCLUDE_CLEAR_MARKING  				";
                lcString += "			,REP_COUNTER_PRINT  				";
                lcString += "			,SHOW_CLEAR_BALEXCESSBLO  				";
                lcString += "			,PRO_LINK  				";
                lcString += "			,FIRM_APDPACTYPCODE  				";
                lcString += "			,AUTO_EMAIL_OUT  				";
                lcString += "			,BACK_COVER_PRES_ATTACH_DATA  				";
                lcString += "			,CASH_SEGMENT  				";
                lcString += "			,FO_SEGMENT  				";
                lcString += "			,CH_DWH_UPC  				";
                lcString += "			,CH_DWH_REL  				";
                lcString += "			,CH_DWH_LPC  				";
                lcString += "			,CH_DWH_CAP  				";
                lcString += "			,PAY_OUT_AUTO_SIGN  				";
                lcString += "			,FO_EXPIRY_BILLFLAG  				";
                lcString += "			,HIGH_RISK_CASH_SEGMENT  				";
                lcString += "			,HIGH_RISK_DAYS_FOR_RECORD  				";
                lcString += "			,CASH_EXPIRED_FORCE_SALE  				";
                lcString += "			,CURB_TRADING  				";
                lcString += "			,ORDER_SEQUENCE_NO  				";
                lcString += "			,PURCHASE_NOTE_SHARE_PENALTY_LABEL_PRINT  				";
                lcString += "			,CASH_CONTRACT_NOTE_SHARE_PENALTY  				";
                lcString += "			,CHARGE_TRAN_INC_OBLI_WISE_DET  				";
                lcString += "			,TRADER_WISE_AUTO_ALLOCATION  				";
                lcString += "			,TRADER_APPLICABLE  				";
                lcString += "			,MCXSX_EARLY_PAYIN_SETTING  				";
                lcString += "			,ALLOW_EDIT_AATO_AC_TRAN  				";
                lcString += "			,IMPORT_CLIENT_MODIFIED  				";
                lcString += "			,ALLOW_CONTIN_BILLS  				";
                lcString += "			,INTRO_EMPBEN  				";
                lcString += "			,BO_ACTIVATION  				";
                lcString += "			,DP_COMMON_UCC  				";
                lcString += "			,SUB_BROKER  				";
                lcString += "			,FIRM_FIXED_SALARY  				";
                lcString += "			,INCENTIVE_BASE_ON_PL  				";
                lcString += "			,CHEQ_REC_APPLICABLE  				";
                lcString += "			,FIRM_eDIS  				";
                lcString += "			,FIRM_AUTO_eDIS  				";
                lcString += "			,ALOCATION_CHARGE  				";
                lcString += "			,CTBILLTRADING  				";
                lcString += "			,CTBS_FO  				";
                lcString += "			,CTBS_CM  				";
                lcString += "			,CTBS_CD  				";
                lcString += "			,CTBS_CUR  				";
                lcString += "			,INCLUDE_MARGIN  				";
                lcString += "			,ACD_MARGIN_NOTE  				";
                lcString += "			,ACD_DEPOSIT_NOTE  				";
                lcString += "			,ACD_MTF_LEDG  				";
                lcString += "			,ACD_MTF_STATEMENT  				";
                lcString += "			,ACD_CURRENCY_LEDG  				";
                lcString += "			,ACD_CURRENCY_STMT  				";
                lcString += "			,ACD_CONT_NOTE_SHARE_BLANKFORMAT  				";
                lcString += "			,ACD_CONT_NOTE_SHARE_PENALTY_BLANKFORMAT  				";
                lcString += "			,ACD_CONFIRMATION_SLIP_BLANKFORMAT  				";
                lcString += "			,ACD_NON_TRADING_BLANKFORMAT  				";
                lcString += "			,ACD_CONTRACT_NOTE_LETTER_BLANKFORMAT  				";
                lcString += "			,STAMPPAD  				";
                lcString += "			,eDIS_CDSLWISE  				";
                lcString += "			,Firm_eDIS_CDSL_CHARTACCNO  				";
                lcString += "			,Firm_eDIS_CDSL_DPID  				";
                lcString += "			,ACD_DP_ALTER  				";
                lcString += "			,ACD_TERMINALWISE_CUSTODIAN_TRACKING  				";
                lcString += "			,ACD_ANNEXURE_A  				";
                lcString += "			,SER_TAX_TO_BROKER  				";
                lcString += "			,OBLIGATION_DATE_WISE_CHARGE_SETTING  				";
                lcString += "			,FIRM_IRDA  				";
                lcString += "			,AML_RISK_PROCESS  				";
                lcString += "			,Firm_eDIS_CDSL_DISTPERCENTAGE  				";
                lcString += "			,FIRM_ONLINE_CONTRACT_AVAIL  				";
                lcString += "			,FI_STT_CT  				";
                lcString += "			,FI_TDS_CT  				";
                lcString += "			,FI_DIFFERENTIAL_STT_CT  				";
                lcString += "			,REPLY_EMAIL_ADD  				";
                lcString += "			,OFFLINE_AUTO_SQUARE_OFF  				";
                lcString += "			,ALLOW_ANGELH_INVESTOR  				";
                lcString += "			,ALLOW_ANGELH_TRANSACTION_SINCE  				";
                lcString += "			,FIRM_BILLEDMISC_PRODUCTCODETURNOVER_CHARGESAPP  				";
                lcString += "			,FIRM_BILLEDMISC_CONTINUSPECIALCHARGES  				";
                lcString += "			,FIRM_BILLEDMISC_ENABLEAUTOIBBILLING  				";
                lcString += "			,FIRM_BILLEDMISC_APPLYMRPECHARGES  				";
                lcString += "			,FIRM_BILLEDMISC_DCGENERATEDPERPAYOUTDATE  				";
                lcString += "			,FIRM_BILLEDMISC_UPLOADFORMATID  				";
                lcString += "			,FIRM_BILLEDMISC_DELIVERYLEDGERBALANCEDATE  				";
                lcString += "			,FIRM_BILLEDMISC_BROKERCHARGESCOST  				";
                lcString += "			,FIRM_BILLEDMISC_INCLUDECASHINLEDGERBALANCE  				";
                lcString += "			,FIRM_BILLEDMISC_APPLYCAMMANUALCHARGES  				";
                lcString += "			,FIRM_BILLEDMISC_REDUCECASHLEDGERFROMMKTVALUE  				";
                lcString += "			,FIRM_BILLEDMISC_ENABLEAGGREGATIONBILLING  				";
                lcString += "			,ACD_STOCKLEDGER  				";
                lcString += "			,SERVICE_INVOICE_EMAIL_ADDRESS  				";
                lcString += "			,SERVICE_INVOICE_PHONE  				";
                lcString += "			,Firm_IntroRev  				";
                lcString += "			,Firm_IntroRev_Restriction  				";
                lcString += "			,Firm_Intro_Max_Level  				";
                lcString += "			,GST_NO_OTHERSTATE_WITHOUT_ST_CODE 				";
                // where 1=1 lets the firm condition be written with a leading And. The firm number
                // is quoted here.
                lcString += "	FROM	ACFIRM_MST where 1=1  And Firm_no = '" + lLoginUser.FirmNumber + "'";
                dt = objlssrv.Ld_Datatable(lcString);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) DALException.SendMessage(lcErrorMessage);
                return dt;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        #endregion
        /// <summary>
        /// Returns the firm_no and trans_year rows of acfirm_mst in the schema named by
        /// lcFirmNumber, or null when there are none. loCompanyDetails is set to an empty string
        /// before anything else runs. This instance's connection is initialised again, but the
        /// query itself goes through a new dalLDClassLibrary, and a library error read afterwards
        /// from objlssrv throws.
        /// </summary>
        public DataTable GetContractLogo(string lcFirmNumber, string lcFinancialYear, out string loCompanyDetails)
        {
            string lcCompanyDetails = string.Empty;
            loCompanyDetails = lcCompanyDetails;
            string lcString = "SELECT firm_no, trans_year FROM  " + lcFirmNumber + ".acfirm_mst";
            var _Datsource = 
                DBConnection.Initconnection(lLoginUser, objlssrv, true);
            DataTable dt = new dalLDClassLibrary(lLoginUser).LD_DataTable(lcString);
            lcErrorMessage = objlssrv.gcErrormessage;
            if (ErrorHelper.HasError(lcErrorMessage)) throw new Exception(lcErrorMessage);
            if (dt != null && dt.Rows.Count > 0) return dt; 
            return null;
        }
        /// <summary>
        /// Returns the library's operator filter text for the user's firm and financial year, the
        /// same text getClientList appends to its condition. Kill runs after the value has been
        /// computed.
        /// </summary>
        public string BranchFilter()
        {
            try
            {
                return objlssrv.Loginoperatorfilter(lLoginUser.FirmNumber, lLoginUser.FinancialYear, 1, true);
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }

        /// <summary>
        /// Lists financial-year rows from acfirm_year, with trans_year newest first within each
        /// firm_number, and computes start and end dates in an inner query. The optional filter is
        /// rewritten from firm_no to firm_number and ANDed in, so "firm_no = 12" becomes " and
        /// (firm_number = 12)". Replace is plain text substitution, so every occurrence of firm_no
        /// in the filter changes, including inside longer identifiers.
        /// </summary>
        public DataTable getFinancialyearlist(string tcFirmfilter)
        {
            DataTable dtFyear = new DataTable();
            string lcString = string.Empty;
            try
            {
                string lcTypefilter = string.Empty;
                if (!string.IsNullOrEmpty(tcFirmfilter))
                {
                    lcTypefilter = " and (" + tcFirmfilter.Replace("firm_no", "firm_number") + ")";
                }
                lcString = "Select firm_number,  firm_no,  trans_year, empl_code, fy_lock,";
                lcString += " cal_select ";
                lcString += " ,FY_sDate ";
                lcString += " ,FY_eDate ";
                lcString += " ,BillLock ";
                lcString += " ,StrayCash ";
                lcString += " ,LastStrayCashCalc ";
                lcString += " ,ClrLock ";
                lcString += " ,DPLock ";
                lcString += " ,FA_Bill_Year ";
                lcString += " ,FA_Bill_No ";
                lcString += " ,HDDSerialNo, bcLock, GracePeriod,ExchANGErate,Ctclsoftware,AppServer,invoiceflag from (";
                lcString += " Select Firm_Number,Firm_No,Trans_Year,Empl_Code,FY_Lock";
                lcString += " ,Cal_Select ";
                // FY_sDate is assembled as text from firm_number and firm_number + 1, then parsed
                // with style 120. FY_eDate adds one year to that value and subtracts one day.
                lcString += " ,convert(datetime,convert(varchar(4),firm_number) + '-' +  convert(varchar(4),firm_number + 1) + '-' +  '01',120) as FY_sDate ";
                lcString += " ,dateadd(DD,-1,dateadd(YY,1,convert(datetime,convert(varchar(4),firm_number) + '-' +  convert(varchar(4),firm_number + 1) + '-' +  '01',120))) as FY_eDate ";
                lcString += " ,BillLock ";
                lcString += " ,StrayCash ";
                lcString += " ,LastStrayCashCalc ";
                lcString += " ,ClrLock ";
                lcString += " ,DPLock ";
                lcString += " ,FA_Bill_Year ";
                lcString += " ,FA_Bill_No ";
                // The inner query filters Firm_no by the quoted user name, and the optional filter
                // is appended right after it, inside the parentheses that close as Tmp.
                lcString += " ,HDDSerialNo, bcLock, GracePeriod,ExchANGErate,Ctclsoftware,AppServer,invoiceflag from acfirm_year  where Firm_no = '" + lLoginUser.UserName + "' ";
                lcString += lcTypefilter;
                lcString += " ) Tmp";
                lcString += " order by FIRM_NUMBER, TRANS_YEAR desc";
                dtFyear = objlssrv.Ld_Datatable(lcString);
                lcErrorMessage = objlssrv.gcErrormessage;
                if (ErrorHelper.HasError(lcErrorMessage)) throw new Exception(lcErrorMessage);
                return dtFyear;
            }
            finally
            {
                DBConnection.Kill(objlssrv);
            }
        }
    }
}
