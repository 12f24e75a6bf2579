using System.Windows;
using System.Windows.Controls;

namespace AppControls
{
    /// <summary>Holds content that is greyed out, with a text, while IsBusy is set.</summary>
    public class MyBusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register("IsBusy", typeof(bool), typeof(MyBusyIndicator), new PropertyMetadata(false, (d, e) => ((MyBusyIndicator)d).UpdateBusy()));

        BusyAdorner busy;

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        void UpdateBusy()
        {
            // The layer is null before the control is in a visual tree. Then nothing is shown, and
            // the overlay appears only when IsBusy changes again.
            var layer = System.Windows.Documents.AdornerLayer.GetAdornerLayer(this);
            if (IsBusy && busy == null && layer != null)
            {
                busy = new BusyAdorner(this);
                layer.Add(busy);
            }
            else if (!IsBusy && busy != null)
            {
                // The adorner reference is dropped even when no layer is found.
                layer?.Remove(busy);
                busy = null;
            }
        }
    }
}
