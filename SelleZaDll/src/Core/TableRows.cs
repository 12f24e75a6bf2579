using System.Data;

namespace Core
{
	/// <summary>
	/// The rows of a table.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TableRows
	{
		internal static DataRowCollection Apply(DataTable table) { return table.Rows; }
		internal static DataRowCollection Call(DataTable table) { return table.Rows; }
		internal static DataRowCollection Get(DataTable table) { return table.Rows; }
	}
}
