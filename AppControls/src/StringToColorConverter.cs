using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace AppControls
{
    /// <summary>Turns a colour name or #code into a brush; other text keeps the default colour.</summary>
    public class StringToColorConverter : IValueConverter
    {
        /// <summary>
        /// Blank text, and text that ColorConverter cannot parse, return UnsetValue so the target
        /// property keeps its default value.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (string.IsNullOrWhiteSpace(text))
                return DependencyProperty.UnsetValue;
            try
            {
                // Accepts colour names and # codes. The text is trimmed first, so " Red " works.
                var color = (Color)ColorConverter.ConvertFromString(text.Trim());
                return new SolidColorBrush(color);
            }
            catch (FormatException)
            {
                return DependencyProperty.UnsetValue;
            }
        }

        /// <summary>
        /// The conversion is one-way; values are never written back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
