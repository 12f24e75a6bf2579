/*
 * Holds a byte table and decodes UTF-16 strings from it by byte offset. The static constructor
 * fills the table once, from an embedded resource stream whose name is stored as Base64 and passed
 * through VW.YN. Each entry has a 1-, 2- or 4-byte big-endian length prefix followed by that many
 * bytes.
 */
using System;

namespace A
{
    internal class StringTable
    {
        internal static readonly byte[] Data;

        static StringTable()
        {
            if (Data == null)
            {
                var resourceName = "TERSZWxpZ2FyZS5CTEwk";
                var nameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                Data = VW.YN(97L, stream);
            }
        }

        internal static string Get(int offset)
        {
            var length = 0;
            // The top two bits of the first byte pick the prefix size. 0x gives a 7-bit length in
            // one byte, 10 gives a 14-bit length in two bytes, and 11 gives a 30-bit length in
            // four bytes. For example, 0x81 0x04 gives 260 bytes, which is 130 characters.
            if ((StringTable.Data[offset] & 128) == 0)
            {
                length = StringTable.Data[offset];
                offset++;
            }
            else if ((StringTable.Data[offset] & 64) == 0)
            {
                length = (StringTable.Data[offset] & ~128) << 8;
                length |= StringTable.Data[offset + 1];
                offset += 2;
            }
            else
            {
                length = (StringTable.Data[offset] & ~192) << 24;
                length |= (StringTable.Data[offset + 1]) << 16;
                length |= (StringTable.Data[offset + 2]) << 8;
                length |= (StringTable.Data[offset + 3]);
                offset += 4;
            }
            if (length < 1) return string.Empty;
            var text = System.Text.Encoding.Unicode.GetString(StringTable.Data, offset, length);
            // The string is interned, so repeated calls for the same offset return the same
            // instance.
            return string.Intern(text);
        }
    }
}
