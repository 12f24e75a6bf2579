// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace Resources
{
    public static class Resource
    {
        public static string FN_MAND_CLIENT { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Resource")); } }
        public static string FN_SHOW_WARN { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Resource")); } }
        public static string STR_GEN_DbConnection { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Resource")); } }
    }
}
