using System;
using System.Collections.Generic;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace financialstatement
{
    /// <summary>
    /// The product's financial-statement library, written from its callers in DAL (finance screen,
    /// financial zoom, client print): accounts from the finance view, statement rows from
    /// FT_T_RPT_FINANCESTMT, read over the session connection of the Velmera.ldclasslibrary handed
    /// in. The callers' where text (main and sub strings joined by AND) and order go in as text, the
    /// values this class adds are bound. A failure returns null with the reason in gcErrormessage.
    /// </summary>
    public class financestmt
    {
        /// <summary>Accounts of the finance view (FINANCEVIEW).</summary>
        public DataTable getClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, string tcBackend, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("FINANCEVIEW", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), tcOrdercriteria, tcDbfalias);
        }

        /// <summary>
        /// Statement rows (FT_T_RPT_FINANCESTMT) of the firm (every firm with tnIgnorefirmnumber),
        /// dated tdStartdate..tdEnddate (up to tdEnddate with tnIgnorestartdate), of one exchange
        /// (tnParticularexchange) and one branch (tnParticularbranch), plus the callers' where text.
        /// </summary>
        public DataSet getFinancialstatement(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, string tcFirmFilter, Velmera.ldclasslibrary loVelmera, int tnEconfirmFlag, int tnPrintacctwithouttran, int tnShowLedgerDetails)
        {
            List<OracleParameter> laParameters = new List<OracleParameter>();
            string lcWhere = "TRANSACTIONDATE <= :enddate";
            laParameters.Add(new OracleParameter("enddate", tdEnddate.Date));
            if (tnIgnorestartdate == 0)
            {
                lcWhere += " AND TRANSACTIONDATE >= :startdate";
                laParameters.Add(new OracleParameter("startdate", tdStartdate.Date));
            }
            if (tnIgnorefirmnumber == 0)
            {
                lcWhere += " AND FIRMNUMBER = :firmnumber";
                laParameters.Add(new OracleParameter("firmnumber", loVelmera.gcFirmnumber));
            }
            if (tnIgnoreExchange == 0 && tnParticularexchange != 0)
            {
                lcWhere += " AND EXCHANGECODE = :exchangecode";
                laParameters.Add(new OracleParameter("exchangecode", (tcExchangecode ?? string.Empty).Trim()));
            }
            if (tnParticularbranch != 0)
            {
                lcWhere += " AND BRANCHCODE = :branchcode";
                laParameters.Add(new OracleParameter("branchcode", (tcBranchcode ?? string.Empty).Trim()));
            }
            lcWhere = LdAddon.ldclasslibrary.Joined(LdAddon.ldclasslibrary.Joined(lcWhere, tcMainstring), tcSubstring);
            DataTable loTable = loVelmera.Ld_Select("FT_T_RPT_FINANCESTMT", "*", lcWhere, "TRANSACTIONDATE", tcDbfalias, laParameters.ToArray());
            if (loTable == null) return null;
            DataSet loSet = new DataSet();
            loSet.Tables.Add(loTable);
            return loSet;
        }

        /// <summary>Sub-account information of clients (CLIENTSUBINFORMATION).</summary>
        public DataTable getClientsubInformation(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("CLIENTSUBINFORMATION", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), string.Empty, tcDbfalias);
        }

        /// <summary>Segment activation of clients (CLIENTSEGACTIVATE) by the callers' where text.</summary>
        public DataTable getClientsegactivate(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, Velmera.ldclasslibrary loVelmera, DateTime tdStartdate, DateTime tdEnddate, int tnLatest, string tcLatestdate, int tnEconfirmFlag, int tnPrintacctwithouttran, int tnOnlyactiveclients)
        {
            return loVelmera.Ld_Select("CLIENTSEGACTIVATE", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), string.Empty, tcDbfalias);
        }

        /// <summary>The clients to print (CLIENTMASTER) that the caller's client filter selects.</summary>
        public DataTable getClientprintinformation(Velmera.ldclasslibrary loVelmera, string tcClientFilter, int tnSortorder, DateTime tdStartdate, DateTime tdEnddate, int tnOnlyclients, int tnAngleselection, string tcMainstring, int tnDatasessionid, string tcSubstring, int tnEconfirmFlag, int tnPrintacctwithouttran, int tnOnlyactiveclients)
        {
            return loVelmera.Ld_Select("CLIENTMASTER", "*", LdAddon.ldclasslibrary.Joined(LdAddon.ldclasslibrary.Joined(tcClientFilter, tcMainstring), tcSubstring), string.Empty, "CLIENTMASTER");
        }
    }
}
