// Stand-in for the DevExpress WPF navigation bar (namespace DevExpress.Xpf.NavBar), which no registry
// serves. Written from this project's callers only: a control holding groups, each showing its Content
// or its items; no drawing of its own.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Internal;

namespace DevExpress.Xpf.NavBar
{
    public enum DisplaySource { Items, Content }

    public class NavBarViewBase : Control
    {
    }

    public class NavigationPaneView : NavBarViewBase
    {
        public static readonly DependencyProperty IsExpandedProperty = Dp.TwoWay<NavigationPaneView, bool>("IsExpanded", true);
        public static readonly DependencyProperty IsExpandButtonVisibleProperty = Dp.Reg<NavigationPaneView, bool>("IsExpandButtonVisible", true);

        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }
        public bool IsExpandButtonVisible { get => (bool)GetValue(IsExpandButtonVisibleProperty); set => SetValue(IsExpandButtonVisibleProperty, value); }

        public static readonly DependencyProperty ContentProperty = Dp.Reg<NavigationPaneView, object>("Content");

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    [ContentProperty("Content")]
    public class NavBarGroup : FrameworkContentElement
    {
        public static readonly DependencyProperty HeaderProperty = Dp.Reg<NavBarGroup, object>("Header");
        public static readonly DependencyProperty ContentProperty = Dp.Reg<NavBarGroup, object>("Content");
        /// <summary>
        /// DisplaySource is only stored; nothing here chooses between Content and Items, unlike
        /// DevExpress, where it picks what the group shows.
        /// </summary>
        public static readonly DependencyProperty DisplaySourceProperty = Dp.Reg<NavBarGroup, DisplaySource>("DisplaySource");
        public static readonly DependencyProperty IsExpandedProperty = Dp.TwoWay<NavBarGroup, bool>("IsExpanded", true);
        public static readonly DependencyProperty IsVisibleProperty = Dp.Reg<NavBarGroup, bool>("IsVisible", true);
        public static readonly DependencyProperty ImageSourceProperty = Dp.Reg<NavBarGroup, System.Windows.Media.ImageSource>("ImageSource");

        public System.Windows.Media.ImageSource ImageSource { get => (System.Windows.Media.ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }

        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public DisplaySource DisplaySource { get => (DisplaySource)GetValue(DisplaySourceProperty); set => SetValue(DisplaySourceProperty, value); }
        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }

        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();
    }

    [ContentProperty("Groups")]
    public class NavBarControl : Control
    {
        public static readonly DependencyProperty ViewProperty = Dp.Reg<NavBarControl, NavBarViewBase>("View");

        public NavBarViewBase View { get => (NavBarViewBase)GetValue(ViewProperty); set => SetValue(ViewProperty, value); }

        public ObservableCollection<NavBarGroup> Groups { get; } = new ObservableCollection<NavBarGroup>();
    }
}
