using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// A text read as a flag.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TextToBoolean
	{
		internal static bool Invoke(string value) { return Conversions.ToBoolean(value); }
		internal static bool IsSet(string value) { return Conversions.ToBoolean(value); }
		internal static bool ToBoolean(string value) { return Conversions.ToBoolean(value); }
	}
}
