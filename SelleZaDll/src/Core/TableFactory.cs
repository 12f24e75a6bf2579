using System.Data;

namespace Core
{
	/// <summary>
	/// A new, empty table.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TableFactory
	{
		internal static DataTable Create() { return new DataTable(); }
		internal static DataTable Invoke() { return new DataTable(); }
	}
}
