using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Text of a cell value.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class CellValueReader
	{
		internal static string Apply(object value) { return Conversions.ToString(value); }
		internal static string Call(object value) { return Conversions.ToString(value); }
		internal static string Get(object value) { return Conversions.ToString(value); }
	}
}
