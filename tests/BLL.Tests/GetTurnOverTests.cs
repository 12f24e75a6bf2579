using System;
using System.Data;
using System.Linq;
using BLL;
using Xunit;

namespace BLL.Tests
{
    public class GetTurnOverTests
    {
        [Fact]
        public void TradeDateThenClientNameSortsByBothColumns()
        {
            var table = new DataTable();
            table.Columns.Add("dttran_date", typeof(DateTime));
            table.Columns.Add("uufullname", typeof(string));
            table.Rows.Add(new DateTime(2024, 1, 2), "ALPHA");
            table.Rows.Add(new DateTime(2024, 1, 1), "ZETA");
            table.Rows.Add(new DateTime(2024, 1, 1), "BETA");

            // CLIENTNAME and TRANDATE refer to uufullname and dttran_date. The sort is set on
            // DefaultView, so the rows stay where they are. The 1 January rows, BETA then ZETA,
            // come before ALPHA.
            new BLLGetTurnOver(null).SelectingSorting(table, "TRANDATE CLIENTNAME,NONE,NONE,NONE,NONE");

            Assert.Equal(new[] { "BETA", "ZETA", "ALPHA" }, table.DefaultView.ToTable().Rows.Cast<DataRow>().Select(r => (string)r["uufullname"]));
        }
    }
}
