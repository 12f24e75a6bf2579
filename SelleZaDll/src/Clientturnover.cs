using System;
using System.Data;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The client turnover (jobbing) report, as DAL (DALTurnoverDashboard.getTurnoverDashBoard) calls it. No file of this
    /// library holds this report and its query is not in the source, so the class has only the
    /// members DAL uses and its report method throws NotSupportedException saying so.
    /// </summary>
    public sealed class Clientturnover : ApexClass
    {
        public DataTable Jobbing(string LoginId, string Password, string DataString, DateTime TransactionDate, bool StrikePremium, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ComputerName, ref string ErrorMessage)
        {
            throw new NotSupportedException("Clientturnover is not in the source: the product's report query is missing.");
        }
    }
}
