using System.Data;

namespace Core
{
	/// <summary>
	/// A copy of a table, structure and rows.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TableCopier
	{
		internal static DataTable CopyTable(DataTable table) { return table.Copy(); }
	}
}
