/*
 * Treats two dpChargesOffSet records as equal when their CCLIENTCODE values match, so hash-based
 * collections keep one record per client code.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Model;
namespace FenraTo.DayToDay.HoldingTransactionCharges
{
    public class ListComparer : IEqualityComparer<dpChargesOffSet>
    {
        #region IEqualityComparer<dpChargesOffSet> Members

        public bool Equals(dpChargesOffSet x, dpChargesOffSet y)
        {

            if (x.CCLIENTCODE == y.CCLIENTCODE)
            { return true; }
            return false;
        }

        public int GetHashCode(dpChargesOffSet obj)
        {
            // Hashes only CCLIENTCODE, matching Equals, so records judged equal always share a
            // hash code.
            return obj.CCLIENTCODE.GetHashCode();
        }

        #endregion

    }
}
