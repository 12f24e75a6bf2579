/*
 * Asks the user to re-enter a PAN inside a hosting MyDxWindow and reports the outcome through two
 * events. The constructor stores the expected value and the window and hooks the window's Closing
 * and PreviewKeyDown. OK requires a non-empty entry whose display text equals the expected value
 * exactly, then raises OkClickEvent and closes the window, which fires Closing and so also raises
 * CloseEvent. Escape instead queues CloseSolver, which raises CloseEvent only when no DX editor
 * shows a validation error; every CloseEvent path first copies the entered text into tcPANEmpty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using AppControls;
using DevExpress.Xpf.Core.Native;

namespace FenraTo.Common
{
    /// <summary>
    /// Interaction logic for ClientPAN.xaml
    /// </summary>
    public partial class ClientPAN : System.Windows.Controls.UserControl
    {
        public string tcPANEmpty = string.Empty;
        private string _tcPanNo = string.Empty;
        private MyDxWindow _OpenedWindow;
        
        public event EventHandler OkClickEvent;
        public event EventHandler CloseEvent;
        
        public ClientPAN(string tcPanNo , MyDxWindow Window)
        {
            InitializeComponent();
            _tcPanNo = tcPanNo;
            _OpenedWindow = Window;
            _OpenedWindow.Closing += new System.ComponentModel.CancelEventHandler(_OpenedWindow_Closing);
            _OpenedWindow.PreviewKeyDown += new KeyEventHandler(_OpenedWindow_PreviewKeyDown);
            this.navCrud.OkFunc = () => { Ok(); return true; };
        }

        void _OpenedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // ApplicationIdle priority runs CloseSolver only after pending input and render
                // work on the dispatcher has been processed.
                DispatcherOperation MyDispatcherOperation = this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(CloseSolver));
            }
        }
        void _OpenedWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            tcPANEmpty = textEditPAN.DisplayText;
            // CloseEvent and OkClickEvent are raised without a null check, so a handler must be
            // attached before the window closes or OK is pressed.
            CloseEvent(this, new EventArgs());
        }
        private void CloseSolver()
        {
            bool IsValid = true;
            LayoutHelper.ForEachElement(this, (element) =>
            {

                if (element is DevExpress.Xpf.Editors.Validation.ISupportDXValidation &&
                (element as DevExpress.Xpf.Editors.Validation.ISupportDXValidation).HasValidationError)
                    IsValid = false;
            });
            if (IsValid)
            {
                tcPANEmpty = textEditPAN.DisplayText;
                CloseEvent(this, new EventArgs());
            }
        }
        private void Ok()
        {
            string ValidationError = ValidateData();
            if (ValidationError.Length == 0)
            {
                // The comparison is exact and case-sensitive: an expected "abc" and an entered
                // "ABC" take the message branch and leave the window open.
                if (_tcPanNo == textEditPAN.DisplayText)
                {
                    OkClickEvent(this, new EventArgs());
                    _OpenedWindow.Close();
                }
                else
                    MyMessageHelper.ShowMessage(A.CK.ZZ(189043), A.CK.ZZ(189074), textEditPAN);
            }
            else
                MyMessageHelper.ShowMessage(ValidationError, A.CK.ZZ(66587));
        }

        private string ValidateData()
        {
            string ErrorMessage = string.Empty;
            // An empty result means valid; emptiness is tested on Text, while Ok compares
            // DisplayText.
            if (string.IsNullOrWhiteSpace(textEditPAN.Text)) ErrorMessage = A.CK.ZZ(189101) +Environment.NewLine;
            return ErrorMessage;
        }

        private void layoutControl1_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is queued rather than set inline, so it runs after the Loaded handler has
            // returned.
            this.Dispatcher.BeginInvoke((Action)delegate
            {
                textEditPAN.Focus();
            });
        }
    }
}
