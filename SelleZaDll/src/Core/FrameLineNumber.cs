using System.Diagnostics;

namespace Core
{
	/// <summary>
	/// The source line number of a stack frame.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class FrameLineNumber
	{
		internal static int Call(StackFrame frame) { return frame.GetFileLineNumber(); }
		internal static int Get(StackFrame frame) { return frame.GetFileLineNumber(); }
	}
}
