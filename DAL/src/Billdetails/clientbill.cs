// Stand-in for Billdetails.clientbill, the product's client bill engine that DAL calls (the client
// list for bills and the bill data itself). Its queries and bill rules are not in the source and
// can't be worked out from the callers, so the engine is not rebuilt (see README, "Stand-ins"):
// every member leaves the reason in the session's gcErrormessage, the way the product's libraries
// report a failure, and returns null; the DAL callers hand that message on as a fault.
using System;
using System.Data;
using Velmera;

namespace Billdetails
{
    public class clientbill
    {
        private static void NotInSource(ldclasslibrary loVelmera, string tcMember)
        {
            loVelmera.gcErrormessage = string.Format("1; Billdetails.clientbill.{0}: the product's client bill engine is not part of this build.", tcMember);
        }

        public DataTable getClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, ldclasslibrary loVelmera,
            string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, string tcClientfilter, int tnSessionid, int tnIgnorefirmnumber, string tcProductcode, bool tlBrowsedata)
        {
            NotInSource(loVelmera, "getClientlisttable");
            return null;
        }

        public DataTable getBilldata(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber,
            int tnAngleselection, int tnDatasessionid, string tcClientcode, ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon, Ldmasters.ldclasslibrary loLdmasters, string tcClientFilter,
            string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter,
            string tcCbillFosettlementfilter, int tnEntireDates, DateTime tdStartDate, DateTime tdEndDate, int tnPrintoption, bool tlBrowsedata, int tnBilltype, bool tlCombined,
            string tcParam1, string tcParam2, string tcParam3, string tcParam4)
        {
            NotInSource(loVelmera, "getBilldata");
            return null;
        }
    }
}
