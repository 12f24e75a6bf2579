/*
 * Builds one long SQL text for a dashboard from resource-held fragments and parts of a split plan
 * argument, fills a new table from it through a late-bound adapter call, and stores that table in
 * one of eleven segment fields. The id arrays feed AppendResources so fixed runs of fragments can
 * be appended in order. Matches wraps each comparison, with its compare mode and expected result
 * read from BlobReader. The fields segmentFilter, selectClause, unionClause, ProcedureName,
 * FilterKey and FilterValue are read as inputs, and lastErrorMessage is cleared on entry and set
 * on failure.
 */
using System;
using System.Linq;
using System.Data.OleDb;

using System.Data;

using Microsoft.VisualBasic;
using Core;
namespace SelleZaDll.Apex.SelleZa.Dll
{
	public sealed partial class ClsMangementDashbord:SpanCalculate
	{
		private static readonly int[] LeadQueryIds = { 706161, 706256, 706345, 706410 };

		/// <summary>
		/// Several ids occur twice here, so their fragments appear twice in each run, and the whole
		/// array is appended once in each half of the query.
		/// </summary>
		private static readonly int[] BodyQueryIds =
		{
			706570, 706700, 706743, 321803, 706842, 706945, 707048, 707141, 400975, 707242, 707347,
			707452, 707565, 383781, 706743, 321803, 706842, 706945, 707674, 707141, 400975, 707242, 707347
		};

		private static readonly int[] SummaryTailIds =
		{
			707759, 707905, 708008, 708089, 708259, 708401, 708547, 708701, 708851, 708999, 709100, 709131, 709220
		};

		private static readonly int[] UnionTailIds = { 710570, 710706 };

		/// <summary>
		/// Appends each id's resource text in array order, so reordering ids changes the SQL; an
		/// empty array returns sql unchanged.
		/// </summary>
		private static string AppendResources(string sql, int[] ids)
		{
			foreach (int id in ids)
			{
				sql = StringConcat.Concat(sql, ResourceStrings.Get(id));
			}
			return sql;
		}

		/// <summary>
		/// Returns true when the comparison result equals the number stored at resultKey; the value
		/// at textCompareKey, tested against zero, sets the compare mode.
		/// </summary>
		private static bool Matches(string left, string right, int textCompareKey, int resultKey)
		{
			return Core.StringComparer.Compare(left, right, BlobReader.ReadInt32(textCompareKey) != 0) == BlobReader.ReadInt32(resultKey);
		}

		private static string EscapeSqlText(string value)
		{
			// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
			// becomes O''Neil; null is returned as null.
			return value == null ? null : value.Replace("'", "''");
		}

		private void LoadDashboard(string planId)
		{
			string[] arrplanId;
			string sSql;
			object adNew;
			DataTable GraphTable;
			try
			{
				lastErrorMessage = "";
				sSql = "";
				string planIdStr = planId;
				// The separator count, the separator character and every arrplanId index below
				// come from BlobReader, so which part of planId feeds each clause is fixed by
				// stored values, not by this code.
				char[] separators = CharArrays.Create(BlobReader.ReadInt32(21852));
				separators[BlobReader.ReadInt32(21856)] = (char)BlobReader.ReadInt32(21860);
				arrplanId = StringSplit.Split(planIdStr, separators);
				GraphTable = TableFactory.Create();

				// Numeric parts pass through TextToDouble.Normalize, while text parts are
				// quote-escaped with EscapeSqlText.
				sSql = StringConcat.Concat(sSql, ObjectTextConcat.Concat(ResourceStrings.Get(705792), TextToDouble.Normalize(arrplanId[BlobReader.ReadInt32(21864)])));
				sSql = StringConcat.Concat(sSql, ResourceStrings.Get(705950));
				sSql = StringConcat.Concat(sSql, ObjectTextConcat.Concat(ResourceStrings.Get(706031), TextToDouble.Normalize(arrplanId[BlobReader.ReadInt32(21868)])));
				sSql = AppendResources(sSql, LeadQueryIds);
				sSql = AppendResources(sSql, BodyQueryIds);
				sSql = AppendResources(sSql, SummaryTailIds);
				sSql = StringConcat.Concat(sSql, ObjectTextConcat.Concat(ResourceStrings.Get(709358), EscapeSqlText(arrplanId[BlobReader.ReadInt32(21872)])));
				sSql = StringConcat.Concat(sSql, ResourceStrings.Get(709522));

				// The Matches outcome is turned into 0 or 1 and compared with a stored value, so
				// whether an empty or non-empty filter opens this block depends on that value.
				bool hasSegmentFilter = (Matches(TextTrimmer.Trim(segmentFilter), "", 21876, 21880) ? 1 : 0) == BlobReader.ReadInt32(21884);
				if (hasSegmentFilter)
				{
					sSql = StringConcat.Concat(sSql, ResourceStrings.Get(709623));
					sSql = StringConcat.Concat(sSql, ResourceStrings.Get(676547));
					sSql = StringConcat.Concat(sSql, ResourceStrings.Get(77874));
					// Inserts the part of selectClause between two resource markers; the same
					// clause is sliced again after the block with a different end marker.
					sSql = StringConcat.Concat(sSql, StringSlicer2.Slice(selectClause, ResourceStrings.Get(28873), ResourceStrings.Get(676610)));
					sSql = StringConcat.Concat(sSql, EscapeSqlText(segmentFilter));
					sSql = StringConcat.Concat(sSql, ResourceStrings.Get(14394));
				}
				sSql = StringConcat.Concat(sSql, StringSlicer2.Slice(selectClause, ResourceStrings.Get(28873), ResourceStrings.Get(390841)));
				sSql = StringConcat.Concat(sSql, StringSlicer2.Slice(unionClause, ResourceStrings.Get(77725), ResourceStrings.Get(709864)));

				bool hasExtraFilter = (Matches(TextTrimmer.Trim(arrplanId[BlobReader.ReadInt32(21888)]), "", 21892, 21896) ? 1 : 0) == BlobReader.ReadInt32(21900);
				if (hasExtraFilter)
				{
					sSql = StringConcat.Concat(sSql, ObjectTextConcat.Concat(ResourceStrings.Get(709783), EscapeSqlText(TextTrimmer.Trim(arrplanId[BlobReader.ReadInt32(21904)]))));
				}
				sSql = StringConcat.Concat(sSql, ResourceStrings.Get(709917));
				// The second half repeats the body fragments and then closes with the union tail
				// and two numeric parts.
				sSql = AppendResources(sSql, BodyQueryIds);
				sSql = AppendResources(sSql, UnionTailIds);
				sSql = StringConcat.Concat(sSql, ObjectTextConcat.Concat(ResourceStrings.Get(710239), TextToDouble.Normalize(arrplanId[BlobReader.ReadInt32(21908)])));
				sSql = StringConcat.Concat(sSql, ObjectTextConcat.Concat(ResourceStrings.Get(710377), TextToDouble.Normalize(arrplanId[BlobReader.ReadInt32(21912)])));
				sSql = StringConcat.Concat(sSql, ResourceStrings.Get(710482));

				QueryText = DataRowQueries.Compose(ResourceStrings.Get(674394), ProcedureName, FilterKey, FilterValue);
				// The adapter is built from both the assembled SQL and QueryText.
				adNew = ObjectValue.GetObjectValue(RowValueReader.CreateAdapter(sSql, QueryText));
				string fillMethod = ResourceStrings.Get(528419);
				object[] fillArgs = ObjectArrays.Create(BlobReader.ReadInt32(21916));
				fillArgs[BlobReader.ReadInt32(21920)] = GraphTable;
				bool[] copyBack = BoolArrays.Create(BlobReader.ReadInt32(21924));
				copyBack[BlobReader.ReadInt32(21928)] = BlobReader.ReadInt32(21932) != 0;
				// The fill method name comes from a resource; GraphTable is passed as the
				// argument, and copyBack lets the call write that argument back.
				LateBoundCall.LateCall(adNew, null, fillMethod, fillArgs, null, null, copyBack, BlobReader.ReadInt32(21936) != 0);
				// Only when copy-back was flagged does GraphTable get replaced with the
				// written-back argument, converted to the table type.
				if (copyBack[BlobReader.ReadInt32(21940)])
				{
					GraphTable = TableConverter.ToTable(ObjectToType.ChangeType(ObjectValue.GetObjectValue(fillArgs[BlobReader.ReadInt32(21944)]), ValueFormatter.TypeFromHandle(ContextProvider.TableTypeHandle())));
				}

				// The first matching branch wins; when none matches, no segment field changes and
				// the filled table is discarded.
				string segment = TextTrimmer.Trim(arrplanId[BlobReader.ReadInt32(21948)]);
				if (Matches(segment, ResourceStrings.Get(577), 21952, 21956))
				{
					segmentTable1 = GraphTable;
				}
				else if (Matches(segment, ResourceStrings.Get(570), 21960, 21964))
				{
					segmentTable2 = GraphTable;
				}
				else if (Matches(segment, ResourceStrings.Get(593), 21968, 21972))
				{
					segmentTable3 = GraphTable;
				}
				else if (Matches(segment, ResourceStrings.Get(602), 21976, 21980))
				{
					segmentTable4 = GraphTable;
				}
				else if (Matches(segment, ResourceStrings.Get(609), 21984, 21988))
				{
					segmentTable5 = GraphTable;
				}
				else if (Matches(segment, ResourceStrings.Get(584), 21992, 21996))
				{
					segmentTable6 = GraphTable;
				}
				else if (Matches(segment, ResourceStrings.Get(618), 22000, 22004))
				{
					segmentTable7 = GraphTable;
				}
				else if (Matches(segment, ResourceStrings.Get(531338), 22008, 22012))
				{
					segmentTable8 = GraphTable;
				}
				else if (Matches(segment, ResourceStrings.Get(531347), 22016, 22020))
				{
					segmentTable9 = GraphTable;
				}
				else if (Matches(segment, ResourceStrings.Get(531356), 22024, 22028))
				{
					segmentTable10 = GraphTable;
				}
				else if (Matches(segment, "", 22032, 22036))
				{
					segmentTable11 = GraphTable;
				}
			}
			catch (Exception ex)
			{
				// The error is recorded, its message is stored with a resource prefix, and then it
				// is cleared; nothing is rethrown, so callers learn of failure only through
				// lastErrorMessage.
				ProjectErrorSetter.SetError(ex);
				lastErrorMessage = ObjectTextConcat.Concat(ResourceStrings.Get(710779), ErrorFormatter.Message(ex));
				ProjectErrorClearer.ClearError();
			}
		}

	}
}
