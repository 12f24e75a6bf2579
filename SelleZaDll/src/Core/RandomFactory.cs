using System;

namespace Core
{
	/// <summary>
	/// A new random number source.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class RandomFactory
	{
		internal static Random Invoke() { return new Random(); }
	}
}
