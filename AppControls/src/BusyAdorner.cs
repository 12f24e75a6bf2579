using System;
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;

namespace AppControls
{
    /// <summary>
    /// Greys a control while work is under way and shows a text, with the seconds elapsed when a
    /// timer is asked for.
    /// </summary>
    internal class BusyAdorner : Adorner
    {
        /// <summary>
        /// Ticks once a second only to redraw the elapsed time; it runs only while ShowElapsed is
        /// true.
        /// </summary>
        readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        DateTime started = DateTime.Now;

        public BusyAdorner(UIElement adornedElement) : base(adornedElement)
        {
            // Hit-testing is on so the adorner takes the mouse, and the greyed control cannot be
            // clicked while it is busy.
            IsHitTestVisible = true;
            timer.Tick += (s, e) => InvalidateVisual();
        }

        public string Text { get; set; } = "Please wait...";

        public bool ShowElapsed
        {
            get { return timer.IsEnabled; }
            set
            {
                if (value && !timer.IsEnabled)
                {
                    // Time counts from when ShowElapsed turns on. Setting it to true again while
                    // already on keeps the start time.
                    started = DateTime.Now;
                    timer.Start();
                }
                else if (!value)
                    timer.Stop();
                InvalidateVisual();
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var size = AdornedElement.RenderSize;
            // A partly transparent grey over the whole control, so the content still shows
            // through.
            drawingContext.DrawRectangle(new SolidColorBrush(Color.FromArgb(80, 128, 128, 128)), null, new Rect(size));
            // The mm part of the format wraps at each hour: 1 h 5 min 3 s shows as 05:03.
            var text = ShowElapsed ? string.Format(CultureInfo.CurrentCulture, "{0} {1:mm\\:ss}", Text, DateTime.Now - started) : Text;
            var formatted = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 14, Brushes.Black, 1.0);
            // The text is centred. When it is wider or taller than the control, it starts at the
            // left or top edge instead of a negative offset.
            drawingContext.DrawText(formatted, new Point(Math.Max(0, (size.Width - formatted.Width) / 2), Math.Max(0, (size.Height - formatted.Height) / 2)));
        }

        public void Stop()
        {
            timer.Stop();
        }
    }
}
