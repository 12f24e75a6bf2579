using System;
using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsBranchWiseSummary : SpanCalculate
    {
        private void SetMessage()
        {
            try
            {
                statusMessage =
                    ResourceStrings.c3c41aec23cbec8c911f71ffa3a241027(1031);
            }
            catch (Exception ex)
            {
                // Any exception from the resource lookup lands here, so the message field is
                // always assigned, either the stored text or the formatted error text.
                ProjectErrorSetter.c0b0dcec2dffaf4ca19663fe17f4ff89c(ex);
                Exception ex2 = ex;
                statusMessage = ErrorFormatter.c018402cc86b74228e2d0d7e787af5a2e(ex2);
                // Runs after the error text is stored, clearing the recorded error state.
                ProjectErrorClearer.c0b0dcec2dffaf4ca19663fe17f4ff89c();
            }
        }
    }
}
