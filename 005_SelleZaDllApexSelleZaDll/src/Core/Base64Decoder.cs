using System;

namespace Core
{
	/// <summary>
	/// Turns Base64 text back into its bytes.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class Base64Decoder
	{
		internal static byte[] Invoke(string text) { return Convert.FromBase64String(text); }
	}
}
