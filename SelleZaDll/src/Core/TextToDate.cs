using System;
using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// A date written as text, read back as a date.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TextToDate
	{
		internal static DateTime Invoke(string value) { return Conversions.ToDate(value); }
	}
}
