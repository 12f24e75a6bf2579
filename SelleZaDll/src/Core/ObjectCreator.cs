using System.Data.SqlClient;

namespace Core
{
	/// <summary>
	/// A new SQL Server connection for a connection string.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectCreator
	{
		internal static object Invoke(string connectionString) { return new SqlConnection(connectionString); }
	}
}
