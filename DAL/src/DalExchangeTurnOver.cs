/*
 * Fetches exchange turnover for a transaction date through the report library, which receives a
 * library instance prepared by DBConnection.Initconnection. That instance is kept in field l, its
 * error message is read after the call, and the finally block passes it to DBConnection.Kill on
 * success and on failure.
 */
using System;
using System.Data;
using SelleZaDll.Apex.SelleZa.Dll;
using dalvezo;
using FenraTo;
using Velmera;

namespace DAL
{
    public class DalExchangeTurnOver
    {
        ldclasslibrary l = null;
        public DalExchangeTurnOver(Model.modUser vCurrUserObj)
        {
            _CurrentUser = vCurrUserObj;
        }
        private Model.modUser _CurrentUser { get; set; }

        public DataTable getExchangeTurnover(string _UserID, string _PassWord, string _DatString, DateTime _TransactionDate)
        {
            try
            {
                DataTable dtData = null;

                l = new ldclasslibrary();
                string MarginServerName = DBConnection.Initconnection(_CurrentUser, l, true, "");

                rkreports objcls = new rkreports();

                dtData = objcls.RkExchangeTurn(_TransactionDate, _UserID, _PassWord, _DatString, l);

                string remoteaddress = "192.168.2.197";
                new dalLDClassLibrary(_CurrentUser).OptionHistoryRK("getClientSnapShot", remoteaddress, _CurrentUser.LocalMacIp);

                // The message comes from the library instance, not the report object; text that
                // HasError accepts is thrown, caught below, reported through SendException, and
                // null is returned.
                string errorMsg = l.gcErrormessage;

                if (ErrorHelper.HasError(errorMsg))
                {
                    throw new Exception(errorMsg);
                }

                return dtData;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, ex.Message);
                return null;
            }
            finally
            {
                DBConnection.Kill(l);
            }
        }
    }
}
