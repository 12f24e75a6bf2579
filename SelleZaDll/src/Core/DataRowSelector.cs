using System.Data;

namespace Core
{
	/// <summary>
	/// The rows of a table that match a filter expression.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DataRowSelector
	{
		internal static DataRow[] Apply(DataTable table, string filter) { return table.Select(filter); }
		internal static DataRow[] Call(DataTable table, string filter) { return table.Select(filter); }
		internal static DataRow[] Get(DataTable table, string filter) { return table.Select(filter); }
	}
}
