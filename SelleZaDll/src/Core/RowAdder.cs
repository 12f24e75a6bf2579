using System.Data;

namespace Core
{
	/// <summary>
	/// Adds a row made of the given values.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class RowAdder
	{
		internal static DataRow Apply(DataRowCollection rows, object[] values) { return rows.Add(values); }
		internal static DataRow Call(DataRowCollection rows, object[] values) { return rows.Add(values); }
		internal static DataRow Get(DataRowCollection rows, object[] values) { return rows.Add(values); }
	}
}
