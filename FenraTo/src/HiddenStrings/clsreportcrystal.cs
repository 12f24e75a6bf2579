// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace ldclassservice
{
    public static class clsreportcrystal
    {
        public static string getConnectionerror(int tnId)
        {
            throw new NotSupportedException(Velmera.HiddenStringTable.Message("clsreportcrystal"));
        }
    }
}
