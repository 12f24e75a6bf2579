using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Converts a value to its text the way the VB runtime does.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectToString
	{
		internal static string Invoke(object value) { return Conversions.ToString(value); }
		internal static string GetString(object value) { return Conversions.ToString(value); }
	}
}
