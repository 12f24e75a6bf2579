using System;

namespace Core
{
	/// <summary>
	/// A decimal as a double.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DecimalConverter
	{
		internal static double Invoke(decimal value) { return Convert.ToDouble(value); }
	}
}
