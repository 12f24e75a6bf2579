using System.IO;

namespace Core
{
	/// <summary>
	/// Reads the rest of a text file.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ReaderTextLoader
	{
		internal static string Invoke(StreamReader reader) { return reader.ReadToEnd(); }
	}
}
