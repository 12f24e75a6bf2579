// Stand-in for the members of spanmargin.exchangemargin that DAL calls and no file holds: the
// product's client span margin report, its client list and the exchange span debit list. Their
// queries are not in the source and can't be worked out from the callers (Saveexchangespandebit
// posts the debit with series and narration, a different job), so they are not rebuilt (see
// README, "Stand-ins"): each member leaves the reason in the session's gcErrormessage, the way the
// product's libraries report a failure, and returns null; the DAL callers hand that message to
// the client as a fault (ErrorHelper.HasError).
using System;
using System.Data;
using Velmera;

namespace spanmargin
{
    public partial class exchangemargin
    {
        private static void NotInSource(ldclasslibrary loVelmera, string tcMember)
        {
            loVelmera.gcErrormessage = string.Format("1; spanmargin.exchangemargin.{0}: the product's span margin engine is not part of this build.", tcMember);
        }

        public DataTable getClientspanmargin(DateTime tdTransactiondate, int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcMainstring,
            DateTime tdPreviousdate, ldclasslibrary loVelmera, string tcArg8, string tcArg9, string tcArg10, string tcArg11, bool tlBrowsedata)
        {
            NotInSource(loVelmera, "getClientspanmargin");
            return null;
        }

        public DataTable getClientlisttable(int tnAngleselection, ldclasslibrary loVelmera, string tcMainstring, string tcClientcode, string tcScripcode)
        {
            NotInSource(loVelmera, "getClientlisttable");
            return null;
        }

        public DataTable ExchangeSpandebit(DateTime tdStartdate, DateTime tdEnddate, int tnType, ldclasslibrary loVelmera, string tcExchangecode)
        {
            NotInSource(loVelmera, "ExchangeSpandebit");
            return null;
        }
    }
}
