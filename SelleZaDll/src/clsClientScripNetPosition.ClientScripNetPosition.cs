/*
 * Builds one long query text from stored text fragments, runs it through GetDataTable and returns
 * the rows as a DataTable, sometimes patching amounts from a second query. ClientScripNetPosition
 * copies its arguments into instance fields and checks them with LoginAndDataValidate. It then
 * appends fragments in two sections of parallel structure, chosen by QuerySelection,
 * TurnOnStrkPrice, Seniorcitizen, SegmentType, EntireExchange and the filter arguments. Every
 * literal and constant comes from the Text and Number lookups, while Matches, AppendTexts, Amount
 * and SqlText handle the repeated comparing, joining, parsing and quoting. Problems are reported
 * through ClientScripNetPositionErrorMessage: validation and query errors return null, and
 * exceptions return the table as it stands.
 */
using System;
using System.Data;
using System.Globalization;
using Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace SelleZaDll.Apex.SelleZa.Dll
{
	public sealed partial class clsClientScripNetPosition : ApexClass
	{
		/// <summary>
		/// Callers must check ClientScripNetPositionErrorMessage as well as testing for null,
		/// because the exception path returns a table, not null. String filter arguments are
		/// quote-escaped by SqlText, except StrikePrice, which is converted to a number.
		/// </summary>
		public DataTable ClientScripNetPosition(string LoginId, string Password, string DataString, System.DateTime TransactionDate, string LocalOutPutDirectory, string CalledFrom, string BranchCode, bool EntireExchange, string ExchangeCode, string QuerySelection, bool TurnOnStrkPrice, string ScripCode, string ComputerName, string SegmentType, string ExpiryDate, string StrikePrice, string OptionType, bool Seniorcitizen, int ConvertTo)
		{
			string QueryString;
			DataTable dtResult = new DataTable();
			// Starts as text 1031, the same text the query-error checks below compare against, so
			// it keeps that value unless a later step overwrites it.
			ClientScripNetPositionErrorMessage = Text(1031);
			try
			{
				// textOne, textTwo and textThree are reused for both GetDataTable calls, so these
				// assignments must happen before any query runs.
				counter = ConvertTo;
				textOne = LoginId;
				textTwo = Password;
				// Only one slot of the separator array is set, and any others stay as the null
				// character. If DataString splits into too few parts for the index read at
				// GetValue, GetValue throws and the catch block records the exception text.
				char[] separators = new char[Number(10608)];
				separators[Number(10612)] = (char)Number(10616);
				textThree = Conversions.ToString(DataString.Split(separators).GetValue(Number(10620)));
				textFour = LocalOutPutDirectory;
				timestamp = TransactionDate;
				textFive = CalledFrom;
				// For one QuerySelection value, a matching CalledFrom is replaced by another
				// stored text before validation, so LoginAndDataValidate sees the substituted
				// value.
				if (Matches(QuerySelection, 462204, 10624, 10628))
				{
					if (Matches(textFive, 462245, 10632, 10636))
						textFive = Text(35992);
				}
				// The bool becomes 1 or 0 and is compared with a stored number. On the failing
				// branch, the errorMessage field is copied out and null is returned before any
				// query is built.
				if ((!LoginAndDataValidate(textOne, textTwo, DataString, textFour, textFive, BranchCode, ComputerName) ? 1 : 0) == Number(10640))
				{
					ClientScripNetPositionErrorMessage = errorMessage;
					return null;
				}

				QueryString = "";
				// The query is built only by appending fragments in order, so the sequence of ids
				// matters: reordering or dropping one changes the text sent to GetDataTable.
				// Repeated ids such as 463657 append the same fragment again.
				QueryString = AppendTexts(QueryString,
					462284, 462428, 462576, 462722, 463048, 463198, 463398, 463554, 463657, 463678,
					463657, 463657, 463787, 463947, 463970, 463657, 463657, 464085, 464251, 464308,
					464468, 463657, 464573, 463657, 463657, 464684, 463947, 464848, 463657, 463657,
					464965, 465135, 465194, 465330, 463657, 465423, 463657, 463657, 465522, 463947,
					465662, 463657, 463657, 465767, 465913, 465960, 466100, 463657, 466195, 463657,
					463657, 466296, 463947, 466440, 463657, 463657, 466547, 466697, 466746, 466882,
					463657, 466975, 463657, 463657, 467074, 463947, 467214, 463657, 463657, 467319,
					467465, 467512, 467712, 467795, 467922, 467939, 468046, 468171, 468292, 468399,
					468549, 468046, 468171, 468292, 468399, 468741, 468860, 468046, 468171, 468292,
					468399, 468969, 469099, 469132, 469249, 468046, 469346, 469451, 469560, 468292,
					469346, 469451, 469683, 469835, 468860, 468046, 469346, 469451, 469560, 468292,
					469346, 469451, 469683, 469946, 470057, 470170, 470205, 470341, 469099, 470205,
					470517, 469099, 470205, 470636, 470737, 470170, 470842, 469099, 470873, 470934,
					471122, 471203, 471282);

				if (Matches(QuerySelection, 462204, 10644, 10648))
					QueryString = QueryString + Text(471365);
				// These two tests trim QuerySelection first, unlike most others here, so padded
				// input can pass them while failing the untrimmed tests. The single | evaluates
				// both Matches calls.
				if (Matches(Strings.Trim(QuerySelection), 462204, 10652, 10656) | Matches(Strings.Trim(QuerySelection), 471462, 10660, 10664))
					QueryString = QueryString + Text(471507);
				QueryString = QueryString + Text(471628);

				// At most one of the four selection branches adds its list. If QuerySelection
				// matches none of them, nothing is added and the shared fragments follow directly.
				if (Matches(QuerySelection, 462204, 10668, 10672))
					QueryString = AppendTexts(QueryString, 471643, 471758, 471883, 472008, 472133, 472258, 472390, 472513, 472636, 472755, 472872, 472999, 473066, 473129, 473194);
				else if (Matches(QuerySelection, 471462, 10676, 10680))
					QueryString = AppendTexts(QueryString, 471643, 473321, 473386, 473451, 473516, 473579, 473648, 473713, 472636, 472755, 472872, 472999, 473066, 473129, 473194);
				else if (Matches(QuerySelection, 473778, 10684, 10688))
					QueryString = AppendTexts(QueryString, 471643, 471758, 471883, 472008, 472133, 472258, 472390, 472513, 473825, 473888, 473951, 472999, 473066, 473129, 473194);
				else if (Matches(QuerySelection, 474018, 10692, 10696))
					QueryString = AppendTexts(QueryString, 471643, 471758, 471883, 472008, 472133, 472258, 473648, 473713, 473825, 473888, 472872, 472999, 473066, 473129, 473194);

				QueryString = AppendTexts(QueryString,
					474065, 474116, 474173, 474228, 474355, 474426, 474562, 474694, 474765, 474905,
					475022, 475081, 475206, 475327, 475388, 475518, 475696, 475755, 475945, 476201,
					476575);
				// The same choice is repeated in the second section, which keeps both sections
				// consistent for the first two selection values.
				QueryString = QueryString + ((Matches(QuerySelection, 462204, 10700, 10704) | Matches(QuerySelection, 471462, 10708, 10712)) ? Text(476806) : Text(476765));
				QueryString = AppendTexts(QueryString, 476907, 476998, 477109);
				// Seniorcitizen adds fragments at two points in each section, and each insertion
				// must stay next to its surrounding fragments.
				if (Seniorcitizen)
					QueryString = QueryString + Text(477184);
				QueryString = AppendTexts(QueryString, 477267, 477342, 477441, 477516, 477784, 478032, 478182);
				if (Seniorcitizen)
					QueryString = AppendTexts(QueryString, 478344, 478494, 478660);
				QueryString = AppendTexts(QueryString, 478767, 478907, 479051, 479195, 479351, 479529, 479679, 479833, 479995, 480143);
				// Nothing is appended when SegmentType matches neither text.
				if (Matches(SegmentType, 170558, 10716, 10720))
					QueryString = QueryString + Text(480295);
				else if (Matches(SegmentType, 480406, 10724, 10728))
					QueryString = QueryString + Text(480429);
				// The second section reuses databasePrefix with a different replacement text.
				QueryString = QueryString + databasePrefix.Replace(Text(77725), Text(282465));
				QueryString = QueryString + sourceClause;
				// string.Format without a provider formats TransactionDate with the current
				// culture.
				QueryString = QueryString + string.Format(Text(480548), TransactionDate);
				QueryString = QueryString + string.Format(Text(480728), branchCodeVar);
				// ExchangeCode is quote-escaped by SqlText and added for only one value of
				// EntireExchange.
				if ((EntireExchange ? 1 : 0) == Number(10732))
					QueryString = QueryString + string.Format(Text(480853), SqlText(ExchangeCode));

				if (Matches(QuerySelection, 462204, 10736, 10740))
				{
					// Each scrip filter depends on the result of the null-or-empty test. The
					// second and fourth selections share the same filter text here.
					if ((string.IsNullOrEmpty(ScripCode) ? 1 : 0) == Number(10744))
						QueryString = QueryString + string.Format(Text(480948), SqlText(ScripCode));
				}
				else if (Matches(QuerySelection, 471462, 10748, 10752))
				{
					if ((string.IsNullOrEmpty(ScripCode) ? 1 : 0) == Number(10756))
						QueryString = QueryString + string.Format(Text(481057), SqlText(ScripCode));
				}
				else if (Matches(QuerySelection, 473778, 10760, 10764))
				{
					if ((string.IsNullOrEmpty(ScripCode) ? 1 : 0) == Number(10768))
						QueryString = QueryString + string.Format(Text(481168), SqlText(ScripCode));
				}
				else if (Matches(QuerySelection, 474018, 10772, 10776))
				{
					if ((string.IsNullOrEmpty(ScripCode) ? 1 : 0) == Number(10780))
						QueryString = QueryString + string.Format(Text(481057), SqlText(ScripCode));
				}

				if (Matches(QuerySelection, 462204, 10784, 10788))
					QueryString = AppendTexts(QueryString, 481261, 481352, 481425, 481498, 481571, 481648, 481725, 481796, 481849, 481918, 481967, 482040, 482095);
				else if (Matches(QuerySelection, 471462, 10792, 10796))
					QueryString = AppendTexts(QueryString, 482166, 482261, 482352, 482423, 482518, 482095);
				else if (Matches(QuerySelection, 473778, 10800, 10804))
					QueryString = AppendTexts(QueryString, 482166, 482597, 482692, 482787, 482882, 482979, 483076, 483169, 483244);
				else if (Matches(QuerySelection, 474018, 10808, 10812))
					QueryString = AppendTexts(QueryString, 482166, 482597, 482692, 482787, 482882, 482979, 483337);

				// Separates the first section from the second, which repeats the same structure
				// with its own fragments.
				QueryString = QueryString + Text(483499);

				if (Matches(QuerySelection, 462204, 10816, 10820))
					QueryString = AppendTexts(QueryString, 483530, 471758, 471883, 472008, 472133, 472258, 483641, 472513, 483760, 472755, 473951, 484034, 484153, 484276, 484395);
				else if (Matches(QuerySelection, 471462, 10824, 10828))
					QueryString = AppendTexts(QueryString, 483530, 473321, 473386, 473451, 473516, 473579, 473648, 473713, 483760, 472755, 473951, 484034, 484153, 484276, 484395);
				else if (Matches(QuerySelection, 473778, 10832, 10836))
					QueryString = AppendTexts(QueryString, 483530, 471758, 471883, 472008, 472133, 472258, 483641, 472513, 473825, 473888, 473951, 472999, 473066, 473129, 484395);
				else if (Matches(QuerySelection, 474018, 10840, 10844))
					QueryString = AppendTexts(QueryString, 483530, 471758, 471883, 472008, 472133, 472258, 473648, 473713, 473825, 473888, 473951, 472999, 473066, 473129, 484395);

				QueryString = AppendTexts(QueryString, 484518, 484627);
				// TurnOnStrkPrice chooses between two fragment lists, and only in the second
				// section.
				if (TurnOnStrkPrice)
				{
					QueryString = AppendTexts(QueryString,
						484748, 484849, 484954, 484954, 485011, 485183, 485317, 485451, 485597, 485710,
						484954, 484954, 485827, 485950, 486073, 486219, 486357, 486507, 486622, 484954,
						484954, 486741, 486866, 486991, 487139, 487252, 487377, 487555, 487555, 487670,
						487842, 488014, 488150, 488267, 488397, 184704, 184704, 488579, 488755, 488931,
						489069, 489243, 489435, 321803, 489611, 489779, 489949, 490064, 490177, 490284,
						490395, 490547, 490987, 491193, 491443, 491683, 491859, 492109, 321803, 489611,
						492359, 492609, 489949, 490064, 492863, 493111, 493367, 493511, 493636, 493707,
						493828, 494054, 494226, 494448, 494678, 494678, 494836, 495050, 494054, 494226,
						495278, 495514, 495635, 493636, 495765, 495888, 496118, 496292, 496518, 496752,
						496752, 496912, 497130, 496118, 496292, 497362, 497602, 497723);
				}
				else
				{
					QueryString = AppendTexts(QueryString,
						497798, 485317, 497915, 498061, 498203, 498341, 498491, 487139, 498637, 498762,
						488150, 498883, 499013, 499138, 489243, 499308, 499490, 500022, 500664);
				}

				QueryString = QueryString + ((Matches(QuerySelection, 462204, 10848, 10852) | Matches(QuerySelection, 471462, 10856, 10860)) ? Text(476806) : Text(476765));
				QueryString = QueryString + (Matches(QuerySelection, 462204, 10864, 10868) ? Text(500883) : Text(500846));
				QueryString = QueryString + (Matches(QuerySelection, 462204, 10872, 10876) ? Text(502140) : Text(502109));
				QueryString = AppendTexts(QueryString, 503276, 477109);
				if (Seniorcitizen)
					QueryString = QueryString + Text(477184);
				QueryString = AppendTexts(QueryString, 477267, 477441, 477342, 477516, 503379, 503635, 503781);
				if (Seniorcitizen)
					QueryString = AppendTexts(QueryString, 503939, 504085, 478660);
				QueryString = AppendTexts(QueryString, 478767, 478907, 479051, 479195, 504247, 504421, 504567, 504875, 505019, 505167, 505321, 505479);
				if (Matches(SegmentType, 170558, 10880, 10884))
					QueryString = QueryString + Text(505633);
				else if (Matches(SegmentType, 480406, 10888, 10892))
					QueryString = QueryString + Text(505740);
				QueryString = QueryString + databasePrefix.Replace(Text(77725), Text(155229));
				QueryString = QueryString + sourceClause;
				QueryString = QueryString + string.Format(Text(505855), TransactionDate);
				QueryString = QueryString + string.Format(Text(506031), branchCodeVar);
				if ((EntireExchange ? 1 : 0) == Number(10896))
					QueryString = QueryString + string.Format(Text(506152), SqlText(ExchangeCode));

				if (Matches(QuerySelection, 462204, 10900, 10904))
				{
					if ((string.IsNullOrEmpty(ScripCode) ? 1 : 0) == Number(10908))
						QueryString = QueryString + string.Format(Text(506243), SqlText(ScripCode));
					if ((string.IsNullOrEmpty(ExpiryDate) ? 1 : 0) == Number(10912))
						QueryString = QueryString + string.Format(Text(506348), SqlText(ExpiryDate));
					// StrikePrice is appended unquoted. Conversion.Val reads its leading numeric
					// part, so "125.5CE" gives 125.5, and text with no leading digits gives 0.
					if ((string.IsNullOrEmpty(StrikePrice) ? 1 : 0) == Number(10916))
						QueryString = string.Concat(QueryString, Text(506502), Conversions.ToString(Conversion.Val(StrikePrice)));
					if ((string.IsNullOrEmpty(OptionType) ? 1 : 0) == Number(10920))
						QueryString = QueryString + string.Format(Text(506603), SqlText(OptionType));
				}
				else if (Matches(QuerySelection, 471462, 10924, 10928))
				{
					if ((string.IsNullOrEmpty(ScripCode) ? 1 : 0) == Number(10932))
						QueryString = QueryString + string.Format(Text(506714), SqlText(ScripCode));
					if ((string.IsNullOrEmpty(ExpiryDate) ? 1 : 0) == Number(10936))
						QueryString = QueryString + string.Format(Text(506348), SqlText(ExpiryDate));
					if ((string.IsNullOrEmpty(StrikePrice) ? 1 : 0) == Number(10940))
						QueryString = string.Concat(QueryString, Text(506502), Conversions.ToString(Conversion.Val(StrikePrice)));
					if ((string.IsNullOrEmpty(OptionType) ? 1 : 0) == Number(10944))
						QueryString = QueryString + string.Format(Text(506603), SqlText(OptionType));
				}
				else if (Matches(QuerySelection, 473778, 10948, 10952))
				{
					if ((string.IsNullOrEmpty(ScripCode) ? 1 : 0) == Number(10956))
						QueryString = QueryString + string.Format(Text(481168), SqlText(ScripCode));
				}
				else if (Matches(QuerySelection, 474018, 10960, 10964))
				{
					if ((string.IsNullOrEmpty(ScripCode) ? 1 : 0) == Number(10968))
						QueryString = QueryString + string.Format(Text(506714), SqlText(ScripCode));
				}

				if (Matches(QuerySelection, 462204, 10972, 10976))
					QueryString = AppendTexts(QueryString, 506821, 506910, 506987, 507064, 507141, 507222, 507303, 507374, 507431, 507512, 507547, 507616, 507685, 507738, 507809, 507882, 507953, 508026);
				else if (Matches(QuerySelection, 471462, 10980, 10984))
					QueryString = AppendTexts(QueryString, 508083, 508174, 482352, 508420, 508509, 508600, 508689, 508780);
				else if (Matches(QuerySelection, 473778, 10988, 10992))
					QueryString = AppendTexts(QueryString, 508083, 482597, 482692, 482787, 482882, 482979, 508857, 483169, 508946);
				else if (Matches(QuerySelection, 474018, 10996, 11000))
					QueryString = AppendTexts(QueryString, 508083, 482597, 482692, 482787, 482882, 482979, 508946);

				QueryString = AppendTexts(QueryString, 509035, 509082);
				QueryString = QueryString + string.Format(Text(509274), TransactionDate);
				// Extra fragments are added here only for the first two selection values, again
				// using trimmed comparisons.
				if (Matches(Strings.Trim(QuerySelection), 462204, 11004, 11008) | Matches(Strings.Trim(QuerySelection), 471462, 11012, 11016))
					QueryString = QueryString + Text(509472);
				QueryString = AppendTexts(QueryString, 509513, 509653);
				if (Matches(Strings.Trim(QuerySelection), 462204, 11020, 11024) | Matches(Strings.Trim(QuerySelection), 471462, 11028, 11032))
					QueryString = AppendTexts(QueryString, 509793, 509937, 510079, 510223, 510367);

				dtResult = new DataTable();
				string queryError = string.Empty;
				// GetDataTable receives the finished text and fills queryError through ref.
				// dtResult is replaced by whatever it returns.
				dtResult = GetDataTable(QueryString, textOne, textTwo, textThree, ref queryError);
				// A slice of queryError, cut by Mid at positions read from Number, is compared
				// with text 1031. The failing branch reports the query error and returns null.
				if ((Matches(Strings.Mid(queryError, Number(11036), Number(11040)), 1031, 11044, 11048) ? 1 : 0) == Number(11052))
				{
					ClientScripNetPositionErrorMessage = queryError;
					return null;
				}

				// Only for the first selection value, seven columns become the primary key and
				// amounts are overwritten from a second query. A missing column, or rows that
				// repeat a key, make the PrimaryKey assignment throw, which ends in the catch
				// block.
				if (Matches(QuerySelection, 462204, 11056, 11060))
				{
					DataColumn[] keyColumns = new DataColumn[Number(11064)];
					keyColumns[Number(11068)] = dtResult.Columns[Text(510507)];
					keyColumns[Number(11072)] = dtResult.Columns[Text(251913)];
					keyColumns[Number(11076)] = dtResult.Columns[Text(235780)];
					keyColumns[Number(11080)] = dtResult.Columns[Text(510526)];
					keyColumns[Number(11084)] = dtResult.Columns[Text(510549)];
					keyColumns[Number(11088)] = dtResult.Columns[Text(510572)];
					keyColumns[Number(11092)] = dtResult.Columns[Text(510597)];
					dtResult.PrimaryKey = keyColumns;

					QueryString = "";
					// The second query is built around the workTableName field.
					QueryString = string.Concat(QueryString, Text(510622), workTableName, Text(510768));
					QueryString = string.Concat(QueryString, Text(510793), workTableName, Text(510874));
					QueryString = QueryString + Text(510905);
					DataTable dtPositions = GetDataTable(QueryString, textOne, textTwo, textThree, ref queryError);
					if ((Matches(Strings.Mid(queryError, Number(11096), Number(11100)), 1031, 11104, 11108) ? 1 : 0) == Number(11112))
					{
						ClientScripNetPositionErrorMessage = queryError;
						return null;
					}

					// The bounds and step come from Number. Checked arithmetic throws
					// OverflowException instead of wrapping, which also ends in the catch block.
					int lastRow = checked(dtPositions.Rows.Count - Number(11120));
					for (int rowIndex = Number(11116); rowIndex <= lastRow; rowIndex = checked(rowIndex + Number(11156)))
					{
						DataRow position = dtPositions.Rows[rowIndex];
						// Builds a DataTable.Select expression from three key columns of the
						// position row, each value followed by text 945. Values are inserted as
						// they are, so the surrounding fragments supply any quoting.
						object filter = Operators.ConcatenateObject(Text(510942), position[Text(510507)]);
						filter = Operators.ConcatenateObject(filter, Text(945));
						filter = Operators.ConcatenateObject(filter, Text(510969));
						filter = Operators.ConcatenateObject(filter, position[Text(251913)]);
						filter = Operators.ConcatenateObject(filter, Text(945));
						filter = Operators.ConcatenateObject(filter, Text(511010));
						filter = Operators.ConcatenateObject(filter, position[Text(235780)]);
						filter = Operators.ConcatenateObject(filter, Text(945));
						DataRow[] matchingRows = dtResult.Select(Conversions.ToString(filter));
						// Positions with too few matching rows in dtResult are skipped. Otherwise
						// the matched row picked by index takes two parsed amounts and their sum,
						// for example 150.5 and -20 giving 130.5 in the third column.
						if (matchingRows.Length > Number(11124))
						{
							matchingRows[Number(11128)][Text(511049)] = Amount(position[Text(511060)], 11132);
							matchingRows[Number(11136)][Text(511071)] = Amount(position[Text(511090)], 11140);
							// The sum parses both source values again instead of reading the two
							// columns just written.
							matchingRows[Number(11144)][Text(511109)] = Amount(position[Text(511060)], 11148) + Amount(position[Text(511090)], 11152);
						}
					}
				}
			}
			catch (Exception exc)
			{
				// Unlike the error paths above, this path does not return null. dtResult is
				// returned as it stood, possibly empty or with some rows already updated.
				ClientScripNetPositionErrorMessage = Text(1036) + exc.Message;
			}
			return dtResult;
		}

		/// <summary>
		/// Every literal fragment in the method comes through this lookup, so query text is changed
		/// in ResourceStrings, not here.
		/// </summary>
		private static string Text(int id)
		{
			return ResourceStrings.GetString(id);
		}

		/// <summary>
		/// Numeric constants, including indexes, sizes, modes and expected comparison results, are
		/// read by id on every call.
		/// </summary>
		private static int Number(int id)
		{
			return BlobReader.ReadInt32(id);
		}

		/// <summary>
		/// Operators.CompareString returns -1, 0 or 1 and compares case-insensitively when the mode
		/// number is non-zero. A match needs that result to equal the stored expected number, and a
		/// null value compares as an empty string.
		/// </summary>
		private static bool Matches(string value, int textId, int compareModeId, int expectedId)
		{
			return Operators.CompareString(value, Text(textId), Number(compareModeId) != 0) == Number(expectedId);
		}

		/// <summary>
		/// Appends the texts left to right. With no ids, the query comes back unchanged.
		/// </summary>
		private static string AppendTexts(string query, params int[] textIds)
		{
			foreach (int textId in textIds)
				query = query + Text(textId);
			return query;
		}

		/// <summary>
		/// Trims the value's text and parses it with NumberStyles read by id, in the current
		/// culture. Empty or non-numeric text makes double.Parse throw FormatException.
		/// </summary>
		private static double Amount(object value, int stylesId)
		{
			return double.Parse(Strings.Trim(Conversions.ToString(value)), (NumberStyles)Number(stylesId));
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted literal, for example it's
		/// becomes it''s. A null value passes through, and string.Format then renders it as empty
		/// text.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
