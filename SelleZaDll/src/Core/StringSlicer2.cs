/*
 * Seven interchangeable names, each handing text, search text and replacement straight to the VB
 * runtime's Replace and returning its result unchanged.
 */
using Microsoft.VisualBasic;

namespace Core
{
	/// <summary>
	/// Replaces every occurrence of one text by another (VB Replace).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringSlicer2
	{
		/// <summary>
		/// Every match is replaced, left to right, and the comparison is case-sensitive:
		/// Apply("a-b-c", "-", "/") gives "a/b/c", while searching "a" in "A" finds nothing.
		/// </summary>
		internal static string Apply(string text, string find, string replacement) { return Strings.Replace(text, find, replacement); }
		internal static string Call(string text, string find, string replacement) { return Strings.Replace(text, find, replacement); }
		internal static string Get(string text, string find, string replacement) { return Strings.Replace(text, find, replacement); }
		/// <summary>
		/// Empty or null text comes back as null rather than an empty string.
		/// </summary>
		internal static string Invoke(string text, string find, string replacement) { return Strings.Replace(text, find, replacement); }
		internal static string Replace(string text, string find, string replacement) { return Strings.Replace(text, find, replacement); }
		internal static string Slice(string text, string find, string replacement) { return Strings.Replace(text, find, replacement); }
		internal static string Transform(string text, string find, string replacement) { return Strings.Replace(text, find, replacement); }
	}
}
