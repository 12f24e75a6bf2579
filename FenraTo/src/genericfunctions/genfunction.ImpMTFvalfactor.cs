/*
 * Reads a comma-separated file of article/value pairs, loads them into a table shaped by a
 * database query, and then runs one array-bound SQL statement inside a transaction so the
 * statement executes once per pair. The shared connection on loVelmera must already be open on
 * entry, and every exit path closes it. Failures put a message in loVelmera.gcErrormessage and
 * return null. Success commits and returns a fixed resource string.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using ldregex;
using System.Text.RegularExpressions;
using System.Reflection;
using Microsoft.VisualBasic;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;

using System.Windows;

using System.Security.Cryptography;

using System.Diagnostics;


namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns the success resource string or null. Callers must read gcErrormessage to learn
        /// why a call returned null.
        /// </summary>
        public string impMTFvalfactor(Velmera.ldclasslibrary loVelmera, string tcMtfValfactorfile)
        {

            // A closed connection is rejected before any work. There is nothing to close here, so
            // this is the one failure path that leaves the connection alone.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = LDResMgr.GetString(1);
                return null;
            }

            // The process bitness must match a 64-bit OS. A 32-bit process there is stopped up
            // front, before the Oracle client is used.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    // The code is being run as a 32 bit process in a 64 bit OS.
                    // Sure sign of this kind of issue.
                    loVelmera.gcErrormessage = LDResMgr.GetString(205);
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }


                    return null;
                }
            }

            String lcSQLStatement = string.Empty;
            OracleCommand moCommand = loVelmera.gcConn.CreateCommand();
            // Stays null until the statement phase, so the catch block knows whether a rollback is
            // needed.
            OracleTransaction myTransaction = null;


            StreamReader objReader = null;
            DataTable loDatatable = new DataTable();

            // Its columns come from the schema query below, not from code. The two column names
            // used later must exist in that query's result.
            DataTable loLDOrderAllocTmp = new DataTable();

            String lcRecord = "";

            List<string> carticles;
            List<double> cvalues;
            string[] lcarticle_value;

            int lnCursor;



            try
            {
                // A missing path and a path to a nonexistent file are separate cases with separate
                // messages. Both close the connection and return null.
                if (string.IsNullOrEmpty(tcMtfValfactorfile) == true)
                {
                    loVelmera.gcErrormessage = LDResMgr.GetString(2950622);

                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;

                }


                if (System.IO.File.Exists(tcMtfValfactorfile) == false)
                {
                    loVelmera.gcErrormessage = LDResMgr.GetString(1296512) + tcMtfValfactorfile + LDResMgr.GetString(1444068);

                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                carticles = new List<string>();
                cvalues = new List<double>();

                // Get FIELD DEFINITIONS
                lcSQLStatement = LDResMgr.GetString(2950713);
                lcSQLStatement += LDResMgr.GetString(2950784);
                lcSQLStatement += LDResMgr.GetString(2950837);
                lcSQLStatement += LDResMgr.GetString(2950860);
                // Fill sets the table's columns. It also adds any rows the query returns, and
                // those rows later go through the statement along with the file's rows.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSQLStatement, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loLDOrderAllocTmp);


                objReader = System.IO.File.OpenText(tcMtfValfactorfile);

                // Peek returning -1 marks end of file, so every line is read, including blank
                // ones.
                while (objReader.Peek() != -1)
                {
                    lcRecord = objReader.ReadLine();
                    // Each line must split into exactly two fields. A blank line yields one field,
                    // and "A1,2,3" yields three. Either case aborts the whole import before
                    // anything is written.
                    lcarticle_value = lcRecord.Split(',');
                    if (lcarticle_value.Length != 2)
                    {
                        objReader.Close();

                        loVelmera.gcErrormessage = LDResMgr.GetString(2950891);

                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;

                    }



                    DataRow loNew = loLDOrderAllocTmp.NewRow();
                    loNew[LDResMgr.GetString(1961881)] = Convert.ToString(lcarticle_value[0]);
                    loNew[LDResMgr.GetString(2951029)] = Convert.ToDouble(lcarticle_value[1]);
                    loLDOrderAllocTmp.Rows.Add(loNew);

                }


                if (objReader != null)
                {
                    objReader.Close();
                }


                // Copies every table row into two parallel lists, so index i of carticles pairs
                // with index i of cvalues. For file lines "A1,1.5" and "B2,2" with no fetched
                // rows, the lists are [A1, B2] and [1.5, 2.0].
                for (lnCursor = 0; lnCursor <= loLDOrderAllocTmp.Rows.Count - 1; lnCursor++)
                {
                    carticles.Add(Convert.ToString(loLDOrderAllocTmp.Rows[lnCursor][LDResMgr.GetString(1961881)]));
                    cvalues.Add(Convert.ToDouble(loLDOrderAllocTmp.Rows[lnCursor][LDResMgr.GetString(2951029)]));
                }


                // With no rows, no transaction is started and nothing executes, yet the method
                // still reports success.
                if (carticles.Count > 0)
                {

                    myTransaction = loVelmera.gcConn.BeginTransaction();
                    moCommand.Transaction = (OracleTransaction)myTransaction;


                    lcSQLStatement = string.Empty;
                    lcSQLStatement += LDResMgr.GetString(2951056);
                    lcSQLStatement += LDResMgr.GetString(2951113);
                    lcSQLStatement += LDResMgr.GetString(2951162);
                    lcSQLStatement += LDResMgr.GetString(2951320);
                    lcSQLStatement += LDResMgr.GetString(2951361);
                    lcSQLStatement += LDResMgr.GetString(2951462);
                    lcSQLStatement += LDResMgr.GetString(2951559);
                    lcSQLStatement += LDResMgr.GetString(2951666);
                    // gcFirmnumber is concatenated into the statement text rather than bound as a
                    // parameter.
                    lcSQLStatement += LDResMgr.GetString(2951733) + loVelmera.gcFirmnumber + LDResMgr.GetString(684);
                    lcSQLStatement += LDResMgr.GetString(2951810);
                    lcSQLStatement += LDResMgr.GetString(2951895);
                    lcSQLStatement += LDResMgr.GetString(2952004);
                    lcSQLStatement += LDResMgr.GetString(2952097);
                    lcSQLStatement += LDResMgr.GetString(2952204);
                    lcSQLStatement += LDResMgr.GetString(2952267) + loVelmera.gcFirmnumber + LDResMgr.GetString(684);
                    lcSQLStatement += LDResMgr.GetString(2952340);
                    lcSQLStatement += LDResMgr.GetString(2952457) + loVelmera.gcFirmnumber + LDResMgr.GetString(2952512);
                    lcSQLStatement += LDResMgr.GetString(2289981);
                    lcSQLStatement += LDResMgr.GetString(2290020);
                    lcSQLStatement += LDResMgr.GetString(2952591);

                    moCommand.CommandText = lcSQLStatement;

                    moCommand.CommandType = CommandType.Text;
                    // Parameters match by name, so the order of the Add calls does not matter.
                    moCommand.BindByName = true;
                    // ArrayBindCount makes one ExecuteNonQuery run the statement once per list
                    // element.
                    moCommand.ArrayBindCount = carticles.Count;

                    // These parameter names must match the placeholders in the statement text.
                    // Each parameter's value is a whole array, whose length equals ArrayBindCount.
                    OracleParameter param1 = new OracleParameter(LDResMgr.GetString(2952694), OracleDbType.Char);
                    OracleParameter param2 = new OracleParameter(LDResMgr.GetString(2952717), OracleDbType.Double);

                    param1.Value = carticles.ToArray();
                    param2.Value = cvalues.ToArray();

                    // The command came from the shared connection, so clearing drops any
                    // parameters left on it before these two are added.
                    moCommand.Parameters.Clear();

                    moCommand.Parameters.Add(param1);
                    moCommand.Parameters.Add(param2);


                    // The affected-row count is not used.
                    Int32 lnAffected = moCommand.ExecuteNonQuery();



                    // The success message is set before Commit. If Commit throws, the catch block
                    // overwrites it with the error text.
                    loVelmera.gcErrormessage = LDResMgr.GetString(689);
                    myTransaction.Commit();
                }


                // Closed on the success path as well, so callers never get an open connection
                // back.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }


                return LDResMgr.GetString(689);


            }
            catch (Exception e)
            {

                // Stays 0 unless the stack trace matches the resource pattern at a position past
                // its start. In that case, the text beginning six characters after a second
                // resource marker is converted to an integer.
                int lineNumber = 0;

                if (Regex.IsMatch(e.StackTrace, LDResMgr.GetString(696)))
                {
                    if (Regex.Match(e.StackTrace, LDResMgr.GetString(696)).Index > 0)
                        lineNumber = Convert.ToInt32(
                          e.StackTrace.Substring(e.StackTrace.IndexOf(LDResMgr.GetString(707),
                          0) + 6));
                }
                // Combines the exception message, the method name and that extracted number into
                // the caller-visible error.
                loVelmera.gcErrormessage = LDResMgr.GetString(720) + e.Message
                  + Environment.NewLine + LDResMgr.GetString(767) 
                  + MethodInfo.GetCurrentMethod().Name + LDResMgr.GetString(786)
                  + lineNumber;

                // Logs the last SQL text built, which is the schema query or the statement
                // depending on where the failure happened.
                loVelmera.WriteToErrorLog(MethodInfo.GetCurrentMethod().Name, e.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSQLStatement);

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The reader may still be open when an exception came from parsing or from the
                // table.
                if (objReader != null)
                {
                    objReader.Close();
                }

                // Rollback runs only when a transaction was begun, meaning the exception came
                // during the statement phase.
                if (myTransaction != null && myTransaction.Connection != null)
                {
                    myTransaction.Rollback();
                }

                return null;

            }

        }

    }
}
