/*
 * Reads a small header from a stream and, depending on two flag bits, DES-decrypts and/or
 * deflate-decompresses the rest into shared static buffers. It returns the result as a byte array.
 * The flag byte is inverted before testing: a cleared bit 2 selects decryption and a cleared bit 8
 * selects decompression. When both are chosen, decryption runs first and decompression reads the
 * decrypted buffer. Because both buffers are static and reused, Unpack serialises callers on
 * syncRoot.
 */
using System;
using System.Text;

namespace  A
{
    // Unpacks streams that may be DES-encrypted and/or deflate-compressed
    internal class StreamUnpacker
    {
        /*************************************************************************
         * Helper functions
         *************************************************************************/
        static private string GetAssemblyName(System.Reflection.Assembly assembly)
        {
            // Keeps the text before the first comma of the full name, so "Lib, Version=..." gives
            // "Lib".
            string cname = assembly.FullName;
            int i = cname.IndexOf(',');
            if (i >= 0) cname = cname.Substring(0, i);
            return cname;
        }

        /// <summary>
        /// Returns the 8-byte public key token parsed from the assembly's full name, or null when
        /// there is no token, it reads "null", or parsing fails for any reason.
        /// </summary>
        static private byte[] GetPublicKeyToken(System.Reflection.Assembly assembly)
        {
            try
            {
                string cname = assembly.FullName;
                int i = cname.IndexOf("PublicKeyToken=");
                if (i < 0)
                {
                    i = cname.IndexOf("publickeytoken=");
                }
                if (i < 0) return null;
                // Skips the 15 characters of "PublicKeyToken=" to reach the hex digits.
                i += 15;
                if (cname[i] == 'n' || cname[i] == 'N') return null;
                string strtoken = cname.Substring(i, 16);
                long token = Int64.Parse(strtoken, System.Globalization.NumberStyles.HexNumber);
                byte[] tokenb = BitConverter.GetBytes(token);
                // BitConverter gives little-endian bytes on little-endian machines, so reversing
                // puts them in text order: "0123456789abcdef" becomes 01 23 45 67 89 ab cd ef.
                Array.Reverse(tokenb);
                return tokenb;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Shared across all calls; the buffers are overwritten from position 0 on each unpack, so
        /// callers must not run concurrently.
        /// </summary>
        static private readonly object syncRoot;
        static private readonly System.IO.MemoryStream decryptBuffer = null;
        static private readonly System.IO.MemoryStream inflateBuffer = null;
        static private readonly int decryptBufferSize;
        static private readonly int inflateBufferSize;

        static StreamUnpacker()
        {
            // Sentinel sizes tell the capacity code to size from the input: decrypt uses the input
            // length and inflate uses twice the source length.
            decryptBufferSize = Int32.MaxValue;
            inflateBufferSize = Int32.MinValue;
            decryptBuffer = new System.IO.MemoryStream(0);
            inflateBuffer = new System.IO.MemoryStream(0);
            syncRoot = new object();
        }

        public StreamUnpacker()
        {
        }

        static internal byte[] Unpack(System.IO.Stream input)
        {
            // Serialises access to the static buffers.
            lock (syncRoot)
            {
                return UnpackCore(97L, input);
            }
        }

        static internal byte[] UnpackSafe(long tag, System.IO.Stream input)
        {
            try
            {
                return Unpack(input);
            }
            catch (System.Security.HostProtectionException)
            {
                // If taking the lock raises HostProtectionException, the core is called directly
                // outside the lock.
                return UnpackCore(97L, input);
            }
        }

        static internal byte[] UnpackCore(long tag, System.IO.Stream input)
        {
            System.IO.Stream source = input;
            System.IO.MemoryStream output = null;

            // Get the flag
            int i;
            // Skips the first three header bytes; the fourth byte holds the flags.
            for (i = 1; i < 4; i++) input.ReadByte();
            // If the stream is already exhausted, ReadByte's -1 becomes 0xFFFF, which inverts to
            // 0, so no flag is set.
            ushort flags = (ushort)input.ReadByte();

            // Reverse bitflags
            flags = (ushort)~flags;

            // Check flags
            if ((flags & 2) != 0)
            {
                // DES Provider
                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                // Get Initialization Vector
                byte[] iv = new byte[8];
                // After the 4 header bytes, the layout is an 8-byte IV, then an 8-byte key, then
                // the ciphertext from offset 20.
                input.Read(iv, 0, 8);
                des.IV = iv;

                byte[] key = new byte[8];
                int keyRead = input.Read(key, 0, 8);
                bool emptyKey = true;
                foreach (byte keyByte in key) if (keyByte != 0)
                    {
                        emptyKey = false;
                        break;
                    }
                // When all 8 key bytes are zero, the key is taken from the executing assembly's
                // public key token instead.
                if (emptyKey) key = GetPublicKeyToken(System.Reflection.Assembly.GetExecutingAssembly());
                des.Key = key;

                if (decryptBuffer == null)
                    if (decryptBufferSize == Int32.MaxValue) decryptBuffer.Capacity = (int)input.Length;
                    else decryptBuffer.Capacity = decryptBufferSize;
                decryptBuffer.Position = 0;

                System.Security.Cryptography.ICryptoTransform decryptor = des.CreateDecryptor();
                int inputBlockSize = decryptor.InputBlockSize;
                int outputBlockSize = decryptor.OutputBlockSize;
                byte[] outputBlock = new byte[decryptor.OutputBlockSize];
                byte[] inputBlock = new byte[decryptor.InputBlockSize];

                int position = (int)input.Position;
                // Leaves the last block for TransformFinalBlock. For example, with the position at
                // 20 and a length of 60, blocks are read at 20, 28, 36 and 44, and the 8 bytes at
                // 52 go to the final call.
                while (position + inputBlockSize < input.Length)
                {
                    int blockRead = input.Read(inputBlock, 0, inputBlockSize);
                    int transformed = decryptor.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);
                    decryptBuffer.Write(outputBlock, 0, transformed);
                    position += inputBlockSize;
                }
                int lastRead = input.Read(inputBlock, 0, (int)(input.Length - position));
                // The final transform handles the last partial or full block and removes padding,
                // so its output length can be shorter than its input.
                byte[] finalBlock = decryptor.TransformFinalBlock(inputBlock, 0, (int)(input.Length - position));
                decryptBuffer.Write(finalBlock, 0, finalBlock.Length);

                // Decompression, if requested, reads the decrypted bytes rather than the raw
                // input.
                source = decryptBuffer;
                source.Position = 0;

                // readjust the source buffer to the DES output
                output = decryptBuffer;
            }
            if ((flags & 8) != 0)
            {
                // deflate
                if (inflateBuffer == null)
                    if (inflateBufferSize == Int32.MinValue) inflateBuffer.Capacity = (int)source.Length * 2;
                    else inflateBuffer.Capacity = inflateBufferSize;
                inflateBuffer.Position = 0;

                System.IO.Compression.DeflateStream inflater = new System.IO.Compression.DeflateStream(source, System.IO.Compression.CompressionMode.Decompress);
                int bufferSize = 1000;
                byte[] buffer = new byte[bufferSize];
                int read;
                // Reads in 1000-byte chunks and stops at the first read that returns fewer bytes
                // than the chunk size.
                do
                {
                    read = inflater.Read(buffer, 0, bufferSize);
                    if (read > 0) inflateBuffer.Write(buffer, 0, read);
                }
                while (read >= bufferSize);

                output = inflateBuffer;
            }

            if (output != null) return output.ToArray();

            // With neither flag set, returns everything after the 4-byte header unchanged.
            byte[] remaining = new byte[input.Length - input.Position];
            int remainingRead = input.Read(remaining, 0, remaining.Length);
            return remaining;

        }
    }
}
