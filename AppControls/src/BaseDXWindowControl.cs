using System;
using System.Windows;
using System.Windows.Controls;

namespace AppControls
{
    /// <summary>A panel of a screen that is shown and hidden; Opened and Closed follow its visibility.</summary>
    public class BaseDXWindowControl : ContentControl
    {
        public event EventHandler Opened;
        public event EventHandler Closed;

        public BaseDXWindowControl()
        {
            IsVisibleChanged += (s, e) =>
            {
                if ((bool)e.NewValue)
                    Opened?.Invoke(this, EventArgs.Empty);
                else
                    Closed?.Invoke(this, EventArgs.Empty);
            };
        }
    }
}
