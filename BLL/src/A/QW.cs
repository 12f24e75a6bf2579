// Hidden strings: the product hands out its strings by number from a table that is not in the
// source. Per the owner's rule nothing is decoded and no plain text stands in; each member throws.
using System;

namespace A
{
    internal static class QW
    {
        internal static string NN(int n)
        {
            throw new NotSupportedException("The product's hidden string table is not in the source (A.QW.NN(" + n + ")).");
        }
    }
}
