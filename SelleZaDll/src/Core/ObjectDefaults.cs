namespace Core
{
	/// <summary>
	/// The empty reference a released adapter is set to.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ObjectDefaults
	{
		internal static readonly object Value = null;
	}
}
