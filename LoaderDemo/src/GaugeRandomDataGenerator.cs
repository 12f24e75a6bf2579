using System;
using System.ComponentModel;
using System.Windows.Threading;

namespace LoaderDemo
{
    /// <summary>
    /// Feeds the loader's gauge while it waits: after Start, every interval (milliseconds) Value
    /// takes a new random value between the minimum and the maximum.
    /// </summary>
    public class GaugeRandomDataGenerator : INotifyPropertyChanged
    {
        readonly Random random = new Random();
        readonly DispatcherTimer timer = new DispatcherTimer();
        double value;

        public event PropertyChangedEventHandler PropertyChanged;

        public GaugeRandomDataGenerator( double minValue, double maxValue, int interval )
        {
            timer.Interval = TimeSpan.FromMilliseconds( interval );
            timer.Tick += ( sender, e ) => Value = minValue + random.NextDouble() * ( maxValue - minValue );
        }

        public double Value
        {
            get { return value; }
            private set
            {
                this.value = value;
                if( PropertyChanged != null )
                    PropertyChanged( this, new PropertyChangedEventArgs( "Value" ) );
            }
        }

        public void Start()
        {
            timer.Start();
        }
    }
}
