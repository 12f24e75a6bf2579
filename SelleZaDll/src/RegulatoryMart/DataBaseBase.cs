namespace RegulatoryMart.Data
{
	/// <summary>
	/// Connection string of the margin calculator's queries; the same string Core.DataRowQueries
	/// builds for the other reports. (This library's own helper, written from its caller.)
	/// </summary>
	internal static class DataBaseBase
	{
		internal static string GetApexDataReader(string applicationName, string dataString, string userId, string password)
		{
			return Core.DataRowQueries.Invoke(applicationName, dataString, userId, password);
		}
	}
}
