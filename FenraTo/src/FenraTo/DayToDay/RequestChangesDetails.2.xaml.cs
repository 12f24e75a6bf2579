/*
 * Provides a centred dialog that lists request change detail records in a grid and hands the OK
 * and Cancel clicks to handlers supplied by the caller. On its first load it hides the window's
 * own close button, so the dialog can only be closed with OK or Cancel.
 */
using AppControls;
using DevExpress.Xpf.Core.Native;
using Model;
using System.Collections.Generic;
using System.Windows;

namespace FenraTo.DayToDay
{
    public partial class RequestChangesDetails : MyDxWindow
    {
        /// <summary>
        /// Reads null when the grid's ItemsSource is not a List of modRequestChangeDtls.
        /// </summary>
        public List<modRequestChangeDtls> ListmodRequestChangeDtls
        {
            get { return grdReqChangeDtls.ItemsSource as List<modRequestChangeDtls>; }
            set { grdReqChangeDtls.ItemsSource = value; }
        }

        public RequestChangesDetails()
        {
            InitializeComponent();
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.Loaded += RequestChangesDetails_Loaded;

        }

        private void RequestChangesDetails_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching first makes the close-button search run only once per window.
            this.Loaded -= RequestChangesDetails_Loaded;
            System.Windows.Controls.Button button = LayoutHelper.FindElement(sender as FrameworkElement, frameworkElement => frameworkElement != null && frameworkElement.Name == "ElementCloseButton") as System.Windows.Controls.Button;
            if (button != null)
            {
                button.Visibility = Visibility.Collapsed;
            }
        }

        public System.EventHandler _MyNewSaveHandler = null;
        public System.EventHandler _MyCloseHandler = null;

        /// <summary>
        /// Both public handlers are called directly, so they must be assigned before either button
        /// is clicked. Cancel closes the window first and then notifies the caller, while OK
        /// notifies the caller first and then closes.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
            _MyCloseHandler(sender, e);
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            _MyNewSaveHandler(sender, e);
            this.Close();
        }
    }
}
