namespace Core
{
	/// <summary>
	/// Joins four strings.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringFormatter
	{
		internal static string Invoke(string first, string second, string third, string fourth) { return string.Concat(first, second, third, fourth); }
		internal static string Concat(string first, string second, string third, string fourth) { return string.Concat(first, second, third, fourth); }
	}
}
