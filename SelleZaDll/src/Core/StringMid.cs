using Microsoft.VisualBasic;

namespace Core
{
	/// <summary>
	/// The rest of a string from a 1-based start (VB Mid).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringMid
	{
		internal static string Apply(string text, int start) { return Strings.Mid(text, start); }
		internal static string Call(string text, int start) { return Strings.Mid(text, start); }
		internal static string Invoke(string text, int start) { return Strings.Mid(text, start); }
		internal static string Slice(string text, int start) { return Strings.Mid(text, start); }
	}
}
