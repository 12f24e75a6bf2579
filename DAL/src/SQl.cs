// Hidden strings: SQl hands out the product's SQL texts, report option names and messages that
// DAL's financial zoom, client span margin and cash segment reports use. The class is not in the
// source and no caller shows any of its values (none is compared with an enum member's name or
// set elsewhere), so nothing is put in their place (see README, "Hidden strings"): every member
// throws NotSupportedException.
using System;

namespace DAL
{
    internal static class SQl
    {
        private static string Hidden(string tcName)
        {
            throw new NotSupportedException(string.Format("SQl.{0}: the product's hidden string table is not in the source.", tcName));
        }

        internal static class Global
        {
            internal static string FinancialZoom_Massage { get { return Hidden("Global.FinancialZoom_Massage"); } }
            internal static string getclientsegmentactive { get { return Hidden("Global.getclientsegmentactive"); } }
            internal static string FZF_FRIMDETAILS_QUERY { get { return Hidden("Global.FZF_FRIMDETAILS_QUERY"); } }
            internal static string FZF_DETAILS_MESSAGE { get { return Hidden("Global.FZF_DETAILS_MESSAGE"); } }
            internal static string FZF_PARA { get { return Hidden("Global.FZF_PARA"); } }
        }

        internal static class ClientSpanMargin
        {
            internal static string ClientSpanMargin_Opt { get { return Hidden("ClientSpanMargin.ClientSpanMargin_Opt"); } }
            internal static string ClientPosition_Opt { get { return Hidden("ClientSpanMargin.ClientPosition_Opt"); } }
            internal static string Ordercriteria { get { return Hidden("ClientSpanMargin.Ordercriteria"); } }
            internal static string Ordercriteriaop { get { return Hidden("ClientSpanMargin.Ordercriteriaop"); } }
        }

        internal static class BillSlection
        {
            internal static string PRO_GETSETTELMENT_DTLS { get { return Hidden("BillSlection.PRO_GETSETTELMENT_DTLS"); } }
            internal static string PARA_FIRMNO { get { return Hidden("BillSlection.PARA_FIRMNO"); } }
            internal static string PARA_BILLVALLAN { get { return Hidden("BillSlection.PARA_BILLVALLAN"); } }
            internal static string PARA_ENDDATE { get { return Hidden("BillSlection.PARA_ENDDATE"); } }
            internal static string DATEFORMAT { get { return Hidden("BillSlection.DATEFORMAT"); } }
            internal static string PARA_ANGLESELECTION { get { return Hidden("BillSlection.PARA_ANGLESELECTION"); } }
            internal static string ORDERVAL { get { return Hidden("BillSlection.ORDERVAL"); } }
        }

        internal static class CashSegmentTyps
        {
            internal static string GroupbyClientBillopen { get { return Hidden("CashSegmentTyps.GroupbyClientBillopen"); } }
            internal static string GroupByClientBillclose { get { return Hidden("CashSegmentTyps.GroupByClientBillclose"); } }
            internal static string GroupbyScrip { get { return Hidden("CashSegmentTyps.GroupbyScrip"); } }
            internal static string ScripWiseSubReport { get { return Hidden("CashSegmentTyps.ScripWiseSubReport"); } }
            internal static string GroupByClient { get { return Hidden("CashSegmentTyps.GroupByClient"); } }
            internal static string SubReportWiseTransaction { get { return Hidden("CashSegmentTyps.SubReportWiseTransaction"); } }
        }
    }
}
