using System.Data.SqlClient;

namespace Core
{
	/// <summary>
	/// A new SQL Server data adapter for a query and a connection string; callers fill their table through it.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class RowValueReader
	{
		internal static object Read(string query, string connectionString) { return new SqlDataAdapter(query, connectionString); }
		internal static object Invoke(string query, string connectionString) { return new SqlDataAdapter(query, connectionString); }
		internal static object Create(string query, string connectionString) { return new SqlDataAdapter(query, connectionString); }
		internal static object CreateAdapter(string query, string connectionString) { return new SqlDataAdapter(query, connectionString); }
	}
}
