using System.Threading;

namespace Core
{
	/// <summary>
	/// Waits for the given number of milliseconds.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ThreadSleeper
	{
		internal static void Invoke(int milliseconds) { Thread.Sleep(milliseconds); }
	}
}
