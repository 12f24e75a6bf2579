/*
 * Builds query text from stored fragments, the formatted lastRefreshTime and the instance's
 * filter, condition and notice fields, and loads four tables through late-bound calls on an object
 * made from each query and a connection string. The settings table is loaded first because its row
 * count and cells decide which date clauses go into the later queries and how heights and moments
 * are worked out. The main table's rows are then handled in groups that share one field's value,
 * and each row of a group is matched by key against the detail and extra tables. Span, attach
 * height, moment and tension are computed per node and written as one row per node into
 * spareTableSix. The group totals go as one row per group into spareTableTwo. Any exception is
 * caught and reduced to a text stored in pendingNoticeJ, so callers see a failure only through
 * that field, and rows already added stay in place.
 */
#pragma warning disable
using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public abstract partial class SpanCalculate : ApexClass
    {
        /// <summary>
        /// Takes no arguments and returns nothing: it reads pendingNoticeA, B, C, D and L,
        /// filterClause, optionalClause, conditionClause and lastRefreshTime, and its only results
        /// are rows appended to spareTableSix and spareTableTwo, a status report, and
        /// pendingNoticeJ on failure.
        /// </summary>
        private void RunSpanCalculation()
        {
            // Works on a local copy of pendingNoticeD, so the wrapping and splitting below never
            // change the field itself.
            string noticeText = this.pendingNoticeD;
            // Declared outside the try so it holds a defined value at every point; each query
            // below starts by setting it back to empty before concatenating its fragments.
            string sql = "";
            try
            {
                System.Data.DataTable settingsTable;
                System.Data.DataTable mainTable;
                System.Data.DataTable detailTable;
                System.Data.DataTable extraTable;
                string connectionString;
                object adapter;
                object[] arguments;
                bool[] copyBack;
                char[] separators;
                System.Data.DataColumn[] keyColumns;
                string separator, listText;
                int position, lastPosition;
                bool condition;
                double spanLength, attachHeight, momentValue, tensionValue, momentTotal, tensionTotal;
                double pullingTension, rightValue, factor;
                System.Data.DataRow[] nodeRows;
                System.Data.DataRow nodeRow;
                System.Data.DataRow[] detailRows;
                System.Data.DataRow[] extraRows;
                int foundIndex;
                object[] values;

                // First fetch: the settings table. Its rows are read again many times, in the
                // query branches and inside the node loop, so it must be loaded before anything
                // else.
                settingsTable = TableFactory.Invoke();
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(991496));
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(1191798));
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(991713));
                // The connection text comes from a stored template filled with pendingNoticeC,
                // pendingNoticeA and pendingNoticeB in that order; the same connectionString is
                // reused for all four fetches.
                connectionString = DataRowQueries.Invoke(ResourceStrings.Get(1152051), this.pendingNoticeC, this.pendingNoticeA, this.pendingNoticeB);
                // The object built from the query and connection text is the target of the two
                // late-bound calls that follow; it is rebuilt for each of the four queries.
                adapter = ObjectValue.Invoke(RowValueReader.Invoke(sql, connectionString));
                // The argument array carries the empty table into the call; its size and the slot
                // used for the table are read from the blob.
                arguments = ObjectArrays.Create(BlobReader.ReadInt32(58324));
                arguments[BlobReader.ReadInt32(58328)] = settingsTable;
                // copyBack marks which argument slot the late-bound call should write back, so a
                // table replaced inside the call can reach this method.
                copyBack = BoolArrays.Create(BlobReader.ReadInt32(58332));
                copyBack[BlobReader.ReadInt32(58336)] = BlobReader.ReadInt32(58340) != 0;
                // Invokes the member named by a stored text on the object, passing the table
                // through the argument array.
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Get(528419), arguments, null, null, copyBack, BlobReader.ReadInt32(58344) != 0);
                // Only when the flag is still set after the call is the written-back argument
                // converted to a DataTable and used; otherwise settingsTable keeps the instance
                // created above.
                if (copyBack[BlobReader.ReadInt32(58348)])
                    settingsTable = TableConverter.FromObject(ObjectToType.Invoke(ObjectValue.Invoke(arguments[BlobReader.ReadInt32(58352)]), ValueFormatter.Invoke(ContextProvider.GetCurrent())));
                // Second late-bound call on the same object with a fresh argument array, made
                // after the table has been taken back.
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Get(1152162), ObjectArrays.Create(BlobReader.ReadInt32(58356)), null, null, null, BlobReader.ReadInt32(58360) != 0);
                // Resets the reference so the next query builds its own object instead of reusing
                // this one.
                adapter = ObjectDefaults.Value;

                // Picks one of two query layouts from a comparison of pendingNoticeL with a stored
                // text; the comparison result goes through two stored integer checks, so the
                // direction of the choice lies in those values and not in this line.
                bool useFirstLayout = (StringComparer.Invoke(this.pendingNoticeL, ResourceStrings.Get(1152284), BlobReader.ReadInt32(58364) != 0) == BlobReader.ReadInt32(58368) ? 1 : 0) == BlobReader.ReadInt32(58372);
                if (useFirstLayout)
                {
                    // First layout: a single statement assembled from stored fragments in a fixed
                    // order; the order of the concatenations is the order of the text.
                    sql = "";
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1191960));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192154));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192251));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192364));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192568));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192720));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192888));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192985));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1193098));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1193240));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1193382));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1193522));
                    // Inserts the refresh time, formatted with a stored pattern, between the
                    // accumulated text and a closing fragment; the same date formatting is used
                    // for every query and for the result rows.
                    sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1193668), DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507)), ResourceStrings.Get(769230));
                    // With more settings rows than the stored threshold, the second date clause is
                    // added only when a settings cell matches a stored text. With fewer rows, for
                    // example an empty settings table, the clause is always added.
                    if (RowCounter.Call(TableRows.Call(settingsTable)) > BlobReader.ReadInt32(58376))
                    {
                        condition = StringComparer.Invoke(CellValueReader.Call(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(settingsTable), BlobReader.ReadInt32(58380)), BlobReader.ReadInt32(58384))), ResourceStrings.Get(372502), BlobReader.ReadInt32(58388) != 0) == BlobReader.ReadInt32(58392);
                        if (condition)
                            sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1193783), DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507)), ResourceStrings.Get(610129));
                    }
                    else
                        sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1193783), DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507)), ResourceStrings.Get(610129));
                    // The caller-supplied filterClause is appended verbatim after a stored
                    // fragment.
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1201040));
                    sql = StringConcat.Invoke(sql, this.filterClause);
                    // optionalClause is added only when its trimmed text passes the stored
                    // comparison against the empty string; StringSlicer2 reshapes it with two
                    // stored texts first.
                    condition = (StringComparer.Invoke(TextTrimmer.Call(this.optionalClause), "", BlobReader.ReadInt32(58396) != 0) == BlobReader.ReadInt32(58400) ? 1 : 0) == BlobReader.ReadInt32(58404);
                    if (condition)
                        sql = StringConcat.Invoke(sql, StringSlicer2.Call(this.optionalClause, ResourceStrings.Get(77725), ResourceStrings.Get(174002)));
                    // conditionClause is always appended, after StringSlicer2 has reshaped it with
                    // two stored texts.
                    sql = StringConcat.Invoke(sql, StringSlicer2.Call(this.conditionClause, ResourceStrings.Get(28873), ResourceStrings.Get(1193989)));
                    // The notice list is used only when its trimmed copy passes the stored
                    // comparison against the empty string; otherwise no list clause is added.
                    condition = (StringComparer.Invoke(TextTrimmer.Call(noticeText), "", BlobReader.ReadInt32(58408) != 0) == BlobReader.ReadInt32(58412) ? 1 : 0) == BlobReader.ReadInt32(58416);
                    if (condition)
                    {
                        // Wraps the notice text in the same stored text on both sides before it is
                        // split on one stored separator character.
                        noticeText = Concatenator.Invoke(ResourceStrings.Get(945), noticeText, ResourceStrings.Get(945));
                        separators = CharArrays.Create(BlobReader.ReadInt32(58420));
                        separators[BlobReader.ReadInt32(58424)] = (char)BlobReader.ReadInt32(58428);
                        // If the split yields more pieces than the stored threshold, the list is
                        // emitted in batches by the loop below; otherwise the whole wrapped text
                        // goes in as one clause.
                        if (checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(noticeText, separators))) > BlobReader.ReadInt32(58432))
                        {
                            // separator starts as an opening text and becomes a joining text after
                            // the first batch is written, so only the first batch gets the opening
                            // form.
                            separator = ResourceStrings.Get(1194056);
                            listText = string.Empty;
                            position = BlobReader.ReadInt32(58436);
                            separators = CharArrays.Create(BlobReader.ReadInt32(58440));
                            separators[BlobReader.ReadInt32(58444)] = (char)BlobReader.ReadInt32(58448);
                            // lastPosition is the piece count, and the loop runs position up to
                            // and including it, so the stored start value and the offset
                            // subtracted at each read decide which pieces are used.
                            lastPosition = checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(noticeText, separators)));
                            while (position <= lastPosition)
                            {
                                // A batch boundary falls where position modulo the stored batch
                                // size equals the stored remainder. With a size of N, every Nth
                                // position closes the running list and starts a new one.
                                if (position % BlobReader.ReadInt32(58452) == BlobReader.ReadInt32(58456))
                                {
                                    // Closing a batch: StringSlicer keeps listText from a stored
                                    // start up to its length minus a stored count, trimming its
                                    // tail, and a stored closing text is appended before the batch
                                    // is concatenated onto sql.
                                    listText = StringConcat.Invoke(StringSlicer.Call(listText, BlobReader.ReadInt32(58460), checked(StringLength.Call(listText) - BlobReader.ReadInt32(58464))), ResourceStrings.Get(32944));
                                    sql = Concatenator.Invoke(sql, separator, listText);
                                    separator = ResourceStrings.Get(574225);
                                    separators = CharArrays.Create(BlobReader.ReadInt32(58468));
                                    separators[BlobReader.ReadInt32(58472)] = (char)BlobReader.ReadInt32(58476);
                                    // The new batch starts with the piece at position minus the
                                    // stored offset, followed by a stored text that each added
                                    // piece also carries.
                                    listText = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeText, separators), checked(position - BlobReader.ReadInt32(58480))), ResourceStrings.Get(394)));
                                }
                                else
                                {
                                    // Between boundaries the next piece and its trailing stored
                                    // text are appended to the running list.
                                    string previous = listText;
                                    separators = CharArrays.Create(BlobReader.ReadInt32(58484));
                                    separators[BlobReader.ReadInt32(58488)] = (char)BlobReader.ReadInt32(58492);
                                    // The notice text is split again on each pass, so every piece
                                    // read comes from the same wrapped text.
                                    listText = ObjectToString.Invoke(StringConverter.Invoke(previous, StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeText, separators), checked(position - BlobReader.ReadInt32(58496))), ResourceStrings.Get(394))));
                                }

                                position = checked(position + BlobReader.ReadInt32(58500));
                            }

                            // After the loop the last, possibly partial, batch is trimmed the same
                            // way but closed with a different stored text, so the final batch
                            // always ends with its own terminator.
                            listText = StringConcat.Invoke(StringSlicer.Call(listText, BlobReader.ReadInt32(58504), checked(StringLength.Call(listText) - BlobReader.ReadInt32(58508))), ResourceStrings.Get(574308));
                            sql = Concatenator.Invoke(sql, separator, listText);
                        }
                        else
                        {
                            // Short list: the wrapped notice text is placed whole between two
                            // stored texts.
                            sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1194143), noticeText, ResourceStrings.Get(34348));
                        }
                    }

                    // Stored closing fragment for the first layout's statement.
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1194228));
                }
                else
                {
                    // Second layout: two statements are built one after the other, each with the
                    // same date, filter, condition and notice steps as the first layout but with
                    // some different stored fragments.
                    sql = "";
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1191960));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192154));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192251));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192364));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192568));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192720));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1194456));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1194539));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1193098));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1194652));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1194794));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1194936));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1195082));
                    // First statement's date clause, formatted like the first layout's but with
                    // different stored texts around it.
                    sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1195165), DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507)), ResourceStrings.Get(610129));
                    // Same settings-row test as in the first layout: with too few settings rows
                    // the second date clause is always added.
                    if (RowCounter.Call(TableRows.Call(settingsTable)) > BlobReader.ReadInt32(58512))
                    {
                        condition = StringComparer.Invoke(CellValueReader.Call(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(settingsTable), BlobReader.ReadInt32(58516)), BlobReader.ReadInt32(58520))), ResourceStrings.Get(372502), BlobReader.ReadInt32(58524) != 0) == BlobReader.ReadInt32(58528);
                        if (condition)
                            sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1193783), DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507)), ResourceStrings.Get(610129));
                    }
                    else
                        sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1193783), DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507)), ResourceStrings.Get(610129));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1201040));
                    sql = StringConcat.Invoke(sql, this.filterClause);
                    condition = (StringComparer.Invoke(TextTrimmer.Call(this.optionalClause), "", BlobReader.ReadInt32(58532) != 0) == BlobReader.ReadInt32(58536) ? 1 : 0) == BlobReader.ReadInt32(58540);
                    if (condition)
                        sql = StringConcat.Invoke(sql, StringSlicer2.Call(this.optionalClause, ResourceStrings.Get(77725), ResourceStrings.Get(174002)));
                    sql = StringConcat.Invoke(sql, StringSlicer2.Call(this.conditionClause, ResourceStrings.Get(28873), ResourceStrings.Get(1193989)));
                    // Same notice-list batching as in the first layout, written into the first
                    // statement.
                    condition = (StringComparer.Invoke(TextTrimmer.Call(noticeText), "", BlobReader.ReadInt32(58544) != 0) == BlobReader.ReadInt32(58548) ? 1 : 0) == BlobReader.ReadInt32(58552);
                    if (condition)
                    {
                        noticeText = Concatenator.Invoke(ResourceStrings.Get(945), noticeText, ResourceStrings.Get(945));
                        separators = CharArrays.Create(BlobReader.ReadInt32(58556));
                        separators[BlobReader.ReadInt32(58560)] = (char)BlobReader.ReadInt32(58564);
                        if (checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(noticeText, separators))) > BlobReader.ReadInt32(58568))
                        {
                            separator = ResourceStrings.Get(1194056);
                            listText = string.Empty;
                            position = BlobReader.ReadInt32(58572);
                            separators = CharArrays.Create(BlobReader.ReadInt32(58576));
                            separators[BlobReader.ReadInt32(58580)] = (char)BlobReader.ReadInt32(58584);
                            lastPosition = checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(noticeText, separators)));
                            while (position <= lastPosition)
                            {
                                if (position % BlobReader.ReadInt32(58588) == BlobReader.ReadInt32(58592))
                                {
                                    listText = StringConcat.Invoke(StringSlicer.Call(listText, BlobReader.ReadInt32(58596), checked(StringLength.Call(listText) - BlobReader.ReadInt32(58600))), ResourceStrings.Get(32944));
                                    sql = Concatenator.Invoke(sql, separator, listText);
                                    separator = ResourceStrings.Get(574225);
                                    separators = CharArrays.Create(BlobReader.ReadInt32(58604));
                                    separators[BlobReader.ReadInt32(58608)] = (char)BlobReader.ReadInt32(58612);
                                    listText = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeText, separators), checked(position - BlobReader.ReadInt32(58616))), ResourceStrings.Get(394)));
                                }
                                else
                                {
                                    string previous = listText;
                                    separators = CharArrays.Create(BlobReader.ReadInt32(58620));
                                    separators[BlobReader.ReadInt32(58624)] = (char)BlobReader.ReadInt32(58628);
                                    listText = ObjectToString.Invoke(StringConverter.Invoke(previous, StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeText, separators), checked(position - BlobReader.ReadInt32(58632))), ResourceStrings.Get(394))));
                                }

                                position = checked(position + BlobReader.ReadInt32(58636));
                            }

                            listText = StringConcat.Invoke(StringSlicer.Call(listText, BlobReader.ReadInt32(58640), checked(StringLength.Call(listText) - BlobReader.ReadInt32(58644))), ResourceStrings.Get(574308));
                            sql = Concatenator.Invoke(sql, separator, listText);
                        }
                        else
                        {
                            sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1194143), noticeText, ResourceStrings.Get(34348));
                        }
                    }

                    // A stored text separates the first statement from the second, which is then
                    // built from its own fragment sequence.
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(260326));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1195280));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192154));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192251));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192364));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1192568));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1195438));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1194539));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1193098));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1194652));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1194794));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1194936));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1195606));
                    // The second statement repeats the date clause with the same refresh time, so
                    // both parts filter on the same moment.
                    sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1195165), DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507)), ResourceStrings.Get(610129));
                    if (RowCounter.Call(TableRows.Call(settingsTable)) > BlobReader.ReadInt32(58648))
                    {
                        condition = StringComparer.Invoke(CellValueReader.Call(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(settingsTable), BlobReader.ReadInt32(58652)), BlobReader.ReadInt32(58656))), ResourceStrings.Get(372502), BlobReader.ReadInt32(58660) != 0) == BlobReader.ReadInt32(58664);
                        if (condition)
                            sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1193783), DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507)), ResourceStrings.Get(610129));
                    }
                    else
                        sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1193783), DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507)), ResourceStrings.Get(610129));
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1201040));
                    sql = StringConcat.Invoke(sql, this.filterClause);
                    condition = (StringComparer.Invoke(TextTrimmer.Call(this.optionalClause), "", BlobReader.ReadInt32(58668) != 0) == BlobReader.ReadInt32(58672) ? 1 : 0) == BlobReader.ReadInt32(58676);
                    if (condition)
                        sql = StringConcat.Invoke(sql, StringSlicer2.Call(this.optionalClause, ResourceStrings.Get(77725), ResourceStrings.Get(174002)));
                    sql = StringConcat.Invoke(sql, StringSlicer2.Call(this.conditionClause, ResourceStrings.Get(28873), ResourceStrings.Get(1193989)));
                    // The notice list is batched a second time, from the current noticeText, into
                    // the second statement.
                    condition = (StringComparer.Invoke(TextTrimmer.Call(noticeText), "", BlobReader.ReadInt32(58680) != 0) == BlobReader.ReadInt32(58684) ? 1 : 0) == BlobReader.ReadInt32(58688);
                    if (condition)
                    {
                        noticeText = Concatenator.Invoke(ResourceStrings.Get(945), noticeText, ResourceStrings.Get(945));
                        separators = CharArrays.Create(BlobReader.ReadInt32(58692));
                        separators[BlobReader.ReadInt32(58696)] = (char)BlobReader.ReadInt32(58700);
                        if (checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(noticeText, separators))) > BlobReader.ReadInt32(58704))
                        {
                            separator = ResourceStrings.Get(1194056);
                            listText = string.Empty;
                            position = BlobReader.ReadInt32(58708);
                            separators = CharArrays.Create(BlobReader.ReadInt32(58712));
                            separators[BlobReader.ReadInt32(58716)] = (char)BlobReader.ReadInt32(58720);
                            lastPosition = checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(noticeText, separators)));
                            while (position <= lastPosition)
                            {
                                if (position % BlobReader.ReadInt32(58724) == BlobReader.ReadInt32(58728))
                                {
                                    listText = StringConcat.Invoke(StringSlicer.Call(listText, BlobReader.ReadInt32(58732), checked(StringLength.Call(listText) - BlobReader.ReadInt32(58736))), ResourceStrings.Get(32944));
                                    sql = Concatenator.Invoke(sql, separator, listText);
                                    separator = ResourceStrings.Get(574225);
                                    separators = CharArrays.Create(BlobReader.ReadInt32(58740));
                                    separators[BlobReader.ReadInt32(58744)] = (char)BlobReader.ReadInt32(58748);
                                    listText = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeText, separators), checked(position - BlobReader.ReadInt32(58752))), ResourceStrings.Get(394)));
                                }
                                else
                                {
                                    string previous = listText;
                                    separators = CharArrays.Create(BlobReader.ReadInt32(58756));
                                    separators[BlobReader.ReadInt32(58760)] = (char)BlobReader.ReadInt32(58764);
                                    listText = ObjectToString.Invoke(StringConverter.Invoke(previous, StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeText, separators), checked(position - BlobReader.ReadInt32(58768))), ResourceStrings.Get(394))));
                                }

                                position = checked(position + BlobReader.ReadInt32(58772));
                            }

                            listText = StringConcat.Invoke(StringSlicer.Call(listText, BlobReader.ReadInt32(58776), checked(StringLength.Call(listText) - BlobReader.ReadInt32(58780))), ResourceStrings.Get(574308));
                            sql = Concatenator.Invoke(sql, separator, listText);
                        }
                        else
                        {
                            sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1194143), noticeText, ResourceStrings.Get(34348));
                        }
                    }

                    // Stored closing fragment that ends the second layout's combined text.
                    sql = StringConcat.Invoke(sql, ResourceStrings.Get(1195689));
                }

                // Second fetch: mainTable holds the rows that are grouped and walked below; the
                // load steps match those used for the settings table.
                mainTable = TableFactory.Invoke();
                adapter = ObjectValue.Invoke(RowValueReader.Invoke(sql, connectionString));
                arguments = ObjectArrays.Create(BlobReader.ReadInt32(58784));
                arguments[BlobReader.ReadInt32(58788)] = mainTable;
                copyBack = BoolArrays.Create(BlobReader.ReadInt32(58792));
                copyBack[BlobReader.ReadInt32(58796)] = BlobReader.ReadInt32(58800) != 0;
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Get(528419), arguments, null, null, copyBack, BlobReader.ReadInt32(58804) != 0);
                if (copyBack[BlobReader.ReadInt32(58808)])
                    mainTable = TableConverter.FromObject(ObjectToType.Invoke(ObjectValue.Invoke(arguments[BlobReader.ReadInt32(58812)]), ValueFormatter.Invoke(ContextProvider.GetCurrent())));
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Get(1152162), ObjectArrays.Create(BlobReader.ReadInt32(58816)), null, null, null, BlobReader.ReadInt32(58820) != 0);
                adapter = ObjectDefaults.Value;

                // Third query: detail rows filtered on the formatted refresh time between stored
                // texts.
                sql = "";
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(1195790));
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(1195883));
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(1195980));
                sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1196021), DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507)), ResourceStrings.Get(769230));
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(1201139));
                // Loads detailTable with the same late-bound steps; it is matched per node by key
                // in the loop.
                detailTable = TableFactory.Invoke();
                adapter = ObjectValue.Invoke(RowValueReader.Invoke(sql, connectionString));
                arguments = ObjectArrays.Create(BlobReader.ReadInt32(58824));
                arguments[BlobReader.ReadInt32(58828)] = detailTable;
                copyBack = BoolArrays.Create(BlobReader.ReadInt32(58832));
                copyBack[BlobReader.ReadInt32(58836)] = BlobReader.ReadInt32(58840) != 0;
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Get(528419), arguments, null, null, copyBack, BlobReader.ReadInt32(58844) != 0);
                if (copyBack[BlobReader.ReadInt32(58848)])
                    detailTable = TableConverter.FromObject(ObjectToType.Invoke(ObjectValue.Invoke(arguments[BlobReader.ReadInt32(58852)]), ValueFormatter.Invoke(ContextProvider.GetCurrent())));
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Get(1152162), ObjectArrays.Create(BlobReader.ReadInt32(58856)), null, null, null, BlobReader.ReadInt32(58860) != 0);
                adapter = ObjectDefaults.Value;

                // Fourth query: extra rows, again filtered on the refresh time.
                sql = "";
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(1196219));
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(1196389));
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(1196484));
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(1201214));
                sql = StringFormatter.Invoke(sql, ResourceStrings.Get(1201295), DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507)), ResourceStrings.Get(610129));
                sql = StringConcat.Invoke(sql, ResourceStrings.Get(1201376));
                // Loads extraTable, which supplies the attach-height values read in the node loop.
                extraTable = TableFactory.Invoke();
                adapter = ObjectValue.Invoke(RowValueReader.Invoke(sql, connectionString));
                arguments = ObjectArrays.Create(BlobReader.ReadInt32(58864));
                arguments[BlobReader.ReadInt32(58868)] = extraTable;
                copyBack = BoolArrays.Create(BlobReader.ReadInt32(58872));
                copyBack[BlobReader.ReadInt32(58876)] = BlobReader.ReadInt32(58880) != 0;
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Get(528419), arguments, null, null, copyBack, BlobReader.ReadInt32(58884) != 0);
                if (copyBack[BlobReader.ReadInt32(58888)])
                    extraTable = TableConverter.FromObject(ObjectToType.Invoke(ObjectValue.Invoke(arguments[BlobReader.ReadInt32(58892)]), ValueFormatter.Invoke(ContextProvider.GetCurrent())));
                LateBoundCall.Invoke(adapter, null, ResourceStrings.Get(1152162), ObjectArrays.Create(BlobReader.ReadInt32(58896)), null, null, null, BlobReader.ReadInt32(58900) != 0);
                adapter = ObjectDefaults.Value;

                // Both the detail and extra tables are keyed on the column named by the same
                // stored text that the per-node filters below read from each node row, so each
                // lookup matches on that one column.
                keyColumns = ColumnArrays.Create(BlobReader.ReadInt32(58924));
                keyColumns[BlobReader.ReadInt32(58928)] = ColumnByName.Call(ColumnsAccessor.Call(detailTable), ResourceStrings.Get(612643));
                PrimaryKeySetter.Call(detailTable, keyColumns);
                keyColumns = ColumnArrays.Create(BlobReader.ReadInt32(58932));
                keyColumns[BlobReader.ReadInt32(58936)] = ColumnByName.Call(ColumnsAccessor.Call(extraTable), ResourceStrings.Get(612643));
                PrimaryKeySetter.Call(extraTable, keyColumns);
                // Reports a stored status text; the same text is written into every node result
                // row.
                this.ReportStatus(ResourceStrings.Get(531320));

                // Walks mainTable by index; the index is not stepped by one but past each whole
                // group, see the end of the loop.
                int rowIndex = BlobReader.ReadInt32(58948);
                int lastRow = checked(RowCounter.Call(TableRows.Call(mainTable)) - BlobReader.ReadInt32(58952));
                while (rowIndex <= lastRow)
                {
                    // nodeRows holds every main row whose grouping field equals that of the
                    // current row, found by a filter built from two stored texts around the field
                    // value.
                    nodeRows = DataRowSelector.Call(mainTable, ObjectToString.Invoke(StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(1184156), RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(mainTable), rowIndex), ResourceStrings.Get(423891))), ResourceStrings.Get(945))));
                    // Group totals and the fallback values start from stored doubles for each
                    // group, so totals never carry over between groups.
                    attachHeight = BlobReader.ReadDouble(58956);
                    spanLength = BlobReader.ReadDouble(58964);
                    momentValue = BlobReader.ReadDouble(58972);
                    tensionValue = BlobReader.ReadDouble(58980);
                    momentTotal = BlobReader.ReadDouble(58988);
                    tensionTotal = BlobReader.ReadDouble(58996);

                    // Visits each row of the group as a node; each pass ends with one row added to
                    // spareTableSix.
                    int nodeIndex = BlobReader.ReadInt32(59004);
                    while (nodeIndex < checked((int)ArrayLengths.GetLength(nodeRows)))
                    {
                        nodeRow = nodeRows[nodeIndex];
                        // Detail rows for this node are chosen by the node's key, using the same
                        // key column that was set on detailTable above.
                        detailRows = DataRowSelector.Call(detailTable, ObjectToString.Invoke(StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(1037086), RowFieldByName.Call(nodeRow, ResourceStrings.Get(612643))), ResourceStrings.Get(945))));
                        // Per-node values are reset here, so a node with no matching detail row is
                        // written with these stored defaults and adds nothing to tensionTotal.
                        spanLength = BlobReader.ReadDouble(59008);
                        attachHeight = BlobReader.ReadDouble(59016);
                        momentValue = BlobReader.ReadDouble(59024);
                        tensionValue = BlobReader.ReadDouble(59032);
                        if (System.Linq.Enumerable.Count(detailRows) > BlobReader.ReadInt32(59040))
                        {
                            // The first matched row's position in detailTable is looked up, and
                            // the columns below are read through that position.
                            foundIndex = RowIndexReader.Call(TableRows.Call(detailTable), detailRows[BlobReader.ReadInt32(59044)]);
                            // Work goes on only when that position passes the stored check.
                            if ((foundIndex < BlobReader.ReadInt32(59048) ? 1 : 0) == BlobReader.ReadInt32(59052))
                            {
                                // factor is read before the span is chosen; only its absolute
                                // value is used later, so its sign never changes a moment.
                                factor = ObjectToDouble.Invoke(RowFieldByName.Call(nodeRow, ResourceStrings.Get(1196716)));
                                // When a flag column of the detail row is true, the span is a
                                // stored constant; otherwise it is read from another column of the
                                // same row.
                                if (BoolConverter.Invoke(ObjectValue.Invoke(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(detailTable), foundIndex), BlobReader.ReadInt32(59056)))))
                                    spanLength = BlobReader.ReadDouble(59060);
                                else
                                    spanLength = ObjectToDouble.Invoke(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(detailTable), foundIndex), BlobReader.ReadInt32(59068)));

                                // Extra rows for the node are found with the same key filter as
                                // the detail rows; height and moment are set only when a match
                                // exists.
                                extraRows = DataRowSelector.Call(extraTable, ObjectToString.Invoke(StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(1037086), RowFieldByName.Call(nodeRow, ResourceStrings.Get(612643))), ResourceStrings.Get(945))));
                                if (System.Linq.Enumerable.Count(extraRows) > BlobReader.ReadInt32(59072))
                                {
                                    foundIndex = RowIndexReader.Call(TableRows.Call(extraTable), extraRows[BlobReader.ReadInt32(59076)]);
                                    if ((foundIndex < BlobReader.ReadInt32(59080) ? 1 : 0) == BlobReader.ReadInt32(59084))
                                    {
                                        // Since & binds tighter than &&, the settings row count
                                        // guards both text comparisons together: with too few
                                        // settings rows neither cell is read and the else branch
                                        // picks the height columns.
                                        condition = RowCounter.Call(TableRows.Call(settingsTable)) > BlobReader.ReadInt32(59088)
                                            && StringComparer.Invoke(CellValueReader.Call(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(settingsTable), BlobReader.ReadInt32(59088)), ResourceStrings.Get(1196741))), ResourceStrings.Get(372502), BlobReader.ReadInt32(59092) != 0) == BlobReader.ReadInt32(59096)
                                            & StringComparer.Invoke(CellValueReader.Call(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(mainTable), rowIndex), ResourceStrings.Get(1196766))), ResourceStrings.Get(372502), BlobReader.ReadInt32(59100) != 0) == BlobReader.ReadInt32(59104);
                                        // Height is the sum of two extra-row values converted by
                                        // StringTrimmer; which two columns are used depends on the
                                        // condition above.
                                        if (condition)
                                            attachHeight = StringTrimmer.Invoke(ObjectValue.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(extraTable), foundIndex), ResourceStrings.Get(1196787)))) + StringTrimmer.Invoke(ObjectValue.Invoke(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(extraTable), foundIndex), BlobReader.ReadInt32(59108))));
                                        else
                                            attachHeight = StringTrimmer.Invoke(ObjectValue.Invoke(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(extraTable), foundIndex), BlobReader.ReadInt32(59112)))) + StringTrimmer.Invoke(ObjectValue.Invoke(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(extraTable), foundIndex), BlobReader.ReadInt32(59116))));
                                        // Moment adds |factor| × height × span ÷ a stored divisor
                                        // D to the group total. For example, factor −2, height 10
                                        // and span 50 give 2 × 10 × 50 = 1000, so 1000 ÷ D is
                                        // added.
                                        momentTotal += AbsoluteValue.Invoke(factor) * attachHeight * spanLength / BlobReader.ReadDouble(59120);
                                        // The node's own moment uses the same product over a
                                        // second stored divisor, so the node value and the group
                                        // total may be scaled differently.
                                        momentValue = AbsoluteValue.Invoke(factor) * attachHeight * spanLength / BlobReader.ReadDouble(59128);
                                    }
                                }

                                // Tension is computed only when a detail row was found, even if no
                                // extra row matched, in which case momentValue keeps its default.
                                pullingTension = ObjectToDouble.Invoke(RowFieldByName.Call(nodeRow, ResourceStrings.Get(612601)));
                                rightValue = ObjectToDouble.Invoke(RowFieldByName.Call(nodeRow, ResourceStrings.Get(1196816)));
                                // Tension is (pullingTension − rightValue × span) times a stored
                                // factor k. With 1200, 3 and a span of 100 this gives (1200 − 300)
                                // × k = 900k.
                                tensionValue = (pullingTension - rightValue * spanLength) * BlobReader.ReadDouble(59136);
                                // tensionTotal sums these node tensions over the whole group.
                                tensionTotal += tensionValue;
                            }
                        }

                        // If a settings cell matches a stored text, both moment values are
                        // overwritten with stored constants on this node, dropping whatever the
                        // group total held up to this point.
                        if (RowCounter.Call(TableRows.Call(settingsTable)) > BlobReader.ReadInt32(59144))
                        {
                            condition = StringComparer.Invoke(CellValueReader.Call(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(settingsTable), BlobReader.ReadInt32(59148)), BlobReader.ReadInt32(59152))), ResourceStrings.Get(39336), BlobReader.ReadInt32(59156) != 0) == BlobReader.ReadInt32(59160);
                            if (condition)
                            {
                                momentTotal = BlobReader.ReadDouble(59164);
                                momentValue = BlobReader.ReadDouble(59172);
                            }
                        }

                        // Builds one node result row; each value goes into the array slot given by
                        // its stored index, and the array is added to spareTableSix as one row.
                        System.Data.DataRowCollection nodeResultRows = TableRows.Call(this.spareTableSix);
                        values = ObjectArrays.Create(BlobReader.ReadInt32(59180));
                        values[BlobReader.ReadInt32(59184)] = ObjectValue.Invoke(RowFieldByName.Call(nodeRow, ResourceStrings.Get(156541)));
                        // Status text and formatted refresh time are written into every node row,
                        // so all rows from one run share them.
                        values[BlobReader.ReadInt32(59188)] = ResourceStrings.Get(531320);
                        values[BlobReader.ReadInt32(59192)] = DateFormatter.Invoke(ref this.lastRefreshTime, ResourceStrings.Get(507));
                        values[BlobReader.ReadInt32(59196)] = ObjectValue.Invoke(RowFieldByName.Call(nodeRow, ResourceStrings.Get(612643)));
                        // Slots not computed here are filled with empty strings or stored
                        // integers.
                        values[BlobReader.ReadInt32(59200)] = "";
                        values[BlobReader.ReadInt32(59204)] = BlobReader.ReadInt32(59208);
                        values[BlobReader.ReadInt32(59212)] = BlobReader.ReadInt32(59216);
                        values[BlobReader.ReadInt32(59220)] = "";
                        values[BlobReader.ReadInt32(59224)] = ObjectValue.Invoke(RowFieldByName.Call(nodeRow, ResourceStrings.Get(1196816)));
                        values[BlobReader.ReadInt32(59228)] = ObjectValue.Invoke(RowFieldByName.Call(nodeRow, ResourceStrings.Get(612601)));
                        // The computed span, height, moment and tension are stored as they stand
                        // after the settings override above.
                        values[BlobReader.ReadInt32(59232)] = spanLength;
                        values[BlobReader.ReadInt32(59236)] = attachHeight;
                        values[BlobReader.ReadInt32(59240)] = momentValue;
                        values[BlobReader.ReadInt32(59244)] = BlobReader.ReadInt32(59248);
                        values[BlobReader.ReadInt32(59252)] = BlobReader.ReadInt32(59256);
                        values[BlobReader.ReadInt32(59260)] = tensionValue;
                        values[BlobReader.ReadInt32(59264)] = BlobReader.ReadInt32(59268);
                        values[BlobReader.ReadInt32(59272)] = BlobReader.ReadInt32(59276);
                        values[BlobReader.ReadInt32(59280)] = BlobReader.ReadInt32(59284);
                        values[BlobReader.ReadInt32(59288)] = BlobReader.ReadInt32(59292);
                        values[BlobReader.ReadInt32(59296)] = BlobReader.ReadInt32(59300);
                        values[BlobReader.ReadInt32(59304)] = ObjectValue.Invoke(RowFieldByName.Call(nodeRow, ResourceStrings.Get(1196841)));
                        values[BlobReader.ReadInt32(59308)] = BlobReader.ReadInt32(59312);
                        values[BlobReader.ReadInt32(59316)] = ObjectValue.Invoke(RowFieldByName.Call(nodeRow, ResourceStrings.Get(1196856)));
                        values[BlobReader.ReadInt32(59320)] = BlobReader.ReadInt32(59324);
                        // Appends the row right away, so rows already added remain if a later node
                        // throws.
                        RowAdder.Call(nodeResultRows, values);

                        nodeIndex = checked(nodeIndex + BlobReader.ReadInt32(59328));
                    }

                    // After all nodes, one group row is added to spareTableTwo with three fields
                    // of the main row at rowIndex and the group's tension and moment totals.
                    System.Data.DataRowCollection segmentResultRows = TableRows.Call(this.spareTableTwo);
                    values = ObjectArrays.Create(BlobReader.ReadInt32(59332));
                    values[BlobReader.ReadInt32(59336)] = ObjectValue.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(mainTable), rowIndex), ResourceStrings.Get(251913)));
                    values[BlobReader.ReadInt32(59340)] = ObjectValue.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(mainTable), rowIndex), ResourceStrings.Get(1196873)));
                    values[BlobReader.ReadInt32(59344)] = ObjectValue.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(mainTable), rowIndex), ResourceStrings.Get(1196896)));
                    values[BlobReader.ReadInt32(59348)] = tensionTotal;
                    values[BlobReader.ReadInt32(59352)] = momentTotal;
                    RowAdder.Call(segmentResultRows, values);

                    // Skips past the group by its size adjusted by two stored offsets. This only
                    // lands on the next group when rows of a group lie next to each other in
                    // mainTable, as they come from the main query.
                    rowIndex = checked(rowIndex + (System.Linq.Enumerable.Count(nodeRows) - BlobReader.ReadInt32(59356)));
                    rowIndex = checked(rowIndex + BlobReader.ReadInt32(59364));
                }
            }
            catch (System.Exception ex)
            {
                // The exception is set as the project error before the message is built and
                // cleared again after it, keeping that state for the duration of the handler.
                ProjectErrorSetter.Invoke(ex);
                // Stack trace built with a stored flag; the frame read is counted back from the
                // end of the trace by a stored offset, and that frame's line number goes into the
                // message.
                System.Diagnostics.StackTrace trace = StackTraces.Invoke(ex, BlobReader.ReadInt32(59368) != 0);
                int lineNumber = FrameLineNumber.Call(FrameReader.Call(trace, checked(FrameIndexes.Call(trace) - BlobReader.ReadInt32(59372))));
                // Message parts alternate stored labels with the exception message, the current
                // time stamp and the line number.
                string[] parts = StringArrayFactory.Create(BlobReader.ReadInt32(59376));
                parts[BlobReader.ReadInt32(59380)] = ResourceStrings.Get(156621);
                parts[BlobReader.ReadInt32(59384)] = ExceptionMessageFormatter.Call(ex);
                parts[BlobReader.ReadInt32(59388)] = ResourceStrings.Get(36883);
                parts[BlobReader.ReadInt32(59392)] = TimeStamps.Call(DateTimes.Invoke());
                parts[BlobReader.ReadInt32(59396)] = ResourceStrings.Get(36906);
                parts[BlobReader.ReadInt32(59400)] = IntToString.Invoke(lineNumber);
                // The joined text is the only sign of failure given to callers; nothing is
                // rethrown, and the tables keep any rows added before the error.
                this.pendingNoticeJ = StringJoiner.Invoke(parts);
                ProjectErrorClearer.Invoke();
            }
        }
    }
}
