using System.IO;

namespace Core
{
	/// <summary>
	/// A stream over the given bytes.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class MemoryStreamFactory
	{
		internal static MemoryStream Invoke(byte[] data) { return new MemoryStream(data); }
	}
}
