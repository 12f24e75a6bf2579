/*
 * Builds a client-wise previous span report. It unpacks credentials and filter settings from the
 * delimited clientCode text, then assembles a connection string and a query text from resource
 * fragments. It runs the query through ReportQueryRunner and copies seven named fields of every
 * result row into a new ClientWisePreviousSpan table. The partial class shares four members with
 * this method: it reads FilterClause and AdditionalFilter, and it writes ClientWisePreviousSpan
 * and PreviousSpanErrorMessage. Failures inside the try block are reported through
 * PreviousSpanErrorMessage rather than thrown, but errors raised while the connection object is
 * being created and set up still reach the caller.
 */
using System;
using System.Data;
using Core;

namespace SelleZaDll.Apex.SelleZa.Dll;

public abstract partial class SpanCalculate : ApexClass
{
        /// <summary>
        /// clientCode packs seven values into one delimited string. Callers read the outcome from
        /// ClientWisePreviousSpan or PreviousSpanErrorMessage, since the method returns nothing.
        /// </summary>
        internal void BuildSpanReport(string clientCode)
		{
			// This placeholder table is replaced by the result of ReportQueryRunner once the query
			// has run, so its contents are never read.
			DataTable dataTable = TableFactory.Invoke();
			string query = string.Empty;
			// Each of the seven fields below is found the same way: build a one-character
			// separator array, split clientCode on it, and take one element of the result. A
			// clientCode with too few segments fails here, before the try block, so the exception
			// reaches the caller.
			char[] separators = CharArrays.Create(BlobReader.ReadInt32(60736));
			separators[BlobReader.ReadInt32(60740)] = (char)BlobReader.ReadInt32(60744);
			string userName = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(clientCode, separators), BlobReader.ReadInt32(60748)));
			separators = CharArrays.Create(BlobReader.ReadInt32(60752));
			separators[BlobReader.ReadInt32(60756)] = (char)BlobReader.ReadInt32(60760);
			// The password comes from clientCode and goes into the connection string and to
			// ReportQueryRunner in plain form.
			string password = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(clientCode, separators), BlobReader.ReadInt32(60764)));
			separators = CharArrays.Create(BlobReader.ReadInt32(60768));
			separators[BlobReader.ReadInt32(60772)] = (char)BlobReader.ReadInt32(60776);
			string serverName = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(clientCode, separators), BlobReader.ReadInt32(60780)));
			separators = CharArrays.Create(BlobReader.ReadInt32(60784));
			separators[BlobReader.ReadInt32(60788)] = (char)BlobReader.ReadInt32(60792);
			// filterValue is spliced into all three query shapes at the same point, through
			// StringFormatter.
			string filterValue = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(clientCode, separators), BlobReader.ReadInt32(60796)));
			separators = CharArrays.Create(BlobReader.ReadInt32(60800));
			separators[BlobReader.ReadInt32(60804)] = (char)BlobReader.ReadInt32(60808);
			// typeValue is trimmed before it is compared and before it is spliced. Its filter is
			// added only when the comparison result matches the expected value.
			string typeValue = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(clientCode, separators), BlobReader.ReadInt32(60812)));
			separators = CharArrays.Create(BlobReader.ReadInt32(60816));
			separators[BlobReader.ReadInt32(60820)] = (char)BlobReader.ReadInt32(60824);
			// codeList is a list of codes split on a separator. It is later wrapped in resource
			// fragments and may be broken into several clauses.
			string codeList = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(clientCode, separators), BlobReader.ReadInt32(60828)));
			separators = CharArrays.Create(BlobReader.ReadInt32(60832));
			separators[BlobReader.ReadInt32(60836)] = (char)BlobReader.ReadInt32(60840);
			// reportMode picks between the single-block query shape and the two-block query shape
			// further down.
			string reportMode = ObjectToString.Invoke(ArrayItemReader.Call(StringSplit.Call(clientCode, separators), BlobReader.ReadInt32(60844)));
			// This guard runs before any connection object exists. Returning here skips the
			// finally block, so there is nothing to release yet.
			if ((StaticHolder61.Call(this) ? 1 : 0) == BlobReader.ReadInt32(60848))
			{
				// This sets the error message and leaves ClientWisePreviousSpan untouched, so
				// callers still see whatever an earlier call left there.
				PreviousSpanErrorMessage = ResourceStrings.Get(571400);
				return;
			}
			// The connection string is made by interleaving fixed resource fragments with
			// serverName, userName and password, then joining the array.
			string[] parts = StringArrayFactory.Create(BlobReader.ReadInt32(60852));
			parts[BlobReader.ReadInt32(60856)] = ResourceStrings.Get(683763);
			parts[BlobReader.ReadInt32(60860)] = serverName;
			parts[BlobReader.ReadInt32(60864)] = ResourceStrings.Get(683788);
			parts[BlobReader.ReadInt32(60868)] = userName;
			parts[BlobReader.ReadInt32(60872)] = ResourceStrings.Get(683807);
			parts[BlobReader.ReadInt32(60876)] = password;
			parts[BlobReader.ReadInt32(60880)] = ResourceStrings.Get(1207493);
			string connectionString = StringJoiner.Invoke(parts);
			// This and the two late-bound calls that follow sit outside the try, so a failure
			// while creating or preparing the connection propagates instead of being written to
			// PreviousSpanErrorMessage.
			object connection = ObjectValue.Invoke(ObjectCreator.Invoke(connectionString));
			object[] arguments = ObjectArrays.Create(BlobReader.ReadInt32(60884));
			arguments[BlobReader.ReadInt32(60888)] = connectionString;
			// This calls a member named by a resource string on connection through late binding,
			// with connectionString placed in the argument array.
			LateCaller.Invoke(connection, null, ResourceStrings.Get(1207524), arguments, null, TypeArrayHolder.Values);
			// This second late-bound call on connection must happen before the try. The finally
			// block makes the matching closing call on the same object.
			LateBoundCall.Invoke(connection, null, ResourceStrings.Get(1207557), ObjectArrays.Create(BlobReader.ReadInt32(60892)), null, null, null, BlobReader.ReadInt32(60896) != 0);
			try
			{
				// This branch builds one block of query text. The else branch builds two similar
				// blocks, each with the same filters applied, joined by extra fragments.
				if ((Core.StringComparer.Invoke(reportMode, ResourceStrings.Get(1152284), BlobReader.ReadInt32(60900) != 0) == BlobReader.ReadInt32(60904) ? 1 : 0) == BlobReader.ReadInt32(60908))
				{
					// The query grows by repeated concatenation. The fixed head fragments are the
					// same in both branches up to this point.
					query = "";
					query = StringConcat.Invoke(query, ResourceStrings.Get(1207566));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1207784));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1207881));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1207968));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1208059));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1208257));
					query = StringFormatter.Invoke(query, ResourceStrings.Get(1208413), filterValue, ResourceStrings.Get(850975));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1208514));
					if ((Core.StringComparer.Invoke(TextTrimmer.Call(typeValue), ResourceStrings.Get(326277), BlobReader.ReadInt32(60912) != 0) == BlobReader.ReadInt32(60916) ? 1 : 0) == BlobReader.ReadInt32(60920))
					{
						query = StringFormatter.Invoke(query, ResourceStrings.Get(1208652), TextTrimmer.Call(typeValue), ResourceStrings.Get(945));
					}
					// FilterClause is always appended after passing through StringSlicer2 with two
					// resource fragments. AdditionalFilter is appended only when it is not blank
					// after trimming.
					query = StringConcat.Invoke(query, StringSlicer2.Call(FilterClause, ResourceStrings.Get(355294), ResourceStrings.Get(1208721)));
					if ((Core.StringComparer.Invoke(TextTrimmer.Call(AdditionalFilter), "", BlobReader.ReadInt32(60924) != 0) == BlobReader.ReadInt32(60928) ? 1 : 0) == BlobReader.ReadInt32(60932))
					{
						query = StringConcat.Invoke(query, StringSlicer2.Call(AdditionalFilter, ResourceStrings.Get(77725), ResourceStrings.Get(1208756)));
					}
					// The code filter is skipped when codeList trims to empty. Otherwise codeList
					// is wrapped in resource fragments and either spliced in whole or broken into
					// chunks.
					if ((Core.StringComparer.Invoke(TextTrimmer.Call(codeList), "", BlobReader.ReadInt32(60936) != 0) == BlobReader.ReadInt32(60940) ? 1 : 0) == BlobReader.ReadInt32(60944))
					{
						codeList = Concatenator.Invoke(ResourceStrings.Get(945), codeList, ResourceStrings.Get(945));
						separators = CharArrays.Create(BlobReader.ReadInt32(60948));
						separators[BlobReader.ReadInt32(60952)] = (char)BlobReader.ReadInt32(60956);
						// When the split count exceeds the threshold, the codes are spread across
						// several clauses. Each clause collects a fixed number of codes, set by
						// the modulus test in the loop.
						if (checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(codeList, separators))) > BlobReader.ReadInt32(60960))
						{
							// clause holds the prefix for the next chunk. It starts as one
							// fragment and, after the first chunk is emitted, becomes a second
							// fragment used to join later chunks.
							string clause = ResourceStrings.Get(1208807);
							string chunk = string.Empty;
							int firstIndex = BlobReader.ReadInt32(60964);
							separators = CharArrays.Create(BlobReader.ReadInt32(60968));
							separators[BlobReader.ReadInt32(60972)] = (char)BlobReader.ReadInt32(60976);
							// lastIndex equals the element count and the loop bound is inclusive.
							// Each element is read at index minus a fixed offset, so that offset
							// keeps the reads inside the array.
							int lastIndex = checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(codeList, separators)));
							for (int index = firstIndex; index <= lastIndex; index = checked(index + BlobReader.ReadInt32(61028)))
							{
								// When index hits the modulus boundary, the current chunk is
								// closed and emitted. A new chunk is then started from the current
								// code.
								if (index % BlobReader.ReadInt32(60980) == BlobReader.ReadInt32(60984))
								{
									// This trims the chunk's trailing characters, which drops the
									// separator left after the last code, and appends a closing
									// fragment before the chunk joins the query.
									chunk = StringConcat.Invoke(StringSlicer.Call(chunk, BlobReader.ReadInt32(60988), checked(StringLength.Call(chunk) - BlobReader.ReadInt32(60992))), ResourceStrings.Get(32944));
									query = Concatenator.Invoke(query, clause, chunk);
									clause = ResourceStrings.Get(1208884);
									separators = CharArrays.Create(BlobReader.ReadInt32(60996));
									separators[BlobReader.ReadInt32(61000)] = (char)BlobReader.ReadInt32(61004);
									// The new chunk begins with the current code followed by a
									// separator fragment, so later codes can be appended directly.
									chunk = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(codeList, separators), checked(index - BlobReader.ReadInt32(61008))), ResourceStrings.Get(394)));
								}
								else
								{
									separators = CharArrays.Create(BlobReader.ReadInt32(61012));
									separators[BlobReader.ReadInt32(61016)] = (char)BlobReader.ReadInt32(61020);
									// Between boundaries, each code plus the same separator
									// fragment is appended to the running chunk.
									chunk = ObjectToString.Invoke(StringConverter.Invoke(chunk, StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(codeList, separators), checked(index - BlobReader.ReadInt32(61024))), ResourceStrings.Get(394))));
								}
							}
							// The last, partly filled chunk is trimmed the same way but closed
							// with a different fragment, which ends the whole chunked clause.
							chunk = StringConcat.Invoke(StringSlicer.Call(chunk, BlobReader.ReadInt32(61032), checked(StringLength.Call(chunk) - BlobReader.ReadInt32(61036))), ResourceStrings.Get(574308));
							query = Concatenator.Invoke(query, clause, chunk);
						}
						else
						{
							// With few codes, the whole wrapped codeList is spliced into one
							// clause with no chunking.
							query = StringFormatter.Invoke(query, ResourceStrings.Get(1208957), codeList, ResourceStrings.Get(34348));
						}
					}
					// A closing fragment finishes the single-block query.
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209032));
				}
				else
				{
					// The two-block shape opens with the same head fragments. Its first block then
					// has extra fragments before and after the filterValue splice.
					query = "";
					query = StringConcat.Invoke(query, ResourceStrings.Get(1207566));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1207784));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1207881));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1207968));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1208059));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209107));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209263));
					query = StringFormatter.Invoke(query, ResourceStrings.Get(1208413), filterValue, ResourceStrings.Get(850975));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209324));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209456));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209583));
					// In this shape the type filter comes after FilterClause and AdditionalFilter,
					// not before them as in the single-block shape.
					query = StringConcat.Invoke(query, StringSlicer2.Call(FilterClause, ResourceStrings.Get(355294), ResourceStrings.Get(1208721)));
					if ((Core.StringComparer.Invoke(TextTrimmer.Call(AdditionalFilter), "", BlobReader.ReadInt32(61040) != 0) == BlobReader.ReadInt32(61044) ? 1 : 0) == BlobReader.ReadInt32(61048))
					{
						query = StringConcat.Invoke(query, StringSlicer2.Call(AdditionalFilter, ResourceStrings.Get(77725), ResourceStrings.Get(1208756)));
					}
					if ((Core.StringComparer.Invoke(TextTrimmer.Call(typeValue), ResourceStrings.Get(326277), BlobReader.ReadInt32(61052) != 0) == BlobReader.ReadInt32(61056) ? 1 : 0) == BlobReader.ReadInt32(61060))
					{
						query = StringFormatter.Invoke(query, ResourceStrings.Get(1208652), TextTrimmer.Call(typeValue), ResourceStrings.Get(945));
					}
					// The code-list handling repeats the single-block logic step for step,
					// including the chunking loop.
					if ((Core.StringComparer.Invoke(TextTrimmer.Call(codeList), "", BlobReader.ReadInt32(61064) != 0) == BlobReader.ReadInt32(61068) ? 1 : 0) == BlobReader.ReadInt32(61072))
					{
						codeList = Concatenator.Invoke(ResourceStrings.Get(945), codeList, ResourceStrings.Get(945));
						separators = CharArrays.Create(BlobReader.ReadInt32(61076));
						separators[BlobReader.ReadInt32(61080)] = (char)BlobReader.ReadInt32(61084);
						if (checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(codeList, separators))) > BlobReader.ReadInt32(61088))
						{
							string clause = ResourceStrings.Get(1208807);
							string chunk = string.Empty;
							int firstIndex = BlobReader.ReadInt32(61092);
							separators = CharArrays.Create(BlobReader.ReadInt32(61096));
							separators[BlobReader.ReadInt32(61100)] = (char)BlobReader.ReadInt32(61104);
							int lastIndex = checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(codeList, separators)));
							for (int index = firstIndex; index <= lastIndex; index = checked(index + BlobReader.ReadInt32(61156)))
							{
								if (index % BlobReader.ReadInt32(61108) == BlobReader.ReadInt32(61112))
								{
									chunk = StringConcat.Invoke(StringSlicer.Call(chunk, BlobReader.ReadInt32(61116), checked(StringLength.Call(chunk) - BlobReader.ReadInt32(61120))), ResourceStrings.Get(32944));
									query = Concatenator.Invoke(query, clause, chunk);
									clause = ResourceStrings.Get(1208884);
									separators = CharArrays.Create(BlobReader.ReadInt32(61124));
									separators[BlobReader.ReadInt32(61128)] = (char)BlobReader.ReadInt32(61132);
									chunk = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(codeList, separators), checked(index - BlobReader.ReadInt32(61136))), ResourceStrings.Get(394)));
								}
								else
								{
									separators = CharArrays.Create(BlobReader.ReadInt32(61140));
									separators[BlobReader.ReadInt32(61144)] = (char)BlobReader.ReadInt32(61148);
									chunk = ObjectToString.Invoke(StringConverter.Invoke(chunk, StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(codeList, separators), checked(index - BlobReader.ReadInt32(61152))), ResourceStrings.Get(394))));
								}
							}
							chunk = StringConcat.Invoke(StringSlicer.Call(chunk, BlobReader.ReadInt32(61160), checked(StringLength.Call(chunk) - BlobReader.ReadInt32(61164))), ResourceStrings.Get(574308));
							query = Concatenator.Invoke(query, clause, chunk);
						}
						else
						{
							query = StringFormatter.Invoke(query, ResourceStrings.Get(1208957), codeList, ResourceStrings.Get(34348));
						}
					}
					// These fragments end the first block and begin the second one. The second
					// block repeats the head with its own middle fragments.
					query = StringConcat.Invoke(query, ResourceStrings.Get(201449));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209660));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1207784));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1207881));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1207968));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1208059));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209107));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209263));
					query = StringFormatter.Invoke(query, ResourceStrings.Get(1208413), filterValue, ResourceStrings.Get(850975));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209324));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209456));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209848));
					query = StringConcat.Invoke(query, ResourceStrings.Get(1209929));
					// The second block applies FilterClause, AdditionalFilter, type and code
					// filters again, so both blocks share the same restrictions.
					query = StringConcat.Invoke(query, StringSlicer2.Call(FilterClause, ResourceStrings.Get(355294), ResourceStrings.Get(1208721)));
					if ((Core.StringComparer.Invoke(TextTrimmer.Call(AdditionalFilter), "", BlobReader.ReadInt32(61168) != 0) == BlobReader.ReadInt32(61172) ? 1 : 0) == BlobReader.ReadInt32(61176))
					{
						query = StringConcat.Invoke(query, StringSlicer2.Call(AdditionalFilter, ResourceStrings.Get(77725), ResourceStrings.Get(1208756)));
					}
					if ((Core.StringComparer.Invoke(TextTrimmer.Call(typeValue), ResourceStrings.Get(326277), BlobReader.ReadInt32(61180) != 0) == BlobReader.ReadInt32(61184) ? 1 : 0) == BlobReader.ReadInt32(61188))
					{
						query = StringFormatter.Invoke(query, ResourceStrings.Get(1208652), TextTrimmer.Call(typeValue), ResourceStrings.Get(945));
					}
					// codeList at this point is the value already wrapped by the first block's
					// code filter, and it is wrapped again here.
					if ((Core.StringComparer.Invoke(TextTrimmer.Call(codeList), "", BlobReader.ReadInt32(61192) != 0) == BlobReader.ReadInt32(61196) ? 1 : 0) == BlobReader.ReadInt32(61200))
					{
						codeList = Concatenator.Invoke(ResourceStrings.Get(945), codeList, ResourceStrings.Get(945));
						separators = CharArrays.Create(BlobReader.ReadInt32(61204));
						separators[BlobReader.ReadInt32(61208)] = (char)BlobReader.ReadInt32(61212);
						if (checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(codeList, separators))) > BlobReader.ReadInt32(61216))
						{
							string clause = ResourceStrings.Get(1208807);
							string chunk = string.Empty;
							int firstIndex = BlobReader.ReadInt32(61220);
							separators = CharArrays.Create(BlobReader.ReadInt32(61224));
							separators[BlobReader.ReadInt32(61228)] = (char)BlobReader.ReadInt32(61232);
							int lastIndex = checked((int)ArrayLengthHelper.GetLength(StringSplit.Call(codeList, separators)));
							for (int index = firstIndex; index <= lastIndex; index = checked(index + BlobReader.ReadInt32(61284)))
							{
								if (index % BlobReader.ReadInt32(61236) == BlobReader.ReadInt32(61240))
								{
									chunk = StringConcat.Invoke(StringSlicer.Call(chunk, BlobReader.ReadInt32(61244), checked(StringLength.Call(chunk) - BlobReader.ReadInt32(61248))), ResourceStrings.Get(32944));
									query = Concatenator.Invoke(query, clause, chunk);
									clause = ResourceStrings.Get(1208884);
									separators = CharArrays.Create(BlobReader.ReadInt32(61252));
									separators[BlobReader.ReadInt32(61256)] = (char)BlobReader.ReadInt32(61260);
									chunk = ObjectToString.Invoke(StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(codeList, separators), checked(index - BlobReader.ReadInt32(61264))), ResourceStrings.Get(394)));
								}
								else
								{
									separators = CharArrays.Create(BlobReader.ReadInt32(61268));
									separators[BlobReader.ReadInt32(61272)] = (char)BlobReader.ReadInt32(61276);
									chunk = ObjectToString.Invoke(StringConverter.Invoke(chunk, StringConverter.Invoke(ArrayItemReader.Call(StringSplit.Call(codeList, separators), checked(index - BlobReader.ReadInt32(61280))), ResourceStrings.Get(394))));
								}
							}
							chunk = StringConcat.Invoke(StringSlicer.Call(chunk, BlobReader.ReadInt32(61288), checked(StringLength.Call(chunk) - BlobReader.ReadInt32(61292))), ResourceStrings.Get(574308));
							query = Concatenator.Invoke(query, clause, chunk);
						}
						else
						{
							query = StringFormatter.Invoke(query, ResourceStrings.Get(1208957), codeList, ResourceStrings.Get(34348));
						}
					}
					// A closing fragment finishes the two-block query.
					query = StringConcat.Invoke(query, ResourceStrings.Get(1210006));
				}
				// ReportQueryRunner fills message by reference. A fixed-length prefix of message
				// then decides success or failure.
				string message = string.Empty;
				// The query runs with the same credentials that built the connection string, and
				// dataTable is replaced by the returned table.
				dataTable = ReportQueryRunner.Call(this, query, userName, password, serverName, ref message);
				// If the prefix of message matches the failure marker, the rest of message goes
				// into PreviousSpanErrorMessage. ClientWisePreviousSpan is left as before, and the
				// finally block still runs.
				if ((Core.StringComparer.Invoke(StringSlicer.Call(message, BlobReader.ReadInt32(61296), BlobReader.ReadInt32(61300)), ResourceStrings.Get(1031), BlobReader.ReadInt32(61304) != 0) == BlobReader.ReadInt32(61308) ? 1 : 0) == BlobReader.ReadInt32(61312))
				{
					PreviousSpanErrorMessage = StringConcat.Invoke(ResourceStrings.Get(1210049), StringMid.Call(message, BlobReader.ReadInt32(61316)));
					return;
				}
				// A fresh table replaces ClientWisePreviousSpan before any rows are copied. If the
				// copy loop throws, the table stays partly filled.
				ClientWisePreviousSpan = TableFactory.Invoke();
				// Seven columns are created here. The values array in the loop fills the same
				// seven positions in a fixed order, and each position takes a differently named
				// source field.
				ColumnFactory.Call(ColumnsAccessor.Call(ClientWisePreviousSpan), ResourceStrings.Get(549));
				ColumnFactory.Call(ColumnsAccessor.Call(ClientWisePreviousSpan), ResourceStrings.Get(156196));
				ColumnFactory.Call(ColumnsAccessor.Call(ClientWisePreviousSpan), ResourceStrings.Get(723397));
				ColumnFactory.Call(ColumnsAccessor.Call(ClientWisePreviousSpan), ResourceStrings.Get(994));
				ColumnFactory.Call(ColumnsAccessor.Call(ClientWisePreviousSpan), ResourceStrings.Get(1003));
				ColumnFactory.Call(ColumnsAccessor.Call(ClientWisePreviousSpan), ResourceStrings.Get(571440));
				ColumnFactory.Call(ColumnsAccessor.Call(ClientWisePreviousSpan), ResourceStrings.Get(156217));
				// The row range runs from firstRow to the row count minus an offset, inclusive. An
				// empty dataTable gives an upper bound below the start, so no rows are copied.
				int firstRow = BlobReader.ReadInt32(61320);
				int lastRow = checked(RowCounter.Call(TableRows.Call(dataTable)) - BlobReader.ReadInt32(61324));
				// Each source row yields one target row, with fields read by column name. A
				// missing source column therefore fails here and is caught below.
				for (int rowIndex = firstRow; rowIndex <= lastRow; rowIndex = checked(rowIndex + BlobReader.ReadInt32(61360)))
				{
					DataRowCollection targetRows = TableRows.Call(ClientWisePreviousSpan);
					object[] values = ObjectArrays.Create(BlobReader.ReadInt32(61328));
					// ObjectValue is applied to every field value before it is stored.
					values[BlobReader.ReadInt32(61332)] = ObjectValue.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(dataTable), rowIndex), ResourceStrings.Get(423891)));
					values[BlobReader.ReadInt32(61336)] = ObjectValue.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(dataTable), rowIndex), ResourceStrings.Get(574949)));
					values[BlobReader.ReadInt32(61340)] = ObjectValue.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(dataTable), rowIndex), ResourceStrings.Get(612643)));
					values[BlobReader.ReadInt32(61344)] = ObjectValue.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(dataTable), rowIndex), ResourceStrings.Get(1210082)));
					values[BlobReader.ReadInt32(61348)] = ObjectValue.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(dataTable), rowIndex), ResourceStrings.Get(1210105)));
					values[BlobReader.ReadInt32(61352)] = ObjectValue.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(dataTable), rowIndex), ResourceStrings.Get(612582)));
					values[BlobReader.ReadInt32(61356)] = ObjectValue.Invoke(RowFieldByName.Call(ColumnAccessor.Call(TableRows.Call(dataTable), rowIndex), ResourceStrings.Get(1196896)));
					// This adds the collected values as a new row of ClientWisePreviousSpan.
					RowAdder.Call(targetRows, values);
				}
			}
			catch (Exception ex)
			{
				// The exception is recorded, its formatted text is appended to the error prefix in
				// PreviousSpanErrorMessage, and the recorded error is then cleared, so the failure
				// is reported only through the message.
				ProjectErrorSetter.Invoke(ex);
				PreviousSpanErrorMessage = StringConcat.Invoke(ResourceStrings.Get(1210049), ErrorFormatter.Call(ex));
				ProjectErrorClearer.Invoke();
			}
			finally
			{
				// This runs on success, on the message-based early return and after a caught
				// exception. It makes the closing late-bound call on connection.
				LateBoundCall.Invoke(connection, null, ResourceStrings.Get(1210136), ObjectArrays.Create(BlobReader.ReadInt32(61364)), null, null, null, BlobReader.ReadInt32(61368) != 0);
			}
		}
}
