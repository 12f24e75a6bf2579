/*
 * Runs SQL queries against tbl_Masters and related tables through the Enterprise Library Database
 * object, and drives the external MarginCalculator class to work out net positions and SPAN and
 * exposure figures for a client. Each method that runs its own query opens a Database from the
 * user name, password and data string it is given, stores it in the shared currentDatabase field,
 * and returns the raw DataSet or its first table. SLMarginReCalculate is the main path. It parses
 * a position list delimited by '|' and '~', looks up exposure or lot-size figures for each scrip,
 * builds a SQL batch and passes it to the calculator. It does this once, or three times when a
 * recall is requested. Several methods then record the call through
 * dalLDClassLibrary.OptionHistoryRK with the current user's LocalMacIp, so the user set by the
 * constructor must not be null.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DBException = FenraTo.LDException;
using System.Text;
using Model;
using System.Data.SqlClient;
namespace DAL
{
    /// <summary>
    /// Holds no connection between calls apart from currentDatabase. Every query method opens a
    /// fresh Database from the credentials passed to it, so an instance can serve different data
    /// strings one call after another.
    /// </summary>
    public class MarginCalculaterDAL
    {
        /// <summary>
        /// Overwritten by each method that runs its own query, so after a call it refers to the
        /// connection opened by that call only. Being public, callers can read or replace it
        /// between calls.
        /// </summary>
        public Database currentDatabase;
        /// <summary>
        /// Passed to dalLDClassLibrary and read for LocalMacIp whenever a method writes a history
        /// entry.
        /// </summary>
        private modUser currentUser;

        /// <summary>
        /// Stores the user through the property. A null user is accepted here and only fails later,
        /// when a logging method reads LocalMacIp from it.
        /// </summary>
        public MarginCalculaterDAL(modUser vmodUser)
        {
            this.curUserSC = vmodUser;
        }

        /// <summary>
        /// Plain accessor over currentUser. Assigning it changes the user that later history
        /// entries are written under.
        /// </summary>
        public modUser curUserSC
        {
            get { return currentUser; }
            set { currentUser = value; }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; for example
        /// O'NEIL becomes O''NEIL. A null input stays null, and string.Format and AppendFormat
        /// render a null argument as empty text, giving ''.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Margin calculator include reverse netting

        /// <summary>
        /// Returns the calculator's net-position table for one client. The table is always named
        /// fn_GetScrips and is never null.
        /// </summary>
        public System.Data.DataTable GetMarginCalculatorNetPosition(string UserId, string UserPass, string DataString, DateTime TransactionDate, string ClientCode, string Exchange, string BranchCode)
        {
            // A new calculator instance per call, so the error message read afterwards belongs to
            // this call only.
            SelleZaDll.Apex.SelleZa.Dll.MarginCalculator MarginCalculator = new SelleZaDll.Apex.SelleZa.Dll.MarginCalculator();

            System.Data.DataTable Value_Temp = new System.Data.DataTable();
            StringWriter errorString = new StringWriter();
            try
            {
                // Passes an empty query text and "0" in the slot where SLMarginReCalculate passes
                // p_Called. DataString first goes through DALHelper.TN. ClientCode, Exchange and
                // BranchCode are passed straight through.
                Value_Temp = MarginCalculator.GetMarginCalc(UserId, UserPass, DALHelper.TN(DataString), TransactionDate, string.Empty, "", "0", BranchCode, string.Empty, ClientCode, Exchange, string.Empty);
                // A null result is replaced by an empty table of the same name, so callers can
                // always read TableName and Rows.
                if (Value_Temp != null)
                { Value_Temp.TableName = "fn_GetScrips"; }
                else
                { Value_Temp = new System.Data.DataTable("fn_GetScrips"); }
                // Read before the history entry is written. The check on it comes after logging,
                // so the entry is recorded even when the calculator reports a failure.
                string Margincalc_ErrorMSG = MarginCalculator.MarginCalculatorErrorMessage;
                string M_SQLString = "select from Table";
                dalLDClassLibrary dalObjNew = new dalLDClassLibrary(this.curUserSC);
                // The date is concatenated with the current culture's DateTime format and wrapped
                // in quotes before it is handed to the logger.
                dalObjNew.OptionHistoryRK("'" + TransactionDate + "'", M_SQLString, this.curUserSC.LocalMacIp);

                // Success is signalled by a message starting with "00". A message shorter than two
                // characters makes Substring throw, and a null message throws before the
                // comparison.
                if (Margincalc_ErrorMSG.Substring(0, 2) != "00")
                {
                    // The full message, code included, goes to DALException.SendMessage. The table
                    // is returned afterwards only if that call returns normally.
                    DALException.SendMessage(Margincalc_ErrorMSG);
                }
                return Value_Temp;
            }
            finally
            {
            }

        }

        /// <summary>
        /// Returns the TempScripId values of active rows for one exchange. Because UNION removes
        /// duplicate rows, each TempScripId appears once in the result.
        /// </summary>
        public DataSet GetScrip(string ExchangeCode, string UserName, string Password, string DataString)
        {
            DbCommand dbCommand = null;
            try
            {
                DataSet ds = new DataSet();

                // Opens the connection for these credentials and replaces the shared
                // currentDatabase.
                currentDatabase = DBConnection.GetDatabase(UserName, Password, DataString);
                // ExchangeCode is escaped with SqlValue because it is placed inside quotes in the
                // SQL text. Both halves of the UNION use the same argument {0}.
                string str = string.Format("select TempScripId FROM tbl_Masters WHERE ExchangeCode = '{0}'  AND isactive = 'Y'" +
                        " UNION" +
                        " select TempScripId FROM tbl_Masters WHERE ExchangeCode = '{0}'  AND isactive = 'Y' ", SqlValue(ExchangeCode));

                dbCommand = currentDatabase.GetSqlStringCommand(str);
                ds = currentDatabase.ExecuteDataSet(dbCommand);

                string M_SQLString = "select at table";

                dalLDClassLibrary dalObjNew = new dalLDClassLibrary(this.curUserSC);
                // Logged with the current time rather than a transaction date, formatted in the
                // current culture.
                dalObjNew.OptionHistoryRK("'" + DateTime.Now + "'", M_SQLString, this.curUserSC.LocalMacIp);


                return ds;
            }
            finally
            {
                // Runs in finally so the command is disposed even when ExecuteDataSet throws. The
                // exception itself still reaches the caller.
                if (dbCommand != null)
                    dbCommand.Dispose();
            }


        }

        /// <summary>
        /// Helper that SLMarginReCalculate uses for its per-scrip lookups. It runs sqlQuery
        /// unchanged, so the caller must already have escaped any values placed in it.
        /// </summary>
        private DataSet GetDataSet(string userName, string password, string dataString, string sqlQuery)
        {
            DbCommand dbCommand = null;
            try
            {
                DataSet ds = new DataSet();

                // Each lookup opens its own Database and overwrites currentDatabase, even inside
                // the loops of SLMarginReCalculate.
                currentDatabase = DBConnection.GetDatabase(userName, password, dataString);
                dbCommand = currentDatabase.GetSqlStringCommand(sqlQuery);
                ds = currentDatabase.ExecuteDataSet(dbCommand);
                return ds;
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Returns the SPAN and exposure columns for one scrip on one exchange and trading date.
        /// The row must match TempScripId, ExchangeCode and TransactionDate exactly.
        /// </summary>
        public DataSet GetSPanVariables(string UserName, string Password, string DataString, string ExchangeCode, string ScripCOde, DateTime Tranate)
        {
            DbCommand dbCommand = null;
            try
            {
                DataSet ds = new DataSet();
                // Replaces the shared currentDatabase with a connection for these credentials.
                currentDatabase = DBConnection.GetDatabase(UserName, Password, DataString);

                // The date is written as yyyyMMdd with the invariant culture, so its text does not
                // follow the current culture.
                string sqlComm = string.Format("SELECT SPAN_Var, ExpScripMargin,ExpTotalLongValue, ExpectedMarginIndexFut,"
                                                    + "ExpectedTotalShortValueSTKOPT AS expstkopttotshort,ExpectedMarginIndexOpt,"
                                                    + "ExpectedMarginIndFut1 ,TurnOver,IM_Var FROM tbl_Masters"
                                                    + " WHERE TempScripId = '{0}' AND ExchangeCode = '{1}' AND TransactionDate = '{2}'",
                                                    SqlValue(ScripCOde), SqlValue(ExchangeCode), Tranate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture));

                // The command is built from the formatted text. Both codes were escaped with
                // SqlValue before being placed inside quotes.
                dbCommand = currentDatabase.GetSqlStringCommand(sqlComm);
                ds = currentDatabase.ExecuteDataSet(dbCommand);

                // Label stored in the history entry. The entry below is written with Tranate in
                // the current culture's format.
                string M_SQLString = "at GetSPanVariables Margin Calculator";
                dalLDClassLibrary dalObjNew = new dalLDClassLibrary(this.curUserSC);
                dalObjNew.OptionHistoryRK("'" + Tranate + "'", M_SQLString, this.curUserSC.LocalMacIp);
                return ds;
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Returns the distinct expiry dates for one underlying name on one exchange and
        /// transaction date, earliest first. vError is always set to empty, and the result is null
        /// only when no table comes back.
        /// </summary>
        public DataTable GetRakshakExpiryDates(string UserName, string Password, string DataString, string vExchangeCode, DateTime vTransactionDate, string vScripCode, out string vError)
        {
            vError = string.Empty;

            DbCommand dbCommand = null;

            DataSet ds = null;
            DataTable dtblResult = null;

            // Overwrites currentDatabase. The command built below is not placed in a using or
            // finally block.
            currentDatabase = DBConnection.GetDatabase(UserName, Password, DataString);


            StringBuilder sqlQry = new StringBuilder();

            // ExpiryDate is cast to DATE, so expiries on the same day with different times
            // collapse into one distinct row.
            sqlQry.Append("SELECT DISTINCT CAST(ExpiryDate AS DATE ) AS ExpDate, UltimateName FROM tbl_Masters ");

            // Each filter value is escaped with SqlValue because it is placed inside quotes in the
            // SQL text.
            sqlQry.AppendFormat(" WHERE ExchangeCode = '{0}' ", SqlValue(vExchangeCode));

            // The invariant culture keeps the separators as '/', whatever the thread culture. The
            // time part of vTransactionDate is dropped.
            sqlQry.AppendFormat(" AND TransactionDate = '{0}' ", vTransactionDate.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));

            // vScripCode is matched against UltimateName, not ScripId.
            sqlQry.AppendFormat(" AND UltimateName = '{0}' ", SqlValue(vScripCode));

            // Rows without an expiry are excluded before sorting. Sorting uses the same DATE cast
            // as the select list.
            sqlQry.Append(" AND Expirydate IS NOT NULL ORDER BY CAST(ExpiryDate AS DATE ); ");

            dbCommand = currentDatabase.GetSqlStringCommand(sqlQry.ToString());
            ds = currentDatabase.ExecuteDataSet(dbCommand);

            // An empty match still yields an empty table here. Null is returned only when the
            // DataSet has no tables at all.
            if (ds != null && ds.Tables.Count > 0)
                dtblResult = ds.Tables[0];

            return dtblResult;
        }

        /// <summary>
        /// Returns the distinct strike prices, in ascending order, for one underlying, expiry and
        /// option type on one exchange and date. vError is always empty.
        /// </summary>
        public DataTable GetRakshakStrikePrice(string UserName, string Password, string DataString, string vExchangeCode, DateTime vTransactionDate, DateTime vExpiryDate, string vOptionType, string vScripCode, out string vError)
        {
            vError = string.Empty;

            DbCommand dbCommand = null;

            DataSet ds = null;
            DataTable dtblResult = null;

            // Overwrites currentDatabase with a connection for these credentials.
            currentDatabase = DBConnection.GetDatabase(UserName, Password, DataString);

            StringBuilder sqlQry = new StringBuilder();

            sqlQry.Append("SELECT DISTINCT STRIKEPRICE FROM tbl_Masters ");

            sqlQry.AppendFormat(" WHERE ExchangeCode = '{0}' ", SqlValue(vExchangeCode));

            // The transaction date uses the invariant yyyy/MM/dd format and drops the time part.
            // The scrip code is escaped and compared with UltimateName.
            sqlQry.AppendFormat(" AND TransactionDate = '{0}' AND UltimateName='{1}' ", vTransactionDate.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture), SqlValue(vScripCode));

            // The expiry date is compared as yyyy/MM/dd text, so its time of day plays no part.
            // vOptionType is escaped before it is quoted.
            sqlQry.AppendFormat(" AND ExpiryDate='{0}' AND OptionType='{1}' ", vExpiryDate.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture), SqlValue(vOptionType));

            // The rows are sorted by STRIKEPRICE and the trailing semicolon ends the statement.
            sqlQry.Append(" ORDER BY STRIKEPRICE; ");

            dbCommand = currentDatabase.GetSqlStringCommand(sqlQry.ToString());
            ds = currentDatabase.ExecuteDataSet(dbCommand);

            // Gives null only when no table is returned. No matching rows gives an empty table.
            if (ds != null && ds.Tables.Count > 0)
                dtblResult = ds.Tables[0];

            return dtblResult;
        }

        /// <summary>
        /// Returns the distinct MINLOT values for one scrip and expiry on one exchange. The same
        /// vScripCode must match both ScripId and UltimateName for a row to count.
        /// </summary>
        public DataTable GetRakshakMarketLot(string UserName, string Password, string DataString, string vExchangeCode, DateTime vExpiryDate, string vScripCode, out string vError)
        {
            vError = string.Empty;

            DbCommand dbCommand = null;

            DataSet ds = null;
            DataTable dtblResult = null;

            // Overwrites currentDatabase with a connection for these credentials.
            currentDatabase = DBConnection.GetDatabase(UserName, Password, DataString);

            StringBuilder sqlQry = new StringBuilder();

            sqlQry.Append("SELECT DISTINCT MINLOT FROM tbl_Masters ");

            // Both values are escaped with SqlValue. The scrip code is also reused in the
            // UltimateName filter that follows.
            sqlQry.AppendFormat(" WHERE ExchangeCode = '{0}' and ScripId='{1}' ", SqlValue(vExchangeCode), SqlValue(vScripCode));

            sqlQry.AppendFormat(" AND UltimateName='{0}' ", SqlValue(vScripCode));

            // Only the date part of vExpiryDate, in invariant yyyy/MM/dd form, is compared.
            sqlQry.AppendFormat(" AND ExpiryDate='{0}' ", vExpiryDate.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));

            dbCommand = currentDatabase.GetSqlStringCommand(sqlQry.ToString());
            ds = currentDatabase.ExecuteDataSet(dbCommand);

            // A table with no rows means no lot was found. Null means no table was returned.
            if (ds != null && ds.Tables.Count > 0)
                dtblResult = ds.Tables[0];

            return dtblResult;
        }

        /// <summary>
        /// Recomputes margin for a list of positions. It parses p_Query, builds a SQL batch of
        /// positions and runs it through the calculator. The result table has its rows merged by
        /// TempScripID. When IsReCall is true, it also fetches the stored positions, folds the
        /// input into them and runs the calculator a third time to build a second table. Every
        /// failure, whether parsing, lookup or calculator error code, ends in an empty DataSet.
        /// </summary>
        public DataSet SLMarginReCalculate(string p_UserId, string p_UserPass, string p_DataString,
            DateTime p_TransactionDate, string p_Query, string p_ClientCode, string p_CalledType, string p_Exchange, string p_BranchCode, string ComputerName, string p_Called, bool IsReCall, bool ConsideredComQty)
        {
            // Writes a start marker to the error log. A matching end marker is written only when
            // the method reaches its normal return.
            FenraTo.LDException.WriteErrorLog("SLMarginReCalculate for rakshak ");
            // Calculator instances are replaced before each later call. Because of this, each
            // MarginCalculatorErrorMessage check reads the message of the call just made.
            SelleZaDll.Apex.SelleZa.Dll.MarginCalculator MarginCalculator = new SelleZaDll.Apex.SelleZa.Dll.MarginCalculator();

            string SQL_Select = "";
            string Margin = "";

            string sErrorMsg = string.Empty;
            DataTable dsUpdated = new DataTable();
            DataTable dsUncommited = new DataTable();

            string Str = p_Query;
            // Len is the number of '|' separators, so the loop runs Len + 1 times. For example,
            // "A~BUY~S1~10~5|B~SELL~S2~20~6" splits into 2 segments, giving Len = 1 and indices 0
            // and 1.
            int Len = (Str.Split('|').Length) - 1;

            DataSet dsRetResult = new DataSet();

            StringWriter errorString = new StringWriter();
            try
            {
                // The arrays get one slot per segment, indexed by the same strIn as the loop.
                // Every slot is reset at the start of its iteration.
                string[] scrip = new string[Len + 1];
                string[] side = new string[Len + 1];
                string[] series = new string[Len + 1];
                Double[] qty = new Double[Len + 1];
                Double[] BuyValue = new Double[Len + 1];
                Double[] preAdjustBuyvalue = new Double[Len + 1];

                // Table for the first calculator result. Rows.Add below passes 23 values
                // positionally in exactly this column order, so adding, removing or reordering a
                // column here shifts every value.
                dsUpdated = new DataTable();
                dsUpdated.Columns.Add("Branch", typeof(string));
                dsUpdated.Columns.Add("L_PART", typeof(string));
                dsUpdated.Columns.Add("ClientID", typeof(string));
                dsUpdated.Columns.Add("Exchange", typeof(string));
                dsUpdated.Columns.Add("TempScripID", typeof(string));
                dsUpdated.Columns.Add("AvailableMargin", typeof(decimal));
                dsUpdated.Columns.Add("CashMargin", typeof(string));
                dsUpdated.Columns.Add("ScripCode", typeof(string));
                dsUpdated.Columns.Add("Side", typeof(string));
                dsUpdated.Columns.Add("Qty", typeof(decimal));
                dsUpdated.Columns.Add("Buy_Value", typeof(decimal));
                dsUpdated.Columns.Add("Added_Margin", typeof(decimal));
                dsUpdated.Columns.Add("Added_Span", typeof(decimal));
                dsUpdated.Columns.Add("ExpScripMargin", typeof(decimal));
                dsUpdated.Columns.Add("ExpScripSpan", typeof(decimal));
                dsUpdated.Columns.Add("ExpTotalLongVal", typeof(decimal));
                dsUpdated.Columns.Add("Active_Qty", typeof(decimal));
                dsUpdated.Columns.Add("Expiry_Margin", typeof(decimal));
                dsUpdated.Columns.Add("Margin_Flag", typeof(decimal));
                dsUpdated.Columns.Add("Exe_QTY", typeof(decimal));
                dsUpdated.Columns.Add("UpdatedSPANVAR", typeof(decimal));
                dsUpdated.Columns.Add("UpdatedEXPOVAR", typeof(decimal));
                dsUpdated.Columns.Add("UpdatedExpScripSPAN", typeof(decimal));

                // Same 23-column schema for the recall result. It is filled only when IsReCall is
                // true and has the same positional dependency.
                dsUncommited = new DataTable();
                dsUncommited.Columns.Add("Branch", typeof(string));
                dsUncommited.Columns.Add("L_PART", typeof(string));
                dsUncommited.Columns.Add("ClientID", typeof(string));
                dsUncommited.Columns.Add("Exchange", typeof(string));
                dsUncommited.Columns.Add("TempScripID", typeof(string));
                dsUncommited.Columns.Add("AvailableMargin", typeof(decimal));
                dsUncommited.Columns.Add("CashMargin", typeof(string));
                dsUncommited.Columns.Add("ScripCode", typeof(string));
                dsUncommited.Columns.Add("Side", typeof(string));
                dsUncommited.Columns.Add("Qty", typeof(decimal));
                dsUncommited.Columns.Add("Buy_Value", typeof(decimal));
                dsUncommited.Columns.Add("Added_Margin", typeof(decimal));
                dsUncommited.Columns.Add("Added_Span", typeof(decimal));
                dsUncommited.Columns.Add("ExpScripMargin", typeof(decimal));
                dsUncommited.Columns.Add("ExpScripSpan", typeof(decimal));
                dsUncommited.Columns.Add("ExpTotalLongVal", typeof(decimal));
                dsUncommited.Columns.Add("Active_Qty", typeof(decimal));
                dsUncommited.Columns.Add("Expiry_Margin", typeof(decimal));
                dsUncommited.Columns.Add("Margin_Flag", typeof(decimal));
                dsUncommited.Columns.Add("Exe_QTY", typeof(decimal));
                dsUncommited.Columns.Add("UpdatedSPANVAR", typeof(decimal));
                dsUncommited.Columns.Add("UpdatedEXPOVAR", typeof(decimal));
                dsUncommited.Columns.Add("UpdatedExpScripSPAN", typeof(decimal));

                // Margin collects one quoted fragment per emitted position. Later it becomes the
                // full SQL batch.
                Margin = "";
                // The loop bound is inclusive and matches the array size of Len + 1.
                for (int strIn = 0; strIn <= Len; strIn++)
                {
                    scrip[strIn] = "";
                    side[strIn] = "";
                    series[strIn] = "";
                    qty[strIn] = 0;
                    BuyValue[strIn] = 0;
                    preAdjustBuyvalue[strIn] = 0;
                    // Field positions inside a segment are 0 scrip code, 1 side, 2 series, 3
                    // quantity and 4 rate. A segment with fewer than five '~' fields makes
                    // GetValue throw, which ends in the catch. An empty p_Query, for instance, is
                    // one segment with a single field.
                    string ScripCode = p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(0).ToString();
                    string Side = p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(1).ToString();
                    string Series = p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(2).ToString();
                    double Qty = Convert.ToDouble(p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(3));
                    double Rate = Convert.ToDouble(p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(4));

                    // A segment with an empty scrip code is skipped entirely. Its slots keep the
                    // reset values and it adds nothing to Margin.
                    if (!string.IsNullOrEmpty(ScripCode))
                    {
                        // Side matching is exact and case sensitive: "BUY", "SELL" or
                        // "SELL_Square". Any other side leaves the segment out of the batch.
                        if (Side == "BUY")
                        {
                            scrip[strIn] = ScripCode;
                            side[strIn] = "BUY";

                            // A blank series leaves series[strIn] as "". A non-blank one must have
                            // at least 10 characters: longer values are cut to the first 10, and
                            // shorter ones throw, which ends in the catch.
                            if (!string.IsNullOrWhiteSpace(Series))
                            {
                                if (p_Exchange == "BSE")
                                {
                                    series[strIn] = Series.ToString().Substring(0, 10);
                                }
                                else
                                { series[strIn] = Series.ToString().Substring(0, 10); }
                            }

                            // The rate from field 4 becomes the value sent for this position.
                            // Field 3 is not used for BUY.
                            BuyValue[strIn] = Rate;

                            // When committed quantity is considered, preAdjustBuyvalue is filled
                            // from the scrip master. It takes one of two forms depending on the
                            // exchange. Otherwise it stays 0.
                            if (ConsideredComQty)
                            {
                                BuyValue[strIn] = Rate;
                                DataTable DtbltempIsOptExchTym = new DataTable();
                                string SQLComm1 = String.Format("SELECT  isnull(min(IsOptIndex),'N') as IsOptIndex, min(Enable_ExpandedContractValue) as Enable_ExpandedContractValue, min(MaxExposureMargin) as MaxExposureMargin, min(MaxExposureMargin_check) as MaxExposureMargin_check, min(Diff_Margin) as Diff_Margin from tbl_masters where ltrim(rtrim(temp_scripId))='{0}' and ltrim(rtrim(isnull(Strikeprice,'')))='{1}' and ExchangeCode <> '^' ", SqlValue(scrip[strIn]), SqlValue(series[strIn]), SqlValue(p_Exchange));
                                // The lookup opens its own connection through GetDataSet, once for
                                // each position that takes this path.
                                DataSet DsGetScrip1 = GetDataSet(p_UserId, p_UserPass, p_DataString, SQLComm1);
                                if (DsGetScrip1 != null && DsGetScrip1.Tables.Count > 0)
                                { DtbltempIsOptExchTym = DsGetScrip1.Tables[0]; }

                                double LotSize1 = 0;

                                // Only the exact trimmed names "BSE" and "NSEF&O" take the
                                // exposure formula. All other exchanges take the lot-size branch.
                                if (p_Exchange.Trim() == "BSE" || p_Exchange.Trim() == "NSEF&O")
                                {
                                    // The value is Rate × (MaxExposureMargin ×
                                    // MaxExposureMargin_check ÷ Diff_Margin). For example, Rate
                                    // 100 with 4, 2 and 8 gives 100 × (4 × 2 ÷ 8) = 100. In double
                                    // arithmetic a Diff_Margin of 0 gives an infinite or NaN
                                    // result instead of an exception.
                                    preAdjustBuyvalue[strIn] = Rate * (Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["MaxExposureMargin"]) * Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["MaxExposureMargin_check"]) / Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["Diff_Margin"]));

                                }
                                else
                                {
                                    // The first lookup always has one row, so this branch always
                                    // runs the lot-size query for a non-null table.
                                    if (DtbltempIsOptExchTym != null)
                                    {
                                        if (DtbltempIsOptExchTym.Rows.Count > 0)
                                        {
                                            // The lot-size query filters by temp scrip id only, so
                                            // with several matching rows the first row returned is
                                            // used.
                                            string SQLcommand1 = string.Format("select lotsize from tbl_Masters where Temp_ScripId='{0}' and ExchangeCode<>'^' ", SqlValue(scrip[strIn]));

                                            DataSet ds = GetDataSet(p_UserId, p_UserPass, p_DataString, SQLcommand1);
                                            if (ds != null && ds.Tables.Count > 0)
                                            {
                                                DtbltempIsOptExchTym = ds.Tables[0];
                                            }

                                            if (DtbltempIsOptExchTym != null && DtbltempIsOptExchTym.Rows.Count > 0)
                                            {
                                                LotSize1 = Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["lotsize"]);
                                            }
                                        }
                                    }
                                    // Stays 0 when the lot-size query returns no row.
                                    preAdjustBuyvalue[strIn] = LotSize1;
                                }
                            }
                            // BUY positions are always sent with quantity 0, whatever field 3
                            // holds.
                            qty[strIn] = 0;

                            // The non-short-circuit | evaluates both sides. Trim is safe because
                            // series[strIn] is at least "". The position is emitted when it has a
                            // series or a nonzero value.
                            if (!string.IsNullOrEmpty(series[strIn].Trim()) | BuyValue[strIn] != 0)
                            {
                                // Each position starts with the three characters '|'. Every field
                                // that follows is wrapped in its own pair of quotes, so the fields
                                // sit next to each other as separate quoted literals.
                                Margin = Margin + "'|'";
                                // The comparison is made after trimming. Only this exact code
                                // moves the scrip code into the second field.
                                if (scrip[strIn].ToString().Trim() == "UNREGISTERED")
                                {
                                    // "UNREGISTERED" has 12 characters, so PadRight(10) leaves it
                                    // unchanged.
                                    Margin = Margin + "'" + "UNREGISTERED".PadRight(10) + "'";
                                    Margin = Margin + "'" + SqlValue(scrip[strIn]) + "'";
                                }
                                else
                                {
                                    // A registered scrip puts its escaped code first and an empty
                                    // literal in the second field.
                                    Margin = Margin + "'" + SqlValue(scrip[strIn]) + "'";
                                    Margin = Margin + "''";
                                }
                                // Order of the remaining fields: series, quantity, side, value,
                                // pre-adjusted value. Numbers are concatenated with the current
                                // culture's format.
                                Margin = Margin + "'" + SqlValue(series[strIn]) + "'";
                                Margin = Margin + "'" + qty[strIn] + "'";
                                Margin = Margin + "'" + side[strIn] + "'";
                                Margin = Margin + "'" + BuyValue[strIn] + "'";
                                Margin = Margin + "'" + preAdjustBuyvalue[strIn] + "'";
                                // The position ends with a run of '|' separators around four empty
                                // literals. The SELL and SELL_Square branches repeat the same
                                // tail.
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                            }
                        }
                        else if (Side == "SELL")
                        {
                            // SELL follows the BUY steps, except that it carries the parsed
                            // quantity instead of 0.
                            scrip[strIn] = ScripCode;
                            side[strIn] = "SELL";
                            if (!string.IsNullOrWhiteSpace(Series))
                            {
                                if (p_Exchange == "BSE")
                                {
                                    series[strIn] = Series.ToString().Substring(0, 10);
                                }
                                else
                                { series[strIn] = Series.ToString().Substring(0, 10); }
                            }
                            // Re-reads field 3, the same value already held in Qty. Non-numeric
                            // text would already have thrown when Qty was parsed.
                            qty[strIn] = Convert.ToDouble(p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(3));
                            BuyValue[strIn] = Rate;

                            // Same master lookup and exchange split as the BUY branch. The result
                            // goes into preAdjustBuyvalue for this index.
                            if (ConsideredComQty)
                            {
                                BuyValue[strIn] = Rate;
                                DataTable DtbltempIsOptExchTym = new DataTable();
                                string SQLComm1 = String.Format("SELECT  isnull(min(IsOptIndex),'N') as IsOptIndex, min(Enable_ExpandedContractValue) as Enable_ExpandedContractValue, min(MaxExposureMargin) as MaxExposureMargin, min(MaxExposureMargin_check) as MaxExposureMargin_check, min(Diff_Margin) as Diff_Margin from tbl_masters where ltrim(rtrim(temp_scripId))='{0}' and ltrim(rtrim(isnull(Strikeprice,'')))='{1}' and ExchangeCode <> '^' ", SqlValue(scrip[strIn]), SqlValue(series[strIn]), SqlValue(p_Exchange));
                                DataSet DsGetScrip1 = GetDataSet(p_UserId, p_UserPass, p_DataString, SQLComm1);
                                if (DsGetScrip1 != null && DsGetScrip1.Tables.Count > 0)
                                { DtbltempIsOptExchTym = DsGetScrip1.Tables[0]; }

                                double LotSize1 = 0;

                                if (p_Exchange.Trim() == "BSE" || p_Exchange.Trim() == "NSEF&O")
                                {
                                    preAdjustBuyvalue[strIn] = Rate * (Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["MaxExposureMargin"]) * Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["MaxExposureMargin_check"]) / Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["Diff_Margin"]));

                                }
                                else
                                {
                                    if (DtbltempIsOptExchTym != null)
                                    {
                                        if (DtbltempIsOptExchTym.Rows.Count > 0)
                                        {
                                            string SQLcommand1 = string.Format("select lotsize from tbl_Masters where Temp_ScripId='{0}' and ExchangeCode<>'^' ", SqlValue(scrip[strIn]));

                                            DataSet ds = GetDataSet(p_UserId, p_UserPass, p_DataString, SQLcommand1);
                                            if (ds != null && ds.Tables.Count > 0)
                                            {
                                                DtbltempIsOptExchTym = ds.Tables[0];
                                            }

                                            if (DtbltempIsOptExchTym != null && DtbltempIsOptExchTym.Rows.Count > 0)
                                            {
                                                LotSize1 = Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["lotsize"]);
                                            }
                                        }
                                    }
                                    preAdjustBuyvalue[strIn] = LotSize1;
                                }
                            }

                            // A SELL position is emitted when any of series, quantity or value is
                            // non-empty or nonzero.
                            if (!string.IsNullOrEmpty(series[strIn].Trim()) | qty[strIn] != 0 | BuyValue[strIn] != 0)
                            {
                                Margin = Margin + "'|'";
                                if (scrip[strIn].ToString().Trim() == "UNREGISTERED")
                                {
                                    Margin = Margin + "'" + "UNREGISTERED".PadRight(10) + "'";
                                    Margin = Margin + "'" + SqlValue(scrip[strIn]) + "'";
                                }
                                else
                                {
                                    Margin = Margin + "'" + SqlValue(scrip[strIn]) + "'";
                                    Margin = Margin + "''";
                                }
                                Margin = Margin + "'" + SqlValue(series[strIn]) + "'";
                                Margin = Margin + "'" + qty[strIn] + "'";
                                Margin = Margin + "'" + side[strIn] + "'";
                                Margin = Margin + "'" + BuyValue[strIn] + "'";
                                Margin = Margin + "'" + preAdjustBuyvalue[strIn] + "'";
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                            }
                        }

                        else if (Side == "SELL_Square")
                        {
                            // SELL_Square follows the SELL steps and sends its own side text.
                            scrip[strIn] = ScripCode;
                            side[strIn] = "SELL_Square";
                            if (!string.IsNullOrWhiteSpace(Series))
                            {
                                if (p_Exchange == "BSE")
                                {
                                    series[strIn] = Series.ToString().Substring(0, 10);
                                }
                                else
                                { series[strIn] = Series.ToString().Substring(0, 10); }
                            }
                            // Quantity comes from field 3, as for SELL.
                            qty[strIn] = Convert.ToDouble(p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(3));
                            // Field 4 is parsed again, giving the same number as Rate.
                            BuyValue[strIn] = Convert.ToDouble(p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(4));

                            if (ConsideredComQty)
                            {
                                // Assigning Rate here leaves BuyValue unchanged, because it
                                // already equals Rate.
                                BuyValue[strIn] = Rate;
                                DataTable DtbltempIsOptExchTym = new DataTable();
                                string SQLComm1 = String.Format("SELECT  isnull(min(IsOptIndex),'N') as IsOptIndex, min(Enable_ExpandedContractValue) as Enable_ExpandedContractValue, min(MaxExposureMargin) as MaxExposureMargin, min(MaxExposureMargin_check) as MaxExposureMargin_check, min(Diff_Margin) as Diff_Margin from tbl_masters where ltrim(rtrim(temp_scripId))='{0}' and ltrim(rtrim(isnull(Strikeprice,'')))='{1}' and ExchangeCode <> '^' ", SqlValue(scrip[strIn]), SqlValue(series[strIn]), SqlValue(p_Exchange));
                                DataSet DsGetScrip1 = GetDataSet(p_UserId, p_UserPass, p_DataString, SQLComm1);
                                if (DsGetScrip1 != null && DsGetScrip1.Tables.Count > 0)
                                { DtbltempIsOptExchTym = DsGetScrip1.Tables[0]; }

                                double LotSize1 = 0;

                                if (p_Exchange.Trim() == "BSE" || p_Exchange.Trim() == "NSEF&O")
                                {
                                    preAdjustBuyvalue[strIn] = Rate * (Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["MaxExposureMargin"]) * Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["MaxExposureMargin_check"]) / Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["Diff_Margin"]));

                                }
                                else
                                {
                                    if (DtbltempIsOptExchTym != null)
                                    {
                                        if (DtbltempIsOptExchTym.Rows.Count > 0)
                                        {
                                            string SQLcommand1 = string.Format("select lotsize from tbl_Masters where Temp_ScripId='{0}' and ExchangeCode<>'^' ", SqlValue(scrip[strIn]));

                                            DataSet ds = GetDataSet(p_UserId, p_UserPass, p_DataString, SQLcommand1);
                                            if (ds != null && ds.Tables.Count > 0)
                                            {
                                                DtbltempIsOptExchTym = ds.Tables[0];
                                            }

                                            if (DtbltempIsOptExchTym != null && DtbltempIsOptExchTym.Rows.Count > 0)
                                            {
                                                LotSize1 = Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["lotsize"]);
                                            }
                                        }
                                    }
                                    preAdjustBuyvalue[strIn] = LotSize1;
                                }

                            }
                            // Same emission rule as SELL: series, quantity or value must be
                            // present.
                            if (!string.IsNullOrEmpty(series[strIn].Trim()) | qty[strIn] != 0 | BuyValue[strIn] != 0)
                            {
                                Margin = Margin + "'|'";
                                if (scrip[strIn].ToString().Trim() == "UNREGISTERED")
                                {
                                    Margin = Margin + "'" + "UNREGISTERED".PadRight(10) + "'";
                                    Margin = Margin + "'" + SqlValue(scrip[strIn]) + "'";
                                }
                                else
                                {
                                    Margin = Margin + "'" + SqlValue(scrip[strIn]) + "'";
                                    Margin = Margin + "''";
                                }
                                Margin = Margin + "'" + SqlValue(series[strIn]) + "'";
                                Margin = Margin + "'" + qty[strIn] + "'";
                                Margin = Margin + "'" + side[strIn] + "'";
                                Margin = Margin + "'" + BuyValue[strIn] + "'";
                                Margin = Margin + "'" + preAdjustBuyvalue[strIn] + "'";
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                                Margin = Margin + "''";
                                Margin = Margin + "'|'";
                            }
                        }
                    }
                }

                // When no segment produced a fragment, the message is kept in sErrorMsg and an
                // empty DataSet is returned without calling the calculator.
                if (string.IsNullOrEmpty(Margin.Trim()))
                {
                    sErrorMsg = "Your system does't have Position in Position book To Re-Calculate";
                    return new DataSet();
                }
                // Drops the first 11 characters of the assembled text before it is placed after
                // "values( ". Any emitted position is longer than 11 characters, so Substring
                // cannot throw here.
                Margin = Margin.Substring(11);

                SQL_Select = "";
                // The batch declares the client, CP code and exchange variables, followed by table
                // variable @tem.
                SQL_Select = SQL_Select + "declare @strClient varchar(12),@strCPCode varchar(20),@ExCode varchar(10)";
                // @tem has 20 columns. The quoted fragments must line up with them in this order.
                SQL_Select = SQL_Select + " declare @tem table(branch varchar(10),L_PART varchar(10), Clientcd_ Varchar(20), exchange varchar(10), TempScripId varchar(20),Available_Margin Decimal(18,2), Cash_margin Decimal(18,2), Scrip_Cd Varchar(20),";
                SQL_Select = SQL_Select + "side varchar(20), qty Decimal(18,0), Buy_value Decimal(18,2), added_Margin Decimal(18,2),added_Span Decimal(18,2), ExpScripMargin Decimal(18,2), ExpScripSpan Decimal(18,2), ExpTotalLongVal Decimal(18,2), active_qty Decimal(10,0), Expmargin Decimal(18,2), margin_flag char(1), exe_qty Decimal(18,0)) ";
                // Puts the position text straight after "values( ", so the batch runs only if the
                // fragments form a valid value list.
                SQL_Select = SQL_Select + "insert into @tem values( " + Margin;
                // The client and exchange come from one row of @tem, so every position in a call
                // is treated as belonging to the same client and exchange.
                SQL_Select = SQL_Select + " select top 1 @strClient=clientcd_,@ExCode= exchange  from @tem ";
                // Exchange decides the segment used to find the CP code: BSE uses Custodial, NCDEX
                // and MCX use Commodity Futures, and any other exchange falls back to NSE F&O.
                SQL_Select = SQL_Select + "if (@ExCode='BSE') begin select @strCPCode  = CPCode from [tbl_CLientCPCode] where clientcode =@strClient and exchange='BSE' and segment='Custodial' end ";
                SQL_Select = SQL_Select + "else if (@ExCode='NCDEX') begin select @strCPCode=CPCode from [tbl_CLientCPCode] where clientcode =@strClient and exchange='NCDEX' and segment='Commodity Futures' end ";
                SQL_Select = SQL_Select + "else if (@ExCode='MCX') begin select @strCPCode=CPCode from [tbl_CLientCPCode] where clientcode =@strClient and exchange='MCX' and segment='Commodity Futures' end ";
                SQL_Select = SQL_Select + "else begin select @strCPCode=CPCode from [tbl_CLientCPCode] where clientcode=@strClient and exchange='NSE' and segment='F&O' end ";
                // Joins @tem to settled net positions on the standardized client id, temp scrip
                // id, exchange and the chosen CP code. It copies the settled SPAN and exposure
                // figures, turning NULL into 0, then returns every row of @tem. The join reads
                // with NOLOCK.
                SQL_Select = SQL_Select + " Update table1  Set [table1].UpdatedSPANVAR=isnull(nFO.SPAN_Var,0), [table1].UpdatedEXPOVAR=isnull(nFO.Expovar,0), [table1].UpdatedExpScripSPAN=isnull(nFO.ExpScripSpan,0), [table1].UpdatedExpScripExpo=isnull(nFO.ExpScripMargin,0), [table1].UpdatedTotalExpTotExpo=isnull(nFO.ExpTotalLongVal,0), [table1].UpdatedExpTotSPAN=isnull(nFO.ExpTotalLongSpan,0), [table1].UpdatedMAXExpExpo=isnull(nFO.MaxExpExpo,0), [table1].UpdatedMAXExpSPAN=isnull(nFO.MaxExpExpoSpan,0) from @tem AS Table1 INNER JOIN tbl_cpcodewise_exchange_netpos_settled as nfo  WITH (NOLOCK)  ON MasterDb.dbo.FindStandardClientId(nfo.ClientId) = MasterDb.dbo.FindStandardClientId(table1.Clientcd_) and Table1.TempScripId=nfo.Temp_ScripId and Table1.exchange=nfo.Exchange and nfo.CPCode=@strCPCode select * from @tem";
                // Margin now holds the whole batch, passed to the calculator as its query
                // argument.
                Margin = SQL_Select;

                DataTable DtblExecute = new DataTable();
                // "Y" together with the batch text asks the calculator to work from these
                // positions. DataString goes through DALHelper.TN first.
                DtblExecute = MarginCalculator.GetMarginCalc(p_UserId, p_UserPass, DALHelper.TN(p_DataString), p_TransactionDate, string.Empty, "Y", p_Called, p_BranchCode, Margin, p_ClientCode, p_Exchange, ComputerName);
                // Any code other than "00" ends the call with an empty DataSet. The message stays
                // in sErrorMsg.
                if (MarginCalculator.MarginCalculatorErrorMessage.Substring(0, 2) != "00")
                {
                    sErrorMsg = MarginCalculator.MarginCalculatorErrorMessage;
                    return new DataSet();
                }

                // Merges result rows by TempScripID. The first row for an id is copied, and later
                // rows only add their Exe_QTY and UpdatedSPANVAR to it. For example, two rows for
                // id X with Exe_QTY 5 and 3 become one row with 8.
                for (int IP = 0; IP <= DtblExecute.Rows.Count - 1; IP++)
                {
                    // The id is quoted in the Select filter. An id containing a quote would break
                    // the filter expression.
                    DataRow[] selectedRow = dsUpdated.Select(String.Format("TempScripID = '{0}'", DtblExecute.Rows[IP]["TempScripID"]));
                    if (selectedRow.Length > 0)
                    {
                        int index = dsUpdated.Rows.IndexOf(selectedRow[0]);

                        if (index >= 0)
                        {
                            dsUpdated.Rows[index]["Exe_QTY"] = Convert.ToDouble(dsUpdated.Rows[index]["Exe_QTY"]) + Convert.ToDouble(DtblExecute.Rows[IP]["Exe_QTY"]);
                            dsUpdated.Rows[index]["UpdatedSPANVAR"] = Convert.ToDouble(dsUpdated.Rows[index]["UpdatedSPANVAR"]) + Convert.ToDouble(DtblExecute.Rows[IP]["UpdatedSPANVAR"]);
                        }

                    }
                    else
                    {
                        // The values are copied positionally in the 23-column order of dsUpdated.
                        // The calculator's result must contain every one of these column names.
                        dsUpdated.Rows.Add(DtblExecute.Rows[IP]["Branch"], DtblExecute.Rows[IP]["L_PART"], DtblExecute.Rows[IP]["ClientID"], DtblExecute.Rows[IP]["Exchange"], DtblExecute.Rows[IP]["TempScripID"]
                            , DtblExecute.Rows[IP]["AvailableMargin"], DtblExecute.Rows[IP]["CashMargin"], DtblExecute.Rows[IP]["ScripCode"], DtblExecute.Rows[IP]["Side"], DtblExecute.Rows[IP]["Qty"]
                            , DtblExecute.Rows[IP]["Buy_Value"], DtblExecute.Rows[IP]["Added_Margin"], DtblExecute.Rows[IP]["Added_Span"], DtblExecute.Rows[IP]["ExpScripMargin"], DtblExecute.Rows[IP]["ExpScripSpan"]
                            , DtblExecute.Rows[IP]["ExpTotalLongVal"], DtblExecute.Rows[IP]["Active_Qty"], DtblExecute.Rows[IP]["Expiry_Margin"], DtblExecute.Rows[IP]["Margin_Flag"], DtblExecute.Rows[IP]["Exe_QTY"]
                            , DtblExecute.Rows[IP]["UpdatedSPANVAR"], DtblExecute.Rows[IP]["UpdatedEXPOVAR"], DtblExecute.Rows[IP]["UpdatedExpScripSPAN"]
                            );
                    }
                }

                if (dsUpdated == null)
                {
                    sErrorMsg = "Margin Calculator returned no position";
                    return new DataSet();
                }
                // The merged table is the first table of the result. It is returned alone unless
                // IsReCall is true.
                dsRetResult.Tables.Add(dsUpdated);

                // Recall mode fetches the stored positions, folds the input positions into them
                // and recalculates. The result becomes a second table.
                if (IsReCall)
                {
                    DataTable dsRecall = new DataTable();
                    DataTable dsCombined = new DataTable();
                    // A fresh instance, so the error check below reads only this call's message.
                    MarginCalculator = new SelleZaDll.Apex.SelleZa.Dll.MarginCalculator();
                    // Passes an empty flag and empty query text, as in
                    // GetMarginCalculatorNetPosition, but with p_Called and ComputerName.
                    dsRecall = MarginCalculator.GetMarginCalc(p_UserId, p_UserPass, DALHelper.TN(p_DataString), p_TransactionDate, string.Empty, "", p_Called, p_BranchCode, "", p_ClientCode, p_Exchange, ComputerName);
                    if (MarginCalculator.MarginCalculatorErrorMessage.Substring(0, 2) != "00")
                    {
                        sErrorMsg = MarginCalculator.MarginCalculatorErrorMessage;
                        return new DataSet();
                    }

                    // When the recall returns no rows, dsCombined stays empty and Margin stays
                    // empty. The method then returns an empty DataSet and drops the table built
                    // above.
                    if (dsRecall.Rows.Count > 0)
                    {
                        // Merging into an empty table copies both the schema and the rows of the
                        // recall result.
                        dsCombined.Merge(dsRecall);
                        // Parses the same segments again with the same field positions and the
                        // same inclusive bound.
                        for (int strIn = 0; strIn <= Len; strIn++)
                        {
                            string ScripCode = p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(0).ToString();
                            string Side = p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(1).ToString();
                            string Series = p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(2).ToString();
                            double Qty = Convert.ToDouble(p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(3));
                            double Rate = Convert.ToDouble(p_Query.Split('|').GetValue(strIn).ToString().Split('~').GetValue(4));

                            if (!string.IsNullOrEmpty(ScripCode))
                            {
                                DataRow[] selectedRow = null;
                                string RecallSide = null;

                                // Side matching here has only three outcomes. Any side other than
                                // BUY or SELL is looked up as SELL_Square.
                                if (Side == "BUY")
                                {
                                    // Matches by TempScripID, quantity, side, and series against
                                    // the ScripCode column. Qty is formatted with the current
                                    // culture inside the filter text.
                                    selectedRow = dsCombined.Select(String.Format("TempScripID = '{0}' AND Qty = '{1}' AND ScripCode = '{2}' AND Side = 'BUY'", ScripCode, Qty, Series));
                                    RecallSide = "BUY";
                                }
                                else if (Side == "SELL")
                                {
                                    selectedRow = dsCombined.Select(String.Format("TempScripID = '{0}' AND Qty = '{1}' AND ScripCode = '{2}' AND Side = 'SELL'", ScripCode, Qty, Series));
                                    RecallSide = "SELL";
                                }
                                else
                                {
                                    selectedRow = dsCombined.Select(String.Format("TempScripID = '{0}' AND Qty = '{1}' AND ScripCode = '{2}' AND Side = 'SELL_Square'", ScripCode, Qty, Series));
                                    RecallSide = "SELL_Square";
                                }

                                // Same exposure and lot-size lookup as the first pass, kept in a
                                // local instead of the arrays. It stays 0 when ConsideredComQty is
                                // false.
                                double RecallBuyValue = 0;
                                if (ConsideredComQty)
                                {
                                    DataTable DtbltempIsOptExchTym = new DataTable();
                                    string SQLComm1 = String.Format("SELECT  isnull(min(IsOptIndex),'N') as IsOptIndex, min(Enable_ExpandedContractValue) as Enable_ExpandedContractValue, min(MaxExposureMargin) as MaxExposureMargin, min(MaxExposureMargin_check) as MaxExposureMargin_check, min(Diff_Margin) as Diff_Margin from tbl_masters where ltrim(rtrim(temp_scripId))='{0}' and ltrim(rtrim(isnull(Strikeprice,'')))='{1}' and ExchangeCode <> '^' ", SqlValue(ScripCode), SqlValue(Series), SqlValue(p_Exchange));
                                    DataSet DsGetScrip1 = GetDataSet(p_UserId, p_UserPass, p_DataString, SQLComm1);
                                    if (DsGetScrip1 != null && DsGetScrip1.Tables.Count > 0)
                                    { DtbltempIsOptExchTym = DsGetScrip1.Tables[0]; }

                                    double LotSize1 = 0;

                                    if (p_Exchange.Trim() == "BSE" || p_Exchange.Trim() == "NSEF&O")
                                    {
                                        // Same formula as the first pass: Rate ×
                                        // (MaxExposureMargin × MaxExposureMargin_check ÷
                                        // Diff_Margin).
                                        RecallBuyValue = Rate * (Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["MaxExposureMargin"]) * Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["MaxExposureMargin_check"]) / Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["Diff_Margin"]));
                                    }
                                    else
                                    {
                                        if (DtbltempIsOptExchTym != null)
                                        {
                                            if (DtbltempIsOptExchTym.Rows.Count > 0)
                                            {
                                                string SQLcommand1 = string.Format("select lotsize from tbl_Masters where Temp_ScripId='{0}' and ExchangeCode<>'^' ", SqlValue(ScripCode));

                                                DataSet ds = GetDataSet(p_UserId, p_UserPass, p_DataString, SQLcommand1);
                                                if (ds != null && ds.Tables.Count > 0)
                                                {
                                                    DtbltempIsOptExchTym = ds.Tables[0];
                                                }

                                                if (DtbltempIsOptExchTym != null && DtbltempIsOptExchTym.Rows.Count > 0)
                                                {
                                                    LotSize1 = Convert.ToDouble(DtbltempIsOptExchTym.Rows[0]["lotsize"]);
                                                }
                                            }
                                        }
                                        RecallBuyValue = LotSize1;
                                    }
                                }

                                // With no matching row, a new row is added from 25 positional
                                // values: Rate in the ninth position and RecallBuyValue in the
                                // eighteenth. This requires dsCombined to have at least 25 columns
                                // in the recall result's order.
                                if (selectedRow.Length == 0)
                                {
                                    dsCombined.Rows.Add(p_ClientCode, p_Exchange, p_TransactionDate, ScripCode, "", Qty, RecallSide, Series, Rate,
                                        0, 0, 0, 0, 0, 0, 0, 0, RecallBuyValue, 0, 0, 0, 0, 0, 0, 0);
                                }
                                else
                                {
                                    // Only the first matching row is updated when several match.
                                    int index = dsCombined.Rows.IndexOf(selectedRow[0]);
                                    if (index >= 0)
                                    {
                                        // The input rate is added to ExpScripSpan. For example, 50
                                        // already stored plus a Rate of 10 gives 60.
                                        dsCombined.Rows[index]["ExpScripSpan"] = Convert.ToDouble(dsCombined.Rows[index]["ExpScripSpan"]) + Convert.ToDouble(Rate);
                                        // The looked-up value is added to LongValue, a column of
                                        // the recall result that dsUpdated does not have.
                                        dsCombined.Rows[index]["LongValue"] = Convert.ToDouble(dsCombined.Rows[index]["LongValue"]) + RecallBuyValue;
                                    }
                                }
                            }
                        }
                    }

                    // Rebuilds the position text from the combined table. Rows whose ExpScripSpan
                    // is 0 are left out.
                    Margin = "";
                    for (int IS = 0; IS <= dsCombined.Rows.Count - 1; IS++)
                    {
                        if (Convert.ToDouble(dsCombined.Rows[IS]["ExpScripSpan"]) != 0)
                        {
                            // Field order for this batch: Branch, Exchange, an empty literal,
                            // ScripCode, AvailableMargin, CashMargin, ExpScripSpan, LongValue. The
                            // trailing separators follow.
                            Margin += "'|'";
                            Margin += "'" + SqlValue(dsCombined.Rows[IS]["Branch"].ToString().Trim()) + "'";
                            Margin += "'" + SqlValue(Convert.ToString(dsCombined.Rows[IS]["Exchange"])) + "'";
                            Margin += "''";
                            Margin += "'" + SqlValue(Convert.ToString(dsCombined.Rows[IS]["ScripCode"])) + "'";
                            Margin += "'" + dsCombined.Rows[IS]["AvailableMargin"] + "'";
                            Margin += "'" + SqlValue(Convert.ToString(dsCombined.Rows[IS]["CashMargin"])) + "'";
                            Margin += "'" + dsCombined.Rows[IS]["ExpScripSpan"] + "'";
                            Margin += "'" + dsCombined.Rows[IS]["LongValue"] + "'";
                            Margin += "'|'";
                            Margin += "''";
                            Margin += "'|'";
                            Margin += "''";
                            Margin += "'|'";
                            Margin += "''";
                            Margin += "'|'";
                            Margin += "''";
                            Margin += "'|'";
                        }
                    }

                    // When every combined row has ExpScripSpan 0, the method returns an empty
                    // DataSet, and the first table is not returned either.
                    if (string.IsNullOrEmpty(Margin.Trim()))
                    {
                        sErrorMsg = "Your system does't have Position in Position book To Re-Calculate";
                        return new DataSet();
                    }
                    // Drops the first 11 characters and appends one closing quote. Unlike the
                    // first pass, this text is sent as is, without the surrounding batch.
                    Margin = Margin.Substring(11);
                    Margin = Margin + "'";

                    DtblExecute = null;
                    DtblExecute = new DataTable();
                    MarginCalculator = new SelleZaDll.Apex.SelleZa.Dll.MarginCalculator();
                    // Third calculator call, with "Y" and the rebuilt position text.
                    DtblExecute = MarginCalculator.GetMarginCalc(p_UserId, p_UserPass, DALHelper.TN(p_DataString), p_TransactionDate, string.Empty, "Y", p_Called, p_BranchCode, Margin, p_ClientCode, p_Exchange, ComputerName);
                    if (MarginCalculator.MarginCalculatorErrorMessage.Substring(0, 2) != "00")
                    {
                        sErrorMsg = MarginCalculator.MarginCalculatorErrorMessage;
                        return new DataSet();
                    }

                    for (int IP = 0; IP <= DtblExecute.Rows.Count - 1; IP++)
                    {
                        DataRow[] selectedRow = dsUncommited.Select(String.Format("TempScripID = '{0}'", DtblExecute.Rows[IP]["TempScripID"]));
                        if (selectedRow.Length > 0)
                        {
                            int index = dsUncommited.Rows.IndexOf(selectedRow[0]);

                            if (index >= 0)
                            {
                                dsUncommited.Rows[index]["Exe_QTY"] = Convert.ToDouble(dsUncommited.Rows[index]["Exe_QTY"].ToString()) + Convert.ToDouble(DtblExecute.Rows[IP]["Exe_QTY"].ToString());
                                dsUncommited.Rows[index]["UpdatedSPANVAR"] = Convert.ToDouble(dsUncommited.Rows[index]["UpdatedSPANVAR"].ToString()) + Convert.ToDouble(DtblExecute.Rows[IP]["UpdatedSPANVAR"].ToString());
                            }
                        }
                        else
                        {
                            // Positional copy in the 23-column order of dsUncommited.
                            dsUncommited.Rows.Add(DtblExecute.Rows[IP]["Branch"], DtblExecute.Rows[IP]["L_PART"], DtblExecute.Rows[IP]["ClientID"], DtblExecute.Rows[IP]["Exchange"], DtblExecute.Rows[IP]["TempScripID"]
                                , DtblExecute.Rows[IP]["AvailableMargin"], DtblExecute.Rows[IP]["CashMargin"], DtblExecute.Rows[IP]["ScripCode"], DtblExecute.Rows[IP]["Side"], DtblExecute.Rows[IP]["Qty"]
                                , DtblExecute.Rows[IP]["Buy_Value"], DtblExecute.Rows[IP]["Added_Margin"], DtblExecute.Rows[IP]["Added_Span"], DtblExecute.Rows[IP]["ExpScripMargin"], DtblExecute.Rows[IP]["ExpScripSpan"]
                                , DtblExecute.Rows[IP]["ExpTotalLongVal"], DtblExecute.Rows[IP]["Active_Qty"], DtblExecute.Rows[IP]["Expiry_Margin"], DtblExecute.Rows[IP]["Margin_Flag"], DtblExecute.Rows[IP]["Exe_QTY"]
                                , DtblExecute.Rows[IP]["UpdatedSPANVAR"], DtblExecute.Rows[IP]["UpdatedEXPOVAR"], DtblExecute.Rows[IP]["UpdatedExpScripSPAN"]
                                );
                        }
                    }

                    if (dsUncommited == null)
                    {
                        sErrorMsg = "Margin Calculator returned no uncommitted position";
                        return new DataSet();
                    }
                    // Added as the second table, after the first-pass table.
                    dsRetResult.Tables.Add(dsUncommited);
                }

                // End marker for the start entry above. It is reached only on the success path.
                bool M_WriteLog = FenraTo.LDException.WriteErrorLog("end of SLMarginReCalculate RK");
                string M_SQLString = "Acc SLMargin Recalculate ";
                dalLDClassLibrary dalObjNew = new dalLDClassLibrary(this.curUserSC);

                // Unlike the other history entries, the date is passed in the current culture's
                // format without surrounding quotes.
                dalObjNew.OptionHistoryRK(p_TransactionDate.ToString(),
                   M_SQLString, this.curUserSC.LocalMacIp);

                // One table, or two when IsReCall is true. Any earlier failure returns an empty
                // DataSet instead.
                return dsRetResult;
            }
            catch (Exception ex)
            {
                // Any exception, whether from parsing, substring, conversion, a lookup or a
                // calculator call, becomes an empty DataSet. Callers see the same result as when
                // there is no position.
                sErrorMsg = ex.Message;
                return new DataSet();
            }
        }

        /// <summary>
        /// Returns the calculator's reverse-entry table for one client. It always comes back named
        /// fn_GetScrips and is never null.
        /// </summary>
        public DataTable getreverseentry(string UserId, string UserPass, string DataString, DateTime TransactionDate, string ClientCode, string Exchange, string BranchCode)
        {
            SelleZaDll.Apex.SelleZa.Dll.MarginCalculator MarginCalculator = new SelleZaDll.Apex.SelleZa.Dll.MarginCalculator();

            System.Data.DataTable Value_Temp = new System.Data.DataTable();
            StringWriter errorString = new StringWriter();
            try
            {
                // Uses MarginCalcReverseEntries, passing "0" and empty text in the same slots that
                // GetMarginCalculatorNetPosition uses. DataString goes through DALHelper.TN.
                Value_Temp = MarginCalculator.MarginCalcReverseEntries(UserId, UserPass, DALHelper.TN(DataString), TransactionDate, "", "",
                   "0", BranchCode, ClientCode, Exchange, string.Empty);
                // A null result is replaced by an empty table with the same name, so callers can
                // always read it.
                if (Value_Temp != null)
                { Value_Temp.TableName = "fn_GetScrips"; }
                else
                { Value_Temp = new DataTable("fn_GetScrips"); }
                // The error text is read from MarginCalcReverseEntriesError, a different property
                // from the one GetMarginCalculatorNetPosition checks. It is not compared against
                // "00" here.
                string Margincalc_ErrorMSG = MarginCalculator.MarginCalcReverseEntriesError;
                return Value_Temp;
            }
            finally
            {
            }
        }

        #endregion
    }
}
