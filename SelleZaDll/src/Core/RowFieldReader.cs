using System.Data;

namespace Core
{
	/// <summary>
	/// The value of a row at a column index.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class RowFieldReader
	{
		internal static object Apply(DataRow row, int index) { return row[index]; }
		internal static object Call(DataRow row, int index) { return row[index]; }
		internal static object Get(DataRow row, int index) { return row[index]; }
	}
}
