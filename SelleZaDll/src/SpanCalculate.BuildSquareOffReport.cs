/*
 * Turns one delimited argument string into two in-memory report tables. It splits out five fields,
 * builds a query text from resource fragments and the instance filter fields, runs it through
 * ReportQueryRunner, and walks the result grouped by a key column. It fills SummaryWiseFomtm with
 * one row per matched result row and ClientWiseFomtm with one row per distinct code in each group,
 * holding a sign-flipped aggregate. Both tables are recreated on each call before any query runs.
 * Failures are reported by setting MtmForSquareOffWErrorMessage and returning rather than by
 * throwing, so callers must check that field after the call.
 */
using System;
using System.Collections;
using System.Data;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public abstract partial class SpanCalculate : ApexClass
	{
		/// <summary>
		/// reportArguments must hold at least as many separator-delimited items as the largest
		/// index read below, or the item lookups fail before the try block, which only starts after
		/// the tables are built. Reads the instance fields pendingNoticeL, pendingNoticeN,
		/// branchFilter, groupFilter and filterCondition. Writes ClientWiseFomtm, SummaryWiseFomtm
		/// and MtmForSquareOffWErrorMessage.
		/// </summary>
		internal void BuildSquareOffReport(string reportArguments)
		{
			// Holds the per-code aggregate for the client table. It is reset for every group and
			// reassigned for every code, so it never carries a total from one group or code into
			// the next.
			var netAmount = default(decimal);
			string query = string.Empty;
			// Placeholder only: it is replaced by the runner's result once the query has been
			// built.
			DataTable resultTable = Core.TableFactory.Invoke();

			// Each of the five fields gets its own separator array: the array length, the slot
			// filled and the character stored all come from BlobReader. reportArguments is split
			// with that array and the item at a BlobReader index is taken. Changing one field's
			// separator or index leaves the others as they are.
			char[] separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59404));
			separators[Core.BlobReader.ReadInt32(59408)] = (char)Core.BlobReader.ReadInt32(59412);
			// The first three fields are only passed on to ReportQueryRunner and are not read
			// anywhere else in this method.
			string firstArgument = Core.ObjectToString.Invoke(Core.ArrayItemReader.Apply(Core.StringSplit.Apply(reportArguments, separators), Core.BlobReader.ReadInt32(59416)));
			separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59420));
			separators[Core.BlobReader.ReadInt32(59424)] = (char)Core.BlobReader.ReadInt32(59428);
			string secondArgument = Core.ObjectToString.Invoke(Core.ArrayItemReader.Apply(Core.StringSplit.Apply(reportArguments, separators), Core.BlobReader.ReadInt32(59432)));
			separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59436));
			separators[Core.BlobReader.ReadInt32(59440)] = (char)Core.BlobReader.ReadInt32(59444);
			string thirdArgument = Core.ObjectToString.Invoke(Core.ArrayItemReader.Apply(Core.StringSplit.Apply(reportArguments, separators), Core.BlobReader.ReadInt32(59448)));
			separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59452));
			separators[Core.BlobReader.ReadInt32(59456)] = (char)Core.BlobReader.ReadInt32(59460);
			// reportKey is used three ways: quote-doubled inside the query text, stored raw in
			// every summary row, and nowhere else.
			string reportKey = Core.ObjectToString.Invoke(Core.ArrayItemReader.Apply(Core.StringSplit.Apply(reportArguments, separators), Core.BlobReader.ReadInt32(59464)));
			separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59468));
			separators[Core.BlobReader.ReadInt32(59472)] = (char)Core.BlobReader.ReadInt32(59476);
			// clientList is optional. A blank value skips the client clause entirely, and a
			// non-blank value is prefixed and may be split into groups below.
			string clientList = Core.ObjectToString.Invoke(Core.ArrayItemReader.Apply(Core.StringSplit.Apply(reportArguments, separators), Core.BlobReader.ReadInt32(59480)));

			// Early exit when StaticHolder61 rejects this instance. The two tables are not
			// recreated on this path, so they keep whatever a previous call left in them.
			if ((Core.StaticHolder61.Apply(this) ? 1 : 0) == Core.BlobReader.ReadInt32(59484))
			{
				// Only the message is set here, so the caller can tell this refusal apart from a
				// query error by the message alone.
				MtmForSquareOffWErrorMessage = Core.ResourceStrings.Get(571400);
				return;
			}

			// Recreating the tables drops every row from a previous call. Column order matters
			// because rows are added later as positional object arrays, whose slot indexes must
			// line up with the columns defined here.
			ClientWiseFomtm = Core.TableFactory.Invoke();
			Core.ColumnFactory.Apply(Core.ColumnsAccessor.Apply(ClientWiseFomtm), Core.ResourceStrings.Get(536));
			Core.ColumnFactory.Apply(Core.ColumnsAccessor.Apply(ClientWiseFomtm), Core.ResourceStrings.Get(156196));
			Core.ColumnFactory.Apply(Core.ColumnsAccessor.Apply(ClientWiseFomtm), Core.ResourceStrings.Get(156217));
			// The one typed column in the client table, created with the type from TypeProvider.
			// The netAmount value written into it later must convert to that type.
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(ClientWiseFomtm), Core.ResourceStrings.Get(571433), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.ColumnFactory.Apply(Core.ColumnsAccessor.Apply(ClientWiseFomtm), Core.ResourceStrings.Get(571440));
			// The summary table has nineteen columns. Its first eight are untyped and the rest are
			// typed, which fixes how many slots each values array must provide.
			SummaryWiseFomtm = Core.TableFactory.Invoke();
			Core.ColumnFactory.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(549));
			Core.ColumnFactory.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571449));
			Core.ColumnFactory.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571466));
			Core.ColumnFactory.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(312658));
			Core.ColumnFactory.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571497));
			// From here on every column is typed the same way. Constants and computed numbers
			// written into these slots must convert to the column type, or adding the row fails
			// inside the try block.
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(312698), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.ColumnFactory.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(312677));
			Core.ColumnFactory.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(312371));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571516), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571539), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571556), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571577), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571598), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(312721), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(312742), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571617), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571632), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571655), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571668), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571697), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571710), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571727), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571752), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571781), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			Core.TypedColumnAdder.Apply(Core.ColumnsAccessor.Apply(SummaryWiseFomtm), Core.ResourceStrings.Get(571808), Core.ValueFormatter.Invoke(Core.TypeProvider.GetColumnType()));
			// Everything that talks to the runner or reads results sits in this try. Any exception
			// ends as a message, and rows added before the failure stay in the tables.
			try
			{
				// pendingNoticeL compared with a resource value picks between two query shapes.
				// The first is a single section; the second (else) is a longer text that repeats
				// the filter sequence in two sections.
				if ((Core.StringComparer.Invoke(pendingNoticeL, Core.ResourceStrings.Get(1152284), Core.BlobReader.ReadInt32(59488) != 0) == Core.BlobReader.ReadInt32(59492) ? 1 : 0) == Core.BlobReader.ReadInt32(59496))
				{
					// Both branches start with the same thirteen fragments. An edit to that common
					// head must be made in both branches.
					query = "";
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(571839));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(571948));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572039));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572126));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572221));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572413));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572492));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572750));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572843));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572944));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573061));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573186));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573307));
					// The fragment set before the key differs per branch. This one belongs only to
					// the single-section shape.
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1201455));
					// Doubling every single quote lets a key containing an apostrophe sit inside a
					// quoted text literal without closing it, e.g. O'Neil becomes O''Neil.
					query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(1201544), reportKey.Replace("'", "''")));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573681));
					// filterCondition is appended as is, with no change, so it must already be
					// valid query text.
					query = Core.StringConcat.Invoke(query, filterCondition);
					// branchFilter is appended only when its trimmed text passes the blank test.
					// It first passes through StringSlicer2 with two resource fragments.
					if ((Core.StringComparer.Invoke(Core.TextTrimmer.Apply(branchFilter), "", Core.BlobReader.ReadInt32(59500) != 0) == Core.BlobReader.ReadInt32(59504) ? 1 : 0) == Core.BlobReader.ReadInt32(59508))
					{
						query = Core.StringConcat.Invoke(query, Core.StringSlicer2.Apply(branchFilter, Core.ResourceStrings.Get(77725), Core.ResourceStrings.Get(573949)));
					}
					// pendingNoticeN goes into the query text unmodified, joined to a resource
					// fragment, when its trimmed form passes the blank test.
					if ((Core.StringComparer.Invoke(Core.TextTrimmer.Apply(pendingNoticeN), "", Core.BlobReader.ReadInt32(59512) != 0) == Core.BlobReader.ReadInt32(59516) ? 1 : 0) == Core.BlobReader.ReadInt32(59520))
					{
						query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(1201680), pendingNoticeN));
					}
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(574006));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573813));
					// groupFilter is always appended after going through StringSlicer2 with its
					// own resource pair; there is no blank test for it.
					query = Core.StringConcat.Invoke(query, Core.StringSlicer2.Apply(groupFilter, Core.ResourceStrings.Get(28873), Core.ResourceStrings.Get(574079)));
					// Client clause. It is added only when the trimmed clientList passes the blank
					// test, and the same logic appears three times in this method.
					if ((Core.StringComparer.Invoke(Core.TextTrimmer.Apply(clientList), "", Core.BlobReader.ReadInt32(59524) != 0) == Core.BlobReader.ReadInt32(59528) ? 1 : 0) == Core.BlobReader.ReadInt32(59532))
					{
						// The resource prefix is joined on before splitting, so every split count
						// and item index below is taken from the prefixed text, not the raw
						// argument.
						clientList = Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(32861), clientList);
						separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59536));
						separators[Core.BlobReader.ReadInt32(59540)] = (char)Core.BlobReader.ReadInt32(59544);
						// Above a BlobReader threshold the list is emitted as several groups, each
						// joined to the query with its own lead-in. At or below it, the list goes
						// in as a single clause.
						if ((int)Core.ArrayLengthHelper.GetLength(Core.StringSplit.Apply(clientList, separators)) > Core.BlobReader.ReadInt32(59548))
						{
							// The first group uses this lead-in. After the first flush it is
							// switched to a different fragment for every later group.
							string prefix = Core.ResourceStrings.Get(574142);
							string chunk = string.Empty;
							separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59556));
							separators[Core.BlobReader.ReadInt32(59560)] = (char)Core.BlobReader.ReadInt32(59564);
							// The item count is taken from the prefixed list, so lastPosition is
							// the upper bound for position in the loop.
							int lastPosition = (int)Core.ArrayLengthHelper.GetLength(Core.StringSplit.Apply(clientList, separators));
							// Start, step and the offset subtracted when reading an item all come
							// from BlobReader. Each position maps to item position minus that
							// offset, so the start and offset must keep the reads inside the split
							// array.
							for (int position = Core.BlobReader.ReadInt32(59552); position <= lastPosition; position = checked(position + Core.BlobReader.ReadInt32(59616)))
							{
								// A position whose remainder by the BlobReader modulus equals the
								// BlobReader value closes the current group. All other positions
								// only add their item to it.
								if (position % Core.BlobReader.ReadInt32(59568) == Core.BlobReader.ReadInt32(59572))
								{
									// Closing a group keeps the chunk from a fixed start up to its
									// length minus a fixed count, removing the trailing text left
									// after the last item. It then appends resource 32944 as the
									// closing text.
									chunk = Core.StringConcat.Invoke(Core.StringSlicer.Apply(chunk, Core.BlobReader.ReadInt32(59576), checked(Core.StringLength.Apply(chunk) - Core.BlobReader.ReadInt32(59580))), Core.ResourceStrings.Get(32944));
									// Concatenator joins query, current lead-in and the closed
									// chunk in that order.
									query = Core.Concatenator.Invoke(query, prefix, chunk);
									// Every group after the first is introduced by this second
									// fragment.
									prefix = Core.ResourceStrings.Get(574225);
									separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59584));
									separators[Core.BlobReader.ReadInt32(59588)] = (char)Core.BlobReader.ReadInt32(59592);
									// The item at the closing position starts the next chunk, so
									// no item is dropped at a group boundary. It is combined with
									// resource 394, just as items added in the else branch are.
									chunk = Core.ObjectToString.Invoke(Core.StringConverter.Invoke(Core.ArrayItemReader.Apply(Core.StringSplit.Apply(clientList, separators), checked(position - Core.BlobReader.ReadInt32(59596))), Core.ResourceStrings.Get(394)));
								}
								else
								{
									separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59600));
									separators[Core.BlobReader.ReadInt32(59604)] = (char)Core.BlobReader.ReadInt32(59608);
									// Non-boundary positions append their item, combined with
									// resource 394, to the chunk being built.
									chunk = Core.ObjectToString.Invoke(Core.StringConverter.Invoke(chunk, Core.StringConverter.Invoke(Core.ArrayItemReader.Apply(Core.StringSplit.Apply(clientList, separators), checked(position - Core.BlobReader.ReadInt32(59612))), Core.ResourceStrings.Get(394))));
								}
							}
							// The group still open when the loop ends is always flushed. It is
							// trimmed the same way but closed with a different fragment, resource
							// 574308, which ends the whole grouped clause.
							chunk = Core.StringConcat.Invoke(Core.StringSlicer.Apply(chunk, Core.BlobReader.ReadInt32(59620), checked(Core.StringLength.Apply(chunk) - Core.BlobReader.ReadInt32(59624))), Core.ResourceStrings.Get(574308));
							query = Core.Concatenator.Invoke(query, prefix, chunk);
						}
						else
						{
							// Short lists skip grouping: the prefixed clientList is appended in
							// one piece after its own fragment.
							query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(574313), clientList));
						}
					}
					// Single closing fragment for the single-section query shape.
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(574404));
				}
				else
				{
					// Second query shape. Its first section mirrors the first branch but uses
					// different fragments around the key and filters.
					query = "";
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(571839));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(571948));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572039));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572126));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572221));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572413));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572492));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572750));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572843));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572944));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573061));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573186));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573307));
					// These key fragments (1201765, 1201882, 1158313) are shared by both sections
					// of this shape but differ from the first branch.
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1201765));
					query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(1201882), reportKey.Replace("'", "''")));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1158313));
					query = Core.StringConcat.Invoke(query, filterCondition);
					if ((Core.StringComparer.Invoke(Core.TextTrimmer.Apply(branchFilter), "", Core.BlobReader.ReadInt32(59628) != 0) == Core.BlobReader.ReadInt32(59632) ? 1 : 0) == Core.BlobReader.ReadInt32(59636))
					{
						query = Core.StringConcat.Invoke(query, Core.StringSlicer2.Apply(branchFilter, Core.ResourceStrings.Get(77725), Core.ResourceStrings.Get(573949)));
					}
					if ((Core.StringComparer.Invoke(Core.TextTrimmer.Apply(pendingNoticeN), "", Core.BlobReader.ReadInt32(59640) != 0) == Core.BlobReader.ReadInt32(59644) ? 1 : 0) == Core.BlobReader.ReadInt32(59648))
					{
						query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(1201680), pendingNoticeN));
					}
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(574006));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573813));
					// Three extra fragments, only in this shape, come between the filter block and
					// groupFilter.
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1202026));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1202158));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1202294));
					// From here to the end of the client clause the logic is the same as the first
					// branch. The only difference is the lead-in fragments (1202375, 1202458) and
					// the single-clause fragment.
					query = Core.StringConcat.Invoke(query, Core.StringSlicer2.Apply(groupFilter, Core.ResourceStrings.Get(28873), Core.ResourceStrings.Get(574079)));
					if ((Core.StringComparer.Invoke(Core.TextTrimmer.Apply(clientList), "", Core.BlobReader.ReadInt32(59652) != 0) == Core.BlobReader.ReadInt32(59656) ? 1 : 0) == Core.BlobReader.ReadInt32(59660))
					{
						clientList = Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(32861), clientList);
						separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59664));
						separators[Core.BlobReader.ReadInt32(59668)] = (char)Core.BlobReader.ReadInt32(59672);
						if ((int)Core.ArrayLengthHelper.GetLength(Core.StringSplit.Apply(clientList, separators)) > Core.BlobReader.ReadInt32(59676))
						{
							string prefix = Core.ResourceStrings.Get(1202375);
							string chunk = string.Empty;
							separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59684));
							separators[Core.BlobReader.ReadInt32(59688)] = (char)Core.BlobReader.ReadInt32(59692);
							int lastPosition = (int)Core.ArrayLengthHelper.GetLength(Core.StringSplit.Apply(clientList, separators));
							for (int position = Core.BlobReader.ReadInt32(59680); position <= lastPosition; position = checked(position + Core.BlobReader.ReadInt32(59744)))
							{
								if (position % Core.BlobReader.ReadInt32(59696) == Core.BlobReader.ReadInt32(59700))
								{
									chunk = Core.StringConcat.Invoke(Core.StringSlicer.Apply(chunk, Core.BlobReader.ReadInt32(59704), checked(Core.StringLength.Apply(chunk) - Core.BlobReader.ReadInt32(59708))), Core.ResourceStrings.Get(32944));
									query = Core.Concatenator.Invoke(query, prefix, chunk);
									prefix = Core.ResourceStrings.Get(1202458);
									separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59712));
									separators[Core.BlobReader.ReadInt32(59716)] = (char)Core.BlobReader.ReadInt32(59720);
									chunk = Core.ObjectToString.Invoke(Core.StringConverter.Invoke(Core.ArrayItemReader.Apply(Core.StringSplit.Apply(clientList, separators), checked(position - Core.BlobReader.ReadInt32(59724))), Core.ResourceStrings.Get(394)));
								}
								else
								{
									separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59728));
									separators[Core.BlobReader.ReadInt32(59732)] = (char)Core.BlobReader.ReadInt32(59736);
									chunk = Core.ObjectToString.Invoke(Core.StringConverter.Invoke(chunk, Core.StringConverter.Invoke(Core.ArrayItemReader.Apply(Core.StringSplit.Apply(clientList, separators), checked(position - Core.BlobReader.ReadInt32(59740))), Core.ResourceStrings.Get(394))));
								}
							}
							chunk = Core.StringConcat.Invoke(Core.StringSlicer.Apply(chunk, Core.BlobReader.ReadInt32(59748), checked(Core.StringLength.Apply(chunk) - Core.BlobReader.ReadInt32(59752))), Core.ResourceStrings.Get(574308));
							query = Core.Concatenator.Invoke(query, prefix, chunk);
						}
						else
						{
							query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(1202537), clientList));
						}
					}
					// Second section of this shape. It re-appends many of the shared head
					// fragments in a different order, and then appends the key and the whole
					// filter and client sequence a second time.
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(201449));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1158724));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1158797));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1158880));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1158959));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1159046));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1159137));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1159224));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1159366));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1159445));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1202628));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572750));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572843));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572944));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573061));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573186));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573307));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1202751));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572039));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(572126));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1160291));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1160390));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1202868));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1160485));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1160574));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1202955));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1203066));
					// The key is quote-doubled again here. Both sections need the same escaped key
					// so that they select the same rows.
					query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(1201882), reportKey.Replace("'", "''")));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1158313));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1203185));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1203319));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1203457));
					// Any change to the filter handling has to be repeated here, in the first
					// section of this branch, and in the first branch. Otherwise the sections go
					// out of step.
					query = Core.StringConcat.Invoke(query, filterCondition);
					if ((Core.StringComparer.Invoke(Core.TextTrimmer.Apply(branchFilter), "", Core.BlobReader.ReadInt32(59756) != 0) == Core.BlobReader.ReadInt32(59760) ? 1 : 0) == Core.BlobReader.ReadInt32(59764))
					{
						query = Core.StringConcat.Invoke(query, Core.StringSlicer2.Apply(branchFilter, Core.ResourceStrings.Get(77725), Core.ResourceStrings.Get(573949)));
					}
					if ((Core.StringComparer.Invoke(Core.TextTrimmer.Apply(pendingNoticeN), "", Core.BlobReader.ReadInt32(59768) != 0) == Core.BlobReader.ReadInt32(59772) ? 1 : 0) == Core.BlobReader.ReadInt32(59776))
					{
						query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(1201680), pendingNoticeN));
					}
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(574006));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(573813));
					query = Core.StringConcat.Invoke(query, Core.StringSlicer2.Apply(groupFilter, Core.ResourceStrings.Get(28873), Core.ResourceStrings.Get(574079)));
					if ((Core.StringComparer.Invoke(Core.TextTrimmer.Apply(clientList), "", Core.BlobReader.ReadInt32(59780) != 0) == Core.BlobReader.ReadInt32(59784) ? 1 : 0) == Core.BlobReader.ReadInt32(59788))
					{
						clientList = Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(32861), clientList);
						separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59792));
						separators[Core.BlobReader.ReadInt32(59796)] = (char)Core.BlobReader.ReadInt32(59800);
						if ((int)Core.ArrayLengthHelper.GetLength(Core.StringSplit.Apply(clientList, separators)) > Core.BlobReader.ReadInt32(59804))
						{
							string prefix = Core.ResourceStrings.Get(1202375);
							string chunk = string.Empty;
							separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59812));
							separators[Core.BlobReader.ReadInt32(59816)] = (char)Core.BlobReader.ReadInt32(59820);
							int lastPosition = (int)Core.ArrayLengthHelper.GetLength(Core.StringSplit.Apply(clientList, separators));
							for (int position = Core.BlobReader.ReadInt32(59808); position <= lastPosition; position = checked(position + Core.BlobReader.ReadInt32(59872)))
							{
								if (position % Core.BlobReader.ReadInt32(59824) == Core.BlobReader.ReadInt32(59828))
								{
									chunk = Core.StringConcat.Invoke(Core.StringSlicer.Apply(chunk, Core.BlobReader.ReadInt32(59832), checked(Core.StringLength.Apply(chunk) - Core.BlobReader.ReadInt32(59836))), Core.ResourceStrings.Get(32944));
									query = Core.Concatenator.Invoke(query, prefix, chunk);
									prefix = Core.ResourceStrings.Get(1202458);
									separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59840));
									separators[Core.BlobReader.ReadInt32(59844)] = (char)Core.BlobReader.ReadInt32(59848);
									chunk = Core.ObjectToString.Invoke(Core.StringConverter.Invoke(Core.ArrayItemReader.Apply(Core.StringSplit.Apply(clientList, separators), checked(position - Core.BlobReader.ReadInt32(59852))), Core.ResourceStrings.Get(394)));
								}
								else
								{
									separators = Core.CharArrays.Create(Core.BlobReader.ReadInt32(59856));
									separators[Core.BlobReader.ReadInt32(59860)] = (char)Core.BlobReader.ReadInt32(59864);
									chunk = Core.ObjectToString.Invoke(Core.StringConverter.Invoke(chunk, Core.StringConverter.Invoke(Core.ArrayItemReader.Apply(Core.StringSplit.Apply(clientList, separators), checked(position - Core.BlobReader.ReadInt32(59868))), Core.ResourceStrings.Get(394))));
								}
							}
							chunk = Core.StringConcat.Invoke(Core.StringSlicer.Apply(chunk, Core.BlobReader.ReadInt32(59876), checked(Core.StringLength.Apply(chunk) - Core.BlobReader.ReadInt32(59880))), Core.ResourceStrings.Get(574308));
							query = Core.Concatenator.Invoke(query, prefix, chunk);
						}
						else
						{
							query = Core.StringConcat.Invoke(query, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(1202537), clientList));
						}
					}
					// These two fragments close the two-section query shape.
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1203532));
					query = Core.StringConcat.Invoke(query, Core.ResourceStrings.Get(1203722));
				}
				// The runner reports problems by filling this text rather than throwing, so it
				// starts empty and is checked after the call.
				string errorText = string.Empty;
				// The three leading fields from reportArguments go to the runner together with the
				// finished query text. Its returned table is the only input to everything below.
				resultTable = Core.ReportQueryRunner.Apply(this, query, firstArgument, secondArgument, thirdArgument, ref errorText);
				// A fixed slice of errorText is compared with resource 1031. On a match the method
				// stops before touching the result, leaving both tables empty but with their
				// columns defined.
				if ((Core.StringComparer.Invoke(Core.StringSlicer.Apply(errorText, Core.BlobReader.ReadInt32(59884), Core.BlobReader.ReadInt32(59888)), Core.ResourceStrings.Get(1031), Core.BlobReader.ReadInt32(59892) != 0) == Core.BlobReader.ReadInt32(59896) ? 1 : 0) == Core.BlobReader.ReadInt32(59900))
				{
					// The message is the shared prefix plus errorText from a BlobReader offset
					// onward. The catch block below uses the same prefix.
					MtmForSquareOffWErrorMessage = Core.StringConcat.Invoke(Core.ResourceStrings.Get(574995), Core.StringMid.Apply(errorText, Core.BlobReader.ReadInt32(59904)));
					return;
				}
				// currentKey and currentName start as blank strings of a BlobReader length. The
				// first pass of the loop therefore runs the blank test against a key no row has
				// yet supplied.
				string currentKey = Core.BlankStringFactory.Invoke(Core.BlobReader.ReadInt32(59908));
				string currentName = Core.BlankStringFactory.Invoke(Core.BlobReader.ReadInt32(59912));
				// Upper bound computed once from the row count before the loop. The inner checks
				// recompute the count each time they use it.
				int lastRowIndex = checked(Core.RowCounter.Apply(Core.TableRows.Apply(resultTable)) - Core.BlobReader.ReadInt32(59920));
				// rowIndex is also advanced inside the body when rows of an already handled key
				// are skipped. The for step is then added on top, so changing either step shifts
				// which row starts the next group.
				for (int rowIndex = Core.BlobReader.ReadInt32(59916); rowIndex <= lastRowIndex; rowIndex = checked(rowIndex + Core.BlobReader.ReadInt32(60184)))
				{
					// Outcome of the blank test on the trimmed current key decides whether rows
					// belonging to the previous key are skipped first.
					if ((Core.StringComparer.Invoke(Core.TextTrimmer.Apply(currentKey), "", Core.BlobReader.ReadInt32(59924) != 0) == Core.BlobReader.ReadInt32(59928) ? 1 : 0) == Core.BlobReader.ReadInt32(59932))
					{
						// The loop condition is a BlobReader constant cast to byte. The loop can
						// only be left by its two breaks: a key change, or running past the last
						// row.
						while ((byte)Core.BlobReader.ReadInt32(59956) != 0)
						{
							// Compares the column at a BlobReader index in the current row with
							// currentKey, with a BlobReader case flag. Any result other than the
							// expected one means this row starts a new key and skipping stops.
							if (Core.StringComparer.Invoke(Core.TextConverter.Invoke(Core.CellValueReader.Apply(Core.RowFieldReader.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), rowIndex), Core.BlobReader.ReadInt32(59936)))), Core.TextConverter.Invoke(currentKey), Core.BlobReader.ReadInt32(59940) != 0) != Core.BlobReader.ReadInt32(59944))
							{
								break;
							}
							// Advance past a row that still has the processed key. The end check
							// below stops the index from running off the table.
							rowIndex = checked(rowIndex + Core.BlobReader.ReadInt32(59948));
							if (rowIndex > checked(Core.RowCounter.Apply(Core.TableRows.Apply(resultTable)) - Core.BlobReader.ReadInt32(59952)))
							{
								break;
							}
						}
						// The skip reached the end of the table with the key test still in the
						// same state, so there is no further group and the outer loop ends.
						if ((Core.StringComparer.Invoke(Core.TextTrimmer.Apply(currentKey), "", Core.BlobReader.ReadInt32(59960) != 0) == Core.BlobReader.ReadInt32(59964) ? 1 : 0) == Core.BlobReader.ReadInt32(59968)
							&& rowIndex > checked(Core.RowCounter.Apply(Core.TableRows.Apply(resultTable)) - Core.BlobReader.ReadInt32(59972)))
						{
							break;
						}
					}
					// Guards the reads below for the case where the skip stopped exactly one past
					// the last row.
					if (rowIndex > checked(Core.RowCounter.Apply(Core.TableRows.Apply(resultTable)) - Core.BlobReader.ReadInt32(59976)))
					{
						break;
					}
					// This row becomes the group's first row. Its key and name are kept for the
					// skip test on the next pass, and the key also goes into each client row.
					currentKey = Core.ObjectToString.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), rowIndex), Core.ResourceStrings.Get(251913)));
					currentName = Core.ObjectToString.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), rowIndex), Core.ResourceStrings.Get(462129)));
					// Select with resource 574584 plus a column value from this row returns every
					// result row sharing that value. All of them form the group, including rows
					// before rowIndex.
					DataRow[] matchedRows = Core.DataRowSelector.Apply(resultTable, Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(574584), Core.ObjectValue.Invoke(Core.RowFieldReader.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), rowIndex), Core.BlobReader.ReadInt32(59980)))));
					// Reset for the new group, before any codes are gathered.
					Core.DecimalInitializer.Initialize(ref netAmount);
					// Codes are kept in first-seen order without duplicates. That order fixes the
					// order of this group's client rows.
					ArrayList codeList = Core.ListFactory.Invoke();
					// Groups with no matched rows past the BlobReader threshold add nothing to
					// either table.
					if ((int)Core.ArrayLengths.GetLength(matchedRows) > Core.BlobReader.ReadInt32(59984))
					{
						// One summary row per matched row, in the order Select returned them.
						for (int position = Core.BlobReader.ReadInt32(59988); position < (int)Core.ArrayLengths.GetLength(matchedRows); position = checked(position + Core.BlobReader.ReadInt32(60144)))
						{
							DataRow matchedRow = matchedRows[position];
							// Turns the matched DataRow back into its position in resultTable, so
							// its fields can be read through the same index-based accessors as the
							// group's first row.
							int matchIndex = Core.RowIndexReader.Apply(Core.TableRows.Apply(resultTable), matchedRow);
							// Adds the row's code only if the list search returns below the
							// BlobReader bound. With the usual -1 for a miss, a code appearing in
							// five matched rows is stored once.
							if (Core.ListSearcher.Apply(codeList, Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574619)))) < Core.BlobReader.ReadInt32(59992))
							{
								Core.ListAppender.Apply(codeList, Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574619))));
							}
							// Converted to a DateTime so it can be written with the fixed format
							// from resource 507.
							DateTime tradeDate = Core.DateConverter.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574638)));
							DataRowCollection summaryRows = Core.TableRows.Apply(SummaryWiseFomtm);
							// The values array length and every slot index come from BlobReader.
							// They must line up with the summary columns defined above, or
							// RowAdder fails or puts values in the wrong columns.
							object[] values = Core.ObjectArrays.Create(Core.BlobReader.ReadInt32(59996));
							// This slot comes from the group's first row (rowIndex), not the
							// matched row, so every summary row of a group shares it.
							values[Core.BlobReader.ReadInt32(60000)] = Core.ObjectValue.Invoke(Core.RowFieldReader.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), rowIndex), Core.BlobReader.ReadInt32(60004)));
							values[Core.BlobReader.ReadInt32(60008)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574619)));
							// Raw reportKey, not the quote-doubled form used in the query text.
							values[Core.BlobReader.ReadInt32(60012)] = reportKey;
							values[Core.BlobReader.ReadInt32(60016)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(462129)));
							// Always an empty string for this column.
							values[Core.BlobReader.ReadInt32(60020)] = "";
							values[Core.BlobReader.ReadInt32(60024)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574661)));
							values[Core.BlobReader.ReadInt32(60028)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574686)));
							// Date text in the resource 507 format, not a DateTime value.
							values[Core.BlobReader.ReadInt32(60032)] = Core.DateFormatter.Invoke(ref tradeDate, Core.ResourceStrings.Get(507));
							values[Core.BlobReader.ReadInt32(60036)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574709)));
							values[Core.BlobReader.ReadInt32(60040)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574724)));
							// Five slots are filled with BlobReader constants, not with values
							// from the result row.
							values[Core.BlobReader.ReadInt32(60044)] = Core.BlobReader.ReadInt32(60048);
							values[Core.BlobReader.ReadInt32(60052)] = Core.BlobReader.ReadInt32(60056);
							values[Core.BlobReader.ReadInt32(60060)] = Core.BlobReader.ReadInt32(60064);
							values[Core.BlobReader.ReadInt32(60068)] = Core.BlobReader.ReadInt32(60072);
							values[Core.BlobReader.ReadInt32(60076)] = Core.BlobReader.ReadInt32(60080);
							// Reads the same field as the slot two lines above, runs it through
							// StringTrimmer, and scales it by a BlobReader double. One source
							// column therefore feeds two summary columns.
							values[Core.BlobReader.ReadInt32(60084)] = Core.StringTrimmer.Invoke(Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574724)))) * Core.BlobReader.ReadDouble(60088);
							values[Core.BlobReader.ReadInt32(60096)] = Core.BlobReader.ReadInt32(60100);
							values[Core.BlobReader.ReadInt32(60104)] = Core.BlobReader.ReadInt32(60108);
							values[Core.BlobReader.ReadInt32(60112)] = Core.BlobReader.ReadInt32(60116);
							// The last six slots copy named fields of the matched row directly.
							values[Core.BlobReader.ReadInt32(60120)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574743)));
							values[Core.BlobReader.ReadInt32(60124)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574756)));
							values[Core.BlobReader.ReadInt32(60128)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574773)));
							values[Core.BlobReader.ReadInt32(60132)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574798)));
							values[Core.BlobReader.ReadInt32(60136)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574827)));
							values[Core.BlobReader.ReadInt32(60140)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), matchIndex), Core.ResourceStrings.Get(574854)));
							// Each matched row adds exactly one summary row. A group of four
							// matched rows adds four.
							Core.RowAdder.Apply(summaryRows, values);
						}
						// One client row per distinct code. The list count minus a BlobReader
						// value gives the last index.
						int lastCodeIndex = checked(Core.ListCounter.Apply(codeList) - Core.BlobReader.ReadInt32(60152));
						for (int codeIndex = Core.BlobReader.ReadInt32(60148); codeIndex <= lastCodeIndex; codeIndex = checked(codeIndex + Core.BlobReader.ReadInt32(60180)))
						{
							// Runs Compute with expression 574885 over a copy of the group's rows,
							// filtered by resource 574914 plus the code. The result is taken
							// through DecimalAdder, and each code gets a fresh value rather than a
							// running total.
							netAmount = Core.DecimalAdder.Invoke(Core.TableCompute.Apply(DataTableExtensions.CopyToDataTable<DataRow>(matchedRows), Core.ResourceStrings.Get(574885), Core.ObjectTextConcat.Invoke(Core.ResourceStrings.Get(574914), Core.ObjectValue.Invoke(Core.ListItemReader.Apply(codeList, codeIndex)))));
							// Sign flip: a computed 250 is stored as -250, and -40 as 40.
							netAmount = Core.DecimalMultiplier.Invoke(netAmount, decimal.MinusOne);
							DataRowCollection clientRows = Core.TableRows.Apply(ClientWiseFomtm);
							object[] values = Core.ObjectArrays.Create(Core.BlobReader.ReadInt32(60156));
							// Key of the group's first row, kept from when the group started.
							values[Core.BlobReader.ReadInt32(60160)] = currentKey;
							// These two fields also come from the group's first row, so they are
							// the same for all codes in the group.
							values[Core.BlobReader.ReadInt32(60164)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), rowIndex), Core.ResourceStrings.Get(574949)));
							values[Core.BlobReader.ReadInt32(60168)] = Core.ObjectValue.Invoke(Core.RowFieldByName.Apply(Core.ColumnAccessor.Apply(Core.TableRows.Apply(resultTable), rowIndex), Core.ResourceStrings.Get(574972)));
							values[Core.BlobReader.ReadInt32(60172)] = netAmount;
							// The code for this row, which the amount was computed against.
							values[Core.BlobReader.ReadInt32(60176)] = Core.ObjectValue.Invoke(Core.ListItemReader.Apply(codeList, codeIndex));
							// Adds one client row per code in codeList order.
							Core.RowAdder.Apply(clientRows, values);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is recorded in the shared project error state first, then turned
				// into the message, and the state is cleared again before the method returns.
				Core.ProjectErrorSetter.Invoke(ex);
				// Same prefix as the runner-error message, so callers can use one check for both
				// cases.
				MtmForSquareOffWErrorMessage = Core.StringConcat.Invoke(Core.ResourceStrings.Get(574995), Core.ErrorFormatter.Apply(ex));
				Core.ProjectErrorClearer.Invoke();
			}
		}
	}
}
