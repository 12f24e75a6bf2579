using System;
using Microsoft.VisualBasic.CompilerServices;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsBranchWiseSummaryZoom : SpanCalculate
    {
        private void ValidateClientWiseSpan()
        {
            try
            {
                // Case-sensitive match, so only the exact segment code "NSEF" takes this branch.
                if ((Operators.CompareString(cdf5c4cf6c6dfcb7ab7e4dbec842e56f6, "NSEF", false) == 0) == true)
                {
                    // With no rows this is -1, so the loop runs zero times.
                    int lastRow = checked(ClientWiseSpanNSEF.Rows.Count - 1);
                    for (int i = 0; i <= lastRow; i++)
                    {
                    }
                }
                // Reached only when nothing above threw.
                ce6bdb9285464dfe705e6d0f09ee90e70 = "X";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // On failure the exception message replaces the status flag.
                ce6bdb9285464dfe705e6d0f09ee90e70 = ex.Message;
                ProjectData.ClearProjectError();
            }
        }
    }
}
