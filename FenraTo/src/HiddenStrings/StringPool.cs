// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace Poatoobligation
{
    public static class StringPool
    {
        public static string Get(int tnId)
        {
            throw new NotSupportedException(Velmera.HiddenStringTable.Message("StringPool"));
        }
    }
}
