using System;
using System.Data;

namespace Core
{
	/// <summary>
	/// The type handle of DataTable, used to convert late-bound results back to a table.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ContextProvider
	{
		internal static RuntimeTypeHandle Current() { return typeof(DataTable).TypeHandle; }
		internal static RuntimeTypeHandle GetCurrent() { return typeof(DataTable).TypeHandle; }
		internal static RuntimeTypeHandle GetHandle() { return typeof(DataTable).TypeHandle; }
		internal static RuntimeTypeHandle GetTableTypeHandle() { return typeof(DataTable).TypeHandle; }
		internal static RuntimeTypeHandle GetToken() { return typeof(DataTable).TypeHandle; }
		internal static RuntimeTypeHandle TableTypeHandle() { return typeof(DataTable).TypeHandle; }
	}
}
