/*
 * Reads market rates for the EUR, GBP, JPY and CHF transaction codes from Oracle and returns them
 * as a DataTable, or null on failure. The method needs the connection on loVelmera to be open
 * already. It builds one SQL string bound to the firm number, fills a new table through the data
 * adapter stored on loVelmera, and closes that shared connection on each exit after the first
 * check. Row counts and error text go back through loVelmera.gcErrormessage rather than as
 * exceptions.
 */
using System;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using Velmera;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {

        /// <summary>
        /// Callers must test for null and then read gcErrormessage; the firm filter comes from
        /// loVelmera.gcFirmnumber.
        /// </summary>
        public DataTable getMissingmarketrate(int tnAngleselection, Velmera.ldclasslibrary loVelmera, DateTime tdTodaydate)
        {
            string lcSql = string.Empty;
            DataTable lnNeworderindex = default(DataTable);

            try
            {
                // This return leaves the connection alone, since it is not open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "DATABASE NOT CONNECTED";
                    return null;
                }

                #region Check for 64 Execution
                // The close happens here because this early return skips the closing steps further
                // down.
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    {
                        loVelmera.gcErrormessage = "Operating system is 64 bit and application is not running in 64 bit mode";

                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                    }
                    return null;
                }
                #endregion

                lnNeworderindex = new DataTable();
                lcSql = string.Empty;
                // First branch of the union: the firm's afirmmrate rows whose markcode is an
                // active-account markcode that, for one of the four currencies, has no afirmmrate
                // row matching both markcode and trancode.
                lcSql += "SELECT afirmmrate.markcode,";
                lcSql += "afirmmrate.trancode,";
                lcSql += "afirmmrate.base_rate,";
                lcSql += "afirmmrate.start_dt,";
                lcSql += "afirmmrate.status ";
                lcSql += "FROM afirmmrate WHERE afirmmrate.firm = :firmnumber ";
                lcSql += "And afirmmrate.markcode IN (";
                lcSql += "select distinct(acctrte_active.markcode) from acctrte_active ";
                lcSql += "left join afirmmrate on acctrte_active.markcode = afirmmrate.markcode ";
                lcSql += "and acctrte_active.trancode = afirmmrate.trancode where afirmmrate.markcode is null ";
                lcSql += "and trim(acctrte_active.trancode) in ('EUR','GBP','JPY','CHF') ) ";
                lcSql += "And afirmmrate.start_dt =";

                // Only rows at the newest start_dt across that same markcode set are kept, so the
                // markcode subquery is repeated here.
                lcSql = lcSql + "(select max(afirmmrate.start_dt) from afirmmrate where afirmmrate.firm = :firmnumber ";
                lcSql = lcSql + "and afirmmrate.markcode IN (";
                lcSql += "select distinct(acctrte_active.markcode) from acctrte_active ";
                lcSql += "left join afirmmrate on acctrte_active.markcode = afirmmrate.markcode ";
                lcSql += "and acctrte_active.trancode = afirmmrate.trancode where afirmmrate.markcode is null ";
                lcSql += "and trim(acctrte_active.trancode) in ('EUR','GBP','JPY','CHF') ))";
                // The firm's last_valdte from Firmsetup must fall between start_dt and end_dt
                // inclusive.
                lcSql = lcSql + " And (SELECT Firmsetup.last_valdte ";
                lcSql = lcSql + "FROM Firmsetup ";
                lcSql = lcSql + "WHERE Firmsetup.firm=:firmnumber) BETWEEN " + " afirmmrate.start_dt AND " + " afirmmrate.end_dt ";
                lcSql = lcSql + "UNION ";
                // Second branch adds current exchange rates with placeholder markcode 'TBD' and
                // status 'A'; last_nativeprice lands in the base_rate column because union columns
                // take the first branch's names. UNION also drops duplicate rows.
                lcSql = lcSql + "SELECT 'TBD' AS Markcode,";
                lcSql = lcSql + "Exchgrte_active.trancode,";
                lcSql = lcSql + "Exchgrte_active.last_nativeprice,";
                lcSql = lcSql + "Exchgrte_active.start_dt,";
                lcSql = lcSql + "'A' AS Status ";
                lcSql = lcSql + "FROM Exchgrte_active ";
                lcSql = lcSql + "WHERE ";

                lcSql = lcSql + "trim(Exchgrte_active.trancode) in ('EUR','GBP','JPY','CHF') ";
                lcSql = lcSql + "And (SELECT Firmsetup.last_valdte ";
                lcSql = lcSql + "FROM Firmsetup ";
                lcSql = lcSql + "WHERE Firmsetup.firm=:firmnumber) BETWEEN " + " Exchgrte_active.start_dt AND " + " Exchgrte_active.end_dt ";
                // The ordering applies to the combined result of both branches.
                lcSql = lcSql + "ORDER BY start_dt DESC";
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                // :firmnumber occurs four times; binding by name lets one parameter fill all four,
                // where positional binding would expect four values.
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmnumber", loVelmera.gcFirmnumber);
                Int32 retVal = loVelmera.moDataadapter.Fill(lnNeworderindex);
                // On success gcErrormessage carries a row count, not an error.
                loVelmera.gcErrormessage = "No. of rows " + lnNeworderindex.Rows.Count;

                #region Closing all connection

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                #endregion

                return lnNeworderindex;

            }
            catch (Exception ex)
            {
                string lcStackmessage = string.Empty;
                // Text is kept from six characters past the first "in " match; with the match at
                // index 40, the substring starts at 46.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "in "))
                {
                    if (Regex.Match(ex.StackTrace, "in ").Index > 0)
                    {
                        lcStackmessage = ex.StackTrace.Substring(Regex.Match(ex.StackTrace, "in ").Index + 6);
                    }
                }
                loVelmera.gcErrormessage = "DetailedTrans_Form/" + ex.Message + Environment.NewLine + "StackTrace:" + System.Reflection.MethodBase.GetCurrentMethod().Name + "-->" + lcStackmessage;
                // The full stack trace and the SQL text are logged alongside the trimmed message.
                loVelmera.WriteToErrorLog("getMissingmarketrate", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "getMissingmarketrate", lcSql);

                #region Closing all connection

                // The connection is closed on failure too, so the caller gets it back closed.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                #endregion

                return null;

            }

        }
    }
}
