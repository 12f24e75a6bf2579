// Stand-in for the DevExpress WPF bars (namespace DevExpress.Xpf.Bars), which no registry serves.
// Written from this project's callers only: menu items that raise ItemClick.
using System.Windows;
using DevExpress.Internal;

namespace DevExpress.Xpf.Bars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : RoutedEventArgs
    {
        public ItemClickEventArgs(BarItem item, object link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }
        public object Link { get; }
    }

    public class BarItem : FrameworkContentElement
    {
        public static readonly DependencyProperty ContentProperty = Dp.Reg<BarItem, object>("Content");

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, null));
        }
    }

    public class BarButtonItem : BarItem
    {
    }
}
