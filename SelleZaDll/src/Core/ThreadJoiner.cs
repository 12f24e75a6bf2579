using System.Threading;

namespace Core
{
	/// <summary>
	/// Waits for a thread to end.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ThreadJoiner
	{
		internal static void Call(Thread thread) { thread.Join(); }
	}
}
