// Stand-in for costbasis.globalcostbasis, the product's cost-basis (each transaction's profit and
// loss) report engine that DAL's cash segment report calls. Its query is not in the source and
// can't be worked out from the caller, so the engine is not rebuilt (see README, "Stand-ins"): the
// member leaves the reason in the session's gcErrormessage, the way the product's libraries report
// a failure, and returns null; the DAL caller hands that message to the client as a fault
// (ErrorHelper.HasError).
using System;
using System.Data;
using Velmera;

namespace costbasis
{
    public class globalcostbasis
    {
        public DataTable geteachtranprofitloss(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
            int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection,
            int tnDatasessionid, string tcBackend, string tcClientfilter, string tcSubstring, string tcHavingfilter, ldclasslibrary loVelmera,
            string tcFirmfilter, LdAddon.ldclasslibrary loLdAddon, int tnMarkethistory, DateTime tdMarketdate, bool tlBrowsedata, string tcProductfilter,
            int tnShowpendingtrades, string tcArg24, int tnArg25)
        {
            loVelmera.gcErrormessage = "1; costbasis.globalcostbasis.geteachtranprofitloss: the product's cost-basis report engine is not part of this build.";
            return null;
        }
    }
}
