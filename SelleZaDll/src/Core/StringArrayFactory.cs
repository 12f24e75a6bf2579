namespace Core
{
	/// <summary>
	/// A new string array of the given length.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringArrayFactory
	{
		internal static string[] Create(int length) { return new string[length]; }
	}
}
