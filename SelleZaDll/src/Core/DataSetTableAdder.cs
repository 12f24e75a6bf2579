using System.Data;

namespace Core
{
	/// <summary>
	/// Adds a table to a data set's tables.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DataSetTableAdder
	{
		internal static void Invoke(DataTableCollection tables, DataTable table) { tables.Add(table); }
	}
}
