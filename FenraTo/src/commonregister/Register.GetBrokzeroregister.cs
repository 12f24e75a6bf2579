/*
 * Builds one Oracle query from text pieces looked up in StringTable by numeric id, runs it on the
 * open connection held by the passed library object, and returns the rows as a DataTable after
 * rescaling a quantity column in some rows. Branch and sub-filter fragments come first, from the
 * object's branch and sub-branch settings. They are spliced into one of two query shapes chosen by
 * tnAngleselection, and a tail is then chosen by tnZeroBrokerage. On each exit the connection is
 * closed if open and gcErrormessage is set. Every failure returns null, so callers must open
 * gcConn beforehand and check for null.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace commonregister
{
    public partial class Register
    {
        /// <summary>
        /// Thirteen StringTable ids. In the row loop, the index of the entry whose text matches a
        /// row's kind value picks the formula: 0–6 use UnittoQtyconversion, 7–10 a two-factor ratio
        /// and 11–12 a three-factor ratio. Reordering or inserting entries changes which rows get
        /// which formula.
        /// </summary>
        private static readonly int[] BrokzeroUnitKeys =
        {
            156612, 156615, 156620, 156623, 156628, 156633, 156638,
            156643, 156646, 156651, 156656, 156661, 156664
        };

        /// <summary>
        /// Joins the texts for the given ids in order, with no separators, so any spacing must
        /// already be inside the fragments. A repeated id repeats its fragment, and no ids gives an
        /// empty string.
        /// </summary>
        private static string BrokzeroText(params int[] ids)
        {
            var sb = new StringBuilder();
            foreach (int id in ids)
            {
                sb.Append(StringTable.Get(id));
            }
            return sb.ToString();
        }

        /// <summary>
        /// tnAngleselection equal to 1 selects the first query shape and any other value the
        /// second. tnZeroBrokerage must be 1 to 4. Returns null with loVelmera.gcErrormessage set
        /// on any failure.
        /// </summary>
        public DataTable getBrokzeroregister(int tnAngleselection, DateTime tdStartTransactiondate, Velmera.ldclasslibrary loVelmera, int tnZeroBrokerage, DateTime tdEndTransactiondate)
        {
            var dtResult = new DataTable();
            // Declared outside the try so the catch can pass whatever query text was built so far
            // to WriteToErrorLog.
            string lcSql = string.Empty;
            try
            {
                // The connection must already be open. This is the only early exit that doesn't
                // try to close it.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = StringTable.Get(1);
                    return null;
                }

                // A 32-bit process on a 64-bit OS is refused before any query is built, and the
                // connection is closed.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = StringTable.Get(205);
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The switches below have no default case, so this range check is what keeps a
                // call from running without a tail.
                if (tnZeroBrokerage < 1 || tnZeroBrokerage > 4)
                {
                    loVelmera.gcErrormessage = StringTable.Get(1717909);
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // All three fragments start empty. If the branch test below fails they stay empty
                // and add nothing to the query.
                string lcBranchfilter1 = "";
                string lcSubfilter = "";
                string lcBranchfilter2 = "";

                // Filtering applies only when gcBranchid's first character equals text 1377 and
                // the whole id isn't text 1380. An empty gcBranchid makes Substring throw, and the
                // catch turns that into a null return.
                if (loVelmera.gcBranchid.Substring(0, 1) == StringTable.Get(1377)
                    && loVelmera.gcBranchid != StringTable.Get(1380))
                {
                    if (loVelmera.gnSubho == 1)
                    {
                        // With at most 75 sub-branches, or an individual login, the entries are
                        // listed explicitly. Otherwise a per-user fragment built from firm number
                        // and user id is used instead.
                        if (loVelmera.gaSubbranchho.Length <= 75 || loVelmera.gnIndividuallogin == 1)
                        {
                            lcBranchfilter1 = StringTable.Get(1391);
                            lcBranchfilter2 = StringTable.Get(1391);
                            // Builds two parallel lists from the same entries with different
                            // per-entry prefixes (359865 for the first shape, 306225 for the
                            // second). Each entry is wrapped in its prefix and 684. Text 1466 goes
                            // between entries and 1475 closes the list. For entries {"A","B",""}:
                            // A is appended, followed by 1466 because B isn't blank. Then B is
                            // appended, followed by 1475 because the next entry is blank, and the
                            // loop breaks. An empty array leaves only the opening fragment 1391.
                            for (int lnIndex = 0; lnIndex <= loVelmera.gaSubbranchho.Length - 1; lnIndex++)
                            {
                                lcBranchfilter1 = lcBranchfilter1 + StringTable.Get(359865) + loVelmera.gaSubbranchho[lnIndex] + StringTable.Get(684);
                                lcBranchfilter2 = lcBranchfilter2 + StringTable.Get(306225) + loVelmera.gaSubbranchho[lnIndex] + StringTable.Get(684);
                                if (lnIndex + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    // A blank next entry ends the list early, so trailing blank
                                    // slots in gaSubbranchho are ignored.
                                    if (loVelmera.gaSubbranchho[lnIndex + 1].Trim() != string.Empty)
                                    {
                                        lcBranchfilter1 += StringTable.Get(1466);
                                        lcBranchfilter2 += StringTable.Get(1466);
                                    }
                                    else
                                    {
                                        lcBranchfilter1 += StringTable.Get(1475);
                                        lcBranchfilter2 += StringTable.Get(1475);
                                        break;
                                    }
                                }
                                else
                                {
                                    // Closing when the current entry is the last element of the
                                    // array.
                                    lcBranchfilter1 += StringTable.Get(1475);
                                    lcBranchfilter2 += StringTable.Get(1475);
                                }
                            }
                        }
                        else
                        {
                            // Per-user form: the same firm-number and user-id fragment is built
                            // twice, with the 486191 and 306260 openers for the two query shapes.
                            lcBranchfilter1 = StringTable.Get(486191);
                            lcBranchfilter1 = lcBranchfilter1 + StringTable.Get(1650) + loVelmera.gcFirmnumber + StringTable.Get(1723) + loVelmera.gcUserid + StringTable.Get(684);
                            lcBranchfilter1 += StringTable.Get(1784);
                            lcBranchfilter2 = StringTable.Get(306260);
                            lcBranchfilter2 = lcBranchfilter2 + StringTable.Get(1650) + loVelmera.gcFirmnumber + StringTable.Get(1723) + loVelmera.gcUserid + StringTable.Get(684);
                            lcBranchfilter2 += StringTable.Get(1784);
                        }

                        // The sub-filter is built when any of the eight flags is 1. Per entry, the
                        // if-chain below sets the order: family, sub-family, dealer, current
                        // dealer, cross dealer, team leader, introducer. The last branch is
                        // reached only when just gnRelationshipfilter is set.
                        if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1
                            || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1
                            || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                        {
                            lcSubfilter += StringTable.Get(1391);
                            for (int lnIndex = 0; lnIndex <= loVelmera.gaSubbranchcode.Length - 1; lnIndex++)
                            {
                                string lcCode = loVelmera.gaSubbranchcode[lnIndex];
                                if (loVelmera.gnFamilyfilter == 1)
                                {
                                    lcSubfilter = lcSubfilter + StringTable.Get(2041) + lcCode + StringTable.Get(684);
                                }
                                else if (loVelmera.gnSubFamilyfilter == 1)
                                {
                                    lcSubfilter = lcSubfilter + StringTable.Get(2074) + lcCode + StringTable.Get(684);
                                }
                                else if (loVelmera.gnDealerfilter == 1)
                                {
                                    lcSubfilter = lcSubfilter + StringTable.Get(2113) + lcCode + StringTable.Get(684);
                                }
                                else if (loVelmera.gnCurDealerfilter == 1)
                                {
                                    lcSubfilter = lcSubfilter + StringTable.Get(2154) + lcCode + StringTable.Get(684);
                                }
                                else if (loVelmera.gnCrossdealerfilter == 1)
                                {
                                    // The cross-dealer form puts the same code in twice, after the
                                    // 2113 prefix and after 2246.
                                    lcSubfilter = lcSubfilter + StringTable.Get(2113) + lcCode + StringTable.Get(2246) + lcCode + StringTable.Get(684);
                                }
                                else if (loVelmera.gnTeamleaderfilter == 1)
                                {
                                    lcSubfilter = lcSubfilter + StringTable.Get(2203) + lcCode + StringTable.Get(684);
                                }
                                else if (loVelmera.gnIntroducerfilter == 1)
                                {
                                    lcSubfilter = lcSubfilter + StringTable.Get(2303) + lcCode + StringTable.Get(684);
                                }
                                else
                                {
                                    lcSubfilter = lcSubfilter + StringTable.Get(2354) + lcCode + StringTable.Get(684);
                                }

                                // Same separator and early-stop rule as the branch list: 1466
                                // between entries, 1475 to close, and a break at the first blank
                                // next entry.
                                if (lnIndex + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchcode[lnIndex + 1].Trim() != string.Empty)
                                    {
                                        lcSubfilter += StringTable.Get(1466);
                                    }
                                    else
                                    {
                                        lcSubfilter += StringTable.Get(1475);
                                        break;
                                    }
                                }
                                else
                                {
                                    lcSubfilter += StringTable.Get(1475);
                                }
                            }
                        }
                    }
                    else
                    {
                        // When gnSubho isn't 1, a single branch code is used and lcSubfilter stays
                        // empty.
                        lcBranchfilter1 = StringTable.Get(359949) + loVelmera.gcBranchcode + StringTable.Get(684);
                        lcBranchfilter2 = StringTable.Get(306436) + loVelmera.gcBranchcode + StringTable.Get(684);
                    }
                }

                // One format string from text 7132 renders both transaction dates in either query
                // shape.
                string lcDateformat = StringTable.Get(7132);
                lcSql = string.Empty;
                if (tnAngleselection == 1)
                {
                    // First shape: a fixed head of concatenated fragments, followed by security,
                    // firm, branch and date clauses.
                    lcSql += BrokzeroText(
                        1717982, 1718067, 1718140, 1718215, 1718294, 1718373, 1718448, 1718537, 1718610, 1718697,
                        1718780, 1718867, 1718960, 1719041, 1719158, 1719259, 1719356, 1719461, 1719574, 1719687,
                        1719808, 1719881, 1719974, 1720055, 1720162, 1720273, 1720388, 1720505, 1720639, 1720781,
                        1720878, 1720989, 1721100, 1721203, 1721306, 1721460, 1721618, 1721699, 1721776, 1721849,
                        1721930, 1722009, 1722080, 1722167, 1722232, 1722339, 1722368, 318615, 1722459, 1722607,
                        1722761, 1722858, 1723010, 1723158, 1723312, 1723409, 436936, 317343, 318615, 1722459,
                        1723561, 1722761, 1723709, 1723010, 1723855, 1723312, 1724003, 436936, 1724149, 1724248,
                        1722368, 318615, 1722459, 1724291, 1722761, 1724414, 1723010, 1724535, 1723312, 1724658,
                        436936, 317343, 318615, 1722459, 1724779, 1722761, 1724896, 1723010, 1725011, 1723312,
                        1725128, 436936, 1725243, 1725381, 408, 1725444, 1725545, 1725604, 1725645, 1725716,
                        1725817, 1725902, 1355318, 1725993, 1726092, 1726183, 1726254, 1726355, 1726448, 1726565,
                        1726686, 1726816, 1726891, 1726994);

                    // With security enabled, a fragment restricted by firm number and user id is
                    // added here. Its closer (1714448) is appended after the tail, so the two
                    // additions must stay paired.
                    if (loVelmera.glEnablesecurity)
                    {
                        lcSql += StringTable.Get(266269);
                        lcSql = lcSql + StringTable.Get(266368) + loVelmera.gcFirmnumber + StringTable.Get(684);
                        lcSql = lcSql + StringTable.Get(266441) + loVelmera.gcUserid + StringTable.Get(684);
                        lcSql += StringTable.Get(1727081);
                    }

                    lcSql = lcSql + StringTable.Get(1727182) + loVelmera.gcFirmnumber + StringTable.Get(684);
                    // The shape-1 branch list is used here, and lcSubfilter is appended straight
                    // after it.
                    lcSql = lcSql + StringTable.Get(386487) + lcBranchfilter1 + lcSubfilter;
                    lcSql = lcSql + StringTable.Get(1727243) + tdStartTransactiondate.ToString(lcDateformat) + StringTable.Get(229137);
                    lcSql = lcSql + StringTable.Get(1727322) + tdEndTransactiondate.ToString(lcDateformat) + StringTable.Get(229137);
                    lcSql += StringTable.Get(1727401);
                    string lcValue = StringTable.Get(222437);
                    // The fixed value from text 222437 is wrapped between 1727561 and 684.
                    lcSql = lcSql + StringTable.Get(1727561) + lcValue + StringTable.Get(684);

                    // Tails for tnZeroBrokerage. Cases 1 and 2 share all ids except the last.
                    // Cases 3 and 4 differ only in their second id.
                    switch (tnZeroBrokerage)
                    {
                        case 1:
                            lcSql += BrokzeroText(
                                160852, 1727672, 1727693, 318146, 1727774, 1727912, 1728056, 1728143, 1728285, 1728423,
                                334141, 1728567, 1728709, 415467, 886943, 1728748, 1728888, 1729028, 1729117, 1729255,
                                1729395, 1729535, 1729624, 1729762, 1729797, 1729874);
                            break;
                        case 2:
                            lcSql += BrokzeroText(
                                160852, 1727672, 1727693, 318146, 1727774, 1727912, 1728056, 1728143, 1728285, 1728423,
                                334141, 1728567, 1728709, 415467, 886943, 1728748, 1728888, 1729028, 1729117, 1729255,
                                1729395, 1729535, 1729624, 1729762, 1730038);
                            break;
                        case 3:
                            lcSql += BrokzeroText(
                                160852, 1730107, 1727693, 318146, 1727774, 1727912, 1728056, 1728143, 1728285, 1728423,
                                334141, 1728567, 1728709, 415467, 886943, 1728748, 1728888, 1729028, 1729117, 1729255,
                                1729395, 1729535, 1729624, 1729762, 1730130, 1727672, 1727693, 318146, 1727774, 1730322,
                                1728056, 1730429, 1728285, 1730534, 334141, 1730641, 1728709, 415467, 886943, 1728748,
                                1730746, 1729028, 1730855, 1729255, 1730962, 1729535, 1731071, 1729762, 1731178);
                            break;
                        case 4:
                            lcSql += BrokzeroText(
                                160852, 1731295, 1727693, 318146, 1727774, 1727912, 1728056, 1728143, 1728285, 1728423,
                                334141, 1728567, 1728709, 415467, 886943, 1728748, 1728888, 1729028, 1729117, 1729255,
                                1729395, 1729535, 1729624, 1729762, 1730130, 1727672, 1727693, 318146, 1727774, 1730322,
                                1728056, 1730429, 1728285, 1730534, 334141, 1730641, 1728709, 415467, 886943, 1728748,
                                1730746, 1729028, 1730855, 1729255, 1730962, 1729535, 1731071, 1729762, 1731178);
                            break;
                    }
                    // Closes the security fragment opened above, after the tail has been appended.
                    if (loVelmera.glEnablesecurity)
                    {
                        lcSql += StringTable.Get(1714448);
                    }
                }
                else
                {
                    // Second shape: a different head, which later takes lcBranchfilter2 and its
                    // own firm and date prefixes.
                    lcSql += BrokzeroText(
                        1731320, 1640232, 839741, 839830, 825798, 1640319, 1640408, 1640511, 1640598, 1640699,
                        1640796, 1628221, 1628324, 1628415, 1628542, 1628653, 1628760, 1628875, 1628998, 1629121,
                        1640893, 1629336, 1629439, 1629530, 1629647, 1629768, 1629893, 1630020, 1630164, 1630316,
                        1640980, 1641097, 1641214, 1641323, 1641432, 1641592, 1641756, 1641851, 1641942, 1642029,
                        1642124, 1642217, 1631887, 1642302, 1642381, 1632176, 1642551, 1642656, 657907, 499467,
                        498651, 658347, 499065, 658795, 499467, 498651, 659235, 499065, 630339, 499895,
                        1642713, 282369, 1642828, 1642887, 494760, 1643105, 1643331, 1643559, 1643783, 494760,
                        1644001, 1644227, 1644455, 632677, 632742, 1644679, 1644786, 1731417, 1642551, 1642656,
                        657907, 499467, 1731470, 658347, 1731618, 658795, 499467, 1731470, 659235, 1731618,
                        630339, 499895, 1642713, 282369, 1642828, 1642887, 494760, 1731764, 1643331, 1731956,
                        1643783, 494760, 1732146, 1644227, 1732338, 632677, 632742, 1644679, 1732528, 1644853,
                        1633660, 1644970, 886943, 1732637, 1732855, 282951, 1732978, 1733027, 1733100, 1733155,
                        1733232, 1646213, 1646308, 670337, 1733343, 1645577, 1733452, 1733529, 1645789, 1733640,
                        1733755, 1733882, 665334, 1734018, 1646005);

                    // Same security opener as the first shape, but it closes with 1734131 instead
                    // of 1727081.
                    if (loVelmera.glEnablesecurity)
                    {
                        lcSql += StringTable.Get(266269);
                        lcSql = lcSql + StringTable.Get(266368) + loVelmera.gcFirmnumber + StringTable.Get(684);
                        lcSql = lcSql + StringTable.Get(266441) + loVelmera.gcUserid + StringTable.Get(684);
                        lcSql += StringTable.Get(1734131);
                    }

                    lcSql = lcSql + StringTable.Get(1734236) + loVelmera.gcFirmnumber + StringTable.Get(684);
                    lcSql = lcSql + StringTable.Get(1734307) + lcBranchfilter2 + lcSubfilter;
                    lcSql = lcSql + StringTable.Get(1734336) + tdStartTransactiondate.ToString(lcDateformat) + StringTable.Get(229137);
                    lcSql = lcSql + StringTable.Get(721253) + tdEndTransactiondate.ToString(lcDateformat) + StringTable.Get(229137);

                    // Tails for the second shape. Cases 1 and 2 again differ only in their final
                    // id, while cases 3 and 4 each repeat a long shared block twice with different
                    // joining ids.
                    switch (tnZeroBrokerage)
                    {
                        case 1:
                            lcSql += BrokzeroText(
                                160852, 1734427, 1734450, 1734539, 1734580, 499467, 498651, 658347, 499065, 658795,
                                499467, 498651, 659235, 499065, 630339, 499895, 1642713, 282369, 1642828, 1642887,
                                494760, 1643105, 1643331, 1643559, 1643783, 494760, 1644001, 1644227, 1644455, 632677,
                                632742, 1644679, 1734780, 1734833);
                            break;
                        case 2:
                            lcSql += BrokzeroText(
                                160852, 1734427, 1734450, 1734539, 1734580, 499467, 498651, 658347, 499065, 658795,
                                499467, 498651, 659235, 499065, 630339, 499895, 1642713, 282369, 1642828, 1642887,
                                494760, 1643105, 1643331, 1643559, 1643783, 494760, 1644001, 1644227, 1644455, 632677,
                                632742, 1644679, 1735005);
                            break;
                        case 3:
                            lcSql += BrokzeroText(
                                1735052, 1735065, 1734450, 1734539, 1734580, 499467, 498651, 658347, 499065, 658795,
                                499467, 498651, 659235, 499065, 630339, 499895, 1642713, 282369, 1642828, 1642887,
                                494760, 1643105, 1643331, 1643559, 1643783, 494760, 1644001, 1644227, 1644455, 632677,
                                632742, 1644679, 1735090, 1734427, 1734450, 1734539, 1734580, 499467, 498651, 658347,
                                499065, 658795, 499467, 498651, 659235, 499065, 630339, 499895, 1642713, 282369,
                                1642828, 1642887, 494760, 1643105, 1643331, 1643559, 1643783, 494760, 1644001, 1644227,
                                1644455, 632677, 632742, 1644679, 1735276, 1735331, 1735567, 455992, 1735709, 1735776);
                            break;
                        case 4:
                            lcSql += BrokzeroText(
                                1735952, 1734450, 1734539, 1734580, 499467, 498651, 658347, 499065, 658795, 499467,
                                498651, 659235, 499065, 630339, 499895, 1642713, 282369, 1642828, 1642887, 494760,
                                1643105, 1643331, 1643559, 1643783, 494760, 1644001, 1644227, 1644455, 632677, 632742,
                                1644679, 1735983, 1734427, 1734450, 1734539, 1734580, 499467, 498651, 658347, 499065,
                                658795, 499467, 498651, 659235, 499065, 630339, 499895, 1642713, 282369, 1642828,
                                1642887, 494760, 1643105, 1643331, 1643559, 1643783, 494760, 1644001, 1644227, 1644455,
                                632677, 632742, 1644679, 1736161);
                            break;
                    }
                    if (loVelmera.glEnablesecurity)
                    {
                        lcSql += StringTable.Get(1714448);
                    }

                    // This trailing fragment is appended only in the second shape, after the
                    // security closer.
                    lcSql += BrokzeroText(1419996, 1736258, 1736307, 1736342, 1736377, 1736416, 1736453, 1736494, 1736533);
                }

                // The adapter is stored on loVelmera, replacing any earlier one. Fill on an
                // already open connection leaves it open, so the connection is closed explicitly
                // afterwards.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(dtResult);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // Post-processing rewrites the quantity column in place for selected rows. No rows
                // are added or removed.
                string lcQtyColumn = StringTable.Get(1736570);
                // Walks the rows from last to first. Only rows whose column 156455, trimmed,
                // equals text 156482 are changed.
                for (int lnRow = dtResult.Rows.Count - 1; lnRow >= 0; lnRow--)
                {
                    DataRow loRow = dtResult.Rows[lnRow];
                    if (Convert.ToString(loRow[StringTable.Get(156455)]).Trim() != StringTable.Get(156482))
                    {
                        continue;
                    }

                    string lcKind = Convert.ToString(loRow[StringTable.Get(156591)]).Trim();
                    // Matches the trimmed kind text exactly against BrokzeroUnitKeys. No match
                    // gives -1, and the row is left as it is.
                    int lnKind = Array.FindIndex(BrokzeroUnitKeys, k => StringTable.Get(k) == lcKind);
                    if (lnKind >= 0 && lnKind <= 6)
                    {
                        double lnUnits = loVelmera.UnittoQtyconversion(
                            Convert.ToDouble(loRow[lcQtyColumn]),
                            Convert.ToString(loRow[StringTable.Get(156686)]).Trim(),
                            Convert.ToString(loRow[StringTable.Get(156715)]).Trim(),
                            Convert.ToDouble(loRow[StringTable.Get(156752)]),
                            Convert.ToString(loRow[StringTable.Get(156591)]));
                        loRow[lcQtyColumn] = lnUnits;
                    }
                    else if (lnKind >= 7 && lnKind <= 10)
                    {
                        // qty × col156786 / (col156825 × col156860). For example, 10 × 5 / (2 × 5)
                        // = 5. A zero denominator gives Infinity or NaN rather than an exception.
                        double lnUnits = Convert.ToDouble(loRow[lcQtyColumn]) * Convert.ToDouble(loRow[StringTable.Get(156786)])
                            / (Convert.ToDouble(loRow[StringTable.Get(156825)]) * Convert.ToDouble(loRow[StringTable.Get(156860)]));
                        loRow[lcQtyColumn] = lnUnits;
                    }
                    else if (lnKind == 11 || lnKind == 12)
                    {
                        // Three-factor form: qty × 156786 × 156887 / (156825 × 156860 × 156922).
                        // For example, 12 × 2 × 3 / (4 × 1 × 3) = 6.
                        double lnUnits = Convert.ToDouble(loRow[lcQtyColumn]) * Convert.ToDouble(loRow[StringTable.Get(156786)]) * Convert.ToDouble(loRow[StringTable.Get(156887)])
                            / (Convert.ToDouble(loRow[StringTable.Get(156825)]) * Convert.ToDouble(loRow[StringTable.Get(156860)]) * Convert.ToDouble(loRow[StringTable.Get(156922)]));
                        loRow[lcQtyColumn] = lnUnits;
                    }
                }

                // On success the message is text 689 followed by the row count, e.g. "3" for three
                // rows.
                loVelmera.gcErrormessage = StringTable.Get(689) + dtResult.Rows.Count.ToString();
                return dtResult;
            }
            catch (Exception ex)
            {
                string lcLine = string.Empty;
                // Takes the text starting six characters after the pattern's match in the stack
                // trace. A match at position 0 or no match leaves lcLine empty.
                string lcPattern = StringTable.Get(696);
                if (Regex.IsMatch(ex.StackTrace, lcPattern))
                {
                    int lnPosition = Regex.Match(ex.StackTrace, lcPattern).Index;
                    if (lnPosition > 0)
                    {
                        lcLine = ex.StackTrace.Substring(lnPosition + 6);
                    }
                }
                // Combines the exception message, the current method's name and the extracted line
                // text into one message.
                loVelmera.gcErrormessage = StringTable.Get(720) + ex.Message + Environment.NewLine + StringTable.Get(767)
                    + MethodBase.GetCurrentMethod().Name + StringTable.Get(686857) + lcLine;
                // The connection is closed here too, so every exit path leaves it closed.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Logs the stack trace, the message, the firm, the user id joined directly to the
                // IP address, and the query text built up to the failure.
                loVelmera.WriteToErrorLog(StringTable.Get(1736587), ex.StackTrace, loVelmera.gcErrormessage,
                    loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSql);
                // Callers tell failure from success by the null return and read gcErrormessage for
                // the reason.
                return null;
            }
        }
    }
}
