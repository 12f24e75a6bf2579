using System;
using System.Data;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The capital market branch manager dashboard, as DAL (DalBranchManagerDashBoard) calls it. No file of this
    /// library holds this report and its query is not in the source, so the class has only the
    /// members DAL uses and its report method throws NotSupportedException saying so.
    /// </summary>
    public sealed class ClsCapitalMarketDashBoard : ApexClass
    {
        /// <summary>The message the last CapitalMarketDashBoard call left.</summary>
        public string CapitalMarketDashBoardErrorMessage = string.Empty;

        public DataTable CapitalMarketDashBoard(string LoginId, string Password, string DataString, DateTime TransactionDate, bool IsTradeClient, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ComputerName, int ConvertTo)
        {
            throw new NotSupportedException("ClsCapitalMarketDashBoard is not in the source: the product's report query is missing.");
        }
    }
}
