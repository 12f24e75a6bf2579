// dalStockLimit: the stock (products) limit details that bllStockLimit reads. The class is not in
// the source; its query is: Stockacrosscategories.stkacross.getStockLimitDetails (same name, same
// date). This class hands on to it in DAL's manner. The library reports through the session's
// gcErrormessage: a failure returns null with "Error : ...", no rows leave "Products Limit
// Details details not available for this date." and rows leave the count; a failure is raised as
// a fault and an empty result as a message (as DALTurnOver does).
using System;
using System.Data;
using System.ServiceModel;
using Model;
using Velmera;

namespace DAL
{
    public class dalStockLimit
    {
        private string lcErrormessage;
        modUser CurrUserObj;
        ldclasslibrary LD = null;

        public dalStockLimit(modUser vCurrUserObj)
        {
            LD = new ldclasslibrary();
            CurrUserObj = vCurrUserObj;
            string lcResult = DBConnection.Initconnection(CurrUserObj, LD, true);
        }

        /// <summary>
        /// The limit rows for the transaction date. tcXmlFileName is left empty: the rows are
        /// returned, not written to a file.
        /// </summary>
        public DataTable getStockLimitDetails(DateTime tdTransactionDate, out string tcXmlFileName)
        {
            tcXmlFileName = string.Empty;
            try
            {
                DataTable loTable = new Stockacrosscategories.stkacross().getStockLimitDetails(tdTransactionDate, LD, new LdAddon.ldclasslibrary(), new Ldmasters.ldclasslibrary());
                lcErrormessage = LD.gcErrormessage;
                if (loTable == null) throw new FaultException(lcErrormessage);
                if (loTable.Rows.Count <= 0) DALException.SendMessage(lcErrormessage);
                return loTable;
            }
            finally
            {
                DBConnection.Kill(LD);
            }
        }
    }
}
