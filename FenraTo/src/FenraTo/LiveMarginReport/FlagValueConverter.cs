/*
 * Maps a SpanCalculater row to a background brush for WPF binding. Type values 1, 2 and 3 each get
 * their own opaque color, and a null value or any other Type gets a transparent brush.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Model;

namespace FenraTo.LiveMarginReport
{
    public class FlagValueConverter : IValueConverter
    {
        public FlagValueConverter()
        { }

        #region IValueConverter Members
        
        /// <summary>
        /// Type is cast to int before it is compared, so only its numeric value counts. A Type of 2
        /// gives the second brush, while 0 or 4 falls through to transparent.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SpanCalculater spancalculater = (SpanCalculater)value;

            if (spancalculater == null)
                return new SolidColorBrush(Colors.Transparent);
            else if ((int)spancalculater.Type == 1)
                return new SolidColorBrush(Color.FromArgb(255, 255, 255, 204));
            else if ((int)spancalculater.Type == 2)
                return new SolidColorBrush(Color.FromArgb(255, 255, 204, 204));
            else if ((int)spancalculater.Type == 3)
                return new SolidColorBrush(Color.FromArgb(255, 175, 238, 238));
            else
                return new SolidColorBrush(Colors.Transparent);

        }


        /// <summary>
        /// This always throws, so the converter only works from source to target.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
