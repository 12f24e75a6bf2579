namespace Core
{
	/// <summary>
	/// A new argument array of the given length.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectArrays
	{
		internal static object[] Create(int length) { return new object[length]; }
	}
}
