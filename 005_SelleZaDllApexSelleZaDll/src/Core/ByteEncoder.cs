using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Converts a value to its text the way the VB runtime does.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ByteEncoder
	{
		internal static string Invoke(object value) { return Conversions.ToString(value); }
		internal static string GetString(object value) { return Conversions.ToString(value); }
		internal static string c0b0dcec2dffaf4ca19663fe17f4ff89c(object value) { return Conversions.ToString(value); }
	}
}
