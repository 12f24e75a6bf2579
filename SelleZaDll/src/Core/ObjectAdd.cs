using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// The untyped sum of two values under the VB + operator.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectAdd
	{
		internal static object Invoke(object left, object right) { return Operators.AddObject(left, right); }
	}
}
