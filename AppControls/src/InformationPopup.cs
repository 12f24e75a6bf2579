using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace AppControls
{
    /// <summary>
    /// The information pop-up of a BaseControl: shows a text over the screen until OK, Enter or
    /// Escape closes it, then raises Dismissed.
    /// </summary>
    public class InformationPopup : Popup
    {
        readonly TextBlock text = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 480, Margin = new Thickness(10) };
        readonly Button ok = new Button { Content = "OK", MinWidth = 75, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(8), IsDefault = true };

        public InformationPopup()
        {
            var panel = new StackPanel();
            panel.Children.Add(text);
            panel.Children.Add(ok);
            Child = new Border { Child = panel, BorderThickness = new Thickness(1), BorderBrush = Brushes.Gray, Background = SystemColors.InfoBrush };
            Placement = PlacementMode.Center;
            StaysOpen = true;
            ok.Click += (s, e) => IsOpen = false;
            Child.KeyDown += (s, e) =>
            {
                if (e.Key == Key.Enter || e.Key == Key.Escape)
                {
                    IsOpen = false;
                    e.Handled = true;
                }
            };
            Opened += (s, e) => ok.Focus();
            Closed += (s, e) => Dismissed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised when the user has closed the pop-up.</summary>
        public event EventHandler Dismissed;

        public void SetPopUpText(string message)
        {
            text.Text = message;
        }
    }
}
