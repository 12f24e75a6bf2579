using System.Collections;

namespace Core
{
	/// <summary>
	/// The index of an item in a list, or -1.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ListSearcher
	{
		internal static int Apply(ArrayList list, object value) { return list.IndexOf(value); }
	}
}
