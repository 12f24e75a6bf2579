/*
 * Tests that bllSpanInterestCalculation restores the user's branch, name and password when its
 * data call fails.
 */
using System;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class SpanInterestTests
    {
        [Fact]
        public void PanRunPutsTheUserBackWhenTheDataCallFails()
        {
            var user = new modUser { BranchID = "B01", UserName = "ANIL", Password = "pw" };
            string csv;
            Assert.ThrowsAny<Exception>(() => new bllSpanInterestCalculation(user).Spaninterestcalculation("01", DateTime.Today, DateTime.Today,
                0, 0, 0, "", 0, 0, 0, SpanInterest.SpanInterest, "", "", "", "", "B02", "ABCDE1234F", out csv));
            // The same user object must come out with its original three values, even though the
            // call threw.
            Assert.Equal(new[] { "B01", "ANIL", "pw" }, new[] { user.BranchID, user.UserName, user.Password });
        }
    }
}
