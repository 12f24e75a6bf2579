/*
 * Groups the rows of summaryRows and clientSpanRows into three key-indexed totals tables, then
 * stores renamed copies of several summary-wise and client-wise span tables in fields. For each
 * source row, the code looks up the row's key in the target table with Select. A match has the
 * row's amounts added to it, and a miss adds a new row, so each key ends with a single row of
 * sums. Cash amounts count only when positive, non-cash amounts are taken as they stand, and the
 * third numeric column holds their sum. Any exception ends the work and leaves only a message in
 * errorLog.
 */
using System;
using System.Data;
using System.Diagnostics;
using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsMangementDashbord : SpanCalculate
    {
        /// <summary>
        /// Each call starts from scratch, because all three totals tables are new objects, so
        /// nothing from an earlier call is carried over. summaryRows and clientSpanRows must be
        /// filled before the call. If either is null, the resulting exception goes to the catch
        /// block rather than to the caller.
        /// </summary>
        private void LoadSpanSummary()
        {
            // The same two accumulators serve every row and every branch, and they are reset
            // before each lookup so that one grouping's amounts cannot leak into the next.
            double allocatedCash = 0.0;
            double allocatedNonCash = 0.0;

            try
            {
                //--NSE futures
                nseFutureTable = new DataTable();
                // No type is given for this column, so DataTable makes it a string column. It is
                // the key column for the futures totals.
                nseFutureTable.Columns.Add(ResourceStrings.Get(536));
                nseFutureTable.Columns.Add(ResourceStrings.Get(994), typeof(double));
                nseFutureTable.Columns.Add(ResourceStrings.Get(1003), typeof(double));
                nseFutureTable.Columns.Add(ResourceStrings.Get(723248), typeof(double));
                nseFutureTable.Columns.Add(ResourceStrings.Get(156196));
                // With a primary key set, Rows.Add throws ConstraintException on a repeated key.
                // The Select check in the loops sends keys that already exist to the update path
                // instead.
                DataColumn[] keys1 = new DataColumn[1];
                keys1[0] = nseFutureTable.Columns[ResourceStrings.Get(536)];
                nseFutureTable.PrimaryKey = keys1;

                //--NSE options
                nseOptionTable = new DataTable();
                nseOptionTable.Columns.Add(ResourceStrings.Get(723259));
                nseOptionTable.Columns.Add(ResourceStrings.Get(994), typeof(double));
                nseOptionTable.Columns.Add(ResourceStrings.Get(1003), typeof(double));
                nseOptionTable.Columns.Add(ResourceStrings.Get(723248), typeof(double));
                DataColumn[] keys2 = new DataColumn[1];
                keys2[0] = nseOptionTable.Columns[ResourceStrings.Get(723259)];
                nseOptionTable.PrimaryKey = keys2;

                //--BSE
                bseTable = new DataTable();
                // Option and BSE keys are written with + "" so that the value is always a string
                // when the row is added.
                bseTable.Columns.Add(ResourceStrings.Get(723397), typeof(string));
                bseTable.Columns.Add(ResourceStrings.Get(994), typeof(double));
                bseTable.Columns.Add(ResourceStrings.Get(1003), typeof(double));
                bseTable.Columns.Add(ResourceStrings.Get(723248), typeof(double));
                DataColumn[] keys3 = new DataColumn[1];
                keys3[0] = bseTable.Columns[ResourceStrings.Get(723397)];
                bseTable.PrimaryKey = keys3;

                #region Summary Wise

                // If summaryRows has no rows, the loop does not run and both NSE tables stay
                // empty, but they are still named and copied below.
                for (int n = 0; n <= summaryRows.Rows.Count - 1; n++)
                {
                    DataRow summaryRow = summaryRows.Rows[n];

                    // The filter is built by joining a resource prefix, this row's value in the
                    // futures key column, and a resource suffix. Only the first match is used.
                    DataRow[] futureRows = nseFutureTable.Select(ResourceStrings.Get(723272) + summaryRow[ResourceStrings.Get(536)] + ResourceStrings.Get(945));
                    allocatedCash = 0.0;
                    allocatedNonCash = 0.0;
                    if (futureRows.Length > 0)
                    {
                        // IndexOf followed by Rows[index] reaches the same row object as
                        // futureRows[0].
                        int index = nseFutureTable.Rows.IndexOf(futureRows[0]);
                        allocatedCash = 0.0;
                        if (Convert.ToDouble(summaryRow[ResourceStrings.Get(994)]) > 0.0)
                            allocatedCash = Convert.ToDouble(summaryRow[ResourceStrings.Get(994)]);
                        // Non-cash is not clamped, so a negative value lowers both the non-cash
                        // total and the combined total.
                        allocatedNonCash = Convert.ToDouble(summaryRow[ResourceStrings.Get(1003)]);

                        DataRow target = nseFutureTable.Rows[index];
                        target[ResourceStrings.Get(994)] = Convert.ToDouble(target[ResourceStrings.Get(994)]) + allocatedCash;
                        target[ResourceStrings.Get(1003)] = Convert.ToDouble(target[ResourceStrings.Get(1003)]) + allocatedNonCash;
                        // Worked case: an existing row holds 100, 20, 120; a summary row with cash
                        // 40 and non-cash 10 turns it into 140, 30, 170.
                        target[ResourceStrings.Get(723248)] = Convert.ToDouble(target[ResourceStrings.Get(723248)]) + (allocatedCash + allocatedNonCash);
                    }
                    else
                    {
                        allocatedCash = 0.0;
                        if (Convert.ToDouble(summaryRow[ResourceStrings.Get(994)]) > 0.0)
                            allocatedCash = Convert.ToDouble(summaryRow[ResourceStrings.Get(994)]);
                        allocatedNonCash = Convert.ToDouble(summaryRow[ResourceStrings.Get(1003)]);
                        // The fifth column is copied from the first summary row for this key only
                        // when the row is created. Later rows with the same key do not change it.
                        nseFutureTable.Rows.Add(new object[]
                        {
                            summaryRow[ResourceStrings.Get(536)],
                            allocatedCash,
                            allocatedNonCash,
                            allocatedCash + allocatedNonCash,
                            summaryRow[ResourceStrings.Get(156196)]
                        });
                    }

                    // Options are grouped by a different summary column than futures, so rows that
                    // share one futures key can fall under different option keys, and the reverse.
                    DataRow[] optionRows = nseOptionTable.Select(ResourceStrings.Get(723289) + summaryRow[ResourceStrings.Get(156217)] + ResourceStrings.Get(945));
                    allocatedCash = 0.0;
                    allocatedNonCash = 0.0;
                    if (optionRows.Length > 0)
                    {
                        int index = nseOptionTable.Rows.IndexOf(optionRows[0]);
                        // As in the futures branch and the add branch below, only a positive cash
                        // figure is counted. A negative cash amount therefore adds 0 to an existing
                        // option total, and it is stored as zero when it starts a new row.
                        if (Convert.ToDouble(summaryRow[ResourceStrings.Get(994)]) > 0.0)
                            allocatedCash = Convert.ToDouble(summaryRow[ResourceStrings.Get(994)]);
                        allocatedNonCash = Convert.ToDouble(summaryRow[ResourceStrings.Get(1003)]);

                        DataRow target = nseOptionTable.Rows[index];
                        target[ResourceStrings.Get(994)] = Convert.ToDouble(target[ResourceStrings.Get(994)]) + allocatedCash;
                        target[ResourceStrings.Get(1003)] = Convert.ToDouble(target[ResourceStrings.Get(1003)]) + allocatedNonCash;
                        target[ResourceStrings.Get(723248)] = Convert.ToDouble(target[ResourceStrings.Get(723248)]) + (allocatedCash + allocatedNonCash);
                    }
                    else
                    {
                        allocatedCash = 0.0;
                        if (Convert.ToDouble(summaryRow[ResourceStrings.Get(994)]) > 0.0)
                            allocatedCash = Convert.ToDouble(summaryRow[ResourceStrings.Get(994)]);
                        allocatedNonCash = Convert.ToDouble(summaryRow[ResourceStrings.Get(1003)]);
                        nseOptionTable.Rows.Add(new object[]
                        {
                            summaryRow[ResourceStrings.Get(156217)] + "",
                            allocatedCash,
                            allocatedNonCash,
                            allocatedCash + allocatedNonCash
                        });
                    }
                }

                #endregion

                #region ClientWise

                // Same update-or-add pattern as the summary loop, applied to clientSpanRows and
                // the BSE key column.
                for (int s = 0; s <= clientSpanRows.Rows.Count - 1; s++)
                {
                    DataRow clientRow = clientSpanRows.Rows[s];

                    // The BSE table is fed only from clientSpanRows. Like the options branch, both
                    // the update path and the add path clamp negative cash to zero.
                    DataRow[] bseRows = bseTable.Select(ResourceStrings.Get(723978) + clientRow[ResourceStrings.Get(723397)] + ResourceStrings.Get(945));
                    allocatedCash = 0.0;
                    allocatedNonCash = 0.0;
                    if (bseRows.Length > 0)
                    {
                        int index = bseTable.Rows.IndexOf(bseRows[0]);
                        if (Convert.ToDouble(clientRow[ResourceStrings.Get(994)]) > 0.0)
                            allocatedCash = Convert.ToDouble(clientRow[ResourceStrings.Get(994)]);
                        allocatedNonCash = Convert.ToDouble(clientRow[ResourceStrings.Get(1003)]);

                        DataRow target = bseTable.Rows[index];
                        target[ResourceStrings.Get(994)] = Convert.ToDouble(target[ResourceStrings.Get(994)]) + allocatedCash;
                        target[ResourceStrings.Get(1003)] = Convert.ToDouble(target[ResourceStrings.Get(1003)]) + allocatedNonCash;
                        target[ResourceStrings.Get(723248)] = Convert.ToDouble(target[ResourceStrings.Get(723248)]) + (allocatedCash + allocatedNonCash);
                    }
                    else
                    {
                        allocatedCash = 0.0;
                        if (Convert.ToDouble(clientRow[ResourceStrings.Get(994)]) > 0.0)
                            allocatedCash = Convert.ToDouble(clientRow[ResourceStrings.Get(994)]);
                        allocatedNonCash = Convert.ToDouble(clientRow[ResourceStrings.Get(1003)]);
                        bseTable.Rows.Add(new object[]
                        {
                            clientRow[ResourceStrings.Get(723397)] + "",
                            allocatedCash,
                            allocatedNonCash,
                            allocatedCash + allocatedNonCash
                        });
                    }
                }

                #endregion

                // Names are assigned only after filling, so if the loops throw, these tables keep
                // their default empty names.
                nseFutureTable.TableName = ResourceStrings.Get(723311);
                nseOptionTable.TableName = ResourceStrings.Get(723354);
                bseTable.TableName = ResourceStrings.Get(723423);

                // DataTable.Copy gives a snapshot of schema and data. Later changes to the source
                // tables do not reach these fields, and renaming a copy leaves the source's name
                // untouched.
                nseFutureSpanKey = SummaryWiseSpanNSEF.Copy();
                nseFutureSpanKey.TableName = ResourceStrings.Get(723464);
                nseCallSpanKey = SummaryWiseSpanNSEC.Copy();
                nseCallSpanKey.TableName = ResourceStrings.Get(723507);
                mcxFutureSpanKey = SummaryWiseSpanMCX.Copy();
                mcxFutureSpanKey.TableName = ResourceStrings.Get(723550);
                mcxCallSpanKey = SummaryWiseSpanMCXC.Copy();
                mcxCallSpanKey.TableName = ResourceStrings.Get(723591);
                ncdexSpanKey = SummaryWiseSpanNCDX.Copy();
                ncdexSpanKey.TableName = ResourceStrings.Get(723634);
                bseFutureSpanKey = SummaryWiseSpanBSEF.Copy();
                bseFutureSpanKey.TableName = ResourceStrings.Get(723677);
                bseCallSpanKey = SummaryWiseSpanBSEC.Copy();
                bseCallSpanKey.TableName = ResourceStrings.Get(723720);
                // This copies the raw summaryRows, not the grouped totals built above.
                summaryOptionSpanKey = summaryRows.Copy();
                summaryOptionSpanKey.TableName = ResourceStrings.Get(723763);

                // There is no client-wise NSE futures copy in this list; the client-wise copies
                // start with the NSE call table.
                clientNseCallKey = ClientWiseSpanNSEC.Copy();
                clientNseCallKey.TableName = ResourceStrings.Get(723794);
                clientMcxFutureKey = ClientWiseSpanMCX.Copy();
                clientMcxFutureKey.TableName = ResourceStrings.Get(723825);
                clientMcxCallKey = ClientWiseSpanMCXC.Copy();
                clientMcxCallKey.TableName = ResourceStrings.Get(723854);
                clientNcdexKey = ClientWiseSpanNCDX.Copy();
                clientNcdexKey.TableName = ResourceStrings.Get(723885);
                clientBseFutureKey = ClientWiseSpanBSEF.Copy();
                clientBseFutureKey.TableName = ResourceStrings.Get(723916);
                clientBseCallKey = ClientWiseSpanBSEC.Copy();
                clientBseCallKey.TableName = ResourceStrings.Get(723947);
            }
            catch (Exception ex)
            {
                // A frame list built from the exception runs from the throw point outward, so its
                // last frame belongs to this method.
                StackTrace trace = new StackTrace(ex, true);
                // GetFileLineNumber returns 0 when no symbol file is available, so the logged line
                // number may be 0.
                int lineNumber = trace.GetFrame(trace.FrameCount - 1).GetFileLineNumber();
                // The exception is not rethrown. Tables may be left partly filled, and copy fields
                // not yet reached keep whatever value they held before the call.
                errorLog = string.Concat(new string[]
                {
                    ResourceStrings.Get(36838),
                    ex.Message,
                    ResourceStrings.Get(36883),
                    DateTime.Now.ToString(),
                    ResourceStrings.Get(36906),
                    lineNumber.ToString()
                });
            }
        }
    }
}
