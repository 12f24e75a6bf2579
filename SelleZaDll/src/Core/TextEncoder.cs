using Microsoft.VisualBasic;

namespace Core
{
	/// <summary>
	/// A string in upper case (VB UCase).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TextEncoder
	{
		internal static string Apply(string text) { return Strings.UCase(text); }
		internal static string Call(string text) { return Strings.UCase(text); }
		internal static string Encode(string text) { return Strings.UCase(text); }
	}
}
