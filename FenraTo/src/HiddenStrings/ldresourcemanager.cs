// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace Velmera
{
    /// <summary>Type of ldclasslibrary.myResourceManager (the "gsSoft_..." resource strings).</summary>
    public class ldresourcemanager
    {
        public string GetString(string tcName)
        {
            throw new NotSupportedException(HiddenStringTable.Message("ldclasslibrary.myResourceManager"));
        }
    }

    /// <summary>Type of ldclasslibrary.gcMessages (numbered session messages).</summary>
    public class ldmessagetable
    {
        public ldmessagetable Messages
        {
            get { return this; }
        }

        public string this[int tnMessageno]
        {
            get { throw new NotSupportedException(HiddenStringTable.Message("ldclasslibrary.gcMessages")); }
        }
    }
}
