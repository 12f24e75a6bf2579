/*
 * Builds and runs an Oracle query that lists invoices, or debit notes when tlDebitnote is set, for
 * a date window, the session's firm and financial year, and optional branch, zone, region,
 * service-state and invoice-number filters, and returns the rows as a DataTable. Every SQL
 * fragment, filter prefix and many column keys come from loVelmera.myResourceManager and are
 * joined by string concatenation, so the query's shape depends on those resource entries as much
 * as on the C# branches. After the main fill, a second query built only from resources gives the
 * column layout for a companion table. That table gets one row per invoice, holding an expected
 * GIF path and whether that file exists. It is handed back through tblDigitaldat; on any failure
 * both results are null and loVelmera.gcErrormessage holds the reason.
 */
using System;
using System.Text;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using System.IO;
using System.Text.RegularExpressions;


namespace cashandjournal
{
    public partial class cashjournal
    {
        /// <summary>
        /// Returns the filled invoice table and sets tblDigitaldat to the per-invoice file table.
        /// It returns null, with tblDigitaldat null, when the process is 32-bit on a 64-bit OS,
        /// when gcConn is not already open, or when any exception is thrown. The caller must open
        /// gcConn first. The method closes it on the bitness and exception paths but leaves it open
        /// after success.
        /// </summary>
        public DataTable getInvoicenumber(int tnAngleselection, string tcMainstring, string tcSubstring, DateTime tdStartdate, DateTime tdEnddate, Int64 tnStartinvoicenumber,
       Int64 tnEndinvoicenumber, int tnParticularbranch, string tcBranchfilter, int tnDatasessionid, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter,
       Velmera.ldclasslibrary loVelmera, string tcServicestate, out DataTable tblDigitaldat, string tcDigitalprovider, string tcFilepath, Boolean tlDebitnote)
        {
            // Declared outside the try so the catch block can pass the statement text, as far as
            // it had been built, to WriteToErrorLog.
            string lcSqlstatement = string.Empty;
            // An out parameter must be assigned on every return path, and the early returns and
            // the catch block all leave before the companion table exists. Setting it to null here
            // is what callers see in every failure case.
            tblDigitaldat = null;
            try
            {
            // The bitness test applies only on a 64-bit OS: a 64-bit process there passes and a
            // 32-bit process fails. On a 32-bit OS the test is skipped.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    // The message text comes from resources, and gcErrormessage is the only way
                    // the caller learns why null came back.
                    loVelmera.gcErrormessage = loVelmera.myResourceManager.GetString("Obj_software32bitinstalled_err_msg");
                    // Closing the shared connection here means the next call to this method fails
                    // at the state check below unless the caller reopens it.
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    // Returns before any SQL is built, so no query runs in a 32-bit process on a
                    // 64-bit OS.
                    return null;
                }
            }
            // The method never opens the connection itself. Any state other than Open gives a null
            // result with this message, and the connection is left in whatever state it had.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                // The message is set without closing anything, since the connection is not open.
                loVelmera.gcErrormessage = loVelmera.myResourceManager.GetString("Obj_diffconnection_err_msg");
                return null;
            }
            // lcBranchcodeList stays empty unless gcBranchid passes both tests below. An empty
            // list adds nothing to the statement, so no session-branch fragment is used.
            String lcBranchcodeList = string.Empty;

            // Only the first character of gcBranchid is compared with the resource value. An empty
            // gcBranchid makes Substring throw ArgumentOutOfRangeException, which goes to the
            // catch block and gives null.
            if (loVelmera.gcBranchid.Substring(0, 1) == loVelmera.myResourceManager.GetString("Obj_Brancheselection_msg"))
            {
                // The whole id is compared with a second resource value. When they are equal no
                // branch fragment is built, the same result as when the first-character test
                // fails.
                if (loVelmera.gcBranchid != loVelmera.myResourceManager.GetString("Obj_Ho_msg"))
                {
                    // With gnSubho equal to 1, the code builds lists from gaSubbranchho, and
                    // possibly from gaSubbranchcode. Any other value falls through to the single
                    // fragment built from gcBranchcode.
                    if (loVelmera.gnSubho == 1)
                    {
                        int i = 0;

                        // The list starts with an opening fragment. Each array element is then
                        // wrapped in a prefix and a suffix, elements are joined by a separator
                        // fragment, and a closing fragment ends the list. With an empty array the
                        // loop body never runs, and lcBranchcodeList holds only this opening
                        // fragment.
                        lcBranchcodeList = loVelmera.myResourceManager.GetString("gsSoft_022627");

                        // Elements are read in order until a blank element comes next or the array
                        // ends. Example with {"A", "B", ""}: i=0 appends A and a separator because
                        // "B" is not blank; i=1 appends B, sees "" next, appends the closing
                        // fragment and breaks. With {"A"} alone, A is appended and the else branch
                        // below closes the list.
                        for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                        {
                            // The element at i is appended as stored, without trimming or quote
                            // doubling, even when it is itself blank. Only the element after it is
                            // tested for blankness.
                            lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_047672") + loVelmera.gaSubbranchho[i] + loVelmera.myResourceManager.GetString("gsSoft_022631");

                            // True when another element follows; this guard keeps gaSubbranchho[i
                            // + 1] inside the array bounds.
                            if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                            {
                                // Trim makes an element of only spaces count as blank, so it ends
                                // the list here.
                                if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                {
                                    lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("Obj_gsSoft_048619");
                                }
                                else
                                {
                                    // Closing and breaking at the first blank element means any
                                    // non-blank elements after it in the array are ignored.
                                    lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_022625");
                                    break;
                                }
                            }
                            else
                            {
                                // Reached only at the last index, so a list that runs to the end
                                // of the array is closed here rather than by the break path.
                                lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_022625");
                            }
                        }

                        // The second list is added only when at least one of these eight flags
                        // equals 1. When none is 1, only the gaSubbranchho list goes into the
                        // statement.
                        if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 ||
                            loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1
                            || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                        {
                            i = 0;

                            // The second list starts with the same opening fragment and follows
                            // directly after the first list's closing fragment, with no joining
                            // fragment added in between.
                            lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_022627");

                            // gaSubbranchcode is walked with the same stop rules as the first
                            // loop: a blank next element closes the list and breaks, and the last
                            // index closes it.
                            for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                            {
                                // One prefix is chosen per element, from the first flag equal to 1
                                // in this order: gnFamilyfilter, gnSubFamilyfilter,
                                // gnDealerfilter, gnCurDealerfilter, gnCrossdealerfilter,
                                // gnTeamleaderfilter, gnIntroducerfilter. If both gnDealerfilter
                                // and gnFamilyfilter are 1, only the gnFamilyfilter prefix is
                                // used.
                                if (loVelmera.gnFamilyfilter == 1)
                                {
                                    lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_1548903") + loVelmera.gaSubbranchcode[i] + loVelmera.myResourceManager.GetString("gsSoft_022631");
                                }
                                else if (loVelmera.gnSubFamilyfilter == 1)
                                {
                                    lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_1548926") + loVelmera.gaSubbranchcode[i] + loVelmera.myResourceManager.GetString("gsSoft_022631");
                                }
                                else if (loVelmera.gnDealerfilter == 1)
                                {
                                    lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_051483") + loVelmera.gaSubbranchcode[i] + loVelmera.myResourceManager.GetString("gsSoft_022631");
                                }
                                else if (loVelmera.gnCurDealerfilter == 1)
                                {
                                    lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_051514") + loVelmera.gaSubbranchcode[i] + loVelmera.myResourceManager.GetString("gsSoft_022631");
                                    
                                }
                                else if (loVelmera.gnCrossdealerfilter == 1)
                                {
                                    // The gnCrossdealerfilter form uses the same prefix key as
                                    // gnDealerfilter and writes the element twice, around a middle
                                    // fragment, before the suffix. For example, element D1 becomes
                                    // prefix + D1 + middle + D1 + suffix.
                                    lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_051483") + loVelmera.gaSubbranchcode[i] + loVelmera.myResourceManager.GetString("gsSoft_022638") + loVelmera.gaSubbranchcode[i] + loVelmera.myResourceManager.GetString("gsSoft_022631");
               
                                }
                                else if (loVelmera.gnTeamleaderfilter == 1)
                                {
                                    lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_051560") + loVelmera.gaSubbranchcode[i] + loVelmera.myResourceManager.GetString("gsSoft_022631");
                                    
                                }
                                else if (loVelmera.gnIntroducerfilter == 1)
                                {
                                    lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_051577") + loVelmera.gaSubbranchcode[i] + loVelmera.myResourceManager.GetString("gsSoft_022631");
                                    
                                }
                                else
                                {
                                    // The outer condition requires one of eight flags, and the
                                    // seven above are tested first. So this branch runs only when
                                    // gnRelationshipfilter is 1 and none of the other seven is.
                                    lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_051588") + loVelmera.gaSubbranchcode[i] + loVelmera.myResourceManager.GetString("gsSoft_022631");
                                }
                                // Same bounds guard as the first loop: gaSubbranchcode[i + 1] is
                                // read only when it exists.
                                if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                    {
                                        lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("Obj_gsSoft_048619");
                                    }
                                    else
                                    {
                                        lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_022625");
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranchcodeList = lcBranchcodeList + loVelmera.myResourceManager.GetString("gsSoft_022625");
                                }
                            }
                        }
                    }
                    else
                    {
                        // When gnSubho is not 1, the list is a single gcBranchcode between a
                        // prefix and the suffix; no opening or closing list fragments are used.
                        lcBranchcodeList = loVelmera.myResourceManager.GetString("Obj_gsSoft_051602") + loVelmera.gcBranchcode + loVelmera.myResourceManager.GetString("gsSoft_022631");
                    }
                }

            }

            // loTable is returned on success. The main query fills it, and the loop at the end
            // reads it row by row.
            DataTable loTable = new DataTable();
            string lcSql = string.Empty;
            string lcBranchfilter = string.Empty;
            // lcSql holds four date pieces in the order start, end, start, end. Each date is
            // formatted with the pattern from resource gcObj_sql4 and followed by the same
            // trailing fragment. Both statements insert this text after gsSoft_1561545, so
            // changing the format resource changes how all four dates are written into the SQL.
            lcSql = loVelmera.myResourceManager.GetString("gcObj_sql16") + tdStartdate.ToString(loVelmera.myResourceManager.GetString("gcObj_sql4")) + loVelmera.myResourceManager.GetString("Obj_gcObj_sql4_Parameter");

            lcSql = lcSql + loVelmera.myResourceManager.GetString("Obj_gsSoft_051629") +
           tdEnddate.ToString(loVelmera.myResourceManager.GetString("gcObj_sql4")) + loVelmera.myResourceManager.GetString("Obj_gcObj_sql4_Parameter");

            // The start and end dates appear a second time with different leading fragments, so
            // the same tdStartdate and tdEnddate values reach the SQL twice each.
            lcSql = lcSql + loVelmera.myResourceManager.GetString("Obj_gsSoft_051678") + tdStartdate.ToString(loVelmera.myResourceManager.GetString("gcObj_sql4")) +
           loVelmera.myResourceManager.GetString("Obj_gcObj_sql4_Parameter");

            lcSql = lcSql + loVelmera.myResourceManager.GetString("gsSoft_051729") + tdEnddate.ToString(loVelmera.myResourceManager.GetString("gcObj_sql4")) +
            loVelmera.myResourceManager.GetString("Obj_gcObj_sql4_Parameter");

            // tnParticularbranch turns its filter on with 1, while tnEntireZone and tnEntireregion
            // turn theirs on with 0. Passing 1 for all three adds only the branch filter.
            if (tnParticularbranch == 1)
            {
                // Single quotes in tcBranchfilter are doubled, as SQL requires for a quote inside
                // a quoted literal, so O'Hara becomes O''Hara. When the flag is 1 and
                // tcBranchfilter is null, Replace throws and the catch block returns null.
                lcBranchfilter = loVelmera.myResourceManager.GetString("gsSoft_051780") + tcBranchfilter.Replace("'", "''") + loVelmera.myResourceManager.GetString("Obj_gsSoft_048943");
            }
            string lcZone = string.Empty;
            string lcRegion = string.Empty;
            if (tnEntireZone == 0)
            {
                // The zone text gets the same quote doubling and closing fragment as the branch
                // filter. tcZonefilter is read only when tnEntireZone is 0.
                lcZone = loVelmera.myResourceManager.GetString("Obj_gsSoft_164209") + tcZonefilter.Replace("'", "''") + loVelmera.myResourceManager.GetString("Obj_gsSoft_048943");
            }
            if (tnEntireregion == 0)
            {
                // The region filter is built like the zone filter, and tcRegionfilter is read only
                // when tnEntireregion is 0.
                lcRegion = loVelmera.myResourceManager.GetString("gsSoft_164276") + tcRegionfilter.Replace("'", "''") + loVelmera.myResourceManager.GetString("Obj_gsSoft_048943");
            }
            // Reset before the statement is chosen, so both branches below append to an empty
            // string.
            lcSqlstatement = string.Empty;
            // tlDebitnote chooses between two long statements that share most fragment keys. This
            // branch uses gsSoft_051839, gsSoft_051910 and gsSoft_052088 where the other uses
            // their Obj_ forms. It also uses its own keys gsSoft_052552, gsSoft_052732 to
            // gsSoft_053046, gsSoft_1554178, gsSoft_1554701, gsSoft_1554800, gsSoft_1555771,
            // gsSoft_1556640, gsSoft_1557521, gsSoft_1558402 and gsSoft_1561781. Only the other
            // branch adds Obj_gsSoft_181796. Any change to a shared part must be made in both
            // branches.
            if (tlDebitnote)
            {
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_051839");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_051910");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_051993");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_052088");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_052149");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_052222");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_052287");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gcObj_sql44");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_052469");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_052552");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_052643");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_052732");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_052833");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_052904");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_052975");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_053046");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_053117");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1550899");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1550984");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551091");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551198");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551305");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551412");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551487");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551594");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551701");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551762");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551835");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551906");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551971");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552096");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552221");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552346");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552425");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552516");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552607");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552682");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552743");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552804");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552877");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552956");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553035");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553183");
                // A null or empty tcServicestate selects a fixed fragment; otherwise the value is
                // quote-doubled and placed between two fragments. The same test appears twice more
                // below, and tcServicestate does not change in between, so one call takes the same
                // side at all three points.
                if (string.IsNullOrEmpty(tcServicestate))
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_054621");
                }
                else
                {
                    // The quote-doubled value goes into the text, so a state such as it's is
                    // written as it''s.
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_054686") + tcServicestate.Replace("'", "''") + loVelmera.myResourceManager.GetString("gsSoft_054707");
                }
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553431");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553550");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553639");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553728");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553815");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553856");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553915");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554000");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554077");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554178");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554235");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554290");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554381");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554468");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554527");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554618");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554701");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554800");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554865");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554916");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555007");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555094");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555165");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555228");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555289");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555390");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555487");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555633");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555771");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555890");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556046");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556103");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556158");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556259");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556356");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556502");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556640");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556759");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556915");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556978");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557039");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557140");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557237");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557383");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557521");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557640");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557796");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557859");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557920");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558021");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558118");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558264");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558402");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558523");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558679");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558760");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558859");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558962");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559029");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559120");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559223");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559314");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559427");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559532");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559605");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559714");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559807");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559908");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1560040");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1560157");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_667581");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_667727");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1560254");
                // At this second service-state point, the non-empty form wraps the value in
                // different fragments than the first point did and adds one more fragment after
                // it.
                if (string.IsNullOrEmpty(tcServicestate))
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_067595");
                }
                else
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_067859") + tcServicestate.Replace("'", "''") + loVelmera.myResourceManager.GetString("Obj_gsSoft_067896");
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_067905");
                }
                // gcFirmnumber is inserted as stored, without quote doubling, between a prefix and
                // the same suffix fragment used for branch codes.
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_168907") + loVelmera.gcFirmnumber + loVelmera.myResourceManager.GetString("gsSoft_022631");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_147234");
                // The third service-state point follows the second, but each case ends with its
                // own trailing fragment.
                if (string.IsNullOrEmpty(tcServicestate))
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gcKod_strg2065");
                }
                else
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_067859") + tcServicestate.Replace("'", "''") + loVelmera.myResourceManager.GetString("Obj_gsSoft_067896");
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_068069");
                }
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561160");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561269");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561399");
                // The firm number appears a second time with another prefix, taking the same
                // session value.
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561488") + loVelmera.gcFirmnumber + loVelmera.myResourceManager.GetString("gsSoft_022631");
                // The date text built earlier in lcSql is appended here as one block.
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561545") + lcSql;
                // gnFinancialyear is written into the SQL here, while the companion rows built
                // later take gcFinancialyear, which is a different field.
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561612") + loVelmera.gnFinancialyear + loVelmera.myResourceManager.GetString("gsSoft_006724");
                // Optional filters are appended in a fixed order: explicit branch, session branch
                // lists, region, zone. A filter whose condition was not met is an empty string and
                // adds nothing.
                lcSqlstatement = lcSqlstatement + lcBranchfilter + lcBranchcodeList + lcRegion + lcZone;
                // The invoice range is used only when both bounds are non-zero. Start 100 with end
                // 250 adds both bounds; start 0 with end 250, or start 100 with end 0, adds
                // neither. The Int64 values are written in their default string form.
                if (tnStartinvoicenumber != 0 && tnEndinvoicenumber != 0)
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561675") + tnStartinvoicenumber + loVelmera.myResourceManager.GetString("gsSoft_006724");
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561728") + tnEndinvoicenumber + loVelmera.myResourceManager.GetString("gsSoft_006724");
                }
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561781");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561834");
                // tcMainstring and tcSubstring each become empty when null, are quote-doubled, and
                // are placed between copies of the same separator fragment.
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_006724") + (tcMainstring ?? string.Empty).Replace("'", "''") + loVelmera.myResourceManager.GetString("gsSoft_006724") + (tcSubstring ?? string.Empty).Replace("'", "''") + loVelmera.myResourceManager.GetString("gsSoft_006724");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561889");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561924");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561973");
            }
            else
            {
                // This is the non-debit-note statement. Apart from the keys listed at the
                // tlDebitnote test, it follows the same fragment order as the branch above, so
                // edits to shared parts go in both places.
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_051839");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_051910");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_051993");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_052088");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_052149");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_052222");
                // This fragment appears only in the non-debit-note statement.
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_181796");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_052287");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gcObj_sql44");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_052469");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1562137");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_052643");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1562228");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1562327");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1562398");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1562469");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1562540");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_053117");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1550899");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1550984");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551091");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551198");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551305");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551412");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551487");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551594");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551701");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551762");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551835");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551906");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1551971");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552096");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552221");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552346");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552425");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552516");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552607");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552682");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552743");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552804");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552877");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1552956");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553035");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553183");
                if (string.IsNullOrEmpty(tcServicestate))
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_054621");
                }
                else
                {
                    // Same service-state handling as the debit-note branch. It must match there,
                    // because both branches call the same empty-or-not test at three points.
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_054686") + tcServicestate.Replace("'", "''") + loVelmera.myResourceManager.GetString("gsSoft_054707");
                }
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553431");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553550");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553639");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553728");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553815");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553856");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1553915");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554000");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554077");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1562611");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554235");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554290");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554381");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554468");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554527");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554618");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1562670");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1562771");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554865");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1554916");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555007");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555094");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555165");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555228");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555289");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555390");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555487");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555633");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1562834");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1555890");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556046");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556103");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556158");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556259");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556356");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556502");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1562951");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556759");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556915");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1556978");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557039");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557140");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557237");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557383");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1563068");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557640");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557796");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557859");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1557920");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558021");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558118");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558264");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1563185");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558523");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558679");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558760");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558859");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1558962");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559029");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559120");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559223");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559314");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559427");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559532");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559605");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559714");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559807");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1559908");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1560040");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1560157");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_667581");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_667727");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1560254");
                if (string.IsNullOrEmpty(tcServicestate))
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_067595");
                }
                else
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_067859") + tcServicestate.Replace("'", "''") + loVelmera.myResourceManager.GetString("Obj_gsSoft_067896");
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_067905");
                }
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_168907") + loVelmera.gcFirmnumber + loVelmera.myResourceManager.GetString("gsSoft_022631");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_147234");
                if (string.IsNullOrEmpty(tcServicestate))
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gcKod_strg2065");
                }
                else
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_067859") + tcServicestate.Replace("'", "''") + loVelmera.myResourceManager.GetString("Obj_gsSoft_067896");
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("Obj_gsSoft_068069");
                }
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561160");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561269");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561399");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561488") + loVelmera.gcFirmnumber + loVelmera.myResourceManager.GetString("gsSoft_022631");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561545") + lcSql;
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561612") + loVelmera.gnFinancialyear + loVelmera.myResourceManager.GetString("gsSoft_006724");
                lcSqlstatement = lcSqlstatement + lcBranchfilter + lcBranchcodeList + lcRegion + lcZone;
                if (tnStartinvoicenumber != 0 && tnEndinvoicenumber != 0)
                {
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561675") + tnStartinvoicenumber + loVelmera.myResourceManager.GetString("gsSoft_006724");
                    lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561728") + tnEndinvoicenumber + loVelmera.myResourceManager.GetString("gsSoft_006724");
                }
                // The non-debit-note statement uses gsSoft_1563304 where the debit-note one uses
                // gsSoft_1561781; the fragments after it are the same in both.
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1563304");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561834");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_006724") + (tcMainstring ?? string.Empty).Replace("'", "''") + loVelmera.myResourceManager.GetString("gsSoft_006724") + (tcSubstring ?? string.Empty).Replace("'", "''") + loVelmera.myResourceManager.GetString("gsSoft_006724");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561889");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561924");
                lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_1561973");
            }
            // The adapter is stored in loVelmera.moDataadapter and is replaced by the companion
            // query's adapter below, so after the method returns that field refers to the second
            // adapter.
            loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstatement, loVelmera.gcConn);
            // Fill adds columns to loTable from the result set. The loop below reads
            // invoice_number, financial_year and several resource-named columns by name, so the
            // main SQL must return them; otherwise the indexer throws and the catch block returns
            // null.
            loVelmera.moDataadapter.Fill(loTable);

            // loDigdata is filled by a second statement that takes nothing from the parameters.
            // The rows built below need columns it returns, such as firm_number, file_path and
            // file_imagetiff_b64_time.
            DataTable loDigdata = new DataTable();
            // This statement is built only from fixed resource fragments, so it is the same on
            // every call that uses the same resources.
            lcSqlstatement = loVelmera.myResourceManager.GetString("gsSoft_167751");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_167816");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_167879");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_167944");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168009");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168076");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168145");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168210");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168277");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168346");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168413");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168474");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168541");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168604");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168671");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168740");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168785");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168846");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168907");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_168978");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_156393");
            lcSqlstatement = lcSqlstatement + loVelmera.myResourceManager.GetString("gsSoft_169039");

            // A new adapter is built on the same connection; the main query's adapter is no longer
            // referenced from loVelmera after this.
            loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstatement, loVelmera.gcConn);
            // Any rows this query returns stay in loDigdata, ahead of the rows added below; result
            // holds the row count Fill reports.
            int result = loVelmera.moDataadapter.Fill(loDigdata);

            // One companion row is built for each loTable row, in the same order. An empty main
            // result gives a companion table with its columns but no added rows.
            int i2 = 0;
            while (i2 <= loTable.Rows.Count - 1)
            {
                string lcFilename = string.Empty;
                tcDigitalprovider.Trim();

                // tlDebitnote affects the file name only through its prefix: a resource fragment
                // for debit notes, and the literal I_INVOICES_CPY_PA_ otherwise.
                if (tlDebitnote)
                {
                    lcFilename = tcFilepath + loVelmera.myResourceManager.GetString("gsSoft_1563357") + Convert.ToString(loTable.Rows[i2]["invoice_number"]).Trim() + "_" + Convert.ToString(loTable.Rows[i2]["financial_year"]).Trim() + ".GIF";
                }
                else
                {
                    // tcFilepath is put in front as is, with no separator added, so it must end
                    // with one. Example: tcFilepath img/, invoice_number 1042 and financial_year 7
                    // give img/I_INVOICES_CPY_PA_1042_7.GIF. The invoice number and year are
                    // trimmed first, so padded database values do not add spaces.
                    lcFilename = tcFilepath + "I_INVOICES_CPY_PA_" + Convert.ToString(loTable.Rows[i2]["invoice_number"]).Trim() + "_" + Convert.ToString(loTable.Rows[i2]["financial_year"]).Trim() + ".GIF";
                }

                // NewRow uses the schema loDigdata got from the companion query. Assigning to a
                // column name that schema lacks throws ArgumentException, and the catch block
                // returns null.
                DataRow loDLRow = loDigdata.NewRow();

                // Firm and year come from the session, not from the invoice row, so every
                // companion row carries the same two values.
                loDLRow["firm_number"] = loVelmera.gcFirmnumber;
                loDLRow["Financial_year"] = loVelmera.gcFinancialyear;
                loDLRow["invoice_number"] = loTable.Rows[i2]["invoice_number"];
                // file_trans_id is taken from a loTable column whose name is a resource value.
                loDLRow["file_trans_id"] = loTable.Rows[i2][loVelmera.myResourceManager.GetString("gsSoft_1484184")];
                loDLRow["file_status_sent_receivedproc"] = string.Empty;
                // tdEnddate is stored in file_sent_b64_date for every row. The file fields that
                // follow are set to empty strings or 0, apart from file_path.
                loDLRow["file_sent_b64_date"] = tdEnddate;
                loDLRow["file_sent_b64_time"] = "";
                loDLRow["file_pdf_b64_date"] = "";
                loDLRow["file_redgif_b64_date"] = 0;
                loDLRow["file_path"] = lcFilename;
                loDLRow["file_name"] = "";
                loDLRow["file_status_sent_receivedvalue"] = "";
                // The next seven assignments use resource-named columns. Some copy the loTable
                // column of the same name, others copy a loTable column into a differently named
                // companion column, and one is set to 0. Renaming a resource key on either side
                // breaks that lookup.
                loDLRow[loVelmera.myResourceManager.GetString("gsSoft_169305")] = loTable.Rows[i2][loVelmera.myResourceManager.GetString("gsSoft_169305")];
                loDLRow[loVelmera.myResourceManager.GetString("gsSoft_169322")] = loTable.Rows[i2][loVelmera.myResourceManager.GetString("gsSoft_169341")];
                loDLRow[loVelmera.myResourceManager.GetString("gsSoft_169358")] = loTable.Rows[i2][loVelmera.myResourceManager.GetString("gsSoft_1563426")];
                loDLRow[loVelmera.myResourceManager.GetString("gsSoft_169371")] = 0;
                loDLRow[loVelmera.myResourceManager.GetString("gsSoft_169390")] = loTable.Rows[i2][loVelmera.myResourceManager.GetString("gsSoft_169403")];
                loDLRow[loVelmera.myResourceManager.GetString("gsSoft_169418")] = loTable.Rows[i2][loVelmera.myResourceManager.GetString("gsSoft_157943")];
                loDLRow[loVelmera.myResourceManager.GetString("gsSoft_169433")] = loTable.Rows[i2][loVelmera.myResourceManager.GetString("gsSoft_169433")];
                // File.Exists tests the path built above. "DigitalFileProblem" is written when the
                // file is found. "FILE NOT FOUND" is written when it is not found, and also when
                // the path is invalid or cannot be accessed, because File.Exists returns false in
                // those cases instead of throwing.
                if (File.Exists(lcFilename))
                {
                    loDLRow["file_imagetiff_b64_time"] = "DigitalFileProblem";
                }
                else
                {
                    loDLRow["file_imagetiff_b64_time"] = "FILE NOT FOUND";
                }

                // The row joins the table only here, after all its columns are set.
                loDigdata.Rows.Add(loDLRow);

                i2 = i2 + 1;
            }
            // tblDigitaldat is set only on this success path, so a partly built companion table is
            // never handed back after an exception.
            tblDigitaldat = loDigdata;
            // The connection stays open after success, ready for the caller's next query.
            return loTable;
            }
            catch (Exception ex)
            {
                // lnLinenumber stays 0 unless the stack trace matches the resource pattern at an
                // index above 0.
                int lnLinenumber = 0;
                // The pattern is matched twice, once by IsMatch and once by Match. The number is
                // taken only when the match does not start at index 0.
                if (Regex.IsMatch(ex.StackTrace, loVelmera.myResourceManager.GetString("gsSoft_000696")))
                {
                    if (Regex.Match(ex.StackTrace, loVelmera.myResourceManager.GetString("gsSoft_000696")).Index > 0)
                    {
                        // The number is read from the text that starts six characters after the
                        // first occurrence of another resource string and runs to the end of the
                        // stack trace, converted with Convert.ToInt32.
                        lnLinenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(loVelmera.myResourceManager.GetString("gsSoft_000707"), 0) + 6));
                    }
                }
                // The message joins the exception text, the method name from reflection and
                // lnLinenumber, with resource labels between them. It replaces any earlier
                // gcErrormessage.
                loVelmera.gcErrormessage = loVelmera.myResourceManager.GetString("gsSoft_000720") + ex.Message + Environment.NewLine + loVelmera.myResourceManager.GetString("gsSoft_000767") + MethodBase.GetCurrentMethod().Name + loVelmera.myResourceManager.GetString("gsSoft_000786") + lnLinenumber;
                // The shared connection is closed on every exception, so the caller must reopen it
                // before calling again.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The log gets the stack trace, the message, the firm number, gcUserid joined
                // directly to gcLoginipaddress, and lcSqlstatement as far as it had been built
                // when the exception occurred.
                loVelmera.WriteToErrorLog(loVelmera.myResourceManager.GetString("gsSoft_1563443"), ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlstatement);
                // Because tblDigitaldat is still null here, callers can test either result to
                // detect failure.
                return null;
            }
        }
        
    }
}
