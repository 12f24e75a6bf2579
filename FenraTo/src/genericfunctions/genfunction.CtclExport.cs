/*
 * Exports a firm's pending CTCL records from Oracle to a dated comma-separated file and marks
 * matching LD rows as transmitted. It first checks the open connection, the process bitness, the
 * operation name and the output directory. It then runs two queries. The first finds TENDER
 * records that have no matching DELIVERY, and the second pulls the account and contract rows for
 * the file. A batch update runs in a transaction before the file is written. Errors go to
 * gcErrormessage and the error log, and null is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Velmera;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Exports pending records for loVelmera.gcFirmnumber to a comma-separated file and
        /// returns the exported rows. On any early exit or exception it returns null with
        /// gcErrormessage set. The connection must already be open, and most paths close it before
        /// returning.
        /// </summary>
        public DataTable CtclExport(ldclasslibrary loVelmera, string tcExchange, string tcOperation, int tnchkSuccessflag, string tcFilepath)
        {

            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "Connection to compDB Failed";
                return null;
            }

            // On a 64-bit OS only a 64-bit process may continue; a 32-bit OS skips this check
            // entirely.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = "32 Bit App Cannot Access Oracle 64 Bit Components";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
            }
            // lotable holds the rows that are written to the file and returned, while lotable1
            // holds the tender-without-delivery keys that drive the status update.
            DataTable lotable = new DataTable();
            DataTable lotable1 = new DataTable();
            OracleTransaction tra = null;
            OracleCommand cmd;
            cmd = loVelmera.gcConn.CreateCommand();

            StreamWriter writer = null;
            string msql = string.Empty;

            // These three lists stay index-aligned: entry i of each comes from row i of lotable1.
            List<string> Column1 = new List<string>();
            List<string> Column2 = new List<string>();
            List<string> Column3 = new List<string>();
            try
            {
                if (tcOperation.Trim() != "CTCLEXPORT")
                {
                    loVelmera.gcErrormessage = "Incorrect Operation Selected While Exporting CTCL";
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return null;
                }

                String tcFilepath1 = string.Empty;

                // A blank path makes the export fall back to the current user's temp directory, so
                // a file is always written somewhere.
                if (tcFilepath.Trim() == "")
                {
                    tcFilepath1 = Path.GetTempPath();
                }
                else
                {
                    tcFilepath1 = tcFilepath.Trim();
                }
                // Check For Directory Existence
                if (!Directory.Exists(tcFilepath1))
                {
                    // Createdirectory's result decides whether to continue; false ends the export
                    // with a null result.
                    bool llDirectorycreated = loVelmera.Createdirectory(tcFilepath1);
                    if (!llDirectorycreated)
                    {
                        return null;
                    }
                }


                // Only a flag of exactly 1 runs this query; any other value leaves lotable1 empty,
                // which the next check turns into the "not transmitted" message.
                if (tnchkSuccessflag == 1)
                {
                    // The MINUS keeps SETLPRC/EXCHNAME/CONTRACT/SUFFIX combinations that appear as
                    // TENDER but never as DELIVERY among untransmitted rows with positive quantity
                    // and non-zero price. The join then returns each matching tender row for the
                    // firm. C1 and C2 are the first four and three characters of the contract, and
                    // C3 is the justname.
                    msql = "SELECT SUBSTR(a.contract,1,4) C1, SUBSTR(a.contract,1,3) C2 ,";
                    msql += " a.justname C3 FROM ld   a,(SELECT DISTINCT SETLPRC,EXCHNAME,CONTRACT,SUFFIX FROM ld where quantity>0";
                    msql += " AND setlprc!=0 AND ctclstatus NOT IN ('TRANSMITTED','NO LOGIN')";
                    msql += " AND (suffix IS NOT NULL OR SUFFIX = ' ')";
                    msql += " AND Trans_type = 'TENDER'";
                    msql += " MINUS";
                    msql += " SELECT DISTINCT SETLPRC,EXCHNAME,CONTRACT,SUFFIX FROM ld where quantity>0";
                    msql += " AND setlprc!=0 AND ctclstatus NOT IN ('TRANSMITTED','NO LOGIN')";
                    msql += " AND (suffix IS NOT NULL OR SUFFIX = ' ')";
                    msql += " AND Trans_type = 'DELIVERY') DT WHERE A.SETLPRC=DT.SETLPRC AND A.EXCHNAME=DT.EXCHNAME";
                    msql += " AND A.CONTRACT=DT.CONTRACT AND A.SUFFIX=DT.SUFFIX AND Trans_type = 'TENDER' AND FIRMNUMBER = :firmnumber";
                    loVelmera.moDataadapter = new OracleDataAdapter(msql, loVelmera.gcConn);
                    loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmnumber", loVelmera.gcFirmnumber));
                    loVelmera.moDataadapter.Fill(lotable1);
                }

                // When the connection is open, this path closes it and returns null; the return
                // sits inside that check.
                if (lotable1.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Files Were Not Transmitted. Kindly Select 'Include Unsuccesfully Transmitted File(s)'.";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                        return null;
                    }
                }

                // The inner rows join ACCOUNTS to LD, requiring some name part and a FIRMID, and
                // build an uppercased "first middle last" name as C1. The IN filter compares a
                // composite key: contract ABC1, exchange X, price 5 and suffix P become
                // "ABC1_X_5_P". The key is matched against the same tender-minus-delivery set as
                // above, restricted to jap=1. DISTINCT removes duplicate output lines.
                msql = "SELECT DISTINCT C1, E1, PHONE_H, C3, CONTRACT, QUANTITY, TRANS_TYPE,JUSTNAME FROM (";
                msql += "SELECT CASE WHEN CNTRLYR >= EXTRACT(YEAR FROM modify_date) THEN LAST_VALUE(u_name) OVER(PARTITION BY u_name ORDER BY  u_name ASC ) ELSE LAST_VALUE(u_name) OVER(PARTITION BY u_name ORDER BY  u_name ASC ) END AS C1,";
                msql += " LAST_VALUE(E1_VALUE) OVER(PARTITION BY E1_VALUE ORDER BY u_name ASC) AS E1, LAST_VALUE(PHONE_H) OVER(PARTITION BY PHONE_H ORDER BY u_name ASC) AS PHONE_H, JUSTNAME AS C3,";
                msql += " CONTRACT,QUANTITY,TRANS_TYPE,JUSTNAME,FIRMNUMBER";
                msql += " FROM (SELECT UPPER(fname) || ' ' || UPPER(mname) || ' ' || UPPER(lname) AS u_name, E1 as E1_VALUE,";
                msql += " PHONE_H, CNTRLYR,modify_date,CONTRACT,QUANTITY,TRANS_TYPE,JUSTNAME,FIRMNUMBER";
                msql += " FROM (SELECT INITCAP(FNAME) FNAME, INITCAP(MNAME) MNAME, INITCAP(LNAME) LNAME, FIRMID as E1, PHONE_H,ACCOUNTS.CNTRLYR,accounts.modify_date,ld.CONTRACT,ld.QUANTITY,ld.TRANS_TYPE,ld.JUSTNAME,ld.FIRMNUMBER FROM ACCOUNTS JOIN LD ON ACCOUNTS.ACCOUNTID=LD.ACCOUNTID AND((FNAME||MNAME||LNAME) IS NOT NULL  AND FIRMID IS NOT NULL) WHERE ld.sacode='100012981' and  ld.ctclstatus!='NO LOGIN' AND  ld.quantity>0  AND ld.setlprc!=0 AND ld.ctclstatus NOT IN ('TRANSMITTED','NO LOGIN') ";
                msql += " and ld.contract||'_'||ld.exchname||'_'||ld.setlprc||'_'||ld.suffix in (Select distinct contract||'_'||exchname||'_'||setlprc||'_'|| SUFFIX from (";
                msql += " SELECT SUBSTR(a.contract,1,4) C1, SUBSTR(a.contract,1,3) C2 ,";
                msql += " a.justname C3 FROM ld   a,(SELECT DISTINCT SETLPRC,EXCHNAME,CONTRACT,SUFFIX FROM ld where quantity>0";
                msql += " AND setlprc!=0 AND ctclstatus NOT IN ('TRANSMITTED','NO LOGIN')";
                msql += " AND (suffix IS NOT NULL OR SUFFIX = ' ')";
                msql += " AND Trans_type = 'TENDER'";
                msql += " MINUS";
                msql += " SELECT DISTINCT SETLPRC,EXCHNAME,CONTRACT,SUFFIX FROM ld where quantity>0";
                msql += " AND setlprc!=0 AND ctclstatus NOT IN ('TRANSMITTED','NO LOGIN')";
                msql += " AND (suffix IS NOT NULL OR SUFFIX = ' ')";
                msql += " AND Trans_type = 'DELIVERY') DT WHERE A.SETLPRC=DT.SETLPRC AND A.EXCHNAME=DT.EXCHNAME";
                msql += " AND A.CONTRACT=DT.CONTRACT AND a.jap=1 AND A.SUFFIX=DT.SUFFIX";
                // The outer filter keeps only the listed transaction types with positive quantity
                // for the current firm, bound through :firmnumber.
                msql += "))) x) y) g WHERE g.quantity>0 and g.trans_type in('ALLOCATION','EXERCISE','ASSIGNMENT','EXPIRY','TENDER') AND FIRMNUMBER = :firmnumber";

                loVelmera.moDataadapter = new OracleDataAdapter(msql, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmnumber", loVelmera.gcFirmnumber));
                loVelmera.moDataadapter.Fill(lotable);


                // When the connection is open, this path closes it and returns null, as in the
                // earlier empty-result check.
                if (lotable.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "No Pending Files Found!";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                        return null;
                    }

                }
                for (int i = 0; i <= lotable1.Rows.Count - 1; i++)
                {
                    Column1.Add(Convert.ToString(lotable1.Rows[i]["C1"]));
                    Column2.Add(Convert.ToString(lotable1.Rows[i]["C2"]));
                    Column3.Add(Convert.ToString(lotable1.Rows[i]["C3"]));
                }

                // Each parameter is matched to a placeholder by its name string, because
                // BindByName is set below, so the order in which they are added does not matter.
                OracleParameter param1 = new OracleParameter("Column2", OracleDbType.Char);
                OracleParameter param2 = new OracleParameter("Column3", OracleDbType.Char);
                OracleParameter param3 = new OracleParameter("Column1", OracleDbType.Char);

                // The update is skipped when lotable1 produced no keys, but the file is still
                // written from lotable.
                if (Column2.Count > 0)
                {

                    msql = "Update LD set modify_date=sysdate,ctclstatus='TRANSMITTED'";
                    msql += " where jap = 1 and suffix!=' '";
                    msql += " and firmnumber = :firmnumber";
                    msql += " and ctclstatus NOT IN ('TRANSMITTED','NO LOGIN')";
                    msql += " and sacode='100012981' and accountid=:Column1";
                    msql += " and exchname=upper(:exchname)";
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = msql;
                    // The transaction wraps the whole array-bound update so that all iterations
                    // commit together at Commit.
                    tra = loVelmera.gcConn.BeginTransaction();
                    cmd.Transaction = tra;
                    cmd.BindByName = true;
                    // With ArrayBindCount set, the statement runs once per array element. Every
                    // bound array must therefore have exactly Column2.Count entries, which is why
                    // firmnumber and exchname are repeated to that length.
                    cmd.ArrayBindCount = Column2.Count();

                    cmd.Parameters.Clear();
                    param1.Value = Column1.ToArray();
                    param2.Value = Column2.ToArray();
                    param3.Value = Column3.ToArray();
                    cmd.Parameters.Add(param1);
                    cmd.Parameters.Add(param2);
                    cmd.Parameters.Add(param3);
                    OracleParameter param4 = new OracleParameter("firmnumber", OracleDbType.Varchar2);
                    // Enumerable.Repeat expands the single firm number into an array of the same
                    // length, for example three copies when there are three keys.
                    param4.Value = Enumerable.Repeat(loVelmera.gcFirmnumber, Column2.Count).ToArray();
                    cmd.Parameters.Add(param4);
                    OracleParameter param5 = new OracleParameter("exchname", OracleDbType.Varchar2);
                    param5.Value = Enumerable.Repeat(tcExchange, Column2.Count).ToArray();
                    cmd.Parameters.Add(param5);
                    // Rows set to TRANSMITTED here drop out of both queries on later runs, because
                    // each query excludes that status.
                    int i = cmd.ExecuteNonQuery();

                    tra.Commit();

                }
                // The file name combines the trimmed user id with a four-digit year, an
                // abbreviated month name and a two-digit day. The month name follows the current
                // culture, and a second export on the same day overwrites the file.
                string lcCtclfile = tcFilepath1 + "\\CTCL_" + loVelmera.gcUserid.Trim() + "_" + DateTime.Now.ToString("yyyyMMMdd") + ".dlb";
                writer = new StreamWriter(lcCtclfile);
                string details = string.Empty;

                for (int k = 0; k <= lotable.Rows.Count - 1; k++)
                {
                    // Each row's values are converted with Convert.ToString and joined by commas
                    // as-is, with no quoting or escaping. DBNull values become empty fields.
                    details = string.Join(",", lotable.Rows[k].ItemArray.Select(value => Convert.ToString(value)));
                    writer.WriteLine(details);
                }
                if (writer != null)
                {
                    writer.Close();
                }
                // The successful path also closes the connection, so callers must reopen it before
                // another call.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The returned table holds the same rows that were written to the file.
                return lotable;

            }
            catch (Exception ex)
            {


                // a stays 0 unless the stack trace carries a ":line" marker with a number, which
                // is the case only when line information is available.
                int a = 0;
                if (Regex.IsMatch(ex.StackTrace, ":line"))
                {
                    if (Regex.Match(ex.StackTrace, ":line").Index > 0)
                    {
                        // Takes the number after the first ":line " in the trace as the line number.
                        int.TryParse(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out a);
                    }
                }
                // The message combines the exception text, the current method name and the parsed
                // line number, and it is also passed to WriteToErrorLog along with the last SQL
                // text built.
                loVelmera.gcErrormessage = " Error: " + ex.Message + Environment.NewLine + " Executing Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Occured At: " + a;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, msql);
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                // The writer is closed here as well, so a failure partway through writing still
                // releases the file handle.
                if (writer != null)
                {
                    writer.Close();
                }

                return null;

            }
        }


    }
}
