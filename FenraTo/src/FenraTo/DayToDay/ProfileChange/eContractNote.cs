using System.Windows.Controls;
using Model;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Content of the "eContract" pop-up that ProfileChange.Validate opens when e-contract
    /// activation is chosen and the back-office box is not ticked; it shows who checked it
    /// (ProfileChange._Checkedby, set just before it opens).
    /// </summary>
    public class eContractNote : UserControl
    {
        /// <summary>Binds a fresh eContract model to the panel and shows the checker's name.</summary>
        public void GetEntityMap()
        {
            DataContext = new modProfileEcontractDiet();
            TextBlock checkedBy = new TextBlock { Margin = new System.Windows.Thickness(10) };
            Content = checkedBy;
            // Read when shown: Validate sets _Checkedby after this call, before the pop-up opens.
            Loaded += (s, e) => checkedBy.Text = "Checked by: " + ProfileChange._Checkedby;
        }
    }
}
