namespace Core
{
	/// <summary>
	/// A whole number written in the given format.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class NumberPadder
	{
		internal static string Invoke(ref int value, string format) { return value.ToString(format); }
	}
}
