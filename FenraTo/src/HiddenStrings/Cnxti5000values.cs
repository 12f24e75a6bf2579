// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace Cregistryvalues
{
    public static class Cnxti5000values
    {
        public static string CContractuserinformation { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Cnxti5000values")); } }
    }
}
