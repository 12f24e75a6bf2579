// Stand-in for the DevExpress WPF data pager (namespace DevExpress.Xpf.Editors.DataPager), which no
// registry serves. Written from this project's callers only: a page index within ItemCount / PageSize
// that raises PageIndexChanged; no drawing of its own.
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Internal;

namespace DevExpress.Xpf.Editors.DataPager
{
    public class DataPagerPageIndexChangedEventArgs : EventArgs
    {
        public DataPagerPageIndexChangedEventArgs(int oldValue, int newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public int OldValue { get; }
        public int NewValue { get; }
    }

    public class DataPager : Control
    {
        public static readonly DependencyProperty ItemCountProperty = Dp.Reg<DataPager, int>("ItemCount");
        public static readonly DependencyProperty PageSizeProperty = Dp.Reg<DataPager, int>("PageSize", 1);
        public static readonly DependencyProperty PageIndexProperty = Dp.TwoWay<DataPager, int>("PageIndex", 0, (d, e) => ((DataPager)d).PageIndexChanged?.Invoke(d, new DataPagerPageIndexChangedEventArgs((int)e.OldValue, (int)e.NewValue)));

        public int ItemCount { get => (int)GetValue(ItemCountProperty); set => SetValue(ItemCountProperty, value); }
        public int PageSize { get => (int)GetValue(PageSizeProperty); set => SetValue(PageSizeProperty, value); }
        public int PageIndex { get => (int)GetValue(PageIndexProperty); set => SetValue(PageIndexProperty, value); }

        /// <summary>The number of pages ItemCount fills.</summary>
        public int PageCount => PageSize <= 0 ? 0 : (ItemCount + PageSize - 1) / PageSize;

        public event EventHandler<DataPagerPageIndexChangedEventArgs> PageIndexChanged;

        public bool MoveToPage(int pageIndex)
        {
            if (pageIndex < 0 || pageIndex >= Math.Max(1, PageCount))
                return false;
            PageIndex = pageIndex;
            return true;
        }
    }
}
