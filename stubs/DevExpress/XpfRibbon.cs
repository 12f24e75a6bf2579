// Stand-in for the DevExpress WPF ribbon (namespace DevExpress.Xpf.Ribbon), which no registry serves.
// Written from this project's callers only: the backstage view, a list of tabs with one selected,
// raising SelectedTabChanged; no drawing of its own.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Internal;

namespace DevExpress.Xpf.Ribbon
{
    public delegate void RibbonPropertyChangedEventHandler(object sender, RibbonPropertyChangedEventArgs e);

    public class RibbonPropertyChangedEventArgs : RoutedEventArgs
    {
        public RibbonPropertyChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; }
    }

    /// <summary>One tab of a backstage view: Content is its caption.</summary>
    public class BackstageTabItem : ContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty = Dp.Reg<BackstageTabItem, bool>("IsSelected");

        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); internal set => SetValue(IsSelectedProperty, value); }

        public event EventHandler Click;

        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            Click?.Invoke(this, EventArgs.Empty);
            var owner = LogicalTreeHelper.GetParent(this) as BackstageViewControl;
            if (owner != null)
                owner.SelectedTab = this;
        }
    }

    /// <summary>A list of tabs, one of them selected.</summary>
    [ContentProperty("Items")]
    public class BackstageViewControl : Control
    {
        public static readonly DependencyProperty SelectedTabProperty = Dp.TwoWay<BackstageViewControl, BackstageTabItem>("SelectedTab", null, (d, e) => ((BackstageViewControl)d).OnSelectedTabChanged((BackstageTabItem)e.OldValue, (BackstageTabItem)e.NewValue));
        public static readonly DependencyProperty SelectedTabIndexProperty = Dp.TwoWay<BackstageViewControl, int>("SelectedTabIndex", -1, (d, e) => ((BackstageViewControl)d).OnSelectedTabIndexChanged((int)e.NewValue));

        public BackstageViewControl()
        {
            Items.CollectionChanged += OnItemsChanged;
        }

        public ObservableCollection<BackstageTabItem> Items { get; } = new ObservableCollection<BackstageTabItem>();

        public BackstageTabItem SelectedTab { get => (BackstageTabItem)GetValue(SelectedTabProperty); set => SetValue(SelectedTabProperty, value); }
        public int SelectedTabIndex { get => (int)GetValue(SelectedTabIndexProperty); set => SetValue(SelectedTabIndexProperty, value); }

        public event RibbonPropertyChangedEventHandler SelectedTabChanged;

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (BackstageTabItem item in e.NewItems)
                    AddLogicalChild(item);
            if (e.OldItems != null)
                foreach (BackstageTabItem item in e.OldItems)
                    RemoveLogicalChild(item);
        }

        protected virtual void OnSelectedTabChanged(BackstageTabItem oldTab, BackstageTabItem newTab)
        {
            if (oldTab != null)
                oldTab.IsSelected = false;
            if (newTab != null)
                newTab.IsSelected = true;
            SelectedTabIndex = newTab == null ? -1 : Items.IndexOf(newTab);
            SelectedTabChanged?.Invoke(this, new RibbonPropertyChangedEventArgs(oldTab, newTab));
        }

        void OnSelectedTabIndexChanged(int index)
        {
            var tab = index >= 0 && index < Items.Count ? Items[index] : null;
            if (SelectedTab != tab)
                SelectedTab = tab;
        }
    }
}
