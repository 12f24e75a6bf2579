using System.Collections;

namespace Core
{
	/// <summary>
	/// A new, empty list.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ListFactory
	{
		internal static ArrayList Invoke() { return new ArrayList(); }
	}
}
