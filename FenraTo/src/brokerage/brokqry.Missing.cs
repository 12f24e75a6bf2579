// Stand-in for the members of brokerage.brokqry that DAL calls and no file holds: the product's
// turnover-plus-brokerage report engine. Its query and rules are not in the source and can't be
// worked out from the caller (the nearest member, getTurninclbrok, takes other arguments and
// fills fields instead of returning the report), so the engine is not rebuilt (see README,
// "Stand-ins"): the member leaves the reason in the session's gcErrormessage, the way the
// product's libraries report a failure, and returns null; the DAL caller hands that message to
// the client as a fault (ErrorHelper.HasError).
using System;
using System.Data;
using Velmera;

namespace brokerage
{
    public partial class brokqry
    {
        private static void NotInSource(ldclasslibrary loVelmera, string tcMember)
        {
            loVelmera.gcErrormessage = string.Format("1; brokerage.brokqry.{0}: the product's report engine is not part of this build.", tcMember);
        }

        public DataTable getTurnplusbrok(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
            int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber,
            int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange,
            int tnSebiturnover, int tnAdjustrefund, ldclasslibrary loVelmera, string tcFirmFilter, int tnEntireZone, string tcZonefilter,
            int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, int tnEntireproduct, string tcProductfilter,
            int tnArg28, int tnArg29, int tnArg30, string tcArg31, string tcArg32, int tnArg33)
        {
            NotInSource(loVelmera, "getTurnplusbrok");
            return null;
        }
    }
}
