/*
 * Reads obligation rows from an XML file into a DataTable and applies them to OBLIGATION_T as one
 * array-bound Oracle UPDATE inside a single transaction. Option 1 closes each matching obligation.
 * Option 2 adds the liquidated quantity and closes a row only when it was fully liquidated. Every
 * failure returns false with gcErrormessage set. Unexpected exceptions also roll back, close the
 * connection and write to the error log.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Velmera;
using System.Net.Mail;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess;

namespace Poatoobligation
{
    public partial class poainstructions
    {

        /// <summary>
        /// tdPoadate is written into N_CTLASTDATE. tnOptionselected chooses the statement: 1 closes
        /// matching obligations, 2 records liquidation. Returns true after a commit, or when the
        /// file holds no rows.
        /// </summary>
        public Boolean setOFSstatusupdate(String tcPoaxmlfile, ldclasslibrary loldclasslibrary, DateTime tdPoadate, int tnOptionselected)
        {
            // Never assigned in this method; it is passed only to the error log.
            String strMessageid = string.Empty;
            // Created before the try so that the same command can later be enlisted in the
            // transaction.
            OracleCommand loraCommand = loldclasslibrary.gcConn.CreateCommand();
            OracleTransaction oraTransaction = null;

            try
            {
                // This early return leaves the connection as it is, unlike the later checks, which
                // close it before returning false.
                if (loldclasslibrary.gcConn.State != ConnectionState.Open)
                {
                    loldclasslibrary.gcErrormessage = "Connection is not open";
                    return false;
                }
                //Checking the system architecture.
                if (Environment.Is64BitOperatingSystem.Equals(true))
                {
                    //Checking for the compatibility of the OS and Application platform
                    if (Environment.Is64BitProcess.Equals(false))
                    {
                        // A 32-bit process on a 64-bit OS is rejected before any database work,
                        // and the connection is closed.
                        loldclasslibrary.gcErrormessage = "Incompatibility between Operating system and Application";
                        if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                        {
                            loldclasslibrary.gcConn.Close();
                        }
                        return false;
                    }
                }
                //Check if the File passed in the xml format is present 
                if (File.Exists(tcPoaxmlfile) == false)
                {
                    loldclasslibrary.gcErrormessage = "The xml file with name : \" " + tcPoaxmlfile.Trim() + "\" is not found";
                    if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                    {
                        loldclasslibrary.gcConn.Close();
                    }
                    return false;
                }
                DataTable loldtPoa;
                loldtPoa = new DataTable();
                // The XML columns must carry the names read in the loop below; a missing column
                // throws there and is handled by the catch block.
                loldtPoa.ReadXml(tcPoaxmlfile);
                bool lbTablerowsexist = false;
                loraCommand.CommandType = CommandType.Text;
                // The transaction starts only after all validation, so the early returns above
                // have nothing to roll back.
                oraTransaction = loldclasslibrary.gcConn.BeginTransaction();
                loraCommand.Transaction = oraTransaction;
                List<String> lorefinsno = new List<String>();
                // These lists run in parallel: index i in each list describes the same XML row,
                // and together they become the bind arrays.
                List<String> lofirmnumber = new List<String>();
                List<String> lofolionumber = new List<String>();
                List<String> lotradedate = new List<String>();
                List<String> lotradeseqno = new List<String>();
                List<String> lotrantype = new List<String>();
                List<double> lnliquidateamt = new List<double>();
                List<String> legionprocessflg = new List<String>();

                for (int i = 0; i <= loldtPoa.Rows.Count - 1; i++)
                {
                    lofirmnumber.Add(Convert.ToString(loldtPoa.Rows[i]["F_FIRMNUMBER"]));
                    lofolionumber.Add(Convert.ToString(loldtPoa.Rows[i]["C_INSTRUMENTID"]));
                    lotrantype.Add(Convert.ToString(loldtPoa.Rows[i]["C_BUYSELLFLAG"]));
                    lotradedate.Add(Convert.ToString(loldtPoa.Rows[i]["X_TRADEDATE"]));
                    lotradeseqno.Add(Convert.ToString(loldtPoa.Rows[i]["C_TRADESEQUENCENO"]));
                    // Option 2 derives a flag from C_LIQUIDATEQTY and N_SELLQTY. For example, 100
                    // of 100 gives "Y" and 40 of 100 gives "P". 0 of 100 and 120 of 100 both give
                    // "". Because 0 equals 0, two zero quantities give "Y".
                    if (tnOptionselected == 2)
                    {
                        lnliquidateamt.Add(Convert.ToDouble(loldtPoa.Rows[i]["C_LIQUIDATEQTY"]));
                        if (Convert.ToDouble(loldtPoa.Rows[i]["C_LIQUIDATEQTY"]) == Convert.ToDouble(loldtPoa.Rows[i]["N_SELLQTY"]))
                        {
                            legionprocessflg.Add("Y");
                        }
                        else if (Convert.ToDouble(loldtPoa.Rows[i]["C_LIQUIDATEQTY"]) < Convert.ToDouble(loldtPoa.Rows[i]["N_SELLQTY"]))
                        {
                            if ((Convert.ToDouble(loldtPoa.Rows[i]["C_LIQUIDATEQTY"]) != 0) && (Convert.ToDouble(loldtPoa.Rows[i]["N_SELLQTY"]) != 0))
                            {
                                legionprocessflg.Add("P");
                            }
                            else
                            {
                                legionprocessflg.Add("");
                            }
                        }
                        else
                        {
                            legionprocessflg.Add("");
                        }
                    }
                    // Set by any row, so an empty table goes to the rollback branch.
                    lbTablerowsexist = true;
                }
                if (lbTablerowsexist == true)
                {
                    // Option 1 closes matching obligations without touching the liquidated
                    // quantity.
                    if (tnOptionselected == 1)
                    {
                        loraCommand.CommandText = "UPDATE OBLIGATION_T SET C_LTP=0 , C_EXPIREINDICATOR='C' ,C_EXPIRESOURCE='0' , ";
                        // The firm number and date are concatenated into the SQL text. The date's
                        // yyyyMMdd format must match the YYYYMMDD mask given to to_date.
                        loraCommand.CommandText = loraCommand.CommandText + "V_CTBY='" + loldclasslibrary.gcFirmnumber + "',";
                        loraCommand.CommandText += "C_CTBY='BATCH' ,";
                        loraCommand.CommandText += "N_CTLASTDATE=";
                        loraCommand.CommandText = loraCommand.CommandText + "to_date('" + tdPoadate.ToString("yyyyMMdd") + "','YYYYMMDD') ";
                        loraCommand.CommandText += " WHERE F_FIRMNUMBER=:F_FIRMNUMBER AND C_INSTRUMENTID=:C_INSTRUMENTID ";
                        loraCommand.CommandText += " AND X_TRADEDATE=:X_TRADEDATE AND N_TRADENUMBER=:C_TRADESEQUENCENO ";
                        loraCommand.CommandText += " AND C_BUYSELLFLAG=:C_BUYSELLFLAG ";
                    }
                    else
                    {
                        // NVL treats a null N_LIQUIDATEQTY as 0 before adding this row's quantity.
                        // DECODE sets the indicator to 'C' only for flag "Y". Flags "P" and ""
                        // keep the current C_EXPIREINDICATOR.
                        loraCommand.CommandText = "UPDATE OBLIGATION_T SET N_LIQUIDATEQTY=NVL(N_LIQUIDATEQTY,0)+:C_LIQUIDATEQTY1 , ";
                        loraCommand.CommandText += "C_EXPIREINDICATOR=DECODE(:C_LIQUIDATEINDICATOR1,'Y','C',C_EXPIREINDICATOR),";
                        loraCommand.CommandText = loraCommand.CommandText + "V_CTBY='" + loldclasslibrary.gcFirmnumber + "',";
                        loraCommand.CommandText += "C_CTBY='BATCH' ,";
                        loraCommand.CommandText += "N_CTLASTDATE=";
                        loraCommand.CommandText = loraCommand.CommandText + "to_date('" + tdPoadate.ToString("yyyyMMdd") + "','YYYYMMDD') ";
                        loraCommand.CommandText += " WHERE F_FIRMNUMBER=:F_FIRMNUMBER AND C_INSTRUMENTID=:C_INSTRUMENTID ";
                        loraCommand.CommandText += " AND X_TRADEDATE=:X_TRADEDATE AND N_TRADENUMBER=:C_TRADESEQUENCENO ";
                        loraCommand.CommandText += " AND C_BUYSELLFLAG=:C_BUYSELLFLAG ";
                    }
                    loraCommand.CommandType = CommandType.Text;
                    // With binding by name, the order of Parameters.Add does not matter, even
                    // though the option 2 parameters are added first.
                    loraCommand.BindByName = true;
                    // Every added parameter's value is an array of this length. A single
                    // ExecuteNonQuery then runs the statement once per XML row.
                    loraCommand.ArrayBindCount = lofirmnumber.Count();
                    // The size in each constructor caps the character length bound for that
                    // column.
                    var lcF_FIRMNUMBER = new OracleParameter("F_FIRMNUMBER", OracleDbType.Char, 10);
                    var lcC_INSTRUMENTID = new OracleParameter("C_INSTRUMENTID", OracleDbType.Char, 10);
                    var lcX_TRADEDATE = new OracleParameter("X_TRADEDATE", OracleDbType.Char, 10);
                    var lcC_TRADESEQUENCENO = new OracleParameter("C_TRADESEQUENCENO", OracleDbType.Char, 10);
                    var lcC_BUYSELLFLAG = new OracleParameter("C_BUYSELLFLAG", OracleDbType.Char, 12);
                    var lnC_LIQUIDATEQTY = new OracleParameter("C_LIQUIDATEQTY1", OracleDbType.Double);
                    var lcC_LIQUIDATEINDICATOR = new OracleParameter("C_LIQUIDATEINDICATOR1", OracleDbType.Char, 15);
                    lcF_FIRMNUMBER.Value = lofirmnumber.ToArray();
                    lcC_INSTRUMENTID.Value = lofolionumber.ToArray();
                    lcX_TRADEDATE.Value = lotradedate.ToArray();
                    lcC_TRADESEQUENCENO.Value = lotradeseqno.ToArray();
                    lcC_BUYSELLFLAG.Value = lotrantype.ToArray();
                    // For option 1 these two arrays are empty, but those parameters are never
                    // added to the command.
                    lnC_LIQUIDATEQTY.Value = lnliquidateamt.ToArray();
                    lcC_LIQUIDATEINDICATOR.Value = legionprocessflg.ToArray();
                    if (tnOptionselected == 2)
                    {
                        loraCommand.Parameters.Add(lcC_LIQUIDATEINDICATOR);
                        loraCommand.Parameters.Add(lnC_LIQUIDATEQTY);
                    }
                    loraCommand.Parameters.Add(lcF_FIRMNUMBER);
                    loraCommand.Parameters.Add(lcC_INSTRUMENTID);
                    loraCommand.Parameters.Add(lcX_TRADEDATE);
                    loraCommand.Parameters.Add(lcC_TRADESEQUENCENO);
                    loraCommand.Parameters.Add(lcC_BUYSELLFLAG);
                    // A row that matches no obligation updates nothing and raises no error; the
                    // commit still follows.
                    Int32 Result = loraCommand.ExecuteNonQuery();
                    oraTransaction.Commit();
                }
                else
                {
                    // The empty transaction is released, and the method still returns true.
                    oraTransaction.Rollback();
                }
                return true;
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line\b"))
                {
                    if (Regex.Match(ex.StackTrace, @":line\b").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value);
                    }
                }
                // The message combines the exception text with this method's name and the
                // extracted line number.
                loldclasslibrary.gcErrormessage = "Internal error : " + ex.Message + Environment.NewLine
                    + "[In Procedure : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " , Line :" + lnLinenumber + "]";
                // The transaction is null when the exception happened before BeginTransaction, for
                // example while reading the XML.
                if (oraTransaction != null)
                {
                    oraTransaction.Rollback();
                }
                if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                {
                    loldclasslibrary.gcConn.Close();
                }
                // The log entry appends the login IP address directly to the user id, with no
                // separator.
                loldclasslibrary.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loldclasslibrary.gcErrormessage, loldclasslibrary.gcFirmnumber, loldclasslibrary.gcUserid + loldclasslibrary.gcLoginipaddress, strMessageid);
                return false;
            }
        }
    }
}
