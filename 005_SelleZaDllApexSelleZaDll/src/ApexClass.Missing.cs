using System;
using System.Data;
using System.Data.SqlClient;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The members of ApexClass that its pieces and the span reports use and no file held.
    /// </summary>
    public abstract partial class ApexClass : RkDataConnect
    {
        // The login, password and data string a check query runs with, and what it found.
        private string serverName;
        private string databaseName;
        private string userName;
        private string errorMessage;
        private DateTime CheckedAt;
        private DateTime StartDate;
        private DateTime EndDate;

        /// <summary>
        /// Runs a query on the SQL Server data string with the given login and returns the rows.
        /// The error text is empty after a successful run and holds the exception message after a
        /// failed one (the table is then null).
        /// </summary>
        internal DataTable GetDataTable(string query, string loginId, string password, string dataString, ref string error)
        {
            try
            {
                DataTable table = new DataTable();
                using (SqlDataAdapter adapter = new SqlDataAdapter(query, Core.DataRowQueries.Invoke(string.Empty, dataString, loginId, password)))
                {
                    adapter.Fill(table);
                }
                error = string.Empty;
                return table;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }
    }
}
