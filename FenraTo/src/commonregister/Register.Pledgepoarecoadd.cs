/*
 * Loads pledge ledger lines from an XML upload file and writes them to the Oracle transaction
 * register for the current firm and the given transaction date, then copies that day's fi_trans
 * rows into fi_tran_hist. Pledgepoarecoadd first checks that the shared connection in loVelmera is
 * open, that the process is 64-bit on a 64-bit OS, that setup parameters load with an "OK" status,
 * and that the file exists. Rows with a nonzero amount are gathered into parallel lists and sent
 * in one array-bound insert. Both inserts run in one transaction, and the method reports success
 * as a Boolean with details left in loVelmera.gcErrormessage.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Collections.Generic; 
using System.Diagnostics; 
using System.Text.RegularExpressions; 
using Oracle.ManagedDataAccess.Client;
using Microsoft.VisualBasic;


namespace commonregister
{
    public partial class Register
    {
        /// <summary>
        /// Returns true after commit; on any failure returns false with gcErrormessage set. On most
        /// exit paths it closes the loVelmera connection, so callers must reopen it before the next
        /// call.
        /// </summary>
        public Boolean Pledgepoarecoadd(Velmera.ldclasslibrary loVelmera , string tcInstructionxmlfile, DateTime tdTransactiondate)
        {
            // Holds the SQL text last built, which the catch block passes to the error log; it is
            // still empty if a failure comes before the first statement is built.
            String lcInserttaketransactionregister = "";
            var loConnection = loVelmera.gcConn;
            var loCommand = loVelmera.gcConn.CreateCommand();
            // Stays null until the inserts start, which the catch block uses to decide whether a
            // rollback is needed.
            OracleTransaction loTransaction = null;
            System.Data.DataTable dt = new DataTable(); 
                    
            try
            {
                // A closed connection returns at once with the message "1" and skips the close
                // steps below.
                if (loConnection.State != System.Data.ConnectionState.Open) 
                {
                    loVelmera.gcErrormessage = Convert.ToString(1); 
                    return false;
                }

                #region setup application parameters
                // Only a 32-bit process on a 64-bit OS is rejected here; 32-bit processes on
                // 32-bit systems and 64-bit processes pass.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "This System Has Been Updated to a New Version.  Please Close Any Instance of This System That Is Running In Your Desktop Taskbar and Also To The Right Of Your Taskbar,  Close All Open Windows and Restart.  If You Receive This Message a Second Time, Please Notify Dana.";

                        if (loConnection.State == System.Data.ConnectionState.Open) 
                        {      
                            loConnection.Close();
                        }
                        return false; 
                    }
                }

                System.Data.DataTable dtSetupparameters = new System.Data.DataTable();

                // The result table is not read below; the call is judged only by whether
                // gcErrormessage starts with "OK" afterwards.
                dtSetupparameters = loVelmera.getsetupparameters(1, 1);
                // A message shorter than two characters makes Substring throw, which lands in the
                // catch block instead of this branch.
                if (loVelmera.gcErrormessage.Substring(0,2) != "OK")
                {
                    if (loConnection.State == System.Data.ConnectionState.Open) 
                    {      
                        loConnection.Close();
                    }
                    return false; 
                }
                #endregion


                if(!System.IO.File.Exists(tcInstructionxmlfile))
                {
                    loVelmera.gcErrormessage = "Could Not Find Your Upload File In The Web Server. Please Re-upload The File Using the File Upload Button"; 
                    if (loConnection.State == System.Data.ConnectionState.Open) 
                    {      
                        loConnection.Close();
                    }
                    return false; 
                }


                // Column names used below (APP, LENDER, RGORPO, TRANSID, TRANSRECORDID,
                // DEBITAMOUNT, CREDITAMOUNT) must exist in the loaded table, otherwise the row
                // indexer throws and the catch block handles it.
                dt.ReadXml(tcInstructionxmlfile);


                var loTransactionregisterresult = new List<long>();
                var loTransregtransidget = new List<Int64>();
                #region pledge insertions
                
                // These seven lists are parallel: index i in each holds the values from the same
                // kept XML row, which the array bind below relies on.
                var app = new List<String>();
                var lender = new List<String>();
                var rgorpo = new List<String>();
                var transid = new List<String>();
                var transrecordid = new List<String>();
                var debitamount = new List<Double>();
                var creditamount = new List<Double>();

                for (Int32 lnCtr = 0; lnCtr <= dt.Rows.Count - 1; lnCtr++)
                { 
                        if (Convert.ToDouble(dt.Rows[lnCtr]["DEBITAMOUNT"]) != 0 || 
                            Convert.ToDouble(dt.Rows[lnCtr]["CREDITAMOUNT"]) != 0 ) 
                        {
                            app.Add(Convert.ToString(dt.Rows[lnCtr]["APP"]));
                            lender.Add(Convert.ToString(dt.Rows[lnCtr]["LENDER"]));
                            rgorpo.Add(Convert.ToString(dt.Rows[lnCtr]["RGORPO"]));
                            transid.Add(Convert.ToString(dt.Rows[lnCtr]["TRANSID"]));
                            transrecordid.Add(Convert.ToString(dt.Rows[lnCtr]["TRANSRECORDID"]));
                            debitamount.Add(Convert.ToDouble(dt.Rows[lnCtr]["DEBITAMOUNT"]));
                            creditamount.Add(Convert.ToDouble(dt.Rows[lnCtr]["CREDITAMOUNT"]));
                            
                        }
                    }
                                  
                 
                // The transaction begins only after all file reading, so a bad file never opens
                // one.
                loTransaction = loVelmera.gcConn.BeginTransaction();
                loCommand.Transaction = loTransaction;
                
                // Each parameter name matches a :name placeholder in the insert text; values are
                // assigned later as arrays, one element per row.
                var app_arr = new OracleParameter("app", OracleDbType.Char);
                var lender_arr = new OracleParameter("lender", OracleDbType.Char);
                var transid_arr = new OracleParameter("transid", OracleDbType.Char);
                var transrecordid_arr = new OracleParameter("transrecordid", OracleDbType.Char);
                var rgorpo_arr = new OracleParameter("rgorpo", OracleDbType.Char);
                var debitamount_arr = new OracleParameter("debitamount", OracleDbType.Double);
                var creditamount_arr = new OracleParameter("creditamount", OracleDbType.Double);


                // With no kept rows neither insert runs, and the empty transaction is still
                // committed below.
                if(app.Count>0)
                {
                    // Single quotes are doubled so the firm number can sit inside a quoted SQL
                    // literal, e.g. O'Neil becomes O''Neil.
                    string lcFirmnumber = ("" + loVelmera.gcFirmnumber).Replace("'", "''");

                    // The VALUES list lines up with the 20 named columns: fixed values fill
                    // TRANSACTIONRECORDID ('0'), BALANCE (0) and LEGACYRECORD ('2'), nulls fill
                    // TRANSCODE and CLAIMNO through REFERENCENUMBER, and bound arrays fill the
                    // rest.
                    lcInserttaketransactionregister = "  insert into transactionregister (FILE_NUMBER, TRANSACTION_ID, TRANSACTIONRECORDID, TRANSACTION_DATE, APP, LENDER, RGORPO, TRANSCODE, DEBITAMOUNT, CREDITAMOUNT, BALANCE, CLAIMNO, DOCTYPE, ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  DOCNUMBER, PAYORPOZ, SSN, REFERENCENUMBER, LEGACYRECORD, TRANSID, TRANSRECORDID ) VALUES (" ;
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  '" + lcFirmnumber + "' , ";
                    // The transid value is cut to its first 20 characters for both TRANSACTION_ID
                    // and TRANSID, e.g. a 25-character id keeps characters 1 to 20. The date uses
                    // the invariant culture so the text always matches the MM/DD/YYYY mask.
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  substr(:transid,1,20) , '0', to_date('" + tdTransactiondate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','MM/DD/YYYY'), " ;
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  :app , :lender, :rgorpo , ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  null, :debitamount, :creditamount, 0, ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  null, null,null,null,null,null,'2' , ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  substr(:transid,1,20), :transrecordid ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  ) ";
                    
                    loCommand.CommandType = CommandType.Text;
                    loCommand.CommandText = lcInserttaketransactionregister;
                    // Binding by name lets the parameters be added in any order and lets :transid
                    // serve both places it appears.
                    loCommand.BindByName = true;
                    // With an array bind count of N, each parameter value must be an N-element
                    // array, and one execution inserts N rows.
                    loCommand.ArrayBindCount = app.Count;


                    loCommand.Parameters.Clear();

                    lender_arr.Value = (lender).ToArray();
                    app_arr.Value = (app).ToArray();
                    transid_arr.Value = (transid).ToArray();
                    transrecordid_arr.Value = (transrecordid).ToArray();
                    rgorpo_arr.Value = (rgorpo).ToArray();
                    debitamount_arr.Value = (debitamount).ToArray();
                    creditamount_arr.Value = (creditamount).ToArray();

                    loCommand.Parameters.Add(creditamount_arr);
                    loCommand.Parameters.Add(debitamount_arr);
                    loCommand.Parameters.Add(app_arr);
                    loCommand.Parameters.Add(lender_arr);
                    loCommand.Parameters.Add(rgorpo_arr);
                    loCommand.Parameters.Add(transid_arr);
                    loCommand.Parameters.Add(transrecordid_arr);

                    // One round trip inserts every kept row; if any row fails, the exception goes
                    // to the catch block and the whole transaction is rolled back.
                    int iRowsUpdated = loCommand.ExecuteNonQuery();

                    #region fi_tran_hist history records

                    lcInserttaketransactionregister = "";
                    // Builds a history copy of fi_trans for the same firm and entry date,
                    // selecting the same columns in the same order as the insert list.
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  INSERT INTO fi_tran_hist (TransactionID ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , Entrytype, Entrydate, ModifyDate, PreDefined, TranCode, RGORPO, Borrower ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , Lender, Amount, TranMemo, SSN, Servicer, Licensee, Dealer ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , Payee, FirmNumber, SysUser, PackageNumber, Bank_Check, Account ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , Doctype, Docnumber, Contracttype ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , remainingbalance, Affidavit, creation_date, payoramend, payorlong ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , cltype, clnumber, fee, allocation ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , AMENDMENT, Address_Line_1, Address_Line_2, City_State_Zip, Assignment_Number, User_Defined_Number, Owner_ID, Location_Code ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , lender_description, other_charges, taxes, denial_reason, recipient ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , RegisterDate, SubmitAgent, SubmitAddress, SubmitReference ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , SpouseFlag, SpouseName, CompanyFlag, sellerpurchaser, VIN, Model_Year, DBAName ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , Make, Model, Color, Vehicle_type, administrator) ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  SELECT distinct TransactionID ";
                    // ModifyDate gets the current timestamp as text, and creation_date gets
                    // today's date with the time dropped by the DD-MON-RR round trip.
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , Entrytype, Entrydate, to_char(systimestamp), PreDefined, TranCode, RGORPO, Borrower , ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  Lender, Amount, TranMemo, SSN, Servicer, Licensee, Dealer ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , Payee, FirmNumber, SysUser, PackageNumber, Bank_Check, Account ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , docType, DocNumber, Contracttype ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , remainingbalance, Affidavit, To_Date(to_char(systimestamp,'DD-MON-RR'),'DD-MON-RR'), payoramend, payorlong ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , cltype, clnumber, fee, allocation ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , AMENDMENT, Address_Line_1, Address_Line_2, City_State_Zip, Assignment_Number, User_Defined_Number, Owner_ID, Location_Code ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , lender_description, other_charges, taxes, denial_reason, recipient ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , RegisterDate, SubmitAgent, SubmitAddress, SubmitReference ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , SpouseFlag, SpouseName, CompanyFlag, sellerpurchaser, VIN, Model_Year, DBAName ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  , Make, Model, Color, Vehicle_type, administrator ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  FROM fi_trans f ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  WHERE f.FileNbr = '" + lcFirmnumber + "' and f.Entrydate = to_date('" + tdTransactiondate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','MM/DD/YYYY') ";
                    // Rows whose thekey is already in fi_tran_hist for this firm and date are
                    // skipped, so running the method twice for one day does not copy a row again.
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "  and thekey not in (select thekey from fi_tran_hist ";
                    lcInserttaketransactionregister = lcInserttaketransactionregister + "                     WHERE FileNbr = '" + lcFirmnumber + "' and Entrydate = to_date('" + tdTransactiondate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','MM/DD/YYYY')) ";

                    // Clearing parameters and resetting the array bind count to 0 makes this plain
                    // statement run once, not once per earlier array element.
                    loCommand.Parameters.Clear();
                    loCommand.ArrayBindCount = 0;
                    ((OracleCommand)loCommand).CommandText = lcInserttaketransactionregister;
                    ((OracleCommand)loCommand).ExecuteNonQuery();


                    #endregion
                    
                }



                #endregion


                // Commit makes the register rows and the history rows permanent together; neither
                // set is saved without the other.
                loTransaction.Commit();

                if (loConnection.State == System.Data.ConnectionState.Open) 
                {      
                    loConnection.Close();
                }

                return true;
            }
            catch (Exception loErr)
            {
                // The line number is the first ":line N" of the stack trace, read when the trace
                // ends with one. It stays 0 when the trace carries no line information.
                var lnLineNumber2 = 0;
                // The existing regex test on the trace end requires a match at a position after
                // the start before the first line number is parsed.
                if (Regex.IsMatch(loErr.StackTrace, @":line (\d+)$"))
                {
                    if (Convert.ToInt32(Regex.Match(loErr.StackTrace, @":line (\d+)$").Index) > 0)
                    {
                        int.TryParse(Regex.Match(loErr.StackTrace, @":line (\d+)").Groups[1].Value, out lnLineNumber2);
                    }
                }
                // The message combines the exception text, the method name and the parsed line
                // number (0 when none was found).
                loVelmera.gcErrormessage =
                      "ERROR CLASS-ERROR MESSAGE: " + loErr.Message + System.Environment.NewLine + "METHOD: " +
                      System.Reflection.MethodBase.GetCurrentMethod().Name + " LINE " + lnLineNumber2;
                // Rollback runs only when a transaction was started and still holds a connection,
                // so a failure before BeginTransaction skips it.
                if (loTransaction != null && (loTransaction.Connection != null)) { loTransaction.Rollback();}


                if (loConnection.State == System.Data.ConnectionState.Open) 
                {      
                    loConnection.Close();
                }
                // The log entry gets the stack trace, the message, the firm number, the user id
                // joined to the login IP address, and the last SQL text built.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loErr.StackTrace,
                                                loVelmera.gcErrormessage, loVelmera.gcFirmnumber,
                                                loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcInserttaketransactionregister);
                return false;
            }
        }

    }
}
