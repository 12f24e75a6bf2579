using System.Diagnostics;

namespace Core
{
	/// <summary>
	/// The number of frames in a stack trace.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class FrameIndexes
	{
		internal static int Call(StackTrace trace) { return trace.FrameCount; }
		internal static int Get(StackTrace trace) { return trace.FrameCount; }
	}
}
