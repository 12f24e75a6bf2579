/*
 * Builds reversal journal entries for a range of journal vouchers and also writes them to a CSV
 * file. It first checks the open connection, the process bitness, the session setup, the JV range
 * and the series rollover rule. It then selects the qualifying voucher lines, ordered by reference
 * number. For each run of lines that share a reference number, it draws a new reversal document
 * number from the database function generatedocument. Each line becomes one row in an in-memory
 * table and one CSV line. Connection, adapter and status all pass through loVelmera, whose
 * gcErrormessage starts with "00" on success and holds a code or text on failure.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess;
using Oracle.ManagedDataAccess.Client;
namespace Poatoobligation
{
    public partial class poainstructions
    {
        /// <summary>
        /// Returns a copy of the reversal table, with the CSV path in tcOutputfile and
        /// gcErrormessage set to "00" plus the row count. On any failure it returns null, sets
        /// gcErrormessage and closes the connection when it is open.
        /// </summary>
        public DataTable jvforreversalfinance(string tcStartJvnumber, string tcEndJvnumber, Velmera.ldclasslibrary loVelmera, string tcFilepath, int tnDatasessionid, DateTime tdTransactiondate, string tcSeriescode, string tcSeriestag, string tcExchcode, string tcNarrationline1, string tcNarrationline2, string tcNarrationline3, string tcNarrationline4, out string tcOutputfile,string	tcBackend,  Ldmasters.ldclasslibrary loLdmasters)
        {
            string loSql = string.Empty;
            DataTable loPmReversalOA;
            DataTable loTransno;
            DataTable loReversalledger;
            string lcTemppath;
            bool llCreate;
            StreamWriter loBackupfile = null;
            string lcOutputpath;
            string lcReversalnumber;
            string lcReversalnumberfull;
            int lnReversalnumber;
            string lcLastrefnumber;
            int lnRow;
            DataRow loNewrow;
            string loError = string.Empty;

            try
            {
                // An out parameter must be assigned before any return, so it is cleared first and
                // only set to the file path on success.
                tcOutputfile = null;
                loPmReversalOA = new DataTable();
                loTransno = new DataTable();
                loReversalledger = new DataTable();

                // Every query below runs on this connection and none of them opens it, so a closed
                // connection is rejected at once; there is nothing to close on this path.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "E0241"; //Error open connection   
                    return null;
                }
                if (Environment.Is64BitOperatingSystem) //True if the current operating system is a 64-bit operating system; otherwise, false. 
                {
                    if (!Environment.Is64BitProcess) //True if the  current process is running in 64-bit mode; otherwise, false
                    {
                        loVelmera.gcErrormessage = "E0505"; //64Bit Operating system supports only 64 Bit
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }
                // Loads the session's setup parameters; the call reports success only through the
                // "00" prefix of gcErrormessage, which is checked straight after.
                loVelmera.getsetupparameters(tnDatasessionid, 5);
                if (loVelmera.gcErrormessage.Substring(0, 2) != "00")
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                if (String.IsNullOrEmpty(tcStartJvnumber))
                {
                    loVelmera.gcErrormessage = "Start JV Number should not empty"; 
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                if (String.IsNullOrEmpty(tcEndJvnumber))
                {
                    loVelmera.gcErrormessage = "End JV Number should not empty";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // The comparison is on text, not numbers, so "JV10" sorts before "JV9"; the SQL
                // BETWEEN below also compares the values as text.
                if (string.Compare(tcStartJvnumber, tcEndJvnumber) > 0)
                {
					loVelmera.gcErrormessage = "Start JV number should be less than or equal to End JV number";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // Reads the finance series master row for the requested series; single quotes are
                // doubled because the series code is pasted into the SQL clause text rather than
                // bound.
                loTransno = loLdmasters.getSeriesmaster(1, tnDatasessionid, "1", "and finance_flag='1' and series_code='" + (tcSeriescode ?? string.Empty).Replace("'", "''") + "'", "1", tcBackend, loVelmera);

                if (loVelmera.gcErrormessage.Substring(0, 2) != "00")
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // Only the first series row is read. "Y" requires the transaction month to equal
                // the series fiscal_month, "D" requires the transaction date to equal
                // Not_valid_after exactly, time part included, and any other value skips the
                // check.
                switch (Convert.ToString(loTransno.Rows[0]["checkrollover"]).Trim())
                {
                    case "Y":
                        // Formatting the month as "00" and converting it back gives the plain
                        // month number, so March compares as 3.
                        if (Convert.ToInt32(loTransno.Rows[0]["fiscal_month"]) != Convert.ToInt32(tdTransactiondate.Month.ToString("00")))
                        {
                            loVelmera.gcErrormessage = "E0299";
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                        }
                        break;
                    case "D":
                        if (Convert.ToDateTime(loTransno.Rows[0]["Not_valid_after"]) != tdTransactiondate)
                        {
                            loVelmera.gcErrormessage = "E0019";
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                        }
                        break;
                }

                // An empty path falls back to the system temp folder; the chosen folder is created
                // if needed before any file is written there.
                if (tcFilepath.Trim() == "")
                {
                    lcTemppath = System.IO.Path.GetTempPath();
                }
                else
                {
                    lcTemppath = tcFilepath.Trim();
                }

                llCreate = loVelmera.Createdirectory(lcTemppath);
                if (!llCreate)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // Selects the voucher lines to reverse, with firm, JV range and financial year
                // bound as parameters. DISTINCT removes duplicate rows produced by the joins.
                loSql = " select distinct rtrim(a.firm_number) as firmnumber , rtrim(a.ref_number) as instidreference ,rtrim(a.tran_code) as tran_code , ";
                loSql = loSql + " rtrim(a.dr_cr_flag) as dr_cr_flag , ROUND(a.tran_amount,2) as tran_amount	 , rtrim(c.rate_object_id)  as rate_object_id , a.null_flag ,nvl(a.ent_by,' ') as entby ";
                loSql = loSql + " , nvl(d.nature,' ') as nature , nvl(d.dr_cr_flag,' ') as tran_code_flag , a.ref_number , nvl(a.prop_code,' ') as prop_code , rtrim(d.description) as tran_type_description , d.off_bs_flag ";
                loSql = loSql + " , a.tran_type , a.chq_ref_pos ,nvl(a.prop_code,' ') as prop_code ";
                loSql = loSql + " , a.exch_rate , a.exch_code ,a.exch_hc_rate ,nvl(a.instr_narration,' ') as instr_narration ,a.tran_code_desc , Round(a.tran_amount,2)  , Round(a.hc_amount,2) as hc_amount , d.ro_reason , d.ro_narration , a.ref_number ,e.nature as ledgernature , b.org_ref_number , a.tran_date ";
                loSql = loSql + " from trnmain a ";
                loSql = loSql + " inner join trndetl b on a.ref_number = b.ref_number  and a.tran_batch_number = b.tran_batch_number  and a.trantype_code =b.trantype_code ";
                // The inner join keeps only lines whose exchange code and rate match a branch rate
                // whose start and expiry window covers the line's transaction date.
                loSql = loSql + " inner join brnchrat c on a.exch_code = c.exch_code and a.exch_rate = c.irate and a.tran_date >= c.istartdt and a.tran_date <=c.iexpirydate  ";
                loSql = loSql + " left outer join tratypmf d on a.tran_type = d.tran_type ";
                loSql = loSql + " left outer join CHACTROPEN e on a.chequeinventory_id = e.chequeinventory_id	 ";
                loSql = loSql + " where a.firm_number= :firmnumber ";
                loSql = loSql + " and a.trantype_code='JV' and a.vouch_ref between :startjvnumber ";
                loSql = loSql + " and :endjvnumber ";
                loSql = loSql + " and a.finyear= :financialyear ";
                // Excludes lines whose null_flag begins with '4', and lines where neither amount
                // is positive. tran_amount is truncated to 2 decimals, but hc_amount is truncated
                // to a whole number, so an hc_amount of 0.75 alone does not qualify.
                loSql = loSql + " and substr(a.null_flag,1,1)<>'4' and( trunc (a.tran_amount,2) >0 or trunc(a.hc_amount) >0) ";
                // Filtering on d means lines with no matching transaction type row are dropped,
                // just as if the join to tratypmf were an inner join.
                loSql = loSql + " and d.ro_reason= 'C' ";
                // Ordering by ref_number keeps all lines of one voucher next to each other, which
                // the loop below relies on to give each voucher a single reversal number.
                loSql = loSql + " order by  a.ref_number , b.org_ref_number ,a.tran_date ";
                loVelmera.moDataadapter = new OracleDataAdapter(loSql, loVelmera.gcConn);
                // With binding by name, the order of the Add calls does not have to match the
                // order of the placeholders; null values are sent as DBNull.
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("startjvnumber", (object)tcStartJvnumber ?? DBNull.Value);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("endjvnumber", (object)tcEndJvnumber ?? DBNull.Value);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("financialyear", (object)loVelmera.gnFinancialyear ?? DBNull.Value);
                loVelmera.moDataadapter.Fill(loPmReversalOA);
                // With no lines to reverse, the method stops before the CSV file is created, so no
                // empty file is left behind.
                if (loPmReversalOA.Rows.Count == 0)
                {
					loVelmera.gcErrormessage = "E0000";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                loPmReversalOA.TableName = "findetl";

                loBackupfile = null;
                // The file name is the trimmed exchange code plus a timestamp to the second (day,
                // month, year, hour, minute, second), so two runs in the same second give the same
                // name, and the StreamWriter then overwrites the earlier file.
                lcOutputpath = lcTemppath + @"\" + tcExchcode.Trim() + "_Reversal_JV_" + DateTime.Now.ToString("ddMMyyHHmmss") + ".csv";
                loBackupfile = new System.IO.StreamWriter(lcOutputpath);
                lcReversalnumberfull = string.Empty;

                // This query is run only for its column layout: "where 1 = 0" returns no rows, but
                // the adapter still creates the columns in loReversalledger from the selected
                // expressions.
                loSql =  " Select " ;
                loSql = loSql + "  GenerateDocument('JV','RO', tran_date,'1','?','','') as REF_NUMBER " ;
                loSql = loSql + "  , trunc(tran_date) as TRAN_DATE " ;
                loSql = loSql + " ,EXCH_CODE " ;
                loSql = loSql + "  , 0 as TRAN_MODE  " ;
                loSql = loSql + "  , to_number(0) as INSTR_NUMBER " ;
                loSql = loSql + "  , to_number(0) as INSTR_AMOUNT " ;
                loSql = loSql + "  , 'JV' as TRAN_TYPE " ;
                loSql = loSql + "  , tran_code " ;
                loSql = loSql + "  , 0 as TRAN_AMOUNT " ;
                loSql = loSql + "  , 0 as HC_AMOUNT	 " ;
                loSql = loSql + "  , '' as instr_narration " ;
                loSql = loSql + "  , '' as deduction_tran_type " ;
                loSql = loSql + "  , '' as pay_mode " ;
                loSql = loSql + "  , '' as PROP_CODE " ;
                loSql = loSql + "  , '' as chq_ref_pos	 " ;
                loSql = loSql + "  , 0 as exch_rate " ;
                loSql = loSql + "  , 0 as exch_hc_rate	 " ;
                loSql = loSql + "  , '' as Tran_code_desc " ;
                loSql = loSql + "  , '' as Ledgeramount  " ;
                loSql = loSql + "  , '' as Hcamount " ;
                loSql = loSql + "  , '' as Reason " ;
                loSql = loSql + " , '' as Narration " ;
                loSql = loSql + "  , '' as Narration2 " ;
                loSql = loSql + "  , '' as Narration3 " ;
                loSql = loSql + "  , '' as Narration4 " ;
                loSql = loSql + "  , '' as Orginstr_number " ;
                loSql = loSql + "  , '' as Orgtran_date " ;
                loSql = loSql + "  , '' as Orgexch_code " ;
                loSql = loSql + "  , cash_flow_key " ;
                loSql = loSql + "  , ref_number as Orgrefnumber    from trnmain where 1 = 0 ";
                loVelmera.moDataadapter = new OracleDataAdapter(loSql, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loReversalledger);
                lnReversalnumber = 0;
                lcReversalnumber = string.Empty;
                lcLastrefnumber = string.Empty;
                lnRow = 0;
                // Walks every selected line once. A change in ref_number from the previous line
                // starts a new reversal voucher; otherwise the line reuses the current reversal
                // number.
                while (lnRow <= loPmReversalOA.Rows.Count - 1)
                {
                    if (lcLastrefnumber != Convert.ToString(loPmReversalOA.Rows[lnRow]["ref_number"]))
                    {
                        loTransno.Clear();
                        // Asks generatedocument for the next number in the given series for this
                        // firm and year, dated with the database's current date rather than the
                        // transaction date.
                        loSql = " select generatedocument('JV','RO', sysdate, '1', :firmnumber, :financialyear, :seriescode, :seriestag) as lastnumber from dual";
                        loVelmera.moDataadapter = new OracleDataAdapter(loSql, loVelmera.gcConn);
                        loVelmera.moDataadapter.SelectCommand.BindByName = true;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("financialyear", (object)loVelmera.gcFinancialyear ?? DBNull.Value);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("seriescode", (object)tcSeriescode ?? DBNull.Value);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("seriestag", (object)tcSeriestag ?? DBNull.Value);
                        loVelmera.moDataadapter.Fill(loTransno);
                        if (loTransno.Rows.Count == 0)
                        {
                            if (loBackupfile != null)
                            {
                                loBackupfile.Close();
                            }
                            loVelmera.gcErrormessage = "E0000";
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                        }
                        // The full reference is "J", then the series code padded to 5 characters,
                        // then the number zero-padded to 7 digits: series "AB" with number 42
                        // gives "JAB   0000042". A series code longer than 5 characters is kept
                        // whole.
                        lnReversalnumber = Convert.ToInt32(loTransno.Rows[0]["lastnumber"]);
                        lcReversalnumber = lnReversalnumber.ToString().Trim();
                        lcReversalnumberfull = "J" + tcSeriescode.PadRight(5, ' ') + lcReversalnumber.PadLeft(7, '0');

                        // Calls the same number function a second time with the same parameters
                        // and applies the same empty-result check; this result updates
                        // lnReversalnumber and lcReversalnumber.
                        loTransno.Clear();
                        loSql = " select generatedocument('JV','RO', sysdate, '1', :firmnumber, :financialyear, :seriescode, :seriestag) as lastnumber from dual";
                        loVelmera.moDataadapter = new OracleDataAdapter(loSql, loVelmera.gcConn);
                        loVelmera.moDataadapter.SelectCommand.BindByName = true;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("financialyear", (object)loVelmera.gcFinancialyear ?? DBNull.Value);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("seriescode", (object)tcSeriescode ?? DBNull.Value);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("seriestag", (object)tcSeriestag ?? DBNull.Value);
                        loVelmera.moDataadapter.Fill(loTransno);
                        if (loTransno.Rows.Count == 0)
                        {
                            if (loBackupfile != null)
                            {
                                loBackupfile.Close();
                            }
                            loVelmera.gcErrormessage = "E0000";
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                        }
                        lnReversalnumber = Convert.ToInt32(loTransno.Rows[0]["lastnumber"]);
                        lcReversalnumber = lnReversalnumber.ToString().Trim();
                        // Remembering the reference means the following lines of the same voucher
                        // skip the number request and share lcReversalnumberfull.
                        lcLastrefnumber = Convert.ToString(loPmReversalOA.Rows[lnRow]["ref_number"]);
                    }

                    loNewrow = loReversalledger.NewRow();

                    loNewrow = loReversalledger.NewRow();
                    // Every reversal line takes the caller's transaction date and exchange code
                    // rather than the original line's values, and the ledger nature becomes the
                    // transaction code.
                    loNewrow["REF_NUMBER"] = lcReversalnumberfull;
                    loNewrow["TRAN_DATE"] = tdTransactiondate;
                    loNewrow["EXCH_CODE"] = tcExchcode;
                    loNewrow["TRAN_MODE"] = 0;
                    loNewrow["INSTR_NUMBER"] = "1";
                    loNewrow["ORG_REF_NUMBER"] = Convert.ToString(loPmReversalOA.Rows[lnRow]["ORG_REF_NUMBER"]);
                    loNewrow["TRAN_TYPE"] = "JV";
                    loNewrow["tran_code"] = Convert.ToString(loPmReversalOA.Rows[lnRow]["ledgernature"]);
                    // The side is the opposite of the transaction type's flag. For a "D" type the
                    // positive value of tran_amount is used with side "C", so -150.25 becomes
                    // 150.25 C. For any other flag the positive value of hc_amount is used with
                    // side "D".
                    if (Convert.ToString(loPmReversalOA.Rows[lnRow]["tran_code_flag"]) == "D")
                    {
                        loNewrow["TRAN_AMOUNT"] = Math.Abs(Convert.ToDouble(loPmReversalOA.Rows[lnRow]["tran_amount"]));
                        loNewrow["HC_AMOUNT"] = "C";
                    }
                    else
                    {
                        loNewrow["TRAN_AMOUNT"] = Math.Abs(Convert.ToDouble(loPmReversalOA.Rows[lnRow]["hc_amount"]));
                        loNewrow["HC_AMOUNT"] = "D";
                    }
                    // The four caller narration lines are stored in the instr_narration,
                    // deduction_tran_type, pay_mode and PROP_CODE columns.
                    loNewrow["instr_narration"] = tcNarrationline1;
                    loNewrow["deduction_tran_type"] = tcNarrationline2;
                    loNewrow["pay_mode"] = tcNarrationline3;
                    loNewrow["PROP_CODE"] = tcNarrationline4;
                    loNewrow["chq_ref_pos"] = 0;
                    loNewrow["exch_rate"] = 0;
                    loNewrow["exch_hc_rate"] = 0;
                    loNewrow["Tran_code_desc"] = 0;
                    loNewrow[""] = 0;
                    loNewrow[""] = 0;
                    loReversalledger.Rows.Add(loNewrow);
                    // The CSV line repeats the table row's values in fixed positions, with
                    // trailing commas padding it to a fixed field count. The date uses the current
                    // culture's short date pattern, and the amount and side use the same rule as
                    // the row above.
                    loBackupfile.WriteLine(lcReversalnumberfull + "," + tdTransactiondate.ToString("d") + "," + tcExchcode + ",,,," + Convert.ToString(loPmReversalOA.Rows[lnRow]["ORG_REF_NUMBER"]) + ",,,," + Convert.ToString(loPmReversalOA.Rows[lnRow]["ledgernature"]) + "," + (Convert.ToString(loPmReversalOA.Rows[lnRow]["tran_code_flag"]) == "D" ? Math.Abs(Convert.ToDouble(loPmReversalOA.Rows[lnRow]["tran_amount"])) : Math.Abs(Convert.ToDouble(loPmReversalOA.Rows[lnRow]["hc_amount"]))) + "," + (Convert.ToString(loPmReversalOA.Rows[lnRow]["tran_code_flag"]) == "D" ? "C" : "D") + "," + tcNarrationline1 + "," + tcNarrationline2 + "," + tcNarrationline3 + "," + tcNarrationline4 + ",,,,,,,,,,,,,,,,,,,,,,,,,,,,,,");

                    lnRow = lnRow + 1;
                }

                // Closing the writer flushes the buffered lines to disk before the path is
                // returned to the caller.
                if (loBackupfile != null)
                {
                    loBackupfile.Close();
                }
                tcOutputfile = lcOutputpath;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The success status is "00" followed by the row count, so three reversal lines
                // give "003"; callers test the first two characters, as this method does with
                // other calls.
                loVelmera.gcErrormessage = "00" + loReversalledger.Rows.Count.ToString();
                // DefaultView.ToTable returns a new table, separate from the one that was filled
                // in the loop.
                return loReversalledger.DefaultView.ToTable();
            }
            catch (Exception lopE)
            {
                loError = string.Empty;
                // When the stack trace contains "line" after its first character, the text
                // starting six characters after the first "line" is kept and added to the message.
                if (Regex.IsMatch(lopE.StackTrace, "line"))
                {
                    if (Regex.Match(lopE.StackTrace, "line").Index > 0)
                    {
                        loError = Convert.ToString(lopE.StackTrace.Substring(lopE.StackTrace.IndexOf("line", 0) + 6));
                    }
                }
                loVelmera.gcErrormessage = "E0008" + lopE.Message + Environment.NewLine + "MethodName:" + MethodBase.GetCurrentMethod().Name + " " + loError;
                // loSql still holds the last query text assigned before the exception, so the log
                // records the statement that was being prepared or run.
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, lopE.StackTrace, loVelmera.gcErrormessage, "", "1", loSql);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The output path is cleared again so a failed call never reports a file, even if
                // the exception came after the CSV was started.
                tcOutputfile = null;
                return null;
            }

        }
    }
}
