/*
 * Shows a grid of modRequestChangeDtls rows in a centered window and hides the template's close
 * button, so the dialog ends only through OK or Cancel. OK calls the caller's save handler before
 * closing; Cancel closes first, then calls the close handler.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core.Native;
using Model;

#endregion

namespace FenraTo.DayToDay
{
    /// <summary>
    /// Interaction logic for RequestChangesDetails.xaml
    /// </summary>
    public partial class RequestChangesDetails
    {
        #region local data member 

        /// <summary>
        /// Callers must assign both handlers before either button can be clicked, because the click
        /// methods invoke them directly.
        /// </summary>
        public EventHandler _MyNewSaveHandler = null;
        public EventHandler _MyCloseHandler = null;

        #endregion

        #region constructor

        public RequestChangesDetails()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Loaded += RequestChangesDetails_Loaded;
        }
        #endregion

        #region public properties
        public List<modRequestChangeDtls> ListmodRequestChangeDtls
        {
            // Returns null when ItemsSource holds anything other than a List of this type.
            get { return gridRequestChangeDetails.ItemsSource as List<modRequestChangeDtls>; }
            set { gridRequestChangeDetails.ItemsSource = value; }
        }

        #endregion
        #region Event Handlers
        private void RequestChangesDetails_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching the handler limits the close-button search to the first load.
            Loaded -= RequestChangesDetails_Loaded;
            var parent = sender as FrameworkElement;
            // Finds the template part named PART_CloseButton anywhere under the window.
            var callclosebtn = LayoutHelper.FindElement(parent, el => el != null && el.Name == "PART_CloseButton") as Button;
            if (callclosebtn != null) callclosebtn.Visibility = Visibility.Collapsed;


        }
        #endregion

        void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            _MyCloseHandler(sender, e);
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            _MyNewSaveHandler(sender, e);
            Close();
        }


    }
}
