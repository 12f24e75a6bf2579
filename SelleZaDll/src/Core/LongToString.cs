namespace Core
{
	/// <summary>
	/// A long written as text.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class LongToString
	{
		internal static string Invoke(ref long value) { return value.ToString(); }
	}
}
