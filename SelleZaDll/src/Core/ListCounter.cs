using System.Collections;

namespace Core
{
	/// <summary>
	/// The number of items in a list.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ListCounter
	{
		internal static int Apply(ArrayList list) { return list.Count; }
	}
}
