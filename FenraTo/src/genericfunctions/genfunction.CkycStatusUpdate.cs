/*
 * Reads CKYC reference numbers from one or two pipe-delimited files and checks each record against
 * the firm's loan-party PANs. It writes the accepted numbers to three tables and logs rejected
 * records to an error table, all inside one Oracle transaction. With tnSingleFileFormat 1, a
 * single 17-field file carries the PAN and the reference number together. With 0, a two-field file
 * maps each PAN to a key, and that key is joined to an 11-field periodic response file that holds
 * the reference code. Accepted pairs and rejects each go into a pair of parallel lists, and each
 * pair is written with Oracle array binding. It returns "YES" on success, or null after setting
 * gcErrormessage and closing the connection.
 */
#region Namespaces

using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;

using Oracle.ManagedDataAccess.Client;

#endregion

namespace genericfunctions
{
  public partial class genfunction
  {
    //70145 
    public string CkycStatusUpdate(Velmera.ldclasslibrary loVelmera, string tcCkycRefNoFile, string tcPeriodicResponseFile, int tnSingleFileFormat, out DataTable tblerror)
    {
      string lcQuery, lcLine, lcErrorLine;

      lcQuery = string.Empty; lcLine = string.Empty; lcErrorLine = string.Empty;
      // tblerror is assigned first so the out parameter is set on every return path, and callers
      // get an empty table when no record is rejected.
      tblerror = new DataTable();
      DataTable lbTable = new DataTable();
      OracleTransaction transaction = null;
      // One command object serves both array-bound writes further down; it is attached to the
      // transaction only once that transaction begins.
      OracleCommand lcmd = loVelmera.gcConn.CreateCommand();

      try
      {
        // The connection must already be open; the method never opens it, and every failure path
        // closes it before returning null.
        if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
        {
          loVelmera.gcErrormessage = "Lacp1001"; //OOPS! SOME ERROR HAPPENED PLEASE RESTART DISBURSAL"; 
          return (null);
        }

        if (Environment.Is64BitOperatingSystem)
        {
          if (!Environment.Is64BitProcess)//make sure the process is running on 64 BIT environment --already running on 64bit environment as migration done
          {
            loVelmera.gcErrormessage = "Lacp1053";//Serive Stopped Error:Your service is not running in 64-bit mode. Uninstall this version of the execution host and install the version with the platform setting as 64-bit.
            if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
            return (null);
          }
        }

        // File.Exists returns false for a null or empty path, so a blank path is reported here as
        // "not Exists" before the blank test below is reached.
        if (File.Exists(tcCkycRefNoFile) == false)
        {
          loVelmera.gcErrormessage = "Lbpe0002File path" + tcCkycRefNoFile + " not Exists";
          if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
          return (null);
        }

        if (string.IsNullOrWhiteSpace(tcCkycRefNoFile))
        {
          loVelmera.gcErrormessage = "Lbpe0002File path" + tcCkycRefNoFile + "  is empty or null";
          if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
          return (null);
        }

        if (tnSingleFileFormat == 1)
        {
          if (string.IsNullOrWhiteSpace(tcCkycRefNoFile))
          {
            loVelmera.gcErrormessage = "Lbpe0002File path" + tcCkycRefNoFile + "  is empty or null";
            if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
            return (null);
          }
        }

        // The response file is required only in the two-file format; in the single-file format it
        // is read further down only if it happens to exist.
        if (tnSingleFileFormat == 0)
        {

          if (File.Exists(tcPeriodicResponseFile) == false)
          {
            loVelmera.gcErrormessage = "Lbpe0002File path" + tcPeriodicResponseFile + " not Exists";
            if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
            return (null);
          }
          if (string.IsNullOrWhiteSpace(tcPeriodicResponseFile))
          {
            loVelmera.gcErrormessage = "Lbpe0002File path" + tcPeriodicResponseFile + "  is empty or null";
            if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
            return (null);
          }
        }
        lcQuery = string.Empty;
        // Keeps the PAN number of the loan parties, so lookups against this table compare PANs.
        // Rows are limited to the current firm's parties that have a
        // matching PAN record.
        lcQuery = "select distinct ARM_LOAN_APPLICATION_PARTIES.pan_number pan ";
        lcQuery += "from ARM_LOAN_APPLICATION_PARTIES,Arm_Cust_Pan_Dtls where ";
        lcQuery = lcQuery + "Arm_Cust_Pan_Dtls.Firm_No = :FIRM_NO" +
                  " and ARM_LOAN_APPLICATION_PARTIES.firm_no=Arm_Cust_Pan_Dtls.Firm_No " +
                  "and ARM_LOAN_APPLICATION_PARTIES.pan_number= Arm_Cust_Pan_Dtls.Pan_No";

        OracleCommand loSelectCommand = new OracleCommand(lcQuery, loVelmera.gcConn);
        loSelectCommand.Parameters.Add("FIRM_NO", OracleDbType.Char).Value = loVelmera.gcFirmnumber;
        // moDataadapter is a field on loVelmera, and each query in this method replaces it with a
        // new adapter.
        loVelmera.moDataadapter = new OracleDataAdapter(loSelectCommand);
        loVelmera.moDataadapter.Fill(lbTable);

        lcQuery = string.Empty;
        DataTable lcExceptionTable = new DataTable();
        // Only exception rows whose CKYC file-gen flag is '0' are loaded, and the update block
        // later sets that flag to '2' for each accepted PAN.
        lcQuery += "SELECT LEEPLS_PAN_NUMBER pan, LEEPLS_CKYC_CODE ckyccode ";
        lcQuery += "FROM ARL_LOAN_ECS_EXCEPTION_PLS_DTLS ";
        lcQuery += "WHERE LEEPLS_CKYC_FILE_GEN_FLAG = '0'";

        loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
        loVelmera.moDataadapter.Fill(lcExceptionTable);

        // Keying on pan makes Rows.Add throw on a repeated key; the catch block turns that into a
        // null return with nothing written.
        lcExceptionTable.PrimaryKey = new DataColumn[] { lcExceptionTable.Columns["pan"] };
        lcExceptionTable.Columns.Add("LAP_PAN_NUMBER", typeof(string));

        // llErrLoanNo and llErrMessage always grow together, one entry each per rejected record,
        // because they are bound side by side into the error insert.
        List<string> llErrLoanNo = new List<string>();
        List<string> llErrMessage = new List<string>();
        // llPAN and llcCkycRef also grow in step, and the count of llcCkycRef sets the array bind
        // count for the update block.
        List<string> llPAN = new List<string>(); //70145
        List<string> llckycID = new List<string>();
        List<Int64> llcCkycRef = new List<Int64>();

        if (File.Exists(tcCkycRefNoFile))
        {
          StreamReader tcFile = null;
          tcFile = System.IO.File.OpenText(tcCkycRefNoFile);

          // The single-file format starts with a header line, which is skipped here; the two-field
          // format has no header.
          if (tnSingleFileFormat == 1)
          {
            lcErrorLine = tcFile.ReadLine();//first line
          }

          while (tcFile.Peek() > -1)
          {
            lcLine = tcFile.ReadLine();
            // Empty lines are skipped without adding an error entry.
            if (!string.IsNullOrEmpty(lcLine))
            {
              lcQuery = string.Empty;
              lcErrorLine = lcLine;
              var fields = lcErrorLine.Split('|');//72253

              if (tnSingleFileFormat == 1)
              {
                // One record with the wrong field count aborts the whole run: the reader is
                // closed, nothing is written, and null is returned.
                if (fields.Length != 17)
                {
                  tcFile.Close();
                  loVelmera.gcErrormessage = "Lacp0003File record format is not in correct format:" + tcCkycRefNoFile.Trim() + " (expected 17 fields)";
                  if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
                  return (null);
                }
                // The PAN must be non-blank and exactly 10 characters before trimming; anything
                // else falls through to the "Incorrect PAN" entry below.
                if (!string.IsNullOrWhiteSpace(fields[3]))
                {
                  if (fields[3].Length == 10)
                  {
                    // A valid PAN with a blank reference number is skipped silently, with no
                    // update and no error entry.
                    if (string.IsNullOrWhiteSpace(fields[4]))
                    {
                      continue;
                    }
                    // The lookup compares against the loan-party PAN numbers, padded to
                    // 10 characters. The PAN is concatenated into the filter
                    // string, so a quote in the input breaks the Select expression.
                    var lcRecord = lbTable.Select("pan = '" + fields[3].Trim().PadRight(10, ' ') + "'");
                    if (lcRecord != null)
                    {
                      // DataTable.Select returns an empty array when nothing matches, so the Count
                      // test is what decides whether the PAN exists.
                      if (lcRecord.Count() > 0)
                      {
                        // The pattern is any alphanumerics followed by at least six digits and at
                        // most one trailing alphanumeric. It is applied to the reference number,
                        // which must also parse as a 64-bit number.
                        System.Text.RegularExpressions.Regex rNum = new System.Text.RegularExpressions.Regex("^[a-zA-Z0-9]*[0-9]{6}[a-zA-Z0-9]?$");
                        // Example: "1234567" matches the pattern and parses, so it is accepted;
                        // "AB1234567" matches but fails Int64.TryParse, so it is rejected; "12345"
                        // fails the pattern.
                        Int64 lnCkycRef;
                        if (rNum.IsMatch(fields[4].Trim()) && Int64.TryParse(fields[4], out lnCkycRef))
                        {
                          llPAN.Add(fields[3]);
                          llcCkycRef.Add(lnCkycRef);
                        }
                        else
                        {
                          llErrLoanNo.Add(fields[3]);
                          llErrMessage.Add(fields[4] + "Non-numeric value Ckyc Referance No is found than exception file record.");
                        }
                        continue;
                      }
                    }
                    llErrLoanNo.Add(fields[3]);
                    llErrMessage.Add(fields[4] + "PAN number is not found in (ARM_LOAN_APPLICATION_PARTIES) ");
                    continue;
                  }
                }
                // The loan number is fields[3] and the message is prefixed with fields[4], each
                // replaced by an empty string when fields[0] or fields[1], respectively, is blank.
                llErrLoanNo.Add(string.IsNullOrWhiteSpace(fields[0]) ? "" : fields[3]);
                llErrMessage.Add((string.IsNullOrWhiteSpace(fields[1]) ? "" : fields[4]) + "Incorrect PAN number of record.");
              }
              else
              {
                // Each line here has the form PAN|key; the key is later looked up among the
                // response-file codes.
                if (fields.Length != 2)//72253
                {
                  tcFile.Close();
                  loVelmera.gcErrormessage = "Lacp0003File record format is not in correct format:" + tcCkycRefNoFile.Trim() + " (expected 2 fields)";
                  if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
                  return (null);
                }
                // The row is created before validation but added only when the line passes, so
                // rejected lines leave nothing in the exception table.
                DataRow lr = lcExceptionTable.NewRow(); //85681
                if (!string.IsNullOrWhiteSpace(fields[0]))
                {
                  if (fields[0].Length == 10)
                  {
                    var lcRecord = lbTable.Select("pan = '" + fields[0].Trim().PadRight(10, ' ') + "'");
                    if (lcRecord != null)
                    {
                      if (lcRecord.Count() > 0)
                      {
                        Regex r1 = new Regex("^[a-zA-Z0-9]*[0-9]{6}[a-zA-Z0-9]?$");
                        // Unlike the single-file path, the key needs only to match the pattern, so
                        // "AB123456C" is accepted here.
                        if (r1.IsMatch(fields[1]))
                        {
                          // LAP_PAN_NUMBER is added to the exception table after loading, so rows
                          // read from the database leave it empty.
                          lr["LAP_PAN_NUMBER"] = fields[0]; //72253
                          // fields[1] is stored in the pan key column, so the later lookup
                          // compares it with fields[7] of the response file; a repeated fields[1],
                          // or one equal to a loaded database PAN, makes Rows.Add throw and ends
                          // the run.
                          lr["pan"] = fields[1];
                          lcExceptionTable.Rows.Add(lr);
                        }
                        else
                        {
                          llErrLoanNo.Add(fields[0]);
                          llErrMessage.Add(fields[1] + "Non-numeric value Ckyc Referance No is found than exception file record.");
                        }
                        continue;
                      }
                    }
                    llErrLoanNo.Add(fields[0]);/*85681*/
                    llErrMessage.Add(fields[1] + "PAN number is not found in (ARM_LOAN_APPLICATION_PARTIES) ");
                    continue;
                  }
                }
                llErrLoanNo.Add(string.IsNullOrWhiteSpace(fields[0]) ? "" : fields[0]);
                llErrMessage.Add((string.IsNullOrWhiteSpace(fields[1]) ? "" : fields[1]) + "Incorrect PAN number of record.");
              }
            }
          }
          tcFile.Close();
        }

        lcQuery = string.Empty;
        DataTable ldCkycData = new DataTable();

        // Rows already in the old CKYC table with flag '4' are preloaded, so the join below can
        // match them as well as the rows from the response file.
        lcQuery += "SELECT LCO_CKYC_FILE_GEN_FLAG flag, LCO_CKYC_CODE ckyccode, LCO_PAN_NO pan ";
        lcQuery += "FROM CLR_LEASE_CKYC_OLD ";
        lcQuery += "WHERE LCO_CKYC_FLAG = '1' AND LCO_CKYC_FILE_GEN_FLAG = '4'";     // 85681 

        loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
        loVelmera.moDataadapter.Fill(ldCkycData);

        ldCkycData.PrimaryKey = new DataColumn[] { ldCkycData.Columns["pan"] };

        if (File.Exists(tcPeriodicResponseFile))
        {
          StreamReader lctempFile = null;
          lctempFile = System.IO.File.OpenText(tcPeriodicResponseFile);
          // The first line of the response file is always skipped as a header.
          lcErrorLine = lctempFile.ReadLine();
          while (lctempFile.Peek() != -1)
          {
            lcLine = lctempFile.ReadLine();
            if (!string.IsNullOrEmpty(lcLine))
            {
              lcErrorLine = lcLine;
              var fields = lcErrorLine.Split('|');

              var ldNewRecord = ldCkycData.NewRow();
              // In the response file, fields[7] is the lookup key and fields[8] is the reference
              // code.
              if (fields.Length != 11)
              {
                lctempFile.Close();
                loVelmera.gcErrormessage = "Lacp0003File record format is not in correct format:" + tcPeriodicResponseFile.Trim() + " (expected 11 fields)";
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
                return (null);
              }

              if (!string.IsNullOrWhiteSpace(Convert.ToString(fields[8])))
              {
                String lcText = fields[8];
                // Example: "00123" is accepted as all digits, while "12A" is rejected with the
                // "wrong PAN number" message.
                if (lcText.All(char.IsNumber))
                {
                  if (ldCkycData.Rows.Find(fields[7]) != null)
                  {
                    // Response-file errors carry no loan number, so an empty string fills that
                    // column.
                    llErrLoanNo.Add("");
                    llErrMessage.Add(fields[7] + "Duplicate PAN number of record.");
                    continue;
                  }
                  ldNewRecord["pan"] = fields[7];
                  ldNewRecord["ckyccode"] = fields[8];
                  // Rows.Add enforces the primary key on pan; a PAN repeated in the response
                  // file, or one already loaded with flag 4, is reported above as an error.
                  ldCkycData.Rows.Add(ldNewRecord);
                  continue;
                }
                else
                {
                  llErrLoanNo.Add("");
                  llErrMessage.Add(fields[7] + "" + Convert.ToString(fields[8]) + "is wrong PAN number of record.");
                  continue;
                }
              }
              else
              {
                llErrLoanNo.Add("");
                llErrMessage.Add((string.IsNullOrWhiteSpace(fields[7]) ? "" : fields[7]) + "Incorrect PAN number of record.");
                continue;
              }
            }
          }
          lctempFile.Close();
        }

        // The transaction begins only after both files are read, so any validation failure above
        // leaves the database unchanged.
        transaction = loVelmera.gcConn.BeginTransaction();
        lcmd.Transaction = transaction;

        // The join runs only in the two-file format; in the single-file format the lists were
        // filled while the file was read.
        if (tnSingleFileFormat == 0)  //71829
        {
          for (int llR = 0; llR <= (lcExceptionTable.Rows.Count - 1); llR++)
          {
            if (!string.IsNullOrEmpty(Convert.ToString(lcExceptionTable.Rows[llR]["LAP_PAN_NUMBER"])))
            {
              // Example: a line "P|K" and a response line with fields[7] "K" and fields[8]
              // "1234567" give llPAN "P" and llcCkycRef 1234567; with no "K" in the response, the
              // error entry is loan "P" with "K" prefixed to the "Record not found" message.
              var lcCkycRecord = ldCkycData.Rows.Find(lcExceptionTable.Rows[llR]["pan"]);
              if (lcCkycRecord != null)
              {
                llPAN.Add(Convert.ToString(lcExceptionTable.Rows[llR]["LAP_PAN_NUMBER"])); //70145
                llckycID.Add(Convert.ToString(lcCkycRecord["pan"]));
                // Convert.ToInt64 throws on a code too large for 64 bits, and the catch block then
                // rolls the transaction back.
                llcCkycRef.Add(Convert.ToInt64(lcCkycRecord["ckyccode"]));
              }
              else
              {
                llErrLoanNo.Add(Convert.ToString(lcExceptionTable.Rows[llR]["LAP_PAN_NUMBER"]));
                llErrMessage.Add(Convert.ToString(lcExceptionTable.Rows[llR]["pan"]) + "Record not found in response file.");
              }
            }
          }
        }

        lcQuery = string.Empty;
        // These parameters are bound by name, so :PAN_n and :CKYC_REF, which each appear several
        // times in the block, map to one parameter apiece.
        OracleParameter v_pan = new OracleParameter("PAN_n", OracleDbType.Char);
        OracleParameter v_cKYC = new OracleParameter("CKYC_REF", OracleDbType.NChar);
        OracleParameter New_Valus_LOAN = new OracleParameter("LOAN_NO", OracleDbType.Char);
        OracleParameter New_Valus_ERROR = new OracleParameter("ERROR_MSG", OracleDbType.Char);

        // The update block runs only when at least one PAN/reference pair was accepted.
        if (llcCkycRef.Count > 0) //70145
        {
          // With array binding, this PL/SQL block runs once per pair, updating the two PAN tables
          // and flagging the exception row for that PAN in turn.
          lcQuery = "BEGIN ";
          lcQuery = lcQuery + "Update Arm_Cust_Pan_Dtls set Lap_Ckyc_Reference_No=:CKYC_REF " +
                    "where Pan_No = :PAN_n and Firm_no = :FIRM_NO;";
          lcQuery = lcQuery + "Update ARM_LOAN_APPLICATION_PARTIES set Ckycreferenceno =:CKYC_REF " +
                    "where Pan_Number = :PAN_n and Firm_no = :FIRM_NO;";
          lcQuery = lcQuery + "Update Arl_Loan_Ecs_Exception_Pls_Dtls set Leepls_Ckyc_File_Gen_Flag = '2' Where ";
          lcQuery = lcQuery + "Leepls_Pan_Number = :PAN_n and Firm_no = :FIRM_NO; ";
          lcQuery = lcQuery + " END;";

          OracleParameter v_firm = new OracleParameter("FIRM_NO", OracleDbType.Char);

          lcmd.CommandText = lcQuery;
          lcmd.BindByName = true;
          // Every bound array must hold ArrayBindCount elements, so the firm number is repeated
          // once per pair; for example, three pairs bind three PANs, three references and three
          // copies of the firm number.
          lcmd.ArrayBindCount = Convert.ToInt32(llcCkycRef.Count);
          lcmd.Parameters.Clear();
          lcmd.Parameters.Add(v_pan).Value = llPAN.ToArray();
          lcmd.Parameters.Add(v_cKYC).Value = llcCkycRef.ToArray();
          lcmd.Parameters.Add(v_firm).Value = Enumerable.Repeat(loVelmera.gcFirmnumber, llcCkycRef.Count).ToArray();
          var ret = lcmd.ExecuteNonQuery();
        }

        // One error row is inserted per entry in the error lists, each with document type 'ECS'.
        if (llErrLoanNo.Count > 0)
        {
          lcmd.CommandText = " insert into arl_loan_info_auto_upld_tmp_error (LIAUTE_DOC_TYPE,LIAUTE_LOAN_NO,LIAUTE_ERROR_MSG) " +
          " values('ECS',:LOAN_NO,:ERROR_MSG)";
          lcmd.CommandType = CommandType.Text;
          lcmd.BindByName = true;
          lcmd.ArrayBindCount = llErrLoanNo.Count();
          lcmd.Parameters.Clear();
          lcmd.Parameters.Add(New_Valus_LOAN).Value = llErrLoanNo.ToArray();
          lcmd.Parameters.Add(New_Valus_ERROR).Value = llErrMessage.ToArray();
          lcmd.ExecuteNonQuery();

          // This read-back runs inside the open transaction, so it sees this run's uncommitted
          // inserts, and it returns every ECS error row created today, including rows from earlier
          // runs.
          lcQuery = @"Select * from arl_loan_info_auto_upld_tmp_error where TRUNC(liaute_rec_create_date) = TRUNC(sysdate) AND liaute_doc_type = 'ECS'
                    order by liaute_rec_create_date desc";
          loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
          loVelmera.moDataadapter.Fill(tblerror);
        }

        // On success the connection is left open for the caller.
        if (transaction != null) transaction.Commit();
        return ("YES");
      }
      catch (Exception lcException)
      {
        string lcmethodname = string.Empty;
        if (Regex.IsMatch(lcException.StackTrace, " at ")) //Entry point check
        {
          if (Regex.Match(lcException.StackTrace, " at ").Index > 0) //Bypass object creation error
          {
            // The method name shown in the message is the stack-trace text starting six characters
            // after the first "at", which gives a rough location of the failure.
            lcmethodname = Convert.ToString(lcException.StackTrace.Substring(lcException.StackTrace.IndexOf("at", 0) + 6));
          }

        }
        loVelmera.gcErrormessage = "Lacp1001" + lcException.Message + Environment.NewLine +
                                                   "Error in Method:" + System.Reflection.MethodBase.GetCurrentMethod().Name + ".    " + lcmethodname;
        // The logged query is whichever query text was built most recently before the exception.
        loVelmera.WriteToErrorLog("Lacp1001##", lcException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "0", lcQuery);

        // Rollback happens only if the transaction was begun; failures before the files are fully
        // read have nothing to undo.
        if (transaction != null)
        {
          if (transaction.Connection != null)
          {
            transaction.Rollback();
          }
        }
        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
        return (null);
      }

    }
  }

}
