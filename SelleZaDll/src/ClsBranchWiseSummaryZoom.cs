using System;
using Microsoft.VisualBasic.CompilerServices;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsBranchWiseSummaryZoom : SpanCalculate
    {
        /// <summary>
        /// Leaves the outcome in statusMessage: a fixed value when the body completes, or the
        /// exception's message when anything throws.
        /// </summary>
        private void ValidateClientWiseSpan()
        {
            try
            {
                if ((Operators.CompareString(segmentCode, "NSEF", false) == 0) == true)
                {
                    // With three rows lastRow is 2; with no rows it is -1, so the loop body never
                    // runs.
                    int lastRow = checked(ClientWiseSpanNSEF.Rows.Count - 1);
                    for (int i = 0; i <= lastRow; i++)
                    {
                    }
                }
                statusMessage = "X";
            }
            catch (Exception ex)
            {
                // Records the exception for Visual Basic's Err object, which is then cleared once
                // the message is kept.
                ProjectData.SetProjectError(ex);
                statusMessage = ex.Message;
                ProjectData.ClearProjectError();
            }
        }
    }
}
