using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Editors;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Fixed pick lists of the profile-change panels: the name prefixes of the nominee and guardian
    /// prefix combos (NomineeDetails) and the yes/no flag of the DP grid's editor (BankDPDetails).
    /// </summary>
    public class StaticCollection
    {
        public List<string> Prefix { get; } = new List<string> { "Mr", "Mrs", "Ms", "Dr" };

        public List<string> Flag { get; } = new List<string> { "Y", "N" };

        /// <summary>
        /// A prefix combo that is opened before its list was set gets the prefix list.
        /// </summary>
        public void PopupOpened(object sender, RoutedEventArgs e)
        {
            ComboBoxEdit combo = sender as ComboBoxEdit;
            if (combo != null && combo.ItemsSource == null)
                combo.ItemsSource = Prefix;
        }
    }
}
