namespace Core
{
	/// <summary>
	/// Builds the SQL Server connection string that the report queries run on: the caller's data
	/// string (server and database) with the login, the password and the application name added.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DataRowQueries
	{
		internal static string Invoke(string applicationName, string dataString, string userId, string password)
		{
			string connection = string.Format("{0};User ID={1};Password={2}", (dataString ?? string.Empty).TrimEnd(';'), userId, password);
			return string.IsNullOrEmpty(applicationName) ? connection : connection + ";Application Name=" + applicationName;
		}

		internal static string Build(string applicationName, string dataString, string userId, string password) { return Invoke(applicationName, dataString, userId, password); }

		internal static string BuildQuery(string applicationName, string dataString, string userId, string password) { return Invoke(applicationName, dataString, userId, password); }

		internal static string Compose(string applicationName, string dataString, string userId, string password) { return Invoke(applicationName, dataString, userId, password); }

		internal static string GetLinkIdValue(string applicationName, string dataString, string userId, string password) { return Invoke(applicationName, dataString, userId, password); }
	}
}
