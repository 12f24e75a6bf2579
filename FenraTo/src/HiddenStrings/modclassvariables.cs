// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace genericfunctions
{
    public static class modclassvariables
    {
        public static string RsConnectionSouldbe64bit { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("modclassvariables")); } }
        public static string RsConnectionnotopen { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("modclassvariables")); } }
    }
}
