using System;

namespace Core
{
	/// <summary>
	/// A time written as text.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TimeStamps
	{
		internal static string Call(DateTime value) { return value.ToString(); }
		internal static string Get(DateTime value) { return value.ToString(); }
	}
}
