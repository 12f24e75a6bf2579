using System;

namespace Core
{
	/// <summary>
	/// Length of an array of rows; callers cast it to int.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ArrayLengths
	{
		internal static long Length(Array array) { return array.LongLength; }
		internal static long GetLength(Array array) { return array.LongLength; }
	}
}
