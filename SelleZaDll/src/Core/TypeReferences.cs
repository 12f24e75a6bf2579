using System;

namespace Core
{
	/// <summary>
	/// The type handle of a numeric (decimal) report column.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TypeReferences
	{
		internal static RuntimeTypeHandle Get() { return typeof(decimal).TypeHandle; }
		internal static RuntimeTypeHandle Resolve() { return typeof(decimal).TypeHandle; }
	}
}
