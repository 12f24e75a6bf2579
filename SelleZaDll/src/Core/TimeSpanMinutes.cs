using System;

namespace Core
{
	/// <summary>
	/// The minutes part of a time span.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TimeSpanMinutes
	{
		internal static int Invoke(ref TimeSpan value) { return value.Minutes; }
	}
}
