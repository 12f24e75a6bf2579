using System.IO;

namespace Core
{
	/// <summary>
	/// Closes a reader.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ReaderCloser
	{
		internal static void Invoke(StreamReader reader) { reader.Close(); }
	}
}
