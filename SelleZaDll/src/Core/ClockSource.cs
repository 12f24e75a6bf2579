using System;

namespace Core
{
	/// <summary>
	/// The current local time.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ClockSource
	{
		internal static DateTime Now() { return DateTime.Now; }
	}
}
