using System;
using System.Data;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// Stand-in for clsMarginShortfall while clsMarginShortfall.cs stays out of the build: that
    /// file needs about 115 members of an older SpanCalculate (its SPAN routines and column-name
    /// constants) that are not in the source. Only what DAL (DalBranchManagerDashBoard) calls is
    /// here, with the original's signature: the entry point throws NotSupportedException saying
    /// so. When clsMarginShortfall.cs comes into the build, this file goes.
    /// </summary>
    public class clsMarginShortfall : SpanCalculate
    {
        /// <summary>The message the last MarginShortfall call left.</summary>
        public string MarginShortfallErrorMessage = string.Empty;

        public DataTable MarginShortfall(string LoginId, string Password, string DataString, string ShowSpan_PremiumValue, bool InclMvmNSEF, bool InclMTMLoss, bool ExclLasClient, bool InclVar, bool InclPeakMargin, string LocalOutPutDirectory, string CalledFrom = "Manual", string BranchCode = "", string ComputerName = "")
        {
            throw new NotSupportedException("clsMarginShortfall.MarginShortfall is not in the build: its span routines are not in the source (clsMarginShortfall.cs is left out).");
        }
    }
}
