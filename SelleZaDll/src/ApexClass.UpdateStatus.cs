/*
 * Reads the current date into CheckedAt by running one query, then builds a second query around
 * that date and sets StartDate and EndDate from the rows it returns. Both queries go through
 * ReportQueryRunner with the instance's serverName, databaseName and userName, and report failure
 * through a ref error string. A matching error text stops the method early and copies that text to
 * errorMessage. Exceptions go to errorMessage as well, so callers must check it after calling.
 */
using System;
using System.Data;
using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public abstract partial class ApexClass : RkDataConnect
    {
        internal void UpdateStatus()
        {
            string sSql;
            // This starting table is replaced by the result of each query.
            DataTable oTable = TableFactory.Invoke();
            string sError;
            DateTime dCurrDate;
            try
            {
                sSql = "";
                sSql = StringConcat.Invoke(sSql, ResourceStrings.Get(38245));
                sSql = StringConcat.Invoke(sSql, ResourceStrings.Get(38356));
                sError = string.Empty;
                // sError is emptied before each run so that an earlier message cannot trigger the
                // check below.
                oTable = ReportQueryRunner.Call(this, sSql, serverName, databaseName, userName, ref sError);
                // A slice of sError is compared with a resource string; on a match the method
                // returns, leaving CheckedAt, StartDate and EndDate unchanged.
                bool bFlag = (ComparisonHelper.Invoke(StringSlicer.Call(sError, BlobReader.ReadInt32(2488), BlobReader.ReadInt32(2492)), ResourceStrings.Get(1031), BlobReader.ReadInt32(2496) != 0) == BlobReader.ReadInt32(2500) ? 1 : 0) == BlobReader.ReadInt32(2504);
                if (bFlag)
                {
                    errorMessage = sError;
                    return;
                }

                // One field of the first result is parsed with a format and culture taken from
                // resource strings; text that does not parse throws and is handled by the catch
                // block.
                dCurrDate = DateParser.Invoke(ObjectToString.Invoke(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(oTable), BlobReader.ReadInt32(2508)), BlobReader.ReadInt32(2512))), ResourceStrings.Get(507), CultureResolver.Invoke(ResourceStrings.Get(1041)));
                CheckedAt = dCurrDate;
                sSql = "";
                sSql = StringConcat.Invoke(sSql, ResourceStrings.Get(38379));
                sSql = StringConcat.Invoke(sSql, ResourceStrings.Get(38456));
                sSql = StringConcat.Invoke(sSql, ResourceStrings.Get(38666));
                // CheckedAt is written into the SQL text, so it must be set before this query is
                // built.
                sSql = StringConcat.Invoke(sSql, ObjectTextConcat.Invoke(ResourceStrings.Get(38743), CheckedAt));
                sSql = StringConcat.Invoke(sSql, ResourceStrings.Get(38905));
                sSql = StringConcat.Invoke(sSql, ResourceStrings.Get(38986));
                sError = string.Empty;
                oTable = ReportQueryRunner.Call(this, sSql, serverName, databaseName, userName, ref sError);
                bFlag = (ComparisonHelper.Invoke(StringSlicer.Call(sError, BlobReader.ReadInt32(2516), BlobReader.ReadInt32(2520)), ResourceStrings.Get(1031), BlobReader.ReadInt32(2524) != 0) == BlobReader.ReadInt32(2528) ? 1 : 0) == BlobReader.ReadInt32(2532);
                if (bFlag)
                {
                    errorMessage = sError;
                    return;
                }

                // With too few rows, the else branch sets both dates from CheckedAt instead.
                bFlag = RowCounter.Call(TableRows.Call(oTable)) > BlobReader.ReadInt32(2536);
                if (bFlag)
                {
                    // When the flag column of the indexed entry matches, its date becomes
                    // StartDate; otherwise StartDate falls back to CheckedAt and that entry's date
                    // becomes EndDate.
                    bool bMatch = ObjectsEqual.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(oTable), BlobReader.ReadInt32(2540)), ResourceStrings.Get(39067)), BlobReader.ReadInt32(2544), BlobReader.ReadInt32(2548) != 0);
                    if (bMatch)
                        StartDate = DateConverter.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(oTable), BlobReader.ReadInt32(2552)), ResourceStrings.Get(39092))); else
                    {
                        // CheckedAt is turned into text and parsed back into a date.
                        StartDate = TextToDate.Invoke(DateFormatter.Invoke(ref CheckedAt, ResourceStrings.Get(400)));
                        EndDate = DateConverter.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(oTable), BlobReader.ReadInt32(2556)), ResourceStrings.Get(39092)));
                    }

                    // A second entry, if present, decides EndDate and overwrites any value set
                    // above.
                    bMatch = RowCounter.Call(TableRows.Call(oTable)) > BlobReader.ReadInt32(2560);
                    if (bMatch)
                    {
                        bFlag = ObjectsEqual.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(oTable), BlobReader.ReadInt32(2564)), ResourceStrings.Get(39067)), BlobReader.ReadInt32(2568), BlobReader.ReadInt32(2572) != 0);
                        if (bFlag)
                            EndDate = DateConverter.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(oTable), BlobReader.ReadInt32(2576)), ResourceStrings.Get(39092))); else
                        {
                            EndDate = TextToDate.Invoke(DateFormatter.Invoke(ref CheckedAt, ResourceStrings.Get(400)));
                        }
                    }

                }
                else
                {
                    StartDate = TextToDate.Invoke(DateFormatter.Invoke(ref CheckedAt, ResourceStrings.Get(400)));
                    EndDate = TextToDate.Invoke(DateFormatter.Invoke(ref CheckedAt, ResourceStrings.Get(400)));
                }

            }
            catch (Exception err)
            {
                // Fields assigned before the exception keep their values; errorMessage gets a
                // resource prefix plus the formatted exception.
                ProjectErrorSetter.Invoke(err);
                errorMessage = StringConcat.Invoke(ResourceStrings.Get(1036), ExceptionMessageFormatter.Call(err));
                ProjectErrorClearer.Invoke();
            }

        }
    }

}
