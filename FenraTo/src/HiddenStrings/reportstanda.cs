// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace reportstanda
{
    public static class reportstanda
    {
        public static string General { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("reportstanda")); } }
    }
}
