/*
 * Produces a bill summary for the current user by calling LdAddon's Billsummary with a ledger
 * object that the constructor connects. The method reads the error message that the ledger object
 * leaves behind and records option history. It hands any error to DALException, then kills the
 * connection in a finally block. A private helper appends messages to an info file under the
 * application base directory.
 */
using System;
using System.IO;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using Velmera;
using Model;
using LdAddon;

namespace DAL
{
    //Class used for Bill Summary
   public class dalBillSummary
    {
        private modUser CurrUserobj;
        /// <summary>
        /// Created and connected in the constructor, passed into Billsummary, then killed in that
        /// method's finally block.
        /// </summary>
        private Velmera.ldclasslibrary gcledgerCommon = null; 
        private string gcResult = String.Empty;

        public dalBillSummary(modUser currUser)
        {
            gcledgerCommon = new Velmera.ldclasslibrary();
            string lcConnection = DBConnection.Initconnection(currUser, gcledgerCommon, true, "");
            _CurrentUser = currUser;
        }

        private modUser _CurrentUser
        {
            get { return CurrUserobj; }
            set { CurrUserobj = value; }
        }

        /// <summary>
        /// Passes the filters and dates to LdAddon's Billsummary with gcledgerCommon inserted after
        /// tdLedgerdate, so the library's argument order differs from this method's parameter
        /// order.
        /// </summary>
        public DataTable Billsummary(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, DateTime tdLedgerdate, int tnClearbalance, 
            DateTime tdTransactiondate)
        {
            try
            {
                DataTable loReturn = new DataTable();

                LdAddon.ldclasslibrary objBillsummary = new LdAddon.ldclasslibrary();
                loReturn = objBillsummary.Billsummary(tcBackend, tnDatasessionid, tcDbfalias, tnIncludejv, tnAngleselection, tcBillsumfilter, tcLedgersumfilter, tdLedgerdate,
                  gcledgerCommon, tnClearbalance, tdTransactiondate);

                // The library reports failure through gcErrormessage, and this copy is what the
                // error check below inspects.
                gcResult = gcledgerCommon.gcErrormessage;

                string lcOptionHist = "BillSummary";
                int lnRegis = 6;
                // History is written before the error check, so the call is recorded whether or
                // not an error follows.
                new dalLDClassLibrary(_CurrentUser).OptionHistory(Constants.USER_UPDATE, lcOptionHist, lnRegis);

                //Use for Error Handling
                if (ErrorHelper.HasError(gcResult))
                {
                    DALException.SendException("DALEXCEPTION-Error in Billsummary", gcResult);
                }
                return loReturn;
            }
            finally
            {
                // Kill runs whether the call returns or throws, releasing the connection set up in
                // the constructor.
                DBConnection.Kill(gcledgerCommon);
            }
        }

        // Writes the information message into a file
        private void fnLog(string lcMessage)
        {
            // The path formats STR_CONSTANTPATH with the base directory and STR_INFOFILE, then
            // appends STR_INFOFILETXT.
            string lcFilename = string.Format(CommonLiterals.STR_CONSTANTPATH, AppDomain.CurrentDomain.BaseDirectory, CommonLiterals.STR_INFOFILE) + CommonLiterals.STR_INFOFILETXT;
            // Open for appending
            try
            {

                // Append mode adds to an existing file or creates a new one; any exception from
                // opening or writing is swallowed, so logging never reaches the caller.
                using (StreamWriter foStr = new StreamWriter(lcFilename, true))
                {
                    foStr.WriteLine(lcMessage);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
