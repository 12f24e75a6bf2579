using System.IO;

namespace Core
{
	/// <summary>
	/// Closes a writer.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StreamCloser
	{
		internal static void Invoke(StreamWriter writer) { writer.Close(); }
	}
}
