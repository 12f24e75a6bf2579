/*
 * Builds a long text from stored resource fragments and the parts of a delimited condition string,
 * then passes it to RowValueReader together with a query built from the class's procedure and
 * filter fields. A late-bound member call on that result fills a DataTable, which is stored in at
 * most one of eleven dashboardTable fields. The condition string drives everything: some parts are
 * inserted as values, some are optional clauses appended only when a flag test holds, and one
 * trimmed part picks the destination field. Shared class state includes statusMessage, which is
 * reset at the start and set on failure, the conditionText1, conditionText2 and
 * additionalCondition fields read while building the text, and QueryText, which is overwritten on
 * each call.
 */
using System;
using System.Data;
using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsMangementDashbord : SpanCalculate
    {
        /// <summary>
        /// Nothing is returned; results reach the rest of the class only through the dashboardTable
        /// fields, QueryText and statusMessage, so callers read those fields after calling.
        /// </summary>
        private void ExportDashboardReport(string strCondition)
        {
            // The separator array is sized and filled from stored numbers, and only one slot is
            // set here, so callers must build strCondition with that same separator.
            char[] separators = CharArrays.Create(BlobReader.ReadInt32(20832));
            separators[BlobReader.ReadInt32(20836)] = (char)BlobReader.ReadInt32(20840);
            // Every later read indexes strArray by a stored position; if strCondition splits into
            // too few parts, that indexing throws and the catch block reports it instead of
            // filling any table.
            string[] strArray = StringSplit.Split(strCondition, separators);
            // objtable starts as the table from TableFactory.Create and is replaced only when the
            // late call below reports its argument back.
            DataTable objtable = TableFactory.Create();
            try
            {
                // Clearing the message first means a caller checking statusMessage after a
                // successful run sees no leftover error from an earlier call.
                statusMessage = "";

                string sbComponent = "";

                // The first block of text starts here: several condition parts go through
                // TextToDouble.Normalize before being appended after their resource prefixes,
                // while the surrounding fragments are appended as stored.
                sbComponent = StringConcat.Concat(sbComponent, ObjectTextConcat.Concat(ResourceStrings.Get(700004), TextToDouble.Normalize(strArray[BlobReader.ReadInt32(20844)])));
                sbComponent = StringConcat.Concat(sbComponent, ObjectTextConcat.Concat(ResourceStrings.Get(700168), TextToDouble.Normalize(strArray[BlobReader.ReadInt32(20848)])));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(694949));
                sbComponent = StringConcat.Concat(sbComponent, ObjectTextConcat.Concat(ResourceStrings.Get(695000), TextToDouble.Normalize(strArray[BlobReader.ReadInt32(20852)])));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(700318));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(700448));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(700636));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(695553));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(695707));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(700778));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(700950));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(701144));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(695927));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(696087));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(696214));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(696346));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(701269));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(701399));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(701531));
                // conditionText1, conditionText2 and additionalCondition are class fields, so they
                // must be set before this method runs; each condition field goes through
                // StringSlicer2.Transform with a block-specific third argument, 282526 and 282465
                // here, 312245 and 155229 in the second block.
                sbComponent = StringConcat.Concat(sbComponent, StringSlicer2.Transform(conditionText1, ResourceStrings.Get(28873), ResourceStrings.Get(282526)));
                sbComponent = StringConcat.Concat(sbComponent, StringSlicer2.Transform(conditionText2, ResourceStrings.Get(77725), ResourceStrings.Get(282465)));
                sbComponent = StringConcat.Concat(sbComponent, additionalCondition);
                // Single quotes in this part are doubled, so a value like it's becomes it''s in
                // the text; unlike the optional clause below, this part is not trimmed first.
                sbComponent = StringConcat.Concat(sbComponent, ObjectTextConcat.Concat(ResourceStrings.Get(696762), strArray[BlobReader.ReadInt32(20856)].Replace("'", "''")));

                // The flag comes from comparing the trimmed part with an empty literal, with the
                // case argument and both expected results taken from stored numbers; when it
                // holds, an extra trimmed, quote-doubled clause is appended.
                bool flag = (Core.StringComparer.Compare(TextTrimmer.Trim(strArray[BlobReader.ReadInt32(20860)]), "", BlobReader.ReadInt32(20864) != 0) == BlobReader.ReadInt32(20868) ? 1 : 0) == BlobReader.ReadInt32(20872);
                if (flag)
                {
                    sbComponent = StringConcat.Concat(sbComponent, ObjectTextConcat.Concat(ResourceStrings.Get(696910), TextTrimmer.Trim(strArray[BlobReader.ReadInt32(20876)]).Replace("'", "''")));
                }

                // The second block mirrors the first: fragment 700950 appears again, the two
                // condition fields and additionalCondition are appended again, and a quoted part
                // plus an optional clause follow, each read from its own position in strArray.
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(701667));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(260326));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(701799));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(697269));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(697421));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(697538));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(701924));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(700950));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(702092));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(697750));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(697904));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(698027));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(698154));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(698286));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(698422));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(702226));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(702351));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(702478));
                sbComponent = StringConcat.Concat(sbComponent, StringSlicer2.Transform(conditionText1, ResourceStrings.Get(28873), ResourceStrings.Get(312245)));
                sbComponent = StringConcat.Concat(sbComponent, StringSlicer2.Transform(conditionText2, ResourceStrings.Get(77725), ResourceStrings.Get(155229)));
                sbComponent = StringConcat.Concat(sbComponent, additionalCondition);
                sbComponent = StringConcat.Concat(sbComponent, ObjectTextConcat.Concat(ResourceStrings.Get(698907), strArray[BlobReader.ReadInt32(20880)].Replace("'", "''")));

                // The same test is applied to different positions, so the two optional clauses are
                // included or left out independently of each other.
                flag = (Core.StringComparer.Compare(TextTrimmer.Trim(strArray[BlobReader.ReadInt32(20884)]), "", BlobReader.ReadInt32(20888) != 0) == BlobReader.ReadInt32(20892) ? 1 : 0) == BlobReader.ReadInt32(20896);
                if (flag)
                {
                    sbComponent = StringConcat.Concat(sbComponent, ObjectTextConcat.Concat(ResourceStrings.Get(699051), TextTrimmer.Trim(strArray[BlobReader.ReadInt32(20900)]).Replace("'", "''")));
                }

                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(702610));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(699270));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(699307));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(702737));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(699427));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(699476));
                // The closing section appends three more normalized parts and a final fragment;
                // the finished text is used only as the first argument to RowValueReader.Read.
                sbComponent = StringConcat.Concat(sbComponent, ObjectTextConcat.Concat(ResourceStrings.Get(702782), TextToDouble.Normalize(strArray[BlobReader.ReadInt32(20904)])));
                sbComponent = StringConcat.Concat(sbComponent, ObjectTextConcat.Concat(ResourceStrings.Get(702903), TextToDouble.Normalize(strArray[BlobReader.ReadInt32(20908)])));
                sbComponent = StringConcat.Concat(sbComponent, ObjectTextConcat.Concat(ResourceStrings.Get(699743), TextToDouble.Normalize(strArray[BlobReader.ReadInt32(20912)])));
                sbComponent = StringConcat.Concat(sbComponent, ResourceStrings.Get(699830));

                // QueryText is rebuilt from ProcedureName, FilterKey and FilterValue on every
                // call, replacing whatever the field held before.
                QueryText = DataRowQueries.BuildQuery(ResourceStrings.Get(674394), ProcedureName, FilterKey, FilterValue);
                // RowValueReader.Read receives both the built text and QueryText; its unwrapped
                // result is the object the member call below is made on.
                object objresult = ObjectValue.Unwrap(RowValueReader.Read(sbComponent, QueryText));

                object output = objresult;
                string getReturnVal = ResourceStrings.Get(528419);
                // obj holds the call arguments with objtable placed in one slot, and argsarr is
                // the matching per-argument flag array; both are sized from stored numbers and
                // must fit the member being called.
                object[] obj = ObjectArrays.Create(BlobReader.ReadInt32(20916));
                obj[BlobReader.ReadInt32(20920)] = objtable;
                bool[] argsarr = BoolArrays.Create(BlobReader.ReadInt32(20924));
                argsarr[BlobReader.ReadInt32(20928)] = BlobReader.ReadInt32(20932) != 0;
                // The member named by resource 528419 is looked up and invoked at run time on the
                // read result, so a wrong name or argument count can fail here and land in the
                // catch block.
                object returnVal = LateBoundCall.LateCall(output, null, getReturnVal, obj, null, null, argsarr, BlobReader.ReadInt32(20936) != 0);
                // The argument slot is read back only when the chosen flag in argsarr is true
                // after the call; otherwise objtable keeps the table created at the start.
                if (argsarr[BlobReader.ReadInt32(20940)])
                {
                    // The written-back value is unwrapped, converted with ObjectToType.ChangeType
                    // and turned into a DataTable that replaces objtable.
                    objtable = TableConverter.ToDataTable(ObjectToType.ChangeType(ObjectValue.Unwrap(obj[BlobReader.ReadInt32(20944)]), ValueFormatter.Format(ContextProvider.GetHandle())));
                }

                // The trimmed selector part decides which dashboardTable field receives the
                // result; the chain stops at the first match, and a selector matching none leaves
                // every field unchanged and drops the table.
                string strVal2 = TextTrimmer.Trim(strArray[BlobReader.ReadInt32(20948)]);
                if (Core.StringComparer.Compare(strVal2, ResourceStrings.Get(577), BlobReader.ReadInt32(20952) != 0) == BlobReader.ReadInt32(20956))
                {
                    dashboardTable1 = objtable;
                }
                else if (Core.StringComparer.Compare(strVal2, ResourceStrings.Get(570), BlobReader.ReadInt32(20960) != 0) == BlobReader.ReadInt32(20964))
                {
                    dashboardTable2 = objtable;
                }
                else if (Core.StringComparer.Compare(strVal2, ResourceStrings.Get(593), BlobReader.ReadInt32(20968) != 0) == BlobReader.ReadInt32(20972))
                {
                    dashboardTable3 = objtable;
                }
                else if (Core.StringComparer.Compare(strVal2, ResourceStrings.Get(602), BlobReader.ReadInt32(20976) != 0) == BlobReader.ReadInt32(20980))
                {
                    dashboardTable4 = objtable;
                }
                else if (Core.StringComparer.Compare(strVal2, ResourceStrings.Get(609), BlobReader.ReadInt32(20984) != 0) == BlobReader.ReadInt32(20988))
                {
                    dashboardTable5 = objtable;
                }
                else if (Core.StringComparer.Compare(strVal2, ResourceStrings.Get(584), BlobReader.ReadInt32(20992) != 0) == BlobReader.ReadInt32(20996))
                {
                    dashboardTable6 = objtable;
                }
                else if (Core.StringComparer.Compare(strVal2, ResourceStrings.Get(618), BlobReader.ReadInt32(21000) != 0) == BlobReader.ReadInt32(21004))
                {
                    dashboardTable7 = objtable;
                }
                else if (Core.StringComparer.Compare(strVal2, ResourceStrings.Get(531338), BlobReader.ReadInt32(21008) != 0) == BlobReader.ReadInt32(21012))
                {
                    dashboardTable8 = objtable;
                }
                else if (Core.StringComparer.Compare(strVal2, ResourceStrings.Get(531347), BlobReader.ReadInt32(21016) != 0) == BlobReader.ReadInt32(21020))
                {
                    dashboardTable9 = objtable;
                }
                else if (Core.StringComparer.Compare(strVal2, ResourceStrings.Get(531356), BlobReader.ReadInt32(21024) != 0) == BlobReader.ReadInt32(21028))
                {
                    dashboardTable10 = objtable;
                }
                else if (Core.StringComparer.Compare(strVal2, "", BlobReader.ReadInt32(21032) != 0) == BlobReader.ReadInt32(21036))
                {
                    // This last branch compares against an empty literal rather than a resource
                    // string, with its case argument and expected result again taken from stored
                    // numbers.
                    dashboardTable11 = objtable;
                }
            }
            catch (Exception ex)
            {
                Exception exc = ex;
                // Exceptions from the try block do not reach the caller: the error is recorded
                // with ProjectErrorSetter, statusMessage gets a fixed prefix plus the formatted
                // exception, and the dashboard fields keep whatever tables they held before.
                ProjectErrorSetter.SetError(ex);
                statusMessage = StringConcat.Concat(ResourceStrings.Get(703024), ErrorFormatter.Format(exc));
                // The recorded error is cleared only after statusMessage has been built from the
                // exception.
                ProjectErrorClearer.ClearError();
            }
        }
    }
}
