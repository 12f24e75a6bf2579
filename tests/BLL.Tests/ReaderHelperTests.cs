using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using BLL;
using Xunit;

namespace BLL.Tests
{
    public class ReaderHelperTests
    {
        [Fact]
        public void GettersConvertANumericDateAndANullByOrdinalInsteadOfThrowing()
        {
            var table = new DataTable();
            table.Columns.Add("DTDATE", typeof(decimal));
            table.Columns.Add("CNAME", typeof(string));
            table.Rows.Add(20240131m, DBNull.Value);

            DbDataRecord record = new DataTableReader(table).Cast<DbDataRecord>().Single();

            // A numeric value like 20240131 is not read as a date: the getter gives
            // default(DateTime) instead of throwing.
            Assert.Equal(default(DateTime), record.GetDateTime("DTDATE"));
            // A null read by ordinal gives "" and does not throw.
            Assert.Equal("", record.GetStringWithoutTrim(1));
        }
    }
}
