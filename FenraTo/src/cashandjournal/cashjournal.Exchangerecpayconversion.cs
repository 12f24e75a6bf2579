/*
 * Loads a comma-separated file into a DataTable whose columns come from an Oracle query, then adds
 * values to each line from a second account query filtered by firm number. All SQL text, column
 * names, filter expressions and messages are built from loVelmera.Getlanguageconstant lookups, so
 * the result's shape depends on those constants rather than on literals here. State is shared
 * through loVelmera: the method reads the open connection gcConn, puts a new moDataadapter there
 * for each query, and reports every outcome, success or failure, through gcErrormessage. The
 * caller must open gcConn first, and every exit after that check closes it, so each further call
 * needs it reopened.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Velmera;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Oracle.ManagedDataAccess.Client;

namespace cashandjournal
{
    public partial class cashjournal
    {
        
        /// <summary>
        /// Returns the filled table on success and null on any rejected input or error, with the
        /// reason left in loVelmera.gcErrormessage, so callers should test for null before using
        /// the result.
        /// </summary>
        public DataTable Exchangerecpayconversion(int tnDatasessionid, ldclasslibrary loVelmera, string tcRecpayfile, string tcExchangeOperation, string tcBankcode, string tcBankname)
        {
            // On a 64-bit operating system the process itself must also be 64-bit, otherwise it
            // stops with message constant 205; on a 32-bit operating system no check is made.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = Conversions.ToString(RuntimeHelpers.GetObjectValue(loVelmera.Getlanguageconstant(205, loVelmera.gclanguage, loVelmera.gnFirmnum)));
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;
                }
            }
            // Everything below needs an already open connection; when it is not open, only message
            // constant 1 is set and there is nothing to close.
            if (loVelmera.gcConn.State == ConnectionState.Open)
            {
                DataTable loRecpaytable = new DataTable();
                // Declared outside the try so the catch can close the reader if reading fails
                // partway through the file.
                StreamReader streamReader = null;
                // Kept outside the try so the error log receives whichever query text was built
                // last; it is still empty when a failure comes before the first query, for
                // instance a null tcExchangeOperation throwing at Trim.
                string lcQuery = string.Empty;
                try
                {
                    // Inputs are checked in order (empty path, then operation code, then file
                    // existence), and each rejection sets its own message and closes the
                    // connection.
                    if (string.IsNullOrEmpty(tcRecpayfile))
                    {
                        loVelmera.gcErrormessage = Conversions.ToString(RuntimeHelpers.GetObjectValue(loVelmera.Getlanguageconstant(1482098, loVelmera.gclanguage, loVelmera.gnFirmnum)));
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }
                    // Only the operation code "003.2" is accepted, after surrounding spaces are
                    // trimmed: " 003.2 " passes, "003.20" does not.
                    if (tcExchangeOperation.Trim() != "003.2")
                    {
                        loVelmera.gcErrormessage = Conversions.ToString(RuntimeHelpers.GetObjectValue(loVelmera.Getlanguageconstant(1482236, loVelmera.gclanguage, loVelmera.gnFirmnum)));
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }
                    if (!System.IO.File.Exists(tcRecpayfile))
                    {
                        // The message places the missing path between constants 1482374 and
                        // 1296529.
                        loVelmera.gcErrormessage = Conversions.ToString(RuntimeHelpers.GetObjectValue(loVelmera.Getlanguageconstant(1482374, loVelmera.gclanguage, loVelmera.gnFirmnum))) + tcRecpayfile + Conversions.ToString(RuntimeHelpers.GetObjectValue(loVelmera.Getlanguageconstant(1296529, loVelmera.gclanguage, loVelmera.gnFirmnum)));
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }
                    // Lookup table for matching file lines; its query ends with the firm number
                    // placed between constant 1482999 and constant 684.
                    DataTable loAccounttable = new DataTable();
                    lcQuery = Conversions.ToString(loVelmera.Getlanguageconstant(1482443, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1482534, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1385095, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1482635, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1482706, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(354516, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1482775, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1482888, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery = lcQuery + Conversions.ToString(loVelmera.Getlanguageconstant(1482999, loVelmera.gclanguage, loVelmera.gnFirmnum)) + loVelmera.gcFirmnumber + Conversions.ToString(loVelmera.Getlanguageconstant(684, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    // Each query gets a new adapter stored on loVelmera.moDataadapter, replacing
                    // the one left by any earlier call.
                    loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
                    loVelmera.moDataadapter.Fill(loAccounttable);
                    lcQuery = Conversions.ToString(loVelmera.Getlanguageconstant(1483078, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1483135, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1483208, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1462601, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1483267, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1483344, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1460513, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1483417, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1483498, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1483579, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1483658, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1483737, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(1483806, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(156393, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    lcQuery += Conversions.ToString(loVelmera.Getlanguageconstant(156414, loVelmera.gclanguage, loVelmera.gnFirmnum));
                    loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
                    // Filling from the second query gives the result its columns, and any rows
                    // this query returns stay in the table ahead of the file lines.
                    loVelmera.moDataadapter.Fill(loRecpaytable);
                    int lnRownum = 1;
                    streamReader = System.IO.File.OpenText(tcRecpayfile);
                    // The first line is read and thrown away as a header, so a file holding only
                    // that line adds no rows.
                    streamReader.ReadLine();
                    // Peek returns -1 only at end of stream, so the loop runs once for each
                    // remaining line, blank ones included.
                    while (streamReader.Peek() != -1)
                    {
                        string lcLine = streamReader.ReadLine();
                        // A plain comma split with no quote handling: each line needs at least
                        // seven fields, and a blank or shorter line throws
                        // IndexOutOfRangeException, which the catch turns into a null result;
                        // fields past the seventh are ignored.
                        string[] laFields = lcLine.Split(',');
                        DataRow row = loRecpaytable.NewRow();
                        // Fields 0 to 6 fill seven columns in order, and the bank code and bank
                        // name arguments are copied onto every row.
                        row[Conversions.ToString(loVelmera.Getlanguageconstant(1483867, loVelmera.gclanguage, loVelmera.gnFirmnum))] = laFields[0];
                        row[Conversions.ToString(loVelmera.Getlanguageconstant(1483896, loVelmera.gclanguage, loVelmera.gnFirmnum))] = laFields[1];
                        row[Conversions.ToString(loVelmera.Getlanguageconstant(1483921, loVelmera.gclanguage, loVelmera.gnFirmnum))] = laFields[2];
                        row[Conversions.ToString(loVelmera.Getlanguageconstant(1475556, loVelmera.gclanguage, loVelmera.gnFirmnum))] = laFields[3];
                        row[Conversions.ToString(loVelmera.Getlanguageconstant(1483954, loVelmera.gclanguage, loVelmera.gnFirmnum))] = laFields[4];
                        row[Conversions.ToString(loVelmera.Getlanguageconstant(1483983, loVelmera.gclanguage, loVelmera.gnFirmnum))] = laFields[5];
                        row[Conversions.ToString(loVelmera.Getlanguageconstant(1475002, loVelmera.gclanguage, loVelmera.gnFirmnum))] = laFields[6];
                        row[Conversions.ToString(loVelmera.Getlanguageconstant(1484008, loVelmera.gclanguage, loVelmera.gnFirmnum))] = tcBankcode;
                        row[Conversions.ToString(loVelmera.Getlanguageconstant(1484041, loVelmera.gclanguage, loVelmera.gnFirmnum))] = tcBankname;
                        // Field 2 is looked up in the account table; single quotes are doubled, as
                        // literals in DataTable.Select filters require, so a value such as O'Neil
                        // does not break the expression.
                        DataRow[] laMatches = loAccounttable.Select(Conversions.ToString(loVelmera.Getlanguageconstant(1484074, loVelmera.gclanguage, loVelmera.gnFirmnum)) + laFields[2].Replace("'", "''") + Conversions.ToString(loVelmera.Getlanguageconstant(684, loVelmera.gclanguage, loVelmera.gnFirmnum)));
                        // Only the first match is used: with a match three columns are copied from
                        // it and the status column gets constant 1481859, and without one only the
                        // status column is set, to constant 1482040.
                        if (laMatches.Length > 0)
                        {
                            row[Conversions.ToString(loVelmera.Getlanguageconstant(1484097, loVelmera.gclanguage, loVelmera.gnFirmnum))] = laMatches[0][Conversions.ToString(loVelmera.Getlanguageconstant(1484128, loVelmera.gclanguage, loVelmera.gnFirmnum))];
                            row[Conversions.ToString(loVelmera.Getlanguageconstant(1484153, loVelmera.gclanguage, loVelmera.gnFirmnum))] = laMatches[0][Conversions.ToString(loVelmera.Getlanguageconstant(1484184, loVelmera.gclanguage, loVelmera.gnFirmnum))];
                            row[Conversions.ToString(loVelmera.Getlanguageconstant(157943, loVelmera.gclanguage, loVelmera.gnFirmnum))] = laMatches[0][Conversions.ToString(loVelmera.Getlanguageconstant(157943, loVelmera.gclanguage, loVelmera.gnFirmnum))];
                            row[Conversions.ToString(loVelmera.Getlanguageconstant(1475434, loVelmera.gclanguage, loVelmera.gnFirmnum))] = Conversions.ToString(loVelmera.Getlanguageconstant(1481859, loVelmera.gclanguage, loVelmera.gnFirmnum));
                        }
                        else
                            row[Conversions.ToString(loVelmera.Getlanguageconstant(1475434, loVelmera.gclanguage, loVelmera.gnFirmnum))] = Conversions.ToString(loVelmera.Getlanguageconstant(1482040, loVelmera.gclanguage, loVelmera.gnFirmnum));
                        loRecpaytable.Rows.Add(row);
                        checked { ++lnRownum; }
                    }
                    // The reader is closed before the result is returned, releasing the file for
                    // the caller.
                    if (streamReader != null)
                        streamReader.Close();
                    // The count includes any rows the second query returned, not just file lines:
                    // a header plus three data lines against an empty query result gives a count
                    // of 3.
                    loVelmera.gcErrormessage = Conversions.ToString(loVelmera.Getlanguageconstant(689, loVelmera.gclanguage, loVelmera.gnFirmnum)) + loRecpaytable.Rows.Count.ToString();
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return loRecpaytable;
                }
                catch (Exception ex)
                {
                    checked
                    {
                        int lnLinenumber = 0;
                        // The first pattern only gates the parse, and the Index > 0 test also
                        // skips a match at the very start of the trace.
                        if (Regex.IsMatch(ex.StackTrace, "line .+? in"))
                        {
                            // The number is read from the digits after the first ":line " in
                            // the trace; it stays 0 when there are none.
                            if (Regex.Match(ex.StackTrace, "line .+? in").Index > 0)
                                int.TryParse(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnLinenumber);
                        }
                        // The message joins constant 720, the exception text and a line break,
                        // then the method name and line number framed by constants 767 and 786.
                        loVelmera.gcErrormessage = Conversions.ToString(loVelmera.Getlanguageconstant(720, loVelmera.gclanguage, loVelmera.gnFirmnum)) + ex.Message + Environment.NewLine + Conversions.ToString(loVelmera.Getlanguageconstant(767, loVelmera.gclanguage, loVelmera.gnFirmnum)) + MethodBase.GetCurrentMethod().Name + Conversions.ToString(loVelmera.Getlanguageconstant(786, loVelmera.gclanguage, loVelmera.gnFirmnum)) + Conversions.ToString(lnLinenumber);
                        // lcQuery is logged too, so the log shows which query, if any, had last
                        // been built when the failure happened.
                        loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcQuery);
                        // Closed here as well, since a throw inside the loop skips the close on
                        // the success path.
                        if (streamReader != null)
                            streamReader.Close();
                        // The connection is closed on failure too, matching every other exit after
                        // the open check.
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }
                }
            }
            else
            {
                loVelmera.gcErrormessage = Conversions.ToString(loVelmera.Getlanguageconstant(1, loVelmera.gclanguage, loVelmera.gnFirmnum));
                return null;
            }
        }
    }
}
