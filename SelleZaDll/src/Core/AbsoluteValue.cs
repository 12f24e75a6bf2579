using System;

namespace Core
{
	/// <summary>
	/// The absolute value of a number.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class AbsoluteValue
	{
		internal static double Invoke(double value) { return Math.Abs(value); }
	}
}
