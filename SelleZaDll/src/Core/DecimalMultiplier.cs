namespace Core
{
	/// <summary>
	/// Multiplies two decimals.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DecimalMultiplier
	{
		internal static decimal Invoke(decimal left, decimal right) { return decimal.Multiply(left, right); }
	}
}
