// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

// Global namespace: brokqry (namespace brokerage) and Register (namespace commonregister) call it unqualified.
public static class StringTable
{
    public static string Get(int tnOffset)
    {
        throw new NotSupportedException(Velmera.HiddenStringTable.Message("StringTable"));
    }
}
