using System;
using System.Data;
using System.Linq;
using BLL;
using Model;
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
            table.Rows.Add("C001  ", " ALPHA TRADERS", 2L);
            table.Rows.Add("C002", DBNull.Value, DBNull.Value);

            var clients = bllCommon.FillgetClientListTableSC(table);

            Assert.Equal(new[] { "C001", "C002" }, clients.Select(c => c.OOWNCODE));
            Assert.Equal(new[] { "ALPHA TRADERS", "" }, clients.Select(c => c.FIBSACCT));
            Assert.Equal(new[] { 2L, 0L }, clients.Select(c => c.TOTALRECORDS));
            // A column the table lacks gives the empty default.
            Assert.All(clients, c => Assert.Equal("", c.BRCODE));
        }

        [Fact]
        public void ExchangeListNeedsTheCodeColumn()
        {
            var table = new DataTable();
            table.Columns.Add("OPERATION", typeof(string));
            table.Rows.Add("ADD");

            Assert.Throws<ArgumentException>(() => bllCommon.FillgetExchangemasterSC(table));
        }

        [Fact]
        public void ReaderHelperReadsRowsByColumnName()
        {
            var table = new DataTable();
            table.Columns.Add("CODE", typeof(string));
            table.Columns.Add("QTY", typeof(object));
            table.Rows.Add(" NSE ", "15");
            table.Rows.Add("BSE", DBNull.Value);

            using (DataTableReader reader = table.CreateDataReader())
            {
                string[] columns = reader.GetColumnNames();
                var rows = reader.Select(r => new { Code = ModelConverters.String(r["CODE"]), Qty = ModelConverters.Int32(r["QTY"]) }).ToList();

                Assert.Equal(new[] { "CODE", "QTY" }, columns);
                Assert.Equal(new[] { "NSE", "BSE" }, rows.Select(r => r.Code));
                Assert.Equal(new[] { 15, 0 }, rows.Select(r => r.Qty));
            }
        }
    }
}
