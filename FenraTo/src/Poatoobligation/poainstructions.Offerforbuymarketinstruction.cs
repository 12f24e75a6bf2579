/*
 * Runs one Oracle query that lists, per client and security, the quantity due on tdPoadate,
 * together with the client's trader, team leader, introducer and related contact details. The
 * caller passes an ldclasslibrary object that carries the open connection, firm, financial year,
 * branch identity and filter arrays. The method reads these to build branch and hierarchy filter
 * fragments, splices them into the SQL text with quotes escaped, and fills a DataTable through an
 * adapter stored on that same object. Outcome travels back both as the return value and as text in
 * loVelmera.gcErrormessage, and every exit closes the shared connection when it is open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Security;
using System.Resources;
using Oracle.ManagedDataAccess.Client;
using Velmera;
namespace Poatoobligation
{
    public partial class poainstructions
    {
        /// <summary>
        /// Escapes a value for use inside a single-quoted SQL literal by doubling each apostrophe,
        /// so O'Neil becomes O''Neil. A null input yields an empty string, which produces '' in the
        /// query rather than a null reference.
        /// </summary>
        private static string SqlText(string tcValue)
        {
            return tcValue == null ? string.Empty : tcValue.Replace("'", "''");
        }

        /// <summary>
        /// Returns the filled table on success and null on any failure or empty result.
        /// tdFinancedate splits each client's quantity into the part dated after it (avlqty) and
        /// the part on or before it (familyavlqty). tcScripfilter is appended after "c.scripcode"
        /// and must therefore carry its own operator.
        /// </summary>
        public DataTable Offerforbuymarketinstruction(DateTime tdPoadate, string tcScripfilter, ldclasslibrary loVelmera, DateTime tdFinancedate)
        {
            // The bitness check only runs on a 64-bit OS. A 32-bit process there is rejected,
            // while on a 32-bit OS the method continues.
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "A 64 Bit Operating System environment is required to run MeP&Os";
                    // The connection is closed here as on every other exit, so the caller must
                    // reopen gcConn before calling again.
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;
                }
            }

            // The method never opens the connection itself. It must arrive open, and if it does
            // not, the method returns null with a message and nothing to close.
            if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "Connection to LIVE Server Failure";
                return null;
            }
            DataTable dtblbuyinst = new DataTable();
            string lcSqlstr = string.Empty;
            string lcBchfilter;
            string lcHofilter;
            // lnErrorno is only used in the catch block, to hold a line number parsed from the
            // stack trace.
            int lnI, lnErrorno;

            try
            {
                lcBchfilter = string.Empty;
                lcHofilter = string.Empty;

                // Filters apply only to branch ids starting with "O" other than "O0000". Any other
                // id leaves both filters empty, so the query covers the whole firm. An empty or
                // null gcBranchid throws here, and the catch block below turns that into a null
                // return.
                if (loVelmera.gcBranchid.Substring(0, 1) == "O")
                {
                    if (loVelmera.gcBranchid != "O0000")
                    {
                        // gnSubho equal to 1 means the user spans several sub-branches listed in
                        // gaSubbranchho. Otherwise the else branch restricts the query to the
                        // single gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            lnI = 1;
                            lcBchfilter = " and a.subbch in (";
                            // Builds an IN list that stops at the first blank entry. For
                            // {"A","B",""}: index 0 adds 'A' and, since "B" is not blank, a comma;
                            // index 1 adds 'B', sees the blank next entry, closes with ")" and
                            // breaks. The result is " and a.subbch in ('A','B')".
                            for (lnI = 0; lnI <= loVelmera.gaSubbranchho.Length - 1; lnI++)
                            {
                                lcBchfilter = lcBchfilter + "'" + SqlText(loVelmera.gaSubbranchho[lnI]) + "'";
                                // The last element of the array has no successor to test, so it
                                // closes the list directly in the else branch.
                                if ((lnI + 1) <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[lnI + 1].Trim() != string.Empty)
                                        lcBchfilter += ",";
                                    else
                                    {
                                        lcBchfilter += ")";
                                        break;
                                    }
                                }
                                else
                                    lcBchfilter += ")";
                            }
                            // The hierarchy filter is built only when at least one of these seven
                            // flags is 1. It is appended after the branch filter, so both
                            // conditions must hold.
                            if ((loVelmera.gnFamilyfilter == 1) || (loVelmera.gnSubFamilyfilter == 1) || (loVelmera.gnDealerfilter == 1) || (loVelmera.gnTeamleaderfilter == 1) || (loVelmera.gnIntroducerfilter == 1) || (loVelmera.gnRelationshipfilter == 1) || (loVelmera.gnCurDealerfilter == 1))
                            {
                                lnI = 0;
                                lcHofilter += " and (";
                                for (lnI = 0; lnI <= loVelmera.gaSubbranchcode.Length - 1; lnI++)
                                {
                                    // Only one column is used even if several flags are set. The
                                    // priority is family, subfamily, sbtrader, patrader, teamcode,
                                    // introducer, and relcode as the fallback. This differs from
                                    // the order the flags are listed in the test above.
                                    if (loVelmera.gnFamilyfilter == 1)
                                        lcHofilter = lcHofilter + "family='" + SqlText(loVelmera.gaSubbranchcode[lnI]) + "'";
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                        lcHofilter = lcHofilter + "subfamily='" + SqlText(loVelmera.gaSubbranchcode[lnI]) + "'";
                                    else if (loVelmera.gnDealerfilter == 1)
                                        lcHofilter = lcHofilter + "sbtrader='" + SqlText(loVelmera.gaSubbranchcode[lnI]) + "'";
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                        lcHofilter = lcHofilter + "patrader='" + SqlText(loVelmera.gaSubbranchcode[lnI]) + "'";
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                        lcHofilter = lcHofilter + "teamcode='" + SqlText(loVelmera.gaSubbranchcode[lnI]) + "'";
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                        lcHofilter = lcHofilter + "introducer='" + SqlText(loVelmera.gaSubbranchcode[lnI]) + "'";
                                    else
                                        lcHofilter = lcHofilter + "relcode='" + SqlText(loVelmera.gaSubbranchcode[lnI]) + "'";
                                    // The same blank-terminated joining as the branch list, but
                                    // with " or ". For codes {"T1","T2"} with gnDealerfilter set,
                                    // the result is " and (sbtrader='T1' or sbtrader='T2')".
                                    if ((lnI + 1) <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lnI + 1].Trim() != string.Empty)
                                            lcHofilter += " or ";
                                        else
                                        {
                                            lcHofilter += ")";
                                            break;
                                        }
                                    }
                                    else
                                        lcHofilter += ")";
                                }
                            }
                        }
                        else
                            lcBchfilter = " and a.subbch='" + SqlText(loVelmera.gcBranchcode) + "'";
                    }
                }

                lcSqlstr = string.Empty;
                lcSqlstr += "select ";
                lcSqlstr += "distinct c.sematics,";
                lcSqlstr += "c.isinno,";
                lcSqlstr += "b.scripname,";
                lcSqlstr += "b.faceval,";
                lcSqlstr += "e.boid,";
                lcSqlstr += "g.tradermobile,";
                // Only rows whose c.ddt equals tdPoadate and is also later than tdFinancedate
                // count toward avlqty. If tdPoadate is on or before tdFinancedate, avlqty is zero
                // for every group, and the HAVING clause then removes all rows. Dates are embedded
                // as dd-MMM-yyyy text formatted with the current culture.
                lcSqlstr += "sum(case when c.ddt > '" + tdFinancedate.ToString("dd-MMM-yyyy") + "' and c.ddt between '" + tdPoadate.ToString("dd-MMM-yyyy") + "' and '" + tdPoadate.ToString("dd-MMM-yyyy") + "' then c.qnty else 0 end) as avlqty,";
                // familyavlqty sums quantities dated on or before tdFinancedate and is returned
                // for information only; it does not affect which rows are kept.
                lcSqlstr += "sum(case when c.ddt <= '" + tdFinancedate.ToString("dd-MMM-yyyy") + "' then c.qnty else 0 end) as familyavlqty,";
                lcSqlstr += "d.introducer,";
                lcSqlstr += "d.cl_name,";
                lcSqlstr += "g.teamcode,";
                lcSqlstr += "g.Leadername,";
                lcSqlstr += "g.Leadermobile,";
                lcSqlstr += "g.sbtrader,";
                lcSqlstr += "g.sbtradername,";
                lcSqlstr += "g.belongs_to,";
                lcSqlstr += "g.belongs_tocode,";
                lcSqlstr += "g.belongs_toBoid,";
                lcSqlstr += "g.patradermobile,";
                lcSqlstr += "a.clcode,";
                lcSqlstr += "a.relcode,";
                lcSqlstr += "a.dptag,";
                lcSqlstr += "a.depo,";
                lcSqlstr += "a.tns,";
                lcSqlstr += "f.dpid from ";
                // ismlusers is the driving table, filtered in the outer WHERE. The left joins to
                // the holding, security, BO, dpid and introducer tables add columns per client.
                lcSqlstr += "ismlusers a ";
                lcSqlstr += "left outer join inssel c ";
                lcSqlstr += "on a.firmnumber=c.firmnumber and a.clcode=c.clcode ";
                lcSqlstr += "left outer join insmas b ";
                lcSqlstr += "on b.scripcode=c.scripcode ";
                lcSqlstr += "left outer join bomas e ";
                lcSqlstr += "on a.firmnumber=e.firmnumber and a.clcode=e.clcode ";
                lcSqlstr += "left outer join ismls f ";
                lcSqlstr += "on a.firmnumber=f.firmnumber and a.clcode=f.clcode ";
                lcSqlstr += "left outer join clmas d ";
                lcSqlstr += "on a.introducer=d.clcode ";
                lcSqlstr += "left outer join ";
                lcSqlstr += "( ";
                // Derived table g gathers each client's trader, team leader, introducer,
                // sub-branch and patrader names and mobiles. Its inner joins drop any client with
                // no match in t, u, v or w, so such clients never reach the result.
                lcSqlstr += "select r.clcode,r.relcode,r.sbtrader,r.patrader,s.sbtradername,s.cl_name,s.Leadername as teamleader,s.Leadermobile as teammobile,s.Introducername as introducer,s.tradermobile,s.itpanno,s.belongs_to,s1.clcode as belongs_tocode,s1.boid as belongs_toBoid,s1.cl_name as belongs_toname,s.teamcode,s.family,s.subfamily,t.cl_name as Leadername,t.boid as Leaderboid,t.tradermobile as Leadermobile,u.cl_name as Introducername,u.boid as Introducerboid,u.tradermobile as introducermobile,v.cl_name as Subhoname,v.tradermobile as subhomobile,w.cl_name as patradername,w.tradermobile as patradermobile from ";
                lcSqlstr += "ismlusers r ";
                lcSqlstr += "inner join ";
                lcSqlstr += "( ";
                // Subquery s pairs each eligible user row with the sbtrader's name, mobile and PAN
                // from clmas, and supplies the hierarchy columns that the filters and joins refer
                // to.
                lcSqlstr += "select a.clcode,a.relcode,a.sbtrader,a.belongs_to,a.patrader,a.teamcode,a.family,a.subfamily,b.cl_name as sbtradername,b.tradermobile,b.itpanno from  ";
                lcSqlstr += "ismlusers a ";
                lcSqlstr += "left outer join clmas b on ";
                lcSqlstr += "a.sbtrader=b.clcode ";
                // Every subquery repeats the same eligibility tests as the outer query (depo
                // equals dpid, tns equals belongs_to, dptag 'Y', same firm and year), so lookups
                // only resolve through active, matching user rows.
                lcSqlstr += "where a.depo=a.dpid and a.tns=a.belongs_to and a.dptag= 'Y' and a.firmnumber='" + SqlText(loVelmera.gcFirmnumber) + "' ";
                lcSqlstr += "and a.firmyear='" + loVelmera.gnFinancialyear + "' ";
                lcSqlstr += "and a.tdate<='30-apr-2019' ";
                lcSqlstr += "and a.ddt>='30-apr-2019' ";
                lcSqlstr += ")s on r.clcode=s.clcode ";
                lcSqlstr += "left outer join clmas s1 on s.belongs_to=s1.clcode ";
                lcSqlstr += "inner join  ";
                lcSqlstr += "( ";
                lcSqlstr += "select a.clcode,a.relcode,a.teamcode,b.cl_name,b.boid,b.tradermobile from  ";
                lcSqlstr += "ismlusers a,  ";
                lcSqlstr += "clmas b ";
                lcSqlstr += "where a.relcode=b.clcode ";
                lcSqlstr += "and a.depo=a.dpid and a.tns=a.belongs_to and a.dptag= 'Y' and a.firmnumber='" + SqlText(loVelmera.gcFirmnumber) + "' ";
                lcSqlstr += "and a.firmyear='" + loVelmera.gnFinancialyear + "' ";
                lcSqlstr += "and a.tdate<='30-apr-2019' ";
                lcSqlstr += "and a.ddt>='30-apr-2019' ";
                lcSqlstr += ")t on s.teamcode=t.clcode ";
                lcSqlstr += "inner join  ";
                lcSqlstr += "( ";
                lcSqlstr += "select a.clcode,a.relcode,a.introducer,b.cl_name,b.boid,b.tradermobile from  ";
                lcSqlstr += "ismlusers a,  ";
                lcSqlstr += "clmas b ";
                lcSqlstr += "where a.relcode=b.clcode ";
                lcSqlstr += "and a.depo=a.dpid and a.tns=a.belongs_to and a.dptag= 'Y' and a.firmnumber='" + SqlText(loVelmera.gcFirmnumber) + "' ";
                lcSqlstr += "and a.firmyear='" + loVelmera.gnFinancialyear + "' ";
                lcSqlstr += "and a.tdate<='30-apr-2019' ";
                lcSqlstr += "and a.ddt>='30-apr-2019' ";
                lcSqlstr += ")u on s.introducer=u.clcode ";
                lcSqlstr += "inner join  ";
                lcSqlstr += "( ";
                lcSqlstr += "select a.clcode,a.relcode,a.subbch,b.cl_name,b.tradermobile from  ";
                lcSqlstr += "ismlusers a,  ";
                lcSqlstr += "clmas b ";
                lcSqlstr += "where a.relcode=b.clcode ";
                lcSqlstr += "and a.depo=a.dpid and a.tns=a.belongs_to and a.dptag= 'Y' and a.firmnumber='" + SqlText(loVelmera.gcFirmnumber) + "' ";
                lcSqlstr += "and a.firmyear='" + loVelmera.gnFinancialyear + "' ";
                lcSqlstr += "and a.tdate<='30-apr-2019' ";
                lcSqlstr += "and a.ddt>='30-apr-2019' ";
                lcSqlstr += ")v on s.subbch=v.clcode ";
                lcSqlstr += "inner join ";
                lcSqlstr += "( ";
                // Patrader details are looked up in both clmas and accounts.aeclmas. UNION also
                // removes duplicate rows that appear in both tables.
                lcSqlstr += "(select clcode,tradermobile,cl_name from clmas) ";
                lcSqlstr += "union ";
                lcSqlstr += "(select clcode,tradermobile,cl_name from accounts.aeclmas) ";
                lcSqlstr += ")w on s.patrader=w.clcode ";
                // t1, u1 and v1 repeat the t, u and v lookups against accounts.aeisml as left
                // joins. A client missing there is still kept.
                lcSqlstr += "left outer join  ";
                lcSqlstr += "( ";
                lcSqlstr += "select a.clcode,a.relcode,a.teamcode,b.cl_name,b.boid,b.tradermobile from  ";
                lcSqlstr += "accounts.aeisml a,  ";
                lcSqlstr += "clmas b ";
                lcSqlstr += "where a.relcode=b.clcode ";
                lcSqlstr += "and a.depo=a.dpid and a.tns=a.belongs_to and a.dptag= 'Y' and a.firmnumber='" + SqlText(loVelmera.gcFirmnumber) + "' ";
                lcSqlstr += "and a.firmyear='" + loVelmera.gnFinancialyear + "' ";
                lcSqlstr += "and a.tdate<='30-apr-2019' ";
                lcSqlstr += "and a.ddt>='30-apr-2019' ";
                lcSqlstr += ")t1 on s.teamcode=t1.clcode ";
                lcSqlstr += "left outer join  ";
                lcSqlstr += "( ";
                lcSqlstr += "select a.clcode,a.relcode,a.introducer,b.cl_name,b.boid,b.tradermobile from  ";
                lcSqlstr += "accounts.aeisml a,  ";
                lcSqlstr += "clmas b ";
                lcSqlstr += "where a.relcode=b.clcode ";
                lcSqlstr += "and a.depo=a.dpid and a.tns=a.belongs_to and a.dptag= 'Y' and a.firmnumber='" + SqlText(loVelmera.gcFirmnumber) + "' ";
                lcSqlstr += "and a.firmyear='" + loVelmera.gnFinancialyear + "' ";
                lcSqlstr += "and a.tdate<='30-apr-2019' ";
                lcSqlstr += "and a.ddt>='30-apr-2019' ";
                lcSqlstr += ")u1 on s.introducer=u1.clcode ";
                lcSqlstr += "left outer join  ";
                lcSqlstr += "( ";
                lcSqlstr += "select a.clcode,a.relcode,a.subbch,b.cl_name,b.tradermobile from  ";
                lcSqlstr += "accounts.aeisml a,  ";
                lcSqlstr += "clmas b ";
                lcSqlstr += "where a.relcode=b.clcode ";
                lcSqlstr += "and a.depo=a.dpid and a.tns=a.belongs_to and a.dptag= 'Y' and a.firmnumber='" + SqlText(loVelmera.gcFirmnumber) + "' ";
                lcSqlstr += "and a.firmyear='" + loVelmera.gnFinancialyear + "' ";
                lcSqlstr += "and a.tdate<='30-apr-2019' ";
                lcSqlstr += "and a.ddt>='30-apr-2019' ";
                lcSqlstr += ")v1 on s.subbch=v1.clcode ";
                lcSqlstr += "inner join ";
                lcSqlstr += "( ";
                lcSqlstr += "(select clcode,tradermobile as patradermobile,cl_name as patradername from clmas) ";
                lcSqlstr += "union ";
                lcSqlstr += "(select clcode,tradermobile as patradermobile,cl_name as patradername from accounts.aeclmas) ";
                lcSqlstr += ")w1 on s.patrader=w1.clcode ";
                // Because the outer WHERE requires g.tradermobile to be non-null, this left join
                // behaves like an inner join: clients without a g row are excluded.
                lcSqlstr += ") g on a.clcode=g.clcode ";
                lcSqlstr += "where a.depo=a.dpid ";
                lcSqlstr += "and a.tns=a.belongs_to ";
                lcSqlstr += "and a.dptag= 'Y' ";
                // The branch and hierarchy fragments are spliced in here. Each begins with " and",
                // so empty fragments leave the WHERE clause valid.
                lcSqlstr += "and a.firmnumber='" + SqlText(loVelmera.gcFirmnumber) + "'" + lcBchfilter + lcHofilter + " ";
                lcSqlstr += "and a.firmyear='" + loVelmera.gnFinancialyear + "' ";
                // tdPoadate must fall within the user row's tdate to ddt range.
                lcSqlstr += "and a.tdate<='" + tdPoadate.ToString("dd-MMM-yyyy") + "' ";
                lcSqlstr += "and a.ddt>='" + tdPoadate.ToString("dd-MMM-yyyy") + "' ";
                // All apostrophes are removed from tcScripfilter, so it must be an operator and
                // bare values, for example "in (101,102)". The test on c.scripcode also drops
                // clients with no holding row, despite the left join to inssel.
                lcSqlstr += "and c.scripcode " + tcScripfilter.Replace("'", "") + " ";
                lcSqlstr += "and g.tradermobile is not null ";
                // The GROUP BY repeats every non-aggregated select column so that the two SUM
                // expressions are computed per client, security and contact combination.
                lcSqlstr += "group by ";
                lcSqlstr += "c.sematics,";
                lcSqlstr += "c.isinno,";
                lcSqlstr += "b.scripname,";
                lcSqlstr += "b.faceval,";
                lcSqlstr += "e.boid,";
                lcSqlstr += "g.tradermobile,";
                lcSqlstr += "d.introducer,";
                lcSqlstr += "d.cl_name,";
                lcSqlstr += "g.teamcode,";
                lcSqlstr += "g.Leadername,";
                lcSqlstr += "g.Leadermobile,";
                lcSqlstr += "g.patradermobile,";
                lcSqlstr += "g.sbtrader,";
                lcSqlstr += "g.sbtradername,";
                lcSqlstr += "g.belongs_to,";
                lcSqlstr += "g.belongs_tocode,";
                lcSqlstr += "g.belongs_toBoid,";
                lcSqlstr += "a.clcode,";
                lcSqlstr += "a.relcode,";
                lcSqlstr += "a.dptag,";
                lcSqlstr += "a.depo,";
                lcSqlstr += "a.tns,";
                lcSqlstr += "f.dpid ";
                // Keeps only groups with a positive quantity due on tdPoadate, using the same
                // expression as avlqty.
                lcSqlstr += "having sum(case when c.ddt > '" + tdFinancedate.ToString("dd-MMM-yyyy") + "' and c.ddt between '" + tdPoadate.ToString("dd-MMM-yyyy") + "' and '" + tdPoadate.ToString("dd-MMM-yyyy") + "' then c.qnty else 0 end) > 0";
                lcSqlstr += "order by ";
                lcSqlstr += "c.sematics,";
                lcSqlstr += "b.scripname,";
                lcSqlstr += "e.boid ";

                // The adapter is stored on loVelmera rather than in a local variable, so it
                // replaces any adapter set by an earlier call and stays reachable after this
                // method returns.
                loVelmera.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlstr, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(dtblbuyinst);

                // An empty result is reported as null with "No instructions to send", the same
                // return value as an error. Callers must read gcErrormessage to tell the two
                // apart.
                if (dtblbuyinst.Rows.Count == 0)
                {
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    loVelmera.gcErrormessage = "No instructions to send";
                    return null;
                }
                // On success gcErrormessage holds a row-count message rather than an error. A
                // non-empty message alone does not mean failure; a non-null return does mean
                // success.
                loVelmera.gcErrormessage = "Rows found from Select query " + dtblbuyinst.Rows.Count;
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    loVelmera.gcConn.Close();
                return dtblbuyinst;
            }
            catch (Exception ex)
            {
                lnErrorno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line \d+"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line \d+").Index > 0)
                        lnErrorno = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value);
                }
                loVelmera.gcErrormessage = "Error " + ex.Message + System.Environment.NewLine + "Function" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line " + lnErrorno;
                // The full SQL text is logged with the stack trace, so a failing query can be
                // inspected. lcSqlstr is empty if the failure happened before the query was built.
                loVelmera.WriteToErrorLog("Meps SendSellInstructions", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSqlstr);
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    loVelmera.gcConn.Close();
                // Every exception is caught here and reported as null, so callers never see an
                // exception from this method, only the message in gcErrormessage.
                return null;
            }
        }
    }
}
