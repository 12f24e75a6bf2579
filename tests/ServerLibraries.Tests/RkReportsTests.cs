using System;
using Xunit;

namespace ServerLibraries.Tests
{
    /// <summary>dalvezo.rkreports, the risk dashboards.</summary>
    public class RkReportsTests
    {
        [Fact]
        public void DashboardDateBoundIsToday()
        {
            // The capital and commodity dashboards put this date before " 23:59".
            Assert.Equal(DateTime.Now.ToString("dd/MMM/yyyy"), new dalvezo.rkreports().stringapex());
        }
    }
}
