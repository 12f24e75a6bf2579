// Stand-in for dalvezo.rel, the product's release engine that DAL calls (stock and payment
// release, the payment and receipt request lists). Its queries, rules and
// output files are not in the source and can't be worked out from the callers, so the engine is
// not rebuilt (see README, "Stand-ins"): every member leaves the reason in the session's
// gcErrormessage, the way the product's libraries report a failure, and returns null; the DAL
// callers hand that message to the client as a fault (ErrorHelper.HasError).
using System;
using System.Data;
using Velmera;

namespace dalvezo
{
    public class rel
    {
        private static void NotInSource(ldclasslibrary loVelmera, string tcMember)
        {
            loVelmera.gcErrormessage = string.Format("1; dalvezo.rel.{0}: the product's release engine is not part of this build.", tcMember);
        }

        public DataSet Stockrelease(DateTime tdTransactiondate, string tcClientcode, ldclasslibrary loVelmera, int tnAngleselection, int tnEntirerefno, string tcReferencenumber)
        {
            NotInSource(loVelmera, "Stockrelease");
            return null;
        }

        public DataSet Paymentrelease(DateTime tdBfdate, string tcClientcode, ldclasslibrary loVelmera, int tnEntirerefno, DateTime tdTransactiondate, string tcPannumber)
        {
            NotInSource(loVelmera, "Paymentrelease");
            return null;
        }

        public DataTable Paymentrequest(DateTime tdFromdate, DateTime tdTodate, ldclasslibrary loVelmera, int tnAngleselection, string tcStatus, string tcMainstring, int tnEntirerefno, string tcReferencenumber, string tcEmailaddress, string tcSubstring)
        {
            NotInSource(loVelmera, "Paymentrequest");
            return null;
        }

        public DataTable Receiptrequest(DateTime tdFromdate, DateTime tdTodate, ldclasslibrary loVelmera, int tnAngleselection, string tcStatus, string tcMainstring, int tnEntirerefno, string tcReferencenumber, string tcEmailaddress)
        {
            NotInSource(loVelmera, "Receiptrequest");
            return null;
        }
    }
}
