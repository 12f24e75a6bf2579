using System.Runtime.CompilerServices;

namespace Core
{
	/// <summary>
	/// The value itself, with a boxed value type copied, as the VB compiler hands on late-bound values.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectValue
	{
		internal static object Invoke(object value) { return RuntimeHelpers.GetObjectValue(value); }
		internal static object GetObjectValue(object value) { return RuntimeHelpers.GetObjectValue(value); }
		internal static object GetValue(object value) { return RuntimeHelpers.GetObjectValue(value); }
		internal static object Unwrap(object value) { return RuntimeHelpers.GetObjectValue(value); }
	}
}
