namespace Core
{
	/// <summary>
	/// Reads one item of a split value list by its index.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ArrayItemReader
	{
		internal static string Apply(string[] items, int index) { return items[index]; }
		internal static string Call(string[] items, int index) { return items[index]; }
		internal static string Get(string[] items, int index) { return items[index]; }
		internal static string Decode(string[] items, int index) { return items[index]; }
	}
}
