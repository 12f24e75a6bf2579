using System.Threading;

namespace Core
{
	/// <summary>
	/// A new thread for a method that takes one argument.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ParameterizedThreadFactory
	{
		internal static Thread Invoke(ParameterizedThreadStart start) { return new Thread(start); }
	}
}
