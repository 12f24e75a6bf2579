using System;

namespace Core
{
	/// <summary>
	/// A time written as text.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ValueText
	{
		internal static string From(DateTime value) { return value.ToString(); }
	}
}
