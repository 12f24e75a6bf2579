using System;
using DAL;
using Model;
using Oracle.ManagedDataAccess.Client;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// DALException and ErrorHelper turn every error the data layer meets into the CustomException
    /// whose FaultContract the services hand to the client.
    /// </summary>
    public class DALExceptionTests
    {
        /// <summary>
        /// Connects to a local port with no listener to get a real OracleException from the
        /// provider. It throws if a server answers there.
        /// </summary>
        private static OracleException NoListener()
        {
            try
            {
                new OracleConnection("Data Source=127.0.0.1:1521/NONE;User Id=U;Password=P").Open();
            }
            catch (OracleException ex)
            {
                return ex;
            }
            throw new InvalidOperationException("the connection opened");
        }

        [Fact]
        public void OracleErrorOtherThan20001_IsShownWithTheCallersText()
        {
            OracleException oracle = NoListener();
            CustomException ex = Assert.Throws<CustomException>(() => DALException.SendException(oracle, "Database can not be reached."));
            Assert.Equal("Database can not be reached.", ex.FaultContract.Header);
            Assert.Equal(ExceptionType.Exception, ex.FaultContract.ExceptionType);
            // ORA-12541 (no listener) goes into Details, while Header keeps the caller's text.
            Assert.Contains("ORA-12541", ex.FaultContract.Details);
        }

        [Fact]
        public void OtherErrors_MapToTheirFaultKinds()
        {
            CustomException index = Assert.Throws<CustomException>(() => DALException.SendException(new IndexOutOfRangeException("col")));
            Assert.Equal("DAL Error", index.FaultContract.Header);
            Assert.Equal(ExceptionType.Error, index.FaultContract.ExceptionType);
            // An IndexOutOfRangeException, as from a missing column, becomes an Error with a fixed
            // header.
            Assert.StartsWith("Error Finding Data", index.FaultContract.Details);

            CustomException given = new CustomException("H", "D", ExceptionType.Message);
            // A CustomException is rethrown as the same instance and is not wrapped.
            Assert.Same(given, Assert.Throws<CustomException>(() => DALException.SendException(given)));

            CustomException other = Assert.Throws<CustomException>(() => DALException.SendException(new InvalidOperationException("boom")));
            // Any other exception is UnHandled and keeps its original message.
            Assert.Equal(ExceptionType.UnHandled, other.FaultContract.ExceptionType);
            Assert.Equal("boom", other.FaultContract.ExceptionMessage);
        }

        [Fact]
        public void SendMessage_DropsTheApplicationErrorPrefix()
        {
            CustomException ex = Assert.Throws<CustomException>(() => DALException.SendMessage("ORA-20001: Cheque already entered", "ORA-20001:x"));
            // Only the "ORA-20001:" prefix is removed, so the leading space stays. Details loses
            // the same prefix.
            Assert.Equal(" Cheque already entered", ex.FaultContract.Header);
            Assert.Equal("x", ex.FaultContract.Details);
            Assert.Equal(ExceptionType.Message, ex.FaultContract.ExceptionType);
        }

        [Fact]
        public void HasError_PassesSuccessAndRaisesTheMessageAfterTheCode()
        {
            // Null and a result starting "0;" mean success. Any other code raises the trimmed text
            // after ";".
            Assert.False(ErrorHelper.HasError(null));
            Assert.False(ErrorHelper.HasError("0;Saved"));
            CustomException ex = Assert.Throws<CustomException>(() => ErrorHelper.HasError("1; Client code not found"));
            Assert.Equal("Client code not found", ex.FaultContract.Header);
            Assert.Equal(ExceptionType.Message, ex.FaultContract.ExceptionType);
        }
    }
}
