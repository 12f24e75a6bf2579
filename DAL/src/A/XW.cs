// Hidden strings: A.XW.NN(n) hands out the product's error-mapping texts (ODBCError.ErrorList) by
// number from a string table that is not in the source. Nothing is decoded and no text is put in
// its place (see README, "Hidden strings"): every call throws NotSupportedException.
using System;

namespace A
{
    internal static class XW
    {
        internal static string NN(int n)
        {
            throw new NotSupportedException(string.Format("A.XW.NN({0}): the product's hidden string table is not in the source.", n));
        }
    }
}
