/*
 * Treats two dpChargesOffSet records as equal whenever their CCLIENTCODE values match, ignoring
 * all other fields.
 */
using System.Collections.Generic;

using Model;

namespace FenraTo.DayToDay.HoldingTransactionCharges
{
    public class ListComparer : IEqualityComparer<dpChargesOffSet>
    {
        public bool Equals(dpChargesOffSet x, dpChargesOffSet y)
        {
            if (x.CCLIENTCODE == y.CCLIENTCODE)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Hashes only CCLIENTCODE, so records that Equals matches always share a hash code, as
        /// hash-based collections require.
        /// </summary>
        public int GetHashCode(dpChargesOffSet obj)
        {
            return obj.CCLIENTCODE.GetHashCode();
        }
    }
}
