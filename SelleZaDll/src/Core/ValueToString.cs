using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// A number written as text.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ValueToString
	{
		internal static string Invoke(double value) { return Conversions.ToString(value); }
		internal static string ToText(double value) { return Conversions.ToString(value); }
	}
}
