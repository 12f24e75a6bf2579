/*
 * Builds and runs one Oracle query that counts accounts grouped by year and status, with
 * branch-based and missing-PAN filters, and returns the result as a DataTable. The caller must
 * already have opened loVelmera.gcConn. The method reports its outcome through
 * loVelmera.gcErrormessage and closes the connection on every exit after that first check.
 * SqlLiteral doubles the quotes in each text value spliced into the SQL.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using Velmera;

using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {

        /// <summary>
        /// Returns null on any failure, with the reason left in gcErrormessage. The checks run in
        /// order: connection open, process bitness, then date order. Only then is the SQL
        /// assembled. Because the connection is closed before returning, it must be reopened before
        /// the next call.
        /// </summary>
        public DataTable MissingPan(DateTime tdStartdate, DateTime tdEnddate, int tnDatasessionid, string tcBackend, string tcMainstring, ldclasslibrary loVelmera, int tnMissingpan)
        {

            string lcQrystring = string.Empty;
            try
            {
                // Nothing has been opened here, so this early return leaves the connection
                // untouched.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection Not Open";
                    return null;
                }

                // A 32-bit OS skips this check entirely; only a 32-bit process on a 64-bit OS is
                // rejected.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "Please Use the x64 Build";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                DataTable foDset = new DataTable();

                // Equal start and end dates pass, giving a one-day range.
                if (tdStartdate > tdEnddate)
                {
                    loVelmera.gcErrormessage = "Start Date Can Not Be greater Than End Date";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // For branch restriction

                string grstrlist = string.Empty;

                // Only ids starting with "A", other than "A000", get a restriction; all other ids
                // leave grstrlist empty. An empty gcBranchid makes Substring throw, and a null one
                // throws on the call, so either ends in the catch block and a null return.
                if (loVelmera.gcBranchid.Substring(0, 1) == "A")
                {
                    if (loVelmera.gcBranchid != "A000")
                    {

                        // The closing parenthesis is added at the first blank entry or after the
                        // last entry. For {"A01","A02",""} or {"A01","A02"} the result is
                        // " and ( c.SUBSBRCD = 'A01' or  c.SUBSBRCD = 'A02')".
                        if (loVelmera.gnSubho == 1)
                        {
                            { int round = 0; grstrlist = " and ("; for (round = 0; round <= loVelmera.gaSubbranchho.Length - 1; round++) { grstrlist = grstrlist + " c.SUBSBRCD = '" + SqlLiteral(loVelmera.gaSubbranchho[round]) + "'";  if (round + 1 <= loVelmera.gaSubbranchho.Length - 1)  {      if (loVelmera.gaSubbranchho[round + 1].Trim() != string.Empty)      {      grstrlist += " or ";     }      else      {      grstrlist += ")"; break;     }  } else { grstrlist += ")"; }} }

                            // A second AND group is added on gaSubbranchcode. Its column comes
                            // from the first set flag in this order: Family, SubFamily, Dealer,
                            // CurDealer, Teamleader, Introducer. When only the Relationship flag
                            // is set, no branch matches and c.Subbrcd is used.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                { int round = 0; grstrlist += " and ("; for (round = 0; round <= loVelmera.gaSubbranchcode.Length - 1; round++) { 
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                    grstrlist = grstrlist + " c.Famlbrcd = '" + SqlLiteral(loVelmera.gaSubbranchcode[round]) + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                    grstrlist = grstrlist + " c.Subfmlbrcd = '" + SqlLiteral(loVelmera.gaSubbranchcode[round]) + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                    grstrlist = grstrlist + " c.Dealerbrcd = '" + SqlLiteral(loVelmera.gaSubbranchcode[round]) + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                    grstrlist = grstrlist + " c.CurDealerbrcd = '" + SqlLiteral(loVelmera.gaSubbranchcode[round]) + "'";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                    grstrlist = grstrlist + " c.Tlbrcd = '" + SqlLiteral(loVelmera.gaSubbranchcode[round]) + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                    grstrlist = grstrlist + " c.Introbrcd = '" + SqlLiteral(loVelmera.gaSubbranchcode[round]) + "'";
                                    }
                                    else {
                                    grstrlist = grstrlist + " c.Subbrcd = '" + SqlLiteral(loVelmera.gaSubbranchcode[round]) + "'";
                                    }
                                    // This loop closes its group with the same blank-entry rule as
                                    // the SUBSBRCD list above.
                                    if (round + 1 <= loVelmera.gaSubbranchcode.Length - 1)  {      if (loVelmera.gaSubbranchcode[round + 1].Trim() != string.Empty)      {      grstrlist += " or ";     }      else      {      grstrlist += ")"; break;     }  } else { grstrlist += ")"; }} }
                            }

                        }
                        else
                        {
                            // When gnSubho is not 1, the restriction is a single equality on
                            // gcBranchcode.
                            grstrlist = " and c.SUBSBRCD = '" + SqlLiteral(loVelmera.gcBranchcode) + "'";
                        }
                    }

                }

                // This stays empty, so appending it to the WHERE clause adds nothing.
                String lsSaletypefilter;
                lsSaletypefilter = "";

                // The outer select counts rows of the derived table opened by "from (" here. The
                // table is closed at the " )" appended after the second branch.
                lcQrystring += "select distinct CURYR,CURRENTSTATUS,COUNT(*) as LS from (Select I.IMPNAME as IMPORTERNAME,F.FIRMNAME as DEALERNAME,I.ADDR1 || I.ADDR2 || I.ADDR3 || I.ADDR4 || I.ADDR5 || I.ADDR6 AS IMPADDRESS,";
                lcQrystring += " B.BRNAME as BRANCHNAME,B.Addr1 || B.Addr2 || B.Addr3 || B.Addr4 || B.Addr5 || B.Addr6  AS BRANCHADDRESS,IMPALTNAME as IMPORTERALTNAME,";
                // The dates are echoed as text columns in the same dd/MM/yyyy pattern that to_date
                // parses below.
                lcQrystring += " '" + tdStartdate.ToString("dd/MM/yyyy") + "' as STARTDATE,'" + tdEnddate.ToString("dd/MM/yyyy") + "' as ENDDATE,";
                // The filter text is echoed as a string literal, so its quotes are doubled again.
                // For example, "c.SUBSBRCD = 'A01'" becomes "c.SUBSBRCD = ''A01''".
                lcQrystring += " '" + SqlLiteral(grstrlist) + "' as GROUPFILTER,'' AS CURRENTSTATUS,";
                lcQrystring += " '" + SqlLiteral(loVelmera.gcFirmnumber) + "' as DBACODE,l.PERSONID as CUSTOMERID,c.SUBSBRCD  || '-' || B.BRNAME as BRANCH,";
                lcQrystring += " to_char(E.CREATEDT,'YYYY') as CURYR,c.OPENDAT,c.CONTNO,'' as PANNO,null AS SVROPENDT,";
                lcQrystring += " '" + SqlLiteral(loVelmera.gcFirmnumber) + "' as DATABASEFNNAME,0 as PENDINGDAYS,";
                lcQrystring += " '' as EVALUATION,l.HOADDR1 || l.HOADDR2 || l.HOADDR3 || l.HOADDR4 || l.HOADDR5 || l.HOADDR6 AS CUSTOMERADDRESS,";
                lcQrystring += " l.NAME as CUSTOMERNAME,l.WPADDR1 || l.WPADDR2 || l.WPADDR3 || l.WPADDR4 || l.WPADDR5 || l.WPADDR6 AS SPONSORADDRESS,";
                // This scalar subquery yields null when no Tagenci row matches the dealer's
                // FRANCODE with type 'FR'.
                lcQrystring += " (Select lf.fname From Tagenci lf where lf.mkey = F.FRANCODE And LF.TTYPE='FR') AS SPONSORNAME,0 as COLOR,c.LSTYPE,0 as NOOFPANRAISES ";
                lcQrystring += " from financialmst c,TGLMST l,agmmst F,IMPORTERMST I,branch b";
                // The Oracle (+) keeps financialmst rows that lack a TGLMST match. Substr(x,2,3)
                // takes characters 2 to 4, so a SUBSBRCD of 'A123' joins BRCODE '123'.
                lcQrystring += " where c.respcd = l.custno(+) AND c.FIRMNUMBER = I.FIRMNUMBER And  Substr(c.Subsbrcd,2,3)=B.BRCODE and c.openmode in ('B','L')";
                // The BETWEEN range includes both end dates. grstrlist is applied only to this
                // first branch.
                lcQrystring += " AND (c.OPENDAT BETWEEN to_date('" + tdStartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') and to_date('" + tdEnddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY'))" + lsSaletypefilter + grstrlist;

                lcQrystring += " UNION ALL Select distinct I.IMPNAME as IMPORTERNAME,F.FIRMNAME as DEALERNAME,I.ADDR1 || I.ADDR2 || I.ADDR3 || I.ADDR4 || I.ADDR5 || I.ADDR6 AS IMPADDRESS,";
                lcQrystring += " case when fd.FIRMNAME is not null then 'SELF AS CURDEALER'";
                lcQrystring += " else 'NOT UNDER ME/TL/INTRO/REL'";
                lcQrystring += " end";
                lcQrystring += " AS BRANCHNAME,";
                lcQrystring += " case when fd.FIRMNAME is not null then 'SY'";
                lcQrystring += " else ''";
                lcQrystring += " end";
                lcQrystring += " AS BRANCHADDRESS, IMPALTNAME as IMPORTERALTNAME,";
                lcQrystring += " '" + tdStartdate.ToString("dd/MM/yyyy") + "' as STARTDATE,'" + tdEnddate.ToString("dd/MM/yyyy") + "' as ENDDATE,";
                lcQrystring += " '" + SqlLiteral(grstrlist) + "' as GROUPFILTER,'' AS CURRENTSTATUS,";
                // When the subscribing branch differs from characters 2 to 4 of OPENBRCD, both
                // codes are shown separated by a space. Otherwise the subscribing branch is shown
                // alone.
                lcQrystring += " '" + SqlLiteral(loVelmera.gcFirmnumber) + "' as DBACODE,l.PERSONID as CUSTOMERID,    Case When (c.SUBSBRCD <> Substr(c.OPENBRCD,2,3)) then c.SUBSBRCD || ' ' || Substr(c.OPENBRCD,2,3) else c.SUBSBRCD end as BRANCH,";
                lcQrystring += " to_char(E.CREATEDT,'YYYY') as CURYR,c.OPENDAT,c.CONTNO,'' as PANNO,null AS SVROPENDT,";
                lcQrystring += " '" + SqlLiteral(loVelmera.gcFirmnumber) + "' as DATABASEFNNAME,0 as PENDINGDAYS,";
                lcQrystring += " '' as EVALUATION,l.HOADDR1 || l.HOADDR2 || l.HOADDR3 || l.HOADDR4 || l.HOADDR5 || l.HOADDR6 AS CUSTOMERADDRESS,";
                lcQrystring += " l.NAME as CUSTOMERNAME,l.WPADDR1 || l.WPADDR2 || l.WPADDR3 || l.WPADDR4 || l.WPADDR5 || l.WPADDR6 AS SPONSORADDRESS,";
                lcQrystring += " (Select lf.fname From Tagenci lf where lf.mkey = F.FRANCODE And LF.TTYPE='FR') AS SPONSORNAME,0 as COLOR,c.LSTYPE,0 as NOOFPANRAISES ";
                lcQrystring += " from financialmst c,TGLMST l,agmmst F,IMPORTERMST I,branch b,agmmst fd";
                // This branch joins branch on OPENBRCD instead of SUBSBRCD. Because fd is
                // inner-joined on CURfranCD, the FIRMNAME test above picks between the two labels.
                lcQrystring += " where (c.respcd = l.custno(+) AND c.FIRMNUMBER = I.FIRMNUMBER And  Substr(c.OPENBRCD,2,3)=B.BRCODE  and c.CURfranCD = fd.FRANCODE) ";
                lcQrystring += " and c.openmode in ('B','L') ";
                // The missing-PAN condition lands only in the second branch. It keeps rows with
                // either PANUM or PANDATE null, and any tnMissingpan other than 1 adds nothing.
                if (tnMissingpan == 1)
                {
                    lcQrystring += " and ((c.PANUM IS NULL) OR (c.PANDATE IS NULL))";
                }
                lcQrystring += " )";
                // CURRENTSTATUS is '' in both branches, so the groups effectively split by the
                // other listed columns. Each LS value is the count of rows in its group.
                lcQrystring += " GROUP BY BranchName, BRANCHADDRESS, IMPORTERALTNAME, BRANCH, IMPORTERNAME, CurYR, DEALERNAME, IMPADDRESS, CURRENTSTATUS, GROUPFILTER, SPONSORNAME, CUSTOMERID, IMPADDRESS, CUSTOMERADDRESS,CUSTOMERNAME, SPONSORADDRESS, COLOR, LSTYPE";
                // The adapter is stored on the shared loVelmera object and replaces whatever
                // adapter an earlier call left there.
                loVelmera.moDataadapter = new OracleDataAdapter(lcQrystring, loVelmera.gcConn);

                loVelmera.moDataadapter.Fill(foDset);

                // There is no space before the number, so 12 result rows give "Missing Pans
                // are12". The number counts grouped rows, not accounts.
                loVelmera.gcErrormessage = "Missing Pans are" + foDset.Rows.Count.ToString();

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return foDset;
            }
            catch (Exception ex)
            {
                string paramlist = string.Empty;
                // When the stack trace contains "paramlist" past its first character, the text
                // from six characters after the match onward is kept for the message.
                if (Regex.IsMatch(ex.StackTrace, "paramlist"))
                {
                    if (Regex.Match(ex.StackTrace, "paramlist").Index > 0)
                    {
                        paramlist = ex.StackTrace.Substring(Regex.Match(ex.StackTrace, "paramlist").Index + 6);
                    }
                }

                loVelmera.gcErrormessage = "Error is: " + ex.Message + Environment.NewLine + "In Procedure -" + MethodBase.GetCurrentMethod().Name + ". At -" + paramlist;
                // The query text built so far is passed along, so the log records the SQL that was
                // running when the failure happened.
                loVelmera.WriteToErrorLog("btnCombine_Click", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "'", lcQrystring);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return null;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside an Oracle string literal, turning
        /// O'Neil into O''Neil. A null input stays null, and C# concatenation treats it as an empty
        /// string.
        /// </summary>
        private static string SqlLiteral(string tcValue)
        {
            if (tcValue == null)
            {
                return null;
            }
            return tcValue.Replace("'", "''");
        }

    }
}
