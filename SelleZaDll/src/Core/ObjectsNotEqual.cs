using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// True when two untyped values differ under the VB &lt;&gt; operator.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectsNotEqual
	{
		internal static bool Invoke(object left, object right, bool textCompare) { return Operators.ConditionalCompareObjectNotEqual(left, right, textCompare); }
	}
}
