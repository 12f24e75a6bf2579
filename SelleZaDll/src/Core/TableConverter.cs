using System.Data;

namespace Core
{
	/// <summary>
	/// A value that holds a table, as a table.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TableConverter
	{
		internal static DataTable Convert(object value) { return (DataTable)value; }
		internal static DataTable FromObject(object value) { return (DataTable)value; }
		internal static DataTable ToDataTable(object value) { return (DataTable)value; }
		internal static DataTable ToTable(object value) { return (DataTable)value; }
	}
}
