/*
 * Builds a SQL select text from a delimited criteria string, fills a DataTable through a
 * late-bound call, and stores that table in one of thirteen segment-table fields chosen by a key
 * taken from the criteria. The criteria are split into positional parts. The query is assembled in
 * source order from resource-string fragments, numeric criteria, quoted text criteria and the
 * instance filters primaryFilter, secondaryFilter and commonFilter. QueryText is built from
 * ProcedureName, FilterKey and FilterValue and set on the instance before the fill. Any exception
 * ends the method and leaves only an error message in ClientTrunOverErrorMessage.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Data.SqlClient;


using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsMangementDashbord : SpanCalculate
    {
        /// <summary>
        /// Parts of iCriteria are read by position, so input with too few parts throws while
        /// indexing and ends in the catch block instead of reaching the caller.
        /// </summary>
        private void BuildStatusReport(string iCriteria)
        {
            try
            {
                DataTable dtData;

                Boolean blnPresence;

                string[] sCriteria;

                string msSelectQry = "";

                // Two shorthands used throughout: text maps a resource id to a string fragment,
                // and number reads an integer from BlobReader at an offset. Every array size,
                // index and comparison constant below comes from number.
                Func<int, string> text = ResourceStrings.Get;
                Func<int, int> number = BlobReader.ReadInt32;

                // The separator array is sized and filled from stored values before iCriteria is
                // split into the positional parts held in sCriteria.
                char[] separators = CharArrays.Create(number(19616));
                separators[number(19620)] = (char)number(19624);
                sCriteria = StringSplit.Apply(iCriteria, separators);
                dtData = TableFactory.Invoke();

                // blnPresence is read once and decides between fragment sets at two later points.
                blnPresence = TextToBoolean.Invoke(sCriteria[number(19628)]);

                // appendTexts writes to the captured local msSelectQry, so its appends interleave
                // with the StringFormatter reassignments strictly in source order.
                Action<int[]> appendTexts = ids =>
                {
                    foreach (int id in ids)
                    {
                        msSelectQry = StringConcat.Invoke(msSelectQry, text(id));
                    }
                };
                // numericCriterion parses a part as a double and turns it back into text, so the
                // query gets the parsed value rather than the raw input.
                Func<int, string> numericCriterion = index => ValueToString.Invoke(TextToDouble.Invoke(sCriteria[number(index)]));
                // criterionEquals uses exact double equality between a parsed part and a double
                // stored in the blob.
                Func<int, int, bool> criterionEquals = (index, valueId) => TextToDouble.Invoke(sCriteria[number(index)]) == BlobReader.ReadDouble(valueId);
                // criterionFilled trims a part and compares it with the empty string, with a
                // stored flag as the third comparer argument, then tests the 0/1 outcome against a
                // stored expected value.
                Func<int, int, int, int, bool> criterionFilled = (index, modeId, resultId, expectedId) =>
                    (Core.StringComparer.Invoke(TextTrimmer.Apply(sCriteria[number(index)]), "", number(modeId) != 0) == number(resultId) ? 1 : 0) == number(expectedId);

                msSelectQry = "";
                // Each StringFormatter call takes the current text, a leading fragment, a value
                // and a trailing fragment, and its result replaces msSelectQry.
                msSelectQry = StringFormatter.Invoke(msSelectQry, text(684081), numericCriterion(19632), text(684140));
                msSelectQry = StringFormatter.Invoke(msSelectQry, text(684245), numericCriterion(19636), text(684304));
                appendTexts(new[] { 684409 });
                msSelectQry = StringFormatter.Invoke(msSelectQry, text(684549), numericCriterion(19640), text(684594));
                appendTexts(new[] { 684663, 684829, 685065 });

                if ((blnPresence ? 1 : 0) == number(19644))
                {
                    appendTexts(new[] { 685307 });
                }
                else
                {
                    appendTexts(new[] { 685307 });
                }

                appendTexts(new[] { 685551, 685713, 685861, 686037, 686217, 686401 });

                // These optional fragments are added only when a criterion equals its stored
                // value; both tests can pass, and then both fragments are added.
                if (criterionEquals(19648, 19652))
                {
                    appendTexts(new[] { 677004 });
                }
                if (criterionEquals(19660, 19664))
                {
                    appendTexts(new[] { 677115 });
                }

                // The filter fields are instance state and are inserted unchanged, together with
                // fragments taken from resource strings.
                msSelectQry = StringConcat.Invoke(msSelectQry, StringSlicer2.Apply(primaryFilter, text(28873), text(686581)));
                msSelectQry = StringConcat.Invoke(msSelectQry, StringSlicer2.Apply(secondaryFilter, text(77725), text(686648)));
                msSelectQry = StringConcat.Invoke(msSelectQry, commonFilter);
                // Doubling each single quote keeps the criterion inside one quoted SQL literal.
                msSelectQry = StringFormatter.Invoke(msSelectQry, text(686709), sCriteria[number(19672)].Replace("'", "''"), text(160705));

                if (criterionFilled(19676, 19680, 19684, 19688))
                {
                    msSelectQry = StringFormatter.Invoke(msSelectQry, text(686861), TextTrimmer.Apply(sCriteria[number(19692)].Replace("'", "''")), text(59389));
                }

                // The second block has the same shape as the first but reads its own criterion
                // positions and fragment ids.
                appendTexts(new[] { 686940, 140726, 687063 });

                if ((blnPresence ? 1 : 0) == number(19696))
                {
                    appendTexts(new[] { 687301 });
                }
                else
                {
                    appendTexts(new[] { 687559, 678080, 687827, 688073 });
                }

                appendTexts(new[] { 688205, 688371, 688513, 688685, 688861, 689041 });

                if (criterionEquals(19700, 19704))
                {
                    appendTexts(new[] { 677004 });
                }
                if (criterionEquals(19712, 19716))
                {
                    appendTexts(new[] { 677115 });
                }

                msSelectQry = StringConcat.Invoke(msSelectQry, StringSlicer2.Apply(primaryFilter, text(28873), text(689217)));
                msSelectQry = StringConcat.Invoke(msSelectQry, StringSlicer2.Apply(secondaryFilter, text(77725), text(689280)));
                msSelectQry = StringConcat.Invoke(msSelectQry, commonFilter);
                msSelectQry = StringFormatter.Invoke(msSelectQry, text(689337), sCriteria[number(19724)].Replace("'", "''"), text(160705));

                if (criterionFilled(19728, 19732, 19736, 19740))
                {
                    msSelectQry = StringFormatter.Invoke(msSelectQry, text(689485), TextTrimmer.Apply(sCriteria[number(19744)].Replace("'", "''")), text(59389));
                }

                // The closing section adds three more numeric criteria, each wrapped in its own
                // fragments.
                appendTexts(new[] { 689560, 689679, 689752, 689847 });
                msSelectQry = StringFormatter.Invoke(msSelectQry, text(689926), numericCriterion(19748), text(689989));
                msSelectQry = StringFormatter.Invoke(msSelectQry, text(690064), numericCriterion(19752), text(690127));
                msSelectQry = StringFormatter.Invoke(msSelectQry, text(690064), numericCriterion(19756), text(690202));
                appendTexts(new[] { 690241 });

                // QueryText alternates fixed fragments with ProcedureName, FilterKey and
                // FilterValue. It must be assigned before RowValueReader is called, which reads
                // it.
                string[] connectionParts = StringArrayFactory.Create(number(19760));
                connectionParts[number(19764)] = text(683763);
                connectionParts[number(19768)] = ProcedureName;
                connectionParts[number(19772)] = text(683788);
                connectionParts[number(19776)] = FilterKey;
                connectionParts[number(19780)] = text(683807);
                connectionParts[number(19784)] = FilterValue;
                connectionParts[number(19788)] = text(683828);
                this.QueryText = StringJoiner.Invoke(connectionParts);

                // The object returned here receives the fill call, made by a method name taken
                // from a resource string.
                object dataSource = ObjectValue.Invoke(RowValueReader.Invoke(msSelectQry, QueryText));
                string fillMethod = text(528419);
                // fillArguments carries dtData. The copyBack flag asks LateBoundCall to write a
                // changed by-ref argument back, and dtData is replaced from fillArguments only
                // when that flag is set afterwards.
                object[] fillArguments = ObjectArrays.Create(number(19792));
                fillArguments[number(19796)] = dtData;
                bool[] copyBack = BoolArrays.Create(number(19800));
                copyBack[number(19804)] = number(19808) != 0;
                LateBoundCall.Invoke(dataSource, null, fillMethod, fillArguments, null, null, copyBack, number(19812) != 0);
                if (copyBack[number(19816)])
                {
                    dtData = TableConverter.Convert(ObjectToType.Invoke(ObjectValue.Invoke(fillArguments[number(19820)]), ValueFormatter.Invoke(ContextProvider.Current())));
                }

                // The key is trimmed once. Each isSegment call compares it with a resource string,
                // using a stored mode flag and a stored expected result.
                string segmentKey = TextTrimmer.Apply(sCriteria[number(19824)]);
                Func<int, int, int, bool> isSegment = (keyId, modeId, resultId) =>
                    Core.StringComparer.Invoke(segmentKey, text(keyId), number(modeId) != 0) == number(resultId);

                // The first matching branch wins. A key that matches no branch leaves every
                // segment table as it was, and the filled table is dropped.
                if (isSegment(577, 19828, 19832))
                {
                    segmentTable1 = dtData;
                }
                else if (isSegment(570, 19836, 19840))
                {
                    segmentTable2 = dtData;
                }
                else if (isSegment(593, 19844, 19848))
                {
                    segmentTable3 = dtData;
                }
                else if (isSegment(602, 19852, 19856))
                {
                    segmentTable4 = dtData;
                }
                else if (isSegment(609, 19860, 19864))
                {
                    segmentTable5 = dtData;
                }
                else if (isSegment(584, 19868, 19872))
                {
                    segmentTable6 = dtData;
                }
                else if (isSegment(618, 19876, 19880))
                {
                    segmentTable7 = dtData;
                }
                else if (isSegment(531338, 19884, 19888))
                {
                    segmentTable8 = dtData;
                }
                else if (isSegment(531347, 19892, 19896))
                {
                    segmentTable9 = dtData;
                }
                else if (isSegment(531356, 19900, 19904))
                {
                    segmentTable10 = dtData;
                }
                else if (isSegment(531329, 19908, 19912))
                {
                    segmentTable11 = dtData;
                }
                else if (isSegment(531320, 19916, 19920))
                {
                    segmentTable12 = dtData;
                }
                else if (Core.StringComparer.Invoke(segmentKey, "", number(19924) != 0) == number(19928))
                {
                    segmentTable13 = dtData;
                }
                return;
            }
            catch (Exception ex)
            {
                // The error is set, the message is built from a resource prefix and the formatted
                // exception, and then the error is cleared. The method returns normally, so
                // callers learn of the failure only through ClientTrunOverErrorMessage.
                ProjectErrorSetter.Invoke(ex);
                this.ClientTrunOverErrorMessage = StringConcat.Invoke(ResourceStrings.Get(690282), ErrorFormatter.Apply(ex));
                ProjectErrorClearer.Invoke();
                return;
            }
        }
    }
}
