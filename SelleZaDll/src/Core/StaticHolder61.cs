using SelleZaDll.Apex.SelleZa.Dll;

namespace Core
{
	/// <summary>
	/// Reads a span calculator's isReady flag (the guard a span report checks before it starts).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class StaticHolder61
	{
		internal static bool Apply(SpanCalculate calculator) { return calculator.isReady; }
		internal static bool Call(SpanCalculate calculator) { return calculator.isReady; }
	}
}
