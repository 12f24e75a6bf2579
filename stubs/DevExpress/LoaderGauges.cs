// Stand-in for the DevExpress WPF gauges (namespace DevExpress.Xpf.Gauges), which no registry serves.
// Written from LoaderDemo's Window4 only: a circular gauge holding arc scales, and the needle, marker,
// range bar and custom label that an arc scale holds. No drawing of its own beyond the WPF base classes.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/gauges", "DevExpress.Xpf.Gauges")]

namespace DevExpress.Xpf.Gauges
{
    /// <summary>A round gauge; its scales are set in XAML.</summary>
    public class CircularGaugeControl : Control
    {
        readonly ObservableCollection<ArcScale> scales = new ObservableCollection<ArcScale>();

        public ObservableCollection<ArcScale> Scales
        {
            get { return scales; }
        }
    }

    /// <summary>A scale along an arc from StartValue to EndValue, with the elements drawn on it.</summary>
    public class ArcScale : Control
    {
        public static readonly DependencyProperty StartValueProperty =
            DependencyProperty.Register("StartValue", typeof(double), typeof(ArcScale), new PropertyMetadata(0d));

        public static readonly DependencyProperty EndValueProperty =
            DependencyProperty.Register("EndValue", typeof(double), typeof(ArcScale), new PropertyMetadata(100d));

        readonly ObservableCollection<ArcScaleNeedle> needles = new ObservableCollection<ArcScaleNeedle>();
        readonly ObservableCollection<ArcScaleMarker> markers = new ObservableCollection<ArcScaleMarker>();
        readonly ObservableCollection<ArcScaleRangeBar> rangeBars = new ObservableCollection<ArcScaleRangeBar>();
        readonly ObservableCollection<object> customElements = new ObservableCollection<object>();

        public double StartValue
        {
            get { return (double)GetValue(StartValueProperty); }
            set { SetValue(StartValueProperty, value); }
        }

        public double EndValue
        {
            get { return (double)GetValue(EndValueProperty); }
            set { SetValue(EndValueProperty, value); }
        }

        public ObservableCollection<ArcScaleNeedle> Needles
        {
            get { return needles; }
        }

        public ObservableCollection<ArcScaleMarker> Markers
        {
            get { return markers; }
        }

        public ObservableCollection<ArcScaleRangeBar> RangeBars
        {
            get { return rangeBars; }
        }

        public ObservableCollection<object> CustomElements
        {
            get { return customElements; }
        }
    }

    /// <summary>The needle that points at a value of an arc scale.</summary>
    public class ArcScaleNeedle : Control
    {
    }

    /// <summary>A marker placed at a value of an arc scale.</summary>
    public class ArcScaleMarker : Control
    {
    }

    /// <summary>A bar along part of an arc scale.</summary>
    public class ArcScaleRangeBar : Control
    {
    }

    /// <summary>A label placed on a scale; Window4 sets its Content.</summary>
    public class ScaleCustomLabel : ContentControl
    {
    }
}
