using System;
using Xunit;

namespace ServerLibraries.Tests
{
    /// <summary>Velmera.ldclasslibrary, the session every legacy library works through.</summary>
    public class SessionTests
    {
        [Fact]
        public void LoginWithoutListenerReportsOracleErrorAndKeepsSession()
        {
            var session = new Velmera.ldclasslibrary { gcFirmnumber = "01", gcFinancialyear = "20232024" };

            string result = session.CCMInitconnection("127.0.0.1/LD", "USER", "PWD", "02", "20242025", "", "", 1, DateTime.Today, "B12", false, "127.0.0.1", 0);

            Assert.Null(result);
            // ORA-12541 is none of the numbers with a message of their own: the Oracle text is kept.
            Assert.Contains(" 30-MAR-20 ORA-12541", session.gcErrormessage);
            // Session settings are stored only after the connection opens.
            Assert.Equal("01", session.gcFirmnumber);
            Assert.Equal("20232024", session.gcFinancialyear);
            Assert.Null(session.gcBranchcode);
        }

        [Theory]
        [InlineData(" 32 ", "40")]
        [InlineData("99", "")]
        public void OperationTypeGivesExchangeCode(string operation, string exchange)
        {
            Assert.Equal(exchange, new Velmera.ldclasslibrary().getStockexchangecode(operation));
        }

        [Fact]
        public void NullOperationTypeGivesNull()
        {
            var session = new Velmera.ldclasslibrary();
            Assert.Null(session.getStockexchangecode(null));
        }

        [Fact]
        public void UnitConversionFollowsTradingUnit()
        {
            var session = new Velmera.ldclasslibrary();

            Assert.Equal(4000d, session.UnittoQtyconversion(2, "TLR350", "LTR", 0.5, ""));
            Assert.Equal(20d, session.UnittoQtyconversion(1, "TLR350", "DL", 0.5, ""));
            // GAL is rounded and ignores the base unit.
            Assert.Equal(455d, session.UnittoQtyconversion(100, "WAT17", "GAL", 7, ""));
            // EA multiplies by the base unit where the others divide.
            Assert.Equal(24d, session.UnittoQtyconversion(4, "WAT17", "EA", 6, ""));
            // A known trading unit with an unmatched measurement gives 0.
            Assert.Equal(0d, session.UnittoQtyconversion(4, "DSEL4200", "KGS", 6, ""));
        }
    }
}
