using System.Data;

namespace Core
{
	/// <summary>
	/// An empty key: setting it as a table's primary key removes the key.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class EmptyPrimaryKey
	{
		internal static readonly DataColumn[] Columns = new DataColumn[0];
	}
}
