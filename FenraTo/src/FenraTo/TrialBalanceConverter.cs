/*
 * Colours trial balance amounts for WPF binding, one way only. A non-zero amount is red when the
 * parameter is "DrAmt" and blue otherwise. A zero amount is white under MetropolisDark and black
 * elsewhere, and null or string values are black.
 */
namespace FenraTo
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;

    public class TrialBalanceConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // A null parameter throws here, before value is looked at.
            if (parameter.ToString() == "DrAmt")
            {
                myColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            }
            else
            {
                myColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Blue);
            }
            // Reference comparison: a string's ToString returns the same instance, so string
            // values fail this test and get black, while any other value yields a new string and
            // passes.
            if (value != null && value != (object)value.ToString())
            {
                // The cast unboxes, so value must be a boxed double; an int or decimal amount
                // throws InvalidCastException here.
                if ((double)value != 0)
                {
                    return myColor;
                }
                else
                {
                    if (DevExpress.Xpf.Core.ThemeManager.ApplicationThemeName == "MetropolisDark")
                    {
                        return new SolidColorBrush(Colors.White);
                    }
                    else
                    {
                        return new SolidColorBrush(Colors.Black);
                    }
                }
            }
            else return new SolidColorBrush(Colors.Black);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        System.Windows.Media.SolidColorBrush myColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
    }
}
