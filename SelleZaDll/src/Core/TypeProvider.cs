using System;

namespace Core
{
	/// <summary>
	/// The type handle of a numeric (decimal) report column.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TypeProvider
	{
		internal static RuntimeTypeHandle GetColumnType() { return typeof(decimal).TypeHandle; }
	}
}
