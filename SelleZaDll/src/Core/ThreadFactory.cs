using System.Threading;

namespace Core
{
	/// <summary>
	/// A new thread for a method.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ThreadFactory
	{
		internal static Thread Invoke(ThreadStart start) { return new Thread(start); }
	}
}
