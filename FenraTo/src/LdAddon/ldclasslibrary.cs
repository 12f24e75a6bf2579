using System;
using System.Collections.Generic;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace LdAddon
{
    /// <summary>
    /// The product's add-on data library (settlements, exchange parameters, beneficiaries, bills),
    /// written from its callers in the legacy libraries and DAL. Every reader runs over the session
    /// connection of the Velmera.ldclasslibrary it is handed: the callers' column list, where and
    /// order clauses go in as text, the values this class adds are bound as parameters. A failure
    /// returns null and leaves the reason in the session's gcErrormessage.
    /// </summary>
    public partial class ldclasslibrary
    {
        /// <summary>
        /// Settlements (SETTLEMENTMASTER) of an exchange and book type (all when blank). Selection 5
        /// reads settlement tnSettlement; 6 and 7 read the settlements from the transaction date on,
        /// the first one first; any other reads them all by number.
        /// </summary>
        public DataTable getSettlementmaster(int tnDatasessionid, int tnAngleselection, string tcExchangecode, string tcBooktypecode, int tnSettlement, DateTime tdTransactiondate, Velmera.ldclasslibrary loVelmera)
        {
            List<OracleParameter> laParameters = new List<OracleParameter>();
            string lcWhere = Exchangebooktype(tcExchangecode, tcBooktypecode, laParameters);
            string lcOrder = "SETTLEMENTNO";
            if (tnAngleselection == 5)
            {
                lcWhere += " AND SETTLEMENTNO = :settlementno";
                laParameters.Add(new OracleParameter("settlementno", tnSettlement));
            }
            else if (tnAngleselection == 6 || tnAngleselection == 7)
            {
                lcWhere += " AND SETTLEMENTDATE >= :transactiondate";
                laParameters.Add(new OracleParameter("transactiondate", tdTransactiondate.Date));
                lcOrder = "SETTLEMENTDATE, SETTLEMENTNO";
            }
            return loVelmera.Ld_Select("SETTLEMENTMASTER", "*", lcWhere, lcOrder, "SETTLEMENTMASTER", laParameters.ToArray());
        }

        /// <summary>Exchange parameters (ADPARAMETER, as the callers' where text names them).</summary>
        public DataTable getExchangeparameter(int tnAngleselection, int tnDatasessionid, string tcMainstring, string tcSubstring, string tcBackend, string tcDbfalias, string tcExchangecode, string tcOperation, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("ADPARAMETER", "*", Joined(tcMainstring, tcSubstring), string.Empty, tcDbfalias);
        }

        /// <summary>Exchange parameters waiting for the checker (ADPARAMETERCHKMKR).</summary>
        public DataTable getExchangeparameterchkmkr(int tnAngleselection, int tnDatasessionid, string tcMainstring, string tcSubstring, string tcBackend, string tcDbfalias, string tcExchangecode, string tcOperation, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("ADPARAMETERCHKMKR", "*", Joined(tcMainstring, tcSubstring), string.Empty, tcDbfalias);
        }

        /// <summary>Beneficiary accounts (BENMASTER): column list, where and order clauses.</summary>
        public DataTable getBenmaster(int tnLimit, int tnOffset, string tcColumns, string tcWhere, string tcOrder, string tcBackend, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("BENMASTER", tcColumns, tcWhere, tcOrder, "BENMASTER");
        }

        /// <summary>The exchanges (EXCHANGEMASTER), as a DataSet of one table.</summary>
        public DataSet getExchangemaster(int tnDatasessionid, int tnAngleselection, Velmera.ldclasslibrary loVelmera)
        {
            DataTable loTable = loVelmera.Ld_Select("EXCHANGEMASTER", "*", string.Empty, "EXCHANGECODE", "EXCHANGEMASTER");
            if (loTable == null) return null;
            DataSet loSet = new DataSet();
            loSet.Tables.Add(loTable);
            return loSet;
        }

        /// <summary>Clients (CLIENTMASTER): where text, extra where text, order.</summary>
        public DataTable getClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, string tcBackend, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("CLIENTMASTER", "*", Joined(tcMainstring, tcSubstring), tcOrdercriteria, tcDbfalias);
        }

        /// <summary>Companies (COMPANY): where text, extra where text, order.</summary>
        public DataTable getcompanylisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("COMPANY", "*", Joined(tcMainstring, tcSubstring), tcOrdercriteria, tcDbfalias);
        }

        /// <summary>Delivery slip books (SLIPBOOK) of an exchange.</summary>
        public DataTable getslipbook(int tnAngleselection, int tnDatasessionid, string tcExchangecode, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            List<OracleParameter> laParameters = new List<OracleParameter>();
            string lcWhere = Exchangebooktype(tcExchangecode, null, laParameters);
            return loVelmera.Ld_Select("SLIPBOOK", "*", Joined(Joined(lcWhere, tcMainstring), tcSubstring), string.Empty, "SLIPBOOK", laParameters.ToArray());
        }

        /// <summary>Segment activation of client families (FAMILYSEGACTIVATE).</summary>
        public DataTable getfamilysegactivate(int tnDatasessionid, int tnAngleselection, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("FAMILYSEGACTIVATE", "*", Joined(tcMainstring, tcSubstring), string.Empty, tcDbfalias);
        }

        /// <summary>Exchange security codes (EXCHANGESECURITYCODE).</summary>
        public DataTable getExchangesecuritycode(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("EXCHANGESECURITYCODE", "*", Joined(tcMainstring, tcSubstring), string.Empty, tcDbfalias);
        }

        /// <summary>Client bank accounts (CLIENTBANKDETAILS).</summary>
        public DataTable getClientbankdetails(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("CLIENTBANKDETAILS", "*", Joined(tcMainstring, tcSubstring), string.Empty, tcDbfalias);
        }

        /// <summary>Branches (BRANCHMASTER).</summary>
        public DataTable getBranchmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("BRANCHMASTER", "*", Joined(tcMainstring, tcSubstring), string.Empty, tcDbfalias);
        }

        /// <summary>
        /// Collaterals (COLLATERALDETAILS) in a status (all when blank), between two dates unless
        /// tnEntiredates is set.
        /// </summary>
        public DataTable getCollateraldetails(int tnAngleselection, string tcMainstring, string tcSubstring, string tcCollateralstatus, int tnEntiredates, DateTime tdStartdate, DateTime tdEnddate, Velmera.ldclasslibrary loVelmera)
        {
            List<OracleParameter> laParameters = new List<OracleParameter>();
            string lcWhere = Firm(loVelmera, laParameters);
            if (!string.IsNullOrWhiteSpace(tcCollateralstatus))
            {
                lcWhere += " AND STATUS = :status";
                laParameters.Add(new OracleParameter("status", tcCollateralstatus.Trim()));
            }
            if (tnEntiredates == 0)
            {
                lcWhere += " AND TRANSACTIONDATE BETWEEN :startdate AND :enddate";
                laParameters.Add(new OracleParameter("startdate", tdStartdate.Date));
                laParameters.Add(new OracleParameter("enddate", tdEnddate.Date));
            }
            return loVelmera.Ld_Select("COLLATERALDETAILS", "*", Joined(Joined(lcWhere, tcMainstring), tcSubstring), "TRANSACTIONDATE", "COLLATERALDETAILS", laParameters.ToArray());
        }

        /// <summary>
        /// Bill summary rows (BILLSUMMARY) of a firm, for one exchange and book type unless the
        /// "entire" flags are set, settlements tnStartvallan..tnEndvallan (when given) and bill
        /// dates tdStartdate..tdEnddate, plus the caller's where text.
        /// </summary>
        public DataTable getBillsummaryInformation(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartvallan, int tnEndvallan, int tnAngleselection, int tnDatasessionid, string tcFirmnumber, string tcDbfalias, string tcMainstring, Velmera.ldclasslibrary loVelmera, DateTime tdStartdate, DateTime tdEnddate)
        {
            List<OracleParameter> laParameters = new List<OracleParameter>();
            laParameters.Add(new OracleParameter("firmnumber", tcFirmnumber));
            string lcWhere = "FIRMNUMBER = :firmnumber";
            lcWhere = Joined(lcWhere, Exchangebooktype(tnEntireexchange == 0 ? tcExchangecode : null, tnEntirebooktype == 0 ? tcBooktypecode : null, laParameters));
            if (tnStartvallan > 0 || tnEndvallan > 0)
            {
                lcWhere += " AND SETTLEMENTNO BETWEEN :startvallan AND :endvallan";
                laParameters.Add(new OracleParameter("startvallan", tnStartvallan));
                laParameters.Add(new OracleParameter("endvallan", tnEndvallan));
            }
            lcWhere += " AND BILLDATE BETWEEN :startdate AND :enddate";
            laParameters.Add(new OracleParameter("startdate", tdStartdate.Date));
            laParameters.Add(new OracleParameter("enddate", tdEnddate.Date));
            return loVelmera.Ld_Select("BILLSUMMARY", "*", Joined(lcWhere, tcMainstring), "BILLDATE", tcDbfalias, laParameters.ToArray());
        }

        /// <summary>Bill summary rows (BILLSUMMARY) that the caller's bill-summary where text selects.</summary>
        public DataTable Billsummary(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, DateTime tdLedgerdate, Velmera.ldclasslibrary loVelmera, int tnClearbalance, DateTime tdTransactiondate)
        {
            return loVelmera.Ld_Select("BILLSUMMARY", "*", tcBillsumfilter, string.Empty, tcDbfalias);
        }

        /// <summary>Two pieces of where text joined by AND (either may be blank or carry its WHERE/AND).</summary>
        internal static string Joined(string tcFirst, string tcSecond)
        {
            string lcFirst = Stripped(tcFirst);
            string lcSecond = Stripped(tcSecond);
            if (lcFirst.Length == 0) return lcSecond;
            if (lcSecond.Length == 0) return lcFirst;
            return lcFirst + " AND " + lcSecond;
        }

        private static string Stripped(string tcWhere)
        {
            string lcWhere = (tcWhere ?? string.Empty).Trim();
            foreach (string lcWord in new[] { "WHERE ", "AND " })
            {
                if (lcWhere.StartsWith(lcWord, StringComparison.OrdinalIgnoreCase)) return lcWhere.Substring(lcWord.Length).Trim();
            }
            return lcWhere;
        }

        private static string Firm(Velmera.ldclasslibrary loVelmera, List<OracleParameter> laParameters)
        {
            laParameters.Add(new OracleParameter("firmnumber", loVelmera.gcFirmnumber));
            return "FIRMNUMBER = :firmnumber";
        }

        /// <summary>EXCHANGECODE / BOOKTYPECODE conditions for the values that are not blank.</summary>
        private static string Exchangebooktype(string tcExchangecode, string tcBooktypecode, List<OracleParameter> laParameters)
        {
            string lcWhere = "1=1";
            if (!string.IsNullOrWhiteSpace(tcExchangecode))
            {
                lcWhere += " AND EXCHANGECODE = :exchangecode";
                laParameters.Add(new OracleParameter("exchangecode", tcExchangecode.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(tcBooktypecode))
            {
                lcWhere += " AND BOOKTYPECODE = :booktypecode";
                laParameters.Add(new OracleParameter("booktypecode", tcBooktypecode.Trim()));
            }
            return lcWhere;
        }
    }
}
