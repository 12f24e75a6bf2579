using System.Data;

namespace Core
{
	/// <summary>
	/// The row at an index of a row collection.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ColumnAccessor
	{
		internal static DataRow Apply(DataRowCollection rows, int index) { return rows[index]; }
		internal static DataRow Call(DataRowCollection rows, int index) { return rows[index]; }
		internal static DataRow Get(DataRowCollection rows, int index) { return rows[index]; }
	}
}
