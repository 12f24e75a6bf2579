using System.Data;

namespace Core
{
	/// <summary>
	/// The index of a row in a row collection.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class RowIndexReader
	{
		internal static int Apply(DataRowCollection rows, DataRow row) { return rows.IndexOf(row); }
		internal static int Call(DataRowCollection rows, DataRow row) { return rows.IndexOf(row); }
		internal static int Get(DataRowCollection rows, DataRow row) { return rows.IndexOf(row); }
	}
}
