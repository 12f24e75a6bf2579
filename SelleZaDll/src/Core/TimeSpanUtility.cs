using System;

namespace Core
{
	/// <summary>
	/// Sets a time span from a tick count.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TimeSpanUtility
	{
		internal static void Invoke(ref TimeSpan value, long ticks) { value = new TimeSpan(ticks); }
	}
}
