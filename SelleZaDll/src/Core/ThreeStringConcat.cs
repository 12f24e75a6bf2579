namespace Core
{
	/// <summary>
	/// Joins three strings.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ThreeStringConcat
	{
		internal static string Invoke(string first, string second, string third) { return string.Concat(first, second, third); }
	}
}
