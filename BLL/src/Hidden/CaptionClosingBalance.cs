// Hidden strings: the CSV header texts that bllCashSegmentCumulative reads from
// CaptionClosingBalance come from the product's string table, which is not in the source. Per the
// owner's rule none is decoded and no plain text stands in: each member throws.
using System;

namespace BLL
{
    internal static class CaptionClosingBalance
    {
        static string Hidden(string name)
        {
            throw new NotSupportedException("The product's hidden string table is not in the source (CaptionClosingBalance." + name + ").");
        }

        internal static string BBODate { get { return Hidden("BBODate"); } }
        internal static string BBOTime { get { return Hidden("BBOTime"); } }
    }
}
