/*
 * Builds a pipe-delimited journal text file from subscription activity rows of the current firm
 * and financial year, and returns the rows it queried. Subscriptionchargesdebit first checks that
 * the shared connection on loVelmera is open and that the process matches a 64-bit OS, then picks
 * an output folder. It then assembles the branch-dependent sub-broker and dealer filters and their
 * bind parameters, and runs one query joining activity, login, branch and party tables. For each
 * row it reads a voucher number from the series master and writes two lines to a timestamped file.
 * No return path leaves the shared connection open, and every failure returns null with its reason
 * in loVelmera.gcErrormessage.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.IO;
using Oracle.ManagedDataAccess.Client;

namespace cashandjournal
{
    public partial class cashjournal
    {
        /// <summary>
        /// Returns a copy of the queried rows on success and null on any failure. tcOutputfile
        /// receives the written file path on success and null otherwise. The caller must open
        /// loVelmera.gcConn beforehand, because the method refuses a connection that is not open
        /// and closes it before returning. tcChargesfilter is a comma-separated list of activity
        /// values. When it is null or empty, every non-null activity is included.
        /// </summary>
        public System.Data.DataTable Subscriptionchargesdebit(System.DateTime tdTransactiondate, Velmera.ldclasslibrary loVelmera,
                                                                int tnDatasessionid, string tcFilepath, string tcSeriescode, string tcSeriestag, string tcExchcode,
                                                                string tcNarrationline1, string tcNarrationline2, string tcNarrationline3, string tcNarrationline4,
                                                                string tcSpecialjv, System.DateTime tdJournaldate, string tcSpecialbooktypecode,
                                                                int tnSpecialvallan, out string tcOutputfile, string tcChargesfilter)
        {
            String lcSqlcommand = string.Empty;
            System.Data.DataTable loSubscriptionchargesdebit = new System.Data.DataTable();
            String lcFilepath;
            String lcDealerfilterpro, lcSubbrokerfilter, lcchargesfilter;
            int lnLoop;
            System.Data.DataTable loFilerecords;
            System.IO.StreamWriter loStream;
            String lcjvfilename, lcvalue, lcVoucherno, lccrvoucherno;
            int lnVoucherno;
            OracleCommand loCommand;
            // Holds the bind parameters for the branch filters and activity list as the SQL text
            // is assembled, so they can be attached to the main command in one pass later.
            System.Collections.Generic.List<OracleParameter> loParameters = new System.Collections.Generic.List<OracleParameter>();
            string[] laActivities;
            int lnActivity;
            try
            {

                // Assigning the out parameter before any early return satisfies C#'s
                // definite-assignment rule for every exit path in the try block.
                tcOutputfile = null;
                loSubscriptionchargesdebit.Clear();
                // Nothing is closed on this path, since the connection is already not open.
                if (((System.Data.Common.DbConnection)loVelmera.gcConn).State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Problem in connecting to database";
                    return null;
                }

                // A 32-bit process on a 64-bit OS is rejected before any folder or database work
                // begins.
                if (System.Environment.Is64BitOperatingSystem == true)
                {
                    if (System.Environment.Is64BitProcess != true)
                    {
                        loVelmera.gcErrormessage = "System is 64 bit and Backoffice is 32 bit. Run the application in 64 bit mode (in project settings ,1 hyphen build,1 hyphen x6 button no to prefer 64 hyphen bit,other x6 button yes)";
                        if (((System.Data.Common.DbConnection)loVelmera.gcConn).State == System.Data.ConnectionState.Open)
                        {
                            ((System.Data.Common.DbConnection)loVelmera.gcConn).Close();
                        }
                        return null;
                    }
                }

                // A blank or whitespace-only path falls back to the user's temp folder. A null
                // tcFilepath makes Trim throw, which the catch turns into a null return.
                if (tcFilepath.Trim() == "")
                {
                    lcFilepath = System.IO.Path.GetTempPath();
                }
                else
                {
                    lcFilepath = tcFilepath.Trim();
                }
                // If the folder cannot be created, the method returns null without writing a
                // message of its own here, so gcErrormessage holds whatever Createdirectory left
                // in it.
                if (loVelmera.Createdirectory(lcFilepath) != true)
                {
                    if (((System.Data.Common.DbConnection)loVelmera.gcConn).State == System.Data.ConnectionState.Open)
                    {
                        ((System.Data.Common.DbConnection)loVelmera.gcConn).Close();
                    }
                    return null;
                }
                lcDealerfilterpro = "";
                lcSubbrokerfilter = "";
                lcchargesfilter = "";
                // The filters are only restricted for branch ids that start with "S" other than
                // "SBR000". For any other id both filter strings stay empty. An empty gcBranchid
                // makes Substring throw, which the catch handles.
                if (loVelmera.gcBranchid.Substring(0, 1) == "S")
                {
                    if (loVelmera.gcBranchid != "SBR000")
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            lnLoop = 0;
                            // Up to 75 sub-branches, or any individual login, are bound as an
                            // inline list of parameters. Larger sets are filtered through a
                            // subquery on ho_dealer for this firm and user instead.
                            if (loVelmera.gaSubbranchho.Length <= 75 || loVelmera.gnIndividuallogin == 1)
                            {


                                // The list opens with an empty literal so that every entry can be
                                // appended with a leading comma. The closing bracket is added
                                // when the next entry is blank, so a blank entry marks the end of
                                // the list, or else after the last entry.
                                lcDealerfilterpro = " in(''";
                                lcSubbrokerfilter = " in(''";
                                lnLoop = 0;

                                // Example: gaSubbranchho = {"A","B",""} gives " in('',:sub_broker0
                                // ,:sub_broker1)". Entry 0 gets a trailing space because "B" is
                                // non-blank, and entry 1 gets ")" and breaks because the next
                                // entry is blank. The same shape applies to the dealer list.
                                for (lnLoop = 0; lnLoop <= loVelmera.gaSubbranchho.Length - 1; lnLoop++)
                                {


                                    lcSubbrokerfilter = lcSubbrokerfilter + ",:sub_broker" + lnLoop.ToString();
                                    lcDealerfilterpro = lcDealerfilterpro + ",:dealer_code" + lnLoop.ToString();
                                    // Each placeholder gets its own named parameter carrying the
                                    // same sub-branch value. The sub-broker and dealer parameters
                                    // are added interleaved, which only works because the command
                                    // binds by name.
                                    loParameters.Add(new OracleParameter("sub_broker" + lnLoop.ToString(), loVelmera.gaSubbranchho[lnLoop]));
                                    loParameters.Add(new OracleParameter("dealer_code" + lnLoop.ToString(), loVelmera.gaSubbranchho[lnLoop]));
                                    if (lnLoop + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchho[lnLoop + 1].Trim() != string.Empty)
                                        {
                                            lcDealerfilterpro += " ";
                                            lcSubbrokerfilter += " ";
                                        }
                                        else
                                        {
                                            lcDealerfilterpro += ")";
                                            lcSubbrokerfilter += ")";
                                            break;
                                        }
                                    }
                                }

                                // Covers the case where the loop ran to the last entry without
                                // finding a blank one. An empty gaSubbranchho array also ends
                                // here, yielding " in('')".
                                if (!lcSubbrokerfilter.EndsWith(")"))
                                {
                                    lcDealerfilterpro += ")";
                                    lcSubbrokerfilter += ")";
                                }

                                if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 ||
                                    loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 ||
                                    loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 ||
                                    loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                                {
                                    lnLoop = 0;
                                    lcchargesfilter += " in(''";
                                    for (lnLoop = 0; lnLoop <= loVelmera.gaSubbranchcode.Length - 1; lnLoop++)
                                    {
                                        if (loVelmera.gnFamilyfilter == 1)
                                        {
                                            lcchargesfilter = lcchargesfilter + ",'B" + loVelmera.gaSubbranchcode[lnLoop] + "'";
                                        }
                                        else if (loVelmera.gnSubFamilyfilter == 1)
                                        {
                                            lcchargesfilter = lcchargesfilter + ",'SB" + loVelmera.gaSubbranchcode[lnLoop] + "'";
                                        }
                                               else if (loVelmera.gnDealerfilter == 1)
                                        {
                                            lcchargesfilter = lcchargesfilter + ",'C" + loVelmera.gaSubbranchcode[lnLoop] + "'";
                                        }
                                        else if (loVelmera.gnCurDealerfilter == 1)
                                        {
                                            lcchargesfilter = lcchargesfilter + ",'DD" + loVelmera.gaSubbranchcode[lnLoop] + "'";
                                        }
                                        else if (loVelmera.gnCrossdealerfilter == 1)
                                        {
                                            lcchargesfilter = lcchargesfilter + ",'C" + loVelmera.gaSubbranchcode[lnLoop] + "','CD" + loVelmera.gaSubbranchcode[lnLoop] + "'";
                                        }
                                        else if (loVelmera.gnTeamleaderfilter == 1) {
                                            lcchargesfilter = lcchargesfilter + ",'T" + loVelmera.gaSubbranchcode[lnLoop] + "'";
                                        }
                                        else if (loVelmera.gnIntroducerfilter == 1) {
                                            lcchargesfilter = lcchargesfilter + ",'IT" + loVelmera.gaSubbranchcode[lnLoop] + "'";
                                        }                                        
                                        else
                                        {
                                            lcchargesfilter = lcchargesfilter + ",'S" + loVelmera.gaSubbranchcode[lnLoop] + "'";
                                        }
                                        if (lnLoop + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                        {
                                            if (loVelmera.gaSubbranchcode[lnLoop + 1].Trim() != string.Empty)
                                            {
                                                lcchargesfilter += " ";
                                            }
                                            else
                                            {
                                                lcchargesfilter = lcchargesfilter + ")";
                                                break;
                                            }
                                        }
                                    }
                                }


                            }
                            else
                            {
                                // The user's rows in ho_dealer supply both lists. Distinct
                                // parameter names are used for the firm and user in each subquery.
                                lcDealerfilterpro = " in(select dealer_code from ";
                                lcDealerfilterpro = lcDealerfilterpro + "ho_dealer where firm_code=:ho_dealer_firm_code and user_id=:ho_dealer_user_id";
                                loParameters.Add(new OracleParameter("ho_dealer_firm_code", loVelmera.gcFirmnumber));
                                loParameters.Add(new OracleParameter("ho_dealer_user_id", loVelmera.gcUserid));
                                lcDealerfilterpro = lcDealerfilterpro + ")";

                                lcSubbrokerfilter = " in(select sub_broker from ";
                                lcSubbrokerfilter = lcSubbrokerfilter + "ho_dealer where firm_code=:ho_sub_firm_code and user_id=:ho_sub_user_id";
                                loParameters.Add(new OracleParameter("ho_sub_firm_code", loVelmera.gcFirmnumber));
                                loParameters.Add(new OracleParameter("ho_sub_user_id", loVelmera.gcUserid));
                                lcSubbrokerfilter = lcSubbrokerfilter + ")";
                            }
                        }
                        else
                        {                            
                            // A single-branch login compares both sub_broker and dealer_code to
                            // its own branch code.
                            lcSubbrokerfilter = " =:branch_sub_broker";
                            lcDealerfilterpro = " =:branch_dealer_code";
                            loParameters.Add(new OracleParameter("branch_sub_broker", loVelmera.gcBranchcode));
                            loParameters.Add(new OracleParameter("branch_dealer_code", loVelmera.gcBranchcode));
                        }

                    }

                }

                lcSqlcommand = lcSqlcommand + "select cl.branch_code, cl.loginname,cb.branchname,cb.city,cl.region,bk.branchname as regionname,";
                lcSqlcommand = lcSqlcommand + "getparty_code(au.party_code,au.firm_code) as party_code,p.partyname,full_address, ";
                lcSqlcommand = lcSqlcommand + "nvl(getparty_code(p.introducer_code, p.firm_code),'O') as introducercode,";
                lcSqlcommand = lcSqlcommand + "nvl((select partyname from party where firm_code=p.firm_code and party_code=p.introducer_code),'OPENDEALER') as Introducername,";
                lcSqlcommand = lcSqlcommand + "continuance_date contdate,au.activitystatus,to_char(enter_on,'dd/mm/yyyy') as opendate,";
                lcSqlcommand = lcSqlcommand + "close_date as closedate, au.activity,au.sub_broker,au.team_leader,p.introducer_code ad from AMC_ACTIVITY_PROGRESS au,cms_login cl,";
                // The transaction date is written into the SQL text as a yyyy-MM-dd literal, so
                // only activities entered on or before that day are selected. The firm is bound as
                // a parameter.
                lcSqlcommand = lcSqlcommand + "cms_branch cb,sangami_brokerbranchmaster bk,party p where au.enter_on<=to_date('" + tdTransactiondate.ToString("yyyy-MM-dd") + "','yyyy-mm-dd')";
                lcSqlcommand = lcSqlcommand + " and au.firm_code = :firm_code";
                // Parties with a closing date are excluded.
                lcSqlcommand = lcSqlcommand + " and p.firm_code=au.firm_code and p.closedon is null and p.party_code=au.party_code";
                lcSqlcommand = lcSqlcommand + " and cl.user_id=au.dealer_code and cl.firm_code=au.firm_code";
                lcSqlcommand = lcSqlcommand + " and cb.firm_code=au.firm_code and cb.branch_cd=cl.branch_code";
                lcSqlcommand = lcSqlcommand + " and bk.branch_code=cl.region";
                // Appends the filter fragment built above directly after the column name, for
                // example " and cl.sub_broker in('',:sub_broker0)" or " and cl.sub_broker
                // =:branch_sub_broker".
                lcSqlcommand = lcSqlcommand + " and cl.sub_broker" + lcSubbrokerfilter;
                lcSqlcommand = lcSqlcommand + " and cl.dealer_code" + lcDealerfilterpro;
                if (!string.IsNullOrEmpty(tcChargesfilter))
                {
                    // Example: "X,Y" produces " and au.activity in(:activity0,:activity1)". Values
                    // are split on commas only and are not trimmed, so "X, Y" binds " Y" with its
                    // leading space.
                    laActivities = tcChargesfilter.Split(',');
                    lcSqlcommand = lcSqlcommand + " and au.activity in(";
                    for (lnActivity = 0; lnActivity <= laActivities.Length - 1; lnActivity++)
                    {
                        if (lnActivity > 0)
                        {
                            lcSqlcommand = lcSqlcommand + ",";
                        }
                        lcSqlcommand = lcSqlcommand + ":activity" + lnActivity.ToString();
                        loParameters.Add(new OracleParameter("activity" + lnActivity.ToString(), laActivities[lnActivity]));
                    }
                    lcSqlcommand = lcSqlcommand + ")";
                }
                else
                {
                    lcSqlcommand = lcSqlcommand + " and au.activity is not null";
                }
                // The financial year is concatenated into the text from gnFinancialyear. The
                // series lookup below binds gcFinancialyear instead.
                lcSqlcommand = lcSqlcommand + " and au.fin_year=" + loVelmera.gnFinancialyear;
                lcSqlcommand = lcSqlcommand + " order by party_code";


                loCommand = new OracleCommand(lcSqlcommand, loVelmera.gcConn);
                // Oracle binds by position by default. Binding by name is needed because firm_code
                // is added first and the list parameters are not in the order their placeholders
                // appear in the SQL.
                loCommand.BindByName = true;
                loCommand.Parameters.Add("firm_code", loVelmera.gcFirmnumber);
                foreach (OracleParameter loParameter in loParameters)
                {
                    loCommand.Parameters.Add(loParameter);
                }
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                loVelmera.moDataadapter.Fill(loSubscriptionchargesdebit);
                // With no rows, the method returns before any journal file is created.
                if (loSubscriptionchargesdebit.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "No records found to generate journal entries";
                    if (((System.Data.Common.DbConnection)loVelmera.gcConn).State == System.Data.ConnectionState.Open)
                    {
                        ((System.Data.Common.DbConnection)loVelmera.gcConn).Close();
                    }
                    return null;
                }
                loSubscriptionchargesdebit.TableName = "Subscriptionchargesdebit";
                loFilerecords = new System.Data.DataTable();
                loStream = null;

                // The file name carries a timestamp down to seconds, placed under the chosen
                // folder.
                lcjvfilename = lcFilepath + "\\sangamijournaldebit" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".txt";
                loStream = new System.IO.StreamWriter(lcjvfilename);
                lcvalue = string.Empty;
                lcVoucherno = string.Empty;
                for (lnLoop = 0; lnLoop <= loSubscriptionchargesdebit.Rows.Count - 1; lnLoop++)
                {
                    // The same DataTable is reused for each row's series lookup, so it is cleared
                    // first to keep only the current row's result.
                    loFilerecords.Clear();
                    lcSqlcommand = "select voucher_no,series_code,seriesmaster.* from seriesmaster where firm_code=:firm_code";
                    lcSqlcommand = lcSqlcommand + " and financial_year=:financial_year and series_code=:series_code and series_tag=:series_tag";
                    loCommand = new OracleCommand(lcSqlcommand, loVelmera.gcConn);
                    loCommand.BindByName = true;
                    loCommand.Parameters.Add("firm_code", loVelmera.gcFirmnumber);
                    loCommand.Parameters.Add("financial_year", loVelmera.gcFinancialyear);
                    loCommand.Parameters.Add("series_code", tcSeriescode);
                    loCommand.Parameters.Add("series_tag", tcSeriestag);
                    loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                    loVelmera.moDataadapter.Fill(loFilerecords);
                    // A missing series master row aborts the whole export. The partly written file
                    // is closed and left on disk, and tcOutputfile stays null.
                    if (loFilerecords.Rows.Count == 0)
                    {
                        if (loStream != null)
                        {
                            loStream.Close();
                        }
                        loVelmera.gcErrormessage = "Unable to update series master";
                        if (((System.Data.Common.DbConnection)loVelmera.gcConn).State == System.Data.ConnectionState.Open)
                        {
                            ((System.Data.Common.DbConnection)loVelmera.gcConn).Close();
                        }
                        return null;
                    }
                    // Example: voucher_no 120 with series code "AB" gives lccrvoucherno "119" and
                    // voucher "JRAB   0000119". The code is right-padded to 5 characters and the
                    // number left-padded with zeros to 7 digits. The series master is only read
                    // here, so its number is not advanced by this method.
                    lnVoucherno = System.Convert.ToInt32(loFilerecords.Rows[0]["voucher_no"]);
                    lccrvoucherno = (lnVoucherno - 1).ToString().Trim();
                    lcVoucherno = "JR" + tcSeriescode.PadRight(5, ' ') + lccrvoucherno.PadLeft(7, '0');
                    lcvalue = System.Convert.ToString(loSubscriptionchargesdebit.Rows[lnLoop]["amount"]);
                    // Writes the first of two lines per row. They share the voucher number,
                    // journal date, exchange, special book fields, party code, amount, party name
                    // and the four narration lines, and differ only in the field after the party
                    // name, 4 here and -4 in the second. Each line ends with a trailing pipe.
                    loStream.WriteLine(lcVoucherno + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan.ToString() + "|" + tcSpecialbooktypecode + "|" + System.Convert.ToString(loSubscriptionchargesdebit.Rows[lnLoop]["party_code"]) + "|" + tcSpecialjv + "|" + lcvalue + "|" + System.Convert.ToString(loSubscriptionchargesdebit.Rows[lnLoop]["partyname"]) + "|4|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                    lcvalue = System.Convert.ToString(loSubscriptionchargesdebit.Rows[lnLoop]["amount"]);
                    loStream.WriteLine(lcVoucherno + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan.ToString() + "|" + tcSpecialbooktypecode + "|" + System.Convert.ToString(loSubscriptionchargesdebit.Rows[lnLoop]["party_code"]) + "|" + tcSpecialjv + "|" + lcvalue + "|" + System.Convert.ToString(loSubscriptionchargesdebit.Rows[lnLoop]["partyname"]) + "|-4|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                }
                // Closing the writer flushes the buffered lines to disk before the path is handed
                // back through tcOutputfile.
                if (loStream != null)
                {
                    loStream.Close();
                }
                tcOutputfile = lcjvfilename;

                if (((System.Data.Common.DbConnection)loVelmera.gcConn).State == System.Data.ConnectionState.Open)
                {
                    ((System.Data.Common.DbConnection)loVelmera.gcConn).Close();
                }
                // Reports success together with the number of rows queried. Each row produced two
                // lines in the file.
                loVelmera.gcErrormessage = "Successful. Records exported-" + loSubscriptionchargesdebit.Rows.Count.ToString();
                // DefaultView.ToTable returns a new table built from the view, so the caller
                // receives a separate copy of the rows.
                return loSubscriptionchargesdebit.DefaultView.ToTable();
            }

            catch (System.Exception loe)
            {
                String lcstacktrace;
                lcstacktrace = string.Empty;
                // Extracts the text after the first ":line " in the stack trace, starting with the
                // line number and running to the end of the trace. When the trace has no such
                // marker, the line part of the message stays empty.
                if (System.Text.RegularExpressions.Regex.IsMatch(loe.StackTrace, @":line \d+"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loe.StackTrace, @":line \d+").Index > 0)
                    {
                        lcstacktrace = System.Convert.ToString(loe.StackTrace.Substring(loe.StackTrace.IndexOf(":line ", 0) + 6));
                    }
                }   
                loVelmera.gcErrormessage = "Error-" + loe.Message + System.Environment.NewLine + "Procedure-" + System.Reflection.MethodBase.GetCurrentMethod().Name + ",Line-" + lcstacktrace;
                // Logs the most recent SQL text held in lcSqlcommand, which is either the main
                // query or the last series lookup depending on where the exception was raised.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loe.StackTrace, loVelmera.gcErrormessage, string.Empty, "sql select", lcSqlcommand);
                if (((System.Data.Common.DbConnection)loVelmera.gcConn).State == System.Data.ConnectionState.Open)
                {
                    ((System.Data.Common.DbConnection)loVelmera.gcConn).Close();
                }
                // Ensures the caller never receives a file path when an exception ends the run,
                // even if one was assigned earlier in the try block.
                tcOutputfile = null;
                return null;
            }
        }
    }
}
