namespace Core
{
	/// <summary>
	/// Joins two strings.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringConcat
	{
		internal static string Invoke(string first, string second) { return string.Concat(first, second); }
		internal static string Concat(string first, string second) { return string.Concat(first, second); }
	}
}
