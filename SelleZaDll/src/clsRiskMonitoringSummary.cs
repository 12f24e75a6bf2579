using System;
using System.Data;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class clsRiskMonitoringSummary : SpanCalculate
    {
        public string RiskMonitoringErrorMessage;
        public DataTable RiskMonitoringZoom;
        private string loginId;
        private string password;
        private string dataString;
        private DateTime transactionDate;
        private DateTime previousDate;
        private string clientCode;
        private bool isActive;
        private DataTable resultTable;
        private string localOutputDirectory;
        private DataTable auxiliaryTable;
        private string spanStatus;
        private string mtmStatus;
        private DataTable summaryTable;
        private DataTable detailTable;
        private DataSet dataSet;

        public clsRiskMonitoringSummary()
        {
            RiskMonitoringErrorMessage = string.Empty;
            RiskMonitoringZoom = new DataTable();
            clientCode = string.Empty;
            resultTable = new DataTable();
            auxiliaryTable = new DataTable();
            spanStatus = string.Empty;
            mtmStatus = string.Empty;
            summaryTable = new DataTable();
            detailTable = new DataTable();
        }

        public DataTable RiskMonitoringSummary(string LoginId, string Password, string DataString, DateTime TransactionDate, DateTime PreviousDate, string ClientCode, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ComputerName)
        {
            try
            {
                loginId = LoginId;
                password = Password;
                string DataString2 = DataString;
                string[] Separator = new string[] { "|~|" };
                // The whole separator string splits the fields, so "a|~|b" yields
                // "a", "b" and index 22 is the 23rd field. Fewer than 23 pieces
                // throws here and is reported through the catch block.
                dataString = Conversions.ToString(DataString2.Split(Separator, StringSplitOptions.None)[22]);
                transactionDate = TransactionDate;
                previousDate = PreviousDate;
                clientCode = ClientCode;
                localOutputDirectory = LocalOutPutDirectory;
                // The full DataString is passed here, not just the extracted field.
                if (LoginAndDataValidate(loginId, password, DataString, localOutputDirectory, CalledFrom, BranchCode, ComputerName))
                {
                    RiskMonitoringErrorMessage = GetSpanErrorMessage;
                    // On failure the method returns null and the reason is in
                    // RiskMonitoringErrorMessage.
                    return null;
                }

                // Reset so a failed call does not leave the previous call's detailed view in
                // place.
                RiskMonitoringZoom = new DataTable();
                string StrErrorMessage = string.Empty;
                string[] Parameters = new string[]
                {
                    loginId,
                    "",
                    password,
                    "",
                    dataString,
                    "",
                    transactionDate.ToString("yyyyMMdd"),
                    "",
                    clientCode,
                    ""
                };
                StrErrorMessage = string.Concat(Parameters);
                // The second thread gets both dates as yyyyMMdd separated by one space, for
                // example "20240105 20240104".
                string strProcDate = transactionDate.ToString("yyyyMMdd") + " " + previousDate.ToString("yyyyMMdd");
                ParameterizedThreadStart Threadstart = new ParameterizedThreadStart(ApplyFirstValue);
                ParameterizedThreadStart Threadstart2 = new ParameterizedThreadStart(ApplySecondValue);
                ParameterizedThreadStart Threadstart3 = new ParameterizedThreadStart(ApplyThirdValue);
                Thread objThread = new Thread(Threadstart);
                Thread objThread2 = new Thread(Threadstart2);
                Thread objThread3 = new Thread(Threadstart3);
                objThread.Name = "ApplyFirstValue";
                objThread2.Name = "ApplySecondValue";
                objThread3.Name = "ApplyThirdValue";
                objThread.Start(StrErrorMessage);
                objThread2.Start(strProcDate);
                // The transaction date goes in with its default ToString form, not the yyyyMMdd
                // form used for the other two threads.
                objThread3.Start(string.Join("|~|", new object[]
                {
                    loginId,
                    password,
                    dataString,
                    transactionDate
                }));
                // Polls once per second and stops waiting when all three threads have stopped or
                // as soon as any status or error text is non-blank.
                while (true)
                {
                    if ((objThread2.ThreadState == ThreadState.Stopped || objThread2.ThreadState == ThreadState.StopRequested)
                        && (objThread3.ThreadState == ThreadState.Stopped || objThread3.ThreadState == ThreadState.StopRequested)
                        && (objThread.ThreadState == ThreadState.Stopped || objThread.ThreadState == ThreadState.StopRequested))
                    {
                        break;
                    }
                    if (Operators.CompareString(Strings.Trim(spanStatus), "", false) != 0)
                    {
                        break;
                    }
                    if (Operators.CompareString(Strings.Trim(SpanErrorMessage), "", false) != 0)
                    {
                        break;
                    }
                    if (Operators.CompareString(Strings.Trim(MtmForSquareOffWErrorMessage), "", false) != 0)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                // The joins still wait for every thread after an early break, so the fields they
                // write are settled before they are read below.
                objThread.Join();
                objThread2.Join();
                objThread3.Join();
                string StrErrorMessage2 = string.Empty;
                string[] ErrorParameters = new string[]
                {
                    spanStatus,
                    "",
                    SpanErrorMessage,
                    "",
                    MtmForSquareOffWErrorMessage
                };
                // All three texts are joined with no separator, and any non-blank text, including
                // a span status, ends the call as a failure.
                StrErrorMessage2 = string.Concat(ErrorParameters);
                if (Operators.CompareString(Strings.Trim(StrErrorMessage2), "", false) != 0)
                {
                    RiskMonitoringErrorMessage = string.Concat("Risk Monitoring Error : ", StrErrorMessage2);
                    return null;
                }

                // Runs only after every thread has finished and no status or error text is set.
                dataSet = BuildSpanDataSet(false, false, false);
                BuildSummaryRows();
                // A copy keeps the returned detailed view separate from the internal data set.
                RiskMonitoringZoom = dataSet.Tables["Results"].Copy();
                // Cleared on success so callers can tell a good run from an earlier failure.
                RiskMonitoringErrorMessage = "";
                return resultTable;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(exception, true);
                // Uses the line number of the last frame in the exception's trace, which is 0 when
                // no line information is available.
                int lineNumber = trace.GetFrame(checked(trace.FrameCount - 1)).GetFileLineNumber();
                RiskMonitoringErrorMessage = string.Concat(new string[]
                {
                    "Procedure : RiskMonitoringSummary" + Constants.vbCrLf + "Error Description : ",
                    exception.Message,
                    Constants.vbCrLf + "Error Time : ",
                    DateTime.Now.ToString(),
                    Constants.vbCrLf + "Error Line No : ",
                    lineNumber.ToString()
                });
                ProjectData.ClearProjectError();
                return null;
            }
        }
    }
}
