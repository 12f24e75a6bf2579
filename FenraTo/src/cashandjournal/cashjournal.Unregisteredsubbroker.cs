/*
 * Turns the unregistered sub-broker offset rows of one firm, series tag and financial year into a
 * pipe-separated text file, then flags the rows it wrote as transferred in three tables. The
 * method checks the connection, dates, offset account, transfer XML and output folder before
 * querying, and every failure closes the shared connection and returns null. Rows are read in
 * file-name order, so each file name forms a group, and a balancing line goes out when a group's
 * credit and effective amounts differ. The three updates then run under one transaction, using
 * parallel lists filled while the file is written.
 */
using System;
using System.Linq;

namespace cashandjournal
{
    public partial class cashjournal
    {
        /// <summary>
        /// Builds the pipe-separated transfer file for unregistered sub-broker offset entries
        /// between tdStartdate and tdEnddate, then marks the written rows as transferred in
        /// glmapping, verification and unregistered_subbroker. It returns the fetched rows, with
        /// decrypted COL1-COL4, and sets tcOutputfile to the file written. On any failure it
        /// returns null, leaves tcOutputfile null and puts the reason in loVelmera.gcErrormessage.
        /// Every exit closes the shared connection.
        /// </summary>
        public System.Data.DataTable Unregisteredsubbroker(System.DateTime tdStartdate, System.DateTime tdEnddate, Velmera.ldclasslibrary loVelmera, int tnDatasessionid, string tcFilepath, string tcSeriescode, string tcSeriestag, string tcExchcode, string tcNarrationline1, string tcNarrationline2, string tcNarrationline3, string tcNarrationline4, string tcOffsetaccount, out string tcOutputfile, int tnProductcode, string tcProducttype, string tcBackend, Ldmasters.ldclasslibrary loLdmasters, string tcTransferxmlfile)
        {
            string lcSqlcmd = string.Empty;
            // The command is created from the shared connection before the open check. It gets its
            // real transaction only just before the updates run.
            Oracle.ManagedDataAccess.Client.OracleCommand loCmd = loVelmera.gcConn.CreateCommand();
            Oracle.ManagedDataAccess.Client.OracleTransaction loTran = null;
            loCmd.Transaction = loTran;
            try
            {
                // Set first so that every early return inside the try leaves the out parameter
                // null, as C# requires for an out parameter.
                tcOutputfile = null;
                System.Data.DataTable loGlJournal = new System.Data.DataTable();

                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "400" + "Please login before generating tranfer to main account";
                    return null;
                }

                // Refuses to run as a 32-bit process on a 64-bit operating system, and closes the
                // connection before returning.
                if (System.Environment.Is64BitOperatingSystem && !System.Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = "Please ensure the Anydesk folder is placed under C:\\ProgramFiles";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // Row 0 of this setup table supplies the financial-year window, startdate to
                // enddate, used by the two date checks below.
                System.Data.DataTable dtSetup = loVelmera.getsetupparameters(tnDatasessionid, 5);

                // A message starting with "00" counts as success, the same code this method writes
                // on its own success at the end.
                if (loVelmera.gcErrormessage.Substring(0, 2) != "00")
                {
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                // The window check is inclusive at both ends, so an end date equal to the year's
                // last day passes.
                if (tdEnddate < System.Convert.ToDateTime(dtSetup.Rows[0][("startdate")]) || tdEnddate > System.Convert.ToDateTime(dtSetup.Rows[0][("enddate")]))
                {
                    loVelmera.gcErrormessage = "End date should be between financial year start date and end date";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                if (tdStartdate < System.Convert.ToDateTime(dtSetup.Rows[0][("startdate")]) || tdStartdate > System.Convert.ToDateTime(dtSetup.Rows[0][("enddate")]))
                {
                    loVelmera.gcErrormessage = "Start date should be between financial year start date and end date";

                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // Equal start and end dates pass, which selects a single contract date.
                if (tdStartdate > tdEnddate)
                {
                    loVelmera.gcErrormessage = "Start date should be lesser than the End date";

                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                if (string.IsNullOrEmpty(tcOffsetaccount))
                {
                    loVelmera.gcErrormessage = "Offset account is missing";

                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The XML is checked before any query runs, because it is read later to look up a
                // transfer account for each row.
                if (!(System.IO.File.Exists(tcTransferxmlfile)))
                {
                    loVelmera.gcErrormessage = "Unable to find un registered sub broker xml file - " + tcTransferxmlfile + " , please call development support team for assistance";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                string lcFilepath;

                // A blank or all-space path falls back to the system temp folder. Any other path
                // is trimmed before use.
                if (tcFilepath.Trim() == "")
                {
                    lcFilepath = System.IO.Path.GetTempPath();
                }
                else
                {
                    lcFilepath = tcFilepath.Trim();
                }
                bool llRetvalue = loVelmera.Createdirectory(lcFilepath);

                if (!llRetvalue)
                {
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                string lcSbcondition = "";
                System.Collections.Generic.List<Oracle.ManagedDataAccess.Client.OracleParameter> loSbparams = new System.Collections.Generic.List<Oracle.ManagedDataAccess.Client.OracleParameter>();
                // A sub-broker restriction is added only when the branch id starts with "9".
                // Otherwise the query covers every sub-broker of the firm.
                if (loVelmera.gcBranchid.Substring(0, 1) == "9")
                {
                    if (loVelmera.gcBranchid != "201")
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            int lnCount = 0;
                            // Short lists, or individual logins, bind each sub-broker as its own
                            // parameter. Longer lists use a subquery on the login id instead.
                            if (loVelmera.gaSubbranchho.Length <= 75 || loVelmera.gnIndividuallogin == 1)
                            {

                                lcSbcondition = " and b.subbroker in (";
                                lnCount = 0;
                                // Builds ":sb0,:sb1,..." and stops at the first blank entry.
                                // Example: entries "A","B","" give " and b.subbroker in (:sb0,:sb1
                                // )" with two parameters, because the blank third entry closes the
                                // list and breaks out.
                                for (lnCount = 0; lnCount <= loVelmera.gaSubbranchho.Length - 1; lnCount++)
                                {
                                    lcSbcondition = lcSbcondition + ":sb" + lnCount.ToString();
                                    Oracle.ManagedDataAccess.Client.OracleParameter loSbparam = new Oracle.ManagedDataAccess.Client.OracleParameter(":sb" + lnCount.ToString(), Oracle.ManagedDataAccess.Client.OracleDbType.Varchar2);
                                    loSbparam.Value = loVelmera.gaSubbranchho[lnCount];
                                    loSbparams.Add(loSbparam);
                                    if (lnCount + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchho[lnCount + 1].Trim() != string.Empty)
                                        {
                                            lcSbcondition += ",";
                                        }
                                        else
                                        {
                                            lcSbcondition += " )";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcSbcondition += " )";
                                    }
                                }
                            }
                            else
                            {
                                // The firm number is joined into the table name, while the login
                                // id is bound as :login_id.
                                lcSbcondition = " and b.subbroker in (select b.branch_code from ism_login_subbroker a," + loVelmera.gcFirmnumber + "_parablebranch b  where a.login_id=:login_id";
                                Oracle.ManagedDataAccess.Client.OracleParameter loLoginparam = new Oracle.ManagedDataAccess.Client.OracleParameter(":login_id", Oracle.ManagedDataAccess.Client.OracleDbType.Varchar2);
                                loLoginparam.Value = loVelmera.gcUserid;
                                loSbparams.Add(loLoginparam);
                                lcSbcondition +=
                                " and a.parablebranch = b.parable_branch and a.financial_year=b.fin_year and a.firm_number=b.firm_number) ";
                            }

                        }
                        else
                        {
                            // Without sub-HO rights, the user sees only their own branch code.
                            lcSbcondition = " and b.subbroker in (:branchcode)";
                            Oracle.ManagedDataAccess.Client.OracleParameter loBranchparam = new Oracle.ManagedDataAccess.Client.OracleParameter(":branchcode", Oracle.ManagedDataAccess.Client.OracleDbType.Varchar2);
                            loBranchparam.Value = loVelmera.gcBranchcode;
                            loSbparams.Add(loBranchparam);
                        }
                    }
                }

                System.Data.DataTable loTransfertext = new System.Data.DataTable();
                loTransfertext.ReadXml(tcTransferxmlfile);
                // Rows are keyed on sub-broker plus broker type, so Rows.Find below can look up a
                // transfer account for each journal row. Duplicate key pairs in the XML make this
                // assignment throw, and the method then leaves through the catch.
                loTransfertext.PrimaryKey = new System.Data.DataColumn[2] { loTransfertext.Columns["SUB_BROKER"], loTransfertext.Columns["UNAUTHORISED_BROKERTYPE"] };

                // These four parallel lists gain one entry per row written to the file, all at the
                // same index. They later become the array-bound values for the three updates.
                System.Collections.Generic.List<string> lcAccounts = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<string> lcSeriescode = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<string> lcOffsetccount = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<int> lcLineno = new System.Collections.Generic.List<int>();
                lcSqlcmd = string.Empty;
                // The row_number uses the same ordering as the final ORDER BY. It is later bound
                // as line_number in the updates.
                lcSqlcmd += "select row_number() over (order by b.file_name,b.subbroker,b.contract_date) row_number,";
                lcSqlcmd += "b.file_name,b.contract_date,b.unauthorised_brokertype instrument_name,";
                lcSqlcmd += "b.cost_cr_amount,b.cost_dr_amount,b.asset_value,b.goodwill,b.subbroker branch_code,";
                lcSqlcmd += "b.l_cr_amount,b.s_amount,b.series_code,b.col1,b.col2,b.col3,b.col4,b.accdbd_status,";
                lcSqlcmd += "b.transferred,b.tran_status,b.firm_number";
                lcSqlcmd = lcSqlcmd + " from unregistered_subbroker b where b.firm_number=:firm_number";
                // Only rows of broker type 'OFFS' are fetched, so INSTRUMENT_NAME, the alias for
                // this column, is always 'OFFS'.
                lcSqlcmd += " and b.unauthorised_brokertype='OFFS'";
                // series_tag is compared with the caller's series tag.
                lcSqlcmd = lcSqlcmd + " and b.series_tag=:series_tag";
                // The sub-broker condition built above is appended here. Its parameters are added
                // to the command after the fixed ones.
                lcSqlcmd = lcSqlcmd + " and b.subbroker is not null" + lcSbcondition;
                lcSqlcmd = lcSqlcmd + " and b.contract_date >= :start_date";
                lcSqlcmd = lcSqlcmd + " and b.contract_date <= :end_date";
                lcSqlcmd = lcSqlcmd + " and b.financial_year=:financial_year";
                lcSqlcmd += " order by b.file_name,b.subbroker,b.contract_date";

                Oracle.ManagedDataAccess.Client.OracleCommand loSelcmd = loVelmera.gcConn.CreateCommand();
                loSelcmd.CommandText = lcSqlcmd;
                loSelcmd.CommandType = System.Data.CommandType.Text;
                // Binding by name lets the sub-broker parameters be added in any order after the
                // fixed ones.
                loSelcmd.BindByName = true;
                loSelcmd.Parameters.Add(":firm_number", Oracle.ManagedDataAccess.Client.OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                loSelcmd.Parameters.Add(":series_tag", Oracle.ManagedDataAccess.Client.OracleDbType.Varchar2).Value = tcSeriestag;
                // Both dates are passed as dd-MMM-yyyy text rather than as date values.
                loSelcmd.Parameters.Add(":start_date", Oracle.ManagedDataAccess.Client.OracleDbType.Varchar2).Value = tdStartdate.ToString("dd-MMM-yyyy");
                loSelcmd.Parameters.Add(":end_date", Oracle.ManagedDataAccess.Client.OracleDbType.Varchar2).Value = tdEnddate.ToString("dd-MMM-yyyy");
                loSelcmd.Parameters.Add(":financial_year", Oracle.ManagedDataAccess.Client.OracleDbType.Varchar2).Value = System.Convert.ToString(loVelmera.gnFinancialyear);
                foreach (Oracle.ManagedDataAccess.Client.OracleParameter loSbparam in loSbparams)
                {
                    loSelcmd.Parameters.Add(loSbparam);
                }

                // The adapter is stored on the shared loVelmera object, replacing whatever adapter
                // it held before.
                loVelmera.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(loSelcmd);
                loVelmera.moDataadapter.Fill(loGlJournal);
                // An empty result is reported with code "389" and counts as a failure, so no file
                // is created.
                if (loGlJournal.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "389" + " There are no data to process,Please try with different selection criteria";

                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                loGlJournal.TableName = "SKW_SKLD_REGSUBBRK_TRANSFER";
                System.IO.StreamWriter loSw = null;
                // The timestamp goes down to seconds. A second run within the same second reuses
                // the name, and this StreamWriter constructor overwrites an existing file.
                string lcFileName = lcFilepath + @"\Unregisteredsubbroker" + System.DateTime.Now.ToString("dd-MMM-yyyy-HH-mm-ss") + ".txt";
                loSw = new System.IO.StreamWriter(lcFileName);

                string lcFilegroup = string.Empty;
                // These hold the running sums of L_CR_AMOUNT and S_AMOUNT over the rows written
                // for the current file group.
                double lndrcrammt = 0;
                double lneffamt = 0;
                int lnIndex = 0;
                string ccol1 = string.Empty;
                string ccol2 = string.Empty;
                string ccol3 = string.Empty;
                string ccol4 = string.Empty;
                string lcVouchtype = string.Empty;
                while (lnIndex <= loGlJournal.Rows.Count - 1)
                {
                    // When ACCDBD_STATUS is 1, COL1-COL4 are decrypted. A null status cannot be
                    // converted and ends in the catch.
                    if (Convert.ToInt32(loGlJournal.Rows[lnIndex]["ACCDBD_STATUS"]) == 1)
                    {
                        ccol1 = Decryptvalue(loGlJournal.Rows[lnIndex]["COL1"].ToString(), tnDatasessionid, loVelmera);
                        ccol2 = Decryptvalue(loGlJournal.Rows[lnIndex]["COL2"].ToString(), tnDatasessionid, loVelmera);
                        ccol3 = Decryptvalue(loGlJournal.Rows[lnIndex]["COL3"].ToString(), tnDatasessionid, loVelmera);
                        ccol4 = Decryptvalue(loGlJournal.Rows[lnIndex]["COL4"].ToString(), tnDatasessionid, loVelmera);
                    }
                    else
                    {
                        ccol1 = Convert.ToString(loGlJournal.Rows[lnIndex]["COL1"]);
                        ccol2 = Convert.ToString(loGlJournal.Rows[lnIndex]["COL2"]);
                        ccol3 = Convert.ToString(loGlJournal.Rows[lnIndex]["COL3"]);
                        ccol4 = Convert.ToString(loGlJournal.Rows[lnIndex]["COL4"]);
                    }
                    // Writing the plain values back into the row means the returned table, and the
                    // balancing line built from row lnIndex-1, both carry the decrypted text.
                    loGlJournal.Rows[lnIndex]["COL1"] = ccol1;
                    loGlJournal.Rows[lnIndex]["COL2"] = ccol2;
                    loGlJournal.Rows[lnIndex]["COL3"] = ccol3;
                    loGlJournal.Rows[lnIndex]["COL4"] = ccol4;

                    // A change of FILE_NAME closes the previous group. On the first row
                    // lcFilegroup is still empty, so no balancing line can be written there.
                    if (lcFilegroup != Convert.ToString(loGlJournal.Rows[lnIndex]["FILE_NAME"]))
                    {
                        if (!string.IsNullOrEmpty(lcFilegroup) && (lndrcrammt != 0.0 || lneffamt != 0.0))
                        {
                            // The balancing line carries the absolute difference. Example: L_CR
                            // sums of 1500 and S sums of 1000 give a line of 500 against the
                            // offset account.
                            if (lndrcrammt - lneffamt != 0.0)
                            {
                                double ldTempsum = System.Math.Abs(lndrcrammt - lneffamt);
                                // Uses row lnIndex-1, which is the last row of the group just
                                // closed. This index is at least 0 because lcFilegroup is only
                                // non-empty after row 0 has run. The offset account fills the
                                // branch field, and the series field is left empty ("||").
                                loSw.WriteLine(lcFilegroup
                                  + "|" + Convert.ToDateTime(loGlJournal.Rows[lnIndex - 1]["CONTRACT_DATE"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["INSTRUMENT_NAME"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["COST_CR_AMOUNT"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["COST_DR_AMOUNT"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["ASSET_VALUE"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["GOODWILL"])
                                  + "|" + tcOffsetaccount + ""
                                  + "|" + ldTempsum.ToString()
                                  + "||" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["COL1"]) + ""
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["COL2"]) + ""
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["COL3"]) + ""
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["COL4"]) + ""
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["TRAN_STATUS"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["FIRM_NUMBER"])
                                  + "|");
                                lndrcrammt = 0;
                                lneffamt = 0;
                            }
                        }
                        // The group name is updated even when no balancing line was written.
                        // Already-transferred rows still set the current group.
                        lcFilegroup = Convert.ToString(loGlJournal.Rows[lnIndex]["FILE_NAME"]);
                    }
                    // Rows already marked 'Y' are kept in the returned table but are never
                    // written, summed or updated again.
                    if (Convert.ToString(loGlJournal.Rows[lnIndex]["TRANSFERRED"]) != "Y")
                    {
                        // Looks up the XML entry by sub-broker and broker type. A missing entry or
                        // an empty BL_CODE falls back to the caller's offset account.
                        var ROW = loTransfertext.Rows.Find(new object[] { Convert.ToString(loGlJournal.Rows[lnIndex]["BRANCH_CODE"]), Convert.ToString(loGlJournal.Rows[lnIndex]["INSTRUMENT_NAME"]) });
                        if (ROW != null && !string.IsNullOrEmpty(Convert.ToString(ROW["BL_CODE"])))
                        {
                            lcVouchtype = Convert.ToString(ROW["BL_CODE"]);
                        }
                        else
                        {
                            lcVouchtype = tcOffsetaccount;
                        }
                        // Field order: group, contract date in the current culture's default
                        // format, broker type, cost credit, cost debit, asset value, goodwill,
                        // sub-broker, amount, series, COL1-COL4, tran status, firm, then a
                        // trailing pipe.
                        loSw.WriteLine(lcFilegroup
                                  + "|" + Convert.ToDateTime(loGlJournal.Rows[lnIndex]["CONTRACT_DATE"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex]["INSTRUMENT_NAME"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex]["COST_CR_AMOUNT"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex]["COST_DR_AMOUNT"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex]["ASSET_VALUE"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex]["GOODWILL"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex]["BRANCH_CODE"])
                                  + "|" + (Convert.ToDouble(loGlJournal.Rows[lnIndex]["L_CR_AMOUNT"]) != 0 ? Convert.ToString(loGlJournal.Rows[lnIndex]["L_CR_AMOUNT"]) : Convert.ToString(loGlJournal.Rows[lnIndex]["S_AMOUNT"]))
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex]["SERIES_CODE"])
                                  + "|" + ccol1 + ""
                                  + "|" + ccol2 + ""
                                  + "|" + ccol3 + ""
                                  + "|" + ccol4 + ""
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex]["TRAN_STATUS"])
                                  + "|" + Convert.ToString(loGlJournal.Rows[lnIndex]["FIRM_NUMBER"])
                                  + "|");
                        // Both amounts feed the group totals whatever the amount field showed. The
                        // list entries added next must stay aligned by index for the array binds.
                        lndrcrammt += Convert.ToDouble(loGlJournal.Rows[lnIndex]["L_CR_AMOUNT"]);
                        lneffamt += Convert.ToDouble(loGlJournal.Rows[lnIndex]["S_AMOUNT"]);
                        lcAccounts.Add(Convert.ToString(loGlJournal.Rows[lnIndex]["BRANCH_CODE"]));
                        // lcSeriescode receives the file-group name, which the updates match
                        // against file_name.
                        lcSeriescode.Add(lcFilegroup);
                        lcOffsetccount.Add(lcVouchtype);
                        lcLineno.Add(Convert.ToInt32(loGlJournal.Rows[lnIndex]["ROW_NUMBER"]));
                    }
                    lnIndex = lnIndex + 1;
                }

                // Closes the last group, which no FILE_NAME change ever triggers. ccol1-ccol4
                // still hold the last row's plain values.
                if (!(lndrcrammt == 0.0 && lneffamt == 0.0))
                {
                    if (lndrcrammt - lneffamt != 0.0)
                    {
                        double ldTempsum1 = 0;
                        ldTempsum1 = System.Math.Abs(lndrcrammt - lneffamt);
                        loSw.WriteLine(lcFilegroup
                          + "|" + Convert.ToDateTime(loGlJournal.Rows[lnIndex - 1]["CONTRACT_DATE"])
                          + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["INSTRUMENT_NAME"])
                          + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["COST_CR_AMOUNT"])
                          + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["COST_DR_AMOUNT"])
                          + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["ASSET_VALUE"])
                          + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["GOODWILL"])
                          + "|" + tcOffsetaccount + ""
                          + "|" + ldTempsum1.ToString()
                          + "||" + ccol1 + ""
                          + "|" + ccol2 + ""
                          + "|" + ccol3 + ""
                          + "|" + ccol4 + ""
                          + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["TRAN_STATUS"])
                          + "|" + Convert.ToString(loGlJournal.Rows[lnIndex - 1]["FIRM_NUMBER"])
                          + "|");
                        lndrcrammt = 0;
                        lneffamt = 0;
                    }
                }

                string lcUpdate = string.Empty;
                // Each array element updates the glmapping row matching that entry's sub-broker,
                // file name and line number within the firm and year, and records the chosen
                // transfer account.
                lcUpdate = "update glmapping set transferred='Y',transferreddate=sysdate,transfertoaccount=:cvalue1";
                lcUpdate = lcUpdate + " where firm_number=:firm_number";
                lcUpdate += " and branch_code=:cvalue2";
                lcUpdate += " and file_name=:branch_code";
                lcUpdate += " and line_number=:orderby";
                lcUpdate = lcUpdate + " and financial_year=:financial_year";
                // The transaction opens only after the file is fully written. Failures before this
                // point have nothing to roll back.
                loTran = loVelmera.gcConn.BeginTransaction();
                loCmd.Transaction = loTran;

                loCmd.CommandText = lcUpdate;
                loCmd.CommandType = System.Data.CommandType.Text;
                loCmd.BindByName = true;
                // Array binding runs the statement once per list entry. Every bound parameter must
                // hold an array of exactly this length.
                loCmd.ArrayBindCount = System.Convert.ToInt32(lcSeriescode.Count);

                Oracle.ManagedDataAccess.Client.OracleParameter Param2;
                Oracle.ManagedDataAccess.Client.OracleParameter Param1;
                Oracle.ManagedDataAccess.Client.OracleParameter param4;
                Oracle.ManagedDataAccess.Client.OracleParameter param0;

                // The same parameter objects are reused by all three updates. Char sizes of 10, 10
                // and 14 bound the transfer account, sub-broker and file-name values.
                Param1 = new Oracle.ManagedDataAccess.Client.OracleParameter(":cvalue1", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                Param2 = new Oracle.ManagedDataAccess.Client.OracleParameter(":cvalue2", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                param4 = new Oracle.ManagedDataAccess.Client.OracleParameter(":branch_code", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 14, System.Data.ParameterDirection.Input);
                param0 = new Oracle.ManagedDataAccess.Client.OracleParameter(":orderby", Oracle.ManagedDataAccess.Client.OracleDbType.Int32);
                Oracle.ManagedDataAccess.Client.OracleParameter paramFirm = new Oracle.ManagedDataAccess.Client.OracleParameter(":firm_number", Oracle.ManagedDataAccess.Client.OracleDbType.Varchar2);
                Oracle.ManagedDataAccess.Client.OracleParameter paramYear = new Oracle.ManagedDataAccess.Client.OracleParameter(":financial_year", Oracle.ManagedDataAccess.Client.OracleDbType.Varchar2);
                // Firm and year are constants, so they are repeated to the array length that array
                // binding needs.
                paramFirm.Value = Enumerable.Repeat(loVelmera.gcFirmnumber, lcSeriescode.Count).ToArray();
                paramYear.Value = Enumerable.Repeat(System.Convert.ToString(loVelmera.gnFinancialyear), lcSeriescode.Count).ToArray();

                Param1.Value = lcOffsetccount.ToArray();
                Param2.Value = lcAccounts.ToArray();
                param0.Value = lcLineno.ToArray();
                param4.Value = lcSeriescode.ToArray();
                // Cleared before each statement so that the reused parameter objects are attached
                // once per execution.
                loCmd.Parameters.Clear();
                Oracle.ManagedDataAccess.Client.OracleParameter oraparam1 = loCmd.Parameters.Add(Param1);

                loCmd.Parameters.Add(Param2);
                loCmd.Parameters.Add(param0);
                loCmd.Parameters.Add(param4);
                loCmd.Parameters.Add(paramFirm);
                loCmd.Parameters.Add(paramYear);
                // With no rows written, because every fetched row was already transferred,
                // execution is skipped. The method still succeeds and leaves an empty file.
                int lnrecupd = lcSeriescode.Count > 0 ? loCmd.ExecuteNonQuery() : 0;

                lcUpdate = string.Empty;
                // Same key and values as the glmapping update, applied to the verification table
                // inside the same transaction.
                lcUpdate = "update verification set transferred='Y',transferreddate=sysdate,transfertoaccount=:cvalue1";
                lcUpdate = lcUpdate + " where firm_number=:firm_number";
                lcUpdate = lcUpdate + " and financial_year=:financial_year";
                lcUpdate += " and branch_code=:cvalue2";
                lcUpdate += " and file_name=:branch_code";
                lcUpdate += " and line_number=:orderby";

                loCmd.CommandText = lcUpdate;
                loCmd.CommandType = System.Data.CommandType.Text;
                loCmd.BindByName = true;
                loCmd.ArrayBindCount = System.Convert.ToInt32(lcSeriescode.Count);


                Param1.Value = lcOffsetccount.ToArray();
                Param2.Value = lcAccounts.ToArray();
                param0.Value = lcLineno.ToArray();
                param4.Value = lcSeriescode.ToArray();

                loCmd.Parameters.Clear();
                Oracle.ManagedDataAccess.Client.OracleParameter oraparam2 = loCmd.Parameters.Add(Param1);
                Oracle.ManagedDataAccess.Client.OracleParameter oraparam3 = loCmd.Parameters.Add(Param2);
                Oracle.ManagedDataAccess.Client.OracleParameter oraparam5 = loCmd.Parameters.Add(param0);
                Oracle.ManagedDataAccess.Client.OracleParameter oraparam6 = loCmd.Parameters.Add(param4);
                loCmd.Parameters.Add(paramFirm);
                loCmd.Parameters.Add(paramYear);

                lnrecupd = lcSeriescode.Count > 0 ? loCmd.ExecuteNonQuery() : 0;

                lcUpdate = string.Empty;
                // Matches the subbroker column rather than branch_code, with the same arrays as
                // the two updates above.
                lcUpdate = "update unregistered_subbroker set transferred='Y',transferreddate=sysdate,transfertoaccount=:cvalue1";
                lcUpdate = lcUpdate + " where firm_number=:firm_number";
                lcUpdate = lcUpdate + " and financial_year=:financial_year";
                lcUpdate += " and subbroker=:cvalue2";
                lcUpdate += " and file_name=:branch_code";
                lcUpdate += " and line_number=:orderby";

                loCmd.CommandText = lcUpdate;
                loCmd.CommandType = System.Data.CommandType.Text;
                loCmd.BindByName = true;
                loCmd.ArrayBindCount = System.Convert.ToInt32(lcSeriescode.Count);

                Param1.Value = lcOffsetccount.ToArray();
                Param2.Value = lcAccounts.ToArray();
                param0.Value = lcLineno.ToArray();
                param4.Value = lcSeriescode.ToArray();

                loCmd.Parameters.Clear();
                Oracle.ManagedDataAccess.Client.OracleParameter oraparam7 = loCmd.Parameters.Add(Param1);
                Oracle.ManagedDataAccess.Client.OracleParameter oraparam8 = loCmd.Parameters.Add(Param2);
                Oracle.ManagedDataAccess.Client.OracleParameter oraparam9 = loCmd.Parameters.Add(param0);
                Oracle.ManagedDataAccess.Client.OracleParameter oraparam10 = loCmd.Parameters.Add(param4);
                loCmd.Parameters.Add(paramFirm);
                loCmd.Parameters.Add(paramYear);

                lnrecupd = lcSeriescode.Count > 0 ? loCmd.ExecuteNonQuery() : 0;
                // All three updates commit together. The writer is closed only after the commit.
                if (loTran != null)
                {
                    loTran.Commit();
                }
                if (loSw != null)
                    loSw.Close();

                tcOutputfile = lcFileName;
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // "00" plus the number of fetched rows, including rows skipped as already
                // transferred.
                loVelmera.gcErrormessage = "00" + loGlJournal.Rows.Count.ToString();
                // Returns a new table built from the default view, with no sort or filter set on
                // it here, and holding the decrypted column values.
                return loGlJournal.DefaultView.ToTable();
            }
            catch (System.Exception e)
            {
                string lcStackTrace = string.Empty;
                // When the stack trace matches the pattern, the text after "LINE" is cut out and
                // appended to the error message.
                if (System.Convert.ToBoolean(System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, @"(.+:\w+\s(\d+))")))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, @"(.+:\w+\s(\d+))").Index > 0)
                    {
                        lcStackTrace = System.Convert.ToString(e.StackTrace.Substring(e.StackTrace.IndexOf("LINE", 0) + 6));
                    }
                }
                // Code "037" marks an exception. The log entry also records the last SELECT text
                // built, which helps trace the failing query.
                loVelmera.gcErrormessage = "037" + e.Message + System.Environment.NewLine + "  -Method Name :" + System.Reflection.MethodBase.GetCurrentMethod().Name + " <-Error No"
                    + lcStackTrace;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loVelmera.gcErrormessage, "",
                    "'", lcSqlcmd);

                // Rolls back only if the transaction was started and is still attached to a
                // connection, so failures before the updates skip it.
                if (loTran != null)
                {
                    if (loTran.Connection != null)
                    {
                        loTran.Rollback();
                    }
                }

                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // Clears the out parameter again, so a failure after the file was named never
                // reports a file.
                tcOutputfile = null;
                return null;
            }
        }
    }
}
