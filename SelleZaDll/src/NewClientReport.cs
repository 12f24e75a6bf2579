/*
 * Lists clients activated on one transaction date from the EXT_NEW_CLIENT_REPORT_V view, limited
 * to the branches in the inherited branch code list. The flow matches the market rate lookup:
 * store the inputs, Base64-decode the part of DataString before the first character 1, run the
 * inherited login and data check, build the SQL, and run it through ExecuteQuery. Problems are
 * reported through the public message field rather than thrown.
 */
#pragma warning disable CS1591

using System;
using System.Data;
using System.Text;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed class NewClientReport : ApexClass
    {
        /// <summary>
        /// Starts each call as the illegal-user text and is replaced by any validation, query or
        /// exception message.
        /// </summary>
        public string NewClientReportErrorMessage;
        private string m_LoginId;
        private string m_Password;
        private string m_xmlinput;
        private DateTime m_TransactionDate;
        private string m_LocalOutPutDirectory;

        public NewClientReport()
        {
            NewClientReportErrorMessage = string.Empty;
        }

        public DataTable GetNewClients(string LoginId, string Password, string DataString, DateTime TransactionDate, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ComputerName)
        {
            string cmd;
            DataTable dtbl = new DataTable();
            NewClientReportErrorMessage = Errors.Illegal_User();
            string er;
            try
            {
                m_LoginId = LoginId;
                m_Password = Password;
                m_xmlinput = Encoding.Default.GetString(Convert.FromBase64String(DataString.Split(new char[] { (char)1 })[0]));
                m_LocalOutPutDirectory = LocalOutPutDirectory;
                m_TransactionDate = TransactionDate;
                if (!LoginAndDataValidate(m_LoginId, m_Password, DataString, m_LocalOutPutDirectory, CalledFrom, BranchCode, ComputerName) == false)
                {
                    NewClientReportErrorMessage = errorMessage;
                    return null;
                }
                cmd = "";
                cmd += "SELECT" + Environment.NewLine;
                cmd += "UCC_NO                    ," + Environment.NewLine;
                // Dates are converted to text in style 106 on the server, so these columns arrive
                // as strings, not DateTime values.
                cmd += "Convert(VarChar(4000),DATE_OF_ACTIVATION,106) as DATE_OF_ACTIVATION           ," + Environment.NewLine;
                // CLIENT_TYPE is the first two characters of UCC_NO.
                cmd += "Substring(UCC_NO,1,2) as CLIENT_TYPE, NAME AS BIC_NAME," + Environment.NewLine;
                cmd += "CLIENT_NO,INV_NAME,SETTL_TYPE," + Environment.NewLine;
                cmd += "Convert(VarChar(4000),TransactionDate,106) as TransactionDate FROM " + Environment.NewLine;
                cmd += "EXT_NEW_CLIENT_REPORT_V" + Environment.NewLine;
                cmd += "WHERE TransactionDate = Convert(DateTime,'" + m_TransactionDate.ToString("dd-MMM-yyyy") + "',106)" + Environment.NewLine;
                // The comma-separated BranchCodeList becomes a quoted IN list; for example "01,02"
                // becomes IN ('01','02').
                cmd += "  AND BRANCH_CODE IN ('" + BranchCodeList.Replace(",", "','") + "')" + Environment.NewLine;
                er = string.Empty;
                dtbl = ExecuteQuery(cmd, m_LoginId, m_Password, m_xmlinput, ref er);
                if (!string.IsNullOrEmpty(er))
                {
                    NewClientReportErrorMessage = er;
                    // Null here distinguishes a query error from the exception path, which still
                    // returns a table.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // This catches invalid Base64 or a null DataString, among others.
                NewClientReportErrorMessage = Core.ExceptionMessageFormatter.Format(ex);
            }
            return dtbl;
        }
    }
}
