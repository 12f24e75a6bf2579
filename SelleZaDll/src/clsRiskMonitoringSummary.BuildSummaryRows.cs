/*
 * Builds one per-key summary table by merging five sources in a fixed order. ClientWiseSpanBSE
 * rows seed the table. ClientWiseSpanNSE, the margin table from dataSet, auxiliaryTable and
 * ClientWiseFomtm then each either add their figures onto the summary row that already holds the
 * same key, or append a new row. Matching uses DataTable.Select on a filter string built around
 * each source row's key value, and the summary's primary key makes an appended duplicate key fail.
 * On success a copy of the table goes to resultTable; any exception instead writes a status text
 * to mtmStatus and leaves resultTable as it was.
 */
using System;
using System.Linq;

using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class clsRiskMonitoringSummary : SpanCalculate
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its only outputs are resultTable on success or
        /// mtmStatus on failure. It reads class-level tables, so they must be filled before the
        /// call. A null table, or a margin table name missing from dataSet (the name indexer then
        /// gives null), throws inside the try and ends in the status path.
        /// </summary>
        private void BuildSummaryRows()
        {
            // One try covers all five passes, so a failure anywhere abandons the whole summary
            // rather than publishing a partial table.
            try
            {
                // The summary stays local until the final copy, so anything reading resultTable
                // never sees it half-built.
                DataTable summary = new DataTable();
                // Sixteen columns are added. The three added first are never retyped and so stay
                // string; the other thirteen end up typed double, either here or in the retyping
                // block below.
                summary.Columns.Add(ResourceStrings.Get(549));
                summary.Columns.Add(ResourceStrings.Get(156196));
                summary.Columns.Add(ResourceStrings.Get(156217));
                summary.Columns.Add(ResourceStrings.Get(996625));
                summary.Columns.Add(ResourceStrings.Get(998938));
                summary.Columns.Add(ResourceStrings.Get(998955));
                summary.Columns.Add(ResourceStrings.Get(156374));
                summary.Columns.Add(ResourceStrings.Get(998974));
                summary.Columns.Add(ResourceStrings.Get(998991));
                // These two columns are double from the start. Every double column converts the
                // strings returned by FormatNumber back to numbers when a row is added.
                summary.Columns.Add(ResourceStrings.Get(991870), typeof(double));
                summary.Columns.Add(ResourceStrings.Get(991889), typeof(double));
                summary.Columns.Add(ResourceStrings.Get(991908));
                summary.Columns.Add(ResourceStrings.Get(991935));
                summary.Columns.Add(ResourceStrings.Get(991952));
                summary.Columns.Add(ResourceStrings.Get(991969));
                summary.Columns.Add(ResourceStrings.Get(571668));
                // DataColumn allows changing DataType only while the column holds no data, so this
                // retyping must stay ahead of the first Rows.Add or it throws.
                summary.Columns[ResourceStrings.Get(998991)].DataType = typeof(double);
                summary.Columns[ResourceStrings.Get(996625)].DataType = typeof(double);
                summary.Columns[ResourceStrings.Get(998938)].DataType = typeof(double);
                summary.Columns[ResourceStrings.Get(998955)].DataType = typeof(double);
                summary.Columns[ResourceStrings.Get(156374)].DataType = typeof(double);
                summary.Columns[ResourceStrings.Get(998974)].DataType = typeof(double);
                summary.Columns[ResourceStrings.Get(991908)].DataType = typeof(double);
                summary.Columns[ResourceStrings.Get(991935)].DataType = typeof(double);
                summary.Columns[ResourceStrings.Get(991952)].DataType = typeof(double);
                summary.Columns[ResourceStrings.Get(991969)].DataType = typeof(double);
                summary.Columns[ResourceStrings.Get(571668)].DataType = typeof(double);
                // The primary key is built from the column picked by stored positions. Once it is
                // set, Rows.Add rejects a row whose key is already present (ConstraintException)
                // or null. This is why every pass after BSE looks the key up first and merges
                // instead of appending.
                DataColumn[] keyColumns = new DataColumn[BlobReader.ReadInt32(32736)];
                keyColumns[BlobReader.ReadInt32(32740)] = summary.Columns[BlobReader.ReadInt32(32744)];
                summary.PrimaryKey = keyColumns;

                // The upper bound is inclusive and is Rows.Count minus a stored amount, so it
                // follows the source size on every run. If the bound falls below the start, the
                // body never runs and no rows are seeded.
                int lastBseIndex = ClientWiseSpanBSE.Rows.Count - BlobReader.ReadInt32(32756);
                // BSE rows are appended with no lookup, so this pass relies on ClientWiseSpanBSE
                // holding each key at most once; a repeat trips the primary key and aborts the
                // method.
                for (int index = BlobReader.ReadInt32(32752); index <= lastBseIndex; index += BlobReader.ReadInt32(32916))
                {
                    DataRow source = ClientWiseSpanBSE.Rows[index];
                    // Rows.Add matches array slots to columns by position. Each slot holds a
                    // copied source field, a formatted number or a stored constant. If the array
                    // is shorter than the column count, the trailing columns are left at their
                    // defaults.
                    object[] values = new object[BlobReader.ReadInt32(32760)];
                    // Three fields are copied by source column position. GetObjectValue only
                    // re-boxes value types and leaves the value itself unchanged.
                    values[BlobReader.ReadInt32(32764)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(32768)]);
                    values[BlobReader.ReadInt32(32772)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(32776)]);
                    values[BlobReader.ReadInt32(32780)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(32784)]);
                    // Columns this source has no figure for get a stored constant rather than
                    // staying empty, which gives later AddObject calls a number to add onto.
                    values[BlobReader.ReadInt32(32788)] = BlobReader.ReadInt32(32792);
                    // FormatNumber returns text rounded to the stored digit count, and the double
                    // column parses it back. With a digit count of 2, for example, 10.456 becomes
                    // the text 10.46 and then the stored double 10.46.
                    values[BlobReader.ReadInt32(32796)] = Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(999002)]), BlobReader.ReadInt32(32800), (TriState)BlobReader.ReadInt32(32804), (TriState)BlobReader.ReadInt32(32808), (TriState)BlobReader.ReadInt32(32812));
                    values[BlobReader.ReadInt32(32816)] = BlobReader.ReadInt32(32820);
                    values[BlobReader.ReadInt32(32824)] = Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(999015)]), BlobReader.ReadInt32(32828), (TriState)BlobReader.ReadInt32(32832), (TriState)BlobReader.ReadInt32(32836), (TriState)BlobReader.ReadInt32(32840));
                    values[BlobReader.ReadInt32(32844)] = BlobReader.ReadInt32(32848);
                    values[BlobReader.ReadInt32(32852)] = BlobReader.ReadInt32(32856);
                    values[BlobReader.ReadInt32(32860)] = BlobReader.ReadInt32(32864);
                    values[BlobReader.ReadInt32(32868)] = BlobReader.ReadInt32(32872);
                    values[BlobReader.ReadInt32(32876)] = BlobReader.ReadInt32(32880);
                    values[BlobReader.ReadInt32(32884)] = BlobReader.ReadInt32(32888);
                    values[BlobReader.ReadInt32(32892)] = BlobReader.ReadInt32(32896);
                    values[BlobReader.ReadInt32(32900)] = BlobReader.ReadInt32(32904);
                    values[BlobReader.ReadInt32(32908)] = BlobReader.ReadInt32(32912);
                    // A null or repeated key raises here, skipping every later pass and going
                    // straight to the catch.
                    summary.Rows.Add(values);
                }

                // NSE rows are merged when their key already exists, so a key present in both span
                // tables ends up as a single summary row.
                int lastNseIndex = ClientWiseSpanNSE.Rows.Count - BlobReader.ReadInt32(32928);
                for (int index = BlobReader.ReadInt32(32924); index <= lastNseIndex; index += BlobReader.ReadInt32(33132))
                {
                    DataRow source = ClientWiseSpanNSE.Rows[index];
                    // The filter joins a stored prefix, the source row's key value and a stored
                    // suffix. Select evaluates it against the summary as it stands at that moment,
                    // including rows appended earlier in this same loop, so repeated NSE keys
                    // merge into each other too.
                    DataRow[] matches = summary.Select(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(ResourceStrings.Get(156427), source[ResourceStrings.Get(536)]), ResourceStrings.Get(945))));
                    // A match count above the stored threshold means the key is already present:
                    // the first branch adds onto that row, and the else branch appends a new one.
                    if (matches.Length > BlobReader.ReadInt32(32932))
                    {
                        // Select returns rows rather than positions, so IndexOf recovers the
                        // position that the indexed reads and writes below use.
                        int rowIndex = summary.Rows.IndexOf(matches[BlobReader.ReadInt32(32940)]);
                        // AddObject adds the formatted text to the cell's current double value,
                        // and the text is converted to a number first. A cell holding 100 plus the
                        // text 25.50 therefore gives 125.5.
                        summary.Rows[rowIndex][ResourceStrings.Get(998938)] = Operators.AddObject(summary.Rows[rowIndex][ResourceStrings.Get(998938)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(999028)]), BlobReader.ReadInt32(32944), (TriState)BlobReader.ReadInt32(32948), (TriState)BlobReader.ReadInt32(32952), (TriState)BlobReader.ReadInt32(32956)));
                        // This column is also added to by the margin, auxiliary and
                        // ClientWiseFomtm passes. It ends up holding the combined total from every
                        // source that has the key.
                        summary.Rows[rowIndex][ResourceStrings.Get(156374)] = Operators.AddObject(summary.Rows[rowIndex][ResourceStrings.Get(156374)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(999041)]), BlobReader.ReadInt32(32960), (TriState)BlobReader.ReadInt32(32964), (TriState)BlobReader.ReadInt32(32968), (TriState)BlobReader.ReadInt32(32972)));
                    }
                    else
                    {
                        // A new NSE-only row is built the same way as a BSE row, but takes its
                        // formatted figures from the NSE column names.
                        object[] values = new object[BlobReader.ReadInt32(32976)];
                        values[BlobReader.ReadInt32(32980)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(32984)]);
                        values[BlobReader.ReadInt32(32988)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(32992)]);
                        values[BlobReader.ReadInt32(32996)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(33000)]);
                        // As in the BSE pass, slots with no NSE figure take stored constants so
                        // that later merges have a number to add to.
                        values[BlobReader.ReadInt32(33004)] = BlobReader.ReadInt32(33008);
                        values[BlobReader.ReadInt32(33012)] = Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(999028)]), BlobReader.ReadInt32(33016), (TriState)BlobReader.ReadInt32(33020), (TriState)BlobReader.ReadInt32(33024), (TriState)BlobReader.ReadInt32(33028));
                        values[BlobReader.ReadInt32(33032)] = BlobReader.ReadInt32(33036);
                        values[BlobReader.ReadInt32(33040)] = Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(999041)]), BlobReader.ReadInt32(33044), (TriState)BlobReader.ReadInt32(33048), (TriState)BlobReader.ReadInt32(33052), (TriState)BlobReader.ReadInt32(33056));
                        values[BlobReader.ReadInt32(33060)] = BlobReader.ReadInt32(33064);
                        values[BlobReader.ReadInt32(33068)] = BlobReader.ReadInt32(33072);
                        values[BlobReader.ReadInt32(33076)] = BlobReader.ReadInt32(33080);
                        values[BlobReader.ReadInt32(33084)] = BlobReader.ReadInt32(33088);
                        values[BlobReader.ReadInt32(33092)] = BlobReader.ReadInt32(33096);
                        values[BlobReader.ReadInt32(33100)] = BlobReader.ReadInt32(33104);
                        values[BlobReader.ReadInt32(33108)] = BlobReader.ReadInt32(33112);
                        values[BlobReader.ReadInt32(33116)] = BlobReader.ReadInt32(33120);
                        values[BlobReader.ReadInt32(33124)] = BlobReader.ReadInt32(33128);
                        summary.Rows.Add(values);
                    }
                }

                // The margin table is fetched by name from dataSet rather than held in a field. A
                // missing name gives null, and the Rows access below then throws into the catch.
                DataTable marginTable = dataSet.Tables[ResourceStrings.Get(156406)];
                int lastMarginIndex = marginTable.Rows.Count - BlobReader.ReadInt32(33148);
                // Same inclusive bound rule as the span passes: the row count minus a stored
                // amount, stepped by a stored amount.
                for (int index = BlobReader.ReadInt32(33144); index <= lastMarginIndex; index += BlobReader.ReadInt32(33416))
                {
                    DataRow source = marginTable.Rows[index];
                    DataRow[] matches = summary.Select(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(ResourceStrings.Get(156427), source[ResourceStrings.Get(536)]), ResourceStrings.Get(945))));
                    double exposure = Conversions.ToDouble(Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(994)]), BlobReader.ReadInt32(33160), (TriState)BlobReader.ReadInt32(33164), (TriState)BlobReader.ReadInt32(33168), (TriState)BlobReader.ReadInt32(33172)));
                    // Values below the first stored constant are replaced by the second, so the
                    // exposure is floored before it reaches the summary. Both the merge and the
                    // append branch use this clamped value.
                    if (exposure < BlobReader.ReadDouble(33176))
                    {
                        exposure = BlobReader.ReadDouble(33184);
                    }
                    if (matches.Length > BlobReader.ReadInt32(33192))
                    {
                        // The current cell values for these sums are read by stored column
                        // position, and each total is written back to a named column.
                        int rowIndex = summary.Rows.IndexOf(matches[BlobReader.ReadInt32(33200)]);
                        summary.Rows[rowIndex][ResourceStrings.Get(998955)] = Operators.AddObject(summary.Rows[rowIndex][BlobReader.ReadInt32(33204)], exposure);
                        summary.Rows[rowIndex][ResourceStrings.Get(156374)] = Operators.AddObject(summary.Rows[rowIndex][BlobReader.ReadInt32(33208)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(571433)]), BlobReader.ReadInt32(33212), (TriState)BlobReader.ReadInt32(33216), (TriState)BlobReader.ReadInt32(33220), (TriState)BlobReader.ReadInt32(33224)));
                        summary.Rows[rowIndex][ResourceStrings.Get(998974)] = Operators.AddObject(summary.Rows[rowIndex][BlobReader.ReadInt32(33228)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(1003)]), BlobReader.ReadInt32(33232), (TriState)BlobReader.ReadInt32(33236), (TriState)BlobReader.ReadInt32(33240), (TriState)BlobReader.ReadInt32(33244)));
                        // Here the source column and the summary column share one name, and the
                        // figure is rounded through FormatNumber before it is added.
                        summary.Rows[rowIndex][ResourceStrings.Get(571668)] = Operators.AddObject(summary.Rows[rowIndex][ResourceStrings.Get(571668)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(571668)]), BlobReader.ReadInt32(33248), (TriState)BlobReader.ReadInt32(33252), (TriState)BlobReader.ReadInt32(33256), (TriState)BlobReader.ReadInt32(33260)));
                    }
                    else
                    {
                        // A margin-only row copies its three leading fields by name: the key under
                        // the same name the filter uses, and the other two under the summary's own
                        // column names. These reads therefore do not depend on the margin table's
                        // column order.
                        object[] values = new object[BlobReader.ReadInt32(33264)];
                        values[BlobReader.ReadInt32(33268)] = RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(536)]);
                        values[BlobReader.ReadInt32(33272)] = RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(156196)]);
                        values[BlobReader.ReadInt32(33276)] = RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(156217)]);
                        values[BlobReader.ReadInt32(33280)] = BlobReader.ReadInt32(33284);
                        values[BlobReader.ReadInt32(33288)] = BlobReader.ReadInt32(33292);
                        // The clamped exposure is stored directly as a double and is not passed
                        // through FormatNumber a second time.
                        values[BlobReader.ReadInt32(33296)] = exposure;
                        values[BlobReader.ReadInt32(33300)] = Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(571433)]), BlobReader.ReadInt32(33304), (TriState)BlobReader.ReadInt32(33308), (TriState)BlobReader.ReadInt32(33312), (TriState)BlobReader.ReadInt32(33316));
                        values[BlobReader.ReadInt32(33320)] = Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(1003)]), BlobReader.ReadInt32(33324), (TriState)BlobReader.ReadInt32(33328), (TriState)BlobReader.ReadInt32(33332), (TriState)BlobReader.ReadInt32(33336));
                        values[BlobReader.ReadInt32(33340)] = BlobReader.ReadInt32(33344);
                        values[BlobReader.ReadInt32(33348)] = BlobReader.ReadInt32(33352);
                        values[BlobReader.ReadInt32(33356)] = BlobReader.ReadInt32(33360);
                        values[BlobReader.ReadInt32(33364)] = BlobReader.ReadInt32(33368);
                        values[BlobReader.ReadInt32(33372)] = BlobReader.ReadInt32(33376);
                        values[BlobReader.ReadInt32(33380)] = BlobReader.ReadInt32(33384);
                        values[BlobReader.ReadInt32(33388)] = BlobReader.ReadInt32(33392);
                        // The last slot takes the same named figure that the merge branch
                        // accumulates, so new rows and merged rows draw from one source column.
                        values[BlobReader.ReadInt32(33396)] = Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(571668)]), BlobReader.ReadInt32(33400), (TriState)BlobReader.ReadInt32(33404), (TriState)BlobReader.ReadInt32(33408), (TriState)BlobReader.ReadInt32(33412));
                        summary.Rows.Add(values);
                    }
                }

                // auxiliaryTable is a class field used as it stands. Unlike the other passes, it
                // matches on a different source key column name, so that column's values must
                // compare equal to the summary key for merging to happen.
                int lastAuxiliaryIndex = auxiliaryTable.Rows.Count - BlobReader.ReadInt32(33424);
                for (int index = BlobReader.ReadInt32(33420); index <= lastAuxiliaryIndex; index += BlobReader.ReadInt32(33728))
                {
                    DataRow source = auxiliaryTable.Rows[index];
                    // The filter is built the same way as in the other passes; only the source
                    // column supplying the key value differs.
                    DataRow[] matches = summary.Select(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(ResourceStrings.Get(156427), source[ResourceStrings.Get(423891)]), ResourceStrings.Get(945))));
                    if (matches.Length > BlobReader.ReadInt32(33428))
                    {
                        int rowIndex = summary.Rows.IndexOf(matches[BlobReader.ReadInt32(33436)]);
                        // Two figures are added using stored column positions in both source and
                        // summary, and target is re-read before the second write. Both writes go
                        // to the same row, and addition does not depend on order, so swapping
                        // these two steps gives the same result.
                        DataRow target = summary.Rows[rowIndex];
                        int columnIndex = BlobReader.ReadInt32(33440);
                        target[columnIndex] = Operators.AddObject(target[columnIndex], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(33444)]), BlobReader.ReadInt32(33448), (TriState)BlobReader.ReadInt32(33452), (TriState)BlobReader.ReadInt32(33456), (TriState)BlobReader.ReadInt32(33460)));
                        target = summary.Rows[rowIndex];
                        columnIndex = BlobReader.ReadInt32(33464);
                        target[columnIndex] = Operators.AddObject(target[columnIndex], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(33468)]), BlobReader.ReadInt32(33472), (TriState)BlobReader.ReadInt32(33476), (TriState)BlobReader.ReadInt32(33480), (TriState)BlobReader.ReadInt32(33484)));
                        // This pass adds into the shared total column from a source column with a
                        // different name.
                        summary.Rows[rowIndex][ResourceStrings.Get(156374)] = Operators.AddObject(summary.Rows[rowIndex][ResourceStrings.Get(156374)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991849)]), BlobReader.ReadInt32(33488), (TriState)BlobReader.ReadInt32(33492), (TriState)BlobReader.ReadInt32(33496), (TriState)BlobReader.ReadInt32(33500)));
                        // These six columns are summed name for name, so each name must exist in
                        // both auxiliaryTable and the summary. Each addition is rounded through
                        // FormatNumber first.
                        summary.Rows[rowIndex][ResourceStrings.Get(991870)] = Operators.AddObject(summary.Rows[rowIndex][ResourceStrings.Get(991870)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991870)]), BlobReader.ReadInt32(33504), (TriState)BlobReader.ReadInt32(33508), (TriState)BlobReader.ReadInt32(33512), (TriState)BlobReader.ReadInt32(33516)));
                        summary.Rows[rowIndex][ResourceStrings.Get(991889)] = Operators.AddObject(summary.Rows[rowIndex][ResourceStrings.Get(991889)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991889)]), BlobReader.ReadInt32(33520), (TriState)BlobReader.ReadInt32(33524), (TriState)BlobReader.ReadInt32(33528), (TriState)BlobReader.ReadInt32(33532)));
                        summary.Rows[rowIndex][ResourceStrings.Get(991908)] = Operators.AddObject(summary.Rows[rowIndex][ResourceStrings.Get(991908)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991908)]), BlobReader.ReadInt32(33536), (TriState)BlobReader.ReadInt32(33540), (TriState)BlobReader.ReadInt32(33544), (TriState)BlobReader.ReadInt32(33548)));
                        summary.Rows[rowIndex][ResourceStrings.Get(991935)] = Operators.AddObject(summary.Rows[rowIndex][ResourceStrings.Get(991935)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991935)]), BlobReader.ReadInt32(33552), (TriState)BlobReader.ReadInt32(33556), (TriState)BlobReader.ReadInt32(33560), (TriState)BlobReader.ReadInt32(33564)));
                        summary.Rows[rowIndex][ResourceStrings.Get(991952)] = Operators.AddObject(summary.Rows[rowIndex][ResourceStrings.Get(991952)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991952)]), BlobReader.ReadInt32(33568), (TriState)BlobReader.ReadInt32(33572), (TriState)BlobReader.ReadInt32(33576), (TriState)BlobReader.ReadInt32(33580)));
                        summary.Rows[rowIndex][ResourceStrings.Get(991969)] = Operators.AddObject(summary.Rows[rowIndex][ResourceStrings.Get(991969)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991969)]), BlobReader.ReadInt32(33584), (TriState)BlobReader.ReadInt32(33588), (TriState)BlobReader.ReadInt32(33592), (TriState)BlobReader.ReadInt32(33596)));
                    }
                    else
                    {
                        // A new auxiliary row copies the six named figures raw, without
                        // FormatNumber. They keep the source's full precision, whereas the merge
                        // branch rounds each addition.
                        object[] values = new object[BlobReader.ReadInt32(33600)];
                        values[BlobReader.ReadInt32(33604)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(33608)]);
                        values[BlobReader.ReadInt32(33612)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(33616)]);
                        values[BlobReader.ReadInt32(33620)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(33624)]);
                        // This slot's figure is read by source column position and rounded like
                        // the named figures.
                        values[BlobReader.ReadInt32(33628)] = Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(33632)]), BlobReader.ReadInt32(33636), (TriState)BlobReader.ReadInt32(33640), (TriState)BlobReader.ReadInt32(33644), (TriState)BlobReader.ReadInt32(33648));
                        values[BlobReader.ReadInt32(33652)] = BlobReader.ReadInt32(33656);
                        values[BlobReader.ReadInt32(33660)] = BlobReader.ReadInt32(33664);
                        values[BlobReader.ReadInt32(33668)] = Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(999054)]), BlobReader.ReadInt32(33672), (TriState)BlobReader.ReadInt32(33676), (TriState)BlobReader.ReadInt32(33680), (TriState)BlobReader.ReadInt32(33684));
                        values[BlobReader.ReadInt32(33688)] = BlobReader.ReadInt32(33692);
                        values[BlobReader.ReadInt32(33696)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(33700)]);
                        values[BlobReader.ReadInt32(33704)] = RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991870)]);
                        values[BlobReader.ReadInt32(33708)] = RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991889)]);
                        values[BlobReader.ReadInt32(33712)] = RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991908)]);
                        values[BlobReader.ReadInt32(33716)] = RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991935)]);
                        values[BlobReader.ReadInt32(33720)] = RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991952)]);
                        values[BlobReader.ReadInt32(33724)] = RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(991969)]);
                        summary.Rows.Add(values);
                    }
                }

                int lastFomtmIndex = ClientWiseFomtm.Rows.Count - BlobReader.ReadInt32(33740);
                // ClientWiseFomtm contributes a single figure. It is either added to the shared
                // total column or placed in a new row whose other figures are stored constants.
                for (int index = BlobReader.ReadInt32(33736); index <= lastFomtmIndex; index += BlobReader.ReadInt32(33916))
                {
                    DataRow source = ClientWiseFomtm.Rows[index];
                    DataRow[] matches = summary.Select(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(ResourceStrings.Get(156427), source[ResourceStrings.Get(536)]), ResourceStrings.Get(945))));
                    if (matches.Length > BlobReader.ReadInt32(33744))
                    {
                        int rowIndex = summary.Rows.IndexOf(matches[BlobReader.ReadInt32(33752)]);
                        // Only the shared total column changes when the key already exists; every
                        // other column of the matched row is left untouched.
                        summary.Rows[rowIndex][ResourceStrings.Get(156374)] = Operators.AddObject(summary.Rows[rowIndex][ResourceStrings.Get(156374)], Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(571433)]), BlobReader.ReadInt32(33756), (TriState)BlobReader.ReadInt32(33760), (TriState)BlobReader.ReadInt32(33764), (TriState)BlobReader.ReadInt32(33768)));
                    }
                    else
                    {
                        // A row for a key seen only in ClientWiseFomtm takes its three leading
                        // fields by source position, as the span passes do.
                        object[] values = new object[BlobReader.ReadInt32(33772)];
                        values[BlobReader.ReadInt32(33776)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(33780)]);
                        values[BlobReader.ReadInt32(33784)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(33788)]);
                        values[BlobReader.ReadInt32(33792)] = RuntimeHelpers.GetObjectValue(source[BlobReader.ReadInt32(33796)]);
                        values[BlobReader.ReadInt32(33800)] = BlobReader.ReadInt32(33804);
                        values[BlobReader.ReadInt32(33808)] = BlobReader.ReadInt32(33812);
                        values[BlobReader.ReadInt32(33816)] = BlobReader.ReadInt32(33820);
                        values[BlobReader.ReadInt32(33824)] = Strings.FormatNumber(RuntimeHelpers.GetObjectValue(source[ResourceStrings.Get(571433)]), BlobReader.ReadInt32(33828), (TriState)BlobReader.ReadInt32(33832), (TriState)BlobReader.ReadInt32(33836), (TriState)BlobReader.ReadInt32(33840));
                        values[BlobReader.ReadInt32(33844)] = BlobReader.ReadInt32(33848);
                        values[BlobReader.ReadInt32(33852)] = BlobReader.ReadInt32(33856);
                        values[BlobReader.ReadInt32(33860)] = BlobReader.ReadInt32(33864);
                        values[BlobReader.ReadInt32(33868)] = BlobReader.ReadInt32(33872);
                        values[BlobReader.ReadInt32(33876)] = BlobReader.ReadInt32(33880);
                        values[BlobReader.ReadInt32(33884)] = BlobReader.ReadInt32(33888);
                        values[BlobReader.ReadInt32(33892)] = BlobReader.ReadInt32(33896);
                        values[BlobReader.ReadInt32(33900)] = BlobReader.ReadInt32(33904);
                        values[BlobReader.ReadInt32(33908)] = BlobReader.ReadInt32(33912);
                        summary.Rows.Add(values);
                    }
                }

                // Copy duplicates both the schema and the rows, so resultTable does not share rows
                // with the local table. It is assigned only after all five passes finish without
                // an exception.
                resultTable = summary.Copy();
            }
            catch (Exception ex)
            {
                // SetProjectError records the exception in the Visual Basic Err state and
                // ClearProjectError resets it. The failure is reported only through mtmStatus and
                // is not rethrown to the caller.
                ProjectData.SetProjectError(ex);
                // The flag asks StackTrace to capture file and line data. Without debug symbols,
                // GetFileLineNumber returns 0, and that 0 appears in the status text.
                StackTrace trace = new StackTrace(ex, BlobReader.ReadInt32(33920) != 0);
                // Frames in an exception's trace run from the throw point outward to this method,
                // so counting back a stored amount from FrameCount selects a frame near
                // BuildSummaryRows rather than one deep inside a library call.
                int lineNumber = trace.GetFrame(trace.FrameCount - BlobReader.ReadInt32(33924)).GetFileLineNumber();
                // The status text is six pieces joined with no separator: stored labels
                // alternating with the exception message, the local time and the line number.
                string[] messageParts = new string[BlobReader.ReadInt32(33928)];
                messageParts[BlobReader.ReadInt32(33932)] = ResourceStrings.Get(36838);
                messageParts[BlobReader.ReadInt32(33936)] = ex.Message;
                messageParts[BlobReader.ReadInt32(33940)] = ResourceStrings.Get(36883);
                // DateTime.Now.ToString uses the current culture's format, so the timestamp text
                // varies with machine settings.
                messageParts[BlobReader.ReadInt32(33944)] = DateTime.Now.ToString();
                messageParts[BlobReader.ReadInt32(33948)] = ResourceStrings.Get(36906);
                messageParts[BlobReader.ReadInt32(33952)] = Conversions.ToString(lineNumber);
                // mtmStatus is overwritten rather than appended to, so it keeps only the most
                // recent failure from this method.
                mtmStatus = string.Concat(messageParts);
                ProjectData.ClearProjectError();
            }
        }
    }
}
