// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace genericfunctions.Properties
{
    public static class Resources
    {
        public static string Computername { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Resources")); } }
        public static string DatabaseeErrormsg1 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Resources")); } }
        public static string DatabaseeErrormsg205 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Resources")); } }
        public static string FALSE { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Resources")); } }
        public static string lineno { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Resources")); } }
    }
}
