using System;
using System.Data;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The members of ClsClientSnapShot that its pieces and DAL (dalClientSpanShot) use and no
    /// file held.
    /// </summary>
    public sealed partial class ClsClientSnapShot : SpanCalculate
    {
        /// <summary>The message the last ClientSnapShot call left.</summary>
        public string ClientSnapShotErrorMessage = string.Empty;

        // The tables BuildSummaryTables gathers into summaryDataSet.
        private DataSet summaryDataSet;
        private DataTable detailTable;
        private DataTable auxTable1;
        private DataTable auxTable2;
        private DataTable auxTable3;

        /// <summary>
        /// DAL's entry point. The code that reads the client's positions into the snapshot tables
        /// before BuildSummaryTables runs is not in the source, so this throws
        /// NotSupportedException saying so.
        /// </summary>
        public DataSet ClientSnapShot(string LoginId, string Password, string DataString, DateTime TransactionDate, string ClientCode, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ComputerName, bool IncludeSpan, bool UseFoQuery, int ConvertTo, bool IncludeHidden)
        {
            throw new NotSupportedException("ClsClientSnapShot.ClientSnapShot is not in the source: the product's snapshot entry point is missing.");
        }
    }
}
