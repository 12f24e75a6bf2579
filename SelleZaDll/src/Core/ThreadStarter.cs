using System.Threading;

namespace Core
{
	/// <summary>
	/// Starts a thread.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ThreadStarter
	{
		internal static void Call(Thread thread) { thread.Start(); }
	}
}
