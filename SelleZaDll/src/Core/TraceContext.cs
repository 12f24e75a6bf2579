using System;

namespace Core
{
	/// <summary>
	/// The current local time, written before a trace line.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TraceContext
	{
		internal static DateTime Current() { return DateTime.Now; }
	}
}
