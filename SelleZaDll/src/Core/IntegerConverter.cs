using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// A value read as a whole number.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class IntegerConverter
	{
		internal static int Invoke(object value) { return Conversions.ToInteger(value); }
	}
}
