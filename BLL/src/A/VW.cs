// Hidden strings: the decoder behind A.StringTable reads a manifest resource that is not in the
// source. Per the owner's rule no decoder is written; the member throws.
using System;
using System.IO;

namespace A
{
    internal static class VW
    {
        internal static byte[] YN(long key, Stream stream)
        {
            throw new NotSupportedException("The product's hidden string table is not in the source (A.VW.YN).");
        }
    }
}
