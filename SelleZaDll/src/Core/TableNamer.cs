using System.Data;

namespace Core
{
	/// <summary>
	/// Names a table.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TableNamer
	{
		internal static void Invoke(DataTable table, string name) { table.TableName = name; }
	}
}
