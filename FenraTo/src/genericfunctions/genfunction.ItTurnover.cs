/*
 * Builds and runs an Oracle query that totals treatment prices per product for one firm and a
 * receipt-date range, and returns the rows as a DataTable. The product data is drawn from up to
 * five numbered pack slots of each USER_EXPORTWEB2 row, joined to customer invoices. The method
 * first checks process bitness and that the caller's connection is open. It then turns the branch
 * settings held on the Velmera object into an SQL fragment plus bound parameters, and splices that
 * fragment into each of five UNION ALL sub-selects. Results, status text and error text all pass
 * back through the Velmera object: gcErrormessage carries a row count or an error, moDataadapter
 * is replaced once execution is reached, and gcConn is closed before every return that finds it
 * open, so callers must reopen it before each call.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns null on every failure, with the reason left in loVelmera.gcErrormessage.
        /// tdStartdate and tdEnddate reach the SQL only as MM/dd/yyyy text, so their time of day is
        /// dropped before to_date compares them with a.rcptdate.
        /// </summary>
        public DataTable ItTurnover(DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, Velmera.ldclasslibrary loVelmera)
        {
            string lzQuery = string.Empty;
            DataTable lotable;
            // lnErrNoPart is the index of both branch-list loops, so it also numbers their bind
            // names; lnErrNo receives the line number parsed in the catch block.
            string lzBranchcond; int lnErrNoPart,lnErrNo;
            // Parameters collect here in the order the fragments are built; the firm code is added
            // separately when the command is created.
            List<OracleParameter> loParams = new List<OracleParameter>();
            try
            {
                // Only a 32-bit process on a 64-bit OS is rejected; on a 32-bit OS no check is
                // made, and the switch has no case for true, so a 64-bit process simply continues.
                if(Environment.Is64BitOperatingSystem)
                {
                    switch (Environment.Is64BitProcess)
                    {
                        case false:
                            loVelmera.gcErrormessage = "Configuration mismatch. If machine is 64-bit OS then Application must be 64-bit.";
                            // Closing here keeps the pattern that an open connection is closed on
                            // every exit from this method.
                            if(loVelmera.gcConn.State == ConnectionState.Open) {loVelmera.gcConn.Close();}
                            return null;
                    }
                }
                // The connection is never opened here, so a closed gcConn, including one closed by
                // a previous call of this method, ends the call with this message.
                if(loVelmera.gcConn.State != ConnectionState.Open) {loVelmera.gcErrormessage = "Erreur de connexion à la base de données."; return null;}
                lotable = new DataTable();
                lzBranchcond = string.Empty;
                // Substring(0,1) throws for an empty gcBranchid, and a null one throws too; either
                // lands in the catch block and the call returns null. Ids not starting with N, and
                // N1 itself, leave lzBranchcond empty, so the query then covers every branch of
                // the firm.
                if(loVelmera.gcBranchid.Substring(0,1) == "N")
                {
                    if(loVelmera.gcBranchid != "N1")
                    {
                        // gnSubho equal to 1 filters on a list of head-office codes, optionally
                        // narrowed by a second list; any other value filters on the single
                        // gcBranchcode.
                        switch (loVelmera.gnSubho)
                        {
                            case 1:
                                lnErrNoPart = 0;
                                lzBranchcond = " AND (u2.zbranchho IN( ";
                                lnErrNoPart = 0; //For Branchho
                                // With gaSubbranchho = {"A", "B", ""} the loop yields " AND
                                // (u2.zbranchho IN( :bho0) OR u2.zbranchho IN(:bho1) )" and binds
                                // bho0 = "A", bho1 = "B". A blank entry ends the list, so entries
                                // after it are ignored. The closing " )" is appended after the loop.
                                for (lnErrNoPart = 0; lnErrNoPart <= loVelmera.gaSubbranchho.Length - 1; lnErrNoPart++)
                                {
                                    lzBranchcond = lzBranchcond + ":bho" + lnErrNoPart + ")";
                                    // A null entry is bound as DBNull, which an IN test never
                                    // matches. The first entry is always bound even when blank,
                                    // because the blank check looks only at the following entry.
                                    loParams.Add(new OracleParameter("bho" + lnErrNoPart, (object)loVelmera.gaSubbranchho[lnErrNoPart] ?? DBNull.Value));
                                    if (lnErrNoPart + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchho[lnErrNoPart + 1].Trim() != String.Empty)
                                        {
                                            lzBranchcond += " OR u2.zbranchho IN(";
                                        }
                                        else { break; }
                                    }
                                }
                                // The closing " )" ends the group opened with " AND (", so the OR
                                // terms stay grouped and are ANDed with the rest of the WHERE
                                // clause.
                                lzBranchcond += " )";

                                // Any of these seven flags set to 1 adds a second AND group over
                                // gaSubbranchcode. It tests the same u2.zbranchho column as the
                                // head-office group, so a row must match a value from both lists.
                                if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1
                                    || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                                {
                                    lnErrNoPart = 0;
                                    lzBranchcond += " AND (u2.zbranchho IN( ";
                                    for (lnErrNoPart = 0; lnErrNoPart <= loVelmera.gaSubbranchcode.Length - 1; lnErrNoPart++)
                                    {
                                        string lzSourcecode;
                                        // When several flags are 1 the first true test below wins,
                                        // in the order family, sub-family, dealer, current dealer,
                                        // team leader, introducer. For example gnDealerfilter = 1
                                        // with gnTeamleaderfilter = 1 gives DR. This order differs
                                        // from the order of the flags in the outer test.
                                        if(loVelmera.gnFamilyfilter == 1)
                                        {
                                            lzSourcecode = "CF" + loVelmera.gaSubbranchcode[lnErrNoPart];
                                        }
                                        else if(loVelmera.gnSubFamilyfilter == 1)
                                        {
                                            lzSourcecode = "SF" + loVelmera.gaSubbranchcode[lnErrNoPart];
                                        }
                                        else if (loVelmera.gnDealerfilter == 1)
                                        {
                                            lzSourcecode = "DR" + loVelmera.gaSubbranchcode[lnErrNoPart];
                                        }
                                        else if (loVelmera.gnCurDealerfilter == 1)
                                        {
                                            lzSourcecode = "DC" + loVelmera.gaSubbranchcode[lnErrNoPart];
                                        }
                                        else if (loVelmera.gnTeamleaderfilter == 1)
                                        {
                                            lzSourcecode = "TL" + loVelmera.gaSubbranchcode[lnErrNoPart];
                                        }
                                        else if (loVelmera.gnIntroducerfilter == 1)
                                        {
                                            lzSourcecode = "RI" + loVelmera.gaSubbranchcode[lnErrNoPart];
                                        }
                                        else {
                                            // Reached only through gnRelationshipfilter, because
                                            // the outer test needs at least one flag at 1 and the
                                            // six tests above have ruled out all the others.
                                            lzSourcecode = "RF" + loVelmera.gaSubbranchcode[lnErrNoPart];
                                        }
                                        // With gnDealerfilter = 1 and gaSubbranchcode = {"07",
                                        // "12"} this loop yields " AND (u2.zbranchho IN( :cs0) OR
                                        // u2.zbranchho IN(:cs1) )" and binds cs0 = "DR07" and cs1
                                        // = "DR12". The cs and bho prefixes keep these names apart
                                        // from the first group's.
                                        lzBranchcond = lzBranchcond + ":cs" + lnErrNoPart + ")";
                                        // The bound value is never null, since concatenating a
                                        // null code with the prefix gives the prefix alone.
                                        loParams.Add(new OracleParameter("cs" + lnErrNoPart, lzSourcecode));
                                        if(lnErrNoPart + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                        {
                                            if (loVelmera.gaSubbranchcode[lnErrNoPart + 1].Trim() != String.Empty)
                                            {
                                                lzBranchcond += " OR u2.zbranchho IN(";
                                            }
                                            else { break; }
                                        }
                                    }
                                    lzBranchcond += " )";
                                }
                                break;
                            default:
                                // Any gnSubho other than 1 restricts the rows to one branch. A
                                // null gcBranchcode is bound as DBNull, and an equality test with
                                // NULL matches no row.
                                lzBranchcond = " AND u2.zbranchho = :branchcode";
                                loParams.Add(new OracleParameter("branchcode", (object)loVelmera.gcBranchcode ?? DBNull.Value));
                                break;
                        }
                    }
                }

                // Article
                #region Article

                lzQuery = string.Empty;
                // Both dates are bound as invariant-culture text, so the separator is always "/"
                // and matches the 'MM/dd/yyyy' mask passed to to_date in the SQL.
                loParams.Add(new OracleParameter("startdate", tdStartdate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture)));
                loParams.Add(new OracleParameter("enddate", tdEnddate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture)));
                // Both branches build the same five sub-selects. They differ only in spacing, in
                // the letter case of a table prefix and in parentheses around terms joined by AND.
                if (tnAngleselection == 2)
                {
                    // The outer select sums totalilliprice over the five sub-selects below. The
                    // grouping also includes effectdate, which is not selected, so the result
                    // holds one row per product per receipt date.
                    lzQuery = lzQuery + "SELECT packno, prodtypecode, prodtypedesc, prodgroupcode, prodgroupdesc, prodcode, modelabbreviation, brand, agent, firmcode, sum(totalilliprice) AS treatment FROM (";
                    // Each sub-select reads one numbered pack slot and renames its columns to
                    // shared aliases, so UNION ALL can stack the five slots. DISTINCT merges rows
                    // identical in every selected column, so two allotments with the same price
                    // for the same product on the same date count once.
                    lzQuery = lzQuery + "SELECT DISTINCT pack1no AS packno, packprodtype1 AS prodtypecode, packprodtype1desc AS prodtypedesc, pack1prodgroupcode AS prodgroupcode, pack1prodgroupdesc AS prodgroupdesc, ";
                    lzQuery = lzQuery + "USER_EXPORTWEB2.pack1prodcode AS prodcode, USER_EXPORTWEB2.pack1prodabbreviation AS modelabbreviation, USER_EXPORTWEB2.pack1brandcode AS brand, USER_EXPORTWEB2.pack1brandcode AS agent, ";
                    lzQuery = lzQuery + "a.firmcode, g.illiunthtprice AS totalilliprice, a.rcptdate AS effectdate ";
                    // The tables are joined in the WHERE clause with comma syntax, so every join
                    // predicate below must stay; dropping one turns that pair of tables into a
                    // cross product.
                    lzQuery = lzQuery + "FROM vwfaccustinvoice a, vwfaccusttreatmentallot g, vwqcprodpack p, hsfaccstaffstatus u1, hsfaccstaff u2, USER_EXPORTWEB2 ";
                    // The invoice and the export row are both tied to the same staff status u1. u1
                    // in turn leads to the staff row u2, whose zbranchho the branch fragment
                    // tests.
                    lzQuery = lzQuery + "WHERE(a.backoffstaffstatuscode = u1.staffstatuscode) AND(u1.staffcode = u2.staffcode) ";
                    lzQuery = lzQuery + "AND  (USER_EXPORTWEB2.pack1prodcode = p.firmprodcode AND USER_EXPORTWEB2.pack1codprice = p.firmprodcodprice)";
                    lzQuery = lzQuery + "AND  (USER_EXPORTWEB2.incashstaffstatuscode = u1.staffstatuscode) ";
                    // Some fragments end at ")" with no trailing space and the next begins with
                    // "AND"; Oracle accepts ")AND", but a fragment ending in a word would run into
                    // the next one.
                    lzQuery = lzQuery + "AND  (a.custinvnumber = g.custinvnumber AND a.firmcode = g.firmcode)";
                    lzQuery = lzQuery + "AND  (a.firmcode = :firmcode) ";
                    // Here and in the pack3 and pack5 sub-selects the branch fragment is rewritten
                    // to test a.staffbranchcode on the invoice. The pack2 and pack4 sub-selects
                    // use it unchanged and test u2.zbranchho. Replace changes every occurrence, so
                    // both groups are rewritten when the second exists.
                    lzQuery = lzQuery + lzBranchcond.Replace("u2.zbranchho","a.staffbranchcode");
                    lzQuery = lzQuery + " AND(a.rcptdate BETWEEN to_date(:startdate, 'MM/dd/yyyy') AND to_date(:enddate, 'MM/dd/yyyy')) ";
                    lzQuery = lzQuery + " UNION ALL ";
                    lzQuery = lzQuery + "SELECT DISTINCT pack2no AS packno, packprodtype2 AS prodtypecode, packprodtype2desc AS prodtypedesc, pack2prodgroupcode AS prodgroupcode, pack2prodgroupdesc AS prodgroupdesc, ";
                    lzQuery = lzQuery + "USER_EXPORTWEB2.pack2prodcode AS prodcode, USER_EXPORTWEB2.pack2prodabbreviation AS modelabbreviation, USER_EXPORTWEB2.pack2brandcode AS brand, USER_EXPORTWEB2.pack2brandcode AS agent, ";
                    lzQuery = lzQuery + "a.firmcode, g.illiunthtprice AS totalilliprice, a.rcptdate AS effectdate ";
                    lzQuery = lzQuery + "FROM vwfaccustinvoice a, vwfaccusttreatmentallot g, vwqcprodpack p, hsfaccstaffstatus u1, hsfaccstaff u2, USER_EXPORTWEB2 ";
                    lzQuery = lzQuery + "WHERE(a.backoffstaffstatuscode = u1.staffstatuscode) AND(u1.staffcode = u2.staffcode) ";
                    // Slot 2 counts only when its product differs from slot 1's, and slots 3 to 5
                    // repeat the test against every earlier slot. A product repeated across slots
                    // of one export row is thus taken once, from its first slot.
                    lzQuery = lzQuery + "AND((USER_EXPORTWEB2.pack2prodcode = p.firmprodcode) AND (USER_EXPORTWEB2.pack2codprice = p.firmprodcodprice) AND (USER_EXPORTWEB2.pack1prodcode <> USER_EXPORTWEB2.pack2prodcode)) ";
                    lzQuery = lzQuery + "AND(USER_EXPORTWEB2.incashstaffstatuscode = u1.staffstatuscode)  ";
                    lzQuery = lzQuery + "AND((a.custinvnumber = g.custinvnumber) AND (a.firmcode = g.firmcode)) ";
                    lzQuery = lzQuery + "AND(a.firmcode = :firmcode) ";
                    lzQuery = lzQuery + lzBranchcond;
                    // Slots 2, 3 and 4 write the dates into the SQL text instead of using
                    // :startdate and :enddate, so those values also appear literally in the query
                    // text passed to the error log.
                    lzQuery = lzQuery + " AND(a.rcptdate BETWEEN to_date('" + tdStartdate.ToString("MM/dd/yyyy") + "', 'MM/dd/yyyy') AND to_date('" + tdEnddate.ToString("MM/dd/yyyy") + "', 'MM/dd/yyyy')) ";
                    lzQuery = lzQuery + " UNION ALL ";
                    lzQuery = lzQuery + "SELECT DISTINCT pack3no AS packno, packprodtype3 AS prodtypecode, packprodtype3desc AS prodtypedesc, pack3prodgroupcode AS prodgroupcode, pack3prodgroupdesc AS prodgroupdesc, ";
                    lzQuery = lzQuery + "USER_EXPORTWEB2.pack3prodcode AS prodcode, ";
                    lzQuery = lzQuery + "usER_EXPORTWEB2.pack3prodabbreviation AS modelabbreviation, USER_EXPORTWEB2.pack3brandcode AS brand, USER_EXPORTWEB2.pack3brandcode AS agent, ";
                    lzQuery = lzQuery + "a.firmcode, g.illiunthtprice AS totalilliprice, a.rcptdate AS effectdate ";
                    lzQuery = lzQuery + "FROM vwfaccustinvoice a, vwfaccusttreatmentallot g, vwqcprodpack p, hsfaccstaffstatus u1, hsfaccstaff u2, USER_EXPORTWEB2 ";
                    lzQuery = lzQuery + "WHERE(a.backoffstaffstatuscode = u1.staffstatuscode) AND (u1.staffcode = u2.staffcode) ";
                    lzQuery = lzQuery + "AND ((USER_EXPORTWEB2.pack3prodcode = p.firmprodcode) AND  (USER_EXPORTWEB2.pack3codprice = p.firmprodcodprice) AND  (USER_EXPORTWEB2.pack1prodcode <> USER_EXPORTWEB2.pack3prodcode)  AND (USER_EXPORTWEB2.pack2prodcode <> USER_EXPORTWEB2.pack3prodcode)) ";
                    lzQuery = lzQuery + "AND (USER_EXPORTWEB2.incashstaffstatuscode = u1.staffstatuscode) ";
                    lzQuery = lzQuery + "AND ((a.custinvnumber = g.custinvnumber) AND  (a.firmcode = g.firmcode))";
                    lzQuery = lzQuery + "AND (a.firmcode = :firmcode) ";
                    lzQuery = lzQuery + lzBranchcond.Replace("u2.zbranchho", "a.staffbranchcode");
                    lzQuery = lzQuery + " AND  (a.rcptdate BETWEEN to_date('" + tdStartdate.ToString("MM/dd/yyyy") + "','MM/dd/yyyy') AND to_date('" + tdEnddate.ToString("MM/dd/yyyy") + "','MM/dd/yyyy'))";
                    lzQuery = lzQuery + " UNION ALL ";
                    lzQuery = lzQuery + "SELECT DISTINCT pack4no AS packno, packprodtype4 AS prodtypecode, packprodtype4desc AS prodtypedesc, pack4prodgroupcode AS prodgroupcode, pack4prodgroupdesc AS prodgroupdesc, ";
                    lzQuery = lzQuery + "usER_EXPORTWEB2.pack4prodcode AS prodcode,USER_EXPORTWEB2.pack4prodabbreviation AS modelabbreviation, USER_EXPORTWEB2.pack4brandcode AS brand, USER_EXPORTWEB2.pack4brandcode AS agent, ";
                    lzQuery = lzQuery + "a.firmcode, g.illiunthtprice AS totalilliprice, a.rcptdate AS effectdate ";
                    lzQuery = lzQuery + "FROM vwfaccustinvoice a, vwfaccusttreatmentallot g, vwqcprodpack p, hsfaccstaffstatus u1, hsfaccstaff u2, USER_EXPORTWEB2 ";
                    lzQuery = lzQuery + "WHERE(a.backoffstaffstatuscode = u1.staffstatuscode) AND(u1.staffcode = u2.staffcode) ";
                    lzQuery = lzQuery + "AND  ((USER_EXPORTWEB2.pack4prodcode = p.firmprodcode) AND (USER_EXPORTWEB2.pack4codprice = p.firmprodcodprice) AND (USER_EXPORTWEB2.pack1prodcode <> USER_EXPORTWEB2.pack4prodcode)  AND (USER_EXPORTWEB2.pack2prodcode <> USER_EXPORTWEB2.pack4prodcode) AND (USER_EXPORTWEB2.pack3prodcode <> USER_EXPORTWEB2.pack4prodcode)) ";
                    lzQuery = lzQuery + "AND (USER_EXPORTWEB2.incashstaffstatuscode = u1.staffstatuscode)  ";
                    lzQuery = lzQuery + "AND ((a.custinvnumber = g.custinvnumber) AND (a.firmcode = g.firmcode)) ";
                    lzQuery = lzQuery + "AND(a.firmcode = :firmcode) ";
                    lzQuery = lzQuery + lzBranchcond;
                    lzQuery = lzQuery + " AND (a.rcptdate BETWEEN to_date('" + tdStartdate.ToString("MM/dd/yyyy") + "', 'MM/dd/yyyy') AND to_date('" + tdEnddate.ToString("MM/dd/yyyy") + "', 'MM/dd/yyyy')) ";
                    lzQuery = lzQuery + " UNION ALL ";
                    lzQuery = lzQuery + "SELECT DISTINCT pack5no AS packno, packprodtype5 AS prodtypecode, packprodtype5desc AS prodtypedesc, pack5prodgroupcode AS prodgroupcode, pack5prodgroupdesc AS prodgroupdesc, ";
                    lzQuery = lzQuery + "USER_EXPORTWEB2.pack5prodcode AS prodcode, USER_EXPORTWEB2.pack5prodabbreviation AS modelabbreviation, USER_EXPORTWEB2.pack5brandcode AS brand, USER_EXPORTWEB2.pack5brandcode AS agent, ";
                    lzQuery = lzQuery + "a.firmcode, g.illiunthtprice AS totalilliprice, a.rcptdate AS effectdate ";
                    lzQuery = lzQuery + "FROM vwfaccustinvoice a, vwfaccusttreatmentallot g, vwqcprodpack p, hsfaccstaffstatus u1, hsfaccstaff u2, USER_EXPORTWEB2 ";
                    lzQuery = lzQuery + "WHERE(a.backoffstaffstatuscode = u1.staffstatuscode) AND(u1.staffcode = u2.staffcode) ";
                    lzQuery = lzQuery + "AND  ((USER_EXPORTWEB2.pack5prodcode = p.firmprodcode) AND  (USER_EXPORTWEB2.pack5codprice = p.firmprodcodprice) AND  (USER_EXPORTWEB2.pack1prodcode <> USER_EXPORTWEB2.pack5prodcode) AND  (USER_EXPORTWEB2.pack2prodcode <> USER_EXPORTWEB2.pack5prodcode) AND  (USER_EXPORTWEB2.pack3prodcode <> USER_EXPORTWEB2.pack5prodcode) AND  (USER_EXPORTWEB2.pack4prodcode <> USER_EXPORTWEB2.pack5prodcode))";
                    lzQuery = lzQuery + "AND  (USER_EXPORTWEB2.incashstaffstatuscode = u1.staffstatuscode) ";
                    lzQuery = lzQuery + "AND  ((a.custinvnumber = g.custinvnumber) AND  (a.firmcode = g.firmcode))";
                    lzQuery = lzQuery + "AND  (a.firmcode = :firmcode) ";
                    lzQuery = lzQuery + lzBranchcond.Replace("u2.zbranchho", "a.staffbranchcode");
                    lzQuery = lzQuery + " AND(a.rcptdate BETWEEN to_date(:startdate, 'MM/dd/yyyy') AND to_date(:enddate, 'MM/dd/yyyy')) ";
                    // The outer WHERE repeats the firm test under the same :firmcode name. ORDER
                    // BY may use effectdate because it is a grouping column, and DESC puts the
                    // latest receipt dates first.
                    lzQuery = lzQuery + ") WHERE (firmcode = :firmcode) group by packno, prodtypecode,prodtypedesc,prodgroupcode,prodgroupdesc,prodcode,modelabbreviation,brand,agent,firmcode,effectdate ORDER BY effectdate DESC"; //Article
                }
                else
                {
                    // Same union of five pack slots as the other branch, and the same outer sum,
                    // grouping and order.
                    lzQuery = lzQuery + "SELECT packno, prodtypecode, prodtypedesc, prodgroupcode, prodgroupdesc, prodcode, modelabbreviation, brand, agent, firmcode, sum(totalilliprice) AS treatment FROM (";
                    lzQuery = lzQuery + "SELECT DISTINCT pack1no AS packno, packprodtype1 AS prodtypecode, packprodtype1desc AS prodtypedesc, pack1prodgroupcode AS prodgroupcode, pack1prodgroupdesc AS  prodgroupdesc, ";
                    lzQuery = lzQuery + "USER_EXPORTWEB2.pack1prodcode AS prodcode, USER_EXPORTWEB2.pack1prodabbreviation AS modelabbreviation, USER_EXPORTWEB2.pack1brandcode AS brand, USER_EXPORTWEB2.pack1brandcode AS agent, ";
                    lzQuery = lzQuery + "a.firmcode, g.illiunthtprice AS totalilliprice, a.rcptdate AS effectdate ";
                    lzQuery = lzQuery + "FROM vwfaccustinvoice a, vwfaccusttreatmentallot g, vwqcprodpack p, hsfaccstaffstatus u1, hsfaccstaff u2, USER_EXPORTWEB2 ";
                    lzQuery = lzQuery + "WHERE(a.backoffstaffstatuscode = u1.staffstatuscode) AND(u1.staffcode = u2.staffcode) ";
                    lzQuery = lzQuery + "AND  (USER_EXPORTWEB2.pack1prodcode = p.firmprodcode) AND (USER_EXPORTWEB2.pack1codprice = p.firmprodcodprice) ";
                    lzQuery = lzQuery + "AND  (USER_EXPORTWEB2.incashstaffstatuscode = u1.staffstatuscode) ";
                    lzQuery = lzQuery + "AND  (a.custinvnumber = g.custinvnumber) AND (a.firmcode = g.firmcode)";
                    lzQuery = lzQuery + "AND  (a.firmcode = :firmcode) ";
                    lzQuery = lzQuery + lzBranchcond.Replace("u2.zbranchho", "a.staffbranchcode");
                    lzQuery = lzQuery + " AND(a.rcptdate BETWEEN to_date(:startdate, 'MM/dd/yyyy') AND to_date(:enddate, 'MM/dd/yyyy')) ";
                    lzQuery = lzQuery + " UNION ALL ";
                    lzQuery = lzQuery + "SELECT DISTINCT pack2no AS packno, packprodtype2 AS prodtypecode, packprodtype2desc AS prodtypedesc, pack2prodgroupcode AS prodgroupcode, pack2prodgroupdesc AS prodgroupdesc, ";
                    lzQuery = lzQuery + "USER_EXPORTWEB2.pack2prodcode AS prodcode, USER_EXPORTWEB2.pack2prodabbreviation AS modelabbreviation, USER_EXPORTWEB2.pack2brandcode AS brand, USER_EXPORTWEB2.pack2brandcode AS agent, ";
                    lzQuery = lzQuery + "a.firmcode, g.illiunthtprice AS totalilliprice, a.rcptdate AS effectdate ";
                    lzQuery = lzQuery + "FROM vwfaccustinvoice a, vwfaccusttreatmentallot g, vwqcprodpack p, hsfaccstaffstatus u1, hsfaccstaff u2, USER_EXPORTWEB2 ";
                    lzQuery = lzQuery + "WHERE(a.backoffstaffstatuscode = u1.staffstatuscode) AND(u1.staffcode = u2.staffcode) ";
                    lzQuery = lzQuery + "AND ((USER_EXPORTWEB2.pack2prodcode = p.firmprodcode) AND (USER_EXPORTWEB2.pack2codprice = p.firmprodcodprice) AND  (USER_EXPORTWEB2.pack1prodcode <> USER_EXPORTWEB2.pack2prodcode)) ";
                    lzQuery = lzQuery + "AND  (USER_EXPORTWEB2.incashstaffstatuscode = u1.staffstatuscode)  ";
                    lzQuery = lzQuery + "AND ((a.custinvnumber = g.custinvnumber) AND  (a.firmcode = g.firmcode))";
                    lzQuery = lzQuery + "AND  (a.firmcode = :firmcode) ";
                    lzQuery = lzQuery + lzBranchcond;
                    lzQuery = lzQuery + " AND(a.rcptdate BETWEEN to_date('" + tdStartdate.ToString("MM/dd/yyyy") + "', 'MM/dd/yyyy') AND to_date('" + tdEnddate.ToString("MM/dd/yyyy") + "', 'MM/dd/yyyy')) ";
                    lzQuery = lzQuery + " UNION ALL ";
                    lzQuery = lzQuery + "SELECT DISTINCT pack3no AS packno, packprodtype3 AS prodtypecode, packprodtype3desc AS prodtypedesc, pack3prodgroupcode AS prodgroupcode, pack3prodgroupdesc AS prodgroupdesc, ";
                    lzQuery = lzQuery + "USER_EXPORTWEB2.pack3prodcode AS prodcode, USER_EXPORTWEB2.pack3prodabbreviation AS modelabbreviation, USER_EXPORTWEB2.pack3brandcode AS brand, USER_EXPORTWEB2.pack3brandcode AS agent, ";
                    lzQuery = lzQuery + "a.firmcode, g.illiunthtprice AS totalilliprice, a.rcptdate AS effectdate ";
                    lzQuery = lzQuery + "FROM vwfaccustinvoice a, vwfaccusttreatmentallot g, vwqcprodpack p, hsfaccstaffstatus u1, hsfaccstaff u2, USER_EXPORTWEB2 ";
                    lzQuery = lzQuery + "WHERE(a.backoffstaffstatuscode = u1.staffstatuscode) AND (u1.staffcode = u2.staffcode) ";
                    lzQuery = lzQuery + "AND ((USER_EXPORTWEB2.pack3prodcode = p.firmprodcode) AND  (USER_EXPORTWEB2.pack3codprice = p.firmprodcodprice) AND  (USER_EXPORTWEB2.pack1prodcode <> USER_EXPORTWEB2.pack3prodcode)  AND (USER_EXPORTWEB2.pack2prodcode <> USER_EXPORTWEB2.pack3prodcode)) ";
                    lzQuery = lzQuery + "AND (USER_EXPORTWEB2.incashstaffstatuscode = u1.staffstatuscode) ";
                    lzQuery = lzQuery + "AND ((a.custinvnumber = g.custinvnumber) AND  (a.firmcode = g.firmcode))";
                    lzQuery = lzQuery + "AND (a.firmcode = :firmcode) ";
                    lzQuery = lzQuery + lzBranchcond.Replace("u2.zbranchho", "a.staffbranchcode");
                    lzQuery = lzQuery + " AND  (a.rcptdate BETWEEN to_date('" + tdStartdate.ToString("MM/dd/yyyy") + "','MM/dd/yyyy') AND to_date('" + tdEnddate.ToString("MM/dd/yyyy") + "','MM/dd/yyyy'))";
                    lzQuery = lzQuery + " UNION ALL ";
                    lzQuery = lzQuery + "SELECT DISTINCT pack4no AS packno, packprodtype4 AS prodtypecode, packprodtype4desc AS prodtypedesc, pack4prodgroupcode AS prodgroupcode, pack4prodgroupdesc AS prodgroupdesc, ";
                    lzQuery = lzQuery + "usER_EXPORTWEB2.pack4prodcode AS prodcode,USER_EXPORTWEB2.pack4prodabbreviation AS modelabbreviation, USER_EXPORTWEB2.pack4brandcode AS brand, USER_EXPORTWEB2.pack4brandcode AS agent, ";
                    lzQuery = lzQuery + "a.firmcode, g.illiunthtprice AS totalilliprice, a.rcptdate AS effectdate ";
                    lzQuery = lzQuery + "FROM vwfaccustinvoice a, vwfaccusttreatmentallot g, vwqcprodpack p, hsfaccstaffstatus u1, hsfaccstaff u2, USER_EXPORTWEB2 ";
                    lzQuery = lzQuery + "WHERE(a.backoffstaffstatuscode = u1.staffstatuscode) AND(u1.staffcode = u2.staffcode) ";
                    lzQuery = lzQuery + "AND  ((USER_EXPORTWEB2.pack4prodcode = p.firmprodcode) AND (USER_EXPORTWEB2.pack4codprice = p.firmprodcodprice) AND (USER_EXPORTWEB2.pack1prodcode <> USER_EXPORTWEB2.pack4prodcode)  AND (USER_EXPORTWEB2.pack2prodcode <> USER_EXPORTWEB2.pack4prodcode) AND (USER_EXPORTWEB2.pack3prodcode <> USER_EXPORTWEB2.pack4prodcode)) ";
                    lzQuery = lzQuery + "AND (USER_EXPORTWEB2.incashstaffstatuscode = u1.staffstatuscode)  ";
                    lzQuery = lzQuery + "AND ((a.custinvnumber = g.custinvnumber) AND (a.firmcode = g.firmcode)) ";
                    lzQuery = lzQuery + "AND(a.firmcode = :firmcode) ";
                    lzQuery = lzQuery + lzBranchcond;
                    lzQuery = lzQuery + " AND (a.rcptdate BETWEEN to_date('" + tdStartdate.ToString("MM/dd/yyyy") + "', 'MM/dd/yyyy') AND to_date('" + tdEnddate.ToString("MM/dd/yyyy") + "', 'MM/dd/yyyy')) ";
                    lzQuery = lzQuery + " UNION ALL ";
                    lzQuery = lzQuery + "SELECT DISTINCT pack5no AS packno, packprodtype5 AS prodtypecode, packprodtype5desc AS prodtypedesc, pack5prodgroupcode AS prodgroupcode, pack5prodgroupdesc AS prodgroupdesc, ";
                    lzQuery = lzQuery + "USER_EXPORTWEB2.pack5prodcode AS prodcode, USER_EXPORTWEB2.pack5prodabbreviation AS modelabbreviation, USER_EXPORTWEB2.pack5brandcode AS brand, USER_EXPORTWEB2.pack5brandcode AS agent, ";
                    lzQuery = lzQuery + "a.firmcode, g.illiunthtprice AS totalilliprice, a.rcptdate AS effectdate ";
                    lzQuery = lzQuery + "FROM vwfaccustinvoice a, vwfaccusttreatmentallot g, vwqcprodpack p, hsfaccstaffstatus u1, hsfaccstaff u2, USER_EXPORTWEB2 ";
                    lzQuery = lzQuery + "WHERE(a.backoffstaffstatuscode = u1.staffstatuscode) AND(u1.staffcode = u2.staffcode) ";
                    lzQuery = lzQuery + "AND  ((USER_EXPORTWEB2.pack5prodcode = p.firmprodcode) AND  (USER_EXPORTWEB2.pack5codprice = p.firmprodcodprice) AND  (USER_EXPORTWEB2.pack1prodcode <> USER_EXPORTWEB2.pack5prodcode) AND  (USER_EXPORTWEB2.pack2prodcode <> USER_EXPORTWEB2.pack5prodcode) AND (USER_EXPORTWEB2.pack3prodcode <> USER_EXPORTWEB2.pack5prodcode) AND  (USER_EXPORTWEB2.pack4prodcode <> USER_EXPORTWEB2.pack5prodcode))";
                    lzQuery = lzQuery + "AND  (USER_EXPORTWEB2.incashstaffstatuscode = u1.staffstatuscode) ";
                    lzQuery = lzQuery + "AND  ((a.custinvnumber = g.custinvnumber) AND  (a.firmcode = g.firmcode))";
                    lzQuery = lzQuery + "AND  (a.firmcode = :firmcode) ";
                    lzQuery = lzQuery + lzBranchcond.Replace("u2.zbranchho", "a.staffbranchcode");
                    lzQuery = lzQuery + " AND(a.rcptdate BETWEEN to_date(:startdate, 'MM/dd/yyyy') AND to_date(:enddate, 'MM/dd/yyyy')) ";
                    lzQuery = lzQuery + ") WHERE (firmcode = :firmcode) group by packno, prodtypecode,prodtypedesc,prodgroupcode,prodgroupdesc,prodcode,modelabbreviation,brand,agent,firmcode,effectdate ORDER BY effectdate DESC"; //Article
                }
                #endregion

                string lcQuery = lzQuery;
                // The command runs on the caller's connection, which the check at the start
                // required to be open.
                OracleCommand loCommand = new OracleCommand(lcQuery, loVelmera.gcConn);
                // :firmcode occurs six times, and :startdate and :enddate twice each. Binding by
                // name lets one parameter per name serve every occurrence, whereas positional
                // binding would pair parameters with placeholders by their order.
                loCommand.BindByName = true;
                // Because binding is by name, adding firmcode ahead of the list is harmless. A
                // null gcFirmnumber binds as DBNull and the query then returns no rows.
                loCommand.Parameters.Add(new OracleParameter("firmcode", (object)loVelmera.gcFirmnumber ?? DBNull.Value));
                foreach (OracleParameter loParam in loParams)
                {
                    loCommand.Parameters.Add(loParam);
                }
                // The adapter is stored on loVelmera, replacing any previous one, even if the Fill
                // below then fails.
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                // Fill runs the command and creates columns from the outer select's aliases,
                // packno through firmcode plus treatment.
                loVelmera.moDataadapter.Fill(lotable);
                // On success gcErrormessage holds a status text such as "Total Rows Avail : 12"
                // for twelve rows. A non-empty message therefore does not mean an error; the null
                // return is the failure signal.
                loVelmera.gcErrormessage = "Total Rows Avail : " + lotable.Rows.Count.ToString();
                if(loVelmera.gcConn.State == ConnectionState.Open) {loVelmera.gcConn.Close();}
                return lotable;
            }
            catch (Exception e)
            {
                // lnErrNo stays 0 when the stack trace carries no line numbers, as happens when
                // debug symbols are absent.
                lnErrNo = 0;
                // Without multiline mode, $ anchors at the end of the whole trace, so this only
                // checks that the last frame listed ends in a line number.
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, @":line (\d)+$"))
                {
                    // Index is the match position, and it is above 0 whenever any frame text comes
                    // before ":line". Val just turns that int into a number.
                    if (Microsoft.VisualBasic.Conversion.Val(Regex.Match(e.StackTrace, @":line (\d)+$").Index) > 0)
                    {
                        int.TryParse(Regex.Match(e.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrNo);
                    }
                }
                // GetCurrentMethod().Name gives "ItTurnover", so the message names this method
                // together with the parsed line.
                loVelmera.gcErrormessage = "Error :" + e.Message + Environment.NewLine + "Function : " + MethodInfo.GetCurrentMethod().Name + ", Line No. " + lnErrNo;
                // The connection is closed before logging, so it is released even if
                // WriteToErrorLog itself throws.
                if(loVelmera.gcConn.State == ConnectionState.Open) {loVelmera.gcConn.Close();}
                // The log receives the stack trace, the composed message, the firm number, the
                // user id joined directly to the login IP address, and lzQuery as built so far.
                // lzQuery is empty when the failure came before the query was assembled.
                loVelmera.WriteToErrorLog("LDCATCHLGERR", e.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lzQuery);
                // No exception leaves this method, so callers learn of a failure only from the
                // null result and gcErrormessage.
                return null;
            }
        }
    }
}
