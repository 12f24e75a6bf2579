using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// A whole number written as text.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class IntToString
	{
		internal static string Invoke(int value) { return Conversions.ToString(value); }
	}
}
