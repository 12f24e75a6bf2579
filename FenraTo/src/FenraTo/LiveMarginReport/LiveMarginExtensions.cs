using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraTo.LiveMarginReport
{
    public static class LiveMarginExtensions
    {
        /// <summary>
        /// Joins one text per item with the separator, e.g. the margin calculator's planned trades
        /// into "SYM~CE~date~100~50|SYM2~PE~date~200~-25".
        /// </summary>
        public static string Join<T>(this IEnumerable<T> vSource, string vSeparator, Func<T, string> vSelector)
        {
            return string.Join(vSeparator, vSource.Select(vSelector));
        }
    }
}
