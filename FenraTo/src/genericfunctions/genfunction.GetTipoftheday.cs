/*
 * Reads one tip-of-the-day text from the pricing-assumption table using the caller's already-open
 * Oracle connection in loVelmera. A null return means failure, and the reason is left in
 * loVelmera.gcErrormessage. An empty string means no row matched. The connection is closed before
 * returning on every path that finds it open, so the caller must reopen it before its next query.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Net.Mail;
using Oracle.ManagedDataAccess.Client;
namespace genericfunctions
{
    public partial class genfunction
    {
       
       

        public string getTipoftheday(Velmera.ldclasslibrary loVelmera)
        {
            string lcquery = "";
            string lcTipoftheday = string.Empty;
            DataTable loTipoftheday = new DataTable();

            #region Check for OS bit version
            try
            {
                // The connection is never opened here, so a closed connection ends the call at
                // once with a stored error.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = Properties.Resources.DatabaseeErrormsg1;
                    return null;
                }
                //Check for OS bit version
                if (Environment.Is64BitOperatingSystem && !System.Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = Properties.Resources.DatabaseeErrormsg205;
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;
                }
            #endregion Check for OS bit version

                lcquery = lcquery + "select value";
                lcquery = lcquery + " from payindx_pricing_assumption ";
                lcquery = lcquery +"where data_name ='TIPOFDAY' and print_on_report='Y' and trim(valid_option)='Y' ";
                // FETCH FIRST 1 ROWS ONLY keeps one row even when several tips match, and with no
                // ORDER BY which row comes back is not fixed.
                lcquery = lcquery +"FETCH FIRST 1 ROWS ONLY";

                loVelmera.moDataadapter = new OracleDataAdapter(lcquery, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loTipoftheday);
                // When no row matches, lcTipoftheday stays empty; a database null value also
                // becomes an empty string.
                if (loTipoftheday.Rows.Count > 0)
                {
                    lcTipoftheday = Convert.ToString(loTipoftheday.Rows[0]["value"]);
                }
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();
                return lcTipoftheday;
            }
            catch (Exception ex)
            {
                string INXid = string.Empty;
                // INXid takes the stack-trace text that follows the first "Line " match, which
                // carries the line number when the trace has one.
                if (Regex.IsMatch(ex.StackTrace, "Line "))
                {
                    if (Regex.Match(ex.StackTrace, "Line ").Index > 0)
                        INXid = ex.StackTrace.Substring(Regex.Match(ex.StackTrace, "Line ").Index + 6);
                }
                loVelmera.gcErrormessage = Properties.Resources.FALSE + ex.Message + Environment.NewLine + Properties.Resources.lineno + MethodBase.GetCurrentMethod().Name + Properties.Resources.Computername + INXid;
                // write in error log

                loVelmera.WriteToErrorLog(lcquery, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, Cregistryvalues.Cnxti5000values.CContractuserinformation, lcquery);
                // Closing here too leaves the connection in the same state as the success path
                // does.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();
                return null;
            }
        }


    }
   }
