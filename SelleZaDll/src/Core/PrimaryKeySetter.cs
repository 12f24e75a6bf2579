using System.Data;

namespace Core
{
	/// <summary>
	/// Sets the key columns of a table.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class PrimaryKeySetter
	{
		internal static void Invoke(DataTable table, DataColumn[] keyColumns) { table.PrimaryKey = keyColumns; }
		internal static void Call(DataTable table, DataColumn[] keyColumns) { table.PrimaryKey = keyColumns; }
	}
}
