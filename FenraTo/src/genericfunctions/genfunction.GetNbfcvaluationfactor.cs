/*
 * Loads the valuation-factor columns of tnbfcvaluationfactor for the current firm into a
 * DataTable, using the shared Oracle connection held by the ldclasslibrary object. It first
 * requires that connection to be open, and the process to be 64-bit when the OS is 64-bit, and
 * then fills the table with a query filtered by firm. The outcome is reported through
 * gcErrormessage, and any failure returns null. Once the open check passes, every exit closes the
 * connection, so callers must reopen it before running another query.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using System.Linq;
using System.Text.RegularExpressions;
using ldclassservice;

namespace genericfunctions
{
public partial class genfunction
{    public DataTable getNbfcvaluationfactor(int tnAngleselection, Velmera.ldclasslibrary loVelmera)
    {
        string lcSelectsql = string.Empty;
        DataTable loSqlservertable;
        string lcerrorStackLineNumber;
        
        try
        {
            // A closed connection returns null at once, without closing anything or writing to the
            // error log.
            if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
            {
                loVelmera.gcErrormessage = clsreportcrystal.getConnectionerror(1);
                return null;
            }

            if (System.Environment.Is64BitOperatingSystem)
            {
                // A 32-bit process on a 64-bit OS is rejected, and the connection is closed before
                // returning.
                if (System.Environment.Is64BitProcess == false)// Process is 32bit
                {
                    loVelmera.gcErrormessage = clsreportcrystal.getConnectionerror(205);
                 
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();

                    }
                    return null;
                }
            }
            loSqlservertable = new DataTable();


            lcSelectsql = string.Empty;
            lcSelectsql = lcSelectsql + @"select  td.nmaxpropertytaxpenalty,td.nmaxbuildingyearsnoneligible,td.nmaxinsurancepenalty,";
            lcSelectsql = lcSelectsql + @"    td.nadjustmentpervalueposted,td.nmaxbuildyearpenalty,td.nmaxvaluepostedpenalty,td.nsubmittedbyappraisertype,";
            lcSelectsql = lcSelectsql + @"   td.nadjustmentpercentage,td.nmaxsubmittedbyapprpenalty,td.nvaluepostedpenalty,td.ntaxpenaltypereview,td.ndaysallowedforcalc,nsubmittedbyappraiser,";
            lcSelectsql = lcSelectsql + @"    td.ninsurancepenaltypereview,td.nyearsnotedasnonconforming,td.nbuildingyearpenalty,nbuildingagediff,nbuildingagediffpenalty";
            // :firmid is an Oracle bind placeholder, filled by the parameter added below with
            // gcFirmnumber rather than concatenated into the SQL text.
            lcSelectsql = lcSelectsql + @" from  tnbfcvaluationfactor td where firmid=:firmid" + "";

            // The adapter is stored on the shared object, replacing any adapter stored there
            // before.
            loVelmera.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSelectsql, loVelmera.gcConn);
            loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmid", loVelmera.gcFirmnumber));
            loVelmera.moDataadapter.Fill(loSqlservertable);
            // gcErrormessage is also set on success, to the row count, so a non-empty value does
            // not by itself mean an error.
            loVelmera.gcErrormessage = "Selectsql recordcount:" + loSqlservertable.Rows.Count.ToString();


            if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
            {
                loVelmera.gcConn.Close();

            }
            return loSqlservertable;
        }
        catch (Exception ex)
        {
            lcerrorStackLineNumber = string.Empty;
            // Keeps the stack-trace text from six characters past the first "line" match to the
            // end; a match at index 0 leaves it empty.
            if (Regex.IsMatch(ex.StackTrace, @"line"))
            {
                if (Regex.Match(ex.StackTrace, @"line").Index > 0)
                    lcerrorStackLineNumber = ex.StackTrace.Substring(Regex.Match(ex.StackTrace, @"line").Index + 6);
            }

            loVelmera.gcErrormessage = "NBFC Valuation Comparison Error:" + ex.Message.ToString() + Environment.NewLine +
                                        "Module where Error Occurred : " + MethodBase.GetCurrentMethod().Name + " in clsreportcrystal at " +
                                        lcerrorStackLineNumber;
            // The log entry also receives the SQL text that was being run when the exception
            // occurred.
            loVelmera.WriteToErrorLog("NBFC Valuation Comparison", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "LDAPI", lcSelectsql);

            // The connection is closed on the failure path as well, matching the success path.
            if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
            {
                loVelmera.gcConn.Close();

            }
            return null;



        }
    }
}
}
