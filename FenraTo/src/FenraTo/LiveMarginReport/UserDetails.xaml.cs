/*
 * Collects a user id, password and data source, prefilled from CurrentUser's Rakshak values, and
 * checks them through the authentication service asynchronously. The OK click validates the three
 * editors in order, locks the form and starts the check. The completion handler unlocks the form.
 * On success it saves the values to CurrentUser, runs the optional callback, raises OkComplete and
 * closes; on error it shows the service error and leaves the window open.
 */
using AppControls;
using DevExpress.Data.Internal.Async;
using DevExpress.Xpf.Editors;
using DorvaTro.Exceptions;
using FenraTo.AuthenticationProxy;
using System;
using System.Windows;
using System.Windows.Controls;

namespace FenraTo.LiveMarginReport
{
    public partial class UserDetails : MyDxWindow
    {
        #region Initialization

        public event EventHandler OkComplete;
        /// <summary>
        /// Optional callback from the second constructor. It runs after a successful check and
        /// before OkComplete is raised, and is null when the parameterless constructor is used.
        /// </summary>
        private Action mMethodToBeExecute;
        public UserDetails()
        {
            this.InitializeComponent();
            this.txtUserName.Text = CurrentUser.RakshakUserid;
            this.txtPassword.Text = CurrentUser.RakshakUserPassword;
            this.txtDataSource.Text = CurrentUser.RakshakDataString;
        }
        public UserDetails(Action vMethodToBeExecute)
        {
            this.InitializeComponent();
            this.mMethodToBeExecute = vMethodToBeExecute;
            this.txtUserName.Text = CurrentUser.RakshakUserid;
            this.txtPassword.Text = CurrentUser.RakshakUserPassword;
            this.txtDataSource.Text = CurrentUser.RakshakDataString;
        }
        #endregion

        private void butClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The flag is inverted: true disables all three editors and both buttons while a check
        /// runs, and false enables them again.
        /// </summary>
        private void SetEnable(bool pEnabled)
        {
            bool _enb = !pEnabled;
            this.txtDataSource.IsEnabled =
                this.txtPassword.IsEnabled =
                    this.txtUserName.IsEnabled =
                this.butOk.IsEnabled =
                this.butClose.IsEnabled = _enb;
        }

        private void butOk_Click(object sender, RoutedEventArgs e)
        {
            // Editors are checked in order and only the first invalid one gets focus, so a later
            // field's error shows only once the earlier ones pass.
            if (!this.txtUserName.DoValidate())
            {
                this.txtUserName.Focus();
                return;
            }   
            if (!this.txtPassword.DoValidate())
            {
                this.txtPassword.Focus();
                return;
            }
            if (!this.txtDataSource.DoValidate())
            {
                this.txtDataSource.Focus(); return;
            }
            // Controls stay disabled until the service reply arrives; only the completion handler
            // re-enables them.
            SetEnable(true);

                CheckConnectionAndSetDetails(this.txtUserName.Text, this.txtPassword.Text
                    , this.txtDataSource.Text);
            

        }
        void CheckConnectionAndSetDetails(String pUserName, String pPassword, String pDataSource)
        {
            AuthenticationServiceClient proxy = ServiceProxyFactory.GetAuthenticationClient();

            // The completion handler is attached before the request is sent.
            proxy.CheckRakshakConnectionCompleted += new EventHandler<CheckRakshakConnectionCompletedEventArgs>(proxy_CheckRakshakConnectionCompleted);
            proxy.CheckRakshakConnectionAsync(pUserName, pPassword, pDataSource);
        }

        void proxy_CheckRakshakConnectionCompleted(object sender, CheckRakshakConnectionCompletedEventArgs e)
        {
            // Re-enables the form first, so it is usable again whether the check failed or
            // succeeded.
            SetEnable(false);
            if (e.Error == null )
            {
                // Values are read from the editors rather than the call's arguments, and are
                // stored only when the reply carries no error.
                CurrentUser.RakshakUserid = this.txtUserName.Text;
                CurrentUser.RakshakUserPassword = this.txtPassword.Text;
                CurrentUser.RakshakDataString = this.txtDataSource.Text;

                if (this.mMethodToBeExecute != null)
                    mMethodToBeExecute();
                if (this.OkComplete != null)
                    this.OkComplete(null,null);
                
                this.Close();
            }
            else 
                MyMessageHelperEx.ShowServiceError(e.Error, null);
        }

        /// <summary>
        /// Treats null, empty or whitespace-only values as invalid; Convert.ToString turns a null
        /// value into an empty string, which this check also catches.
        /// </summary>
        private void txtUserName_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            String s = Convert.ToString(e.Value);
            if (string.IsNullOrWhiteSpace(s))
            {
                e.SetError("This is a Required Field");
                e.IsValid = false;
                e.Handled = true;
            }
        }

    }
}
