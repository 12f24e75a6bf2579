namespace Core
{
	/// <summary>
	/// Joins three strings.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StaticHolder83
	{
		internal static string Invoke(string first, string second, string third) { return string.Concat(first, second, third); }
	}
}
