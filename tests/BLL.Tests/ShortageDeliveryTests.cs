using System.Data;
using Xunit;

namespace BLL.Tests
{
    public class ShortageDeliveryTests
    {
        [Fact]
        public void SortDataTable_GivesAnEmptyTableWithTheColumns_WhenTheShortageQueryReturnsNoRows()
        {
            var shortage = new DataTable();
            shortage.Columns.Add("CCLIENTCODE");
            shortage.Columns.Add("CBRANCHNAME");

            // An input with no rows gives an empty table that still carries the input's columns,
            // not null.
            DataTable sorted = new bllShortageDelivery(null).SortDataTable(shortage, "1");

            Assert.Equal(0, sorted.Rows.Count);
            Assert.True(sorted.Columns.Contains("CCLIENTCODE"));
        }
    }
}
