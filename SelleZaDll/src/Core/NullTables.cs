using System.Data;

namespace Core
{
	/// <summary>
	/// The empty table reference that report fields are reset to and failed reports return.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class NullTables
	{
		internal static readonly DataTable Value = null;
		internal static readonly DataTable DtNull = null;
	}
}
