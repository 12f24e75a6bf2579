/*
 * Tests how bllLogin.FillMenuList turns menu query rows into MenuSC items. Each row's decimal
 * flags become booleans, and the operator name comes from the user given to the latest bllLogin
 * constructor on the same thread. So the constructor must run before FillMenuList.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using BriroRex.BLL.Authentication;
using Model.Authentication;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class LoginMenuTests
    {
        private static DataTable MenuTable()
        {
            var table = new DataTable();
            foreach (string column in new[] { "SysMenuId", "MenuCaption", "MenuName", "Size", "Description", "ImageName", "IcommandName" })
                table.Columns.Add(column, typeof(string));
            // The rights, quick-launch, parent and order columns are decimal, the type an Oracle
            // NUMBER comes back as.
            foreach (string column in new[] { "Authorized", "CanCreate", "CanDelete", "CanModify", "Qlaunch", "ParentID", "SortOrder" })
                table.Columns.Add(column, typeof(decimal));
            return table;
        }

        [Fact]
        public void MenuRowsCarryTheRightsFlagsAsOracleNumbers()
        {
            DataTable table = MenuTable();
            DataRow row = table.NewRow();
            // The padded ID checks that FillMenuList trims it to "M12".
            row["SysMenuId"] = " M12 "; row["MenuCaption"] = "Client Bill"; row["MenuName"] = "ClientBill";
            row["Size"] = "L"; row["Description"] = ""; row["ImageName"] = "bill.png"; row["IcommandName"] = "ClientBillCommand";
            // A 0 in CanDelete must read as no right, and a DBNull Qlaunch as false.
            row["Authorized"] = 1m; row["CanCreate"] = 1m; row["CanDelete"] = 0m; row["CanModify"] = 1m; row["Qlaunch"] = DBNull.Value;
            row["ParentID"] = 3m; row["SortOrder"] = 7m;
            table.Rows.Add(row);

            // The constructor sets the operator name that each menu item carries; the instance
            // itself is not kept.
            new bllLogin(new modUser { UserName = "ANIL" });
            MenuSC menu = bllLogin.FillMenuList(table).Single();

            Assert.Equal("M12", menu.ID);
            Assert.True(menu.IsAuthorized);
            Assert.True(menu.canCreate);
            Assert.False(menu.canDelete);
            Assert.True(menu.canUpdate);
            Assert.False(menu.IsQuickLaunch);
            Assert.Equal(3, menu.ParentID);
            Assert.Equal(7, menu.Order);
            Assert.Equal("ANIL", menu.COPERATORNAME);
            Assert.Equal("ClientBillCommand", menu.IcommandName);
        }

        [Fact]
        public void MenuKeepsTheOperatorOfThisLoginWhenAnotherUserLogsInMeanwhile()
        {
            DataTable table = MenuTable();
            // Values go in column order: the seven strings, then Authorized 1, CanCreate 1,
            // CanDelete 0, CanModify 1, Qlaunch 0, ParentID 3, SortOrder 7.
            table.Rows.Add("M12", "Client Bill", "ClientBill", "L", "", "bill.png", "ClientBillCommand", 1m, 1m, 0m, 1m, 0m, 3m, 7m);

            new bllLogin(new modUser { UserName = "ANIL" });
            // A login on another thread, joined before the check, must not replace this thread's
            // operator name.
            var otherLogin = new Thread(() => new bllLogin(new modUser { UserName = "RAVI" }));
            otherLogin.Start();
            otherLogin.Join();

            Assert.Equal("ANIL", bllLogin.FillMenuList(table).Single().COPERATORNAME);
        }
    }
}
