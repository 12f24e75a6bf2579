using System;
using System.Data;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The capital market MTM risk report, as DAL (DALCapitalMTM.getCapitalMTM) calls it. No file of this
    /// library holds this report and its query is not in the source, so the class has only the
    /// members DAL uses and its report method throws NotSupportedException saying so.
    /// </summary>
    public sealed class ClsCapitalMTMRisk : ApexClass
    {
        /// <summary>The message the last CapitalMTMRisk call left.</summary>
        public string CapitalMTMRiskErrorMessage = string.Empty;

        public DataTable CapitalMTMRisk(string LoginId, string Password, string DataString, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ComputerName)
        {
            throw new NotSupportedException("ClsCapitalMTMRisk is not in the source: the product's report query is missing.");
        }
    }
}
