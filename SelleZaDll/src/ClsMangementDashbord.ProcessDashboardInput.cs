/*
 * Turns one delimited input line into a query string and a procedure-call string, runs them
 * through RowValueReader, and files the resulting DataTable under one of eleven segment table
 * fields. The input is split into fields, and each field is picked by a position read from
 * BlobReader. Numeric fields are normalized to double and then rendered back to text. Text fields
 * have their single quotes doubled before being inserted between fixed fragments. The instance
 * fields firstFilterText, secondFilterText, extraFilterText, ProcedureName, FilterKey and
 * FilterValue are read as they stand when the method runs. Failures are caught and reported
 * through ScripsTrunOverErrorMessage rather than thrown.
 */
using System;
using System.Data;
using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsMangementDashbord : SpanCalculate
    {
        private void ProcessDashboardInput(string inputText)
        {
            bool isFlagSet;
            string[] fields;
            string query;
            object dataSource;
            DataTable resultTable;
            try
            {
                // Clearing the message first means a caller checking it after this call sees only
                // this run's error, not one left over from an earlier call.
                ScripsTrunOverErrorMessage = "";
                query = "";
                // The separator array's size, the slot that is filled and that slot's character
                // all come from BlobReader, so the split rule lives in that table rather than
                // here.
                char[] separators = CharArrays.Create(BlobReader.ReadInt32(19932));
                separators[BlobReader.ReadInt32(19936)] = (char)BlobReader.ReadInt32(19940);
                // Every later field access indexes into this array at a position from BlobReader.
                // If the input has fewer fields than a position needs, the array index throws, and
                // the catch block at the end handles it.
                fields = StringSplit.Split(inputText, separators);
                // The parsed flag is used twice, at the two branch points below, so both halves of
                // the query see the same value.
                isFlagSet = TextToBoolean.ToBoolean(fields[BlobReader.ReadInt32(19944)]);
                resultTable = TableFactory.Create();

                query = "";
                // Passing the field through TextToDouble.Normalize and ValueToString.ToText puts a
                // numeric rendering into the query instead of the raw text the user typed.
                query = StringFormatter.Concat(query, ResourceStrings.Get(684081), ValueToString.ToText(TextToDouble.Normalize(fields[BlobReader.ReadInt32(19948)])), ResourceStrings.Get(690317));
                query = StringFormatter.Concat(query, ResourceStrings.Get(690418), ValueToString.ToText(TextToDouble.Normalize(fields[BlobReader.ReadInt32(19952)])), ResourceStrings.Get(690465));
                query = StringConcat.Concat(query, ResourceStrings.Get(684409));
                query = StringFormatter.Concat(query, ResourceStrings.Get(684549), ValueToString.ToText(TextToDouble.Normalize(fields[BlobReader.ReadInt32(19956)])), ResourceStrings.Get(684594));
                query = StringConcat.Concat(query, ResourceStrings.Get(690564));
                query = StringConcat.Concat(query, ResourceStrings.Get(690772));
                query = StringConcat.Concat(query, ResourceStrings.Get(691062));

                string[] queryParts;
                object[] callArguments;
                bool[] copyBack;
                string segment;
                // The bool is turned into 0 or 1 so it can be compared with a number taken from
                // the table.
                bool matches = (isFlagSet ? 1 : 0) == BlobReader.ReadInt32(19960);
                if (matches)
                {
                    query = StringConcat.Concat(query, ResourceStrings.Get(685307));
                }
                else
                {
                    query = StringConcat.Concat(query, ResourceStrings.Get(685307));
                }

                query = StringConcat.Concat(query, ResourceStrings.Get(685551));
                query = StringConcat.Concat(query, ResourceStrings.Get(691294));
                query = StringConcat.Concat(query, ResourceStrings.Get(691442));
                query = StringConcat.Concat(query, ResourceStrings.Get(691543));
                query = StringConcat.Concat(query, ResourceStrings.Get(691632));
                query = StringConcat.Concat(query, ResourceStrings.Get(691729));
                query = StringConcat.Concat(query, ResourceStrings.Get(691800));
                query = StringConcat.Concat(query, ResourceStrings.Get(685861));
                query = StringConcat.Concat(query, ResourceStrings.Get(686037));
                query = StringConcat.Concat(query, ResourceStrings.Get(691923));
                query = StringConcat.Concat(query, ResourceStrings.Get(692107));

                // This is an exact double equality between the normalized field and a stored
                // double. Only a field that normalizes to exactly that value adds the optional
                // clause.
                matches = TextToDouble.Normalize(fields[BlobReader.ReadInt32(19964)]) == BlobReader.ReadDouble(19968);
                if (matches)
                {
                    query = StringConcat.Concat(query, ResourceStrings.Get(677004));
                }

                matches = TextToDouble.Normalize(fields[BlobReader.ReadInt32(19976)]) == BlobReader.ReadDouble(19980);
                if (matches)
                {
                    query = StringConcat.Concat(query, ResourceStrings.Get(692287));
                }

                // The shared filter texts are added with a substring replaced, and the replacement
                // differs from the one used in the second half. The same filter source can
                // therefore be adapted to each half of the query.
                query = StringConcat.Concat(query, StringSlicer2.Replace(firstFilterText, ResourceStrings.Get(28873), ResourceStrings.Get(686581)));
                query = StringConcat.Concat(query, StringSlicer2.Replace(secondFilterText, ResourceStrings.Get(77725), ResourceStrings.Get(686648)));
                query = StringConcat.Concat(query, extraFilterText);
                // Each single quote is doubled so that a quote inside the value cannot end the
                // surrounding quoted literal early.
                query = StringFormatter.Concat(query, ResourceStrings.Get(686709), fields[BlobReader.ReadInt32(19988)].Replace("'", "''"), ResourceStrings.Get(160705));
                query = StringConcat.Concat(query, ResourceStrings.Get(692402));
                query = StringConcat.Concat(query, ResourceStrings.Get(692560));

                // The trimmed field is compared with an empty literal, and the comparison's case
                // flag comes from the table. The numeric result is then mapped through two table
                // values to decide whether the extra clause is added.
                matches = (Core.StringComparer.Compare(TextTrimmer.Trim(fields[BlobReader.ReadInt32(19992)]), "", BlobReader.ReadInt32(19996) != 0) == BlobReader.ReadInt32(20000) ? 1 : 0) == BlobReader.ReadInt32(20004);
                if (matches)
                {
                    query = StringFormatter.Concat(query, ResourceStrings.Get(686861), TextTrimmer.Trim(fields[BlobReader.ReadInt32(20008)].Replace("'", "''")), ResourceStrings.Get(59389));
                }

                query = StringConcat.Concat(query, ResourceStrings.Get(692722));
                query = StringConcat.Concat(query, ResourceStrings.Get(140726));
                query = StringConcat.Concat(query, ResourceStrings.Get(692843));
                query = StringConcat.Concat(query, ResourceStrings.Get(692987));

                // When the flag matches, one fragment is appended. Otherwise a four-fragment block
                // is appended, so the flag changes the shape of this part of the query.
                matches = (isFlagSet ? 1 : 0) == BlobReader.ReadInt32(20012);
                if (matches)
                {
                    query = StringConcat.Concat(query, ResourceStrings.Get(687301));
                }
                else
                {
                    query = StringConcat.Concat(query, ResourceStrings.Get(687559));
                    query = StringConcat.Concat(query, ResourceStrings.Get(678080));
                    query = StringConcat.Concat(query, ResourceStrings.Get(687827));
                    query = StringConcat.Concat(query, ResourceStrings.Get(688073));
                }

                query = StringConcat.Concat(query, ResourceStrings.Get(688205));
                query = StringConcat.Concat(query, ResourceStrings.Get(693108));
                query = StringConcat.Concat(query, ResourceStrings.Get(693250));
                query = StringConcat.Concat(query, ResourceStrings.Get(693341));
                query = StringConcat.Concat(query, ResourceStrings.Get(693466));
                query = StringConcat.Concat(query, ResourceStrings.Get(693551));
                query = StringConcat.Concat(query, ResourceStrings.Get(693610));
                query = StringConcat.Concat(query, ResourceStrings.Get(688513));
                query = StringConcat.Concat(query, ResourceStrings.Get(688685));
                query = StringConcat.Concat(query, ResourceStrings.Get(688861));
                query = StringConcat.Concat(query, ResourceStrings.Get(689041));

                // The second half repeats the optional-clause checks of the first half, using its
                // own field positions and stored doubles. A field can therefore switch a clause on
                // in one half and not the other.
                matches = TextToDouble.Normalize(fields[BlobReader.ReadInt32(20016)]) == BlobReader.ReadDouble(20020);
                if (matches)
                {
                    query = StringConcat.Concat(query, ResourceStrings.Get(693721));
                }

                matches = TextToDouble.Normalize(fields[BlobReader.ReadInt32(20028)]) == BlobReader.ReadDouble(20032);
                if (matches)
                {
                    query = StringConcat.Concat(query, ResourceStrings.Get(692287));
                }

                query = StringConcat.Concat(query, StringSlicer2.Replace(firstFilterText, ResourceStrings.Get(28873), ResourceStrings.Get(689217)));
                query = StringConcat.Concat(query, StringSlicer2.Replace(secondFilterText, ResourceStrings.Get(77725), ResourceStrings.Get(689280)));
                query = StringConcat.Concat(query, extraFilterText);
                query = StringFormatter.Concat(query, ResourceStrings.Get(689337), fields[BlobReader.ReadInt32(20040)].Replace("'", "''"), ResourceStrings.Get(160705));
                query = StringConcat.Concat(query, ResourceStrings.Get(693830));
                query = StringConcat.Concat(query, ResourceStrings.Get(693988));

                matches = (Core.StringComparer.Compare(TextTrimmer.Trim(fields[BlobReader.ReadInt32(20044)]), "", BlobReader.ReadInt32(20048) != 0) == BlobReader.ReadInt32(20052) ? 1 : 0) == BlobReader.ReadInt32(20056);
                if (matches)
                {
                    query = StringFormatter.Concat(query, ResourceStrings.Get(689485), TextTrimmer.Trim(fields[BlobReader.ReadInt32(20060)].Replace("'", "''")), ResourceStrings.Get(59389));
                }

                query = StringConcat.Concat(query, ResourceStrings.Get(694152));
                query = StringConcat.Concat(query, ResourceStrings.Get(694269));
                query = StringConcat.Concat(query, ResourceStrings.Get(694342));
                query = StringConcat.Concat(query, ResourceStrings.Get(689847));
                query = StringFormatter.Concat(query, ResourceStrings.Get(689926), ValueToString.ToText(TextToDouble.Normalize(fields[BlobReader.ReadInt32(20064)])), ResourceStrings.Get(694409));
                query = StringFormatter.Concat(query, ResourceStrings.Get(684549), ValueToString.ToText(TextToDouble.Normalize(fields[BlobReader.ReadInt32(20068)])), ResourceStrings.Get(694482));
                query = StringFormatter.Concat(query, ResourceStrings.Get(690064), ValueToString.ToText(TextToDouble.Normalize(fields[BlobReader.ReadInt32(20072)])), ResourceStrings.Get(690202));
                query = StringConcat.Concat(query, ResourceStrings.Get(694553));

                // QueryText is built by joining fixed fragments placed between ProcedureName,
                // FilterKey and FilterValue. It is stored on the instance as well as passed on
                // with the query.
                queryParts = StringArrayFactory.Create(BlobReader.ReadInt32(20076));
                queryParts[BlobReader.ReadInt32(20080)] = ResourceStrings.Get(683763);
                queryParts[BlobReader.ReadInt32(20084)] = ProcedureName;
                queryParts[BlobReader.ReadInt32(20088)] = ResourceStrings.Get(683788);
                queryParts[BlobReader.ReadInt32(20092)] = FilterKey;
                queryParts[BlobReader.ReadInt32(20096)] = ResourceStrings.Get(683807);
                queryParts[BlobReader.ReadInt32(20100)] = FilterValue;
                queryParts[BlobReader.ReadInt32(20104)] = ResourceStrings.Get(683828);
                QueryText = StringJoiner.Join(queryParts);

                // The result of RowValueReader.Read is unwrapped into an object that is only
                // reached through late binding.
                dataSource = ObjectValue.GetValue(RowValueReader.Read(query, QueryText));
                string methodName = ResourceStrings.Get(528419);
                // resultTable is passed inside the argument array together with a parallel
                // copyBack flag array. This lets the late-bound method's change to that argument
                // be read back afterwards.
                callArguments = ObjectArrays.Create(BlobReader.ReadInt32(20108));
                callArguments[BlobReader.ReadInt32(20112)] = resultTable;
                copyBack = BoolArrays.Create(BlobReader.ReadInt32(20116));
                copyBack[BlobReader.ReadInt32(20120)] = BlobReader.ReadInt32(20124) != 0;
                LateBoundCall.LateCall(dataSource, null, methodName, callArguments, null, null, copyBack, BlobReader.ReadInt32(20128) != 0);
                if (copyBack[BlobReader.ReadInt32(20132)])
                {
                    resultTable = TableConverter.ToDataTable(ObjectToType.ChangeType(ObjectValue.GetValue(callArguments[BlobReader.ReadInt32(20136)]), ValueFormatter.GetTypeFromHandle(ContextProvider.GetTableTypeHandle())));
                }

                // The trimmed segment field selects which stored table receives the result, and
                // the first comparison that matches wins. If none matches, no segment field is
                // assigned and the fetched table is dropped.
                segment = TextTrimmer.Trim(fields[BlobReader.ReadInt32(20140)]);
                if (Core.StringComparer.Compare(segment, ResourceStrings.Get(577), BlobReader.ReadInt32(20144) != 0) == BlobReader.ReadInt32(20148))
                {
                    segmentTable1 = resultTable;
                }
                else if (Core.StringComparer.Compare(segment, ResourceStrings.Get(570), BlobReader.ReadInt32(20152) != 0) == BlobReader.ReadInt32(20156))
                {
                    segmentTable2 = resultTable;
                }
                else if (Core.StringComparer.Compare(segment, ResourceStrings.Get(593), BlobReader.ReadInt32(20160) != 0) == BlobReader.ReadInt32(20164))
                {
                    segmentTable3 = resultTable;
                }
                else if (Core.StringComparer.Compare(segment, ResourceStrings.Get(602), BlobReader.ReadInt32(20168) != 0) == BlobReader.ReadInt32(20172))
                {
                    segmentTable4 = resultTable;
                }
                else if (Core.StringComparer.Compare(segment, ResourceStrings.Get(609), BlobReader.ReadInt32(20176) != 0) == BlobReader.ReadInt32(20180))
                {
                    segmentTable5 = resultTable;
                }
                else if (Core.StringComparer.Compare(segment, ResourceStrings.Get(584), BlobReader.ReadInt32(20184) != 0) == BlobReader.ReadInt32(20188))
                {
                    segmentTable6 = resultTable;
                }
                else if (Core.StringComparer.Compare(segment, ResourceStrings.Get(618), BlobReader.ReadInt32(20192) != 0) == BlobReader.ReadInt32(20196))
                {
                    segmentTable7 = resultTable;
                }
                else if (Core.StringComparer.Compare(segment, ResourceStrings.Get(531338), BlobReader.ReadInt32(20200) != 0) == BlobReader.ReadInt32(20204))
                {
                    segmentTable8 = resultTable;
                }
                else if (Core.StringComparer.Compare(segment, ResourceStrings.Get(531347), BlobReader.ReadInt32(20208) != 0) == BlobReader.ReadInt32(20212))
                {
                    segmentTable9 = resultTable;
                }
                else if (Core.StringComparer.Compare(segment, ResourceStrings.Get(531356), BlobReader.ReadInt32(20216) != 0) == BlobReader.ReadInt32(20220))
                {
                    segmentTable10 = resultTable;
                }
                else if (Core.StringComparer.Compare(segment, "", BlobReader.ReadInt32(20224) != 0) == BlobReader.ReadInt32(20228))
                {
                    // The last branch compares with an empty literal, using the same table-driven
                    // case flag and expected result as the branches above.
                    segmentTable11 = resultTable;
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded, turned into a prefixed message, and the recorded
                // error is then cleared. Nothing is rethrown, so callers have to inspect
                // ScripsTrunOverErrorMessage to learn that the call failed.
                ProjectErrorSetter.SetError(ex);
                ScripsTrunOverErrorMessage = StringConcat.Concat(ResourceStrings.Get(694594), ErrorFormatter.GetMessage(ex));
                ProjectErrorClearer.ClearError();
            }
        }
    }
}
