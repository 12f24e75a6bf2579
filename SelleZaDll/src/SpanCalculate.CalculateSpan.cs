using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public abstract partial class SpanCalculate : ApexClass
    {
        /// <summary>
        /// ParamUserID is a delimited string whose fields, picked by index after splitting, carry
        /// all settings for the run. Nothing is returned. Callers read SpanErrorMessage and the
        /// span table fields afterwards, and the success path leaves SpanErrorMessage as an empty
        /// string.
        /// </summary>
        internal void CalculateSpan(string ParamUserID)
        {
            // All eleven threads are built before the try block, so an exception while creating
            // them reaches the caller instead of the catch handlers below. primaryThread,
            // secondaryThread and tertiaryThread use plain ThreadStart delegates and are run
            // through ThreadStarter; the eight numbered threads take a ParameterizedThreadStart
            // and receive their segment text through ThreadData.
            System.Threading.Thread primaryThread = ThreadFactory.Invoke(new System.Threading.ThreadStart(ProcessSpanPrimary));
            System.Threading.Thread threadFive, threadThree, threadSix, threadSeven, threadTwo, tertiaryThread, threadEight;
            System.Threading.Thread secondaryThread = ThreadFactory.Invoke(new System.Threading.ThreadStart(ProcessSpanSecondary));
            System.Threading.Thread threadFour;
            System.Threading.Thread threadOne = ParameterizedThreadFactory.Invoke(new System.Threading.ParameterizedThreadStart(AcceptSpanValueOne));
            threadTwo = ParameterizedThreadFactory.Invoke(new System.Threading.ParameterizedThreadStart(AcceptSpanValueTwo));
            threadThree = ParameterizedThreadFactory.Invoke(new System.Threading.ParameterizedThreadStart(AcceptSpanValueThree));
            threadFour = ParameterizedThreadFactory.Invoke(new System.Threading.ParameterizedThreadStart(AcceptSpanValueFour));
            threadFive = ParameterizedThreadFactory.Invoke(new System.Threading.ParameterizedThreadStart(AcceptSpanValueFive));
            threadSix = ParameterizedThreadFactory.Invoke(new System.Threading.ParameterizedThreadStart(AcceptSpanValueSix));
            threadSeven = ParameterizedThreadFactory.Invoke(new System.Threading.ParameterizedThreadStart(AcceptSpanValueSeven));
            threadEight = ParameterizedThreadFactory.Invoke(new System.Threading.ParameterizedThreadStart(AcceptSpanValueEight));
            tertiaryThread = ThreadFactory.Invoke(new System.Threading.ThreadStart(ProcessSpanTertiary));
            try
            {
                // The three segment flags decide whether threadFour, threadFive and threadSeven
                // get any work in the combined dispatch further down.
                bool segmentFiveFlag, segmentSevenFlag, segmentFourFlag;
                string filterList;
                System.Data.DataTable dataTable;
                int rowIndex;
                // separatorsAlt is a second separator array, used where two different splits of
                // ParamUserID feed one test.
                char[] separators;
                char[] separatorsAlt;
                string queryError;
                object cellValue;
                string[] messages;
                // Guard on StaticHolder61.Call(this). Its result, as 0 or 1, is compared with an
                // integer read from BlobReader, and a match ends the call with the message from
                // resource 571400 before any field is read or any thread is started.
                bool condition = (StaticHolder61.Call(this) ? 1 : 0) == BlobReader.ReadInt32(38424);
                if (condition)
                {
                    SpanErrorMessage = ResourceStrings.GetString(571400);
                    return;
                }

                // Every field of ParamUserID is read the same way. A separator array is rebuilt
                // with its size, slot and character read from BlobReader, ParamUserID is split
                // again, and one element is picked by an index from BlobReader. This first split
                // only counts the parts, so the indexed reads below run only after the part count
                // has passed this test.
                separators = CharArrays.Create(BlobReader.ReadInt32(38428));
                separators[BlobReader.ReadInt32(38432)] = (char)BlobReader.ReadInt32(38436);
                condition = (ArrayLengthHelper.Call(StringSplit.Call(ParamUserID, separators)) == BlobReader.ReadInt32(38440) ? 1 : 0) == BlobReader.ReadInt32(38444);
                if (condition)
                {
                    SpanErrorMessage = ResourceStrings.GetString(1150910);
                    return;
                }

                separators = CharArrays.Create(BlobReader.ReadInt32(38448));
                separators[BlobReader.ReadInt32(38452)] = (char)BlobReader.ReadInt32(38456);
                // pendingNoticeA, B and C are handed to ReportQueryRunner further down as its
                // three arguments after the query name.
                pendingNoticeA = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38460)));
                separators = CharArrays.Create(BlobReader.ReadInt32(38464));
                separators[BlobReader.ReadInt32(38468)] = (char)BlobReader.ReadInt32(38472);
                pendingNoticeB = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38476)));
                separators = CharArrays.Create(BlobReader.ReadInt32(38480));
                separators[BlobReader.ReadInt32(38484)] = (char)BlobReader.ReadInt32(38488);
                pendingNoticeC = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38492)));
                separators = CharArrays.Create(BlobReader.ReadInt32(38496));
                separators[BlobReader.ReadInt32(38500)] = (char)BlobReader.ReadInt32(38504);
                // lastRefreshTime is converted from its element through ObjectValue and
                // DateValueConverter; if that conversion throws, the general catch turns the
                // exception into SpanErrorMessage.
                lastRefreshTime = DateValueConverter.Invoke(ObjectValue.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38508))));
                separators = CharArrays.Create(BlobReader.ReadInt32(38512));
                separators[BlobReader.ReadInt32(38516)] = (char)BlobReader.ReadInt32(38520);
                pendingNoticeD = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38524)));
                separators = CharArrays.Create(BlobReader.ReadInt32(38528));
                separators[BlobReader.ReadInt32(38532)] = (char)BlobReader.ReadInt32(38536);
                // pendingNoticeN is not taken as text directly. Its element is passed to
                // LateBinder with member name resource 1150949, an argument array sized from
                // BlobReader and NoCopyBack.Flags, and only the result is turned into a string.
                // This value chooses between the single-segment dispatch and the combined dispatch
                // below.
                pendingNoticeN = ObjectToString.Invoke(LateBinder.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38540)), null, ResourceStrings.GetString(1150949), ObjectArrays.Create(BlobReader.ReadInt32(38544)), null, null, NoCopyBack.Flags));
                separators = CharArrays.Create(BlobReader.ReadInt32(38548));
                separators[BlobReader.ReadInt32(38552)] = (char)BlobReader.ReadInt32(38556);
                pendingNoticeF = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38560)));
                separators = CharArrays.Create(BlobReader.ReadInt32(38564));
                separators[BlobReader.ReadInt32(38568)] = (char)BlobReader.ReadInt32(38572);
                pendingNoticeE = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38576)));
                separators = CharArrays.Create(BlobReader.ReadInt32(38580));
                separators[BlobReader.ReadInt32(38584)] = (char)BlobReader.ReadInt32(38588);
                pendingNoticeL = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38592)));
                separators = CharArrays.Create(BlobReader.ReadInt32(38596));
                separators[BlobReader.ReadInt32(38600)] = (char)BlobReader.ReadInt32(38604);
                pendingNoticeM = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38608)));
                separators = CharArrays.Create(BlobReader.ReadInt32(38612));
                separators[BlobReader.ReadInt32(38616)] = (char)BlobReader.ReadInt32(38620);
                // maxRecordCount is parsed as an integer. In this method its only use is as the
                // argument to ThreadSleeper on each pass of the wait loop.
                maxRecordCount = IntegerConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38624)));
                // When the comparison of maxRecordCount with a BlobReader limit gives the
                // configured outcome, the value is replaced with a fixed one, so the polling pause
                // is not taken unchecked from the input.
                condition = (maxRecordCount > BlobReader.ReadInt32(38628) ? 1 : 0) == BlobReader.ReadInt32(38632);
                if (condition)
                    maxRecordCount = BlobReader.ReadInt32(38636);
                // Each flag starts from a BlobReader value and changes only if a query row below
                // names its segment.
                segmentFiveFlag = BlobReader.ReadInt32(38640) != 0;
                segmentFourFlag = BlobReader.ReadInt32(38644) != 0;
                segmentSevenFlag = BlobReader.ReadInt32(38648) != 0;
                dataTable = TableFactory.Invoke();
                filterList = string.Empty;
                queryError = "";
                // Replaces the table just made by TableFactory with the query result. queryError
                // is passed by ref so the runner can write error text into it.
                dataTable = ReportQueryRunner.Call(this, ResourceStrings.GetString(1150958), pendingNoticeA, pendingNoticeB, pendingNoticeC, ref queryError);
                int firstRow = BlobReader.ReadInt32(38652);
                // lastRow is the row count minus a BlobReader amount, computed under checked so an
                // underflow throws instead of wrapping. The loop then visits firstRow through
                // lastRow inclusive.
                int lastRow = checked(RowCounter.Call(TableRows.Call(dataTable)) - BlobReader.ReadInt32(38656));
                for (rowIndex = firstRow; rowIndex <= lastRow; rowIndex = checked(rowIndex + BlobReader.ReadInt32(38684)))
                {
                    // Each row's field named by resource 668635 is compared with the segment names
                    // 531347, 584 and 618. These are the same strings handed to threadFive,
                    // threadFour and threadSeven. Because the tests are chained with else-if, a
                    // row matches at most one branch.
                    cellValue = RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(dataTable), rowIndex), ResourceStrings.GetString(668635));
                    if (ObjectsEqual.Invoke(cellValue, ResourceStrings.GetString(531347), BlobReader.ReadInt32(38660) != 0))
                    {
                        // A match switches that segment's flag and appends its fragment (1151088,
                        // 1151099 or 1151110) to filterList, so a segment named on several rows
                        // appends its fragment once per row.
                        segmentFiveFlag = BlobReader.ReadInt32(38664) != 0;
                        filterList = StringConcat.Invoke(filterList, ResourceStrings.GetString(1151088));
                    }
                    else if (ObjectsEqual.Invoke(cellValue, ResourceStrings.GetString(584), BlobReader.ReadInt32(38668) != 0))
                    {
                        segmentFourFlag = BlobReader.ReadInt32(38672) != 0;
                        filterList = StringConcat.Invoke(filterList, ResourceStrings.GetString(1151099));
                    }
                    else if (ObjectsEqual.Invoke(cellValue, ResourceStrings.GetString(618), BlobReader.ReadInt32(38676) != 0))
                    {
                        segmentSevenFlag = BlobReader.ReadInt32(38680) != 0;
                        filterList = StringConcat.Invoke(filterList, ResourceStrings.GetString(1151110));
                    }
                }

                // When filterList is longer than a BlobReader threshold, StringSlicer cuts it. The
                // start comes from BlobReader, and the length is the list's length minus a
                // BlobReader amount, checked against overflow. The trimmed list is later appended
                // after a segment's own fragment when that segment is dispatched.
                if (StringLength.Call(filterList) > BlobReader.ReadInt32(38688))
                    filterList = StringSlicer.Call(filterList, BlobReader.ReadInt32(38692), checked(StringLength.Call(filterList) - BlobReader.ReadInt32(38696)));
                // Every thread is named from the resource strings before any of them is run.
                ThreadNamer.Call(primaryThread, ResourceStrings.GetString(1151121));
                ThreadNamer.Call(secondaryThread, ResourceStrings.GetString(1151146));
                ThreadNamer.Call(threadOne, ResourceStrings.GetString(1151171));
                ThreadNamer.Call(threadTwo, ResourceStrings.GetString(1151198));
                ThreadNamer.Call(threadThree, ResourceStrings.GetString(1151225));
                ThreadNamer.Call(threadFour, ResourceStrings.GetString(1151252));
                ThreadNamer.Call(threadFive, ResourceStrings.GetString(1151279));
                ThreadNamer.Call(threadSix, ResourceStrings.GetString(1151306));
                ThreadNamer.Call(threadSeven, ResourceStrings.GetString(1151331));
                ThreadNamer.Call(threadEight, ResourceStrings.GetString(1151358));
                ThreadNamer.Call(tertiaryThread, ResourceStrings.GetString(1151385));
                pendingNoticeG = string.Empty;
                pendingNoticeH = string.Empty;
                pendingNoticeI = string.Empty;
                pendingNoticeJ = string.Empty;
                // Chooses the dispatch mode. pendingNoticeN is compared with the empty string, and
                // that result is compared with BlobReader values. One outcome runs exactly one
                // segment chosen by name; the other runs a combination decided by further
                // ParamUserID fields.
                condition = (StringComparer.Invoke(pendingNoticeN, "", BlobReader.ReadInt32(38700) != 0) == BlobReader.ReadInt32(38704) ? 1 : 0) == BlobReader.ReadInt32(38708);
                bool check;
                if (condition)
                {
                    // Single-segment mode matches pendingNoticeN against eleven names in turn,
                    // each tied to one thread: 577 primaryThread, 570 secondaryThread, 593
                    // threadOne, 531329 threadTwo, 531338 threadThree, 584 threadFour, 531347
                    // threadFive, 602 threadSix, 618 threadSeven, 609 threadEight, 531320
                    // tertiaryThread. Each branch runs its own thread and passes the other ten
                    // names to SkipSegment.
                    if (StringComparer.Invoke(pendingNoticeN, ResourceStrings.GetString(577), BlobReader.ReadInt32(38712) != 0) == BlobReader.ReadInt32(38716))
                    {
                        ThreadStarter.Call(primaryThread);
                        // SkipSegment takes the same name strings used for dispatch, so adding a
                        // segment means adding its name to the skip list of every branch here and
                        // below.
                        SkipSegment(ResourceStrings.GetString(570));
                        SkipSegment(ResourceStrings.GetString(593));
                        SkipSegment(ResourceStrings.GetString(531329));
                        SkipSegment(ResourceStrings.GetString(531338));
                        SkipSegment(ResourceStrings.GetString(584));
                        SkipSegment(ResourceStrings.GetString(531347));
                        SkipSegment(ResourceStrings.GetString(602));
                        SkipSegment(ResourceStrings.GetString(618));
                        SkipSegment(ResourceStrings.GetString(609));
                        SkipSegment(ResourceStrings.GetString(531320));
                    }
                    else if (StringComparer.Invoke(pendingNoticeN, ResourceStrings.GetString(570), BlobReader.ReadInt32(38720) != 0) == BlobReader.ReadInt32(38724))
                    {
                        ThreadStarter.Call(secondaryThread);
                        SkipSegment(ResourceStrings.GetString(577));
                        SkipSegment(ResourceStrings.GetString(593));
                        SkipSegment(ResourceStrings.GetString(531329));
                        SkipSegment(ResourceStrings.GetString(531338));
                        SkipSegment(ResourceStrings.GetString(584));
                        SkipSegment(ResourceStrings.GetString(531347));
                        SkipSegment(ResourceStrings.GetString(602));
                        SkipSegment(ResourceStrings.GetString(618));
                        SkipSegment(ResourceStrings.GetString(609));
                        SkipSegment(ResourceStrings.GetString(531320));
                    }
                    else if (StringComparer.Invoke(pendingNoticeN, ResourceStrings.GetString(593), BlobReader.ReadInt32(38728) != 0) == BlobReader.ReadInt32(38732))
                    {
                        // The numbered threads get their segment name as thread data instead of
                        // going through ThreadStarter. The skip calls that follow come in a
                        // different order from the other branches, but the set of ten names is the
                        // same.
                        ThreadData.Call(threadOne, ResourceStrings.GetString(593));
                        SkipSegment(ResourceStrings.GetString(577));
                        SkipSegment(ResourceStrings.GetString(570));
                        SkipSegment(ResourceStrings.GetString(531338));
                        SkipSegment(ResourceStrings.GetString(584));
                        SkipSegment(ResourceStrings.GetString(531347));
                        SkipSegment(ResourceStrings.GetString(602));
                        SkipSegment(ResourceStrings.GetString(618));
                        SkipSegment(ResourceStrings.GetString(531329));
                        SkipSegment(ResourceStrings.GetString(609));
                        SkipSegment(ResourceStrings.GetString(531320));
                    }
                    else if (StringComparer.Invoke(pendingNoticeN, ResourceStrings.GetString(531329), BlobReader.ReadInt32(38736) != 0) == BlobReader.ReadInt32(38740))
                    {
                        ThreadData.Call(threadTwo, ResourceStrings.GetString(531329));
                        SkipSegment(ResourceStrings.GetString(577));
                        SkipSegment(ResourceStrings.GetString(570));
                        SkipSegment(ResourceStrings.GetString(593));
                        SkipSegment(ResourceStrings.GetString(531338));
                        SkipSegment(ResourceStrings.GetString(584));
                        SkipSegment(ResourceStrings.GetString(531347));
                        SkipSegment(ResourceStrings.GetString(602));
                        SkipSegment(ResourceStrings.GetString(618));
                        SkipSegment(ResourceStrings.GetString(609));
                        SkipSegment(ResourceStrings.GetString(531320));
                    }
                    else if (StringComparer.Invoke(pendingNoticeN, ResourceStrings.GetString(531338), BlobReader.ReadInt32(38744) != 0) == BlobReader.ReadInt32(38748))
                    {
                        ThreadData.Call(threadThree, ResourceStrings.GetString(531338));
                        SkipSegment(ResourceStrings.GetString(577));
                        SkipSegment(ResourceStrings.GetString(570));
                        SkipSegment(ResourceStrings.GetString(584));
                        SkipSegment(ResourceStrings.GetString(531347));
                        SkipSegment(ResourceStrings.GetString(593));
                        SkipSegment(ResourceStrings.GetString(531329));
                        SkipSegment(ResourceStrings.GetString(602));
                        SkipSegment(ResourceStrings.GetString(618));
                        SkipSegment(ResourceStrings.GetString(609));
                        SkipSegment(ResourceStrings.GetString(531320));
                    }
                    else if (StringComparer.Invoke(pendingNoticeN, ResourceStrings.GetString(584), BlobReader.ReadInt32(38752) != 0) == BlobReader.ReadInt32(38756))
                    {
                        ThreadData.Call(threadFour, ResourceStrings.GetString(584));
                        SkipSegment(ResourceStrings.GetString(577));
                        SkipSegment(ResourceStrings.GetString(570));
                        SkipSegment(ResourceStrings.GetString(593));
                        SkipSegment(ResourceStrings.GetString(531347));
                        SkipSegment(ResourceStrings.GetString(531329));
                        SkipSegment(ResourceStrings.GetString(531338));
                        SkipSegment(ResourceStrings.GetString(602));
                        SkipSegment(ResourceStrings.GetString(618));
                        SkipSegment(ResourceStrings.GetString(609));
                        SkipSegment(ResourceStrings.GetString(531320));
                    }
                    else if (StringComparer.Invoke(pendingNoticeN, ResourceStrings.GetString(531347), BlobReader.ReadInt32(38760) != 0) == BlobReader.ReadInt32(38764))
                    {
                        ThreadData.Call(threadFive, ResourceStrings.GetString(531347));
                        SkipSegment(ResourceStrings.GetString(577));
                        SkipSegment(ResourceStrings.GetString(570));
                        SkipSegment(ResourceStrings.GetString(593));
                        SkipSegment(ResourceStrings.GetString(584));
                        SkipSegment(ResourceStrings.GetString(531329));
                        SkipSegment(ResourceStrings.GetString(531338));
                        SkipSegment(ResourceStrings.GetString(602));
                        SkipSegment(ResourceStrings.GetString(618));
                        SkipSegment(ResourceStrings.GetString(609));
                        SkipSegment(ResourceStrings.GetString(531320));
                    }
                    else if (StringComparer.Invoke(pendingNoticeN, ResourceStrings.GetString(602), BlobReader.ReadInt32(38768) != 0) == BlobReader.ReadInt32(38772))
                    {
                        ThreadData.Call(threadSix, ResourceStrings.GetString(602));
                        SkipSegment(ResourceStrings.GetString(577));
                        SkipSegment(ResourceStrings.GetString(570));
                        SkipSegment(ResourceStrings.GetString(593));
                        SkipSegment(ResourceStrings.GetString(531338));
                        SkipSegment(ResourceStrings.GetString(531329));
                        SkipSegment(ResourceStrings.GetString(584));
                        SkipSegment(ResourceStrings.GetString(531347));
                        SkipSegment(ResourceStrings.GetString(618));
                        SkipSegment(ResourceStrings.GetString(609));
                        SkipSegment(ResourceStrings.GetString(531320));
                    }
                    else if (StringComparer.Invoke(pendingNoticeN, ResourceStrings.GetString(618), BlobReader.ReadInt32(38776) != 0) == BlobReader.ReadInt32(38780))
                    {
                        ThreadData.Call(threadSeven, ResourceStrings.GetString(618));
                        SkipSegment(ResourceStrings.GetString(577));
                        SkipSegment(ResourceStrings.GetString(570));
                        SkipSegment(ResourceStrings.GetString(593));
                        SkipSegment(ResourceStrings.GetString(531338));
                        SkipSegment(ResourceStrings.GetString(531329));
                        SkipSegment(ResourceStrings.GetString(584));
                        SkipSegment(ResourceStrings.GetString(531347));
                        SkipSegment(ResourceStrings.GetString(602));
                        SkipSegment(ResourceStrings.GetString(609));
                        SkipSegment(ResourceStrings.GetString(531320));
                    }
                    else if (StringComparer.Invoke(pendingNoticeN, ResourceStrings.GetString(609), BlobReader.ReadInt32(38784) != 0) == BlobReader.ReadInt32(38788))
                    {
                        ThreadData.Call(threadEight, ResourceStrings.GetString(609));
                        SkipSegment(ResourceStrings.GetString(577));
                        SkipSegment(ResourceStrings.GetString(570));
                        SkipSegment(ResourceStrings.GetString(593));
                        SkipSegment(ResourceStrings.GetString(531338));
                        SkipSegment(ResourceStrings.GetString(531329));
                        SkipSegment(ResourceStrings.GetString(584));
                        SkipSegment(ResourceStrings.GetString(531347));
                        SkipSegment(ResourceStrings.GetString(602));
                        SkipSegment(ResourceStrings.GetString(618));
                        SkipSegment(ResourceStrings.GetString(531320));
                    }
                    else if (StringComparer.Invoke(pendingNoticeN, ResourceStrings.GetString(531320), BlobReader.ReadInt32(38792) != 0) == BlobReader.ReadInt32(38796))
                    {
                        // tertiaryThread is the last recognised name. It takes no data, so it goes
                        // through ThreadStarter like primaryThread and secondaryThread.
                        ThreadStarter.Call(tertiaryThread);
                        SkipSegment(ResourceStrings.GetString(577));
                        SkipSegment(ResourceStrings.GetString(570));
                        SkipSegment(ResourceStrings.GetString(593));
                        SkipSegment(ResourceStrings.GetString(531338));
                        SkipSegment(ResourceStrings.GetString(531329));
                        SkipSegment(ResourceStrings.GetString(584));
                        SkipSegment(ResourceStrings.GetString(531347));
                        SkipSegment(ResourceStrings.GetString(602));
                        SkipSegment(ResourceStrings.GetString(618));
                        SkipSegment(ResourceStrings.GetString(609));
                    }
                    else
                    {
                        // Unrecognised name. SpanErrorMessage is built from resource 1151412, the
                        // current time from NowText, resource 1151453 and the value itself. The
                        // method then returns without running any thread or skipping any segment,
                        // leaving the threads built above unstarted.
                        SpanErrorMessage = StringFormatter.Invoke(ResourceStrings.GetString(1151412), NowText.Invoke(), ResourceStrings.GetString(1151453), pendingNoticeN);
                        return;
                    }
                }
                else
                {
                    // Combined mode. The first test combines, through ObjectAnd, two element
                    // comparisons: one with resource 326277 and one with 1151468. ParameterFactory
                    // turns the combined object into a bool. When it holds, all three ThreadStart
                    // threads run; otherwise their segments 577, 570 and 531320 are skipped.
                    separators = CharArrays.Create(BlobReader.ReadInt32(38800));
                    separators[BlobReader.ReadInt32(38804)] = (char)BlobReader.ReadInt32(38808);
                    object firstPart = ObjectCompareEqual.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38812)), ResourceStrings.GetString(326277), BlobReader.ReadInt32(38816) != 0);
                    separatorsAlt = CharArrays.Create(BlobReader.ReadInt32(38820));
                    separatorsAlt[BlobReader.ReadInt32(38824)] = (char)BlobReader.ReadInt32(38828);
                    check = ParameterFactory.Invoke(ObjectAnd.Invoke(firstPart, ObjectCompareEqual.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separatorsAlt), BlobReader.ReadInt32(38832)), ResourceStrings.GetString(1151468), BlobReader.ReadInt32(38836) != 0)));
                    if (check)
                    {
                        ThreadStarter.Call(primaryThread);
                        ThreadStarter.Call(secondaryThread);
                        ThreadStarter.Call(tertiaryThread);
                    }
                    else
                    {
                        SkipSegment(ResourceStrings.GetString(577));
                        SkipSegment(ResourceStrings.GetString(570));
                        SkipSegment(ResourceStrings.GetString(531320));
                    }

                    separatorsAlt = CharArrays.Create(BlobReader.ReadInt32(38840));
                    separatorsAlt[BlobReader.ReadInt32(38844)] = (char)BlobReader.ReadInt32(38848);
                    // The second test pairs the same 326277 comparison with a comparison against
                    // resource 1151477, and it decides what happens to the eight numbered threads.
                    object secondPart = ObjectCompareEqual.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separatorsAlt), BlobReader.ReadInt32(38852)), ResourceStrings.GetString(326277), BlobReader.ReadInt32(38856) != 0);
                    separators = CharArrays.Create(BlobReader.ReadInt32(38860));
                    separators[BlobReader.ReadInt32(38864)] = (char)BlobReader.ReadInt32(38868);
                    check = ParameterFactory.Invoke(ObjectAnd.Invoke(secondPart, ObjectCompareEqual.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separators), BlobReader.ReadInt32(38872)), ResourceStrings.GetString(1151477), BlobReader.ReadInt32(38876) != 0)));
                    if (check)
                    {
                        // In this branch threadOne, threadTwo, threadThree, threadSix and
                        // threadEight each get their plain segment name. threadFour, threadFive
                        // and threadSeven get data only when their flag was set, and a thread
                        // whose flag is off is neither given data nor passed to SkipSegment.
                        ThreadData.Call(threadOne, ResourceStrings.GetString(593));
                        ThreadData.Call(threadTwo, ResourceStrings.GetString(531329));
                        ThreadData.Call(threadThree, ResourceStrings.GetString(531338));
                        if (segmentFourFlag)
                        {
                            // When StringChecker accepts filterList, the plain name 584 is sent;
                            // otherwise threadFour gets fragment 1151099 followed by filterList.
                            // Example: if the query rows named 584 and then 618, filterList holds
                            // fragment 1151099 followed by 1151110, less whatever the slice above
                            // removed, and threadFour receives 1151099 plus that whole list.
                            if (StringChecker.Invoke(filterList))
                                ThreadData.Call(threadFour, ResourceStrings.GetString(584));
                            else
                                ThreadData.Call(threadFour, StringConcat.Invoke(ResourceStrings.GetString(1151099), filterList));
                        }

                        if (segmentFiveFlag)
                        {
                            // Same rule for threadFive, with fragment 1151088.
                            if (StringChecker.Invoke(filterList))
                                ThreadData.Call(threadFive, ResourceStrings.GetString(531347));
                            else
                                ThreadData.Call(threadFive, StringConcat.Invoke(ResourceStrings.GetString(1151088), filterList));
                        }

                        ThreadData.Call(threadSix, ResourceStrings.GetString(602));
                        if (segmentSevenFlag)
                        {
                            // Same rule for threadSeven, with fragment 1151110.
                            if (StringChecker.Invoke(filterList))
                                ThreadData.Call(threadSeven, ResourceStrings.GetString(618));
                            else
                                ThreadData.Call(threadSeven, StringConcat.Invoke(ResourceStrings.GetString(1151110), filterList));
                        }

                        ThreadData.Call(threadEight, ResourceStrings.GetString(609));
                    }
                    else
                    {
                        separatorsAlt = CharArrays.Create(BlobReader.ReadInt32(38880));
                        separatorsAlt[BlobReader.ReadInt32(38884)] = (char)BlobReader.ReadInt32(38888);
                        // When the second test fails, a third element is compared with resource
                        // 1151482. A match runs only threadSix and threadEight and skips the other
                        // six numbered segments; otherwise all eight numbered segments are
                        // skipped.
                        check = ObjectsEqual.Invoke(ArrayItemReader.Call(StringSplit.Call(ParamUserID, separatorsAlt), BlobReader.ReadInt32(38892)), ResourceStrings.GetString(1151482), BlobReader.ReadInt32(38896) != 0);
                        if (check)
                        {
                            ThreadData.Call(threadSix, ResourceStrings.GetString(602));
                            ThreadData.Call(threadEight, ResourceStrings.GetString(609));
                            SkipSegment(ResourceStrings.GetString(531338));
                            SkipSegment(ResourceStrings.GetString(531329));
                            SkipSegment(ResourceStrings.GetString(593));
                            SkipSegment(ResourceStrings.GetString(584));
                            SkipSegment(ResourceStrings.GetString(531347));
                            SkipSegment(ResourceStrings.GetString(618));
                        }
                        else
                        {
                            SkipSegment(ResourceStrings.GetString(531338));
                            SkipSegment(ResourceStrings.GetString(593));
                            SkipSegment(ResourceStrings.GetString(531329));
                            SkipSegment(ResourceStrings.GetString(584));
                            SkipSegment(ResourceStrings.GetString(531347));
                            SkipSegment(ResourceStrings.GetString(602));
                            SkipSegment(ResourceStrings.GetString(618));
                            SkipSegment(ResourceStrings.GetString(609));
                        }
                    }
                }

                while (true)
                {
                    // Polls until the threads are done or a notice appears. Each pass exits when
                    // all eleven threads are in one of their two BlobReader state values, threads
                    // that were never run included. The non-short-circuit & and | read every state
                    // on each pass.
                    check = ((int)ThreadStates.Call(secondaryThread) == BlobReader.ReadInt32(38900) | (int)ThreadStates.Call(secondaryThread) == BlobReader.ReadInt32(38904))
                        & ((int)ThreadStates.Call(threadOne) == BlobReader.ReadInt32(38908) | (int)ThreadStates.Call(threadOne) == BlobReader.ReadInt32(38912))
                        & ((int)ThreadStates.Call(threadTwo) == BlobReader.ReadInt32(38916) | (int)ThreadStates.Call(threadTwo) == BlobReader.ReadInt32(38920))
                        & ((int)ThreadStates.Call(threadThree) == BlobReader.ReadInt32(38924) | (int)ThreadStates.Call(threadThree) == BlobReader.ReadInt32(38928))
                        & ((int)ThreadStates.Call(primaryThread) == BlobReader.ReadInt32(38932) | (int)ThreadStates.Call(primaryThread) == BlobReader.ReadInt32(38936))
                        & ((int)ThreadStates.Call(tertiaryThread) == BlobReader.ReadInt32(38940) | (int)ThreadStates.Call(tertiaryThread) == BlobReader.ReadInt32(38944))
                        & ((int)ThreadStates.Call(threadSix) == BlobReader.ReadInt32(38948) | (int)ThreadStates.Call(threadSix) == BlobReader.ReadInt32(38952))
                        & ((int)ThreadStates.Call(threadFour) == BlobReader.ReadInt32(38956) | (int)ThreadStates.Call(threadFour) == BlobReader.ReadInt32(38960))
                        & ((int)ThreadStates.Call(threadFive) == BlobReader.ReadInt32(38964) | (int)ThreadStates.Call(threadFive) == BlobReader.ReadInt32(38968))
                        & ((int)ThreadStates.Call(threadSeven) == BlobReader.ReadInt32(38972) | (int)ThreadStates.Call(threadSeven) == BlobReader.ReadInt32(38976))
                        & ((int)ThreadStates.Call(threadEight) == BlobReader.ReadInt32(38980) | (int)ThreadStates.Call(threadEight) == BlobReader.ReadInt32(38984));
                    if (check)
                        break;
                    // The notice checks run only after the state test fails, in the order H, I, G,
                    // J; the first one that passes ends the loop. Threads still running at that
                    // point are waited for by the join calls further down.
                    if ((StringComparer.Invoke(TextTrimmer.Call(pendingNoticeH), "", BlobReader.ReadInt32(38988) != 0) == BlobReader.ReadInt32(38992) ? 1 : 0) == BlobReader.ReadInt32(38996))
                        break;
                    if ((StringComparer.Invoke(TextTrimmer.Call(pendingNoticeI), "", BlobReader.ReadInt32(39000) != 0) == BlobReader.ReadInt32(39004) ? 1 : 0) == BlobReader.ReadInt32(39008))
                        break;
                    if ((StringComparer.Invoke(TextTrimmer.Call(pendingNoticeG), "", BlobReader.ReadInt32(39012) != 0) == BlobReader.ReadInt32(39016) ? 1 : 0) == BlobReader.ReadInt32(39020))
                        break;
                    if ((StringComparer.Invoke(TextTrimmer.Call(pendingNoticeJ), "", BlobReader.ReadInt32(39024) != 0) == BlobReader.ReadInt32(39028) ? 1 : 0) == BlobReader.ReadInt32(39032))
                        break;
                    // Pause between passes, taken from maxRecordCount as clamped above.
                    ThreadSleeper.Invoke(maxRecordCount);
                }

                // Builds the combined notice. H, I, G and J, plus two copies of resource 327, are
                // placed in a string array at BlobReader positions and joined, and the result
                // overwrites pendingNoticeH.
                messages = StringArrayFactory.Create(BlobReader.ReadInt32(39036));
                messages[BlobReader.ReadInt32(39040)] = pendingNoticeH;
                messages[BlobReader.ReadInt32(39044)] = pendingNoticeI;
                messages[BlobReader.ReadInt32(39048)] = ResourceStrings.GetString(327);
                messages[BlobReader.ReadInt32(39052)] = pendingNoticeG;
                messages[BlobReader.ReadInt32(39056)] = ResourceStrings.GetString(327);
                messages[BlobReader.ReadInt32(39060)] = pendingNoticeJ;
                pendingNoticeH = StringJoiner.Invoke(messages);
                // If the trimmed combined notice passes its comparison with the empty string, it
                // becomes the error after prefix 1151491. The method then returns before the
                // result tables are exposed and without waiting for the threads.
                check = (StringComparer.Invoke(TextTrimmer.Call(pendingNoticeH), "", BlobReader.ReadInt32(39064) != 0) == BlobReader.ReadInt32(39068) ? 1 : 0) == BlobReader.ReadInt32(39072);
                if (check)
                {
                    SpanErrorMessage = StringConcat.Invoke(ResourceStrings.GetString(1151491), pendingNoticeH);
                    return;
                }

                // Each ClientWiseSpan and SummaryWiseSpan field first gets a table from
                // TableFactory and is then set from the matching source field below. After this
                // method, callers see the source fields' tables, not the ones made here.
                ClientWiseSpanBSE = TableFactory.Invoke();
                ClientWiseSpanNSE = TableFactory.Invoke();
                ClientWiseSpanNSEF = TableFactory.Invoke();
                ClientWiseSpanMCXD = TableFactory.Invoke();
                ClientWiseSpanBSEF = TableFactory.Invoke();
                ClientWiseSpanNSEC = TableFactory.Invoke();
                ClientWiseSpanBSEC = TableFactory.Invoke();
                ClientWiseSpanMCX = TableFactory.Invoke();
                ClientWiseSpanMCXC = TableFactory.Invoke();
                ClientWiseSpanNCDX = TableFactory.Invoke();
                ClientWiseSpanMCXS = TableFactory.Invoke();
                SummaryWiseSpanBSE = TableFactory.Invoke();
                SummaryWiseSpanNSE = TableFactory.Invoke();
                SummaryWiseSpanNSEF = TableFactory.Invoke();
                SummaryWiseSpanMCXD = TableFactory.Invoke();
                SummaryWiseSpanMCXD = TableFactory.Invoke();
                SummaryWiseSpanBSEF = TableFactory.Invoke();
                SummaryWiseSpanNSEC = TableFactory.Invoke();
                SummaryWiseSpanBSEC = TableFactory.Invoke();
                SummaryWiseSpanMCX = TableFactory.Invoke();
                SummaryWiseSpanMCXC = TableFactory.Invoke();
                SummaryWiseSpanNCDX = TableFactory.Invoke();
                SummaryWiseSpanMCXS = TableFactory.Invoke();
                // Pairs each field with its source field. The BCX fields receive only this
                // assignment, with no TableFactory table first.
                ClientWiseSpanBSE = sourceClientWiseSpanBse;
                ClientWiseSpanNSE = sourceClientWiseSpanNse;
                ClientWiseSpanNSEF = sourceClientWiseSpanNseF;
                ClientWiseSpanMCXD = sourceClientWiseSpanMcxD;
                ClientWiseSpanBSEF = sourceClientWiseSpanBseF;
                ClientWiseSpanNSEC = sourceClientWiseSpanNseC;
                ClientWiseSpanBSEC = sourceClientWiseSpanBseC;
                ClientWiseSpanMCX = sourceClientWiseSpanMcx;
                ClientWiseSpanBCX = sourceClientWiseSpanBcx;
                ClientWiseSpanMCXC = sourceClientWiseSpanMcxC;
                ClientWiseSpanNCDX = sourceClientWiseSpanNcdx;
                // ClientWiseSpanMCXS takes spareTableTwo rather than a source field of its own
                // name.
                ClientWiseSpanMCXS = spareTableTwo;
                SummaryWiseSpanBSE = sourceSummaryWiseSpanBse;
                SummaryWiseSpanNSE = sourceSummaryWiseSpanNse;
                SummaryWiseSpanNSEF = sourceSummaryWiseSpanNseF;
                SummaryWiseSpanMCXD = sourceSummaryWiseSpanMcxD;
                SummaryWiseSpanMCXD = sourceSummaryWiseSpanMcxD;
                SummaryWiseSpanBSEF = sourceSummaryWiseSpanBseF;
                SummaryWiseSpanNSEC = sourceSummaryWiseSpanNseC;
                SummaryWiseSpanBSEC = sourceSummaryWiseSpanBseC;
                SummaryWiseSpanMCX = sourceSummaryWiseSpanMcx;
                SummaryWiseSpanBCX = sourceSummaryWiseSpanBcx;
                SummaryWiseSpanMCXC = sourceSummaryWiseSpanMcxC;
                SummaryWiseSpanNCDX = sourceSummaryWiseSpanNcdx;
                // SummaryWiseSpanMCXS likewise takes spareTableSix.
                SummaryWiseSpanMCXS = spareTableSix;
                // Every summary table, BCX included, has its primary key set to
                // EmptyPrimaryKey.Columns. These calls come after the assignments above, so they
                // act on the tables now held in the fields.
                PrimaryKeySetter.Call(SummaryWiseSpanBSE, EmptyPrimaryKey.Columns);
                PrimaryKeySetter.Call(SummaryWiseSpanNSE, EmptyPrimaryKey.Columns);
                PrimaryKeySetter.Call(SummaryWiseSpanNSEF, EmptyPrimaryKey.Columns);
                PrimaryKeySetter.Call(SummaryWiseSpanMCXD, EmptyPrimaryKey.Columns);
                PrimaryKeySetter.Call(SummaryWiseSpanBSEF, EmptyPrimaryKey.Columns);
                PrimaryKeySetter.Call(SummaryWiseSpanNSEC, EmptyPrimaryKey.Columns);
                PrimaryKeySetter.Call(SummaryWiseSpanBSEC, EmptyPrimaryKey.Columns);
                PrimaryKeySetter.Call(SummaryWiseSpanMCX, EmptyPrimaryKey.Columns);
                PrimaryKeySetter.Call(SummaryWiseSpanMCXC, EmptyPrimaryKey.Columns);
                PrimaryKeySetter.Call(SummaryWiseSpanNCDX, EmptyPrimaryKey.Columns);
                PrimaryKeySetter.Call(SummaryWiseSpanBCX, EmptyPrimaryKey.Columns);
                PrimaryKeySetter.Call(SummaryWiseSpanMCXS, EmptyPrimaryKey.Columns);
                // The success value is set before the joins, so SpanErrorMessage is already empty
                // while this method waits on the threads.
                SpanErrorMessage = "";
                // ThreadJoiner is called for all eleven threads, whether or not they were run in
                // this pass, so the method returns only after the last of these calls does.
                ThreadJoiner.Call(secondaryThread);
                ThreadJoiner.Call(threadOne);
                ThreadJoiner.Call(threadTwo);
                ThreadJoiner.Call(threadThree);
                ThreadJoiner.Call(primaryThread);
                ThreadJoiner.Call(threadSix);
                ThreadJoiner.Call(threadFour);
                ThreadJoiner.Call(threadFive);
                ThreadJoiner.Call(threadSeven);
                ThreadJoiner.Call(threadEight);
                ThreadJoiner.Call(tertiaryThread);
                return;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // A ThreadAbortException is caught before the general handler, since C# rejects a
                // specific catch placed after one for its base type. The handler records the
                // exception with ProjectErrorSetter. It then formats SpanErrorMessage from
                // resource 1151510, the exception message, resource 1151543 and ErrorFormatter's
                // text, and finally calls ProjectErrorClearer.
                ProjectErrorSetter.Invoke(ex);
                SpanErrorMessage = StringFormatter.Invoke(ResourceStrings.GetString(1151510), ExceptionMessageFormatter.Call(ex), ResourceStrings.GetString(1151543), ErrorFormatter.Call(ex));
                ProjectErrorClearer.Invoke();
                return;
            }
            catch (System.Exception ex3)
            {
                // Any other exception from the try block is reported the same way, with prefix
                // 1151491, the prefix also used for the combined notice error. This covers one
                // thrown while converting ParamUserID parts or while running the report query.
                ProjectErrorSetter.Invoke(ex3);
                SpanErrorMessage = StringFormatter.Invoke(ResourceStrings.GetString(1151491), ExceptionMessageFormatter.Call(ex3), ResourceStrings.GetString(1151543), ErrorFormatter.Call(ex3));
                ProjectErrorClearer.Invoke();
                return;
            }
        }
    }
}
