// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace Norrazo
{
    public static class ldconstants
    {
        public static string LOAN_OBJECT_SEVERITY { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldconstants")); } }
        public static string NO_VALUES_PRESENT { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldconstants")); } }
        public static string RECORDSRETREIVED { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldconstants")); } }
        public static string SERVER_CONNECT_ERROR { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldconstants")); } }
        public static string WRONG_VERSION_DATAPROVIDER { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldconstants")); } }
        public static string on { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldconstants")); } }
        public static string status_active { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldconstants")); } }
        public static string yes { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldconstants")); } }
    }
}
