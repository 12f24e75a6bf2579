/*
 * Selects pending per-ISIN quantities for one DP from Oracle tables and writes a composed text
 * record into the fcrow column of each row, returning the filled DataTable. poatobeninstruction
 * first checks the process, the open connection in loVelmera.gcConn and its inputs. It then reads
 * the DP master and the setup time window and builds branch filter fragments from loVelmera's
 * session flags. An existing XML import file is applied to Ploa8_temp by one array-bound update
 * before the main query runs. That query takes one of two SQL shapes chosen by tnAngleselection
 * and runs with named binds. Failures return null with the reason in loVelmera.gcErrormessage, and
 * no return leaves gcConn open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Xml;

using System.Data;
using System.Data.Common;

using Oracle.ManagedDataAccess.Client;

using Velmera;

namespace Poatoobligation
{
    public partial class poainstructions
    {

        /// <summary>
        /// Returns the selected rows with fcrow filled, or null on any failure, with
        /// loVelmera.gcErrormessage holding the reason. On success it holds 'Records Found' and the
        /// count. The caller must hand in an open gcConn, and this method closes it before
        /// returning, so later work needs it reopened. tcCashsettlementfilter,
        /// tcPhysicalsettlementfilter and tcDematsettlementfilter are pasted as raw SQL right after
        /// 'a.fcsettlementno', so each must complete that condition on its own. The integer
        /// switches are compared with 1, and tnIlliquidscrips also with 0, so pass 0 or 1.
        /// </summary>
        public System.Data.DataTable poatobeninstruction(int tnDatasessionid, DateTime tdPoadate, String tcDpid, String tcDepository, string tcBackend,
                DateTime tdExecutiondate, Velmera.ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon, Ldmasters.ldclasslibrary loLdmasters
                , Int32 tnBenapprovedscrips, Int32 tnIlliquidscrips
                , String tcBendpid, string tcBendpcode, DateTime tdMarketdate, DateTime tdIlldate, String tcExchangecode, string tcBooktypecode
                , Int32 tnSebimtfapprovedscrips, Int32 tnOnlySebimtfclients, Int32 tnOnlyapprovedscrip, Int32 tnAngleselection, String tcImportfile, int tnProductpickup, string tcCashsettlementfilter, string tcPhysicalsettlementfilter, string tcDematsettlementfilter
                , Int32 tnPeakshortage)
        {
            // A 64-bit OS running this code as a 32-bit process is refused before any database
            // work. This message alone carries a '~Error' suffix after its text, so callers
            // splitting on '~' see the kind separately.
            if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
            {
                loVelmera.gcErrormessage = "Application Is Running In 32 Bit Mode ... Please Contact Support Team" + "~" + "Error";
                if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                return null;
            }
            // Every later step reads or writes through gcConn, so a connection that is not Open
            // ends the call at once. Nothing is closed here because the connection is already not
            // open.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "Connection No Longer Open ...Restart Server Assumption..";
                return null;
            }
            // Only the exact, case-sensitive codes CDSL and NSDL pass, so a lower-case code or an
            // empty string is rejected before any lookup.
            if (tcDepository != "CDSL" && tcDepository != "NSDL")
            {
                loVelmera.gcErrormessage = "Please Pass Valid Depository Code NSDL/CDSL";
                if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                return null;
            }



            //-------------------------------------------------
            //Local Declarations
            //-------------------------------------------------


            System.Data.DataTable loTable = new System.Data.DataTable();
            // Replaced by the result of getsetupparameters. Only the freeze and cut times in its
            // first row are read.
            System.Data.DataTable loSetuptable = new System.Data.DataTable();
            System.Data.DataTable loBatchtable;
            // Used only for the import-file update. It is committed before the main select is
            // built, so the select and the batch lookup run after that commit.
            OracleTransaction lotransimportlock = null;


            // Holds whichever statement is being built or run. The catch block passes its current
            // text to the error log, so the log names the last statement attempted.
            var lcSqlQuery = String.Empty;

            System.Data.DataTable dpmaster;

            // SQL fragments appended to WHERE clauses. lcDemwhere goes to the Ploa8_temp parts and
            // the 'D' part, lcDownwhere to the 'C' part and lcSettwhere to the 'T' part, and
            // lcSkippedclientsWhere follows lcDemwhere. Each one either starts with ' and' or is
            // empty, so an empty value adds no condition.
            string lcDemwhere, lcSettwhere, lcDownwhere, lcSkippedclientsWhere;
            string lcBatchcode;
            Int32 lii;
            System.Data.DataTable imported;


            // Parallel lists with one entry per imported XML row, in file order. Index i of each
            // list becomes element i of the matching array-bound parameter, so all four must keep
            // the same length.
            List<String> SessionIds = new List<String>();
            List<String> AllotmentFlags = new List<String>();
            List<String> Processstatuses = new List<String>();
            List<double> Walletbalances = new List<double>();

            Int32 lnfl;
            // Set only in the catch block, from the stack trace text. It stays 0 when no position
            // is found.
            Int32 lnLineno;
            OracleCommand loSelectcmd;

            try
            {
                // A null or empty DPID is refused before any query, since it is the key for the DP
                // master lookup and the value of the :pdpid bind.
                if (String.IsNullOrEmpty(tcDpid))
                {
                    loVelmera.gcErrormessage = "DPID to be processed cannot be empty..";
                    if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                    return null;
                }


                // Looks up the DP master row by its key. The filter text goes through Sqlvalue, so
                // a quote in tcDpid is doubled: A'B becomes dps8_pk='A''B'. The library reports
                // its outcome through gcErrormessage, which is checked next.
                dpmaster = loLdmasters.getdpmaster(1, tnDatasessionid, "*", "dps8_pk='" + Sqlvalue(tcDpid) + "'", "", tcBackend, loVelmera);
                // Library calls signal success with a message starting with 'OK'. Any other
                // message is left in place as the reason and ends the call. A message shorter than
                // two characters makes Substring throw, which lands in the catch block.
                if (loVelmera.gcErrormessage.Substring(0, 2) != "OK")
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                    return null;
                }

                // A lookup that succeeds but finds no row for the DPID still stops processing, and
                // the message quotes the DPID.
                if (dpmaster.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Master Setup for DPID ( " + tcDpid + " ) missing...Cannot Proceed...";
                    if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                    return null;
                }




                // Reads the setup parameters for this session, passing the second argument 5 as
                // given. Only the OK check and the two time columns of the first row are used
                // afterwards.
                loSetuptable = loVelmera.getsetupparameters(tnDatasessionid, 5);
                if (loVelmera.gcErrormessage.Substring(0, 2) != "OK")
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                    return null;
                }

                // The execution time must lie inside the inclusive window from
                // fdinstructionfreezetime to fdinstructioncuttime in the first setup row. Example:
                // with a window of 09:00 to 15:00, an execution time of 15:30 fails the second
                // test and the message shows the window, while exactly 15:00 passes. An empty
                // setup table makes Rows[0] throw into the catch block.
                if (tdExecutiondate < Convert.ToDateTime(loSetuptable.Rows[0]["fdinstructionfreezetime"]) || tdExecutiondate > Convert.ToDateTime(loSetuptable.Rows[0]["fdinstructioncuttime"]))
                {
                    loVelmera.gcErrormessage = "Cannot create instruction file as this is outside instruction creation window.. Window is " + Convert.ToString(Convert.ToDateTime(loSetuptable.Rows[0]["fdinstructionfreezetime"])) + " to " + Convert.ToString(Convert.ToDateTime(loSetuptable.Rows[0]["fdinstructioncuttime"]));
                    if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                    return null;
                }

                // All four fragments start empty, so when the branch rules below add nothing the
                // queries carry no branch restriction.
                lcDemwhere = String.Empty;
                lcSettwhere = String.Empty;
                lcDownwhere = String.Empty;
                lcSkippedclientsWhere = String.Empty;

                // Branch restrictions apply only when gcBranchid starts with '8' and is not
                // '8000'. Any other branch id, including '8000' itself, leaves every fragment
                // empty, and the queries then span all branches.
                if (loVelmera.gcBranchid.Substring(0, 1) == "8")
                {
                    if (loVelmera.gcBranchid != "8000")
                    {
                        // With gnSubho equal to 1 the user covers the several branches listed in
                        // gaSubbranchho. Otherwise the single gcBranchcode is used in a plain
                        // equality.
                        if (loVelmera.gnSubho == 1)
                        {
                            // The fixed literal 'XXXXXXXXXX' opens the parenthesised OR list. Each
                            // real branch can then be appended with a leading ' or ' without
                            // treating the first one differently.
                            lcDemwhere = " and ( a.fcbranch = 'XXXXXXXXXX' ";
                            lcDownwhere = " and ( a.fcbranch = 'XXXXXXXXXX' ";
                            lcSettwhere = " and ( a.fcbranch = 'XXXXXXXXXX' ";
                            // Walks gaSubbranchho up to the last element, or up to the first
                            // element whose successor is blank, and closes the parenthesis there.
                            // Example with {'B1','B2',''}: index 0 appends 'B1' and, since 'B2' is
                            // not blank, a space. Index 1 appends 'B2', sees '' next, appends ' )'
                            // and breaks. The result is " and ( a.fcbranch = 'XXXXXXXXXX'  or
                            // a.fcbranch = 'B1'  or a.fcbranch = 'B2' )".
                            for (lii = 0; lii <= loVelmera.gaSubbranchho.Length - 1; lii++)
                            {
                                lcDemwhere = lcDemwhere + " or a.fcbranch = '" + Sqlvalue(loVelmera.gaSubbranchho[lii]) + "'";
                                lcDownwhere = lcDownwhere + " or a.fcbranch = '" + Sqlvalue(loVelmera.gaSubbranchho[lii]) + "'";
                                lcSettwhere = lcSettwhere + " or a.fcbranch = '" + Sqlvalue(loVelmera.gaSubbranchho[lii]) + "'";
                                // Looking one element ahead decides whether the current entry is
                                // the last real one. A blank successor ends the list even when
                                // non-blank codes follow it.
                                if (lii + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[lii + 1].Trim() != String.Empty)
                                    {
                                        lcDemwhere = lcDemwhere + " ";
                                        lcDownwhere = lcDownwhere + " ";
                                        lcSettwhere = lcSettwhere + " ";
                                    }
                                    else
                                    {
                                        lcDemwhere = lcDemwhere + " )";
                                        lcDownwhere = lcDownwhere + " )";
                                        lcSettwhere = lcSettwhere + " )";
                                        break;
                                    }
                                }
                                else
                                {
                                    // Reached on the final array element, so the parenthesis is
                                    // closed even when no blank entry ends the list.
                                    lcDemwhere = lcDemwhere + " )";
                                    lcDownwhere = lcDownwhere + " )";
                                    lcSettwhere = lcSettwhere + " )";
                                }
                            }
                            // A second OR list, over gaSubbranchcode, is built only when at least
                            // one of the seven hierarchy filter flags is 1. It restricts by the
                            // column that belongs to the first set flag in the chain below, not by
                            // fcbranch, and it is appended after lcDemwhere in the queries.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                lcSkippedclientsWhere = lcSkippedclientsWhere + " and ( a.fcbranch = 'XXXXXXXXXX' ";
                                for (lii = 0; lii <= loVelmera.gaSubbranchcode.Length - 1; lii++)
                                {
                                    // The chain checks family, sub-family, dealer, current dealer,
                                    // team leader and introducer, and the final else uses the
                                    // relationship manager column. When several flags are set,
                                    // only the first one in this order picks the column for every
                                    // code.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcSkippedclientsWhere = lcSkippedclientsWhere + " or a.fcparentbranch = '" + Sqlvalue(loVelmera.gaSubbranchcode[lii]) + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcSkippedclientsWhere = lcSkippedclientsWhere + " or a.fcfamilybranch = '" + Sqlvalue(loVelmera.gaSubbranchcode[lii]) + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcSkippedclientsWhere = lcSkippedclientsWhere + " or a.fcdealercode = '" + Sqlvalue(loVelmera.gaSubbranchcode[lii]) + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcSkippedclientsWhere = lcSkippedclientsWhere + " or a.fcacadealercode = '" + Sqlvalue(loVelmera.gaSubbranchcode[lii]) + "'";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcSkippedclientsWhere = lcSkippedclientsWhere + " or a.fcteamleader = '" + Sqlvalue(loVelmera.gaSubbranchcode[lii]) + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcSkippedclientsWhere = lcSkippedclientsWhere + " or a.fcintroducer = '" + Sqlvalue(loVelmera.gaSubbranchcode[lii]) + "'";
                                    }
                                    else
                                    {
                                        lcSkippedclientsWhere = lcSkippedclientsWhere + " or a.fcrelationshipmgr = '" + Sqlvalue(loVelmera.gaSubbranchcode[lii]) + "'";
                                    }

                                    // Uses the same look-ahead closing rule as the branch list: a
                                    // blank next code, or reaching the end of the array, appends '
                                    // )'.
                                    if (lii + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lii + 1].Trim() != String.Empty)
                                        {
                                            lcSkippedclientsWhere = lcSkippedclientsWhere + " ";
                                        }
                                        else
                                        {
                                            lcSkippedclientsWhere = lcSkippedclientsWhere + " )";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcSkippedclientsWhere = lcSkippedclientsWhere + " )";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-branch users get a plain equality on their own branch code in
                            // all three fragments. lcSkippedclientsWhere stays empty on this path.
                            lcDemwhere = " and a.fcbranch = '" + Sqlvalue(loVelmera.gcBranchcode) + "'";
                            lcDownwhere = " and a.fcbranch = '" + Sqlvalue(loVelmera.gcBranchcode) + "'";
                            lcSettwhere = " and a.fcbranch = '" + Sqlvalue(loVelmera.gcBranchcode) + "'";
                        }
                    }
                }



                // The import step runs only when tcImportfile names an existing file. A null,
                // empty or missing path skips it without any message. The same File.Exists test
                // later switches the pb derived table and the poar8_balance exclusion in the
                // queries.
                if (File.Exists(tcImportfile))
                {
                    imported = new System.Data.DataTable();

                    // The reader rejects any DTD and resolves no external resources. ReadXml then
                    // fills imported from the file.
                    XmlReaderSettings loXmlsettings = new XmlReaderSettings();
                    loXmlsettings.DtdProcessing = DtdProcessing.Prohibit;
                    loXmlsettings.XmlResolver = null;
                    using (XmlReader loXmlreader = XmlReader.Create(tcImportfile, loXmlsettings))
                    {
                        var dsresult = imported.ReadXml(loXmlreader);
                    }

                    // The lists are recreated, so only this file's rows are bound.
                    SessionIds = new List<String>();
                    AllotmentFlags = new List<String>();
                    Processstatuses = new List<String>();
                    Walletbalances = new List<double>();

                    for (lnfl = 0; lnfl <= imported.Rows.Count - 1; lnfl++)
                    {
                        SessionIds.Add(Convert.ToString(imported.Rows[lnfl]["sessionid"]));
                        AllotmentFlags.Add(Convert.ToString(imported.Rows[lnfl]["processflag"]));
                        Processstatuses.Add(Convert.ToString(imported.Rows[lnfl]["processstatus"]));
                        Walletbalances.Add(Convert.ToDouble(imported.Rows[lnfl]["walletbalance"]));
                    }


                    // A file with no rows leaves the lists empty and skips the database update
                    // entirely, so no transaction is started.
                    if (SessionIds.Count != 0)
                    {
                        var loOraCmd = loVelmera.gcConn.CreateCommand();
                        loOraCmd.CommandType = CommandType.Text;

                        // The update runs in its own transaction on gcConn and is committed at the
                        // end of this block.
                        lotransimportlock = loVelmera.gcConn.BeginTransaction();

                        loOraCmd.Transaction = lotransimportlock;

                        // Parameter names match the :ecptcptr, :algot_flag, :a114_flag and
                        // :abalancecbu placeholders. Because BindByName is set, the order in which
                        // they are added does not matter. The three text parameters are
                        // fixed-length Char values of size 10.
                        var parameterPloa8_pktr = new OracleParameter("ecptcptr", OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                        var parameterPprocess_flag = new OracleParameter("algot_flag", OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                        var parameterPprocess_status = new OracleParameter("a114_flag", OracleDbType.Char, 10, System.Data.ParameterDirection.Input);
                        var parameterPrate = new OracleParameter("abalancecbu", OracleDbType.Double);

                        // An anonymous PL/SQL block around one UPDATE of Ploa8_temp. Each bound
                        // element sets processflag, processstatus and a114balance on the rows
                        // whose searchn_sub7pkg equals that element's session id.
                        lcSqlQuery = "declare temp number(10, 0) := 0; begin " +
                                  "Update Ploa8_temp set processflag = :algot_flag , processstatus = :a114_flag,a114balance = :abalancecbu  " +
                                  "where searchn_sub7pkg = :ecptcptr ";
                        lcSqlQuery = lcSqlQuery + ";end;";

                        loOraCmd.CommandText = lcSqlQuery;
                        loOraCmd.CommandType = System.Data.CommandType.Text;
                        loOraCmd.BindByName = true;

                        // Array binding: with ArrayBindCount set to n and each parameter Value an
                        // array of n items, the block runs n times in one round trip, and element
                        // i of every array feeds run i. Example: three imported rows give a count
                        // of 3 and three updates.
                        loOraCmd.ArrayBindCount = SessionIds.Count();

                        parameterPloa8_pktr.Value = SessionIds.ToArray();
                        parameterPprocess_flag.Value = AllotmentFlags.ToArray();
                        parameterPprocess_status.Value = Processstatuses.ToArray();
                        parameterPrate.Value = Walletbalances.ToArray();

                        ((DbCommand)loOraCmd).Parameters.Clear();

                        loOraCmd.Parameters.Add(parameterPloa8_pktr);
                        loOraCmd.Parameters.Add(parameterPprocess_flag);
                        loOraCmd.Parameters.Add(parameterPprocess_status);
                        loOraCmd.Parameters.Add(parameterPrate);

                        // A session id that matches no Ploa8_temp row updates nothing and raises
                        // no error.
                        loOraCmd.ExecuteNonQuery();

                        // The command is then reset, with no parameters and ArrayBindCount 0, and
                        // an empty PL/SQL block runs inside the same transaction. That block
                        // changes no data.
                        loOraCmd.CommandText = "begin end;";

                        ((DbCommand)loOraCmd).Parameters.Clear();

                        loOraCmd.ArrayBindCount = 0;
                        loOraCmd.CommandType = CommandType.Text;

                        loOraCmd.ExecuteNonQuery();

                        // Committing here makes the imported flags, statuses and balances visible
                        // to the main select on Ploa8_temp, which runs after this point.
                        lotransimportlock.Commit();
                    }
                }



                //-------------------------------------------------
                //Query building starts.....
                //-------------------------------------------------

                lcSqlQuery = String.Empty;

                // A value of 1 builds a single SELECT over Ploa8_temp, and any other value builds
                // a six-part UNION ALL over Poa8_private and Ploa8_temp. The record loop after the
                // query reads sessionid, walletbalance, fcbenefchequeno, fcbenefchequedate,
                // fcbenefaccount, searchtext, searchcode, exchcode and fcrow by name, so every
                // part of both shapes must keep those columns.
                if (tnAngleselection == 1)
                {
                    // a114qty is the sum of ploa8_tamount*bseqty for each group: rows of 10*5 and
                    // 4*5 in one group give 70. fnseller is 2 minus seller_client, with NULL taken
                    // as 1, so NULL or 1 yields 1 and 2 yields 0.
                    lcSqlQuery = "Select distinct nvl(a.fcisin,'-') fcisin,sum(ploa8_tamount*a.bseqty) a114qty ";
                    lcSqlQuery = lcSqlQuery + ",nvl(a.fcscripname,a.fcisin) fcscripname , nvl(p19.fccdslisin,a.fcisin) fcisinorig,nvl(p19.FCNSDLISIN,a.fcisin) fcisinnorm ";
                    lcSqlQuery = lcSqlQuery + ", a.fbseclosingrate,a.wholesaleperct ";
                    lcSqlQuery = lcSqlQuery + ",c.ames_wallet_balance walletbalance,2-nvl(seller_client,1) fnseller ";
                    lcSqlQuery = lcSqlQuery + ",c.df6,c.aol promoteradjustmentqty ";
                    lcSqlQuery = lcSqlQuery + ",a.sessionid,a.processflag,a.processstatus ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequeno ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequedate ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefaccount ";
                    lcSqlQuery = lcSqlQuery + ",a.searchtext ";
                    lcSqlQuery = lcSqlQuery + ",a.searchcode ";
                    lcSqlQuery = lcSqlQuery + ",a.exchcode ";
                    // fcrow starts as an empty literal, which Oracle returns as NULL. The loop
                    // after the query writes the composed record into it.
                    lcSqlQuery = lcSqlQuery + ",'' fcrow ";
                    lcSqlQuery = lcSqlQuery + ",c.jn9_pff ";
                    lcSqlQuery = lcSqlQuery + " from Ploa8_temp a ";
                    lcSqlQuery = lcSqlQuery + ",address_details c,wt_revenue_alloweddb d ";
                    lcSqlQuery = lcSqlQuery + ",shares_held_by_unoff_ent_dbs c10 ";
                    // With an import file present, pb lists each (fcisin, fcbranch) pair in
                    // poar8_balance that has a non-blank systemfid. The outer join plus 'pb.fcisin
                    // is null' below keeps only the Ploa8_temp rows that have no such pair.
                    if (File.Exists(tcImportfile))
                    {
                        lcSqlQuery = lcSqlQuery + ",(select fcisin,fcbranch from poar8_balance ";
                        lcSqlQuery = lcSqlQuery + " where nvl(systemfid,'-') <> '-' ";
                        lcSqlQuery = lcSqlQuery + " and fcisin is not null ";
                        lcSqlQuery = lcSqlQuery + " and fcbranch is not null ";
                        lcSqlQuery = lcSqlQuery + " group by fcisin,fcbranch ";
                        lcSqlQuery = lcSqlQuery + " ) pb ";
                    }
                    else
                    {
                        // Without an import file, pb is a single row of empty strings, which
                        // Oracle treats as NULL. The outer join then never matches, so 'pb.fcisin
                        // is null' holds for every row and pb filters nothing.
                        lcSqlQuery = lcSqlQuery + ",(select '' fcisin,'' fcbranch from dual ) pb ";
                    }
                    // p19 holds scrip rows that are active now (df9 <= sysdate <= df_rs, fcactive
                    // 'Y') for the bound :pbendpid and :pbendpcode. The inner join on fcisin drops
                    // any row whose ISIN has no such entry. p19 also supplies fccdslisin,
                    // FCNSDLISIN and fcstatus, and the row's own ISIN is used when the first two
                    // are NULL.
                    lcSqlQuery = lcSqlQuery + ",(select distinct nvl(fccdslisin,fcisin) fcisin,fccdslisin,FCNSDLISIN,fcstatus from scim_ydpm_yap_privatedb ";
                    lcSqlQuery = lcSqlQuery + " where df9 <= sysdate ";
                    lcSqlQuery = lcSqlQuery + " and df_rs >= sysdate ";
                    lcSqlQuery = lcSqlQuery + " and fcactive = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and :pbendpid = akt_tstd_m3 ";
                    lcSqlQuery = lcSqlQuery + " and :pbendpcode = d8 ) p19 ";
                    lcSqlQuery = lcSqlQuery + " where symleft_frm_rfk = nvl(a.fcdpid,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') = nvl(c.p739,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid = d.p739 ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin = p19.fcisin ";
                    lcSqlQuery = lcSqlQuery + " and a.fcindclientinst = nvl(d.fccalloutcome1,a.fcindclientinst) ";
                    // Oracle's (+) outer-join notation on pb, combined with 'pb.fcisin is null',
                    // works as an anti-join against the import pairs.
                    lcSqlQuery = lcSqlQuery + " and a.fcisin = pb.fcisin(+) ";
                    lcSqlQuery = lcSqlQuery + " and a.fcbranch = pb.fcbranch(+) ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') = nvl(c.p739,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid = d.p739 ";
                    lcSqlQuery = lcSqlQuery + " and pb.fcisin is null ";
                    lcSqlQuery = lcSqlQuery + " and a.fcindclientinst = nvl(d.fccalloutcome1,a.fcindclientinst) ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid = c10.p739(+) ";
                    // Only rows with a positive ploa8_tamount enter the sum.
                    lcSqlQuery = lcSqlQuery + " and nvl(a.ploa8_tamount,0) > 0 ";
                    // With tnIlliquidscrips at 0, the ISIN must already be present in Poa8_private
                    // with both flags set to 'Y'. Otherwise it must be flagged liquid in
                    // market_master_rates_custodialdb for the scrip code equal to searchtext.
                    if (tnIlliquidscrips == 0)
                    {
                        lcSqlQuery = lcSqlQuery + " and a.fcisin in (select fcisin from Poa8_private ";
                        lcSqlQuery = lcSqlQuery + " where blsessioncreatednsdl = 'Y' ";
                        lcSqlQuery = lcSqlQuery + " and p205 = 'Y') ";
                    }
                    else
                    {
                        lcSqlQuery = lcSqlQuery + " and a.fcisin in (select e.scripisin from market_master_rates_custodialdb e ";
                        lcSqlQuery = lcSqlQuery + " where e.bliquidity_flag = 'Y' ";
                        lcSqlQuery = lcSqlQuery + " and e.scripcode = a.searchtext) ";
                    }
                    // Rows whose prefimary_rr is NULL, or contains any of RVRMPSTD, RVRMPRSD or
                    // RVRMPPLD, are excluded. instr returns 0 when the code is absent.
                    lcSqlQuery = lcSqlQuery + " and (a.prefimary_rr is not null ";
                    lcSqlQuery = lcSqlQuery + " and instr(a.prefimary_rr,'RVRMPSTD') = 0 ";
                    lcSqlQuery = lcSqlQuery + " and instr(a.prefimary_rr,'RVRMPRSD') = 0 ";
                    lcSqlQuery = lcSqlQuery + " and instr(a.prefimary_rr,'RVRMPPLD') = 0 ) ";
                    lcSqlQuery = lcSqlQuery + " and a.p72 not in ('N','D') ";
                    // Only rows with fstatusnsdl '11' and with blsessioncreatednsdl and p205 both
                    // 'Y' qualify.
                    lcSqlQuery = lcSqlQuery + " and a.fstatusnsdl in ('11') ";
                    lcSqlQuery = lcSqlQuery + " and a.blsessioncreatednsdl = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and a.p205 = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and a.symleft_frm_the_gbl_to_rs = nvl(c.df6,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.symtop_gbl_agg_closing_qty = nvl(c.m12,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') = nvl(a.account_no,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin = nvl(p19.fcisin,a.fcisin) ";
                    lcSqlQuery = lcSqlQuery + " and symleft_frm_rfk = nvl(c.df6,'-') ";
                    lcSqlQuery = lcSqlQuery + " and symleft_frm_rfk = nvl(d.bmp_bi,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') = nvl(d.fccalloutcome1,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid = c.p739 ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid = d.p739(+) ";
                    // c10 is outer-joined on client, introducer and ISIN, so clients with no c10
                    // row still pass. The later test nvl(c10.fcblocked,'N') = 'N' drops those
                    // whose entry is blocked.
                    lcSqlQuery = lcSqlQuery + " and c10.R5(+) = nvl(d.introducerbroker,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.ploa8_tamount,0) <> 0 ";
                    // This is the second import-file test. When the file exists, any row whose
                    // dpid, ISIN and branch already appear in poar8_balance is excluded, whatever
                    // its systemfid.
                    if (File.Exists(tcImportfile))
                    {
                        lcSqlQuery = lcSqlQuery + "AND NOT exists (select temp from poar8_balance ";
                        lcSqlQuery = lcSqlQuery + "		where symleft_frm_rfk = a.fcdpid ";
                        lcSqlQuery = lcSqlQuery + "		and fcisin = a.fcisin ";
                        lcSqlQuery = lcSqlQuery + "		and fcbranch = a.fcbranch) ";
                    }
                    // Runs with tnIlliquidscrips at 0 drop two suspended statuses. Illiquid runs
                    // instead drop ISINs marked inactive, drop only 'Suspended in Trading', and
                    // drop rows listed after tdMarketdate, with a NULL listing date counted as
                    // today.
                    if (tnIlliquidscrips == 0)
                    {
                        lcSqlQuery = lcSqlQuery + " and nvl(p19.fcstatus,'-') not in ";
                        lcSqlQuery = lcSqlQuery + " ('Suspended in Trading', ";
                        lcSqlQuery = lcSqlQuery + " 'Suspension in B.Group Securities') ";
                    }
                    else
                    {
                        lcSqlQuery = lcSqlQuery + " and a.fcisin not in (select nvl(fccdslisin,fcisin) from scim_ydpm_yap_privatedb ";
                        lcSqlQuery = lcSqlQuery + " where fcactive = 'N') ";
                        lcSqlQuery = lcSqlQuery + " and nvl(p19.fcstatus,'-') <> 'Suspended in Trading' ";
                        // tdMarketdate is embedded as dd-MMM-yyyy text and compared with a date
                        // column, so Oracle converts it using the session's date format and
                        // language. The month abbreviation comes from the current .NET culture.
                        lcSqlQuery = lcSqlQuery + " and nvl(a.fdlistingdate,sysdate) <= '" + tdMarketdate.ToString("dd-MMM-yyyy") + "' ";
                    }
                    // Opens an IN subquery on market_master_rates_custodialdb, aliased e. Every
                    // condition appended up to the ' ) ' further down belongs inside it, so a new
                    // filter on e must go before that closing parenthesis. Illiquid or
                    // approved-only runs require bliquidity_flag 'Y'. Other runs exclude only 'X',
                    // and NULL passes through nvl.
                    if (tnIlliquidscrips == 1 || tnOnlyapprovedscrip == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and a.fcisin in (select e.scripisin from market_master_rates_custodialdb e where e.bliquidity_flag = 'Y' ";
                    }
                    else
                    {
                        lcSqlQuery = lcSqlQuery + " and a.fcisin in (select e.scripisin from market_master_rates_custodialdb e where nvl(e.bliquidity_flag,'-') <> 'X' ";
                    }
                    lcSqlQuery = lcSqlQuery + " and e.scripcode = a.searchtext ";
                    // cl_date must equal tdIlldate, embedded as dd-MMM-yyyy text, and the e row
                    // must have a non-zero n57rnv.
                    lcSqlQuery = lcSqlQuery + " and e.cl_date = '" + tdIlldate.ToString("dd-MMM-yyyy") + "' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(e.n57rnv,0) <> 0 ";
                    if (tnOnlyapprovedscrip == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and e.uf3 = 'Y' ";
                    }
                    if (tnIlliquidscrips == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and nvl(e.idm,'-') <> '-' ";
                    }
                    // Optional tests inside the e subquery. The first requires a current, active
                    // scrip entry for the beneficiary DP id and code. The SEBI MTF switch below
                    // requires a try_rdp118c row for the firm, the exchange and the client branch.
                    // Both reuse binds added once for the whole statement.
                    if (tnBenapprovedscrips == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and exists (select 1 from scim_ydpm_yap_privatedb e1 ";
                        lcSqlQuery = lcSqlQuery + " where nvl(e1.fccdslisin,e1.fcisin) = e.scripisin and e1.fcactive = 'Y' ";
                        lcSqlQuery = lcSqlQuery + " and e1.d8 = :pbendpcode ";
                        lcSqlQuery = lcSqlQuery + " and e1.akt_tstd_m3 = :pbendpid ";
                        lcSqlQuery = lcSqlQuery + " and e1.df9 <= sysdate ) ";
                    }
                    if (tnSebimtfapprovedscrips == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and exists (select m6 from try_rdp118c ";
                        lcSqlQuery = lcSqlQuery + " where ix3fcac_rfk = :pfirmnumber ";
                        lcSqlQuery = lcSqlQuery + " and m6 = e.scripisin ";
                        lcSqlQuery = lcSqlQuery + " and fcnseexchcd = :pexchangecode ";
                        lcSqlQuery = lcSqlQuery + " and ti2cuser = a.clientbranch ) ";
                    }
                    // Closes the e subquery opened above.
                    lcSqlQuery = lcSqlQuery + " ) ";
                    // The client branch must exist both in del_rela_11_ldia4_dbs and in
                    // dpplacct1221_privatedb for the bound firm.
                    lcSqlQuery = lcSqlQuery + "and exists (select ti2cuser from del_rela_11_ldia4_dbs where tjq_rs_ctcl_rs = :pfirmnumber and ti2cuser = a.clientbranch ) ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.clientbranch,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcbranch,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + "and exists (select ti2cuser from dpplacct1221_privatedb where fcfirmnumber = :pfirmnumber and ti2cuser = a.clientbranch ) ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin = c10.fcisin(+) ";
                    lcSqlQuery = lcSqlQuery + " and nvl(c10.fcblocked,'N') = 'N' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(c.fcactive,'Y') = 'Y' ";
                    // Firm, financial year, exchange and book type come from binds. A NULL bind
                    // value matches no row, so a null gcFirmnumber or tcExchangecode yields no
                    // data.
                    lcSqlQuery = lcSqlQuery + "and a.fcfirmnumber = :pfirmnumber ";
                    lcSqlQuery = lcSqlQuery + "and a.financialyear = :pfinancialyear ";
                    lcSqlQuery = lcSqlQuery + "and a.exchangecode = :pexchangecode ";
                    lcSqlQuery = lcSqlQuery + "and a.fcbranch is not null ";
                    lcSqlQuery = lcSqlQuery + "and a.fcdpclientid is not null ";
                    lcSqlQuery = lcSqlQuery + "and a.fcisin is not null ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.bseqty,0) <> 0 ";
                    lcSqlQuery = lcSqlQuery + "and nvl(d.fcactive,'Y') = 'Y' ";
                    lcSqlQuery = lcSqlQuery + "and nvl(c.fcclosed,'N') = 'N' ";
                    lcSqlQuery = lcSqlQuery + "and nvl(d.fcclosed,'N') = 'N' ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.fcsuspended,'N') = 'N' ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.fcexchcd,'-') = :pexchangecode ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.fbseclosingrate,0) > 0 ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.wholesaleperct,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.booktypecode,'-') = :pbooktypecode ";
                    // With tnOnlySebimtfclients set, the client must be found through the join of
                    // scim_ydpm_yap_privatedb and try_se55_dbs, and sub_ti2c must be M, A1 or A.
                    if (tnOnlySebimtfclients == 1)
                    {
                        lcSqlQuery = lcSqlQuery + "and exists (select account_no from scim_ydpm_yap_privatedb,try_se55_dbs ";
                        lcSqlQuery = lcSqlQuery + " where m8 = i1we ";
                        lcSqlQuery = lcSqlQuery + " and account_no = a.fcdpclientid) ";
                    }
                    // Drops ISINs already recorded in p12x_ai for this firm on tdPoadate. It then
                    // restricts to the bound DP id and appends the branch and hierarchy fragments
                    // built earlier.
                    lcSqlQuery = lcSqlQuery + "AND NOT exists (select temp from p12x_ai where ti2cfamily = :pfirmnumber ";
                    lcSqlQuery = lcSqlQuery + "		and df25 = '" + tdPoadate.ToString("dd-MMM-yyyy") + "' ";
                    lcSqlQuery = lcSqlQuery + "		and fcisin = a.fcisin ) and symleft_frm_rfk = :pdpid " + lcDemwhere + lcSkippedclientsWhere;
                    if (tnOnlySebimtfclients == 1)
                    {
                        lcSqlQuery = lcSqlQuery + "and sub_ti2c in ('M','A1','A') ";
                    }
                    // The grouping lists every non-aggregated selected expression. A column added
                    // to the select list must also be added here, or Oracle rejects the statement.
                    lcSqlQuery = lcSqlQuery + "group by a.fcisin ";
                    lcSqlQuery = lcSqlQuery + ",nvl(a.fcscripname,a.fcisin) ";
                    lcSqlQuery = lcSqlQuery + ",nvl(p19.fccdslisin,a.fcisin) ";
                    lcSqlQuery = lcSqlQuery + ",nvl(p19.FCNSDLISIN,a.fcisin) ";
                    lcSqlQuery = lcSqlQuery + ",a.fbseclosingrate ";
                    lcSqlQuery = lcSqlQuery + ",a.wholesaleperct ";
                    lcSqlQuery = lcSqlQuery + ",c.ames_wallet_balance ";
                    lcSqlQuery = lcSqlQuery + ",seller_client ";
                    lcSqlQuery = lcSqlQuery + ",c.df6 ";
                    lcSqlQuery = lcSqlQuery + ",c.aol ";
                    lcSqlQuery = lcSqlQuery + ",a.sessionid ";
                    lcSqlQuery = lcSqlQuery + ",a.processflag ";
                    lcSqlQuery = lcSqlQuery + ",a.processstatus ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequeno ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequedate ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefaccount ";
                    lcSqlQuery = lcSqlQuery + ",a.searchtext ";
                    lcSqlQuery = lcSqlQuery + ",a.searchcode ";
                    lcSqlQuery = lcSqlQuery + ",a.exchcode ";
                    lcSqlQuery = lcSqlQuery + ",c.jn9_pff ";
                    // Keeps a group only when its net quantity clears the threshold. Net is
                    // sum(ploa8_tamount*bseqty), minus all qtydelivered for the ISIN, minus
                    // fnqtyallocated at status '23' with both flags 'Y', minus fnqtyallocated at
                    // status '30' with p205 'Y' and no session flag. These subtractions match on
                    // ISIN alone, across every client and branch. Example: 100 - 40 - 30 - 25 = 5,
                    // which passes both thresholds, while 4 would pass only '> 0'.
                    lcSqlQuery = lcSqlQuery + " having sum(ploa8_tamount*a.bseqty) ";
                    lcSqlQuery = lcSqlQuery + " - nvl((select sum(qtydelivered) ";
                    lcSqlQuery = lcSqlQuery + " from Poa8_private b ";
                    lcSqlQuery = lcSqlQuery + " where b.fcisin = a.fcisin),0) ";
                    lcSqlQuery = lcSqlQuery + " - nvl((select sum(fnqtyallocated) from Poa8_private b ";
                    lcSqlQuery = lcSqlQuery + " where b.fcisin = a.fcisin ";
                    lcSqlQuery = lcSqlQuery + " and b.fstatusnsdl = '23' ";
                    lcSqlQuery = lcSqlQuery + " and b.p205 = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and b.blsessioncreatednsdl = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " ),0) ";
                    lcSqlQuery = lcSqlQuery + " - nvl((select sum(fnqtyallocated) from Poa8_private b ";
                    lcSqlQuery = lcSqlQuery + " where b.fcisin = a.fcisin ";
                    lcSqlQuery = lcSqlQuery + " and b.fstatusnsdl = '30' ";
                    lcSqlQuery = lcSqlQuery + " and b.p205 = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(b.blsessioncreatednsdl,'N') = 'N' ";
                    lcSqlQuery = lcSqlQuery + " ),0) ";
                    // Runs with tnIlliquidscrips at 0 need a net above 0, and illiquid runs need
                    // at least 5.
                    if (tnIlliquidscrips == 0)
                    {
                        lcSqlQuery = lcSqlQuery + " > 0 ";
                    }
                    else
                    {
                        lcSqlQuery = lcSqlQuery + " >= 5 ";
                    }
                    // ISINs in these three literal NOT IN lists, and the scrip codes FOODS and
                    // STEEL, are dropped in this shape. Changing the exclusions means editing
                    // these strings. The sixth part of the other shape repeats the lists, with a
                    // longer list of scrip codes.
                    lcSqlQuery = lcSqlQuery + " and a.fcisin not in ('INE915B01202','INE915B01236','INE915B01251','INE347B01024',";
                    lcSqlQuery = lcSqlQuery + "'INE237C01022','INF174K01EX5','INE749A07038','INE404J08036',";
                    lcSqlQuery = lcSqlQuery + "'INE302J08024','INE404J08028','INE699N08017','INE001L08066',";
                    lcSqlQuery = lcSqlQuery + "'INE919J08021','INE404J08010','INE404J08077','INE237C08020',";
                    lcSqlQuery = lcSqlQuery + "'INE505G08039','INE151E08069','INE404J08044','INE404J08051',";
                    lcSqlQuery = lcSqlQuery + "'INE595I08011','INE344J08024','INE200H08107','INE200H08115',";
                    lcSqlQuery = lcSqlQuery + "'INE404J08069','INE023R08018','INE505G08021','INE337I08056',";
                    lcSqlQuery = lcSqlQuery + "'INE737J08048','INE045L08012','INE081H08074','INE081H08082') ";
                    lcSqlQuery = lcSqlQuery + " and trim(upper(a.searchtext)) not in ";
                    lcSqlQuery = lcSqlQuery + "('FOODS','STEEL') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin not in (";
                    lcSqlQuery = lcSqlQuery + "'INE148P08078','INE398B08027','INE240L08127','INE240L08119',";
                    lcSqlQuery = lcSqlQuery + "'INE797J08014','INE313J08037','INE208F08086','INE871L08045',";
                    lcSqlQuery = lcSqlQuery + "'INE456M08025','INE456M08033','INE456M08041','INE915B08UF5',";
                    lcSqlQuery = lcSqlQuery + "'INE347B08014','INE195G08020','INE728J08038','INE914K08098',";
                    lcSqlQuery = lcSqlQuery + "'INE090J08040','INE656L08015','INE592J08058','INE337I08064',";
                    lcSqlQuery = lcSqlQuery + "'INE151E08093','INE232P08127','INE194L08078','INE194L08086',";
                    lcSqlQuery = lcSqlQuery + "'INE731J08032','INE477J08037','INE477J08045','INE932J08021',";
                    lcSqlQuery = lcSqlQuery + "'INE139K08042','INF173K08145','INE914K08080','INE404J08085',";
                    lcSqlQuery = lcSqlQuery + "'INE170D08018','INE170D08026','INE231J08078','INE155S08011',";
                    lcSqlQuery = lcSqlQuery + "'INE231J08086','INE850L08029','INE726J08044','INE850L08037',";
                    lcSqlQuery = lcSqlQuery + "'INE303I08022','INE660L08033','INE359J08028','INE659L08043',";
                    lcSqlQuery = lcSqlQuery + "'INE659L08019','INE827L08078','INE737J08055','INE237C08055',";
                    lcSqlQuery = lcSqlQuery + "'INE355J08102','INE021L08056','INE304H08013','INE159L08020',";
                    lcSqlQuery = lcSqlQuery + "'INE858L08068','INE939J08025','INE591L08027','INE151E08085',";
                    lcSqlQuery = lcSqlQuery + "'INE404J08093','INE939J08017','INE120L08024','INE120L08016',";
                    lcSqlQuery = lcSqlQuery + "'INE718J08043','INE939J08082','INE090J08057','INE939J08058',";
                    lcSqlQuery = lcSqlQuery + "'INE939J08066','INE925K08033','INE354E08019','INE505G08054',";
                    lcSqlQuery = lcSqlQuery + "'INE955J08060','INE955J08078','INE955J08086','INE369G08010',";
                    lcSqlQuery = lcSqlQuery + "'IN9231J08010','INE731J08040','INE360C08043','INE573J08017',";
                    lcSqlQuery = lcSqlQuery + "'INE364O08019','INE404J08119','INE881J08065','INE954G08015',";
                    lcSqlQuery = lcSqlQuery + "'INE050I08020','INE150N08029','INE848C08017','INE915B08256',";
                    lcSqlQuery = lcSqlQuery + "'INE900G08010','INE871L08052','INE527K08031','INE808J08042',";
                    lcSqlQuery = lcSqlQuery + "'INE120L08032','INE499J08024','INE956J08076','INE145F08029',";
                    lcSqlQuery = lcSqlQuery + "'INE956J08043','INE956J08050','INE030M08051','INE030M08069',";
                    lcSqlQuery = lcSqlQuery + "'INE934J08024','INE896I08029','INE914K08072','INE505G08047',";
                    lcSqlQuery = lcSqlQuery + "'INE094E08016','INE337I08072','INE404J08036','INE564J08027',";
                    lcSqlQuery = lcSqlQuery + "'IN9871L08052','INE337I08080','INE191H08039','INE404J08028',";
                    lcSqlQuery = lcSqlQuery + "'INE872L08067','INE900L08028','INE954G08031','INE956J08068') ";
                    // Drops rows whose reversed searchtext first contains '6G' at position 2,
                    // meaning text that ends in 'G6' plus one character. 'ABCG6Z': length 6,
                    // reversed 'Z6GCBA', instr 2, so 6-2+2 = 6 equals the length and the row goes.
                    // 'ABCG6' gives instr 1 and 7, and text without '6G' gives length+2, so both
                    // stay. A NULL searchtext makes the test unknown and drops the row.
                    lcSqlQuery = lcSqlQuery + " and (length(a.searchtext) ";
                    lcSqlQuery = lcSqlQuery + " - instr(reverse(a.searchtext),'6G') + 2) ";
                    lcSqlQuery = lcSqlQuery + " not in (length(a.searchtext)) ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcisin,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcscripname,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcisin,'-') not in (";
                    lcSqlQuery = lcSqlQuery + "'INE387G08025','INE474G08011',";
                    lcSqlQuery = lcSqlQuery + "'INE001L08074','INE337I08007',";
                    lcSqlQuery = lcSqlQuery + "'INE956J08084','INE337I08015',";
                    lcSqlQuery = lcSqlQuery + "'INE584O08012','INE090J08023',";
                    lcSqlQuery = lcSqlQuery + "'INE486J08022','INE939J08074',";
                    lcSqlQuery = lcSqlQuery + "'INE049E08011','INE859Y07040',";
                    lcSqlQuery = lcSqlQuery + "'INE659L08035','INE915B08199',";
                    lcSqlQuery = lcSqlQuery + "'INE151E08077','INE956J08035',";
                    lcSqlQuery = lcSqlQuery + "'INE222H08029','INE612J08010',";
                    lcSqlQuery = lcSqlQuery + "'IN9612J08018','INE947K08015',";
                    lcSqlQuery = lcSqlQuery + "'INE547P08012',";
                    lcSqlQuery = lcSqlQuery + "'INE563O08011',";
                    lcSqlQuery = lcSqlQuery + "'INE850L08045',";
                    lcSqlQuery = lcSqlQuery + "'INE956J08092',";
                    lcSqlQuery = lcSqlQuery + "'INE956J08027') ";
                    // Sorts the result by its first column, fcisin.
                    lcSqlQuery = lcSqlQuery + " order by 1 ";
                }
                else
                {
                    // The first of six UNION ALL parts covers cash settlement rows
                    // (fcsettlementtype 'C', status '11') from Poa8_private. Its quantity is
                    // allocated minus delivered, restricted by tcCashsettlementfilter and
                    // lcDownwhere. UNION ALL matches columns by position, so every part selects
                    // the same columns in the same order.
                    lcSqlQuery = lcSqlQuery + "Select distinct nvl(a.fcisin,'-') fcisin ";
                    lcSqlQuery = lcSqlQuery + ",sum(nvl(a.fnqtyallocated,0)-nvl(a.qtydelivered,0)) a114qty ";
                    lcSqlQuery = lcSqlQuery + ",a.fcscripname,a.fcisin fcisinorig,a.fcisin fcisinnorm ";
                    lcSqlQuery = lcSqlQuery + ",a.fbseclosingrate,a.wholesaleperct ";
                    // Parts that read Poa8_private report fnseller and promoteradjustmentqty as 0.
                    // The Ploa8_temp part derives them from seller_client and c.aol.
                    lcSqlQuery = lcSqlQuery + ",c.ames_wallet_balance walletbalance,0 fnseller ";
                    lcSqlQuery = lcSqlQuery + ",c.df6,0 promoteradjustmentqty ";
                    lcSqlQuery = lcSqlQuery + ",a.sessionid,a.processflag,a.processstatus ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequeno,a.fcbenefchequedate,a.fcbenefaccount ";
                    lcSqlQuery = lcSqlQuery + ",a.searchtext,a.searchcode,a.exchcode ";
                    lcSqlQuery = lcSqlQuery + ",'' fcrow,c.jn9_pff ";
                    // When tnProductpickup is 1, fcproduct is appended as the last column in all
                    // six parts, which keeps their column counts equal. A new part must follow the
                    // same rule.
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + ",max(a.fcproduct) fcproduct ";
                    }
                    lcSqlQuery = lcSqlQuery + " from Poa8_private a ";
                    lcSqlQuery = lcSqlQuery + ",address_details c ";
                    lcSqlQuery = lcSqlQuery + ",wt_revenue_alloweddb d ";
                    lcSqlQuery = lcSqlQuery + " where symleft_frm_rfk = nvl(a.fcdpid,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') = nvl(c.p739,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid = d.p739 ";
                    lcSqlQuery = lcSqlQuery + " and p72 not in ('N','D') ";
                    lcSqlQuery = lcSqlQuery + " and (prefimary_rr is not null and instr(prefimary_rr,'RVRMPSTD') = 0 ";
                    lcSqlQuery = lcSqlQuery + " and fstatusnsdl in ('11') ";
                    lcSqlQuery = lcSqlQuery + " and instr(prefimary_rr,'RVRMPRSD') = 0 and instr(prefimary_rr,'RVRMPPLD') = 0 ) ";
                    lcSqlQuery = lcSqlQuery + " and blsessioncreatednsdl = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and p205 = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and symleft_frm_the_gbl_to_rs=nvl(c.df6,'-') ";
                    lcSqlQuery = lcSqlQuery + " and symtop_gbl_agg_closing_qty=nvl(m12,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcindclientinst = nvl(d.fccalloutcome1,a.fcindclientinst) ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcsettlementtype,'-') = 'C' ";
                    lcSqlQuery = lcSqlQuery + " and a.fcfirmnumber = :pfirmnumber ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid is not null ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnqtyallocated,0) <> 0 ";
                    lcSqlQuery = lcSqlQuery + " and a.fdbooklockingdate is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.transactiontype is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.transactionsubtype is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.transactiontime is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.fbtransactiontimeinsec >= 0 ";
                    // The caller's filter text follows 'a.fcsettlementno' directly, so it must
                    // supply both operator and operand, e.g. "in ('S1','S2')". An empty filter
                    // leaves the condition incomplete and the statement fails in the catch block.
                    lcSqlQuery = lcSqlQuery + " and a.fcsettlementno " + tcCashsettlementfilter;
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnbankaccount,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.qtydelivered,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnpeakshortage,0) >= 0 ";
                    // tnPeakshortage is concatenated as an integer limit. A value of 0 gives
                    // 'nvl(a.fnpeakflag,0) <= 0', so rows with a positive peak flag are left out,
                    // and 1 also admits flag 1.
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnpeakflag,0) <= " + tnPeakshortage + " ";
                    lcSqlQuery = lcSqlQuery + " and a.fcbranch is not null " + lcDownwhere;
                    lcSqlQuery = lcSqlQuery + " group by a.fcisin,a.fcscripname,a.fbseclosingrate,a.wholesaleperct,c.ames_wallet_balance,c.df6,a.sessionid,a.processflag,a.processstatus,a.fcbenefchequeno,a.fcbenefchequedate,a.fcbenefaccount,a.searchtext,a.searchcode,a.exchcode,c.jn9_pff ";
                    lcSqlQuery = lcSqlQuery + " union all ";
                    // The second part covers physical settlement ('P') rows at status '23' and
                    // contributes the negative of qtydelivered, so a delivery of 30 adds -30 to
                    // its group.
                    lcSqlQuery = lcSqlQuery + "select nvl(a.fcisin,'-') fcisin ";
                    lcSqlQuery = lcSqlQuery + ",sum(0-nvl(a.qtydelivered,0)) a114qty ";
                    lcSqlQuery = lcSqlQuery + ",a.fcscripname,a.fcisin fcisinorig,a.fcisin fcisinnorm ";
                    lcSqlQuery = lcSqlQuery + ",a.fbseclosingrate,a.wholesaleperct ";
                    lcSqlQuery = lcSqlQuery + ",c.ames_wallet_balance walletbalance,0 fnseller ";
                    lcSqlQuery = lcSqlQuery + ",c.df6,0 promoteradjustmentqty ";
                    lcSqlQuery = lcSqlQuery + ",a.sessionid,a.processflag,a.processstatus ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequeno,a.fcbenefchequedate,a.fcbenefaccount ";
                    lcSqlQuery = lcSqlQuery + ",a.searchtext,a.searchcode,a.exchcode,'' fcrow,c.jn9_pff ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + ",max(a.fcproduct) fcproduct ";
                    }
                    lcSqlQuery = lcSqlQuery + " from Poa8_private a ";
                    lcSqlQuery = lcSqlQuery + ",address_details c ";
                    lcSqlQuery = lcSqlQuery + ",wt_revenue_alloweddb d ";
                    lcSqlQuery = lcSqlQuery + " where symleft_frm_rfk = nvl(a.fcdpid,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') = nvl(c.p739,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid = d.p739 ";
                    lcSqlQuery = lcSqlQuery + " and p72 not in ('N','D') ";
                    lcSqlQuery = lcSqlQuery + " and (prefimary_rr is not null and instr(prefimary_rr,'RVRMPSTD') = 0 ";
                    lcSqlQuery = lcSqlQuery + " and fstatusnsdl = '23' ";
                    lcSqlQuery = lcSqlQuery + " and instr(prefimary_rr,'RVRMPRSD') = 0 and instr(prefimary_rr,'RVRMPPLD') = 0 ) ";
                    lcSqlQuery = lcSqlQuery + " and blsessioncreatednsdl = 'Y' and p205 = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and symleft_frm_the_gbl_to_rs = nvl(c.df6,'-') ";
                    lcSqlQuery = lcSqlQuery + " and symtop_gbl_agg_closing_qty = nvl(m12,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(d.fccalloutcome1,a.fcindclientinst) = a.fcindclientinst ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcsettlementtype,'-') = 'P' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcisin,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fdbooklockingdate,sysdate) is not null ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.transactiontype,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.transactionsubtype,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.transactiontime,'-') <> '-' ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and nvl(a.fcproduct,'-') <> '-' ";
                    }
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fbtransactiontimeinsec,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.qtydelivered,0) <> 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnbankaccount,-1) >= -1 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnqtyallocated,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnpeakshortage,-1) >= -1 ";
                    lcSqlQuery = lcSqlQuery + " and a.clientbranch is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.fcfirmnumber = :pfirmnumber ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcbranch,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and a.fcscripname is not null ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fbseclosingrate,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.wholesaleperct,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnpeakflag,0) <= " + tnPeakshortage + " ";
                    lcSqlQuery = lcSqlQuery + " and a.fcsettlementno " + tcPhysicalsettlementfilter;
                    lcSqlQuery = lcSqlQuery + " group by a.fcisin,a.fcscripname,a.fbseclosingrate,a.wholesaleperct,c.ames_wallet_balance,c.df6,a.sessionid,a.processflag,a.processstatus,a.fcbenefchequeno,a.fcbenefchequedate,a.fcbenefaccount,a.searchtext,a.searchcode,a.exchcode,c.jn9_pff union all ";
                    // The third part covers physical settlement rows at status '30' and
                    // contributes fnqtyallocated unchanged.
                    lcSqlQuery = lcSqlQuery + "select nvl(a.fcisin,'-') fcisin,sum(nvl(a.fnqtyallocated,0)) a114qty ";
                    lcSqlQuery = lcSqlQuery + ",a.fcscripname,a.fcisin fcisinorig,a.fcisin fcisinnorm ";
                    lcSqlQuery = lcSqlQuery + ",a.fbseclosingrate,a.wholesaleperct,c.ames_wallet_balance walletbalance,0 fnseller ";
                    lcSqlQuery = lcSqlQuery + ",c.df6,0 promoteradjustmentqty,a.sessionid,a.processflag,a.processstatus ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequeno,a.fcbenefchequedate,a.fcbenefaccount ";
                    lcSqlQuery = lcSqlQuery + ",a.searchtext,a.searchcode,a.exchcode,'' fcrow,c.jn9_pff ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + ",max(a.fcproduct) fcproduct ";
                    }
                    lcSqlQuery = lcSqlQuery + " from Poa8_private a,address_details c,wt_revenue_alloweddb d ";
                    lcSqlQuery = lcSqlQuery + " where symleft_frm_rfk = nvl(a.fcdpid,'-') and nvl(a.fcdpclientid,'-') = nvl(c.p739,'-') and a.fcdpclientid = d.p739 ";
                    lcSqlQuery = lcSqlQuery + " and p72 not in ('N','D') and fstatusnsdl = '30' ";
                    lcSqlQuery = lcSqlQuery + " and blsessioncreatednsdl = 'Y' and p205 = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and symtop_gbl_agg_closing_qty = nvl(m12,'-') and symleft_frm_the_gbl_to_rs = nvl(c.df6,'-') ";
                    lcSqlQuery = lcSqlQuery + " and symtop_gbl_agg_closing_qty = nvl(m12,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(d.fccalloutcome1,a.fcindclientinst) = a.fcindclientinst ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcsettlementtype,'-') = 'P' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcisin,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fdbooklockingdate,sysdate) is not null ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.transactiontype,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.transactionsubtype,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.transactiontime,'-') <> '-' ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and nvl(a.fcproduct,'-') <> '-' ";
                    }
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fbtransactiontimeinsec,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnqtyallocated,0) <> 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnbankaccount,-1) >= -1 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.qtydelivered,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnpeakshortage,-1) >= -1 ";
                    lcSqlQuery = lcSqlQuery + " and a.clientbranch is not null and a.fcbranch is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.fcfirmnumber = :pfirmnumber ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcscripname,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fbseclosingrate,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.wholesaleperct,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(c.ames_wallet_balance,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnpeakflag,0) <= " + tnPeakshortage + " ";
                    lcSqlQuery = lcSqlQuery + " and a.fcsettlementno " + tcPhysicalsettlementfilter;
                    lcSqlQuery = lcSqlQuery + " group by a.fcisin,a.fcscripname,a.fbseclosingrate,a.wholesaleperct,c.ames_wallet_balance,c.df6,a.sessionid,a.processflag,a.processstatus,a.fcbenefchequeno,a.fcbenefchequedate,a.fcbenefaccount,a.searchtext,a.searchcode,a.exchcode,c.jn9_pff union all  ";
                    // The fourth part covers 'T' settlement rows at status '20', allocated minus
                    // delivered, restricted by lcSettwhere and tcDematsettlementfilter.
                    lcSqlQuery = lcSqlQuery + "select nvl(a.fcisin,'-') fcisin,sum(nvl(a.fnqtyallocated,0)-nvl(a.qtydelivered,0)) a114qty ";
                    lcSqlQuery = lcSqlQuery + ",a.fcscripname,a.fcisin fcisinorig,a.fcisin fcisinnorm ";
                    lcSqlQuery = lcSqlQuery + ",a.fbseclosingrate,a.wholesaleperct,c.ames_wallet_balance walletbalance,0 fnseller ";
                    lcSqlQuery = lcSqlQuery + ",c.df6,0 promoteradjustmentqty ";
                    lcSqlQuery = lcSqlQuery + ",a.sessionid,a.processflag,a.processstatus ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequeno,a.fcbenefchequedate,a.fcbenefaccount ";
                    lcSqlQuery = lcSqlQuery + ",a.searchtext,a.searchcode,a.exchcode,'' fcrow,c.jn9_pff ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + ",max(a.fcproduct) fcproduct ";
                    }
                    lcSqlQuery = lcSqlQuery + " from Poa8_private a,address_details c,wt_revenue_alloweddb d ";
                    lcSqlQuery = lcSqlQuery + " where symleft_frm_rfk = nvl(a.fcdpid,'-') and p72 not in ('N','D') and fstatusnsdl = '20' ";
                    lcSqlQuery = lcSqlQuery + " and blsessioncreatednsdl = 'Y' and p205 = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') = nvl(c.p739,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid = d.p739 ";
                    lcSqlQuery = lcSqlQuery + " and symtop_gbl_agg_closing_qty = nvl(m12,'-') and symleft_frm_the_gbl_to_rs = nvl(c.df6,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcindclientinst = nvl(d.fccalloutcome1,a.fcindclientinst) ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fdbooklockingdate,sysdate) is not null ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.transactiontype,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcsettlementtype,'-') = 'T' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.transactiontime,'-') <> '-' ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and nvl(a.fcproduct,'-') <> '-' and a.fcproduct is not null ";
                    }
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fbtransactiontimeinsec,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnqtyallocated,0) <> 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fdbooklockingdate,sysdate) <= sysdate ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnqtyallocated,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and a.clientbranch is not null ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcscripname,' ') <> ' ' ";
                    lcSqlQuery = lcSqlQuery + " and a.fcbranch is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid is not null ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fbseclosingrate,-1) >= -1 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.wholesaleperct,-1) >= -1 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(c.ames_wallet_balance,-1) >= -1 ";
                    lcSqlQuery = lcSqlQuery + " and a.fcfirmnumber = :pfirmnumber ";
                    lcSqlQuery = lcSqlQuery + " and nvl(d.fcactive,'Y') = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(c.fcactive,'Y') = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcsuspended,'N') = 'N' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnbankaccount,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.qtydelivered,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnpeakshortage,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and a.fcbranch is not null " + lcSettwhere;
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnpeakflag,0) <= " + tnPeakshortage + " ";
                    lcSqlQuery = lcSqlQuery + " and a.transactiontype is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.transactionsubtype is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.transactiontime is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.fbtransactiontimeinsec >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and a.fcsettlementno " + tcDematsettlementfilter;
                    lcSqlQuery = lcSqlQuery + " group by a.fcisin,a.fcscripname,a.fbseclosingrate,a.wholesaleperct,c.ames_wallet_balance,c.df6,a.sessionid,a.processflag,a.processstatus,a.fcbenefchequeno,a.fcbenefchequedate,a.fcbenefaccount,a.searchtext,a.searchcode,a.exchcode,c.jn9_pff union all  ";
                    // The fifth part covers 'D' settlement rows booked on or before tdPoadate,
                    // with the branch and hierarchy fragments. Its GROUP BY adds settlement
                    // number, bank account, booking date, transaction time, branch and client, so
                    // one ISIN can yield several rows. HAVING drops the groups whose allocated
                    // minus delivered nets to 0.
                    lcSqlQuery = lcSqlQuery + "select nvl(a.fcisin,'-') fcisin,sum(nvl(a.fnqtyallocated,0)-nvl(a.qtydelivered,0)) a114qty ";
                    lcSqlQuery = lcSqlQuery + ",a.fcscripname,a.fcisin fcisinorig,a.fcisin fcisinnorm ";
                    lcSqlQuery = lcSqlQuery + ",a.fbseclosingrate,a.wholesaleperct,c.ames_wallet_balance walletbalance,0 fnseller ";
                    lcSqlQuery = lcSqlQuery + ",c.df6,0 promoteradjustmentqty ";
                    lcSqlQuery = lcSqlQuery + ",a.sessionid,a.processflag,a.processstatus ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequeno,a.fcbenefchequedate,a.fcbenefaccount ";
                    lcSqlQuery = lcSqlQuery + ",a.searchtext,a.searchcode,a.exchcode,'' fcrow,c.jn9_pff ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + ",max(a.fcproduct) fcproduct ";
                    }
                    lcSqlQuery = lcSqlQuery + " from Poa8_private a,address_details c,wt_revenue_alloweddb d ";
                    // With tnProductpickup at 1, product_master is inner-joined and needs an
                    // active entry for the row's product. Otherwise 'where 1 = 1' lets each
                    // following condition start with ' and'.
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + ",product_master pm where pm.fcproduct = a.fcproduct ";
                    }
                    else
                    {
                        lcSqlQuery = lcSqlQuery + " where 1 = 1 ";
                    }
                    lcSqlQuery = lcSqlQuery + " and symleft_frm_rfk = nvl(a.fcdpid,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcfirmnumber = :pfirmnumber " + lcDemwhere + lcSkippedclientsWhere;
                    lcSqlQuery = lcSqlQuery + " and a.fdbooklockingdate <= '" + tdPoadate.ToString("dd-MMM-yyyy") + "' ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid is not null ";
                    lcSqlQuery = lcSqlQuery + " and p72 not in ('N','D') ";
                    lcSqlQuery = lcSqlQuery + " and blsessioncreatednsdl = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and p205 = 'Y' ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and nvl(pm.fcactive,'Y') = 'Y' ";
                    }
                    lcSqlQuery = lcSqlQuery + " and (prefimary_rr is not null and instr(prefimary_rr,'RVRMPSTD') = 0 ";
                    lcSqlQuery = lcSqlQuery + " and instr(prefimary_rr,'RVRMPRSD') = 0 ";
                    lcSqlQuery = lcSqlQuery + " and instr(prefimary_rr,'RVRMPPLD') = 0) ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') = nvl(c.p739,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid = d.p739 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcsettlementtype,'-') = 'D' ";
                    lcSqlQuery = lcSqlQuery + " and symleft_frm_the_gbl_to_rs = nvl(c.df6,'-') ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and pm.fcproduct is not null ";
                    }
                    lcSqlQuery = lcSqlQuery + " and symtop_gbl_agg_closing_qty = nvl(m12,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcindclientinst = nvl(d.fccalloutcome1,a.fcindclientinst) ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnqtyallocated,0) <> 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.qtydelivered,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and a.fdbooklockingdate is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.transactiontype is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.transactionsubtype is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.transactiontime is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.fbtransactiontimeinsec >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnbankaccount,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and a.clientbranch is not null ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcscripname,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fbseclosingrate,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.wholesaleperct,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(c.ames_wallet_balance,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and nvl(d.fcactive,'Y') = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(c.fcactive,'Y') = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcsuspended,'N') = 'N' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fnpeakshortage,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + " and a.fcbranch is not null ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin is not null ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.searchtext,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " group by a.fcisin,a.fcscripname,a.fbseclosingrate,a.wholesaleperct,c.ames_wallet_balance,c.df6 ";
                    lcSqlQuery = lcSqlQuery + ",a.sessionid,a.processflag,a.processstatus,a.fcbenefchequeno,a.fcbenefchequedate,a.fcbenefaccount ";
                    lcSqlQuery = lcSqlQuery + ",a.searchtext,a.searchcode,a.exchcode,c.jn9_pff,a.fcsettlementno,a.fnbankaccount,a.fdbooklockingdate,a.transactiontime,a.fcbranch,a.fcdpclientid ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + ",pm.fcproduct ";
                    }
                    lcSqlQuery = lcSqlQuery + " having sum(nvl(a.fnqtyallocated,0)-nvl(a.qtydelivered,0)) <> 0 ";
                    lcSqlQuery = lcSqlQuery + " union all ";
                    // The sixth part covers Ploa8_temp rows, much as the single-select shape does,
                    // with these differences: the liquid branch also needs uf3 'Y', an active
                    // current scrip entry must exist, settlement type 'X' is excluded, more scrip
                    // codes are excluded, and HAVING subtracts only delivered quantity.
                    lcSqlQuery = lcSqlQuery + " select distinct nvl(a.fcisin,'-') fcisin ";
                    lcSqlQuery = lcSqlQuery + ",sum(ploa8_tamount*a.bseqty) a114qty ";
                    lcSqlQuery = lcSqlQuery + ",nvl(a.fcscripname,a.fcisin) fcscripname , nvl(p19.fccdslisin,a.fcisin) fcisinorig,nvl(p19.FCNSDLISIN,a.fcisin) fcisinnorm ";
                    lcSqlQuery = lcSqlQuery + ", a.fbseclosingrate,a.wholesaleperct ";
                    lcSqlQuery = lcSqlQuery + ",c.ames_wallet_balance walletbalance,2-nvl(seller_client,1) fnseller ";
                    lcSqlQuery = lcSqlQuery + ",c.df6,c.aol promoteradjustmentqty ";
                    lcSqlQuery = lcSqlQuery + ",a.sessionid,a.processflag,a.processstatus ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequeno ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequedate ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefaccount ";
                    lcSqlQuery = lcSqlQuery + ",a.searchtext ";
                    lcSqlQuery = lcSqlQuery + ",a.searchcode ";
                    lcSqlQuery = lcSqlQuery + ",a.exchcode ";
                    lcSqlQuery = lcSqlQuery + ",'' fcrow ";
                    lcSqlQuery = lcSqlQuery + ",c.jn9_pff ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + ",max(a.fcproduct) fcproduct ";
                    }
                    lcSqlQuery = lcSqlQuery + " from Ploa8_temp a ";
                    lcSqlQuery = lcSqlQuery + ",address_details c,wt_revenue_alloweddb d ";
                    lcSqlQuery = lcSqlQuery + " ,shares_held_by_unoff_ent_dbs c10 ";
                    if (File.Exists(tcImportfile))
                    {
                        lcSqlQuery = lcSqlQuery + ",(select fcisin,fcbranch from poar8_balance ";
                        lcSqlQuery = lcSqlQuery + " where nvl(systemfid,'-') <> '-' and fcbranch is not null ";
                        lcSqlQuery = lcSqlQuery + " and fcisin is not null ";
                        lcSqlQuery = lcSqlQuery + " and fcbranch is not null ";
                        lcSqlQuery = lcSqlQuery + " group by fcisin,fcbranch ";
                        lcSqlQuery = lcSqlQuery + " ) pb ";
                    }
                    else
                    {
                        lcSqlQuery = lcSqlQuery + ",(select '' fcisin,'' fcbranch from dual) pb ";
                    }
                    lcSqlQuery = lcSqlQuery + ",(select distinct nvl(fccdslisin,fcisin) fcisin,fccdslisin,FCNSDLISIN,fcstatus from scim_ydpm_yap_privatedb ";
                    lcSqlQuery = lcSqlQuery + " where df9 <= sysdate ";
                    lcSqlQuery = lcSqlQuery + " and df_rs >= sysdate ";
                    lcSqlQuery = lcSqlQuery + " and fcactive = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and :pbendpid = akt_tstd_m3 ";
                    lcSqlQuery = lcSqlQuery + " and :pbendpcode = d8 ) p19 ";
                    lcSqlQuery = lcSqlQuery + " where symleft_frm_rfk = nvl(a.fcdpid,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') = nvl(c.p739,'-') and a.fcdpclientid = d.p739 ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin = p19.fcisin and a.fcisin = pb.fcisin(+) and pb.fcisin is null ";
                    if (tnIlliquidscrips == 0)
                    {
                        // In this part, the Poa8_private check also requires p72 to be outside N
                        // and D.
                        lcSqlQuery = lcSqlQuery + " and a.fcisin in (select fcisin from Poa8_private ";
                        lcSqlQuery = lcSqlQuery + " where blsessioncreatednsdl = 'Y' and p72 not in ('N','D') ";
                        lcSqlQuery = lcSqlQuery + " and p205 = 'Y' ) ";
                    }
                    else
                    {
                        lcSqlQuery = lcSqlQuery + " and a.fcisin in (select e.scripisin from market_master_rates_custodialdb e ";
                        lcSqlQuery = lcSqlQuery + " where e.bliquidity_flag = 'Y' and e.uf3 = 'Y' ";
                        lcSqlQuery = lcSqlQuery + " and e.scripcode = a.searchtext ) ";
                    }
                    lcSqlQuery = lcSqlQuery + " and (a.prefimary_rr is not null ";
                    lcSqlQuery = lcSqlQuery + " and instr(a.prefimary_rr,'RVRMPSTD') = 0 ";
                    lcSqlQuery = lcSqlQuery + " and instr(a.prefimary_rr,'RVRMPRSD') = 0 ";
                    lcSqlQuery = lcSqlQuery + " and instr(a.prefimary_rr,'RVRMPPLD') = 0 ) ";
                    lcSqlQuery = lcSqlQuery + " and a.p72 not in ('N','D') ";
                    lcSqlQuery = lcSqlQuery + " and a.fstatusnsdl in ('11') ";
                    lcSqlQuery = lcSqlQuery + " and a.blsessioncreatednsdl = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and a.p205 = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and a.symleft_frm_the_gbl_to_rs = nvl(c.df6,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.symtop_gbl_agg_closing_qty = nvl(c.m12,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') = nvl(a.account_no,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin = nvl(p19.fcisin,a.fcisin) ";
                    lcSqlQuery = lcSqlQuery + " and symleft_frm_rfk = nvl(c.df6,'-') ";
                    lcSqlQuery = lcSqlQuery + " and symleft_frm_rfk = nvl(d.bmp_bi,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcdpclientid,'-') = nvl(d.fccalloutcome1,'-') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid = c.p739 ";
                    lcSqlQuery = lcSqlQuery + " and a.fcdpclientid = d.p739(+) ";
                    lcSqlQuery = lcSqlQuery + " and c10.R5(+) = nvl(d.introducerbroker,'-') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.ploa8_tamount,0) <> 0 ";
                    // Requires an active, current scrip entry that is not 'Suspended in Trading'
                    // for the beneficiary DP id and code, in addition to the p19 join.
                    lcSqlQuery = lcSqlQuery + " and exists (select 1 from scim_ydpm_yap_privatedb s ";
                    lcSqlQuery = lcSqlQuery + " where nvl(s.fccdslisin,s.fcisin) = a.fcisin ";
                    lcSqlQuery = lcSqlQuery + " and s.fcactive = 'Y' ";
                    lcSqlQuery = lcSqlQuery + " and s.akt_tstd_m3 = :pbendpid ";
                    lcSqlQuery = lcSqlQuery + " and s.d8 = :pbendpcode ";
                    lcSqlQuery = lcSqlQuery + " and s.df9 <= sysdate ";
                    lcSqlQuery = lcSqlQuery + " and s.df_rs >= sysdate ";
                    lcSqlQuery = lcSqlQuery + " and nvl(s.fcstatus,'-') <> 'Suspended in Trading' ";
                    lcSqlQuery = lcSqlQuery + " ) ";
                    if (tnProductpickup == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and nvl(a.fcproduct,' ') <> ' ' ";
                    }
                    if (File.Exists(tcImportfile))
                    {
                        lcSqlQuery = lcSqlQuery + "AND NOT exists (select temp from poar8_balance ";
                        lcSqlQuery = lcSqlQuery + "		where symleft_frm_rfk = a.fcdpid ";
                        lcSqlQuery = lcSqlQuery + "		and fcisin = a.fcisin ";
                        lcSqlQuery = lcSqlQuery + "		and fcbranch = a.fcbranch) ";
                    }
                    if (tnIlliquidscrips == 0)
                    {
                        lcSqlQuery = lcSqlQuery + " and nvl(p19.fcstatus,'-') not in ";
                        lcSqlQuery = lcSqlQuery + " ('Suspended in Trading', ";
                        lcSqlQuery = lcSqlQuery + " 'Suspension in B.Group Securities') ";
                    }
                    else
                    {
                        lcSqlQuery = lcSqlQuery + " and a.fcisin not in (select nvl(fccdslisin,fcisin) from scim_ydpm_yap_privatedb ";
                        lcSqlQuery = lcSqlQuery + " where fcactive = 'N') ";
                        lcSqlQuery = lcSqlQuery + " and nvl(p19.fcstatus,'-') <> 'Suspended in Trading' ";
                        lcSqlQuery = lcSqlQuery + " and nvl(a.fdlistingdate,sysdate) <= '" + tdMarketdate.ToString("dd-MMM-yyyy") + "' ";
                    }
                    if (tnIlliquidscrips == 1 || tnOnlyapprovedscrip == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and a.fcisin in (select e.scripisin from market_master_rates_custodialdb e where e.bliquidity_flag = 'Y' ";
                    }
                    else
                    {
                        lcSqlQuery = lcSqlQuery + " and a.fcisin in (select e.scripisin from market_master_rates_custodialdb e where nvl(e.bliquidity_flag,'-') <> 'X' ";
                    }
                    lcSqlQuery = lcSqlQuery + " and e.scripcode = a.searchtext ";
                    lcSqlQuery = lcSqlQuery + " and e.cl_date = '" + tdIlldate.ToString("dd-MMM-yyyy") + "' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(e.n57rnv,0) <> 0 ";
                    if (tnOnlyapprovedscrip == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and e.uf3 = 'Y' ";
                    }
                    if (tnIlliquidscrips == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and nvl(e.idm,'-') <> '-' ";
                    }
                    if (tnBenapprovedscrips == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and exists (select 1 from scim_ydpm_yap_privatedb e1 ";
                        lcSqlQuery = lcSqlQuery + " where nvl(e1.fccdslisin,e1.fcisin) = e.scripisin and e1.fcactive = 'Y' ";
                        lcSqlQuery = lcSqlQuery + " and e1.d8 = :pbendpcode ";
                        lcSqlQuery = lcSqlQuery + " and e1.akt_tstd_m3 = :pbendpid ";
                        lcSqlQuery = lcSqlQuery + " and e1.df9 <= sysdate ) ";
                    }
                    if (tnSebimtfapprovedscrips == 1)
                    {
                        lcSqlQuery = lcSqlQuery + " and exists (select m6 from try_rdp118c ";
                        lcSqlQuery = lcSqlQuery + " where ix3fcac_rfk = :pfirmnumber ";
                        lcSqlQuery = lcSqlQuery + " and m6 = e.scripisin ";
                        lcSqlQuery = lcSqlQuery + " and fcnseexchcd = :pexchangecode ";
                        lcSqlQuery = lcSqlQuery + " and ti2cuser = a.clientbranch ) ";
                    }
                    lcSqlQuery = lcSqlQuery + " ) ";
                    lcSqlQuery = lcSqlQuery + "and exists (select ti2cuser from del_rela_11_ldia4_dbs where tjq_rs_ctcl_rs = :pfirmnumber and ti2cuser = a.clientbranch ) ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.clientbranch,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcbranch,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + "and exists (select ti2cuser from dpplacct1221_privatedb where fcfirmnumber = :pfirmnumber and ti2cuser = a.clientbranch ) ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin = c10.fcisin(+) ";
                    lcSqlQuery = lcSqlQuery + " and nvl(c10.fcblocked,'N') = 'N' ";
                    lcSqlQuery = lcSqlQuery + " and nvl(c.fcactive,'Y') = 'Y' ";
                    lcSqlQuery = lcSqlQuery + "and a.fcfirmnumber = :pfirmnumber ";
                    lcSqlQuery = lcSqlQuery + "and a.financialyear = :pfinancialyear ";
                    lcSqlQuery = lcSqlQuery + "and a.exchangecode = :pexchangecode ";
                    lcSqlQuery = lcSqlQuery + "and a.fcbranch is not null ";
                    lcSqlQuery = lcSqlQuery + "and a.fcdpclientid is not null ";
                    lcSqlQuery = lcSqlQuery + "and a.fcisin is not null ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.bseqty,0) <> 0 ";
                    lcSqlQuery = lcSqlQuery + "and nvl(d.fcactive,'Y') = 'Y' ";
                    lcSqlQuery = lcSqlQuery + "and nvl(c.fcclosed,'N') = 'N' ";
                    lcSqlQuery = lcSqlQuery + "and nvl(d.fcclosed,'N') = 'N' ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.fcsuspended,'N') = 'N' ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.fcexchcd,'-') = :pexchangecode ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.fbseclosingrate,0) > 0 ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.wholesaleperct,0) >= 0 ";
                    lcSqlQuery = lcSqlQuery + "and nvl(a.booktypecode,'-') = :pbooktypecode ";
                    if (tnOnlySebimtfclients == 1)
                    {
                        lcSqlQuery = lcSqlQuery + "and exists (select account_no from scim_ydpm_yap_privatedb,try_se55_dbs ";
                        lcSqlQuery = lcSqlQuery + " where m8 = i1we ";
                        lcSqlQuery = lcSqlQuery + " and account_no = a.fcdpclientid) ";
                    }
                    lcSqlQuery = lcSqlQuery + "AND NOT exists (select temp from p12x_ai where ti2cfamily = :pfirmnumber ";
                    lcSqlQuery = lcSqlQuery + "		and df25 = '" + tdPoadate.ToString("dd-MMM-yyyy") + "' ";
                    lcSqlQuery = lcSqlQuery + "		and fcisin = a.fcisin ) and symleft_frm_rfk = :pdpid " + lcDemwhere + lcSkippedclientsWhere;
                    // Rows with settlement type 'X' are left out of this part, and a NULL type
                    // counts as '-' and passes.
                    lcSqlQuery = lcSqlQuery + " and nvl(a.fcsettlementtype,'-') <> 'X' ";
                    if (tnOnlySebimtfclients == 1)
                    {
                        lcSqlQuery = lcSqlQuery + "and sub_ti2c in ('M','A1','A') ";
                    }
                    lcSqlQuery = lcSqlQuery + "group by a.fcisin ";
                    lcSqlQuery = lcSqlQuery + ",nvl(a.fcscripname,a.fcisin) ";
                    lcSqlQuery = lcSqlQuery + ",nvl(p19.fccdslisin,a.fcisin) ";
                    lcSqlQuery = lcSqlQuery + ",nvl(p19.FCNSDLISIN,a.fcisin) ";
                    lcSqlQuery = lcSqlQuery + ",a.fbseclosingrate ";
                    lcSqlQuery = lcSqlQuery + ",a.wholesaleperct ";
                    lcSqlQuery = lcSqlQuery + ",c.ames_wallet_balance ";
                    lcSqlQuery = lcSqlQuery + ",seller_client ";
                    lcSqlQuery = lcSqlQuery + ",c.df6 ";
                    lcSqlQuery = lcSqlQuery + ",c.aol ";
                    lcSqlQuery = lcSqlQuery + ",a.sessionid ";
                    lcSqlQuery = lcSqlQuery + ",a.processflag ";
                    lcSqlQuery = lcSqlQuery + ",a.processstatus ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequeno ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefchequedate ";
                    lcSqlQuery = lcSqlQuery + ",a.fcbenefaccount ";
                    lcSqlQuery = lcSqlQuery + ",a.searchtext ";
                    lcSqlQuery = lcSqlQuery + ",a.searchcode ";
                    lcSqlQuery = lcSqlQuery + ",a.exchcode ";
                    lcSqlQuery = lcSqlQuery + ",c.jn9_pff ";
                    // Here the net is sum(ploa8_tamount*bseqty) minus all qtydelivered for the
                    // ISIN. Example: 100 - 40 = 60 passes either threshold.
                    lcSqlQuery = lcSqlQuery + " having sum(ploa8_tamount*a.bseqty) ";
                    lcSqlQuery = lcSqlQuery + " - nvl((select sum(qtydelivered) ";
                    lcSqlQuery = lcSqlQuery + " from Poa8_private b ";
                    lcSqlQuery = lcSqlQuery + " where b.fcisin = a.fcisin),0) ";
                    if (tnIlliquidscrips == 0)
                    {
                        lcSqlQuery = lcSqlQuery + " > 0 ";
                    }
                    else
                    {
                        lcSqlQuery = lcSqlQuery + " >= 5 ";
                    }
                    lcSqlQuery = lcSqlQuery + " and a.fcisin not in ('INE915B01202','INE915B01236','INE915B01251','INE347B01024',";
                    lcSqlQuery = lcSqlQuery + "'INE237C01022','INF174K01EX5','INE749A07038','INE404J08036',";
                    lcSqlQuery = lcSqlQuery + "'INE302J08024','INE404J08028','INE699N08017','INE001L08066',";
                    lcSqlQuery = lcSqlQuery + "'INE919J08021','INE404J08010','INE404J08077','INE237C08020',";
                    lcSqlQuery = lcSqlQuery + "'INE505G08039','INE151E08069','INE404J08044','INE404J08051',";
                    lcSqlQuery = lcSqlQuery + "'INE595I08011','INE344J08024','INE200H08107','INE200H08115',";
                    lcSqlQuery = lcSqlQuery + "'INE404J08069','INE023R08018','INE505G08021','INE337I08056',";
                    lcSqlQuery = lcSqlQuery + "'INE737J08048','INE045L08012','INE081H08074','INE081H08082') ";
                    lcSqlQuery = lcSqlQuery + " and trim(upper(a.searchtext)) not in ";
                    // This part excludes seven scrip codes, compared after trimming and
                    // upper-casing, where the single-select shape excludes two.
                    lcSqlQuery = lcSqlQuery + "('FOODS','STEEL','HAIRCARE','MLDEEPI','MLTEMPI','SERIES','BSX-DDF') ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin not in (";
                    lcSqlQuery = lcSqlQuery + "'INE148P08078','INE398B08027','INE240L08127','INE240L08119',";
                    lcSqlQuery = lcSqlQuery + "'INE797J08014','INE313J08037','INE208F08086','INE871L08045',";
                    lcSqlQuery = lcSqlQuery + "'INE456M08025','INE456M08033','INE456M08041','INE915B08UF5',";
                    lcSqlQuery = lcSqlQuery + "'INE347B08014','INE195G08020','INE728J08038','INE914K08098',";
                    lcSqlQuery = lcSqlQuery + "'INE090J08040','INE656L08015','INE592J08058','INE337I08064',";
                    lcSqlQuery = lcSqlQuery + "'INE151E08093','INE232P08127','INE194L08078','INE194L08086',";
                    lcSqlQuery = lcSqlQuery + "'INE731J08032','INE477J08037','INE477J08045','INE932J08021',";
                    lcSqlQuery = lcSqlQuery + "'INE139K08042','INF173K08145','INE914K08080','INE404J08085',";
                    lcSqlQuery = lcSqlQuery + "'INE170D08018','INE170D08026','INE231J08078','INE155S08011',";
                    lcSqlQuery = lcSqlQuery + "'INE231J08086','INE850L08029','INE726J08044','INE850L08037',";
                    lcSqlQuery = lcSqlQuery + "'INE303I08022','INE660L08033','INE359J08028','INE659L08043',";
                    lcSqlQuery = lcSqlQuery + "'INE659L08019','INE827L08078','INE737J08055','INE237C08055',";
                    lcSqlQuery = lcSqlQuery + "'INE355J08102','INE021L08056','INE304H08013','INE159L08020',";
                    lcSqlQuery = lcSqlQuery + "'INE858L08068','INE939J08025','INE591L08027','INE151E08085',";
                    lcSqlQuery = lcSqlQuery + "'INE404J08093','INE939J08017','INE120L08024','INE120L08016',";
                    lcSqlQuery = lcSqlQuery + "'INE718J08043','INE939J08082','INE090J08057','INE939J08058',";
                    lcSqlQuery = lcSqlQuery + "'INE939J08066','INE925K08033','INE354E08019','INE505G08054',";
                    lcSqlQuery = lcSqlQuery + "'INE955J08060','INE955J08078','INE955J08086','INE369G08010',";
                    lcSqlQuery = lcSqlQuery + "'IN9231J08010','INE731J08040','INE360C08043','INE573J08017',";
                    lcSqlQuery = lcSqlQuery + "'INE364O08019','INE404J08119','INE881J08065','INE954G08015',";
                    lcSqlQuery = lcSqlQuery + "'INE050I08020','INE150N08029','INE848C08017','INE915B08256',";
                    lcSqlQuery = lcSqlQuery + "'INE900G08010','INE871L08052','INE527K08031','INE808J08042',";
                    lcSqlQuery = lcSqlQuery + "'INE120L08032','INE499J08024','INE956J08076','INE145F08029',";
                    lcSqlQuery = lcSqlQuery + "'INE956J08043','INE956J08050','INE030M08051','INE030M08069',";
                    lcSqlQuery = lcSqlQuery + "'INE934J08024','INE896I08029','INE914K08072','INE505G08047',";
                    lcSqlQuery = lcSqlQuery + "'INE094E08016','INE337I08072','INE404J08036','INE564J08027',";
                    lcSqlQuery = lcSqlQuery + "'IN9871L08052','INE337I08080','INE191H08039','INE404J08028',";
                    lcSqlQuery = lcSqlQuery + "'INE872L08067','INE900L08028','INE954G08031','INE956J08068') ";
                    lcSqlQuery = lcSqlQuery + " and nvl(a.searchtext,'-') <> '-' ";
                    lcSqlQuery = lcSqlQuery + " and a.fcisin not in  (";
                    lcSqlQuery = lcSqlQuery + "'INE387G08025','INE474G08011',";
                    lcSqlQuery = lcSqlQuery + "'INE001L08074','INE337I08007',";
                    lcSqlQuery = lcSqlQuery + "'INE956J08084','INE337I08015',";
                    lcSqlQuery = lcSqlQuery + "'INE584O08012','INE090J08023',";
                    lcSqlQuery = lcSqlQuery + "'INE486J08022','INE939J08074',";
                    lcSqlQuery = lcSqlQuery + "'INE049E08011','INE859Y07040',";
                    lcSqlQuery = lcSqlQuery + "'INE659L08035','INE915B08199',";
                    lcSqlQuery = lcSqlQuery + "'INE151E08077','INE956J08035',";
                    lcSqlQuery = lcSqlQuery + "'INE222H08029','INE612J08010',";
                    lcSqlQuery = lcSqlQuery + "'IN9612J08018','INE947K08015',";
                    lcSqlQuery = lcSqlQuery + "'INE547P08012',";
                    lcSqlQuery = lcSqlQuery + "'INE563O08011',";
                    lcSqlQuery = lcSqlQuery + "'INE850L08045',";
                    lcSqlQuery = lcSqlQuery + "'INE956J08092',";
                    lcSqlQuery = lcSqlQuery + "'INE956J08027') ";
                    // In a UNION ALL the final ORDER BY 1 sorts the combined rows by fcisin.
                    lcSqlQuery = lcSqlQuery + " order by 1 ";
                }

                // The main select runs with no transaction set on the command. All seven named
                // binds are added, and each name occurs in both query shapes. With BindByName the
                // placeholders are matched by name, and a null argument is sent as DBNull.
                loSelectcmd = loVelmera.gcConn.CreateCommand();
                loSelectcmd.CommandText = lcSqlQuery;
                loSelectcmd.CommandType = CommandType.Text;
                loSelectcmd.BindByName = true;
                loSelectcmd.Parameters.Add("pdpid", OracleDbType.Varchar2).Value = (object)tcDpid ?? DBNull.Value;
                loSelectcmd.Parameters.Add("pbendpid", OracleDbType.Varchar2).Value = (object)tcBendpid ?? DBNull.Value;
                loSelectcmd.Parameters.Add("pbendpcode", OracleDbType.Varchar2).Value = (object)tcBendpcode ?? DBNull.Value;
                loSelectcmd.Parameters.Add("pfirmnumber", OracleDbType.Varchar2).Value = (object)loVelmera.gcFirmnumber ?? DBNull.Value;
                loSelectcmd.Parameters.Add("pfinancialyear", OracleDbType.Varchar2).Value = (object)loVelmera.gcFinancialyear ?? DBNull.Value;
                loSelectcmd.Parameters.Add("pexchangecode", OracleDbType.Varchar2).Value = (object)tcExchangecode ?? DBNull.Value;
                loSelectcmd.Parameters.Add("pbooktypecode", OracleDbType.Varchar2).Value = (object)tcBooktypecode ?? DBNull.Value;

                // The adapter is stored in loVelmera.moDataadapter, replacing any earlier one.
                // Fill builds the columns of loTable from the result set.
                loVelmera.moDataadapter = new OracleDataAdapter(loSelectcmd);

                loVelmera.moDataadapter.Fill(loTable);

                // With no rows there is nothing to write, so the connection is closed and null is
                // returned with a message instead of an empty table.
                if (loTable.Rows.Count == 0)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                    loVelmera.gcErrormessage = "No Data Found For POA Instructions...";
                    return null;
                }

                //-------------------------------------------------
                //Batch No. Query building starts.....
                //-------------------------------------------------
                loBatchtable = new System.Data.DataTable();

                // Reads the active batch numbers for the firm and financial year. The statement
                // has no ORDER BY, so the first row used below is whichever row Oracle returns
                // first.
                lcSqlQuery = "SELECT batchno ";
                lcSqlQuery = lcSqlQuery + ",fa4_pk ";
                lcSqlQuery = lcSqlQuery + ",ob_text ";
                lcSqlQuery = lcSqlQuery + "FROM Poa4_BATCH_ID ";
                lcSqlQuery = lcSqlQuery + "WHERE nvl(batchno,0) <> 0 ";
                lcSqlQuery = lcSqlQuery + "and nvl(fcactive,'Y') = 'Y' ";
                lcSqlQuery = lcSqlQuery + "and EXERCISE_PK = :pfirmnumber ";
                lcSqlQuery = lcSqlQuery + " and financial_period = :pfinancialyear ";

                // A fresh command replaces loSelectcmd, and only the two binds this statement uses
                // are added.
                loSelectcmd = loVelmera.gcConn.CreateCommand();
                loSelectcmd.CommandText = lcSqlQuery;
                loSelectcmd.CommandType = CommandType.Text;
                loSelectcmd.BindByName = true;
                loSelectcmd.Parameters.Add("pfirmnumber", OracleDbType.Varchar2).Value = (object)loVelmera.gcFirmnumber ?? DBNull.Value;
                loSelectcmd.Parameters.Add("pfinancialyear", OracleDbType.Varchar2).Value = (object)loVelmera.gcFinancialyear ?? DBNull.Value;

                loVelmera.moDataadapter = new OracleDataAdapter(loSelectcmd);

                loVelmera.moDataadapter.Fill(loBatchtable);

                // Without a configured batch no record code can be chosen, so the call stops.
                if (loBatchtable.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Please Ensure That Batch Nos Are Configured Properly...";
                    if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                    return null;
                }


                lcBatchcode = String.Empty;
                // Maps the first batch number to the six-character code placed twice in each
                // record. 5 gives 000005, 2, 6, 7, 10 and 11 give 000004, and any other value,
                // such as 1 or 9, gives 000002. A negative or non-numeric batchno makes ToUInt32
                // throw into the catch block.
                switch (System.Convert.ToUInt32(loBatchtable.Rows[0]["batchno"]))
                {
                    case 5:
                        //User-Vendor Generic Batchid.....
                        lcBatchcode = "000005";
                        break;

                    case 6:
                    case 10:
                    case 11:
                        //SS,SM,SL.....
                        lcBatchcode = "000004";
                        break;

                    case 2:
                        //SE Series.....
                        lcBatchcode = "000004";
                        break;

                    case 7:
                        //BE Series.....
                        lcBatchcode = "000004";
                        break;
                    default:
                        lcBatchcode = "000002";
                        break;
                }


                //-------------------------------------------------
                //Processing User Data Starts.....
                //-------------------------------------------------

                for (lii = 0; lii <= loTable.Rows.Count - 1; lii++)
                {
                    // Rows whose exchcode is empty or NULL keep fcrow as NULL, and all other rows
                    // get a record.
                    if (!String.IsNullOrEmpty(Convert.ToString(loTable.Rows[lii]["exchcode"])))
                    {

                        if (tnAngleselection == 1)
                        {
                            // The record is plain concatenation with no padding: 'R', sessionid,
                            // space, batch code, walletbalance text, ten zeros, cheque number,
                            // '000000', cheque date, space, account, '0000000001', searchtext,
                            // space, searchcode, batch code. Example: S1, 000004, 1500.5, C9, D,
                            // A7, T, K give 'RS1 0000041500.50000000000C9000000D A70000000001T
                            // K000004'. Field widths vary with the values.
                            loTable.Rows[lii]["fcrow"] = "R" + Convert.ToString(loTable.Rows[lii]["sessionid"]) +
                                                         " " +
                                                         lcBatchcode +
                                                         Convert.ToString(Convert.ToDouble(loTable.Rows[lii]["walletbalance"])).Trim() +
                                                         "0000000000" +
                                                         Convert.ToString(loTable.Rows[lii]["fcbenefchequeno"]).Trim() +
                                                         "000000" +
                                                         Convert.ToString(loTable.Rows[lii]["fcbenefchequedate"]).Trim() +
                                                         " " +
                                                         Convert.ToString(loTable.Rows[lii]["fcbenefaccount"]).Trim() +
                                                         "0000000001" +
                                                         Convert.ToString(loTable.Rows[lii]["searchtext"]).Trim() +
                                                         " " +
                                                         Convert.ToString(loTable.Rows[lii]["searchcode"]).Trim() +
                                                         lcBatchcode;
                        }
                        else
                        {
                            loTable.Rows[lii]["fcrow"] = "R" + Convert.ToString(loTable.Rows[lii]["sessionid"]) +
                                                         " " +
                                                         lcBatchcode +
                                                         Convert.ToString(Convert.ToDouble(loTable.Rows[lii]["walletbalance"])).Trim() +
                                                         "0000000000" +
                                                         Convert.ToString(loTable.Rows[lii]["fcbenefchequeno"]).Trim() +
                                                         "000001" +
                                                         Convert.ToString(loTable.Rows[lii]["fcbenefchequedate"]).Trim() +
                                                         " " +
                                                         Convert.ToString(loTable.Rows[lii]["fcbenefaccount"]).Trim() +
                                                         "0000000002" +
                                                         Convert.ToString(loTable.Rows[lii]["searchtext"]).Trim() +
                                                         " " +
                                                         Convert.ToString(loTable.Rows[lii]["searchcode"]).Trim() +
                                                         lcBatchcode;
                        }
                    }
                }

                // On success the message holds the row count, e.g. 'Records Found 12'. It does not
                // start with 'OK'.
                loVelmera.gcErrormessage = "Records Found " + loTable.Rows.Count.ToString();

                // The connection is closed before the table is returned. The filled table stays
                // usable after the close because it was loaded through the adapter.
                if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                return loTable;
            }
            catch (Exception loException)
            {
                lnLineno = 0;
                if (Regex.IsMatch(loException.StackTrace, ":line [0-9]+"))
                {
                    if (Regex.Match(loException.StackTrace, ":line [0-9]+").Index > 0)
                    {
                        lnLineno = Convert.ToInt32(Regex.Match(loException.StackTrace, ":line ([0-9]+)").Groups[1].Value);
                    }
                }
                // The message combines the exception text, this method's name (found through
                // reflection) and the extracted number. WriteToErrorLog receives it together with
                // the stack trace, the firm, the user and the last SQL text built. The connection
                // is then closed and null returned.
                loVelmera.gcErrormessage = "Error : " + loException.Message + Environment.NewLine + "Method : " + MethodBase.GetCurrentMethod().Name + " Line : " + lnLineno;
                loVelmera.WriteToErrorLog("poatobeninstruction", loException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSqlQuery);
                if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                return null;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: A'B becomes
        /// A''B. A null input returns null, which concatenates as an empty string.
        /// </summary>
        private static string Sqlvalue(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
    }
}
