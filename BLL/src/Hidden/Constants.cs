// Values not in the source: the record type and the transaction type codes that bllTransactionBook
// hands to DAL from Constants are not in the source and the code does not show them. None is
// invented: each member throws.
using System;

namespace BLL
{
    internal static class Constants
    {
        static string Hidden(string name)
        {
            throw new NotSupportedException("The values of Constants are not in the source (Constants." + name + ").");
        }

        internal static class RecordType
        {
            internal static string CLIENT { get { return Hidden("RecordType.CLIENT"); } }
        }

        internal static class TrnasactionType
        {
            internal static string ALLTRANSACTION { get { return Hidden("TrnasactionType.ALLTRANSACTION"); } }
            internal static string BUY { get { return Hidden("TrnasactionType.BUY"); } }
            internal static string BUYBACK { get { return Hidden("TrnasactionType.BUYBACK"); } }
            internal static string DELIVERYIN { get { return Hidden("TrnasactionType.DELIVERYIN"); } }
            internal static string DELIVERYOUT { get { return Hidden("TrnasactionType.DELIVERYOUT"); } }
            internal static string SALE { get { return Hidden("TrnasactionType.SALE"); } }
        }
    }
}
