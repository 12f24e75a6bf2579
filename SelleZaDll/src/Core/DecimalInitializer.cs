namespace Core
{
	/// <summary>
	/// Sets a decimal to zero.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DecimalInitializer
	{
		internal static void Init(ref decimal value) { value = 0m; }
		internal static void Initialize(ref decimal value) { value = 0m; }
	}
}
