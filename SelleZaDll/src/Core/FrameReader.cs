using System.Diagnostics;

namespace Core
{
	/// <summary>
	/// One frame of a stack trace.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class FrameReader
	{
		internal static StackFrame Call(StackTrace trace, int index) { return trace.GetFrame(index); }
		internal static StackFrame Get(StackTrace trace, int index) { return trace.GetFrame(index); }
	}
}
