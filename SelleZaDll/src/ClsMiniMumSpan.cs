using System;
using System.Data;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The minimum span margin report, as DAL (dalMinimumSpanMargin.getMinimumSpanMargin) calls it. No file of this
    /// library holds this report and its query is not in the source, so the class has only the
    /// members DAL uses and its report method throws NotSupportedException saying so.
    /// </summary>
    public sealed class ClsMiniMumSpan : ApexClass
    {
        /// <summary>The message the last MinimumSpan call left.</summary>
        public string MinimumSpanErrorMessage = string.Empty;

        public DataTable MinimumSpan(string LoginId, string Password, string DataString, DateTime TransactionDate, string Exchange, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ComputerName, bool EntireExpiry)
        {
            throw new NotSupportedException("ClsMiniMumSpan is not in the source: the product's report query is missing.");
        }
    }
}
