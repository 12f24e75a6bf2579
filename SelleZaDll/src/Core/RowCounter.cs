using System.Data;

namespace Core
{
	/// <summary>
	/// The number of rows in a row collection.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class RowCounter
	{
		internal static int Apply(DataRowCollection rows) { return rows.Count; }
		internal static int Call(DataRowCollection rows) { return rows.Count; }
		internal static int Get(DataRowCollection rows) { return rows.Count; }
	}
}
