/*
 * Builds the pending pre-release instruction list for one beneficiary on an Oracle connection held
 * by the Velmera library object, returning a DataTable or null. The method runs as a chain of
 * guards: process bitness, an open connection, the depository name, the DP number, the beneficiary
 * master, the setup date window and a beneficiary details count must all pass before the main
 * query runs. The caller reads the outcome from loVelmera.gcErrormessage, and the shared
 * connection is closed before each return once the opening checks have found it open. The lookups
 * and the main query depend on loVelmera state such as gcFirmnumber, gcBranchid, the filter flags
 * and the branch arrays. Matching rows then get their fm_ins_i4 text rebuilt from the suspense
 * branch setting before "OK" and the row count are reported.
 */
using System;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;

namespace Poatoobligation {
public partial class poainstructions
{

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, so O'Neil
    /// becomes O''Neil; a null input comes back as null.
    /// </summary>
    private static String Sqlliteral(String tcValue) {
        return tcValue == null ? null : tcValue.Replace("'", "''");
    }

    /// <summary>
    /// Returns the pending instruction rows for the beneficiary, or null on any failure. On every
    /// path the connection in loVelmera.gcConn is closed before returning, and gcErrormessage is
    /// set; success is signalled by a message starting with "OK" followed by the row count.
    /// </summary>
    public DataTable poaofftobeninstruction(int tnDatasessionid, DateTime tdPoadate, String tcDpid, String tcDepository, String tcBackend, DateTime tdExecutiondate, Velmera.ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon, Ldmasters.ldclasslibrary loLdmasters, String tcBendpid, String tcBendpcode, String tcSecuritiesfirmno) { 
        // Rejects a 32-bit process on a 64-bit OS before any database work, closing the connection
        // if it is open.
        if (Environment.Is64BitOperatingSystem) {
            if (Environment.Is64BitProcess == false) { 
                loVelmera.gcErrormessage = "The CdslEasiForm application is run as a 32-bit process under WOW64." + Environment.NewLine +
                                            "This user does not have the necessary permissions to access the CdslEasiForm application." + Environment.NewLine +
                                            "Please contact your system administrator...!";
                if (loVelmera.gcConn.State == ConnectionState.Open) {
                    loVelmera.gcConn.Close();  
                }   
                return null;
            }
        }   
        // The connection must already be open. This path leaves it as it is because it is not
        // open.
        if (loVelmera.gcConn.State != ConnectionState.Open) {
            loVelmera.gcErrormessage = "Datasession Does not Exists," + Environment.NewLine +
                                        "Please start the application again...!";
            return null;
        }
        // The comparison is exact and case-sensitive, so "nsdl" or "NSDL " is rejected.
        if (!((tcDepository == "NSDL") || (tcDepository == "CDSL"))) {
            loVelmera.gcErrormessage = "Depository Should either be CDSL or NSDL...!";
            if (loVelmera.gcConn.State == ConnectionState.Open) {
                loVelmera.gcConn.Close();
            }  
            return null;
        }

        DataTable loDatatable = new DataTable();
        DataTable loBenmasters = new DataTable();
        DataTable loSetupparameters = new DataTable();
        // tnLimit starts as the row limit of 1 for the master lookups and is later reused as a
        // loop index.
        int tnLimit = 1;
        int tnOffset = 1;
        // lcSqlcommand holds the last SQL text built and is written to the error log in the catch
        // block; it is still empty if a failure happens before the first query is built.
        String lcSqlcommand = String.Empty;
        try {  
            if (String.IsNullOrEmpty(tcDpid)) {
                loVelmera.gcErrormessage = "DP No Cannot Be Null...!";
                if (loVelmera.gcConn.State == ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }  
                return null;
            }   

            // Each library lookup reports success through gcErrormessage starting with "OK". A
            // message shorter than two characters makes Substring throw, which ends in the catch
            // block.
            var loDpmasters = loLdmasters.getdpmaster(tnLimit, tnDatasessionid, " * " , " Where Iid_No = '" + Sqlliteral(tcDpid) + "' ", "", tcBackend,loVelmera);
            if (!(loVelmera.gcErrormessage.Substring(0,2) == "OK")) {
                if (loVelmera.gcConn.State == ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }  
                return null;
            }
            // A successful lookup can still return no rows, so an empty DP master is reported
            // separately from a failed call.
            if (loDpmasters.Rows.Count == 0) { 
                loVelmera.gcErrormessage = "Dp No " +tcDpid + " Not Found...!";
                if (loVelmera.gcConn.State == ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }  
                return null;
            }   
            // Looks up the beneficiary by DP code and client id, both escaped through Sqlliteral
            // because they are concatenated into the filter text.
            loBenmasters = loLdAddon.getBenmaster(tnLimit, tnOffset, " * ", " Where Cl_Dp_Id = '" + Sqlliteral(tcBendpcode) + "' and Lcl_Cl_Id = '" + Sqlliteral(tcBendpid) + "' ", "" , tcBackend, loVelmera); 
            if (!(loVelmera.gcErrormessage.Substring(0,2) == "OK")) {
                if (loVelmera.gcConn.State == ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }  
                return null;
            }
            if (loBenmasters.Rows.Count == 0) { 
                loVelmera.gcErrormessage = "Beneficiary DP Id " + tcBendpid + " and Client Id " +tcBendpid + " Not Found...!";
                if (loVelmera.gcConn.State == ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }  
                return null;
            }   
            // Setup parameter group 5 supplies the allowed date window. Only its first row is
            // read, and a table with no rows would throw into the catch block.
            loSetupparameters = loVelmera.getsetupparameters(tnDatasessionid,5);  
            if (!(loVelmera.gcErrormessage.Substring(0,2) == "OK")) {
                if (loVelmera.gcConn.State == ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }  
                return null;
            }
            // The execution date must lie within Dbpdate to Dapdate inclusive; a date one day
            // before Dbpdate or one day after Dapdate is refused with both bounds in the message.
            if ((tdExecutiondate < Convert.ToDateTime(loSetupparameters.Rows[0]["Dbpdate"])) || (tdExecutiondate > Convert.ToDateTime(loSetupparameters.Rows[0]["Dapdate"]))) { 
                loVelmera.gcErrormessage = "Date Must be a backdate upto System Date from "  + Convert.ToString(Convert.ToDateTime(loSetupparameters.Rows[0]["Dbpdate"])) + "-" + Convert.ToString(Convert.ToDateTime(loSetupparameters.Rows[0]["Dapdate"]));
                if (loVelmera.gcConn.State == ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }  
                return null;
            }           
            //Get Dp Beneficiary details
            DataTable loTcBenficiarydetails = new DataTable();
            // Counts rows in the beneficiary details view for this securities firm, beneficiary id
            // and code. Any count above zero stops the method with the CSR message.
            lcSqlcommand = "Select count(*) CNT ";
            lcSqlcommand = lcSqlcommand + " from vw_tclientbenificiarydetails ";
            lcSqlcommand = lcSqlcommand + " where Sl_Dp_Id = :Securitiesfirmno ";
            lcSqlcommand = lcSqlcommand + " and Lcl_Cl_Id = :Bendpid and cl_dp_id = :Bendpcode ";

            Oracle.ManagedDataAccess.Client.OracleCommand loCommand = new Oracle.ManagedDataAccess.Client.OracleCommand(lcSqlcommand, loVelmera.gcConn);
            // ODP.NET binds parameters by position unless BindByName is set. With it set, each
            // value is matched to its :name in the SQL.
            loCommand.BindByName = true;
            loCommand.Parameters.Add("Securitiesfirmno", (object)tcSecuritiesfirmno ?? DBNull.Value);
            loCommand.Parameters.Add("Bendpid", (object)tcBendpid ?? DBNull.Value);
            loCommand.Parameters.Add("Bendpcode", (object)tcBendpcode ?? DBNull.Value);
            loVelmera.moDataadapter  = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(loCommand);
            loVelmera.moDataadapter.Fill(loTcBenficiarydetails);
            // COUNT(*) always yields one row, so Rows[0] exists here.
            if (Convert.ToDouble(loTcBenficiarydetails.Rows[0]["CNT"]) > 0) {
                loVelmera.gcErrormessage = "CSR Has not been generated for the Beneficiary and hence can not print the form...!";
                if (loVelmera.gcConn.State == ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }  
                return null;
            }                                      

            String lcBranchonly = String.Empty; 
            String lcSubbranchonly = String.Empty;
            // Branch filtering applies only when gcBranchid starts with "1" and is not "10000";
            // with "10000" or an id starting with any other digit, both filter fragments stay
            // empty and every branch is included.
            if (loVelmera.gcBranchid.Substring(0,1) == "1") {    
                if (!(loVelmera.gcBranchid == "10000")) {
                    // With gnSubho set, the branch list is built from gaSubbranchho and ends at
                    // the first blank entry. The closing parenthesis is added when a blank entry
                    // follows or after the last entry of the array.
                    if (loVelmera.gnSubho == 1) {  
                        tnLimit = 1;
                        lcBranchonly = " and Branch_Cd in (";
                        // The loop overwrites tnLimit from 0, so the earlier limit value is no
                        // longer used.
                        tnLimit = 0;
                        // Tracing {"B1","B2",""}: B1 is followed by a comma, then B2 sees a blank
                        // next entry, closes the list and breaks, giving " and Branch_Cd in ( 'B1'
                        // , 'B2'  ) ".
                        for (tnLimit = 0; tnLimit <= loVelmera.gaSubbranchho.Length - 1; tnLimit++) { 
                            lcBranchonly = lcBranchonly + " '" + loVelmera.gaSubbranchho[tnLimit]  + "' ";
                            if (tnLimit+1 <= loVelmera.gaSubbranchho.Length -1) {
                                if (loVelmera.gaSubbranchho[tnLimit+1].Trim() != String.Empty) {
                                    lcBranchonly = lcBranchonly + ",";
                                } else {
                                    lcBranchonly = lcBranchonly + " ) ";
                                    break;
                                }   
                            } else {
                                lcBranchonly = lcBranchonly + " ) ";
                            }
                        }   
                        // The entry test lists seven flags, but the chain below picks the first
                        // set flag in the order family, sub-family, dealer, current dealer, team
                        // leader, introducer. The relationship flag falls to the final branch,
                        // which filters rm_introducer.
                        if ((loVelmera.gnFamilyfilter == 1) || (loVelmera.gnSubFamilyfilter == 1) || (loVelmera.gnDealerfilter == 1) || (loVelmera.gnTeamleaderfilter == 1) || (loVelmera.gnIntroducerfilter == 1) || (loVelmera.gnRelationshipfilter == 1) || (loVelmera.gnCurDealerfilter == 1)) {  
                            tnLimit = 0;
                            // Each code in gaSubbranchcode becomes one equality joined with " or
                            // ", and the whole group is wrapped in parentheses so it combines with
                            // the AND conditions of the main query.
                            lcSubbranchonly = lcSubbranchonly + " and (";
                            tnLimit = 0;
                            for (tnLimit = 0; tnLimit <= loVelmera.gaSubbranchcode.Length - 1; tnLimit++) { 
                                if (loVelmera.gnFamilyfilter == 1) {
                                    lcSubbranchonly = lcSubbranchonly + " sh_familycode = " + "'" + loVelmera.gaSubbranchcode[tnLimit] + "' ";
                                } else if (loVelmera.gnSubFamilyfilter == 1) {
                                    lcSubbranchonly = lcSubbranchonly + " fm_subfamilycode = " + "'" + loVelmera.gaSubbranchcode[tnLimit] + "' ";
                                } else if (loVelmera.gnDealerfilter == 1) {
                                    lcSubbranchonly = lcSubbranchonly + " dl_dealer_code = " + "'" + loVelmera.gaSubbranchcode[tnLimit] + "' ";
                                } else if (loVelmera.gnCurDealerfilter == 1) {                                     
                                    lcSubbranchonly = lcSubbranchonly + " ih_curbranchcode = " + "'" + loVelmera.gaSubbranchcode[tnLimit] + "' ";
                                } else if (loVelmera.gnTeamleaderfilter == 1) {
                                    lcSubbranchonly = lcSubbranchonly + " tl_employeecode = " + "'" + loVelmera.gaSubbranchcode[tnLimit] + "' ";
                                } else if (loVelmera.gnIntroducerfilter == 1) {
                                    lcSubbranchonly = lcSubbranchonly + " ip_employeecode = " + "'" + loVelmera.gaSubbranchcode[tnLimit] + "' ";
                                } else {
                                    lcSubbranchonly = lcSubbranchonly + " rm_introducer = " + "'" + loVelmera.gaSubbranchcode[tnLimit] + "' ";
                                }   
                                // The same blank-entry rule as the branch list applies: a blank
                                // next entry closes the group and stops the loop, and the last
                                // array entry closes it without a break.
                                if (tnLimit+1 <= loVelmera.gaSubbranchcode.Length -1) {
                                    if (loVelmera.gaSubbranchcode[tnLimit+1].Trim() != String.Empty) {
                                        lcSubbranchonly = lcSubbranchonly + " or ";
                                    } else {
                                        lcSubbranchonly = lcSubbranchonly + " ) ";
                                        break;
                                    }   
                                } else {
                                    lcSubbranchonly = lcSubbranchonly + " ) ";
                                }
                            }   
                        }
                    } else { 
                        // Without gnSubho, filtering is limited to the single branch code held in
                        // gcBranchcode.
                        lcBranchonly = " and Branch_Cd = '" + loVelmera.gcBranchcode + "' ";
                    }                     
                }                 
            }
            lcSqlcommand = "";
            // Aliases rename columns for the caller, such as Branch_Cd to Branch_Id,
            // fm_fminstructionsrequired to Fm_Ofbo_Ins, and Sl_Dp_Id joined with sl_cl_id to
            // sl_Lcl_Id.
            lcSqlcommand = lcSqlcommand + " Select Fm_TransCode,Reg_Add1,Reg_Add2,Reg_Add3,Reg_Add4, Branch_Cd Branch_Id,Brokerno, Tm_Tmcode, Tm_Tmname, Ss_Shortname, Ss_Shortname,fm_fminstructionsrequired Fm_Ofbo_Ins,fm_fmsignrequired Fm_Ffbo_Ins, ";
            lcSqlcommand = lcSqlcommand + " Fm_Ependino, Cl_Cl_Id Lcl_Cl_Id, Depository,Shrt_Name, Initial,Ssn_Pan,Csn, Det_Of_Ho Occupation, Email_id, of_tel, of_fax,Pin_Code, ";
            lcSqlcommand = lcSqlcommand + " Cpr_Name, Sl_Dp_Id||sl_cl_id sl_Lcl_Id,Sl_Dp_Name, BranchMobileNo, ExecBranchAddressPhone, ";
            lcSqlcommand = lcSqlcommand + " Dp_Tel Dpphone, Dp_Fax Dpfax,Dp_Email Dpemail,In_Name InstruName, Bendpid, Bendpcode, fm_ins_i3, fm_ins_i4 from ( Select * from vw_Bctm_Cl_Fm_TransactionMain where Fm_Firmnumber = '" + loVelmera.gcFirmnumber + "' ";
            // Subquery A keeps transactions of code 66 with status 13 and zero Fm_Transamount2,
            // where the documents are not both signed and verified, and where the data status is
            // neither 2 nor 3.
            lcSqlcommand = lcSqlcommand + " and Fm_Transamount2 = 0  and Fm_Statuscode = '13' and Fm_Transactioncode = 66 ";
            lcSqlcommand = lcSqlcommand + " and Sa_Id = '" + loVelmera.gcFirmnumber + "' ";
            lcSqlcommand = lcSqlcommand + " and (Fm_Docssigned != 'Y' or Fm_Docsverified != 'Y') ";
            lcSqlcommand = lcSqlcommand + " and fm_ins_i3 = :Securitiesfirmno ";
            // The date is formatted as a two-digit day, an abbreviated month name and a four-digit
            // year. The month name follows the current culture because no culture is passed.
            lcSqlcommand = lcSqlcommand + " and fm_dpinstruction = '" + tdPoadate.ToString("dd-MMM-yyyy") + "' ";
            lcSqlcommand = lcSqlcommand + " and fm_Exec_instrno = '" + loVelmera.gcFirmnumber + "' ";
            lcSqlcommand = lcSqlcommand + " and Fm_Datastatus not in (2,3) ";
            // Either fragment may be empty, and when both are empty no branch condition is added.
            lcSqlcommand = lcSqlcommand + " " + lcBranchonly + lcSubbranchonly;
            // Rows already marked by fm_prereleaseddone are excluded, so only instructions not yet
            // pre-released are listed.
            lcSqlcommand = lcSqlcommand + " and fm_prereleaseddone is null ";
            lcSqlcommand = lcSqlcommand + " and Fm_Execfirmnumber = '" + loVelmera.gcFirmnumber + "' ) A, ";
            // Subquery B is a single dual row carrying the bound beneficiary id and code. The join
            // keeps A rows whose fm_ins_i6 and fm_ins_i5 equal them, and puts Bendpid and
            // Bendpcode into each result row.
            lcSqlcommand = lcSqlcommand + " ( Select 1 Bendrow ";
            lcSqlcommand = lcSqlcommand + " ,:Bendpid as Bendpid " ;
            lcSqlcommand = lcSqlcommand + " ,:Bendpcode as Bendpcode " ;
            lcSqlcommand = lcSqlcommand + " from dual ) B where A.fm_ins_i6 = B.Bendpid and A.fm_ins_i5 = B.Bendpcode ";

            // A new command replaces the count command. Its three parameters appear in the SQL
            // once each and are bound by name as before.
            loCommand = new Oracle.ManagedDataAccess.Client.OracleCommand(lcSqlcommand, loVelmera.gcConn);
            loCommand.BindByName = true;
            loCommand.Parameters.Add("Securitiesfirmno", (object)tcSecuritiesfirmno ?? DBNull.Value);
            loCommand.Parameters.Add("Bendpid", (object)tcBendpid ?? DBNull.Value);
            loCommand.Parameters.Add("Bendpcode", (object)tcBendpcode ?? DBNull.Value);
            loVelmera.moDataadapter  = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(loCommand);
            loVelmera.moDataadapter.Fill(loDatatable);
            // No matching transactions is reported as a failure with a null result rather than an
            // empty table.
            if (loDatatable.Rows.Count == 0) { 
                if (loVelmera.gcConn.State == ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }  
                loVelmera.gcErrormessage = "Data not found for given inputs...! please check inputs...!";    
                return null;   
            }

            DataTable loSetpribranch = new DataTable();
            // Reads the suspense branch record for the firm and the current financial year. Only
            // its first row is used, to choose the transaction wording.
            lcSqlcommand = "Select branchname,branchpano,branchaddresspin,branchaddress,branchphoneno ";
            lcSqlcommand = lcSqlcommand + "  from cdsl_suspensebranchaddress ";
            lcSqlcommand = lcSqlcommand + " where branchsecuritiesfirmnumber = '" + loVelmera.gcFirmnumber + "' " ;
            lcSqlcommand = lcSqlcommand + " and branchfinyear = '" + loVelmera.gcFinancialyear + "' " ;

            loVelmera.moDataadapter  = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlcommand, loVelmera.gcConn );
            loVelmera.moDataadapter.Fill(loSetpribranch);
            if (loSetpribranch.Rows.Count == 0) { 
                loVelmera.gcErrormessage = "Suspense Branch Address not found for Securities Firm Number...!";
                if (loVelmera.gcConn.State == ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }   
                return null;   
            } 

            string lcTransactionname = String.Empty;
            // branchpano chooses the wording: 5 gives the Stock Invest text, and 2, 6, 7, 10 and
            // 11 give the Off Market Transfer text. Any other number gives the plain text, while a
            // value that cannot convert to an unsigned integer throws into the catch block.
            switch (Convert.ToUInt32(loSetpribranch.Rows[0]["branchpano"])) {
                case 5:
                    lcTransactionname = "Prelease of Securities towards Stock Invest submitted";
                    break;
                case 6:
                case 10:
                case 11:
                case 2:
                case 7:
                    lcTransactionname = "Prelease of Securities towards Off Market Transfer submitted";
                    break;
                default:
                    lcTransactionname = "Prelease of Securities submitted";
                    break;                
            }

            // Only rows with a non-empty Tm_Tmcode get fm_ins_i4 rebuilt; other rows keep the
            // fm_ins_i4 value returned by the query.
            for (tnLimit = 0; tnLimit <= loDatatable.Rows.Count - 1; tnLimit++) { 
                if (!String.IsNullOrEmpty(Convert.ToString(loDatatable.Rows[tnLimit]["Tm_Tmcode"]))) {
                    // The text joins the bank code, shortname, name, parties and DP name, and the
                    // chosen transaction wording appears twice: once after the bank code and again
                    // at the end.
                    loDatatable.Rows[tnLimit]["fm_ins_i4"] = "Name of Bank " + Convert.ToString(loDatatable.Rows[tnLimit]["tm_tmcode"]) + " - "
                                                    + lcTransactionname + Convert.ToString(loDatatable.Rows[tnLimit]["ss_shortname"]).Trim() + " Addr: "
                                                    + Convert.ToString(loDatatable.Rows[tnLimit]["tm_tmname"]).Trim() + " " + Convert.ToString(loDatatable.Rows[tnLimit]["shrt_name"]).Trim() + " - "
                                                    + Convert.ToString(loDatatable.Rows[tnLimit]["fm_ependino"]).Trim() + " " + Convert.ToString(loDatatable.Rows[tnLimit]["cpr_name"]).Trim() + " - "
                                                    + Convert.ToString(loDatatable.Rows[tnLimit]["sl_dp_name"]).Trim() + lcTransactionname;                                                                                 
                } 
            } 
            // Success is signalled to the caller through the message, so three rows give "OK3".
            loVelmera.gcErrormessage = "OK" + loDatatable.Rows.Count.ToString();
            if (loVelmera.gcConn.State == ConnectionState.Open) {
                loVelmera.gcConn.Close();
            } 
            return loDatatable;
        } catch (Exception ex) {
            int tnLineNumber = 0;
            // The line number is taken from the stack trace only when it ends in ":line n", which
            // happens only when debug symbols are present; otherwise it stays 0. LastIndexOf finds
            // the last ":line ", so the number of the final frame is read.
            if (Regex.IsMatch(ex.StackTrace, @":line \d+$")) {
                if (Regex.Match(ex.StackTrace, @":line \d+$").Index > 0) {
                    tnLineNumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.LastIndexOf(":line ") + 6) );
                }
            }
            // The message has the form "Module: " plus the exception text, a new line, "Method
            // Name: poaofftobeninstruction[" and the line number, which is 0 when the stack trace
            // gave none.
            loVelmera.gcErrormessage = "Module: " + ex.Message + Environment.NewLine  + "Method Name: " + System.Reflection.MethodBase.GetCurrentMethod().Name + "[" + tnLineNumber;
            // Logs under "Search" with the stack trace, the message, the firm and user ids, and
            // the last SQL text built. That text may be the count query, the main query or the
            // suspense branch query, depending on where the failure happened.
            loVelmera.WriteToErrorLog("Search", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid,lcSqlcommand);
            if (loVelmera.gcConn.State == ConnectionState.Open) {
                loVelmera.gcConn.Close();
            } 
            return null;           
        }
    }
}
}
