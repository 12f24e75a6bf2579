using System;

namespace Core
{
	/// <summary>
	/// A date written in the given format.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DateFormatter
	{
		internal static string Invoke(ref DateTime value, string format) { return value.ToString(format); }
		internal static string Format(ref DateTime value, string format) { return value.ToString(format); }
	}
}
