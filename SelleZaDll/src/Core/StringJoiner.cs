namespace Core
{
	/// <summary>
	/// Joins the strings of an array.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringJoiner
	{
		internal static string Invoke(string[] parts) { return string.Concat(parts); }
		internal static string Join(string[] parts) { return string.Concat(parts); }
	}
}
