using System.Reflection;
using System.Windows;
using System.Windows.Controls;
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
    }
}
