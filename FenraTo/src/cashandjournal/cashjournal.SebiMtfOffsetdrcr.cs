/*
 * Checks the session and the inputs, then sums the cash journal per client for the chosen firm,
 * year, exchange, product and end date, limited to active MTF clients. It then writes a
 * comma-separated offset file for those clients. Each client gets a new credit voucher number and
 * a new debit voucher number, taken from the number setup table. Under each voucher the client's
 * own line is written, followed by a closing line for the offset account. Failures leave a message
 * in loVelmera.gcErrormessage and return null, and the shared connection is closed before
 * returning. On success the summed table is returned and tcOutputfile is set to the path of the
 * file.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Net.Sockets;
using Oracle.ManagedDataAccess.Client;
using Velmera;
using Ldmasters;

namespace cashandjournal
{
    public partial class cashjournal
    {
        /// <summary>
        /// To do Offset Entries
        /// </summary>
        /// <param name="tdTransactiondate">Transaction Date</param>
        /// <param name="tdEnddate">End Date</param>
        /// <param name="loVelmera">VelmeRa Object</param>
        /// <param name="tnDatasessionid">PassDataSessionID</param>
        /// <param name="tcFilepath">Passfilepath</param>
        /// <param name="tcSeriescode">Series Code</param>
        /// <param name="tcSeriestag">Seeries Tag</param>
        /// <param name="tcExchcode">Exchange code</param>
        /// <param name="tcNarrationline1">Narration line 1</param>
        /// <param name="tcNarrationline2">Narration line 2</param>
        /// <param name="tcNarrationline3">Narration line 3</param>
        /// <param name="tcNarrationline4">Narration line 4</param>
        /// <param name="tcOffsetaccount">Offset Account</param>
        /// <param name="tcOutputfile">Output file name</param>
        /// <param name="tnProductcode">Product code</param>
        /// <param name="tcProducttype">Product type</param>
        /// <param name="tcBackend">Pass backend</param>
        /// <param name="loLdmasters">Ldasters OBJ</param>
        /// <returns>DataTable</returns>
        public DataTable SebiMtfOffsetdrcr(DateTime tdTransactiondate, DateTime tdEnddate, Velmera.ldclasslibrary loVelmera, int tnDatasessionid, string tcFilepath, string tcSeriescode, string
                  tcSeriestag, string tcExchcode, string tcNarrationline1, string tcNarrationline2, string tcNarrationline3, string tcNarrationline4, string tcOffsetaccount, out string tcOutputfile, int tnProductcode, string tcProducttype,string tcBackend, Ldmasters.ldclasslibrary loLdmasters)
        {
            // Holds the last SQL text built, so that the catch block can pass the failing
            // statement to the error log.
            string lcStatement = string.Empty;
            // loDatatable receives one row per client with its summed AMOUNT. loSeriesdatatable is
            // reused, first for the series master row and later for each voucher-number lookup.
            DataTable loDatatable; DataTable loSeriesdatatable;
            // Despite its name, this holds a folder path; the output file name is added to it
            // later.
            string lcFilename;
            try
            {
                // The out parameter is cleared first, so every early return leaves it null.
                tcOutputfile = null;
                loDatatable = new DataTable();
                loSeriesdatatable = new DataTable();

                // If the connection is not open, this returns code "30" straight away and does not
                // try to close anything.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "30";
                    return null;
                }

                //to check 32 bit or 64 bit process executing
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    // Only a 32-bit process on a 64-bit operating system is rejected; a 32-bit OS,
                    // or a 64-bit process, passes this check.
                    loVelmera.gcErrormessage = "205";
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return null;
                }

                // The first row of these setup parameters supplies FSTRTDATE and FENDDATE, which
                // bound both dates checked below.
                DataTable ssetupdt = loVelmera.getsetupparameters(tnDatasessionid, 5);
                // A message starting with "00" means the previous call succeeded; any other prefix
                // makes this method return null and keeps that call's message.
                if (loVelmera.gcErrormessage.Substring(0, 2) != "00")
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return null;
                }

                // The end date must lie within FSTRTDATE..FENDDATE inclusive; both bounds come
                // from the same setup row as the transaction-date check below.
                if (tdEnddate < Convert.ToDateTime(ssetupdt.Rows[0]["FSTRTDATE"]) || tdEnddate > Convert.ToDateTime(ssetupdt.Rows[0]["FENDDATE"]))
                {
                    loVelmera.gcErrormessage = "enddate is not within financial year.";
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return null;
                }
                // Only a product type of "D", after trimming, is accepted; any other value stops
                // the run before any query is made.
                if (tcProducttype.Trim() != "D")
                {
                    loVelmera.gcErrormessage = "Please pass the product type as D- Debug for this functionality";
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return null;
                }

                if (tdTransactiondate < Convert.ToDateTime(ssetupdt.Rows[0]["FSTRTDATE"]) || tdTransactiondate > Convert.ToDateTime(ssetupdt.Rows[0]["FENDDATE"]))
                {
                    loVelmera.gcErrormessage = "transactiondate is not within financial year.";
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return null;
                }
                // A null or empty offset account is refused, because every closing line in the
                // file is posted against this account.
                if (string.IsNullOrEmpty(tcOffsetaccount))
                {
                    loVelmera.gcErrormessage = "pass Offsetaccount";
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return null;
                }
                // Apostrophes in the series code are doubled, and a null code is treated as empty,
                // before the code is placed in the SERCODE filter text.
                loSeriesdatatable = loLdmasters.getSeriesmaster(1, tnDatasessionid, "", " SERCODE='" + (tcSeriescode ?? string.Empty).Replace("'", "''") + "'", "", tcBackend, loVelmera);
                if (loVelmera.gcErrormessage.Substring(0, 2) != "00")
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return null;
                }
                // SERLOCK on the first series row restricts the transaction date. "1M" requires
                // SERMONTH to equal the month number, so for example 7 matches any July date. "1D"
                // requires SERDATE to equal tdTransactiondate exactly, time included. Any other
                // value applies no date lock.
                switch (Convert.ToString(loSeriesdatatable.Rows[0]["SERLOCK"]).Trim())
                {
                    case "1M":
                        // The month is compared as a number from tdTransactiondate.ToString("MM").
                        // For example, "03" becomes 3 and is compared with SERMONTH; the year is
                        // ignored.
                        if (Convert.ToInt32(loSeriesdatatable.Rows[0]["SERMONTH"]) != Convert.ToInt32(tdTransactiondate.ToString("MM"))) { loVelmera.gcErrormessage = "Invalid Transactiondate, series 1M locked for month."; if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); } return null; }
                        break;
                    case "1D":
                        if (Convert.ToDateTime(loSeriesdatatable.Rows[0]["SERDATE"]) != tdTransactiondate) { loVelmera.gcErrormessage = "Invalid Transactiondate, series 1D locked for date."; if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); } return null; }
                        break;
                    default:
                        break;
                }

                // A blank file path falls back to the system temp folder; otherwise the trimmed
                // path is used as the output folder.
                if (tcFilepath.Trim() == "") { lcFilename = System.IO.Path.GetTempPath(); }
                else { lcFilename = tcFilepath.Trim(); }

                // If the folder cannot be created, this returns null without setting a message of
                // its own.
                if (loVelmera.Createdirectory(lcFilename) == false)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return null;
                }
                //***START branch and subbrnach code

                string lcBranchcondition = "";
                string lcSubcondition = "";
                string lcFilters = "";


                // Branch restrictions apply only when the branch id starts with "1" and is not
                // "10000". Otherwise all three condition strings stay empty and the query is not
                // narrowed by branch.
                if (loVelmera.gcBranchid.Substring(0, 1) == "1")
                {
                    if (loVelmera.gcBranchid != "10000")
                    {
                        // With gnSubho equal to 1 the user may see several sub-branches. Any other
                        // value restricts both BRANCH_ID and SUBBRANCH_CD to the single
                        // gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            int j = 0;
                            // With more than 75 sub-branch entries, and no individual login, the
                            // lists are replaced by subqueries on BRANCH_GROUPRIGHTS for this firm
                            // and user where CHECKBOX is 1.
                            if (loVelmera.gaSubbranchho.Length > 75 && loVelmera.gnIndividuallogin != 1)
                            {
                                lcBranchcondition = @" AND BRANCH_ID IN (SELECT BRANCH_ID FROM BRANCH_GROUPRIGHTS WHERE FIRM_NO ='" + loVelmera.gcFirmnumber + "' AND USER_ID = '" + loVelmera.gcUserid + "' AND NVL(CHECKBOX,0)=1)";
                                lcSubcondition = @" AND SUBBRANCH_CD IN (SELECT SUBBRANCH_CD FROM BRANCH_GROUPRIGHTS WHERE FIRM_NO ='" + loVelmera.gcFirmnumber + "' AND USER_ID = '" + loVelmera.gcUserid + "' AND NVL(CHECKBOX,0)=1)";
                            }
                            else
                            {
                                // Builds an OR list that stops at the first blank entry. For
                                // example, ["B1","B2",""] gives " AND (BRANCH_ID='B1' OR
                                // BRANCH_ID='B2')", and the SUBBRANCH_CD condition is built the
                                // same way.
                                lcBranchcondition = @" AND (";
                                lcSubcondition = @" AND (";
                                for (j = 0; j <= loVelmera.gaSubbranchho.Length - 1; j++)
                                {
                                    lcBranchcondition = lcBranchcondition + @"BRANCH_ID='" + loVelmera.gaSubbranchho[j] + "'";
                                    lcSubcondition = lcSubcondition + @"SUBBRANCH_CD='" + loVelmera.gaSubbranchho[j] + "'";
                                    // Looking ahead one entry decides whether to add " OR " or to
                                    // close the bracket. For the last entry of the array, the else
                                    // branch closes the bracket.
                                    if (j + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchho[j + 1].Trim() != string.Empty)
                                        {
                                            lcBranchcondition += " OR ";
                                            lcSubcondition += " OR ";

                                        }
                                        else
                                        {
                                            lcBranchcondition += @")";
                                            lcSubcondition += @")";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcBranchcondition += @")";
                                        lcSubcondition += @")";
                                    }
                                }
                                //***END branch and subbrnach code


                                //***START Dealer Category etc parameters

                                if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1
                                        || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1
                                        || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1
                                        || loVelmera.gnCrossdealerfilter == 1)
                                {
                                    {
                                        j = 0;
                                        lcFilters += @" AND (";
                                        for (j = 0; j <= loVelmera.gaSubbranchcode.Length - 1; j++)

                                        {
                                            // Only one column is used for all codes, picked in
                                            // this order: family, subfamily, dealer, current
                                            // dealer, cross dealer, team leader, introducer, and
                                            // otherwise relationship.
                                            if (loVelmera.gnFamilyfilter == 1)
                                            {
                                                lcFilters += @"FAMILY_CD='" + loVelmera.gaSubbranchcode[j] + "'";
                                            }
                                            else if (loVelmera.gnSubFamilyfilter == 1)
                                            {
                                                lcFilters += @"SUBFAMILY_CD='" + loVelmera.gaSubbranchcode[j] + "'";
                                            }
                                            else if (loVelmera.gnDealerfilter == 1)
                                            {
                                                lcFilters += @"DLR_CD='" + loVelmera.gaSubbranchcode[j] + "'";
                                            }
                                            else if (loVelmera.gnCurDealerfilter == 1)
                                            {
                                                lcFilters += @"CUR_DLR_CD='" + loVelmera.gaSubbranchcode[j] + "'";
                                            }
                                            else if (loVelmera.gnCrossdealerfilter == 1)
                                            {
                                                // For the cross-dealer choice, each code matches
                                                // either DLR_CD or CROSS_DLR_CD. For example, code
                                                // D7 adds "DLR_CD='D7' OR CROSS_DLR_CD ='D7'" inside
                                                // the same bracket.
                                                lcFilters += @"DLR_CD='" + loVelmera.gaSubbranchcode[j] + "' OR CROSS_DLR_CD ='" + loVelmera.gaSubbranchcode[j] + "'";
                                            }
                                            else if (loVelmera.gnTeamleaderfilter == 1)
                                            {
                                                lcFilters += @"TEAMLEADER_CD='" + loVelmera.gaSubbranchcode[j] + "'";
                                            }
                                            else if (loVelmera.gnIntroducerfilter == 1)
                                            {
                                                lcFilters += @"INTRODUCER_CD='" + loVelmera.gaSubbranchcode[j] + "'";
                                            }
                                            else
                                            {
                                                lcFilters += @"RELATIONSHIP_CD='" + loVelmera.gaSubbranchcode[j] + "'";
                                            }
                                            // This works like the branch list: the list stops at
                                            // the first blank code, and the bracket is closed
                                            // either there or after the last array entry.
                                            if (j + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                            {
                                                if (loVelmera.gaSubbranchcode[j + 1].Trim() != string.Empty)
                                                {
                                                    lcFilters += " OR ";

                                                }
                                                else
                                                {
                                                    lcFilters += @")";
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                lcFilters += @")";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A single-branch user is limited to gcBranchcode for both BRANCH_ID
                            // and SUBBRANCH_CD.
                            lcBranchcondition = @" AND BRANCH_ID = '" + loVelmera.gcBranchcode + "'";
                            lcSubcondition = @" AND SUBBRANCH_CD = '" + loVelmera.gcBranchcode + "'";
                        }
                    }
                }
                lcStatement = string.Empty;
                // The query sums AMOUNT per client, counting null amounts as zero. Each client
                // therefore appears in exactly one row, which the file loop below depends on.
                lcStatement += @"SELECT CASH_JOURNAL.CLIENT_CD,SUM(NVL(CASH_JOURNAL.AMOUNT,0)) AMOUNT FROM CASH_JOURNAL";
                lcStatement += @" INNER JOIN TITLE_MASTER ON TITLE_MASTER.TITLE_CD = CASH_JOURNAL.CLIENT_CD";
                // The view is matched on group code joined with value description, so only clients
                // whose MTF group code plus name appear in display_master_vw are kept.
                lcStatement += @" INNER JOIN display_master_vw ON display_master_vw.group_code||display_master_vw.value_desc=title_master.mtf_groupcode||mtf_group_name";
                lcStatement += @" WHERE CASH_JOURNAL.FIRM_NO=:FIRMNO";
                lcStatement += @" AND CASH_JOURNAL.FIN_YEAR=:FINYEAR";
                lcStatement += @" AND CASH_JOURNAL.EXCH_CD=:EXCHCD";
                // The end date is sent as text in dd/MMM/yyyy form and parsed with the matching
                // DD/MON/YYYY mask. Vouchers up to and including that day are summed.
                lcStatement += @" AND CASH_JOURNAL.VOUCHER_DATE<=TO_DATE(:ENDDATE,'DD/MON/YYYY')";
                lcStatement += @" AND CASH_JOURNAL.PRODUCT_ID=:PRODUCTID";
                // A null in DECEASED, BLACK_LISTED_YN or ACTIVE_YN counts as the permitted value,
                // so such clients are still included.
                lcStatement += @" AND (TITLE_MASTER.DECEASED ='N' OR TITLE_MASTER.DECEASED IS NULL)";
                lcStatement += @" AND (TITLE_MASTER.BLACK_LISTED_YN ='N' OR TITLE_MASTER.BLACK_LISTED_YN IS NULL)";
                lcStatement += @" AND (TITLE_MASTER.ACTIVE_YN ='Y' OR TITLE_MASTER.ACTIVE_YN IS NULL)";
                lcStatement += @" AND CASH_JOURNAL.STATUS_YN='Y'";
                // The branch, sub-branch and hierarchy conditions are added after the fixed WHERE
                // clauses, so each must begin with " AND ".
                lcStatement = lcStatement + @" AND TITLE_MASTER.MTF_PANGAIN='1'" + lcBranchcondition + lcSubcondition + lcFilters;
                lcStatement += @" GROUP BY CASH_JOURNAL.CLIENT_CD";
                // Clients whose net total is within 0.01 of zero, on either side, are dropped. For
                // example, a total of -0.005 is left out, while -0.02 is kept.
                lcStatement += @" HAVING ABS(SUM(NVL(CASH_JOURNAL.AMOUNT,0)))>0.01 ";

                OracleCommand loCommand = new OracleCommand(lcStatement, loVelmera.gcConn);
                // Binding by name means the order in which parameters are added does not have to
                // match their order in the SQL.
                loCommand.BindByName = true;
                loCommand.Parameters.Add("FIRMNO", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                // Here the financial year is bound from gnFinancialyear converted to text, while
                // the voucher-number lookups below bind gcFinancialyear.
                loCommand.Parameters.Add("FINYEAR", Convert.ToString(loVelmera.gnFinancialyear));
                loCommand.Parameters.Add("EXCHCD", (object)tcExchcode ?? DBNull.Value);
                loCommand.Parameters.Add("ENDDATE", tdEnddate.ToString("dd/MMM/yyyy"));
                loCommand.Parameters.Add("PRODUCTID", tnProductcode.ToString());
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                loVelmera.moDataadapter.Fill(loDatatable);

                // An empty result is reported as "Nothing to segregate." and no file is created.
                if (loDatatable.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Nothing to segregate.";
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return null;
                }
                loDatatable.TableName = "T_Cashjournal";
                //to create the file if the file exist
                StreamWriter sw = null;
                // The file name is built from the exchange code, the product code and today's date
                // in dd-MM-yyyy form, for example TRXFLE_X_5_<date>_OFFSET.TXT. The name is added
                // to the folder with a backslash separator.
                string lcOutPut = lcFilename + @"\TRXFLE_" + tcExchcode.Trim() + "_" + tnProductcode.ToString().Trim() + "_" + System.DateTime.Now.ToString("dd-MM-yyyy") + "_" + "OFFSET.TXT";
                // StreamWriter replaces any file already at this path, so a second run on the same
                // day for the same exchange and product overwrites the first.
                sw = new StreamWriter(lcOutPut);

                // lcVoucherno actually holds the client code of the current group. It is compared
                // with each row to detect a change of client.
                string lcVoucherno = string.Empty;
                string lcCreditvoucherno = string.Empty;
                string lcDebitvoucherno = string.Empty;
                double ldCrditv = 0;
                double ldDebitv = 0;
                int i = 0;
                // This counter is added to LAST_NO on every lookup and increases by one each time.
                // Without it, each lookup would give the same number, because the setup table is
                // only read here.
                int lnVoucherstep = 0;
                while (i <= loDatatable.Rows.Count - 1)
                {
                    // Because the query returns one row per client, this block runs for every row.
                    // It first closes the previous client and then gives new voucher numbers to
                    // the current one.
                    if (lcVoucherno != Convert.ToString(loDatatable.Rows[i]["CLIENT_CD"]))
                    {
                        // The previous client's credit total is written against the offset account
                        // under the previous credit voucher. This must happen before lcVoucherno
                        // and the voucher numbers are replaced at the end of the block.
                        if (ldCrditv != 0)
                        {
                            // Each line has these fields: voucher number, transaction date,
                            // exchange, group client code, account, amount, and the four
                            // narrations in single quotes.
                            sw.WriteLine(lcCreditvoucherno + "," + tdTransactiondate.ToString("dd/MMM/yyyy") + "," + tcExchcode + "," + lcVoucherno + "," + tcOffsetaccount + "," +
                                                ldCrditv + ",'" + tcNarrationline1 + "','" + tcNarrationline2 + "','" + tcNarrationline3 + "','" + tcNarrationline4 + "'");
                            ldCrditv = 0;
                        }
                        if (ldDebitv != 0)
                        {
                            sw.WriteLine(lcDebitvoucherno + "," + tdTransactiondate.ToString("dd/MMM/yyyy") + "," + tcExchcode + "," + lcVoucherno + "," + tcOffsetaccount + "," +
                                                ldDebitv + ",'" + tcNarrationline1 + "','" + tcNarrationline2 + "','" + tcNarrationline3 + "','" + tcNarrationline4 + "'");
                            ldDebitv = 0;
                        }
                        // The rows from the previous lookup are cleared, so that Rows[0] after the
                        // Fill is the fresh LAST_NO.
                        loSeriesdatatable.Clear();
                        // The next number is the stored LAST_NO plus one, or 1 when LAST_NO is
                        // null, for this firm, year, series code and series tag.
                        lcStatement = @"SELECT NVL(LAST_NO,0)+1 LAST_NO FROM ICD_NO_SETUP WHERE FIRM_NO=:FIRMNO AND FIN_YEAR =:FINYEAR AND TABLE_NAME='CASH_JOURNAL' AND FIELD_NAME='VOUCHER_NO' AND SERIES_CD=:SERIESCD AND DE_SERIES_YN=:SERIESTAG";
                        loCommand = new OracleCommand(lcStatement, loVelmera.gcConn);
                        loCommand.BindByName = true;
                        loCommand.Parameters.Add("FIRMNO", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                        loCommand.Parameters.Add("FINYEAR", (object)loVelmera.gcFinancialyear ?? DBNull.Value);
                        loCommand.Parameters.Add("SERIESCD", (object)tcSeriescode ?? DBNull.Value);
                        loCommand.Parameters.Add("SERIESTAG", (object)tcSeriestag ?? DBNull.Value);
                        loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                        loVelmera.moDataadapter.Fill(loSeriesdatatable);
                        // If no number-setup row exists, the partly written file is closed and the
                        // run stops with "Series not found."
                        if (loSeriesdatatable.Rows.Count == 0)
                        {
                            if (sw != null) { sw.Close(); }
                            loVelmera.gcErrormessage = "Series not found.";
                            if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                            return null;
                        }
                        else
                        {
                            // For example, with LAST_NO = 100 the first client gets credit 101 and
                            // debit 102, and the next client gets 103 and 104, because
                            // lnVoucherstep has reached 2.
                            int ViewVchr = Convert.ToInt32(loSeriesdatatable.Rows[0]["LAST_NO"]) + lnVoucherstep++;
                            string ldVchr = ViewVchr.ToString().Trim();
                            // The voucher number is "WWW", then the series code padded with spaces
                            // to 5 characters, then the number padded with zeros to 7 digits. For
                            // example, series "JV" and number 101 give "WWWJV   0000101".
                            lcCreditvoucherno = "WWW" + tcSeriescode.PadRight(5, ' ') + ldVchr.PadLeft(7, '0');
                            loSeriesdatatable.Clear();
                            // The same lookup runs again for the debit voucher. The step has
                            // already moved on by one, so the debit number is the credit number
                            // plus one as long as LAST_NO has not changed.
                            lcStatement = @"SELECT NVL(LAST_NO,0)+1 LAST_NO FROM ICD_NO_SETUP WHERE FIRM_NO=:FIRMNO AND FIN_YEAR =:FINYEAR AND TABLE_NAME='CASH_JOURNAL' AND FIELD_NAME='VOUCHER_NO' AND SERIES_CD=:SERIESCD AND DE_SERIES_YN=:SERIESTAG";
                            loCommand = new OracleCommand(lcStatement, loVelmera.gcConn);
                            loCommand.BindByName = true;
                            loCommand.Parameters.Add("FIRMNO", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                            loCommand.Parameters.Add("FINYEAR", (object)loVelmera.gcFinancialyear ?? DBNull.Value);
                            loCommand.Parameters.Add("SERIESCD", (object)tcSeriescode ?? DBNull.Value);
                            loCommand.Parameters.Add("SERIESTAG", (object)tcSeriestag ?? DBNull.Value);
                            loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                            loVelmera.moDataadapter.Fill(loSeriesdatatable);
                            if (loSeriesdatatable.Rows.Count == 0)
                            {
                                if (sw != null) { sw.Close(); }
                                loVelmera.gcErrormessage = "Series not found.";
                                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                                return null;
                            }
                            else
                            {
                                ViewVchr = Convert.ToInt32(loSeriesdatatable.Rows[0]["LAST_NO"]) + lnVoucherstep++;
                                ldVchr = ViewVchr.ToString().Trim();
                                lcDebitvoucherno = "WWW" + tcSeriescode.PadRight(5, ' ') + ldVchr.PadLeft(7, '0');
                            }
                            // The group key moves to the current client only after both voucher
                            // numbers are assigned, so a failed lookup returns null without moving
                            // to this client.
                            lcVoucherno = Convert.ToString(loDatatable.Rows[i]["CLIENT_CD"]);
                        }

                    }
                    // A client row with zero amount writes no lines. The HAVING filter means such
                    // rows are not expected here.
                    if (Convert.ToDouble(loDatatable.Rows[i]["AMOUNT"]) != 0)
                    {
                        // The client's amount is written with its sign unchanged under the credit
                        // voucher, and the same amount again under the debit voucher.
                        sw.WriteLine(lcCreditvoucherno + "," + tdTransactiondate.ToString("dd/MMM/yyyy") + "," + tcExchcode + "," + lcVoucherno + "," + Convert.ToString(loDatatable.Rows[i]["CLIENT_CD"]) +
                                                "," + Convert.ToString(loDatatable.Rows[i]["AMOUNT"]) + ",'" + tcNarrationline1 + "','" + tcNarrationline2 + "','" + tcNarrationline3 + "','" + tcNarrationline4 + "'");

                        // The running totals later become the offset-account lines. With one row
                        // per client, each total equals that client's AMOUNT.
                        ldCrditv += Convert.ToDouble(loDatatable.Rows[i]["AMOUNT"]);

                        sw.WriteLine(lcDebitvoucherno + "," + tdTransactiondate.ToString("dd/MMM/yyyy") + "," + tcExchcode + "," + lcVoucherno + "," + Convert.ToString(loDatatable.Rows[i]["CLIENT_CD"]) +
                                                "," + Convert.ToString(loDatatable.Rows[i]["AMOUNT"]) + ",'" + tcNarrationline1 + "','" + tcNarrationline2 + "','" + tcNarrationline3 + "','" + tcNarrationline4 + "'");
                        ldDebitv += Convert.ToDouble(loDatatable.Rows[i]["AMOUNT"]);
                    }
                    i++;
                }

                // After the loop, the last client's totals have not yet been written because no
                // later client change triggered them, so they are written here.
                if (ldCrditv != 0)
                {
                    sw.WriteLine(lcCreditvoucherno + "," + tdTransactiondate.ToString("dd/MMM/yyyy") + "," + tcExchcode + "," + lcVoucherno + "," + tcOffsetaccount + "," +
                                            ldCrditv + ",'" + tcNarrationline1 + "','" + tcNarrationline2 + "','" + tcNarrationline3 + "','" + tcNarrationline4 + "'");
                }
                if (ldDebitv != 0)
                {
                    sw.WriteLine(lcDebitvoucherno + "," + tdTransactiondate.ToString("dd/MMM/yyyy") + "," + tcExchcode + "," + lcVoucherno + "," + tcOffsetaccount + "," +
                                            ldDebitv + ",'" + tcNarrationline1 + "','" + tcNarrationline2 + "','" + tcNarrationline3 + "','" + tcNarrationline4 + "'");
                }
                // The writer is closed before the path is returned, so the file is complete when
                // the caller reads tcOutputfile.
                if (sw != null) { sw.Close(); }
                tcOutputfile = lcOutPut;
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                // The message starts with "00", matching the success prefix checked elsewhere, and
                // carries the number of client rows.
                loVelmera.gcErrormessage = "00(records - " + loDatatable.Rows.Count.ToString();
                // A copy of the table is returned through its default view, with TableName set to
                // T_Cashjournal.
                return loDatatable.DefaultView.ToTable();
            }

            catch (Exception ex)
            {
                string lcStacktrace = string.Empty;
                // If "at" followed by whitespace appears after the start of the stack trace, the
                // text from six characters after the first "at " is added to the message as its
                // location part.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @"at[\s\r\n]"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @"at[\s\r\n]").Index > 0)
                    {
                        lcStacktrace = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf("at ", 0) + 6));
                    }
                }
                loVelmera.gcErrormessage = "Object " + ex.Message + " " + Environment.NewLine + "Method name " + System.Reflection.MethodBase.GetCurrentMethod().Name + " : Line no " + lcStacktrace;
                // The error log gets the method name, the full stack trace, the built message and
                // lcStatement, which is the last SQL text assigned before the failure.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "D", lcStatement);
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                // The output path is cleared so that callers get no file name when an error
                // occurs.
                tcOutputfile = null;
                return null;
            }
        }
    }
}
