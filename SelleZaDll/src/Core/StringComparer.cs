using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Compares two strings the way the VB = operator does (0 when equal).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StringComparer
	{
		internal static int Invoke(string left, string right, bool textCompare) { return Operators.CompareString(left, right, textCompare); }
		internal static int Compare(string left, string right, bool textCompare) { return Operators.CompareString(left, right, textCompare); }
	}
}
