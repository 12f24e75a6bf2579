using System.Data;

namespace RegulatoryMart.Data
{
	/// <summary>
	/// Table helpers of the margin calculator. (This library's own helper, written from its caller.)
	/// </summary>
	internal static class Tables
	{
		/// <summary>A copy of a table (structure and rows) under the given name.</summary>
		internal static DataTable ToGenericDataTable(DataTable table, string tableName)
		{
			DataTable copy = table.Copy();
			copy.TableName = tableName;
			return copy;
		}
	}
}
