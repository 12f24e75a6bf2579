using Microsoft.VisualBasic;

namespace Core
{
	/// <summary>
	/// A string in upper case (VB UCase), for a comparison that ignores case.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TextConverter
	{
		internal static string Invoke(string text) { return Strings.UCase(text); }
	}
}
