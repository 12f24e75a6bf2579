using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// A value read as a decimal.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DecimalAdder
	{
		internal static decimal Invoke(object value) { return Conversions.ToDecimal(value); }
	}
}
