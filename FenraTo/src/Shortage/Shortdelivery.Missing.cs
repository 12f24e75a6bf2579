// Stand-in for the members of Shortage.Shortdelivery that DAL calls and no file holds: the
// product's net final delivery report and its client list. Their queries are not in the source
// and can't be worked out from the callers, so they are not rebuilt (see README, "Stand-ins"):
// each member leaves the reason in the session's gcErrormessage, the way the product's libraries
// report a failure, and returns null; the DAL callers hand that message to the client as a fault
// (ErrorHelper.HasError).
using System;
using System.Data;
using Velmera;

namespace Shortage
{
    public partial class Shortdelivery
    {
        private static void NotInSource(ldclasslibrary loVelmera, string tcMember)
        {
            loVelmera.gcErrormessage = string.Format("1; Shortage.Shortdelivery.{0}: the product's delivery engine is not part of this build.", tcMember);
        }

        public DataTable NetFinaldelivery(int tnAngleselection, string tcFirmfilter, DateTime tdStartdate, int tnProductgroup, string tcClientfilter, string tcScripfilter,
            ldclasslibrary loVelmera, int tnLoginfirm, string tcProductfilter, LdAddon.ldclasslibrary loLdAddon)
        {
            NotInSource(loVelmera, "NetFinaldelivery");
            return null;
        }

        public DataTable getClientlisttable(int tnAngleselection, int tnArg2, string tcArg3, string tcOrdercriteria, string tcMainstring, string tcArg6, string tcArg7,
            ldclasslibrary loVelmera, DateTime tdPoadate)
        {
            NotInSource(loVelmera, "getClientlisttable");
            return null;
        }
    }
}
