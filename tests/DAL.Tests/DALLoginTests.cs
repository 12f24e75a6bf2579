using System;
using System.Data;
using BriroRex.DAL.Authentication;
using Model;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// The login reads the firm list only after the licence check passes; with no licence server
    /// the check refuses and the login stops there, with the licence's message.
    /// </summary>
    public class DALLoginTests
    {
        [Fact]
        public void FirmList_IsRefusedWhenTheLicenceRefuses()
        {
            modUser user = new modUser { UserName = "ADMIN", Password = "secret", DataString = "127.0.0.1:1521/LDBO" };
            modUser signedIn;
            Exception ex = Assert.Throws<Exception>(() => new DALLogin(user).getFirmList("20262027", false, false, "", out signedIn));
            Assert.Contains("licence", ex.Message);
        }
    }
}
