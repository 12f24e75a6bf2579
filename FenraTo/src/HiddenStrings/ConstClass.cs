// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace Poatoobligation
{
    public static class ConstClass
    {
        public static string C_LD1 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ConstClass")); } }
        public static string C_LD16 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ConstClass")); } }
        public static string C_LD17721 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ConstClass")); } }
        public static string C_LD17723 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ConstClass")); } }
        public static string C_LD18 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ConstClass")); } }
        public static string C_LD207 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ConstClass")); } }
        public static string C_LD4 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ConstClass")); } }
        public static string C_LD9 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ConstClass")); } }
    }
}
