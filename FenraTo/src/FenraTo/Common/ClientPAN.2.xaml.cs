/*
 * Asks for a PAN in a dialog window and checks it against the number given to the constructor. OK
 * validates that the field is not blank, then compares the text exactly. On a match it raises
 * OkClickEvent and closes the window, and on a mismatch it shows a message. Both Escape and window
 * closing store the typed text in tcPANEmpty before raising CloseEvent.
 */
using AppControls;
using System;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows;
using DevExpress.Xpf.Editors;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using System.ComponentModel;
using Model;

namespace FenraTo.Common
{
    public partial class ClientPAN : System.Windows.Controls.UserControl
    {

        #region ClientPAN.Initialize

        MyDxWindow _OpenedWindow;
        string tcPANNo = string.Empty;
        public event EventHandler OkClickEvent;
        public event EventHandler CloseEvent;
       
        public string tcPANEmpty = string.Empty;

        public ClientPAN(string tcPanNo, MyDxWindow Window)
        {
            InitializeComponent();
            tcPANNo = tcPanNo;
            _OpenedWindow = Window;
            // CloseEvent is invoked without a null check, so a subscriber must be attached before
            // the window can close or Escape is pressed.
            _OpenedWindow.Closing += new System.ComponentModel.CancelEventHandler(_OpenedWindow_Closing);
            _OpenedWindow.PreviewKeyDown += new KeyEventHandler(_OpenedWindow_PreviewKeyDown);
            navCrud.OkFunc = () =>
            {
                OkClick();
                return true;
            };
        }

        private void _OpenedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // The check is queued at ApplicationIdle priority, so it runs after
                // higher-priority dispatcher work queued before it. If any editor in the tree
                // reports a validation error, Escape does nothing.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    bool shouldClose = true;
                    LayoutHelper.ForEachElement(this, element =>
                    {
                        if (element is DevExpress.Xpf.Editors.Validation.ISupportDXValidation && (element as DevExpress.Xpf.Editors.Validation.ISupportDXValidation).HasValidationError)
                            shouldClose = false;
                    });
                    if (shouldClose)
                    {
                        tcPANEmpty = txtPAN.DisplayText;
                        CloseEvent(this, new EventArgs());
                    }
                }), DispatcherPriority.ApplicationIdle);

            }
        }

        void _OpenedWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            tcPANEmpty = txtPAN.DisplayText;
            CloseEvent(this, new EventArgs());
        }
        #endregion

        #region ClientPAN.Functions


        private void OkClick()
        {

            string validateResult = ValidateControls();
            if (validateResult.Length == 0)
            {
                // The comparison is ordinal and case-sensitive: with an expected "AB12" and typed
                // "ab12", the message is shown and the window stays open.
                if (tcPANNo == txtPAN.DisplayText)
                {
                    OkClickEvent(this, new EventArgs());
                    // Close raises the Closing handler wired in the constructor, so subscribers
                    // receive OkClickEvent and then CloseEvent.
                    _OpenedWindow.Close();
                }
                else
                {
                    MyMessageHelper.ShowMessage("Invalid PAN No.", "PAN # Problem", txtPAN);
                }
            }
            else
            {
                MyMessageHelper.ShowMessage(validateResult, "Error", null);
            }
        }

        /// <summary>
        /// Returns an empty string when valid, which OkClick tests by length. Whitespace-only text
        /// counts as blank.
        /// </summary>
        private string ValidateControls()
        {
            string strMessage = string.Empty;
            if (string.IsNullOrWhiteSpace(txtPAN.Text)) strMessage = "PAN field cannot be blank." + Environment.NewLine;
            return strMessage;

        }

        private void layoutControl1_Loaded(object sender, RoutedEventArgs e)
        {
            // Deferred so that focus is set after the layout's Loaded handling has finished.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                txtPAN.Focus();
            }));
        }


        #endregion


    }
}
