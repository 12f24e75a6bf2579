using System;
using System.Data;
using System.Linq;
using BLL;
using Xunit;

namespace BLL.Tests
{
    public class BrokerageAndTrialBalanceTests
    {
        /// <summary>
        /// Builds the nine hierarchy code columns that the client-wise fill reads, then any extra
        /// columns. They are typed object so every value is stored as given.
        /// </summary>
        private static DataTable HierarchyColumns(params string[] extra)
        {
            var table = new DataTable();
            foreach (string name in new[] { "CDEALERCODE", "CSUBFAMILY", "CGROUPCODE", "cTermCode", "cFamily", "CTEAMLEADER", "CINTRODUCERCODE", "CRELATIONSHIPCODE", "CBRANCHCODE" }.Concat(extra))
                table.Columns.Add(name, typeof(object));
            return table;
        }

        [Fact]
        public void ClientWiseBrokerageRoundsAmountsAndNeedsTheHierarchyCodes()
        {
            DataTable table = HierarchyColumns("cClientCode", "nBrokerage", "nRefund");
            // 10.126 rounds to two places as 10.13, while the client code keeps its surrounding
            // spaces.
            table.Rows.Add("D1", "S1", "G1", "T1", "F1", "TL", "IN", "RM", "B01", " C001 ", 10.126, 2.5);

            var rows = BLLClientwiseBrokerage.FillClientWiseBrok(table);

            Assert.Equal(" C001 ", rows[0].AccountCode);
            Assert.Equal(10.13, rows[0].Brokerage);
            Assert.Equal(2.5, rows[0].Refund);
            // An amount column the engine did not return is 0, a name column "".
            Assert.Equal(0, rows[0].DelBrok);
            Assert.Equal("", rows[0].AccountName);
            Assert.Equal("B01", rows[0].BranchCode);

            // A missing hierarchy column is not defaulted: the row indexer throws
            // ArgumentException.
            table.Columns.Remove("CBRANCHCODE");
            Assert.Throws<ArgumentException>(() => BLLClientwiseBrokerage.FillClientWiseBrok(table));
        }

        [Fact]
        public void ClientWiseBrokerageMapsFamilyAndDealerCodesToTheirOwnFields()
        {
            DataTable table = HierarchyColumns();
            table.Rows.Add("D1", "S1", "G1", "T1", "F1", "TL", "IN", "RM", "B01");

            var row = BLLClientwiseBrokerage.FillClientWiseBrok(table)[0];

            Assert.Equal("F1", row.FamilyCode);
            Assert.Equal("D1", row.CDealerCode);
        }

        [Fact]
        public void TrialBalanceJoinsTheNetFiguresAndNeedsTheBaseColumns()
        {
            var table = new DataTable();
            foreach (string name in new[] { "cCode", "AcctName", "opendr", "opencr", "dramount", "cramount", "Drnetfig", "Crnetfig", "cBranchCode", "cFamilyCode", "cTermCode", "csubfamily", "cdealercode", "cteamleader", "cintroducercode", "crelationshipcode" })
                table.Columns.Add(name, typeof(object));
            // The code keeps its padding and the name is trimmed.
            table.Rows.Add("A001  ", " CASH ", 0, 0, 1250.5, 0, 1250.5, 0, "B01", "", "", "", "", "", "", "");

            var rows = BLLTrialBalance.FillTrialBalance(table);

            Assert.Equal("A001  ", rows[0].CODE);
            Assert.Equal("CASH", rows[0].ACCTNAME);
            // The expected text goes through Convert.ToString, so the decimal separator follows
            // the current culture. Drnetfig and Crnetfig are joined with a comma.
            Assert.Equal(Convert.ToString(1250.5) + ",0", rows[0].DrCrCombine);
            // Names and managers the result lacks are optional.
            Assert.Equal("", rows[0].CBRANCHNAME);

            // Unlike the names, the relationship code column is required.
            table.Columns.Remove("crelationshipcode");
            Assert.Throws<ArgumentException>(() => BLLTrialBalance.FillTrialBalance(table));
        }
    }
}
