/*
 * Dialog that collects a courier and reference number, hides its title-bar close button when
 * loaded, and on Dispatch passes control to a caller-supplied handler before closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core.Native;
using AppControls;

namespace FenraTo.DayToDay
{
    public partial class CourierDetails : MyDxWindow
    {
        /// <summary>
        /// Invoked on a valid dispatch with the dispatch button's sender and event arguments.
        /// </summary>
        public EventHandler _MyNewDispatchHandler = null;

        public CourierDetails()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(CourierDetails_Loaded);
        }
        private void CourierDetails_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement rootElement = sender as FrameworkElement;
            // Finds the template part named PART_Close in the loaded tree, leaving Dispatch and
            // Cancel as the visible ways to close.
            Button closeButton = LayoutHelper.FindElement(
                rootElement, x => x != null && x.Name == "PART_Close") as Button;
            if (closeButton != null)
            {
                closeButton.Visibility = Visibility.Collapsed;
            }
        }
        private void btnDispatch_Click(object sender, EventArgs e)
        {
            // Whitespace-only entries count as empty; when either field fails, the window stays
            // open.
            if (!string.IsNullOrWhiteSpace(cmbCourier.Text) && !string.IsNullOrWhiteSpace(txtReferenceNo.Text))
            {
                _MyNewDispatchHandler(sender, e);
                this.Close();
            }
            else
            {
                MessageBox.Show("Please Fill Required Fields.!!");
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            txtReferenceNo.Text = string.Empty;
            // Resets the courier choice to the first item.
            cmbCourier.SelectedIndex = 0;
            this.Close();
        }
    }
}
