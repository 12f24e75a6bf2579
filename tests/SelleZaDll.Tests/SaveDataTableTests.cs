using System.Data;
using SelleZaDll.Apex.SelleZa.Dll;
using Xunit;

namespace SelleZaDll.Tests
{
    /// <summary>RkDataConnect.SaveDataTable: the array-bound save of a table through a stored procedure.</summary>
    public class SaveDataTableTests
    {
        /// <summary>
        /// Maps procedure parameter P_CLIENT, a Varchar2, to the CLIENT_CODE column of the rows
        /// table.
        /// </summary>
        private static DataTable Parameters()
        {
            DataTable parameters = new DataTable();
            parameters.Columns.Add("PARAMETER_NAME", typeof(string));
            parameters.Columns.Add("PARAMETER_TYPE", typeof(string));
            parameters.Columns.Add("PARAMETER_VALUE", typeof(string));
            parameters.Rows.Add("P_CLIENT", "Varchar2", "CLIENT_CODE");
            return parameters;
        }

        private static DataTable Rows(int count)
        {
            DataTable rows = new DataTable();
            rows.Columns.Add("CLIENT_CODE", typeof(string));
            for (int i = 0; i < count; i++)
                rows.Rows.Add("C" + i);
            return rows;
        }

        [Fact]
        public void NothingToSave_SucceedsWithoutConnecting()
        {
            string error = "unchanged";
            // No server is reachable here: success shows that no connection was tried.
            Assert.True(new RkDataConnect().SaveDataTable("user", "pwd", "NOSUCHDB", "PKG.SAVE_ROWS", Rows(0), Parameters(), ref error));
            // Rows with no parameter rows (Clone keeps only the columns) also count as nothing to
            // save. The error text is left untouched.
            Assert.True(new RkDataConnect().SaveDataTable("user", "pwd", "NOSUCHDB", "PKG.SAVE_ROWS", Rows(2), Parameters().Clone(), ref error));
            Assert.Equal("unchanged", error);
        }

        [Fact]
        public void ConnectionFailure_ReturnsFalseNamingStepAndProcedure()
        {
            string error = string.Empty;
            // NOSUCHDB cannot be resolved, so the save fails while connecting and reports through
            // error instead of throwing.
            bool saved = new RkDataConnect().SaveDataTable("user", "pwd", "NOSUCHDB", "PKG.SAVE_ROWS", Rows(2), Parameters(), ref error);
            Assert.False(saved);
            Assert.StartsWith("Error while Saving the Data:", error);
            // The message names the step reached and ends with the procedure name.
            Assert.Contains("Data String:0,", error);
            Assert.EndsWith("Procedure Name:PKG.SAVE_ROWS", error);
        }
    }
}
