using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Joins two values as text, the way the VB runtime writes them.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectTextConcat
	{
		internal static string Invoke(object first, object second) { return Conversions.ToString(first) + Conversions.ToString(second); }
		internal static string Concat(object first, object second) { return Conversions.ToString(first) + Conversions.ToString(second); }
	}
}
