using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using BLL;
using Xunit;

namespace BLL.Tests
{
    public class CreateCSVFileTests
    {
        /// <summary>
        /// Writes to a temp file, reads it back and deletes it. An empty return means success. The
        /// header "FIRST|SECOND|" becomes the first line, and the trailing pipe adds no column.
        /// </summary>
        static string[] WriteCsv(DataTable table, string positions, string formats)
        {
            string path = Path.GetTempFileName();
            try
            {
                Assert.Equal("", bllCommon.CreateCSVFile(table, "", path, "FIRST|SECOND|", positions, formats, " "));
                return File.ReadAllLines(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MappedColumnIsWrittenWhenTheColumnAtTheSamePositionIsNull()
        {
            var table = new DataTable();
            table.Columns.Add("CODE", typeof(string));
            table.Columns.Add("NAME", typeof(string));
            table.Rows.Add(DBNull.Value, "ALPHA");

            // Positions "1|0" write NAME first, then the null CODE as an empty field, which gives
            // "ALPHA,".
            Assert.Equal(new[] { "FIRST,SECOND", "ALPHA," }, WriteCsv(table, "1|0", "2|2"));
        }

        [Fact]
        public void DateFormatWritesTheDateWithoutTime()
        {
            var table = new DataTable();
            table.Columns.Add("TRADEDATE", typeof(DateTime));
            table.Columns.Add("CODE", typeof(string));
            table.Rows.Add(new DateTime(2024, 1, 2, 15, 30, 0), "C1");

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Pinned to en-US so the short date reads month first. It is restored in finally so
            // other tests keep their culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // Format 3 on position 0 writes only the date part, so 15:30 is dropped.
                Assert.Equal(new[] { "FIRST,SECOND", "1/2/2024,C1" }, WriteCsv(table, "0|1", "3|2"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
