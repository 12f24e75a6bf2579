// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data.GenericDatabase (Enterprise Library is
// not served by any registry here): a Database over any ADO.NET provider factory, as DAL builds it
// with new GenericDatabase(connectionString, OracleClientFactory.Instance).
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class GenericDatabase : Database
    {
        public GenericDatabase(string connectionString, DbProviderFactory dbProviderFactory)
            : base(connectionString, dbProviderFactory)
        {
        }
    }
}
