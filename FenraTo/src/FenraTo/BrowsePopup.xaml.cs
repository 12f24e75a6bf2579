/*
 * Hosts a browse grid in a popup and republishes grid interaction as its own events: a
 * double-click or Return key on a valid focused row raises GridRowDoubleClicked for the owner to
 * handle. The grid, its columns and its items source are exposed through properties that read the
 * dgvBrowse field on each access. On load the control hides one named button found in its visual
 * tree, and Dispose detaches handlers and drops element references, while most IBaseControl
 * members return null or do nothing.
 */
using AppControls;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FenraTo
{
    /// <summary>
    /// Interaction logic for BrowsePopup.xaml
    /// </summary>
    public partial class BrowsePopup : BaseControl, IBaseControl
    {
        #region Events

        /// <summary>
        /// Event to implement Refresh
        /// </summary>
        public delegate void BasicButtonHandler();
        public event BasicButtonHandler BrowseRefreshClick;

        /// <summary>
        /// Event to implement BrowseExcel
        /// </summary>
        public event BasicButtonHandler BrowseExcelClick;

        /// <summary>
        /// Event to RowDoubleCLick
        /// </summary>
        public delegate void RowDoubleClickEventHandler(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e);
        public event RowDoubleClickEventHandler GridRowDoubleClicked;

        /// <summary>
        /// Create event for grid double click on row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvBrowse_RowDoubleClick(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e)
        {
            // Forwards only when the focused row handle is valid, so a double-click that leaves no
            // valid focused row raises nothing; the null check on the event avoids an exception
            // when nobody has subscribed.
            if (GridControl.IsValidRowHandle(tableView.FocusedRowHandle))
            {
                if (GridRowDoubleClicked != null)
                {
                    GridRowDoubleClicked(sender, e);
                }
            }
        }

        /// <summary>
        /// Create event for keydown enter of grid.
        /// </summary>
        public delegate void GridEnterClickHandler(object sender, KeyEventArgs e);
        public event GridEnterClickHandler GridEnterClicked;
        private void dgvBrowse_KeyDown(object sender, KeyEventArgs e)
        {
            // Return on a valid focused row is treated like a double-click: it raises
            // GridRowDoubleClicked with null event args, so subscribers must not rely on e being
            // set.
            if (e.Key == Key.Return)
                if (GridControl.IsValidRowHandle(tableView.FocusedRowHandle))
                {
                    if (GridRowDoubleClicked != null)
                    {
                        GridRowDoubleClicked(sender, null);
                    }
                }

        }
        #endregion

        #region Construction
        public BrowsePopup()
        {
            InitializeComponent();
            InitializeControls();
        }

        /// <summary>
        /// Method to Initialize The control.
        /// </summary>
        void InitializeControls()
        {            
        }

        #endregion

        #region Properties
        /// <summary>
        /// Get Grid control.
        /// </summary>
        public GridControl GridControl
        {
            // The setter replaces the dgvBrowse field itself, and Columns and ItemsSource read
            // that field on each access, so they follow whichever grid was last assigned.
            get { return dgvBrowse; }
            set { dgvBrowse = value; }
        }

        /// <summary>
        /// Get column collection.
        /// </summary>
        public GridColumnCollection Columns
        {
            get { return dgvBrowse.Columns; }
        }

        /// <summary>
        /// Get/Set ItemsSource.
        /// </summary>
        public object ItemsSource
        {
            get { return dgvBrowse.ItemsSource; }
            set { dgvBrowse.ItemsSource = value; }
        }
        #endregion


        public void EnableButton(bool IsTrue)
        {
            
        }
        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement FEO = sender as FrameworkElement;
            // Searches the visual tree under the loaded element for an element whose name is
            // A.CK.ZZ(189006); the as-cast leaves LHT null both when nothing matches and when the
            // match is not a Button, and Collapsed removes the button from layout rather than only
            // hiding it.
            Button LHT = LayoutHelper.FindElement(FEO, (FrameworkElement p) =>
                       (p != null && p.Name == A.CK.ZZ(189006))) as Button;
            if (LHT != null)
            {
                LHT.Visibility = Visibility.Collapsed;
            }
        }

        #region IBaseControl Members

        public string GetTitle()
        {
            return A.CK.ZZ(188874);
        }

        public Control DefaultFocusableControl
        {
            get { return null; }
        }

        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        public Operations GetCRUDControl()
        {
            return null;
        }

        public void IntializeCRUD()
        {
           
        }

        public object GetExcelParameters()
        {
            return null;
        }

        public void Dispose()
        {
            // Removal works with new delegate instances because delegate equality compares the
            // target and the method.
            tableView.RowDoubleClick -= new DevExpress.Xpf.Grid.RowDoubleClickEventHandler(dgvBrowse_RowDoubleClick);
            tableView.KeyDown -= new System.Windows.Input.KeyEventHandler(dgvBrowse_KeyDown);
            // ItemsSource must be cleared before GridControl is set to null, because the
            // GridControl property reads dgvBrowse and the next line nulls that field.
            this.GridControl.ItemsSource = null;
            GridControl = null;
            this.Loaded -= new RoutedEventHandler(DXWindow_Loaded);
            layoutControl = null;
            layoutGroup = null;
            dgvBrowse = null;
            tableView = null;
        }

        #endregion
    }
}
