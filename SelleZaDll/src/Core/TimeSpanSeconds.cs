using System;

namespace Core
{
	/// <summary>
	/// The seconds part of a time span.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TimeSpanSeconds
	{
		internal static int Invoke(ref TimeSpan value) { return value.Seconds; }
	}
}
