// dalShortageDelivery: the shortage delivery report that bllShortageDelivery reads. The class is
// not in the source and no file in the tree holds its queries or a member that does the same job,
// so they are not rebuilt (see README, "Stand-ins"): each member puts the reason in the error text
// the way the product's libraries report a failure and hands it to ErrorHelper.HasError, which
// raises it to the client as a fault; nothing is returned.
using System;
using System.Data;
using Model;

namespace DAL
{
    public class dalShortageDelivery
    {
        private modUser CurrUserObj;

        public dalShortageDelivery(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        private static void NotInSource(string tcMember)
        {
            ErrorHelper.HasError(string.Format("1; DAL.dalShortageDelivery.{0}: the product's shortage delivery query is not part of this build.", tcMember));
        }

        public DataTable getShoratgeDelivery(int tnAngleselection, int tnDatasessionid, string tcBackEnd, string tcMainstring, string tcSubstring, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcProductfilter, DateTime tdTransferdate, DateTime tdPayoutdate, int tnIncludemarginqty)
        {
            NotInSource("getShoratgeDelivery");
            return null;
        }
    }
}
