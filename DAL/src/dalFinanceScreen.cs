/*
 * Serves the finance statement screen by fetching client lists, financial statements, account
 * lists and firm numbers for the logged-in user. Five of its ten public methods hand their work to
 * a financestmt object together with the one ldclasslibrary instance built in the constructor.
 * Afterwards they read its gcErrormessage and turn any error ErrorHelper finds into an exception.
 * Four other methods run SQL text directly through the Enterprise Library Database held in oraDB
 * and dispose the command afterwards. Every method that touches the library object calls
 * DBConnection.Kill on it in finally, whether the call succeeds or throws. Three of them also
 * write an option history entry through dalLDClassLibrary.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using financialstatement;
using Oracle.ManagedDataAccess.Client;
using Velmera;
namespace DAL
{
    /// <summary>
    /// This is the data access class to handle Financial Header/Details data
    /// </summary>
    public class dalFinanceScreen
    {
        /// <summary>
        /// This variable holds a reference of the oraDB
        /// </summary>
        private Database oraDB;
        //'* initialization
        public dalFinanceScreen(modUser currUser)
        {            
            // The stored user supplies FinancialYear and is handed to dalLDClassLibrary.
            // GetFinancialstatement changes FinancialYear on this same object for the length of
            // one call and puts the saved value back before it returns or throws.
            _CurrentUser = currUser;
            // oraDB serves only the methods that run SQL text themselves. The financestmt calls go
            // through velmeraclass instead.
            this.oraDB = DBHelper.GetDatabase(_CurrentUser);
            // One library object per instance is set up by Initconnection below and passed into
            // every financestmt call. Each method then reads it for gcErrormessage, so a call's
            // error state lives on this shared object.
            velmeraclass = new ldclasslibrary();
            // The final true is the allow-open-connection flag, per the comment on this call in
            // getProfileSettingDetails.
            string ls_ConnectionstrResult = DBConnection.Initconnection(_CurrentUser, velmeraclass, true);
        }
        //'* end

        ///<summary>
        ///variabledeclration
        ///</summary>
        private modUser _CurrentUser;
        /// <summary>
        /// Assigned once in the constructor and never replaced. Every method therefore works with
        /// the same library object and its error text.
        /// </summary>
        ldclasslibrary velmeraclass = null;
        ///<summary>
        ///End
        ///</summary>

        /// <summary>
        /// This method loads the data from the financial..getclientlist
        /// and return the datatable on successful completion
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="tnDatasessionid"></param>
        /// <param name="tcDbfalias"></param>
        /// <param name="OrderCriteria"></param>
        /// <param name="tcMainstring"></param>
        /// <param name="tcSubstring"></param>
        /// <param name="tcBackend"></param>
        /// <returns></returns>
        public DataTable getClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string OrderCriteria, string tcMainstring, string tcSubstring, string tcBackend)
        {
            // The try has no catch. Exceptions from the library or from the error check reach the
            // caller, and the finally still releases velmeraclass.
            try
            {
                DataTable dtClients = new DataTable();
                financestmt objFinance = new financestmt();

                //To get the ClientList Data
                dtClients = objFinance.getClientlisttable(tnAngleselection,
                                                        tnDatasessionid,
                                                        tcDbfalias,
                                                        OrderCriteria,
                                                        tcMainstring,
                                                        tcSubstring,
                                                        tcBackend,
                                                        velmeraclass);

                // OrderCriteria is compared with the enum member's name as text. Only the exact
                // strings OrderbyClientcode or OrderbyClientname cause a sort. Any other value,
                // null included, keeps the row order the library returned.
                if (OrderCriteria == Convert.ToString(object_Cl.LOEnumarationvariables.GridClientcriteria.OrderbyClientcode))
                {
                    // The sort expression is the enum name itself, so the returned table needs a
                    // column with that name or DataView rejects the sort. ToTable then copies the
                    // rows in sorted order into a new table, which replaces the unsorted one.
                    dtClients.DefaultView.Sort = Convert.ToString(object_Cl.LOEnumarationvariables.GridClientcriteria.OrderbyClientcode);
                    dtClients = dtClients.DefaultView.ToTable();
                }
                else if (OrderCriteria == Convert.ToString(object_Cl.LOEnumarationvariables.GridClientcriteria.OrderbyClientname))
                {
                    dtClients.DefaultView.Sort = Convert.ToString(object_Cl.LOEnumarationvariables.GridClientcriteria.OrderbyClientname);
                    dtClients = dtClients.DefaultView.ToTable();
                }

                // The library reports failure through gcErrormessage, and that text is only
                // checked after sorting. When ErrorHelper finds an error, the exception replaces
                // the table and nothing is returned.
                string ls_ErrorMessage = velmeraclass.gcErrormessage;
                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);

                return dtClients;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }

        /// <summary>
        /// This method loads the data from the financial..getFinancestatement
        /// and return the dataset on successful completion
        /// </summary>
        /// <param name="tdStartdate"></param>
        /// <param name="tdEnddate"></param>
        /// <param name="tnIgnorefirmnumber"></param>
        /// <param name="tnAngleselection"></param>
        /// <param name="tnDatasessionid"></param>
        /// <param name="tcBackend"></param>
        /// <param name="tcDbfalias"></param>
        /// <param name="tcMainstring"></param>
        /// <param name="tcSubstring"></param>
        /// <param name="tnIgnorestartdate"></param>
        /// <param name="tnIgnoreExchange"></param>
        /// <param name="tnParticularexchange"></param>
        /// <param name="tcExchangecode"></param>
        /// <param name="tnParticularbranch"></param>
        /// <param name="tcBranchcode"></param>
        /// <param name="tcFirmFilter"></param>
        /// <param name="tnEconfirmFlag"></param>
        /// <param name="tnPrintacctwithouttran"></param>
        /// <param name="tcPreFinYear"></param>
        /// <param name="tnShowLedgerDetails"></param>
        /// <returns></returns>
        public DataSet GetFinancialstatement(DateTime tdStartdate,
                                             DateTime tdEnddate,
                                             int tnIgnorefirmnumber,
                                             int tnAngleselection,
                                             int tnDatasessionid,
                                             string tcBackend,
                                             string tcDbfalias,
                                             string tcMainstring,
                                             string tcSubstring,
                                             int tnIgnorestartdate,
                                             int tnIgnoreExchange,
                                             int tnParticularexchange,
                                             string tcExchangecode,
                                             int tnParticularbranch,
                                             string tcBranchcode,
                                             string tcFirmFilter,
                                             int tnEconfirmFlag,
                                             int tnPrintacctwithouttran,
                                             string tcPreFinYear,int tnShowLedgerDetails = 0)
        {

            // The user's own year is saved before anything can change it, so the success path and
            // the finally block can both restore it.
            string ls_finYear = _CurrentUser.FinancialYear;
            try
            {
                // A null or blank tcPreFinYear, or one equal to the current year, leaves the
                // connection untouched. Otherwise the user's year is switched and Initconnection
                // reinitialises velmeraclass under it. Example: with current year A and
                // tcPreFinYear B, the statement query runs under B, and both year fields are set
                // back to A before the method ends.
                if (!string.IsNullOrWhiteSpace(tcPreFinYear))
                {
                    if (tcPreFinYear != _CurrentUser.FinancialYear)
                    {
                        string tcRequestDatasting = _CurrentUser.DataString;
                        _CurrentUser.FinancialYear = tcPreFinYear;
                        string ls_ConnectionstrResult = DBConnection.Initconnection(_CurrentUser, velmeraclass, true);
                    }
                }

                DataSet dsFeatureList = new DataSet();
                string ls_LowerFilter = velmeraclass.Loginoperatorfilter("client1", "msts_client", 1, false);
                // Every parameter of this method is passed on. velmeraclass sits between
                // tcFirmFilter and tnEconfirmFlag in the library's parameter order, so any new
                // parameter has to match that order.
                financestmt objFinancestmt = new financestmt();
                //Get the Financial Header & details
                dsFeatureList = objFinancestmt.getFinancialstatement(tdStartdate,
                                                                 tdEnddate,
                                                                 tnIgnorefirmnumber,
                                                                 tnAngleselection,
                                                                 tnDatasessionid,
                                                                 tcBackend,
                                                                 tcDbfalias,
                                                                 tcMainstring,
                                                                 tcSubstring,
                                                                 tnIgnorestartdate,
                                                                 tnIgnoreExchange,
                                                                 tnParticularexchange,
                                                                 tcExchangecode,
                                                                 tnParticularbranch,
                                                                 tcBranchcode,
                                                                 tcFirmFilter,
                                                                 velmeraclass,
                                                                 tnEconfirmFlag,
                                                                 tnPrintacctwithouttran,
                                                                 tnShowLedgerDetails);

                
                // Resetting the year here, before the history call, means dalLDClassLibrary is
                // built from the user's own year rather than tcPreFinYear.
                velmeraclass.gcFinancialyear = ls_finYear;
                _CurrentUser.FinancialYear = ls_finYear;
                // The error text is read now but thrown only after the history entry is written.
                // The entry is therefore recorded even for runs the library reported as failed.
                string ls_ErrorMessage = velmeraclass.gcErrormessage;
                
                string option_history = "Process Completed";
                int expopt = 1903;
                dalLDClassLibrary objOption = new dalLDClassLibrary(_CurrentUser);
                objOption.OptionHistory("financenode/datalayer/DalAddUpProcess.cs", option_history, expopt);

                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);
                return dsFeatureList;
            }
            finally
            {
                // This runs even when the statement call throws, so the shared user object and
                // velmeraclass are not left on tcPreFinYear once the method ends.
                velmeraclass.gcFinancialyear = ls_finYear;
                _CurrentUser.FinancialYear = ls_finYear;
                DBConnection.Kill(velmeraclass);
            }
        }


        public DataSet GetFinancialstatement(FinancialGridFilter fgf)
        {
            try
            {
                DataSet returnValue = new DataSet();
                string ls_ErrorMessage = velmeraclass.gcErrormessage;
                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);

                return returnValue;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }

        /// <summary>
        /// This method loads the Accounts data from the financeview
        /// and return the datatable on successful completion
        /// </summary>
        /// <param name="strFilterCriteria"></param>
        /// <returns></returns>
        public DataTable getAccounts(string strFilterCriteria)
        {
            DataTable dtgetAccounts = null;

            try
            {
                financestmt objFinance = new financestmt();
                // Uses the same library routine as getClientlisttable with fixed arguments:
                // selection 50, session 0, alias client1 and order text Account. strFilterCriteria
                // is passed as the main string. No reordering is applied to the result.
                dtgetAccounts = objFinance.getClientlisttable(50, 0, "client1", "Account", strFilterCriteria, "", "", velmeraclass);
                return dtgetAccounts;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }

        /// <summary>
        /// This method to pass query 
        /// and return the dataset on successful completion
        /// </summary>
        /// <param name="strQuery"></param>
        /// <returns></returns>
        public DataSet getAccountsAccCriteria(string strQuery)
        {
            // Runs the caller's SQL text unchanged on oraDB rather than through velmeraclass, so
            // there is no Kill here and gcErrormessage plays no part. Failures come back as
            // exceptions from ExecuteDataSet.
            DataSet getAccounts = new DataSet();
            DbCommand dbCommand = null;
            try
            {
                dbCommand = oraDB.GetSqlStringCommand(strQuery);
                // The command goes by ref to DBHelper.AddCursor with the name TmpSet before
                // execution, the same step every direct query in this class takes.
                DBHelper.AddCursor(ref dbCommand, "TmpSet");
                getAccounts = oraDB.ExecuteDataSet(dbCommand);
            }
            finally
            {
                // dbCommand stays null if GetSqlStringCommand throws. The check stops the finally
                // from raising a second exception on top of the first.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return getAccounts;
        }

        /// <summary>
        /// This method loads the data from the financial..getClientsubinfo
        /// and return the datatable on successful completion
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="tnDatasessionid"></param>
        /// <param name="tcDbfalias"></param>
        /// <param name="tcMainstring"></param>
        /// <param name="tcSubstring"></param>
        /// <param name="tcBackend"></param>
        /// <returns></returns>
        public DataTable getClientSubInfo(Int32 tnAngleselection,
                                           Int32 tnDatasessionid,
                                           string tcDbfalias,
                                           string tcMainstring,
                                           string tcSubstring,
                                            string tcBackend)
        {
            try
            {
              
                DataTable dtClients = new DataTable();
                financestmt objFinance = new financestmt();

                // tcDbfalias, the two filter strings and velmeraclass go to
                // getClientsubInformation. Unlike getClientlisttable, no sort is applied, so rows
                // come back in the library's order.
                dtClients = objFinance.getClientsubInformation(tnAngleselection,
                                                        tnDatasessionid,
                                                        tcDbfalias,
                                                        tcMainstring,
                                                        tcSubstring,
                                                        velmeraclass);

                // The history entry is written before the error check, so it is recorded even when
                // the library flagged the run as failed.
                string option_history = "Process Completed";
                int expopt = 1903;
                dalLDClassLibrary objOption = new dalLDClassLibrary(_CurrentUser);
                objOption.OptionHistory("financenode/datalayer/DalAddUpProcess.cs", option_history, expopt);

                string ls_ErrorMessage = velmeraclass.gcErrormessage;
                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);

                return dtClients;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }

        /// <summary>
        /// This method loads the FirmNumbers from the FT_FT_T_FIRM
        /// and return the dataset on successful completion
        /// </summary>
        /// <param name="ClientCode"></param>
        /// <returns></returns>
        public DataSet getFirmNumbers(string ClientCode)
        {
            DataSet dsFirm = new DataSet();
            DbCommand dbCommand = null;
            StringBuilder strQuery = new StringBuilder();
            try
            {
                // Returns every row of vw_Firmdetail, with a constant '0' column f ahead of the
                // firm number and name.
                strQuery.Append(string.Format(@"select   '0' f,FirmNumber,FirmName  From vw_Firmdetail", ClientCode));
                dbCommand = oraDB.GetSqlStringCommand(Convert.ToString(strQuery));
                DBHelper.AddCursor(ref dbCommand, "TmpSet");
                dsFirm = oraDB.ExecuteDataSet(dbCommand);
            }
            finally { if (dbCommand != null) dbCommand.Dispose(); }
            return dsFirm;
        }

        /// <summary>
        /// This method loads the data from the FT_T_rpt_financestmt with userrequest
        /// and return the dataset on successful completion
        /// </summary>
        /// <param name="strQuery"></param>
        /// <returns></returns>
        public DataSet getFinalSumAccCriteria(string strQuery)
        {
            // Same pattern as getAccountsAccCriteria: the caller's SQL runs on oraDB, and the
            // command is disposed whether or not execution succeeds.
            DataSet objDataset = new DataSet();
            DbCommand objDbCommand = null;
            try
            {
                objDbCommand = oraDB.GetSqlStringCommand(strQuery);
                DBHelper.AddCursor(ref objDbCommand, "TmpSet");
                objDataset = oraDB.ExecuteDataSet(objDbCommand);
            }
            finally
            {
                if (objDbCommand != null)
                {
                    objDbCommand.Dispose();
                }
            }

            return objDataset;
        }

        /// <summary>
        /// This method loads the FirmNumber for all except the current firm
        ///  and return the dataset on successful completion
        /// </summary>
        /// <returns></returns>
        public DataSet getFirmWithoutCurrent()
        {
            DataSet dsFirm = new DataSet();
            DbCommand dbCommand = null;
            StringBuilder strQuery = new StringBuilder();
            try
            {
                // The current firm number is placed inside quotes, so firm_no is compared as text.
                // The result holds the number of every other firm, one per row.
                strQuery.Append(string.Format(@"select  firm_no from firm where firm_no != '{0}'", _CurrentUser.FirmNumber));
                dbCommand = oraDB.GetSqlStringCommand(Convert.ToString(strQuery));
                DBHelper.AddCursor(ref dbCommand, "TmpSet");
                dsFirm = oraDB.ExecuteDataSet(dbCommand);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            return dsFirm;
        }
        /// <summary>
        /// This method loads the data from the financial..getclientsegactivate
        /// and return the datatable on successful completion
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="tnDatasessionid"></param>
        /// <param name="tcDbfalias"></param>
        /// <param name="tcMainstring"></param>
        /// <param name="tcSubstring"></param>
        /// <param name="tcBackend"></param>
        /// <param name="tdStartdate"></param>
        /// <param name="tdEnddate"></param>
        /// <returns></returns>
        public DataTable getclientsegactivate(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring,
                                            string tcBackend, DateTime tdStartdate, DateTime tdEnddate,Int32 tnEconfirmFlag ,Int32 tnPrintacctwithouttran,int tnOnlyactiveclients = 0)
        {
            try
            {
                DataTable dtgetclientsegactivate = new DataTable();
                financestmt objFinance = new financestmt();
                // This empty string and the fixed 0 before it fill two library parameters that
                // this method does not expose.
                string ls_latestdate = string.Empty;

                // Each date is formatted as yyyy-MM-dd and parsed back, which drops the time of
                // day: a start value at 15:30 becomes midnight of the same day. The en-US culture
                // on the parse keeps the result independent of the server's culture.
                dtgetclientsegactivate = objFinance.getClientsegactivate(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring,
                                                tcBackend, velmeraclass, DateTime.ParseExact(tdStartdate.ToString("yyyy-MM-dd"), "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US")), DateTime.ParseExact(tdEnddate.ToString("yyyy-MM-dd"), "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US")), 0, ls_latestdate,tnEconfirmFlag,tnPrintacctwithouttran,tnOnlyactiveclients);

                // As in getClientSubInfo, the history entry comes before the error check and is
                // written whether or not the library reported an error.
                string option_history = "Process Completed";
                int expopt = 1903;
                dalLDClassLibrary objOption = new dalLDClassLibrary(_CurrentUser);
                objOption.OptionHistory("financenode/datalayer/DalAddUpProcess.cs", option_history, expopt);

                string ls_ErrorMessage = velmeraclass.gcErrormessage;
                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);

                return dtgetclientsegactivate;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }

    }
}
