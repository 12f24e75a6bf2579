/*
 * Lists the cheques issued and used by the logged-in firm in its current financial year, each
 * joined to the cheque-book range it falls in, with a count of that book's unused leaves. It first
 * checks the process bitness and that the caller has opened `loVelmera.gcConn`. It then builds a
 * branch and hierarchy filter with bind parameters and assembles the query for the used-cheque
 * selection. The query runs through an adapter kept on `loVelmera.moDataadapter`, and `USEDUNUSED`
 * is filled in C#. `loVelmera.gcErrormessage` reports the outcome, and every exit after the
 * connection check closes `gcConn`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oracle.ManagedDataAccess;
using Oracle.ManagedDataAccess.Client;
using System.Data;

using VB=Microsoft.VisualBasic;
using System.Net.Mail;
using System.Net.Mime;
using System.Text.RegularExpressions;

using System.Reflection;



namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns issued-cheque rows, each paired with its cheque-book range and unused count.
        /// Returns null on error or when no rows are found, and reports through
        /// loVelmera.gcErrormessage.
        /// </summary>
        public System.Data.DataTable getusedunusedchequedetails(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
        {
            // Declared outside the try block so that the catch block can log whatever SQL text had
            // been built when the failure happened.
            string lcSqlstring = string.Empty;
            try
            {
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    // 32 bit operating system,It will return False
                    // 64 bit operating system,but the process is running in 32 bit mode,It will return True
                    loVelmera.gcErrormessage = "Set Build Configuration to 32bit Or Compile In 64bit";
                    // The connection is closed here as on the other exits, so the caller always
                    // gets it back closed.
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The caller must open the connection before calling. This return leaves it
                // untouched because it is not open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "No Connection";
                    return null;
                }
                System.Data.DataTable loDataTable = new System.Data.DataTable();
                string lcBranchStr = string.Empty;
                // These defaults are the same names the head-office branch assigns again, so the
                // query uses these tables on every path.
                string lcCheckTableName = "LFMCHEQUEISSUE";
                string lcCmTableName = "LFMCHEQUEMASTER";
                string lcSqlBranchStr1 = string.Empty;
                // Bind values are collected next to the SQL text. Their names must match the
                // `:placeholders`, because binding is by name.
                List<OracleParameter> loParameters = new List<OracleParameter>();
                
                // Branch filters are set only for branch ids beginning with "A".
                if (loVelmera.gcBranchid.Substring(0, 1) == "A")
                {
                    if (loVelmera.gcBranchid != "WD3")
                    {
                        // Ho Branch
                        lcCheckTableName = "LFMCHEQUEISSUE";
                        lcCmTableName = "LFMCHEQUEMASTER";
                        // Drops issue rows whose `loanno` appears as an `ISSUEID` in `lossissue`
                        // with `issuecancelform` and `autocreditto` both not 2. Outside this block
                        // the string stays empty, so nothing is excluded.
                        lcSqlBranchStr1 = " and loanno not in (";
                        lcSqlBranchStr1 = lcSqlBranchStr1 + " select ISSUEID from lossissue where issuecancelform<>2 And autocreditto<>2 ";
                        lcSqlBranchStr1 = lcSqlBranchStr1 + " )";

                       
                        // With `gnSubho` set to 1, the filter ORs together one `IN` test for each
                        // sub-branch in `gaSubbranchho`.
                        if (loVelmera.gnSubho == 1)
                        {
                            // can see all associated subbranch records
                            int lnSubhocnt;
                            lcBranchStr = " and (";
                            lcBranchStr = lcBranchStr + "(";

                            for (lnSubhocnt = 0; lnSubhocnt <= loVelmera.gaSubbranchho.Length - 1; lnSubhocnt++)
                            {
                                lcBranchStr = lcBranchStr + "ltrim(rtrim(substr(" + lcCheckTableName + ".BRANCHCODE,1,20))) in(";
                                lcBranchStr = lcBranchStr + ":pbr" + lnSubhocnt;
                                // Each branch code is bound as its own `pbrN` value instead of
                                // being placed in the SQL text.
                                loParameters.Add(new OracleParameter("pbr" + lnSubhocnt, loVelmera.gaSubbranchho[lnSubhocnt]));
                                lcBranchStr = lcBranchStr + ")";
                                if (lnSubhocnt + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[lnSubhocnt + 1].Trim() != string.Empty)
                                        lcBranchStr = lcBranchStr + " or ";
                                    else
                                    {
                                        lcBranchStr = lcBranchStr + ")";
                                        break;
                                    }
                                }
                                else
                                    lcBranchStr = lcBranchStr + ")";

                            }
                            lcBranchStr = lcBranchStr + ")";
                            // Any one of these hierarchy flags adds a second bracketed group,
                            // ANDed with the branch group and built over `gaSubbranchcode`.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                lcBranchStr = lcBranchStr + " and (";
                                lcBranchStr = lcBranchStr + "(";
                                for (lnSubhocnt = 0; lnSubhocnt <= loVelmera.gaSubbranchcode.Length - 1; lnSubhocnt++)
                                {
                                    // Only one column is used for every entry, picked in this
                                    // priority: family, sub-family, old dealer, current dealer,
                                    // team leader, introducer, and relationship otherwise.
                                    if (loVelmera.gnFamilyfilter == 1)
                                        lcBranchStr = lcBranchStr + "ltrim(rtrim(substr(" + lcCheckTableName + ".FAMILYCODE,1,20))) in(";
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                        lcBranchStr = lcBranchStr + "ltrim(rtrim(substr(" + lcCheckTableName + ".SUBFAMILYCODE,1,20))) in(";
                                    else if (loVelmera.gnDealerfilter == 1)
                                        lcBranchStr = lcBranchStr + "ltrim(rtrim(substr(" + lcCheckTableName + ".OLDDEALERCODE,1,20))) in(";
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                        lcBranchStr = lcBranchStr + "ltrim(rtrim(substr(" + lcCheckTableName + ".CURRENTDEALERCODE,1,20))) in(";
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                        lcBranchStr = lcBranchStr + "ltrim(rtrim(substr(" + lcCheckTableName + ".TEAMLEADERCODE,1,20))) in(";
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                        lcBranchStr = lcBranchStr + "ltrim(rtrim(substr(" + lcCheckTableName + ".INTRODUCERCODE,1,20))) in(";
                                    else
                                        lcBranchStr = lcBranchStr + "ltrim(rtrim(substr(" + lcCheckTableName + ".RELATIONSHIPCODE,1,20))) in(";
                                    // The parameters are named `pcdN`, so they cannot clash with
                                    // the `pbrN` branch parameters.
                                    lcBranchStr = lcBranchStr + ":pcd" + lnSubhocnt;
                                    loParameters.Add(new OracleParameter("pcd" + lnSubhocnt, loVelmera.gaSubbranchcode[lnSubhocnt]));
                                    lcBranchStr = lcBranchStr + ")";
                                    if (lnSubhocnt + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lnSubhocnt + 1].Trim() != string.Empty)
                                            lcBranchStr = lcBranchStr + " or ";
                                        else
                                        {
                                            lcBranchStr = lcBranchStr + ")";
                                            break;
                                        }
                                    }
                                    else
                                        lcBranchStr = lcBranchStr + ")";

                                }
                                lcBranchStr = lcBranchStr + ")";
                            }
                        }
                        else
                            // can see only logged in subbranch
                        {
                            // Without sub-branch rights, rows are limited to the single logged-in
                            // branch code.
                            lcBranchStr = " and(ltrim(rtrim(substr(" + lcCheckTableName + ".BRANCHCODE,1,20)))= :pbranchcode" + ")";
                            loParameters.Add(new OracleParameter("pbranchcode", loVelmera.gcBranchcode));
                        }
                    }
                }

                // `Math.Abs` makes both 1 and -1 select this query. It is the only selection that
                // builds any SQL text.
                if (Math.Abs(tnAngleselection) == 1) //'[used cheque details]'
                {
                    lcSqlstring = "SELECT ";
                    lcSqlstring = lcSqlstring + "a.FIRMNUMBER FIRMNUMBER,";
                    lcSqlstring = lcSqlstring + "a.ISSUEID  ISSUEID,";
                    lcSqlstring = lcSqlstring + "a.CHQNO CHQNO,";
                    lcSqlstring = lcSqlstring + "a.BANK BANK,";
                    lcSqlstring = lcSqlstring + "a.AMOUNT AMOUNT,";
                    lcSqlstring = lcSqlstring + "a.CPNO CPNO,";
                    lcSqlstring = lcSqlstring + "a.CPDATE CPDATE,";
                    lcSqlstring = lcSqlstring + "a.CUSTOMERNAME CUSTOMERNAME,";
                    lcSqlstring = lcSqlstring + "a.USEDON USEDON,";
                    lcSqlstring = lcSqlstring + "a.BRANCHCODE BRANCHCODE,";
                    lcSqlstring = lcSqlstring + "a.LOANNO LOANNO,";
                    lcSqlstring = lcSqlstring + "a.TABLE1NAME TABLE1NAME";
                    lcSqlstring = lcSqlstring + ",nvl(z.ENDNUMBER,0) ENDNUMBER,nvl(z.STARTNUMBER,0) STARTNUMBER,nvl(z.USEDCOUNT,0) USEDCOUNT,0 as USEDUNUSED,a.ACNO FIRMACNO";
                    lcSqlstring = lcSqlstring + " FROM (SELECT ";
                    // `TABLE1NAME` is a constant column carrying the master table's name on every
                    // row.
                    lcSqlstring = lcSqlstring + "'" + lcCmTableName + "'" + " TABLE1NAME,";
                    lcSqlstring = lcSqlstring + "CREATEDFIRM FIRMNUMBER,ISSUEID,CHQNO,BANK,AMOUNT,CPNO,CPDATE,";
                    lcSqlstring = lcSqlstring + "CUSTOMERNAME,USEDON,BRANCHCODE,LOANNO,ACNO ";
                    lcSqlstring = lcSqlstring + "from " + lcCheckTableName + " ";
                    // `:pfirmnumber` appears three times in the query. Binding by name lets the
                    // single parameter serve each occurrence, and with one value `in()` acts as
                    // equality.
                    lcSqlstring = lcSqlstring + "where CREATEDFIRM in(:pfirmnumber)";
                    lcSqlstring = lcSqlstring + " and FINANCIALYEAR = :pfinancialyear ";
                    // `nvl` keeps rows with a null `FLAG`, while rows flagged 9 are left out. Only
                    // rows with both a use date and a cheque number remain.
                    lcSqlstring = lcSqlstring + "AND nvl(FLAG,' ') <> '9' ";
                    lcSqlstring = lcSqlstring + "AND USEDON is not null ";
                    lcSqlstring = lcSqlstring + "AND CHQNO is not null";
                    lcSqlstring = lcSqlstring + " " + lcSqlBranchStr1 + " " + lcBranchStr + " ) a,";
                    // `z` gives one row per `CHEQUEID`: its lowest and highest cheque numbers,
                    // plus how many of its leaves have a non-null `USEDON`.
                    lcSqlstring = lcSqlstring + "(select CHEQUEID,min(CHEQUENUMBER) STARTNUMBER,max(CHEQUENUMBER) ENDNUMBER,count(USEDON) USEDCOUNT from LFMCHEQUEMASTER where FIRMNUMBER in(:pfirmnumber)";
                    // `FIRMDETAILS` only restricts the firm. `z` is tied to the issue rows solely
                    // by the cheque-number range test below.
                    lcSqlstring = lcSqlstring + " group by CHEQUEID) z,ldfirmdetails FIRMDETAILS where FIRMDETAILS.FIRMNUMBER in(:pfirmnumber)";
                    lcSqlstring = lcSqlstring + " and FIRMDETAILS.FIRMNUMBER = a.FIRMNUMBER";
                    // The cheque number is compared as text on its first 9 trimmed characters.
                    // Text order matches numeric order only when the values have equal length, and
                    // a cheque whose range matches several books produces one row per book.
                    lcSqlstring = lcSqlstring + " and substr(trim(a.CHQNO),1,9) >= substr(trim(z.STARTNUMBER),1,9)";
                    lcSqlstring = lcSqlstring + " and substr(trim(a.CHQNO),1,9) <= substr(trim(z.ENDNUMBER),1,9)";
                    lcSqlstring = lcSqlstring + " order by ";
                    lcSqlstring = lcSqlstring + "a.BRANCHCODE,";
                    lcSqlstring = lcSqlstring + "a.BANK,";
                    lcSqlstring = lcSqlstring + "a.CHQNO,";
                    lcSqlstring = lcSqlstring + "a.USEDON";
                    // These are added after the filter parameters. With binding by name, their
                    // position in the list does not matter.
                    loParameters.Add(new OracleParameter("pfirmnumber", loVelmera.gcFirmnumber));
                    loParameters.Add(new OracleParameter("pfinancialyear", loVelmera.gnFinancialyear));
                }//'[used cheque details]'

                OracleCommand loCommand = new OracleCommand(lcSqlstring, loVelmera.gcConn);
                // Binding by name is needed because `pfirmnumber` repeats and the list order
                // differs from the order of the placeholders in the text.
                loCommand.BindByName = true;
                foreach (OracleParameter loParameter in loParameters)
                {
                    loCommand.Parameters.Add(loParameter);
                }
                // The adapter is left on `loVelmera`, where it stays reachable after this method
                // returns.
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                int lnRecords;
                lnRecords = loVelmera.moDataadapter.Fill(loDataTable);
                // An empty result is reported like an error: null is returned, and the message
                // says no records were found.
                if (loDataTable.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "No Records Found !!";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                else
                {
                    int j;

                    for (j = 0; j <= loDataTable.Rows.Count - 1; j++)
                    {
                        // Unused leaves = end − start + 1 − used count. For example, a book
                        // numbered 100001 to 100050 with 12 used gives 50 − 12 = 38. A value that
                        // does not convert to a number throws, and the catch block reports it.
                        loDataTable.Rows[j]["USEDUNUSED"] = Convert.ToDouble(loDataTable.Rows[j]["ENDNUMBER"]) - Convert.ToDouble(loDataTable.Rows[j]["STARTNUMBER"]) + 1 - Convert.ToDouble(loDataTable.Rows[j]["USEDCOUNT"]);
                    }
                    // On success `gcErrormessage` carries the row count, so callers read it as a
                    // status, not only as an error.
                    loVelmera.gcErrormessage = "No. of Records: " + loDataTable.Rows.Count.ToString();

                    // The connection is closed after a successful read too, so the caller must
                    // reopen it before the next query.
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return loDataTable;
                }
            }
            catch (Exception exc)
            {

                int lnStackLineNo;
                lnStackLineNo = 0;
                // The line number is read only when the stack trace has line information.
                // Otherwise it stays 0.
                if (Regex.IsMatch(exc.StackTrace, "line"))
                {
                    if (VB.Conversion.Val(Regex.Match(exc.StackTrace, "line").Index) > 0)
                    {
                        int.TryParse(Regex.Match(exc.StackTrace, "line (\\d+)").Groups[1].Value, out lnStackLineNo);
                    }
                }

                // The message joins the exception text, the method name and the line number found,
                // or 0.
                loVelmera.gcErrormessage = "Error :" + exc.Message + System.Environment.NewLine + "Function :" + System.Reflection.MethodBase.GetCurrentMethod().Name + "  Line :" + lnStackLineNo;
              
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The log entry includes the SQL text built so far, with the user id and login IP
                // address joined into one field.
                loVelmera.WriteToErrorLog("genericfunctions-getusedunusedchequedetails", exc.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlstring);
                return null;
            }
        }
    }
}
