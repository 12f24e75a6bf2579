namespace Core
{
	/// <summary>
	/// A new separator array of the given length.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class CharArrays
	{
		internal static char[] Create(int length) { return new char[length]; }
	}
}
