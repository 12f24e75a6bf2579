/*
 * Builds a single query text from one delimited input string, runs it through a SqlDataAdapter,
 * and stores the resulting DataTable in one of several dashboard table properties. The input is
 * split into parts. Numeric parts pass through Conversion.Val, text parts have their single quotes
 * doubled, and one trimmed part picks the destination table. The query is assembled from resource
 * strings plus the SpanFilter, SpanCondition and SpanClause members. The connection text comes
 * from ProcedureName, FilterKey and FilterValue. Any exception is caught and recorded in LastError
 * instead of being thrown to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsMangementDashbord : SpanCalculate
    {
        /// <summary>
        /// First_Name carries all query parameters in one string, and the indexes into the split
        /// array fix which part is used where. Too few parts makes an index read throw, and that
        /// exception ends up in LastError.
        /// </summary>
        private void LoadDashboardTables(string First_Name)
        {
            string authName = First_Name;
            // The separator set is built at run time. String.Split keeps empty entries, so two
            // adjacent separators still take up an array slot and shift nothing.
            char[] separators = new char[BlobReader.ReadInt32(21456)];
            separators[BlobReader.ReadInt32(21460)] = (char)BlobReader.ReadInt32(21464);
            string[] strArray = authName.Split(separators);
            DataTable dt = new DataTable();

            try
            {
                // Cleared first so a caller reading LastError after this call sees only this run's
                // failure, not one left over from an earlier call.
                LastError = "";

                string strCDataSet;
                strCDataSet = "";

                // Conversion.Val reads the leading numeric part and yields 0 when there is none.
                // For example "12abc" gives 12 and "" gives 0, so these values always append as
                // numbers.
                strCDataSet = strCDataSet + (ResourceStrings.Get(703442) + Conversion.Val(strArray[BlobReader.ReadInt32(21468)]));
                strCDataSet = strCDataSet + (ResourceStrings.Get(703610) + Conversion.Val(strArray[BlobReader.ReadInt32(21472)]));
                strCDataSet = strCDataSet + ResourceStrings.Get(694949);
                strCDataSet = strCDataSet + (ResourceStrings.Get(695000) + Conversion.Val(strArray[BlobReader.ReadInt32(21476)]));
                strCDataSet = strCDataSet + ResourceStrings.Get(703764);
                strCDataSet = strCDataSet + ResourceStrings.Get(703898);
                strCDataSet = strCDataSet + ResourceStrings.Get(704052);
                strCDataSet = strCDataSet + ResourceStrings.Get(695553);
                strCDataSet = strCDataSet + ResourceStrings.Get(695707);
                strCDataSet = strCDataSet + ResourceStrings.Get(704278);
                strCDataSet = strCDataSet + ResourceStrings.Get(695927);
                strCDataSet = strCDataSet + ResourceStrings.Get(696087);
                strCDataSet = strCDataSet + ResourceStrings.Get(696214);
                strCDataSet = strCDataSet + ResourceStrings.Get(696346);
                strCDataSet = strCDataSet + ResourceStrings.Get(704412);
                strCDataSet = strCDataSet + ResourceStrings.Get(704529);
                strCDataSet = strCDataSet + ResourceStrings.Get(696486);
                strCDataSet = strCDataSet + ResourceStrings.Get(704650);
                // The filter and condition text are adapted by replacing one resource fragment
                // with another before appending. The second query block below repeats this with
                // different replacements.
                strCDataSet = strCDataSet + SpanFilter.Replace(ResourceStrings.Get(28873), ResourceStrings.Get(282526));
                strCDataSet = strCDataSet + SpanCondition.Replace(ResourceStrings.Get(77725), ResourceStrings.Get(282465));
                strCDataSet = strCDataSet + SpanClause;
                // Doubling single quotes keeps a value like "it's" from ending the quoted literal
                // early: it becomes "it''s".
                strCDataSet = strCDataSet + (ResourceStrings.Get(696762) + strArray[BlobReader.ReadInt32(21480)].Replace("'", "''"));

                // The extra fragment is appended only depending on how the trimmed part compares
                // with an empty string. A blank or whitespace-only part is treated the same as "".
                if ((Operators.CompareString(strArray[BlobReader.ReadInt32(21484)].Trim(), "", BlobReader.ReadInt32(21488) != 0) == BlobReader.ReadInt32(21492) ? 1 : 0) == BlobReader.ReadInt32(21496))
                {
                    strCDataSet = strCDataSet + (ResourceStrings.Get(696910) + strArray[BlobReader.ReadInt32(21500)].Trim().Replace("'", "''"));
                }

                // Starts the second block. It follows the same shape as the first: fixed
                // fragments, adapted filter and condition, SpanClause, then a quoted value and an
                // optional extra fragment.
                strCDataSet = strCDataSet + ResourceStrings.Get(704790);
                strCDataSet = strCDataSet + ResourceStrings.Get(260326);
                strCDataSet = strCDataSet + ResourceStrings.Get(704909);
                strCDataSet = strCDataSet + ResourceStrings.Get(697269);
                strCDataSet = strCDataSet + ResourceStrings.Get(697421);
                strCDataSet = strCDataSet + ResourceStrings.Get(697538);
                strCDataSet = strCDataSet + ResourceStrings.Get(705123);
                strCDataSet = strCDataSet + ResourceStrings.Get(697750);
                strCDataSet = strCDataSet + ResourceStrings.Get(697904);
                strCDataSet = strCDataSet + ResourceStrings.Get(698027);
                strCDataSet = strCDataSet + ResourceStrings.Get(698154);
                strCDataSet = strCDataSet + ResourceStrings.Get(698286);
                strCDataSet = strCDataSet + ResourceStrings.Get(704412);
                strCDataSet = strCDataSet + ResourceStrings.Get(704529);
                strCDataSet = strCDataSet + ResourceStrings.Get(698422);
                strCDataSet = strCDataSet + ResourceStrings.Get(698554);
                strCDataSet = strCDataSet + ResourceStrings.Get(705253);
                strCDataSet = strCDataSet + SpanFilter.Replace(ResourceStrings.Get(28873), ResourceStrings.Get(312245));
                strCDataSet = strCDataSet + SpanCondition.Replace(ResourceStrings.Get(77725), ResourceStrings.Get(155229));
                strCDataSet = strCDataSet + SpanClause;
                strCDataSet = strCDataSet + (ResourceStrings.Get(698907) + strArray[BlobReader.ReadInt32(21504)].Replace("'", "''"));

                if ((Operators.CompareString(strArray[BlobReader.ReadInt32(21508)].Trim(), "", BlobReader.ReadInt32(21512) != 0) == BlobReader.ReadInt32(21516) ? 1 : 0) == BlobReader.ReadInt32(21520))
                    strCDataSet = strCDataSet + (ResourceStrings.Get(699051) + strArray[BlobReader.ReadInt32(21524)].Trim().Replace("'", "''"));

                strCDataSet = strCDataSet + ResourceStrings.Get(704790);
                strCDataSet = strCDataSet + ResourceStrings.Get(699270);
                strCDataSet = strCDataSet + ResourceStrings.Get(699914);
                strCDataSet = strCDataSet + ResourceStrings.Get(705389);
                strCDataSet = strCDataSet + ResourceStrings.Get(699427);
                strCDataSet = strCDataSet + ResourceStrings.Get(699476);
                // The closing numeric parameters go through Val as well, so non-numeric text here
                // becomes 0 rather than failing.
                strCDataSet = strCDataSet + (ResourceStrings.Get(705460) + Conversion.Val(strArray[BlobReader.ReadInt32(21528)]));
                strCDataSet = strCDataSet + (ResourceStrings.Get(705583) + Conversion.Val(strArray[BlobReader.ReadInt32(21532)]));
                strCDataSet = strCDataSet + (ResourceStrings.Get(699743) + Conversion.Val(strArray[BlobReader.ReadInt32(21536)]));
                strCDataSet = strCDataSet + ResourceStrings.Get(699830);

                // QueryText is also stored on the instance, so it reflects the last attempted load
                // even when the fill below fails.
                QueryText = string.Format(ResourceStrings.Get(674394), ProcedureName, FilterKey, FilterValue);

                // The SqlDataAdapter(string, string) constructor takes the assembled text as the
                // select command and QueryText as the connection string.
                object adapter = new SqlDataAdapter(strCDataSet, QueryText);
                object[] args = new object[BlobReader.ReadInt32(21540)];
                args[BlobReader.ReadInt32(21544)] = dt;
                bool[] copyBack = new bool[BlobReader.ReadInt32(21548)];
                copyBack[BlobReader.ReadInt32(21552)] = BlobReader.ReadInt32(21556) != 0;
                // The method is invoked late-bound with the table as its only argument. copyBack
                // lets the runtime report whether it wrote a by-reference value back into args.
                NewLateBinding.LateCall(adapter, null, ResourceStrings.Get(528419), args, null, null, copyBack, BlobReader.ReadInt32(21560) != 0);
                // The table is reassigned only on write-back. Otherwise dt stays the instance
                // created above, which the call can still have filled in place.
                if (copyBack[BlobReader.ReadInt32(21564)])
                    dt = (DataTable)Conversions.ChangeType(args[BlobReader.ReadInt32(21568)], typeof(DataTable));

                // The trimmed routing key is read only after the query succeeds, so a failure
                // leaves every table property unchanged.
                string tableKey = strArray[BlobReader.ReadInt32(21572)].Trim();

                // The chain stops at the first key that matches, so at most one property is set
                // per call. A key matching none of the branches leaves the filled table unassigned
                // and discarded.
                if (Operators.CompareString(tableKey, ResourceStrings.Get(577), BlobReader.ReadInt32(21576) != 0) == BlobReader.ReadInt32(21580))
                {
                    SummaryTable = dt;
                }
                else if (Operators.CompareString(tableKey, ResourceStrings.Get(570), BlobReader.ReadInt32(21584) != 0) == BlobReader.ReadInt32(21588))
                {
                    ChartTable = dt;
                }
                else if (Operators.CompareString(tableKey, ResourceStrings.Get(593), BlobReader.ReadInt32(21592) != 0) == BlobReader.ReadInt32(21596))
                {
                    AlertTable = dt;
                }
                else if (Operators.CompareString(tableKey, ResourceStrings.Get(602), BlobReader.ReadInt32(21600) != 0) == BlobReader.ReadInt32(21604))
                {
                    TrendTable2 = dt;
                }
                else if (Operators.CompareString(tableKey, ResourceStrings.Get(609), BlobReader.ReadInt32(21608) != 0) == BlobReader.ReadInt32(21612))
                {
                    ForecastTable = dt;
                }
                else if (Operators.CompareString(tableKey, ResourceStrings.Get(584), BlobReader.ReadInt32(21616) != 0) == BlobReader.ReadInt32(21620))
                {
                    HistoryTable = dt;
                }
                else if (Operators.CompareString(tableKey, ResourceStrings.Get(618), BlobReader.ReadInt32(21624) != 0) == BlobReader.ReadInt32(21628))
                {
                    ExceptionTable = dt;
                }
                else if (Operators.CompareString(tableKey, ResourceStrings.Get(531338), BlobReader.ReadInt32(21632) != 0) == BlobReader.ReadInt32(21636))
                {
                    DetailTable = dt;
                }
                else if (Operators.CompareString(tableKey, ResourceStrings.Get(531347), BlobReader.ReadInt32(21640) != 0) == BlobReader.ReadInt32(21644))
                {
                    ExportTable = dt;
                }
                else if (Operators.CompareString(tableKey, ResourceStrings.Get(531356), BlobReader.ReadInt32(21648) != 0) == BlobReader.ReadInt32(21652))
                {
                    ArchiveTable = dt;
                }
                else if (Operators.CompareString(tableKey, "", BlobReader.ReadInt32(21656) != 0) == BlobReader.ReadInt32(21660))
                {
                    // This last branch compares against an empty string, so a blank key can still
                    // route the result somewhere.
                    DefaultTable = dt;
                }
            }
            catch (Exception ex)
            {
                // Covers failures from splitting, indexing, query building, connecting and
                // filling. The message is prefixed and kept rather than rethrown, so callers must
                // check LastError.
                LastError = ResourceStrings.Get(705751) + ex.Message;
            }
        }

    }
}
