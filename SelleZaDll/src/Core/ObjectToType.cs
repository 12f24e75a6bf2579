using System;
using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Converts a value to the given type the way the VB runtime does.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectToType
	{
		internal static object Invoke(object value, Type type) { return Conversions.ChangeType(value, type); }
		internal static object ChangeType(object value, Type type) { return Conversions.ChangeType(value, type); }
	}
}
