// Stand-in for the DevExpress WPF grid (namespace DevExpress.Xpf.Grid), which no registry serves.
// Written from this project's callers only. The grid keeps its rows in ItemsSource (a list, a
// DataTable or DataView); a row handle is the row's index in that list. Columns read their cells by
// FieldName. The controls rest on WPF Control and draw nothing of their own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Data;
using DevExpress.Internal;
using DevExpress.Utils;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public enum AutoGenerateColumnsMode { None, AddNew, KeepOld, RemoveOld }
    public enum MultiSelectMode { None, Row, Cell, MultipleRow }
    public enum GridViewNavigationStyle { Row, Cell, None }
    public enum GridGroupSummaryDisplayMode { Default, AlignByColumns }
    public enum EditValueChangedCommitTrigger { CellValueChanging, LostFocus }
    public enum ScrollBarMode { Standard, TouchOverlap }

    public delegate void RowDoubleClickEventHandler(object sender, RowDoubleClickEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void ShowingEditorEventHandler(object sender, ShowingEditorEventArgs e);
    public delegate void EditorEventHandler(object sender, EditorEventArgs e);
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

    public class RowDoubleClickEventArgs : RoutedEventArgs
    {
        public RowDoubleClickEventArgs(int rowHandle, DataViewBase source)
        {
            HitInfo = new TableViewHitInfo(rowHandle);
            Source = source;
        }

        public TableViewHitInfo HitInfo { get; }
        public new DataViewBase Source { get; }
    }

    public class TableViewHitInfo
    {
        public TableViewHitInfo(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
        public bool InRow => RowHandle != DataControlBase.InvalidRowHandle;
    }

    public class CellValueChangedEventArgs : RoutedEventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value, object oldValue, object row)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
            OldValue = oldValue;
            Row = row;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
        public object OldValue { get; }
        public object Row { get; }
        public GridCell Cell => new GridCell(RowHandle, Column);
    }

    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public class FocusedRowChangedEventArgs : RoutedEventArgs
    {
        public FocusedRowChangedEventArgs(object oldRow, object newRow)
        {
            OldRow = oldRow;
            NewRow = newRow;
        }

        public object OldRow { get; }
        public object NewRow { get; }
    }

    public class ShowingEditorEventArgs : RoutedEventArgs
    {
        public ShowingEditorEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
        public bool Cancel { get; set; }
    }

    public class EditorEventArgs : RoutedEventArgs
    {
        public EditorEventArgs(int rowHandle, GridColumn column, DevExpress.Xpf.Editors.BaseEdit editor)
        {
            RowHandle = rowHandle;
            Column = column;
            Editor = editor;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public DevExpress.Xpf.Editors.BaseEdit Editor { get; }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int rowHandle, int listSourceIndex, object value, string displayText)
        {
            Column = column;
            RowHandle = rowHandle;
            ListSourceIndex = listSourceIndex;
            Value = value;
            DisplayText = displayText;
        }

        public GridColumn Column { get; }
        public int RowHandle { get; }
        public int ListSourceIndex { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
        public bool ShowAsNullText { get; set; }
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, int listSourceRowIndex1, int listSourceRowIndex2, object value1, object value2)
        {
            Column = column;
            ListSourceRowIndex1 = listSourceRowIndex1;
            ListSourceRowIndex2 = listSourceRowIndex2;
            Value1 = value1;
            Value2 = value2;
        }

        public GridColumn Column { get; }
        public int ListSourceRowIndex1 { get; }
        public int ListSourceRowIndex2 { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        public int? Result { get; set; }
        public bool Handled { get; set; }
    }

    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(GridSummaryItem item, CustomSummaryProcess process, int rowHandle, object fieldValue, object totalValue)
        {
            Item = item;
            SummaryProcess = process;
            RowHandle = rowHandle;
            FieldValue = fieldValue;
            TotalValue = totalValue;
        }

        public GridSummaryItem Item { get; }
        public CustomSummaryProcess SummaryProcess { get; }
        public int RowHandle { get; }
        public object FieldValue { get; }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
        public bool IsTotalSummary => true;
    }

    /// <summary>Base of the grid's columns: the field a column shows and how it is edited.</summary>
    public class ColumnBase : FrameworkContentElement
    {
        public static readonly DependencyProperty FieldNameProperty = Dp.Reg<ColumnBase, string>("FieldName");
        public static readonly DependencyProperty HeaderProperty = Dp.Reg<ColumnBase, object>("Header");
        public static readonly DependencyProperty HeaderTemplateProperty = Dp.Reg<ColumnBase, DataTemplate>("HeaderTemplate");
        public static readonly DependencyProperty AllowEditingProperty = Dp.Reg<ColumnBase, DefaultBoolean>("AllowEditing", DefaultBoolean.Default);
        public static readonly DependencyProperty VisibleProperty = Dp.Reg<ColumnBase, bool>("Visible", true);
        public static readonly DependencyProperty ReadOnlyProperty = Dp.Reg<ColumnBase, bool>("ReadOnly");
        public static readonly DependencyProperty WidthProperty = Dp.Reg<ColumnBase, double>("Width", double.NaN);
        public static readonly DependencyProperty VisibleIndexProperty = Dp.Reg<ColumnBase, int>("VisibleIndex", -1);
        public static readonly DependencyProperty EditSettingsProperty = Dp.Reg<ColumnBase, BaseEditSettings>("EditSettings");
        public static readonly DependencyProperty CellTemplateProperty = Dp.Reg<ColumnBase, DataTemplate>("CellTemplate");
        public static readonly DependencyProperty FixedProperty = Dp.Reg<ColumnBase, FixedStyle>("Fixed");
        public static readonly DependencyProperty AllowSortingProperty = Dp.Reg<ColumnBase, DefaultBoolean>("AllowSorting", DefaultBoolean.Default);
        public static readonly DependencyProperty SortOrderProperty = Dp.Reg<ColumnBase, ColumnSortOrder>("SortOrder");
        public static readonly DependencyProperty SortIndexProperty = Dp.Reg<ColumnBase, int>("SortIndex", -1);
        public static readonly DependencyProperty GroupIndexProperty = Dp.Reg<ColumnBase, int>("GroupIndex", -1);
        public static readonly DependencyProperty SortModeProperty = Dp.Reg<ColumnBase, ColumnSortMode>("SortMode");
        public static readonly DependencyProperty UnboundTypeProperty = Dp.Reg<ColumnBase, UnboundColumnType>("UnboundType");

        public string FieldName { get => (string)GetValue(FieldNameProperty); set => SetValue(FieldNameProperty, value); }
        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
        public DefaultBoolean AllowEditing { get => (DefaultBoolean)GetValue(AllowEditingProperty); set => SetValue(AllowEditingProperty, value); }
        public bool Visible { get => (bool)GetValue(VisibleProperty); set => SetValue(VisibleProperty, value); }
        public bool ReadOnly { get => (bool)GetValue(ReadOnlyProperty); set => SetValue(ReadOnlyProperty, value); }
        public double Width { get => (double)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
        public int VisibleIndex { get => (int)GetValue(VisibleIndexProperty); set => SetValue(VisibleIndexProperty, value); }
        public BaseEditSettings EditSettings { get => (BaseEditSettings)GetValue(EditSettingsProperty); set => SetValue(EditSettingsProperty, value); }
        public DataTemplate CellTemplate { get => (DataTemplate)GetValue(CellTemplateProperty); set => SetValue(CellTemplateProperty, value); }
        public FixedStyle Fixed { get => (FixedStyle)GetValue(FixedProperty); set => SetValue(FixedProperty, value); }
        public DefaultBoolean AllowSorting { get => (DefaultBoolean)GetValue(AllowSortingProperty); set => SetValue(AllowSortingProperty, value); }
        public ColumnSortOrder SortOrder { get => (ColumnSortOrder)GetValue(SortOrderProperty); set => SetValue(SortOrderProperty, value); }
        public int SortIndex { get => (int)GetValue(SortIndexProperty); set => SetValue(SortIndexProperty, value); }
        public int GroupIndex { get => (int)GetValue(GroupIndexProperty); set => SetValue(GroupIndexProperty, value); }
        public ColumnSortMode SortMode { get => (ColumnSortMode)GetValue(SortModeProperty); set => SetValue(SortModeProperty, value); }
        public UnboundColumnType UnboundType { get => (UnboundColumnType)GetValue(UnboundTypeProperty); set => SetValue(UnboundTypeProperty, value); }

        /// <summary>The grid that holds the column.</summary>
        public GridControl OwnerControl { get; internal set; }

        /// <summary>The header's text, or the field name when the header is not set.</summary>
        public string HeaderCaption => Header != null ? Convert.ToString(Header, CultureInfo.CurrentCulture) : FieldName;
    }

    public enum FixedStyle { None, Left, Right }

    public class GridColumn : ColumnBase
    {
    }

    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

        public GridColumn GetColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
    }

    [ContentProperty("Columns")]
    public class GridControlBand : FrameworkContentElement
    {
        public static readonly DependencyProperty HeaderProperty = Dp.Reg<GridControlBand, object>("Header");
        public static readonly DependencyProperty VisibleProperty = Dp.Reg<GridControlBand, bool>("Visible", true);

        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public bool Visible { get => (bool)GetValue(VisibleProperty); set => SetValue(VisibleProperty, value); }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
    }

    /// <summary>A summary over one field of every row (Sum, Count, Min, Max, Average), or Custom.</summary>
    public class GridSummaryItem : FrameworkContentElement
    {
        public static readonly DependencyProperty FieldNameProperty = Dp.Reg<GridSummaryItem, string>("FieldName");
        public static readonly DependencyProperty SummaryTypeProperty = Dp.Reg<GridSummaryItem, SummaryItemType>("SummaryType");
        public static readonly DependencyProperty DisplayFormatProperty = Dp.Reg<GridSummaryItem, string>("DisplayFormat");
        public static readonly DependencyProperty ShowInColumnProperty = Dp.Reg<GridSummaryItem, string>("ShowInColumn");

        public string FieldName { get => (string)GetValue(FieldNameProperty); set => SetValue(FieldNameProperty, value); }
        public SummaryItemType SummaryType { get => (SummaryItemType)GetValue(SummaryTypeProperty); set => SetValue(SummaryTypeProperty, value); }
        public string DisplayFormat { get => (string)GetValue(DisplayFormatProperty); set => SetValue(DisplayFormatProperty, value); }
        public string ShowInColumn { get => (string)GetValue(ShowInColumnProperty); set => SetValue(ShowInColumnProperty, value); }
    }

    public class GridSummaryItemCollection : ObservableCollection<GridSummaryItem>
    {
    }

    /// <summary>Base of the grid control: rows from ItemsSource, read by row handle and field name.</summary>
    public class DataControlBase : Control
    {
        public const int InvalidRowHandle = int.MinValue + 1;
        public const int NewItemRowHandle = int.MinValue + 2;
        public const int AutoFilterRowHandle = int.MinValue + 3;

        public static readonly DependencyProperty ItemsSourceProperty = Dp.Reg<DataControlBase, object>("ItemsSource", null, (d, e) => ((DataControlBase)d).OnItemsSourceChanged());
        public static readonly DependencyProperty SelectedItemProperty = Dp.TwoWay<DataControlBase, object>("SelectedItem");
        public static readonly DependencyProperty CurrentItemProperty = Dp.TwoWay<DataControlBase, object>("CurrentItem");
        public static readonly DependencyProperty CurrentColumnProperty = Dp.TwoWay<DataControlBase, GridColumn>("CurrentColumn");
        public static readonly DependencyProperty SelectionModeProperty = Dp.Reg<DataControlBase, MultiSelectMode>("SelectionMode");
        public static readonly DependencyProperty ShowBorderProperty = Dp.Reg<DataControlBase, bool>("ShowBorder", true);
        public static readonly DependencyProperty ShowLoadingPanelProperty = Dp.Reg<DataControlBase, bool>("ShowLoadingPanel");
        public static readonly DependencyProperty FilterStringProperty = Dp.Reg<DataControlBase, string>("FilterString");

        readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public object CurrentItem { get => GetValue(CurrentItemProperty); set => SetValue(CurrentItemProperty, value); }
        public GridColumn CurrentColumn { get => (GridColumn)GetValue(CurrentColumnProperty); set => SetValue(CurrentColumnProperty, value); }
        public MultiSelectMode SelectionMode { get => (MultiSelectMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public bool ShowBorder { get => (bool)GetValue(ShowBorderProperty); set => SetValue(ShowBorderProperty, value); }
        public bool ShowLoadingPanel { get => (bool)GetValue(ShowLoadingPanelProperty); set => SetValue(ShowLoadingPanelProperty, value); }
        public string FilterString { get => (string)GetValue(FilterStringProperty); set => SetValue(FilterStringProperty, value); }

        public IList SelectedItems => selectedItems;

        /// <summary>The rows, in the order of ItemsSource.</summary>
        protected internal IList Rows
        {
            get
            {
                var source = ItemsSource;
                if (source == null)
                    return new object[0];
                if (source is DataTable table)
                    return table.DefaultView;
                if (source is IList list)
                    return list;
                if (source is IListSource listSource)
                    return listSource.GetList();
                var copy = new ArrayList();
                if (source is IEnumerable enumerable)
                    foreach (var item in enumerable)
                        copy.Add(item);
                return copy;
            }
        }

        public int VisibleRowCount => Rows.Count;

        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < Rows.Count;

        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? Rows[rowHandle] : null;

        public int GetRowHandleByListIndex(int listIndex) => IsValidRowHandle(listIndex) ? listIndex : InvalidRowHandle;

        public int GetListIndexByRowHandle(int rowHandle) => IsValidRowHandle(rowHandle) ? rowHandle : -1;

        public int GetRowHandleByVisibleIndex(int visibleIndex) => GetRowHandleByListIndex(visibleIndex);

        public int[] GetSelectedRowHandles()
        {
            var rows = Rows;
            return selectedItems.Select(i => rows.IndexOf(i)).Where(i => i >= 0).ToArray();
        }

        /// <summary>The value of fieldName (a property or DataRowView column) in row.</summary>
        public static object GetFieldValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return null;
            if (row is DataRowView view)
                return view.Row.Table.Columns.Contains(fieldName) ? view[fieldName] : null;
            if (row is DataRow dataRow)
                return dataRow.Table.Columns.Contains(fieldName) ? dataRow[fieldName] : null;
            var property = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return property?.GetValue(row);
        }

        public static void SetFieldValue(object row, string fieldName, object value)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return;
            if (row is DataRowView view)
            {
                view[fieldName] = value ?? DBNull.Value;
                return;
            }
            if (row is DataRow dataRow)
            {
                dataRow[fieldName] = value ?? DBNull.Value;
                return;
            }
            var property = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            if (property == null || property.IsReadOnly)
                return;
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (value != null && !type.IsInstanceOfType(value))
                value = Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            property.SetValue(row, value);
        }

        public object GetCellValue(int rowHandle, string fieldName) => GetFieldValue(GetRow(rowHandle), fieldName);

        public object GetCellValue(int rowHandle, GridColumn column) => GetCellValue(rowHandle, column?.FieldName);

        public void SetCellValue(int rowHandle, string fieldName, object value) => SetFieldValue(GetRow(rowHandle), fieldName, value);

        public void SetCellValue(int rowHandle, GridColumn column, object value) => SetCellValue(rowHandle, column?.FieldName, value);

        public string GetCellDisplayText(int rowHandle, string fieldName)
        {
            var value = GetCellValue(rowHandle, fieldName);
            return value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public string GetCellDisplayText(int rowHandle, GridColumn column) => GetCellDisplayText(rowHandle, column?.FieldName);

        public void SelectAll()
        {
            selectedItems.Clear();
            foreach (var row in Rows)
                selectedItems.Add(row);
        }

        public void UnselectAll() => selectedItems.Clear();

        public void SelectItem(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row != null && !selectedItems.Contains(row))
                selectedItems.Add(row);
        }

        public void UnselectItem(int rowHandle) => selectedItems.Remove(GetRow(rowHandle));

        public virtual void RefreshData() { }

        protected virtual void OnItemsSourceChanged()
        {
            selectedItems.Clear();
        }
    }

    /// <summary>The grid: columns, bands and total summaries over the rows of ItemsSource.</summary>
    public class GridControl : DataControlBase
    {
        public static readonly DependencyProperty ViewProperty = Dp.Reg<GridControl, DataViewBase>("View", null, (d, e) => ((GridControl)d).OnViewChanged((DataViewBase)e.OldValue, (DataViewBase)e.NewValue));
        public static readonly DependencyProperty AutoGenerateColumnsProperty = Dp.Reg<GridControl, AutoGenerateColumnsMode>("AutoGenerateColumns");
        public static readonly DependencyProperty EnableSmartColumnsGenerationProperty = Dp.Reg<GridControl, bool>("EnableSmartColumnsGeneration");

        public GridControl()
        {
            Columns.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (GridColumn c in e.NewItems)
                        c.OwnerControl = this;
            };
        }

        public DataViewBase View { get => (DataViewBase)GetValue(ViewProperty); set => SetValue(ViewProperty, value); }
        public AutoGenerateColumnsMode AutoGenerateColumns { get => (AutoGenerateColumnsMode)GetValue(AutoGenerateColumnsProperty); set => SetValue(AutoGenerateColumnsProperty, value); }
        public bool EnableSmartColumnsGeneration { get => (bool)GetValue(EnableSmartColumnsGenerationProperty); set => SetValue(EnableSmartColumnsGenerationProperty, value); }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public ObservableCollection<GridControlBand> Bands { get; } = new ObservableCollection<GridControlBand>();
        public GridSummaryItemCollection TotalSummary { get; } = new GridSummaryItemCollection();
        public GridSummaryItemCollection GroupSummary { get; } = new GridSummaryItemCollection();

        public event RoutedEventHandler ColumnsPopulated;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CustomSummaryEventHandler CustomSummary;

        void OnViewChanged(DataViewBase oldView, DataViewBase newView)
        {
            if (oldView != null)
                oldView.DataControl = null;
            if (newView != null)
                newView.DataControl = this;
        }

        /// <summary>Adds a column for each field of the rows that no column shows yet (AddNew), or
        /// rebuilds the columns (RemoveOld), then raises ColumnsPopulated.</summary>
        public void PopulateColumns()
        {
            var rows = Rows;
            PropertyDescriptorCollection properties = null;
            if (rows is ITypedList typed)
                properties = typed.GetItemProperties(null);
            else if (rows.Count > 0 && rows[0] != null)
                properties = TypeDescriptor.GetProperties(rows[0]);
            if (properties == null)
                return;
            if (AutoGenerateColumns == AutoGenerateColumnsMode.RemoveOld)
                Columns.Clear();
            foreach (PropertyDescriptor p in properties)
            {
                if (Columns[p.Name] == null)
                    Columns.Add(new GridColumn { FieldName = p.Name, Header = p.DisplayName });
            }
            ColumnsPopulated?.Invoke(this, new RoutedEventArgs());
        }

        protected override void OnItemsSourceChanged()
        {
            base.OnItemsSourceChanged();
            if (AutoGenerateColumns != AutoGenerateColumnsMode.None && ItemsSource != null)
                PopulateColumns();
            if (View != null)
                View.FocusedRowHandle = VisibleRowCount > 0 ? 0 : InvalidRowHandle;
        }

        /// <summary>The text shown for a cell, after CustomColumnDisplayText.</summary>
        public string GetDisplayText(int rowHandle, GridColumn column)
        {
            var value = GetCellValue(rowHandle, column);
            var args = new CustomColumnDisplayTextEventArgs(column, rowHandle, rowHandle, value, GetCellDisplayText(rowHandle, column));
            CustomColumnDisplayText?.Invoke(this, args);
            return args.DisplayText;
        }

        /// <summary>Orders two rows by a column, through CustomColumnSort when a handler decides.</summary>
        public int CompareRows(GridColumn column, int rowHandle1, int rowHandle2)
        {
            var v1 = GetCellValue(rowHandle1, column);
            var v2 = GetCellValue(rowHandle2, column);
            var args = new CustomColumnSortEventArgs(column, rowHandle1, rowHandle2, v1, v2);
            CustomColumnSort?.Invoke(this, args);
            if (args.Handled && args.Result.HasValue)
                return args.Result.Value;
            return Comparer.Default.Compare(v1 == DBNull.Value ? null : v1, v2 == DBNull.Value ? null : v2);
        }

        /// <summary>Works out a total summary over every row.</summary>
        public object GetTotalSummaryValue(GridSummaryItem item)
        {
            var rows = Rows;
            if (item.SummaryType == SummaryItemType.Custom)
            {
                var start = new CustomSummaryEventArgs(item, CustomSummaryProcess.Start, InvalidRowHandle, null, null);
                CustomSummary?.Invoke(this, start);
                object total = start.TotalValue;
                for (int i = 0; i < rows.Count; i++)
                {
                    var calc = new CustomSummaryEventArgs(item, CustomSummaryProcess.Calculate, i, GetCellValue(i, item.FieldName), total);
                    CustomSummary?.Invoke(this, calc);
                    total = calc.TotalValue;
                }
                var finalize = new CustomSummaryEventArgs(item, CustomSummaryProcess.Finalize, InvalidRowHandle, null, total);
                CustomSummary?.Invoke(this, finalize);
                return finalize.TotalValue;
            }
            if (item.SummaryType == SummaryItemType.Count)
                return rows.Count;
            var values = Enumerable.Range(0, rows.Count).Select(i => GetCellValue(i, item.FieldName))
                .Where(v => v != null && v != DBNull.Value).Select(v => Convert.ToDecimal(v, CultureInfo.CurrentCulture)).ToList();
            switch (item.SummaryType)
            {
                case SummaryItemType.Sum: return values.Sum();
                case SummaryItemType.Min: return values.Count == 0 ? (object)null : values.Min();
                case SummaryItemType.Max: return values.Count == 0 ? (object)null : values.Max();
                case SummaryItemType.Average: return values.Count == 0 ? (object)null : values.Average();
                default: return null;
            }
        }
    }

    /// <summary>Base of the grid's views: the focused row and the events of the rows.</summary>
    public class DataViewBase : Control
    {
        public static readonly DependencyProperty FocusedRowHandleProperty = Dp.TwoWay<DataViewBase, int>("FocusedRowHandle", DataControlBase.InvalidRowHandle, (d, e) => ((DataViewBase)d).OnFocusedRowHandleChanged((int)e.OldValue, (int)e.NewValue));
        public static readonly DependencyProperty AllowEditingProperty = Dp.Reg<DataViewBase, bool>("AllowEditing", true);
        public static readonly DependencyProperty AllowSortingProperty = Dp.Reg<DataViewBase, bool>("AllowSorting", true);
        public static readonly DependencyProperty NavigationStyleProperty = Dp.Reg<DataViewBase, GridViewNavigationStyle>("NavigationStyle", GridViewNavigationStyle.Cell);
        public static readonly DependencyProperty ShowTotalSummaryProperty = Dp.Reg<DataViewBase, bool>("ShowTotalSummary");
        public static readonly DependencyProperty SearchColumnsProperty = Dp.Reg<DataViewBase, string>("SearchColumns");
        public static readonly DependencyProperty SearchStringProperty = Dp.Reg<DataViewBase, string>("SearchString");
        public static readonly DependencyProperty CellValueChangedCommitTriggerProperty = Dp.Reg<DataViewBase, EditValueChangedCommitTrigger>("CellValueChangedCommitTrigger");
        public static readonly DependencyProperty HorizontalScrollbarVisibilityProperty = Dp.Reg<DataViewBase, ScrollBarVisibility>("HorizontalScrollbarVisibility", ScrollBarVisibility.Auto);
        public static readonly DependencyProperty VerticalScrollbarVisibilityProperty = Dp.Reg<DataViewBase, ScrollBarVisibility>("VerticalScrollbarVisibility", ScrollBarVisibility.Auto);
        public static readonly DependencyProperty FocusedRowProperty = Dp.TwoWay<DataViewBase, object>("FocusedRow");

        public int FocusedRowHandle { get => (int)GetValue(FocusedRowHandleProperty); set => SetValue(FocusedRowHandleProperty, value); }
        public bool AllowEditing { get => (bool)GetValue(AllowEditingProperty); set => SetValue(AllowEditingProperty, value); }
        public bool AllowSorting { get => (bool)GetValue(AllowSortingProperty); set => SetValue(AllowSortingProperty, value); }
        public GridViewNavigationStyle NavigationStyle { get => (GridViewNavigationStyle)GetValue(NavigationStyleProperty); set => SetValue(NavigationStyleProperty, value); }
        public bool ShowTotalSummary { get => (bool)GetValue(ShowTotalSummaryProperty); set => SetValue(ShowTotalSummaryProperty, value); }
        public string SearchColumns { get => (string)GetValue(SearchColumnsProperty); set => SetValue(SearchColumnsProperty, value); }
        public string SearchString { get => (string)GetValue(SearchStringProperty); set => SetValue(SearchStringProperty, value); }
        public EditValueChangedCommitTrigger CellValueChangedCommitTrigger { get => (EditValueChangedCommitTrigger)GetValue(CellValueChangedCommitTriggerProperty); set => SetValue(CellValueChangedCommitTriggerProperty, value); }
        public ScrollBarVisibility HorizontalScrollbarVisibility { get => (ScrollBarVisibility)GetValue(HorizontalScrollbarVisibilityProperty); set => SetValue(HorizontalScrollbarVisibilityProperty, value); }
        public ScrollBarVisibility VerticalScrollbarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollbarVisibilityProperty); set => SetValue(VerticalScrollbarVisibilityProperty, value); }
        public object FocusedRow { get => GetValue(FocusedRowProperty); set => SetValue(FocusedRowProperty, value); }

        /// <summary>The grid the view belongs to.</summary>
        public GridControl DataControl { get; internal set; }

        public GridControl Grid => DataControl;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        void OnFocusedRowHandleChanged(int oldHandle, int newHandle)
        {
            var grid = DataControl;
            var oldRow = grid?.GetRow(oldHandle);
            var newRow = grid?.GetRow(newHandle);
            FocusedRow = newRow;
            if (grid != null)
            {
                grid.CurrentItem = newRow;
                grid.SelectedItem = newRow;
            }
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(oldRow, newRow));
        }

        public object GetFocusedRow() => DataControl?.GetRow(FocusedRowHandle);

        public void MoveFirstRow() => MoveTo(0);

        public void MoveLastRow() => MoveTo((DataControl?.VisibleRowCount ?? 0) - 1);

        public void MoveNextRow() => MoveTo(FocusedRowHandle + 1);

        public void MovePrevRow() => MoveTo(FocusedRowHandle - 1);

        void MoveTo(int rowHandle)
        {
            if (DataControl != null && DataControl.IsValidRowHandle(rowHandle))
                FocusedRowHandle = rowHandle;
        }

        public virtual void CommitEditing() { }

        public virtual void ShowEditor() { }
    }

    /// <summary>The table view: rows and columns, with editing, deleting and new rows.</summary>
    public class GridViewBase : DataViewBase
    {
        public static readonly DependencyProperty ShowGroupPanelProperty = Dp.Reg<GridViewBase, bool>("ShowGroupPanel", true);
        public static readonly DependencyProperty GroupSummaryDisplayModeProperty = Dp.Reg<GridViewBase, GridGroupSummaryDisplayMode>("GroupSummaryDisplayMode");

        public bool ShowGroupPanel { get => (bool)GetValue(ShowGroupPanelProperty); set => SetValue(ShowGroupPanelProperty, value); }
        public GridGroupSummaryDisplayMode GroupSummaryDisplayMode { get => (GridGroupSummaryDisplayMode)GetValue(GroupSummaryDisplayModeProperty); set => SetValue(GroupSummaryDisplayModeProperty, value); }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event ShowingEditorEventHandler ShowingEditor;
        public event EditorEventHandler ShownEditor;

        /// <summary>Writes an edited value into a cell: raises CellValueChanging, stores the value,
        /// then raises CellValueChanged.</summary>
        public void SetCellValueByEditor(int rowHandle, GridColumn column, object value)
        {
            var grid = DataControl;
            if (grid == null)
                return;
            var old = grid.GetCellValue(rowHandle, column);
            var row = grid.GetRow(rowHandle);
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value, old, row));
            grid.SetCellValue(rowHandle, column, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value, old, row));
        }

        /// <summary>Asks the handlers whether the focused cell may be edited.</summary>
        public bool CanShowEditor(int rowHandle, GridColumn column)
        {
            if (!AllowEditing || column == null || column.ReadOnly || column.AllowEditing == DefaultBoolean.False)
                return false;
            var args = new ShowingEditorEventArgs(rowHandle, column, DataControl?.GetCellValue(rowHandle, column));
            ShowingEditor?.Invoke(this, args);
            return !args.Cancel;
        }

        public override void ShowEditor()
        {
            var column = DataControl?.CurrentColumn;
            if (CanShowEditor(FocusedRowHandle, column))
                ShownEditor?.Invoke(this, new EditorEventArgs(FocusedRowHandle, column, null));
        }

        /// <summary>Removes a row from a list or table source.</summary>
        public void DeleteRow(int rowHandle)
        {
            var grid = DataControl;
            var row = grid?.GetRow(rowHandle);
            if (row == null)
                return;
            if (row is DataRowView view)
                view.Delete();
            else
                grid.Rows.Remove(row);
            if (FocusedRowHandle >= grid.VisibleRowCount)
                FocusedRowHandle = grid.VisibleRowCount - 1;
        }

        /// <summary>Adds a new row to a list or table source and focuses it.</summary>
        public void AddNewRow()
        {
            var grid = DataControl;
            if (grid == null)
                return;
            var rows = grid.Rows;
            if (rows is DataView view)
                view.AddNew().EndEdit();
            else if (rows is IBindingList binding && binding.AllowNew)
                binding.AddNew();
            else
            {
                var type = rows.GetType().IsGenericType ? rows.GetType().GetGenericArguments()[0] : null;
                if (type == null)
                    return;
                rows.Add(Activator.CreateInstance(type));
            }
            FocusedRowHandle = grid.VisibleRowCount - 1;
        }
    }

    [ContentProperty("RowCellMenuCustomizations")]
    public class TableView : GridViewBase
    {
        public static readonly DependencyProperty AutoWidthProperty = Dp.Reg<TableView, bool>("AutoWidth");
        public static readonly DependencyProperty IndicatorWidthProperty = Dp.Reg<TableView, double>("IndicatorWidth", 17d);
        public static readonly DependencyProperty ShowFooterProperty = Dp.Reg<TableView, bool>("ShowFooter");

        public bool AutoWidth { get => (bool)GetValue(AutoWidthProperty); set => SetValue(AutoWidthProperty, value); }
        public double IndicatorWidth { get => (double)GetValue(IndicatorWidthProperty); set => SetValue(IndicatorWidthProperty, value); }
        public bool ShowFooter { get => (bool)GetValue(ShowFooterProperty); set => SetValue(ShowFooterProperty, value); }

        /// <summary>The items added to a cell's context menu.</summary>
        public ObservableCollection<object> RowCellMenuCustomizations { get; } = new ObservableCollection<object>();

        public event RowDoubleClickEventHandler RowDoubleClick;

        protected override void OnMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            RowDoubleClick?.Invoke(this, new RowDoubleClickEventArgs(FocusedRowHandle, this));
        }
    }
}
