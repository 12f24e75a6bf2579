using System;

namespace Core
{
	/// <summary>
	/// The type handle of a text report column.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TypeReferences2
	{
		internal static RuntimeTypeHandle Get() { return typeof(string).TypeHandle; }
	}
}
