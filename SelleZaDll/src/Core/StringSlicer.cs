using Microsoft.VisualBasic;

namespace Core
{
	/// <summary>
	/// Part of a string from a 1-based start for a length (VB Mid).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringSlicer
	{
		internal static string Apply(string text, int start, int length) { return Strings.Mid(text, start, length); }
		internal static string Call(string text, int start, int length) { return Strings.Mid(text, start, length); }
		internal static string Get(string text, int start, int length) { return Strings.Mid(text, start, length); }
		internal static string Invoke(string text, int start, int length) { return Strings.Mid(text, start, length); }
		internal static string Mid(string text, int start, int length) { return Strings.Mid(text, start, length); }
		internal static string Slice(string text, int start, int length) { return Strings.Mid(text, start, length); }
	}
}
