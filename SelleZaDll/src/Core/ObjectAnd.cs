using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// The untyped result of the VB And operator on two untyped values.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectAnd
	{
		internal static object Invoke(object left, object right) { return Operators.AndObject(left, right); }
	}
}
