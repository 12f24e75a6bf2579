/*
 * Builds and runs one Oracle query that lists client brokerage-slab rows for a date range, as the
 * UNION ALL of two SELECTs with the same columns. The first SELECT draws clients from st_client
 * whose cB_invid equals the client code, and the second draws them from st_client_main whose
 * cB_invid differs. getClientBrokslabdtl assembles the SQL text step by step, and each list filter
 * the caller passes goes through BindList or BindQuotedList. Those helpers add bind parameters to
 * the one shared OracleCommand and return the placeholders to splice into the text. The session
 * object loVelmera supplies the open connection, the firm, branch and financial-year settings, and
 * the error slot, and it keeps the data adapter afterwards.
 */
using System;
using System.Data;
using System.Linq;
using Velmera;
using Oracle.ManagedDataAccess.Client;

namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// Returns the filled table, or null with the reason in loVelmera.gcErrormessage. For each
        /// tnEntire* flag, 0 switches the matching filter on and any other value leaves it off; the
        /// list arguments for those filters are '^'-separated.
        /// </summary>
        public DataTable getClientBrokslabdtl(int tnEntireexchange, string tcExchangecode,
              int tnEntirebooktype, string tcBooktypecode, DateTime tdStartdate,
              DateTime tdEnddate, string tcTransactiontype, int tnEntireproduct,
              string tcProductfilter, string tcMainstring, string tcSubstring, ldclasslibrary loVelmera,
              int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter,
              int tnEntirebranch, string tcBranchfilter, string tcFirmFilter)
        {


            string orqst = string.Empty;
            DataTable loTmpdataset = new DataTable();
            OracleCommand loCommand = new OracleCommand();
            // Name binding lets one parameter serve several placeholders, because the branch bind
            // list is spliced into the text more than once.
            loCommand.BindByName = true;
            string lcFirmfilter, lcProductFilter;
            string lcScriptstring = "";
            string zoneFilterMain, regionFilterMain, branchFilterMain, branchFilterSub;
            try
            {
                // The connection must already be open, since this method never opens it; here it
                // returns without closing anything.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Please open the Server Connection";
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "Please Run the X64 Bit edition Instead of X86";
                        if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                        return null;
                    }
                }
                // With no firm filter the query falls back to the session's own firm number;
                // otherwise each '^'-separated firm becomes a bind parameter.
                if (string.IsNullOrEmpty(tcFirmFilter))
                {
                    lcFirmfilter = "('" + loVelmera.gcFirmnumber + "')";
                }
                else
                {
                    lcFirmfilter = "(" + BindList(loCommand, tcFirmFilter) + ")";
                }
                lcProductFilter = string.Empty;
                if (tnEntireproduct == 0)
                {
                    // BindQuotedList drops one pair of surrounding quotes first, so "'P1^P2'" and
                    // "P1^P2" both yield two parameters.
                    lcProductFilter = lcProductFilter + " and dt_setup.prod_code in (" + BindQuotedList(loCommand, tcProductfilter) + ")";
                }
                string lcBranch1 = "", lcBranch2 = "";
                lcScriptstring = string.Empty;
                // Branch restriction applies only when the session branch id starts with "0" and
                // is not "10000". In every other case lcBranch1, lcBranch2 and lcScriptstring stay
                // empty, and no branch or hierarchy condition is added.
                if (loVelmera.gcBranchid.Substring(0, 1) == "0")
                {
                    if (loVelmera.gcBranchid != "10000")
                    {
                        // Builds an IN list from gaSubbranchho and stops at the first blank entry
                        // after the first one. Tracing {"A","B"," "} gives " and  bpartner_id
                        // in('A','B')". lcBranch1 filters bpartner_id in the second SELECT and
                        // lcBranch2 filters client_code in the first.
                        if (loVelmera.gnSubho == 1)
                        {
                            int lnArrayIndex = 1;
                            lcBranch1 = " and ";
                            lcBranch2 = " and ";
                            lnArrayIndex = 0;
                            for (lnArrayIndex = 0; lnArrayIndex <= loVelmera.gaSubbranchho.Length - 1; lnArrayIndex++)
                            {
                                lcBranch1 = lcBranch1 + (lnArrayIndex == 0 ? " bpartner_id in(" : "") + "'" + loVelmera.gaSubbranchho[lnArrayIndex] + "'";
                                lcBranch2 = lcBranch2 + (lnArrayIndex == 0 ? " client_code in(" : "") + "'" + loVelmera.gaSubbranchho[lnArrayIndex] + "'";
                                if ((lnArrayIndex + 1 <= loVelmera.gaSubbranchho.Length - 1))
                                {
                                    if (!(loVelmera.gaSubbranchho[lnArrayIndex + 1].Trim() == string.Empty))
                                    {
                                        lcBranch1 = lcBranch1 + ",";
                                        lcBranch2 = lcBranch2 + ",";
                                    }
                                    else
                                    {
                                        lcBranch1 = lcBranch1 + ")";
                                        lcBranch2 = lcBranch2 + ")";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranch1 = lcBranch1 + ")";
                                    lcBranch2 = lcBranch2 + ")";
                                }
                            }
                            // A hierarchy filter is added on top of the sub-branch list when any
                            // one of these eight session flags is set. lcScriptstring is appended
                            // only to the second SELECT.
                            if ((loVelmera.gnFamilyfilter == 1) || (loVelmera.gnSubFamilyfilter == 1) || (loVelmera.gnDealerfilter == 1) || (loVelmera.gnTeamleaderfilter == 1) || (loVelmera.gnIntroducerfilter == 1) || (loVelmera.gnRelationshipfilter == 1) || (loVelmera.gnCurDealerfilter == 1) || (loVelmera.gnCrossdealerfilter == 1))
                            {
                                lnArrayIndex = 0;
                                lcScriptstring += " and ";
                                lnArrayIndex = 0;
                                string lcCodelist = string.Empty;
                                // Same blank-entry cut-off as above, but the parentheses are added
                                // by each branch of the chain below instead of inside the loop.
                                for (lnArrayIndex = 0; lnArrayIndex <= loVelmera.gaSubbranchcode.Length - 1; lnArrayIndex++)
                                {
                                    lcCodelist = lcCodelist + "'" + loVelmera.gaSubbranchcode[lnArrayIndex] + "'";
                                    if ((lnArrayIndex + 1 <= loVelmera.gaSubbranchcode.Length - 1))
                                    {
                                        if (!(loVelmera.gaSubbranchcode[lnArrayIndex + 1].Trim() == string.Empty))
                                        {
                                            lcCodelist = lcCodelist + ",";
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                // When several flags are set, the first match in this chain wins,
                                // and that order differs from the order of the test above. The
                                // final else is reached only when the relationship flag is the one
                                // that is set.
                                if (loVelmera.gnFamilyfilter == 1)
                                {
                                    lcScriptstring = lcScriptstring + " AUFAMILY  in(" + lcCodelist + ")";
                                }
                                else if (loVelmera.gnSubFamilyfilter == 1)
                                {
                                    lcScriptstring = lcScriptstring + " AUBROID  in(" + lcCodelist + ")";
                                }
                                else if (loVelmera.gnDealerfilter == 1)
                                {
                                    lcScriptstring = lcScriptstring + " aural5  in(" + lcCodelist + ")";
                                }
                                else if (loVelmera.gnCurDealerfilter == 1)
                                {
                                    lcScriptstring = lcScriptstring + " AUREL5  in(" + lcCodelist + ")";
                                }
                                else if (loVelmera.gnCrossdealerfilter == 1)
                                {
                                    // A cross-dealer filter accepts a client that matches either
                                    // dealer column.
                                    lcScriptstring = lcScriptstring + " (aural5  in(" + lcCodelist + ") or AUREL5  in(" + lcCodelist + "))";
                                }
                                else if (loVelmera.gnTeamleaderfilter == 1)
                                {
                                    lcScriptstring = lcScriptstring + " AUDLR  in(" + lcCodelist + ")";
                                }
                                else if (loVelmera.gnIntroducerfilter == 1)
                                {
                                    lcScriptstring = lcScriptstring + " aurel2  in(" + lcCodelist + ")";
                                }
                                else
                                {
                                    lcScriptstring = lcScriptstring + " AURELATIONSHIPMGR  in(" + lcCodelist + ")";
                                }
                            }
                        }
                        else
                        {
                            // Without sub-branch HO mode, the session's single branch code
                            // restricts both SELECTs.
                            lcBranch1 = " and bpartner_id in('" + loVelmera.gcBranchcode + "')";
                            lcBranch2 = " and client_code in('" + loVelmera.gcBranchcode + "')";
                        }
                    }
                }
                zoneFilterMain = string.Empty;
                regionFilterMain = string.Empty;
                branchFilterMain = string.Empty;
                branchFilterSub = string.Empty;
                // The zone and region texts are built only when their flags are 0, and they are
                // appended after the financial-year condition in both SELECTs.
                if (tnEntireZone == 0)
                {
                    zoneFilterMain = " select distinct(partnergroup) from dt_group D right outer join dt_group_setup S on D.crterid=S.crterid where " + " group_type='Z' and partnergroup in (" + BindQuotedList(loCommand, tcZonefilter) + ")";
                }
                if (tnEntireregion == 0)
                {
                    regionFilterMain = " select distinct(child_code) from dt_group_setup where GROUP_TYPE='R' and child_code in (" + BindQuotedList(loCommand, tcRegionfilter) + ")";
                }
                if (tnEntirebranch == 0)
                {
                    // One set of bind parameters is shared. branchFilterMain compares it with
                    // bpartner_id and branchFilterSub with CLIENT_CODE, so the same :pN names
                    // appear several times in the text.
                    string lcBranchBinds = BindQuotedList(loCommand, tcBranchfilter);
                    branchFilterMain = branchFilterMain + " and bpartner_id in(" + lcBranchBinds + ")";
                    branchFilterSub = branchFilterSub + " and CLIENT_CODE in(" + lcBranchBinds + ")";
                }
                // Both SELECTs return the same twelve columns in the same order, with dp_name
                // listed twice, which UNION ALL requires.
                orqst += " select dt_client_access.Prod_code as prodcode,prod_type,Dt_Client_Access.bpartner_id cmd_cd,client_code,flag,dp_name,exchange_code,CLIENT_NAME,BROKSETUPID,CRTERID,CLM_Accbal,dp_name ";
                orqst += " from dt_client_access,st_client,dt_setup,dt_prodtype where dt_client_access.client_code=st_client.cm_Cd and dt_client_access.prod_code=dt_setup.prod_code and dt_setup.prod_code=dt_prodtype.prod_code and st_client.bpartner_id=dt_client_access.bpartner_id and st_client.cB_invid=client_code ";
                // A row is kept only if the client has a non-zero-quantity transaction for the
                // same product and partner settled on or after the start date.
                orqst = orqst + " and (select count(*) from cl_TRANSACTIONS where trunc(SETTLEMENTdate) >= '" + tdStartdate.ToString("dd-MMM-yyyy") + "' ";
                orqst += " and  cl_TRANSACTIONS.prod_code=dt_client_access.prod_code and  cl_TRANSACTIONS.BPARTNER_iD=DT_CLIENT_ACCESS.BPARTNER_iD AND cl_TRANSACTIONS.CLIENT_CODE=DT_CLIENT_ACCESS.CLIENT_CODE and QTY!=0)>0 ";
                // A transaction type of "O" requires VR entries in dt_main from the start date on;
                // any other value requires CB entries.
                orqst = orqst + " and (select count(*) from dt_main where clm_code=client_code and to_date(trndate) >= to_date('" + tdStartdate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
                if (tcTransactiontype != "O")
                {
                    orqst += " and upper(trim(dt_main.trn_type))='CB')>0 ";
                }
                else
                {
                    orqst += " and upper(trim(dt_main.trn_type))='VR')>0 ";
                }
                // Only brokerage setups that are not cancelled and are valid are considered.
                orqst += " and dt_setup.cancelflag='N' and  dt_setup.valflag='V' ";
                if (tnEntireexchange == 0)
                {
                    orqst = orqst + " and upper(trim(dt_setup.EXCHANGE_CODE)) in(" + BindList(loCommand, tcExchangecode) + ")";
                }
                if (tnEntirebooktype == 0)
                {
                    orqst = orqst + " and upper(trim(dp_name)) in(" + BindList(loCommand, tcBooktypecode) + ")";
                }
                orqst = orqst + " " + lcProductFilter;
                orqst = orqst + " and st_client.Firm_Number in " + lcFirmfilter;
                orqst = orqst + " " + lcBranch2 + branchFilterMain;
                // The setup and the client-access record must both have been created within the
                // start and end dates, inclusive.
                orqst = orqst + " and(dt_setup.crterdate) >= to_date('" + tdStartdate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
                orqst = orqst + " and(dt_setup.crterdate) <=to_date('" + tdEnddate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
                orqst = orqst + " and (dt_client_access.crterdate) >= to_date('" + tdStartdate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
                orqst = orqst + " and(dt_client_access.crterdate) <=to_date('" + tdEnddate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
                if (tcTransactiontype.Trim() == "O")
                {
                    orqst += " and (select count(*) from dt_main where clm_code=client_code and upper(trim(dt_main.trn_type))='VR')>0 ";
                }
                else
                {
                    orqst += " and (select count(*) from dt_main where clm_code=client_code and upper(trim(dt_main.trn_type))='CB')>0 ";
                }
                // The financial year is used as a LIKE pattern, so it matches exactly unless it
                // holds wildcard characters.
                orqst = orqst + " and BROKSETUPID like '" + loVelmera.gcFinancialyear + "'";
                orqst = orqst + zoneFilterMain + regionFilterMain + branchFilterMain;
                // The client must also have dt_main entries up to the end date and a
                // non-zero-quantity transaction settled on or before it, for any product.
                orqst = orqst + " and (select count(*) from dt_main where clm_code=client_code and to_date(trndate) <= to_date('" + tdEnddate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') )>0 ";
                orqst = orqst + " and (select count(*) from cl_TRANSACTIONS where cl_TRANSACTIONS.CLIENT_CODE=DT_CLIENT_ACCESS.CLIENT_CODE and trunc(SETTLEMENTdate) <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "' ";
                orqst = orqst + " and QTY!=0 and trunc(SETTLEMENTdate) <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "' )>0 ";
                orqst = orqst + " and (select count(*) from cl_TRANSACTIONS where cl_TRANSACTIONS.CLIENT_CODE=DT_CLIENT_ACCESS.CLIENT_CODE and trunc(SETTLEMENTdate) <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "' ";
                orqst = orqst + " and qty<0 and trunc(SETTLEMENTdate) <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "' )>=0 ";
                // The second SELECT opens a parenthesis that is closed only at the very end of the
                // text.
                orqst += " union all(select dt_client_access.Prod_code as prodcode,prod_type,Dt_Client_Access.bpartner_id cmd_cd,client_code,flag,dp_name,exchange_code,CLIENT_NAME,BROKSETUPID,CRTERID,CLM_Accbal,dp_name ";
                orqst += " from dt_client_access,st_client_main cl,dt_setup,dt_prodtype where dt_client_access.client_code=cl.cm_cd and dt_client_access.prod_code=dt_setup.prod_code  and dt_setup.prod_code=dt_prodtype.prod_code and  cl.bpartner_id=dt_client_access.bpartner_id and client_code <>cB_invid ";
                // Clients whose CGROUP2 or CGROUP5 starts with X or Z are excluded from this
                // SELECT.
                orqst += " and SUBSTR(TRIM(CL.CGROUP2 || ''),1,1) !='X' ";
                orqst += " and SUBSTR(TRIM(CL.CGROUP5 || ''),1,1) !='X' ";
                orqst += " and SUBSTR(TRIM(CL.CGROUP2 || ''),1,1) !='Z' ";
                orqst += " and SUBSTR(TRIM(CL.CGROUP5 || ''),1,1) !='Z' ";
                orqst = orqst + " and (select count(*) from cl_TRANSACTIONS where trunc(SETTLEMENTdate) >= '" + tdStartdate.ToString("dd-MMM-yyyy") + "' ";
                orqst += " and  cl_TRANSACTIONS.prod_code=dt_client_access.prod_code and  cl_TRANSACTIONS.BPARTNER_iD=DT_CLIENT_ACCESS.BPARTNER_iD and cl_TRANSACTIONS.client_code=dt_client_access.client_code and qty<0 and trn_type ='VR' and nvl(va_Rrate,0)<0)>=0 ";
                orqst = orqst + " and (select count(*) from dt_main where clm_code=client_code and to_date(trndate) >= to_date('" + tdStartdate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
                if (tcTransactiontype.Trim() != "O")
                {
                    orqst += " and upper(trim(dt_main.trn_type))='CB')>0 ";
                }
                else
                {
                    orqst += " and upper(trim(dt_main.trn_type))='VR')>0 ";
                }
                orqst += " and dt_setup.cancelflag='N' and  dt_setup.valflag='V' ";
                if (tnEntireexchange == 0)
                {
                    orqst = orqst + " and upper(trim(dt_setup.EXCHANGE_CODE)) in(" + BindList(loCommand, tcExchangecode) + ")";
                }
                if (tnEntirebooktype == 0)
                {
                    orqst = orqst + " and upper(trim(dp_name)) in(" + BindList(loCommand, tcBooktypecode) + ")";
                }
                // The firm and product filters are bound again, so this SELECT gets its own new pN
                // parameters, because names come from the growing parameter count.
                if (string.IsNullOrEmpty(tcFirmFilter))
                {
                    lcFirmfilter = "('" + loVelmera.gcFirmnumber + "')";
                }
                else
                {
                    lcFirmfilter = "(" + BindList(loCommand, tcFirmFilter) + ")";
                }
                lcProductFilter = string.Empty;
                if (tnEntireproduct == 0)
                {
                    lcProductFilter = lcProductFilter + " and dt_setup.prod_code in (" + BindQuotedList(loCommand, tcProductfilter) + ")";
                }
                orqst = orqst + " " + lcProductFilter;
                orqst = orqst + " and cl.Firm_Number in " + lcFirmfilter;
                // This SELECT filters bpartner_id through lcBranch1, plus the hierarchy filter,
                // and does not use lcBranch2.
                orqst = orqst + " " + lcBranch1 + lcScriptstring;
                orqst = orqst + " and(dt_setup.crterdate) >= to_date('" + tdStartdate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
                orqst = orqst + " and(dt_setup.crterdate) <=to_date('" + tdEnddate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
                orqst = orqst + " and (dt_client_access.crterdate) >= to_date('" + tdStartdate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
                orqst = orqst + " and(dt_client_access.crterdate) <=to_date('" + tdEnddate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
                // The transaction type also chooses which client group must be present: CGROUP5
                // for "O", CGROUP2 otherwise. nvl swaps a null, or a trimmed-to-null blank, for
                // the sentinel that the <> comparison then rejects.
                if (tcTransactiontype == "O")
                {
                    orqst = orqst + " and (select count(*) from dt_main where clm_code=client_code and upper(trim(dt_main.trn_type))='VR')>0 and nvl(trim(cl.CGROUP5),'XXXXXXXXXXXXX')<>'XXXXXXXXXXXXX' ";
                }
                else
                {
                    orqst = orqst + " and (select count(*) from dt_main where clm_code=client_code and upper(trim(dt_main.trn_type))='CB')>0 and nvl(trim(cl.CGROUP2),'XXXXXXXXXXXXX')<>'XXXXXXXXXXXXX' ";
                }
                orqst = orqst + " and BROKSETUPID like '" + loVelmera.gcFinancialyear + "'";
                // Uses the CLIENT_CODE form of the chosen-branch filter, where the first SELECT
                // used the bpartner_id form.
                orqst = orqst + zoneFilterMain + regionFilterMain + branchFilterSub;
                orqst = orqst + " and (select count(*) from dt_main where clm_code=client_code and to_date(trndate) <= to_date('" + tdEnddate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') )>0 ";
                orqst = orqst + " and (select count(*) from cl_TRANSACTIONS where cl_TRANSACTIONS.CLIENT_CODE=DT_CLIENT_ACCESS.CLIENT_CODE and trunc(SETTLEMENTdate) <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "' ";
                orqst = orqst + " and QTY!=0 and trunc(SETTLEMENTdate) <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "' )>0 ";
                orqst = orqst + " and (select count(*) from cl_TRANSACTIONS where cl_TRANSACTIONS.CLIENT_CODE=DT_CLIENT_ACCESS.CLIENT_CODE and trunc(SETTLEMENTdate) <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "' ";
                orqst = orqst + " and qty<0 and trunc(SETTLEMENTdate) <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "' )>=0 ";
                // Closes the parenthesis opened by "union all(".
                orqst += ")";
                loCommand.CommandText = orqst;
                loCommand.Connection = loVelmera.gcConn;
                // The adapter is kept on loVelmera and replaces any previous one. Fill finds the
                // connection open and leaves it open.
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                loVelmera.moDataadapter.Fill(loTmpdataset);
                return loTmpdataset;
            }
            catch (Exception ex)
            {
                // The line number stays 0 unless the regex matches past the start of the stack
                // trace. In that case the text six characters after the first colon is converted
                // to an integer.
                int lnStackIndex = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "LL:.."))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "LL:..").Index > 0)
                    {
                        lnStackIndex = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(":", 0) + 6));
                    }
                }
                loVelmera.gcErrormessage = "Error: " + ex.Message + Environment.NewLine + "Method: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line Number: " + lnStackIndex;
                // The SQL built so far is logged with the error, so a failure partway through
                // still records the partial text.
                loVelmera.WriteToErrorLog("BROKQRY_GETCLIENTBROKSLABDTL", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, " ", orqst);
                // On failure the shared session connection is closed, so the caller must reopen it
                // before issuing the next query.
                if (loVelmera.gcConn.State == ConnectionState.Open) loVelmera.gcConn.Close();
                return null;
            }
        }

        /// <summary>
        /// Splits on '^' and adds one Varchar2 parameter per element, named "p" plus the command's
        /// current parameter count, so names stay unique across calls on the same command. Tracing
        /// "NSE^BSE" on an empty command gives p0="NSE" and p1="BSE" and returns ":p0,:p1". A null
        /// list throws in Split.
        /// </summary>
        private static string BindList(OracleCommand loCommand, string tcList)
        {
            string[] laValues = tcList.Split('^');
            string[] laNames = new string[laValues.Length];
            for (int lnIndex = 0; lnIndex < laValues.Length; lnIndex++)
            {
                string lcName = "p" + loCommand.Parameters.Count;
                OracleParameter loParameter = new OracleParameter(lcName, OracleDbType.Varchar2);
                loParameter.Value = laValues[lnIndex];
                loCommand.Parameters.Add(loParameter);
                laNames[lnIndex] = ":" + lcName;
            }
            return string.Join(",", laNames);
        }

        /// <summary>
        /// Trims the list and removes one leading and one trailing quote only when both are
        /// present, then binds it as a '^'-separated list. Quotes inside the list are kept as part
        /// of the values.
        /// </summary>
        private static string BindQuotedList(OracleCommand loCommand, string tcList)
        {
            string lcList = tcList.Trim();
            if (lcList.Length >= 2 && lcList.StartsWith("'") && lcList.EndsWith("'"))
            {
                lcList = lcList.Substring(1, lcList.Length - 2);
            }
            return BindList(loCommand, lcList);
        }
    }
}
