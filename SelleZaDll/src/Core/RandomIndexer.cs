using System;

namespace Core
{
	/// <summary>
	/// A random whole number from minimum up to (not including) maximum.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class RandomIndexer
	{
		internal static int Invoke(Random random, int minValue, int maxValue) { return random.Next(minValue, maxValue); }
	}
}
