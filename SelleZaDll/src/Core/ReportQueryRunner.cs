using System.Data;
using SelleZaDll.Apex.SelleZa.Dll;

namespace Core
{
	/// <summary>
	/// Runs a report query through the report's own ApexClass.GetDataTable (query, login, password,
	/// data string, error text). (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ReportQueryRunner
	{
		internal static DataTable Apply(ApexClass report, string query, string loginId, string password, string dataString, ref string error) { return report.GetDataTable(query, loginId, password, dataString, ref error); }
		internal static DataTable Call(ApexClass report, string query, string loginId, string password, string dataString, ref string error) { return report.GetDataTable(query, loginId, password, dataString, ref error); }
		internal static DataTable Invoke(ApexClass report, string query, string loginId, string password, string dataString, ref string error) { return report.GetDataTable(query, loginId, password, dataString, ref error); }
	}
}
