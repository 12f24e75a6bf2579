/*
 * Builds a client snapshot data set for one client and date from the library's ClsClientSnapShot,
 * which takes the data string as given rather than wrapped in a DSN string. The user ID and data
 * string are logged first, the call is recorded in option history, and the snapshot's error
 * message decides whether DALException is told. On an exception the catch logs, reports the
 * exception, and null is returned if reporting returns.
 */
using System;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;
using Model;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using SelleZaDll;
using SelleZaDll.Apex.SelleZa.Dll;
using dalvezo;
using FenraTo;
using Velmera;

namespace DAL
{
    public class dalClientSpanShot
    {

        #region Private Variables
        private readonly Model.modUser _CurrentUser;
        ldclasslibrary l = null;
        string moduleName = "DalvezoDataSource.ApxSupportedTables.GridDesigner.xml";
        #endregion

        #region Constructor
        public dalClientSpanShot(Model.modUser vCurrUserObj)
        {
            _CurrentUser = vCurrUserObj;
        }        
        #endregion

        #region Public Methods

        public DataSet getClientSnapShot(string UserID, string Password, string DataString, string ClientCode, DateTime TransactionDate
                                                              , string BranchCode, string ComputerName, string Called, bool IncludeSpan, bool useFoQuery)
        {
            SelleZaDll.Apex.SelleZa.Dll.ClsClientSnapShot objCls = new SelleZaDll.Apex.SelleZa.Dll.ClsClientSnapShot();
            // This empty DataSet is replaced by the library's result, so it is not itself returned
            // on any path.
            DataSet dsSnapShot = new DataSet();

            // This log call runs before the try, so an exception thrown while logging bypasses
            // this method's handler.
            FenraTo.LDException.WriteErrorLog("UserID--" + UserID + "--" + "DataString--" + DataString);

            try
            {
                dsSnapShot = objCls.ClientSnapShot(UserID, Password, DataString, TransactionDate, ClientCode, string.Empty, "**", string.Empty, ComputerName, IncludeSpan, useFoQuery, 1, false);

                string remoteaddress = "192.168.2.197";
                new dalLDClassLibrary(_CurrentUser).OptionHistoryRK("getClientSnapShot", remoteaddress, _CurrentUser.LocalMacIp);

                // Any message that is not empty, not the success code "0;" and does not begin with
                // the no-data marker is raised to the caller, so a no-data result still returns the
                // data set.
                string lcMessage = objCls.ClientSnapShotErrorMessage;
                if (!string.IsNullOrEmpty(lcMessage) && !lcMessage.StartsWith("0;") && !lcMessage.StartsWith(ErrorHelper._NODATAFOUND))
                {
                    bool Msg = LDException.WriteErrorLog("ClientSnapShot" + objCls.ClientSnapShotErrorMessage);

                    DALException.SendException("Server", objCls.ClientSnapShotErrorMessage);
                }
                // The same "Final Return" text is logged here and in the catch, so the log alone
                // does not show which path ran.
                bool Msg1 = LDException.WriteErrorLog("Final Return");
                return dsSnapShot;
            }
            catch (Exception ex)
            {
                bool Msg = LDException.WriteErrorLog("Final Return");
                DALException.SendException(ex, ex.Message);
            }

            return null;
        }
       
        #endregion
    }
}
