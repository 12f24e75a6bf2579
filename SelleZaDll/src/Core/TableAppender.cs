using System.Data;

namespace Core
{
	/// <summary>
	/// Merges the rows of one table into another.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TableAppender
	{
		internal static void Invoke(DataTable target, DataTable source) { target.Merge(source); }
		internal static void Call(DataTable target, DataTable source) { target.Merge(source); }
	}
}
