using System;
using System.Data;
using System.Data.SqlClient;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The members of ApexClass that its pieces and the reports use and no file held.
    /// </summary>
    public abstract partial class ApexClass : RkDataConnect
    {
        private const string NotInSource = "ApexClass.{0} is not in the source: {1}";

        // The login, password and data string a check query runs with, and what it found.
        private string serverName;
        private string databaseName;
        private string userName;
        /// <summary>The message the login and data check (or a check query) left.</summary>
        internal string errorMessage;
        private DateTime CheckedAt;
        private DateTime StartDate;
        private DateTime EndDate;

        // What RunDataQuery reads and leaves: the option flag, the filter it queries with, the
        // names and texts it reports, the output it writes the checked date to, and the result.
        // Nothing in the source sets the inputs.
        private bool optionEnabled;
        private string filterValue = string.Empty;
        private string targetName = string.Empty;
        private string detectedName = string.Empty;
        private string summaryText = string.Empty;
        private string valueSummary = string.Empty;
        private string reportText = string.Empty;
        private string outputTarget = string.Empty;
        private bool writeResult;

        // What the login and data check reads for the user's login: branch, exchange and segment
        // lists, filters and the database prefix the reports put into their SQL. The check is not
        // in the source, so nothing sets them.
        internal string BranchCodeList = string.Empty;
        internal string BranchList = string.Empty;
        internal string BranchFilter = string.Empty;
        internal string ExchangeCodeList = string.Empty;
        internal string ExchangeName = string.Empty;
        internal string SegmentString = string.Empty;
        internal string ExcludedLedgerHeads = string.Empty;
        internal string appPath = string.Empty;
        internal string appNo = string.Empty;
        internal string openingFilter = string.Empty;
        internal string databasePrefix = string.Empty;
        internal string sourceClause = string.Empty;
        internal string workTableName = string.Empty;
        internal string branchCodeVar = string.Empty;

        /// <summary>
        /// The product's login and data check that every report runs first, with the caller's
        /// login, password, data string, output folder, caller, branch and computer; true means the
        /// call is refused (the reason is then in errorMessage, or in SpanErrorMessage for the span
        /// reports). Its logic is not in the source and may hold the product's licence check, so
        /// it is not written: it throws NotSupportedException.
        /// </summary>
        internal bool LoginAndDataValidate(string LoginId, string Password, string DataString, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ComputerName)
        {
            throw new NotSupportedException(string.Format(NotInSource, "LoginAndDataValidate", "the product's login and data check is missing."));
        }

        /// <summary>
        /// Runs a query on the SQL Server data string with the given login and returns the rows.
        /// The status text starts with "Ok" after a successful run (the callers compare its first
        /// two characters) and holds the exception message after a failed one (the table is then
        /// null).
        /// </summary>
        internal DataTable GetDataTable(string query, string loginId, string password, string dataString, ref string error)
        {
            DataTable table = ExecuteQuery(query, loginId, password, dataString, ref error);
            if (table != null)
            {
                error = "Ok";
            }
            return table;
        }

        /// <summary>
        /// Runs a query like GetDataTable, for the reports that treat an empty error text as
        /// success: the error text is empty after a successful run.
        /// </summary>
        internal DataTable ExecuteQuery(string query, string loginId, string password, string dataString, ref string error, params SqlParameter[] parameters)
        {
            try
            {
                DataTable table = new DataTable();
                using (SqlDataAdapter adapter = new SqlDataAdapter(query, Core.DataRowQueries.Invoke(string.Empty, dataString, loginId, password)))
                {
                    adapter.SelectCommand.Parameters.AddRange(parameters);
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

        /// <summary>Runs a query with the login the check stored (empty error text on success).</summary>
        internal DataTable ExecuteDataTable(string query, ref string error, params SqlParameter[] parameters)
        {
            return ExecuteQuery(query, serverName, databaseName, userName, ref error, parameters);
        }

        /// <summary>
        /// Runs a stored procedure with the given parameters on the login the check stored and
        /// returns its rows (empty error text on success, the exception message and null on failure).
        /// </summary>
        internal DataTable SelleZaCall(string procedureName, SqlParameter[] parameters, ref string error)
        {
            try
            {
                DataTable table = new DataTable();
                using (SqlConnection connection = new SqlConnection(Core.DataRowQueries.Invoke(string.Empty, userName, serverName, databaseName)))
                using (SqlCommand command = new SqlCommand(procedureName, connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddRange(parameters);
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        adapter.Fill(table);
                    }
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

        /// <summary>
        /// GetDataTable and ExecuteQuery open and close their own connection, so no connection is
        /// left open for this to close.
        /// </summary>
        internal void CloseConnection()
        {
        }

        /// <summary>
        /// Writes the checked date to RunDataQuery's output. Its logic is not in the source: Write
        /// throws NotSupportedException saying so.
        /// </summary>
        private sealed class ResultWriter
        {
            internal bool Write(DateTime checkedAt, string target)
            {
                throw new NotSupportedException(string.Format(NotInSource, "ResultWriter.Write", "the product's result writer is missing."));
            }
        }

        /// <summary>
        /// Sends an XML request to the product's data service and returns its table. The service
        /// and its protocol are not in the source: this throws NotSupportedException.
        /// </summary>
        internal DataTable DataTransferServices(string xmlRequest, string loginId, string password, string dataString, ref string serverError)
        {
            throw new NotSupportedException(string.Format(NotInSource, "DataTransferServices", "the product's XML data service is missing."));
        }
    }
}
