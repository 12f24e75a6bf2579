using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using DevExpress.Xpf.Grid;

namespace AppControls
{
    /// <summary>
    /// A pop-up list that a screen fills with Initialize and shows with ShowSearchPanel; a double
    /// click on a row raises RowSearchedClicked with that row, closing raises SearchPanelClosed.
    /// The identity given to Initialize travels in both events' arguments.
    /// </summary>
    public class MySearchPanel : Popup
    {
        public delegate void RowSearchedClickedHandler(object sender, RowSearchedArgs e);

        readonly TextBlock title = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(4) };
        readonly TableView view = new TableView { AllowEditing = false, ShowGroupPanel = false };
        object identity;

        public MySearchPanel()
        {
            GridControl = new GridControl { AutoGenerateColumns = AutoGenerateColumnsMode.AddNew, View = view, MinHeight = 200, MinWidth = 400 };
            var close = new Button { Content = "X", HorizontalAlignment = HorizontalAlignment.Right, Width = 22 };
            close.Click += (s, e) => StartCloseAnimation();
            var header = new DockPanel();
            DockPanel.SetDock(close, Dock.Right);
            header.Children.Add(close);
            header.Children.Add(title);
            var panel = new DockPanel();
            DockPanel.SetDock(header, Dock.Top);
            panel.Children.Add(header);
            panel.Children.Add(GridControl);
            Child = new Border { Child = panel, BorderThickness = new Thickness(1), BorderBrush = Brushes.Gray, Background = SystemColors.WindowBrush };
            Placement = PlacementMode.Center;
            StaysOpen = true;
            view.RowDoubleClick += (s, e) => RowSearchedClicked?.Invoke(this, new RowSearchedArgs(GridControl.GetRow(e.HitInfo.RowHandle), GridControl.ItemsSource, identity));
            Closed += (s, e) => SearchPanelClosed?.Invoke(this, new SearchPanelClosedArgs(GridControl.SelectedItem, GridControl.ItemsSource, identity));
        }

        public GridControl GridControl { get; }

        public event RowSearchedClickedHandler RowSearchedClicked;
        public event EventHandler<SearchPanelClosedArgs> SearchPanelClosed;

        /// <summary>Fills the list with items; identity names the search (it is also the panel's title).</summary>
        public void Initialize(IEnumerable items, object identity)
        {
            this.identity = identity;
            title.Text = Convert.ToString(identity);
            GridControl.Columns.Clear();
            GridControl.ItemsSource = items;
        }

        public void ShowSearchPanel()
        {
            IsOpen = true;
        }

        /// <summary>Closes the panel (raising SearchPanelClosed).</summary>
        public void StartCloseAnimation()
        {
            IsOpen = false;
        }
    }
}
