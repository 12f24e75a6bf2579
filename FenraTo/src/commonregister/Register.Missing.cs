// Stand-in for the members of commonregister.Register that DAL calls and no file holds: the
// product's sauda register, demat request register and OTP pledge confirmation reports. Their
// queries are not in the source and can't be worked out from the callers (getMarginPledgeregister
// takes the same arguments as getOtpPledgeconfirmation but reads the contract tables, not the
// pledge details that DAL's caller names), so they are not rebuilt (see README, "Stand-ins"):
// each member leaves the reason in the session's gcErrormessage, the way the product's libraries
// report a failure, and returns null; the DAL callers hand that message to the client as a fault
// (ErrorHelper.HasError).
using System;
using System.Data;
using Velmera;

namespace commonregister
{
    public partial class Register
    {
        private static void NotInSource(ldclasslibrary loVelmera, string tcMember)
        {
            loVelmera.gcErrormessage = string.Format("1; commonregister.Register.{0}: the product's register engine is not part of this build.", tcMember);
        }

        public DataTable getSaudaregister(int tnAngleselection, string tcCashsettlementfilter, string tcFosettlementfilter, DateTime tdTransactiondate, ldclasslibrary loVelmera, int tnArg6)
        {
            NotInSource(loVelmera, "getSaudaregister");
            return null;
        }

        public DataTable getDematrequestregister(int tnAngleselection, DateTime tdStartdate, DateTime tdEnddate, ldclasslibrary loVelmera, string tcArg5)
        {
            NotInSource(loVelmera, "getDematrequestregister");
            return null;
        }

        public DataTable getOtpPledgeconfirmation(int tnAngleselection, ldclasslibrary loVelmera, DateTime tdStartdate, DateTime tdEnddate, string tcScripfilter, string tcClientfilter, bool tlIgnoredate, string tcRecordtype)
        {
            NotInSource(loVelmera, "getOtpPledgeconfirmation");
            return null;
        }
    }
}
