using System.Threading;

namespace Core
{
	/// <summary>
	/// The state of a thread.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ThreadStates
	{
		internal static ThreadState Call(Thread thread) { return thread.ThreadState; }
	}
}
