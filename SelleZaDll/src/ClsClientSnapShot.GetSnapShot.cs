using System;
using System.Data;
using System.Data.SqlClient;
using Core;
using SelleZaDll.Apex.SelleZa.Dll;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// This class is used to calculate client snapshots
    /// </summary>
    public sealed partial class ClsClientSnapShot : SpanCalculate
    {
        private DateTime snapshotTime;
        private string sourceName;

        private DataTable snapShotTable;
        private string resultMessage;
        private bool includeMarginDetail;
        private string sqlQuery;




        #region internal methods

        /// <summary>
        /// Method to build the client snapshot and return its table
        /// </summary>
        internal DataTable GetSnapShot(
                    string sPeriodId, string sSpanTypeId, string p_cCDBLinkId,
                    string pivotColumns, DateTime fromDate, bool fnSWT, ref string p_result)
        {
            try
            {

                // An empty result still proceeds; no check is made here.
                sqlQuery =
                DataRowQueries.GetLinkIdValue(ResourceStrings.Get(39141), p_cCDBLinkId, sPeriodId, sSpanTypeId);

                // Fields must be set before BuildSummaryTables runs, since it reads them
                // instead of taking parameters.
                sourceName = pivotColumns;
                snapshotTime = fromDate;
                includeMarginDetail = fnSWT;
                BuildSummaryTables();
                p_result = resultMessage;
            }

            catch (Exception exception)
            {
                ProjectErrorSetter.SetError(exception);
                Exception e = exception;
                // On failure p_result carries the formatted error instead of the result message.
                p_result = StringConcat.Concat(ResourceStrings.Get(1036), 
                    ExceptionMessageFormatter.MakeFormattedMessage(e));

                ProjectErrorClearer.Run();
            }

            // Returns whatever the calculation left in snapShotTable; when an exception is caught
            // this is whatever it last held, so callers should check p_result rather than rely on
            // a null table.
            return snapShotTable;
        }

        #endregion
    }
}
