using System;

namespace Core
{
	/// <summary>
	/// The milliseconds part of a time span.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TimeSpanMilliseconds
	{
		internal static int Invoke(ref TimeSpan value) { return value.Milliseconds; }
	}
}
