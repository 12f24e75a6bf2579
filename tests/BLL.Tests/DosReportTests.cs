using System;
using System.IO;
using System.Text;
using Xunit;

namespace BLL.Tests
{
    public class DosReportTests
    {
        [Fact]
        public void PageBreakClosesThePageWithTotalLineRuleAndFormFeed()
        {
            var report = new DosPrinting();
            var stream = new MemoryStream();
            report.SW = new StreamWriter(stream);

            // A non-empty total prints rule, total, rule. Char 12 is the form feed that ends the
            // page.
            report.GetPageBreak("TOTAL 1,250.00", 40);
            report.GetPageBreak(string.Empty, 156);
            report.SW.Flush();

            string[] lines = Encoding.UTF8.GetString(stream.ToArray()).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(new string('-', 40), lines[0]);
            Assert.Equal("TOTAL 1,250.00", lines[1]);
            Assert.Equal(new string('-', 40) + (char)12, lines[2]);
            // The default width 156 prints a 150 wide rule.
            Assert.Equal(new string('-', 150) + (char)12, lines[3]);
            // Three lines come from the first call and one from the second.
            Assert.Equal(4, report.lnPlineno);
        }
    }
}
