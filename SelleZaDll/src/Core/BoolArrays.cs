namespace Core
{
	/// <summary>
	/// A new flag array of the given length (the copy-back flags of a late-bound call).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class BoolArrays
	{
		internal static bool[] Create(int length) { return new bool[length]; }
	}
}
