using System;
using System.Globalization;
using System.Windows.Data;

namespace AppControls
{
    /// <summary>Converts between bool and int (true is 1, false is 0), whichever way the binding needs.</summary>
    public class BooleanToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return To(value, targetType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return To(value, targetType);
        }

        /// <summary>
        /// Works both ways: an int target gets 1 or 0 from a bool, and any other target gets a
        /// bool, with a non-zero number counting as true. Null stays null. A value Convert.ToInt32
        /// cannot read throws.
        /// </summary>
        static object To(object value, Type targetType)
        {
            if (value == null)
                return null;
            // A target of int? is treated the same as int.
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (type == typeof(int))
                return value is bool b ? (b ? 1 : 0) : System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
            return value is bool ? value : System.Convert.ToInt32(value, CultureInfo.InvariantCulture) != 0;
        }
    }
}
