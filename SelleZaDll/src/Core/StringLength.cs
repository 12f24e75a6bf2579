using Microsoft.VisualBasic;

namespace Core
{
	/// <summary>
	/// The length of a string (0 for none).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringLength
	{
		internal static int Apply(string text) { return Strings.Len(text); }
		internal static int Call(string text) { return Strings.Len(text); }
		internal static int Get(string text) { return Strings.Len(text); }
	}
}
