/*
 * Builds an Oracle query over bill records for one date range, narrowed by firm and optionally by
 * branch, and fills a DataTable through the open connection held in loVelmera. Status and errors
 * go back through loVelmera.gcErrormessage rather than exceptions: failures return null, and
 * success returns the table with a row-count message. The branch clause and the firm clauses are
 * built first and then joined into the SQL text. Firm lists are bound as named parameters, while
 * single firm, branch, dates and financial year are written into the text. After the
 * open-connection check passes, every later exit closes the connection if it is still open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {
        public DataTable getBranchexpense(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcFirmfilter, Velmera.ldclasslibrary loVelmera)
        {
            // Declare variables
            DataTable loDatatable = new DataTable();
            // Declared outside the try so the catch block can log whatever SQL had been built when
            // the failure happened.
            string lcStringtoget = string.Empty;
            string lcBranchcode;
            int lnCnt;
            try
            {
                // Check connection 
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "DataBase connection is closed.";
                    return null;
                }

                // A 32-bit process on a 64-bit OS is refused before any query runs.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "x64 compiled version needs to be executed in windows x64 bit architecture";
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                // A value of 1 means a caller-supplied firm list, so an empty list is rejected up
                // front.
                if (tnIgnorefirmnumber == 1 && String.IsNullOrEmpty(tcFirmfilter))
                {
                    loVelmera.gcErrormessage = "Invalid parameters.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                lcBranchcode = "";
                // Add brach filter
                if (loVelmera.gcBranchid.Substring(0, 1) == "9")
                {
                    if (loVelmera.gcBranchid != "123456789012345678901G")
                    {
                        // With gnSubho set to 1, every sub-branch in gaSubbranchho is ORed until
                        // the next entry is blank. For {"01","02",""} the loop adds '01', sees
                        // "02" and adds " or ", adds '02', sees "" and closes with ")" before
                        // breaking.
                        if (loVelmera.gnSubho == 1)
                        {

                            lcBranchcode = " and (";
                            for (lnCnt = 0; lnCnt <= loVelmera.gaSubbranchho.Length - 1; lnCnt++)
                            {
                                lcBranchcode = lcBranchcode + "a.branchcode = '" + loVelmera.gaSubbranchho[lnCnt].Replace("'", "''") + "' ";
                                if (lnCnt + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[lnCnt + 1].Trim() != String.Empty)
                                    {
                                        lcBranchcode = lcBranchcode + " or ";
                                    }

                                    else
                                    {
                                        lcBranchcode = lcBranchcode + ")";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranchcode = lcBranchcode + ")";
                                }
                            }

                        }
                        else
                        {
                            // Otherwise only the user's own branch code matches; single quotes are
                            // doubled so the value stays inside its literal.
                            lcBranchcode = " and a.branchcode = '" + loVelmera.gcBranchcode.Replace("'", "''") + "' ";
                        }
                    }
                }


                string lcfirmfiltersnapshot, lcfirmfilterquery;
                List<OracleParameter> loFirmparameters = new List<OracleParameter>();
                string lcSnapshotplaceholders = string.Empty;
                string lcQueryplaceholders = string.Empty;

                if (tnIgnorefirmnumber != 0)
                {
                    // Each entry is trimmed and loses one pair of surrounding @ signs, so "@A@, B"
                    // yields firms0='A' and firms1='B'.
                    string[] laFirms = tcFirmfilter.Split(',');
                    for (int lnFirm = 0; lnFirm < laFirms.Length; lnFirm++)
                    {
                        string lcFirm = laFirms[lnFirm].Trim();
                        if (lcFirm.Length >= 2 && lcFirm.StartsWith("@") && lcFirm.EndsWith("@"))
                        {
                            lcFirm = lcFirm.Substring(1, lcFirm.Length - 2);
                        }
                        string lcSeparator = lnFirm > 0 ? "," : "";
                        // The query needs the firm list twice, so each firm gets two placeholders
                        // with distinct names, firmsN and firmqN, both bound to the same value.
                        lcSnapshotplaceholders = lcSnapshotplaceholders + lcSeparator + ":firms" + lnFirm;
                        lcQueryplaceholders = lcQueryplaceholders + lcSeparator + ":firmq" + lnFirm;
                        loFirmparameters.Add(new OracleParameter("firms" + lnFirm, OracleDbType.Varchar2, lcFirm, ParameterDirection.Input));
                        loFirmparameters.Add(new OracleParameter("firmq" + lnFirm, OracleDbType.Varchar2, lcFirm, ParameterDirection.Input));
                    }
                }

                // Build SQL filter for firm number
                if (tnIgnorefirmnumber != 0)
                {
                    lcfirmfiltersnapshot = "and firmnumber in (" + lcSnapshotplaceholders + ")";

                }
                else
                {
                    // Without a firm list, the logged-in firm from gcFirmnumber is used, with
                    // quotes doubled.
                    lcfirmfiltersnapshot = "and firmnumber = '" + loVelmera.gcFirmnumber.Replace("'", "''") + "'";
                }

                if (tnIgnorefirmnumber != 0)
                {
                    lcfirmfilterquery = "and a.firmnumber in (" + lcQueryplaceholders + ")";
                }
                else
                {
                    lcfirmfilterquery = "and a.firmnumber = '" + loVelmera.gcFirmnumber.Replace("'", "''") + "'";
                }


                // Build query for getting data

                lcStringtoget = lcStringtoget + "select    TaskID,";
                lcStringtoget = lcStringtoget + "    EIN,";
                lcStringtoget = lcStringtoget + "    ClientName,";
                lcStringtoget = lcStringtoget + "    ClientId,";
                // Each bill type name is prefixed with 'INVOICE WITH ' and shown in initial
                // capitals.
                lcStringtoget = lcStringtoget + "    'INVOICE WITH '|| INITCAP(tblBilltypeName) AS InvoiceType ,";
                lcStringtoget = lcStringtoget + "    Preparer,";
                lcStringtoget = lcStringtoget + "    Reviewer,";
                lcStringtoget = lcStringtoget + "    PartnerInCharge,";

                lcStringtoget = lcStringtoget + "    BillType,";
                lcStringtoget = lcStringtoget + "    empname as partnername ,";
                lcStringtoget = lcStringtoget + "    empcode as partnercode, ";
                lcStringtoget = lcStringtoget + "Demo,";
                lcStringtoget = lcStringtoget + "    Feescollectable,";
                lcStringtoget = lcStringtoget + "    Charge";

                lcStringtoget = lcStringtoget + "    from tblBillmaster left outer join tblBilltype on tblBillmaster.tblBilltypeID=tblBilltype.tblBilltypeID left outer join tblwf_empmst on tblBillmaster.PartnerInCharge=tblwf_empmst.empid" + lcfirmfiltersnapshot;
                // Dates are written as text in dd-MMM-yyyy format, so the month abbreviation
                // follows the current culture. The financial year is appended as a number.
                lcStringtoget = lcStringtoget + "where a.billdate between  '" + tdStartdate.ToString("dd-MMM-yyyy") + "' and '" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + " and a.financialyear = " + loVelmera.gnFinancialyear + " " + lcfirmfilterquery + lcBranchcode;
                lcStringtoget = lcStringtoget + " and tblwf_empmst.creccod='004' and ";
               
                lcStringtoget = lcStringtoget + "a.closedssn <> '999999999' and a.edisyncstatus = 'Inserted' ";


                OracleCommand loCommand = new OracleCommand(lcStringtoget, loVelmera.gcConn);
                // Parameters are bound by name, not position, so each :firmsN and :firmqN
                // placeholder finds its value wherever it appears in the text.
                loCommand.BindByName = true;
                foreach (OracleParameter loFirmparameter in loFirmparameters)
                {
                    loCommand.Parameters.Add(loFirmparameter);
                }
                // The adapter is kept on loVelmera, so it stays reachable after this method
                // returns.
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                loVelmera.moDataadapter.Fill(loDatatable);
                // On success the message field carries the row count instead of an error.
                loVelmera.gcErrormessage = "Rows found : " + loDatatable.Rows.Count;
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return loDatatable;
            }
            catch (Exception loError)
            {
                // Stays 0 when the stack trace has no ":line N" part, for example when no debug
                // symbols are present.
                int lnLinenumber = 0;
                if (Regex.IsMatch(loError.StackTrace, @":line \d+"))
                {
                    // Only a match found after the start of the trace is parsed, and the first
                    // match supplies the line number.
                    if (Regex.Match(loError.StackTrace, @":line \d+").Index > 0)
                    {
                        int.TryParse(Regex.Match(loError.StackTrace, @":line (\d+)").Groups[1].Value, out lnLinenumber);
                    }
                }

                loVelmera.gcErrormessage = "Error occured : " + loError.Message + Environment.NewLine + "Method name : " + MethodBase.GetCurrentMethod().Name + ", Line no : " + lnLinenumber;
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The log entry records the error, the firm, the user id joined with the login IP,
                // and the SQL text as far as it was built.
                loVelmera.WriteToErrorLog("BranchExpensedata", loError.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcStringtoget);
                return null;
            }
        }
       
    }

}
