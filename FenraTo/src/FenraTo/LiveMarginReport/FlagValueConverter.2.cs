/*
 * Maps a SpanCalculater to a background brush for data binding. Type 1, 2 and 3 each get their own
 * opaque color, and a null value or any other Type gets a transparent brush. Conversion works in
 * one direction only.
 */
using Model;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace FenraTo.LiveMarginReport
{
    public class FlagValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value passes the cast and reaches the transparent branch below. Any non-null
            // value must be a SpanCalculater.
            SpanCalculater e = (SpanCalculater)value;
            if (e == null)
                return new SolidColorBrush(Colors.Transparent);
            else if (e.Type == 1)
                return new SolidColorBrush(Color.FromArgb(255, 255, 255, 204));
            else if (e.Type == 2)
                return new SolidColorBrush(Color.FromArgb(255, 255, 204, 204));
            else if (e.Type == 3)
                return new SolidColorBrush(Color.FromArgb(255, 175, 238, 238));
            else
                return new SolidColorBrush(Colors.Transparent);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
