/*
 * Computes per-position margin and mark-to-market figures from four database result sets and
 * appends them to the class's summary and client tables. Each result set is loaded the same way: a
 * query is assembled from resource fragments and the class's filter fields, an adapter object is
 * made from it and one shared connection string, a method on it is called by name to fill a fresh
 * DataTable, and a second method is called by name before the adapter is dropped. The settings
 * table, loaded first, decides optional query clauses and later the margin rate and a margin
 * override. Positions are then walked in groups that share one key, and each group member is
 * matched to a contract row for its price and to a margin row for its rate. Any exception is
 * caught and turned into a message in pendingNoticeI, which is cleared on entry, so callers read
 * that field instead of catching.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public abstract partial class SpanCalculate : ApexClass
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Input comes from the pendingNotice fields and
        /// the condition fields, and output goes to the two source tables and pendingNoticeI.
        /// lastRefreshTime is passed by reference to DateFormatter everywhere, so one value stamps
        /// every query and every summary row unless that helper changes it.
        /// </summary>
        private void CalculateSpanRows()
        {
            // clientCodes is a local working copy. Later steps wrap it in extra text, and
            // reassigning the local leaves pendingNoticeD itself unchanged.
            string clientCodes = pendingNoticeD;
            // A run that finishes without an exception leaves this empty, because only the catch
            // block below writes it again. An empty value after the call therefore means the whole
            // method completed.
            pendingNoticeI = "";
            try
            {
                char[] separators;
                string query = "";
                // settingTable is loaded before every other query because cells from one of its
                // rows pick optional clauses for the position query and, inside the main loop, the
                // margin rate and the margin override.
                DataTable settingTable = TableFactory.Invoke();
                // The settings query is built from three fixed fragments only. None of the filter
                // fields or client codes feed into it.
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(991496));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1196919));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(991713));
                // The connection string is built once from pendingNoticeC, pendingNoticeA and
                // pendingNoticeB. All four loads reuse it, so every result set comes from the same
                // source.
                string connectionString = DataRowQueries.Invoke(ResourceStrings.Lookup(1152051), pendingNoticeC, pendingNoticeA, pendingNoticeB);

                // The adapter is made from the query text plus the connection string and is held
                // as object. Its methods are reached only through the late-bound calls below.
                object adapter = ObjectValue.Invoke(RowValueReader.Invoke(query, connectionString));
                // The fill target travels in an object array with the table placed in one slot.
                // Passing it this way lets the late-bound callee hand back a different table in
                // that slot.
                object[] fillArguments = ObjectArrays.Create(BlobReader.ReadInt32(57260));
                fillArguments[BlobReader.ReadInt32(57264)] = settingTable;
                // copyBack tells the late-bound call which argument slots may be written back. The
                // flag for the table slot is set from a stored value.
                bool[] copyBack = BoolArrays.Create(BlobReader.ReadInt32(57268));
                copyBack[BlobReader.ReadInt32(57272)] = BlobReader.ReadInt32(57276) != 0;
                // Invokes a method, named by a resource string, on the adapter with the argument
                // array. Its return value is discarded; only the table in the argument slot is
                // used afterwards.
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Lookup(528419), fillArguments, null, null, copyBack, BlobReader.ReadInt32(57280) != 0);
                // If the copy-back flag is set after the call, the slot's current value is
                // converted back to a DataTable and replaces settingTable. Otherwise the table
                // object that was passed in is kept.
                if (copyBack[BlobReader.ReadInt32(57284)])
                {
                    settingTable = TableConverter.Convert(ObjectToType.Invoke(ObjectValue.Invoke(fillArguments[BlobReader.ReadInt32(57288)]), ValueFormatter.Invoke(ContextProvider.Current())));
                }
                // A second method, also named by a resource string, is called on the adapter with
                // an argument array of stored length. The reference is then replaced by
                // NullHolder.Value. The same fill, copy-back and call-then-drop sequence ends each
                // of the four loads, so the next load always builds a new adapter.
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Lookup(1152162), ObjectArrays.Create(BlobReader.ReadInt32(57292)), null, null, null, BlobReader.ReadInt32(57296) != 0);
                adapter = NullHolder.Value;

                // pendingNoticeL is compared with a resource string, and the result is mapped
                // through stored values to choose one of two query shapes. The first branch builds
                // one query part; the else branch builds two parts that carry the same filters
                // twice.
                if ((Core.StringComparer.Invoke(pendingNoticeL, ResourceStrings.Lookup(1152284), BlobReader.ReadInt32(57300) != 0) == BlobReader.ReadInt32(57304) ? 1 : 0) == BlobReader.ReadInt32(57308))
                {
                    // The first shape's body is twelve fixed fragments, followed by a date clause
                    // whose closing fragment differs from the one used everywhere else in this
                    // method.
                    query = "";
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1191960));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1192154));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1192251));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1192364));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197081));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197301));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197471));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197566));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1193098));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197681));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197823));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1194936));
                    // The date clause places lastRefreshTime, formatted with a resource pattern,
                    // between an opening fragment and a closing fragment.
                    query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1195165), DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507)), ResourceStrings.Lookup(769230));
                    // A second date clause is added in two cases: when the settings table has no
                    // more rows than the stored threshold, or when it has more rows and the chosen
                    // settings cell matches a resource string. If the cell exists but does not
                    // match, the clause is left out.
                    if (RowCounter.Get(TableRows.Get(settingTable)) > BlobReader.ReadInt32(57312))
                    {
                        // The cell is read by row index and column index, and the match uses the
                        // comparer with a case flag read from storage.
                        if (Core.StringComparer.Invoke(CellValueReader.Get(RowFieldReader.Get(ColumnAccessor.Get(TableRows.Get(settingTable), BlobReader.ReadInt32(57316)), BlobReader.ReadInt32(57320))), ResourceStrings.Lookup(372502), BlobReader.ReadInt32(57324) != 0) == BlobReader.ReadInt32(57328))
                        {
                            query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1193783), DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507)), ResourceStrings.Lookup(610129));
                        }
                    }
                    else
                    {
                        query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1193783), DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507)), ResourceStrings.Lookup(610129));
                    }
                    // filterCondition is appended after a fixed fragment without any wrapping, so
                    // whatever text it holds goes straight into the query.
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197965));
                    query = StringConcat.Invoke(query, filterCondition);
                    // The comparison of the trimmed extraCondition with the empty string decides
                    // whether it is added. What gets added is the untrimmed value, passed through
                    // StringSlicer2 with two resource strings.
                    if ((Core.StringComparer.Invoke(TextTrimmer.Get(extraCondition), "", BlobReader.ReadInt32(57332) != 0) == BlobReader.ReadInt32(57336) ? 1 : 0) == BlobReader.ReadInt32(57340))
                    {
                        query = StringConcat.Invoke(query, StringSlicer2.Get(extraCondition, ResourceStrings.Lookup(77725), ResourceStrings.Lookup(174002)));
                    }
                    // segmentCondition has no emptiness check and is added every time, passed
                    // through StringSlicer2 with its own pair of resource strings.
                    query = StringConcat.Invoke(query, StringSlicer2.Get(segmentCondition, ResourceStrings.Lookup(28873), ResourceStrings.Lookup(1193989)));
                    // The client clause depends on how the trimmed codes compare with the empty
                    // string. If the comparison does not select it, the query gets no client
                    // restriction at all.
                    if ((Core.StringComparer.Invoke(TextTrimmer.Get(clientCodes), "", BlobReader.ReadInt32(57344) != 0) == BlobReader.ReadInt32(57348) ? 1 : 0) == BlobReader.ReadInt32(57352))
                    {
                        // The codes are wrapped with the same resource string on both sides before
                        // being split. The piece count and every piece read below therefore come
                        // from the wrapped string.
                        clientCodes = Concatenator.Invoke(ResourceStrings.Lookup(945), clientCodes, ResourceStrings.Lookup(945));
                        // The separator array is built from a stored length and a stored character
                        // code. The split on it gives the piece count that chooses between chunked
                        // output and a single clause.
                        separators = CharArrays.Create(BlobReader.ReadInt32(57356));
                        separators[BlobReader.ReadInt32(57360)] = (char)BlobReader.ReadInt32(57364);
                        // When the piece count is above the stored threshold, the codes are
                        // written in several chunks. Otherwise the whole wrapped list goes into
                        // one clause.
                        if (checked((int)ArrayLengthHelper.Length(StringSplit.Get(clientCodes, separators))) > BlobReader.ReadInt32(57368))
                        {
                            // prefix opens the first chunk. After the first flush it switches to a
                            // joining fragment, so only the first chunk written uses this text.
                            string prefix = ResourceStrings.Lookup(1194056);
                            string chunk = string.Empty;
                            int start = BlobReader.ReadInt32(57372);
                            separators = CharArrays.Create(BlobReader.ReadInt32(57376));
                            separators[BlobReader.ReadInt32(57380)] = (char)BlobReader.ReadInt32(57384);
                            // codeCount comes from a fresh split. The loop runs index from start
                            // to codeCount inclusive, and each piece is read at index minus a
                            // stored offset, so start and that offset together decide whether the
                            // first and last pieces are reached.
                            int codeCount = checked((int)ArrayLengthHelper.Length(StringSplit.Get(clientCodes, separators)));
                            for (int index = start; index <= codeCount; index = checked(index + BlobReader.ReadInt32(57436)))
                            {
                                // A flush happens when index modulo a stored divisor equals a
                                // stored remainder. That divisor sets how many codes share one
                                // chunk.
                                if (index % BlobReader.ReadInt32(57388) == BlobReader.ReadInt32(57392))
                                {
                                    // Before flushing, the chunk is cut by StringSlicer from a
                                    // stored start to its length minus a stored count, and then a
                                    // closing fragment is added.
                                    chunk = StringConcat.Invoke(StringSlicer.Get(chunk, BlobReader.ReadInt32(57396), checked(StringLength.Get(chunk) - BlobReader.ReadInt32(57400))), ResourceStrings.Lookup(32944));
                                    // The finished chunk is appended behind the current prefix, so
                                    // each chunk becomes a separate clause in the query.
                                    query = Concatenator.Invoke(query, prefix, chunk);
                                    // Every later chunk is joined with this fragment instead of
                                    // the opening one.
                                    prefix = ResourceStrings.Lookup(574225);
                                    separators = CharArrays.Create(BlobReader.ReadInt32(57404));
                                    separators[BlobReader.ReadInt32(57408)] = (char)BlobReader.ReadInt32(57412);
                                    // The new chunk starts with the code at this index followed by
                                    // a resource string. That code therefore begins the next run
                                    // rather than ending the run just flushed.
                                    chunk = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Get(StringSplit.Get(clientCodes, separators), checked(index - BlobReader.ReadInt32(57416))), ResourceStrings.Lookup(394)));
                                }
                                else
                                {
                                    string previous = chunk;
                                    separators = CharArrays.Create(BlobReader.ReadInt32(57420));
                                    separators[BlobReader.ReadInt32(57424)] = (char)BlobReader.ReadInt32(57428);
                                    // Between flushes, the current code and its trailing resource
                                    // string are appended to the chunk built so far.
                                    chunk = ObjectToString.Invoke(StringConverter.Invoke(previous, StringConverter.Invoke(ArrayItemReader.Get(StringSplit.Get(clientCodes, separators), checked(index - BlobReader.ReadInt32(57432))), ResourceStrings.Lookup(394))));
                                }
                            }
                            // After the loop, the last and possibly partial chunk is cut the same
                            // way but closed with a different fragment than the mid-list flushes
                            // use.
                            chunk = StringConcat.Invoke(StringSlicer.Get(chunk, BlobReader.ReadInt32(57440), checked(StringLength.Get(chunk) - BlobReader.ReadInt32(57444))), ResourceStrings.Lookup(574308));
                            // The last chunk takes whichever prefix is current: the opening one if
                            // no flush happened, otherwise the joining one.
                            query = Concatenator.Invoke(query, prefix, chunk);
                        }
                        else
                        {
                            // Short lists go in as one clause: the wrapped clientCodes between an
                            // opening fragment and a closing fragment.
                            query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1194143), clientCodes, ResourceStrings.Lookup(34348));
                        }
                    }
                    // A closing fragment ends the single-part query.
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1194228));
                }
                else
                {
                    // The second shape starts like the first but swaps several body fragments and
                    // uses the common closing fragment in its date clause. Its filters and client
                    // chunks are then applied exactly as in the first branch.
                    query = "";
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1191960));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1192154));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1192251));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1192364));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197081));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1195438));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1192985));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1193098));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197681));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1194794));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1194936));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1198062));
                    query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1195165), DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507)), ResourceStrings.Lookup(610129));
                    if (RowCounter.Get(TableRows.Get(settingTable)) > BlobReader.ReadInt32(57448))
                    {
                        if (Core.StringComparer.Invoke(CellValueReader.Get(RowFieldReader.Get(ColumnAccessor.Get(TableRows.Get(settingTable), BlobReader.ReadInt32(57452)), BlobReader.ReadInt32(57456))), ResourceStrings.Lookup(372502), BlobReader.ReadInt32(57460) != 0) == BlobReader.ReadInt32(57464))
                        {
                            query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1193783), DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507)), ResourceStrings.Lookup(610129));
                        }
                    }
                    else
                    {
                        query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1193783), DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507)), ResourceStrings.Lookup(610129));
                    }
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197965));
                    query = StringConcat.Invoke(query, filterCondition);
                    if ((Core.StringComparer.Invoke(TextTrimmer.Get(extraCondition), "", BlobReader.ReadInt32(57468) != 0) == BlobReader.ReadInt32(57472) ? 1 : 0) == BlobReader.ReadInt32(57476))
                    {
                        query = StringConcat.Invoke(query, StringSlicer2.Get(extraCondition, ResourceStrings.Lookup(77725), ResourceStrings.Lookup(174002)));
                    }
                    query = StringConcat.Invoke(query, StringSlicer2.Get(segmentCondition, ResourceStrings.Lookup(28873), ResourceStrings.Lookup(1193989)));
                    // Client codes are chunked here with the same steps and thresholds pattern as
                    // in the first shape.
                    if ((Core.StringComparer.Invoke(TextTrimmer.Get(clientCodes), "", BlobReader.ReadInt32(57480) != 0) == BlobReader.ReadInt32(57484) ? 1 : 0) == BlobReader.ReadInt32(57488))
                    {
                        clientCodes = Concatenator.Invoke(ResourceStrings.Lookup(945), clientCodes, ResourceStrings.Lookup(945));
                        separators = CharArrays.Create(BlobReader.ReadInt32(57492));
                        separators[BlobReader.ReadInt32(57496)] = (char)BlobReader.ReadInt32(57500);
                        if (checked((int)ArrayLengthHelper.Length(StringSplit.Get(clientCodes, separators))) > BlobReader.ReadInt32(57504))
                        {
                            string prefix = ResourceStrings.Lookup(1194056);
                            string chunk = string.Empty;
                            int start = BlobReader.ReadInt32(57508);
                            separators = CharArrays.Create(BlobReader.ReadInt32(57512));
                            separators[BlobReader.ReadInt32(57516)] = (char)BlobReader.ReadInt32(57520);
                            int codeCount = checked((int)ArrayLengthHelper.Length(StringSplit.Get(clientCodes, separators)));
                            for (int index = start; index <= codeCount; index = checked(index + BlobReader.ReadInt32(57572)))
                            {
                                if (index % BlobReader.ReadInt32(57524) == BlobReader.ReadInt32(57528))
                                {
                                    chunk = StringConcat.Invoke(StringSlicer.Get(chunk, BlobReader.ReadInt32(57532), checked(StringLength.Get(chunk) - BlobReader.ReadInt32(57536))), ResourceStrings.Lookup(32944));
                                    query = Concatenator.Invoke(query, prefix, chunk);
                                    prefix = ResourceStrings.Lookup(574225);
                                    separators = CharArrays.Create(BlobReader.ReadInt32(57540));
                                    separators[BlobReader.ReadInt32(57544)] = (char)BlobReader.ReadInt32(57548);
                                    chunk = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Get(StringSplit.Get(clientCodes, separators), checked(index - BlobReader.ReadInt32(57552))), ResourceStrings.Lookup(394)));
                                }
                                else
                                {
                                    string previous = chunk;
                                    separators = CharArrays.Create(BlobReader.ReadInt32(57556));
                                    separators[BlobReader.ReadInt32(57560)] = (char)BlobReader.ReadInt32(57564);
                                    chunk = ObjectToString.Invoke(StringConverter.Invoke(previous, StringConverter.Invoke(ArrayItemReader.Get(StringSplit.Get(clientCodes, separators), checked(index - BlobReader.ReadInt32(57568))), ResourceStrings.Lookup(394))));
                                }
                            }
                            chunk = StringConcat.Invoke(StringSlicer.Get(chunk, BlobReader.ReadInt32(57576), checked(StringLength.Get(chunk) - BlobReader.ReadInt32(57580))), ResourceStrings.Lookup(574308));
                            query = Concatenator.Invoke(query, prefix, chunk);
                        }
                        else
                        {
                            query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1194143), clientCodes, ResourceStrings.Lookup(34348));
                        }
                    }
                    // Two joining fragments follow, then a second part with almost the same body
                    // is built. The date clauses, filters, segment and client chunks are written
                    // again, so each is applied to both parts.
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1198141));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1198166));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1192154));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1192251));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1192364));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197081));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1195438));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1192985));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1193098));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197681));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1194794));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1194936));
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1198320));
                    query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1195165), DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507)), ResourceStrings.Lookup(610129));
                    if (RowCounter.Get(TableRows.Get(settingTable)) > BlobReader.ReadInt32(57584))
                    {
                        if (Core.StringComparer.Invoke(CellValueReader.Get(RowFieldReader.Get(ColumnAccessor.Get(TableRows.Get(settingTable), BlobReader.ReadInt32(57588)), BlobReader.ReadInt32(57592))), ResourceStrings.Lookup(372502), BlobReader.ReadInt32(57596) != 0) == BlobReader.ReadInt32(57600))
                        {
                            query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1193783), DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507)), ResourceStrings.Lookup(610129));
                        }
                    }
                    else
                    {
                        query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1193783), DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507)), ResourceStrings.Lookup(610129));
                    }
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1197965));
                    query = StringConcat.Invoke(query, filterCondition);
                    if ((Core.StringComparer.Invoke(TextTrimmer.Get(extraCondition), "", BlobReader.ReadInt32(57604) != 0) == BlobReader.ReadInt32(57608) ? 1 : 0) == BlobReader.ReadInt32(57612))
                    {
                        query = StringConcat.Invoke(query, StringSlicer2.Get(extraCondition, ResourceStrings.Lookup(77725), ResourceStrings.Lookup(174002)));
                    }
                    query = StringConcat.Invoke(query, StringSlicer2.Get(segmentCondition, ResourceStrings.Lookup(28873), ResourceStrings.Lookup(1193989)));
                    if ((Core.StringComparer.Invoke(TextTrimmer.Get(clientCodes), "", BlobReader.ReadInt32(57616) != 0) == BlobReader.ReadInt32(57620) ? 1 : 0) == BlobReader.ReadInt32(57624))
                    {
                        clientCodes = Concatenator.Invoke(ResourceStrings.Lookup(945), clientCodes, ResourceStrings.Lookup(945));
                        separators = CharArrays.Create(BlobReader.ReadInt32(57628));
                        separators[BlobReader.ReadInt32(57632)] = (char)BlobReader.ReadInt32(57636);
                        if (checked((int)ArrayLengthHelper.Length(StringSplit.Get(clientCodes, separators))) > BlobReader.ReadInt32(57640))
                        {
                            string prefix = ResourceStrings.Lookup(1194056);
                            string chunk = string.Empty;
                            int start = BlobReader.ReadInt32(57644);
                            separators = CharArrays.Create(BlobReader.ReadInt32(57648));
                            separators[BlobReader.ReadInt32(57652)] = (char)BlobReader.ReadInt32(57656);
                            int codeCount = checked((int)ArrayLengthHelper.Length(StringSplit.Get(clientCodes, separators)));
                            for (int index = start; index <= codeCount; index = checked(index + BlobReader.ReadInt32(57708)))
                            {
                                if (index % BlobReader.ReadInt32(57660) == BlobReader.ReadInt32(57664))
                                {
                                    chunk = StringConcat.Invoke(StringSlicer.Get(chunk, BlobReader.ReadInt32(57668), checked(StringLength.Get(chunk) - BlobReader.ReadInt32(57672))), ResourceStrings.Lookup(32944));
                                    query = Concatenator.Invoke(query, prefix, chunk);
                                    prefix = ResourceStrings.Lookup(574225);
                                    separators = CharArrays.Create(BlobReader.ReadInt32(57676));
                                    separators[BlobReader.ReadInt32(57680)] = (char)BlobReader.ReadInt32(57684);
                                    chunk = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Get(StringSplit.Get(clientCodes, separators), checked(index - BlobReader.ReadInt32(57688))), ResourceStrings.Lookup(394)));
                                }
                                else
                                {
                                    string previous = chunk;
                                    separators = CharArrays.Create(BlobReader.ReadInt32(57692));
                                    separators[BlobReader.ReadInt32(57696)] = (char)BlobReader.ReadInt32(57700);
                                    chunk = ObjectToString.Invoke(StringConverter.Invoke(previous, StringConverter.Invoke(ArrayItemReader.Get(StringSplit.Get(clientCodes, separators), checked(index - BlobReader.ReadInt32(57704))), ResourceStrings.Lookup(394))));
                                }
                            }
                            chunk = StringConcat.Invoke(StringSlicer.Get(chunk, BlobReader.ReadInt32(57712), checked(StringLength.Get(chunk) - BlobReader.ReadInt32(57716))), ResourceStrings.Lookup(574308));
                            query = Concatenator.Invoke(query, prefix, chunk);
                        }
                        else
                        {
                            query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1194143), clientCodes, ResourceStrings.Lookup(34348));
                        }
                    }
                    // A closing fragment ends the two-part query. Both shapes feed the same
                    // position load below.
                    query = StringConcat.Invoke(query, ResourceStrings.Lookup(1195689));
                }

                // positionTable drives the main loop. It is loaded with the same fill, copy-back
                // and drop steps as the settings table.
                DataTable positionTable = TableFactory.Invoke();
                adapter = ObjectValue.Invoke(RowValueReader.Invoke(query, connectionString));
                fillArguments = ObjectArrays.Create(BlobReader.ReadInt32(57720));
                fillArguments[BlobReader.ReadInt32(57724)] = positionTable;
                copyBack = BoolArrays.Create(BlobReader.ReadInt32(57728));
                copyBack[BlobReader.ReadInt32(57732)] = BlobReader.ReadInt32(57736) != 0;
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Lookup(528419), fillArguments, null, null, copyBack, BlobReader.ReadInt32(57740) != 0);
                if (copyBack[BlobReader.ReadInt32(57744)])
                {
                    positionTable = TableConverter.Convert(ObjectToType.Invoke(ObjectValue.Invoke(fillArguments[BlobReader.ReadInt32(57748)]), ValueFormatter.Invoke(ContextProvider.Current())));
                }
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Lookup(1152162), ObjectArrays.Create(BlobReader.ReadInt32(57752)), null, null, null, BlobReader.ReadInt32(57756) != 0);
                adapter = NullHolder.Value;

                // The contract query is fixed text plus one date clause and uses no filter fields
                // or client codes. Contracts are matched to positions later in memory through
                // DataRowSelector.
                query = "";
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1198399));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1198480));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1198660));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1198725));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1198768));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1198847));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1199053));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1199257));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1199342));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1199550));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1199647));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1199789));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1199921));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1200061));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1200180));
                query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1200273), DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507)), ResourceStrings.Lookup(610129));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1200388));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1200493));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1200568));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1200667));

                // contractTable supplies each position's price. Lookups into it combine two fields
                // of the position row.
                DataTable contractTable = TableFactory.Invoke();
                adapter = ObjectValue.Invoke(RowValueReader.Invoke(query, connectionString));
                fillArguments = ObjectArrays.Create(BlobReader.ReadInt32(57760));
                fillArguments[BlobReader.ReadInt32(57764)] = contractTable;
                copyBack = BoolArrays.Create(BlobReader.ReadInt32(57768));
                copyBack[BlobReader.ReadInt32(57772)] = BlobReader.ReadInt32(57776) != 0;
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Lookup(528419), fillArguments, null, null, copyBack, BlobReader.ReadInt32(57780) != 0);
                if (copyBack[BlobReader.ReadInt32(57784)])
                {
                    contractTable = TableConverter.Convert(ObjectToType.Invoke(ObjectValue.Invoke(fillArguments[BlobReader.ReadInt32(57788)]), ValueFormatter.Invoke(ContextProvider.Current())));
                }
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Lookup(1152162), ObjectArrays.Create(BlobReader.ReadInt32(57792)), null, null, null, BlobReader.ReadInt32(57796) != 0);
                adapter = NullHolder.Value;

                // The margin query is three fixed fragments plus a date clause.
                query = "";
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1196219));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1200694));
                query = StringConcat.Invoke(query, ResourceStrings.Lookup(1196484));
                query = StringFormatter.Invoke(query, ResourceStrings.Lookup(1200787), DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507)), ResourceStrings.Lookup(610129));

                // marginTable supplies the rate columns. Lookups into it use one field of the
                // position row.
                DataTable marginTable = TableFactory.Invoke();
                adapter = ObjectValue.Invoke(RowValueReader.Invoke(query, connectionString));
                fillArguments = ObjectArrays.Create(BlobReader.ReadInt32(57800));
                fillArguments[BlobReader.ReadInt32(57804)] = marginTable;
                copyBack = BoolArrays.Create(BlobReader.ReadInt32(57808));
                copyBack[BlobReader.ReadInt32(57812)] = BlobReader.ReadInt32(57816) != 0;
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Lookup(528419), fillArguments, null, null, copyBack, BlobReader.ReadInt32(57820) != 0);
                if (copyBack[BlobReader.ReadInt32(57824)])
                {
                    marginTable = TableConverter.Convert(ObjectToType.Invoke(ObjectValue.Invoke(fillArguments[BlobReader.ReadInt32(57828)]), ValueFormatter.Invoke(ContextProvider.Current())));
                }
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Lookup(1152162), ObjectArrays.Create(BlobReader.ReadInt32(57832)), null, null, null, BlobReader.ReadInt32(57836) != 0);
                adapter = NullHolder.Value;

                // PrepareTables runs before any row is added to the two source tables. It receives
                // the same resource string that is later stored in every summary row.
                this.PrepareTables(ResourceStrings.Lookup(570));

                // rowIndex walks positionTable one group at a time. Each pass handles every row
                // sharing the current row's key, then advances by an amount based on that group's
                // size.
                int rowIndex = BlobReader.ReadInt32(57860);
                // lastRow is the row count less a stored offset, and the loop condition is
                // inclusive against it.
                int lastRow = checked(RowCounter.Get(TableRows.Get(positionTable)) - BlobReader.ReadInt32(57864));
                while (rowIndex <= lastRow)
                {
                    // Both client totals restart for every group, so each client row written after
                    // the inner loop covers only that group.
                    double totalMtm = BlobReader.ReadDouble(57900);
                    double totalMargin = BlobReader.ReadDouble(57908);
                    // The group is found by a filter made from a resource string, the current
                    // row's key field and a closing resource string. This is a search of the whole
                    // table, not a forward scan from rowIndex.
                    DataRow[] clientRows = DataRowSelector.Get(positionTable, ObjectToString.Invoke(StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Lookup(1184156), RowFieldByName.Get(ColumnAccessor.Get(TableRows.Get(positionTable), rowIndex), ResourceStrings.Lookup(423891))), ResourceStrings.Lookup(945))));
                    // Each row of the group produces one summary row, whether or not it finds
                    // contract or margin data.
                    for (int rowPosition = BlobReader.ReadInt32(57916); rowPosition < checked((int)ArrayLengths.Length(clientRows)); rowPosition = checked(rowPosition + BlobReader.ReadInt32(58248)))
                    {
                        DataRow positionRow = clientRows[rowPosition];
                        // Contract rows are matched on two fields of the position row joined by a
                        // resource string. Only the first match is used.
                        DataRow[] contractRows = DataRowSelector.Get(contractTable, ObjectToString.Invoke(StringConverter.Invoke(StringConverter.Invoke(StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Lookup(1037086), RowFieldByName.Get(positionRow, ResourceStrings.Lookup(612643))), ResourceStrings.Lookup(1200943)), RowFieldByName.Get(positionRow, ResourceStrings.Lookup(1200986))), ResourceStrings.Lookup(945))));
                        // price, marginPercent, rowMargin and rowMtm restart from stored values
                        // for every position. A row without a usable contract match is therefore
                        // written with those starting values.
                        double marginPercent = BlobReader.ReadDouble(57920);
                        double price = BlobReader.ReadDouble(57928);
                        double rowMargin = BlobReader.ReadDouble(57936);
                        double rowMtm = BlobReader.ReadDouble(57944);
                        // Nothing is computed for this row unless the selection returned more rows
                        // than the stored threshold.
                        if (contractRows.Count() > BlobReader.ReadInt32(57952))
                        {
                            // The first match's position inside contractTable's rows is looked up
                            // so its cells can be read by column index. A result that fails the
                            // stored bound check skips price, margin and MTM for this row.
                            int matchIndex = RowIndexReader.Get(TableRows.Get(contractTable), contractRows[BlobReader.ReadInt32(57956)]);
                            if ((matchIndex < BlobReader.ReadInt32(57960) ? 1 : 0) == BlobReader.ReadInt32(57964))
                            {
                                // netQuantity feeds only the margin, where its sign is dropped by
                                // AbsoluteValue.
                                double netQuantity = ObjectToDouble.Invoke(RowFieldByName.Get(positionRow, ResourceStrings.Lookup(1196716)));
                                // A flag cell in the contract row chooses the price: when it
                                // converts to true, a stored constant is used; otherwise a price
                                // column of that row is used.
                                if (BoolConverter.Invoke(ObjectValue.Invoke(RowFieldReader.Get(ColumnAccessor.Get(TableRows.Get(contractTable), matchIndex), BlobReader.ReadInt32(57968)))))
                                {
                                    price = BlobReader.ReadDouble(57972);
                                }
                                else
                                {
                                    price = ObjectToDouble.Invoke(RowFieldReader.Get(ColumnAccessor.Get(TableRows.Get(contractTable), matchIndex), BlobReader.ReadInt32(57980)));
                                }
                                // Margin rows are matched on one position field. If no margin row
                                // matches, marginPercent and rowMargin keep their starting values,
                                // but MTM is still computed below.
                                DataRow[] marginRows = DataRowSelector.Get(marginTable, ObjectToString.Invoke(StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Lookup(1037086), RowFieldByName.Get(positionRow, ResourceStrings.Lookup(612643))), ResourceStrings.Lookup(945))));
                                if (marginRows.Count() > BlobReader.ReadInt32(57984))
                                {
                                    matchIndex = RowIndexReader.Get(TableRows.Get(marginTable), marginRows[BlobReader.ReadInt32(57988)]);
                                    if ((matchIndex < BlobReader.ReadInt32(57992) ? 1 : 0) == BlobReader.ReadInt32(57996))
                                    {
                                        // The two tests are combined with the non-short-circuit &,
                                        // so both cells are read every time. One cell comes from a
                                        // row of settingTable; the other comes from the group's
                                        // lead row at rowIndex, not from positionRow.
                                        bool useFirstRate = Core.StringComparer.Invoke(CellValueReader.Get(RowFieldByName.Get(ColumnAccessor.Get(TableRows.Get(settingTable), BlobReader.ReadInt32(58000)), ResourceStrings.Lookup(1196741))), ResourceStrings.Lookup(372502), BlobReader.ReadInt32(58004) != 0) == BlobReader.ReadInt32(58008)
                                            & Core.StringComparer.Invoke(CellValueReader.Get(RowFieldByName.Get(ColumnAccessor.Get(TableRows.Get(positionTable), rowIndex), ResourceStrings.Lookup(1196766))), ResourceStrings.Lookup(372502), BlobReader.ReadInt32(58012) != 0) == BlobReader.ReadInt32(58016);
                                        if (useFirstRate)
                                        {
                                            // This rate is the sum of two marginTable columns, one
                                            // read by name and one by index. For example, column
                                            // values 7.5 and 5 give a marginPercent of 12.5.
                                            marginPercent = StringTrimmer.Invoke(ObjectValue.Invoke(RowFieldByName.Get(ColumnAccessor.Get(TableRows.Get(marginTable), matchIndex), ResourceStrings.Lookup(1201011)))) + StringTrimmer.Invoke(ObjectValue.Invoke(RowFieldReader.Get(ColumnAccessor.Get(TableRows.Get(marginTable), matchIndex), BlobReader.ReadInt32(58020))));
                                        }
                                        else
                                        {
                                            // The other rate also sums two columns, both read by
                                            // index.
                                            marginPercent = StringTrimmer.Invoke(ObjectValue.Invoke(RowFieldReader.Get(ColumnAccessor.Get(TableRows.Get(marginTable), matchIndex), BlobReader.ReadInt32(58024)))) + StringTrimmer.Invoke(ObjectValue.Invoke(RowFieldReader.Get(ColumnAccessor.Get(TableRows.Get(marginTable), matchIndex), BlobReader.ReadInt32(58028))));
                                        }
                                        // Example: netQuantity −40, marginPercent 12.5 and price
                                        // 300 give 40 × 12.5 × 300 = 150000 before the stored
                                        // divisor. The result is added to the group total.
                                        totalMargin += AbsoluteValue.Invoke(netQuantity) * marginPercent * price / BlobReader.ReadDouble(58032);
                                        // rowMargin repeats the same product but divides by a
                                        // separately stored divisor. It holds only this row's
                                        // value.
                                        rowMargin = AbsoluteValue.Invoke(netQuantity) * marginPercent * price / BlobReader.ReadDouble(58040);
                                    }
                                }
                                // netAmount and quantity are read by name from the position row.
                                // quantity is a different field from the netQuantity used for
                                // margin.
                                double netAmount = ObjectToDouble.Invoke(RowFieldByName.Get(positionRow, ResourceStrings.Lookup(612601)));
                                double quantity = ObjectToDouble.Invoke(RowFieldByName.Get(positionRow, ResourceStrings.Lookup(1196816)));
                                // rowMtm is netAmount minus quantity × price, scaled by a stored
                                // factor. For example, 12000, 40 and 290 give 12000 − 11600 = 400
                                // before scaling.
                                rowMtm = (netAmount - quantity * price) * BlobReader.ReadDouble(58056);
                                totalMtm += rowMtm;
                            }
                        }
                        // This override runs for every position row, after any margin was added.
                        // When the settings cell matches, both margins are set to stored values,
                        // so the group total ends at that value rather than at a sum.
                        if (RowCounter.Get(TableRows.Get(settingTable)) > BlobReader.ReadInt32(58064))
                        {
                            if (Core.StringComparer.Invoke(CellValueReader.Get(RowFieldReader.Get(ColumnAccessor.Get(TableRows.Get(settingTable), BlobReader.ReadInt32(58068)), BlobReader.ReadInt32(58072))), ResourceStrings.Lookup(39336), BlobReader.ReadInt32(58076) != 0) == BlobReader.ReadInt32(58080))
                            {
                                totalMargin = BlobReader.ReadDouble(58084);
                                rowMargin = BlobReader.ReadDouble(58092);
                            }
                        }

                        // The summary values are placed by slot index, and the array is handed to
                        // RowAdder as one row. The order of the slots is therefore the row layout.
                        object[] summaryValues = ObjectArrays.Create(BlobReader.ReadInt32(58100));
                        summaryValues[BlobReader.ReadInt32(58104)] = ObjectValue.Invoke(RowFieldByName.Get(positionRow, ResourceStrings.Lookup(251913)));
                        // This is the same resource string that was passed to PrepareTables.
                        summaryValues[BlobReader.ReadInt32(58108)] = ResourceStrings.Lookup(570);
                        // lastRefreshTime is formatted again with the pattern the queries used.
                        summaryValues[BlobReader.ReadInt32(58112)] = DateFormatter.Invoke(ref lastRefreshTime, ResourceStrings.Lookup(507));
                        summaryValues[BlobReader.ReadInt32(58116)] = ObjectValue.Invoke(RowFieldByName.Get(positionRow, ResourceStrings.Lookup(612643)));
                        summaryValues[BlobReader.ReadInt32(58120)] = "";
                        summaryValues[BlobReader.ReadInt32(58124)] = BlobReader.ReadInt32(58128);
                        summaryValues[BlobReader.ReadInt32(58132)] = BlobReader.ReadInt32(58136);
                        summaryValues[BlobReader.ReadInt32(58140)] = "";
                        summaryValues[BlobReader.ReadInt32(58144)] = ObjectValue.Invoke(RowFieldByName.Get(positionRow, ResourceStrings.Lookup(1196816)));
                        summaryValues[BlobReader.ReadInt32(58148)] = ObjectValue.Invoke(RowFieldByName.Get(positionRow, ResourceStrings.Lookup(612601)));
                        // price, marginPercent, rowMargin and rowMtm hold this row's computed
                        // values or their per-row starting values. The remaining numeric slots are
                        // stored constants.
                        summaryValues[BlobReader.ReadInt32(58152)] = price;
                        summaryValues[BlobReader.ReadInt32(58156)] = marginPercent;
                        summaryValues[BlobReader.ReadInt32(58160)] = rowMargin;
                        summaryValues[BlobReader.ReadInt32(58164)] = BlobReader.ReadInt32(58168);
                        summaryValues[BlobReader.ReadInt32(58172)] = BlobReader.ReadInt32(58176);
                        summaryValues[BlobReader.ReadInt32(58180)] = rowMtm;
                        summaryValues[BlobReader.ReadInt32(58184)] = BlobReader.ReadInt32(58188);
                        summaryValues[BlobReader.ReadInt32(58192)] = BlobReader.ReadInt32(58196);
                        summaryValues[BlobReader.ReadInt32(58200)] = BlobReader.ReadInt32(58204);
                        summaryValues[BlobReader.ReadInt32(58208)] = BlobReader.ReadInt32(58212);
                        summaryValues[BlobReader.ReadInt32(58216)] = BlobReader.ReadInt32(58220);
                        summaryValues[BlobReader.ReadInt32(58224)] = ObjectValue.Invoke(RowFieldByName.Get(positionRow, ResourceStrings.Lookup(1196841)));
                        summaryValues[BlobReader.ReadInt32(58228)] = BlobReader.ReadInt32(58232);
                        summaryValues[BlobReader.ReadInt32(58236)] = ObjectValue.Invoke(RowFieldByName.Get(positionRow, ResourceStrings.Lookup(1196856)));
                        summaryValues[BlobReader.ReadInt32(58240)] = BlobReader.ReadInt32(58244);
                        // Rows are appended to the class's summary table, and nothing in this
                        // method removes rows from it.
                        RowAdder.Get(TableRows.Get(sourceSummaryWiseSpanNse), summaryValues);
                    }

                    // One client row per group follows that group's summary rows. It takes key
                    // fields from the lead row at rowIndex plus the two group totals.
                    object[] clientValues = ObjectArrays.Create(BlobReader.ReadInt32(58252));
                    clientValues[BlobReader.ReadInt32(58256)] = ObjectValue.Invoke(RowFieldByName.Get(ColumnAccessor.Get(TableRows.Get(positionTable), rowIndex), ResourceStrings.Lookup(251913)));
                    clientValues[BlobReader.ReadInt32(58260)] = ObjectValue.Invoke(RowFieldByName.Get(ColumnAccessor.Get(TableRows.Get(positionTable), rowIndex), ResourceStrings.Lookup(1196873)));
                    clientValues[BlobReader.ReadInt32(58264)] = ObjectValue.Invoke(RowFieldByName.Get(ColumnAccessor.Get(TableRows.Get(positionTable), rowIndex), ResourceStrings.Lookup(1196896)));
                    clientValues[BlobReader.ReadInt32(58268)] = totalMtm;
                    clientValues[BlobReader.ReadInt32(58272)] = totalMargin;
                    // Appended to sourceClientWiseSpanNse once per group.
                    RowAdder.Get(TableRows.Get(sourceClientWiseSpanNse), clientValues);

                    // The index moves by the group's size minus a stored offset, then by a stored
                    // step. It passes the whole group only when rows with the same key sit next to
                    // each other in positionTable, so the position query's row order matters.
                    rowIndex = checked(rowIndex + (clientRows.Count() - BlobReader.ReadInt32(58276)));
                    rowIndex = checked(rowIndex + BlobReader.ReadInt32(58284));
                }
            }
            catch (Exception ex)
            {
                // The error is recorded through ProjectErrorSetter here and cleared through
                // ProjectErrorClearer at the end, with the message built in between.
                ProjectErrorSetter.Invoke(ex);
                // A stack trace is taken from the exception. A frame is chosen by counting back a
                // stored amount from the frame count, and that frame's line value goes into the
                // message.
                StackTrace trace = StackTraces.Invoke(ex, BlobReader.ReadInt32(58288) != 0);
                int lineNumber = FrameLineNumber.Get(FrameReader.Get(trace, checked(FrameIndexes.Get(trace) - BlobReader.ReadInt32(58292))));
                // The message array holds a label before each of three values: the exception text,
                // the current time stamp and the frame's line value.
                string[] messageParts = StringArrayFactory.Create(BlobReader.ReadInt32(58296));
                messageParts[BlobReader.ReadInt32(58300)] = ResourceStrings.Lookup(156621);
                messageParts[BlobReader.ReadInt32(58304)] = ExceptionMessageFormatter.Get(ex);
                messageParts[BlobReader.ReadInt32(58308)] = ResourceStrings.Lookup(36883);
                messageParts[BlobReader.ReadInt32(58312)] = TimeStamps.Get(DateTimes.Invoke());
                messageParts[BlobReader.ReadInt32(58316)] = ResourceStrings.Lookup(36906);
                messageParts[BlobReader.ReadInt32(58320)] = IntToString.Invoke(lineNumber);
                // The joined text becomes pendingNoticeI. The exception is not rethrown, so rows
                // added to the two source tables before the failure remain there.
                this.pendingNoticeI = StringJoiner.Invoke(messageParts);
                ProjectErrorClearer.Invoke();
            }
        }
    }
}
