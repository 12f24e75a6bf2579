/*
 * Reads payment-on-account rows from an XML file into a DataTable, checks every amount against a
 * balance column, and writes all rows to STKPO with one array-bound Oracle insert inside a
 * transaction. The shared loldclasslibrary object supplies the open connection, firm number and
 * user details, and receives any error message. Any rejection or exception sets gcErrormessage,
 * rolls back the transaction if one was started, closes the connection and returns false. The
 * caller must open the connection before calling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Oracle.ManagedDataAccess.Client;


namespace Poatoobligation
{
    public partial class poainstructions
    {
        /// <summary>
        /// Returns true after a commit and leaves the connection open; failure paths close the
        /// connection, so a caller retrying must reopen it first.
        /// </summary>
        public bool setPoastkupdate(string tcPoaxmlfile, Velmera.ldclasslibrary loldclasslibrary, DateTime tdPoadate, int tnCalledfrom)
        {
            string lcErrortext = String.Empty;


            OracleCommand lcCmd;
            OracleTransaction lcTrans = null;

            // Created before the try block, so an exception from CreateCommand goes to the caller
            // instead of the logging catch below.
            lcCmd = loldclasslibrary.gcConn.CreateCommand();
            try
            {
                // Nothing is open to close here, so this path returns without touching the
                // connection.
                if (loldclasslibrary.gcConn.State != ConnectionState.Open)
                {
                    loldclasslibrary.gcErrormessage = "Database connection is not open.";
                    return false;
                }
                // The check applies only on a 64-bit OS: a 32-bit process there is rejected, while
                // any process on a 32-bit OS continues.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!(Environment.Is64BitProcess))
                    {
                        loldclasslibrary.gcErrormessage = "Please run the 64-bit version of this program.";
                        if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                        {
                            loldclasslibrary.gcConn.Close();
                        }
                        return false;
                    }
                }
                string lcXmlfile = tcPoaxmlfile;
                // The path is checked before parsing so a missing file gives a readable message
                // rather than an exception from XmlReader.Create.
                if (!(File.Exists(lcXmlfile)))
                {
                    loldclasslibrary.gcErrormessage = "!!FATAL_ERROR!! Attempt to access POA XML file failed: "
                        + tcPoaxmlfile.Trim() + ". Please check the network connection and computer name.";
                    if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return false;
                }

                DataTable loPoadata = new DataTable();
                //read XML
                XmlReadMode readMode;
                // DTDs are prohibited and no resolver is set, so the file cannot pull in external
                // entities; column names come from the XML elements, and a row lacking POAAMT or
                // another read column throws and is handled by the catch.
                using (XmlReader loXmlreader = XmlReader.Create(tcPoaxmlfile, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    readMode = loPoadata.ReadXml(loXmlreader);
                }
                bool llrecords = false;

                lcCmd.CommandType = CommandType.Text;
                // The transaction starts before validation, so each rejection below rolls it back
                // even though nothing has been written yet.
                lcTrans = loldclasslibrary.gcConn.BeginTransaction();
                lcCmd.Transaction = lcTrans;

                // Parallel lists: index i in each belongs to XML row i, and all must have equal
                // length because ArrayBindCount is taken from lcStkNumList.
                List<string> lcStkNumList = new List<string>();
                List<string> lcStkQualifierList = new List<string>();
                List<string> lcAcctList = new List<string>();
                List<string> lcLocncodeList = new List<string>();
                List<double> lnPoaamtList = new List<double>();

                for (int i = 0; i <= loPoadata.Rows.Count - 1; i++)
                {
                    if (Convert.ToDouble(loPoadata.Rows[i]["POAAMT"]) < 0)
                    {
                        loldclasslibrary.gcErrormessage = "Amount can not be negative";
                        lcTrans.Rollback();
                        if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                        {
                            loldclasslibrary.gcConn.Close();
                        }
                        return false;

                    }

                    // Case 1 compares with the absolute SAREM value: with SAREM of -120, an amount
                    // of 100 passes and 130 fails; an amount equal to the balance passes.
                    if (tnCalledfrom == 1) //Unpaid Sales
                    {
                        if (Convert.ToDouble(loPoadata.Rows[i]["POAAMT"]) > Math.Abs(Convert.ToDouble(loPoadata.Rows[i]["SAREM"])))
                        {
                            loldclasslibrary.gcErrormessage = "Amount can not be more than remaining balance";
                            lcTrans.Rollback();
                            if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                            {
                                loldclasslibrary.gcConn.Close();
                            }
                            return false;
                        }
                    }
                    else if (Convert.ToDouble(loPoadata.Rows[i]["POAAMT"]) > Convert.ToDouble(loPoadata.Rows[i]["INV_BALANCE"]))
                    {
                        loldclasslibrary.gcErrormessage = "Amount can not be more than life to date debit balance";
                        lcTrans.Rollback();
                        if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                        {
                            loldclasslibrary.gcConn.Close();
                        }
                        return false;
                    }

                    llrecords = true;
                    lcStkNumList.Add(Convert.ToString(loPoadata.Rows[i]["STK_NUM"]));
                    lcStkQualifierList.Add(Convert.ToString(loPoadata.Rows[i]["STK_QUALIFIER"]));
                    lcAcctList.Add(Convert.ToString(loPoadata.Rows[i]["ACCT"]));
                    lcLocncodeList.Add(Convert.ToString(loPoadata.Rows[i]["LOCNCODE"]));
                    lnPoaamtList.Add(Convert.ToDouble(loPoadata.Rows[i]["POAAMT"]));
                }

                // An empty file leaves this false, so no insert runs; the transaction is rolled
                // back and the method still returns true.
                if (llrecords == true)
                {

                    // POANUM takes the next sequence value for each inserted row, while POASEQ,
                    // STATUS and POASEQM get fixed zeros.
                    lcCmd.CommandText = @"INSERT INTO STKPO (POANUM, POASEQ, POASEQM,  STATUS, STK_NUM, STK_QUALIFIER, POADATE, POAAMT, ";
                    lcCmd.CommandText += @" UNIQUEID, XGROUP, ACCT, LOCNCODE) VALUES (FILEPOA_STKPO_POANUM.NEXTVAL, 0, '0', 0, :Stk_num, ";
                    lcCmd.CommandText += @" :Stk_qualifier, :poadate, :poaamt, :uniqueid, :firmnumber, :acct, :locncode)";
                    lcCmd.CommandType = CommandType.Text;

                    // BindByName matches parameters to placeholders by name, so the Add order
                    // below does not matter; ArrayBindCount makes one ExecuteNonQuery insert N
                    // rows, and every array must hold N elements.
                    lcCmd.BindByName = true;
                    lcCmd.ArrayBindCount = lcStkNumList.Count();

                    OracleParameter poaamtPara = new OracleParameter(":poaamt", OracleDbType.Double);
                    OracleParameter stknumPara = new OracleParameter(":Stk_num", OracleDbType.Char, 10);
                    OracleParameter stkQualPara = new OracleParameter(":Stk_qualifier", OracleDbType.Char, 10);
                    OracleParameter acctPara = new OracleParameter(":acct", OracleDbType.Char, 10);
                    OracleParameter locncodePara = new OracleParameter(":locncode", OracleDbType.Char, 10);
                    OracleParameter uniqueidPara = new OracleParameter(":uniqueid", OracleDbType.Double);
                    OracleParameter firmnumberPara = new OracleParameter(":firmnumber", OracleDbType.Varchar2);
                    OracleParameter poadatePara = new OracleParameter(":poadate", OracleDbType.Date);

                    poaamtPara.Value = lnPoaamtList.ToArray();
                    stknumPara.Value = lcStkNumList.ToArray();
                    stkQualPara.Value = lcStkQualifierList.ToArray();
                    acctPara.Value = lcAcctList.ToArray();
                    locncodePara.Value = lcLocncodeList.ToArray();
                    uniqueidPara.Value = lnPoaamtList.ToArray();
                    // Firm number and date are the same for every row, so they are repeated to the
                    // bind count: three rows give three copies of each.
                    firmnumberPara.Value = Enumerable.Repeat(Convert.ToString(loldclasslibrary.gcFirmnumber), lcStkNumList.Count).ToArray();
                    poadatePara.Value = Enumerable.Repeat(tdPoadate, lcStkNumList.Count).ToArray();
                    lcCmd.Parameters.Add(poaamtPara);
                    lcCmd.Parameters.Add(stknumPara);
                    lcCmd.Parameters.Add(stkQualPara);
                    lcCmd.Parameters.Add(acctPara);
                    lcCmd.Parameters.Add(locncodePara);
                    lcCmd.Parameters.Add(uniqueidPara);
                    lcCmd.Parameters.Add(firmnumberPara);
                    lcCmd.Parameters.Add(poadatePara);

                    // All rows go in one round trip; if any row fails, Oracle throws, Commit is
                    // skipped and the catch rolls back.
                    int rows = lcCmd.ExecuteNonQuery();
                    lcTrans.Commit();
                }
                else
                {
                    lcTrans.Rollback();
                }

                return true;
            }
            catch (Exception loerror)
            {

                int loErrorRow = 0;
                Match loMatch;
                string lcErrorFilename = "Poainstructions.cs";
                // Looks for a hard-coded file name in the stack trace to report a line number;
                // when it is absent the line number stays 0.
                if (Regex.IsMatch(loerror.StackTrace, lcErrorFilename)) //check stacktrace to find line# that contains file name
                {
                    loMatch = Regex.Match(loerror.StackTrace, lcErrorFilename);
                    if (loMatch.Index > 0)
                    {
                        // Parses everything after the file name plus six characters as the line
                        // number; if the trailing text is not a bare integer, the line number is
                        // left as 0.
                        int.TryParse(loerror.StackTrace.Substring(loerror.StackTrace.IndexOf(lcErrorFilename, 0) + 6), out loErrorRow); //need to +6 to exclude " line "
                    }
                }
                // The message joins the exception text, the method name and the parsed line
                // number, and is also passed to the error log below.
                loldclasslibrary.gcErrormessage = "!!Error!!" + loerror.Message + Environment.NewLine + "Program found in:"
                                                                    + MethodBase.GetCurrentMethod().Name + " at line# " + loErrorRow;

                // lcTrans is still null when the failure happens before BeginTransaction, such as
                // an unreadable XML file, so the rollback is guarded.
                if (lcTrans != null)
                {
                    lcTrans.Rollback();
                }
                if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                {
                    loldclasslibrary.gcConn.Close();
                }
                // The user id and login IP address are concatenated into one argument for the log
                // entry.
                loldclasslibrary.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loerror.StackTrace, loldclasslibrary.gcErrormessage,
                loldclasslibrary.gcFirmnumber, loldclasslibrary.gcUserid + loldclasslibrary.gcLoginipaddress, lcErrortext);
                return false;
            }
        }
    }
}
