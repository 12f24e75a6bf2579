using System.Data;

namespace Core
{
	/// <summary>
	/// A new key-column array of the given length.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ColumnArrays
	{
		internal static DataColumn[] Create(int length) { return new DataColumn[length]; }
	}
}
