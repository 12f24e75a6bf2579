using DAL;
using Model;
using Velmera;
using Xunit;

namespace DAL.Tests
{
    public class DalBranchManagerDashBoardTests
    {
        [Fact]
        public void SubHoFilterWithFamilyFilterClosesTheCodeList()
        {
            var library = new ldclasslibrary
            {
                gcBranchid = "F01",
                gnSubho = 1,
                gaSubbranchho = new[] { "B1", "" },
                gnFamilyfilter = 1,
                gaSubbranchcode = new[] { "E1", "E2", "" }
            };

            // Empty entries in both arrays are skipped, and the employee codes are OR-joined
            // inside parentheses.
            string filter = new DalBranchManagerDashBoard(new modUser()).Loginoperatorfilter("T", "F", 1, true, library);

            Assert.Equal(" and T.F like 'B1%'  and (empno = 'E1' OR empno = 'E2' )", filter);
        }
    }
}
