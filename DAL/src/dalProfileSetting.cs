/*
 * Reads and maintains the current user's row in finance.usrddlprofile, picked by the firm number
 * and user name of the modUser given to the constructor. getProfileSettingDetails reads the row
 * through the private profile query. When no row exists, it inserts a default row and reads again.
 * UpdateProfileSettingDetails rewrites three columns of that row. Reads and the update go through
 * the ldclasslibrary object set up in the constructor, while the insert uses an Enterprise Library
 * Database fetched at insert time. Each of the four methods calls DBConnection.Kill on the library
 * object in finally, which is why the getter initialises it again before its second read.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Model;
using Velmera;

namespace DAL
{
    /// <summary>
    /// This class is used to get the financial information
    /// </summary>
   public class dalProfileSetting
   {
        /// <summary>
       /// Establish connection to a Data source
        /// </summary>
       private Database oraDB;

        ///<summary>
        ///variabledeclration
        ///</summary>
        string ls_strsql;
        /// <summary>
        /// Supplies the FirmNumber and UserName that every query in this class uses to pick the
        /// profile row. It is also handed to dalLDClassLibrary for history entries.
        /// </summary>
        modUser CurrUserObj;
        /// <summary>
        /// Shared by all four methods for queries and for reading gcErrormessage after each one.
        /// </summary>
        ldclasslibrary velmeraclass = null;
        ///<summary>
        ///End
        ///</summary>
        public dalProfileSetting(modUser vCurrUserObj)
        {
            velmeraclass = new ldclasslibrary();
            CurrUserObj = vCurrUserObj;
            // The final true is the allow-open-connection flag described in the comment inside
            // getProfileSettingDetails.
            string ls_ConnectionstrResult = DBConnection.Initconnection(CurrUserObj, velmeraclass, true);
        }
        
        /// <summary>
        /// This method loads the data from the usrddlprofile
        /// and return the datatable on successful completion
        /// </summary>
        /// <returns></returns>
        DataTable profile()
        {
            DataTable ldt_Result = new DataTable();
            string ls_strsql = string.Empty;
            try
            {
                // Returns every usrddlprofile column plus four empty text columns: oprname,
                // branchname, firmname and oprgroupname. The left joins below keep the profile row
                // even when no matching firm, branch, operator or folder exists.
                ls_strsql = @"select usrddlprofile.* ,'' oprname,'' branchname,'' firmname,'' oprgroupname from finance.usrddlprofile";
                ls_strsql += @" left join firm on firm.firm_no=usrddlprofile.firm_no";
                ls_strsql += @" left join branch on branch.branch_code=usrddlprofile.prbr_code";
                ls_strsql += @" left join operator on operator.opr_id=usrddlprofile.opr_id";
                ls_strsql += @" left join folder on folder.folder_code=usrddlprofile.opr_folder";
                // Restricts the result to the current user's firm and operator id. This gives the
                // row set that getProfileSettingDetails tests for emptiness.
                ls_strsql = ls_strsql + @" where usrddlprofile.firm_no='" + CurrUserObj.FirmNumber + @"'";
                ls_strsql = ls_strsql + @" and  usrddlprofile.opr_id='" + CurrUserObj.UserName + @"'";
                ldt_Result = velmeraclass.Ld_Datatable(ls_strsql);

                //'calling the OptionHistory sub-routine of dalLDClassLibrary class
                string ls_ErrorMessage = velmeraclass.gcErrormessage;
                // The error text is captured before the history entry is written and thrown after
                // it, so the entry is recorded on failure too.
                string expln = "financenode/datalayer/clsProfileSetting.vb(sub:profile)";
                int expopt = 5555;
                dalLDClassLibrary objOption = new dalLDClassLibrary(CurrUserObj);
                objOption.OptionHistory("financenode/datalayer/DalAddUpProcess.cs", expln, expopt);

                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);

                return ldt_Result;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }
        
        /// <summary>
        /// This method loads the data from the profile() method
        /// and return the datatable on successful completion
        /// </summary>
        /// <returns></returns>
        public DataTable getProfileSettingDetails() 
        {
            DataTable dtProfile = new DataTable();
            string ls_strsql = string.Empty;
            int ln_profile = 0;
            try
            {
                //'calls the profile() mehod
                dtProfile = profile();
                // Zero rows means the user has no profile yet, so a default one is inserted
                // instead of returning an empty table. If the insert reports any count other than
                // 1, the empty table from the first read is returned.
                if (dtProfile.Rows.Count <= 0)
                {
                    //'calls the InsertProfileSettingDetails[ To InSert the Profile Settings Details] method
                    ln_profile = InsertProfileSettingDetails();
                    if(ln_profile==1)
                    {
                        //'calls the InitConnection(ByVal grsUser As User, ByVal moCommLib As LdAddon.ldclasslibrary, ByVal lbAllowOpenConnection As Boolean) method from DBConnection class
                        string ls_ConnectionstrResult = DBConnection.Initconnection(CurrUserObj, velmeraclass, true);
                        //'calls the profile() mehod
                        dtProfile = profile();
                    }
                }
                return dtProfile;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }

        /// <summary>
        /// This method used to update the global
        /// osonly,onmarket,email info
        /// </summary>
        /// <param name="tcGlobalosonly"></param>
        /// <param name="tcGlobalonmarket"></param>
        /// <param name="tcemail"></param>
        /// <returns></returns>
        public Int32 UpdateProfileSettingDetails(string tcGlobalosonly, string tcGlobalonmarket,string tcemail)
        {
            string ls_strsql = string.Empty;
            Int32 lnresults = 0;
            try
            {
                ls_strsql += @" Update finance.usrddlprofile";
                // Nulls become empty strings and each single quote is doubled, so every value
                // stays one SQL literal: a'b is sent as 'a''b'. Only these three values get this
                // treatment.
                ls_strsql = ls_strsql + @" set globalosonly='" + (tcGlobalosonly ?? string.Empty).Replace("'", "''") + @"',";
                ls_strsql = ls_strsql + @" globalonmarket='" + (tcGlobalonmarket ?? string.Empty).Replace("'", "''") + @"',";
                ls_strsql = ls_strsql + @" email='" + (tcemail ?? string.Empty).Replace("'", "''") + @"'";
                ls_strsql = ls_strsql + @" where usrddlprofile.firm_no='" + CurrUserObj.FirmNumber + @"'";
                ls_strsql = ls_strsql + @" and  usrddlprofile.opr_id='" + CurrUserObj.UserName + @"'";
                // The statement goes through Ld_Datatable like the reads. Failure is detected
                // afterwards from gcErrormessage, not from the returned table.
                DataTable ldt_Result = velmeraclass.Ld_Datatable(ls_strsql);

                //'calling the OptionHistory sub-routine of dalLDClassLibrary class
                string ls_ErrorMessage = velmeraclass.gcErrormessage;
                string expln = "financenode/datalayer/clsProfileSetting.vb(sub:UpdateProfileSettingDetails)";
                int expopt = 5555;
                dalLDClassLibrary objOption = new dalLDClassLibrary(CurrUserObj);
                objOption.OptionHistory("financenode/datalayer/DalAddUpProcess.cs", expln, expopt);

                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);
            }
            finally { DBConnection.Kill(velmeraclass); }
            // Returns 1 whenever no exception was thrown. The value does not reflect how many rows
            // the update matched, including none.
            return lnresults = 1;
        }

        /// <summary>
        /// This method is used To InSert the Profile Settings Details
        /// </summary>
        /// <returns></returns>
        public Int32 InsertProfileSettingDetails()
        {
            string ls_ProfileSettingQuery = string.Empty;
            Int32 Insertprofilesetting = 0;
            DbCommand objDbCommand = null;
            try
            {
                ls_ProfileSettingQuery += @" Insert into finance.usrddlprofile";
                ls_ProfileSettingQuery = ls_ProfileSettingQuery + @" (profilename,";
                ls_ProfileSettingQuery += @" displayname,";
                ls_ProfileSettingQuery += @" Selectrow,";
                ls_ProfileSettingQuery += @" pageno,";
                ls_ProfileSettingQuery += @" isbio,";
                ls_ProfileSettingQuery += @" Channel,";
                ls_ProfileSettingQuery += @" channelincl,";
                ls_ProfileSettingQuery += @" Firm_no,";
                ls_ProfileSettingQuery += @" OPR_ID,";
                ls_ProfileSettingQuery += @" industry,";
                ls_ProfileSettingQuery += @" exchange,";
                ls_ProfileSettingQuery += @" segment,";
                ls_ProfileSettingQuery += @" product,";
                ls_ProfileSettingQuery += @" prbr_code,";
                ls_ProfileSettingQuery += @" ldregion,";
                ls_ProfileSettingQuery += @" msclbzone,";
                ls_ProfileSettingQuery += @" location,";
                ls_ProfileSettingQuery += @" ldstate,";
                ls_ProfileSettingQuery += @" clienttype,";
                ls_ProfileSettingQuery += @" globalosonly,";
                ls_ProfileSettingQuery += @" globalonmarket,";
                ls_ProfileSettingQuery += @" Branchincl,expcodefilter)";
                // The default row is named Standard. The text filter columns from industry to
                // clienttype get 'all', the numeric and flag columns get 0, and expcodefilter is
                // empty. Only the firm number and user name come from the current user.
                ls_ProfileSettingQuery = ls_ProfileSettingQuery + @" VALUES( 'Standard', 'Economic Trade Confirmation and day Book',";
                ls_ProfileSettingQuery = ls_ProfileSettingQuery + @" 0,0,";
                ls_ProfileSettingQuery = ls_ProfileSettingQuery + @" 0,0, 0, '" + CurrUserObj.FirmNumber + @"', '" + CurrUserObj.UserName + @"', 'all', 'all', 'all', 'all', 'all', 'all', 'all',";
                ls_ProfileSettingQuery = ls_ProfileSettingQuery + @" 'all', 'all', 'all',";
                ls_ProfileSettingQuery = ls_ProfileSettingQuery + @" 0, 0, 0,'')";
                // oraDB is assigned only here, because the constructor does not set it. The insert
                // is the only step in this class that runs on it.
                oraDB = DBHelper.GetDatabase(CurrUserObj);
                objDbCommand = oraDB.GetSqlStringCommand(ls_ProfileSettingQuery);


                //'calling the OptionHistory sub-routine of dalLDClassLibrary class
                string expln = "financenode/datalayer/clsProfileSetting.vb(sub:InsertProfileSettingDetails)";
                int expopt = 5555;
                dalLDClassLibrary objOption = new dalLDClassLibrary(CurrUserObj);
                // The history entry is written before the insert executes, so it is recorded even
                // if ExecuteNonQuery throws.
                objOption.OptionHistory("financenode/datalayer/DalAddUpProcess.cs", expln, expopt);

                DBHelper.AddCursor(ref objDbCommand, "TmpSet");
                // ExecuteNonQuery returns the affected row count, normally 1 for this single-row
                // insert. getProfileSettingDetails reads again only when the count is exactly 1.
                Insertprofilesetting = oraDB.ExecuteNonQuery(objDbCommand);

                // The insert itself does not use velmeraclass. This check only sees error text
                // already held on that shared object.
                string ls_ErrorMessage = velmeraclass.gcErrormessage;
                if (ErrorHelper.HasError(ls_ErrorMessage))
                {
                    throw new Exception(ls_ErrorMessage);
                }
            }
            finally
            {
                // Kill releases velmeraclass before the command is disposed. Both run whether the
                // insert succeeded or threw.
                DBConnection.Kill(velmeraclass);
                if (objDbCommand != null) objDbCommand.Dispose();
            }
            return Insertprofilesetting; 
        }
    }
}
