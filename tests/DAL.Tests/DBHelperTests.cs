using System;
using System.Data;
using System.Data.Common;
using DAL;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// DBHelper narrows a query to the branches the signed-in session may see, and reads a
    /// command's output parameters in the caller's type.
    /// </summary>
    public class DBHelperTests
    {
        [Fact]
        public void BranchFilter_UsesTheSessionsBranchOrItsSubBranches()
        {
            Velmera.ldclasslibrary session = new Velmera.ldclasslibrary();
            session.gcBranchcode = "01";
            Assert.Equal(" (C.BRANCH_CODE='01')", DBHelper.getBranchList(session, "C"));

            session.gaSubbranchho = new[] { "01", "07", "12" };
            Assert.Equal(" (C.BRANCH_CODE IN ('01','07','12'))", DBHelper.getBranchList(session, "C"));
        }

        [Fact]
        public void OutputParameters_AreConvertedOrDefaulted()
        {
            Database db = new GenericDatabase("Data Source=127.0.0.1:1521/NONE", OracleClientFactory.Instance);
            DbCommand cmd = db.GetStoredProcCommand("LDBO.SP_SETRECEIPTREQUEST");
            db.AddOutParameter(cmd, "Token_Number", DbType.Int32, 10);

            cmd.Parameters["Token_Number"].Value = "42";
            Assert.Equal(42, DBHelper.GetValue<int>(db, cmd, "Token_Number"));
            cmd.Parameters["Token_Number"].Value = DBNull.Value;
            Assert.Equal(0, DBHelper.GetValue<int>(db, cmd, "Token_Number"));
            Assert.Null(DBHelper.GetValue<string>(db, cmd, "Token_Number"));
            cmd.Parameters["Token_Number"].Value = "abc";
            Assert.Throws<FormatException>(() => DBHelper.GetValue<int>(db, cmd, "Token_Number"));
        }
    }
}
