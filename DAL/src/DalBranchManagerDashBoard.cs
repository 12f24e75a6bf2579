/*
 * Builds the data tables behind the branch manager dashboards: capital market, commodity, margin
 * shortfall and MTM loss views, each trimmed to rows the logged-in user may see.
 * getCapitalMarketList picks one of three report sources by dashboard type, applies a branch
 * filter and records the choice in option history. getDashBoardRecord wraps the private MTM-loss
 * query in connection setup and teardown. The two Rk methods query Oracle report tables directly
 * with their own connection and append the WHERE fragment that Loginoperatorfilter builds from the
 * branch, sub-branch and filter flags held on the passed ldclasslibrary, which also carries their
 * status message.
 */
using System;
using System.Linq;
using System.Data;
using Model;
using Velmera;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using SelleZaDll.Apex.SelleZa.Dll;
using System.Reflection;
using System.Resources;
using Oracle.ManagedDataAccess.Client;
using dalvezo;
using FenraTo;
using System.Text.RegularExpressions;
namespace DAL
{
    /// <summary>
    /// Holds the current user and a per-call ldclasslibrary. The public entry points reassign the
    /// shared field on each call, so calls on one instance must not overlap.
    /// </summary>
    public class DalBranchManagerDashBoard
    {
        #region variabledeclaration
        /// <summary>
        /// Backing field for _CurrentUser; the methods below read this field directly rather than
        /// the property.
        /// </summary>
        private modUser _CurrenetUser;
        /// <summary>
        /// Replaced with a new instance by getCapitalMarketList and getDashBoardRecord and released
        /// by DBConnection.Kill in their finally blocks.
        /// </summary>
        private ldclasslibrary ldcon = null;
        /// <summary>
        /// A fixed literal spliced as quoted text into the MTM-loss SQL, not a bound value; the
        /// CASE at that point works on this text rather than on a column.
        /// </summary>
        private string dealerLoginID = "DEALER_LOGIN_ID";
        #endregion
        #region constructor
        /// <summary>
        /// Only stores the user; no connection is opened until a query method runs.
        /// </summary>
        public DalBranchManagerDashBoard (modUser vCurrUserObj)
        {
            _CurrentUser = vCurrUserObj;
        }
        private modUser _CurrentUser
        {
            get { return _CurrenetUser; }
            set { _CurrenetUser = value; }
        }
        #endregion


        /// <summary>
        /// Returns the filtered dashboard table, or null if any step throws. A dashboardType other
        /// than Capital, Commodity or Shortfall leaves an empty table and an empty history label.
        /// </summary>
        public DataTable getCapitalMarketList(string UserID, string Pass, string DataString, Boolean IsTradeClient, DashboardType dashboardType, string passExchange, bool IsMTMLoss)
        {
            DataTable oDataTable = null;
            string Exception = string.Empty;
            try
            {
                oDataTable = new DataTable();
                ldcon = new ldclasslibrary();

                // Prepares ldcon for this call; its gcErrormessage is read after the option
                // history step, and the finally block releases it.
                string LDConnection = DBConnection.Initconnection(_CurrenetUser, ldcon, true, "");

                // Today's date is passed as the report date, and only to the capital market
                // source.
                DateTime oDateTime = DateTime.Today;
                rkreports rkobj = new rkreports();
                string passOptionHistrory = string.Empty;
                if (dashboardType == DashboardType.Capital)
                {
                    ClsCapitalMarketDashBoard objCM = new ClsCapitalMarketDashBoard();
                    // string.Format("{0}", DataString) turns a null DataString into an empty
                    // string before it reaches the report class.
                    oDataTable = objCM.CapitalMarketDashBoard(UserID, Pass, string.Format("{0}", DataString), oDateTime, IsTradeClient, string.Empty, "DEMO USER", string.Empty, string.Empty, 1);
                    // Error text from the report class is forwarded to the exception sink but does
                    // not stop the method; the table is still filtered and returned.
                    Exception = objCM.CapitalMarketDashBoardErrorMessage;
                    if (ErrorHelper.HasError(Exception))
                        DALException.SendException("dashboard.aspx", Exception);
                    passOptionHistrory = "Capital Market";
                }
                else if (dashboardType == DashboardType.Commodity)
                {
                    ClsCommodityMarginRisk commodityRisk = new ClsCommodityMarginRisk();
                    oDataTable = commodityRisk.CommodityMarginRisk(UserID, Pass, string.Format("{0}", DataString), string.Empty, "DEMO USER", string.Empty, string.Empty, IsTradeClient);
                    passOptionHistrory = "Commodity";

                }
                else if (dashboardType == DashboardType.Shortfall)
                {
                    clsMarginShortfall objMS = new clsMarginShortfall();
                    oDataTable = objMS.MarginShortfall(UserID, Pass, string.Format("{0}", DataString), passExchange, true, IsMTMLoss, true, true, true, string.Empty, "DEMO USER", string.Empty, string.Empty);
                    Exception = objMS.MarginShortfallErrorMessage;
                    if (ErrorHelper.HasError(Exception))
                        DALException.SendException("dashboard.aspx", Exception);
                    passOptionHistrory = "Market Shortfall";
                }
                // BranchFilter runs only on non-empty tables and is told which columns hold the
                // sub-broker, sub-HO and branch values.
                if (oDataTable.Rows.Count != 0)
                    oDataTable = new DALTurnoverDashboard(_CurrenetUser).BranchFilter(oDataTable, "SubBroker", "SubHo", "Branch");

                // Logs the chosen dashboard label to option history; this runs even when the table
                // is empty.
                new dalLDClassLibrary(_CurrenetUser).OptionHistoryRK("0", passOptionHistrory, _CurrenetUser.LocalMacIp);
                Exception = ldcon.gcErrormessage;
                if (ErrorHelper.HasError(Exception))
                    DALException.SendException("dashboard.aspx", Exception);
              
                return oDataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, ex.Message);
            }
            finally
            {
                DBConnection.Kill(ldcon);
            }
            // Reached only after the catch block has forwarded an exception.
            return null;
        }


        /// <summary>
        /// Prepares ldcon and returns the MTM-loss rows. The connection is released before returning.
        /// </summary>
        public DataTable getDashBoardRecord(string UserID, string Pass, string DatString, bool IsTradeClient)
        {
            DataTable dTable = null;
            ldcon = new ldclasslibrary();
            try
            {
                string LDConnection = DBConnection.Initconnection(_CurrenetUser, ldcon, true, "");
                // The query runs on the Database obtained from the caller's credentials and data
                // string, not through ldcon. Any exception propagates to the caller after ldcon is
                // killed.
                dTable = getMtmLossDashboard(UserID, Pass, DatString, IsTradeClient);
                string Exception = ldcon.gcErrormessage;
            }
            finally
            {
                DBConnection.Kill(ldcon);
            }
            return dTable;
        }


        /// <summary>
        /// Reads CMDASHBOARD2, drops consolidated rows and returns them sorted by branch. It
        /// returns an empty table rather than null when nothing remains.
        /// </summary>
        private DataTable getMtmLossDashboard(string UserID, string Pass, string DatString, bool IsTradeClient)
        {
            LDException.WriteErrorLog("Exception:Started:-MTMWebService: \n");
            string sql = string.Empty;
            DbCommand cmd = null;
            DataTable oDataTable = new DataTable();
            Database db = DBConnection.GetDatabase(UserID, Pass, DatString);
            try
            {
                #region oracle qry

                sql = "";
                sql = sql + " select * from (";
                sql = sql + " select DOWNSTREAMID,NVL(BRANCH,' ') as BRANCH,NVL(FAMILY,' ') as FAMILY,NVL(SUBFAMILY,' ') as SUBFAMILY ,";
                // Because dealerLoginID is the literal DEALER_LOGIN_ID, substr(...,1,6) is
                // 'DEALER' and instr(...,'BRANCH') is 0. The CASE therefore yields 'ALL' for every
                // row.
                sql = sql + " case when substr('" + dealerLoginID + "',1,6)='DEALER' and instr('" + dealerLoginID + "','BRANCH')>0  then replace('" + dealerLoginID + "','DEALER-BRANCH-','')";
                sql = sql + " when substr('" + dealerLoginID + "',1,6)='DEALER' and instr('" + dealerLoginID + "','BRANCH')=0 then 'ALL' else DEALERLOGINID end as DEALERLOGINID,NVL(TERMINALID,' ') as TERMINALID,(NVL(CLIENT,' ')||'-'||NVL(CLPARTY,' ')) as CLIENT,NVL(CLIENTGROUP,' ') AS CLIENTGROUP,";
                sql = sql + " NVL(CLPARTY,' ') as CLIENTPARTY,NVL(EXCHANGE,' ') as EXCHANGE , NVL(SEGMENT,' ') as SEGMENT,INITIALCAPITALA,INITIALCAPITALB,";

                // 'MARGINSQ' is an unaliased constant column. SEGMENT1 and the ...1 columns carry
                // the share ledger and liquid share values next to the main segment.
                sql = sql + " MARGIN, 'MARGINSQ','SHARE' AS SEGMENT1,  NVL(LIQUIDSHAREA, 0) INITIALCAPITALA1,  NVL(LIQUIDSHAREB, 0)  INITIALCAPITALB1,  NVL(SHARELEDGER, 0) AS CASHLEDGER,";
                // SEGMENT2 is 'MARGINCURRENCY' for MCX, NSE or BSE rows, 'NCX-MARGINCURRENCY' for
                // NCDEX, and null for any other exchange.
                sql = sql + " cASE WHEN EXCHANGE IN ('MCX','NSE','BSE')   THEN 'MARGINCURRENCY'  WHEN EXCHANGE IN ('NCDEX')   THEN 'NCX-MARGINCURRENCY'  end AS SEGMENT2, ";
                sql = sql + " NVL(LIQUIDSQA, 0) AS INITIALCAPITALA2,  NVL(LIQUIDSQB, 0) AS INITIALCAPITALB2,  NVL(LEDGER, 0) AS CASHLEDGER1";
                
                sql = sql + " from CMDASHBOARD2";
                sql = sql + " where 1=1";
                // For trade clients, rows whose CLGROUP is 'BA' are excluded; a null CLGROUP
                // counts as ' ' and is kept.
                if (IsTradeClient == true)
                {
                    sql = sql + " and nvl(CLGROUP,' ')!='BA'";
                }
                
                // The outer query sorts by the first selected column, DOWNSTREAMID.
                sql = sql + " ) order by 1";

                #endregion

                DataTable oDT_DL = new DataTable();
                cmd = db.GetSqlStringCommand(sql);
                DataSet oDS = db.ExecuteDataSet(cmd);
                // Guards against a result with no tables; oDT_DL then stays an empty table with no
                // columns.
                if (oDS.Tables.Count > 0)
                    oDT_DL = oDS.Tables[0];
                LDException.WriteErrorLog("Exception: \n");
                LDException.WriteErrorLog(oDT_DL.Rows.Count.ToString());

                // Replaces CLIENT with a composite key. For example, branch B1, family F1,
                // subfamily S1, group G1, exchange NSE and segment EQ give B1_F1_S1_G1_NSE_EQ.
                oDT_DL.Columns["CLIENT"].Expression = "ISNULL(BRANCH,' ')+'_'+ISNULL(FAMILY,' ')+'_'+ISNULL(SUBFAMILY,' ')+'_'+ISNULL(CLIENTGROUP,' ')+'_'+ISNULL(EXCHANGE,' ')+'_'+ISNULL(SEGMENT,' ')";
                oDT_DL.Columns["DEALERLOGINID"].Expression = "ISNULL(DEALERLOGINID,'')+'_'+ISNULL(1,'')";
                // TERMINALID is set to follow DEALERLOGINID, which is itself turned into a
                // computed column on the previous line.
                oDT_DL.Columns["TERMINALID"].Expression = "ISNULL(DEALERLOGINID,' ')";
                DataRow[] dr = null;
                // Keeps rows whose DOWNSTREAMID does not contain CONSOLIDATED_CAPITALMARKET, with
                // null treated as empty, and sorts them by BRANCH.
                dr = oDT_DL.Select("isnull(DOWNSTREAMID,'') NOT Like '%CONSOLIDATED_CAPITALMARKET%'", "BRANCH");
                // CopyToDataTable throws on an empty row sequence, so the empty case gets a fresh,
                // column-less DataTable instead.
                if (dr.Length > 0)
                {
                    oDataTable = dr.CopyToDataTable<DataRow>();
                }
                else
                {
                    oDataTable = new DataTable();
                }

                LDException.WriteErrorLog("Exception:Count: " + oDataTable.Rows.Count);
            }
            finally
            {
            }
            LDException.WriteErrorLog("Exception:Ended:-MTMWebService: \n");
            return oDataTable;

        }
        /// <summary>
        /// Returns capital market rows, null when the query finds none, or the possibly partial
        /// dtResult when an exception is caught. The outcome is described in
        /// loldclasslibrary.gcErrormessage.
        /// </summary>
        public DataTable RkCapitalDashboard(bool tbOnlyTradedClient, string tcSpanpassword, string tcRkuser, string tcRkpassword, string tcRkdatastring, ldclasslibrary loldclasslibrary)
        {
            #region Variable

            String lcstr = string.Empty;
            DataTable dtResult = new DataTable();

            Oracle.ManagedDataAccess.Client.OracleConnection myConnection = new OracleConnection();
            String conStr;

            #endregion Variable

            #region CatchBlok

            try
            {
                conStr = null;
                // Opens a dedicated Oracle connection from the passed data source and credentials;
                // it is separate from loldclasslibrary.gcConn, and both are closed in finally.
                conStr = "data source=" + tcRkdatastring + ";User ID=" + tcRkuser + ";password=" + tcRkpassword + ";";
                myConnection = new Oracle.ManagedDataAccess.Client.OracleConnection(conStr);
                myConnection.Open();

                #region Query

                lcstr = "";
                lcstr = lcstr + " select DOWNSTREAMID,TRIM(NVL(BRANCH,'TradedClient')) as BRANCH,TRIM(NVL(FAMILY,'TradedClient')) as FAMILY,TRIM(NVL(SUBFAMILY,'TradedClient')) as SUBFAMILY ,";
                // :loginid takes tcSpanpassword. For example, DEALER-BRANCH-B01 gives B01,
                // DEALER-X gives ALL, and any value not starting with DEALER keeps the row's
                // trimmed DEALERLOGINID.
                lcstr = lcstr + " case when substr(:loginid,1,6)='DEALER' and instr(:loginid,'BRANCH')>0  then REPLACE(:loginid,'DEALER-BRANCH-','')";
                lcstr = lcstr + " when substr(:loginid,1,6)='DEALER' and instr(:loginid,'BRANCH')=0 then 'ALL' else TRIM(DEALERLOGINID) end as DEALERLOGINID,TRIM(NVL(TERMINALID,'TradedClient')) as TERMINALID,(NVL(CLIENT,'TradedClient')||'-'||NVL(CLPARTY,'TradedClient')) as CLIENT,TRIM(CLGROUP) AS CLIENTGROUP,";
                lcstr = lcstr + " NVL(CLPARTY,'TradedClient') as CLIENTPARTY,NVL(EXCHANGE,'TradedClient') as EXCHANGE , NVL(SEGMENT,'TradedClient') as SEGMENT,INITIALCAPITALA,INITIALCAPITALB,";
                // LIQUIDA and LIQUIDB are reduced by MSTVAR, while the unadjusted values remain
                // available as LIQUIDA1 and LIQUIDB1.
                lcstr = lcstr + " MARGIN, LIQUIDA-(MSTVAR) as LIQUIDA,LIQUIDB-(MSTVAR) as LIQUIDB, LIQUIDA as LIQUIDA1,LIQUIDB as LIQUIDB1,LEDGER as CASHLEDGER ";
                lcstr = lcstr + " from RPT_CMDASHBOARD";
                lcstr = lcstr + " where 1=1";

                // Passes true because "where 1=1" is already present, so the fragment must begin
                // with " and ". Type 2 makes any dealer filter use dlrid.
                lcstr = lcstr + Loginoperatorfilter("RPT_CMDASHBOARD", "BRANCH", 2, true, loldclasslibrary);

                // Keeps only rows whose TRADE flag is set to something other than 'N'; a null
                // TRADE counts as 'N' and is dropped.
                if (tbOnlyTradedClient == true)
                {
                    lcstr = lcstr + " and nvl(TRADE,'N')!='N'";
                }

                OracleCommand loCommand = new OracleCommand(lcstr, myConnection);
                // :loginid appears four times in the SQL, and binding by name lets the single
                // parameter feed every occurrence.
                loCommand.BindByName = true;
                loCommand.Parameters.Add(new OracleParameter("loginid", tcSpanpassword));
                // The adapter is stored on the passed library object, which the caller can inspect
                // afterwards.
                loldclasslibrary.moDataadapter = new OracleDataAdapter(loCommand);
                loldclasslibrary.moDataadapter.Fill(dtResult);

                if (dtResult.Rows.Count > 0)
                {
                    // Uses the same composite keys as the MTM-loss view, but with 'X' as the null
                    // placeholder.
                    dtResult.Columns["CLIENT"].Expression = "ISNULL(BRANCH,'X')+'_'+ISNULL(FAMILY,'X')+'_'+ISNULL(SUBFAMILY,'X')+'_'+ISNULL(CLIENTGROUP,'X')+'_'+ISNULL(EXCHANGE,'X')+'_'+ISNULL(SEGMENT,'X')";
                    dtResult.Columns["DEALERLOGINID"].Expression = "ISNULL(DEALERLOGINID,'X')+'_'+ISNULL(TERMINALID,'X')";
                    dtResult.Columns["TERMINALID"].Expression = "ISNULL(DEALERLOGINID,'X')";
                    DataRow[] dr = null;
                    dr = dtResult.Select("isnull(DOWNSTREAMID,' ') NOT Like '%CONSOLIDATED_CAPITALMARKET%'", "BRANCH");
                    // The row count reported here is taken before consolidated rows are removed.
                    loldclasslibrary.gcErrormessage = "Rows:" + dtResult.Rows.Count;
                    return dr.CopyToDataTable<DataRow>();
                }
                else
                {
                    // An empty result is reported as null together with a message. The shared
                    // connection is closed here and checked again in finally.
                    loldclasslibrary.gcErrormessage = "CapitalMarket Data Not Available";
                    if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return null;
                }

                #endregion Query
            }

            #endregion CatchBlok

            #region CatchBlok

            catch (Exception oEx)
            {
                // Takes the stack trace text after the first "line", skipping six characters, and
                // logs it with the message and the SQL that was built.
                string lcTrace = string.Empty;
                if (Regex.IsMatch(oEx.StackTrace, "line"))
                {
                    if (Regex.Match(oEx.StackTrace, "line").Index > 0)
                    {
                        lcTrace = Convert.ToString(oEx.StackTrace.Substring(oEx.StackTrace.IndexOf("line", 0) + 6));
                    }
                }
                loldclasslibrary.gcErrormessage = "Error :" + oEx.Message + Environment.NewLine + "Method :" + MethodBase.GetCurrentMethod().Name + "  On Line :" + lcTrace;
                loldclasslibrary.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, oEx.StackTrace, loldclasslibrary.gcErrormessage, "","", lcstr);
                // Returns dtResult rather than null, so a caller can tell an error (a table plus
                // an "Error :" message) from no data (null).
                return dtResult;

            }

            #endregion CatchBlok

            #region Finally

            finally
            {
                // Closes the caller's gcConn as well as the local connection on every exit path.
                if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                {
                    loldclasslibrary.gcConn.Close();
                }
                if (myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                }
            }

            #endregion Finally
        }
        /// <summary>
        /// Same flow as RkCapitalDashboard but on RPT_CODASHBOARD. It uses no bound parameter and
        /// no consolidated-row filter, and tbOnlyTradedClient is not applied.
        /// </summary>
        public DataTable RkCommodityDashboard(bool tbOnlyTradedClient, string tcSpanpassword, string tcRkuser, string tcRkpassword, string tcRkdatastring, ldclasslibrary loldclasslibrary)
        {
            #region Variable

            String lcstr = string.Empty;
            DataTable dtResult = new DataTable();

            Oracle.ManagedDataAccess.Client.OracleConnection myConnection = new OracleConnection();
            String conStr;

            #endregion Variable

            #region CatchBlok

            try
            {
                conStr = null;
                conStr = "data source=" + tcRkdatastring + ";User ID=" + tcRkuser + ";password=" + tcRkpassword + ";";
                myConnection = new Oracle.ManagedDataAccess.Client.OracleConnection(conStr);
                myConnection.Open();

                #region Query

                lcstr = "";
                lcstr = lcstr + " select DOWNSTREAMID,TRIM(NVL(BRANCH,'TradedClient')) as BRANCH,TRIM(NVL(FAMILY,'TradedClient')) as FAMILY,TRIM(NVL(SUBFAMILY,'TradedClient')) as SUBFAMILY ,";
                lcstr = lcstr + " TRIM(DEALERLOGINID) as DEALERLOGINID,TRIM(NVL(TERMINALID,'TradedClient')) as TERMINALID,(NVL(CLIENT,'TradedClient')||'-'||NVL(CLPARTY,'TradedClient')) as CLIENT,TRIM(CLGROUP) AS CLIENTGROUP,";
                lcstr = lcstr + " NVL(CLPARTY,'TradedClient') as CLIENTPARTY,NVL(EXCHANGE,'TradedClient') as EXCHANGE , NVL(SEGMENT,'TradedClient') as SEGMENT,INITIALCAPITALA,INITIALCAPITALB,";
                // Derived figures: MAR is MARGIN minus additional, STR is CPMCOVAR minus PLMCO05,
                // and LTR is PLMCO05. For example, MARGIN 1000 and additional 200 give MAR 800.
                lcstr = lcstr + " (MARGIN - additional) MAR, (CPMCOVAR-PLMCO05) AS STR,PLMCO05 AS LTR,LIQUIDA-(MSTVAR) as LIQUIDA,LIQUIDB-(MSTVAR) as LIQUIDB, LIQUIDA as LIQUIDA1,LIQUIDB as LIQUIDB1,LEDGER as CASHLEDGER ";
                lcstr = lcstr + " from RPT_CODASHBOARD";
                lcstr = lcstr + " where 1=1";

                lcstr = lcstr + Loginoperatorfilter("RPT_CODASHBOARD", "BRANCH", 2, true, loldclasslibrary);

                // The adapter is built from the plain SQL text because this query has no bind
                // variables.
                loldclasslibrary.moDataadapter = new OracleDataAdapter(lcstr, myConnection);
                loldclasslibrary.moDataadapter.Fill(dtResult);

                if (dtResult.Rows.Count > 0)
                {
                    dtResult.Columns["CLIENT"].Expression = "ISNULL(BRANCH,'X')+'_'+ISNULL(FAMILY,'X')+'_'+ISNULL(SUBFAMILY,'X')+'_'+ISNULL(CLIENTGROUP,'X')+'_'+ISNULL(EXCHANGE,'X')+'_'+ISNULL(SEGMENT,'X')";
                    dtResult.Columns["DEALERLOGINID"].Expression = "ISNULL(DEALERLOGINID,'X')+'_'+ISNULL(TERMINALID,'X')";
                    dtResult.Columns["TERMINALID"].Expression = "ISNULL(DEALERLOGINID,'X')";
                    // On success the message holds the row count and the full table is returned
                    // below.
                    loldclasslibrary.gcErrormessage = "Rows:" + dtResult.Rows.Count;
                }
                else
                {
                    // An empty result is reported as null together with a message; the connections
                    // are closed here and again in finally.
                    loldclasslibrary.gcErrormessage = "Commodity Data Not Available";
                    if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return null;
                }

                return dtResult;

                #endregion Query
            }

            #endregion CatchBlok

            #region CatchBlok

            catch (Exception oEx)
            {
                // Builds the same error message and log entry as the capital market version and
                // returns whatever dtResult holds.
                string lcTrace = string.Empty;
                if (Regex.IsMatch(oEx.StackTrace, "line"))
                {
                    if (Regex.Match(oEx.StackTrace, "line").Index > 0)
                    {
                        lcTrace = Convert.ToString(oEx.StackTrace.Substring(oEx.StackTrace.IndexOf("line", 0) + 6));
                    }
                }
                loldclasslibrary.gcErrormessage = "Error :" + oEx.Message + Environment.NewLine + "Method :" + MethodBase.GetCurrentMethod().Name + "  On Line :" + lcTrace;
                loldclasslibrary.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, oEx.StackTrace, loldclasslibrary.gcErrormessage, "","", lcstr);
                return dtResult;

            }

            #endregion CatchBlok

            #region Finally

            finally
            {
                if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                {
                    loldclasslibrary.gcConn.Close();
                }
                if (myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                }
            }

            #endregion Finally
        }
        /// <summary>
        /// Returns a SQL fragment that restricts rows by the user's branch scope, or an empty
        /// string when gcBranchid does not start with "F" or equals "FIJA". llAndcondition chooses
        /// whether the fragment begins with " and " or " where ".
        /// </summary>
        public string Loginoperatorfilter(String tcTablename, String tcFieldname, Int32 tnSoftwaretype, Boolean llAndcondition, ldclasslibrary loldclasslibrary)
        {
            #region Variable

            String lcstr = String.Empty;
            String lcsubStr = String.Empty;

            #endregion Variable

            // Only branch ids that start with "F", other than "FIJA", get any filter; all other
            // ids return an empty string and see every row.
            if (loldclasslibrary.gcBranchid.Substring(0, 1) == "F" && loldclasslibrary.gcBranchid != "FIJA")
            {
                #region SubHo

                // When gnSubho is 1 the user's scope is a list of sub-branch prefixes; otherwise
                // it is the single gcBranchcode.
                if (loldclasslibrary.gnSubho == 1)
                {
                    int lnCounter = 1;

                    if (llAndcondition == true)
                    {
                        lcstr = " and ";
                    }
                    else
                    {
                        lcstr = " where ";
                    }
                    // The loop joins LIKE prefix tests with OR and stops at the first blank entry.
                    // For example, {"B1","B2",""} yields " and T.F like 'B1%' OR T.F like 'B2%' ".
                    for (lnCounter = 0; lnCounter <= loldclasslibrary.gaSubbranchho.Length - 1; lnCounter++)
                    {
                        lcstr = lcstr + tcTablename + "." + tcFieldname + " like '" + loldclasslibrary.gaSubbranchho[lnCounter].Trim() + "%'";
                        if (lnCounter + 1 <= loldclasslibrary.gaSubbranchho.Length - 1)
                        {
                            if (loldclasslibrary.gaSubbranchho[lnCounter + 1].Trim() != String.Empty)
                            {
                                lcstr += " OR ";
                            }
                            else
                            {
                                lcstr += " ";
                                break;
                            }
                        }
                    }
                    // Adds a second clause only when at least one family, subfamily, dealer, team
                    // leader, introducer or relationship flag is set and tnSoftwaretype is
                    // non-zero.
                    if (loldclasslibrary.gnFamilyfilter == 1 || loldclasslibrary.gnSubFamilyfilter == 1 || loldclasslibrary.gnDealerfilter == 1 || loldclasslibrary.gnTeamleaderfilter == 1 || loldclasslibrary.gnIntroducerfilter == 1 || loldclasslibrary.gnRelationshipfilter == 1)
                    {
                        if (tnSoftwaretype != 0)
                        {
                            lnCounter = 0;
                            lcsubStr = lcsubStr + " and (";
                            for (lnCounter = 0; lnCounter <= loldclasslibrary.gaSubbranchcode.Length - 1; lnCounter++)
                            {
                                // Every branch of each chain builds the same equality, so only
                                // tnSoftwaretype decides the column: empno for 1, dlrid for any
                                // other non-zero value.
                                if (tnSoftwaretype == 1)
                                {
                                    if (loldclasslibrary.gnFamilyfilter == 1)
                                        lcsubStr = lcsubStr + "empno" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                    else if (loldclasslibrary.gnSubFamilyfilter == 1)
                                        lcsubStr = lcsubStr + "empno" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                    else if (loldclasslibrary.gnDealerfilter == 1)
                                        lcsubStr = lcsubStr + "empno" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                    else if (loldclasslibrary.gnTeamleaderfilter == 1)
                                        lcsubStr = lcsubStr + "empno" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                    else if (loldclasslibrary.gnIntroducerfilter == 1)
                                        lcsubStr = lcsubStr + "empno" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                    else
                                        lcsubStr = lcsubStr + "empno" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                }
                                else
                                {
                                    if (loldclasslibrary.gnFamilyfilter == 1)
                                        lcsubStr = lcsubStr + "dlrid" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                    else if (loldclasslibrary.gnSubFamilyfilter == 1)
                                        lcsubStr = lcsubStr + "dlrid" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                    else if (loldclasslibrary.gnDealerfilter == 1)
                                        lcsubStr = lcsubStr + "dlrid" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                    else if (loldclasslibrary.gnTeamleaderfilter == 1)
                                        lcsubStr = lcsubStr + "dlrid" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                    else if (loldclasslibrary.gnIntroducerfilter == 1)
                                        lcsubStr = lcsubStr + "dlrid" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                    else
                                        lcsubStr = lcsubStr + "dlrid" + " = '" + loldclasslibrary.gaSubbranchcode[lnCounter] + "'";
                                }
                                // Same stop-at-blank rule as the prefix loop. For example,
                                // {"D1",""} with type 2 ends as " and (dlrid = 'D1' )".
                                if (lnCounter + 1 <= loldclasslibrary.gaSubbranchcode.Length - 1)
                                {
                                    if (loldclasslibrary.gaSubbranchcode[lnCounter + 1].Trim() != String.Empty)
                                    {
                                        lcsubStr += " OR ";
                                    }
                                    else
                                    {
                                        lcsubStr += " ";
                                        break;
                                    }
                                }
                            }
                            // Closes the parenthesis opened before the loop, so the dealer codes
                            // are grouped as one condition.
                            lcsubStr = lcsubStr + ")";
                        }
                    }
                }
                else
                {
                    // Outside sub-HO mode, the fragment matches the field exactly against
                    // gcBranchcode, for example " and RPT_CMDASHBOARD.BRANCH = 'B01'".
                    if (llAndcondition == true)
                    {
                        lcstr = " and " + tcTablename + "." + tcFieldname + " = '" + loldclasslibrary.gcBranchcode + "'";
                    }
                    else
                    {
                        lcstr = " where " + tcTablename + "." + tcFieldname + " = '" + loldclasslibrary.gcBranchcode + "'";
                    }
                }

                #endregion SubHo
            }

            // lcsubStr is non-empty only in sub-HO mode with a filter flag set, so in every other
            // case the prefix or equality clause is returned alone.
            lcstr = lcstr + lcsubStr;
            return lcstr;
        }

    }
}
