/*
 * Returns the underlying dashboard data set for a date from the report library, using a library
 * instance prepared by DBConnection.Initconnection and passed to DBConnection.Kill in the finally
 * block whatever the outcome. The call is recorded in option history before the library message is
 * checked, so history is written even when that message is then raised. Exceptions go to
 * DALException and give null if it returns.
 */
using System;
using System.Data;
using SelleZaDll.Apex.SelleZa.Dll;
using dalvezo;
using FenraTo;
using Velmera;

namespace DAL
{
    public class DalUnderlyingDashBoard
    {
        ldclasslibrary l = null;
        public DalUnderlyingDashBoard(Model.modUser vCurrUserObj)
        {
            _CurrentUser = vCurrUserObj;
        }
        private Model.modUser _CurrentUser { get; set; }
        public DataSet getUnderlyingDashBoard(string _UserID, string _PassWord, string _DatString, DateTime _TransactionDate)
        {
            try
            {
                // Stays null if RkUnderlyingDashboard throws; the catch then falls through to the
                // final return null.
                DataSet ds = null;

                l = new ldclasslibrary();

                 DBConnection.Initconnection(_CurrentUser, l, true, "");
                
                rkreports objcls = new rkreports();
                ds = objcls.RkUnderlyingDashboard(_TransactionDate, _UserID, _PassWord, _DatString, l);

                string remoteaddress = "192.168.2.96";
                new dalLDClassLibrary(_CurrentUser).OptionHistoryRK("getUnderlyingDashBoard", remoteaddress,_CurrentUser.LocalMacIp);
                // An empty message, the success code "0;", the library's "Rows Count :" report and
                // the no-data marker are not raised; any other message is, and the data set is
                // returned only if SendException returns.
                string lcMessage = l.gcErrormessage;
                if (!string.IsNullOrEmpty(lcMessage) && !lcMessage.StartsWith("0;") && !lcMessage.StartsWith("Rows Count :") && !lcMessage.StartsWith(ErrorHelper._NODATAFOUND))
                    DALException.SendException("Server", l.gcErrormessage);
                return ds;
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
