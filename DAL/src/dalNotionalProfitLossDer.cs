// dalNotionalProfitLossDer: the notional profit and loss (derivatives) report, its client list and
// the transactions list that bllNotionalProfitLossDer and bllTransactions read. The class is not
// in the source and no file in the tree holds its queries or a member that does the same job, so
// they are not rebuilt (see README, "Stand-ins"): each member puts the reason in the error text the
// way the product's libraries report a failure and hands it to ErrorHelper.HasError, which raises
// it to the client as a fault; nothing is returned.
using System;
using System.Data;
using Model;

namespace DAL
{
    public class dalNotionalProfitLossDer
    {
        private modUser CurrUserObj;

        public dalNotionalProfitLossDer(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        private static void NotInSource(string tcMember)
        {
            ErrorHelper.HasError(string.Format("1; DAL.dalNotionalProfitLossDer.{0}: the product's notional profit and loss queries is not part of this build.", tcMember));
        }

        public DataTable getClientList(int tnAngleselection, string tcOrdercriteria, string tcCashstring, string tcFostring, string tcClientfilter)
        {
            NotInSource("getClientList");
            return null;
        }

        public DataTable getNotionalProfitLoss(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, bool tlBrowsedata)
        {
            NotInSource("getNotionalProfitLoss");
            return null;
        }

        public DataTable getTransactions(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, int tnStockExchangeCode, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, bool tlBrowsedata)
        {
            NotInSource("getTransactions");
            return null;
        }
    }
}
