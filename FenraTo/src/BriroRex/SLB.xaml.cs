using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Model.Authentication;

namespace BriroRex
{
    /// <summary>
    /// The Container's menu view (MenuContainer). Its DataContext is the Container's MenuViewModel.
    /// </summary>
    public partial class SLB : UserControl
    {
        public SLB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the MenuViewModel command whose property name the tile's MenuSC.IcommandName holds;
        /// a name with no command (or a screen not registered) does nothing.
        /// </summary>
        private void Tile_Click(object sender, RoutedEventArgs e)
        {
            MenuSC menu = (sender as FrameworkElement).DataContext as MenuSC;
            MenuViewModel viewModel = DataContext as MenuViewModel;
            if (menu == null || viewModel == null || string.IsNullOrEmpty(menu.IcommandName))
                return;
            PropertyInfo property = typeof(MenuViewModel).GetProperty(menu.IcommandName);
            ICommand command = property == null ? null : property.GetValue(viewModel, null) as ICommand;
            if (command != null && command.CanExecute(menu))
                command.Execute(menu);
        }

        /// <summary>Typing a search shows its results (tab 9).</summary>
        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            MenuViewModel viewModel = DataContext as MenuViewModel;
            if (viewModel != null && viewModel.MenuModel != null && !string.IsNullOrEmpty(txtSearch.Text))
                viewModel.MenuModel.SelectedTab = 9;
        }
    }

    /// <summary>
    /// The menu's tabs, read again for each new MenuModel (each menu load): its BacksStageCollection (Quick Launch, 0), Recent
    /// (8) and the parent groups, the entries of MySettings.FormCollection that others name as their
    /// ParentID (as MenuHelper.AuditRefresh reads them), each under its ID.
    /// </summary>
    public class MenuTabs : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            MenuModel menu = value as MenuModel;
            if (menu == null)
                return null;
            List<MenuMasterSc> tabs = menu.BacksStageCollection;
            tabs.Add(new MenuMasterSc { Name = "Recent", ID = 8 });
            tabs.AddRange(from X in MySettings.FormCollection
                          where MySettings.FormCollection.Any(c => X.ID == System.Convert.ToString(c.ParentID))
                          select new MenuMasterSc { Name = X.MenuCaption, ID = System.Convert.ToInt32(X.ID) });
            return tabs;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
