using System;

namespace SelleZaDll.Apex.SelleZa.Dll
{
	/// <summary>
	/// The SQL names (table and column aliases) that the dashboard's queries ask for by code.
	/// </summary>
	internal enum SqlName
	{
		GapLevelName,
		GapLevelSymbol,
		GapLevelSortOrder,
		GapSatisfactionTable
	}

	/// <summary>
	/// Hands out the product's SQL names by code from its hidden string table, which is not in the
	/// source. Nothing is decoded and no text stands in: Resolve throws NotSupportedException, so
	/// the query that asks for a name stops there.
	/// </summary>
	internal static class SqlNames
	{
		internal static string Resolve(SqlName name, string prefix, string suffix)
		{
			throw new NotSupportedException("The product's hidden string table is not in the source; SQL name " + name + " cannot be read.");
		}
	}
}
