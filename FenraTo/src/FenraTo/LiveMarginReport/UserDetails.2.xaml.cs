/*
 * Collects a user id, password and connection string, prefilled from CurrentUser, and checks them
 * through the authentication service before accepting them. Clicking OK validates each field,
 * locks the form and starts an asynchronous check. When the check completes, success saves the
 * values back to CurrentUser, runs the optional callback, raises OkComplete and closes the window,
 * while an error shows a message and leaves the form open.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Editors;

namespace FenraTo.LiveMarginReport
{
    public partial class UserDetails
    {
        #region -: EVENTS :-

        public event EventHandler OkComplete;

        #endregion

        #region -: CONSTRUCTOR :-

        public UserDetails()
        {
            InitializeComponent();
            txtUserName.Text = CurrentUser.RakshakUserid;
            txtPassword.Text = CurrentUser.RakshakUserPassword;
            txtConString.Text = CurrentUser.RakshakDataString;
        }

        public UserDetails(Action vMethodToBeExecute)
        {
            InitializeComponent();
            MethodToBeExecute = vMethodToBeExecute;
            txtUserName.Text = CurrentUser.RakshakUserid;
            txtPassword.Text = CurrentUser.RakshakUserPassword;
            txtConString.Text = CurrentUser.RakshakDataString;
        }

        /// <summary>
        /// Set only by the second constructor; when present it runs after a successful check and
        /// before OkComplete is raised.
        /// </summary>
        private Action MethodToBeExecute;

        #endregion

        #region -: BUTTONS :-

        private void butClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void CheckingConnection(Boolean Ischeck)
        {
            // Locks every input and both buttons while a check is pending, so the text boxes the
            // completion handler reads back stay the same as the ones sent.
            butClose.IsEnabled = txtConString.IsEnabled = txtPassword.IsEnabled = txtUserName.IsEnabled = butOk.IsEnabled = !Ischeck;
        }

        private void butOk_Click(object sender, RoutedEventArgs e)
        {
            // Fields are checked in order and the first invalid one gets focus, so no service call
            // is made until all three pass.
            if (!txtUserName.DoValidate())
                txtUserName.Focus();

            else if (!txtPassword.DoValidate())
                txtPassword.Focus();

            else if (!txtConString.DoValidate())
                txtConString.Focus();

            else
            {
                CheckingConnection(true);
                CheckRakshakConnection(txtUserName.Text, txtPassword.Text, txtConString.Text);
            }
        }
        #endregion

        #region -: AuthenticationProxy.CheckRakshakConnectionCompleted :-

        private void CheckRakshakConnection(string UserName, string Password, string DataSource)
        {
            var proxy = ServiceFactory.CreateAuthenticationClient();
            // Each click creates a new proxy, so the handler is attached once per request.
            proxy.CheckRakshakConnectionCompleted += proxy_CheckRakshakConnectionCompleted;
            proxy.CheckRakshakConnectionAsync(UserName, Password, DataSource);
        }

        private void proxy_CheckRakshakConnectionCompleted(object sender, AuthenticationProxy.CheckRakshakConnectionCompletedEventArgs e)
        {
            // Unlocks the form whatever the outcome, so the user can edit and retry after an
            // error.
            CheckingConnection(false);
            if (e.Error == null)
            {
                CurrentUser.RakshakUserid = txtUserName.Text;
                CurrentUser.RakshakUserPassword = txtPassword.Text;
                CurrentUser.RakshakDataString = txtConString.Text;
                if (MethodToBeExecute != null)
                    MethodToBeExecute();

                if (OkComplete != null)
                    OkComplete(null, null);
                Close();
            }
            else
                MyMessageHelperEx.ShowServiceError(e.Error, null);
            
        }

        #endregion

        #region -: TextEditBase Validate :-

        private void txtUserName_Validate(object sender, ValidationEventArgs e)
        {
            // Convert.ToString turns a null value into an empty string, so null is also rejected.
            if (String.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
            {
                e.SetError("field should not be Empty");
                e.IsValid = false;
                e.Handled = true;
            }
        }

        #endregion

    }
}
