/*
 * Data access for trial-balance reports. It covers a financial summary and a multi-firm trial
 * balance computed by finadetails, a list of other users' firms with their latest transaction
 * date, and the latest run details of the current user's account data. The constructor opens a
 * connection on Ldclass. The first three methods pass or use that Ldclass and close it with
 * DBConnection.Kill in their finally blocks, while getRunDateTimeDetails queries through the
 * Enterprise Library database instead. Errors reported in Ldclass.gcErrormessage are raised as
 * exceptions, and both report methods record an OptionHistory entry under "BusinessLink".
 */
#region using

using System;
using System.Text;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.ServiceModel;
using Msg = DAL.DALException;
using Velmera;
using Ldmasters;
using financialsummary;

#endregion

namespace DAL
{
    public class DALTrialBalance
    {
        #region global variables
        Database db = null;
        String errorMessage;
        private Velmera.ldclasslibrary Ldclass = null;
        private System.Data.Common.DbCommand DBCursor = null;
        private Model.modUser _CurrentUser;
        private Model.modUser CurrUserObj
        {
            get { return _CurrentUser; }
            set { _CurrentUser = value; }
        }
        #endregion

        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public DALTrialBalance(Model.modUser vCurrUserObj)
        {
            Ldclass = new Velmera.ldclasslibrary();//load class library
            CurrUserObj = vCurrUserObj;
            // Opens the connection for this user on Ldclass, with true as the third argument; the
            // returned message is discarded.
            DBConnection.Initconnection(CurrUserObj, Ldclass, true);//initialize connections
        }
        #endregion

        /// <summary>
        /// func for financial summary happind in DAL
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
        /// <param name="tcExchangecode"></param>
        /// <param name="tnEntirebranch"></param>
        /// <param name="tcBranchcode"></param>
        /// <param name="tcFirmFilter"></param>
        /// <param name="tnEntireZone"></param>
        /// <param name="tcZoneFilter"></param>
        /// <param name="tnEntireRegion"></param>
        /// <param name="tcRegionFilter"></param>
        /// <param name="ShowMsg"></param>
        /// <returns></returns>
        public System.Data.DataTable getFinancialsummary(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, bool ShowMsg = true)
        {
            DataTable Result = null;
            try
            {
                Result = new DataTable();
                finadetails financials = new financialsummary.finadetails();
                // Passes every filter on unchanged, together with this instance's Ldclass and
                // fresh Ldmasters and LdAddon library objects; the new DataTable created just
                // above is replaced by this result.
                Result = financials.getFinancialsummary(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion, tcRegionFilter, Ldclass, new Ldmasters.ldclasslibrary(), new LdAddon.ldclasslibrary());
                errorMessage = Ldclass.gcErrormessage;
                // finadetails reports failure through Ldclass.gcErrormessage, so the text is
                // checked and thrown before any history entry is written.
                if (ErrorHelper.HasError(errorMessage))
                    throw new Exception(errorMessage);
                string strRemark = "Financial Summary Done";
                int moduleId = 200;
                // Angle selection 134 changes only the history remark to the recalculation text;
                // the module id is 200 in both cases.
                if (tnAngleselection == 134)
                {
                    strRemark = "Financial Summary Recal done";
                    moduleId = 200;
                }
                dalLDClassLibrary optionhistory = new dalLDClassLibrary(CurrUserObj);
                optionhistory.OptionHistory("BusinessLink", strRemark, moduleId);
                errorMessage = Ldclass.gcErrormessage;
                bool hasError = ErrorHelper.HasError(errorMessage);
                // When ShowMsg is true (the default), an empty result sends "Result not found" as
                // a message. When it is false, the empty table is returned without any message.
                if (ShowMsg && Result.Rows.Count <= 0)
                    Msg.SendMessage("Result not found");
                return Result;
            }
            finally
            {
                // Closes the Ldclass connection on success and on failure alike.
                DBConnection.Kill(Ldclass);
            }
        }

        /// <summary>
        /// func for multi firm trial happening in DAL
        /// </summary>
        /// <param name="tnDatasessionid"></param>
        /// <param name="tdStartdate"></param>
        /// <param name="tdEnddate"></param>
        /// <param name="tnAngleselection"></param>
        /// <param name="tcDbfalias"></param>
        /// <param name="tcBackend"></param>
        /// <param name="tcHavingfilter"></param>
        /// <param name="tnGreaterthanzero"></param>
        /// <param name="tcMainstring"></param>
        /// <param name="tcSubstring"></param>
        /// <param name="tcProductfilter"></param>
        /// <param name="tcFirmFilter"></param>
        /// <param name="tnEntireZone"></param>
        /// <param name="tcZoneFilter"></param>
        /// <param name="tnEntireRegion"></param>
        /// <param name="tcRegionFilter"></param>
        /// <param name="tnEntirebranch"></param>
        /// <param name="tcBranchFilter"></param>
        /// <returns></returns>
        public System.Data.DataTable getMultiFirmTrial(int tnDatasessionid, DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter, int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, int tnEntirebranch, string tcBranchFilter)
        {
            DataTable Result = null;
            try
            {
                Result = new DataTable();
                finadetails financials = new financialsummary.finadetails();
                // mulfinbalance receives this instance's Ldclass, which carries the connection
                // opened in the constructor.
                Result = financials.mulfinbalance(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection, tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, Ldclass);
                errorMessage = Ldclass.gcErrormessage;
                if (ErrorHelper.HasError(errorMessage))
                    throw new Exception(errorMessage);
                string strRemark = "Multi Firm Trial Balance";
                string tcModuleName = "BusinessLink";
                // Logged under module id 1136 with the remark "Multi Firm Trial Balance".
                int moduleId = 1136;
                dalLDClassLibrary optionhistory = new dalLDClassLibrary(CurrUserObj);
                optionhistory.OptionHistory(tcModuleName, strRemark, moduleId);
                // Here an empty result is an error and is thrown as an exception, unlike
                // getFinancialsummary, where it can be suppressed.
                if (Result.Rows.Count <= 0)
                    throw new Exception("Result not found");
                return Result;
            }
            finally
            {
                DBConnection.Kill(Ldclass);
            }
        }

        /// <summary>
        /// func for multi firm details happening in DAL
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable getMultiFirmDetails()
        {
            System.Data.DataTable Result = null;
            try
            {
                // Joins account details to the user, firm, branch, zone and region masters. Every
                // joined row must be active, and users, firms, zones, branches and regions must
                // share one masterid.
                string tcQry = "select F.regionname RegionName, E.firmdescription FirmDescription, ";
                tcQry += "E.firmnumbercode FirmNumber, B.username Login, A.financialyear FinancialYear, TO_CHAR(max(A.transactiondate), 'dd/mm/yyyy') FinancialYearLastDate ";
                tcQry += "from accountdetail A, userdetail B, adm_mst_tzone C, adm_mst_tbranch D, adm_mst_tfirm E, adm_mst_tregion F";
                tcQry += " Where A.activeflag=0 and B.activeflag=0 and C.activeflag=0 and D.activeflag=0 and E.activeflag=0 and F.activeflag=0";
                tcQry += " and A.firmnumber=E.firmnumbercode and D.branchcode=E.branchcode and C.zonecode=D.zonecode and F.regioncode=C.regioncode";
                tcQry += " and A.firmnumber=B.firmnumber and A.financialyear=B.finyear and A.masterid=B.masterid and B.masterid=E.masterid and E.masterid=C.masterid";
                tcQry += " and C.masterid=D.masterid and D.masterid=F.masterid";
                // Only other users are listed, since the current user is excluded, and only the
                // current financial year is read; quotes in both values are doubled.
                tcQry += " and B.username<>'" + (CurrUserObj.UserName ?? string.Empty).Replace("'", "''") + "'";
                tcQry += " and A.financialyear='" + (CurrUserObj.FinancialYear ?? string.Empty).Replace("'", "''") + "'";
                // Grouping by region, firm, user and year gives one row per login, with the latest
                // transaction date formatted as dd/mm/yyyy, ordered by region and firm.
                tcQry += " group by F.regionname, E.firmdescription, E.firmnumbercode, B.username, A.financialyear ";
                tcQry += " order by F.regionname, E.firmdescription";
                // Unlike the other query methods, this one runs its SQL through Ldclass rather
                // than db.
                Result = Ldclass.Ld_Datatable(tcQry);
                errorMessage = Ldclass.gcErrormessage;                
                // The current gcErrormessage is passed to WriteToErrorLog on every call, before it
                // is checked.
                Ldclass.WriteToErrorLog(Ldclass.gcErrormessage, "", "getMultiFirmDetails", Ldclass.gcFirmnumber, Ldclass.gcUserid, "");
                if (ErrorHelper.HasError(errorMessage))
                    throw new Exception(errorMessage);
                return Result;
            }
            finally
            {
                DBConnection.Kill(Ldclass);
            }
        }

        /// <summary>
        /// Returns one row holding the latest transaction date, run time and record count in
        /// accountdetail for the current firm, user and financial year. Aggregates without GROUP BY
        /// always yield exactly one row, with nulls when nothing matches.
        /// </summary>
        public System.Data.DataTable getRunDateTimeDetails()
        {
            DataSet ds = null;
            try
            {
                StringBuilder sbQuery = new StringBuilder();
                //connect to database
                db = DBHelper.GetDatabase(CurrUserObj);
                //query string
                sbQuery.Append(String.Format(@"SELECT   max(transactiondate) transactiondate,
                                                        max(rundatetime) rundatetime,
                                                        max(noofrecord) noofrecord
                                                FROM    accountdetail 
                                                WHERE   firmnumber='{0}'
                                                and     username='{1}'
                                                and     financialyear='{2}' ", (CurrUserObj.FirmNumber ?? string.Empty).Replace("'", "''"), (CurrUserObj.UserName ?? string.Empty).Replace("'", "''"), (CurrUserObj.FinancialYear ?? string.Empty).Replace("'", "''")));
                //execute query
                System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(Convert.ToString(sbQuery));
                // Runs through the Enterprise Library database, so Ldclass and its connection are
                // not touched here.
                ds = db.ExecuteDataSet(cmd);               
            }
            finally
            {
                if (DBCursor != null)
                    DBCursor.Dispose();
            }
            // The caller receives only the first table of the result.
            return ds.Tables[0];
        }        
    }
}
