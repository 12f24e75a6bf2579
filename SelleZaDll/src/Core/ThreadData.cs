using System.Threading;

namespace Core
{
	/// <summary>
	/// Starts a thread with its argument.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ThreadData
	{
		internal static void Call(Thread thread, object argument) { thread.Start(argument); }
	}
}
