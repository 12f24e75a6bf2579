using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Core;

namespace AppControls
{
    /// <summary>
    /// The application's window: the action bar and the default button it holds take the window's
    /// shortcut keys (see ActionControl.HandleShortcut; Enter runs the default button).
    /// </summary>
    public class MyDxWindow : DXWindow
    {
        /// <summary>The action bar that takes this window's shortcut keys.</summary>
        public ActionControl _CurrActionControl;

        /// <summary>The button that Enter presses.</summary>
        public MyButton _CurrMyButton;

        public MyDxWindow()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (Application.Current != null && Application.Current.MainWindow != null && Application.Current.MainWindow != this
                && Application.Current.MainWindow.IsLoaded)
                Owner = Application.Current.MainWindow;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Handled)
                return;
            if (_CurrActionControl != null && _CurrActionControl.HandleShortcut(e))
                e.Handled = true;
            else if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None && _CurrMyButton != null && _CurrMyButton.IsEnabled)
                e.Handled = _CurrMyButton.PerformClick();
        }
    }
}
