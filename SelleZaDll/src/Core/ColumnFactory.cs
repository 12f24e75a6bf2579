using System.Data;

namespace Core
{
	/// <summary>
	/// Adds a column by name to a column collection.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ColumnFactory
	{
		internal static DataColumn Apply(DataColumnCollection columns, string name) { return columns.Add(name); }
		internal static DataColumn Call(DataColumnCollection columns, string name) { return columns.Add(name); }
	}
}
