using System.Collections;

namespace Core
{
	/// <summary>
	/// The item at an index of a list.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ListItemReader
	{
		internal static object Apply(ArrayList list, int index) { return list[index]; }
	}
}
