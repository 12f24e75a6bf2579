/*
 * Fetches market rate rows for one transaction date from the EXT_MARKET_RATE_WATCH_V view, limited
 * to one clearing house or to the inherited exchange code list. GetMarketRates stores the caller's
 * inputs in fields and decodes the data string. It then runs the inherited login and data check,
 * builds the SQL text and passes it, with the credentials and decoded text, to the inherited
 * ExecuteQuery. Errors do not reach the caller as exceptions; they are reported through the public
 * message field together with a null or non-null table.
 */
#pragma warning disable CS1591

using System;
using System.Data;
using System.Text;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed class MarketRateWatch : ApexClass
    {
        /// <summary>
        /// Set to the illegal-user text at the start of each call, then overwritten by the
        /// validation error, the query error or a formatted exception, so callers read it after the
        /// call returns.
        /// </summary>
        public string MarketRateWatchErrorMessage;
        private string m_LoginId;
        private string m_Password;
        private string m_xmlinput;
        private DateTime m_TransactionDate;
        private string m_LocalOutPutDirectory;

        public MarketRateWatch()
        {
            MarketRateWatchErrorMessage = string.Empty;
        }

        /// <summary>
        /// Returns null when the check branch or the query reports an error. If an exception is
        /// thrown, the table dtbl holds at that moment is returned: an empty new table if the throw
        /// came before the query ran.
        /// </summary>
        public DataTable GetMarketRates(string LoginId, string Password, string DataString, DateTime TransactionDate, string LocalOutPutDirectory, string CalledFrom, string BranchCode, bool EntireExchange, string ExchangeCode, string ComputerName)
        {
            string cmd;
            DataTable dtbl = new DataTable();
            MarketRateWatchErrorMessage = Errors.Illegal_User();
            try
            {
                m_LoginId = LoginId;
                m_Password = Password;
                // Only the part before the first character 1 is Base64-decoded with the machine's
                // default code page. The full DataString, including anything after that separator,
                // still goes to the login and data check.
                m_xmlinput = Encoding.Default.GetString(Convert.FromBase64String(DataString.Split(new char[] { (char)1 })[0]));
                m_LocalOutPutDirectory = LocalOutPutDirectory;
                m_TransactionDate = TransactionDate;
                if (!LoginAndDataValidate(m_LoginId, m_Password, DataString, m_LocalOutPutDirectory, CalledFrom, BranchCode, ComputerName) == false)
                {
                    MarketRateWatchErrorMessage = errorMessage;
                    return null;
                }
                cmd = "";
                cmd += "SELECT" + Environment.NewLine;
                cmd += "CLEARING_HOUSE        ," + Environment.NewLine;
                cmd += "CLEARING_NAME         ," + Environment.NewLine;
                cmd += "CLEARING_OWNERTYPE    ," + Environment.NewLine;
                cmd += "LOCATION              ," + Environment.NewLine;
                cmd += "NET_DR_CL_BALANCE     ," + Environment.NewLine;
                cmd += "SPECIES_TYPE          ," + Environment.NewLine;
                cmd += "CBL_NAME              ," + Environment.NewLine;
                cmd += "CBL_ADD1              ," + Environment.NewLine;
                cmd += "CBL_ADD2              ," + Environment.NewLine;
                cmd += "CBL_ADD3              ," + Environment.NewLine;
                cmd += "CBL_ADD4              ," + Environment.NewLine;
                cmd += "CBL_ADD5              ," + Environment.NewLine;
                cmd += "CBL_CITY              ," + Environment.NewLine;
                cmd += "CBL_STATE             ," + Environment.NewLine;
                cmd += "CBL_COUNTRY           ," + Environment.NewLine;
                cmd += "CBL_PINCODE           ," + Environment.NewLine;
                // The requested date is placed in the select list as a text literal, so every
                // returned row carries it in the TransactionDate column. The MMM month
                // abbreviation follows the current culture.
                cmd += "'" + m_TransactionDate.ToString("dd-MMM-yyyy") + "' As TransactionDate        ," + Environment.NewLine;
                cmd += "RATE_CURRENCY         ," + Environment.NewLine;
                cmd += "RATE_RATE              " + Environment.NewLine;
                cmd += "FROM EXT_MARKET_RATE_WATCH_V" + Environment.NewLine;
                // SQL Server style 106 reads day, month abbreviation and year. The same
                // dd-MMM-yyyy text is used here and in the select list, so the filter and the
                // returned column agree.
                cmd += "WHERE TransactionDate = Convert(DateTime,'" + m_TransactionDate.ToString("dd-MMM-yyyy") + "',106)" + Environment.NewLine;
                // The comma-separated ExchangeCodeList becomes a quoted IN list; for example "A,B"
                // becomes IN ('A','B').
                if (EntireExchange) cmd += "  AND CLEARING_HOUSE IN ('" + ExchangeCodeList.Replace(",", "','") + "')";
                else
                {
                    // Single quotes in the one code are doubled so the literal stays closed. A
                    // null code becomes empty and matches only rows whose CLEARING_HOUSE is an
                    // empty string.
                    cmd = cmd + "  AND CLEARING_HOUSE = '" + (ExchangeCode ?? string.Empty).Replace("'", "''") + "'";
                }
                dtbl = new DataTable();
                string er = string.Empty;
                // ExecuteQuery reports failure through er instead of throwing. A non-empty er is
                // taken as failure even if a table came back.
                dtbl = ExecuteQuery(cmd, m_LoginId, m_Password, m_xmlinput, ref er);
                if (!string.IsNullOrEmpty(er))
                {
                    MarketRateWatchErrorMessage = er;
                    return null;
                }
            }
            catch (Exception er)
            {
                // This also catches a FormatException from invalid Base64 and a
                // NullReferenceException when DataString is null.
                MarketRateWatchErrorMessage = Core.ExceptionMessageFormatter.Format(er);
            }
            return dtbl;
        }
    }
}
