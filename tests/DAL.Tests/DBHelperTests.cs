using DAL;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// DBHelper narrows a query to the branches the signed-in session may see.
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
    }
}
