using System.Collections.Generic;
using Model.Authentication;
using Xunit;

namespace BriroRex.Tests
{
    public class MenuTests
    {
        // Choosing a tab or typing a search makes the tiles' binding read MenuCollection again.
        [Fact]
        public void TabAndSearchRaiseMenuCollection()
        {
            MenuModel menu = new MenuModel();
            List<string> raised = new List<string>();
            menu.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            menu.SelectedTab = 3;
            Assert.Contains("MenuCollection", raised);

            raised.Clear();
            menu.SearchString = "CLIENT";
            Assert.Contains("MenuCollection", raised);
        }
    }
}
