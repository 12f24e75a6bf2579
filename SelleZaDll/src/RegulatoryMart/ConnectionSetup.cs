using SelleZaDll.Apex.SelleZa.Dll;

namespace RegulatoryMart.Data
{
	/// <summary>
	/// Sets a span calculator's isReady flag, the guard that SpanCalculate.CalculateSpan (and the
	/// span reports) read through Core.StaticHolder61 before they start; nothing else sets it.
	/// (This library's own helper, written from its caller.)
	/// </summary>
	internal static class ConnectionSetup
	{
		internal static void Apply(SpanCalculate calculator, bool ready)
		{
			calculator.isReady = ready;
		}
	}
}
