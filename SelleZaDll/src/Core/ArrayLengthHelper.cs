using System;

namespace Core
{
	/// <summary>
	/// Length of an array; callers cast it to int.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ArrayLengthHelper
	{
		internal static long Length(Array array) { return array.LongLength; }
		internal static long GetLength(Array array) { return array.LongLength; }
		internal static long Call(Array array) { return array.LongLength; }
	}
}
