using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// The untyped result of the VB = operator on two untyped values.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectCompareEqual
	{
		internal static object Invoke(object left, object right, bool textCompare) { return Operators.CompareObjectEqual(left, right, textCompare); }
	}
}
