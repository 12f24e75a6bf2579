using Microsoft.VisualBasic;

namespace Core
{
	/// <summary>
	/// A string of the given number of spaces.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class BlankStringFactory
	{
		internal static string Invoke(int count) { return Strings.Space(count); }
	}
}
