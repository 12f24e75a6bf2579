/*
 * Loads a byte array once from an embedded manifest resource, passing the resource stream and the
 * number 97 to cf2cc55c7e77d923fc49c36112e186471.ce69cdb2bb9b3e786e834505ee1599f73, and keeps the
 * result in a shared static field. Callers then read typed values at fixed offsets, in the
 * machine's byte order, or copy a length-prefixed run of bytes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Text;
using System.Security.Cryptography;
using Microsoft.VisualBasic;

namespace Core
{
	internal class BlobReader
	{
		internal static readonly byte[] Blob;

		internal readonly int Version;

		/// <summary>
		/// Runs once, before the first use of any static member, so the readers below always see
		/// Blob already filled.
		/// </summary>
		static BlobReader()
		{
			if (BlobReader.Blob == null)
			{
				string @string = Encoding.UTF8.GetString(Convert.FromBase64String("TERSYWtzaGFrRGxsJQ=="));
				Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(@string);
				BlobReader.Blob = cf2cc55c7e77d923fc49c36112e186471.ce69cdb2bb9b3e786e834505ee1599f73((long)97, manifestResourceStream);
			}
		}

		internal static int ReadInt32(int offset)
		{
			return BitConverter.ToInt32(BlobReader.Blob, offset);
		}

		internal static long ReadInt64(int offset)
		{
			return BitConverter.ToInt64(BlobReader.Blob, offset);
		}

		internal static float ReadSingle(int offset)
		{
			return BitConverter.ToSingle(BlobReader.Blob, offset);
		}

		internal static double ReadDouble(int offset)
		{
			return BitConverter.ToDouble(BlobReader.Blob, offset);
		}

		internal static void CopyPrefixedBytes(Array destination, int offset)
		{
			int num = 0;
			// The first byte's high bits choose the length-prefix width. Top bit clear gives a
			// one-byte length of 0–127. Bits 10 give a 14-bit length over two bytes, for example
			// 0x81 0x05 gives (1<<8)|5 = 261, with data at offset+2. Otherwise the length is 30
			// bits over four bytes.
			if ((BlobReader.Blob[offset] & 128) == 0)
			{
				num = (int)BlobReader.Blob[offset];
				offset++;
			}
			else if ((BlobReader.Blob[offset] & 64) == 0)
			{
				num = ((int)(BlobReader.Blob[offset] & 127)) << 8;
				num |= (int)BlobReader.Blob[offset + 1];
				offset += 2;
			}
			else
			{
				num = ((int)(BlobReader.Blob[offset] & 63)) << 24;
				num |= (int)BlobReader.Blob[offset + 1] << 16;
				num |= (int)BlobReader.Blob[offset + 2] << 8;
				num |= (int)BlobReader.Blob[offset + 3];
				offset += 4;
			}
			// A zero length copies nothing. Otherwise the destination must hold at least num
			// bytes.
			if (num < 1)
			{
				return;
			}
			Buffer.BlockCopy(BlobReader.Blob, offset, destination, 0, num);
		}
	}
}
