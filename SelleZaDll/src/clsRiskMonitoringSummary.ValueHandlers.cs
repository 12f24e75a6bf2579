using System.Diagnostics;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class clsRiskMonitoringSummary : SpanCalculate
    {
        /// <summary>
        /// The debugger steps over this method and the two below, so stepping goes straight into
        /// the conversion helper and the setter.
        /// </summary>
        [DebuggerStepThrough]
        private void ApplyFirstValue(object value)
        {
            // The untyped value passes through the shared conversion before reaching the setter;
            // the other two handlers differ only in which setter receives the result.
            CalculateSpan(Core.ObjectToString.Invoke(value));
        }

        [DebuggerStepThrough]
        private void ApplySecondValue(object value)
        {
            cef65fe2596ce874ea91db6954b148a75(Core.ObjectToString.Invoke(value));
        }

        [DebuggerStepThrough]
        private void ApplyThirdValue(object value)
        {
            c10bbf32a7d9a97ee82b6080e7c6911e3(Core.ObjectToString.Invoke(value));
        }
    }
}
