using System.Collections;

namespace Core
{
	/// <summary>
	/// Adds an item to a list.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ListAppender
	{
		internal static int Apply(ArrayList list, object value) { return list.Add(value); }
	}
}
