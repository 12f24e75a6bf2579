/*
 * Reads research and trading-call records from an Oracle database and saves a stored call document
 * to disk, using the connection, adapter and status message held on the shared loVelmera object.
 * Each method first requires an already open connection and a 64-bit process on a 64-bit OS, then
 * runs a parameterized query through loVelmera.moDataadapter. Each closes loVelmera.gcConn on
 * every return path it reaches after that first check, so the caller must reopen the connection
 * before the next call. Results come back as the return value, and gcErrormessage carries the
 * status text or error detail, with null returned on any failure.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.IO;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {
        #region TradingCalls

        /// <summary>
        /// Returns the active category-1 research rows for the current firm, newest conversion date
        /// first, with display-ready columns computed in SQL; on success gcErrormessage holds the
        /// row count.
        /// </summary>
        public System.Data.DataTable getTradingcalldetails(Velmera.ldclasslibrary loVelmera)
        {
            System.Data.DataTable loDataTable = new System.Data.DataTable();
            string lcSql = String.Empty;
            int lnErrorLine = 0;
            try
            {
                if ((loVelmera.gcConn.State != ConnectionState.Open))
                {
                    loVelmera.gcErrormessage = "Connection to database lost";
                    return (null);
                }

                // A 32-bit process on a 64-bit OS is refused and the connection closed; on a
                // 32-bit OS the check is skipped entirely.
                if ((System.Environment.Is64BitOperatingSystem == true))
                {
                    if ((System.Environment.Is64BitProcess == false))
                    {
                        loVelmera.gcErrormessage = "Please run this application using 64 bit Windows";
                        if ((loVelmera.gcConn.State == ConnectionState.Open))
                        {
                            loVelmera.gcConn.Close();
                        }

                        return (null);
                    }
                }

                lcSql = "SELECT  t_nemoni,a.t_policheck,t_csospdate,t_convdate,t_nrecid,t_policheck,";
                lcSql = lcSql + " t_cnotespublished,t_cpurposeofcalldisp,t_cvaluationdisp,t_nofwords,";
                lcSql = lcSql + " t_cdocumentname,t_nfilesize,t_cfilename,t_dlastupdated,t_cinduscd,t_ccode,";
                // When t_churl is null the link is built from gcN0a, gcFirmnumber, a slash and the
                // document name, so prefix P, firm 7 and "a.pdf" give "P7/a.pdf"; otherwise
                // t_churl is used unchanged.
                lcSql = lcSql + " t_cscripname,t_csospdisp,a.t_clongname,decode(nvl(a.t_churl,'X'), 'X', (:pN0aUrl || :pFirmnumberUrl ||'/'||t_cdocumentname), a.t_churl) urlpath, ";
                // A null PEG yields "P/E Not Applicable"; otherwise the value is rounded to two
                // places, so 14.567 becomes "P/E 14.57".
                lcSql = lcSql + " decode(t_npegindex,null,'P/E Not Applicable',decode(t_npegindex,'','P/E Not Applicable', 'P/E '||to_char(round(t_npegindex,2)))) peg,";
                lcSql = lcSql + " round(t_nreturnper,2) sospdiv,round(t_nreturnsos,2) sospmargin, ";
                lcSql = lcSql + " round(t_ntgtprice,2) sosptarget,'Previous Target  '|| round(t_ntercdprevprice,2) || ' Previous '|| t_ccallcdprev||' '||to_char(t_dpoldate,'dd-Mon-yyyy') previoustarget,";
                lcSql = lcSql + " t_nbet100 setup,t_nbet200 settdown,t_nbet300 setdown300,t_nmvavg20 mv20,t_nmvavg50 mv50,t_nmvavg100 mv100, ";
                lcSql = lcSql + " t_nmvavg200 mv200, to_number(to_char(t_dmkt_last_update_dt,'YYYYMMDD')) marketupdatedt, to_char(t_dmkt_last_update_dt, 'dd-Mon-yyyy') marketupdate,";

                lcSql = lcSql + " t_nsigviewscore, t_nreverseim,t_nsosprevreturnper, round(t_nsosprevreturnsos,2) prevmargin,t_cscripurl,";
                lcSql = lcSql + " t_bigprime, t_bsmallprime, t_bwatchlist,t_bmidprime,t_nmarketcapcroges marketcap,t_cposition, t_nsosprevnirmaalok, t_nsoslocknirmaalok,";
                // Gives "NA" only when both the valuation text and the target price are null; any
                // other combination gives "Quant Call".
                lcSql = lcSql + " decode(t_cvaluationdisp, null, decode(t_ntgtprice,null,'NA','Quant Call'), 'Quant Call') callOrType, ";
                lcSql = lcSql + " t_csossig sossig, t_nsosprevtgt prevtgt, :pN0aResearch || '/' || t_nrecid Researchidpath,";
                // The rank text depends on the industry code: PHARM and REALTY take the first row
                // of their sort-order table by flag order, round t_nsgr_val and append F for flag
                // 'a' or E for 'e'. PHARM also appends S for sub-category 's', so 3.456 with 'a'
                // and 's' gives "3.46FS". Other industries combine the rounded sector rank with
                // the letters joined by fin_join.
                lcSql = lcSql + " DECODE (a.t_cinduscd,'PHARM',(SELECT DECODE(nvl(t_nsgr_val,'X'),'X',null, round(t_nsgr_val,2))||DECODE(t_cinf_flag,'a','F', 'e', 'E')||DECODE(t_csub_cat,'s','S')    FROM (SELECT * FROM cs_pharma_sort_order WHERE t_nemoni= a.t_nemoni  ORDER BY DECODE(t_cinf_flag,'a','A', 'c','C','s','S','e','E', 'f','F','l','L'),t_csub_cat) WHERE rownum=1 ),DECODE(a.t_cinduscd,'REALTY',(SELECT round(t_nsgr_val,2)||DECODE(t_cinf_flag,'a','F', 'e', 'E')  FROM (SELECT * FROM cs_realty_sort_order WHERE t_nemoni= a.t_nemoni  ORDER BY DECODE(t_cinf_flag,'a','A', 'c','C','m','M','s','S','e','E','f','F','i','I','t','T','h','H'),t_ctap) WHERE rownum=1 ),(SELECT sector_rank join FROM (SELECT round(t_nsgr_val,2) sector_rank, fin_join(CAST(MULTISET(SELECT DECODE(t_cinf_flag,'a','F', 'e', 'E')    FROM (SELECT * FROM cs_other_sort_order WHERE t_nemoni= a.t_nemoni  ORDER BY DECODE(t_cinf_flag,'a','A', 'c','C','s','S','e','E', 'f','F','l','L','q','Q','h','H'),DECODE(t_csub_cat,'r',1,'m',2,'d',3)))    ) AS stringlist) join  FROM cs_other_sort_order WHERE t_nemoni= a.t_nemoni   GROUP BY t_nsgr_val),cs_dailysosp_sort_order WHERE t_nemoni= a.t_nemoni ORDER BY sector_rank DESC )   ) )   ) rnk,";

                lcSql = lcSql + " Q.t_cbench,R.t_cprbench,t_cratestatus,t_creactiontopost ,to_char(t_dratedt,'yyyymmdd') as RateDate_YYYYMMDD ,";
                lcSql = lcSql + " to_char(t_dratedt,'dd-Mon-yyyy')  as RateDateUI,t_crateaction,t_nratept,'Liquidity Rank : '||round(t_nliqrank,2) liquidityrank ";

                // Looks up the display text for t_cresstatus in the RESSTATUS category of the ENQ
                // value table.
                lcSql = lcSql + " ,(SELECT t_cvalentry FROM camsd.cmc_val WHERE t_napptypecd='ENQ' AND t_ccategory='RESSTATUS' AND t_cvalcode=t_cresstatus) resstatus";
                lcSql = lcSql + " FROM CS_RESEARCH_RECO a";
                // Joins only the benchmark row with the latest effective date for the same stock,
                // so each stock gets at most that one benchmark date.
                lcSql = lcSql + " LEFT OUTER JOIN cmc_stock_bench R ON(R.t_nemoni= a.t_nemoni  and R.t_dwefd=(select max(t_dwefd) from cmc_stock_bench where t_nemoni=a.t_nemoni))";
                // Only compressed-file rows of type RD are joined, matched on the record id
                // converted to text.
                lcSql = lcSql + " LEFT OUTER JOIN (select * from CS_AUTO_COMPRESS_FILES where t_ctype='RD') Q on (Q.t_nrefcode=CAST(t_nrecid AS VARCHAR2(10)))";
                // The conversion date is compared as an eight-digit YYYYMMDD number, so gcFp1 must
                // be in the same form for later days to compare larger.
                lcSql = lcSql + " where t_lactive=1 and t_nrecid>0 and to_number(to_char(t_dconvdate,'YYYYMMDD')) > :pFp1 and t_ndoccategcd=1 ";
                lcSql = lcSql + " and a.t_nfirmnum = :pFirmnumber";

                lcSql = lcSql + " order by t_dconvdate desc";

                // The adapter replaces any earlier one on the shared object. ODP.NET binds
                // parameters by position by default, so they are added in the order their
                // placeholders appear in the SQL, which is why gcN0a is bound twice under two
                // names.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pN0aUrl", loVelmera.gcN0a));
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pFirmnumberUrl", loVelmera.gcFirmnumber));
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pN0aResearch", loVelmera.gcN0a));
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pFp1", loVelmera.gcFp1));
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pFirmnumber", loVelmera.gcFirmnumber));
                loVelmera.moDataadapter.Fill(loDataTable);

                if ((loVelmera.gcConn.State == ConnectionState.Open))
                {
                    loVelmera.gcConn.Close();
                }

                // On success gcErrormessage carries the row count rather than an error, for
                // example "Total Records : 12".
                loVelmera.gcErrormessage = "Total Records : " + loDataTable.Rows.Count;
                return (loDataTable);
            }
            catch (System.Exception loException)
            {
                // The line number stays 0 when the stack trace has no ":line" entry, such as when
                // no debug symbols are present.
                lnErrorLine = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(loException.StackTrace, @"\d+$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loException.StackTrace, @"\d+$").Index > 0)
                    {
                        // The number after the first ":line " is taken. For example "...:line 81"
                        // gives 81.
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(loException.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrorLine);
                    }
                }

                loVelmera.gcErrormessage = ("" + loException.Message + Environment.NewLine + "Error in " + System.Reflection.MethodBase.GetCurrentMethod().Name + " on Line " + lnErrorLine);
                if ((loVelmera.gcConn.State == ConnectionState.Open))
                {
                    loVelmera.gcConn.Close();
                }

                // The log entry receives the user id and login IP joined into one string, plus the
                // SQL text built so far.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loException.StackTrace.ToString(), loVelmera.gcErrormessage, loVelmera.gcFirmnumber, (loVelmera.gcUserid + loVelmera.gcLoginipaddress), lcSql);

                return (null);
            }
        }

        /// <summary>
        /// Fetches one research record by firm, scrip code and record id, writes its stored file
        /// content into tcFilepath and returns the generated file name, not the full path.
        /// </summary>
        public string getTradingcalldetdownload(Velmera.ldclasslibrary loVelmera, string tcScripcode, string tcResearchID, string tcFilepath)
        {
            System.Data.DataTable loDataTable = new System.Data.DataTable();
            string lcSql = String.Empty;
            string tcfileName = String.Empty;
            int lnErrorLine = 0;
            try
            {
                if ((loVelmera.gcConn.State != ConnectionState.Open))
                {
                    loVelmera.gcErrormessage = "Connection to database lost";
                    return null;
                }

                if ((System.Environment.Is64BitOperatingSystem == true))
                {
                    if ((System.Environment.Is64BitProcess == false))
                    {
                        loVelmera.gcErrormessage = "Please run this application using 64 bit Windows";
                        if ((loVelmera.gcConn.State == ConnectionState.Open))
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }

                // All columns are selected because t_cfilename and t_cfilecontent are both read
                // below.
                lcSql = "SELECT  *";
                lcSql = lcSql + " FROM CS_RESEARCH_RECO";
                lcSql = lcSql + " where t_lactive=1 and t_nrecid>0 and t_ndoccategcd=1";
                lcSql = lcSql + " and t_nfirmnum = :pFirmnumber";
                lcSql = lcSql + " and t_nemoni = :pScripcode";
                lcSql = lcSql + " and t_nrecid = :pResearchID";

                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                // Added in the same order as the placeholders, as positional binding requires.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pFirmnumber", loVelmera.gcFirmnumber));
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pScripcode", tcScripcode));
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pResearchID", tcResearchID));
                loVelmera.moDataadapter.Fill(loDataTable);
                // No matching record means no file is written and null is returned with a message
                // instead of an exception.
                if (loDataTable.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "No Data found to download";
                    if ((loVelmera.gcConn.State == ConnectionState.Open))
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                // The name is the trimmed scrip code, a 14-digit local timestamp to the second and
                // the stored extension, so scrip "ABC" with t_cfilename "pdf" gives
                // "ABC-<timestamp>.pdf". Two downloads of the same scrip within one second get the
                // same name.
                tcfileName = tcScripcode.Trim() + '-' + DateTime.Now.ToString("yyyyMMddHHmmss") + '.' + Convert.ToString(loDataTable.Rows[0]["t_cfilename"]).Trim();
                // OpenOrCreate writes over an existing file from its start without truncating it
                // first, and the path is joined with a backslash, so tcFilepath must not end with
                // one.
                var file = new System.IO.FileStream(tcFilepath + @"\" + tcfileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                // Only the first matching row is used; a null content column fails the byte-array
                // cast and ends in the catch block.
                var doc = (byte[])loDataTable.Rows[0]["t_cfilecontent"];
                file.Write(doc, 0, doc.Length);
                file.Close();
                file = null;

                if ((loVelmera.gcConn.State == ConnectionState.Open))
                {
                    loVelmera.gcConn.Close();
                }

                // The caller gets only the file name and must combine it with tcFilepath itself.
                return tcfileName;
            }
            catch (System.Exception loException)
            {
                lnErrorLine = 0;
                // Same line-number extraction as in getTradingcalldetails; a failure there leaves
                // lnErrorLine at 0.
                if (System.Text.RegularExpressions.Regex.IsMatch(loException.StackTrace, @"\d+$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loException.StackTrace, @"\d+$").Index > 0)
                    {
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(loException.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrorLine);
                    }
                }

                loVelmera.gcErrormessage = ("" + loException.Message + Environment.NewLine + "Error in " + System.Reflection.MethodBase.GetCurrentMethod().Name + " on Line " + lnErrorLine);
                if ((loVelmera.gcConn.State == ConnectionState.Open))
                {
                    loVelmera.gcConn.Close();
                }

                // Logged with the same arguments as in getTradingcalldetails, including the SQL
                // text that was built.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loException.StackTrace.ToString(), loVelmera.gcErrormessage, loVelmera.gcFirmnumber, (loVelmera.gcUserid + loVelmera.gcLoginipaddress), lcSql);

                return null;
            }
        }

        #endregion TradingCalls

    }
}
