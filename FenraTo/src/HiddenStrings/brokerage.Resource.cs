// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace brokerage
{
    public static class Resource
    {
        public static string Connectionisnotopen { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Resource")); } }
        public static string Firmnumberisnull { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Resource")); } }
        public static string _realtime_property { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Resource")); } }
    }
}
