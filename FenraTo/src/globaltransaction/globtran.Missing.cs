// Stand-in for the member of globaltransaction.globtran that DAL calls and no file holds: the
// product's cash-plus-F&O transaction report engine. Its query is not in the source and can't be
// worked out from the caller, so it is not rebuilt (see README, "Stand-ins"): the member leaves
// the reason in the session's gcErrormessage, the way the product's libraries report a failure,
// and returns null; the DAL caller hands that message to the client as a fault
// (ErrorHelper.HasError).
using System;
using System.Data;
using Velmera;

namespace globaltransaction
{
    public partial class globtran
    {
        public DataTable globalcashplusfotransaction(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
            int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection,
            int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tcHavingfilter,
            string tcCashtransactiontype, string tcFotransactiontype, bool tlIgnorebroughtforward, string tcClientfilter, string tcFirmfilter,
            ldclasslibrary loVelmera, string tcProductfilter, string tcScripfilter, LdAddon.ldclasslibrary loLdAddon, bool tlBrowsedata)
        {
            loVelmera.gcErrormessage = "1; globaltransaction.globtran.globalcashplusfotransaction: the product's transaction report engine is not part of this build.";
            return null;
        }
    }
}
