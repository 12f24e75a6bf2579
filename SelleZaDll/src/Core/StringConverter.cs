using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Joins two values the way the VB &amp; operator does on untyped values.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringConverter
	{
		internal static object Invoke(object first, object second) { return Operators.ConcatenateObject(first, second); }
	}
}
