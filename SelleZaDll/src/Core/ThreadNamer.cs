using System.Threading;

namespace Core
{
	/// <summary>
	/// Names a thread.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ThreadNamer
	{
		internal static void Call(Thread thread, string name) { thread.Name = name; }
	}
}
