/*
 * Two independent routines share one calling pattern. Each takes the library object and refuses to
 * run unless its Oracle connection is open and, on a 64-bit OS, the process is also 64-bit. Each
 * reports its outcome through that object's gcErrormessage and returns null on every failure.
 * ApdetailsExport reads rows from an XML file and writes them as comma-separated lines to a dated
 * text file, returning the file's full path. getpoanonpoastock checks the client and demat
 * details, builds a UNION ALL query over TRANSACTIONS and AFFECTEDTRANSACTIONS with an optional
 * SUBBROKER list, and fills a DataTable through the library's data adapter. Caught exceptions are
 * logged through WriteToErrorLog with a line number taken from the stack trace, and the connection
 * is closed before each failure return that follows the connection check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Oracle.ManagedDataAccess.Client;

using System.Text.RegularExpressions;
using System.Reflection;
using Velmera;
namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns the path of the written text file, or null with gcErrormessage set. When
        /// tcFilePath is blank, the output goes to the system temp folder. The connection is only
        /// checked here and closed on failure paths; the export itself reads nothing from the
        /// database.
        /// </summary>
        public string ApdetailsExport(string tcXmlFileName, Velmera.ldclasslibrary loVelmera, string tcFilePath)
        {
            if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "##!! " + "Database Connection is not available";
             
                return null;
          
            }



            // Only a 32-bit process on a 64-bit OS is refused; on a 32-bit OS the outer test is
            // false and the export continues.
            if (System.Environment.Is64BitOperatingSystem == true)
                if (System.Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = " ##!! This Process requires 64 bit Operating System & 64 bit Processor.  Not able to Proceed";
                  
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }


                    return null;
                }

            // Stays empty in this method, so both WriteToErrorLog calls pass an empty file name.
            string lcErrorfilename=string.Empty;
            // Declared outside the try so the catch block can close a writer left open by a
            // failure during the row loop.
            System.IO.StreamWriter objWriter = null;
            string lcTemppath;

            string lcfilename;
            string lcsavedfilename;
            Int32 loop_ctr;

            try
            {
                // A null tcFilePath throws here and reaches the outer catch, which returns null.
                if (tcFilePath.Trim() == "")
                {
                    lcTemppath = System.IO.Path.GetTempPath();
                }
                else
                {
                    lcTemppath = tcFilePath.Trim();
                }

                try
                {
                    // CreateDirectory does nothing when the folder already exists, so reruns into
                    // the same folder succeed; only a failure to create it lands in the catch
                    // below.
                    System.IO.DirectoryInfo moDir = System.IO.Directory.CreateDirectory(lcTemppath);
                }
                catch (Exception err_msg)
                {
                    loVelmera.gcErrormessage = "##!! Error in Creating Directory Folder for Apdetails. // Folder Name is  " + lcTemppath + "  //Contact PELTALOR ";

                    // This path logs with a blank firm number and user id, unlike the outer catch.
                    loVelmera.WriteToErrorLog("ApdetailsExport", err_msg.StackTrace, loVelmera.gcErrormessage, "", "", lcErrorfilename);




                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }


                    return null;

                }


                // Checked before reading so a missing input gives a plain message instead of a
                // logged exception.
                if (!File.Exists(tcXmlFileName))
                {
                    loVelmera.gcErrormessage = "File Not Found" + tcXmlFileName +" //    Contact PELTALOR";
                
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

              
                    return null;
                }

                System.Data.DataTable dtap = new System.Data.DataTable();
                // DataTable.ReadXml does not infer a schema, so the file must carry one describing
                // the table and its columns; otherwise it throws into the outer catch.
                dtap.ReadXml(tcXmlFileName);


                // The name uses the machine's local date as ddMMyyyy, so every run on the same day
                // produces the same file name.
                lcfilename = @"CINERL"+"_"+ DateTime.Today.ToString("ddMMyyyy") + ("_CORPAPFED.TXT");


                 
                lcsavedfilename = lcTemppath + @"\" + lcfilename;


                  

                // This constructor creates the file or overwrites an existing one, so a same-day
                // rerun replaces the earlier output rather than appending to it.
                objWriter = new System.IO.StreamWriter(lcsavedfilename);



                // Each row becomes FIRMID,FIRMNUMBER,APNO,AMOUNT,ACTIVATEFLAG followed by a
                // trailing comma. DBNull values convert to empty strings, so a row with no AMOUNT
                // gives a line like 1,F01,A9,,Y, and a missing column throws into the outer catch.
                // Zero rows leave an empty file that is still returned as a success.
                for (loop_ctr = 0; loop_ctr <= dtap.Rows.Count - 1; loop_ctr++)
                {
                    objWriter.WriteLine(Convert.ToString(dtap.Rows[loop_ctr]["FIRMID"])+"," +
                                        Convert.ToString(dtap.Rows[loop_ctr]["FIRMNUMBER"]) + "," +
                                        Convert.ToString(dtap.Rows[loop_ctr]["APNO"]) + "," +
                                        Convert.ToString(dtap.Rows[loop_ctr]["AMOUNT"]) + "," +
                                        Convert.ToString(dtap.Rows[loop_ctr]["ACTIVATEFLAG"]) + "," 
                                    );
                       
                }


                // Closing flushes the buffered lines; the file is complete only after this call.
                if (objWriter != null)
                {
                    objWriter.Close();
                }


                // Success is reported through gcErrormessage as well as through the returned path.
                loVelmera.gcErrormessage = "Success";
                return lcsavedfilename;
            }
            catch (Exception err_msg1)
            {
                int lnError1 = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(err_msg1.StackTrace, "line") == true)
                    if (System.Text.RegularExpressions.Regex.Match(err_msg1.StackTrace, "line").Index > 0)
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(err_msg1.StackTrace, "line (\\d+)").Groups[1].Value, out lnError1);

                // The message combines the exception text, this method's name and the extracted
                // line number, each on its own line.
                loVelmera.gcErrormessage = "##!! " + err_msg1.Message + Environment.NewLine
                                                     + "METHOD          :" + MethodBase.GetCurrentMethod().Name + Environment.NewLine
                                                     + "LINE            :" + lnError1;

                loVelmera.WriteToErrorLog("ApdetailsExport", err_msg1.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid,lcErrorfilename);


                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // Releases the file handle if the failure happened after the writer opened; any
                // partly written file stays on disk.
                if (objWriter != null)
                {
                    objWriter.Close();
                }


                return null;
            }
              
               
            
        }

        /// <summary>
        /// Returns the matching rows, or null with gcErrormessage set when the connection,
        /// platform, inputs or result are unusable. An empty result comes back as null with "No
        /// Data Returned", never as an empty table. tcPoaflag chooses between the N and P forms of
        /// the query, and the connection is closed on every exit after the first check.
        /// </summary>
        public System.Data.DataTable getpoanonpoastock(Velmera.ldclasslibrary loldclasslibrary, string tcClientcode, string tcClientdpid, string tcClientdpcode, string tcPoaflag, DateTime tdTransactiondate)
        {
            var lotmp = new DataTable();
            var tcCommand = string.Empty;
            string lcSql;
            // Holds the values for :pSubbroker0, :pSubbroker1 and so on, in the same order as the
            // placeholders written into tcCommand.
            List<string> loSubbrokers = new List<string>();


            if (loldclasslibrary.gcConn.State != System.Data.ConnectionState.Open)
            {
                loldclasslibrary.gcErrormessage = "##!! " + "Database Connection is not available";
              
                return null;
          
            }

            if (System.Environment.Is64BitOperatingSystem == true)
                if (System.Environment.Is64BitProcess == false)
                {
                    loldclasslibrary.gcErrormessage = " ##!! This Process requires 64 bit Operating System & 64 bit Processor.  Not able to Proceed";
                  
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }

                    return null;
                }


            try
            {
                
                // ADD SUBBROKER
                tcCommand = string.Empty;

                // The SUBBROKER filter is built only when gcBranchid starts with T and is not
                // THEC, gnSubho is 1, and at least one of the seven filter flags is 1. An empty
                // gcBranchid makes Substring throw into the catch.
                if (loldclasslibrary.gcBranchid.Substring(0, 1) == "T")
                    if (loldclasslibrary.gcBranchid != "THEC")
                        if (loldclasslibrary.gnSubho == 1)
                        {
                            int i;

                            i = 1;

                            if ((loldclasslibrary.gnFamilyfilter == 1) ||
                                (loldclasslibrary.gnSubFamilyfilter == 1) ||
                                (loldclasslibrary.gnDealerfilter == 1) ||
                                (loldclasslibrary.gnTeamleaderfilter == 1) ||
                                (loldclasslibrary.gnIntroducerfilter == 1) ||
                                (loldclasslibrary.gnRelationshipfilter == 1) ||
                                (loldclasslibrary.gnCurDealerfilter == 1))
                            {

                                i = 0;
                                tcCommand = tcCommand + " AND SUBBROKER IN (";

                                for (i = 0; i <= (loldclasslibrary.gaSubbranchcode.Length - 1); i++)
                                {
                                    string lcSubprefix;

                                    // The prefix comes from the first set flag in this order,
                                    // which differs from the condition above: current dealer is
                                    // checked before team leader, and a relationship filter alone
                                    // falls through to DB. With both the family and dealer flags
                                    // set, DD wins.
                                    if (loldclasslibrary.gnFamilyfilter == 1)
                                    { lcSubprefix = "DD"; }
                                    else if (loldclasslibrary.gnSubFamilyfilter == 1)
                                    { lcSubprefix = "DDS"; }
                                    else if (loldclasslibrary.gnDealerfilter == 1)
                                    { lcSubprefix = "DD1"; }
                                    else if (loldclasslibrary.gnCurDealerfilter == 1)
                                    { lcSubprefix = "DC1"; }
                                    else if (loldclasslibrary.gnTeamleaderfilter == 1)
                                    { lcSubprefix = "DL1"; }
                                    else if (loldclasslibrary.gnIntroducerfilter == 1)
                                    { lcSubprefix = "DI"; }
                                    else
                                    { lcSubprefix = "DB"; }

                                    // Each code becomes its own bind placeholder, so code values
                                    // never enter the SQL text.
                                    tcCommand = tcCommand + ":pSubbroker" + i;
                                    loSubbrokers.Add(lcSubprefix + loldclasslibrary.gaSubbranchcode[i]);

                                    // The list stops at the first blank code after the current
                                    // one. With codes {"A","B",""} and the family filter, this
                                    // yields " AND SUBBROKER IN (:pSubbroker0,:pSubbroker1)" with
                                    // values "DDA" and "DDB".
                                    if ((i + 1) <= (loldclasslibrary.gaSubbranchcode.Length - 1))
                                    {
                                        if (loldclasslibrary.gaSubbranchcode[i + 1].Trim() != string.Empty)

                                        { tcCommand = tcCommand + ","; }
                                        else
                                        {
                                            tcCommand = tcCommand + ")";
                                            break;
                                        }
                                    }
                                    else
                                    { tcCommand = tcCommand + ")"; }
                                }
                            }
                        }


                // Inputs are checked only after the subbroker filter is built, but before any
                // database work; each rejection closes the connection.
                if (string.IsNullOrWhiteSpace(tcClientcode))
                {
                    loldclasslibrary.gcErrormessage = "Error - Client Code cannot be blank. Contact PELTALOR";
                  
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }

                   
                    return null;
                }

                if (string.IsNullOrWhiteSpace(tcClientdpid) || string.IsNullOrWhiteSpace(tcClientdpcode))
                {
                    loldclasslibrary.gcErrormessage = "Error - Client Demat Accout Details cannot be blank. Contact PELTALOR";
                  
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }

                  
                    return null;
                }


                // The flag must be exactly N or P, case-sensitive and untrimmed, so "n" or "P " is
                // rejected.
                if (string.IsNullOrWhiteSpace(tcPoaflag) || (tcPoaflag != "N" && tcPoaflag != "P"))
                {
                    loldclasslibrary.gcErrormessage = "Error - Cannot Figure Out PoA Flag. Contact PELTALOR";

                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    

                    return null;
                }


                // For N, the union takes its column names from the first SELECT, so the result has
                // TYPE, QUANTITY and SLIPNO columns. The P form aliases them to TRCODE, BALANCE
                // and TRINO, so callers see different column names for each flag.
                if (tcPoaflag == "N")
                {
                    // FILENAME here uses the database server's sysdate, while the
                    // AFFECTEDTRANSACTIONS half builds it from each row's TRANSFERDATE, so one
                    // result can carry several file names.
                    lcSql = "SELECT 'CINERL_'||to_char(sysdate,'ddmmyyyy')||'_CORPTO.TXT' FILENAME, ACTIVATEFLAG,TYPE,ISIN,QUANTITY,SLIPNO " + Environment.NewLine;

                    lcSql = lcSql + "FROM TRANSACTIONS " + Environment.NewLine;

                    lcSql = lcSql + "WHERE ACTIVATEFLAG = '*' " + Environment.NewLine;

                    lcSql = lcSql + "AND COMPANYCODE = :pClientcode" + Environment.NewLine;

                    lcSql = lcSql + "AND FIRMNUMBER = :pFirmnumber" + Environment.NewLine;
                    lcSql = lcSql + "AND DPID = :pClientdpid" + Environment.NewLine;
                    // tcCommand is inserted after the demat code test in both halves of the union,
                    // so the same subbroker placeholders appear twice and bind to the same values.
                    lcSql = lcSql + "AND CLIENTDPCODE = :pClientdpcode" + Environment.NewLine + tcCommand;
                    lcSql = lcSql + "AND TRANSACTIONDATE = :pTransactiondate" + Environment.NewLine;
                    

                    // UNION ALL keeps duplicate rows from both tables instead of removing them.
                    lcSql = lcSql + "UNION ALL " + Environment.NewLine;

                    lcSql = lcSql + "SELECT 'CINERL_TRANSFERDATE-'||to_char(TRANSFERDATE,'ddmmyyyy')||'.TXT' FILENAME, " + Environment.NewLine;
                    lcSql = lcSql + "ACTIVATEFLAG,TRCODE,ISIN,BALANCE,TRINO " + Environment.NewLine;
                    lcSql = lcSql + "FROM AFFECTEDTRANSACTIONS " + Environment.NewLine;
                    
                    lcSql = lcSql + "WHERE ACTIVATEFLAG = '*' " + Environment.NewLine;

                    lcSql = lcSql + "AND COMPANYCODE = :pClientcode" + Environment.NewLine;

                    lcSql = lcSql + "AND FIRMNUMBER = :pFirmnumber" + Environment.NewLine;
                    lcSql = lcSql + "AND DPID = :pClientdpid" + Environment.NewLine;
                    lcSql = lcSql + "AND CLIENTDPCODE = :pClientdpcode" + Environment.NewLine + tcCommand;
                    lcSql = lcSql + "AND TRANSACTIONDATE = :pTransactiondate" + Environment.NewLine;
                }
                else
                {
                    // Uses the same filters as the N form; only the file name suffix and the
                    // column aliases differ.
                    lcSql = "SELECT 'CINERL_'||to_char(sysdate,'ddmmyyyy')||'_CORPTOTPA.TXT' FILENAME, ACTIVATEFLAG,TYPE TRCODE,ISIN,QUANTITY BALANCE,SLIPNO TRINO " + Environment.NewLine;
                    lcSql = lcSql + "FROM TRANSACTIONS " + Environment.NewLine;

                    lcSql = lcSql + "WHERE ACTIVATEFLAG = '*' " + Environment.NewLine;

                    lcSql = lcSql + "AND COMPANYCODE = :pClientcode" + Environment.NewLine;

                    lcSql = lcSql + "AND FIRMNUMBER = :pFirmnumber" + Environment.NewLine;
                    lcSql = lcSql + "AND DPID = :pClientdpid" + Environment.NewLine;
                    lcSql = lcSql + "AND CLIENTDPCODE = :pClientdpcode" + Environment.NewLine + tcCommand;
                    lcSql = lcSql + "AND TRANSACTIONDATE = :pTransactiondate" + Environment.NewLine;
                    

                    lcSql = lcSql + "UNION ALL " + Environment.NewLine;

                    lcSql = lcSql + "SELECT 'CINERL_TRANSFERDATE-'||to_char(TRANSFERDATE,'ddmmyyyy')||'TPA.TXT' FILENAME, " + Environment.NewLine;
                    lcSql = lcSql + "ACTIVATEFLAG,TRCODE,ISIN,BALANCE,TRINO " + Environment.NewLine;
                    lcSql = lcSql + "FROM AFFECTEDTRANSACTIONS " + Environment.NewLine;
                    
                    lcSql = lcSql + "WHERE ACTIVATEFLAG = '*' " + Environment.NewLine;

                    lcSql = lcSql + "AND COMPANYCODE = :pClientcode" + Environment.NewLine;

                    lcSql = lcSql + "AND FIRMNUMBER = :pFirmnumber" + Environment.NewLine;
                    lcSql = lcSql + "AND DPID = :pClientdpid" + Environment.NewLine;
                    lcSql = lcSql + "AND CLIENTDPCODE = :pClientdpcode" + Environment.NewLine + tcCommand;
                    lcSql = lcSql + "AND TRANSACTIONDATE = :pTransactiondate" + Environment.NewLine;
                    
                }
                
                OracleCommand loCommand = new OracleCommand(lcSql, loldclasslibrary.gcConn);
                // ODP.NET binds by position by default. Binding by name is needed because each
                // placeholder occurs in both halves of the union and the parameters are added in a
                // different order from their use.
                loCommand.BindByName = true;
                loCommand.Parameters.Add("pClientcode", OracleDbType.Varchar2).Value = tcClientcode;
                // A null firm number binds as DBNull, and FIRMNUMBER = NULL matches no row, so the
                // call ends with "No Data Returned".
                loCommand.Parameters.Add("pFirmnumber", OracleDbType.Varchar2).Value = (object)loldclasslibrary.gcFirmnumber ?? DBNull.Value;
                loCommand.Parameters.Add("pClientdpid", OracleDbType.Varchar2).Value = tcClientdpid;
                loCommand.Parameters.Add("pClientdpcode", OracleDbType.Varchar2).Value = tcClientdpcode;
                // Date drops the time part, so the equality test matches stored values at midnight
                // of that day.
                loCommand.Parameters.Add("pTransactiondate", OracleDbType.Date).Value = tdTransactiondate.Date;
                for (int lnSub = 0; lnSub < loSubbrokers.Count; lnSub++)
                {
                    loCommand.Parameters.Add("pSubbroker" + lnSub, OracleDbType.Varchar2).Value = loSubbrokers[lnSub];
                }
                                
                // The adapter is stored on the shared library object, replacing any adapter set
                // there earlier.
                loldclasslibrary.moDataadapter = new OracleDataAdapter(loCommand);

                Int32 iRows;
                iRows = loldclasslibrary.moDataadapter.Fill(lotmp);



                // Zero rows turns into a null return, so callers never get an empty table back.
                if (lotmp.Rows.Count == 0)
                {
                    loldclasslibrary.gcErrormessage = "No Data Returned";
                  
                    if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }

                    return null;
                }







                // On success gcErrormessage keeps whatever value it had before the call, unlike
                // ApdetailsExport, which sets it to Success.
                if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loldclasslibrary.gcConn.Close();
                }
                
              
                return lotmp;               
                    
                  
            }
            catch (Exception err_msg)
            {
                Int32 lnError = 0;

                // Uses the same line-number extraction as ApdetailsExport; the value is 0 when the
                // trace has no line information.
                if (System.Text.RegularExpressions.Regex.IsMatch(err_msg.StackTrace, "line") == true)
                    if (System.Text.RegularExpressions.Regex.Match(err_msg.StackTrace, "line").Index > 0) 
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(err_msg.StackTrace, "line (\\d+)").Groups[1].Value, out lnError);

                loldclasslibrary.gcErrormessage = "##!! " + err_msg.Message + "" + Environment.NewLine
                                                          + "METHOD          :" + MethodBase.GetCurrentMethod().Name + Environment.NewLine
                                                          + "LINE            :" + lnError;

                // The method name comes from reflection, and the error file name is passed empty.
                loldclasslibrary.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err_msg.StackTrace, loldclasslibrary.gcErrormessage, loldclasslibrary.gcFirmnumber, loldclasslibrary.gcUserid,"");

             
                if (loldclasslibrary.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loldclasslibrary.gcConn.Close();
                }

                return null;
            }


        }
    }
}
