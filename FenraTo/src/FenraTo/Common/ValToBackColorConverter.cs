/*
 * Turns bound grid values into brushes for WPF bindings, choosing colours from the value, the
 * ConverterParameter string and the current DevExpress application theme. The first five
 * converters share one scheme: "AddDefault" gives a highlight brush for particular values,
 * "DevBackColor" in the DeepBlue theme gives black for those values and white for the rest, and
 * other cases mostly hand the value back unchanged. BooleanToIntConverter maps 0/1 to "No"/"Yes"
 * text and booleans back to 0/1. The two FinancialZoom converters colour figures blue or red by
 * their sign or side. Every ConvertBack except BooleanToIntConverter's throws
 * NotSupportedException, so those bindings are one-way.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;
using DevExpress.Xpf.Core;

namespace FenraTo.Common
{
    /// <summary>
    /// Compares the value numerically, so it must convert to an integer; negative numbers are the
    /// matched case.
    /// </summary>
    public class ValToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SolidColorBrush Green = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 00, 255, 00));
            SolidColorBrush DevWhite = new SolidColorBrush(System.Windows.Media.Colors.White);
            SolidColorBrush DevDark = new SolidColorBrush(System.Windows.Media.Colors.Black);

            // Example: value -5 with parameter "AddDefault" returns the green brush; value 5 with
            // the same parameter passes both checks and comes back unchanged.
            if (System.Convert.ToInt32(value) < 0 & parameter != null && (parameter.ToString() == "AddDefault"))
                return Green;

            // With "DevBackColor" outside the DeepBlue theme this converter returns the value
            // itself, unlike the string converters below, which return black.
            if (parameter != null && parameter.ToString() == ("DevBackColor"))
            {
                if (ThemeManager.ApplicationThemeName.ToString() == ("DeepBlue"))
                {

                    // In DeepBlue a negative value gets black and zero or a positive value gets
                    // white, e.g. -1 gives black and 0 gives white.
                    if (System.Convert.ToInt32(value) < 0)
                    {
                        return DevDark;

                    }
                    else return DevWhite;
                }

            }

            else return value;
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// Same scheme as ValToColorConverter, but the matched value is the literal text "NULL" rather
    /// than a negative number.
    /// </summary>
    public class StringToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            SolidColorBrush Green = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 00, 255, 00));
            SolidColorBrush DevWhite = new SolidColorBrush(System.Windows.Media.Colors.White);
            SolidColorBrush DevDark = new SolidColorBrush(System.Windows.Media.Colors.Black);
            // Only the exact upper-case string "NULL" matches; a real null converts to an empty
            // string and does not.
            if (System.Convert.ToString(value) == "NULL" && parameter != null && (parameter.ToString() == "AddDefault"))
                return Green;

            if (parameter != null && parameter.ToString() == ("DevBackColor"))
            {
                // Under any theme other than DeepBlue, "DevBackColor" always gives black here,
                // whatever the value.
                if (ThemeManager.ApplicationThemeName.ToString() == ("DeepBlue"))
                {

                    if (System.Convert.ToString(value) == "NULL")
                    {
                        return DevDark;

                    }
                    else return DevWhite;
                }
                else
					return DevDark;

            }

            else return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// Highlights summary rows by their label: with "AddDefault", "Total" gets green and
    /// "StockTotal" gets yellow, and any other label is returned unchanged.
    /// </summary>
    public class StringToColorConverNotional : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            SolidColorBrush Green = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 00, 255, 00));
            SolidColorBrush Yellow = new SolidColorBrush(System.Windows.Media.Colors.Yellow);
            SolidColorBrush DevWhite = new SolidColorBrush(System.Windows.Media.Colors.White);
            SolidColorBrush DevDark = new SolidColorBrush(System.Windows.Media.Colors.Black);
            if (System.Convert.ToString(value) == "Total" && parameter != null && (parameter.ToString() == "AddDefault"))
                return Green;
            if (System.Convert.ToString(value) == "StockTotal" && parameter != null && (parameter.ToString() == "AddDefault"))
                return Yellow;

            if (parameter != null && parameter.ToString() == ("DevBackColor"))
            {
                if (ThemeManager.ApplicationThemeName.ToString() == ("DeepBlue"))
                {

                    // In DeepBlue both summary labels get black and every other label gets white.
                    if (System.Convert.ToString(value) == "StockTotal" || System.Convert.ToString(value) == "Total")
                    {
                        return DevDark;

                    }
                    else return DevWhite;
                }
                else
                    return DevDark;

            }

            else return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// Unlike the other "AddDefault" converters, this one ignores the value for "AddDefault" and
    /// returns green for every cell; the value is examined only for "DevBackColor".
    /// </summary>
    public class ColumnColorConverNotional : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            SolidColorBrush Green = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 00, 255, 00));
            SolidColorBrush Yellow = new SolidColorBrush(System.Windows.Media.Colors.Yellow);
            SolidColorBrush DevWhite = new SolidColorBrush(System.Windows.Media.Colors.White);
            SolidColorBrush DevDark = new SolidColorBrush(System.Windows.Media.Colors.Black);

            if (parameter != null && parameter.ToString() == "AddDefault")
                return Green;

            if (parameter != null && parameter.ToString() == ("DevBackColor"))
            {
                if (ThemeManager.ApplicationThemeName.ToString() == ("DeepBlue"))
                {

                    if (System.Convert.ToString(value) == "StockTotal" || System.Convert.ToString(value) == "Total")
                    {
                        return DevDark;

                    }
                    else return DevWhite;
                }
                else
                    return DevDark;

            }

            else return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// Colours transaction states: with "AddDefault", "Pending" gets the partly transparent brush
    /// held in Green (alpha 120) and "Confirm" gets the orange brush held in Yellow.
    /// </summary>
    public class StringToColorConvertTxn : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            SolidColorBrush Green = new SolidColorBrush(System.Windows.Media.Color.FromArgb(120, 255, 128, 255));
            SolidColorBrush Yellow = new SolidColorBrush(System.Windows.Media.Colors.Orange);
            SolidColorBrush DevWhite = new SolidColorBrush(System.Windows.Media.Colors.White);
            SolidColorBrush DevDark = new SolidColorBrush(System.Windows.Media.Colors.Black);
            if (System.Convert.ToString(value) == "Pending" && parameter != null && (parameter.ToString() == "AddDefault"))
                return Green;
            if (System.Convert.ToString(value) == "Confirm" && parameter != null && (parameter.ToString() == "AddDefault"))
                return Yellow;

            if (parameter != null && parameter.ToString() == ("DevBackColor"))
            {
                if (ThemeManager.ApplicationThemeName.ToString() == ("DeepBlue"))
                {

                    if (System.Convert.ToString(value) == "Pending" || System.Convert.ToString(value) == "Confirm")
                    {
                        return DevDark;

                    }
                    else return DevWhite;
                }
                else

                    return DevDark;

            }

            else return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Converts numeric 0/1 to "No"/"Yes" text for display, and booleans back to 0/1.
    /// </summary>
    public class BooleanToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Convert.ToInt16 treats null as 0, so null shows "No". A number other than 0 or
                // 1, e.g. 2, is returned unchanged. Non-numeric text, or a number outside the
                // Int16 range, throws inside the try, and the catch returns null.
                if (System.Convert.ToInt16(value) == 0)
                    return "No";
                if (System.Convert.ToInt16(value) == 1)
                    return "Yes";

                return value;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Convert.ToBoolean accepts booleans, numbers (non-zero is true) and the strings
                // "True"/"False", and treats null as false, giving 0. Text such as "Yes" throws,
                // and the catch returns null.
                if (System.Convert.ToBoolean(value))
                    return 1;
                if (!System.Convert.ToBoolean(value))
                    return 0;

                return value;
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Expects the value's text to be two numbers joined by '~': the first part is read into Dr and
    /// the second into Cr, e.g. "150~0".
    /// </summary>
    public class FinancialZoomDebitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string Total = value.ToString();
            // VB Val reads the leading number of each part and yields 0 when there is none, so
            // "abc~" counts as zero on both sides.
            double Dr = Microsoft.VisualBasic.Conversion.Val(Total.Split('~').GetValue(0));
            double Cr = Microsoft.VisualBasic.Conversion.Val(value.ToString().Split('~').GetValue(1));

            // Example: "150~0" gives blue, "0~25" gives red, and "0~0" gives the theme's neutral
            // colour. When both parts are non-zero, Dr wins and the result is blue.
            if (Dr == 0 && Cr == 0)
            {


                if (ThemeManager.ApplicationThemeName == ("DeepBlue"))
                    return new SolidColorBrush(System.Windows.Media.Colors.White);
                else return new SolidColorBrush(System.Windows.Media.Colors.Black);

            }
            else if (Dr != 0) return new SolidColorBrush(System.Windows.Media.Colors.Blue);
            else return new SolidColorBrush(System.Windows.Media.Colors.Red);
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    public class FinancialZoomNetConverter : IValueConverter
    {
        SolidColorBrush brush = new SolidColorBrush(System.Windows.Media.Colors.Blue);

        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // The brush field is reassigned at the start of every call, so no state carries over
            // between calls. The parameter must not be null, because ToString is called on it
            // before any check. "DC" selects blue; any other parameter selects red.
            if (parameter.ToString() == "DC") brush = new SolidColorBrush(System.Windows.Media.Colors.Blue);
            else brush = new SolidColorBrush(System.Windows.Media.Colors.Red);

            if (value != null)
            {

                // The value must be a boxed double for the unboxing casts. For any parameter but
                // "Days", a non-zero value gets the chosen brush, e.g. "DC" with 12.5 gives blue.
                if (parameter.ToString() != "Days")
                {
                    if ((double)value != 0) return brush;
                    else if (ThemeManager.ApplicationThemeName == ("DeepBlue"))
                        return new SolidColorBrush(System.Windows.Media.Colors.White);
                    else return new SolidColorBrush(System.Windows.Media.Colors.Black);
                }

                else if (parameter.ToString() == "Days")
                {
                    // For "Days" the sign is read from the text. A leading '-' gets the
                    // parameter's brush, which is red because "Days" is not "DC"; a positive value
                    // gets blue. For example, -3.0 is red and 4.0 is blue, and zero falls to the
                    // theme colour.
                    if ((double)value != 0 & value.ToString().Substring(0, 1) == "-") return brush;
                    else if ((double)value != 0 & value.ToString().Substring(0, 1) != "-")
                    {
                        brush = new SolidColorBrush(System.Windows.Media.Colors.Blue);
                        return brush;
                    }
                    else if (ThemeManager.ApplicationThemeName == ("DeepBlue"))
                        return new SolidColorBrush(System.Windows.Media.Colors.White);
                    else return new SolidColorBrush(System.Windows.Media.Colors.Black);
                }


            }

            // Reached only for a null value, which gets black regardless of theme.
            return new SolidColorBrush(System.Windows.Media.Colors.Black);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
