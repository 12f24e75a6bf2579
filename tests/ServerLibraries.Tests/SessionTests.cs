using System;
using System.Data;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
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
        [InlineData("30", "40")]
        [InlineData(" 32 ", "40")]
        [InlineData("33", "41")]
        [InlineData("34", "21")]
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

    /// <summary>SQL text that the generic functions build from the session's fields.</summary>
    public class InternalTradesSqlTests
    {
        /// <summary>
        /// No Oracle listener exists here, so the session's connection is marked open the way a
        /// successful login leaves it; the query then fails at execution, after the SQL is built.
        /// </summary>
        private static Velmera.ldclasslibrary OpenSession()
        {
            var session = new Velmera.ldclasslibrary { gcFirmnumber = "0'1", gcUserid = "U", gcLoginipaddress = "" };
            session.gcConn = new OracleConnection("Data Source=LD");
            typeof(OracleConnection).GetField("state", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(session.gcConn, ConnectionState.Open);
            return session;
        }

        private static string BuiltSql(Velmera.ldclasslibrary session)
        {
            DataTable result = new genericfunctions.genfunction().getClientInternalTrades(new DateTime(2024, 4, 1), new DateTime(2024, 4, 30), session);
            Assert.Null(result);
            return session.moDataadapter.SelectCommand.CommandText;
        }

        [Fact]
        public void ClosedConnectionStopsBeforeQuery()
        {
            var session = new Velmera.ldclasslibrary();
            Assert.Null(new genericfunctions.genfunction().getClientInternalTrades(DateTime.Today, DateTime.Today, session));
            Assert.Equal("SQL Database connection not open", session.gcErrormessage);
        }

        [Fact]
        public void SubBranchListStopsAtFirstBlankAndEscapesQuotes()
        {
            var session = OpenSession();
            session.gcBranchid = "C7";
            session.gnSubho = 1;
            session.gaSubbranchho = new[] { "B'1", "B2", "", "B4" };

            string sql = BuiltSql(session);

            Assert.Contains(" and (alld.sl_branch_id='B''1' or alld.sl_branch_id='B2')", sql);
            Assert.Contains(" and (alld.branch_code='B''1' or alld.branch_code='B2')", sql);
            Assert.DoesNotContain("B4", sql);
            Assert.Contains(" where t.firm_num = '0''1'", sql);
            Assert.Contains("trade_date >= '01-Apr-2024' and trade_date <= '30-Apr-2024'", sql);
        }

        [Fact]
        public void SingleBranchAndHeadOfficeFilters()
        {
            var session = OpenSession();
            session.gcBranchid = "C7";
            session.gcBranchcode = "7";
            Assert.Contains(" and alld.sl_branch_id='7'", BuiltSql(session));

            var channels = OpenSession();
            channels.gcBranchid = "ChannelsHo";
            channels.gcBranchcode = "7";
            Assert.DoesNotContain("sl_branch_id='", BuiltSql(channels));
        }
    }
}
