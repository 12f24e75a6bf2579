/*
 * Computes a one-row summary of last month's charges for one firm: how many distinct customers had
 * a calltype 'R' charge, and the totals of those customers' 'A', 'R' and 'S' amounts. It reads
 * session state from the Velmera object: a connection the caller must already have opened, the
 * firm number, the branch id and code, the sub-branch arrays and the filter flags. From that state
 * and the caller's branch, region and zone filters it builds an Oracle SQL string, then fills a
 * DataTable through an OracleDataAdapter that it also stores on that object. Outcomes are reported
 * through gcErrormessage, and null is returned on failure.
 */
using System;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Windows;
using System.Text.RegularExpressions;
namespace genericfunctions
{
    public partial class genfunction
    {

        public DataTable getClientLevelnonusage(int tnAngleselection, Velmera.ldclasslibrary loVelmera, int tnEntirebranch, string tcBranchfilter, int tnEntireregion, string tcRegionfilter, int tnEntirezone, string tcZonefilter)
        {
            // Declared outside the try block so the catch handler can write the SQL built so far
            // to the error log.
            string lcSql = string.Empty;//To view SQL statement in debuging

            // These three lists hold quoted, comma-separated values for IN clauses. They stay
            // empty unless the branch id starts with "H" and is not "H-SUBPNCH", and an empty list
            // adds no bch_cd condition to the query.
            string lcSubbranches;
            string lcSubbranchesdealer;
            string lcSubbranchesagent;
            int lis;
            string lcSubbranchesrelationship; string lcSubbranchladd; string lcSubbranchesintroducer;
            int bis;
            try
            {
                // The method does not open the connection itself; the caller must open it before
                // calling.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Unable to connect to Server.Please contact Administrator";
                    return null;
                }

                // A 32-bit process on a 64-bit OS is refused before any query runs, and the
                // connection is closed before returning null.
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "A 32-Bit application is running.  Please contact your internal IT department to install" + Environment.NewLine + "a 64-Bit version of this program for your operating system";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                DataTable lotabledummy = new DataTable();

                lcSubbranches = string.Empty; lcSubbranchesdealer = string.Empty;
                lcSubbranchesagent = string.Empty;

                // Only head-office ids (first character "H") other than "H-SUBPNCH" restrict the
                // query to branch lists; any other id leaves the lists empty.
                if (loVelmera.gcBranchid.Substring(0, 1) == "H")
                {
                    if (loVelmera.gcBranchid != "H-SUBPNCH")
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            bis = 0;
                            lcSubbranches = "'ROOT'";
                            lcSubbranchesdealer = "'ROOT'";
                            lcSubbranchesagent = "'ROOT'";
                            bis = 0;

                            // Each sub-branch is appended as a quoted value after 'ROOT'. The loop
                            // stops once the next entry is blank, so {"B1","B2",""} yields 'ROOT'
                            // ,'B1' ,'B2'. The first entry is appended even if it is blank.
                            for (bis = 0; bis <= loVelmera.gaSubbranchho.Length - 1; bis++)
                            {
                                lcSubbranches = lcSubbranches + " ,'" + loVelmera.gaSubbranchho[bis] + "'";
                                lcSubbranchesdealer = lcSubbranchesdealer + " ,'" + loVelmera.gaSubbranchho[bis] + "'";
                                lcSubbranchesagent = lcSubbranchesagent + " ,'" + loVelmera.gaSubbranchho[bis] + "'";
                                if (bis + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[bis + 1].Trim() == string.Empty)
                                    {
                                        break;
                                    }

                                }
                            }
                            // Runs only when at least one of the seven family, dealer, team
                            // leader, introducer or relationship filter flags equals 1.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1
                            || loVelmera.gnCurDealerfilter == 1)
                            {
                                lis = 0;
                                lcSubbranches = lcSubbranches + "'ROOT'";

                                for (lis = 0; lis <= loVelmera.gaSubbranchcode.Length - 1; lis++)
                                {
                                    // Only the first flag that is set, checked in the order of
                                    // this chain, decides which column each sub-branch code is
                                    // compared against.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcSubbranches = lcSubbranches + "  and (clmastr.distfilll='" + loVelmera.gaSubbranchcode[lis] + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcSubbranches = lcSubbranches + "  and (clmastr.distfilll='" + loVelmera.gaSubbranchcode[lis] + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcSubbranches = lcSubbranches + "  and (dishmaster.distributorbranchnumber='" + loVelmera.gaSubbranchcode[lis] + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcSubbranches = lcSubbranches + "  and (dishmaster.currdealer='" + loVelmera.gaSubbranchcode[lis] + "'";
                                    }

                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcSubbranches = lcSubbranches + "  and (dishmaster.teamleadbranchnumber='" + loVelmera.gaSubbranchcode[lis] + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcSubbranches = lcSubbranches + "  and (clmastr.teamleadbranchnumber='" + loVelmera.gaSubbranchcode[lis] + "'";
                                    }
                                    else
                                    {
                                        lcSubbranches = lcSubbranches + "  and (dishmaster.distributorbranchnumber='" + loVelmera.gaSubbranchcode[lis] + "'";
                                    }


                                    // Codes are joined with " or " while the next code is
                                    // non-blank. When the next code is blank, " ) " is appended
                                    // and the loop ends.
                                    if (lis + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lis + 1].Trim() != string.Empty)
                                        {

                                            lcSubbranches = lcSubbranches + " or ";
                                        }
                                        else
                                        {
                                            lcSubbranches = lcSubbranches + " ) ";
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {

                            // A head office without sub-branch handling is limited to 'ROOT' and
                            // its own branch code in all three lists.
                            lcSubbranches = "'ROOT','" + loVelmera.gcBranchcode + "'";
                            lcSubbranchesdealer = "'ROOT','" + loVelmera.gcBranchcode + "'";
                            lcSubbranchesagent = "'ROOT','" + loVelmera.gcBranchcode + "'";


                        }
                    }

                }
                lcSubbranchesrelationship = string.Empty;
                // Each of these three filters is used only when the matching "entire" flag is 0.
                // The caller's string must supply its own opening parenthesis, because only ") "
                // is appended after ",'ZZZ'" is removed. For example, "('B1','B2','ZZZ'" becomes "
                // and clmastr.bch_cd in ('B1','B2') ".
                if (tnEntirebranch == 0)
                {
                    lcSubbranchesrelationship = " and clmastr.bch_cd in " + tcBranchfilter.Replace(",'ZZZ'", string.Empty) + ") ";
                }
                lcSubbranchladd = string.Empty;
                if (tnEntireregion == 0)
                {
                    lcSubbranchladd = " and clmastr.RH_CD in " + tcRegionfilter.Replace(",'ZZZ'", string.Empty) + ") ";
                }
                lcSubbranchesintroducer = string.Empty;
                if (tnEntirezone == 0)
                {
                    lcSubbranchesintroducer = " and clmastr.zh_cd in " + tcZonefilter.Replace(",'ZZZ'", string.Empty) + ") ";
                }

                lcSql = string.Empty;
                // The outer query counts customers, returning the count as text, and totals the
                // three per-customer sums, so it returns a single row.
                lcSql = lcSql + " select to_char(count(distinct dishmaster.cusnumber)) as cusnumber ,sum(tc) as tc ,sum(basicpackrate) as basicpackrate ,sum(servicepackrate) as servicepackrate  from ( ";//new 
                // The inner query groups last month's rows by customer and splits the amounts by
                // calltype: 'A' into tc, 'R' into basicpackrate and 'S' into servicepackrate.
                lcSql = lcSql + " select clmastr.cusnumber as cusnumber, sum(case when clmastr.calltype='A' then clmastr.amount end ) as tc ,sum(case when clmastr.calltype='R' then clmastr.amount end ) as basicpackrate ,sum(case when clmastr.calltype='S' then clmastr.amount end ) as servicepackrate  "; //new 
                lcSql = lcSql + " from clmastr where clmastr.subbrachno='ROOT'  ";

                // The firm restriction is always applied; the dealer branch list is added only
                // when it is non-empty.
                lcSql = lcSql + " and clmastr.firmcode='" + loVelmera.gcFirmnumber + "'" + (lcSubbranchesdealer != string.Empty ? " and clmastr.bch_cd in (" + lcSubbranchesdealer + ") " : string.Empty);

                //for last month billed subscriber

                lcSql = lcSql + " and clmastr.creationmonth = TO_CHAR(ADD_MONTHS(CURRENT_DATE,-1),'MON-YYYY') and trim(clmastr.calltype) IN ('A','R','S')";

                // The alias dishmaster names this per-customer subquery, which the outer count and
                // sums read from.
                lcSql = lcSql + " group by clmastr.cusnumber ";
                lcSql = lcSql + " ) dishmaster ";
                // This subquery keeps only customers that had a calltype 'R' charge in the
                // previous month, within the agent branch list.
                lcSql = lcSql + "  where dishmaster.cusnumber in (";

                lcSql = lcSql + " select clmastr.cusnumber as cusnumber from clmastr where clmastr.subbrachno='ROOT'  ";

                lcSql = lcSql + " and clmastr.firmcode='" + loVelmera.gcFirmnumber + "'" + (lcSubbranchesagent != string.Empty ? " and clmastr.bch_cd in (" + lcSubbranchesagent + ") " : string.Empty);

                //for last month billed subscriber

                lcSql = lcSql + " and clmastr.creationmonth = TO_CHAR(ADD_MONTHS(CURRENT_DATE,-1),'MON-YYYY') and trim(clmastr.calltype) IN ('R')";

                // The sub-branch list and the caller's branch, region and zone conditions limit
                // only this subquery, not the one that computes the sums.
                lcSql = lcSql + (lcSubbranches != string.Empty ? " and clmastr.bch_cd in (" + lcSubbranches + ") " : string.Empty) + lcSubbranchesrelationship + lcSubbranchladd + lcSubbranchesintroducer;
                lcSql = lcSql + ")";

                // The adapter is stored on the shared Velmera object, so it remains available
                // there after this call.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(lotabledummy);

                // On success gcErrormessage holds the row count rather than an error, and the
                // connection is closed before the table is returned.
                loVelmera.gcErrormessage = "Number of rows selected:" + lotabledummy.Rows.Count;
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return lotabledummy;
            }
            catch (System.Exception excep)
            {
                string lcRetstring = string.Empty;
                // Takes the stack trace text starting six characters after the first "line", but
                // only when "line" is found past the start of the trace.
                if (System.Text.RegularExpressions.Regex.IsMatch(excep.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(excep.StackTrace, "line").Index > 0)
                    {
                        lcRetstring = excep.StackTrace.Substring(System.Text.RegularExpressions.Regex.Match(excep.StackTrace, "line").Index + 6);
                    }
                }

                // The message combines the exception text, this method's name obtained through
                // reflection, and the extracted stack-trace text. It is then logged together with
                // the SQL string.
                loVelmera.gcErrormessage = "Error:" + excep.Message + System.Environment.NewLine + "Source:" + System.Reflection.MethodBase.GetCurrentMethod().Name + reportstanda.reportstanda.General + lcRetstring;
                loVelmera.WriteToErrorLog("General", excep.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "SQL+", lcSql);
                // The connection is closed on the error path as well, so the caller must open it
                // again before any further query.
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }






        }

    }
}
