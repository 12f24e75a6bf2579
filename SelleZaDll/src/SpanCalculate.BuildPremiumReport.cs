/*
 * Builds a four-column premium table from a report query and publishes it through
 * ClientWisePremium, or leaves a message in PremiumErrorMessage instead. BuildPremiumReport takes
 * five values out of a packed parameter string and builds a where clause from resource fragments
 * and the class's code-list and notice fields. It then runs the query and copies each result row,
 * with a rate, into spareTableThree. The private helpers read integer constants by id, and each
 * one uses a fixed run of consecutive ids spaced four apart, so each caller's starting id reserves
 * a block that the next caller must not overlap.
 */
using System;
using System.Data;
using Core;
using StringComparer = Core.StringComparer;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public abstract partial class SpanCalculate : ApexClass
    {
        /// <summary>
        /// Reads parameters and the fields primaryCodeList, secondaryCodeList, tertiaryCodeList,
        /// pendingNoticeL and pendingNoticeN, and reports only through fields. The five parameter
        /// reads run before the try block, so a failure there reaches the caller, while failures
        /// inside the try end up in PremiumErrorMessage.
        /// </summary>
        internal void BuildPremiumReport(string parameters)
        {
            // Each part is the item at a constant index after splitting parameters on one
            // separator character. For example, ids 60188 to 60196 drive the split and 60200 picks
            // the item, so each part uses a block of sixteen.
            string firstPart = ObjectToString.Invoke(ArrayItemReader.Call(SplitPackedValue(parameters, 60188), ReadConstant(60200)));
            string secondPart = ObjectToString.Invoke(ArrayItemReader.Call(SplitPackedValue(parameters, 60204), ReadConstant(60216)));
            string thirdPart = ObjectToString.Invoke(ArrayItemReader.Call(SplitPackedValue(parameters, 60220), ReadConstant(60232)));
            string filterValue = ObjectToString.Invoke(ArrayItemReader.Call(SplitPackedValue(parameters, 60236), ReadConstant(60248)));
            string codeList = ObjectToString.Invoke(ArrayItemReader.Call(SplitPackedValue(parameters, 60252), ReadConstant(60264)));
            string WhereClause;
            string queryError;
            DataTable dtrate;
            // Cleared first, so a message from an earlier call never survives this one.
            PremiumErrorMessage = "";
            // When StaticHolder61's check matches the constant, only the resource message is set:
            // no query runs and ClientWisePremium keeps its previous value.
            if ((StaticHolder61.Call(this) ? 1 : 0) == ReadConstant(60268))
                PremiumErrorMessage = ResourceStrings.Get(571400);
            else
            {
                try
                {
                    // spareTableThree is replaced before the query runs, so after a query failure
                    // it holds this new table with only its four columns.
                    spareTableThree = TableFactory.Invoke();
                    TypedColumnAdder.Call(ColumnsAccessor.Call(spareTableThree), ResourceStrings.Get(156541), ValueFormatter.Invoke(TypeReferences.Get()));
                    TypedColumnAdder.Call(ColumnsAccessor.Call(spareTableThree), ResourceStrings.Get(156564), ValueFormatter.Invoke(TypeReferences.Get()));
                    TypedColumnAdder.Call(ColumnsAccessor.Call(spareTableThree), ResourceStrings.Get(156587), ValueFormatter.Invoke(TypeReferences.Get()));
                    TypedColumnAdder.Call(ColumnsAccessor.Call(spareTableThree), ResourceStrings.Get(156164), ValueFormatter.Invoke(TypeReferences2.Get()));
                    // pendingNoticeL selects the clause shape. This branch builds one section, and
                    // the other branch builds two similar sections in sequence.
                    if (MatchesText(pendingNoticeL, ResourceStrings.Get(1152284), 60272))
                    {
                        WhereClause = "";
                        WhereClause = AppendResources(WhereClause, 1203864, 1204036, 1204232, 1113947);
                        WhereClause = StringConcat.Invoke(WhereClause, ObjectTextConcat.Invoke(ResourceStrings.Get(1204325), filterValue));
                        WhereClause = AppendResources(WhereClause, 1114285, 1114372);
                        WhereClause = StringConcat.Invoke(WhereClause, StringSlicer2.Call(primaryCodeList, ResourceStrings.Get(1294), ResourceStrings.Get(1319)));
                        // What MatchesText returns against the empty string depends on its three
                        // constants, so those values decide whether a blank or a non-blank list
                        // adds the fragment.
                        if (MatchesText(TextTrimmer.Call(secondaryCodeList), "", 60284))
                            WhereClause = StringConcat.Invoke(WhereClause, StringSlicer2.Call(secondaryCodeList, ResourceStrings.Get(77725), ResourceStrings.Get(648633)));
                        if (MatchesText(TextTrimmer.Call(pendingNoticeN), "", 60296))
                            WhereClause = StringConcat.Invoke(WhereClause, ObjectTextConcat.Invoke(ResourceStrings.Get(1201680), pendingNoticeN));
                        WhereClause = StringConcat.Invoke(WhereClause, StringSlicer2.Call(tertiaryCodeList, ResourceStrings.Get(28873), ResourceStrings.Get(648357)));
                        // AppendCodeList uses ids 60308 through 60408, which is why the next
                        // constant block begins at 60412.
                        WhereClause = AppendCodeList(WhereClause, ref codeList, 60308, 1202375, 1202458, 1202537);
                        WhereClause = AppendResources(WhereClause, 1114516, 1204475);
                    }
                    else
                    {
                        WhereClause = "";
                        WhereClause = AppendResources(WhereClause, 1204681, 1204849, 1205003, 1205122, 1204232, 1205233);
                        WhereClause = StringConcat.Invoke(WhereClause, ObjectTextConcat.Invoke(ResourceStrings.Get(1205447), filterValue));
                        WhereClause = AppendResources(WhereClause, 1205593, 1205688, 1205771, 1205911, 1206043, 1206179);
                        WhereClause = StringConcat.Invoke(WhereClause, StringSlicer2.Call(primaryCodeList, ResourceStrings.Get(1294), ResourceStrings.Get(1319)));
                        if (MatchesText(TextTrimmer.Call(secondaryCodeList), "", 60412))
                            WhereClause = StringConcat.Invoke(WhereClause, StringSlicer2.Call(secondaryCodeList, ResourceStrings.Get(77725), ResourceStrings.Get(161687)));
                        if (MatchesText(TextTrimmer.Call(pendingNoticeN), "", 60424))
                            WhereClause = StringConcat.Invoke(WhereClause, ObjectTextConcat.Invoke(ResourceStrings.Get(1206260), pendingNoticeN));
                        WhereClause = StringConcat.Invoke(WhereClause, StringSlicer2.Call(tertiaryCodeList, ResourceStrings.Get(28873), ResourceStrings.Get(884485)));
                        WhereClause = AppendCodeList(WhereClause, ref codeList, 60436, 1206341, 1206420, 1206495);
                        // Starts the second section, which repeats the filter, code-list and
                        // notice pieces from the same inputs.
                        WhereClause = AppendResources(WhereClause, 1206582, 1206693, 201449, 1206895, 1207031, 1205003, 1207183, 1204232, 1205233);
                        WhereClause = StringConcat.Invoke(WhereClause, ObjectTextConcat.Invoke(ResourceStrings.Get(1205447), filterValue));
                        WhereClause = AppendResources(WhereClause, 1205593, 1205688, 1205771, 1205911, 1206043, 1207286);
                        WhereClause = StringConcat.Invoke(WhereClause, StringSlicer2.Call(primaryCodeList, ResourceStrings.Get(1294), ResourceStrings.Get(1319)));
                        if (MatchesText(TextTrimmer.Call(secondaryCodeList), "", 60540))
                            WhereClause = StringConcat.Invoke(WhereClause, StringSlicer2.Call(secondaryCodeList, ResourceStrings.Get(77725), ResourceStrings.Get(161687)));
                        if (MatchesText(TextTrimmer.Call(pendingNoticeN), "", 60552))
                            WhereClause = StringConcat.Invoke(WhereClause, ObjectTextConcat.Invoke(ResourceStrings.Get(1206260), pendingNoticeN));
                        WhereClause = StringConcat.Invoke(WhereClause, StringSlicer2.Call(tertiaryCodeList, ResourceStrings.Get(28873), ResourceStrings.Get(884485)));
                        // codeList arrives here as the call above left it, because that call
                        // writes back through ref.
                        WhereClause = AppendCodeList(WhereClause, ref codeList, 60564, 1206341, 1206420, 1206495);
                        WhereClause = AppendResources(WhereClause, 1207367, 1206693);
                    }

                    // Reset just before the call, so only text from this query is tested below.
                    queryError = string.Empty;
                    dtrate = ReportQueryRunner.Call(this, WhereClause, firstPart, secondPart, thirdPart, ref queryError);
                    // A slice of queryError is compared with a resource string. On a match, the
                    // message becomes the shared error prefix plus the rest of queryError from a
                    // constant position, and the method returns before ClientWisePremium is
                    // assigned.
                    if (MatchesText(StringSlicer.Call(queryError, ReadConstant(60668), ReadConstant(60672)), ResourceStrings.Get(1031), 60676))
                    {
                        PremiumErrorMessage = StringConcat.Invoke(ResourceStrings.Get(1114906), StringMid.Call(queryError, ReadConstant(60688)));
                        return;
                    }

                    // The loop bound is inclusive and equals the row count less a constant; the
                    // start and step are constants as well.
                    int lastRow = RowCounter.Call(TableRows.Call(dtrate)) - ReadConstant(60696);
                    for (int i = ReadConstant(60692); i <= lastRow; i += ReadConstant(60732))
                    {
                        DataRow row = ColumnAccessor.Call(TableRows.Call(dtrate), i);
                        double rate;
                        // The rate comes from the row's field when BoolConverter's result on that
                        // field matches a constant; otherwise a stored double constant is used, so
                        // every output row gets a rate.
                        if ((BoolConverter.Invoke(ObjectValue.Invoke(RowFieldByName.Call(row, ResourceStrings.Get(1207476)))) ? 1 : 0) == ReadConstant(60700))
                            rate = StringTrimmer.Invoke(ObjectValue.Invoke(RowFieldByName.Call(row, ResourceStrings.Get(1207476))));
                        else
                            rate = BlobReader.ReadDouble(60704);

                        object[] values = ObjectArrays.Create(ReadConstant(60712));
                        // The first three values are read by the same resource names that named
                        // spareTableThree's first three columns, and the fourth slot takes the
                        // rate for the column typed from TypeReferences2.
                        values[ReadConstant(60716)] = ObjectValue.Invoke(RowFieldByName.Call(row, ResourceStrings.Get(156541)));
                        values[ReadConstant(60720)] = ObjectValue.Invoke(RowFieldByName.Call(row, ResourceStrings.Get(156564)));
                        values[ReadConstant(60724)] = ObjectValue.Invoke(RowFieldByName.Call(row, ResourceStrings.Get(156587)));
                        values[ReadConstant(60728)] = rate;
                        RowAdder.Call(TableRows.Call(spareTableThree), values);
                    }
                    // Assigned only after every row is copied, so a failure partway through the
                    // loop leaves ClientWisePremium unchanged.
                    ClientWisePremium = spareTableThree;
                }
                catch (Exception ex)
                {
                    // The exception is recorded, turned into a message with the same prefix
                    // resource the query-error path uses, and then cleared, so nothing is
                    // rethrown.
                    ProjectErrorSetter.Invoke(ex);
                    PremiumErrorMessage = StringConcat.Invoke(ResourceStrings.Get(1114906), ErrorFormatter.Call(ex));
                    ProjectErrorClearer.Invoke();
                }
            }
        }

        /// <summary>
        /// Every integer used here as an index, bound, step, size or comparison target is read by
        /// id from BlobReader.
        /// </summary>
        private static int ReadConstant(int id)
        {
            return BlobReader.ReadInt32(id);
        }

        private static string[] SplitPackedValue(string text, int firstId)
        {
            // The array size, the slot that is filled and that slot's character come from the
            // three consecutive ids starting at firstId.
            char[] separators = CharArrays.Create(ReadConstant(firstId));
            separators[ReadConstant(firstId + 4)] = (char)ReadConstant(firstId + 8);
            return StringSplit.Call(text, separators);
        }

        private static bool MatchesText(string left, string right, int firstId)
        {
            // The compare flag comes from firstId. StringComparer's result is tested against the
            // constant at firstId+4, and that bool against the one at firstId+8, so the constants
            // decide whether a call means equal or not equal.
            return (StringComparer.Invoke(left, right, ReadConstant(firstId) != 0) == ReadConstant(firstId + 4) ? 1 : 0) == ReadConstant(firstId + 8);
        }

        private static string AppendResources(string text, params int[] resourceIds)
        {
            // Fragments are appended in argument order; with no ids, text is returned unchanged.
            foreach (int resourceId in resourceIds)
                text = StringConcat.Invoke(text, ResourceStrings.Get(resourceId));
            return text;
        }

        /// <summary>
        /// Adds the codeList condition to WhereClause and splits a long list into several groups.
        /// It reads constants from firstId through firstId+100, so callers space their ids by 104.
        /// </summary>
        private static string AppendCodeList(string WhereClause, ref string codeList, int firstId, int firstHeadId, int nextHeadId, int singleCodeId)
        {
            if (!MatchesText(TextTrimmer.Call(codeList), "", firstId))
                return WhereClause;

            // The prefixed list is written back through ref, so the caller's codeList keeps the
            // prefix.
            codeList = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), codeList);
            // When the split yields no more items than a constant, the whole list goes into one
            // fragment introduced by the singleCodeId resource.
            if (!((int)ArrayLengthHelper.Length(SplitPackedValue(codeList, firstId + 12)) > ReadConstant(firstId + 24)))
                return StringConcat.Invoke(WhereClause, ObjectTextConcat.Invoke(ResourceStrings.Get(singleCodeId), codeList));

            string head = ResourceStrings.Get(firstHeadId);
            string chunk = string.Empty;
            int start = ReadConstant(firstId + 28);
            int last = (int)ArrayLengthHelper.Length(SplitPackedValue(codeList, firstId + 32));
            // Walks from a constant start to the item count inclusive, and index minus a constant
            // offset gives the array position. Whenever index modulo a constant equals a set
            // remainder, the current group is closed and a new one starts.
            for (int index = start; index <= last; index += ReadConstant(firstId + 92))
            {
                if (index % ReadConstant(firstId + 44) == ReadConstant(firstId + 48))
                {
                    // Closing a group cuts chunk by a constant start and a length reduced by a
                    // constant, appends a closing resource and adds head plus chunk. head then
                    // switches to nextHeadId, so only the first group uses firstHeadId.
                    chunk = StringConcat.Invoke(StringSlicer.Call(chunk, ReadConstant(firstId + 52), StringLength.Call(chunk) - ReadConstant(firstId + 56)), ResourceStrings.Get(32944));
                    WhereClause = Concatenator.Invoke(WhereClause, head, chunk);
                    head = ResourceStrings.Get(nextHeadId);
                    // The item at the boundary index starts the new chunk, followed by the
                    // resource 394 fragment.
                    chunk = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Call(SplitPackedValue(codeList, firstId + 60), index - ReadConstant(firstId + 72)), ResourceStrings.Get(394)));
                }
                else
                {
                    // Other items are appended to chunk, each followed by the same fragment.
                    chunk = ObjectToString.Invoke(StringConverter.Invoke(chunk, StringConverter.Invoke(ArrayItemReader.Call(SplitPackedValue(codeList, firstId + 76), index - ReadConstant(firstId + 88)), ResourceStrings.Get(394))));
                }
            }
            // The last open group is closed the same way, but with resource 574308, so the final
            // group is always appended even when the loop ends partway through a group.
            chunk = StringConcat.Invoke(StringSlicer.Call(chunk, ReadConstant(firstId + 96), StringLength.Call(chunk) - ReadConstant(firstId + 100)), ResourceStrings.Get(574308));
            return Concatenator.Invoke(WhereClause, head, chunk);
        }
    }
}
