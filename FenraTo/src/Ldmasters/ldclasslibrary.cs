/*
 * Each reader is a one-line pass-through to the session's Ld_Select, which takes a table name, a
 * column list, where text, order text and an alias, so all querying, connection use and error
 * reporting happen inside Velmera.ldclasslibrary. getdpmaster and getSeriesmaster forward the
 * caller's columns, where and order as given. Every other reader selects "*" and builds its where
 * text with LdAddon.ldclasslibrary.Joined, takes tcMainstring as it is, or passes none. The alias
 * is the table name for three readers and the caller's tcDbfalias for the rest. The block-finance
 * voucher builder calls getSeriesmaster and then checks that gcErrormessage starts with "00"
 * before it reads row 0.
 */
using System.Data;

namespace Ldmasters
{
    /// <summary>
    /// The product's master-table library (depository participants, series, dealers, families, ...),
    /// written from its callers in the legacy libraries and DAL: each reader selects from the master
    /// table its name names, over the session connection of the Velmera.ldclasslibrary it is handed,
    /// with the callers' column list, where and order text (main and sub strings are where text
    /// joined by AND). A failure returns null with the reason in the session's gcErrormessage.
    /// </summary>
    public partial class ldclasslibrary
    {
        /// <summary>Depository participants (DPMASTER).</summary>
        public DataTable getdpmaster(int tnLimit, int tnDatasessionid, string tcColumns, string tcWhere, string tcOrder, string tcBackend, Velmera.ldclasslibrary loVelmera)
        {
            // The alias passed is the fixed text DPMASTER, not a caller value, while tcWhere and
            // tcOrder reach Ld_Select unchanged.
            return loVelmera.Ld_Select("DPMASTER", tcColumns, tcWhere, tcOrder, "DPMASTER");
        }

        /// <summary>Voucher series (SERIESMASTER).</summary>
        public DataTable getSeriesmaster(int tnLimit, int tnDatasessionid, string tcColumns, string tcWhere, string tcOrder, string tcBackend, Velmera.ldclasslibrary loVelmera)
        {
            // The voucher builder passes a VOUCHERTYPE filter as tcWhere, doubling single quotes
            // in the series code first, and then reads HASPERIOD, PERIODCODE and PERIODFROM from
            // the first row returned.
            return loVelmera.Ld_Select("SERIESMASTER", tcColumns, tcWhere, tcOrder, "SERIESMASTER");
        }

        /// <summary>CTCL IP groups (CTCLIPGROUP).</summary>
        public DataTable getCtclipgroup(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            // The main and sub strings are combined by Joined before the call, and the order text
            // is empty.
            return loVelmera.Ld_Select("CTCLIPGROUP", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>Analysts (ANALYSTMASTER).</summary>
        public DataTable getAnalystmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, Velmera.ldclasslibrary loVelmera)
        {
            // Only tcMainstring is used as where text, with no Joined step, and this is the only
            // "*" reader here that forwards a caller order (tcOrdercriteria).
            return loVelmera.Ld_Select("ANALYSTMASTER", "*", tcMainstring, tcOrdercriteria, tcDbfalias);
        }

        /// <summary>Instruments (INSTRUMENT).</summary>
        public DataTable getInstrument(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, Velmera.ldclasslibrary loVelmera)
        {
            // Same call shape as getCtclipgroup: "*" columns, Joined where text, empty order and
            // the caller's alias.
            return loVelmera.Ld_Select("INSTRUMENT", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>Products (PRODUCTMASTER).</summary>
        public DataTable getProductmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            // Follows the same Joined pattern, with the caller's tcDbfalias as alias.
            return loVelmera.Ld_Select("PRODUCTMASTER", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>Regions (REGIONMASTER).</summary>
        public DataTable getRegionmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("REGIONMASTER", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>Zones (ZONALMASTER).</summary>
        public DataTable getZonalmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            // Same Joined pattern as the region reader, differing only in the table name.
            return loVelmera.Ld_Select("ZONALMASTER", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>Sub-families (SUBFAMILY).</summary>
        public DataTable getSubfamily(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, int tnSortorder, Velmera.ldclasslibrary loVelmera)
        {
            // The order text passed is empty, as in the other Joined readers, so tnSortorder plays
            // no part in this call.
            return loVelmera.Ld_Select("SUBFAMILY", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>Team leaders (TEAMLEADERMASTER).</summary>
        public DataTable getTeamleadermaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("TEAMLEADERMASTER", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>Introducers (INTRODUCERMASTER).</summary>
        public DataTable getIntroducermaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            // Same Joined pattern, with no order text.
            return loVelmera.Ld_Select("INTRODUCERMASTER", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>Relationship managers (RELATIONSHIPMASTER).</summary>
        public DataTable getRelationshipmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("RELATIONSHIPMASTER", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>Dealers (DEALERMASTER).</summary>
        public DataTable getDealermaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, int tnSortorder, Velmera.ldclasslibrary loVelmera)
        {
            // As in getSubfamily, the order text passed is empty, so tnSortorder plays no part in
            // this call.
            return loVelmera.Ld_Select("DEALERMASTER", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>Bill prefixes (BILLPREFIX).</summary>
        public DataTable getBillprefix(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            return loVelmera.Ld_Select("BILLPREFIX", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>ISINs (ISINMASTER).</summary>
        public DataTable getIsinmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, int tnIndexOrder, Velmera.ldclasslibrary loVelmera)
        {
            // Neither tcBackend nor tnIndexOrder reaches Ld_Select. Only the joined where text and
            // the alias vary between calls.
            return loVelmera.Ld_Select("ISINMASTER", "*", LdAddon.ldclasslibrary.Joined(tcMainstring, tcSubstring), "", tcDbfalias);
        }

        /// <summary>Client families (FAMILYMASTER).</summary>
        public DataTable getFamilymaster(int tnDatasessionid, int tnAngleselection, string tcBackend, Velmera.ldclasslibrary loVelmera)
        {
            // No where or order text is passed, and the alias is the fixed table name, so the
            // result depends only on the session Ld_Select runs on.
            return loVelmera.Ld_Select("FAMILYMASTER", "*", string.Empty, string.Empty, "FAMILYMASTER");
        }
    }
}
