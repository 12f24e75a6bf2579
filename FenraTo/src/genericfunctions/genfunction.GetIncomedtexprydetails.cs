/*
 * Builds one long SQL text for a firm's commongateway records, runs it through an
 * OracleDataAdapter and returns the rows as a DataTable. It needs a connection that the caller has
 * already opened in loVelmera.gcConn. The method checks that connection and the process bitness,
 * then builds quoted branch lists from loVelmera's session fields. It probes commongatewayhistory
 * for any row, assembles the text and fills the table through loVelmera.moDataadapter. The outcome
 * is reported in loVelmera.gcErrormessage, and every exit after the first check closes the
 * connection, so the caller must reopen it before the next call.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{

    public partial class genfunction 
    {
        
        /// <summary>
        /// Returns the filled DataTable on success and null on any failure, with the reason left in
        /// loVelmera.gcErrormessage. tdTransactiondate supplies the lower bound for every date
        /// filter, as a yyyy-MM-dd literal. tnTotaldays caps the day difference in the datediff
        /// conditions. tnIncludepreviousyear chooses between the two-arm and four-arm shapes of the
        /// leading UNION ALL block. loVelmera carries the connection, firm number, branch identity
        /// and filter flags, and receives the adapter and the error text.
        /// </summary>
        public DataTable getIncomedtexprydetails(DateTime tdTransactiondate, Int32 tnAngleselection, Velmera.ldclasslibrary loVelmera, Int32 tnEntirebranch, String tcBranchfilter, Int32 tnEntireregion, String tcRegionfilter, Int32 tnEntirezone, String tcZonefilter, Int32 tnTotaldays, Int32 tnIncludepreviousyear)
        {
            // Starts empty so that the catch block logs an empty statement when an exception is
            // raised before any SQL is built, such as from the branch-id Substring below.
            String lcSqlcommand = String.Empty;
            String lcBranch;
            System.Data.DataTable loResultdata;
            String lcBranchcode;
            String lcSubbranchcode;
            int i;
            String lcHostname, lcSubhostname;
            System.Data.DataTable loValidationdata;
            bool llValidation;
            String lcStackTrace;
            // Everything, including both database round trips, runs inside this try so that any
            // exception ends in the single catch path, which logs the failure, closes the
            // connection and returns null.
            try
            {
                // The connection is cast to DbConnection only to read its State. If it is not
                // open, the method returns null without touching it, so this is the one failure
                // path that leaves the connection as it found it.
                if ((((System.Data.Common.DbConnection)loVelmera.gcConn).State != System.Data.ConnectionState.Open))
                {
                    loVelmera.gcErrormessage = "Database connection is not open.";
                    return null;
                }
                // A 32-bit process on a 64-bit OS is rejected before any query runs. The
                // connection is closed first, so this early return follows the same close-on-exit
                // rule as the success and catch paths.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = "This application must run as a 64-bit process.";
                    if ((((System.Data.Common.DbConnection)loVelmera.gcConn).State == System.Data.ConnectionState.Open))
                    {
                        ((System.Data.Common.DbConnection)loVelmera.gcConn).Close();
                    }
                    return null;
                }
                lcBranch = "";
                // loResultdata is created before any branching so that the fill near the end
                // always has a table to write into.
                loResultdata = new DataTable();
                lcBranch = string.Empty;
                lcBranchcode = string.Empty;
                lcSubbranchcode = string.Empty;
                // Branch restriction is applied only to session branch ids that start with "S",
                // excluding the literal "SYSTEM". For every other id the three lists stay empty,
                // and the IN clauses that depend on lcBranch are left out of the final SELECT. An
                // empty gcBranchid makes Substring(0, 1) throw, which lands in the catch and
                // returns null.
                if (loVelmera.gcBranchid.Substring(0, 1) == "S")
                {
                    if (loVelmera.gcBranchid != "SYSTEM")
                    {
                        // When gnSubho is 1, the lists come from the gaSubbranchho array.
                        // Otherwise they hold the single session branch code, as in ('B1').
                        if (loVelmera.gnSubho == 1)
                        {
                            i = 0;
                            lcBranch = "(";
                            lcBranchcode = "(";
                            lcSubbranchcode = "(";
                            // All three strings get identical content here: a parenthesised,
                            // comma-separated list of quoted codes. The loop ends at the last
                            // element or at the first element whose successor is blank, so
                            // trailing blank slots in the array are dropped. With an empty array
                            // the loop does not run and each string stays as a lone "(".
                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                // Each code is wrapped in single quotes as it stands. Nothing is
                                // escaped, so a code containing a quote changes the SQL text.
                                lcBranch = lcBranch + "'" + loVelmera.gaSubbranchho[i] + "'";
                                lcBranchcode = lcBranchcode = lcBranchcode + "'" + loVelmera.gaSubbranchho[i] + "'";
                                lcSubbranchcode = lcSubbranchcode = lcSubbranchcode + "'" + loVelmera.gaSubbranchho[i] + "'";
                                // This look-ahead decides the separator. If another element
                                // follows, the code checks whether it is blank: a non-blank
                                // successor adds a comma, a blank one closes the list and stops.
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    // Example: {"B1","B2",""} gives ('B1', then a comma because
                                    // "B2" is non-blank, then ('B1','B2' followed by ")" and break
                                    // because the next slot is blank, so the result is
                                    // ('B1','B2').
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        lcBranch = lcBranch + ",";
                                        lcBranchcode = lcBranchcode + ",";
                                        lcSubbranchcode = lcSubbranchcode + ",";
                                    }
                                    else
                                    {
                                        lcBranch = lcBranch + ")";
                                        lcBranchcode = lcBranchcode + ")";
                                        lcSubbranchcode = lcSubbranchcode + ")";
                                        break;
                                    }
                                }
                                else
                                {
                                    // Reached only on the last element, so a fully populated array
                                    // such as {"B1","B2"} is closed here and gives ('B1','B2').
                                    lcBranch = lcBranch + ")";
                                    lcBranchcode = lcBranchcode + ")";
                                    lcSubbranchcode = lcSubbranchcode + ")";
                                }
                            }
                            // When any of the seven ownership flags is 1, lcBranch alone gets an
                            // extra AND clause that matches loan rows by one ownership column.
                            // lcBranchcode and lcSubbranchcode are left as the plain branch list.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                i = 0;
                                // The clause is seeded with the false term 1 = 0 so that every
                                // code can be added uniformly with a leading OR. The group then
                                // matches exactly when any listed code matches.
                                lcBranch = lcBranch + " AND (1 = 0";
                                // This loop walks gaSubbranchcode, not gaSubbranchho, and uses the
                                // same blank-successor rule as the branch loop to decide where the
                                // group ends.
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    // Only one column is used per call, picked in this fixed
                                    // priority: family, subfamily, dealer, current dealer, team
                                    // leader, introducer. The outer condition guarantees at least
                                    // one flag is set, so the final else runs only when
                                    // gnRelationshipfilter is the sole flag at 1.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcBranch = lcBranch + " OR (lan.familyaccountcode = '" + loVelmera.gaSubbranchcode[i] + "')";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcBranch = lcBranch + " OR (lan.subfamilyaccountcode = '" + loVelmera.gaSubbranchcode[i] + "')";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcBranch = lcBranch + " OR (lan.dealercode = '" + loVelmera.gaSubbranchcode[i] + "')";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcBranch = lcBranch + " OR (lan.curdealer_code = '" + loVelmera.gaSubbranchcode[i] + "')";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcBranch = lcBranch + " OR (lan.tldcode = '" + loVelmera.gaSubbranchcode[i] + "')";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcBranch = lcBranch + " OR (lan.introducercode = '" + loVelmera.gaSubbranchcode[i] + "')";
                                    }
                                    else
                                    {
                                        // Example with only the dealer flag set and codes
                                        // {"D1","D2"}: lcBranch becomes ('B1') AND (1 = 0 OR
                                        // (lan.dealercode = 'D1')  OR (lan.dealercode = 'D2')).
                                        lcBranch = lcBranch + " OR (lan.relashipofficercode = '" + loVelmera.gaSubbranchcode[i] + "')";
                                    }
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        // A non-blank next code adds only a space, because the
                                        // next iteration supplies its own OR.
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcBranch = lcBranch + " ";
                                        }
                                        else
                                        {
                                            // A blank next code closes the OR group opened by "(1
                                            // = 0" and stops, so later codes in the array are
                                            // ignored.
                                            lcBranch = lcBranch + ")";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // The last array element closes the OR group here.
                                        lcBranch = lcBranch + ")";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Non-sub-HO sessions get a one-element list built from gcBranchcode,
                            // used the same way in all three strings.
                            lcBranch = "('" + loVelmera.gcBranchcode + "')";
                            lcBranchcode = "('" + loVelmera.gcBranchcode + "')";
                            lcSubbranchcode = "('" + loVelmera.gcBranchcode + "')";
                        }
                    }
                }
                String lcRegionfilter = string.Empty;
                if (tnEntirebranch == 0)
                {
                    lcRegionfilter = Environment.NewLine + Strings.Space(10) + "AND     msgbranchcode " + tcBranchfilter.Replace("'*âš¡*'", "'") + Strings.Space(10) + " ";
                }
                var lcZonefilter = string.Empty;
                if (tnEntireregion == 0)
                {
                    lcZonefilter = Environment.NewLine + Strings.Space(10) + "AND     region.code " + tcRegionfilter.Replace("'*âš¡*'", "") + Strings.Space(10) + " ";
                }
                var lcFreebuffertimings = string.Empty;
                if (tnEntirezone == 0)
                {
                    lcFreebuffertimings = Environment.NewLine + Strings.Space(10) + "AND     daywiseoccurrence.banchcode " + tcZonefilter.Replace("'*âš¡*'", "") + Strings.Space(10) + " ";
                }
                lcHostname = "CA0DD318948EA81B60C6883A30D71181BBD70DEB97AB98D42FE9FB660F4256DF";
                lcSubhostname = "08E23635F45F141EF467EBBB536A09FDB4820623ACE6403499A30F40477B14FC";
                // The probe result decides whether the commongatewayhistory arms can return rows.
                // A DataTable is filled instead of using a scalar call so that an empty table is
                // read simply as zero rows.
                loValidationdata = new DataTable();
                lcSqlcommand = "SELECT" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "messageuniqueid" + Environment.NewLine;
                // ROWNUM = 1 limits the probe to at most one row, so the check costs a single
                // fetch however large the history table is.
                lcSqlcommand = lcSqlcommand + "FROM commongatewayhistory WHERE ROWNUM = 1";
                // The adapter is stored on loVelmera and replaced by the main query's adapter
                // later, so after the call loVelmera.moDataadapter holds the main query's adapter.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcommand, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loValidationdata);
                // llValidation is true when commongatewayhistory returned no rows. The history
                // arms below then get AND 1 = 0, which makes them return nothing, while a
                // non-empty history table gives AND 1 = 1, which leaves them unfiltered.
                llValidation = loValidationdata.Rows.Count == 0;
                // The probe text is cleared so that the main statement is built from scratch into
                // the same variable that the catch block logs.
                lcSqlcommand = string.Empty;
                // A value of 0 builds two commongateway arms. Any other value builds four arms,
                // adding two commongatewayhistory arms that carry the extra status filters.
                if (tnIncludepreviousyear == 0)
                {
                    // This first arm selects senddatetime from commongateway by firm,
                    // transactiondate at or after tdTransactiondate, the lcBranchcode list and
                    // releaseused = 'Y'.
                    lcSqlcommand = lcSqlcommand + "SELECT" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "senddatetime" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "FROM" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "commongateway" + Environment.NewLine + "WHERE" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + Strings.Space(5) + "firmnumber         = '" + loVelmera.gcFirmnumber + "'";
                    lcSqlcommand = lcSqlcommand + Environment.NewLine + "AND" + Strings.Space(5) + "transactiondate    >= '" + tdTransactiondate.ToString("yyyy-MM-dd") + "'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgbranchcode IN " + lcBranchcode + lcHostname;
                    lcSqlcommand = lcSqlcommand + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "releaseused     = 'Y'" + Environment.NewLine;
                    // The datediff term compares the day count between tdTransactiondate and the
                    // current date with tnTotaldays, so the arm's rows depend on when the report
                    // is run as well as on the transaction dates.
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "datediff('d', '" + tdTransactiondate.ToString("yyyy-MM-dd") + "', datetimetrunc(getdate())) <= " + tnTotaldays + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "UNION ALL" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "SELECT" + Environment.NewLine + "senddatetime" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "FROM" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "commongateway" + Environment.NewLine + "WHERE" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + Strings.Space(5) + "firmnumber         = '" + loVelmera.gcFirmnumber + "'";
                    lcSqlcommand = lcSqlcommand + Environment.NewLine + "AND" + Strings.Space(5) + "transactiondate    >= '" + tdTransactiondate.ToString("yyyy-MM-dd") + "'" + Environment.NewLine;
                    // The second arm matches on the lcSubbranchcode list and on msgsent = 'Y'
                    // instead of releaseused.
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgbranchcode IN " + lcSubbranchcode + lcSubhostname;
                    lcSqlcommand = lcSqlcommand + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgsent         = 'Y'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "datediff('d', '" + tdTransactiondate.ToString("yyyy-MM-dd") + "', datetimetrunc(getdate())) <= " + tnTotaldays + Environment.NewLine;
                }
                else
                {
                    // This is the same commongateway arm as the two-arm shape, except that it has
                    // no datediff limit.
                    lcSqlcommand = lcSqlcommand + "SELECT" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "senddatetime" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "FROM" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "commongateway" + Environment.NewLine + "WHERE" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + Strings.Space(5) + "firmnumber         = '" + loVelmera.gcFirmnumber + "'";
                    lcSqlcommand = lcSqlcommand + Environment.NewLine + "AND" + Strings.Space(5) + "transactiondate    >= '" + tdTransactiondate.ToString("yyyy-MM-dd") + "'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgbranchcode IN " + lcBranchcode + lcHostname;
                    lcSqlcommand = lcSqlcommand + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "releaseused     = 'Y'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "UNION ALL" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "SELECT" + Environment.NewLine + "senddatetime" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "FROM" + Environment.NewLine;
                    // This history arm is switched on or off by the probe result. It also requires
                    // msgsent, releaseused, transindicator 'I', one of four invalidload codes and
                    // msgstopped = 'N', and it excludes CNF rows whose acctype is SILENT or LDP.
                    lcSqlcommand = lcSqlcommand + "commongatewayhistory" + Environment.NewLine + "WHERE" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + Strings.Space(5) + "firmnumber         = '" + loVelmera.gcFirmnumber + "'";
                    lcSqlcommand = lcSqlcommand + Environment.NewLine + "AND" + Strings.Space(5) + "transactiondate    >= '" + tdTransactiondate.ToString("yyyy-MM-dd") + "'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgbranchcode IN " + lcBranchcode + lcHostname;
                    // Example: with an empty commongatewayhistory table, llValidation is true and
                    // this becomes AND 1 = 0, so the arm yields no rows. Otherwise it is AND 1 =
                    // 1.
                    lcSqlcommand = lcSqlcommand + Environment.NewLine + "AND" + Strings.Space(5) + "1 = " + (llValidation ? 0 : 1);
                    lcSqlcommand = lcSqlcommand + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "releaseused     = 'Y'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgsent         = 'Y'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "transindicator  = 'I'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "invalidload IN ( 'C', 'D', 'E', '3')" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + " (NOT (appname = 'CNF' AND acctype IN ('SILENT','LDP') ))";
                    lcSqlcommand = lcSqlcommand + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgstopped      = 'N'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "datediff('d', '" + tdTransactiondate.ToString("yyyy-MM-dd") + "', datetimetrunc(getdate())) <= " + tnTotaldays + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "UNION ALL" + Environment.NewLine;
                    // This commongateway arm for the sub-branch list, filtered only on msgsent =
                    // 'Y', has no date-window limit in this shape.
                    lcSqlcommand = lcSqlcommand + "SELECT" + Environment.NewLine + "senddatetime" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "FROM" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "commongateway" + Environment.NewLine + "WHERE" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + Strings.Space(5) + "firmnumber         = '" + loVelmera.gcFirmnumber + "'";
                    lcSqlcommand = lcSqlcommand + Environment.NewLine + "AND" + Strings.Space(5) + "transactiondate    >= '" + tdTransactiondate.ToString("yyyy-MM-dd") + "'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgbranchcode IN " + lcSubbranchcode + lcSubhostname;
                    lcSqlcommand = lcSqlcommand + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgsent         = 'Y'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "UNION ALL" + Environment.NewLine;
                    // This second history arm mirrors the earlier one but uses the sub-branch
                    // list. It is gated by the same probe flag and carries the same status and
                    // window filters.
                    lcSqlcommand = lcSqlcommand + "SELECT" + Environment.NewLine + "senddatetime" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "FROM" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "commongatewayhistory" + Environment.NewLine + "WHERE" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + Strings.Space(5) + "firmnumber         = '" + loVelmera.gcFirmnumber + "'";
                    lcSqlcommand = lcSqlcommand + Environment.NewLine + "AND" + Strings.Space(5) + "transactiondate    >= '" + tdTransactiondate.ToString("yyyy-MM-dd") + "'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgbranchcode IN " + lcSubbranchcode + lcSubhostname;
                    lcSqlcommand = lcSqlcommand + Environment.NewLine + "AND" + Strings.Space(5) + "1 = " + (llValidation ? 0 : 1);
                    lcSqlcommand = lcSqlcommand + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgsent         = 'Y'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "releaseused     = 'Y'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "transindicator  = 'I'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "invalidload IN ( 'C', 'D', 'E', '3')" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + " (NOT (appname = 'CNF' AND acctype IN ('SILENT','LDP') ))";
                    lcSqlcommand = lcSqlcommand + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgstopped      = 'N'" + Environment.NewLine;
                    lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "datediff('d', '" + tdTransactiondate.ToString("yyyy-MM-dd") + "', datetimetrunc(getdate())) <= " + tnTotaldays + Environment.NewLine;
                }
                // The two arms appended from here are common to both shapes. They match on
                // statusupdateddate rather than transactiondate, so a row that has been updated
                // since tdTransactiondate qualifies even if its transaction is older.
                lcSqlcommand = lcSqlcommand + "UNION ALL" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "SELECT" + Environment.NewLine + "senddatetime" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "FROM" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "commongateway" + Environment.NewLine + "WHERE" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + Strings.Space(5) + "firmnumber         = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + Environment.NewLine + "AND" + Strings.Space(5) + "statusupdateddate  >= '" + tdTransactiondate.ToString("yyyy-MM-dd") + "'" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "releaseused     = 'Y'" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "transindicator  = 'I'" + Environment.NewLine;
                // One of these two arms pairs releaseused and transindicator with the branch list,
                // and the other pairs msgsent with the sub-branch list.
                lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgbranchcode IN " + lcBranchcode + lcHostname;
                lcSqlcommand = lcSqlcommand + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "UNION ALL" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "SELECT" + Environment.NewLine + "senddatetime" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "FROM" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "commongateway" + Environment.NewLine + "WHERE" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + Strings.Space(5) + "firmnumber         = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + Environment.NewLine + "AND" + Strings.Space(5) + "statusupdateddate  >= '" + tdTransactiondate.ToString("yyyy-MM-dd") + "'" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgsent         = 'Y'" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND" + Strings.Space(5) + "msgbranchcode IN " + lcSubbranchcode + lcSubhostname;
                lcSqlcommand = lcSqlcommand + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + ") msgsent" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "INNER JOIN loanmaster lan" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "ON      lan.cusagrtno      = msgsent.cusagrtno" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     lan.firmnumber     = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + Environment.NewLine + "INNER JOIN branch branch" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "ON      branch.code        = msgsent.msgbranchcode" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     branch.firmnumber  = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + Environment.NewLine + "INNER JOIN zone zone" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "ON      zone.code          = branch.zonecode" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     zone.firmnumber    = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + Environment.NewLine + "INNER JOIN region region" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "ON      region.code        = zone.regioncode" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     region.firmnumber  = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + Environment.NewLine + "INNER JOIN customer customer" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "ON      customer.branchcode = lan.msgbranchcode" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     customer.clientcode = lan.clientcode" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     customer.firmnumber = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + Environment.NewLine + "LEFT JOIN relationshipmaster rela" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "ON      rela.cusagrtno     = lan.cusagrtno" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     rela.branchcode    = lan.msgbranchcode" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     rela.clientcode    = lan.clientcode" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     rela.custserialno  = lan.custserialno" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     rela.firmnumber    = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + Environment.NewLine + "WHERE" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + Strings.Space(5) + "lan.currstatus||''        NOT IN ('A','W','X','P')" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     datediff('d', '" + tdTransactiondate.ToString("yyyy-MM-dd") + "', datetimetrunc(msgsent.transactiondate)) <= " + tnTotaldays + " ";
                lcSqlcommand = lcSqlcommand + Environment.NewLine + "AND     appname <> 'PTP'" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     msgsent.branchname NOT ILIKE 'FIBER SOLUTIONS'" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "AND     lan.firmnumber = '" + loVelmera.gcFirmnumber + "'";
                // The closing SELECT reads the listed commongateway columns, each aliased to its
                // own name, for the DataTable. The resulting column names therefore mirror these
                // aliases.
                lcSqlcommand = lcSqlcommand + Environment.NewLine + "SELECT" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.senddatetime             AS senddatetime," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.regionname               AS regionname," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.zonename                 AS zonename," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.branchname               AS branchname," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.branchcode               AS branchcode," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.msgbranchcode            AS msgbranchcode," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.hodealerusercode         AS hodealerusercode," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.hodealercode             AS hodealercode," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.hodealername             AS hodealername," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.curdealerusercode        AS curdealerusercode," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.curdealercode            AS curdealercode," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.curdealername            AS curdealername," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.cusagrtno                AS cusagrtno," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.fieldofficername         AS fieldofficername," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.relfieldofficerusercode  AS relfieldofficerusercode," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.relfieldofficername      AS relfieldofficername," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.introducerusercode       AS introducerusercode," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.introducername           AS introducername," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.appname                  AS appname," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.applicantno              AS applicantno," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.customername             AS customername," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.milobilephoneno          AS milobilephoneno," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.sentmilreferenceno       AS sentmilreferenceno," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.called_time              AS called_time," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.calleddur                AS calleddur," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.errormessage             AS errormessage," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.callstatus               AS callstatus," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.statusupdateddate        AS statusupdateddate," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.firstname                AS firstname," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.lastname                 AS lastname," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.relaname                 AS relaname," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.relcode                  AS relcode," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.custtype                 AS custtype," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.address                  AS address," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.district                 AS district," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.town                     AS town," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.city                     AS city," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.state                    AS state," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.country                  AS country," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.totacc                   AS totacc," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.arbalance_principle      AS arbalance_principle," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.silentid                 AS silentid," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.invalidload              AS invalidload," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.errorsql                 AS errorsql," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.firmnumber               AS firmnumber," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.silentused               AS silentused," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.specialaccess            AS specialaccess," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.blockaccess              AS blockaccess," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.timezoneoffset           AS timezoneoffset," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.milcallsent              AS milcallsent," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.tran_status              AS tran_status," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.emailid                  AS emailid," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.nomuserno                AS nomuserno," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.callperson               AS callperson," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.intcalldatetime          AS intcalldatetime," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.hotransstatus            AS hotransstatus," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.timesegment              AS timesegment," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.messageuniqueid          AS messageuniqueid," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.additionaladdinfo        AS additionaladdinfo," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.contactperson            AS contactpersonn," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.contactnumber            AS contactnumber," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.additionalphoneno        AS additionalphoneno," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.processtype              AS processtype," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.introducerphoneno        AS introducerphoneno," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.hodealerphoneno          AS hodealerphoneno," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.curdealerphoneno         AS curdealerphoneno," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.ccdaysfilter             AS ccdaysfilter," + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "    commongateway.valrecoverydate          AS valrecoverydate, commongateway.valucnacode AS valucnacode, commongateway.valsettlementcode AS valsettlementcode, commongateway.valzoneugrindicator AS valzoneugrindicator" + Environment.NewLine;
                // commongateway and loanmaster are joined through WHERE predicates on agreement
                // number, branch, client code and firm number, not through JOIN syntax.
                lcSqlcommand = lcSqlcommand + "FROM commongateway commongateway, loanmaster lan" + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + " WHERE " + Environment.NewLine;
                // The branch restriction is appended only when lcBranch is non-empty, that is, for
                // S-prefixed non-SYSTEM sessions. Any ownership-filter suffix on lcBranch is
                // carried in with it.
                lcSqlcommand = lcSqlcommand + "     (commongateway.firmnumber = '" + loVelmera.gcFirmnumber + "'" + (lcBranch != string.Empty ? " AND commongateway.msgbranchcode IN " + lcBranch : string.Empty);
                lcSqlcommand = lcSqlcommand + ") AND " + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "     (commongateway.firmnumber = lan.firmnumber) AND " + Environment.NewLine;
                // The same lcBranch text is applied to loanmaster, so the lan.* ownership terms
                // built earlier are evaluated against this alias.
                lcSqlcommand = lcSqlcommand + "     (lan.firmnumber = '" + loVelmera.gcFirmnumber + "'" + (lcBranch != string.Empty ? " AND lan.msgbranchcode IN " + lcBranch : string.Empty);
                lcSqlcommand = lcSqlcommand + ") AND " + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "     (lan.cusagrtno = commongateway.cusagrtno) AND " + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "     (lan.msgbranchcode = commongateway.msgbranchcode) AND " + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "     (lan.clientcode = commongateway.clientcode) AND " + Environment.NewLine;
                // Only gateway rows that are released, sent and carry transindicator 'I' survive.
                // This repeats the status checks used in the union arms.
                lcSqlcommand = lcSqlcommand + "     (commongateway.releaseused = 'Y') AND " + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "     (commongateway.msgsent = 'Y') AND " + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "     (commongateway.transindicator = 'I') AND " + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "     (commongateway.firmnumber = lan.firmnumber) AND " + Environment.NewLine;
                lcSqlcommand = lcSqlcommand + "     (lan.firmnumber = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + ")" + Environment.NewLine;
                // Rows are sorted by send time, then branch, then agreement number, so the caller
                // receives them in chronological order.
                lcSqlcommand = lcSqlcommand + "ORDER BY commongateway.senddatetime, commongateway.msgbranchcode, commongateway.cusagrtno" + Environment.NewLine;

                // A new adapter replaces the probe's adapter on loVelmera, and Fill opens no
                // connection of its own here because gcConn is already open.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcommand, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loResultdata);
                // On success gcErrormessage is not an error: it carries a fixed tag followed by
                // the row count. Callers read it to tell how many rows came back, so an empty
                // result gives a count of 0 rather than a null return.
                loVelmera.gcErrormessage = "ACABCODE9812:" + loResultdata.Rows.Count.ToString();
                // The connection is closed before returning the data, so a caller that runs
                // another query on gcConn must open it again.
                if ((((System.Data.Common.DbConnection)loVelmera.gcConn).State == System.Data.ConnectionState.Open))
                {
                    ((System.Data.Common.DbConnection)loVelmera.gcConn).Close();
                }
                return loResultdata;
            }
            catch (Exception loexcep)
            {
                // Empty unless the stack trace contains "line" somewhere after its first
                // character. In that case it holds the trace text from six characters past that
                // first match onward.
                lcStackTrace = string.Empty;
                // Regex.Match is run again on the same trace to find the first occurrence. A match
                // at index 0 is skipped by the second test, which leaves lcStackTrace empty.
                if (Regex.IsMatch(loexcep.StackTrace, "line"))
                {
                    if (Regex.Match(loexcep.StackTrace, "line").Index > 0)
                    {
                        lcStackTrace = loexcep.StackTrace.Substring(Regex.Match(loexcep.StackTrace, "line").Index + 6);
                    }
                }
                // The message combines the exception text, a fixed error code, the name of this
                // method obtained through reflection, and the extracted trace fragment. It is
                // stored where callers look for failure details.
                loVelmera.gcErrormessage = "SQL: " + loexcep.Message + Environment.NewLine + "ACABCODE1213-Error at ->" + MethodBase.GetCurrentMethod().Name + " While Getting data for Send SMS / EMAIL--> line number" + lcStackTrace;
                // The SQL text built so far is passed to the log, so the logged statement is
                // whatever lcSqlcommand held when the exception was raised, possibly partial or
                // empty.
                loVelmera.WriteToErrorLog("ACABCODE1213", loexcep.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "MICR", lcSqlcommand);
                // The connection is closed on failure as well, which keeps the close-on-exit rule
                // for every path after the initial state check.
                if ((((System.Data.Common.DbConnection)loVelmera.gcConn).State == System.Data.ConnectionState.Open))
                {
                    ((System.Data.Common.DbConnection)loVelmera.gcConn).Close();
                }
                // Null is the only failure signal returned. The details are in gcErrormessage and
                // the error log.
                return null;
            }
        }
    }
}
