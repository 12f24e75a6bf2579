using System.Data;

namespace LdTableLookup
{
    /// <summary>
    /// The product's lookup-table library, written from its callers in DAL: account groups and
    /// sectors, read over the session connection of the Velmera.ldclasslibrary it is handed, with
    /// the callers' where text (main and sub strings joined by AND) and order.
    /// </summary>
    public partial class Ldclasslibrary
    {
        /// <summary>Account groups (ACCTLOOKUP).</summary>
        public DataTable getAcctlookup(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("ACCTLOOKUP", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), string.Empty, tcDbfalias);
        }

        /// <summary>Sectors (SECTORLOOKUP).</summary>
        public DataTable getSectorlookup(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcOrdercriteria, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("SECTORLOOKUP", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), tcOrdercriteria, tcDbfalias);
        }
    }
}
