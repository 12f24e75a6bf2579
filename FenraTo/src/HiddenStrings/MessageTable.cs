// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace genericfunctions
{
    public static class MessageTable
    {
        public static string Get_Message(int tnId)
        {
            throw new NotSupportedException(Velmera.HiddenStringTable.Message("MessageTable"));
        }
    }
}
