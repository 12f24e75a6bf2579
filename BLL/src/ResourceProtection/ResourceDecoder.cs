/*
 * Turns a stream into bytes after a short header: three bytes are skipped, then a flag byte is
 * read and inverted. Bit 0x2 of the inverted flags means the rest is DES-decrypted with an IV and
 * key read from the stream. Bit 0x8 means the data is then inflated with Deflate. With neither bit
 * set, the remaining bytes are returned as they are. The decrypted and inflated output goes into
 * two static memory streams shared by all calls, and Decode serialises access to them with a lock.
 */
using System.IO;
using System.Data;
using System.Net.Mail;
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO.Compression;
using System.Reflection;
using System.Security.Policy;
namespace ResourceProtection
{
    class ResourceDecoder
    {
        private static readonly object syncRoot;
        private static readonly int decryptBufferCapacity;
        private static readonly int inflateBufferCapacity;
        private static readonly MemoryStream decryptBuffer = null;
        private static readonly MemoryStream inflateBuffer = null;
        private static readonly byte reserved;
        /// <summary>
        /// Creates the two empty shared buffers, which grow as they are written, and the lock
        /// object used by Decode.
        /// </summary>
        static ResourceDecoder()
        {
            decryptBufferCapacity = Int32.MaxValue;
            inflateBufferCapacity = Int32.MinValue;
            decryptBuffer = new MemoryStream(0);
            inflateBuffer = new MemoryStream(0);
            syncRoot = new object();
        }
        /// <summary>
        /// Returns the text before the first comma of the full name, for example "Lib" from "Lib,
        /// Version=...". It returns the whole name when there is no comma.
        /// </summary>
        static string GetAssemblyShortName(Assembly assembly)
        {
            string name = assembly.FullName;
            int commaIndex = name.IndexOf(',');
            if (commaIndex >= 0)
                name = name.Substring(0, commaIndex);
            return name;
        }
        /// <summary>
        /// Reads the 16 hex characters after "PublicKeyToken=" and returns them as 8 bytes.
        /// Reversing the array after BitConverter puts the bytes in the order of the text on a
        /// little-endian machine. It returns null when the token is absent, is "null", or does not
        /// parse.
        /// </summary>
        static byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                string fullName = assembly.FullName;
                int index = fullName.IndexOf("PublicKeyToken=");
                if (index < 0)
                    index = fullName.IndexOf("publickeytoken=");
                if (index < 0)
                    return null;
                index += 15;
                if (fullName[index] == 'n' || fullName[index] == 'N')
                    return null;
                string tokenText = fullName.Substring(index, 16);
                long token = Int64.Parse(tokenText, System.Globalization.NumberStyles.HexNumber);
                byte[] tokenBytes = BitConverter.GetBytes(token);
                Array.Reverse(tokenBytes);
                return tokenBytes;
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Holds the lock for the whole decode, because the static buffers are reset and written on
        /// every call.
        /// </summary>
        internal static byte[] Decode(Stream input)
        {
            lock (ResourceDecoder.syncRoot)
            {
                return DecodeCore(97, input);
            }
        }
        /// <summary>
        /// If Decode throws HostProtectionException, it calls DecodeCore again on the same stream
        /// without taking the lock.
        /// </summary>
        internal static byte[] DecodeWithFallback(long sizeHint, Stream input)
        {
            try
            {
                return Decode(input);
            }
            catch (System.Security.HostProtectionException)
            {
                return DecodeCore(97, input);
            }
        }
        internal static byte[] DecodeCore(long sizeHint, Stream input)
        {
            Stream source = input;
            MemoryStream result = null;

            for (int index = 1; index < 4; index++)
            {
                input.ReadByte();
            }
            // ReadByte returns -1 at the end of the stream, which inverts to 0, so no bits are
            // set. Example: a flag byte of 0xF5 inverts to low bits 0x0A, which sets both 0x2 and
            // 0x8, so the data is decrypted and then inflated.
            ushort flags = (ushort)input.ReadByte();
            flags = (ushort)~flags;
            if ((flags & 0x2) != 0)
            {
                DESCryptoServiceProvider csp = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                input.Read(iv, 0, 8);
                csp.IV = iv;
                byte[] key = new byte[8];
                input.Read(key, 0, 8);

                bool isKeyZero = true;
                foreach (byte keyByte in key)
                    if (keyByte != 0)
                    {
                        isKeyZero = false;
                        break;
                    }
                // When the key read from the stream is all zero bytes, the executing assembly's
                // public key token is used as the key instead.
                if (isKeyZero)
                    key = GetPublicKeyToken(Assembly.GetExecutingAssembly());
                csp.Key = key;
                if (decryptBuffer == null)
                    if (decryptBufferCapacity == Int32.MaxValue)
                        decryptBuffer.Capacity = (int)input.Length;
                    else
                        decryptBuffer.Capacity = decryptBufferCapacity;
                decryptBuffer.Position = 0;
                ICryptoTransform transform = csp.CreateDecryptor();
                int inputBlockSize = transform.InputBlockSize;
                int outputBlockSize = transform.OutputBlockSize;
                byte[] outputBlock = new byte[transform.OutputBlockSize];
                byte[] inputBlock = new byte[transform.InputBlockSize];
                // This loop and the reads after it use Position and Length, so the input must be
                // seekable.
                int position = (int)input.Position;
                // Full blocks are decrypted while more than one block's worth of bytes remains.
                // The last 1 to 8 bytes go to TransformFinalBlock, which strips the padding.
                // Example: 24 bytes after the header give two looped blocks and one final block of
                // 8.
                while (position + inputBlockSize < input.Length)
                {
                    input.Read(inputBlock, 0, inputBlockSize);
                    int written = transform.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);
                    decryptBuffer.Write(outputBlock, 0, written);
                    position += inputBlockSize;
                }
                input.Read(inputBlock, 0, (int)(input.Length - position));
                byte[] finalBlock = transform.TransformFinalBlock(inputBlock, 0, (int)(input.Length - position));
                decryptBuffer.Write(finalBlock, 0, finalBlock.Length);
                source = decryptBuffer;
                source.Position = 0;
                result = decryptBuffer;
            }

            // When both bits are set, inflation reads from the decrypted buffer, because source
            // was switched to it and rewound to position 0.
            if ((flags & 0x8) != 0)
            {
                if (inflateBuffer == null)
                    if (inflateBufferCapacity == Int32.MinValue)
                        inflateBuffer.Capacity = (int)source.Length * 2;
                    else
                        inflateBuffer.Capacity = inflateBufferCapacity;
                inflateBuffer.Position = 0;
                DeflateStream gs = new DeflateStream(source, CompressionMode.Decompress);
                int BufferSize = 1000;
                byte[] block = new byte[BufferSize];
                int bytesRead;
                do
                {
                    bytesRead = gs.Read(block, 0, BufferSize);
                    if (bytesRead > 0) inflateBuffer.Write(block, 0, bytesRead);
                } while (bytesRead >= BufferSize);
                result = inflateBuffer;
            }

            // ToArray copies the used contents of the shared buffer, so the returned array does
            // not change when a later call reuses that buffer.
            if (result != null)
                return result.ToArray();
            // With neither bit set, the bytes after the four header bytes are returned unchanged.
            byte[] remaining = new byte[input.Length - input.Position];
            input.Read(remaining, 0, remaining.Length);
            return remaining;
        }
    }
}
