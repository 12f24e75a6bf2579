using System.Data;
using System.Linq;
using BLL;
using Xunit;

namespace BLL.Tests
{
    public class BLLHelperTests
    {
        static DataTable Branches()
        {
            var table = new DataTable();
            table.Columns.Add("NAME", typeof(string));
            table.Columns.Add("CODE", typeof(string));
            table.Rows.Add(" MUMBAI ", "B01 ");
            table.Rows.Add("PUNE", "B02");
            return table;
        }

        [Fact]
        public void ComboSourceByOrdinalSkipsDummyIdentityAndEmptyTableGivesNull()
        {
            // Column 1 (CODE) is the value member, and values come back trimmed, so "B01 " gives
            // "B01".
            var source = BLLHelper.FillComboBoxSource(Branches(), 0, 1);

            Assert.Null(source.Identity);
            Assert.Equal(new[] { "B01", "B02" }, source.Select(c => c.CValueMember));
            // Clone copies the columns but no rows, and an empty table gives null rather than an
            // empty list.
            Assert.Null(BLLHelper.FillComboBoxSource(Branches().Clone(), "NAME", "CODE", true));
        }
    }
}
