using System.Data;

namespace Core
{
	/// <summary>
	/// The value of a row in a named column.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class RowFieldByName
	{
		internal static object Apply(DataRow row, string column) { return row[column]; }
		internal static object Call(DataRow row, string column) { return row[column]; }
		internal static object Get(DataRow row, string column) { return row[column]; }
	}
}
