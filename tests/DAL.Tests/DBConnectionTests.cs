using System.ServiceModel;
using DAL;
using Model;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// DBConnection opens the Oracle session every data class works on; an unreachable database
    /// comes back to the client as a fault carrying Oracle's message.
    /// </summary>
    public class DBConnectionTests
    {
        private static modUser User()
        {
            return new modUser { UserName = "U1", Password = "P1", DataString = "127.0.0.1:1521/LDBO", FirmNumber = "01", FinancialYear = "20262027", BranchID = "B01" };
        }

        [Fact]
        public void Session_UnreachableDatabaseBecomesAMessageFault()
        {
            CustomException ex = Assert.Throws<CustomException>(() => DBConnection.Initconnection(User(), new Velmera.ldclasslibrary()));
            Assert.Equal(ExceptionType.Message, ex.FaultContract.ExceptionType);
            Assert.Contains("ORA-12541", ex.FaultContract.Header);

            // The overload for WCF callers hands the same failure on as a FaultException.
            Assert.Throws<FaultException>(() => DBConnection.Initconnection("U1", "P1", "127.0.0.1:1521/LDBO", User(), new Velmera.ldclasslibrary()));
        }

        [Fact]
        public void LDCCMSession_OpensTheHostFromTheSettings()
        {
            Velmera.ldclasslibrary session = new Velmera.ldclasslibrary();
            Assert.Throws<FaultException>(() => DBConnection.InitconnectionLDCCM(User(), session));
            Assert.Contains("SERVER = 127.0.0.1:1521/FIXEDASSETS", session.gcConn.ConnectionString);
            Assert.StartsWith("Data Source=127.0.0.1:1521/AHEWEB;", DBConnection.getConnectionString());
        }
    }
}
