// Hidden strings: the client snapshot reads its captions, field names, masks and messages from the
// product's hidden string table by number (Ml.Hndl(n)). That table is not in the source, so this
// class only lets the callers compile: every call throws NotSupportedException (README, "Hidden
// strings"). Nothing here decodes or holds any of those strings.
using System;

namespace FenraTo.LiveMarginReport
{
    public static class Ml
    {
        public static string Hndl(int vId)
        {
            throw new NotSupportedException(string.Format("String {0}: the product's hidden string table (Ml) is not in the source.", vId));
        }
    }
}
