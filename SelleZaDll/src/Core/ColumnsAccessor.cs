using System.Data;

namespace Core
{
	/// <summary>
	/// The columns of a table.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ColumnsAccessor
	{
		internal static DataColumnCollection Apply(DataTable table) { return table.Columns; }
		internal static DataColumnCollection Call(DataTable table) { return table.Columns; }
	}
}
