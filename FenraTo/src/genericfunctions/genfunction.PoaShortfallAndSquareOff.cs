/*
 * Two routines read an external file, check it and load it for the current firm over a shared
 * Oracle connection held by the library object, then close that connection before returning.
 * UpdatePoaMarginshortfall reads a pipe-delimited text file and checks that every row carries the
 * expected transaction date. It then upserts all rows into Cmmflfilemargin with one array-bound
 * MERGE inside a transaction. OTPNonConfSqOffsave reads a SEBI MTF XML file into a DataTable and
 * writes one ",X,"-delimited record per non-zero balance row to a randomly named text file. It
 * then hands that file to CopyFiletoServer and commits or rolls back its transaction on the
 * result. Both return "TRUE" on success and null on failure, leaving the reason in gcErrormessage
 * where one is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using Microsoft.VisualBasic;

namespace genericfunctions
{ public partial class genfunction
    {  public string UpdatePoaMarginshortfall(Velmera.ldclasslibrary loldclasslibrary, DateTime tdTransactiondate, string tcPoaFilename)
        {
            // The command is created up front so the batch MERGE later runs on the same connection
            // as the transaction begun on it.
            OracleCommand objCmd = loldclasslibrary.gcConn.CreateCommand();
            string lcStatement = string.Empty;
            OracleTransaction objTrans = null;
            StreamReader objStr = null;
            // The four lists are filled in step, one entry per data line, so index k in each
            // refers to the same row; array binding relies on their counts being equal.
            List<string> loCmCmcodeList, loCmDateList ;
            List<double> loCmPdirqanList, loCmPccirqanList ; 
            var lcCmCmCodeArr = default(string); 
            

            try
            {
                // Every exit after this check closes gcConn, so callers must reopen the connection
                // before each call.
                if (loldclasslibrary.gcConn.State != ConnectionState.Open)
                {
                    loldclasslibrary.gcErrormessage = "Please open super user connection";
                    return null;
                }

                // A 32-bit process on a 64-bit OS is refused before any file or database work
                // starts.
                if ((Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess))
                {
                    loldclasslibrary.gcErrormessage = "Please set platform target to x64";
                    if (loldclasslibrary.gcConn.State == ConnectionState.Open) { loldclasslibrary.gcConn.Close(); }
                    return null;
                }

                if ((string.IsNullOrWhiteSpace(tcPoaFilename)))
                {
                    loldclasslibrary.gcErrormessage = "Invalid PoaFile path";
                    if (loldclasslibrary.gcConn.State == ConnectionState.Open) { loldclasslibrary.gcConn.Close(); }
                    return null;
                }

                // Each failed check sets gcErrormessage, closes the connection and returns null,
                // so the caller only needs to test for null.
                if (!File.Exists(tcPoaFilename))
                {
                    loldclasslibrary.gcErrormessage = "POA File path '" + tcPoaFilename.Trim() + "' not exist";
                    if (loldclasslibrary.gcConn.State == ConnectionState.Open) { loldclasslibrary.gcConn.Close(); }
                    return null;
                }

                loCmCmcodeList= new List<string>();
                loCmDateList = new List<string>();
                loCmPdirqanList = new List<double>();
                loCmPccirqanList = new List<double>();

                lcCmCmCodeArr = "";
                objStr = File.OpenText(tcPoaFilename);
                // The first line is read and discarded as a header; a file holding only that line
                // yields empty lists and returns "TRUE" without touching the database.
                lcCmCmCodeArr = objStr.ReadLine();
                while (objStr.Peek() != -1)
                {
                    lcCmCmCodeArr = objStr.ReadLine();
                    // The expected field order is cmcode, date, qan_pdir_df_fu, qan_pccir_df_fu.
                    string[] hasFields = lcCmCmCodeArr.Split('|'); //cmcode,date,qan_pdir_df_fu,qan_pccir_df_fu

                    // A single malformed line aborts the whole file, so no rows are written when
                    // any line is bad.
                    if (!(hasFields.Length == 4))
                    {
                        objStr.Close();
                        loldclasslibrary.gcErrormessage = "Invalid qan_rqan Data in POA txt File";
                        if (loldclasslibrary.gcConn.State == ConnectionState.Open) { loldclasslibrary.gcConn.Close(); }
                        return null;
                    }

                    // The parsed date must equal tdTransactiondate exactly, including time of day,
                    // so a caller passing a value with a time part will reject every line.
                    if (!(tdTransactiondate == Convert.ToDateTime(hasFields[1])))
                    {
                        objStr.Close();
                        loldclasslibrary.gcErrormessage = "Invalid QanRqan File date. should be " + hasFields[1];
                        if (loldclasslibrary.gcConn.State == ConnectionState.Open) { loldclasslibrary.gcConn.Close(); }
                        return null;
                    }

                    // The date is kept as the original text because the SQL converts it itself
                    // with the 'mm/dd/yyyy' mask; the two numeric fields are parsed now and throw
                    // into the catch block if not numeric.
                    loCmCmcodeList.Add(Convert.ToString(hasFields[0]));
                    loCmDateList.Add (Convert.ToString(hasFields[1]));
                    loCmPdirqanList.Add (Convert.ToDouble(hasFields[2]));
                    loCmPccirqanList.Add (Convert.ToDouble(hasFields[3]));
                }
                // The reader is closed before the transaction begins so the file is released even
                // if the database step fails.
                if (objStr != null) objStr.Close();


                // Skipping the transaction when the list is empty avoids executing a statement
                // with an array bind count of zero.
                if (loCmCmcodeList.Count > 0)
                {
                    objTrans = loldclasslibrary.gcConn.BeginTransaction();
                    objCmd.Transaction = objTrans;

                    // Parameter names match the placeholders in the SQL text, because binding
                    // below is by name and not by position.
                    var ArrayBindCmcodeParam = new OracleParameter("tclmcode", OracleDbType.Char, ParameterDirection.Input);
                    var ArrayBindDateParam = new OracleParameter("tcldate", OracleDbType.Char, ParameterDirection.Input);
                    var ArrayBindPdirqmParam = new OracleParameter("tnlpdirqan", OracleDbType.Double, ParameterDirection.Input);
                    var ArrayBindPccirqmParam = new OracleParameter("tnlpccirqan", OracleDbType.Double, ParameterDirection.Input);
                    var ArrayBindFirmnumberParam = new OracleParameter("tclfirmnumber", OracleDbType.Varchar2, ParameterDirection.Input);

                    // The MERGE matches on firm, trimmed cmcode, transaction date, segment 'FU'
                    // and type 'SPAN'. A match updates the two qan columns; otherwise a new
                    // SPAN/FU row is inserted with the same values.
                    lcStatement = "Merge Into Cmmflfilemargin a Using ";
                    lcStatement += "(select :tclmcode as lcmcode,TO_CHAR(:tcldate) as ldate,:tnlpdirqan as lqan_pdir_df_fu,";
                    lcStatement += ":tnlpccirqan as lqan_pccir_df_fu from dual) z";
                    // TO_CHAR followed by to_date(...,'mm/dd/yyyy') means the date text from the
                    // file must be in month/day/year form or Oracle raises an error and the batch
                    // rolls back.
                    lcStatement += " On (a.firmnumber=:tclfirmnumber And trim(a.cmcode)= z.lcmcode And a.transactiondate=to_date(z.ldate,'mm/dd/yyyy') And a.segmentcode='FU' And ";
                    lcStatement += "a.type='SPAN') When Matched Then Update set a.qan_pdir_df_fu=z.lqan_pdir_df_fu,a.qan_pccir_df_fu=z.lqan_pccir_df_fu ";
                    lcStatement += "When Not Matched Then Insert (a.cmcode,a.firmnumber,a.type,a.transactiondate,a.segmentcode,a.qan_pdir_df_fu,a.qan_pccir_df_fu)";
                    lcStatement += " VALUES(z.lcmcode,:tclfirmnumber,'SPAN',to_date(z.ldate,'mm/dd/yyyy'),'FU',z.lqan_pdir_df_fu,z.lqan_pccir_df_fu)";

                    objCmd.Parameters.Clear();
                    objCmd.CommandType = CommandType.Text;
                    objCmd.CommandText = lcStatement;
                    // BindByName is required because :tclfirmnumber appears twice in the statement
                    // and the parameters are added in a different order from the text.
                    objCmd.BindByName = true;
                    // With ArrayBindCount set to n and each parameter given an n-element array,
                    // one ExecuteNonQuery runs the MERGE once per row, e.g. three file lines give
                    // three executions in a single round trip.
                    objCmd.ArrayBindCount = loCmCmcodeList.Count();

                    //Binding parameter value
                    objCmd.Parameters.Add(ArrayBindCmcodeParam).Value = loCmCmcodeList.ToArray();
                    objCmd.Parameters.Add(ArrayBindDateParam).Value = loCmDateList.ToArray();
                    objCmd.Parameters.Add(ArrayBindPdirqmParam).Value = loCmPdirqanList.ToArray();
                    objCmd.Parameters.Add(ArrayBindPccirqmParam).Value = loCmPccirqanList.ToArray();
                    // The firm number is a scalar, so it is repeated n times to match the array
                    // length that array binding requires of every parameter.
                    objCmd.Parameters.Add(ArrayBindFirmnumberParam).Value = Enumerable.Repeat(loldclasslibrary.gcFirmnumber, loCmCmcodeList.Count).ToArray();

                    //// executing OraclCommand  
                    objCmd.ExecuteNonQuery();
                    // Commit happens only after the whole batch succeeds; any row failing throws
                    // and is rolled back in the catch block.
                    objTrans.Commit();
                }

                if (loldclasslibrary.gcConn.State == ConnectionState.Open) {loldclasslibrary.gcConn.Close(); }

                // "TRUE" as a string, not a bool, is the success signal; null is the failure
                // signal.
                return "TRUE";
            }
            catch (Exception ex)
            {
                int iErrorLine = 0;
                // Rollback runs only when the exception occurred after BeginTransaction, since
                // objTrans stays null until then.
                if ((objTrans != null)) objTrans.Rollback();
                if (objStr != null) objStr.Close();

                if ((Regex.IsMatch(ex.StackTrace, "line")))
                {
                    // Takes the number after the first "line " in the stack trace as the line number.
                    // It stays 0 when the trace has no "line".
                    if (Regex.Match(ex.StackTrace, "line").Index > 0) int.TryParse(Regex.Match(ex.StackTrace, "line (\\d+)").Groups[1].Value, out iErrorLine);
                }
                // The message combines the exception text, the method name and the line number
                // parsed from the stack trace, which is 0 when the trace has no line information.
                loldclasslibrary.gcErrormessage = "Error  : " + ex.Message + System.Environment.NewLine +
                                                  "Method ; " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                  " , Line No :" + iErrorLine;

               // The SQL text is passed to the error log so a failed MERGE can be seen with the
               // statement that was running.
               loldclasslibrary.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loldclasslibrary.gcErrormessage,
                                                loldclasslibrary.gcFirmnumber, loldclasslibrary.gcUserid, lcStatement);

                if (loldclasslibrary.gcConn.State == ConnectionState.Open) loldclasslibrary.gcConn.Close();
                return null;
            }
        }

        /// <summary>
        /// Validates the inputs, converts each non-zero balance row of the XML file into a
        /// delimited record in a new text file and passes that file to CopyFiletoServer. The
        /// transaction commits only if that copy reports success.
        /// </summary>
        public string OTPNonConfSqOffsave(Velmera.ldclasslibrary loVelmera, string tcSebimtfxmlfile,
                                            string tcFilepath, string tcProducttype,
                                            DateTime tdTransactiondate, int tnProductcode,
                                            string tcSqExchangecode, string tcSqBooktype,
                                            string tcSqBooktypecode, int tnSqSettlement, string tcSqExchangeOperation)
        {
            // outputstatement is never assigned after this, so the error log always receives an
            // empty statement from this method.
            var outputstatement = string.Empty;
            DataTable loSebixmltable = new DataTable();
            StreamWriter objStr = null;
            OracleTransaction objTrans = null;

            try {
                if ((loVelmera.gcConn.State != ConnectionState.Open)) {
                    loVelmera.gcErrormessage = "Please open super user connection";
                    return null;
                    }
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess) {
                    loVelmera.gcErrormessage = "Please Set Platform Target to x64";
                    if (loVelmera.gcConn.State == ConnectionState.Open) {loVelmera.gcConn.Close();}
                    return null;
                    }
                // Only product code non-zero, product type "F" and booktype code "0105" pass the
                // checks below; anything else returns null before the XML is read.
                if (tnProductcode == 0) {loVelmera.gcErrormessage = "Please select product code";
                    if (loVelmera.gcConn.State == ConnectionState.Open){ loVelmera.gcConn.Close(); }
                    return null;
                    }

                if (!(tcProducttype.Trim() == "F")) {
                    loVelmera.gcErrormessage = "Invalid product type";
                    if (loVelmera.gcConn.State == ConnectionState.Open){loVelmera.gcConn.Close();}
                    return null;
                    }
                if (!File.Exists(tcSebimtfxmlfile)) {
                    loVelmera.gcErrormessage = "SEBI MTF xml file path '" + tcSebimtfxmlfile + "' not exist";
                    if (loVelmera.gcConn.State == ConnectionState.Open) {loVelmera.gcConn.Close();}
                    return null;
                    }
                if (!(tcSqBooktypecode.Trim() == "0105")) {
                    loVelmera.gcErrormessage = "Please select booktype code :0105";
                    if (loVelmera.gcConn.State == ConnectionState.Open){loVelmera.gcConn.Close();}
                    return null;
                    }
                // ReadXml needs the file to carry a schema or inferable structure; a file with no
                // rows is rejected below.
                loSebixmltable.ReadXml(tcSebimtfxmlfile);
                if (loSebixmltable.Rows.Count==0){
                    loVelmera.gcErrormessage = "Settlement data not available in SEBIMTF xml file";
                    if (loVelmera.gcConn.State == ConnectionState.Open) {loVelmera.gcConn.Close();}
                    return null;
                    }
                string lcFilepath = string.Empty;
                bool creatingdirectory=loVelmera.Createdirectory(tcFilepath);
                // A blank tcFilepath falls back to the system temp folder, otherwise the trimmed
                // path is used.
                if (tcFilepath.Trim() == "")
                {lcFilepath = Path.GetTempPath();}
                else{ lcFilepath = tcFilepath.Trim();}
                var outputFilepath = string.Empty;
                // GetRandomFileName gives a fresh name per call, so separate runs do not overwrite
                // each other's output.
                outputFilepath = lcFilepath + "\\" + Path.GetRandomFileName() + "_2010_2030_showem.txt";

                // A failure to delete only sets a warning and continues; the StreamWriter below
                // then opens or overwrites the path.
                try{
                    if (File.Exists(outputFilepath)){File.Delete(outputFilepath);}
                    }
                catch(Exception ex){
                    loVelmera.gcWarningmessage = "Error : Locked " + outputFilepath + "";
                    }
                string lcExchangecode;
                // The exchange code looked up from tcSqExchangeOperation fills the sixth field of
                // every record.
                lcExchangecode  = loVelmera.getStockexchangecode(tcSqExchangeOperation);

                objStr = new StreamWriter(outputFilepath);

                OracleCommand objCmd = loVelmera.gcConn.CreateCommand();
                objCmd.CommandType = CommandType.Text;
                // The transaction is opened before writing and is settled only after
                // CopyFiletoServer returns: rollback on false, commit on true.
                objTrans = loVelmera.gcConn.BeginTransaction();
                objCmd.Transaction = objTrans;
                
                for (int i = 0; i <= loSebixmltable.Rows.Count - 1; i++)
                {
                    // Rows with a zero balance are skipped, so the two direction fields below only
                    // ever see a positive or a negative value.
                    if (Convert.ToDouble(loSebixmltable.Rows[i]["obpa_bal_unadj"]) != 0)
                    {
                        // An empty tcSqExchangecode suppresses every record, leaving a file with
                        // only the trailing blank line.
                        if (!string.IsNullOrEmpty(tcSqExchangecode))
                        {
                            var lcRecordunder10 = "10";
                            if (tcSqBooktypecode.Trim()== "0103"){
                                    lcRecordunder10 = "30";
                                    }else{lcRecordunder10 = "10";}

                            var lcReserve25 = ""; var lcSettlementindicator = "";
                            var lnSettlementno =""; var lcReserve8= "";
                            var lcLiquiddebit =""; var lcReserve40= "";
                            double lnObdiTransQty = 0, lnObdiPrice = 0;
                            var lcObdiOppBuysell ="";
                            short lnRecordcount = 0, lnRecordno = 0, lcObdiQtyConverted = 0;
                            var lcDocHelp="";

                            // Fields are separated by ",X,". A negative balance writes "2" in both
                            // direction fields and a positive one writes "1" in both, while the
                            // quantity field holds the absolute value. For example, -150 gives 2,
                            // 2 and 150. The empty reserve fields become runs of 20 and 16 zeros,
                            // and the dates use "dd/MMM/yyyy", whose month text follows the
                            // current culture.
                            objStr.WriteLine(
                                lcRecordunder10 + ",X," + tcSqExchangecode + ",X,"
                                + tcSqBooktypecode + ",X," +
                                tnSqSettlement + ",X," +
                                Convert.ToString(loSebixmltable.Rows[i]["obpi_settlor_pcode"]).Trim() +
                                ",X," +
                                lcExchangecode.Trim() + ",X," +
                                (Convert.ToDouble(loSebixmltable.Rows[i]["obpa_bal_unadj"]) < 0
                                     ? "2" : "1") + ",X," +
                                Convert.ToString(loSebixmltable.Rows[i]["obpi_isin"]) + ",X," +
                                (Convert.ToDouble(loSebixmltable.Rows[i]["obpa_bal_unadj"]) > 0
                                     ? "1" : "2") + ",X," +
                                lcReserve25.PadLeft(20, '0') + ",X,"
                                + lcSettlementindicator.PadLeft(16, '0') + ",X,"
                                + lcReserve8 + ",X,"
                                + lnSettlementno + ",X,"
                                + Math.Abs(Convert.ToDouble(
                                      loSebixmltable.Rows[i]["obpa_bal_unadj"])) +
                                ",X," + lcReserve40 + ",X,"
                                + lnObdiTransQty + ",X,"
                                + lcObdiOppBuysell + ",X,"
                                + Convert.ToString(loSebixmltable.Rows[i]["aa_rec_type"]) + ",X,"
                                + lnObdiPrice
                                + ",X," + tnProductcode + ",X,"
                                + lcLiquiddebit + ",X,"
                                + lnRecordcount + ",X,"
                                + lnRecordno + ",X,"
                                + tdTransactiondate.ToString("dd/MMM/yyyy") + ",X,"
                                + lcObdiQtyConverted + ",X,"
                                + lcDocHelp + ",X,"
                                + tdTransactiondate.ToString("dd/MMM/yyyy") + ",X,");
                        }
                    }
                }
                // The writer must be closed here so the data is flushed and the file released
                // before CopyFiletoServer reads it.
                if (objStr != null)
                {objStr.WriteLine("");objStr.Close();}

                var llcopyoutputfile = CopyFiletoServer(outputFilepath, loVelmera, tcSqExchangecode, tcSqBooktype,
                                                        tcSqBooktypecode, tnSqSettlement);
                // On a false result the transaction is rolled back and null returned;
                // gcErrormessage is not set in this method on this path.
                if (llcopyoutputfile == false)
                {
                        if (objTrans.Connection != null) objTrans.Rollback();
                        if (loVelmera.gcConn.State == ConnectionState.Open){loVelmera.gcConn.Close();}
                        return null;
                }


                    // The commit follows a successful copy, and the connection is closed before
                    // "TRUE" is returned.
                    objTrans.Commit();
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                return "TRUE";

           }
            catch (Exception ex)
            {

                var iErrorLine = 0;
                if (Regex.IsMatch(ex.StackTrace, "line"))
                {
                    // Conversion.Val turns the match index into a number, so a "line" at the very
                    // start of the trace leaves the line number at 0.
                    if (Conversion.Val(Regex.Match(ex.StackTrace, "line").Index) > 0)
                        int.TryParse(Regex.Match(ex.StackTrace, "line (\\d+)").Groups[1].Value, out iErrorLine);
                }
                loVelmera.gcErrormessage = "Error = " + ex.Message + System.Environment.NewLine +
                                            "Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                            " , Line No = " + iErrorLine;
                // Checking Connection skips the rollback when the transaction has already been
                // completed and has no connection.
                if (objTrans != null && objTrans.Connection != null) objTrans.Rollback();
                if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                if (objStr != null) objStr.Close();
                

                // The user id and login IP address are joined into one argument for the error log.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage,
                                           loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress,
                                           outputstatement);
                return null;

            }

        }
    }
}
