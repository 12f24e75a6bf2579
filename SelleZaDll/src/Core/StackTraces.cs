using System;
using System.Diagnostics;

namespace Core
{
	/// <summary>
	/// The stack trace of an exception, with or without file information.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StackTraces
	{
		internal static StackTrace Invoke(Exception ex, bool needFileInfo) { return new StackTrace(ex, needFileInfo); }
	}
}
