using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// True when two untyped values are equal under the VB = operator.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectsEqual
	{
		internal static bool Invoke(object left, object right, bool textCompare) { return Operators.ConditionalCompareObjectEqual(left, right, textCompare); }
	}
}
