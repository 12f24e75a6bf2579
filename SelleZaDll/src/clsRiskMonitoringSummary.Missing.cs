using System;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The two thread workers of clsRiskMonitoringSummary that ApplySecondValue and
    /// ApplyThirdValue start and no file held (the first, ApplyFirstValue, runs CalculateSpan).
    /// Their logic is not in the source: each throws NotSupportedException saying so.
    /// </summary>
    public sealed partial class clsRiskMonitoringSummary : SpanCalculate
    {
        private const string NotInSource = "clsRiskMonitoringSummary.{0} is not in the source: the product's risk monitoring worker is missing.";

        /// <summary>Worker for the transaction and previous date ("yyyyMMdd yyyyMMdd").</summary>
        private void cef65fe2596ce874ea91db6954b148a75(string value)
        {
            throw new NotSupportedException(string.Format(NotInSource, "cef65fe2596ce874ea91db6954b148a75"));
        }

        /// <summary>Worker for the login, password, data string and date ("|~|" separated).</summary>
        private void c10bbf32a7d9a97ee82b6080e7c6911e3(string value)
        {
            throw new NotSupportedException(string.Format(NotInSource, "c10bbf32a7d9a97ee82b6080e7c6911e3"));
        }
    }
}
