// Stand-in for globalreports.globaldetails, the product's global report engine that DAL's cash
// segment reports call (net outstanding position with and without charges, the futures notional
// profit and loss, the client list). Its queries and rules are not in the source and can't be
// worked out from the callers, so the engine is not rebuilt (see README, "Stand-ins"): every
// member leaves the reason in the session's gcErrormessage, the way the product's libraries report
// a failure, and returns null; the DAL callers hand that message to the client as a fault
// (ErrorHelper.HasError).
using System;
using System.Data;
using Velmera;

namespace globalreports
{
    public class globaldetails
    {
        private static void NotInSource(ldclasslibrary loVelmera, string tcMember)
        {
            loVelmera.gcErrormessage = string.Format("1; globalreports.globaldetails.{0}: the product's global report engine is not part of this build.", tcMember);
        }

        public DataTable globalnetoutstandingposition(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
            int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection,
            int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tcHavingfilter,
            string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreextra, int tnMarkethistory, DateTime tdMarketdate,
            string tcFirmfilter, ldclasslibrary loVelmera, string tcProductfilter, string tcScripfilter, LdAddon.ldclasslibrary loLdAddon, bool tlBrowsedata,
            int tnArg29, string tcArg30, string tcArg31, int tnArg32)
        {
            NotInSource(loVelmera, "globalnetoutstandingposition");
            return null;
        }

        public DataTable globalnetoutstandingposition_incl(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
            int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection,
            int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tcHavingfilter,
            string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreextra, int tnMarkethistory, DateTime tdMarketdate,
            string tcFirmfilter, ldclasslibrary loVelmera, string tcProductfilter, string tcScripfilter, LdAddon.ldclasslibrary loLdAddon, bool tlBrowsedata,
            int tnArg29, string tcArg30, string tcArg31, int tnArg32)
        {
            NotInSource(loVelmera, "globalnetoutstandingposition_incl");
            return null;
        }

        public DataTable Futuresnotionalplincl(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
            int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection,
            int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tcHavingfilter,
            string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, int tnIgnoreextra, int tnMarkethistory, DateTime tdMarketdate,
            string tcFirmfilter, ldclasslibrary loVelmera, string tcProductfilter, string tcScripfilter, LdAddon.ldclasslibrary loLdAddon, int tnExcludeoptionsbf)
        {
            NotInSource(loVelmera, "Futuresnotionalplincl");
            return null;
        }

        public DataTable getClientlisttable(int tnAngleselection, int tnArg2, string tcExchangetype, string tcOrdercriteria, string tcMainstring,
            string tcArg6, string tcFirmnumber, ldclasslibrary loVelmera, string tcFirmfilter)
        {
            NotInSource(loVelmera, "getClientlisttable");
            return null;
        }
    }
}
