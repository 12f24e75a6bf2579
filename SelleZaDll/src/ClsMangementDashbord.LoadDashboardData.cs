/*
 * Builds a query text from a delimited parameter string, runs it, and stores the resulting table
 * in one of eleven segment table fields, chosen by one of the parameters. The input is split into
 * fields. Some fields are converted to numbers and some have their single quotes doubled; these go
 * between fixed text pieces from the resource string table, along with slices of the client and
 * group filter templates and an optional extra condition. The query and a separately built
 * QueryText go to a row reader, and a method named by a resource string is then invoked late bound
 * on the reader's result, with the table as a write-back argument. The resulting table is routed
 * by the trimmed segment field, and failures are recorded in errorMessage instead of being thrown.
 */
namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsMangementDashbord : SpanCalculate
    {
        /// <summary>
        /// The parameters string must split into enough fields for every index read below; a
        /// shorter string makes a field lookup throw, which lands in the catch block.
        /// extraCondition, clientFilterTemplate and groupFilterTemplate are instance state read
        /// here, so they must be set before this runs.
        /// </summary>
        private void LoadDashboardData(string parameters)
        {
            string[] fields;
            string query;
            object reader;
            System.Data.DataTable table;
            System.Exception error;
            try
            {
                // Clearing errorMessage first means that after the call it holds only this run's
                // failure text, or empty text when the try block completes.
                errorMessage = "";
                query = "";
                string input = parameters;
                // The separator characters come from stored values rather than a literal, so
                // whatever produces parameters must use the same delimiter or the field positions
                // used below will not line up.
                char[] separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(21664));
                separators[Core.BlobReader.ReadInt32(21668)] = (char)Core.BlobReader.ReadInt32(21672);
                fields = Core.StringSplit.Apply(input, separators);
                table = Core.TableFactory.Invoke();
                // Only the converted number is appended, not the raw field text; if the conversion
                // throws, nothing is queried and the catch block records the error.
                query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(705792), Core.TextToDouble.Invoke(fields[Core.BlobReader.ReadInt32(21676)])));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(705950));
                query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(706031), Core.TextToDouble.Invoke(fields[Core.BlobReader.ReadInt32(21680)])));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706161));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706256));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706345));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706410));
                // The run of fixed pieces starting here is appended again in the second half of
                // the query, so an edit to one copy does not carry over to the other.
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706570));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706700));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706743));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(321803));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706842));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706945));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707048));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707141));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(400975));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707242));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707347));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707452));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707565));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(383781));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706743));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(321803));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706842));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706945));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707674));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707141));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(400975));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707242));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707347));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707759));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707905));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(708008));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(708089));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(708259));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(708401));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(708547));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(708701));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(708851));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(708999));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(709100));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(709131));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(709220));
                // Doubling single quotes turns a value such as O'Neil into O''Neil, so inside a
                // quoted text literal the quote is read as part of the value rather than as the
                // end of the literal.
                query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(709358), fields[Core.BlobReader.ReadInt32(21684)].Replace("'", "''")));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(709522));
                object[] arguments, argumentCopy;
                bool[] copyBack;
                string segment;
                // The trimmed extraCondition is compared with the empty string, and the result is
                // tested against stored values twice, so those values decide whether a blank or a
                // non-blank condition adds the block. The block appends extraCondition as given,
                // untrimmed and without quote doubling.
                bool matches = (Core.StringComparer.Invoke(Core.TextTrimmer.Apply(extraCondition), "", Core.BlobReader.ReadInt32(21688) != 0) == Core.BlobReader.ReadInt32(21692) ? 1 : 0) == Core.BlobReader.ReadInt32(21696);
                if (matches)
                {
                    query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(709623));
                    query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(676547));
                    query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(77874));
                    // The client template is sliced here inside the optional block and again after
                    // it with a different second piece, so it can contribute to the query twice.
                    query = Core.StringConcat.Invoke(query, Core.StringSlicer2.Apply(clientFilterTemplate, Core.ResourceStrings.Get(28873), Core.ResourceStrings.Get(676610)));
                    query = Core.StringConcat.Invoke(query, extraCondition);
                    query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(14394));
                }

                // Uses the same double-tested comparison against the empty string, on one field.
                // When the branch runs, the appended field is trimmed and quote-doubled, unlike
                // extraCondition; the tested field and the appended field each use their own
                // stored index.
                matches = (Core.StringComparer.Invoke(Core.TextTrimmer.Apply(fields[Core.BlobReader.ReadInt32(21700)]), "", Core.BlobReader.ReadInt32(21704) != 0) == Core.BlobReader.ReadInt32(21708) ? 1 : 0) == Core.BlobReader.ReadInt32(21712);
                if (matches) query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(709783), Core.TextTrimmer.Apply(fields[Core.BlobReader.ReadInt32(21716)]).Replace("'", "''")));
                query = Core.StringConcat.Invoke(query, Core.StringSlicer2.Apply(clientFilterTemplate, Core.ResourceStrings.Get(28873), Core.ResourceStrings.Get(390841)));
                // The group template is sliced only once, after the optional conditions, so it
                // applies whether or not either optional piece was added.
                query = Core.StringConcat.Invoke(query, Core.StringSlicer2.Apply(groupFilterTemplate, Core.ResourceStrings.Get(77725), Core.ResourceStrings.Get(709864)));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(709917));
                // This second half repeats the fixed pieces from the first half, with different
                // resource pieces only at a few points.
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706570));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706700));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706743));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(321803));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706842));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706945));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707048));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707141));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(400975));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707242));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707347));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707452));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707565));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(383781));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706743));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(321803));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706842));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(706945));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707674));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707141));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(400975));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707242));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(707347));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(710032));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(710168));
                // Two more numeric fields are appended near the end with the same conversion as
                // the first two, so all four numeric positions must hold convertible text.
                query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(710239), Core.TextToDouble.Invoke(fields[Core.BlobReader.ReadInt32(21720)])));
                query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(710377), Core.TextToDouble.Invoke(fields[Core.BlobReader.ReadInt32(21724)])));
                query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(710482));
                // QueryText is assigned on the instance from ProcedureName, FilterKey and
                // FilterValue before the reader runs, so it stays set after this method returns,
                // even if a later step throws.
                QueryText = Core.DataRowQueries.Invoke(Core.ResourceStrings.Get(674394), ProcedureName, FilterKey, FilterValue);
                // The reader receives both the built query and QueryText; the value it returns
                // becomes the object the late-bound call is made on.
                reader = Core.ObjectValue.Invoke(Core.RowValueReader.Invoke(query, QueryText));
                object target = reader;
                string methodName = Core.ResourceStrings.Get(528419);
                // The argument array holds the table at a stored slot; copyBack carries one flag
                // per argument that asks the late-bound call to report whether that argument was
                // written back.
                arguments = Core.ObjectArrays.Create(Core.BlobReader.ReadInt32(21728));
                arguments[Core.BlobReader.ReadInt32(21732)] = table;
                // argumentCopy and callArguments are the same array reference as arguments, not
                // copies, so whatever the late-bound call writes into its argument array is what
                // is read from argumentCopy afterwards.
                argumentCopy = arguments;
                object[] callArguments = argumentCopy;
                copyBack = Core.BoolArrays.Create(Core.BlobReader.ReadInt32(21736));
                copyBack[Core.BlobReader.ReadInt32(21740)] = Core.BlobReader.ReadInt32(21744) != 0;
                // The method is resolved by name at run time on the reader's result, so a wrong
                // name or signature surfaces only as an exception here, which the catch block
                // records.
                object callResult = Core.LateBoundCall.Invoke(target, null, methodName, callArguments, null, null, copyBack, Core.BlobReader.ReadInt32(21748) != 0);
                // Only when the slot is reported as written back is the returned value converted
                // and made to replace the local table; otherwise the table created earlier is kept
                // and routed as it is.
                if (copyBack[Core.BlobReader.ReadInt32(21752)]) table = Core.TableConverter.Convert(Core.ObjectToType.Invoke(Core.ObjectValue.Invoke(argumentCopy[Core.BlobReader.ReadInt32(21756)]), Core.ValueFormatter.Invoke(Core.ContextProvider.Current())));
                // The segment field is trimmed once and then compared in order against ten
                // resource strings and finally the empty string. The first match wins and no later
                // test runs.
                segment = Core.TextTrimmer.Apply(fields[Core.BlobReader.ReadInt32(21760)]);
                // Each branch assigns exactly one field. For example, if the segment matches the
                // text at resource 570, only segmentTable2 is replaced, and the other ten keep
                // whatever earlier calls stored, so repeated calls with different segments fill
                // the fields one by one.
                matches = Core.StringComparer.Invoke(segment, Core.ResourceStrings.Get(577), Core.BlobReader.ReadInt32(21764) != 0) == Core.BlobReader.ReadInt32(21768);
                if (matches)
                {
                    segmentTable1 = table;
                }
                else
                {
                    matches = Core.StringComparer.Invoke(segment, Core.ResourceStrings.Get(570), Core.BlobReader.ReadInt32(21772) != 0) == Core.BlobReader.ReadInt32(21776);
                    if (matches)
                    {
                        segmentTable2 = table;
                    }
                    else
                    {
                        matches = Core.StringComparer.Invoke(segment, Core.ResourceStrings.Get(593), Core.BlobReader.ReadInt32(21780) != 0) == Core.BlobReader.ReadInt32(21784);
                        if (matches)
                        {
                            segmentTable3 = table;
                        }
                        else
                        {
                            matches = Core.StringComparer.Invoke(segment, Core.ResourceStrings.Get(602), Core.BlobReader.ReadInt32(21788) != 0) == Core.BlobReader.ReadInt32(21792);
                            if (matches)
                            {
                                segmentTable4 = table;
                            }
                            else
                            {
                                matches = Core.StringComparer.Invoke(segment, Core.ResourceStrings.Get(609), Core.BlobReader.ReadInt32(21796) != 0) == Core.BlobReader.ReadInt32(21800);
                                if (matches)
                                {
                                    segmentTable5 = table;
                                }
                                else
                                {
                                    matches = Core.StringComparer.Invoke(segment, Core.ResourceStrings.Get(584), Core.BlobReader.ReadInt32(21804) != 0) == Core.BlobReader.ReadInt32(21808);
                                    if (matches)
                                    {
                                        segmentTable6 = table;
                                    }
                                    else
                                    {
                                        matches = Core.StringComparer.Invoke(segment, Core.ResourceStrings.Get(618), Core.BlobReader.ReadInt32(21812) != 0) == Core.BlobReader.ReadInt32(21816);
                                        if (matches)
                                        {
                                            segmentTable7 = table;
                                        }
                                        else
                                        {
                                            matches = Core.StringComparer.Invoke(segment, Core.ResourceStrings.Get(531338), Core.BlobReader.ReadInt32(21820) != 0) == Core.BlobReader.ReadInt32(21824);
                                            if (matches)
                                            {
                                                segmentTable8 = table;
                                            }
                                            else
                                            {
                                                matches = Core.StringComparer.Invoke(segment, Core.ResourceStrings.Get(531347), Core.BlobReader.ReadInt32(21828) != 0) == Core.BlobReader.ReadInt32(21832);
                                                if (matches)
                                                {
                                                    segmentTable9 = table;
                                                }
                                                else
                                                {
                                                    matches = Core.StringComparer.Invoke(segment, Core.ResourceStrings.Get(531356), Core.BlobReader.ReadInt32(21836) != 0) == Core.BlobReader.ReadInt32(21840);
                                                    if (matches)
                                                    {
                                                        segmentTable10 = table;
                                                    }
                                                    else
                                                    {
                                                        // The last test compares the trimmed segment with
                                                        // the empty string under its own stored outcome
                                                        // value; if this also fails, the loaded table is
                                                        // stored in no field and is dropped when the method
                                                        // returns.
                                                        matches = Core.StringComparer.Invoke(segment, "", Core.BlobReader.ReadInt32(21844) != 0) == Core.BlobReader.ReadInt32(21848);
                                                        if (matches)
                                                        {
                                                            segmentTable11 = table;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception is handled here and not rethrown, so callers learn of a failure
                // only by checking errorMessage after the call.
                Core.ProjectErrorSetter.Invoke(ex);
                error = ex;
                // The message is a fixed resource prefix followed by the formatted exception, so
                // callers can show it directly. The project error is set before this and cleared
                // after it, so that state does not outlast the handler.
                errorMessage = Core.StringConcat.Invoke(Core.ResourceStrings.Get(710521), Core.ErrorFormatter.Apply(error));
                Core.ProjectErrorClearer.Invoke();
            }
        }
    }
}
