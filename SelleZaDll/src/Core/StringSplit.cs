namespace Core
{
	/// <summary>
	/// Splits a string at any of the given separators.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringSplit
	{
		internal static string[] Apply(string text, char[] separators) { return text.Split(separators); }
		internal static string[] Call(string text, char[] separators) { return text.Split(separators); }
		internal static string[] Get(string text, char[] separators) { return text.Split(separators); }
		internal static string[] Invoke(string text, char[] separators) { return text.Split(separators); }
		internal static string[] Split(string text, char[] separators) { return text.Split(separators); }
	}
}
