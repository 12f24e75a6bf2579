/*
 * Builds a client-wise financial balance table from a parameter string by running two report
 * queries through ReportQueryRunner. The parameter string is split repeatedly to fill the
 * pendingNotice fields and to supply values that are spliced into the query text. The first
 * query's rows decide which pieces go into the second query's text. The second query's text also
 * carries the extraCondition, codeFilter, clientFilter and pendingNoticeD filters, and its rows
 * are added to ClientWiseFinancialBalance. Any query failure or exception is reported through
 * FinancialErrorMessage instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using Core;
using StringConverter = Core.StringConverter;
namespace SelleZaDll.Apex.SelleZa.Dll;

public abstract partial class SpanCalculate : ApexClass
{
	/// <summary>
	/// Each call recreates ClientWiseFinancialBalance and resets FinancialErrorMessage, so callers
	/// should read FinancialErrorMessage before using the table. On success the table holds the
	/// rows from the second query. On an early error the table has its columns but no rows. If an
	/// exception is thrown, the table may still be partly built.
	/// </summary>
	internal void LoadClientWiseFinancialBalance(string parameters)
	{
		// Every split in this method builds a fresh separator array: its length, the slot to fill
		// and the character all come from the blob. The whole parameters string is then split
		// again and one element is picked by a blob-read index.
		char[] separators = CharArrays.Create(BlobReader.ReadInt32(61372));
		separators[BlobReader.ReadInt32(61376)] = (char)BlobReader.ReadInt32(61380);
		// pendingNoticeA, B and C are passed to both ReportQueryRunner calls, so they must be set
		// before either query runs.
		this.pendingNoticeA = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61384)));
		separators = CharArrays.Create(BlobReader.ReadInt32(61388));
		separators[BlobReader.ReadInt32(61392)] = (char)BlobReader.ReadInt32(61396);
		this.pendingNoticeB = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61400)));
		separators = CharArrays.Create(BlobReader.ReadInt32(61404));
		separators[BlobReader.ReadInt32(61408)] = (char)BlobReader.ReadInt32(61412);
		this.pendingNoticeC = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61416)));
		separators = CharArrays.Create(BlobReader.ReadInt32(61420));
		separators[BlobReader.ReadInt32(61424)] = (char)BlobReader.ReadInt32(61428);
		// pendingNoticeL is compared further down to choose between the one-block and two-block
		// forms of the second query.
		this.pendingNoticeL = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61432)));
		// noticeList starts from pendingNoticeD, which this method reads but never assigns. Only
		// the local copy gets wrapped and split below, so the field itself stays as it was.
		string noticeList = this.pendingNoticeD;
		// The message is cleared first, so a non-empty value after the call comes from this run
		// only.
		this.FinancialErrorMessage = "";
		try
		{
			string text = "";
			// The six result columns are added before any query runs, so the table keeps the same
			// shape on every exit path.
			this.ClientWiseFinancialBalance = TableFactory.Invoke();
			DataColumn column = TypedColumnAdder.Call(ColumnsAccessor.Call(this.ClientWiseFinancialBalance), ResourceStrings.Get(156541), ValueFormatter.Invoke(TypeReferences.Resolve()));
			DataColumn column2 = TypedColumnAdder.Call(ColumnsAccessor.Call(this.ClientWiseFinancialBalance), ResourceStrings.Get(156564), ValueFormatter.Invoke(TypeReferences.Resolve()));
			DataColumn column3 = TypedColumnAdder.Call(ColumnsAccessor.Call(this.ClientWiseFinancialBalance), ResourceStrings.Get(156587), ValueFormatter.Invoke(TypeReferences.Resolve()));
			DataColumn column4 = TypedColumnAdder.Call(ColumnsAccessor.Call(this.ClientWiseFinancialBalance), ResourceStrings.Get(1210147), ValueFormatter.Invoke(TypeReferences.Resolve()));
			// The last two columns take their type from ColumnTypeSource, while the first four
			// take theirs from TypeReferences.
			DataColumn column5 = TypedColumnAdder.Call(ColumnsAccessor.Call(this.ClientWiseFinancialBalance), ResourceStrings.Get(1210166), ValueFormatter.Invoke(ColumnTypeSource.Resolve()));
			DataColumn column6 = TypedColumnAdder.Call(ColumnsAccessor.Call(this.ClientWiseFinancialBalance), ResourceStrings.Get(1210191), ValueFormatter.Invoke(ColumnTypeSource.Resolve()));
			DataTable dataTable = TableFactory.Invoke();
			text = "";
			// The first query's text is made only from fixed resource pieces. Its inputs arrive
			// through the three pendingNotice values passed next to it.
			text = StringConcat.Invoke(text, ResourceStrings.Get(991496));
			text = StringConcat.Invoke(text, ResourceStrings.Get(991644));
			text = StringConcat.Invoke(text, ResourceStrings.Get(1210206));
			string text2 = string.Empty;
			// ReportQueryRunner returns the result table and reports problems through text2. An
			// empty text2 means the call has nothing to report.
			dataTable = ReportQueryRunner.Call(this, text, pendingNoticeA, pendingNoticeB, pendingNoticeC, ref text2);
			// A blob-bounded slice at the start of text2 is compared with a resource marker, using
			// a blob-read case flag. The outcome of that comparison, tested against blob values,
			// decides whether the query counts as failed.
			if ((Core.StringComparer.Invoke(StringSlicer.Call(text2, BlobReader.ReadInt32(61436), BlobReader.ReadInt32(61440)), ResourceStrings.Get(1031), BlobReader.ReadInt32(61444) != 0) == BlobReader.ReadInt32(61448) ? 1 : 0) == BlobReader.ReadInt32(61452))
			{
				// On failure, the message is a fixed prefix plus text2 from a blob-read position
				// onward. The method then returns before the second query, so
				// ClientWiseFinancialBalance stays empty.
				this.FinancialErrorMessage = StringConcat.Invoke(ResourceStrings.Get(1210291), StringMid.Call(text2, BlobReader.ReadInt32(61456)));
				return;
			}
			// This chooses the branch. The first branch builds a single query block. The else
			// branch builds the same block plus a second, joined block with its own filters.
			if ((Core.StringComparer.Invoke(this.pendingNoticeL, ResourceStrings.Get(1152284), BlobReader.ReadInt32(61460) != 0) == BlobReader.ReadInt32(61464) ? 1 : 0) == BlobReader.ReadInt32(61468))
			{
				// The text is reset here because it still holds the first query's text.
				text = "";
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210324));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210454));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210588));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210673));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210764));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210881));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211059));
				// The first query's row count is compared with a blob threshold. Above it, the
				// spliced pieces depend on a cell value. Otherwise, a fixed pair of parameter
				// pieces is used.
				if (RowCounter.Call(TableRows.Call(dataTable)) > BlobReader.ReadInt32(61472))
				{
					// This reads one cell from the first query's result: the row and the field are
					// picked by blob indices. It is compared with resource 372502.
					if (Core.StringComparer.Invoke(CellValueReader.Call(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(dataTable), BlobReader.ReadInt32(61476)), BlobReader.ReadInt32(61480))), ResourceStrings.Get(372502), BlobReader.ReadInt32(61484) != 0) == BlobReader.ReadInt32(61488))
					{
						// The opening piece, at most two parameter-derived pieces and the closing
						// piece 994371 are added together, so they stay balanced.
						text = StringConcat.Invoke(text, ResourceStrings.Get(993963));
						separators = CharArrays.Create(BlobReader.ReadInt32(61492));
						separators[BlobReader.ReadInt32(61496)] = (char)BlobReader.ReadInt32(61500);
						// This piece is built from resource 998574, one element of parameters and
						// the trailing resource 128209, and is then added to the text.
						text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(998574), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61504))), ResourceStrings.Get(128209))));
						// The same cell is tested again under its own blob-read flags, so the
						// second parameter piece can be left out while the first stays.
						if (Core.StringComparer.Invoke(CellValueReader.Call(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(dataTable), BlobReader.ReadInt32(61508)), BlobReader.ReadInt32(61512))), ResourceStrings.Get(372502), BlobReader.ReadInt32(61516) != 0) == BlobReader.ReadInt32(61520))
						{
							separators = CharArrays.Create(BlobReader.ReadInt32(61524));
							separators[BlobReader.ReadInt32(61528)] = (char)BlobReader.ReadInt32(61532);
							text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(998665), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61536))), ResourceStrings.Get(128209))));
						}
						text = StringConcat.Invoke(text, ResourceStrings.Get(994371));
					}
				}
				else
				{
					// With few or no rows from the first query, both parameter pieces are added
					// unconditionally, between the same closing resource used above.
					text = StringConcat.Invoke(text, ResourceStrings.Get(1211245));
					separators = CharArrays.Create(BlobReader.ReadInt32(61540));
					separators[BlobReader.ReadInt32(61544)] = (char)BlobReader.ReadInt32(61548);
					text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(1211381), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61552))), ResourceStrings.Get(128209))));
					separators = CharArrays.Create(BlobReader.ReadInt32(61556));
					separators[BlobReader.ReadInt32(61560)] = (char)BlobReader.ReadInt32(61564);
					text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(998665), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61568))), ResourceStrings.Get(128209))));
					text = StringConcat.Invoke(text, ResourceStrings.Get(994371));
				}
				// These four fixed pieces follow the row-dependent section in both branches and
				// also in the joined second block.
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211468));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211600));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211732));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211864));
				separators = CharArrays.Create(BlobReader.ReadInt32(61572));
				separators[BlobReader.ReadInt32(61576)] = (char)BlobReader.ReadInt32(61580);
				// Another parameters element is spliced in here, between resources 1212000 and
				// 160705. This piece is added whatever the row count.
				text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(1212000), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61584))), ResourceStrings.Get(160705))));
				separators = CharArrays.Create(BlobReader.ReadInt32(61588));
				separators[BlobReader.ReadInt32(61592)] = (char)BlobReader.ReadInt32(61596);
				// NullChecker tests a further parameters element against resource 326277 under a
				// blob-read flag. Only when it returns true is that element added, wrapped by
				// resources 1212101 and 945.
				if (NullChecker.Invoke(ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61600)), ResourceStrings.Get(326277), BlobReader.ReadInt32(61604) != 0))
				{
					separators = CharArrays.Create(BlobReader.ReadInt32(61608));
					separators[BlobReader.ReadInt32(61612)] = (char)BlobReader.ReadInt32(61616);
					text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(1212101), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61620))), ResourceStrings.Get(945))));
				}
				// This repeats the row-count and cell test from above, now to decide whether
				// resource 1212172 is added. Both the no-rows path and the matching-cell path add
				// it.
				if (RowCounter.Call(TableRows.Call(dataTable)) > BlobReader.ReadInt32(61624))
				{
					if (Core.StringComparer.Invoke(CellValueReader.Call(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(dataTable), BlobReader.ReadInt32(61628)), BlobReader.ReadInt32(61632))), ResourceStrings.Get(372502), BlobReader.ReadInt32(61636) != 0) == BlobReader.ReadInt32(61640))
					{
						text = StringConcat.Invoke(text, ResourceStrings.Get(1212172));
					}
				}
				else
				{
					text = StringConcat.Invoke(text, ResourceStrings.Get(1212172));
				}
				// extraCondition is added as it stands, with no trimming or empty check, so it
				// must already be valid text for this spot or empty.
				text = StringConcat.Invoke(text, this.extraCondition);
				// codeFilter is added only when it is not blank after trimming. StringSlicer2
				// places it between resources 77725 and 984600.
				if ((Core.StringComparer.Invoke(TextTrimmer.Call(this.codeFilter), "", BlobReader.ReadInt32(61644) != 0) == BlobReader.ReadInt32(61648) ? 1 : 0) == BlobReader.ReadInt32(61652))
				{
					text = StringConcat.Invoke(text, StringSlicer2.Call(this.codeFilter, ResourceStrings.Get(77725), ResourceStrings.Get(984600)));
				}
				// clientFilter has no blank check and is always passed through StringSlicer2 with
				// its own pair of resources.
				text = StringConcat.Invoke(text, StringSlicer2.Call(this.clientFilter, ResourceStrings.Get(28873), ResourceStrings.Get(1212287)));
				// The notice filter is added only when the trimmed noticeList is not empty.
				if ((Core.StringComparer.Invoke(TextTrimmer.Call(noticeList), "", BlobReader.ReadInt32(61656) != 0) == BlobReader.ReadInt32(61660) ? 1 : 0) == BlobReader.ReadInt32(61664))
				{
					// Resource 945 is put on both sides of the list before it is split, so the
					// item count and the first and last items include that wrapping.
					noticeList = Concatenator.Invoke(ResourceStrings.Get(945), noticeList, ResourceStrings.Get(945));
					separators = CharArrays.Create(BlobReader.ReadInt32(61668));
					separators[BlobReader.ReadInt32(61672)] = (char)BlobReader.ReadInt32(61676);
					// When the split yields more items than a blob threshold, the items are
					// grouped in chunks. Otherwise the whole list goes in through one
					// StringFormatter call.
					if (checked((int)ArrayLengthHelper.Length(StringSplit.Call(noticeList, separators))) > BlobReader.ReadInt32(61680))
					{
						// text3 is the joiner placed before each chunk. It starts as resource
						// 1212346 and becomes resource 1212425 after the first chunk is written.
						string text3 = ResourceStrings.Get(1212346);
						string text4 = string.Empty;
						// The loop counter starts at a blob value and runs up to lastIndex
						// inclusive. Each item is read at counter minus a blob offset, so the
						// start value and the offset together keep the reads inside the split
						// array.
						int num2 = BlobReader.ReadInt32(61684);
						separators = CharArrays.Create(BlobReader.ReadInt32(61688));
						separators[BlobReader.ReadInt32(61692)] = (char)BlobReader.ReadInt32(61696);
						// lastIndex is the number of split items, worked out once before the loop.
						// Nothing changes noticeList inside the loop.
						int lastIndex = checked((int)ArrayLengthHelper.Length(StringSplit.Call(noticeList, separators)));
						while (num2 <= lastIndex)
						{
							// A chunk boundary falls where the counter modulo a blob divisor
							// equals a blob remainder. For divisor d and remainder r, boundaries
							// fall at counters r, r+d, r+2d and so on, so each full chunk holds d
							// items.
							if (num2 % BlobReader.ReadInt32(61700) == BlobReader.ReadInt32(61704))
							{
								// Before a chunk is written, its length is cut by a blob count
								// from a blob start, which trims the trailing separator added by
								// the else branch. The closing resource 32944 is then added.
								text4 = StringConcat.Invoke(StringSlicer.Call(text4, BlobReader.ReadInt32(61708), checked(StringLength.Call(text4) - BlobReader.ReadInt32(61712))), ResourceStrings.Get(32944));
								// The finished chunk goes into the text after the current joiner.
								// The next chunk then starts with just the current item and
								// resource 394.
								text = Concatenator.Invoke(text, text3, text4);
								text3 = ResourceStrings.Get(1212425);
								separators = CharArrays.Create(BlobReader.ReadInt32(61716));
								separators[BlobReader.ReadInt32(61720)] = (char)BlobReader.ReadInt32(61724);
								text4 = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeList, separators), checked(num2 - BlobReader.ReadInt32(61728))), ResourceStrings.Get(394)));
							}
							else
							{
								separators = CharArrays.Create(BlobReader.ReadInt32(61732));
								separators[BlobReader.ReadInt32(61736)] = (char)BlobReader.ReadInt32(61740);
								// Away from a boundary, the current item and resource 394 are
								// added to the open chunk.
								text4 = ObjectToString.Invoke(StringConverter.Invoke(text4, StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeList, separators), checked(num2 - BlobReader.ReadInt32(61744))), ResourceStrings.Get(394))));
							}
							// The counter steps by a blob value. The checked arithmetic throws on
							// overflow, and the catch below turns that into FinancialErrorMessage.
							num2 = checked(num2 + BlobReader.ReadInt32(61748));
						}
						// After the loop, the last open chunk is trimmed the same way and closed
						// with resource 574308 instead of 32944. It is then written with whichever
						// joiner is current.
						text4 = StringConcat.Invoke(StringSlicer.Call(text4, BlobReader.ReadInt32(61752), checked(StringLength.Call(text4) - BlobReader.ReadInt32(61756))), ResourceStrings.Get(574308));
						text = Concatenator.Invoke(text, text3, text4);
					}
					else
					{
						// With few items, StringFormatter places the wrapped noticeList between
						// resources 1212500 and 34348 without chunking.
						text = StringFormatter.Invoke(text, ResourceStrings.Get(1212500), noticeList, ResourceStrings.Get(34348));
					}
				}
			}
			else
			{
				// The else branch starts with the same first block as the branch above. Changes to
				// one block's pieces usually need to be made in the matching block here.
				text = "";
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210324));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210454));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210588));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210673));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210764));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210881));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211059));
				if (RowCounter.Call(TableRows.Call(dataTable)) > BlobReader.ReadInt32(61760))
				{
					if (Core.StringComparer.Invoke(CellValueReader.Call(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(dataTable), BlobReader.ReadInt32(61764)), BlobReader.ReadInt32(61768))), ResourceStrings.Get(372502), BlobReader.ReadInt32(61772) != 0) == BlobReader.ReadInt32(61776))
					{
						text = StringConcat.Invoke(text, ResourceStrings.Get(993963));
						separators = CharArrays.Create(BlobReader.ReadInt32(61780));
						separators[BlobReader.ReadInt32(61784)] = (char)BlobReader.ReadInt32(61788);
						text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(998574), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61792))), ResourceStrings.Get(128209))));
						if (Core.StringComparer.Invoke(CellValueReader.Call(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(dataTable), BlobReader.ReadInt32(61796)), BlobReader.ReadInt32(61800))), ResourceStrings.Get(372502), BlobReader.ReadInt32(61804) != 0) == BlobReader.ReadInt32(61808))
						{
							separators = CharArrays.Create(BlobReader.ReadInt32(61812));
							separators[BlobReader.ReadInt32(61816)] = (char)BlobReader.ReadInt32(61820);
							text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(998665), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61824))), ResourceStrings.Get(128209))));
						}
						text = StringConcat.Invoke(text, ResourceStrings.Get(994371));
					}
				}
				else
				{
					text = StringConcat.Invoke(text, ResourceStrings.Get(1211245));
					separators = CharArrays.Create(BlobReader.ReadInt32(61828));
					separators[BlobReader.ReadInt32(61832)] = (char)BlobReader.ReadInt32(61836);
					text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(1211381), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61840))), ResourceStrings.Get(128209))));
					separators = CharArrays.Create(BlobReader.ReadInt32(61844));
					separators[BlobReader.ReadInt32(61848)] = (char)BlobReader.ReadInt32(61852);
					text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(998665), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61856))), ResourceStrings.Get(128209))));
					text = StringConcat.Invoke(text, ResourceStrings.Get(994371));
				}
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211468));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211600));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211732));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211864));
				// Resource 1212577 is added only in this branch, after the four shared pieces and
				// before the parameter pieces.
				text = StringConcat.Invoke(text, ResourceStrings.Get(1212577));
				separators = CharArrays.Create(BlobReader.ReadInt32(61860));
				separators[BlobReader.ReadInt32(61864)] = (char)BlobReader.ReadInt32(61868);
				text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(1212000), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61872))), ResourceStrings.Get(160705))));
				separators = CharArrays.Create(BlobReader.ReadInt32(61876));
				separators[BlobReader.ReadInt32(61880)] = (char)BlobReader.ReadInt32(61884);
				if (NullChecker.Invoke(ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61888)), ResourceStrings.Get(326277), BlobReader.ReadInt32(61892) != 0))
				{
					separators = CharArrays.Create(BlobReader.ReadInt32(61896));
					separators[BlobReader.ReadInt32(61900)] = (char)BlobReader.ReadInt32(61904);
					text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(1212101), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(61908))), ResourceStrings.Get(945))));
				}
				// This is the same row-count and cell test deciding on resource 1212172 as in the
				// first branch, repeated with its own blob flags.
				if (RowCounter.Call(TableRows.Call(dataTable)) > BlobReader.ReadInt32(61912))
				{
					if (Core.StringComparer.Invoke(CellValueReader.Call(RowFieldReader.Call(ColumnAccessor.Call(TableRows.Call(dataTable), BlobReader.ReadInt32(61916)), BlobReader.ReadInt32(61920))), ResourceStrings.Get(372502), BlobReader.ReadInt32(61924) != 0) == BlobReader.ReadInt32(61928))
					{
						text = StringConcat.Invoke(text, ResourceStrings.Get(1212172));
					}
				}
				else
				{
					text = StringConcat.Invoke(text, ResourceStrings.Get(1212172));
				}
				// The filters below match the first branch in order: extraCondition, the optional
				// codeFilter, clientFilter, then the notice list.
				text = StringConcat.Invoke(text, this.extraCondition);
				if ((Core.StringComparer.Invoke(TextTrimmer.Call(this.codeFilter), "", BlobReader.ReadInt32(61932) != 0) == BlobReader.ReadInt32(61936) ? 1 : 0) == BlobReader.ReadInt32(61940))
				{
					text = StringConcat.Invoke(text, StringSlicer2.Call(this.codeFilter, ResourceStrings.Get(77725), ResourceStrings.Get(984600)));
				}
				text = StringConcat.Invoke(text, StringSlicer2.Call(this.clientFilter, ResourceStrings.Get(28873), ResourceStrings.Get(1212287)));
				// This notice-list step wraps the local noticeList with resource 945, and the
				// second block below reads the value changed here.
				if ((Core.StringComparer.Invoke(TextTrimmer.Call(noticeList), "", BlobReader.ReadInt32(61944) != 0) == BlobReader.ReadInt32(61948) ? 1 : 0) == BlobReader.ReadInt32(61952))
				{
					noticeList = Concatenator.Invoke(ResourceStrings.Get(945), noticeList, ResourceStrings.Get(945));
					separators = CharArrays.Create(BlobReader.ReadInt32(61956));
					separators[BlobReader.ReadInt32(61960)] = (char)BlobReader.ReadInt32(61964);
					if (checked((int)ArrayLengthHelper.Length(StringSplit.Call(noticeList, separators))) > BlobReader.ReadInt32(61968))
					{
						string text5 = ResourceStrings.Get(1212346);
						string text6 = string.Empty;
						int num3 = BlobReader.ReadInt32(61972);
						separators = CharArrays.Create(BlobReader.ReadInt32(61976));
						separators[BlobReader.ReadInt32(61980)] = (char)BlobReader.ReadInt32(61984);
						int lastIndex = checked((int)ArrayLengthHelper.Length(StringSplit.Call(noticeList, separators)));
						while (num3 <= lastIndex)
						{
							if (num3 % BlobReader.ReadInt32(61988) == BlobReader.ReadInt32(61992))
							{
								text6 = StringConcat.Invoke(StringSlicer.Call(text6, BlobReader.ReadInt32(61996), checked(StringLength.Call(text6) - BlobReader.ReadInt32(62000))), ResourceStrings.Get(32944));
								text = Concatenator.Invoke(text, text5, text6);
								text5 = ResourceStrings.Get(1212425);
								separators = CharArrays.Create(BlobReader.ReadInt32(62004));
								separators[BlobReader.ReadInt32(62008)] = (char)BlobReader.ReadInt32(62012);
								text6 = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeList, separators), checked(num3 - BlobReader.ReadInt32(62016))), ResourceStrings.Get(394)));
							}
							else
							{
								separators = CharArrays.Create(BlobReader.ReadInt32(62020));
								separators[BlobReader.ReadInt32(62024)] = (char)BlobReader.ReadInt32(62028);
								text6 = ObjectToString.Invoke(StringConverter.Invoke(text6, StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeList, separators), checked(num3 - BlobReader.ReadInt32(62032))), ResourceStrings.Get(394))));
							}
							num3 = checked(num3 + BlobReader.ReadInt32(62036));
						}
						text6 = StringConcat.Invoke(StringSlicer.Call(text6, BlobReader.ReadInt32(62040), checked(StringLength.Call(text6) - BlobReader.ReadInt32(62044))), ResourceStrings.Get(574308));
						text = Concatenator.Invoke(text, text5, text6);
					}
					else
					{
						text = StringFormatter.Invoke(text, ResourceStrings.Get(1212500), noticeList, ResourceStrings.Get(34348));
					}
				}
				// The second block starts here. Resource 201449 joins it to the first block, and
				// resource 1212658 takes the place of resource 1210324 as its opening piece.
				text = StringConcat.Invoke(text, ResourceStrings.Get(201449));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1212658));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210454));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210588));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210673));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210764));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1210881));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211059));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211468));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211600));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211732));
				text = StringConcat.Invoke(text, ResourceStrings.Get(1211864));
				// The second block has no row-dependent section and no resource 1212172. After the
				// shared pieces it adds resource 1212785 and then the same parameter pieces as the
				// first block.
				text = StringConcat.Invoke(text, ResourceStrings.Get(1212785));
				separators = CharArrays.Create(BlobReader.ReadInt32(62048));
				separators[BlobReader.ReadInt32(62052)] = (char)BlobReader.ReadInt32(62056);
				text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(1212000), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(62060))), ResourceStrings.Get(160705))));
				separators = CharArrays.Create(BlobReader.ReadInt32(62064));
				separators[BlobReader.ReadInt32(62068)] = (char)BlobReader.ReadInt32(62072);
				// The NullChecker test runs again on a fresh split, so the optional parameter
				// piece appears in both blocks or in neither.
				if (NullChecker.Invoke(ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(62076)), ResourceStrings.Get(326277), BlobReader.ReadInt32(62080) != 0))
				{
					separators = CharArrays.Create(BlobReader.ReadInt32(62084));
					separators[BlobReader.ReadInt32(62088)] = (char)BlobReader.ReadInt32(62092);
					text = ObjectToString.Invoke(StringConverter.Invoke(text, StringConverter.Invoke(StringConverter.Invoke(ResourceStrings.Get(1212101), ArrayItemReader.Call(StringSplit.Call(parameters, separators), BlobReader.ReadInt32(62096))), ResourceStrings.Get(945))));
				}
				text = StringConcat.Invoke(text, this.extraCondition);
				if ((Core.StringComparer.Invoke(TextTrimmer.Call(this.codeFilter), "", BlobReader.ReadInt32(62100) != 0) == BlobReader.ReadInt32(62104) ? 1 : 0) == BlobReader.ReadInt32(62108))
				{
					text = StringConcat.Invoke(text, StringSlicer2.Call(this.codeFilter, ResourceStrings.Get(77725), ResourceStrings.Get(984600)));
				}
				text = StringConcat.Invoke(text, StringSlicer2.Call(this.clientFilter, ResourceStrings.Get(28873), ResourceStrings.Get(1212287)));
				// Here noticeList still has the wrapping from the first block, so this step wraps
				// it a second time before the split and grouping run again.
				if ((Core.StringComparer.Invoke(TextTrimmer.Call(noticeList), "", BlobReader.ReadInt32(62112) != 0) == BlobReader.ReadInt32(62116) ? 1 : 0) == BlobReader.ReadInt32(62120))
				{
					noticeList = Concatenator.Invoke(ResourceStrings.Get(945), noticeList, ResourceStrings.Get(945));
					separators = CharArrays.Create(BlobReader.ReadInt32(62124));
					separators[BlobReader.ReadInt32(62128)] = (char)BlobReader.ReadInt32(62132);
					if (checked((int)ArrayLengthHelper.Length(StringSplit.Call(noticeList, separators))) > BlobReader.ReadInt32(62136))
					{
						string text7 = ResourceStrings.Get(1212346);
						string text8 = string.Empty;
						int num4 = BlobReader.ReadInt32(62140);
						separators = CharArrays.Create(BlobReader.ReadInt32(62144));
						separators[BlobReader.ReadInt32(62148)] = (char)BlobReader.ReadInt32(62152);
						int lastIndex = checked((int)ArrayLengthHelper.Length(StringSplit.Call(noticeList, separators)));
						while (num4 <= lastIndex)
						{
							if (num4 % BlobReader.ReadInt32(62156) == BlobReader.ReadInt32(62160))
							{
								text8 = StringConcat.Invoke(StringSlicer.Call(text8, BlobReader.ReadInt32(62164), checked(StringLength.Call(text8) - BlobReader.ReadInt32(62168))), ResourceStrings.Get(32944));
								text = Concatenator.Invoke(text, text7, text8);
								text7 = ResourceStrings.Get(1212425);
								separators = CharArrays.Create(BlobReader.ReadInt32(62172));
								separators[BlobReader.ReadInt32(62176)] = (char)BlobReader.ReadInt32(62180);
								text8 = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeList, separators), checked(num4 - BlobReader.ReadInt32(62184))), ResourceStrings.Get(394)));
							}
							else
							{
								separators = CharArrays.Create(BlobReader.ReadInt32(62188));
								separators[BlobReader.ReadInt32(62192)] = (char)BlobReader.ReadInt32(62196);
								text8 = ObjectToString.Invoke(StringConverter.Invoke(text8, StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(noticeList, separators), checked(num4 - BlobReader.ReadInt32(62200))), ResourceStrings.Get(394))));
							}
							num4 = checked(num4 + BlobReader.ReadInt32(62204));
						}
						text8 = StringConcat.Invoke(StringSlicer.Call(text8, BlobReader.ReadInt32(62208), checked(StringLength.Call(text8) - BlobReader.ReadInt32(62212))), ResourceStrings.Get(574308));
						text = Concatenator.Invoke(text, text7, text8);
					}
					else
					{
						text = StringFormatter.Invoke(text, ResourceStrings.Get(1212500), noticeList, ResourceStrings.Get(34348));
					}
				}
			}
			// The text built in either branch runs with the same three pendingNotice values as the
			// first query, with any problem reported into text9.
			DataTable dataTable2 = TableFactory.Invoke();
			string text9 = string.Empty;
			dataTable2 = ReportQueryRunner.Call(this, text, pendingNoticeA, pendingNoticeB, pendingNoticeC, ref text9);
			// This is the same slice-and-marker failure test as for the first query, applied to
			// text9.
			if ((Core.StringComparer.Invoke(StringSlicer.Call(text9, BlobReader.ReadInt32(62216), BlobReader.ReadInt32(62220)), ResourceStrings.Get(1031), BlobReader.ReadInt32(62224) != 0) == BlobReader.ReadInt32(62228) ? 1 : 0) == BlobReader.ReadInt32(62232))
			{
				// On failure, the error is recorded and no rows are added, leaving the table with
				// columns only.
				this.FinancialErrorMessage = StringConcat.Invoke(ResourceStrings.Get(1210291), StringMid.Call(text9, BlobReader.ReadInt32(62236)));
			}
			else
			{
				// On success, dataTable2's rows go into the table set up with the six columns at
				// the start. This is the only place rows are added.
				TableAppender.Call(this.ClientWiseFinancialBalance, dataTable2);
			}
		}
		catch (Exception ex)
		{
			// The exception is handed to ProjectErrorSetter first, and the message is built from
			// it before ProjectErrorClearer runs.
			ProjectErrorSetter.Invoke(ex);
			// The message uses the same prefix as the query-failure paths, followed by
			// ErrorFormatter's text for the exception, so callers see one format for every
			// failure.
			this.FinancialErrorMessage = StringConcat.Invoke(ResourceStrings.Get(1210291), ErrorFormatter.Call(ex));
			// ProjectErrorClearer is called last, once the error has been recorded and the message
			// built.
			ProjectErrorClearer.Invoke();
		}
	}
}
