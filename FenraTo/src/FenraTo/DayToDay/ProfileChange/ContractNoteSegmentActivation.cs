using System.Collections.Generic;
using System.Windows.Controls;
using Model;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Content of the "CES ACTIVATION" pop-up that ProfileChange.Validate opens when segment
    /// activation is chosen but no segment is ticked: a grid of segment rows (exchange, segment,
    /// Active flag) for the user to fill.
    /// </summary>
    public class ContractNoteSegmentActivation : UserControl
    {
        /// <summary>Binds a fresh segment list to the panel and shows it in a grid.</summary>
        public void GetEntityMap()
        {
            List<modProfileSegment> segments = new List<modProfileSegment>();
            DataContext = segments;
            Content = new DataGrid { ItemsSource = segments, CanUserAddRows = true };
        }
    }
}
