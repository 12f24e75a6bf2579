using System.IO;

namespace Core
{
	/// <summary>
	/// Creates (or overwrites) a text file for writing.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class FileWriterFactory
	{
		internal static StreamWriter Invoke(string path) { return new StreamWriter(path); }
	}
}
