using System.IO;

namespace Core
{
	/// <summary>
	/// Writes text to a file.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class FileTextWriter
	{
		internal static void Invoke(StreamWriter writer, string text) { writer.Write(text); }
	}
}
