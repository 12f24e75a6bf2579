// dalGlobalDeliveryShares: the global delivery shares report (demat details), its client list and
// the settlement dates that bllGlobalDeliveryShares reads. The class is not in the source and no
// file in the tree holds its queries or a member that does the same job, so they are not rebuilt
// (see README, "Stand-ins"): each member puts the reason in the error text the way the product's
// libraries report a failure and hands it to ErrorHelper.HasError, which raises it to the client as
// a fault; nothing is returned.
using System;
using System.Data;
using Model;

namespace DAL
{
    public class dalGlobalDeliveryShares
    {
        private modUser CurrUserObj;

        public dalGlobalDeliveryShares(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        private static void NotInSource(string tcMember)
        {
            ErrorHelper.HasError(string.Format("1; DAL.dalGlobalDeliveryShares.{0}: the product's global delivery shares queries is not part of this build.", tcMember));
        }

        public DataTable getClientList(int tnAngleselection, string tcOrdercriteria, string tcCashstring, string tcFostring, DateTime tdPoadate)
        {
            NotInSource("getClientList");
            return null;
        }

        public DataSet getSettleDate(string tcExchange, string tcBooktype, int tnSettlement)
        {
            NotInSource("getSettleDate");
            return null;
        }

        public DataTable getDelShareDematDtls(int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnOnlymismatch, string tcShortagecriteria, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcClientfilter, string tcScripfilter, string tcFirmFilter)
        {
            NotInSource("getDelShareDematDtls");
            return null;
        }
    }
}
