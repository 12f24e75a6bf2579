/*
 * Hosts a grid inside a popup and lets the owner supply rows and columns through GridControl,
 * Columns and ItemsSource. A double-click or Enter on a focused row is passed to
 * GridRowDoubleClicked subscribers, and only when the focused row handle is valid. Each event
 * keeps its handlers in a private delegate field through explicit add/remove accessors, so the
 * class can invoke that field directly. On load the popup hides its close button, and Dispose
 * detaches handlers and releases the grid references.
 */
using AppControls;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace FenraTo
{
    public partial class BrowsePopup : BaseControl, IBaseControl
    {
        public BrowsePopup()
        {
            InitializeComponent();
            ButtonFunk();
        }

        private void dgvBrowse_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            // When no row is focused, for example on an empty grid, the handle is invalid and no
            // subscriber is called.
            if (gridBrowse.IsValidRowHandle(dgvBrowse.FocusedRowHandle))
            {
                if (BrowseRowDoubleClickEvent != null)
                    BrowseRowDoubleClickEvent(sender, e);
            }
        }

        public DevExpress.Xpf.Grid.GridControl GridControl { get { return gridBrowse; } set { gridBrowse = value; } }
        /// <summary>
        /// Columns and ItemsSource read through the gridBrowse field, so they follow any grid
        /// assigned through the GridControl setter.
        /// </summary>
        public DevExpress.Xpf.Grid.GridColumnCollection Columns { get { return gridBrowse.Columns; } }
        public object ItemsSource { get { return gridBrowse.ItemsSource; } set { gridBrowse.ItemsSource = value; } }

        #region / Excel / Refresh 버튼 이벤트

        public delegate void BasicButtonHandler();
        private BasicButtonHandler BrowseRefreshClickEvent;
        public event BasicButtonHandler BrowseRefreshClick
        {
            add { BrowseRefreshClickEvent += value; }
            remove { BrowseRefreshClickEvent -= value; }
        }

        private BasicButtonHandler BrowseExcelClickEvent;
        public event BasicButtonHandler BrowseExcelClick
        {
            add { BrowseExcelClickEvent += value; }
            remove { BrowseExcelClickEvent -= value; }
        }


        /// <summary>
        /// Double-click and Enter both invoke the private field behind this event.
        /// </summary>
        public delegate void RowDoubleClickEventHandler(object sender, RowDoubleClickEventArgs e);
        private RowDoubleClickEventHandler BrowseRowDoubleClickEvent;
        public event RowDoubleClickEventHandler GridRowDoubleClicked
        {
            add { BrowseRowDoubleClickEvent += value; }
            remove { BrowseRowDoubleClickEvent -= value; }
        }

        public delegate void GridEnterClickHandler(object sender, KeyEventArgs e);
        private GridEnterClickHandler GridEnterClickEvent;
        public event GridEnterClickHandler GridEnterClicked
        {
            add { GridEnterClickEvent += value; }
            remove { GridEnterClickEvent -= value; }
        }


        /// <summary>
        /// Enter reuses the double-click subscribers but passes null event args, so a
        /// GridRowDoubleClicked handler must not rely on e.
        /// </summary>
        private void dgvBrowse_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                if (gridBrowse.IsValidRowHandle(dgvBrowse.FocusedRowHandle))
                    if (BrowseRowDoubleClickEvent != null)
                        BrowseRowDoubleClickEvent(sender, null);
        }

        #endregion

        private void ButtonFunk()
        {
           
        }

        public void EnableButton(bool IsTrue)
        {
           
        }

        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Searches the element tree under sender for an element named "ElementCloseButton"; if
            // none is found, or it is not a Button, nothing changes.
            Button btn = LayoutHelper.FindElement(sender as FrameworkElement, frameworkElement => frameworkElement != null && frameworkElement.Name == "ElementCloseButton") as Button;
            if (btn != null)
            {
                btn.Visibility = Visibility.Collapsed;
            }
        }

        #region / IBaseControl

        public string GetTitle()
        {
            return "Browse Popup";
        }

        /// <summary>
        /// These IBaseControl members return null or do nothing, so callers must handle null here.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return null; }
        }

        public MyBackStage GetBackStageControl() { return null; }

        public Operations GetCRUDControl() { return null; }

        public void IntializeCRUD() { }

        public object GetExcelParameters() { return null; }

        /// <summary>
        /// Detaches handlers while dgvBrowse is still set, and clears ItemsSource through
        /// GridControl before the GridControl setter nulls gridBrowse. After this call the grid
        /// fields are null, so it should run only once.
        /// </summary>
        public void Dispose()
        {
            dgvBrowse.RowDoubleClick -= dgvBrowse_RowDoubleClick;
            dgvBrowse.KeyDown -= dgvBrowse_KeyDown;
            GridControl.ItemsSource = null;
            GridControl = null;
            this.Loaded -= new RoutedEventHandler(DXWindow_Loaded);
           
            LayoutRoot = null;
            layoutGroup1 = null;
            gridBrowse = null;
            dgvBrowse = null;
        }
        #endregion
    }
}
