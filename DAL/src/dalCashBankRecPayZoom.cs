/*
 * Fetches the zoom details of a cash or bank receipt or payment voucher through the cashbank
 * library. The constructor creates and connects a ledger object. The method passes that object to
 * the library, reads its error message, records option history, and reports any error through
 * DALException. It kills the connection in a finally block.
 */
using System.Data;
using Oracle.ManagedDataAccess.Client;
using Velmera;
using Model;
using cashbankdetails;
using LdAddon;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL
{
    public class dalCashBankRecPayZoom
    {
        // We declare our datatabaseobject
        private Database moDatabase;
        string lcSql;

        #region Local variable
        private Velmera.ldclasslibrary gcledgerCommon = null;
        private modUser CurrUserobj = null;
        #endregion

        public dalCashBankRecPayZoom(modUser currUser)
        {
            gcledgerCommon = new Velmera.ldclasslibrary();
            CurrUserobj = currUser;
            moDatabase = DBHelper.GetDatabase(CurrUserobj);
            string lcConnection = DBConnection.Initconnection(currUser, gcledgerCommon, true, "");
        }

        /// <summary>
        /// Returns the DataSet built by cashbank.getCashbankrecpayzoom for tcVoucherNo; errors come
        /// back in gcledgerCommon.gcErrormessage rather than as exceptions from the library.
        /// </summary>
        public DataSet GetCashBankRecPayZoom(string tcVoucherNo, string tcOptionName)
        {
            try
            {
                DataSet loReturn = new DataSet();
                cashbankdetails.cashbank objCashBank = new cashbank();
                loReturn = objCashBank.getCashbankrecpayzoom(tcVoucherNo, gcledgerCommon, new LdAddon.ldclasslibrary());
                string lcResultmsg = gcledgerCommon.gcErrormessage;
                string lcOptionHist = "Zoom for Cash Bank Rec/Pay";
                int lnRegis = 5555;
                // Option history is recorded before the error check, so the zoom is logged even
                // when an error is then reported.
                new dalLDClassLibrary(CurrUserobj).OptionHistory(Constants.USER_UPDATE, lcOptionHist, lnRegis);

                if (ErrorHelper.HasError(lcResultmsg))
                {
                    DALException.SendException("DALEXCEPTION-Error in Cash Bank Rec/Pay Zoom", lcResultmsg);
                }
                return loReturn;
            }
            finally
            {
                // Runs after a return or an exception, releasing the ledger connection opened in
                // the constructor.
                DBConnection.Kill(gcledgerCommon);
            }
        }
    }
}
