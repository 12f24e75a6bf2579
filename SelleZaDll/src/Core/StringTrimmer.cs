using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// A value read as a number.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringTrimmer
	{
		internal static double Invoke(object value) { return Conversions.ToDouble(value); }
	}
}
