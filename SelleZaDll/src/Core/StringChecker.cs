namespace Core
{
	/// <summary>
	/// True when a string is null or empty.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringChecker
	{
		internal static bool Invoke(string text) { return string.IsNullOrEmpty(text); }
	}
}
