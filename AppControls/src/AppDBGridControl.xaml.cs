/*
 * Defines the event argument types that carry data between the grid control and its handlers:
 * report generation with a header, a DevExpress printable link and Excel column settings; toggling
 * a column's select check box; Excel export settings; and search-panel row, open and close
 * notices. Each type is a plain holder filled by its constructor, with every property writable
 * afterwards, so a handler can change values in place. The types share no state and need no call
 * order.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;

namespace AppControls
{
    public class GridReportGenerationArgs : EventArgs
    {
        private object mCustomHeader;
        private List<ExcelColumnSettings> mExcelColumnSettings;
        private PrintableControlLink mPrintableControlLink;

        #region Customer Constructor

        /// <summary>
        /// The header arrives as a string but is stored as object. The column settings start as an
        /// empty list, so handlers can add entries without a null check.
        /// </summary>
        public GridReportGenerationArgs(string vCustomHeader, PrintableControlLink vPrintableControlLink)
        {
            CustomHeader = vCustomHeader;
            PrintableControlLink = vPrintableControlLink;
            ExcelColumnSettings = new List<ExcelColumnSettings>();
        }

        #endregion

        #region Customer Properties

        public object CustomHeader
        {
            get { return mCustomHeader; }
            set { mCustomHeader = value; }
        }

        public List<ExcelColumnSettings> ExcelColumnSettings
        {
            get => mExcelColumnSettings;
            set => mExcelColumnSettings = value;
        }

        public PrintableControlLink PrintableControlLink
        {
            get => mPrintableControlLink;
            set => mPrintableControlLink = value;
        }

        #endregion
    }

    /// <summary>
    /// Handled is not set by the constructor, so it starts false until a handler sets it.
    /// </summary>
    public class GridSelectCheckBoxArgs : EventArgs
    {
        private bool mIsChecked;
        /// <summary>
        /// Holds the column object itself, exposed as Column, not a name string.
        /// </summary>
        private GridColumn mColumnName;
        private bool mHandled;

        public GridSelectCheckBoxArgs(bool vIsChecked, GridColumn vColumnName)
        {
            IsChecked = vIsChecked;
            Column = vColumnName;
        }

        public bool Handled
        {
            get => mHandled;
            set => mHandled = value;
        }

        public bool IsChecked
        {
            get { return mIsChecked; }
            set { mIsChecked = value; }
        }

        public GridColumn Column
        {
            get { return mColumnName; }
            set { mColumnName = value; }
        }

       
    }

    /// <summary>
    ///     Class to pass Export Excel Setting to view.
    /// </summary>
    public class ExcelSettingArgs : EventArgs
    {
        private ExcelSettings mExcelSettings;

        public ExcelSettingArgs(ExcelSettings vExcelSettings)
        {
            ExcelSettings = vExcelSettings;
        }

        public ExcelSettings ExcelSettings
        {
            get { return mExcelSettings; }
            set { mExcelSettings = value; }
        }
    }

    public class RowSearchedArgs : EventArgs
    {
        /// <summary>
        /// Parameters share the property names, so the this prefix is needed to assign the
        /// properties instead of the parameters.
        /// </summary>
        public RowSearchedArgs(object GridSelectedItem, object ItemSource, object Identity)
        {
            this.GridSelectedItem = GridSelectedItem;
            this.Identity = Identity;
            this.ItemSource = ItemSource;
        }

        public object GridSelectedItem { get; set; }
        public object ItemSource { get; set; }
        public object Identity { get; set; }
    }

    /// <summary>
    /// Adds no members, so it carries the same selected item, source and identity values and can be
    /// passed wherever RowSearchedArgs is expected.
    /// </summary>
    public class SearchPanelClosedArgs : RowSearchedArgs
    {
        public SearchPanelClosedArgs(object GridSelectedItem, object ItemSource, object Identity) 
            : base(GridSelectedItem,ItemSource, Identity)
        {
            
        }
    }

    /// <summary>
    /// Carries only the identity, with no selected item or source.
    /// </summary>
    public class SearchPanelOpenedArgs : EventArgs
    {
        public SearchPanelOpenedArgs(object Identity)
        {
            this.Identity = Identity;
        }

        public object Identity { get; set; }
    }
}
