using System;
using System.Data;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The commodity margin risk dashboard, as DAL (DalBranchManagerDashBoard) calls it. No file of this
    /// library holds this report and its query is not in the source, so the class has only the
    /// members DAL uses and its report method throws NotSupportedException saying so.
    /// </summary>
    public sealed class ClsCommodityMarginRisk : ApexClass
    {
        public DataTable CommodityMarginRisk(string LoginId, string Password, string DataString, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ComputerName, bool IsTradeClient)
        {
            throw new NotSupportedException("ClsCommodityMarginRisk is not in the source: the product's report query is missing.");
        }
    }
}
