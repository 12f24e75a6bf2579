// Hidden strings: BriroRex.BLL.TrialBalance reads its column names and formats through Fn.fhs1
// from a table that is not in the source. Per the owner's rule nothing is decoded; it throws.
using System;

namespace BriroRex.BLL
{
    internal static class Fn
    {
        internal static string fhs1(string code)
        {
            throw new NotSupportedException("The product's hidden string table is not in the source (Fn.fhs1(\"" + code + "\")).");
        }
    }
}
