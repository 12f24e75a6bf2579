/*
 * Splits one delimited dashboard record into fields and builds a long query text from stored
 * resource fragments and those fields. It then passes a fresh DataTable to a method called by name
 * on an object obtained from that query. The record's fields supply numeric values, quoted text
 * values, two optional clauses and a key that picks which of the class's result-table fields
 * receives the filled table. The method writes QueryText and statusMessage as side effects. Any
 * exception raised inside the try block becomes a status message and does not reach the caller.
 */
#pragma warning disable 1591

using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsMangementDashbord : SpanCalculate
    {
        /// <summary>
        /// Every field position in the record comes from a stored integer, so the record layout and
        /// those indexes must agree, or the indexing inside the try block throws.
        /// </summary>
        private void ProcessDashboardRecord(string record)
        {
            string input = record;
            string[] parts;
            string query;
            System.Data.DataTable table;
            string periodKey;
            object[] arguments;
            bool[] copyBack;
            bool matches;
            // The separator array's length, the slot that is filled and the character code placed
            // in that slot all come from stored integers.
            char[] separators = CharArrays.Create(BlobReader.ReadInt32(21040));
            separators[BlobReader.ReadInt32(21044)] = (char)BlobReader.ReadInt32(21048);
            // Splitting and creating the table run before the try block, so a failure in either
            // goes to the caller and does not end up in statusMessage.
            parts = StringSplit.Call(input, separators);
            table = TableFactory.Invoke();
            try
            {
                // Cleared first so that a successful run leaves no message behind from an earlier
                // failed record.
                statusMessage = "";
                query = "";
                // Numeric fields pass through TextToDouble before they are joined to their
                // fragment, so the query gets the converted number and not the raw field text.
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.GetString(700004), TextToDouble.Invoke(parts[BlobReader.ReadInt32(21052)])));
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.GetString(700168), TextToDouble.Invoke(parts[BlobReader.ReadInt32(21056)])));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(694949));
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.GetString(695000), TextToDouble.Invoke(parts[BlobReader.ReadInt32(21060)])));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(700318));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(700448));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(700636));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(695553));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(695707));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(703067));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(700950));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(701144));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(695927));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(696087));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(696214));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(696346));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(701269));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(701399));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(701531));
                // The first block ends with the two filter templates combined with resource
                // fragments, then filterSuffix. The second block below has the same shape with
                // different fragments.
                query = StringConcat.Invoke(query, StringSlicer2.Call(filterTemplate1, ResourceStrings.GetString(28873), ResourceStrings.GetString(282526)));
                query = StringConcat.Invoke(query, StringSlicer2.Call(filterTemplate2, ResourceStrings.GetString(77725), ResourceStrings.GetString(282465)));
                query = StringConcat.Invoke(query, filterSuffix);
                // Doubling each single quote keeps a quote inside the field from closing a quoted
                // literal in the query text.
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.GetString(696762), parts[BlobReader.ReadInt32(21064)].Replace("'", "''")));
                // The trimmed field is compared with the empty string, with the comparison mode
                // and the expected results taken from stored integers. Only when this test holds
                // is the optional clause below appended; otherwise the query continues without it.
                matches = (StringComparer.Invoke(TextTrimmer.Call(parts[BlobReader.ReadInt32(21068)]), "", BlobReader.ReadInt32(21072) != 0) == BlobReader.ReadInt32(21076) ? 1 : 0) == BlobReader.ReadInt32(21080);
                if (matches)
                {
                    // The optional field is trimmed before its quotes are doubled, while the
                    // mandatory text field above is used untrimmed.
                    query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.GetString(696910), TextTrimmer.Call(parts[BlobReader.ReadInt32(21084)]).Replace("'", "''")));
                }
                query = StringConcat.Invoke(query, ResourceStrings.GetString(701667));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(260326));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(701799));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(697269));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(697421));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(697538));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(703237));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(700950));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(702092));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(697750));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(697904));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(698027));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(698154));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(698286));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(698422));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(702226));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(702351));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(702478));
                query = StringConcat.Invoke(query, StringSlicer2.Call(filterTemplate1, ResourceStrings.GetString(28873), ResourceStrings.GetString(312245)));
                query = StringConcat.Invoke(query, StringSlicer2.Call(filterTemplate2, ResourceStrings.GetString(77725), ResourceStrings.GetString(155229)));
                query = StringConcat.Invoke(query, filterSuffix);
                // This block's mandatory text field gets the same quote doubling as the first
                // block's.
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.GetString(698907), parts[BlobReader.ReadInt32(21088)].Replace("'", "''")));
                // Same optional-clause test as in the first block, applied to a different field.
                matches = (StringComparer.Invoke(TextTrimmer.Call(parts[BlobReader.ReadInt32(21092)]), "", BlobReader.ReadInt32(21096) != 0) == BlobReader.ReadInt32(21100) ? 1 : 0) == BlobReader.ReadInt32(21104);
                if (matches)
                {
                    query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.GetString(699051), TextTrimmer.Call(parts[BlobReader.ReadInt32(21108)]).Replace("'", "''")));
                }
                query = StringConcat.Invoke(query, ResourceStrings.GetString(702610));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(699270));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(699914));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(702737));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(699427));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(699476));
                // Three more numeric fields close the query, each converted the same way as the
                // leading ones.
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.GetString(702782), TextToDouble.Invoke(parts[BlobReader.ReadInt32(21112)])));
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.GetString(702903), TextToDouble.Invoke(parts[BlobReader.ReadInt32(21116)])));
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.GetString(699743), TextToDouble.Invoke(parts[BlobReader.ReadInt32(21120)])));
                query = StringConcat.Invoke(query, ResourceStrings.GetString(699830));
                // QueryText is stored on the instance before it is used, so it keeps this record's
                // value even if a later step fails.
                QueryText = DataRowQueries.Invoke(ResourceStrings.GetString(674394), ProcedureName, FilterKey, FilterValue);
                // The built query and QueryText together yield the object on which the named
                // method is invoked.
                object provider = ObjectValue.Invoke(RowValueReader.Invoke(query, QueryText));
                string methodName = ResourceStrings.GetString(528419);
                // The table created before the try block goes into the argument array, so the
                // called method receives that object.
                arguments = ObjectArrays.Create(BlobReader.ReadInt32(21124));
                arguments[BlobReader.ReadInt32(21128)] = table;
                // The flag array is sized and set from stored integers, running alongside the
                // argument array.
                copyBack = BoolArrays.Create(BlobReader.ReadInt32(21132));
                copyBack[BlobReader.ReadInt32(21136)] = BlobReader.ReadInt32(21140) != 0;
                // The method is resolved by name at run time. The flag array passed with the
                // arguments is checked afterwards to decide whether the argument slot is read
                // back.
                LateBoundCall.Invoke(provider, null, methodName, arguments, null, null, copyBack, BlobReader.ReadInt32(21144) != 0);
                if (copyBack[BlobReader.ReadInt32(21148)])
                {
                    // When the flag is set, the argument slot is converted back into a DataTable
                    // and replaces the local table. Otherwise the original table object is kept,
                    // with whatever the call did to it.
                    table = TableConverter.FromObject(ObjectToType.Invoke(ObjectValue.Invoke(arguments[BlobReader.ReadInt32(21152)]), ValueFormatter.Invoke(ContextProvider.GetToken())));
                }
                // The trimmed key field decides the destination. The branches are tried in order
                // and only the first match assigns, so a key that matches none of them leaves
                // every result-table field unchanged and the filled table is discarded.
                periodKey = TextTrimmer.Call(parts[BlobReader.ReadInt32(21156)]);
                if (StringComparer.Invoke(periodKey, ResourceStrings.GetString(577), BlobReader.ReadInt32(21160) != 0) == BlobReader.ReadInt32(21164))
                {
                    resultTable1 = table;
                }
                else if (StringComparer.Invoke(periodKey, ResourceStrings.GetString(570), BlobReader.ReadInt32(21168) != 0) == BlobReader.ReadInt32(21172))
                {
                    resultTable2 = table;
                }
                else if (StringComparer.Invoke(periodKey, ResourceStrings.GetString(593), BlobReader.ReadInt32(21176) != 0) == BlobReader.ReadInt32(21180))
                {
                    resultTable3 = table;
                }
                else if (StringComparer.Invoke(periodKey, ResourceStrings.GetString(602), BlobReader.ReadInt32(21184) != 0) == BlobReader.ReadInt32(21188))
                {
                    resultTable4 = table;
                }
                else if (StringComparer.Invoke(periodKey, ResourceStrings.GetString(609), BlobReader.ReadInt32(21192) != 0) == BlobReader.ReadInt32(21196))
                {
                    resultTable5 = table;
                }
                else if (StringComparer.Invoke(periodKey, ResourceStrings.GetString(584), BlobReader.ReadInt32(21200) != 0) == BlobReader.ReadInt32(21204))
                {
                    resultTable6 = table;
                }
                else if (StringComparer.Invoke(periodKey, ResourceStrings.GetString(618), BlobReader.ReadInt32(21208) != 0) == BlobReader.ReadInt32(21212))
                {
                    resultTable7 = table;
                }
                else if (StringComparer.Invoke(periodKey, ResourceStrings.GetString(531338), BlobReader.ReadInt32(21216) != 0) == BlobReader.ReadInt32(21220))
                {
                    resultTable8 = table;
                }
                else if (StringComparer.Invoke(periodKey, ResourceStrings.GetString(531347), BlobReader.ReadInt32(21224) != 0) == BlobReader.ReadInt32(21228))
                {
                    resultTable9 = table;
                }
                else if (StringComparer.Invoke(periodKey, ResourceStrings.GetString(531356), BlobReader.ReadInt32(21232) != 0) == BlobReader.ReadInt32(21236))
                {
                    resultTable10 = table;
                }
                else if (StringComparer.Invoke(periodKey, "", BlobReader.ReadInt32(21240) != 0) == BlobReader.ReadInt32(21244))
                {
                    emptyKeyTable = table;
                }
            }
            catch (System.Exception ee)
            {
                // The exception is recorded through ProjectErrorSetter, turned into statusMessage
                // with a resource prefix, and then cleared. The caller sees no exception, and
                // because the assignment is the last step in the try block, the result-table
                // fields keep the values they had before this record.
                ProjectErrorSetter.Invoke(ee);
                System.Exception ex;
                ex = ee;
                statusMessage = StringConcat.Invoke(ResourceStrings.GetString(703403), ErrorFormatter.Call(ex));
                ProjectErrorClearer.Invoke();
            }
        }
    }
}
