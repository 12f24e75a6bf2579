/*
 * Provides two reads for the minimum span margin screen: getAllExchange queries the enabled
 * exchanges of the current user's firm, and getMinimumSpanMargin calls the library's
 * ClsMiniMumSpan for one exchange and date. The library instance l is created once in the
 * constructor and passed to DBConnection.Kill in the finally block of both methods, so every call
 * on one object shares it. The query uses the database from DBHelper, while the span call gets the
 * data string directly.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using SelleZaDll.Apex.SelleZa.Dll;
using dalvezo;
using FenraTo;
using Model;
using System.Text;
using Velmera;

namespace DAL
{
    public class dalMinimumSpanMargin
    {
        private Database _Database;
        ldclasslibrary l = null;
        public dalMinimumSpanMargin(Model.modUser currentUser)
        {
            l = new ldclasslibrary();
            _CurrentUser = currentUser;
        }
        private Model.modUser _CurrentUser { get; set; }        
        public DataSet getAllExchange()
        {
            DataSet DSexchange = null;
            StringBuilder sbQuery = new StringBuilder();
            try
            {
                _Database = DBHelper.GetDatabase(_CurrentUser);
                // FIRM_NUMBER is bound as a parameter rather than joined into the text, and only
                // rows with DISABLED='N' are returned.
                sbQuery.AppendLine("SELECT * FROM RISK.V_RISK_FIRM_EXCHANGE WHERE  FIRM_NUMBER=:FIRM_NUMBER AND DISABLED='N'");
                DbCommand cmdStringCommand = _Database.GetSqlStringCommand(Convert.ToString(sbQuery));
                _Database.AddInParameter(cmdStringCommand, "FIRM_NUMBER", DbType.String, Convert.ToString(_CurrentUser.FirmNumber));
                DSexchange = _Database.ExecuteDataSet(cmdStringCommand);
                cmdStringCommand.Dispose();
            }            
            catch (OracleException e)
            {
                bool msg=LDException.WriteErrorLog(e,_CurrentUser.UserName);
                    DALException.SendException(e, e.Message);
            }
            finally
            {
                DBConnection.Kill(l);
            }
            return DSexchange;
        }

        public DataTable getMinimumSpanMargin(string UserID, string Password, string DataString, string Exchange, DateTime TransactionDate
                                                              , bool EntireExpiry, string BranchCode, string ComputerName, string Called, string LocalOutputDirectory)
        {
            ClsMiniMumSpan objCls = new ClsMiniMumSpan();
            // The new table is replaced by the library's result; null is returned instead only
            // when an exception reaches the catch and SendException returns.
            DataTable dtMinmumSpan = new DataTable();
            try
            {

                dtMinmumSpan = objCls.MinimumSpan(UserID, Password, DataString, TransactionDate, Exchange, LocalOutputDirectory, Called
                                                                        , BranchCode, ComputerName, EntireExpiry);
                string remoteaddress = "192.168.2.197";
                new dalLDClassLibrary(_CurrentUser).OptionHistoryRK("getClientSnapShot", remoteaddress,_CurrentUser.LocalMacIp);
                // A non-empty message not beginning with the no-data marker is raised; an empty
                // message (success) or the marker (an empty result) returns the table.
                if (!string.IsNullOrEmpty(objCls.MinimumSpanErrorMessage) && !objCls.MinimumSpanErrorMessage.StartsWith(ErrorHelper._NODATAFOUND))
                {
                    DALException.SendException("Server", objCls.MinimumSpanErrorMessage);
                }
                return dtMinmumSpan;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, ex.Message);
            }
            finally
            {
                DBConnection.Kill(l);
            }
            return null;
        }
    }
}
