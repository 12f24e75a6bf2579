using System;
using System.Globalization;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>Parsing helpers of the profile-change validation (ProfileChange.Validation.cs, POA date).</summary>
    public static class MyParseExtension
    {
        /// <summary>The date in vText when it is written DD/MM/YYYY (day and month may be one digit); else null.</summary>
        public static DateTime? TryParseDateString(this string vText)
        {
            DateTime date;
            if (DateTime.TryParseExact((vText ?? string.Empty).Trim(), new[] { "dd/MM/yyyy", "d/M/yyyy" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return null;
        }

        /// <summary>True when vValue holds a value.</summary>
        public static bool IsNotNull(this object vValue)
        {
            return vValue != null;
        }
    }
}
