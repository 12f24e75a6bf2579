using Oracle.ManagedDataAccess.Client;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The member of RkDataConnect that SaveDataTable uses and no file held.
    /// </summary>
    public partial class RkDataConnect
    {
        /// <summary>An Oracle connection (not yet open) for the given connection string.</summary>
        private static OracleConnection CreateConnection(string connectionString)
        {
            return new OracleConnection(connectionString);
        }
    }
}
