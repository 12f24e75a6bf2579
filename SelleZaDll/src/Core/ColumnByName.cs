using System.Data;

namespace Core
{
	/// <summary>
	/// A column of a collection by name.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ColumnByName
	{
		internal static DataColumn Call(DataColumnCollection columns, string name) { return columns[name]; }
	}
}
