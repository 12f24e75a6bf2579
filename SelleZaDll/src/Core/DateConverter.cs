using System;
using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// A value read as a date.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DateConverter
	{
		internal static DateTime Invoke(object value) { return Conversions.ToDate(value); }
	}
}
