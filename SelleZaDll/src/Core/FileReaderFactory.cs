using System.IO;

namespace Core
{
	/// <summary>
	/// Opens a text file for reading.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class FileReaderFactory
	{
		internal static StreamReader Invoke(string path) { return new StreamReader(path); }
	}
}
