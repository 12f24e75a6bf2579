// Stand-in for the member of financialsummary.finadetails that DAL calls and no file holds: the
// product's financial summary engine. Its query is not in the source and can't be worked out from
// the caller (getFinForsummary is near, but it needs the cash and F&O bill dates, which DAL's
// caller doesn't have, and has no place for tnIgnorestartdate), so it is not rebuilt (see README,
// "Stand-ins"): the member leaves the reason in the session's gcErrormessage, the way the
// product's libraries report a failure, and returns null; the DAL caller hands that message to
// the client as a fault (ErrorHelper.HasError).
using System;
using System.Data;
using Velmera;

namespace financialsummary
{
    public partial class finadetails
    {
        public DataTable getFinancialsummary(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid,
            string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreexchange, string tcExchangecode,
            int tnEntirebranch, string tcBranchcode, string tcFirmfilter, int tnEntirezone, string tcZonefilter, int tnEntireregion, string tcRegionfilter,
            ldclasslibrary loVelmera, Ldmasters.ldclasslibrary loLdmasters, LdAddon.ldclasslibrary loLdAddon)
        {
            loVelmera.gcErrormessage = "1; financialsummary.finadetails.getFinancialsummary: the product's financial summary engine is not part of this build.";
            return null;
        }
    }
}
