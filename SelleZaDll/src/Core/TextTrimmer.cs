using Microsoft.VisualBasic;

namespace Core
{
	/// <summary>
	/// A string without leading and trailing spaces (VB Trim).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TextTrimmer
	{
		internal static string Apply(string text) { return Strings.Trim(text); }
		internal static string Call(string text) { return Strings.Trim(text); }
		internal static string Get(string text) { return Strings.Trim(text); }
		internal static string Trim(string text) { return Strings.Trim(text); }
	}
}
