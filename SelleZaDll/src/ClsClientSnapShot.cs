/*
 * Fills two figure columns of snapShotTable from per-segment summary tables, then condenses span
 * rows into a six-column summary table with at most one row per segment name. BuildSummaryTables
 * has three stages. It first derives a pair of flags per segment from Compute calls on each
 * SummaryWiseSpan table, and those flags gate both the copy loops and some of the span totals. It
 * then takes one table from BuildSpanDataSet, filters it by sourceName, and sorts each row into
 * running values by segment, adding a summary row wherever a segment's test passes. A final pass
 * totals a column of snapShotTable per segment and either updates the matching summary row or adds
 * a new one. All of this works on fields shared with the rest of the partial class, so the
 * SummaryWiseSpan tables, snapShotTable, detailTable and the three aux tables must hold their data
 * before the call.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Core;
using StringComparer = Core.StringComparer;
using SelleZaDll.Apex.SelleZa.Dll;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsClientSnapShot : SpanCalculate
    {
        /// <summary>
        /// Fills snapshot columns from each segment's summary table, totals the span rows for this
        /// source by segment, builds one summary table, and gathers it with the other tables into
        /// summaryDataSet. Errors are caught and kept as text, so a caller must check resultMessage,
        /// not wait for an exception.
        /// </summary>
        private void BuildSummaryTables()
        {
            // Two flags per segment, named by the segment and column they guard, plus lbOtherCol1
            // for the last group. Each pair is set only by the Compute checks at the top of the
            // try block. Later code compares each flag with a value read from BlobReader, in the
            // copy loops and again in the span loop, so a flag that is never set keeps the false
            // given here.
            bool lbBSECCol2 = false, lbBSECCol1 = false, lbBSEFCol2 = false, lbBSEFCol1 = false, lbMCXCCol2 = false, lbMCXCCol1 = false;
            bool lbMCXDCol2 = false, lbMCXDCol1 = false, lbMCXCol2 = false, lbMCXCol1 = false, lbNCDXCol2 = false, lbNCDXCol1 = false;
            bool lbNSECCol2 = false, lbNSECCol1 = false, lbNSEFCol2 = false, lbNSEFCol1 = false, lbOtherCol1 = false;
            // This is the only decimal accumulator. It is given 0 at declaration because
            // DecimalInitializer.Init takes it by ref, and C# requires a ref argument to be
            // definitely assigned before the call.
            decimal lnSegBValue1 = 0;
            // The double accumulators are declared without values. Each one is assigned from
            // BlobReader.ReadDouble before the span loop first reads it, which satisfies C#
            // definite assignment without a literal start value.
            double lnSegAValue1, lnSegAValue2, lnSegBValue2, lnSegCValue1, lnSegCValue2;
            double lnNSEFTotal, lnNSEFCol1Total, lnNSEFCol2Total, lnMCXDTotal, lnMCXDCol1Total, lnMCXDCol2Total;
            double lnBSEFTotal, lnBSEFCol1Total, lnBSEFCol2Total, lnMCXTotal, lnMCXCol1Total, lnMCXCol2Total;
            double lnNCDXTotal, lnNCDXCol1Total, lnNCDXCol2Total, lnNSECTotal, lnNSECCol1Total, lnNSECCol2Total;
            double lnBSECTotal, lnBSECCol1Total, lnBSECCol2Total, lnMCXCTotal, lnMCXCCol1Total, lnMCXCCol2Total;
            double lnOtherTotal, lnOtherCol1Total, lnOtherCol2Total, lnDetailTotal;
            // lnRow and lnLastRow are shared by every copy loop. Each loop sets both before use,
            // so nothing carries over from one segment's walk to the next.
            int lnIndex, lnRow, lnLastRow;
            // The span loop counts with long, but lrRows is an array indexed by int, so lnSpanRow
            // is cast back to int when a row is read.
            long lnSpanRow, lnLastSpanRow;
            // lrRows is reused. It first holds snapshot matches in the copy loops and later holds
            // the span rows filtered by sourceName. lrFoundRows holds summary rows matched in the
            // final pass.
            DataRow[] lrRows, lrFoundRows;
            DataRow lrSourceRow, lrSpanRow;
            DataTable dtSummaryTable, dtSpanTable;
            // laValues gets a new array before every summary row is built. No row shares its array
            // with another, and DataRowCollection.Add copies the values into the row.
            object[] laValues;

            // One try block wraps every step. A failure at any point skips everything after it,
            // including the table adds at the end, and only the catch block reports it.
            try
            {
                // For each segment, the first check looks at the result of Compute on one
                // expression. The inner check on the same result sets the flag that allows the
                // first-column figure to be copied for that segment.
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanNSEF.Compute(ResourceStrings.Get(461612), ""))) ? 1 : 0) == BlobReader.ReadInt32(11788))
                {
                    // Compute runs a second time with the same expression as the outer test, over
                    // the same unchanged table, so both calls see the same rows.
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanNSEF.Compute(ResourceStrings.Get(461612), ""), BlobReader.ReadInt32(11792), BlobReader.ReadInt32(11796) != 0))
                        lbNSEFCol1 = BlobReader.ReadInt32(11800) != 0;
                }
                // The second check per segment uses another expression and sets the second flag.
                // Either flag alone opens that segment's copy loop below.
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanNSEF.Compute(ResourceStrings.Get(531013), ""))) ? 1 : 0) == BlobReader.ReadInt32(11804))
                {
                    // Unlike the first-flag check just above it, this second-flag check for
                    // SummaryWiseSpanNSEF tests its Compute result with ObjectsEqual instead of
                    // ObjectsNotEqual. lbNSEFCol2 is set only when that call returns true.
                    if (ObjectsEqual.Invoke(SummaryWiseSpanNSEF.Compute(ResourceStrings.Get(531013), ""), BlobReader.ReadInt32(11808), BlobReader.ReadInt32(11812) != 0))
                        lbNSEFCol2 = BlobReader.ReadInt32(11816) != 0;
                }
                // Same two-step pattern for SummaryWiseSpanMCXD. The outer test converts the
                // Compute result to a bool and compares it as 0 or 1 against a value read from
                // BlobReader, and only then does the inner test decide lbMCXDCol1.
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanMCXD.Compute(ResourceStrings.Get(461612), ""))) ? 1 : 0) == BlobReader.ReadInt32(11820))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanMCXD.Compute(ResourceStrings.Get(461612), ""), BlobReader.ReadInt32(11824), BlobReader.ReadInt32(11828) != 0))
                        lbMCXDCol1 = BlobReader.ReadInt32(11832) != 0;
                }
                // The second MCXD flag goes through ObjectsEqual, matching the NSEF second-flag
                // check. Its outer test reuses the second expression key, 531013.
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanMCXD.Compute(ResourceStrings.Get(531013), ""))) ? 1 : 0) == BlobReader.ReadInt32(11836))
                {
                    if (ObjectsEqual.Invoke(SummaryWiseSpanMCXD.Compute(ResourceStrings.Get(531013), ""), BlobReader.ReadInt32(11840), BlobReader.ReadInt32(11844) != 0))
                        lbMCXDCol2 = BlobReader.ReadInt32(11848) != 0;
                }
                // SummaryWiseSpanBSEF gets the same pair of checks. Here both inner tests use
                // ObjectsNotEqual.
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanBSEF.Compute(ResourceStrings.Get(461612), ""))) ? 1 : 0) == BlobReader.ReadInt32(11852))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanBSEF.Compute(ResourceStrings.Get(461612), ""), BlobReader.ReadInt32(11856), BlobReader.ReadInt32(11860) != 0))
                        lbBSEFCol1 = BlobReader.ReadInt32(11864) != 0;
                }
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanBSEF.Compute(ResourceStrings.Get(531013), ""))) ? 1 : 0) == BlobReader.ReadInt32(11868))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanBSEF.Compute(ResourceStrings.Get(531013), ""), BlobReader.ReadInt32(11872), BlobReader.ReadInt32(11876) != 0))
                        lbBSEFCol2 = BlobReader.ReadInt32(11880) != 0;
                }
                // The SummaryWiseSpanMCX checks set lbMCXCol1 and lbMCXCol2 from the same two
                // expression keys used for the earlier segments.
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanMCX.Compute(ResourceStrings.Get(461612), ""))) ? 1 : 0) == BlobReader.ReadInt32(11884))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanMCX.Compute(ResourceStrings.Get(461612), ""), BlobReader.ReadInt32(11888), BlobReader.ReadInt32(11892) != 0))
                        lbMCXCol1 = BlobReader.ReadInt32(11896) != 0;
                }
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanMCX.Compute(ResourceStrings.Get(531013), ""))) ? 1 : 0) == BlobReader.ReadInt32(11900))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanMCX.Compute(ResourceStrings.Get(531013), ""), BlobReader.ReadInt32(11904), BlobReader.ReadInt32(11908) != 0))
                        lbMCXCol2 = BlobReader.ReadInt32(11912) != 0;
                }
                // The SummaryWiseSpanNCDX checks follow the same pattern. The flags they set also
                // gate the NCDX first-column total in the span loop further down.
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanNCDX.Compute(ResourceStrings.Get(461612), ""))) ? 1 : 0) == BlobReader.ReadInt32(11916))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanNCDX.Compute(ResourceStrings.Get(461612), ""), BlobReader.ReadInt32(11920), BlobReader.ReadInt32(11924) != 0))
                        lbNCDXCol1 = BlobReader.ReadInt32(11928) != 0;
                }
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanNCDX.Compute(ResourceStrings.Get(531013), ""))) ? 1 : 0) == BlobReader.ReadInt32(11932))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanNCDX.Compute(ResourceStrings.Get(531013), ""), BlobReader.ReadInt32(11936), BlobReader.ReadInt32(11940) != 0))
                        lbNCDXCol2 = BlobReader.ReadInt32(11944) != 0;
                }
                // The SummaryWiseSpanBSEC first-flag check uses expression key 461612, like every
                // other segment.
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanBSEC.Compute(ResourceStrings.Get(461612), ""))) ? 1 : 0) == BlobReader.ReadInt32(11948))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanBSEC.Compute(ResourceStrings.Get(461612), ""), BlobReader.ReadInt32(11952), BlobReader.ReadInt32(11956) != 0))
                        lbBSECCol1 = BlobReader.ReadInt32(11960) != 0;
                }
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanBSEC.Compute(ResourceStrings.Get(531042), ""))) ? 1 : 0) == BlobReader.ReadInt32(11964))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanBSEC.Compute(ResourceStrings.Get(531013), ""), BlobReader.ReadInt32(11968), BlobReader.ReadInt32(11972) != 0))
                        lbBSECCol2 = BlobReader.ReadInt32(11976) != 0;
                }
                // The SummaryWiseSpanNSEC checks set lbNSECCol1 and lbNSECCol2. Later steps read
                // these flags only through the copy loop and the span-loop gate.
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanNSEC.Compute(ResourceStrings.Get(461612), ""))) ? 1 : 0) == BlobReader.ReadInt32(11980))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanNSEC.Compute(ResourceStrings.Get(461612), ""), BlobReader.ReadInt32(11984), BlobReader.ReadInt32(11988) != 0))
                        lbNSECCol1 = BlobReader.ReadInt32(11992) != 0;
                }
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanNSEC.Compute(ResourceStrings.Get(531042), ""))) ? 1 : 0) == BlobReader.ReadInt32(11996))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanNSEC.Compute(ResourceStrings.Get(531013), ""), BlobReader.ReadInt32(12000), BlobReader.ReadInt32(12004) != 0))
                        lbNSECCol2 = BlobReader.ReadInt32(12008) != 0;
                }
                // The SummaryWiseSpanMCXC checks set lbMCXCCol1 and lbMCXCCol2. These are the last
                // pair set here; lbOtherCol1 gets no check in this block.
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanMCXC.Compute(ResourceStrings.Get(461612), ""))) ? 1 : 0) == BlobReader.ReadInt32(11884))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanMCXC.Compute(ResourceStrings.Get(461612), ""), BlobReader.ReadInt32(11888), BlobReader.ReadInt32(11892) != 0))
                        lbMCXCCol1 = BlobReader.ReadInt32(11896) != 0;
                }
                if ((BoolConverter.Invoke(ObjectValue.Invoke(SummaryWiseSpanMCXC.Compute(ResourceStrings.Get(531013), ""))) ? 1 : 0) == BlobReader.ReadInt32(11900))
                {
                    if (ObjectsNotEqual.Invoke(SummaryWiseSpanMCXC.Compute(ResourceStrings.Get(531013), ""), BlobReader.ReadInt32(11904), BlobReader.ReadInt32(11908) != 0))
                        lbMCXCCol2 = BlobReader.ReadInt32(11912) != 0;
                }

                // lnIndex is given a start value here. Each copy loop overwrites it with the
                // position of the matched snapshot row before using it.
                lnIndex = BlobReader.ReadInt32(12012);

                // Non-short-circuit "|" is used, so both flag tests are evaluated. It behaves like
                // "||" here because neither side has side effects.
                if ((lbNSEFCol1 ? 1 : 0) == BlobReader.ReadInt32(12016) | (lbNSEFCol2 ? 1 : 0) == BlobReader.ReadInt32(12020))
                {
                    // The upper bound is the row count less an offset, and the loop runs up to and
                    // including it. With an empty source table the bound is below the start, so
                    // the body never runs.
                    lnLastRow = SummaryWiseSpanNSEF.Rows.Count - BlobReader.ReadInt32(12028);
                    // Both the start index and the step of this loop are read from BlobReader
                    // rather than written as literals. The bound and the start therefore have to
                    // agree for every source row to be visited exactly once.
                    for (lnRow = BlobReader.ReadInt32(12024); lnRow <= lnLastRow; lnRow += BlobReader.ReadInt32(12060))
                    {
                        // Rows are read by position. Nothing in the loop adds rows to or removes
                        // rows from SummaryWiseSpanNSEF, so each index stays valid for the whole
                        // walk.
                        lrSourceRow = SummaryWiseSpanNSEF.Rows[lnRow];
                        // The snapshot row is found by the key column of the source row. When
                        // several rows match, only the first is updated. When none match, the
                        // source row is skipped.
                        lrRows = snapShotTable.Select(ObjectTextConcat.Invoke(ResourceStrings.Get(461643), ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312658)])));
                        if (lrRows.Length > BlobReader.ReadInt32(12032))
                        {
                            // The row found by Select is turned back into a position so the write
                            // goes through snapShotTable.Rows. This touches the same row that
                            // Select returned.
                            lnIndex = snapShotTable.Rows.IndexOf(lrRows[BlobReader.ReadInt32(12036)]);
                            // The first-column figure is copied only when the first flag allows
                            // it. The second figure below is copied whenever the loop runs and the
                            // null check passes.
                            if ((lbNSEFCol1 ? 1 : 0) == BlobReader.ReadInt32(12040))
                            {
                                // The source cell is read twice, once for the NullChecker test and
                                // once through ObjectValue for the write. It is the same column
                                // both times.
                                if (NullChecker.Invoke(lrSourceRow[ResourceStrings.Get(312721)], BlobReader.ReadInt32(12044), BlobReader.ReadInt32(12048) != 0))
                                    snapShotTable.Rows[lnIndex][ResourceStrings.Get(1010)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312721)]);
                            }
                            // The guard keeps a missing source value from overwriting whatever the
                            // snapshot row already holds.
                            if (NullChecker.Invoke(lrSourceRow[ResourceStrings.Get(312742)], BlobReader.ReadInt32(12052), BlobReader.ReadInt32(12056) != 0))
                                snapShotTable.Rows[lnIndex][ResourceStrings.Get(461714)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312742)]);
                        }
                    }
                }

                // The MCXD copy loop follows the NSEF shape, with one difference: its first-column
                // guard goes through ObjectEqualityChecker instead of NullChecker. The
                // second-column guard is the same NullChecker call.
                if ((lbMCXDCol1 ? 1 : 0) == BlobReader.ReadInt32(12064) | (lbMCXDCol2 ? 1 : 0) == BlobReader.ReadInt32(12068))
                {
                    lnLastRow = SummaryWiseSpanMCXD.Rows.Count - BlobReader.ReadInt32(12076);
                    // lnRow and lnLastRow are recomputed from SummaryWiseSpanMCXD, so the bound
                    // left by the NSEF loop plays no part here.
                    for (lnRow = BlobReader.ReadInt32(12072); lnRow <= lnLastRow; lnRow += BlobReader.ReadInt32(12108))
                    {
                        lrSourceRow = SummaryWiseSpanMCXD.Rows[lnRow];
                        // Each segment's loop puts its own prefix string into this Select filter,
                        // but reads the key from the same source column (resource 312658).
                        // ObjectTextConcat joins the prefix and the key value into the filter
                        // text.
                        lrRows = snapShotTable.Select(ObjectTextConcat.Invoke(ResourceStrings.Get(531073), ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312658)])));
                        if (lrRows.Length > BlobReader.ReadInt32(12080))
                        {
                            // lnIndex is overwritten for every matched row, so the writes below
                            // always target the row just found.
                            lnIndex = snapShotTable.Rows.IndexOf(lrRows[BlobReader.ReadInt32(12084)]);
                            if ((lbMCXDCol1 ? 1 : 0) == BlobReader.ReadInt32(12088))
                            {
                                // The value copied is the same cell that ObjectEqualityChecker
                                // tested. It goes into the snapshot column keyed by resource 1010,
                                // the same column name the NSEF loop writes.
                                if (ObjectEqualityChecker.Invoke(lrSourceRow[ResourceStrings.Get(312721)], BlobReader.ReadInt32(12092), BlobReader.ReadInt32(12096) != 0))
                                    snapShotTable.Rows[lnIndex][ResourceStrings.Get(1010)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312721)]);
                            }
                            // The second figure lands in the snapshot column keyed by 461714.
                            // Every segment's loop writes into the same two snapshot columns, and
                            // the Select filter decides which rows are touched.
                            if (NullChecker.Invoke(lrSourceRow[ResourceStrings.Get(312742)], BlobReader.ReadInt32(12100), BlobReader.ReadInt32(12104) != 0))
                                snapShotTable.Rows[lnIndex][ResourceStrings.Get(461714)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312742)]);
                        }
                    }
                }

                // The BSEF copy loop has the same structure: a flag-gated entry, a key lookup in
                // snapShotTable, an optional first-column copy, and a null-guarded second-column
                // copy.
                if ((lbBSEFCol1 ? 1 : 0) == BlobReader.ReadInt32(12112) | (lbBSEFCol2 ? 1 : 0) == BlobReader.ReadInt32(12116))
                {
                    lnLastRow = SummaryWiseSpanBSEF.Rows.Count - BlobReader.ReadInt32(12124);
                    for (lnRow = BlobReader.ReadInt32(12120); lnRow <= lnLastRow; lnRow += BlobReader.ReadInt32(12156))
                    {
                        lrSourceRow = SummaryWiseSpanBSEF.Rows[lnRow];
                        // The BSEF filter uses its own prefix string (461733) with the shared key
                        // column.
                        lrRows = snapShotTable.Select(ObjectTextConcat.Invoke(ResourceStrings.Get(461733), ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312658)])));
                        if (lrRows.Length > BlobReader.ReadInt32(12128))
                        {
                            lnIndex = snapShotTable.Rows.IndexOf(lrRows[BlobReader.ReadInt32(12132)]);
                            if ((lbBSEFCol1 ? 1 : 0) == BlobReader.ReadInt32(12136))
                            {
                                // As in the MCXD loop, the first-column guard here is
                                // ObjectEqualityChecker.
                                if (ObjectEqualityChecker.Invoke(lrSourceRow[ResourceStrings.Get(312721)], BlobReader.ReadInt32(12140), BlobReader.ReadInt32(12144) != 0))
                                    snapShotTable.Rows[lnIndex][ResourceStrings.Get(1010)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312721)]);
                            }
                            if (NullChecker.Invoke(lrSourceRow[ResourceStrings.Get(312742)], BlobReader.ReadInt32(12148), BlobReader.ReadInt32(12152) != 0))
                                snapShotTable.Rows[lnIndex][ResourceStrings.Get(461714)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312742)]);
                        }
                    }
                }

                // The MCX copy loop walks SummaryWiseSpanMCX with the same inclusive bound
                // pattern.
                if ((lbMCXCol1 ? 1 : 0) == BlobReader.ReadInt32(12160) | (lbMCXCol2 ? 1 : 0) == BlobReader.ReadInt32(12164))
                {
                    lnLastRow = SummaryWiseSpanMCX.Rows.Count - BlobReader.ReadInt32(12172);
                    for (lnRow = BlobReader.ReadInt32(12168); lnRow <= lnLastRow; lnRow += BlobReader.ReadInt32(12204))
                    {
                        lrSourceRow = SummaryWiseSpanMCX.Rows[lnRow];
                        // The MCX filter prefix is 461804. Rows that match nothing in
                        // snapShotTable are passed over without effect.
                        lrRows = snapShotTable.Select(ObjectTextConcat.Invoke(ResourceStrings.Get(461804), ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312658)])));
                        if (lrRows.Length > BlobReader.ReadInt32(12176))
                        {
                            lnIndex = snapShotTable.Rows.IndexOf(lrRows[BlobReader.ReadInt32(12180)]);
                            if ((lbMCXCol1 ? 1 : 0) == BlobReader.ReadInt32(12184))
                            {
                                if (ObjectEqualityChecker.Invoke(lrSourceRow[ResourceStrings.Get(312721)], BlobReader.ReadInt32(12188), BlobReader.ReadInt32(12192) != 0))
                                    snapShotTable.Rows[lnIndex][ResourceStrings.Get(1010)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312721)]);
                            }
                            if (NullChecker.Invoke(lrSourceRow[ResourceStrings.Get(312742)], BlobReader.ReadInt32(12196), BlobReader.ReadInt32(12200) != 0))
                                snapShotTable.Rows[lnIndex][ResourceStrings.Get(461714)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312742)]);
                        }
                    }
                }

                // The NCDX copy loop opens on lbNCDXCol1 or lbNCDXCol2, each compared with its own
                // value from BlobReader.
                if ((lbNCDXCol1 ? 1 : 0) == BlobReader.ReadInt32(12208) | (lbNCDXCol2 ? 1 : 0) == BlobReader.ReadInt32(12212))
                {
                    lnLastRow = SummaryWiseSpanNCDX.Rows.Count - BlobReader.ReadInt32(12220);
                    for (lnRow = BlobReader.ReadInt32(12216); lnRow <= lnLastRow; lnRow += BlobReader.ReadInt32(12252))
                    {
                        lrSourceRow = SummaryWiseSpanNCDX.Rows[lnRow];
                        // The NCDX filter prefix is 461875. When several snapshot rows share the
                        // key, only the first returned by Select is changed.
                        lrRows = snapShotTable.Select(ObjectTextConcat.Invoke(ResourceStrings.Get(461875), ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312658)])));
                        if (lrRows.Length > BlobReader.ReadInt32(12224))
                        {
                            lnIndex = snapShotTable.Rows.IndexOf(lrRows[BlobReader.ReadInt32(12228)]);
                            if ((lbNCDXCol1 ? 1 : 0) == BlobReader.ReadInt32(12232))
                            {
                                if (ObjectEqualityChecker.Invoke(lrSourceRow[ResourceStrings.Get(312721)], BlobReader.ReadInt32(12236), BlobReader.ReadInt32(12240) != 0))
                                    snapShotTable.Rows[lnIndex][ResourceStrings.Get(1010)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312721)]);
                            }
                            if (NullChecker.Invoke(lrSourceRow[ResourceStrings.Get(312742)], BlobReader.ReadInt32(12244), BlobReader.ReadInt32(12248) != 0))
                                snapShotTable.Rows[lnIndex][ResourceStrings.Get(461714)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312742)]);
                        }
                    }
                }

                // The NSEC copy loop reads SummaryWiseSpanNSEC and writes the same two snapshot
                // columns as the other segments.
                if ((lbNSECCol1 ? 1 : 0) == BlobReader.ReadInt32(12256) | (lbNSECCol2 ? 1 : 0) == BlobReader.ReadInt32(12260))
                {
                    lnLastRow = SummaryWiseSpanNSEC.Rows.Count - BlobReader.ReadInt32(12268);
                    for (lnRow = BlobReader.ReadInt32(12264); lnRow <= lnLastRow; lnRow += BlobReader.ReadInt32(12300))
                    {
                        lrSourceRow = SummaryWiseSpanNSEC.Rows[lnRow];
                        // The NSEC filter prefix is 461948. The later Compute totals over
                        // snapShotTable read the values written here.
                        lrRows = snapShotTable.Select(ObjectTextConcat.Invoke(ResourceStrings.Get(461948), ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312658)])));
                        if (lrRows.Length > BlobReader.ReadInt32(12272))
                        {
                            lnIndex = snapShotTable.Rows.IndexOf(lrRows[BlobReader.ReadInt32(12276)]);
                            if ((lbNSECCol1 ? 1 : 0) == BlobReader.ReadInt32(12280))
                            {
                                if (ObjectEqualityChecker.Invoke(lrSourceRow[ResourceStrings.Get(312721)], BlobReader.ReadInt32(12284), BlobReader.ReadInt32(12288) != 0))
                                    snapShotTable.Rows[lnIndex][ResourceStrings.Get(1010)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312721)]);
                            }
                            if (NullChecker.Invoke(lrSourceRow[ResourceStrings.Get(312742)], BlobReader.ReadInt32(12292), BlobReader.ReadInt32(12296) != 0))
                                snapShotTable.Rows[lnIndex][ResourceStrings.Get(461714)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312742)]);
                        }
                    }
                }

                // The BSEC copy loop opens on lbBSECCol1 or lbBSECCol2 and reads
                // SummaryWiseSpanBSEC.
                if ((lbBSECCol1 ? 1 : 0) == BlobReader.ReadInt32(12304) | (lbBSECCol2 ? 1 : 0) == BlobReader.ReadInt32(12308))
                {
                    lnLastRow = SummaryWiseSpanBSEC.Rows.Count - BlobReader.ReadInt32(12316);
                    for (lnRow = BlobReader.ReadInt32(12312); lnRow <= lnLastRow; lnRow += BlobReader.ReadInt32(12348))
                    {
                        lrSourceRow = SummaryWiseSpanBSEC.Rows[lnRow];
                        // The BSEC filter prefix is 531144. Whether the first-column copy runs is
                        // still decided separately by lbBSECCol1 below.
                        lrRows = snapShotTable.Select(ObjectTextConcat.Invoke(ResourceStrings.Get(531144), ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312658)])));
                        if (lrRows.Length > BlobReader.ReadInt32(12320))
                        {
                            lnIndex = snapShotTable.Rows.IndexOf(lrRows[BlobReader.ReadInt32(12324)]);
                            if ((lbBSECCol1 ? 1 : 0) == BlobReader.ReadInt32(12328))
                            {
                                if (ObjectEqualityChecker.Invoke(lrSourceRow[ResourceStrings.Get(312721)], BlobReader.ReadInt32(12332), BlobReader.ReadInt32(12336) != 0))
                                    snapShotTable.Rows[lnIndex][ResourceStrings.Get(1010)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312721)]);
                            }
                            if (NullChecker.Invoke(lrSourceRow[ResourceStrings.Get(312742)], BlobReader.ReadInt32(12340), BlobReader.ReadInt32(12344) != 0))
                                snapShotTable.Rows[lnIndex][ResourceStrings.Get(461714)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312742)]);
                        }
                    }
                }

                // The MCXC copy loop is the last one, and after it snapShotTable holds every
                // figure copied in by this method. lbOtherCol1 opens no copy loop.
                if ((lbMCXCCol1 ? 1 : 0) == BlobReader.ReadInt32(12352) | (lbMCXCCol2 ? 1 : 0) == BlobReader.ReadInt32(12356))
                {
                    lnLastRow = SummaryWiseSpanMCXC.Rows.Count - BlobReader.ReadInt32(12364);
                    for (lnRow = BlobReader.ReadInt32(12360); lnRow <= lnLastRow; lnRow += BlobReader.ReadInt32(12396))
                    {
                        lrSourceRow = SummaryWiseSpanMCXC.Rows[lnRow];
                        // The MCXC filter prefix is 462021. After this loop, snapShotTable is not
                        // written again by this method.
                        lrRows = snapShotTable.Select(ObjectTextConcat.Invoke(ResourceStrings.Get(462021), ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312658)])));
                        if (lrRows.Length > BlobReader.ReadInt32(12368))
                        {
                            lnIndex = snapShotTable.Rows.IndexOf(lrRows[BlobReader.ReadInt32(12372)]);
                            if ((lbMCXCCol1 ? 1 : 0) == BlobReader.ReadInt32(12376))
                            {
                                if (ObjectEqualityChecker.Invoke(lrSourceRow[ResourceStrings.Get(312721)], BlobReader.ReadInt32(12380), BlobReader.ReadInt32(12384) != 0))
                                    snapShotTable.Rows[lnIndex][ResourceStrings.Get(1010)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312721)]);
                            }
                            if (NullChecker.Invoke(lrSourceRow[ResourceStrings.Get(312742)], BlobReader.ReadInt32(12388), BlobReader.ReadInt32(12392) != 0))
                                snapShotTable.Rows[lnIndex][ResourceStrings.Get(461714)] = ObjectValue.Invoke(lrSourceRow[ResourceStrings.Get(312742)]);
                        }
                    }
                }

                // summaryDataSet is replaced here, before any table is added. If a later step
                // throws, callers see a new set with only the tables added so far, and no leftover
                // from a previous run.
                summaryDataSet = new DataSet();
                // The empty table created here is replaced on the next statement by the one from
                // BuildSpanDataSet. DataTableCollection's name indexer gives null when no table
                // has that name; the Select on dtSpanTable further down would then throw into the
                // catch block.
                dtSpanTable = new DataTable();
                // Only one named table from the span data set is kept. The three flags passed in
                // decide how that set is built.
                dtSpanTable = BuildSpanDataSet(BlobReader.ReadInt32(12400) != 0, BlobReader.ReadInt32(12404) != 0, BlobReader.ReadInt32(12408) != 0).Tables[ResourceStrings.Get(156179)];
                // dtSummaryTable is created here and belongs to no DataSet, so adding it to
                // summaryDataSet at the end cannot fail on that account.
                dtSummaryTable = new DataTable();

                // Every accumulator starts from a fixed value read here rather than a literal. The
                // row tests below compare sums against values read the same way, so the two groups
                // must be kept in step.
                lnSegAValue1 = BlobReader.ReadDouble(12412);
                lnSegAValue2 = BlobReader.ReadDouble(12420);
                // The decimal accumulator is set by ref through DecimalInitializer.Init rather
                // than from BlobReader.ReadDouble, because ReadDouble returns a double and this
                // variable is decimal.
                DecimalInitializer.Init(ref lnSegBValue1);
                lnSegBValue2 = BlobReader.ReadDouble(12428);
                // The first-column totals are read in the order NSEF, MCXD, BSEF, then the
                // second-column totals, then the segment totals. No assignment here reads another
                // accumulator, so their order has no effect.
                lnNSEFCol1Total = BlobReader.ReadDouble(12436);
                lnMCXDCol1Total = BlobReader.ReadDouble(12444);
                lnBSEFCol1Total = BlobReader.ReadDouble(12452);
                lnNSEFCol2Total = BlobReader.ReadDouble(12460);
                lnMCXDCol2Total = BlobReader.ReadDouble(12468);
                lnBSEFCol2Total = BlobReader.ReadDouble(12476);
                lnNSEFTotal = BlobReader.ReadDouble(12484);
                lnMCXDTotal = BlobReader.ReadDouble(12492);
                lnBSEFTotal = BlobReader.ReadDouble(12500);
                lnMCXCol1Total = BlobReader.ReadDouble(12508);
                lnMCXCol2Total = BlobReader.ReadDouble(12516);
                lnMCXTotal = BlobReader.ReadDouble(12524);
                lnNSECCol1Total = BlobReader.ReadDouble(12532);
                lnNSECCol2Total = BlobReader.ReadDouble(12540);
                lnNSECTotal = BlobReader.ReadDouble(12548);
                lnBSECCol1Total = BlobReader.ReadDouble(12556);
                lnBSECCol2Total = BlobReader.ReadDouble(12564);
                lnBSECTotal = BlobReader.ReadDouble(12572);
                lnMCXCCol1Total = BlobReader.ReadDouble(12580);
                lnMCXCCol2Total = BlobReader.ReadDouble(12588);
                lnMCXCTotal = BlobReader.ReadDouble(12596);
                lnNCDXCol1Total = BlobReader.ReadDouble(12604);
                lnNCDXTotal = BlobReader.ReadDouble(12612);
                lnNCDXCol2Total = BlobReader.ReadDouble(12620);
                // The third segment's two accumulators and the three Other accumulators come last.
                // Like the rest, each start value feeds both the running value in the span loop
                // and the row tests below.
                lnSegCValue1 = BlobReader.ReadDouble(12628);
                lnSegCValue2 = BlobReader.ReadDouble(12636);
                lnOtherCol2Total = BlobReader.ReadDouble(12644);
                lnOtherCol1Total = BlobReader.ReadDouble(12652);
                lnOtherTotal = BlobReader.ReadDouble(12660);

                // The first column is added without a type. The others take their type from
                // ValueFormatter. Every laValues array below fills these columns in the order they
                // are added here. DataRowCollection.Add throws if an array has more items than the
                // table has columns.
                dtSummaryTable.Columns.Add(ResourceStrings.Get(531217));
                // ColumnTypeSource.Get is called once for each typed column, and the type passed
                // to Columns.Add is whatever ValueFormatter returns for that call. The five typed
                // columns are set up the same way.
                dtSummaryTable.Columns.Add(ResourceStrings.Get(531226), ValueFormatter.Invoke(ColumnTypeSource.Get()));
                dtSummaryTable.Columns.Add(ResourceStrings.Get(531245), ValueFormatter.Invoke(ColumnTypeSource.Get()));
                // This column and the next reuse the names (resources 1010 and 461714) that the
                // copy loops write in snapShotTable, so the summary and snapshot tables share
                // those two column names.
                dtSummaryTable.Columns.Add(ResourceStrings.Get(1010), ValueFormatter.Invoke(ColumnTypeSource.Get()));
                dtSummaryTable.Columns.Add(ResourceStrings.Get(461714), ValueFormatter.Invoke(ColumnTypeSource.Get()));
                // The sixth column receives each row's combined figure, and for rows built from
                // fixed values it receives a value read from BlobReader.
                dtSummaryTable.Columns.Add(ResourceStrings.Get(531264), ValueFormatter.Invoke(ColumnTypeSource.Get()));

                // Only span rows whose source field matches the trimmed sourceName are totalled,
                // so other sources never reach these sums.
                lrRows = dtSpanTable.Select(ObjectTextConcat.Invoke(ResourceStrings.Get(531287), TextTrimmer.Call(sourceName)));
                // Count() is the LINQ extension over the DataRow array and gives the same value as
                // Length. Subtracting the offset makes the inclusive bound match the array's last
                // index.
                lnLastSpanRow = lrRows.Count() - BlobReader.ReadInt32(12672);
                // Same bounds pattern as the copy loops: a count less an offset, walked
                // inclusively. With no matching rows, the upper bound is below the start and the
                // loop body never runs.
                for (lnSpanRow = BlobReader.ReadInt32(12668); lnSpanRow <= lnLastSpanRow; lnSpanRow += BlobReader.ReadInt32(12988))
                {
                    // lrRows.Length always fits in int, so narrowing lnSpanRow for the array index
                    // loses nothing.
                    lrSpanRow = lrRows[(int)lnSpanRow];
                    // Each row is matched against the segment names in order. The first match
                    // wins, so one row adds to exactly one segment's totals. A row that matches no
                    // name is skipped.
                    if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12676)]))), ResourceStrings.Get(577), BlobReader.ReadInt32(12680) != 0) == BlobReader.ReadInt32(12684))
                    {
                        // Each step hands ObjectAdd the running value and a cell chosen by an
                        // index read from BlobReader, then turns the result back into a double
                        // with ObjectToDouble. Cells are picked by position, not by column name.
                        lnSegAValue1 = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnSegAValue1, lrSpanRow[BlobReader.ReadInt32(12688)]));
                        lnSegAValue2 = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnSegAValue2, lrSpanRow[BlobReader.ReadInt32(12692)]));
                    }
                    else if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12696)]))), ResourceStrings.Get(570), BlobReader.ReadInt32(12700) != 0) == BlobReader.ReadInt32(12704))
                    {
                        // The second segment's first sum is kept as a decimal, unlike the other
                        // double accumulators. It is converted to double only when it is compared
                        // and combined below.
                        lnSegBValue1 = DecimalAdder.Invoke(ObjectAdd.Invoke(lnSegBValue1, lrSpanRow[BlobReader.ReadInt32(12708)]));
                        // The second value for this segment stays a double, so this one segment
                        // has one decimal and one double running value.
                        lnSegBValue2 = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnSegBValue2, lrSpanRow[BlobReader.ReadInt32(12712)]));
                    }
                    else if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12716)]))), ResourceStrings.Get(531320), BlobReader.ReadInt32(12720) != 0) == BlobReader.ReadInt32(12724))
                    {
                        lnSegCValue1 = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnSegCValue1, lrSpanRow[BlobReader.ReadInt32(12728)]));
                        lnSegCValue2 = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnSegCValue2, lrSpanRow[BlobReader.ReadInt32(12732)]));
                    }
                    else if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12736)]))), ResourceStrings.Get(593), BlobReader.ReadInt32(12740) != 0) == BlobReader.ReadInt32(12744))
                    {
                        // When includeMarginDetail is false, only the segment total grows. The two
                        // column totals keep the start values read above, and those still feed the
                        // row test and row values further down.
                        if (includeMarginDetail)
                        {
                            // The first-column total grows only when the flag set at the top for
                            // this segment matches. So a segment whose summary table lacks that
                            // figure leaves the start value in place.
                            if ((lbNSEFCol1 ? 1 : 0) == BlobReader.ReadInt32(12748))
                                lnNSEFCol1Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnNSEFCol1Total, lrSpanRow[BlobReader.ReadInt32(12752)]));
                            // The second-column total has no flag test, unlike the first. With
                            // margin detail on, it grows for every matching row.
                            lnNSEFCol2Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnNSEFCol2Total, lrSpanRow[BlobReader.ReadInt32(12756)]));
                        }
                        // The segment total grows for every row that matches this name, whatever
                        // includeMarginDetail holds.
                        lnNSEFTotal = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnNSEFTotal, lrSpanRow[BlobReader.ReadInt32(12760)]));
                    }
                    else if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12764)]))), ResourceStrings.Get(531329), BlobReader.ReadInt32(12768) != 0) == BlobReader.ReadInt32(12772))
                    {
                        if (includeMarginDetail)
                        {
                            if ((lbMCXDCol1 ? 1 : 0) == BlobReader.ReadInt32(12776))
                                lnMCXDCol1Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnMCXDCol1Total, lrSpanRow[BlobReader.ReadInt32(12780)]));
                            lnMCXDCol2Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnMCXDCol2Total, lrSpanRow[BlobReader.ReadInt32(12784)]));
                        }
                        lnMCXDTotal = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnMCXDTotal, lrSpanRow[BlobReader.ReadInt32(12788)]));
                    }
                    else if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12792)]))), ResourceStrings.Get(531338), BlobReader.ReadInt32(12796) != 0) == BlobReader.ReadInt32(12800))
                    {
                        if (includeMarginDetail)
                        {
                            if ((lbBSEFCol1 ? 1 : 0) == BlobReader.ReadInt32(12804))
                                lnBSEFCol1Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnBSEFCol1Total, lrSpanRow[BlobReader.ReadInt32(12808)]));
                            lnBSEFCol2Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnBSEFCol2Total, lrSpanRow[BlobReader.ReadInt32(12812)]));
                        }
                        lnBSEFTotal = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnBSEFTotal, lrSpanRow[BlobReader.ReadInt32(12816)]));
                    }
                    else if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12820)]))), ResourceStrings.Get(602), BlobReader.ReadInt32(12824) != 0) == BlobReader.ReadInt32(12828))
                    {
                        if (includeMarginDetail)
                        {
                            if ((lbMCXCol1 ? 1 : 0) == BlobReader.ReadInt32(12832))
                                lnMCXCol1Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnMCXCol1Total, lrSpanRow[BlobReader.ReadInt32(12836)]));
                            lnMCXCol2Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnMCXCol2Total, lrSpanRow[BlobReader.ReadInt32(12840)]));
                        }
                        lnMCXTotal = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnMCXTotal, lrSpanRow[BlobReader.ReadInt32(12844)]));
                    }
                    else if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12848)]))), ResourceStrings.Get(609), BlobReader.ReadInt32(12852) != 0) == BlobReader.ReadInt32(12856))
                    {
                        if (includeMarginDetail)
                        {
                            if ((lbNCDXCol1 ? 1 : 0) == BlobReader.ReadInt32(12860))
                                lnNCDXCol1Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnNCDXCol1Total, lrSpanRow[BlobReader.ReadInt32(12864)]));
                            lnNCDXCol2Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnNCDXCol2Total, lrSpanRow[BlobReader.ReadInt32(12868)]));
                        }
                        lnNCDXTotal = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnNCDXTotal, lrSpanRow[BlobReader.ReadInt32(12872)]));
                    }
                    else if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12876)]))), ResourceStrings.Get(584), BlobReader.ReadInt32(12880) != 0) == BlobReader.ReadInt32(12884))
                    {
                        if (includeMarginDetail)
                        {
                            if ((lbNSECCol1 ? 1 : 0) == BlobReader.ReadInt32(12888))
                                lnNSECCol1Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnNSECCol1Total, lrSpanRow[BlobReader.ReadInt32(12892)]));
                            lnNSECCol2Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnNSECCol2Total, lrSpanRow[BlobReader.ReadInt32(12896)]));
                        }
                        lnNSECTotal = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnNSECTotal, lrSpanRow[BlobReader.ReadInt32(12900)]));
                    }
                    else if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12904)]))), ResourceStrings.Get(531347), BlobReader.ReadInt32(12908) != 0) == BlobReader.ReadInt32(12912))
                    {
                        if (includeMarginDetail)
                        {
                            if ((lbBSECCol1 ? 1 : 0) == BlobReader.ReadInt32(12916))
                                lnBSECCol1Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnBSECCol1Total, lrSpanRow[BlobReader.ReadInt32(12920)]));
                            lnBSECCol2Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnBSECCol2Total, lrSpanRow[BlobReader.ReadInt32(12924)]));
                        }
                        lnBSECTotal = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnBSECTotal, lrSpanRow[BlobReader.ReadInt32(12928)]));
                    }
                    else if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12932)]))), ResourceStrings.Get(618), BlobReader.ReadInt32(12936) != 0) == BlobReader.ReadInt32(12940))
                    {
                        if (includeMarginDetail)
                        {
                            if ((lbMCXCCol1 ? 1 : 0) == BlobReader.ReadInt32(12944))
                                lnMCXCCol1Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnMCXCCol1Total, lrSpanRow[BlobReader.ReadInt32(12948)]));
                            lnMCXCCol2Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnMCXCCol2Total, lrSpanRow[BlobReader.ReadInt32(12952)]));
                        }
                        lnMCXCTotal = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnMCXCTotal, lrSpanRow[BlobReader.ReadInt32(12956)]));
                    }
                    else if (StringComparer.Invoke(TextEncoder.Call(TextTrimmer.Call(CellValueReader.Call(lrSpanRow[BlobReader.ReadInt32(12960)]))), ResourceStrings.Get(531356), BlobReader.ReadInt32(12964) != 0) == BlobReader.ReadInt32(12968))
                    {
                        if (includeMarginDetail)
                        {
                            // lbOtherCol1 is not assigned anywhere in this method, so this test
                            // always compares its declared value, false, with the value read from
                            // BlobReader.
                            if ((lbOtherCol1 ? 1 : 0) == BlobReader.ReadInt32(12972))
                                lnOtherCol1Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnOtherCol1Total, lrSpanRow[BlobReader.ReadInt32(12976)]));
                            lnOtherCol2Total = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnOtherCol2Total, lrSpanRow[BlobReader.ReadInt32(12980)]));
                        }
                        // Rows of this last group (resource 531356) always add to lnOtherTotal. A
                        // row whose name matched none of the earlier tests reaches this branch
                        // only if it equals this name.
                        lnOtherTotal = ObjectToDouble.Invoke(ObjectAdd.Invoke(lnOtherTotal, lrSpanRow[BlobReader.ReadInt32(12984)]));
                    }
                }

                // A summary row is added only when the test on this sum passes. The row holds the
                // segment name, the two sums, fixed values for the margin columns, and a combined
                // figure.
                if ((lnSegAValue1 + lnSegAValue2 == BlobReader.ReadDouble(12992) ? 1 : 0) == BlobReader.ReadInt32(13000))
                {
                    // The array length comes from BlobReader. DataRowCollection.Add throws if the
                    // array has more items than the six columns added above; if it has fewer, the
                    // remaining columns get their defaults.
                    laValues = new object[BlobReader.ReadInt32(13004)];
                    laValues[BlobReader.ReadInt32(13008)] = ResourceStrings.Get(577);
                    // The double is boxed into the object array, and the DataTable converts it to
                    // the type of its target column when the row is added.
                    laValues[BlobReader.ReadInt32(13012)] = lnSegAValue1;
                    laValues[BlobReader.ReadInt32(13016)] = lnSegAValue2;
                    laValues[BlobReader.ReadInt32(13020)] = BlobReader.ReadInt32(13024);
                    laValues[BlobReader.ReadInt32(13028)] = BlobReader.ReadInt32(13032);
                    // Multiplication binds before addition, so this is lnSegAValue1 +
                    // (lnSegAValue2 × the factor read from BlobReader). With sums 100 and 40 and a
                    // factor of 2, the cell gets 180, not 280.
                    laValues[BlobReader.ReadInt32(13036)] = lnSegAValue1 + lnSegAValue2 * BlobReader.ReadDouble(13040);
                    dtSummaryTable.Rows.Add(laValues);
                }
                // The row test converts the decimal value to double with DecimalConverter before
                // adding it. The == on doubles is exact, so a total that differs from the compared
                // value in its last bit takes the other branch.
                if ((DecimalConverter.Invoke(lnSegBValue1) + lnSegBValue2 == BlobReader.ReadDouble(13048) ? 1 : 0) == BlobReader.ReadInt32(13056))
                {
                    laValues = new object[BlobReader.ReadInt32(13060)];
                    laValues[BlobReader.ReadInt32(13064)] = ResourceStrings.Get(570);
                    // The decimal itself, not its double form, is placed in the array. The column
                    // type then decides the stored value.
                    laValues[BlobReader.ReadInt32(13068)] = lnSegBValue1;
                    laValues[BlobReader.ReadInt32(13072)] = lnSegBValue2;
                    laValues[BlobReader.ReadInt32(13076)] = BlobReader.ReadInt32(13080);
                    laValues[BlobReader.ReadInt32(13084)] = BlobReader.ReadInt32(13088);
                    // Same precedence as the first segment: converted decimal + (lnSegBValue2 ×
                    // factor). With 50 and 10 and a factor of 3, the result is 80.
                    laValues[BlobReader.ReadInt32(13092)] = DecimalConverter.Invoke(lnSegBValue1) + lnSegBValue2 * BlobReader.ReadDouble(13096);
                    dtSummaryTable.Rows.Add(laValues);
                }
                // Third-segment row: the same test-and-build pattern as the first segment, using
                // lnSegCValue1 and lnSegCValue2.
                if ((lnSegCValue1 + lnSegCValue2 == BlobReader.ReadDouble(13104) ? 1 : 0) == BlobReader.ReadInt32(13112))
                {
                    laValues = new object[BlobReader.ReadInt32(13116)];
                    laValues[BlobReader.ReadInt32(13120)] = ResourceStrings.Get(531320);
                    laValues[BlobReader.ReadInt32(13124)] = lnSegCValue1;
                    laValues[BlobReader.ReadInt32(13128)] = lnSegCValue2;
                    laValues[BlobReader.ReadInt32(13132)] = BlobReader.ReadInt32(13136);
                    laValues[BlobReader.ReadInt32(13140)] = BlobReader.ReadInt32(13144);
                    // lnSegCValue1 + (lnSegCValue2 × factor). For example, 20 and 5 with a factor
                    // of 4 gives 40.
                    laValues[BlobReader.ReadInt32(13148)] = lnSegCValue1 + lnSegCValue2 * BlobReader.ReadDouble(13152);
                    dtSummaryTable.Rows.Add(laValues);
                }
                // The segment total is reset before the row is built. The value placed in the row
                // is therefore the reset value, not the sum gathered in the span loop.
                if ((lnNSEFTotal + lnNSEFCol1Total + lnNSEFCol2Total == BlobReader.ReadDouble(13160) ? 1 : 0) == BlobReader.ReadInt32(13168))
                {
                    lnNSEFTotal = BlobReader.ReadDouble(13172);
                    laValues = new object[BlobReader.ReadInt32(13180)];
                    laValues[BlobReader.ReadInt32(13184)] = ResourceStrings.Get(593);
                    laValues[BlobReader.ReadInt32(13188)] = BlobReader.ReadInt32(13192);
                    laValues[BlobReader.ReadInt32(13196)] = lnNSEFTotal;
                    laValues[BlobReader.ReadInt32(13200)] = lnNSEFCol1Total;
                    laValues[BlobReader.ReadInt32(13204)] = lnNSEFCol2Total;
                    // This is lnNSEFCol1Total + lnNSEFCol2Total + (lnNSEFTotal × factor), and
                    // lnNSEFTotal already holds its reset value. With column totals 30 and 20, a
                    // reset value of 10 and a factor of 3, the cell is 80.
                    laValues[BlobReader.ReadInt32(13208)] = lnNSEFCol1Total + lnNSEFCol2Total + lnNSEFTotal * BlobReader.ReadDouble(13212);
                    dtSummaryTable.Rows.Add(laValues);
                }
                // MCXD row: the row test uses the accumulated total, and the total is then reset
                // before the row is built, as for NSEF.
                if ((lnMCXDTotal + lnMCXDCol1Total + lnMCXDCol2Total == BlobReader.ReadDouble(13220) ? 1 : 0) == BlobReader.ReadInt32(13228))
                {
                    lnMCXDTotal = BlobReader.ReadDouble(13232);
                    laValues = new object[BlobReader.ReadInt32(13240)];
                    laValues[BlobReader.ReadInt32(13244)] = ResourceStrings.Get(531329);
                    laValues[BlobReader.ReadInt32(13248)] = BlobReader.ReadInt32(13252);
                    laValues[BlobReader.ReadInt32(13256)] = lnMCXDTotal;
                    laValues[BlobReader.ReadInt32(13260)] = lnMCXDCol1Total;
                    laValues[BlobReader.ReadInt32(13264)] = lnMCXDCol2Total;
                    // Same three-term form as NSEF: the two column totals plus the reset MCXD
                    // total times the factor read from BlobReader.
                    laValues[BlobReader.ReadInt32(13268)] = lnMCXDCol1Total + lnMCXDCol2Total + lnMCXDTotal * BlobReader.ReadDouble(13272);
                    dtSummaryTable.Rows.Add(laValues);
                }
                // BSEF row: this is the last segment whose combined figure includes a scaled
                // segment-total term.
                if ((lnBSEFTotal + lnBSEFCol1Total + lnBSEFCol2Total == BlobReader.ReadDouble(13280) ? 1 : 0) == BlobReader.ReadInt32(13288))
                {
                    lnBSEFTotal = BlobReader.ReadDouble(13292);
                    laValues = new object[BlobReader.ReadInt32(13300)];
                    laValues[BlobReader.ReadInt32(13304)] = ResourceStrings.Get(531338);
                    laValues[BlobReader.ReadInt32(13308)] = BlobReader.ReadInt32(13312);
                    laValues[BlobReader.ReadInt32(13316)] = lnBSEFTotal;
                    laValues[BlobReader.ReadInt32(13320)] = lnBSEFCol1Total;
                    laValues[BlobReader.ReadInt32(13324)] = lnBSEFCol2Total;
                    // The scaled total term again uses the reset value of lnBSEFTotal, not the
                    // value summed in the span loop.
                    laValues[BlobReader.ReadInt32(13328)] = lnBSEFCol1Total + lnBSEFCol2Total + lnBSEFTotal * BlobReader.ReadDouble(13332);
                    dtSummaryTable.Rows.Add(laValues);
                }
                // From this segment onward, the last column holds only the two column totals, with
                // no scaled total term.
                if ((lnMCXTotal + lnMCXCol1Total + lnMCXCol2Total == BlobReader.ReadDouble(13340) ? 1 : 0) == BlobReader.ReadInt32(13348))
                {
                    // As in the segments before it, the total is reset before the row is built.
                    // Here it does not enter the sixth column at all, because that column takes
                    // only the two column totals.
                    lnMCXTotal = BlobReader.ReadDouble(13352);
                    laValues = new object[BlobReader.ReadInt32(13360)];
                    laValues[BlobReader.ReadInt32(13364)] = ResourceStrings.Get(602);
                    laValues[BlobReader.ReadInt32(13368)] = BlobReader.ReadInt32(13372);
                    laValues[BlobReader.ReadInt32(13376)] = lnMCXTotal;
                    laValues[BlobReader.ReadInt32(13380)] = lnMCXCol1Total;
                    laValues[BlobReader.ReadInt32(13384)] = lnMCXCol2Total;
                    laValues[BlobReader.ReadInt32(13388)] = lnMCXCol1Total + lnMCXCol2Total;
                    dtSummaryTable.Rows.Add(laValues);
                }
                // NCDX row: the same test, reset and row layout as the MCX row just above.
                if ((lnNCDXTotal + lnNCDXCol1Total + lnNCDXCol2Total == BlobReader.ReadDouble(13392) ? 1 : 0) == BlobReader.ReadInt32(13400))
                {
                    lnNCDXTotal = BlobReader.ReadDouble(13404);
                    laValues = new object[BlobReader.ReadInt32(13412)];
                    laValues[BlobReader.ReadInt32(13416)] = ResourceStrings.Get(609);
                    laValues[BlobReader.ReadInt32(13420)] = BlobReader.ReadInt32(13424);
                    laValues[BlobReader.ReadInt32(13428)] = lnNCDXTotal;
                    laValues[BlobReader.ReadInt32(13432)] = lnNCDXCol1Total;
                    laValues[BlobReader.ReadInt32(13436)] = lnNCDXCol2Total;
                    laValues[BlobReader.ReadInt32(13440)] = lnNCDXCol1Total + lnNCDXCol2Total;
                    dtSummaryTable.Rows.Add(laValues);
                }
                // NSEC row: the combined figure is the plain sum of the two column totals.
                if ((lnNSECTotal + lnNSECCol1Total + lnNSECCol2Total == BlobReader.ReadDouble(13444) ? 1 : 0) == BlobReader.ReadInt32(13452))
                {
                    lnNSECTotal = BlobReader.ReadDouble(13456);
                    laValues = new object[BlobReader.ReadInt32(13464)];
                    laValues[BlobReader.ReadInt32(13468)] = ResourceStrings.Get(584);
                    laValues[BlobReader.ReadInt32(13472)] = BlobReader.ReadInt32(13476);
                    laValues[BlobReader.ReadInt32(13480)] = lnNSECTotal;
                    laValues[BlobReader.ReadInt32(13484)] = lnNSECCol1Total;
                    laValues[BlobReader.ReadInt32(13488)] = lnNSECCol2Total;
                    laValues[BlobReader.ReadInt32(13492)] = lnNSECCol1Total + lnNSECCol2Total;
                    dtSummaryTable.Rows.Add(laValues);
                }
                // BSEC row: the same shape as the NSEC row, with the segment name from resource
                // 531347.
                if ((lnBSECTotal + lnBSECCol1Total + lnBSECCol2Total == BlobReader.ReadDouble(13496) ? 1 : 0) == BlobReader.ReadInt32(13504))
                {
                    lnBSECTotal = BlobReader.ReadDouble(13508);
                    laValues = new object[BlobReader.ReadInt32(13516)];
                    laValues[BlobReader.ReadInt32(13520)] = ResourceStrings.Get(531347);
                    laValues[BlobReader.ReadInt32(13524)] = BlobReader.ReadInt32(13528);
                    laValues[BlobReader.ReadInt32(13532)] = lnBSECTotal;
                    laValues[BlobReader.ReadInt32(13536)] = lnBSECCol1Total;
                    laValues[BlobReader.ReadInt32(13540)] = lnBSECCol2Total;
                    laValues[BlobReader.ReadInt32(13544)] = lnBSECCol1Total + lnBSECCol2Total;
                    dtSummaryTable.Rows.Add(laValues);
                }
                // MCXC row: the same shape, with the segment name from resource 618.
                if ((lnMCXCTotal + lnMCXCCol1Total + lnMCXCCol2Total == BlobReader.ReadDouble(13548) ? 1 : 0) == BlobReader.ReadInt32(13556))
                {
                    lnMCXCTotal = BlobReader.ReadDouble(13560);
                    laValues = new object[BlobReader.ReadInt32(13568)];
                    laValues[BlobReader.ReadInt32(13572)] = ResourceStrings.Get(618);
                    laValues[BlobReader.ReadInt32(13576)] = BlobReader.ReadInt32(13580);
                    laValues[BlobReader.ReadInt32(13584)] = lnMCXCTotal;
                    laValues[BlobReader.ReadInt32(13588)] = lnMCXCCol1Total;
                    laValues[BlobReader.ReadInt32(13592)] = lnMCXCCol2Total;
                    laValues[BlobReader.ReadInt32(13596)] = lnMCXCCol1Total + lnMCXCCol2Total;
                    dtSummaryTable.Rows.Add(laValues);
                }
                // Other row: lnOtherCol1Total can move from its start value only if lbOtherCol1
                // equals the value it is tested against in the span loop.
                if ((lnOtherTotal + lnOtherCol1Total + lnOtherCol2Total == BlobReader.ReadDouble(13600) ? 1 : 0) == BlobReader.ReadInt32(13608))
                {
                    lnOtherTotal = BlobReader.ReadDouble(13612);
                    laValues = new object[BlobReader.ReadInt32(13620)];
                    laValues[BlobReader.ReadInt32(13624)] = ResourceStrings.Get(531356);
                    laValues[BlobReader.ReadInt32(13628)] = BlobReader.ReadInt32(13632);
                    laValues[BlobReader.ReadInt32(13636)] = lnOtherTotal;
                    laValues[BlobReader.ReadInt32(13640)] = lnOtherCol1Total;
                    laValues[BlobReader.ReadInt32(13644)] = lnOtherCol2Total;
                    laValues[BlobReader.ReadInt32(13648)] = lnOtherCol1Total + lnOtherCol2Total;
                    dtSummaryTable.Rows.Add(laValues);
                }

                // detailTable is totalled as it stands. Nothing in this method adds to it before
                // this point.
                lnDetailTotal = StringTrimmer.Invoke(StringConverter.Invoke(detailTable.Compute(ResourceStrings.Get(531365), ""), ""));
                // The Compute result passes through StringConverter with an empty default and then
                // StringTrimmer, which yields the double kept in lnDetailTotal. The row added here
                // puts that total in one column and fixed values from BlobReader in the others.
                if ((lnDetailTotal == BlobReader.ReadDouble(13652) ? 1 : 0) == BlobReader.ReadInt32(13660))
                {
                    laValues = new object[BlobReader.ReadInt32(13664)];
                    // This row's name comes from resource 531398, which no segment uses, so the
                    // final pass's Select filters are not built from it.
                    laValues[BlobReader.ReadInt32(13668)] = ResourceStrings.Get(531398);
                    laValues[BlobReader.ReadInt32(13672)] = BlobReader.ReadInt32(13676);
                    laValues[BlobReader.ReadInt32(13680)] = lnDetailTotal;
                    laValues[BlobReader.ReadInt32(13684)] = BlobReader.ReadInt32(13688);
                    laValues[BlobReader.ReadInt32(13692)] = BlobReader.ReadInt32(13696);
                    laValues[BlobReader.ReadInt32(13700)] = BlobReader.ReadInt32(13704);
                    dtSummaryTable.Rows.Add(laValues);
                }

                // This runs after the copy loops have written margin values into snapShotTable.
                // Moving it earlier would total the values from before the copy.
                lnNSEFTotal = StringTrimmer.Invoke(StringConverter.Invoke(snapShotTable.Compute(ResourceStrings.Get(531407), ResourceStrings.Get(531428)), ""));
                // lnNSEFTotal is reused here. The value left from the span loop and the row reset
                // is replaced by this Compute total over the snapshot column keyed by 531407.
                if ((lnNSEFTotal == BlobReader.ReadDouble(13708) ? 1 : 0) == BlobReader.ReadInt32(13716))
                {
                    // The summary table is searched with the same filter string used in the
                    // Compute call above. If a row from the per-segment section already exists,
                    // only its column is overwritten. Otherwise a new row is added, so each
                    // segment ends up with at most one row from this step.
                    lrFoundRows = dtSummaryTable.Select(ResourceStrings.Get(531428));
                    // If several summary rows match the filter, only the first returned by Select
                    // gets the new value in the column keyed by 531245.
                    if (lrFoundRows.Length > BlobReader.ReadInt32(13720))
                        lrFoundRows[BlobReader.ReadInt32(13724)][ResourceStrings.Get(531245)] = lnNSEFTotal;
                    else
                    {
                        // A new row holds the segment name, the Compute total and fixed values
                        // from BlobReader. It is added only when the per-segment section produced
                        // no row for this filter.
                        laValues = new object[BlobReader.ReadInt32(13728)];
                        laValues[BlobReader.ReadInt32(13732)] = ResourceStrings.Get(593);
                        laValues[BlobReader.ReadInt32(13736)] = BlobReader.ReadInt32(13740);
                        laValues[BlobReader.ReadInt32(13744)] = lnNSEFTotal;
                        laValues[BlobReader.ReadInt32(13748)] = BlobReader.ReadInt32(13752);
                        laValues[BlobReader.ReadInt32(13756)] = BlobReader.ReadInt32(13760);
                        laValues[BlobReader.ReadInt32(13764)] = BlobReader.ReadInt32(13768);
                        dtSummaryTable.Rows.Add(laValues);
                    }
                }

                // MCXD gets the same lookup, using one filter string (531455) for both Compute and
                // Select so that the total and the updated row refer to the same segment.
                lnMCXDTotal = StringTrimmer.Invoke(StringConverter.Invoke(snapShotTable.Compute(ResourceStrings.Get(531407), ResourceStrings.Get(531455)), ""));
                if ((lnMCXDTotal == BlobReader.ReadDouble(13772) ? 1 : 0) == BlobReader.ReadInt32(13780))
                {
                    lrFoundRows = dtSummaryTable.Select(ResourceStrings.Get(531455));
                    if (lrFoundRows.Length > BlobReader.ReadInt32(13784))
                        lrFoundRows[BlobReader.ReadInt32(13788)][ResourceStrings.Get(531245)] = lnMCXDTotal;
                    else
                    {
                        laValues = new object[BlobReader.ReadInt32(13792)];
                        laValues[BlobReader.ReadInt32(13796)] = ResourceStrings.Get(531329);
                        laValues[BlobReader.ReadInt32(13800)] = BlobReader.ReadInt32(13804);
                        laValues[BlobReader.ReadInt32(13808)] = lnMCXDTotal;
                        laValues[BlobReader.ReadInt32(13812)] = BlobReader.ReadInt32(13816);
                        laValues[BlobReader.ReadInt32(13820)] = BlobReader.ReadInt32(13824);
                        laValues[BlobReader.ReadInt32(13828)] = BlobReader.ReadInt32(13832);
                        dtSummaryTable.Rows.Add(laValues);
                    }
                }

                // BSEF uses filter 531482. Its earlier summary row, if one exists, is updated in
                // place instead of being duplicated.
                lnBSEFTotal = StringTrimmer.Invoke(StringConverter.Invoke(snapShotTable.Compute(ResourceStrings.Get(531407), ResourceStrings.Get(531482)), ""));
                if ((lnBSEFTotal == BlobReader.ReadDouble(13836) ? 1 : 0) == BlobReader.ReadInt32(13844))
                {
                    lrFoundRows = dtSummaryTable.Select(ResourceStrings.Get(531482));
                    if (lrFoundRows.Length > BlobReader.ReadInt32(13848))
                        lrFoundRows[BlobReader.ReadInt32(13852)][ResourceStrings.Get(531245)] = lnBSEFTotal;
                    else
                    {
                        laValues = new object[BlobReader.ReadInt32(13856)];
                        laValues[BlobReader.ReadInt32(13860)] = ResourceStrings.Get(531338);
                        laValues[BlobReader.ReadInt32(13864)] = BlobReader.ReadInt32(13868);
                        laValues[BlobReader.ReadInt32(13872)] = lnBSEFTotal;
                        laValues[BlobReader.ReadInt32(13876)] = BlobReader.ReadInt32(13880);
                        laValues[BlobReader.ReadInt32(13884)] = BlobReader.ReadInt32(13888);
                        laValues[BlobReader.ReadInt32(13892)] = BlobReader.ReadInt32(13896);
                        dtSummaryTable.Rows.Add(laValues);
                    }
                }

                // MCX uses filter 531509, and its Compute total replaces lnMCXTotal as it did for
                // the segments before.
                lnMCXTotal = StringTrimmer.Invoke(StringConverter.Invoke(snapShotTable.Compute(ResourceStrings.Get(531407), ResourceStrings.Get(531509)), ""));
                if ((lnMCXTotal == BlobReader.ReadDouble(13900) ? 1 : 0) == BlobReader.ReadInt32(13908))
                {
                    lrFoundRows = dtSummaryTable.Select(ResourceStrings.Get(531509));
                    if (lrFoundRows.Length > BlobReader.ReadInt32(13912))
                        lrFoundRows[BlobReader.ReadInt32(13916)][ResourceStrings.Get(531245)] = lnMCXTotal;
                    else
                    {
                        laValues = new object[BlobReader.ReadInt32(13920)];
                        laValues[BlobReader.ReadInt32(13924)] = ResourceStrings.Get(602);
                        laValues[BlobReader.ReadInt32(13928)] = BlobReader.ReadInt32(13932);
                        laValues[BlobReader.ReadInt32(13936)] = lnMCXTotal;
                        laValues[BlobReader.ReadInt32(13940)] = BlobReader.ReadInt32(13944);
                        laValues[BlobReader.ReadInt32(13948)] = BlobReader.ReadInt32(13952);
                        laValues[BlobReader.ReadInt32(13956)] = BlobReader.ReadInt32(13960);
                        dtSummaryTable.Rows.Add(laValues);
                    }
                }

                // MCXC is handled before NCDX, NSEC and BSEC in this pass, the reverse of their
                // order in the per-segment section. Each lookup stands alone, so the order does
                // not change any result.
                lnMCXCTotal = StringTrimmer.Invoke(StringConverter.Invoke(snapShotTable.Compute(ResourceStrings.Get(531407), ResourceStrings.Get(531534)), ""));
                if ((lnMCXCTotal == BlobReader.ReadDouble(13964) ? 1 : 0) == BlobReader.ReadInt32(13972))
                {
                    lrFoundRows = dtSummaryTable.Select(ResourceStrings.Get(531534));
                    if (lrFoundRows.Length > BlobReader.ReadInt32(13976))
                        lrFoundRows[BlobReader.ReadInt32(13980)][ResourceStrings.Get(531245)] = lnMCXCTotal;
                    else
                    {
                        laValues = new object[BlobReader.ReadInt32(13984)];
                        laValues[BlobReader.ReadInt32(13988)] = ResourceStrings.Get(618);
                        laValues[BlobReader.ReadInt32(13992)] = BlobReader.ReadInt32(13996);
                        laValues[BlobReader.ReadInt32(14000)] = lnMCXCTotal;
                        laValues[BlobReader.ReadInt32(14004)] = BlobReader.ReadInt32(14008);
                        laValues[BlobReader.ReadInt32(14012)] = BlobReader.ReadInt32(14016);
                        laValues[BlobReader.ReadInt32(14020)] = BlobReader.ReadInt32(14024);
                        dtSummaryTable.Rows.Add(laValues);
                    }
                }

                // NCDX uses filter 531561. A new row gets the name from resource 609, the same
                // name used in the span loop and the per-segment row.
                lnNCDXTotal = StringTrimmer.Invoke(StringConverter.Invoke(snapShotTable.Compute(ResourceStrings.Get(531407), ResourceStrings.Get(531561)), ""));
                if ((lnNCDXTotal == BlobReader.ReadDouble(14028) ? 1 : 0) == BlobReader.ReadInt32(14036))
                {
                    lrFoundRows = dtSummaryTable.Select(ResourceStrings.Get(531561));
                    if (lrFoundRows.Length > BlobReader.ReadInt32(14040))
                        lrFoundRows[BlobReader.ReadInt32(14044)][ResourceStrings.Get(531245)] = lnNCDXTotal;
                    else
                    {
                        laValues = new object[BlobReader.ReadInt32(14048)];
                        laValues[BlobReader.ReadInt32(14052)] = ResourceStrings.Get(609);
                        laValues[BlobReader.ReadInt32(14056)] = BlobReader.ReadInt32(14060);
                        laValues[BlobReader.ReadInt32(14064)] = lnNCDXTotal;
                        laValues[BlobReader.ReadInt32(14068)] = BlobReader.ReadInt32(14072);
                        laValues[BlobReader.ReadInt32(14076)] = BlobReader.ReadInt32(14080);
                        laValues[BlobReader.ReadInt32(14084)] = BlobReader.ReadInt32(14088);
                        dtSummaryTable.Rows.Add(laValues);
                    }
                }

                // NSEC uses filter 531588 and the segment name from resource 584.
                lnNSECTotal = StringTrimmer.Invoke(StringConverter.Invoke(snapShotTable.Compute(ResourceStrings.Get(531407), ResourceStrings.Get(531588)), ""));
                if ((lnNSECTotal == BlobReader.ReadDouble(14092) ? 1 : 0) == BlobReader.ReadInt32(14100))
                {
                    lrFoundRows = dtSummaryTable.Select(ResourceStrings.Get(531588));
                    if (lrFoundRows.Length > BlobReader.ReadInt32(14104))
                        lrFoundRows[BlobReader.ReadInt32(14108)][ResourceStrings.Get(531245)] = lnNSECTotal;
                    else
                    {
                        laValues = new object[BlobReader.ReadInt32(14112)];
                        laValues[BlobReader.ReadInt32(14116)] = ResourceStrings.Get(584);
                        laValues[BlobReader.ReadInt32(14120)] = BlobReader.ReadInt32(14124);
                        laValues[BlobReader.ReadInt32(14128)] = lnNSECTotal;
                        laValues[BlobReader.ReadInt32(14132)] = BlobReader.ReadInt32(14136);
                        laValues[BlobReader.ReadInt32(14140)] = BlobReader.ReadInt32(14144);
                        laValues[BlobReader.ReadInt32(14148)] = BlobReader.ReadInt32(14152);
                        dtSummaryTable.Rows.Add(laValues);
                    }
                }

                // BSEC uses filter 531615 and the segment name from resource 531347.
                lnBSECTotal = StringTrimmer.Invoke(StringConverter.Invoke(snapShotTable.Compute(ResourceStrings.Get(531407), ResourceStrings.Get(531615)), ""));
                if ((lnBSECTotal == BlobReader.ReadDouble(14156) ? 1 : 0) == BlobReader.ReadInt32(14164))
                {
                    lrFoundRows = dtSummaryTable.Select(ResourceStrings.Get(531615));
                    if (lrFoundRows.Length > BlobReader.ReadInt32(14168))
                        lrFoundRows[BlobReader.ReadInt32(14172)][ResourceStrings.Get(531245)] = lnBSECTotal;
                    else
                    {
                        laValues = new object[BlobReader.ReadInt32(14176)];
                        laValues[BlobReader.ReadInt32(14180)] = ResourceStrings.Get(531347);
                        laValues[BlobReader.ReadInt32(14184)] = BlobReader.ReadInt32(14188);
                        laValues[BlobReader.ReadInt32(14192)] = lnBSECTotal;
                        laValues[BlobReader.ReadInt32(14196)] = BlobReader.ReadInt32(14200);
                        laValues[BlobReader.ReadInt32(14204)] = BlobReader.ReadInt32(14208);
                        laValues[BlobReader.ReadInt32(14212)] = BlobReader.ReadInt32(14216);
                        dtSummaryTable.Rows.Add(laValues);
                    }
                }

                // The Other group is last, using filter 531642. After this, no further rows are
                // added to dtSummaryTable.
                lnOtherTotal = StringTrimmer.Invoke(StringConverter.Invoke(snapShotTable.Compute(ResourceStrings.Get(531407), ResourceStrings.Get(531642)), ""));
                if ((lnOtherTotal == BlobReader.ReadDouble(14220) ? 1 : 0) == BlobReader.ReadInt32(14228))
                {
                    lrFoundRows = dtSummaryTable.Select(ResourceStrings.Get(531642));
                    if (lrFoundRows.Length > BlobReader.ReadInt32(14232))
                        lrFoundRows[BlobReader.ReadInt32(14236)][ResourceStrings.Get(531245)] = lnOtherTotal;
                    else
                    {
                        laValues = new object[BlobReader.ReadInt32(14240)];
                        laValues[BlobReader.ReadInt32(14244)] = ResourceStrings.Get(531356);
                        laValues[BlobReader.ReadInt32(14248)] = BlobReader.ReadInt32(14252);
                        laValues[BlobReader.ReadInt32(14256)] = lnOtherTotal;
                        laValues[BlobReader.ReadInt32(14260)] = BlobReader.ReadInt32(14264);
                        laValues[BlobReader.ReadInt32(14268)] = BlobReader.ReadInt32(14272);
                        laValues[BlobReader.ReadInt32(14276)] = BlobReader.ReadInt32(14280);
                        dtSummaryTable.Rows.Add(laValues);
                    }
                }

                // A DataTable can belong to only one DataSet at a time. If any of these tables is
                // already in another set, Add throws and the catch block records the error.
                summaryDataSet.Tables.Add(dtSummaryTable);
                // detailTable, snapShotTable and the three aux tables are shared fields. Once
                // added, each one's DataSet property points at summaryDataSet until it is removed
                // from it.
                summaryDataSet.Tables.Add(detailTable);
                summaryDataSet.Tables.Add(snapShotTable);
                // The aux tables are added as they stand; this method neither reads nor changes
                // them.
                summaryDataSet.Tables.Add(auxTable1);
                summaryDataSet.Tables.Add(auxTable2);
                summaryDataSet.Tables.Add(auxTable3);
            }
            catch (Exception ex)
            {
                // ProjectErrorSetter receives the exception first, then resultMessage is set from
                // ErrorFormatter, and ProjectErrorClearer runs last. The exception is not
                // rethrown, so the method returns normally even after a failure.
                ProjectErrorSetter.Invoke(ex);
                resultMessage = ErrorFormatter.Call(ex);
                ProjectErrorClearer.Invoke();
            }
        }
    }
}
