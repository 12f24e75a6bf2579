using System;

namespace Core
{
	/// <summary>
	/// Reads a date written in an exact format.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DateParser
	{
		internal static DateTime Invoke(string value, string format, IFormatProvider provider) { return DateTime.ParseExact(value, format, provider); }
	}
}
