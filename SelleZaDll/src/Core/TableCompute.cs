using System.Data;

namespace Core
{
	/// <summary>
	/// Computes an aggregate expression over the rows a filter selects.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TableCompute
	{
		internal static object Apply(DataTable table, string expression, string filter) { return table.Compute(expression, filter); }
	}
}
