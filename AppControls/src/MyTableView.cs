using System;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace AppControls
{
    /// <summary>
    /// The application's grid view. It carries the report it belongs to (ReportCode, the client and
    /// dates of the report), the name of the saved layout in use (LoadedLayout), a copy of the rows
    /// taken when editing starts (TempSource), and forwards the grid's rows and columns.
    /// The shell hands in how layouts are loaded (GetDefualtStream) and saved (ShowDialogue).
    /// </summary>
    public class MyTableView : TableView
    {
        /// <summary>Loads the saved layout of a view: view, report code (folder), layout name.</summary>
        public static Action<MyTableView, string, string> GetDefualtStream;

        /// <summary>Opens the dialog that saves the layout of a view.</summary>
        public static Action<MyTableView> ShowDialogue;

        public static readonly DependencyProperty ClientCodeProperty = Reg("ClientCode");
        public static readonly DependencyProperty ClientNameProperty = Reg("ClientName");
        public static readonly DependencyProperty RptStartDateProperty = Reg("RptStartDate");
        public static readonly DependencyProperty RptEndDateProperty = Reg("RptEndDate");
        public static readonly DependencyProperty ExGroupFilterControlProperty =
            DependencyProperty.Register("ExGroupFilterControl", typeof(object), typeof(MyTableView), new PropertyMetadata(null));
        public static readonly DependencyProperty SelectionBoxVisibleProperty =
            DependencyProperty.Register("SelectionBoxVisible", typeof(bool), typeof(MyTableView), new PropertyMetadata(false));

        static DependencyProperty Reg(string name)
        {
            return DependencyProperty.Register(name, typeof(string), typeof(MyTableView), new PropertyMetadata(null));
        }

        public string ClientCode { get { return (string)GetValue(ClientCodeProperty); } set { SetValue(ClientCodeProperty, value); } }
        public string ClientName { get { return (string)GetValue(ClientNameProperty); } set { SetValue(ClientNameProperty, value); } }
        public string RptStartDate { get { return (string)GetValue(RptStartDateProperty); } set { SetValue(RptStartDateProperty, value); } }
        public string RptEndDate { get { return (string)GetValue(RptEndDateProperty); } set { SetValue(RptEndDateProperty, value); } }

        /// <summary>The control whose grouping and filter the view follows.</summary>
        public object ExGroupFilterControl { get { return GetValue(ExGroupFilterControlProperty); } set { SetValue(ExGroupFilterControlProperty, value); } }

        /// <summary>Whether the selection check box column is shown.</summary>
        public bool SelectionBoxVisible { get { return (bool)GetValue(SelectionBoxVisibleProperty); } set { SetValue(SelectionBoxVisibleProperty, value); } }

        /// <summary>The report whose layouts the view uses.</summary>
        public string ReportCode { get; set; }

        /// <summary>The name of the saved layout in use.</summary>
        public string LoadedLayout { get; set; }

        /// <summary>The rows as they were when editing began (serialized), or null.</summary>
        public byte[] TempSource { get; set; }

        public object ItemsSource
        {
            get { return Grid?.ItemsSource; }
            set { if (Grid != null) Grid.ItemsSource = value; }
        }

        public GridColumnCollection Columns => Grid?.Columns;

        public object SelectedItem => Grid?.SelectedItem;

        public object CurrentItem => Grid?.CurrentItem;

        public bool IsValidRowHandle(int rowHandle) => Grid != null && Grid.IsValidRowHandle(rowHandle);

        /// <summary>Loads the view's saved layout through GetDefualtStream.</summary>
        public void getDefaultStream()
        {
            GetDefualtStream?.Invoke(this, ReportCode, LoadedLayout);
        }

        /// <summary>Lets the user edit the rows.</summary>
        public void BeginEditExtended()
        {
            AllowEditing = true;
        }

        /// <summary>Ends editing without keeping the edits (the caller restores TempSource).</summary>
        public void CancelEditExtended()
        {
            AllowEditing = false;
        }
    }
}
