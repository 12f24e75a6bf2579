using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace AppControls
{
    /// <summary>
    /// Shows the application's messages. Each Show method opens a modal MyMessageBox; when it closes,
    /// Result and CloseFlag hold the answer (CloseFlag true for OK or Yes, false for No or Cancel) and
    /// Closed is raised, then the given control gets the focus back. Closed is one shared event: a
    /// handler stays attached until its owner removes it.
    /// </summary>
    public static class MyMessageHelper
    {
        public static event EventHandler Closed;

        /// <summary>True when the last box was answered OK or Yes, false for No or Cancel, null when closed otherwise.</summary>
        public static bool? CloseFlag { get; private set; }

        /// <summary>The button that closed the last box.</summary>
        public static MessageBoxResult Result { get; private set; }

        public static MyMessageBox ShowMessage(string message, string caption = null, Control focusControl = null)
        {
            return Show(message, caption ?? "Message", null, MessageBoxButton.OK, MessageBoxImage.Information, focusControl);
        }

        public static MyMessageBox ShowMessage(string message, Control focusControl)
        {
            return ShowMessage(message, null, focusControl);
        }

        /// <summary>A warning that needs the user's attention.</summary>
        public static MyMessageBox ShowMessageAlert(string message, Control focusControl = null)
        {
            return Show(message, "Alert", null, MessageBoxButton.OK, MessageBoxImage.Warning, focusControl);
        }

        /// <summary>Asks a Yes / No question; CloseFlag is true when the answer is Yes.</summary>
        public static MyMessageBox ShowConfirmation(string message, string caption = null)
        {
            return Show(message, caption ?? "Confirmation", null, MessageBoxButton.YesNo, MessageBoxImage.Question, null);
        }

        /// <summary>An error message; details (for example a stack trace) show below it.</summary>
        public static MyMessageBox ShowError(string message, string details = null, Control focusControl = null)
        {
            return Show(message, "Error", details, MessageBoxButton.OK, MessageBoxImage.Error, focusControl);
        }

        public static MyMessageBox ShowError(string message, Control focusControl)
        {
            return ShowError(message, (string)null, focusControl);
        }

        /// <summary>An error whose text is the exception's message.</summary>
        public static MyMessageBox ShowError(Exception exception)
        {
            return ShowError(exception.Message, exception.StackTrace);
        }

        /// <summary>An error with the exception's message as its detail text.</summary>
        public static MyMessageBox ShowError(string message, Exception exception, Control focusControl = null)
        {
            return ShowError(message, exception?.Message, focusControl);
        }

        static MyMessageBox Show(string message, string caption, string details, MessageBoxButton button, MessageBoxImage image, Control focusControl)
        {
            if (Application.Current != null && !Application.Current.Dispatcher.CheckAccess())
                return Application.Current.Dispatcher.Invoke(new Func<MyMessageBox>(() => Show(message, caption, details, button, image, focusControl)));
            var box = new MyMessageBox(message, caption, details, button, image);
            CloseFlag = null;
            Result = MessageBoxResult.None;
            box.ShowBox();
            Result = box.Result;
            CloseFlag = Result == MessageBoxResult.OK || Result == MessageBoxResult.Yes ? true
                : Result == MessageBoxResult.No || Result == MessageBoxResult.Cancel ? false : (bool?)null;
            Closed?.Invoke(box, EventArgs.Empty);
            if (focusControl != null)
                focusControl.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() => focusControl.Focus()));
            return box;
        }
    }
}
