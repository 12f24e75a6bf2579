/*
 * Signs a user in and loads the session data that follows login: the firms the user may work in,
 * the menu, setup values, company details and a profile row. getFirmList is the entry point: it
 * checks the user against a directory server or an email lookup, checks the licence, then queries
 * the firm list. It also rewrites the shared modUser with the resolved user name, password, branch
 * and financial year. The later methods read those modUser values to scope their queries, and each
 * stores the database it used in the shared dbMaster field, so they are meant to run after a
 * successful getFirmList.
 */
using Model;
using System;
using System.Data;
using System.Text;
using System.Data.Common;
using System.Configuration;
using DAL;
using BriroRex.DAL;
using LDLicence;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using FenraTo;
namespace BriroRex.DAL.Authentication
{
    /// <summary>
    /// Data access for login and post-login lookups; one instance is bound to a single user context
    /// passed to the constructor.
    /// </summary>
    public class DALLogin
    {
        /// <summary>
        /// Last database resolved by any method; getUserProfileDetails does not resolve its own and
        /// uses whatever an earlier call left here.
        /// </summary>
        Database dbMaster;
        /// <summary>
        /// Shared user context; getFirmList overwrites its credentials and financial year, and
        /// every other method reads them.
        /// </summary>
        modUser modUser = null;
        /// <summary>
        /// Keeps a reference to the caller's user object, so changes made by getFirmList are
        /// visible to the caller too.
        /// </summary>
        public DALLogin(modUser currUser)
        {
            modUser = currUser; Velmera.ldclasslibrary obj = new Velmera.ldclasslibrary();
        }
        #region "Get Firm list by Pass userid & password "

        /// <summary>
        /// Returns the firm table for the current user and passes back a filled user object in
        /// _modUser. When the MultipleInstance setting is "true", the user is first resolved
        /// through clsDALLdap, either by email (SingleSignOn) or by credentials. Otherwise only
        /// GetFirm runs. Directory failures become an "Invalid UserId or Password." exception, and
        /// Oracle errors are mapped to readable messages.
        /// </summary>
        public DataTable getFirmList(string Financialyear, Boolean SingleSignOn, Boolean Gmaillogin, string vVersionFolderName, out modUser _modUser)
        {
            LDException.WriteErrorLog(string.Format("Start getFirmList(string Financialyear,string , string ,bool  ,string ) using  Login Crentials =>userid = {0}", modUser.UserName));

            DataSet returnDataSetList = null;
            StringBuilder sbqry = new StringBuilder();
            // Fresh output object, filled field by field below; on the plain GetFirm path it is
            // returned empty.
            _modUser = new modUser();

            try
            {
                LDException.WriteErrorLog(string.Format("Start Display DataString passed from Login Screen= {0} ", modUser.DataString));
                // The directory helper needs the caller's DataString before any lookup is made.
                DALLdap dALLdap1 = new DALLdap();
                dALLdap1.DataString = modUser.DataString;
                DALLdap clsDALLdap = dALLdap1;

                // Output slots for the directory lookups; they stay empty on paths that do not
                // fill them, which matters for the prefix and email defaults further down.
                string vUserName = string.Empty;
                string BranchID = string.Empty;
                string vEmailId = string.Empty;
                string vPassword = string.Empty;
                bool vMasterLogin = false;

                // Any value other than the exact lowercase string "true", or a missing key, takes
                // the GetFirm-only branch at the end.
                if (ConfigurationManager.AppSettings["MultipleInstance"] != null && ConfigurationManager.AppSettings["MultipleInstance"] == "true")
                {
                    LDException.WriteErrorLog(string.Format("Start Server login verification using  Login Crentials =>userid = {0}", modUser.UserName));

                    if (SingleSignOn)
                    {
                        // Email-based sign-on: resolves user name, email and password from the
                        // login name without checking a password; vMasterLogin stays false and
                        // BranchID stays empty on this path.
                        bool blncountERP = clsDALLdap.CheckforEmailId(modUser.UserName, out vUserName, out vEmailId, out vPassword);
                        if (!blncountERP)
                        {
                            DALException.SendException("DALLogin.cs", "CheckforEmailId failed");
                        }
                    }
                    else
                    {
                        // Credential check against the server and filter from app settings; fills
                        // user name, password, branch, email and the master-login flag from the
                        // directory result.
                        bool blncount1 = clsDALLdap.IsAuthenticated(modUser.UserName, modUser.Password, ConfigurationManager.AppSettings["LDAPServerLocation"], ConfigurationManager.AppSettings["LDAPFilterString"], Gmaillogin, vVersionFolderName, out vUserName, out vPassword, out BranchID, out vEmailId, out vMasterLogin);
                        // A false result throws at once. A true result with a blank name or
                        // password only logs and falls through to the query path below, with
                        // whatever values the lookup returned.
                        if (!blncount1) { throw new Exception("Invalid UserId or Password."); }
                        else if ((blncount1 && !(string.IsNullOrWhiteSpace(vUserName))) && !(string.IsNullOrWhiteSpace(vPassword)))
                        {
                            LDException.WriteErrorLog(string.Concat("LDAP server validated =>", Convert.ToString(blncount1), Convert.ToString(vUserName)));
                            // The resolved directory credentials replace what the user typed, so
                            // GetFirm and its licence check use them.
                            modUser.Password = vPassword;
                            modUser.UserName = vUserName;
                            // This branch returns early with GetFirm's result, so the query built
                            // below and its licence check never run for it; GetFirm does its own
                            // licence check.
                            returnDataSetList = GetFirm(Financialyear);


                            _modUser.UserName = vUserName;
                            _modUser.BranchID = BranchID;
                            _modUser.Password = vPassword;
                            _modUser.FinancialYear = Financialyear;
                            _modUser.DataString = modUser.DataString;

                            LDException.WriteErrorLog("End getFirmList Returning Firm Dataset");
                            // Returns null rather than throwing when the result set has no tables.
                            if (returnDataSetList.Tables.Count > 0)
                            {
                                return returnDataSetList.Tables[0];
                            }
                            else
                            {
                                return null;

                            }
                        }
                        else
                        { LDException.WriteErrorLog(string.Format("LDAP server login failed =>{0}", Convert.ToString(blncount1))); }

                    }
                    // Adds a domain prefix unless the name already has one or this is a master
                    // login; for example "jdoe" becomes "ET\jdoe", while "ET\jdoe" is left
                    // unchanged.
                    if ((vUserName.Contains(@"\")) || (vMasterLogin)) { }
                    else vUserName = @"ET\" + vUserName;

                    // A master login with no email gets a fixed fallback address so P_EMAILID is
                    // never blank for it.
                    if ((vMasterLogin) && (string.IsNullOrWhiteSpace(vEmailId))) vEmailId = "admin@login.example";

                    LDException.WriteErrorLog("User Name=" + (vUserName));

                    // The CTE collects the user's firms through the employee-user link and
                    // attaches the employee email; the outer select de-duplicates and orders by
                    // firm number.
                    sbqry.AppendLine("with usr as (");
                    sbqry.AppendLine("select  distinct upper(rno.GUID) USERID, f.BranchID BranchID, empm.email EmailID,");
                    sbqry.AppendLine("f.FirmNumber  FirmNumber,");
                    sbqry.AppendLine("f.FirmName    FirmName");
                    sbqry.AppendLine("FROM");
                    sbqry.AppendLine("dalvezosetup.scm_firmmaster f");
                    sbqry.AppendLine("left join  dalvezosetup.scm_EmployeeUser rno on rno.FirmNumber=f.FirmNumber");
                    sbqry.AppendLine("left join dalvezosetup.scm_EmployeeMaster empm on empm.ADUserName =rno.USERID");
                    // Both sides are upper-cased, so the match ignores case. The WHERE on the
                    // left-joined rno table keeps only firms that have a matching link row.
                    sbqry.AppendLine("where upper(rno.USERID) = upper(:P_USERID))");
                    sbqry.AppendLine("select  distinct");
                    // EmailIDforMail and FinancialYear are not read from tables; they echo the
                    // bound parameters into every row.
                    sbqry.AppendLine("usr.USERID, usr.BranchID, usr.EmailID, :P_EMAILID EmailIDforMail, :P_FINANCIALYEAR FinancialYear,");
                    sbqry.AppendLine("usr.FirmNumber, usr.FirmName FROM usr");
                    sbqry.AppendLine("order by usr.FirmNumber");

                    // Both the output object and the shared context get the resolved credentials
                    // before the database is opened, because DBHelper.GetDatabase builds its
                    // connection from modUser.
                    _modUser.UserName = vUserName;
                    _modUser.BranchID = BranchID;
                    _modUser.Password = vPassword;
                    _modUser.DataString = modUser.DataString;
                    modUser.UserName = vUserName;
                    modUser.Password = vPassword;
                    modUser.BranchID = BranchID;
                    modUser.DataString = modUser.DataString;
                    // tlOleclass is true for normal users and false for master logins, on both
                    // user objects.
                    modUser.tlOleclass = _modUser.tlOleclass = !vMasterLogin;

                    ApexClass licence = new ApexClass();
                    string vErroMessage = string.Empty;
                    // Licence check with the resolved credentials; on failure the message written
                    // into vErroMessage becomes the exception text.
                    bool blnFlag = licence.CheckLicence(modUser.UserName, modUser.Password, modUser.DataString, ref vErroMessage);
                    if (!blnFlag)
                    {
                        throw new Exception(vErroMessage);
                    }

                    LDException.WriteErrorLog(Convert.ToString(sbqry));
                    LDException.WriteErrorLog(string.Concat("Connecting using UserName=", modUser.UserName, ",", modUser.BranchID, ",", modUser.FirmNumber, ",", modUser.FinancialYear, ",", modUser.DataString));

                    // Opened only after modUser holds the resolved credentials set just above.
                    dbMaster = DBHelper.GetDatabase(modUser);
                    DbCommand dbCommand = dbMaster.GetSqlStringCommand(Convert.ToString(sbqry));
                    // Parameters are bound by name; the order here does not have to follow their
                    // order in the SQL.
                    dbMaster.AddInParameter(dbCommand, "P_USERID", DbType.String, vUserName);
                    dbMaster.AddInParameter(dbCommand, "P_EMAILID", DbType.String, vEmailId);
                    dbMaster.AddInParameter(dbCommand, "P_FINANCIALYEAR", DbType.String, Financialyear);
                    returnDataSetList = dbMaster.ExecuteDataSet(dbCommand);

                    // Column index 4 is the FinancialYear column, counting USERID, BranchID,
                    // EmailID, EmailIDforMail, FinancialYear. Since it echoes the parameter, a row
                    // gives back the input year, and no rows falls back to the input year
                    // directly.
                    _modUser.FinancialYear = returnDataSetList.Tables[0].Rows.Count > 0 ? returnDataSetList.Tables[0].Rows[0][4].ToString() : Financialyear;
                    modUser.FinancialYear = _modUser.FinancialYear;
                    LDException.WriteErrorLog(string.Format("Financial Year set to {0} and {1}", _modUser.FinancialYear, modUser.FinancialYear));
                }
                else
                    returnDataSetList = GetFirm(Financialyear);

                // Reached on both branches; logs the user name as it stands after any rewrite.
                LDException.WriteErrorLog(string.Format("FirmList Using {0}", modUser.UserName));
            }
            catch (OracleException ex)
            {
                LDException.WriteErrorLog("Catch when getFirmList(string Financialyear,string ," +
                                            "string ,bool  ,string ) using  Login Crentials =>userid" +
                                            " = " + modUser.UserName);
                // Oracle error numbers are matched in order and each is passed on with a message
                // for the login screen. The 1014 branch also tests ErrorCode for 1090. Numbers
                // that are not listed, and 28002, keep the driver's own message.
                if (ex.Number == 19)
                {
                    DALException.SendException(ex, "Server can not validate the License due to limites.Please contact your administrator.");
                }
                else if (ex.Number == 1005)
                {
                    DALException.SendException(ex, "Invalid UserId or Password.");
                }
                else if (ex.Number == 1014 || ex.ErrorCode == 1090)
                {
                    DALException.SendException(ex, "Database can not be reached due to network problem.");
                }
                else if (ex.Number == 1017)
                {
                    DALException.SendException(ex, "Invalid username/password; logon denied");
                }
                else if (ex.Number == 1033)
                {
                    DALException.SendException(ex, "ORACLE initialization or shutdown in progress");
                }
                else if (ex.Number == 1045)
                {
                    DALException.SendException(ex, "User does not have CREATE SESSION privilege; logon denied");
                }
                else if (ex.Number == 1925)
                {
                    DALException.SendException(ex, "DB_LINK specification not allowed");
                }
                else if (ex.Number == 12154)
                {
                    DALException.SendException(ex, "TNS:could not resolve the connect identifier specified");
                }
                else if (ex.Number == 12203)
                {
                    DALException.SendException(ex, "TNS:unable to connect to destination");
                }
                else if (ex.Number == 28000)
                {
                    DALException.SendException(ex, "The account is locked.");
                }
                else if (ex.Number == 28001)
                {
                    DALException.SendException(ex, "The password has expired.");
                }
                else if (ex.Number == 28002)
                {
                    DALException.SendException(ex, ex.Message);
                }
                else
                {
                    DALException.SendException(ex, ex.Message);
                }
            }

            // Returns the first table of whatever result set was last assigned, which covers the
            // single sign-on path and the GetFirm-only path.
            return returnDataSetList.Tables[0];
        }

        /// <summary>
        /// Checks the licence for the current modUser credentials, then lists firms whose employee
        /// rows carry that exact AD user name, with the financial year echoed into each row.
        /// </summary>
        private DataSet GetFirm(string Financialyear)
        {
            StringBuilder sbqry = new StringBuilder();

            // The licence check runs before any database work, so a failed licence throws with no
            // connection opened here.
            ApexClass licence = new ApexClass();
            string vErroMessage = string.Empty;
            bool blnFlag;
            blnFlag = licence.CheckLicence(modUser.UserName, modUser.Password, modUser.DataString, ref vErroMessage);
            if (!blnFlag)
            {
                throw new Exception(vErroMessage);
            }


            LDException.WriteErrorLog("GetFirm through UserId:" + modUser.UserName);

            // Connection built from modUser, which getFirmList has already updated on the
            // directory path.
            dbMaster = DBHelper.GetDatabase(modUser);

            // Implicit join between firm and employee on FIRMNUMBER. Unlike getFirmList's query,
            // the user name is compared without upper(), so case is not normalized here.
            sbqry.AppendLine("SELECT DISTINCT PEM.ADUSERNAME USERID ,PFM.BranchID BranchID,PEM.EMAIL EmailID,");
            sbqry.AppendLine("PFM.FIRMNUMBER FIRMNUMBER,PFM.FIRMNAME FIRMNAME,");
            sbqry.AppendLine(":P_FINANCIALYEAR FinancialYear FROM scm_firmmaster PFM,scm_employeemaster PEM WHERE PEM.ADUSERNAME = :P_USERID");
            sbqry.AppendLine("AND PFM.FIRMNUMBER=PEM.FIRMNUMBER");
            sbqry.AppendLine("order by firmnumber ");

            // FinancialYear is bound first but matched by name, like the other queries.
            DbCommand dbCommand = dbMaster.GetSqlStringCommand(Convert.ToString(sbqry));
            dbMaster.AddInParameter(dbCommand, "P_FINANCIALYEAR", DbType.String, Financialyear);
            dbMaster.AddInParameter(dbCommand, "P_USERID", DbType.String, modUser.UserName);
            return dbMaster.ExecuteDataSet(dbCommand);
        }

        #endregion

        /// <summary>
        /// Records the client snapshot for the user, then calls the SP_GetMenu procedure with
        /// session info, user and firm. It returns the first table of the result.
        /// </summary>
        public DataTable getMenu()
        {
            // Runs first, so the snapshot is written before the menu is read; it also reassigns
            // dbMaster, which the next line replaces.
            InsertClientSnapPin();
            LDException.WriteErrorLog(string.Format("Start getMenu() using  Login Crentials =>userid = {0}", modUser.UserName));

            // The menu runs through DBConnection.GetDatabase, unlike the query methods in this
            // class, which use DBHelper.
            dbMaster = DBConnection.GetDatabase(modUser);

            DataSet returnDataSetList = null; string sMSG = string.Empty;
            try
            {
                DbCommand dbCommand = dbMaster.GetStoredProcCommand("LDINV_VMWARE.SP_GetMenu");

                // Session info is added through the shared helper under the P_SESSIONINFO name
                // that the procedure expects.
                DALHelper.AddSessionInfoInParameter(dbMaster, dbCommand, "P_SESSIONINFO");
                dbMaster.AddInParameter(dbCommand, "P_USERID", DbType.AnsiString, modUser.UserName);
                dbMaster.AddInParameter(dbCommand, "P_FIRMNUMBER", DbType.AnsiString, modUser.FirmNumber);
                // Package and container type are always passed as 0 from here.
                dbMaster.AddInParameter(dbCommand, "P_PACKAGEID", DbType.Int16, 0);
                dbMaster.AddInParameter(dbCommand, "P_CONTAINERTYPE", DbType.Int16, 0);
                returnDataSetList = dbMaster.ExecuteDataSet(dbCommand);
            }
            catch (Exception ex)
            {
                LDException.WriteErrorLog("Catch when getMenu() using  Login Crentials =>userid = " + modUser.UserName);
                DALException.SendException(ex, ex.Message);
            }
            LDException.WriteErrorLog(string.Format("End getMenu() using  Login Crentials =>userid = {0}", modUser.UserName));
            // Returns only the first table the procedure produces.
            return returnDataSetList.Tables[0];
        }

        /// <summary>
        /// Calls SP_UPDATECLIENTSNAP with the user name and returns nothing; called by getMenu
        /// before each menu load.
        /// </summary>
        public void InsertClientSnapPin()
        {
            LDException.WriteErrorLog(string.Format("Calling InsertClientSnapPin([parameters]) using  Login Crentials =>userid = {0}", modUser.UserName));
            dbMaster = DBConnection.GetDatabase(modUser);

            StringBuilder sbqry = new StringBuilder();
            string sMSG = string.Empty;
            try
            {
                // The command runs on the database DBHelper returns here, and that database is
                // left in the shared field.
                dbMaster = DBHelper.GetDatabase(modUser);
                DbCommand dbCommand = dbMaster.GetStoredProcCommand("LDINV_CLIENT.SP_UPDATECLIENTSNAP");

                dbMaster.AddInParameter(dbCommand, "P_USERID", DbType.AnsiString, modUser.UserName);
                dbMaster.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                LDException.WriteErrorLog(string.Format("Catch when InsertClientSnapPin([parameters]) using  Login Crentials =>userid = {0}", modUser.UserName));

                DALException.SendException(ex, ex.Message);
            }
            LDException.WriteErrorLog(string.Format("End InsertClientSnapPin([parameters]) using  Login Crentials =>userid = {0}", modUser.UserName));

        }

        /// <summary>
        /// Pins or unpins one menu item in the user's quick-launch list through a stored procedure;
        /// UID is passed as the menu item id.
        /// </summary>
        public void SetQuickLaunch(string UID, bool IsPined)
        {
            dbMaster = DBConnection.GetDatabase(modUser);

            DataSet returnDataSetList = null; string sMSG = string.Empty;
            try
            {
                DbCommand dbCommand = dbMaster.GetStoredProcCommand("LDINV_VMWARE.SetQuickLaunch");

                dbMaster.AddInParameter(dbCommand, "P_USERID", DbType.String, modUser.UserName);
                dbMaster.AddInParameter(dbCommand, "P_MENUITEMID", DbType.String, UID);
                // The flag is sent as an integer: true gives 1 and false gives 0.
                dbMaster.AddInParameter(dbCommand, "P_PIN", DbType.Int32, IsPined ? 1 : 0);
                int f = dbMaster.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, ex.Message);
            }
        }

        #region setup params

        /// <summary>
        /// Reads setup values for the session's firm and financial year, both taken from modUser as
        /// set by getFirmList. It returns the whole DataSet.
        /// </summary>
        public DataSet getSetupParameters()
        {
            LDException.WriteErrorLog(string.Format("getSetupParameters() using  Login Crentials =>userid = {0}", modUser.UserName));

            DataSet returnDataSetList = null;

            StringBuilder sbqry = new StringBuilder();
            try
            {
                dbMaster = DBHelper.GetDatabase(modUser);

                sbqry.AppendLine("SELECT");
                sbqry.AppendLine("SSC_SVC,");
                sbqry.AppendLine("SSC_BREAKUP,");
                sbqry.AppendLine("ISTDVM_FROM_DATE,");
                sbqry.AppendLine("ISTDVM_TO_DATE,");
                sbqry.AppendLine("OTHERELECRATES,");
                sbqry.AppendLine("OTHERLABCONATES,");
                sbqry.AppendLine("OTHERLABHTLRATE");
                sbqry.AppendLine("FROM SCM_FIRMMASTER ");
                // Both filters must match; a firm with no row for the year gives a result table
                // with no rows.
                sbqry.AppendLine("WHERE FIRMNUMBER = :P_FIRMNUMBER AND FINANCIALYEAR = :P_FINANCIALYEAR ");

                DbCommand dbselect = dbMaster.GetSqlStringCommand(Convert.ToString(sbqry));
                dbMaster.AddInParameter(dbselect, "P_FIRMNUMBER", DbType.AnsiString, modUser.FirmNumber);
                dbMaster.AddInParameter(dbselect, "P_FINANCIALYEAR", DbType.AnsiString, modUser.FinancialYear);
                returnDataSetList = dbMaster.ExecuteDataSet(dbselect);
            }
            catch (OracleException ex)
            {
                LDException.WriteErrorLog(string.Format("Catch when getSetupParameters() using  Login Crentials =>userid = {0}", modUser.UserName));

                DALException.SendException(ex, ex.Message);
            }
            LDException.WriteErrorLog(string.Format("End getSetupParameters() using  Login Crentials =>userid = {0}", modUser.UserName));

            // Only OracleException is caught above; any other exception passes to the caller
            // before this point.
            return returnDataSetList;
        }

        #endregion

        #region "get company details"

        /// <summary>
        /// Used to get the company details
        /// </summary>
        /// <returns>The return type is DataSet which returns company details information</returns>
        public DataSet getCompanyDetails()
        {
            LDException.WriteErrorLog(string.Format("getCompanyDetails() using  Login Crentials userid = {0} firmid ={1} and financialid ={2}", modUser.UserName, modUser.FirmNumber, modUser.FinancialYear));

            DataSet returnDataSetList = null;

            StringBuilder sbqry = new StringBuilder();
            try
            {
                // A fresh database is resolved from modUser on each call, so this method does not
                // depend on an earlier call's dbMaster.
                dbMaster = DBHelper.GetDatabase(modUser);

                sbqry.AppendLine("SELECT");
                sbqry.AppendLine("SCF.FIRMNAME FIRMNAME,");
                sbqry.AppendLine("SCF.ADDRESS1 ADDRESS1,");
                sbqry.AppendLine("SCF.ADDRESS2 ADDRESS2,");
                sbqry.AppendLine("SCF.CITY CITY,");
                sbqry.AppendLine("SCF.TEL TEL,");
                sbqry.AppendLine("SCF.FAX FAX,");
                sbqry.AppendLine("SCF.ADDTEL ADDTEL,");
                sbqry.AppendLine("SCF.EMAIL EMAIL,");
                sbqry.AppendLine("SCF.STNUMBER STNUMBER,");
                sbqry.AppendLine("SCF.TANNUMBER TANNUMBER,");
                sbqry.AppendLine("SCF.STCLASS STCLASS,");
                sbqry.AppendLine("SCF.COMPANYGROUP COMPANYGROUP,");
                sbqry.AppendLine("SCF.PANGIRNUMBER PANGIRNUMBER,");
                sbqry.AppendLine("SCF.SERVICETAX SERVICETAX,");
                sbqry.AppendLine("SCF.SSCNET SSCNET,");
                sbqry.AppendLine("SCF.GSTSTATE GSTSTATE");
                sbqry.AppendLine("FROM SCM_FIRMMASTER SCF");
                // Filters by firm only, unlike getSetupParameters, which also filters by financial
                // year.
                sbqry.AppendLine("WHERE SCF.FIRMNUMBER = :P_FIRMNUMBER");

                LDException.WriteErrorLog(Convert.ToString(sbqry));
                DbCommand dbCommand = dbMaster.GetSqlStringCommand(Convert.ToString(sbqry));
                dbMaster.AddInParameter(dbCommand, "P_FIRMNUMBER", DbType.AnsiString, modUser.FirmNumber);
                returnDataSetList = dbMaster.ExecuteDataSet(dbCommand);
            }
            catch (OracleException ex)
            {
                LDException.WriteErrorLog(string.Format("Catch when getCompanyDetails() using  Login Crentials userid = {0}", modUser.UserName));

                DALException.SendException(ex, ex.Message);
            }
            LDException.WriteErrorLog(string.Format("End getCompanyDetails()  using  Login Crentials =>userid = {0}", modUser.UserName));
            // Returns the full DataSet; callers read the address and tax columns from its first
            // table.
            return returnDataSetList;
        }

        #endregion

        #region "get user profile details"

        /// <summary>
        /// Used to get the user profile details based on the user name
        /// </summary>
        /// <returns>The return type is DataSet which returns user profile details information</returns>
        public DataSet getUserProfileDetails()
        {
            LDException.WriteErrorLog(string.Format("getUserProfileDetails()  using  Login Crentials =>userid = {0}", modUser.UserName));

            DataSet returnDataSetList = null;
            try
            {
                StringBuilder sbqry = new StringBuilder();
                // LIKE treats any % or _ in the user name as wildcards; with none present it
                // behaves as an equality test.
                sbqry.AppendLine("SELECT USERID,FIRMNUMBER FROM SCM_EMPLOYEEMASTER WHERE USERID LIKE :P_USERID AND FIRMNUMBER = :P_FIRMNUMBER");
                // Uses dbMaster as an earlier method left it, so it needs a prior call such as
                // getCompanyDetails or getSetupParameters on this instance.
                DbCommand dbCommand = dbMaster.GetSqlStringCommand(Convert.ToString(sbqry));
                dbMaster.AddInParameter(dbCommand, "P_USERID", DbType.String, modUser.UserName);
                dbMaster.AddInParameter(dbCommand, "P_FIRMNUMBER", DbType.AnsiString, modUser.FirmNumber);
                returnDataSetList = dbMaster.ExecuteDataSet(dbCommand);
            }
            catch (OracleException ex)
            {
                LDException.WriteErrorLog(string.Format("Catch getUserProfileDetails()  using  Login Crentials =>userid = {0}", modUser.UserName));

                DALException.SendException(ex, ex.Message);
            }
            LDException.WriteErrorLog(string.Format("End getUserProfileDetails()  using  Login Crentials =>userid = {0}", modUser.UserName));
            return returnDataSetList;
        }


        #endregion


        /// <summary>
        /// Tests whether a connection opens with the given credentials and data source. It returns
        /// true whenever no exception escapes, and sends an OracleException on with a generic
        /// reachability message.
        /// </summary>
        public bool CheckRakshakConnection(string UserName, string Password, string DataSource)
        {
            OracleConnection conn = null;
            try
            {
                // Connection string is assembled directly from the three arguments into Data
                // Source, User Id and Password keys.
                string connectionString = string.Format("Data Source={0};User Id={1};Password={2};", DataSource, UserName, Password);
                conn = new OracleConnection(connectionString);
                conn.Open();

                // Closes right after a successful open, because only reachability is being tested.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
            catch (OracleException ex)
            {
                DALException.SendException(ex, "Database can not be reached.");
            }
            finally
            {
                // Closes the connection on every exit path if it is still open, including after an
                // exception during use.
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                }
            }

            // A false result is never returned; failure shows up only through the exception
            // handling above.
            return true;
        }


    }
}
