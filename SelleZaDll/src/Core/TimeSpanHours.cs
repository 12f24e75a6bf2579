using System;

namespace Core
{
	/// <summary>
	/// The hours part of a time span.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TimeSpanHours
	{
		internal static int Invoke(ref TimeSpan value) { return value.Hours; }
	}
}
