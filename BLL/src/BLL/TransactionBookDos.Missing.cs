// Values not in the source: the column names, separators and report texts that TransactionBookDos
// reads are not in the source and the code does not show them. None is invented: each member
// throws.
using System;

namespace BLL
{
    public partial class TransactionBookDos
    {
        /// <summary>
        /// Never returns; it always throws. The string return type lets each getter below be
        /// written as return Hidden(...).
        /// </summary>
        static string Hidden(string name)
        {
            // The message carries the member name, so the exception shows which member was read.
            throw new NotSupportedException("The values of TransactionBookDos." + name + " are not in the source.");
        }

        /// <summary>
        /// Every property here throws NotSupportedException on each read. Any path in
        /// TransactionBookDos that reads one fails at that point, not later. None of them caches or
        /// falls back to a value, so the outcome does not depend on call order.
        /// </summary>
        static string gcDelimeter { get { return Hidden("gcDelimeter"); } }
        static string gcHeaderstart { get { return Hidden("gcHeaderstart"); } }
        static string gcOptionTransacWit { get { return Hidden("gcOptionTransacWit"); } }
        static string gcReportSubTitle { get { return Hidden("gcReportSubTitle"); } }
        static string gcReportnumberMONEY { get { return Hidden("gcReportnumberMONEY"); } }
        static string gcReporttitleMONEY { get { return Hidden("gcReporttitleMONEY"); } }
        static string gcRptMONEYTransacWit { get { return Hidden("gcRptMONEYTransacWit"); } }
        static string gcRptMONEYTransacWot { get { return Hidden("gcRptMONEYTransacWot"); } }
        static string gcSingspace { get { return Hidden("gcSingspace"); } }
        static string gcSubHEADINGNPWodet { get { return Hidden("gcSubHEADINGNPWodet"); } }
        static string gcSubheadingWithpay { get { return Hidden("gcSubheadingWithpay"); } }
        static string lcBooktype { get { return Hidden("lcBooktype"); } }
        static string lcBranchcode { get { return Hidden("lcBranchcode"); } }
        static string lcBranchname { get { return Hidden("lcBranchname"); } }
        static string lcBuyEmpcode { get { return Hidden("lcBuyEmpcode"); } }
        static string lcBuyEmpname { get { return Hidden("lcBuyEmpname"); } }
        static string lcBuysell { get { return Hidden("lcBuysell"); } }
        static string lcClientname { get { return Hidden("lcClientname"); } }
        static string lcExchangecode { get { return Hidden("lcExchangecode"); } }
        static string lcInstrumentcode { get { return Hidden("lcInstrumentcode"); } }
        static string lcInstrumenttype { get { return Hidden("lcInstrumenttype"); } }
        static string lcMainBranchcode { get { return Hidden("lcMainBranchcode"); } }
        static string lcMainBranchname { get { return Hidden("lcMainBranchname"); } }
        static string lcMarketrate { get { return Hidden("lcMarketrate"); } }
        static string lcMrktrate { get { return Hidden("lcMrktrate"); } }
        static string lcNscposition { get { return Hidden("lcNscposition"); } }
        static string lcOrderno { get { return Hidden("lcOrderno"); } }
        static string lcPanno { get { return Hidden("lcPanno"); } }
        static string lcPartycode { get { return Hidden("lcPartycode"); } }
        static string lcReportqty { get { return Hidden("lcReportqty"); } }
        static string lcReportrate { get { return Hidden("lcReportrate"); } }
        static string lcReportstatus { get { return Hidden("lcReportstatus"); } }
        static string lcReportvalue { get { return Hidden("lcReportvalue"); } }
        static string lcSaleEmpcode { get { return Hidden("lcSaleEmpcode"); } }
        static string lcSaleEmpname { get { return Hidden("lcSaleEmpname"); } }
        static string lcSettlementdate { get { return Hidden("lcSettlementdate"); } }
        static string lcSettlementid { get { return Hidden("lcSettlementid"); } }
        static string lcTransactiondate { get { return Hidden("lcTransactiondate"); } }
        static string lcTransactiontype { get { return Hidden("lcTransactiontype"); } }
        static string gcHeading2 { get { return Hidden("gcHeading2"); } }
        static string gcHeading3 { get { return Hidden("gcHeading3"); } }
        static string gcSub2HEADING { get { return Hidden("gcSub2HEADING"); } }
        static string gcSub3Heading { get { return Hidden("gcSub3Heading"); } }
    }
}
