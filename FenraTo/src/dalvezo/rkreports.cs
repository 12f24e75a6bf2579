/*
 * Runs fixed Oracle queries against a risk database and hands the results back as DataTables, or
 * as a DataSet of four tables, for dashboard screens. Each public method builds a connection
 * string from the data source, user and password it is given, opens its own OracleConnection,
 * assembles one SQL string, and fills a table through the adapter it stores on
 * loVelmera.moDataadapter. The shared ldclasslibrary instance supplies the operator filter
 * fragment, the adapter slot, the error log writer and a shared connection that each finally block
 * closes when it is open. stringapex supplies today's date for date bounds, and BindLoginName
 * binds the login_name value when the SQL carries that placeholder. Exceptions are caught, logged
 * and turned into a returned table or set instead of being rethrown.
 */
using System;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Linq;
using Velmera;

namespace dalvezo
{
    /// <summary>
    /// Builds dashboard tables from the risk database. Every method writes its row count or its
    /// error text to loVelmera.gcErrormessage.
    /// </summary>
    public class rkreports
    {
        /// <summary>
        /// Sums each capital figure into one labelled row, plus one row per client with a negative
        /// UNLIMIT, and then returns only the rows whose amount is negative, ordered by col3.
        /// Returns null when the query yields no rows; on an exception it returns whatever loDtRes
        /// holds at that moment, which may be the full unfiltered table. tbOnlyTradedClient adds a
        /// condition to the last branch of the union only.
        /// </summary>
        public DataTable RkCapitalDashboard(bool tbOnlyTradedClient,string tcSpanpassword, string tcRkuser, string tcRkpassword, string tcRkdatastring, ldclasslibrary loVelmera)
        {
            // Starts empty so that the catch block can pass the SQL text to the error log even
            // when the failure comes before the query is built.
            string lcSql = string.Empty;
            // This same instance is what the catch block returns, so a caller can get an empty
            // table, or a filled but unfiltered one, when something fails.
            DataTable loDtRes = new DataTable();
            // A placeholder connection exists before the try, so the finally block can always read
            // its State even if building or opening the real connection throws.
            OracleConnection gcConn = new OracleConnection();


            try
            {
                string lcRkConnstring = null;
                // The three arguments form the whole connection string; tcRkdatastring becomes the
                // Data Source and the other two the credentials.
                lcRkConnstring = "Data Source=" + tcRkdatastring + ";User ID=" + tcRkuser + ";Password=" + tcRkpassword;


                gcConn = new OracleConnection(lcRkConnstring);
                // An exception from Open goes to the catch block, where lcSql is still empty.
                gcConn.Open();

                lcSql = "";
                // The first branch of a union fixes the result column names, so the table comes
                // back with amount, col1, col2 and col3 whatever aliases later branches use; every
                // branch must give four columns of compatible types.
                lcSql = lcSql + " select round(sum(spanmrg),2) as amount,'SPANMRG' as col1,'0' as col2,'0' as col3 from spanmrg ";
                // UNION, unlike UNION ALL, drops identical rows; the fixed labels in col1 keep the
                // totals apart from each other.
                lcSql = lcSql + " union ";
                lcSql = lcSql + " select SUM(AELM) AS  amount,'AELM' as col1,'0' as col2,'0' as col3 FROM AELM";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select SUM(NVLIMIT) NVLIMIT, 'NVLIMIT' as col1,'0' as col2,'0' as col3  from NVLIMIT";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select sum(AELMARGIN) amount,'AELMARGIN' as col1,'0' as col2,'0' as col3 from view_aelmargin where aeltype='A1' ";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select sum (SEBIDBMARGIN) amount,'SEBIDBMARGIN' as col1,'0' as col2,'0' as col3 from VIEW_SEBI_DB_MARGIN ";
                lcSql = lcSql + " union";
                // One row per client whose summed UNLIMIT is negative, with cliid and clicode in
                // the col2 and col3 positions; the expressions set on those columns after the fill
                // replace these values in the returned table.
                lcSql = lcSql + " select round(SUM(UNLIMIT),2) amount, 'UNLIMIT',cliid,clicode  from UNLIMIT y where unlimit<0 group by cliid, clicode ";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select SUM(utlimit) as uttlimit,'UTTLIMIT' as col1,'0' as col2,'0' as col3  from utlimit";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select SUM(atffnomb) as atffnomb,'ATFFNOMB' as col1,'0' as col2,'0' as col3 from ATFFNOMB";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select SUM(ovrlmt) as ovrlmt,'OVRLMT' as col1,'0' as col2,'0' as col3  from ovrlmt";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select SUM(NONCASH) as NONCash,'NONCASH' as col1,'0' as col2,'0' as col3 from NONCASH";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select SUM(CASHLMT) as CASHLIMIT,'CSHSHARLMT' as col1,'0' as col2,'0' as col3  from CASHLMT";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select SUM(fuopmg) as fuopmg,'FUOPMG' as col1,'0' as col2,'0' as col3 from fuopmg";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select sum(FNOLIMIT) as Funolimit,'FNOMRGCUR' as col1,'0' as col2,'0' as col3  from FNOLIMIT";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select sum(fal6pl) as FAL6PremiumLimit,'FAL6PRMIUM' as col1,'0' as col2,'0' as col3  from FAL6PL";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select sum(fuolimit) as FnOLimit,'FNOCSHCOLD' as col1,'0' as col2,'0' as col3 from fuolimit";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select sum(uslimit) as Uslimit,'USLIMIT' as col1,'0' as col2,'0' as col3  from uslimit";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select sum(fal3cr) as fal3cr,'FAL3CR' as col1,'0' as col2,'0' as col3  from fal3cr";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select sum(CDACR) as CDARECOLT,'CDACR' as col1,'0' as col2,'0' as col3  from CDACR";
                lcSql = lcSql + " union";
                // Only rows whose CONAME is Span or Var count toward this total; the same
                // restriction recurs in the exposure branches below.
                lcSql = lcSql + " select SUM(GMAX_PERIODLOSS) GMAX_PERIODLOSS,'GMAX_PERIODLOSS' as col1,'0' as col2,'0' as col3  from VIEWGMAXPROBLEMLOSS where CONAME IN ('Span','Var') ";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select SUM(GCASHEXPOSURE)GCASHEXPOSURE,'GCASHEXPOSURE' as col1,'0' as col2,'0' as col3 FROM VIEWGCASHEXPOSURE where CONAME IN ('Span','Var') ";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select SUM(CHQAMT) CHQAMT,'CHQAMT' as col1,'0' as col2,'0' as col3 FROM CHK";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select SUM(DPCONT) DPCONT,'DPCONT' as col1,'0' as col2,'0' as col3 FROM CONT";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select SUM(CHQAMT)RTGSAMT,'RTGSAMT' as col1,'0' as col2,'0' as col3 FROM RTGS";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select round(SUM(BACKOFFICELIMIT),2)BACKOFFICELIMIT,'BACKOFFICELIMIT' as col1,'0' as col2,'0' as col3 FROM VIEWBACKOFFICELIMIT where ldgbal<0 ";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select round(sum(rksharebal),2) rksharebal,'RKSHAREBAL' as col1,'0' as col2,'0' as col3 from viewrksharebal where unlimit<0";
                lcSql = lcSql + " union";
                lcSql = lcSql + " SELECT SUM(TOTALNORMALEXP) amount,'TOTALNORMALEXP' as col1,'0' as col2,'0' as col3 FROM VIEWNORMALCEXPOSURE where CONAME IN ('Span','Var') ";
                lcSql = lcSql + " union";
                // Values short equity positions: each negative NETPOSITION times the matching
                // CLOSERATE, joined on SBCODE and limited to SBCODEs containing EQ and SECTYPE C.
                lcSql = lcSql + " SELECT SUM(B.NETPOSITION*C.CLOSERATE) AS CASH  ,'NETPOSITION' as col1,'0' as col2,'0' as col3 FROM XYZ B, POS C";
                lcSql = lcSql + " WHERE  B.SBCODE=C.SBCODE AND B.NETPOSITION<0  AND B.SBCODE LIKE '%EQ%' AND B.NETPOSITION<0 ";
                lcSql = lcSql + " AND SECTYPE='C' ";
                // The upper bound is today at 23:59, taken from stringapex when the SQL is built,
                // in the form dd/MMM/yyyy followed by the time.
                lcSql = lcSql + " and date1 <='" + stringapex() + " 23:59" + "'";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select round(sum(DERSHAREBAL),2)DERSHAREBAL,'DERSHAREBAL' as col1,'0' as col2,'0' as col3 from VIEWDERIVATIVESHAREBAL where unlimit<0";
                lcSql = lcSql + " union";
                lcSql = lcSql + " SELECT SUM(SCRIPMATCH)SCRIPMATCH,'SCRIPMATCH' as col1,'0' as col2,'0' as col3 FROM SCRIPMATCH";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select sum(ETF_HAIRCUT)ETF_HAIRCUT,'ETF_HAIRCUT' as col1,'0' as col2,'0' as col3 FROM ETF_HAIRCUT";
                lcSql = lcSql + " union";
                lcSql = lcSql + " SELECT SUM(ROUND(FLAT_FEES,2)) FLAT_FEES,'FLAT_FEES' as col1,'0' as col2,'0' as col3  FROM FLAT_FEES WHERE LDGBAL<0 AND CLICODE<>'ALL' and round(FLAT_FEES,2)<0";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select sum(prem_active_calls)prem_active_calls,'prem_active_calls' as col1,'0' as col2,'0' as col3  from prem_active_calls";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select sum(str_prem_active_calls)str_prem_active_calls,'str_prem_active_calls' as col1,'0' as col2,'0' as col3  from str_prem_active_calls";
                // NVL turns the null sum of an empty nsecan table into 0, so this branch always
                // carries a number.
                lcSql = lcSql + " union select NVL(sum(NSECAN),0) NSECAN,'NSECAN' as col1,'0' as col2,'0' as col3  from nsecan";
                // The inner query sums rounded expm per client, skipping the ALL code; the outer
                // query adds those client sums and takes the absolute value, so -500 comes out as
                // 500 and never as a negative amount.
                lcSql = lcSql + " union select NVL(abs(sum(ROUND(expm,2))),0) expm,'expm' as col1,'0' as col2,'0' as col3  from (select sum(ROUND(expm,2)) expm from exp a where clicode not in ('ALL') ";
                // The text returned by Loginoperatorfilter is placed as it stands inside the inner
                // query's where clause, so any condition it carries narrows the clients counted in
                // expm.
                lcSql = lcSql + loVelmera.Loginoperatorfilter("a.clicode", "exchmemfilter", 2, true);
                // With the flag set, only exp rows whose expm rounds above zero enter the client
                // sums.
                if (tbOnlyTradedClient)
                {
                    lcSql = lcSql + "and round(a.expm,2)>0 ";
                }
                // The having clause keeps a client only when its rounded expm plus rounded
                // uncleared is below zero: expm 200 with uncleared -350 gives -150 and the client
                // is kept, while 200 with -100 gives 100 and the client is dropped.
                lcSql = lcSql + " group by cliid,clicode having (sum(ROUND(expm,2))+sum(ROUND(uncleared,2)))<0 order by col1,col1)";

                // The adapter is stored on the shared loVelmera object, and every method in this
                // class replaces it with its own.
                loVelmera.moDataadapter =
                    new OracleDataAdapter(lcSql, gcConn);
                // Fill creates the table's columns from the query result, which is why col2 and
                // col3 exist by name just below.
                loVelmera.moDataadapter.Fill(loDtRes);
                // An empty result takes the else branch and returns null instead of an empty
                // table.
                if (loDtRes.Rows.Count > 0)
                {
                    // col3 comes from the database as text, hence the CONVERT; once col3's own
                    // expression is in place, col2 recomputes from it, taking col3 when it is
                    // above zero and 0 otherwise, so a col3 of -300 gives a col2 of 0.
                    loDtRes.Columns["col2"].Expression = "IIF(CONVERT(col3, 'System.Double')>0,(CONVERT(col3, 'System.Double')), 0) ";

                    // col3 becomes minus the absolute amount: amount -1250.5 gives -1250.5, and
                    // amount 300 gives -300. Col2's expression reads col3, so it
                    // follows this value rather than the value loaded from the database.
                    loDtRes.Columns["col3"].Expression = "IIF(CONVERT(amount, 'System.Double')<0,CONVERT(amount, 'System.Double'),0-CONVERT(amount, 'System.Double'))";
                    loDtRes.Columns["col3"].Expression = "IIF(CONVERT(amount, 'System.Double')<0,CONVERT(amount, 'System.Double'),0-CONVERT(amount, 'System.Double'))";
                    DataRow[] drMOSTHEAVY = null;
                    // Keeps rows whose amount is below zero, sorted by col3 descending; since col3
                    // equals the amount for these rows, -100 comes before -5000.
                    drMOSTHEAVY = loDtRes.Select(" convert(amount, 'System.Double') < 0 ", "col3 desc");
                    // The count reported is that of the whole table, including rows the filter
                    // above leaves out.
                    loVelmera.gcErrormessage = "Rows Count :" + loDtRes.Rows.Count.ToString();
                    // CopyToDataTable throws InvalidOperationException on an empty row array, so
                    // when no amount is negative the catch block runs and returns the full
                    // unfiltered table.
                    return drMOSTHEAVY.CopyToDataTable();
                }
                else
                {
                    // GetCurrentMethod supplies the method's own name for the message.
                    loVelmera.gcErrormessage = "No Rows return from " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    // Closes the shared connection before returning null; the finally block then
                    // checks both connections again.
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    // Null marks "no rows"; the error path returns a table, so callers can tell
                    // the two cases apart.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Collects the text after the stack trace's first ":line" marker, which appears
                // only when the trace carries file information.
                string lcErrorMessage = string.Empty;
                // The regex checks that the trace has a digit anywhere, and the Index test below
                // that its first digit is not at the very start.
                if (Regex.IsMatch(ex.StackTrace, @"\d+"))
                {
                    Match match = Regex.Match(ex.StackTrace, @"\d+");
                    if (match.Index > 0)
                    {
                        lcErrorMessage = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(":line", 0) + 6)); ;
                    }
                }
                // The message joins the exception text, the method name and the extracted text;
                // the error log receives it next.
                loVelmera.gcErrormessage = "Error :" + ex.Message + Environment.NewLine + "From Method :" + System.Reflection.MethodBase.GetCurrentMethod().Name + "Line Number:" + lcErrorMessage;
                // The log call receives the method name, the full stack trace, the composed
                // message, two fixed values and the SQL text as it stood when the exception
                // occurred.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "1", lcSql);
                // Returns the table as it stood, empty if the failure came before or during the
                // fill.
                return loDtRes;
            }
            finally
            {
                // Both the shared connection on loVelmera and the local one opened in this method
                // are closed here, on every path.
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                if (gcConn.State == System.Data.ConnectionState.Open)
                {
                    gcConn.Close();
                }
            }
        }


        /// <summary>
        /// Returns a single placeholder row from dual with amount 0, COL1 set to T and the other
        /// ten columns blank; it reads no table of the risk database. The connection, error text
        /// and cleanup follow the same pattern as the other methods.
        /// </summary>
        public DataTable RkCapitalMtm(string tcRkuser, string tcRkpassword, string tcRkdatastring, ldclasslibrary loVelmera)
        {
            string lcSql = string.Empty;


            DataTable loDtRes = new DataTable();
            // Placeholder so the finally block can test State even when the real connection is
            // never created.
            OracleConnection gcConn = new OracleConnection();

            try
            {
                string lcRkConnstring = null;
                lcRkConnstring = "Data Source=" + tcRkdatastring + ";User ID=" + tcRkuser + ";Password=" + tcRkpassword;


                gcConn = new OracleConnection(lcRkConnstring);
                gcConn.Open();

                lcSql = "";
                // The select has twelve columns; Oracle treats the empty string literals as NULL,
                // so those columns come back as DBNull, and "where 1=1" lets dual's one row
                // through.
                lcSql = lcSql + " select (0)AMOUNT, 'T' AS COL1 , '' AS CLICODE, '' COL3, '' AS COL4, '' AS COL5 , '' AS COL6, '' AS COL7, '' AS COL8, '' AS COL9, '' AS COL10, '' AS COL11 from dual where 1=1 ";

                loVelmera.moDataadapter =
                    new OracleDataAdapter(lcSql, gcConn);
                loVelmera.moDataadapter.Fill(loDtRes);
                // On a successful fill dual gives one row, so the count reported here is 1.
                if (loDtRes.Rows.Count > 0)
                {
                    loVelmera.gcErrormessage = "Rows Count :" + loDtRes.Rows.Count.ToString();
                }
                else
                {
                    loVelmera.gcErrormessage = "No Rows return from " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    // Null marks an empty result; the catch block instead returns loDtRes.
                    return null;
                }


                // The filled table is returned after the finally block closes both connections.
                return loDtRes;
            }
            catch (Exception ex)
            {
                string lcErrorMessage = string.Empty;
                if (Regex.IsMatch(ex.StackTrace, @"\d+"))
                {
                    Match match = Regex.Match(ex.StackTrace, @"\d+");
                    if (match.Index > 0)
                    {
                        lcErrorMessage = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(":line", 0) + 6)); ;
                    }
                }
                loVelmera.gcErrormessage = "Error :" + ex.Message + Environment.NewLine + "From Method :" + System.Reflection.MethodBase.GetCurrentMethod().Name + "Line Number:" + lcErrorMessage;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "1", lcSql);
                // On failure the empty or partly filled table goes back to the caller.
                return loDtRes;
            }
            finally
            {
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                if (gcConn.State == System.Data.ConnectionState.Open)
                {
                    gcConn.Close();
                }
            }
        }



        /// <summary>
        /// Builds one labelled row per risk figure, each as an absolute amount with a fixed
        /// position number in col1, and keeps only rows whose amount is above zero, in position
        /// order. After the fill col2 takes the position and col3 the absolute amount. Returns null
        /// when nothing passes, and loDtRes from the catch block on an exception.
        /// </summary>
        public DataTable RkCommodityDashboard(bool tbOnlyTradedClient,string tcSpanpassword, string tcRkuser, string tcRkpassword, string tcRkdatastring, ldclasslibrary loVelmera)
        {
            string lcSql = string.Empty;
            DataTable loDtRes = new DataTable();
            OracleConnection gcConn = new OracleConnection();

            try
            {
                string lcRkConnstring = null;
                lcRkConnstring = "Data Source=" + tcRkdatastring + ";User ID=" + tcRkuser + ";Password=" + tcRkpassword;


                gcConn = new OracleConnection(lcRkConnstring);
                gcConn.Open();

                lcSql = "";
                // The whole union sits in a subquery named s1 so that one outer where and order by
                // apply to every branch.
                lcSql = lcSql + "select * from (";
                // like '-%' compares the number's text form, so it matches values written with a
                // leading minus sign; these rows are not summed, and since UNION drops identical
                // rows, two spanmrg values of -100 give a single SPAN row of 100.
                lcSql = lcSql + " select 'SPAN' as coname,abs(round(spanmrg,2)) as amount,0 as col1,'0' as col2,'0' as col3 from spanmrg where spanmrg like '-%' ";
                lcSql = lcSql + " union";
                // The same negative spanmrg rows again, labelled SPANMRG with position 1.
                lcSql = lcSql + " select 'SPANMRG' as coname,abs(round(spanmrg,2)) amount,1 as col1,'0' as col2,'0' as col3 from spanmrg where spanmrg like '-%' ";

                lcSql = lcSql + " union";
                // Sums only AELM values whose text starts with a minus sign, then takes the
                // absolute value of the rounded sum.
                lcSql = lcSql + " select 'AELM' as coname, abs(round(SUM(AELM),2)) AS  amount,2 as col1,'0' as col2,'0' as col3 FROM AELM where AELM like '-%'";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'NVLIMIT' as coname, abs(round(SUM(NVLIMIT),2)) amount,3 as col1,'0' as col2,'0' as col3  from NVLIMIT where NVLIMIT like '-%'";

                lcSql = lcSql + " union";
                // No sign filter here: a total of -40 and a total of 40 both show as 40.
                lcSql = lcSql + " select 'AELMARGIN' as coname,abs(sum(round(AELMARGIN,2))) amount,4 as col1,'0' as col2,'0' as col3 from view_aelmargin where aeltype='A1' ";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'SEBIDBMARGIN' as coname,abs(sum (round(SEBIDBMARGIN,2))) amount,5 as col1,'0' as col2,'0' as col3 from VIEW_SEBI_DB_MARGIN ";
                lcSql = lcSql + " union";
                // One row per client with negative UNLIMIT; cliid and clicode sit in the col2 and
                // col3 positions, and the column expressions set after the fill replace them in
                // the returned table.
                lcSql = lcSql + " select 'UNLIMIT' as coname, abs(round(SUM(UNLIMIT),2)) amount,6 as col1,cliid,clicode  from UNLIMIT y where unlimit<0 group by cliid, clicode ";


                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'UTTLIMIT' as coname,abs(round(SUM(utlimit),2)) as uttlimit,7 as col1,'0' as col2,'0' as col3  from utlimit where utlimit<0";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'ATFFNOMB' as coname,abs(round(SUM(atffnomb),2)) as atffnomb,8 as col1,'0' as col2,'0' as col3 from ATFFNOMB where atffnomb<0 ";

                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'OVRLMT' as coname,abs(round(SUM(ovrlmt),2)) as ovrlmt,9 as col1,'0' as col2,'0' as col3  from ovrlmt where ovrlmt<0";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'NONCASH' as coname,abs(round(SUM(NONCASH),2)) as NONCash,10 as col1,'0' as col2,'0' as col3 from NONCASH where noncash<0";

                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'CSHSHARLMT' as coname,abs(round(SUM(CASHLMT),2)) as CASHLIMIT,11 as col1,'0' as col2,'0' as col3  from CASHLMT";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'FUOPMG' as coname,abs(round(SUM(fuopmg),2)) as fuopmg,12 as col1,'0' as col2,'0' as col3 from fuopmg";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'FNOMRGCUR' as coname,abs(round(sum(FNOLIMIT),2)) as Funolimit,13 as col1,'0' as col2,'0' as col3  from FNOLIMIT";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'FAL6PRMIUM' as coname,abs(round(sum(fal6pl),2)) as FAL6PremiumLimit,14 as col1,'0' as col2,'0' as col3  from FAL6PL   where fal6pl < 0";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'FNOCSHCOLD' as coname,abs(round(sum(fuolimit),2)) as FnOLimit,15 as col1,'0' as col2,'0' as col3 from fuolimit";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'USLIMIT' as coname,abs(round(sum(uslimit),2)) as Uslimit,16 as col1,'0' as col2,'0' as col3  from uslimit";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'FAL3CR' as coname,abs(round(sum(fal3cr),2)) as fal3cr,17 as col1,'0' as col2,'0' as col3  from fal3cr where fal3cr<0";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'CDACR' as coname,abs(round(sum(CDACR),2))  as CDARECOLT,18 as col1,'0' as col2,'0' as col3  from CDACR";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'GMAXLOSS' as coname,abs(round(sum(GMAX_PERIODLOSS),2)) GMAX_PERIODLOSS,19 as col1,'0' as col2,'0' as col3  from VIEWGMAXPROBLEMLOSS where CONAME IN ('Span','Var') and GMAX_PERIODLOSS<0";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'GCASHEXPOSURE' as coname, abs(round(SUM(GCASHEXPOSURE),2))GCASHEXPOSURE,20 as col1,'0' as col2,'0' as col3 FROM VIEWGCASHEXPOSURE where CONAME IN ('Span','Var') ";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'CHQAMT' as coname, abs(round(SUM(CHQAMT),2)) CHQAMT,21 as col1,'0' as col2,'0' as col3 FROM CHK";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'DPCONT' as coname, abs(round(SUM(DPCONT),2)) DPCONT,22 as col1,'0' as col2,'0' as col3 FROM CONT";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'RTGSAMT' as coname, abs(round(SUM(CHQAMT),2))RTGSAMT,23 as col1,'0' as col2,'0' as col3 FROM RTGS";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'BACKOFFICELIMIT'as coname, abs(round(SUM(BACKOFFICELIMIT),2))BACKOFFICELIMIT,24 as col1,'0' as col2,'0' as col3 FROM VIEWBACKOFFICELIMIT where ldgbal<0 ";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'RKSHAREBAL' as coname,abs(round(round(rksharebal,2),2)) rksharebal,25 as col1,'0' as col2,'0' as col3 from viewrksharebal where unlimit<0";
                lcSql = lcSql + " union";
                // Position 27, covering short positions whose SBCODE contains EQ or FU, valued at
                // the closing rate.
                lcSql = lcSql + " SELECT 'NETPOSITION' as coname,abs(round(SUM(B.NETPOSITION*C.CLOSERATE),2)) AS CASH,27 as col1,'0' as col2,'0' as col3 FROM XYZ B, POS C";
                lcSql = lcSql + " WHERE  B.SBCODE=C.SBCODE AND B.NETPOSITION<0  AND (B.SBCODE LIKE '%EQ%' OR  B.SBCODE LIKE '%FU%') AND B.NETPOSITION<0 ";
                // Besides the bound of today at 23:59 from stringapex, only EQFUT and EQOPT series
                // groups count.
                lcSql = lcSql + " AND SECTYPE='C' and B.date1 <='" + stringapex() + " 23:59" + "' and B.SERIESGROUP in ('EQFUT','EQOPT') ";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'DERSHAREBAL' as coname,abs(round(sum(DERSHAREBAL),2))  DERSHAREBAL,28 as col1,'0' as col2,'0' as col3 from VIEWDERIVATIVESHAREBAL where unlimit<0";
                lcSql = lcSql + " union";
                lcSql = lcSql + " SELECT 'SCRIPMATCH' as coname, abs(round(SUM(SCRIPMATCH),2))SCRIPMATCH,29 as col1,'0' as col2,'0' as col3 FROM SCRIPMATCH";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'ETF_HAIRCUT' as coname, abs(round(SUM(ETF_HAIRCUT),2))ETF_HAIRCUT,30 as col1,'0' as col2,'0' as col3 FROM ETF_HAIRCUT";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'FLAT_FEES' as coname,abs(round(SUM(ROUND(FLAT_FEES,2)),2)) FLAT_FEES,31 as col1,'0' as col2,'0' as col3  FROM FLAT_FEES WHERE LDGBAL<0 AND CLICODE<>'ALL' and round(FLAT_FEES,2)<0";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'prem_active_calls' as coname,abs(round(sum(prem_active_calls),2)) prem_active_calls,32 as col1,'0' as col2,'0' as col3  from prem_active_calls";
                lcSql = lcSql + " union";
                lcSql = lcSql + " select 'str_prem_active_calls' as coname,abs(round(sum(str_prem_active_calls),2)) str_prem_active_calls,33 as col1,'0' as col2,'0' as col3  from str_prem_active_calls";
                lcSql = lcSql + " union select 'NSECAN' as coname,abs(round(NVL(sum(NSECAN),0),2)) NSECAN,34 as col1,'0' as col2,'0' as col3  from nsecan";
                // Limited to the two client codes listed and to rows whose expm rounds above zero.
                lcSql = lcSql + " union select 'EXPM' as coname,NVL(abs(round(sum(ROUND(expm,2)),2)),0) expm,35 as col1,'0' as col2,'0' as col3  from exp a where CLICODE IN ('USDINR-2019-12-30','INR')  and round(a.expm,2)>0 ";
                // The filter fragment is appended after the last branch's where clause, so it
                // narrows the EXPM row and no other branch.
                lcSql = lcSql + loVelmera.Loginoperatorfilter("clicode", "exchmemfilter", 2, true);
                // The outer where drops null and zero amounts: a sum of 0.004 rounds to 0 and the
                // row disappears; order by col1 sorts on the numeric positions.
                lcSql = lcSql + ") s1 where s1.amount>0 order by col1";

                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, gcConn);
                loVelmera.moDataadapter.Fill(loDtRes);
                // Every row left has an amount above zero, because of the outer where clause.
                if (loDtRes.Rows.Count > 0)
                {
                    // col2 becomes the numeric position when it is above zero and 0 otherwise, so
                    // SPAN at 0 stays 0 and AELM at 2 becomes 2; in effect col2 repeats col1.
                    loDtRes.Columns["col2"].Expression = "IIF(CONVERT(col1, 'System.Int32')>0,(CONVERT(col1, 'System.Int32')), 0) ";
                    // col3 becomes the absolute amount; amounts already leave the SQL positive, so
                    // 1250.5 stays 1250.5.
                    loDtRes.Columns["col3"].Expression = "IIF(CONVERT(amount, 'System.Double')<0,0-CONVERT(amount, 'System.Double'),CONVERT(amount, 'System.Double')) ";

                    loVelmera.gcErrormessage = "Rows Count :" + loDtRes.Rows.Count.ToString();
                }
                else
                {
                    loVelmera.gcErrormessage = "No Rows return from " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    // Null marks an empty result, just as in the other dashboards.
                    return null;
                }
                return loDtRes;
            }
            catch (Exception ex)
            {
                string lcErrorMessage = string.Empty;
                if (Regex.IsMatch(ex.StackTrace, @"\d+"))
                {
                    Match match = Regex.Match(ex.StackTrace, @"\d+");
                    if (match.Index > 0)
                    {
                        lcErrorMessage = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(":line", 0) + 6)); ;
                    }
                }
                loVelmera.gcErrormessage = "Error :" + ex.Message + Environment.NewLine + "From Method :" + System.Reflection.MethodBase.GetCurrentMethod().Name + "Line Number:" + lcErrorMessage;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "1", lcSql);
                return loDtRes;
            }
            finally
            {
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                if (gcConn.State == System.Data.ConnectionState.Open)
                {
                    gcConn.Close();
                }
            }
        }


        /// <summary>
        /// Returns one SELL VALUE row and one BUY VALUE row for each exchange member on the given
        /// transaction date, each the sum of fourteen value columns. A member restriction is added
        /// when the operator filter fragment contains AND; that fragment is then replaced by a
        /// login_name condition bound to tcRkuser. Returns the table even when it is empty, and
        /// loDtRes from the catch block on an exception.
        /// </summary>
        public DataTable RkExchangeTurn(DateTime tdTransactiondate, string tcRkuser, string tcRkpassword, string tcRkdatastring, ldclasslibrary loVelmera)
        {
            string lcSql = string.Empty;
            DataTable loDtRes = new DataTable();
            OracleConnection gcConn = new OracleConnection();

            try
            {
                string lcRkConnstring = null;
                lcRkConnstring = "Data Source=" + tcRkdatastring + ";User ID=" + tcRkuser + ";Password=" + tcRkpassword;




                string lcExointrorealised = string.Empty;

                // Loginoperatorfilter is asked for its fragment here only to decide whether to
                // filter at all.
                lcExointrorealised = loVelmera.Loginoperatorfilter("exchmem", "exchmemfilter", 2, true);
                // ToUpper makes the test case-insensitive; it passes when AND appears anywhere in
                // the fragment, and a fragment without AND is used as returned.
                if (lcExointrorealised.ToUpper().Contains("AND"))
                {
                    // The placeholder :login_name is what BindLoginName looks for when it binds
                    // tcRkuser after the adapter is created.
                    lcExointrorealised = " and login_name=:login_name ";

                }
  

                gcConn = new OracleConnection(lcRkConnstring);
                gcConn.Open();

                lcSql = "";
                // NVL sits inside each SUM, so a missing value counts as 0 and cannot turn the
                // whole total null: without it, 100 plus a null column total would give null.
                lcSql += " SELECT ROUND(SUM(nvl(NEWBUYSELLVALUE,0)),2)+ ROUND(SUM(nvl(newussellvalue,0)),2)+ROUND(SUM(nvl(newttsbuysellvalue1,0)),2)+ROUND(SUM(nvl(newhandtradesellvalue1,0)),2)+  ROUND(SUM(nvl(contsellpvalue,0)),2)+ ROUND(SUM(nvl(contelssellpvalue,0)),2)+ROUND(SUM(nvl(contoffsellpvalue,0)),2)+ROUND(SUM(nvl(contserntsellpvalue,0)),2)+ROUND(SUM(nvl(contserbsellpvalue,0)),2)+ROUND(SUM(nvl(contetfntsellpvalue,0)),2)+ROUND(SUM(nvl(contetfetfsellpvalue,0)),2)+ROUND(SUM(nvl(conttetfetfsellpvalue,0)),2)+ROUND(SUM(nvl(cshcnvsish,0)),2)+ROUND(SUM(nvl(cshcnvsiml,0)),2) AS CMV,'SELL VALUE' AS COL1 ,EXCHMEM as col2,'' as col3,'' as col4,'' as col5  ,'' as col6  FROM CMCONTRACT_SUMMARY ";
                // The date is written as dd/MMM/yyyy, where MMM follows the current culture's
                // month abbreviations, and only rows on that date are summed.
                lcSql+=" where transactiondate='" + tdTransactiondate.ToString("dd/MMM/yyyy") + "' "+lcExointrorealised+" GROUP BY EXCHMEM ";
                // A member's sell and buy rows differ in COL1, so UNION keeps both.
                lcSql += " UNION ";
                // The buy total adds the same shared NEWBUYSELLVALUE column that the sell total
                // also counts, plus thirteen buy-side columns.
                lcSql += "SELECT ROUND(SUM(nvl(NEWBUYSELLVALUE,0)),2)+ROUND(SUM(nvl(newbuyvalue,0)),2)+ROUND(SUM(nvl(newttsbuysellvalue,0)),2)+ROUND(SUM(nvl(newhandtradebuyvalue1,0)),2) +ROUND(SUM(nvl(contbuypvalue,0)),2)+ROUND(SUM(nvl(contelsbuypvalue,0)),2)+ ROUND(SUM(nvl(contoffbuypvalue,0)),2)+  ROUND(SUM(nvl(contsernnnbuypvalue,0)),2)+ ROUND(SUM(nvl(contsernbsebuypvalue,0)),2)+ROUND(SUM(nvl(conetfntbuypvalue,0)),2) +ROUND(SUM(nvl(contetfetfbuypvalue,0)),2) +ROUND(SUM(nvl(conttetfetfbuypvalue,0)),2)+ ROUND(SUM(nvl(cshcnvbish,0)),2)+ROUND(SUM(nvl(cshcnvbiml,0)),2) AS CMV,'BUY VALUE' AS COL1 ,EXCHMEM as col2,'' as col3,'' as col4,'' as col5  ,'' as col6 FROM CMCONTRACT_SUMMARY ";
                lcSql += " where transactiondate='" + tdTransactiondate.ToString("dd/MMM/yyyy") + "' " + lcExointrorealised + " GROUP BY EXCHMEM ";
    
                loVelmera.moDataadapter =
                    new OracleDataAdapter(lcSql, gcConn);
                // Must run after the adapter exists and before Fill, because it inspects and adds
                // to the adapter's SelectCommand.
                BindLoginName(loVelmera.moDataadapter.SelectCommand, tcRkuser);
                loVelmera.moDataadapter.Fill(loDtRes);

                // Unlike the dashboard methods, an empty result is returned as an empty table with
                // a count of 0, not as null.
                loVelmera.gcErrormessage = "Rows Count :" + loDtRes.Rows.Count.ToString();
                return loDtRes;


            }
            catch (Exception ex)
            {
                string lcErrorMessage = string.Empty;
                if (Regex.IsMatch(ex.StackTrace, @"\d+"))
                {
                    Match match = Regex.Match(ex.StackTrace, @"\d+");
                    if (match.Index > 0)
                    {
                        lcErrorMessage = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(":line", 0) + 6)); ;
                    }
                }
                loVelmera.gcErrormessage = "Error :" + ex.Message + Environment.NewLine + "From Method :" + System.Reflection.MethodBase.GetCurrentMethod().Name + "Line Number:" + lcErrorMessage;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "1", lcSql);
                // The table returned here is empty unless the fill had already added rows.
                return loDtRes;
            }
            finally
            {
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                if (gcConn.State == System.Data.ConnectionState.Open)
                {
                    gcConn.Close();
                }
            }
        }
        /// <summary>
        /// Returns one row per client, registration type and registration code with the day's total
        /// net amount in totalnet, the cash segment share in col4 and the F&amp;O share in col5.
        /// The cash part is read for contract dates from 05:30 to 23:59 on the given day and the
        /// F&amp;O part for transaction dates in that window. tnAngleselection decides where the
        /// cash amounts land: with 1, cash 500 and F&amp;O 200 give totalnet 700, col4 500 and col5
        /// 200; with any other value, col4 is 0 and col5 is 700.
        /// </summary>
        public DataTable RkDealerClientTurn(int tnAngleselection, string tcRkuser, string tcRkpassword, string tcRkdatastring, DateTime tdTransactiondate, ldclasslibrary loVelmera)
        {
            string lcSql = string.Empty;


            DataTable loDtRes = new DataTable();
            OracleConnection gcConn = new OracleConnection();



            try
            {
                string lcRkConnstring = null;
                lcRkConnstring = "Data Source=" + tcRkdatastring + ";User ID=" + tcRkuser + ";Password=" + tcRkpassword;

                gcConn = new OracleConnection(lcRkConnstring);
                gcConn.Open();

                lcSql = "";

                // Both branches build the same cash query and differ only in whether
                // sum(a.NETAMOUNT) goes into cshvalue or FOValue.
                if (tnAngleselection == 1)
                {
                    lcSql = lcSql + " select round(sum(Netamount),2) totalnet,client_code as col1,clireg_type as col2,cliregcode as col3,sum(cshvalue) as col4,sum(fovalue) as col5 from ((select round(sum(a.NETAMOUNT),2) Netamount, contract_code as client_Code, decode(cliregtype, null, 'Not Mapped', cliregtype) as clireg_type, cliregcode as cliregcode,'CSH' as segment,sum(a.NETAMOUNT) as cshvalue,0 as FOValue from contract_reg_clicode a, cli b where b.clicode = a.contract_code and trade_flag = 'CSH' ";
                }
                else
                {
                    // Any value other than 1, including 0 or negative numbers, puts the cash
                    // amount into FOValue.
                    lcSql = lcSql + " select round(sum(Netamount),2) totalnet,client_code as col1,clireg_type as col2,cliregcode as col3,sum(cshvalue) as col4,sum(fovalue) as col5 from ((select round(sum(a.NETAMOUNT),2) Netamount, contract_code as client_Code, decode(cliregtype, null, 'Not Mapped', cliregtype) as clireg_type, cliregcode as cliregcode,'CSH' as segment,0  as cshvalue,sum(a.netamount) AS FOValue from contract_reg_clicode a, cli b where b.clicode = a.contract_code and trade_flag = 'CSH'  ";
                }

                // The operator filter fragment is appended to the cash branch only; the F&O branch
                // below has no such condition.
                lcSql = lcSql + loVelmera.Loginoperatorfilter("exchmem", "exchmemfilter", 2, true);
                // The window starts at 05:30, so contracts dated earlier on the same day are left
                // out.
                lcSql = lcSql + "and contdate between '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 05:30'  and '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59' ";
                lcSql = lcSql + "group by contract_code, cliregtype, cliregcode,trade_flag ";
                lcSql = lcSql + "union ";

                // The F&O branch joins on cliid rather than client code, and decode turns a
                // missing registration type into Not Mapped, just as the cash branch does.
                lcSql = lcSql + "select round(sum(amount),2) totalnet, cliid client_Code, decode(regtypename, null, 'Not Mapped', regtypename) as clireg_type,cliregcode as cliregcode,'FO' as segment,0 as cshvalue,sum(a.amount) AS FOValue from nubra_fnocontract_clicode a, cli b where b.cliid = a.cliid ";
                lcSql = lcSql + "and transactiondate between '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 05:30'  and '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59' ";
                lcSql = lcSql + "group by cliid, regtypename, cliregcode";
                // The outer query adds the cash and F&O rows of one client, type and code into a
                // single row, summing cshvalue and FOValue separately.
                lcSql = lcSql + " ) a ) GROUP BY client_CODE,clireg_type,cliregcode";

                loVelmera.moDataadapter =
                    new OracleDataAdapter(lcSql, gcConn);

                // The fill runs once, with no bind parameters, since this SQL has no placeholder.
                loVelmera.moDataadapter.Fill(loDtRes);

                loVelmera.gcErrormessage = "Rows Count :" + loDtRes.Rows.Count.ToString();
                // An empty result comes back as an empty table with a count of 0.
                return loDtRes;
            }
            catch (Exception ex)
            {
                string lcErrorMessage = string.Empty;
                if (Regex.IsMatch(ex.StackTrace, @"\d+"))
                {
                    Match match = Regex.Match(ex.StackTrace, @"\d+");
                    if (match.Index > 0)
                    {
                        lcErrorMessage = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(":line", 0) + 6)); ;
                    }
                }
                loVelmera.gcErrormessage = "Error :" + ex.Message + Environment.NewLine + "From Method :" + System.Reflection.MethodBase.GetCurrentMethod().Name + "Line Number:" + lcErrorMessage;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "1", lcSql);
                return loDtRes;
            }
            finally
            {
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                if (gcConn.State == System.Data.ConnectionState.Open)
                {
                    gcConn.Close();
                }
            }
        }
        /// <summary>
        /// Fills four tables in order and returns them in one DataSet: turnover per F&amp;O product
        /// group plus a yearly AELM total; turnover per fund segment; a single IPO turnover figure;
        /// and currency segment turnover per clearing member. The first two honour the login_name
        /// substitution used in RkExchangeTurn. The tables join the set only after all four fills
        /// succeed, so on any exception the set comes back with no tables; this method never
        /// returns null.
        /// </summary>
        public DataSet RkUnderlyingDashboard(DateTime tdTransactiondate, string tcRkuser, string tcRkpassword, string tcRkdatastring, ldclasslibrary loVelmera)
        {
            string lcSql = string.Empty;
            // This set is returned after the finally block on both the success and the error path.
            DataSet loDSRes = new DataSet();
            DataTable loDtRes1 = new DataTable();
            DataTable loDtRes2 = new DataTable();
            DataTable loDtRes3 = new DataTable();
            DataTable loDtRes4 = new DataTable();
            OracleConnection gcConn = new OracleConnection();

            try
            {
                string lcRkConnstring = null;
                lcRkConnstring = "Data Source=" + tcRkdatastring + ";User ID=" + tcRkuser + ";Password=" + tcRkpassword;


                string lcExointrorealised = string.Empty;

                // Same rule as in RkExchangeTurn: a fragment containing AND is swapped for the
                // bound login_name condition, and it is spliced into every F&O subquery below.
                lcExointrorealised = loVelmera.Loginoperatorfilter("exchmem", "exchmemfilter", 2, true);
                if (lcExointrorealised.ToUpper().Contains("AND"))
                {
                    lcExointrorealised = " and login_name=:login_name ";

                }

                // The connection opens only after the filter text is settled; a failure there
                // leaves the set empty.
                gcConn = new OracleConnection(lcRkConnstring);
                gcConn.Open();

                lcSql = "";
                // The outer select sums the per-client rows of each group1 and group3 pair into
                // one row; col2 is the group3 label, and col3 is always the literal '0', so each
                // inner col3 count does not reach the result.
                lcSql = lcSql + " Select(sum(cash)) cash,group1 as col1,group3 as col2,'0' as col3  from (";
                // Each F&O branch sums the turnover per client index and name for one security
                // type between 00:00 and 23:59 on the given day; the scalar subquery counts
                // distinct clients for that type and day.
                lcSql = lcSql + " SELECT ROUND(SUM(turnover),2) AS CASH,'Segment' AS group1, 'FNO Segment - Futures Turnover' as group3, '' as group2,cliindex as group7,'' as group8,cliname as group9,(SELECT COunt(DISTINCT cliid) FROM VIEWFNOCONSTRADE WHERE SECURITYTYPE='EQFUT' "+lcExointrorealised+" "
                    + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' "
                    + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ) as col3 "
                    + " FROM VIEWFNOCONSTRADE WHERE securitytype='EQFUT' ";
                lcSql = lcSql + lcExointrorealised;
                lcSql = lcSql + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' ";
                lcSql = lcSql + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ";
                lcSql = lcSql + " group by cliindex ,cliname ,securitytype ";
                lcSql = lcSql + " union ";
                // EQFUTSTK carries the same label as EQFUT, so the outer grouping merges the two:
                // 1000 of EQFUT with 250 of EQFUTSTK gives a single Futures Turnover row of 1250.
                lcSql = lcSql + " SELECT ROUND(SUM(turnover),2) AS CASH,'Segment' AS group1,'FNO Segment - Futures Turnover' as group3,'' as group2, cliindex as group7,'' as group8,cliname as group9,(SELECT COunt(DISTINCT cliid) FROM VIEWFNOCONSTRADE WHERE SECURITYTYPE='EQFUTSTK' "
                    + lcExointrorealised + ""
                    + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' "
                    + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ) as col3  "
                    + " FROM VIEWFNOCONSTRADE WHERE securitytype='EQFUTSTK' ";
                lcSql = lcSql + lcExointrorealised;
                lcSql = lcSql + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' ";
                lcSql = lcSql + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ";
                lcSql = lcSql + " group by securitytype,cliindex,cliname ";
                lcSql = lcSql + " union ";
                lcSql = lcSql + " SELECT ROUND(SUM(turnover),2) AS CASH,'Segment' AS group1,'FNO Segment -Index Options Turnover' as group3,'' as group2,cliindex as group7,'' as group8,cliname as group9,(SELECT COunt(DISTINCT cliid) FROM VIEWFNOCONSTRADE WHERE SECURITYTYPE='EQOPT'  "
                     + lcExointrorealised
                     + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' "
                     + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ) as col3 "
                     + " FROM VIEWFNOCONSTRADE WHERE securitytype='EQOPT' ";
                lcSql = lcSql + lcExointrorealised;
                lcSql = lcSql + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' ";
                lcSql = lcSql + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ";
                lcSql = lcSql + " group by securitytype,cliindex,cliname ";
                lcSql = lcSql + " union ";
                lcSql = lcSql + " SELECT ROUND(SUM(turnover),2) AS CASH,'Segment' AS  group1,'FNO Segment -Stock Option Turnover' as group3,'' as group2,cliindex as group7,'' as group8,cliname as group9,(SELECT COunt(DISTINCT cliid) FROM VIEWFNOCONSTRADE WHERE SECURITYTYPE='EQOPTSTK'  "
                       + lcExointrorealised
                       + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' "
                       + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ) as col3 "
                       + " FROM VIEWFNOCONSTRADE WHERE securitytype='EQOPTSTK' ";
                lcSql = lcSql + lcExointrorealised;
                lcSql = lcSql + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' ";
                lcSql = lcSql + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ";
                lcSql = lcSql + " group by securitytype,cliindex,cliname ";
                lcSql = lcSql + " union ";
                // The commodity futures and options branches follow the same pattern, each with
                // its own label, so each becomes its own outer row.
                lcSql = lcSql + " SELECT ROUND(SUM(turnover),2) AS CASH,'Segment' AS group1,'FNO Segment -Commodity Index Futures Turnover' as group3,'' as group2, cliindex as group7,'' as group8,cliname as group9,(SELECT COunt(DISTINCT cliid) FROM VIEWFNOCONSTRADE WHERE SECURITYTYPE='COMFUT'  "
                    + lcExointrorealised
                    + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' "
                    + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ) as col3 "
                    + " FROM VIEWFNOCONSTRADE WHERE securitytype='COMFUT' ";
                lcSql = lcSql + lcExointrorealised;
                lcSql = lcSql + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' ";
                lcSql = lcSql + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ";
                lcSql = lcSql + " group by securitytype ,cliindex,cliname ";
                lcSql = lcSql + " union ";
                lcSql = lcSql + " SELECT ROUND(SUM(turnover),2) AS CASH,'Segment' AS  group1,'FNO Segment -Commodity Option Turnover' as group3,'' as group2,cliindex as group7,'' as group8,cliname as group9,(SELECT COunt(DISTINCT cliid) FROM VIEWFNOCONSTRADE WHERE SECURITYTYPE='COMOPT'  "
                    + lcExointrorealised
                    + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' "
                    + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ) as col3 "
                    + " FROM VIEWFNOCONSTRADE WHERE securitytype='COMOPT' ";

                lcSql = lcSql + lcExointrorealised;
                lcSql = lcSql + " and padate1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' ";
                lcSql = lcSql + " and padate1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ";
                lcSql = lcSql + " group by securitytype,cliindex,cliname ";
                lcSql = lcSql + " union ";
                // The AELM branch has neither a date nor a login filter; its label adds the
                // transaction year and, via Substring(2), the last two digits of the following
                // year, so every AELM row shares one label and sums into one outer row.
                lcSql = lcSql + " SELECT ROUND(SUM(aelm),2) AS CASH,'Segment' AS group1, 'Total AELM Qty. Of RMS for Fyear-" + (tdTransactiondate.Year).ToString() + "-" + ((tdTransactiondate.Year + 1).ToString().Substring(2)) + "'  as group3,'' as group2,regcode as group7,'' as group8,regname as group9,'' as col3 FROM VIEWAELM WHERE round(aelm,2)<>0 ";

                lcSql = lcSql + " group by regcode,regname ";

                // order by col2 desc sorts by the label text in descending order, not by amount.
                lcSql = lcSql + ") s1 group by group1, group3  order by col2 desc";

                loVelmera.moDataadapter =
                    new OracleDataAdapter(lcSql, gcConn);
                // Binds tcRkuser once for every :login_name placeholder in the combined text,
                // provided the placeholder was substituted in.
                BindLoginName(loVelmera.moDataadapter.SelectCommand, tcRkuser);
                loVelmera.moDataadapter.Fill(loDtRes1);

                lcSql = "";
                // Turnover per segment for the day, labelled SegmentCapital.
                lcSql += " SELECT ROUND(SUM(turnover),2) AS CASH,'SegmentCapital' AS col1,segment AS col2,'' AS col3 FROM VIEWUNDERLYINGFUNDSEG ";
                lcSql += "WHERE 1=1  ";
                // "WHERE 1=1" lets the fragment, which may begin with "and", follow directly.
                lcSql += lcExointrorealised;

                lcSql += " and date1 <= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 23:59" + "' ";
                lcSql += " and date1 >= '" + tdTransactiondate.ToString("dd/MMM/yyyy") + " 00:00" + "' ";
                lcSql += " GROUP BY segment ";

                loVelmera.moDataadapter =
                    new OracleDataAdapter(lcSql, gcConn);
                BindLoginName(loVelmera.moDataadapter.SelectCommand, tcRkuser);
                loVelmera.moDataadapter.Fill(loDtRes2);

                lcSql = "";
                // col1 is the transaction year followed by the same two characters the toyr filter
                // uses; the query takes neither the date range nor the login filter.
                lcSql += " select value as cash, '" + (tdTransactiondate.Year).ToString() + "21' as col1, '' as col2, '' AS col3 from VIEWIPOTURNOVER where toyr='21'";

                // No BindLoginName call here or for the fourth query, since neither SQL text
                // contains the placeholder.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, gcConn);
                loVelmera.moDataadapter.Fill(loDtRes3);

                lcSql = "";
                // Twelve columns: three come from the view, and the blank literals arrive as NULL
                // in Oracle.
                lcSql = lcSql + " select clearingmemberid as col1,currencysegmenttradingagmtyear as col2,CURRENCYSEGMENTTURNOVER as col3, '' AS col4 , '' AS col5, '' AS col6 , '' AS col7, '' AS col8, '' AS col9, '' AS col10, '' AS col11,'' as col12 from VIEWCURRENCYSEGMENTTURNOVER where 1=1 ";

                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, gcConn);
                loVelmera.moDataadapter.Fill(loDtRes4);

                // The adds sit after all four fills, so a failed fill leaves the set with no
                // tables rather than some of them.
                loDSRes.Tables.Add(loDtRes1);
                loDSRes.Tables.Add(loDtRes2);
                loDSRes.Tables.Add(loDtRes3);
                loDSRes.Tables.Add(loDtRes4);

                // The count reported is that of the first table only.
                loVelmera.gcErrormessage = "Rows Count :" + loDtRes1.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                string lcErrorMessage = string.Empty;
                if (Regex.IsMatch(ex.StackTrace, @"\d+"))
                {
                    Match match = Regex.Match(ex.StackTrace, @"\d+");
                    if (match.Index > 0)
                    {
                        lcErrorMessage = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(":line", 0) + 6)); ;
                    }
                }
                loVelmera.gcErrormessage = "Error :" + ex.Message + Environment.NewLine + "From Method :" + System.Reflection.MethodBase.GetCurrentMethod().Name + "Line Number:" + lcErrorMessage;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "1", lcSql);

            }
            finally
            {
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                if (gcConn.State == System.Data.ConnectionState.Open)
                {
                    gcConn.Close();
                }
            }
            // The return sits outside try and finally, so it runs after cleanup on both paths.
            return loDSRes;
        }
        /// <summary>
        /// Returns today's date as dd/MMM/yyyy from the local clock at the moment of the call, with
        /// the month abbreviation from the current culture; the capital and commodity dashboards
        /// use it as the upper date bound, whatever date the caller has in mind.
        /// </summary>
        public string stringapex()
        {
            // Splitting the current date and time on the blank gives the date first, in the
            // dd/MMM/yyyy form the other date bounds of this class use.
            String[] strlist = DateTime.Now.ToString("dd/MMM/yyyy HH:mm").Split(new string[] { " " }, StringSplitOptions.None);
            string day = strlist.GetValue(0).ToString();

            return day;

        }

        /// <summary>
        /// Adds the login_name bind value to a command whose text uses the :login_name placeholder,
        /// and leaves any other command untouched; callers invoke it after creating the adapter and
        /// before Fill.
        /// </summary>
        private void BindLoginName(OracleCommand toCommand, string tcRkuser)
        {
            // A plain substring test: it finds the placeholder anywhere in the SQL text, including
            // inside subqueries.
            if (toCommand.CommandText.Contains(":login_name"))
            {
                // BindByName makes the provider match parameters by name instead of by position.
                toCommand.BindByName = true;
                // The value bound is tcRkuser, the same user name that went into the connection
                // string.
                toCommand.Parameters.Add("login_name", tcRkuser);
            }
        }

    }
}
