using System;

namespace Core
{
	/// <summary>
	/// The type behind a type handle.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ValueFormatter
	{
		internal static Type Invoke(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); }
		internal static Type Format(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); }
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); }
		internal static Type TypeFromHandle(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); }
	}
}
