// Stand-in for the DevExpress WPF layout control (namespace DevExpress.Xpf.LayoutControl), which no
// registry serves. Written from this project's callers only: groups stack their items as a WPF
// StackPanel does, a layout item is a labelled ContentControl, a tile is a clickable ContentControl.
using System.Windows;
using System.Windows.Controls;
using DevExpress.Internal;

namespace DevExpress.Xpf.LayoutControl
{
    public enum LayoutGroupView { Group, GroupBox, Tabs }
    public enum LayoutItemLabelPosition { Left, Top }
    public enum LayoutItemLabelsAlignment { Default, Local, Global }
    public enum TileSize { ExtraSmall, Small, Large, ExtraLarge }

    /// <summary>A group of layout items, stacked by Orientation; shown as a box when View is GroupBox.</summary>
    public class LayoutGroup : StackPanel
    {
        public static readonly DependencyProperty HeaderProperty = Dp.Reg<LayoutGroup, object>("Header");
        public static readonly DependencyProperty HeaderTemplateProperty = Dp.Reg<LayoutGroup, DataTemplate>("HeaderTemplate");
        public static readonly DependencyProperty ViewProperty = Dp.Reg<LayoutGroup, LayoutGroupView>("View");
        public static readonly DependencyProperty IsCollapsibleProperty = Dp.Reg<LayoutGroup, bool>("IsCollapsible");
        public static readonly DependencyProperty IsCollapsedProperty = Dp.Reg<LayoutGroup, bool>("IsCollapsed");
        /// <summary>
        /// ItemSpace, View, IsCollapsed and Padding are only stored, and StackPanel layout ignores
        /// them, unlike DevExpress, which spaces, tabs, collapses and pads items.
        /// </summary>
        public static readonly DependencyProperty ItemSpaceProperty = Dp.Reg<LayoutGroup, double>("ItemSpace", 4d);
        public static readonly DependencyProperty ItemLabelsAlignmentProperty = Dp.Reg<LayoutGroup, LayoutItemLabelsAlignment>("ItemLabelsAlignment");
        public static readonly DependencyProperty GroupBoxStyleProperty = Dp.Reg<LayoutGroup, Style>("GroupBoxStyle");
        public static readonly DependencyProperty SelectedTabIndexProperty = Dp.Reg<LayoutGroup, int>("SelectedTabIndex");
        public static readonly DependencyProperty PaddingProperty = Dp.Reg<LayoutGroup, Thickness>("Padding");

        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
        public LayoutGroupView View { get => (LayoutGroupView)GetValue(ViewProperty); set => SetValue(ViewProperty, value); }
        public bool IsCollapsible { get => (bool)GetValue(IsCollapsibleProperty); set => SetValue(IsCollapsibleProperty, value); }
        public bool IsCollapsed { get => (bool)GetValue(IsCollapsedProperty); set => SetValue(IsCollapsedProperty, value); }
        public double ItemSpace { get => (double)GetValue(ItemSpaceProperty); set => SetValue(ItemSpaceProperty, value); }
        public LayoutItemLabelsAlignment ItemLabelsAlignment { get => (LayoutItemLabelsAlignment)GetValue(ItemLabelsAlignmentProperty); set => SetValue(ItemLabelsAlignmentProperty, value); }
        public Style GroupBoxStyle { get => (Style)GetValue(GroupBoxStyleProperty); set => SetValue(GroupBoxStyleProperty, value); }
        public int SelectedTabIndex { get => (int)GetValue(SelectedTabIndexProperty); set => SetValue(SelectedTabIndexProperty, value); }
    }

    /// <summary>The root layout group; its children may be sized by the user where allowed.</summary>
    public class LayoutControl : LayoutGroup
    {
        /// <summary>
        /// Only stored; no splitters appear, unlike DevExpress, which lets the user resize such
        /// items.
        /// </summary>
        public static readonly DependencyProperty AllowHorizontalSizingProperty =
            DependencyProperty.RegisterAttached("AllowHorizontalSizing", typeof(bool), typeof(LayoutControl), new PropertyMetadata(false));
        public static readonly DependencyProperty AllowVerticalSizingProperty =
            DependencyProperty.RegisterAttached("AllowVerticalSizing", typeof(bool), typeof(LayoutControl), new PropertyMetadata(false));

        public static bool GetAllowHorizontalSizing(DependencyObject element) => (bool)element.GetValue(AllowHorizontalSizingProperty);
        public static void SetAllowHorizontalSizing(DependencyObject element, bool value) => element.SetValue(AllowHorizontalSizingProperty, value);
        public static bool GetAllowVerticalSizing(DependencyObject element) => (bool)element.GetValue(AllowVerticalSizingProperty);
        public static void SetAllowVerticalSizing(DependencyObject element, bool value) => element.SetValue(AllowVerticalSizingProperty, value);
    }

    /// <summary>One labelled editor of a layout group.</summary>
    public class LayoutItem : ContentControl
    {
        /// <summary>
        /// Label is stored but never shown, since ContentControl draws only Content; DevExpress
        /// draws it beside the editor.
        /// </summary>
        public static readonly DependencyProperty LabelProperty = Dp.Reg<LayoutItem, object>("Label");
        public static readonly DependencyProperty LabelPositionProperty = Dp.Reg<LayoutItem, LayoutItemLabelPosition>("LabelPosition");
        public static readonly DependencyProperty LabelHorizontalAlignmentProperty = Dp.Reg<LayoutItem, HorizontalAlignment>("LabelHorizontalAlignment");
        public static readonly DependencyProperty IsRequiredProperty = Dp.Reg<LayoutItem, bool>("IsRequired");

        public object Label { get => GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public LayoutItemLabelPosition LabelPosition { get => (LayoutItemLabelPosition)GetValue(LabelPositionProperty); set => SetValue(LabelPositionProperty, value); }
        public HorizontalAlignment LabelHorizontalAlignment { get => (HorizontalAlignment)GetValue(LabelHorizontalAlignmentProperty); set => SetValue(LabelHorizontalAlignmentProperty, value); }
        public bool IsRequired { get => (bool)GetValue(IsRequiredProperty); set => SetValue(IsRequiredProperty, value); }
    }

    /// <summary>A clickable tile with a header.</summary>
    public class Tile : ContentControl
    {
        public static readonly DependencyProperty HeaderProperty = Dp.Reg<Tile, object>("Header");
        public static readonly DependencyProperty SizeProperty = Dp.Reg<Tile, TileSize>("Size", TileSize.Large);

        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public TileSize Size { get => (TileSize)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }

        public event RoutedEventHandler Click;

        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}
