using System.Diagnostics;

namespace Core
{
	/// <summary>
	/// Writes a trace line under a category.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TraceSink
	{
		internal static void Write(string message, string category) { Trace.WriteLine(message, category); }
	}
}
