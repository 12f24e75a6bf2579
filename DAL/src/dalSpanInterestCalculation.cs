// dalSpanInterestCalculation: the span interest calculation that bllSpanInterestCalculation reads.
// The class is not in the source and no file in the tree holds its queries or a member that does
// the same job, so they are not rebuilt (see README, "Stand-ins"): each member puts the reason in
// the error text the way the product's libraries report a failure and hands it to
// ErrorHelper.HasError, which raises it to the client as a fault; nothing is returned.
using System;
using System.Data;
using Model;

namespace DAL
{
    public class dalSpanInterestCalculation
    {
        private modUser CurrUserObj;

        public dalSpanInterestCalculation(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        private static void NotInSource(string tcMember)
        {
            ErrorHelper.HasError(string.Format("1; DAL.dalSpanInterestCalculation.{0}: the product's span interest calculation is not part of this build.", tcMember));
        }

        public DataTable Spaninterestcalculation(string tcFirmnumber, DateTime tdStartdate, DateTime tdEnddate, int tnAccounttype, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, int tnAngleSelection, string tcRakshaksqlsource, string tcRakshaksqluser, string tcRakshaksqlpassword, string tcClientfilter)
        {
            NotInSource("Spaninterestcalculation");
            return null;
        }
    }
}
