namespace Core
{
	/// <summary>
	/// No copy-back flags for a late-bound call.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class NoCopyBack
	{
		internal static readonly bool[] Flags = null;
	}
}
