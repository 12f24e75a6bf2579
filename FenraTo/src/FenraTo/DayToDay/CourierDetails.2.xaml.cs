/*
 * A dialog that collects a courier agency and a consignment number. Dispatch checks that both are
 * filled, calls the handler the caller set, and closes the window. Cancel clears the inputs and
 * closes. On load, the window's built-in close button is hidden, so the dialog is closed through
 * Dispatch or Cancel.
 */
using AppControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace FenraTo.DayToDay
{
    public partial class CourierDetails : MyDxWindow
    {
        /// <summary>
        /// The caller must assign this before Dispatch is clicked, because it is invoked without a
        /// null check. It runs before Close, so the handler can still read the entered values.
        /// </summary>
        public EventHandler _MyNewDispatchHandler = null;
        public CourierDetails()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(CourierDetails_Loaded);
        }

        private void CourierDetails_Loaded(object sender, RoutedEventArgs e)
        {

            // The close button is found by its element name in the window's template. If no
            // element has that name, the cast gives null and nothing is hidden.
            Button btnElementWindowCloseButton = DevExpress.Xpf.Core.Native.LayoutHelper.FindElement(sender as FrameworkElement, delegate (FrameworkElement frameworkElement)
            {
                return frameworkElement != null && frameworkElement.Name == "ElementCloseButton";
            }) as Button;
            if (btnElementWindowCloseButton != null)
                btnElementWindowCloseButton.Visibility = Visibility.Collapsed;

        }

        private void btnDispatch_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(cboCorierAgency.Text) && !string.IsNullOrWhiteSpace(txtConsigmentnmbr.Text))
            {
                _MyNewDispatchHandler(sender, e);
                this.Close();
            }
            else
            {
                MessageBox.Show("Please Enter Courier Agency And Consignment Number");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            txtConsigmentnmbr.Text = string.Empty;
            // Cancel resets the agency to the first item rather than clearing it.
            cboCorierAgency.SelectedIndex = 0;
            this.Close();
        }
    }
}
