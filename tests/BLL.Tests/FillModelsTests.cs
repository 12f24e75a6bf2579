using System;
using System.Data;
using System.Linq;
using BLL;
using Xunit;

namespace BLL.Tests
{
    public class FillModelsTests
    {
        [Fact]
        public void ClientListIsFilledFromTheColumnsTheTableHas()
        {
            var table = new DataTable();
            table.Columns.Add("OOWNCODE", typeof(string));
            table.Columns.Add("FIBSACCT", typeof(string));
            table.Columns.Add("TOTALRECORDS", typeof(object));
            // Codes and names are trimmed, and TOTALRECORDS takes a long.
            table.Rows.Add("C001  ", " ALPHA TRADERS", 2L);
            // DBNull gives "" for a text field and 0 for the record count.
            table.Rows.Add("C002", DBNull.Value, DBNull.Value);

            var clients = bllCommon.FillgetClientListTableSC(table);

            Assert.Equal(new[] { "C001", "C002" }, clients.Select(c => c.OOWNCODE));
            Assert.Equal(new[] { "ALPHA TRADERS", "" }, clients.Select(c => c.FIBSACCT));
            Assert.Equal(new[] { 2L, 0L }, clients.Select(c => c.TOTALRECORDS));
            // A column the table lacks gives the empty default.
            Assert.All(clients, c => Assert.Equal("", c.BRCODE));
        }

        [Fact]
        public void TransactionsWithPositiveQuantityAreBuysAndWithNegativeQuantitySells()
        {
            var table = new DataTable();
            table.Columns.Add("quantity", typeof(double));
            table.Rows.Add(100d);
            table.Rows.Add(-40d);

            // The quantity sign decides the side, and sells are stored positive: -40 gives
            // SQuantity 40 and BQuantity 0.
            var rows = new bllTransactions(new Model.modUser()).FillTransactions(table);

            // BuySell agrees with the buy and sell quantity columns of the same row.
            Assert.Equal(new[] { "BUY", "SELL" }, rows.Select(r => r.BuySell));
            Assert.Equal(new[] { 100d, 0d }, rows.Select(r => r.BQuantity));
            Assert.Equal(new[] { 0d, 40d }, rows.Select(r => r.SQuantity));
        }
    }
}
