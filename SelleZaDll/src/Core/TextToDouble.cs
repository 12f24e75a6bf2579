using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// A text read as a number.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TextToDouble
	{
		internal static double Invoke(string text) { return Conversions.ToDouble(text); }
		internal static double Normalize(string text) { return Conversions.ToDouble(text); }
	}
}
