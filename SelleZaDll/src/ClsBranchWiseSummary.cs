/*
 * Sets statusMessage from resource string 1031; if that lookup throws, the exception's formatted
 * message is used instead.
 */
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
                // The error is recorded, formatted, then cleared in that order, so statusMessage
                // is filled before ClearError runs.
                ProjectErrorSetter.SetError(ex);
                statusMessage = ErrorFormatter.Message(ex);
                ProjectErrorClearer.ClearError();
            }
        }
    }
}
