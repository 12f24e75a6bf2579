using DAL;
using Model;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// Every DAL data class opens its session through DBConnection.Initconnection, the product's
    /// session and licence check; its logic is not in this build, so the data call stops there and
    /// the client gets the check's message as a fault.
    /// </summary>
    public class DBConnectionTests
    {
        [Fact]
        public void DataCallStopsAtTheSessionAndLicenceCheck()
        {
            modUser user = new modUser { UserName = "U1", Password = "P1", DataString = "127.0.0.1:1521/LDBO", FirmNumber = "01", FinancialYear = "20262027", BranchID = "B01" };
            CustomException ex = Assert.Throws<CustomException>(() => new DALTrialBalance(user));
            Assert.Equal(ExceptionType.Message, ex.FaultContract.ExceptionType);
            Assert.Equal("Velmera.ldclasslibrary.Initconnection: the product's session and licence check is not part of this build.", ex.FaultContract.Header);
        }
    }
}
