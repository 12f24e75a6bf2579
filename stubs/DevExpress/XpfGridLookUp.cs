// Stand-in for the DevExpress WPF grid lookup editor (namespace DevExpress.Xpf.Grid.LookUp), which no
// registry serves. Written from this project's callers only: a list editor whose drop-down is a grid.
using System.Windows;
using System.Windows.Controls;
using DevExpress.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid.LookUp
{
    public enum LookUpColumnWidthMode { Default, UseTotalWidth, BestFit }

    public class LookUpEdit : LookUpEditBase
    {
        /// <summary>
        /// AutoPopulateColumns is only stored; nothing here builds grid columns from the items,
        /// unlike DevExpress, which generates them.
        /// </summary>
        public static readonly DependencyProperty AutoPopulateColumnsProperty = Dp.Reg<LookUpEdit, bool>("AutoPopulateColumns", true);
        public static readonly DependencyProperty ColumnWidthModeProperty = Dp.Reg<LookUpEdit, LookUpColumnWidthMode>("ColumnWidthMode");

        public bool AutoPopulateColumns { get => (bool)GetValue(AutoPopulateColumnsProperty); set => SetValue(AutoPopulateColumnsProperty, value); }
        public LookUpColumnWidthMode ColumnWidthMode { get => (LookUpColumnWidthMode)GetValue(ColumnWidthModeProperty); set => SetValue(ColumnWidthModeProperty, value); }

        public static readonly DependencyProperty PopupTopAreaTemplateProperty = Dp.Reg<LookUpEdit, ControlTemplate>("PopupTopAreaTemplate");
        public static readonly DependencyProperty PopupTemplateProperty = Dp.Reg<LookUpEdit, ControlTemplate>("PopupTemplate");
        public static readonly DependencyProperty ItemsPanelProperty = Dp.Reg<LookUpEdit, ItemsPanelTemplate>("ItemsPanel");

        public ControlTemplate PopupTopAreaTemplate { get => (ControlTemplate)GetValue(PopupTopAreaTemplateProperty); set => SetValue(PopupTopAreaTemplateProperty, value); }
        public ControlTemplate PopupTemplate { get => (ControlTemplate)GetValue(PopupTemplateProperty); set => SetValue(PopupTemplateProperty, value); }
        public ItemsPanelTemplate ItemsPanel { get => (ItemsPanelTemplate)GetValue(ItemsPanelProperty); set => SetValue(ItemsPanelProperty, value); }
    }

    public class LookUpEditSettings : LookUpEditSettingsBase
    {
        public static readonly DependencyProperty AutoPopulateColumnsProperty = Dp.Reg<LookUpEditSettings, bool>("AutoPopulateColumns", true);

        public bool AutoPopulateColumns { get => (bool)GetValue(AutoPopulateColumnsProperty); set => SetValue(AutoPopulateColumnsProperty, value); }
    }

    /// <summary>Lets a LookUpEdit hold several selected values.</summary>
    public class MultiSelectLookUpEditStyleSettings : BaseEditStyleSettings
    {
    }
}
