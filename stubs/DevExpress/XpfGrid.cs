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

    public delegate void RowDoubleClickEventHandler(object sender, RowDoubleClickEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void ShowingEditorEventHandler(object sender, ShowingEditorEventArgs e);
    public delegate void EditorEventHandler(object sender, EditorEventArgs e);
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public delegate void CurrentColumnChangedEventHandler(object sender, CurrentColumnChangedEventArgs e);

    public class CurrentColumnChangedEventArgs : RoutedEventArgs
    {
        public CurrentColumnChangedEventArgs(GridColumn oldColumn, GridColumn newColumn)
        {
            OldColumn = oldColumn;
            NewColumn = newColumn;
        }

        public GridColumn OldColumn { get; }
        public GridColumn NewColumn { get; }
    }

    public enum UseLightweightTemplates { None, Row, Cell, All }

    /// <summary>What the column chooser remembers; the default state holds nothing.</summary>
    public interface IColumnChooserState
    {
    }

    public class DefaultColumnChooserState : IColumnChooserState
    {
    }

    /// <summary>The data of one row as the view shows it.</summary>
    public class RowData
    {
        public RowData(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        public int RowHandle { get; }
        public object Row { get; }
    }

    public class RowDoubleClickEventArgs : RoutedEventArgs
    {
        public RowDoubleClickEventArgs(int rowHandle, GridColumn column, DataViewBase source)
        {
            HitInfo = new TableViewHitInfo(rowHandle, column);
            Source = source;
        }

        public TableViewHitInfo HitInfo { get; }
        public new DataViewBase Source { get; }
    }

    public class TableViewHitInfo
    {
        public TableViewHitInfo(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    /// <summary>Base of the event arguments that concern one row.</summary>
    public class RowEventArgs : RoutedEventArgs
    {
        public RowEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        public int RowHandle { get; }
        public object Row { get; }
    }

    public class CellValueChangedEventArgs : RowEventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value, object oldValue, object row)
            : base(rowHandle, row)
        {
            Column = column;
            Value = value;
            OldValue = oldValue;
        }

        public GridColumn Column { get; }
        public object Value { get; }
        public object OldValue { get; }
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
        public ShowingEditorEventArgs(int rowHandle, GridColumn column, object value, object row)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
            Row = row;
        }

        public int RowHandle { get; }
        public object Row { get; }
        public GridColumn Column { get; }
        public object Value { get; }
        public bool Cancel { get; set; }
    }

    public class EditorEventArgs : RoutedEventArgs
    {
        public EditorEventArgs(int rowHandle, GridColumn column, DevExpress.Xpf.Editors.BaseEdit editor, object row = null)
        {
            Row = row;
            RowHandle = rowHandle;
            Column = column;
            Editor = editor;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public DevExpress.Xpf.Editors.BaseEdit Editor { get; }
        public object Row { get; }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int rowHandle, int listSourceIndex, object value, string displayText, object row)
        {
            Row = row;
            Column = column;
            RowHandle = rowHandle;
            ListSourceIndex = listSourceIndex;
            Value = value;
            DisplayText = displayText;
        }

        public object Row { get; }
        public GridColumn Column { get; }
        public int RowHandle { get; }
        public int ListSourceIndex { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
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

    /// <summary>Base of the grid's columns: the field a column shows and how it is edited.</summary>
    public class ColumnBase : FrameworkContentElement
    {
        public static readonly DependencyProperty FieldNameProperty = Dp.Reg<ColumnBase, string>("FieldName");
        public static readonly DependencyProperty HeaderProperty = Dp.Reg<ColumnBase, object>("Header");
        public static readonly DependencyProperty HeaderTemplateProperty = Dp.Reg<ColumnBase, DataTemplate>("HeaderTemplate");
        public static readonly DependencyProperty AllowEditingProperty = Dp.Reg<ColumnBase, DefaultBoolean>("AllowEditing", DefaultBoolean.Default);
        public static readonly DependencyProperty VisibleProperty = Dp.Reg<ColumnBase, bool>("Visible", true);
        public static readonly DependencyProperty ReadOnlyProperty = Dp.Reg<ColumnBase, bool>("ReadOnly");
        public static readonly DependencyProperty WidthProperty = Dp.Reg<ColumnBase, GridColumnWidth>("Width", new GridColumnWidth(double.NaN));
        public static readonly DependencyProperty DisplayTemplateProperty = Dp.Reg<ColumnBase, ControlTemplate>("DisplayTemplate");
        public static readonly DependencyProperty TabStopProperty = Dp.Reg<ColumnBase, bool>("TabStop", true);
        public static readonly DependencyProperty VisibleIndexProperty = Dp.Reg<ColumnBase, int>("VisibleIndex", -1);
        public static readonly DependencyProperty EditSettingsProperty = Dp.Reg<ColumnBase, BaseEditSettings>("EditSettings");
        public static readonly DependencyProperty CellTemplateProperty = Dp.Reg<ColumnBase, DataTemplate>("CellTemplate");
        public static readonly DependencyProperty AllowSortingProperty = Dp.Reg<ColumnBase, DefaultBoolean>("AllowSorting", DefaultBoolean.Default);

        public string FieldName { get => (string)GetValue(FieldNameProperty); set => SetValue(FieldNameProperty, value); }
        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
        public DefaultBoolean AllowEditing { get => (DefaultBoolean)GetValue(AllowEditingProperty); set => SetValue(AllowEditingProperty, value); }
        public bool Visible { get => (bool)GetValue(VisibleProperty); set => SetValue(VisibleProperty, value); }
        public bool ReadOnly { get => (bool)GetValue(ReadOnlyProperty); set => SetValue(ReadOnlyProperty, value); }
        public GridColumnWidth Width { get => (GridColumnWidth)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
        public ControlTemplate DisplayTemplate { get => (ControlTemplate)GetValue(DisplayTemplateProperty); set => SetValue(DisplayTemplateProperty, value); }
        public bool TabStop { get => (bool)GetValue(TabStopProperty); set => SetValue(TabStopProperty, value); }

        /// <summary>The type of the column's field in the grid's rows (object when unknown).</summary>
        public Type FieldType
        {
            get
            {
                var grid = OwnerControl;
                var rows = grid?.Rows;
                if (rows is ITypedList typed)
                {
                    var p = typed.GetItemProperties(null).Find(FieldName ?? string.Empty, true);
                    if (p != null)
                        return p.PropertyType;
                }
                if (rows != null && rows.Count > 0 && rows[0] != null)
                {
                    var p = TypeDescriptor.GetProperties(rows[0]).Find(FieldName ?? string.Empty, true);
                    if (p != null)
                        return p.PropertyType;
                }
                return typeof(object);
            }
        }
        public int VisibleIndex { get => (int)GetValue(VisibleIndexProperty); set => SetValue(VisibleIndexProperty, value); }
        public BaseEditSettings EditSettings { get => (BaseEditSettings)GetValue(EditSettingsProperty); set => SetValue(EditSettingsProperty, value); }
        public DataTemplate CellTemplate { get => (DataTemplate)GetValue(CellTemplateProperty); set => SetValue(CellTemplateProperty, value); }
        public DefaultBoolean AllowSorting { get => (DefaultBoolean)GetValue(AllowSortingProperty); set => SetValue(AllowSortingProperty, value); }

        /// <summary>The grid that holds the column.</summary>
        public GridControl OwnerControl { get; internal set; }

        /// <summary>The header's text, or the field name when the header is not set.</summary>
        public string HeaderCaption => Header != null ? Convert.ToString(Header, CultureInfo.CurrentCulture) : FieldName;
    }


    /// <summary>A column width: a number of pixels, or "*" for a share of the free space.</summary>
    [TypeConverter(typeof(GridColumnWidthConverter))]
    public struct GridColumnWidth
    {
        public GridColumnWidth(double value, bool isStar = false)
        {
            Value = value;
            IsStar = isStar;
        }

        public double Value { get; }
        public bool IsStar { get; }

        public static implicit operator GridColumnWidth(double value) => new GridColumnWidth(value);
        public static implicit operator double(GridColumnWidth width) => width.Value;

        public override string ToString() => IsStar ? (Value == 1 ? "*" : Value.ToString(CultureInfo.InvariantCulture) + "*") : Value.ToString(CultureInfo.InvariantCulture);
    }

    public class GridColumnWidthConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string s)
            {
                s = s.Trim();
                if (s.EndsWith("*"))
                {
                    var n = s.TrimEnd('*');
                    return new GridColumnWidth(n.Length == 0 ? 1 : double.Parse(n, CultureInfo.InvariantCulture), true);
                }
                return new GridColumnWidth(s.Equals("Auto", StringComparison.OrdinalIgnoreCase) ? double.NaN : double.Parse(s, CultureInfo.InvariantCulture));
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    public class GridColumn : ColumnBase
    {
    }

    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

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
    public class SummaryItemBase : FrameworkContentElement
    {
        public static readonly DependencyProperty FieldNameProperty = Dp.Reg<SummaryItemBase, string>("FieldName");
        public static readonly DependencyProperty SummaryTypeProperty = Dp.Reg<SummaryItemBase, SummaryItemType>("SummaryType");
        public static readonly DependencyProperty DisplayFormatProperty = Dp.Reg<SummaryItemBase, string>("DisplayFormat");

        public string FieldName { get => (string)GetValue(FieldNameProperty); set => SetValue(FieldNameProperty, value); }
        public SummaryItemType SummaryType { get => (SummaryItemType)GetValue(SummaryTypeProperty); set => SetValue(SummaryTypeProperty, value); }
        public string DisplayFormat { get => (string)GetValue(DisplayFormatProperty); set => SetValue(DisplayFormatProperty, value); }
    }

    public class GridSummaryItem : SummaryItemBase
    {
    }

    public class GridSummaryItemCollection : ObservableCollection<GridSummaryItem>
    {
    }

    /// <summary>Base of the grid control: rows from ItemsSource, read by row handle and field name.</summary>
    public class DataControlBase : Control
    {
        public const int InvalidRowHandle = int.MinValue + 1;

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

        /// <summary>Lets a grid be measured with infinite size (all rows at once); the stand-in only keeps the value.</summary>
        public static bool AllowInfiniteGridSize { get; set; }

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

        /// <summary>
        /// Counts every source row, because this stub applies no FilterString and builds no groups.
        /// In DevExpress the count leaves out rows the filter hides.
        /// </summary>
        public int VisibleRowCount => Rows.Count;

        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < Rows.Count;

        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? Rows[rowHandle] : null;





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





        /// <summary>
        /// Empty in this stub, so nothing is re-read or redrawn. DevExpress reloads the rows from
        /// the source when this is called.
        /// </summary>
        public virtual void RefreshData() { }

        /// <summary>Drops the filter when it concerns the column of fieldName.</summary>
        public void ClearColumnFilter(string fieldName)
        {
            // This drops the whole FilterString whenever it names the field, so conditions on
            // other columns go too. DevExpress removes only that column's condition.
            if (!string.IsNullOrEmpty(FilterString) && FilterString.Contains("[" + fieldName + "]"))
                FilterString = null;
        }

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

        public event RoutedEventHandler ColumnsPopulated;
        public event CurrentColumnChangedEventHandler CurrentColumnChanged;

        static GridControl()
        {
            CurrentColumnProperty.OverrideMetadata(typeof(GridControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((GridControl)d).CurrentColumnChanged?.Invoke(d, new CurrentColumnChangedEventArgs((GridColumn)e.OldValue, (GridColumn)e.NewValue))));
        }

        int FocusedRowHandle => View?.FocusedRowHandle ?? InvalidRowHandle;

        /// <summary>The value of the focused cell.</summary>
        public object CurrentCellValue
        {
            get => CurrentColumn == null ? null : GetCellValue(FocusedRowHandle, CurrentColumn);
            set
            {
                if (CurrentColumn != null)
                    SetCellValue(FocusedRowHandle, CurrentColumn, value);
            }
        }

        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        public void SetFocusedRowCellValue(string fieldName, object value) => SetCellValue(FocusedRowHandle, fieldName, value);

        public void SetFocusedRowCellValue(GridColumn column, object value) => SetCellValue(FocusedRowHandle, column, value);
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        /// <summary>
        /// This stub never sorts or summarises, so CustomColumnSort and CustomSummary are never
        /// raised. DevExpress raises them while sorting a column set to custom sorting and while
        /// computing Custom summary items.
        /// </summary>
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
            var args = new CustomColumnDisplayTextEventArgs(column, rowHandle, rowHandle, value, GetCellDisplayText(rowHandle, column), GetRow(rowHandle));
            CustomColumnDisplayText?.Invoke(this, args);
            return args.DisplayText;
        }

        /// <summary>Writes the columns' layout (field, visibility, order, width) to stream as XML.</summary>
        public void SaveLayoutToStream(System.IO.Stream stream)
        {
            var settings = new System.Xml.XmlWriterSettings { Indent = true, CloseOutput = false };
            using (var writer = System.Xml.XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("Layout");
                foreach (var c in Columns)
                {
                    writer.WriteStartElement("Column");
                    writer.WriteAttributeString("FieldName", c.FieldName ?? string.Empty);
                    writer.WriteAttributeString("Visible", c.Visible ? "true" : "false");
                    writer.WriteAttributeString("VisibleIndex", c.VisibleIndex.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Width", c.Width.Value.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>Applies a layout written by SaveLayoutToStream to the columns of the same fields.</summary>
        public void RestoreLayoutFromStream(System.IO.Stream stream)
        {
            var doc = System.Xml.Linq.XDocument.Load(stream);
            foreach (var e in doc.Root.Elements("Column"))
            {
                var column = Columns[(string)e.Attribute("FieldName")];
                if (column == null)
                    continue;
                column.Visible = (bool)e.Attribute("Visible");
                column.VisibleIndex = (int)e.Attribute("VisibleIndex");
                column.Width = double.Parse((string)e.Attribute("Width"), CultureInfo.InvariantCulture);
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
        public EditValueChangedCommitTrigger CellValueChangedCommitTrigger { get => (EditValueChangedCommitTrigger)GetValue(CellValueChangedCommitTriggerProperty); set => SetValue(CellValueChangedCommitTriggerProperty, value); }
        public ScrollBarVisibility HorizontalScrollbarVisibility { get => (ScrollBarVisibility)GetValue(HorizontalScrollbarVisibilityProperty); set => SetValue(HorizontalScrollbarVisibilityProperty, value); }
        public ScrollBarVisibility VerticalScrollbarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollbarVisibilityProperty); set => SetValue(VerticalScrollbarVisibilityProperty, value); }
        public object FocusedRow { get => GetValue(FocusedRowProperty); set => SetValue(FocusedRowProperty, value); }

        /// <summary>The grid the view belongs to.</summary>
        public GridControl DataControl { get; internal set; }

        public GridControl Grid => DataControl;

        public object ValidationError { get; protected set; }

        public IColumnChooserState ColumnChooserState { get; set; }

        public RowData FocusedRowData => new RowData(FocusedRowHandle, GetFocusedRow());

        /// <summary>The visible columns in the order they are shown.</summary>
        public IList<GridColumn> VisibleColumns =>
            DataControl == null ? new List<GridColumn>() :
            DataControl.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList();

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

        /// <summary>Ends the cell edit under way; false when the value was refused.</summary>
        public virtual bool CommitEditing() => ValidationError == null;

        public virtual void ShowEditor() { }
    }

    /// <summary>The table view: rows and columns, with editing, deleting and new rows.</summary>
    public class GridViewBase : DataViewBase
    {
        public static readonly DependencyProperty ShowGroupPanelProperty = Dp.Reg<GridViewBase, bool>("ShowGroupPanel", true);
        public static readonly DependencyProperty GroupSummaryDisplayModeProperty = Dp.Reg<GridViewBase, GridGroupSummaryDisplayMode>("GroupSummaryDisplayMode");

        public bool ShowGroupPanel { get => (bool)GetValue(ShowGroupPanelProperty); set => SetValue(ShowGroupPanelProperty, value); }
        public GridGroupSummaryDisplayMode GroupSummaryDisplayMode { get => (GridGroupSummaryDisplayMode)GetValue(GroupSummaryDisplayModeProperty); set => SetValue(GroupSummaryDisplayModeProperty, value); }

        /// <summary>
        /// This stub never raises CellValueChanged or CellValueChanging, not even through
        /// SetCellValue. DevExpress raises them for values edited in the grid's cell editors.
        /// </summary>
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event ShowingEditorEventHandler ShowingEditor;
        public event EditorEventHandler ShownEditor;

        /// <summary>Asks the handlers whether the focused cell may be edited.</summary>
        public bool CanShowEditor(int rowHandle, GridColumn column)
        {
            if (!AllowEditing || column == null || column.ReadOnly || column.AllowEditing == DefaultBoolean.False)
                return false;
            var args = new ShowingEditorEventArgs(rowHandle, column, DataControl?.GetCellValue(rowHandle, column), DataControl?.GetRow(rowHandle));
            ShowingEditor?.Invoke(this, args);
            return !args.Cancel;
        }

        public override void ShowEditor()
        {
            var column = DataControl?.CurrentColumn;
            if (CanShowEditor(FocusedRowHandle, column))
                ShownEditor?.Invoke(this, new EditorEventArgs(FocusedRowHandle, column, null, GetFocusedRow()));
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
        public static readonly DependencyProperty ShowAutoFilterRowProperty = Dp.Reg<TableView, bool>("ShowAutoFilterRow");
        public static readonly DependencyProperty UseLightweightTemplatesProperty = Dp.Reg<TableView, UseLightweightTemplates>("UseLightweightTemplates", UseLightweightTemplates.All);
        public static readonly DependencyProperty DataRowTemplateProperty = Dp.Reg<TableView, DataTemplate>("DataRowTemplate");
        public static readonly DependencyProperty RowIndicatorContentTemplateProperty = Dp.Reg<TableView, DataTemplate>("RowIndicatorContentTemplate");

        public bool AutoWidth { get => (bool)GetValue(AutoWidthProperty); set => SetValue(AutoWidthProperty, value); }
        public double IndicatorWidth { get => (double)GetValue(IndicatorWidthProperty); set => SetValue(IndicatorWidthProperty, value); }
        public bool ShowFooter { get => (bool)GetValue(ShowFooterProperty); set => SetValue(ShowFooterProperty, value); }
        public bool ShowAutoFilterRow { get => (bool)GetValue(ShowAutoFilterRowProperty); set => SetValue(ShowAutoFilterRowProperty, value); }
        public UseLightweightTemplates UseLightweightTemplates { get => (UseLightweightTemplates)GetValue(UseLightweightTemplatesProperty); set => SetValue(UseLightweightTemplatesProperty, value); }
        public DataTemplate DataRowTemplate { get => (DataTemplate)GetValue(DataRowTemplateProperty); set => SetValue(DataRowTemplateProperty, value); }
        public DataTemplate RowIndicatorContentTemplate { get => (DataTemplate)GetValue(RowIndicatorContentTemplateProperty); set => SetValue(RowIndicatorContentTemplateProperty, value); }

        /// <summary>The items added to a cell's context menu.</summary>
        public ObservableCollection<object> RowCellMenuCustomizations { get; } = new ObservableCollection<object>();

        public event RowDoubleClickEventHandler RowDoubleClick;

        protected override void OnMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // The hit info is built from the focused row and the current column, not from the
            // point under the mouse as in DevExpress. A double click on a header or on empty space
            // is therefore still reported as a click on the focused row.
            RowDoubleClick?.Invoke(this, new RowDoubleClickEventArgs(FocusedRowHandle, DataControl?.CurrentColumn, this));
        }
    }
}
