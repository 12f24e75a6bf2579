/*
 * Builds and runs the margin pledge query for one POA date on the Oracle connection held by
 * loVelmera. loVelmera also carries the firm, branch and filter settings, and it receives either
 * the error text or the row-count message. Before querying, the method refuses to run as a 32-bit
 * process on a 64-bit OS, needs a connection that is already open, and stops when exactly one
 * transaction type is found outside the chosen exchange. An optional XML file of scrips first
 * rewrites stkbal debit quantities, and then shapes the quantity columns and filters of the main
 * query. Branch, client and scrip filters are spliced into the SQL text, and any exception is
 * logged and turned into a null result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;


namespace Poatoobligation
{
    public partial class poainstructions
    {
        /// <summary>
        /// Returns the margin pledge rows for the given POA date, or null with
        /// loVelmera.gcErrormessage set. tnAngleselection 1 uses the stock-balance based query.
        /// Any other value uses the query that also reports quantities already pledged to this
        /// pledgee. The connection is closed on every exit except the check for a connection that
        /// is not open.
        /// </summary>
        public DataTable PoatoMarginPledge(DateTime tdPoadate, string tcScripfilter, string tcClientfilter, Velmera.ldclasslibrary loVelmera,DateTime tdMarketdate,string tcPledgeedpcode,string tcPledgeedpid,int tnAngleselection, string tcXmlfile)
        {

            // The bitness check applies only on a 64-bit OS. On a 32-bit OS the method goes on
            // whatever the process bitness.
            if (Environment.Is64BitOperatingSystem == true)
            {

                // A 32-bit process on a 64-bit OS is refused here, and the connection is closed if
                // it is open.
                if (Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "Application is running in 32 BIT Mode, should be 64 bit..";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
            }

            // The method never opens the connection itself. The caller must already have opened
            // loVelmera.gcConn, and this early return leaves the connection untouched.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "Please login with DP User to Get margin pledge details....";
                return null;
            }

            // Holds the one-row count result first. It is replaced by a new table before the main
            // query, so the count row never reaches the returned table.
            DataTable loDatatable = new DataTable();

            string lcQuerystring = string.Empty;

            try
            {
                // The exchange comes from the first two characters of the pledgee DP id: "12"
                // gives NSECM and anything else gives BSECM. An id shorter than two characters
                // makes Substring throw, which ends in the catch with a null return.
                string lcExchange = "BSECM";

                if (tcPledgeedpid.Substring(0,2) == "12")
                {
                    lcExchange = "NSECM";
                }

                // Counts the distinct transaction types on this firm's obligation rows for the
                // date whose exchange differs from the chosen one. COUNT without GROUP BY returns
                // one row even when nothing matches, so the table normally holds exactly one row.
                lcQuerystring = "SELECT NVL(COUNT(distinct dptrantype),0) AS COUNT ";
                lcQuerystring = lcQuerystring + " FROM obligation WHERE firmnumber ='" + Convert.ToString(loVelmera.gcFirmnumber).Replace("'", "''") + "'";
                // Dates go in as text in dd/MMM/yyyy form, with a month name taken from the
                // current culture. Oracle converts the text when comparing it with poadate, so the
                // session's date settings must accept that form. Every date in the queries below
                // is sent the same way.
                lcQuerystring = lcQuerystring + " AND poadate ='" + tdPoadate.ToString("dd/MMM/yyyy") + "' AND dptranexchange<>'" + lcExchange + "'";
                loVelmera.moDataadapter = new OracleDataAdapter(lcQuerystring, loVelmera.gcConn);
                int fetched = loVelmera.moDataadapter.Fill(loDatatable);


                if (loDatatable.Rows.Count > 0)
                {
                    // Only a count of exactly 1 stops the method. A count of 0, or of 2 or more,
                    // goes on to the main query.
                    if (Convert.ToInt16(loDatatable.Rows[0]["COUNT"]) == 1)
                    {
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        loVelmera.gcErrormessage = "Cannot proceed.. Invoice is generated for Other Segment as well";
                        return null;
                    }

                
                }


                // Becomes true when any XML row has a non-empty angel_tradelimit. It then selects
                // both the stkbal update form and the quantity columns and filters of the main
                // query.
                Boolean lbEdittradelimit = false;
                // A missing path skips the stkbal updates, and the main query then uses only
                // obligation quantities. File.Exists also returns false for a null or empty path.
                if (File.Exists(tcXmlfile))
                {
               
                    lcQuerystring = string.Empty;
                    DataTable loDatatradelimit = new DataTable();
                    // DataTable.ReadXml needs the file to carry its schema. The rows need accode
                    // and angel_tradelimit columns, plus angel_tradelimit_num in edit mode, or the
                    // lookups below throw into the catch.
                    loDatatradelimit.ReadXml(tcXmlfile);

                    // A single non-empty angel_tradelimit anywhere in the file switches the whole
                    // run to edit mode. Rows with a blank limit still take part as keys in that
                    // mode.
                    for (int LnI = 0; LnI <= loDatatradelimit.Rows.Count - 1; LnI++)
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(loDatatradelimit.Rows[LnI]["angel_tradelimit"])))
                        {
                            lbEdittradelimit = true;
                        }
                    }

                    // In edit mode scrip, tradelimitstring and tradelimitnumber are filled
                    // together, so the same index in each describes one XML row.
                    // scripwithtradelimit only serves to spot duplicates.
                    List<string> scripwithtradelimit = new List<string>();
                    List<string> scrip = new List<string>();
                    List<string> tradelimitstring = new List<string>();
                    List<double> tradelimitnumber = new List<double>();

              
                    if (lbEdittradelimit == false)
                    {
                        // Without trade limits, each distinct accode is kept once in first-seen
                        // order, and later rows with the same accode are ignored.
                        for (int LnI = 0; LnI <= loDatatradelimit.Rows.Count - 1; LnI++)
                        {
                            int nIndex = scrip.IndexOf(Convert.ToString(loDatatradelimit.Rows[LnI]["accode"]));
                            if (nIndex < 0)
                            {
                                scrip.Add(Convert.ToString(loDatatradelimit.Rows[LnI]["accode"]));
                            }


                        }

                    }
                    else
                    {


                        // Rows are deduplicated on accode and angel_tradelimit joined into one
                        // string. For rows (A,X,5), (A,X,7) and (A,Y,3) the keys are AX, AX and
                        // AY, so the second row and its number 7 are dropped. scrip then holds A
                        // twice, with limits X and Y and numbers 5 and 3.
                        for (int LnI = 0; LnI <= loDatatradelimit.Rows.Count - 1; LnI++)
                        {
                            int nIndex = scripwithtradelimit.IndexOf(Convert.ToString(loDatatradelimit.Rows[LnI]["accode"]) + Convert.ToString(loDatatradelimit.Rows[LnI]["angel_tradelimit"]));
                            if (nIndex < 0)
                            {
                                scripwithtradelimit.Add(Convert.ToString(loDatatradelimit.Rows[LnI]["accode"]) + Convert.ToString(loDatatradelimit.Rows[LnI]["angel_tradelimit"]));
                                scrip.Add(Convert.ToString(loDatatradelimit.Rows[LnI]["accode"]));
                                tradelimitstring.Add(Convert.ToString(loDatatradelimit.Rows[LnI]["angel_tradelimit"]));
                                tradelimitnumber.Add(Convert.ToDouble(loDatatradelimit.Rows[LnI]["angel_tradelimit_num"]));
                             }

                        }
                    }

                    // An XML file with no rows leaves scrip empty and skips every stkbal update.
                    // The main query still applies its XML-dependent columns and filters, because
                    // those depend only on File.Exists.
                    if (scrip.Count != 0)
                    {

                

                        OracleCommand oCmd = loVelmera.gcConn.CreateCommand();
                        // Parameter sizes are 10 characters for the scrip code and 12 for the
                        // trade limit. With array binding, each parameter's Value is an array and
                        // the statement runs once per element.
                        OracleParameter param = new OracleParameter("sscrip_cd", OracleDbType.Char, 10, ParameterDirection.Input); // for scrip
                        OracleParameter tradelimitparam = new OracleParameter("angel_tradelimitparam", OracleDbType.Char, 12, ParameterDirection.Input); // for angel_tradelimit
                        OracleParameter newqtytoped = new OracleParameter("qtytoped", OracleDbType.Double);


                        if (lbEdittradelimit == false)
                        {
                            // With ArrayBindCount equal to scrip.Count, the statement runs once
                            // per scrip and copies netbal into debitqty on every client row of
                            // that scrip. For scrips [A, B] it runs twice, first with A and then
                            // with B.
                            lcQuerystring = "UPDATE stkbal SET debitqty =netbal WHERE CLTCODE is not NULL AND scrip_cd =:sscrip_cd";
                            oCmd.CommandText = lcQuerystring;
                            oCmd.CommandType = CommandType.Text;
                            oCmd.BindByName = true;
                            oCmd.ArrayBindCount = scrip.Count();
                            param.Value = scrip.ToArray();
                            oCmd.Parameters.Clear();
                            OracleParameter res1 = oCmd.Parameters.Add(param);
                            int res2 = oCmd.ExecuteNonQuery();

                            // Rows whose selectpr is null are set to 1 so that the main query's
                            // stkbal subquery, which keeps only selectpr 1, can see them.
                            // Parameters are cleared and ArrayBindCount reset to 0 first, so this
                            // plain statement runs once with no binds.
                            oCmd.CommandText = "UPDATE stkbal SET selectpr = 1 where selectpr is null";
                            oCmd.Parameters.Clear();
                            oCmd.ArrayBindCount = 0;
                            oCmd.CommandType = CommandType.Text;
                            int roweffected = oCmd.ExecuteNonQuery();

                        }
                        else
                        {
                            // Each run sets debitqty to the XML number on rows of that scrip whose
                            // angelmargintradelimit equals the XML limit string. In the example
                            // above, rows of A with limit X get 5 and rows of A with limit Y get
                            // 3. All three arrays must match ArrayBindCount in length.
                            lcQuerystring = "UPDATE stkbal SET debitqty =:qtytoped WHERE CLTCODE is not NULL AND scrip_cd =:sscrip_cd and angelmargintradelimit =:angel_tradelimitparam";


                            oCmd.CommandText = lcQuerystring;
                            oCmd.CommandType = CommandType.Text;
                            // BindByName matches :sscrip_cd, :angel_tradelimitparam and :qtytoped
                            // by name, so the order in which the parameters are added does not
                            // matter.
                            oCmd.BindByName = true;
                            oCmd.ArrayBindCount = scrip.Count();
                            param.Value = scrip.ToArray();
                            tradelimitparam.Value = tradelimitstring.ToArray();
                            newqtytoped.Value = tradelimitnumber.ToArray();

                            oCmd.Parameters.Clear();
                            OracleParameter res1 = oCmd.Parameters.Add(param);
                            OracleParameter res3 = oCmd.Parameters.Add(tradelimitparam);
                            OracleParameter res4 = oCmd.Parameters.Add(newqtytoped);

                            int res2 = oCmd.ExecuteNonQuery();

                            // Same selectpr marking as in the other branch, run once after the
                            // array-bound update.
                            oCmd.CommandText = "UPDATE stkbal SET selectpr = 1 where selectpr is null";
                            oCmd.Parameters.Clear();
                            oCmd.ArrayBindCount = 0;
                            oCmd.CommandType = CommandType.Text;
                            int roweffected = oCmd.ExecuteNonQuery();

                        }

                    }

                }

                // A fresh table drops the count result and its COUNT column before the main query
                // fills it.
                loDatatable = new DataTable();

                // lcHo and lcClientfilter stay empty unless the branch checks below add text. Both
                // are spliced into every WHERE clause of the main query.
                string lcHo = string.Empty;
                string lcClientfilter = string.Empty;


                // Only branch ids starting with I, other than IR01, get a branch filter; any other
                // id sees all branches. An empty gcBranchid makes Substring throw into the catch.
                if (loVelmera.gcBranchid.Substring(0, 1) == "I")
                {
                    if (loVelmera.gcBranchid != "IR01")
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            int Ln = 0;

                            lcHo = " AND (";

                            // Builds "AND (trf.ACCD12='a' OR trf.ACCD12='b' )" from the sub-branch
                            // list. Building stops at the first blank entry after the current one,
                            // and that stop also closes the bracket. For ["a","b",""] this gives
                            // ACCD12='a' OR ACCD12='b' ). If no blank entry follows the last code,
                            // the last code closes the bracket.
                            for (Ln = 0; Ln <= loVelmera.gaSubbranchho.Length - 1; Ln++)
                            {
                                lcHo = lcHo + " trf.ACCD12 ='" + loVelmera.gaSubbranchho[Ln].Replace("'", "''") + "'" ;
                                if (Ln + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[Ln + 1].Trim() != string.Empty)
                                    {
                                        lcHo = lcHo + " OR ";
                                    }
                                    else
                                    {
                                        lcHo = lcHo + " )";
                                        break;
                                    }

                                }
                                else
                                {
                                    lcHo = lcHo + " )";
                                }


                            }

                            // The client filter is built only for sub-branch users with at least
                            // one of these flags set. Each gaSubbranchcode entry is compared
                            // against one trf column chosen by the chain below.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                Ln = 0;
                                lcClientfilter = lcClientfilter + " AND (";
                                for (Ln = 0; Ln <= loVelmera.gaSubbranchcode.Length - 1; Ln++)
                                {
                                    // The first set flag in this order decides the column for
                                    // every entry: family ACCD8, sub-family ACCD7, dealer ACCD9,
                                    // current dealer ACCD10, team leader ACCD4, introducer ACCD6.
                                    // When only gnRelationshipfilter is set, the last arm uses
                                    // trf.bankcode.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcClientfilter = lcClientfilter + " trf.ACCD8 ='" + loVelmera.gaSubbranchcode[Ln].Replace("'", "''") + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcClientfilter = lcClientfilter + " trf.ACCD7 ='" + loVelmera.gaSubbranchcode[Ln].Replace("'", "''") + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcClientfilter = lcClientfilter + " trf.ACCD9 ='" + loVelmera.gaSubbranchcode[Ln].Replace("'", "''") + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcClientfilter = lcClientfilter + " trf.ACCD10 ='" + loVelmera.gaSubbranchcode[Ln].Replace("'", "''") + "'";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcClientfilter = lcClientfilter + " trf.ACCD4 ='" + loVelmera.gaSubbranchcode[Ln].Replace("'", "''") + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcClientfilter = lcClientfilter + " trf.ACCD6 ='" + loVelmera.gaSubbranchcode[Ln].Replace("'", "''") + "'";
                                    }
                                    else
                                    {
                                        lcClientfilter = lcClientfilter + " trf.bankcode ='" + loVelmera.gaSubbranchcode[Ln].Replace("'", "''") + "'";
                                    }

                                    // The bracket closes by the same rule as the sub-branch list:
                                    // a blank next entry ends the list, and otherwise the last
                                    // entry closes it.
                                    if (Ln + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[Ln + 1].Trim() != string.Empty)
                                        {
                                            lcClientfilter = lcClientfilter + " OR ";
                                        }
                                        else
                                        {
                                            lcClientfilter = lcClientfilter + " )";
                                            break;
                                        }

                                    }
                                    else
                                    {
                                        lcClientfilter = lcClientfilter + " )";
                                    }


                                }
                            }
                        }
                        else
                        {
                            // A branch user without sub-branches is limited to its own
                            // gcBranchcode on trf.ACCD12.
                            lcHo = " AND  trf.ACCD12 ='" + Convert.ToString(loVelmera.gcBranchcode).Replace("'", "''") + "'";
                        }
                    }
                }


                lcQuerystring = string.Empty;
                // Selection 1 builds a UNION of an NSDL half and a CDSL half that differ only in
                // the DP type they match. Any other value builds a single NSDL query joined to a
                // PLEDGED subquery.
                if(tnAngleselection == 1)
                {

                // For POTYPE 1, MARGINPLEDGEISIN is the scrip code, with |DD-MON-YY appended when
                // TRADETMPMST has an expiry date. Other types take TM1.MARGINPLEDGEISIN and fall
                // back to the scrip code.
                lcQuerystring += "SELECT DISTINCT CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.SCRIP_CD,OD.SCRIP_CD||'|'||TO_CHAR(TM.EXPIRYDATE,'DD-MON-YY')) ";
                lcQuerystring +=" ELSE DECODE(TM1.MARGINPLEDGEISIN,NULL,OD.SCRIP_CD,TM1.MARGINPLEDGEISIN) END AS MARGINPLEDGEISIN, OD.FIRMNUMBER   AS FIRMNUMBER,'BOTH' AS DPTYPE,";
                lcQuerystring +="  0 AS DPTRANID,'BOTH' AS DPTRANEXCHANGE ,OD.CLTCODE,";
                lcQuerystring +=" uuid AS CREATEBY,NVL(OD.QUOTEDRATE,0)AS QUOTEDRATE,UPPER(CL.ACNAMEC) AS ACNAMEC,";
                // CTRCODE is a fixed string on CDSL rows and '' otherwise, and Oracle treats '' as
                // NULL.
                lcQuerystring +=" NVL((CASE WHEN MD.DPTYPE='CDSL' THEN '1329' ELSE ''   END),'') AS CTRCODE,S.BSECODE,";
                lcQuerystring +=" S.NSECODE,DECODE(S.NSECODE,NULL,S.BSECODE,S.NSECODE) SCRIPCODE,";
                lcQuerystring +=" NVL(01,'') AS COLLATERALID,'0' AS SCHEMETYPE, ";
                lcQuerystring +=" NVL(OD.POTOTYPE,1) AS POTYPE,";
                // The two quantity columns depend on the XML step. With no file they use
                // obligation values; with a file but no limits they use the stkbal debitqty set by
                // the update; with limits they use the longer DECODE chain.
                if (File.Exists(tcXmlfile))
                {
                    if (lbEdittradelimit == false)
                    {
                        // NVL falls back to QTYTOBEPLEDGED when no stkbal row is joined, but the
                        // rnk filter added later keeps only rows that did join one.
                        lcQuerystring +=" NVL(T.DEBITQTY,OD.QTYTOBEPLEDGED) AS QTYTOBEPLEDGED,";
                        lcQuerystring +=" NVL(T.DEBITQTY,OD.QTYTOBEPLEDGED) AS ENDUPCOLLQTY,";
                    }
                    else
                    {
                        // The WHERE clause keeps only OD.POTYPE 1, so the CASE takes its first
                        // arm, and both results of that DECODE are OD.QTYTOBEPLEDGED. The ELSE arm
                        // compares the quoted rate, or POTYPE plus 5000000 when the rate is null,
                        // with CLOSERATE.
                        lcQuerystring +=" CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.QTYTOBEPLEDGED,OD.QTYTOBEPLEDGED)  ";
                        lcQuerystring +=" ELSE DECODE(OD.ENDUPCOLLQTY,0,DECODE(T.DMATQTY,0, ";
                        lcQuerystring +=" CASE WHEN DECODE(OD.QUOTEDRATE,NULL,DECODE(NVL(OD.POTYPE,0),1,5000000,NVL(OD.POTYPE,0)+5000000),OD.QUOTEDRATE) >S.CLOSERATE THEN 0 ELSE OD.QTYTOBEPLEDGED END ,0),OD.ENDUPCOLLQTY) END AS QTYTOBEPLEDGED,";
                        // When qtytopledge is null the first CASE is used, and otherwise the
                        // second. For POTYPE 1 both give OD.QTYTOBEPLEDGED, so qtytopledge matters
                        // only in the ELSE arm of the second CASE.
                        lcQuerystring +=" DECODE(OD.qtytopledge,NULL,";
                        lcQuerystring +=" CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.QTYTOBEPLEDGED,OD.QTYTOBEPLEDGED)";
                        lcQuerystring +=" ELSE DECODE(OD.ENDUPCOLLQTY,0,DECODE(T.DMATQTY, 0, CASE WHEN ";
                        lcQuerystring +=" DECODE(OD.QUOTEDRATE,NULL,DECODE(NVL(OD.POTYPE,0),1,5000000,NVL(OD.POTYPE,0)+5000000),OD.QUOTEDRATE) >S.CLOSERATE THEN 0 ELSE  OD.QTYTOBEPLEDGED END,0), ";
                        lcQuerystring +=" OD.ENDUPCOLLQTY)END,";
                        lcQuerystring +=" CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.QTYTOBEPLEDGED,OD.QTYTOBEPLEDGED)  ELSE ";
                        lcQuerystring +=" decode(OD.qtytopledge,NULL,DECODE(OD.ENDUPCOLLQTY,0,DECODE(T.DMATQTY,0,CASE WHEN DECODE(OD.QUOTEDRATE,NULL,";
                        lcQuerystring +=" DECODE(NVL(OD.POTYPE,0),1,5000000,NVL(OD.POTYPE,0)+5000000),OD.QUOTEDRATE) >S.CLOSERATE THEN 0 ELSE OD.QTYTOBEPLEDGED END,0) ,OD.ENDUPCOLLQTY), OD.qtytopledge)"; 
                        lcQuerystring +=" END AS ENDUPCOLLQTY,";
                    }
                }
                else
                {
                    // Without an XML file, QTYTOBEPLEDGED is the obligation value and ENDUPCOLLQTY
                    // prefers OD.qtytopledge when it is set. QTYTOBEPLEDGED 100 with qtytopledge
                    // 40 shows 100 and 40; with qtytopledge null it shows 100 and 100.
                    lcQuerystring +=" OD.QTYTOBEPLEDGED AS QTYTOBEPLEDGED,";
                    lcQuerystring +=" DECODE(OD.qtytopledge,NULL,OD.QTYTOBEPLEDGED,OD.qtytopledge) AS ENDUPCOLLQTY,";
                }
                // The WHERE clause keeps only rows whose DEFAULTERFLAG is 0 or null, so this
                // DECODE always takes its last arm. The result is TM.ISIN, or SM.E_ISINCODE when
                // TM.ISIN is null.
                lcQuerystring +=" DECODE(OD.DEFAULTERFLAG,1,DECODE(OD.DEFAULTERTYPE,3,SM.E_ISINCODE,TM.ISIN),NVL(TM.ISIN,SM.E_ISINCODE)) AS ISIN  ";
                lcQuerystring +=", UPPER(CL.ACNAMEC) as client_name ,nvl(OD.DATEOFOBLIGATION,OD.POADate) as SAUDA_DATE,  potorefno,invrefno, intaccode ";
                lcQuerystring += ",  nvl(trf.ACCD8,'0') family_code,nvl(trf.ACCD12,'') branch_cd,nvl(trf.accd9,'0')MFCODE ,DECODE(CL.BANKID,'AXIS BANK','PR','') ARRANGER ";
                lcQuerystring += ",  OD.sauda_date AS PO_DATE ";
                // CREATEDATE comes from tdMarketdate, and the pledgee id and code are echoed as
                // literal columns with their quotes doubled.
                lcQuerystring = lcQuerystring + ", TO_DATE('" + tdMarketdate.ToString("dd/MMM/yyyy") + "')  AS CREATEDATE";
                lcQuerystring = lcQuerystring + ", '" + tcPledgeedpid.Replace("'", "''") + "'";
                lcQuerystring = lcQuerystring + " AS PLEDGEEDPID ,'" + tcPledgeedpcode.Replace("'", "''") + "'";
                lcQuerystring +=" AS PLEDGEEDPCODE";
                // GG has no join condition, so each obligation row repeats once per distinct users
                // value, and each copy carries that value as CREATEBY. A null users value becomes
                // BOTH.
                lcQuerystring +=" FROM ( SELECT distinct nvl(users,'BOTH') AS uuid from gbl_mst_user ) GG,";
                // T ranks stkbal rows with a positive debitqty and selectpr 1 within each cltcode
                // and client_scripcode, largest debitqty first, so rnk 1 is the largest debit row.
                lcQuerystring +=" (select a.*,row_number() over (partition by cltcode,client_scripcode order by debitqty desc) rnk from stkbal a where nvl(debitqty,0)>0 and selectpr=1 ) T, ";
                lcQuerystring +=" TRADEMST SM, clientbank  D,";
                lcQuerystring +="(SELECT *  FROM  clientmaster_dp WHERE (NVL(DEFAULTACFLAG,0)=1 OR NVL(TRADEACFLAG,0)=1 OR NVL(BENACFLAG,0)=1)) CL, TRADEMST TM1,";
                lcQuerystring +=" DPMETADATA MD, TRADETMPMST TM, OBLIGATION OD,";
                // TRF holds obligation rows that have rmscode, poadate and matchingnumber, joined
                // only on CLTCODE. It supplies the branch and family columns that lcHo and
                // lcClientfilter test, and it carries the POADATE filter.
                lcQuerystring +=" (SELECT * from obligation WHERE rmscode is not null and poadate is not null and matchingnumber is not null) TRF ";
                lcQuerystring +=" WHERE POATYPE=2 AND MD.DPTYPE = 'NSDL' AND ROUND(OD.QTYTOBEPLEDGED,0) >0 AND TRF.CLTCODE = OD.CLTCODE ";
                // (+) marks an Oracle outer join, so an obligation row with no stkbal or TM1 match
                // is kept with those columns null.
                lcQuerystring +=" AND T.CLTCODE(+) = OD.CLTCODE AND T.SCRIP_CD(+) = OD.SCRIP_CD ";
                lcQuerystring +="  AND TM1.ISIN(+)=OD.ISIN AND OD.DPTYPE IN ('NSDL')  AND OD.POTYPE IN (1) ";
                lcQuerystring +=" AND nvl(OD.DEFAULTERFLAG,0)=0 AND SM.ISIN=OD.ISIN AND SM.SAUDA_DATE=OD.SAUDA_DATE ";
                lcQuerystring +="  AND TM.FIRMNUMBER=OD.FIRMNUMBER AND SM.FIRMNUMBER=OD.FIRMNUMBER ";
                lcQuerystring +="  AND OD.CLTCODE = TM.CLTCODE AND SM.SCANGROUP='PP' AND SM.ISIN = TM.ISIN";
                lcQuerystring +="  AND D.CLTCODE = OD.CLTCODE  AND D.SRNO = 1";
                lcQuerystring +="  AND CL.FIRMNUMBER=OD.FIRMNUMBER AND CL.CLTCODE=OD.CLTCODE ";
                lcQuerystring +="  AND CL.CLTCODE=NVL(TM1.CLTCODE,CL.CLTCODE) AND TM1.FIRMNUMBER=OD.FIRMNUMBER ";
                // With POTYPE 1 the DECODE gives 0, so TM1.BROKERCONTRACTQTY must be 0 or null.
                lcQuerystring +="  and nvl(TM1.BROKERCONTRACTQTY,0)= DECODE(NVL(OD.POTYPE,0),1,0,round(OD.QTYTOBEPLEDGED,0)) and MD.HORIZONTAL=1 ";
                lcQuerystring +=" AND MD.DPTYPE = OD.DPTYPE AND NVL(OD.DEFAULTERFLAG,0) =0 and OD.QTYTOBEPLEDGED>0 ";
                if (File.Exists(tcXmlfile))
                {
                    // These filters need a stkbal row with rnk 1 and a positive debit. With an XML
                    // file, obligation rows lacking such a row drop out despite the outer join.
                    if (lbEdittradelimit == false)
                    {
                        lcQuerystring +=" AND T.rnk = 1 ";
                        lcQuerystring +=" AND NVL(T.DEBITQTY,0) > 0 ";
                    }
                    else
                    {
                        lcQuerystring +=" AND T.rnk = 1 ";
                        lcQuerystring +=" AND NVL(T.DEBITQTY,0) > 0 ";
                        lcQuerystring +=" AND T.angelmargintradelimit IS NOT NULL ";
                    }
                }
                lcQuerystring = lcQuerystring + " AND OD.FIRMNUMBER ='" + Convert.ToString(loVelmera.gcFirmnumber).Replace("'", "''") + "'";
                lcQuerystring = lcQuerystring + " AND TRF.POADATE = '" + tdPoadate.ToString("dd/MMM/yyyy") + "' ";
                // The exchange filter repeats the pledgee id prefix rule used for the count check.
                if (tcPledgeedpid.Substring(0, 2) == "12")
                {
                    lcQuerystring +=" AND OD.DPTRANEXCHANGE IN('NSECM') ";
                }
                else
                {
                    lcQuerystring +=" AND OD.DPTRANEXCHANGE IN('BSECM') ";
                }
                // The branch and client filters are spliced in as they are; each either starts
                // with AND or is empty.
                lcQuerystring = lcQuerystring + " " + lcHo + " " + lcClientfilter + " ";
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    // A comma list becomes an OR list: C1,C2 gives AND (OD.CLTCODE ='C1' OR
                    // OD.CLTCODE ='C2'). Quotes are doubled before the commas are replaced, and
                    // spaces after commas stay part of the code, so C1, C2 matches ' C2'.
                    lcQuerystring = lcQuerystring + " AND (OD.CLTCODE ='" + tcClientfilter.Replace("'", "''").Replace(",", "' OR OD.CLTCODE ='") + "')";
                }
                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    lcQuerystring = lcQuerystring + " AND (OD.SCRIP_CD ='" + tcScripfilter.Replace("'", "''").Replace(",", "' OR OD.SCRIP_CD ='") + "')";
                }
                // UNION also removes rows that are identical across the two halves, and the final
                // ORDER BY sorts the combined result.
                lcQuerystring +=" UNION ";
                lcQuerystring +="SELECT DISTINCT CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.SCRIP_CD,OD.SCRIP_CD||'|'||TO_CHAR(TM.EXPIRYDATE,'DD-MON-YY')) ";
                lcQuerystring +=" ELSE DECODE(TM1.MARGINPLEDGEISIN,NULL,OD.SCRIP_CD,TM1.MARGINPLEDGEISIN) END AS MARGINPLEDGEISIN, OD.FIRMNUMBER   AS FIRMNUMBER,'BOTH' AS DPTYPE,";
                lcQuerystring +="  0 AS DPTRANID,'BOTH' AS DPTRANEXCHANGE ,OD.CLTCODE,";
                lcQuerystring +=" uuid AS CREATEBY,NVL(OD.QUOTEDRATE,0)AS QUOTEDRATE,UPPER(CL.ACNAMEC) AS ACNAMEC,";
                lcQuerystring +=" NVL((CASE WHEN MD.DPTYPE='CDSL' THEN '1329' ELSE ''   END),'') AS CTRCODE,S.BSECODE,";
                lcQuerystring +=" S.NSECODE,DECODE(S.NSECODE,NULL,S.BSECODE,S.NSECODE) SCRIPCODE,";
                lcQuerystring +=" NVL(01,'') AS COLLATERALID,'0' AS SCHEMETYPE, ";
                lcQuerystring +=" NVL(OD.POTOTYPE,1) AS POTYPE,";
                if (File.Exists(tcXmlfile))
                {
                    if (lbEdittradelimit == false)
                    {
                        lcQuerystring +=" NVL(T.DEBITQTY,OD.QTYTOBEPLEDGED) AS QTYTOBEPLEDGED,";
                        lcQuerystring +=" NVL(T.DEBITQTY,OD.QTYTOBEPLEDGED) AS ENDUPCOLLQTY,";
                    }
                    else
                    {
                        lcQuerystring +=" CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.QTYTOBEPLEDGED,OD.QTYTOBEPLEDGED)  ";
                        lcQuerystring +=" ELSE DECODE(OD.ENDUPCOLLQTY,0,DECODE(T.DMATQTY,0, ";
                        lcQuerystring +=" CASE WHEN DECODE(OD.QUOTEDRATE,NULL,DECODE(NVL(OD.POTYPE,0),1,5000000,NVL(OD.POTYPE,0)+5000000),OD.QUOTEDRATE) >S.CLOSERATE THEN 0 ELSE OD.QTYTOBEPLEDGED END ,0),OD.ENDUPCOLLQTY) END AS QTYTOBEPLEDGED,";
                        lcQuerystring +=" DECODE(OD.qtytopledge,NULL,";
                        lcQuerystring +=" CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.QTYTOBEPLEDGED,OD.QTYTOBEPLEDGED)";
                        lcQuerystring +=" ELSE DECODE(OD.ENDUPCOLLQTY,0,DECODE(T.DMATQTY, 0, CASE WHEN ";
                        lcQuerystring +=" DECODE(OD.QUOTEDRATE,NULL,DECODE(NVL(OD.POTYPE,0),1,5000000,NVL(OD.POTYPE,0)+5000000),OD.QUOTEDRATE) >S.CLOSERATE THEN 0 ELSE  OD.QTYTOBEPLEDGED END,0), ";
                        lcQuerystring +=" OD.ENDUPCOLLQTY)END,";
                        lcQuerystring +=" CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.QTYTOBEPLEDGED,OD.QTYTOBEPLEDGED)  ELSE ";
                        lcQuerystring +=" decode(OD.qtytopledge,NULL,DECODE(OD.ENDUPCOLLQTY,0,DECODE(T.DMATQTY,0,CASE WHEN DECODE(OD.QUOTEDRATE,NULL,";
                        lcQuerystring +=" DECODE(NVL(OD.POTYPE,0),1,5000000,NVL(OD.POTYPE,0)+5000000),OD.QUOTEDRATE) >S.CLOSERATE THEN 0 ELSE OD.QTYTOBEPLEDGED END,0) ,OD.ENDUPCOLLQTY), OD.qtytopledge)"; 
                        lcQuerystring +=" END AS ENDUPCOLLQTY,";
                    }
                }
                else
                {
                    lcQuerystring +=" OD.QTYTOBEPLEDGED AS QTYTOBEPLEDGED,";
                    lcQuerystring +=" DECODE(OD.qtytopledge,NULL,OD.QTYTOBEPLEDGED,OD.qtytopledge) AS ENDUPCOLLQTY,";
                }
                lcQuerystring +=" DECODE(OD.DEFAULTERFLAG,1,DECODE(OD.DEFAULTERTYPE,3,SM.E_ISINCODE,TM.ISIN),NVL(TM.ISIN,SM.E_ISINCODE)) AS ISIN  ";
                lcQuerystring +=", UPPER(CL.ACNAMEC) as client_name ,nvl(OD.DATEOFOBLIGATION,OD.POADate) as SAUDA_DATE,  potorefno,invrefno, intaccode ";
                lcQuerystring += ",  nvl(trf.ACCD8,'0') family_code,nvl(trf.ACCD12,'') branch_cd,nvl(trf.accd9,'0')MFCODE ,DECODE(CL.BANKID,'AXIS BANK','PR','') ARRANGER ";
                lcQuerystring += ",  OD.sauda_date AS PO_DATE ";
                lcQuerystring = lcQuerystring + ", TO_DATE('" + tdMarketdate.ToString("dd/MMM/yyyy") + "')  AS CREATEDATE";
                lcQuerystring = lcQuerystring + ", '" + tcPledgeedpid.Replace("'", "''") + "'";
                lcQuerystring = lcQuerystring + " AS PLEDGEEDPID ,'" + tcPledgeedpcode.Replace("'", "''") + "'";
                lcQuerystring +=" AS PLEDGEEDPCODE";
                lcQuerystring +=" FROM ( SELECT distinct nvl(users,'BOTH') AS uuid from gbl_mst_user ) GG,";
                lcQuerystring +=" (select a.*,row_number() over (partition by cltcode,client_scripcode order by debitqty desc) rnk from stkbal a where nvl(debitqty,0)>0 and selectpr=1 ) T, ";
                lcQuerystring +=" TRADEMST SM, clientbank  D,";
                lcQuerystring +="(SELECT *  FROM  clientmaster_dp WHERE (NVL(DEFAULTACFLAG,0)=1 OR NVL(TRADEACFLAG,0)=1 OR NVL(BENACFLAG,0)=1)) CL, TRADEMST TM1,";
                lcQuerystring +=" DPMETADATA MD, TRADETMPMST TM, OBLIGATION OD,";
                lcQuerystring +=" (SELECT * from obligation WHERE rmscode is not null and poadate is not null and matchingnumber is not null) TRF ";
                // This half matches CDSL where the first half matched NSDL. Every other part of
                // the text must stay in step with the first half.
                lcQuerystring +=" WHERE POATYPE=2 AND MD.DPTYPE = 'CDSL' AND ROUND(OD.QTYTOBEPLEDGED,0) >0 AND TRF.CLTCODE = OD.CLTCODE ";
                lcQuerystring +=" AND T.CLTCODE(+) = OD.CLTCODE AND T.SCRIP_CD(+) = OD.SCRIP_CD ";
                lcQuerystring +="  AND TM1.ISIN(+)=OD.ISIN AND OD.DPTYPE IN ('CDSL')  AND OD.POTYPE IN (1) ";
                lcQuerystring +=" AND nvl(OD.DEFAULTERFLAG,0)=0 AND SM.ISIN=OD.ISIN AND SM.SAUDA_DATE=OD.SAUDA_DATE ";
                lcQuerystring +="  AND TM.FIRMNUMBER=OD.FIRMNUMBER AND SM.FIRMNUMBER=OD.FIRMNUMBER ";
                lcQuerystring +="  AND OD.CLTCODE = TM.CLTCODE AND SM.SCANGROUP='PP' AND SM.ISIN = TM.ISIN";
                lcQuerystring +="  AND D.CLTCODE = OD.CLTCODE  AND D.SRNO = 1";
                lcQuerystring +="  AND CL.FIRMNUMBER=OD.FIRMNUMBER AND CL.CLTCODE=OD.CLTCODE ";
                lcQuerystring +="  AND CL.CLTCODE=NVL(TM1.CLTCODE,CL.CLTCODE) AND TM1.FIRMNUMBER=OD.FIRMNUMBER ";
                lcQuerystring +="  and nvl(TM1.BROKERCONTRACTQTY,0)= DECODE(NVL(OD.POTYPE,0),1,0,round(OD.QTYTOBEPLEDGED,0)) and MD.HORIZONTAL=1 ";
                lcQuerystring +=" AND MD.DPTYPE = OD.DPTYPE AND NVL(OD.DEFAULTERFLAG,0) =0 and OD.QTYTOBEPLEDGED>0 ";
                if (File.Exists(tcXmlfile))
                {
                    if (lbEdittradelimit == false)
                    {
                        lcQuerystring +=" AND T.rnk = 1 ";
                        lcQuerystring +=" AND NVL(T.DEBITQTY,0) > 0 ";
                    }
                    else
                    {
                        lcQuerystring +=" AND T.rnk = 1 ";
                        lcQuerystring +=" AND NVL(T.DEBITQTY,0) > 0 ";
                        lcQuerystring +=" AND T.angelmargintradelimit IS NOT NULL ";
                    }
                }
                lcQuerystring = lcQuerystring + " AND OD.FIRMNUMBER ='" + Convert.ToString(loVelmera.gcFirmnumber).Replace("'", "''") + "'";
                lcQuerystring = lcQuerystring + " AND TRF.POADATE = '" + tdPoadate.ToString("dd/MMM/yyyy") + "' ";
                if (tcPledgeedpid.Substring(0, 2) == "12")
                {
                    lcQuerystring +=" AND OD.DPTRANEXCHANGE IN('NSECM') ";
                }
                else
                {
                    lcQuerystring +=" AND OD.DPTRANEXCHANGE IN('BSECM') ";
                }
                lcQuerystring = lcQuerystring + " " + lcHo + " " + lcClientfilter + " ";
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcQuerystring = lcQuerystring + " AND (OD.CLTCODE ='" + tcClientfilter.Replace("'", "''").Replace(",", "' OR OD.CLTCODE ='") + "')";
                }
                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    lcQuerystring = lcQuerystring + " AND (OD.SCRIP_CD ='" + tcScripfilter.Replace("'", "''").Replace(",", "' OR OD.SCRIP_CD ='") + "')";
                }
                lcQuerystring +=" ORDER BY CLTCODE ";
           
                }

                else
                {

                    // PLEDGED sums QTYTOPLEDGE per client and scrip for this firm, date and
                    // pledgee, counting nulls as 0. It takes the same client and scrip filters as
                    // the outer query.
                    lcQuerystring += "WITH PLEDGED AS ( ";
                    lcQuerystring += " SELECT CLTCODE, SCRIP_CD, SUM(NVL(QTYTOPLEDGE,0)) AS PLEDGEDQTY ";
                    lcQuerystring += " FROM obligation ";
                    lcQuerystring = lcQuerystring + " WHERE firmnumber ='" + Convert.ToString(loVelmera.gcFirmnumber).Replace("'", "''") + "'";
                    lcQuerystring = lcQuerystring + " AND poadate ='" + tdPoadate.ToString("dd/MMM/yyyy") + "' ";
                    lcQuerystring = lcQuerystring + " AND pledgeedpid ='" + tcPledgeedpid.Replace("'", "''") + "'";
                    lcQuerystring = lcQuerystring + " AND pledgeedpcode ='" + tcPledgeedpcode.Replace("'", "''") + "'";
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcQuerystring = lcQuerystring + " AND (CLTCODE ='" + tcClientfilter.Replace("'", "''").Replace(",", "' OR CLTCODE ='") + "')";
                    }
                    if (!string.IsNullOrEmpty(tcScripfilter))
                    {
                        lcQuerystring = lcQuerystring + " AND (SCRIP_CD ='" + tcScripfilter.Replace("'", "''").Replace(",", "' OR SCRIP_CD ='") + "')";
                    }
                    lcQuerystring += " GROUP BY CLTCODE, SCRIP_CD ) ";
                    lcQuerystring += "SELECT DISTINCT CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.SCRIP_CD,OD.SCRIP_CD||'|'||TO_CHAR(TM.EXPIRYDATE,'DD-MON-YY')) ";
                    lcQuerystring += " ELSE DECODE(TM1.MARGINPLEDGEISIN,NULL,OD.SCRIP_CD,TM1.MARGINPLEDGEISIN) END AS MARGINPLEDGEISIN, OD.FIRMNUMBER   AS FIRMNUMBER,'BOTH' AS DPTYPE,";
                    lcQuerystring += "  0 AS DPTRANID,'BOTH' AS DPTRANEXCHANGE ,OD.CLTCODE,";
                    lcQuerystring += " CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.QTYTOBEPLEDGED,OD.QTYTOBEPLEDGED)  ";
                    lcQuerystring += " ELSE DECODE(OD.ENDUPCOLLQTY,0,DECODE(T.DMATQTY,0, ";
                    lcQuerystring += " CASE WHEN DECODE(OD.QUOTEDRATE,NULL,DECODE(NVL(OD.POTYPE,0),1,5000000,NVL(OD.POTYPE,0)+5000000),OD.QUOTEDRATE) >S.CLOSERATE THEN 0 ELSE OD.QTYTOBEPLEDGED END ,0),OD.ENDUPCOLLQTY) END AS QTYTOBEPLEDGED,";
                    lcQuerystring += " DECODE(OD.qtytopledge,NULL,";
                    lcQuerystring += " CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.QTYTOBEPLEDGED,OD.QTYTOBEPLEDGED)";
                    lcQuerystring += " ELSE DECODE(OD.ENDUPCOLLQTY,0,DECODE(T.DMATQTY, 0, CASE WHEN ";
                    lcQuerystring += " DECODE(OD.QUOTEDRATE,NULL,DECODE(NVL(OD.POTYPE,0),1,5000000,NVL(OD.POTYPE,0)+5000000),OD.QUOTEDRATE) >S.CLOSERATE THEN 0 ELSE  OD.QTYTOBEPLEDGED END,0), ";
                    lcQuerystring += " OD.ENDUPCOLLQTY)END,";
                    lcQuerystring += " CASE WHEN NVL(OD.POTYPE,0) =1 THEN DECODE(TM.EXPIRYDATE,NULL,OD.QTYTOBEPLEDGED,OD.QTYTOBEPLEDGED)  ELSE ";
                    lcQuerystring += " ";
                    lcQuerystring += " decode(OD.qtytopledge,NULL,DECODE(OD.ENDUPCOLLQTY,0,DECODE(T.DMATQTY,0,CASE WHEN DECODE(OD.QUOTEDRATE,NULL,";
                    lcQuerystring += " DECODE(NVL(OD.POTYPE,0),1,5000000,NVL(OD.POTYPE,0)+5000000),OD.QUOTEDRATE) >S.CLOSERATE THEN 0 ELSE OD.QTYTOBEPLEDGED END,0) ,OD.ENDUPCOLLQTY), OD.qtytopledge)";
                    lcQuerystring += " END AS ENDUPCOLLQTY,";
                    // Here CREATEDATE is the obligation's POADATE, not tdMarketdate, and the query
                    // returns no PLEDGEEDPID, PLEDGEEDPCODE or ARRANGER columns.
                    lcQuerystring += " OD.POADATE AS CREATEDATE,";
                    lcQuerystring += " uuid AS CREATEBY,NVL(OD.QUOTEDRATE,0)AS QUOTEDRATE,UPPER(CL.ACNAMEC) AS ACNAMEC,";
                    lcQuerystring += " NVL((CASE WHEN MD.DPTYPE='CDSL' THEN '1329' ELSE ''   END),'') AS CTRCODE,S.BSECODE,";
                    lcQuerystring += " S.NSECODE,DECODE(S.NSECODE,NULL,S.BSECODE,S.NSECODE) SCRIPCODE,";
                    lcQuerystring += " NVL(01,'') AS COLLATERALID,'0' AS SCHEMETYPE, ";
                    lcQuerystring += " NVL(OD.POTOTYPE,1) AS POTYPE,";
                    lcQuerystring += " DECODE(OD.DEFAULTERFLAG,1,DECODE(OD.DEFAULTERTYPE,3,SM.E_ISINCODE,TM.ISIN),NVL(TM.ISIN,SM.E_ISINCODE)) AS ISIN  ";
                    lcQuerystring += ", UPPER(CL.ACNAMEC) as client_name ,nvl(OD.DATEOFOBLIGATION,OD.POADate) as SAUDA_DATE,  potorefno,invrefno, intaccode ";
                    lcQuerystring += ",  nvl(trf.ACCD8,'0') family_code,nvl(trf.ACCD12,'') branch_cd,nvl(trf.accd9,'0')MFCODE ";
                    lcQuerystring += ",  OD.sauda_date AS PO_DATE ";
                    // PLEDGEDQTY is 0 when PLEDGED has no row for the client and scrip. Two
                    // obligation rows for client C1 and scrip A with QTYTOPLEDGE 30 and null sum
                    // to 30.
                    lcQuerystring += ", NVL(PL.PLEDGEDQTY,0) AS PLEDGEDQTY ";
                    lcQuerystring += " FROM ( SELECT distinct nvl(users,'BOTH') AS uuid from gbl_mst_user ) GG,";
                    // This query adds no XML-based filters, so T stays outer-joined without the
                    // rnk condition.
                    lcQuerystring += " (select a.*,row_number() over (partition by cltcode,client_scripcode order by debitqty desc) rnk from stkbal a where nvl(debitqty,0)>0 and selectpr=1 ) T, ";
                    lcQuerystring += " TRADEMST SM, clientbank  D,";
                    lcQuerystring += "(SELECT *  FROM  clientmaster_dp WHERE (NVL(DEFAULTACFLAG,0)=1 OR NVL(TRADEACFLAG,0)=1 OR NVL(BENACFLAG,0)=1)) CL, TRADEMST TM1,";
                    lcQuerystring += " DPMETADATA MD, TRADETMPMST TM, OBLIGATION OD, PLEDGED PL,";
                    lcQuerystring += " (SELECT * from obligation WHERE rmscode is not null and poadate is not null and matchingnumber is not null) TRF ";
                    lcQuerystring += " WHERE POATYPE=2 AND MD.DPTYPE = 'NSDL' AND ROUND(OD.QTYTOBEPLEDGED,0) >0 AND TRF.CLTCODE = OD.CLTCODE ";
                    lcQuerystring += " AND T.CLTCODE(+) = OD.CLTCODE AND T.SCRIP_CD(+) = OD.SCRIP_CD ";
                    lcQuerystring += " AND PL.CLTCODE(+) = OD.CLTCODE AND PL.SCRIP_CD(+) = OD.SCRIP_CD ";
                    lcQuerystring += "  AND TM1.ISIN(+)=OD.ISIN AND OD.DPTYPE IN ('NSDL')  AND OD.POTYPE IN (1) ";
                    lcQuerystring += " AND nvl(OD.DEFAULTERFLAG,0)=0 AND SM.ISIN=OD.ISIN AND SM.SAUDA_DATE=OD.SAUDA_DATE ";
                    lcQuerystring += "  AND TM.FIRMNUMBER=OD.FIRMNUMBER AND SM.FIRMNUMBER=OD.FIRMNUMBER ";
                    lcQuerystring += "  AND OD.CLTCODE = TM.CLTCODE AND SM.SCANGROUP='PP' AND SM.ISIN = TM.ISIN";
                    lcQuerystring += "  AND D.CLTCODE = OD.CLTCODE  AND D.SRNO = 1";
                    lcQuerystring += "  AND CL.FIRMNUMBER=OD.FIRMNUMBER AND CL.CLTCODE=OD.CLTCODE ";
                    // Unlike selection 1, only NSECM rows are read, whatever the pledgee id
                    // prefix.
                    lcQuerystring += "  AND CL.CLTCODE=NVL(TM1.CLTCODE,CL.CLTCODE) AND TM1.FIRMNUMBER=OD.FIRMNUMBER  AND OD.DPTRANEXCHANGE IN('NSECM') ";
                    lcQuerystring += "  and nvl(TM1.BROKERCONTRACTQTY,0)= DECODE(NVL(OD.POTYPE,0),1,0,round(OD.QTYTOBEPLEDGED,0)) and MD.HORIZONTAL=1 ";
                    lcQuerystring += " AND MD.DPTYPE = OD.DPTYPE AND NVL(OD.DEFAULTERFLAG,0) =0 and OD.QTYTOBEPLEDGED>0 ";
                    lcQuerystring = lcQuerystring + " AND OD.FIRMNUMBER ='" + Convert.ToString(loVelmera.gcFirmnumber).Replace("'", "''") + "'";
                    lcQuerystring = lcQuerystring + " AND TRF.POADATE = '" + tdPoadate.ToString("dd/MMM/yyyy") + "' ";
                    // NVL keeps obligation rows whose pledgee id is null or equal to
                    // tcPledgeedpid, so a row tied to another pledgee drops out. The next line
                    // applies the same rule to the pledgee code.
                    lcQuerystring = lcQuerystring + " AND NVL(OD.PLEDGEEDPID,'" + tcPledgeedpid.Replace("'", "''") + "') ='" + tcPledgeedpid.Replace("'", "''") + "'";
                    lcQuerystring = lcQuerystring + " AND NVL(OD.PLEDGEEDPCODE,'" + tcPledgeedpcode.Replace("'", "''") + "') ='" + tcPledgeedpcode.Replace("'", "''") + "'";
                    lcQuerystring = lcQuerystring + " " + lcHo + " " + lcClientfilter + " ";
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcQuerystring = lcQuerystring + " AND (OD.CLTCODE ='" + tcClientfilter.Replace("'", "''").Replace(",", "' OR OD.CLTCODE ='") + "')";
                    }
                    if (!string.IsNullOrEmpty(tcScripfilter))
                    {
                        lcQuerystring = lcQuerystring + " AND (OD.SCRIP_CD ='" + tcScripfilter.Replace("'", "''").Replace(",", "' OR OD.SCRIP_CD ='") + "')";
                    }
                    lcQuerystring += " ORDER BY CLTCODE ";

                }

                // The new adapter replaces the one used for the count query on
                // loVelmera.moDataadapter.
                loVelmera.moDataadapter = new OracleDataAdapter(lcQuerystring, loVelmera.gcConn);
                fetched = loVelmera.moDataadapter.Fill(loDatatable);


                // An empty result is reported as null with a hint message, not as an empty table.
                if (loDatatable.Rows.Count == 0)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    loVelmera.gcErrormessage = "No Record To Process OR Check If Client Bank Is Added OR The Trademst and tradetmpmst not matching for cltcode";
                    return null;
                }


                // On success gcErrormessage holds the row count, so callers reading it get text
                // even when nothing failed.
                loVelmera.gcErrormessage = "Total no of rows are:" + loDatatable.Rows.Count.ToString();

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return loDatatable;
              


            }
        

            catch (Exception loError)
            {
                int lnErrorLine = 0;
                // A line number is read only when the stack trace mentions MarginPledgeApp after
                // its first character; the '.' in the pattern matches any character. The number
                // comes from the first "line N" anywhere in the trace, and lnErrorLine stays 0
                // when the pattern is absent.
                if (Regex.IsMatch(loError.StackTrace, "in MarginPledgeApp" + "."))
                {
                    if (Regex.Match(loError.StackTrace, "in MarginPledgeApp" + ".").Index > 0)
                    {
                        lnErrorLine = Convert.ToInt32(Regex.Match(loError.StackTrace, @"line (\d+)").Groups[1].Value);
                    }
                }
                // The message names this method through reflection and adds the parsed line
                // number.
                loVelmera.gcErrormessage = "Error: " + loError.Message + Environment.NewLine + "Function: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line# : " + lnErrorLine ;
                // The last SQL text assigned is logged with the error: the count query, a stkbal
                // update, or the main query, depending on how far the method got.
                loVelmera.WriteToErrorLog("POATOMARGINPLEDGE", loError.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcQuerystring);

                // The connection is closed here, as on every other exit after the open check.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
        }
    }
}
